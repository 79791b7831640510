/*
 * A WinForms control that shows a company's bid and ask quotes as two oval controls on one row,
 * with an optional picture after them that raises an event to open the owner's details. Quote
 * updates enter through LoadCompanyQuoteMessage, which caches formatted price and volume strings
 * and pushes each side to its oval only when that side changed. Changes in oval text or size, and
 * in this control's size, all lead to Resize. Resize places the visible ovals in order, mirrored
 * when Common.GlobalFlags.IsArabic is set, and puts the picture just past them. Mouse move and
 * leave on either oval or on the picture share the _mouseOn flag, which toggles the picture image
 * and the hand cursor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Views.Controls.BidAskOval;

namespace TickerChartLive.Views.Controls.DetailedQuote
{
    public class DetailedQuoteCompanyBidAskControl : UserControl
    {
        public delegate void OpenDetailsRequestedEventHandler();
        public event OpenDetailsRequestedEventHandler OpenDetailedOwnerRequested;
        /// <summary>
        /// Set only in the constructor; when false, the hover handlers do nothing and Resize keeps
        /// the picture hidden.
        /// </summary>
        private bool _showOpeningOwnerScreenOption;

        public DetailedQuoteCompanyBidAskControl(bool showOpeningOwnerScreenOption)
        {
            _showOpeningOwnerScreenOption = showOpeningOwnerScreenOption;
            // Creates the components container that Dispose releases.
            InitializeComponent();
            InitDesinger();
            Height = 20;
            // Subscribed after the child controls exist, because Resize reads them.
            SizeChanged += DetailedQuoteCompanyBidAskControl_SizeChanged;
        }

        private void InitDesinger()
        {
            panel = new DoubleBufferPanel();
            ctrlBidOval = new BidAskOvalControl(OvalType.Bid);
            ctrlAskOval = new BidAskOvalControl(OvalType.Ask);
            picOpenDetailedContentOwner = new PictureBox();

            panel.SuspendLayout();
            SuspendLayout();

            panel.BackColor = Color.Transparent;
            panel.Dock = DockStyle.Fill;

            // Each oval starts hidden; ctrlBidOval_TextChanged shows it once it has non-empty
            // text.
            ctrlBidOval.Visible = false;
            ctrlBidOval.Location = new Point(10, 0);
            ctrlBidOval.TextChanged += ctrlBidOval_TextChanged;
            ctrlBidOval.Resize += ctrlBidOval_Resize;
            ctrlBidOval.MouseMove += CtrlBidOval_MouseMove;
            ctrlBidOval.MouseLeave += CtrlBidOval_MouseLeave;

            ctrlAskOval.Visible = false;
            ctrlAskOval.Location = new Point(10, 0);
            // The ask oval reuses the bid oval's handlers; they update both ovals, so the sender
            // does not matter.
            ctrlAskOval.TextChanged += ctrlBidOval_TextChanged;
            ctrlAskOval.Resize += ctrlBidOval_Resize;
            ctrlAskOval.MouseMove += CtrlBidOval_MouseMove;
            ctrlAskOval.MouseLeave += CtrlBidOval_MouseLeave;

            // This position is only a starting point; Resize sets the real Left whenever layout
            // runs.
            picOpenDetailedContentOwner.Location = new Point(ctrlAskOval.Right,3); 
            // The picture is sized to the theme image shown on hover, but its Image stays null
            // until the mouse enters.
            picOpenDetailedContentOwner.Size = ObtaRia.Main.CurrentTheme.OpenAnnouncementLink.Size;
            picOpenDetailedContentOwner.Click += PicOpenDetailedContentOwner_Click;
            picOpenDetailedContentOwner.MouseMove += PicOpenDetailedContentOwner_MouseMove;
            picOpenDetailedContentOwner.MouseLeave += PicOpenDetailedContentOwner_MouseLeave;

            panel.Controls.Add(ctrlBidOval);
            panel.Controls.Add(ctrlAskOval);
            panel.Controls.Add(picOpenDetailedContentOwner);

            Controls.Add(panel);

            panel.ResumeLayout(false);
            ResumeLayout(false);

        }

        private void PicOpenDetailedContentOwner_Click(object sender, EventArgs e)
        {
            // With no subscribers, a click does nothing.
            if (OpenDetailedOwnerRequested != null)
            {
                OpenDetailedOwnerRequested();
            }
        }

        private void ctrlBidOval_TextChanged(object sender, EventArgs e)
        {
            // An oval with null or empty text is hidden and takes no space in the layout.
            ctrlBidOval.Visible = !string.IsNullOrEmpty(ctrlBidOval.Text);
            ctrlAskOval.Visible = !string.IsNullOrEmpty(ctrlAskOval.Text);

            Resize();
        }

        private void ctrlBidOval_Resize(object sender, EventArgs e)
        {
            Resize();
        }

        private void DetailedQuoteCompanyBidAskControl_SizeChanged(object sender, EventArgs e)
        {
            Resize();
        }

        private void CtrlBidOval_MouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMove();
        }

        private void CtrlBidOval_MouseLeave(object sender, EventArgs e)
        {
            HandleMouseLeave();
        }

        private void HandleMouseMove()
        {
            if (_showOpeningOwnerScreenOption)
            {
                // The flag makes a stream of MouseMove events swap the image and cursor only once
                // per hover.
                if (!_mouseOn)
                {
                    _mouseOn = true;
                    picOpenDetailedContentOwner.Image = ObtaRia.Main.CurrentTheme.OpenAnnouncementLink;
                    if (Cursor != Cursors.Hand) Cursor = Cursors.Hand;
                    Invalidate();
                }
            }
        }

        private void HandleMouseLeave()
        {
            if (_showOpeningOwnerScreenOption)
            {
                if (_mouseOn)
                {
                    _mouseOn = false;
                    // Clearing the image leaves the picture in place but blank, so its layout does
                    // not change.
                    picOpenDetailedContentOwner.Image = null;
                    if (Cursor != Cursors.Default) Cursor = Cursors.Default;
                    Invalidate();
                }
            }
        }

        private void PicOpenDetailedContentOwner_MouseLeave(object sender, EventArgs e)
        {
            HandleMouseLeave();
        }

        private void PicOpenDetailedContentOwner_MouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMove();
        }


        private void Resize()
        {
            // Ovals are placed from a 10 px margin with a 10 px gap. Example: with a bid width of
            // 80, the bid sits at 10 and the ask at 100. In Arabic, the bid sits at panel.Width -
            // 80 - 10. If the bid is hidden, the ask takes the first slot.
            var currentLocation = 10;
            if (ctrlBidOval.Visible)
            {
                ctrlBidOval.Left = Common.GlobalFlags.IsArabic ? panel.Width - ctrlBidOval.Width - currentLocation : currentLocation;
                currentLocation += ctrlBidOval.Width + 10;
            }
            
            if (ctrlAskOval.Visible)
            {
                ctrlAskOval.Left = Common.GlobalFlags.IsArabic ? panel.Width - ctrlAskOval.Width - currentLocation : currentLocation;
            }


            // The area covers whichever ovals are visible; it stays empty if neither is.
            var area = RectangleF.Empty;

            if (ctrlAskOval.Visible && ctrlBidOval.Visible)
            {
                area = RectangleF.Union(ctrlBidOval.Bounds, ctrlAskOval.Bounds);
            }
            else if (ctrlAskOval.Visible)
            {
                area = ctrlAskOval.Bounds;
            }

            else if (ctrlBidOval.Visible)
            {
                area = ctrlBidOval.Bounds;
            }

            // The area passes through Common.DrawingUtils.rtl with the language flag and client
            // rectangle before the picture is placed from it.
            area = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic, area, ClientRectangle);

            // The picture sits 7 px past the area; for example, an area.Right of 190 gives a Left
            // of 197. In Arabic, that value is then mirrored against the control's Width.
            picOpenDetailedContentOwner.Left = (int)area.Right + 7;
            if (Common.GlobalFlags.IsArabic)
            {
                picOpenDetailedContentOwner.Left = Width - picOpenDetailedContentOwner.Width - picOpenDetailedContentOwner.Left;
            }
            // The picture shows only when the option is on and at least one oval is visible.
            picOpenDetailedContentOwner.Visible = _showOpeningOwnerScreenOption && (ctrlAskOval.Visible || ctrlBidOval.Visible);
        }

        /// <summary>
        /// Bid price and volume come from keys "_A" and "_I", and ask price and volume from "_AA"
        /// and "_AI". Values are cached in fields, so an update that carries only one key still
        /// pushes the last known value of the other. A value that has never arrived stays null.
        /// </summary>
        public void LoadCompanyQuoteMessage(string companySymbol, QuoteMessage update)
        {
            bool haveNewBidData = false;
            bool haveNewAskData = false;

            if (update.ChangedData.ContainsKey("_A"))
            {
                _bidPriceFormatted = update.ChangedData["_A"].FormattedValue;
                haveNewBidData = true;
            }

            if (update.ChangedData.ContainsKey("_I"))
            {
                _bidVolumeFormatted = update.ChangedData["_I"].FormattedValue;
                haveNewBidData = true;
            }

            if (update.ChangedData.ContainsKey("_AA"))
            {
                _askPriceFormatted = update.ChangedData["_AA"].FormattedValue;
                haveNewAskData = true;
            }

            if (update.ChangedData.ContainsKey("_AI"))
            {
                _askVolumeFormatted = update.ChangedData["_AI"].FormattedValue;
                haveNewAskData = true;
            }


            // An oval is pushed only when one of its own two keys changed.
            if (haveNewBidData) ctrlBidOval.PushRealTime(companySymbol, _bidPriceFormatted, _bidVolumeFormatted);
            if (haveNewAskData) ctrlAskOval.PushRealTime(companySymbol, _askPriceFormatted, _askVolumeFormatted);

        }

        /// <summary>
        /// Only the ovals are reset; the cached strings are kept, so a later update with a single
        /// key pairs it with the earlier other value.
        /// </summary>
        public void ResetData()
        {
            ctrlBidOval.Reset();
            ctrlAskOval.Reset();
        }

        /// <summary>
        /// Releases the designer container; the child controls were added to Controls and are left
        /// to base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Fields & Props

        private DoubleBufferPanel panel;
        private BidAskOvalControl ctrlBidOval;
        private BidAskOvalControl ctrlAskOval;
        private PictureBox picOpenDetailedContentOwner;
        /// <summary>
        /// The hover state is shared by the oval and picture handlers, so moving between them does
        /// not repeat the swap.
        /// </summary>
        private bool _mouseOn;
        private string _bidPriceFormatted;
        private string _bidVolumeFormatted;
        private string _askPriceFormatted;
        private string _askVolumeFormatted;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

    }
}
