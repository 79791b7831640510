/*
 * Shows a fixed-size dialog in which the user fills in a NewTechnicalStrategyControl and saves it
 * as a new technical strategy. The constructor builds the form and its controls, then applies
 * right-to-left direction, translated texts and mirrored positions when GlobalFlags.IsArabic is
 * set. On Load the hosted control fills its interval and conditional-format choices. OK asks
 * TechnicalStrategyService for a fresh id and saves the control's content. Only when that save
 * succeeds is the id exposed through newStrategyId and the dialog closed with DialogResult.OK.
 * Most methods log exceptions to ServerLogger instead of rethrowing them.
 */
using Common;
using Common.ServerLogger;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.TechnicalStrategy;
namespace TickerChartLive.Views.Dialogs.TechnicalStrategy
{
	public class AddNewTechnicalStrategyDialog : CustomDialogBox
	{
		/// <summary>
		/// Assigned only by Save after a successful save, so it keeps its default of null unless
		/// the dialog ends with DialogResult.OK.
		/// </summary>
		private string _NewStrategyId;

		internal NewTechnicalStrategyControl newTechnicalStrategyControl1;

		internal CustomButton btnOK;

		internal CustomButton btnCancel;

		private IContainer components;

		public string newStrategyId
		{
			get
			{
				return this._NewStrategyId;
			}
			private set
			{
				this._NewStrategyId = value;
			}
		}

		public AddNewTechnicalStrategyDialog()
		{
			AssemblyGuard.Initialize();
			try
			{
				base.AutoScaleMode = AutoScaleMode.None;
				this.InitializeComponent();
				// Creates the strategy control and buttons; SetControlsText and UpdateLayout below
				// need these controls to exist, and UpdateLayout also needs their final sizes and
				// positions.
				this.InitDesigner();
				base.IsResizable = false;
				base.ShowMaxButton = false;
				base.ShowMinButton = false;
				this.SetControlsDirection();
				this.SetControlsText();
				this.UpdateLayout();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		public void InitDesigner()
		{
			try
			{
				this.newTechnicalStrategyControl1 = new NewTechnicalStrategyControl();
				this.btnOK = new CustomButton();
				this.btnOK.Click += new EventHandler(this.btnOK_Click);
				this.btnCancel = new CustomButton();
				this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
				base.SuspendLayout();
				this.newTechnicalStrategyControl1.BackColor = Color.Transparent;
				this.newTechnicalStrategyControl1.Location = new Point(15, 40);
				this.newTechnicalStrategyControl1.Name = DataSourceProvider.GetString(1970562279 ^ 1970577617);
				this.newTechnicalStrategyControl1.Size = new Size(805, 521);
				this.newTechnicalStrategyControl1.TabIndex = 0;
				this.newTechnicalStrategyControl1.TabStop = false;
				// Placeholder text; SetControlsText replaces it with the translated caption.
				this.btnOK.Text = DataSourceProvider.GetString(112865589 << 1 ^ 225723728);
				this.btnOK.Location = new Point(680, 580);
				this.btnOK.Name = DataSourceProvider.GetString(-340941255 ^ -340950661);
				this.btnOK.Size = new Size(75, 22);
				this.btnOK.TabIndex = 1;
				this.btnOK.NonResizableFont = true;
				this.btnCancel.Text = DataSourceProvider.GetString(unchecked(-2103011673 - -1531974587) ^ -571044536);
				// Places Cancel 10 pixels right of OK: OK's right edge is 680 + 75 = 755, so
				// Cancel starts at x = 765.
				this.btnCancel.Location = new Point(this.btnOK.Right + 10, 580);
				this.btnCancel.Name = DataSourceProvider.GetString(-384280483 ^ -384285745);
				this.btnCancel.Size = new Size(75, 22);
				this.btnCancel.TabIndex = 2;
				this.btnCancel.NonResizableFont = true;
				base.Controls.Add(this.newTechnicalStrategyControl1);
				base.Controls.Add(this.btnOK);
				base.Controls.Add(this.btnCancel);
				base.ResumeLayout(false);
				base.PerformLayout();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void SetControlsDirection()
		{
			try
			{
				if (GlobalFlags.IsArabic)
				{
					this.RightToLeft = RightToLeft.Yes;
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void SetControlsText()
		{
			try
			{
				base.TitleText = TcTextTranslation.ArabizingFormText(DataSourceProvider.GetString(834744009 ^ 834672753), 0);
				this.btnOK.Text = TcTextTranslation.ArabizingFormText(DataSourceProvider.GetString(-553394129 ^ -553462121), 1);
				this.btnCancel.Text = TcTextTranslation.ArabizingFormText(DataSourceProvider.GetString(2001257685 ^ 2001334893), 2);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void UpdateLayout()
		{
			try
			{
				if (GlobalFlags.IsArabic)
				{
					// Mirrors each x as Width - controlWidth - x, keeping the same gap from the
					// opposite edge. For a form width W, OK at 680 moves to W - 755 and Cancel at
					// 765 moves to W - 840, so Cancel ends up left of OK.
					this.newTechnicalStrategyControl1.Location = new Point(base.Width - this.newTechnicalStrategyControl1.Size.Width - this.newTechnicalStrategyControl1.Location.X, this.newTechnicalStrategyControl1.Location.Y);
					this.btnCancel.Location = new Point(base.Width - this.btnCancel.Size.Width - this.btnCancel.Location.X, this.btnCancel.Location.Y);
					this.btnOK.Location = new Point(base.Width - this.btnOK.Size.Width - this.btnOK.Location.X, this.btnOK.Location.Y);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// Wired to Load in InitializeComponent, so the control's lists are filled before the
		/// dialog is first shown.
		/// </summary>
		private void frm_AddNewTechnicalStrategy_Load(object sender, EventArgs e)
		{
			try
			{
				this.newTechnicalStrategyControl1.LoadAvailbleIntervals();
				this.newTechnicalStrategyControl1.LoadConditionalFormat();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				// When Save returns false, no DialogResult is set and the dialog stays open for
				// correction.
				if (this.Save())
				{
					base.DialogResult = DialogResult.OK;
					base.Close();
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		private bool Save()
		{
			TechnicalStrategyInfo technicalStrategyInfo;
			bool rv, lv;
			try
			{
				technicalStrategyInfo = new TechnicalStrategyInfo();
				// The id is requested before saving and is copied to _NewStrategyId only after
				// SaveStrategy succeeds. The two ref flags are not read after the call.
				technicalStrategyInfo.Id = TechnicalStrategyService.Instance.GetStrategy_NewID();
				rv = false;
				lv = false;
				if (TechnicalStrategyService.Instance.SaveStrategy(technicalStrategyInfo, this.newTechnicalStrategyControl1, ref rv, ref lv))
				{
					this._NewStrategyId = technicalStrategyInfo.Id;
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
			// Reached only after an exception has been logged, so any failure counts as not saved.
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			base.AutoScaleMode = AutoScaleMode.Font;
			this.Text = DataSourceProvider.GetString(-1639008251 << 6 ^ -1817233500);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			this.Load += this.frm_AddNewTechnicalStrategy_Load;
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(835, 615);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = DataSourceProvider.GetString(138115654 ^ 138038434);
			base.ShowIcon = false;
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
