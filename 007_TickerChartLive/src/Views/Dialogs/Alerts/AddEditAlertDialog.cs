/*
 * Builds the dialog for adding or editing one alert. The constructor hands the same AlertParams to
 * three child controls (condition, options, alert methods). Save validates them in turn, copies
 * their values back into the shared AlertInfo, and sends it to AlertsService as an update or as a
 * new save. Whether this is an update is decided once, from whether an equation description
 * already exists, and that flag drives Delete's visibility, the button layout and which service
 * call runs. While a save or delete is pending, EnterSavingMode locks the form and the X button,
 * and each callback either sets DialogResult or calls ExitSavingMode.
 */
using System;
using System.Windows.Forms;

using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Views.Controls.Alerts;
using TickerChartLive.Loaders.Base;
using System.Drawing;
using TickerChartLive.Services.Alerts;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ApplicationProperties;

namespace TickerChartLive.Views.Dialogs.Alerts
{
    public class AddEditAlertDialog : FenvoVo.CustomControls.CustomDialogBox
    {
        #region Variables
        /// <summary>
        /// Set once in InternalConstructor from whether AlertInfo has an equation description. When
        /// true, the Delete button is shown, the three buttons are centred, the child controls are
        /// told they are in update mode, and Save calls UpdateAlert instead of SaveAlert.
        /// </summary>
        private bool _isAlertWithParameters;
        /// <summary>
        /// The same object is passed to all three child controls. Its AlertInfo is written into by
        /// Save and then sent to the service.
        /// </summary>
        private AlertParams _alertParams;

        internal AlertConditionControl ctrlAlertCondition;
        internal AlertOptionsControl ctrlAlertOptions;
        internal AlertMethodTypeControl ctrlMethodType;
        internal CustomLabel lblSaving;

        internal CustomButton btnSave;
        internal CustomButton btnDelete;
        internal CustomButton btnCancel;
        /// <summary>
        /// Gate for the title-bar close button. It is cleared by EnterSavingMode and set again by
        /// ExitSavingMode, so btnClose_Click ignores clicks while a request is in flight.
        /// </summary>
        private bool _switchOnX;

        /// <summary>
        /// Signature matches DeleteAlert so that the delete can be started asynchronously with
        /// BeginInvoke from the Delete click handler.
        /// </summary>
        delegate void _InternalDelete(string alertId);
        
