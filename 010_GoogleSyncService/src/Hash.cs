using System;
using System.Text;
using System.Data;
namespace GoogleSyncService {
    /// <summary>
    /// Diese Klasse ist zuständig zum erstellen einer Hash Summe aus einer Datnezeile.
    /// Dies ist zum vergleichen von Datensätzen sehr praktischm, da diese nur einmal per Hash erstelllt werden
    /// müssen und pro abgleich nur ein einem-Felder-vergleich stattfinden muss.
    /// </summary>
    public class Hash {
        /// <summary>
        /// One MD5 instance per Hash object; ComputeHash on a shared instance is not thread-safe,
        /// so concurrent syncs should each create their own Hash.
        /// </summary>
        private System.Security.Cryptography.MD5 md5;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Hash() {
            md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        }


        /// <summary>
        /// Destruktor
        /// </summary>
        ~Hash() {
            md5 = null;
        }


        /// <summary>
        /// Funktion zum erstellen des Hashes für Google-Termine
        /// </summary>
        /// <param name="row">DataRow für welche der Hash erstellt werden soll.</param>
        /// <returns></returns>
        public String GetGoogleRowHash(DataRow row) {
            // Field order must match GetLocalRowHash (start, end, all-day, title, content,
            // location) so that equal appointments on both sides yield the same hash.
            StringBuilder hashForGoogleRow = new StringBuilder();
            // Values are appended with no separator, so "ab"+"c" and "a"+"bc" hash alike; DBNull
            // appends as an empty string.
            hashForGoogleRow.Append( row["RSTART"] );
            hashForGoogleRow.Append( row["REND"] );
            hashForGoogleRow.Append( row["RALLDAY"] );
            hashForGoogleRow.Append( row["RTITLE"] );
            hashForGoogleRow.Append( row["RCONTENT"] );
            hashForGoogleRow.Append( row["RLOCATION"] );

            return GetMd5Sum( hashForGoogleRow.ToString() );
        }


        /// <summary>
        /// Funktion zum erstellen des Hashes für die lokalen Termine
        /// </summary>
        /// <param name="row">DataRow für welche der Hash erstellt werden soll.</param>
        /// <returns></returns>
        public String GetLocalRowHash(DataRow row) {
            // Mirrors GetGoogleRowHash field by field; changing one method without the other makes
            // every record look changed.
            StringBuilder hashForLocalRow = new StringBuilder();
            hashForLocalRow.Append( row["LSTART"] );
            hashForLocalRow.Append( row["LEND"] );
            hashForLocalRow.Append( row["LALLDAY"] );
            hashForLocalRow.Append( row["LSUBJECT"] );
            hashForLocalRow.Append( row["LDESC"] );
            hashForLocalRow.Append( row["LLOCATION"] );

            return GetMd5Sum( hashForLocalRow.ToString() );
        }


        /// <summary>
        /// Funktion zum erstellen des Hashes für die Google-Kontakte 
        /// </summary>
        /// <param name="row">DataRow für welche der Hash erstellt werden soll.</param>
        /// <returns></returns>
        internal object GetGoogleContactRowHash( DataRow row ) {
            // Field order must match GetLocalContactRowHash exactly, since only the resulting hash
            // is compared between the two sides.
            StringBuilder hashForGoogleContactRow = new StringBuilder();
            hashForGoogleContactRow.Append( row["RFIRSTN"] );         
            hashForGoogleContactRow.Append( row["RLASTN"] );
            hashForGoogleContactRow.Append( row["RBIRTH"] );
            hashForGoogleContactRow.Append( row["RCOMPANY"] );
            hashForGoogleContactRow.Append( row["RDEPART"] );
            hashForGoogleContactRow.Append( row["RJOB"] );
            hashForGoogleContactRow.Append( row["RWWW"] );
            // Phone and fax numbers are reduced to digits and '+' so formatting differences do not
            // count as a change.
            hashForGoogleContactRow.Append( GetPlainNumbers(row["RP_MOB"]));
            hashForGoogleContactRow.Append( GetPlainNumbers( row["RP_WORK"]));
            hashForGoogleContactRow.Append(GetPlainNumbers( row["RP_HOME"]));
            hashForGoogleContactRow.Append( GetPlainNumbers( row["RP_MAIN"]));
            hashForGoogleContactRow.Append( GetPlainNumbers( row["RF_HOME"]));
            hashForGoogleContactRow.Append( GetPlainNumbers( row["RF_WORK"]));
            hashForGoogleContactRow.Append( GetPlainNumbers( row["RP_PAGER"]));
            hashForGoogleContactRow.Append( GetPlainNumbers( row["RP_OTHER"] ));
            hashForGoogleContactRow.Append( row["RAP_STREET"] );
            hashForGoogleContactRow.Append( row["RAP_ZIP"] );
            hashForGoogleContactRow.Append( row["RAP_CITY"] );
            hashForGoogleContactRow.Append( row["RAP_COUNTRY"] );
            hashForGoogleContactRow.Append( row["RAB_STREET"] );
            hashForGoogleContactRow.Append( row["RAB_ZIP"] );
            hashForGoogleContactRow.Append( row["RAB_CITY"] );
            hashForGoogleContactRow.Append( row["RAB_COUNTRY"] );
            hashForGoogleContactRow.Append( row["REMAIL1"] );
            hashForGoogleContactRow.Append( row["REMAIL2"]);
            hashForGoogleContactRow.Append( row["REMAIL3"]);
            // Line breaks in the note are dropped because the two sides may store them
            // differently.
            hashForGoogleContactRow.Append( GetPlainString( row["RDESC"]));
            return GetMd5Sum( hashForGoogleContactRow.ToString() );
        }

