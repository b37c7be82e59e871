/*
 * Serializable partnership record; ToString shows the name with LastSynced formatted by the
 * current culture.
 */
using System;

namespace BLL.Shared
{
    [Serializable]
    public class PartnershipInfo
    {
        public DateTime LastSynced { get; set; }
        public Guid ClientId { get; set; }
        public Guid ServerId { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name + " (Last login: " + LastSynced + ")";
        }
    }
}
