using System;
using System.IO;

namespace ActivityFeed.Base
{
    /// <summary>
    /// Two log files in the data folder: errors (error.log) and information (info.log). Each
    /// line holds the time and the given parts, separated by " | ".
    /// </summary>
    public class Logger
    {
        public static readonly Logger ErrorInstance = new Logger("error.log");
        public static readonly Logger InfoInstance = new Logger("info.log");

        private readonly string fileName;

        private Logger(string fileName)
        {
            this.fileName = fileName;
        }

        public void WriteLog(params string[] parts)
        {
            try
            {
                lock (this)
                {
                    string dir = string.IsNullOrEmpty(Tools.DataPath) ? Path.GetTempPath() : Tools.DataPath;
                    File.AppendAllText(Path.Combine(dir, fileName),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " | " + string.Join(" | ", parts) + Environment.NewLine);
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }
    }
}
