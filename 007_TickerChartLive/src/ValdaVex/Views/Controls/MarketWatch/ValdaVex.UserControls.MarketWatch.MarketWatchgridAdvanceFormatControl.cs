/*
 * Builds a settings panel for a market-watch grid and moves values between its child controls and
 * one clsMarketWatchProperties object. The constructor sets the text direction, creates and places
 * the child controls, fills in default values and, for Arabic, mirrors the layout from right to
 * left. SetProperties copies the stored settings into the controls, and GetProperties writes them
 * back after TrackChanges logs each on/off setting that changed. Three CheckedChanged handlers
 * keep dependent controls enabled only while the check box that governs them is ticked.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Controls.MarketWatch
{
    /// <summary>
    /// A user control holding the advanced grid format options. It is built in code by
    /// InitDesigner, not by the designer file. It is meant to be used in two steps: SetProperties
    /// loads the settings object into the controls, and GetProperties saves the controls back into
    /// that same object.
    /// </summary>
    [DesignerGenerated()]
    public class MarketWatchGridAdvanceFormatControl : UserControl
    {

        // UserControl overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The try/finally makes base.Dispose run even if disposing the component container
            // throws, so the control's own handle and child controls are still released.
            try
            {
                // Managed components are released only on an explicit Dispose call, when disposing
                // is true. A finalizer-driven call, with disposing false, must not touch other
                // managed objects.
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

        // Required by the Windows Form Designer
        private System.ComponentModel.Container components;

        /// <summary>
        /// The settings object passed to the constructor. Only the reference is stored, so
        /// GetProperties changes the caller's object directly. SetProperties reads from it, and no
        /// method in this class replaces it.
        /// </summary>
        private clsMarketWatchProperties _properties;
        internal CustomCheckBox chkShowRealTimeSorting;
        internal CustomCheckBox chkAutoScrolling;
        internal CustomLabel lblSecondPerRow;
        internal CustomNumericUpDown nudScrollingSpeed;
        /// <summary>
        /// A help button created with a tutorial identifier. It sits at the right end of the
        /// auto-scrolling row and has no Text or event handler set here.
        /// </summary>
        internal CustomHelpButton _chkColorIndexes_checkChange_checkBox;
        internal CustomCheckBox chkUseDifferentColorsForIndexes;
        internal ChooseColorIconControl colIndexesBackColor;
        internal ChooseColorIconControl colIndexesForeColor;
        internal CustomHorizentalSeparator hrSeparator;
        internal CustomCheckBox chkColorEntireRow;
        /// <summary>
        /// The item order is a contract: index 0 means the net-change up/down mode and index 1
        /// means the tick-sign mode. SetProperties and GetProperties both depend on this mapping.
        /// </summary>
        internal CustomComboBox cmbRowUpDown;
        internal CustomLabel lblRowUpDown;
        internal CustomNumericUpDown nudRowHeight;
        internal CustomHorizentalSeparator hrSeparator2;
        internal CustomLabel lblHeader_BackColor1;
        internal CustomColorPicker colHeader_BackColor1;
        internal CustomLabel lblHeader_BackColor2;
        internal CustomColorPicker colHeader_BackColor2;
        internal CustomLabel lblHeader_ForeColor;
        internal CustomColorPicker colHeader_ForeColor;
        internal CustomHorizentalSeparator hrSeparator3;
        internal CustomCheckBox chkShowColCompaniesWithAccumulatedLossesColumn;
        internal CustomCheckBox chkShowColNotesColumn;
        internal CustomCheckBox chkShowColAlertColumn;
        internal CustomCheckBox chkShowColNewsColumn;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // MarketWatchGridAdvanceFormatControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "MarketWatchGridAdvanceFormatControl";
            Size = new System.Drawing.Size(506, 532);
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// The order of these steps matters. RightToLeft is set before any child exists, so
        /// children added later take on the direction through the ambient RightToLeft property.
        /// Defaults are filled in only after InitDesigner has created the controls, and
        /// UpdateLayout runs last so it mirrors final positions. The settings object is only stored
        /// here; the controls show its values only once SetProperties is called.
        /// </summary>
        public MarketWatchGridAdvanceFormatControl(clsMarketWatchProperties Properties)
        {
            // InitializeComponent, called next, assigns AutoScaleMode again and also sets the 506
            // by 532 size. UpdateLayout mirrors positions against that width.
            AutoScaleMode = AutoScaleMode.None;
            SetControlsDirection();

            // This call is required by the designer.
            InitializeComponent();
            // Creates, positions and adds the child controls. Everything below assumes these
            // fields are no longer null.
            InitDesigner();
            // These three styles together make the control paint itself through a double buffer,
            // which reduces flicker when it is redrawn.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            // Stores the reference for SetProperties and GetProperties. Nothing before this point
            // in the constructor reads _properties.
            _properties = Properties;
            SetControlsText();
            SetControlsProperties();
            // Must run exactly once, after all controls are added. Each call mirrors X positions
            // again, so a second call would flip the layout back to left-to-right.
            UpdateLayout();
        }

        /// <summary>
        /// Creates every child control, wires three CheckedChanged handlers and places the controls
        /// in left-to-right coordinates inside a 506 pixel wide area. All controls are anchored
        /// top-left here, and UpdateLayout later re-anchors them for Arabic. If anything throws,
        /// the error is logged and the rest of the setup is skipped. Any field not yet created
        /// stays null, and later methods then fail inside their own try blocks.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                chkShowRealTimeSorting = new CustomCheckBox();
                chkAutoScrolling = new CustomCheckBox();
                {
                    // The handler is attached before SetControlsProperties assigns Checked, so
                    // that assignment raises the event if it changes the value.
                    chkAutoScrolling.CheckedChanged += chkAutoScrolling_checkChange;
                }
                lblSecondPerRow = new CustomLabel();
                nudScrollingSpeed = new CustomNumericUpDown();
                _chkColorIndexes_checkChange_checkBox = new CustomHelpButton(VideoTutorialID.CompanyReports);
                chkUseDifferentColorsForIndexes = new CustomCheckBox();
                {
                    // Toggling this check box enables or disables both index color pickers through
                    // chkColorIndexes_checkChange.
                    chkUseDifferentColorsForIndexes.CheckedChanged += chkColorIndexes_checkChange;
                }
                colIndexesBackColor = new ChooseColorIconControl();
                hrSeparator = new CustomHorizentalSeparator();
                chkColorEntireRow = new CustomCheckBox();
                {
                    // Toggling this check box enables or disables cmbRowUpDown through
                    // chkColorEntireRow_CheckedChanged.
                    chkColorEntireRow.CheckedChanged += chkColorEntireRow_CheckedChanged;
                }
                // The null is the constructor's Font argument, the same as its default.
                cmbRowUpDown = new CustomComboBox(null);
                lblRowUpDown = new CustomLabel();
                nudRowHeight = new CustomNumericUpDown();
                hrSeparator2 = new CustomHorizentalSeparator();
                colIndexesForeColor = new ChooseColorIconControl();
                lblHeader_BackColor1 = new CustomLabel();
                colHeader_BackColor1 = new CustomColorPicker();
                lblHeader_BackColor2 = new CustomLabel();
                colHeader_BackColor2 = new CustomColorPicker();
                lblHeader_ForeColor = new CustomLabel();
                colHeader_ForeColor = new CustomColorPicker();
                hrSeparator3 = new CustomHorizentalSeparator();
                chkShowColCompaniesWithAccumulatedLossesColumn = new CustomCheckBox();
                chkShowColNotesColumn = new CustomCheckBox();
                chkShowColAlertColumn = new CustomCheckBox();
                chkShowColNewsColumn = new CustomCheckBox();
                // Layout is suspended while the controls are configured and resumed at the end, so
                // the panel lays out once instead of after each property change.
                SuspendLayout();
                // 
                // chkShowRealTimeSorting
                // 
                chkShowRealTimeSorting.BackColor = System.Drawing.Color.Transparent;
                chkShowRealTimeSorting.Location = new System.Drawing.Point(19, 20);
                chkShowRealTimeSorting.Name = "chkShowRealTimeSorting";
                chkShowRealTimeSorting.Size = new System.Drawing.Size(222, 26);
                chkShowRealTimeSorting.TabIndex = 13;
                // Text values assigned in this method are overwritten by SetControlsText, which
                // runs later in the constructor.
                chkShowRealTimeSorting.Text = "CheckBox1";
                chkShowRealTimeSorting.UseVisualStyleBackColor = false;
                chkShowRealTimeSorting.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                chkShowRealTimeSorting.NonResizableFont = true;
                // 
                // chkAutoScrolling
                // 
                chkAutoScrolling.BackColor = System.Drawing.Color.Transparent;
                chkAutoScrolling.Location = new System.Drawing.Point(19, 47);
                chkAutoScrolling.Name = "chkAutoScrolling";
                chkAutoScrolling.Size = new System.Drawing.Size(130, 26);
                chkAutoScrolling.TabIndex = 13;
                chkAutoScrolling.Text = "CheckBox3";
                chkAutoScrolling.UseVisualStyleBackColor = false;
                chkAutoScrolling.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                chkAutoScrolling.NonResizableFont = true;
                // 
                // lblSecondPerRow
                // 
                lblSecondPerRow.BackColor = System.Drawing.Color.Transparent;
                lblSecondPerRow.Location = new System.Drawing.Point(170, 50);
                lblSecondPerRow.Name = "lblSecondPerRow";
                lblSecondPerRow.Size = new System.Drawing.Size(135, 18);
                lblSecondPerRow.TabIndex = 14;
                lblSecondPerRow.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                lblSecondPerRow.NonResizableFont = true;
                // 
                // nudScrollingSpeed
                // 
                nudScrollingSpeed.BackColor = System.Drawing.Color.Transparent;
                nudScrollingSpeed.Location = new System.Drawing.Point(309, 47);
                // The decimal(int[]) constructor takes low, middle and high 32-bit parts plus a
                // flags word. { 100, 0, 0, 0 } is therefore exactly 100, and the range here is 1
                // to 100.
                nudScrollingSpeed.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
                nudScrollingSpeed.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
                nudScrollingSpeed.Name = "nudScrollingSpeed";
                // Starts at the minimum of 1. SetControlsProperties assigns 1 again, and
                // SetProperties later replaces it with the stored speed.
                nudScrollingSpeed.NumValue = new decimal(new int[] { 1, 0, 0, 0 });
                nudScrollingSpeed.Size = new System.Drawing.Size(50, 23);
                nudScrollingSpeed.TabIndex = 9;
                nudScrollingSpeed.Text = "CustomNumericUpDown1";
                nudScrollingSpeed.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                _chkColorIndexes_checkChange_checkBox.BackColor = System.Drawing.Color.Transparent;
                _chkColorIndexes_checkChange_checkBox.AutoSize = true;
                _chkColorIndexes_checkChange_checkBox.TabIndex = 6;
                // X = 370 places the help button just right of nudScrollingSpeed, which starts at
                // 309 and is 50 wide, so it ends at 359.
                _chkColorIndexes_checkChange_checkBox.Location = new System.Drawing.Point(370, 50);
                _chkColorIndexes_checkChange_checkBox.Name = "_chkColorIndexes_checkChange_checkBox";
                _chkColorIndexes_checkChange_checkBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                // 
                // hrSeparator
                // 
                hrSeparator.Location = new System.Drawing.Point(19, 78);
                hrSeparator.Name = "hrSeparator";
                // The separator runs from X = 19 to X = 475, leaving the same 31 pixel margin on
                // the right of the 506 pixel area. When mirrored, it lands at 506 - 456 - 19 = 31.
                hrSeparator.Size = new System.Drawing.Size(456, 2);
                hrSeparator.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                // 
                // chkColorEntireRow
                // 
                chkColorEntireRow.BackColor = System.Drawing.Color.Transparent;
                chkColorEntireRow.Location = new System.Drawing.Point(19, 94);
                chkColorEntireRow.Name = "chkColorEntireRow";
                chkColorEntireRow.Size = new System.Drawing.Size(139, 25);
                chkColorEntireRow.TabIndex = 1;
                chkColorEntireRow.Text = "CheckBox2";
                chkColorEntireRow.UseVisualStyleBackColor = false;
                chkColorEntireRow.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                chkColorEntireRow.NonResizableFont = true;
                // 
                // cmbRowUpDown
                // 
                cmbRowUpDown.BackColor = System.Drawing.Color.Transparent;
                cmbRowUpDown.Location = new System.Drawing.Point(170, 94);
                cmbRowUpDown.Name = "cmbRowUpDown";
                cmbRowUpDown.Padding = new Padding(4, 0, 4, 0);
                // Set to -1 while the list is still empty. SetControlsProperties adds the two
                // items and then selects index 0.
                cmbRowUpDown.SelectedIndex = -1;
                cmbRowUpDown.SelectedItem = null;
                cmbRowUpDown.Size = new System.Drawing.Size(190, 22);
                cmbRowUpDown.TabIndex = 2;
                cmbRowUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                cmbRowUpDown.NonResizableFont = true;
                // 
                // lblRowUpDown
                // 
                lblRowUpDown.AutoSize = true;
                lblRowUpDown.BackColor = System.Drawing.Color.Transparent;
                // The label and nudRowHeight share Y = 167, so they sit on one row below the index
                // color row at Y = 130.
                lblRowUpDown.Location = new System.Drawing.Point(16, 167);
                lblRowUpDown.Name = "lblRowUpDown";
                lblRowUpDown.Size = new System.Drawing.Size(77, 18);
                lblRowUpDown.TabIndex = 3;
                lblRowUpDown.Text = "Row Height";
                lblRowUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                lblRowUpDown.NonResizableFont = true;
                // 
                // chkUseDifferentColorsForIndexes
                // 
                chkUseDifferentColorsForIndexes.BackColor = System.Drawing.Color.Transparent;
                chkUseDifferentColorsForIndexes.Location = new System.Drawing.Point(19, 130);
                chkUseDifferentColorsForIndexes.Name = "chkUseDifferentColorsForIndexes";
                chkUseDifferentColorsForIndexes.Size = new System.Drawing.Size(250, 26);
                chkUseDifferentColorsForIndexes.TabIndex = 13;
                chkUseDifferentColorsForIndexes.Text = "CheckBox1";
                chkUseDifferentColorsForIndexes.UseVisualStyleBackColor = false;
                chkUseDifferentColorsForIndexes.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                chkUseDifferentColorsForIndexes.NonResizableFont = true;
                // 
                // colIndexesBackColor
                // 
                colIndexesBackColor.Color = System.Drawing.Color.White;
                colIndexesBackColor.Image = null;
                // The two index pickers sit side by side after the check box: the background
                // picker at X = 274 and the foreground picker at 320, each 40 wide.
                colIndexesBackColor.Location = new System.Drawing.Point(274, 130);
                colIndexesBackColor.MouseOverImage = null;
                colIndexesBackColor.Name = "colIndexesBackColor";
                colIndexesBackColor.Size = new System.Drawing.Size(40, 23);
                // 
                // colIndexesForeColor
                // 
                colIndexesForeColor.Color = System.Drawing.Color.White;
                colIndexesForeColor.Image = null;
                colIndexesForeColor.Location = new System.Drawing.Point(320, 130);
                colIndexesForeColor.MouseOverImage = null;
                colIndexesForeColor.Name = "colIndexesForeColor";
                colIndexesForeColor.Size = new System.Drawing.Size(40, 23);
                // 
                // nudRowHeight
                // 
                nudRowHeight.BackColor = System.Drawing.Color.Transparent;
                nudRowHeight.Location = new System.Drawing.Point(171, 167);
                // The row height has the same 1 to 100 range as the scrolling speed.
                // SetControlsProperties sets the default to 21.
                nudRowHeight.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
                nudRowHeight.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
                nudRowHeight.Name = "nudRowHeight";
                nudRowHeight.NumValue = new decimal(new int[] { 1, 0, 0, 0 });
                nudRowHeight.Size = new System.Drawing.Size(60, 23);
                nudRowHeight.TabIndex = 9;
                nudRowHeight.Text = "CustomNumericUpDown1";
                nudRowHeight.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                // 
                // hrSeparator2
                // 
                hrSeparator2.Location = new System.Drawing.Point(19, 198);
                hrSeparator2.Name = "hrSeparator2";
                hrSeparator2.Size = new System.Drawing.Size(456, 2);
                hrSeparator2.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                // 
                // lblHeader_BackColor1
                // 
                lblHeader_BackColor1.Location = new System.Drawing.Point(16, 209);
                lblHeader_BackColor1.Name = "lblHeader_BackColor1";
                lblHeader_BackColor1.Size = new System.Drawing.Size(134, 18);
                lblHeader_BackColor1.TabIndex = 5;
                lblHeader_BackColor1.AutoSize = true;
                lblHeader_BackColor1.BackColor = System.Drawing.Color.Transparent;
                // vbCrLf splits the label over two lines. SetControlsText rebuilds this text with
                // the first line translated.
                lblHeader_BackColor1.Text = "Header Background" + Microsoft.VisualBasic.Constants.vbCrLf + "Color 1";
                lblHeader_BackColor1.NonResizableFont = true;
                lblHeader_BackColor1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                // 
                // colHeader_BackColor1
                // 
                colHeader_BackColor1.Color = System.Drawing.Color.White;
                colHeader_BackColor1.Image = null;
                colHeader_BackColor1.Location = new System.Drawing.Point(171, 209);
                colHeader_BackColor1.MouseOverImage = null;
                colHeader_BackColor1.Name = "colHeader_BackColor1";
                colHeader_BackColor1.Size = new System.Drawing.Size(80, 22);
                colHeader_BackColor1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                colHeader_BackColor1.TabIndex = 7;
                // 
                // lblHeader_BackColor2
                // 
                lblHeader_BackColor2.AutoSize = true;
                lblHeader_BackColor2.BackColor = System.Drawing.Color.Transparent;
                lblHeader_BackColor2.Location = new System.Drawing.Point(16, 245);
                lblHeader_BackColor2.Name = "lblHeader_BackColor2";
                lblHeader_BackColor2.Size = new System.Drawing.Size(134, 18);
                lblHeader_BackColor2.TabIndex = 14;
                lblHeader_BackColor2.Text = "Header Background" + Microsoft.VisualBasic.Constants.vbCrLf + "Color 2";
                lblHeader_BackColor2.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                lblHeader_BackColor2.NonResizableFont = true;
                // 
                // colHeader_BackColor2
                // 
                colHeader_BackColor2.Color = System.Drawing.Color.White;
                colHeader_BackColor2.Image = null;
                colHeader_BackColor2.Location = new System.Drawing.Point(171, 245);
                colHeader_BackColor2.MouseOverImage = null;
                colHeader_BackColor2.Name = "colHeader_BackColor2";
                colHeader_BackColor2.Size = new System.Drawing.Size(80, 22);
                colHeader_BackColor2.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                colHeader_BackColor2.TabIndex = 15;
                // 
                // lblHeader_ForeColor
                // 
                lblHeader_ForeColor.AutoSize = true;
                lblHeader_ForeColor.BackColor = System.Drawing.Color.Transparent;
                lblHeader_ForeColor.Location = new System.Drawing.Point(16, 282);
                lblHeader_ForeColor.Name = "lblHeader_ForeColor";
                lblHeader_ForeColor.Size = new System.Drawing.Size(125, 18);
                lblHeader_ForeColor.TabIndex = 6;
                lblHeader_ForeColor.Text = "Header Forecolor";
                lblHeader_ForeColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                lblHeader_ForeColor.NonResizableFont = true;
                // 
                // colHeader_ForeColor
                // 
                colHeader_ForeColor.Color = System.Drawing.Color.White;
                colHeader_ForeColor.Image = null;
                colHeader_ForeColor.Location = new System.Drawing.Point(171, 282);
                colHeader_ForeColor.MouseOverImage = null;
                colHeader_ForeColor.Name = "colHeader_ForeColor";
                colHeader_ForeColor.Size = new System.Drawing.Size(80, 22);
                colHeader_ForeColor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                colHeader_ForeColor.TabIndex = 8;
                // 
                // hrSeparator3
                // 
                hrSeparator3.Location = new System.Drawing.Point(19, 313);
                hrSeparator3.Name = "hrSeparator3";
                hrSeparator3.Size = new System.Drawing.Size(456, 2);
                hrSeparator3.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                // 
                // chkShowColCompaniesWithAccumulatedLossesColumn
                // 
                chkShowColCompaniesWithAccumulatedLossesColumn.BackColor = System.Drawing.Color.Transparent;
                chkShowColCompaniesWithAccumulatedLossesColumn.Location = new System.Drawing.Point(19, 328);
                chkShowColCompaniesWithAccumulatedLossesColumn.Name = "chkShowColCompaniesWithAccumulatedLossesColumn";
                chkShowColCompaniesWithAccumulatedLossesColumn.Size = new System.Drawing.Size(222, 26);
                // AutoSize is set after Size, so the check box may resize itself to fit its text.
                // UpdateLayout then mirrors it using whatever width it has at that time.
                chkShowColCompaniesWithAccumulatedLossesColumn.AutoSize = true;
                chkShowColCompaniesWithAccumulatedLossesColumn.Text = "CheckBox2";
                chkShowColCompaniesWithAccumulatedLossesColumn.UseVisualStyleBackColor = false;
                chkShowColCompaniesWithAccumulatedLossesColumn.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                chkShowColCompaniesWithAccumulatedLossesColumn.NonResizableFont = true;
                // 
                // chkShowColNotesColumn
                // 
                chkShowColNotesColumn.BackColor = System.Drawing.Color.Transparent;
                chkShowColNotesColumn.Location = new System.Drawing.Point(19, 358);
                chkShowColNotesColumn.Name = "chkShowColNotesColumn";
                chkShowColNotesColumn.Size = new System.Drawing.Size(222, 26);
                chkShowColNotesColumn.AutoSize = true;
                chkShowColNotesColumn.Text = "CheckBox3";
                chkShowColNotesColumn.UseVisualStyleBackColor = false;
                chkShowColNotesColumn.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                chkShowColNotesColumn.NonResizableFont = true;
                // 
                // chkShowColAlertColumn
                // 
                chkShowColAlertColumn.BackColor = System.Drawing.Color.Transparent;
                chkShowColAlertColumn.Location = new System.Drawing.Point(19, 388);
                chkShowColAlertColumn.Name = "chkShowColAlertColumn";
                chkShowColAlertColumn.Size = new System.Drawing.Size(222, 26);
                chkShowColAlertColumn.AutoSize = true;
                chkShowColAlertColumn.Text = "CheckBox4";
                chkShowColAlertColumn.UseVisualStyleBackColor = false;
                chkShowColAlertColumn.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                chkShowColAlertColumn.NonResizableFont = true;
                // 
                // chkShowColNewsColumn
                // 
                chkShowColNewsColumn.BackColor = System.Drawing.Color.Transparent;
                chkShowColNewsColumn.Location = new System.Drawing.Point(19, 418);
                chkShowColNewsColumn.Name = "chkShowColNewsColumn";
                chkShowColNewsColumn.Size = new System.Drawing.Size(222, 26);
                chkShowColNewsColumn.AutoSize = true;
                chkShowColNewsColumn.Text = "CheckBox5";
                chkShowColNewsColumn.UseVisualStyleBackColor = false;
                chkShowColNewsColumn.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                chkShowColNewsColumn.NonResizableFont = true;
                // 
                // MarketWatchGridAdvanceFormatControl
                // 
                Controls.Add(chkShowRealTimeSorting);
                Controls.Add(chkAutoScrolling);
                Controls.Add(lblSecondPerRow);
                Controls.Add(nudScrollingSpeed);
                Controls.Add(_chkColorIndexes_checkChange_checkBox);
                Controls.Add(chkUseDifferentColorsForIndexes);
                Controls.Add(colIndexesBackColor);
                Controls.Add(colIndexesForeColor);
                Controls.Add(hrSeparator);
                Controls.Add(chkColorEntireRow);
                Controls.Add(cmbRowUpDown);
                Controls.Add(lblRowUpDown);
                Controls.Add(nudRowHeight);
                Controls.Add(hrSeparator2);
                Controls.Add(lblHeader_BackColor1);
                Controls.Add(colHeader_BackColor1);
                Controls.Add(lblHeader_BackColor2);
                Controls.Add(colHeader_BackColor2);
                Controls.Add(lblHeader_ForeColor);
                Controls.Add(colHeader_ForeColor);
                Controls.Add(hrSeparator3);
                Controls.Add(chkShowColCompaniesWithAccumulatedLossesColumn);
                Controls.Add(chkShowColNotesColumn);
                Controls.Add(chkShowColAlertColumn);
                Controls.Add(chkShowColNewsColumn);
                // Resumes layout without an immediate pass, and PerformLayout then lays out all
                // the added children once.
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex)
            {
                // Only logged. The constructor goes on, so a failure here leaves some controls
                // uncreated or not added.
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Switches the whole control to right-to-left when the global Arabic flag is set. In any
        /// other case the default direction stays. It runs before the child controls exist so they
        /// inherit the setting.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Replaces the texts set in InitDesigner with strings from
        /// TcTextTranslation.ArabizingFormText. Each call passes the English text and a numeric
        /// key. The exception handler means one failing lookup stops the assignments after it,
        /// leaving those controls with their earlier text.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                chkShowRealTimeSorting.Text = TcTextTranslation.ArabizingFormText("Real Time Sorting", 33);
                chkShowColCompaniesWithAccumulatedLossesColumn.Text =
                    TcTextTranslation.ArabizingFormText( "Companies with accumulated", 73);
                chkShowColNotesColumn.Text = TcTextTranslation.ArabizingFormText("Show Notes Column", 74);
                chkShowColAlertColumn.Text = TcTextTranslation.ArabizingFormText( "Show Alerts Column", 75);
                chkShowColNewsColumn.Text = TcTextTranslation.ArabizingFormText( "Show News Column", 76);
                chkAutoScrolling.Text = TcTextTranslation.ArabizingFormText("Show Dynamic Rows Movement", 64);
                chkUseDifferentColorsForIndexes.Text = TcTextTranslation.ArabizingFormText( "Use Different Indexes Colors", 79);
                chkColorEntireRow.Text = TcTextTranslation.ArabizingFormText("Color Entire Row", 7);
                lblRowUpDown.Text = TcTextTranslation.ArabizingFormText( "Row Height", 4);
                // The "Color 1" and "Color 2" suffixes are appended after the translation call, so
                // only the first line passes through ArabizingFormText.
                lblHeader_BackColor1.Text = TcTextTranslation.ArabizingFormText("Header Background", 46) + Microsoft.VisualBasic.Constants.vbCrLf + "Color 1";
                lblHeader_BackColor2.Text = TcTextTranslation.ArabizingFormText("Header Background", 46) + Microsoft.VisualBasic.Constants.vbCrLf + "Color 2";
                // This label alone is also passed through
                // TextUtils.InforceRightToLeftDirectionForArarbicString together with the Arabic
                // flag.
                lblSecondPerRow.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic,
                    TcTextTranslation.ArabizingFormText("Scrolling Speed", 70));
                lblHeader_ForeColor.Text = TcTextTranslation.ArabizingFormText( "Header Background", 47);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Sets the panel's default values and fills the row up/down combo box. It must run only
        /// once: each call adds the two combo items again.
        /// </summary>
        private void SetControlsProperties()
        {
            try
            {
                // The enabled state is set directly here because the handler for chkAutoScrolling
                // runs only when Checked actually changes. If the assignment below leaves the
                // value as it is, the handler would not run.
                lblSecondPerRow.MarkAsDisabled = !chkAutoScrolling.Checked;
                nudScrollingSpeed.Enabled = chkAutoScrolling.Checked;
                chkShowRealTimeSorting.Checked = true;
                chkShowColNotesColumn.Checked = true;
                // The check box gets ticked exactly when it reports itself enabled at this moment,
                // instead of being given a fixed value like the other column check boxes.
                chkShowColCompaniesWithAccumulatedLossesColumn.Checked = chkShowColCompaniesWithAccumulatedLossesColumn.Enabled;
                chkShowColAlertColumn.Checked = true;
                chkShowColNewsColumn.Checked = true;
                // With the handler attached, this fires chkAutoScrolling_checkChange only if the
                // box was ticked. In that case the speed control is disabled again.
                chkAutoScrolling.Checked = false;
                // If this changes the value, chkColorIndexes_checkChange runs and enables both
                // index color pickers.
                chkUseDifferentColorsForIndexes.Checked = true;
                chkColorEntireRow.Checked = false;
                // Kept disabled to match the unticked chkColorEntireRow above. It is set directly
                // because its handler fires only on a real change.
                cmbRowUpDown.Enabled = false;
                // Each ExtendedComboBoxItem gets a fixed key and a translated display text. Keep
                // this first position for net change, because GetProperties treats index 0 as
                // WithUpDownNetChange.
                cmbRowUpDown.Items.Add(new ExtendedComboBoxItem("Up/Down Net Change", TcTextTranslation.ArabizingFormText("Net Change", 8)));
                cmbRowUpDown.Items.Add(new ExtendedComboBoxItem("Up/Down Tick Sign", TcTextTranslation.ArabizingFormText("Net Change", 9)));
                cmbRowUpDown.SelectedIndex = 0;
                // Defaults that apply until SetProperties loads stored values: a row height of 21
                // and a scrolling speed of 1.
                nudRowHeight.NumValue = 21;
                nudScrollingSpeed.NumValue = 1;
                // The pickers get their icons from the current theme. Their Color values stay
                // white until SetProperties runs.
                colIndexesBackColor.Image = Main.CurrentTheme.EditFillColor;
                colIndexesForeColor.Image = Main.CurrentTheme.EditPenColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Mirrors every child horizontally for Arabic and re-anchors it to the top-right, so the
        /// controls keep their distance from the right edge when the panel is resized. The new X is
        /// Width - control width - old X. For chkShowRealTimeSorting, with Width 506, width 222 and
        /// X 19, that gives 506 - 222 - 19 = 265. Its left edge moves to 265 and its right edge to
        /// 487, which is 19 pixels from the right border. For non-Arabic nothing changes.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    foreach (Control ctrl in Controls)
                    {
                        // Uses the control's Width at the time of the call, which
                        // InitializeComponent set to 506. Calling this after a resize would mirror
                        // against a different width.
                        ctrl.Location = new Point(Width - ctrl.Size.Width - ctrl.Location.X, ctrl.Location.Y);
                        ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// The public entry point that loads the stored settings into the controls. Call it before
        /// showing the panel; until then the controls hold the defaults from SetControlsProperties.
        /// </summary>
        public void SetProperties()
        {
            SetProperties(_properties);
        }
        /// <summary>
        /// Copies each stored setting into its control. Assigning Checked can raise the three
        /// CheckedChanged handlers, so the dependent controls end up enabled or disabled to match
        /// the loaded values. An exception stops the copy part-way, leaving the controls after that
        /// point with their earlier values, and it is only logged.
        /// </summary>
        private void SetProperties(clsMarketWatchProperties properties)
        {
            try
            {
                chkShowRealTimeSorting.Checked = properties.RealTimeSort;
                chkShowColCompaniesWithAccumulatedLossesColumn.Checked = properties.ShowCompaniesWithAccumulatedLossesColumn;
                chkShowColNotesColumn.Checked = properties.ShowNotesColumn;
                chkShowColAlertColumn.Checked = properties.ShowAlertsColumn;
                chkShowColNewsColumn.Checked = properties.ShowNewsColumn;
                chkAutoScrolling.Checked = properties.AutoScroll;
                // NumValue receives the stored integer directly. What happens outside the 1 to 100
                // range depends on CustomNumericUpDown.
                nudScrollingSpeed.NumValue = properties.AutoScrollSpeed;
                chkColorEntireRow.Checked = properties.ColorEntireRow;
                chkUseDifferentColorsForIndexes.Checked = properties.UseIndexesDifferentColors;
                // Only WithUpDownNetChange decides the selection; WithUpDownTick is not read. A
                // stored pair with both flags false still selects index 1. GetProperties then
                // saves it back as WithUpDownNetChange false and WithUpDownTick true.
                if (properties.WithUpDownNetChange == true)
                {
                    cmbRowUpDown.SelectedIndex = 0;
                }
                else
                {
                    cmbRowUpDown.SelectedIndex = 1;
                }

                nudRowHeight.NumValue = properties.RowHeight;
                // The color pickers are loaded last, so a failure in any earlier assignment leaves
                // them white.
                colIndexesBackColor.Color  = properties.Index_BackColor;
                colIndexesForeColor.Color   = properties.Index_ForeColor;
                colHeader_BackColor1.Color = properties.Header_BackColor1;
                colHeader_BackColor2.Color = properties.Header_BackColor2;
                colHeader_ForeColor.Color   = properties.Header_ForeColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Compares the on/off state of seven check boxes with the values still in properties. For
        /// each one that differs, it writes a usage entry saying the user enabled or disabled it.
        /// ColorEntireRow, the combo box, the numbers and the colors are not compared. It must be
        /// called before those values are overwritten, or no difference would be seen. It has no
        /// exception handler of its own and relies on the caller's.
        /// </summary>
        private void TrackChanges(clsMarketWatchProperties properties)
        {
            // The outer test logs only real changes. The inner test picks the enabled or disabled
            // message from the new state.
            if (chkShowRealTimeSorting.Checked != properties.RealTimeSort)
            {
                if (chkShowRealTimeSorting.Checked)
                {
                    // Both text arguments are passed empty; the message type alone records the
                    // action.
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UserEnabledMartketWatchRealTimeSortProperty, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UserDisabledMartketWatchRealTimeSortProperty, "", "");
                }
            }
            if (chkShowColCompaniesWithAccumulatedLossesColumn.Checked != properties.ShowCompaniesWithAccumulatedLossesColumn)
            {
                if (chkShowColCompaniesWithAccumulatedLossesColumn.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UserSelectedMarketWathcShowCompaniesWithAccLossesCol, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UserUnSelectedMarketWathcShowCompaniesWithAccLossesCol, "", "");
                }
            }
            if (chkShowColNotesColumn.Checked != properties.ShowNotesColumn)
            {
                if (chkShowColNotesColumn.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UserSelectedMarketWatchShowNotesColumn, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UserUnSelectedMarketWatchShowNotesColumn, "", "");
                }
            }
            if (chkShowColAlertColumn.Checked != properties.ShowAlertsColumn)
            {
                if (chkShowColAlertColumn.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UserSelectedMarketWatchShowAlertsColumn, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UserUnSelectedMarketWatchShowAlertsColumn, "", "");
                }
            }
            if (chkShowColNewsColumn.Checked != properties.ShowNewsColumn)
            {
                if (chkShowColNewsColumn.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UserSelectedMarketWatchShowNewsColumn, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UserUnSelectedMarketWatchShowNewsColumn, "", "");
                }
            }
            if (chkAutoScrolling.Checked != properties.AutoScroll)
            {
                if (chkAutoScrolling.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UserEnabledmarketWatchShowDynamincRowsMovement, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UserDisabledmarketWatchShowDynamincRowsMovement, "", "");
                }
            }
            if (chkUseDifferentColorsForIndexes.Checked != properties.UseIndexesDifferentColors)
            {
                if (chkUseDifferentColorsForIndexes.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UserEnabledmarketWatchUsingDifferentIndexesColors, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UserDisabledmarketWatchUsingDifferentIndexesColors, "", "");
                }
            }
        }
        /// <summary>
        /// Writes every control value into the settings object passed to the constructor. The order
        /// is required: TrackChanges runs first, while _properties still holds the old values, and
        /// the assignments follow. If TrackChanges throws, the catch logs the error and no property
        /// is written. A failure later in the method leaves the object partly updated.
        /// </summary>
        public void GetProperties()
        {
            try
            {
                TrackChanges(_properties);
                _properties.RealTimeSort = chkShowRealTimeSorting.Checked;
                _properties.ShowCompaniesWithAccumulatedLossesColumn = chkShowColCompaniesWithAccumulatedLossesColumn.Checked;
                _properties.ShowNotesColumn = chkShowColNotesColumn.Checked;
                _properties.ShowAlertsColumn = chkShowColAlertColumn.Checked;
                _properties.ShowNewsColumn = chkShowColNewsColumn.Checked;
                _properties.AutoScroll = chkAutoScrolling.Checked;
                _properties.UseIndexesDifferentColors = chkUseDifferentColorsForIndexes.Checked;
                _properties.ColorEntireRow = chkColorEntireRow.Checked;
                // Always writes the pair so that exactly one flag is true. Index 0 gives net
                // change. Any other index, including -1 when nothing is selected, gives tick sign.
                if (cmbRowUpDown.SelectedIndex == 0)
                {
                    _properties.WithUpDownNetChange = true;
                    _properties.WithUpDownTick = false;
                }
                else
                {
                    _properties.WithUpDownNetChange = false;
                    _properties.WithUpDownTick = true;
                }
                // NumValue is decimal, and the cast to int drops any fractional part. For example,
                // 21.7 would be stored as 21.
                _properties.RowHeight = (int)nudRowHeight.NumValue;
                _properties.AutoScrollSpeed = (int)nudScrollingSpeed.NumValue;
                _properties.Index_BackColor = colIndexesBackColor.Color;
                _properties.Index_ForeColor = colIndexesForeColor.Color;
                _properties.Header_BackColor1= colHeader_BackColor1.Color;
                _properties.Header_BackColor2= colHeader_BackColor2.Color;
                _properties.Header_ForeColor = colHeader_ForeColor.Color;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The row up/down mode can be edited only while colouring the entire row is ticked.
        /// GetProperties still saves the combo box selection when it is disabled.
        /// </summary>
        private void chkColorEntireRow_CheckedChanged(object sender, EventArgs e)
        {
            cmbRowUpDown.Enabled = chkColorEntireRow.Checked;
        }

        /// <summary>
        /// Links the speed label and the speed box to the auto-scrolling check box. The label is
        /// greyed through MarkAsDisabled rather than Enabled. SetControlsProperties applies the
        /// same rule once at start-up, because this handler runs only on a change.
        /// </summary>
        private void chkAutoScrolling_checkChange(object sender, EventArgs e)
        {
            lblSecondPerRow.MarkAsDisabled = !chkAutoScrolling.Checked;
            nudScrollingSpeed.Enabled = chkAutoScrolling.Checked;
        }

        /// <summary>
        /// Both index color pickers follow the check box together. Their colors are still saved by
        /// GetProperties while they are disabled.
        /// </summary>
        private void chkColorIndexes_checkChange(object sender, EventArgs e)
        {
            colIndexesForeColor.Enabled = chkUseDifferentColorsForIndexes.Checked;
            colIndexesBackColor.Enabled = chkUseDifferentColorsForIndexes.Checked;
        }
    }
}
