/*
 * Shows a full-width message strip that slides down from the top edge of a host control and then
 * hides again. The constructor builds a theme-styled, centred label that fills the control and
 * holds a translated default notice. ShowOnForm attaches the control to the host, places it just
 * above the visible area and starts a Top animation that runs for the showing time. The animation
 * service drives the movement through the IAnimatedControl members. A resize of the host stops the
 * animation, and disposal releases it.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common.Animation;

using TickerChartLive.Services.TextTranslation;
using ObtaRia;

#endregion

namespace TickerChartLive.Views.Controls.PopupMessage
{
	public class PopupMessageContainerControl : UserControl, IAnimatedControl
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Seconds the message stays visible; ShowOnForm turns it into milliseconds for the
		/// animation.
		/// </summary>
		private int mShowingTimeInSeconds;
		private PlayReverseNumericAnimationObject mAnimationObject;

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // ctrlPopupMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctrlPopupMessage";
            this.Size = new System.Drawing.Size(885, 40);
            this.ResumeLayout(false);

		}

		#endregion

		public int ShowingTimeInSeconds
		{
			get
			{
				return mShowingTimeInSeconds;
			}
			set
			{
                mShowingTimeInSeconds = value;
			}
		}

		public string Message
		{
			get
			{
				return labelMsg.Text;
			}
			set
			{
				labelMsg.Text = value;
			}
		}

		public PopupMessageContainerControl()
		{
            // Default showing time is 3 seconds, which becomes 3000 ms in ShowOnForm.
            this.ShowingTimeInSeconds = 3;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Creates labelMsg, so Message must not be used before the constructor has run this.
            InitDesigner();

			// Add any constructor code after InitializeComponent call 

			this.Disposed += OnDisposed;
		}

        internal Label labelMsg;


        private void InitDesigner()
        {
            labelMsg = new Label();
            this.SuspendLayout();
            labelMsg.Dock = DockStyle.Fill;
            labelMsg.Name = "labelMsg";
            labelMsg.TabIndex = 1;
            labelMsg.BackColor = ObtaRia.Main.CurrentTheme.MarketWatch_Popup_BackColor;
            labelMsg.ForeColor = ObtaRia.Main.CurrentTheme.MarketWatch_Popup_FontColor;
            labelMsg.Font = ObtaRia.Main.CurrentTheme.LargeFont.Font;
            labelMsg.TextAlign = ContentAlignment.MiddleCenter;
            // Default text shown until Message is set; 125 is the translation text id.
            labelMsg.Text = TcTextTranslation.ArabizingFormText("This version is not activated. Please contact TickerChart team for more information.", 125); 

            this.BackColor = Color.Transparent;
            this.Controls.Add(labelMsg);

            this.ResumeLayout(false);
        }

		/// <summary>
		/// The Contains check makes the add and the SizeChanged subscription happen only once, so
		/// calling this again for the same host reuses the control and adds no second handler.
		/// </summary>
		public void ShowOnForm(Control ctrl)
		{
			if (!ctrl.Controls.Contains(this))
			{
				ctrl.Controls.Add(this);
                ctrl.SizeChanged += Parent_SizeChanged;
				this.BringToFront();
			}
			// After the add, Parent is the host, so the strip matches its current client width. It
			// starts at minus its own height, e.g. Top -40 for the 40 px design height, so it
			// begins fully hidden above the top edge.
			this.Width = this.Parent.ClientRectangle.Width;
			this.Location = new Point(0, (-1) * this.Height);
			// A new animation object replaces the field on each call. The showing time is
			// converted to milliseconds, e.g. 3 s gives 3000.
			mAnimationObject = new PlayPauseReverseNumericalAnimationObject(this, AnimationProperty.Animation_Top, 250, 0, null, this.ShowingTimeInSeconds * 1000, 0);
			AnimationService.Instance.StartAnimation(mAnimationObject);
		}

		/// <summary>
		/// Only stops the running animation; the width is not recalculated here, and it is reset
		/// the next time ShowOnForm is called.
		/// </summary>
		private void Parent_SizeChanged(object sender, EventArgs e)
		{
			if (mAnimationObject != null)
			{
				AnimationService.Instance.StopAnimation(mAnimationObject);
			}
		}

		private void OnDisposed(object sender, EventArgs eventArgs)
		{
			if (mAnimationObject != null)
			{
				mAnimationObject.Dispose();
			}
		}

		bool IAnimatedControl.IsHandleCreated
		{
			get
			{
				return this.IsHandleCreated;
			}
		}

		public bool IsControlSupportsTransparentBackColor()
		{
			return false;
		}

		/// <summary>
		/// The property name is ignored, and every animated value is applied as the control's Top.
		/// </summary>
		public void SetAnimatedPropertyValue(string propertyName, int value)
		{
			this.Top = value;
			this.Invalidate();
		}

		public int GetAnimatedPropertyValue(string propertyName)
		{
			return this.Top;
		}
	}
}
