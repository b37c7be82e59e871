using System;

namespace ActivityFeed.Base
{
    public class WorkInfo : IComparable
    {
        /// <summary>
        /// The name of the Company
        /// </summary>
        public string Company { get; set; }
        /// <summary>
        /// The Position held at this company
        /// </summary>
        public string Position{ get; set; }
        /// <summary>
        /// Description of the company
        /// </summary>
        public string Description{ get; set; }
        /// <summary>
        /// When this time period started
        /// </summary>
        public DateTime Startdate { get; set; }
        /// <summary>
        /// When this time period ended
        /// </summary>
        public DateTime Enddate { get; set; }
        /// <summary>
        /// The Industry that this Company is located in
        /// </summary>
        public string Industry { get; set; }
        /// <summary>
        /// Where the company is based in
        /// </summary>
        public string Location { get; set; }

       public WorkInfo( string name, DateTime startdate, DateTime enddate, string position, string description)
        {
            Company= name;
            Position = position;
            Description = description;
            Startdate=startdate;
            Enddate = enddate;
        }

       public WorkInfo()
        {
            Startdate=Enddate = new DateTime();
            Location = Description = Company = Position = string.Empty;
        }

        /// <summary>
        /// Sorts newest first: the end dates are compared in reverse. For another type the result
        /// is -1, so this item always sorts first; a null obj throws.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (this.GetType() == obj.GetType())       //We don't need the full check here
            {
                // An end date of 2012 compared with one of 2010 returns -1, putting 2012 first.
                return (-1) * Enddate.CompareTo(((WorkInfo)obj).Enddate);
            }
            else
            {
                return -1;
            }
        }
    }

}
