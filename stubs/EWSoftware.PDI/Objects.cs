// Stand-in for EWSoftware.PDI.Objects: VCard, VCalendar and VEvent, written as vCard 2.1/3.0 and
// vCalendar 1.0/iCalendar 2.0 text by ToString().
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EWSoftware.PDI.Properties;

namespace EWSoftware.PDI.Objects
{
    public abstract class CalendarObject
    {
        public CustomPropertyCollection CustomProperties { get; } = new CustomPropertyCollection();
    }

    public class VCard
    {
        public VCard() { Version = SpecificationVersions.vCard21; }

        public SpecificationVersions Version { get; set; }
        public CustomPropertyCollection CustomProperties { get; } = new CustomPropertyCollection();
        public TitleProperty Title { get; } = new TitleProperty();
        public NameProperty Name { get; } = new NameProperty();
        public TelephonePropertyCollection Telephones { get; } = new TelephonePropertyCollection();
        public AddressPropertyCollection Addresses { get; } = new AddressPropertyCollection();
        public OrganizationProperty Organization { get; } = new OrganizationProperty();
        public EMailPropertyCollection EMailAddresses { get; } = new EMailPropertyCollection();
        public BirthDateProperty BirthDate { get; } = new BirthDateProperty();
        public UrlProperty Url { get; } = new UrlProperty();
        public NotePropertyCollection Notes { get; } = new NotePropertyCollection();

        static readonly KeyValuePair<PhoneTypes, string>[] phoneNames = {
            new KeyValuePair<PhoneTypes, string>(PhoneTypes.TypeHome, "HOME"), new KeyValuePair<PhoneTypes, string>(PhoneTypes.TypeWork, "WORK"),
            new KeyValuePair<PhoneTypes, string>(PhoneTypes.TypeVoice, "VOICE"), new KeyValuePair<PhoneTypes, string>(PhoneTypes.TypeFax, "FAX"),
            new KeyValuePair<PhoneTypes, string>(PhoneTypes.TypeCell, "CELL"), new KeyValuePair<PhoneTypes, string>(PhoneTypes.TypePager, "PAGER"),
            new KeyValuePair<PhoneTypes, string>(PhoneTypes.TypeCar, "CAR"), new KeyValuePair<PhoneTypes, string>(PhoneTypes.TypeMessage, "MSG"),
            new KeyValuePair<PhoneTypes, string>(PhoneTypes.TypePreferred, "PREF"), new KeyValuePair<PhoneTypes, string>(PhoneTypes.TypeVideo, "VIDEO"),
            new KeyValuePair<PhoneTypes, string>(PhoneTypes.TypeBBS, "BBS"), new KeyValuePair<PhoneTypes, string>(PhoneTypes.TypeModem, "MODEM"),
            new KeyValuePair<PhoneTypes, string>(PhoneTypes.TypeISDN, "ISDN"), new KeyValuePair<PhoneTypes, string>(PhoneTypes.TypePCS, "PCS") };

