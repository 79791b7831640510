/*
 * Builds the Tools category of the tools toolbar as a vertical stack of eight themed buttons, each
 * followed by a horizontal separator, and wires each button to a click handler. InitDesign creates
 * the controls in order, placing each one at the Bottom of the control above it, then sizes the
 * panel to DefaultHeight. Most handlers run the same gate: an authorization check for the button's
 * feature, then an internet connectivity check, and only then a modal dialog owned by this
 * control. The Add To Watchlist button is the exception, since a shared application method handles
 * its click.
 */
using Common;
using Common.ServerLogger;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using FenvoVo.CustomControls;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.Alerts;
using TickerChartLive.Views.Dialogs.CustomColumn;
using TickerChartLive.Views.Dialogs.FinancialColumn;
using TickerChartLive.Views.Dialogs.Filter;
using TickerChartLive.Views.Dialogs.FreeColumns;
using TickerChartLive.Views.Screens.MarketWatch;
using ObtaRia;
using TcTheme = ObtaRia;

namespace TickerChartLive.Views.Controls.ToolsToolBar
{
	public class ToolbarToolsControl_Tools : ToolbarToolsControl_CategoryBase
	{
		/// <summary>
		/// Buttons and separators are declared in on-screen order, and InitDesign stacks them in
		/// exactly this sequence. Inserting an item means setting its top to the Bottom of the
		/// control above it and setting the next control's top to its own Bottom.
		/// </summary>
		ImagedButton m_btnAddToWatchlist;
		CustomHorizentalSeparator m_ctrlAddToWatchlistSeperator;
		ImagedButton m_btnCustomColumn;
		CustomHorizentalSeparator m_ctrlCustColumnSeperator;
		ImagedButton m_btnTechnicalStrategy;
		CustomHorizentalSeparator m_ctrlTechnicalStrategySeperator;
		ImagedButton m_btnFinancialStrategy;
		CustomHorizentalSeparator m_ctrlFinancialStrategySeperator;
		ImagedButton m_btnFreeColumn;
		CustomHorizentalSeparator m_ctrlFreeColumnSeperator;
		ImagedButton m_btnConditionalFormatting;
		CustomHorizentalSeparator m_ctrlConditionalFormattingSeperator;
		ImagedButton m_btnFilter;
		CustomHorizentalSeparator m_ctrlFilterSeperator;
		ImagedButton m_btnAlerts;
		CustomHorizentalSeparator m_ctrlAlertSeperator;
		IContainer components;

		public ToolbarToolsControl_Tools(DockStyle dock, int width) : base(dock, width) { }
		

