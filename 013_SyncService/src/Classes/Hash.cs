/*
 * Turns a DataRow of calendar or contact data into a 32-character uppercase hex MD5 fingerprint,
 * so two rows can be compared through a single string. Each public method appends a fixed list of
 * columns to one StringBuilder with no separators, then passes the text to GetMd5Sum. The
 * R-prefixed and L-prefixed variants read parallel column sets, so matching content on both sides
 * gives the same hash. Before appending, contact phone columns are reduced to digits and '+', and
 * the contact description loses its line breaks.
 */
using System;
using System.Text;
using System.Data;
using System.Security.Cryptography;

namespace SyncService.Classes {
    public class Hash {

        /// <summary>
        /// Created once in the constructor and reused by every hash call on this instance.
        /// </summary>
        MD5 md5;

        public Hash() {
            md5 = new MD5CryptoServiceProvider();
        }

        //"RSTART, REND, RSUBJECT, RDESC, RLOCATION"
        public string GetIphoneRowHash(DataRow row) {
            // Columns are joined with no delimiter, so only the combined text counts: "ab" then
            // "c" hashes the same as "a" then "bc". DBNull values append as empty text.
            StringBuilder sb = new StringBuilder();

            sb.Append(row["RSTART"]);
            sb.Append(row["REND"]);
            sb.Append(row["RSUBJECT"]);
            sb.Append(row["RDESC"]);
            sb.Append(row["RLOCATION"]);

            return GetMd5Sum(sb.ToString());
        }

        //"LSTART, LEND, LSUBJECT, LDESC, LLOCATION"
        public string GetLocalRowHash(DataRow row) {
            // Must append the same columns in the same order as GetIphoneRowHash, or hashes of
            // equal appointments will differ.
            StringBuilder sb = new StringBuilder();

            sb.Append(row["LSTART"]);
            sb.Append(row["LEND"]);
            sb.Append(row["LSUBJECT"]);
            sb.Append(row["LDESC"]);
            sb.Append(row["LLOCATION"]);

            return GetMd5Sum(sb.ToString());
        }

        internal object GetIphoneContactRowHash(DataRow row) {
            // Column order mirrors GetLocalContactRowHash field by field. Phone values go through
            // GetPlainNumbers, so spaces, dashes or brackets in a number do not change the hash.
            StringBuilder sb = new StringBuilder();

            sb.Append(row["RFIRSTN"]);
            sb.Append(row["RLASTN"]);
            sb.Append(row["RCOMPANY"]);
            sb.Append(row["RDEPART"]);
            sb.Append(row["RJOB"]);
            sb.Append(row["RWWW"]);

            //phones
            sb.Append(GetPlainNumbers(row["RP_MOB"]));
            sb.Append(GetPlainNumbers(row["RP_WORK"]));
            sb.Append(GetPlainNumbers(row["RP_HOME"]));
            sb.Append(GetPlainNumbers(row["RP_MAIN"]));
            sb.Append(GetPlainNumbers(row["RF_HOME"]));
            sb.Append(GetPlainNumbers(row["RF_WORK"]));
            sb.Append(GetPlainNumbers(row["RP_PAGER"]));
            sb.Append(GetPlainNumbers(row["RP_OTHER"]));

            //addresses
            sb.Append(row["RAP_STREET"]);
            sb.Append(row["RAP_ZIP"]);
            sb.Append(row["RAP_CITY"]);
            sb.Append(row["RAP_COUNTRY"]);
            sb.Append(row["RAB_STREET"]);
            sb.Append(row["RAB_ZIP"]);
            sb.Append(row["RAB_CITY"]);
            sb.Append(row["RAB_COUNTRY"]);

            //emails
            sb.Append(row["REMAIL1"]);
            sb.Append(row["REMAIL2"]);
            sb.Append(row["REMAIL3"]);

            // Line breaks are stripped from the description, so "a\r\nb" and "ab" hash alike.
            sb.Append(GetPlainString(row["RDESC"]));

