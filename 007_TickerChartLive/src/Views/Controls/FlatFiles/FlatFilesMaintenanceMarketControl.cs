/*
 * Shows one market as a row with its name, its flat-file size and an action link, and reports
 * clicks on that link to subscribers. The constructor stores the market first, then sets the row
 * size, builds and positions the labels, fills their text and, for Arabic, mirrors their
 * positions. A click on the link raises EventActionClicked with the stored MarketRowInfo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Market;
using FenvoVo.CustomControls;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.FlatFiles
{
    public class FlatFilesMaintenanceMarketControl : UserControl
    {
        public delegate void DelegateDownloadClicked(MarketRowInfo marketInfo);

        /// <summary>
        /// Assigned once in the constructor through the private setter and read by SetControlsText
        /// and the click handler.
        /// </summary>
        private MarketRowInfo _marketInfo;
        private CustomLabel lblMarketName;
        private CustomLabel lblSize;
        private CustomLinkLabel lblAction;
        private IContainer components;

        #region Events

        /// <summary>
        /// Null while nobody has subscribed, so the handler checks it before raising.
        /// </summary>
        public event DelegateDownloadClicked EventActionClicked;

        #endregion Events

        #region Properties

        public MarketRowInfo MarketInfo
        {
            get
            {
                return _marketInfo;
            }
            private set
            {
                _marketInfo = value;
            }
        }

        #endregion Properties
         
        public FlatFilesMaintenanceMarketControl(MarketRowInfo marketInfo)
        {
            // Must come before SetControlsText, which reads Name, FlatFilesDetails.Size and Abrv
            // from this object.
            MarketInfo = marketInfo;

            // InitializeComponent sets the 515-pixel width that UpdateLayout mirrors against, and
            // InitDesign creates the labels that SetControlsText fills, so this order is required.
            InitializeComponent();
            InitDesign();
            SetControlsText();
            UpdateLayout();
        }

        /// <summary>
        /// Init initial designer
        /// </summary>
        private void InitDesign()
        {
            lblMarketName = new CustomLabel();
            lblSize = new CustomLabel();
            lblAction = new CustomLinkLabel();

            lblAction.LinkClicked += LblActionOnLinkClicked;

            // Layout is suspended so that adding and positioning the three labels triggers one
            // layout pass at ResumeLayout.
            SuspendLayout();

            lblMarketName.BackColor = Color.Transparent;
            lblMarketName.Location = new Point(5, 1);
            lblMarketName.Size = new Size(250, 18);
            lblMarketName.NonResizableFont = true;
            lblSize.BackColor = Color.Transparent;
            // Each label is placed after the previous one's right edge: the name label ends at 5 +
            // 250 = 255, so this label starts at 260 and ends at 410, and the link then starts at
            // 430.
            lblSize.Location = new Point(lblMarketName.Right + 5, 0);
            lblSize.Size = new Size(150, 20);
            lblSize.NonResizableFont = true;
            lblAction.BackColor = Color.Transparent;
            lblAction.Location = new Point(lblSize.Right + 20, 0);
            lblAction.Size = new Size(100, 20);
            lblAction.NonResizableFont = true;
            lblAction.LinkBehavior = LinkBehavior.NeverUnderline;

            Controls.Add(lblMarketName);
            Controls.Add(lblSize);
            Controls.Add(lblAction);

            ResumeLayout(true);
        }

        /// <summary>
        /// Set controls text
        /// </summary>
        private void SetControlsText()
        {
            lblMarketName.Text = MarketInfo.Name;
            // The translated text is used as the format string, with the flat-file size as
            // argument 0.
            lblSize.Text = string.Format(TcTextTranslation.ArabizingFormText("Size: {{0}}", 7), MarketInfo.FlatFilesDetails.Size);
            bool isMarketExist = HistoricalDataService.Instance.IsMarketExistInFlatFiles(MarketInfo.Abrv);
            // "Delete" is only part of the table's key; the number picks the link's text, 5 when
            // the market is already in the flat files and 6 otherwise.
            lblAction.Text = TcTextTranslation.ArabizingFormText("Delete", isMarketExist ? 5 : 6);
        }

        /// <summary>
        /// Update layout
        /// </summary>
        private void UpdateLayout()
        {
            // Left-to-right layouts keep the positions set in InitDesign.
            if (!GlobalFlags.IsArabic)
                return;

            // Mirrors each label horizontally as Width minus its width minus its old X; for the
            // name label this gives 515 - 250 - 5 = 260.
            lblMarketName.Location = new Point(Width - lblMarketName.Size.Width - lblMarketName.Location.X, lblMarketName.Location.Y);
            lblSize.Location = new Point(Width - lblSize.Size.Width - lblSize.Location.X, lblSize.Location.Y);
            lblAction.Location = new Point(Width - lblAction.Size.Width - lblAction.Location.X, lblAction.Location.Y);
        }

        /// <summary>
        /// Action link label clicked
        /// </summary>
        private void LblActionOnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (EventActionClicked != null)
                EventActionClicked(MarketInfo);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(515, 20);
        }
    }
}
