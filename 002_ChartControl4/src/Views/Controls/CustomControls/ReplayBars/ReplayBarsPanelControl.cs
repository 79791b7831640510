/*
 * Hosts the replay settings toolbar and a close button in a 30-pixel-high strip. The toolbar's
 * state is exposed as properties, and its SettingsChanged event is passed on with the same icon
 * type. The close button raises CloseReplayBarsRequested and shows a "Close" tooltip on hover. The
 * constructor builds the children in InitDesign before UpdateLayout, which needs the close button
 * to exist in order to mirror it for Arabic. Painting draws only a top and a bottom border line.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.ToolTips;
using ObtaRia;
using Common;

namespace ChartControl4.Views.Controls.CustomControls.ReplayBars
{
    public partial class ReplayBarsPanelControl : Panel
    {
        #region Events
        public delegate void SettingsChangedEventHandler(ReplayBarsSettingsIconType iconType);
        public event SettingsChangedEventHandler SettingsChanged;

        public event EventHandler CloseReplayBarsRequested;
        public event EventHandler PlayPauseReplayBarsStateChanged;
        /// <summary>
        /// Passes straight through to the settings control's ResetStartIndexOnMouseUp flag.
        /// </summary>
        public bool InResetMode
        {
            get
            {
                return _ReplayBarsSettingsControl.ResetStartIndexOnMouseUp;
            }
            set
            {
                _ReplayBarsSettingsControl.ResetStartIndexOnMouseUp = value;
            }
        }
        public int SpeedValue
        {
            get
            {
                return _ReplayBarsSettingsControl.SpeedValue;
            }
        }
        public bool InPausedMode
        {
            get
            {
                return _ReplayBarsSettingsControl.IsPaused;
            }
            // Setting the pause state raises PlayPauseReplayBarsStateChanged every time, even when
            // the value does not change.
            set
            {
                _ReplayBarsSettingsControl.IsPaused = value;
                HandlePlayPauseStateChanged();
            }
        }
        public bool Finished
        {
            get
            {
                return _ReplayBarsSettingsControl.IsFinished;
            }
            set
            {
                _ReplayBarsSettingsControl.IsFinished = value;
                // Only setting Finished to true raises PlayPauseReplayBarsStateChanged; setting it
                // to false just stores the value.
                if(_ReplayBarsSettingsControl.IsFinished)
                    HandlePlayPauseStateChanged();
            }
        }
        #endregion Events
        private void HandlePlayPauseStateChanged()
        {
            if(PlayPauseReplayBarsStateChanged!=null)
            {
                // The event is raised with a null sender, so handlers cannot use sender to find
                // this panel.
                PlayPauseReplayBarsStateChanged(null,EventArgs.Empty);
            }
        }
        #region Constructors

        public ReplayBarsPanelControl()
        {
            BugHunter.Check();
            InitializeComponent();
            InitDesign();
            UpdateLayout();
            Paint += ReplayBarsPanelControl_Paint;
        }
        #endregion Constructors
        #region Methods
        public void InitDesign()
        {
            // The size is set first because both child positions below are computed from Width and
            // Height.
            this.Size = new Size(1261, 30);
            _ReplayBarsSettingsControl = new ReplayBarsSettingsControl();
            _ReplayBarsSettingsControl.Location = new Point(this.Width / 2 - _ReplayBarsSettingsControl.Width / 2, this.Height / 2 - _ReplayBarsSettingsControl.Height / 2);
            // With no anchors, the toolbar keeps its centered position when the panel resizes.
            _ReplayBarsSettingsControl.Anchor = AnchorStyles.None;
            _ReplayBarsSettingsControl.SettingsChanged += ReplayBarsSettingsControl_SettingsChanged;

            _BtnCloseReplayBars = new CustomFlatButton();
            _BtnCloseReplayBars.Size = new Size(24, 24);
            // Right-aligned with a 10-pixel margin: Left = 1261 - 24 - 10 = 1227 and Top = 15 - 12
            // = 3.
            _BtnCloseReplayBars.Location = new Point(this.Width - _BtnCloseReplayBars.Width - 10, this.Height / 2 - _BtnCloseReplayBars.Height / 2);
            _BtnCloseReplayBars.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _BtnCloseReplayBars.CornerRadius = 0;
            _BtnCloseReplayBars.Button_Image_Idle = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_CloseIcon;
            _BtnCloseReplayBars.Button_BorderColor_Idle = Color.Transparent;
            _BtnCloseReplayBars.Button_BorderColor_Hover = Color.Transparent;
            _BtnCloseReplayBars.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_ToolBar_IconHoveredBackColor;
            _BtnCloseReplayBars.Click += BtnCloseReplayBars_Click;
            _BtnCloseReplayBars.MouseEnter += BtnCloseReplayBars_MouseEnter;
            _BtnCloseReplayBars.MouseLeave += BtnCloseReplayBars_MouseLeave;
            this.Controls.Add(_ReplayBarsSettingsControl);
            this.Controls.Add(_BtnCloseReplayBars);
        }
        private void UpdateLayout()
        {

            if (!GlobalFlags.IsArabic) return;
            // Mirrors the button to the same margin from the left edge, 1261 - 24 - 1227 = 10,
            // then anchors it left so it stays there when the panel resizes.
            _BtnCloseReplayBars.Left = this.Width - _BtnCloseReplayBars.Width - _BtnCloseReplayBars.Left;
           _BtnCloseReplayBars.Anchor=( AnchorStyles.Top | AnchorStyles.Left);
        }

        #endregion Methods
        #region Event Handlers

        private void ReplayBarsPanelControl_Paint(object sender, PaintEventArgs e)
        {
           using (var _BorderColor = new Pen(ObtaRia.Main.CurrentTheme.Chart_Frame_Pin_Color))
            {
            e.Graphics.DrawLine(_BorderColor, new Point(0, 0), new Point(this.Width, 0));
            // The bottom line is drawn at Height - 1, the last pixel row inside the panel.
            e.Graphics.DrawLine(_BorderColor, new Point(0, this.Height - 1), new Point(this.Width, this.Height - 1));
            }
        }
        private void ReplayBarsSettingsControl_SettingsChanged(Controls.CustomControls.ReplayBars.ReplayBarsSettingsIconType iconType)
        {
            if (SettingsChanged != null)
                SettingsChanged(iconType);
        }
        private void BtnCloseReplayBars_Click(object sender, EventArgs e)
        {
            if (CloseReplayBarsRequested != null)
                CloseReplayBarsRequested(this, EventArgs.Empty);
        }
        private void BtnCloseReplayBars_MouseEnter(object sender, EventArgs e)
        {
            var _BtnCloseReplayBarsBounds = _BtnCloseReplayBars.Bounds;
            // The tooltip is centered horizontally over the button and placed 2 pixels above its
            // top; Bounds are in panel coordinates, which is why PointToScreen is used.
            CustomTextToolTip.Instance.ToolTipText = "Close".ArabizingFormText(6);
            ToolTipService.Instance.Show(
                       CustomTextToolTip.Instance,
                       this,
                       this.PointToScreen(new Point(
                           _BtnCloseReplayBarsBounds.Left + _BtnCloseReplayBarsBounds.Width / 2 - CustomTextToolTip.Instance.Width / 2,
                           _BtnCloseReplayBarsBounds.Top - CustomTextToolTip.Instance.Height - 2)
                                        ));
        }

        private void BtnCloseReplayBars_MouseLeave(object sender, EventArgs e)
        {
            // Hides the tooltip only when the text tooltip is visible, leaving other tooltip types
            // alone.
            if (ToolTipService.Instance.IsToolTipVisible(ToolTipType.CustomTextToolTip))
                ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
        }

        #endregion Event Handlers
    }
}
