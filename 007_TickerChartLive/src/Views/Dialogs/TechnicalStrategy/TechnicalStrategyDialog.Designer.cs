using System;
using System.Collections.Generic;
using Common;
using CustomControls = FenvoVo.CustomControls;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Views.Dialogs.AddingObjectWays;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dailogs.NameValidator;
using TickerChartLive.Views.Controls.TechnicalStrategy;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.ImportExport;
using TickerChartLive.Services.GenericColumn;
using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive.Views.Screens;
using System.ComponentModel;
using FenvoVo.CustomControls;

namespace TickerChartLive.Views.Dialogs.TechnicalStrategy
{
	public class TechnicalStrategyDialog : CustomDialogBox
	{
		#region Variables
		private string _selectedID = null;
		private int oldIndex = -1;

		internal FenvoVo.CustomControls.CustomTextButton btnDeleteTechnicalStrategy;
		internal FenvoVo.CustomControls.CustomTextButton btnAddTechnicalStrategy;
		internal FenvoVo.CustomControls.CustomListBox lstTechnicalStrategy;
		internal FenvoVo.CustomControls.CustomTextButton btnMoveDown;
		internal FenvoVo.CustomControls.CustomTextButton btnMoveUp;
		internal FenvoVo.CustomControls.CustomButton.CustomButton btnExport;
		internal NewTechnicalStrategyControl tcTechnicalStrategy;
		internal FenvoVo.CustomControls.CustomButton.CustomButton btnClose;

		private System.ComponentModel.Container components = null;
		#endregion

		#region Properties

		public string SelectedID
		{
			private get { return _selectedID; }
			set { _selectedID = value; }
		}

		public string TechnicalStrategyFileToImport { private get; set; }
		public bool AddNewColumn { get; set; }

		#endregion

		#region Constructors

		public TechnicalStrategyDialog()
		{
			SelectedID = null;
			
			InitializeComponent();
			InitDesigner();

			this.IsResizable = false;
			this.ShowMaxButton = false;
			this.ShowMinButton = false;

			SetControlsText();
			SetControlsProperties();

            UpdateLayout();

			this.Load += new EventHandler(Frm_TechnicalStrategy_Load);
			this.Shown += new EventHandler(Frm_TechnicalStrategy_Shown);
		}

		#endregion

		#region Methods