            return GetMd5Sum(sb.ToString());
        }

        private object GetPlainString(object p) {
            // DBNull is passed through unchanged, and StringBuilder.Append writes it as empty
            // text, just like an empty string.
            if (p == DBNull.Value) {
                return DBNull.Value;
            }

            string s = p.ToString();

            s = s.Replace("\r", "").Replace("\n", "");

            return s;
        }

        private object GetPlainNumbers(object p) {
            if (p == DBNull.Value) {
                return DBNull.Value;
            }

            string s = p.ToString();

            StringBuilder res = new StringBuilder();

            // Keeps only characters that Char.IsNumber accepts, plus '+': "+49 (30) 123-45"
            // becomes "+493012345".
            foreach (char c in s.ToCharArray()) {
                if (Char.IsNumber(c) || c=='+') {
                    res.Append(c);
                }
            }

            return res.ToString();
        }

        public string GetLocalContactRowHash(DataRow row) {
            // Same layout as GetIphoneContactRowHash with L-prefixed columns. Keep both in step
            // when a field is added.
            StringBuilder sb = new StringBuilder();

            sb.Append(row["LFIRSTN"]);
            sb.Append(row["LLASTN"]);
            sb.Append(row["LCOMPANY"]);
            sb.Append(row["LDEPART"]);
            sb.Append(row["LJOB"]);
            sb.Append(row["LWWW"]);

            //phones
            sb.Append(GetPlainNumbers(row["LP_MOB"]));
            sb.Append(GetPlainNumbers(row["LP_WORK"]));
            sb.Append(GetPlainNumbers(row["LP_HOME"]));
            sb.Append(GetPlainNumbers(row["LP_MAIN"]));
            sb.Append(GetPlainNumbers(row["LF_HOME"]));
            sb.Append(GetPlainNumbers(row["LF_WORK"]));
            sb.Append(GetPlainNumbers(row["LP_PAGER"]));
            sb.Append(GetPlainNumbers(row["LP_OTHER"]));

            //addresses
            sb.Append(row["LAP_STREET"]);
            sb.Append(row["LAP_ZIP"]);
            sb.Append(row["LAP_CITY"]);
            sb.Append(row["LAP_COUNTRY"]);
            sb.Append(row["LAB_STREET"]);
            sb.Append(row["LAB_ZIP"]);
            sb.Append(row["LAB_CITY"]);
            sb.Append(row["LAB_COUNTRY"]);

            //emails
            sb.Append(row["LEMAIL1"]);
            sb.Append(row["LEMAIL2"]);
            sb.Append(row["LEMAIL3"]);

            sb.Append(GetPlainString(row["LDESC"]));

            return GetMd5Sum(sb.ToString());
        }

        private string GetMd5Sum(string str) {
            // First we need to convert the string into bytes, which
            // means using a text encoder.
            Encoder enc = System.Text.Encoding.Unicode.GetEncoder();

            // Create a buffer large enough to hold the string
            byte[] unicodeText = new byte[str.Length * 2];
            // Encoding.Unicode writes UTF-16 with exactly two bytes per char, so a buffer of
            // Length*2 is filled completely; "ab" yields 4 bytes.
            enc.GetBytes(str.ToCharArray(), 0, str.Length, unicodeText, 0, true);

            // Now that we have a byte array we can ask the CSP to hash it
            byte[] result = md5.ComputeHash(unicodeText);

            // Build the final string by converting each byte
            // into hex and appending it to a StringBuilder
            StringBuilder sb = new StringBuilder();
            // MD5 yields 16 bytes, and "X2" prints each as two uppercase hex digits, so the result
            // is always 32 characters (a byte of 10 becomes "0A").
            for (int i = 0; i < result.Length; i++) {
                sb.Append(result[i].ToString("X2"));
            }

            // And return it
            return sb.ToString();
        }

    }
}
