using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Recorder.Uploader;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.DisableConfuserRenaming;
using TickerChartLive.Services.Recorder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.Recorder;
using TickerChartLive.Views.Dialogs.ApplicationSettings;
using ObtaRia;
using TickerChartMedia;

namespace TickerChartLive.Views.Dialogs.Recorder
{
    /// <summary>
    /// Represnets the form that will show the meeting recorded video
    /// </summary>
    public class ShowRecordingDialog : CustomForm
    {
        #region Private Members

        /// <summary>
        /// Full path of the recorded video
        /// </summary>
        private string m_filePath;

        /// <summary>
        /// The container of the recorded video information
        /// </summary>
        private Video m_video;

        /// <summary>
        /// The screen recorder which has been used to record the screen
        /// </summary>
        private ScreenRecorder m_recorder;

        /// <summary>
        /// Holds the avi manager
        /// </summary>
        private AviManager m_aviManager;

        /// <summary>
        /// Indicates to whether form is maximized or not
        /// </summary>
        private bool m_isMaximized;

        /// <summary>
        /// Holds the video header drawer
        /// </summary>
        private UpperControlsDrawerControl m_headerDrawer;

        /// <summary>
        /// Holds the form title
        /// </summary>
        private string m_customTitle;

        /// <summary>
        /// Indicates to whether the production process has finished
        /// </summary>
        private bool m_productionFinished;

        /// <summary>
        /// Indicates to whether the upload has started
        /// </summary>
        private bool m_uploadStarted;

        /// <summary>
        /// Holds the Recorder Production Progressbar changed event
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Holds the original width of the recorded screen
        /// </summary>
        private int m_originalWidth;

        /// <summary>
        /// Holds the original height of the recorded screen
        /// </summary>
        private int m_originalHeight;

        /// <summary>
        /// Holds the main form
        /// </summary>
        private Form m_mainForm;

        /// <summary>
        /// Holds the UI invoker
        /// </summary>
        private UiInvokerUtils m_uiInvoker;

        /// <summary>
        /// Holds the video player
        /// </summary>
        internal SurfacePlayerControl m_surfacePlayer;

        /// <summary>
        /// Holds the duration title label
        /// </summary>
        internal CustomLabel m_lblDurationTitle;

        /// <summary>
        /// Holds the duration label
        /// </summary>
        internal CustomLabel m_lblDuration;

        /// <summary>
        /// Holds the video name title label
        /// </summary>
        internal CustomLabel m_lblLinkTitle;

        /// <summary>
        /// Holds the video description title label
        /// </summary>
        internal CustomLabel m_lblTitle;

        /// <summary>
        /// Holds the video name text box
        /// </summary>
        internal CustomTextBox m_txtVideoName;

        /// <summary>
        /// Holds the video description text area
        /// </summary>
        internal CustomTextArea m_txtVideoDescription;

        /// <summary>
        /// Holds the cancel button
        /// </summary>
        internal CustomButton m_btnCancel;

        /// <summary>
        /// Holds the save to library button
        /// </summary>
        internal CustomButton m_btnSaveToLibrary;

        /// <summary>
        /// Holds the maximized icon
        /// </summary>
        private Image m_maximizedIcon;

        /// <summary>
        /// Holds the previous size of the form before maximization
        /// </summary>
        private Size m_previousFormSize;

        /// <summary>
        /// Holds the previous location of the form before maximization
        /// </summary>
        private Point m_previousLocation;

        /// <summary>
        /// Holds the minimized icon
        /// </summary>
        private Image m_minimizedIcon;

        /// <summary>
        /// Holds the playing frame rect
        /// </summary>
        private Rectangle m_playingFrameRect;

        /// <summary>
        /// Holds the previous size of the player before maximization
        /// </summary>
        private Size m_previousPlayerSize;

        /// <summary>
        /// Holds the previous location of the player before maximization
        /// </summary>
        private Point m_previousPlayerLocation;

        /// <summary>
        /// Holds the video player frame fit size
        /// </summary>
        private Size m_previuosPlayerFrameFitSize;

        /// <summary>
        /// Holds the singelton instance of the recording form
        /// </summary>
        private static ShowRecordingDialog m_instance;

        /// <summary>
        /// Indicates to whether video is being produced or not
        /// </summary>
        private bool m_isProducing;

        /// <summary>
        /// Holds the production percentage
        /// </summary>
        private double m_productionProgressPercentage;

