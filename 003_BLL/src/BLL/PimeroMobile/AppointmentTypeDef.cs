namespace BLL.PimeroMobile
{
    /// <summary>
    /// Kinds of appointment as stored in FolderRecurItem.AppointmentType: 0 and 1 recurrence
    /// instances, 3 and 4 starts of a series or its exceptions (see the mobile sync), 2 an alarm.
    /// </summary>
    public enum AppointmentTypeDef
    {
        Normal = 0,
        Occurrence = 1,
        Alarm = 2,
        RecurringStart = 3,
        RecurringException = 4
    }
}
