using System;
using System.Security.Cryptography;
using System.Text;

namespace MobileSync
{
    /// <summary>
    /// Hashes of the item values kept in the \Temp\{a,t,c}hash.txt files between runs, and the
    /// look-ups that tell whether an item changed since the last run.
    /// </summary>
    static class SimpleHash
    {
        /// <summary>
        /// Base64 of the hash ("MD5", "SHA1", ...) of the UTF-8 text followed by the salt; no salt
        /// when it is null, so the same text always gives the same hash.
        /// </summary>
        public static string ComputeHash(string plainText, string hashAlgorithm, byte[] saltBytes)
        {
            byte[] text = Encoding.UTF8.GetBytes(plainText ?? "");
            byte[] data = new byte[text.Length + (saltBytes == null ? 0 : saltBytes.Length)];
            text.CopyTo(data, 0);
            if (saltBytes != null)
                saltBytes.CopyTo(data, text.Length);
            using (HashAlgorithm algorithm = HashAlgorithm.Create(hashAlgorithm))
                return Convert.ToBase64String(algorithm.ComputeHash(data));
        }

        /// <summary>
        /// True when the values differ from the ones hashed for the id, and also when there is no
        /// hash or the id is not in it.
        /// </summary>
        public static bool hasbeenchanged(string[,] hash, string id, string values)
        {
            string stored = find(hash, id);
            return stored == null || stored != ComputeHash(values, "MD5", null);
        }

        /// <summary>True when the id has a line in the hash; false for no hash.</summary>
        public static bool existsInHast(string[,] hash, string id)
        {
            return find(hash, id) != null;
        }

        private static string find(string[,] hash, string id)
        {
            if (hash == null)
                return null;
            for (int i = 0; i < hash.GetLength(0); i++)
                if (hash[i, 0] == id)
                    return hash[i, 1];
            return null;
        }
    }
}
