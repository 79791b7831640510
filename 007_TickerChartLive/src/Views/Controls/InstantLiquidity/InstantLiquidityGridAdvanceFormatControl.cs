/*
 * Builds a settings panel whose one checkbox edits the ShowCompanySummaryBar flag of an instant
 * liquidity properties object, next to a help button. The constructor creates the children,
 * applies Arabic direction, translated text and mirrored positions, then loads the flag;
 * GetProperties later writes the checkbox back into that same object. Setup steps log and swallow
 * exceptions instead of throwing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using Common.ServerLogger;

using Common;

namespace TickerChartLive.Views.Controls.InstantLiquidity;

public class InstantLiquidityGridAdvanceFormatControl : UserControl
{
    private clsInstantLiquidityProperties _properties;

    internal CustomCheckBox ShowCompanySummaryBarCheckBox;

    internal CustomHelpButton HelpButton;

    private Container components;

    public InstantLiquidityGridAdvanceFormatControl(clsInstantLiquidityProperties Properties)
    {
        bw.ajz.adtl();
        AutoScaleMode = AutoScaleMode.None;
        InitializeComponent();
        // InitDesigner has to precede the direction, text, layout and property steps, which all
        // dereference the controls it creates.
        InitDesigner();
        // Together these styles route all painting through WM_PAINT into an off-screen buffer,
        // which reduces flicker.
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        SetStyle(ControlStyles.UserPaint, true);
        _properties = Properties;
        SetControlsDirection();
        SetControlsText();
        UpdateLayout();
        SetProperties(_properties);
    }

    private void InitDesigner()
    {
        try
        {
            ShowCompanySummaryBarCheckBox = new CustomCheckBox();
            HelpButton = new CustomHelpButton(VideoTutorialID.company_summary_toolbar);
            SuspendLayout();
            ShowCompanySummaryBarCheckBox.BackColor = Color.Transparent;
            ShowCompanySummaryBarCheckBox.Location = new Point(20, 20);
            ShowCompanySummaryBarCheckBox.Name = bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251805747);
            ShowCompanySummaryBarCheckBox.Size = new Size(236, 23);
            ShowCompanySummaryBarCheckBox.TabIndex = 8;
            ShowCompanySummaryBarCheckBox.Text = bv.ajj.tE1kD1vbB(1970562279 ^ 1970613501);
            ShowCompanySummaryBarCheckBox.UseVisualStyleBackColor = false;
            ShowCompanySummaryBarCheckBox.NonResizableFont = true;
            ShowCompanySummaryBarCheckBox.AutoSize = true;
            HelpButton.BackColor = Color.Transparent;
            HelpButton.AutoSize = true;
            HelpButton.TabIndex = 6;
            if (GlobalFlags.IsArabic)
            {
                // In Arabic these coordinates are flipped later by UpdateLayout, so 199 becomes a
                // distance from the right edge rather than the left.
                HelpButton.Location = new Point(199, 25);
            }
            else
            {
                HelpButton.Location = new Point(228, 21);
            }
            HelpButton.Name = bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089859787);
            Controls.Add(ShowCompanySummaryBarCheckBox);
            Controls.Add(HelpButton);
            ResumeLayout(false);
            PerformLayout();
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
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            ShowCompanySummaryBarCheckBox.RightToLeft = RightToLeft.Yes;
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
            // Overwrites the placeholder text assigned in InitDesigner with the translated label.
            ShowCompanySummaryBarCheckBox.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(784771252 ^ 784763030), 22);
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
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            foreach (Control control in Controls)
            {
                // Mirrors X about the panel width: a 236-wide checkbox at X 20 in a 506-wide panel
                // moves to 506 - 236 - 20 = 250.
                control.Location = new Point(Width - control.Width - control.Location.X, control.Location.Y);
            }
        }
        catch (Exception ex)
        {
            ServerLogger.Instance.LogError(ex, new object[0]);
        }
    }

    /// <summary>
    /// There is no exception handling here, so a null argument throws to the caller.
    /// </summary>
    public void SetProperties(clsInstantLiquidityProperties properties)
    {
        ShowCompanySummaryBarCheckBox.Checked = properties.ShowCompanySummaryBar;
    }

    /// <summary>
    /// Writes only into the object kept by the constructor, whatever object SetProperties last read
    /// from.
    /// </summary>
    public void GetProperties()
    {
        _properties.ShowCompanySummaryBar = ShowCompanySummaryBarCheckBox.Checked;
    }

    /// <summary>
    /// The container is disposed only for explicit disposal, and the finally block still disposes
    /// the base control if that throws.
    /// </summary>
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
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Sets the 506 by 532 size and font autoscaling on a 6 by 13 base; the mirroring in
    /// UpdateLayout uses this width.
    /// </summary>
    private void InitializeComponent()
    {
        SuspendLayout();
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.Name = bv.ajj.tE1kD1vbB(-235736382 ^ -235685122);
        base.Size = new Size(506, 532);
        ResumeLayout(false);
        PerformLayout();
    }
}
