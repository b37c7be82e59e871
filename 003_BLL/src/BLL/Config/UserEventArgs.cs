/*
 * Event data holding one identifier string, stored unchanged in a public field.
 */
using System;

namespace BLL.Config
{
    public class UserEventArgs : EventArgs
    {
        public string oidString;

        public UserEventArgs(string oidString)
        {
            this.oidString = oidString;
        }
    }
}
