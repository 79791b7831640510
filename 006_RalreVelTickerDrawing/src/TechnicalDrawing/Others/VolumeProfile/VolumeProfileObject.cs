/*
 * Draws a fixed-range volume profile between two chart control points. While the shape is being
 * placed or moved, and its points differ from the pair last drawn in full, Draw shows only two
 * full-height guide lines and a joining segment. During that preview it moves points that lie off
 * data-bearing bars to the latest non-NaN series value. Otherwise DrawVolumeProfile asks the data
 * provider for binned volume over the date span and paints a background box, one split bar per
 * price row and a point-of-control line. P1 and P2 remember the last fully drawn pair, and
 * HistogramBoxRectangles, refilled by each full draw that gets data, feeds InObject's hit test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Common;
using TickerChartLib.Services.VolumeProfileTypes;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.VolumeProfile
{
  [Serializable]
  public class VolumeProfileObject : BaseObject
  {
    /// <summary>
    /// Key passed to every GetVolumeProfileData_FixedRange request; assigned once on the first Draw
    /// and reused afterwards.
    /// </summary>
    private string FixedRangeGuid;

    /// <summary>
    /// With P2, holds the control-point pair at the last full profile draw; Draw compares it by
    /// string form with the current points to choose between preview and full drawing.
    /// </summary>
    private ObjectPoint P1;

    private ObjectPoint P2;

    /// <summary>
    /// Pixel box spanning the two control points horizontally and the low-to-high range of the bars
    /// between them vertically; bar widths are scaled against its width.
    /// </summary>
    private RectangleF HistogramObjectRectangle;

    /// <summary>
    /// Hit areas for every bar plus a strip at the point-of-control line; cleared and refilled by
    /// DrawVolumeProfile and scanned by InObject.
    /// </summary>
    private List<RectangleF> HistogramBoxRectangles;

    public TickerChartLib.Services.VolumeProfileTypes.VolumeProfilRowsLayout RowsLayout { get; set; }

    /// <summary>
    /// Passed unchanged to the data provider together with RowsLayout.
    /// </summary>
    public int RowSize { get; set; }

    /// <summary>
    /// Passed to the provider; bars it returns with ValueArea set are filled with the ValueArea
    /// brushes.
    /// </summary>
    public int ValueAreaVolume { get; set; }

    /// <summary>
    /// Percent of the box width given to the point-of-control bar, the widest one; a 200 px box at
    /// 30 gives bars up to 60 px.
    /// </summary>
    public int WidthPercentOfBox { get; set; }

    public PenMapper LinePen { get; set; }

    public TickerChartLib.Services.VolumeProfileTypes.VolumeProfilePlacement Placement { get; set; }

    public BrushMapper UpVolumeBrush { get; set; }

    public BrushMapper DownVolumeBrush { get; set; }

    public BrushMapper ValueAreaUpBrush { get; set; }

    public BrushMapper ValueAreaDownBrush { get; set; }

    public BrushMapper HistorgramBoxBrush { get; set; }

    /// <summary>
    /// Sizes ControlPoints in VolumeProfileInit; drawing code uses slots 0 and 1.
    /// </summary>
    public override int ControlPointNum => 2;

    public VolumeProfileObject()
    {
      m.bv.aal();

      // Must exist before InObject runs, since that method iterates it directly.
      this.HistogramBoxRectangles = new List<RectangleF>();
      this.VolumeProfileInit();
    }

    public void VolumeProfileInit()
    {
      // Replaces the array, so calling this again discards placed points as well as resetting
      // every style setting below.
      this.ControlPoints = new ObjectPoint[this.ControlPointNum];

      this.RowsLayout = VolumeProfilRowsLayout.NumberOfRows;
      this.RowSize = 24;
      this.ValueAreaVolume = 70;
      this.WidthPercentOfBox = 30;
      this.Placement = VolumeProfilePlacement.Left;

      this.LinePen = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 2);

      // Up and value-area-up share one colour and differ only in alpha (60 against 140), and the
      // down brushes do likewise, so value-area rows stand out; the box brush is faintest at 25.
      this.UpVolumeBrush = new BrushMapper(Color.FromArgb(byte.MaxValue, 30, 144, byte.MaxValue));
      this.UpVolumeBrush.Alpha = 60;
      this.DownVolumeBrush = new BrushMapper(Color.FromArgb(byte.MaxValue, 240, 190, 50));
      this.DownVolumeBrush.Alpha = 60;
      this.ValueAreaUpBrush = new BrushMapper(Color.FromArgb(byte.MaxValue, 30, 144, byte.MaxValue));
      this.ValueAreaUpBrush.Alpha = 140;
      this.ValueAreaDownBrush = new BrushMapper(Color.FromArgb(byte.MaxValue, 240, 190, 50));
      this.ValueAreaDownBrush.Alpha = 140;
      this.HistorgramBoxBrush = new BrushMapper(Color.FromArgb(byte.MaxValue, 30, 144, byte.MaxValue));
      this.HistorgramBoxBrush.Alpha = 25;
    }

    /// <summary>
    /// Returns two items for either of two recognised property keys and an empty list for any other
    /// key; the item order matches the 0/1 indices GetSelectedOption returns.
    /// </summary>
    public override List<ExtendedComboBoxItem> GetOptions(string propertyName)
    {
      List<ExtendedComboBoxItem> extendedComboBoxItemList = new List<ExtendedComboBoxItem>();
      if (propertyName == l.bd.tE1kD1vbB(1826026672 ^ 1826022970))
      {
        extendedComboBoxItemList.Add(new ExtendedComboBoxItem(TickerChartLib.Services.VolumeProfileTypes.VolumeProfilRowsLayout.EqualRows.ToString(), j.ah.ArabizingFormText(l.bd.tE1kD1vbB(886195031 ^ 886198767), 0)));
        extendedComboBoxItemList.Add(new ExtendedComboBoxItem(TickerChartLib.Services.VolumeProfileTypes.VolumeProfilRowsLayout.NumberOfRows.ToString(), j.ah.ArabizingFormText(l.bd.tE1kD1vbB(-1253007126 ^ -1253002670), 1)));
      }
      else if (propertyName == l.bd.tE1kD1vbB(1958162270 >> 1 ^ 979076365))
      {
        extendedComboBoxItemList.Add(new ExtendedComboBoxItem(TickerChartLib.Services.VolumeProfileTypes.VolumeProfilePlacement.Left.ToString(), j.ah.ArabizingFormText(l.bd.tE1kD1vbB(-850146419 ^ -850142923), 2)));
        extendedComboBoxItemList.Add(new ExtendedComboBoxItem(TickerChartLib.Services.VolumeProfileTypes.VolumeProfilePlacement.Right.ToString(), j.ah.ArabizingFormText(l.bd.tE1kD1vbB(unchecked (1099869542 + 1906971231) ^ -1288131203), 3)));
      }
      return extendedComboBoxItemList;
    }

    /// <summary>
    /// Returns 1 for NumberOfRows or Right and 0 otherwise, matching item order in GetOptions; an
    /// unrecognised key also gives 0.
    /// </summary>
    public override int GetSelectedOption(string propertyName)
    {
      int selectedOption = 0;
      if (propertyName == l.bd.tE1kD1vbB(1190242219 ^ 1190245665))
        selectedOption = this.RowsLayout == TickerChartLib.Services.VolumeProfileTypes.VolumeProfilRowsLayout.NumberOfRows ? 1 : 0;
      else if (propertyName == l.bd.tE1kD1vbB(-176059267 << 3 ^ -1408470710))
        selectedOption = this.Placement == TickerChartLib.Services.VolumeProfileTypes.VolumeProfilePlacement.Right ? 1 : 0;
      return selectedOption;
    }

    /// <summary>
    /// Parses the item value back into the enum; GetOptions built those values with ToString on
    /// enum members, so the round trip matches. Unrecognised keys return with nothing changed, and
    /// Enum.Parse throws on a value that names no member.
    /// </summary>
    public override void HandleSelectedOptionChanged(ExtendedComboBoxItem selectedItem, string propertyName)
    {
      if (propertyName != l.bd.tE1kD1vbB(~-688718323 ^ 688722808))
      {
        if (propertyName != l.bd.tE1kD1vbB(1017330724 ^ 1017327238))
          return;
        this.Placement = (TickerChartLib.Services.VolumeProfileTypes.VolumeProfilePlacement) Enum.Parse(typeof (TickerChartLib.Services.VolumeProfileTypes.VolumeProfilePlacement), selectedItem.ItemValue);
      }
      else
        this.RowsLayout = (TickerChartLib.Services.VolumeProfileTypes.VolumeProfilRowsLayout) Enum.Parse(typeof (TickerChartLib.Services.VolumeProfileTypes.VolumeProfilRowsLayout), selectedItem.ItemValue);
    }

    public override void Draw(Graphics g)
    {
      if (string.IsNullOrEmpty(this.FixedRangeGuid))
        this.FixedRangeGuid = Guid.NewGuid().ToString();
      base.Draw(g);
      // Outside the main area only the base drawing is done.
      if (!this.Area.IsMain)
        return;
      // Works on copies so the snapping below decides what is written back to ControlPoints.
      ObjectPoint controlPoint1 = new ObjectPoint(this.ControlPoints[0].X, this.ControlPoints[0].Y);
      ObjectPoint controlPoint2 = new ObjectPoint(this.ControlPoints[1].X, this.ControlPoints[1].Y);
      // Preview path: taken during setup or move only while either point differs from the last
      // fully drawn pair; once the points match that pair the full profile is drawn even mid-move.
      if ((this.InSetup || this.InMove) && (!(this.P1.ToString() == controlPoint1.ToString()) || !(this.P2.ToString() == controlPoint2.ToString())))
      {
        // A point that lands on no data-bearing bar keeps its Y but takes the X returned by
        // GetLastVisibleChartCandleDate, and the change is written back to ControlPoints.
        if (!this.IsControlPointInChartCandles(controlPoint1))
        {
          controlPoint1 = new ObjectPoint(this.GetLastVisibleChartCandleDate(), controlPoint1.Y);
          this.ControlPoints[0] = controlPoint1;
        }
        if (!this.IsControlPointInChartCandles(controlPoint2))
        {
          controlPoint2 = new ObjectPoint(this.GetLastVisibleChartCandleDate(), controlPoint2.Y);
          this.ControlPoints[1] = controlPoint2;
        }
        using (Pen pen = this.LinePen.GetPen())
        {
          PointF firstTop = this.ToPointF(controlPoint1);
          PointF firstBottom = firstTop;
          // Each guide runs from the top (0) to the area height at its point's X; the third line
          // joins the two points.
          firstTop = new PointF(firstTop.X, 0.0f);
          firstBottom = new PointF(firstBottom.X, this.Area.Rect.Height);
          g.DrawLine(pen, firstTop, firstBottom);
          PointF secondTop = this.ToPointF(controlPoint2);
          PointF secondBottom = secondTop;
          secondTop = new PointF(secondTop.X, 0.0f);
          secondBottom = new PointF(secondBottom.X, this.Area.Rect.Height);
          g.DrawLine(pen, secondTop, secondBottom);
          g.DrawLine(pen, this.ToPointF(controlPoint1), this.ToPointF(controlPoint2));
        }
      }
      else
      {
        // Recording the pair here means a later setup or move draw with unchanged points repeats
        // the full profile instead of the preview.
        this.P1 = controlPoint1;
        this.P2 = controlPoint2;
        SmoothingMode smoothingMode = g.SmoothingMode;
        try
        {
          // Antialiasing is off while filling; the finally block restores the previous mode even
          // if drawing throws.
          g.SmoothingMode = SmoothingMode.None;
          this.DrawVolumeProfile(g, controlPoint1, controlPoint2);
        }
        finally
        {
          g.SmoothingMode = smoothingMode;
        }
      }
    }

    /// <summary>
    /// Each of five keys sets one brush's colour and alpha, and unknown keys are ignored. The cast
    /// to byte wraps values outside 0-255, so 300 becomes 44.
    /// </summary>
    public void HandleFillSettingsChanged(string propertyName, Color color, int alpha)
    {
      if (propertyName == l.bd.tE1kD1vbB(-1253007126 ^ -1253002744))
      {
        this.ValueAreaUpBrush.Color = color;
        this.ValueAreaUpBrush.Alpha = (byte) alpha;
      }
      else if (propertyName == l.bd.tE1kD1vbB(-92476199 ^ -92471329))
      {
        this.ValueAreaDownBrush.Color = color;
        this.ValueAreaDownBrush.Alpha = (byte) alpha;
      }
      else if (propertyName == l.bd.tE1kD1vbB(-1639008251 << 6 ^ -1817308562))
      {
        this.UpVolumeBrush.Color = color;
        this.UpVolumeBrush.Alpha = (byte) alpha;
      }
      else if (propertyName == l.bd.tE1kD1vbB(unchecked (-1173338027 + 2086338492) ^ 913005405))
      {
        this.DownVolumeBrush.Color = color;
        this.DownVolumeBrush.Alpha = (byte) alpha;
      }
      else if (propertyName == l.bd.tE1kD1vbB(unchecked (-(473256990)) ^ -473253748))
      {
        this.HistorgramBoxBrush.Color = color;
        this.HistorgramBoxBrush.Alpha = (byte) alpha;
      }
    }

    /// <summary>
    /// Converts the point to pixels and asks the chart for the bar index under it. Returns true
    /// only when a provider exists, the series is present, the index is below its length and the
    /// value there is not NaN.
    /// </summary>
    private bool IsControlPointInChartCandles(ObjectPoint controlPoint)
    {
      PointF pointF = this.ToPointF(controlPoint);
      FormulaHitInfo hitInfo = this.Manager.Canvas.Chart.GetHitInfo(pointF.X, pointF.Y);
      return this.Area.DataProvider != null && this.Area.DataProvider[l.bd.tE1kD1vbB(2102383723 ^ 2102379661)] != null && (this.Area.DataProvider[l.bd.tE1kD1vbB(unchecked (-555537758 - -344161635) ^ -211371805)].Length > hitInfo.CursorPos && !double.IsNaN(this.Area.DataProvider[l.bd.tE1kD1vbB(-390272926 ^ -390268796)][hitInfo.CursorPos]));
    }

    /// <summary>
    /// Walks the series from its end back to the first non-NaN value and returns it. Falls back to
    /// the current time as an OLE Automation date when the provider or either series is missing, or
    /// when every value is NaN.
    /// </summary>
    private double GetLastVisibleChartCandleDate()
    {
      if (this.Area.DataProvider == null || this.Area.DataProvider[l.bd.tE1kD1vbB(1503303668 ^ 1503299346)] == null || this.Area.DataProvider[l.bd.tE1kD1vbB(-673881063 << 4 ^ 2102809070)] == null)
        return DateTime.Now.ToOADate();
      for (int index = this.Area.DataProvider[l.bd.tE1kD1vbB(1163703703 ^ 1163699569)].Length - 1; index >= 0; --index)
      {
        if (!double.IsNaN(this.Area.DataProvider[l.bd.tE1kD1vbB(1970562279 ^ 1970566145)][index]))
          return this.Area.DataProvider[l.bd.tE1kD1vbB(unchecked (-1130630810 + -867392868) ^ -1998027652)][index];
      }
      return DateTime.Now.ToOADate();
    }

    private void DrawVolumeProfile(Graphics g, ObjectPoint ControlPoints_0, ObjectPoint ControlPoints_1)
    {
      // Queries with the earlier and later X as dates, whichever point is on the left; only the
      // first returned entry is used. A null or empty result draws nothing and leaves the previous
      // hit rectangles in place.
      List<VolumeProfilerData> data = this.Area.DataProvider.GetVolumeProfileData_FixedRange(this.FixedRangeGuid, DateTime.FromOADate(Math.Min(ControlPoints_0.X, ControlPoints_1.X)), DateTime.FromOADate(Math.Max(ControlPoints_0.X, ControlPoints_1.X)), this.ValueAreaVolume, this.RowsLayout, this.RowSize);
      VolumeProfilerData volumeProfilerData = null;
      if (data != null && data.Count > 0)
        volumeProfilerData = data[0];
      if (volumeProfilerData == null)
        return;
      // Both points must map to bar indexes and the larger index must be inside the series, or
      // nothing is drawn.
      int firstIndex = this.Manager.Canvas.Chart.DateToIndex(ControlPoints_0.X);
      int secondIndex = this.Manager.Canvas.Chart.DateToIndex(ControlPoints_1.X);
      if (firstIndex == -1 || secondIndex == -1 || this.Area.DataProvider[l.bd.tE1kD1vbB(unchecked (1736209910 + 1990835607) ^ -567925935)].Length <= Math.Max(firstIndex, secondIndex))
        return;
      // Scans every bar between the two indexes inclusive, skipping NaN; if every value is NaN,
      // MinY stays double.MaxValue and MaxY double.MinValue.
      double MinY = double.MaxValue;
      double MaxY = double.MinValue;
      for (int index = Math.Min(firstIndex, secondIndex); index <= Math.Max(firstIndex, secondIndex); ++index)
      {
        double low = this.Area.DataProvider[l.bd.tE1kD1vbB(unchecked (2055481476 - 60918629) ^ 1994558915)][index];
        if (!double.IsNaN(low))
          MinY = Math.Min(MinY, low);
        double high = this.Area.DataProvider[l.bd.tE1kD1vbB(-1409005705 ^ -1409002271)][index];
        if (!double.IsNaN(high))
          MaxY = Math.Max(MaxY, high);
      }
      PointF firstPoint = this.ToPointF(ControlPoints_0);
      PointF secondPoint = this.ToPointF(ControlPoints_1);
      float lowY = this.Area.AxisY.CalcY(MinY);
      float highY = this.Area.AxisY.CalcY(MaxY);
      // The left edge is the smaller X and the width is the pixel distance between the points; the
      // top is the smaller pixel Y because screen Y grows downward.
      this.HistogramObjectRectangle = new RectangleF(Math.Min(firstPoint.X, secondPoint.X), Math.Min(lowY, highY), Math.Abs(secondPoint.X - firstPoint.X), Math.Abs(highY - lowY));
      using (SolidBrush solidBrush = new SolidBrush(Color.FromArgb( this.HistorgramBoxBrush.Alpha, this.HistorgramBoxBrush.Color)))
        g.FillRectangle(solidBrush, this.HistogramObjectRectangle.X, this.HistogramObjectRectangle.Y, this.HistogramObjectRectangle.Width, this.HistogramObjectRectangle.Height);
      double maxBarWidth = this.HistogramObjectRectangle.Width * this.WidthPercentOfBox / 100f;
      this.HistogramBoxRectangles.Clear();
      for (int index = 0; index < volumeProfilerData.Bars.Count; ++index)
      {
        VolumeProfilerDataBar bar = volumeProfilerData.Bars[index];
        // A bar's vertical span comes from FromPrice and ToPrice mapped to pixels; X starts at the
        // box's left edge and the width is replaced next.
        PointF p1 = new PointF(this.HistogramObjectRectangle.X, this.Area.AxisY.CalcY(bar.FromPrice));
        PointF p2 = new PointF(this.HistogramObjectRectangle.X, this.Area.AxisY.CalcY(bar.ToPrice));
        RectangleF baseRectangle = new RectangleF(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Abs(p2.X - p1.X), Math.Abs(p2.Y - p1.Y));
        // Width is the bar's share of the point-of-control bar's volume: 500 against 2000 with a
        // 60 px maximum gives 15 px.
        baseRectangle.Width = (float) (bar.TotalVolume / volumeProfilerData.PointOfControlBar.TotalVolume * maxBarWidth);
        // Rows under 1 px grow to 1 px so they stay visible; rows taller than 5 px lose 1 px,
        // leaving a gap between neighbours.
        if ((double) baseRectangle.Height < 1.0)
          baseRectangle.Height = 1f;
        else if ((double) baseRectangle.Height > 5.0)
          baseRectangle.Height -= 1f;
        // Called with whether Placement is Right and the box as the containing rectangle; the
        // result is stored as the bar's hit area.
        baseRectangle = DrawingUtils.rtl(this.Placement == VolumeProfilePlacement.Right, baseRectangle, this.HistogramObjectRectangle);
        this.HistogramBoxRectangles.Add(baseRectangle);
        RectangleF rect1 = baseRectangle;
        // The up part takes the GreenVolume share of the bar width, and the down part takes the
        // RedVolume share, shifted to end at the bar's right edge. For a 40 px bar with 300 green
        // and 100 red of 400, the up part is 30 px from the left and the down part is 10 px
        // starting at x+30.
        rect1.Width = (float) (baseRectangle.Width * bar.GreenVolume / bar.TotalVolume);
        RectangleF rectangleF = DrawingUtils.rtl(this.Placement == VolumeProfilePlacement.Right, rect1, baseRectangle);
        RectangleF rect2 = baseRectangle;
        rect2.Width = (float) (baseRectangle.Width * bar.RedVolume / bar.TotalVolume);
        rect2.Offset(baseRectangle.Width - rect2.Width, 0f);
        rect2 = DrawingUtils.rtl(this.Placement == VolumeProfilePlacement.Right, rect2, baseRectangle);
        // Value-area rows use the stronger ValueArea brushes, other rows the plain up and down
        // brushes.
        using (SolidBrush solidBrush = new SolidBrush(bar.ValueArea ? Color.FromArgb( this.ValueAreaUpBrush.Alpha, this.ValueAreaUpBrush.Color) : Color.FromArgb( this.UpVolumeBrush.Alpha, this.UpVolumeBrush.Color)))
          g.FillRectangle(solidBrush, rectangleF);
        using (SolidBrush solidBrush = new SolidBrush(bar.ValueArea ? Color.FromArgb( this.ValueAreaDownBrush.Alpha, this.ValueAreaDownBrush.Color) : Color.FromArgb( this.DownVolumeBrush.Alpha, this.DownVolumeBrush.Color)))
          g.FillRectangle(solidBrush, rect2);
      }
      // The point-of-control price is drawn across the full box width, and a strip one pen-width
      // tall at that Y is added for hit testing.
      float y = this.Area.AxisY.CalcY(volumeProfilerData.PointOfControl);
      using (Pen pen = this.LinePen.GetPen())
        g.DrawLine(pen, new PointF(this.HistogramObjectRectangle.X, y), new PointF(this.HistogramObjectRectangle.Right, y));
      this.HistogramBoxRectangles.Add(new RectangleF(this.HistogramObjectRectangle.X, y, this.HistogramObjectRectangle.Width, this.LinePen.GetPen().Width));
      // Y values are replaced with the range's high and low, so InObject's segment test runs from
      // the top of the first point's edge to the bottom of the second's.
      this.ControlPoints[0] = new ObjectPoint(this.ControlPoints[0].X, MaxY);
      this.ControlPoints[1] = new ObjectPoint(this.ControlPoints[1].X, MinY);
    }

    /// <summary>
    /// Bounds are the whole area rectangle, not the drawn box.
    /// </summary>
    public override RectangleF GetMaxRect() => (RectangleF) this.Area.Rect;

    /// <summary>
    /// A hit is any stored bar or point-of-control strip containing the point; otherwise the result
    /// comes from InLineSegment on the segment between the control points with tolerance 6.
    /// </summary>
    public override bool InObject(float X, float Y)
    {
      foreach (RectangleF histogramBoxRectangle in this.HistogramBoxRectangles)
      {
        if (histogramBoxRectangle.Contains(X, Y))
          return true;
      }
      return this.InLineSegment(X, Y, this.ToPointF(this.ControlPoints[0]), this.ToPointF(this.ControlPoints[1]), 6);
    }
  }
}
