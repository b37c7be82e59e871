/*
 * Paints a grid cell editor as a picture of the row's categories. After the base button-edit
 * drawing, it fills the cell with the paint appearance. Then, only when the editor sits in a grid
 * cell bound to a FolderItem row, it asks FolderItem for an image sized to the cell and draws it
 * at the cell's top-left corner.
 */
using DevExpress.XtraEditors.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using BLL;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace UIControls.Editors {
  public class CategoryPopupEditPainter : ButtonEditPainter {
    protected override void DrawContent(ControlGraphicsInfoArgs info) {
      base.DrawContent(info);
      if(info.ViewInfo.State == DevExpress.Utils.Drawing.ObjectState.Normal || info.ViewInfo.State == ObjectState.Hot) {
        info.ViewInfo.PaintAppearance.FillRectangle(info.Cache, info.Bounds);
      } else { 
        info.ViewInfo.PaintAppearance.FillRectangle(info.Cache, info.Bounds);
      }
      CategoryPopupEditViewInfo p = info.ViewInfo as CategoryPopupEditViewInfo;
      if(p.Tag == null || !(p.Tag is GridCellInfo))
        return;
      // The row handle and the column's view together lead back to the data object shown in this
      // cell.
      int row = (p.Tag as GridCellInfo).RowHandle;
      GridView view = (p.Tag as GridCellInfo).ColumnInfo.Column.View as GridView;
      FolderItem folderItem = view.GetRow(row) as FolderItem;
      if(folderItem == null)
        return;
      int width = info.Bounds.Width;
      int height = info.Bounds.Height;
      Image image;
      image = FolderItem.GetCategoryImagesAndTexts(width, height, 
        info.ViewInfo.PaintAppearance.Font,info.ViewInfo.PaintAppearance.BackColor, 
        folderItem.Categories, folderItem);
      info.Graphics.DrawImageUnscaled(image, info.Bounds.Location);
    }
  }
}