        static readonly KeyValuePair<AddressTypes, string>[] addressNames = {
            new KeyValuePair<AddressTypes, string>(AddressTypes.Domestic, "DOM"), new KeyValuePair<AddressTypes, string>(AddressTypes.International, "INTL"),
            new KeyValuePair<AddressTypes, string>(AddressTypes.Postal, "POSTAL"), new KeyValuePair<AddressTypes, string>(AddressTypes.Parcel, "PARCEL"),
            new KeyValuePair<AddressTypes, string>(AddressTypes.Home, "HOME"), new KeyValuePair<AddressTypes, string>(AddressTypes.Work, "WORK"),
            new KeyValuePair<AddressTypes, string>(AddressTypes.Preferred, "PREF") };

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            ContentLine.Write(sb, "BEGIN", "VCARD");
            ContentLine.Write(sb, "VERSION", Version == SpecificationVersions.vCard30 ? "3.0" : "2.1");
            ContentLine.Write(sb, "N", string.Join(";", Esc(Name.FamilyName), Esc(Name.GivenName), Esc(Name.AdditionalNames), Esc(Name.NamePrefix), Esc(Name.NameSuffix)));
            string fn = string.Join(" ", new[] { Name.NamePrefix, Name.GivenName, Name.AdditionalNames, Name.FamilyName, Name.NameSuffix }
                .Where(s => !string.IsNullOrEmpty(s)));
            ContentLine.Write(sb, "FN", Esc(fn));
            if (!string.IsNullOrEmpty(Title.Value)) ContentLine.Write(sb, "TITLE", Esc(Title.Value));
            // Phone and e-mail types are written as bare 2.1-style parameters (TEL;HOME;VOICE,
            // EMAIL;INTERNET) even when Version is vCard30, unlike the real PDI library, which
            // writes the TYPE= form that vCard 3.0 calls for.
            foreach (TelephoneProperty t in Telephones)
                if (!string.IsNullOrEmpty(t.Value))
                    ContentLine.Write(sb, "TEL" + Flags((int)t.PhoneTypes, phoneNames), Esc(t.Value));
            foreach (AddressProperty a in Addresses)
                ContentLine.Write(sb, "ADR" + Flags((int)a.AddressTypes, addressNames), string.Join(";", Esc(a.POBox), Esc(a.ExtendedAddress),
                    Esc(a.StreetAddress), Esc(a.Locality), Esc(a.Region), Esc(a.PostalCode), Esc(a.Country)));
            if (!string.IsNullOrEmpty(Organization.Name) || !string.IsNullOrEmpty(Organization.UnitsString))
                ContentLine.Write(sb, "ORG", Esc(Organization.Name) + ";" + Esc(Organization.UnitsString).Replace("\\;", ";"));
            foreach (EMailProperty e in EMailAddresses)
                if (!string.IsNullOrEmpty(e.Value))
                    ContentLine.Write(sb, "EMAIL;INTERNET", Esc(e.Value));
            if (BirthDate.DateTimeValue != DateTime.MinValue)
                ContentLine.Write(sb, "BDAY", BirthDate.DateTimeValue.ToString("yyyy-MM-dd"));
            if (!string.IsNullOrEmpty(Url.Value)) ContentLine.Write(sb, "URL", Url.Value);
            foreach (NoteProperty n in Notes)
                if (!string.IsNullOrEmpty(n.Value))
                    ContentLine.Write(sb, "NOTE", Esc(n.Value));
            foreach (CustomProperty c in CustomProperties)
                ContentLine.Write(sb, c.Tag, Esc(c.Value));
            ContentLine.Write(sb, "END", "VCARD");
            return sb.ToString();
        }

        internal void Read(List<ContentLine> lines)
        {
            foreach (ContentLine l in lines)
            {
                switch (l.Name)
                {
                    case "BEGIN": case "END": case "FN": break;
                    case "VERSION": Version = l.Value.Trim() == "3.0" ? SpecificationVersions.vCard30 : SpecificationVersions.vCard21; break;
                    case "N":
                        string[] n = ContentLine.Split(l.Value, ';', 5);
                        Name.FamilyName = n[0]; Name.GivenName = n[1]; Name.AdditionalNames = n[2]; Name.NamePrefix = n[3]; Name.NameSuffix = n[4];
                        break;
                    case "TITLE": Title.Value = ContentLine.Unescape(l.Value); break;
                    case "TEL":
                        PhoneTypes pt = PhoneTypes.None;
                        foreach (KeyValuePair<PhoneTypes, string> kv in phoneNames)
                            if (l.Has(kv.Value)) pt |= kv.Key;
                        Telephones.Add(pt, ContentLine.Unescape(l.Value));
                        break;
                    case "ADR":
                        AddressProperty a = new AddressProperty();
                        foreach (KeyValuePair<AddressTypes, string> kv in addressNames)
                            if (l.Has(kv.Value)) a.AddressTypes |= kv.Key;
                        string[] p = ContentLine.Split(l.Value, ';', 7);
                        a.POBox = p[0]; a.ExtendedAddress = p[1]; a.StreetAddress = p[2]; a.Locality = p[3]; a.Region = p[4]; a.PostalCode = p[5]; a.Country = p[6];
                        Addresses.Add(a);
                        break;
                    case "ORG":
                        int semi = l.Value.IndexOf(';');
                        Organization.Name = ContentLine.Unescape(semi < 0 ? l.Value : l.Value.Substring(0, semi));
                        Organization.UnitsString = semi < 0 ? "" : ContentLine.Unescape(l.Value.Substring(semi + 1));
                        break;
                    case "EMAIL": EMailAddresses.Add(ContentLine.Unescape(l.Value)); break;
                    case "BDAY": BirthDate.DateTimeValue = ContentLine.ParseDate(l.Value); break;
                    case "URL": Url.Value = l.Value; break;
                    case "NOTE": Notes.Add(ContentLine.Unescape(l.Value)); break;
                    default: CustomProperties.Add(l.Name, ContentLine.Unescape(l.Value)); break;
                }
            }
        }

