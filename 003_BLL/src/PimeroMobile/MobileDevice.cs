/*
 * Stores a mobile device with XPO. Each device is keyed by its own string id and records its
 * owner, its last sync time, and flags for whether appointments, tasks and contacts have ever been
 * synced. The device also owns a collection of items linked through an association.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace PimeroMobile {
    /// <summary>
    /// XPCustomObject adds no generated key field, so MobileDeviceId below is the only key.
    /// </summary>
    public class MobileDevice:XPCustomObject {
        private Guid deviceOwner;
        private DateTime lastSync;
        private Boolean everSyncedAppts;
        private Boolean everSyncedTasks;
        private Boolean everSyncedContacts;


        public MobileDevice(Session session) : base(session) { }

        /// <summary>
        /// Key(false) disables key generation, so the id must be assigned before the object is
        /// saved.
        /// </summary>
        [Persistent, Key(false)]
        public string MobileDeviceId { get; set; }


        public Guid DeviceOwner {
            get { return deviceOwner; }
            set {
                // The inequality check skips SetPropertyValue when the value is unchanged, so
                // assigning the same value raises no change.
                if (value != deviceOwner) {
                    SetPropertyValue<Guid>("DeviceOwner", ref deviceOwner, value);
                }
            }
        }

        public DateTime LastSync {
            get { return lastSync; }
            set {
                if (value != lastSync) {
                    SetPropertyValue<DateTime>("LastSync", ref lastSync, value);
                }
            }
        }

        public Boolean EverSyncedAppts {
            get { return everSyncedAppts; }
            set {
                if (value != everSyncedAppts) {
                    SetPropertyValue<Boolean>("EverSyncedAppts", ref everSyncedAppts, value);
                }
            }
        }
        public Boolean EverSyncedTasks {
            get { return everSyncedTasks; }
            set {
                if (value != everSyncedTasks) {
                    SetPropertyValue<Boolean>("EverSyncedTasks", ref everSyncedTasks, value);
                }
            }
        }

        public Boolean EverSyncedContacts {
            get { return everSyncedContacts; }
            set {
                if (value != everSyncedContacts) {
                    SetPropertyValue<Boolean>("EverSyncedContacts", ref everSyncedContacts, value);
                }
            }
        }


        /// <summary>
        /// Aggregated makes the items part of the device, so deleting the device deletes its items.
        /// The association name must match the one on MobileItem.
        /// </summary>
        [Association("MobileDevice_MobileItems", typeof(MobileItem)), Aggregated]
        public XPCollection<MobileItem> MobileItems {
            get { return GetCollection<MobileItem>("MobileItems"); }
        }
    }
}
