using System;
using System.Security.Cryptography;
using System.Text;

namespace VelviNia.RuntimeTools
{
    public static class Md5Utilities
    {
        /// <summary>
        /// The MD5 of the text's UTF-8 bytes, as 32 lower-case hex digits.
        /// </summary>
        public static string CreateMd5(string text)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
        }
    }
}
