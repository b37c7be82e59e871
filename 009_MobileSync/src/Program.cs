/*
 * Reads one command from \Temp\command.xml and carries it out against the device's appointments,
 * tasks and contacts through the PocketOutlook API, or reports the device ID or a file listing.
 * processXML picks the handler from the root element's command attribute and passes on the
 * optional start and end bounds. The download handlers only read the store. The update handlers
 * apply incoming items, remove device items as decided by the previous run's hash table, and write
 * a response plus a fresh ID~hash file (ahash.txt, thash.txt or chash.txt) that the next update of
 * that type reads and deletes. Files under \Temp are the only link between runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace MobileSync
{
    /// <summary>
    /// Every member is static. The only state kept outside a single method call is the file list
    /// shared by the notes scan; each run handles exactly one command.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Number of filled entries in files. DirSearch stores the next path at this index and then
        /// advances it, and UpdateNotesHash sets it back to zero before a scan. Only files[0] to
        /// files[nrFiles - 1] hold paths from the current scan.
        /// </summary>
        static int nrFiles = 0;
        /// <summary>
        /// Path buffer for the notes scan. It starts with 100 entries and is never shrunk;
        /// DirSearch replaces it with a larger copy when it fills, so code holding an older
        /// reference would not see the growth.
        /// </summary>
        static string[] files = new string[100];

        /// <summary>
        /// Windows Mobile's GetDeviceUniqueID from coredll.dll. It writes an application-specific
        /// device identifier, derived from the appdata bytes, into deviceIDOuput and reports the
        /// written length through pcbDeviceIDOutput. GetDeviceID is the only caller and supplies
        /// the buffers.
        /// </summary>
        [DllImport("coredll.dll")]
        static extern int GetDeviceUniqueID(

            [In, Out] byte[] appdata,
            int cbApplictionData,
            int dwDeviceIDVersion,
            [In, Out] byte[] deviceIDOuput,
            out uint pcbDeviceIDOutput

            );

        /// <summary>
        /// Each run first truncates \Temp\errors.txt with a marker line, because false is passed as
        /// StreamWriter's append flag, and then carries out the single command in command.xml. args
        /// is not read. Nothing here catches exceptions, so a failure in any handler ends the
        /// process without writing a response.
        /// </summary>
        static void Main(string[] args)
        {
            writeToLog("\r\nMain: starting processXML", false);
            processXML();
        }


        /// <summary>
        /// Loads command.xml, reads the command, start and end attributes of the root element, and
        /// calls the handler whose name matches command exactly. The comparisons are
        /// case-sensitive, so "DeviceID" matches nothing. An unknown or missing command runs no
        /// handler and leaves any older response.xml in place.
        /// </summary>
        static void processXML()
        {
            // The reader is closed straight after Load, and the document is kept only in memory.
            // The update handlers open and parse command.xml again by themselves to get the item
            // elements.
            XmlTextReader xmldoc = new XmlTextReader("\\Temp\\command.xml");
            XmlDocument doc = new XmlDocument();
            doc.Load(xmldoc);

            xmldoc.Close();

            String strCommand = "";
            String strStart = "";
            String strEnd = "";
            XmlNode node;
            XmlElement root = doc.DocumentElement;
            XmlAttributeCollection coll;
            
            // The absolute path /xml selects the document element only when it is named xml. With
            // any other root name, node is null and reading its Attributes throws a
            // NullReferenceException, so no handler runs.
            node = root.SelectSingleNode("/xml");            
            coll = node.Attributes;
            // Attributes are matched by exact name, and any that are absent keep the empty string.
            // The appointment handlers read an empty start or end as "no bound", so a command with
            // no start and end works on every appointment.
            foreach (XmlAttribute attr  in  coll)
            {                
                if (attr.Name == "command")
                    strCommand = attr.Value;

                if (attr.Name == "start")
                    strStart = attr.Value;

                if (attr.Name == "end")
                {
                    strEnd = attr.Value;
                }
            }

            // The command strings are all distinct, so at most one handler runs per call. Only the
            // three appointment handlers receive start and end; the task, contact, device ID and
            // notes commands ignore those attributes.
            if (strCommand == "deviceid")
                process_DeviceID();

            //<xml command="downloadallappointments" />
            if (strCommand == "downloadallappointments")
                process_DownloadAllAppointments(strStart, strEnd);

            if (strCommand == "downloadallappointmentsoutofscope")
                process_DownloadAllAppointmentsOutOfScope(strStart, strEnd);

            // updateallappointments applies items from command.xml. Its start and end bounds limit
            // which device appointments may be removed and which are reported back, not which
            // incoming items are applied.
            if (strCommand == "updateallappointments")
                UpdateAllAppointments(strStart, strEnd);

            //<xml command="downloadalltasks" />              
            if (strCommand == "downloadalltasks")
                process_DownloadAllTasks();

            // The task update has no date window. Every task on the device can be removed if the
            // command does not list it and the previous thash.txt knows it.
            if (strCommand == "updatealltasks")
                UpdateAllTasks();

            //<xml command="downloadallcontacts" />
            if (strCommand == "downloadallcontacts")
                process_DownloadAllContacts();

            if (strCommand == "updateallcontacts")
                UpdateAllContacts();

            // This command writes \Temp\nhash.xml rather than response.xml. It lists files with
            // their sizes and does not compute any hash.
            if (strCommand == "updatenoteshash")
                UpdateNotesHash();
        }

        /// <summary>
        /// The bool is passed to StreamWriter as its append argument. false empties errors.txt
        /// before writing, and true adds to the end. The file is opened, flushed and closed on each
        /// call, so every message is on disk before the caller goes on, even if the next step
        /// throws.
        /// </summary>
        static void writeToLog(string output, bool overwrite)
        {

            TextWriter tw = new StreamWriter("\\Temp\\errors.txt", overwrite);

            tw.Write(output);
            tw.Flush();
            tw.Close();

        }

        /// <summary>
        /// Writes every appointment as an item element in response.xml, with its ItemId, an empty
        /// pimeroid and its fields. When both bounds are given, non-recurring appointments are kept
        /// only if their start or end lies inside the window, while recurring ones are always kept.
        /// With either bound missing, every appointment is written.
        /// </summary>
        static void process_DownloadAllAppointments(string astart, string aend)
        {
            TextWriter tw;
            string values;
            Microsoft.WindowsMobile.PocketOutlook.OutlookSession session = new Microsoft.WindowsMobile.PocketOutlook.OutlookSession();
            DateTime start = DateTime.MinValue;
            DateTime end = DateTime.MaxValue;
            // These Now values only fill the variables. Inclusion is tested only when both strings
            // are non-empty, and then both have been parsed, so neither MinValue/MaxValue nor Now
            // ever decides which items are written.
            start = DateTime.Now;
            end = DateTime.Now;

            string patternString="";
            if (astart != "")
            {
                writeToLog("\r\nParsing start value:" + astart, true);
                // ParseExact with the German culture needs exactly a two-digit day, two-digit
                // month and four-digit year separated by dots, a space and a 24-hour time with
                // seconds. Any other shape throws FormatException. Because nothing catches it,
                // errors.txt then ends with the "Parsing" line and no "success" line, which shows
                // which bound failed.
                start = DateTime.ParseExact(astart, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                writeToLog("\r\nParsed with success start value\r\n", true);
            }

            if (aend != "")
            {
                // The end bound follows the same format rule. The log lines on each side of the
                // parse record the raw text, so a malformed end value can be read from errors.txt
                // after a failed run.
                writeToLog("\r\nParsing end value" + aend, true);
                end = DateTime.ParseExact(aend, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                writeToLog("\r\nParsed with success end value\r\n", true);
            }

            // The collection comes from the open session and is read lazily by the foreach below.
            // It must be fully read before the session is disposed at the end of the method.
            Microsoft.WindowsMobile.PocketOutlook.AppointmentCollection aCol = session.Appointments.Items;

            // The content attribute names the command. The update handlers reuse the same content
            // names, so a receiver sees a plain download and an update's reply in the same shape.
            values = "<xml content=\"downloadallappointments\">\r\n";

            foreach (Microsoft.WindowsMobile.PocketOutlook.Appointment apt in aCol)
            {
                // An item is included by default. Only the window test below can exclude it, and
                // that test is skipped for recurring items and whenever a bound is missing.
                bool include = true;

                // The window test is inclusive at both ends and checks whether the start or the
                // end falls inside. With bounds 10:00 to 12:00 on one day, an item from 09:00 to
                // 11:00 is kept because its end is inside. An item from 09:00 to 13:00 is dropped,
                // because neither point is inside even though it spans the window.
                if ((astart != "") && (aend != "") && !apt.IsRecurring)
                {
                    include = ((start <= apt.Start) && (apt.Start <= end)) || ((start <= apt.End) && (apt.End <= end));
                }

                if (include)
                {
                    // buildPatternString returns an empty string for appointments that do not
                    // recur, so the pattern attribute is filled only for recurring items. Its
                    // layout is the one that UpdateAllAppointments decodes.
                    patternString = buildPatternString(apt);

                    // Text fields pass through maskString, so quotes, angle brackets, ampersands
                    // and slashes become numeric references and the line stays well-formed XML.
                    // Booleans are lowercased to "true" and "false", which the update path
                    // compares against. Dates use the dd.MM.yyyy HH:mm:ss shape that the update
                    // path parses back.
                    values += "<item id=\"" + apt.ItemId + "\" pimeroid=\"\" subject=\"" + maskString(apt.Subject) + "\" start=\"" + apt.Start.ToString(@"dd.MM.yyyy HH:mm:ss") + "\" end=\"" + apt.End.ToString(@"dd.MM.yyyy HH:mm:ss") + "\" body=\"" + maskString(apt.Body) + "\" location=\"" + maskString(apt.Location) + "\" alldayevent=\"" + apt.AllDayEvent.ToString().ToLower() + "\" categories=\"" + maskString(apt.Categories) + "\" isrecurring=\"" + apt.IsRecurring.ToString().ToLower() + "\" pattern=\"" + patternString + "\" />\r\n";
                }
            }

            values += "</xml>";

            // The whole document is built in memory before the file is opened. If an exception is
            // thrown while the appointments are read, the old response.xml is left as it was
            // instead of being half-written.
            tw = new StreamWriter("\\Temp\\response.xml");
            tw.Write(values);
            tw.Close();

            // The session is disposed only on this success path. An exception earlier in the
            // method skips the Dispose call.
            session.Dispose();
            session = null;

        }

        /// <summary>
        /// Lists, as bare item elements that carry only an id, the appointments whose start and end
        /// both fall outside the bounds. Recurring items are tested the same way as any other item
        /// here. Without both bounds, no item passes the outer check and response.xml holds only
        /// the empty root.
        /// </summary>
        static void process_DownloadAllAppointmentsOutOfScope(string astart, string aend)
        {
            TextWriter tw;

            string values = "";

            // These Now values are placeholders, like those in the download handler. They are used
            // only after both bounds have been parsed, because the per-item test needs both
            // strings non-empty.
            DateTime start = DateTime.Now;
            DateTime end = DateTime.Now;

            if (astart != "")
            {
                start = DateTime.ParseExact(astart, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
            }

            if (aend != "")
            {
                end = DateTime.ParseExact(aend, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
            }

            Microsoft.WindowsMobile.PocketOutlook.OutlookSession session = new Microsoft.WindowsMobile.PocketOutlook.OutlookSession();

            Microsoft.WindowsMobile.PocketOutlook.AppointmentCollection aCol = session.Appointments.Items;

            values = "<xml content=\"downloadallappointmentsoutofscope\">\r\n";

            foreach (Microsoft.WindowsMobile.PocketOutlook.Appointment apt in aCol)
            {

                // With a missing bound, this check is false for every appointment. The loop then
                // writes nothing, and the reply is just the opening and closing root tags.
                if ((astart != "") && (aend != ""))
                {
                    // This is the negation of the download inclusion test. With bounds 10:00 to
                    // 12:00, an item from 13:00 to 14:00 is listed and one from 11:00 to 13:00 is
                    // not. An item from 09:00 to 13:00 is listed, because neither of its endpoints
                    // is inside the window even though it covers it.
                    if (!((start <= apt.Start) && (apt.Start <= end)) && !((start <= apt.End) && (apt.End <= end)))
                    {
                        values += "<item id=\"" + apt.ItemId + "\" />\r\n";
                    }
                }
            }

            values += "</xml>";

            // The response is overwritten as a whole, so a later command's reply replaces this
            // list. A receiver must read the file before the next command runs.
            tw = new StreamWriter("\\Temp\\response.xml");
            tw.Write(values);
            tw.Close();

            session.Dispose();
            session = null;

        }

        /// <summary>
        /// Writes response.xml as a single empty xml element whose id attribute holds the device
        /// identifier as uppercase hex. Unlike the other replies, it has no content attribute and
        /// no item children.
        /// </summary>
        static void process_DeviceID()
        {
            // The application string is a fixed literal. On a given device, every run therefore
            // passes the same bytes to GetDeviceUniqueID and gets the same identifier.
            byte[] deviceid = GetDeviceID("MyAppString");
            string result = System.Convert.ToString(deviceid);
            StringBuilder hex = new StringBuilder();
            // Each byte becomes exactly two uppercase hex digits through the X2 format; for
            // example, a byte of 10 becomes 0A and 255 becomes FF. The 20-byte buffer therefore
            // always turns into a 40-character id, whatever length the native call reported.
            for (int i = 0; i < deviceid.Length; i++)
                hex.Append(string.Format("{0:X2}", deviceid[i]));

            TextWriter tw;

            string values = "";
            // The id is built from hex digits only, so it needs no maskString escaping inside the
            // attribute.
            values = "<xml id=\"" + hex.ToString() + "\" />\r\n";

            tw = new StreamWriter("\\Temp\\response.xml");
            tw.Write(values);
            tw.Close();
        }

        /// <summary>
        /// Converts AppString to one byte per char by keeping the low 8 bits of each UTF-16 code
        /// unit, which leaves ASCII text unchanged. It then asks GetDeviceUniqueID for a version-1
        /// identifier in a 20-byte buffer and returns the whole buffer.
        /// </summary>
        static byte[] GetDeviceID(string AppString)
        {
            // The byte array has the same length as the string, one byte per char. For the literal
            // passed by process_DeviceID, that is one byte per ASCII character.
            byte[] baAppData = new byte[AppString.Length];

            for (int i = 0; i < AppString.Length; i++)
                baAppData[i] = (byte)AppString[i];

            int nBytes = baAppData.Length;
            // The output buffer is fixed at 20 bytes. Bytes the native call does not write stay 0,
            // and the caller still hex-encodes all 20.
            byte[] baHashOutput = new byte[20];
            uint nHashSize = 20;

            // The int result and the reported size are not examined here. The method returns
            // baHashOutput as the call left it.
            GetDeviceUniqueID(baAppData, nBytes, 1, baHashOutput, out nHashSize);

            // The array is returned directly, and the caller formats it straight away.
            return baHashOutput;

        }

        /// <summary>
        /// Writes every task in the store to response.xml, each with an empty pimeroid. There is no
        /// date filter, and the start and end command attributes are not passed to this handler.
        /// Start and due dates in the two special years named in the comment below go out as the
        /// 01.01.0001 text.
        /// </summary>
        static void process_DownloadAllTasks()
        {
            TextWriter tw;

            string values = "";

            Microsoft.WindowsMobile.PocketOutlook.OutlookSession session = new Microsoft.WindowsMobile.PocketOutlook.OutlookSession();
            // The collection is enumerated once below, while the session is still open, and the
            // session is disposed after the file is written.
            Microsoft.WindowsMobile.PocketOutlook.TaskCollection aCol = session.Tasks.Items;

            values = "<xml content=\"downloadalltasks\">\r\n";

            foreach (Microsoft.WindowsMobile.PocketOutlook.Task tsk in aCol)
            {

                    // st and dd are declared inside the loop, so each task starts with fresh
                    // values and one task's marker cannot leak into the next.
                    string st = "";
                    string dd = "";
                    // The formatted dates are computed first and then replaced by the marker only
                    // when the year matches. Any year other than the two checked is sent exactly
                    // as formatted.
                    st = tsk.StartDate.ToString(@"dd.MM.yyyy HH:mm:ss");
                    dd = tsk.DueDate.ToString(@"dd.MM.yyyy HH:mm:ss");

                    // Year 4501 is the organizer's "no date" value for tasks, and 1900 is what the
                    // update path writes for an empty date. Both are sent as 01.01.0001, the
                    // empty-date marker shared with the update path.
                    if ((tsk.StartDate.Year == 4501) || (tsk.StartDate.Year == 1900))
                    {
                        // This marker is also what UpdateAllTasks tests for when deciding that a
                        // task has no start date, so the download and update sides must agree on
                        // this exact text.
                        st = "01.01.0001 00:00:00";
                    }

                    if ((tsk.DueDate.Year == 4501) || (tsk.DueDate.Year == 1900))
                    {
                        dd = "01.01.0001 00:00:00";
                    }

                    // priority is the Importance enum name lowercased, and status is the Complete
                    // flag as "true" or "false". UpdateAllTasks maps only "high", "low" and
                    // "normal" and compares status with "true", so these spellings must stay in
                    // step with that parser.
                    values += "<item id=\"" + tsk.ItemId + "\" pimeroid=\"\"  subject=\"" + maskString(tsk.Subject) + "\" start=\"" + st + "\" end=\"" + dd + "\" body=\"" + maskString(tsk.Body) + "\" priority=\"" + maskString(tsk.Importance.ToString().ToLower()) + "\" status=\"" + tsk.Complete.ToString().ToLower() + "\" categories=\"" + maskString(tsk.Categories) + "\" isrecurring=\"" + tsk.IsRecurring.ToString().ToLower() + "\" sensitivity=\"" + maskString(tsk.Sensitivity.ToString().ToLower()) + "\" />\r\n";
               
            }

            values += "</xml>";

            // The document is assembled completely before the file is opened, so a failure while
            // reading tasks leaves the previous response.xml unchanged.
            tw = new StreamWriter("\\Temp\\response.xml");
            tw.Write(values);
            tw.Close();

            session.Dispose();
            session = null;

        }


        /// <summary>
        /// Writes every contact to response.xml with a long fixed list of attributes and an empty
        /// pimeroid. These attribute names are the ones UpdateAllContacts reads back, so the two
        /// lists must change together. Anniversary and Birthday are formatted as stored, with no
        /// mapping to an empty-date marker.
        /// </summary>
        static void process_DownloadAllContacts()
        {

            TextWriter tw;

            string values = "";

            Microsoft.WindowsMobile.PocketOutlook.OutlookSession session = new Microsoft.WindowsMobile.PocketOutlook.OutlookSession();

            // The contacts are read through the session opened just above, and all of them are
            // written; there is no filter.
            Microsoft.WindowsMobile.PocketOutlook.ContactCollection aCol = session.Contacts.Items;

            values = "<xml content=\"downloadallcontacts\">\r\n";

            foreach (Microsoft.WindowsMobile.PocketOutlook.Contact con in aCol)
            {

                // webpage is declared inside the loop and is always assigned by the following
                // if/else, so every contact's value is computed fresh.
                string webpage;

                // WebPage is a Uri that may be null, so it is turned into text only when set. An
                // unset page goes out as an empty attribute, which UpdateAllContacts treats as
                // "leave WebPage unchanged".
                if (con.WebPage != null)
                {
                    webpage = con.WebPage.ToString();
                }
                else
                {
                    webpage = "";
                }

                // The name attribute carries AccountName. FirstName, MiddleName and LastName
                // travel in their own attributes. Every text value except the two dates and the ID
                // passes through maskString.
                values += "<item id=\"" + con.ItemId + "\" pimeroid=\"\" name=\"" + maskString(con.AccountName) + "\" anniversary=\"" + con.Anniversary.ToString(@"dd.MM.yyyy HH:mm:ss") + "\" birthday=\"" + con.Birthday.ToString(@"dd.MM.yyyy HH:mm:ss") + "\" assistant=\"" + maskString(con.AssistantName) + "\" assistantphone=\"" + maskString(con.AssistantTelephoneNumber) + "\" body=\"" + maskString(con.Body) + "\" business2phone=\"" + maskString(con.Business2TelephoneNumber) + "\" businesscity=\"" + maskString(con.BusinessAddressCity) + "\" businesscountry=\"" + maskString(con.BusinessAddressCountry) + "\" businesszipcode=\"" + maskString(con.BusinessAddressPostalCode) + "\" businessstate=\"" + maskString(con.BusinessAddressState) + "\" businessstreet=\"" + maskString(con.BusinessAddressStreet) + "\" businessfax=\"" + maskString(con.BusinessFaxNumber) + "\" businessphone=\"" + maskString(con.BusinessTelephoneNumber) + "\" carphone=\"" + maskString(con.CarTelephoneNumber) + "\" categories=\"" + maskString(con.Categories) + "\" children=\"" + maskString(con.Children) + "\" company=\"" + maskString(con.CompanyName) + "\" companyphone=\"" + maskString(con.CompanyTelephoneNumber) + "\" department=\"" + maskString(con.Department) + "\" email1=\"" + maskString(con.Email1Address) + "\" email2=\"" + maskString(con.Email2Address) + "\" email3=\"" + maskString(con.Email3Address) + "\" firstname=\"" + maskString(con.FirstName) + "\" homephone2=\"" + maskString(con.Home2TelephoneNumber) + "\" homecity=\"" + maskString(con.HomeAddressCity) + "\" homecountry=\"" + maskString(con.HomeAddressCountry) + "\" homezipcode=\"" + maskString(con.HomeAddressPostalCode) + "\" homestate=\"" + maskString(con.HomeAddressState) + "\" homestreet=\"" + maskString(con.HomeAddressStreet) + "\" homefax=\"" + maskString(con.HomeFaxNumber) + "\" homephone=\"" + maskString(con.HomeTelephoneNumber) + "\" im1=\"" + maskString(con.IM1Address) + "\" im2=\"" + maskString(con.IM2Address) + "\" im3=\"" + maskString(con.IM3Address) + "\" jobtitle=\"" + maskString(con.JobTitle) + "\" lastname=\"" + maskString(con.LastName) + "\" manager=\"" + maskString(con.Manager) + "\" middlename=\"" + maskString(con.MiddleName) + "\" mobilephone=\"" + maskString(con.MobileTelephoneNumber) + "\" nickname=\"" + maskString(con.Nickname) + "\" officelocation=\"" + maskString(con.OfficeLocation) + "\" othercity=\"" + maskString(con.OtherAddressCity) + "\" othercountry=\"" + maskString(con.OtherAddressCountry) + "\" otherzipcode=\"" + maskString(con.OtherAddressPostalCode) + "\" otherstate=\"" + maskString(con.OtherAddressState) + "\" otherstreet=\"" + maskString(con.OtherAddressStreet) + "\" pagernumber=\"" + maskString(con.PagerNumber) + "\" spouse=\"" + maskString(con.Spouse) + "\" title=\"" + maskString(con.Title) + "\" webpage=\"" + maskString(webpage) + "\" />\r\n";

            }

            values += "</xml>";

            tw = new StreamWriter("\\Temp\\response.xml");
            tw.Write(values);
            tw.Close();

            session.Dispose();
            session = null;

        }

        /// <summary>
        /// Walks subfolders recursively, appending each file path to files and advancing nrFiles.
        /// files starts with 100 slots and doubles when they are full. Any exception ends the walk of
        /// the current folder and is written to the console; paths already added stay in the list.
        /// </summary>
        static void DirSearch(string sDir)
        {
            try
            {
                // Each subfolder's files are read before recursing into that subfolder, so a
                // folder's own files come before those of its deeper folders. Files lying directly
                // in sDir itself are never listed by this call.
                foreach (string d in Directory.GetDirectories(sDir))
                {
                    foreach (string f in Directory.GetFiles(d, "*.*"))
                    {
                        // The growth check runs before each store. When 100 paths are stored,
                        // nrFiles equals files.Length, so the array is doubled to 200 and the
                        // 101st path goes to index 100.
                        if (nrFiles == files.Length)
                            Array.Resize(ref files, nrFiles * 2);
                        files[nrFiles] = f;
                        nrFiles = nrFiles + 1;
                    }
                    // The recursive call shares nrFiles and files with this frame, so paths from
                    // every depth go into one list in discovery order.
                    DirSearch(d);
                }
            }
            catch (System.Exception excpt)
            {
                // Errors are written to the console, not to errors.txt. After an exception, this
                // frame abandons its remaining subfolders, but the caller's loop goes on with its
                // next sibling folder.
                Console.WriteLine(excpt.Message);
            }
        }
        /// <summary>
        /// Applies the items in command.xml to the appointment store and reports the result. It
        /// notes the in-scope device appointments, loads and deletes the previous ahash.txt, and
        /// then creates, overwrites or skips each incoming item. Next it removes in-scope device
        /// items as decided by that table, then writes response.xml and a fresh ahash.txt. records
        /// pairs each touched device ID with its incoming pimeroid.
        /// </summary>
        static void UpdateAllAppointments(string astart, string aend)
        {            
            Microsoft.WindowsMobile.PocketOutlook.OutlookSession session = new Microsoft.WindowsMobile.PocketOutlook.OutlookSession();

            // hash stays null when ahash.txt is missing or its count is 0. A null table makes
            // every matched item be overwritten without comparison, and it is also what the
            // removal step passes to existsInHast.
            string[,] hash = null;
            int N=300;
            // This 300-row buffer is replaced further down by one sized to the number of incoming
            // item elements, so the 300 here does not limit anything.
            string[,] records = new string [N, 2];

            Microsoft.WindowsMobile.PocketOutlook.AppointmentCollection pca = session.Appointments.Items;
            // finditems has one slot per appointment in the store. Only the first arraysize slots
            // are filled. Each incoming item that matches a slot clears it to the empty string, so
            // the slots still holding IDs at the end are the removal candidates.
            string[] finditems = new string[pca.Count];
            XmlElement root;
            XmlNodeList nodes;
            // i is reused as a fill index by several loops, m counts the filled rows of records,
            // and q and u are scan indexes. None of them carries meaning from one phase into the
            // next.
            int i = 0;
            int m = 0;
            int q = 0;
            int u = 0;

            TextWriter tw;
            TextWriter tw6;
            TextReader tr3;
            String line3;            

            Microsoft.WindowsMobile.PocketOutlook.Appointment rapp;
            Microsoft.WindowsMobile.PocketOutlook.Appointment rapptemp;

            int howmany;
            // command.xml is parsed again here, separately from processXML's copy, to get the item
            // list. The file must still be present, because nothing passes the earlier document
            // in.
            XmlTextReader xmldoc = new XmlTextReader("\\Temp\\command.xml");
            XmlDocument doc = new XmlDocument();
            doc.Load(xmldoc);
            xmldoc.Close();

            i = 0;

            // Now is only a placeholder. Every later use of start and end is guarded by both
            // strings being non-empty. The exception is the removal test, where an empty bound
            // makes the condition true before the dates are compared.
            DateTime start = DateTime.Now;
            DateTime end = DateTime.Now;

            if (astart != "")
            {
                start = DateTime.ParseExact(astart, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
            }

            if (aend != "")
            {
                end = DateTime.ParseExact(aend, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
            }

            // Enumerating pca fills finditems in the store's own order. The slots are later
            // matched by ID text, so the order does not matter.
            foreach (Microsoft.WindowsMobile.PocketOutlook.Appointment item in pca)
            {
                
                // This defines removal scope. With both bounds, an appointment is a candidate only
                // when its start or end lies in the window, and recurring items get no exemption
                // here, unlike in the download filter. Without bounds, every appointment is a
                // candidate.
                if ((astart != "") && (aend != ""))
                {
                    if (((start <= item.Start) && (item.Start <= end)) || ((start <= item.End) && (item.End <= end)))
                    {
                        finditems[i] = item.ItemId.ToString();
                        i++;
                    }
                }
                else
                {
                    finditems[i] = item.ItemId.ToString();
                    i++;
                }
            }

            // arraysize marks how many finditems slots hold IDs. The later scans stop there rather
            // than at finditems.Length, because slots past it are still null and calling ToString
            // on them would throw.
            int arraysize = i;

            // ahash.txt is written at the end of the previous update: a count line, then one
            // id~hash line per reported appointment. It is read into hash and then deleted. If
            // this run fails after the delete, the next run finds no file and overwrites every
            // matched item without comparing.
            if (File.Exists("\\Temp\\ahash.txt"))
            {

                tr3 = new StreamReader("\\Temp\\ahash.txt");
                // The first line must be a whole number, or int.Parse throws. The count has to be
                // at least the number of lines that follow, because each line fills the next row;
                // with a count of 0, hash stays null and any following line fails.
                howmany = int.Parse(tr3.ReadLine().ToString());
                if (howmany > 0)
                {
                    // The table has two columns: column 0 holds the device ItemId text and column
                    // 1 holds the stored hash text. Rows are filled in file order.
                    hash = new string[howmany, 2];
                }
                i = 0;
                // Reading stops at the end of the file. An empty line is still read and split into
                // a single field, so it throws at the next index.
                while ((line3 = tr3.ReadLine()) != null)
                {
                    // The ID is taken from field 0 and the hash from field 1. Extra '~' fields are
                    // ignored, and a line without '~' has no field 1 and throws
                    // IndexOutOfRangeException.
                    string[] values2 = line3.Split('~');
                    hash[i, 0] = values2[0];
                    hash[i, 1] = values2[1];

                    i = i + 1;
                }


                tr3.Close();

                // The file is deleted after it has been fully read, so at most one run ever
                // compares against a given table. A new file is written at the end of this run.
                File.Delete(@"\Temp\ahash.txt");
            }


            // The root element is taken from the second parse of command.xml; the item elements
            // are selected from it below.
            root = doc.DocumentElement;
            nodes = root.SelectNodes("/xml/item");
            // N now becomes the number of incoming items, and records gets one row per item. m
            // counts the rows actually filled, because items whose id is not found are skipped and
            // leave no row.
            N = nodes.Count;
            records = new string[N, 2];
            i = 0;

            // The field strings are declared once and reset at the start of every iteration.
            // Without the reset, an attribute missing from one item would carry over the previous
            // item's value.
            string id = "", pimeroid = "", subject = "", start_s = "", end_s = "", body = "", location = "", alldayevent = "", categories = "", isrecurring = "", pattern = "";
            foreach (XmlNode nod in nodes)
            {
                
                subject = "";
                categories = "";
                id = "";
                pimeroid = "";
                start_s = "";
                end_s = "";
                body = "";
                location = "";
                alldayevent = "";
                pattern = "";
                isrecurring = "";

                // Attribute names are matched exactly and case-sensitively. Unknown attributes are
                // ignored, and missing ones keep the empty string.
                foreach (XmlAttribute attr in nod.Attributes)
                {
                    if (attr.Name == "id")
                        id = attr.Value;

                    if (attr.Name == "subject")
                        subject = attr.Value;

                    if (attr.Name == "start")
                        start_s = attr.Value;

                    if (attr.Name == "end")
                        end_s = attr.Value;

                    if (attr.Name == "body")
                        body = attr.Value;

                    if (attr.Name == "location")
                        location = attr.Value;

                    if (attr.Name == "alldayevent")
                        alldayevent = attr.Value;

                    if (attr.Name == "categories")
                        categories = attr.Value;

                    if (attr.Name == "isrecurring")
                        isrecurring = attr.Value;

                    if (attr.Name == "pimeroid")
                        pimeroid = attr.Value;

                    if (attr.Name == "pattern")
                        pattern = attr.Value;
                }

                // unmaskString returns its input unchanged. The numeric character references
                // written by maskString were already decoded by the XML parser when attr.Value was
                // read, so the text here is plain.
                subject = unmaskString(subject);
                body = unmaskString(body);
                // Trailing CR and LF are cut from the body so it matches the trimmed body used in
                // the hash strings and in the reply. An incoming body ending in a line break is
                // therefore stored without it.
                body = body.TrimEnd('\r', '\n');
                location = unmaskString(location);
                categories = unmaskString(categories);                                

                // An id of 000 asks for a new appointment on the device. Any other id is treated
                // as an existing device ItemId and looked up by its string form.
                if (id == "000")
                {

                    // AddNew creates the appointment in the collection. The fields are set on the
                    // object, and Update further down writes them to the store.
                    rapp = pca.AddNew();
                    rapp.Subject = subject;
                    rapp.Location = location;
                    rapp.Body = body;
                    // Only the exact lowercase text "true" sets the all-day flag, while the
                    // isrecurring test below ignores case. "True" from another source would
                    // therefore give a timed appointment.
                    if (alldayevent == "true")
                    {
                        rapp.AllDayEvent = true;
                    }
                    else
                    {
                        rapp.AllDayEvent = false;
                    }
                    // Start and end must both have the dd.MM.yyyy HH:mm:ss shape. A malformed
                    // value throws and ends the run with ahash.txt already deleted and no response
                    // written.
                    rapp.Start = DateTime.ParseExact(start_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                    rapp.End = DateTime.ParseExact(end_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                    // Categories is assigned as one string, exactly as it arrived, after
                    // unmaskString and without splitting.
                    rapp.Categories = categories;

                    // Recurrence is decoded only when isrecurring reads "true" in any case. The
                    // pattern must then hold the 13 '~'-separated fields that buildPatternString
                    // writes: minutes, interval, no-end flag, occurrences, end date, end time,
                    // start date, start time, type name, weekday names, day of month, month name
                    // and week number.
                    if (isrecurring.ToLower() == "true")
                    {
                        int interval;                        
                        int occurences;

                        int dayofmonth;
                        Microsoft.WindowsMobile.PocketOutlook.RecurrenceType rt;
                        Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek days;
                        Microsoft.WindowsMobile.PocketOutlook.Month month;

                        string weekinmonth;

                        interval = 0;                        

                        occurences = 0;

                        dayofmonth = 0;
                        rt = 0;
                        days = 0;
                        month = 0;
                        weekinmonth = "";

                        // With fewer than 13 fields, a later index throws
                        // IndexOutOfRangeException. An empty pattern splits into one empty field
                        // and already fails at the minutes parse just below.
                        string[] values3 = pattern.Split('~');

                        // Field 0 must be numeric, because double.Parse throws otherwise.
                        // buildPatternString always writes 0 in this field.
                        TimeSpan ts = TimeSpan.FromMinutes(double.Parse(values3[0].ToString()));

                        if (values3[1].ToString() != "")
                        {
                            // An empty interval field keeps 0. A value of 0 is never assigned
                            // below, so the pattern keeps its own interval.
                            interval = int.Parse(values3[1].ToString());
                        }

                        Boolean isinvalid = false;
                        // Field 2 holds the NoEndDate flag as Boolean text, "True" or "False", and
                        // is compared in lowercase.
                        if (values3[2].ToString().ToLower() == "true")
                        {
                            isinvalid = true;
                        }
                        else
                        {
                            isinvalid = false;
                        }

                        // Field 3 must be an integer. buildPatternString turns -1 into 0, so a 0
                        // here selects the date-bounded branch below, while a positive count is
                        // assigned as Occurrences.
                        occurences = int.Parse(values3[3].ToString());

                        // All four date fields must parse in the dd.MM.yyyy HH:mm:ss shape or the
                        // run stops, even though only the start and end dates are assigned below.
                        DateTime patternenddate = DateTime.ParseExact(values3[4], @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                        DateTime patternendtime = DateTime.ParseExact(values3[5], @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                        DateTime patternstartdate = DateTime.ParseExact(values3[6], @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                        DateTime patternstarttime = DateTime.ParseExact(values3[7], @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                        // The type name is compared in lowercase against six names, in the form
                        // RecurrenceType.ToString gives them to buildPatternString. Any other text
                        // leaves rt at 0.
                        if (values3[8].ToLower() == "daily")
                        {
                            rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Daily;
                        }
                        if (values3[8].ToLower() == "monthly")
                        {
                            rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Monthly;
                        }
                        if (values3[8].ToLower() == "monthbynumber")
                        {
                            rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber;
                        }
                        if (values3[8].ToLower() == "weekly")
                        {
                            rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly;
                        }
                        if (values3[8].ToLower() == "yearly")
                        {
                            rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Yearly;
                        }
                        if (values3[8].ToLower() == "yearbynumber")
                        {
                            rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.YearByNumber;
                        }

                        // Weekday names are found as substrings, so a combined text such as
                        // "monday, friday" sets both flags. Each match ORs one flag into days, and
                        // an empty field leaves the mask at 0.
                        if (values3[9] != "")
                        {
                            if (values3[9].ToLower().IndexOf("monday") >= 0)
                            {
                                days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Monday;
                            }
                            if (values3[9].ToLower().IndexOf("tuesday") >= 0)
                            {
                                days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Tuesday;
                            }
                            if (values3[9].ToLower().IndexOf("wednesday") >= 0)
                            {
                                days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Wednesday;
                            }
                            if (values3[9].ToLower().IndexOf("thursday") >= 0)
                            {
                                days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Thursday;
                            }
                            if (values3[9].ToLower().IndexOf("friday") >= 0)
                            {
                                days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Friday;
                            }
                            if (values3[9].ToLower().IndexOf("saturday") >= 0)
                            {
                                days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Saturday;
                            }

                            if (values3[9].ToLower().IndexOf("sunday") >= 0)
                            {
                                days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Sunday;
                            }
                        }

                        // Field 10 is the day of month as a number. buildPatternString writes 0
                        // for types that have none, and 0 is not assigned below.
                        if (values3[10] != "")
                        {
                            dayofmonth = int.Parse(values3[10]);
                        }

                        // Month names are found as substrings, and every check runs, so the last
                        // matching check decides the value. An empty field leaves month at 0.
                        if (values3[11] != "")
                        {
                            if (values3[11].ToLower().IndexOf("january") >= 0)
                            {
                                month = Microsoft.WindowsMobile.PocketOutlook.Month.January;
                            }
                            if (values3[11].ToLower().IndexOf("february") >= 0)
                            {
                                month = Microsoft.WindowsMobile.PocketOutlook.Month.February;
                            }
                            if (values3[11].ToLower().IndexOf("march") >= 0)
                            {
                                month = Microsoft.WindowsMobile.PocketOutlook.Month.March;
                            }
                            if (values3[11].ToLower().IndexOf("april") >= 0)
                            {
                                month = Microsoft.WindowsMobile.PocketOutlook.Month.April;
                            }
                            if (values3[11].ToLower().IndexOf("may") >= 0)
                            {
                                month = Microsoft.WindowsMobile.PocketOutlook.Month.May;
                            }
                            if (values3[11].ToLower().IndexOf("june") >= 0)
                            {
                                month = Microsoft.WindowsMobile.PocketOutlook.Month.June;
                            }
                            if (values3[11].ToLower().IndexOf("july") >= 0)
                            {
                                month = Microsoft.WindowsMobile.PocketOutlook.Month.July;
                            }
                            if (values3[11].ToLower().IndexOf("august") >= 0)
                            {
                                month = Microsoft.WindowsMobile.PocketOutlook.Month.August;
                            }
                            if (values3[11].ToLower().IndexOf("september") >= 0)
                            {
                                month = Microsoft.WindowsMobile.PocketOutlook.Month.September;
                            }
                            if (values3[11].ToLower().IndexOf("october") >= 0)
                            {
                                month = Microsoft.WindowsMobile.PocketOutlook.Month.October;
                            }
                            if (values3[11].ToLower().IndexOf("november") >= 0)
                            {
                                month = Microsoft.WindowsMobile.PocketOutlook.Month.November;
                            }
                            if (values3[11].ToLower().IndexOf("december") >= 0)
                            {
                                month = Microsoft.WindowsMobile.PocketOutlook.Month.December;
                            }
                        }

                        // Field 12 is kept as text and mapped further down: 1 to 4 select First to
                        // Fourth, and 5 or "last" select Last.
                        if (values3[12] != "")
                        {
                            weekinmonth = values3[12];
                        }

                        // The type is set first because every block below reads RecurrenceType
                        // back from the pattern to decide which fields apply.
                        rapp.RecurrencePattern.RecurrenceType = rt;
                        // With no positive occurrence count, the start date is set, and the end
                        // date is set only when its year is not before the start year and is below
                        // 2030. The 01.01.0001 marker has year 1, so it never passes for a real
                        // start year and no end date is set.
                        if (occurences <= 0)
                        {
                            rapp.RecurrencePattern.PatternStartDate = patternstartdate;
                            if ((patternstartdate.Year <= patternenddate.Year) && (patternenddate.Year < 2030)) rapp.RecurrencePattern.PatternEndDate = patternenddate;
                        }

                        // Interval applies only to the daily, monthly, month-by-number and weekly
                        // types. These are the same types for which buildPatternString reads
                        // Interval.
                        if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Daily ||
                            rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Monthly ||
                            rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber ||
                            rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly)
                        {
                            if (interval > 0)
                            {
                                rapp.RecurrencePattern.Interval = interval;
                            }
                        }
                        // The weekday mask applies to the weekly, month-by-number and
                        // year-by-number types. For the other types, days is decoded but not
                        // assigned.
                        if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly ||
                            rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber ||
                            rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.YearByNumber)
                        {
                            rapp.RecurrencePattern.DaysOfWeekMask = days;
                        }

                        // Day of month is set for the monthly and yearly types, and only when it
                        // is above 0.
                        if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Monthly ||
                            rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Yearly)
                        {
                            if (dayofmonth > 0)
                            {
                                rapp.RecurrencePattern.DayOfMonth = dayofmonth;
                            }
                        }

                        // Month of year is set for the yearly type only. If field 11 was empty,
                        // month is still 0 when assigned.
                        if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Yearly)
                        {
                            rapp.RecurrencePattern.MonthOfYear = month;
                        }

                        // Instance is first reset to None, so a week value that matches none of
                        // the cases below leaves None. "5" and "last" both map to Last, because
                        // buildPatternString writes 5 for Last.
                        if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber ||
                            rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.YearByNumber)
                        {
                            rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.None;

                            if (weekinmonth == "1")
                            {
                                rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.First;
                            }
                            if (weekinmonth == "2")
                            {
                                rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Second;
                            }
                            if (weekinmonth == "3")
                            {
                                rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Third;
                            }
                            if (weekinmonth == "4")
                            {
                                rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Fourth;
                            }
                            if (weekinmonth == "5")
                            {
                                rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Last;
                            }
                            if (weekinmonth == "last")
                            {
                                rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Last;
                            }
                        }

                        //to tell .net that is occurences==0
                        if (occurences > 0)
                        {
                            rapp.RecurrencePattern.Occurrences = occurences;
                        }

                    }

                    // Update writes the new appointment to the store. Its ItemId is read after
                    // this call for records.
                    rapp.Update();

                    // records pairs the new device ID with the sender's pimeroid. The reply loop
                    // looks this pair up, so the sender learns which device ID its item received.
                    records[m, 0] = rapp.ItemId.ToString();
                    records[m, 1] = pimeroid;
                    m++;
                }
                else
                {
                    // rapptemp is reset for each item, so a failed lookup cannot reuse the
                    // previous item's appointment.
                    rapptemp = null;

                    // The existing item is found by comparing each ItemId's text with id. The loop
                    // does not stop at the first match; when nothing matches, rapptemp stays null.
                    foreach (Microsoft.WindowsMobile.PocketOutlook.Appointment item in pca)
                    {
                        if (item.ItemId.ToString() == id)
                        {
                            rapptemp = item;
                        }

                    }

                    // With no match, the item is skipped entirely: nothing is written, no records
                    // row is added, and no finditems slot is cleared.
                    if (rapptemp != null)
                    {
                        // Without a table from a previous run there is nothing to compare against,
                        // so the incoming values overwrite the device item unconditionally.
                        if (hash == null)
                        {
                            // rapp refers to the same appointment object as rapptemp, so the
                            // property changes below apply to the stored item once Update runs.
                            rapp = rapptemp;
                            rapp.Subject = subject;
                            rapp.Location = location;
                            rapp.Body = body;
                            if (alldayevent == "true")
                            {
                                rapp.AllDayEvent = true;
                            }
                            else
                            {
                                rapp.AllDayEvent = false;
                            }

                            // A malformed start or end throws here after earlier properties have
                            // been set on the object but before Update, so those changes are not
                            // written by this method.
                            rapp.Start = DateTime.ParseExact(start_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                            rapp.End = DateTime.ParseExact(end_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                            rapp.Categories = categories;

                            // Recurrence is decoded as in the new-item path. Here, however, the
                            // start and end dates are applied only when occurences is exactly 0,
                            // not 0 or less.
                            if (isrecurring.ToLower() == "true")
                            {
                                int interval;
                                int occurences;

                                int dayofmonth;
                                Microsoft.WindowsMobile.PocketOutlook.RecurrenceType rt;
                                Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek days;
                                Microsoft.WindowsMobile.PocketOutlook.Month month;

                                string weekinmonth;

                                interval = 0;
                                occurences = 0;

                                dayofmonth = 0;
                                rt = 0;
                                days = 0;
                                month = 0;

                                weekinmonth = "";

                                // The 13-field layout is the same as for new items. A missing
                                // field throws IndexOutOfRangeException and stops the run with the
                                // hash file already deleted.
                                string[] values3 = pattern.Split('~');

                                // Field 0 must parse as a number even though the minutes value
                                // does not change any appointment property.
                                TimeSpan ts = TimeSpan.FromMinutes(double.Parse(values3[0].ToString()));

                                if (values3[1].ToString() != "")
                                {
                                    interval = int.Parse(values3[1].ToString());
                                }

                                Boolean isinvalid = false;
                                if (values3[2].ToString().ToLower() == "true")
                                {
                                    isinvalid = true;
                                }
                                else
                                {
                                    isinvalid = false;
                                }

                                // Field 3 must be an integer. It chooses between the date-bounded
                                // branch and an explicit Occurrences count below.
                                occurences = int.Parse(values3[3].ToString());

                                DateTime patternenddate = DateTime.ParseExact(values3[4], @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                DateTime patternendtime = DateTime.ParseExact(values3[5], @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                DateTime patternstartdate = DateTime.ParseExact(values3[6], @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                DateTime patternstarttime = DateTime.ParseExact(values3[7], @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                // The type texts compared here are RecurrenceType names
                                // lowercased. A new recurrence type would need matching code in
                                // buildPatternString and in all three decoding copies.
                                if (values3[8].ToLower() == "daily")
                                {
                                    rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Daily;
                                }
                                if (values3[8].ToLower() == "monthly")
                                {
                                    rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Monthly;
                                }
                                if (values3[8].ToLower() == "monthbynumber")
                                {
                                    rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber;
                                }
                                if (values3[8].ToLower() == "weekly")
                                {
                                    rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly;
                                }
                                if (values3[8].ToLower() == "yearly")
                                {
                                    rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Yearly;
                                }
                                if (values3[8].ToLower() == "yearbynumber")
                                {
                                    rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.YearByNumber;
                                }

                                // Weekday detection works by substring. Names that appear anywhere
                                // in field 9, in any order or with any separator, set their flags.
                                if (values3[9] != "")
                                {
                                    if (values3[9].ToLower().IndexOf("monday") >= 0)
                                    {
                                        days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Monday;
                                    }
                                    if (values3[9].ToLower().IndexOf("tuesday") >= 0)
                                    {
                                        days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Tuesday;
                                    }
                                    if (values3[9].ToLower().IndexOf("wednesday") >= 0)
                                    {
                                        days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Wednesday;
                                    }
                                    if (values3[9].ToLower().IndexOf("thursday") >= 0)
                                    {
                                        days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Thursday;
                                    }
                                    if (values3[9].ToLower().IndexOf("friday") >= 0)
                                    {
                                        days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Friday;
                                    }
                                    if (values3[9].ToLower().IndexOf("saturday") >= 0)
                                    {
                                        days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Saturday;
                                    }

                                    if (values3[9].ToLower().IndexOf("sunday") >= 0)
                                    {
                                        days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Sunday;
                                    }
                                }

                                if (values3[10] != "")
                                {
                                    dayofmonth = int.Parse(values3[10]);
                                }

                                // An empty month field leaves month at 0, and that 0 is still
                                // assigned when the type is yearly.
                                if (values3[11] != "")
                                {
                                    if (values3[11].ToLower().IndexOf("january") >= 0)
                                    {
                                        month = Microsoft.WindowsMobile.PocketOutlook.Month.January;
                                    }
                                    if (values3[11].ToLower().IndexOf("february") >= 0)
                                    {
                                        month = Microsoft.WindowsMobile.PocketOutlook.Month.February;
                                    }
                                    if (values3[11].ToLower().IndexOf("march") >= 0)
                                    {
                                        month = Microsoft.WindowsMobile.PocketOutlook.Month.March;
                                    }
                                    if (values3[11].ToLower().IndexOf("april") >= 0)
                                    {
                                        month = Microsoft.WindowsMobile.PocketOutlook.Month.April;
                                    }
                                    if (values3[11].ToLower().IndexOf("may") >= 0)
                                    {
                                        month = Microsoft.WindowsMobile.PocketOutlook.Month.May;
                                    }
                                    if (values3[11].ToLower().IndexOf("june") >= 0)
                                    {
                                        month = Microsoft.WindowsMobile.PocketOutlook.Month.June;
                                    }
                                    if (values3[11].ToLower().IndexOf("july") >= 0)
                                    {
                                        month = Microsoft.WindowsMobile.PocketOutlook.Month.July;
                                    }
                                    if (values3[11].ToLower().IndexOf("august") >= 0)
                                    {
                                        month = Microsoft.WindowsMobile.PocketOutlook.Month.August;
                                    }
                                    if (values3[11].ToLower().IndexOf("september") >= 0)
                                    {
                                        month = Microsoft.WindowsMobile.PocketOutlook.Month.September;
                                    }
                                    if (values3[11].ToLower().IndexOf("october") >= 0)
                                    {
                                        month = Microsoft.WindowsMobile.PocketOutlook.Month.October;
                                    }
                                    if (values3[11].ToLower().IndexOf("november") >= 0)
                                    {
                                        month = Microsoft.WindowsMobile.PocketOutlook.Month.November;
                                    }
                                    if (values3[11].ToLower().IndexOf("december") >= 0)
                                    {
                                        month = Microsoft.WindowsMobile.PocketOutlook.Month.December;
                                    }
                                }

                                if (values3[12] != "")
                                {
                                    weekinmonth = values3[12];
                                }

                                // The type is assigned before the dependent fields, all of which
                                // read it back from the pattern.
                                rapp.RecurrencePattern.RecurrenceType = rt;
                                // Only an exact 0 applies the pattern start date and the
                                // year-checked end date. A negative count skips both and is not
                                // assigned as Occurrences either.
                                if (occurences == 0)
                                {
                                    rapp.RecurrencePattern.PatternStartDate = patternstartdate;
                                    if ((patternstartdate.Year <= patternenddate.Year) && (patternenddate.Year < 2030)) rapp.RecurrencePattern.PatternEndDate = patternenddate;
                                }

                                if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Daily ||
                                    rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Monthly ||
                                    rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber ||
                                    rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly)
                                {
                                    if (interval > 0)
                                    {
                                        rapp.RecurrencePattern.Interval = interval;
                                    }
                                }
                                if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly ||
                                    rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber ||
                                    rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.YearByNumber)
                                {
                                    rapp.RecurrencePattern.DaysOfWeekMask = days;
                                }

                                if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Monthly ||
                                    rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Yearly)
                                {
                                    if (dayofmonth > 0)
                                    {
                                        rapp.RecurrencePattern.DayOfMonth = dayofmonth;
                                    }
                                }

                                if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Yearly)
                                {
                                    rapp.RecurrencePattern.MonthOfYear = month;
                                }

                                // The week-of-month instance is reset to None and then mapped from
                                // the digit text, exactly as in the new-item path.
                                if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber ||
                                    rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.YearByNumber)
                                {
                                    rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.None;

                                    if (weekinmonth == "1")
                                    {
                                        rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.First;
                                    }
                                    if (weekinmonth == "2")
                                    {
                                        rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Second;
                                    }
                                    if (weekinmonth == "3")
                                    {
                                        rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Third;
                                    }
                                    if (weekinmonth == "4")
                                    {
                                        rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Fourth;
                                    }
                                    if (weekinmonth == "5")
                                    {
                                        rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Last;
                                    }
                                    if (weekinmonth == "last")
                                    {
                                        rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Last;
                                    }
                                }

                                //to tell .net that is occurences==0
                                if (occurences > 0)
                                {
                                    rapp.RecurrencePattern.Occurrences = occurences;
                                }

                            }

                            // Update saves the overwritten appointment. Its ItemId text equals the
                            // id that was looked up, so the records row uses the same key as the
                            // reply loop.
                            rapp.Update();

                            // The row pairs the device ID with pimeroid, and the reply echoes that
                            // pimeroid for this appointment.
                            records[m, 0] = rapp.ItemId.ToString();
                            records[m, 1] = pimeroid;
                            m++;
                            q = 0;
                            // The scan stops at the first slot equal to id. An item outside the
                            // scope window has no slot, so nothing is cleared and nothing changes.
                            for (q = 0; q < arraysize; q++)
                            {
                                if (finditems[q].ToString() == id)
                                {
                                    finditems[q] = "";
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Two checks run, one on the incoming values and one on the device's
                            // current values; when hasbeenchanged returns true for both, the
                            // incoming values overwrite the device item. The incoming string joins
                            // subject, location, start and end text, body, the length of
                            // categories (not its text) and pattern. A comparison only matches
                            // when a string is built the same way as the one stored in ahash.txt.
                            if (SimpleHash.hasbeenchanged(hash, rapptemp.ItemId.ToString(),
                                subject +
                                location.ToString() +
                                 start_s + end_s +
                                 body +
                                 categories.Length.ToString() + pattern) &&
                                SimpleHash.hasbeenchanged(hash, rapptemp.ItemId.ToString(),
                                    rapptemp.Subject +
                                    rapptemp.Location.ToString() +
                                    rapptemp.Start.ToString() + rapptemp.End.ToString() +
                                    rapptemp.Body.TrimEnd('\r', '\n') +
                                    rapptemp.Categories.Length.ToString() + buildPatternString(rapptemp)))
                            {
                                // The incoming item wins here. Its fields replace the device
                                // appointment's fields, and recurrence is rebuilt when the
                                // incoming item recurs.
                                rapp = rapptemp;

                                rapp.Subject = subject;
                                rapp.Location = location;
                                rapp.Body = body;
                                rapp.Categories = categories;

                                if (alldayevent == "true")
                                {
                                    rapp.AllDayEvent = true;
                                }
                                else
                                {
                                    rapp.AllDayEvent = false;
                                }

                                // The dates are parsed again from the incoming text, so a
                                // malformed start or end throws before Update is called.
                                rapp.Start = DateTime.ParseExact(start_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                rapp.End = DateTime.ParseExact(end_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                // This is the third copy of the recurrence decoding. A change to
                                // the pattern layout has to be made in all three copies and in
                                // buildPatternString.
                                if (isrecurring.ToLower() == "true")
                                {
                                    int interval;                                        
                                    int occurences;

                                    int dayofmonth;
                                    Microsoft.WindowsMobile.PocketOutlook.RecurrenceType rt;
                                    Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek days;
                                    Microsoft.WindowsMobile.PocketOutlook.Month month;

                                    string weekinmonth;

                                    interval = 0;                                        
                                    occurences = 0;

                                    dayofmonth = 0;
                                    rt = 0;
                                    days = 0;
                                    month = 0;

                                    weekinmonth = "";

                                    // The pattern is split only when the incoming item recurs. A
                                    // non-recurring incoming item leaves the device appointment's
                                    // recurrence as it was.
                                    string[] values3 = pattern.Split('~');

                                    TimeSpan ts = TimeSpan.FromMinutes(double.Parse(values3[0].ToString()));

                                    if (values3[1].ToString() != "")
                                    {
                                        interval = int.Parse(values3[1].ToString());
                                    }

                                    Boolean isinvalid = false;
                                    if (values3[2].ToString().ToLower() == "true")
                                    {
                                        isinvalid = true;
                                    }
                                    else
                                    {
                                        isinvalid = false;
                                    }

                                    // Field 3 controls the branch below: 0 applies the pattern
                                    // dates, and a positive value is assigned as Occurrences.
                                    occurences = int.Parse(values3[3].ToString());

                                    // Parsing all four date fields up front means a bad time field
                                    // stops the run even though only the two date fields are
                                    // applied.
                                    DateTime patternenddate = DateTime.ParseExact(values3[4], @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                    DateTime patternendtime = DateTime.ParseExact(values3[5], @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                    DateTime patternstartdate = DateTime.ParseExact(values3[6], @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                    DateTime patternstarttime = DateTime.ParseExact(values3[7], @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                    if (values3[8].ToLower() == "daily")
                                    {
                                        rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Daily;
                                    }
                                    if (values3[8].ToLower() == "monthly")
                                    {
                                        rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Monthly;
                                    }
                                    if (values3[8].ToLower() == "monthbynumber")
                                    {
                                        rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber;
                                    }
                                    if (values3[8].ToLower() == "weekly")
                                    {
                                        rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly;
                                    }
                                    if (values3[8].ToLower() == "yearly")
                                    {
                                        rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Yearly;
                                    }
                                    if (values3[8].ToLower() == "yearbynumber")
                                    {
                                        rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.YearByNumber;
                                    }

                                    // The weekday flags accumulate in days, which starts at 0 for
                                    // this item because it is declared inside this block.
                                    if (values3[9] != "")
                                    {
                                        if (values3[9].ToLower().IndexOf("monday") >= 0)
                                        {
                                            days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Monday;
                                        }
                                        if (values3[9].ToLower().IndexOf("tuesday") >= 0)
                                        {
                                            days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Tuesday;
                                        }
                                        if (values3[9].ToLower().IndexOf("wednesday") >= 0)
                                        {
                                            days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Wednesday;
                                        }
                                        if (values3[9].ToLower().IndexOf("thursday") >= 0)
                                        {
                                            days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Thursday;
                                        }
                                        if (values3[9].ToLower().IndexOf("friday") >= 0)
                                        {
                                            days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Friday;
                                        }
                                        if (values3[9].ToLower().IndexOf("saturday") >= 0)
                                        {
                                            days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Saturday;
                                        }

                                        if (values3[9].ToLower().IndexOf("sunday") >= 0)
                                        {
                                            days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Sunday;
                                        }
                                    }

                                    if (values3[10] != "")
                                    {
                                        dayofmonth = int.Parse(values3[10]);
                                    }

                                    // The month is found by substring, and the last matching check
                                    // decides, as in the other copies.
                                    if (values3[11] != "")
                                    {
                                        if (values3[11].ToLower().IndexOf("january") >= 0)
                                        {
                                            month = Microsoft.WindowsMobile.PocketOutlook.Month.January;
                                        }
                                        if (values3[11].ToLower().IndexOf("february") >= 0)
                                        {
                                            month = Microsoft.WindowsMobile.PocketOutlook.Month.February;
                                        }
                                        if (values3[11].ToLower().IndexOf("march") >= 0)
                                        {
                                            month = Microsoft.WindowsMobile.PocketOutlook.Month.March;
                                        }
                                        if (values3[11].ToLower().IndexOf("april") >= 0)
                                        {
                                            month = Microsoft.WindowsMobile.PocketOutlook.Month.April;
                                        }
                                        if (values3[11].ToLower().IndexOf("may") >= 0)
                                        {
                                            month = Microsoft.WindowsMobile.PocketOutlook.Month.May;
                                        }
                                        if (values3[11].ToLower().IndexOf("june") >= 0)
                                        {
                                            month = Microsoft.WindowsMobile.PocketOutlook.Month.June;
                                        }
                                        if (values3[11].ToLower().IndexOf("july") >= 0)
                                        {
                                            month = Microsoft.WindowsMobile.PocketOutlook.Month.July;
                                        }
                                        if (values3[11].ToLower().IndexOf("august") >= 0)
                                        {
                                            month = Microsoft.WindowsMobile.PocketOutlook.Month.August;
                                        }
                                        if (values3[11].ToLower().IndexOf("september") >= 0)
                                        {
                                            month = Microsoft.WindowsMobile.PocketOutlook.Month.September;
                                        }
                                        if (values3[11].ToLower().IndexOf("october") >= 0)
                                        {
                                            month = Microsoft.WindowsMobile.PocketOutlook.Month.October;
                                        }
                                        if (values3[11].ToLower().IndexOf("november") >= 0)
                                        {
                                            month = Microsoft.WindowsMobile.PocketOutlook.Month.November;
                                        }
                                        if (values3[11].ToLower().IndexOf("december") >= 0)
                                        {
                                            month = Microsoft.WindowsMobile.PocketOutlook.Month.December;
                                        }
                                    }

                                    if (values3[12] != "")
                                    {
                                        weekinmonth = values3[12];
                                    }

                                    // Setting the type first lets the following tests read it back
                                    // from the pattern.
                                    rapp.RecurrencePattern.RecurrenceType = rt;
                                    // The date bounds are applied only for an occurrence count of
                                    // exactly 0, as in the path without a table.
                                    if (occurences == 0)
                                    {
                                        rapp.RecurrencePattern.PatternStartDate = patternstartdate;
                                        if ((patternstartdate.Year <= patternenddate.Year) && (patternenddate.Year < 2030)) rapp.RecurrencePattern.PatternEndDate = patternenddate;
                                    }

                                    if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Daily ||
                                        rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Monthly ||
                                        rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber ||
                                        rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly)
                                    {
                                        if (interval > 0)
                                        {
                                            rapp.RecurrencePattern.Interval = interval;
                                        }
                                    }
                                    if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly ||
                                        rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber ||
                                        rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.YearByNumber)
                                    {
                                        rapp.RecurrencePattern.DaysOfWeekMask = days;
                                    }

                                    if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Monthly ||
                                        rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Yearly)
                                    {
                                        if (dayofmonth > 0)
                                        {
                                            rapp.RecurrencePattern.DayOfMonth = dayofmonth;
                                        }
                                    }

                                    if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Yearly)
                                    {
                                        rapp.RecurrencePattern.MonthOfYear = month;
                                    }

                                    if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber ||
                                        rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.YearByNumber)
                                    {
                                        // Instance starts from None before the week digit is
                                        // mapped, so an unmatched value leaves None.
                                        rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.None;

                                        if (weekinmonth == "1")
                                        {
                                            rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.First;
                                        }
                                        if (weekinmonth == "2")
                                        {
                                            rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Second;
                                        }
                                        if (weekinmonth == "3")
                                        {
                                            rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Third;
                                        }
                                        if (weekinmonth == "4")
                                        {
                                            rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Fourth;
                                        }
                                        if (weekinmonth == "5")
                                        {
                                            rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Last;
                                        }
                                        if (weekinmonth == "last")
                                        {
                                            rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Last;
                                        }
                                    }

                                    //to tell .net that is occurences==0
                                    if (occurences > 0)
                                    {
                                        rapp.RecurrencePattern.Occurrences = occurences;
                                    }

                                }

                                // Update saves the overwrite, and the record and slot clearing
                                // below match the other save paths.
                                rapp.Update();

                                records[m, 0] = rapp.ItemId.ToString();
                                records[m, 1] = pimeroid;
                                m++;
                                q = 0;
                                // Clearing the slot keeps this appointment out of the removal step
                                // that follows the item loop.
                                for (q = 0; q < arraysize; q++)
                                {
                                    if (finditems[q].ToString() == id)
                                    {
                                        finditems[q] = "";
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // This point is reached when the first pair check failed. If the
                                // incoming values return true here, the device side is tested
                                // again, this time with Start and End in dd.MM.yyyy HH:mm:ss and
                                // Categories through ToString. That is the same shape as the
                                // ahash.txt lines written below.
                                if (SimpleHash.hasbeenchanged(hash, rapptemp.ItemId.ToString(),
                                    subject +
                                    location.ToString() +
                                    start_s + end_s +
                                    body +
                                    categories.Length.ToString() + pattern))
                                {
                                    // A false result here means the device item's values hash the
                                    // same as the stored entry, so only the incoming side needs to
                                    // be applied.
                                    if (!SimpleHash.hasbeenchanged(hash, rapptemp.ItemId.ToString(),
                                        rapptemp.Subject +
                                        rapptemp.Location.ToString() +
                                        rapptemp.Start.ToString("dd.MM.yyyy HH:mm:ss") + rapptemp.End.ToString("dd.MM.yyyy HH:mm:ss") +
                                        rapptemp.Body.TrimEnd('\r', '\n') +
                                        rapptemp.Categories.ToString().Length.ToString() + buildPatternString(rapptemp)))
                                    {
                                        // Only the incoming side differs from the stored hash, so
                                        // its values replace the device item.
                                        rapp = rapptemp;

                                        rapp.Subject = subject;
                                        rapp.Location = location;
                                        rapp.Body = body;
                                        rapp.Categories = categories;

                                        if (alldayevent == "true")
                                        {
                                            rapp.AllDayEvent = true;
                                        }
                                        else
                                        {
                                            rapp.AllDayEvent = false;
                                        }

                                        rapp.Start = DateTime.ParseExact(start_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                        rapp.End = DateTime.ParseExact(end_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                        // The recurrence is rebuilt from the incoming pattern only
                                        // when the incoming item recurs. Otherwise the device
                                        // pattern is left as it was.
                                        if (isrecurring.ToLower() == "true")
                                        {
                                            int interval;                                            
                                            int occurences;

                                            int dayofmonth;
                                            Microsoft.WindowsMobile.PocketOutlook.RecurrenceType rt;
                                            Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek days;
                                            Microsoft.WindowsMobile.PocketOutlook.Month month;

                                            string weekinmonth;

                                            interval = 0;                                            
                                            occurences = 0;

                                            dayofmonth = 0;
                                            rt = 0;
                                            days = 0;
                                            month = 0;

                                            weekinmonth = "";

                                            // The fields are read by fixed position, so the order
                                            // written by buildPatternString is required.
                                            string[] values3 = pattern.Split('~');

                                            TimeSpan ts = TimeSpan.FromMinutes(double.Parse(values3[0].ToString()));

                                            if (values3[1].ToString() != "")
                                            {
                                                interval = int.Parse(values3[1].ToString());
                                            }

                                            Boolean isinvalid = false;
                                            if (values3[2].ToString().ToLower() == "true")
                                            {
                                                isinvalid = true;
                                            }
                                            else
                                            {
                                                isinvalid = false;
                                            }

                                            // A non-numeric occurrence field throws here, after
                                            // some properties have already been set on the object
                                            // but before Update.
                                            occurences = int.Parse(values3[3].ToString());

                                            DateTime patternenddate = DateTime.ParseExact(values3[4], @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                            DateTime patternendtime = DateTime.ParseExact(values3[5], @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                            DateTime patternstartdate = DateTime.ParseExact(values3[6], @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                            DateTime patternstarttime = DateTime.ParseExact(values3[7], @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                            if (values3[8].ToLower() == "daily")
                                            {
                                                rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Daily;
                                            }
                                            if (values3[8].ToLower() == "monthly")
                                            {
                                                rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Monthly;
                                            }
                                            if (values3[8].ToLower() == "monthbynumber")
                                            {
                                                rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber;
                                            }
                                            if (values3[8].ToLower() == "weekly")
                                            {
                                                rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly;
                                            }
                                            if (values3[8].ToLower() == "yearly")
                                            {
                                                rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Yearly;
                                            }
                                            if (values3[8].ToLower() == "yearbynumber")
                                            {
                                                rt = Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.YearByNumber;
                                            }

                                            // Each weekday name found adds its flag, and an empty
                                            // field leaves the mask at 0.
                                            if (values3[9] != "")
                                            {
                                                if (values3[9].ToLower().IndexOf("monday") >= 0)
                                                {
                                                    days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Monday;
                                                }
                                                if (values3[9].ToLower().IndexOf("tuesday") >= 0)
                                                {
                                                    days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Tuesday;
                                                }
                                                if (values3[9].ToLower().IndexOf("wednesday") >= 0)
                                                {
                                                    days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Wednesday;
                                                }
                                                if (values3[9].ToLower().IndexOf("thursday") >= 0)
                                                {
                                                    days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Thursday;
                                                }
                                                if (values3[9].ToLower().IndexOf("friday") >= 0)
                                                {
                                                    days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Friday;
                                                }
                                                if (values3[9].ToLower().IndexOf("saturday") >= 0)
                                                {
                                                    days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Saturday;
                                                }

                                                if (values3[9].ToLower().IndexOf("sunday") >= 0)
                                                {
                                                    days |= Microsoft.WindowsMobile.PocketOutlook.DaysOfWeek.Sunday;
                                                }
                                            }

                                            if (values3[10] != "")
                                            {
                                                dayofmonth = int.Parse(values3[10]);
                                            }

                                            // The month names are tested one after another, and
                                            // the last match wins.
                                            if (values3[11] != "")
                                            {
                                                if (values3[11].ToLower().IndexOf("january") >= 0)
                                                {
                                                    month = Microsoft.WindowsMobile.PocketOutlook.Month.January;
                                                }
                                                if (values3[11].ToLower().IndexOf("february") >= 0)
                                                {
                                                    month = Microsoft.WindowsMobile.PocketOutlook.Month.February;
                                                }
                                                if (values3[11].ToLower().IndexOf("march") >= 0)
                                                {
                                                    month = Microsoft.WindowsMobile.PocketOutlook.Month.March;
                                                }
                                                if (values3[11].ToLower().IndexOf("april") >= 0)
                                                {
                                                    month = Microsoft.WindowsMobile.PocketOutlook.Month.April;
                                                }
                                                if (values3[11].ToLower().IndexOf("may") >= 0)
                                                {
                                                    month = Microsoft.WindowsMobile.PocketOutlook.Month.May;
                                                }
                                                if (values3[11].ToLower().IndexOf("june") >= 0)
                                                {
                                                    month = Microsoft.WindowsMobile.PocketOutlook.Month.June;
                                                }
                                                if (values3[11].ToLower().IndexOf("july") >= 0)
                                                {
                                                    month = Microsoft.WindowsMobile.PocketOutlook.Month.July;
                                                }
                                                if (values3[11].ToLower().IndexOf("august") >= 0)
                                                {
                                                    month = Microsoft.WindowsMobile.PocketOutlook.Month.August;
                                                }
                                                if (values3[11].ToLower().IndexOf("september") >= 0)
                                                {
                                                    month = Microsoft.WindowsMobile.PocketOutlook.Month.September;
                                                }
                                                if (values3[11].ToLower().IndexOf("october") >= 0)
                                                {
                                                    month = Microsoft.WindowsMobile.PocketOutlook.Month.October;
                                                }
                                                if (values3[11].ToLower().IndexOf("november") >= 0)
                                                {
                                                    month = Microsoft.WindowsMobile.PocketOutlook.Month.November;
                                                }
                                                if (values3[11].ToLower().IndexOf("december") >= 0)
                                                {
                                                    month = Microsoft.WindowsMobile.PocketOutlook.Month.December;
                                                }
                                            }

                                            if (values3[12] != "")
                                            {
                                                weekinmonth = values3[12];
                                            }

                                            // The type is assigned before the dependent fields, as
                                            // in the other copies.
                                            rapp.RecurrencePattern.RecurrenceType = rt;
                                            // Only an exact 0 applies the pattern start and end
                                            // dates.
                                            if (occurences == 0)
                                            {
                                                rapp.RecurrencePattern.PatternStartDate = patternstartdate;
                                                if ((patternstartdate.Year <= patternenddate.Year) && (patternenddate.Year < 2030)) rapp.RecurrencePattern.PatternEndDate = patternenddate;
                                            }

                                            if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Daily ||
                                                rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Monthly ||
                                                rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber ||
                                                rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly)
                                            {
                                                if (interval > 0)
                                                {
                                                    rapp.RecurrencePattern.Interval = interval;
                                                }
                                            }
                                            if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly ||
                                                rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber ||
                                                rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.YearByNumber)
                                            {
                                                rapp.RecurrencePattern.DaysOfWeekMask = days;
                                            }

                                            if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Monthly ||
                                                rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Yearly)
                                            {
                                                if (dayofmonth > 0)
                                                {
                                                    rapp.RecurrencePattern.DayOfMonth = dayofmonth;
                                                }
                                            }

                                            if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Yearly)
                                            {
                                                rapp.RecurrencePattern.MonthOfYear = month;
                                            }

                                            if (rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber ||
                                                rapp.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.YearByNumber)
                                            {
                                                // The same None default and the same week mapping as
                                                // in the other copies.
                                                rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.None;

                                                if (weekinmonth == "1")
                                                {
                                                    rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.First;
                                                }
                                                if (weekinmonth == "2")
                                                {
                                                    rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Second;
                                                }
                                                if (weekinmonth == "3")
                                                {
                                                    rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Third;
                                                }
                                                if (weekinmonth == "4")
                                                {
                                                    rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Fourth;
                                                }
                                                if (weekinmonth == "5")
                                                {
                                                    rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Last;
                                                }
                                                if (weekinmonth == "last")
                                                {
                                                    rapp.RecurrencePattern.Instance = Microsoft.WindowsMobile.PocketOutlook.WeekOfMonth.Last;
                                                }
                                            }

                                            //to tell .net that is occurences==0
                                            if (occurences > 0)
                                            {
                                                rapp.RecurrencePattern.Occurrences = occurences;
                                            }

                                        }

                                        // Update saves the changes; the records row and the slot
                                        // clearing follow.
                                        rapp.Update();

                                        records[m, 0] = rapp.ItemId.ToString();
                                        records[m, 1] = pimeroid;
                                        m++;
                                        q = 0;
                                        // Clearing the slot keeps this item from being treated as
                                        // missing from the command.
                                        for (q = 0; q < arraysize; q++)
                                        {
                                            if (finditems[q].ToString() == id)
                                            {
                                                finditems[q] = "";
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //no changes

                                        records[m, 0] = id;
                                        // The incoming side is unchanged since the last run, so
                                        // the device item is left as it is. It is still recorded
                                        // and its slot cleared, so it is not removed and its
                                        // pimeroid is still echoed in the reply.
                                        records[m, 1] = pimeroid;
                                        m++;
                                        q = 0;
                                        for (q = 0; q < arraysize; q++)
                                        {
                                            if (finditems[q].ToString() == id)
                                            {
                                                finditems[q] = "";
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {

                                    //no changes

                                    records[m, 0] = id;
                                    // Nothing is written to the device item. The record uses the
                                    // incoming id, which equals the device ItemId text because the
                                    // lookup matched on it.
                                    records[m, 1] = pimeroid;
                                    m++;
                                    q = 0;
                                    for (q = 0; q < arraysize; q++)
                                    {
                                        if (finditems[q].ToString() == id)
                                        {
                                            finditems[q] = "";
                                            break;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }

            }

            // The removal step runs only after every incoming item has been handled, so all
            // matched slots are already cleared.
            q = 0;

            // A slot still holding an ID belongs to an in-scope device appointment that
            // command.xml did not mention. It is removed only when existsInHast returns true for
            // that ID against the previous run's table.
            for (q = 0; q < arraysize; q++)
            {
                // The empty-string check skips the slots cleared during the item loop, so touched
                // appointments are never removed here.
                if ((finditems[q].ToString() != "") && (SimpleHash.existsInHast(hash, finditems[q].ToString())))
                {
                    rapp = null;
                    // getAppointment searches by index. A null result skips the removal.
                    rapp = getAppointment(pca, finditems[q].ToString());

                    if (rapp != null)
                    {                        
                        // With both bounds, only items inside the requested window are removed. An
                        // item that overlaps the window without its start or end falling inside is kept.
                        if ((astart == "") || (aend == "") || (start <= rapp.Start) && (rapp.Start <= end) || ((start <= rapp.End) && (rapp.End <= end)))
                        {
                            // The item is removed from the store, so the reply loop below no
                            // longer sees it and no hash line is written for it.
                            pca.Remove(rapp);
                        }
                    }
                }
            }

            string pimeroid2;

            pimeroid2 = "";

            // The first line of the new hash file is the store's total count after removals.
            // id~hash lines follow only for the appointments written to the reply, so the count is
            // at least the number of lines, as the reader requires.
            String values = pca.Count.ToString();

            String values4;

            // The reply uses the downloadallappointments content name, the same as a plain
            // download, but its items carry the pimeroid values from records.
            values4 = "<xml content=\"downloadallappointments\">\r\n";

            foreach (Microsoft.WindowsMobile.PocketOutlook.Appointment item in pca)
            {

                // pimeroid2 is reset for each appointment, so only items that appear in records
                // get a value.
                pimeroid2 = "";

                // Only the first m rows are searched. An appointment not touched by this run, such
                // as one not named in command.xml, goes out with an empty pimeroid.
                for (u = 0; u < m; u++)
                {
                    if (records[u, 0] == item.ItemId.ToString())
                    {
                        pimeroid2 = records[u, 1];
                        break;
                    }
                }

                // With both bounds, non-recurring items go out only if their start or end lies
                // inside the window, and recurring items always go out. Without bounds, everything
                // goes out.
                if ((astart != "") && (aend != ""))
                {
                    // Recurring appointments skip the window test and are handled by the else
                    // branch below.
                    if (!item.IsRecurring)
                    {
                        if (((start <= item.Start) && (item.Start <= end)) || ((start <= item.End) && (item.End <= end)))
                        {
                            String patternString2;

                            // Inside the non-recurring branch IsRecurring is false, so
                            // patternString2 is always empty here. The hash still calls
                            // buildPatternString, which also returns empty for these items.
                            if (item.IsRecurring)
                            {
                                patternString2 = buildPatternString(item);
                            }
                            else
                            {
                                patternString2 = "";
                            }

                            // The hash input is subject, location, start and end as dd.MM.yyyy
                            // HH:mm:ss, body without trailing CR/LF, the categories length and the
                            // pattern string. The next run's checks are compared against this, so
                            // the order and format must stay as they are. ComputeHash receives
                            // "MD5" as its algorithm name and null as its third argument.
                            values = values + "\r\n" + item.ItemId.ToString() + '~' + SimpleHash.ComputeHash(item.Subject + item.Location.ToString() + item.Start.ToString("dd.MM.yyyy HH:mm:ss") + item.End.ToString("dd.MM.yyyy HH:mm:ss") + item.Body.TrimEnd('\r', '\n') + item.Categories.Length.ToString() + buildPatternString(item), "MD5", null);

                            values4 += "<item id=\"" + item.ItemId + "\" pimeroid=\"" + pimeroid2 + "\" subject=\"" + maskString(item.Subject) + "\" start=\"" + item.Start.ToString(@"dd.MM.yyyy HH:mm:ss") + "\" end=\"" + item.End.ToString(@"dd.MM.yyyy HH:mm:ss") + "\" body=\"" + maskString(item.Body.TrimEnd('\r', '\n')) + "\" location=\"" + maskString(item.Location) + "\" alldayevent=\"" + item.AllDayEvent.ToString().ToLower() + "\" categories=\"" + maskString(item.Categories) + "\" isrecurring=\"" + item.IsRecurring.ToString().ToLower() + "\" pattern=\"" + patternString2 + "\" />\r\n";

                        }
                    }
                    else
                    {
                        // A recurring item always gets its full pattern in the reply, whatever the
                        // window.
                        String patternString1;
                        patternString1 = buildPatternString(item);

                        // Recurring items always get a hash line, so the next run can compare them
                        // even when they lie outside the window.
                        values = values + "\r\n" + item.ItemId.ToString() + '~' + SimpleHash.ComputeHash(item.Subject + item.Location.ToString() + item.Start.ToString("dd.MM.yyyy HH:mm:ss") + item.End.ToString("dd.MM.yyyy HH:mm:ss") + item.Body.TrimEnd('\r', '\n') + item.Categories.Length.ToString() + buildPatternString(item), "MD5", null);

                        values4 += "<item id=\"" + item.ItemId + "\" pimeroid=\"" + pimeroid2 + "\" subject=\"" + maskString(item.Subject) + "\" start=\"" + item.Start.ToString(@"dd.MM.yyyy HH:mm:ss") + "\" end=\"" + item.End.ToString(@"dd.MM.yyyy HH:mm:ss") + "\" body=\"" + maskString(item.Body.TrimEnd('\r', '\n')) + "\" location=\"" + maskString(item.Location) + "\" alldayevent=\"" + item.AllDayEvent.ToString().ToLower() + "\" categories=\"" + maskString(item.Categories) + "\" isrecurring=\"" + item.IsRecurring.ToString().ToLower() + "\" pattern=\"" + patternString1 + "\" />\r\n";
                    }
                }
                else
                {
                    String patternString;

                    
                        // Without bounds, the pattern text is filled only for recurring items, as
                        // in the plain download.
                        if (item.IsRecurring)
                        {
                            patternString = buildPatternString(item);
                        }
                        else
                        {
                            patternString = "";
                        }

                        // Every appointment is hashed when no window is given, so the next table
                        // covers the whole store.
                        values = values + "\r\n" + item.ItemId.ToString() + '~' + SimpleHash.ComputeHash(item.Subject + item.Location.ToString() + item.Start.ToString("dd.MM.yyyy HH:mm:ss") + item.End.ToString("dd.MM.yyyy HH:mm:ss") + item.Body.TrimEnd('\r', '\n') + item.Categories.Length.ToString() + buildPatternString(item), "MD5", null);

                        // The body is trimmed of trailing CR/LF before masking, the same trim used
                        // in the hash, so the receiver sees what was hashed.
                        values4 += "<item id=\"" + item.ItemId + "\" pimeroid=\"" + pimeroid2 + "\" subject=\"" + maskString(item.Subject) + "\" start=\"" + item.Start.ToString(@"dd.MM.yyyy HH:mm:ss") + "\" end=\"" + item.End.ToString(@"dd.MM.yyyy HH:mm:ss") + "\" body=\"" + maskString(item.Body.TrimEnd('\r', '\n')) + "\" location=\"" + maskString(item.Location) + "\" alldayevent=\"" + item.AllDayEvent.ToString().ToLower() + "\" categories=\"" + maskString(item.Categories) + "\" isrecurring=\"" + item.IsRecurring.ToString().ToLower() + "\" pattern=\"" + patternString + "\" />\r\n";
                    
                }

            }

            values4 += "</xml>";


            // The reply is written before the hash file. If writing ahash.txt fails, the next run
            // finds no table and overwrites every matched item.
            tw6 = new StreamWriter("\\Temp\\response.xml");
            tw6.Write(values4);
            tw6.Close();

            // This file is the table the next updateallappointments run reads first and then
            // deletes.
            tw = new StreamWriter("\\Temp\\ahash.txt");
            tw.Write(values);
            tw.Close();

            // The session is released only after both files are written; an exception earlier
            // skips this.
            session.Dispose();
            session = null;

        }

        /// <summary>
        /// Linear search by index for the first appointment whose ItemId text equals id. Setting i
        /// past Count ends the loop at the match. Returns null when nothing matches.
        /// </summary>
        static Microsoft.WindowsMobile.PocketOutlook.Appointment getAppointment(Microsoft.WindowsMobile.PocketOutlook.AppointmentCollection col, string id)
        {
            int i;
            Microsoft.WindowsMobile.PocketOutlook.Appointment rapp = null;

            // Count is read on each pass, so the search follows the collection as it is at that
            // moment.
            for (i = 0; i < col.Count; i++)
            {
                Microsoft.WindowsMobile.PocketOutlook.Appointment tarr = null;
                tarr = col[i];

                if (tarr.ItemId.ToString() == id)
                {
                    rapp = tarr;
                    // Moving i beyond Count stops the loop, so the first match is kept.
                    i = col.Count + 1;
                }
            }

            return rapp;

        }

        /// <summary>
        /// The same search as getAppointment, over tasks. Returns the first task whose ItemId text
        /// equals id, or null.
        /// </summary>
        static Microsoft.WindowsMobile.PocketOutlook.Task getTask(Microsoft.WindowsMobile.PocketOutlook.TaskCollection col, string id)
        {
            int i;

            Microsoft.WindowsMobile.PocketOutlook.Task rapp = null;

            for (i = 0; i < col.Count; i++)
            {
                Microsoft.WindowsMobile.PocketOutlook.Task tarr = null;
                tarr = col[i];

                if (tarr.ItemId.ToString() == id)
                {
                    rapp = tarr;
                    // Exits the loop at the first matching task.
                    i = col.Count + 1;
                }
            }

            return rapp;

        }

        /// <summary>
        /// The same search over contacts. It is used by the removal step of UpdateAllContacts, and
        /// a null result means the contact is already gone.
        /// </summary>
        static Microsoft.WindowsMobile.PocketOutlook.Contact getContact(Microsoft.WindowsMobile.PocketOutlook.ContactCollection col, string id)
        {            
            int i;            

            Microsoft.WindowsMobile.PocketOutlook.Contact rapp = null;

            for (i = 0; i < col.Count; i++)
            {
                Microsoft.WindowsMobile.PocketOutlook.Contact tarr = null;
                tarr = col[i];

                if (tarr.ItemId.ToString() == id)
                {
                    rapp = tarr;
                    // Exits the loop at the first match, so duplicate ID texts would return the
                    // earliest one.
                    i = col.Count + 1;
                }
            }

            return rapp;

        }

        /// <summary>
        /// Encodes an appointment's recurrence as 13 '~'-separated fields in the order
        /// UpdateAllAppointments decodes them. Fields that the recurrence type does not use get
        /// fixed fillers. Non-recurring appointments get an empty string.
        /// </summary>
        static String buildPatternString(Microsoft.WindowsMobile.PocketOutlook.Appointment aptt)
        {        
            string patternstring;
            string interval;

            string daysofweek;
            string dayofmonth;
            string monthofyear;
            string weekinmonth;

            // These defaults apply to fields the type does not use. Interval and day of month are
            // 0, and the decoder does not assign 0 for either. The weekday, month and week texts
            // are empty, which the decoder reads as "none".
            interval = "0";
            daysofweek = "";
            dayofmonth = "0";
            monthofyear = "";
            weekinmonth = "";

            // These are placeholders only; all four are overwritten from the pattern below.
            DateTime patternendtime=DateTime.Now;
            DateTime patternendtimed=DateTime.Now;

            DateTime patternstarttime = DateTime.Now;
            DateTime patternstarttimed = DateTime.Now;

            // Interval is read for exactly the four types whose decoding assigns it.
            if (aptt.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Daily ||
                aptt.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Monthly ||
                aptt.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber ||
                aptt.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly)
            {
                interval = aptt.RecurrencePattern.Interval.ToString();
            }

            // The weekday mask text is the enum's ToString lowercased. The decoder finds each day
            // name in it by substring.
            if (aptt.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Weekly ||
                aptt.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber ||
                aptt.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.YearByNumber)
            {
                daysofweek = aptt.RecurrencePattern.DaysOfWeekMask.ToString().ToLower();
            }

            // Day of month is read for the monthly and yearly types, matching the decoder.
            if (aptt.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Monthly ||
                aptt.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Yearly)
            {
                dayofmonth = aptt.RecurrencePattern.DayOfMonth.ToString().ToLower();
            }

            // The month is the Month enum name lowercased, for example "june", and the decoder
            // matches it by substring.
            if (aptt.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.Yearly)
            {
                monthofyear = aptt.RecurrencePattern.MonthOfYear.ToString().ToLower();
            }

            if (aptt.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.MonthByNumber ||
                aptt.RecurrencePattern.RecurrenceType == Microsoft.WindowsMobile.PocketOutlook.RecurrenceType.YearByNumber)            
            {
                // Instance names are turned into the digits 0 to 5, with "last" written as 5. The
                // decoder maps 5 and "last" back to Last, and anything else to None.
                weekinmonth = aptt.RecurrencePattern.Instance.ToString().ToLower();
                if (weekinmonth == "none") weekinmonth = "0";
                if (weekinmonth == "first") weekinmonth = "1";
                if (weekinmonth == "second") weekinmonth = "2";
                if (weekinmonth == "third") weekinmonth = "3";
                if (weekinmonth == "fourth") weekinmonth = "4";
                if (weekinmonth == "last") weekinmonth = "5";
            }            

            // The end and start dates and times are read for every pattern, including types that
            // have no end, so their values always appear in the fields.
            patternendtime = aptt.RecurrencePattern.PatternEndDate;
            patternendtimed = aptt.RecurrencePattern.PatternEndTime;

            patternstarttime = aptt.RecurrencePattern.PatternStartDate;
            patternstarttimed = aptt.RecurrencePattern.PatternStartTime;

            // Fields in order: 0, interval, NoEndDate, Occurrences, pattern end date, end time,
            // start date, start time, type name, weekday names, day of month, month name and week
            // digit. Each of the four date and time fields is a full dd.MM.yyyy HH:mm:ss text.
            patternstring = "0~" + interval + "~" + aptt.RecurrencePattern.NoEndDate.ToString() + "~" + aptt.RecurrencePattern.Occurrences + "~" + patternendtime.ToString("dd.MM.yyyy HH:mm:ss") + "~" + patternendtimed.ToString("dd.MM.yyyy HH:mm:ss") + "~" + patternstarttime.ToString("dd.MM.yyyy HH:mm:ss") + "~" + patternstarttimed.ToString("dd.MM.yyyy HH:mm:ss") + "~" + aptt.RecurrencePattern.RecurrenceType + "~" + daysofweek + "~" + dayofmonth + "~" + monthofyear + "~" + weekinmonth;

            // Two fixed date prefixes are rewritten to 01.01.0001, the same empty-date text that
            // the task and contact paths use. The decoder then sees year 1, which fails its
            // end-date year check.
            patternstring=patternstring.Replace("30.12.1899","01.01.0001");
            patternstring=patternstring.Replace("01.01.4501","01.01.0001");
            // A -1 standing as a whole field becomes 0; for example, an Occurrences of -1 is sent
            // as ~0~. The surrounding tildes in the search text keep values such as -10 unchanged.
            patternstring=patternstring.Replace("~-1~", "~0~");

            // The pattern is built for every appointment but returned only for recurring ones, so
            // callers may pass any appointment.
            if (aptt.IsRecurring)
            {
                return patternstring;
            }
            else
            {
                return "";
            }
            
        }

        /// <summary>
        /// Applies the tasks in command.xml to the task store in the same way as
        /// UpdateAllAppointments, using \Temp\thash.txt for the previous run's table, but with no
        /// date window. Dates that are empty or equal to 01.01.0001 00:00:00 mean "no date". It
        /// starts an executable from \Temp before writing the reply and a new thash.txt.
        /// </summary>
        static void UpdateAllTasks()
        {
            // A null table means either that no thash.txt existed or that its count was 0. Either
            // way, matched tasks are overwritten without comparison.
            string[,] hash = null;
            string[,] records = new string[300, 2];
            int nr = 0;

            Microsoft.WindowsMobile.PocketOutlook.OutlookSession session = new Microsoft.WindowsMobile.PocketOutlook.OutlookSession();
            Microsoft.WindowsMobile.PocketOutlook.TaskCollection pca = session.Tasks.Items;
            // findt has one slot per task, and all slots are filled below because there is no
            // scope filter.
            string[] findt = new string[pca.Count];
            XmlTextReader xmldoc = new XmlTextReader(@"\Temp\command.xml");
            XmlDocument doc = new XmlDocument();
            doc.Load(xmldoc);
            xmldoc.Close();
            int i;
            i = 0;

            // Every task ID is recorded, so every task not named in command.xml is a removal
            // candidate.
            foreach (Microsoft.WindowsMobile.PocketOutlook.Task item in pca)
            {
                findt[i] = item.ItemId.ToString();
                i++;
            }

            // thash.txt has the same layout as ahash.txt: a count line, then id~hash lines. It is
            // deleted once read.
            if (File.Exists(@"\Temp\thash.txt"))
            {
                StreamReader tr3;
                string line3;
                int howmany;
                tr3 = new StreamReader(@"\Temp\thash.txt");

                // The count line must be numeric and at least the number of lines that follow.
                howmany = int.Parse(tr3.ReadLine().ToString());
                if (howmany > 0)
                {
                    hash = new string[howmany, 2];
                }
                i = 0;

                while ((line3 = tr3.ReadLine()) != null)
                {
                    string[] values2 = line3.Split('~');
                    // Field 1 is the stored hash, and a line without '~' throws here.
                    hash[i, 0] = values2[0];
                    hash[i, 1] = values2[1];

                    i = i + 1;
                }

                tr3.Close();

                // Deleting the file means a failure later in this run leaves no table for the next
                // one.
                File.Delete(@"\Temp\thash.txt");
            }

            XmlElement root = doc.DocumentElement;
            XmlNodeList nodes = root.SelectNodes("/xml/item");
            // records gets one row per incoming item, and nr counts the rows filled.
            records = new string[nodes.Count, 2];
            i = 0;

            string id = "", pimeroid = "", subject = "", start_s = "", end_s = "", body = "", priority = "", status = "", categories = "", isrecurring = "", sensitivity = "";

            Microsoft.WindowsMobile.PocketOutlook.Task t;
            Microsoft.WindowsMobile.PocketOutlook.Task ttask;

            // Each item element is one task to create, overwrite or skip.
            foreach (XmlNode nod in nodes)
            {
                id = "";
                pimeroid = "";
                subject = "";
                start_s = "";
                end_s = "";
                body = "";
                priority = "";
                status = "";
                categories = "";
                isrecurring = "";
                sensitivity = "";

                foreach (XmlAttribute attr in nod.Attributes)
                {
                    // Every task attribute, including id, passes through unmaskString, which
                    // returns it unchanged.
                    if (attr.Name == "id")
                        id = unmaskString(attr.Value);

                    if (attr.Name == "pimeroid")
                        pimeroid = unmaskString(attr.Value);

                    if (attr.Name == "subject")
                        subject = unmaskString(attr.Value);

                    if (attr.Name == "start")
                        start_s = unmaskString(attr.Value);

                    if (attr.Name == "end")
                        end_s = unmaskString(attr.Value);

                    if (attr.Name == "body")
                        body = unmaskString(attr.Value);

                    if (attr.Name == "priority")
                        priority = unmaskString(attr.Value);

                    if (attr.Name == "status")
                        status = unmaskString(attr.Value);

                    if (attr.Name == "categories")
                        categories = unmaskString(attr.Value);

                    if (attr.Name == "isrecurring")
                        isrecurring = unmaskString(attr.Value);

                    if (attr.Name == "sensitivity")
                        sensitivity = unmaskString(attr.Value);
                }

                // An id of 000 creates a task; other ids are matched against existing task
                // ItemIds.
                if (id == "000")
                {

                    // AddNew creates the task object. Its fields are set below and written by
                    // Update.
                    t = pca.AddNew();
                    t.Subject = subject;
                    // For a new task, an empty or 01.01.0001 start leaves StartDate as AddNew set
                    // it. A parsed year before 1900 or after 2999 is replaced with 01.01.1900,
                    // which the reply later sends back as the empty marker.
                    if ((start_s != "01.01.0001 00:00:00") && (start_s != ""))
                    {
                        t.StartDate = DateTime.ParseExact(start_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                        // The check reads the value back from the task after it has been assigned,
                        // so it sees the year as the task stores it.
                        if ((t.StartDate.Year < 1900) | (t.StartDate.Year > 2999))
                        {
                            t.StartDate = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                        }
                    }

                    // The due date follows the same rules as the start date: marker or empty means
                    // unset, and out-of-range years become 01.01.1900.
                    if ((end_s != "01.01.0001 00:00:00") && (end_s != ""))
                    {
                        t.DueDate = DateTime.ParseExact(end_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                        if ((t.DueDate.Year < 1900) | (t.DueDate.Year > 2999))
                        {
                            t.DueDate = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                        }
                    }

                    // The body is stored as received. Unlike in the appointment path, trailing
                    // line breaks are not trimmed here.
                    t.Body = body;

                    // Only "high", "low" and "normal" are mapped. Any other text leaves Importance
                    // at the new task's default.
                    if (priority == "high")
                    {
                        t.Importance = Microsoft.WindowsMobile.PocketOutlook.Importance.High;
                    }

                    if (priority == "low")
                    {
                        t.Importance = Microsoft.WindowsMobile.PocketOutlook.Importance.Low;
                    }

                    if (priority == "normal")
                    {
                        t.Importance = Microsoft.WindowsMobile.PocketOutlook.Importance.Normal;
                    }

                    // Any status other than the exact text "true" marks the task incomplete.
                    if (status == "true")
                    {
                        t.Complete = true;
                    }
                    else
                    {
                        t.Complete = false;
                    }

                    // Categories is stored as one string, exactly as received.
                    t.Categories = categories;

                    // Sensitivity is set only for the four names the download writes; other text
                    // leaves it unchanged.
                    if (sensitivity == "confidential")
                        t.Sensitivity = Microsoft.WindowsMobile.PocketOutlook.Sensitivity.Confidential;

                    if (sensitivity == "normal")
                        t.Sensitivity = Microsoft.WindowsMobile.PocketOutlook.Sensitivity.Normal;

                    if (sensitivity == "personal")
                        t.Sensitivity = Microsoft.WindowsMobile.PocketOutlook.Sensitivity.Personal;

                    if (sensitivity == "private")
                        t.Sensitivity = Microsoft.WindowsMobile.PocketOutlook.Sensitivity.Private;

                    // Update writes the new task. The records row below is filled from the saved
                    // ItemId.
                    t.Update();

                    // The pair lets the reply attach the sender's pimeroid to the new device ID.
                    records[nr, 0] = t.ItemId.ToString();
                    records[nr, 1] = pimeroid;
                    nr = nr + 1;
                }
                else
                {
                    t = null;
                    ttask = null;

                    // Lookup by ItemId text. The loop keeps scanning after a match, and no match
                    // leaves ttask null.
                    foreach (Microsoft.WindowsMobile.PocketOutlook.Task item in pca)
                    {
                        if (item.ItemId.ToString() == id)
                        {
                            ttask = item;
                        }
                    }

                    // An id not found on the device is skipped with no record and no write.
                    if (ttask != null)
                    {
                        // Without a table, the incoming task overwrites the device one
                        // unconditionally.
                        if (hash == null)
                        {
                            t = ttask;
                            t.Subject = subject;
                            // For an existing task, an empty or marker start is written as
                            // 01.01.1900 instead of being left alone. The reply turns that year
                            // back into the marker, so an empty date on the sending side stays
                            // empty.
                            if ((start_s != "01.01.0001 00:00:00") && (start_s != ""))
                            {
                                t.StartDate = DateTime.ParseExact(start_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                if ((t.StartDate.Year < 1900) | (t.StartDate.Year > 2999))
                                {
                                    t.StartDate = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                }
                            }
                            else
                            {
                                t.StartDate = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                            }

                            // The due date follows the same three cases: a valid year is kept, an
                            // out-of-range year is clamped, and empty or marker becomes
                            // 01.01.1900.
                            if ((end_s != "01.01.0001 00:00:00") && (end_s != ""))
                            {
                                t.DueDate = DateTime.ParseExact(end_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                if ((t.DueDate.Year < 1900) | (t.DueDate.Year > 2999))
                                {
                                    t.DueDate = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                }
                            }
                            else
                            {
                                t.DueDate = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                            }

                            t.Body = body;

                            if (priority == "high")
                            {
                                t.Importance = Microsoft.WindowsMobile.PocketOutlook.Importance.High;
                            }

                            if (priority == "low")
                            {
                                t.Importance = Microsoft.WindowsMobile.PocketOutlook.Importance.Low;
                            }

                            if (priority == "normal")
                            {
                                t.Importance = Microsoft.WindowsMobile.PocketOutlook.Importance.Normal;
                            }

                            if (status == "true")
                            {
                                t.Complete = true;
                            }
                            else
                            {
                                t.Complete = false;
                            }

                            t.Categories = categories;

                            if (sensitivity == "confidential")
                                t.Sensitivity = Microsoft.WindowsMobile.PocketOutlook.Sensitivity.Confidential;

                            if (sensitivity == "normal")
                                t.Sensitivity = Microsoft.WindowsMobile.PocketOutlook.Sensitivity.Normal;

                            if (sensitivity == "personal")
                                t.Sensitivity = Microsoft.WindowsMobile.PocketOutlook.Sensitivity.Personal;

                            if (sensitivity == "private")
                                t.Sensitivity = Microsoft.WindowsMobile.PocketOutlook.Sensitivity.Private;

                            // Update writes the overwrite, and the row and slot clearing follow.
                            t.Update();

                            records[nr, 0] = t.ItemId.ToString();
                            records[nr, 1] = pimeroid;
                            nr = nr + 1;
                            i = 0;
                            // All of findt is scanned. The first slot equal to id is cleared, so
                            // the removal step keeps this task.
                            for (i = 0; i < findt.Length; i++)
                            {
                                if (findt[i].ToString() == id) { findt[i] = ""; break; }
                            }
                        }
                        else
                        {
                            // When hasbeenchanged returns true for both checks, the incoming task
                            // wins. The incoming string joins subject, the raw start and end
                            // texts, body and categories. The device string joins Subject,
                            // StartDate and DueDate in default DateTime text, Body and Categories.
                            if (SimpleHash.hasbeenchanged(hash, ttask.ItemId.ToString(),
                                subject + start_s + end_s + body + categories) &&
                                SimpleHash.hasbeenchanged(hash, ttask.ItemId.ToString(),
                                    ttask.Subject + ttask.StartDate + ttask.DueDate + ttask.Body + ttask.Categories))
                            {

                                // Both sides reported a change, so the incoming values replace the
                                // device task.
                                t = ttask;
                                t.Subject = subject;

                                if ((start_s != "01.01.0001 00:00:00") && (start_s != ""))
                                {
                                    t.StartDate = DateTime.ParseExact(start_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                    if ((t.StartDate.Year < 1900) | (t.StartDate.Year > 2999))
                                    {
                                        t.StartDate = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                    }
                                }
                                else
                                {
                                    t.StartDate = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                }

                                if ((end_s != "01.01.0001 00:00:00") && (end_s != ""))
                                {
                                    t.DueDate = DateTime.ParseExact(end_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                    if ((t.DueDate.Year < 1900) | (t.DueDate.Year > 2999))
                                    {
                                        t.DueDate = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                    }
                                }
                                else
                                {
                                    t.DueDate = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                }

                                t.Body = body;


                                if (priority == "high")
                                    t.Importance = Microsoft.WindowsMobile.PocketOutlook.Importance.High;

                                if (priority == "low")
                                    t.Importance = Microsoft.WindowsMobile.PocketOutlook.Importance.Low;

                                if (priority == "normal")
                                    t.Importance = Microsoft.WindowsMobile.PocketOutlook.Importance.Normal;

                                if (status == "true")
                                {
                                    t.Complete = true;
                                }
                                else
                                {
                                    t.Complete = false;
                                }

                                t.Categories = categories;

                                if (sensitivity == "confidential")
                                    t.Sensitivity = Microsoft.WindowsMobile.PocketOutlook.Sensitivity.Confidential;

                                if (sensitivity == "normal")
                                    t.Sensitivity = Microsoft.WindowsMobile.PocketOutlook.Sensitivity.Normal;

                                if (sensitivity == "personal")
                                    t.Sensitivity = Microsoft.WindowsMobile.PocketOutlook.Sensitivity.Personal;

                                if (sensitivity == "private")
                                    t.Sensitivity = Microsoft.WindowsMobile.PocketOutlook.Sensitivity.Private;

                                // Update writes the changes, and the task is recorded and its slot
                                // cleared.
                                t.Update();

                                records[nr, 0] = t.ItemId.ToString();
                                records[nr, 1] = pimeroid;
                                nr = nr + 1;
                                i = 0;
                                for (i = 0; i < findt.Length; i++)
                                {
                                    if (findt[i].ToString() == id) { findt[i] = ""; break; }
                                }

                            }
                            else
                            {
                                // Here the incoming dates are parsed before hashing. An empty or
                                // malformed start or end text therefore throws FormatException at
                                // this point and stops the run.
                                if (SimpleHash.hasbeenchanged(hash, ttask.ItemId.ToString(),
                                    subject + DateTime.ParseExact(start_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE")) + DateTime.ParseExact(end_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE")) + body + categories))
                                {
                                    // A false result means the device task matches the stored
                                    // entry, so only the incoming side changed and it is applied.
                                    if (!SimpleHash.hasbeenchanged(hash, ttask.ItemId.ToString(),
                                        ttask.Subject + ttask.StartDate + ttask.DueDate + ttask.Body + ttask.Categories.ToString()))
                                    {

                                        // This is the overwrite path for a change on the incoming
                                        // side only; it sets the same fields as the other paths.
                                        t = ttask;

                                        t.Subject = subject;

                                        if ((start_s != "01.01.0001 00:00:00") && (start_s != ""))
                                        {
                                            t.StartDate = DateTime.ParseExact(start_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                            if ((t.StartDate.Year < 1900) | (t.StartDate.Year > 2999))
                                            {
                                                t.StartDate = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                            }
                                        }
                                        else
                                        {
                                            t.StartDate = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                        }

                                        if ((end_s != "01.01.0001 00:00:00") && (end_s != ""))
                                        {
                                            t.DueDate = DateTime.ParseExact(end_s, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                            if ((t.DueDate.Year < 1900) | (t.DueDate.Year > 2999))
                                            {
                                                t.DueDate = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                            }
                                        }
                                        else
                                        {
                                            t.DueDate = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                        }

                                        t.Body = body;

                                        if (priority == "high")
                                            t.Importance = Microsoft.WindowsMobile.PocketOutlook.Importance.High;

                                        if (priority == "low")
                                            t.Importance = Microsoft.WindowsMobile.PocketOutlook.Importance.Low;

                                        if (priority == "normal")
                                            t.Importance = Microsoft.WindowsMobile.PocketOutlook.Importance.Normal;

                                        if (status == "true")
                                        {
                                            t.Complete = true;
                                        }
                                        else
                                        {
                                            t.Complete = false;
                                        }

                                        t.Categories = categories;

                                        if (sensitivity == "confidential")
                                            t.Sensitivity = Microsoft.WindowsMobile.PocketOutlook.Sensitivity.Confidential;

                                        if (sensitivity == "normal")
                                            t.Sensitivity = Microsoft.WindowsMobile.PocketOutlook.Sensitivity.Normal;

                                        if (sensitivity == "personal")
                                            t.Sensitivity = Microsoft.WindowsMobile.PocketOutlook.Sensitivity.Personal;

                                        if (sensitivity == "private")
                                            t.Sensitivity = Microsoft.WindowsMobile.PocketOutlook.Sensitivity.Private;

                                        // Update writes the incoming values, and the record and
                                        // slot clearing follow.
                                        t.Update();

                                        records[nr, 0] = t.ItemId.ToString();
                                        records[nr, 1] = pimeroid;
                                        nr = nr + 1;
                                        i = 0;
                                        for (i = 0; i < findt.Length; i++)
                                        {
                                            if (findt[i].ToString() == id) { findt[i] = ""; break; }
                                        }
                                    }
                                    else
                                    {
                                        //no changes

                                        records[nr, 0] = id;
                                        // No write is needed. The task is still recorded with its
                                        // pimeroid and kept from removal.
                                        records[nr, 1] = pimeroid;
                                        nr = nr + 1;
                                        i = 0;
                                        for (i = 0; i < findt.Length; i++)
                                        {
                                            if (findt[i].ToString() == id) { findt[i] = ""; break; }
                                        }
                                    }
                                }
                                else
                                {
                                    //no changes

                                    records[nr, 0] = id;
                                    // The incoming values are unchanged, so the device task stays
                                    // as it is. It is still recorded and its slot cleared.
                                    records[nr, 1] = pimeroid;
                                    nr = nr + 1;
                                    i = 0;
                                    for (i = 0; i < findt.Length; i++)
                                    {
                                        if (findt[i].ToString() == id) { findt[i] = ""; break; }
                                    }
                                }
                            }
                        }
                    }

                }
            }


            i = 0;
            string pimeroid2;
            Microsoft.WindowsMobile.PocketOutlook.Task tap;

            // Removal: tasks on the device that command.xml did not name are removed when
            // existsInHast returns true for their ID against the previous table.
            for (i = 0; i < findt.Length; i++)
            {
                // Cleared slots hold the empty string and are skipped, so tasks touched in this
                // run are kept.
                if ((findt[i].ToString() != "") && (SimpleHash.existsInHast(hash, findt[i].ToString())))
                {
                    tap = null;
                    // getTask returns null if the task is already gone, and then nothing is
                    // removed.
                    tap = getTask(pca, findt[i].ToString());
                    if (tap != null)
                    {
                        pca.Remove(tap);
                    }
                }
            }

            // The count line for thash.txt is taken after the removals, so it counts the tasks
            // that remain, each of which gets a line below.
            String values = pca.Count.ToString();

            String values4;

            // The reply uses the same content name as a plain task download.
            values4 = "<xml content=\"downloadalltasks\">\r\n";

            // Starts the executable in \Temp with an empty argument string and does not wait for
            // it. The reply and the hash file are written after this call returns.
            System.Diagnostics.Process.Start("\\Temp\\DalravikSyncRec.exe", "");

            string st, dd;
            foreach (Microsoft.WindowsMobile.PocketOutlook.Task task in pca)
            {
                // pimeroid2 is reset for each task, so only tasks listed in records carry a value.
                pimeroid2 = "";
                for (i = 0; i < nr; i++)
                {
                    if (records[i, 0] == task.ItemId.ToString())
                    {
                        pimeroid2 = records[i, 1];
                        break;
                    }
                }

                // The raw dates are formatted first; the special years are then replaced by the
                // marker below.
                st = task.StartDate.ToString(@"dd.MM.yyyy HH:mm:ss");
                dd = task.DueDate.ToString(@"dd.MM.yyyy HH:mm:ss");
                // Year 4501 and year 1900 dates both go out as the marker, matching
                // process_DownloadAllTasks.
                if (task.StartDate.Year == 4501)
                {
                    st = "01.01.0001 00:00:00";
                }

                if (task.DueDate.Year == 4501)
                {
                    dd = "01.01.0001 00:00:00";
                }

                if (task.StartDate.Year == 1900)
                {
                    st = "01.01.0001 00:00:00";
                }

                if (task.DueDate.Year == 1900)
                {
                    dd = "01.01.0001 00:00:00";
                }


                // The item layout matches process_DownloadAllTasks, except that pimeroid is filled
                // from records and status also passes through maskString.
                values4 += "<item id=\"" + task.ItemId + "\" pimeroid=\"" + pimeroid2 + "\" subject=\"" + maskString(task.Subject) + "\" start=\"" + st + "\" end=\"" + dd + "\" body=\"" + maskString(task.Body) + "\" priority=\"" + maskString(task.Importance.ToString().ToLower()) + "\" status=\"" + maskString(task.Complete.ToString().ToLower()) + "\" categories=\"" + maskString(task.Categories) + "\" isrecurring=\"" + task.IsRecurring.ToString().ToLower() + "\" sensitivity=\"" + maskString(task.Sensitivity.ToString().ToLower()) + "\" />\r\n";

                // The hash input joins Subject, the converted start and due texts, Body and
                // Categories. The next run's incoming-side check joins subject, start, end, body
                // and categories in the same order.
                values += "\r\n" + task.ItemId.ToString() + '~' + SimpleHash.ComputeHash(task.Subject + st + dd + task.Body + task.Categories, "MD5", null);
            }

            values4 += "</xml>";


            TextWriter tw6;
            // \temp here and \Temp elsewhere name the same folder, because the file system ignores
            // case.
            tw6 = new StreamWriter(@"\temp\response.xml");
            tw6.Write(values4);
            tw6.Close();

            TextWriter trr;
            // This table is the one the next updatealltasks run reads and deletes.
            trr = new StreamWriter(@"\temp\thash.txt");
            trr.Write(values);
            trr.Close();

            // The session is released after both files are written.
            session.Dispose();
            session = null;

        }

        /// <summary>
        /// Applies the contacts in command.xml the way UpdateAllTasks does for tasks, with
        /// \Temp\chash.txt as the previous run's table. Anniversary and Birthday count as unset
        /// when empty or one of two marker texts, and are clamped to 01.01.1900 outside 1900 to
        /// 2030. WebPage is set only when given and is never cleared.
        /// </summary>
        static void UpdateAllContacts()
        {
            string[,] hash = null;
            int nr = 0;

            Microsoft.WindowsMobile.PocketOutlook.OutlookSession session = new Microsoft.WindowsMobile.PocketOutlook.OutlookSession();
            Microsoft.WindowsMobile.PocketOutlook.ContactCollection pca = session.Contacts.Items;
            // One slot per contact, all filled below, because every contact not named in the
            // command is a removal candidate.
            string[] findc = new string[pca.Count];
            // This buffer is replaced further down by one sized to the number of incoming items.
            string[,] records = new string[300, 2];
            XmlTextReader xmldoc = new XmlTextReader(@"\Temp\command.xml");
            XmlDocument doc = new XmlDocument();
            doc.Load(xmldoc);
            xmldoc.Close();
            int i;
            i = 0;

            // The contact IDs are recorded in store order and later matched by text.
            foreach (Microsoft.WindowsMobile.PocketOutlook.Contact item in pca)
            {
                findc[i] = item.ItemId.ToString();
                i++;
            }

            // chash.txt has the same count-then-id~hash layout as the other tables and is deleted
            // once read.
            if (File.Exists(@"\Temp\chash.txt"))
            {
                StreamReader tr3;

                string line3;
                int howmany;

                tr3 = new StreamReader(@"\Temp\chash.txt");

                // The count must be numeric and at least the number of lines that follow.
                howmany = int.Parse(tr3.ReadLine().ToString());
                if (howmany > 0)
                {
                    hash = new string[howmany, 2];
                }

                i = 0;
                while ((line3 = tr3.ReadLine()) != null)
                {
                    string[] values2 = line3.Split('~');
                    hash[i, 0] = values2[0];
                    hash[i, 1] = values2[1];

                    i = i + 1;
                }

                tr3.Close();

                // Once the file is deleted, the table exists only in memory for the rest of this
                // run.
                File.Delete(@"\Temp\chash.txt");
            }


            XmlElement root = doc.DocumentElement;
            // Each /xml/item element is one contact to create, overwrite or skip.
            XmlNodeList nodes = root.SelectNodes("/xml/item");
            i = 0;

            // One string per contact attribute. All of them are reset at the start of each item,
            // so missing attributes read as empty.
            string id = "", pimeroid = "", name = "", anniversary = "", birthday = "", assistant = "", assistantphone = "", body = "", business2phone = "", businesscity = "", businesscountry = "", businesszipcode = "", businessstate = "", businessstreet = "", businessfax = "", businessphone = "", carphone = "", categories = "", children = "", company = "", companyphone = "", department = "", email1 = "", email2 = "", email3 = "", firstname = "", homephone2 = "", homecity = "", homecountry = "", homezipcode = "", homestate = "", homestreet = "", homefax = "", homephone = "", im1 = "", im2 = "", im3 = "", jobtitle = "", lastname = "", manager = "", middlename = "", mobilephone = "", nickname = "", officelocation = "", othercity = "", othercountry = "", otherzipcode = "", otherstate = "", otherstreet = "", pagernumber = "", spouse = "", title = "", webpage = "";
            // records gets one row per incoming item, and nr counts the rows filled.
            records = new string[nodes.Count, 2];
            foreach (XmlNode nod in nodes)
            {
                id = "";
                pimeroid = "";
                name = "";
                anniversary = "";
                birthday = "";
                assistant = "";
                assistantphone = "";
                body = "";
                business2phone = "";
                businesscity = "";
                businesscountry = "";
                businesszipcode = "";
                businessstate = "";
                businessstreet = "";
                businessfax = "";
                businessphone = "";
                carphone = "";
                categories = "";
                children = "";
                company = "";
                companyphone = "";
                department = "";
                email1 = "";
                email2 = "";
                email3 = "";
                firstname = "";
                homephone2 = "";
                homecity = "";
                homecountry = "";
                homezipcode = "";
                homestate = "";
                homestreet = "";
                homefax = "";
                homephone = "";
                im1 = "";
                im2 = "";
                im3 = "";
                jobtitle = "";
                lastname = "";
                manager = "";
                middlename = "";
                mobilephone = "";
                nickname = "";
                officelocation = "";
                othercity = "";
                othercountry = "";
                otherzipcode = "";
                otherstate = "";
                otherstreet = "";
                pagernumber = "";
                spouse = "";
                title = "";
                webpage = "";

                // Attribute names must match the ones process_DownloadAllContacts writes, exactly
                // and case-sensitively.
                foreach (XmlAttribute attr in nod.Attributes)
                {
                    // Every value passes through unmaskString, which returns it unchanged.
                    if (attr.Name == "id")
                        id = unmaskString(attr.Value);

                    if (attr.Name == "pimeroid")
                        pimeroid = unmaskString(attr.Value);

                    if (attr.Name == "name")
                        name = unmaskString(attr.Value);

                    if (attr.Name == "anniversary")
                        anniversary = unmaskString(attr.Value);

                    if (attr.Name == "birthday")
                        birthday = unmaskString(attr.Value);

                    if (attr.Name == "assistant")
                        assistant = unmaskString(attr.Value);

                    if (attr.Name == "assistantphone")
                        assistantphone = unmaskString(attr.Value);

                    if (attr.Name == "body")
                        body = unmaskString(attr.Value);

                    if (attr.Name == "business2phone")
                        business2phone = unmaskString(attr.Value);

                    if (attr.Name == "businesscity")
                        businesscity = unmaskString(attr.Value);

                    if (attr.Name == "businesscountry")
                        businesscountry = unmaskString(attr.Value);

                    if (attr.Name == "businesszipcode")
                        businesszipcode = unmaskString(attr.Value);

                    if (attr.Name == "businessstate")
                        businessstate = unmaskString(attr.Value);

                    if (attr.Name == "businessstreet")
                        businessstreet = unmaskString(attr.Value);

                    if (attr.Name == "businessfax")
                        businessfax = unmaskString(attr.Value);

                    if (attr.Name == "businessphone")
                        businessphone = unmaskString(attr.Value);

                    if (attr.Name == "carphone")
                        carphone = unmaskString(attr.Value);

                    if (attr.Name == "categories")
                        categories = unmaskString(attr.Value);

                    if (attr.Name == "children")
                        children = unmaskString(attr.Value);

                    if (attr.Name == "company")
                        company = unmaskString(attr.Value);

                    if (attr.Name == "companyphone")
                        companyphone = unmaskString(attr.Value);

                    if (attr.Name == "department")
                        department = unmaskString(attr.Value);

                    if (attr.Name == "email1")
                        email1 = unmaskString(attr.Value);

                    if (attr.Name == "email2")
                        email2 = unmaskString(attr.Value);
                    if (attr.Name == "email3")
                        email3 = unmaskString(attr.Value);

                    if (attr.Name == "firstname")
                        firstname = unmaskString(attr.Value);

                    if (attr.Name == "homephone2")
                        homephone2 = unmaskString(attr.Value);

                    if (attr.Name == "homecity")
                        homecity = unmaskString(attr.Value);

                    if (attr.Name == "homecountry")
                        homecountry = unmaskString(attr.Value);

                    if (attr.Name == "homezipcode")
                        homezipcode = unmaskString(attr.Value);

                    if (attr.Name == "homestate")
                        homestate = unmaskString(attr.Value);

                    if (attr.Name == "homestreet")
                        homestreet = unmaskString(attr.Value);

                    if (attr.Name == "homefax")
                        homefax = unmaskString(attr.Value);

                    if (attr.Name == "homephone")
                        homephone = unmaskString(attr.Value);

                    if (attr.Name == "im1")
                        im1 = unmaskString(attr.Value);

                    if (attr.Name == "im2")
                        im2 = unmaskString(attr.Value);

                    if (attr.Name == "im3")
                        im3 = unmaskString(attr.Value);

                    if (attr.Name == "jobtitle")
                        jobtitle = unmaskString(attr.Value);

                    if (attr.Name == "lastname")
                        lastname = unmaskString(attr.Value);

                    if (attr.Name == "manager")
                        manager = unmaskString(attr.Value);

                    if (attr.Name == "middlename")
                        middlename = unmaskString(attr.Value);

                    if (attr.Name == "mobilephone")
                        mobilephone = unmaskString(attr.Value);

                    if (attr.Name == "nickname")
                        nickname = unmaskString(attr.Value);

                    if (attr.Name == "officelocation")
                        officelocation = unmaskString(attr.Value);

                    if (attr.Name == "othercity")
                        othercity = unmaskString(attr.Value);

                    if (attr.Name == "othercountry")
                        othercountry = unmaskString(attr.Value);

                    if (attr.Name == "otherzipcode")
                        otherzipcode = unmaskString(attr.Value);

                    if (attr.Name == "otherstate")
                        otherstate = unmaskString(attr.Value);

                    if (attr.Name == "otherstreet")
                        otherstreet = unmaskString(attr.Value);

                    if (attr.Name == "pagernumber")
                        pagernumber = unmaskString(attr.Value);

                    if (attr.Name == "spouse")
                        spouse = unmaskString(attr.Value);

                    if (attr.Name == "title")
                        title = unmaskString(attr.Value);

                    if (attr.Name == "webpage")
                        webpage = unmaskString(attr.Value);

                }

                // An id of 000 creates a new contact; other ids are looked up among existing
                // contacts.
                if (id == "000")
                {
                    // AddNew creates the contact object, and its fields are written by Update
                    // below.
                    Microsoft.WindowsMobile.PocketOutlook.Contact contact = pca.AddNew();

                    // The name attribute fills AccountName, mirroring the download.
                    contact.AccountName = name;

                    // Empty, 00.00.0000 00:00:00 and 01.01.0001 00:00:00 all mean no date. For a
                    // new contact, the field is then left as AddNew set it.
                    if ((anniversary != "") && (anniversary != "00.00.0000 00:00:00") && (anniversary != "01.01.0001 00:00:00"))
                    {
                        contact.Anniversary = DateTime.ParseExact(anniversary, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                        // A year outside 1900 to 2030 is replaced with 01.01.1900. The upper bound
                        // is 2030 here, where the task paths use 2999.
                        if ((contact.Anniversary.Year < 1900) | (contact.Anniversary.Year > 2030))
                        {
                            contact.Anniversary = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                        }
                    }

                    // The birthday follows the same three no-date texts and the same year range as
                    // the anniversary.
                    if ((birthday != "") && (birthday != "00.00.0000 00:00:00") && (birthday != "01.01.0001 00:00:00"))
                    {
                        contact.Birthday = DateTime.ParseExact(birthday, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                        if ((contact.Birthday.Year < 1900) | (contact.Birthday.Year > 2030))
                        {
                            contact.Birthday = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                        }
                    }

                    // Text fields are assigned as received; an empty attribute stores an empty
                    // string.
                    contact.AssistantName = assistant;

                    contact.AssistantTelephoneNumber = assistantphone;

                    contact.Body = body;

                    contact.Business2TelephoneNumber = business2phone;

                    contact.BusinessAddressCity = businesscity;

                    contact.BusinessAddressCountry = businesscountry;

                    contact.BusinessAddressPostalCode = businesszipcode;

                    contact.BusinessAddressState = businessstate;

                    contact.BusinessAddressStreet = businessstreet;

                    contact.BusinessFaxNumber = businessfax;

                    contact.BusinessTelephoneNumber = businessphone;

                    contact.CarTelephoneNumber = carphone;

                    // Categories is stored as one string, exactly as received.
                    contact.Categories = categories;

                    contact.Children = children;

                    contact.CompanyName = company;

                    contact.CompanyTelephoneNumber = companyphone;

                    contact.Department = department;

                    contact.Email1Address = email1;

                    contact.Email2Address = email2;

                    contact.Email3Address = email3;

                    contact.FirstName = firstname;

                    contact.Home2TelephoneNumber = homephone2;

                    contact.HomeAddressCity = homecity;

                    contact.HomeAddressCountry = homecountry;

                    contact.HomeAddressPostalCode = homezipcode;

                    contact.HomeAddressState = homestate;

                    contact.HomeAddressStreet = homestreet;

                    contact.HomeFaxNumber = homefax;

                    contact.HomeTelephoneNumber = homephone;

                    contact.IM1Address = im1;

                    contact.IM2Address = im2;

                    contact.IM3Address = im3;

                    contact.JobTitle = jobtitle;

                    contact.LastName = lastname;

                    contact.Manager = manager;

                    contact.MiddleName = middlename;

                    contact.MobileTelephoneNumber = mobilephone;

                    contact.Nickname = nickname;

                    contact.OfficeLocation = officelocation;

                    contact.OtherAddressCity = othercity;

                    contact.OtherAddressCountry = othercountry;

                    contact.OtherAddressPostalCode = otherzipcode;

                    contact.OtherAddressState = otherstate;

                    contact.OtherAddressStreet = otherstreet;

                    contact.PagerNumber = pagernumber;

                    contact.Spouse = spouse;

                    contact.Title = title;

                    // new Uri throws UriFormatException for text that is not an absolute URI,
                    // which ends the run. An empty attribute leaves WebPage unchanged.
                    if (webpage != "") contact.WebPage = new Uri(webpage);

                    // Update writes the new contact, and the saved ItemId is recorded with
                    // pimeroid.
                    contact.Update();

                    // The row lets the reply echo the sender's pimeroid for this new device ID.
                    records[nr, 0] = contact.ItemId.ToString();
                    records[nr, 1] = pimeroid;
                    nr = nr + 1;
                }
                else
                {
                    Microsoft.WindowsMobile.PocketOutlook.Contact cont;
                    cont = null;

                    // Lookup by ItemId text. No match leaves cont null, and the item is skipped.
                    foreach (Microsoft.WindowsMobile.PocketOutlook.Contact item in pca)
                    {
                        if (item.ItemId.ToString() == id)
                        {
                            cont = item;
                        }
                    }

                    // An id not found on the device produces no record and no write.
                    if (cont != null)
                    {
                        // Without a table, the incoming contact overwrites the device one. For
                        // existing contacts, a no-date value writes 01.01.1900 instead of leaving
                        // the field alone.
                        if (hash == null)
                        {
                            Microsoft.WindowsMobile.PocketOutlook.Contact contact = cont;

                            contact.AccountName = name;

                            if ((anniversary != "") && (anniversary != "00.00.0000 00:00:00") && (anniversary != "01.01.0001 00:00:00"))
                            {
                                contact.Anniversary = DateTime.ParseExact(anniversary, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                if ((contact.Anniversary.Year < 1900) | (contact.Anniversary.Year > 2030))
                                {
                                    contact.Anniversary = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                }
                            }
                            else
                            {
                                contact.Anniversary = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                            }

                            if ((birthday != "") && (birthday != "00.00.0000 00:00:00") && (birthday != "01.01.0001 00:00:00"))
                            {
                                contact.Birthday = DateTime.ParseExact(birthday, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                if ((contact.Birthday.Year < 1900) | (contact.Birthday.Year > 2030))
                                {
                                    contact.Birthday = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                }
                            }
                            else
                            {
                                contact.Birthday = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                            }

                            contact.AssistantName = assistant;

                            contact.AssistantTelephoneNumber = assistantphone;

                            contact.Body = body;

                            contact.Business2TelephoneNumber = business2phone;

                            contact.BusinessAddressCity = businesscity;

                            contact.BusinessAddressCountry = businesscountry;

                            contact.BusinessAddressPostalCode = businesszipcode;

                            contact.BusinessAddressState = businessstate;

                            contact.BusinessAddressStreet = businessstreet;

                            contact.BusinessFaxNumber = businessfax;

                            contact.BusinessTelephoneNumber = businessphone;

                            contact.CarTelephoneNumber = carphone;

                            contact.Categories = categories;

                            contact.Children = children;

                            contact.CompanyName = company;

                            contact.CompanyTelephoneNumber = companyphone;

                            contact.Department = department;

                            contact.Email1Address = email1;

                            contact.Email2Address = email2;

                            contact.Email3Address = email3;

                            contact.FirstName = firstname;

                            contact.Home2TelephoneNumber = homephone2;

                            contact.HomeAddressCity = homecity;

                            contact.HomeAddressCountry = homecountry;

                            contact.HomeAddressPostalCode = homezipcode;

                            contact.HomeAddressState = homestate;

                            contact.HomeAddressStreet = homestreet;

                            contact.HomeFaxNumber = homefax;

                            contact.HomeTelephoneNumber = homephone;

                            contact.IM1Address = im1;

                            contact.IM2Address = im2;

                            contact.IM3Address = im3;

                            contact.JobTitle = jobtitle;

                            contact.LastName = lastname;

                            contact.Manager = manager;

                            contact.MiddleName = middlename;

                            contact.MobileTelephoneNumber = mobilephone;

                            contact.Nickname = nickname;

                            contact.OfficeLocation = officelocation;

                            contact.OtherAddressCity = othercity;

                            contact.OtherAddressCountry = othercountry;

                            contact.OtherAddressPostalCode = otherzipcode;

                            contact.OtherAddressState = otherstate;

                            contact.OtherAddressStreet = otherstreet;

                            contact.PagerNumber = pagernumber;

                            contact.Spouse = spouse;

                            contact.Title = title;

                            // An empty webpage keeps the device's current WebPage even when every
                            // other field is overwritten.
                            if (webpage != "") contact.WebPage = new Uri(webpage);

                            // Update writes the overwrite, and the record and slot clearing
                            // follow.
                            contact.Update();

                            records[nr, 0] = contact.ItemId.ToString();
                            records[nr, 1] = pimeroid;
                            nr = nr + 1;
                            i = 0;
                            // The first slot equal to id is cleared so the removal step keeps this
                            // contact.
                            for (i = 0; i < findc.Length; i++)
                            {
                                if (findc[i].ToString() == id) { findc[i] = ""; break; }
                            }
                        }
                        else
                        {
                            // The incoming string joins every text attribute from name to webpage
                            // but leaves out anniversary and birthday. The device string includes
                            // Anniversary and Birthday in default DateTime text and WebPage
                            // through its Uri text. When both checks return true, the incoming
                            // contact overwrites the device one.
                            if (SimpleHash.hasbeenchanged(hash, cont.ItemId.ToString(),
                                name + assistant + assistantphone + body + business2phone + businesscity + businesscountry + businesszipcode + businessstate + businessstreet + businessfax + businessphone + carphone + categories + children + company + companyphone + department + email1 + email2 + email3 + firstname + homephone2 + homecity + homecountry + homezipcode + homestate + homestreet + homefax + homephone + im1 + im2 + im3 + jobtitle + lastname + manager + middlename + mobilephone + nickname + officelocation + othercity + othercountry + otherzipcode + otherstate + otherstreet + pagernumber + spouse + title + webpage) &&
                                SimpleHash.hasbeenchanged(hash, cont.ItemId.ToString(),
                                    cont.AccountName + cont.Anniversary + cont.Birthday + cont.AssistantName + cont.AssistantTelephoneNumber + cont.Body + cont.Business2TelephoneNumber + cont.BusinessAddressCity + cont.BusinessAddressCountry + cont.BusinessAddressPostalCode + cont.BusinessAddressState + cont.BusinessAddressStreet + cont.BusinessFaxNumber + cont.BusinessTelephoneNumber + cont.CarTelephoneNumber + cont.Categories + cont.Children + cont.CompanyName + cont.CompanyTelephoneNumber + cont.Department + cont.Email1Address + cont.Email2Address + cont.Email3Address + cont.FirstName + cont.Home2TelephoneNumber + cont.HomeAddressCity + cont.HomeAddressCountry + cont.HomeAddressPostalCode + cont.HomeAddressState + cont.HomeAddressStreet + cont.HomeFaxNumber + cont.HomeTelephoneNumber + cont.IM1Address + cont.IM2Address + cont.IM3Address + cont.JobTitle + cont.LastName + cont.Manager + cont.MiddleName + cont.MobileTelephoneNumber + cont.Nickname + cont.OfficeLocation + cont.OtherAddressCity + cont.OtherAddressCountry + cont.OtherAddressPostalCode + cont.OtherAddressState + cont.OtherAddressStreet + cont.PagerNumber + cont.Spouse + cont.Title + cont.WebPage))
                            {
                                // Both sides reported a change, so the incoming values replace the
                                // device contact.
                                Microsoft.WindowsMobile.PocketOutlook.Contact contact = cont;

                                contact.AccountName = name;

                                // The same no-date texts and year range apply as in the other
                                // contact paths.
                                if ((anniversary != "") && (anniversary != "00.00.0000 00:00:00") && (anniversary != "01.01.0001 00:00:00"))
                                {
                                    contact.Anniversary = DateTime.ParseExact(anniversary, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                    if ((contact.Anniversary.Year < 1900) | (contact.Anniversary.Year > 2030))
                                    {
                                        contact.Anniversary = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                    }
                                }
                                else
                                {
                                    contact.Anniversary = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                }

                                if ((birthday != "") && (birthday != "00.00.0000 00:00:00") && (birthday != "01.01.0001 00:00:00"))
                                {
                                    contact.Birthday = DateTime.ParseExact(birthday, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                    if ((contact.Birthday.Year < 1900) | (contact.Birthday.Year > 2030))
                                    {
                                        contact.Birthday = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                    }
                                }
                                else
                                {
                                    contact.Birthday = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                }

                                contact.AssistantName = assistant;

                                contact.AssistantTelephoneNumber = assistantphone;

                                contact.Body = body;

                                contact.Business2TelephoneNumber = business2phone;

                                contact.BusinessAddressCity = businesscity;

                                contact.BusinessAddressCountry = businesscountry;

                                contact.BusinessAddressPostalCode = businesszipcode;

                                contact.BusinessAddressState = businessstate;

                                contact.BusinessAddressStreet = businessstreet;

                                contact.BusinessFaxNumber = businessfax;

                                contact.BusinessTelephoneNumber = businessphone;

                                contact.CarTelephoneNumber = carphone;

                                contact.Categories = categories;

                                contact.Children = children;

                                contact.CompanyName = company;

                                contact.CompanyTelephoneNumber = companyphone;

                                contact.Department = department;

                                contact.Email1Address = email1;

                                contact.Email2Address = email2;

                                contact.Email3Address = email3;

                                contact.FirstName = firstname;

                                contact.Home2TelephoneNumber = homephone2;

                                contact.HomeAddressCity = homecity;

                                contact.HomeAddressCountry = homecountry;

                                contact.HomeAddressPostalCode = homezipcode;

                                contact.HomeAddressState = homestate;

                                contact.HomeAddressStreet = homestreet;

                                contact.HomeFaxNumber = homefax;

                                contact.HomeTelephoneNumber = homephone;

                                contact.IM1Address = im1;

                                contact.IM2Address = im2;

                                contact.IM3Address = im3;

                                contact.JobTitle = jobtitle;

                                contact.LastName = lastname;

                                contact.Manager = manager;

                                contact.MiddleName = middlename;

                                contact.MobileTelephoneNumber = mobilephone;

                                contact.Nickname = nickname;

                                contact.OfficeLocation = officelocation;

                                contact.OtherAddressCity = othercity;

                                contact.OtherAddressCountry = othercountry;

                                contact.OtherAddressPostalCode = otherzipcode;

                                contact.OtherAddressState = otherstate;

                                contact.OtherAddressStreet = otherstreet;

                                contact.PagerNumber = pagernumber;

                                contact.Spouse = spouse;

                                contact.Title = title;

                                // WebPage is replaced only when a non-empty address arrives.
                                if (webpage != "") contact.WebPage = new Uri(webpage);

                                contact.Update();

                                records[nr, 0] = contact.ItemId.ToString();
                                records[nr, 1] = pimeroid;
                                nr = nr + 1;
                                i = 0;
                                for (i = 0; i < findc.Length; i++)
                                {
                                    if (findc[i].ToString() == id) { findc[i] = ""; break; }
                                }
                            }
                            else
                            {
                                #region m

                                // Reached when the pair check failed. If the incoming side returns
                                // true here and the device side returns false on the next check,
                                // only the sending side changed, and its values are applied.
                                if (SimpleHash.hasbeenchanged(hash, cont.ItemId.ToString(),
                                    name + assistant + assistantphone + body + business2phone + businesscity + businesscountry + businesszipcode + businessstate + businessstreet + businessfax + businessphone + carphone + categories + children + company + companyphone + department + email1 + email2 + email3 + firstname + homephone2 + homecity + homecountry + homezipcode + homestate + homestreet + homefax + homephone + im1 + im2 + im3 + jobtitle + lastname + manager + middlename + mobilephone + nickname + officelocation + othercity + othercountry + otherzipcode + otherstate + otherstreet + pagernumber + spouse + title + webpage))
                                {
                                    // The device string is built exactly as in the pair check
                                    // above.
                                    if (!SimpleHash.hasbeenchanged(hash, cont.ItemId.ToString(),
                                        cont.AccountName + cont.Anniversary + cont.Birthday + cont.AssistantName + cont.AssistantTelephoneNumber + cont.Body + cont.Business2TelephoneNumber + cont.BusinessAddressCity + cont.BusinessAddressCountry + cont.BusinessAddressPostalCode + cont.BusinessAddressState + cont.BusinessAddressStreet + cont.BusinessFaxNumber + cont.BusinessTelephoneNumber + cont.CarTelephoneNumber + cont.Categories + cont.Children + cont.CompanyName + cont.CompanyTelephoneNumber + cont.Department + cont.Email1Address + cont.Email2Address + cont.Email3Address + cont.FirstName + cont.Home2TelephoneNumber + cont.HomeAddressCity + cont.HomeAddressCountry + cont.HomeAddressPostalCode + cont.HomeAddressState + cont.HomeAddressStreet + cont.HomeFaxNumber + cont.HomeTelephoneNumber + cont.IM1Address + cont.IM2Address + cont.IM3Address + cont.JobTitle + cont.LastName + cont.Manager + cont.MiddleName + cont.MobileTelephoneNumber + cont.Nickname + cont.OfficeLocation + cont.OtherAddressCity + cont.OtherAddressCountry + cont.OtherAddressPostalCode + cont.OtherAddressState + cont.OtherAddressStreet + cont.PagerNumber + cont.Spouse + cont.Title + cont.WebPage))
                                    {
                                        // Only the incoming side changed, so its values replace
                                        // the device contact.
                                        Microsoft.WindowsMobile.PocketOutlook.Contact contact = cont;

                                        contact.AccountName = name;

                                        if ((anniversary != "") && (anniversary != "00.00.0000 00:00:00") && (anniversary != "01.01.0001 00:00:00"))
                                        {
                                            contact.Anniversary = DateTime.ParseExact(anniversary, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                            if ((contact.Anniversary.Year < 1900) | (contact.Anniversary.Year > 2030))
                                            {
                                                contact.Anniversary = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                            }
                                        }
                                        else
                                        {
                                            contact.Anniversary = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                        }

                                        if ((birthday != "") && (birthday != "00.00.0000 00:00:00") && (birthday != "01.01.0001 00:00:00"))
                                        {
                                            contact.Birthday = DateTime.ParseExact(birthday, @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));

                                            if ((contact.Birthday.Year < 1900) | (contact.Birthday.Year > 2030))
                                            {
                                                contact.Birthday = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                            }
                                        }
                                        else
                                        {
                                            contact.Birthday = DateTime.ParseExact("01.01.1900 00:00:00", @"dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                        }

                                        contact.AssistantName = assistant;

                                        contact.AssistantTelephoneNumber = assistantphone;

                                        contact.Body = body;

                                        contact.Business2TelephoneNumber = business2phone;

                                        contact.BusinessAddressCity = businesscity;

                                        contact.BusinessAddressCountry = businesscountry;

                                        contact.BusinessAddressPostalCode = businesszipcode;

                                        contact.BusinessAddressState = businessstate;

                                        contact.BusinessAddressStreet = businessstreet;

                                        contact.BusinessFaxNumber = businessfax;

                                        contact.BusinessTelephoneNumber = businessphone;

                                        contact.CarTelephoneNumber = carphone;

                                        contact.Categories = categories;

                                        contact.Children = children;

                                        contact.CompanyName = company;

                                        contact.CompanyTelephoneNumber = companyphone;

                                        contact.Department = department;

                                        contact.Email1Address = email1;

                                        contact.Email2Address = email2;

                                        contact.Email3Address = email3;

                                        contact.FirstName = firstname;

                                        contact.Home2TelephoneNumber = homephone2;

                                        contact.HomeAddressCity = homecity;

                                        contact.HomeAddressCountry = homecountry;

                                        contact.HomeAddressPostalCode = homezipcode;

                                        contact.HomeAddressState = homestate;

                                        contact.HomeAddressStreet = homestreet;

                                        contact.HomeFaxNumber = homefax;

                                        contact.HomeTelephoneNumber = homephone;

                                        contact.IM1Address = im1;

                                        contact.IM2Address = im2;

                                        contact.IM3Address = im3;

                                        contact.JobTitle = jobtitle;

                                        contact.LastName = lastname;

                                        contact.Manager = manager;

                                        contact.MiddleName = middlename;

                                        contact.MobileTelephoneNumber = mobilephone;

                                        contact.Nickname = nickname;

                                        contact.OfficeLocation = officelocation;

                                        contact.OtherAddressCity = othercity;

                                        contact.OtherAddressCountry = othercountry;

                                        contact.OtherAddressPostalCode = otherzipcode;

                                        contact.OtherAddressState = otherstate;

                                        contact.OtherAddressStreet = otherstreet;

                                        contact.PagerNumber = pagernumber;

                                        contact.Spouse = spouse;

                                        contact.Title = title;

                                        if (webpage != "") contact.WebPage = new Uri(webpage);

                                        contact.Update();

                                        records[nr, 0] = contact.ItemId.ToString();
                                        records[nr, 1] = pimeroid;
                                        nr = nr + 1;
                                        i = 0;
                                        for (i = 0; i < findc.Length; i++)
                                        {
                                            if (findc[i].ToString() == id) { findc[i] = ""; break; }
                                        }
                                    }
                                    else
                                    {
                                        //no changes

                                        records[nr, 0] = id;
                                        // No write is needed. The contact is recorded with its
                                        // pimeroid and kept from removal.
                                        records[nr, 1] = pimeroid;
                                        nr = nr + 1;
                                        i = 0;
                                        for (i = 0; i < findc.Length; i++)
                                        {
                                            if (findc[i].ToString() == id) { findc[i] = ""; break; }
                                        }
                                    }
                                }
                                else
                                {
                                    //no changes

                                    records[nr, 0] = cont.ItemId.ToString();
                                    // The record uses cont.ItemId text, which equals id because
                                    // the lookup matched on it.
                                    records[nr, 1] = pimeroid;
                                    nr = nr + 1;
                                    i = 0;

                                    // Clearing the slot keeps this unchanged contact from being
                                    // removed.
                                    for (i = 0; i < findc.Length; i++)
                                    {
                                        if (findc[i].ToString() == id) { findc[i] = ""; break; }
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                }

            }

            i = 0;

            Microsoft.WindowsMobile.PocketOutlook.Contact contc;

            // Removal: contacts on the device that command.xml did not name are removed when
            // existsInHast returns true for their ID against the previous table.
            for (i = 0; i < findc.Length; i++)
            {
                // Cleared slots are skipped, so contacts touched in this run stay.
                if ((findc[i].ToString() != "") && (SimpleHash.existsInHast(hash, findc[i].ToString())))                
                {
                    contc = null;
                    // getContact returns null if the contact is already gone, and then nothing is
                    // removed.
                    contc = getContact(pca, findc[i].ToString());

                    if (contc != null)
                    {
                        // The removed contact no longer appears in the reply or in the new table.
                        pca.Remove(contc);
                    }
                }
            }

            // The count line for chash.txt is taken after the removals and matches the number of
            // lines written below.
            String values = pca.Count.ToString();

            // The same executable start as in UpdateAllTasks, here made before the reply loop.
            System.Diagnostics.Process.Start("\\Temp\\DalravikSyncRec.exe", "");

            string pimeroid2;

            pimeroid2 = "";

            String values4;

            // The reply uses the same content name as a plain contact download.
            values4 = "<xml content=\"downloadallcontacts\">\r\n";
            foreach (Microsoft.WindowsMobile.PocketOutlook.Contact contact in pca)
            {
                pimeroid2 = "";
                // Only the first nr rows are searched; contacts not touched in this run go out
                // with an empty pimeroid.
                for (i = 0; i < nr; i++)
                {
                    if (records[i, 0] == contact.ItemId.ToString())
                    {
                        pimeroid2 = records[i, 1];
                        break;
                    }
                }

                    

                // The webpage local is reused for the reply text; a null Uri becomes an empty
                // attribute.
                if (contact.WebPage != null)
                {
                    webpage = contact.WebPage.ToString();
                }
                else
                {
                    webpage = "";
                }

                // The attribute list matches process_DownloadAllContacts, with pimeroid filled
                // from records.
                values4 += "<item id=\"" + contact.ItemId + "\" pimeroid=\"" + pimeroid2 + "\" name=\"" + maskString(contact.AccountName) +
                "\" anniversary=\"" + contact.Anniversary.ToString(@"dd.MM.yyyy HH:mm:ss") +
                "\" birthday=\"" + contact.Birthday.ToString(@"dd.MM.yyyy HH:mm:ss") + "\" assistant=\"" + maskString(contact.AssistantName) + "\" assistantphone=\"" + maskString(contact.AssistantTelephoneNumber) +
                "\" body=\"" + maskString(contact.Body) + "\" business2phone=\"" + maskString(contact.Business2TelephoneNumber) + "\" businesscity=\"" + maskString(contact.BusinessAddressCity) + "\" businesscountry=\"" + maskString(contact.BusinessAddressCountry) + "\" businesszipcode=\"" + maskString(contact.BusinessAddressPostalCode) + "\" businessstate=\"" + maskString(contact.BusinessAddressState) + "\" businessstreet=\"" + maskString(contact.BusinessAddressStreet) + "\" businessfax=\"" + maskString(contact.BusinessFaxNumber) + "\" businessphone=\"" + maskString(contact.BusinessTelephoneNumber) + "\" carphone=\"" + maskString(contact.CarTelephoneNumber) + "\" categories=\"" + maskString(contact.Categories) + "\" children=\"" + maskString(contact.Children) + "\" company=\"" + maskString(contact.CompanyName) + "\" companyphone=\"" + maskString(contact.CompanyTelephoneNumber) + "\" department=\"" + maskString(contact.Department) + "\" email1=\"" + maskString(contact.Email1Address) + "\" email2=\"" + maskString(contact.Email2Address) + "\" email3=\"" + maskString(contact.Email3Address) + "\" firstname=\"" + maskString(contact.FirstName) + "\" homephone2=\"" + maskString(contact.Home2TelephoneNumber) + "\" homecity=\"" + maskString(contact.HomeAddressCity) + "\" homecountry=\"" + maskString(contact.HomeAddressCountry) + "\" homezipcode=\"" + maskString(contact.HomeAddressPostalCode) + "\" homestate=\"" + maskString(contact.HomeAddressState) + "\" homestreet=\"" + maskString(contact.HomeAddressStreet) + "\" homefax=\"" + maskString(contact.HomeFaxNumber) + "\" homephone=\"" + maskString(contact.HomeTelephoneNumber) + "\" im1=\"" + maskString(contact.IM1Address) + "\" im2=\"" + maskString(contact.IM2Address) + "\" im3=\"" + maskString(contact.IM3Address) + "\" jobtitle=\"" + maskString(contact.JobTitle) + "\" lastname=\"" + maskString(contact.LastName) + "\" manager=\"" + maskString(contact.Manager) + "\" middlename=\"" + maskString(contact.MiddleName) + "\" mobilephone=\"" + maskString(contact.MobileTelephoneNumber) + "\" nickname=\"" + maskString(contact.Nickname) + "\" officelocation=\"" + maskString(contact.OfficeLocation) + "\" othercity=\"" + maskString(contact.OtherAddressCity) + "\" othercountry=\"" + maskString(contact.OtherAddressCountry) + "\" otherzipcode=\"" + maskString(contact.OtherAddressPostalCode) + "\" otherstate=\"" + maskString(contact.OtherAddressState) + "\" otherstreet=\"" + maskString(contact.OtherAddressStreet) + "\" pagernumber=\"" + maskString(contact.PagerNumber) + "\" spouse=\"" + maskString(contact.Spouse) + "\" title=\"" + maskString(contact.Title) + "\" webpage=\"" + maskString(webpage) + "\" />\r\n";

                // The hash input joins the same text fields, in the same order, as the next run's
                // incoming-side check: AccountName first, WebPage last, and no dates.
                values += "\r\n" + contact.ItemId.ToString() + '~' + SimpleHash.ComputeHash(contact.AccountName + contact.AssistantName + contact.AssistantTelephoneNumber + contact.Body + contact.Business2TelephoneNumber + contact.BusinessAddressCity + contact.BusinessAddressCountry + contact.BusinessAddressPostalCode + contact.BusinessAddressState + contact.BusinessAddressStreet + contact.BusinessFaxNumber + contact.BusinessTelephoneNumber + contact.CarTelephoneNumber + contact.Categories + contact.Children + contact.CompanyName + contact.CompanyTelephoneNumber + contact.Department + contact.Email1Address + contact.Email2Address + contact.Email3Address + contact.FirstName + contact.Home2TelephoneNumber + contact.HomeAddressCity + contact.HomeAddressCountry + contact.HomeAddressPostalCode + contact.HomeAddressState + contact.HomeAddressStreet + contact.HomeFaxNumber + contact.HomeTelephoneNumber + contact.IM1Address + contact.IM2Address + contact.IM3Address + contact.JobTitle + contact.LastName + contact.Manager + contact.MiddleName + contact.MobileTelephoneNumber + contact.Nickname + contact.OfficeLocation + contact.OtherAddressCity + contact.OtherAddressCountry + contact.OtherAddressPostalCode + contact.OtherAddressState + contact.OtherAddressStreet + contact.PagerNumber + contact.Spouse + contact.Title + contact.WebPage, "MD5", null);
            }

            values4 += "</xml>";

            TextWriter tw6;
            // The reply is written before the hash file, as in the other update paths.
            tw6 = new StreamWriter(@"\temp\response.xml");
            tw6.Write(values4);
            tw6.Close();



            TextWriter tw;
            // This table is the one the next updateallcontacts run reads and deletes.
            tw = new StreamWriter(@"\temp\chash.txt");
            tw.Write(values);
            tw.Close();

            // The session is released only after both files are written.
            session.Dispose();
            session = null;

        }

        /// <summary>
        /// Escapes text for an XML attribute as numeric references: &amp; first, then the double
        /// quote, &lt;, &gt;, / and the backslash. Doing &amp; first keeps the later references
        /// from being escaped again, so "a&lt;b" becomes "a&amp;#60;b" and not "a&amp;#38;#60;b". A
        /// null argument throws NullReferenceException at the first Replace.
        /// </summary>
        static String maskString(String str)        
        {
            String strRet = "";

            strRet = str;
            // This has to stay the first replacement; moving it later would turn every earlier
            // reference into literal text after decoding.
            strRet = strRet.Replace("&", "&#38;");
            strRet = strRet.Replace("\"", "&#34;");
            strRet = strRet.Replace("<", "&#60;");
            strRet = strRet.Replace(">", "&#62;");
            // The slash and the backslash are escaped as well, and the XML parser decodes them
            // back on reading.
            strRet = strRet.Replace("/", "&#47;");
            strRet = strRet.Replace("\\", "&#92;");

            return strRet;
        }
        /// <summary>
        /// Returns its input unchanged. The XML reader has already turned numeric references back
        /// into characters, so text escaped by maskString arrives plain.
        /// </summary>
        static String unmaskString(String str)
        {
            String strRet = "";

            // Kept as the single point where incoming text is post-processed; the update paths
            // call it on every attribute value.
            strRet = str;

            return strRet;
        }

        /// <summary>
        /// Writes \Temp\nhash.xml listing files found in the subfolders of \My Documents, at any
        /// depth, with each path relative to that folder and its size in bytes. The old file is
        /// deleted first. The paths come from the static files/nrFiles pair that DirSearch fills.
        /// </summary>
        static void UpdateNotesHash()
        {
            TextWriter tw;

            // Deleting first means a failure during the scan leaves no nhash.xml instead of an
            // outdated one.
            if (File.Exists(@"\Temp\nhash.xml"))
            {
                File.Delete(@"\Temp\nhash.xml");
            }

            // The count is reset so DirSearch starts filling at index 0. The files array keeps
            // whatever size it had.
            nrFiles = 0;

            int i;

            for (i = 0; i < nrFiles; i++)
            {
                files[i] = "";
            }
            // DirSearch catches its own errors, so a scan that fails part-way still yields a file
            // with the paths found so far.
            DirSearch(@"\My Documents");

            // The root has no content attribute, and the first item follows it on the same line.
            String values = "<xml>";

            // Only the first nrFiles entries are read, because entries past that point may be
            // null.
            for (i = 0; i < nrFiles; i++)
            {
                FileInfo F = new FileInfo(files[i]);

                values += "<item name=\"" + maskString(files[i].Replace("\\My Documents\\", "")) + "\" size=\"" + F.Length + "\"  />\r\n";
            }

            values += "</xml>";

            // \temp and \Temp name the same folder. This file is written only after the whole list
            // has been built in memory.
            tw = new StreamWriter(@"\temp\nhash.xml");
            tw.Write(values);
            tw.Close();

        }    
    }

}
