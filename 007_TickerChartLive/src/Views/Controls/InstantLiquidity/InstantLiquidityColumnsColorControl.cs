/*
 * Hosts one column-colour editor for the instant liquidity grid and moves colour settings between
 * it and a clsInstantLiquidityProperties object. The constructor stores the properties and builds
 * the editor from the columns visible for the liquidity type and the current ColumnsSettings. For
 * Arabic it then mirrors the layout. SetProperties refreshes the editor's column list for the
 * current type, and GetProperties writes the edited colours back.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Microsoft.VisualBasic.CompilerServices;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.InstantLiquidity;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.InstantLiquidity;

[DesignerGenerated]
public class InstantLiquidityColumnsColorControl : UserControl
{
    private Container components;

    /// <summary>
    /// Properties object given to the constructor; it is read when the editor is built or refreshed
    /// and written by GetProperties.
    /// </summary>
    private clsInstantLiquidityProperties _properties;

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
        base.Name = bv.ajj.tE1kD1vbB(-1409005705 ^ -1408954383);
        base.Size = new Size(506, 532);
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// Write-only; hands the column name on to the editor.
    /// </summary>
    public string CurrentColumn
    {
        set
        {
            ColumnsColorEditor.CurrentColumn = value;
        }
    }

    public InstantLiquidityColumnsColorControl(clsInstantLiquidityProperties properties)
    {
        bw.ajz.adtl();
        // Must be set before InitDesigner, which reads InstantLiquidityType and ColumnsSettings
        // from it.
        _properties = properties;
        AutoScaleMode = AutoScaleMode.None;
        InitializeComponent();
        InitDesigner();
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        SetStyle(ControlStyles.UserPaint, true);
        // Called last, so the editor already exists when the Arabic mirroring runs.
        UpdateLayout();
    }

    private void InitDesigner()
    {
        AvailableColumnInfo[] columnsInfo = AvailableColumnsService.Instance.GetColumnsInfo(InstantLiquidityVisibleColumns.Instance.GetVisibleColumns(_properties.InstantLiquidityType));
        ColumnsColorEditor = new EditColumnsColorControl(columnsInfo, _properties.ColumnsSettings);
        SuspendLayout();
        Controls.Add(ColumnsColorEditor);
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// For Arabic, each child's X becomes Width - child width - X. A 300-wide child at X 6 in the
    /// 506-wide control lands at 200. The Top|Right anchor keeps that gap to the right edge when
    /// the control is resized.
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
    /// Looks the visible columns up again from the liquidity type as it is now, so a change of type
    /// after construction reaches the editor.
    /// </summary>
    public void SetProperties()
    {
        AvailableColumnInfo[] columnsInfo = AvailableColumnsService.Instance.GetColumnsInfo(InstantLiquidityVisibleColumns.Instance.GetVisibleColumns(_properties.InstantLiquidityType));
        ColumnsColorEditor.SetProperties(columnsInfo);
    }

    /// <summary>
    /// Overwrites ColumnsSettings with the editor's marketWatchColumnsColors.
    /// </summary>
    public void GetProperties()
    {
        _properties.ColumnsSettings = ColumnsColorEditor.marketWatchColumnsColors;
    }
}
