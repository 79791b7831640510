/*
 * Builds a settings page of eight checkboxes under a heading label that switch parts of the market
 * summary on or off, and keeps them in step with an ApplicationMarketSummariesProperties object.
 * The constructor runs in a fixed order: it sizes the control, creates and stacks the children,
 * sets translated captions, mirrors positions for Arabic, then loads each checkbox from the
 * options. Toggling a checkbox writes nothing back; the owner calls GetProperties to copy the
 * checkbox states into the options object held since construction.
 */
using System.Windows.Forms;
using System.Drawing;
using Common;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.ApplicationSettings
{
   public class ApplicationMarketSummaySettingControl : UserControl
   {
	  /// <summary>
	  /// Options read by SetProperties and written by GetProperties; it is the object given to the
	  /// constructor and is never reassigned.
	  /// </summary>
	  private ApplicationMarketSummariesProperties myMarketSummaryOptions;
	  private FenvoVo.CustomControls.CustomLabel MarketSummaryShowAddMarketWatchAndChartLabel;
	  private FenvoVo.CustomControls.CustomCheckBox chkMarketSummaryShowAddMarketWatchAndChart;
	  private FenvoVo.CustomControls.CustomCheckBox chkMarketSummaryShowMarketStatus;
	  private FenvoVo.CustomControls.CustomCheckBox chkMarketSummaryShowMarketCloseChangeAndPercent;
	  private FenvoVo.CustomControls.CustomCheckBox chkMarketSummaryShowMarketVolume;
	  private FenvoVo.CustomControls.CustomCheckBox chkMarketSummaryShowMarketValues;
	  private FenvoVo.CustomControls.CustomCheckBox chkMarketSummaryShowMarketTrades;
	  private FenvoVo.CustomControls.CustomCheckBox chkMarketSummaryShowMarketGainerUnChangeLoserCompanies;
	  private FenvoVo.CustomControls.CustomCheckBox chkMarketSummaryShowMarketLiquidity;
	  private System.ComponentModel.IContainer components;

	  public ApplicationMarketSummaySettingControl(ApplicationMarketSummariesProperties properties)
	  {
		 this.myMarketSummaryOptions = properties;

		 // InitializeComponent must run first: it sets Size to 425x400, and InitDesginer derives
		 // every child width from this.Width, giving 425 - 40 = 385 pixels; with the calls swapped
		 // the children would be sized from the default width.
		 InitializeComponent();
		 InitDesginer();
		 SetControlsText();
		 // UpdateLayout needs the children already placed by InitDesginer; it reads the width at
		 // this moment, so later resizing by the owner does not redo the mirroring.
		 this.UpdateLayout();
		 // Loading values last means the checkboxes already show the stored options when the page
		 // first appears.
		 this.SetProperties();
	  }
	  /// <summary>
	  /// Creates the label and checkboxes, stacks them in one column and adds them to Controls,
	  /// with layout suspended so the children are not laid out one by one.
	  /// </summary>
	  private void InitDesginer()
	  {
		 this.MarketSummaryShowAddMarketWatchAndChartLabel = new FenvoVo.CustomControls.CustomLabel();
		 this.chkMarketSummaryShowAddMarketWatchAndChart = new FenvoVo.CustomControls.CustomCheckBox();
		 this.chkMarketSummaryShowMarketStatus = new FenvoVo.CustomControls.CustomCheckBox();
		 this.chkMarketSummaryShowMarketCloseChangeAndPercent = new FenvoVo.CustomControls.CustomCheckBox();
		 this.chkMarketSummaryShowMarketVolume = new FenvoVo.CustomControls.CustomCheckBox();
		 this.chkMarketSummaryShowMarketValues = new FenvoVo.CustomControls.CustomCheckBox();
		 this.chkMarketSummaryShowMarketTrades = new FenvoVo.CustomControls.CustomCheckBox();
		 this.chkMarketSummaryShowMarketGainerUnChangeLoserCompanies = new FenvoVo.CustomControls.CustomCheckBox();
		 this.chkMarketSummaryShowMarketLiquidity = new FenvoVo.CustomControls.CustomCheckBox();
		 this.SuspendLayout();


		 this.MarketSummaryShowAddMarketWatchAndChartLabel.BackColor = System.Drawing.Color.Transparent;
		 // The label sits at (20, 2) and is 21 high, so its Bottom is 23.
		 this.MarketSummaryShowAddMarketWatchAndChartLabel.Location = new System.Drawing.Point(20, 2);
		 this.MarketSummaryShowAddMarketWatchAndChartLabel.Size = new System.Drawing.Size(this.Width - 40, 21);
		 this.MarketSummaryShowAddMarketWatchAndChartLabel.NonResizableFont = true;

		 this.chkMarketSummaryShowAddMarketWatchAndChart.BackColor = System.Drawing.Color.Transparent;
		 // The first checkbox is indented to x = 40 and placed 20 pixels below the label, at y =
		 // 23 + 20 = 43; every later checkbox copies this Left.
		 this.chkMarketSummaryShowAddMarketWatchAndChart.Location = new System.Drawing.Point(40, this.MarketSummaryShowAddMarketWatchAndChartLabel.Bottom + 20);
		 this.chkMarketSummaryShowAddMarketWatchAndChart.Size = new System.Drawing.Size(this.Width - 40, 21);
		 this.chkMarketSummaryShowAddMarketWatchAndChart.NonResizableFont = true;

		 this.chkMarketSummaryShowMarketStatus.BackColor = System.Drawing.Color.Transparent;
		 // Each further checkbox starts 15 pixels below the one before; with height 21 the tops
		 // run 43, 79, 115, 151, 187, 223, 259 and 295, so the last ends at 316, inside the
		 // 400-pixel height.
		 this.chkMarketSummaryShowMarketStatus.Location = new System.Drawing.Point(this.chkMarketSummaryShowAddMarketWatchAndChart.Left, this.chkMarketSummaryShowAddMarketWatchAndChart.Bottom + 15);
		 this.chkMarketSummaryShowMarketStatus.Size = new System.Drawing.Size(this.Width - 40, 21);
		 this.chkMarketSummaryShowMarketStatus.NonResizableFont = true;

		 this.chkMarketSummaryShowMarketCloseChangeAndPercent.BackColor = System.Drawing.Color.Transparent;
		 this.chkMarketSummaryShowMarketCloseChangeAndPercent.Location = new System.Drawing.Point(this.chkMarketSummaryShowAddMarketWatchAndChart.Left, this.chkMarketSummaryShowMarketStatus.Bottom + 15);
		 this.chkMarketSummaryShowMarketCloseChangeAndPercent.Size = new System.Drawing.Size(this.Width - 40, 21);
		 this.chkMarketSummaryShowMarketCloseChangeAndPercent.NonResizableFont = true;

		 this.chkMarketSummaryShowMarketVolume.BackColor = System.Drawing.Color.Transparent;
		 this.chkMarketSummaryShowMarketVolume.Location = new System.Drawing.Point(this.chkMarketSummaryShowAddMarketWatchAndChart.Left, this.chkMarketSummaryShowMarketCloseChangeAndPercent.Bottom + 15);
		 this.chkMarketSummaryShowMarketVolume.Size = new System.Drawing.Size(this.Width - 40, 21);
		 this.chkMarketSummaryShowMarketVolume.NonResizableFont = true;

		 this.chkMarketSummaryShowMarketValues.BackColor = System.Drawing.Color.Transparent;
		 this.chkMarketSummaryShowMarketValues.Location = new System.Drawing.Point(this.chkMarketSummaryShowAddMarketWatchAndChart.Left, this.chkMarketSummaryShowMarketVolume.Bottom + 15);
		 this.chkMarketSummaryShowMarketValues.Size = new System.Drawing.Size(this.Width - 40, 21);
		 this.chkMarketSummaryShowMarketValues.NonResizableFont = true;

		 this.chkMarketSummaryShowMarketTrades.BackColor = System.Drawing.Color.Transparent;
		 this.chkMarketSummaryShowMarketTrades.Location = new System.Drawing.Point(this.chkMarketSummaryShowAddMarketWatchAndChart.Left, this.chkMarketSummaryShowMarketValues.Bottom + 15);
		 this.chkMarketSummaryShowMarketTrades.Size = new System.Drawing.Size(this.Width - 40, 21);
		 this.chkMarketSummaryShowMarketTrades.NonResizableFont = true;

		 this.chkMarketSummaryShowMarketGainerUnChangeLoserCompanies.BackColor = System.Drawing.Color.Transparent;
		 this.chkMarketSummaryShowMarketGainerUnChangeLoserCompanies.Location = new System.Drawing.Point(this.chkMarketSummaryShowAddMarketWatchAndChart.Left, this.chkMarketSummaryShowMarketTrades.Bottom + 15);
		 this.chkMarketSummaryShowMarketGainerUnChangeLoserCompanies.Size = new System.Drawing.Size(this.Width - 40, 21);
		 this.chkMarketSummaryShowMarketGainerUnChangeLoserCompanies.NonResizableFont = true;

		 this.chkMarketSummaryShowMarketLiquidity.BackColor = System.Drawing.Color.Transparent;
		 this.chkMarketSummaryShowMarketLiquidity.Location = new System.Drawing.Point(this.chkMarketSummaryShowAddMarketWatchAndChart.Left, this.chkMarketSummaryShowMarketGainerUnChangeLoserCompanies.Bottom + 15);
		 this.chkMarketSummaryShowMarketLiquidity.Size = new System.Drawing.Size(this.Width - 40, 21);
		 this.chkMarketSummaryShowMarketLiquidity.NonResizableFont = true;

		 // Only children in Controls are drawn, walked by UpdateLayout and disposed along with
		 // this control by the base Dispose.
		 this.Controls.Add(this.MarketSummaryShowAddMarketWatchAndChartLabel);
		 this.Controls.Add(this.chkMarketSummaryShowAddMarketWatchAndChart);
		 this.Controls.Add(this.chkMarketSummaryShowMarketStatus);
		 this.Controls.Add(this.chkMarketSummaryShowMarketCloseChangeAndPercent);
		 this.Controls.Add(this.chkMarketSummaryShowMarketVolume);
		 this.Controls.Add(this.chkMarketSummaryShowMarketValues);
		 this.Controls.Add(this.chkMarketSummaryShowMarketTrades);
		 this.Controls.Add(this.chkMarketSummaryShowMarketGainerUnChangeLoserCompanies);
		 this.Controls.Add(this.chkMarketSummaryShowMarketLiquidity);

		 // ResumeLayout(false) ends the suspension without a layout pass; PerformLayout then runs
		 // a single pass for all children.
		 this.ResumeLayout(false);
		 this.PerformLayout();
	  }
	  /// <summary>
	  /// Each caption goes through TcTextTranslation.ArabizingFormText with its English text and
	  /// its own numeric key.
	  /// </summary>
	  private void SetControlsText()
	  {
		 this.MarketSummaryShowAddMarketWatchAndChartLabel.Text = TcTextTranslation.ArabizingFormText(
			"Show 'Add adr MarketWatch information' Toggles:", 144);
		 this.chkMarketSummaryShowAddMarketWatchAndChart.Text  = TcTextTranslation.ArabizingFormText(
			"Add Graphs",143);
		 this.chkMarketSummaryShowMarketStatus.Text = TcTextTranslation.ArabizingFormText(
			"Show Market Status", 145);
		 this.chkMarketSummaryShowMarketCloseChangeAndPercent.Text = TcTextTranslation.ArabizingFormText(
			"Show first summary after close", 146);
		 this.chkMarketSummaryShowMarketVolume.Text = TcTextTranslation.ArabizingFormText(
			"Show Market Volume", 147);
		 this.chkMarketSummaryShowMarketValues.Text = TcTextTranslation.ArabizingFormText(
			"Show Market Value", 148);
		 this.chkMarketSummaryShowMarketTrades.Text = TcTextTranslation.ArabizingFormText(
			"Show Market Trades", 149);
		 this.chkMarketSummaryShowMarketGainerUnChangeLoserCompanies.Text = TcTextTranslation.ArabizingFormText(
			"Show Gainer, UnChange and Loser Companies", 150);
		 this.chkMarketSummaryShowMarketLiquidity.Text = TcTextTranslation.ArabizingFormText(
			"Show Market Liquidity", 151);
	  }
	  /// <summary>
	  /// In Arabic mode each child's Left is mirrored across the control's width while its Top is
	  /// kept: new Left = Width - child width - old Left. With Width 425 and child width 385, the
	  /// label stays at 20 and every checkbox moves from 40 to 0. Otherwise the positions from
	  /// InitDesginer stay as they are.
	  /// </summary>
	  private void UpdateLayout()
	  {
		 if (!GlobalFlags.IsArabic)
			return;
		 foreach (Control control in this.Controls)
		 {
			control.Location = new Point(this.Width - control.Width - control.Left, control.Top);
		 }
	  }
	  /// <summary>
	  /// Copies each option into its checkbox; the pairing must match GetProperties field for
	  /// field, or a toggle would be saved into a different option than the one it displayed.
	  /// </summary>
	  private void SetProperties()
	  {
		 this.chkMarketSummaryShowAddMarketWatchAndChart.Checked = this.myMarketSummaryOptions.ShowAddMarketWatchAndChart;
		 this.chkMarketSummaryShowMarketStatus.Checked = this.myMarketSummaryOptions.ShowMarketStatus;
		 this.chkMarketSummaryShowMarketCloseChangeAndPercent.Checked = this.myMarketSummaryOptions.ShowMarketCloseChangeAndChangePercent;
		 this.chkMarketSummaryShowMarketVolume.Checked = this.myMarketSummaryOptions.ShowMarketVolume;
		 this.chkMarketSummaryShowMarketValues.Checked = this.myMarketSummaryOptions.ShowMarketValue;
		 this.chkMarketSummaryShowMarketTrades.Checked = this.myMarketSummaryOptions.ShowMarketTrades;
		 this.chkMarketSummaryShowMarketGainerUnChangeLoserCompanies.Checked = this.myMarketSummaryOptions.ShowMarketGainerUnChangeAndLoserCompanies;
		 this.chkMarketSummaryShowMarketLiquidity.Checked = this.myMarketSummaryOptions.ShowMarketLiquidity;
	  }

	  /// <summary>
	  /// Writes every checkbox state into the options object, the reverse of SetProperties; it is
	  /// the only path from the checkboxes to the options, so until it is called, toggles change
	  /// only the controls.
	  /// </summary>
	  public void GetProperties()
	  {
		 this.myMarketSummaryOptions.ShowAddMarketWatchAndChart = this.chkMarketSummaryShowAddMarketWatchAndChart.Checked;
		 this.myMarketSummaryOptions.ShowMarketStatus = this.chkMarketSummaryShowMarketStatus.Checked;
		 this.myMarketSummaryOptions.ShowMarketCloseChangeAndChangePercent = this.chkMarketSummaryShowMarketCloseChangeAndPercent.Checked;
		 this.myMarketSummaryOptions.ShowMarketVolume = this.chkMarketSummaryShowMarketVolume.Checked;
		 this.myMarketSummaryOptions.ShowMarketValue = this.chkMarketSummaryShowMarketValues.Checked;
		 this.myMarketSummaryOptions.ShowMarketTrades = this.chkMarketSummaryShowMarketTrades.Checked;
		 this.myMarketSummaryOptions.ShowMarketGainerUnChangeAndLoserCompanies = this.chkMarketSummaryShowMarketGainerUnChangeLoserCompanies.Checked;
		 this.myMarketSummaryOptions.ShowMarketLiquidity = this.chkMarketSummaryShowMarketLiquidity.Checked;
	  }
	  /// <summary>
	  /// Disposes the components container created in InitializeComponent, then lets the base class
	  /// dispose the child controls held in Controls.
	  /// </summary>
	  protected override void Dispose(bool disposing)
	  {
		 if (disposing && (this.components != null))
		 {
			this.components.Dispose();
		 }
		 base.Dispose(disposing);
	  }
	  /// <summary>
	  /// Fixes the size at 425x400 with AutoScaleMode.None, so the pixel offsets used in
	  /// InitDesginer are not rescaled by font.
	  /// </summary>
	  private void InitializeComponent()
	  {
		 this.components = new System.ComponentModel.Container();
		 this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		 this.Size = new System.Drawing.Size(425, 400);
	  }
   }

}
