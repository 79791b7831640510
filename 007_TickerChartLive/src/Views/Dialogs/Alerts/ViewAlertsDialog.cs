/*
 * Shows the details of one triggered alert, either a real-time alert or a back-testing achieved
 * alert, and plays that alert's sound. The constructor adds the OK button, switches to
 * right-to-left layout for Arabic, and sets the translated texts. Callers pass the alert through
 * one of the two AddAlert overloads before the form loads. The Load handler then chooses the
 * detail control by which alert field was set, fits the form's height around it, and plays the
 * sound resource picked by soundId. Every step catches exceptions and logs them instead of letting
 * them propagate.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObtaRia;
using TickerChartLib;
using Common;
using Common.ServerLogger;
using System.Drawing;
using TickerChartLive_Properties;
using TickerChartLive.Views.Controls.Alerts;

using FenvoVo.CustomControls;


using FenvoVo.CustomControls.CustomButton;

namespace TickerChartLive.Views.Dialogs.Alerts
{
    public class ViewAlertsDialog : CustomDialogBox
    {

        #region Variables

        private Container components = null;
        private bool _ViewInChartRequested;

        internal CustomButton btnOk;
        /// <summary>
        /// Number of the sound resource to play on load, handled for values 1 to 11. Zero means no
        /// sound has been chosen yet, so only the first AddAlert call that supplies a nonzero value
        /// sets it.
        /// </summary>
        private int soundId;
        /// <summary>
        /// If this is set, Load shows the real-time detail control and ignores _AlertInfo.
        /// </summary>
        private clsAlertRealTimeInfo _AlertRealTimeInfo;

        private Services.BackTesting.clsStrategyBackTestingAchievedAlertInfo _AlertInfo;

        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frm_ViewPreAlerts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.Load += new System.EventHandler(this.frm_ViewPreAlerts_Load);
			
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 295);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.MinimizeBox = false;
            this.Name = "frm_ViewPreAlerts";
            this.Text = "View Alert";
            this.ResumeLayout(false);

        }


        #endregion

        #region Properties

        public bool ViewInChartRequested
        {
            get { return _ViewInChartRequested; }
            set { _ViewInChartRequested = value; }
        }

        #endregion

        #region constructor

        public ViewAlertsDialog()
        {
            TickerChart_Utilities.ExtendedMethods.SetTCThread();
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                // Must run before SetControlsText, which assigns btnOk.Text. If btnOk were still
                // null, that assignment would throw and be logged after the title had already been
                // set.
                InitDesigner();
                IsResizable = false;

                ShowMaxButton = false;
                ShowMinButton = false;

                SetControlsDirection();
                SetControlsText();
                setControlsProperties();
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }
        }

        private void InitDesigner()
        {
            try
            {
                this.btnOk = new CustomButton();
                this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
                this.SuspendLayout();
                // 
                // btnOk
                // 
                this.btnOk.Text = "OK";
                this.btnOk.Name = "btnOk";
                this.btnOk.Size = new System.Drawing.Size(75, 22);
                this.btnOk.TabIndex = 5;
                this.Controls.Add(this.btnOk);
                this.ResumeLayout(false);
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }
        }

        private void SetControlsDirection()
        {
            try
            {
                // Only Arabic changes the direction; any other language keeps the form's default
                // layout.
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;

                }
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }
        }

        /// <summary>
        /// Convert text to arabic
        /// </summary>
        private void SetControlsText()
        {
				try
           		{
                    TitleText = Services.TextTranslation.TcTextTranslation.ArabizingFormText("ViewAlert", 65) ;

                    btnOk.Text = Services.TextTranslation.TcTextTranslation.ArabizingFormText("OK", 66);
				}catch(Exception e){

               	ServerLogger.Instance.LogError(e);
               	
        		}

        }

        private void setControlsProperties()
        {

        }

        #endregion

        #region Methods

        public void AddAlert(clsAlertRealTimeInfo alertRealTimeInfo)
        {
            try
            {
                // The alert is stored before the sound lookup, so an exception thrown while
                // reading AlertMethods still leaves the alert available to Load.
                _AlertRealTimeInfo = alertRealTimeInfo;

                // The real-time alert's sound comes from the Alert value of its application alert
                // method.
                if (soundId == 0) soundId = _AlertRealTimeInfo.AlertInfo.AlertMethods.Application_Method.Alert;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }
        }

        public void AddAlert(Services.BackTesting.clsStrategyBackTestingAchievedAlertInfo alertInfo)
        {
            try
            {
                _AlertInfo = alertInfo;

                // The back-testing alert's sound comes from its AudioFile number.
                if (soundId == 0) soundId = alertInfo.AudioFile;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }
        }

        #region EventsHandler

        public void frm_ViewPreAlerts_Load(System.Object sender, System.EventArgs e)
        {
            try
           	{
            	Control alertDetailsControl = null;

            	if(_AlertRealTimeInfo != null)
            	{
            		alertDetailsControl = new AlertDetailsControl(_AlertRealTimeInfo);
            		// Only the real-time control gets an explicit position and width: 30 px in
            		// from the left and a width of the form width minus 60. For example, a form
            		// 500 px wide gives a control 440 px wide.
            		alertDetailsControl.Location = new Point(30, 60);
            		alertDetailsControl.Size = new Size(this.Width - 60, alertDetailsControl.Height);
            	}
            	else
            	{
            		// When no real-time alert was given, the back-testing control is built from
            		// _AlertInfo and keeps its own position and size.
            		alertDetailsControl = new TickerChartLive.Views.Controls.BackTesting.BackTestingAlertDetailsControl(_AlertInfo);
            	}
                
                alertDetailsControl.BackColor = Main.CurrentTheme.AlertCenter_ViewAlert_Even_Row;

                alertDetailsControl.TabIndex = 0;

                Controls.Add(alertDetailsControl);

                // The button sits 35 px below the control at a fixed x of 199. The form's height
                // then ends 13 px below it. For example, with a control bottom of 200, the 22 px
                // button spans 235 to 257 and the form height becomes 270.
                btnOk.Location = new Point(199, alertDetailsControl.Bottom + 35);

                this.Size = new Size(this.Width, this.btnOk.Bottom + 13);

                System.IO.Stream strm = null;

                // Any soundId outside 1 to 11, including the initial 0, leaves strm null, so no
                // sound plays.
                switch (soundId)
                {
                    case 1:
                        strm = My.Resources.SoundResources.snd_1;
                        break;
                    case 2:
                        strm = My.Resources.SoundResources.snd_2;
                        break;
                    case 3:
                        strm = My.Resources.SoundResources.snd_3;
                        break;
                    case 4:
                        strm = My.Resources.SoundResources.snd_4;
                        break;
                    case 5:
                        strm = My.Resources.SoundResources.snd_5;
                        break;
                    case 6:
                        strm = My.Resources.SoundResources.snd_6;
                        break;
                    case 7:
                        strm = My.Resources.SoundResources.snd_7;
                        break;
                    case 8:
                        strm = My.Resources.SoundResources.snd_8;
                        break;
                    case 9:
                        strm = My.Resources.SoundResources.snd_9;
                        break;
                    case 10:
                        strm = My.Resources.SoundResources.snd_10;
                        break;
                    case 11:
                        strm = My.Resources.SoundResources.snd_11;
                        break;

                }

                if (strm != null)
                {
                    // SoundPlayer.Play plays asynchronously, so loading the dialog does not wait
                    // for the sound to finish.
                    new System.Media.SoundPlayer(strm).Play();
                }
                    
           }
           catch(Exception ex){

            ServerLogger.Instance.LogError(ex);
            
        	}
            
            
        }

        private void btnOk_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Setting DialogResult closes a form shown with ShowDialog and reports OK to the
                // caller.
                DialogResult = DialogResult.OK;
                
            }
            catch (Exception ex){
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #endregion

    }

}
