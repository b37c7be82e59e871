/*
 * Paints a folder node's indent: it clears the area, draws a strip in the owner's colour at the
 * left and, for nodes with children, a plus or minus box. Callers pass their colour dictionary and
 * indent width by reference, so the values filled in on the first draw stay for later nodes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BLL;
using DevExpress.XtraTreeList;

namespace UIControls
{
    /// <summary>
    /// Paints the indent of a folder tree node: a strip in the colour of the folder's owner (the
    /// colour of the owner's first folder met), with the node's expand box.
    /// </summary>
    internal static class FolderTreeIndent
    {
        internal static void Draw(TreeList tree, CustomDrawNodeIndentEventArgs e, ref Dictionary<string, Color> ownerIdColors, ref int oneIndentWidth)
        {
            Folder folder = tree.GetDataRecordByNode(e.Node) as Folder;
            if (folder == null || e.Bounds.Width <= 0)
                return;
            // A negative width means not yet measured; one level is the indent width divided by
            // level plus one, e.g. 60 pixels at level 2 gives 20.
            if (oneIndentWidth < 0)
                oneIndentWidth = e.Bounds.Width / (e.Node.Level + 1);
            if (ownerIdColors == null)
                ownerIdColors = new Dictionary<string, Color>();

            // Ownerless folders all share one key and so one colour.
            string ownerId = folder.Owner == null ? "" : folder.Owner.OidString;
            Color color;
            if (!ownerIdColors.TryGetValue(ownerId, out color))
                ownerIdColors[ownerId] = color = folder.Color;

            e.Appearance.FillRectangle(e.Cache, e.Bounds);
            using (SolidBrush brush = new SolidBrush(color))
                e.Graphics.FillRectangle(brush, e.Bounds.X, e.Bounds.Y, Math.Max(3, oneIndentWidth / 4), e.Bounds.Height);
            if (e.Node.HasChildren)
            {
                // Centres a 9-pixel box in the last level, e.g. width 20 puts it at Right − 20 +
                // 5.
                Rectangle box = new Rectangle(e.Bounds.Right - oneIndentWidth + (oneIndentWidth - 9) / 2, e.Bounds.Y + (e.Bounds.Height - 9) / 2, 9, 9);
                e.Graphics.FillRectangle(Brushes.White, box);
                e.Graphics.DrawRectangle(Pens.Gray, box);
                e.Graphics.DrawLine(Pens.Black, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
                if (!e.Node.Expanded)
                    e.Graphics.DrawLine(Pens.Black, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
            }
            // Handled keeps the tree from painting its own indent over this one.
            e.Handled = true;
        }
    }
}
