using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Market;
using Common.ServerLogger;
using FenvoVo.ToolTips;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace FenvoVo.CustomControls.AutoCompleteTextBox
{
    public class AvailableCategoriesControl : UserControl
    {
        public delegate void CategoriesChangedEventHandler();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        public event CategoriesChangedEventHandler CategoriesChanged;

        private Color borderColor;
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        private Color hoverBorderColor;
        public Color HoverBorderColor
        {
            get { return hoverBorderColor; }
            set { hoverBorderColor = value; }
        }

        private Color textColor;
        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }

        private Font textFont;
        public Font TextFont
        {
            get { return textFont; }
            set { textFont = value; }
        }

        private Color arrowColor;
        public Color ArrowColor
        {
            get { return arrowColor; }
            set { arrowColor = value; }
        }

        private int ArrowDivWidth = 20;
        private int ArrowWidth = 12;
        private int ArrowHeight = 9;
        private string arrowText;
        private bool isHover;

        public AvailableCategoriesControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.BackColor = Color.Transparent;

            BorderColor = Color.Transparent;
            HoverBorderColor = Color.Transparent;
            ArrowColor = ObtaRia.Main.CurrentTheme.ComboBoxArrowColor;
            TextColor = ObtaRia.Main.CurrentTheme.ComboBoxTextColor;
            TextFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;

            InitializeComponent();

            List<string> markets = SearchCompanyService.Instance.GetSearchByComapnyInfoToolTipSelectedMarkets();
            List<string> selectedMarkets = markets == null || markets.Count == SearchCompanyService.Instance.GetAllMarkets().Count
                ? SearchCompanyService.Instance.GetAllMarkets().Select(curMarket => curMarket.Abrv).ToList()
                : markets;

            if (markets == null)
            {
                SearchByCompanyAvailableCategoriesToolTip_CategoriesChanged(selectedMarkets);
            }
            else
            {
                UpdateSelectedItem(selectedMarkets);
            }

            this.MouseClick += AvailableCategoriesControl_MouseClick;
            this.MouseEnter += AvailableCategoriesControl_MouseEnter;
            this.MouseLeave += AvailableCategoriesControl_MouseLeave;
            this.Paint += AvailableMarketsControl_Paint;
        }

        private void AvailableCategoriesControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (!ToolTipService.Instance.IsToolTipVisible(ToolTipType.SearchByCompanyAvailableCategoriesToolTip))
            {
                SearchByCompanyAvailableCategoriesToolTip toolTip = SearchByCompanyAvailableCategoriesToolTip.Instance;
                toolTip.CategoriesChanged += SearchByCompanyAvailableCategoriesToolTip_CategoriesChanged;
                ToolTipService.Instance.Show(toolTip, this, RectangleToScreen(new Rectangle(ClientRectangle.X, ClientRectangle.Y + 5, ClientRectangle.Width, ClientRectangle.Height)));
            }
            else
            {
                ToolTipService.Instance.Hide(ToolTipType.SearchByCompanyAvailableCategoriesToolTip);
            }
        }

        private void SearchByCompanyAvailableCategoriesToolTip_CategoriesChanged(List<string> selectedCategories)
        {
            UpdateSelectedItem(selectedCategories);
            SearchCompanyService.Instance.UpdateSearchByComapnyInfoToolTipSelectedMarkets(selectedCategories);

            if (CategoriesChanged != null)
            {
                CategoriesChanged();
            }
        }

        private void UpdateSelectedItem(List<string> selectedCategories)
        {
            if (selectedCategories.Count > 0)
            {
                if (selectedCategories.Count == SearchCompanyService.Instance.GetAllMarkets().Count)
                {
                    arrowText = TcTextTranslation.ArabizingFormText("SearchByCompanyAvailableCategoriesToolTip", 1);
                }
                else if (selectedCategories.Count == 1)
                {
                    arrowText = SearchCompanyService.Instance.GetAllMarkets().Where(curMarketInfo => curMarketInfo.Abrv == selectedCategories[0]).FirstOrDefault().ShortName;
                }
                else // selectedCategories.Count >= 2
                {
                    arrowText = TcTextTranslation.ArabizingFormText("SearchByCompanyAvailableCategoriesToolTip", 2);
                }
            }
            else
            {
                arrowText = TcTextTranslation.ArabizingFormText("SearchByCompanyAvailableCategoriesToolTip", 3);
            }

            Invalidate();
        }
        
        private void AvailableCategoriesControl_MouseEnter(object sender, EventArgs e)
        {
            isHover = true;
            Invalidate();
        }

        private void AvailableCategoriesControl_MouseLeave(object sender, EventArgs e)
        {
            isHover = false;
            Invalidate();
        }

        void AvailableMarketsControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Border
                using (GraphicsPath path = DrawingUtils.RoundedRectangle(
                    new Rectangle(1, 1, Width - 2, Height - 2), 3, 0))
                {
                    Color currentBorderColor = isHover ? HoverBorderColor : BorderColor;
                    using (SolidBrush bkgBrush = new SolidBrush(BackColor))
                    {
                        e.Graphics.FillPath(bkgBrush, path);
                    }
                    using (Pen borderPen = new Pen(currentBorderColor, 1))
                    {
                        e.Graphics.DrawPath(borderPen, path);
                    }
                }

                int textHorOffset = 5;
                Rectangle textBoundary = new Rectangle(textHorOffset, 0, Width - ArrowDivWidth - textHorOffset * 2, Height);
                textBoundary = DrawingUtils.rtl(GlobalFlags.IsArabic, textBoundary, ClientRectangle);

                Rectangle arrowBoundary = new Rectangle(textBoundary.Right, 0, ArrowDivWidth, Height);
                arrowBoundary = DrawingUtils.rtl(GlobalFlags.IsArabic, arrowBoundary, textBoundary);

                // Text
                StringFormat stringFormat =
                    StringFormatUtil.GetStringFormat(
                        StringFormatUtil.StringFormatType.NoFormat,
                        StringAlignment.Near,
                        StringAlignment.Center,
                        (this.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
                            ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap
                            : StringFormatFlags.NoWrap);

                using (SolidBrush textBrush = new SolidBrush(TextColor))
                {
                    TextUtils.DrawString(e.Graphics, arrowText, TextFont, textBrush, textBoundary, stringFormat, false);
                }

                // Arrow
                DrawArrow(e.Graphics, arrowBoundary);

            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }

        private void DrawArrow(Graphics g, Rectangle bound)
        {
            SmoothingMode oldValue = g.SmoothingMode;
            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                int centerX = bound.X + bound.Width / 2 - ArrowWidth / 2;
                int centerY = bound.Y + bound.Height / 2 - ArrowHeight / 2;

                using (SolidBrush arrowBrush = new SolidBrush(ArrowColor))
                {
                    g.FillPolygon(arrowBrush,
                        new PointF[]
                        {
                            new Point(centerX,centerY),
                            new Point(centerX + ArrowWidth, centerY),
                            new Point(centerX + ArrowWidth / 2, centerY + ArrowHeight)
                        });
                }
            }
            finally
            {
                g.SmoothingMode = oldValue;
            }
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Size = new System.Drawing.Size(120, 30);
        }
    }
}
