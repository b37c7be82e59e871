/*
 * Holds the name, location, start and end of an event, each copied from its editor into a
 * read-only property whenever that editor's value changes. Start and end are each built from a
 * date editor and a time editor, by adding the time's time of day to the date. Both handlers of a
 * pair write the same property, so the last editor changed sets it from both current values.
 * dxValidate runs the blank-value checks set up in the designer.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;

namespace ActivityFeed.Forms.AttachmentPanels
{
    public partial class AttachmentEvent : UserControl
    {
        public AttachmentEvent()
        {
            InitializeComponent();
            // Name must be set after InitializeComponent, which sets it to "AttachmentEvent"
            // first.
            Type = "events";
            Name = "events";
        }

        public string EventName { get; private set; }

        public DateTime EventStart { get; private set; }

        public DateTime EventEnd { get; private set; }

        public string Type { get; private set; }

        public string EventLocation { get; private set; }

        public string EventDescription { get; private set; }

        /// <summary>
        /// True only when every editor with a rule passes. Only the two date and two time editors
        /// have a not-blank rule, so an empty name or location still passes.
        /// </summary>
        public bool dxValidate()
        {
            return dxValidationProvider1.Validate();
        }

        private void deStart_EditValueChanged(object sender, EventArgs e)
        {
            // For example, a start date at midnight and a start time of 14:30 give that date at
            // 14:30.
            EventStart = dateStart.DateTime.Add(timeStart.Time.TimeOfDay);
        }

        private void deEnd_EditValueChanged(object sender, EventArgs e)
        {
            EventEnd = dateEnd.DateTime.Add(timeEnd.Time.TimeOfDay);
        }

        private void timeStart_EditValueChanged(object sender, EventArgs e)
        {
            var date = dateStart.DateTime;
            // Combines dateStart's current value with this time of day. Changing the date
            // afterwards keeps this time, so the date and time may be set in either order.
            EventStart = date.Add(timeStart.Time.TimeOfDay);
        }

        private void timeEnd_EditValueChanged(object sender, EventArgs e)
        {
            var date = dateEnd.DateTime;
            // Same as the start: the end date and end time may be set in either order.
            EventEnd = date.Add(timeEnd.Time.TimeOfDay);
        }

        private void teEventName_EditValueChanged(object sender, EventArgs e)
        {
            EventName = teEventName.Text;
        }

        private void teLocation_EditValueChanged(object sender, EventArgs e)
        {
            EventLocation = teLocation.Text;
        }

        private void teLocation_Leave(object sender, EventArgs e)
        {
            if (teLocation.Text.Equals(string.Empty))
            {
                teLocation.Text = null;
            }
        }

        private void teEventName_Leave(object sender, EventArgs e)
        {
            if (teEventName.Text.Equals(string.Empty))
            {
                teEventName.Text = null;
            }
        }
    }
}
