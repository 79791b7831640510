/*
 * Lists the built-in back-testing strategies and shows the chosen one's settings read-only, so the
 * user can pick one to copy. On Load, LoadBackTestingStrategies fills the list with one entry per
 * base strategy. Picking an entry fires LstTechnicalStrategyItemSelected, which looks the strategy
 * up by the item's Tag and copies it into the embedded settings control. Close reads the selected
 * strategy again, gives it a new name, stores it in StrategyInfo and ends with DialogResult.OK.
 * The caller reads StrategyInfo after that.
 */
namespace TickerChartLive.Views.Dialogs.BackTesting
{
    public class BuiltInStrategyBackTestingStrategiesDialog : FenvoVo.CustomControls.CustomDialogBox
    {
        /// <summary>
        /// Stays null until btnClose_Click stores a strategy, so callers should read StrategyInfo
        /// only after the dialog returns OK.
        /// </summary>
        private TickerChartLive.Services.BackTesting.cls_BackTesting_Info _strategyInfo;
        internal FenvoVo.CustomControls.CustomLabel lblStrategy;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnClose;
        internal FenvoVo.CustomControls.CustomListBox lstTechnicalStrategy;
        internal TickerChartLive.Views.Controls.BackTesting.BackTestingStrategyInfoControl TechnicalStrategySettingsControl1;
        private System.ComponentModel.IContainer components;
        public TickerChartLive.Services.BackTesting.cls_BackTesting_Info StrategyInfo
        {
            get
            {
                return _strategyInfo;
            }

            private set
            {
                _strategyInfo = value;
            }
        }

        /// <summary>
        /// The order matters: InitDesigner creates the child controls that SetControlsText,
        /// SetControlProperties and UpdateLayout use. UpdateLayout runs last so it mirrors the
        /// final positions against the form width set in InitializeComponent. One catch covers
        /// every step, so a failure is logged and the rest of the setup is skipped.
        /// </summary>
        public BuiltInStrategyBackTestingStrategiesDialog()
        {
            bw.ajz.adtl();
            try
            {
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
                InitializeComponent();
                InitDesigner();
                this.IsResizable = false;
                this.ShowMaxButton = false;
                this.ShowMinButton = false;
                SetControlsDirection();
                SetControlsText();
                SetControlProperties();
                UpdateLayout();
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Builds the child controls in code. The list's ItemSelected and the button's Click are
        /// wired here, so the dialog reacts to selection and closing only after this method has
        /// run.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                this.lblStrategy = new FenvoVo.CustomControls.CustomLabel();
                this.lstTechnicalStrategy = new FenvoVo.CustomControls.CustomListBox();
                this.lstTechnicalStrategy.ItemSelected += new FenvoVo.CustomControls.CustomListBox.ItemActionEventHandler(LstTechnicalStrategyItemSelected);
                this.btnClose = new FenvoVo.CustomControls.CustomButton.CustomButton();
                this.btnClose.Click += new System.EventHandler(btnClose_Click);
                this.TechnicalStrategySettingsControl1 = new TickerChartLive.Views.Controls.BackTesting.BackTestingStrategyInfoControl();
                this.SuspendLayout();

                // lblStrategy
                this.lblStrategy.AutoSize = true;
                this.lblStrategy.BackColor = System.Drawing.Color.Transparent;
                this.lblStrategy.Location = new System.Drawing.Point(18, 36);
                this.lblStrategy.Name = bv.ajj.tE1kD1vbB(112865589 << 1 ^ 225751474);
                this.lblStrategy.Size = new System.Drawing.Size(200, 18);
                this.lblStrategy.TabStop = false;
                this.lblStrategy.NonResizableFont = true;

                // btnClose
                this.btnClose.Location = new System.Drawing.Point(883, 486);
                this.btnClose.Name = bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 303837022);
                this.btnClose.Size = new System.Drawing.Size(75, 22);
                this.btnClose.TabIndex = 4;
                this.btnClose.NonResizableFont = true;

                // lstTechnicalStrategy
                this.lstTechnicalStrategy.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
                this.lstTechnicalStrategy.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.lstTechnicalStrategy.ItemWidth = 0;
                this.lstTechnicalStrategy.Location = new System.Drawing.Point(18, 62);
                this.lstTechnicalStrategy.MultiSelect = false;
                this.lstTechnicalStrategy.Name = bv.ajj.tE1kD1vbB(784771252 ^ 784754482);
                this.lstTechnicalStrategy.Padding = new System.Windows.Forms.Padding(4);
                this.lstTechnicalStrategy.SelectedIndex = -1;
                this.lstTechnicalStrategy.SelectedItem = null;
                this.lstTechnicalStrategy.ShowTick = false;
                this.lstTechnicalStrategy.ShowVerticalScroll = true;
                this.lstTechnicalStrategy.Size = new System.Drawing.Size(280, 406);
                this.lstTechnicalStrategy.TabIndex = 2;
                this.lstTechnicalStrategy.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly;
                this.lstTechnicalStrategy.TickImage = null;
                this.lstTechnicalStrategy.NonResizableFont = true;
                // With no Left anchor, the list keeps its width and stays a fixed distance from
                // the right edge if the form size changes.
                this.lstTechnicalStrategy.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;

                // TechnicalStrategySettingsControl1
                this.TechnicalStrategySettingsControl1.Location = new System.Drawing.Point(303, 39);
                this.TechnicalStrategySettingsControl1.Name = bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -58935744);
                this.TechnicalStrategySettingsControl1.TabIndex = 3;
                this.TechnicalStrategySettingsControl1.TabStop = false;
                this.TechnicalStrategySettingsControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                this.TechnicalStrategySettingsControl1.Size = new System.Drawing.Size(659, 432);

