/*
 * Keeps a list of known email contacts and saves the whole object to one file with
 * BinaryFormatter. Load either reads that file back or, when there is no file, builds an empty
 * list tied to the given path. Save writes to the stored path, so an instance must come from Load
 * before Save is called. The address-based overloads of Contains and Add, and GetMatching, handle
 * lookups by address string, while the IList members let the list act as a non-generic collection.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;

namespace EmailModule
{
    [Serializable]
    public class EmailContactList : IList
    {
        /// <summary>
        /// Backing store. It is set either by deserialization or by Load's fallback, so it is null
        /// on an instance built any other way.
        /// </summary>
        List<EmailContact> contactList;
        /// <summary>
        /// Target of Save. It is serialized with the contacts, so a restored list keeps the path it
        /// had when saved, not the path passed to Load.
        /// </summary>
        string path;
        internal static EmailContactList Load(string path)
        {
            EmailContactList emailList = null;
            try
            {
                // A missing file is not an error: emailList stays null and the fallback below
                // creates an empty list.
                if (File.Exists(path))
                {
                    System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    Stream readStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                    emailList = (EmailContactList)formatter.Deserialize(readStream);
                    readStream.Close();
                }
            }
            catch (Exception x)
            {
                // Any open or deserialize failure is logged and passed to the caller, so Load
                // never returns a half-read list.
                BLL.Trace.Tracer.WriteLine("EmailContactList_Load(): " + x.ToString(), BLL.Trace.Tracer.MessageTypes.ERROR);
                throw x;
            }
            if (emailList == null)
            {
                emailList = new EmailContactList();
                emailList.path = path;
                emailList.contactList = new List<EmailContact>();
            }
            return emailList;
        }
        internal void Save()
        {
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // FileMode.Create truncates an existing file, so each save replaces the previous
            // contents completely.
            Stream writeStream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
            formatter.Serialize(writeStream, this);
            writeStream.Close();
        }
        internal List<EmailContact> GetMatching(string beginning)
        {
            List<EmailContact> result = new List<EmailContact>();
            foreach (EmailContact e in contactList)
            {
                // Case-insensitive prefix match: "Jo" matches any address starting with "jo" or
                // "JO". An empty beginning matches every contact.
                if (e.Address.ToUpper().StartsWith(beginning.ToUpper()))
                {
                    result.Add(e);
                }
            }
            return result;
        }
        internal bool Contains(string addressString)
        {
            foreach (EmailContact e in contactList)
            {
                // Exact, case-sensitive comparison, unlike GetMatching. Add(string) does not call
                // this, so callers that want unique addresses check here first.
                if (e.Address == addressString)
                {
                    return true;
                }
            }
            return false;
        }
        internal void Add(string word)
        {
            // Strings rejected by Utility.IsValidEmail are dropped without any signal to the
            // caller.
            if (!Utility.IsValidEmail(word))
            {
                return;
            }
            contactList.Add(new EmailContact(word));
        }
        public int Add(object value)
        {
            // Casts, so a value that is not an EmailContact throws InvalidCastException. The
            // return value is always 0, whatever position the item takes.
            contactList.Add((EmailContact)value);
            return 0;
        }

        public void Clear()
        {
            contactList.Clear();
        }

        public bool Contains(object value)
        {
            // Uses the list's default equality for EmailContact, not the address comparison of
            // Contains(string).
            return contactList.Contains((EmailContact)value);
        }

        public int IndexOf(object value)
        {
            return contactList.IndexOf((EmailContact)value);
        }

        public void Insert(int index, object value)
        {
            throw new NotImplementedException();
        }

        public bool IsFixedSize
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsReadOnly
        {
            get { throw new NotImplementedException(); }
        }

        public void Remove(object value)
        {
            throw new NotImplementedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotImplementedException();
        }

        public object this[int index]
        {
            get
            {
                return contactList[index];
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public void CopyTo(Array array, int index)
        {
            throw new NotImplementedException();
        }

        public int Count
        {
            get { return contactList.Count; }
        }

        public bool IsSynchronized
        {
            get { throw new NotImplementedException(); }
        }

        public object SyncRoot
        {
            get { throw new NotImplementedException(); }
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates the live backing list, so adding or clearing contacts during a foreach
            // makes the enumerator throw.
            return contactList.GetEnumerator();
        }
    }
}
