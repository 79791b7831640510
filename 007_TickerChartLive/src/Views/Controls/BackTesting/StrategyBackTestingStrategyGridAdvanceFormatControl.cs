/*
 * A WinForms user control that hosts a StrategyBackTestingAdvanceFormatControl and copies
 * grid-format settings between its inner controls and one shared
 * clsBackTesting_Screen_Strategy_Properties object. The constructor stores that object but does
 * not fill the controls. The public SetProperties() copies the object's values into the controls,
 * and GetProperties() logs any change to the alerts-column setting and then writes the control
 * values back into the same object. Restore-to-default fills only the controls from a fresh
 * properties instance, so the defaults reach the stored object only when GetProperties is called.
 * In Arabic mode the child layout is mirrored horizontally, and exceptions are logged and
 * swallowed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;
namespace TickerChartLive.Views.Controls.BackTesting
{
    public class StrategyBackTestingStrategyGridAdvanceFormatControl : UserControl
    {
        /// <summary>
        /// Held by reference, so the writes made by GetProperties are visible to any caller that
        /// holds the same instance.
        /// </summary>
        private clsBackTesting_Screen_Strategy_Properties strategyProperties;
        internal StrategyBackTestingAdvanceFormatControl advanceFormatControl;

        #region Ctor
        public StrategyBackTestingStrategyGridAdvanceFormatControl(clsBackTesting_Screen_Strategy_Properties Properties)
        {
            try
            {

                // Sets the Auto Scale Mode property to None.
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

                // Sets the direction of the controls on the form, depending on the language selected.
                this.SetControlsDirection();

                // Sets AutoScaleMode to Font, which replaces the None assigned just above. It also
                // sets the 506x532 size that UpdateLayout uses as Width when mirroring.
                this.InitializeComponent();

                // Must run before UpdateLayout, because UpdateLayout mirrors only the controls
                // already in this.Controls; if the inner control were added later, it would not be
                // mirrored.
                this.InitDesigner();

                // Optimizes the appearance of the control to reduce flickering by setting the control styles.
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.UserPaint, true);

                // SetProperties() and GetProperties() both read this field, so neither call works
                // until the constructor has finished.
                this.strategyProperties = Properties;
                try
                {
                    // Updates the layout of the controls on the form, according to the language selected.
                    this.UpdateLayout();
                }
                catch (Exception ex)
                {
                    Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        private void InitDesigner()
        {
            try
            {
                // The restore button lives inside the inner control, so its click is handled here,
                // where the properties-to-controls mapping is defined.
                this.advanceFormatControl = new StrategyBackTestingAdvanceFormatControl();
                this.advanceFormatControl.btnRestoreToDefault.Click += new EventHandler(this.btnRestoreToDefault_Click);
                this.SuspendLayout();

                this.Controls.Add(this.advanceFormatControl);

                // Layout was suspended while the child was added; ResumeLayout(false) followed by
                // PerformLayout gives one explicit layout pass.
                this.ResumeLayout(false);
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #region SetControlsDirection

        /// <summary>
        /// Sets the direction of the controls on the form, depending on the language selected.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                // When the flag is false, RightToLeft is left at its default rather than set to
                // No.
                if (Common.GlobalFlags.IsArabic)
                    this.RightToLeft = RightToLeft.Yes;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion
        #region UpdateLayout

        /// <summary>
        /// Updates the layout of the controls on the form, according to the language selected.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    foreach (Control ctrl in this.Controls)
                    {
                        // Reflects X across the container width. For example, with Width 506, a
                        // control 400 wide at X 10 moves to 506 - 400 - 10 = 96, which keeps a
                        // 10-pixel gap on the right instead of the left.
                        ctrl.Location = new System.Drawing.Point(this.Width - ctrl.Size.Width - ctrl.Location.X, ctrl.Location.Y);
                        // Anchoring to the right keeps that mirrored right-hand gap when the
                        // container is resized.
                        ctrl.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region SetProperties
        /// <summary>
        /// Assigns the properties from clsBackTesting_Screen_Strategy_Properties to the controls.
        /// </summary>
        public void SetProperties()
        {
            this.SetProperties(this.strategyProperties);
        }

        private void SetProperties(clsBackTesting_Screen_Strategy_Properties properties)
        {
            try
            {
                // Maps the bool to a combo index: true gives 1 and false gives 0. On read-back,
                // any index other than 1 (including -1 for no selection) becomes false.
                this.advanceFormatControl.cboRowMode.SelectedIndex = properties.RowMode ? 1 : 0;
                this.advanceFormatControl.chkShowAlertsColumn.Checked = properties.ShowAlertsColumn;
                // GetProperties reads this value back with an int cast.
                this.advanceFormatControl.numRowHeight.NumValue = properties.RowHeight;
                this.advanceFormatControl.clrHeaderBackColor1.Color = properties.Header_BackColor1;
                this.advanceFormatControl.clrHeaderBackColor2.Color = properties.Header_BackColor2;
                this.advanceFormatControl.clrHeaderForeColor.Color = properties.Header_ForeColor;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Compares the checkbox against the value still stored in properties and logs an enabled
        /// or disabled action only when they differ. No other setting is tracked.
        /// </summary>
        private void TrackChanges(clsBackTesting_Screen_Strategy_Properties properties)
        {
            if (this.advanceFormatControl.chkShowAlertsColumn.Checked != properties.ShowAlertsColumn)
            {
                if (advanceFormatControl.chkShowAlertsColumn.Checked)
                {
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ShowAlertsColumnEnabled);
                }
                else
                {
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ShowAlertsColumnDisabled);
                }
            }
        }
        #endregion

        #region GetProperties

        /// <summary>
        /// Assigns the properties from the controls to the clsBackTesting_Screen_Strategy_Properties.
        /// </summary>
        public void GetProperties()
        {
            try
            {
                // Must run before ShowAlertsColumn is overwritten a few lines below; otherwise the
                // two values would always match and nothing would be logged.
                this.TrackChanges(this.strategyProperties);
                this.strategyProperties.RowMode = this.advanceFormatControl.cboRowMode.SelectedIndex == 1;
                this.strategyProperties.ShowAlertsColumn = this.advanceFormatControl.chkShowAlertsColumn.Checked;
                this.strategyProperties.RowHeight = (int)this.advanceFormatControl.numRowHeight.NumValue;
                this.strategyProperties.Header_BackColor1 = this.advanceFormatControl.clrHeaderBackColor1.Color;
                this.strategyProperties.Header_BackColor2 = this.advanceFormatControl.clrHeaderBackColor2.Color;
                this.strategyProperties.Header_ForeColor = this.advanceFormatControl.clrHeaderForeColor.Color;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion GetProperties

        #region btnRestoreToDefault_Click
        private void btnRestoreToDefault_Click(object sender, EventArgs e)
        {
            // Logged on every click, even when the user then answers No.
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.RestoreToDefault);
            try
            {
                // Only a Yes answer restores the defaults; any other result leaves the controls
                // unchanged.
                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Restore to the default settings for " + "\r\n" + "the current tab?", 0), "", TcTextTranslation.ArabizingFormText("OK", 62)), this.FindForm(), false) == DialogResult.Yes)
                {
                    // The default values come from the properties class's own constructor. The
                    // stored strategyProperties is not touched here, so cancelling the surrounding
                    // dialog without calling GetProperties discards the restore.
                    clsBackTesting_Screen_Strategy_Properties Properties = new clsBackTesting_Screen_Strategy_Properties();
                    this.SetProperties(Properties);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // The inner advanceFormatControl is not in components; it is disposed by base Control
            // disposal as a child control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region " Component Designer generated code "

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The designer size also sets the Width that the Arabic mirroring arithmetic depends on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(506, 532);
        }
        #endregion
    }
}
