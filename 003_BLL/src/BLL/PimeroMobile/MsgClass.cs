/*
 * Holds a list of PushNotifyMsg items and an optional batch count, with no logic.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BLL.PimeroMobile
{
    public class MsgClass
    {
        public List<PushNotifyMsg> messages;
        public int? batchCount;

        public MsgClass()
        {
        }
    }
}
