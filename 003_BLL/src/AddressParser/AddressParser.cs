/*
 * Splits a pasted address block into trimmed lines. It picks a country format from country names
 * in those lines or, failing that, from the thread's culture, then runs the matching country
 * routine. That routine fills an Address from keyword, suffix and regular-expression tests on each
 * line. Lines no test claims stay in UnusedParts and are listed in a side TextPartForm placed
 * right of the registered editor form; the two forms are re-centred together and the editor is put
 * back when the side form hides. The editor form must be registered before a Parse that leaves
 * lines over, and registered text boxes and a tab control accept dropped text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BLL.Trace;

namespace AddressParser {
    /// <summary>
    /// Holds the state of the latest parse (input lines, result, leftovers) alongside the WinForms
    /// links to the editor and side form, so one instance handles one parse at a time and each
    /// Parse call replaces result and UnusedParts.
    /// </summary>
    public class AddressParser {
        /// <summary>
        /// Created on the first Parse that leaves unused lines and reused afterwards, so its
        /// VisibleChanged handler is attached only once.
        /// </summary>
        TextPartForm partForm;
        /// <summary>
        /// Set by RegisterEditorForm; Parse dereferences it whenever lines are left over, so
        /// registration has to happen before such a parse.
        /// </summary>
        Form editorForm;
        /// <summary>
        /// Keeps the unmodified block passed to the latest Parse call.
        /// </summary>
        string rawInput;
        /// <summary>
        /// Trimmed, non-empty lines from StripGarbage; GuessFormat and every country routine read
        /// it, and the routines never change it.
        /// </summary>
        List<string> inputParts;
        /// <summary>
        /// Rebuilt by each country routine as a copy of inputParts minus each line it assigned to a
        /// field; whatever remains is what the side form lists.
        /// </summary>
        public List<string> UnusedParts;
        /// <summary>
        /// A new Address per Parse call, so an Address returned earlier is not touched by later
        /// calls.
        /// </summary>
        Address result;
        /// <summary>
        /// Editor location saved just before the last shift; Point.Empty means no shift has
        /// happened yet, and the restore handler then does nothing.
        /// </summary>
        Point prevEditorLocation = Point.Empty;
        /// <summary>
        /// Country layouts the parser knows; Parse has no separate case for USA, so USA and any
        /// other value fall through to Parse_USA.
        /// </summary>
        public enum Formats {
            Australia,
            Austria,
            Canada,
            France,
            Germany,
            Spain,
            Switzerland,
            USA
        }
        /// <summary>
        /// The order of steps matters: the block is split first because GuessFormat and the
        /// routines both work on inputParts, and the format is guessed before dispatch. A null
        /// block throws in StripGarbage before anything is set. Each routine writes its own value
        /// into result.Format, so the returned format always names the routine that ran.
        /// </summary>
        public Address Parse(string addressBlock) {
            result = new Address();
            rawInput = addressBlock;
            inputParts = StripGarbage(addressBlock);
            result.Format = GuessFormat();
            switch (result.Format) {
                case Formats.Australia:
                    Parse_Australia();
                    break;
                case Formats.Austria:
                    Parse_Austria();
                    break;
                case Formats.Canada:
                    Parse_Canada();
                    break;
                case Formats.France:
                    Parse_France();
                    break;
                case Formats.Germany:
                    Parse_Germany();
                    break;
                case Formats.Spain:
                    Parse_Spain();
                    break;
                case Formats.Switzerland:
                    Parse_Switzerland();
                    break;
                // Also reached for Formats.USA, which has no case of its own.
                default:
                    Parse_USA();
                    break;
            }
            //
            // Popup Text parts
            //
            if (UnusedParts.Count > 0) {
                // Only reached when at least one line went unclaimed. The side form is built once
                // and its handler hooked once, so repeated parses do not stack VisibleChanged
                // handlers.
                if (partForm == null) {
                    partForm = new TextPartForm();
                    partForm.VisibleChanged += new EventHandler(partForm_VisibleChanged);
                }
                // Placed 8 pixels right of the editor and 50 below its top, the same offsets
                // editorForm_Move keeps; an editor at (100, 200) that is 800 wide puts the side
                // form at (908, 250).
                partForm.Location = new Point(editorForm.Right + 8, editorForm.Top + 50);
                if (!partForm.Visible) {
                    // Shown as owned by the editor; the shift that follows moves the editor, and
                    // its Move event carries the side form to the matching spot beside it.
                    partForm.Show(editorForm);
                    ShiftEditorForm();
                }
                // Focus goes back to the editor so the newly shown side form does not keep it.
                editorForm.Activate();
                // Cleared before adding, so a side form still visible from an earlier parse lists
                // only this parse's leftovers.
                partForm.ClearLines();
                partForm.AddLines(UnusedParts);
            }
            return result;
        }

        /// <summary>
        /// Walks every line once and claims it with the first test that fits: website, email, fax,
        /// phone, legal-form suffix, country, then zip-and-city and street patterns. A later line
        /// of the same kind overwrites the field an earlier one set. Any exception ends the loop
        /// silently, keeping the fields found so far and leaving the rest in UnusedParts.
        /// </summary>
        void Parse_Germany() {
            try {
                result.Format = Formats.Germany;
                // UnusedParts has to be a separate list because the loop enumerates inputParts
                // while lines are removed; removing from the list under enumeration would throw.
                // Remove drops the first equal entry, so two identical claimed lines are removed
                // one after the other.
                string[] arr = new string[inputParts.Count];
                inputParts.CopyTo(arr);
                UnusedParts = new List<string>(arr);
                foreach (string part in inputParts) {
                    // Tests run on an upper-cased copy while fields take the original line;
                    // StripGarbage already trimmed every line, so positions found in s line up
                    // with part.
                    string s = part.ToUpper().Trim();

                    //
                    // Website
                    //
                    if (s.Contains("WWW.") || s.Contains("HTTP://")) {
                        result.Website = part;
                        UnusedParts.Remove(part);
                        //
                        // Email
                        //
                    }
                    else if (s.Contains("@") && s.Contains(".")) {
                        result.Email = StripEmail(part);
                        UnusedParts.Remove(part);
                        //
                        // Fax
                        //
                    }
                    else if (s.StartsWith("FAX") || s.Contains("TELEFAX")) {
                        // StripTel gets the upper-cased text, so any letters kept inside the
                        // number come back upper case.
                        string clearedTel = StripTel(s);
                        result.Fax = clearedTel;
                        UnusedParts.Remove(part);
                        //
                        // Tel
                        //
                    }
                    else if ((s.StartsWith("TEL") || s.StartsWith("FON")) && !s.Contains("FAX")) {
                        string clearedTel = StripTel(s);
                        result.Tel = clearedTel;
                        UnusedParts.Remove(part);
                        //
                        // Company
                        //
                    }
                    else if (s.EndsWith(" AG") || s.EndsWith(" GMBH") || s.EndsWith(".KG") || s.EndsWith(" KG") || s.EndsWith(" GBR")) {
                        result.Company = part;
                        UnusedParts.Remove(part);
                        //
                        // Country
                        //
                    }
                    else if (s.Contains("GERMANY") || s.Contains("DEUTSCHLAND")) {
                        result.Country = "Germany";
                        UnusedParts.Remove(part);
                    }
                    else {
                        // Zip pattern: five to seven characters from D, hyphen and digits, one
                        // space, then at least three letters; 'D-80331 MÜNCHEN' and '80331
                        // MÜNCHEN' both match. Street pattern: one or more words of at least three
                        // letters, dots or hyphens, each followed by one space, then digits, as in
                        // 'HAUPTSTR. 5'. A first word of two letters, as in 'Am Markt 3', does not
                        // match.
                        System.Text.RegularExpressions.Regex reZip = new System.Text.RegularExpressions.Regex(@"^[D\-0-9]{5,7}[ ]{1}[A-ZÄÖÜß]{3,}");
                        System.Text.RegularExpressions.Regex reAddress = new System.Text.RegularExpressions.Regex(@"^([A-ZÄÖÜß\.\-]{3,}[ ]{1}){1,}[0-9]{1,}");
                        if (reZip.IsMatch(s)) {
                            // Split at the first space, which the zip test guarantees: 'D-80331
                            // München' gives zip 'D-80331' and city 'München'.
                            int ip = part.IndexOf(" ");
                            string zip = part.Substring(0, ip);
                            string city = part.Substring(ip + 1);
                            result.City = city;
                            result.Zip = zip;
                            UnusedParts.Remove(part);
                        }
                        else if (reAddress.IsMatch(s)) {
                            result.Address1 = part;
                            UnusedParts.Remove(part);
                        }
                    }
                }
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// Same line-by-line claiming as Parse_Germany, but with no suffix test before the country.
        /// The legal-form check comes last, after zip and street, and looks for the form as a whole
        /// word anywhere in the original line.
        /// </summary>
        void Parse_Austria() {
            try {
                result.Format = Formats.Austria;
                string[] arr = new string[inputParts.Count];
                inputParts.CopyTo(arr);
                UnusedParts = new List<string>(arr);
                foreach (string part in inputParts) {
                    string s = part.ToUpper().Trim();

                    //
                    // Website
                    //
                    if (s.Contains("WWW.") || s.Contains("HTTP://")) {
                        result.Website = part;
                        UnusedParts.Remove(part);
                        //
                        // Email
                        //
                    }
                    else if (s.Contains("@") && s.Contains(".")) {
                        result.Email = StripEmail(part);
                        UnusedParts.Remove(part);
                        //
                        // Fax
                        //
                    }
                    else if (s.StartsWith("FAX") || s.Contains("TELEFAX")) {
                        string clearedTel = StripTel(s);
                        result.Fax = clearedTel;
                        UnusedParts.Remove(part);
                        //
                        // Tel
                        //
                    }
                    else if ((s.StartsWith("TEL") || s.StartsWith("FON")) && !s.Contains("FAX")) {
                        string clearedTel = StripTel(s);
                        result.Tel = clearedTel;
                        UnusedParts.Remove(part);
                        //
                        // Country
                        //
                    }
                    else if (s.Contains("AUSTRIA") || s.Contains("STERREICH")) {
                        result.Country = "Austria";
                        UnusedParts.Remove(part);
                    }
                    else {
                        // Four to six characters from A, hyphen and digits before the space, so
                        // 'A-1010 WIEN' (six) and '1010 WIEN' (four) both match; the street
                        // pattern is the same as the German one.
                        System.Text.RegularExpressions.Regex reZip = new System.Text.RegularExpressions.Regex(@"^[A\-0-9]{4,6}[ ]{1}[A-ZÄÖÜß]{3,}");
                        System.Text.RegularExpressions.Regex reAddress = new System.Text.RegularExpressions.Regex(@"^([A-ZÄÖÜß\.\-]{3,}[ ]{1}){1,}[0-9]{1,}");
                        // Tested on the original line with IgnoreCase; since zip and street come
                        // first, a line is a company only if it looks like neither.
                        System.Text.RegularExpressions.Regex reCompany = new System.Text.RegularExpressions.Regex(@"\bGmbH\b|\bKG\b|\bAG\b|\bOHG\b|\bGbR\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        //
                        // Zip + City
                        //
                        if (reZip.IsMatch(s)) {
                            // 'A-1010 Wien' splits at its first space into zip 'A-1010' and city
                            // 'Wien'.
                            int ip = part.IndexOf(" ");
                            string zip = part.Substring(0, ip);
                            string city = part.Substring(ip + 1);
                            result.City = city;
                            result.Zip = zip;
                            UnusedParts.Remove(part);
                            //
                            // Address 1
                            //
                        }
                        else if (reAddress.IsMatch(s)) {
                            result.Address1 = part;
                            UnusedParts.Remove(part);
                            //
                            // Company
                            //
                        }
                        else if (reCompany.IsMatch(part)) {
                            result.Company = part;
                            UnusedParts.Remove(part);
                        }
                    }
                }
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// Same claiming order as Parse_Austria, with Swiss country words, a zip that may carry a
        /// CH prefix and a legal-form list holding both German and French forms.
        /// </summary>
        void Parse_Switzerland() {
            try {
                result.Format = Formats.Switzerland;
                string[] arr = new string[inputParts.Count];
                inputParts.CopyTo(arr);
                UnusedParts = new List<string>(arr);
                foreach (string part in inputParts) {
                    string s = part.ToUpper().Trim();

                    //
                    // Website
                    //
                    if (s.Contains("WWW.") || s.Contains("HTTP://")) {
                        result.Website = part;
                        UnusedParts.Remove(part);
                        //
                        // Email
                        //
                    }
                    else if (s.Contains("@") && s.Contains(".")) {
                        result.Email = StripEmail(part);
                        UnusedParts.Remove(part);
                        //
                        // Fax
                        //
                    }
                    else if (s.StartsWith("FAX") || s.Contains("TELEFAX")) {
                        string clearedTel = StripTel(s);
                        result.Fax = clearedTel;
                        UnusedParts.Remove(part);
                        //
                        // Tel
                        //
                    }
                    else if ((s.StartsWith("TEL") || s.StartsWith("FON")) && !s.Contains("FAX")) {
                        string clearedTel = StripTel(s);
                        result.Tel = clearedTel;
                        UnusedParts.Remove(part);
                        //
                        // Country
                        //
                    }
                    else if (s.Contains("SWITZERLAND") || s.Contains("SCHWEIZ")) {
                        result.Country = "Switzerland";
                        UnusedParts.Remove(part);
                    }
                    else {
                        // Four to seven characters from C, H, hyphen and digits before the space:
                        // 'CH-8001 ZÜRICH' (seven) and '8001 ZÜRICH' (four) both match.
                        System.Text.RegularExpressions.Regex reZip = new System.Text.RegularExpressions.Regex(@"^[CH\-0-9]{4,7}[ ]{1}[A-ZÄÖÜß]{3,}");
                        System.Text.RegularExpressions.Regex reAddress = new System.Text.RegularExpressions.Regex(@"^([A-ZÄÖÜß\.\-]{3,}[ ]{1}){1,}[0-9]{1,}");
                        System.Text.RegularExpressions.Regex reCompany = new System.Text.RegularExpressions.Regex(@"\bSA\b|\bS.A.R.L\b|\bE.U.R.L\b|\bSNC\b|\bSCS\b|\bSC\b|\bGmbH\b|\bKG\b|\bAG\b|\bOHG\b|\bGbR\b",
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        //
                        // Zip + City
                        //
                        if (reZip.IsMatch(s)) {
                            // 'CH-8001 Zürich' yields zip 'CH-8001' and city 'Zürich'.
                            int ip = part.IndexOf(" ");
                            string zip = part.Substring(0, ip);
                            string city = part.Substring(ip + 1);
                            result.City = city;
                            result.Zip = zip;
                            UnusedParts.Remove(part);
                            //
                            // Address 1
                            //
                        }
                        else if (reAddress.IsMatch(s)) {
                            result.Address1 = part;
                            UnusedParts.Remove(part);
                            continue;
                            //
                            // Company
                            //
                        }
                        else if (reCompany.IsMatch(part)) {
                            result.Company = part;
                            UnusedParts.Remove(part);
                            continue;
                        }
                    }
                }
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// Same claiming order as the Swiss routine, but a street is any line that starts with a
        /// digit, and the legal forms are French ones.
        /// </summary>
        void Parse_France() {
            try {
                result.Format = Formats.France;
                string[] arr = new string[inputParts.Count];
                inputParts.CopyTo(arr);
                UnusedParts = new List<string>(arr);
                foreach (string part in inputParts) {
                    string s = part.ToUpper().Trim();

                    //
                    // Website
                    //
                    if (s.Contains("WWW.") || s.Contains("HTTP://")) {
                        result.Website = part;
                        UnusedParts.Remove(part);
                        //
                        // Email
                        //
                    }
                    else if (s.Contains("@") && s.Contains(".")) {
                        result.Email = StripEmail(part);
                        UnusedParts.Remove(part);
                        //
                        // Fax
                        //
                    }
                    else if (s.StartsWith("FAX") || s.Contains("TELEFAX")) {
                        string clearedTel = StripTel(s);
                        result.Fax = clearedTel;
                        UnusedParts.Remove(part);
                        //
                        // Tel
                        //
                    }
                    else if ((s.StartsWith("TEL") || s.StartsWith("FON")) && !s.Contains("FAX")) {
                        string clearedTel = StripTel(s);
                        result.Tel = clearedTel;
                        UnusedParts.Remove(part);
                        //
                        // Country
                        //
                    }
                    else if (s.Contains("FRANCE")) {
                        result.Country = "France";
                        UnusedParts.Remove(part);
                    }
                    else {
                        // Five to seven characters from F, hyphen and digits, one space, then a
                        // letter run: '75008 PARIS' and 'F-75008 PARIS' both match.
                        System.Text.RegularExpressions.Regex reZip = new System.Text.RegularExpressions.Regex(@"^[F\-0-9]{5,7}[ ]{1}[A-ZÄÖÜß]{3,}");
                        // Any leading digit counts as a street, as in '12 rue de la Paix'; the zip
                        // test has to run first, or every zip line would be taken as the street
                        // too.
                        System.Text.RegularExpressions.Regex reAddress = new System.Text.RegularExpressions.Regex(@"^[0-9]{1,}");
                        System.Text.RegularExpressions.Regex reCompany = new System.Text.RegularExpressions.Regex(@"\bSA\b|\bS.A.R.L\b|\bE.U.R.L\b|\bSNC\b|\bSCS\b|\bSC\b",
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        //
                        // Zip + City
                        //
                        if (reZip.IsMatch(s)) {
                            // 'F-75008 Paris' gives zip 'F-75008' and city 'Paris'.
                            int ip = part.IndexOf(" ");
                            string zip = part.Substring(0, ip);
                            string city = part.Substring(ip + 1);
                            result.City = city;
                            result.Zip = zip;
                            UnusedParts.Remove(part);
                            //
                            // Address 1
                            //
                        }
                        else if (reAddress.IsMatch(s)) {
                            result.Address1 = part;
                            UnusedParts.Remove(part);
                            continue;
                            //
                            // Company
                            //
                        }
                        else if (reCompany.IsMatch(part)) {
                            result.Company = part;
                            UnusedParts.Remove(part);
                            continue;
                        }
                    }
                }
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// Same claiming order as the French routine, with Spanish country words, exactly five zip
        /// digits and a street pattern that allows a number marker before the house number.
        /// </summary>
        void Parse_Spain() {
            try {
                result.Format = Formats.Spain;
                string[] arr = new string[inputParts.Count];
                inputParts.CopyTo(arr);
                UnusedParts = new List<string>(arr);
                foreach (string part in inputParts) {
                    string s = part.ToUpper().Trim();

                    //
                    // Website
                    //
                    if (s.Contains("WWW.") || s.Contains("HTTP://")) {
                        result.Website = part;
                        UnusedParts.Remove(part);
                        //
                        // Email
                        //
                    }
                    else if (s.Contains("@") && s.Contains(".")) {
                        result.Email = StripEmail(part);
                        UnusedParts.Remove(part);
                        //
                        // Fax
                        //
                    }
                    else if (s.StartsWith("FAX") || s.Contains("TELEFAX")) {
                        string clearedTel = StripTel(s);
                        result.Fax = clearedTel;
                        UnusedParts.Remove(part);
                        //
                        // Tel
                        //
                    }
                    else if ((s.StartsWith("TEL") || s.StartsWith("FON")) && !s.Contains("FAX")) {
                        string clearedTel = StripTel(s);
                        result.Tel = clearedTel;
                        UnusedParts.Remove(part);
                        //
                        // Country
                        //
                    }
                    else if (s.Contains("SPAIN") || s.Contains("ESPAÑA")) {
                        result.Country = "Spain";
                        UnusedParts.Remove(part);
                    }
                    else {
                        // Exactly five digits, one space and a letter run, as in '28001 MADRID'; a
                        // prefixed form such as 'E-28001 MADRID' does not match.
                        System.Text.RegularExpressions.Regex reZip = new System.Text.RegularExpressions.Regex(@"^[0-9]{5}[ ]{1}[A-ZÄÖÜß]{3,}");
                        // Words as in the German street pattern, then up to two characters from
                        // space, comma, N and °, then digits: 'CALLE MAYOR N°5' matches through
                        // 'CALLE ', 'MAYOR ', 'N°' and '5'.
                        System.Text.RegularExpressions.Regex reAddress = new System.Text.RegularExpressions.Regex(@"^([A-ZÄÖÜß\.\-]{3,}[ ]{1}){1,}[ \,N°]{0,2}[0-9]{1,}"
                         );
                        System.Text.RegularExpressions.Regex reCompany = new System.Text.RegularExpressions.Regex(@"\bLimitada Sociedad Limitada\b|\bSA\b|\bSC\b|\bSrC\b|\bSociedad commanditaria por acciones\b",
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        //
                        // Zip + City
                        //
                        if (reZip.IsMatch(s)) {
                            int ip = part.IndexOf(" ");
                            string zip = part.Substring(0, ip);
                            string city = part.Substring(ip + 1);
                            result.City = city;
                            result.Zip = zip;
                            UnusedParts.Remove(part);
                            //
                            // Address 1
                            //
                        }
                        else if (reAddress.IsMatch(s)) {
                            result.Address1 = part;
                            UnusedParts.Remove(part);
                            continue;
                            //
                            // Company
                            //
                        }
                        else if (reCompany.IsMatch(part)) {
                            result.Company = part;
                            UnusedParts.Remove(part);
                            continue;
                        }
                    }
                }
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// Claims lines in this order: website, email, fax, phone, PO box, company suffix, country,
        /// then city-state-zip and street. Phone needs an explicit TEL., TEL:, TEL-space or PHONE
        /// prefix. As in the other routines, later lines of a kind overwrite earlier ones and an
        /// exception keeps what was found so far.
        /// </summary>
        void Parse_USA() {
            try {
                result.Format = Formats.USA;
                string[] arr = new string[inputParts.Count];
                inputParts.CopyTo(arr);
                UnusedParts = new List<string>(arr);
                foreach (string part in inputParts) {
                    string s = part.ToUpper().Trim();

                    //
                    // Website
                    //
                    if (s.Contains("WWW.") || s.Contains("HTTP://")) {
                        result.Website = part;
                        UnusedParts.Remove(part);
                        //
                        // Email
                        //
                    }
                    else if (s.Contains("@") && s.Contains(".")) {
                        result.Email = StripEmail(part);
                        UnusedParts.Remove(part);
                        //
                        // Fax
                        //
                    }
                    else if (s.StartsWith("FAX") || s.Contains("TELEFAX")) {
                        string clearedTel = StripTel(s);
                        result.Fax = clearedTel;
                        UnusedParts.Remove(part);
                        //
                        // Tel
                        //
                    }
                    else if (s.StartsWith("TEL.") || s.StartsWith("TEL:") || s.StartsWith("TEL ") || s.StartsWith("PHONE")) {
                        string clearedTel = StripTel(s);
                        result.Tel = clearedTel;
                        UnusedParts.Remove(part);
                        //
                        // PO Box
                        //
                    }
                    else if (s.Contains("PO BOX") || s.Contains("PO-BOX")) {
                        result.PoBox = part.Substring(6).Trim();
                        if (result.PoBox.StartsWith(":")) {
                            result.PoBox = result.PoBox.Substring(1).Trim();
                        }
                        UnusedParts.Remove(part);
                    }
                    //
                    // Company Name
                    //
                    else if (s.EndsWith(" INC") || s.EndsWith(" CORP") || s.EndsWith(" LTD") || s.EndsWith(" INC.") || s.EndsWith(" CORP.") || s.EndsWith(" LTD.") || s.EndsWith(" LLC")) {
                        // Only endings after a space count, with or without a trailing dot, so
                        // 'Acme Inc.' and 'Acme LLC' are companies.
                        result.Company = part;
                        UnusedParts.Remove(part);
                        //
                        // Country
                        //
                    }
                    else if (s.Contains("USA") || s.Contains("UNITED STATES")) {
                        result.Country = "USA";
                        UnusedParts.Remove(part);
                    }
                    else {
                        // Street: one to five digits then a space, as in '1600 Main St'. Zip: a
                        // space, two capitals, a space and five digits anywhere in the line, as in
                        // ' IL 62704'.
                        System.Text.RegularExpressions.Regex reAddress = new System.Text.RegularExpressions.Regex(@"^[0-9]{1,5}[ ]{1}");
                        System.Text.RegularExpressions.Regex reZip = new System.Text.RegularExpressions.Regex(@"[ ]{1}[A-Z]{2}[ ]{1}[0-9]{5}");
                        //
                        // Zip
                        //
                        if (reZip.IsMatch(s)) {
                            // Tried before the street test, so a line fitting both goes to city,
                            // state and zip. Trace 'Springfield IL 62704' (comma already removed
                            // by StripGarbage): last space at 14, ip becomes 12; zip from 15 is
                            // '62704', state at 12 is 'IL', city is the 11 characters before 11,
                            // 'Springfield'. The arithmetic assumes the line ends with a
                            // two-letter state, a space and the zip.
                            int ip = part.LastIndexOf(" "); //Zip break-index
                            ip = ip - 2;                          //State break-index
                            string zip = part.Substring(ip + 3); //Zip
                            string state = part.Substring(ip, 2); //State
                            string city = part.Substring(0, ip - 1); //City
                            result.City = city.Trim();
                            result.Zip = zip.Trim();
                            result.State = state.Trim();
                            UnusedParts.Remove(part);
                        }
                        else if (reAddress.IsMatch(s)) {
                            result.Address1 = part;
                            UnusedParts.Remove(part);
                        }
                    }
                }
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// Same order as Parse_USA up to the PO box, then country, then state-postcode, street and
        /// legal-form tests; there is no suffix test before the country.
        /// </summary>
        void Parse_Australia() {
            try {
                result.Format = Formats.Australia;
                string[] arr = new string[inputParts.Count];
                inputParts.CopyTo(arr);
                UnusedParts = new List<string>(arr);
                foreach (string part in inputParts) {
                    string s = part.ToUpper().Trim();

                    //
                    // Website
                    //
                    if (s.Contains("WWW.") || s.Contains("HTTP://")) {
                        result.Website = part;
                        UnusedParts.Remove(part);
                        //
                        // Email
                        //
                    }
                    else if (s.Contains("@") && s.Contains(".")) {
                        result.Email = StripEmail(part);
                        UnusedParts.Remove(part);
                        //
                        // Fax
                        //
                    }
                    else if (s.StartsWith("FAX") || s.Contains("TELEFAX")) {
                        string clearedTel = StripTel(s);
                        result.Fax = clearedTel;
                        UnusedParts.Remove(part);
                        //
                        // Tel
                        //
                    }
                    else if (s.StartsWith("TEL.") || s.StartsWith("TEL:") || s.StartsWith("TEL ") || s.StartsWith("PHONE")) {
                        string clearedTel = StripTel(s);
                        result.Tel = clearedTel;
                        UnusedParts.Remove(part);
                        //
                        // PO Box
                        //
                    }
                    else if (s.Contains("PO BOX") || s.Contains("PO-BOX")) {
                        result.PoBox = part.Substring(6).Trim();
                        if (result.PoBox.StartsWith(":")) {
                            result.PoBox = result.PoBox.Substring(1).Trim();
                        }
                        UnusedParts.Remove(part);
                        //
                        // Country
                        //
                    }
                    else if (s.Contains("AUSTRALIA") || s.Contains("DOWN UNDER")) {
                        result.Country = "Australia";
                        UnusedParts.Remove(part);
                    }
                    else {
                        System.Text.RegularExpressions.Regex reAddress = new System.Text.RegularExpressions.Regex(@"^[0-9]{1,5}[ ]{1}");
                        // Zip: a space, two or three capitals, a space and four digits, as in '
                        // NSW 2000'. Street as in the US routine. Legal forms match as whole words
                        // ignoring case.
                        System.Text.RegularExpressions.Regex reZip = new System.Text.RegularExpressions.Regex(@"[ ]{1}[A-Z]{2,3}[ ]{1}[0-9]{4}");
                        System.Text.RegularExpressions.Regex reCompany = new System.Text.RegularExpressions.Regex(@"\bPTY LTD\b|\bPC LTD\b|\bLimited Partnership\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        //
                        // Zip
                        //
                        if (reZip.IsMatch(s)) {
                            // Three characters are always taken before the last space, which fits
                            // both state lengths. 'Sydney NSW 2000': last space 10, z 7, state
                            // 'NSW', city 'Sydney', zip ' 2000' trimmed to '2000'. 'Darwin NT
                            // 0800': last space 9, z 6, state ' NT' trimmed to 'NT', city
                            // 'Darwin'.
                            int ip = part.LastIndexOf(" "); //Zip break-index
                            int z = ip - 3;                       //State break-index
                            string zip = part.Substring(ip); //Zip
                            string state = part.Substring(z, 3); //State
                            string city = part.Substring(0, z); //City
                            result.City = city.Trim();
                            result.Zip = zip.Trim();
                            result.State = state.Trim();
                            UnusedParts.Remove(part);
                        }
                        else if (reAddress.IsMatch(s)) {
                            result.Address1 = part;
                            UnusedParts.Remove(part);
                        }
                        else if (reCompany.IsMatch(part)) {
                            result.Company = part;
                            UnusedParts.Remove(part);
                        }
                    }
                }
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// Same structure as Parse_Australia, with a postal code of letter, digit, letter, space,
        /// digit, letter, digit, and a street number that may be followed by a hyphen.
        /// </summary>
        void Parse_Canada() {
            try {
                result.Format = Formats.Canada;
                string[] arr = new string[inputParts.Count];
                inputParts.CopyTo(arr);
                UnusedParts = new List<string>(arr);
                foreach (string part in inputParts) {
                    string s = part.ToUpper().Trim();

                    //
                    // Website
                    //
                    if (s.Contains("WWW.") || s.Contains("HTTP://")) {
                        result.Website = part;
                        UnusedParts.Remove(part);
                        //
                        // Email
                        //
                    }
                    else if (s.Contains("@") && s.Contains(".")) {
                        result.Email = StripEmail(part);
                        UnusedParts.Remove(part);
                        //
                        // Fax
                        //
                    }
                    else if (s.StartsWith("FAX") || s.Contains("TELEFAX")) {
                        string clearedTel = StripTel(s);
                        result.Fax = clearedTel;
                        UnusedParts.Remove(part);
                        //
                        // Tel
                        //
                    }
                    else if (s.StartsWith("TEL.") || s.StartsWith("TEL:") || s.StartsWith("TEL ") || s.StartsWith("PHONE")) {
                        string clearedTel = StripTel(s);
                        result.Tel = clearedTel;
                        UnusedParts.Remove(part);
                        //
                        // PO Box
                        //
                    }
                    else if (s.Contains("PO BOX") || s.Contains("PO-BOX")) {
                        result.PoBox = part.Substring(6).Trim();
                        if (result.PoBox.StartsWith(":")) {
                            result.PoBox = result.PoBox.Substring(1).Trim();
                        }
                        UnusedParts.Remove(part);
                        //
                        // Country
                        //
                    }
                    else if (s.Contains("CANADA")) {
                        result.Country = "Canada";
                        UnusedParts.Remove(part);
                    }
                    else {
                        // One to five digits followed by a space or a hyphen, so both '250 Main
                        // St' and '101-250 Main St' count as streets.
                        System.Text.RegularExpressions.Regex reAddress = new System.Text.RegularExpressions.Regex(@"^[0-9]{1,5}[ \-]{1}");
                        // Letter-digit-letter, space, digit-letter-digit, with the first letter
                        // limited to the listed set, found anywhere in the upper-cased line, as in
                        // 'K1A 0B1'.
                        System.Text.RegularExpressions.Regex reZip = new System.Text.RegularExpressions.Regex(@"[ABCEGHJKLMNPRSTVXY]\d[A-Z][ ]{1}\d[A-Z]\d");
                        System.Text.RegularExpressions.Regex reCompany = new System.Text.RegularExpressions.Regex(@"\bLTD\b|\bLimited Partnership\b|\bGeneral Partnership\b",
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        //
                        // Zip
                        //
                        if (reZip.IsMatch(s)) {
                            // Assumes the code fills the last seven characters. 'Ottawa ON K1A
                            // 0B1' (length 17): zip from 10 is 'K1A 0B1', state index 6 gives '
                            // ON' trimmed to 'ON', city is 'Ottawa'. On a line holding only the
                            // code, Math.Max keeps the state index at 0, so every Substring stays
                            // in range and the city comes out empty.
                            int zip_break_index = part.Length - 7; //Zip break-index
                            int state_break_index = Math.Max(0, zip_break_index - 4); //State break-index
                            string zip = part.Substring(zip_break_index); //Zip
                            string state = part.Substring(state_break_index, 3); //State
                            string city = part.Substring(0, state_break_index); //City
                            result.City = city.Trim();
                            result.Zip = zip.Trim();
                            result.State = state.Trim();
                            UnusedParts.Remove(part);
                        }
                        else if (reAddress.IsMatch(s)) {
                            result.Address1 = part;
                            UnusedParts.Remove(part);
                        }
                        else if (reCompany.IsMatch(part)) {
                            result.Company = part;
                            UnusedParts.Remove(part);
                        }
                    }
                }
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// Cut all characters before the last space in @param part  
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        string StripEmail(string part) {
            int p = part.IndexOf("@");
            string f = part.Substring(0, p);
            int space = 0;
            if (f.Contains(" ")) {
                space = f.LastIndexOf(" ") + 1;
            }
            return part.Substring(space).Trim();
        }
        /// <summary>
        /// Skips leading letters and punctuation, then keeps everything from the first other
        /// character on, later letters and punctuation included. 'TEL.:089-123' skips T, E, L, dot
        /// and colon and returns '089-123'. In 'TEL +49 89 12' the space starts the capture and
        /// trimming gives '+49 89 12'; + is a symbol, not punctuation. A line of only letters and
        /// punctuation gives an empty string.
        /// </summary>
        string StripTel(string txt) {
            try {
                string sb = "";
                bool capture = false;
                for (int i = 0; i < txt.Length; i++) {
                    if (!capture && (Char.IsLetter(txt[i]) || Char.IsPunctuation(txt[i]))) {
                        continue;
                    }
                    else {
                        capture = true;
                        sb = sb + txt[i];
                    }
                }
                return sb.Trim();
            }
            catch (Exception) {
                return txt;
            }
        }

        /// <summary>
        /// Looks at the lines in order and returns on the first line naming any country. Within one
        /// line the checks run Australia, Austria, Canada, France, Germany, Spain, Switzerland,
        /// USA. A country word on an earlier line therefore wins over one further down. Matches are
        /// whole words ignoring case, so 'Australian' does not count as Australia.
        /// </summary>
        Formats GuessFormat() {
            System.Text.RegularExpressions.Regex reAustralia = new System.Text.RegularExpressions.Regex(@"\bAustralia\b|\bDown Under\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reAustria = new System.Text.RegularExpressions.Regex(@"\bAustria\b|\bÖsterreich\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reCanada = new System.Text.RegularExpressions.Regex(@"\bCanada\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reFrance = new System.Text.RegularExpressions.Regex(@"\bFrance\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reGermany = new System.Text.RegularExpressions.Regex(@"\bGermany\b|\bDeutschland\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reSpain = new System.Text.RegularExpressions.Regex(@"\bSpain\b|\bEspaña\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reSwitzerland = new System.Text.RegularExpressions.Regex(@"\bSwitzerland\b|\bSchweiz\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex reUSA = new System.Text.RegularExpressions.Regex(@"\bUSA\b|\bUnited States\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            foreach (string part in inputParts) {
                if (reAustralia.IsMatch(part)) {
                    return Formats.Australia;
                }
                else if (reAustria.IsMatch(part)) {
                    return Formats.Austria;
                }
                else if (reCanada.IsMatch(part)) {
                    return Formats.Canada;
                }
                else if (reFrance.IsMatch(part)) {
                    return Formats.France;
                }
                else if (reGermany.IsMatch(part)) {
                    return Formats.Germany;
                }
                else if (reSpain.IsMatch(part)) {
                    return Formats.Spain;
                }
                else if (reSwitzerland.IsMatch(part)) {
                    return Formats.Switzerland;
                }
                else if (reUSA.IsMatch(part)) {
                    return Formats.USA;
                }
            }
            // No country word found: a culture name starting with de, such as de-DE, de-AT or
            // de-CH, selects Germany; every other culture selects USA.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.ToString().StartsWith("de")) {
                return Formats.Germany;
            }
            else {
                return Formats.USA;
            }
        }

        /// <summary>
        /// Produces the trimmed, non-empty lines that every later step works on.
        /// </summary>
        List<string> StripGarbage(string addressBlock) {
            // All line ends become \r: '\r\n' turns into '\n\n' and then '\r\r', leaving an empty
            // piece that the split below removes.
            addressBlock = addressBlock.Replace("\r", "\n").Replace("\n", "\r");
            // The comma between a city and its state and zip, as in "Springfield, IL 62704", is
            // dropped, so the three stay one part.
            addressBlock = System.Text.RegularExpressions.Regex.Replace(addressBlock, @",( [A-Z]{2,3} [0-9A-Z][0-9])", "$1");
            // Splitting on ', ' as well means 'Hauptstr. 5, 80331 München' becomes two parts. The
            // comma step above needs capitals, so 'Springfield, Il 62704' keeps its comma and is
            // split here. RemoveEmptyEntries drops empty pieces, and the trim test drops
            // whitespace-only ones.
            string[] arr = addressBlock.Split(new string[] { "\r", ", " }, StringSplitOptions.RemoveEmptyEntries);
            List<string> result = new List<string>();
            foreach (string s in arr) {
                if (!String.IsNullOrEmpty(s.Trim())) {
                    result.Add(s.Trim());
                }
            }
            return result;
        }
        /// <summary>
        /// Move editor form aside to allow the side Form to be shown next to the editor form,
        /// while having both centered on the screen.
        /// </summary>
        void ShiftEditorForm() {
            // Returns early without a registered editor, so nothing is shifted and no location is
            // saved for restoring.
            try {
                if (editorForm == null) {
                    return;
                }
                // The 8-pixel gap matches the side form's offset. Worked through: a working area
                // 1920 wide at X 0, an editor 800 wide and a side form 300 wide give formsWidth
                // 1108 and a new Left of 960 - 554 = 406. Only Left changes, the top stays.
                int formsWidth = partForm.Width + 8 + editorForm.Width;
                Screen s = Screen.FromControl(editorForm);
                Int32 width = s.WorkingArea.Width;
                // Saved before the move so partForm_VisibleChanged can put the editor back; every
                // show overwrites it with the current spot.
                prevEditorLocation = editorForm.Location;
                editorForm.Left = s.Bounds.X + (width / 2) - (formsWidth / 2);
            }
            catch (System.Exception err) {
                // Failures are only logged; Parse still goes on to fill the side form.
                Tracer.WriteLine(err.ToString(), Tracer.MessageTypes.Error);
            }
        }
        /// <summary>
        /// Runs on every visibility change but acts only on hide, and only once a shift has saved a
        /// location. The restoring move fires editorForm_Move, which moves the hidden side form
        /// along.
        /// </summary>
        void partForm_VisibleChanged(object sender, EventArgs e) {
            if (!partForm.Visible && editorForm != null && prevEditorLocation != Point.Empty) {
                //Restore editor form location
                editorForm.Location = prevEditorLocation;
            }
        }
        /// <summary>
        /// The Move handler keeps the side form beside the editor whenever the editor moves,
        /// including the shifts and restores made by this class.
        /// </summary>
        public void RegisterEditorForm(Form editorForm) {
            this.editorForm = editorForm;
            this.editorForm.Move += new EventHandler(editorForm_Move);
        }
        void editorForm_Move(object sender, EventArgs e) {
            // Before the first popup there is no side form to move.
            if (partForm != null) {
                partForm.Location = new Point(editorForm.Right + 8, editorForm.Top + 50);
            }
        }
        /// <summary>
        /// Lets a text box take dropped text: DragEnter allows a move for text data, and DragDrop
        /// replaces the box's whole content.
        /// </summary>
        public void RegisterTargetTextBox(DevExpress.XtraEditors.TextEdit textBox) {
            textBox.AllowDrop = true;
            textBox.DragEnter += new DragEventHandler(targetTextBox_DragEnter);
            textBox.DragDrop += new DragEventHandler(targetTextBox_DragDrop);
        }

        void targetTextBox_DragEnter(object sender, DragEventArgs e) {
            // Without an effect set, the drop is refused, so data other than text never reaches
            // the DragDrop handler.
            if (e.Data.GetDataPresent(DataFormats.Text)) {
                e.Effect = DragDropEffects.Move;
            }
        }
        void targetTextBox_DragDrop(object sender, DragEventArgs e) {
            // Concatenating with an empty string turns a null payload into an empty text before it
            // replaces the box's content.
            if (e.Data.GetDataPresent(DataFormats.Text)) {
                ((DevExpress.XtraEditors.TextEdit)sender).Text = "" + e.Data.GetData(DataFormats.Text);
                //Trim source text box 
                if (partForm != null) {
                    // The side form is told only after the text box has been filled; before the
                    // first popup there is none to tell.
                    partForm.TxtDropped();
                }
            }
        }
        /// <summary>
        /// Makes tab headers react while text is dragged over them.
        /// </summary>
        public void RegisterTabControl(DevExpress.XtraTab.XtraTabControl xtraTabControl) {
            xtraTabControl.DragOver += new DragEventHandler(xtraTabControl_DragOver);
            xtraTabControl.AllowDrop = true;
        }
        void xtraTabControl_DragOver(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.Text)) {
                // e.X and e.Y are screen coordinates, so they are converted to the control's
                // client coordinates before the hit test; hovering a header with text selects that
                // page and brings its drop targets into view.
                DevExpress.XtraTab.XtraTabControl tabControl = (DevExpress.XtraTab.XtraTabControl)sender;
                e.Effect = DragDropEffects.Move;
                //Switch TabPage on-the-fly
                DevExpress.XtraTab.ViewInfo.XtraTabHitInfo hitInfo = tabControl.CalcHitInfo(tabControl.PointToClient(new Point(e.X, e.Y)));
                // Hovering outside any header leaves the selected page unchanged.
                if (hitInfo.Page != null) {
                    tabControl.SelectedTabPage = hitInfo.Page;
                }
            }
        }
        /// <summary>
        /// Lets other code report a drop it handled itself, forwarding to the side form when one
        /// exists.
        /// </summary>
        public void TxtDropped() {
            if (partForm != null) {
                partForm.TxtDropped();
            }
        }
    }
}
