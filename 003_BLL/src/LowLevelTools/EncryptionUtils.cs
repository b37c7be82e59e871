using System;
using System.Security.Cryptography;
using System.Text;

namespace LowLevelTools
{
    /// <summary>
    /// Password and key helpers.
    /// </summary>
    public static class EncryptionUtils
    {
        /// <summary>
        /// Turns an admin password into the form that is stored and used as database and network
        /// password: the same input always gives the same 20 characters (hex of its SHA-1, cut), so
        /// stored values can be compared with a freshly entered password. The flag of the callers is
        /// always false and changes nothing.
        /// </summary>
        public static string EncryptAdminPassword(string password, bool unused)
        {
            using (SHA1 sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? ""));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString().Substring(0, 20);
            }
        }

        /// <summary>
        /// Registration keys are issued and decoded by the maker only: no decoder is part of this
        /// build, so no key is ever accepted here. Returns an empty text, which License reads as "no
        /// licence".
        /// </summary>
        public static string DecodeRegistrationKey(string cryptedKey)
        {
            return string.Empty;
        }
    }
}