		protected override void InitDesign()
		{
			#region m_btnAddToWatchlist

			// Top 0 anchors the stack, and every later control starts at the previous control's
			// Bottom, so positions accumulate. For example, a 30 pixel button would put its
			// separator's top at 30.
			m_btnAddToWatchlist = InitButton(TcTheme.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_Watchlist, 0,
				TcTextTranslation.ArabizingFormText("Add To Watchlist", 77),
				FeatureType.CreateWatchlist);
			// The click goes straight to a shared application-wide handler, so this class performs
			// no authorization or connectivity check for this button.
			m_btnAddToWatchlist.Click += TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MBI_WatchlistDialog_Activate;
			this.Controls.Add(m_btnAddToWatchlist);

			#endregion // m_btnAddToWatchlist

			#region m_ctrlAddToWatchlistSeperator

			// The separator takes the button's Bottom as its top, so the button must already be
			// created before this line runs.
			m_ctrlAddToWatchlistSeperator = InitSeperator(m_btnAddToWatchlist.Bottom);
			this.Controls.Add(m_ctrlAddToWatchlistSeperator);

			#endregion // m_ctrlAddToWatchlistSeperator

			#region m_btnCustomColumn

			m_btnCustomColumn = InitButton(TcTheme.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_CustomColumn, m_ctrlAddToWatchlistSeperator.Bottom,
				TcTextTranslation.ArabizingFormText("Custom Column", 50),
				FeatureType.CustomColumn);
			m_btnCustomColumn.Click += CustomColumn_Click;
			this.Controls.Add(m_btnCustomColumn);

			#endregion // m_btnCustomColumn

			#region m_ctrlCustColumnSeperator

			m_ctrlCustColumnSeperator = InitSeperator(m_btnCustomColumn.Bottom);
			this.Controls.Add(m_ctrlCustColumnSeperator);

			#endregion // m_ctrlCustColumnSeperator

			#region m_btnTechnicalStrategy

			m_btnTechnicalStrategy = InitButton(TcTheme.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_TechnicalColumn, m_ctrlCustColumnSeperator.Bottom,
				TcTextTranslation.ArabizingFormText("Technical Strategy", 97),
				FeatureType.TechnicalColumn);
			m_btnTechnicalStrategy.Click += TechnicalStrategy_Click;
			this.Controls.Add(m_btnTechnicalStrategy);

			#endregion // m_btnTechnicalStrategy

			#region m_ctrlTechnicalStrategySeperator

			m_ctrlTechnicalStrategySeperator = InitSeperator(m_btnTechnicalStrategy.Bottom);
			this.Controls.Add(m_ctrlTechnicalStrategySeperator);

			#endregion // m_ctrlTechnicalStrategySeperator

			#region m_btnFinancialStrategy

			m_btnFinancialStrategy = InitButton(TcTheme.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_FinancialColumn, m_ctrlTechnicalStrategySeperator.Bottom,
				TcTextTranslation.ArabizingFormText("Financial Strategy", 179),
				FeatureType.FinancialColumn);
			m_btnFinancialStrategy.Click += FinancialStrategy_Click;
			this.Controls.Add(m_btnFinancialStrategy);

			#endregion // m_btnFinancialStrategy

			#region m_ctrlFinancialStrategySeperator

			m_ctrlFinancialStrategySeperator = InitSeperator(m_btnFinancialStrategy.Bottom);
			this.Controls.Add(m_ctrlFinancialStrategySeperator);

			#endregion // m_ctrlFinancialStrategySeperator

			#region m_btnFreeColumn

			// Reuses the Custom Column image, so Free Column and Custom Column show the same icon.
			m_btnFreeColumn = InitButton(TcTheme.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_CustomColumn, m_ctrlFinancialStrategySeperator.Bottom,
				TcTextTranslation.ArabizingFormText("Free Column", 167),
				FeatureType.FreeColumn);
			m_btnFreeColumn.Click += FreeColumn_Click;
			this.Controls.Add(m_btnFreeColumn);

			#endregion // m_btnFreeColumn

			#region m_ctrlFreeColumnSeperator

			m_ctrlFreeColumnSeperator = InitSeperator(m_btnFreeColumn.Bottom);
			this.Controls.Add(m_ctrlFreeColumnSeperator);

			#endregion // m_ctrlFreeColumnSeperator

			#region m_btnConditionalFormmating

			m_btnConditionalFormatting = InitButton(TcTheme.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_ConditionalFormatting, m_ctrlFreeColumnSeperator.Bottom,
				TcTextTranslation.ArabizingFormText("Conditional Formatting", 98),
				FeatureType.ConditionalFormatting);
			m_btnConditionalFormatting.Click += ConditionalFormmating_Click;
			this.Controls.Add(m_btnConditionalFormatting);

			#endregion // m_btnConditionalFormmating

			#region m_ctrlConditionalFormattingSeperator

			m_ctrlConditionalFormattingSeperator = InitSeperator(m_btnConditionalFormatting.Bottom);
			this.Controls.Add(m_ctrlConditionalFormattingSeperator);

			#endregion // m_ctrlConditionalFormattingSeperator

			#region m_btnFilter

			// The Filter button is registered under FeatureType.AddWatchlist, and Filter_Click
			// checks that same feature.
			m_btnFilter = InitButton(TcTheme.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_WatchlistFilter, m_ctrlConditionalFormattingSeperator.Bottom,
				TcTextTranslation.ArabizingFormText("Filter", 82),
				FeatureType.AddWatchlist);
			m_btnFilter.Click += Filter_Click;
			this.Controls.Add(m_btnFilter);

			#endregion // m_btnFilter

			#region m_ctrlFilterSeperator

			m_ctrlFilterSeperator = InitSeperator(m_btnFilter.Bottom);
			this.Controls.Add(m_ctrlFilterSeperator);

			#endregion // m_ctrlFilterSeperator

			#region m_btnAlerts

			// Alerts is the last button, and GetDefaultHeight ends at its Bottom.
			m_btnAlerts = InitButton(TcTheme.Main.CurrentTheme.AlertCenter_24, m_ctrlFilterSeperator.Bottom,
				TcTextTranslation.ArabizingFormText("Alerts", 47),
				FeatureType.ShowAlertCenter);
			m_btnAlerts.Click += AlertsCenter_Click;
			this.Controls.Add(m_btnAlerts);

			#endregion // m_btnAlerts
			
			#region m_ctrlAlertSeperator

			// This trailing separator starts at m_btnAlerts.Bottom, which is also where the
			// default height ends, so it lies just below the sized area.
			m_ctrlAlertSeperator = InitSeperator(m_btnAlerts.Bottom);
			this.Controls.Add(m_ctrlAlertSeperator);

			#endregion // m_ctrlAlertSeperator

			#region Final Design

			// Keeps the current width and applies the base class's DefaultHeight once all the
			// controls exist.
			this.Size = new Size(this.Width, DefaultHeight);

			#endregion // Final Design
		}

