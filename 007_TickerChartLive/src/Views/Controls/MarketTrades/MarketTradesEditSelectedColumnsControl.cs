/*
 * Hosts a column chooser that sets which market trades columns are visible and stores the choice
 * in a clsMarketTradesProperties object. The constructor only creates the editor and leaves it
 * empty. ReloadProperties fills it with every market trades column, captions passed through the
 * caption service, together with the current visible list. GetProperties writes the editor's
 * visible columns back.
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
public class MarketTradesEditSelectedColumnsControl : UserControl
{
    private Container components;

    /// <summary>
    /// Read by ReloadProperties and written by GetProperties.
    /// </summary>
    private clsMarketTradesProperties _properties;

    internal EditColumnsControl ColumnsEditor;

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
        base.Name = bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -266218718);
        base.Size = new Size(506, 532);
        ResumeLayout(false);
        PerformLayout();
    }

    public MarketTradesEditSelectedColumnsControl(clsMarketTradesProperties properties)
    {
        bw.ajz.adtl();
        _properties = properties;
        AutoScaleMode = AutoScaleMode.None;
        InitializeComponent();
        InitDesigner();
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        // Unlike the colour controls, no Arabic mirroring is done here.
        SetStyle(ControlStyles.UserPaint, true);
    }

    private void InitDesigner()
    {
        ColumnsEditor = new EditColumnsControl(false);
        SuspendLayout();
        Controls.Add(ColumnsEditor);
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// The editor shows nothing until this runs. It offers all columns owned by MarketTrades in
    /// category None, with captions replaced for a fixed key, and passes the stored VisibleColumns
    /// alongside them.
    /// </summary>
    public void ReloadProperties()
    {
        AvailableColumnInfo[] array = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.MarketTrades, AvailableColumnCategory.None);
        array = AvailableColumnsCaptionService.Instance.GetAvailableColumnsWithNewCaptions(bv.ajj.tE1kD1vbB(57449470 ^ 57460198), array);
        ColumnsEditor.ReloadProperties(_properties.VisibleColumns, array);
    }

    /// <summary>
    /// Overwrites VisibleColumns with the editor's current list; the colour controls read this list
    /// when they refresh.
    /// </summary>
    public void GetProperties()
    {
        _properties.VisibleColumns = ColumnsEditor.GetVisibleColumns();
    }
}
