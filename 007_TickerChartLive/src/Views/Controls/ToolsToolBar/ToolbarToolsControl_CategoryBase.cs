/*
 * Abstract base for a toolbar strip of tool buttons. Subclasses supply a tag, build their buttons
 * and separators in InitDesign and report the strip's height. The constructor fixes the width
 * before InitDesign, so items from InitButton and InitSeperator span the full Width. Buttons made
 * through InitButton show their Text as a hover tooltip and hide it when the mouse leaves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.ToolTips;
using FenvoVo;
using FenvoVo.CustomControls;
using static ObtaRia.Main;
using CustomToolTipBase = FenvoVo.ToolTips.CustomToolTipBase;
using ToolTipService = FenvoVo.ToolTips.ToolTipService;

namespace TickerChartLive.Views.Controls.ToolsToolBar
{
    public abstract partial class ToolbarToolsControl_CategoryBase : UserControl
    {
        private string tagValue;
        private DockStyle parentDockStyleValue;
         
        protected abstract string GetTag();
        protected abstract void InitDesign();
        protected abstract int GetDefaultHeight();

        /// <summary>
        /// Order matters: the dock style and tag are set before InitializeComponent, and the width
        /// is applied before InitDesign so subclass items read the final Width.
        /// </summary>
        public ToolbarToolsControl_CategoryBase(DockStyle dockStyle, int width)
        {
            ParentDockStyle = dockStyle;
            Tag = GetTag();
            InitializeComponent();
            // The height of 100 is temporary; it is replaced by the subclass's default height once
            // the design is built.
            Size = new System.Drawing.Size(width, 100);
            InitDesign();
            DefaultHeight = GetDefaultHeight();
            Size = new Size(Size.Width, DefaultHeight);
        }

        protected FenvoVo.CustomControls.ImagedButton InitButton(System.Drawing.Image image, int top, string tooltipText, FeatureType featureType)
        {
            // Buttons are square, Width by Width, at x = 0; a strip 32 wide at top 40 gives a
            // 32x32 button from y = 40 to 72.
            var btn = new FenvoVo.CustomControls.ImagedButton
            {
                BackColor = System.Drawing.Color.Transparent,

                Text = tooltipText,
                Location = new System.Drawing.Point(0, top),
                BackgroundImage_Idle = image,
                HoverBackColor = CurrentTheme.Toolbar_Item_Mouse_Hover_BackColor,
                HoverBorderColor = CurrentTheme.Toolbar_Item_Mouse_Hover_BorderColor,
                Size = new System.Drawing.Size(Width, Width),
                BackgroundImageLayout = ImageLayout.Center,
                FeatureType = featureType
            };
            btn.MouseEnter += Btn_MouseEnter;
            btn.MouseLeave += Btn_MouseLeave;
            btn.Raduis = 0;

            return btn;
        }

        /// <summary>
        /// The separator is one pixel tall and spans the full strip width at the given top.
        /// </summary>
        protected FenvoVo.CustomControls.CustomHorizentalSeparator InitSeperator(int top)
        {
            var seperator = new FenvoVo.CustomControls.CustomHorizentalSeparator
            {
                Location = new System.Drawing.Point(0, top),
                Size = new System.Drawing.Size(Width, 1)
            };
            return seperator;
        }

        /// <summary>
        /// Hides the text tooltip and restores the default cursor.
        /// </summary>
        private void Btn_MouseLeave(object sender, EventArgs e)
        {
            ToolTipService.Instance.Hide(ToolTipType.TextToolTip);

            Cursor = System.Windows.Forms.Cursors.Default;
            Invalidate();
        }

        private void Btn_MouseEnter(object sender, EventArgs e)
        {
            if (sender == null)
                return;
            // Senders other than ImagedButton are ignored, so no tooltip or hand cursor appears
            // for them.
            if (!(sender is ImagedButton))
                return;

            var button = sender as ImagedButton;
            CustomTextToolTip.Instance.ToolTipText = button.Text;
            CustomTextToolTip.Instance.Alignment = (ParentDockStyle == DockStyle.Left) ? FenvoVo.ToolTips.ToolTipAlignment.LeftOfControl : FenvoVo.ToolTips.ToolTipAlignment.RightOfControl_OrBelow;
            var rec = button.Bounds;
            // The button's Bounds are in this control's coordinates, so they are converted to
            // screen coordinates for the tooltip service.
            ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, RectangleToScreen(rec));

            Cursor = System.Windows.Forms.Cursors.Hand;
            Invalidate();
        }
    }
}
