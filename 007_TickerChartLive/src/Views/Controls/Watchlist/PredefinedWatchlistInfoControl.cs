/*
 * Shows one predefined watchlist as a row with its name, its description and a follow or unfollow
 * button. It reports follow changes through WatchlistFollowingStateChanged with the watchlist ID
 * and the new state. The constructor builds the children from the control's size at that moment;
 * SizeChanged then lays them out again, mirrored when the Arabic flag is set. Mouse moves over the
 * row or any child are raised as MouseMoveRequested(this). The owner sets IsMouseHover to choose
 * the background the Paint handler draws.
 */
namespace TickerChartLive.Views.Controls.Watchlist
{
    using Common.ServerLogger;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.CustomFlatButton;
    using TickerChartLive.Services.Watchlist;
    using ObtaRia;

    public class PredefinedWatchlistInfoControl : UserControl
    {
        /// <summary>
        /// Follow state as the buttons show it. It starts from the watchlist info and then changes
        /// only through the two button clicks, without writing back to _watchlistInfo.
        /// </summary>
        private bool _isFollowed = false;
        private bool _isMouseHover = false;
        private PredefinedWatchlistInfo _watchlistInfo;
        private CustomLabel lblTitel;
        private CustomLabel lblDesc;
        private CustomFlatButton btnFollow;
        private CustomFlatButton btnUnfollow;
        private IContainer components = null;

        #region Events/Dlg

        public delegate void WatchlistFollowingStateChangedEventHandler(string watchlistID, bool isFollowed);
        public event WatchlistFollowingStateChangedEventHandler WatchlistFollowingStateChanged;

        public delegate void MouseMoveEventHandler(Control control);
        public event MouseMoveEventHandler MouseMoveRequested;

        public delegate void MouseLeaveEventHandler();
        public event MouseLeaveEventHandler MouseLeaveRequested;

        #endregion

        #region Public props

        public bool IsFollowed
        {
            get
            {
                return _isFollowed;
            }
            private set
            {
                _isFollowed = value;
            }
        }

        /// <summary>
        /// Setting this does not repaint; the owner must invalidate the control for the hover
        /// background to change.
        /// </summary>
        public bool IsMouseHover
        {
            get
            {
                return _isMouseHover;
            }
            set
            {
                _isMouseHover = value;
            }
        }


        #endregion

        #region ctor/dctor
        public PredefinedWatchlistInfoControl(PredefinedWatchlistInfo watchlistInfo)
        {
           
            // Double buffering with all painting in WM_PAINT reduces flicker. ResizeRedraw
            // repaints the whole row after a resize, so the hover fill covers the new area.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);

            _watchlistInfo = watchlistInfo;
            IsFollowed = _watchlistInfo.IsFollowed;

            // InitDesinger reads Width and Right, so the children are sized from the control's
            // current size. UpdateLayout must come after the children exist, since it mirrors each
            // of them.
            InitializeComponent();
            InitDesinger();
            SetControlsText();
            UpdateLayout();

            // Subscribed after the first layout, so the SizeChanged handler only runs for later
            // size changes.
            SizeChanged += PredefinedWatchlistInfoControl_SizeChanged;
            Paint += PredefinedWatchlistInfoControl_Paint;
            MouseMove += PredefinedWatchlistInfoControl_MouseMove;
            MouseLeave += PredefinedWatchlistInfoControl_MouseLeave;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.None;
        }

