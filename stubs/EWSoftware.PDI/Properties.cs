// Stand-in for EWSoftware.PDI.Properties: the typed properties of vCards and calendar objects.
using System;
using System.Collections.Generic;

namespace EWSoftware.PDI.Properties
{
    public class CustomProperty
    {
        public CustomProperty(string tag, string value) { Tag = tag; Value = value; }
        public string Tag { get; set; }
        public string Value { get; set; }
    }

    public class CustomPropertyCollection : List<CustomProperty>
    {
        public void Add(string tag, string value) { Add(new CustomProperty(tag, value ?? "")); }

        /// <summary>
        /// The first property with this tag (case-insensitive); null if none.
        /// </summary>
        public CustomProperty this[string tag]
        {
            get { return Find(p => string.Equals(p.Tag, tag, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class ValueProperty
    {
        public string Value { get; set; }
        public override string ToString() { return Value; }
    }

    public class TitleProperty : ValueProperty { }
    public class UrlProperty : ValueProperty { }
    public class NoteProperty : ValueProperty { }
    public class SummaryProperty : ValueProperty { }
    public class DescriptionProperty : ValueProperty { }
    public class LocationProperty : ValueProperty { }

    public class RRuleProperty : ValueProperty { }

    public class UniqueIdProperty : ValueProperty
    {
        public void AssignNewId(bool useGuid) { Value = Guid.NewGuid().ToString(); }
    }

    public class NameProperty
    {
        public string FamilyName { get; set; }
        public string GivenName { get; set; }
        public string AdditionalNames { get; set; }
        public string NamePrefix { get; set; }
        public string NameSuffix { get; set; }
    }

    public class OrganizationProperty
    {
        public string Name { get; set; }
        /// <summary>
        /// The organisational units, separated by semicolons.
        /// </summary>
        public string UnitsString { get; set; }
    }

    public class TelephoneProperty : ValueProperty
    {
        public PhoneTypes PhoneTypes { get; set; }
    }

    public class TelephonePropertyCollection : List<TelephoneProperty>
    {
        public void Add(PhoneTypes types, string number)
        {
            TelephoneProperty p = new TelephoneProperty();
            p.PhoneTypes = types;
            p.Value = number;
            Add(p);
        }
    }

    public class EMailProperty : ValueProperty { }

    public class EMailPropertyCollection : List<EMailProperty>
    {
        public void Add(string address)
        {
            EMailProperty p = new EMailProperty();
            p.Value = address;
            Add(p);
        }
    }

    public class NotePropertyCollection : List<NoteProperty>
    {
        public void Add(string text)
        {
            NoteProperty p = new NoteProperty();
            p.Value = text;
            Add(p);
        }
    }

    public class AddressProperty
    {
        public AddressTypes AddressTypes { get; set; }
        public string POBox { get; set; }
        public string ExtendedAddress { get; set; }
        public string StreetAddress { get; set; }
        public string Locality { get; set; }
        public string Region { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
    }

    public class AddressPropertyCollection : List<AddressProperty> { }

    public class BaseDateTimeProperty
    {
        /// <summary>
        /// The date (local time); DateTime.MinValue when not set.
        /// </summary>
        public DateTime DateTimeValue { get; set; }
        /// <summary>
        /// TimeZoneDateTime is only another name for DateTimeValue in this stub, with no time zone
        /// conversion, unlike the library, where it gives the value in the property's own time zone
        /// rather than in local time.
        /// </summary>
        public DateTime TimeZoneDateTime { get { return DateTimeValue; } set { DateTimeValue = value; } }
    }

    public class BirthDateProperty : BaseDateTimeProperty { }
    public class StartDateProperty : BaseDateTimeProperty { }
    public class EndDateProperty : BaseDateTimeProperty { }
    public class CreatedProperty : BaseDateTimeProperty { }
    public class LastModifiedProperty : BaseDateTimeProperty { }
    public class RecurrenceIdProperty : BaseDateTimeProperty { }

    public class DurationProperty
    {
        public Duration DurationValue { get; set; }
    }

    public enum StatusValue
    {
        None, Accepted, Cancelled, Completed, Confirmed, Declined, Delegated, Draft, Final, InProcess,
        NeedsAction, Sent, Tentative
    }

    public class StatusProperty
    {
        public StatusValue StatusValue { get; set; }
    }

    public class RRulePropertyCollection : List<RRuleProperty> { }
}
