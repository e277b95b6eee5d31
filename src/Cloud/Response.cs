using System.Collections;

namespace Cloud
{
    /// <summary>
    /// A reply from the game's cloud, its JSON body decoded into data.
    /// </summary>
    public class Response
    {
        public Hashtable data;
    }
}
