/*
 * Shows a calendar surface that draws one of three grids (the days of a month, the twelve months
 * of a year, or nine years around a year) and lets the user pick a date by clicking a hovered
 * cell. The chosen mode's layout method turns the current view date into a jagged array of cells
 * with their rectangles, which mouse handling and painting then share. Clicking a year cell zooms
 * to months and clicking a month cell zooms to days, through a zoom animation. Date and mode
 * changes made through the animations only reach the view date and view mode once the animation's
 * end handler runs.
 */
using Common;
using Common.Animation;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FenvoVo.CustomControls.DatePicker
{
    using ObtaRia;

    /// <summary>
    /// Paints itself through the IPainter contract so that painting can be handed to an animation
    /// object while one is running, and handed back when it ends.
    /// </summary>
    public class DateViewArea : UserControl, IPainter
    {
        public event EventHandler DateChanged;

        public event EventHandler ViewDateChanged;

        public event EventHandler ViewModeChanged;

        /// <summary>
        /// One grid cell, used by all three views; the meaning of day depends on the view that
        /// built it.
        /// </summary>
        public class DatePickerDay
        {
            /// <summary>
            /// Holds the day of the month in the days view, the month number 1 to 12 in the months
            /// view and the full year in the years view.
            /// </summary>
            public int day;
            public Rectangle rect;
            /// <summary>
            /// True for days of the viewed month; false for the padding days borrowed from the
            /// previous and next months, which are painted in the dimmed color.
            /// </summary>
            public bool mine;
            public bool weekStart;
            public bool weekEnd;
            /// <summary>
            /// The full date the cell stands for, copied into CurrentDate when the cell is clicked
            /// in the days view.
            /// </summary>
            public DateTime currentdate;
            /// <summary>
            /// Hover flag, set by OnMouseMove and cleared on the next move or on mouse leave; it is
            /// not the chosen date.
            /// </summary>
            public bool selected;

            /// <summary>
            /// Leaves weekStart, weekEnd and selected false; layout code fills them in afterwards.
            /// </summary>
            public DatePickerDay(int day)
            {
                rect = Rectangle.Empty;
                mine = true;
                this.day = day;
            }

            /// <summary>
            /// Same as the single-argument constructor but also takes the cell's rectangle.
            /// </summary>
            public DatePickerDay(int day, Rectangle rect)
            {
                this.rect = Rectangle.Empty;
                mine = true;
                this.day = day;
                this.rect = rect;
            }
        }
        /// <summary>
        /// Six week rows are always enough: the 1st can fall as late as column 6, and day 31 then
        /// lands on row (6 + 31 - 1) / 7 = 5.
        /// </summary>
        public const int NUMBER_OF_VIEWED_WEEKS = 6;
        public const int NUMBER_OF_VIEWED_MONTHS_PER_ROW = 4;
        /// <summary>
        /// Also used as the row count of the months grid and of the years grid, and to divide the
        /// height in both layouts.
        /// </summary>
        public const int NUMBER_OF_VIEWED_YEARS_PER_ROW = 3;
        public const int TOTAL_DAYS_IN_WEEKS = 7;
        public const int TOTAL_MONTHS_IN_YEAR = 12;
        public const int TOTAL_YEARS_TO_VIEW = 9;

        private FontMapper fontMapperRegular;
        private FontMapper fontMapperSmall;

        private Color colorWeekStart;
        private Color colorWeekEnd;
        private Color colorDayText;
        private Color colorMonthOtherDayText;
        private Color colorToday;
        private Color colorSelectedDay;
        private Color colorHoverDay;
        private Color colorBorderLine;
        private Color colorDayLabels;
        private Color colorCalenderBack;

        /// <summary>
        /// Grid for the current view mode, rebuilt by calcualteView() and read by hover detection
        /// and by painting.
        /// </summary>
        private DatePickerDay[][] calenderValues;

        private string[] daysString;
        private string[] monthsString;

        private DatePickerViewMode viewMode;

        /// <summary>
        /// The chosen date; painting highlights the cell that matches it.
        /// </summary>
        private DateTime currentDate;
        /// <summary>
        /// The date whose month or year is being shown; it can differ from currentDate while the
        /// user browses.
        /// </summary>
        private DateTime viewDate;

        /// <summary>
        /// Cell size of the days view; it also sizes the day-label strip.
        /// </summary>
        private int dayWidth;
        private int dayHeight;

        /// <summary>
        /// Cell size shared by the months and years layouts.
        /// </summary>
        private int monthsWidth;
        private int monthsHeight;

        /// <summary>
        /// Y position of the first grid row, written by every layout call, including the ones made
        /// for animation bitmaps; DrawDaysView reads it to size the label strip.
        /// </summary>
        private int topOffset;

        /// <summary>
        /// The cell currently under the mouse, or null; OnMouseDown acts on this cell rather than
        /// on the click position.
        /// </summary>
        private DatePickerDay selectedDay;

        /// <summary>
        /// Object that OnPaint delegates to: this control normally, an animation while one is
        /// playing.
        /// </summary>
        private IPainter painter;

        /// <summary>
        /// The most recent animation of each kind is kept so OnDisposed can dispose it.
        /// </summary>
        private TransitionAnimation transAnimation;
        private ZoomAnimation zoomAnimation;

        public DatePickerViewMode ViewMode
        {
            get => viewMode;
            set
            {
                // Assigning the same mode does nothing, so no relayout and no ViewModeChanged
                // event.
                if (viewMode != value)
                {
                    viewMode = value;
                    calcualteView();
                    Invalidate();
                    if (ViewModeChanged != null)
                    {
                        ViewModeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Setting the date also moves the view to it, rebuilds the grid and raises DateChanged,
        /// even when the new value equals the old one.
        /// </summary>
        public DateTime CurrentDate
        {
            get => currentDate;
            set
            {
                currentDate = value;
                viewDate = value;
                calcualteView();
                Invalidate();
                if (DateChanged != null)
                {
                    DateChanged(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// Same as the CurrentDate setter but raises no event, for callers that set the date from
        /// code and don't want change notifications.
        /// </summary>
        public DateTime CurrentDateNoEvent
        {
            set
            {
                currentDate = value;
                viewDate = value;
                calcualteView();
                Invalidate();
            }
        }

        /// <summary>
        /// Changes only what is shown; currentDate and its highlight stay as they were.
        /// </summary>
        public DateTime ViewDate
        {
            get => viewDate;
            set
            {
                viewDate = value;
                calcualteView();
                Invalidate();
                if (ViewDateChanged != null)
                {
                    ViewDateChanged(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// Theme colors and fonts are read once here, so the control keeps the values the theme had
        /// at construction.
        /// </summary>
        public DateViewArea()
        {
            fontMapperRegular = ObtaRia.Main.CurrentTheme.SmallAlwaysEnglishFont;
            fontMapperSmall = ObtaRia.Main.CurrentTheme.XSmallAlwaysEnglishFont;

            colorWeekStart = ObtaRia.Main.CurrentTheme.DatePicker_Week_StartColor;
            colorWeekEnd = ObtaRia.Main.CurrentTheme.DatePicker_Week_EndColor;
            colorDayText = ObtaRia.Main.CurrentTheme.DatePicker_Day_ForeColor;
            colorMonthOtherDayText = ObtaRia.Main.CurrentTheme.DatePicker_NoneMonthDay_ForeColor;
            colorToday = ObtaRia.Main.CurrentTheme.DatePicker_Today_BackColor;
            colorSelectedDay = ObtaRia.Main.CurrentTheme.DatePicker_Day_Selection_BackColor;
            colorHoverDay = ObtaRia.Main.CurrentTheme.DatePicker_Day_Hover_BackColor;
            colorBorderLine = ObtaRia.Main.CurrentTheme.DatePicker_Calender_SeparatorColor;
            colorDayLabels = ObtaRia.Main.CurrentTheme.DatePicker_Calender_DayLabels_BackColor;
            colorCalenderBack = ObtaRia.Main.CurrentTheme.DatePicker_Calender_BackColor;

            // The field is set directly so that the CurrentDate assignment below builds the days
            // layout without going through the ViewMode setter.
            viewMode = DatePickerViewMode.ViewDays;
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // This placeholder is replaced as soon as CurrentDate is assigned below.
            calenderValues = new DatePickerDay[5][];

            daysString = new string[TOTAL_DAYS_IN_WEEKS] { "א", "ב", "ג", "ד", "ה", "ו", "ש" };
            monthsString = new string[TOTAL_MONTHS_IN_YEAR] { "ינואר", "פברואר", "מרץ", "אפריל", "מאי", "יוני", "יולי", "אוגוסט", "ספטמבר", "אוקטובר", "נובמבר", "דצמבר" };
            // Goes through the setter to build the first grid; no handler can be subscribed yet,
            // so the DateChanged raised here reaches no one.
            CurrentDate = DateTime.Now;
            viewDate = CurrentDate;
            Disposed += new EventHandler(OnDisposed);
        }
        /// <summary>
        /// Lays out nine consecutive years in a 3 by 3 grid centred on the viewed year, writing the
        /// cell size back through the ref parameters.
        /// </summary>
        private DatePickerDay[][] calcualteYearsView(ref DateTime viewDate, ref int rectWidth, ref int rectHeight)
        {
            int viewedYear = viewDate.Year;
            // Year 1 gets a single null row and no layout, and the ref sizes are left unchanged.
            if (viewedYear == 1)
            {
                return new DatePickerDay[1][];
            }

            // A 5 pixel margin on each side: with Width 250 each column is (250 - 10) / 3 = 80
            // pixels.
            rectWidth = (int)((Width - 10) / (double)NUMBER_OF_VIEWED_YEARS_PER_ROW);
            rectHeight = (int)((Height - 10 - 1) / (double)NUMBER_OF_VIEWED_YEARS_PER_ROW);
            topOffset = 6;
            DatePickerDay[][] tmpCalenderValues = new DatePickerDay[NUMBER_OF_VIEWED_YEARS_PER_ROW][];
            for (int i = 0; i < NUMBER_OF_VIEWED_YEARS_PER_ROW; i++)
            {
                tmpCalenderValues[i] = new DatePickerDay[NUMBER_OF_VIEWED_YEARS_PER_ROW];

                for (int j = 0; j < NUMBER_OF_VIEWED_YEARS_PER_ROW; j++)
                {
                    tmpCalenderValues[i][j] = null;
                }
            }
            // For viewed year 2020, startYear is 2015 and the loop produces 2016 to 2024, with
            // 2020 at i = 5, the centre cell.
            int startYear = viewedYear - 5;

            for (int i = 1; i <= TOTAL_YEARS_TO_VIEW; i++)
            {
                // Day 1 is used so every year is valid whatever the current day; only the year of
                // this date is used later.
                DateTime date = new DateTime(startYear + i, currentDate.Month, 1, currentDate.Hour, currentDate.Minute, currentDate.Second);

                // Rows fill left to right in threes: i = 1 to 3 give row 0, 4 to 6 row 1 and 7 to
                // 9 row 2.
                decimal row = System.Math.Floor((decimal)(i - 1) / NUMBER_OF_VIEWED_YEARS_PER_ROW);


                DatePickerDay cell = new DatePickerDay(startYear + i);

                // Column within the row: i = 5 gives 5 - (3 * 1 + 1) = 1, the middle column.
                int col = i - ((NUMBER_OF_VIEWED_YEARS_PER_ROW * (int)row) + 1);
                int y = topOffset + ((int)row * rectHeight);
                int x = 5 + (col * rectWidth);

                cell.currentdate = date;
                cell.rect = new Rectangle(x, y, rectWidth, rectHeight);

                tmpCalenderValues[(int)row][col] = cell;

            }
            return tmpCalenderValues;
        }
        /// <summary>
        /// Lays out the twelve months of the viewed year, four per row in three rows.
        /// </summary>
        private DatePickerDay[][] calcualteMonthsView(ref DateTime viewDate, ref int rectWidth, ref int rectHeight)
        {
            int viewedYear = viewDate.Year;
            if (viewedYear == 1)
            {
                return new DatePickerDay[1][];
            }

            // Four columns but three rows, so the height is divided by the three-per-row constant.
            rectWidth = (Width - 10) / NUMBER_OF_VIEWED_MONTHS_PER_ROW;
            rectHeight = (Height - 10 - 1) / NUMBER_OF_VIEWED_YEARS_PER_ROW;
            topOffset = 6;
            DatePickerDay[][] tmpCalenderValues = new DatePickerDay[NUMBER_OF_VIEWED_YEARS_PER_ROW][];
            for (int i = 0; i < NUMBER_OF_VIEWED_YEARS_PER_ROW; i++)
            {
                tmpCalenderValues[i] = new DatePickerDay[NUMBER_OF_VIEWED_MONTHS_PER_ROW];

                for (int j = 0; j < NUMBER_OF_VIEWED_MONTHS_PER_ROW; j++)
                {
                    tmpCalenderValues[i][j] = null;
                }
            }
            // Month i goes to row (i - 1) / 4 and column i - (4 * row + 1); for July, i = 7 gives
            // row 1, column 2.
            for (int i = 1; i <= TOTAL_MONTHS_IN_YEAR; i++)
            {
                DateTime date = new DateTime(viewedYear, i, 1, currentDate.Hour, currentDate.Minute, currentDate.Second);

                decimal rowF = System.Math.Floor((decimal)(i - 1) / NUMBER_OF_VIEWED_MONTHS_PER_ROW);
                int row = (int)rowF;

                DatePickerDay cell = new DatePickerDay(i);

                // Day 1 is used so that every month is a valid date whatever day currentDate
                // holds.
                int col = i - (NUMBER_OF_VIEWED_MONTHS_PER_ROW * row + 1);
                int y = topOffset + (row * rectHeight);
                int x = 5 + (col * rectWidth);

                cell.currentdate = date;
                cell.rect = new Rectangle(x, y, rectWidth, rectHeight);

                tmpCalenderValues[row][col] = cell;

            }
            return tmpCalenderValues;
        }
        /// <summary>
        /// Lays out a 6 by 7 month grid, columns from DayOfWeek (Sunday = 0), then fills the empty
        /// cells before the 1st with the end of the previous month and the ones after the last day
        /// with the start of the next month, so every cell ends up filled.
        /// </summary>
        private DatePickerDay[][] calcualteDaysView(ref DateTime viewDate, ref int rectWidth, ref int rectHeight)
        {
            int viewedMonth = viewDate.Month;
            int viewedYear = viewDate.Year;
            // Year 1 returns early; its previous month would fall in year 0, which DateTime cannot
            // represent.
            if (viewedYear == 1)
            {
                return new DatePickerDay[1][];
            }

            // Height is split into seven rows: one for the day labels and six for weeks.
            rectWidth = (int)((Width - 10) / (double)TOTAL_DAYS_IN_WEEKS);
            rectHeight = (int)((Height - 5 - 1) / (double)TOTAL_DAYS_IN_WEEKS);
            // Pushes the week rows below the label strip, which is one cell high plus one pixel.
            topOffset = 1 + rectHeight;
            int totalDaysInCalender = DateTime.DaysInMonth(viewedYear, viewedMonth);

            DatePickerDay[][] tmpCalenderValues = new DatePickerDay[NUMBER_OF_VIEWED_WEEKS][];

            for (int i = 0; i < NUMBER_OF_VIEWED_WEEKS; i++)
            {
                tmpCalenderValues[i] = new DatePickerDay[TOTAL_DAYS_IN_WEEKS];
            }

            Point startPoint = Point.Empty;
            Point endPoint = Point.Empty;

            // Day of the week of the 1st, captured on the first pass; it offsets every row
            // calculation.
            int startDay = -1;
            for (int i = 1; i <= totalDaysInCalender; i++)
            {
                // Every cell carries the time of day of currentDate, so picking a day keeps the
                // current hour, minute and second.
                var dt = new DateTime(viewedYear, viewedMonth, i, currentDate.Hour, currentDate.Minute, currentDate.Second);
                int dayOfWeek = (int)dt.DayOfWeek;
                if (startDay == -1)
                {
                    startDay = dayOfWeek;
                }
                // If the 1st is a Wednesday (startDay 3), day 1 is on row 3 / 7 = 0 and day 5, a
                // Sunday, is on row 7 / 7 = 1, column 0.
                decimal row = (decimal)System.Math.Floor((startDay + i - 1) / (double)TOTAL_DAYS_IN_WEEKS);

                DatePickerDay cell = new DatePickerDay(i);

                var y = topOffset + ((int)row * rectHeight);
                // The column comes straight from the real day of the week, so Sunday is always
                // column 0 and Saturday column 6.
                int x = 5 + (dayOfWeek * rectWidth);

                cell.currentdate = dt;
                cell.rect = new Rectangle(x, y, rectWidth, rectHeight);
                cell.weekStart = (dayOfWeek == 0);
                cell.weekEnd = (dayOfWeek == TOTAL_DAYS_IN_WEEKS - 1);

                tmpCalenderValues[(int)row][dayOfWeek] = cell;

                // startPoint marks where the 1st landed (always row 0) and endPoint where the last
                // day landed; both drive the padding loops below.
                if (i == 1)
                {
                    startPoint = new Point(dayOfWeek, (int)row);
                }
                endPoint = new Point(dayOfWeek, (int)row);
            }
            // January's previous month is December of the year before.
            int prevMonth = viewedMonth - 1;
            int prevYear = viewedYear;
            if (prevMonth < 1)
            {
                prevMonth = TOTAL_MONTHS_IN_YEAR;
                prevYear = viewedYear - 1;
            }
            int totalDaysInPrevMonth = DateTime.DaysInMonth(prevYear, prevMonth);

            // Fills row 0 leftwards from the column before the 1st, counting down from the
            // previous month's last day; if the 1st is a Wednesday and the previous month has 31
            // days, columns 2, 1, 0 get 31, 30, 29.
            for (int i = startPoint.X - 1; i >= 0; i--)
            {
                var dt = new DateTime(prevYear, prevMonth, totalDaysInPrevMonth, currentDate.Hour, currentDate.Minute, currentDate.Second);
                var y = topOffset + (startPoint.Y * rectHeight);
                int x = 5 + (i * rectWidth);
                DatePickerDay cell = new DatePickerDay(totalDaysInPrevMonth);

                cell.currentdate = dt;
                cell.mine = false;
                cell.rect = new Rectangle(x, y, rectWidth, rectHeight);

                tmpCalenderValues[startPoint.Y][i] = cell;
                totalDaysInPrevMonth--;
            }
            // December's next month is January of the year after.
            int nextMonth = viewedMonth + 1;
            int nextYear = viewedYear;
            if (nextMonth > TOTAL_MONTHS_IN_YEAR)
            {
                nextMonth = 1;
                nextYear = viewedYear + 1;
            }

            // Fills from just after the last day through row 5, numbering from 1; startI is reset
            // to 0 after the first row so later rows are filled from column 0.
            int day = 1;
            int startI = endPoint.X + 1;
            // When the month ends on a Saturday, startI is 7 and that row gets no extra cells.
            for (int j = endPoint.Y; j < NUMBER_OF_VIEWED_WEEKS; j++)
            {
                for (int i = startI; i < TOTAL_DAYS_IN_WEEKS; i++)
                {
                    var dt = new DateTime(nextYear, nextMonth, day, currentDate.Hour, currentDate.Minute, currentDate.Second);
                    var y = topOffset + (j * rectHeight);
                    int x = 5 + (i * rectWidth);
                    DatePickerDay cell = new DatePickerDay(day);

                    cell.currentdate = dt;
                    cell.mine = false;
                    cell.rect = new Rectangle(x, y, rectWidth, rectHeight);

                    tmpCalenderValues[j][i] = cell;
                    day++;
                }
                startI = 0;
            }

            return tmpCalenderValues;
        }
        /// <summary>
        /// Rebuilds the stored grid for the current mode from viewDate; the days view writes
        /// dayWidth and dayHeight, the months and years views share monthsWidth and monthsHeight.
        /// </summary>
        private void calcualteView()
        {
            switch (viewMode)
            {
                case DatePickerViewMode.ViewDays:
                    calenderValues = calcualteDaysView(ref viewDate, ref dayWidth, ref dayHeight);
                    break;
                case DatePickerViewMode.ViewMonths:
                    calenderValues = calcualteMonthsView(ref viewDate, ref monthsWidth, ref monthsHeight);
                    break;
                case DatePickerViewMode.ViewYears:
                    calenderValues = calcualteYearsView(ref viewDate, ref monthsWidth, ref monthsHeight);
                    break;
            }
        }

        /// <summary>
        /// Builds a grid for any mode and date without storing it in calenderValues; used to render
        /// animation frames. It still overwrites topOffset through the layout methods.
        /// </summary>
        private DatePickerDay[][] calcualteView(DatePickerViewMode viewMode, DateTime dt, ref int rectWidth, ref int rectHeight)
        {
            switch (viewMode)
            {
                case DatePickerViewMode.ViewDays:
                    return calcualteDaysView(ref dt, ref rectWidth, ref rectHeight);
                case DatePickerViewMode.ViewMonths:
                    return calcualteMonthsView(ref dt, ref rectWidth, ref rectHeight);
                case DatePickerViewMode.ViewYears:
                    return calcualteYearsView(ref dt, ref rectWidth, ref rectHeight);
                default:
                    return new DatePickerDay[1][];

            }
        }
        /// <summary>
        /// Cell sizes depend on Width and Height, so every resize rebuilds the layout.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            calcualteView();
            Invalidate();
        }
        /// <summary>
        /// Clicking a month or year also zooms one level down, after setting CurrentDate to the
        /// picked month or year.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Clicks outside any cell do nothing, since only a hovered cell sets selectedDay.
            if (selectedDay != null)
            {
                int day = 0;
                int month = 0;

                switch (viewMode)
                {
                    case DatePickerViewMode.ViewDays:
                        // The CurrentDate setter already moves the view; the ViewDate assignment
                        // that follows also raises ViewDateChanged.
                        CurrentDate = selectedDay.currentdate;
                        ViewDate = CurrentDate;
                        break;
                    case DatePickerViewMode.ViewMonths:
                        // The day is kept when switching month but clamped to the new month's
                        // length: picking February in 2023 while on the 31st gives the 28th.
                        day = CurrentDate.Day;
                        month = selectedDay.currentdate.Month;
                        if (day > DateTime.DaysInMonth(CurrentDate.Year, month))
                        {
                            day = DateTime.DaysInMonth(CurrentDate.Year, month);
                        }
                        // Year and time of day come from the current date; only the month is taken
                        // from the clicked cell.
                        CurrentDate = new DateTime(CurrentDate.Year, month, day, CurrentDate.Hour, CurrentDate.Minute, CurrentDate.Second);
                        ViewDate = CurrentDate;
                        // Animated zoom from the months grid into the days grid; the mode itself
                        // changes when the animation ends.
                        ChangeViewMode(DatePickerViewMode.ViewDays);


                        break;
                    case DatePickerViewMode.ViewYears:

                        // Month and day are kept and the day is clamped: 29 February 2024 with
                        // 2023 picked becomes 28 February 2023.
                        day = CurrentDate.Day;
                        month = CurrentDate.Month;
                        int year = selectedDay.currentdate.Year;
                        if (day > DateTime.DaysInMonth(year, month))
                        {
                            day = DateTime.DaysInMonth(year, month);
                        }
                        CurrentDate = new DateTime(year, month, day, CurrentDate.Hour, CurrentDate.Minute, CurrentDate.Second);
                        ViewDate = CurrentDate;
                        // Zooms from years into months rather than straight to days.
                        ChangeViewMode(DatePickerViewMode.ViewMonths);
                        break;
                }

            }
        }

        /// <summary>
        /// Clears only the hover highlight and repaints just that cell; selectedDay is left as it
        /// is.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (selectedDay != null)
            {
                selectedDay.selected = false;
                Invalidate(selectedDay.rect);
            }
        }

        /// <summary>
        /// Clears the old hover, then marks the first cell containing the pointer; a full repaint
        /// follows either way.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (selectedDay != null)
            {
                selectedDay.selected = false;
            }

            // Null entries are skipped, since a grid built for year 1 has a null row.
            for (int i = 0; i <= calenderValues.Length - 1; i++)
            {
                for (int j = 0; j <= calenderValues[i].Length - 1; j++)
                {
                    var currentday = calenderValues[i][j];
                    if (currentday != null && currentday.rect.Contains(e.Location))
                    {
                        currentday.selected = true;
                        selectedDay = currentday;
                        Invalidate();
                        return;
                    }
                }
            }

            // Reached only when the pointer is over no cell.
            selectedDay = null;
            Invalidate();
        }

        /// <summary>
        /// The painter defaults to this control; while an animation runs, DrawingUtils.paintMe
        /// hands the paint request to the animation instead.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (painter == null)
            {
                painter = this;
            }
            DrawingUtils.paintMe(painter, e);

        }

        /// <summary>
        /// Painting for the IPainter contract: draws the stored grid in the current mode.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            PerformPaint(viewMode, e.Graphics, viewDate, ref calenderValues);
        }
        /// <summary>
        /// Takes the mode and grid explicitly, so the animations can draw states other than the
        /// current one into bitmaps.
        /// </summary>
        public void PerformPaint(DatePickerViewMode viewMode, Graphics g, DateTime dt, ref DatePickerDay[][] tmpValues)
        {
            switch (viewMode)
            {
                case DatePickerViewMode.ViewDays:
                    DrawDaysView(g, dt, ref tmpValues);
                    break;
                case DatePickerViewMode.ViewMonths:
                    DrawMontshView(g, dt, ref tmpValues);
                    break;
                case DatePickerViewMode.ViewYears:
                    DrawYearsView(g, dt, ref tmpValues);
                    break;
            }

        }
        /// <summary>
        /// Fills the background and the label strip, draws the seven weekday labels, then draws
        /// each cell in layers.
        /// </summary>
        private void DrawDaysView(Graphics g, DateTime dt, ref DatePickerDay[][] tmpValues)
        {
            if (viewDate.Year == 1)
            {
                return;
            }

            var now = DateTime.Now;

            using (var colorBrush = new SolidBrush(colorCalenderBack))
            {
                g.FillRectangle(colorBrush, ClientRectangle);
            }
            // The strip is topOffset high, so it covers the label row of whichever days layout ran
            // last.
            using (var colorBrush = new SolidBrush(colorDayLabels))
            {
                g.FillRectangle(colorBrush, new Rectangle(0, 0, Width, topOffset));
            }


            var sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DatePicker, StringAlignment.Center, StringAlignment.Center);

            // Runs i = 0 to 6, seven labels; label positions use the stored dayWidth and dayHeight
            // even when drawing an animation frame.
            for (int i = 0; i <= NUMBER_OF_VIEWED_WEEKS; i++)
            {
                int x = i * dayWidth;
                var c = colorDayText;
                if (i == 0)
                {
                    c = colorWeekStart;
                }
                else if (i == NUMBER_OF_VIEWED_WEEKS)
                {
                    c = colorWeekEnd;
                }
                using (var colorBrush = new SolidBrush(c))
                {
                    TextUtils.DrawString(g, daysString[i], fontMapperSmall.NonResizableFont, colorBrush, new RectangleF(x, 1, dayWidth, dayHeight), sf, false);
                }
            }
            // For each cell the fills go today, then the chosen date, then hover, so hover wins
            // when a cell is all three, and the number is drawn last on top.
            for (int i = 0; i <= tmpValues.Length - 1; i++)
            {
                for (int j = 0; j <= tmpValues[i].Length - 1; j++)
                {
                    var currentday = tmpValues[i][j];
                    if (currentday != null)
                    {
                        // Matches on calendar day only, so a padding cell showing today's date
                        // also gets the today fill.
                        if (now.Day == currentday.currentdate.Day && now.Month == currentday.currentdate.Month && now.Year == currentday.currentdate.Year)
                        {
                            using (var colorBrush = new SolidBrush(colorToday))
                            {
                                g.FillRectangle(colorBrush, currentday.rect);
                            }


                        }
                        if (currentday.currentdate.Day == currentDate.Day && currentday.currentdate.Month == currentDate.Month && currentday.currentdate.Year == currentDate.Year)
                        {
                            using (var colorBrush = new SolidBrush(colorSelectedDay))
                            {
                                g.FillRectangle(colorBrush, currentday.rect);
                            }
                        }
                        // Hover is drawn last among the fills so it stays visible over the today
                        // and chosen-date colors.
                        if (currentday.selected)
                        {
                            using (var colorBrush = new SolidBrush(colorHoverDay))
                            {
                                g.FillRectangle(colorBrush, currentday.rect);
                            }
                        }
                        // Padding days always use the dimmed color; only days of the viewed month
                        // get the Sunday and Saturday colors.
                        var textColor = colorDayText;
                        if (!currentday.mine)
                        {
                            textColor = colorMonthOtherDayText;
                        }
                        else
                        {
                            if (currentday.weekStart)
                            {
                                textColor = colorWeekStart;
                            }
                            else if (currentday.weekEnd)
                            {
                                textColor = colorWeekEnd;
                            }
                        }

                        using (var colorBrush = new SolidBrush(textColor))
                        {
                            TextUtils.DrawString(g, ConversionUtils.ToString(currentday.day), fontMapperRegular.NonResizableFont, colorBrush, (RectangleF)currentday.rect, sf, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the month cells with the same fill order as the days view; there is no background
        /// fill or label strip here.
        /// </summary>
        private void DrawMontshView(Graphics g, DateTime dt, ref DatePickerDay[][] tmpValues)
        {

            var now = DateTime.Now;

            var sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DatePicker, StringAlignment.Center, StringAlignment.Center);

            for (int i = 0; i <= tmpValues.Length - 1; i++)
            {
                for (int j = 0; j <= tmpValues[i].Length - 1; j++)
                {
                    var currentMonth = tmpValues[i][j];
                    if (currentMonth != null)
                    {

                        // Matches on month and year only, so the current month is highlighted as
                        // today.
                        if (now.Month == currentMonth.currentdate.Month && now.Year == currentMonth.currentdate.Year)
                        {
                            using (var colorBrush = new SolidBrush(colorToday))
                            {
                                g.FillRectangle(colorBrush, currentMonth.rect);
                            }
                        }

                        if (currentMonth.currentdate.Month == currentDate.Month && currentMonth.currentdate.Year == currentDate.Year)
                        {
                            using (var colorBrush = new SolidBrush(colorSelectedDay))
                            {
                                g.FillRectangle(colorBrush, currentMonth.rect);
                            }
                        }
                        if (currentMonth.selected)
                        {
                            using (var colorBrush = new SolidBrush(colorHoverDay))
                            {
                                g.FillRectangle(colorBrush, currentMonth.rect);
                            }
                        }
                        using (var colorBrush = new SolidBrush(colorDayText))
                        {
                            // day holds the month number 1 to 12, so subtracting one gives the
                            // label index.
                            TextUtils.DrawString(g, monthsString[currentMonth.day - 1], fontMapperRegular.NonResizableFont, colorBrush, (RectangleF)currentMonth.rect, sf, false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws the year cells with the same fill order, matching on the year alone.
        /// </summary>
        private void DrawYearsView(Graphics g, DateTime dt, ref DatePickerDay[][] tmpValues)
        {
            var now = DateTime.Now;
            var sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DatePicker, StringAlignment.Center, StringAlignment.Center);

            for (int i = 0; i <= tmpValues.Length - 1; i++)
            {
                for (int j = 0; j <= tmpValues[i].Length - 1; j++)
                {
                    var currentYear = tmpValues[i][j];
                    if (currentYear != null)
                    {
                        // Highlights the cell for the current calendar year.
                        if (now.Year == currentYear.currentdate.Year)
                        {
                            using (var colorBrush = new SolidBrush(colorToday))
                            {
                                g.FillRectangle(colorBrush, currentYear.rect);
                            }
                        }
                        if (currentYear.currentdate.Year == currentDate.Year)
                        {
                            using (var colorBrush = new SolidBrush(colorSelectedDay))
                            {
                                g.FillRectangle(colorBrush, currentYear.rect);
                            }
                        }
                        if (currentYear.selected)
                        {
                            using (var colorBrush = new SolidBrush(colorHoverDay))
                            {
                                g.FillRectangle(colorBrush, currentYear.rect);
                            }
                        }
                        using (var colorBrush = new SolidBrush(colorDayText))
                        {
                            // In this view, day holds the full year, which becomes the label.
                            TextUtils.DrawString(g, ConversionUtils.ToString(currentYear.day), fontMapperRegular.NonResizableFont, colorBrush, (RectangleF)currentYear.rect, sf, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts a sliding transition from the shown date to dt; viewDate keeps its old value
        /// until the animation ends.
        /// </summary>
        public void MoveToDate(DateTime dt, bool next)
        {
            DoTransitionAnimation(viewDate, dt, next);
        }

        /// <summary>
        /// Enum order is compared to tell zooming in from zooming out; the new mode takes effect
        /// only when the animation ends.
        /// </summary>
        public void ChangeViewMode(DatePickerViewMode mode)
        {
            DoZoomAnimation(viewMode, mode, (int)mode > (int)viewMode);
        }

        /// <summary>
        /// Renders the from and to states in the current mode into two bitmaps the size of the
        /// control, then hands both to the animation and makes it the painter.
        /// </summary>
        private void DoTransitionAnimation(DateTime from, DateTime to, bool next)
        {
            var bmp1 = new Bitmap(Width, Height);
            Graphics g1 = Graphics.FromImage(bmp1);
            var bmp2 = new Bitmap(Width, Height);
            Graphics g2 = Graphics.FromImage(bmp2);

            var rectWidth = 0;
            var rectHeight = 0;
            // Each PerformPaint runs right after its own layout call, so the topOffset it reads
            // belongs to that grid.
            var p1 = calcualteView(viewMode, from, ref rectWidth, ref rectHeight);
            PerformPaint(viewMode, g1, from, ref p1);

            var p2 = calcualteView(viewMode, to, ref rectWidth, ref rectHeight);
            PerformPaint(viewMode, g2, to, ref p2);

            // next sets the direction of the slide.
            transAnimation = new TransitionAnimation(this, bmp1, bmp2, next);
            // The target date is kept in Tag so the end handler knows where to land.
            transAnimation.Tag = new object[2] { from, to };
            transAnimation.AnimationEnded += new BitmapsAnimation.DelegateAnimationEnded(TransAnimationEnded);
            painter = transAnimation;
            transAnimation.StartAnimation();
        }

        /// <summary>
        /// Hands painting back to this control, then applies the target date inside the
        /// DrawingUtils update bracket; the ViewDate setter relayouts and raises ViewDateChanged.
        /// </summary>
        private void TransAnimationEnded(BitmapsAnimation animation)
        {
            painter = this;
            DrawingUtils.beginUpdate(this);
            // Index 1 of the Tag array is the destination date.
            ViewDate = ViewDate = (DateTime)((object[])animation.Tag)[1];
            DrawingUtils.endUpdate(this);
        }

        /// <summary>
        /// Renders the same viewDate in both modes into two bitmaps for the zoom animation; the
        /// zoom argument is not passed on to ZoomAnimation.
        /// </summary>
        private void DoZoomAnimation(DatePickerViewMode v1, DatePickerViewMode v2, bool zoom)
        {
            var bmp1 = new Bitmap(Width, Height);
            Graphics g1 = Graphics.FromImage(bmp1);
            var bmp2 = new Bitmap(Width, Height);
            Graphics g2 = Graphics.FromImage(bmp2);

            var rectWidth = 0;
            var rectHeight = 0;
            // The source mode is laid out and painted first, then the target mode, so each paint
            // reads the topOffset of its own layout.
            var p1 = calcualteView(v1, viewDate, ref rectWidth, ref rectHeight);
            PerformPaint(v1, g1, viewDate, ref p1);

            // These layouts go into locals, so the stored grid keeps the old mode until the
            // animation ends.
            var p2 = calcualteView(v2, viewDate, ref rectWidth, ref rectHeight);
            PerformPaint(v2, g2, viewDate, ref p2);

            zoomAnimation = new ZoomAnimation(this, bmp1, bmp2);
            zoomAnimation.Tag = new object[2] { v1, v2 };
            zoomAnimation.AnimationEnded += new BitmapsAnimation.DelegateAnimationEnded(ZoomAnimationEnded);
            painter = zoomAnimation;
            zoomAnimation.StartAnimation();
        }

        /// <summary>
        /// Restores this control as painter and applies the target mode from Tag; the ViewMode
        /// setter rebuilds calenderValues and raises ViewModeChanged.
        /// </summary>
        private void ZoomAnimationEnded(BitmapsAnimation animation)
        {
            painter = this;
            DrawingUtils.beginUpdate(this);
            ViewMode = (DatePickerViewMode)((object[])animation.Tag)[1];
            DrawingUtils.endUpdate(this);
        }
        /// <summary>
        /// Disposes only the most recent animation of each kind, since each field holds just the
        /// last one started.
        /// </summary>
        private void OnDisposed(object sender, EventArgs eventArgs)
        {
            if (transAnimation != null)
            {
                transAnimation.Dispose();
            }
            if (zoomAnimation != null)
            {
                zoomAnimation.Dispose();
            }
        }
    }
}
