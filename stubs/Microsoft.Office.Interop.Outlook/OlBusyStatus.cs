// Stand-in for Microsoft.Office.Interop.Outlook: the enumerations the project stores as values.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlBusyStatus
    {
        olFree = 0,
        olTentative = 1,
        olBusy = 2,
        olOutOfOffice = 3,
        olWorkingElsewhere = 4
    }
}
