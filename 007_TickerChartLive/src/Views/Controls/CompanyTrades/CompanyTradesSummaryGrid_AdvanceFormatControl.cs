/*
 * Builds a small settings panel whose one checkbox edits the ShowCompanySummaryBar flag of a
 * company trade summary properties object, next to a help button. The constructor creates the
 * children in InitDesigner, then applies Arabic direction, translated text and mirrored positions,
 * and finally loads the flag into the checkbox. The properties object is kept, and GetProperties
 * writes the checkbox state back into that same instance. Most setup steps log and swallow
 * exceptions instead of failing the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Microsoft.VisualBasic.CompilerServices;
using FenvoVo.CustomControls;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.CompanyTrades;

public class CompanyTradesSummaryGrid_AdvanceFormatControl : UserControl
{
    /// <summary>
    /// Reference to the caller's settings object: it is read at construction and written back by
    /// GetProperties, so the caller sees changes on its own instance.
    /// </summary>
    private clsCompanyTradeSummaryProperties _properties;

    internal CustomCheckBox ShowCompanySummaryBarCheckBox;

    internal CustomHelpButton HelpButton;

    private Container components;

    public CompanyTradesSummaryGrid_AdvanceFormatControl(clsCompanyTradeSummaryProperties Properties)
    {
        bw.ajz.adtl();
        AutoScaleMode = AutoScaleMode.None;
        // InitDesigner must run before the direction, text, layout and property steps below,
        // because all of them dereference the child controls it creates.
        InitializeComponent();
        InitDesigner();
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
            ShowCompanySummaryBarCheckBox.Name = bv.ajj.tE1kD1vbB(80464608 ^ 80383238);
            ShowCompanySummaryBarCheckBox.Size = new Size(236, 23);
            ShowCompanySummaryBarCheckBox.TabIndex = 8;
            ShowCompanySummaryBarCheckBox.Text = bv.ajj.tE1kD1vbB(-640206263 ^ -640257453);
            ShowCompanySummaryBarCheckBox.UseVisualStyleBackColor = false;
            ShowCompanySummaryBarCheckBox.NonResizableFont = true;
            ShowCompanySummaryBarCheckBox.AutoSize = true;
            HelpButton.BackColor = Color.Transparent;
            HelpButton.AutoSize = true;
            HelpButton.TabIndex = 6;
            // In Arabic these coordinates are flipped later by UpdateLayout, so 197 ends up as the
            // gap from the panel's right edge to the button's right edge.
            if (GlobalFlags.IsArabic)
            {
                HelpButton.Location = new Point(197, 25);
            }
            else
            {
                HelpButton.Location = new Point(227, 21);
            }
            HelpButton.Name = bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899191055);
            Controls.Add(ShowCompanySummaryBarCheckBox);
            Controls.Add(HelpButton);
            ResumeLayout(false);
            PerformLayout();
        }
        catch (Exception ex)
        {
            // The failure is logged and swallowed, so construction continues with whatever
            // controls existed before the exception.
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
            ShowCompanySummaryBarCheckBox.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51535506), 28);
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
            // Mirrors each child about the panel width with Y unchanged; a 236-wide checkbox at X
            // 20 in the 506-wide panel moves to 506 - 236 - 20 = 250.
            foreach (Control control in Controls)
            {
                control.Location = new Point(Width - control.Width - control.Location.X, control.Location.Y);
            }
        }
        catch (Exception ex)
        {
            ServerLogger.Instance.LogError(ex, new object[0]);
        }
    }

    public void SetProperties(clsCompanyTradeSummaryProperties properties)
    {
        ShowCompanySummaryBarCheckBox.Checked = properties.ShowCompanySummaryBar;
    }

    /// <summary>
    /// Writes only into the object kept by the constructor, even if SetProperties was later called
    /// with a different one.
    /// </summary>
    public void GetProperties()
    {
        _properties.ShowCompanySummaryBar = ShowCompanySummaryBarCheckBox.Checked;
    }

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
    /// Sets font-based autoscaling on a 6 by 13 base and the 506 by 532 size, whose width is what
    /// UpdateLayout mirrors against.
    /// </summary>
    private void InitializeComponent()
    {
        SuspendLayout();
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.Name = bv.ajj.tE1kD1vbB(592191197 ^ 592270879);
        base.Size = new Size(506, 532);
        ResumeLayout(false);
        PerformLayout();
    }
}
