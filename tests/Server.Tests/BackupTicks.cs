using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Server.Tests
{
    /// <summary>Two backup timer ticks, the second while the first still copies the data folder.</summary>
    public static class BackupTicks
    {
        /// <summary>
        /// Whether a second tick returns while the first one's copy of dataDir is held (a pipe in it holds the copy,
        /// as a large folder would); the pipe is then released and removed.
        /// </summary>
        public static bool SecondReturnsWhileTheFirstCopies(string dataDir, ThreadStart tick)
        {
            string pipe = Path.Combine(dataDir, "slow-file");
            Process.Start("mkfifo", "\"" + pipe.Replace('\\', '/') + "\"").WaitForExit();
            var first = new Thread(tick) { IsBackground = true };
            var second = new Thread(tick) { IsBackground = true };
            first.Start();
            Thread.Sleep(500);
            second.Start();
            bool secondReturned = second.Join(2000);
            new Thread(() => File.WriteAllText(pipe, "")) { IsBackground = true }.Start(); // the pipe's copy ends
            first.Join(10000);
            File.Delete(pipe);
            return secondReturned;
        }
    }
}
