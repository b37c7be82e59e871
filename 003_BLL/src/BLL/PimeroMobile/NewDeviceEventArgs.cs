/*
 * Event arguments carrying one public, writable boolean field.
 */
using System;

namespace BLL.PimeroMobile
{
    public class NewDeviceEventArgs : EventArgs
    {
        public bool m_bContinue;
    }
}
