/*
 * Hosts one column-colour editor for the company trade summary grid and moves colour settings
 * between it and a clsCompanyTradeSummaryProperties object. The constructor stores the properties
 * and builds the editor from the columns visible for the summary type and the current
 * ColumnsSettings. For Arabic it then mirrors the layout. Callers refresh the editor's column list
 * with SetProperties and write the edited colours back with GetProperties.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Microsoft.VisualBasic.CompilerServices;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.CompanyTradeSummary;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.CompanyTrades;

[DesignerGenerated]
public class CompanyTradesSummaryColumnColorControl : UserControl
{
    private Container components;

    /// <summary>
    /// Properties object given to the constructor; it is read when the editor is built or refreshed
    /// and written by GetProperties.
    /// </summary>
    private clsCompanyTradeSummaryProperties _properties;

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
        base.Name = bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1203598542);
        base.Size = new Size(506, 532);
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// Write-only; passes the column name straight to the editor.
    /// </summary>
    public string CurrentColumn
    {
        set
        {
            ColumnsColorEditor.CurrentColumn = value;
        }
    }

    public CompanyTradesSummaryColumnColorControl(clsCompanyTradeSummaryProperties properties)
    {
        bw.ajz.adtl();
        // Has to be assigned before InitDesigner, which reads the summary type and ColumnsSettings
        // from it.
        _properties = properties;
        AutoScaleMode = AutoScaleMode.None;
        InitializeComponent();
        InitDesigner();
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        SetStyle(ControlStyles.UserPaint, true);
        // Runs after the editor has been added, so the Arabic mirroring moves it too.
        UpdateLayout();
    }

    private void InitDesigner()
    {
        AvailableColumnInfo[] columnsInfo = AvailableColumnsService.Instance.GetColumnsInfo(CompanyTradeSummaryVisibleColumns.GetVisibleColumns(_properties.CompanyTradeSummaryType));
        ColumnsColorEditor = new EditColumnsColorControl(columnsInfo, _properties.ColumnsSettings);
        SuspendLayout();
        Controls.Add(ColumnsColorEditor);
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// For Arabic, each child's X is reflected across the control's width. A child 200 wide at X 10
    /// in the 506-wide control moves to 506 - 200 - 10 = 296. Anchoring Top|Right then keeps it at
    /// that distance from the right edge on resize.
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
    /// Rebuilds the column info from the visible columns of the summary type as it is now, so the
    /// editor follows a type changed after construction.
    /// </summary>
    public void SetProperties()
    {
        AvailableColumnInfo[] columnsInfo = AvailableColumnsService.Instance.GetColumnsInfo(CompanyTradeSummaryVisibleColumns.GetVisibleColumns(_properties.CompanyTradeSummaryType));
        ColumnsColorEditor.SetProperties(columnsInfo);
    }

    /// <summary>
    /// Replaces ColumnsSettings with the editor's marketWatchColumnsColors.
    /// </summary>
    public void GetProperties()
    {
        _properties.ColumnsSettings = ColumnsColorEditor.marketWatchColumnsColors;
    }
}
