#region Imports

using System;
using System.Collections.Generic;

#endregion

namespace ActivityFeed.Base
{
    /// <summary>
    /// Provides a class that store's information about a user's education
    /// </summary>
    public class EducationInfo : IComparable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the education info name.
        /// </summary>
        /// <value>
        /// The education info name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the start year.
        /// </summary>
        /// <value>
        /// The start year.
        /// </value>
        public int StartYear { get; set; }

        /// <summary>
        /// Gets or sets the graduation year.
        /// </summary>
        /// <value>
        /// The year.
        /// </value>
        public int GraduationYear { get; set; }

        /// <summary>
        /// Gets or sets the concentrations.
        /// </summary>
        /// <value>
        /// The concentrations.
        /// </value>
        public List<string> Concentrations { get; set; }

        /// <summary>
        /// Gets or sets the degree.
        /// </summary>
        /// <value>
        /// The degree.
        /// </value>
        public string Degree { get; set; }

        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        /// <value>
        /// The notes.
        /// </value>
        public string Notes { get; set; }

        /// <summary>
        /// Gets or sets the activities.
        /// </summary>
        /// <value>
        /// The activities.
        /// </value>
        public string Activities { get; set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="EducationInfo"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="year">The year.</param>
        /// <param name="degree">The degree.</param>
        /// <param name="concentrations">The concentrations.</param>
        public EducationInfo(string name, int year, string degree, List<string> concentrations)
        {
            // StartYear stays 0 here, and the list passed in is stored as given, so it may be null
            // and is shared with the caller.
            Name = name;
            GraduationYear = year;
            Degree = degree;
            Concentrations = concentrations;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EducationInfo"/> class.
        /// </summary>
        public EducationInfo()
        {
            // Starts with an empty list so concentrations can be added without a null check; a
            // graduation year of 0 means none is known.
            Concentrations = new List<string>();
            GraduationYear = 0;
        }

        #region IComparable Members

        /// <summary>
        /// Comparisons the education info by graduation years. Descending.
        /// </summary>
        /// <param name="obj">The education info object.</param>
        /// <returns>Integer value between -1 and 1.</returns>
        public int CompareTo(object obj)
        {
            // Orders by graduation year, latest first: 12 against 10 gives -1, so this item comes
            // first. A year of 0 sorts after every positive year. Other types give -1; a null obj
            // throws.
            if (this.GetType().Equals(obj.GetType()))
            {
                return -1 * this.GraduationYear.CompareTo(((EducationInfo)obj).GraduationYear);
            }
            return -1;
        }

        #endregion
    }
}
