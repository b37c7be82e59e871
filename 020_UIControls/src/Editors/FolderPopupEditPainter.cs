/*
 * Paints a grid cell editor as a picture of its folder row. The base button-edit drawing is kept,
 * and in Normal or Hot state the cell is refilled with the paint appearance. When the editor
 * belongs to a grid cell whose row is a FolderItem, that item renders an image of the cell's size,
 * which is drawn unscaled at the cell's corner.
 */
using System.Xml.Serialization;
using System.Drawing;

using System.Windows.Forms;
using System.Drawing.Design;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Editors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using BLL;

namespace UIControls.Editors {
  public class FolderPopupEditPainter : DevExpress.XtraEditors.Drawing.ButtonEditPainter {
    protected override void DrawContent(ControlGraphicsInfoArgs info) {
      base.DrawContent(info);
      // In any other state the base drawing stays underneath the image.
      if(info.ViewInfo.State == DevExpress.Utils.Drawing.ObjectState.Normal || info.ViewInfo.State == ObjectState.Hot) {
          info.ViewInfo.PaintAppearance.FillRectangle(info.Cache, info.Bounds);
        }
      FolderPopupEditViewInfo p = info.ViewInfo as FolderPopupEditViewInfo;
      if(p.Tag == null || !(p.Tag is GridCellInfo))
        return;
      int row = (p.Tag as GridCellInfo).RowHandle;
      GridView view = (p.Tag as GridCellInfo).ColumnInfo.Column.View as GridView;
      FolderItem folderItem = view.GetRow(row) as FolderItem;
      if(folderItem == null)
        return;
      int width = info.Bounds.Width;
      int height = info.Bounds.Height;
      Color col = info.ViewInfo.PaintAppearance.BackColor;
      // The font comes from Appearance while the back color comes from PaintAppearance.
      Image image = folderItem.GetFolderImagesAndTexts(width, height, info.ViewInfo.Appearance.Font, col);
      info.Graphics.DrawImageUnscaled(image, info.Bounds.Location);
    }
  }
}
