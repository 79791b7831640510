/*
 * Shows a small themed tooltip with one fixed translated message and a one-pixel border. The
 * single shared instance comes from Instance; the message is set once while the control is built,
 * and CalculateSize then fits the width to that text. It has no data to set and keeps mouse
 * tracking off.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;
using FenvoVo.CustomControls;
using FenvoVo.ToolTips;

namespace TickerChartLive.Views.ToolTips.MarketWatch
{
    public class CompanySupportQuotesOnlyToolTip : CustomToolTipBase
    {
        private static CompanySupportQuotesOnlyToolTip instance;
        private CustomLabel lblMessage;

        public override ToolTipType ToolTipType
        {
            get
            {
                return ToolTipType.CompanySupportQuotesOnly;
            }
        }

        /// <summary>
        /// Creates the tooltip on first use and again after disposal, so callers never receive a
        /// disposed control.
        /// </summary>
        public static CompanySupportQuotesOnlyToolTip Instance
        {
            get
            {
                if ((instance == null) || instance.IsDisposed)
                {
                    instance = new CompanySupportQuotesOnlyToolTip();
                }
                return instance;
            }
        }

        /// <summary>
        /// Private, so the instance comes only through Instance. InitDesigner runs before the
        /// colours are set; its size calculation depends only on the text.
        /// </summary>
        private CompanySupportQuotesOnlyToolTip()
        {
            base.IsSupportMouseTracker = false;
            base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.InitDesigner();
            base.Alignment = ToolTipAlignment.TopLeft;
            this.BackColor = !(Main.CurrentTheme is cls_Theme_Dark) ? Main.CurrentTheme.DockPanel_FloatWindow_InactiveBackColor : Main.CurrentTheme.DockPanel_FloatWindow_ActiveBackColor;
            base.BorderColor = !(Main.CurrentTheme is cls_Theme_Dark) ? Main.CurrentTheme.DockPanel_FloatWindow_InactiveBorderColor : Main.CurrentTheme.DockPanel_FloatWindow_ActiveBorderColor;
            this.Paint += new PaintEventHandler(this.CompanySupportQuotesOnlyToolTip_Paint);
        }

        private void InitDesigner()
        {
            this.lblMessage = new CustomLabel();
            base.SuspendLayout();
            this.lblMessage.BackColor = Color.Transparent;
            this.lblMessage.Location = new Point(10, 9);
            this.lblMessage.TabStop = false;
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            // The message is fixed here and never changed later.
            this.lblMessage.Text = TcTextTranslation.ArabizingFormText(ManagedRuntime.ManagedProject.ToString(new byte[] { 2, 0x11, 15, 0x12, 10, 0x16, 15, 0x19, 6, 0x11, 15, 13, 0x15, 10, 9, 0x12, 13, 15, 0x13, 8, 6, 0x13, 11, 14, 13, 15, 0x15, 8, 6, 0x19, 15, 0x11 }, 14, 20), 130);
            // Must follow the text assignment, because CalculateSize measures the label's
            // PreferredWidth for that text.
            this.CalculateSize();
            base.Controls.Add(this.lblMessage);
            base.ResumeLayout(false);
        }

        public override void HandleToolTipOnShown()
        {
        }

        public override void HandleToolTipBeforeShown()
        {
        }

        /// <summary>
        /// Fits the tooltip to the message: a PreferredWidth of 200 gives a tooltip of 220 by 40
        /// and a label of 200 by 22, which with the label's x of 10 leaves 10 pixels on each side.
        /// The height is fixed, so a longer message widens the tooltip.
        /// </summary>
        private void CalculateSize()
        {
            int margin = 20;
            base.Size = new Size(this.lblMessage.PreferredWidth + margin, 40);
            this.lblMessage.Size = new Size(base.Width - margin, 22);
        }

        private void CompanySupportQuotesOnlyToolTip_Paint(object sender, PaintEventArgs e)
        {
            // Width - 1 and Height - 1 keep the whole border inside the client area.
            using (Pen pen = new Pen(base.BorderColor))
            {
                e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, (base.Width - 1), (base.Height - 1)));
            }
        }
    }
}
