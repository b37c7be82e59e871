using System;

namespace ActivityFeed.Forms
{
    public class InfoFormWork : System.Windows.Forms.UserControl, System.IComparable
    {
        private int fromTop;
        private DateTime startDate;
        private DateTime endDate;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label wiLabelDescription;
        private System.Windows.Forms.Panel infoBlock;
        private System.Windows.Forms.Label wiLabelPosition;
        private System.Windows.Forms.Label wiLabelCompany;
        private System.Windows.Forms.Label wiLabelStartDate;
        private System.Windows.Forms.Label wiLabelEndDate;

        public InfoFormWork()
        {
            InitializeComponent();

            fromTop = 0;
            this.Height = this.infoBlock.Height;
            this.Width = this.infoBlock.Width;
        }

        public void setCompany(string name)
        {
            wiLabelCompany.Text = name;
            if (name == null || name == "")
            {
                wiLabelCompany.Visible = false;
            }

            this.Height = this.infoBlock.Height;
            this.Width = this.infoBlock.Width;
        }
        public void setPosition(string position)
        {
            if (position == null || position == "")
            {
                wiLabelPosition.Height = 0;
                wiLabelPosition.Visible = false;
            } else {
                wiLabelPosition.Text = position;
            }

            this.Height = this.infoBlock.Height;
            this.Width = this.infoBlock.Width;
        }
        public void setDescription(string con)
        {
            wiLabelDescription.Text = con;

            if (con == null || con == "")
            {
                wiLabelDescription.Visible = false;
            }

            this.Height = this.infoBlock.Height;
            this.Width = this.infoBlock.Width;
        }
        public void setDates(DateTime start, DateTime end)
        {
            bool to_show = false;
            this.startDate = start;
            this.endDate = end;

            if (start.Ticks == new DateTime().Ticks)
            {
                wiLabelStartDate.Visible = false;
                to_show = true;
            }
            else
            {
                wiLabelStartDate.Text = start.ToString("MM/yyyy");
                wiLabelStartDate.Text = String.Format("{0}", wiLabelStartDate.Text);
            }

            if (to_show)
            {
                wiLabelStartDate.Visible = false;
                wiLabelEndDate.Visible = false;
            }
            else if (!to_show && end == DateTime.Today)
            {
                wiLabelStartDate.Text = String.Format(ActivityFeed.Resources.Strings.USERINFO_WORK_CURRENTJOB_SINCE, wiLabelStartDate.Text);
                wiLabelStartDate.Text = String.Format("({0})", wiLabelStartDate.Text);
                wiLabelEndDate.Visible = false;
            }
            else if (!to_show)
            {
                wiLabelStartDate.Text = String.Format("({0}", wiLabelStartDate.Text);

                wiLabelEndDate.Text = "- " + end.ToString("MM/yyyy");
                wiLabelEndDate.Text = String.Format("{0})", wiLabelEndDate.Text);
            }
            
        }

        public void ArrangeInfos()
        {
            fromTop = 0;

            if (wiLabelCompany.Text != "")
            {
                wiLabelCompany.Top = fromTop;
                fromTop += wiLabelCompany.Height + 1;
            }
            if (wiLabelPosition.Text != "")
            {
                wiLabelPosition.Top = fromTop;
                fromTop += wiLabelPosition.Height + 1;
            }
            if (wiLabelDescription.Text != "")
            {
                wiLabelDescription.Top = fromTop;
                fromTop += wiLabelDescription.Height + 1;
            }
            if (wiLabelStartDate.Text != "")
            {
                wiLabelStartDate.Left = wiLabelCompany.Left + wiLabelCompany.Width; 
                wiLabelStartDate.Top = wiLabelCompany.Top + 2;
            }
            if (wiLabelEndDate.Text != "")
            {
                wiLabelEndDate.Top = wiLabelStartDate.Top;
                wiLabelEndDate.Left = wiLabelStartDate.Left + wiLabelStartDate.Width - 5; 
            }
            
        }

