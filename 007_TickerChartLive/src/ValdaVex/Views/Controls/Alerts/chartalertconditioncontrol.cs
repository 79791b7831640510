/*
 * Builds the chart-alert condition panel: a headline with a help button, a symbol picker, and a
 * nested function control that edits the technical alert's parameters. The constructor rounds the
 * alert price to the symbol's market, builds and positions the child controls, mirrors them for
 * Arabic, and leaves restoring the saved condition to the Load event. Changes from the symbol
 * picker and from the function control all go through FireConditionChangedEvent. That method stays
 * silent until Load has finished restoring, so the restore itself produces a single
 * ConditionChangedEvent at its end rather than several. IsValidCondition and GetAlertCondition
 * read the picked symbol back and hand everything else to the function control.
 */
namespace TickerChartLive.Views.Controls.Alerts
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Common;
    using TickerChartLive_Properties;
    using global::TickerChartLive.Services.Markets;
    using global::TickerChartLive.Services.TextTranslation;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.AutoCompleteTextBox;
    using AutoCompleteTextBox = FenvoVo.CustomControls.AutoCompleteTextBox;

    /// <summary>
    /// Creates chart alert condition control.
    /// </summary>
    public class ChartAlertConditionControl : AlertConditionControl
    {
        /// <summary>
        /// Stores alert condition changed delegate.
        /// </summary>
        private DelegateConditionChanged ConditionChangedEventValue;

        /// <summary>
        /// Stores chart alert condition params.
        /// </summary>
        private TechnicalAlertParams AlertParams;

        /// <summary>
        /// Stores alert control headline.
        /// </summary>
        internal AlertTypeHeadlineControl CtrlAlertHeadline;

        /// <summary>
        /// Creates symbol label control.
        /// </summary>
        internal CustomLabel ctrlSymbolLabel;

        /// <summary>
        /// Stores symbol auto complete text box control.
        /// </summary>
        internal CustomAutoCompleteTextBoxControl ctrlTxtSymbolAutoComplete;

        /// <summary>
        /// Stores chart alert condition function control.
        /// </summary>
        internal ChartAlertConditionFunctionControl ctrlChartAlertConditionFunction;

        /// <summary>
        /// Stores help button.
        /// </summary>
        internal CustomHelpButton ctrlHelp;
        
        /// <summary>
        /// While true, FireConditionChangedEvent does nothing; it starts true so that notifications
        /// raised while building and restoring the control are swallowed, and the Load handler
        /// clears it.
        /// </summary>
        private bool GetAlertConditionEnabled = true;

        /// <summary>
        /// Required designer container.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Occurs when chart alert condition changes.
        /// </summary>
        public sealed override event DelegateConditionChanged ConditionChangedEvent
        {
            // Lock-free subscribe: it builds a new combined delegate from a snapshot and publishes
            // it only if the field still holds that snapshot, retrying otherwise, so concurrent
            // add and remove calls never lose a handler.
            add
            {
                DelegateConditionChanged wasConditionChangedEvent;
                DelegateConditionChanged shouldConditionChangedEvent = ConditionChangedEventValue;
                do
                {
                    wasConditionChangedEvent = shouldConditionChangedEvent;
                    DelegateConditionChanged newConditionChangedEvent;
                    newConditionChangedEvent = wasConditionChangedEvent + value;
                    // CompareExchange returns the value the field held before the call; if that
                    // differs from the snapshot, another thread changed the field in between and
                    // the loop retries with the fresher value.
                    shouldConditionChangedEvent = System.Threading.Interlocked.CompareExchange<DelegateConditionChanged>(ref ConditionChangedEventValue, newConditionChangedEvent, wasConditionChangedEvent);
                }
                while ((object) shouldConditionChangedEvent != (object) wasConditionChangedEvent);
            }
            remove
            {
                DelegateConditionChanged wasConditionChangedEvent;
                DelegateConditionChanged shouldConditionChangedEvent = ConditionChangedEventValue;
                do
                {
                    wasConditionChangedEvent = shouldConditionChangedEvent;
                    DelegateConditionChanged newConditionChangedEvent;
                    // Delegate subtraction removes the last matching occurrence of the handler; if
                    // it is absent the list is unchanged, and removing the only handler leaves
                    // null.
                    newConditionChangedEvent = wasConditionChangedEvent - value;
                    shouldConditionChangedEvent = System.Threading.Interlocked.CompareExchange<DelegateConditionChanged>(ref ConditionChangedEventValue, newConditionChangedEvent, wasConditionChangedEvent);
                }
                while ((object) shouldConditionChangedEvent != (object) wasConditionChangedEvent);
            }
        }

        /// <summary>
        /// Initializes chart alert condition control.
        /// </summary>
        public ChartAlertConditionControl(TechnicalAlertParams alertParams)
        {
            using (new GlobalUtils.clsPerfMon(false))
            {
                try
                {
                    // Stored before InitDesigner runs, because the nested function control is
                    // constructed from these same params.
                    AlertParams = alertParams;
                    string symbol = String.Empty;
                    // The first listed symbol drives price rounding; an alert with no symbols
                    // falls back to the general index symbol of the alert's market.
                    if (alertParams.AlertInfo.Symbols.Length > 0)
                    {
                        symbol = alertParams.AlertInfo.Symbols[0];
                    }
                    else
                    {
                        symbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(alertParams.AlertInfo.Market);
                    }
                    // The price is rounded in place before the function control is created, so
                    // that control only ever sees the market-rounded value.
                    alertParams.Price = MarketRoundingManagementService.Instance.RoundAccordingToMarket(symbol, alertParams.Price);
                    // Must run first: it sets the size to 426 by 200, and InitDesigner and
                    // UpdateLayout compute positions from that Width.
                    InitializeComponent();
                    // Init form designer.
                    InitDesigner();
                    // Set form controls direction.
                    SetControlsDirection();
                    // Set form controls text.
                    SetControlsText();

                    // Runs after InitDesigner because it mirrors the X positions InitDesigner
                    // assigned.
                    UpdateLayout();

                    // Restoring the saved condition waits for Load, by which time all child
                    // controls exist and have been laid out.
                    Load += ctrl_ChartAlert_Load;
                }
                catch (Exception exception)
                {
                    Common.ServerLogger.ServerLogger.Instance.LogError(exception);
                }
            }
        }

        /// <summary>
        /// Handles control load event, sets alert condition.
        /// </summary>
        private void ctrl_ChartAlert_Load(object /*System.Object*/ sender, EventArgs /*System.EventArgs*/ e)
        {
            try
            {
                // Restore alert condition.
                SetAlertCondition();
                // Cleared only after the restore, so every change event raised during
                // SetAlertCondition was suppressed; the explicit call below then reports the
                // restored state once.
                GetAlertConditionEnabled = false;
                FireConditionChangedEvent();
            }
            catch (Exception exception)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Initializes chart alert condition control designer.
        /// </summary>
        private void InitDesigner()
        {
            ctrlHelp = new CustomHelpButton(Common.VideoTutorialID.AlertList);

            CtrlAlertHeadline = new AlertTypeHeadlineControl();
            ctrlSymbolLabel = new CustomLabel();
            ctrlTxtSymbolAutoComplete = new CustomAutoCompleteTextBoxControl(AutoCompleteTextBox.ExcludedCompanies.CompaniesSectorsWithNoCalsaNorCompany);
            // The symbol picker, the function control's size changes and its parameter changes are
            // the three sources that drive this control's resizing and notifications.
            ctrlTxtSymbolAutoComplete.ItemSelected += txtSymbol_ItemSelected;
            ctrlChartAlertConditionFunction = new ChartAlertConditionFunctionControl(AlertParams);
            ctrlChartAlertConditionFunction.SizeChanged += ctrlAlertFunction_SizeChanged;
            ctrlChartAlertConditionFunction.FunctionParamsChangedEvent += ctrlAlertFunction_FunctionParamsChangedEvent;
            // Suspend layout.
            SuspendLayout();

            // ctrl_TxtSymbolAutoComplete.
            if (GlobalFlags.IsArabic)
                ctrlTxtSymbolAutoComplete.RightToLeft = RightToLeft.Yes;
            // ctrlTxtSymbolAutoComplete.
            ctrlTxtSymbolAutoComplete.Location = new Point(130, 41);
            ctrlTxtSymbolAutoComplete.Name = "ctrlTxtSymbolAutoComplete";
            ctrlTxtSymbolAutoComplete.Size = new Size(264, 28);
            ctrlTxtSymbolAutoComplete.TabIndex = 0;
            ctrlTxtSymbolAutoComplete.DefaultText = "";

            // CTRL_AlertHeadline.
            CtrlAlertHeadline.BackColor = Color.Transparent;
            CtrlAlertHeadline.AlertAlphaBackColor = ObtaRia.Main.CurrentTheme.AlphaChartAlertColor;
            CtrlAlertHeadline.AlertBackColor = ObtaRia.Main.CurrentTheme.ChartAlertColor;
            CtrlAlertHeadline.AlertImage = ObtaRia.Main.CurrentTheme.ChartAlert_24;
            CtrlAlertHeadline.Location = new Point(4, 2);
            CtrlAlertHeadline.Name = "CTRL_AlertHeadline";
            // With the 426-pixel width from InitializeComponent, the headline is 418 pixels wide,
            // leaving a 4-pixel margin on each side.
            CtrlAlertHeadline.Size = new Size(Width - 8, 34);
            CtrlAlertHeadline.TextFont = ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont;
            CtrlAlertHeadline.AlertFontColor = ObtaRia.Main.CurrentTheme.ChartAlertTextColor;
            CtrlAlertHeadline.TabStop = false;

            // CTRL_Help.
            ctrlHelp.BackColor = Color.Transparent;
            ctrlHelp.AutoSize = true;
            ctrlHelp.TabIndex = 6;
            // The help button is placed relative to the headline: for example, a 20-pixel-wide
            // button gets X = 418 - 20 - 23 = 375.
            ctrlHelp.Location = new Point(CtrlAlertHeadline.Width - ctrlHelp.Width - 8 - 15, 8);
            ctrlHelp.Name = "ctrlHelp";
            // The help button is a child of the headline, not of this control, so its coordinates
            // are relative to the headline.
            CtrlAlertHeadline.Controls.Add(ctrlHelp);

            // lblSymbol.
            ctrlSymbolLabel.AutoSize = false;
            ctrlSymbolLabel.BackColor = Color.Transparent;
            ctrlSymbolLabel.Location = new Point(64, 45);
            ctrlSymbolLabel.Name = "lblSymbol";
            ctrlSymbolLabel.Size = new Size(135, 18);
            ctrlSymbolLabel.Text = "Symbol";
            ctrlSymbolLabel.NonResizableFont = true;
            ctrlSymbolLabel.TabStop = false;

            // ctlAlertFunction.
            ctrlChartAlertConditionFunction.BackColor = Color.Transparent;
            ctrlChartAlertConditionFunction.Location = new Point(4, 74);
            ctrlChartAlertConditionFunction.TabIndex = 1;

            // The height is fitted to the function control's bottom edge, which is 74 plus its
            // height; the 200 set in InitializeComponent is therefore replaced.
            Size = new Size(Width, ctrlChartAlertConditionFunction.Bottom);

            // Add designer controls.
            Controls.Add(CtrlAlertHeadline);
            Controls.Add(ctrlChartAlertConditionFunction);
            Controls.Add(ctrlTxtSymbolAutoComplete);
            Controls.Add(ctrlSymbolLabel);

            // Resume layout.
            ResumeLayout(false);
            // ResumeLayout(false) skips the pending layout pass; this call then lays everything
            // out once.
            PerformLayout();
        }

        /// <summary>
        /// Sets controls direction for arabic.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            // Only the container is flipped here; the child positions are mirrored by
            // UpdateLayout.
            RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Sets controls text.
        /// </summary>
        private void SetControlsText()
        {
            // Captions come from the translation service by key, so the "Symbol" text set in
            // InitDesigner is always overwritten.
            CtrlAlertHeadline.Caption = TcTextTranslation.ArabizingFormText("AlertsCondition_AlertHeadline_ChartAlert", 104);
            ctrlSymbolLabel.Text = TcTextTranslation.ArabizingFormText("lblSymbol.Text", 6);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            // Each control is mirrored across this control's width as Width - width - X: with
            // Width 426, the symbol label (X 64, width 135) moves to 227 and the text box (X 130,
            // width 264) to 32.
            CtrlAlertHeadline.Location = new Point(Width - CtrlAlertHeadline.Size.Width - CtrlAlertHeadline.Location.X, CtrlAlertHeadline.Location.Y);
            ctrlHelp.Location = new Point(Width - ctrlHelp.Size.Width - ctrlHelp.Location.X, ctrlHelp.Location.Y);
            ctrlSymbolLabel.Location = new Point(Width - ctrlSymbolLabel.Size.Width - ctrlSymbolLabel.Location.X, ctrlSymbolLabel.Location.Y);
            ctrlTxtSymbolAutoComplete.Location = new Point(Width - ctrlTxtSymbolAutoComplete.Size.Width - ctrlTxtSymbolAutoComplete.Location.X, ctrlTxtSymbolAutoComplete.Location.Y);
            ctrlChartAlertConditionFunction.Location = new Point(Width - ctrlChartAlertConditionFunction.Size.Width - ctrlChartAlertConditionFunction.Location.X, ctrlChartAlertConditionFunction.Location.Y);
        }

        /// <summary>
        /// Gets selected symbol.
        /// </summary>
        private string SelectedSymbol()
        {
            // Returns null when nothing is selected in the picker; callers treat null and empty
            // alike.
            var company = ctrlTxtSymbolAutoComplete.SelectedCompany;
            if (company == null)
            {
                return null;
            }
            return company.Symbol;
        }

        /// <summary>
        /// Checks if alert condition is valid.
        /// </summary>
        /// <returns></returns>
        public override bool IsValidCondition(out String /*System.String*/ errorMessage)
        {
            errorMessage = String.Empty;
            // A symbol must be chosen before the function parameters are checked at all.
            if (String.IsNullOrEmpty(SelectedSymbol())) // Must equal something.
            {
                errorMessage = TcTextTranslation.ArabizingFormText("GeneralSettings_ValueNotDefinedMS", 55);
                // Focus is moved to the empty picker so the user lands on the field that failed.
                ctrlTxtSymbolAutoComplete.Focus();
                return false;
            }
            // When a symbol is present, the function control decides validity and overwrites
            // errorMessage with its own text.
            return ctrlChartAlertConditionFunction.IsValidFunction(out errorMessage);
        }

        /// <summary>
        /// Sets chart alert condition.
        /// </summary>
        private void SetAlertCondition()
        {
            string symbol = AlertParams.Symbol;
            if (AlertParams.AlertInfo.EquationDescriptionInfo != null)
            {
                // A saved equation's symbol takes precedence over the params symbol; a description
                // of any other type makes this cast throw, and the Load handler logs the
                // exception.
                symbol = ((TechnicalAlertEquation)AlertParams.AlertInfo.EquationDescriptionInfo).Symbol;
            }
            SetSymbol(symbol);

            // The function control restores its own parameters from the same alert info after the
            // symbol is set.
            ctrlChartAlertConditionFunction.SetAlertCondition(AlertParams.AlertInfo);
        }

        /// <summary>
        /// Gets chart alert condition.
        /// </summary>
        public override void GetAlertCondition(clsAlertInfo /*ValdaVex_Properties.clsAlertInfo*/ alertInfo, Boolean /*System.Boolean*/ inEditMode)
        {
            // Always writes exactly one entry, which is null when no symbol is selected.
            alertInfo.Symbols = new[] { SelectedSymbol() };
            var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(alertInfo.Symbols[0]);
            // An unknown symbol returns early, leaving Market and the function fields of alertInfo
            // as they were.
            if (companyInfo == null) return;
            alertInfo.Market = companyInfo.Market.Abrv;
            ctrlChartAlertConditionFunction.GetAlertCondition(alertInfo);
        }

        /// <summary>
        /// Sets chart alert condition symbol.
        /// </summary>
        private void SetSymbol(string symbol)
        {
            // An unknown or missing symbol leaves the picker enabled so the user can choose one.
            Common.Market.CompanyRowInfo CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (CompanyInfo == null)
            {
                ctrlTxtSymbolAutoComplete.Enabled = true;
                return;
            }
            // A known symbol is locked in: the picker shows it and cannot be edited.
            ctrlTxtSymbolAutoComplete.Enabled = false;
            ctrlTxtSymbolAutoComplete.SetSelectedItem(CompanyInfo.Symbol);
            // During the Load-time restore this is suppressed by GetAlertConditionEnabled.
            FireConditionChangedEvent();
        }

        /// <summary>
        /// Handles chart alert condition function size changed event, adjusts layout.
        /// </summary>
        private void ctrlAlertFunction_SizeChanged(object /*System.Object*/ sender, EventArgs eventArgs)
        {
            try
            {
                // Layout updates are suspended while the height is refitted to the function
                // control's new bottom, and the finally block resumes them even if resizing
                // throws.
                DrawingUtils.beginUpdate(this);
                Size = new Size(Width, ctrlChartAlertConditionFunction.Bottom);
            }
            finally
            {
                DrawingUtils.endUpdate(this);
            }
        }

        /// <summary>
        /// Handles chart alert condition function function params changed event.
        /// </summary>
        private void ctrlAlertFunction_FunctionParamsChangedEvent()
        {
            FireConditionChangedEvent();
        }

        /// <summary>
        /// Handles chart auto complete text box control changed event.
        /// </summary>
        private void txtSymbol_ItemSelected(Common.Market.CompanyRowInfo company)
        {
            FireConditionChangedEvent();
        }

        /// <summary>
        /// Fires alert condition changed event.
        /// </summary>
        private void FireConditionChangedEvent()
        {
            try
            {
                // Silent while the restore flag is set or when nobody has subscribed.
                if (!GetAlertConditionEnabled && ConditionChangedEventValue != null)
                {
                    ConditionChangedEventValue();
                }
            }
            catch (Exception exception)
            {
                // Exceptions thrown by subscribers are logged here and do not reach the picker or
                // function control that triggered the change.
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(Boolean /*System.Boolean*/ disposing)
        {
            // Only the designer container is disposed here; the child controls go with the base
            // control's own disposal.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(426, 200);
        }
    }
}
