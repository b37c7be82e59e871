// Stand-in for DevExpress.XtraWizard: WizardControl, a panel showing one WizardPage at a time with
// Back / Next / Finish / Cancel buttons; Next asks the page (PageValidating) before moving on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public enum WizardStyle { Wizard97, WizardAero }
    public enum Direction { Forward, Backward }

    public partial class WizardPageValidatingEventArgs : EventArgs
    {
        public WizardPageValidatingEventArgs(Direction direction) { Direction = direction; Valid = true; }
        public Direction Direction { get; private set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
        /// <summary>
        /// ErrorIconType is never read in this stub, so the message box shown by RaiseValidating
        /// has no icon; in DevExpress this property is a MessageBoxIcon that picks the icon.
        /// </summary>
        public string ErrorIconType { get; set; }
    }
    public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);

    public partial class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; private set; }
        public Direction Direction { get; private set; }
    }
    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);
    public partial class WizardPageChangingEventArgs : WizardPageChangedEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) : base(prevPage, page, direction) { }
        public bool Cancel { get; set; }
    }
    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public partial class WizardCommandButtonClickEventArgs : CancelEventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; private set; }
        public bool Handled { get { return Cancel; } set { Cancel = value; } }
    }
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    public partial class BaseWizardPage : Panel
    {
        public event WizardPageValidatingEventHandler PageValidating;
        public event EventHandler PageInit;
        public event EventHandler PageCommit;
        public event EventHandler PageRollback;
        public BaseWizardPage() { BackColor = SystemColors.Window; }
        public bool AllowNext { get; set; } = true;
        public bool AllowBack { get; set; } = true;
        public bool AllowCancel { get; set; } = true;
        public bool AllowFinish { get; set; } = true;
        public bool Visible2 { get; set; } = true;
        public WizardControl Owner { get; internal set; }
        internal bool RaiseValidating(Direction d)
        {
            WizardPageValidatingEventArgs e = new WizardPageValidatingEventArgs(d);
            if (PageValidating != null) PageValidating(this, e);
            if (!e.Valid && !string.IsNullOrEmpty(e.ErrorText)) MessageBox.Show(FindForm(), e.ErrorText, Text);
            return e.Valid;
        }
        internal void RaiseInit() { if (PageInit != null) PageInit(this, EventArgs.Empty); }
        internal void RaiseCommit() { if (PageCommit != null) PageCommit(this, EventArgs.Empty); }
        internal void RaiseRollback() { if (PageRollback != null) PageRollback(this, EventArgs.Empty); }
    }

    public partial class WizardPage : BaseWizardPage
    {
        public string DescriptionText { get; set; }
    }

    public partial class WelcomeWizardPage : BaseWizardPage
    {
        public string IntroductionText { get; set; }
        public string ProceedText { get; set; }
    }

    public partial class CompletionWizardPage : BaseWizardPage
    {
        public string FinishText { get; set; }
        public string ProceedText { get; set; }
    }

    public partial class WizardPageCollection : IEnumerable
    {
        readonly WizardControl owner;
        readonly List<BaseWizardPage> pages = new List<BaseWizardPage>();
        internal WizardPageCollection(WizardControl owner) { this.owner = owner; }
        public int Count { get { return pages.Count; } }
        public BaseWizardPage this[int index] { get { return pages[index]; } }
        public void Add(BaseWizardPage page) { if (!pages.Contains(page)) { page.Owner = owner; pages.Add(page); owner.ShowPage(); } }
        public void AddRange(BaseWizardPage[] newPages) { foreach (BaseWizardPage p in newPages) Add(p); }
        public int IndexOf(BaseWizardPage page) { return pages.IndexOf(page); }
        public void Remove(BaseWizardPage page) { pages.Remove(page); owner.ShowPage(); }
        public IEnumerator GetEnumerator() { return pages.GetEnumerator(); }
    }

    public partial class WizardControl : Control, ISupportInitialize
    {
        readonly Panel header, buttons, host;
        readonly Label title, description;
        readonly Button back, next, finish, cancel;
        BaseWizardPage selected;
        bool showNext = true, showFinish;
        int initCount;

        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;
        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardPageChangingEventHandler SelectedPageChanging;

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            header = new Panel { Dock = DockStyle.Top, Height = 56, BackColor = SystemColors.Window };
            title = new Label { Location = new Point(12, 8), AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
            description = new Label { Location = new Point(24, 30), AutoSize = true };
            header.Controls.Add(title); header.Controls.Add(description);
            buttons = new Panel { Dock = DockStyle.Bottom, Height = 44 };
            back = new Button { Text = "< Back", Size = new Size(80, 26) };
            next = new Button { Text = "Next >", Size = new Size(80, 26) };
            finish = new Button { Text = "Finish", Size = new Size(80, 26) };
            cancel = new Button { Text = "Cancel", Size = new Size(80, 26) };
            back.Click += delegate { Move(-1); };
            next.Click += delegate { Move(1); };
            finish.Click += delegate { Finish(); };
            cancel.Click += delegate { CancelEventArgs e = new CancelEventArgs(); if (CancelClick != null) CancelClick(this, e); if (!e.Cancel && FindForm() != null) { FindForm().DialogResult = DialogResult.Cancel; FindForm().Close(); } };
            buttons.Controls.AddRange(new Control[] { back, next, finish, cancel });
            buttons.Resize += delegate { LayoutButtons(); };
            host = new Panel { Dock = DockStyle.Fill };
            Controls.Add(host); Controls.Add(header); Controls.Add(buttons);
            Dock = DockStyle.Fill;
        }

        public WizardPageCollection Pages { get; private set; }
        /// <summary>
        /// WizardStyle and Image are only stored here: the stub lays out the same header and button
        /// bar for either style and never paints the image, unlike DevExpress, which changes the
        /// look for WizardAero and draws Image.
        /// </summary>
        public WizardStyle WizardStyle { get; set; }
        public Image Image { get; set; }
        public string NextText { get { return next.Text; } set { next.Text = value; } }
        public string PreviousText { get { return back.Text; } set { back.Text = value; } }
        public string FinishText { get { return finish.Text; } set { finish.Text = value; } }
        public string CancelText { get { return cancel.Text; } set { cancel.Text = value; } }
        public BaseWizardPage SelectedPage { get { return selected; } set { GoTo(value, Direction.Forward); } }
        public int SelectedPageIndex { get { return Pages.IndexOf(selected); } set { if (value >= 0 && value < Pages.Count) SelectedPage = Pages[value]; } }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            BaseWizardPage p = e.Control as BaseWizardPage;
            if (p != null) { Controls.Remove(p); Pages.Add(p); }
        }

        void LayoutButtons()
        {
            int x = buttons.Width - 10;
            foreach (Button b in new[] { cancel, finish, next, back })
            {
                if ((b == next && !showNext) || (b == finish && !showFinish)) continue;
                x -= b.Width + 6; b.Location = new Point(x, 9);
                if (b == cancel) x -= 10;
            }
        }

        internal void ShowPage()
        {
            if (initCount > 0) return;
            if (selected == null && Pages.Count > 0) selected = Pages[0];
            if (selected == null) return;
            host.Controls.Clear();
            selected.Dock = DockStyle.Fill;
            host.Controls.Add(selected);
            title.Text = selected.Text;
            WizardPage wp = selected as WizardPage;
            description.Text = wp != null ? wp.DescriptionText : selected is WelcomeWizardPage ? ((WelcomeWizardPage)selected).IntroductionText : selected is CompletionWizardPage ? ((CompletionWizardPage)selected).FinishText : "";
            int i = Pages.IndexOf(selected);
            back.Enabled = i > 0 && selected.AllowBack;
            next.Enabled = i < Pages.Count - 1 && selected.AllowNext;
            next.Visible = showNext = !(selected is CompletionWizardPage);
            finish.Visible = showFinish = selected is CompletionWizardPage || i == Pages.Count - 1;
            finish.Enabled = selected.AllowFinish;
            cancel.Enabled = selected.AllowCancel;
            LayoutButtons();
        }

        void Move(int step)
        {
            int i = Pages.IndexOf(selected) + step;
            if (i < 0 || i >= Pages.Count) return;
            Direction d = step > 0 ? Direction.Forward : Direction.Backward;
            WizardCommandButtonClickEventArgs c = new WizardCommandButtonClickEventArgs(selected);
            WizardCommandButtonClickEventHandler h = step > 0 ? NextClick : PrevClick;
            if (h != null) h(this, c);
            if (c.Handled) return;
            // Only Next raises PageValidating in this stub, so Back always leaves the page without
            // asking it; DevExpress raises PageValidating for both directions and tells them apart
            // by Direction.
            if (step > 0 && !selected.RaiseValidating(d)) return;
            if (step > 0) selected.RaiseCommit(); else selected.RaiseRollback();
            GoTo(Pages[i], d);
        }

        void GoTo(BaseWizardPage page, Direction d)
        {
            if (page == null || page == selected) { selected = page ?? selected; ShowPage(); return; }
            WizardPageChangingEventArgs e = new WizardPageChangingEventArgs(selected, page, d);
            if (SelectedPageChanging != null) SelectedPageChanging(this, e);
            if (e.Cancel) return;
            BaseWizardPage prev = selected;
            selected = page;
            ShowPage();
            page.RaiseInit();
            if (SelectedPageChanged != null) SelectedPageChanged(this, new WizardPageChangedEventArgs(prev, page, d));
        }

        void Finish()
        {
            if (selected != null && !selected.RaiseValidating(Direction.Forward)) return;
            CancelEventArgs e = new CancelEventArgs();
            if (FinishClick != null) FinishClick(this, e);
            if (!e.Cancel && FindForm() != null) { FindForm().DialogResult = DialogResult.OK; FindForm().Close(); }
        }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0) initCount--; ShowPage(); }
    }
}