        #endregion

        #region Constructors

        private ShowRecordingDialog(ScreenRecorder recorder, Form frmHost)
        {
            m_mainForm = TcAppSharedMethods.MainForm;
            m_recorder = recorder;
            // frmHost replaces the main form assigned just above, so the host passed in becomes
            // the owner that the library dialog is shown over after the upload.
            m_mainForm = frmHost;
            InitDesign();
            m_headerDrawer = m_surfacePlayer.HeaderDrawer;
            m_headerDrawer.RightToLeft = false;
            m_maximizedIcon = new Bitmap(Main.CurrentTheme.VideoPlayerMaximizeIcon, 12, 12);
            m_minimizedIcon = new Bitmap(Main.CurrentTheme.VideoPlayerMinimizeIcon, 12, 12);
            var minimizeItem = new ControlItem();
            minimizeItem.Image = m_maximizedIcon;
            minimizeItem.ContentPadding = new Padding(1);
            minimizeItem.SelectionPadding = new Padding(0);
            minimizeItem.Click += FullScreenRequested;            
            m_headerDrawer.Controls.Add(minimizeItem);
            // Assumes the recorder holds at least one frame; the first frame's size is the
            // original size used for every later fit calculation.
            var firstFrame = recorder[0];
            m_originalWidth = firstFrame.Width;
            m_originalHeight = firstFrame.Height;
            CalculatePlayerFrameSize(m_originalWidth, m_originalHeight);
            recorder.ProductionProgress += RecorderOnProductionProgress;
            recorder.ProductionFinished += RecorderOnProductionFinished;
            m_customTitle = TcTextTranslation.ArabizingFormText("jad.MeetingName", 27);
            m_lblDurationTitle.Text = ConversionUtils.ToString(recorder.StartingDate, "dd/MM/yyyy hh:mm tt");
            var fileSize = "";
            // The file size is added only when the temp recording file exists; otherwise the label
            // shows the duration alone.
            if (!string.IsNullOrEmpty(ScreenRecorder.TempFileLocation) && File.Exists(ScreenRecorder.TempFileLocation))
            {
                var fileInfo = File.OpenRead(ScreenRecorder.TempFileLocation);
                // Example label text: "<size> - 0:12:5".
                fileSize = VideosUploader.FormatBytesCount(fileInfo.Length) + " - ";
                fileInfo.Close();
            }
            m_lblDuration.Text = fileSize + FormatSpan(recorder.ElabsedTime);            
            SetElementsLocation();
            m_uiInvoker = new UiInvokerUtils(TcAppSharedMethods.MainForm, false);
        }

        /// <summary>
        /// Formats the duration of the video
        /// </summary>
        /// <param name="span">The video duration</param>
        /// <returns>A formatted string of the video duration</returns>
        public static string FormatSpan(TimeSpan span)
        {
            // TimeSpan.Hours only covers 0-23 and the parts are not zero-padded, so 1 h 5 min 3 s
            // gives "1:5:3", and any whole days are left out.
            return string.Format("{0}:{1}:{2}", span.Hours.ToString(), span.Minutes.ToString(), span.Seconds.ToString());
        }


        /// <summary>
        /// Creates a new instance of the recording form
        /// </summary>
        /// <param name="recorder">The recorder that will be used to record the meeting</param>
        /// <param name="host">The form that will show this form</param>
        /// <returns>A new instance of the recordIng form</returns>
        public static ShowRecordingDialog CreateInstance(ScreenRecorder recorder, Form host)
        {
            // A live instance is returned as it is, and the recorder and host passed here are then
            // ignored; a new dialog is built only after the old one is closed or disposed.
            if (m_instance == null || m_instance.IsDisposed)
            {
                m_instance = new ShowRecordingDialog(recorder, host);
            }
            return m_instance;
        }

        /// <summary>
        /// Gets the singltone instance of the recording form
        /// </summary>
        public static ShowRecordingDialog Instance => m_instance;

        /// <summary>
        /// Gets a value indicating to whether instance is running or not
        /// </summary>
        public static bool IsInstanceRunning => m_instance != null && !m_instance.IsDisposed && !m_instance.Disposing;

