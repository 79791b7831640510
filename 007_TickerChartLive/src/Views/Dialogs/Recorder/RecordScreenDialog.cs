/*
 * A floating, top-most dialog lets the user choose what to capture, then drives a ScreenRecorder
 * over the chosen screen rectangle. The choices are a drawn region, the parent form's bounds, or
 * an application window picked by hovering over it. The chosen rectangle lives in _selectedRect
 * and is copied to and from the RegionDrawerDialog overlay's SelectedRect at each stage, and the
 * overlay also holds the SelectedWindow that a status bar attaches to. The Record button starts
 * the Fade animation, whose end callback leads to DoStartRecording, which builds a fresh recorder
 * and hands StartRecordingImpl to the overlay's countdown. Recorder callbacks are marshalled to
 * the UI thread, and the finish callback either shows a result dialog or an error box before the
 * dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Animation;
using Common.ServerLogger;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.NoneNativeControls;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Recorder;
using TickerChartLive.Services.Recorder.Utils;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.StatusBar;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.Recorder
{
    /// <summary>
    /// Implements IAnimatedControl so the form can be passed to ShowHideFormAnimation; the
    /// named-property getter always returns 0 and the setter ignores its arguments.
    /// </summary>
    public class RecordScreenDialog : Form, IAnimatedControl
    {
        /// <summary>
        /// Polls the cursor every 30 ms while a window is being picked; only the window button
        /// enables it, and a confirmed pick or the start of recording disables it.
        /// </summary>
        private readonly Timer _selectRegionTimer;
        /// <summary>
        /// The form the dialog was opened for: owner of shown forms, fallback window under the
        /// cursor, and source of the full-screen bounds.
        /// </summary>
        private readonly Form _parentForm;
        /// <summary>
        /// Searched on each poll tick for float windows and docked contents under the cursor.
        /// </summary>
        private readonly DockPanel _dockPanel;
        /// <summary>
        /// Transparent overlay that draws the chosen rectangle, runs the countdown and remembers
        /// SelectedWindow; built once in the constructor and disposed in OnClosed, so the dialog
        /// cannot be reopened after closing.
        /// </summary>
        private RegionDrawerDialog _selector;
        /// <summary>
        /// DPI scale of the parent form's screen, passed to Recorder.StartRecording so the recorder
        /// can map the logical rectangle.
        /// </summary>
        private float _scaleFactor = 1.0F;
        /// <summary>
        /// Fade animation started by the Record button; recording begins only from its completion
        /// callback, OnAnimationEnded.
        /// </summary>
        private ShowHideFormAnimation Fade;
        /// <summary>
        /// Runs recorder callbacks, which may arrive off the UI thread, on the main form's thread.
        /// </summary>
        private Common.UiInvokerUtils _invoker;
        /// <summary>
        /// Screen rectangle to record; Rectangle.Empty means nothing has been chosen, which
        /// DoStartRecording checks before starting.
        /// </summary>
        private Rectangle _selectedRect = Rectangle.Empty;
        /// <summary>
        /// Replaced by a new instance on every start and handed to ShowRecordingDialog after a
        /// normal finish.
        /// </summary>
        internal ScreenRecorder Recorder;

        /// <summary>
        /// Starts recording when idle and stops it while _recording is true; while recording, its
        /// text shows the elapsed time.
        /// </summary>
        internal UICircularButton record_recording_btn;
        internal UICircularButton screen_region_btn;
        internal UICircularButton screen_fullscreen_btn;
        internal UICircularButton screen_window_btn;
        internal UICircularButton screen_microphone_btn;
        internal UICircularButton screen_mouse_btn;
        internal CustomVerticalSeparator screen_separator1;
        /// <summary>
        /// The two panels are the same size as the form and are swapped by location, not
        /// visibility: screen_panel1 holds the three area buttons and recording_panel holds the
        /// record, microphone and cursor buttons.
        /// </summary>
        internal Panel screen_panel1;
        internal Panel recording_panel;
        /// <summary>
        /// Set when the recorder reports it started and cleared on stop or finish; it decides
        /// whether the Record button starts or stops.
        /// </summary>
        private bool _recording;

        /// <summary>
        /// Status bar docked into the recorded window for the duration of a recording; null when
        /// none was created or after it was removed.
        /// </summary>
        private StatusBarControl statusbar;

        // Event handling
        private RecordStartedEventHandler RecordingStartedEvent;

        /// <summary>
        /// Backing delegates for the public events further down; the started event is re-raised
        /// with the overlay's SelectedWindow rather than the recorder's own arguments.
        /// </summary>
        private EventHandler RecordingFinishedEvent;
        private RecordingEventHandler RecordingEvent;
        /// <summary>
        /// Press point inside a panel; Point.Empty means no drag is in progress, so a press exactly
        /// at (0,0) cannot start one.
        /// </summary>
        private Point _dragStartPosition = Point.Empty;

        // The Close button rectangle
        private Rectangle _closeRect;

        /// <summary>
        /// True while the cursor is over _closeRect; a mouse-up then closes the dialog instead of
        /// ending a drag.
        /// </summary>
        private bool _closeBtn_Hover;

        /// <summary>
        /// The timer is created before InitDesign and the overlay after it. The overlay targets the
        /// screen that shows the given form.
        /// </summary>
        public RecordScreenDialog(Form intance, DockPanel dockPanel)
        {
            _scaleFactor = 1;
            _selectedRect = Rectangle.Empty;
            _selectRegionTimer = new Timer();
            _selectRegionTimer.Interval = 30;
            _selectRegionTimer.Tick += SelectRecordRegionTicked;
            _selectRegionTimer.Enabled = false;
            _parentForm = intance;
            _dockPanel = dockPanel;
            InitDesign();

            _selector = new RegionDrawerDialog(Screen.FromControl(intance));
            _scaleFactor = Win32Functions.Helpers.GetScreenScalingFactor(Screen.FromControl(intance));
            _selector.BackColor = Color.White;
            _selector.FormBorderStyle = FormBorderStyle.None;
            // White is both the background and the transparency key, so only what the overlay
            // draws in other colours is seen.
            _selector.TransparencyKey = Color.White;
            // The main form's bottom-right corner, used as the second point of the fade animation;
            // the first is the dialog's own location mapped to the screen.
            var point = new Point(TcAppSharedMethods.MainForm.Location.X + TcAppSharedMethods.MainForm.Width, TcAppSharedMethods.MainForm.Location.Y + TcAppSharedMethods.MainForm.Height);
            Fade = new ShowHideFormAnimation(this, this, "WindowFadeEffect", 300, PointToScreen(Location), point, 0, true, OnAnimationEnded);
            _invoker = new Common.UiInvokerUtils(TcAppSharedMethods.MainForm, false);
        }

        #region Region Drawing

        /// <summary>
        /// Trims a selection that starts left of or above the overlay's StartX/StartY: the overhang
        /// is taken off the width or height and the coordinate set to 0. For example, X = -8 and W
        /// = 1936 with StartX 0 gives X = 0 and W = 1928.
        /// </summary>
        private void RefineSelectionArea()
        {
            int selectedX = SelectedRectangle.X, selectedY = SelectedRectangle.Y, selectedW = SelectedRectangle.Width, selectedH = SelectedRectangle.Height;
            if (selectedX < _selector.StartX)
            {
                selectedW += selectedX;
                selectedX = 0;
            }

            if (selectedY < _selector.StartY)
            {
                selectedH += selectedY;
                selectedY = 0;
            }

            SelectedRectangle = new Rectangle(selectedX, selectedY, selectedW, selectedH);
        }

        /// <summary>
        /// Overlay click handler for window mode. It acts only while the overlay is showing, a
        /// rectangle is held and this dialog is hidden. It stops polling so the highlight freezes,
        /// trims the rectangle, switches the overlay to preview, and reshows the dialog owned by
        /// the chosen window (or the parent form) with the record panel in front.
        /// </summary>
        private void WindowSelectedSuccessfully(object sender, EventArgs e)
        {
            if (_selector.Visible && !SelectedRectangle.Equals(Rectangle.Empty) && !Visible)
            {
                _selectRegionTimer.Enabled = false;
                RefineSelectionArea();
                _selector.SelectedRect = SelectedRectangle;
                if (_selector.Visible)
                {
                    _selector.SetupAsPerviewOnly();
                }

                _selector.Refresh();
                Show(_selector.SelectedWindow ?? _parentForm);
                MoveToRecordPanel();
            }
        }

        /// <summary>
        /// Returns the part of a control visible on screen: its client rectangle in screen
        /// coordinates, intersected with the client rectangle of each ancestor, so areas clipped by
        /// a parent drop out. If the rectangles do not overlap, the result is Rectangle.Empty.
        /// </summary>
        private Rectangle GetScreenRect(Control myControl)
        {
            var onScreenControl = myControl;
            var rc = onScreenControl.RectangleToScreen(onScreenControl.ClientRectangle);
            while (onScreenControl != null)
            {
                rc = Rectangle.Intersect(rc, onScreenControl.RectangleToScreen(onScreenControl.ClientRectangle));
                onScreenControl = onScreenControl.Parent;
            }

            return rc;
        }

        /// <summary>
        /// Runs on each timer tick during window picking. It looks for the window under the cursor
        /// in a fixed order: visible float windows first, then visible docked DockContent, then the
        /// parent form. It then highlights that window's visible area and records it as the
        /// overlay's SelectedWindow where applicable.
        /// </summary>
        private void SelectRecordRegionTicked(object sender, EventArgs e)
        {
            if (_parentForm != null)
            {
                var rect = new Rectangle(_parentForm.Location, _parentForm.Size);
                var pt = _parentForm.PointToClient(MousePosition);
                var x = pt.X;
                var y = pt.Y;
                var width = _parentForm.Width - pt.X;
                var height = _parentForm.Height - pt.Y;
                // if point is out of region, then we should find the window that the mouse is over on and record that window.
                bool alreadySelected;
                if (y > 40 && height > 20 && x > 10 && width > 10)
                {
                    alreadySelected = _selector.SelectedRect.Equals(rect);
                }
                else
                {
                    alreadySelected = false;
                }

                IntPtr windowUnderMouse = IntPtr.Zero;
                // specifically try to find a floating window
                DockPanel dp = _dockPanel;
                // A float window matches when ChildWindowFromPointEx finds a visible, enabled,
                // non-transparent child at the cursor; the float window's own handle is kept, not
                // the child's.
                foreach (FloatWindow fw in dp.FloatWindows)
                {
                    // exclude forms hidden by other forms
                    if (fw.Visible && fw.IsFloat)
                    {
                        windowUnderMouse = Win32Functions.ChildWindowFromPointEx(fw.Handle, fw.PointToClient(MousePosition), Win32Functions.clsWin32Flags.CWP_SKIPINVISIBLE | Win32Functions.clsWin32Flags.CWP_SKIPDISABLED | Win32Functions.clsWin32Flags.CWP_SKIPTRANSPARENT);
                        if (!Equals(windowUnderMouse, IntPtr.Zero))
                        {
                            windowUnderMouse = fw.Handle;
                            break;
                        }
                    }
                }

                if (Equals(windowUnderMouse, IntPtr.Zero))
                {
                    // then try to find a docked content
                    foreach (IDockContent content in dp.Contents)
                    {
                        // exclude forms hidden by other forms
                        if (content is DockContent)
                        {
                            DockContent dockContent = content as DockContent;
                            if (dockContent != null && dockContent.Visible && dockContent.IsFloat == false)
                            {
                                // Same hit test for docked content; a match keeps the content's
                                // handle so the whole content is highlighted rather than the inner
                                // control.
                                windowUnderMouse = Win32Functions.ChildWindowFromPointEx(dockContent.Handle, dockContent.PointToClient(MousePosition), Win32Functions.clsWin32Flags.CWP_SKIPINVISIBLE | Win32Functions.clsWin32Flags.CWP_SKIPDISABLED | Win32Functions.clsWin32Flags.CWP_SKIPTRANSPARENT);
                                if (!Equals(windowUnderMouse, IntPtr.Zero))
                                {
                                    windowUnderMouse = dockContent.Handle;
                                    break;
                                }
                            }
                        }
                    }
                }

                // if that fails 
                if (Equals(windowUnderMouse, IntPtr.Zero))
                {
                    // ok, if the point is not part of any floating window or panel window, try to find it from entire screen.
                    windowUnderMouse = _parentForm.Handle;
                }

                if (!Equals(IntPtr.Zero, windowUnderMouse))
                {
                    var control = Control.FromHandle(windowUnderMouse);
                    // The overlay, dock panes and the dock panel itself are skipped, so the
                    // highlight lands only on a content window or a form.
                    if (control != null && !(control is RegionDrawerDialog) && !(control is DockPane) && !(control is DockPanel))
                    {
                        // Only float windows or float contents are passed to SetRegionLocaion as
                        // the window; docked ones pass null there and may be assigned just below.
                        var isFloat = false;
                        if (control is TCDockContent)
                        {
                            isFloat = (control as TCDockContent).IsFloat;
                        }
                        else if (control is FloatWindow)
                        {
                            isFloat = (control as FloatWindow).IsFloat;
                        }

                        var screenRect = GetScreenRect(control);
                        SetRegionLocaion(screenRect, isFloat ? control as Form : null);
                        // For docked content inside the chart center screen, the content becomes
                        // the selected window and the tick ends; other docked controls are
                        // selected only when they are a Form.
                        if (!isFloat && ChartCenterScreen.IsInitialized)
                        {
                            if (Win32Functions.IsChild(ChartCenterScreen.Instance.Handle, control.Handle))
                            {
                                _selector.SelectedWindow = control as TCDockContent;
                                return;
                            }

                            if (control is Form)
                            {
                                _selector.SelectedWindow = control as Form;
                            }
                        }
                    }
                }
            }
        }

        private Rectangle SelectedRectangle
        {
            get { return _selectedRect; }

            set { _selectedRect = value; }
        }

        /// <summary>
        /// Shows the overlay on top and stores rc. When the overlay already shows rc it returns
        /// early, so repeated ticks over the same window neither redraw nor change the overlay's
        /// SelectedWindow.
        /// </summary>
        private void SetRegionLocaion(Rectangle rc, Form window)
        {
            _selector.Visible = true;
            _selector.BringToFront();
            SelectedRectangle = rc;
            if (_selector.SelectedRect.Equals(rc))
                return;
            _selector.SelectedRect = SelectedRectangle;
            _selector.SelectedWindow = window;
            _selector.Refresh();
        }

        #endregion

        #region Design

        /// <summary>
        /// Builds every button and both panels. Each button's Tag holds a short translated label
        /// and its Text a longer one. Both panels send mouse events to the shared drag and close
        /// handlers and paint a border and a close glyph. The sizes and locations set for the
        /// buttons here are replaced by SetupLocations at the end.
        /// </summary>
        private void InitDesign()
        {
            record_recording_btn = new UICircularButton();
            screen_window_btn = new UICircularButton();
            screen_region_btn = new UICircularButton();
            screen_fullscreen_btn = new UICircularButton();
            screen_mouse_btn = new UICircularButton();
            screen_microphone_btn = new UICircularButton();
            screen_separator1 = new CustomVerticalSeparator();
            screen_panel1 = new Panel();
            screen_panel1.MouseMove += OnMouseMove;
            screen_panel1.MouseUp += OnMouseUp;
            screen_panel1.MouseDown += OnMouseDown;
            screen_panel1.Paint += OnPanelPaint;
            recording_panel = new Panel();
            recording_panel.MouseMove += OnMouseMove;
            recording_panel.MouseUp += OnMouseUp;
            recording_panel.MouseDown += OnMouseDown;
            recording_panel.Paint += OnPanelPaint;

            screen_fullscreen_btn.Size = new Size(50, 50);
            screen_fullscreen_btn.CircleImage = ObtaRia.Main.CurrentTheme.RecordWholeScreen;
            screen_fullscreen_btn.CircleHoverImage = ObtaRia.Main.CurrentTheme.RecorderWholeScreenHover;
            screen_fullscreen_btn.AutoSize = false;
            screen_fullscreen_btn.Location = new Point(40, 35);
            screen_fullscreen_btn.Shape = CirculerButtonShape.Square;
            screen_fullscreen_btn.BorderWidth = 0;
            screen_fullscreen_btn.Click += SelectRecordArea;
            screen_fullscreen_btn.Tag = TcTextTranslation.ArabizingFormText("Full Screen", 1);
            screen_fullscreen_btn.RemoveBackground();
            screen_fullscreen_btn.CircularButton.TextImageSpacing = 20;
            screen_fullscreen_btn.CircularButton.CirculerButtonTextGravity = CirculerButtonTextGravity.Right;
            screen_fullscreen_btn.CircularButton.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            screen_fullscreen_btn.HoverAlpha = screen_fullscreen_btn.Alpha = 1D;
            screen_fullscreen_btn.Text = TcTextTranslation.ArabizingFormText("Record Main Screen", 1);

            screen_region_btn.Size = new Size(50, 50);
            screen_region_btn.CircleImage = ObtaRia.Main.CurrentTheme.RecordRegion;
            screen_region_btn.CircleHoverImage = ObtaRia.Main.CurrentTheme.RecorderRegionHover;
            screen_region_btn.AutoSize = false;
            screen_region_btn.Location = new Point(40, 90);
            screen_region_btn.Shape = CirculerButtonShape.Square;
            screen_region_btn.BorderWidth = 0;
            screen_region_btn.Click += SelectRecordArea;
            screen_region_btn.Tag = TcTextTranslation.ArabizingFormText("Screen Region", 2);
            screen_region_btn.RemoveBackground();
            screen_region_btn.CircularButton.TextImageSpacing = 20;
            screen_region_btn.CircularButton.CirculerButtonTextGravity = CirculerButtonTextGravity.Right;
            screen_region_btn.CircularButton.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            screen_region_btn.HoverAlpha = screen_region_btn.Alpha = 1D;
            screen_region_btn.Text = TcTextTranslation.ArabizingFormText("Record Screen Region", 2);

            screen_window_btn.Size = new Size(50, 50);
            screen_window_btn.CircleImage = ObtaRia.Main.CurrentTheme.RecordWindowScreen;
            screen_window_btn.CircleHoverImage = ObtaRia.Main.CurrentTheme.RecorderWindowHover;
            screen_window_btn.AutoSize = false;
            screen_window_btn.Location = new Point(40, 145);
            screen_window_btn.Shape = CirculerButtonShape.Square;
            screen_window_btn.BorderWidth = 0;
            screen_window_btn.Click += SelectRecordArea;
            screen_window_btn.Tag = TcTextTranslation.ArabizingFormText("Application Window", 3);
            screen_window_btn.RemoveBackground();
            screen_window_btn.CircularButton.TextImageSpacing = 20;
            screen_window_btn.CircularButton.CirculerButtonTextGravity = CirculerButtonTextGravity.Right;
            screen_window_btn.CircularButton.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            screen_window_btn.HoverAlpha = screen_window_btn.Alpha = 1D;
            screen_window_btn.Text = TcTextTranslation.ArabizingFormText("Record Application Window", 3);

            screen_microphone_btn.Size = new Size(50, 50);
            screen_microphone_btn.CircleImage = ObtaRia.Main.CurrentTheme.RecorderMicOff;
            screen_microphone_btn.CircleCheckedImage = ObtaRia.Main.CurrentTheme.RecorderMicOn;
            screen_microphone_btn.AutoSize = false;
            screen_microphone_btn.Location = new Point(260, 40);
            screen_microphone_btn.Shape = CirculerButtonShape.Square;
            screen_microphone_btn.BorderWidth = 0;
            screen_microphone_btn.RemoveBackground();
            screen_microphone_btn.CircularButton.CirculerButtonTextGravity = CirculerButtonTextGravity.Right;
            screen_microphone_btn.UseSolidBrush = true;
            screen_microphone_btn.CircularButton.TextImageSpacing = 20;
            screen_microphone_btn.Tag = TcTextTranslation.ArabizingFormText("Microphone", 4);
            screen_microphone_btn.CircleDownCenterColor = ObtaRia.Main.CurrentTheme.Chart_ObjectTree_ControlCheckedBackColor;
            screen_microphone_btn.CircleEdgeColor = ObtaRia.Main.CurrentTheme.Chart_ObjectTree_ControlCheckedBackColor;
            screen_microphone_btn.CircularButton.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            screen_microphone_btn.HoverAlpha = screen_microphone_btn.Alpha = 1D;
            screen_microphone_btn.Click += Toggle_ApplicationMicrophone;
            // The microphone button is usable only when a microphone is connected; it then starts
            // from the saved EnableMic setting, and otherwise stays unchecked and disabled.
            if (ScreenRecorder.MicConnected)
            {
                screen_microphone_btn.Text = TcTextTranslation.ArabizingFormText("Include Voice Chat", 4);
                screen_microphone_btn.Checked = ApplicationStateService.Instance.ApplicationProperties.RecorderProperties.EnableMic;
            }
            else
            {
                screen_microphone_btn.Text = TcTextTranslation.ArabizingFormText("Microphone Disconnected", 24);
                screen_microphone_btn.Checked = false;
                screen_microphone_btn.Enabled = false;
            }

            screen_mouse_btn.Size = new Size(50, 50);
            // This initial check is replaced further down by the saved EnableMouse setting.
            screen_mouse_btn.Checked = true;
            screen_mouse_btn.CircleImage = ObtaRia.Main.CurrentTheme.RecorderCursorOff;
            screen_mouse_btn.CircleCheckedImage = ObtaRia.Main.CurrentTheme.RecorderCursorOn;
            screen_mouse_btn.AutoSize = false;
            screen_mouse_btn.Location = new Point(260, 40);
            screen_mouse_btn.Shape = CirculerButtonShape.Square;
            screen_mouse_btn.BorderWidth = 0;
            screen_mouse_btn.RemoveBackground();
            screen_mouse_btn.CircularButton.TextImageSpacing = 20;
            screen_mouse_btn.CircularButton.CirculerButtonTextGravity = CirculerButtonTextGravity.Right;
            screen_mouse_btn.UseSolidBrush = true;
            screen_mouse_btn.Tag = TcTextTranslation.ArabizingFormText("Cursor", 5);
            screen_mouse_btn.CircleDownCenterColor = ObtaRia.Main.CurrentTheme.Chart_ObjectTree_ControlCheckedBackColor;
            screen_mouse_btn.CircleEdgeColor = ObtaRia.Main.CurrentTheme.Chart_ObjectTree_ControlCheckedBackColor;
            screen_mouse_btn.CircularButton.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            screen_mouse_btn.HoverAlpha = screen_mouse_btn.Alpha = 1D;
            screen_mouse_btn.Click += Toggle_RecordMouse;
            screen_mouse_btn.Checked = ApplicationStateService.Instance.ApplicationProperties.RecorderProperties.EnableMouse;
            screen_mouse_btn.Text = TcTextTranslation.ArabizingFormText("Record Cursor", 5);

            record_recording_btn.Size = new Size(50, 50);
            record_recording_btn.CircleImage = ObtaRia.Main.CurrentTheme.RecordNowIdle;
            record_recording_btn.CircleHoverImage = ObtaRia.Main.CurrentTheme.RecordNowHover;
            record_recording_btn.CircleForeColor = ObtaRia.Main.CurrentTheme.RecordNowTextIdle;
            record_recording_btn.CircleHoverForeColor = ObtaRia.Main.CurrentTheme.RecordNowTextHover;
            record_recording_btn.AutoSize = false;
            record_recording_btn.Location = new Point(40, 35);
            record_recording_btn.Shape = CirculerButtonShape.Square;
            record_recording_btn.BorderWidth = 0;
            // The Record button toggles: StartRecording stops a running recording and otherwise
            // starts the fade.
            record_recording_btn.Click += StartRecording;
            record_recording_btn.Tag = TcTextTranslation.ArabizingFormText("Record", 0);
            record_recording_btn.RemoveBackground();
            record_recording_btn.CircularButton.TextImageSpacing = 20;
            record_recording_btn.CircularButton.CirculerButtonTextGravity = CirculerButtonTextGravity.Right;
            record_recording_btn.CircularButton.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            screen_region_btn.HoverAlpha = record_recording_btn.Alpha = 1D;
            record_recording_btn.Text = TcTextTranslation.ArabizingFormText("Record", 0);

            // The dialog is 550×130. Both panels take that full size and are stacked, with
            // recording_panel placed at y = 130, below the visible area, until MoveToRecordPanel
            // swaps them.
            Size = new Size(550, 130);
            TopMost = true;
            FormBorderStyle = FormBorderStyle.None;
            BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            StartPosition = FormStartPosition.CenterScreen;
            screen_separator1.Height = Height - 50;
            screen_separator1.Location = new Point(100, 40);
            recording_panel.Controls.Add(record_recording_btn);
            screen_panel1.Controls.Add(screen_window_btn);
            screen_panel1.Controls.Add(screen_region_btn);
            screen_panel1.Controls.Add(screen_fullscreen_btn);
            recording_panel.Controls.Add(screen_microphone_btn);
            recording_panel.Controls.Add(screen_mouse_btn);
            recording_panel.Size = Size;
            screen_panel1.Size = Size;

            Controls.Add(recording_panel);
            Controls.Add(screen_panel1);
            ShowIcon = false;
            ShowInTaskbar = false;
            recording_panel.Location = new Point(0, screen_panel1.Height);
            SetupLocations(); // Location of the panels and buttons.
        }

        /// <summary>
        /// Mirrors the form for Arabic and lays buttons out in three equal columns: width = (550 -
        /// 40 - 40) / 3 = 156. The area buttons are 156×95 at x = 20, 196 and 372 with 20 px gaps.
        /// Vertically each sits 10 px below centre: 130/2 - 95/2 + 10 = 65 - 47 + 10 = 28.
        /// </summary>
        private void SetupLocations()
        {
            RightToLeft = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.ApplicationLanguage == ApplicationLanguage.Arabic ? RightToLeft.Yes : RightToLeft.No;
            int width = (screen_panel1.Width - 40 - 40) / 3;
            screen_region_btn.Size = new Size(width, 95);
            screen_region_btn.Location = new Point(20, screen_panel1.Height / 2 - screen_region_btn.Height / 2 + 10);
            screen_fullscreen_btn.Size = new Size(width, 95);
            screen_fullscreen_btn.Location = new Point(screen_region_btn.Location.X + screen_region_btn.Width + 20, screen_panel1.Height / 2 - screen_fullscreen_btn.Height / 2 + 10);
            screen_window_btn.Size = new Size(width, 95);
            screen_window_btn.Location = new Point(screen_fullscreen_btn.Location.X + screen_fullscreen_btn.Width + 20, screen_panel1.Height / 2 - screen_window_btn.Height / 2 + 10);
            screen_microphone_btn.Size = new Size(width, 95);
            screen_microphone_btn.Location = new Point(20, recording_panel.Height / 2 - screen_microphone_btn.Height / 2 + 10);
            record_recording_btn.Size = new Size(width, 95);
            // Record is centred horizontally: 550/2 - 156/2 = 197. The microphone button sits at x
            // = 20 and the cursor button at 550 - 20 - 156 = 374.
            record_recording_btn.Location = new Point(recording_panel.Width / 2 - record_recording_btn.Width / 2, recording_panel.Height / 2 - record_recording_btn.Height / 2 + 10);
            screen_mouse_btn.Size = new Size(width, 95);
            screen_mouse_btn.Location = new Point(Width - 20 - screen_mouse_btn.Width, recording_panel.Height / 2 - screen_mouse_btn.Height / 2 + 10);
            // The close box is 25×25 with its left edge at 550 - 35 = 515 and its top at 10. It
            // goes through DrawingUtils.rtl with the current right-to-left flag, and both panels
            // share it.
            _closeRect = Common.DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, new Rectangle(screen_panel1.Width - 35, 10, 25, 25), screen_panel1.ClientRectangle);
        }

        #endregion

        #region Start/Stop

        /// <summary>
        /// Records a given content straight away, without the selection buttons. Both forms are
        /// hidden through Opacity 0, the overlay is set to the content's visible area with the
        /// content as the selected window, and then the Record handler runs. If a recording is
        /// already running, that handler stops it instead.
        /// </summary>
        public void StartRecodingWindow(TCDockContent content)
        {
            Opacity = 0;
            _selector.Opacity = 0;
            var screenRect = GetScreenRect(content);
            SetRegionLocaion(screenRect, content.IsFloat ? content : null);
            _selector.SelectedWindow = content;
            _selectRegionTimer.Enabled = false;
            RefineSelectionArea();
            _selector.SelectedRect = SelectedRectangle;
            StartRecording(record_recording_btn, EventArgs.Empty);
        }

        /// <summary>
        /// During the overlay countdown, this ends the countdown and closes through the cancel
        /// path, so no result dialog appears. Otherwise it asks the recorder to stop, and the
        /// teardown happens when the recorder's finished event arrives.
        /// </summary>
        public void StopRecording(object sender, EventArgs e)
        {
            _recording = false;
            ServerLogger.Instance.LogAction(ServerLogMessageType.RecorderStopping, "", "");
            if (_selector.InCountMode)
            {
                _selector.EndCounting();
                StopRecording(true);
            }
            else if (Recorder != null)
            {
                Recorder.StopRecording();
            }
        }

        // When user clicks Start button, use animation to show region selector and disable start button.
        private void StartRecording(object sender, EventArgs e)
        {
            if (_recording)
            {
                // If recording, then use the button click handler to stop recoring.
                StopRecording(sender, e);
                return;
            }

            // If not recording, then start animation and wait for callback to start recording.
            ServerLogger.Instance.LogAction(ServerLogMessageType.RecorderStarting, "", "");
            // Nothing is recorded yet; OnAnimationEnded continues once the fade completes.
            AnimationService.Instance.StartAnimation(Fade);
        }

        // This will be called by the Animation object when animation completes, It will be responsible
        // to actually doing the recording.
        private void DoStartRecording()
        {
            // The overlay's rectangle becomes final here. If it is empty, SelectRecordArea is
            // called with a null sender, which matches none of its branches, and the method
            // returns.
            SelectedRectangle = _selector.SelectedRect;
            _selectRegionTimer.Enabled = false;
            Rectangle rc = SelectedRectangle;
            if (rc.IsEmpty)
            {
                SelectRecordArea(null, EventArgs.Empty);
                return;
            }

            _selector.SetupAsRecordingMode();
            Visible = false;
            // Any previous recorder is disposed first, so the null check that follows always holds
            // and each recording gets a fresh instance configured from the cursor and microphone
            // buttons.
            if (Recorder != null)
            {
                Recorder.Dispose();
                Recorder = null;
            }

            if (Recorder == null)
            {
                Recorder = ScreenRecorder.Create();
                Recorder.RecordMouse = screen_mouse_btn.Checked;
                Recorder.CanAudioRecord = screen_microphone_btn.Checked;
                Recorder.RecordingFinished += OnRecordingFinished;
                Recorder.RecordingStarted += OnRecordingStarted;
                Recorder.Recording += OnRecordingProgress;
            }

            // The overlay runs its countdown, and StartRecordingImpl begins the capture when it
            // completes.
            _selector.StartCounting(StartRecordingImpl);
        }

        /// <summary>
        /// With cancel set, this only hides the dialog and overlay and closes. Otherwise it unhooks
        /// the window's Closing handler and removes and disposes the status bar. On an error it
        /// shows a message box and disposes the recorder; without one it hands the recorder to
        /// ShowRecordingDialog, owned by the parent form.
        /// </summary>
        private void StopRecording(bool cancel = false, Exception exception = null)
        {
            Visible = false;
            _selector.Hide();
            if (!cancel)
            {
                if (_selector.SelectedWindow != null)
                    _selector.SelectedWindow.Closing -= OnActiveContentClosing;
                if (_selector.SelectedWindow != null && statusbar != null)
                {
                    _selector.SelectedWindow.Controls.Remove(statusbar);
                    // When the selected content sits in a FloatWindow (its parent's parent), that
                    // window's height is reduced by the status bar's height as the bar is removed.
                    if (_selector.SelectedWindow is DockContent && (_selector.SelectedWindow as DockContent).Parent != null && (_selector.SelectedWindow as DockContent).Parent.Parent != null && (_selector.SelectedWindow as DockContent).Parent.Parent is FloatWindow)
                    {
                        Control floatWindow;
                        floatWindow = (_selector.SelectedWindow as DockContent).Parent.Parent;
                        floatWindow.Height = floatWindow.Height - statusbar.Height;
                    }

                    statusbar.ExitRecordingMode();
                    statusbar.Dispose();
                }

                if (exception != null)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Recorder Error", 0), "", TcTextTranslation.ArabizingFormText("Recorder Stopped. Possibly caused by a bug in Chart Point.", 38)), this, false);
                    Close();
                    Recorder.Dispose();
                    return;
                }

                ShowRecordingDialog.CreateInstance(Recorder, _parentForm).Show(_parentForm);
            }

            Close();
        }

        #endregion

        #region Recording Cue

        /// <summary>
        /// Attaches a status bar to the selected window and shrinks the recording rectangle so the
        /// bar stays out of the capture. Docked content whose dock panel lives on the main form
        /// gets no bar, as the comment below says. Other docked content has the bar added to the
        /// form that hosts its dock panel, and the rectangle is reset to the window's desktop
        /// bounds after layout.
        /// </summary>
        private void CreateStatusBar()
        {
            if (_selector.SelectedWindow != null)
            {
                Control parent = _selector.SelectedWindow;
                bool hasStatusbar = false;
                if (parent is DockContent && !(parent as DockContent).IsFloat)
                {
                    parent = (parent as DockContent).DockPanel.FindForm();
                    if (parent == TcAppSharedMethods.MainForm)
                    {
                        // Do not show statusbar!
                        // If the control is the main window, the recording area is the whole screen, and showing
                        // statusbar will cause the recording area to change, which is pretty wrong.
                        return;
                    }

                    hasStatusbar = true;
                }

                statusbar = new StatusBarControl();
                statusbar.RightToLeft = RightToLeft;
                statusbar.Dock = DockStyle.Bottom;
                // For a float window, the bar goes into the active content of its first nested
                // pane rather than into the frame.
                if (parent is FloatWindow)
                {
                    parent = (parent as FloatWindow).NestedPanes[0].ActiveContent as Control;
                }

                if (parent != null)
                {
                    parent.Controls.Add(statusbar);
                }

                // Closing the recorded window while recording stops the recorder through
                // OnActiveContentClosing.
                _selector.SelectedWindow.Closing += OnActiveContentClosing;
                if (hasStatusbar)
                {
                    (_selector.SelectedWindow as DockContent).DockPanel.PerformLayout();
                    SelectedRectangle = _selector.SelectedWindow.DesktopBounds;
                    // The overlay receives the rectangle in its own client coordinates, while
                    // SelectedRectangle stays in screen coordinates for the recorder.
                    _selector.SelectedRect = _selector.RectangleToClient(SelectedRectangle);
                    _selector.Refresh();
                }

                if (_selector.SelectedWindow is DockContent)
                {
                    if ((_selector.SelectedWindow as DockContent).Parent != null && (_selector.SelectedWindow as DockContent).Parent.Parent != null && (_selector.SelectedWindow as DockContent).Parent.Parent is FloatWindow)
                    {
                        // Content inside a FloatWindow loses the bar's height plus 4 px. For
                        // example, a 400 px tall area with a 22 px bar becomes 374 px.
                        SelectedRectangle = new Rectangle(SelectedRectangle.Location, new Size(SelectedRectangle.Width, SelectedRectangle.Height - statusbar.Height - 4));
                        _selector.SelectedRect = SelectedRectangle;
                        _selector.Refresh();
                    }

                    // DockContent always returns here, so the adjustment below applies only to
                    // other forms.
                    return;
                }

                if (_selector.SelectedWindow != null)
                {
                    if (_selector.SelectedWindow is FloatWindow)
                    {
                        SelectedRectangle = new Rectangle(SelectedRectangle.Location, new Size(SelectedRectangle.Width, SelectedRectangle.Height - statusbar.Height - 4));
                    }
                    else
                    {
                        // For a plain form, the height becomes statusbar.Top, the bar's offset
                        // inside its parent, which is the space above the bar.
                        SelectedRectangle = new Rectangle(SelectedRectangle.Location, new Size(SelectedRectangle.Width, statusbar.Top));
                    }

                    _selector.SelectedRect = SelectedRectangle;
                    _selector.Refresh();
                }
            }
        }

        /// <summary>
        /// Stops the bar's flashing, detaches and disposes it, and nulls it before stopping the
        /// recorder. The later finish event then finds statusbar null and skips removing it again.
        /// </summary>
        private void OnActiveContentClosing(object sender, EventArgs e)
        {
            if (_selector.SelectedWindow != null)
            {
                if (statusbar != null)
                {
                    statusbar.StopFlashing();
                    _selector.SelectedWindow.Controls.Remove(statusbar);
                }

                _selector.SelectedWindow.Closing -= OnActiveContentClosing;
                statusbar.Dispose();
                statusbar = null;
            }

            Recorder.StopRecording();
        }

        /// <summary>
        /// Forwards progress to the status bar and shows the elapsed time as hh:mm:ss, each part
        /// padded with "0#"; for example, 1 min 5 s shows "00:01:05". TimeSpan.Hours runs from 0 to
        /// 23, so a recording longer than a day wraps the hours.
        /// </summary>
        private void UpdateTimer(RecordingEventArgs e)
        {
            if (statusbar != null)
            {
                statusbar.UpdateStatus(e);
            }

            record_recording_btn.Text = string.Format("{0}:{1}:{2}", ConversionUtils.ToString(e.Elapsed.Hours, "0#"), ConversionUtils.ToString(e.Elapsed.Minutes, "0#"), ConversionUtils.ToString(e.Elapsed.Seconds, "0#"));
            record_recording_btn.Refresh();
        }

        #endregion

        #region Events

        /// <summary>
        /// Dispatches on which area button was clicked; any other sender does nothing.
        /// </summary>
        private void SelectRecordArea(object sender, EventArgs e)
        {
            if (ReferenceEquals(sender, screen_region_btn))
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.RecordScreenRegionClicked, "", "");
                // Region mode clears the selection, hides the dialog through Opacity 0 while
                // keeping it visible, switches the overlay to drawing on the parent's screen, and
                // waits for CustomRectSelected.
                SelectedRectangle = Rectangle.Empty;
                Opacity = 0;
                _selector.SetupRectSelector(Screen.FromControl(_parentForm));
                _selector.Show(_parentForm);
                _parentForm.BringToFront();
                _selector.CustomRectSelected += CustomRectSelected;
            }
            else if (ReferenceEquals(sender, screen_fullscreen_btn))
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.RecordMainScreenClicked, "", "");
                // Full-screen mode takes the bounds of the parent's top-level form. For the main
                // form, the height is cut to the Top of the status bar, or of the back-testing
                // navigation bar when GlobalFlags.IsQuant is set.
                SelectedRectangle = new Rectangle(_parentForm.FindForm().Location, _parentForm.FindForm().Size);
                if (ReferenceEquals(_parentForm, TcAppSharedMethods.MainForm))
                {
                    SelectedRectangle = new Rectangle(SelectedRectangle.Location, new Size(SelectedRectangle.Width,
                        Common.GlobalFlags.IsQuant ? StrategyBackTestingDialog.Instance.navigationBar.Top : TcAppSharedMethods.MainForm_StatusBar.Top));
                }
                else
                {
                    if (_parentForm is ChartCenterScreen)
                    {
                        // A chart center parent becomes the selected window itself, so a status
                        // bar can be attached to it while recording.
                        _selector.SelectedWindow = _parentForm;
                    }
                }

                _selector.SetupFullScreen();
                _selector.SelectedRect = SelectedRectangle;
                _selector.Visible = true;
                _selector.BringToFront();
                _selector.Refresh();
                MoveToRecordPanel();
            }
            else if (ReferenceEquals(sender, screen_window_btn))
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.RecordAppWindowClicked, "", "");
                // Window mode shows the overlay, starts the polling timer and hides the dialog; a
                // click on the overlay confirms the choice through WindowSelectedSuccessfully.
                _selector.SetupWindowSelector();
                _selector.Visible = true;
                _selector.BringToFront();
                _selector.OnRegionClicked += WindowSelectedSuccessfully;
                _selectRegionTimer.Enabled = true;
                Visible = false;
            }
        }

        /// <summary>
        /// The custom accessors combine and remove handlers on the backing delegates, which the
        /// OnRecording* handlers invoke on the UI thread.
        /// </summary>
        public event RecordStartedEventHandler RecordingStarted
        {
            add { RecordingStartedEvent = (RecordStartedEventHandler) Delegate.Combine(RecordingStartedEvent, value); }

            remove { RecordingStartedEvent = (RecordStartedEventHandler) Delegate.Remove(RecordingStartedEvent, value); }
        }

        public event EventHandler RecordingFinished
        {
            add { RecordingFinishedEvent = (EventHandler) Delegate.Combine(RecordingFinishedEvent, value); }

            remove { RecordingFinishedEvent = (EventHandler) Delegate.Remove(RecordingFinishedEvent, value); }
        }

        public event RecordingEventHandler Recording
        {
            add { RecordingEvent = (RecordingEventHandler) Delegate.Combine(RecordingEvent, value); }

            remove { RecordingEvent = (RecordingEventHandler) Delegate.Remove(RecordingEvent, value); }
        }

        /// <summary>
        /// Disposes the overlay and the polling timer once the form has closed; the recorder is not
        /// disposed here.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            _selector.Dispose();
            _selectRegionTimer.Dispose();
        }

        #endregion

        #region Move

        /// <summary>
        /// Brings the record panel to the top of the form and pushes the selection panel below the
        /// visible 130 px.
        /// </summary>
        private void MoveToRecordPanel()
        {
            recording_panel.Location = new Point(0, 0);
            screen_panel1.Location = new Point(0, recording_panel.Height);
        }

        #endregion

        #region Animation

        /// <summary>
        /// Restores opacity but keeps the dialog hidden, so it stays out of the capture when
        /// recording starts.
        /// </summary>
        public void OnAnimationEnded()
        {
            Opacity = 1;
            Visible = false;
            DoStartRecording();
        }

        /// <summary>
        /// Remembers the press point to start a drag, unless the press is on the close box.
        /// </summary>
        protected void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (_closeBtn_Hover)
                return;
            _dragStartPosition = e.Location;
        }

        /// <summary>
        /// A release over the close box closes the dialog; any other release ends the drag.
        /// </summary>
        protected void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (_closeBtn_Hover)
            {
                Close();
            }
            else
            {
                _dragStartPosition = Point.Empty;
            }
        }

        /// <summary>
        /// While dragging, the form moves by the cursor's offset from the press point. Because the
        /// panel moves with the form, the offset is always measured against the same panel point.
        /// When not dragging, it tracks close-box hover and repaints only when that state flips.
        /// </summary>
        protected void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!_dragStartPosition.IsEmpty)
            {
                Location = new Point(Location.X + (e.X - _dragStartPosition.X), Location.Y + (e.Y - _dragStartPosition.Y));
            }
            else
            {
                var oldValue = _closeBtn_Hover;
                _closeBtn_Hover = _closeRect.Contains(e.Location);
                if (oldValue != _closeBtn_Hover)
                    this.Refresh();
            }
        }

        /// <summary>
        /// Draws a 1 px theme border, fills the close box while it is hovered, and centres the
        /// close image in _closeRect. Both panels use this, so the glyph appears on whichever panel
        /// is showing.
        /// </summary>
        protected void OnPanelPaint(object sender, PaintEventArgs e)
        {
            var panel = (Panel) sender;
            using (var pen = new Pen(ObtaRia.Main.CurrentTheme.BorderColor, 1))
                e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, panel.Width - 1, panel.Height - 1));
            if (_closeBtn_Hover)
            {
                using (var fill = new SolidBrush(ObtaRia.Main.CurrentTheme.DatePicker_Day_Hover_BackColor))
                    e.Graphics.FillRectangle(fill, _closeRect);
            }

            var img = ObtaRia.Main.CurrentTheme.Chart_Mini_Toolbar_Close_Image;
            e.Graphics.DrawImage(img, new Rectangle(_closeRect.X + _closeRect.Width / 2 - img.Width / 2, _closeRect.Y + _closeRect.Height / 2 - img.Height / 2, img.Width, img.Height));
        }

        #endregion

        /// <summary>
        /// Defers to DrawingUtils to report whether the form accepts a transparent background
        /// colour.
        /// </summary>
        public bool IsControlSupportsTransparentBackColor()
        {
            return Common.DrawingUtils.DoseControlSupportsTransparentBackColor(this);
        }

        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
        }

        public int GetAnimatedPropertyValue(string propertyName)
        {
            return 0;
        }

        /// <summary>
        /// Flips the microphone choice, saves it as EnableMic in the application properties, and
        /// logs the new state. DoStartRecording reads the button state when it builds the next
        /// recorder.
        /// </summary>
        private void Toggle_ApplicationMicrophone(object sender, EventArgs e)
        {
            screen_microphone_btn.Checked = !screen_microphone_btn.Checked;
            TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.RecorderProperties.EnableMic = screen_microphone_btn.Checked;
            ServerLogger.Instance.LogAction(ServerLogMessageType.RecordMicClicked, ConversionUtils.ToString(screen_microphone_btn.Checked), "");
            screen_microphone_btn.Refresh();
        }

        /// <summary>
        /// Same as the microphone toggle, for the cursor; the state is saved as EnableMouse.
        /// </summary>
        private void Toggle_RecordMouse(object sender, EventArgs e)
        {
            screen_mouse_btn.Checked = !screen_mouse_btn.Checked;
            TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.RecorderProperties.EnableMouse = screen_mouse_btn.Checked;
            ServerLogger.Instance.LogAction(ServerLogMessageType.RecordMouseClicked, ConversionUtils.ToString(screen_mouse_btn.Checked), "");
            screen_mouse_btn.Refresh();
        }

        /// <summary>
        /// Explicit interface member that forwards to Control.IsHandleCreated.
        /// </summary>
        bool IAnimatedControl.IsHandleCreated
        {
            get { return IsHandleCreated; }
        }

        /// <summary>
        /// On the UI thread, clears _recording, forwards the finished event, then runs the teardown
        /// with the exception carried in the arguments, so a failed recording ends in the error
        /// box.
        /// </summary>
        private void OnRecordingFinished(object o, RecordingFinishedEventArgs args)
        {
            _invoker.ExecuteTask((MethodInvoker)delegate
            {
                _recording = false;
                if (RecordingFinishedEvent != null)
                {
                    RecordingFinishedEvent(o, args);
                }

                StopRecording(false, args.Exception);
            });
        }

        /// <summary>
        /// On the UI thread, marks recording as running and re-raises the event with the overlay's
        /// SelectedWindow.
        /// </summary>
        private void OnRecordingStarted(object o, RecordStartedEventArgs args)
        {
            _invoker.ExecuteTask((MethodInvoker)delegate
            {
                _recording = true;
                if (RecordingStartedEvent != null)
                {
                    RecordingStartedEvent(o, new RecordStartedEventArgs(_selector.SelectedWindow));
                }
            });
        }

        /// <summary>
        /// On the UI thread, updates the timer text and the status bar, then forwards the progress
        /// event.
        /// </summary>
        private void OnRecordingProgress(object o, RecordingEventArgs args)
        {
            _invoker.ExecuteTask((MethodInvoker)delegate
            {
                UpdateTimer(args);
                if (RecordingEvent != null)
                {
                    RecordingEvent(o, args);
                }
            });
        }

        /// <summary>
        /// The status bar is created first because it may shrink SelectedRectangle; the recording
        /// area is set only afterwards, so the bar stays out of the capture.
        /// </summary>
        private void StartRecordingImpl()
        {
            CreateStatusBar();
            if (statusbar != null)
            {
                statusbar.EnterRecordingMode();
            }

            Recorder.SetRecordAreaTo(SelectedRectangle);
            Recorder.StartRecording(_scaleFactor);
        }

        /// <summary>
        /// Handles the end of a drawn region and makes the dialog visible again. A drag whose width
        /// plus height is under 20 counts as a click: for example, 12×6 gives 18, so it is cleared
        /// and the selection panel stays in front. Otherwise the rectangle is kept, the overlay
        /// switches to preview, and the record panel is shown.
        /// </summary>
        private void CustomRectSelected(object s, EventArgs v)
        {
            Opacity = 1;
            if (_selector.SelectedRect.Width + _selector.SelectedRect.Height < 20)
            {
                _selector.SelectedRect = Rectangle.Empty;
            }
            else
            {
                SelectedRectangle = _selector.SelectedRect;
                _selector.SelectedRect = SelectedRectangle;
                _selector.SetupAsPerviewOnly();
                _selector.Show();
                BringToFront();
                MoveToRecordPanel();
            }
        }
    }
}
