/*
 * A dialog that lists the saved drawing snapshots for the chart screen's current symbol and lets
 * the user apply one, remove one, or save the chart's current drawings as a new snapshot. The
 * constructor loads the snapshot list from TDSnapShotsManager, builds the fixed controls, then
 * applies translated text and Arabic right-to-left mirroring. The Load handler creates one
 * container control per snapshot and stacks them vertically in the panel. Each container raises
 * remove and apply events back into this dialog. Applying, saving, or removing the last snapshot
 * closes with OK, and the Close button closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.SnapShots;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.TechnicalDrawing;
using TickerChartLive.Views.Screens;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;
using ObtaRia;
using Common;
using ServerLogger = Common.ServerLogger;

namespace TickerChartLive.Views.Dialogs.TechnicalDrawings
{
    public class SavedTechnicalDrawingsDialog : CustomDialogBox
    {
        #region Constructor

        public SavedTechnicalDrawingsDialog(ChartScreen chartScreen)
            : base()
        {
            // Must be assigned before the next line, because CompanySymbol reads it from
            // _chartScreen.
            _chartScreen = chartScreen;
            _snapShots = TDSnapShotsManager.GetSnapShots(CompanySymbol);
            InitializeComponent();
            // Runs after InitializeComponent because the panel width and button positions are
            // computed from this.Width, which depends on the ClientSize set there.
            InitDesigner();

            #region Base Settings

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            #endregion

            SetsControlsText();
            SetControlsDirection();
            // Mirroring runs after InitDesigner has placed the controls, so it flips their final
            // positions.
            UpdateLayout();

            // The panel is filled on Load rather than here, after the dialog's RightToLeft has
            // been set.
            this.Load += new EventHandler(frm_SavedTechnicalDrawings_Load);

            // KeyPreview lets Form_KeyDown see Escape even while a child control has focus.
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(this.Form_KeyDown);
        }

        #endregion

        #region Private Members And Properities

        private ChartScreen _chartScreen;
        /// <summary>
        /// Removals are applied both through the manager and to this list, and when this list's
        /// count reaches zero the dialog closes.
        /// </summary>
        private List<TDSnapShot> _snapShots;

        private string CompanySymbol
        {
            get { return _chartScreen.CompanySymbol; }
        }

        #endregion

        #region Internal Members Declarations

        private CustomHelpButton btnHelp;
        private CustomPanel pnlSnapShots;
        private CustomButton btnSaveCurrentDrawings;
        private CustomButton btnClose;

        #endregion

        #region InitDesigner

        private void InitDesigner()
        {
            this.btnHelp = new CustomHelpButton(VideoTutorialID.FiveBuiltInFormations);

            this.pnlSnapShots = new CustomPanel();
            this.btnSaveCurrentDrawings = new CustomButton();
            this.btnClose = new CustomButton();
            this.pnlSnapShots.SuspendLayout();
            this.SuspendLayout();

            //
            // btnHelp
            //
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.Location = new System.Drawing.Point(320, 7);
            this.btnHelp.Name = "CustomHelpButton8";
            this.btnHelp.AutoSize = true;
            this.btnHelp.Paint += BtnHelp_Paint;
            //
            // pnlSnapShots
            //
            this.pnlSnapShots.BackColor = System.Drawing.Color.Transparent;
            this.pnlSnapShots.Location = new System.Drawing.Point(5, 40);
            // The panel spans the dialog width minus 17 pixels and leaves the strip below it for
            // the buttons.
            this.pnlSnapShots.Size = new Size(this.Width - 17, 345);

            this.btnClose.Size = new Size(75, 22);
            // Buttons are right-aligned at Y 400: for example, with a Width of 740, Close sits at
            // 740 - 75 - 10 = 655 and Save at 655 - 165 - 10 = 480.
            this.btnClose.Location = new Point(this.Width - this.btnClose.Width - 10, 400);
            this.btnClose.Click += new EventHandler(this.BtnCloseOnClick);

            this.btnSaveCurrentDrawings.Size = new Size(165, 22);
            this.btnSaveCurrentDrawings.Location = new Point(btnClose.Left - btnSaveCurrentDrawings.Width - 10, 400);
            this.btnSaveCurrentDrawings.Button_Image_Idle = Main.CurrentTheme.Chart_MyDrawings_FolderIcon;
            this.btnSaveCurrentDrawings.Click += new EventHandler(BtnSaveCurrentDrawingsOnClick);
            //
            // frm_SavedTechnicalDrawings
            //
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.pnlSnapShots);
            this.Controls.Add(this.btnSaveCurrentDrawings);
            this.Controls.Add(this.btnClose);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #region SetControlsText

        private void SetsControlsText()
        {
            // Entry 0 is a format string that takes the chart's company name; entries 2 and 3 are
            // the button captions.
            this.TitleText = string.Format(TcTextTranslation.ArabizingFormText("SavedTechnicalDrawings", 0), _chartScreen.tickerChartControl.ChartCompanyName);
            this.btnSaveCurrentDrawings.Text = TcTextTranslation.ArabizingFormText("SavedTechnicalDrawings", 2);
            this.btnClose.Text = TcTextTranslation.ArabizingFormText("SavedTechnicalDrawings", 3);
        }

        #endregion
        #region Arabic Support

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            this.RightToLeft = RightToLeft.Yes;
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            // The help button is left out because BtnHelp_Paint recomputes its X for both
            // directions on every paint.
            ControlMirroringUtils.MirrorControls(new Control[] { this.pnlSnapShots, this.btnSaveCurrentDrawings, this.btnClose }, false, false);
        }

        #endregion
        #region Functions

        private void FillSnapShotsPanel()
        {
            foreach (TDSnapShot snapShot in _snapShots)
            {
                TechnicalDrawingsSnapShotContainerControl snapShotControl = new TechnicalDrawingsSnapShotContainerControl();
                snapShotControl.LoadSnapShot(snapShot);
                snapShotControl.RemoveRequested += new EventHandler(RemoveRequested);
                snapShotControl.ApplyRequested += new EventHandler(ApplyRequested);

                // Left-to-right rows start at X 1; right-to-left rows are aligned to the panel's
                // right edge and anchored right so they stay there.
                int xLocation = 1;
                if (RightToLeft == RightToLeft.Yes)
                {
                    xLocation = this.pnlSnapShots.Width - snapShotControl.Width;
                    snapShotControl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                }
                // Y is left at 0 here because UpdateSnapShotsPanel assigns every row's vertical
                // position.
                snapShotControl.Location = new Point(xLocation, 0);

                pnlSnapShots.Controls.Add(snapShotControl);

            }

            UpdateSnapShotsPanel();
        }

        private void UpdateSnapShotsPanel()
        {
            pnlSnapShots.SuspendLayout();

            // Scrolling back to the top first makes the Y values assigned below relative to the
            // top of the content rather than to a scrolled view.
            pnlSnapShots.VerticalScroll.Value = 0;

            int currentPosition = 0;

            foreach (Control control in pnlSnapShots.Controls)
            {
                control.Location = new Point(control.Location.X, currentPosition);
                // Rows are stacked with an 8 pixel gap: three rows 100 pixels high land at Y 0,
                // 108 and 216.
                currentPosition += control.Height + 8;
            }

            pnlSnapShots.ResumeLayout();
        }

        #endregion

        #region Form

        private void frm_SavedTechnicalDrawings_Load(object sender, EventArgs e)
        {
            FillSnapShotsPanel();
        }

        #endregion

        #region Btn Help

        private void BtnHelp_Paint(object sender, PaintEventArgs e)
        {
            // The help button is placed just past the measured title text: a title 200 pixels wide
            // puts it at X 210 in English, or at Width - 230 in Arabic, where the margin is 30.
            SizeF titleSize = e.Graphics.MeasureString(this.TitleText, Main.CurrentTheme.LargeFont.Font);

            int margin;
            if (!GlobalFlags.IsArabic)
                margin = 10;
            else
                margin = 30;
            int currentX = (int)(titleSize.Width + margin);

            int xLocation;
            if (!GlobalFlags.IsArabic)
                xLocation = currentX;
            else
                xLocation = this.Width - currentX;
            this.btnHelp.Location = new Point(xLocation, this.btnHelp.Location.Y);
        }

        #endregion

        #region Snap Shots

        private void RemoveRequested(object sender, EventArgs e)
        {
            ServerLogger.ServerLogger.Instance.LogAction(ServerLogger.ServerLogMessageType.TeneDrawingRemoveRequested, "", "");

            // The sender is always the container control whose remove button raised the event.
            TDSnapShot snapShot = ((TechnicalDrawingsSnapShotContainerControl)sender).SnapShot;

            TDSnapShotsManager.RemoveSnapShot(snapShot);
            _snapShots.Remove(snapShot);

            // Removing the last snapshot closes the dialog with OK instead of leaving an empty
            // panel.
            if (_snapShots.Count == 0)
            {
                DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            // Otherwise the row is removed and the remaining rows are restacked to close the gap.
            pnlSnapShots.Controls.Remove((Control)sender);
            UpdateSnapShotsPanel();
        }

        private void ApplyRequested(object sender, EventArgs e)
        {
            ServerLogger.ServerLogger.Instance.LogAction(ServerLogger.ServerLogMessageType.TeneDrawingApplyRequested, "", "");

            TDSnapShot snapShot = ((TechnicalDrawingsSnapShotContainerControl)sender).SnapShot;

            // A container without a snapshot is ignored, and the dialog stays open.
            if (snapShot == null)
                return;

            // The drawings are read from the stored XML first. The period, custom dates, interval
            // and repeat are then restored. Enum.Parse throws if the stored name is not a member
            // of the enum.
            TextReader reader = new StringReader(snapShot.ObjectManagerXml);
            _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.ReadXml(reader, false);

            _chartScreen.tickerChartControl.CompanyPeriod = (EnumPeriods)Enum.Parse(typeof(EnumPeriods), snapShot.Period);

            _chartScreen.tickerChartControl.CustomPeriodStartDate = snapShot.CustomPeriodStartDate;
            _chartScreen.tickerChartControl.CustomPeriodEndDate = snapShot.CustomPeriodEndDate;

            _chartScreen.tickerChartControl.CompanyInterval = (EnumIntervals)Enum.Parse(typeof(EnumIntervals), snapShot.Interval);
            _chartScreen.tickerChartControl.CompanyIntervalRepeat = snapShot.IntervalRepeat;

            // The chart status is updated and the zoom reset only after every setting has been
            // assigned, so both see the restored period and interval.
            _chartScreen.tickerChartControl.TickerChartControl_Data.UpdateChartStatus();
            _chartScreen.tickerChartControl.TickerChartControl_Zoom.ResetZoom();

            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void BtnSaveCurrentDrawingsOnClick(object sender, EventArgs e)
        {
            ServerLogger.ServerLogger.Instance.LogAction(ServerLogger.ServerLogMessageType.TeneDrawingSave, "", "");

            // The dialog closes right after saving and does not add the new snapshot to its own
            // list.
            TDSnapShotsManager.SaveCurrentTechnicalDrawing(_chartScreen);

            DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        #region Btn Close

        private void BtnCloseOnClick(object sender, EventArgs e)
        {
            // Cancel tells the caller that nothing was applied, removed or saved.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Key Down

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the dialog without assigning a DialogResult of its own.
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
        #endregion

        #region Designer Functions
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the designer components container is disposed here; the base class handles the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 728 by 435 client size set here is the base for all the Width-based layout math in
        /// InitDesigner.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Main.CurrentTheme.TechnicalDrawingsSnapshot_FooterBackColor;
            this.Text = "Technical Drawings";
            this.ClientSize = new System.Drawing.Size(728, 435);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
