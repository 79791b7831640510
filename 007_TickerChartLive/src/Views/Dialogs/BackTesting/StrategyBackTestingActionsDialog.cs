/*
 * Shows a list of strategy back-testing actions in a dialog by embedding a back-testing actions
 * screen form inside it. The constructor first sizes the dialog, then docks the screen to fill it,
 * takes its caption as the dialog title, sets right-to-left layout from the Arabic flag, and
 * finally passes the actions in. Exceptions during setup are logged and not rethrown, so
 * construction still returns a dialog.
 */
using System;
using Common;
using Common.ServerLogger;
using System.Windows.Forms;
using System.Collections.Generic;
using TickerChartLive.Views.Screens.StrategyBackTesting;
using TickerChartLive.Services.BackTesting;
using TickerChartLib.TickerForm;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    public class StrategyBackTestingActionsDialog : FenvoVo.CustomControls.CustomDialogBox
    {
        private System.ComponentModel.IContainer components;
        //------------------------------------------------------
        public StrategyBackTestingActionsDialog(List<cls_StrategyAction_Info> listActions)
        {
            try
            {
                InitializeComponent();

                StrategyBackTestingActionsScreen StrategyBackTestingActionsScreen = new StrategyBackTestingActionsScreen();
                // A Form must have TopLevel set to false before it can be added to another
                // control's Controls collection, or WinForms throws.
                StrategyBackTestingActionsScreen.TopLevel = false;
                StrategyBackTestingActionsScreen.FormBorderStyle = FormBorderStyle.None;
                StrategyBackTestingActionsScreen.Visible = true;
                StrategyBackTestingActionsScreen.Dock = DockStyle.Fill;
                this.Controls.Add(StrategyBackTestingActionsScreen);
                this.TitleText = StrategyBackTestingActionsScreen.Text;
                this.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
                // Actions are handed over only after the screen is attached and the layout
                // direction is set.
                StrategyBackTestingActionsScreen.SetActions(listActions);
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }
        //------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // The components container is null only if InitializeComponent did not get as far as
            // creating it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //------------------------------------------------------
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = SharedResources.Constants.SettingsForm_StrategyTestSettings;
            this.Size = new System.Drawing.Size(1050, 450);
        }
        //------------------------------------------------------
    }
}
