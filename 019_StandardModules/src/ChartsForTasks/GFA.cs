/*
 * Draws scheduled tasks as horizontal bars on a day-scaled timeline that the user can pan, scroll
 * and hover for details. LoadData turns tasks into GFABar items, SortBars stacks overlapping bars
 * into rows and fixes the date range, and CalcMetrics converts dates into pixel rectangles in
 * chart coordinates. Painting and hit-testing then subtract the shared Offset to reach screen
 * coordinates. Mouse handlers change Offset by dragging, by the scroll knob or by paging, and the
 * timer keeps a released drag coasting. Hovering a bar builds a popup rectangle, and clicks set
 * FocusedObject or raise ObjectDoubleClicked with the task.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Xpo;
using BLL;
using BLL.Trace;
using LowLevelTools;

namespace ChartsForTasks
{
    public class GFA : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// The skin is looked up first because painting reads currentSkin. CalcMetrics runs while
        /// hoursPerPix is still 0, which does no harm only because bars is null and it returns
        /// before dividing. The later value of 0.2 hours per pixel gives 5 px per hour and 120 px
        /// per day.
        /// </summary>
        public GFA()
        {
            InitPaintElementsFromSkin();
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            CalcMetrics();
            hoursPerPix = .2;
            zoom = Zooms.Days;
        }

        public event EventHandler ObjectDoubleClicked;
        public event EventHandler FocusedObjectChanged;


        /// <summary>
        /// Raises FocusedObjectChanged only when the new value differs by reference from the
        /// current one, so reassigning the same task raises nothing.
        /// </summary>
        public object FocusedObject
        {
            get { return focusedObject; }
            set 
            {
                if (focusedObject==value)
                    return;
                focusedObject = value;
                if(FocusedObjectChanged!=null)
                    FocusedObjectChanged(this, new EventArgs());
            }
        }
        /// <summary>
        /// Writing this field directly bypasses the property and raises no event.
        /// </summary>
        public object focusedObject;

        /// <summary>
        /// Set on Load; until then size changes do not recompute the layout.
        /// </summary>
        bool initialized;
        /// <summary>
        /// Null until LoadData runs; the paint, mouse and layout code all check it.
        /// </summary>
        List<GFABar> bars;

        public enum Zooms { Days=0, Weeks=1, Months=2 }

        Zooms zoom;
        /// <summary>
        /// Hours per pixel; every date-to-pixel conversion divides hours by it.
        /// </summary>
        double hoursPerPix;

        /// <summary>
        /// Lower bound on rowCount, so a few bars still get rows one fifteenth of the bar area high
        /// instead of filling it.
        /// </summary>
        int minRowCount=15;
        /// <summary>
        /// Divides the bar area height into rows; set by SortBars.
        /// </summary>
        int rowCount = 1;
        int rowHeight;
        int barHeight;

        /// <summary>
        /// Date at chart pixel 0, seven days before the first sorted bar's date.
        /// </summary>
        DateTime absoluteStart;
        /// <summary>
        /// Chart width in pixels, kept in step with AbsoluteEnd; it bounds Offset.
        /// </summary>
        int absoluteEndPx;
        DateTime AbsoluteEnd {
            get { return absoluteEnd; }
            // The range is never shorter than 14 days. With hoursPerPix at 0.2, 14 days is 336
            // hours, so absoluteEndPx becomes 1680.
            set { 
                if((value-absoluteStart).TotalDays<14)
                    absoluteEnd = absoluteStart.AddDays(14);
                else
                    absoluteEnd = value;
                TimeSpan ts = absoluteEnd - absoluteStart;
                absoluteEndPx=(int)(ts.TotalHours/hoursPerPix);
            } 
        }
        DateTime absoluteEnd;

        /// <summary>
        /// Horizontal scroll position in pixels; chart rectangles are shifted left by it to get
        /// screen positions.
        /// </summary>
        int offset;
        int Offset { 
            get{ return offset; }
            // Clamps to 0 first, then to absoluteEndPx minus the control width, so the right end
            // of the chart cannot scroll past the window.
            set { 
                if (value < 0) 
                { 
                    offset = 0; 
                    return; 
                }
                if(value>absoluteEndPx-Width)
                {
                    offset = absoluteEndPx - Width;
                    return;
                }
                offset = value; } }

        // Layout
        Rectangle areaBars;
        /// <summary>
        /// Set by CalcMetrics: the timeline strip at the top, a 17 px scroll bar at the bottom, and
        /// the bars in between.
        /// </summary>
        Rectangle areaTimeline;
        Rectangle areaScrollHorz;

        /// <summary>
        /// True while a drag in the chart or the timeline is in progress. panningAnchor is the
        /// previous mouse position, and panningPxPerTick is the last drag step, which the timer
        /// reuses as the coasting speed.
        /// </summary>
        bool panning;
        Point panningAnchor;
        double panningPxPerTick = 0;

        /// <summary>
        /// Popup width in pixels; it is also the wrap width used to measure TextHeight.
        /// </summary>
        int popupWidth = 300;

        /// <summary>
        /// Bar under the mouse, the popup rectangle, and the point where the bubble's pointer meets
        /// the bar; a null hotBar means no popup.
        /// </summary>
        GFABar hotBar;
        Rectangle hotBarRect;
        Point hotBarPoint;

        /// <summary>
        /// Scroll thumb in screen coordinates. knobAnchor holds the last mouse point of a thumb
        /// drag and is Point.Empty when no drag is active.
        /// </summary>
        Rectangle knobRect;
        Point knobAnchor;

        /// <summary>
        /// Eleven fonts indexed by bar priority, so Prio must be 0 to 10; the second set adds
        /// strikeout for cancelled tasks.
        /// </summary>
        Font[] prioFonts;
        Font[] prioFontsCancelled;

        private IContainer components;
        private Timer panningTimer;

        private void GFA_Load(object sender, EventArgs e)
        {
            initialized = true;
        }

        /// <summary>
        /// Rebuilds the layout from the current size, rowCount and date range. It needs SortBars to
        /// have set rowCount and absoluteStart, and it runs again after loading and on resize.
        /// </summary>
        void CalcMetrics()
        {
            int timelineHeight = Font.Height+10;
            areaTimeline = new Rectangle(0, 0, Width-1, timelineHeight);
            areaScrollHorz = new Rectangle(0, Height - 17, Width-1, 17);

            areaBars = new Rectangle(0, areaTimeline.Height, Width-1, Height - areaTimeline.Height - areaScrollHorz.Height-1);

            // Example: a 500 px bar area with the minimum 15 rows gives 33 px rows and 29 px bars.
            rowHeight = areaBars.Height/ rowCount;
            barHeight = rowHeight-4;

            prioFonts=new Font[11];
            prioFontsCancelled=new Font[11];
            // Font sizes run up from 9 px in eleven equal steps; dividing by 11 rather than 10
            // keeps the largest just under maxHeight. With 29 px bars, maxHeight is 21, the step
            // is about 1.09, and sizes go from 9 to about 19.9 px.
            int maxHeight = barHeight-8;
            int minHeight = 9;
            if (maxHeight < minHeight)
                maxHeight = minHeight;
            float step = (float)(maxHeight - minHeight) /(float)11.0;
            int i;
            for(i=0;i<11;i++)
            {
                prioFonts[i] = new Font(Font.FontFamily, minHeight + i * step, FontStyle.Regular, GraphicsUnit.Pixel);
                prioFontsCancelled[i] = new Font(prioFonts[i], FontStyle.Strikeout);
            }

            if (bars == null)
                return;
            Graphics g = CreateGraphics();
            foreach (GFABar bar in bars)
            {
                double starth = (bar.Start - absoluteStart).TotalHours;
                double durh = (bar.Deadline - bar.Start).TotalHours;
                // Positions are in chart pixels, not screen pixels: a bar starting 48 hours after
                // absoluteStart sits at x 240 whatever the scroll position.
                bar.AbsRect = new Rectangle((int)(starth / hoursPerPix), areaTimeline.Bottom + bar.Row * rowHeight + 2, (int)(durh / hoursPerPix), barHeight);

                // full rect
                SizeF ss = g.MeasureString(bar.Subject, prioFonts[bar.Prio]);
                int fullWidth = (int)ss.Width;
                // When the subject is wider than the bar, the hit and text rectangle grows to the
                // text width plus 4, so the whole label is clickable.
                if (fullWidth > bar.AbsRect.Width)
                    bar.AbsFullRect = new Rectangle(bar.AbsRect.X, bar.AbsRect.Y, fullWidth + 4, bar.AbsRect.Height);
                else
                    bar.AbsFullRect = bar.AbsRect;

                // popup height
                string text = string.Format("{0}\r\n\r\n{1}", bar.Subject, bar.Desc);
                // Measured with the same text the popup draws, wrapped at popupWidth, so the popup
                // can size itself to it.
                int h = (int)g.MeasureString(text, Font, popupWidth).Height+1;
                bar.TextHeight = h;
            }

            // The knob size depends on the window width, so it is recomputed with every layout.
            UpdateKnobPosition();
        }

        /// <summary>
        /// Replaces all bars. With no tasks it returns before sorting, layout or repaint.
        /// </summary>
        public void LoadData(XPCollection<FolderTaskItem> tasks)
        {
            bars = new List<GFABar>();
            if (tasks.Count == 0)
                return;

            foreach (FolderTaskItem item in tasks)
            {
                DateTime deadline;
                DateTime start;
                // DateTime.MinValue means unset. A task with one date becomes a zero-length bar at
                // that date, and a task with neither date is left out.
                if (item.Start != DateTime.MinValue && item.Deadline != DateTime.MinValue)
                {
                    start = item.Start;
                    deadline = item.Deadline;
                }
                else if (item.Start != DateTime.MinValue && item.Deadline == DateTime.MinValue)
                {
                    start = item.Start;
                    deadline = item.Start;
                }
                else if (item.Start == DateTime.MinValue && item.Deadline != DateTime.MinValue)
                {
                    start = item.Deadline;
                    deadline = item.Deadline;
                }
                else
                    continue;

                // The task itself is stored as LinkedObject; painting casts it back to
                // FolderTaskItem, and clicks hand it out.
                GFABar bar = new GFABar(item.Subject, deadline, start, item.Priority, item.Progress, item.Description, item);
                bars.Add(bar);
            }
            // SortBars must run before CalcMetrics because it sets absoluteStart and rowCount,
            // which the pixel rectangles depend on.
            SortBars();
            CalcMetrics();

            Invalidate();
        }

        /// <summary>
        /// Orders the bars, assigns each to a row so that overlapping bars stack, and sets the
        /// chart's date range. It reads prioFonts, so CalcMetrics must have run once before.
        /// </summary>
        void SortBars()
        {
            if (bars == null || bars.Count == 0)
                return;

            rowCount = 1;
            bars.Sort(new ChartGFABarComparer());
            // Setting AbsoluteEnd equal to the start makes the setter extend it to the 14-day
            // minimum.
            absoluteStart = bars[0].Start.Date.AddDays(-7);
            AbsoluteEnd = absoluteStart;
            int lastbarStart = -1;
            int lastbarEnd = -1;
            int lastBarRow = 0;
            Graphics g = CreateGraphics();
            foreach (GFABar bar in bars)
            {
                double starth = (bar.Start - absoluteStart).TotalHours;
                double durh = (bar.Deadline - bar.Start).TotalHours;
                int istart = (int)(starth/hoursPerPix);
                int iend = istart+(int)(durh/hoursPerPix);
                // A bar's extent includes its label, so a short bar with a long subject still
                // takes up space to the end of its label.
                int textWidth = (int)g.MeasureString(bar.Subject, prioFonts[bar.Prio]).Width;
                if (istart+textWidth > iend)
                    iend = istart + textWidth;

                // A bar that starts inside the current cluster's span goes to the next row down
                // and widens the span; any other bar starts a new cluster on row 0. Example: A
                // spans 0 to 300 px, B starts at 100 and goes to row 1, and C starts at 400 and
                // returns to row 0.
                if (istart >= lastbarStart && istart < lastbarEnd)
                {
                    bar.Row = ++lastBarRow;
                    if (bar.Row > rowCount)
                        rowCount = bar.Row;
                    if(istart<lastbarStart || lastbarStart == -1)
                        lastbarStart = istart;
                    if(iend>lastbarEnd || lastbarEnd == -1)
                        lastbarEnd = iend;
                }
                else
                {
                    bar.Row = 0;
                    lastBarRow = 0;
                    lastbarStart = istart;
                    lastbarEnd = iend;
                }
                // The range runs at least 14 days past every deadline and 14 days past today.
                if (bar.Deadline.AddDays(14) > AbsoluteEnd)
                {
                    AbsoluteEnd = bar.Deadline.AddDays(14);
                }
                
            }
            if (AbsoluteEnd < DateTime.Today.AddDays(14))
                AbsoluteEnd = DateTime.Today.AddDays(14);
            if (rowCount < minRowCount)
                rowCount = minRowCount;
        }

        #region Skins

        Skin currentSkin = null;

        /// <summary>
        /// Loads the skin only once; UpdatePaintElementsFromSkin always reloads it from the default
        /// look and feel.
        /// </summary>
        public void InitPaintElementsFromSkin()
        {
            if (currentSkin == null)
                UpdatePaintElementsFromSkin();
        }

        public void UpdatePaintElementsFromSkin()
        {
            currentSkin = CommonSkins.GetSkin(UserLookAndFeel.Default);
        }

        #endregion


        private void GFA_SizeChanged(object sender, EventArgs e)
        {
            // Resizes before Load are skipped.
            if (!initialized)
                return;
            // Row height and the knob depend on the control size, so the layout is rebuilt.
            CalcMetrics();
            Invalidate();
        }

        /// <summary>
        /// With no bars, only a centred message is drawn. Otherwise the parts are painted in order,
        /// so the popup lands above the bars and its shadow beneath them. Any exception is written
        /// to the trace instead of leaving the handler.
        /// </summary>
        private void GFA_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (bars == null || bars.Count == 0)
                {
                    StringFormat strf = new StringFormat();
                    strf.Alignment = StringAlignment.Center;
                    strf.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(StandardModules.Resources.NO_TIMED_TASKS, Font, Brushes.Black, Bounds, strf);

                    return;
                }

                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                GraphicsCache cache = new GraphicsCache(e.Graphics);
                PaintScrollHorz(e, cache);

                PaintTimeline(e, cache);
                PaintMainBackground(e, cache);
                PaintPopupShadow(e);
                PaintBars(e);
                PaintPopup(e);

                cache.Dispose();
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Fills the bar area, shades weekends when zoomed to days, and draws a gray line at the
        /// current time.
        /// </summary>
        void PaintMainBackground(PaintEventArgs e, GraphicsCache cache)
        {
            e.Graphics.FillRectangle(Brushes.White, areaBars);

            if (zoom == Zooms.Days)
            {
                // offset loop
                int ph = (int)(24/hoursPerPix); // width of one day in pixels
                // Starting one day before the first visible day lets a Saturday just off the left
                // edge still shade the visible Sunday. Example: an Offset of 250 with 120 px days
                // gives cnt 1, so drawing begins at x -130.
                int cnt = Offset / ph - 1;

                int curx = cnt * ph;
                int ddraw = curx - Offset;
                DateTime dt = absoluteStart.AddDays(cnt);
                while (ddraw < Width)
                {
                    if (dt.DayOfWeek == DayOfWeek.Saturday)
                    {
                        // One rectangle two days wide covers both Saturday and Sunday.
                        Rectangle r = new Rectangle(ddraw, areaBars.Top, ph * 2, areaBars.Height);
                        e.Graphics.FillRectangle(Brushes.WhiteSmoke, r);
                    }
                    ddraw += ph;
                    dt = dt.AddDays(1);
                }
            }

            double todaystarth = (DateTime.Now - absoluteStart).TotalHours;
            int todayDraw = (int)(todaystarth / hoursPerPix)-Offset;
            e.Graphics.DrawLine(Pens.Gray, todayDraw, areaBars.Top, todayDraw, areaBars.Bottom-1);
        }

        /// <summary>
        /// Draws the skinned scroll shaft, then the thumb at knobRect's horizontal position but
        /// with the shaft's client height.
        /// </summary>
        void PaintScrollHorz(PaintEventArgs e, GraphicsCache cache)
        {
            ObjectPainter painter = SkinElementPainter.Default;
            SkinElement skinElement = currentSkin[CommonSkins.SkinScrollShaft];
            SkinElementInfo info = new SkinElementInfo(skinElement, areaScrollHorz);
            info.Cache = cache;
            info.State = ObjectState.Normal;
            info.ImageIndex = -1;
            info.CalcRectangle(areaScrollHorz);
            painter.DrawObject(info);
            Rectangle cr = painter.GetObjectClientRectangle(info);

            Rectangle kr = new Rectangle(knobRect.X, cr.Top, knobRect.Width, cr.Height);

            painter = SkinElementPainter.Default;
            skinElement = currentSkin[CommonSkins.SkinScrollButtonThumb];
            info = new SkinElementInfo(skinElement, kr);
            info.Cache = cache;
            info.State = ObjectState.Normal;
            info.ImageIndex = -1;
            info.CalcRectangle(kr);
            painter.DrawObject(info);
        }

        /// <summary>
        /// Scales the chart down to the scroll track, with k as chart pixels per track pixel.
        /// Example: a 1680 px chart in an 840 px window gives k 2 and a 420 px knob, and an Offset
        /// of 400 puts the knob at x 200. The knob is never narrower than 8 px.
        /// </summary>
        private void UpdateKnobPosition()
        {
            TimeSpan ts = AbsoluteEnd - absoluteStart;
            int totalPxWidth = (int)(ts.TotalHours / hoursPerPix);
            int visibleWidth = Width;

            float k = (float)totalPxWidth/visibleWidth;

            int newKnobWidth = (int)(visibleWidth / k);
            if (newKnobWidth < 8)
                newKnobWidth = 8;

            int newKnobOffset = (int)(Offset / k);

            knobRect = new Rectangle(areaScrollHorz.X + newKnobOffset, areaScrollHorz.Y + 1, newKnobWidth, areaScrollHorz.Height - 3);
        }

        /// <summary>
        /// Draws each bar at its chart position minus Offset. It puts a marker at the left edge, a
        /// 2 px light gray duration line starting 12 px to its right, and the subject beside it,
        /// struck out for cancelled tasks.
        /// </summary>
        void PaintBars(PaintEventArgs e)
        {
            if (bars == null || bars.Count == 0)
                return;

            foreach (GFABar bar in bars)
            {
                Rectangle r = bar.AbsRect;
                r.Offset(-Offset, 0);
                PaintUtils.PaintRoundFilledSquare(e.Graphics, Color.PaleGoldenrod, r.Left, r.Top + r.Height / 2 - 5);

                Rectangle tr = new Rectangle(r.X + 12, r.Y, r.Width - 12 - 2, 2);

                // full name
                Rectangle fullr = bar.AbsFullRect;
                Rectangle fr = new Rectangle(fullr.X - Offset+12, r.Top + r.Height / 2 - prioFonts[bar.Prio].Height / 2, bar.AbsFullRect.Width, barHeight - 4);

                // The gradient brush is made only for a line wider than zero.
                LinearGradientBrush brush = tr.Width > 0 ? new LinearGradientBrush(tr, Color.WhiteSmoke, Color.LightGray, 90) : null;
                try
                {
                    e.Graphics.FillRectangle(Brushes.LightGray, tr);
                    // LinkedObject must be a FolderTaskItem, as LoadData sets it.
                    if (((FolderTaskItem)bar.LinkedObject).Cancelled)
                    {
                        e.Graphics.DrawString(bar.Subject, prioFontsCancelled[bar.Prio], Brushes.Black, fr);
                    }
                    else
                    {
                        e.Graphics.DrawString(bar.Subject, prioFonts[bar.Prio], Brushes.Black, fr);
                    }
                }
                finally
                {
                    if (brush != null)
                        brush.Dispose();
                }
            }
        }

        /// <summary>
        /// Paints the ribbon-button background, then, clipped to its client area, one tick and
        /// short date per day from the first visible day. The clip is reset so later painting is
        /// not cut off.
        /// </summary>
        void PaintTimeline(PaintEventArgs e, GraphicsCache cache)
        {
            //ribbon
            ObjectPainter painter = SkinElementPainter.Default;
            SkinElement skinElement = currentSkin[RibbonSkins.SkinButton];
            SkinElementInfo info = new SkinElementInfo(skinElement, areaTimeline);
            info.Cache = cache;
            info.State = ObjectState.Normal;
            info.ImageIndex = -1;
            info.CalcRectangle(areaTimeline);
            painter.DrawObject(info);

            e.Graphics.SetClip(painter.GetObjectClientRectangle(info), CombineMode.Replace);
            if (zoom == Zooms.Days)
            {
                // offset loop
                int ph = (int)(24 / hoursPerPix); // width of one day in pixels
                int cnt = Offset / ph;

                int curx = cnt * ph;
                int ddraw = curx - Offset;
                DateTime dt = absoluteStart.AddDays(cnt);
                while (ddraw < Width)
                {
                    e.Graphics.DrawLine(Pens.Black, ddraw, areaTimeline.Bottom, ddraw, areaTimeline.Top + 12);
                    e.Graphics.DrawLine(Pens.Black, ddraw, areaTimeline.Top + 12, ddraw + 2, areaTimeline.Top + 12);
                    e.Graphics.DrawString(dt.ToShortDateString(), Font, Brushes.Black, ddraw + 2, areaTimeline.Top + 5);
                    ddraw += ph;
                    dt = dt.AddDays(1);
                }
            }
            e.Graphics.ResetClip();
        }

        /// <summary>
        /// Draws the popup bubble in translucent gray, 5 px right of and below the popup, so it
        /// reads as a shadow. The bool picks the pointer side and is true when the popup sits below
        /// the bar.
        /// </summary>
        void PaintPopupShadow(PaintEventArgs e)
        {
            if (hotBar == null)
                return;

            Image img = new Bitmap(hotBarRect.Width, hotBarRect.Height);
            Graphics g = Graphics.FromImage(img);
            Color c1 = Color.FromArgb(80, 230, 230, 230);
            Color c2 = Color.FromArgb(80, 230, 230, 230);
            PaintUtils.DrawSpeechBubble(g, hotBarRect, 18, Pens.LightGray, c1, c2, hotBarRect.Top == hotBarPoint.Y, hotBarPoint, false);
            e.Graphics.DrawImageUnscaled(img, hotBarRect.X + 5, hotBarRect.Y + 5);
        }

        /// <summary>
        /// Draws the popup bubble with the subject, a blank line and the description inside it,
        /// inset 6 px. When the popup is below the bar, the text moves down 10 px to clear the
        /// pointer.
        /// </summary>
        void PaintPopup(PaintEventArgs e)
        {
            if (hotBar == null)
                return;

            Image img = new Bitmap(hotBarRect.Width, hotBarRect.Height);
            Graphics g = Graphics.FromImage(img);
            bool andUnder = hotBarRect.Top == hotBarPoint.Y;
            PaintUtils.DrawSpeechBubble(g, hotBarRect, 18, Pens.LightGray, Color.WhiteSmoke, Color.White, andUnder, hotBarPoint, true);
            e.Graphics.DrawImageUnscaled(img, hotBarRect.X, hotBarRect.Y);
            
            Rectangle tr = new Rectangle(hotBarRect.X + 6, hotBarRect.Y + 6, hotBarRect.Width - 12, hotBarRect.Height - 22);
            if(andUnder)
                tr.Offset(0,10);
            
            string text = string.Format("{0}\r\n\r\n{1}", hotBar.Subject, hotBar.Desc);
            StringFormat f = new StringFormat();
            f.Trimming = StringTrimming.Word;
            e.Graphics.DrawString(text, Font, Brushes.Black, tr, f);
        }

        /// <summary>
        /// Any press stops coasting and ends any earlier drag. A press in the timeline, or in the
        /// bar area while no popup is shown, starts panning. On the scroll bar, the thumb starts a
        /// thumb drag, and the track on either side pages by one control width.
        /// </summary>
        private void GFA_MouseDown(object sender, MouseEventArgs e)
        {
            knobAnchor = Point.Empty;
            panning = false;
            if (panningTimer.Enabled)
            {
                panningPxPerTick = 0;
                panningTimer.Stop();
            }

            // start panning
            if ((areaBars.Contains(e.Location) && hotBar==null) || areaTimeline.Contains(e.Location))
            {
                panning = true;
                panningAnchor = e.Location;
                Cursor = Cursors.NoMoveHoriz;
                return;
            }
            if (areaScrollHorz.Contains(e.Location))
            {
                if (knobRect.Contains(e.Location))
                {
                    knobAnchor = e.Location;
                    return;
                }
                {
                    if (e.X < knobRect.X)
                    {
                        Offset -= Width;
                    }
                    else if (e.X > knobRect.Right)
                    {
                        Offset += Width;
                    }
                    UpdateKnobPosition();
                    Invalidate();
                }
            }

        }

        /// <summary>
        /// Focuses the first bar whose label rectangle, in screen coordinates, contains the click;
        /// a click anywhere else clears the focus.
        /// </summary>
        private void GFA_MouseClick(object sender, MouseEventArgs e)
        {
            if (bars != null)
            foreach (GFABar bar in bars)
            {
                Rectangle r = bar.AbsFullRect;
                r.Offset(-Offset, 0);

                if (r.Contains(e.Location))
                {
                    FocusedObject = bar.LinkedObject;
                    return;
                }
            }
            FocusedObject = null;
        }

        /// <summary>
        /// Raises ObjectDoubleClicked with the bar's task as the sender, not this control; a
        /// double-click on empty space raises nothing.
        /// </summary>
        private void GFA_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (bars == null)
                return;
            foreach (GFABar bar in bars)
            {
                Rectangle r = bar.AbsFullRect;
                r.Offset(-Offset, 0);

                if (r.Contains(e.Location))
                {
                    if (ObjectDoubleClicked != null)
                        ObjectDoubleClicked.Invoke(bar.LinkedObject, new EventArgs());
                    return;
                }
            }
        }

        /// <summary>
        /// Releasing a pan starts the timer, which keeps scrolling at the last drag step and slows
        /// down.
        /// </summary>
        private void GFA_MouseUp(object sender, MouseEventArgs e)
        {
            if (panning)
            {
                panning = false;
                Cursor = Cursors.Default;
                panningTimer.Start();
            }
            knobAnchor = Point.Empty;
        }

        /// <summary>
        /// Handles three cases in order: pan drag, thumb drag and hover. Hover runs only while
        /// nothing is coasting.
        /// </summary>
        private void GFA_MouseMove(object sender, MouseEventArgs e)
        {
            if (panning)
            {
                Point pt = e.Location;
                // dir is the mouse movement since the last event and is added straight to Offset;
                // it is also kept as the coasting speed. The popup is dropped while panning.
                int newpanningDx = panningAnchor.X - pt.X;
                int dir = -newpanningDx;

                Offset+=dir;
                panningAnchor = e.Location;
                this.panningPxPerTick = dir;
                if (dir < 0)
                    Cursor = Cursors.PanEast;
                else
                    Cursor = Cursors.PanWest;
                hotBar = null;
                hotBarRect = Rectangle.Empty;

                UpdateKnobPosition();
                Invalidate();
                return;
            }

            if (knobAnchor != Point.Empty)
            {
                // Thumb movement is scaled by k into chart pixels: with k 2, moving the thumb 10
                // px scrolls 20. The anchor moves with the mouse, so each event adds only its own
                // step.
                int dir = e.Location.X - knobAnchor.X;
                TimeSpan ts = AbsoluteEnd - absoluteStart;
                int totalPxWidth = (int)(ts.TotalHours / hoursPerPix);
                int visibleWidth = Width;

                float k = (float)totalPxWidth/visibleWidth;

                Offset += (int)(k*dir);

                UpdateKnobPosition();
                Invalidate();
                knobAnchor = e.Location;
                return;
            }

            if (panningPxPerTick == 0 && bars != null)
            {
                foreach (GFABar bar in bars)
                {
                    Rectangle r = bar.AbsFullRect;
                    r.Offset(-Offset, 0);

                    if (r.Contains(e.Location))
                    {
                        // The popup is laid out only when the hovered bar changes, so it stays put
                        // while the mouse moves along the same bar.
                        if (hotBar != bar)
                        {
                            Cursor = Cursors.Hand;
                            hotBar = bar;
                            int topDist = r.Top;
                            // The popup goes on whichever side has more room and is capped to that
                            // room. Its pointer sits at the mouse x on the edge that faces the
                            // bar.
                            int botDist = areaBars.Height - r.Bottom + r.Height / 2;
                            if (topDist > botDist)
                            {
                                int h = Math.Min(40 + bar.TextHeight, topDist);
                                // The popup starts popupWidth/3, that is 100 px, left of the
                                // mouse.
                                hotBarRect = new Rectangle(e.X - popupWidth / 3, r.Top - h, popupWidth, h);
                                hotBarPoint = new Point(e.X, hotBarRect.Bottom);
                            }
                            else
                            {

                                int h = Math.Min(40 + bar.TextHeight, botDist);
                                hotBarRect = new Rectangle(e.X - popupWidth / 3, r.Bottom, popupWidth, h);
                                hotBarPoint = new Point(e.X, hotBarRect.Top);
                            }
                            // The popup is shifted sideways to stay inside the bar area: with the
                            // mouse at x 50, the left edge would be -50, so it is moved right by
                            // 50.
                            if (hotBarRect.Right > areaBars.Right)
                            {
                                hotBarRect.Offset(areaBars.Right - hotBarRect.Right, 0);
                            }
                            else if (hotBarRect.Left < areaBars.Left)
                            {
                                hotBarRect.Offset(areaBars.Left - hotBarRect.Left, 0);
                            }
                            
                            Invalidate();
                        }
                        return;
                    }
                }
                // Outside every bar, the popup is cleared and the control repaints.
                Cursor = Cursors.Default;
                hotBar = null;
                hotBarRect = Rectangle.Empty;
                Invalidate();
            }
        }

        /// <summary>
        /// Runs every 10 ms after a pan is released. Each tick adds the speed to Offset and divides
        /// the speed by 1.05. Truncation to int ends visible motion once the speed drops under 1
        /// px. The timer stops once the speed is below 0.1, about 109 ticks after a 20 px step.
        /// </summary>
        private void panningTimer_Tick(object sender, EventArgs e)
        {
            if (Math.Abs(panningPxPerTick) < .1)
            {
                panningPxPerTick = 0;
                panningTimer.Stop();
            }

            Offset += (int)(panningPxPerTick);
            panningPxPerTick /= 1.05;

            UpdateKnobPosition();

            Invalidate();
        }

        protected override void Dispose(bool disposing) 
        {
            if (disposing && components != null)
            components.Dispose();
            base.Dispose(disposing);
        }  

        /// <summary>
        /// Creates the 10 ms coasting timer and attaches the control's paint, mouse, load and
        /// resize handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            panningTimer = new Timer(components);
            SuspendLayout();
            // 
            // panningTimer
            // 
            panningTimer.Interval = 10;
            panningTimer.Tick += new EventHandler(panningTimer_Tick);
            // 
            // GFA
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "GFA";
            Size = new Size(841, 588);
            Load += new EventHandler(GFA_Load);
            Paint += new PaintEventHandler(GFA_Paint);
            MouseMove += new MouseEventHandler(GFA_MouseMove);
            MouseDoubleClick += new MouseEventHandler(GFA_MouseDoubleClick);
            MouseClick += new MouseEventHandler(GFA_MouseClick);
            MouseDown += new MouseEventHandler(GFA_MouseDown);
            MouseUp += new MouseEventHandler(GFA_MouseUp);
            SizeChanged += new EventHandler(GFA_SizeChanged);
            ResumeLayout(false);
        }

    }
}
