/*
 * Shows one analysis record as a horizontal strip of four count-and-icon pairs: views, followers,
 * comments and likes. The constructor loads the tooltip texts, builds the child controls in code,
 * then writes the counts and lays the row out; UpdateAnalysisInfo repeats the fill and layout for
 * a new record. Hovering an icon swaps its image, changes the cursor, shows a shared text tooltip
 * above it and forwards the enter or leave to MouseEnterRequested or MouseLeaveRequested
 * subscribers. Clicking follow or like first makes sure the user has a publisher profile, then
 * toggles the state through AnalysisService, adjusts the count on the record and reports the
 * change. Clicking the comments icon raises CommentsClicked with the click position.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Community.PublishChart;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.Community.PublishChart;
using ObtaRia;


namespace TickerChartLive.Views.Controls.Community.Analysis
{
    /// <summary>
    /// Child controls are created in IniDesigner rather than in InitializeComponent, and their
    /// positions are computed only after the label texts are known.
    /// </summary>
    public class AnalysisSocialCommunicationWaysControl : UserControl
    {
        #region Properties

        /// <summary>
        /// Only gates the hand cursor and hover image on the comments icon; the comments tooltip,
        /// the forwarded mouse events and CommentsClicked still fire when it is false.
        /// </summary>
        public bool AllowShowComments
        {
            get { return _allowShowComments; }
            set { _allowShowComments = value; }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Used as the y coordinate of every control in the row.
        /// </summary>
        private const int VerticalCenterStartX = 7;
        /// <summary>
        /// Right-hand padding added after the last icon when the control's width is computed.
        /// </summary>
        private const int horizontalCenterStartX = 5;
        /// <summary>
        /// Gap in pixels between the bottom of a tooltip and the top of the icon it describes.
        /// </summary>
        private const int toolTipBottomSpace = 5;

        private bool _allowShowComments;
        /// <summary>
        /// Backing fields for the three public events; each is null while it has no subscribers, so
        /// every raise checks for null first.
        /// </summary>
        private CommentsCliclEventHandler _commentsClicked;
        private ControlsOnMouseMoveEventHandler _mouseEnterRequested;
        private ControlsOnMouseLeaveEventHandler _mouseLeaveRequested;
        private string _followIdeaToolTip;
        private string _likeIdeaToolTip;
        private string _commentsToolTip;
        private string _viewsToolTip;
        /// <summary>
        /// Shared by the fill, hover and click code; the click handlers change it in place and
        /// UpdateAnalysisInfo replaces it.
        /// </summary>
        private AnalysisInfo _analysisInfo;

        private IContainer components;

        /// <summary>
        /// Docked to fill the control; all eight labels and icons are its children, so their Bounds
        /// and the tooltip position are in its coordinates.
        /// </summary>
        private DoubleBufferPanel _mainContainer;
        private PictureBox _picViews;
        private CustomLabel _lblViews;
        private PictureBox _picFollowIdea;
        private CustomLabel _lblFollowIdea;
        private PictureBox _picComments;
        private CustomLabel _lblComments;
        private PictureBox _picLikeIdea;
        private CustomLabel _lblLikeIdea;

        #endregion

        #region Events

        public event CommentsCliclEventHandler CommentsClicked
        {
            add { _commentsClicked += value; }
            remove { _commentsClicked -= value; }
        }

        /// <summary>
        /// Receives MouseEventArgs.Location, which is relative to the comments picture box, not to
        /// this control or the screen.
        /// </summary>
        public delegate void CommentsCliclEventHandler(Point mousePosistion);

        public event ControlsOnMouseMoveEventHandler MouseEnterRequested
        {
            add { _mouseEnterRequested += value; }
            remove { _mouseEnterRequested -= value; }
        }

        public delegate void ControlsOnMouseMoveEventHandler(object sender, System.EventArgs e);

        public event ControlsOnMouseLeaveEventHandler MouseLeaveRequested
        {
            add { _mouseLeaveRequested += value; }
            remove { _mouseLeaveRequested -= value; }
        }

        public delegate void ControlsOnMouseLeaveEventHandler(object sender, System.EventArgs e);

        #endregion


        /// <summary>
        /// The order matters: IniDesigner creates the labels and icons that FillAnalysisInfo writes
        /// to, so filling first would dereference null fields. The record is read at once, so a
        /// null analysisInfo fails here.
        /// </summary>
        public AnalysisSocialCommunicationWaysControl(AnalysisInfo analysisInfo)
        {
            AllowShowComments = true;
            _analysisInfo = analysisInfo;
            _followIdeaToolTip = TcTextTranslation.ArabizingFormText("Community_Ideas_Analisis_FollowIdea_ToolTip", 7);
            _likeIdeaToolTip = TcTextTranslation.ArabizingFormText("Community_Ideas_Analisis_LikeIdea_ToolTip", 8);
            _viewsToolTip = TcTextTranslation.ArabizingFormText("Community_Ideas_Analisis_Views_ToolTip", 9);
            _commentsToolTip = TcTextTranslation.ArabizingFormText("Community_Ideas_Analisis_Comments_ToolTip", 10);
            InitializeComponent();
            IniDesigner();
            FillAnalysisInfo();
        }

        #region Initialization

        /// <summary>
        /// Sets sizes, themes and handlers but not positions; positions depend on the auto-sized
        /// label widths and are set by UpdateControlsLocation once the texts are in place.
        /// SuspendLayout and ResumeLayout batch the changes into one layout pass.
        /// </summary>
        private void IniDesigner()
        {
            _mainContainer = new DoubleBufferPanel();
            _picViews = new PictureBox();
            _lblViews = new CustomLabel();
            _picFollowIdea = new PictureBox();
            _lblFollowIdea = new CustomLabel();
            _picComments = new PictureBox();
            _lblComments = new CustomLabel();
            _picLikeIdea = new PictureBox();
            _lblLikeIdea = new CustomLabel();

            SuspendLayout();

            //
            // _mainContainer
            //
            _mainContainer.BackColor = System.Drawing.Color.Transparent;
            _mainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            // Forwarding from the container as well means hovering the empty space between items
            // is also reported to subscribers.
            _mainContainer.MouseEnter += OnMouseEnter;
            _mainContainer.MouseLeave += OnMouseLeave;

            //
            // _picViews
            //
            _picViews.Size = new System.Drawing.Size(20, 20);
            _picViews.BackColor = System.Drawing.Color.Transparent;
            _picViews.CausesValidation = false;
            _picViews.SizeMode = PictureBoxSizeMode.CenterImage;
            _picViews.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            _picViews.BorderStyle = BorderStyle.None;
            _picViews.TabStop = false;
            // The views icon has no click handler; its hover only shows the tooltip and forwards
            // the event, without changing the cursor or image.
            _picViews.Image = Main.CurrentTheme.Community_Views;
            _picViews.MouseEnter += picViews_MouseEnter;
            _picViews.MouseLeave += picViews_MouseLeave;

            //
            // _lblViews
            //
            _lblViews.BackColor = System.Drawing.Color.Transparent;
            _lblViews.Cursor = System.Windows.Forms.Cursors.Default;
            _lblViews.TabStop = false;
            _lblViews.FontMapper = Main.CurrentTheme.XLargeNumberFont;
            _lblViews.NonResizableFont = true;
            _lblViews.LabelForeColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            _lblViews.BorderStyle = BorderStyle.None;
            // AutoSize lets the label width follow its text, which UpdateControlsLocation relies
            // on through each label's Right.
            _lblViews.AutoSize = true;
            _lblViews.TextAlign = ContentAlignment.MiddleCenter;
            _lblViews.MouseEnter += OnMouseEnter;
            _lblViews.MouseLeave += OnMouseLeave;

            //
            // _picFollowIdea
            //
            _picFollowIdea.Size = new System.Drawing.Size(20, 20);
            _picFollowIdea.BackColor = System.Drawing.Color.Transparent;
            _picFollowIdea.CausesValidation = false;
            _picFollowIdea.SizeMode = PictureBoxSizeMode.CenterImage;
            _picFollowIdea.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            _picFollowIdea.BorderStyle = BorderStyle.None;
            _picFollowIdea.TabStop = false;
            // Placeholder only; FillAnalysisInfo replaces it with the followed or not-followed
            // image from the record.
            _picFollowIdea.Image = Main.CurrentTheme.Community_Followers;
            _picFollowIdea.MouseEnter += picFollowIdea_MouseEnter;
            _picFollowIdea.MouseLeave += picFollowIdea_MouseLeave;
            _picFollowIdea.Click += picFollowIdea_Click;

            //
            // _lblFollowIdea
            //
            _lblFollowIdea.BackColor = System.Drawing.Color.Transparent;
            _lblFollowIdea.Cursor = System.Windows.Forms.Cursors.Default;
            _lblFollowIdea.TabStop = false;
            _lblFollowIdea.FontMapper = Main.CurrentTheme.XLargeNumberFont;
            _lblFollowIdea.NonResizableFont = true;
            _lblFollowIdea.LabelForeColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            _lblFollowIdea.BorderStyle = BorderStyle.None;
            _lblFollowIdea.TextAlign = ContentAlignment.MiddleCenter;
            _lblFollowIdea.AutoSize = true;
            _lblFollowIdea.MouseEnter += OnMouseEnter;
            _lblFollowIdea.MouseLeave += OnMouseLeave;

            //
            // _picComments
            //
            _picComments.Size = new System.Drawing.Size(20, 20);
            _picComments.BackColor = System.Drawing.Color.Transparent;
            _picComments.CausesValidation = false;
            _picComments.SizeMode = PictureBoxSizeMode.CenterImage;
            _picComments.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            _picComments.BorderStyle = BorderStyle.None;
            _picComments.TabStop = false;
            _picComments.Image = Main.CurrentTheme.Community_Comments;
            _picComments.MouseEnter += picAddCommentMouseEnter;
            _picComments.MouseLeave += picAddComment_MouseLeave;
            // MouseClick is used instead of Click so the handler gets the pointer position to pass
            // to CommentsClicked.
            _picComments.MouseClick += picComments_MouseClick;

            //
            // _lblComments
            //
            _lblComments.BackColor = System.Drawing.Color.Transparent;
            _lblComments.Cursor = System.Windows.Forms.Cursors.Default;
            _lblComments.TabStop = false;
            _lblComments.FontMapper = Main.CurrentTheme.XLargeNumberFont;
            _lblComments.NonResizableFont = true;
            _lblComments.LabelForeColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            _lblComments.BorderStyle = BorderStyle.None;
            _lblComments.AutoSize = true;
            _lblComments.TextAlign = ContentAlignment.MiddleCenter;
            _lblComments.MouseEnter += OnMouseEnter;
            _lblComments.MouseLeave += OnMouseLeave;

            //
            // _picLikeIdea
            //
            _picLikeIdea.Size = new System.Drawing.Size(20, 20);
            _picLikeIdea.BackColor = System.Drawing.Color.Transparent;
            _picLikeIdea.CausesValidation = false;
            _picLikeIdea.SizeMode = PictureBoxSizeMode.CenterImage;
            _picLikeIdea.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            _picLikeIdea.BorderStyle = BorderStyle.None;
            _picLikeIdea.TabStop = false;
            // Placeholder only; FillAnalysisInfo replaces it with the liked or not-liked image
            // from the record.
            _picLikeIdea.Image = Main.CurrentTheme.Community_Idea_Liked;
            _picLikeIdea.MouseEnter += picLikeIdea_MouseEnter;
            _picLikeIdea.MouseLeave += picLikeIdea_MouseLeave;
            _picLikeIdea.Click += picLikeIdea_Click;

            //
            // _lblLikeIdea
            //
            _lblLikeIdea.BackColor = System.Drawing.Color.Transparent;
            _lblLikeIdea.Cursor = System.Windows.Forms.Cursors.Default;
            _lblLikeIdea.TabStop = false;
            _lblLikeIdea.FontMapper = Main.CurrentTheme.XLargeNumberFont;
            _lblLikeIdea.NonResizableFont = true;
            _lblLikeIdea.LabelForeColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            _lblLikeIdea.BorderStyle = BorderStyle.None;
            _lblLikeIdea.AutoSize = true;
            _lblLikeIdea.TextAlign = ContentAlignment.MiddleCenter;
            _lblLikeIdea.MouseEnter += OnMouseEnter;
            _lblLikeIdea.MouseLeave += OnMouseLeave;

            // The order of addition does not decide placement, because every position is set
            // explicitly afterwards.
            _mainContainer.Controls.Add(_picViews);
            _mainContainer.Controls.Add(_lblViews);
            _mainContainer.Controls.Add(_picFollowIdea);
            _mainContainer.Controls.Add(_lblFollowIdea);
            _mainContainer.Controls.Add(_picComments);
            _mainContainer.Controls.Add(_lblComments);
            _mainContainer.Controls.Add(_picLikeIdea);
            _mainContainer.Controls.Add(_lblLikeIdea);

            Controls.Add(_mainContainer);

            ResumeLayout();
        }

        /// <summary>
        /// Mirrors each child horizontally for Arabic with x' = Width - x - width; with Width 200,
        /// a label at x 2 and 30 wide moves to 168. It uses Width, so it must run after the control
        /// is resized. It does not pile up over repeated calls because UpdateControlsLocation first
        /// resets every position to left-to-right.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;

            RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            foreach (Control c in _mainContainer.Controls)
                c.Location = new Point(Width - c.Location.X - c.Width, c.Location.Y);
        }

        /// <summary>
        /// Places each pair as label then icon, 1 px apart, with 15 px between pairs. For example,
        /// a views label 30 wide at x 2 ends at 32, so the views icon starts at 33 and ends at 53,
        /// and the follow label starts at 68. The like icon sits 2 px higher than the rest.
        /// </summary>
        private void UpdateControlsLocation()
        {
            const int hMargin = 15; // Margin 15 pixels from horizontal

            _lblViews.Location = new System.Drawing.Point(2, VerticalCenterStartX);
            _picViews.Location = new System.Drawing.Point(_lblViews.Right + 1, VerticalCenterStartX);
            _lblFollowIdea.Location = new System.Drawing.Point(_picViews.Right + hMargin, VerticalCenterStartX);
            _picFollowIdea.Location = new System.Drawing.Point(_lblFollowIdea.Right + 1, VerticalCenterStartX);
            _lblComments.Location = new System.Drawing.Point(_picFollowIdea.Right + hMargin, VerticalCenterStartX);
            _picComments.Location = new System.Drawing.Point(_lblComments.Right + 1, VerticalCenterStartX);
            _lblLikeIdea.Location = new System.Drawing.Point(_picComments.Right + hMargin, VerticalCenterStartX);
            _picLikeIdea.Location = new System.Drawing.Point(_lblLikeIdea.Right + 1, VerticalCenterStartX - 2);

            // Height is fixed at 35, and width ends 5 px past the last icon, so the control
            // shrinks or grows with the count texts.
            Size = new System.Drawing.Size(_picLikeIdea.Right + horizontalCenterStartX, 35);
            UpdateLayout();
        }
        #endregion

        /// <summary>
        /// Rewrites the four counts and the like and follow icons from the current record, then
        /// lays the row out again, since new texts change the label widths. The try/finally makes
        /// sure endUpdate runs even if a step throws.
        /// </summary>
        private void FillAnalysisInfo()
        {
            DrawingUtils.beginUpdate(this);

            try
            {
                _lblViews.Text = ConversionUtils.ToString(_analysisInfo.NumberOfViews);
                _lblLikeIdea.Text = ConversionUtils.ToString(_analysisInfo.NumberOfLikes);
                _lblFollowIdea.Text = ConversionUtils.ToString(_analysisInfo.NumberOfFollowers);
                _lblComments.Text = ConversionUtils.ToString(_analysisInfo.NumberOfComments);

                _picLikeIdea.Image = _analysisInfo.Liked
                    ? Main.CurrentTheme.Community_Idea_Liked
                    : Main.CurrentTheme.Community_Idea_Likes;
                _picFollowIdea.Image = _analysisInfo.Followed
                    ? Main.CurrentTheme.Community_Idea_Followed
                    : Main.CurrentTheme.Community_Idea_Followers;

                UpdateControlsLocation();
            }
            finally
            {
                DrawingUtils.endUpdate(this);
            }
        }

        /// <summary>
        /// Passes the original sender on, so subscribers can tell which child the pointer entered.
        /// </summary>
        private void OnMouseEnter(object sender, System.EventArgs e)
        {
            if (_mouseEnterRequested != null)
                _mouseEnterRequested(sender, e);
        }

        private void OnMouseLeave(object sender, System.EventArgs e)
        {
            if (_mouseLeaveRequested != null)
                _mouseLeaveRequested(sender, e);
        }

        /// <summary>
        /// All icons share one text tooltip, so leaving any of them hides whichever text is
        /// showing.
        /// </summary>
        private void picViews_MouseLeave(object sender, System.EventArgs e)
        {
            OnMouseLeave(sender, e);
            ToolTipService.Instance.Hide(ToolTipType.TextToolTip);
        }

        private void picViews_MouseEnter(object sender, System.EventArgs e)
        {
            OnMouseEnter(sender, e);
            ShowToolTipToRelativeControl(_picViews, _viewsToolTip);
        }

        /// <summary>
        /// Restores the non-hover image for the current Liked flag. After a click this is where the
        /// icon first shows the new state.
        /// </summary>
        private void picLikeIdea_MouseLeave(object sender, System.EventArgs e)
        {
            UpdateCursorOnMouseLeave();
            _picLikeIdea.Image = _analysisInfo.Liked
                ? Main.CurrentTheme.Community_Idea_Liked
                : Main.CurrentTheme.Community_Idea_Likes;
            OnMouseLeave(sender, e);
            ToolTipService.Instance.Hide(ToolTipType.TextToolTip);
        }

        /// <summary>
        /// The hover image is used only when the idea is not liked; a liked idea keeps its liked
        /// image while hovered.
        /// </summary>
        private void picLikeIdea_MouseEnter(object sender, System.EventArgs e)
        {
            UpdateCursorOnMouseMove();
            _picLikeIdea.Image = _analysisInfo.Liked
                ? Main.CurrentTheme.Community_Idea_Liked
                : Main.CurrentTheme.Community_Idea_Likes_Hover;
            OnMouseEnter(sender, e);
            ShowToolTipToRelativeControl(_picLikeIdea, _likeIdeaToolTip);
        }

        /// <summary>
        /// Resets the cursor and image unconditionally, which also covers the case where
        /// AllowShowComments kept the hover state from being applied.
        /// </summary>
        private void picAddComment_MouseLeave(object sender, System.EventArgs e)
        {
            UpdateCursorOnMouseLeave();
            _picComments.Image = Main.CurrentTheme.Community_Comments;
            OnMouseLeave(sender, e);
            ToolTipService.Instance.Hide(ToolTipType.TextToolTip);
        }

        /// <summary>
        /// When comments are not allowed the cursor and image stay unchanged, but the tooltip is
        /// still shown and the enter is still forwarded.
        /// </summary>
        private void picAddCommentMouseEnter(object sender, System.EventArgs e)
        {
            if (AllowShowComments)
            {
                UpdateCursorOnMouseMove();
                _picComments.Image = Main.CurrentTheme.Community_Comments_Hover;
            }
            OnMouseEnter(sender, e);
            ShowToolTipToRelativeControl(_picComments, _commentsToolTip);
        }

        /// <summary>
        /// Restores the non-hover image for the current Followed flag, the same way the like icon
        /// does.
        /// </summary>
        private void picFollowIdea_MouseLeave(object sender, System.EventArgs e)
        {
            UpdateCursorOnMouseLeave();
            _picFollowIdea.Image = _analysisInfo.Followed
                ? Main.CurrentTheme.Community_Idea_Followed
                : Main.CurrentTheme.Community_Idea_Followers;

            OnMouseLeave(sender, e);
            ToolTipService.Instance.Hide(ToolTipType.TextToolTip);
        }

        /// <summary>
        /// The hover image is used only when the idea is not followed; a followed idea keeps its
        /// followed image while hovered.
        /// </summary>
        private void picFollowIdea_MouseEnter(object sender, System.EventArgs e)
        {
            UpdateCursorOnMouseMove();
            _picFollowIdea.Image = _analysisInfo.Followed
                ? Main.CurrentTheme.Community_Idea_Followed
                : Main.CurrentTheme.Community_Idea_Followers_Hover;
            OnMouseEnter(sender, e);
            ShowToolTipToRelativeControl(_picFollowIdea, _followIdeaToolTip);
        }

        /// <summary>
        /// The tooltip is a single shared instance, so its text is set first, and the location is
        /// then worked out from the instance's current Width and Height.
        /// </summary>
        private void ShowToolTipToRelativeControl(Control control, string toolTipText)
        {
            CustomTextToolTip.Instance.ToolTipText = toolTipText;

            ToolTipService.Instance.Show(CustomTextToolTip.Instance, _mainContainer, GetToolTipLocation(control));
        }

        /// <summary>
        /// Puts the tooltip above the icon with the left edges aligned, or the right edges aligned
        /// in Arabic, and returns screen coordinates. For icon bounds X 100, Y 7, width 20 and an
        /// 80x24 tooltip, the point is (100, 7 - 5 - 24 = -22), or x = 100 + 20 - 80 = 40 in
        /// Arabic, before conversion through the container.
        /// </summary>
        private Point GetToolTipLocation(Control control)
        {

            System.Drawing.Rectangle bounds = new Rectangle();
            bounds = control.Bounds;
            System.Drawing.Point location = new Point(bounds.X,
                bounds.Y - toolTipBottomSpace - CustomTextToolTip.Instance.Height);
            if (GlobalFlags.IsArabic)
                location = new Point((location.X + bounds.Width - CustomTextToolTip.Instance.Width), location.Y);

            return _mainContainer.PointToScreen(location);
        }

        /// <summary>
        /// Without a publisher profile, the user first gets a modal profile dialog; the check runs
        /// again afterwards, and the click is dropped if the dialog did not create a profile. The
        /// follow state and count are toggled on the record and reported through
        /// AnalysisStateChanged. The label text changes only when FillAnalysisInfo runs again, for
        /// example through UpdateAnalysisInfo.
        /// </summary>
        private void picFollowIdea_Click(object sender, System.EventArgs e)
        {
            if (!PublishChartService.IsUserHavePublisherProfile)
            {
                new PublishChartPublisherProfileDialog().ShowDialog(this);
                if (!PublishChartService.IsUserHavePublisherProfile)
                    return;
            }

            if (!_analysisInfo.Followed)
            {
                AnalysisService.Instance.FollowAnalysis(_analysisInfo.Name);
                _analysisInfo.Followed = true;
                _analysisInfo.NumberOfFollowers = _analysisInfo.NumberOfFollowers + 1;
            }
            else
            {
                AnalysisService.Instance.UnFollowAnalysis(_analysisInfo.Name);
                _analysisInfo.Followed = false;
                _analysisInfo.NumberOfFollowers = _analysisInfo.NumberOfFollowers - 1;

            }
            AnalysisService.Instance.AnalysisStateChanged(_analysisInfo);
        }

        /// <summary>
        /// Same gating and toggle flow as the follow click, applied to Liked and NumberOfLikes with
        /// the like and unlike service calls.
        /// </summary>
        private void picLikeIdea_Click(object sender, System.EventArgs eventArgs)
        {
            if (!PublishChartService.IsUserHavePublisherProfile)
            {
                new PublishChartPublisherProfileDialog().ShowDialog(this);
                if (!PublishChartService.IsUserHavePublisherProfile)
                    return;
            }

            if (!_analysisInfo.Liked)
            {
                AnalysisService.Instance.LikeAnalysis(_analysisInfo.Name);
                _analysisInfo.Liked = true;
                _analysisInfo.NumberOfLikes = _analysisInfo.NumberOfLikes + 1;
            }
            else
            {
                AnalysisService.Instance.UnLikeAnalysis(_analysisInfo.Name);
                _analysisInfo.Liked = false;
                _analysisInfo.NumberOfLikes = _analysisInfo.NumberOfLikes - 1;
            }
            AnalysisService.Instance.AnalysisStateChanged(_analysisInfo);
        }

        /// <summary>
        /// Raised whatever the value of AllowShowComments; the point is relative to the comments
        /// icon.
        /// </summary>
        private void picComments_MouseClick(object sender, MouseEventArgs e)
        {
            if (_commentsClicked != null)
                _commentsClicked(e.Location);
        }

        /// <summary>
        /// Sets the cursor on the whole user control. The labels keep the default cursor because
        /// their Cursor is set explicitly, while the picture boxes take on the control's cursor.
        /// </summary>
        private void UpdateCursorOnMouseMove()
        {
            if (Cursor != Cursors.Hand)
                Cursor = Cursors.Hand;
        }

        private void UpdateCursorOnMouseLeave()
        {
            if (Cursor != Cursors.Default)
                Cursor = Cursors.Default;
        }

        /// <summary>
        /// Replaces the record instead of merging it, then refills and relays out the row. Refresh
        /// forces an immediate repaint instead of waiting for the next paint cycle.
        /// </summary>
        public void UpdateAnalysisInfo(AnalysisInfo updatedAnalysisInfo)
        {
            _analysisInfo = updatedAnalysisInfo;
            FillAnalysisInfo();
            Refresh();
        }

        /// <summary>
        /// Only the designer components container is disposed here; the child controls are disposed
        /// by the base Control through its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support; do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }

        #endregion

    }
}