		/// <summary>
		/// Authorization is checked first, so a user without the feature sees the unauthorized
		/// message even when offline. Only an authorized, connected user gets the modal Custom
		/// Column dialog. Both messages are parented to the main form, not to this toolbar.
		/// </summary>
		void CustomColumn_Click(object sender, EventArgs e)
		{
			UnAuthorizedFeatureReason reason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CustomColumn, out reason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CustomColumn, TcAppSharedMethods.MainForm, reason);
				return;
			}

			// The connectivity flag is read from the shared application state at click time and is
			// not cached here.
			if (!ApplicationStateService.Instance.IsConnectedToInternet)
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Attention", 0), "",
					TcTextTranslation.ArabizingFormText("Internet connection is down", 6)),
					TcAppSharedMethods.MainForm, false);

				return;
			}

			new CustomColumnDialog().ShowDialog(this);
		}

		/// <summary>
		/// Runs the same authorize-then-connectivity gate as CustomColumn_Click, keyed to
		/// FeatureType.TechnicalColumn, and ends in the technical strategy dialog.
		/// </summary>
		void TechnicalStrategy_Click(object sender, EventArgs e)
		{
			UnAuthorizedFeatureReason reason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TechnicalColumn, out reason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TechnicalColumn, TcAppSharedMethods.MainForm, reason);
				return;
			}

			if (!ApplicationStateService.Instance.IsConnectedToInternet)
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Attention", 0), "",
					TcTextTranslation.ArabizingFormText("Internet connection is down", 6)),
					TcAppSharedMethods.MainForm, false);
				return;
			}

			new Dialogs.TechnicalStrategy.TechnicalStrategyDialog().ShowDialog(this);
		}

		/// <summary>
		/// Runs the same gate, keyed to FeatureType.FinancialColumn, before opening the financial
		/// column dialog.
		/// </summary>
		void FinancialStrategy_Click(object sender, EventArgs e)
		{
			UnAuthorizedFeatureReason reason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.FinancialColumn, out reason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.FinancialColumn, TcAppSharedMethods.MainForm, reason);
				return;
			}

			if (!ApplicationStateService.Instance.IsConnectedToInternet)
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Attention", 0), "",
					TcTextTranslation.ArabizingFormText("Internet connection is down", 6)),
					TcAppSharedMethods.MainForm, false);
				return;
			}

			new FinancialColumnDialog().ShowDialog(this);
		}

		/// <summary>
		/// Runs the same gate for FeatureType.FreeColumn. The connectivity test is written as a
		/// comparison with false but behaves like the negations in the other handlers.
		/// </summary>
		void FreeColumn_Click(object sender, EventArgs e)
		{
			UnAuthorizedFeatureReason reason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.FreeColumn, out reason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.FreeColumn, TcAppSharedMethods.MainForm, reason);
				return;
			}

			if (false == ApplicationStateService.Instance.IsConnectedToInternet)
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Attention", 0), "",
					TcTextTranslation.ArabizingFormText("Internet connection is down", 6)),
					TcAppSharedMethods.MainForm, false);
				return;
			}

			new FreeColumnDialog().ShowDialog(this);
		}

		/// <summary>
		/// Checks authorization only. Unlike the neighbouring handlers, it runs no connectivity
		/// test before the conditional formatting dialog opens.
		/// </summary>
		void ConditionalFormmating_Click(object sender, EventArgs e)
		{
			UnAuthorizedFeatureReason reason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ConditionalFormatting, out reason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ConditionalFormatting, TcAppSharedMethods.MainForm, reason);
				return;
			}

			new Dialogs.ConditionalFormatting.ConditionalFormattingDialog().ShowDialog(this);
		}

		/// <summary>
		/// The whole gate and the dialog run inside try/catch. Any exception, including one from
		/// the dialog or from the filter reset, is logged to the server logger and goes no further.
		/// </summary>
		void Filter_Click(object sender, EventArgs e)
		{
			UnAuthorizedFeatureReason reason;
			try
			{
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AddWatchlist, out reason))
				{
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AddWatchlist, TcAppSharedMethods.MainForm, reason);
					return;
				}

				if (!ApplicationStateService.Instance.IsConnectedToInternet)
				{
					MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Attention", 0), "",
						TcTextTranslation.ArabizingFormText("Internet connection is down", 6)),
						TcAppSharedMethods.MainForm, false);
					return;
				}

				// The dialog is built with a null argument. Only an OK result resets the filters
				// of every market watch, so Cancel leaves existing filters untouched.
				if (new NewConditionDialog(null).ShowDialog(this) == DialogResult.OK)
					MarketWatchScreen.ResetAllMarketWatchesFilters();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// After the usual two checks, shows the shared AlertsCenterDialog instance modally rather
		/// than creating a new dialog on each click.
		/// </summary>
		void AlertsCenter_Click(object sender, EventArgs e)
		{
			UnAuthorizedFeatureReason reason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ShowAlertCenter, out reason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ShowAlertCenter, TcAppSharedMethods.MainForm, reason);
				return;
			}

			if (!ApplicationStateService.Instance.IsConnectedToInternet)
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Attention", 0), "",
					TcTextTranslation.ArabizingFormText("Internet connection is down", 6)),
					TcAppSharedMethods.MainForm, false);
				return;
			}

			AlertsCenterDialog.Instance.ShowDialog(this);
		}

		protected override string GetTag()
		{
			return "Tools";
		}

		/// <summary>
		/// Reads m_btnAlerts, so it works only after InitDesign has created that button; before
		/// then it throws a NullReferenceException. The result leaves out the trailing alert
		/// separator.
		/// </summary>
		protected override int GetDefaultHeight()
		{
			return m_btnAlerts.Bottom;
		}

		#region IDisposable implementation

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only when disposing is true and the container exists. Base
			// disposal always runs afterwards, which in WinForms also disposes the child controls
			// added to Controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion  // IDisposable implementation

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}

		#endregion  // Component Designer generated code
	}
}
