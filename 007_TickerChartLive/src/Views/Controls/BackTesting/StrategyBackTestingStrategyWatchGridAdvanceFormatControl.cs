/*
 * A settings panel for the back-testing strategy watch grid. It hosts a
 * StrategyBackTestingAdvanceFormatControl and copies row mode, row height and three header colours
 * between a clsBackTesting_Screen_StrategyWatch_Properties object and that control's editors. The
 * constructor sets the text direction, builds the child control, stores the properties object and
 * then mirrors positions for Arabic. SetProperties() fills the editors from the stored object, and
 * GetProperties() writes the edits back into that same object. Errors are logged and not rethrown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common.ServerLogger;
using static Common.ServerLogger.ServerLogger;
using static TickerChartLive.Services.TextTranslation.TcTextTranslation;
using FenvoVo;
using FenvoVo.Forms;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive_Properties;

using System.Drawing;

using Common;
using TickerChartLive.Views;

namespace TickerChartLive.Views.Controls.BackTesting
{
    public class StrategyBackTestingStrategyWatchGridAdvanceFormatControl : UserControl
    {
        internal StrategyBackTestingAdvanceFormatControl StrategyBackTestingAdvanceFormatControl;

        clsBackTesting_Screen_StrategyWatch_Properties Properties;

        private System.ComponentModel.IContainer components = null;

        public StrategyBackTestingStrategyWatchGridAdvanceFormatControl(clsBackTesting_Screen_StrategyWatch_Properties Properties)
        {
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            // This runs before the child is added, so the child can inherit RightToLeft as an
            // ambient property.
            SetControlsDirection();

            InitializeComponent();
            // This runs after InitializeComponent, so the components container and the 506x532
            // size already exist.
            InitDesigner();

            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);

            // The constructor does not fill the editors from this object; callers must call
            // SetProperties() to load its values.
            this.Properties = Properties;

            // UpdateLayout runs last because it mirrors positions against Width, which
            // InitializeComponent set.
            UpdateLayout();
        }
        private void InitDesigner()
        {
            try
            {
                StrategyBackTestingAdvanceFormatControl = new StrategyBackTestingAdvanceFormatControl();

                // Only the restore button is wired here; the two apply buttons are hidden, so this
                // panel offers no apply-to-default or apply-to-all action.
                StrategyBackTestingAdvanceFormatControl.btnRestoreToDefault.Click += (new System.EventHandler(btnRestoreToDefault_Click));
                StrategyBackTestingAdvanceFormatControl.btnApplyToDefault.Visible = false;
                StrategyBackTestingAdvanceFormatControl.btnApplyToAll.Visible = false;

                SuspendLayout();

                Controls.Add(StrategyBackTestingAdvanceFormatControl);

                ResumeLayout(false);
                // ResumeLayout(false) skips the pending layout, and PerformLayout then forces one
                // explicit pass.
                PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Set the control direction to be RTL
        /// </summary>
        void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                    RightToLeft = RightToLeft.Yes;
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
                    foreach (Control ctrl in Controls)
                    {
                        // This mirrors X across the panel width. For example, with Width 506, a
                        // 400-wide child at X 10 moves to 506 - 400 - 10 = 96.
                        ctrl.Location = new Point(Width - ctrl.Size.Width - ctrl.Location.X, ctrl.Location.Y);
                        ctrl.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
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
            SetProperties(Properties);
        }
        private void SetProperties(clsBackTesting_Screen_StrategyWatch_Properties properties)
        {
            try
            {
                // The combo index encodes the flag: true selects index 1 and false selects index
                // 0. GetProperties maps index 1 back to true and any other index, including -1, to
                // false.
                StrategyBackTestingAdvanceFormatControl.cboRowMode.SelectedIndex = properties.RowMode ? 1 : 0;
                StrategyBackTestingAdvanceFormatControl.numRowHeight.NumValue = properties.RowHeight;

                StrategyBackTestingAdvanceFormatControl.Header_BackColor1.Color = properties.Header_BackColor1;
                StrategyBackTestingAdvanceFormatControl.Header_BackColor2.Color = properties.Header_BackColor2;
                StrategyBackTestingAdvanceFormatControl.Header_ForeColor.Color = properties.Header_ForeColor;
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
                Properties.RowMode = StrategyBackTestingAdvanceFormatControl.cboRowMode.SelectedIndex == 1;
                // The editor value is cast to int before it is stored in RowHeight.
                Properties.RowHeight = (int)StrategyBackTestingAdvanceFormatControl.numRowHeight.NumValue;

                Properties.Header_BackColor1 = StrategyBackTestingAdvanceFormatControl.Header_BackColor1.Color;
                Properties.Header_BackColor2 = StrategyBackTestingAdvanceFormatControl.Header_BackColor2.Color;
                Properties.Header_ForeColor = StrategyBackTestingAdvanceFormatControl.Header_ForeColor.Color;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #region Apply Buttons
        private void btnRestoreToDefault_Click(object sender, EventArgs e)
        {
            // The action is logged before the confirmation, so the log records every click,
            // including one answered No.
            ServerLogger.Instance.LogAction(ServerLogMessageType.BackTest_TopStrategiesControl_StrategyWatch_TileSetting_RestoreToDefault, "", "");

            try
            {
                // Only a Yes answer counts. The owning form, found through FindForm, is passed as
                // the message box owner.
                bool IsYesClicked = MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(ArabizingFormText("Are you sure, you want to restore to default ?", 0), "", ArabizingFormText("", 62)), FindForm(), false) == DialogResult.Yes;

                if (IsYesClicked)
                {
                    // The defaults come from this new instance. Only the editors are updated, so
                    // the stored Properties object keeps its old values until GetProperties() is
                    // called.
                    clsBackTesting_Screen_StrategyWatch_Properties properties = new clsBackTesting_Screen_StrategyWatch_Properties();
                    SetProperties(properties);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the hosted child control is disposed
            // through base.Dispose as a member of Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(506, 532);
        }
        #endregion

    }
}
