/*
 * Asks the user how a workspace subscriber should be added and returns the answer through
 * SubscriberFromAnotherWorkSpace. The constructor runs InitializeComponent, then InitDesigner to
 * create the message label and two buttons, then applies direction, translated text and the Arabic
 * layout. That order matters because UpdateLayout mirrors the positions InitDesigner has just set.
 * Both buttons record the choice, set DialogResult to OK and close, so OK alone does not tell the
 * caller which option was picked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using Common;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.CloudWorkSpaces
{
    public class ChooseAddingWorkSpaceSubscriberMethodDialog : CustomForm
    {
        #region Public Properities

        /// <summary>
        /// True after btnAllSubscribers, false after btnNewSubscriber, and false by default if
        /// neither button ran.
        /// </summary>
        public bool SubscriberFromAnotherWorkSpace { get; private set; }

        #endregion

        #region Constructor

        public ChooseAddingWorkSpaceSubscriberMethodDialog()
            : base()
        {
            InitializeComponent();
            InitDesigner();

            #region Base Settings

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            // Enter clicks btnAllSubscribers and Escape clicks btnNewSubscriber, so Escape also
            // ends with DialogResult OK and the property false rather than a cancel.
            AcceptButton = btnAllSubscribers;
            CancelButton = btnNewSubscriber;

            #endregion

            SetControlsDirection();
            SetControlsText();
            UpdateLayout();
        }
        #endregion
        #region Control Declarations

        internal CustomLabel lblMsg;
        internal CustomButton btnAllSubscribers;
        internal CustomButton btnNewSubscriber;
        #endregion

        #region InitDesigner

        void InitDesigner()
        {

            this.lblMsg = new CustomLabel();
            this.btnAllSubscribers = new CustomButton();
            this.btnAllSubscribers.Click += new EventHandler(this.btnAllSubscribers_Click);
            this.btnNewSubscriber = new CustomButton();
            this.btnNewSubscriber.Click += new EventHandler(this.btnNewSubscriber_Click);

            this.SuspendLayout();
            this.lblMsg.AutoSize = false;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Location = new System.Drawing.Point(15, 47);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(400, 60);
            this.lblMsg.TabIndex = 4;
            this.lblMsg.Text = "lblMsg";
            this.lblMsg.NonResizableFont = true;
            this.btnAllSubscribers.Location = new System.Drawing.Point(30, 104);
            this.btnAllSubscribers.Name = "btnAllSubscribers";
            this.btnAllSubscribers.Size = new System.Drawing.Size(170, 25);
            this.btnAllSubscribers.TabIndex = 6;
            this.btnAllSubscribers.NonResizableFont = true;
            // The second button sits 30 pixels right of the first: 30 + 170 + 30 gives x = 230.
            this.btnNewSubscriber.Location = new System.Drawing.Point(this.btnAllSubscribers.Right + 30, 104);
            this.btnNewSubscriber.Name = "btnNewSubscriber";
            this.btnNewSubscriber.Size = new System.Drawing.Size(170, 25);
            this.btnNewSubscriber.TabIndex = 7;
            this.btnNewSubscriber.NonResizableFont = true;

            this.Controls.Add(this.btnNewSubscriber);
            this.Controls.Add(this.btnAllSubscribers);
            this.Controls.Add(this.lblMsg);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #region Arabic Support

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            // Title, message and both captions come from consecutive entries 19 to 22 under one
            // translation key.
            TitleText = TcTextTranslation.ArabizingFormText("AddNewWorkSpaceMessageDialog", 19);
            this.lblMsg.Text = TcTextTranslation.ArabizingFormText("AddNewWorkSpaceMessageDialog", 20);
            this.btnAllSubscribers.Text = TcTextTranslation.ArabizingFormText("AddNewWorkSpaceMessageDialog", 21);
            this.btnNewSubscriber.Text = TcTextTranslation.ArabizingFormText("AddNewWorkSpaceMessageDialog", 22);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            // Mirrors each control across the form: new x = Width - control width - old x. With a
            // width of 430, btnAllSubscribers (x 30, 170 wide) moves to 230 and btnNewSubscriber
            // (x 230) moves to 30.
            foreach (Control c in this.Controls)
                c.Location = new Point(Width - c.Size.Width - c.Location.X, c.Location.Y);
        }
        #endregion

        private void btnNewSubscriber_Click(object sender, EventArgs e)
        {
            SubscriberFromAnotherWorkSpace = false;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAllSubscribers_Click(object sender, EventArgs e)
        {
            SubscriberFromAnotherWorkSpace = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        #region Designer Functions
        private IContainer components;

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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "ChooseAddingWorkSpaceSubscriberMethodDialog";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 149);
            this.Name = "ChooseAddingWorkSpaceSubscriberMethodDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
