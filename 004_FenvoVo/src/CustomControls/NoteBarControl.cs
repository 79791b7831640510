/*
 * Shows a one-line note made of a caption label and an optional action link, both styled from the
 * current theme. The link starts hidden and appears only once ActionMessage is assigned. Clicking
 * it raises PerformAction, passing the link label's sender and click arguments. For Arabic both
 * parts dock to the right instead of the left.
 */
using System;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using ObtaRia;

namespace FenvoVo.CustomControls
{
    public class NoteBarControl : UserControl
    {
        /// <summary>
        /// Raised only from a link click, with the link label's sender and its
        /// LinkLabelLinkClickedEventArgs.
        /// </summary>
        public event EventHandler PerformAction;

        internal CustomLabel lblCaption;
        internal CustomLinkLabel lnkAction;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Write-only; it replaces the caption text, which starts as the designer default.
        /// </summary>
        public String NoteMessage
        {
            set { lblCaption.Text = value; }
        }

        public String ActionMessage
        {
            // Setting any text also makes the link visible; this property cannot hide it again.
            set
            {
                lnkAction.Text = value;
                lnkAction.Visible = true;
            }
        }

        public NoteBarControl()
        {
            try
            {
                InitializeComponent();
                InitDesigner();
                // Theme settings come after InitDesigner because the label and link do not exist
                // until it creates them.
                this.BackColor = Main.CurrentTheme.MarketWatch_Popup_BackColor;
                lblCaption.LabelForeColor = Main.CurrentTheme.MarketWatch_Popup_FontColor;
                lnkAction.Visible = false;

                if (GlobalFlags.IsArabic)
                {
                    // Both dock right so the caption and link line up from the right edge.
                    lblCaption.Dock = DockStyle.Right;
                    lnkAction.Dock = DockStyle.Right;
                }

                lblCaption.NonResizableFont = true;
                lnkAction.NonResizableFont = true;
                lnkAction.FontMapper = Main.CurrentTheme.NormalFont;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void InitDesigner()
        {
            try
            {
                lblCaption = new CustomLabel();
                // The link takes its idle and focus colors from the theme at construction, so a
                // later theme change does not update it.
                lnkAction = new CustomLinkLabel(Main.CurrentTheme.AlertLinkLabelForeColor, Main.CurrentTheme.AlertLinkLabelForeColorFocus);
                lnkAction.LinkClicked += lnkAction_LinkClicked;
                this.SuspendLayout();
                lblCaption.AutoSize = true;
                lblCaption.BackColor = System.Drawing.Color.Transparent;
                lblCaption.Dock = System.Windows.Forms.DockStyle.Left;
                lblCaption.Location = new System.Drawing.Point(0, 0);
                lblCaption.Name = "lblCaption";
                lblCaption.Size = new System.Drawing.Size(300, 18);
                lblCaption.TabIndex = 29;
                lblCaption.Text = "Data Not Available";
                lnkAction.AutoSize = true;
                lnkAction.BackColor = System.Drawing.Color.Transparent;
                lnkAction.Dock = System.Windows.Forms.DockStyle.Left;
                lnkAction.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
                lnkAction.Location = new System.Drawing.Point(300, 0);
                lnkAction.Name = "lnkAction";
                lnkAction.Size = new System.Drawing.Size(185, 19);
                lnkAction.TabIndex = 30;
                lnkAction.TabStop = true;
                lnkAction.Text = "Subscribe Layer-2 Data Feed";
                this.Controls.Add(this.lnkAction);
                // The caption is added last, so WinForms docks it first and it takes the outer
                // edge, with the link next to it.
                this.Controls.Add(this.lblCaption);
                this.ResumeLayout(false);
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void lnkAction_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no subscribers, clicking the link does nothing.
            if (PerformAction != null)
            {
                PerformAction(sender, e);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Inside try/finally so base.Dispose still runs if disposing the container throws.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "NoteBarControl";
            this.Size = new System.Drawing.Size(593, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