        static string Esc(string s) { return ContentLine.Escape(s); }

        static string Flags<T>(int value, KeyValuePair<T, string>[] names)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<T, string> kv in names)
            {
                int bit = Convert.ToInt32(kv.Key);
                if ((value & bit) == bit) sb.Append(';').Append(kv.Value);
            }
            return sb.ToString();
        }
    }

    public class VEvent : CalendarObject
    {
        public UniqueIdProperty UniqueId { get; } = new UniqueIdProperty();
        public CreatedProperty DateCreated { get; } = new CreatedProperty();
        public LastModifiedProperty LastModified { get; } = new LastModifiedProperty();
        public StartDateProperty StartDateTime { get; } = new StartDateProperty();
        public EndDateProperty EndDateTime { get; } = new EndDateProperty();
        /// <summary>
        /// Duration is never written by Write, and Read never fills it, because a DURATION line
        /// falls through to CustomProperties; the real PDI library reads and writes the DURATION
        /// property.
        /// </summary>
        public DurationProperty Duration { get; } = new DurationProperty();
        public SummaryProperty Summary { get; } = new SummaryProperty();
        public LocationProperty Location { get; } = new LocationProperty();
        public DescriptionProperty Description { get; } = new DescriptionProperty();
        public StatusProperty Status { get; } = new StatusProperty();
        public RRulePropertyCollection RecurrenceRules { get; } = new RRulePropertyCollection();
        public RecurrenceIdProperty RecurrenceId { get; } = new RecurrenceIdProperty();

        internal void Write(StringBuilder sb, SpecificationVersions version)
        {
            ContentLine.Write(sb, "BEGIN", "VEVENT");
            if (!string.IsNullOrEmpty(UniqueId.Value)) ContentLine.Write(sb, "UID", UniqueId.Value);
            Date(sb, version == SpecificationVersions.iCalendar20 ? "CREATED" : "DCREATED", DateCreated);
            Date(sb, "LAST-MODIFIED", LastModified);
            Date(sb, "DTSTART", StartDateTime);
            Date(sb, "DTEND", EndDateTime);
            Date(sb, "RECURRENCE-ID", RecurrenceId);
            if (!string.IsNullOrEmpty(Summary.Value)) ContentLine.Write(sb, "SUMMARY", ContentLine.Escape(Summary.Value));
            if (!string.IsNullOrEmpty(Location.Value)) ContentLine.Write(sb, "LOCATION", ContentLine.Escape(Location.Value));
            if (!string.IsNullOrEmpty(Description.Value)) ContentLine.Write(sb, "DESCRIPTION", ContentLine.Escape(Description.Value));
            if (Status.StatusValue != StatusValue.None)
                ContentLine.Write(sb, "STATUS", Status.StatusValue == StatusValue.NeedsAction ? (version == SpecificationVersions.vCalendar10 ? "NEEDS ACTION" : "NEEDS-ACTION")
                    : Status.StatusValue == StatusValue.InProcess ? "IN-PROCESS" : Status.StatusValue.ToString().ToUpperInvariant());
            foreach (RRuleProperty r in RecurrenceRules)
                ContentLine.Write(sb, "RRULE", r.Value);
            foreach (CustomProperty c in CustomProperties)
                ContentLine.Write(sb, c.Tag, ContentLine.Escape(c.Value));
            ContentLine.Write(sb, "END", "VEVENT");
        }

        static void Date(StringBuilder sb, string name, BaseDateTimeProperty p)
        {
            if (p.DateTimeValue != DateTime.MinValue)
                ContentLine.Write(sb, name, ContentLine.FormatDate(p.DateTimeValue));
        }

        internal void Read(ContentLine l)
        {
            switch (l.Name)
            {
                case "UID": UniqueId.Value = l.Value; break;
                case "DCREATED": case "CREATED": DateCreated.DateTimeValue = ContentLine.ParseDate(l.Value); break;
                case "LAST-MODIFIED": LastModified.DateTimeValue = ContentLine.ParseDate(l.Value); break;
                // A TZID parameter on DTSTART, DTEND or RECURRENCE-ID is not looked at, so a zoned
                // time is kept as a plain local time; the real PDI date properties keep the time
                // zone id with the value.
                case "DTSTART": StartDateTime.DateTimeValue = ContentLine.ParseDate(l.Value); break;
                case "DTEND": EndDateTime.DateTimeValue = ContentLine.ParseDate(l.Value); break;
                case "RECURRENCE-ID": RecurrenceId.DateTimeValue = ContentLine.ParseDate(l.Value); break;
                case "SUMMARY": Summary.Value = ContentLine.Unescape(l.Value); break;
                case "LOCATION": Location.Value = ContentLine.Unescape(l.Value); break;
                case "DESCRIPTION": Description.Value = ContentLine.Unescape(l.Value); break;
                case "STATUS":
                    string s = l.Value.Replace(" ", "").Replace("-", "");
                    foreach (StatusValue v in Enum.GetValues(typeof(StatusValue)))
                        if (string.Equals(v.ToString(), s, StringComparison.OrdinalIgnoreCase))
                            Status.StatusValue = v;
                    break;
                case "RRULE":
                    RRuleProperty r = new RRuleProperty();
                    r.Value = l.Value;
                    RecurrenceRules.Add(r);
                    break;
                default: CustomProperties.Add(l.Name, ContentLine.Unescape(l.Value)); break;
            }
        }
    }

    public class VEventCollection : List<VEvent> { }

    public class VCalendar
    {
        public VCalendar() { Version = SpecificationVersions.iCalendar20; }

        public SpecificationVersions Version { get; set; }
        public CustomPropertyCollection CustomProperties { get; } = new CustomPropertyCollection();
        public VEventCollection Events { get; } = new VEventCollection();

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            ContentLine.Write(sb, "BEGIN", "VCALENDAR");
            ContentLine.Write(sb, "VERSION", Version == SpecificationVersions.vCalendar10 ? "1.0" : "2.0");
            foreach (CustomProperty c in CustomProperties)
                ContentLine.Write(sb, c.Tag, ContentLine.Escape(c.Value));
            foreach (VEvent e in Events)
                e.Write(sb, Version);
            ContentLine.Write(sb, "END", "VCALENDAR");
            return sb.ToString();
        }

        internal void Read(List<ContentLine> lines)
        {
            VEvent current = null;
            int depth = 0;
            // Only VEVENT blocks are turned into objects here, unlike the real PDI library, which
            // also parses VTODO, VJOURNAL, VFREEBUSY, VTIMEZONE and VALARM. Lines of a VTODO or
            // VTIMEZONE sit at depth 2 with no current event, so they are dropped. The lines of a
            // VALARM inside an event, TRIGGER for example, are read into that event as custom
            // properties, because its BEGIN and END only change depth.
            foreach (ContentLine l in lines)
            {
                if (l.Name == "BEGIN")
                {
                    depth++;
                    if (l.Value.Trim().ToUpperInvariant() == "VEVENT") current = new VEvent();
                }
                else if (l.Name == "END")
                {
                    depth--;
                    if (l.Value.Trim().ToUpperInvariant() == "VEVENT" && current != null) { Events.Add(current); current = null; }
                }
                else if (current != null)
                    current.Read(l);
                else if (depth == 1 && l.Name == "VERSION")
                    Version = l.Value.Trim() == "1.0" ? SpecificationVersions.vCalendar10 : SpecificationVersions.iCalendar20;
                else if (depth == 1 && l.Name != "PRODID" && l.Name != "CALSCALE" && l.Name != "METHOD")
                    CustomProperties.Add(l.Name, ContentLine.Unescape(l.Value));
            }
        }
    }
}
