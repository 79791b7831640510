/*
 * A settings page for a market-depth view, holding five check boxes and a help button. The
 * constructor builds the controls and replaces their English captions with translated text. In
 * Arabic mode it switches the page to right-to-left and mirrors every child's position. The caller
 * passes in a shared clsMarketDepthProperties instance. SetProperties copies its five flags into
 * the check boxes, and GetProperties writes them back. The constructor does not call
 * SetProperties, so the boxes stay unchecked until the caller invokes it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.MarketDepth;

public class MarketDepthGeneralSettingsControl : UserControl
{
	/// <summary>
	/// The properties object is shared with the caller. GetProperties changes it in place rather
	/// than returning a copy.
	/// </summary>
	private clsMarketDepthProperties tMarketDepthProperties;

	internal FenvoVo.CustomControls.CustomCheckBox chkShowVolumes;

	internal FenvoVo.CustomControls.CustomCheckBox chkShowMeter;

	internal FenvoVo.CustomControls.CustomCheckBox chkShowInVerticalView;

	internal FenvoVo.CustomControls.CustomCheckBox chkShowGradualBackgroundColors;

	internal FenvoVo.CustomControls.CustomCheckBox chkShowCompanySummary;

	internal FenvoVo.CustomControls.CustomHelpButton BTN_Help;

	private IContainer components;

	public MarketDepthGeneralSettingsControl(clsMarketDepthProperties properties)
	{
		AutoScaleMode = AutoScaleMode.None;
		// InitializeComponent sets AutoScaleMode to Font, overriding the None assigned on the
		// previous line.
		InitializeComponent();
		// Controls must exist before SetControlsText and UpdateLayout touch them.
		InitDesigner();
		tMarketDepthProperties = properties;
		// These three styles together give double-buffered painting done by the control, which
		// reduces flicker.
		SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
		SetStyle(ControlStyles.OptimizedDoubleBuffer, value: true);
		SetStyle(ControlStyles.UserPaint, value: true);
		SetControlsDirection();
		SetControlsText();
		// Layout is mirrored once, here, after the captions are set. Later width changes rely on
		// the Right anchor that UpdateLayout applies.
		UpdateLayout();
	}

	private void InitDesigner()
	{
		this.chkShowVolumes = new FenvoVo.CustomControls.CustomCheckBox();
		this.chkShowMeter = new FenvoVo.CustomControls.CustomCheckBox();
		this.chkShowInVerticalView = new FenvoVo.CustomControls.CustomCheckBox();
		this.chkShowGradualBackgroundColors = new FenvoVo.CustomControls.CustomCheckBox();
		this.chkShowCompanySummary = new FenvoVo.CustomControls.CustomCheckBox();
		this.BTN_Help = new FenvoVo.CustomControls.CustomHelpButton(VideoTutorialID.MarketDepth);
		this.SuspendLayout();
		this.chkShowVolumes.BackColor = System.Drawing.Color.Transparent;
		this.chkShowVolumes.Location = new System.Drawing.Point(20, 29);
		this.chkShowVolumes.Name = "chkShowVolumes";
		this.chkShowVolumes.Size = new System.Drawing.Size(180, 22);
		this.chkShowVolumes.TabIndex = 4;
		// These English captions are overwritten by SetControlsText.
		this.chkShowVolumes.Text = "Show volume bars";
		this.chkShowVolumes.UseVisualStyleBackColor = false;
		this.chkShowVolumes.NonResizableFont = true;
		this.chkShowMeter.BackColor = System.Drawing.Color.Transparent;
		this.chkShowMeter.Location = new System.Drawing.Point(20, 69);
		this.chkShowMeter.Name = "chkShowMeter";
		this.chkShowMeter.Size = new System.Drawing.Size(180, 22);
		this.chkShowMeter.TabIndex = 5;
		this.chkShowMeter.Text = "Show depth meter";
		this.chkShowMeter.UseVisualStyleBackColor = false;
		this.chkShowMeter.NonResizableFont = true;
		// AutoSize boxes may resize to fit their translated caption. UpdateLayout then mirrors
		// them using the adjusted width.
		this.chkShowInVerticalView.AutoSize = true;
		this.chkShowInVerticalView.BackColor = System.Drawing.Color.Transparent;
		this.chkShowInVerticalView.Location = new System.Drawing.Point(20, 109);
		this.chkShowInVerticalView.Name = "chkShowInVerticalView";
		this.chkShowInVerticalView.Size = new System.Drawing.Size(140, 22);
		this.chkShowInVerticalView.TabIndex = 6;
		this.chkShowInVerticalView.Text = "Show in Vertical View";
		this.chkShowInVerticalView.UseVisualStyleBackColor = false;
		this.chkShowInVerticalView.NonResizableFont = true;
		this.chkShowGradualBackgroundColors.BackColor = System.Drawing.Color.Transparent;
		this.chkShowGradualBackgroundColors.Location = new System.Drawing.Point(20, 149);
		this.chkShowGradualBackgroundColors.Name = "chkShowGradualBackgroundColors";
		this.chkShowGradualBackgroundColors.Size = new System.Drawing.Size(280, 22);
		this.chkShowGradualBackgroundColors.TabIndex = 14;
		this.chkShowGradualBackgroundColors.Text = "Show gradual background Colors";
		this.chkShowGradualBackgroundColors.UseVisualStyleBackColor = false;
		this.chkShowGradualBackgroundColors.NonResizableFont = true;
		this.chkShowCompanySummary.BackColor = System.Drawing.Color.Transparent;
		this.chkShowCompanySummary.Location = new System.Drawing.Point(20, 188);
		this.chkShowCompanySummary.Name = "chkShowCompanySummary";
		this.chkShowCompanySummary.Size = new System.Drawing.Size(180, 22);
		this.chkShowCompanySummary.TabIndex = 7;
		this.chkShowCompanySummary.Text = "Show company summary";
		this.chkShowCompanySummary.UseVisualStyleBackColor = false;
		this.chkShowCompanySummary.NonResizableFont = true;
		this.chkShowCompanySummary.AutoSize = true;
		this.BTN_Help.BackColor = System.Drawing.Color.Transparent;
		this.BTN_Help.AutoSize = true;
		this.BTN_Help.TabIndex = 6;
		// The Arabic position is given in left-to-right coordinates. UpdateLayout mirrors it
		// afterwards like every other child.
		if (GlobalFlags.IsArabic)
		{
			this.BTN_Help.Location = new System.Drawing.Point(195, 193);
		}
		else
		{
			this.BTN_Help.Location = new System.Drawing.Point(230, 189);
		}
		this.BTN_Help.Name = "BTN_Help";
		Controls.Add(this.chkShowGradualBackgroundColors);
		Controls.Add(this.chkShowInVerticalView);
		Controls.Add(this.chkShowMeter);
		Controls.Add(this.chkShowVolumes);
		Controls.Add(this.chkShowCompanySummary);
		Controls.Add(this.BTN_Help);
		// ResumeLayout(false) defers layout, and PerformLayout then runs it once for all added
		// children.
		ResumeLayout(false);
		PerformLayout();
	}

	private void SetControlsDirection()
	{
		if (GlobalFlags.IsArabic)
		{
			RightToLeft = RightToLeft.Yes;
		}
	}

	private void SetControlsText()
	{
		// Each caption is looked up in the "frmMarketDepthProperties" translation table by its
		// index.
		chkShowVolumes.Text = TcTextTranslation.ArabizingFormText("frmMarketDepthProperties", 12);
		chkShowMeter.Text = TcTextTranslation.ArabizingFormText("frmMarketDepthProperties", 13);
		chkShowInVerticalView.Text = TcTextTranslation.ArabizingFormText("frmMarketDepthProperties", 14);
		chkShowGradualBackgroundColors.Text = TcTextTranslation.ArabizingFormText("frmMarketDepthProperties", 17);
		chkShowCompanySummary.Text = TcTextTranslation.ArabizingFormText("frmMarketDepthProperties", 20);
	}

	private void UpdateLayout()
	{
		if (GlobalFlags.IsArabic)
		{
			// This hand-written enumeration acts like foreach: it visits every child and disposes
			// the enumerator if it is disposable.
			IEnumerator enumerator = default(IEnumerator);
			try
			{
				enumerator = Controls.GetEnumerator();
				while (enumerator.MoveNext())
				{
					Control val = (Control)enumerator.Current;
					// The new left edge is Width minus the control's width minus its old left
					// edge. With a width of 320, a box at X=20 and 180 wide moves to X=120,
					// keeping the same gap from the right edge.
					val.Location = new Point(Width - val.Size.Width - val.Location.X, val.Location.Y);
					// The Top and Right anchor keeps each mirrored control at its distance from
					// the right edge when the page is resized.
					val.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				}
			}
			finally
			{
				if (enumerator is IDisposable disposable)
				{
					disposable.Dispose();
				}
			}
		}
	}

	public void SetProperties()
	{
		// Loads the shared properties into the UI. It must be called before the page is shown, or
		// every box stays unchecked.
		chkShowVolumes.Checked = tMarketDepthProperties.ShowVolumeBars;
		chkShowMeter.Checked = tMarketDepthProperties.ShowDepthMeter;
		chkShowInVerticalView.Checked = tMarketDepthProperties.ShowInVerticalView;
		chkShowGradualBackgroundColors.Checked = tMarketDepthProperties.ShowGradualBackgroundColors;
		chkShowCompanySummary.Checked = tMarketDepthProperties.ShowCompanySummaryBar;
	}

	public void GetProperties()
	{
		// Writes the current check states back into the shared properties object. Nothing is saved
		// until the caller calls this.
		tMarketDepthProperties.ShowVolumeBars = chkShowVolumes.Checked;
		tMarketDepthProperties.ShowDepthMeter = chkShowMeter.Checked;
		tMarketDepthProperties.ShowInVerticalView = chkShowInVerticalView.Checked;
		tMarketDepthProperties.ShowGradualBackgroundColors = chkShowGradualBackgroundColors.Checked;
		tMarketDepthProperties.ShowCompanySummaryBar = chkShowCompanySummary.Checked;
	}

	protected override void Dispose(bool disposing)
	{
		// The components container holds only components registered with it. Child controls are
		// disposed by base.Dispose through the Controls collection.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	}
}
