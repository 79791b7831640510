/*
 * Shows the deposit and withdrawal history of one paper-trading account in a fixed-size dialog,
 * with a running balance for each row. The constructor registers the dialog with
 * PaperTradingService, builds the controls in a set order, and hooks Load and Closing. On Load or
 * Refresh, a background call refreshes the accounts and hands the response back to the UI thread,
 * where failures are reported. The grid is filled only when the service calls RefreshTransactions
 * for this dialog's account. Each Refresh path hides the loading panel again when it ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common;
using EvteRio.Windows.iGridLib;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Views.Controls.CustomGridContainer;
using ObtaRia;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{
    /// <summary>
    /// Registered with PaperTradingService as a buy-and-sell screen. Of the interface callbacks,
    /// only RefreshTransactions does anything here.
    /// </summary>
    public class PaperTradingAccountTransactionsDialog : CustomDialogBox, IPaperTradingBuyAndSellScreen
    {
        #region Private Member Variables

        /// <summary>
        /// Account whose transactions are listed. RefreshTransactions may replace it with the value
        /// returned by InValidateAccountID.
        /// </summary>
        private string m_accountID;

        internal CustomAutoHideToolbar _customAccountTransactionsToolbar;

        internal CustomGridContainerControl _customGridContainerAccountTransactions;

        internal CustomLoadingPanel _customLoadingPanel;

        internal CustomButton _customButtonCancel;

        private FlatAutoHideToolbarItem _autohidingToolbarRefreshButton;

        private IContainer components;

        #endregion

        #region Private Delegates

        /// <summary>
        /// Signature for the background refresh. It takes the UI-thread continuation as its
        /// argument so the worker can post the result back.
        /// </summary>
        private delegate void RefreshAccountHandler( AsyncCallBack callBack );

        /// <summary>
        /// Continuation that receives the refresh result on the UI thread. It is this class's own
        /// delegate, not System.AsyncCallback.
        /// </summary>
        private delegate void AsyncCallBack( PaperTradingResponse response );

        #endregion

        #region Public Properties

        /// <summary>
        /// Grid owned by the container control. It can only be read after InitDesigner has created
        /// the container.
        /// </summary>
        internal CustomGrid CustomGridAccountTransactions
        {
            get
            {
                return _customGridContainerAccountTransactions.MainGrid;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters: InitializeComponent sets ClientSize before InitDesigner sizes
        /// controls from Width and Height. InitDesigner creates the controls that the text,
        /// direction, toolbar and grid setup then use.
        /// </summary>
        public PaperTradingAccountTransactionsDialog( string accountID )
        {
            m_accountID = accountID;

            // From here on, the service can call the interface methods. The Closing handler
            // unregisters the dialog.
            PaperTradingService.Instance.RegisterBuyAndSellScreen( this );

            InitializeComponent();
            InitDesigner();

            ShowMaxButton = false;
            ShowMinButton = false;
            IsResizable = false;

            SetControlsText();
            SetControlsDirection();
            InitFlatToolbar();
            InitGrid();

            Load += PaperTradingAccountTransactions_Load;
            Closing += PaperTradingAccountTransactions_Closing;
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            components = new Container();
            ClientSize = new Size( 647 , 400 );
            Text = "PaperTradingAccountTransactionsDialog";
        }

        /// <summary>
        /// Disposes the designer component container only on explicit disposal, then defers to the
        /// base dialog.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates and lays out the toolbar, grid container, loading panel and Close button. Grid
        /// setup is wrapped in BeginInit/EndInit and layout in SuspendLayout/ResumeLayout, so the
        /// settings are applied as one batch.
        /// </summary>
        private void InitDesigner()
        {
            BackColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_BackColor;

            // FlatToolBar
            _customAccountTransactionsToolbar = new CustomAutoHideToolbar();

            // Grid Container
            _customGridContainerAccountTransactions = new CustomGridContainerControl();

            // Close Button
            _customButtonCancel = new CustomButton();

            // Loading Panel
            _customLoadingPanel = new CustomLoadingPanel();

            ( (ISupportInitialize)CustomGridAccountTransactions ).BeginInit();
            SuspendLayout();

            // FlatToolBar 

            _customAccountTransactionsToolbar.Dock = DockStyle.Top;
            _customAccountTransactionsToolbar.Location = new Point( 0 , 0 );
            _customAccountTransactionsToolbar.Name = "_customAccountTransactionsToolbar";
            _customAccountTransactionsToolbar.Padding = new Padding( 5 );
            _customAccountTransactionsToolbar.Size = new Size( 647 , 30 );
            _customAccountTransactionsToolbar.TabIndex = 24;
            _customAccountTransactionsToolbar.TabStop = true;


            // Loading Panel
            _customLoadingPanel.Location = new Point( 4 , 63 );
            // Sized from the form's current size, so it depends on ClientSize already having been
            // set.
            _customLoadingPanel.Size = new Size( Width - 8 , Height - 109 );

            // CustomGridAccountTransactions

            _customGridContainerAccountTransactions.Dock = DockStyle.Fill;

            CustomGridAccountTransactions.BorderStyle = iGBorderStyle.Flat;
            // Copies whatever the horizontal gridline color is at this point, because the
            // assignment below comes after it.
            CustomGridAccountTransactions.BorderColor = CustomGridAccountTransactions.HorizontalGridlinesColor;
            CustomGridAccountTransactions.Header.Height = 25;
            CustomGridAccountTransactions.RowResizeMode = iGRowResizeMode.Scroll;
            CustomGridAccountTransactions.HorizontalGridlinesColor = SystemColors.ControlDark;
            CustomGridAccountTransactions.HotTracking = false;
            // Enables column and row selection, row reordering and header word wrap. MultiExtended
            // selection below allows several rows to be selected together.
            CustomGridAccountTransactions.LayoutObject.Flags =
            iGLayoutFlags.ColumnSelect | iGLayoutFlags.RowReorder |
            iGLayoutFlags.RowSelect | iGLayoutFlags.ColumnHeaderWordWrap;
            CustomGridAccountTransactions.Location = new Point( 5 , 63 );
            CustomGridAccountTransactions.Name = "CustomGridAccountTransactions";
            CustomGridAccountTransactions.PageCapacity = 300;
            CustomGridAccountTransactions.Size = new Size( Width - 10 , Height - 115 );
            CustomGridAccountTransactions.TabIndex = 23;
            CustomGridAccountTransactions.SelCellsForeColor = Color.Empty;
            CustomGridAccountTransactions.SelCellsForeColorNoFocus = Color.Empty;
            CustomGridAccountTransactions.SelectionMode = iGSelectionMode.MultiExtended;
            CustomGridAccountTransactions.SingleClickEdit = true;
            CustomGridAccountTransactions.VerticalGridlinesColor = SystemColors.ControlDark;
            // Each cell is colored at draw time by the handler, not by stored styles.
            CustomGridAccountTransactions.CellDynamicFormatting += CustomGridAccountTransactionsOnCellDynamicFormatting;


            // _customButtonCancel

            _customButtonCancel.Size = new Size( 75 , 22 );
            // Centers the button horizontally: with the 75-pixel width, X is Location.X + Width/2
            // - 37, using integer division.
            _customButtonCancel.Location = new Point( Location.X + ( Width / 2 - _customButtonCancel.Width / 2 ) , 365 );
            _customButtonCancel.Name = "_customButtonCancel";
            _customButtonCancel.TabIndex = 6;
            _customButtonCancel.NonResizableFont = true;
            _customButtonCancel.Click += BtnCloseClicked;

            // Main Form 
            Controls.Add( _customGridContainerAccountTransactions );
            Controls.Add( _customAccountTransactionsToolbar );
            Controls.Add( _customLoadingPanel );
            Controls.Add( _customButtonCancel );

            ( (ISupportInitialize)CustomGridAccountTransactions ).EndInit();
            ResumeLayout( false );
        }

        #endregion

        #region Init

        /// <summary>
        /// Does nothing unless the Arabic flag is set. Otherwise it switches the form to
        /// right-to-left and mirrors the listed controls without mirroring their anchors.
        /// </summary>
        private void SetControlsDirection()
        {
            if ( !GlobalFlags.IsArabic )
                return;

            RightToLeft = RightToLeft.Yes;
            ControlMirroringUtils.MirrorControls( new Control[] { _customAccountTransactionsToolbar , CustomGridAccountTransactions , _customLoadingPanel , _customButtonCancel } , mirrorAnchors: false );
        }

        private void SetControlsText()
        {
            // The title combines the localized caption with the account's display name taken from
            // the service.
            TitleText = string.Format( "تفاصيل المعاملات - {0}".ArabizingFormText( 0 ) , PaperTradingService.Instance.Accounts.GetName( m_accountID ) );
            _customButtonCancel.Text = "إلغاء".ArabizingFormText( 9 );
        }

        /// <summary>
        /// Builds one column per entry the service lists for the account-transactions owner. It
        /// then applies the user's gridline and selection colors from the application properties.
        /// </summary>
        private void InitGrid()
        {
            CustomGridAccountTransactions.RowHeader.Visible = false;

            AvailableColumnInfo[] availableAccountTransactionsColumnsInfo = PaperTradingAvailableColumns.Instance.GetAllColumnsInfo( ColumnOwner.PaperTradingAccountTransactions , AvailableColumnCategory.None );

            for ( int i = 0 ; i < availableAccountTransactionsColumnsInfo.Length ; i++ )
            {
                AvailableColumnInfo currentColumnInfo = availableAccountTransactionsColumnsInfo[i];

                // Column order follows the returned array, so the fixed widths in DoResize apply
                // to the first four entries. The numbers font is forced off for RemainingValue and
                // otherwise follows the column info.
                var currentColumn = CustomGridAccountTransactions.AddDefaultColumn( currentColumnInfo.Name , currentColumnInfo.Caption , currentColumnInfo.Width , currentColumnInfo.Name != "RemainingValue" ? currentColumnInfo.NeedNumbersFont : false );
                // To Center Column And Column Header...
                if ( currentColumnInfo.Name == "TransactionType" )
                {
                    currentColumn.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                    currentColumn.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                }

                // Hide Sorting Option...
                currentColumn.SortType = iGSortType.None;
                // Together with SortType None, this stops the user from sorting, grouping or
                // moving any column. The rows then stay in the order FillAccountTransactionsInfo
                // inserts them.
                currentColumn.AllowGrouping = false;
                currentColumn.AllowMoving = false;
            }


            // Grid Lines
            CustomGridAccountTransactions.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            CustomGridAccountTransactions.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;

            CustomGridAccountTransactions.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            CustomGridAccountTransactions.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

            //Selected Row Colors...
            CustomGridAccountTransactions.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            CustomGridAccountTransactions.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            CustomGridAccountTransactions.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            CustomGridAccountTransactions.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            // Highlight sellected cells
            CustomGridAccountTransactions.HighlightSelCells = true;
        }

        /// <summary>
        /// Runs for every cell as it is drawn and builds the color set from current application
        /// properties on each call. A settings change is therefore picked up on the next repaint.
        /// </summary>
        private void CustomGridAccountTransactionsOnCellDynamicFormatting( object sender , iGCellDynamicFormattingEventArgs e )
        {
            var customColumnsColor = new clsMarketWatchColumnColor( ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1 , ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor ,
                                                                             ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 , ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor );

            // Colors alternate by row parity: odd-indexed rows take one background and
            // even-indexed rows the other.
            e.BackColor = ( e.RowIndex % 2 == 1 ) ? customColumnsColor.Even_BackColor : customColumnsColor.Odd_BackColor;
            e.ForeColor = ( e.RowIndex % 2 == 1 ) ? customColumnsColor.Odd_ForeColor : customColumnsColor.Even_ForeColor;

            var currentCell = ( (CustomGrid)sender ).Cells[e.RowIndex , e.ColIndex];
            // Applies only in the AccountTransactionType column, and only when the cell holds the
            // enum value set at fill time. Cells with no AuxValue keep the alternating colors.
            if ( currentCell.ColKey == "AccountTransactionType" && currentCell.AuxValue != null && currentCell.AuxValue.GetType() == typeof( PaperTradingAccountTransactionType ) )
            {
                // Deposit is drawn in the price-up color. Every other transaction type is drawn in
                // the price-down color.
                if ( (PaperTradingAccountTransactionType)currentCell.AuxValue == PaperTradingAccountTransactionType.Deposit )
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                else
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
            }
        }

        /// <summary>
        /// Adds the single Refresh item to the auto-hide toolbar. Both the toolbar and the item
        /// switch to right-to-left in Arabic mode.
        /// </summary>
        private void InitFlatToolbar()
        {
            if ( GlobalFlags.IsArabic )
            {
                _customAccountTransactionsToolbar.RightToLeft = RightToLeft.Yes;
            }

            // Refresh Button
            _autohidingToolbarRefreshButton = new FlatAutoHideToolbarItem();
            _autohidingToolbarRefreshButton.ItemText = "تحديث".ArabizingFormText( 2 );
            _autohidingToolbarRefreshButton.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _autohidingToolbarRefreshButton.ItemFont = Main.CurrentTheme.NormalFont;
            _autohidingToolbarRefreshButton.ItemImage = Main.CurrentTheme.AlertsCenter_Refresh;
            _autohidingToolbarRefreshButton.Click += RefreshClicked;

            if ( GlobalFlags.IsArabic )
            {
                _autohidingToolbarRefreshButton.RightToLeft = RightToLeft.Yes;
            }

            _customAccountTransactionsToolbar.Controls.Add( _autohidingToolbarRefreshButton );
        }

        #endregion

        #region Events

        #region Private Events

        private void PaperTradingAccountTransactions_Load( object sender , EventArgs eventArgs )
        {
            RequestAccountTransactionsInfo();
        }

        /// <summary>
        /// Unregisters from the service so the closed dialog stops receiving RefreshTransactions
        /// calls.
        /// </summary>
        private void PaperTradingAccountTransactions_Closing( object sender , CancelEventArgs cancelEventArgs )
        {
            PaperTradingService.Instance.UnRegisterBuyAndSellScreen( this );
        }

        private void RefreshClicked( object sender , EventArgs eventArgs )
        {
            RequestAccountTransactionsInfo();
        }

        /// <summary>
        /// Shows the loading panel and then runs the refresh on a thread-pool thread through the
        /// delegate's BeginInvoke. Refresh_CallBack is passed as the worker's argument, and no
        /// completion callback or state is given.
        /// </summary>
        private void RequestAccountTransactionsInfo()
        {
            _customLoadingPanel.ShowLoadingImage();
            new RefreshAccountHandler( RefreshPaperTradingTransactions ).BeginInvoke( Refresh_CallBack , null , null );
        }

        private void RefreshPaperTradingTransactions( AsyncCallBack callBack )
        {
            // Blocking service call made off the UI thread.
            PaperTradingResponse refreshResult = PaperTradingService.Instance.RefreshAccounts( true );
            // Marshals the continuation to the UI thread through the main form, so the error
            // dialog and the loading panel are touched only on that thread.
            TcAppSharedMethods.MainForm.BeginInvoke( callBack , refreshResult );
        }

        /// <summary>
        /// Reports a failed response through the service's error message. On success it does
        /// nothing more; the grid is filled when the service calls RefreshTransactions. The finally
        /// hides the loading panel on both paths.
        /// </summary>
        private void Refresh_CallBack( PaperTradingResponse response )
        {
            try
            {
                if ( !response.IsSuccess )
                {
                    PaperTradingService.Instance.ShowErrorMessage( this , response );
                    return;
                }
            }
            finally
            {
                _customLoadingPanel.HideLoadingImage();
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch. It walks the account's sorted transactions and keeps a
        /// running balance, adding every non-withdrawal and subtracting withdrawals.
        /// </summary>
        private void FillAccountTransactionsInfo()
        {
            CustomGridAccountTransactions.Rows.Clear();

            string culture = "ar-JO";
            if ( GlobalFlags.IsArabic )
            {
                culture = "en-US";
            }

            // Running balance. It starts at zero, so the first transaction's balance equals its
            // signed value.
            var remainingValue = 0.0;

            foreach ( cls_PaperTradingAccountTransactions currentTransaction in PaperTradingService.Instance.Accounts.GetSortedTransactions( m_accountID ) )
            {
                // Each row is inserted at the top, so the last transaction processed appears
                // first. For example, a deposit of 1000 followed by a withdrawal of 300 shows the
                // 700 row above the 1000 row.
                iGRow currentRow = CustomGridAccountTransactions.Rows.Insert( 0 );
                remainingValue = ( currentTransaction.AccountTransactionType != PaperTradingAccountTransactionType.Withdraw ) ? remainingValue + currentTransaction.TransactionValue : remainingValue - currentTransaction.TransactionValue;

                currentRow.Cells["TransactionDate"].Value = ConversionUtils.ToString( currentTransaction.TransactionDate , culture );
                currentRow.Cells["TransactionType"].Value = PaperTradingService.TranslatePaperTradingAccountTransactionType( currentTransaction );
                currentRow.Cells["TransactionValue"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket( currentTransaction.FullSymbol , currentTransaction.TransactionValue , "N2" );
                // Stores the raw enum for the dynamic-formatting handler, which picks the deposit
                // or other color from it.
                currentRow.Cells["AccountTransactionType"].AuxValue = currentTransaction.AccountTransactionType;
                currentRow.Cells["RemainingValue"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket( currentTransaction.FullSymbol , remainingValue , "N2" );

                // Runs after every inserted row, because the vertical scrollbar can appear partway
                // through the fill and change the widths.
                DoResize_CustomGridAccountTransactions();
            }
        }

        /// <summary>
        /// Sets fixed widths for the first four columns, which must exist. With a vertical
        /// scrollbar they total 617 pixels; without one they total 634.
        /// </summary>
        private void DoResize_CustomGridAccountTransactions()
        {
            if ( CustomGridAccountTransactions.VScrollBar.Visible )
            {
                CustomGridAccountTransactions.Cols[0].Width = 141;
                CustomGridAccountTransactions.Cols[1].Width = 238;
                CustomGridAccountTransactions.Cols[2].Width = 119;
                CustomGridAccountTransactions.Cols[3].Width = 119;
            }
            else
            {
                CustomGridAccountTransactions.Cols[0].Width = 154;
                CustomGridAccountTransactions.Cols[1].Width = 280;
                CustomGridAccountTransactions.Cols[2].Width = 100;
                CustomGridAccountTransactions.Cols[3].Width = 100;
            }
        }

        private void BtnCloseClicked( object sender , EventArgs eventArgs )
        {
            Close();
        }

        #endregion

        #region Implementations

        public void RefreshPurchasePowerAndPortfolio( string accountID )
        {
        }

        public void CloseScreen()
        {
        }

        public void RefreshPositions( string accountID )
        {
        }

        public void RefreshOrders( string accountID )
        {
        }

        /// <summary>
        /// Called by the service for any account. The grid is refilled only when the refreshed
        /// account ID matches this dialog's, and the loading panel is hidden in either case.
        /// </summary>
        public void RefreshTransactions( string accountID )
        {
            try
            {
                // The stored account ID is overwritten with the service's result before it is
                // compared, so later calls compare against the updated value.
                m_accountID = PaperTradingService.Instance.InValidateAccountID( m_accountID );
                if ( m_accountID != accountID )
                {
                    return;
                }

                FillAccountTransactionsInfo();
            }
            finally
            {
                _customLoadingPanel.HideLoadingImage();
            }
        }

        #endregion

        #endregion
    }
}
