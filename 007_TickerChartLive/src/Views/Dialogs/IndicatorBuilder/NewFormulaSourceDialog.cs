/*
 * Lets the user choose how a new indicator formula starts: from a template or from a blank formula
 * with a new name. Each button opens its own modal dialog. When that dialog returns OK, the
 * handler stores the chosen name (and, for templates, the formula) in the private-set properties,
 * sets DialogResult to OK and closes this dialog. A caller reads ChosenFormulaName and
 * ChosenFormulaEquation only after ShowDialog returns OK. The constructor builds the controls
 * first, then applies direction and translated text, and only then mirrors positions for Arabic.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartInd.FormulaCreator;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.TextTranslation;
using CustomButton = FenvoVo.CustomControls.CustomButton;

namespace TickerChartLive.Views.Dialogs.IndicatorBuilder
{
	public class NewFormulaSourceDialog : CustomForm
	{
		private string chosenFormulaName;
		/// <summary>
		/// Holds the template's formula. It stays null for a blank formula, and it is also left
		/// unset when the template dialog returns no MetaFormula.
		/// </summary>
		private ZenraNixFormula chosenFormulaEquation;
		internal FenvoVo.CustomControls.CustomButton.CustomButton btnFromTemplate;
		internal FenvoVo.CustomControls.CustomButton.CustomButton btnNewFormula;
		internal CustomLabel childFormTitleBar1;
		public string ChosenFormulaName
		{
			get
			{
				return this.chosenFormulaName;
			}
			private set
			{
				this.chosenFormulaName = value;
			}
		}
		public ZenraNixFormula ChosenFormulaEquation
		{
			get
			{
				return this.chosenFormulaEquation;
			}
			private set
			{
				this.chosenFormulaEquation = value;
			}
		}
		/// <summary>
		/// The order matters: UpdateLayout mirrors the Location values assigned in InitDesigner,
		/// and SetControlsText needs the controls to exist first.
		/// </summary>
		public NewFormulaSourceDialog()
		{
			bw.ajz.adtl();
			this.InitDesigner();
			base.IsResizable = false;
			base.ShowMaxButton = false;
			base.ShowMinButton = false;
			this.SetControlsDirection();
			this.SetControlsText();
			this.UpdateLayout();
		}
		private void InitDesigner()
		{
			this.childFormTitleBar1 = new CustomLabel();
			this.btnFromTemplate = new FenvoVo.CustomControls.CustomButton.CustomButton();
			this.btnFromTemplate.Click += new EventHandler(this.btnFromTemplate_Click);
			this.btnNewFormula = new FenvoVo.CustomControls.CustomButton.CustomButton();
			this.btnNewFormula.Click += new EventHandler(this.btnNewFormula_Click);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			// The client area is 500 by 149. The two 178-wide buttons sit at X 40 and X 280 on the
			// same row, at Y 104.
			base.ClientSize = new Size(500, 149);
			base.StartPosition = FormStartPosition.CenterScreen;
			base.Name = bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -972546836);
			this.Text = bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -819539094);
			this.childFormTitleBar1.AutoSize = false;
			this.childFormTitleBar1.BackColor = Color.Transparent;
			this.childFormTitleBar1.Location = new Point(16, 47);
			this.childFormTitleBar1.Name = bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994545071);
			this.childFormTitleBar1.Size = new Size(468, 40);
			this.childFormTitleBar1.TabIndex = 4;
			this.childFormTitleBar1.Text = bv.ajj.tE1kD1vbB(-390272926 ^ -390323578);
			this.childFormTitleBar1.NonResizableFont = true;
			this.btnFromTemplate.Size = new Size(178, 25);
			this.btnFromTemplate.Location = new Point(40, 104);
			this.btnFromTemplate.Name = bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1203509914);
			this.btnFromTemplate.TabIndex = 6;
			this.btnFromTemplate.NonResizableFont = true;
			this.btnNewFormula.Location = new Point(280, 104);
			this.btnNewFormula.Size = new Size(178, 25);
			this.btnNewFormula.Name = bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -67859722);
			this.btnNewFormula.TabIndex = 7;
			this.btnNewFormula.NonResizableFont = true;
			base.Controls.Add(this.childFormTitleBar1);
			base.Controls.Add(this.btnNewFormula);
			base.Controls.Add(this.btnFromTemplate);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		private void SetControlsDirection()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			this.RightToLeft = RightToLeft.Yes;
		}
		private void SetControlsText()
		{
			// Each text passes a different number as the second argument to ArabizingFormText.
			base.TitleText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1826026672 ^ 1825971972), 46);
			this.childFormTitleBar1.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899191959), 47);
			this.btnFromTemplate.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083885620), 48);
			this.btnNewFormula.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979074075), 49);
		}
		/// <summary>
		/// Reflects every control horizontally when the UI is Arabic. The new X is Width minus the
		/// control's width minus its old X. For example, if Width is 500, btnFromTemplate (X 40,
		/// width 178) moves to X 282. It runs once, from the constructor; a second call would flip
		/// the controls back.
		/// </summary>
		private void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			foreach (Control control in base.Controls)
			{
				control.Location = new Point(base.Width - control.Size.Width - control.Location.X, control.Location.Y);
			}
		}
		private void btnFromTemplate_Click(object sender, EventArgs e)
		{
			// The action is logged before the template dialog opens, so it is recorded even when
			// the user cancels.
			ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderNewFormulaFromTemplate, "", "");
			IndicatorsTemplateDialog indicatorsTemplateDialog = new IndicatorsTemplateDialog();
			if (indicatorsTemplateDialog.ShowDialog() == DialogResult.OK)
			{
				// A null MetaFormula leaves ChosenFormulaEquation as it was, which is null for a
				// fresh dialog. The name is still set and the dialog still closes with OK.
				if (indicatorsTemplateDialog.MetaFormula != null)
				{
					this.ChosenFormulaEquation = indicatorsTemplateDialog.MetaFormula;
				}
				// The selected template name goes through PrepareTemplateName rather than being
				// used as is.
				this.ChosenFormulaName = ZenraNixFormulasOperation.Instance.PrepareTemplateName(indicatorsTemplateDialog.SelectedName);
				base.DialogResult = DialogResult.OK;
				base.Close();
			}
		}
		private void btnNewFormula_Click(object sender, EventArgs e)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderNewFormula, "", "");
			NewFormulaNameDialog newFormulaNameDialog = new NewFormulaNameDialog();
			if (newFormulaNameDialog.ShowDialog() == DialogResult.OK)
			{
				this.ChosenFormulaName = newFormulaNameDialog.ChosedFormulaName;
				// A null equation is how a caller tells a blank formula apart from a
				// template-based one.
				this.ChosenFormulaEquation = null;
				base.DialogResult = DialogResult.OK;
				base.Close();
			}
		}
	}
}
