/*
 * Shows two lists of Folder objects, attending and not attending, in two grids separated by a
 * splitter, and lets the user move the selected folders from one list to the other. LoadData binds
 * the caller's own lists as the grid data sources, so every move changes those lists in place.
 * Clicking the action cell of a selected, focused row moves all selected folders to the other
 * list, raises AttendeeRemoved or AttendeeAdded once per folder, then refreshes both grids and
 * recalculates column widths. Both grids share one owner-draw handler, which uses the fonts and
 * string formats created in the Load handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using BLL;

namespace Attendees
{
  public partial class AttendeesCtrl : DevExpress.XtraEditors.XtraUserControl
  {

    /// <summary>
    /// Size in pixels of the requested folder thumbnails and of the square they are drawn into.
    /// </summary>
    private int imgSize = 32;
    private EventHandler<AttendeesArgs> attendeeAdded;

    public event EventHandler<AttendeesArgs> AttendeeAdded
    {
      // Synchronized accessors lock on this instance, so concurrent subscribe and unsubscribe
      // calls cannot lose a handler while the delegates are combined.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        attendeeAdded = attendeeAdded + value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        attendeeAdded = attendeeAdded - value;
      }
    }

    private EventHandler<AttendeesArgs> attendeeRemoved;

    public event EventHandler<AttendeesArgs> AttendeeRemoved
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        attendeeRemoved = attendeeRemoved + value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        attendeeRemoved = attendeeRemoved - value;
      }
    }

    /// <summary>
    /// The same list object passed to LoadData; the click handlers add and remove items in it
    /// directly.
    /// </summary>
    private List<Folder> foldersAttending;

    public List<Folder> FoldersAttending
    {
      get { return foldersAttending; }
    }

    private List<Folder> foldersNotAttending;

    public List<Folder> FoldersNotAttending
    {
      get { return foldersNotAttending; }
    }
  #region constructors

    public AttendeesCtrl() : base()
    {
        InitializeComponent();
    }

    #endregion

    /// <summary>
    /// The lists are not copied, so moves made by the click handlers show up in the caller's lists.
    /// </summary>
    public void LoadData(List<Folder> atts, List<Folder> noAtts)
    {
      this.foldersAttending = atts;
      this.foldersNotAttending = noAtts;
      this.gridControlAtendees.DataSource = FoldersAttending;
      this.gridControlNot.DataSource = FoldersNotAttending;
    }

    private void AttendeesCtrl_Load(object sender, EventArgs e)
    {
      // text1Format puts the owner name at the bottom of the upper half of the cell, and
      // text2Format puts the folder name at the top of the lower half. Both stay on one line and
      // end in an ellipsis when too long.
      text1Format = new StringFormat();
      text1Format.Alignment = StringAlignment.Near;
      text1Format.LineAlignment = StringAlignment.Far;
      text1Format.FormatFlags = StringFormatFlags.NoWrap;
      text1Format.Trimming = StringTrimming.EllipsisCharacter;

      text2Format = new StringFormat();
      text2Format.Alignment = StringAlignment.Near;
      text2Format.LineAlignment = StringAlignment.Near;
      text2Format.FormatFlags = StringFormatFlags.NoWrap;
      text2Format.Trimming = StringTrimming.EllipsisCharacter;

      userFont = new Font(Font, FontStyle.Regular);
      folderFont = new Font(Font, FontStyle.Regular);
    }
    private void AttendeesCtrl_VisibleChanged(object sender, EventArgs e)
    {
      // Each visibility change moves the splitter by one pixel, which resizes the panels beside
      // it; the position grows by one every time this runs.
      splitter1.SplitPosition += 1;
    }

    private StringFormat text1Format;
    private StringFormat text2Format;
    
    private Font userFont;
    private Font folderFont;

    /// <summary>
    /// Returns early until LoadData has bound both grids, because the list counts are read below.
    /// </summary>
    private void CalcColumnWidths()
    {
      if (gridControlAtendees.DataSource == null || gridControlNot.DataSource == null)
      {
        return;
      }
      using (Graphics g = CreateGraphics())
      {
        int controlWidth = gridControlAtendees.Width;
        // Integer division gives the number of whole rows that fit. With a height of 200 and rows
        // of 36, 200 / 36 = 5, so 6 or more folders leave 18 pixels for a vertical scroll bar.
        if (gridControlAtendees.Height / (gridViewAttendees.RowHeight) < FoldersAttending.Count)
        {
          controlWidth -= 18;
        }
        // The action column is the caption width plus 20 pixels of padding, and the folder column
        // gets the rest. For example, caption 70.4 gives 90, and a 300-pixel grid with a scroll
        // bar leaves 282 - 90 = 192.
        this.gridColumnAttAction.Width = (int)g.MeasureString(
          UIControls.Resources.Strings.ATT_UNINVITE, Font).Width + 20;
        this.gridColumnAttFolder.Width = controlWidth - gridColumnAttAction.Width;

        controlWidth = gridControlNot.Width;
        if (gridControlNot.Height / (gridViewNot.RowHeight) < FoldersNotAttending.Count)
        {
          controlWidth -= 18;
        }
        this.gridColumnNotAction.Width = (int)g.MeasureString(
          UIControls.Resources.Strings.ATT_INVITE, Font).Width + 20;
        this.gridColumnNotFolder.Width = controlWidth - gridColumnNotAction.Width;

      }
    }

    #region events

    private void gridView1_CustomDrawCell(object sender,
  DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
      // The sender is not used; the column's view tells which grid, and so which list, the row
      // belongs to.
      GridView view = (GridView)e.Column.View;
      if (e.Column == gridColumnAttFolder || e.Column == gridColumnNotFolder)
      {

        Folder aFolder = view.GetRow(e.RowHandle) as Folder;

        if (aFolder == null)
        {
          return;
        }
        Image img = aFolder.GetThumbnailImage(imgSize);
        // h centres the thumbnail vertically: a 36-pixel row and a 32-pixel image give 18 - 16 =
        // 2. The same h is reused as the gap before the text.
        int h = e.Bounds.Height / 2 - img.Height / 2;
        e.Graphics.DrawImage(img,
            new Rectangle(e.Bounds.X, e.Bounds.Top + h, imgSize, imgSize));

        // rect is the upper half of the cell, for the owner name; rect2 runs from one pixel below
        // it to the bottom, for the folder name. A 36-pixel cell gives 18 pixels each.
        Rectangle rect = new Rectangle(
            e.Bounds.X + h + img.Width + 2,
            e.Bounds.Top,
            e.Bounds.Width - h - img.Width - 2,
            e.Bounds.Height / 2);
        Rectangle rect2 = new Rectangle(
            rect.X, rect.Bottom + 1,
            rect.Width, e.Bounds.Height - rect.Height);

        string user = aFolder.OwnerDisplayName;
        string folder = aFolder.Name;

        e.Appearance.DrawString(e.Cache, user, rect,
            userFont, e.Appearance.GetForeBrush(e.Cache), text1Format);
        // Selected rows draw the folder name with the appearance brush; other rows draw it in
        // gray, centred by hand in rect2 and one pixel higher.
        if (view.IsRowSelected(e.RowHandle))
        {
          e.Appearance.DrawString(e.Cache, folder, rect2,
              folderFont, e.Appearance.GetForeBrush(e.Cache), text2Format);

        }
        else
        {
          e.Graphics.DrawString(folder, folderFont, Brushes.Gray,
              rect2.X - 2,
              rect2.Top + (rect2.Height / 2) - (folderFont.Height / 2) - 1);
        }
        // With no display text left, any default painting of the cell draws no text over the
        // custom drawing.
        e.DisplayText = null;
      }
      else if (e.Column == gridColumnAttAction || e.Column == gridColumnNotAction)
      {
        // The attendees view shows the uninvite text and icon, and the other view shows the invite
        // ones. Selected rows swap in the colour icon, and others keep the black-and-white one.
        Image unhappy = BLL.Resources.Images.delete_BW16;
        string unhappyText = UIControls.Resources.Strings.ATT_UNINVITE; ;
        if (view == gridViewNot)
        {
          unhappyText = UIControls.Resources.Strings.ATT_INVITE;
          unhappy = BLL.Resources.Images.ADD_BW16;
        }

        if (view.IsRowSelected(e.RowHandle))
        {
          if (view == gridViewAttendees)
          {
            unhappy = BLL.Resources.Images.delete_16;
          }
          else
          {
            unhappy = BLL.Resources.Images.ADD_16;
          }
          // The width of delete_16 is used as the icon slot for both icons; the text starts 4
          // pixels after it.
          e.Appearance.DrawString(e.Cache, unhappyText,
              new Rectangle(e.Bounds.Left + BLL.Resources.Images.delete_16.Width + 4,
                e.Bounds.Top,
                e.Bounds.Width - BLL.Resources.Images.delete_16.Width - 4, e.Bounds.Height));
        }
        else
        {
          e.Graphics.DrawString(unhappyText, Font, Brushes.LightGray,
              e.Bounds.Left + 2 + BLL.Resources.Images.delete_16.Width,
              e.Bounds.Top + e.Bounds.Height / 2 - Font.Height / 2);
        }
        // Both icons are centred using delete_16's height and drawn at 16 by 16 on the left edge.
        int h = e.Bounds.Height / 2 - BLL.Resources.Images.delete_16.Height / 2;

        e.Graphics.DrawImage(unhappy,
            e.Bounds.Left, e.Bounds.Top + h, 16, 16);
      }
    }

    /// <summary>
    /// Both grids use this handler for SizeChanged.
    /// </summary>
    private void gridControlAtendees_SizeChanged(object sender, EventArgs e)
    {
      CalcColumnWidths();
    }

    #endregion

    private void gridViewAttendees_RowCellClick(object sender, RowCellClickEventArgs e)
    {
      // Acts only on a left click in the action cell of a row that is both selected and focused.
      if (e.Column == gridColumnAttAction && e.Button == MouseButtons.Left
          && this.gridViewAttendees.IsRowSelected(e.RowHandle)
          && e.RowHandle == this.gridViewAttendees.FocusedRowHandle)
      {
        // Row handles are turned into Folder objects before either list changes, since changing
        // the bound list can shift the rows the handles point to.
        List<int> selected = new List<int>(gridViewAttendees.GetSelectedRows());
        List<Folder> folders = new List<Folder>(selected.Count);
        foreach (int row in selected)
        {
          folders.Add(gridViewAttendees.GetRow(row) as Folder);
        }

        foreach (Folder folder in folders)
        {
          if (folder != null)
          {
            // Null rows are skipped, and each folder that moves raises one event.
            FoldersAttending.Remove(folder);
            FoldersNotAttending.Add(folder);
            if (attendeeRemoved != null)
            {
              attendeeRemoved(this, new AttendeesArgs(folder));
            }
          }
        }
        // Both grids re-read their lists. Widths are recalculated because the row counts changed,
        // which can add or drop the scroll-bar allowance.
        this.gridControlAtendees.RefreshDataSource(); this.gridControlAtendees.Refresh();
        this.gridControlNot.RefreshDataSource(); this.gridControlNot.Refresh();
        this.CalcColumnWidths();
      }
    }

    private void gridViewNot_RowCellClick(object sender, RowCellClickEventArgs e)
    {
      if (e.Column == gridColumnNotAction && e.Button == MouseButtons.Left
        && this.gridViewNot.IsRowSelected(e.RowHandle)
        && e.RowHandle == this.gridViewNot.FocusedRowHandle)
      {
        // Mirrors the attendees handler in the other direction, raising AttendeeAdded for each
        // folder moved into the attending list.
        List<int> selected = new List<int>(gridViewNot.GetSelectedRows());
        List<Folder> folders = new List<Folder>(selected.Count);
        foreach (int row in selected)
        {
          folders.Add(gridViewNot.GetRow(row) as Folder);
        }

        foreach (Folder folder in folders)
        {
          if (folder != null)
          {
            FoldersAttending.Add(folder);
            FoldersNotAttending.Remove(folder);
            if (attendeeAdded != null)
            {
              attendeeAdded(this, new AttendeesArgs(folder));
            }
          }
        }
        this.gridControlAtendees.RefreshDataSource(); this.gridControlAtendees.Refresh();
        this.gridControlNot.RefreshDataSource(); this.gridControlNot.Refresh();
        this.CalcColumnWidths();
      }
    }
  }
}
