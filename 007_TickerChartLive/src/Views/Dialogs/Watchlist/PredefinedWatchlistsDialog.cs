/*
 * Shows a dialog listing the predefined watchlists so the user can choose which to follow, then
 * saves that choice. The constructor builds the controls, sets their text and mirrors them for
 * Arabic, then adds one PredefinedWatchlistInfoControl per watchlist to a panel. Follow toggles
 * are recorded in an ordered ID list, but the set that gets saved is read back from the row
 * controls. Saving runs on a background delegate and its result is handled back on the main form's
 * UI thread. After a save the dialog may open the first newly followed watchlist, either in the
 * owner or in a new market watch screen.
 */
namespace TickerChartLive.Views.Dialogs.Watchlist
{
    using Common;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.ChartDrawingProperty;
    using FenvoVo.CustomControls.CustomFlatButton;
    using FenvoVo.CustomControls.Forms;
    using FenvoVo.Forms;
    using FenvoVo.Forms.MessageBox.Service;
    using TickerChartLive.Loaders.WatchList;
    using TickerChartLive.Services;
    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Services.ApplicationsSharedMethods;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Services.Watchlist;
    using ObtaRia;
    using TickerChartLive.Views.Controls.Watchlist;
    using TickerChartLive.Views.Screens.MarketWatch;
    using TickerChartDocking.Docking;
    using TickerChartLive.Services.Screens;

    public class PredefinedWatchlistsDialog : FlatDialog
    {
        /// <summary>
        /// Optional receiver of the watchlist to open after saving; when it is null, a new market
        /// watch screen is opened instead.
        /// </summary>
        private IWatchlistSubscriber _WatchlistOwner;
        private CustomLabel customLabel1;
        private CustomHorizentalSeparator customHorizentalSeparator1;
        private CustomFlatButton customFlatButton1;
        private LabelWithLineHeightControl labelWithLineHeightControl1;
        /// <summary>
        /// IDs switched to followed while this dialog is open, kept in the order they were toggled
        /// and without duplicates; its first entry decides which watchlist is offered for opening
        /// after a save.
        /// </summary>
        private List<string> followedPredifenedWatchlists;
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;
        private CustomPanel customPanel1;
        /// <summary>
        /// Covers the same area as the list panel and shows a loading image while a save is
        /// running.
        /// </summary>
        private CustomLoadingPanel customLoadingPanel1;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PredefinedWatchlistsDialog()
        {
            this.followedPredifenedWatchlists = new List<string>();

            // Title styling is set before InitializeComponent so the base dialog uses these values
            // from the start.
            base.TitleFont = ThemesFontsManager.Instance.SuperLargeBoldFont.NonResizableFont;
            base.TitleBackColor = ObtaRia.Main.CurrentTheme.RegionalAndInternationalMarkets_BackColor;
            this.BackColor = ObtaRia.Main.CurrentTheme.RegionalAndInternationalMarkets_BackColor;

            // Must run before InitDesigner, because InitDesigner sizes and places controls from
            // this.Width and this.Bottom, which depend on the ClientSize set here.
            InitializeComponent();

            this.InitDesigner();
            this.SetControlsText();
            // Runs before the list is filled, so it mirrors only the top-level controls; the list
            // rows get their own mirroring in FillAvailablePredefinedWatchlist.
            this.UpdateLayout();

            FillAvailablePredefinedWatchlist();
        }

