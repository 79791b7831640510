/*
 * Draws and drives a custom scroll bar on a Panel, leaving orientation-specific geometry, drawing,
 * dragging and owner syncing to subclasses through abstract members. Setting the value, range or
 * step size leads to MaxMinChanged, which rebuilds the thumb rectangle through CalculateThumb and
 * CreateRect and then repaints. Value changes go through OnValueChanged, which calls
 * SetValueToOwner and then raises ValueChanged. A mouse press starts a 30 ms timer that repeats
 * arrow steps while the button is held, and the release applies one more arrow step or a track
 * click. Attaching an owner subscribes to its ControlAdded and Paint events, which pull values
 * back through FillValuesFromOwner.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Common.PlatformOperations;
using Timer = System.Windows.Forms.Timer;
namespace Common
{
	public abstract class CustomScrollBar : Panel, IPainter
	{
		protected CustomScrollBar _otherScroll;
		private EventHandler ValueChangedEvent;
		protected Timer _longClickTimer;
		protected ScrollableControl _owner;
		protected Color _themeBackColor;
		protected Color _themeThumbIdleBackColor;
		protected Color _themeThumbHoverBackColor;
		protected Color _themeDashesStartColor;
		protected Color _themeDashedEndColor;
		protected Color _themeBorderColor;
		protected Color _themeArrowMouseIdleColor;
		protected Color _themeArrowMouseOverColor;
		/// <summary>
		/// The colour the thumb is filled with. The idle colour setter and mouse leave set it to
		/// idle, and a press that lands on the thumb sets it to the hover colour.
		/// </summary>
		protected Color _thumbCurrentColor;
		protected int _strokeSize;
		protected int _strokeSpacing;
		protected float _strokeLengthRatio;
		protected float _minThumSize;
		protected Rectangle _thumbRect;
		/// <summary>
		/// Holds the press point. Mouse up treats a release at exactly this point as a track click,
		/// and the point is reset to Point.Empty after release or leave.
		/// </summary>
		protected Point _downLoc;
		protected int _thumbDownX;
		protected int _thumbDownY;
		protected bool isDragging;
		/// <summary>
		/// Starts at -1. Mouse up steps backward only for 1 and forward for any other value above
		/// 0, while the timer also steps forward for 0.
		/// </summary>
		protected int _overArrowIndex;
		/// <summary>
		/// The timer interval in milliseconds for repeated steps while the button is held, 30 by
		/// default.
		/// </summary>
		protected int _longClickDelay;
		private bool _suspendOnScroll;
		protected int _actualContentHeight;
		protected int _actualContentWidth;
		protected Orientation _orientation;
		protected int _maxVal;
		protected int _minVal;
		protected int _val;
		protected int _largeChange;
		protected int _smallChange;
		/// <summary>
		/// Throttles OnMouseMove and is built with GlobalFlags.StandardScrollingLimit.
		/// </summary>
		private FunctionExecutionLimiter _functionExecLimiter;

		public abstract int ArrowSize { get; }

		public abstract int ScrollBarLength { get; }

		public abstract int ScrollBarSize { get; }

		protected abstract void FillValuesFromOwner();

		protected abstract void ProcessTrackClick(MouseEventArgs e);

		protected abstract Rectangle CreateRect(int loc, int thumb);

		protected abstract void PaintScroll(Graphics g);

		protected abstract void SetValueToOwner(int value);

		protected abstract void CheckForArrowHover(MouseEventArgs e);

		protected abstract void ThumbDragged(MouseEventArgs e);

		public abstract void ScrollBy(int amount);

		public CustomScrollBar OppositeScroll
		{
			get
			{
				return this._otherScroll;
			}
			set
			{
				this._otherScroll = value;
			}
		}

		public event EventHandler ValueChanged
		{
			add
			{
				// Retries until no other thread replaced the delegate between the read and the
				// swap, so concurrent subscribers are not lost.
				EventHandler eventHandler = this.ValueChangedEvent;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.ValueChangedEvent, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				// Uses the same retry loop for removal.
				EventHandler eventHandler = this.ValueChangedEvent;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.ValueChangedEvent, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public bool SuspendOnScroll
		{
			get
			{
				return this._suspendOnScroll;
			}
			set
			{
				this._suspendOnScroll = value;
			}
		}

		protected Point DownLocation
		{
			get
			{
				return this._downLoc;
			}
			set
			{
				this._downLoc = value;
			}
		}

		public virtual Rectangle ThumbRect
		{
			get
			{
				return this._thumbRect;
			}
		}

		public virtual float StrokeLengthRatio
		{
			get
			{
				return this._strokeLengthRatio;
			}
		}

		public virtual int StrokeSize
		{
			get
			{
				return this._strokeSize;
			}
		}

		public virtual int StrokeSpacing
		{
			get
			{
				return this._strokeSpacing;
			}
		}

		public float MinThumSize
		{
			get
			{
				return this._minThumSize;
			}
			set
			{
				this._minThumSize = value;
			}
		}

		public int TotalChangeToScroll
		{
			get
			{
				// Gives the pixels per SmallChange step. For example, length 200, range 0..100 and
				// SmallChange 10 give 200 / (100 / 10) = 20. The integer division throws
				// DivideByZeroException when SmallChange is 0 or the range is smaller than
				// SmallChange.
				return this.ScrollBarLength / ((this.MaxValue - this.MinValue) / this.SmallChange);
			}
		}

		public int TrackLength
		{
			get
			{
				// The track leaves out one arrow at each end, for example 200 - 2 * 15 = 170.
				return this.ScrollBarLength - this.ArrowSize * 2;
			}
		}

		public int BorderSize
		{
			get
			{
				return 1;
			}
		}

		public Color ThemeBackColor
		{
			get
			{
				return this._themeBackColor;
			}
			set
			{
				this._themeBackColor = value;
			}
		}

		public Color ThemeThumbIdleBackColor
		{
			get
			{
				return this._themeThumbIdleBackColor;
			}
			set
			{
				this._themeThumbIdleBackColor = value;
				// Also becomes the current thumb colour at once and repaints, while the other
				// theme setters wait for the next paint.
				this._thumbCurrentColor = value;
				base.Invalidate();
			}
		}

		public Color ThemeThumbHoverBackColor
		{
			get
			{
				return this._themeThumbHoverBackColor;
			}
			set
			{
				this._themeThumbHoverBackColor = value;
			}
		}

		public Color ThemeDashesStartColor
		{
			get
			{
				return this._themeDashesStartColor;
			}
			set
			{
				this._themeDashesStartColor = value;
			}
		}

		public Color ThemeDashedEndColor
		{
			get
			{
				return this._themeDashedEndColor;
			}
			set
			{
				this._themeDashedEndColor = value;
			}
		}

		public Color ThemeBorderColor
		{
			get
			{
				return this._themeBorderColor;
			}
			set
			{
				this._themeBorderColor = value;
			}
		}

		public Color ThemeArrowMouseIdleColor
		{
			get
			{
				return this._themeArrowMouseIdleColor;
			}
			set
			{
				this._themeArrowMouseIdleColor = value;
			}
		}

		public Color ThemeArrowMouseOverColor
		{
			get
			{
				return this._themeArrowMouseOverColor;
			}
			set
			{
				this._themeArrowMouseOverColor = value;
			}
		}

		public virtual Color DashesStartColor
		{
			get
			{
				return this.ThemeDashesStartColor;
			}
		}

		public virtual Color DashesEndColor
		{
			get
			{
				return this.ThemeDashedEndColor;
			}
		}

		public virtual Color ArrowMouseOverColor
		{
			get
			{
				return this.ThemeArrowMouseOverColor;
			}
		}

		public virtual Color ArrowMouseIdleColor
		{
			get
			{
				return this.ThemeArrowMouseIdleColor;
			}
		}

		public int ActualContentHeight
		{
			get
			{
				return this._actualContentHeight;
			}
			set
			{
				this._actualContentHeight = value;
			}
		}

		public int ActualContentWidth
		{
			get
			{
				return this._actualContentWidth;
			}
			set
			{
				this._actualContentWidth = value;
			}
		}

		public ScrollableControl Owner
		{
			get
			{
				return this._owner;
			}
			set
			{
				// A non-null owner gets subscribed to and read from. The constructor assigns
				// _owner directly, so no subscription happens until this setter or Orientataion is
				// set.
				this._owner = value;
				this.OwnerChanged();
			}
		}

		public Orientation Orientataion
		{
			get
			{
				return this._orientation;
			}
			set
			{
				this._orientation = value;
				this.ValidateOrientation();
			}
		}

		public int MaxValue
		{
			get
			{
				return this._maxVal;
			}
			set
			{
				// Runs OnValueChanged rather than MaxMinChanged, so the value is pushed to the
				// owner and ValueChanged is raised, but the thumb is rebuilt only when something
				// next calls MaxMinChanged.
				this._maxVal = value;
				this.OnValueChanged(new EventArgs());
			}
		}

		public int MinValue
		{
			get
			{
				return this._minVal;
			}
			set
			{
				this._minVal = value;
				this.MaxMinChanged();
			}
		}

		public int Value
		{
			get
			{
				return this._val;
			}
			set
			{
				// Compares with the unclamped input, so assigning an out-of-range value raises
				// ValueChanged again even when clamping leaves _val as it was.
				if (this._val == value)
				{
					return;
				}
				this._val = value;
				// Clamps to [_minVal, _maxVal]. For example, with range 0..100, assigning 130
				// stores 100.
				if (this._val < this._minVal)
				{
					this._val = this._minVal;
				}
				if (this._val > this._maxVal)
				{
					this._val = this._maxVal;
				}
				this.OnValueChanged(new EventArgs());
				// Pushes to the owner and notifies first, then rebuilds the thumb and repaints.
				this.MaxMinChanged();
			}
		}

		public int LargeChange
		{
			get
			{
				return this._largeChange;
			}
			set
			{
				this._largeChange = value;
				this.MaxMinChanged();
			}
		}

		public int SmallChange
		{
			get
			{
				return this._smallChange;
			}
			set
			{
				this._smallChange = value;
				this.MaxMinChanged();
			}
		}

		public object IsRightToLeft
		{
			get
			{
				// Returns a boxed bool that is true only when RightToLeft is Yes.
				return this.RightToLeft == RightToLeft.Yes;
			}
		}

		protected int HoveredArrowIndex
		{
			get
			{
				return this._overArrowIndex;
			}
			set
			{
				this._overArrowIndex = value;
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// The thumb geometry depends on ScrollBarLength, so every resize rebuilds it.
			this.MaxMinChanged();
		}

		protected void ValidateOrientation()
		{
			this.OwnerChanged();
			this.MaxMinChanged();
		}

		protected void OwnerChanged()
		{
			if (this._owner == null)
			{
				return;
			}
			// Handlers are added on every call and not removed here, so repeated calls on the same
			// owner subscribe again.
			this._owner.ControlAdded += this.OwnerControlAdded;
			this._owner.Paint += this.OwnerPainted;
			this.FillValuesFromOwner();
			this.MaxMinChanged();
		}

		public void LoadValuesFromOwner()
		{
			this.FillValuesFromOwner();
			this.MaxMinChanged();
		}

		protected void MaxMinChanged()
		{
			// With MaxValue below 1, the thumb keeps its previous rectangle and no repaint is
			// requested.
			if (this.MaxValue < 1)
			{
				return;
			}
			this.Calculate();
			base.Invalidate();
		}

		protected void Calculate()
		{
			this._thumbRect = this.CalculateThumb();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawingUtils.paintMe(this, e);
		}

		public void DoPaintMe(PaintEventArgs e)
		{
			// The order matters: background first, then the thumb in its current colour, then the
			// subclass drawing over both. Any exception ends drawing without being reported.
			try
			{
				using (SolidBrush backBrush = new SolidBrush(this.ThemeBackColor))
				{
					e.Graphics.FillRectangle(backBrush, base.ClientRectangle);
				}
				using (SolidBrush thumbBrush = new SolidBrush(this._thumbCurrentColor))
				{
					e.Graphics.FillRectangle(thumbBrush, this._thumbRect);
				}
				this.PaintScroll(e.Graphics);
			}
			catch (Exception)
			{
			}
		}

		protected virtual void OnValueChanged(EventArgs e)
		{
			if (this._owner != null)
			{
				// The owner update is wrapped in DrawingUtils.beginUpdate and endUpdate only when
				// SuspendOnScroll is true (the default) and GlobalFlags.IsMac is false.
				bool suspendRedraw = this._suspendOnScroll && !GlobalFlags.IsMac;
				if (suspendRedraw)
				{
					DrawingUtils.beginUpdate(this.Owner);
				}
				this.SetValueToOwner(this._val);
				if (suspendRedraw)
				{
					DrawingUtils.endUpdate(this.Owner);
				}
			}
			// Raised even with no owner, and only after the owner has been updated.
			if (this.ValueChangedEvent != null)
			{
				this.ValueChangedEvent(this, e);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Throttled moves are dropped entirely, hover updates included.
			if (this._functionExecLimiter.DoSkip())
			{
				return;
			}
			if (e.Button == MouseButtons.Left)
			{
				// Holding the left button outside a thumb drag does nothing. During a drag,
				// ThumbDragged handles the move and the Invalidate below is skipped.
				if (!this.isDragging)
				{
					return;
				}
				this.ThumbDragged(e);
			}
			else
			{
				this.CheckForArrowHover(e);
			}
			if (this.isDragging)
			{
				return;
			}
			base.Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// Leaving the bar cancels any drag and restores the idle thumb colour.
			this._downLoc = Point.Empty;
			this._thumbDownX = this.ThumbRect.X;
			this._thumbDownY = this.ThumbRect.Y;
			this.isDragging = false;
			this._thumbCurrentColor = this.ThemeThumbIdleBackColor;
			base.Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			this._longClickTimer.Stop();
			// On arrow release, index 1 steps back by SmallChange and any other positive index
			// steps forward, clamped to the range. For example, value 95 with SmallChange 10 and
			// max 100 gives 100 going forward. This step comes on top of any steps already taken
			// by timer ticks.
			if (this._overArrowIndex > 0)
			{
				int step = this.SmallChange;
				int newValue = this._val;
				if (this._overArrowIndex == 1)
				{
					step *= -1;
				}
				newValue += step;
				if (newValue > this.MaxValue)
				{
					newValue = this.MaxValue;
				}
				else
				{
					if (newValue < this.MinValue)
					{
						newValue = this.MinValue;
					}
				}
				this.Value = newValue;
			}
			else
			{
				// Counts as a track click only when the pointer is released where it was pressed
				// and no thumb drag began.
				if (this._downLoc.Equals(e.Location) & !this.isDragging)
				{
					this.ProcessTrackClick(e);
				}
			}
			this.isDragging = false;
			this._downLoc = Point.Empty;
			this._longClickTimer.Stop();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// The press point and the thumb origin are recorded here. The press counts as a drag
			// only if it lands inside the thumb.
			this._downLoc = e.Location;
			this._thumbDownX = this.ThumbRect.X;
			this._thumbDownY = this.ThumbRect.Y;
			this.isDragging = this._thumbRect.Contains(e.Location);
			if (this.isDragging)
			{
				this._thumbCurrentColor = this.ThemeThumbHoverBackColor;
			}
			// The timer starts on every press, whether on the thumb or not, and
			// TimerIntervalPassed ignores ticks while dragging.
			this._longClickTimer.Start();
		}

		protected void TimerIntervalPassed(object sender, EventArgs e)
		{
			// Repeats an arrow step on each tick while the button is held. Unlike mouse up, it
			// also accepts index 0, which steps forward.
			if (!this.isDragging && this._overArrowIndex > -1)
			{
				int step = this.SmallChange;
				int newValue = this._val;
				if (this._overArrowIndex == 1)
				{
					step *= -1;
				}
				newValue += step;
				if (newValue > this.MaxValue)
				{
					newValue = this.MaxValue;
				}
				else
				{
					if (newValue < this.MinValue)
					{
						newValue = this.MinValue;
					}
				}
				this.Value = newValue;
			}
		}

		protected void OwnerControlAdded(object sender, ControlEventArgs e)
		{
			this.FillValuesFromOwner();
			this.MaxMinChanged();
		}

		protected void OwnerPainted(object sender, PaintEventArgs e)
		{
			// Every owner paint re-reads the values and rebuilds the thumb. The repaint this asks
			// for is on the scroll bar, not on the owner.
			this.FillValuesFromOwner();
			this.MaxMinChanged();
		}

		public void ScrollToLocation(int coordinates)
		{
			// Treats coordinates as a percentage of MaxValue, not of the MinValue..MaxValue span.
			// For example, 25 with MaxValue 200 gives 50, which is then clamped to the range.
			int newValue = coordinates * this.MaxValue / 100;
			if (newValue < this._minVal)
			{
				newValue = this._minVal;
			}
			else
			{
				if (newValue > this._maxVal)
				{
					newValue = this.MaxValue;
				}
			}
			this.Value = newValue;
		}

		public CustomScrollBar(ScrollableControl owner)
		{
			// The defaults are no hovered arrow (-1), a 30 ms repeat, a 10-pixel minimum thumb,
			// vertical orientation and suspend-on-scroll on.
			this._longClickTimer = new Timer();
			this._strokeSize = 1;
			this._strokeSpacing = 1;
			this._strokeLengthRatio = 0.5f;
			this._minThumSize = 10f;
			this._thumbRect = Rectangle.Empty;
			this._downLoc = Point.Empty;
			this._overArrowIndex = -1;
			this._longClickDelay = 30;
			this._suspendOnScroll = true;
			this._orientation = Orientation.Vertical;
			this._functionExecLimiter = new FunctionExecutionLimiter(GlobalFlags.StandardScrollingLimit);
			this._owner = owner;
			// Sets user painting with double buffering, with all painting done in WM_PAINT so no
			// separate background erase happens.
			base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			base.SetStyle(ControlStyles.UserPaint, true);
			this._longClickTimer.Interval = this._longClickDelay;
			this._longClickTimer.Tick += this.TimerIntervalPassed;
		}

		/// <summary>
		/// Thumb position is its share of the track plus one arrow; length is LargeChange over the
		/// owner's maximum, MaxValue + LargeChange - 1. Example: value 50 of 0..100, track 170,
		/// arrow 15, LargeChange 20: position 85+15=100, length 34. A zero range gives Rectangle.Empty.
		/// </summary>
		protected Rectangle CalculateThumb()
		{
			int arrowSize = this.ArrowSize;
			int trackLength = this.TrackLength;
			int scrollBarLength = this.ScrollBarLength;
			try
			{
				// For example, value 50 in 0..100 with LargeChange 20, track 170 and arrow 15
				// gives a denominator of 100+20-1-0 = 119. Then 50/119*170 truncates to 71, and
				// adding 15 gives 86.
				int thumbPosition = (int)((this.Value - this.MinValue) / (float)(this.MaxValue + this.LargeChange - 1 - this.MinValue) * trackLength);
				thumbPosition += arrowSize;
				// With the same inputs, 20 * 170 / 119 = 28 by integer division. A zero divisor
				// throws, and the catch returns Rectangle.Empty.
				int thumbLength = this.LargeChange * trackLength / (this.MaxValue + this.LargeChange - 1);
				// Pulls the position back so the thumb end stays off the far arrow, using the
				// length from before the minimum is applied.
				if (thumbPosition + thumbLength > scrollBarLength - arrowSize)
				{
					thumbPosition = scrollBarLength - arrowSize - thumbLength;
				}
				// Raised to at least _minThumSize, 10 by default, after the end clamp.
				thumbLength = (int)Math.Max(thumbLength, this._minThumSize);
				return this.CreateRect(thumbPosition, thumbLength);
			}
			catch (ArithmeticException)
			{
			}
			catch (Exception)
			{
			}
			return Rectangle.Empty;
		}
	}
}
