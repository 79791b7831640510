using System;

using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Common;
using Common.ServerLogger;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;

using FenvoVo;

namespace TickerChartLive.Views.Controls.Filter
{
    public class ConditionLabelControl : UserControl
    {
        #region Events

        public delegate void onConditionCloseEventHandler(Object sender, EventArgs e);
        public event onConditionCloseEventHandler onConditionClose;

        public delegate void onConditionDoubleClickEventHandler(Object sender, EventArgs e);
        public event onConditionDoubleClickEventHandler onConditionDoubleClick;

        public delegate void onConditionMouseDownEventHandler(Object sender, MouseEventArgs e);
        public event onConditionMouseDownEventHandler onConditionMouseDown;

        public delegate void onConditionMouseMoveEventHandler(Object sender, MouseEventArgs e);
        public event onConditionMouseMoveEventHandler onConditionMouseMove;

        #endregion //Events

        #region Fields

        // Required designer variable.
        private System.ComponentModel.Container components = null;

        private Color conditionOperandForeColor;
        private Color conditionOperatorForeColor;
        private Color selectedTextForeColor;
        private FontMapper watchListFont;

        private Dictionary<String, String> availableFields;

        private Color defaultControl;

        internal Button btnClose;
        // The remove button, as the filter dialog names it.
        internal System.Windows.Forms.Button pnlRemoveCondition
        {
            get { return btnClose; }
        }

        internal System.Windows.Forms.Label lblConditionString;

        #endregion //Fields

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion //Dispose

        #region Initialize Components

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ConditionLabelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size(80, 30);
            this.Name = "ConditionLabelControl";
            this.Size = new System.Drawing.Size(80, 30);
            this.ResumeLayout(false);
        }

        #endregion //Initialize Components

        #region Constructors

        public ConditionLabelControl()
        {
            this.conditionOperandForeColor = ObtaRia.Main.CurrentTheme.CustomColumn_Condition_Operand_FontColor;
            this.conditionOperatorForeColor = ObtaRia.Main.CurrentTheme.CustomColumn_Condition_Operator_FontColor;
            this.selectedTextForeColor = ObtaRia.Main.CurrentTheme.CustomColumn_Condition_Operand_FontColor;
            this.watchListFont = ObtaRia.Main.CurrentTheme.NormalFont;

            this.defaultControl = SystemColors.Control;

            try
            {
                this.InitializeComponent();
                this.InitDesigner();

                // Close btn must be invisible.
                this.btnClose.Visible = false;

                this.lblConditionString.Font = this.watchListFont.Font;

                // Read Fields.
                this.FillAvailableFields();
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }

        }

