using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.TextTranslation;
namespace TickerChartLive.Views.Dialogs.BackTesting
{
    using System;
    using Microsoft.VisualBasic.CompilerServices;
    using System.Diagnostics;
    using FenvoVo.CustomControls;
    using FenvoVo.Forms.MessageBox.Service;
    using Common;
    using ServerLogger = Common.ServerLogger;
    using System.Windows.Forms;
    using TickerChartLive.Views.Controls.BackTesting;
    using ObtaRia;
    using TickerChartLive.Views.Dailogs.NameValidator;
    using FenvoVo.CustomControls.CustomButton;
    using TickerChartLive.Views.Controls.WrappedControls;
    using System.Drawing;
    using System.Collections.Generic;

    [DesignerGenerated()]
    public class AddEditStrategyBackTestingStrategiesDialog : CustomDialogBox
    {
        private delegate void DelegateAfterSaveFinished(cls_NewStrategy_StrategyBackTesting StrategyInfo, string oldId, bool isSuccess, bool returnAndUpdateStrategy);

        private bool _NeedRefresh;
        public bool NeedRefresh
        {
            get { return _NeedRefresh; }
            private set { _NeedRefresh = value; }
        }

        private string _SelectedID;
        public string SelectedID
        {
            private get { return _SelectedID; }
            set { _SelectedID = value; }
        }

        private bool _AddNewColumn;
        public bool AddNewColumn
        {
            get { return _AddNewColumn; }
            set { _AddNewColumn = value; }
        }


        private string _CloneBuiltInStrategy;
        public string CloneBuiltInStrategy
        {
            get { return _CloneBuiltInStrategy; }
            set { _CloneBuiltInStrategy = value; }
        }


        private int _SelectedListIndex;

        private System.ComponentModel.IContainer components;


