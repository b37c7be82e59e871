namespace BLL
{
    /// <summary>
    /// A change kept for undo: the kinds of change.
    /// </summary>
    public class HistoryItem
    {
        public enum HistoryTypes { Created, Changed, Deleted }
    }
}
