using System;

namespace BLL.RSSFeedReader
{
    /// <summary>
    /// A feed that could not be read.
    /// </summary>
    public class RssReaderErrorEventArgs : EventArgs
    {
        public string Message;

        public RssReaderErrorEventArgs(string message)
        {
            Message = message;
        }
    }
}
