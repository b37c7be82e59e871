/*
 * Carries one progress report for an event: a range from MinValue to MaxValue, the current
 * position within it, a message, and flags for completion and success, all publicly settable after
 * construction.
 */
using System;

namespace BLL
{
    public class ProgressEventArgs : EventArgs
    {
        #region Properties

        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public int CurrentValue { get; set; }
        public string Message { get; set; }
        public bool Completed { get; set; }
        public bool Success { get; set; }

        #endregion

        /// <summary>
        /// Completed and Success keep their default of false here, so a report built this way reads
        /// as unfinished and unsuccessful.
        /// </summary>
        public ProgressEventArgs(int min, int max, int current, string msg)
        {
            MinValue = min;
            MaxValue = max;
            CurrentValue = current;
            Message = msg;
        }

        public ProgressEventArgs(int min, int max, int current, string msg, bool completed, bool success)
        {
            MinValue = min;
            MaxValue = max;
            CurrentValue = current;
            Message = msg;
            Completed = completed;
            Success = success;
        }
    }
}
