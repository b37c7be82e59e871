/*
 * Groups item strings for one named folder into new, updated and deleted lists.
 */
using System.Collections.Generic;

namespace GoogleSyncService
{
    public class SyncResultList
    {
        public string foldername;
        public List<string> lNew = new List<string>();
        public List<string> lUpdate = new List<string>();
        public List<string> lDelete = new List<string>();


        public SyncResultList()
        {}
    }
}
