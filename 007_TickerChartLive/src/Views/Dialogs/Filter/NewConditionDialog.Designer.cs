using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
namespace TickerChartLive.Views.Dialogs.Filter
{
	using Forms = FenvoVo.Forms;

	[DesignerGenerated]
	public class NewConditionDialog : CustomDialogBox
	{


		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.Load += new EventHandler(frm_NewCondition_Load);
			this.Shown += new EventHandler(frm_NewCondition_Shown);
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(885, 547);
			this.MaximizeBox = false;
			this.MaximumSize = new Size(1920, 1040);
			this.MinimizeBox = false;
			this.Name = "NewConditionDialog";
			this.ShowIcon = false;
			this.Text = "frm_Condition";
			this.ResumeLayout(false);
		}

		public bool AddNewCondition { get; set; } = false;
		public string CurrentWatchListId { get; set; }
		public string ConditionFileToImport
		{
			private get
			{
				return _ConditionFileToImport;
			}
			set
			{
				_ConditionFileToImport = value;
			}
		}

		public NewConditionDialog(TickerChartLive.Views.Screens.MarketWatch.MarketWatchScreen parent)
		{
			AddNewCondition = false;

			_SelectedItemBackColor1 = ObtaRia.Main.CurrentTheme.CustomColumn_Condition_BackColor1;
			_SelectedItemBackColor2 = ObtaRia.Main.CurrentTheme.CustomColumn_Condition_BackColor2;
			_SelectedItemBackColor3 = ObtaRia.Main.CurrentTheme.CustomColumn_Condition_BackColor3;
			_SelectedItemBackColor4 = ObtaRia.Main.CurrentTheme.CustomColumn_Condition_BackColor4;
			_SelectedItemBackColor5 = ObtaRia.Main.CurrentTheme.CustomColumn_Condition_BackColor5;

			try
			{
				_BackColors = new Color[] { _SelectedItemBackColor1, _SelectedItemBackColor2, _SelectedItemBackColor3, _SelectedItemBackColor4, _SelectedItemBackColor5 };

				this.Closing += new System.ComponentModel.CancelEventHandler(frm_NewCondition_Closing);

				InitializeComponent();

				InitDesigner();

				this._marketWatchScreen = parent;
				this.IsResizable = true;
				this.ShowMaxButton = false;
				this.ShowMinButton = false;
				this.MinimumSize = new Size(885, 485);

				SetControlsDirection();
				SetControlsText();
				SetControlsProperties();
				UpdateLayout();

				this.Size = new Size(Common.AppConfiguration.GetInstance.FrmNewConditionWidth, Common.AppConfiguration.GetInstance.FrmNewConditionHeight);

				this.Invalidate();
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
				this.pnlConditions = new cntrl_FlowLayoutPanleEx();
				this.pnlConditions.GiveFeedback += new GiveFeedbackEventHandler(pnlConditions_GiveFeedback);
				this.pnlConditions.DragEnter += new DragEventHandler(pnlConditions_DragEnter);
				this.pnlConditions.DragDrop += new DragEventHandler(pnlConditions_DragDrop);
				this.pnlConditions.Paint += new PaintEventHandler(pnlConditions_Paint);
				this.gbConditon = new CustomGroupBox();
				this.loadingPnl = new CustomLoadingPanel();
				this.btnAddNewCondition = new CustomButton();
				this.btnAddNewCondition.Click += new EventHandler(btnAddNewCondition_Click);
				this.gbOperation = new CustomGroupBox();
				this.btnOR = new CustomButton();
				this.btnOR.Click += new EventHandler(btnOR_Click);
				this.btnAND = new CustomButton();
				this.btnAND.Click += new EventHandler(btnAND_Click);
				this.btnCloseBrace = new CustomButton();
				this.btnCloseBrace.Click += new EventHandler(btnCloseBrace_Click);
				this.btnOpenBrace = new CustomButton();
				this.btnOpenBrace.Click += new EventHandler(btnOpenBrace_Click);
				this.cmboColumns = new FenvoVo.CustomControls.ComboBox.CustomComboBox((Font)null);
				this.cmboColumns.ComboBox_SelectedIndexChanged += new FenvoVo.CustomControls.ComboBox.CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.cmboColumns_ComboBox_SelectedIndexChanged);
				this.chkUploadFilter = new CustomCheckBox();
				this.chkUploadFilter.Click += new EventHandler(chkUploadFilter_Click);
				this.chkExcludeIndexes = new CustomCheckBox();
				this.chkExcludETFs = new CustomCheckBox();
				this.chkExcludeParallel = new CustomCheckBox();
				this.txtFilterName = new CustomTextBox();
				this.lbl_FilterName = new CustomLabel();
				this.btnDeleteFilter = new CustomTextButton();
				this.btnDeleteFilter.Click += new EventHandler(btnDeleteFilter_Click);
				this.btnAddNewFilter = new CustomTextButton();
				this.btnAddNewFilter.Click += new EventHandler(btnAddNewFilter_Click);
				this.lstFilters = new CustomListBox();
				this.lstFilters.Paint += new PaintEventHandler(lstFilters_Paint);
				this.lstFilters.ItemSelected += new CustomListBox.ItemActionEventHandler(lstFilters_ItemSelected);
				this.btnMoveDown = new CustomTextButton();
				this.btnMoveDown.ButtonMouseDown += new CustomTextButton.ButtonMouseDownEventHandler(btnMoveDown_MouseDown);
				this.btnMoveUp = new CustomTextButton();
				this.btnMoveUp.ButtonMouseDown += new CustomTextButton.ButtonMouseDownEventHandler(btnMoveUp_MouseDown);
				this.btnExport = new CustomButton();
				this.btnExport.Click += new EventHandler(btnExport_Click);
				this.btnClosing = new CustomButton();
				this.btnClosing.Click += new EventHandler(btnClosing_Click);
				this.customHelpButton1 = new CustomHelpButton(Common.VideoTutorialID.ConditionDilaog_52);
				this.gbConditon.SuspendLayout();
				this.gbOperation.SuspendLayout();
				this.SuspendLayout();

				// 
				// flpConditions
				// 
				this.pnlConditions.BackColor = Color.Transparent;
				this.pnlConditions.Dock = DockStyle.Fill;
				this.pnlConditions.Location = new Point(0, 13);
				this.pnlConditions.Mirrored = false;
				this.pnlConditions.Name = "flpConditions";
				this.pnlConditions.Size = new Size(631, 176);
				this.pnlConditions.TabIndex = 13;
				this.pnlConditions.FlowDirection = FlowDirection.LeftToRight;
				// 
				// gbConditon
				// 
				this.gbConditon.BackColor = Color.Transparent;
				this.gbConditon.Controls.Add(this.loadingPnl);
				this.gbConditon.Controls.Add(this.customHelpButton1);
				this.gbConditon.Controls.Add(this.btnAddNewCondition);
				this.gbConditon.Controls.Add(this.gbOperation);
				this.gbConditon.Controls.Add(this.btnOR);
				this.gbConditon.Controls.Add(this.btnAND);
				this.gbConditon.Controls.Add(this.btnCloseBrace);
				this.gbConditon.Controls.Add(this.btnOpenBrace);
				this.gbConditon.Controls.Add(this.txtFilterName);
				this.gbConditon.Controls.Add(this.lbl_FilterName);
				this.gbConditon.Controls.Add(this.cmboColumns);
				this.gbConditon.Controls.Add(this.chkUploadFilter);
				this.gbConditon.Controls.Add(this.chkExcludeIndexes);
				this.gbConditon.Controls.Add(this.chkExcludETFs);
				this.gbConditon.Controls.Add(this.chkExcludeParallel);
				this.gbConditon.FlatStyle = FlatStyle.Flat;
				this.gbConditon.Location = new Point(221, 44);
				this.gbConditon.Name = "gbConditon";
				this.gbConditon.Size = new Size(652, 447);
				this.gbConditon.TabIndex = 29;
				this.gbConditon.TabStop = false;
				this.gbConditon.Text = "CUSTOM_COLUMN.CONDITION_GROUPBOX.TEXT";
				this.gbConditon.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				// 
				// loadingPnl
				// 
				this.loadingPnl.Location = new Point(0, 0);
				this.loadingPnl.Size = this.gbConditon.Size;
				// 
				// btnAddNewCondition
				// 
				this.btnAddNewCondition.Text = "CUSTOM_COLUMN.ADD_NEW_CONDITION_BUTTON.TEXT";
				this.btnAddNewCondition.Location = new Point(168, 50);
				this.btnAddNewCondition.Name = "btnAddNewCondition";
				this.btnAddNewCondition.Size = new Size(145, 22);
				this.btnAddNewCondition.TabIndex = 21;
				this.btnAddNewCondition.NonResizableFont = true;
				this.btnAddNewCondition.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				// 
				// gbOperation
				// 
				this.gbOperation.Controls.Add(this.pnlConditions);
				this.gbOperation.FlatStyle = FlatStyle.Flat;
				this.gbOperation.Location = new Point(12, 78);
				this.gbOperation.Name = "gbOperation";
				this.gbOperation.Padding = new Padding(0);
				this.gbOperation.Size = new Size(631, 264);
				this.gbOperation.TabIndex = 20;
				this.gbOperation.TabStop = false;
				this.gbOperation.Text = "CUSTOM_COLUMN.OPERATION_GROUPBOX.TEXT";
				this.gbOperation.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				// 
				// btnOR
				// 
				this.btnOR.Text = "OR";
				this.btnOR.Location = new Point(128, 50);
				this.btnOR.Name = "btnOR";
				this.btnOR.Size = new Size(22, 22);
				this.btnOR.TabIndex = 10;
				this.btnOR.NonResizableFont = true;
				this.btnOR.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				// 
				// btnAND
				// 
				this.btnAND.Text = "AND";
				this.btnAND.Location = new Point(90, 50);
				this.btnAND.Name = "btnAND";
				this.btnAND.Size = new Size(22, 22);
				this.btnAND.TabIndex = 9;
				this.btnAND.NonResizableFont = true;
				this.btnAND.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				// 
				// btnCloseBrace
				// 
				this.btnCloseBrace.Text = ")";
				this.btnCloseBrace.Location = new Point(53, 50);
				this.btnCloseBrace.Name = "btnCloseBrace";
				this.btnCloseBrace.Size = new Size(22, 22);
				this.btnCloseBrace.TabIndex = 8;
				this.btnCloseBrace.NonResizableFont = true;
				this.btnCloseBrace.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				// 
				// btnOpenBrace
				// 
				this.btnOpenBrace.Text = "(";
				this.btnOpenBrace.Location = new Point(18, 50);
				this.btnOpenBrace.Name = "btnOpenBrace";
				this.btnOpenBrace.Size = new Size(22, 22);
				this.btnOpenBrace.TabIndex = 7;
				this.btnOpenBrace.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				this.btnOpenBrace.NonResizableFont = true;
				// 
				// cmboColumns
				// 
				this.cmboColumns.BackColor = Color.Transparent;
				this.cmboColumns.Location = new Point(420, 351);
				this.cmboColumns.Name = "cmboColumns";
				this.cmboColumns.Size = new Size(197, 26);
				this.cmboColumns.NonResizableFont = true;
				this.cmboColumns.TabIndex = 0;
				// 
				// chkUploadFilter
				// 
				this.chkUploadFilter.BackColor = Color.Transparent;
				this.chkUploadFilter.Location = new Point(12, 353);
				this.chkUploadFilter.Image = ObtaRia.Main.CurrentTheme.Condition_Upload_Filter_Icon;
				this.chkUploadFilter.Name = "chkUploadFilter";
				this.chkUploadFilter.Size = new Size(420, 21);
				this.chkUploadFilter.UseVisualStyleBackColor = false;
				this.chkUploadFilter.NonResizableFont = true;
				this.chkUploadFilter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				this.chkUploadFilter.DrawAsDisabled = true;
				this.chkUploadFilter.Checked = false;
				this.chkUploadFilter.AutoCheck = false;
				// 
				// chkExcludeIndexes
				// 
				this.chkExcludeIndexes.BackColor = Color.Transparent;
				this.chkExcludeIndexes.Location = new Point(12, 385);
				this.chkExcludeIndexes.Name = "chkExcludeIndexes";
				this.chkExcludeIndexes.Size = new Size(250, 21);
				this.chkExcludeIndexes.Text = "CUSTOM_COLUMN.CHK_EXCLUDE_OTHERS.TEXT";
				this.chkExcludeIndexes.UseVisualStyleBackColor = false;
				this.chkExcludeIndexes.NonResizableFont = true;
				this.chkExcludeIndexes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				// 
				// chkExcludETFs
				// 
				this.chkExcludETFs.BackColor = Color.Transparent;
				this.chkExcludETFs.Location = new Point(12, 417);
				this.chkExcludETFs.Name = "chkExcludETFs";
				this.chkExcludETFs.Size = new Size(400, 21);
				this.chkExcludETFs.Text = "CUSTOM_COLUMN.CHK_EXCLUDE_ETFS.TEXT";
				this.chkExcludETFs.UseVisualStyleBackColor = false;
				this.chkExcludETFs.NonResizableFont = true;
				this.chkExcludETFs.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				// 
				// chkExcludeParallel
				// 
				this.chkExcludeParallel.BackColor = Color.Transparent;
				this.chkExcludeParallel.Location = new Point(272, 385);
				this.chkExcludeParallel.Name = "chkExcludeParallel";
				this.chkExcludeParallel.Size = new Size(400, 21);
				this.chkExcludeParallel.Text = "CUSTOM_COLUMN.CHK_EXCLUDE_PARALLEL.TEXT";
				this.chkExcludeParallel.UseVisualStyleBackColor = false;
				this.chkExcludeParallel.NonResizableFont = true;
				this.chkExcludeParallel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				// 
				// txtFilterName
				// 
				this.txtFilterName.HideSelection = true;
				this.txtFilterName.Location = new Point(106, 10);
				this.txtFilterName.Name = "txtFilterName";
				this.txtFilterName.SelectedText = "";
				this.txtFilterName.SelectionLength = 0;
				this.txtFilterName.SelectionStart = 0;
				this.txtFilterName.Size = new Size(332, 24);
				this.txtFilterName.TabIndex = 1;
				this.txtFilterName.NonResizableFont = true;
				this.txtFilterName.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				// 
				// lbl_FilterName
				// 
				this.lbl_FilterName.AutoSize = true;
				this.lbl_FilterName.BackColor = Color.Transparent;
				this.lbl_FilterName.Location = new Point(6, 16);
				this.lbl_FilterName.Name = "lbl_FilterName";
				this.lbl_FilterName.Size = new Size(94, 18);
				this.lbl_FilterName.TabIndex = 0;
				this.lbl_FilterName.Text = "CUSTOM_COLUMN.LBL_FILTER_NAME.TEXT";
				this.lbl_FilterName.NonResizableFont = true;
				this.lbl_FilterName.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				// 
				// btnDeleteFilter
				// 
				this.btnDeleteFilter.BackColor = Color.Transparent;
				this.btnDeleteFilter.ButtonImage = null;
				this.btnDeleteFilter.ButtonImageHover = null;
				this.btnDeleteFilter.ButtonText = "CUSTOM_COLUMN.BTN_DELETE.TEXT";
				this.btnDeleteFilter.Location = new Point(90, 44);
				this.btnDeleteFilter.Name = "btnDeleteFilter";
				this.btnDeleteFilter.Size = new Size(78, 21);
				this.btnDeleteFilter.TabIndex = 28;
				this.btnDeleteFilter.NonResizableFont = true;
				this.btnDeleteFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				// 
				// btnAddNewFilter
				// 
				this.btnAddNewFilter.BackColor = Color.Transparent;
				this.btnAddNewFilter.ButtonImage = null;
				this.btnAddNewFilter.ButtonImageHover = null;
				this.btnAddNewFilter.ButtonText = "CUSTOM_COLUMN.BTN_NEW.TEXT";
				this.btnAddNewFilter.Location = new Point(15, 44);
				this.btnAddNewFilter.Name = "btnAddNewFilter";
				this.btnAddNewFilter.Size = new Size(70, 21);
				this.btnAddNewFilter.TabIndex = 27;
				this.btnAddNewFilter.NonResizableFont = true;
				this.btnAddNewFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				// 
				// lstFilters
				// 
				this.lstFilters.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
				this.lstFilters.BorderStyle = BorderStyle.None;
				this.lstFilters.ItemWidth = 0;
				this.lstFilters.Location = new Point(15, 70);
				this.lstFilters.MultiSelect = false;
				this.lstFilters.Name = "lstFilters";
				this.lstFilters.Padding = new Padding(4);
				this.lstFilters.SelectedIndex = -1;
				this.lstFilters.SelectedItem = null;
				this.lstFilters.ShowTick = false;
				this.lstFilters.ShowVerticalScroll = true;
				this.lstFilters.Size = new Size(200, 353);
				this.lstFilters.TabIndex = 26;
				this.lstFilters.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly;
				this.lstFilters.TickImage = null;
				this.lstFilters.NonResizableFont = true;
				this.lstFilters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
				// 
				// btnMoveUp
				// 
				this.btnMoveUp.ButtonImage = null;
				this.btnMoveUp.ButtonImageHover = null;
				this.btnMoveUp.ButtonText = null;
				this.btnMoveUp.Location = new Point(35, 432);
				this.btnMoveUp.Name = "btnMoveUp";
				this.btnMoveUp.BackColor = Color.Transparent;
				this.btnMoveUp.Size = new Size(60, 19);
				this.btnMoveUp.TabIndex = 3;
				this.btnMoveUp.NonResizableFont = true;
				this.btnMoveUp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				this.btnMoveUp.Enabled = false;
				// 
				// btnMoveDown
				// 
				this.btnMoveDown.ButtonImage = null;
				this.btnMoveDown.ButtonImageHover = null;
				this.btnMoveDown.ButtonText = null;
				this.btnMoveDown.Location = new Point(130, 432);
				this.btnMoveDown.Name = "btnMoveDown";
				this.btnMoveDown.Size = new Size(70, 19);
				this.btnMoveDown.AutoSize = true;
				this.btnMoveDown.TabIndex = 3;
				this.btnMoveDown.NonResizableFont = true;
				this.btnMoveDown.BackColor = Color.Transparent;
				this.btnMoveDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				this.btnMoveDown.Enabled = false;
				// 
				// btnExport
				// 
				this.btnExport.Location = new Point(15, 462);
				this.btnExport.Size = new Size(200, 28);
				this.btnExport.NonResizableFont = true;
				this.btnExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				this.btnExport.Button_Image_Idle = ObtaRia.Main.CurrentTheme.Watchlist_Export_Button;
				this.btnExport.Enabled = false;
				// 
				// btnClosing
				// 
				this.btnClosing.Text = "CUSTOM_COLUMN.BTN_CLOSE.TEXT";
				this.btnClosing.Location = new Point(798, 512);
				this.btnClosing.Name = "btnClosing";
				this.btnClosing.Size = new Size(75, 22);
				this.btnClosing.TabIndex = 23;
				this.btnClosing.NonResizableFont = true;
				this.btnClosing.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				// 
				// customHelpButton1
				// 
				this.customHelpButton1.BackColor = Color.Transparent;
				this.customHelpButton1.AutoSize = true;
				this.customHelpButton1.TabIndex = 6;
				this.customHelpButton1.Location = new Point(this.cmboColumns.Location.X + this.cmboColumns.Size.Width + 5, this.cmboColumns.Location.Y + 5);
				this.customHelpButton1.Name = "customHelpButton1";
				this.customHelpButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				//
				// NewConditionDialog
				// 
				this.Controls.Add(this.btnClosing);
				this.Controls.Add(this.gbConditon);
				this.Controls.Add(this.btnDeleteFilter);
				this.Controls.Add(this.btnAddNewFilter);
				this.Controls.Add(this.lstFilters);
				this.Controls.Add(this.btnMoveUp);
				this.Controls.Add(this.btnMoveDown);
				this.Controls.Add(this.btnExport);
				this.gbConditon.ResumeLayout(false);
				this.gbConditon.PerformLayout();
				this.gbOperation.ResumeLayout(false);
				this.ResumeLayout(false);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		#region Variables

		private TickerChartLive.Views.Screens.MarketWatch.MarketWatchScreen _marketWatchScreen;

		private System.ComponentModel.Container components;


		private cntrl_FlowLayoutPanleEx pnlConditions;
		private Color _SelectedItemBackColor1;
		private Color _SelectedItemBackColor2;
		private Color _SelectedItemBackColor3;
		private Color _SelectedItemBackColor4;
		private Color _SelectedItemBackColor5;
		internal CustomGroupBox gbConditon;
		internal CustomLoadingPanel loadingPnl;
		internal CustomButton btnAddNewCondition;
		internal FenvoVo.CustomControls.ComboBox.CustomComboBox cmboColumns;
		internal CustomGroupBox gbOperation;
		internal CustomButton btnOpenBrace;
		internal CustomButton btnCloseBrace;
		internal CustomButton btnAND;
		internal CustomButton btnOR;
		internal CustomTextButton btnMoveDown;
		internal CustomTextButton btnMoveUp;
		internal CustomButton btnExport;
		internal CustomTextBox txtFilterName;
		internal CustomLabel lbl_FilterName;
		internal CustomCheckBox chkExcludeIndexes;
		internal CustomCheckBox chkExcludETFs;
		internal CustomCheckBox chkExcludeParallel;
		internal CustomCheckBox chkUploadFilter;
		internal CustomTextButton btnDeleteFilter;
		internal CustomTextButton btnAddNewFilter;
		internal CustomListBox lstFilters;

		internal CustomButton btnClosing;
		internal CustomHelpButton customHelpButton1;
		private Point _DragPositionStart;
		private Cursor _DragPositionsCursor;
		private System.Type _DragType;
		private Color[] _BackColors;
		private string _ConditionFileToImport;
		private string _currentConditionId;

		#endregion

		#region Private Methods

		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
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

		private void SetControlsDirection()
		{
			try
			{
				if (!Common.GlobalFlags.IsArabic)
					return;

				RightToLeft = RightToLeft.Yes;

				lstFilters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;

				btnAddNewCondition.Anchor = AnchorStyles.Top | AnchorStyles.Right;

				btnOR.Anchor = AnchorStyles.Top | AnchorStyles.Right;

				btnAND.Anchor = AnchorStyles.Top | AnchorStyles.Right;

				btnCloseBrace.Anchor = AnchorStyles.Top | AnchorStyles.Right;

				btnOpenBrace.Anchor = AnchorStyles.Top | AnchorStyles.Right;

				txtFilterName.Anchor = AnchorStyles.Top | AnchorStyles.Right;

				lbl_FilterName.Anchor = AnchorStyles.Top | AnchorStyles.Right;

				chkUploadFilter.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				cmboColumns.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				chkExcludeIndexes.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				chkExcludETFs.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				chkExcludeParallel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

				btnDeleteFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				btnAddNewFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;

				btnMoveDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				btnMoveUp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

				btnExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

				btnClosing.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

				customHelpButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				customHelpButton1.Location = new Point(this.gbConditon.Width - this.customHelpButton1.Location.X - this.customHelpButton1.Width, this.customHelpButton1.Location.Y);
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
				TitleText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(this.Text, 13);

				btnAddNewFilter.ButtonText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(btnAddNewFilter.ButtonText, 14);
				btnDeleteFilter.ButtonText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(btnDeleteFilter.ButtonText, 15);

				lbl_FilterName.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(this.Text, 16);
				chkExcludeIndexes.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(chkExcludeIndexes.Text, 37);
				chkExcludETFs.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(chkExcludETFs.Text, 38);
				chkExcludeParallel.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(chkExcludeParallel.Text, 52);
				chkUploadFilter.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(chkUploadFilter.Text, 41);

				btnAddNewCondition.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(btnAddNewCondition.Text, 17);
				btnClosing.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(btnClosing.Text, 19);

				btnMoveDown.ButtonText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(btnMoveDown.ButtonText, 36);
				btnMoveUp.ButtonText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(btnMoveUp.ButtonText, 35);
				btnExport.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(btnExport.Text, 55);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void SetControlsProperties()
		{
			try
			{
				btnAddNewFilter.ButtonImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Add;
				btnAddNewFilter.ButtonImageHover = ObtaRia.Main.CurrentTheme.Watchlist_Image_AddHighlighted;
				btnDeleteFilter.ButtonImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Delete;
				btnDeleteFilter.ButtonImageHover = ObtaRia.Main.CurrentTheme.Watchlist_Image_DeleteHighlighted;

				chkExcludeIndexes.Checked = true;
				chkExcludETFs.Checked = true;
				chkExcludeParallel.Checked = true;
				chkExcludeParallel.Visible = true;
				if (Common.GlobalFlags.IsArabic)
				{
					btnOpenBrace.Text = "";
					btnOpenBrace.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OpenBrace;
					btnOpenBrace.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OpenBrace_Hover;
					btnCloseBrace.Text = "";
					btnCloseBrace.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_EndBrace;
					btnCloseBrace.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_EndBrace_Hover;
					btnAND.Text = "";
					btnAND.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_AND;
					btnAND.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_AND_Hover;
					btnOR.Text = "";
					btnOR.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OR;
					btnOR.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OR_Hover;
				}
				else
				{
					btnOpenBrace.Text = "";
					btnOpenBrace.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_EndBrace;
					btnOpenBrace.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_EndBrace_Hover;
					btnCloseBrace.Text = "";
					btnCloseBrace.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OpenBrace;
					btnCloseBrace.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OpenBrace_Hover;
					btnAND.Text = "";
					btnAND.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_AND_English;
					btnAND.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_AND_English_Hover;
					btnOR.Text = "";
					btnOR.Button_Image_Idle = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OR_English;
					btnOR.Button_Image_Hover = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_OR_English_Hover;
				}
				btnMoveUp.ButtonImage = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_Up;
				btnMoveUp.ButtonImageHover = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_UpHighlighted;
				btnMoveDown.ButtonImage = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_Down;
				btnMoveDown.ButtonImageHover = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_DownHighlighted;

				gbOperation.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
				pnlConditions.BackColor = Color.Transparent;
				pnlConditions.AllowDrop = true;
				pnlConditions.Padding = new Padding(3);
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
				if (!Common.GlobalFlags.IsArabic)
				{
					btnAddNewCondition.Anchor = AnchorStyles.Top | AnchorStyles.Left;
					btnOR.Anchor = AnchorStyles.Top | AnchorStyles.Left;
					btnAND.Anchor = AnchorStyles.Top | AnchorStyles.Left;
					btnCloseBrace.Anchor = AnchorStyles.Top | AnchorStyles.Left;
					btnOpenBrace.Anchor = AnchorStyles.Top | AnchorStyles.Left;
					txtFilterName.Anchor = AnchorStyles.Top | AnchorStyles.Left;
					lbl_FilterName.Anchor = AnchorStyles.Top | AnchorStyles.Left;
					chkUploadFilter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
					cmboColumns.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
					chkExcludeIndexes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
					chkExcludETFs.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
					chkExcludeParallel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
					btnDeleteFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left;
					btnAddNewFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left;
					lstFilters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
				}
				else
				{
					btnAddNewFilter.Location = new Point(base.Width - btnAddNewFilter.Size.Width - (btnAddNewFilter.Location.X), btnAddNewFilter.Location.Y);
					btnDeleteFilter.Location = new Point(base.Width - btnDeleteFilter.Size.Width - (btnDeleteFilter.Location.X), btnDeleteFilter.Location.Y);
					lstFilters.Location = new Point(base.Width - lstFilters.Size.Width - (lstFilters.Location.X), lstFilters.Location.Y);
					gbConditon.Location = new Point(base.Width - gbConditon.Size.Width - (gbConditon.Location.X), gbConditon.Location.Y);
					lbl_FilterName.Location = new Point(gbConditon.Width - lbl_FilterName.Size.Width - (lbl_FilterName.Location.X), lbl_FilterName.Location.Y);
					txtFilterName.Location = new Point(gbConditon.Width - txtFilterName.Size.Width - (txtFilterName.Location.X), txtFilterName.Location.Y);
					chkExcludeIndexes.Location = new Point(gbConditon.Width - chkExcludeIndexes.Size.Width - (chkExcludeIndexes.Location.X), chkExcludeIndexes.Location.Y);
					chkExcludETFs.Location = new Point(gbConditon.Width - chkExcludETFs.Size.Width - (chkExcludETFs.Location.X), chkExcludETFs.Location.Y);
					chkExcludeParallel.Location = new Point(gbConditon.Width - chkExcludeParallel.Size.Width - (chkExcludeParallel.Location.X), chkExcludeParallel.Location.Y);
					chkUploadFilter.Location = new Point(gbConditon.Width - chkUploadFilter.Size.Width - (chkUploadFilter.Location.X), chkUploadFilter.Location.Y);
					cmboColumns.Location = new Point(gbConditon.Width - cmboColumns.Size.Width - (cmboColumns.Location.X), cmboColumns.Location.Y);
					btnCloseBrace.Location = new Point(gbConditon.Width - btnCloseBrace.Size.Width - (btnCloseBrace.Location.X), btnCloseBrace.Location.Y);
					btnOpenBrace.Location = new Point(gbConditon.Width - btnOpenBrace.Size.Width - (btnOpenBrace.Location.X), btnOpenBrace.Location.Y);
					btnAND.Location = new Point(gbConditon.Width - btnAND.Size.Width - (btnAND.Location.X), btnAND.Location.Y);
					btnOR.Location = new Point(gbConditon.Width - btnOR.Size.Width - (btnOR.Location.X), btnOR.Location.Y);
					btnAddNewCondition.Location = new Point(gbConditon.Width - btnAddNewCondition.Size.Width - (btnAddNewCondition.Location.X), btnAddNewCondition.Location.Y);
					gbOperation.Location = new Point(gbConditon.Width - gbOperation.Size.Width - (gbOperation.Location.X), gbOperation.Location.Y);
					pnlConditions.Location = new Point(gbOperation.Width - pnlConditions.Size.Width - (pnlConditions.Location.X), pnlConditions.Location.Y);
					btnMoveDown.Location = new Point(base.Width - btnMoveDown.Size.Width - (btnMoveDown.Location.X), btnMoveDown.Location.Y);
					btnMoveUp.Location = new Point(base.Width - btnMoveUp.Size.Width - (btnMoveUp.Location.X), btnMoveUp.Location.Y);
					btnExport.Location = new Point(base.Width - btnExport.Size.Width - (btnExport.Location.X), btnExport.Location.Y);
					btnClosing.Location = new Point(base.Width - btnClosing.Size.Width - (btnClosing.Location.X), btnClosing.Location.Y);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		#endregion

		#region StartBuildingCondition

		private void btnOpenBrace_Click(object sender, EventArgs e)
		{
			try
			{
				TickerChartLive.Views.Controls.Filter.ConditionBraceControl ctrlCondition = new TickerChartLive.Views.Controls.Filter.ConditionBraceControl();
				ctrlCondition.BorderStyle = BorderStyle.None;
				ctrlCondition.pnlRemoveCondition.BackgroundImage = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_CloseCondition;
				ctrlCondition.pnlRemoveCondition.BackgroundImageLayout = ImageLayout.Center;
				ctrlCondition.onConditionMouseDown += Child_MouseDown;
				ctrlCondition.onConditionMouseMove += Child_MouseMove;
				ctrlCondition.onConditionClose += Control_Close;
				ctrlCondition.SelectedValue = "(";
				this.pnlConditions.Controls.Add(ctrlCondition);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void btnCloseBrace_Click(object sender, EventArgs e)
		{
			try
			{
				TickerChartLive.Views.Controls.Filter.ConditionBraceControl ctrlCondition = new TickerChartLive.Views.Controls.Filter.ConditionBraceControl();
				ctrlCondition.BorderStyle = BorderStyle.None;
				ctrlCondition.pnlRemoveCondition.BackgroundImage = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_CloseCondition;
				ctrlCondition.pnlRemoveCondition.BackgroundImageLayout = ImageLayout.Center;
				ctrlCondition.onConditionMouseDown += Child_MouseDown;
				ctrlCondition.onConditionMouseMove += Child_MouseMove;
				ctrlCondition.onConditionClose += Control_Close;
				ctrlCondition.SelectedValue = ")";
				this.pnlConditions.Controls.Add(ctrlCondition);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void btnAND_Click(object sender, EventArgs e)
		{
			try
			{
				TickerChartLive.Views.Controls.Filter.ConditionComboControl ctrlCondition = new TickerChartLive.Views.Controls.Filter.ConditionComboControl();
				ctrlCondition.BorderStyle = BorderStyle.None;
				ctrlCondition.pnlRemoveCondition.BackgroundImage = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_CloseCondition;
				ctrlCondition.pnlRemoveCondition.BackgroundImageLayout = ImageLayout.Center;
				ctrlCondition.onConditionMouseDown += Child_MouseDown;
				ctrlCondition.onConditionMouseMove += Child_MouseMove;
				ctrlCondition.onConditionClose += Control_Close;
				ctrlCondition.onConditionDoubleClick += Condition_DoubleClick;
				ctrlCondition.SelectedValue = "&";
				this.pnlConditions.Controls.Add(ctrlCondition);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void btnOR_Click(object sender, EventArgs e)
		{
			try
			{
				TickerChartLive.Views.Controls.Filter.ConditionComboControl ctrlCondition = new TickerChartLive.Views.Controls.Filter.ConditionComboControl();
				ctrlCondition.BorderStyle = BorderStyle.None;
				ctrlCondition.pnlRemoveCondition.BackgroundImage = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_CloseCondition;
				ctrlCondition.pnlRemoveCondition.BackgroundImageLayout = ImageLayout.Center;
				ctrlCondition.onConditionMouseDown += Child_MouseDown;
				ctrlCondition.onConditionMouseMove += Child_MouseMove;
				ctrlCondition.onConditionClose += Control_Close;
				ctrlCondition.onConditionDoubleClick += Condition_DoubleClick;
				ctrlCondition.SelectedValue = "|";
				this.pnlConditions.Controls.Add(ctrlCondition);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void btnAddNewCondition_Click(object sender, EventArgs e)
		{
			try
			{
				using (var newConditionDialog = new AddNewFilterConditionDialog())
				{
					if (newConditionDialog.ShowDialog() == DialogResult.OK) { AddCondition(newConditionDialog.Condition); }
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void ImportFilterFromFile()
		{
			string title = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Choose_Filter_File.Text", 113);
			string openLocation = Common.FilesPaths.UserDeskTopPath;
			string fileFilter = Services.Filter.MarketWatchFilterService.Instance.CustomFilterImportFileExtentionFilter;
			string conditionFilePath = "";

			if (Common.FileUtils.TryOpenFileUsingOpenFileDialog(this, title, openLocation, fileFilter, out conditionFilePath))
			{
				var customFilter = Services.Filter.MarketWatchFilterService.Instance.ImportCustomFilter(this, conditionFilePath);
				if (customFilter != null)
				{
					HandleImportedCustomFilter(customFilter);
				}
			}
		}

		private void HandleImportedCustomFilter(Services.Filter.CustomFilterInfo customFilter)
		{
			var newItem = new CustomListBoxItem(customFilter.FilterName, customFilter.ID);
			newItem.Name = customFilter.ID;
			newItem.Text = customFilter.FilterName;
			lstFilters.Items.Add(newItem);
			_currentConditionId = null;
			this.lstFilters.SelectedItemWithoutEvents = newItem;

			FillCtrlFilter(customFilter);
			Invalidate();
		}

		private void Condition_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				if (sender is TickerChartLive.Views.Controls.Filter.ConditionLabelControl)
				{
					using (var editConditionDialog = new AddNewFilterConditionDialog())
					{
						editConditionDialog.Condition = ((TickerChartLive.Views.Controls.Filter.ConditionLabelControl)sender).SelectedText;
						if (editConditionDialog.ShowDialog() == DialogResult.OK) { ((TickerChartLive.Views.Controls.Filter.ConditionLabelControl)sender).SelectedText = editConditionDialog.Condition; }
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		#endregion

		#region Drag & Drop Conditions
		private void Child_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				this._DragPositionStart = e.Location;
				Control ctrl = (Control)sender;

				using (var img = new Bitmap(ctrl.Width, ctrl.Height))
				{
					ctrl.DrawToBitmap(img, new Rectangle(Point.Empty, ctrl.Size));
					ColorMatrix matrix = new ColorMatrix();
					matrix.Matrix33 = 0.75F;
					ImageAttributes attributes = new ImageAttributes();
					attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

					using (Bitmap bmp = new Bitmap(img.Width, img.Height))
					{
						using (Graphics g = Graphics.FromImage(bmp))
						{
							g.SmoothingMode = SmoothingMode.AntiAlias;
							g.DrawImage(img, new Rectangle(0, 0, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attributes);
						}
						_DragPositionsCursor = new Cursor(bmp.GetHicon());
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void Child_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				Control ctrl = (Control)sender;

				if (e.Button == MouseButtons.Left)
				{
					int dx = (e.X - this._DragPositionStart.X);
					int dy = (e.Y - this._DragPositionStart.Y);

					if (Math.Abs(dx) >= SystemInformation.DoubleClickSize.Width || Math.Abs(dy) >= SystemInformation.DoubleClickSize.Height)
					{
						_DragType = ctrl.GetType();
						this.pnlConditions.DoDragDrop(ctrl, DragDropEffects.Move);

						_DragPositionsCursor.Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void pnlConditions_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			try
			{
				e.UseDefaultCursors = false;
				Cursor.Current = this._DragPositionsCursor;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void pnlConditions_DragEnter(object sender, DragEventArgs e)
		{
			try
			{
				if (e.AllowedEffect == DragDropEffects.Move && e.Data.GetDataPresent(_DragType))
				{
					e.Effect = DragDropEffects.Move;
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void pnlConditions_DragDrop(object sender, DragEventArgs e)
		{
			try
			{
				Control source = (Control)e.Data.GetData(_DragType);
				Control target = this.pnlConditions.GetChildAtPoint(this.pnlConditions.PointToClient(new Point(e.X, e.Y)));
				if (target != null)
				{
					int dropIndex = this.pnlConditions.Controls.GetChildIndex(target);
					this.pnlConditions.Controls.SetChildIndex(source, dropIndex);
				}
				else
				{
					//If the mouse is not over a tile...
					this.pnlConditions.Controls.SetChildIndex(source, (this.pnlConditions.Controls.Count - 1));
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void pnlConditions_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				int controlsCount = this.pnlConditions.Controls.Count;
				int braceLevel = -1;

				for (int i = 0; i <= controlsCount - 1; i++)
				{
					Control ctrl = this.GetControlAtIndex(i);

					if (ctrl != null)
					{
						if (ctrl is TickerChartLive.Views.Controls.Filter.ConditionBraceControl && ((TickerChartLive.Views.Controls.Filter.ConditionBraceControl)ctrl).SelectedValue == "(") { braceLevel += 1; }
						if (braceLevel < 0) // not included in the braces
						{
							if (ctrl is TickerChartLive.Views.Controls.Filter.ConditionLabelControl) ((TickerChartLive.Views.Controls.Filter.ConditionLabelControl)ctrl).ControlBackColor = _BackColors[0];
							else if (ctrl is TickerChartLive.Views.Controls.Filter.ConditionComboControl) ((TickerChartLive.Views.Controls.Filter.ConditionComboControl)ctrl).ControlBackColor = _BackColors[0];
							else if (ctrl is TickerChartLive.Views.Controls.Filter.ConditionBraceControl) ((TickerChartLive.Views.Controls.Filter.ConditionBraceControl)ctrl).ControlBackColor = _BackColors[0];
						}
						else // included in the braces
						{
							int colorIndex = braceLevel % 5;
							if (colorIndex > _BackColors.Length) { colorIndex = 0; }
							if (ctrl is TickerChartLive.Views.Controls.Filter.ConditionLabelControl) ((TickerChartLive.Views.Controls.Filter.ConditionLabelControl)ctrl).ControlBackColor = _BackColors[colorIndex];
							else if (ctrl is TickerChartLive.Views.Controls.Filter.ConditionComboControl) ((TickerChartLive.Views.Controls.Filter.ConditionComboControl)ctrl).ControlBackColor = _BackColors[colorIndex];
							else if (ctrl is TickerChartLive.Views.Controls.Filter.ConditionBraceControl) ((TickerChartLive.Views.Controls.Filter.ConditionBraceControl)ctrl).ControlBackColor = _BackColors[colorIndex];

						}

						if (ctrl is TickerChartLive.Views.Controls.Filter.ConditionBraceControl && ((TickerChartLive.Views.Controls.Filter.ConditionBraceControl)ctrl).SelectedValue == ")") { braceLevel -= 1; }
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void Control_Close(object sender, EventArgs e)
		{
			try
			{
				this.pnlConditions.Controls.Remove((Control)sender);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		#endregion

		#region Other Events
		public void frm_NewCondition_Load(object sender, EventArgs e)
		{
			try
			{
				int selectedItemIndex = LoadAvailableFilters();
				LoadColumnsCmbo();

				// add default condition
				if (lstFilters.Items.Count > 0)
				{
					lstFilters.SelectedIndex = selectedItemIndex;
				}				

				ShowLoadingImage();
				Services.Filter.MarketWatchFilterService.Instance.GetUserUploadedFiltersCallBack(GetUploadedUserFilters);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		public void frm_NewCondition_Shown(object sender, EventArgs e)
		{
			// if the dialog is opened by importing file
			if (!string.IsNullOrEmpty(this.ConditionFileToImport))
			{
				var customFilter = Services.Filter.MarketWatchFilterService.Instance.ImportCustomFilter(this, this.ConditionFileToImport);
				if (customFilter != null)
				{
					HandleImportedCustomFilter(customFilter);					
					return;
				}
			}

			try
			{
				// if the condition file is imported but not valid, or if the Add New Condition Dialog has been opened directly from The Market Watch Form, Then create a New Filter
				if (AddNewCondition || this.lstFilters.Items.Count < 1)
				{
					btnAddNewFilter_Click(null, null);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void frm_NewCondition_Closing(object sender, CancelEventArgs e)
		{
			Common.AppConfiguration.GetInstance.FrmNewConditionHeight = this.ClientRectangle.Height;
			Common.AppConfiguration.GetInstance.FrmNewConditionWidth = this.ClientRectangle.Width;
		}
		private void btnAddNewFilter_Click(object sender, EventArgs e)
		{
			try
			{
				if ((_currentConditionId != null) && this.lstFilters.Items.Count > 0)
				{
					if (!SaveAndUpload(_currentConditionId, true))
					{
						return;
					}
				}

				var dialog = new Views.Dialogs.AddingObjectWays.ChooseAddingWayDialog(
					title: Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.AddNewCondition_Title.Text", 61),
					headline: Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.AddNewCondition_Description.Text", 60),
					btnAddNewObjectText: Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.AddNewCondition_NewTip.Text", 61),
					btnAddNewObjectFromFile: Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.AddNewCondition_ImportTip.Text", 59));
				if (dialog.ShowDialog(this) == DialogResult.Cancel) return;

				if (dialog.SelectedAddingWay == Views.Dialogs.AddingObjectWays.AddingObjectWay.New)
				{
					var newFilterDialog = new TickerChartLive.Views.Dailogs.NameValidator.CreateNewNameDialog(Services.Filter.MarketWatchFilterService.Instance);
					if (newFilterDialog.ShowDialog(this) == DialogResult.Cancel) { return; }

					AddNewFilterToAvailableFilters(newFilterDialog.NewName);
				}
				else
				{
					ImportFilterFromFile();
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void btnDeleteFilter_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.lstFilters.SelectedItem == null)
				{
					Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new Forms.MessageBox.Service.ErrorMessageBoxParams(
							Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Info.Text", 0),
							"",
							Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.NoFilter_Msg.Text", 27)), this);
					return;
				}

				string filterID = lstFilters.SelectedItem.Name;

				if (Screens.MarketWatch.MarketWatchScreen.IsFilterUsedInMarketWatch(filterID))
				{
					Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new Forms.MessageBox.Service.ErrorMessageBoxParams(
							Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Title.Text", 0),
							"",
							Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.NOT_VALID_DELETE_MSG.Text", 39)), this);
					return;
				}

				if (Forms.MessageBox.Service.MessageBoxService.ShowMessageBox
				(new Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Question.Text", 0),
				"",
				Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.ASK_FILTER_DELETE.Text", 28)), this) == DialogResult.Yes)
				{
					ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.Media_CustomColumn_DeleteFilter);

					if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.Alerts) && Services.Alerts.AlertsService.Instance.Alerts.DoesFilterHaveAlert(filterID))
					{
						Services.Alerts.AlertsService.Instance.DeleteAllFilterAlerts(filterID);
						Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(
							new Forms.MessageBox.Service.WarningMessageBoxParams(
								Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Warning.Text", 0),
								"",
								Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.NotValid_RemoveAlerts.Text", 54)), this);
					}

					Services.Filter.MarketWatchFilterService.Instance.DeleteFilter(filterID);
					if (Services.Filter.MarketWatchFilterService.Instance.IsUploadedFilter(filterID))
					{
						this.DeleteUploadedFilter(filterID);
					}

					TickerChartLive.Views.Screens.MarketWatch.MarketWatchScreen.ResetAllMarketWatchesFilters();
					int filterIndex = lstFilters.SelectedItem.Index;
					lstFilters.Items.RemoveAt(filterIndex);
					this.txtFilterName.Text = "";
					this.pnlConditions.Controls.Clear();
					this.lstFilters.SelectedIndex = -1;
					_currentConditionId = null;
					if (this.lstFilters.Items.Count < 1)
					{
						gbConditon.Enabled = false;
						btnDeleteFilter.Enabled = false;
						btnMoveUp.Enabled = false;
						btnMoveDown.Enabled = false;
					}
					else
					{
						this.lstFilters.SelectedIndex = 0;
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void lstFilters_ItemSelected(object sender, CustomListBox.ItemActionEventArgs e)
		{
			try
			{
				Common.DrawingUtils.beginUpdate(lstFilters);
				Common.DrawingUtils.beginUpdate(gbConditon);

				if (_currentConditionId != null && !string.IsNullOrWhiteSpace(_currentConditionId) && !SaveAndUpload(_currentConditionId, true))
				{
					foreach (var item in lstFilters.Items)
					{
						if (item.Name == _currentConditionId)
						{
							lstFilters.SelectedItemWithoutEvents = item;
							return;
						}
					}
				}

				string filterID = lstFilters.SelectedItem.Name;
				var tag = Services.Filter.MarketWatchFilterService.Instance.GetCustomFilter(filterID);
				FillCtrlFilter(tag);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
			finally
			{
				Common.DrawingUtils.endUpdate(lstFilters);
				Common.DrawingUtils.endUpdate(gbConditon);
			}
		}

		private void FillCtrlFilter(Services.Filter.CustomFilterInfo customFilterInfo)
		{
			// set current condition ID
			_currentConditionId = lstFilters.SelectedItem.Name;
			txtFilterName.Text = lstFilters.SelectedItem.Text;

			if (customFilterInfo == null)
			{
				chkExcludeIndexes.Checked = false;
				chkExcludETFs.Checked = false;
				chkExcludeParallel.Checked = false;
				chkUploadFilter.Checked = false;
				this.pnlConditions.Controls.Clear();
				SetSelectedColumn("symbol");
				return;
			}

			SetFilter(customFilterInfo.ConditionFormula);
			chkExcludeIndexes.Checked = customFilterInfo.ExcludeIndexes;
			chkExcludETFs.Checked = customFilterInfo.ExcludeETF;
			chkExcludeParallel.Checked = customFilterInfo.ExcludeParallelMarket;
			chkUploadFilter.Checked = Services.Filter.MarketWatchFilterService.Instance.IsUploadedFilter(_currentConditionId);
			if (Services.Filter.MarketWatchFilterService.Instance.IsUploadedFilter(_currentConditionId))
			{
				var selectedCol = Services.Filter.MarketWatchFilterService.Instance.GetUploadedFilterSelectedColumn(_currentConditionId);
				SetSelectedColumn(selectedCol);
			}
			else
			{
				SetSelectedColumn("symbol");
			}
		}

		private void lstFilters_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				bool enable = !this.loadingPnl.Visible && lstFilters.Items.Count > 0;
				gbConditon.Enabled = enable;

				this.EnableUploadFilterCheckbox(enable);
				btnDeleteFilter.Enabled = enable;
				btnMoveUp.Enabled = enable;
				btnMoveDown.Enabled = enable;
				btnExport.Enabled = enable;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void cmboColumns_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if ((this.chkUploadFilter.Checked))
				{
					if (!SaveAndUpload(this._currentConditionId, false))
					{
						return;
					}

					ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.Media_CustomColumn_EditUploadedFilter_SelectedColumn_ComboBox);
					this.UploadUserFilter(this._currentConditionId);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void chkUploadFilter_Click(object sender, EventArgs e)
		{
			try
			{
				if (!SaveAndUpload(this._currentConditionId, false))
				{
					return;
				}
				this.EnableUploadFilterCheckbox(false);
				if (!chkUploadFilter.Checked)
				{
					ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.Media_CustomColumn_UploadFilter_Toggle);
					this.UploadUserFilter(this._currentConditionId);
				}
				else
				{
					this.DeleteUploadedFilter(this._currentConditionId);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void btnMoveUp_MouseDown(object sender, EventArgs e)
		{
			try
			{
				if (!btnMoveUp.Enabled)
					return;

				if (_currentConditionId != null && this.lstFilters.Items.Count > 0 && !SaveAndUpload(_currentConditionId, true))
				{
					return;
				}

				int selectedIndex = lstFilters.SelectedItem.Index;

				if (selectedIndex == 0) return;

				Services.Filter.MarketWatchFilterService.Instance.MoveUp(lstFilters.Items[selectedIndex].Name);
				lstFilters.SelectedItem.Index = selectedIndex - 1;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void btnMoveDown_MouseDown(object sender, EventArgs e)
		{
			try
			{
				if (!btnMoveDown.Enabled)
					return;

				if (_currentConditionId != null && lstFilters.Items.Count > 0 && !SaveAndUpload(_currentConditionId, true))
				{
					return;
				}

				int selectedIndex = lstFilters.SelectedItem.Index;
				int maxIndex = lstFilters.Items.Count - 1;

				if (selectedIndex == maxIndex) return;

				Services.Filter.MarketWatchFilterService.Instance.MoveDown(lstFilters.Items[selectedIndex].Name);
				lstFilters.SelectedItem.Index = selectedIndex + 1;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			if (!SaveAndUpload(this._currentConditionId, true))
			{
				return;
			}

			try
			{
				var fileInfo = Services.Filter.MarketWatchFilterService.Instance.GetCustomFilter(Common.ConversionUtils.ToString(this._currentConditionId));

				string title = fileInfo.FilterName;
				string openLocation = Common.FilesPaths.UserDeskTopPath;
				string fileFilter = Services.Filter.MarketWatchFilterService.Instance.CustomFilterExportFileExtentionFilter;
				string conditionFilePath = "";

				if (!Common.FileUtils.TrySaveFileUsingSaveFileDialog(this, title, openLocation, fileFilter, out conditionFilePath))
				{
					return;
				}

				Services.Filter.MarketWatchFilterService.Instance.ExportCustomFilter(fileInfo, conditionFilePath);
			}
			catch (TickerChartLive.Services.ImportExport.ExportFileException exportEx)
			{
				ServerLogger.Instance.LogError(exportEx);

				Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new Forms.MessageBox.Service.ErrorMessageBoxParams(
					Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Info.Text", 0),
					"",
					Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.FailedExportMessage.Text", 63)), this);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);

				Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new Forms.MessageBox.Service.ErrorMessageBoxParams(
					Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.ExportChart.Text", 0),
					"",
					Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.SuccessExportMessage.Text", 62)), this);
			}
		}

		private void btnClosing_Click(object sender, EventArgs e)
		{
			if (_currentConditionId != null && this.lstFilters.Items.Count > 0 && !SaveAndUpload(_currentConditionId, true))
			{
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
		#endregion

		#region Add New Filter
		private void AddNewFilterToAvailableFilters(string filterName)
		{
			try
			{
				CustomListBoxItem newItem = new CustomListBoxItem();
				newItem.Name = Services.Filter.MarketWatchFilterService.Instance.GetNewID();
				newItem.Text = filterName;
				newItem.InverseImageLocation = true;
				lstFilters.Items.Add(newItem);
				lstFilters.SelectedItem = newItem;

				gbConditon.Enabled = true;
				btnDeleteFilter.Enabled = true;
				if (!btnMoveDown.Enabled)
					btnMoveDown.Enabled = true;

				if (!btnMoveUp.Enabled)
					btnMoveUp.Enabled = true;

				chkExcludeIndexes.Checked = true;
				chkExcludETFs.Checked = true;
				chkExcludeParallel.Checked = true;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		#endregion

		#region Load
		private int LoadAvailableFilters()
		{
			int selectedItemIndex = 0;
			try
			{
				this.lstFilters.SuspendLayout();
				this.lstFilters.Items.Clear();

				foreach (var customFilter in Services.Filter.MarketWatchFilterService.Instance.NotSecuredCustomFilters())
				{
					var newItem = new CustomListBoxItem();
					newItem.Name = customFilter.ID;
					newItem.Text = customFilter.FilterName;
					newItem.InverseImageLocation = true;
					this.lstFilters.Items.Add(newItem);

					//  default condition
					if ((!string.IsNullOrEmpty(this.CurrentWatchListId)) && this.CurrentWatchListId == newItem.Name)
					{
						selectedItemIndex = this.lstFilters.Items.IndexOf(newItem);
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
			finally
			{
				this.lstFilters.ResumeLayout();
			}

			return selectedItemIndex;
		}
		public void LoadColumnsCmbo()
		{
			try
			{
				this.cmboColumns.SuspendLayout();
				this.cmboColumns.Items.Clear();

				var sortableColumnsInfo = TickerChartLive.Services.AvailableColumns.AvailableColumnsService.Instance.GetAllSortingColumnsInfo();
				for (int i = 0; i < sortableColumnsInfo.Length; i++)
				{
					var info = sortableColumnsInfo[i];
					this.cmboColumns.Items.Add(new Common.ExtendedComboBoxItem(info.Name, info.Caption));
				}

				if (this.cmboColumns.Items.Count > 0)
				{
					this.cmboColumns.SelectedIndexWithoutEvetns = 0;
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
			finally
			{
				this.cmboColumns.ResumeLayout();
			}
		}

		#endregion

		#region Additional Functions

		private void SetFilter(string tmpCondition)
		{
			try
			{
				pnlConditions.Controls.Clear();

				if (string.IsNullOrEmpty(tmpCondition)) { return; }

				string[] tmpCondSplit = tmpCondition.Split('|');
				List<string> LabelCond = new List<string>();
				for (int i = 0; i <= tmpCondSplit.Length - 1; i++)
				{
					if (!string.IsNullOrEmpty(tmpCondSplit[i]))
					{
						switch (tmpCondSplit[i])
						{
							case "(":
								{
									if (LabelCond.Count > 0)
									{
										AddCondition(string.Join("|", LabelCond.ToArray()));
									}
									LabelCond.Clear();
									btnOpenBrace_Click(null, null);
									break;
								}

							case ")":
								{
									if (LabelCond.Count > 0)
									{
										AddCondition(string.Join("|", LabelCond.ToArray()));
									}
									LabelCond.Clear();
									btnCloseBrace_Click(null, null);
									break;
								}

							case "&":
								{
									if (LabelCond.Count > 0)
									{
										AddCondition(string.Join("|", LabelCond.ToArray()));
									}
									LabelCond.Clear();
									btnAND_Click(null, null);
									break;
								}

							case "|":
								{
									if (LabelCond.Count > 0)
									{
										AddCondition(string.Join("|", LabelCond.ToArray()));
									}
									LabelCond.Clear();
									btnOR_Click(null, null);
									break;
								}

							default:
								{
									LabelCond.Add(tmpCondSplit[i]);
									break;
								}
						}
					}
				}

				if (LabelCond.Count > 0)
				{
					AddCondition(string.Join("|", LabelCond.ToArray()));
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void AddCondition(string conditionText)
		{
			try
			{
				TickerChartLive.Views.Controls.Filter.ConditionLabelControl ctrlCondition = new TickerChartLive.Views.Controls.Filter.ConditionLabelControl();
				ctrlCondition.BorderStyle = BorderStyle.None;
				ctrlCondition.SelectedText = conditionText;
				ctrlCondition.pnlRemoveCondition.BackgroundImage = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_Math_CloseCondition;
				ctrlCondition.pnlRemoveCondition.BackgroundImageLayout = ImageLayout.Center;
				ctrlCondition.onConditionMouseDown += Child_MouseDown;
				ctrlCondition.onConditionMouseMove += Child_MouseMove;
				ctrlCondition.onConditionClose += Control_Close;
				ctrlCondition.onConditionDoubleClick += Condition_DoubleClick;

				this.pnlConditions.Controls.Add(ctrlCondition);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private Control GetControlAtIndex(int index)
		{
			try
			{
				foreach (Control control in this.pnlConditions.Controls)
				{
					if (this.pnlConditions.Controls.GetChildIndex(control) == index)
					{
						return control;
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}

			return null;
		}
		private bool SaveAndUpload(string filterID, bool needToUpload)
		{
			try
			{
				string newCondition = "";
				if (!IsValid(filterID, out newCondition))
				{
					return false;
				}

				bool isUpdated = false;
				bool removeFilterAlerts = false;
				Services.Filter.MarketWatchFilterService.Instance.UpdateFilter(filterID, txtFilterName.Text, txtFilterName.Text, newCondition, chkExcludeIndexes.Checked, chkExcludETFs.Checked, chkExcludeParallel.Checked, out isUpdated, out removeFilterAlerts);

				if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.Alerts) && removeFilterAlerts && Services.Alerts.AlertsService.Instance.Alerts.DoesFilterHaveAlert(filterID))
				{
					Services.Alerts.AlertsService.Instance.DeleteAllFilterAlerts(filterID);
					Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(
						new Forms.MessageBox.Service.WarningMessageBoxParams(
							Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Info.Text", 0),
							"",
							Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.FilterChanged_RemoveAlerts.Text", 53)), this);
				}

				if (isUpdated || removeFilterAlerts)
				{
					Services.Filter.MarketWatchFilterService.Instance.WriteFiltersToFile();
					if (needToUpload && chkUploadFilter.Checked)
					{
						ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.Media_CustomColumn_EditUploadedFilter_SelectedColumn_ComboBox);
						this.UploadUserFilter(filterID);
					}
					TickerChartLive.Views.Screens.MarketWatch.MarketWatchScreen.ResetAllMarketWatchesFilters();
				}

				if (isUpdated && this._marketWatchScreen != null)
				{
					if (Forms.MessageBox.Service.MessageBoxService.ShowMessageBox
					(new Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Difference.Text", 0),
					"",
					Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.SAVE_FILTER_CHANGED.Text", 31)), this) == DialogResult.Yes)
					{
						ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.Media_CustomColumn_EditUploadedFilter_ApplyDifference);
						_marketWatchScreen.MarketWatch_Filter.SetFilter(filterID);
					}
				}

				return true;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}

			return false;
		}
		private bool IsValid(string filterID, out string newCondition)
		{
			newCondition = "";
			try
			{
				if (filterID == null) { return false; }

				// gather condition from child controls
				int childCount = this.pnlConditions.Controls.Count;
				string[] ctrlSplit = new string[childCount - 1 + 1];
				for (int controlIndex = 0; controlIndex <= childCount - 1; controlIndex++)
				{
					var ctrl = this.GetControlAtIndex(controlIndex);
					if (ctrl is TickerChartLive.Views.Controls.Filter.ConditionLabelControl)
					{
						ctrlSplit[controlIndex] = ((TickerChartLive.Views.Controls.Filter.ConditionLabelControl)ctrl).SelectedText;
					}
					else if (ctrl is TickerChartLive.Views.Controls.Filter.ConditionComboControl)
					{
						ctrlSplit[controlIndex] = ((TickerChartLive.Views.Controls.Filter.ConditionComboControl)ctrl).SelectedValue;
					}
					else if (ctrl is TickerChartLive.Views.Controls.Filter.ConditionBraceControl)
					{
						ctrlSplit[controlIndex] = ((TickerChartLive.Views.Controls.Filter.ConditionBraceControl)ctrl).SelectedValue;
					}

				}

				// set to new Condition
				newCondition = string.Join("|", ctrlSplit);

				// validate condition
				if (newCondition.Trim().Length < 1)
				{
					Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new Forms.MessageBox.Service.ErrorMessageBoxParams(
					 Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Error.Text", 0),
					 "",
					 Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.NO_CONDITION.Text", 40)), this);
					return false;
				}
				if (!IsValid(newCondition))
				{
					Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new Forms.MessageBox.Service.ErrorMessageBoxParams(
					 Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Question.Text", 0),
					 "",
					 Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.INCORRECT_CONDITION.Text", 29)), this);
					return false;
				}

				txtFilterName.Text = txtFilterName.Text.Trim();
				if (txtFilterName.Text.Length < 1)
				{
					Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new Forms.MessageBox.Service.ErrorMessageBoxParams(
					 Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Error.Text", 0),
					 "",
					 Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.NAME_CONDITION.Text", 30)), this);
					return false;
				}

				string nameErrorMsg = "";
				if (!TickerChartLive.Services.NameValidator.NameValidatorService.Instance.IsValidName(txtFilterName.Text, out nameErrorMsg))
				{
					Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new Forms.MessageBox.Service.ErrorMessageBoxParams(
					   Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Question.Text", 0),
					   "",
					   nameErrorMsg), this);
					return false;
				}

				// if filter name is used by another filter, set this string
				string isNameUsedMsg = "";
				if (filterID == Services.Filter.MarketWatchFilterService.DefaultFilterID &&
					TickerChartLive.Services.NameValidator.NameValidatorService.Instance.IsNameUsed(TickerChartLive.Services.Filter.MarketWatchFilterService.Instance, filterID, txtFilterName.Text, out isNameUsedMsg))
				{
					Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new Forms.MessageBox.Service.ErrorMessageBoxParams(
						Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Question.Text", 0),
						"",
						isNameUsedMsg), this);
					return false;

				}

				return true;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}

			return false;
		}
		private bool IsValid(string condition)
		{
			try
			{
				string[] tmpCondSplit = condition.Split('|');

				for (int i = 0; i <= tmpCondSplit.Length - 1; i++)
				{
					// change symbols
					if (tmpCondSplit[i] == Services.TextTranslation.TcTextTranslation.ArabizingFormText("CUSTOM_COLUMN.FILTER_GREATER_THAN.TEXT", 46))
					{
						tmpCondSplit[i] = ">";
					}
					else if (tmpCondSplit[i] == Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Filter_Less_Than.Text", 45))
					{
						tmpCondSplit[i] = "<";
					}
					else if (tmpCondSplit[i] == Services.TextTranslation.TcTextTranslation.ArabizingFormText("CUSTOM_COLUMN.OPERATION_EQUAL.TEXT", 32))
					{
						tmpCondSplit[i] = "==";
					}
					else if (tmpCondSplit[i] == Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Cross_Over.Text", 48))
					{
						tmpCondSplit[i] = Services.TextTranslation.TcTextTranslation.ArabizingFormText("CrossOver", 49);
					}
					else if (tmpCondSplit[i] == Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Cross_Under.Text", 0))
					{
						tmpCondSplit[i] = Services.TextTranslation.TcTextTranslation.ArabizingFormText("CUSTOM_COLUMN.CROSSUNDER.TEXT", 50);
					}
					else if (tmpCondSplit[i] == Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Closing_Price.Text", 44))
					{
						tmpCondSplit[i] = ((int)Common.AvailableColumns.Close).ToString();
					}
					else if (tmpCondSplit[i] == Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Filter_Greater_Equal.Text", 47))
					{
						tmpCondSplit[i] = ">=";
					}
					else if (tmpCondSplit[i] == Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Filter_Less_Equal.Text", 53))
					{
						tmpCondSplit[i] = "<=";
					}
				}

				// all replacement are finished
				condition = string.Join("", tmpCondSplit);

				return TickerChartLive.Services.TechnicalStrategy_CustomColumn.CustomColumnService.Instance.IsValidFormula(condition);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}

			return false;
		}
		#endregion

		#region Upload User Filter
		private void ShowLoadingImage()
		{
			this.btnAddNewFilter.Enabled = false;
			this.btnDeleteFilter.Enabled = false;
			this.btnClosing.Enabled = false;
			this.loadingPnl.ShowLoadingImage();
		}


		private void HideLoadingImage()
		{
			this.btnAddNewFilter.Enabled = true;
			this.btnDeleteFilter.Enabled = true;
			this.btnClosing.Enabled = true;
			this.loadingPnl.HideLoadingImage();
			this.Refresh();
		}

		private void GetUploadedUserFilters(Loaders.Base.LoaderResponse<Dictionary<string, Services.Filter.UploadedFilterInfo>> response)
		{
			try
			{
				if ((!this.IsHandleCreated || this.IsDisposed))
				{
					return;
				}

				HideLoadingImage();

				if (!response.IsSuccess)
				{
					if (response.IsSessionExpired)
					{
						this.DialogResult = DialogResult.Cancel;
						this.Close();
					}

					return;
				}

				UpdateUploadedFiltersOnScreen();
			}
			catch (Exception ex)
			{
				this.chkUploadFilter.Checked = false;
				ServerLogger.Instance.LogError(ex);
			}
		}
		public void UpdateUploadedFiltersOnScreen()
		{
			// refresh logos
			foreach (var item in this.lstFilters.Items)
			{
				item.Image = Services.Filter.MarketWatchFilterService.Instance.IsUploadedFilter(item.Name) ? (Image)ObtaRia.Main.CurrentTheme.Condition_Upload_Filter_Icon : null;
			}

			this.lstFilters.Refresh();

			if (string.IsNullOrEmpty(_currentConditionId) || !Services.Filter.MarketWatchFilterService.Instance.IsUploadedFilter(_currentConditionId))
			{
				this.chkUploadFilter.Checked = false;
				return;
			}

			this.chkUploadFilter.Checked = true;
			var selectedCol = Services.Filter.MarketWatchFilterService.Instance.GetUploadedFilterSelectedColumn(_currentConditionId);
			this.SetSelectedColumn(selectedCol);
		}

		private void SetSelectedColumn(string colKey = "symbol")
		{
			try
			{
				var info = Services.AvailableColumns.AvailableColumnsService.Instance.GetColumnInfo(colKey, true);
				if (info != null)
				{
					var selectedItemIndex = this.cmboColumns.Items.IndexOf(new Common.ExtendedComboBoxItem(colKey, info.Caption));
					if (selectedItemIndex != -1)
					{
						this.cmboColumns.SelectedIndexWithoutEvetns = selectedItemIndex;
					}
					this.cmboColumns.Refresh();
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		private void EnableUploadFilterCheckbox(bool isEnabled)
		{
			this.chkUploadFilter.Enabled = this.cmboColumns.Enabled = isEnabled;
		}

		private void UpdateUploadFilterCheckBoxState(bool isChecked)
		{
			try
			{
				this.chkUploadFilter.Checked = isChecked;
				this.lstFilters.SelectedItem.Image = this.chkUploadFilter.Checked ? ObtaRia.Main.CurrentTheme.Condition_Upload_Filter_Icon : null;
				this.Invalidate();
				this.lstFilters.Refresh();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void UploadUserFilter(string id)
		{
			try
			{
				if (!Services.Filter.MarketWatchFilterService.Instance.IsUploadedFilter(id) && Services.Filter.MarketWatchFilterService.Instance.UploadedFiltersCount() == 2)
				{
					var editFiltersDialog = new EditUploadedFiltersDialog(this);
					editFiltersDialog.ShowDialog();
					UpdateUploadedFiltersOnScreen();
					EnableUploadFilterCheckbox(true);
					return;
				}

				ShowLoadingImage();

				var conditionFormula = Services.Filter.MarketWatchFilterService.Instance.GetConditionFormulaInBasicContent(id);

				var selectedColumnKey = ((Common.ExtendedComboBoxItem)this.cmboColumns.SelectedItem).ItemValue;
				var colName = Services.AvailableColumns.AvailableColumnsService.Instance.GetColumnInfo(selectedColumnKey, true).Name;

				string customColFormulaInBasicContent = ((Common.ExtendedComboBoxItem)this.cmboColumns.SelectedItem).ItemValue;

				if (Services.TechnicalStrategy_CustomColumn.CustomColumnService.Instance.IsCustomColumn(selectedColumnKey))
				{
					var customColumnInfo = Services.TechnicalStrategy_CustomColumn.CustomColumnService.Instance.GetCustomColumnInfo(selectedColumnKey);
					string customColumnFormula = customColumnInfo.CustomColumnFormula;
					customColFormulaInBasicContent = Services.Filter.MarketWatchFilterService.Instance.FormulaInBasicContent(customColumnFormula);
				}
				else if (Services.TechnicalStrategy_CustomColumn.TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(selectedColumnKey))
				{
					customColFormulaInBasicContent = Services.Filter.MarketWatchFilterService.Instance.TechnicalStrategyIndicatorFormulaInBasicContent(selectedColumnKey);
				}
				else if(Services.FinancialColumn.FinancialColumnService.Instance.IsFinancialColumn(selectedColumnKey))
				{
					customColFormulaInBasicContent = Services.Filter.MarketWatchFilterService.Instance.FinancialIndicatorFormulaInBasicContent(selectedColumnKey);
				}

				Services.Filter.MarketWatchFilterService.Instance.UpdateUploadedUserFilter(id, this.txtFilterName.Text, conditionFormula, colName, customColFormulaInBasicContent, selectedColumnKey, UploadFilterCallback);

				EnableUploadFilterCheckbox(false);
				UpdateUploadFilterCheckBoxState(true);
			}
			catch (Exception ex)
			{
				Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new Forms.MessageBox.Service.ErrorMessageBoxParams(
						Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.UploadUserFilter.Text", 0),
						"",
						Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.callBackUploadMsg.Text", 44)), this);

				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		private void UploadFilterCallback(Loaders.Base.LoaderResponse<bool> response, string identifier)
		{
			try
			{
				if ((!this.IsHandleCreated || this.IsDisposed))
				{
					return;
				}
				HideLoadingImage();
				if (response.IsSessionExpired)
				{
					this.DialogResult = DialogResult.Cancel;
					this.Close();
					return;
				}

				if (response.IsSuccess)
				{
					Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new Forms.MessageBox.Service.SuccessMessageBoxParams(
							Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.UploadUserFilter.Text", 0),
							"",
							Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.UploadFilter_Success.Text", 45)), this);
				}
				else
				{
					if (identifier == _currentConditionId)
					{
						this.UpdateUploadFilterCheckBoxState(false);
					}

					Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new Forms.MessageBox.Service.ErrorMessageBoxParams(
						Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Error_In_Uploading.Text", 0),
						"",
						Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.UploadFilter_Error.Text", 44)), this);
				}

				UpdateUploadedFiltersOnScreen();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
			finally
			{
				EnableUploadFilterCheckbox(true);
			}
		}

		public void DeleteUploadedFilter(string id, bool showCallBackMsg = true)
		{
			try
			{
				ShowLoadingImage();
				ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.Media_CustomColumn_UploadFilter_Delete);
				Services.Filter.MarketWatchFilterService.Instance.DeleteUploadedUserFilter(id, showCallBackMsg, DeleteFilterCallback);

				EnableUploadFilterCheckbox(false);
				UpdateUploadFilterCheckBoxState(false);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void DeleteFilterCallback(Loaders.Base.LoaderResponse<bool> response, string id, bool showCallBackMsg)
		{
			try
			{
				if ((!this.IsHandleCreated || this.IsDisposed))
				{
					return;
				}

				HideLoadingImage();

				if (response.IsSessionExpired)
				{
					this.DialogResult = DialogResult.Cancel;
					this.Close();
					return;
				}

				string callbackMsg = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Delete_UploadFilter_Error.Text", 42);

				var success = Forms.MessageBox.Service.MessageBoxType.Error;
				if (response.IsSuccess)
				{
					callbackMsg = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Delete_UploadFilter_Success.Text", 43);
					success = Forms.MessageBox.Service.MessageBoxType.Success;
				}
				else if (id == _currentConditionId)
				{
					UpdateUploadFilterCheckBoxState(true);
				}
				UpdateUploadedFiltersOnScreen();

				if (showCallBackMsg)
				{
					if (success == Forms.MessageBox.Service.MessageBoxType.Success)
					{
						Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new Forms.MessageBox.Service.SuccessMessageBoxParams(
							Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Delete_UploadFilter.Text", 0),
							"",
							callbackMsg), this);
					}
					else if (success == Forms.MessageBox.Service.MessageBoxType.Error)
					{
						Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new Forms.MessageBox.Service.ErrorMessageBoxParams(
							Services.TextTranslation.TcTextTranslation.ArabizingFormText("Custom_Column.Error_In_Deleting.Text", 0),
							"",
							callbackMsg), this);
					}
				}

			}
			catch (Exception ex)
			{
				if (id == _currentConditionId)
				{
					UpdateUploadFilterCheckBoxState(true);
				}
				ServerLogger.Instance.LogError(ex);
			}
			finally
			{
				EnableUploadFilterCheckbox(true);
			}
		}
		#endregion
	}
}