        /// <summary>
        /// Calculates the player frame size
        /// </summary>
        /// <param name="frame_width">The original frame width</param>
        /// <param name="frame_height">The original frame height</param>
        /// <param name="updatefromSize">Indicates to whether the size based on the current form size, or width+height args</param>
        /// <param name="width">The width of the form will be used if updatefromSize==false</param>
        /// <param name="height">The height of the form will be used if updatefromSize==false</param>
        /// <param name="exta_form_size">The extra form size to be added to the form width and height</param>
        private void CalculatePlayerFrameSize(int frame_width, int frame_height, bool updatefromSize = true, int width = 600, int height = 400, int exta_form_size = 350)
        {
            // With no frames recorded, the fit size and player position are left unchanged.
            if (m_recorder.Frames != null && m_recorder.Frames.Count > 0)
            {
                // Scales by the frame's smaller dimension against the player dimension chosen
                // below. Example: a 1920x1080 frame in a 760x300 player compares 1080 with 298, so
                // the scale is about 0.276 and the fit size is 529x298.
                var w = (float)Math.Max(frame_width, frame_height);
                var scale_factor = 1f;
                var max_size = Math.Max(m_surfacePlayer.Width - 2, m_surfacePlayer.Height - 2);

                if (frame_width < frame_height)
                {
                    w = frame_width;                    
                    max_size = m_surfacePlayer.Width - 2;
                }
                else
                {
                    w = frame_height;                
                    max_size = m_surfacePlayer.Height - 2;
                }
                // The frame is only ever scaled down; a frame already smaller than the player
                // keeps a scale of 1.
                if (w > max_size)
                {
                    scale_factor = max_size / w;
                }
                var new_size = new Size((int)(scale_factor * frame_width), (int)(scale_factor * frame_height));
                m_surfacePlayer.FitToSize = new_size;
                // Centers the player horizontally in the form and keeps its current Y position.
                m_surfacePlayer.Location = new Point(Width / 2 - m_surfacePlayer.Width / 2, m_surfacePlayer.Location.Y);
            }
        }

        #endregion

        #region UI

        /// <summary>
        /// Initializes the form design
        /// </summary>
        private void InitDesign()
        {
            m_surfacePlayer = new SurfacePlayerControl(m_recorder);
            m_lblDurationTitle = new CustomLabel();
            m_lblDuration = new CustomLabel();
            m_lblLinkTitle = new CustomLabel();
            m_lblTitle = new CustomLabel();
            m_txtVideoName = new CustomTextBox();
            m_txtVideoDescription = new CustomTextArea();
            m_btnCancel = new CustomButton();
            m_btnSaveToLibrary = new CustomButton();
            
            Size = new Size(800, 660);
            m_surfacePlayer.ExtraPaint += DrawProductionProgress;
            m_surfacePlayer.BackColor = Color.Black;
            m_surfacePlayer.Size = new Size(760, 300);
            m_lblDurationTitle.Location = new Point(m_surfacePlayer.Location.X + m_surfacePlayer.Width - 100, m_surfacePlayer.Location.Y + m_surfacePlayer.Height + 10);
            m_lblDurationTitle.AutoSize = true;
            m_lblDurationTitle.NonResizableFont = true;
            m_lblDurationTitle.Text = "";
            m_lblDurationTitle.FontMapper = Main.CurrentTheme.SmallFont;
            m_lblDurationTitle.RightToLeft = RightToLeft.No;
            m_lblDurationTitle.LabelForeColor = Main.CurrentTheme.Gray_Color;
            m_lblDuration.Location = new Point(m_surfacePlayer.Location.X, m_lblDurationTitle.Location.Y);
            m_lblDuration.AutoSize = true;
            m_lblDuration.NonResizableFont = true;
            m_lblDuration.Text = "";            
            m_lblDuration.FontMapper = Main.CurrentTheme.SmallFont;
            m_lblDuration.RightToLeft = RightToLeft.No;
            m_lblDuration.LabelForeColor = Main.CurrentTheme.Gray_Color;
            m_lblLinkTitle.AutoSize = true;
            m_lblLinkTitle.NonResizableFont = true;
            m_lblLinkTitle.Text = TcTextTranslation.ArabizingFormText("jsm.MeetingName", 6); 
            m_lblTitle.AutoSize = true;
            m_lblTitle.NonResizableFont = true;
            m_lblTitle.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(RightToLeft == RightToLeft.Yes, TcTextTranslation.ArabizingFormText("jvt.MeetingName", 7));
            m_txtVideoDescription.BorderStyle = BorderStyle.FixedSingle;
            m_txtVideoDescription.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            m_txtVideoDescription.Multiline = true;
            m_txtVideoDescription.Name = "m_txtVideoDescription";
            m_txtVideoDescription.BackColor = m_txtVideoName.InnerTextBox.BackColor;
            m_txtVideoDescription.ForeColor = Main.CurrentTheme.TextForeColor;
            m_btnCancel.Size = new Size(150, 24);
            m_btnCancel.Text = TcTextTranslation.ArabizingFormText("jcb.MeetingName", 8);
            m_btnCancel.Click += CancelVideo;
            m_btnCancel.NonResizableFont = true;
            m_btnSaveToLibrary.Size = new Size(150, 24);
            m_btnSaveToLibrary.Text = TcTextTranslation.ArabizingFormText("jys.MeetingName", 9);
            m_btnSaveToLibrary.Click += SaveToLibrary;
            m_btnSaveToLibrary.NonResizableFont = true;
            m_txtVideoName.NonResizableFont = true;
            ShowMaxButton = false;
            ShowMinButton = true;
            ShowCloseButton = true;
            IsResizable = false;
            Controls.Add(m_surfacePlayer);
            Controls.Add(m_lblDurationTitle);
            Controls.Add(m_lblDuration);
            Controls.Add(m_lblLinkTitle);
            Controls.Add(m_txtVideoName);
            Controls.Add(m_txtVideoDescription);
            Controls.Add(m_lblTitle);
            Controls.Add(m_btnCancel);
            Controls.Add(m_btnSaveToLibrary);
            var resizedIcon = new Bitmap(Main.CurrentTheme.RecorderStartSmall);
            // The icon is made from a handle of a resized theme bitmap, and the bitmap is disposed
            // right after the icon is created.
            Icon = Icon.FromHandle(resizedIcon.GetHicon());
            resizedIcon.Dispose();
            ShowIcon = true;
            ShowInTaskbar = true;
            RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            TitleText = TcTextTranslation.ArabizingFormText("jps.MeetingName", 25);
        }

