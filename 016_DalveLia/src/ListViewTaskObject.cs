/*
 * Builds a task list item from a DataRow. Priority and Deadline are only read when their text is
 * not empty: an empty Priority stays 0 and an empty Deadline becomes DateTime.MaxValue.
 * IndexedCache puts tasks with a MaxValue deadline in its seven-or-more-days group. Finished stays
 * a string because IndexedCache compares it with "0" and "1". A failed cast or a missing column is
 * logged and gives null.
 */
using System;
using System.Data;

namespace DalveLia
{
    class ListViewTaskObject : ListViewObjectSuper
    {
        private string oid;

        public string Oid
        {
            get { return oid; }
            set { oid = value; }
        }
        private int priority;

        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }
        private DateTime deadline;

        public DateTime Deadline
        {
            get { return deadline; }
            set { deadline = value; }
        }
	    private string finished;

	    public string Finished
	    {
		    get { return finished;}
		    set { finished = value;}
        }

        private string subject;

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }
        public ListViewTaskObject()
        { }
        public static ListViewTaskObject ListViewTaskObjectFromDataRow(DataRow dataRow)
        {
            try
            {
                ListViewTaskObject listViewTaskObject = new ListViewTaskObject();

                listViewTaskObject.oid = dataRow["OID"].ToString();

                if (!string.IsNullOrEmpty(dataRow["Priority"].ToString()))
                listViewTaskObject.priority = (int)dataRow["Priority"];
                if (dataRow["Deadline"].ToString() != "")
                {
                    listViewTaskObject.deadline = (DateTime)dataRow["Deadline"];
                }
                else
                {
                    listViewTaskObject.deadline = DateTime.MaxValue;
                }
                listViewTaskObject.finished = dataRow["Finished"].ToString();
                listViewTaskObject.subject = dataRow["Subject"].ToString();

                return listViewTaskObject;
            }
            catch (Exception e)
            {
                BLL.Trace.Tracer.WriteLine(e.ToString(), 0);
                return null;
            }
        }

    }
}
