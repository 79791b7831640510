using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common;
using FenvoVo.CustomControls.CustomButton;
using TickerChartDocking.Docking;
using TickerChartLive;
using TickerChartLive.Views.Screens.Trading.LorriLix;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Trading.LorriLix
{
    /// <summary>
    /// Hosts a LorriLixBuyAndSellScreen as a child form filling this dialog, and turns the
    /// screen's submit and close events into OK and Cancel dialog results.
    /// </summary>
    public class LorriLixBuyAndSellDialog : Form
    {
        #region Form Buttons Mouse Events
        /// <summary>
        /// Drag state for moving the dialog by the hosted screen's top panel; _X and _Y hold the
        /// cursor's offset from the form's top-left corner, taken on mouse down.
        /// </summary>
        private Boolean _IsDragginForm = false;
        private Int32 _X = 0;
        private Int32 _Y = 0;
        public void pnlCompanyInfo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _IsDragginForm=true;
                // Storing the offset rather than the cursor position keeps the grabbed point under
                // the cursor, e.g. a press at screen X 500 on a form at Left 420 gives _X 80, so a
                // later cursor X of 600 puts Left at 520.
                _X = Cursor.Position.X - Left;
                _Y = Cursor.Position.Y - Top;
            }
        }
        public void pnlCompanyInfo_MouseUp(object sender, MouseEventArgs e)
        {
            // Any button release ends the drag, even though only the left button starts one.
            _IsDragginForm = false;
        }
        public void pnlCompanyInfo_MouseMove(object sender, MouseEventArgs e)
        {
            if (_IsDragginForm)
            {
                // Uses the screen-space cursor position, not e.X/e.Y, because those are relative
                // to the panel, which moves along with the form.
                Top = Cursor.Position.Y - _Y;
                Left = Cursor.Position.X - _X;
            }
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LorriLixBuyAndSellDialog"/> class.
        /// </summary>
        /// <param name="orderInfo">The order info.</param>
        public LorriLixBuyAndSellDialog(LorriLixOrderRequestInfo orderInfo)
        {
            // The properties are read from stored defaults and then adjusted, so the dialog opens
            // with the user's default settings plus this order's portfolio and details.
            var systemProperties = (clsLorriLixBuySellProperties) TickerChartLive_Properties.
                clsPropertiesReadWrite.ReadDefaultProperties(
                    typeof (clsLorriLixBuySellProperties));
            
            systemProperties.ShowAdvancedOptions = true;
            systemProperties.PortfolioId = orderInfo.PortfolioNumber;
            // The screen gets a clone of the order info, so edits made in the dialog do not change
            // the caller's object.
            systemProperties.OrderInfo = (LorriLixOrderRequestInfo) ObjectUtils.CloneObject(orderInfo);

            // This call is required by the designer.
            InitializeComponent();
            
            // The screen is a Form, so TopLevel must be false before it can be added to this
            // dialog's Controls.
            BagItOne = new LorriLixBuyAndSellScreen(orderInfo.PortfolioNumber, true);
            
            
            BagItOne.TopLevel = false;
            BagItOne.FormBorderStyle = FormBorderStyle.None;
            BagItOne.AutoLink = AutoLinkColor.NotLinked;
            BagItOne.AutoLinkButtonVisible = false;
            
            // The expert combo is disabled in this dialog.
            BagItOne.BMExpertCombo .Enabled = false;

            BagItOne.HeightChanged += buyAndSell_HeightChanged;
            BagItOne.CloseRequested += buyAndSell_CloseRequested;
            BagItOne.OrderSubmitted += buyAndSell_OrderSubmitted;
            BagItOne.FormBorderStyle = FormBorderStyle.None;

            // Dragging is wired to the hosted screen's top panel, because the dialog itself has no
            // caption bar once ControlBox is off.
            BagItOne.pnlCompanySymbol.MouseDown+=new MouseEventHandler(pnlCompanyInfo_MouseDown);
            BagItOne.pnlCompanySymbol.MouseUp += new MouseEventHandler(pnlCompanyInfo_MouseUp);
            BagItOne.pnlCompanySymbol.MouseMove+=new MouseEventHandler(pnlCompanyInfo_MouseMove);

            BagItOne.Properties = systemProperties;
            BagItOne.Visible = true;
            BagItOne.Dock =DockStyle.Fill;
            
            Controls.Add(BagItOne);

            // With the control box off and no Text set, FixedSingle shows only a thin border with
            // no title bar.
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterParent;
            RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            
            // BuildUI runs after Properties are set and the screen is added, so the layout uses
            // this order's settings and the final container.
            BagItOne.BuildUI(true);

            // Resize is hooked after BuildUI, so the button placement only runs for size changes
            // made after the screen is built.
            Resize += LorriLixBuyAndSellDialog_Resize;
            FormClosing += OnFormClosing;
        }
        #endregion

        /// <summary>
        /// Called when [form closing].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="formClosingEventArgs">The <see cref="FormClosingEventArgs"/> instance containing the event data.</param>
        private void OnFormClosing(object sender, FormClosingEventArgs formClosingEventArgs)
        {
            // Called on closing rather than on dispose so the hosted screen can release what it
            // holds while the dialog still exists.
            BagItOne.HandleFormDisposed();
        }

        /// <summary>
        /// Handles the Resize event of the LorriLixBuyAndSellDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void LorriLixBuyAndSellDialog_Resize(object sender, EventArgs e)
        {
            // Keeps the inner button container 10 pixels from the right edge, or from the left
            // edge for Arabic (right-to-left) layout, since a fixed Location would not follow a
            // width change.
            if (!GlobalFlags.IsArabic)
                BagItOne.FormCloseBtn.Location = new Point(Width-BagItOne.FormCloseBtn.Size.Width-10, BagItOne.FormCloseBtn.Location.Y);
            else
                BagItOne.FormCloseBtn.Location = new Point(10, BagItOne.FormCloseBtn.Location.Y);
        }

        /// <summary>
        /// Handles the OrderSubmitted event of the buyAndSell control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buyAndSell_OrderSubmitted(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets a ShowDialog caller tell a sent order (OK)
            // from a cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Handles the CloseRequested event of the buyAndSell control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buyAndSell_CloseRequested(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Handles the HeightChanged event of the buyAndSell control.
        /// </summary>
        /// <param name="height">The height.</param>
        private void buyAndSell_HeightChanged(int height)
        {
            // Only the height follows the hosted screen; the width stays as set in
            // InitializeComponent.
            Size = new Size(Width, height);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(350, 500);
            ShowInTaskbar = false;
        }
        #endregion
        private LorriLixBuyAndSellScreen BagItOne;
        private IContainer components;
    }
}
