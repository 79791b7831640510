/*
 * Builds a settings panel for the big trades grid with one check box that turns price text
 * background coloring on or off, and moves that flag between the panel and a
 * clsBigTradesProperties object. The constructor creates and positions the check box, translates
 * its caption, starts it unchecked and mirrors its position for Arabic. SetProperties then loads
 * the stored flag into the check box, and GetProperties writes it back, logging a user action when
 * the value changed. Every step except setControlsProperties catches exceptions and sends them to
 * ServerLogger instead of rethrowing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.ServerLogger;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using FenvoVo.CustomControls;

namespace TickerChartLive.Views.Controls.BigTrades
{
    public class BigTradesGrid_AdvanceFormatControl : UserControl
    {

        private clsBigTradesProperties _propBigTrades;
        internal FenvoVo.CustomControls.CustomCheckBox _CheckBox_PriceTextbackground;
        private System.ComponentModel.Container _Container;



        /// <summary>
        /// Right-to-left is set before the child control is created. The properties object is
        /// stored only after InitDesigner, so no earlier step may read _propBigTrades. The check
        /// box starts unchecked, and callers must call SetProperties to show the stored value.
        /// </summary>
        public BigTradesGrid_AdvanceFormatControl(clsBigTradesProperties Properties)
        {
            AutoScaleMode = AutoScaleMode.None;
            SetControlsDirection();
            InitializeComponent();
            InitDesigner();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            _propBigTrades = Properties;
            SetControlsText();
            setControlsProperties();
            UpdateLayout();


        }
        /// <summary>
        /// The check box is built here in code, not in InitializeComponent. If construction throws,
        /// the error is only logged and the field may stay null, so later calls then fail inside
        /// their own try blocks.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                _CheckBox_PriceTextbackground = new FenvoVo.CustomControls.CustomCheckBox();
                SuspendLayout();
                // 
                // _CheckBox_PriceTextbackground
                // 
                _CheckBox_PriceTextbackground.BackColor = Color.Transparent;
                _CheckBox_PriceTextbackground.Location = new Point(27, 20);
                _CheckBox_PriceTextbackground.Name = "_CheckBox_PriceTextbackground";
                _CheckBox_PriceTextbackground.Size = new Size(230, 27);
                _CheckBox_PriceTextbackground.TabIndex = 20;
                _CheckBox_PriceTextbackground.Text = "Color Price Text Background";
                _CheckBox_PriceTextbackground.UseVisualStyleBackColor = false;
                _CheckBox_PriceTextbackground.NonResizableFont = true;

                Controls.Add(_CheckBox_PriceTextbackground);
                ResumeLayout(false);
                PerformLayout();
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
                if (Common.GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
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
                _CheckBox_PriceTextbackground.Text = TcTextTranslation.ArabizingFormText("Color Price Text Background", 2);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        private void setControlsProperties()
        {
            _CheckBox_PriceTextbackground.Checked = false;
        }
        /// <summary>
        /// Mirrors the check box horizontally for Arabic using new X = Width - box width - old X.
        /// With the 506-pixel width set in InitializeComponent, X 27 and width 230 give 506 - 230 -
        /// 27 = 249, so the box ends 27 pixels from the right edge, just as it started 27 from the
        /// left.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    _CheckBox_PriceTextbackground.Location = new System.Drawing.Point(this.Width - _CheckBox_PriceTextbackground.Size.Width - _CheckBox_PriceTextbackground.Location.X, _CheckBox_PriceTextbackground.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        public void SetProperties()
        {
            SetProperties(_propBigTrades);
        }
        private void SetProperties(clsBigTradesProperties properties)
        {
            try
            {
                _CheckBox_PriceTextbackground.Checked = properties.PriceBackgroundColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// TrackSelection has to run before the assignment, because it compares the check box with
        /// the value still stored. After the write the two would match and no action would be
        /// logged.
        /// </summary>
        public void GetProperties()
        {
            try
            {
                TrackSelection();
                _propBigTrades.PriceBackgroundColor = _CheckBox_PriceTextbackground.Checked;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Logs one action only when the check box differs from the stored flag, choosing the
        /// checked or unchecked message type by the new state. An unchanged value logs nothing.
        /// </summary>
        private void TrackSelection()
        {
            if (_CheckBox_PriceTextbackground.Checked != _propBigTrades.PriceBackgroundColor)
            {
                if (_CheckBox_PriceTextbackground.Checked)
                {
                    ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.BigTradesColorPriceBackgroundChecked);
                }
                else
                {
                    ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.BigTradesColorPriceBackgroundUnchecked);
                }
            }
        }

        // UserControl overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && _Container is object)
                {
                    _Container.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // BigTradesGrid_AdvanceFormatControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "BigTradesGrid_AdvanceFormatControl";
            Size = new System.Drawing.Size(506, 532);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
