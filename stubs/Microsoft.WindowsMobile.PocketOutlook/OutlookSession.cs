// Stand-in for the Windows Mobile Pocket Outlook library (Microsoft.WindowsMobile.PocketOutlook),
// a part of the device that this machine lacks. OutlookSession opens the device's appointments,
// tasks and contacts, kept in one file in the device's \Temp folder (\Temp\pim.xml; under
// MONO_IOMAP=all that is /Temp/pim.xml on this machine). Update() and Remove() write the file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    /// <summary>
    /// Builds the three folders and then, if the store file exists, reads every item back from it
    /// along with the last id handed out. Item properties are written and read by reflection as XML
    /// attributes, so only string, Uri and value-type properties are kept between sessions.
    /// </summary>
    public class OutlookSession : IDisposable
    {
        public const string StorePath = "\\Temp\\pim.xml";
        private int lastItemId;

        public AppointmentFolder Appointments { get; private set; }
        public TaskFolder Tasks { get; private set; }
        public ContactFolder Contacts { get; private set; }

        public OutlookSession()
        {
            Appointments = new AppointmentFolder { Items = new AppointmentCollection(this) };
            Tasks = new TaskFolder { Items = new TaskCollection(this) };
            Contacts = new ContactFolder { Items = new ContactCollection(this) };
            if (!File.Exists(StorePath))
                return;
            XElement root = XDocument.Load(StorePath).Root;
            lastItemId = (int)root.Attribute("lastid");
            foreach (XElement e in root.Elements())
            {
                PimItem item = e.Name == "Appointment" ? Appointments.Items.AddNew()
                    : e.Name == "Task" ? (PimItem)Tasks.Items.AddNew() : Contacts.Items.AddNew();
                Read(item, e);
                XElement p = e.Element("RecurrencePattern");
                if (p != null)
                {
                    Read(((Appointment)item).RecurrencePattern, p);
                    ((Appointment)item).RecurrencePattern.NoEndDate = (bool)p.Attribute("NoEndDate");
                }
            }
        }

        internal int NextItemId() { return ++lastItemId; }

        /// <summary>Writes every stored item (those with an id) to the store file.</summary>
        internal void Save()
        {
            XElement root = new XElement("pim", new XAttribute("lastid", lastItemId));
            foreach (IList list in new IList[] { Appointments.Items.items, Tasks.Items.items, Contacts.Items.items })
                foreach (PimItem item in list)
                {
                    if (item.ItemId == 0)
                        continue;
                    XElement e = Write(item);
                    Appointment a = item as Appointment;
                    if (a != null && a.IsRecurring)
                        e.Add(Write(a.RecurrencePattern));
                    root.Add(e);
                }
            new XDocument(root).Save(StorePath);
        }

        /// <summary>
        /// This is empty here because the stub holds no connection to a device store that would
        /// need releasing.
        /// </summary>
        public void Dispose() { }

        private static XElement Write(object o)
        {
            XElement e = new XElement(o.GetType().Name);
            foreach (PropertyInfo p in o.GetType().GetProperties())
            {
                object v = p.GetValue(o, null);
                if (v == null || !(v is string || v is Uri || v.GetType().IsValueType))
                    continue;
                e.Add(new XAttribute(p.Name, v is DateTime ? ((DateTime)v).ToString("s") : Convert.ToString(v, CultureInfo.InvariantCulture)));
            }
            return e;
        }

        private static void Read(object o, XElement e)
        {
            foreach (XAttribute a in e.Attributes())
            {
                PropertyInfo p = o.GetType().GetProperty(a.Name.LocalName);
                MethodInfo set = p == null ? null : p.GetSetMethod(true);
                if (set == null)
                    continue;
                Type t = p.PropertyType;
                object v = t == typeof(string) ? a.Value
                    : t == typeof(Uri) ? new Uri(a.Value)
                    : t.IsEnum ? Enum.Parse(t, a.Value)
                    : t == typeof(DateTime) ? DateTime.ParseExact(a.Value, "s", CultureInfo.InvariantCulture)
                    : Convert.ChangeType(a.Value, t, CultureInfo.InvariantCulture);
                set.Invoke(o, new object[] { v });
            }
        }
    }

    public class AppointmentFolder { public AppointmentCollection Items { get; internal set; } }
    public class TaskFolder { public TaskCollection Items { get; internal set; } }
    public class ContactFolder { public ContactCollection Items { get; internal set; } }

    public abstract class PimItemCollection<T> : IEnumerable where T : PimItem, new()
    {
        private readonly OutlookSession session;
        internal readonly List<T> items = new List<T>();

        internal PimItemCollection(OutlookSession session) { this.session = session; }

        public int Count { get { return items.Count; } }
        public T this[int index] { get { return items[index]; } }

        /// <summary>A new item; it is stored (and gets its id) by its Update().</summary>
        public T AddNew()
        {
            T item = new T();
            item.session = session;
            items.Add(item);
            return item;
        }

        public void Remove(T item)
        {
            items.Remove(item);
            session.Save();
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class AppointmentCollection : PimItemCollection<Appointment> { internal AppointmentCollection(OutlookSession s) : base(s) { } }
    public class TaskCollection : PimItemCollection<Task> { internal TaskCollection(OutlookSession s) : base(s) { } }
    public class ContactCollection : PimItemCollection<Contact> { internal ContactCollection(OutlookSession s) : base(s) { } }
}
