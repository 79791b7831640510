/*
 * Edits the filter log settings of a market watch: an alert sound chosen from eleven built-in
 * sounds or None, a logging option from three choices, and whether a filter log popup is shown.
 * The constructor builds the controls, translates their text, fills both lists, selects their
 * first entries and mirrors the layout for Arabic. SetProperties copies the stored indices and
 * flag into the controls; GetProperties first logs any sound or popup change as a user action,
 * then writes the controls back. The Listen button previews the selected sound on a worker thread,
 * and the button is restored on the UI thread when playback ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using My.Resources;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.MarketWatch
{
    public class MarketWatchFilterLogControl : UserControl
    {

        #region Define

        private clsMarketWatchProperties m_clsMarketWatchProperties;
        /// <summary>
        /// Non-null while a preview is set up or playing; btnListen_Click uses it to decide whether
        /// to stop or start.
        /// </summary>
        private SoundPlayer m_SoundPlayer;
        internal CustomLabel lblFilterLogAudioFile;
        internal CustomComboBox cmboAudioFile;
        internal CustomLabel lblLoggingOptions;
        internal CustomComboBox cmboLoggingOptions;
        internal CustomLabel lblFilterLog;
        internal CustomButton btnListen;
        internal CustomCheckBox chkShowFilterLogPopup;
        #endregion

        #region Constructor
        public MarketWatchFilterLogControl(clsMarketWatchProperties Properties)
        {

            this.AutoScaleMode = AutoScaleMode.None;
            // Right-to-left is set before the child controls are created and added.
            SetControlsDirection();
            // Creates containerMarketWatchLog, which Dispose later releases.
            InitializeComponent();
            InitDesigner();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            // Assigned here but not read until SetProperties, GetProperties or TrackChanges, none
            // of which the constructor calls.
            m_clsMarketWatchProperties = Properties;
            SetControlsText();
            // Fills both lists, so InitDesigner must already have created the combo boxes.
            setControlsProperties();
            // Runs after every child is added so the mirroring loop covers all of them.
            UpdateLayout();
        }
        #endregion

        #region Methods

        void InitDesigner()
        {
            // An exception here is logged and swallowed, so the constructor carries on even if the
            // controls are only partly built.
            try
            {
                lblFilterLog = new CustomLabel();
                cmboAudioFile = new CustomComboBox();
                // Hooked through the custom combo's own event; the handler sets the Listen button
                // state and stops a running preview.
                cmboAudioFile.ComboBox_SelectedIndexChanged += cmboAudioFile_SelectedIndexChanged;
                lblFilterLogAudioFile = new CustomLabel();
                cmboLoggingOptions = new CustomComboBox();
                lblLoggingOptions = new CustomLabel();
                btnListen = new CustomButton();
                btnListen.Click += btnListen_Click;
                chkShowFilterLogPopup = new CustomCheckBox();
                this.SuspendLayout();

                lblFilterLog.AutoSize = true;
                lblFilterLog.BackColor = System.Drawing.Color.Transparent;
                lblFilterLog.Location = new System.Drawing.Point(19, 22);
                lblFilterLog.Name = "lblFilterLog";
                lblFilterLog.Size = new System.Drawing.Size(70, 18);
                lblFilterLog.TabIndex = 52;
                // These English captions are overwritten by the translated text in
                // SetControlsText.
                lblFilterLog.Text = "Filter Log";
                lblFilterLog.NonResizableFont = true;

                cmboAudioFile.BackColor = System.Drawing.Color.Transparent;
                cmboAudioFile.Location = new System.Drawing.Point(119, 20);
                cmboAudioFile.Name = "cmboLogFilterAudioFile";
                cmboAudioFile.SelectedIndex = -1;
                cmboAudioFile.SelectedItem = null;
                cmboAudioFile.Size = new System.Drawing.Size(141, 23);
                cmboAudioFile.TabIndex = 51;
                cmboAudioFile.Text = "Audio File";
                cmboAudioFile.NonResizableFont = true;

                lblLoggingOptions.AutoSize = true;
                lblLoggingOptions.BackColor = System.Drawing.Color.Transparent;
                lblLoggingOptions.Location = new System.Drawing.Point(19, 60);
                lblLoggingOptions.Name = "lblLoggingOptions";
                lblLoggingOptions.Size = new System.Drawing.Size(70, 18);
                lblLoggingOptions.TabIndex = 52;
                lblLoggingOptions.Text = "Logging options";
                lblLoggingOptions.NonResizableFont = true;

                cmboLoggingOptions.BackColor = System.Drawing.Color.Transparent;
                cmboLoggingOptions.Location = new System.Drawing.Point(119, 58);
                cmboLoggingOptions.Name = "cmboLogFilterAudioFile";
                cmboLoggingOptions.SelectedIndex = -1;
                cmboLoggingOptions.SelectedItem = null;
                cmboLoggingOptions.Size = new System.Drawing.Size(141, 23);
                cmboLoggingOptions.TabIndex = 51;
                cmboLoggingOptions.Text = "Audio File";
                cmboLoggingOptions.NonResizableFont = true;

                lblFilterLogAudioFile.AutoSize = true;
                lblFilterLogAudioFile.BackColor = System.Drawing.Color.Transparent;
                lblFilterLogAudioFile.Location = new System.Drawing.Point(275, 60);
                lblFilterLogAudioFile.Name = "lblLogFilterAudioFile";
                lblFilterLogAudioFile.Size = new System.Drawing.Size(150, 18);
                lblFilterLogAudioFile.TabIndex = 52;
                lblFilterLogAudioFile.Text = "Waiting For Alert Details";
                lblFilterLogAudioFile.NonResizableFont = true;

                btnListen.Location = new Point(274, 21);
                btnListen.Name = "btnListen";
                btnListen.Size = new System.Drawing.Size(75, 22);
                btnListen.TabIndex = 53;
                // Starts disabled; the selection handler enables it once a sound other than None
                // is chosen.
                btnListen.Enabled = false;
                btnListen.NonResizableFont = true;

                chkShowFilterLogPopup.Text = "";
                chkShowFilterLogPopup.AutoSize = true;
                chkShowFilterLogPopup.BackColor = System.Drawing.Color.Transparent;
                chkShowFilterLogPopup.Location = new System.Drawing.Point(19, 95);
                chkShowFilterLogPopup.Name = "chkShowFilterLogPopup";
                chkShowFilterLogPopup.TabIndex = 66;
                chkShowFilterLogPopup.NonResizableFont = true;

                this.Controls.Add(this.lblFilterLog);
                this.Controls.Add(this.cmboAudioFile);
                this.Controls.Add(this.btnListen);
                this.Controls.Add(this.lblLoggingOptions);
                this.Controls.Add(this.lblFilterLogAudioFile);
                this.Controls.Add(this.cmboLoggingOptions);
                this.Controls.Add(this.chkShowFilterLogPopup);
                this.ResumeLayout(false);
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


        private void SetControlsDirection()
        {
            try
            {
                // Only the Arabic interface changes direction; otherwise the inherited value
                // stays.
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsText()
        {
            try
            {
                // Each call passes the English text and a numeric id to the translation service.
                lblFilterLog.Text = TcTextTranslation.ArabizingFormText("Filter Log", 71);
                lblLoggingOptions.Text = TcTextTranslation.ArabizingFormText("Logging Options", 102);
                lblFilterLogAudioFile.Text = TcTextTranslation.ArabizingFormText("Waiting For Alert Details", 103);
                btnListen.Text = TcTextTranslation.ArabizingFormText("Listen", 72);
                chkShowFilterLogPopup.Text = TcTextTranslation.ArabizingFormText("Show Filter Log Popup", 110);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void setControlsProperties()
        {
            try
            {
                FillAvailableAudioFiles();
                // Index 0 is None, so the Listen button stays disabled after construction.
                cmboAudioFile.SelectedIndex = 0;

                FillLoggingOptions();
                cmboLoggingOptions.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void FillAvailableAudioFiles()
        {
            try
            {
                // Index 0 carries no audio and the selection handler and TrackChanges treat it as
                // sound off. Items 1 to 11 follow the sound resources in order, so a stored
                // FilterLogAudioFileIndex is just a position in this list.
                cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("None", 74), null));
                cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Audio_1", 75), My.Resources.SoundResources.snd_1));
                cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Audio_2", 76), My.Resources.SoundResources.snd_2));
                cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Audio_3", 77), My.Resources.SoundResources.snd_3));
                cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Audio_4", 78), My.Resources.SoundResources.snd_4));
                cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Audio_5", 79), My.Resources.SoundResources.snd_5));
                cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Audio_6", 80), My.Resources.SoundResources.snd_6));
                cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Audio_7", 81), My.Resources.SoundResources.snd_7));
                cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Audio_8", 82), My.Resources.SoundResources.snd_8));
                cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Audio_9", 83), My.Resources.SoundResources.snd_9));
                cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Audio_10", 84), My.Resources.SoundResources.snd_10));
                cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Audio_11", 85), My.Resources.SoundResources.snd_11));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void FillLoggingOptions()
        {
            try
            {
                // Each item pairs a key string from 0 to 2 with its translated caption; the
                // setting is saved by SelectedIndex, which equals the key only while the items
                // keep this order.
                cmboLoggingOptions.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(0), TcTextTranslation.ArabizingFormText("Identical", 104)));
                cmboLoggingOptions.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(1), TcTextTranslation.ArabizingFormText("Alert List Item", 105)));
                cmboLoggingOptions.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(2), TcTextTranslation.ArabizingFormText("Alert Ticker Condition", 106)));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    foreach (Control c in Controls)
                    {
                        // Mirrors each child about this control's width, e.g. with Width 400 a
                        // child 141 wide at X 119 lands at 400 - 141 - 119 = 140, and anchors it
                        // right so its gap to the right edge holds on resize.
                        c.Location = new System.Drawing.Point(this.Width - c.Size.Width - c.Location.X, c.Location.Y);
                        c.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void SetProperties()
        {
            // Applies the properties object given to the constructor.
            SetProperties(m_clsMarketWatchProperties);
        }
        private void SetProperties(clsMarketWatchProperties properties)
        {
            try
            {
                // Stored values are used directly as list indices; if setting one throws, the
                // exception is logged and the lines after it are skipped.
                cmboAudioFile.SelectedIndex = properties.FilterLogAudioFileIndex;
                cmboLoggingOptions.SelectedIndex = properties.LoggingOptionsIndex;
                chkShowFilterLogPopup.Checked = properties.ShowFilterLogPopup;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void GetProperties()
        {
            try
            {
                // Must run before the assignments below, because it compares the controls with the
                // values still stored; afterwards they would always match and nothing would be
                // logged.
                TrackChanges();
                m_clsMarketWatchProperties.FilterLogAudioFileIndex = cmboAudioFile.SelectedIndex;
                m_clsMarketWatchProperties.LoggingOptionsIndex = cmboLoggingOptions.SelectedIndex;
                m_clsMarketWatchProperties.ShowFilterLogPopup = chkShowFilterLogPopup.Checked;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Events

        private void cmboAudioFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is None, which has nothing to play, so Listen is enabled only for real
            // sounds.
            btnListen.Enabled = cmboAudioFile.SelectedIndex > 0;
            // Changing the selection stops a preview in progress and clears the speaker image.
            if (m_SoundPlayer != null)
            {
                m_SoundPlayer.Stop();
                m_SoundPlayer = null;
                btnListen.Button_Image_Idle = null;
            }
        }

        private Thread m_SoundThread;
        private void btnListen_Click(object sender, EventArgs e)
        {
            try
            {
                // A live player means a preview is running, so this click stops it; otherwise a
                // new preview starts.
                if (m_SoundPlayer != null)
                {
                    try
                    {
                        // Errors from aborting the thread are ignored so the rest of the stop
                        // still runs.
                        m_SoundThread.Abort();
                    }
                    catch (Exception)
                    {
                        //Do Nothing
                    }

                    m_SoundPlayer.Stream.Seek(0, System.IO.SeekOrigin.Begin);
                    m_SoundPlayer.Stop();
                    m_SoundPlayer = null;
                    btnListen.Button_Image_Idle = null;
                }
                else
                {
                    // The button stays disabled during playback and is enabled again by
                    // RefershListenBtn once the sound ends.
                    btnListen.Enabled = false;

                    m_SoundPlayer = new SoundPlayer(((clsAudioInfo)cmboAudioFile.SelectedItem).AudioFile);
                    // Rewinds the selected item's audio stream so the preview starts from the
                    // beginning.
                    m_SoundPlayer.Stream.Seek(0, System.IO.SeekOrigin.Begin);

                    // Playback runs on its own thread because PlaySync blocks until the sound
                    // finishes, which on the UI thread would freeze the form.
                    m_SoundThread = new Thread(PlaySound);
                    m_SoundThread.Start();
                    // The speaker image marks the button as playing until it is cleared.
                    btnListen.Button_Image_Idle = ObtaRia.Main.CurrentTheme.AlertsCenter_Speakers;
                }
            }
            catch (Exception)
            {
                //Do Nothing
            }
        }

        private void PlaySound()
        {
            try
            {
                // Blocks this worker thread for the full length of the sound.
                m_SoundPlayer.PlaySync();

                // Invoke needs a window handle, and the button must be updated on the thread that
                // created it, so the reset is marshalled only while the handle exists.
                if (IsHandleCreated)
                {
                    Invoke(new MethodInvoker(RefershListenBtn));
                }

                // Clearing the player lets the next click start a new preview.
                m_SoundPlayer = null;
            }
            catch (Exception)
            {
                //Do Nothing
            }
        }

        private void RefershListenBtn()
        {
            // Clears the playing image, repaints the button and enables it for another preview.
            btnListen.Button_Image_Idle = null;
            btnListen.Invalidate();
            btnListen.Enabled = true;
        }

        private void TrackChanges()
        {
            // A sound change is logged as one of three actions: from None (0) to a sound is turned
            // on, from a sound to None is turned off, and any other change is a new selection. For
            // example, stored 0 and selected 4 logs FilterLogSoundTurnedOn.
            if (cmboAudioFile.SelectedIndex != m_clsMarketWatchProperties.FilterLogAudioFileIndex)
            {
                if (m_clsMarketWatchProperties.FilterLogAudioFileIndex == 0)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.FilterLogSoundTurnedOn);
                }
                else if (cmboAudioFile.SelectedIndex == 0)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.FilterLogSoundTurnedOff);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.FilterLogSoundSelectionChanged);
                }
            }

            // A popup change is logged only when the checkbox differs from the stored flag, as on
            // or off according to the new state.
            if (m_clsMarketWatchProperties.ShowFilterLogPopup != chkShowFilterLogPopup.Checked)
            {
                if (chkShowFilterLogPopup.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.FilterLogShowPopupTurnedOn);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.FilterLogShowPopupTurnedOff);
                }
            }
        }

        #endregion

        #region Disposing
        protected override void Dispose(bool disposing)
        {
            // Releases the container built in InitializeComponent before the base class disposes
            // the control.
            if (disposing && containerMarketWatchLog != null)
            {
                containerMarketWatchLog.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer

        private System.ComponentModel.IContainer containerMarketWatchLog;

        private void InitializeComponent()
        {
            this.containerMarketWatchLog = new Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

    }
}
