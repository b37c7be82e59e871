/*
 * Holds an email address with an optional display name. ToString returns only the address, so the
 * name never appears where the contact is shown as text.
 */
namespace EmailModule{
    using System;
    [Serializable]
    public class EmailContact {
        public string Address { get; set; }
        public string Name { get; set; }
        public EmailContact(string address) {
            Address = address;
        }
        public EmailContact(string address, string name) {
            Address = address;
            Name = name;
        }
        public override string ToString() {
            return Address;
        }
    }
}
