/*
 * Plain holder pairing an XPO object with a HistoryItem. HistoryTypes value.
 */
using BLL;
using DevExpress.Xpo;

namespace BLL.Views
{
    public class UndoObject
    {
        public XPBaseObject obj;
        public HistoryItem. HistoryTypes history;
    }
}
