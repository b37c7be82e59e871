using System;
using System.Drawing;
using System.Windows.Forms;

namespace ActivityFeed.Forms
{
    /// <summary>
    /// One recipient of an interaction form: the name and a button that takes the recipient
    /// off the form again.
    /// </summary>
    public class UserMiniPanel : Panel
    {
        private readonly InteractionFormBase form;

        public UserMiniPanel(string name, string id, InteractionFormBase form)
        {
            this.form = form;
            Id = id;
            Height = 20;
            Margin = new Padding(2);
            BorderStyle = BorderStyle.FixedSingle;
            Label label = new Label { Text = name, AutoSize = true, Location = new Point(2, 3) };
            Button remove = new Button { Text = "x", Size = new Size(18, 16), FlatStyle = FlatStyle.Flat };
            remove.Click += (s, e) => this.form.RemoveRecipient(this);
            Controls.Add(label);
            Controls.Add(remove);
            Width = TextRenderer.MeasureText(name ?? "", label.Font).Width + 28;
            remove.Location = new Point(Width - 22, 1);
        }

        /// <summary>The recipient's user id.</summary>
        public string Id { get; private set; }
    }
}
