/*
 * Builds a settings panel with a single checkbox that edits the PriceBackgroundColor flag of a
 * market trades properties object. The constructor sets right-to-left for Arabic, creates the
 * checkbox, translates and mirrors it, but leaves it unchecked, so the caller must call the public
 * SetProperties to show the stored flag. GetProperties logs a user action when the flag changed,
 * then writes it back into the same object. None of these methods catch exceptions, so failures
 * reach the caller.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Microsoft.VisualBasic.CompilerServices;
using FenvoVo.CustomControls;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.MarketTrades;

public class MarketTradesGridAdvanceFormatControl : UserControl
{
    private clsMarketTradesProperties _properties;

    internal CustomCheckBox PriceBackgroundColorCheckBox;

    private Container components;

    public MarketTradesGridAdvanceFormatControl(clsMarketTradesProperties Properties)
    {
        bw.ajz.adtl();
        AutoScaleMode = AutoScaleMode.None;
        // Can run before the children exist because it sets RightToLeft on the panel itself, which
        // child controls inherit by default.
        SetControlsDirection();
        InitializeComponent();
        InitDesigner();
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        SetStyle(ControlStyles.UserPaint, true);
        _properties = Properties;
        SetControlsText();
        // Leaves the checkbox unchecked rather than loading _properties; the stored flag appears
        // only after SetProperties() is called.
        setControlsProperties();
        UpdateLayout();
    }

    private void InitDesigner()
    {
        PriceBackgroundColorCheckBox = new CustomCheckBox();
        SuspendLayout();
        PriceBackgroundColorCheckBox.BackColor = Color.Transparent;
        PriceBackgroundColorCheckBox.Location = new Point(27, 20);
        PriceBackgroundColorCheckBox.Name = bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536924747);
        PriceBackgroundColorCheckBox.Size = new Size(230, 27);
        PriceBackgroundColorCheckBox.TabIndex = 20;
        PriceBackgroundColorCheckBox.Text = bv.ajj.tE1kD1vbB(351238485 ^ 351158201);
        PriceBackgroundColorCheckBox.UseVisualStyleBackColor = false;
        PriceBackgroundColorCheckBox.NonResizableFont = true;
        Controls.Add(PriceBackgroundColorCheckBox);
        ResumeLayout(false);
        PerformLayout();
    }

    private void SetControlsDirection()
    {
        if (!GlobalFlags.IsArabic)
        {
            return;
        }
        RightToLeft = RightToLeft.Yes;
    }

    private void SetControlsText()
    {
        PriceBackgroundColorCheckBox.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 46073530), 2);
    }

    private void setControlsProperties()
    {
        PriceBackgroundColorCheckBox.Checked = false;
    }

    private void UpdateLayout()
    {
        if (!GlobalFlags.IsArabic)
        {
            return;
        }
        // Mirrors the checkbox horizontally; with the designer width and X this gives 506 - 230 -
        // 27 = 249.
        PriceBackgroundColorCheckBox.Location = new Point(Width - PriceBackgroundColorCheckBox.Size.Width - PriceBackgroundColorCheckBox.Location.X, PriceBackgroundColorCheckBox.Location.Y);
    }

    /// <summary>
    /// Reloads the checkbox from the object kept by the constructor; the private overload does the
    /// copy.
    /// </summary>
    public void SetProperties()
    {
        SetProperties(_properties);
    }

    private void SetProperties(clsMarketTradesProperties properties)
    {
        PriceBackgroundColorCheckBox.Checked = properties.PriceBackgroundColor;
    }

    public void GetProperties()
    {
        // TrackSelection must run first because it compares the checkbox with the still-unchanged
        // stored flag; after the assignment they would always match and nothing would be logged.
        TrackSelection();
        _properties.PriceBackgroundColor = PriceBackgroundColorCheckBox.Checked;
    }

    private void TrackSelection()
    {
        // Logs enable or disable only when the user actually changed the setting; an unchanged
        // flag logs nothing.
        if (PriceBackgroundColorCheckBox.Checked != _properties.PriceBackgroundColor)
        {
            if (PriceBackgroundColorCheckBox.Checked)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.markettrades_properties_price_background_color_enable, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.markettrades_properties_price_background_color_disable, "", "");
            }
        }
    }

    /// <summary>
    /// Disposes the designer container only on explicit disposal, with the base control disposed in
    /// the finally block regardless.
    /// </summary>
    [DebuggerNonUserCode]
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
    /// Sets the 506 by 532 size that UpdateLayout mirrors against, with font autoscaling on a 6 by
    /// 13 base.
    /// </summary>
    [DebuggerStepThrough]
    private void InitializeComponent()
    {
        SuspendLayout();
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.Name = bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575740428);
        base.Size = new Size(506, 532);
        ResumeLayout(false);
        PerformLayout();
    }
}
