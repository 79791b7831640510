/*
 * A fixed-size dialog for creating a new watchlist, optionally pre-filled with tickers, which
 * saves it through the watchlist service and uploads it to the cloud. The constructor builds the
 * controls, sets a unique default name, loads any passed symbols, and opens company editing once
 * the dialog is shown. Add asks the container control to validate and build the watchlist, stores
 * it locally, then uploads it. The upload callback either closes with OK and sets WatchlistID,
 * closes with Cancel on an expired session, or shows an error and keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls;

using TickerChartLive.Loaders.WatchList;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Watchlist
{
    public class AddNewWatchlistDialog : CustomDialogBox
    {
        #region Props

        /// <summary>
        /// Set only after a successful upload, so it stays null whenever the dialog closes with
        /// Cancel.
        /// </summary>
        public string WatchlistID { get; private set; }

        #endregion

        #region Member Variables
        private WatchlistContainerControl _watchlistContainerControl;
        /// <summary>
        /// Created on the first Add click and then kept, so a retry after a failed save or upload
        /// reuses the same ID instead of creating another.
        /// </summary>
        private string _pendingWatchlistID;

        private CustomButton _addButton;
        private CustomButton _cancelButton;

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Ctor

        /// <param name="symbols">List of tickers to add to be shown in edit companies dialog, null if no symbols were passed.</param>
        public AddNewWatchlistDialog(List<string> symbols)
        {
            // InitializeComponent must run first: it sets the 600x620 client size that
            // InitDesigner reads through Width when placing the buttons.
            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            SetControlsText();
            // Runs after InitDesigner so that every control already exists and gets mirrored.
            UpdateLayout();

            _watchlistContainerControl.mTextBoxWatchlistName.Text =
                WatchlistsService.Instance.InsureUniqueName(TcTextTranslation.ArabizingFormText(Caption.CAPTION_Label_Placeholder_NewWatchlist, 24));

            if (symbols != null)
            {
                _watchlistContainerControl.LoadCompanies(symbols);
            }

            // Company editing is switched on only once the dialog is visible, not during
            // construction.
            this.Shown += AddNewWatchlistDialog_Shown;
        }
        #endregion

        #region Methods
        public void InitDesigner()
        {
            this._watchlistContainerControl = new WatchlistContainerControl();
            this._watchlistContainerControl.EditCompaniesCanceled += new WatchlistContainerControl.EditCompaniesCanceledEventHandler(this.WatchlistContainerControl_EditCompaniesCanceled);
            this._addButton = new CustomButton();
            this._cancelButton = new CustomButton();

            this.SuspendLayout();

            this._watchlistContainerControl.BackColor = Color.Transparent;
            this._watchlistContainerControl.Location = new System.Drawing.Point(15, 40);

            this._cancelButton.Size = new Size(75, 22);
            // The button's right edge sits 15 px inside the form's right edge, 20 px below the
            // container control.
            this._cancelButton.Location = new Point(this.Width - this._cancelButton.Width - 15, this._watchlistContainerControl.Bottom + 20);
            this._cancelButton.NonResizableFont = true;
            this._cancelButton.Click += BtnCancel_Click;

            this._addButton.Size = new Size(75, 22);
            this._addButton.Location = new Point(this._cancelButton.Left - this._addButton.Width - 15, this._cancelButton.Top);
            this._addButton.NonResizableFont = true;
            this._addButton.Click += BtnOK_Click;

            this.Controls.Add(this._watchlistContainerControl);
            this.Controls.Add(this._addButton);
            this.Controls.Add(this._cancelButton);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText(Caption.CAPTION_Label_Title_NewWatchlistDialog, 6);
            _addButton.Text = TcTextTranslation.ArabizingFormText(Caption.CAPTION_Buttons_Add, 42);
            _cancelButton.Text = TcTextTranslation.ArabizingFormText(Caption.CAPTION_Buttons_Cancel, 43);
        }

        void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                RightToLeft = RightToLeft.Yes;
                foreach (Control ctr in this.Controls)
                    ctr.Location = new Point(Width - ctr.Location.X - ctr.Width, ctr.Location.Y);
            }
        }

        void WatchlistContainerControl_EditCompaniesCanceled()
        {
            // This class never re-enables Add, so after company editing is cancelled the dialog
            // can only be cancelled.
            _addButton.Enabled = false;
        }

        void BtnOK_Click(object sender, EventArgs e)
        {
            UserWatchlistInfo watchlist;
            if (_pendingWatchlistID == null) _pendingWatchlistID = WatchlistsService.Instance.GetNewID();
            // If validation fails, the dialog stays open and the pending ID is kept.
            if (!_watchlistContainerControl.TrySave(_pendingWatchlistID, out watchlist)) return;

            // The watchlist is stored locally before the upload, so it stays in the service even
            // if the upload later fails.
            WatchlistsService.Instance.UpdateWatchlist(watchlist);

            _watchlistContainerControl.ShowLoadingImage();
            // The watchlist is passed as a callback argument so the callback can read its ID from
            // callBackArgs[0].
            WatchlistsService.Instance.UploadWatchlistToCloud(watchlist, AddEditWatchlistOnCloud_CallBack, new List<object> {watchlist});
        }

        void AddEditWatchlistOnCloud_CallBack(List<object> callBackArgs, WatchlistResponse<bool> response)
        {
            if (response.IsSessionExpired)
            {
                // An expired session closes the dialog as Cancel, leaving WatchlistID null.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (response.IsSuccess)
            {
                var watchList = (UserWatchlistInfo)callBackArgs[0];
                WatchlistID = watchList.ID;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // Any other failure keeps the dialog open, so Add can be retried with the same
                // pending ID.
                WatchlistsService.Instance.ShowErrorMessage(this, response.ErrorCode);
            }
        }

        void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        void AddNewWatchlistDialog_Shown(object sender, EventArgs e)
        {
            _watchlistContainerControl.ShowEditWatchlistCompaniesDialog = true;
        }
        #endregion

        #region IDisposable Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(600, 620);
        }
        #endregion
        #endregion
    }
}
