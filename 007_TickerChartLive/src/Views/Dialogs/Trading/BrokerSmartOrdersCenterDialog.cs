/*
 * Hosts the shared BrokerSmartOrdersCenterScreen.DialogInstance form inside a dialog. The
 * constructor sizes the dialog, embeds that screen as a borderless child filling the client area,
 * copies its caption to the title and sets right-to-left layout when GlobalFlags.IsArabic is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using TickerChartLive.Views.Screens.Trading;

namespace TickerChartLive.Views.Dialogs.Trading
{
    public class BrokerSmartOrdersCenterDialog : CustomDialogBox
    {
        #region Private members

        private IContainer _componentsContainer;

        #endregion

        #region Constructors

        public BrokerSmartOrdersCenterDialog()
        {
            try
            {
                this.InitializeComponent();

                BrokerSmartOrdersCenterScreen screen = BrokerSmartOrdersCenterScreen.DialogInstance;

                // A Form must have TopLevel set to false before it can be added to another
                // control's Controls collection; WinForms throws otherwise.
                screen.TopLevel = false;
                screen.FormBorderStyle = FormBorderStyle.None;
                screen.Visible = true;
                screen.Dock = DockStyle.Fill;

                this.Controls.Add(screen);
                this.TitleText = screen.Text;

                this.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so the dialog can still be shown with
                // whatever was set before the exception.
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Window Events Handlers

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this._componentsContainer != null))
            {
                this._componentsContainer.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        #region Initialization

        private void InitializeComponent()
        {
            this._componentsContainer = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Broker Smart Orders Center Dialog";
            this.Size = this.ClientSize = new System.Drawing.Size(785, 300);
        }

        #endregion

        #endregion
    }
}
