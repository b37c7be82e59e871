/*
 * Builds a note list item from a DataRow by copying its OID and Description columns as strings.
 * Any exception, such as a missing column, is logged and the method returns null. DBNull values
 * become empty strings, so a blank row from NewRow gives an item with empty fields.
 */
using System;
using System.Data;

namespace DalveLia
{
    class ListViewNoteObject : ListViewObjectSuper
    {
        private string oid;

        public string Oid
        {
            get { return oid; }
            set { oid = value; }
        }
        private string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        public static ListViewNoteObject ListViewNoteObjectFromDataRow(DataRow dataRow)
        {
            try
            {
                ListViewNoteObject listViewNoteObject = new ListViewNoteObject();
                listViewNoteObject.oid = dataRow["OID"].ToString();

                listViewNoteObject.description = dataRow["Description"].ToString();

                return listViewNoteObject;
            }
            catch (Exception e)
            {
                BLL.Trace.Tracer.WriteLine(e.ToString(), 0);
                return null;
            }
        }
    }
}
