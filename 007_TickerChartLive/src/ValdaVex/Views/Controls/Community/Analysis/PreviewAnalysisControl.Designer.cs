using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    public partial class PreviewAnalysisControl
    {
        #region Members
        private const int _analysisNameMaxHeightPx = 96;
        private const int m_thumbnailHeightPx = 259;

        private int _panelBottomPadding;

        private CustomGroupBox m_grpDrawing;
        private CustomPanel m_ctrlPanelDrawingComments;
        private CustomLinkLabel m_lnkAnalysisTitle;
        private PictureBox m_picThumbnail;
        private PictureBox m_picEmptyThumbnail;
        private PictureBox m_picPlayButton;
        private VerticalThreeDotsControl m_ctrlVerticalTreeDotsDrawing;
        private CustomLinkLabel m_lnkAnalysisSymbol;
        private PictureBox m_picAnalysisAuthorAvatar;
        private CustomLabel m_lblCommentInterval;
        private CustomLinkLabel m_lnkAnalysisAuthor;
        private CustomLabel m_lblPublishedDate;
        private AnalysisSocialCommunicationWaysControl AnalysisSocialCommunicationWaysControl;
        private LabelWithLineHeightControl m_lblDescription;
        #endregion
        private IContainer components;

        #region Public Methods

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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 520);
        }
        #endregion

        private void m_picThumbnail_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            m_picThumbnail.SizeMode = PictureBoxSizeMode.CenterImage;
            m_picThumbnail.Image = DrawingUtils.ScaleImage(m_picThumbnail.Image, m_picThumbnail.Size, m_grpDrawing.BodyBackColor);
            m_picEmptyThumbnail.Visible = false;
        }

        private void m_picAnalysisAuthorAvatar_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            m_picAnalysisAuthorAvatar.SizeMode = PictureBoxSizeMode.CenterImage;
            m_picAnalysisAuthorAvatar.Image = DrawingUtils.ScaleImage(m_picAnalysisAuthorAvatar.Image, m_picAnalysisAuthorAvatar.Size, m_grpDrawing.BodyBackColor);
        }
    }
}
