namespace DalveLia
{
    /// <summary>
    /// Common base of the entries of the sidebar's virtual lists (appointments, tasks, notes,
    /// contacts), as IndexedCache holds and hands them out.
    /// </summary>
    public abstract class ListViewObjectSuper
    {
    }
}
