/*
 * Builds a small settings panel with one label and one combo box that lets the user pick a level
 * for a clsMarketReportProperties object. The constructor runs the setup steps in a fixed order:
 * create the controls, set text direction and text, fill the combo box, mirror positions for
 * Arabic, and then select the item matching the stored Level. ReloadProperties copies Level into
 * the combo box selection, and GetProperties copies the selection back into Level. Each method
 * catches its own exceptions and logs them, so a failing step does not stop the steps after it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.MarketReports
{
    public partial class MarketReportsGeneralSettingsControl
    {
        #region Private Members

        /// <summary>
        /// Holds the object passed to the constructor. ReloadProperties reads its Level and
        /// GetProperties writes it.
        /// </summary>
        private clsMarketReportProperties m_Properties;


        #endregion

        #region Constructor and initialize
        public MarketReportsGeneralSettingsControl(TickerChartLive_Properties.clsMarketReportProperties Properties)
        {
            try
            {
                // Setting this before InitializeComponent keeps the fixed pixel coordinates from
                // InitDesigner from being rescaled, and UpdateLayout relies on those exact
                // coordinates.
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
                InitializeComponent();
                InitDesigner();
                // These three styles together give standard double-buffered painting, which
                // reduces flicker.
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.UserPaint, true);
                // This must be assigned before ReloadProperties runs. If Properties is null,
                // reading Level there throws, and the error is logged and nothing is selected
                // beyond the default.
                m_Properties = Properties;
                SetControlsDirection();
                SetControlsText();
                setControlsProperties();
                UpdateLayout();
                ReloadProperties();
            }
            catch (Exception exp)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exp, new object[0]);
            }

        }

        /// <summary>
        /// Creates and places the two child controls by hand. SuspendLayout and ResumeLayout group
        /// the changes so that layout runs once, in PerformLayout.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                this.CustomLabel1 = new FenvoVo.CustomControls.CustomLabel();
                this.CustomComboBox1 = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
                this.SuspendLayout();
                //
                //CustomLabel1
                //
                this.CustomLabel1.AutoSize = true;
                this.CustomLabel1.BackColor = Color.Transparent;
                this.CustomLabel1.Location = new Point(20, 20);
                this.CustomLabel1.Name = (("\u0006\0\0\0\u0001\0" + "\0\a" + "\0" + "" + "\0"));
                this.CustomLabel1.Size = new Size(41, 18);
                this.CustomLabel1.TabIndex = 0;
                this.CustomLabel1.Text = (("\u0006\0\0\0\u0001\0" + "\0\a" + "\0" + "" + "\0"));
                this.CustomLabel1.NonResizableFont = true;
                //
                //CustomComboBox1
                //
                this.CustomComboBox1.BackColor = Color.Transparent;
                this.CustomComboBox1.Location = new Point(93, 17);
                this.CustomComboBox1.Name = (("\u0006" + "\0" + "\0" + "\a" + "\u0002" + "\0"));
                this.CustomComboBox1.SelectedIndex = -1;
                this.CustomComboBox1.SelectedItem = null;
                this.CustomComboBox1.Size = new Size(136, 23);
                this.CustomComboBox1.TabIndex = 1;
                this.CustomComboBox1.Text = (("\0" + "\0" + "\u0006" + "" + "\u0003" + "\0"));
                this.CustomComboBox1.NonResizableFont = true;
                //
                //MarketReportsGeneralSettingsControl
                //
                Controls.Add(this.CustomComboBox1);
                Controls.Add(this.CustomLabel1);
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception exp)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exp, new object[0]);
            }

        }

        #endregion

        #region SetControlsDirection
        private void SetControlsDirection()
        {
            try
            {
                // Only the Arabic case changes anything here, and the controls keep their default
                // direction otherwise.
                if (Common.GlobalFlags.IsArabic)
                {
                    CustomLabel1.RightToLeft = RightToLeft.Yes;
                    CustomComboBox1.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception exp)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exp, new object[0]);
            }
        }

        #endregion

        #region SetControlsText

        private void SetControlsText()
        {
            try
            {
                CustomLabel1.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("MR#חכח" + (char)201 + (char)6 + "˜K#" + (char)2, 3);
            }
            catch (Exception exp)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exp, new object[0]);
            }
        }

        #endregion

        #region setControlsProperties

        private void setControlsProperties()
        {
            try
            {
                this.CustomComboBox1.Items.Clear();
                // The item values "0" to "5" are unique, so ReloadProperties can match at most one
                // of them to Level.
                this.CustomComboBox1.Items.Add(new Common.ExtendedComboBoxItem("IndLevelFull", "0"));
                this.CustomComboBox1.Items.Add(new Common.ExtendedComboBoxItem("IndLevel1", "1"));
                this.CustomComboBox1.Items.Add(new Common.ExtendedComboBoxItem("IndLevel1Z", "2"));
                this.CustomComboBox1.Items.Add(new Common.ExtendedComboBoxItem("IndLevel2Z", "3"));
                this.CustomComboBox1.Items.Add(new Common.ExtendedComboBoxItem("IndLevel3", "4"));
                this.CustomComboBox1.Items.Add(new Common.ExtendedComboBoxItem("IndLevel3Z", "5"));
                // Index 1 (value "1") is the default. It stays selected when Level is not one of 0
                // to 5, because ReloadProperties then finds no match.
                this.CustomComboBox1.SelectedIndex = 1;

            }
            catch (Exception exp)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exp, new object[0]);
            }
        }

        #endregion

        #region UpdateLayout
        private void UpdateLayout()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    // Mirrors the X position across the control's width. For example, if Width is
                    // 300, the label at X=20 with width 41 moves to 300-41-20=239. Applying the
                    // same formula twice gives back the original X, so this must run only once. It
                    // uses Width at construction time and is not repeated on resize.
                    this.CustomLabel1.Location = new Point(this.Width - this.CustomLabel1.Size.Width - this.CustomLabel1.Location.X, this.CustomLabel1.Location.Y);
                    // With the same example width of 300, the combo box moves from X=93 to
                    // 300-136-93=71.
                    this.CustomComboBox1.Location = new Point(this.Width - this.CustomComboBox1.Size.Width - this.CustomComboBox1.Location.X, this.CustomComboBox1.Location.Y);
                }
            }
            catch (Exception exp)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exp, new object[0]);
            }

        }
        #endregion

        #region ReloadProperties
        public void ReloadProperties()
        {
            try
            {
                foreach (Common.ExtendedComboBoxItem item in this.CustomComboBox1.Items)
                {
                    // Each item's value is converted to an int and compared with Level. The loop
                    // stops at the first match.
                    if (Common.ConversionUtils.ToInt(item.ItemValue) == this.m_Properties.Level)
                    {
                        this.CustomComboBox1.SelectedItemWithoutEvents = item;
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exp, new object[0]);
            }
        }
        #endregion

        #region GetProperties
        public void GetProperties()
        {
            try
            {
                // If nothing is selected, SelectedItem is null and reading ItemValue throws. The
                // exception is caught and logged, and Level keeps its old value.
                m_Properties.Level = Common.ConversionUtils.ToInt(((Common.ExtendedComboBoxItem)(this.CustomComboBox1.SelectedItem)).ItemValue);
            }
            catch (Exception exp)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exp, new object[0]);
            }
        }
        #endregion
    }
}