        /// <summary>
        /// Sets the location of form elements on load
        /// </summary>
        private void SetElementsLocation()
        {
            m_txtVideoName.Size = new Size(m_surfacePlayer.Width, m_txtVideoName.Height);
            m_txtVideoDescription.Size = new Size(m_txtVideoName.Width, 132);
            m_surfacePlayer.Location = new Point(5, 40);
            m_lblDurationTitle.Location = new Point(m_surfacePlayer.Location.X + m_surfacePlayer.Width - m_lblDurationTitle.Width, m_surfacePlayer.Location.Y + m_surfacePlayer.Height + 5);
            m_lblDuration.Location = new Point(m_surfacePlayer.Location.X, m_lblDurationTitle.Location.Y);
            m_lblLinkTitle.Location = new Point(m_lblDuration.Location.X, m_lblDuration.Location.Y + m_lblDuration.Height);
            m_txtVideoName.Location = new Point(m_surfacePlayer.Location.X, m_lblLinkTitle.Location.Y + m_lblLinkTitle.Height + 5);
            m_lblTitle.Location = new Point(m_lblLinkTitle.Location.X, m_txtVideoName.Location.Y + m_txtVideoName.Height + 10);
            m_txtVideoDescription.Location = new Point(m_txtVideoName.Location.X, m_lblTitle.Location.Y + m_lblTitle.Height);
        }
        

        /// <summary>
        /// Sets the controls mirroring if RTL
        /// </summary>
        private void Layout()
        {
            if (ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.ApplicationLanguage != ApplicationLanguage.Arabic)
            {
                return;
            }
            RightToLeft = RightToLeft.Yes;
            ControlMirroringUtils.MirrorChildren(this, new List<Control>(ControlBoxItems));
            m_txtVideoName.RightToLeft = RightToLeft.Yes;
            m_txtVideoDescription.RightToLeft = RightToLeft.Yes;
            m_lblTitle.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(RightToLeft == RightToLeft.Yes, TcTextTranslation.ArabizingFormText("vmt.MeetingName", 7));
        }


