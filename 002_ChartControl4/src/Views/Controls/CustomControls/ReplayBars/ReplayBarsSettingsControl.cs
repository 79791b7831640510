/*
 * Shows a replay toolbar for chart bars and turns its button clicks and speed choices into one
 * SettingsChanged event. Reset, pause/play, skip, speed and finish buttons sit in a row split by
 * two separators. Pause and play share one slot, and m_isPaused decides which is visible. Each
 * button's Tag holds its icon type, its bounds and its tooltip text, which are read by the click,
 * tooltip and event code. The IsPaused, IsFinished and ResetStartIndexOnMouseUp setters all change
 * Enabled on some of the same buttons, so whichever setter runs last decides their state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.ToolTips;

namespace ChartControl4.Views.Controls.CustomControls.ReplayBars
{
    public class ReplayBarsSettingsControl : UserControl
    {
        #region Fields
        /// <summary>
        /// When true, the ResetStartIndexOnMouseUp setter disables reset, pause, skip and finish,
        /// leaving play and speed usable.
        /// </summary>
        private bool m_resetStartIndexOnMouseUp;
        /// <summary>
        /// Starts true, so the toolbar opens showing play with pause hidden, which matches
        /// m_pauseButton.Visible = false in InitDesigner.
        /// </summary>
        private bool m_isPaused;
        private bool m_isFinished;
        /// <summary>
        /// Holds the integer mapped from the chosen menu label in ChangeSpeedEventHandler, for
        /// example 1000 for "1x" or 333 for "1/3x", and is read through SpeedValue.
        /// </summary>
        private int m_speed;
        private IContainer components;
        #endregion

        #region Designer Items
        private CustomFlatButton m_resetButton;
        private CustomHorizentalSeparator m_horizentalSeparator1;
        private CustomFlatButton m_playButton;
        private CustomFlatButton m_pauseButton;
        private CustomFlatButton m_skipButton;
        private CustomFlatButton m_speedButton;
        private CustomHorizentalSeparator m_horizentalSeparator2;
        private CustomFlatButton m_finishButton;
        private InternalFlatContextMenu m_speedOptionsContextMenu;
        #endregion

        #region Event

        public event SettingsChangedEventHandler SettingsChanged;

        /// <summary>
        /// Every source of a change passes only the icon type, so a handler must read SpeedValue,
        /// IsPaused and the other state from the control itself.
        /// </summary>
        public delegate void SettingsChangedEventHandler(ReplayBarsSettingsIconType iconType);

        #endregion

        #region "Properties"

        /// <summary>
        /// Changes only the text drawn on the speed button, not m_speed or its icon. Invalidate
        /// forces a repaint so the new text shows at once.
        /// </summary>
        public string Speed
        {
            get { return m_speedButton.Text; }
            set
            {
                m_speedButton.Text = value;
                m_speedButton.Invalidate();
            }
        }

        /// <summary>
        /// Setting this to false enables all four buttons no matter what the pause or finish state
        /// is, which can undo an earlier IsFinished or IsPaused change.
        /// </summary>
        public bool ResetStartIndexOnMouseUp
        {
            get { return m_resetStartIndexOnMouseUp; }
            set
            {
                m_resetStartIndexOnMouseUp = value;
                m_resetButton.Enabled = !m_resetStartIndexOnMouseUp;
                m_pauseButton.Enabled = !m_resetStartIndexOnMouseUp;
                m_skipButton.Enabled = !m_resetStartIndexOnMouseUp;
                m_finishButton.Enabled = !m_resetStartIndexOnMouseUp;
            }
        }

        /// <summary>
        /// Skip is enabled only while paused. Resuming re-enables finish if IsFinished or
        /// ResetStartIndexOnMouseUp had disabled it.
        /// </summary>
        public bool IsPaused
        {
            get { return m_isPaused; }
            set
            {
                m_isPaused = value;
                HandlePlayPauseStateChanged();
                m_skipButton.Enabled = m_isPaused;

                if (!m_finishButton.Enabled && !m_isPaused)
                    m_finishButton.Enabled = true;
            }
        }

        /// <summary>
        /// Setting this to false only stores the flag and re-enables nothing, so a later IsPaused =
        /// false or ResetStartIndexOnMouseUp = false is what brings finish and skip back.
        /// </summary>
        public bool IsFinished
        {
            get { return m_isFinished; }
            set
            {
                m_isFinished = value;

                if (!m_isFinished)
                    return;

                // Writes the field directly instead of going through IsPaused, so that setter's
                // skip and finish logic is bypassed and both buttons are disabled explicitly
                // below.
                m_isPaused = true;
                HandlePlayPauseStateChanged();
                m_finishButton.Enabled = false;
                m_skipButton.Enabled = false;
            }
        }

        /// <summary>
        /// Keeps exactly one of the two overlapping buttons visible. Calling it after m_isPaused
        /// changes is the only thing that swaps them.
        /// </summary>
        private void HandlePlayPauseStateChanged()
        {
            m_pauseButton.Visible = !m_isPaused;
            m_playButton.Visible = m_isPaused;
        }

        public int SpeedValue
        {
            get { return m_speed; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// The flags are set first, then the child buttons are built. The speed menu comes last
        /// because ChangeSpeedEventHandler compares against m_speed and the menu items are wired to
        /// it. The starting 333 matches the "1/3x" item and the XThree icon used by the speed
        /// button.
        /// </summary>
        public ReplayBarsSettingsControl()
        {
            m_isPaused = true;
            m_speed = 333;

            InitializeComponent();
            InitDesigner();

            BuildSpeedOptionsContextMenu();
        }
        #endregion

        #region Designer
        private void InitDesigner()
        {
            // Buttons are 28 by 24, so their top is 30 / 2 - 24 / 2 = 3. With the 5-pixel gaps, x
            // positions run: reset at 0, separator at 33, pause and play at 40, skip at 73, speed
            // at 106, second separator at 144 after a 10-pixel gap, and finish at 151.
            Size = new Size(170, 30);
            BackColor = Color.Transparent;

            #region Reset button
            m_resetButton = new CustomFlatButton();
            m_resetButton.Size = new Size(28, 24);
            m_resetButton.Location = new Point(0, Height / 2 - m_resetButton.Height / 2);
            // The Tag is built after Size and Location because it copies Bounds for tooltip
            // placement. Moving a button later would leave its tooltip at the old spot.
            m_resetButton.Tag = new ReplayBarsSettingsIconInfo(ReplayBarsSettingsIconType.Reset, m_resetButton.Bounds, Common.ArabicSupport.ArabizingFormText("Reset", 0));
            m_resetButton.CornerRadius = 0;
            m_resetButton.Button_Image_Idle = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_ResetIcon;
            m_resetButton.Button_BorderColor_Idle = Color.Transparent;
            m_resetButton.Button_BorderColor_Hover = Color.Transparent;
            m_resetButton.Button_BorderColor_Disable = Color.Transparent;
            m_resetButton.Button_BackColor_Idle = Color.Transparent;
            m_resetButton.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_ToolBar_IconHoveredBackColor;
            m_resetButton.Click += HandleButtonClicked;
            m_resetButton.MouseEnter += HandleShowTextToolTip;
            m_resetButton.MouseLeave += HandleHideTextToolTip;
            #endregion

            #region Horizental Separator 1
            m_horizentalSeparator1 = new CustomHorizentalSeparator();
            m_horizentalSeparator1.Size = new Size(2, m_resetButton.Height);
            m_horizentalSeparator1.Location = new Point(m_resetButton.Right + 5, m_resetButton.Top);
            m_horizentalSeparator1.BackColor = ObtaRia.Main.CurrentTheme.ScrollBarThumbColorIdle;
            #endregion

            #region Pause button
            m_pauseButton = new CustomFlatButton();
            m_pauseButton.Size = m_resetButton.Size;
            m_pauseButton.Location = new Point(m_horizentalSeparator1.Right + 5, m_resetButton.Top);
            m_pauseButton.Tag = new ReplayBarsSettingsIconInfo(ReplayBarsSettingsIconType.Pause, m_pauseButton.Bounds, Common.ArabicSupport.ArabizingFormText("Pause", 1));
            m_pauseButton.CornerRadius = 0;
            m_pauseButton.Button_Image_Idle = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_PauseIcon;
            m_pauseButton.Button_BorderColor_Idle = Color.Transparent;
            m_pauseButton.Button_BorderColor_Hover = Color.Transparent;
            m_pauseButton.Button_BorderColor_Disable = Color.Transparent;
            m_pauseButton.Button_BackColor_Idle = Color.Transparent;
            m_pauseButton.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_ToolBar_IconHoveredBackColor;
            m_pauseButton.Visible = false;
            m_pauseButton.Click += HandleButtonClicked;
            m_pauseButton.MouseEnter += HandleShowTextToolTip;
            m_pauseButton.MouseLeave += HandleHideTextToolTip;
            #endregion

            #region Play button
            m_playButton = new CustomFlatButton();
            m_playButton.Size = m_resetButton.Size;
            // Uses the pause button's position so play and pause occupy the same slot, and skip is
            // placed relative to play.
            m_playButton.Location = new Point(m_pauseButton.Left, m_resetButton.Top);
            m_playButton.Tag = new ReplayBarsSettingsIconInfo(ReplayBarsSettingsIconType.Play, m_playButton.Bounds, Common.ArabicSupport.ArabizingFormText("Play", 2));
            m_playButton.CornerRadius = 0;
            m_playButton.Button_Image_Idle = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_PlayIcon;
            m_playButton.Button_BorderColor_Idle = Color.Transparent;
            m_playButton.Button_BackColor_Idle = Color.Transparent;
            m_playButton.Button_BorderColor_Hover = Color.Transparent;
            m_playButton.Button_BorderColor_Disable = Color.Transparent;
            m_playButton.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_ToolBar_IconHoveredBackColor;
            m_playButton.Click += HandleButtonClicked;
            m_playButton.MouseEnter += HandleShowTextToolTip;
            m_playButton.MouseLeave += HandleHideTextToolTip;
            #endregion

            #region Skip button
            m_skipButton = new CustomFlatButton();
            m_skipButton.Size = m_resetButton.Size;
            m_skipButton.Location = new Point(m_playButton.Right + 5, m_resetButton.Top);
            m_skipButton.Tag = new ReplayBarsSettingsIconInfo(ReplayBarsSettingsIconType.Skip, m_skipButton.Bounds, Common.ArabicSupport.ArabizingFormText("PlaySkip", 3));
            m_skipButton.CornerRadius = 0;
            m_skipButton.Button_Image_Idle = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_SkipIcon;
            m_skipButton.Button_BorderColor_Idle = Color.Transparent;
            m_skipButton.Button_BorderColor_Hover = Color.Transparent;
            m_skipButton.Button_BorderColor_Disable = Color.Transparent;
            m_skipButton.Button_BackColor_Idle = Color.Transparent;
            m_skipButton.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_ToolBar_IconHoveredBackColor;
            m_skipButton.Click += HandleButtonClicked;
            m_skipButton.MouseEnter += HandleShowTextToolTip;
            m_skipButton.MouseLeave += HandleHideTextToolTip;
            #endregion

            #region Speed button
            m_speedButton = new CustomFlatButton();
            m_speedButton.Size = m_resetButton.Size;
            m_speedButton.Location = new Point(m_skipButton.Right + 5, m_resetButton.Top);
            m_speedButton.Tag = new ReplayBarsSettingsIconInfo(ReplayBarsSettingsIconType.Speed, m_speedButton.Bounds, Common.ArabicSupport.ArabizingFormText("PlaySpeed", 4));
            m_speedButton.CornerRadius = 0;
            m_speedButton.Button_Image_Idle = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_XThreeSpeedValueIcon;
            m_speedButton.CustomFont = ObtaRia.Main.CurrentTheme.XLargeBoldFont.NonResizableFont;
            m_speedButton.Button_BorderColor_Idle = Color.Transparent;
            m_speedButton.Button_BorderColor_Hover = Color.Transparent;
            m_speedButton.Button_BorderColor_Disable = Color.Transparent;
            m_speedButton.Button_BackColor_Idle = Color.Transparent;
            m_speedButton.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_ToolBar_IconHoveredBackColor;
            // The speed button is not wired to HandleButtonClicked. Its event fires from
            // ChangeSpeedEventHandler only after a menu choice actually changes the speed.
            m_speedButton.Click += HandleShowSpeedOptions;
            m_speedButton.MouseEnter += HandleShowTextToolTip;
            m_speedButton.MouseLeave += HandleHideTextToolTip;
            #endregion

            #region Horizental Separator 2
            m_horizentalSeparator2 = new CustomHorizentalSeparator();
            m_horizentalSeparator2.Size = m_horizentalSeparator1.Size;
            m_horizentalSeparator2.Location = new Point(m_speedButton.Right + 10, m_resetButton.Top);
            m_horizentalSeparator2.BackColor = ObtaRia.Main.CurrentTheme.ScrollBarThumbColorIdle;
            #endregion

            #region Finish button
            m_finishButton = new CustomFlatButton();
            m_finishButton.Size = m_resetButton.Size;
            m_finishButton.Location = new Point(m_horizentalSeparator2.Right + 5, m_resetButton.Top);
            m_finishButton.Tag = new ReplayBarsSettingsIconInfo(ReplayBarsSettingsIconType.Finish, m_finishButton.Bounds, Common.ArabicSupport.ArabizingFormText("PlayFinish", 5));
            m_finishButton.CornerRadius = 0;
            m_finishButton.Button_Image_Idle = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_FinishIcon;
            m_finishButton.Button_BorderColor_Idle = Color.Transparent;
            m_finishButton.Button_BorderColor_Hover = Color.Transparent;
            m_finishButton.Button_BorderColor_Disable = Color.Transparent;
            m_finishButton.Button_BackColor_Idle = Color.Transparent;
            m_finishButton.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_ToolBar_IconHoveredBackColor;
            m_finishButton.Click += HandleButtonClicked;
            m_finishButton.MouseEnter += HandleShowTextToolTip;
            m_finishButton.MouseLeave += HandleHideTextToolTip;
            #endregion

            //Controls
            Controls.Add(m_resetButton);
            Controls.Add(m_horizentalSeparator1);
            Controls.Add(m_pauseButton);
            Controls.Add(m_playButton);
            Controls.Add(m_skipButton);
            Controls.Add(m_speedButton);
            Controls.Add(m_horizentalSeparator2);
            Controls.Add(m_finishButton);
        }
        /// <summary>
        /// These label strings are the exact keys matched in ChangeSpeedEventHandler's switch.
        /// Renaming one here without updating the switch sends that choice to the 1000 default.
        /// </summary>
        private void BuildSpeedOptionsContextMenu()
        {
            m_speedOptionsContextMenu = new InternalFlatContextMenu(40);
            m_speedOptionsContextMenu.AddMenuItem("2x", null, null, ChangeSpeedEventHandler).RemoveImageSpacing();
            m_speedOptionsContextMenu.AddMenuItem("1x", null, null, ChangeSpeedEventHandler).RemoveImageSpacing();
            m_speedOptionsContextMenu.AddMenuItem("1/2x", null, null, ChangeSpeedEventHandler).RemoveImageSpacing();
            m_speedOptionsContextMenu.AddMenuItem("1/3x", null, null, ChangeSpeedEventHandler).RemoveImageSpacing();
            m_speedOptionsContextMenu.AddMenuItem("1/5x", null, null, ChangeSpeedEventHandler).RemoveImageSpacing();
            m_speedOptionsContextMenu.AddMenuItem("1/10x", null, null, ChangeSpeedEventHandler).RemoveImageSpacing();
        }

        #endregion "Designer"

        #region "Event Handlers"

        /// <summary>
        /// Expects sender to be a CustomFlatButton whose Tag is a ReplayBarsSettingsIconInfo. The
        /// cast fails for any other sender, so only buttons set up this way in InitDesigner should
        /// be wired here.
        /// </summary>
        private void HandleButtonClicked(object sender, EventArgs e)
        {
            HandleSettingsChanged(((ReplayBarsSettingsIconInfo)((CustomFlatButton)sender).Tag).Type);
        }

        private void HandleShowSpeedOptions(object sender, EventArgs e)
        {
            //-We have to do this to set it's width based on hithest item. Try to 'Compute size then show'
            m_speedOptionsContextMenu.EnforecComputeSize();

            // Bounds is relative to this control, which is the same coordinate space Show uses
            // below.
            Rectangle rect = m_speedButton.Bounds;

            //For Arabic swipe show position to be before the button
            int posX = Common.GlobalFlags.IsArabic ? rect.X + ((m_speedOptionsContextMenu.Width + rect.Width) / 2) : rect.X - ((m_speedOptionsContextMenu.Width - rect.Width) / 2);
            // Places the menu just above the toolbar. Show is relative to this control, so its
            // top edge is at y 0.
            int posY = -m_speedOptionsContextMenu.Height;

            m_speedOptionsContextMenu.Show(this, new Point(posX, posY));
        }

        /// <summary>
        /// Starts from the "1x" values, so a label that matches no case acts as 1x.
        /// </summary>
        private void ChangeSpeedEventHandler(object sender, EventArgs e)
        {
            int newSpeed = 1000;
            Image newImage = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_XOneSpeedValueIcon;

            //Get speed based on selected item
            string selectedItem = ((FlatContextMenuSubItem)sender).Text;
            // The labels map to 2000, 1000, 500, 333, 200 and 100 in that order, so a larger value
            // means a faster choice.
            switch (selectedItem)
            {
                case "2x":
                    newSpeed = 2000;
                    newImage = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_XHalfSpeedValueIcon;
                    break;

                case "1x":
                    newSpeed = 1000;
                    newImage = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_XOneSpeedValueIcon;
                    break;

                case "1/2x":
                    newSpeed = 500;
                    newImage = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_XTwoSpeedValueIcon;
                    break;

                case "1/3x":
                    newSpeed = 333;
                    newImage = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_XThreeSpeedValueIcon;
                    break;

                case "1/5x":
                    newSpeed = 200;
                    newImage = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_XFiveSpeedValueIcon;
                    break;

                case "1/10x":
                    newSpeed = 100;
                    newImage = ObtaRia.Main.CurrentTheme.Chart_ReplayBars_XTenSpeedValueIcon;
                    break;
            }

            //Has the same value
            if (m_speed == newSpeed)
                return;

            m_speed = newSpeed;

            m_speedButton.Button_Image_Idle = newImage;

            //Fire setings changed
            HandleSettingsChanged(ReplayBarsSettingsIconType.Speed);
        }
        #endregion

        #region InternalToolTip

        /// <summary>
        /// Uses the rectangle stored in the Tag rather than the button's live Bounds. The tooltip
        /// is centred horizontally on the button and placed its own height plus 2 pixels above the
        /// button's top, then converted to screen coordinates. For example, on the play slot at 40
        /// with width 28 and an 80-by-20 tooltip: x = 54 - 40 = 14 and y = 3 - 20 - 2 = -19, so it
        /// appears above the toolbar.
        /// </summary>
        private void HandleShowTextToolTip(object sender, EventArgs e)
        {
            ReplayBarsSettingsIconInfo info = (ReplayBarsSettingsIconInfo)((CustomFlatButton)sender).Tag;
            Rectangle rect = info.Rectangle;

            //Set text
            CustomTextToolTip.Instance.ToolTipText = info.ToolTipText;

            //Show tooltip
            ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, PointToScreen(new Point((rect.Left + rect.Width / 2) - CustomTextToolTip.Instance.Width / 2, rect.Top - CustomTextToolTip.Instance.Height - 2)));
        }

        /// <summary>
        /// Hides only when that tooltip type is reported visible, so leaving a button with no
        /// tooltip showing does nothing.
        /// </summary>
        private void HandleHideTextToolTip(object sender, EventArgs e)
        {
            //Is Visible
            if (ToolTipService.Instance.IsToolTipVisible(ToolTipType.CustomTextToolTip))
            {
                ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
            }
        }

        #endregion

        #region Handle Events


        /// <summary>
        /// Single point through which clicks and speed changes are reported. With no subscribers
        /// the field is null and nothing happens.
        /// </summary>
        private void HandleSettingsChanged(ReplayBarsSettingsIconType iconType)
        {
            if (SettingsChanged != null)
                SettingsChanged(iconType);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Disposes the container created in InitializeComponent before the base class releases the
        /// control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Runs before InitDesigner, so components exists and the font scaling mode is set before
        /// any child is added.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion
    }
}
