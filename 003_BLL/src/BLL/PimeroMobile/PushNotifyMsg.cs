using System;

namespace BLL.PimeroMobile
{
    /// <summary>
    /// One reminder to push to a user's phone.
    /// </summary>
    [Serializable]
    public class PushNotifyMsg
    {
        public Guid UserId;
        public Guid ReminderId;
        public DateTime Created;
        public Guid ItemId;
        public int ItemType;
        public Guid NId;
        public string Text;
        public string MobileDeviceToken;
    }
}
