/*
 * Hosts one 16x16 image button that plays a video tutorial when clicked, or when PerformClick is
 * called, by passing Url to the shared media library. Hovering swaps the button between the
 * theme's normal and highlighted help icons, and leaving restores the normal one.
 * InitializeComponent sizes the control, InitDesigner then creates and wires btn_Help, and
 * InitButtonIcon sets its first image. Every handler catches its exceptions and logs them to
 * ServerLogger instead of letting them propagate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using ObtaRia;

namespace FenvoVo.CustomControls
{
	public class CustomHelpButton : UserControl
	{
		private VideoTutorialID url;
		internal ImagedButton btn_Help;
		private Container components;

		/// <summary>
		/// VideoId/ HelpID
		/// </summary>
		public VideoTutorialID Url
		{
			get { return url; }
			set { url = value; }
		}

		/// <summary>
		/// Order matters: InitButtonIcon needs the btn_Help that InitDesigner creates. If
		/// InitDesigner fails before the button exists, InitButtonIcon hits a null button and that
		/// error is only logged.
		/// </summary>
		public CustomHelpButton(VideoTutorialID URL)
		{
            TickerChart_SecurityModule.VMProtected.Begin();
			InitializeComponent();
			InitDesigner();

			InitButtonIcon();

			url = URL;
		}


		private void InitDesigner()
		{
			try
			{
				this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
				this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
				this.SetStyle(ControlStyles.UserPaint, true);
				// This style must be on before the transparent BackColor below is set, because
				// WinForms rejects a transparent back colour on a control without it.
				this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
				
				this.BackColor = Color.Transparent;				
				btn_Help = new ImagedButton();
			
				btn_Help.Click += new EventHandler(btn_HelpIcon_OnClick);
				btn_Help.MouseEnter += new EventHandler(btn_HelpIcon_OnMouseEnter);
				btn_Help.MouseLeave += new EventHandler(btn_HelpIcon_OnMouseLeave);

				btn_Help.BackColor = Color.Transparent;
				btn_Help.BackgroundImageLayout = ImageLayout.Center;
				btn_Help.HoverBackColor = Color.Transparent;
				btn_Help.HoverBorderColor = Color.Transparent;
				btn_Help.Location = new Point(0, 0);
				btn_Help.Name = "bttn_HelpIcon";
				btn_Help.Margin = new System.Windows.Forms.Padding(0);
				btn_Help.Padding = new System.Windows.Forms.Padding(0);
				btn_Help.Size = new Size(16, 16);
				btn_Help.TabIndex = 0;

				// The button is added between SuspendLayout and ResumeLayout(false), so adding it
				// does not trigger a layout pass of its own.
				this.SuspendLayout();				
				this.Controls.Add(btn_Help);
				this.ResumeLayout(false);
			}
			catch (Exception eX)
			{
				ServerLogger.Instance.LogError(eX);
			}
		}

		private void btn_HelpIcon_OnMouseLeave(object sender, EventArgs eventArgs)
		{
			try
			{
				btn_Help.BackgroundImage_Idle = Main.CurrentTheme.Help_Media_Icon;
			}
			catch (Exception eX)
			{
				ServerLogger.Instance.LogError(eX);
			}
		}

		private void btn_HelpIcon_OnMouseEnter(object sender, EventArgs eventArgs)
		{
			try
			{
				btn_Help.BackgroundImage_Idle = Main.CurrentTheme.Help_Highlighted_Media_Icon;
			}
			catch (Exception eX)
			{
				ServerLogger.Instance.LogError(eX);
			}
		}

		private void InitButtonIcon()
		{
			try
			{
				btn_Help.BackgroundImage_Idle = Main.CurrentTheme.Help_Media_Icon;
			}
			catch (Exception eX)
			{
				ServerLogger.Instance.LogError(eX);
			}
		}

		/// <summary>
		/// Lets callers start the tutorial without a real click. The handler never reads sender or
		/// eventArgs, so passing null for both changes nothing.
		/// </summary>
		public void PerformClick()
		{
			btn_HelpIcon_OnClick(null, null);
		}

		/// <summary>
		/// For Video Tutorials Only.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventArgs"></param>
		private void btn_HelpIcon_OnClick(object sender, EventArgs eventArgs)
		{
			try
			{
                // Reads url at click time, so assigning Url after construction changes which
                // tutorial starts.
                Common.MediaLibrary.GetInstance.StartTutorialVideo(url, true);
			}
			catch (System.Exception eX)
			{
				ServerLogger.Instance.LogError(eX);
			}
		}
        
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CustomHelpButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(20, 20);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "CustomHelpButton";
			this.Text = "CustomHelpButton";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
