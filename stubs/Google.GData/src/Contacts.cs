// Stand-in for Google.Contacts / Google.GData.Contacts (see GDataStore.cs): contact groups and
// contacts kept in the store; a contact belongs to the groups named in its GroupMembership.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Google.GData;
using Google.GData.Client;
using Google.GData.Contacts;
using Google.GData.Extensions;

namespace Google.GData.Contacts
{
    public class GroupMembership
    {
        public string HRef { get; set; }
    }

    public class Website
    {
        public string Href { get; set; }
    }

    public class ContactEntry
    {
        private List<Website> websites = new List<Website>();
        public string Birthday { get; set; }
        public List<Website> Websites { get { return websites; } }
    }
}

namespace Google.Contacts
{
    public class Group
    {
        public string Id { get; set; }
        public string Title { get; set; }
    }

    public class Contact
    {
        private Name name = new Name();
        private ContactEntry contactEntry = new ContactEntry();
        private List<Organization> organizations = new List<Organization>();
        private List<PhoneNumber> phonenumbers = new List<PhoneNumber>();
        private List<EMail> emails = new List<EMail>();
        private List<StructuredPostalAddress> postalAddresses = new List<StructuredPostalAddress>();
        private List<GroupMembership> groupMembership = new List<GroupMembership>();

        public string Id { get; set; }
        public Name Name { get { return name; } set { name = value; } }
        /// <summary>The contact's notes.</summary>
        public string Content { get; set; }
        public ContactEntry ContactEntry { get { return contactEntry; } }
        public List<Organization> Organizations { get { return organizations; } }
        public List<PhoneNumber> Phonenumbers { get { return phonenumbers; } }
        public List<EMail> Emails { get { return emails; } }
        public List<StructuredPostalAddress> PostalAddresses { get { return postalAddresses; } }
        public List<GroupMembership> GroupMembership { get { return groupMembership; } }

        internal XElement ToXml()
        {
            XElement x = new XElement("contact", new XAttribute("id", Id),
                new XAttribute("given", Name.GivenName ?? ""), new XAttribute("family", Name.FamilyName ?? ""),
                new XAttribute("content", Content ?? ""), new XAttribute("birthday", ContactEntry.Birthday ?? ""));
            foreach (Website w in ContactEntry.Websites)
                x.Add(new XElement("website", new XAttribute("href", w.Href ?? "")));
            foreach (Organization o in Organizations)
                x.Add(new XElement("organization", new XAttribute("name", o.Name ?? ""), new XAttribute("department", o.Department ?? ""), new XAttribute("title", o.Title ?? "")));
            foreach (PhoneNumber p in Phonenumbers)
                x.Add(new XElement("phone", new XAttribute("rel", p.Rel ?? ""), new XAttribute("value", p.Value ?? "")));
            foreach (EMail e in Emails)
                x.Add(new XElement("email", new XAttribute("rel", e.Rel ?? ""), new XAttribute("address", e.Address ?? "")));
            foreach (StructuredPostalAddress a in PostalAddresses)
                x.Add(new XElement("address", new XAttribute("rel", a.Rel ?? ""), new XAttribute("street", a.Street ?? ""),
                    new XAttribute("postcode", a.Postcode ?? ""), new XAttribute("city", a.City ?? ""), new XAttribute("country", a.Country ?? "")));
            foreach (GroupMembership g in GroupMembership)
                x.Add(new XElement("group", new XAttribute("href", g.HRef ?? "")));
            return x;
        }

        internal static Contact FromXml(XElement x)
        {
            Contact c = new Contact();
            c.Id = (string)x.Attribute("id");
            c.Name.GivenName = (string)x.Attribute("given");
            c.Name.FamilyName = (string)x.Attribute("family");
            c.Content = (string)x.Attribute("content");
            c.ContactEntry.Birthday = (string)x.Attribute("birthday");
            foreach (XElement e in x.Elements("website"))
                c.ContactEntry.Websites.Add(new Website { Href = (string)e.Attribute("href") });
            foreach (XElement e in x.Elements("organization"))
                c.Organizations.Add(new Organization { Name = (string)e.Attribute("name"), Department = (string)e.Attribute("department"), Title = (string)e.Attribute("title") });
            foreach (XElement e in x.Elements("phone"))
                c.Phonenumbers.Add(new PhoneNumber { Rel = (string)e.Attribute("rel"), Value = (string)e.Attribute("value") });
            foreach (XElement e in x.Elements("email"))
                c.Emails.Add(new EMail { Rel = (string)e.Attribute("rel"), Address = (string)e.Attribute("address") });
            foreach (XElement e in x.Elements("address"))
                c.PostalAddresses.Add(new StructuredPostalAddress { Rel = (string)e.Attribute("rel"), Street = (string)e.Attribute("street"),
                    Postcode = (string)e.Attribute("postcode"), City = (string)e.Attribute("city"), Country = (string)e.Attribute("country") });
            foreach (XElement e in x.Elements("group"))
                c.GroupMembership.Add(new GroupMembership { HRef = (string)e.Attribute("href") });
            return c;
        }
    }

    public class ContactsRequest
    {
        private readonly RequestSettings settings;

        public ContactsRequest(RequestSettings settings)
        {
            this.settings = settings;
        }

        private T Use<T>(bool save, Func<XElement, T> work)
        {
            return GDataStore.Use(settings.User, settings.Password, save, work);
        }

        public Feed<Group> GetGroups()
        {
            return Use(false, account => new Feed<Group>(account.Elements("group")
                .Select(g => new Group { Id = (string)g.Attribute("id"), Title = (string)g.Attribute("title") }).ToList()));
        }

        public Feed<Contact> GetContacts()
        {
            return Use(false, account => new Feed<Contact>(account.Elements("contact").Select(Contact.FromXml).ToList()));
        }

        /// <summary>
        /// The feedUri argument is ignored here, while the library posts the entry to that feed.
        /// The entry passed in gets the new Id itself, and the caller receives a separate copy
        /// parsed back from the stored XML.
        /// </summary>
        public T Insert<T>(Uri feedUri, T entry) where T : Contact
        {
            return (T)Use(true, account =>
            {
                entry.Id = GDataStore.NewId();
                XElement x = entry.ToXml();
                account.Add(x);
                return Contact.FromXml(x);
            });
        }

        /// <summary>
        /// Update here overwrites the stored contact with no ETag check and returns the same object
        /// it was given. The library sends the entry to the service, gets a precondition error for
        /// a stale entry, and returns the entry the service answers with.
        /// </summary>
        public T Update<T>(T entry) where T : Contact
        {
            return Use(true, account =>
            {
                Find(account, entry.Id).ReplaceWith(entry.ToXml());
                return entry;
            });
        }

        public void Delete<T>(T entry) where T : Contact
        {
            Use(true, account =>
            {
                XElement x = Find(account, entry.Id);
                x.Remove();
                return x;
            });
        }

        private static XElement Find(XElement account, string id)
        {
            XElement x = account.Elements("contact").FirstOrDefault(c => (string)c.Attribute("id") == id);
            if (x == null)
                throw new GDataRequestException("Execution of request failed: 404 Not Found (contact " + id + ")");
            return x;
        }
    }
}
