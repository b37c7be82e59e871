// Stand-in for \Temp\DalravikSyncRec.exe, a device program that 009 MobileSync starts after it
// has updated the tasks or the contacts, and that is not in the repository. The stand-in does
// nothing and ends at once.
namespace DalravikSyncRec
{
    static class Program
    {
        static void Main(string[] args)
        {
        }
    }
}