        /// <summary>
        /// Minimize/Maximize the form on click on the mimimize button
        /// </summary>
        /// <param name="sender">The sending object</param>
        /// <param name="e">The event arguments</param>
        private void FullScreenRequested(object sender, EventArgs e)
        {
            // Every control except the InnerButton controls is hidden while maximized; the player
            // is made visible again just below.
            m_isMaximized = !m_isMaximized;
            foreach (Control control in Controls)
            {
                if (!(control is InnerButton))
                {
                    control.Visible = !m_isMaximized;
                }
            }
            m_surfacePlayer.Visible = true;
            if (m_isMaximized)
            {
                m_headerDrawer.Controls[0].Image = m_minimizedIcon;
                // The form and player geometry is saved so the restore branch can bring it back
                // exactly.
                m_previousFormSize = Size;
                m_previousLocation = Location;
                m_previousPlayerLocation = m_surfacePlayer.Location;
                m_previousPlayerSize = m_surfacePlayer.Size;
                m_previuosPlayerFrameFitSize = m_surfacePlayer.FitToSize;
                m_surfacePlayer.Dock = DockStyle.Fill;
                // The form is made to cover the whole screen that it is currently on.
                Size = Screen.FromControl(this).Bounds.Size;
                Location = new Point(0, 0);
                BringToFront();
                CalculatePlayerFrameSize(m_originalWidth, m_originalHeight, false, 1200, 800, 0);
                LocateControlBoxButtons();
            }
            else
            {
                m_headerDrawer.Controls[0].Image = m_maximizedIcon;
                m_surfacePlayer.Dock = DockStyle.None;
                m_surfacePlayer.Location = m_previousPlayerLocation;
                m_surfacePlayer.Size = m_previousPlayerSize;
                m_surfacePlayer.FitToSize = m_previuosPlayerFrameFitSize;
                Location = m_previousLocation;
                Size = m_previousFormSize;
                LocateControlBoxButtons();
            }
            m_surfacePlayer.Refresh();
        }

