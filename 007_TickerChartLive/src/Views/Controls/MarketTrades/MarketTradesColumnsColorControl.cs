/*
 * Hosts one column-colour editor for the market trades grid and moves colour settings between it
 * and a clsMarketTradesProperties object. The column list comes straight from the properties'
 * VisibleColumns rather than from a type lookup. At construction the editor gets the plain column
 * info; SetProperties passes the columns through the caption service first. GetProperties writes
 * the edited colours back into ColumnsSettings.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Microsoft.VisualBasic.CompilerServices;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.MarketTrades;

[DesignerGenerated]
public class MarketTradesColumnsColorControl : UserControl
{
    private Container components;

    /// <summary>
    /// Properties object given to the constructor; VisibleColumns and ColumnsSettings are read from
    /// it, and ColumnsSettings is written back.
    /// </summary>
    private clsMarketTradesProperties _properties;

    internal EditColumnsColorControl ColumnsColorEditor;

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

    [DebuggerStepThrough]
    private void InitializeComponent()
    {
        SuspendLayout();
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.Name = bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457639086);
        base.Size = new Size(506, 532);
        ResumeLayout(false);
        PerformLayout();
    }

    public MarketTradesColumnsColorControl(clsMarketTradesProperties properties)
    {
        bw.ajz.adtl();
        // Must be set before InitDesigner, which reads VisibleColumns and ColumnsSettings.
        _properties = properties;
        AutoScaleMode = AutoScaleMode.None;
        InitializeComponent();
        InitDesigner();
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        SetStyle(ControlStyles.UserPaint, true);
        // Runs after the editor is added, so the Arabic mirroring moves it.
        UpdateLayout();
    }

    private void InitDesigner()
    {
        // Uses the column captions as the service returns them; only SetProperties applies the
        // caption service.
        AvailableColumnInfo[] columnsInfo = AvailableColumnsService.Instance.GetColumnsInfo(_properties.VisibleColumns);
        ColumnsColorEditor = new EditColumnsColorControl(columnsInfo, _properties.ColumnsSettings);
        SuspendLayout();
        Controls.Add(ColumnsColorEditor);
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// For Arabic, each child's X is reflected across the control's width. A 250-wide child at X 0
    /// in the 506-wide control moves to 256. It is then anchored Top|Right.
    /// </summary>
    private void UpdateLayout()
    {
        if (!GlobalFlags.IsArabic)
        {
            return;
        }
        foreach (Control control in Controls)
        {
            control.Location = new Point(Width - control.Size.Width - control.Location.X, control.Location.Y);
            control.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        }
    }

    /// <summary>
    /// Reads VisibleColumns again, so columns chosen after construction are picked up. The caption
    /// service returns an array with captions replaced for a fixed key, and that array, not the raw
    /// one, goes to the editor.
    /// </summary>
    public void SetProperties()
    {
        AvailableColumnInfo[] array = AvailableColumnsService.Instance.GetColumnsInfo(_properties.VisibleColumns);
        array = AvailableColumnsCaptionService.Instance.GetAvailableColumnsWithNewCaptions(bv.ajj.tE1kD1vbB(2102383723 ^ 2102364787), array);
        ColumnsColorEditor.SetProperties(array);
    }

    /// <summary>
    /// Replaces ColumnsSettings with the editor's marketWatchColumnsColors.
    /// </summary>
    public void GetProperties()
    {
        _properties.ColumnsSettings = ColumnsColorEditor.marketWatchColumnsColors;
    }
}
