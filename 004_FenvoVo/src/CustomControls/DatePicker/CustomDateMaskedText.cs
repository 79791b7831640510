/*
 * A date and time entry control built from six borderless text boxes for year, month, day, hour,
 * minute and second, with separators painted in the gaps between them. Data flows two ways.
 * Setting CurrentDate, CurrentDateNoEvents, DateOnly or Text writes zero-padded digits into the
 * boxes through UpdateCurrentDate. Typing into a box goes through ItemTextChanged, which clamps
 * the number and rebuilds the stored DateTime in UpdateValue, while Up and Down keys step one
 * field with wrap-around. The shared isBoxChanging flag is raised around programmatic writes to
 * the boxes so that the TextChanged handlers skip their own echo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using ObtaRia;
using EvteRio.Windows.iGridLib;

namespace FenvoVo.CustomControls.DatePicker
{
    public class CustomDateMaskedText : UserControl
    {
        #region events...
        /// <summary>
        /// Raised on every CurrentDate assignment, even one that stores the same value, and from
        /// UpdateValue only when the typed field differs from its stored value.
        /// </summary>
        public event EventHandler DateChanged;
        /// <summary>
        /// Raised on behalf of the whole control whenever any child box gains focus, so tabbing
        /// between boxes raises IGotFoucs and ILostFoucs in turn.
        /// </summary>
        public event EventHandler IGotFoucs;
        public event EventHandler ILostFoucs;
        #endregion

        #region members...
        /// <summary>
        /// When true, the hour, minute and second boxes are out of Controls, GetSelectedSection
        /// never reports a time section and OnPaint skips the time separators.
        /// </summary>
        private bool iDateOnly;
        /// <summary>
        /// Re-entrancy guard. It is set before any code writes into a box or into Text, so that
        /// ItemTextChanged and OnTextChanged ignore that write instead of parsing it back into the
        /// date.
        /// </summary>
        private bool isBoxChanging;
        /// <summary>
        /// The stored value. UpdateValue assigns it directly, bypassing the CurrentDate setter, so
        /// typed edits do not refill every box.
        /// </summary>
        private DateTime iCurrentDate;
        private TextBox txtYear;
        private TextBox txtMonth;
        private TextBox txtDay;
        private TextBox txtHour;
        private TextBox txtMinute;
        private TextBox txtSecond;
        #endregion

        /// <summary>
        /// Year through Second name the box that has focus. None means no box is focused, and in
        /// that case IncreaseValue, DecreaseValue, RefineValue and UpdateValue change nothing.
        /// </summary>
        public enum ChangeLocation { Year = 0, Month = 1, Day = 2, Hour = 3, Minutes = 4, Second = 5, None = 6 };

        #region publics...
        public DateTime CurrentDate
        {
            get { return iCurrentDate; }
            set
            {
                // UpdateCurrentDate clears this flag again when it finishes, so it only covers the
                // box writes.
                isBoxChanging = true;
                iCurrentDate = value;
                UpdateCurrentDate();
                if (DateChanged != null)
                    DateChanged(this, new EventArgs());
            }
        }
        
        /// <summary>
        /// Adding and removing is guarded by the old iDateOnly, so setting the same value twice
        /// does not add the time boxes a second time. Re-added boxes are appended after txtDay,
        /// which keeps the year-to-second index order that BoxKeyDown relies on.
        /// </summary>
        public bool DateOnly
        {
            set
            {
                isBoxChanging = true;
                if (value)
                {
                    if (!iDateOnly)
                    {
                        Controls.Remove(txtHour);
                        Controls.Remove(txtMinute);
                        Controls.Remove(txtSecond);
                    }
                    // Because isBoxChanging is already set, OnTextChanged consumes the flag and
                    // returns without parsing this string back into the date.
                    Text = Common.ConversionUtils.ToString(iCurrentDate, "MM/dd/yyyy");
                }
                else
                {
                    if (iDateOnly)
                    {
                        Controls.Add(txtHour);
                        Controls.Add(txtMinute);
                        Controls.Add(txtSecond);
                    }
                    Text = Common.ConversionUtils.ToString(iCurrentDate, "yyyy-MM-dd HH:mm:ss");
                }
                iDateOnly = value;
                UpdateCurrentDate();
                UpdateLayout();
                Invalidate();
            }
            get { return iDateOnly; }
        }

        /// <summary>
        /// Same effect as CurrentDate without raising DateChanged. The Text write is swallowed by
        /// OnTextChanged through the flag, and UpdateCurrentDate then refills the boxes.
        /// </summary>
        public DateTime CurrentDateNoEvents
        {
            set
            {
                isBoxChanging = true;
                iCurrentDate = value;
                Text = Common.ConversionUtils.ToString(iCurrentDate, "MM/dd/yyyy HH:mm:ss");
                UpdateCurrentDate();
            }
        }
        #endregion

        #region constructor...
        public CustomDateMaskedText()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // The boxes must exist before the colour loop below, which themes every child in
            // Controls.
            InitDesign();

            BackColor = Main.CurrentTheme.DatePicker_Calender_BackColor;
            ForeColor = Main.CurrentTheme.DatePicker_MaskedText_ForeColor;
            foreach (Control c in Controls)
            {
                c.BackColor = Main.CurrentTheme.DatePicker_Calender_BackColor;
                c.ForeColor = Main.CurrentTheme.DatePicker_MaskedText_ForeColor;
            }
            
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            BorderStyle = BorderStyle.None;

            // Only the field is set here. The boxes stay empty until a setter or Text assignment
            // runs UpdateCurrentDate.
            iCurrentDate = DateTime.Now;

            Font = Main.CurrentTheme.NormalAlwaysEnglishFont.NonResizableFont;

            // Without right-to-left, UpdateLayout returns at once and the boxes keep the positions
            // from InitDesign.
            UpdateLayout();

        }
        #endregion

        #region focused...
        /// <summary>
        /// Reports focus for the composite: true when any of the six boxes holds it, even though
        /// the UserControl itself never takes focus.
        /// </summary>
        public override bool Focused
        {
            get
            {
                return (txtYear.Focused ||
                    txtMonth.Focused ||
                    txtDay.Focused ||
                    txtHour.Focused ||
                    txtMinute.Focused ||
                    txtSecond.Focused);
            }
        }
        #endregion

        #region InitDesign...
        /// <summary>
        /// Boxes are placed left to right at fixed offsets from txtYear. With year at x=2 and 30
        /// wide, the others start at 38, 58, 80, 100 and 120, each 14 wide. That leaves gaps of 6,
        /// 6, 8, 6 and 6 pixels, which OnPaint fills with separators. The Y position uses the
        /// Height at construction time, and OnSizeChanged re-centres it later.
        /// </summary>
        private void InitDesign()
        {
            txtYear = new TextBox();
            txtMonth = new TextBox();
            txtDay = new TextBox();
            txtHour = new TextBox();
            txtMinute = new TextBox();
            txtSecond = new TextBox();

            txtYear.Size = new Size(30, 20);
            txtYear.Location = new Point(2, Height / 2 - 10);
            txtYear.BorderStyle = BorderStyle.None;
            txtYear.MaxLength = 4;
            // The Tag of each box carries its RangeLimit. ItemTextChanged clamps typed numbers to
            // it, and ItemLostFoucs uses its minimum for an emptied box.
            txtYear.Tag = new RangeLimit(3000, 0);
            txtYear.KeyDown += new KeyEventHandler(BoxKeyDown);
            txtYear.KeyUp += new KeyEventHandler(BoxKeyUp);
            txtYear.LostFocus += new EventHandler(ItemLostFoucs);
            txtYear.GotFocus += new EventHandler(ItemGotFoucs);
            txtYear.TextChanged += new EventHandler(ItemTextChanged);
            txtYear.Click += new EventHandler(ItemMouseUp);

            txtMonth.Location = new Point(txtYear.Location.X + 36, txtYear.Location.Y);
            txtMonth.Size = new Size(14, 20);
            txtMonth.BorderStyle = BorderStyle.None;
            txtMonth.MaxLength = 2;
            txtMonth.Tag = new RangeLimit(12, 1);
            txtMonth.KeyDown += new KeyEventHandler(BoxKeyDown);
            txtMonth.KeyUp += new KeyEventHandler(BoxKeyUp);
            txtMonth.LostFocus += new EventHandler(ItemLostFoucs);
            txtMonth.GotFocus += new EventHandler(ItemGotFoucs);
            txtMonth.TextChanged += new EventHandler(ItemTextChanged);
            txtMonth.Click += new EventHandler(ItemMouseUp);

            txtDay.Location = new Point(txtYear.Location.X + 56, txtYear.Location.Y);
            txtDay.Size = new Size(14, 20);
            txtDay.BorderStyle = BorderStyle.None;
            txtDay.MaxLength = 2;
            txtDay.Tag = new RangeLimit(31, 1);
            txtDay.KeyDown += new KeyEventHandler(BoxKeyDown);
            txtDay.KeyUp += new KeyEventHandler(BoxKeyUp);
            txtDay.LostFocus += new EventHandler(ItemLostFoucs);
            txtDay.GotFocus += new EventHandler(ItemGotFoucs);
            txtDay.TextChanged += new EventHandler(ItemTextChanged);
            txtDay.Click += new EventHandler(ItemMouseUp);

            txtHour.Location = new Point(txtYear.Location.X + 78, txtYear.Location.Y);
            txtHour.Size = new Size(14, 20);
            txtHour.BorderStyle = BorderStyle.None;
            txtHour.MaxLength = 2;
            txtHour.Tag = new RangeLimit(23, 0);
            txtHour.KeyDown += new KeyEventHandler(BoxKeyDown);
            txtHour.KeyUp += new KeyEventHandler(BoxKeyUp);
            txtHour.LostFocus += new EventHandler(ItemLostFoucs);
            txtHour.GotFocus += new EventHandler(ItemGotFoucs);
            txtHour.TextChanged += new EventHandler(ItemTextChanged);
            txtHour.Click += new EventHandler(ItemMouseUp);

            txtMinute.Location = new Point(txtYear.Location.X + 98, txtYear.Location.Y);
            txtMinute.Size = new Size(14, 20);
            txtMinute.BorderStyle = BorderStyle.None;
            txtMinute.MaxLength = 2;
            txtMinute.Tag = new RangeLimit(59, 0);
            txtMinute.KeyDown += new KeyEventHandler(BoxKeyDown);
            txtMinute.KeyUp += new KeyEventHandler(BoxKeyUp);
            txtMinute.LostFocus += new EventHandler(ItemLostFoucs);
            txtMinute.GotFocus += new EventHandler(ItemGotFoucs);
            txtMinute.TextChanged += new EventHandler(ItemTextChanged);
            txtMinute.Click += new EventHandler(ItemMouseUp);

            txtSecond.Location = new Point(txtYear.Location.X + 118, txtYear.Location.Y);
            txtSecond.Size = new Size(14, 20);
            txtSecond.BorderStyle = BorderStyle.None;
            txtSecond.MaxLength = 2;
            txtSecond.Tag = new RangeLimit(59, 0);
            txtSecond.KeyDown += new KeyEventHandler(BoxKeyDown);
            txtSecond.KeyUp += new KeyEventHandler(BoxKeyUp);
            txtSecond.LostFocus += new EventHandler(ItemLostFoucs);
            txtSecond.GotFocus += new EventHandler(ItemGotFoucs);
            txtSecond.TextChanged += new EventHandler(ItemTextChanged);
            txtSecond.Click += new EventHandler(ItemMouseUp);

            
            // The order of these calls fixes the child indexes that BoxKeyDown uses to move focus
            // to the next or previous box.
            Controls.Add(txtYear);
            Controls.Add(txtMonth);
            Controls.Add(txtDay);
            Controls.Add(txtHour);
            Controls.Add(txtMinute);
            Controls.Add(txtSecond);
        }
        #endregion

        #region UpdateLayout...
        /// <summary>
        /// Applies only in right-to-left mode. The boxes keep their year-first order and are
        /// shifted so the last box ends 4 pixels from the right edge. With Width=160 and seconds 14
        /// wide, sx = 160 - 136 = 24, and seconds land at 142, ending at 156. In date-only mode, sx
        /// = Width - 74 and the day box ends at sx + 70. That branch also sets every Y to 0.
        /// </summary>
        private void UpdateLayout()
        {
            if (RightToLeft != System.Windows.Forms.RightToLeft.Yes)
                return;

            int sx = Width - (120 + txtSecond.Width + 2);

            if (iDateOnly)
            {
                sx = Width - ((56 + 2) + txtDay.Width + 2);
                txtYear.Location = new Point(sx, 0);
                txtMonth.Location = new Point(sx + txtYear.Width + 6, txtYear.Location.Y);
                txtDay.Location = new Point(sx + 36 + txtMonth.Width + 6, txtYear.Location.Y);
            }
            else
            {
                txtYear.Location = new Point(sx, txtYear.Location.Y);
                txtMonth.Location = new Point(sx + 36, txtMonth.Location.Y);
                txtDay.Location = new Point(sx + 56, txtDay.Location.Y);
                txtHour.Location = new Point(sx + 78, txtHour.Location.Y);
                txtMinute.Location = new Point(sx + 98, txtMinute.Location.Y);
                txtSecond.Location = new Point(sx + 118, txtSecond.Location.Y);
            }
        }
        #endregion

        #region OnRightToLeftChanged...
        /// <summary>
        /// Re-anchors the boxes whenever the direction flips.
        /// </summary>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);

            UpdateLayout();
        }
        #endregion

        #region UpdateCurrentDate...
        /// <summary>
        /// Writes each component unpadded, then pads every box currently in Controls. In date-only
        /// mode the hidden time boxes receive digits but are not padded.
        /// </summary>
        private void UpdateCurrentDate()
        {
            isBoxChanging = true;
            txtYear.Text = ConversionUtils.ToString(iCurrentDate.Year);
            txtMonth.Text = ConversionUtils.ToString(iCurrentDate.Month);
            txtDay.Text = ConversionUtils.ToString(iCurrentDate.Day);
            txtHour.Text = ConversionUtils.ToString(iCurrentDate.Hour);
            txtMinute.Text = ConversionUtils.ToString(iCurrentDate.Minute);
            txtSecond.Text = ConversionUtils.ToString(iCurrentDate.Second);

            foreach (Control c in Controls)
            {
                // Every child must be a TextBox; any other control added to Controls would make
                // this cast throw.
                TextBox txt = (TextBox)c;
                FillEmptyDigits(txt);
            }

            isBoxChanging = false;
        }
        #endregion

        #region FillEmptyDigits...
        /// <summary>
        /// Left-pads the box text with zeros up to MaxLength: "7" in a two-digit box becomes "07"
        /// and "987" in the year box becomes "0987". Text already at full length is left as is. The
        /// assignment raises TextChanged, so callers hold isBoxChanging around it.
        /// </summary>
        private void FillEmptyDigits(TextBox cnt)
        {
            int c = cnt.MaxLength;
            if (cnt.Text.Length < c)
            {
                int s = c - cnt.Text.Length;
                string n = string.Empty;
                for (int i = 0; i < s; i++)
                    n += "0";
                cnt.Text = n + cnt.Text;
            }
        }
        #endregion

        #region OnPaint...
        /// <summary>
        /// Each separator is drawn in the rectangle from one box's right edge to the next box's
        /// left edge. For the default layout, year-to-month spans x 32 to 38. No separator is drawn
        /// between the day and hour boxes.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            using (SolidBrush sb = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(":", Font, sb, new RectangleF(txtYear.Right, txtYear.Top, txtMonth.Left - txtYear.Right, txtYear.Height));
                e.Graphics.DrawString("-", Font, sb, new RectangleF(txtMonth.Right, txtMonth.Top, txtDay.Left - txtMonth.Right, txtMonth.Height));
                if (!iDateOnly)
                {
                    e.Graphics.DrawString(":", Font, sb, new RectangleF(txtHour.Right, txtHour.Top, txtMinute.Left - txtHour.Right, txtHour.Height));
                    e.Graphics.DrawString(":", Font, sb, new RectangleF(txtMinute.Right, txtMinute.Top, txtSecond.Left - txtMinute.Right, txtMinute.Height));
                }
            }
        }
        #endregion

        #region OnSizeChanged...
        /// <summary>
        /// Centres every child vertically, so Height 30 with 20-pixel boxes gives y=5. UpdateLayout
        /// then re-applies right-to-left X positions, and in date-only mode it resets Y to 0.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            foreach (Control c in Controls)
            {
                c.Location = new Point(c.Location.X, Height / 2 - c.Height / 2);
            }
            UpdateLayout();
        }
        #endregion

        #region ItemTextChanged...
        /// <summary>
        /// The section comes from the focused box, not from sender, so this matters only when the
        /// user is typing into the box that fires.
        /// </summary>
        private void ItemTextChanged(object sender, EventArgs e)
        {
            if (isBoxChanging)
                return;

            isBoxChanging = true;

            TextBox txt = (TextBox)sender;
            RangeLimit t = (RangeLimit)txt.Tag;
            // A value outside its RangeLimit is clamped, and any text differing from the clamped
            // number is rewritten by RefineValue. A day above the stored month's length also goes
            // there: typing 31 while April is stored becomes 30 in both the box and the value.
            ChangeLocation loc = GetSelectedSection();

            // An emptied box, for example after Backspace, leaves the stored date unchanged here;
            // ItemLostFoucs fills it when focus leaves.
            if (txt.Text.Equals(""))
                return;

            // Stays -1 for non-numeric text, so the test below keeps such text out of UpdateValue.
            int val = -1;

            if (ConversionUtils.IsNumeric(txt.Text))
            {
                val = ConversionUtils.ToInt(txt.Text);
                if (val < t.GetMinimum())
                    val = t.GetMinimum();
                else if (val > t.GetMaximum())
                    val = t.GetMaximum();

                if (!txt.Text.Equals(ConversionUtils.ToString(val)) ||
                    (loc == ChangeLocation.Day && val > DateTime.DaysInMonth(iCurrentDate.Year, iCurrentDate.Month)))
                    val = RefineValue(loc, val);
            }

            // A year typed as 0 never reaches UpdateValue, since no date has year 0. It is shown
            // but not stored in the date until another edit or a reload.
            if (val > 0 || (val == 0 && loc != ChangeLocation.Year))
                UpdateValue(loc, val);

            isBoxChanging = false;
        }
        #endregion

        #region ItemLostFoucs...
        /// <summary>
        /// An empty box receives its range minimum and is padded. The flag keeps that fill from
        /// reaching ItemTextChanged, so it changes only the text, not iCurrentDate.
        /// </summary>
        private void ItemLostFoucs(object sender, EventArgs e)
        {
            isBoxChanging = true;
            TextBox txt = (TextBox)sender;
            RangeLimit t = (RangeLimit)txt.Tag;
            if (txt.Text.Equals(""))
                txt.Text = ConversionUtils.ToString(t.GetMinimum());

            FillEmptyDigits(txt);

            isBoxChanging = false;

            ((Control)sender).BackColor = BackColor;

            if (ILostFoucs != null)
                ILostFoucs(this, EventArgs.Empty);
        }

        #endregion

        #region ItemGotFoucs...
        /// <summary>
        /// Selecting all lets the first digit typed replace the whole field. The highlight comes
        /// from DrawingUtils.AdjustColor with factor 1.7 applied to the box's current colour.
        /// </summary>
        private void ItemGotFoucs(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
            ((Control)sender).BackColor = DrawingUtils.AdjustColor(((Control)sender).BackColor, 1.7f);

            if (IGotFoucs != null)
                IGotFoucs(this, EventArgs.Empty);
        }
        #endregion

        #region GetSelectedSection...
        /// <summary>
        /// Checks boxes in layout order. In date-only mode the time boxes are never consulted and
        /// None is returned.
        /// </summary>
        public ChangeLocation GetSelectedSection()
        {
            if (txtYear.Focused)
                return ChangeLocation.Year;
            else if (txtMonth.Focused)
                return ChangeLocation.Month;
            else if (txtDay.Focused)
                return ChangeLocation.Day;
            else if (iDateOnly)
                return ChangeLocation.None;
            else if (txtHour.Focused)
                return ChangeLocation.Hour;
            else if (txtMinute.Focused)
                return ChangeLocation.Minutes;
            else if (txtSecond.Focused)
                return ChangeLocation.Second;
            return ChangeLocation.None;
        }
        #endregion

        #region OnTextChanged...
        /// <summary>
        /// A pending isBoxChanging is consumed once here, which is how the property setters stop
        /// their own Text writes from being parsed. Any other Text change is parsed. A default
        /// DateTime result is ignored, and any other result goes through CurrentDate, refilling the
        /// boxes and raising DateChanged. Exceptions from parsing or from the setter are swallowed.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            if (isBoxChanging)
            {
                isBoxChanging = false;
                return;
            }

            try
            {
                DateTime mydate;
                bool res = ConversionUtils.TryParseDateTime(Text, out mydate);
                if (!mydate.Equals(new DateTime()))
                    CurrentDate = mydate;
            }
            catch { }
        }
        #endregion

        #region ItemMouseUp...
        /// <summary>
        /// Wired to Click, so a mouse click selects the whole field, just as gaining focus does.
        /// </summary>
        protected void ItemMouseUp(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }
        #endregion

        #region IsAcceptedKeyPress...
        /// <summary>
        /// Allows digits from both rows, the numpad decimal key, the four arrows, Delete and
        /// Backspace. BoxKeyDown suppresses any other key.
        /// </summary>
        private bool IsAcceptedKeyPress(KeyEventArgs e)
        {
            return ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) ||
                (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) ||
                e.KeyCode == Keys.Decimal || e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Left || e.KeyCode == Keys.Up ||
                e.KeyCode == Keys.Down || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back);
        }
        #endregion

        #region BoxKeyDown...
        /// <summary>
        /// The caret position is read before the key moves it. The forward test fires for Right,
        /// and also for Left when RightToLeft is Yes. The backward test fires for Left, and also
        /// for Right when RightToLeft is Yes. For example, pressing forward with the caret after
        /// "12" in the month box (SelectionStart 2 = MaxLength) focuses the day box. Pressing
        /// backward with the caret at 1 focuses the previous child index.
        /// </summary>
        protected void BoxKeyDown(object sender, KeyEventArgs e)
        {
            if (!IsAcceptedKeyPress(e))
                e.SuppressKeyPress = true;

            isBoxChanging = true;
            TextBox txt = (TextBox)sender;
            if ((e.KeyCode == Keys.Left && RightToLeft == System.Windows.Forms.RightToLeft.Yes) || e.KeyCode == Keys.Right)
            {
                if (txt.SelectionStart == txt.MaxLength)
                {
                    int c = Controls.IndexOf(txt);
                    if (c + 1 < Controls.Count)
                        Controls[c + 1].Focus();
                }
            }
            if ((e.KeyCode == Keys.Right && RightToLeft == System.Windows.Forms.RightToLeft.Yes) || e.KeyCode == Keys.Left)
            {
                if (txt.SelectionStart == 1)
                {
                    int c = Controls.IndexOf(txt);
                    if (c > 0)
                        Controls[c - 1].Focus();
                }
            }

            isBoxChanging = false;
        }
        #endregion

        #region BoxKeyUp...
        /// <summary>
        /// Up and Down step the focused field by one through the CurrentDate setter. SelectAll
        /// afterwards keeps the refreshed field fully selected, ready for typing.
        /// </summary>
        protected void BoxKeyUp(object sender, KeyEventArgs e)
        {
            if (!IsAcceptedKeyPress(e))
                e.SuppressKeyPress = true;

            TextBox txt = (TextBox)sender;

            ChangeLocation change = GetSelectedSection();

            isBoxChanging = true;

            switch (e.KeyCode)
            {
                case Keys.Up: IncreaseValue(change); txt.SelectionLength = 0;txt.SelectAll(); break;

                case Keys.Down: DecreaseValue(change);txt.SelectionLength = 0; txt.SelectAll(); break;
            }

            isBoxChanging = false;
        }
        #endregion

        #region DecreaseMonth...
        /// <summary>
        /// Wraps January back to December without changing the year. The day is clamped to the new
        /// month's length, so 31 March becomes 28 or 29 February and 31 January becomes 31 December
        /// of the same year.
        /// </summary>
        private void DecreaseMonth()
        {
            int month = iCurrentDate.Month - 1;
            if (month < 1)
                month = 12;
            int day = iCurrentDate.Day;
            if (day > DateTime.DaysInMonth(iCurrentDate.Year, month))
                day = DateTime.DaysInMonth(iCurrentDate.Year, month);
            CurrentDate = new DateTime(iCurrentDate.Year, month,
                day, iCurrentDate.Hour, iCurrentDate.Minute, iCurrentDate.Second);
        }
        #endregion

        #region IncreaseMonth...
        /// <summary>
        /// Wraps December to January within the same year, clamping the day, so 31 January becomes
        /// the last day of February.
        /// </summary>
        private void IncreaseMonth()
        {
            int month = iCurrentDate.Month + 1;
            if (month > 12)
                month = 1;
            int day = iCurrentDate.Day;
            if (day > DateTime.DaysInMonth(iCurrentDate.Year, month))
                day = DateTime.DaysInMonth(iCurrentDate.Year, month);
            CurrentDate = new DateTime(iCurrentDate.Year, month, day,
                iCurrentDate.Hour, iCurrentDate.Minute, iCurrentDate.Second);
        }
        #endregion

        #region ChangeTextBackColor...
        /// <summary>
        /// Because ItemLostFoucs restores a box's colour from the control's BackColor, setting both
        /// here keeps the new colour after focus moves.
        /// </summary>
        public void ChangeTextBackColor(Color backcolor)
        {
            BackColor = backcolor;
            foreach (var c in Controls)
                ((Control)c).BackColor = backcolor;

        }
        #endregion

        #region DecreaseValue...
        /// <summary>
        /// Every case builds a full DateTime and assigns it through CurrentDate, so the boxes
        /// refresh and DateChanged fires. Fields wrap without carrying into the next field: day 1
        /// becomes the last day of the same month, and hour 0 becomes 23 on the same day. Stepping
        /// the year clamps the day, so 29 February 2024 becomes 28 February 2023.
        /// </summary>
        private void DecreaseValue(ChangeLocation change)
        {
            int y = -1, m = -1, d = -1, h = -1, min = -1, s = -1;

            switch (change)
            {
                case ChangeLocation.Year:
                    y = iCurrentDate.Year;
                    y--;
                    int temp = iCurrentDate.Day;
                    if (temp > DateTime.DaysInMonth(y, iCurrentDate.Month))
                        temp = DateTime.DaysInMonth(y, iCurrentDate.Month);
                    CurrentDate = new DateTime(y, iCurrentDate.Month,
                        temp, iCurrentDate.Hour, iCurrentDate.Minute, iCurrentDate.Second);

                    break;

                case ChangeLocation.Month:
                    DecreaseMonth();
                    break;

                case ChangeLocation.Day:
                    d = iCurrentDate.Day;
                    d--;
                    if (d < 1)
                        d = DateTime.DaysInMonth(iCurrentDate.Year,iCurrentDate.Month);
                    CurrentDate = new DateTime(iCurrentDate.Year, iCurrentDate.Month,
                        d, iCurrentDate.Hour, iCurrentDate.Minute, iCurrentDate.Second);
                    
                    break;

                case ChangeLocation.Hour:
                    h = iCurrentDate.Hour;
                    h--;
                    if (h < 0)
                        h = 23;
                    CurrentDate = new DateTime(iCurrentDate.Year, iCurrentDate.Month,
                        iCurrentDate.Day, h, iCurrentDate.Minute, iCurrentDate.Second);

                    break;

                case ChangeLocation.Minutes:
                    min = iCurrentDate.Minute;
                    min--;
                    if (min < 0)
                        min = 59;
                    CurrentDate = new DateTime(iCurrentDate.Year, iCurrentDate.Month,
                        iCurrentDate.Day, iCurrentDate.Hour, min, iCurrentDate.Second);
                    
                    break;

                case ChangeLocation.Second:
                    s = iCurrentDate.Second;
                    s--;
                    if (s < 0)
                        s = 59;
                    CurrentDate = new DateTime(iCurrentDate.Year, iCurrentDate.Month,
                        iCurrentDate.Day, iCurrentDate.Hour, iCurrentDate.Minute, s);
                    
                    break;
            }
        }
        #endregion

        #region IncreaseValue...
        /// <summary>
        /// Mirrors DecreaseValue. The last day of the month wraps to 1, 23 to 0 and 59 to 0, all
        /// without carrying. A year step from 29 February 2024 gives 28 February 2025.
        /// </summary>
        private void IncreaseValue(ChangeLocation change)
        {
            int y = -1, m = -1, d = -1, h = -1, min = -1, s = -1;

            switch (change)
            {
                case ChangeLocation.Year:
                    y = iCurrentDate.Year;
                    y++;
                    int temp = iCurrentDate.Day;
                    if (temp > DateTime.DaysInMonth(y, iCurrentDate.Month))
                        temp = DateTime.DaysInMonth(y, iCurrentDate.Month);
                    CurrentDate = new DateTime(y, iCurrentDate.Month,
                        temp, iCurrentDate.Hour, iCurrentDate.Minute, iCurrentDate.Second);
                    
                    break;

                case ChangeLocation.Month:
                    IncreaseMonth();
                    break;

                case ChangeLocation.Day:
                    d = iCurrentDate.Day;
                    d++;
                    if (d > DateTime.DaysInMonth(iCurrentDate.Year, iCurrentDate.Month))
                        d = 1;
                    CurrentDate = new DateTime(iCurrentDate.Year, iCurrentDate.Month,
                        d, iCurrentDate.Hour, iCurrentDate.Minute, iCurrentDate.Second);
                    
                    break;

                case ChangeLocation.Hour:
                    h = iCurrentDate.Hour;
                    h++;
                    if (h > 23)
                        h = 0;
                    CurrentDate = new DateTime(iCurrentDate.Year, iCurrentDate.Month,
                        iCurrentDate.Day, h, iCurrentDate.Minute, iCurrentDate.Second);
                    break;

                case ChangeLocation.Minutes:
                    min = iCurrentDate.Minute;
                    min++;
                    if (min > 59)
                        min = 0;
                    CurrentDate = new DateTime(iCurrentDate.Year, iCurrentDate.Month,
                        iCurrentDate.Day, iCurrentDate.Hour, min, iCurrentDate.Second);
                    break;

                case ChangeLocation.Second:
                    s = iCurrentDate.Second;
                    s++;
                    if (s > 59)
                        s = 0;
                    CurrentDate = new DateTime(iCurrentDate.Year, iCurrentDate.Month,
                        iCurrentDate.Day, iCurrentDate.Hour, iCurrentDate.Minute, s);

                    break;
            }
        }
        #endregion

        #region RefineValue...
        /// <summary>
        /// Writes the corrected value back into the matching box and pads it, except the year,
        /// which is written unpadded. For the day it first lowers the value to the stored month's
        /// length and returns that lowered value. Callers hold isBoxChanging, so these writes do
        /// not recurse into ItemTextChanged.
        /// </summary>
        private int RefineValue(ChangeLocation change, int value)
        {
            switch (change)
            {
                case ChangeLocation.Year:
                    txtYear.Text = ConversionUtils.ToString(value);
                    break;

                case ChangeLocation.Month:
                    txtMonth.Text = ConversionUtils.ToString(value);
                    FillEmptyDigits(txtMonth);
                    break;

                case ChangeLocation.Day:
                    if (value > DateTime.DaysInMonth(iCurrentDate.Year, iCurrentDate.Month))
                        value = DateTime.DaysInMonth(iCurrentDate.Year, iCurrentDate.Month);
                    txtDay.Text = ConversionUtils.ToString(value);
                    FillEmptyDigits(txtDay);
                    break;

                case ChangeLocation.Hour:
                    txtHour.Text = ConversionUtils.ToString(value);
                    FillEmptyDigits(txtHour);
                    break;

                case ChangeLocation.Minutes:
                    txtMinute.Text = ConversionUtils.ToString(value);
                    FillEmptyDigits(txtMinute);
                    break;

                case ChangeLocation.Second:
                    txtSecond.Text = ConversionUtils.ToString(value);
                    FillEmptyDigits(txtSecond);
                    break;
            }

            return value;
        }
        #endregion

        #region UpdateValue...
        /// <summary>
        /// Rebuilds iCurrentDate directly from the typed field, keeping the other fields. res keeps
        /// the field's old value so the event fires only on a real change. Changing year or month
        /// can shorten the month. For example, typing month 2 while 31 January 2023 is stored
        /// clamps the day to 28, and RefineValue rewrites the day box before the date becomes 28
        /// February.
        /// </summary>
        private void UpdateValue(ChangeLocation change, int value)
        {
            int y = -1, m = -1, d = -1, h = -1, min = -1, s = -1;
            int res = -1;

            switch (change)
            {
                case ChangeLocation.Year:
                    res = iCurrentDate.Year;
                    d = iCurrentDate.Day;
                    if (d > DateTime.DaysInMonth(value, iCurrentDate.Month))
                        d = DateTime.DaysInMonth(value, iCurrentDate.Month);
                    if (d != iCurrentDate.Day)
                        d = RefineValue(ChangeLocation.Day, d);
                    iCurrentDate = new DateTime(value, iCurrentDate.Month,
                        d, iCurrentDate.Hour, iCurrentDate.Minute, iCurrentDate.Second);
                    break;

                case ChangeLocation.Month:
                    res = iCurrentDate.Month;
                    d = iCurrentDate.Day;
                    if (d > DateTime.DaysInMonth(iCurrentDate.Year, value))
                        d = DateTime.DaysInMonth(iCurrentDate.Year, value);
                    if (d != iCurrentDate.Day)
                        d = RefineValue(ChangeLocation.Day, d);
                    iCurrentDate = new DateTime(iCurrentDate.Year, value,
                        d, iCurrentDate.Hour, iCurrentDate.Minute, iCurrentDate.Second);
                    break;

                case ChangeLocation.Day:
                    res = iCurrentDate.Day;
                    if (value > DateTime.DaysInMonth(iCurrentDate.Year, iCurrentDate.Month))
                        value = DateTime.DaysInMonth(iCurrentDate.Year, iCurrentDate.Month);
                    iCurrentDate = new DateTime(iCurrentDate.Year, iCurrentDate.Month,
                        value, iCurrentDate.Hour, iCurrentDate.Minute, iCurrentDate.Second);
                    break;

                case ChangeLocation.Hour:
                    res = iCurrentDate.Hour;
                    iCurrentDate = new DateTime(iCurrentDate.Year, iCurrentDate.Month,
                        iCurrentDate.Day, value, iCurrentDate.Minute, iCurrentDate.Second);
                    break;

                case ChangeLocation.Minutes:
                    res = iCurrentDate.Minute;
                    iCurrentDate = new DateTime(iCurrentDate.Year, iCurrentDate.Month,
                        iCurrentDate.Day, iCurrentDate.Hour, value, iCurrentDate.Second);
                    break;

                case ChangeLocation.Second:
                    res = iCurrentDate.Second;
                    iCurrentDate = new DateTime(iCurrentDate.Year, iCurrentDate.Month,
                        iCurrentDate.Day, iCurrentDate.Hour, iCurrentDate.Minute, value);
                    break;
            }
           
            // Only the edited field is compared, so a day shortened as a side effect of a year or
            // month change does not by itself raise the event.
            if (DateChanged != null && value != res)
                DateChanged(this, EventArgs.Empty);
        }
        #endregion
    }
}
