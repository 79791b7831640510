/*
 * A two-row note bar with a message label across the top, action and cancel buttons below, and an
 * optional close button in the top corner. Each button's click is forwarded to the PerformAction,
 * CancelAction or CloseAction subscribers, with the button as sender. Colours come from the
 * current theme. When GlobalFlags.IsArabic is set, every child is mirrored horizontally after the
 * left-to-right layout is laid down.
 */
using Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObtaRia;

namespace FenvoVo.CustomControls
{
    public class NoteBarWithOptionsControl : UserControl
    {
        /// <summary>
        /// Backing delegates for the explicit events. They stay null until someone subscribes, and
        /// a click with no subscriber does nothing.
        /// </summary>
        EventHandler DoAction;
        EventHandler cancelAction;
        EventHandler closeAction;
        internal CustomLabel lblNoteMessage;
        internal CustomButton.CustomButton btnDoAction;
        internal CustomButton.CustomButton btnCancel;
        InnerButton closeButton;

        /// <summary>
        /// Order matters: InitializeComponent sets the 593 by 50 size that InitDesigner uses for
        /// the label width and the close button position, and UpdateLayout mirrors only once the
        /// children exist.
        /// </summary>
        public NoteBarWithOptionsControl()
        {
            InitializeComponent();
            InitDesigner();
            SetControlsProperties();
            UpdateLayout();

            this.Resize += new EventHandler(OnSizeChanged);
        }

        /// <summary>
        /// Write-only texts; setting them changes the children's text but not their size or layout.
        /// </summary>
        public string NoteMessage
        {
            set { lblNoteMessage.Text = value; }
        }

        public string ActionText
        {
            set { btnDoAction.Text = value; }
        }

        public string CancelText
        {
            set { btnCancel.Text = value; }
        }

        public event EventHandler PerformAction
        {
            add { DoAction += value;  }
            remove { DoAction -= value; }
        }

        public event EventHandler CancelAction
        {
            add { cancelAction += value;  }
            remove { cancelAction -= value; }
        }

        public event EventHandler CloseAction
        {
            add { closeAction += value; }
            remove { closeAction -= value; }
        }

        /// <summary>
        /// Builds the children at left-to-right positions; the close button starts hidden.
        /// </summary>
        void InitDesigner()
        {
            lblNoteMessage = new CustomLabel();
            btnDoAction = new CustomButton.CustomButton();
            btnDoAction.Click += new EventHandler(btnDoAction_Clicked);
            btnCancel = new CustomButton.CustomButton();
            btnCancel.Click += new EventHandler(btnCancel_Clicked);
            closeButton = new InnerButton();

            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblNoteMessage.AutoSize = false; //AutoSize = false so that it align right when in arabic!!!!
            this.lblNoteMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblNoteMessage.Location = new System.Drawing.Point(10, 5);
            this.lblNoteMessage.Name = "lblMessage";
            this.lblNoteMessage.Size = new System.Drawing.Size(this.Width - 20, 18);
            this.lblNoteMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; // so the message would be rendered in the center and will match close button alignment. 
            // 
            // btnDoAction
            this.btnDoAction.Size = new System.Drawing.Size(75, 22);
            this.btnDoAction.Location = new System.Drawing.Point(10, 25);
            this.btnDoAction.NonResizableFont = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(95, 25);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.NonResizableFont = true;

            // Right equals Width here because the control has not been placed yet, so the button
            // sits 20 pixels from the right edge, at x 573 for width 593.
            closeButton.Location = new Point(this.Right - 20, 5);
            closeButton.InactiveImage = DrawingUtils.CreateAlphaImage(ObtaRia.Main.CurrentTheme.WatchlistAddCompaniesPopMessageCloseIcon, 0.5F);
            closeButton.ActiveImage = ObtaRia.Main.CurrentTheme.WatchlistAddCompaniesPopMessageCloseIcon;
            closeButton.HighlightedImage = ObtaRia.Main.CurrentTheme.WatchlistAddCompaniesPopMessageCloseIcon;
            closeButton.Click += new EventHandler(CloseButton_Click);
            closeButton.Visible = false;

            this.Controls.Add(this.btnDoAction);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblNoteMessage);
            this.Controls.Add(closeButton);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        void SetControlsProperties()
        {
            this.BackColor = ObtaRia.Main.CurrentTheme.MarketWatch_Popup_BackColor;
            lblNoteMessage.LabelForeColor = ObtaRia.Main.CurrentTheme.MarketWatch_Popup_FontColor;
        }

        /// <summary>
        /// Mirrors each child's x across the control: new x = Width - x - child width. Example: at
        /// width 593 the action button at x 10, width 75, moves to x 508. A second run would mirror
        /// it back, so callers reset the left-to-right positions first.
        /// </summary>
        void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            foreach (var ctrl in this.Controls)
            {
                var c = (Control)ctrl;
                c.Location = new Point(this.Width - c.Location.X - c.Width, c.Location.Y);
            }
        }

        void btnDoAction_Clicked(object sender, EventArgs e)
        {
            if (DoAction != null)
                DoAction(sender, e);
        }

        void btnCancel_Clicked(object sender, EventArgs e)
        {
            if (cancelAction != null)
            {
                cancelAction(sender, e);
            }
        }

        void CloseButton_Click(object sender, EventArgs e)
        {
            if (closeAction != null)
            {
                closeAction(sender, e);
            }
        }

        /// <summary>
        /// Lays out left-to-right again, then mirrors for Arabic. The label spans the width, or
        /// stops short of the close button when that button shows. Example: width 593 and a button
        /// 20 wide give the button x 573 and the label width 548.
        /// </summary>
        void OnSizeChanged(object sender, EventArgs e)
        {
            closeButton.Left = this.Width - closeButton.Width;
            lblNoteMessage.Left = 5;
            lblNoteMessage.Width = this.Width - 5;

            if (closeButton.Visible)
            {
                lblNoteMessage.Width = closeButton.Left - closeButton.Width - 5;
                closeButton.BringToFront();
            }

            btnDoAction.Location = new Point(5, 25);
            btnCancel.Location = new Point(85, 25);

            UpdateLayout();
        }

        /// <summary>
        /// Only toggles visibility; the label width is recomputed on the next resize.
        /// </summary>
        public bool ShowCloseButton
        {
            get { return closeButton.Visible; }
            set { closeButton.Visible = value; }
        }

        private IContainer components;

        /// <summary>
        /// Disposes the designer container; base.Dispose disposes the child controls held in
        /// Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(593, 50);
        }
    }
}
