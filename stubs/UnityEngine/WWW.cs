// Stand-in for the engine's (UnityEngine) WWW download: it really fetches http, https and file URLs
// in the background; a coroutine that yields it waits until isDone. error is null on success.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly Task download;

        public WWW(string url)
        {
            download = Task.Run(async () =>
            {
                try
                {
                    var uri = new Uri(url);
                    bytes = uri.IsFile
                        ? await File.ReadAllBytesAsync(uri.LocalPath)
                        : await client.GetByteArrayAsync(uri);
                }
                catch (Exception e)
                {
                    error = e.Message;
                }
            });
        }

        public bool isDone
        {
            get { return download.IsCompleted; }
        }

        public string error { get; private set; }

        public byte[] bytes { get; private set; }
    }
}
