/*
 * A UserControl that hosts a StrategyBackTestingAdvanceFormatControl and moves grid format
 * settings (row mode, row height and three header colours) between it and a
 * clsBackTesting_Screen_Companies_Properties object passed to the constructor. SetProperties()
 * copies the stored values into the editors, and GetProperties writes the editors back into that
 * same object. The restore button fills the editors from a freshly constructed properties object
 * after a yes/no prompt, leaving the stored object unchanged until GetProperties runs. Every step
 * catches exceptions and logs them through ServerLogger rather than passing them on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common.ServerLogger;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.BackTesting
{
    public class StrategyBackTestingCompaniesGridAdvanceFormatControl : UserControl
    {

        /// <summary>
        /// The caller's object; GetProperties writes into it, so the caller sees the edited values
        /// without a return value.
        /// </summary>
        private clsBackTesting_Screen_Companies_Properties _properties;

        internal StrategyBackTestingAdvanceFormatControl AdvanceFormatControl;
        private IContainer components;



        #region Constructor

        public StrategyBackTestingCompaniesGridAdvanceFormatControl(clsBackTesting_Screen_Companies_Properties Properties)
        {
            // InitializeComponent runs after this line and assigns AutoScaleMode.Font.
            AutoScaleMode = AutoScaleMode.None;
            // RightToLeft is set before the child editor is added, for Arabic only.
            SetControlsDirection();

            InitializeComponent();
            InitDesigner();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            // The editors are not filled here; they show their own values until SetProperties() is
            // called.
            _properties = Properties;

            // Runs after InitDesigner so the hosted editor already exists to be repositioned.
            UpdateLayout();

        }

        #endregion

        #region Methods

        private void InitDesigner()
        {
            try
            {

                // The historical capital item and its label are hidden on this control.
                AdvanceFormatControl = new StrategyBackTestingAdvanceFormatControl();
                AdvanceFormatControl.btnRestoreToDefault.Click += new EventHandler(btnRestoreToDefault_Click);
                AdvanceFormatControl.HistoricalCapitalItem.Visible = false;
                AdvanceFormatControl.lblHistoricalCapital.Visible = false;

                // Layout is suspended while the child is added and then performed once.
                SuspendLayout();

                Controls.Add(AdvanceFormatControl);

                ResumeLayout(false);
                PerformLayout();

            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        private void SetControlsDirection()
        {
            try
            {
                if (!Common.GlobalFlags.IsArabic)
                    return;
                RightToLeft = RightToLeft.Yes;

            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        private void UpdateLayout()
        {
            try
            {

                if (Common.GlobalFlags.IsArabic)
                {
                    foreach (Control control in Controls)
                    {
                        // Mirrors the horizontal position for Arabic; for a width of 506, a child
                        // 400 wide at X 10 moves to 506 - 400 - 10 = 96, and a right anchor keeps
                        // it there on resize.
                        control.Location = new Point(Width - control.Size.Width - control.Location.X, control.Location.Y);
                        control.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    }
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Public entry point that loads the stored properties into the editors.
        /// </summary>
        public void SetProperties()
        {
            SetProperties(_properties);
        }

        private void SetProperties(clsBackTesting_Screen_Companies_Properties properties)
        {
            try
            {
                // RowMode false maps to index 0 and true to index 1; GetProperties reverses this,
                // so any index other than 1, including no selection, reads back as false.
                AdvanceFormatControl.RowModeComboBox.SelectedIndex = properties.RowMode == false ? 0 : 1;
                AdvanceFormatControl.RowHeightNud.NumValue = properties.RowHeight;
                AdvanceFormatControl.SetButtonColor.Color = properties.Header_BackColor1;
                AdvanceFormatControl.ColorPickerSetButtonColor.Color = properties.Header_BackColor2;
                AdvanceFormatControl.SetTextColor.Color = properties.Header_ForeColor;
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        public void GetProperties()
        {
            try
            {
                _properties.RowMode = AdvanceFormatControl.RowModeComboBox.SelectedIndex == 1;
                // NumValue is cast to int, dropping any fractional part.
                _properties.RowHeight = (int)AdvanceFormatControl.RowHeightNud.NumValue;
                _properties.Header_BackColor1 = AdvanceFormatControl.SetButtonColor.Color;
                _properties.Header_BackColor2 = AdvanceFormatControl.ColorPickerSetButtonColor.Color;
                _properties.Header_ForeColor = AdvanceFormatControl.SetTextColor.Color;

            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        #endregion

        #region Event Handlers
        private void btnRestoreToDefault_Click(object sender, EventArgs e)
        {
            // An OpenScreen action is logged with empty texts before the prompt is shown.
            ServerLogger.Instance.LogAction(ServerLogMessageType.OpenScreen, string.Empty, string.Empty);

            try
            {
                // Only a Yes answer resets; a new default properties object refills the editors,
                // while _properties stays as it was until GetProperties is called.
                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(TcTextTranslation.g_DefaultIcon, 0), "", TcTextTranslation.ArabizingFormText(TcTextTranslation.g_Yes, 62)), this.FindForm(), false) == DialogResult.Yes)
                {
                    clsBackTesting_Screen_Companies_Properties properties = new clsBackTesting_Screen_Companies_Properties();
                    SetProperties(properties);
                }

            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container when disposing, then defers to UserControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(506, 532);
        }
        #endregion

    }
}
