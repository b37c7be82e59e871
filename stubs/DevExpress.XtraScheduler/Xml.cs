// Stand-in for DevExpress.XtraScheduler.Xml: RecurrenceInfo to and from its XML element
// <RecurrenceInfo Start=".." End=".." Id=".." Type=".." .../> (dates as MM/dd/yyyy HH:mm:ss).
using System;
using System.Globalization;
using System.Xml;

namespace DevExpress.XtraScheduler.Xml
{
    public class RecurrenceInfoXmlPersistenceHelper
    {
        const string DateFormat = "MM/dd/yyyy HH:mm:ss";
        readonly RecurrenceInfo info;

        public RecurrenceInfoXmlPersistenceHelper(RecurrenceInfo info, DateSavingType dateSavingType)
        {
            this.info = info;
        }

        public string ToXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement e = doc.CreateElement("RecurrenceInfo");
            e.SetAttribute("AllDay", info.AllDay ? "True" : "False");
            e.SetAttribute("DayNumber", info.DayNumber.ToString(CultureInfo.InvariantCulture));
            e.SetAttribute("End", info.End.ToString(DateFormat, CultureInfo.InvariantCulture));
            e.SetAttribute("Id", Convert.ToString(info.Id, CultureInfo.InvariantCulture));
            e.SetAttribute("Month", info.Month.ToString(CultureInfo.InvariantCulture));
            e.SetAttribute("OccurrenceCount", info.OccurrenceCount.ToString(CultureInfo.InvariantCulture));
            e.SetAttribute("Periodicity", info.Periodicity.ToString(CultureInfo.InvariantCulture));
            e.SetAttribute("Range", ((int)info.Range).ToString(CultureInfo.InvariantCulture));
            e.SetAttribute("Start", info.Start.ToString(DateFormat, CultureInfo.InvariantCulture));
            e.SetAttribute("WeekDays", ((int)info.WeekDays).ToString(CultureInfo.InvariantCulture));
            e.SetAttribute("WeekOfMonth", ((int)info.WeekOfMonth).ToString(CultureInfo.InvariantCulture));
            e.SetAttribute("Type", ((int)info.Type).ToString(CultureInfo.InvariantCulture));
            return e.OuterXml;
        }

        /// <summary>
        /// The RecurrenceInfo an XML element describes; null for empty or unreadable text.
        /// </summary>
        public static RecurrenceInfo ObjectFromXml(string xml, DateSavingType dateSavingType)
        {
            if (string.IsNullOrEmpty(xml))
                return null;
            XmlElement e;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                e = doc.DocumentElement;
            }
            catch (XmlException)
            {
                return null;
            }
            if (e == null || e.Name != "RecurrenceInfo")
                return null;
            RecurrenceInfo info = new RecurrenceInfo();
            string s;
            if ((s = e.GetAttribute("Id")) != "")
            {
                Guid g;
                info.Id = Guid.TryParse(s, out g) ? (object)g : s;
            }
            if ((s = e.GetAttribute("AllDay")) != "") info.AllDay = bool.Parse(s);
            if ((s = e.GetAttribute("Start")) != "") info.Start = ParseDate(s);
            if ((s = e.GetAttribute("End")) != "") info.End = ParseDate(s);
            if ((s = e.GetAttribute("Type")) != "") info.Type = (RecurrenceType)int.Parse(s);
            if ((s = e.GetAttribute("WeekDays")) != "") info.WeekDays = (WeekDays)int.Parse(s);
            if ((s = e.GetAttribute("Periodicity")) != "") info.Periodicity = int.Parse(s);
            if ((s = e.GetAttribute("WeekOfMonth")) != "") info.WeekOfMonth = (WeekOfMonth)int.Parse(s);
            if ((s = e.GetAttribute("DayNumber")) != "") info.DayNumber = int.Parse(s);
            if ((s = e.GetAttribute("Month")) != "") info.Month = int.Parse(s);
            if ((s = e.GetAttribute("Range")) != "") info.Range = (RecurrenceRange)int.Parse(s);
            if ((s = e.GetAttribute("OccurrenceCount")) != "") info.OccurrenceCount = int.Parse(s);
            return info;
        }

        static DateTime ParseDate(string s)
        {
            DateTime d;
            if (DateTime.TryParseExact(s, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return d;
            return DateTime.Parse(s, CultureInfo.InvariantCulture);
        }
    }
}
