/*
 * Shows a dialog that adds a subscriber to a cloud workspace, or edits one when an existing
 * subscriber is passed in, and then sends the whole updated subscriber list to the cloud service.
 * The constructor builds the controls in code, fills in translated text and mirrors control
 * positions for Arabic, and OnLoad fills the fields from the subscriber being edited. The Add/Edit
 * button checks the name and mobile, builds a copy of the workspace's list without the edited
 * entry, rejects a duplicate and starts an asynchronous update. The callback closes with OK on
 * success or Cancel on session expiry, or else shows the error and lets the user retry. A mobile
 * number is held as one string, country code and number joined by '-'.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.DatePicker;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.CloudWorkSpace;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.CountryCodeAndMobileNumber;

namespace TickerChartLive.Views.Dialogs.CloudWorkSpaces
{
    public class AddEditWorkSpaceSubscriberDialog : CustomDialogBox
    {
        #region Fields

        private const string FormTextKey = "AddEditWorkSpaceSubscriberDialog";

        private CloudWorkSpaceInfo cloudWorkSpaceInfo;
        /// <summary>
        /// Holds the subscriber being edited; in add mode it stays null, and btnAddEdit_Click
        /// relies on removing it from the list being a no-op then.
        /// </summary>
        private WorkSpaceSubscriberInfo workSpaceSubscriber; //null if Add
        /// <summary>
        /// Fixed once in the constructor from whether a subscriber was passed; it chooses edit
        /// prefill, button text and the success message.
        /// </summary>
        private bool isEditDialog;

        internal CustomLabel lblSubscribersDesc;
        internal CustomLabel lblName;
        internal CustomTextBox txtName;
        internal CustomLabel lblMobile;
        internal CountryCodeAndMobileNumberControl countryCodeAndMobileNumber_Control;
        internal CustomLabel lblValidDate;
        internal CustomDatePicker validDate_DatePicker;
        private CustomButton btnAddEdit;
        private CustomButton btnCancel;
        private IContainer components;

        #endregion

        #region Constructor
        
        /// <summary>
        /// Order matters here: InitializeComponent sets the 425x300 size that InitDesign uses for
        /// positions, and UpdateLayout can only mirror controls after InitDesign has placed and
        /// added them.
        /// </summary>
        public AddEditWorkSpaceSubscriberDialog(CloudWorkSpaceInfo workSpaceInfo, 
                                                WorkSpaceSubscriberInfo subscriberInfo = null)
        {
            AllowLayoutMirroringForRTLLanguage();

            this.cloudWorkSpaceInfo = workSpaceInfo;

            workSpaceSubscriber = subscriberInfo;
            isEditDialog = workSpaceSubscriber != null;

            InitializeComponent();

            InitDesign();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            SetControlsDirection();

            SetControlsText();

            UpdateLayout();

            // Prefilling for edit and the button caption are deferred to the Load event.
            Load += OnLoad;
        }

        #endregion

        #region Design        

        private void InitDesign()
        {
            lblSubscribersDesc = new CustomLabel();
            lblName            = new CustomLabel();
            txtName            = new CustomTextBox();
            lblMobile          = new CustomLabel();
            countryCodeAndMobileNumber_Control = new CountryCodeAndMobileNumberControl(showMobileDefaultText: false);
            lblValidDate       = new CustomLabel();
            validDate_DatePicker = new CustomDatePicker();
            btnAddEdit         = new CustomButton();
            btnAddEdit.Click += new EventHandler(this.btnAddEdit_Click);
            btnCancel          = new CustomButton();
            btnCancel.Click += new EventHandler(this.btnCancel_Click);

            SuspendLayout();

            //
            // lblSubscribersDesc
            //            
            this.lblSubscribersDesc.Location       = new Point(20, 50);
            // Width comes from the size set in InitializeComponent, so the description box is 425
            // - 50 = 375 pixels wide.
            this.lblSubscribersDesc.Size           = new Size(Width - 50, 59);
            this.lblSubscribersDesc.NonResizableFont        = true;
            this.lblSubscribersDesc.Padding        = new Padding(10);
            this.lblSubscribersDesc.BackColor      = ObtaRia.Main.CurrentTheme.Applicatio_Properties_InternetSettings_BackColor;

            //
            // lblName
            //            
            this.lblName.BackColor                  = System.Drawing.Color.Transparent;
            // Rows stack 20 pixels below the previous control: the description ends at 50 + 59 =
            // 109, so the name row starts at 129, and the mobile row at 149 + 20 = 169.
            this.lblName.Location                   = new Point(20, this.lblSubscribersDesc.Bottom + 20);
            this.lblName.Size                       = new Size(110, 20);
            this.lblName.NonResizableFont           = true;
            this.lblName.TabStop                    = false;

            //
            // txtName
            //
            this.txtName.Location                   = new Point(this.lblName.Right, this.lblName.Top - 2);
            this.txtName.Size                       = new Size(265, 24);
            this.txtName.NonResizableFont           = true;
            this.txtName.TabIndex                   = 0;

            //
            // lblMobile
            //            
            this.lblMobile.AutoSize                  = true;
            this.lblMobile.BackColor                 = System.Drawing.Color.Transparent;
            this.lblMobile.Location                  = new Point(20, this.lblName.Bottom + 20);
            this.lblMobile.Size                      = new Size(100, 20);
            this.lblMobile.NonResizableFont          = true;

            //
            // countryCodeAndMobileNumber_Control
            //
            this.countryCodeAndMobileNumber_Control.Location  =  new Point(this.lblMobile.Right + 9, this.lblMobile.Top - 2);
            this.countryCodeAndMobileNumber_Control.Size      = new Size(266, 24);
            this.countryCodeAndMobileNumber_Control.TabIndex  = 1;
            this.countryCodeAndMobileNumber_Control.BackColor = Color.Transparent;

            //
            // lblValidDate
            //            
            this.lblValidDate.BackColor                 = System.Drawing.Color.Transparent;
            this.lblValidDate.Location                  = new Point(20, this.lblMobile.Bottom + 20);
            this.lblValidDate.Size                      = new Size(100, 20);
            this.lblValidDate.NonResizableFont          = true;
            this.lblValidDate.TabStop                   = false;

            //
            // validDate_DatePicker
            //
            this.validDate_DatePicker.Location      =  new Point(this.lblValidDate.Right + 10, this.lblValidDate.Top - 3);
            this.validDate_DatePicker.Name          =  "validDate_DatePicker";
            this.validDate_DatePicker.Size          = new System.Drawing.Size(266, 26);
            // The default expiry is today's date from the server session, not the local clock;
            // edit mode overwrites it in OnLoad.
            this.validDate_DatePicker.Value         = AuthorizationSessionService.Instance.CurrentServerDate.Date;
            this.validDate_DatePicker.DateOnly      = true;
            this.validDate_DatePicker.TabIndex      = 2;

            //
            // btnAddEdit
            //            
            this.btnAddEdit.Size                    = new Size(75, 22);
            // The button sits 12 pixels above the bottom edge: 300 - (22 + 12) = 266, aligned with
            // the date picker's left edge.
            this.btnAddEdit.Location                = new Point(this.validDate_DatePicker.Left, this.Height - (this.btnAddEdit.Height + 12));
            this.btnAddEdit.NonResizableFont        = true;
            this.btnAddEdit.TabIndex                = 3;

            //
            // btnCancel
            //            
            this.btnCancel.Size                     = this.btnAddEdit.Size;
            // Cancel takes the same size as Add/Edit and sits 20 pixels to its right.
            this.btnCancel.Location                 = new Point(this.btnAddEdit.Right + 20, this.btnAddEdit.Top);
            this.btnCancel.NonResizableFont         = true;
            this.btnCancel.TabIndex                 = 4;

            //
            // AddEditWorkSpaceSubscriberDialog
            //  
            this.Controls.Add(this.lblSubscribersDesc);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblMobile);
            this.Controls.Add(this.countryCodeAndMobileNumber_Control);
            this.Controls.Add(this.lblValidDate);
            this.Controls.Add(this.validDate_DatePicker);
            this.Controls.Add(this.btnAddEdit);
            this.Controls.Add(this.btnCancel);            

            ResumeLayout(performLayout: true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "AddEditWorkSpaceSubscriberDialog";
            this.Size = new Size(425, 300);
        }

        #endregion               

        #region Events        

        private void SetControlsDirection()
        {
            // Only Arabic switches the form to right-to-left; other languages keep the default
            // direction.
            if (!GlobalFlags.IsArabic) return;

            RightToLeft = RightToLeft.Yes;            
        }

        private void SetControlsText()
        {
            base.TitleText                    = TcTextTranslation.ArabizingFormText(FormTextKey, 0);
            this.lblSubscribersDesc.Text      = TcTextTranslation.ArabizingFormText(FormTextKey, 8);
            this.lblName.Text                 = TcTextTranslation.ArabizingFormText(FormTextKey, 1);
            this.lblMobile.Text               = TcTextTranslation.ArabizingFormText(FormTextKey, 2);
            this.lblValidDate.Text            = TcTextTranslation.ArabizingFormText(FormTextKey, 5);
            this.btnCancel.Text               = TcTextTranslation.ArabizingFormText(FormTextKey, 4);            
        }

        /// <summary>
        /// Mirrors every control across the form for Arabic with X' = Width - X - controlWidth; for
        /// example txtName at X 130 with width 265 moves to 425 - 130 - 265 = 30.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;
            
            foreach (Control item in Controls)
            {
                item.Location = new System.Drawing.Point(Width - item.Location.X - item.Width, item.Location.Y);
            }
        }        

        private void OnLoad(object sender, EventArgs eventArgs)
        {            
            // Sets the add caption first; edit mode replaces it with caption 7 at the end of this
            // method.
            btnAddEdit.Text = TcTextTranslation.ArabizingFormText(FormTextKey, 3);
            if (!isEditDialog) return;

            // The stored mobile is split on '-' with the country code first and the number second,
            // and it must contain a '-' or the [1] index throws.
            if (!string.IsNullOrEmpty(workSpaceSubscriber.Mobile))
            {
                countryCodeAndMobileNumber_Control.SetMobile(workSpaceSubscriber.Mobile.Split('-')[1]);

                string countryCode = workSpaceSubscriber.Mobile.Split('-')[0];
                countryCodeAndMobileNumber_Control.SetSelectedCountry(countryCode);
            }

            txtName.Text                                 = workSpaceSubscriber.Name;
            // Overrides the server-date default with the subscriber's saved expiry.
            validDate_DatePicker.Value                   = workSpaceSubscriber.ExpiryDate;

            btnAddEdit.Text = TcTextTranslation.ArabizingFormText(FormTextKey, 7);
        }

        /// <summary>
        /// Validates input, builds the new subscriber and a candidate list, rejects duplicates and
        /// then sends the list; each failed check shows a message, moves focus and returns without
        /// sending.
        /// </summary>
        private void btnAddEdit_Click(object sender, EventArgs e)
        {
            // check if name is empty
            if (string.IsNullOrEmpty(txtName.Text))
            {
                // IsNullOrEmpty lets a name of only spaces through this check.
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Subscribers", 0), string.Empty, TcTextTranslation.ArabizingFormText("Please write subscriber name first", 23)), this);
                txtName.Focus();
                return;
            }

            // Deciding what counts as a valid mobile number is left to the country code and mobile
            // control.
            if (!countryCodeAndMobileNumber_Control.IsValidMobileNumber())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Subscribers", 0), string.Empty, TcTextTranslation.ArabizingFormText("Please write valid mobile number", 54)), this);
                countryCodeAndMobileNumber_Control.FoucsMobile = true;
                return;
            }

            //New Sunscriber Info
            WorkSpaceSubscriberInfo newSubscriber =
                new WorkSpaceSubscriberInfo
                {
                    Mobile =
                        countryCodeAndMobileNumber_Control.CountryCode + "-" +
                        countryCodeAndMobileNumber_Control.MobileNumber,
                    Name = txtName.Text,
                    ExpiryDate = validDate_DatePicker.Value.Date
                };

            //Getting Subscribers list
            List<WorkSpaceSubscriberInfo> subscribers = new List<WorkSpaceSubscriberInfo>();
            // Works on a new list so the workspace's own Subscribers is left as it was until the
            // server accepts the change. Removing the edited entry next lets an unchanged edit
            // pass the duplicate check, and Contains then compares using WorkSpaceSubscriberInfo's
            // own equality.
            subscribers.AddRange(cloudWorkSpaceInfo.Subscribers);

            //Removing current Subscriber Info if edit
            subscribers.Remove(workSpaceSubscriber);

            // checking if the new subscriber exist before

            if (subscribers.Contains(newSubscriber))
            {
                // A duplicate is reported with the form's message 6 and focus goes back to the
                // mobile field, since the record is joined to an existing one.
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Subscribers", 0), string.Empty, TcTextTranslation.ArabizingFormText(FormTextKey, 6)), this);
                countryCodeAndMobileNumber_Control.FoucsMobile = true;
                return;
            }

            //add the new Subscriber
            subscribers.Add(newSubscriber);

            // Both buttons stay disabled while the request is pending, so the list cannot be sent
            // twice and the dialog cannot be cancelled mid-request; the callback re-enables them
            // only on failure.
            btnCancel.Enabled = false;
            btnAddEdit.Enabled = false;
            // The result comes back through UpdateWorkSpaceSubscribers_CallBack rather than as a
            // return value.
            WorkSpaceOnCloudService.Instance.UpdateWorkSpaceSubscribers(cloudWorkSpaceInfo, subscribers, 
                                                                        UpdateWorkSpaceSubscribers_CallBack);
        }

        /// <summary>
        /// Handles the update result: it closes on session expiry or success, and otherwise shows
        /// the error and allows a retry.
        /// </summary>
        private void UpdateWorkSpaceSubscribers_CallBack(CloudWorkSpacesResponse<bool> response)
        {
            // Ignores a response that arrives after the dialog has lost its handle or been
            // disposed, so the form is not touched then.
            if (!IsHandleCreated || IsDisposed) return;

            // An expired session closes with Cancel and shows no message here.
            if (response.IsSessionExpired)
            {          
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            // The success message differs by mode, text 9 for add and text 10 for edit, before
            // closing with OK.
            if (response.IsSuccess)
            {
                string msgBoxContent = !isEditDialog ? TcTextTranslation.ArabizingFormText(FormTextKey, 9)
                                                     : TcTextTranslation.ArabizingFormText(FormTextKey, 10);
                MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText("Subscribers", 0), string.Empty, msgBoxContent), this);

                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            //show error message 
            WorkSpaceOnCloudService.Instance.ShowErrorMessage(this, response.CloudWorkSpacesErrorCode);

            // Re-enabled after the error so the user can correct the input and try again or
            // cancel.
            btnCancel.Enabled = true;
            btnAddEdit.Enabled = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
