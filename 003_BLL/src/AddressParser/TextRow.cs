using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AddressParser
{
    /// <summary>
    /// One line of words in TextPartForm, laid out left to right in the panel's font at Top.
    /// </summary>
    public class TextRow
    {
        const int Gap = 6;
        readonly Control panel;
        public int Top;
        public int Height;
        public List<Word> Words = new List<Word>();

        public TextRow(Control panel, int top, int height)
        {
            this.panel = panel;
            Top = top;
            Height = height;
        }

        public void AddWord(Word word)
        {
            Words.Add(word);
            Layout();
        }

        public void RemoveWord(Word word)
        {
            if (Words.Remove(word))
                Layout();
        }

        /// <summary>
        /// The word nearest to x; leftIsClosest tells whether x lies in its left half.
        /// </summary>
        public Word GetClosestWord(int x, out bool leftIsClosest)
        {
            leftIsClosest = true;
            Word best = null;
            int bestDistance = int.MaxValue;
            foreach (Word w in Words)
            {
                int center = w.Location.X + w.Width / 2;
                int d = Math.Abs(x - center);
                if (d < bestDistance)
                {
                    bestDistance = d;
                    best = w;
                    leftIsClosest = x < center;
                }
            }
            return best;
        }

        void Layout()
        {
            int x = Gap;
            for (int i = 0; i < Words.Count; i++)
            {
                Word w = Words[i];
                w.Index = i;
                w.Width = TextRenderer.MeasureText(w.Text, panel.Font).Width;
                w.Location = new Point(x, 0);
                x += w.Width + Gap;
            }
        }
    }
}
