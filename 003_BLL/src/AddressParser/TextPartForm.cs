/*
 * Shows lines of text as rows of words on a double-buffered panel and lets the user drag groups of
 * adjacent words out of it. AddLines builds the rows. While no mouse button is held, moving the
 * pointer picks a word in the row under it, and the pointer's height inside that row sets how many
 * neighbouring words join the selection. Pressing the button starts a drag that carries the
 * selected words as one space-joined string. TxtDropped then removes those words and hides the
 * form once none are left. Painting reads the shared textRows, selectedWords and mouseButtonDown
 * fields, so each change to them is followed by an invalidate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AddressParser
{
    public partial class TextPartForm : Form
    {
        
        public TextPartForm()
        {
            InitializeComponent();

            // Each row is three font heights tall: the top one holds the words, and
            // GetSelectionCount uses the lower two as a vertical gauge for selection size.
            rowHeight = panelParts.Font.Height * 3;
        }

        public void ClearLines()
        {
            panelParts.Controls.Clear();
        }

        List<TextRow> textRows;

        /// <summary>
        /// Replaces all rows. A line that splits into no words is skipped without taking a slot, so
        /// rows stay contiguous and row n starts at rowHeight * n, which HandleUnselectedMouseMove
        /// relies on when it divides the pointer's Y by rowHeight.
        /// </summary>
        public void AddLines(List<string> partLines)
        {
            textRows = new List<TextRow>();
            int index = 0;

            foreach (var l in partLines)
            {
                // Splitting on single spaces with RemoveEmptyEntries collapses runs of spaces, so
                // "a  b" gives two words and a line of only spaces gives none.
                var line = l.Split(new string [] { " " }, StringSplitOptions.RemoveEmptyEntries);
                if (line.Length == 0)
                    continue;

                TextRow tr = new TextRow(this.panelParts, rowHeight * index, rowHeight);
                textRows.Add(tr);
                foreach (var w in line)
                {
                    Word word = new Word(w);
                    tr.AddWord(word);
                }
                index++;
            }

            panelParts.Invalidate();
        }

        /// <summary>
        /// Renders into an off-screen bitmap of the panel's size and then copies it in one call, so
        /// the white background and the text appear together without flicker.
        /// </summary>
        private void panelParts_Paint(object sender, PaintEventArgs e)
        {
            Bitmap bmp = new Bitmap(panelParts.Width, panelParts.Height, e.Graphics);
            Graphics gfx = Graphics.FromImage(bmp);
            gfx.FillRectangle(Brushes.White, new Rectangle(0, 0, panelParts.Width, panelParts.Height));
            gfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;

            PaintParts(gfx);

            e.Graphics.DrawImageUnscaled(bmp, 0, 0);
            gfx.Dispose();
            bmp.Dispose();
        }

        private void PaintParts(Graphics gfx)
        {
            if (textRows == null)
                return;

            // Per row, the span from the leftmost to the rightmost selected word gets a light
            // background one font height tall and a green underline; right stays 0 when the row
            // holds no selected word, which skips the highlight.
            foreach (var text in textRows)
            {
                int left = Int32.MaxValue;
                int right = 0;
                foreach (var w in text.Words)
                {
                    if (selectedWords.Contains(w) && w.Location.X < left)
                        left = w.Location.X;
                    if (selectedWords.Contains(w) && w.Location.X + w.Width > right)
                        right = w.Location.X + w.Width;
                }

                if (right > 0)
                {
                    gfx.FillRectangle(Brushes.WhiteSmoke, left, text.Top, right - left, panelParts.Font.Height);
                    gfx.DrawLine(Pens.Green, left, text.Top + panelParts.Font.Height, right, text.Top + panelParts.Font.Height);
                }

                foreach (var word in text.Words)
                {
                    // Word locations are relative to their row, so they are shifted down by the
                    // row's Top before drawing.
                    Point loc = new Point(word.Location.X, word.Location.Y);
                    loc.Offset(0, text.Top);
                    // While the button is held after a selection, the selected words are drawn
                    // gray to mark them as being dragged.
                    if (selectedWords.Contains(word) && mouseButtonDown)
                        gfx.DrawString(word.Text, panelParts.Font, Brushes.Gray, loc);
                    else
                        gfx.DrawString(word.Text, panelParts.Font, Brushes.Black, loc);
                }
            }
        }


        List<Word> selectedWords = new List<Word>();

        /// <summary>
        /// The selection follows the pointer only while no button is held, so it stays fixed once a
        /// drag begins.
        /// </summary>
        private void panelParts_MouseMove(object sender, MouseEventArgs e)
        {
            if (!mouseButtonDown)
                HandleUnselectedMouseMove(e);
        }

        private void HandleUnselectedMouseMove(MouseEventArgs e)
        {
            try
            {
                // Clearing first means a pointer below every row, or over a row that yields no
                // word, leaves nothing selected.
                if (selectedWords.Count > 0)
                {
                    selectedWords.Clear();
                    panelParts.Invalidate();
                }

                if (textRows == null)
                    return;

                // Example: with rowHeight 30, Y 75 gives row 2; a Y past the last row returns with
                // the selection already cleared.
                int rowIndex = e.Y / rowHeight;
                if (rowIndex >= textRows.Count)
                    return;

                int selectCount = GetSelectionCount(e,rowIndex);

                bool leftIsClosest;
                Word word = textRows[rowIndex].GetClosestWord(e.X, out leftIsClosest);

                if (word != null)
                {
                    selectedWords.Add(word);
                    if (selectCount > 1)
                    {
                        int left = word.Index;
                        int right = word.Index;
                        
                        bool added;
                        
                        // Grows the selection outward from the chosen word, taking word.Index as
                        // its position in the row, one word per side per pass. Each pass starts on
                        // the left when leftIsClosest is true and on the right otherwise; a side
                        // that has reached the row's end is skipped. The loop ends once
                        // selectCount words are held or a pass adds nothing. Example: five words,
                        // chosen index 2, leftIsClosest true, selectCount 3 selects indexes 2, 1
                        // and 3.
                        do
                        {
                            added = false;
                            if (leftIsClosest)
                            {
                                if (left > 0)
                                {
                                    left--;
                                    if (textRows[rowIndex].Words.Count > left)
                                        selectedWords.Add(textRows[rowIndex].Words[left]);
                                    added = true;
                                    if (selectedWords.Count >= selectCount)
                                        break;
                                }

                                // A continue inside the do-while jumps to the while test, so a
                                // pass that added nothing ends the loop.
                                if (right >= textRows[rowIndex].Words.Count - 1)
                                    continue;
                                right++;
                                if (textRows[rowIndex].Words.Count > right)
                                    selectedWords.Add(textRows[rowIndex].Words[right]);
                                added = true;
                                if (selectedWords.Count >= selectCount)
                                    break;
                                else
                                    continue;
                            }

                            else
                            {
                                if (right < textRows[rowIndex].Words.Count - 1)
                                {
                                    right++;
                                    if (textRows[rowIndex].Words.Count > right)
                                        selectedWords.Add(textRows[rowIndex].Words[right]);
                                    added = true;
                                    if (selectedWords.Count >= selectCount)
                                        break;
                                }

                                if (left <= 0)
                                    continue;
                                left--;
                                if (textRows[rowIndex].Words.Count > left)
                                    selectedWords.Add(textRows[rowIndex].Words[left]);
                                added = true;
                                if (selectedWords.Count >= selectCount)
                                    break;
                                else
                                    continue;
                            }
                        } while (added);
                    }

                    panelParts.Invalidate();
                }
            }
            catch (Exception ex)
            {
                // An exception during selection is only traced, and whatever was selected up to
                // that point stays selected.
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
            }
        }

        bool mouseButtonDown;

        /// <summary>
        /// Does nothing without a selection. The words are sorted before the text is built, so the
        /// dragged string follows Word's ordering rather than the alternating order in which the
        /// words were added.
        /// </summary>
        private void panelParts_MouseDown(object sender, MouseEventArgs e)
        {
            if (selectedWords.Count == 0)
                return;
            
            mouseButtonDown = true;
            panelParts.Invalidate();

            selectedWords.Sort();
            string dragText = "";
            foreach (var w in selectedWords)
                dragText += w.Text + " ";

            dragText = dragText.Trim();

            DoDragDrop(dragText, DragDropEffects.Move);
        }

        private void panelParts_MouseUp(object sender, MouseEventArgs e)
        {
            mouseButtonDown = false;
            panelParts.Invalidate();
        }

        /// <summary>
        /// Leaving the panel ends the gray drag look, but no repaint is requested here.
        /// </summary>
        private void panelParts_MouseLeave(object sender, EventArgs e)
        {
            mouseButtonDown = false;
        }

        int rowHeight;

        /// <summary>
        /// Maps the pointer's height within a row to a word count. Rows of zero or one word return
        /// that count, and the top font-height band returns 1. Below that band, the remaining
        /// height is cut into count-1 equal slots, and slot k yields k+2, capped at count. Example:
        /// font height 10, rowHeight 30, five words: each slot is 20/4 = 5 pixels, so localY 23
        /// gives slot (23-10)/5 = 2 and a count of 4, while localY 29 gives slot 3 and all 5 words.
        /// </summary>
        private int GetSelectionCount(MouseEventArgs e, int rowIndex)
        {
            var count = textRows[rowIndex].Words.Count;
            if (count <= 1)
                return textRows[rowIndex].Words.Count;

            int localY = e.Y - rowIndex * rowHeight;

            int localY2 = localY - panelParts.Font.Height;
            if (localY2 <= 0)
                return 1;

            int analysisHeight = rowHeight - panelParts.Font.Height;
            int countDivisions = count - 1;
            int widthOfSlot = analysisHeight / countDivisions;

            int localY3 = localY - panelParts.Font.Height;
            int slot = localY3 / widthOfSlot;

            return Math.Min(slot + 2, count);
        }

        /// <summary>
        /// Removes each selected word from whichever row holds it, clears the selection and
        /// repaints, then hides the form when no row has any word left.
        /// </summary>
        internal void TxtDropped()
        {
            foreach (var w in selectedWords)
            {
                foreach (var tr in textRows)
                    tr.RemoveWord(w);
            }
            selectedWords.Clear();
            panelParts.Invalidate();

            {
                int wordCount = 0;
                foreach (var tr in textRows)
                {
                    foreach (var w in tr.Words)
                        wordCount++;
                }
                if (wordCount == 0)
                    this.Hide();
            }
        }

        /// <summary>
        /// Hiding rather than closing keeps the form and its rows available to be shown again.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Hide();
        }


        private void TextPartForm_Load(object sender, EventArgs e)
        {
        }

        private void TextPartForm_Shown(object sender, EventArgs e)
        {
            ActiveControl = panelParts;
        }
    }
}
