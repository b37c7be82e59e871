using System;
using System.Data;

namespace DalveLia
{
    /// <summary>
    /// One contact of the contact list, from a row of GetContactsByRange (OID, Salutation,
    /// Lastname, Firstname, Picture).
    /// </summary>
    class ListViewContactObject : ListViewObjectSuper
    {
        private string oid;

        public string Oid
        {
            get { return oid; }
            set { oid = value; }
        }
        private string salutation;

        public string Salutation
        {
            get { return salutation; }
            set { salutation = value; }
        }
        private string lastName;

        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }
        private string firstName;

        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        /// <summary>
        /// Builds a contact item from a row; returns null and logs when a column is missing.
        /// </summary>
        public static ListViewContactObject ListViewContactObjectFromDataRow(DataRow dataRow)
        {
            try
            {
                ListViewContactObject listViewContactObject = new ListViewContactObject();
                listViewContactObject.oid = dataRow["OID"].ToString();
                listViewContactObject.salutation = dataRow["Salutation"].ToString();
                listViewContactObject.lastName = dataRow["Lastname"].ToString();
                listViewContactObject.firstName = dataRow["Firstname"].ToString();
                return listViewContactObject;
            }
            catch (Exception e)
            {
                BLL.Trace.Tracer.WriteLine(e.ToString(), 0);
                return null;
            }
        }
    }
}