        //Required designer variable.
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Records feature usage first, then builds the dialog. Any exception during construction
        /// is logged and not rethrown, so the constructor always returns.
        /// </summary>
        public AddEditAlertDialog(AlertParams alertParams)
        {
            FeaturesUsageCollectionServices.FeaturesUsageCollectionServices.Instance.TrackFeatureUsage(FeatureType.ACCESS_ALERTS);

            // Set before the try so the X button works even if InternalConstructor throws part
            // way.
            _switchOnX = true;

            try
            {
                _alertParams = alertParams;
                InternalConstructor();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }
        #endregion

        #region Initializing Functions
        /// <summary>
        /// Order matters here. The edit flag and the default interval must be set before
        /// InitDesigner, because the child controls are built from _alertParams there. The
        /// edit-mode button positions must be set before UpdateLayout, because that method mirrors
        /// whatever positions exist at the moment it runs.
        /// </summary>
        private void InternalConstructor()
        {
            //Is in updateMode or Addmode
            _isAlertWithParameters = _alertParams.AlertInfo.EquationDescriptionInfo != null;

            // An empty or null interval becomes "1" before any child control reads AlertInfo.
            if (string.IsNullOrEmpty(_alertParams.AlertInfo.Interval))
                _alertParams.AlertInfo.Interval = "1";

            // InitializeComponent sets the form size to 378x550. InitDesigner then uses base.Width
            // for button positions and afterwards resizes the client area to 428 wide.
            InitializeComponent();
            InitDesigner();

            base.IsResizable = false;
            base.ShowMaxButton = false;
            base.ShowMinButton = false;
            btnDelete.Visible = _isAlertWithParameters;

            // In edit mode Delete is centred and the other two buttons sit 15 px on either side.
            // For example, with Width 440 and 75 px buttons: Delete X = 220 - 37 = 183, Save X =
            // 183 - 75 - 15 = 93, Cancel X = 258 + 15 = 273.
            if (_isAlertWithParameters)
            {
                btnDelete.Location = new Point((base.Width / 2) - (btnDelete.Width / 2), btnDelete.Location.Y);
                btnSave.Location = new Point((btnDelete.Left - btnSave.Width) - 15, btnSave.Location.Y);
                btnCancel.Location = new Point(btnDelete.Right + 15, btnCancel.Location.Y);
            }

            // Direction, texts and then mirroring, all applied after every position is final.
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();

            // KeyPreview lets Form_KeyDown see Escape even when a child control has focus.
            KeyPreview = true;
            this.KeyDown += Form_KeyDown;
        }

        private void InitDesigner()
        {
            // The condition control comes from a factory that receives the full AlertParams. The
            // options control also gets the full params, while the method control gets only
            // AlertInfo.
            ctrlAlertCondition = AlertConditionControl.CreateConditionControl(_alertParams);

            ctrlAlertOptions = new AlertOptionsControl(_alertParams);
            ctrlMethodType = new AlertMethodTypeControl(_alertParams.AlertInfo);

            lblSaving = new CustomLabel();
            btnSave = new CustomButton();
            btnSave.Click += btnSave_Click;
            btnDelete = new CustomButton();
            btnDelete.Click += btnDelete_Click;
            btnCancel = new CustomButton();
            btnCancel.Click += btnCancel_Click;

            // The controls are stacked vertically from the top. Each one is placed 15 px below the
            // Bottom of the previous one, so each control's height must already be known at
            // construction. The button row sits 23 px below the method control.
            this.SuspendLayout();
            #region Controls calibration
            // 
            // AlertConditionControl1
            // 
            this.ctrlAlertCondition.Location = new System.Drawing.Point(1, 31);
            this.ctrlAlertCondition.BackColor = System.Drawing.Color.Transparent;
            this.ctrlAlertCondition.SizeChanged += new System.EventHandler(this.ctrlAlertCondition_SizeChanged);
            this.ctrlAlertCondition.ConditionChangedEvent += ctrlAlertCondition_ConditionChangedEvent;
            this.ctrlAlertCondition.TabIndex = 0;
            // Placed 15 px below the condition control. ctrlAlertCondition_SizeChanged keeps this
            // gap when the condition control's height changes.
            this.ctrlAlertOptions.Location = new System.Drawing.Point(1, this.ctrlAlertCondition.Bottom + 15);
            this.ctrlAlertOptions.BackColor = System.Drawing.Color.Transparent;
            this.ctrlAlertOptions.TabIndex = 1;

            // 
            // AlertMethodTypeControl1
            // 
            this.ctrlMethodType.Location = new System.Drawing.Point(1, this.ctrlAlertOptions.Bottom + 15);
            this.ctrlMethodType.BackColor = System.Drawing.Color.Transparent;
            this.ctrlMethodType.TabIndex = 2;

            // 
            // lblSaving
            // 
            this.lblSaving.AutoSize = true;
            this.lblSaving.BackColor = System.Drawing.Color.Transparent;
            this.lblSaving.Size = new System.Drawing.Size(60, 20);
            // The saving label starts hidden at the button-row height. EnterSavingMode moves it to
            // 5 px below the method control before showing it.
            this.lblSaving.Location = new Point(67, this.ctrlMethodType.Bottom + 15);
            this.lblSaving.Name = "lblSaving";
            this.lblSaving.NonResizableFont = true;
            this.lblSaving.Visible = false;

            // 
            // btnSave
            // 
            this.btnSave.Text = "OK";
            // Add-mode position for Save, to the left of centre. In edit mode this X is replaced
            // by the centred layout in InternalConstructor.
            this.btnSave.Location = new Point((base.Width / 2) - (btnSave.Width) - 15, this.ctrlMethodType.Bottom + 23);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 22);
            this.btnSave.TabIndex = 3;
            this.btnSave.NonResizableFont = true;

            // 
            // btnDelete
            // 
            this.btnDelete.Text = "Delete";
            this.btnDelete.Size = new System.Drawing.Size(75, 22);
            // Right-aligned 38 px from the edge. Delete is hidden in add mode and re-centred in
            // edit mode, so this X is only a starting value.
            this.btnDelete.Location = new Point((base.Width - 38) - this.btnDelete.Width, this.ctrlMethodType.Bottom + 23);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.TabIndex = 3;
            this.btnDelete.NonResizableFont = true;

            // 
            // btnCancel
            // 
            this.btnCancel.Text = "Cancel";
            // Add-mode position for Cancel, to the right of centre. In edit mode it is replaced as
            // well.
            this.btnCancel.Location = new Point(base.Width / 2 + btnCancel.Width - 15, this.ctrlMethodType.Bottom + 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.NonResizableFont = true;

            // 
            // AddEditAlertDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // The client height fits the stack: Cancel's Bottom plus a 12 px margin. The same
            // formula is reused after resizes and when leaving saving mode.
            this.ClientSize = new System.Drawing.Size(428, this.btnCancel.Bottom + 12);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.ctrlAlertCondition);
            this.Controls.Add(this.ctrlAlertOptions);
            this.Controls.Add(this.ctrlMethodType);
            this.Controls.Add(this.lblSaving);
            this.ResumeLayout(false);
            this.PerformLayout();

            #endregion
        }