        public int CompareTo(object o)
        {
            if (this.GetType().Equals(o.GetType()))
            {
                int result = this.startDate.CompareTo(((InfoFormWork)o).startDate);
                if (result == 0)
                {
                    result = this.endDate.CompareTo(((InfoFormWork)o).endDate);
                }
                return result;
            }
            return -1;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoFormWork));
            this.wiLabelDescription = new System.Windows.Forms.Label();
            this.infoBlock = new System.Windows.Forms.Panel();
            this.wiLabelEndDate = new System.Windows.Forms.Label();
            this.wiLabelPosition = new System.Windows.Forms.Label();
            this.wiLabelStartDate = new System.Windows.Forms.Label();
            this.wiLabelCompany = new System.Windows.Forms.Label();
            this.infoBlock.SuspendLayout();
            this.SuspendLayout();
            // 
            // wiLabelDescription
            // 
            this.wiLabelDescription.AccessibleDescription = null;
            this.wiLabelDescription.AccessibleName = null;
            resources.ApplyResources(this.wiLabelDescription, "wiLabelDescription");
            this.wiLabelDescription.BackColor = System.Drawing.Color.Transparent;
            this.wiLabelDescription.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.wiLabelDescription.MaximumSize = new System.Drawing.Size(300, 0);
            this.wiLabelDescription.Name = "wiLabelDescription";
            // 
            // infoBlock
            // 
            this.infoBlock.AccessibleDescription = null;
            this.infoBlock.AccessibleName = null;
            resources.ApplyResources(this.infoBlock, "infoBlock");
            this.infoBlock.BackColor = System.Drawing.Color.Transparent;
            this.infoBlock.BackgroundImage = null;
            this.infoBlock.Controls.Add(this.wiLabelDescription);
            this.infoBlock.Controls.Add(this.wiLabelEndDate);
            this.infoBlock.Controls.Add(this.wiLabelPosition);
            this.infoBlock.Controls.Add(this.wiLabelStartDate);
            this.infoBlock.Controls.Add(this.wiLabelCompany);
            this.infoBlock.Font = null;
            this.infoBlock.MaximumSize = new System.Drawing.Size(320, 200);
            this.infoBlock.Name = "infoBlock";
            // 
            // wiLabelEndDate
            // 
            this.wiLabelEndDate.AccessibleDescription = null;
            this.wiLabelEndDate.AccessibleName = null;
            resources.ApplyResources(this.wiLabelEndDate, "wiLabelEndDate");
            this.wiLabelEndDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.wiLabelEndDate.MinimumSize = new System.Drawing.Size(0, 20);
            this.wiLabelEndDate.Name = "wiLabelEndDate";
            this.wiLabelEndDate.Tag = "";
            // 
            // wiLabelPosition
            // 
            this.wiLabelPosition.AccessibleDescription = null;
            this.wiLabelPosition.AccessibleName = null;
            resources.ApplyResources(this.wiLabelPosition, "wiLabelPosition");
            this.wiLabelPosition.BackColor = System.Drawing.Color.Transparent;
            this.wiLabelPosition.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.wiLabelPosition.MaximumSize = new System.Drawing.Size(300, 0);
            this.wiLabelPosition.Name = "wiLabelPosition";
            // 
            // wiLabelStartDate
            // 
            this.wiLabelStartDate.AccessibleDescription = null;
            this.wiLabelStartDate.AccessibleName = null;
            resources.ApplyResources(this.wiLabelStartDate, "wiLabelStartDate");
            this.wiLabelStartDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.wiLabelStartDate.MinimumSize = new System.Drawing.Size(0, 20);
            this.wiLabelStartDate.Name = "wiLabelStartDate";
            this.wiLabelStartDate.Tag = "";
            // 
            // wiLabelCompany
            // 
            this.wiLabelCompany.AccessibleDescription = null;
            this.wiLabelCompany.AccessibleName = null;
            resources.ApplyResources(this.wiLabelCompany, "wiLabelCompany");
            this.wiLabelCompany.BackColor = System.Drawing.Color.Transparent;
            this.wiLabelCompany.ForeColor = System.Drawing.SystemColors.ControlText;
            this.wiLabelCompany.MaximumSize = new System.Drawing.Size(180, 0);
            this.wiLabelCompany.MinimumSize = new System.Drawing.Size(0, 20);
            this.wiLabelCompany.Name = "wiLabelCompany";
            this.wiLabelCompany.UseMnemonic = false;
            // 
            // InfoFormWork
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = null;
            this.Controls.Add(this.infoBlock);
            this.Font = null;
            this.Name = "InfoFormWork";
            this.infoBlock.ResumeLayout(false);
            this.infoBlock.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
