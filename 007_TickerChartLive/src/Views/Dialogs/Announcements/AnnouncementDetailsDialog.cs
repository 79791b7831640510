/*
 * A resizable dialog that shows HTML content from a link in an embedded viewer, with a Close
 * button below it. The caller sets the link and zoom percentage before the form loads, and the
 * Load handler passes them to the viewer once. The constructor restores the window size from
 * preserved application state, and closing writes it back, so the dialog reopens at its last size.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Common;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.TextTranslation;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;

namespace TickerChartLive.Views.Dialogs.Announcements
{
    public partial class AnnouncementDetailsDialog : FenvoVo.CustomControls.CustomForm
    {
        #region Members

        private HtmlContentViewerControl hContentViewer;

        private CustomButton btnClose;

        /// <summary>
        /// These backing fields are read only in the Load handler, so changes made after the form
        /// has loaded never reach the viewer.
        /// </summary>
        private string hContentLink;
        private int htmlContentZoomPercentage;

        private IContainer components;

        #endregion Members

        #region Properties

        public string HtmlViewerContentLink
        {
            get => hContentLink;
            set => hContentLink = value;
        }

        public int HtmlViewerZoomPercentage
        {
            get => htmlContentZoomPercentage;
            set => htmlContentZoomPercentage = value;
        }

        #endregion Properties

        #region Constructors

        public AnnouncementDetailsDialog()
        {
            InitializeComponent();
            InitDesigner();

            this.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            TitleText = TcTextTranslation.ArabizingFormText("Announcement Details", 2);
           Size preservedSize = ApplicationStateService.Instance.ApplicationProperties.PreservedFormsValues.AnnouncementDetailes.Size;
            // A zero width or height, such as a size that was never saved, keeps the default 892
            // by 308 client size; a saved size below MinimumSize is raised to 200 by 200.
            if (preservedSize.Width != 0 && preservedSize.Height != 0)
            {
                Size = preservedSize;
            }
            Load += AnnouncementDetailsDialog_Load;
            FormClosing += AnnouncementDetailsDialog_FormClosing;
        }

        #endregion Constructors

        #region Private Methods

        private void InitDesigner()
        {
            this.hContentViewer = new HtmlContentViewerControl();
            this.btnClose = new CustomButton();

            // Layout is suspended while the children are placed, and ResumeLayout(false) skips an
            // immediate layout pass.
            this.SuspendLayout();

            // hContentViewer
            this.hContentViewer.Size = new System.Drawing.Size(882, 231);
            this.hContentViewer.Location = new System.Drawing.Point(5, 32);
            // Anchoring to all four sides makes the viewer grow and shrink with the form.
            this.hContentViewer.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;

            // btnClose
            this.btnClose.Location = new System.Drawing.Point(409, 273);
            
            // With x at 409, the centre of the 74-wide button is 446, half the 892 client width.
            this.btnClose.Size = new Size(74, 25);
            this.btnClose.NonResizableFont = true;
            // With only the bottom anchor, the button keeps its gap to the bottom edge and its
            // relative horizontal position.
            this.btnClose.Anchor = AnchorStyles.Bottom;
            this.btnClose.Text = TcTextTranslation.ArabizingFormText("Close", 13);
            this.btnClose.Click += btnClose_Click;

            // AnnouncementDetailsDialog
            this.Controls.Add(this.hContentViewer);
            this.Controls.Add(this.btnClose);
            this.ResumeLayout(false);
        }

        private void AnnouncementDetailsDialog_Load(object sender, EventArgs e)
        {
            // If the caller never set the zoom, 0 is passed.
            hContentViewer.ZoomPercentage = HtmlViewerZoomPercentage;
            hContentViewer.SetHtmlURL(HtmlViewerContentLink);
        }

        private void AnnouncementDetailsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stores the outer Size, which the constructor restores as Size.
            ApplicationStateService.Instance.ApplicationProperties.PreservedFormsValues.AnnouncementDetailes.Size = this.Size;
        }
        #endregion Private Methods

        #region Clean-Up and Initialization

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This runs before InitDesigner and the size restore, so those steps work against these
        /// form defaults.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(892, 308);
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.AutoSize = false;
            this.IsResizable = true;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
        }

        #endregion Clean-Up and Initialization
    }
}