        private void InitDesigner()
        {
            this.customLoadingPanel1 = new CustomLoadingPanel();
            this.labelWithLineHeightControl1 = new LabelWithLineHeightControl();
            this.customLabel1 = new CustomLabel();
            this.customHorizentalSeparator1 = new CustomHorizentalSeparator();
            this.customPanel1 = new CustomPanel();
            this.customFlatButton1 = new CustomFlatButton();

            this.SuspendLayout();

            this.labelWithLineHeightControl1.BackColor = System.Drawing.Color.Transparent;
            // Placed just under the title bar, 20 pixels from each side.
            this.labelWithLineHeightControl1.Location = new System.Drawing.Point(20, this.TitleHeight + 5);
            this.labelWithLineHeightControl1.Size = new System.Drawing.Size(this.Width - 40, 46);
            this.labelWithLineHeightControl1.TextColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.labelWithLineHeightControl1.TextFont = ThemesFontsManager.Instance.NormalFont.NonResizableFont;
            this.labelWithLineHeightControl1.LineHeight = 23;

            this.customLabel1.BackColor = System.Drawing.Color.Transparent;
            this.customLabel1.Location = new System.Drawing.Point(20, 79);
            // The label is narrower in Arabic, and the separator below takes the rest of the row.
            this.customLabel1.Size = new System.Drawing.Size(GlobalFlags.IsArabic ? 150 : 180, 21);
            this.customLabel1.NonResizableFont = true;

            this.customHorizentalSeparator1.Location = new System.Drawing.Point(this.customLabel1.Right, this.customLabel1.Top + 10);
            // Fills the space right of the label with a 30 pixel margin; with width 804, label
            // width 180 and left 20, the separator is 574 pixels wide.
            this.customHorizentalSeparator1.Size = new System.Drawing.Size(this.Width - this.customLabel1.Width - this.customLabel1.Left - 30, 2);

            this.customPanel1.BackColor = System.Drawing.Color.Transparent;
            this.customPanel1.Location = new System.Drawing.Point(this.customLabel1.Left, this.customLabel1.Bottom + 5);
            this.customPanel1.Size = new System.Drawing.Size(this.Width - 50, 354);
            // Minimum and maximum are pinned to the same size so the list area cannot grow or
            // shrink with its content.
            this.customPanel1.MaximumSize = new System.Drawing.Size(this.Width - 50, 354);
            this.customPanel1.MinimumSize = new System.Drawing.Size(this.Width - 50, 354);

            this.customLoadingPanel1.BackColor = System.Drawing.Color.Transparent;
            // Occupies exactly the list panel's bounds so the loading image overlays the rows.
            this.customLoadingPanel1.Location = new System.Drawing.Point(this.customLabel1.Left, this.customLabel1.Bottom + 5);
            this.customLoadingPanel1.Size = new System.Drawing.Size(this.Width - 50, 354);

            this.customFlatButton1.BackColor = System.Drawing.Color.Transparent;
            this.customFlatButton1.Size = new System.Drawing.Size(70, 23);
            // Anchored to the bottom-right corner with a 10 pixel margin.
            this.customFlatButton1.Location = new System.Drawing.Point(this.Right - this.customFlatButton1.Width - 10, this.Bottom - this.customFlatButton1.Height - 10);
            this.customFlatButton1.NonResizableFont = true;
            // The button's click goes through the same save path as an online close.
            this.customFlatButton1.Click += BtnSave_Click;

            this.Controls.Add(this.customLoadingPanel1);
            this.Controls.Add(this.labelWithLineHeightControl1);
            this.Controls.Add(this.customLabel1);
            this.Controls.Add(this.customHorizentalSeparator1);
            this.Controls.Add(this.customPanel1);
            this.Controls.Add(this.customFlatButton1);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Sets the controls text.
        /// </summary>
        private void SetControlsText()
        {
            this.Text = TcTextTranslation.ArabizingFormText(TextTranslationKeys.PREDEFIEND_WATCHLISTS, 188);

            this.labelWithLineHeightControl1.LabelText = TcTextTranslation.ArabizingFormText(TextTranslationKeys.CHOOSE_YOUR_WATCHLISTS, 64);
            this.customLabel1.Text = TcTextTranslation.ArabizingFormText(TextTranslationKeys.PREDEFINED_WATCHLISTS, 65);
            this.customFlatButton1.Text = TcTextTranslation.ArabizingFormText(TextTranslationKeys.OK, 68);
        }

        /// <summary>
        /// Updates the layout.
        /// </summary>
        private void UpdateLayout()
        {
            // Only Arabic gets right-to-left mirroring; other languages keep the designer layout.
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;

            foreach (Control control in this.Controls)
            {
                // Mirrors each control horizontally: on a form 800 pixels wide, a control at X=20
                // with width 180 moves to X=600.
                control.Location = new System.Drawing.Point(this.Width - control.Location.X - control.Width, control.Location.Y);
            }
        }

        private void FillAvailablePredefinedWatchlist()
        {
            var predefinedWatchlists = WatchlistsService.Instance.GetPredefinedWatchlists();
            // More than six watchlists is treated as needing a vertical scroll bar, so row widths
            // reserve room for it.
            var isScrollBarVisible = predefinedWatchlists.Count > 6;
            int top = 0;

            foreach (var predefinedWatchlist in predefinedWatchlists)
            {
                var watchlistControl = new PredefinedWatchlistInfoControl(predefinedWatchlist);
                // The ID is stored in Tag so GetFollowedWatchlistIDs can read it back from each
                // row.
                watchlistControl.Tag = predefinedWatchlist.ID;
                watchlistControl.Location = new System.Drawing.Point(0, top);
                watchlistControl.Size = new System.Drawing.Size(this.customPanel1.Width - (isScrollBarVisible ? this.customPanel1.VerticalScroll.Width + 5 : 5),
                                                                                    GlobalFlags.IsArabic ? 55 : 65);
                // Hover events are handled at dialog level so only one row shows hover at a time.
                watchlistControl.WatchlistFollowingStateChanged += PredefinedWatchlistControl_FollowingStateChanged;
                watchlistControl.MouseMoveRequested += PredefinedWatchlistControl_MouseMoveRequested;
                watchlistControl.MouseLeaveRequested += PredefinedWatchlistControl_MouseLeaveRequested;

                // Rows are stacked with a 5 pixel gap; with 65 pixel rows, tops run 0, 70, 140 and
                // so on.
                top = watchlistControl.Bottom + 5;

                this.customPanel1.Controls.Add(watchlistControl);
            }

            if (GlobalFlags.IsArabic)
            {
                // Panel children are mirrored here because UpdateLayout only handled the form's
                // direct controls.
                foreach (Control control in this.customPanel1.Controls)
                {
                    control.Location = new System.Drawing.Point(this.customPanel1.Width - control.Width - control.Left, control.Top);
                    // When the scroll bar is expected, mirrored rows are moved 17 more pixels to
                    // the left.
                    control.Location = new System.Drawing.Point(control.Location.X - (isScrollBarVisible ? 17 : 0), control.Location.Y);
                }
            }
        }

        private void PredefinedWatchlistControl_MouseLeaveRequested()
        {
            foreach (var item in this.customPanel1.Controls)
            {
                // The cast relies on the panel holding only the row controls added in
                // FillAvailablePredefinedWatchlist.
                var watchlistControl = (PredefinedWatchlistInfoControl)item;
                watchlistControl.IsMouseHover = false;
                // Invalidate queues a repaint of every row to clear hover when the mouse leaves.
                watchlistControl.Invalidate();
            }
        }

        private void PredefinedWatchlistControl_MouseMoveRequested(Control control)
        {
            foreach (var item in this.customPanel1.Controls)
            {
                var watchlistControl = (PredefinedWatchlistInfoControl)item;
                // Only the row that raised the event is marked hovered; Refresh repaints each row
                // at once.
                watchlistControl.IsMouseHover = watchlistControl == control;
                watchlistControl.Refresh();
            }
        }

        private void PredefinedWatchlistControl_FollowingStateChanged(string watchlistID, bool isFollowed)
        {
            if (isFollowed)
            {
                // The Contains checks keep the list free of duplicates and make repeated events
                // harmless.
                if (!this.followedPredifenedWatchlists.Contains(watchlistID))
                    this.followedPredifenedWatchlists.Add(watchlistID);
            }
            else
            {
                if (this.followedPredifenedWatchlists.Contains(watchlistID))
                    this.followedPredifenedWatchlists.Remove(watchlistID);
            }
        }

        /// <summary>
        /// Builds the set to save from the rows' current IsFollowed state rather than from the
        /// toggle list.
        /// </summary>
        private List<string> GetFollowedWatchlistIDs()
        {
            var followedWatchlistIDs = new List<string>();

            foreach (var item in this.customPanel1.Controls)
            {
                var watchlistControl = (PredefinedWatchlistInfoControl)item;
                var watchlistID = ConversionUtils.ToString(watchlistControl.Tag);

                // Global watchlists are left out here and in
                // AreFollowedPredefinedWatchlistNeedToBeSaved, so the two sets being compared are
                // filtered the same way.
                if (watchlistControl.IsFollowed && !WatchlistsService.Instance.IsGlobalWatchlist(watchlistID))
                {
                    followedWatchlistIDs.Add(watchlistID);
                }
            }

            return followedWatchlistIDs;
        }

        private bool AreFollowedPredefinedWatchlistNeedToBeSaved()
        {
            // The previously saved state comes from the service's watchlist data, filtered like
            // the new set.
            var oldPredefinedWatchlists = WatchlistsService.Instance.GetPredefinedWatchlists().Where(curWatchlist => curWatchlist.IsFollowed && !WatchlistsService.Instance.IsGlobalWatchlist(curWatchlist.ID)).Select(curWatchlist => curWatchlist.ID).ToList();
            var newPredefinedWatchlists = GetFollowedWatchlistIDs();

            // A change in count is a change; when counts match, both lists are sorted so order
            // does not matter: old [b, a] and new [a, b] compare equal, and nothing is saved.
            if (oldPredefinedWatchlists.Count != newPredefinedWatchlists.Count)
                return true;

            oldPredefinedWatchlists.Sort();
            newPredefinedWatchlists.Sort();

            return !oldPredefinedWatchlists.SequenceEqual(newPredefinedWatchlists);
        }

        /// <summary>
        /// Handles the Click event of the button control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Needed because CloseClicked calls this method directly, which bypasses the disabled
            // button while a save is running.
            if (!this.customFlatButton1.Enabled)
                return;

            // Saving needs an internet connection; offline, an error is shown and the dialog stays
            // open.
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(TextTranslationKeys.PROBLEM_WITH_INTERNET, 0),
                                                                            "", TcTextTranslation.ArabizingFormText(TextTranslationKeys.NOT_CONNECTED_INTERNET, 171)), this, false);
                return;
            }

            // At least one non-global watchlist must stay followed, so the dialog cannot be closed
            // online with none chosen.
            if (GetFollowedWatchlistIDs().Count == 0)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(TextTranslationKeys.PROBLEM_WITH_SAVING_WATCHLISTS, 0),
                                                                           "", TcTextTranslation.ArabizingFormText(TextTranslationKeys.YOU_NEED_TO_CHOOSE_ATLEAST_ONE_WATCHLIST, 72)), this, false);
                return;
            }

            // When nothing changed, the dialog closes without calling the service.
            if (!AreFollowedPredefinedWatchlistNeedToBeSaved())
            {
                this.Close();
                return;
            }

            this.Save();
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        private void Save()
        {
            // The loading image and the disabled button stay until the callback in
            // SaveFollowedPredefinedWatchlistThreadProc resets them.
            this.customLoadingPanel1.ShowLoadingImage();
            this.customFlatButton1.Enabled = false;
            // Invoking the delegate asynchronously runs the save on a thread pool thread, so the
            // UI stays responsive during the request.
            new MethodInvoker(SaveFollowedPredefinedWatchlistThreadProc).BeginInvoke(null, null);
        }

        /// <summary>
        /// Handles the click on the dialog's close button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void CloseClicked(object sender, EventArgs e)
        {
            // Offline, closing simply closes without saving; online, it goes through the same
            // checks and save as the OK button.
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                this.Close();
                return;
            }

            this.BtnSave_Click(sender, e);
        }

        /// <summary>
        /// Saves the followed predefined watchlists theads proc.
        /// </summary>
        private void SaveFollowedPredefinedWatchlistThreadProc()
        {
            // Blocks this worker thread until the service returns a response.
            var response = WatchlistsService.Instance.SaveFollowedWatchlistsOnThisThread(GetFollowedWatchlistIDs());

            // The result is handled through the main form's BeginInvoke so all control updates
            // happen on the UI thread.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate()
            {
                this.customLoadingPanel1.HideLoadingImage();
                // The button is re-enabled before the result is checked, so after an error the
                // user can retry.
                this.customFlatButton1.Enabled = true;

                var openPredefinedWatchlist = false;

                if (response.IsSessionExpired)
                {
                    // An expired session closes the dialog with Cancel and skips all success
                    // handling.
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
                else if (response.IsSuccess)
                {
                    // When nothing was newly followed during this dialog, or in a demo login, only
                    // a success message is shown; otherwise the user is asked whether to open a
                    // watchlist.
                    if (this.followedPredifenedWatchlists.Count == 0 || GlobalFlags.LoginType == AppLoginType.Demo)
                    {
                        MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText(TextTranslationKeys.DONE, 0),
                                                "", TcTextTranslation.ArabizingFormText(TextTranslationKeys.YOUR_WATCHLISTS_SAVED_SUCCESSFULLY, 71)), this, false);
                    }
                    else
                    {
                        if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(TextTranslationKeys.DONE, 0),
                               "", TcTextTranslation.ArabizingFormText(TextTranslationKeys.YOUR_WATCHLISTS_SAVED_SUCCESSFULLY_DO_YOU_WANT_TO_OPEN, 70)), this, false) == DialogResult.Yes)
                        {
                            openPredefinedWatchlist = true;
                        }
                    }

                    // Markets are refilled and open screens restarted after any successful save,
                    // before any watchlist is opened.
                    TcAppSharedMethods.FillMarkets();
                    TcAppSharedMethods.RestartAllOpenedScreens(false);

                    if (openPredefinedWatchlist)
                    {
                        // Opens the first watchlist that was toggled to followed while the dialog
                        // was open.
                        var firstPredefinedWatchlistID = this.followedPredifenedWatchlists[0];

                        // With no owner, a new market watch screen is opened as a document,
                        // auto-linked with the white link color.
                        if (this.WatchlistOwner == null)
                        {
                            // Open market watch screen
                            var screenParams = new MarketWatchScreenParams();
                            screenParams.AutoLink = AutoLinkColor.White;
                            screenParams.DockState = TickerChartDocking.Docking.DockState.Document;
                            screenParams.WatchlistID = firstPredefinedWatchlistID;
                            DockableScreensService.Instance.OpenDockableWindow(screenParams);
                        }
                        else
                        {
                            this.WatchlistOwner.SetWatchlist(firstPredefinedWatchlistID);
                        }

                        // Cleared so the same ID is not opened again by a later save from this
                        // instance.
                        this.followedPredifenedWatchlists.Clear();
                    }

                    this.Close();
                }
                else
                {
                    // On failure the service shows the error for the code and the dialog stays
                    // open.
                    WatchlistsService.Instance.ShowErrorMessage(this, response.ErrorCode);
                }
            }));
        }

        /// <summary>
        /// Releases all resources used by this <see cref="T:System.ComponentModel.Component"/>.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base dialog then disposes itself
            // and its child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.None;

            this.ClientSize = new System.Drawing.Size(804, 545);
        }

        /// <summary>
        /// Gets or sets the WatchlistOwner.
        /// </summary>
        /// <value>
        /// The WatchlistOwner.
        /// </value>
        public IWatchlistSubscriber WatchlistOwner
        {
            get { return this._WatchlistOwner; }
            set { this._WatchlistOwner = value; }
        }
    }
}