        private void InitDesigner()
        {
            try
            {
                this.lblConditionString = new System.Windows.Forms.Label();
                this.lblConditionString.MouseDoubleClick +=
                    new System.Windows.Forms.MouseEventHandler(this.lblConditionString_MouseDoubleClick);
                this.lblConditionString.MouseDown +=
                    new System.Windows.Forms.MouseEventHandler(this.lblConditionString_MouseDown);
                this.lblConditionString.MouseEnter +=
                    new System.EventHandler(this.lblConditionString_MouseEnter);
                this.lblConditionString.MouseLeave +=
                    new System.EventHandler(this.lblConditionString_MouseLeave);
                this.lblConditionString.MouseMove +=
                    new System.Windows.Forms.MouseEventHandler(this.lblConditionString_MouseMove);
                this.lblConditionString.Paint +=
                    new System.Windows.Forms.PaintEventHandler(this.lblConditionString_Paint);

                this.btnClose = new System.Windows.Forms.Button();
                this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
                this.btnClose.MouseEnter += new System.EventHandler(this.lblConditionString_MouseEnter); // must be handled
                this.btnClose.MouseLeave += new System.EventHandler(this.lblConditionString_MouseLeave); // must be handled

                this.SuspendLayout();

                // 
                // lblContent
                // 
                this.lblConditionString.Dock = System.Windows.Forms.DockStyle.Fill;
                this.lblConditionString.Location = new System.Drawing.Point(0, 0);
                this.lblConditionString.Name = "lblContent";
                this.lblConditionString.Size = new System.Drawing.Size(80, 30);
                this.lblConditionString.TabIndex = 1;
                this.lblConditionString.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                // 
                // btnClose
                // 
                this.btnClose.BackColor = System.Drawing.Color.Transparent;
                this.btnClose.FlatAppearance.BorderSize = 0;
                this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnClose.Font = new System.Drawing.Font("Arial", 8F);
                this.btnClose.Location = new System.Drawing.Point(0, 0);
                this.btnClose.Name = "btnClose";

                this.btnClose.Size = new System.Drawing.Size(16, 15);

                this.btnClose.TabIndex = 0;
                this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
                this.btnClose.UseVisualStyleBackColor = false;

                this.Controls.Add(this.btnClose);
                this.Controls.Add(this.lblConditionString);

                this.ResumeLayout(false);
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        #endregion //Constructors

        #region Getters and Setters

        public String SelectedText
        {
            get
            {
                return ConversionUtils.ToString(this.lblConditionString.Tag);
            }
            set
            {
                this.lblConditionString.Tag = value;
                this.Refresh();
            }
        }

        public Color ControlBackColor
        {
            get
            {
                return this.lblConditionString.BackColor;
            }
            set
            {
                this.lblConditionString.BackColor = value;
                this.btnClose.BackColor = value;
            }
        }

        public void ResetControlBackColor()
        {
            try
            {
                this.lblConditionString.BackColor = this.defaultControl;
                this.btnClose.BackColor = this.defaultControl;
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Read Fields.
        /// </summary>
        private void FillAvailableFields()
        {
            try
            {
                this.availableFields = new Dictionary<String, String>();

                AvailableColumnInfo[] availableColumns = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.MarketWatch, AvailableColumnCategory.CUSTOM);

                this.availableFields.Clear();
                foreach (AvailableColumnInfo customInfo in availableColumns)
                {
                    if (customInfo.Width != 0)
                    {
                        this.availableFields.Add(customInfo.Name, customInfo.Caption);
                    }
                }

                this.availableFields.Add("&&", TcTextTranslation.ArabizingFormText("And", 20));
                this.availableFields.Add("||", TcTextTranslation.ArabizingFormText("Or", 21));

                this.availableFields.Add(">", TcTextTranslation.ArabizingFormText("Greater Than", 22));
                this.availableFields.Add(">=", TcTextTranslation.ArabizingFormText("Greater Than or Equal To", 23));
                this.availableFields.Add("=", TcTextTranslation.ArabizingFormText("Equal To", 8));
                this.availableFields.Add("<>", TcTextTranslation.ArabizingFormText("Not Equal To", 9));
                this.availableFields.Add("<", TcTextTranslation.ArabizingFormText("Less Than", 10));
                this.availableFields.Add("<=", TcTextTranslation.ArabizingFormText("Less Than or Equal To", 11));

                this.availableFields.Add("Like", TcTextTranslation.ArabizingFormText("Contains", 12));
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        #endregion //Methods

        #region Event Handlers

        private void btnClose_Click(System.Object sender, System.EventArgs e)
        {
            if (onConditionClose != null)
            {
                onConditionClose.Invoke(this, e);
            }
        }

        private void lblConditionString_MouseDoubleClick(System.Object sender, System.EventArgs e)
        {
            if (onConditionDoubleClick != null)
            {
                onConditionDoubleClick.Invoke(this, e);
            }
        }

        private void lblConditionString_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (onConditionMouseDown != null)
            {
                onConditionMouseDown.Invoke(this, e);
            }
        }

        private void lblConditionString_MouseEnter(System.Object sender, System.EventArgs e)
        {
            this.btnClose.Visible = true;
        }

        private void lblConditionString_MouseLeave(System.Object sender, System.EventArgs e)
        {
            try
            {
                Point mousePosition = this.PointToClient(Control.MousePosition);

                Rectangle clientRect = this.ClientRectangle;
                // Must not hide it if the mouse inside the form.
                if (false == clientRect.Contains(mousePosition))
                {
                    this.btnClose.Visible = false;
                }
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        private void lblConditionString_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (onConditionMouseMove != null)
            {
                onConditionMouseMove.Invoke(this, e);
            }
        }

        private void lblConditionString_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                String displayedText = ConversionUtils.ToString(this.lblConditionString.Tag);

                if (String.IsNullOrEmpty(displayedText))
                {
                    return;
                }

                String[] displayedTextFields = displayedText.Split('|');

                ///// Translate fields. /////
                // And, Or.
                if (this.availableFields.ContainsKey(displayedTextFields[0]))
                {
                    displayedTextFields[0] = this.availableFields[displayedTextFields[0]];
                }

                // Condition operators.
                if (this.availableFields.ContainsKey(displayedTextFields[1]))
                {
                    displayedTextFields[1] = this.availableFields[displayedTextFields[1]];
                }

                // Compare to; it might contain a Column or a value.
                if (this.availableFields.ContainsKey(displayedTextFields[2]))
                {
                    displayedTextFields[2] = this.availableFields[displayedTextFields[2]];
                }

                if (ConversionUtils.IsNumeric(displayedTextFields[2]))
                {
                    displayedTextFields[2] = ConversionUtils.ToString(ConversionUtils.ToDouble(displayedTextFields[2]));
                }

                SizeF andOrStringSize = TextUtils.MeasureString(e.Graphics, displayedTextFields[0], this.lblConditionString.Font);
                int andOrWidth = (int)andOrStringSize.Width;

                SizeF condOpStringSize = TextUtils.MeasureString(e.Graphics, displayedTextFields[1], this.lblConditionString.Font);
                int condOpWidth = (int)condOpStringSize.Width;

                SizeF compareToStringSize = TextUtils.MeasureString(e.Graphics, displayedTextFields[2], this.lblConditionString.Font);
                int compareToWidth = (int)compareToStringSize.Width;

                int labelTotalWidth = (int)(andOrStringSize.Width + condOpStringSize.Width + compareToStringSize.Width + 30);

                Rectangle clientRectangle = this.ClientRectangle;

                this.Size = new Size(labelTotalWidth, clientRectangle.Height);

                Size labelSize = this.lblConditionString.Size;
                int textYCoordinate = (int)((labelSize.Height - andOrStringSize.Height) / 2);

                // Show the text from the end to the start.
                StringFormat format = null;

                if (GlobalFlags.IsArabic)
                { format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GENERIC, StringAlignment.Near, StringAlignment.Near, StringFormatFlags.DirectionRightToLeft); }
                else
                { format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GENERIC, StringAlignment.Near, StringAlignment.Near); }

                String text1Str = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, displayedTextFields[0]);
                String text3Str = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, displayedTextFields[2]);

                if (GlobalFlags.IsArabic)
                {
                    Rectangle displayRect = this.lblConditionString.DisplayRectangle;

                    int text1Left = displayRect.Width - 10;

                    using (SolidBrush andOrBrush = new SolidBrush(this.selectedTextForeColor))
                    {
                        TextUtils.DrawString(
                            e.Graphics,
                            text1Str,
                            this.lblConditionString.Font,
                            andOrBrush,
                            new Rectangle((int)(text1Left - andOrStringSize.Width), textYCoordinate, andOrWidth + 1, (int)andOrStringSize.Height),
                            format,
                            false);
                    }
                    text1Left = text1Left - andOrWidth;

                    using (SolidBrush condOpBrush = new SolidBrush(this.conditionOperatorForeColor))
                    {
                        TextUtils.DrawString(
                            e.Graphics,
                            displayedTextFields[1],
                            this.lblConditionString.Font,
                            condOpBrush,
                            new Rectangle((int)(text1Left - condOpStringSize.Width), textYCoordinate, condOpWidth + 1, (int)condOpStringSize.Height),
                            format,
                            false);
                    }
                    text1Left = text1Left - condOpWidth;

                    using (SolidBrush colBrush = new SolidBrush(this.conditionOperandForeColor))
                    {
                        TextUtils.DrawString(
                            e.Graphics,
                            text3Str,
                            this.lblConditionString.Font,
                            colBrush,
                            new Rectangle((int)(text1Left - compareToStringSize.Width), textYCoordinate, compareToWidth + 1, (int)compareToStringSize.Height),
                            format,
                            false);
                    }
                }
                else
                {
                    int start = 15;

                    using (SolidBrush andOrBrush = new SolidBrush(this.selectedTextForeColor))
                    {
                        TextUtils.DrawString(
                            e.Graphics,
                            text1Str,
                            this.lblConditionString.Font,
                            andOrBrush,
                            new Rectangle(start, textYCoordinate, andOrWidth + 1, (int)andOrStringSize.Height),
                            format,
                            false);
                    }
                    start = start + andOrWidth;

                    using (SolidBrush condOpBrush = new SolidBrush(this.conditionOperatorForeColor))
                    {
                        TextUtils.DrawString(
                            e.Graphics,
                            displayedTextFields[1],
                            this.lblConditionString.Font,
                            condOpBrush,
                            new Rectangle(start, textYCoordinate, condOpWidth + 1, (int)condOpStringSize.Height),
                            format,
                            false);
                    }
                    start = start + condOpWidth;

                    using (SolidBrush colBrush = new SolidBrush(this.conditionOperandForeColor))
                    {
                        TextUtils.DrawString(
                            e.Graphics,
                            text3Str,
                            this.lblConditionString.Font,
                            colBrush,
                            new Rectangle(start, textYCoordinate, compareToWidth + 1, (int)compareToStringSize.Height),
                            format,
                            false);
                    }
                }
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        #endregion //Event Handlers

    }
}
