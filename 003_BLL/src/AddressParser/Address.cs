namespace AddressParser
{
    /// <summary>
    /// The parts AddressParser found in an address block.
    /// </summary>
    public class Address
    {
        public AddressParser.Formats Format;
        public string Company;
        public string Address1;
        public string PoBox;
        public string Zip;
        public string City;
        public string State;
        public string Country;
        public string Tel;
        public string Fax;
        public string Email;
        public string Website;
    }
}
