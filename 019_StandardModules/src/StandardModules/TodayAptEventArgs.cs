using System;

namespace StandardModules
{
    /// <summary>
    /// Carries the appointment chosen in the Today module and the day of the chosen instance (for
    /// a series, the occurrence on that day).
    /// </summary>
    public class TodayAptEventArgs : EventArgs
    {
        public Guid AppointmentOid;
        public DateTime Day;

        public TodayAptEventArgs(Guid appointmentOid, DateTime day)
        {
            this.AppointmentOid = appointmentOid;
            this.Day = day;
        }
    }
}
