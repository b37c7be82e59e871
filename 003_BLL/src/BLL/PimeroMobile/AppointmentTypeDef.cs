namespace BLL.PimeroMobile
{
    /// <summary>
    /// Kinds of appointment as stored in FolderRecurItem.AppointmentType: the scheduler's own kinds
    /// (0 normal, 1 start of a recurring series, 2 occurrence, 3 changed and 4 deleted occurrence),
    /// and alarms, whose push reminders stay on after a send.
    /// </summary>
    public enum AppointmentTypeDef
    {
        Normal = 0,
        RecurringStart = 1,
        Occurrence = 2,
        ChangedOccurrence = 3,
        DeletedOccurrence = 4,
        Alarm = 5
    }
}