        /// <summary>
        /// Draws the production progress 
        /// </summary>
        /// <param name="sender">The sending object</param>
        /// <param name="e">The event paint arguments</param>
        private void DrawProductionProgress(object sender, PaintEventArgs e)
        {
            // m_isProducing is set by the worker thread, so the overlay appears only while Produce
            // is running.
            if (m_isProducing)
            {
                var font = new Font(Main.CurrentTheme.LargeFont.NonResizableFont.FontFamily, 30);
                var format = new StringFormat(RightToLeft != RightToLeft.Yes ? StringFormatFlags.MeasureTrailingSpaces : StringFormatFlags.DirectionRightToLeft) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                using (var backgroundBrush = new SolidBrush(Color.FromArgb(150, Main.CurrentTheme.RecorderProdutionProgressOverlayColor)))
                {
                    // The overlay width grows with progress; at 0.42 it covers 42% of the frame
                    // width from the left edge.
                    e.Graphics.FillRectangle(backgroundBrush, 
                        new Rectangle(m_surfacePlayer.FrameRect.X, 
                            m_surfacePlayer.FrameRect.Y, 
                            (int)(m_surfacePlayer.FrameRect.Width * m_productionProgressPercentage), 
                            m_surfacePlayer.FrameRect.Height));
                }                
                using (var textBrush = new SolidBrush(Color.FromArgb(150, Main.CurrentTheme.RecorderProdutionProgressTextColor)))
                {
                    // The percentage text is floored, so 0.999 shows as 99 % until production
                    // reports 100.
                    e.Graphics.DrawString(m_customTitle + "  " + Math.Floor(m_productionProgressPercentage*100)
                        + @" %", 
                        font, textBrush, m_surfacePlayer.FrameRect, format);
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Cancels video production
        /// </summary>
        /// <param name="sender">The calling object</param>
        /// <param name="e">The event arguments</param>
        private void CancelVideo(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Invoked when the productiong process finishes
        /// </summary>
        /// <param name="sender">The sending object</param>
        /// <param name="eventArgs">The event argugments</param>
        private void RecorderOnProductionFinished(object sender, EventArgs eventArgs)
        {
            if (m_instance == null)
            {
                return;
            }
            // Production runs on the worker thread started in SaveToLibrary, so the upload and
            // dialog work are marshalled onto the main form's UI thread.
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(StartTaskUpload));
        }

        /// <summary>
        /// Starts the file upload task
        /// </summary>
        private void StartTaskUpload()
        {
            try
            {
                VideosUploader.Instance.UploadFile(m_video);
                var libraryViewer = new ViewLibraryDialog(m_video);
                // Closing first disposes the recorder and clears the singleton, and only then is
                // the library shown modally over the host form.
                Close();
                libraryViewer.ShowDialog(m_mainForm);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Updates the production progress and refreshes the player
        /// </summary>
        /// <param name="sender">The sending object</param>
        /// <param name="progressChangedEventArgs">The event arguments such as progress percentage</param>
        private void RecorderOnProductionProgress(object sender, ProgressChangedEventArgs progressChangedEventArgs)
        {
            if (m_instance == null)
            {
                return;
            }
            // The event reports 0-100, while the overlay expects a fraction; 42 becomes 0.42.
            m_productionProgressPercentage = progressChangedEventArgs.ProgressPercentage / 100.0;
            // Only a repaint is queued here; the overlay reads the stored fraction when it paints.
            m_uiInvoker.ExecuteTask(new MethodInvoker(RefreshPlayer));
        }

        /// <summary>
        /// Save the recorded video to the library
        /// </summary>
        /// <param name="sender">The calling object</param>
        /// <param name="e">The event arguments</param>
        private void SaveToLibrary(object sender, EventArgs e)
        {
            if (m_surfacePlayer.Playing)
            {
                m_surfacePlayer.Stop();
                m_surfacePlayer.CanPlay = false;
            } 
            // Trim makes a name made only of spaces count as empty.
            if (string.IsNullOrEmpty(m_txtVideoName.Text.Trim()))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("pop.MeetingName", 0), "", TcTextTranslation.ArabizingFormText("jvt.MeetingName", 26)), this, false);
                m_txtVideoName.Focus();
                return;
            } 
            // The confirmation is asked only when auto upload is on and the user has not chosen to
            // hide it.
            if (!ApplicationStateService.Instance.ApplicationProperties.RecorderProperties.DontShowConfirmUploadDialog && ApplicationStateService.Instance.ApplicationProperties.RecorderProperties.AutoUpload)
            {
                var title = TcTextTranslation.ArabizingFormText("bbc.MeetingName", 20);
                var buttonRightTitle = TcTextTranslation.ArabizingFormText("qre.MeetingName", 15);
                var buttonLeftTitle = TcTextTranslation.ArabizingFormText("ymc.MeetingName", 21);
                var questionMessage = new QuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("plc.MeetingName", 33), "", TcTextTranslation.ArabizingFormText("pde.MeetingName", 16), title, buttonRightTitle, buttonLeftTitle, true);
                var userResult = MessageBoxService.ShowMessageBox(questionMessage, this, false);
                // Cancel leaves the dialog editable, and nothing is produced.
                if (userResult == DialogResult.Cancel)
                {
                    return;
                }
                // No opens the recorder settings instead of producing; the user must press save
                // again afterwards.
                if (userResult == DialogResult.No)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.OpenRecorderSettings, "", "");
                    TcAppSharedMethods.OpenApplicationSettingsDialog(ApplicationSettingsTab.RecorderSettings);
                    return;
                }
                // The "don't show again" choice is stored only when the user goes on with the
                // upload.
                ApplicationStateService.Instance.ApplicationProperties.RecorderProperties.DontShowConfirmUploadDialog = questionMessage.ShowDoNotShowMessageAgainOption;
            }
            m_video = new Video(string.Empty);
            m_video.Title = m_txtVideoName.Text;
            m_video.Description = m_txtVideoDescription.Text;
            // The file is placed under the recording base directory, with a name built from the
            // user name and the video creation date, and an mp4 extension.
            m_video.Filename = ScreenRecorder.RecordingBaseDir + Path.DirectorySeparatorChar + VideosUploader.BuildFileName(ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName, m_video.CreationDate, "mp4");
            // Videos are never marked public when GlobalFlags reports a Visual Studio run.
            m_video.IsPublic = ApplicationStateService.Instance.ApplicationProperties.RecorderProperties.IsPublic && !GlobalFlags.inVisualStudio();
            m_video.Duration = string.Format("{0}:{1}:{2}", m_recorder.ElabsedTime.Hours.ToString(), m_recorder.ElabsedTime.Minutes.ToString(), m_recorder.ElabsedTime.Seconds.ToString());
            // Any quality value not listed here leaves the recorder's current VideoQuality
            // unchanged.
            switch (ApplicationStateService.Instance.ApplicationProperties.RecorderProperties.VideoQuailty)
            {
                case TickerChartLive_Properties.VideoRecordingQuailty.Low:
                    m_recorder.VideoQuality = 5;
                    break;
                case TickerChartLive_Properties.VideoRecordingQuailty.Normal:
                    m_recorder.VideoQuality = 10;
                    break;
                case TickerChartLive_Properties.VideoRecordingQuailty.High:
                    m_recorder.VideoQuality = 20;
                    break;
            }
            // Inputs are disabled before production starts, so the user cannot edit the details or
            // start a second production while the worker runs.
            m_txtVideoName.Enabled = false;
            m_txtVideoDescription.Enabled = false;
            m_btnCancel.Enabled = false;
            m_btnSaveToLibrary.Enabled = false;
            m_surfacePlayer.EnableControls = false;
            // Production runs off the UI thread; progress and completion come back through the
            // recorder events hooked in the constructor.
            new System.Threading.Thread(ProduceVideo).Start();
        }

