/*
 * A WinForms control that keeps a vertical list of single-condition editor rows for a custom
 * indicator's conditional formatting. The constructor builds the group box, label captions and
 * separator in code, mirrors them for Arabic, then appends a first row by calling the Add button
 * handler directly. Rows sit in a panel at 40-pixel steps. Adding a row grows the panel and moves
 * the Add button below it. Deleting a row shifts the later rows up and moves the button up 40
 * pixels. The Add handler enforces a per-series maximum and refuses a new row until the last one
 * returns data.
 */
using System;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.ConditionalFormatting
{
    public class CustomIndicatorConditionalFormattingControl : UserControl
    {
        private CustomIndicatorFormatInfo _formatInfo;

        internal CustomGroupBox grpBoxConditionFormat;
        internal CustomLabel lblFormatCondition;
        internal CustomLabel lblFormatType;
        internal CustomPanel stPanelFormatConditions;
        internal CustomButton btnAddCondition;
        internal CustomHorizentalSeparator chartAreaElementSeparator;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Plain get and set over _formatInfo with no validation or side effects on the rows.
        /// </summary>
        public CustomIndicatorFormatInfo FormatInfo
        {
            get
            {
                return _formatInfo;
            }

            set
            {
                _formatInfo = value;
            }
        }

        public CustomIndicatorConditionalFormattingControl()
        {
            // InitDesigner must come first because it creates the labels and button that
            // SetControlsText fills. UpdateLayout mirrors only the group box's direct children, so
            // it runs before the first row is added; AddCondition mirrors rows itself. The handler
            // ignores its arguments, so passing nulls is fine.
            InitializeComponent();
            InitDesigner();
            SetControlsText();
            this.UpdateLayout();
            this.BtnAddCondition_Click(null, null);
        }

        /// <summary>
        /// Positions chain from earlier controls. The separator reads lblFormatType.Bottom (20 + 18
        /// = 38) and is placed at y 48, so the panel starts at y 50.
        /// </summary>
        private void InitDesigner()
        {
            this.grpBoxConditionFormat = new CustomGroupBox();
            this.chartAreaElementSeparator = new CustomHorizentalSeparator();
            this.lblFormatCondition = new CustomLabel();
            this.lblFormatType = new CustomLabel();
            this.btnAddCondition = new CustomButton();
            this.btnAddCondition.Click += new EventHandler(this.BtnAddCondition_Click);
            this.stPanelFormatConditions = new CustomPanel();
            this.grpBoxConditionFormat.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxConditionFormat.FlatStyle = FlatStyle.Flat;
            this.grpBoxConditionFormat.Location = new System.Drawing.Point(0, 0);
            this.grpBoxConditionFormat.Size = new System.Drawing.Size(710, 533);
            this.grpBoxConditionFormat.TabStop = false;

            this.lblFormatCondition.AutoSize = true;
            this.lblFormatCondition.BackColor = System.Drawing.Color.Transparent;
            this.lblFormatCondition.Location = new System.Drawing.Point(10, 20);
            this.lblFormatCondition.Size = new System.Drawing.Size(104, 18);
            this.lblFormatCondition.TabStop = false;
            this.lblFormatCondition.NonResizableFont = true;

            this.lblFormatType.AutoSize = true;
            this.lblFormatType.BackColor = System.Drawing.Color.Transparent;
            this.lblFormatType.Location = new System.Drawing.Point(315, 20);
            this.lblFormatType.Size = new System.Drawing.Size(104, 18);
            this.lblFormatType.NonResizableFont = true;
            this.lblFormatType.TabStop = false;

            this.chartAreaElementSeparator.Location = new System.Drawing.Point(10, this.lblFormatType.Bottom + 10);
            this.chartAreaElementSeparator.Size = new System.Drawing.Size(690, 2);
            this.chartAreaElementSeparator.BackColor = System.Drawing.Color.Black;

            this.stPanelFormatConditions.Location = new System.Drawing.Point(10, this.chartAreaElementSeparator.Bottom);
            this.stPanelFormatConditions.Margin = new Padding(4, 5, 4, 5);
            this.stPanelFormatConditions.Size = new System.Drawing.Size(690, 40);

            // This y of 117 is provisional. The first AddCondition moves the button to 50 + 40 +
            // 10 = 100.
            this.btnAddCondition.Location = new System.Drawing.Point(600, 117);
            this.btnAddCondition.Size = new System.Drawing.Size(100, 22);
            this.btnAddCondition.NonResizableFont = true;
            this.grpBoxConditionFormat.Controls.Add(this.lblFormatCondition);
            this.grpBoxConditionFormat.Controls.Add(this.lblFormatType);
            this.grpBoxConditionFormat.Controls.Add(this.btnAddCondition);
            this.grpBoxConditionFormat.Controls.Add(this.stPanelFormatConditions);
            this.grpBoxConditionFormat.Controls.Add(this.chartAreaElementSeparator);

            Controls.Add(this.grpBoxConditionFormat);

            this.grpBoxConditionFormat.ResumeLayout(false);
            this.grpBoxConditionFormat.PerformLayout();
            this.ResumeLayout(false);
        }

        private void SetControlsText()
        {
            this.lblFormatCondition.Text = TcTextTranslation.ArabizingFormText("Format Condition", 4);
            this.lblFormatType.Text = TcTextTranslation.ArabizingFormText("Format Type", 5);
            this.btnAddCondition.Text = TcTextTranslation.ArabizingFormText("Add Condition", 6);
        }

        /// <summary>
        /// Non-Arabic layouts return untouched. Otherwise each child's X becomes boxWidth - X -
        /// width; for example, the 100-wide button at x 600 in the 710-wide box moves to x 10.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            foreach (Control control in this.grpBoxConditionFormat.Controls)
            {
                control.Location = new System.Drawing.Point(this.grpBoxConditionFormat.Width - control.Location.X - control.Width,
                    control.Location.Y);
            }
        }

        /// <summary>
        /// The row's index is the current row count. The panel grows to (count+1)*40 and the row
        /// goes to y count*40, so with two rows present the third lands at y 80, the panel becomes
        /// 120 tall and the button moves to 50 + 120 + 10 = 180. This public method does not check
        /// the maximum count; only the click handler does.
        /// </summary>
        public void AddCondition(CustomIndicatorSingleConditionControl ctrlSingleCondition)
        {
            int conditionIndex = stPanelFormatConditions.Controls.Count;
            stPanelFormatConditions.Size = new System.Drawing.Size(stPanelFormatConditions.Width, (conditionIndex + 1) * 40);
            this.btnAddCondition.Location = new System.Drawing.Point(this.btnAddCondition.Location.X, this.stPanelFormatConditions.Location.Y + stPanelFormatConditions.Height + 10);

            int yLocation = conditionIndex * 40;

            ctrlSingleCondition.DeleteConditionRequested += CntrlConditionFormat_DeleteConditionRequested;
            ctrlSingleCondition.Location = new System.Drawing.Point(0, yLocation);
            if (GlobalFlags.IsArabic)
            {
                // Right-aligns the row inside the panel using the same width-minus-offset
                // mirroring as UpdateLayout.
                ctrlSingleCondition.Location = new System.Drawing.Point(this.stPanelFormatConditions.Width - ctrlSingleCondition.Size.Width - ctrlSingleCondition.Location.X, ctrlSingleCondition.Location.Y);
            }
            stPanelFormatConditions.Controls.Add(ctrlSingleCondition);
        }

        /// <summary>
        /// Removes and disposes the row that raised the event, slides each later row up by the
        /// removed row's height, and moves the Add button up a fixed 40. Any exception is logged,
        /// and endUpdate in finally always resumes drawing of the panel.
        /// </summary>
        private void CntrlConditionFormat_DeleteConditionRequested(object sender)
        {
            try
            {
                DrawingUtils.beginUpdate(stPanelFormatConditions);

                // If sender is not in the panel, IndexOf gives -1, the indexer then throws, and
                // the catch below logs it.
                int selectedControlIndex = this.stPanelFormatConditions.Controls.IndexOf((CustomIndicatorSingleConditionControl) sender);
                Control selectedControl = this.stPanelFormatConditions.Controls[selectedControlIndex];
                this.stPanelFormatConditions.Controls.Remove(selectedControl);
                selectedControl.Dispose();

                // The loop starts at the removed index because later rows have already moved down
                // one slot in the collection. It relies on collection order matching vertical
                // order, which AddCondition keeps by always appending.
                for (int i = selectedControlIndex; i < this.stPanelFormatConditions.Controls.Count; i++)
                {
                    this.stPanelFormatConditions.Controls[i].Location = new System.Drawing.Point(this.stPanelFormatConditions.Controls[i].Location.X, this.stPanelFormatConditions.Controls[i].Location.Y - selectedControl.Height);
                }

                this.stPanelFormatConditions.Invalidate();

                this.btnAddCondition.Location = new System.Drawing.Point(this.btnAddCondition.Location.X, this.btnAddCondition.Location.Y - 40);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                DrawingUtils.endUpdate(stPanelFormatConditions);
            }
        }

        private void BtnAddCondition_Click(object sender, EventArgs e)
        {
            // Because the limit test uses equality, a count that reaches the maximum blocks
            // further rows and shows a translated error with the limit filled in.
            int conditionIndex = stPanelFormatConditions.Controls.Count;
            if (conditionIndex == ZenraNixFormulasOperation.Instance.MaxAllowedConditionFormatsCountPerSeries)
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), string.Empty,
                string.Format(TcTextTranslation.ArabizingFormText("Cannot add more that {0} conditions", 17),
                    ZenraNixFormulasOperation.Instance.MaxAllowedConditionFormatsCountPerSeries)), this.ParentForm, false);
                return;
            }

            // A previous row whose GetData returns null counts as unsaved, so only the last row is
            // checked before another is appended.
            if (conditionIndex > 0 && ((CustomIndicatorSingleConditionControl)stPanelFormatConditions.Controls[conditionIndex - 1]).GetData() == null)
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), string.Empty,
                    TcTextTranslation.ArabizingFormText("Save Condition before", 15)), this.ParentForm, false);
                return;
            }
            CustomIndicatorSingleConditionControl ctrlSingleCondition = new CustomIndicatorSingleConditionControl();
            // A new row inherits the back color, fore color and combo selection of the row above,
            // so repeated additions start from the last choices.
            if (conditionIndex > 0)
            {
                ctrlSingleCondition.FormatBackColor = ((CustomIndicatorSingleConditionControl)stPanelFormatConditions.Controls[conditionIndex - 1]).FormatBackColor;
                ctrlSingleCondition.FormatForeColor = ((CustomIndicatorSingleConditionControl)stPanelFormatConditions.Controls[conditionIndex - 1]).FormatForeColor;
                ctrlSingleCondition.PreComboBoxSelectedIndex = ((CustomIndicatorSingleConditionControl)stPanelFormatConditions.Controls[conditionIndex - 1]).PreComboBoxSelectedIndex;
            }

            AddCondition(ctrlSingleCondition);
        }

        /// <summary>
        /// Disposes the components container; the child controls are disposed through the base
        /// UserControl.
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
        /// Sets the control to 720x533 with font-based autoscaling, slightly wider than the
        /// 710-wide group box that fills it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(720, 533);
        }
    }
}
