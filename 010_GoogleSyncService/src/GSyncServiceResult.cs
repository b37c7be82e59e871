/*
 * Holds per-folder result lists for appointments and contacts, one list for each side of the sync.
 */
using System.Collections.Generic;

namespace GoogleSyncService
{
    public class GSyncServiceResult
    {
        public List<SyncResultList> lApptsPimero = new List<SyncResultList>();
        public List<SyncResultList> lContactsPimero = new List<SyncResultList>();
        public List<SyncResultList> lApptsGoogle = new List<SyncResultList>();
        public List<SyncResultList> lContactsGoogle = new List<SyncResultList>();
    }
}