        private void InitDesinger()
        {
            lblTitel = new CustomLabel();
            lblDesc = new CustomLabel();
            btnFollow = new CustomFlatButton();
            btnUnfollow = new CustomFlatButton();

            SuspendLayout();

            // lblTitel
            lblTitel.BackColor = Color.Transparent;
            lblTitel.Location = new Point(20, 10);
            // Widths come from the current Width: with Width 400 both labels are 300 pixels wide.
            lblTitel.Size = new System.Drawing.Size(Width - 100, 21);
            lblTitel.NonResizableFont = true;
            lblTitel.SetFont(ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblTitel.UseMnemonic = false;
            lblTitel.MouseMove += PredefinedWatchlistInfoControl_MouseMove;

            // lblDesc
            lblDesc.BackColor = Color.Transparent;
            lblDesc.Location = new Point(20, lblTitel.Bottom);
            lblDesc.Size = new System.Drawing.Size(Width - 100, 21);
            // A maximum height of 0 means no height limit. With AutoSize, long descriptions wrap
            // onto more lines within the fixed width and keep at least one 21-pixel line.
            lblDesc.MaximumSize = new System.Drawing.Size(Width - 100, 0);
            lblDesc.MinimumSize = new System.Drawing.Size(Width - 100, 21);
            lblDesc.AutoSize = true;
            lblDesc.NonResizableFont = true;
            lblDesc.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelForeDisabledColor;
            lblDesc.SetFont(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            lblDesc.UseMnemonic = false;
            lblDesc.MouseMove += PredefinedWatchlistInfoControl_MouseMove;

            // Global (built-in) watchlists show neither button, so they cannot be followed or
            // unfollowed from this row.
            bool isBuiltInWatchlist = Services.Watchlist.WatchlistsService.Instance.IsGlobalWatchlist(_watchlistInfo.ID);

            // btnFollow
            btnFollow.BackColor = Color.Transparent;
            btnFollow.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.FollowMarket_Idle_BorderColor;
            btnFollow.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.FollowMarket_Hover_BorderColor;
            btnFollow.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.FollowMarket_Hover_BackColor;
            btnFollow.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.FollowMarket_Idle_ForeColor;
            btnFollow.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.FollowMarket_Hover_ForeColor;
            btnFollow.Size = new System.Drawing.Size(100, 30);
            // Left is still 0 here, so Right equals Width. With Width 400 the button starts at
            // x=280, 20 pixels from the right edge.
            btnFollow.Location = new Point(Right - btnFollow.Width - 20, 2);
            btnFollow.NonResizableFont = true;
            // For any other watchlist exactly one of the two buttons is visible, chosen by the
            // initial follow state.
            btnFollow.Visible = !_watchlistInfo.IsFollowed && !isBuiltInWatchlist;
            btnFollow.Click += BtnFollowWatchlist_Click;
            btnFollow.MouseMove += PredefinedWatchlistInfoControl_MouseMove;

            // btnUnfollow

            btnUnfollow.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.UnfollowMarket_Idle_BorderColor;
            btnUnfollow.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.UnfollowMarket_Hover_BorderColor;
            btnUnfollow.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.UnfollowMarket_Hover_BackColor;
            btnUnfollow.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.UnfollowMarket_Idle_ForeColor;
            btnUnfollow.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.UnfollowMarket_Hover_ForeColor;
            btnUnfollow.Size = new System.Drawing.Size(100, 30);
            // Both buttons sit in the same spot, so following or unfollowing swaps them in place.
            btnUnfollow.Location = new Point(btnFollow.Left, btnFollow.Top);
            btnUnfollow.NonResizableFont = true;
            btnUnfollow.Visible = _watchlistInfo.IsFollowed && !isBuiltInWatchlist;
            btnUnfollow.Click += BtnUnfollowWatchlist_Click;
            btnUnfollow.MouseMove += PredefinedWatchlistInfoControl_MouseMove;

            Controls.Add(lblTitel);
            Controls.Add(lblDesc);
            Controls.Add(btnFollow);
            Controls.Add(btnUnfollow);

            // Layout stays suspended while the children are added, then runs once.
            ResumeLayout(false);
            PerformLayout();
        }

        private void SetControlsText()
        {
            lblTitel.Text = _watchlistInfo.Name;
            lblDesc.Text = _watchlistInfo.Description;

            // The English text passes through the translation helper before it is shown.
            string txt = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Follow Watchlist", 67);
            this.btnFollow.Text = txt;

            txt = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Unfollow Watchlist", 66);
            this.btnUnfollow.Text = txt;
        }

        private void UpdateLayout()
        {
            // A non-Arabic layout is left as it was set.
            if (!Common.GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;

            // Mirrors each child horizontally: new Left = Width - child width - old Left. For
            // example, with Width 400, a 300-pixel child at Left 20 moves to Left 80. Running this
            // twice restores the original positions, so it must only run on positions just set in
            // left-to-right terms.
            foreach (Control ctrl in this.Controls)
                ctrl.Location = new Point(this.Width - ctrl.Width - ctrl.Left, ctrl.Top);
        }

        #endregion

        #region Event Handlers

        private void BtnFollowWatchlist_Click(object sender, EventArgs e)
        {
            // The buttons and the flag change before the event is raised, so listeners already see
            // the new state in IsFollowed.
            btnFollow.Visible = false;
            btnUnfollow.Visible = true;
            IsFollowed = true;

            if (WatchlistFollowingStateChanged != null)
                WatchlistFollowingStateChanged(_watchlistInfo.ID, IsFollowed);
        }

        private void BtnUnfollowWatchlist_Click(object sender, EventArgs e)
        {
            btnFollow.Visible = true;
            btnUnfollow.Visible = false;
            IsFollowed = false;

            if (WatchlistFollowingStateChanged != null)
                WatchlistFollowingStateChanged(_watchlistInfo.ID, IsFollowed);
        }

        private void PredefinedWatchlistInfoControl_SizeChanged(object sender, EventArgs e)
        {
            // Both labels get a minimum width of half the row, e.g. 200 for Width 400; they can
            // still be wider.
            lblDesc.MinimumSize = lblTitel.MinimumSize = new Size(Width / 2, 21);
            // The lefts are reset to left-to-right values before UpdateLayout mirrors them again.
            lblDesc.Left = lblTitel.Left = 20;
            // Uses the title's Right after its Left was reset to 20, so a 200-pixel title puts the
            // buttons at x=240.
            btnFollow.Left = btnUnfollow.Left = lblTitel.Right + 20;
            // Centres the buttons vertically: Height 60 and a 30-pixel button give Top 15.
            btnFollow.Top = btnUnfollow.Top = Height / 2 - btnFollow.Height / 2;
            UpdateLayout();
        }

        private void PredefinedWatchlistInfoControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Only the invalidated clip area is filled, using the theme hover colour while
                // IsMouseHover is set.
                if (IsMouseHover)
                {
                    using (SolidBrush solidBrush = new SolidBrush(Main.CurrentTheme.Company_HoverColor))
                        e.Graphics.FillRectangle(solidBrush, e.ClipRectangle);
                }
                else
                {
                    using (SolidBrush solidBrush = new SolidBrush(Color.Transparent))
                        e.Graphics.FillRectangle(solidBrush, e.ClipRectangle);
                }
            }
            catch (Exception ex)
            {
                // Paint errors are logged and swallowed, so they do not escape the paint event.
                ServerLogger.Instance.LogError(ex);
            }
        }
        private void PredefinedWatchlistInfoControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Children send their MouseMove here too, so the owner always receives the row itself,
            // not the child under the cursor.
            if (MouseMoveRequested != null)
                MouseMoveRequested(this);
        }

        private void PredefinedWatchlistInfoControl_MouseLeave(object sender, EventArgs e)
        {
            // Only the row's own MouseLeave is wired; the children's MouseLeave is not.
            if (MouseLeaveRequested != null)
                MouseLeaveRequested();
        }

        #endregion
    }
}
