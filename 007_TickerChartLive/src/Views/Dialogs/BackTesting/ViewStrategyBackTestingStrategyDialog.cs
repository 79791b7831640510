/*
 * Shows one stored back-testing strategy in a read-only dialog. The constructor builds the form
 * and its embedded strategy control, then hides or locks the editing parts and mirrors the layout
 * for Arabic. The caller sets StrategyId before the form loads. The Load handler fetches that
 * strategy and its title from the shared back-testing operation instance and fills in the name,
 * the entry and exit formulas and the stop options. Each step catches its own exceptions and sends
 * them to the server logger, so a failure leaves the dialog partly filled rather than throwing.
 */
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using System;
using System.Windows.Forms;

using ServerLogger = Common.ServerLogger.ServerLogger;
using static TickerChartLive.Services.TextTranslation.TcTextTranslation;
using FenvoVo.TickerChartTextBox;
using TickerChartDocking.Docking;
using ObtaRia;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Views.Controls.BackTesting;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    public partial class ViewStrategyBackTestingStrategyDialog : CustomDialogBox
    {
        private string strategyId;
        /// <summary>
        /// Can only be set from outside. The Load handler reads it, so it has to be set before the
        /// dialog is shown; a null or unknown id is passed on to GetStrategy as it is.
        /// </summary>
        public string StrategyId
        {
            private get
            {
                return strategyId;
            }
            set
            {
                strategyId = value;
            }
        }
        public ViewStrategyBackTestingStrategyDialog()
        {
            bw.ajz.adtl();
            try
            {
                base.AutoScaleMode = AutoScaleMode.None;
                // InitializeComponent wires the Load handler and sets the client size.
                // InitDesigner then creates closeButton and strategyInfoControl, which every later
                // setup step uses, so this order has to stay.
                this.InitializeComponent();
                InitDesigner();
                base.IsResizable = false;
                base.ShowMaxButton = false;
                base.ShowMinButton = false;
                // Direction is set before UpdateLayout, and both read GlobalFlags.IsArabic, so
                // right-to-left text and mirrored positions are applied together.
                this.SetControlsDirection();
                this.SetControlsText();
                this.SetControlProperties();
                this.UpdateLayout();

            }
            catch (Exception exception_)
            {
                // A failure here is only logged. The dialog is still returned and may be missing
                // the setup steps that come after the one that failed.
                ServerLogger.Instance.LogError(exception_);
            }
        }
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }

            }
            catch (Exception exception_)
            {
                ServerLogger.Instance.LogError(exception_);
            }
        }

        private void SetControlsText()
        {
            try
            {
                // The title and button text come from the translation lookup, so they follow the
                // current language instead of any text set in the designer.
                TitleText = ArabizingFormText(bv.ajj.tE1kD1vbB(896650702 ^ 896605744), 4);
                closeButton.Text = ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -805103260), 3);
            }
            catch (Exception exception_)
            {
                ServerLogger.Instance.LogError(exception_);
            }
        }

        private void SetControlProperties()
        {
            try
            {
                // Only the name is locked here. The rest of the shared strategy control's editing
                // surface is hidden or locked below, which turns it into a viewer.
                strategyInfoControl.txtName.Readonly = true;
                strategyInfoControl.lblName.MarkAsDisabled = true;

                // The interval, operation settings and test buttons are hidden. The Load handler
                // still sets a selection on the interval combo, but it is not shown.
                strategyInfoControl.cmbTimeIntervals.Visible = false;
                strategyInfoControl.lblTimeInterval.Visible = false;
                strategyInfoControl.grpOperationSettings.Visible = false;
                strategyInfoControl.btnEnteringTest.Visible = false;
                strategyInfoControl.btnExitingTest.Visible = false;

                // The formula boxes stay enabled but read-only, so their text can't be edited, yet
                // the boxes are not disabled.
                strategyInfoControl.tbxEnteringStrategy.Enabled = true;
                strategyInfoControl.tbxEnteringStrategy.ReadOnly = true;
                strategyInfoControl.tbxExitingStrategy.Enabled = true;
                strategyInfoControl.tbxExitingStrategy.ReadOnly = true;

                // The value 428 keeps the top group inside the 432-pixel-high control that
                // InitDesigner sizes.
                strategyInfoControl.grpTop.Height = 428;

            }
            catch (Exception exception_)
            {
                ServerLogger.Instance.LogError(exception_);
            }
        }

        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    // Mirrors the x coordinate: new x = Width - control width - old x. With a
                    // width of 681, the info control at x 11 and width 659 stays at 11. The close
                    // button at x 595 and width 75 moves to 11, on the left side.
                    this.strategyInfoControl.Location = new System.Drawing.Point(base.Width - this.strategyInfoControl.Size.Width - this.strategyInfoControl.Location.X, this.strategyInfoControl.Location.Y);

                    this.closeButton.Location = new System.Drawing.Point(base.Width - this.closeButton.Size.Width - this.closeButton.Location.X, this.closeButton.Location.Y);
                }
            }
            catch (Exception exception_)
            {
                ServerLogger.Instance.LogError(exception_);
            }
        }

        public void frm_ViewStrategyBackTesting_Strategy_Load(object sender, EventArgs e)
        {
            try
            {
                // Drawing is suspended while the fields are filled. The matching endUpdate sits in
                // finally, so it runs even when loading throws.
                Common.DrawingUtils.beginUpdate(this);
                // Both lookups use the same StrategyId, so the title is set even when the strategy
                // itself comes back null.
                cls_BackTesting_Info strategy = cls_StrategyBackTesting_Operation.Instance.GetStrategy(StrategyId);
                
                strategyInfoControl.txtName.Text = cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(StrategyId);

                // Defaults are set first: all four stop options unchecked with a value of 1, and
                // both formulas empty. A null strategy, or one without stops, shows these values.
                this.strategyInfoControl.chkProfit.Checked = false;
                this.strategyInfoControl.chkLose.Checked = false;
                this.strategyInfoControl.chkTrailing.Checked = false;
                this.strategyInfoControl.chkTradingBars.Checked = false;
                this.strategyInfoControl.txtProfit.NumValue = decimal.One;
                this.strategyInfoControl.txtLose.NumValue = decimal.One;
                this.strategyInfoControl.txtTrailing.NumValue = decimal.One;
                this.strategyInfoControl.txtTradingBars.NumValue = decimal.One;

                this.strategyInfoControl.tbxEnteringStrategy.FormulaText = "";
                this.strategyInfoControl.tbxEnteringStrategy.Tag = null;

                this.strategyInfoControl.tbxExitingStrategy.FormulaText = "";
                this.strategyInfoControl.tbxExitingStrategy.Tag = null;


                if (strategy != null)
                {
                    // An interval that matches neither string leaves the combo's selection
                    // unchanged.
                    string text = strategy.DataInterval;
                    if (text == bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494337899))
                    {
                        this.strategyInfoControl.cmbTimeIntervals.SelectedIndex = 0;
                    }
                    else if (text == bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -58972512))
                    {
                        this.strategyInfoControl.cmbTimeIntervals.SelectedIndex = 1;
                    }
                    // The visible text uses the description when there is one, while the Tag
                    // always holds the raw equation. For example, with an empty description and a
                    // set equation, both the text and the Tag hold the equation.
                    this.strategyInfoControl.tbxEnteringStrategy.FormulaText = (string.IsNullOrEmpty(strategy.InEquationDescription) ? strategy.InEquation : strategy.InEquationDescription);
                    this.strategyInfoControl.tbxEnteringStrategy.Tag = strategy.InEquation;

                    this.strategyInfoControl.tbxExitingStrategy.FormulaText = (string.IsNullOrEmpty(strategy.OutEquationDescription) ? strategy.OutEquation : strategy.OutEquationDescription);
                    this.strategyInfoControl.tbxExitingStrategy.Tag = strategy.OutEquation;

                    // A null Stops list throws here and is logged by the catch. An empty list
                    // skips the loop.
                    if (strategy.Stops.Count >= 1)
                    {
                        using (System.Collections.Generic.List<cls_StrategyBackTesting_Stop>.Enumerator enumerator = strategy.Stops.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                cls_StrategyBackTesting_Stop cls_BackTesting_Exit = enumerator.Current;

                                // Each recognized stop type checks one of the four options,
                                // enables its number box and converts stop_value to a decimal.
                                // Other types are ignored, and a later stop of the same type
                                // overwrites the earlier value.
                                switch (cls_BackTesting_Exit.stop_type)
                                {
                                    case BackTesting_ExitSettings._5pStopLoss:
                                        this.strategyInfoControl.chkProfit.Checked = true;
                                        this.strategyInfoControl.txtProfit.Enabled = true;
                                        this.strategyInfoControl.txtProfit.NumValue = Common.ConversionUtils.ToDecimal(cls_BackTesting_Exit.stop_value);
                                        break;
                                    case BackTesting_ExitSettings._5pProfitTarget:
                                        this.strategyInfoControl.chkLose.Checked = true;
                                        this.strategyInfoControl.txtLose.Enabled = true;
                                        this.strategyInfoControl.txtLose.NumValue = Common.ConversionUtils.ToDecimal(cls_BackTesting_Exit.stop_value);
                                        break;
                                    case BackTesting_ExitSettings.OneStopLoss:
                                        this.strategyInfoControl.chkTrailing.Checked = true;
                                        this.strategyInfoControl.txtTrailing.Enabled = true;
                                        this.strategyInfoControl.txtTrailing.NumValue = Common.ConversionUtils.ToDecimal(cls_BackTesting_Exit.stop_value);
                                        break;
                                    case BackTesting_ExitSettings.OneProfitTarget:
                                        this.strategyInfoControl.chkTradingBars.Checked = true;
                                        this.strategyInfoControl.txtTradingBars.Enabled = true;
                                        this.strategyInfoControl.txtTradingBars.NumValue = Common.ConversionUtils.ToDecimal(cls_BackTesting_Exit.stop_value);
                                        break;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception exception_)
            {
                ServerLogger.Instance.LogError(exception_);
            }
            finally
            {
                Common.DrawingUtils.endUpdate(this);
            }
        }
    }
}
