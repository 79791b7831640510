using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.TextTranslation;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.TickerChartTextBox;
using TickerChartLive.Views.Controls.WrappedControls;

namespace TickerChartLive.Views.Controls.BackTesting
{
    public class BackTestingStrategyInfoControl : UserControl
    {
        #region Methods ..

        public BackTestingStrategyInfoControl()
        {
            try
            {
                InitializeComponent();

                InitDesigner();

                SetControlsDirection();

                SetControlsText();

                setControlsProperties();

                UpdateLayout();

                InitFormulaEditor();

                LoadAvailbleIntervals();

                BorderStyle = BorderStyle.None;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void InitDesigner()
        {
            try
            {
                grpTop = new CustomGroupBox();

                txtName = new CustomTextBox();

                lblName = new CustomLabel();

                pnlEntering = new Panel();

                lblEntering = new CustomLabel();

                tbxEnteringStrategy = new CustomEquationEditorControl(Services.TechnicalStrategy_CustomColumn.Strategy_CodeEditorService.Instance);
                
                btnEnteringTest = new CustomButton();

                txtEnteringStrategy = new ChartControl4.GaldaTix.Coding.TCScrollableTextBox(tbxEnteringStrategy);

                pnlExiting = new Panel();

                lblExiting = new CustomLabel();

                tbxExitingStrategy = new CustomEquationEditorControl(Services.TechnicalStrategy_CustomColumn.Strategy_CodeEditorService.Instance);

                txtExitingStrategy = new ChartControl4.GaldaTix.Coding.TCScrollableTextBox(tbxExitingStrategy);

                btnExitingTest = new CustomButton();

                btnRunBackTestingStrategy = new CustomButton();

                lblTimeInterval = new CustomLabel();

                cmbTimeIntervals = new CustomComboBox((Font)null);

                lblStrategyOperationSettings = new CustomHeadline();

                grpOperationSettings = new CustomGroupBox();

                chkProfit = new CustomCheckBox();
                chkProfit.Click += chkProfit_CheckedChanged;

                chkLose = new CustomCheckBox();
                chkLose.Click += chkLose_CheckedChanged;

                chkTrailing = new CustomCheckBox();
                chkTrailing.Click += chkTrailing_CheckedChanged;

                chkTradingBars = new CustomCheckBox();
                chkTradingBars.Click += chkTradingBars_CheckedChanged;

                lblUnit3 = new CustomLabel();

                lblUnit2 = new CustomLabel();

                lblUnit1 = new CustomLabel();

                txtProfit = new CustomNumericUpDown();

                txtLose = new CustomNumericUpDown();

                txtTrailing = new CustomNumericUpDown();

                txtTradingBars = new CustomNumericUpDown();

                helpButtonMinimal1 = new CustomHelpButton(VideoTutorialID.StrategyCustomSettings);

                pnlEntering.SuspendLayout();
                grpOperationSettings.SuspendLayout();
                pnlExiting.SuspendLayout();  
                grpTop.SuspendLayout();  
                this.SuspendLayout();
                // 
                // grpSelectMethod_General
                // 
                this.grpTop.BackColor = Color.Transparent;
                this.grpTop.Controls.Add(this.txtName);
                this.grpTop.Controls.Add(this.lblName);
                this.grpTop.Controls.Add(this.pnlEntering);
                this.grpTop.Controls.Add(this.pnlExiting);
                this.grpTop.Controls.Add(this.lblTimeInterval);
                this.grpTop.Controls.Add(this.cmbTimeIntervals);
                this.grpTop.Controls.Add(this.btnRunBackTestingStrategy);
                this.grpTop.Controls.Add(this.lblStrategyOperationSettings);
                this.grpTop.Controls.Add(this.grpOperationSettings);
                this.grpTop.Controls.Add(this.helpButtonMinimal1);
                this.grpTop.FlatStyle = FlatStyle.Flat;
                this.grpTop.Location = new Point(1, 1);
                this.grpTop.Name = "grpSelectMethod_General";
                this.grpTop.Size = new Size(740, 567);
                this.grpTop.TabIndex = 29;
                this.grpTop.TabStop = false;
                this.grpTop.Text = ""; 
                this.grpTop.Anchor = ((System.Windows.Forms.AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
                // 
                // txtName
                // 
                this.txtName.HideSelection = true;
                this.txtName.Location = new Point(106, 16);
                this.txtName.Name = "txtName";
                this.txtName.SelectedText = "";
                this.txtName.SelectionLength = 0;
                this.txtName.SelectionStart = 0;
                this.txtName.Size = new Size(498, 24);
                this.txtName.TabIndex = 0;
                this.txtName.NonResizableFont = true;
                this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));
                //
                // lblName
                //
                this.lblName.AutoSize = true;
                this.lblName.BackColor = Color.Transparent;
                this.lblName.Location = new Point(6, 16);
                this.lblName.Name = "lblName";
                this.lblName.Size = new Size(94, 18);
                this.lblName.TabStop = false;
                this.lblName.Text = ""; 
                this.lblName.NonResizableFont = true;
                this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));
                //
                // helpButtonMinimal1
                // 
                this.helpButtonMinimal1.BackColor = Color.Transparent;
                this.helpButtonMinimal1.AutoSize = true;
                this.helpButtonMinimal1.TabIndex = 6;
                this.helpButtonMinimal1.Location = new Point(625, 19);
                this.helpButtonMinimal1.Name = "helpButtonMinimal1";
                
                //
                // lblEntering
                // 
                this.lblEntering.AutoSize = true;
                this.lblEntering.BackColor = Color.Transparent;
                this.lblEntering.Location = new Point(3, 4);
                this.lblEntering.Name = "lblEntering";
                this.lblEntering.Size = new Size(94, 18);
                this.lblEntering.TabStop = false;
                this.lblEntering.Text = ""; 
                this.lblEntering.NonResizableFont = true;
                this.lblEntering.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
                // 
                // tbxEnterStrategy
                // 
                this.tbxEnteringStrategy.BackBrush = null;
                this.tbxEnteringStrategy.BackColor = Color.Transparent;
                this.tbxEnteringStrategy.BorderStyle = BorderStyle.FixedSingle;
                this.tbxEnteringStrategy.CharHeight = 14;
                this.tbxEnteringStrategy.CharWidth = 11;
                this.tbxEnteringStrategy.Cursor = Cursors.IBeam;
                this.tbxEnteringStrategy.IndentBackColor = Color.Transparent;
                this.tbxEnteringStrategy.IsReplaceMode = false;
                this.tbxEnteringStrategy.Name = "tbxEnteringStrategy";
                this.tbxEnteringStrategy.ShowLineNumbers = true;
                this.tbxEnteringStrategy.ShowScrollBars = true;
                this.tbxEnteringStrategy.TabIndex = 0;
                this.tbxEnteringStrategy.Zoom = 100;
                this.tbxEnteringStrategy.WordWrap = false;
                this.tbxEnteringStrategy.ReadOnly = true;

                // 
                //  pnlEntering
                // 
                this.pnlEntering.Controls.Add(this.lblEntering);
                this.pnlEntering.Controls.Add(this.btnEnteringTest);
                this.pnlEntering.Controls.Add(this.txtEnteringStrategy);
                this.pnlEntering.Location = new Point(3, 50);
                this.pnlEntering.Name = "pnlEntering";
                this.pnlEntering.Size = new Size(this.grpTop.Width - 6, 185);
                this.pnlEntering.Anchor = ((System.Windows.Forms.AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
                // 
                // txtEnterTestCode
                // 
                this.txtEnteringStrategy.RightToLeft = RightToLeft.No;
                this.txtEnteringStrategy.Location = new Point(103, 4);
                this.txtEnteringStrategy.Size = new Size(this.grpTop.Width - 117, 155);
                this.txtEnteringStrategy.Anchor = ((System.Windows.Forms.AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
                // 
                // btnEnterTest
                // 
                this.btnEnteringTest.Location = new Point(571, 161);
                this.btnEnteringTest.Name = "btnEnterTest";
                this.btnEnteringTest.Size = new Size(150, 22);
                this.btnEnteringTest.TabIndex = 4;
                this.btnEnteringTest.NonResizableFont = true;
                this.btnEnteringTest.Anchor = ((System.Windows.Forms.AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
                // 
                // lblExit
                // 
                this.lblExiting.AutoSize = true;
                this.lblExiting.BackColor = Color.Transparent;
                this.lblExiting.Location = new Point(3, 4);
                this.lblExiting.Name = "lblExit";
                this.lblExiting.Size = new Size(94, 18);
                this.lblExiting.TabStop = false;
                this.lblExiting.Text = "" ;
                this.lblExiting.NonResizableFont = true;
                this.lblExiting.Anchor = ((System.Windows.Forms.AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));
                // 
                // tbxExitStrategy
                // 
                this.tbxExitingStrategy.BackBrush = null;
                this.tbxExitingStrategy.BackColor = Color.Transparent;
                this.tbxExitingStrategy.BorderStyle = BorderStyle.FixedSingle;
                this.tbxExitingStrategy.CharHeight = 14;
                this.tbxExitingStrategy.CharWidth = 11;
                this.tbxExitingStrategy.Cursor = Cursors.IBeam;
                this.tbxExitingStrategy.IndentBackColor = Color.Transparent;
                this.tbxExitingStrategy.IsReplaceMode = false;
                this.tbxExitingStrategy.Name = "tbxExitingStrategy";
                this.tbxExitingStrategy.ShowLineNumbers = true;
                this.tbxExitingStrategy.ShowScrollBars = true;
                this.tbxExitingStrategy.TabIndex = 0;
                this.tbxExitingStrategy.Zoom = 100;
                this.tbxExitingStrategy.WordWrap = false;
                this.tbxExitingStrategy.ReadOnly = true;

                // 
                // pnlExiting
                // 
                this.pnlExiting.Controls.Add(this.btnExitingTest);
                this.pnlExiting.Controls.Add(this.lblExiting);
                this.pnlExiting.Controls.Add(this.txtExitingStrategy);
                this.pnlExiting.Location = new Point(3, 235);
                this.pnlExiting.Name = "pnlExiting";
                this.pnlExiting.Size = new Size(this.grpTop.Width - 6, 185);
                this.pnlExiting.Anchor = ((System.Windows.Forms.AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));

                // 
                // txtExitTestCode
                // 
                this.txtExitingStrategy.RightToLeft = RightToLeft.No;
                this.txtExitingStrategy.Location = new Point(103, 4);
                this.txtExitingStrategy.Size = new Size(this.grpTop.Width - 117, 155);
                this.txtExitingStrategy.Anchor = ((System.Windows.Forms.AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
                // 
                // btnExitTest
                // 
                this.btnExitingTest.Location = new Point(571, 161);
                this.btnExitingTest.Name = "btnExitTest";
                this.btnExitingTest.Size = new Size(150, 22);
                this.btnExitingTest.TabIndex = 4;
                this.btnExitingTest.NonResizableFont = true;
                this.btnExitingTest.Anchor = ((System.Windows.Forms.AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
                // 
                // lblTime
                // 
                this.lblTimeInterval.AutoSize = true;
                this.lblTimeInterval.BackColor = Color.Transparent;
                this.lblTimeInterval.Location = new Point(6, 432);
                this.lblTimeInterval.Name = "lblTime";
                this.lblTimeInterval.Size = new Size(60, 18);
                this.lblTimeInterval.TabStop = false;
                this.lblTimeInterval.Text = "";
                this.lblTimeInterval.NonResizableFont = true;
                this.lblTimeInterval.Anchor = ((System.Windows.Forms.AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));
                //
                // cmbTime
                //
                this.cmbTimeIntervals.BackColor = Color.Transparent;
                this.cmbTimeIntervals.Location = new Point(76, 428);
                this.cmbTimeIntervals.Name = "cmbTime";
                this.cmbTimeIntervals.SelectedIndex = -1;
                this.cmbTimeIntervals.SelectedItem = null;
                this.cmbTimeIntervals.Size = new Size(110, 26);
                this.cmbTimeIntervals.NonResizableFont = true; 
                this.cmbTimeIntervals.TabIndex = 1;
                this.cmbTimeIntervals.Anchor = ((System.Windows.Forms.AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));
                //
                // btnRunBackTestingStrategy
                //
                this.btnRunBackTestingStrategy.Location = new Point(571, 428);
                this.btnRunBackTestingStrategy.Name = "btnRunBackTestingStrategy";
                this.btnRunBackTestingStrategy.Size = new Size(150, 22);
                this.btnRunBackTestingStrategy.TabIndex = 2;
                this.btnRunBackTestingStrategy.Text = "Run";
                this.btnRunBackTestingStrategy.NonResizableFont = true;
                this.btnRunBackTestingStrategy.Anchor = ((System.Windows.Forms.AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
                //  
                // lblStrategyOperationSettings
                // 
                this.lblStrategyOperationSettings.BackColor = Color.Transparent;
                this.lblStrategyOperationSettings.Location = new Point(6, 462);
                this.lblStrategyOperationSettings.Name = "lblStrategyOperationSettings";
                this.lblStrategyOperationSettings.Size = new Size(this.grpTop.Width - 100, 18);
                this.lblStrategyOperationSettings.TabIndex = 24;
                this.lblStrategyOperationSettings.NonResizableFont = true;
                this.lblStrategyOperationSettings.Anchor = ((System.Windows.Forms.AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));
                //
                // grpOperationSettings
                //
                this.grpOperationSettings.Controls.Add(this.chkProfit);
                this.grpOperationSettings.Controls.Add(this.txtProfit);
                this.grpOperationSettings.Controls.Add(this.lblUnit3);
                this.grpOperationSettings.Controls.Add(this.chkLose);
                this.grpOperationSettings.Controls.Add(this.txtLose);
                this.grpOperationSettings.Controls.Add(this.lblUnit2);
                this.grpOperationSettings.Controls.Add(this.chkTrailing);
                this.grpOperationSettings.Controls.Add(this.txtTrailing);
                this.grpOperationSettings.Controls.Add(this.chkTradingBars);
                this.grpOperationSettings.Controls.Add(this.txtTradingBars);
                this.grpOperationSettings.Controls.Add(this.lblUnit1);
                this.grpOperationSettings.FlatStyle = FlatStyle.Flat;
                this.grpOperationSettings.Location = new Point(6, 487);
                this.grpOperationSettings.Name = "grpOperationSettings";
                this.grpOperationSettings.Size = new Size(this.grpTop.Width - 17, 73);
                this.grpOperationSettings.Anchor = ((System.Windows.Forms.AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
                // 
                // chkProfit
                //
                this.chkProfit.BackColor = Color.Transparent;
                this.chkProfit.Location = new Point(6, 10);
                this.chkProfit.Name = "chkProfit";
                this.chkProfit.Size = new Size(175, 19);
                this.chkProfit.TabIndex = 5;
                this.chkProfit.UseVisualStyleBackColor = false;
                this.chkProfit.NonResizableFont = true;
                this.chkProfit.Anchor = ((System.Windows.Forms.AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));
                //
                // txtProfit
                //
                this.txtProfit.BackColor = Color.Transparent;
                this.txtProfit.Location = new Point(191, 8);
                this.txtProfit.Name = "txtProfit";
                this.txtProfit.Size = new Size(60, 23);
                this.txtProfit.TabIndex = 6;
                this.txtProfit.DecimalPlaces = 1;
                this.txtProfit.MinValue = new decimal(new int[] {
                                                        1,
                                                        0,
                                                        0,
                                                        65536});
                this.txtProfit.MaxValue = new decimal(new int[] {
                                                        1000,
                                                        0,
                                                        0,
                                                        0});                
                this.txtProfit.NumValue = new decimal(new int[] {
                                                        1,
                                                        0,
                                                        0,
                                                        65536});
                this.txtProfit.Step = new decimal(new int[] {
                                                        1,
                                                        0,
                                                        0,
                                                        0});

                this.txtProfit.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));
                // 
                // lblUnit3
                // 
                this.lblUnit3.AutoSize = true;
                this.lblUnit3.BackColor = Color.Transparent;
                this.lblUnit3.Location = new Point(251, 10);
                this.lblUnit3.Name = "lblUnit3";
                this.lblUnit3.Size = new Size(94, 19);
                this.lblUnit3.TabStop = false;
                this.lblUnit3.NonResizableFont = true;
                this.lblUnit3.NonResizableFont = true;
                this.lblUnit3.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));
                // 
                // chkLose
                //
                this.chkLose.BackColor = Color.Transparent;
                this.chkLose.Location = new Point(6, 44);
                this.chkLose.Name = "chkLose";
                this.chkLose.Size = new Size(175, 19);
                this.chkLose.TabIndex = 5;
                this.chkLose.UseVisualStyleBackColor = false;
                this.chkLose.NonResizableFont = true;
                this.chkLose.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));
                //
                // txtLose
                //
                this.txtLose.BackColor = Color.Transparent;
                this.txtLose.Location = new Point(191, 42);
                this.txtLose.Name = "txtLose";
                this.txtLose.Size = new Size(60, 23);
                this.txtLose.TabIndex = 6;
                this.txtLose.DecimalPlaces = 1;

                this.txtLose.MinValue = new decimal(new int[] {
                                                        1,
                                                        0,
                                                        0,
                                                        65536});
                this.txtLose.MaxValue = new decimal(new int[] {
                                                        1000,
                                                        0,
                                                        0,
                                                        0});
                this.txtLose.NumValue = new decimal(new int[] {
                                                        1,
                                                        0,
                                                        0,
                                                        65536});
                this.txtLose.Step = new decimal(new int[] {
                                                        1,
                                                        0,
                                                        0,
                                                        0});
                this.txtLose.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));
                // 
                // lblUnit2
                // 
                this.lblUnit2.AutoSize = true;
                this.lblUnit2.BackColor = Color.Transparent;
                this.lblUnit2.Location = new Point(251, 44);
                this.lblUnit2.Name = "lblUnit2";
                this.lblUnit2.Size = new Size(80, 19);
                this.lblUnit2.TabStop = false;
                this.lblUnit2.NonResizableFont = true;
                this.lblUnit2.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));
                // 
                // chkTrailing
                //
                this.chkTrailing.BackColor = Color.Transparent;
                this.chkTrailing.Location = new Point(320, 10);
                this.chkTrailing.Name = "chkTrailing";
                this.chkTrailing.Size = new Size(155, 19);
                this.chkTrailing.TabIndex = 5;
                this.chkTrailing.UseVisualStyleBackColor = false;
                this.chkTrailing.NonResizableFont = true;
                this.chkTrailing.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));
                //
                // txtTrailing
                //
                this.txtTrailing.BackColor = Color.Transparent;
                this.txtTrailing.Location = new Point(487, 8);
                this.txtTrailing.Name = "txtTrailing";
                this.txtTrailing.Size = new Size(60, 23);
                this.txtTrailing.TabIndex = 6;
                this.txtTrailing.DecimalPlaces = 1;

                this.txtTrailing.MinValue = new decimal(new int[] {
                                                        1,
                                                        0,
                                                        0,
                                                        65536});
                this.txtTrailing.MaxValue = new decimal(new int[] {
                                                        1000,
                                                        0,
                                                        0,
                                                        0});
                this.txtTrailing.NumValue = new decimal(new int[] {
                                                        1,
                                                        0,
                                                        0,
                                                        65536});
                this.txtTrailing.Step = new decimal(new int[] {
                                                        1,
                                                        0,
                                                        0,
                                                        0});
                this.txtTrailing.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));
                // 
                // chkTradingBars
                //
                this.chkTradingBars.BackColor = Color.Transparent;
                this.chkTradingBars.Location = new Point(320, 44);
                this.chkTradingBars.Name = "chkTradingBars";
                this.chkTradingBars.Size = new Size(155, 19);
                this.chkTradingBars.TabIndex = 5;
                this.chkTradingBars.UseVisualStyleBackColor = false;
                this.chkTradingBars.NonResizableFont = true;
                this.chkTradingBars.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));
                //
                // txtTradingBars
                //
                this.txtTradingBars.BackColor = Color.Transparent;
                this.txtTradingBars.Location = new Point(487, 42);
                this.txtTradingBars.Name = "txtTradingBars";
                this.txtTradingBars.Size = new Size(60, 23);
                this.txtTradingBars.TabIndex = 6;
                this.txtTradingBars.MinValue = 1;
                this.txtTradingBars.MaxValue = 100000;
                this.txtTradingBars.NumValue = 1;
                this.txtTradingBars.Step = 1;
                this.txtTradingBars.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));
                // 
                // lblUnit1
                // 
                this.lblUnit1.AutoSize = true;
                this.lblUnit1.BackColor = Color.Transparent;
                this.lblUnit1.Location = new Point(545, 44);
                this.lblUnit1.Name = "lblUnit1";
                this.lblUnit1.Size = new Size(94, 19);
                this.lblUnit1.TabStop = false;
                this.lblUnit1.NonResizableFont = true;
                this.lblUnit1.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)));

                this.Controls.Add(this.grpTop);
                pnlEntering.ResumeLayout(false);
                pnlEntering.PerformLayout();
                pnlExiting.ResumeLayout(false);
                pnlExiting.PerformLayout();
                grpOperationSettings.ResumeLayout(false);
                grpOperationSettings.PerformLayout();
                grpTop.ResumeLayout(false);
                grpTop.PerformLayout();
                this.ResumeLayout(false);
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
                if (GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;                    
                    this.txtName.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
                    this.lblName.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
                    this.lblEntering.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
                    this.btnEnteringTest.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
                    this.lblExiting.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
                    this.btnExitingTest.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
                    this.lblTimeInterval.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
                    this.cmbTimeIntervals.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
                    this.lblStrategyOperationSettings.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
                    this.chkProfit.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
                    this.txtProfit.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
                    this.lblUnit3.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
                    this.chkLose.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
                    this.txtLose.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
                    this.lblUnit2.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
                    this.chkTrailing.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
                    this.txtTrailing.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
                    this.chkTradingBars.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
                    this.txtTradingBars.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
                    this.lblUnit1.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
                    this.helpButtonMinimal1.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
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
                lblName.Text=TcTextTranslation.ArabizingFormText(Common.TextUtils.Translate(4), 4);
                lblEntering.Text = TcTextTranslation.ArabizingFormText(Common.TextUtils.Translate(5), 5);
                lblExiting.Text = TcTextTranslation.ArabizingFormText(Common.TextUtils.Translate(6), 6);
                btnEnteringTest.Text = TcTextTranslation.ArabizingFormText(Common.TextUtils.Translate(39),39);
                btnExitingTest.Text=TcTextTranslation.ArabizingFormText(Common.TextUtils.Translate(40), 40);
                lblTimeInterval.Text = TcTextTranslation.ArabizingFormText(Common.TextUtils.Translate(8), 8);
                lblStrategyOperationSettings.HeadlineText = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, TcTextTranslation.ArabizingFormText(Common.TextUtils.Translate(12), 12));
                chkProfit.Text=TcTextTranslation.ArabizingFormText(Common.TextUtils.Translate(13), 13);
                chkLose.Text = TcTextTranslation.ArabizingFormText(Common.TextUtils.Translate(14), 14);
                chkTrailing.Text = TcTextTranslation.ArabizingFormText(Common.TextUtils.Translate(15), 15);
                chkTradingBars.Text = TcTextTranslation.ArabizingFormText(Common.TextUtils.Translate(16), 16);
                lblUnit3.Text = TcTextTranslation.ArabizingFormText(Common.TextUtils.Translate(18), 18);
                lblUnit2.Text = TcTextTranslation.ArabizingFormText(Common.TextUtils.Translate(18), 18);
                lblUnit1.Text = TcTextTranslation.ArabizingFormText(Common.TextUtils.Translate(17), 17);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void setControlsProperties()
        {
            try
            {
                tbxEnteringStrategy.DisabledColor = ObtaRia.Main.CurrentTheme.EnterBackColor;
                tbxEnteringStrategy.BackColor = ObtaRia.Main.CurrentTheme.EnterBackColor;
                tbxExitingStrategy.DisabledColor = ObtaRia.Main.CurrentTheme.ExitBackColor;
                tbxExitingStrategy.BackColor = ObtaRia.Main.CurrentTheme.ExitBackColor;
                txtEnteringStrategy.BorderStyle = BorderStyle.None;
                txtExitingStrategy.BorderStyle = BorderStyle.None;
                pnlEntering.BackColor = ObtaRia.Main.CurrentTheme.EnterBackColor;
                pnlExiting.BackColor = ObtaRia.Main.CurrentTheme.ExitBackColor;
                grpOperationSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
                txtProfit.Enabled = false;
                txtLose.Enabled = false;
                txtTrailing.Enabled = false;
                txtTradingBars.Enabled = false; 
            }
            catch(Exception ex)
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
                    grpTop.Location = new Point(Width - grpTop.Size.Width - grpTop.Location.X, grpTop.Location.Y);
                    lblName.Location = new Point(grpTop.Width - lblName.Size.Width - lblName.Location.X, lblName.Location.Y);
                    txtName.Location = new Point(grpTop.Width - txtName.Size.Width - txtName.Location.X, txtName.Location.Y);
                    pnlEntering.Location = new Point(grpTop.Width - pnlEntering.Size.Width - pnlEntering.Location.X, pnlEntering.Location.Y);
                    txtEnteringStrategy.Location = new Point(pnlEntering.Width - txtEnteringStrategy.Size.Width - txtEnteringStrategy.Location.X, txtEnteringStrategy.Location.Y);
                    lblEntering.Location = new Point(pnlEntering.Width - lblEntering.Size.Width - lblEntering.Location.X, lblEntering.Location.Y);
                    btnEnteringTest.Location = new Point(pnlEntering.Width - btnEnteringTest.Size.Width - btnEnteringTest.Location.X, btnEnteringTest.Location.Y);
                    pnlExiting.Location = new Point(grpTop.Width - pnlExiting.Size.Width - pnlExiting.Location.X, pnlExiting.Location.Y);
                    lblExiting.Location = new Point(pnlExiting.Width - lblExiting.Size.Width - lblExiting.Location.X, lblExiting.Location.Y);
                    txtExitingStrategy.Location = new Point(pnlExiting.Width - txtExitingStrategy.Size.Width - txtExitingStrategy.Location.X, txtExitingStrategy.Location.Y);
                    btnExitingTest.Location = new Point(pnlExiting.Width - btnExitingTest.Size.Width - btnExitingTest.Location.X, btnExitingTest.Location.Y);
                    lblTimeInterval.Location = new Point(grpTop.Width - lblTimeInterval.Size.Width - lblTimeInterval.Location.X, lblTimeInterval.Location.Y);
                    cmbTimeIntervals.Location = new Point(grpTop.Width - cmbTimeIntervals.Size.Width - cmbTimeIntervals.Location.X, cmbTimeIntervals.Location.Y);
                    lblStrategyOperationSettings.Location = new Point(grpTop.Width - lblStrategyOperationSettings.Size.Width - lblStrategyOperationSettings.Location.X, lblStrategyOperationSettings.Location.Y);
                    grpOperationSettings.Location = new Point(grpTop.Width - grpOperationSettings.Size.Width - grpOperationSettings.Location.X, grpOperationSettings.Location.Y);
                    chkProfit.Location = new Point(grpOperationSettings.Width - chkProfit.Size.Width - chkProfit.Location.X, chkProfit.Location.Y);
                    chkLose.Location = new Point(grpOperationSettings.Width - chkLose.Size.Width - chkLose.Location.X, chkLose.Location.Y);
                    chkTrailing.Location = new Point(grpOperationSettings.Width - chkTrailing.Size.Width - chkTrailing.Location.X, chkTrailing.Location.Y);
                    chkTradingBars.Location = new Point(grpOperationSettings.Width - chkTradingBars.Size.Width - chkTradingBars.Location.X, chkTradingBars.Location.Y);
                    lblUnit3.Location = new Point(grpOperationSettings.Width - lblUnit3.Size.Width - lblUnit3.Location.X, lblUnit3.Location.Y);
                    lblUnit2.Location = new Point(grpOperationSettings.Width - lblUnit2.Size.Width - lblUnit2.Location.X, lblUnit2.Location.Y);
                    lblUnit1.Location = new Point(grpOperationSettings.Width - lblUnit1.Size.Width - lblUnit1.Location.X, lblUnit1.Location.Y);
                    txtProfit.Location = new Point(grpOperationSettings.Width - txtProfit.Size.Width - txtProfit.Location.X, txtProfit.Location.Y);
                    txtLose.Location = new Point(grpOperationSettings.Width - txtLose.Size.Width - txtLose.Location.X, txtLose.Location.Y);
                    txtTrailing.Location = new Point(grpOperationSettings.Width - txtTrailing.Size.Width - txtTrailing.Location.X, txtTrailing.Location.Y);
                    txtTradingBars.Location = new Point(grpOperationSettings.Width - txtTradingBars.Size.Width - txtTradingBars.Location.X, txtTradingBars.Location.Y);
                    helpButtonMinimal1.Location = new Point(grpTop.Width - helpButtonMinimal1.Size.Width - helpButtonMinimal1.Location.X, helpButtonMinimal1.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void LoadAvailbleIntervals()
        {
            try
            {
                cmbTimeIntervals.SuspendLayout(); 
                cmbTimeIntervals.Items.Clear();
                
                cmbTimeIntervals.Items.Add(new ExtendedComboBoxItem("OneMin", TcTextTranslation.ArabizingFormText(Common.TextUtils.Translate(10), 10)));
                cmbTimeIntervals.Items.Add(new ExtendedComboBoxItem("DayMin", TcTextTranslation.ArabizingFormText(Common.TextUtils.Translate(11), 11)));

                cmbTimeIntervals.SelectedIndexWithoutEvetns = 1;
                cmbTimeIntervals.ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void InitFormulaEditor()
        {
            try
            {
                tbxEnteringStrategy.AllowSeveralTextStyleDrawing = false;
                tbxEnteringStrategy.WordWrap = false;
                tbxEnteringStrategy.WordWrapMode = WordWrapMode.WordWrapControlWidth;
                tbxEnteringStrategy.Multiline = true;
                tbxEnteringStrategy.HighlightingRangeType = HighlightingRangeType.AllTextRange;

                tbxExitingStrategy.AllowSeveralTextStyleDrawing = false;
                tbxExitingStrategy.WordWrap = false;
                tbxExitingStrategy.WordWrapMode = WordWrapMode.WordWrapControlWidth;
                tbxExitingStrategy.Multiline = true;
                tbxExitingStrategy.HighlightingRangeType = HighlightingRangeType.AllTextRange;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void chkTradingBars_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                txtTradingBars.Enabled = chkTradingBars.Checked;
            }
            catch(Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void chkTrailing_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                txtTrailing.Enabled = chkTrailing.Checked;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void chkLose_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                txtLose.Enabled = chkLose.Checked;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void chkProfit_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                txtProfit.Enabled = chkProfit.Checked;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Methods ..
        #region overrides ..

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="UserControl" /> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources.
        ///                 false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Size = new Size(742, 591);
        }

        #region Fields

        internal CustomGroupBox grpTop;
        internal CustomTextBox txtName;
        internal CustomLabel lblName;
        internal Panel pnlEntering;
        internal CustomLabel lblEntering;
        internal CustomEquationEditorControl tbxEnteringStrategy;
        internal ChartControl4.GaldaTix.Coding.TCScrollableTextBox txtEnteringStrategy;
        internal CustomButton btnEnteringTest;
        internal Panel pnlExiting;
        internal CustomLabel lblExiting;
        internal CustomEquationEditorControl tbxExitingStrategy;
        internal ChartControl4.GaldaTix.Coding.TCScrollableTextBox txtExitingStrategy;
        internal CustomButton btnExitingTest;
        internal CustomButton btnRunBackTestingStrategy;
        internal CustomLabel lblTimeInterval;
        internal CustomComboBox cmbTimeIntervals;
        internal CustomHeadline lblStrategyOperationSettings;
        internal CustomGroupBox grpOperationSettings;
        internal CustomCheckBox chkProfit;
        internal CustomNumericUpDown txtProfit;
        internal CustomLabel lblUnit3;
        internal CustomCheckBox chkLose;
        internal CustomNumericUpDown txtLose;
        internal CustomLabel lblUnit2;
        internal CustomCheckBox chkTrailing;
        internal CustomNumericUpDown txtTrailing;
        internal CustomCheckBox chkTradingBars;
        internal CustomLabel lblUnit1;
        internal CustomNumericUpDown txtTradingBars;
        internal CustomHelpButton helpButtonMinimal1;
        private IContainer components;

        #endregion
    }
}
