using EmailModule.MailMerge;

namespace EmailModule
{
    public partial class MailDetail
    {
        /// <summary>Lets the user pick a contact field and puts its merge field at the cursor.</summary>
        partial void InsertMergeField()
        {
            MMInsert dlg = new MMInsert();
            dlg.FieldInserted += delegate(object s, MergeFieldInsertedEventArgs e)
            {
                body.SelectedText = "{MERGEFIELD " + e.Field + "}";
            };
            dlg.ShowDialog(this);
        }
    }
}