        public AddEditStrategyBackTestingStrategiesDialog()
        {
            _SelectedListIndex = -1;

            try
            {
                AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
                InitializeComponent();
                InitDesigner();
                // Add any initialization after the InitializeComponent() call.
                IsResizable = false;
                ShowMaxButton = false;
                ShowMinButton = false;


                SetControlsDirection();
                SetControlsText();
                setControlsProperties();
                UpdateLayout();
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #region InitialiseControls

        private CustomTextButton btnAddTechnicalStrategy;
        private CustomTextButton btnDeleteTechnicalStrategy;
        private CustomListBox lstTechnicalStrategy;
        private CustomButton btnClose;
        private BackTestingStrategyInfoControl tpBackTestingStrategeyInfo;

        private void InitDesigner()
        {
            try
            {
                btnDeleteTechnicalStrategy = new CustomTextButton();
                btnDeleteTechnicalStrategy.Click += BtnDeleteTechnicalStrategyClick;
                btnAddTechnicalStrategy = new CustomTextButton();
                btnAddTechnicalStrategy.Click += BtnAddTechnicalStrategyClick;
                lstTechnicalStrategy = new CustomListBox();
                lstTechnicalStrategy.ItemSelected += LstTechnicalStrategyItemSelected;
                btnClose = new CustomButton();
                btnClose.Click += btnClose_Click;
                tpBackTestingStrategeyInfo = new BackTestingStrategyInfoControl();
                tpBackTestingStrategeyInfo.btnEnteringTest.Click += BtnEditEnterEquationOnClick;
                tpBackTestingStrategeyInfo.btnExitingTest.Click += btnEditExitEquation_Click;

                SuspendLayout();

                //btnDeleteTechnicalStrategy
                btnDeleteTechnicalStrategy.BackColor = System.Drawing.Color.Transparent;
                btnDeleteTechnicalStrategy.ButtonImage = null;
                btnDeleteTechnicalStrategy.ButtonImageHover = null;
                btnDeleteTechnicalStrategy.Text = "-";
                btnDeleteTechnicalStrategy.Location = new System.Drawing.Point(93, 36);
                btnDeleteTechnicalStrategy.Name = "btnDeleteTechnicalStrategy";
                btnDeleteTechnicalStrategy.Size = new System.Drawing.Size(78, 21);
                btnDeleteTechnicalStrategy.TabIndex = 1;
                btnDeleteTechnicalStrategy.NonResizableFont = true;
                btnDeleteTechnicalStrategy.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;

                // btnAddTechnicalStrategy
                btnAddTechnicalStrategy.BackColor = System.Drawing.Color.Transparent;
                btnAddTechnicalStrategy.ButtonImage = null;
                btnAddTechnicalStrategy.ButtonImageHover = null;
                btnAddTechnicalStrategy.ButtonText = "+";
                btnAddTechnicalStrategy.Location = new System.Drawing.Point(18, 36);
                btnAddTechnicalStrategy.Name = "btnAddTechnicalStrategy";
                btnAddTechnicalStrategy.Size = new System.Drawing.Size(70, 21);
                btnAddTechnicalStrategy.TabIndex = 0;
                btnAddTechnicalStrategy.NonResizableFont = true;
                btnAddTechnicalStrategy.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;

                //lstTechnicalStrategy
                lstTechnicalStrategy.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
                lstTechnicalStrategy.BorderStyle = System.Windows.Forms.BorderStyle.None;
                lstTechnicalStrategy.ItemWidth = 0;
                lstTechnicalStrategy.Location = new System.Drawing.Point(18, 62);
                lstTechnicalStrategy.MultiSelect = false;
                lstTechnicalStrategy.Name = "lstTechnicalStrategy";
                lstTechnicalStrategy.Padding = new System.Windows.Forms.Padding(4);
                lstTechnicalStrategy.SelectedIndex = -1;
                lstTechnicalStrategy.SelectedItem = null;
                lstTechnicalStrategy.ShowTick = false;
                lstTechnicalStrategy.ShowVerticalScroll = true;
                lstTechnicalStrategy.Size = new System.Drawing.Size(280, 546);
                lstTechnicalStrategy.TabIndex = 2;
                lstTechnicalStrategy.TickDisplayMode = TickDisplayMode.SelectedOnly;
                lstTechnicalStrategy.TickImage = null;
                lstTechnicalStrategy.NonResizableFont = true;
                lstTechnicalStrategy.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;

                //btnClose
                btnClose.Text = "OK";
                btnClose.Location = new System.Drawing.Point(883, 625);
                btnClose.Name = "btnClose";
                btnClose.Size = new System.Drawing.Size(75, 22);
                btnClose.TabIndex = 4;
                btnClose.NonResizableFont = true;
                btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;


                // tpBackTestingStrategeyInfo
                tpBackTestingStrategeyInfo.Location = new System.Drawing.Point(303, 39);
                tpBackTestingStrategeyInfo.Name = "tpBackTestingStrategeyInfo";
                tpBackTestingStrategeyInfo.TabIndex = 3;
                tpBackTestingStrategeyInfo.TabStop = false;
                tpBackTestingStrategeyInfo.Size = new System.Drawing.Size(659, 591);
                tpBackTestingStrategeyInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;

                //Form
                Controls.Add(btnClose);
                Controls.Add(btnDeleteTechnicalStrategy);
                Controls.Add(btnAddTechnicalStrategy);
                Controls.Add(lstTechnicalStrategy);
                Controls.Add(tpBackTestingStrategeyInfo);

                ResumeLayout(false);
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion


        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                    RightToLeft = RightToLeft.Yes;
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsText()
        {
            try
            {
                TitleText = TcTextTranslation.ArabizingFormText("Backtesting", 0); // "Backtesting";
                btnAddTechnicalStrategy.ButtonText = TcTextTranslation.ArabizingFormText("New Column", 1); // "New Column";
                btnDeleteTechnicalStrategy.ButtonText = TcTextTranslation.ArabizingFormText("Delete Column", 2); // "Delete Column";
                btnClose.Text = TcTextTranslation.ArabizingFormText("Close", 3); // "Close";
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void setControlsProperties()
        {
            try
            {
                btnAddTechnicalStrategy.ButtonImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Add;
                btnAddTechnicalStrategy.ButtonImageHover = ObtaRia.Main.CurrentTheme.Watchlist_Image_AddHighlighted;

                btnDeleteTechnicalStrategy.ButtonImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Delete;
                btnDeleteTechnicalStrategy.ButtonImageHover = ObtaRia.Main.CurrentTheme.Watchlist_Image_DeleteHighlighted;
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    btnAddTechnicalStrategy.Location = new System.Drawing.Point(Width - btnAddTechnicalStrategy.Size.Width - btnAddTechnicalStrategy.Location.X, btnAddTechnicalStrategy.Location.Y);
                    btnDeleteTechnicalStrategy.Location = new System.Drawing.Point(Width - btnDeleteTechnicalStrategy.Size.Width - btnDeleteTechnicalStrategy.Location.X, btnDeleteTechnicalStrategy.Location.Y);
                    lstTechnicalStrategy.Location = new System.Drawing.Point(Width - lstTechnicalStrategy.Size.Width - lstTechnicalStrategy.Location.X, lstTechnicalStrategy.Location.Y);
                    btnClose.Location = new System.Drawing.Point(Width - btnClose.Size.Width - btnClose.Location.X, btnClose.Location.Y);
                    tpBackTestingStrategeyInfo.Location = new System.Drawing.Point(Width - tpBackTestingStrategeyInfo.Size.Width - tpBackTestingStrategeyInfo.Location.X, tpBackTestingStrategeyInfo.Location.Y);
                }
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        public void frm_AddEdit_StrategyBackTestingStrategies_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                LoadUsersTechnicalStrategies();

                if (string.IsNullOrEmpty(SelectedID))
                {
                    if (lstTechnicalStrategy.Items.Count > 0)
                        lstTechnicalStrategy.SelectedIndex = 0;
                }

                else
                {
                    foreach (CustomListBoxItem item in lstTechnicalStrategy.Items)
                    {
                        if (ConversionUtils.ToString(item.Tag) == SelectedID)
                        {
                            lstTechnicalStrategy.SelectedItem = item;
                            break;
                        }
                    }
                }
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void LoadUsersTechnicalStrategies()
        {
            try
            {
                lstTechnicalStrategy.SuspendLayout();
                
                lstTechnicalStrategy.Items.Clear();

                foreach (cls_BackTesting_Info item in cls_StrategyBackTesting_Operation.Instance.GetAllStrategies().Values)
                {
                    // Show backtesting strategies only
                    if (item.StrategyType != TickerChartDocking.Docking.StrategyType.BackTesting || item.IsSecured || item.IsFollowedStrategy)
                        continue;
                    CustomListBoxItem lstItem = new CustomListBoxItem(item.Title, item.Identifier);
                    lstTechnicalStrategy.Items.Add(lstItem);
                }
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            finally
            {
                lstTechnicalStrategy.ResumeLayout();
            }
        }

        public void frm_AddEdit_StrategyBackTestingStrategies_Shown(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(CloneBuiltInStrategy) && cls_StrategyBackTesting_Operation.Instance.GetUserStrategiesCount() >= cls_StrategyBackTesting_Operation.USER_STRATEGIES_COUNT_LIMIT)
                {
                    string msg = "";
                    if (cls_StrategyBackTesting_Operation.Instance.IsBackTesting_TrialUser)
                    {
                        msg = string.Format(TcTextTranslation.ArabizingFormText("Backtesting strategies are limited to {0} per user for TickerChart Free Version. Please upgrade your TickerChart account for no limitations.", 43), cls_StrategyBackTesting_Operation.USER_STRATEGIES_COUNT_LIMIT);
                    }

                    else
                    {
                        msg = string.Format(TcTextTranslation.ArabizingFormText("Backtesting strategies are limited to {0} per user. Please contact support for further clarifications.", 37), cls_StrategyBackTesting_Operation.USER_STRATEGIES_COUNT_LIMIT);
                    }
                    MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("TickerChart", 0), "", msg), TcAppSharedMethods.MainForm);
                    CloneBuiltInStrategy = null;
                }

                if (!string.IsNullOrEmpty(CloneBuiltInStrategy))
                {
                    cls_BackTesting_Info strategyInfo = cls_StrategyBackTesting_Operation.Instance.GetStrategy(CloneBuiltInStrategy);

                    CreateNewNameDialog oFrmCNN = new CreateNewNameDialog(cls_StrategyBackTesting_Operation.Instance);
                    if (oFrmCNN.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                    {
                        DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        Close();
                        return;
                    }

                    CustomListBoxItem newItem = new CustomListBoxItem(oFrmCNN.NewName, null);
                    lstTechnicalStrategy.Items.Add(newItem);
                    SelectedID = ConversionUtils.ToString(newItem.Tag);
                    _SelectedListIndex = -1;
                    lstTechnicalStrategy.SelectedIndex = lstTechnicalStrategy.Items.IndexOf(newItem);

                    tpBackTestingStrategeyInfo.tbxEnteringStrategy.FormulaText = !string.IsNullOrEmpty(strategyInfo.InEquationDescription) ? strategyInfo.InEquationDescription : strategyInfo.InEquation;
                    tpBackTestingStrategeyInfo.tbxEnteringStrategy.Tag = strategyInfo.InEquation;
                    tpBackTestingStrategeyInfo.tbxExitingStrategy.FormulaText = !string.IsNullOrEmpty(strategyInfo.OutEquationDescription) ? strategyInfo.OutEquationDescription : strategyInfo.OutEquation;
                    tpBackTestingStrategeyInfo.tbxExitingStrategy.Tag = strategyInfo.OutEquation;
                    SetSelectedInterval(strategyInfo.DataInterval);
                }

                else if (AddNewColumn || lstTechnicalStrategy.Items.Count < 1)
                {
                    BtnAddTechnicalStrategyClick();
                }
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        #region Add

        private void BtnAddTechnicalStrategyClick(object sender, System.EventArgs e)
        {
            try
            {
                ServerLogger.ServerLogger.Instance.LogAction(ServerLogger.ServerLogMessageType.ButtonClick, "", "");
                BtnAddTechnicalStrategyClick();
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void BtnAddTechnicalStrategyClick()
        {
            DelegateAfterSaveFinished dlg = AddTechnicalStrategy;
            Save(dlg);
        }

        private void AddTechnicalStrategy(cls_NewStrategy_StrategyBackTesting StrategyInfo, string oldId, bool isSuccesss, bool returnAndUpdateStrategy)
        {
            try
            {
                if (isSuccesss)
                {
                    RefreshLstTechnicalStrategyItemTextAndId(StrategyInfo, oldId);

                    if (returnAndUpdateStrategy)
                    {
                        SelectedID = StrategyInfo.id;
                        return;
                    }

                    if (cls_StrategyBackTesting_Operation.Instance.GetUserStrategiesCount() >= cls_StrategyBackTesting_Operation.USER_STRATEGIES_COUNT_LIMIT)
                    {
                        string msg = "";
                        if (cls_StrategyBackTesting_Operation.Instance.IsBackTesting_TrialUser)
                        {
                            msg = string.Format(TcTextTranslation.ArabizingFormText("Backtesting strategies are limited to {0} per user for TickerChart Free Version. Please upgrade your TickerChart account for no limitations.", 43), cls_StrategyBackTesting_Operation.USER_STRATEGIES_COUNT_LIMIT);
                        }

                        else
                        {
                            msg = string.Format(TcTextTranslation.ArabizingFormText("Backtesting strategies are limited to {0} per user. Please contact support for further clarifications.", 37), cls_StrategyBackTesting_Operation.USER_STRATEGIES_COUNT_LIMIT);
                        }
                        MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("TickerChart", 0), "", msg), TcAppSharedMethods.MainForm);
                        return;
                    }

                    CreateNewStrategyBackTestingStrategyDialog oFrmBCNS = new CreateNewStrategyBackTestingStrategyDialog();
                    if (oFrmBCNS.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                    
                    if (oFrmBCNS.UseBuiltInStrategies)
                    {
                        ServerLogger.ServerLogger.Instance.LogAction(ServerLogger.ServerLogMessageType.BackTesting_LoadBuiltInStrategy, "", "");
                        BuiltInStrategyBackTestingStrategiesDialog oFrm = new BuiltInStrategyBackTestingStrategiesDialog();

                        if (oFrm.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                        {
                            return;
                        }

                        cls_BackTesting_Info strategyInfo = oFrm.StrategyInfo;
                        CustomListBoxItem item = new CustomListBoxItem(cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(strategyInfo.Identifier), null);
                        lstTechnicalStrategy.Items.Add(item);
                        SelectedID = ConversionUtils.ToString(item.Tag);
                        _SelectedListIndex = -1;
                        lstTechnicalStrategy.SelectedIndex = lstTechnicalStrategy.Items.IndexOf(item);
                        
                        tpBackTestingStrategeyInfo.tbxEnteringStrategy.FormulaText = !string.IsNullOrEmpty(strategyInfo.InEquationDescription) ? strategyInfo.InEquationDescription : strategyInfo.InEquation;
                        tpBackTestingStrategeyInfo.tbxEnteringStrategy.Tag = strategyInfo.InEquation;
                        tpBackTestingStrategeyInfo.tbxExitingStrategy.FormulaText = !string.IsNullOrEmpty(strategyInfo.OutEquationDescription) ? strategyInfo.OutEquationDescription : strategyInfo.OutEquation;
                        tpBackTestingStrategeyInfo.tbxExitingStrategy.Tag = strategyInfo.OutEquation;
                    }
                    else
                    {
                        CreateNewNameDialog oFrmCNN = new CreateNewNameDialog(cls_StrategyBackTesting_Operation.Instance);
                        if (oFrmCNN.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                        {
                            return;
                        }

                        CustomListBoxItem item = new CustomListBoxItem(oFrmCNN.NewName, null);
                        lstTechnicalStrategy.Items.Add(item);
                        SelectedID = ConversionUtils.ToString(item.Tag);
                        _SelectedListIndex = -1;
                        lstTechnicalStrategy.SelectedIndex = lstTechnicalStrategy.Items.IndexOf(item);
                    }
                }
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void ListSelectedItemChanged(cls_NewStrategy_StrategyBackTesting StrategyInfo, string oldId, bool isSuccess, bool returnAndUpdateStrategy)
        {
            try
            {
                if (!isSuccess)
                {
                    lstTechnicalStrategy.SelectedIndexWithoutEvetns = _SelectedListIndex;
                    return;
                }
                RefreshLstTechnicalStrategyItemTextAndId(StrategyInfo, oldId);

                if (returnAndUpdateStrategy)
                {
                    lstTechnicalStrategy.SelectedIndexWithoutEvetns = _SelectedListIndex;
                    SelectedID = ConversionUtils.ToString(lstTechnicalStrategy.SelectedItem.Tag);
                    return;
                }

				DrawingUtils.beginUpdate(this);
				SelectedID = ConversionUtils.ToString(lstTechnicalStrategy.SelectedItem.Tag);
				cls_BackTesting_Info strategyInfo = cls_StrategyBackTesting_Operation.Instance.GetStrategy(SelectedID);
				tpBackTestingStrategeyInfo.txtName.Text = lstTechnicalStrategy.SelectedItem.Text;
				_SelectedListIndex = lstTechnicalStrategy.SelectedIndex;

				tpBackTestingStrategeyInfo.chkLose.Checked = false;
				tpBackTestingStrategeyInfo.chkProfit.Checked = false;
				tpBackTestingStrategeyInfo.chkTrailing.Checked = false;
				tpBackTestingStrategeyInfo.chkTradingBars.Checked = false;
				tpBackTestingStrategeyInfo.txtLose.Enabled = false;
				tpBackTestingStrategeyInfo.txtProfit.Enabled = false;
				tpBackTestingStrategeyInfo.txtTrailing.Enabled = false;
				tpBackTestingStrategeyInfo.txtTradingBars.Enabled = false;
				tpBackTestingStrategeyInfo.txtLose.NumValue = 1;
				tpBackTestingStrategeyInfo.txtProfit.NumValue = 1;
				tpBackTestingStrategeyInfo.txtTrailing.NumValue = 1;
				tpBackTestingStrategeyInfo.txtTradingBars.NumValue = 1;
				tpBackTestingStrategeyInfo.tbxEnteringStrategy.FormulaText = "";
				tpBackTestingStrategeyInfo.tbxEnteringStrategy.Tag = null;
				tpBackTestingStrategeyInfo.tbxExitingStrategy.FormulaText = "";
				tpBackTestingStrategeyInfo.tbxExitingStrategy.Tag = null;

                FillStrategyToControls(strategyInfo);
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            finally
            {
                DrawingUtils.endUpdate(this);
            }
        }

        private void RefreshLstTechnicalStrategyItemTextAndId(cls_NewStrategy_StrategyBackTesting StrategyInfo, string oldId)
        {
            if (StrategyInfo == null)
            {
                return;
            }

            foreach (CustomListBoxItem item in lstTechnicalStrategy.Items)
            {
                string itemTagIdStr = ConversionUtils.ToString(item.Tag);
                if ((string.IsNullOrEmpty(itemTagIdStr) && string.IsNullOrEmpty(oldId)) || string.Equals(itemTagIdStr, oldId))
                {
                    item.Text = StrategyInfo.title;
                    item.Tag = StrategyInfo.id;
                    SelectedID = StrategyInfo.id;
                    break;
                }
            }
        }
        #endregion

        private void FillStrategyToControls(cls_BackTesting_Info strategyInfo)
        {
            if (strategyInfo == null)
                return;

            SetSelectedInterval(strategyInfo.DataInterval);
            tpBackTestingStrategeyInfo.tbxEnteringStrategy.FormulaText = !string.IsNullOrEmpty(strategyInfo.InEquationDescription) ? strategyInfo.InEquationDescription : strategyInfo.InEquation;
            tpBackTestingStrategeyInfo.tbxEnteringStrategy.Tag = strategyInfo.InEquation;
            tpBackTestingStrategeyInfo.tbxExitingStrategy.FormulaText = !string.IsNullOrEmpty(strategyInfo.OutEquationDescription) ? strategyInfo.OutEquationDescription : strategyInfo.OutEquation;
            tpBackTestingStrategeyInfo.tbxExitingStrategy.Tag = strategyInfo.OutEquation;
            if (strategyInfo.Stops.Count < 1)
                return;

            foreach (cls_StrategyBackTesting_Stop stop in strategyInfo.Stops)
            {
                switch (stop.stop_type)
                {
                    case TickerChartDocking.Docking.BackTesting_ExitSettings.STOP_LOSS:
                        {
                            tpBackTestingStrategeyInfo.chkLose.Checked = true;
                            tpBackTestingStrategeyInfo.txtLose.Enabled = true;
                            tpBackTestingStrategeyInfo.txtLose.NumValue = ConversionUtils.ToDecimal(stop.stop_value);
                            break;
                        }
                    case TickerChartDocking.Docking.BackTesting_ExitSettings.TAKE_PROFIT:
                        {
                            tpBackTestingStrategeyInfo.chkProfit.Checked = true;
                            tpBackTestingStrategeyInfo.txtProfit.Enabled = true;
                            tpBackTestingStrategeyInfo.txtProfit.NumValue = ConversionUtils.ToDecimal(stop.stop_value);
                            break;
                        }
                    case TickerChartDocking.Docking.BackTesting_ExitSettings.TRAILING_TAKE_PROFIT:
                        {
                            tpBackTestingStrategeyInfo.chkTrailing.Checked = true;
                            tpBackTestingStrategeyInfo.txtTrailing.Enabled = true;
                            tpBackTestingStrategeyInfo.txtTrailing.NumValue = ConversionUtils.ToDecimal(stop.stop_value);
                            break;
                        }
                    case TickerChartDocking.Docking.BackTesting_ExitSettings.TRAILING_STOP_LOSS:
                        {
                            tpBackTestingStrategeyInfo.chkTradingBars.Checked = true;
                            tpBackTestingStrategeyInfo.txtTradingBars.Enabled = true;
                            tpBackTestingStrategeyInfo.txtTradingBars.NumValue = ConversionUtils.ToDecimal(stop.stop_value);
                            break;
                        }
                }
            }
        }

        private void SetSelectedInterval(string interval)
        {
            if (interval == "date")
            {
                tpBackTestingStrategeyInfo.cmbTimeIntervals.SelectedIndex = 0;
            }
            else if (interval == "intraday")
            {
                tpBackTestingStrategeyInfo.cmbTimeIntervals.SelectedIndex = 1;
            }
        }

        #region Delete
        private void BtnDeleteTechnicalStrategyClick(object sender, System.EventArgs e)
        {
            try
            {
                ServerLogger.ServerLogger.Instance.LogAction(ServerLogger.ServerLogMessageType.BackTesting_DeleteStrategy, "", "");
                var deleteMsg = new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("TickerChart", 0), "", TcTextTranslation.ArabizingFormText("Send this column to trash?", 25));

                // Ask the user whether he/she is sure about deleting the 'id' strategy
                if (MessageBoxService.ShowMessageBox(deleteMsg, this) != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }

                // Delete
                DeleteBackTestingStrategyDialog oFrm = new DeleteBackTestingStrategyDialog(SelectedID);

                if (oFrm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                var success = oFrm.IsSuccess;
                AfterDeleteStrategy(success);
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void AfterDeleteStrategy(bool isSuccess)
        {
            try
            {
                if (isSuccess)
                {
                    NeedRefresh = true;
                    lstTechnicalStrategy.Items.RemoveAt(_SelectedListIndex);
                    cls_StrategyBackTesting_Operation.Instance.DeleteStrategy(SelectedID);
                    cls_StrategyBackTesting_Operation.Instance.OnStrategyDeleted(SelectedID);
                    if (lstTechnicalStrategy.Items.Count > 0)
                    {
                        SelectedID = ConversionUtils.ToString(lstTechnicalStrategy.Items[0].Tag);
                        _SelectedListIndex = -1;
                        lstTechnicalStrategy.SelectedIndex = 0;
                    }

                    else
                    {
                        SelectedID = null;
                        tpBackTestingStrategeyInfo.txtName.Text = "";
                        tpBackTestingStrategeyInfo.cmbTimeIntervals.SelectedIndex = 0;
                        tpBackTestingStrategeyInfo.chkLose.Checked = false;
                        tpBackTestingStrategeyInfo.chkProfit.Checked = false;
                        tpBackTestingStrategeyInfo.chkTrailing.Checked = false;
                        tpBackTestingStrategeyInfo.chkTradingBars.Checked = false;
                        tpBackTestingStrategeyInfo.txtLose.NumValue = 1;
                        tpBackTestingStrategeyInfo.txtProfit.NumValue = 1;
                        tpBackTestingStrategeyInfo.txtTrailing.NumValue = 1;
                        tpBackTestingStrategeyInfo.txtTradingBars.NumValue = 1;
                        tpBackTestingStrategeyInfo.tbxEnteringStrategy.FormulaText = "";
                        tpBackTestingStrategeyInfo.tbxEnteringStrategy.Tag = null;
                        tpBackTestingStrategeyInfo.tbxExitingStrategy.FormulaText = "";
                        tpBackTestingStrategeyInfo.tbxExitingStrategy.Tag = null;
                        _SelectedListIndex = -1;
                    }
                    Invalidate();
                }
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                DelegateAfterSaveFinished dlg = CloseClicked;
                Save(dlg);
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void CloseClicked(cls_NewStrategy_StrategyBackTesting StrategyInfo, string oldId, bool isSuccess, bool returnAndUpdateStrategy)
        {
            try
            {
                if (isSuccess)
                {
                    if (returnAndUpdateStrategy)
                    {
                        lstTechnicalStrategy.SelectedItem.Text = StrategyInfo.title;
                        lstTechnicalStrategy.SelectedItem.Tag = StrategyInfo.id;
                        SelectedID = ConversionUtils.ToString(lstTechnicalStrategy.SelectedItem.Tag);
                        return;
                    }

                    Close();
                }
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void Save(DelegateAfterSaveFinished delegateAfterSaveFinished)
        {
            try
            {
                if (lstTechnicalStrategy.Items.Count == 0)
                {
                    TcAppSharedMethods.MainForm.BeginInvoke(delegateAfterSaveFinished, null, null, true, false);
                    return;
                }

                var StrategyInfo = new cls_NewStrategy_StrategyBackTesting();
                StrategyInfo.id = SelectedID;
                StrategyInfo.title = tpBackTestingStrategeyInfo.txtName.Text.Trim();
                StrategyInfo.in_equation = ConversionUtils.ToString(tpBackTestingStrategeyInfo.tbxEnteringStrategy.Tag);
                StrategyInfo.in_equation_description = tpBackTestingStrategeyInfo.tbxEnteringStrategy.FormulaText.Trim();
                StrategyInfo.out_equation = ConversionUtils.ToString(tpBackTestingStrategeyInfo.tbxExitingStrategy.Tag);
                StrategyInfo.out_equation_description = tpBackTestingStrategeyInfo.tbxExitingStrategy.FormulaText.Trim();
                StrategyInfo.data_interval = ((ExtendedComboBoxItem)tpBackTestingStrategeyInfo.cmbTimeIntervals.SelectedItem).ItemValue;
                StrategyInfo.run_on_open = 0;
                StrategyInfo.stops = new List<cls_StrategyBackTesting_Stop>();

                if (tpBackTestingStrategeyInfo.chkLose.Checked)
                {
                    cls_StrategyBackTesting_Stop stop = new cls_StrategyBackTesting_Stop();
                    stop.stop_value = ConversionUtils.ToString(tpBackTestingStrategeyInfo.txtLose.NumValue);
                    stop.stop_type = TickerChartDocking.Docking.BackTesting_ExitSettings.STOP_LOSS;
                    StrategyInfo.stops.Add(stop);
                }
                if (tpBackTestingStrategeyInfo.chkProfit.Checked)
                {
                    cls_StrategyBackTesting_Stop stop = new cls_StrategyBackTesting_Stop();
                    stop.stop_value = ConversionUtils.ToString(tpBackTestingStrategeyInfo.txtProfit.NumValue);
                    stop.stop_type = TickerChartDocking.Docking.BackTesting_ExitSettings.TAKE_PROFIT;
                    StrategyInfo.stops.Add(stop);
                }
                if (tpBackTestingStrategeyInfo.chkTrailing.Checked)
                {
                    cls_StrategyBackTesting_Stop stop = new cls_StrategyBackTesting_Stop();
                    stop.stop_value = ConversionUtils.ToString(tpBackTestingStrategeyInfo.txtTrailing.NumValue);
                    stop.stop_type = TickerChartDocking.Docking.BackTesting_ExitSettings.TRAILING_TAKE_PROFIT;
                    StrategyInfo.stops.Add(stop);
                }
                if (tpBackTestingStrategeyInfo.chkTradingBars.Checked)
                {
                    cls_StrategyBackTesting_Stop stop = new cls_StrategyBackTesting_Stop();
                    stop.stop_value = ConversionUtils.ToString(tpBackTestingStrategeyInfo.txtTradingBars.NumValue);
                    stop.stop_type = TickerChartDocking.Docking.BackTesting_ExitSettings.TRAILING_STOP_LOSS;
                    StrategyInfo.stops.Add(stop);
                }

                bool bNewStrategy = false;
                bool bUpdateStrategy = false;
                if (!cls_StrategyBackTesting_Operation.Instance.IsValidBackTestingStrategy(StrategyInfo, ref bNewStrategy, ref bUpdateStrategy))
                {
                    TcAppSharedMethods.MainForm.BeginInvoke(delegateAfterSaveFinished, null, null, false, false);
                    return;
                }

                if (!bNewStrategy && !bUpdateStrategy)
                {
                    TcAppSharedMethods.MainForm.BeginInvoke(delegateAfterSaveFinished, null, null, true, false);
                    return;
                }

                NeedRefresh = true;

                SavingBackTestingStrategyDialog oFrm = new SavingBackTestingStrategyDialog(bNewStrategy, StrategyInfo);
                if (oFrm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                TcAppSharedMethods.MainForm.BeginInvoke(delegateAfterSaveFinished, oFrm.StrategyInfo, oFrm.OldId, oFrm.IsSuccess, oFrm.ReturnAndUpdateStrategy);
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }


        private void LstTechnicalStrategyItemSelected(System.Object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                if (_SelectedListIndex == -1)
                {
                    ListSelectedItemChanged(null, null, true, false);
                    return;
                }

                DelegateAfterSaveFinished dlg = ListSelectedItemChanged;
                Save(dlg);
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void BtnEditEnterEquationOnClick(System.Object sender, EventArgs eventArgs)
        {
            try
            {
                EditTechnicalStrategyEquationDialog oFrm = new EditTechnicalStrategyEquationDialog(false);
                oFrm.StrategyEquation = tpBackTestingStrategeyInfo.tbxEnteringStrategy.FormulaText;

                if (oFrm.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                tpBackTestingStrategeyInfo.tbxEnteringStrategy.FormulaText = oFrm.StrategyEquation_Description;
                tpBackTestingStrategeyInfo.tbxEnteringStrategy.Tag = oFrm.StrategyEquation;
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void btnEditExitEquation_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                EditTechnicalStrategyEquationDialog oFrm = new EditTechnicalStrategyEquationDialog(true);
                oFrm.StrategyEquation = tpBackTestingStrategeyInfo.tbxExitingStrategy.FormulaText;

                if (oFrm.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                tpBackTestingStrategeyInfo.tbxExitingStrategy.FormulaText = oFrm.StrategyEquation_Description;
                tpBackTestingStrategeyInfo.tbxExitingStrategy.Tag = oFrm.StrategyEquation;
            }

            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            bool visible = lstTechnicalStrategy.Items.Count > 0;
            btnDeleteTechnicalStrategy.Enabled = visible;
            tpBackTestingStrategeyInfo.btnRunBackTestingStrategy.Enabled = visible;
        }

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            Load += frm_AddEdit_StrategyBackTestingStrategies_Load;
            Shown += frm_AddEdit_StrategyBackTestingStrategies_Shown;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(973, 660);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(1920, 1040);
            MinimizeBox = false;
            Name = "AddEditStrategyBackTestingStrategiesDialog";
            ShowIcon = false;
            ResumeLayout(false);
        }
    }
}