        /// <summary>
        /// Executes on form closing, and disposes unmanaged memeory
        /// </summary>
        /// <param name="e">The event argufments</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Clearing the singleton here lets the next CreateInstance build a fresh dialog.
            if (m_instance == this)
            {
                m_instance = null;
            }
            m_surfacePlayer.Stop();
            // The recorder is disposed on every close, whether from cancel or after the upload, so
            // it must not be used after this point.
            m_recorder.Dispose();
            base.OnClosing(e);
        }


        /// <summary>
        /// Executes on form size changed
        /// </summary>
        /// <param name="e">The event arguments</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // This guards size changes that arrive before InitDesign has created the controls.
            if (m_lblDurationTitle == null || m_surfacePlayer == null)
            {
                return;
            }
            // While maximized, the player is docked to fill the form, so the normal layout is
            // skipped until it is restored.
            if (m_isMaximized)
            {
                return;
            }
            // The later assignments override parts of SetElementsLocation, recentering the player
            // and stacking the fields under it.
            SetElementsLocation();
            m_surfacePlayer.Location = new Point((Width / 2) - (m_surfacePlayer.Width / 2), 40);
            m_lblDurationTitle.Location = new Point(m_surfacePlayer.Location.X + m_surfacePlayer.Width - m_lblDurationTitle.Width, m_surfacePlayer.Location.Y + m_surfacePlayer.Height + 5);
            m_lblDuration.Location = new Point(m_surfacePlayer.Location.X, m_lblDurationTitle.Location.Y);
            m_txtVideoName.Width = m_surfacePlayer.Width;
            m_txtVideoDescription.Width = m_surfacePlayer.Width;
            m_lblLinkTitle.Location = new Point(m_surfacePlayer.Location.X, m_lblDuration.Location.Y + m_lblDuration.Height + 5);
            m_lblLinkTitle.Text = TcTextTranslation.ArabizingFormText("jsm.MeetingName", 6);
            m_txtVideoName.Size = new Size(m_surfacePlayer.Width, m_txtVideoName.Height);
            m_txtVideoName.Location = new Point(m_surfacePlayer.Location.X + 2, m_lblLinkTitle.Location.Y + m_lblLinkTitle.Height);
            m_lblTitle.Location = new Point(m_lblLinkTitle.Location.X, m_txtVideoName.Location.Y + m_txtVideoName.Height + 5);
            m_lblTitle.Text = TcTextTranslation.ArabizingFormText("jvt.MeetingName", 7);
            m_txtVideoDescription.Location = new Point(m_txtVideoName.Location.X, m_lblTitle.Location.Y + m_lblTitle.Height);
            m_btnSaveToLibrary.Location = new Point(Width / 2 - m_btnSaveToLibrary.Width - 5, m_txtVideoDescription.Location.Y + m_txtVideoDescription.Height + 20);
            m_btnCancel.Location = new Point(Width / 2 + 5, m_txtVideoDescription.Location.Y + m_txtVideoDescription.Height + 20);
            // Mirroring runs after all positions are set, because it works on the final layout;
            // for non-Arabic languages it does nothing.
            Layout();
        }

        /// <summary>
        /// Produces the video file from the recorded frames
        /// </summary>
        private void ProduceVideo()
        {
            // This flag is what DrawProductionProgress checks, and it is cleared once Produce
            // returns or throws.
            m_isProducing = true;
            try
            {
                m_recorder.Produce(m_video.Filename);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                m_isProducing = false;
            }
        }

        /// <summary>
        /// Refreshes the screen recorder (Invoked on the UI thread)
        /// </summary>
        private void RefreshPlayer()
        {
            m_surfacePlayer.Refresh();
        }

        #endregion        
    }
}