                this.Controls.Add(this.lstTechnicalStrategy);
                this.Controls.Add(this.TechnicalStrategySettingsControl1);
                this.Controls.Add(this.lblStrategy);
                this.Controls.Add(this.btnClose);
                this.ResumeLayout(false);
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Only sets the form-level direction; positions are mirrored separately in UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                    this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsText()
        {
            try
            {
                this.TitleText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1753100291 ^ -1753146365), 0);
                this.lblStrategy.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1522168350 ^ -1522180580), 1);
                this.btnClose.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1658829411 ^ -1658808733), 3);
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Makes the shared strategy-info control a viewer. The name and both formula boxes can be
        /// read but not edited, and the interval picker, operation settings and test buttons are
        /// hidden. The formula boxes stay Enabled but ReadOnly, so their text is still shown
        /// normally.
        /// </summary>
        private void SetControlProperties()
        {
            try
            {
                this.TechnicalStrategySettingsControl1.txtName.Readonly = true;
                this.TechnicalStrategySettingsControl1.lblName.MarkAsDisabled = true;
                this.TechnicalStrategySettingsControl1.cmbTimeIntervals.Visible = false;
                this.TechnicalStrategySettingsControl1.lblTimeInterval.Visible = false;
                this.TechnicalStrategySettingsControl1.grpOperationSettings.Visible = false;
                this.TechnicalStrategySettingsControl1.btnEnteringTest.Visible = false;
                this.TechnicalStrategySettingsControl1.btnExitingTest.Visible = false;
                this.TechnicalStrategySettingsControl1.tbxEnteringStrategy.Enabled = true;
                this.TechnicalStrategySettingsControl1.tbxEnteringStrategy.ReadOnly = true;
                this.TechnicalStrategySettingsControl1.tbxExitingStrategy.Enabled = true;
                this.TechnicalStrategySettingsControl1.tbxExitingStrategy.ReadOnly = true;
                // With the operation settings group hidden, the top group is stretched to 428,
                // near the control's own height of 432.
                this.TechnicalStrategySettingsControl1.grpTop.Height = 428;
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// In Arabic mode, each control is mirrored horizontally with X' = Width - controlWidth -
        /// X. For a form 1000 wide, the 280-wide list at X 18 moves to 1000 - 280 - 18 = 702, so
        /// its gap now sits on the right.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    this.lstTechnicalStrategy.Location = new System.Drawing.Point(base.Width - this.lstTechnicalStrategy.Size.Width - this.lstTechnicalStrategy.Location.X, this.lstTechnicalStrategy.Location.Y);
                    this.lblStrategy.Location = new System.Drawing.Point(base.Width - this.lblStrategy.Size.Width - this.lblStrategy.Location.X, this.lblStrategy.Location.Y);
                    this.TechnicalStrategySettingsControl1.Location = new System.Drawing.Point(base.Width - this.TechnicalStrategySettingsControl1.Size.Width - this.TechnicalStrategySettingsControl1.Location.X, this.TechnicalStrategySettingsControl1.Location.Y);
                    this.btnClose.Location = new System.Drawing.Point(base.Width - this.btnClose.Size.Width - this.btnClose.Location.X, this.btnClose.Location.Y);
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs once when the form loads. It fills the list first, because the button state below
        /// depends on the item count.
        /// </summary>
        public void frm_BuiltInStrategyBackTesting_Strategies_Load(object sender, System.EventArgs e)
        {
            LoadBackTestingStrategies();
            // With no built-in strategies there is nothing to copy, so Close stays disabled.
            btnClose.Enabled = lstTechnicalStrategy.Items.Count > 0;
        }

        /// <summary>
        /// Refreshes the settings panel for the newly selected item. The panel is cleared first, so
        /// a strategy that can't be found leaves it blank instead of showing the previous
        /// selection's values.
        /// </summary>
        private void LstTechnicalStrategyItemSelected(object sender, FenvoVo.CustomControls.CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                // Drawing is suspended for the whole refresh. endUpdate sits in finally, so it
                // also runs on the early return below and when an exception is thrown.
                Common.DrawingUtils.beginUpdate(this);
                var strategy = TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.GetStrategy(Common.ConversionUtils.ToString(lstTechnicalStrategy.SelectedItem.Tag));

                // Resets to defaults: every stop checkbox unchecked, each value set to 1, and both
                // formulas empty with no Tag.
                TechnicalStrategySettingsControl1.txtName.Text = lstTechnicalStrategy.SelectedItem.Text;
                TechnicalStrategySettingsControl1.chkProfit.Checked = false;
                TechnicalStrategySettingsControl1.chkLose.Checked = false;
                TechnicalStrategySettingsControl1.chkTrailing.Checked = false;
                TechnicalStrategySettingsControl1.chkTradingBars.Checked = false;
                TechnicalStrategySettingsControl1.txtProfit.NumValue = decimal.One;
                TechnicalStrategySettingsControl1.txtLose.NumValue = decimal.One;
                TechnicalStrategySettingsControl1.txtTrailing.NumValue = decimal.One;
                TechnicalStrategySettingsControl1.txtTradingBars.NumValue = decimal.One;
                TechnicalStrategySettingsControl1.tbxEnteringStrategy.FormulaText = "";
                TechnicalStrategySettingsControl1.tbxEnteringStrategy.Tag = null;
                TechnicalStrategySettingsControl1.tbxExitingStrategy.FormulaText = "";
                TechnicalStrategySettingsControl1.tbxExitingStrategy.Tag = null;

                // An unknown identifier leaves the panel in the cleared state set above.
                if (strategy is null)
                    return;

                // Only two interval texts are matched; any other value leaves the combo's index
                // unchanged. The combo is hidden by SetControlProperties, so this only affects its
                // internal state.
                switch (strategy.DataInterval)
                {
                    case var @case when @case == bv.ajj.tE1kD1vbB(896650702 ^ 896637144):
                        {
                            TechnicalStrategySettingsControl1.cmbTimeIntervals.SelectedIndex = 0;
                            break;
                        }

                    case var case1 when case1 == bv.ajj.tE1kD1vbB(57449470 ^ 57462568):
                        {
                            TechnicalStrategySettingsControl1.cmbTimeIntervals.SelectedIndex = 1;
                            break;
                        }
                }


                // Shows the readable description when there is one, otherwise the raw equation.
                // The Tag always keeps the raw equation, whichever text is shown.
                TechnicalStrategySettingsControl1.tbxEnteringStrategy.FormulaText = !string.IsNullOrEmpty(strategy.InEquationDescription) ? strategy.InEquationDescription : strategy.InEquation;
                TechnicalStrategySettingsControl1.tbxEnteringStrategy.Tag = strategy.InEquation;
                TechnicalStrategySettingsControl1.tbxExitingStrategy.FormulaText = !string.IsNullOrEmpty(strategy.OutEquationDescription) ? strategy.OutEquationDescription : strategy.OutEquation;
                TechnicalStrategySettingsControl1.tbxExitingStrategy.Tag = strategy.OutEquation;
                // Each stop ticks and fills one checkbox/value pair, chosen by its stop_type. If
                // two stops share a type, the later one's value wins. Stop types not listed leave
                // the defaults in place.
                if (strategy.Stops.Count > 0)
                {
                    foreach (var stop in strategy.Stops)
                    {
                        switch (stop.stop_type)
                        {
                            case TickerChartDocking.Docking.BackTesting_ExitSettings.Fixed_percentage:
                                {
                                    TechnicalStrategySettingsControl1.chkProfit.Checked = true;
                                    TechnicalStrategySettingsControl1.txtProfit.Enabled = true;
                                    TechnicalStrategySettingsControl1.txtProfit.NumValue = Common.ConversionUtils.ToDecimal(stop.stop_value);
                                    break;
                                }

                            case TickerChartDocking.Docking.BackTesting_ExitSettings.Trailing_percentage:
                                {
                                    TechnicalStrategySettingsControl1.chkLose.Checked = true;
                                    TechnicalStrategySettingsControl1.txtLose.Enabled = true;
                                    TechnicalStrategySettingsControl1.txtLose.NumValue = Common.ConversionUtils.ToDecimal(stop.stop_value);
                                    break;
                                }

                            case TickerChartDocking.Docking.BackTesting_ExitSettings.Fixed_points:
                                {
                                    TechnicalStrategySettingsControl1.chkTrailing.Checked = true;
                                    TechnicalStrategySettingsControl1.txtTrailing.Enabled = true;
                                    TechnicalStrategySettingsControl1.txtTrailing.NumValue = Common.ConversionUtils.ToDecimal(stop.stop_value);
                                    break;
                                }

                            case TickerChartDocking.Docking.BackTesting_ExitSettings.Trailling_points:
                                {
                                    TechnicalStrategySettingsControl1.chkTradingBars.Checked = true;
                                    TechnicalStrategySettingsControl1.txtTradingBars.Enabled = true;
                                    TechnicalStrategySettingsControl1.txtTradingBars.NumValue = Common.ConversionUtils.ToDecimal(stop.stop_value);
                                    break;
                                }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                Common.DrawingUtils.endUpdate(this);
            }
        }

        /// <summary>
        /// Rebuilds the list from every strategy the service holds, keeping only built-in ones, and
        /// selects the first entry when any exist.
        /// </summary>
        private void LoadBackTestingStrategies()
        {
            try
            {
                lstTechnicalStrategy.SuspendLayout();
                lstTechnicalStrategy.Items.Clear();
                // Used as a set of base ids seen so far; the string values are never read.
                var existingStrategies = new System.Collections.Generic.Dictionary<string, string>();
                foreach (var strategy in TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.GetAllStrategies().Values)
                {
                    if (strategy.StrategyType == TickerChartDocking.Docking.StrategyType.BuiltInStrategy)
                    {
                        // The base id is the identifier up to the first place the data interval
                        // appears. For example, "RSI_Daily" with interval "Daily" gives "RSI_", so
                        // variants of one strategy at other intervals collapse into one entry. If
                        // the interval text is not in the identifier, IndexOf returns -1 and
                        // Substring throws, which ends loading in the catch below.
                        string strategy_id = strategy.Identifier.Substring(0, strategy.Identifier.IndexOf(strategy.DataInterval));
                        if (!existingStrategies.ContainsKey(strategy_id))
                        {
                            existingStrategies.Add(strategy_id, "");
                            // The item shows the service's title for the strategy. The full
                            // identifier goes in the Tag, which the selection handler and Close
                            // later use for lookup.
                            FenvoVo.CustomControls.CustomListBoxItem lsvItem = new FenvoVo.CustomControls.CustomListBoxItem(TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(strategy.Identifier), strategy.Identifier);
                            lstTechnicalStrategy.Items.Add(lsvItem);
                        }
                    }
                }
                // Preselects the first entry so that Close has a selected item to read.
                if (lstTechnicalStrategy.Items.Count > 0)
                {
                    lstTechnicalStrategy.SelectedIndex = 0;
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // In finally, so layout resumes even when loading fails partway.
                lstTechnicalStrategy.ResumeLayout();
            }
        }

        /// <summary>
        /// Fetches the selected strategy again from the service and renames it before returning it.
        /// Only the title for the current UI language (Arabic or the other title) is passed through
        /// CreateNewStrategyName.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With an empty list, the click does nothing and the dialog stays open.
                if (lstTechnicalStrategy.Items.Count >= 1)
                {
                    StrategyInfo = TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.GetStrategy(Common.ConversionUtils.ToString(lstTechnicalStrategy.SelectedItem.Tag));
                    if (Common.GlobalFlags.IsArabic)
                    {
                        StrategyInfo.ArabicTitle = TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.CreateNewStrategyName(StrategyInfo.ArabicTitle);
                    }
                    else
                    {
                        StrategyInfo.Title = TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.CreateNewStrategyName(StrategyInfo.Title);
                    }

                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components is not null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Hooks the Load handler that fills the list. Layout and child controls come from
        /// InitDesigner, not from here.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.Load += new System.EventHandler(frm_BuiltInStrategyBackTesting_Strategies_Load);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(973, 521);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.MinimizeBox = false;
            this.Name = bv.ajj.tE1kD1vbB(-1253007126 ^ -1253018458);
            this.ShowIcon = false;
            this.ResumeLayout(false);
        }
    }
}
