/*
 * Holds a piece of text with a Point location, width and index.
 */
using System;
using System.Drawing;

namespace AddressParser
{
    public class Word : IComparable<Word>
    {
        public string Text;
        public Point Location;
        public int Width;
        public int Index;

        public Word(string text)
        {
            Text = text;

        }

        #region IComparable<Word> Members

        /// <summary>
        /// Orders by Index only: a word at 3 against one at 5 gives -2.
        /// </summary>
        public int CompareTo(Word other)
        {
            return Index - other.Index;
        }

        #endregion
    }
}
