#region Imports

using System;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace ActivityFeed.Forms
{
    /// <summary>
    /// Provide a control that displays user education info
    /// </summary>
    public partial class InfoFormEducation : System.Windows.Forms.UserControl, IComparable
    {
        /// <summary>
        /// Vertical offset used while arranging the labels
        /// </summary>
        public int fromTop;

        private int startYear;

        /// <summary>
        /// Default Constructor (To Initialize Controls and Positions)
        /// </summary>
        public InfoFormEducation()
        {
            InitializeComponent();
            // The control takes its size from the auto-sizing info block, not from the designer
            // size.
            Height = eiInfoBlock.Height;
            Width = eiInfoBlock.Width;
            startYear = 0;
        }

        /// <summary>
        /// Sets the school name
        /// </summary>
        /// <param name="name">school name</param>
        public void setName(string name)
        {
            eiLabelSchool.Text = name;
            // Visible is only ever cleared here, so a later non-empty name does not show the label
            // again.
            if (System.String.IsNullOrEmpty(name))
            {
                eiLabelSchool.Visible = false;
            }
            // The block grows and shrinks with its labels, so the size is copied again after each
            // change.
            Height = eiInfoBlock.Height;
            Width = eiInfoBlock.Width;
        }

        /// <summary>
        /// Sets the degree
        /// </summary>
        /// <param name="degree">degree</param>
        public void setDegree(string degree)
        {
            eiLabelDegree.Text = degree;
            if (System.String.IsNullOrEmpty(degree))
            {
                eiLabelDegree.Visible = false;
            }
            Height = eiInfoBlock.Height;
            Width = eiInfoBlock.Width;
        }

        /// <summary>
        /// Sets the concentrations
        /// </summary>
        /// <param name="con">concentrations</param>
        public void setConcentrations(List<string> con)
        {
            // Appends rather than replaces: ["Math", "Art"] adds "Math" and "Art", each followed
            // by a newline, and a second call adds to the first. A null list throws.
            foreach (String c in con)
            {
                eiLabelConcentrations.Text += (c + System.Environment.NewLine);
            }
            if (con.Count == 0)
            {
                eiLabelConcentrations.Visible = false;
            }
            Height = eiInfoBlock.Height;
            Width = eiInfoBlock.Width;
        }

        /// <summary>
        /// Sets the start and end dates
        /// </summary>
        /// <param name="start">start date</param>
        /// <param name="end">end date</param>
        public void setDates(int start, int end)
        {
            startYear = start;
            // Start 0 with an end set shows only the formatted resource text in brackets; end 0
            // hides the label whatever the start; both set gives, for 10 and 14, "(10 - 14)".
            if (start == 0 && end != 0)
            {
                eiLabelDate.Text = string.Format(ActivityFeed.Resources.Strings.USERINFO_EDU_TILL_YEAR, end);
                eiLabelDate.Text = string.Format("({0})", eiLabelDate.Text);
            }
            else if (end == 0)
            {
                eiLabelDate.Visible = false;
            }
            else if (start != 0 && end != 0)
            {
                eiLabelDate.Text = string.Format("({0}{1}{2})", start, " - ", end);
            }

            Height = eiInfoBlock.Height;
            Width = eiInfoBlock.Width;
        }

        /// <summary>
        /// Arranges the controls
        /// </summary>
        public void ArrangeInfos()
        {
            // Initialize fromTop
            fromTop = 0;

            // Make sure we have a school
            if (eiLabelSchool.Text != "")
            {
                eiLabelSchool.Top = fromTop;
                fromTop += eiLabelSchool.Height + 1;
            }

            // Position the dates based on the school name
            if (eiLabelDate.Text != "")
            {
                // The date sits to the right of the school name, 2 pixels lower, and takes no row
                // of its own.
                eiLabelDate.Top = eiLabelSchool.Top + 2;
                eiLabelDate.Left = eiLabelSchool.Left + eiLabelSchool.Width;

                // Check that the dates don't go beyond the maximum size
                if (eiLabelDate.Left + eiLabelDate.Width > eiInfoBlock.MaximumSize.Width)
                {
                    // Example: a school label at Left 3 and Width 300 with a date 60 wide reaches
                    // 363, past the 330 maximum, so the date drops under the school and adds a
                    // row.
                    eiLabelDate.Top = eiLabelSchool.Top + eiLabelSchool.Height + 1;
                    eiLabelDate.Left = eiLabelSchool.Left;
                    fromTop += eiLabelDate.Height + 1;
                }
            }

            // Check degree
            if (eiLabelDegree.Text != "")
            {
                eiLabelDegree.Top = fromTop;
                fromTop += eiLabelDegree.Height + 1;
            }

            // Check concentrations
            if (eiLabelConcentrations.Text != "")
            {
                // Concentrations come last, so fromTop is not advanced past them.
                eiLabelConcentrations.Top = fromTop;
            }
        }

        #region IComparable Members

        /// <summary>
        /// Overload the CompareTo operator
        /// </summary>
        /// <param name="o">Object to compare</param>
        /// <returns>Integer</returns>
        public int CompareTo(object o)
        {
            // Returns -1 for other types; otherwise orders by start year, and school names decide
            // the order only when the start years are equal. A null o throws.
            if (this.GetType().Equals(o.GetType()))
            {
                // Compare school names only when the start years are equal
                int yearOrder = startYear.CompareTo(((InfoFormEducation)o).startYear);
                if (yearOrder != 0)
                {
                    return yearOrder;
                }
                return eiLabelSchool.Text.CompareTo(((InfoFormEducation)o).eiLabelSchool.Text);
            }
            return -1;
        }

        #endregion
    }
}
