/*
 * Builds a settings panel where the user turns vertical and horizontal chart gridlines on or off
 * and picks their colors, editing a grid-colors properties object handed in by the caller. The
 * constructor creates the child controls in code, applies right-to-left direction and translated
 * captions, mirrors positions for Arabic, and then loads the values from the properties. Edits
 * stay in the controls until GetProperties copies them back into that same object. Restore
 * Defaults only refreshes the controls from a fresh theme-colored object, so nothing is committed
 * until GetProperties runs. Every step catches and logs exceptions instead of letting them escape.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using FenvoVo;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using Common.ServerLogger;
using Common;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.ApplicationSettings
{
	/// <summary>
	/// The designer-generated InitializeComponent only names and sizes the control to 425x400; all
	/// child controls are created and placed by InitDesigner.
	/// </summary>
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class ApplicationGridlinesColorsControl : System.Windows.Forms.UserControl
	{
		
		//UserControl overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				// Running base.Dispose in finally keeps the base cleanup happening even when
				// disposing the component list throws.
				base.Dispose(disposing);
			}
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.Container components;

		/// <summary>
		/// The caller's properties object, kept by reference; GetProperties writes the control
		/// values into it, while SetProperties reads from whatever object it is given and leaves
		/// this field unchanged.
		/// </summary>
		private TickerChartLive_Properties.clsApplicationProperties_GridColors Props;
		internal FenvoVo.CustomControls.CustomLabel lblVerticalGridlines;
		internal FenvoVo.CustomControls.CustomCheckBox chkShowVerticalGridlines;
		internal FenvoVo.CustomControls.CustomLabel lblVerticalGridlinesColor;
		internal FenvoVo.CustomControls.CustomColorPicker colorVerticalGridlines;
		internal FenvoVo.CustomControls.CustomColorPicker colorHorizontalGridlines;
		internal FenvoVo.CustomControls.CustomLabel lblHorizontalGridlinesColor;
		internal FenvoVo.CustomControls.CustomCheckBox chkShowHorizontalGridlines;
		internal FenvoVo.CustomControls.CustomButton.CustomButton btnRestoreDefaults;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ApplicationGridlinesColorsControl";
			this.Size = new System.Drawing.Size(425, 400);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public ApplicationGridlinesColorsControl(TickerChartLive_Properties.clsApplicationProperties_GridColors Properties)
		{
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			//This call is required by the Windows Form Designer.
			InitializeComponent();

			//Add any initialization after the InitializeComponent() call
			InitDesigner();

			// These three styles together make the control paint itself through an off-screen
			// buffer during WM_PAINT, which reduces flicker.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			// The order matters: controls must exist before direction and text are set, and
			// UpdateLayout mirrors positions using the final sizes and the 425-pixel width from
			// InitializeComponent.
			Props = Properties;
			SetControlsDirection();
			SetControlsText();
			setControlsProperties();
			UpdateLayout();
			// Loading values comes last because the CheckedChanged handlers are already attached,
			// so setting Checked here can also sync the enabled state of the color pickers.
			SetProperties(Props);
		}

		void InitDesigner()
		{
			try
			{
				lblVerticalGridlines = new CustomLabel();
				chkShowVerticalGridlines = new CustomCheckBox();
				// The handler is attached before any value is loaded, so later assignments to
				// Checked from SetProperties reach it.
				chkShowVerticalGridlines.CheckedChanged += chkShowVerticalGridlines_CheckedChanged;
				lblVerticalGridlinesColor = new CustomLabel();
				colorVerticalGridlines = new CustomColorPicker();
				colorHorizontalGridlines = new CustomColorPicker();
				lblHorizontalGridlinesColor = new CustomLabel();
				chkShowHorizontalGridlines = new CustomCheckBox();
				chkShowHorizontalGridlines.CheckedChanged += chkShowHorizontalGridlines_CheckedChanged;
				btnRestoreDefaults = new FenvoVo.CustomControls.CustomButton.CustomButton();
				btnRestoreDefaults.Click += btnRestoreDefaults_Click;
				this.SuspendLayout();
				// 
				// lblVerticalGridlines
				// 
				this.lblVerticalGridlines.AutoSize = true;
				this.lblVerticalGridlines.BackColor = System.Drawing.Color.Transparent;
				// Locations are given for left-to-right layout; UpdateLayout flips the X
				// coordinates when the interface is Arabic.
				this.lblVerticalGridlines.Location = new System.Drawing.Point(18, 2);
				this.lblVerticalGridlines.Name = "lblVerticalGridlines";
				this.lblVerticalGridlines.Size = new System.Drawing.Size(99, 19);
				this.lblVerticalGridlines.TabIndex = 0;
				this.lblVerticalGridlines.Text = "Vertical Gridlines";
				this.lblVerticalGridlines.NonResizableFont = true;
				// 
				// chkShowVerticalGridlines
				// 
				this.chkShowVerticalGridlines.BackColor = System.Drawing.Color.Transparent;
				// Each color label and picker sits on the row just below its checkbox: the
				// vertical group at Y 45 and 71, the horizontal group at Y 112 and 138.
				this.chkShowVerticalGridlines.Location = new System.Drawing.Point(22, 45);
				this.chkShowVerticalGridlines.Name = "chkShowVerticalGridlines";
				this.chkShowVerticalGridlines.Size = new System.Drawing.Size(236, 23);
				this.chkShowVerticalGridlines.TabIndex = 1;
				this.chkShowVerticalGridlines.Text = "Show Vertical Gridlines";
				this.chkShowVerticalGridlines.UseVisualStyleBackColor = false;
				this.chkShowVerticalGridlines.NonResizableFont = true;
				// 
				// lblVerticalGridlinesColor
				// 
				this.lblVerticalGridlinesColor.AutoSize = true;
				this.lblVerticalGridlinesColor.BackColor = System.Drawing.Color.Transparent;
				this.lblVerticalGridlinesColor.Location = new System.Drawing.Point(43, 71);
				this.lblVerticalGridlinesColor.Name = "lblVerticalGridlinesColor";
				this.lblVerticalGridlinesColor.Size = new System.Drawing.Size(94, 18);
				this.lblVerticalGridlinesColor.TabIndex = 2;
				this.lblVerticalGridlinesColor.Text = "Gridlines Color";
				this.lblVerticalGridlinesColor.NonResizableFont = true;
				// 
				// colorVerticalGridlines
				// 
				this.colorVerticalGridlines.Color = System.Drawing.Color.White;
				this.colorVerticalGridlines.Image = null;
				this.colorVerticalGridlines.Location = new System.Drawing.Point(221, 71);
				this.colorVerticalGridlines.MouseOverImage = null;
				this.colorVerticalGridlines.Name = "colorVerticalGridlines";
				this.colorVerticalGridlines.Size = new System.Drawing.Size(53, 19);
				this.colorVerticalGridlines.TabIndex = 3;
				// 
				// colorHorizontalGridlines
				// 
				this.colorHorizontalGridlines.Color = System.Drawing.Color.White;
				this.colorHorizontalGridlines.Image = null;
				this.colorHorizontalGridlines.Location = new System.Drawing.Point(221, 138);
				this.colorHorizontalGridlines.MouseOverImage = null;
				this.colorHorizontalGridlines.Name = "colorHorizontalGridlines";
				this.colorHorizontalGridlines.Size = new System.Drawing.Size(53, 19);
				this.colorHorizontalGridlines.TabIndex = 6;
				// 
				// lblHorizontalGridlinesColor
				// 
				this.lblHorizontalGridlinesColor.AutoSize = true;
				this.lblHorizontalGridlinesColor.BackColor = System.Drawing.Color.Transparent;
				this.lblHorizontalGridlinesColor.Location = new System.Drawing.Point(43, 138);
				this.lblHorizontalGridlinesColor.Name = "lblHorizontalGridlinesColor";
				this.lblHorizontalGridlinesColor.Size = new System.Drawing.Size(94, 18);
				this.lblHorizontalGridlinesColor.TabIndex = 5;
				this.lblHorizontalGridlinesColor.Text = "Gridlines Color";
				this.lblHorizontalGridlinesColor.NonResizableFont = true;
				// 
				// chkShowHorizontalGridlines
				// 
				this.chkShowHorizontalGridlines.BackColor = System.Drawing.Color.Transparent;
				this.chkShowHorizontalGridlines.Location = new System.Drawing.Point(22, 112);
				this.chkShowHorizontalGridlines.Name = "chkShowHorizontalGridlines";
				this.chkShowHorizontalGridlines.Size = new System.Drawing.Size(236, 23);
				this.chkShowHorizontalGridlines.TabIndex = 4;
				this.chkShowHorizontalGridlines.Text = "Show Horizontal Gridlines";
				this.chkShowHorizontalGridlines.UseVisualStyleBackColor = false;
				this.chkShowHorizontalGridlines.NonResizableFont = true;
				// 
				// btnRestoreDefaults
				// 
				this.btnRestoreDefaults.Location = new System.Drawing.Point(215, 375);
				this.btnRestoreDefaults.Name = "btnRestoreDefaults";
				this.btnRestoreDefaults.Size = new System.Drawing.Size(190, 22);
				this.btnRestoreDefaults.TabIndex = 7;
				// No caption is set here; SetControlsText supplies the translated button text.
				this.btnRestoreDefaults.NonResizableFont = true;
				// 
				// ApplicationGridlinesColorsControl
				// 
				this.Controls.Add(this.btnRestoreDefaults);
				this.Controls.Add(this.colorHorizontalGridlines);
				this.Controls.Add(this.lblHorizontalGridlinesColor);
				this.Controls.Add(this.chkShowHorizontalGridlines);
				this.Controls.Add(this.colorVerticalGridlines);
				this.Controls.Add(this.lblVerticalGridlinesColor);
				this.Controls.Add(this.chkShowVerticalGridlines);
				this.Controls.Add(this.lblVerticalGridlines);
				this.ResumeLayout(false);
				this.PerformLayout();
			}
			catch (Exception ex)
			{
				// If construction fails partway, the remaining fields stay null; later methods hit
				// that in their own try blocks and only log it.
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void SetControlsDirection()
		{
			try
			{
				// Only the checkboxes, color labels, pickers and button are switched to
				// right-to-left; the top heading label keeps its default direction.
				if (GlobalFlags.IsArabic)
				{
					chkShowVerticalGridlines.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
					lblVerticalGridlinesColor.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
					colorVerticalGridlines.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
					chkShowHorizontalGridlines.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
					lblHorizontalGridlinesColor.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
					colorHorizontalGridlines.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
					btnRestoreDefaults.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void SetControlsText()
		{
			try
			{
				// Each caption goes through the translation service with its English text and a
				// numeric id; the two "Gridlines Color" labels use separate ids, 56 and 58.
				lblVerticalGridlines.Text = TcTextTranslation.ArabizingFormText("Vertical Gridlines", 54);
				chkShowVerticalGridlines.Text = TcTextTranslation.ArabizingFormText("Show Vertical Gridlines", 55);
				lblVerticalGridlinesColor.Text = TcTextTranslation.ArabizingFormText("Gridlines Color", 56);
				chkShowHorizontalGridlines.Text = TcTextTranslation.ArabizingFormText("Show Horizontal Gridlines", 57);
				lblHorizontalGridlinesColor.Text = TcTextTranslation.ArabizingFormText("Gridlines Color", 58);
				btnRestoreDefaults.Text = TcTextTranslation.ArabizingFormText("Restore Defaults", 27);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void setControlsProperties()
		{
		}

		private void UpdateLayout()
		{
			try
			{
				// In left-to-right mode positions are left exactly as InitDesigner placed them.
				if (GlobalFlags.IsArabic)
				{
					// Each control keeps its Y and takes the same gap from the right edge that it
					// had from the left: for this label, 425 - 99 - 18 = 308.
					lblVerticalGridlines.Location = new System.Drawing.Point(Width - lblVerticalGridlines.Size.Width - lblVerticalGridlines.Location.X, lblVerticalGridlines.Location.Y);
					chkShowVerticalGridlines.Location = new System.Drawing.Point(Width - chkShowVerticalGridlines.Size.Width - chkShowVerticalGridlines.Location.X, chkShowVerticalGridlines.Location.Y);
					lblVerticalGridlinesColor.Location = new System.Drawing.Point(Width - lblVerticalGridlinesColor.Size.Width - lblVerticalGridlinesColor.Location.X, lblVerticalGridlinesColor.Location.Y);
					colorVerticalGridlines.Location = new System.Drawing.Point(Width - colorVerticalGridlines.Size.Width - colorVerticalGridlines.Location.X, colorVerticalGridlines.Location.Y);
					chkShowHorizontalGridlines.Location = new System.Drawing.Point(Width - chkShowHorizontalGridlines.Size.Width - chkShowHorizontalGridlines.Location.X, chkShowHorizontalGridlines.Location.Y);
					lblHorizontalGridlinesColor.Location = new System.Drawing.Point(Width - lblHorizontalGridlinesColor.Size.Width - lblHorizontalGridlinesColor.Location.X, lblHorizontalGridlinesColor.Location.Y);
					colorHorizontalGridlines.Location = new System.Drawing.Point(Width - colorHorizontalGridlines.Size.Width - colorHorizontalGridlines.Location.X, colorHorizontalGridlines.Location.Y);
					// The button at X 215 with width 190 moves to 425 - 190 - 215 = 20, so it ends
					// up near the left edge.
					btnRestoreDefaults.Location = new System.Drawing.Point(Width - btnRestoreDefaults.Size.Width - btnRestoreDefaults.Location.X, btnRestoreDefaults.Location.Y);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// The four values are copied in order; if the object is null or a getter throws, the
		/// exception is logged and controls set before the failure keep their new values.
		/// </summary>
		public void SetProperties(TickerChartLive_Properties.clsApplicationProperties_GridColors Properties)
		{
			try
			{
				chkShowVerticalGridlines.Checked = Properties.ShowVerticalGridlines;
				colorVerticalGridlines.Color = Properties.VerticalGridlinesColor;
				chkShowHorizontalGridlines.Checked = Properties.ShowHorizontalGridlines;
				colorHorizontalGridlines.Color = Properties.HorizontalGridlinesColor;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Callers must invoke this to commit edits; it writes into the object held in Props rather
		/// than returning a new one.
		/// </summary>
		public void GetProperties()
		{
			try
			{
				Props.ShowVerticalGridlines = chkShowVerticalGridlines.Checked;
				Props.VerticalGridlinesColor = colorVerticalGridlines.Color;
				Props.ShowHorizontalGridlines = chkShowHorizontalGridlines.Checked;
				Props.HorizontalGridlinesColor = colorHorizontalGridlines.Color;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void btnRestoreDefaults_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The reset only proceeds when the user answers Yes in the confirmation dialog
				// owned by the containing form; any other answer leaves the controls untouched.
				if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Restore Defaults ?", 0), "", TcTextTranslation.ArabizingFormText("Are you sure you want  to restore defaults?", 72)), FindForm(), false) == DialogResult.Yes)
				{
					// A fresh properties object with theme colors applied provides the default
					// values without changing Props.
					TickerChartLive_Properties.clsApplicationProperties_GridColors prop = new TickerChartLive_Properties.clsApplicationProperties_GridColors();
					prop.SetThemeColors();
					// Loading the defaults into the controls also runs the CheckedChanged handlers
					// as the checkboxes change, so the pickers' enabled state follows the new
					// values.
					SetProperties(prop);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void chkShowHorizontalGridlines_CheckedChanged(object sender, System.EventArgs e)
		{
			// When the horizontal gridlines are hidden, the color label is shown as disabled and
			// the picker is turned off, but the stored color is left unchanged.
			lblHorizontalGridlinesColor.MarkAsDisabled = !chkShowHorizontalGridlines.Checked;
			colorHorizontalGridlines.Enabled = chkShowHorizontalGridlines.Checked;
		}

		private void chkShowVerticalGridlines_CheckedChanged(object sender, System.EventArgs e)
		{
			// Mirrors the horizontal handler: unchecking marks the vertical color label disabled
			// and turns off its picker, and checking reverses both.
			lblVerticalGridlinesColor.MarkAsDisabled = !chkShowVerticalGridlines.Checked;
			colorVerticalGridlines.Enabled = chkShowVerticalGridlines.Checked;
		}
	}
}