		private void InitDesigner()
		{
			this.btnDeleteTechnicalStrategy = new FenvoVo.CustomControls.CustomTextButton();
			this.btnAddTechnicalStrategy = new FenvoVo.CustomControls.CustomTextButton();
			this.lstTechnicalStrategy = new FenvoVo.CustomControls.CustomListBox();
			this.btnMoveDown = new FenvoVo.CustomControls.CustomTextButton();
			this.btnMoveUp = new FenvoVo.CustomControls.CustomTextButton();
			this.btnExport = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.tcTechnicalStrategy = new NewTechnicalStrategyControl();
			this.btnClose = new FenvoVo.CustomControls.CustomButton.CustomButton();

			this.SuspendLayout();
			// btnDeleteTechnicalStrategy
			// 
			this.btnDeleteTechnicalStrategy.BackColor = System.Drawing.Color.Transparent;
			this.btnDeleteTechnicalStrategy.ButtonImage = null;
			this.btnDeleteTechnicalStrategy.ButtonImageHover = null;
			this.btnDeleteTechnicalStrategy.Location = new System.Drawing.Point(87, 42);
			this.btnDeleteTechnicalStrategy.Size = new System.Drawing.Size(78, 21);
			this.btnDeleteTechnicalStrategy.NonResizableFont = true;
			this.btnDeleteTechnicalStrategy.Anchor =
				((System.Windows.Forms.AnchorStyles)
				 ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDeleteTechnicalStrategy.Click += new EventHandler(BtnDeleteTechnicalStrategy_Click);
			// 
			// btnAddTechnicalStrategy
			// 
			this.btnAddTechnicalStrategy.BackColor = System.Drawing.Color.Transparent;
			this.btnAddTechnicalStrategy.ButtonImage = null;
			this.btnAddTechnicalStrategy.ButtonImageHover = null;
			this.btnAddTechnicalStrategy.Location = new System.Drawing.Point(12, 42);
			this.btnAddTechnicalStrategy.Size = new System.Drawing.Size(70, 21);
			this.btnAddTechnicalStrategy.NonResizableFont = true;
			this.btnAddTechnicalStrategy.Anchor =
				((System.Windows.Forms.AnchorStyles)
				 ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddTechnicalStrategy.Click += new EventHandler(BtnAddTechnicalStrategy_Click);
			// 
			// lstTechnicalStrategy
			// 
			this.lstTechnicalStrategy.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
			this.lstTechnicalStrategy.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstTechnicalStrategy.ItemWidth = 0;
			this.lstTechnicalStrategy.Location = new System.Drawing.Point(12, 68);
			this.lstTechnicalStrategy.MultiSelect = false;
			this.lstTechnicalStrategy.Padding = new System.Windows.Forms.Padding(4);
			this.lstTechnicalStrategy.SelectedIndex = -1;
			this.lstTechnicalStrategy.SelectedItem = null;
			this.lstTechnicalStrategy.ShowTick = false;
			this.lstTechnicalStrategy.ShowVerticalScroll = true;
			this.lstTechnicalStrategy.Size = new System.Drawing.Size(206, 421);
			this.lstTechnicalStrategy.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly;
			this.lstTechnicalStrategy.TickImage = null;
			this.lstTechnicalStrategy.NonResizableFont = true;
			this.lstTechnicalStrategy.Anchor =
				((System.Windows.Forms.AnchorStyles)
				 ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
				   System.Windows.Forms.AnchorStyles.Right)));
			this.lstTechnicalStrategy.ItemSelected +=
				new FenvoVo.CustomControls.CustomListBox.ItemActionEventHandler(LstTechnicalStrategyItemSelected);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.ButtonImage = null;
			this.btnMoveUp.ButtonImageHover = null;
			this.btnMoveUp.ButtonText = null;
			this.btnMoveUp.Location = new System.Drawing.Point(38, 498);
			this.btnMoveUp.BackColor = System.Drawing.Color.Transparent;
			this.btnMoveUp.Size = new System.Drawing.Size(60, 19);
			this.btnMoveUp.NonResizableFont = true;
			this.btnMoveUp.Anchor =
				((System.Windows.Forms.AnchorStyles)
				 ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMoveUp.Enabled = false;
			this.btnMoveDown.ButtonMouseDown +=
				new FenvoVo.CustomControls.CustomTextButton.ButtonMouseDownEventHandler(BtnMoveDown_MouseDown);
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.ButtonImage = null;
			this.btnMoveDown.ButtonImageHover = null;
			this.btnMoveDown.ButtonText = null;
			this.btnMoveDown.Location = new System.Drawing.Point(133, 498);
			this.btnMoveDown.Size = new System.Drawing.Size(70, 19);
			this.btnMoveDown.AutoSize = true;
			this.btnMoveDown.NonResizableFont = true;
			this.btnMoveDown.BackColor = System.Drawing.Color.Transparent;
			this.btnMoveDown.Anchor =
				((System.Windows.Forms.AnchorStyles)
				 ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMoveDown.Enabled = false;
			this.btnMoveUp.ButtonMouseDown +=
				new FenvoVo.CustomControls.CustomTextButton.ButtonMouseDownEventHandler(BtnMoveUp_MouseDown);
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(12, 530);
			this.btnExport.Size = new System.Drawing.Size(206, 28);
			this.btnExport.NonResizableFont = true;
			this.btnExport.Anchor =
				((System.Windows.Forms.AnchorStyles)
				 ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExport.Button_Image_Idle = ObtaRia.Main.CurrentTheme.Watchlist_Export_Button;
			this.btnExport.Click += new EventHandler(BtnExport_Click);
			// 
			// tcTechnicalStrategy
			// 
			this.tcTechnicalStrategy.Location = new System.Drawing.Point(224, 40);
			this.tcTechnicalStrategy.Size = new System.Drawing.Size(this.Width - this.lstTechnicalStrategy.Width - 27, 518);
			this.tcTechnicalStrategy.TabIndex = 3;
			this.tcTechnicalStrategy.TabStop = false;
			this.tcTechnicalStrategy.Anchor =
				((System.Windows.Forms.AnchorStyles)
				 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
					System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			// 
			// btnClose
			// 
			this.btnClose.Size = new System.Drawing.Size(75, 22);
			this.btnClose.Location = new System.Drawing.Point(this.Width - this.btnClose.Width - 10, 580);
			this.btnClose.NonResizableFont = true;
			this.btnClose.Anchor =
				((System.Windows.Forms.AnchorStyles)
				 ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnClose.Click += new EventHandler(BtnClose_Click);

			this.Controls.Add(this.btnAddTechnicalStrategy);
			this.Controls.Add(this.btnDeleteTechnicalStrategy);
			this.Controls.Add(this.lstTechnicalStrategy);
			this.Controls.Add(this.btnMoveUp);
			this.Controls.Add(this.btnMoveDown);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.tcTechnicalStrategy);
			this.Controls.Add(this.btnClose);

			this.ResumeLayout(false);
		}

		private void SetControlsText()
		{
			this.TitleText = TcTextTranslation.ArabizingFormText("Technical Strategies Center", 0);
			this.btnAddTechnicalStrategy.ButtonText = TcTextTranslation.ArabizingFormText("Add New Strategy ...", 1);
			this.btnDeleteTechnicalStrategy.ButtonText = TcTextTranslation.ArabizingFormText("Delete", 2);
			this.btnClose.Text = TcTextTranslation.ArabizingFormText("Close", 8);
			this.btnMoveDown.ButtonText = TcTextTranslation.ArabizingFormText("Down", 36);
			this.btnMoveUp.ButtonText = TcTextTranslation.ArabizingFormText("Up", 35);
			this.btnExport.Text = TcTextTranslation.ArabizingFormText("Export Strategy ...", 53);
		}

		private void SetControlsProperties()
		{
			this.btnAddTechnicalStrategy.ButtonImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Add;
			this.btnAddTechnicalStrategy.ButtonImageHover = ObtaRia.Main.CurrentTheme.Watchlist_Image_AddHighlighted;

			this.btnDeleteTechnicalStrategy.ButtonImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Delete;
			this.btnDeleteTechnicalStrategy.ButtonImageHover = ObtaRia.Main.CurrentTheme.Watchlist_Image_DeleteHighlighted;

			this.btnMoveUp.ButtonImage = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_Up;
			this.btnMoveUp.ButtonImageHover = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_UpHighlighted;

			this.btnMoveDown.ButtonImage = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_Down;
			this.btnMoveDown.ButtonImageHover = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_DownHighlighted;
		}

	    private void UpdateLayout()
	    {
            if (!GlobalFlags.IsArabic) return;

	        this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;

	        foreach (System.Windows.Forms.Control control in Controls)
	        {
	            control.Location = new System.Drawing.Point(this.Width - control.Location.X - control.Width, control.Location.Y);
	        }
	    }

		private void LoadUsersTechnicalStrategies()
		{
			this.lstTechnicalStrategy.SuspendLayout();
			this.lstTechnicalStrategy.Items.Clear();

			List<TechnicalStrategyInfo> usersTechicalStrategies = TechnicalStrategyService.Instance.GetAllTechnicalStrategies(TechnicalStrategyiesIncludedType.NonSecuredTechnicalStrategies);
			if (usersTechicalStrategies == null) return;

			foreach (TechnicalStrategyInfo technicalStrategyInfo in usersTechicalStrategies)
			{
				FenvoVo.CustomControls.CustomListBoxItem item = new FenvoVo.CustomControls.CustomListBoxItem(technicalStrategyInfo.Caption, technicalStrategyInfo.Id);
				this.lstTechnicalStrategy.Items.Add(item);
			}

			this.lstTechnicalStrategy.ResumeLayout();
		}

		private bool Save()
		{
			if (this.lstTechnicalStrategy.Items.Count == 0) return true;

			TechnicalStrategyInfo technicalStrategyInfo = new TechnicalStrategyInfo();
			technicalStrategyInfo.Id = this.SelectedID;

			bool isNew = false;
			bool isUpdated = false;
			if (!TechnicalStrategyService.Instance.SaveStrategy(technicalStrategyInfo, this.tcTechnicalStrategy, ref isNew, ref isUpdated))
				return false;

			foreach (FenvoVo.CustomControls.CustomListBoxItem item in lstTechnicalStrategy.Items)
				if (ConversionUtils.ToString(item.Tag) == technicalStrategyInfo.Id)
				{
					item.Text = technicalStrategyInfo.Caption;
					break;
				}

			if (isNew || isUpdated)
				ApplyTechnicalStrategyToAllMarketWatches(isNew, isUpdated);

			return true;
		}

		private void ApplyTechnicalStrategyToAllMarketWatches(bool isNew, bool isUpdated)
		{
			bool marketWatchScreenExist = false;
			foreach (TickerChartDocking.Docking.DockContent content in Screens.TickerChartMDI.MDI.Instance.dockPanel.Contents)
				if (content is MarketWatchScreen)
				{
					marketWatchScreenExist = true;
					break;
				}

			if (isNew && marketWatchScreenExist &&
				MessageBoxService.ShowMessageBox(
					new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Technical Strategy Added", 0), "",
						TcTextTranslation.ArabizingFormText("Do you want to apply it to the current 'Market Watch'?", 28)), this, false) == System.Windows.Forms.DialogResult.Yes)
			{
				TechnicalStrategyInfo technicalStrategyInfo = TechnicalStrategyService.Instance.GetTechnicalStrategy(SelectedID);
				GenericColumnHandler.Instance.NotifyScreens_GenericColumnOperationFired(technicalStrategyInfo, GenericColumnOperationType.Add);
			}

			if (isUpdated)
			{
				TechnicalStrategyInfo technicalStrategyInfo = TechnicalStrategyService.Instance.GetTechnicalStrategy(SelectedID);
				GenericColumnHandler.Instance.NotifyScreens_GenericColumnOperationFired(technicalStrategyInfo, GenericColumnOperationType.Update);
			}
		}

		#endregion

		#region Overrided Methods

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
			bool itemsExist = this.lstTechnicalStrategy.Items.Count > 0;

			this.tcTechnicalStrategy.Enabled = itemsExist;
			this.btnDeleteTechnicalStrategy.Enabled = itemsExist;
			this.btnMoveDown.Enabled = itemsExist;
			this.btnMoveUp.Enabled = itemsExist;
			this.btnExport.Enabled = itemsExist;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion

		#region Callback Methods

		private void BtnAddTechnicalStrategy_Click(object sender, EventArgs e)
		{
			if (!Save()) return;

			ChooseAddingWayDialog chooseAddingWayDialog = new ChooseAddingWayDialog(
				TcTextTranslation.ArabizingFormText("New Technical Strategy", 30),
				TcTextTranslation.ArabizingFormText("New Strategy Type :", 55),
				TcTextTranslation.ArabizingFormText("From File", 30),
				TcTextTranslation.ArabizingFormText("Import an existing strategy from a file", 54));
			if (chooseAddingWayDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
				return;

			if (chooseAddingWayDialog.SelectedAddingWay == AddingObjectWay.New)
			{
				AddNewTechnicalStrategy();
			}
			else
			{
				string openFileDialogBoxTitle = TcTextTranslation.ArabizingFormText("Import Technical Strategy from File", 113);
				string initialDirectory = Common.FilesPaths.UserDeskTopPath;

				string filter = TechnicalStrategyService.Instance.TechnicalStrategyImportFileExtentionFilter;

				string filename = null;
                if (FileUtils.TryOpenFileUsingOpenFileDialog(this, openFileDialogBoxTitle, initialDirectory, filter, out filename))
                {
                    TechnicalStrategyInfo importedTechnicalStrategy = TechnicalStrategyService.Instance.ImportTechnicalStrategy(this, filename);
                    if (importedTechnicalStrategy != null)
                        HandleImportedTechnicalStrategy(importedTechnicalStrategy);
                }
			}
		}

		private void AddNewTechnicalStrategy()
		{
			string strategyName = "";
			string strategyFormula = "";
			string templateDescription = "";

			CreateNewTechnicalStrategyDialog createNewTechnicalStrategyDialog = new CreateNewTechnicalStrategyDialog();
			if (createNewTechnicalStrategyDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
				return;

			if (createNewTechnicalStrategyDialog.UseReadyTemplates)
			{
				ReadyTechnicalStrategyTemplatesDialog readyTechnicalStrategyTemplatesDialog = new ReadyTechnicalStrategyTemplatesDialog();
				if (readyTechnicalStrategyTemplatesDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
					return;

				strategyName = readyTechnicalStrategyTemplatesDialog.NewStrategyName;
				strategyFormula = AvailableTechnicalFunctions.Instance.ConvertFormulaToClientFormat(readyTechnicalStrategyTemplatesDialog.ModifiedEquation);
				templateDescription = readyTechnicalStrategyTemplatesDialog.TemplateDescription;
			}
			else
			{
				CreateNewNameDialog createNewNameDialog = new CreateNewNameDialog(TechnicalStrategyService.Instance);
				if (createNewNameDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
					return;

				strategyName = createNewNameDialog.NewName;
			}

			FenvoVo.CustomControls.CustomListBoxItem customLBItem = new FenvoVo.CustomControls.CustomListBoxItem(strategyName, TechnicalStrategyService.Instance.GetStrategy_NewID());

			this.lstTechnicalStrategy.Items.Add(customLBItem);
			this.SelectedID = ConversionUtils.ToString(customLBItem.Tag);
			this.tcTechnicalStrategy.txtName.Text = customLBItem.Text;
			this.tcTechnicalStrategy.txtComment.Text = "";
			this.oldIndex = -1;
			this.lstTechnicalStrategy.SelectedIndex = this.lstTechnicalStrategy.Items.IndexOf(customLBItem);

			if (!String.IsNullOrEmpty(strategyFormula))
				this.tcTechnicalStrategy.equationControl.FormulaText = strategyFormula;
			if (!String.IsNullOrEmpty(templateDescription))
				this.tcTechnicalStrategy.txtComment.Text = templateDescription;
			this.Invalidate();
		}

		private void HandleImportedTechnicalStrategy(TechnicalStrategyInfo technicalStrategy)
		{
			FenvoVo.CustomControls.CustomListBoxItem customLBItem = new FenvoVo.CustomControls.CustomListBoxItem(
					technicalStrategy.Caption, technicalStrategy.Id);
			this.lstTechnicalStrategy.Items.Add(customLBItem);
			this.lstTechnicalStrategy.SelectedItemWithoutEvents = customLBItem;

			FillCtrlTechnicalStrategy(technicalStrategy);

			this.Invalidate();
		}

		private void BtnDeleteTechnicalStrategy_Click(object sender, EventArgs e)
		{
			bool isAnyStrategyUsedInMarketWatch, isAnyStrategyUsedInScanners, isAnyStrategyUsedInCustomIndicators;
			TechnicalStrategyService.Instance.IsStrategyUsed(SelectedID, out isAnyStrategyUsedInMarketWatch, out isAnyStrategyUsedInCustomIndicators, out isAnyStrategyUsedInScanners);

			if (isAnyStrategyUsedInMarketWatch || isAnyStrategyUsedInScanners || isAnyStrategyUsedInCustomIndicators)
			{
				string msg = TcTextTranslation.ArabizingFormText("This Technical Strategy can't be deleted as it is currently in use on ", 20);
				string usedMsg01 = TcTextTranslation.ArabizingFormText("Market Watch", 21);
				string usedMsg02 = TcTextTranslation.ArabizingFormText("Screener", 22);
				string usedMsg03 = TcTextTranslation.ArabizingFormText("Strategies", 23);
				string usedMsg04 = TcTextTranslation.ArabizingFormText("Strategy", 24);

				msg += (isAnyStrategyUsedInMarketWatch ? usedMsg01 : "");
				msg += (isAnyStrategyUsedInScanners ? (isAnyStrategyUsedInMarketWatch ? ", " : "") + usedMsg02 : "");
				msg += (isAnyStrategyUsedInCustomIndicators
					? (isAnyStrategyUsedInScanners || isAnyStrategyUsedInMarketWatch ? usedMsg04 : "") + usedMsg03
					: "");

				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Deletion Failed", 0), "", msg), this, false);
				return;
			}

			if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Deletion Confirmation", 0), "",
				TcTextTranslation.ArabizingFormText("Are you sure you want to delete this Technical Strategy ?", 25)), this, false) != System.Windows.Forms.DialogResult.Yes)
				return;

			TechnicalStrategyService.Instance.DeleteTechnicalStrategy(this.SelectedID);

			this.lstTechnicalStrategy.Items.RemoveAt(this.oldIndex);
			if (this.lstTechnicalStrategy.Items.Count > 0)
			{
				this.SelectedID = ConversionUtils.ToString(this.lstTechnicalStrategy.Items[0].Tag);
				this.tcTechnicalStrategy.txtName.Text = this.lstTechnicalStrategy.Items[0].Text;
				this.tcTechnicalStrategy.txtComment.Text = "";
				this.oldIndex = -1;
				this.lstTechnicalStrategy.SelectedIndex = 0;
			}
			else
			{
				this.SelectedID = "";
				this.tcTechnicalStrategy.txtName.Text = "";
				this.tcTechnicalStrategy.txtComment.Text = "";
				this.tcTechnicalStrategy.equationControl.FormulaText = "";
				this.oldIndex = -1;
			}
			this.Invalidate();
		}

		private void BtnClose_Click(object sender, EventArgs e)
		{
			if (!Save()) return;

			this.Close();
		}

		public void Frm_TechnicalStrategy_Load(object sender, EventArgs e)
		{
			// Load Availble Intervals
			this.tcTechnicalStrategy.LoadAvailbleIntervals();

			// Load Conditional Formtting
			this.tcTechnicalStrategy.LoadConditionalFormat();

			// Load Users Technical Strategies
			LoadUsersTechnicalStrategies();

			if (this.SelectedID == null)
			{
				if (this.lstTechnicalStrategy.Items.Count > 0)
					this.lstTechnicalStrategy.SelectedIndex = 0;
			}
			else
			{
                foreach (CustomListBoxItem item in this.lstTechnicalStrategy.Items)
                    if (ConversionUtils.ToString(item.Tag) == this.SelectedID)
					{
						this.lstTechnicalStrategy.SelectedItem = item;
						break;
					}
			}
		}

		public void Frm_TechnicalStrategy_Shown(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(TechnicalStrategyFileToImport))
			{
			    TechnicalStrategyInfo importTechnicalStrategy = TechnicalStrategyService.Instance.ImportTechnicalStrategy(this, TechnicalStrategyFileToImport);
			    if (importTechnicalStrategy != null)
			    {
			        HandleImportedTechnicalStrategy(importTechnicalStrategy);
			        return;
			    }
			}

			if (AddNewColumn || this.lstTechnicalStrategy.Items.Count < 1)
				BtnAddTechnicalStrategy_Click(null, null);
		}

		private void LstTechnicalStrategyItemSelected(object sender, FenvoVo.CustomControls.CustomListBox.ItemActionEventArgs e)
		{
			try
			{
				if (oldIndex != -1 && !Save())
				{
					this.lstTechnicalStrategy.SelectedIndexWithoutEvetns = oldIndex;
                    return;
				}

				DrawingUtils.beginUpdate(this);
                TechnicalStrategyInfo technicalStrategyInfo = TechnicalStrategyService.Instance.GetTechnicalStrategy(ConversionUtils.ToString(lstTechnicalStrategy.SelectedItem.Tag));
				FillCtrlTechnicalStrategy(technicalStrategyInfo);
			}
			catch (Exception ex)
			{
				global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
			finally
			{
				DrawingUtils.endUpdate(this);
			}

		}

		private void FillCtrlTechnicalStrategy(TechnicalStrategyInfo technicalStrategyInfo)
		{
            SelectedID = ConversionUtils.ToString(lstTechnicalStrategy.SelectedItem.Tag);
			this.tcTechnicalStrategy.txtName.Text = lstTechnicalStrategy.SelectedItem.Text;
			this.tcTechnicalStrategy.txtName.Enabled = true;
			this.tcTechnicalStrategy.chkAddConditionalFormat.Checked = false;
			this.oldIndex = this.lstTechnicalStrategy.SelectedIndex;
			if (technicalStrategyInfo == null)
			{
				this.tcTechnicalStrategy.equationControl.FormulaText = "";
				this.tcTechnicalStrategy.txtComment.Text = "";
				this.tcTechnicalStrategy.chkAddConditionalFormat.Checked = false;
				return;
			}
			this.tcTechnicalStrategy.txtComment.Text = technicalStrategyInfo.Note;
            string equation = technicalStrategyInfo.OriginalFormula;
            if (string.IsNullOrEmpty(equation))
                equation = AvailableTechnicalFunctions.Instance.ConvertFormulaToClientFormat(technicalStrategyInfo.StrategyEquation);
			this.tcTechnicalStrategy.equationControl.FormulaText = equation;
			Common.ExtendedComboBoxItem selectedAvailbleInterval = new Common.ExtendedComboBoxItem(technicalStrategyInfo.StrategyInterval.Name
				, technicalStrategyInfo.StrategyInterval.CurrentName());
			this.tcTechnicalStrategy.cmbInterval.SelectedIndex = this.tcTechnicalStrategy.cmbInterval.Items.IndexOf(selectedAvailbleInterval);
			if (!String.IsNullOrEmpty(technicalStrategyInfo.ConditionalFormatId))
			{
				if (TickerChartLive.Services.ConditionalFormatting.ConditionalFormattingService.Instance.IsConditionalFormatExist(
					technicalStrategyInfo.ConditionalFormatId))
				{
					this.tcTechnicalStrategy.LoadConditionalFormat();
					this.tcTechnicalStrategy.SelectConditionalFormat(technicalStrategyInfo.ConditionalFormatId);
				}
				else
				{
					technicalStrategyInfo.ConditionalFormatId = "";
				}
			}
		}

		private void BtnMoveUp_MouseDown(object sender, EventArgs e)
		{
			if (!Save()) return;

			int lstCurrentIndex = this.lstTechnicalStrategy.SelectedItem.Index;
			if (lstCurrentIndex == 0) return;

			TechnicalStrategyService.Instance.MoveUp(ConversionUtils.ToString(this.lstTechnicalStrategy.Items[lstCurrentIndex].Tag));

			this.lstTechnicalStrategy.SelectedItem.Index = lstCurrentIndex - 1;
		}

		private void BtnMoveDown_MouseDown(object sender, EventArgs e)
		{
			if (!Save()) return;

			int lstCurrentIndex = this.lstTechnicalStrategy.SelectedItem.Index;
			int lastItemIndex = lstTechnicalStrategy.Items.Count - 1;
			if (lstCurrentIndex == lastItemIndex) return;

			TechnicalStrategyService.Instance.MoveDown(ConversionUtils.ToString(this.lstTechnicalStrategy.Items[lstCurrentIndex].Tag));

			this.lstTechnicalStrategy.SelectedItem.Index = lstCurrentIndex + 1;
		}

		private void BtnExport_Click(object sender, EventArgs e)
		{
			if (!Save()) return;

			try
			{
				int lstCurrentIndex = this.lstTechnicalStrategy.SelectedItem.Index;

				string technicalStrategyId = ConversionUtils.ToString(this.lstTechnicalStrategy.Items[lstCurrentIndex].Tag);
				TechnicalStrategyInfo technicalStrategy = TechnicalStrategyService.Instance.GetTechnicalStrategy(technicalStrategyId);

				string filename = null;

				string initialDirectory = Common.FilesPaths.UserDeskTopPath;
				string filter = TechnicalStrategyService.Instance.TechnicalStrategyExportFileExtentionFilter;
                if (FileUtils.TrySaveFileUsingSaveFileDialog(this, technicalStrategy.Caption, initialDirectory, filter, out filename))
                    TechnicalStrategyService.Instance.ExportTechnicalStrategy(technicalStrategy, filename);
			}
			catch (ExportFileException exp)
			{
				global::Common.ServerLogger.ServerLogger.Instance.LogError(exp);
				MessageBoxService.ShowMessageBox(
					new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Export Failed", 0), "",
						TcTextTranslation.ArabizingFormText("An error has occurred while exporting the technical strategy file !", 63)),
					this, false);
			}
			catch (Exception exp)
			{
				global::Common.ServerLogger.ServerLogger.Instance.LogError(exp);
				MessageBoxService.ShowMessageBox(
					new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Export Failed", 0), "",
						TcTextTranslation.ArabizingFormText("An Unexpected error has occurred while exporting the Technical Strategy !", 62)),
					this, false);
			}

		}
		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(GlobalFlags.IsArabic ? 990 : 1030, 615);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowIcon = false;
		}

		#endregion

	}
	
}
