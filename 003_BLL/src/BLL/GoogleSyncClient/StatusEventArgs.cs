using System;

namespace BLL.GoogleSyncClient
{
    /// <summary>
    /// A status report of a running Google sync.
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
        public bool Complete;
        public string Message;
        public int Progress;

        public StatusEventArgs(bool complete, string message, int progress)
        {
            Complete = complete;
            Message = message;
            Progress = progress;
        }
    }
}
