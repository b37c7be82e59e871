using System;
using System.Collections.Generic;
using System.Drawing;

namespace ChartsForTasks
{
    /// <summary>
    /// class for in the Chart. GFABar has drawing information and all required Event-Data in it.
    /// </summary>
    public class GFABar
    {
        public Rectangle AbsRect { get; set; }
        public Rectangle AbsFullRect { get; set; }
        /// <summary>
        /// A public field rather than a property, holding whatever item the bar stands for so
        /// events can hand it back.
        /// </summary>
        public object LinkedObject;
        public int TextHeight { get; set; }
        public DateTime Start { get; set; }
        public DateTime Deadline { get; set; }
        public int Prio { get; set; }
        public string Subject { get; set; }
        public string Desc { get; set; }
        public int Progress { get; set; }
        public int Row { get; set; }
        /// <summary>
        /// creates GFABar
        /// </summary>
        /// <param name="s">Subject of the GFABar</param>
        /// <param name="dead">Deadline of the GFABar</param>
        /// <param name="start">Startdate of the GFABar</param>
        /// <param name="prio">Priority of the GFABar</param>
        /// <param name="progress">Progress in percent</param>
        /// <param name="desc">Description</param>
        /// <param name="linkedObj">Object linked to the GFABar</param>
        public GFABar(String s, DateTime dead, DateTime start, int prio, int progress, string desc, object linkedObj)
        {
            this.Subject = s;
            this.Start = start;
            this.Deadline = dead;
            this.Prio = prio;
            this.Progress = progress;
            // Every bar begins on row 0; the display row is assigned afterwards, not from the
            // constructor arguments.
            Row = 0;
            Desc = desc;
            LinkedObject = linkedObj;
        }

        public override string ToString()
        {
            // Row comes first so listed bars show their display row, e.g. "2: <start> -
            // <deadline>, Subject", with dates in the current culture's short format.
            return Row + ": " + Start.ToShortDateString()+" - "+Deadline.ToShortDateString()+", "+Subject;

        }
    }
    /// <summary>
    /// Comparer for sorting the GFABars in their essential order: Earliest first.
    /// </summary>
    class ChartGFABarComparer : IComparer<GFABar>
    {
        public int Compare(GFABar x, GFABar y)
        {
            // Orders by Start only, so bars with equal start dates compare as 0 and may end up in
            // any order relative to each other in an unstable sort; a null x or y throws rather
            // than sorting first.
            return x.Start.CompareTo(y.Start);
        }
    }
}
