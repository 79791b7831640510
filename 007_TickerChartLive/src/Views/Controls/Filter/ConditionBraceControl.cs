/*
 * A small bordered WinForms control that paints one of two brace strings in a filter condition and
 * shows a remove button while the pointer is over it. The constructor runs InitializeComponent and
 * then InitDesigner, which builds the remove button and a label that fills the control, and wires
 * their mouse events. The label's Tag holds "leftBrace" or "rightBrace". SelectedValue reads and
 * writes that Tag, and the label's Paint handler draws the matching string in the theme color,
 * swapping the two strings when the interface is Arabic. Clicks, presses and moves on the inner
 * controls are raised again as this control's events, with the control itself as sender.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Filter
{
	public partial class ConditionBraceControl
	{

		public delegate void onConditionCloseEventHandler(object sender, EventArgs e);
		public event onConditionCloseEventHandler onConditionClose;

		public delegate void onConditionDoubleClickEventHandler(object sender, EventArgs e);
		public event onConditionDoubleClickEventHandler onConditionDoubleClick;

		public delegate void onConditionMouseDownEventHandler(object sender, System.Windows.Forms.MouseEventArgs e);
		public event onConditionMouseDownEventHandler onConditionMouseDown;

		public delegate void onConditionChangedEventHandler(object sender, MouseEventArgs e);
		public event onConditionChangedEventHandler onConditionChanged;

		public delegate void onConditionMouseMoveEventHandler(object sender, System.Windows.Forms.MouseEventArgs e);
		public event onConditionMouseMoveEventHandler onConditionMouseMove;

		//#END event

		private FontMapper font_conditionsText;

		/// <summary>
		/// Theme color read at construction. The paint handler uses it as the brush color for the
		/// brace text, and the ControlBackColor setter does not change it.
		/// </summary>
		private Color _ControlBackColor;
		public Color ControlBackColor
		{
			// Reads and writes the background of the label and the button, not _ControlBackColor,
			// so highlighting a brace leaves the color its text is drawn in unchanged.
			get { return this.lblComparison.BackColor; }
			set
			{
				this.lblComparison.BackColor = value;
				this.btnClose.BackColor = value;
			}
		}

		/// <summary>
		/// Background put back by ResetControlBackColor. The constructor sets it to the system
		/// control color.
		/// </summary>
		private Color defaultBackColor;
		//reset controls back color to default
		public void ResetControlBackColor()
		{
			try
			{
				this.lblComparison.BackColor = defaultBackColor;
				this.btnClose.BackColor = defaultBackColor;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// The Tag string chooses which brace the paint handler draws. The setter only stores it,
		/// so a new value appears when the label next paints. A value other than "leftBrace" or
		/// "rightBrace" paints nothing.
		/// </summary>
		public string SelectedValue
		{
			get
			{
				return ConversionUtils.ToString(this.lblComparison.Tag);
			}
			set
			{
				this.lblComparison.Tag = value;

			}
		}

		public ConditionBraceControl()
		{
			// Theme values are read before the try, so they are set even when building the child
			// controls fails and the error is only logged.
			_ControlBackColor = ObtaRia.Main.CurrentTheme.CustomColumn_Condition_Operand_FontColor;

			font_conditionsText = ObtaRia.Main.CurrentTheme.NormalFont;

			defaultBackColor = SystemColors.Control;

			try
			{
				InitializeComponent();
				// InitDesigner creates btnClose and lblComparison, and every member that touches
				// them depends on this call having run.
				InitDesigner();

				// The remove button stays hidden until the pointer enters the label or the button.
				this.btnClose.Visible = false;

				// New controls start as a left brace with empty label text, so only the painted
				// string shows.
				this.lblComparison.Tag = "leftBrace";
				this.lblComparison.Text = "";


				lblComparison.Font = font_conditionsText.Font;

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
				this.btnClose = new System.Windows.Forms.Button();

				btnClose.Click += btnClose_Click;
				btnClose.MouseEnter += lblConditionString_MouseEnter;
				btnClose.MouseLeave += lblConditionString_MouseLeave;

				this.lblComparison = new System.Windows.Forms.Label();

				lblComparison.MouseDown += lblComparison_MouseDown;
				lblComparison.MouseMove += lblComparison_MouseMove;
				lblComparison.MouseEnter += lblConditionString_MouseEnter;
				lblComparison.MouseLeave += lblConditionString_MouseLeave;

				// The brace is drawn in the label's Paint handler instead of being set as its
				// Text.
				lblComparison.Paint += ctrl_RightBrace_Paint;


				this.SuspendLayout();

				this.btnClose.AutoSize = true;
				this.btnClose.BackColor = Color.Transparent;
				this.btnClose.FlatAppearance.BorderSize = 0;
				this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.btnClose.Font = new System.Drawing.Font("Webdings", 8.0f);
				this.btnClose.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
				this.btnClose.Location = new System.Drawing.Point(0, 0);
				this.btnClose.Name = "btnClose";
				this.btnClose.Size = new System.Drawing.Size(13, 13);
				this.btnClose.TabIndex = 0;
				this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
				this.btnClose.UseVisualStyleBackColor = false;

				this.lblComparison.BackColor = System.Drawing.SystemColors.Control;
				this.lblComparison.Dock = System.Windows.Forms.DockStyle.Fill;
				this.lblComparison.Location = new System.Drawing.Point(0, 0);
				this.lblComparison.Name = "lblConditionString";
				this.lblComparison.Size = new System.Drawing.Size(50, 30);
				this.lblComparison.TabIndex = 6;
				this.lblComparison.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

				// The button is added first, so it sits in front of the label, which fills the
				// whole control beneath it from (0, 0).
				this.Controls.Add(this.btnClose);
				this.Controls.Add(this.lblComparison);

				this.ResumeLayout(false);
				this.PerformLayout();

			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}

		}



		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Raised again with this control as sender, so subscribers get the condition control
			// and not the inner button or label.
			if (onConditionClose != null)
			{
				onConditionClose(this, e);
			}
		}

		private void lblComparison_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			if (onConditionMouseDown != null)
			{
				onConditionMouseDown(this, e);
			}
		}

		private void lblComparison_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			if (onConditionMouseMove != null)
			{
				onConditionMouseMove(this, e);
			}
		}

		private void lblConditionString_MouseEnter(object sender, System.EventArgs e)
		{
			this.btnClose.Visible = true;
		}

		private void lblConditionString_MouseLeave(object sender, System.EventArgs e)
		{
			try
			{
				// Moving from the label onto the button fires the label's MouseLeave while the
				// pointer is still inside this control. Testing the cursor against the client
				// rectangle keeps the button shown in that case and hides it only when the pointer
				// leaves the control. Example: in a 50x30 control, a cursor at client point (5, 5)
				// over the button is inside, so the button stays visible.
				Point pnt = this.PointToClient(Cursor.Position);
				Rectangle rec = ClientRectangle;

				if (rec.Contains(pnt) == false)
				{
					this.btnClose.Visible = false;
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}

		}

		private void ctrl_RightBrace_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

				string logicalOperator = ConversionUtils.ToString(this.lblComparison.Tag);

				StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Center, StringAlignment.Center, StringAlignment.Center);

				using (System.Drawing.SolidBrush foreBrush = new System.Drawing.SolidBrush(_ControlBackColor))
				{
					// In Arabic the two strings swap: a right brace draws "W" and a left brace
					// draws "V", the reverse of the default branch below.
					if (logicalOperator == "rightBrace")
					{
						if (GlobalFlags.IsArabic)
						{
							TextUtils.DrawString(e.Graphics, "W", font_conditionsText.Font, foreBrush, ClientRectangle, stringFormat, false);
						}
						else
						{
							TextUtils.DrawString(e.Graphics, "V", font_conditionsText.Font, foreBrush, ClientRectangle, stringFormat, false);
						}
					}
					else if (logicalOperator == "leftBrace")
					{
						if (GlobalFlags.IsArabic)
						{
							TextUtils.DrawString(e.Graphics, "V", font_conditionsText.Font, foreBrush, ClientRectangle, stringFormat, false);
						}
						else
						{
							TextUtils.DrawString(e.Graphics, "W", font_conditionsText.Font, foreBrush, ClientRectangle, stringFormat, false);
						}


					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}

		}

	}
}