        /// <summary>
        /// Only Arabic switches the form to right-to-left. Other languages keep the default
        /// direction.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        }

        /// <summary>
        /// The title depends on the alert type. Any other type leaves TitleText as it was. The
        /// button and label texts are translated every time.
        /// </summary>
        private void SetControlsText()
        {
            switch (_alertParams.AlertInfo.AlertType)
            {
                case TickerChartLive_Properties.AlertType.Equation:
                    TitleText = TcTextTranslation.ArabizingFormText("Universe Formula", 132);
                    break;
                case TickerChartLive_Properties.AlertType.Portfolio:
                    TitleText = TcTextTranslation.ArabizingFormText("Portfolio", 133);
                    break;
                case TickerChartLive_Properties.AlertType.Symbol_Alert:
                    TitleText = TcTextTranslation.ArabizingFormText("Symbol", 138);
                    break;
                case TickerChartLive_Properties.AlertType.Watch_List:
                    TitleText = TcTextTranslation.ArabizingFormText("Watchlist", 131);
                    break;
                default:
                    break;
            }

            lblSaving.Text = TcTextTranslation.ArabizingFormText("Saving...", 134);
            btnSave.Text = TcTextTranslation.ArabizingFormText("Ok", 17);
            btnDelete.Text = TcTextTranslation.ArabizingFormText("Delete", 122);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 18);
        }

