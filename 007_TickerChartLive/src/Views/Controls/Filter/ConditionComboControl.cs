/*
 * Builds a small filter-condition control: a label showing a logical operator, with a tiny close
 * button over its top-left corner, whose mouse and click events are re-raised as this control's
 * own events. The constructor reads theme colours and font, then InitDesigner creates and wires
 * both children. Hovering either child shows the close button, which hides again only once the
 * cursor leaves the whole control. SelectedValue keeps the raw operator in the label's Tag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using MiveDex;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Filter
{
	public partial class ConditionComboControl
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
		/// The getter reads back the Tag, not the displayed text, so it returns whatever was last
		/// assigned even when no text matched.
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
				// Only the AND and OR constants change the text; any other value is stored in Tag
				// while the label keeps its previous text.
				if (value == ConditionSetting.LOGICALOPERATOR_AND)
				{
					this.lblComparison.Text = TcTextTranslation.ArabizingFormText("AND", 20);
				}
				else if (value == ConditionSetting.LOGICALOPERATOR_OR)
				{
					this.lblComparison.Text = TcTextTranslation.ArabizingFormText("OR", 21);
				}
			}

		}

		private Color _ControlBackColor;
		/// <summary>
		/// The setter colours both children but leaves the _ControlBackColor field untouched; the
		/// getter reports the label's colour only.
		/// </summary>
		public Color ControlBackColor
		{
			get { return this.lblComparison.BackColor; }
			set
			{
				this.lblComparison.BackColor = value;
				this.btnClose.BackColor = value;
			}
		}

		/// <summary>
		/// ResetControlBackColor restores this system colour, which matches the label's initial
		/// background from InitDesigner.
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

		public ConditionComboControl()
		{

			_ControlBackColor = ObtaRia.Main.CurrentTheme.CustomColumn_Condition_Operand_FontColor;

			font_conditionsText = ObtaRia.Main.CurrentTheme.NormalFont;

			defaultBackColor = SystemColors.Control;

			// Any exception during setup is logged and swallowed, so the control can end up only
			// partly built.
			try
			{
				InitializeComponent();
				// Must run after InitializeComponent and before the following lines, which use the
				// btnClose and lblComparison it creates.
				InitDesigner();

				this.btnClose.Visible = false;

				this.lblComparison.Font = font_conditionsText.Font;

				this.ForeColor = _ControlBackColor;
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
				// Both children share the enter and leave handlers, so moving from the label onto
				// the button keeps the button shown.
				btnClose.MouseEnter += lblConditionString_MouseEnter;
				btnClose.MouseLeave += lblConditionString_MouseLeave;

				this.lblComparison = new System.Windows.Forms.Label();

				lblComparison.MouseDoubleClick += lblComparison_MouseDoubleClick;
				lblComparison.MouseDown += lblComparison_MouseDown;
				lblComparison.MouseMove += lblComparison_MouseMove;
				lblComparison.MouseEnter += lblConditionString_MouseEnter;
				lblComparison.MouseLeave += lblConditionString_MouseLeave;

				this.SuspendLayout();

				this.btnClose.AutoSize = true;
				this.btnClose.BackColor = System.Drawing.Color.Transparent;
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

				this.lblComparison.BackColor = SystemColors.Control;
				this.lblComparison.Dock = System.Windows.Forms.DockStyle.Fill;
				this.lblComparison.Location = new System.Drawing.Point(0, 0);
				this.lblComparison.Name = "lblConditionString";
				this.lblComparison.Size = new System.Drawing.Size(50, 30);
				this.lblComparison.TabIndex = 6;
				this.lblComparison.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

				// Added first, the button sits at the front of the z-order and draws over the
				// Fill-docked label at its top-left corner.
				this.Controls.Add(this.btnClose);
				this.Controls.Add(this.lblComparison);
				this.ResumeLayout();

			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}

		}


		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Each raise passes this control as sender rather than the inner child, so subscribers
			// see the composite control.
			if (onConditionClose != null)
			{
				onConditionClose(this, e);
			}
		}

		private void lblComparison_MouseDoubleClick(object sender, System.EventArgs e)
		{

			if (onConditionDoubleClick != null)
			{
				onConditionDoubleClick(this, e);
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
				// The label's MouseLeave also fires when the cursor moves onto the button, so the
				// button is hidden only if the cursor, in client coordinates, is outside this
				// control's rectangle.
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
	}
}