        /// <summary>
        /// Hilfsfunktion zum wandeln eines Objektes nur die relasen Felder und weglasseen von Unit-Seperatoren.
        /// </summary>
        /// <param name="p">Objekt.</param>
        /// <returns>Objekt in Stringform ohne Unit-Trennerzeichen. Somit auch kompatible zu DBNull.</returns>
        public object GetPlainString(object p) {
            // DBNull is passed through so StringBuilder.Append writes nothing, same as for an
            // unnormalised null field.
            if ( p == DBNull.Value ) {
                return DBNull.Value;
            }

            // Example: "a\r\nb" becomes "ab".
            string result = string.Concat( p ).Replace( "\r", "" ).Replace( "\n", "" );
            return result;
        }

        /// <summary>
        /// Hilfsfunktion zum wandeln einer Nummer zum vereinfachen des Hash-Vergleichs
        /// </summary>
        /// <param name="p">Nummer.</param>
        /// <returns>Nummer ohne Freizeichen.</returns>
        public object GetPlainNumbers(object p) {
            // DBNull stays DBNull so an empty number and a missing one both contribute nothing to
            // the hash.
            if ( p == DBNull.Value ) {
                return DBNull.Value;
            }

            string input = string.Concat( p );
            StringBuilder valuableNumbers = new StringBuilder();

            foreach ( char c in input.ToCharArray() ) {
                // Char.IsNumber also accepts non-ASCII digits. Example: "+49 (30) 123-45" becomes
                // "+493012345".
                if ( Char.IsNumber( c ) || c == '+' ) {
                    valuableNumbers.Append( c );
                }
            }

            return valuableNumbers.ToString();
        }


        /// <summary>
        /// Funktion zum erstellen des Hashes für einen lokalen Kontakt.
        /// </summary>
        /// <param name="row">DataRow für welche der Hash erstellt werden soll.</param>
        /// <returns></returns>
        public String GetLocalContactRowHash(DataRow row) {
            // Field order and normalisation must stay identical to GetGoogleContactRowHash.
            StringBuilder hashForLocalContactRow = new StringBuilder();
            hashForLocalContactRow.Append( row["LFIRSTN"] );
            hashForLocalContactRow.Append( row["LLASTN"] );
            hashForLocalContactRow.Append( row["LBIRTH"]);
            hashForLocalContactRow.Append( row["LCOMPANY"] );
            hashForLocalContactRow.Append( row["LDEPART"] );
            hashForLocalContactRow.Append( row["LJOB"] );
            hashForLocalContactRow.Append( row["LWWW"] );
            hashForLocalContactRow.Append( GetPlainNumbers( row["LP_MOB"] ) );
            hashForLocalContactRow.Append( GetPlainNumbers( row["LP_WORK"] ) );
            hashForLocalContactRow.Append( GetPlainNumbers( row["LP_HOME"] ) );
            hashForLocalContactRow.Append( GetPlainNumbers( row["LP_MAIN"] ) );
            hashForLocalContactRow.Append( GetPlainNumbers( row["LF_HOME"] ) );
            hashForLocalContactRow.Append( GetPlainNumbers( row["LF_WORK"] ) );
            hashForLocalContactRow.Append( GetPlainNumbers( row["LP_PAGER"] ) );
            hashForLocalContactRow.Append( GetPlainNumbers( row["LP_OTHER"] ) );
            hashForLocalContactRow.Append( row["LAP_STREET"] );
            hashForLocalContactRow.Append( row["LAP_ZIP"] );
            hashForLocalContactRow.Append( row["LAP_CITY"] );
            hashForLocalContactRow.Append( row["LAP_COUNTRY"] );
            hashForLocalContactRow.Append( row["LAB_STREET"] );
            hashForLocalContactRow.Append( row["LAB_ZIP"] );
            hashForLocalContactRow.Append( row["LAB_CITY"] );
            hashForLocalContactRow.Append( row["LAB_COUNTRY"] );
            hashForLocalContactRow.Append( row["LEMAIL1"] );
            hashForLocalContactRow.Append( row["LEMAIL2"] );
            hashForLocalContactRow.Append( row["LEMAIL3"] );
            hashForLocalContactRow.Append( GetPlainString( row["LDESC"] ) );
            return GetMd5Sum( hashForLocalContactRow.ToString() );
        }


        /// <summary>
        /// Hilfsfunktion welche aus einem String einen Md5-Hash erstellt.
        /// </summary>
        /// <param name="str">Quell-String</param>
        /// <returns>String mit Md5-Hash</returns>
        private String GetMd5Sum(String str) {
            // UTF-16 encoding yields two bytes per char, so the buffer is str.Length * 2; an empty
            // string hashes an empty array.
            Encoder enc = System.Text.Encoding.Unicode.GetEncoder();
            byte[] unicodeText = new byte[str.Length * 2];
            enc.GetBytes( str.ToCharArray(), 0, str.Length, unicodeText, 0, true );
            byte[] result = md5.ComputeHash( unicodeText );
            StringBuilder sb = new StringBuilder(); //We use StringBuilder since for string appends it's faster...  
            for ( int i = 0; i < result.Length; i++ ) {
                // Uppercase hex, two digits per byte: the 16-byte MD5 gives a 32-character string,
                // compared as text elsewhere.
                sb.Append( result[i].ToString( "X2" ) );
            }
            return sb.ToString();
        }
    }
}