        /// <summary>
        /// For Arabic, each control's X is mirrored across the form width: newX = Width -
        /// controlWidth - oldX. For example, Width 440, a 75 px Save at X 93 becomes 440 - 75 - 93
        /// = 272. Applying it twice restores the original layout, so it must run exactly once.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            ctrlAlertCondition.Location = new System.Drawing.Point(this.Width - this.ctrlAlertCondition.Size.Width - this.ctrlAlertCondition.Location.X, this.ctrlAlertCondition.Location.Y);
            ctrlAlertOptions.Location = new System.Drawing.Point(this.Width - this.ctrlAlertOptions.Size.Width - this.ctrlAlertOptions.Location.X, this.ctrlAlertOptions.Location.Y);
            ctrlMethodType.Location = new System.Drawing.Point(this.Width - this.ctrlMethodType.Size.Width - this.ctrlMethodType.Location.X, this.ctrlMethodType.Location.Y);
            lblSaving.Location = new Point(this.Width - this.lblSaving.Size.Width - this.lblSaving.Location.X, this.lblSaving.Location.Y);
            btnSave.Location = new Point(this.Width - this.btnSave.Size.Width - this.btnSave.Location.X, this.btnSave.Location.Y);
            btnDelete.Location = new Point(this.Width - this.btnDelete.Size.Width - this.btnDelete.Location.X, this.btnDelete.Location.Y);
            btnCancel.Location = new Point(this.Width - this.btnCancel.Size.Width - this.btnCancel.Location.X, this.btnCancel.Location.Y);
        }
        #endregion

        #region Events
        /// <summary>
        /// Checks connectivity, then asks for confirmation. The wording changes when a smart order
        /// is bound to this alert. After the user confirms, the delete is logged and run on a
        /// background thread, and the result comes back through AfterDeleteAlert.
        /// </summary>
        void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("Delete alert failed due to no internet connection", 52)), this);
                    return;
                }

                string message;

                // A non-null smart order found by this alert's ID selects the message warning that
                // the bound order goes too.
                if (SmartOrdersService.Instance.GetSmartOrderByAlertId(_alertParams.AlertInfo.ID) != null)
                    message = TcTextTranslation.ArabizingFormText("Are you sure you want to delete the alert and the bound smart order ?", 176);
                else
                    message = TcTextTranslation.ArabizingFormText("Are you sure you want to delete this alert ?", 166);

                if (MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Confirmation", 0), "", message), this) != DialogResult.Yes)
                    return;

                ServerLogger.Instance.LogAction(ServerLogMessageType.UserMadeActionInAlerts_DeleteAlert);

                // Asynchronous delegate invocation runs DeleteAlert off the UI thread with no
                // completion callback or state. The UI update is posted separately from inside
                // DeleteAlert.
                new _InternalDelete(DeleteAlert).BeginInvoke(_alertParams.AlertInfo.ID, null, null);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Validates in a fixed order: connectivity, condition, options, email and mobile, and at
        /// least one method chosen. The first failure stops the save. Only the connectivity,
        /// condition and no-method checks show a message box from here.
        /// </summary>
        void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                //Check Connection
                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("Save alert failed due to no internet connection", 52)), this);
                    return;
                }

                //Check Condition validation
                string errorMessage;
                if (!(ctrlAlertCondition.IsValidCondition(out errorMessage)))
                {
                    MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Input error", 0), "", errorMessage), this);
                    return;
                }

                //Check Options validation
                if (!(ctrlAlertOptions.IsValidAlertOption()))
                {
                    return;
                }

                //Check AlertMethodType validation
                if (!(ctrlMethodType.AlertMethods.IsValidEmail() && ctrlMethodType.AlertMethods.IsValidMobileNumber()))
                {
                    return;
                }

                if (!(ctrlMethodType.AlertMethods.IsValidAlertMehthods()))
                {
                    MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Input error", 0), "", TcTextTranslation.ArabizingFormText("No alert method is chosen, please enter a valid email address and/or a valid mobile number", 209)), this);
                    return;
                }

                ctrlMethodType.LogAlertMethod(_alertParams.AlertInfo.AlertType);

                //_internalConstructor add and update functionlity so we must check if the alertid isNullOrEmpty
                if (String.IsNullOrEmpty(_alertParams.AlertInfo.ID))
                    _alertParams.AlertInfo.ID = "";

                //Get all info to update or save
                ctrlAlertCondition.GetAlertCondition(_alertParams.AlertInfo, _isAlertWithParameters);
                ctrlAlertOptions.GetAlertOptions(_alertParams.AlertInfo, _isAlertWithParameters);
                ctrlMethodType.GetAlertMethods(_alertParams.AlertInfo);

                // Locks the form before the service call, so the lock is already in place
                // whichever way the callback later unlocks it or sets DialogResult.
                EnterSavingMode();

                // The edit flag chosen at construction picks the call. UpdateAlert reports back to
                // AfterUpdateAlert with a bool response, and SaveAlert reports back to
                // AfterSaveAlert with a string response.
                if (_isAlertWithParameters)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UserMadeActionInAlerts_UpdateAlert);

                    AlertsService.Instance.UpdateAlert(_alertParams.AlertInfo, AfterUpdateAlert);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UserMadeActionInAlerts_SaveAlert);

                    AlertsService.Instance.SaveAlert(_alertParams.AlertInfo, AfterSaveAlert);
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Runs on the background thread started by btnDelete_Click. It deletes synchronously and,
        /// on success, notifies the service. In both cases it posts the response to
        /// AfterDeleteAlert through the main form's BeginInvoke, so the dialog is touched only on
        /// the UI thread. If something throws, the error is only logged and no callback is posted.
        /// </summary>
        private void DeleteAlert(string alertId)
        {
            try
            {
                LoaderResponse<bool> response = AlertsService.Instance.DeleteAlertOnThisThread(alertId);

                if (response.IsSuccess)
                {
                    AlertsService.Instance.HandleAlertDeletedOrUpdated(alertId);
                }

                DelegateCallBack Cb = new DelegateCallBack(AfterDeleteAlert);
                TcAppSharedMethods.MainForm.BeginInvoke(Cb, response);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Callback for a new alert. An expired session sets Cancel without a message. Any other
        /// failure shows an error and unlocks the form. On success, Data holds the saved alert's
        /// ID. If that ID is empty or unknown to AlertsService, the dialog goes straight to OK
        /// without offering a smart order.
        /// </summary>
        private void AfterSaveAlert(LoaderResponse<string> response)
        {
            try
            {
                if (!response.IsSuccess)
                {
                    if (response.IsSessionExpired)
                    {
                        this.DialogResult = DialogResult.Cancel;
                        return;
                    }
                    MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("Failure in saving alert: ", 207)), this);
                    ExitSavingMode();
                    return;
                }

                if (!string.IsNullOrEmpty(response.Data))
                {
                    var alertInfoSaved = AlertsService.Instance.Alerts.GetAlertInfoById(response.Data);

                    if (alertInfoSaved != null)
                    {
                        // Without this feature the smart order offer is skipped and the dialog
                        // closes as OK.
                        if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ALERT_INVESTOR_SMART_ORDERS))
                        {
                            this.DialogResult = DialogResult.OK;
                            return;
                        }

                        // The smart order offer needs a non-equation alert with exactly one
                        // symbol. Because of &&, the broker checks and Symbols[0] are reached only
                        // when that holds. For example, an alert with two symbols gives false
                        // here, no broker call is made, and the dialog ends with OK.
                        bool isValidAlertType = _alertParams.AlertInfo.AlertType != TickerChartLive_Properties.AlertType.Equation && _alertParams.AlertInfo.Symbols != null && _alertParams.AlertInfo.Symbols.Length == 1;
                        bool isConnectedWithBroker = isValidAlertType && BrokersController.IsConnectedWithBroker() && BrokersController.IsLoggedIn() && BrokersController.IsSmartOrderSupported() && BrokersController.IsCompanyIsAllowedToTrade(_alertParams.AlertInfo.Symbols[0]);
                       
                        //For TA ALERTS ONLY
                        if (isValidAlertType && isConnectedWithBroker && BrokersController.NeedShowAddSmartOrderDialog())
                        {
                            var yesNoQuestionMessageBoxParams = new YesNoQuestionMessageBoxParams(
                                    TcTextTranslation.ArabizingFormText("Confirmation", 0),
                                    "",
                                    TcTextTranslation.ArabizingFormText("Would you like to add a smart sell order for this symbol", 183),
                                    true);
                            // The question box carries a "do not show again" option.
                            var result = MessageBoxService.ShowMessageBox(yesNoQuestionMessageBoxParams, this);
                            // The negation of ShowDoNotShowMessageAgainOption, read after the box
                            // closes, is stored. Later saves then skip the question when
                            // NeedShowAddSmartOrderDialog returns false.
                            BrokersController.SetNeedShowAddSmartOrderDialog(!yesNoQuestionMessageBoxParams.ShowDoNotShowMessageAgainOption);
                            if (result == DialogResult.Yes)
                            {
                                // The smart order screen gets this dialog and the saved alert as
                                // it is stored in the service. DialogResult is set to OK only
                                // after this call returns.
                                BrokersController.OpenSmartOrderScreen(this, alertInfoSaved);
                            }
                        }
                    }
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Runs on the UI thread, posted by DeleteAlert. The session check comes before the success
        /// check, so an expired session sets Cancel without an error box. On success the alerts are
        /// refreshed before OK is set.
        /// </summary>
        private void AfterDeleteAlert(LoaderResponse<bool> response)
        {
            try
            {
                if (response.IsSessionExpired)
                {
                    this.DialogResult = DialogResult.Cancel;
                    return;
                }

                // On failure an error box is shown and the dialog stays open.
                if (!response.IsSuccess)
                {
                    MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("Deleting alert failed: Internet error", 135)), this);
                    ExitSavingMode();
                    return;
                }

                // The service had already been notified of the deletion in DeleteAlert. This
                // refresh runs on the UI thread before the dialog result is set.
                AlertsService.Instance.RefreshAlerts(true);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Callback passed to UpdateAlert. It follows the same order as AfterDeleteAlert: an
        /// expired session sets Cancel silently, a failure shows an error and unlocks, and success
        /// refreshes the alerts and then sets OK.
        /// </summary>
        private void AfterUpdateAlert(LoaderResponse<bool> response)
        {
            try
            {
                if (response.IsSessionExpired)
                {
                    this.DialogResult = DialogResult.Cancel;
                    return;
                }

                // On failure an error box is shown and the dialog stays open.
                if (!response.IsSuccess)
                {
                    MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("Failure in updating alert: ", 208)), this);
                    ExitSavingMode();
                    return;
                }

                AlertsService.Instance.RefreshAlerts(true);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Setting DialogResult, rather than calling Close, is what ends the dialog here.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// When the condition control changes height, for example when another condition type shows
        /// more inputs, everything below it is restacked with the same 15/15/23 gaps. The window is
        /// then refitted 12 px below Cancel. Only Y changes, so any right-to-left mirroring of X is
        /// kept.
        /// </summary>
        void ctrlAlertCondition_SizeChanged(object sender, System.EventArgs e)
        {
            try
            {
                ctrlAlertOptions.Location = new Point(ctrlAlertOptions.Location.X, this.ctrlAlertCondition.Bottom + 15);
                ctrlMethodType.Location = new Point(ctrlMethodType.Location.X, this.ctrlAlertOptions.Bottom + 15);
                btnSave.Location = new Point(btnSave.Location.X, this.ctrlMethodType.Bottom + 23);
                btnDelete.Location = new Point(btnDelete.Location.X, this.ctrlMethodType.Bottom + 23);
                btnCancel.Location = new Point(btnCancel.Location.X, this.ctrlMethodType.Bottom + 23);

                this.ClientSize = new Size(this.Width, this.btnCancel.Bottom + 12);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// While a save or delete is pending, the title-bar X does nothing.
        /// </summary>
        protected override void btnClose_Click(object sender, EventArgs e)
        {
            if (!_switchOnX)
                return;

            this.Close();
        }
        
        void ctrlAlertCondition_ConditionChangedEvent()
        {
            try
            {
                var tempAlertCondition = new TickerChartLive_Properties.clsAlertInfo();
                tempAlertCondition.AlertType = _alertParams.AlertInfo.AlertType;
                ctrlAlertCondition.GetAlertCondition(tempAlertCondition, false);
                ctrlMethodType.UpdateAutoGeneratedMessageIfNeeded(tempAlertCondition);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Escape calls Close directly.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Shows the saving label 5 px below the method control and grows the window by the label's
        /// height. The button row moves down by the same amount, then every input and button is
        /// disabled. For example, with a 20 px label, Save moves from Y 400 to 420, and Delete and
        /// Cancel follow Save's Y.
        /// </summary>
        private void EnterSavingMode()
        {
            _switchOnX = false;

            lblSaving.Location = new Point(lblSaving.Location.X, this.ctrlMethodType.Bottom + 5);
            lblSaving.Visible = true;
            this.Height += lblSaving.Height;
            btnSave.Location = new Point(btnSave.Location.X, btnSave.Location.Y + lblSaving.Height);
            btnDelete.Location = new Point(btnDelete.Location.X, btnSave.Location.Y);
            btnCancel.Location = new Point(btnCancel.Location.X, btnSave.Location.Y);

            ctrlAlertCondition.Enabled = false;
            ctrlAlertOptions.Enabled = false;
            ctrlMethodType.Enabled = false;
            btnSave.Enabled = false;
            btnDelete.Enabled = false;
            btnCancel.Enabled = false;
        }

        /// <summary>
        /// Undoes EnterSavingMode. The button row is recomputed from the method control's Bottom +
        /// 23, and the height from Cancel's Bottom + 12, rather than by subtracting the label
        /// height. All controls and the X button are re-enabled.
        /// </summary>
        private void ExitSavingMode()
        {
            _switchOnX = true;

            lblSaving.Visible = false;

            btnSave.Location = new Point(btnSave.Location.X, ctrlMethodType.Bottom + 23);
            btnDelete.Location = new Point(btnDelete.Location.X, btnSave.Location.Y);
            btnCancel.Location = new Point(btnCancel.Location.X, btnSave.Location.Y);

            this.ClientSize = new Size(this.Width, this.btnCancel.Bottom + 12);

            ctrlAlertCondition.Enabled = true;
            ctrlAlertOptions.Enabled = true;
            ctrlMethodType.Enabled = true;
            btnSave.Enabled = true;
            btnDelete.Enabled = true;
            btnCancel.Enabled = true;
        }

        //Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        //Required method for Designer support - do not modify
        //the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Alert";
            this.Size = new System.Drawing.Size(378, 550);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
    }
}
