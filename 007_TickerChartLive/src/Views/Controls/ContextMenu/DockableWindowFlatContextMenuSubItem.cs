/*
 * Draws a context-menu item from a WindowTitleInfo instead of plain text and sizes the item from
 * that title's measured width. DrawMenuItem paints the checked and hover backgrounds, then lets
 * the title draw itself inside a rectangle inset by the content padding. The mouse handlers ask
 * the title to show its annotation tooltip while the pointer moves and hide it when the pointer
 * leaves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.Menu.ContextMenu;
using ObtaRia;
using TickerChartLive.Services.AuthorizedFeatures;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using FenvoVo.Menu;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.ContextMenu
{
    public class DockableWindowFlatContextMenuSubItem : FlatContextMenuSubItem
    {
        #region Fields

        /// <summary>
        /// Draws and measures the item's content and owns the annotation tooltip.
        /// </summary>
        private WindowTitleInfo _curTitleInfo;

        #endregion

        #region Constructors

        //v3.4.002
        public DockableWindowFlatContextMenuSubItem(WindowTitleInfo curTitleInfo)
        {
            _curTitleInfo = curTitleInfo;

            //v3.4.002
            MouseMove += DockableWindowFlatContextMenuSubItem_MouseMove;
            MouseLeave += DockableWindowFlatContextMenuSubItem_MouseLeave;
        }

        #endregion

        #region Methods

        public override void DrawMenuItem(Graphics g, Rectangle ClientRect,
                                               bool isMouseHover, bool isRightToLeft,
                                               bool alwaysRenderTextLeftToRight,
                                               Color backColor1, Color backColor2, Color borderColor,
                                               Color arrowColor)
        {
            try
            {
                Rectangle itemRect = ClientRect;

                // In right-to-left layout the inset goes the other way, so the text moves left
                // instead of right.
                if (isRightToLeft)
                    itemRect.X -= ContentPadding.Left;
                else
                    itemRect.X += ContentPadding.Left;

                // The checked and hover backgrounds are drawn one after the other, so a checked
                // item under the mouse gets the hover layer painted over it.
                if (this.Checked)
                {
                    g.DrawGradientColoredHover(ClientRect, SelectedBackgroundColor, SelectedBackgroundColor, SelectedBorderColor, 5,
                        SelectionPadding.Left, SelectionPadding.Right, SelectionPadding.Top,
                        SelectionPadding.Bottom);
                }

                if (base.IsMouseHover)
                {
                    g.DrawGradientColoredHover(ClientRect, MouseHoverBackColor1, MouseHoverBackColor2, MouseHoverBorderColor, 5,
                        SelectionPadding.Left, SelectionPadding.Right, SelectionPadding.Top,
                        SelectionPadding.Bottom);
                }

                // NoWrap is always set; DirectionRightToLeft is added only when the layout is
                // right-to-left and alwaysRenderTextLeftToRight is false.
                StringFormat sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GeneralDefault,
                                                              StringAlignment.Center,
                                                              StringAlignment.Center,
                                                              ((!isRightToLeft) ? StringFormatFlags.NoWrap : (alwaysRenderTextLeftToRight) ? StringFormatFlags.NoWrap : StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft));

                _curTitleInfo.Draw(g, itemRect, ForeColor, TextFont.Font, sf);
            }
            catch (Exception generalException)
            {
                // A drawing exception is logged rather than rethrown.
                ServerLogger.Instance.LogError(generalException);
            }
        }

        /// <summary>
        /// Width is the title's measured width plus both content paddings and both selection
        /// paddings, and the height is fixed; for example, a title 100 wide with content padding
        /// 5/5 and selection padding 2/2 gives 114 by 30.
        /// </summary>
        public override Size CalculateSize(Graphics g)
        {
            Size titleSize = _curTitleInfo.GetTotalSize(g, TextFont.Font);
            int desiredHeight = 30;

            return new Size(titleSize.Width + ContentPadding.Left + ContentPadding.Right + SelectionPadding.Right + SelectionPadding.Left, desiredHeight);
        }
        #endregion

        #region Event Handler

        //v3.4.002
        private void DockableWindowFlatContextMenuSubItem_MouseMove(object sender, MouseEventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

            // Example: bounds at Y 60 with height 30 give a rectangle starting at Y 45, half a row
            // above the item.
            Rectangle desRect = new Rectangle(menuItem.Bounds.X, menuItem.Bounds.Y - menuItem.Bounds.Height / 2, menuItem.Bounds.Width, menuItem.Bounds.Height);

            _curTitleInfo.ShowAnnotationToolTipIfNeededRelativeToASpecificRect(this.ItemParent, desRect, e);
        }

        //v3.4.002
        private void DockableWindowFlatContextMenuSubItem_MouseLeave(object sender, EventArgs e)
        {
            // Hides the tooltip as soon as the pointer leaves, so it doesn't stay up after the
            // mouse is gone.
            _curTitleInfo.HideAnnotationToolTip();
        }

        #endregion

    }
}
