/*
 * Renders the chart control to bitmaps for export and printing. GetChartBitmapWithTitle draws a
 * header strip with the company name, symbol, interval, last value, change arrow and last trading
 * date, then stacks it above a chart capture. Print and PrintPreview both call SetupPrinting,
 * which creates the dialogs once; they share a single PrintDocument whose page handler scales a
 * chart capture to the page margins. Every chart capture goes through GetChartBitmap, which hides
 * the area toolbars and two global buttons, shows the logo, grabs the image and then puts those
 * settings back. Failures are logged and give placeholder bitmaps, or null for the file writer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using TickerChartLib;
using Common;
using TickerChartLive_Properties;
namespace ChartControl4
{
    public class TickerChartChartControl_Print
    {

        /// <summary>
        /// The four printing components stay null until the first Print or PrintPreview call,
        /// because SetupPrinting creates them together and its null check on printDialog stands for
        /// all four.
        /// </summary>
        System.Windows.Forms.PrintDialog printDialog;
        System.Drawing.Printing.PrintDocument printDocument;
        System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
        System.Windows.Forms.PageSetupDialog pageSetupDialog;
        TickerChartChartControl TickerChartChartControl;
        /// <summary>
        /// Height in pixels of the header strip. It is used both to size the header bitmap and to
        /// fill its background.
        /// </summary>
        public const int CHART_SAVE_IMAGE_TITLE_HEIGHT = 35;
        public TickerChartChartControl_Print(TickerChartChartControl tickerChartChartControl)
        {
            // The constructor only keeps the control; dialogs and bitmaps are created later, on
            // demand.
            TickerChartChartControl = tickerChartChartControl;
        }

        public Bitmap GetChartBitmapWithTitle(string companyName, string companySymbol, string interval, double pChange)
        {
            try
            {
                var changeStr = TickerChartChartControl.TickerChartControl_Data.IDataProvider.ToStringFormattedAccordingToMarket("", pChange) + "";
                // Walks back from the last data index to the newest value that is not NaN. For
                // values [5, 7, NaN, NaN], p starts at 3, stops at 1 and the header shows 7. The
                // loop stops at index 0 even when that value is also NaN.
                var p = TickerChartChartControl.ChartWinControl1.Chart.DataProvider.Count - 1;
                while (p > 0 && double.IsNaN(TickerChartChartControl.ChartWinControl1.Chart.DataProvider[""][p]))
                    p--;
                var lastValue = TickerChartChartControl.TickerChartControl_Data.IDataProvider.ToStringFormattedAccordingToMarket("", TickerChartChartControl.ChartWinControl1.Chart.DataProvider[""][p]);
                var lastDate = Common.ConversionUtils.ToString(Common.ConversionUtils.ParseOADate(TickerChartChartControl.TickerChartControl_Data.DataSourceManager.GetMarketLastTradingDate(companySymbol)), "");
                var title = companyName;
                var sub = " (" + Common.StringSearchUtil.TrimAbbreviation(companySymbol) + ")";
                var intvlStr = interval;
                var lastValueStr = lastValue;
                var changeValueStr = changeStr;
                var lastDateStr = lastDate;
                // The up colour and arrow are the defaults and are replaced only when pChange is
                // negative, so a change of exactly zero is drawn as up.
                System.Drawing.SolidBrush changeDirectionColor = new SolidBrush(ObtaRia.Main.CurrentTheme.ScreenShot_Change_Up_Color);
                System.Drawing.Image changeDirectionImage = ObtaRia.Main.CurrentTheme.ScreenShot_Change_Up;
                if (pChange < 0)
                {
                    changeDirectionImage = ObtaRia.Main.CurrentTheme.ScreenShot_Change_Down;
                    changeDirectionColor = new SolidBrush(ObtaRia.Main.CurrentTheme.ScreenShot_Change_Down_Color);
                }
                var valueFont = new Font("ms sans serif", 8);
                var titleFont = new Font("ms sans serif", 8);
                var width = TickerChartChartControl.ChartWinControl1.Width;
                // The chart capture comes first, so the header width below matches the chart
                // control's width.
                var windowImage = GetChartBitmap(false, true);
                var titleImage = new Bitmap(width, CHART_SAVE_IMAGE_TITLE_HEIGHT);

                var titleGraphic = Graphics.FromImage(titleImage);

                var tstitle = TextUtils.MeasureString(titleGraphic, title, titleFont);
                var tssub = TextUtils.MeasureString(titleGraphic, sub, titleFont);
                var tsintvlStr = TextUtils.MeasureString(titleGraphic, intvlStr, titleFont);
                var tslastValue = TextUtils.MeasureString(titleGraphic, lastValueStr, valueFont);
                var tschangeValue = TextUtils.MeasureString(titleGraphic, changeValueStr, valueFont);
                var tslastDate = TextUtils.MeasureString(titleGraphic, lastDateStr, valueFont);

                // The title is centred around y = 17, about half of the 35-pixel strip. For a text
                // height of 13 this gives 17 - 6.5 = 10.5, and the cast truncates it to 10.
                int top = (int)(17 - tstitle.Height / 2.0F);  // Center label vertically!

                var sf = new StringFormat();
                sf.FormatFlags = StringFormatFlags.DisplayFormatControl;

                var sfr = new StringFormat();
                sfr.FormatFlags = StringFormatFlags.DirectionRightToLeft;

                using (var titleGraphicBrush = new SolidBrush(TickerChartChartControl.ChartControlProperties.Y_Axis_Area_Background))
                    titleGraphic.FillRectangle(titleGraphicBrush, 0, 0, TickerChartChartControl.ChartWinControl1.Width, CHART_SAVE_IMAGE_TITLE_HEIGHT);

                // One rectangle is reused for every label. It starts at x = 10 with a fixed height
                // of 15 and is widened to each label's measured size.
                RectangleF rc = new RectangleF(10, top, tstitle.Width, 15);

                using (SolidBrush brSB = new SolidBrush(TickerChartChartControl.ChartControlProperties.Y_Axis_Area_Foreground))
                {

                    //label1
                    titleGraphic.DrawString(title, titleFont, brSB, rc, sf);
                    // Each step shifts the rectangle right by the current label's width plus a
                    // gap, then resizes it to the next label. The gaps are 3, 10, 10, 5, 5 and 10
                    // pixels, so the labels run left to right without overlapping.
                    rc.Offset(rc.Width + 3, 0);
                    rc.Width = tssub.Width;

                    //label2
                    titleGraphic.DrawString(sub, titleFont, brSB, rc, sf);
                    rc.Offset(rc.Width + 10, 0);
                    rc.Width = tsintvlStr.Width;

                    //Intveral:
                    titleGraphic.DrawString(intvlStr, titleFont, brSB, rc, TickerChartChartControl.RightToLeft == RightToLeft.Yes ? sfr : sf);
                    rc.Offset(rc.Width + 10, 0);
                    rc.Width = tslastValue.Width;

                    //price:
                    using (changeDirectionColor)
                        titleGraphic.DrawString(lastValueStr, valueFont, changeDirectionColor, rc, sf);
                    rc.Offset(rc.Width + 5, 0);
                    rc.Width = changeDirectionImage.Width;
                    // The arrow is drawn at its own width but within the 15-pixel label height, so
                    // any taller part of the image is clipped.
                    titleGraphic.DrawImageUnscaledAndClipped(changeDirectionImage, new Rectangle((int)rc.X, (int)rc.Y, (int)rc.Width, (int)rc.Height));
                    rc.Offset(rc.Width + 5, 0);
                    rc.Width = tschangeValue.Width;
                    titleGraphic.DrawString(changeValueStr, valueFont, brSB, rc, sf);
                    rc.Offset(rc.Width + 10, 0);
                    rc.Width = tslastDate.Width;
                    titleGraphic.DrawString(lastDateStr, valueFont, brSB, rc, sf);
                    titleGraphic.Flush();
                }
                // The header goes on top and the chart below it, in one image.
                return MergeBitmap(titleImage, windowImage);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            // An empty 1x1 bitmap is returned on any failure, so callers must be ready for a
            // blank image and not null.
            return new Bitmap(1, 1);
        }

        /// <summary>
        /// Stacks two bitmaps vertically: the result takes the first image's width and the sum of
        /// both heights, so a wider second image is cut off at the right.
        /// </summary>
        private Bitmap MergeBitmap(Bitmap Pic1, Bitmap pic2)
        {
            try
            {
                var w = Pic1.Width;
                var h = Pic1.Height + pic2.Height;
            
                var mg = new Bitmap(w, h);  // 绘制一张背景图片    
                var g = Graphics.FromImage(mg);
                // A black one-pixel border is drawn first, and both images are then drawn over it.
                g.DrawRectangle(Pens.Black, 0, 0, w - 1, h - 1);

                g.DrawImage(Pic1, 0, 0);
                g.DrawImage(pic2, 0, Pic1.Height);
                g.Dispose();

                // A new Bitmap copy of the composed image is returned.
                return new Bitmap(mg);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return new Bitmap(0, 0);
        }

        // Print Operations
        public void Print()
        {
            try
            {
                // Setup must run before the dialog is shown, because printDialog is null until
                // SetupPrinting creates it.
                SetupPrinting();
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    // Printing starts only when the user confirms the dialog; cancelling does
                    // nothing.
                    printDocument.Print();
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        public void PrintPreview()
        {
            try
            {

                SetupPrinting();
                // The preview renders through the same PrintDocument, so it triggers
                // printDocument_PrintPage just as real printing does.
                printPreviewDialog.ShowDialog();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetupPrinting()
        {
            try
            {
                // The guard makes setup run once per instance. Because of it, the PrintPage
                // handler is attached only once and a page is never drawn twice.
                if (printDialog != null)
                    return;
                printDialog = new PrintDialog();
                printDocument = new System.Drawing.Printing.PrintDocument();
                printPreviewDialog = new PrintPreviewDialog();
                pageSetupDialog = new PageSetupDialog();
                // Pages default to landscape, which suits the wide chart image.
                printDocument.DefaultPageSettings.Landscape = true;
                printDialog.Document = printDocument;
                printDocument.PrintPage += printDocument_PrintPage;
                printPreviewDialog.PrintPreviewControl.AutoSize = false;
                printPreviewDialog.PrintPreviewControl.AutoZoom = false;
                printPreviewDialog.Document = printDocument;
                pageSetupDialog.Document = printDocument;

            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {

                var m = GetBitmap(true);
                // Converts pixels to hundredths of an inch, the units of MarginBounds. For
                // example, 960 pixels at 96 dpi gives 1000.
                var actualWidth = m.Width * 100 / m.HorizontalResolution;
                var actualHeight = m.Height * 100 / m.VerticalResolution;
                // Each axis is scaled down on its own only when it exceeds the margins. With a
                // width of 1000 and a margin width of 900, orth is about 1.11 and the width
                // becomes 900. Images smaller than the margins are never enlarged.
                var orth = actualWidth / e.MarginBounds.Width;
                var orth2 = actualHeight / e.MarginBounds.Height;
                if (orth > 1)
                    actualWidth /= orth;
                if (orth2 > 1)
                    actualHeight /= orth2;
                // The image is placed at (20, 60), which leaves a 60-unit band above it for the
                // company name.
                e.Graphics.DrawImage(m, 20, 60, actualWidth, actualHeight);
                var f = new Font("ms sans serif", 20);
                var ts = e.Graphics.MeasureString(TickerChartChartControl.ChartCompanyName, f);
                // The name is centred over the drawn image width, shifted by the same 20-unit left
                // offset, and its bottom edge sits at y = 60, just above the image.
                e.Graphics.DrawString(TickerChartChartControl.ChartCompanyName, f, Brushes.Red, actualWidth / 2 - ts.Width / 2 + 20, (60 - ts.Height));
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private Bitmap GetBitmap(bool ShowExtra)
        {
            try
            {

                // Sets the chart's ExtraNeedRedraw flag before the capture, so the caller decides
                // whether extras are redrawn.
                TickerChartChartControl.ChartWinControl1.Chart.ExtraNeedRedraw = ShowExtra;
                var bitmap = GetChartBitmap();
                var copy = new Bitmap(bitmap);
                var graph = Graphics.FromImage(copy);
                // The copy is given the resolution of its own Graphics. The page handler divides
                // by this resolution to get physical size.
                copy.SetResolution(graph.DpiX, graph.DpiY);
                graph.DrawImage(bitmap, 0, 0);
                // A black line is drawn across the top row of the copy, along its full width.
                graph.DrawLine(System.Drawing.Pens.Black, 0, 0, copy.Width, 0);
                return copy;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return new Bitmap(0, 0);
        }

        public Bitmap GetChartBitmap(bool ShowStatistic = false, bool ShowExtra = true)
        {
            try
            {
                // The area toolbars and the two global buttons are hidden, and the logo is shown,
                // only for the capture. The chart is flagged for redraw after these changes so the
                // captured image reflects them.
                foreach (FormulaArea ar in TickerChartChartControl.ChartWinControl1.Chart.Areas)
                    ar.AreaToolBarDrawer.Visible = false;
                var showMyDrawingsForMyChart = TickerChartLive_Properties.clsChartGlobaleProperties.ShowMyDrawingsButton;
                var showPublishChartButton = TickerChartLive_Properties.clsChartGlobaleProperties.ShowPublishChartButton;
                TickerChartLive_Properties.clsChartGlobaleProperties.ShowMyDrawingsButton = false;
                TickerChartLive_Properties.clsChartGlobaleProperties.ShowPublishChartButton = false;
                TickerChartChartControl.ShowTickerChartLogo = true;
                TickerChartChartControl.ChartWinControl1.Chart.NeedRedraw = true;
                var m = TickerChartChartControl.ChartWinControl1.GetBitmap(true);
                // After the capture, the toolbars are set from the global ShowAreaToolbar setting
                // rather than from their earlier state. The two buttons get back their saved
                // values, and the logo is turned off.
                foreach (FormulaArea ar in TickerChartChartControl.ChartWinControl1.Chart.Areas)
                    ar.AreaToolBarDrawer.Visible = TickerChartLive_Properties.clsChartGlobaleProperties.ShowAreaToolbar;
                TickerChartLive_Properties.clsChartGlobaleProperties.ShowMyDrawingsButton = showMyDrawingsForMyChart;
                TickerChartLive_Properties.clsChartGlobaleProperties.ShowPublishChartButton = showPublishChartButton;
                TickerChartChartControl.ShowTickerChartLogo = false;
                TickerChartChartControl.ChartWinControl1.NeedRedraw();
                return m;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return new Bitmap(1, 1);
        }

        /// <summary>
        /// Returns the plot area inside the chart: visible left and right Y axes of the main area
        /// are removed from the width, and a 12-pixel top band plus the X axis height of the last
        /// area are removed from the height. For an 800 x 500 chart with a 50-pixel left axis, a
        /// 60-pixel right axis and a 20-pixel X axis, it gives left 50, top 12, width 690 and
        /// height 468.
        /// </summary>
        public RectangleF GetChartNoAxisRect(float xshift = 0, float yshift = 0)
        {
            var left = 0f;
            var width = TickerChartChartControl.ChartWinControl1.Chart.Rect.Width;
            var height = TickerChartChartControl.ChartWinControl1.Chart.Rect.Height - 12f;

            foreach (FormulaAxisY axisy in TickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisYs)
            {
                if (axisy.Visible)
                {
                    if (axisy.AxisPos==AxisPos.Left)
                    {
                        left += axisy.Width;
                        width -= axisy.Width;
                    }
                    else if (axisy.AxisPos==AxisPos.Right)
                    {
                        width -= axisy.Width;
                    }
                }
            }
            height -= TickerChartChartControl.ChartWinControl1.Chart.Areas[TickerChartChartControl.ChartWinControl1.Chart.Areas.Count - 1].AxisX.Height;
            // The shifts move only the origin; width and height stay unchanged.
            return new RectangleF(left + xshift, 12f + yshift, width, height);
        }
        public static string WriteChartImageToDefaultFile(Bitmap m, string symbol)
        {
            try
            {
                string workSpaceDirectoryPath = WorkSpaceUtils.GetCurrentWorkSpaceFolderPath();
                var filepath = workSpaceDirectoryPath + System.IO.Path.DirectorySeparatorChar + FilesPaths.CHART_IMAGE_DEFAULT_PATH;
                // The image folder is created under the current workspace if it does not exist
                // yet.
                if (!System.IO.Directory.Exists(filepath))
                {
                    System.IO.Directory.CreateDirectory(filepath);
                }
                var imageFilePath = filepath + symbol + ".png";
                // If the symbol's file already exists, numbered names are tried in turn
                // (symbol_1.png, symbol_2.png, and so on) until a free one is found, so existing
                // images are not overwritten.
                var i = 1;
                while (System.IO.File.Exists(imageFilePath))
                    imageFilePath = filepath + System.IO.Path.DirectorySeparatorChar + symbol + "_" + (i++) + ".png";
                m.Save(imageFilePath, System.Drawing.Imaging.ImageFormat.Png);
                // On success the saved path is returned; after any logged failure the method
                // returns null.
                return imageFilePath;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return null;
        }
    }
}
