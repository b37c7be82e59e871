/*
 * Turns one appointment DataRow into a list-view item holding its id, texts, times and a status
 * fill brush. Instances come only from the static factory, because the constructor is private; it
 * reads the row's columns by name. Any exception along the way is written to the tracer and the
 * factory returns null instead of a partial object.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;

using BLL.Trace;

namespace DalveLia
{
    public class ListViewApptObject : ListViewObjectSuper
    {
        System.DateTime startTime, endTime, created, lastModified;
        string oid, location, subject, description;
        Brush status;

        /// <summary>
        /// Private, so callers must go through ListViewApptObjectFromDataRow.
        /// </summary>
        ListViewApptObject()
        {
        }


        public static ListViewApptObject ListViewApptObjectFromDataRow(DataRow dataRow)
        {
            try
            {
                ListViewApptObject TmpListViewApptObject = new ListViewApptObject();
                TmpListViewApptObject.Oid = dataRow["OID"].ToString();
                TmpListViewApptObject.Description = dataRow["Description"].ToString();
                TmpListViewApptObject.Subject = dataRow["Subject"].ToString();
                TmpListViewApptObject.Location = dataRow["Location"].ToString();
                // A DBNull value converts to an empty string, so an empty Start leaves startTime
                // at DateTime.MinValue.
                if (dataRow["Start"].ToString() != "")
                {
                    TmpListViewApptObject.startTime = (System.DateTime)dataRow["Start"];
                }
                if (dataRow["End"].ToString() != "")
                {
                    DateTime start = (System.DateTime)dataRow["Start"];
                    DateTime end = (System.DateTime)dataRow["End"];
                    // A span of exactly one day is pulled back by one second. For example, Start
                    // 00:00 and End 00:00 the next day gives EndTime 23:59:59 on the start day, so
                    // the item ends on the day it began.
                    if (start.CompareTo(end.Subtract(new TimeSpan(1, 0, 0, 0))) == 0)
                    {
                        TmpListViewApptObject.EndTime = ((System.DateTime)dataRow["End"]).Subtract(new TimeSpan(0, 0, 1));
                    }
                    else
                    {
                        TmpListViewApptObject.EndTime = (System.DateTime)dataRow["End"];
                    }
                    // Created and LastModified are read only when End has a value; otherwise they
                    // stay at DateTime.MinValue.
                    TmpListViewApptObject.Created = (System.DateTime)dataRow["Created"];
                    TmpListViewApptObject.LastModified = (System.DateTime)dataRow["LastModified"];
                }
                // Status codes "1" to "3" each get a 10x10 gradient brush whose start and end
                // colours are equal, so it paints a single solid colour. Any other value,
                // including empty, falls back to the shared white brush.
                switch (dataRow["Status"].ToString())
                {
                    case "1": TmpListViewApptObject.status = new LinearGradientBrush(new Rectangle(0, 0, 10, 10),
                                        Color.FromArgb(0, 150, 255), Color.FromArgb(0, 150, 255), 45F); break;
                    case "2": TmpListViewApptObject.status = new LinearGradientBrush(new Rectangle(0, 0, 10, 10),
                                       Color.FromArgb(255, 127, 0), Color.FromArgb(255, 127, 0), 45F); break;
                    case "3": TmpListViewApptObject.status = new LinearGradientBrush(new Rectangle(0, 0, 10, 10),
                                       Color.FromArgb(255, 178, 0), Color.FromArgb(255, 178, 0), 45F); break;
                    default: TmpListViewApptObject.status = Brushes.White;
                        break;
                }
                return TmpListViewApptObject;
            }
            catch (Exception e) { Tracer.WriteLine(e.ToString(), default(Tracer.MessageTypes)); return null; }
        }


        public System.DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }


        public System.DateTime EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }


        public string Location
        {
            get { return location; }
            set { location = value; }
        }


        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }


        public string Description
        {
            get { return description; }
            set { description = value; }
        }


        public System.DateTime Created
        {
            get { return created; }
            set { created = value; }
        }


        public System.DateTime LastModified
        {
            get { return lastModified; }
            set { lastModified = value; }
        }


        /// <summary>
        /// Holds the brush chosen from the row's Status code, which is a brush rather than the code
        /// itself.
        /// </summary>
        public Brush Status
        {
            get { return status; }
            set { status = value; }
        }


        /// <summary>
        /// Holds the OID column as text.
        /// </summary>
        public string Oid
        {
            get { return oid; }
            set { oid = value; }
        }
    }
}
