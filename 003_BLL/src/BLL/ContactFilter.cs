/*
 * Stores a named, described contact filter as a persistent synchronizable item whose Filter text
 * is a DevExpress criteria expression. GetMatchingContacts builds a query that ANDs that parsed
 * expression with a condition keeping only contacts in a folder the current session can read, then
 * returns a collection over it. MatchingContactsCount counts that collection. Name and Description
 * pass through Truncate400 before being set, while Filter is stored as given. MIME export is not
 * supported.
 */
using System;
using DevExpress.Xpo;
using EWSoftware.PDI;

namespace BLL
{
    public class ContactFilter : SyncronizableItem
    {
        public ContactFilter(Session session) : base(session) { }
        private string name;
        [Size(300)]
        public string Name
        {
            get { return name; }
            set { SetPropertyValue<string>("Name", ref name, Truncate400(value)); }
        }

        private string description;
        [Size(300)]
        public string Description
        {
            get { return description; }
            set { SetPropertyValue<string>("Description", ref description, Truncate400(value)); }
        }
       
        /// <summary>
        /// Holds criteria text that GetMatchingContacts parses with CriteriaOperator.Parse, so it
        /// must use DevExpress criteria syntax.
        /// </summary>
        private string filter;
        [Size(SizeAttribute.Unlimited)]
        public string Filter
        {
            get
            {
                return filter;
            }
            set
            {
                SetPropertyValue<string>("Filter", ref filter, value);
            }
        }

        /// <summary>
        /// Returns null rather than throwing, both while the session is still loading objects and
        /// when any step fails; a failure is written to the tracer.
        /// </summary>
        public XPCollection<FolderContactItem> GetMatchingContacts()
        {
            try
            {
                if (Session.IsObjectsLoading) 
                    return null;

                DevExpress.Data.Filtering.GroupOperator folders = new DevExpress.Data.Filtering.GroupOperator();
                folders.OperatorType = DevExpress.Data.Filtering.GroupOperatorType.Or;

                foreach (ContactFolder cf in App.Instance.GetContactFoldersWithReadRight(Session))
                {
                    // With readable folders of OIDs 3 and 7, the group becomes OID = 3 Or OID = 7.
                    DevExpress.Data.Filtering.BinaryOperator folderFilter = new DevExpress.Data.Filtering.BinaryOperator("OID", cf.OID);
                    folders.Operands.Add(folderFilter);
                }
                if (folders.Operands.Count == 0)
                    folders.Operands.Add(new DevExpress.Data.Filtering.BinaryOperator(new DevExpress.Data.Filtering.OperandValue(1), new DevExpress.Data.Filtering.OperandValue(0), DevExpress.Data.Filtering.BinaryOperatorType.Equal));

                // Keeps only contacts whose Folders collection holds at least one readable folder.
                // If the user can read no folder, the OR group holds a single condition that is always false.
                DevExpress.Data.Filtering.ContainsOperator inFolders = new DevExpress.Data.Filtering.ContainsOperator("Folders", folders);

                DevExpress.Data.Filtering.GroupOperator filter = new DevExpress.Data.Filtering.GroupOperator();
                filter.OperatorType = DevExpress.Data.Filtering.GroupOperatorType.And;
                // A Filter the parser rejects throws here, which ends in the catch and a null
                // result.
                filter.Operands.Add(DevExpress.Data.Filtering.CriteriaOperator.Parse(this.Filter));
                filter.Operands.Add(inFolders);

                XPCollection<FolderContactItem> cc = new XPCollection<FolderContactItem>(Session, filter);

                return cc;
            }
            catch (Exception exc)
            {
                BLL.Trace.Tracer.WriteLine(exc.ToString(), Trace.Tracer.MessageTypes.Error);
                return null;
            }
        }

        public int MatchingContactsCount
        {
            get
            {
                XPCollection<FolderContactItem> cc = GetMatchingContacts();
                // A null collection counts as 0, so a failed query reads the same as no matches.
                return cc != null ? cc.Count : 0;
            }
        }

        /// <summary>
        /// Left empty, so no references are set for this item.
        /// </summary>
        public override void SetDesiredReferences(Session session)
        {
        }

        public override string ToMimeString(string mimeType)
        {
            // Throws for every mimeType, so callers must not export a filter as MIME content.
            throw new Exception("ToMimeString not implemented for specified ContentType.");
        }
    }
}
