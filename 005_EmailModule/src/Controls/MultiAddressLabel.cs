/*
 * Shows a list of mail addresses as a row of clickable labels that wrap inside the panel, and
 * offers copy or send actions for each one. Addresses are kept in a list, and every add, every
 * resize and every EndUpdate rebuilds all child labels from that list. BeginUpdate and EndUpdate
 * bracket a batch of AddAddress calls so the labels are built once at the end. Clicking a label
 * opens a menu whose items carry the address in their Tag; the send item raises AddressClicked
 * with the address string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Rebex.Mime.Headers;
using ModuleBase;

namespace EmailModule.Controls
{
    public class MultiAddressLabel : Panel
    {
        #region Fields
        /// <summary>
        /// When true, AddAddress only appends to the list and leaves the labels as they are until
        /// EndUpdate.
        /// </summary>
        private bool updating = false;
        #endregion

        #region Constructors
        public MultiAddressLabel()
        {
            // Resizing the panel changes where rows wrap, so the labels are laid out again for the
            // new width.
            this.SizeChanged += new EventHandler(MultiAddressLabel_SizeChanged);
        }
        #endregion

        #region Events
        public event EventHandler<StringDataEventArgs> AddressClicked;
        #endregion

        #region private variables
        /// <summary>
        /// The layout is rebuilt from this list each time; the labels themselves are thrown away
        /// and recreated.
        /// </summary>
        private List<MailAddress> addresses = new List<MailAddress>();
        #endregion

        #region Events handling
        private void MultiAddressLabel_SizeChanged(object sender, EventArgs e)
        {
            LoadAddresses();
        }
        #endregion

        #region Public methods
        public void BeginUpdate()
        {
            // Starting a batch drops the previous addresses, so the batch replaces the list rather
            // than extending it, while the old labels stay visible until EndUpdate.
            addresses.Clear();
            updating = true;
        }
        public void EndUpdate()
        {
            updating = false;
            LoadAddresses();
        }
        public void Clear()
        {
            // Removes both the addresses and their labels; the updating flag is left as it is.
            addresses.Clear();
            this.Controls.Clear();
        }
        public void AddAddress(MailAddress add)
        {
            addresses.Add(add);
            if (!updating)
            {
                LoadAddresses();
            }
        }
        #endregion

        #region Private methods
        private void LoadAddresses()
        {
            try
            {
                this.Controls.Clear();
                int x = 0;
                int y = 0;
                foreach (MailAddress a in addresses)
                {
                    Label l = new Label();
                    l.Tag = a;
                    l.Width = 10;
                    l.AutoSize = true;
                    this.Controls.Add(l);
                    if (!string.IsNullOrEmpty(a.DisplayName))
                        l.Text = a.DisplayName + " ";
                    if (!string.IsNullOrEmpty(a.Address))
                        l.Text += "<" + a.Address + ">";
                    // The label is added and given its text before Width is read, so this is the
                    // autosized width for that text. If it fits after the current x, it stays on
                    // this row with a 5-pixel gap; otherwise it starts a new row. Example: panel
                    // width 200, x = 150, label width 80 gives 230, which is not less than 200, so
                    // the label moves to (0, y + height) and x becomes 85.
                    if (x + l.Width < this.Width)
                    {
                        l.Location = new System.Drawing.Point(x, y);
                        x = x + l.Width + 5;
                    }
                    else
                    {
                        // The wrapped label starts the new row; the next one goes after it.
                        y = y + l.Height;
                        l.Location = new System.Drawing.Point(0, y);
                        x = l.Width + 5;
                    }
                    // The handlers go only on the newly created labels, because the previous
                    // labels were removed by Controls.Clear above.
                    l.MouseLeave += new EventHandler(l_MouseLeave);
                    l.MouseEnter += new EventHandler(l_MouseEnter);
                    l.MouseClick += new MouseEventHandler(l_MouseClick);
                }
            }
            catch (Exception e)
            {
                // Layout errors are traced and swallowed, which leaves whatever labels were
                // already added.
                BLL.Trace.Tracer.WriteLine(e.ToString());
            }
        }

        void l_MouseClick(object sender, MouseEventArgs e)
        {
            // A new menu is built on each click. Both items carry the clicked label's MailAddress
            // in Tag so their handlers can read it back.
            ContextMenuStrip c = new ContextMenuStrip();
            ToolStripMenuItem copy = new ToolStripMenuItem();
            copy.Text = Res.Strings.COPY;
            copy.Tag = ((Label)sender).Tag;
            copy.Click += new EventHandler(item_Click);

            c.Items.Add(copy);

            ToolStripMenuItem send = new ToolStripMenuItem();
            send.Text = Res.Strings.SEND;
            send.Tag = ((Label)sender).Tag; ;
            send.Click += new EventHandler(itemSend_Click);

            c.Items.Add(send);

            c.Show(System.Windows.Forms.Cursor.Position);
        }

        private void itemSend_Click(object sender, EventArgs e)
        {
            string a = ((MailAddress)((ToolStripMenuItem)sender).Tag).Address;
            // The event is raised with a null sender and carries only the bare address, without
            // the display name.
            if (AddressClicked != null)
                AddressClicked(null, new StringDataEventArgs(a));
        }

        private void item_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(((MailAddress)((ToolStripMenuItem)sender).Tag).Address);
        }

        void l_MouseEnter(object sender, EventArgs e)
        {
            Label l = sender as Label;
            if (l != null)
                l.Font = new Font(l.Font, FontStyle.Underline);
        }

        void l_MouseLeave(object sender, EventArgs e)
        {
            Label l = sender as Label;
            if (l != null)
                l.Font = this.Font;
        }

        #endregion
    }
}
