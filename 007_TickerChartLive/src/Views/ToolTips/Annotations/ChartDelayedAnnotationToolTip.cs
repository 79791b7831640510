/*
 * Builds and shows a fixed-layout annotation tooltip made of an icon, a translated title, a note
 * text and a link that runs a shared subscribe handler. DelayedAnnotationToolTipBase creates and
 * themes these controls once in its constructor, mirrors them for Arabic, paints its own
 * background and border, and grows or shrinks whenever the note label changes height.
 * ChartDelayedAnnotationToolTip is a lazily created shared instance. Before each showing, it looks
 * up the company for CompanySymbol and builds its Message from a translated template and the
 * market name.
 */
using System;
using Common;
using Common.Market;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.ToolTips.Annotations
{
    public class ChartDelayedAnnotationToolTip : DelayedCompanyAnnotationToolTip
    {
        /// <summary>
        /// Shared instance handed out by Instance; it is replaced whenever it is null or disposed.
        /// </summary>
        private static ChartDelayedAnnotationToolTip _Instance;

        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.ChartDelayedCompanyToolTip; }
        }

       public static ChartDelayedAnnotationToolTip Instance
       {
           get
           {
               // A disposed control cannot be shown again, so a new tooltip is built in that case;
               // callers should read Instance each time rather than keep a reference.
               if (_Instance == null || _Instance.IsDisposed)
               {
                   _Instance = new ChartDelayedAnnotationToolTip();
               }
               return _Instance;
           }
       }

        public override void HandleToolTipBeforeShown()
        {
            var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
            // With no company info the method returns early, so the singleton keeps whatever
            // Message an earlier showing set.
            if (companyInfo == null)
            {
                return;
            }
            var marketName = companyInfo.Market.Name;
            // For these two market abbreviations the market's own Name is replaced by translated
            // entry 9 before formatting.
            if (companyInfo.Market.Abrv == Constants.TADAWUL_MARKET_NAME || companyInfo.Market.Abrv == Constants.SAMAHB_FUTURE_MARKET_NAME)
            {
                marketName = TcTextTranslation.ArabizingFormText("ChartDelayedAnnotationToolTip", 9);
            }
            // The chosen market name is the single format argument to translated template 10.
            Message = string.Format(TcTextTranslation.ArabizingFormText("ChartDelayedAnnotationToolTip", 10), marketName);
        }        

        public override void HandleToolTipOnShown()
        {

        }
    }

    public abstract class DelayedAnnotationToolTipBase : FenvoVo.ToolTips.CustomToolTipBase
    {
        /// <summary>
        /// Write-only. Setting the note text can change the label's height through
        /// HeightAutoResize, which runs LblDelayeNote_HeightChanged to move the link and resize the
        /// tooltip.
        /// </summary>
        public string Message
        {
            set
            {
                lblDelayedAnnotationNote.LabelText = value;
            }
        }

        private System.Drawing.Image _DelayedAnnotationImg = null;
        private System.Drawing.Color _BackColor;

        private System.Windows.Forms.PictureBox picDelayedAnnotation;
        private FenvoVo.CustomControls.CustomLabel lblDelayedAnnotationTitle;
        private FenvoVo.CustomControls.LabelWithLineHeightControl lblDelayedAnnotationNote;
        private FenvoVo.CustomControls.CustomLinkLabel lblSubscribe;

        /// <summary>
        /// Width is set before InitDesigner because the note label sizes itself from Width - 60
        /// (370 in Arabic, 390 otherwise). UpdateLayout must run after InitDesigner because it
        /// mirrors controls that already exist.
        /// </summary>
        public DelayedAnnotationToolTipBase()
        {
            DoubleBuffered = true;

            Alignment = FenvoVo.ToolTips.ToolTipAlignment.TopRightCorner;
            IsSupportMouseTracker = true;

            BorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
            BackColor = ObtaRia.Main.CurrentTheme.Chart_Properties_Window_Footer_BackColor;
            Size = new System.Drawing.Size(Common.GlobalFlags.IsArabic ? 430 : 450, 140);
            _BackColor = ObtaRia.Main.CurrentTheme.AddNoteBackColor;
            _DelayedAnnotationImg = ObtaRia.Main.CurrentTheme.Delayed_Annotation;
            InitDesigner();
            UpdateLayout();

            Paint += DelayedAnnotationToolTip_Paint;
        }

        private void InitDesigner()
        {
            this.picDelayedAnnotation = new System.Windows.Forms.PictureBox();
            this.lblDelayedAnnotationTitle = new FenvoVo.CustomControls.CustomLabel();
            this.lblDelayedAnnotationNote = new FenvoVo.CustomControls.LabelWithLineHeightControl();
            this.lblSubscribe = new FenvoVo.CustomControls.CustomLinkLabel();

            SuspendLayout();

            picDelayedAnnotation.BackColor = System.Drawing.Color.Transparent;
            picDelayedAnnotation.Location = new System.Drawing.Point(10, 15);
            picDelayedAnnotation.Size = new System.Drawing.Size(27, 27);
            picDelayedAnnotation.Paint += PicDelayedAnnotation_Paint;

            lblDelayedAnnotationTitle.BackColor = System.Drawing.Color.Transparent;
            // The title starts 10 pixels right of the icon: 10 + 27 + 10 = 47.
            lblDelayedAnnotationTitle.Location = new System.Drawing.Point(picDelayedAnnotation.Right + 10, 20);
            lblDelayedAnnotationTitle.Size = new System.Drawing.Size(100, 21);
            lblDelayedAnnotationTitle.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("DelayedAnnotationToolTipBase", 3);
            lblDelayedAnnotationTitle.LabelForeColor = ObtaRia.Main.CurrentTheme.Delayed_Annotation_Title_ForeColor;
            lblDelayedAnnotationTitle.SetFont(ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblDelayedAnnotationTitle.NonResizableFont = true;

            lblDelayedAnnotationNote.BackColor = System.Drawing.Color.Transparent;
            // The note's top is the title's bottom (20 + 21 = 41) plus 10, so 51.
            lblDelayedAnnotationNote.Location = new System.Drawing.Point(lblDelayedAnnotationTitle.Left, lblDelayedAnnotationTitle.Bottom + 10);
            lblDelayedAnnotationNote.LineHeight = 23;
            lblDelayedAnnotationNote.Size = new System.Drawing.Size(Width - 60, 60);
            lblDelayedAnnotationNote.HeightAutoResize = true;
            // The minimum and maximum sizes bound the note's height to 50..80. After a height
            // change, the tooltip's height therefore runs from 51 + 50 + 10 + 21 + 10 = 142 to
            // 172.
            lblDelayedAnnotationNote.MinimumSize = new System.Drawing.Size(Width - 60, 50);
            lblDelayedAnnotationNote.MaximumSize = new System.Drawing.Size(Width - 60, 80);
            lblDelayedAnnotationNote.TextFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            lblDelayedAnnotationNote.TextColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            lblDelayedAnnotationNote.HeightChanged += LblDelayeNote_HeightChanged;

            lblSubscribe.BackColor = System.Drawing.Color.Transparent;
            // The link starts flush under the note with no gap; LblDelayeNote_HeightChanged later
            // places it 10 pixels lower.
            lblSubscribe.Location = new System.Drawing.Point(lblDelayedAnnotationNote.Left, lblDelayedAnnotationNote.Bottom);
            lblSubscribe.Size = new System.Drawing.Size(Common.GlobalFlags.IsArabic ? 150 : 80, 21);
            lblSubscribe.NonResizableFont = true;
            lblSubscribe.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Subscribe", 6);
            lblSubscribe.Click += TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MBI_Subscribe_Activate;

            Controls.Add(picDelayedAnnotation);
            Controls.Add(lblDelayedAnnotationTitle);
            Controls.Add(lblDelayedAnnotationNote);
            Controls.Add(lblSubscribe);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Runs once, from the constructor. Later height changes move controls only vertically, so
        /// the mirrored x positions remain valid.
        /// </summary>
        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }
            RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            foreach (System.Windows.Forms.Control c in Controls)
            {
                // Mirrors each x position inside the tooltip's width. For example, at width 430
                // the icon at left 10 with width 27 moves to 430 - 27 - 10 = 393.
                c.Location = new System.Drawing.Point(Width - c.Width - c.Left, c.Top);
            }
        }

        private void PicDelayedAnnotation_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // The Graphics object belongs to the paint event, so its smoothing mode is saved here
            // and restored in finally.
            var oldSmoothingMode = e.Graphics.SmoothingMode;
            try
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                using (var gp = Common.DrawingUtils.RoundedRectangle(e.ClipRectangle, 5, 2))
                using (var brush = new System.Drawing.SolidBrush(_BackColor))
                {
                    e.Graphics.FillPath(brush, gp);
                }
                // Centres the image in the clip rectangle and shifts it by 1 pixel. For example, a
                // 27-pixel clip with a 15-pixel image gives x = 0 + (13 - 7) + 1 = 7.
                var r = new System.Drawing.Rectangle(e.ClipRectangle.X + (e.ClipRectangle.Width / 2 - _DelayedAnnotationImg.Width / 2) + 1,
                    e.ClipRectangle.Top + (e.ClipRectangle.Height / 2 - _DelayedAnnotationImg.Height / 2) + 1, _DelayedAnnotationImg.Width, _DelayedAnnotationImg.Height);
                e.Graphics.DrawImageUnscaledAndClipped(_DelayedAnnotationImg, r);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                e.Graphics.SmoothingMode = oldSmoothingMode;
            }
        }

        private void DelayedAnnotationToolTip_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                using (var brush = new System.Drawing.SolidBrush(BackColor))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
                // The rectangle is shrunk by 1 because GDI+ DrawRectangle covers width + 1 pixels;
                // without this the right and bottom border lines would fall outside the client
                // area.
                var rectangle = new System.Drawing.Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1);                
                using (System.Drawing.Pen p = new System.Drawing.Pen(BorderColor))
                {
                    e.Graphics.DrawRectangle(p, rectangle);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }        

        private void LblDelayeNote_HeightChanged()
        {
            // Keeps a 10-pixel gap under the note and a 10-pixel margin under the link. With a
            // 60-pixel note: 51 + 60 + 10 = 121, the link's bottom is 142, and the height becomes
            // 152.
            lblSubscribe.Top = lblDelayedAnnotationNote.Top + lblDelayedAnnotationNote.Height + 10;
            Height = lblSubscribe.Bottom + 10;
            Invalidate();
        }
    }
}
