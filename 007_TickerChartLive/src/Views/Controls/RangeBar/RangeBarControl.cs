using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.Animation;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;
using MarketFormatter = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.Controls.RangeBar
{

	/// <summary>
	/// Defines the different types of range bar controls that we have.
	/// </summary>
	public enum RangeBarType
	{
	
		/// <summary>
		/// Range bar control that is used for the Day Price Range.
		/// </summary>
		DayPriceRange = 0,

		/// <summary>
		/// Range bar control that is used for the 52 Week Range.
		/// </summary>
		W52 = 1,

	}


	/// <summary>
	/// This class represents the range bar which shows where the current price lies
	/// between a low and a high price.
	/// </summary>
	public partial class RangeBarControl : UserControl
	{

		#region Fields

		private RangeBarType mType;

		private QuotePropertyValue mCurrentPrice;

		private QuotePropertyValue mHigh52W;

		private QuotePropertyValue mLow52W;

		private QuotePropertyValue mPrevClosePrice;

		private Range mContainerRange;

		private Range mCurrentRangeBar;

		private LabelItem mLow52WLabel;

		private LabelItem mHigh52WLabel;

		private LabelItem mLabelLabelItem;

		private ImageRangeItem mCurrentPriceImageItem;

		private IContainer components;

		#endregion Fields

		#region Properties
		
		protected override CreateParams CreateParams
		{
			get
			{
				var cp = base.CreateParams;
				cp.ExStyle |= 0x02000000;
				return cp;
			}
		}
		
		#endregion Properties

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="type">RangeBarType</param>
		public RangeBarControl(RangeBarType type)
		{
			// Double buffering with user painting keeps the animated repaints from flickering.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint, true);

			mType = type;

			mCurrentPrice = new QuotePropertyValue();
			mHigh52W = new QuotePropertyValue();
			mLow52W = new QuotePropertyValue();
			mPrevClosePrice = new QuotePropertyValue();

			InitializeComponent();
			InitDesign(type);

			Disposed += RangeBarControl_Disposed;
			Paint += RangeBarControl_Paint;
			Resize += RangeBarControl_Resize;
			MouseMove += RangeBarControl_MouseMove;
		}

		#endregion Constructors

		#region Methods

		#region Helper Methods

		private void InitDesign(RangeBarType type)
		{
			mContainerRange = new Range();
			// The container is its own parent, so its Bounds resolve to its own location and size.
			// The labels, the image and the moving bar measure themselves against that rectangle.
			mContainerRange.Parent = mContainerRange;
			mContainerRange.BackColor = Main.CurrentTheme.Grid_Header_BorderColor;

			mCurrentRangeBar = new Range();
			mCurrentRangeBar.Parent = mContainerRange;
			mCurrentRangeBar.RangeBarParent = this;
			mCurrentRangeBar.BackColor = Color.Transparent;
			mCurrentRangeBar.BorderBackColor = Main.CurrentTheme.CurrentRangeBar_BorderColor;
			mCurrentRangeBar.ShowBorder = true;
			mCurrentRangeBar.Size = new Size(0, 6);

			mLow52WLabel = new LabelItem();
			mLow52WLabel.Parent = mContainerRange;
			mLow52WLabel.Font = Main.CurrentTheme.NormalNumberFont.NonResizableFont;
			mLow52WLabel.ForeColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
			mLow52WLabel.Alignment = LabelAlignment.Left;

			mHigh52WLabel = new LabelItem();
			mHigh52WLabel.Parent = mContainerRange;
			mHigh52WLabel.Font = Main.CurrentTheme.NormalNumberFont.NonResizableFont;
			mHigh52WLabel.ForeColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
			mHigh52WLabel.Alignment = LabelAlignment.Right;

			mLabelLabelItem = new LabelItem();
			mLabelLabelItem.Parent = mContainerRange;
			mLabelLabelItem.ForeColor = Main.CurrentTheme.Gray_Color;
			mLabelLabelItem.Font = Main.CurrentTheme.XSmallFont.NonResizableFont;
			// The title is fixed at construction from the bar type. The same text is rebuilt in
			// Paint with the same arguments.
			mLabelLabelItem.Text = TcTextTranslation.ArabizingFormText(
				type == RangeBarType.DayPriceRange ? "Day Price Range" : "52 Week Range", type == RangeBarType.DayPriceRange ? 8 : 9);
			mLabelLabelItem.Alignment = LabelAlignment.Middle;

			mCurrentPriceImageItem = new ImageRangeItem();
			mCurrentPriceImageItem.Parent = mContainerRange;
			mCurrentPriceImageItem.RangeBarParent = this;
			mCurrentPriceImageItem.Image = Main.CurrentTheme.RangeBar_CloseBalloonImage;
		}

		private void UpdateRangeBarValues()
		{
			// The fill is the up color only when the current price is strictly above the previous
			// close. Equal or lower prices use the down color.
			this.mCurrentRangeBar.BackColor = IsMovingUp()
												? Main.CurrentTheme.CurrentRangeBar_UpColor
												: Main.CurrentTheme.CurrentRangeBar_DownColor;

			// The container is moved on resize, so the bar's Y follows it before the X animation
			// starts. Otherwise it would keep an old vertical position.
			this.mCurrentRangeBar.Location = new Point(this.mCurrentRangeBar.Location.X,this.mContainerRange.Location.Y);
			// Location and width are animated separately toward their targets. Each call replaces
			// the previously stored animation object for that property.
			this.mCurrentRangeBar.StartLocationAnimation(this.GetCurrentRangeBarNewXLocation());
			this.mCurrentRangeBar.StartWidthAnimation(this.GetCurrentRangeBarWidth());

			this.mCurrentPriceImageItem.StartLocationAnimation(this.GetValueLocationOnRangeBar(this.mCurrentPrice.Value));

			// Refresh repaints immediately, so the labels and colors reflect the new values even
			// before the animations advance.
			Refresh();
		}

		#endregion Helper Methods

		#region Event Handlers

		/// <summary>
		/// This event handler is used to receive all the quote updates for this 
		/// range bar control.
		/// </summary>
		/// <param name="update">Quote Message update</param>
		public void QuoteMessageRecieved(QuoteMessage update)
		{
			bool updated = false;

			if (update.ChangedData.ContainsKey("Trdprc_1"))
			{
				mCurrentPrice.FormattedValue = update.ChangedData["Trdprc_1"].FormattedValue;
				updated = true;
			}

			if (update.ChangedData.ContainsKey("Hst_Close"))
			{
				mPrevClosePrice.FormattedValue = update.ChangedData["Hst_Close"].FormattedValue;
				updated = true;
			}

			// Only the fields that belong to this bar's type feed the low and high. The price
			// fields above are shared by both types.
			if (mType == RangeBarType.DayPriceRange)
			{
				if (update.ChangedData.ContainsKey("Low_1") && mType == RangeBarType.DayPriceRange)
				{
					mLow52W.FormattedValue = update.ChangedData["Low_1"].FormattedValue;
					updated = true;
				}

				if (update.ChangedData.ContainsKey("High_1") && mType == RangeBarType.DayPriceRange)
				{
					mHigh52W.FormattedValue = update.ChangedData["High_1"].FormattedValue;
					updated = true;
				}
			}
			else if(mType == RangeBarType.W52)
			{
				if (update.ChangedData.ContainsKey("C32133") && mType == RangeBarType.W52)
				{
					mLow52W.FormattedValue = update.ChangedData["C32133"].FormattedValue;
					updated = true;
				}

				if (update.ChangedData.ContainsKey("C32105") && mType == RangeBarType.W52)
				{
					mHigh52W.FormattedValue = update.ChangedData["C32105"].FormattedValue;
					updated = true;
				}
			}

			// Layout and animation are recalculated only when at least one tracked field arrived
			// in this update.
			if(updated)
				UpdateRangeBarValues();
		}

		/// <summary>
		/// This method is used to reset the range bar to its initial state.
		/// </summary>
		public void Reset()
		{
			// New empty values have a null text and a numeric value of 0. The position math then
			// falls back to its empty-range case.
			mCurrentPrice = new QuotePropertyValue();
			mHigh52W = new QuotePropertyValue();
			mLow52W = new QuotePropertyValue();
			mPrevClosePrice = new QuotePropertyValue();

			UpdateRangeBarValues();
		}

		#endregion Event Handlers

		#region More Helpers

		private bool IsMovingUp()
		{
			return mCurrentPrice.Value > mPrevClosePrice.Value;
		}

		private int GetCurrentRangeBarNewXLocation()
		{
			// The bar starts at the lower of the two prices and grows to the right by the width
			// from GetCurrentRangeBarWidth.
			var value = GetValueLocationOnRangeBar(Math.Min(mPrevClosePrice.Value, mCurrentPrice.Value));
			// This keeps the bar's left edge from starting before the container.
			return value < mContainerRange.Location.X ? mContainerRange.Location.X : value;
		}

		private int GetCurrentRangeBarWidth()
		{
			// Equal prices give an empty bar, so neither end is projected.
			if (mPrevClosePrice.Value == mCurrentPrice.Value)
				return 0;
			
			var loc1 = GetValueLocationOnRangeBar(mPrevClosePrice.Value);
			var loc2 = GetValueLocationOnRangeBar(mCurrentPrice.Value);

			// Both ends are clamped to the container's right edge, 5 + 246 = 251 at the default
			// size, so the bar cannot extend past the track.
			if (loc2 > mContainerRange.Size.Width + mContainerRange.Location.X)
				loc2 = mContainerRange.Size.Width + mContainerRange.Location.X;
			
			if (loc1 > mContainerRange.Size.Width + mContainerRange.Location.X)
				loc1 = mContainerRange.Size.Width + mContainerRange.Location.X;

			// The absolute value is taken because the previous close may lie on either side of the
			// current price. The width is the same in both directions.
			return Math.Abs(loc2 - loc1);
		}

		private int GetValueLocationOnRangeBar(double price)
		{
			// This maps a price to an x position inside the container. With low 10, high 20, price
			// 15, and a container at x 5 with width 246, the result is 0.5 * 246 + 5 = 128.
			var priceDiff = mHigh52W.Value - mLow52W.Value;
			// An empty or inverted range returns 6, as does a price below the low. This covers the
			// all-zero state after construction or Reset, so no division by zero happens.
			if (priceDiff <= 0 || price < mLow52W.Value)
				return 6;

			// Prices above the high are pinned near the control's right edge. For a width of 256
			// this returns 250.
			if (price > mHigh52W.Value)
				return Width - 6;

			// The ratio is in 0..1 here, because both out-of-range cases have already returned.
			var xDiff = (price - mLow52W.Value) / priceDiff;
			var x = (int)(xDiff * mContainerRange.Size.Width);
			return x + mContainerRange.Location.X;
		}

		#endregion More Helpers

		#region Events

		#region Overrides

		/// <summary>
		/// The nested items are not controls, so their animation objects are released here when the
		/// control is disposed.
		/// </summary>
		private void RangeBarControl_Disposed(object sender, EventArgs e)
		{
			if (mContainerRange != null)
				mContainerRange.Dispose();

			if (mCurrentRangeBar != null)
				mCurrentRangeBar.Dispose();

			if (mCurrentPriceImageItem != null)
				mCurrentPriceImageItem.Dispose();
		}

		private void RangeBarControl_MouseMove(object sender, MouseEventArgs e)
		{
			// The hit area is the marker image, which is centered on its x location and drawn just
			// below the container.
			var imageRect = new Rectangle(mCurrentPriceImageItem.Location.X - mCurrentPriceImageItem.Image.Width / 2, mCurrentPriceImageItem.Bounds.Bottom, mCurrentPriceImageItem.Image.Width,
											mCurrentPriceImageItem.Image.Height);

			// The tooltip is shown while the pointer is over the marker and hidden as soon as it
			// leaves. The cursor is changed only when it differs.
			if (imageRect.Contains(e.Location))
			{
				if (Cursor != Cursors.Hand)
					Cursor = Cursors.Hand;

				CustomTextToolTip.Instance.ToolTipText = String.Format(TcTextTranslation.ArabizingFormText("Showing Close value: {0}", 13), mCurrentPrice.FormattedValue);

				ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, PointToScreen(new Point(imageRect.X - mCurrentPriceImageItem.Image.Width / 2 - CustomTextToolTip.Instance.Width / 2 + 5, mCurrentPriceImageItem.Bounds.Y + 5 + CustomTextToolTip.Instance.Height / 2)));
			}
			else
			{
				if (Cursor != Cursors.Default)
					Cursor = Cursors.Default;

				ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
			}
		}

		private void RangeBarControl_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				var g = e.Graphics;
				mContainerRange.Draw(g);

				// "-" is treated as "no value". The colored segment is drawn only when both the
				// previous close and the current price are known.
				if (mPrevClosePrice.FormattedValue != "-" && mCurrentPrice.FormattedValue != "-")
					mCurrentRangeBar.Draw(g);

				// Label texts are refreshed on each paint from the current values, so they never
				// lag behind a quote update.
				mLow52WLabel.Text = mLow52W.FormattedValue;
				mLow52WLabel.Draw(g);

				mHigh52WLabel.Text = mHigh52W.FormattedValue;
				mHigh52WLabel.Draw(g);

				string text = mType == RangeBarType.DayPriceRange ? TcTextTranslation.ArabizingFormText("Day Price Range", 8) : TcTextTranslation.ArabizingFormText("52 Week Range", 9);
				double priceRange = Math.Abs(mHigh52W.Value - mLow52W.Value);
				string priceRangeText = MarketFormatter.Instance.ToStringFormattedAccordingToMarket("", priceRange);
				// The percentage is relative to the low. For low 10 and high 20 it gives 100.
				double priceRangePercentage = priceRange / mLow52W.Value * 100;
				string priceRangePercentageText = MarketFormatter.Instance.ToStringFormattedAccordingToMarket("", priceRangePercentage, "P2");
				string rangeBarText = text;
				// The plain title is kept when either bound is missing or the percentage is NaN,
				// for example when both bounds are 0.
				if (mLow52WLabel.Text != "-" && mHigh52WLabel.Text != "-" && !Double.IsNaN(priceRangePercentage))
					rangeBarText = $"{text}: {priceRangeText}        {priceRangePercentageText}";

				mLabelLabelItem.Text = rangeBarText;
				mLabelLabelItem.Draw(g);

				// The price marker stays hidden until a current price has been set at least once.
				if (mCurrentPrice.FormattedValue != null)
					mCurrentPriceImageItem.Draw(g);
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		private void RangeBarControl_Resize(object sender, EventArgs e)
		{
			// The track sits at y 20 with a 5 px margin on each side. Its height of 6 matches the
			// bar height set in InitDesign.
			mContainerRange.Location = new Point(5, 20);
			mContainerRange.Size = new Size(Width - 10, 6);
			// Positions depend on the container width, so they are recomputed after every resize.
			UpdateRangeBarValues();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.ClientSize = new Size(256, 40);
		}
		#endregion
		#endregion Overrides
		#endregion Events
		#endregion Methods

		#region Nested Types

		#region QuotePropertyValue

		/// <summary>
		/// Holds a quote value both as received and as a number.
		/// </summary>
		private class QuotePropertyValue
		{
			#region Fields

			private double mValue;
			private string mFormattedValue;

			#endregion Fields

			#region Properties

			/// <summary>
			/// Numeric value
			/// </summary>
			public double Value
			{
				get { return mValue; }
				private set { mValue = value; }
			}

			/// <summary>
			/// Value as received; setting it also updates the numeric value.
			/// </summary>
			public string FormattedValue
			{
				get { return mFormattedValue; }
				set
				{
					mFormattedValue = value;
					// Setting the text always recomputes the number, which keeps the two
					// representations in step.
					Value = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(value);
				}
			}

			#endregion Properties
		}

		#endregion QuotePropertyValue

		#region BaseItem

		/// <summary>
		/// Base class for all other items used in the range bar.
		/// </summary>
		public abstract class BaseItem
		{
			#region Fields

			private Range mParent;

			#endregion Fields

			#region Properties

			/// <summary>
			/// This property is used to get and set the parent of this item.
			/// </summary>
			public Range Parent
			{
				get { return this.mParent; }
				set { this.mParent = value; }
			}

			/// <summary>
			/// Bounds
			/// </summary>
			public Rectangle Bounds => new Rectangle(Parent.Location, Parent.Size);

			#endregion Properties

			#region Methods

			/// <summary>
			/// This method is used to draw this item using the given graphics object.
			/// </summary>
			/// <param name="g">Graphics object used to draw this item on.</param>
			public abstract void Draw(Graphics g);

			#endregion Methods
		}

		#endregion BaseItem

		#region BaseRangeItem

		/// <summary>
		/// Base class for all the items that are range item.
		/// </summary>
		public abstract class BaseRangeItem : BaseItem, IAnimatedControl
		{
			#region Fields

			private Point mLocation;

			/// <summary>
			/// Parent
			/// </summary>
			public Control RangeBarParent;

			#endregion Fields

			#region Properties

			/// <summary>
			/// This property is used to set and get the location of this item.
			/// </summary>
			public Point Location
			{
				get { return mLocation; }
				set { mLocation = value; }
			}

			/// <summary>
			/// is handle created
			/// </summary>
			public bool IsHandleCreated => true;

			#endregion Properties

			#region Methods

			/// <summary>
			/// This method is used to get the value for the supplied property in this control.
			/// </summary>
			/// <param name="propertyName">Name of the animated property.</param>
			public abstract int GetAnimatedPropertyValue(string propertyName);

			/// <summary>
			/// This method is used to set the given animated property value.
			/// </summary>
			/// <param name="propertyName">Name of the animated property.</param>
			/// <param name="value">Value of the animated property.</param>
			public abstract void SetAnimatedPropertyValue(string propertyName, int value);

			#endregion Methods

			#region IAnimatedControl Members

			/// <summary>
			/// returns true if control supports transparent backcolor
			/// </summary>
			/// <returns>true if control supports transparent backcolor</returns>
			public bool IsControlSupportsTransparentBackColor()
			{
				return false;
			}

			#endregion IAnimatedControl Members
		}

		#endregion BaseRangeItem

		#region Range

		/// <summary>
		/// Range item
		/// </summary>
		public class Range : BaseRangeItem
		{
			#region Fields

			private Size mSize;
			private Color mBackColor;
			private NumericAnimationObject mSizeAnimationObject, mLocationAnimationObject;
			private bool mShowBorder;
			private Color mBorderBackColor;

			#endregion Fields

			#region Properties

			/// <summary>
			/// Size property
			/// </summary>
			public Size Size
			{
				get { return mSize; }
				set { mSize = value; }
			}

			/// <summary>
			/// Background Color
			/// </summary>
			public Color BackColor
			{
				get { return mBackColor; }
				set { mBackColor = value; }
			}

			public bool ShowBorder
			{
				get { return this.mShowBorder; }
				set { this.mShowBorder = value; }
			}

			public Color BorderBackColor
			{
				get { return this.mBorderBackColor; }
				set { this.mBorderBackColor = value; }
			}

			#endregion Properties

			#region Methods

			/// <summary>
			/// Draws this item using the supplied graphics object.
			/// </summary>
			/// <param name="g">Graphics object to use to perform drawing on.</param>
			public override void Draw(Graphics g)
			{
				using (SolidBrush backGroudBrush = new SolidBrush(BackColor))
					g.FillRectangle(backGroudBrush, new Rectangle(Location.X, Location.Y, Size.Width, Size.Height));

				if (ShowBorder)
				{
					// draw the border at the left of the range bar.
					if (Location.X - 1 >= Parent.Bounds.Location.X)
					{
						using (SolidBrush brush = new SolidBrush(BorderBackColor))
							g.FillRectangle(brush, new Rectangle(Location.X - 1, Location.Y, 1, Size.Height));
					}
				
					// draw the border at the right of the range bar.
					if (Location.X + Size.Width + 1 <= Parent.Bounds.Right)
					{
						using (SolidBrush brush = new SolidBrush(BorderBackColor))
							g.FillRectangle(brush, new Rectangle(Location.X + Size.Width, Location.Y, 1, Size.Height));
					}
				}
			}

			/// <summary>
			/// Animate the location.
			/// </summary>
			/// <param name="toValue">To value</param>
			public void StartLocationAnimation(int toValue)
			{
				if (this.mLocationAnimationObject != null)
					this.mLocationAnimationObject.Dispose();

				this.mLocationAnimationObject = new NumericAnimationObject(this, "Location", 200, toValue, null);

				AnimationService.Instance.StartAnimation(this.mLocationAnimationObject);
			}

			/// <summary>
			/// Animate the width.
			/// </summary>
			/// <param name="toValue">To value.</param>
			public void StartWidthAnimation(int toValue)
			{
				if (this.mSizeAnimationObject != null)
					this.mSizeAnimationObject.Dispose();

				this.mSizeAnimationObject = new NumericAnimationObject(this, "Width", 200, toValue, null);

				AnimationService.Instance.StartAnimation(this.mSizeAnimationObject);
			}

			public void Dispose()
			{
				if (this.mSizeAnimationObject != null)
					this.mSizeAnimationObject.Dispose();

				if (this.mLocationAnimationObject != null)
					this.mLocationAnimationObject.Dispose();
			}

			public override int GetAnimatedPropertyValue(string propertyName)
			{
				switch (propertyName)
				{
					case "Width":
						return this.Size.Width;
					case "Location":
						return this.Location.X;
					default:
						return 0;
				}
			}

			public override void SetAnimatedPropertyValue(string propertyName, int value)
			{
				switch (propertyName)
				{
					case "Width":
						this.Size = new Size(value, this.Size.Height);
						break;
					case "Location":
						this.Location = new Point(value, this.Location.Y);
						break;
				}

				// Each animation step invalidates the owning control, and the new frame is painted
				// from there.
				RangeBarParent.Invalidate();
			}

			#endregion Methods
		}
		
		#endregion Range

		#region ImageRangeItem

		/// <summary>
		/// An image range item
		/// </summary>
		private class ImageRangeItem : BaseRangeItem
		{
			#region Fields

			private Image mImage;
			private NumericAnimationObject mLocationAnimation;

			#endregion Fields

			#region Properties

			/// <summary>
			/// Image property
			/// </summary>
			public Image Image
			{
				get { return mImage; }
				set { mImage = value; }
			}

			#endregion Properties

			#region Methods

			/// <summary>
			/// Draws this item using the supplied graphics object.
			/// </summary>
			/// <param name="g">Graphics object to use to perform drawing on.</param>
			public override void Draw(Graphics g)
			{
				// The image is centered on Location.X and placed 1 px below the parent's bottom
				// edge.
				g.DrawImage(Image, new Rectangle(Location.X - Image.Width / 2, Parent.Bounds.Bottom + 1, Image.Width, Image.Height));
			}

			/// <summary>
			/// Animate the location.
			/// </summary>
			/// <param name="toValue">To value</param>
			public void StartLocationAnimation(int toValue)
			{
				if (this.mLocationAnimation != null)
					this.mLocationAnimation.Dispose();

				this.mLocationAnimation = new NumericAnimationObject(this, "Location", 200, toValue, null);

				AnimationService.Instance.StartAnimation(this.mLocationAnimation);
			}

			public override int GetAnimatedPropertyValue(string propertyName)
			{
				return this.Location.X;
			}

			/// <summary>
			/// Unlike Range, this does not invalidate. The marker is repainted whenever the owning
			/// control paints.
			/// </summary>
			public override void SetAnimatedPropertyValue(string propertyName, int value)
			{
				this.Location = new Point(value, this.Location.Y);
			}

			public void Dispose()
			{
				if (this.mLocationAnimation != null)
					this.mLocationAnimation.Dispose();
			}

			#endregion Methods
		}

		#endregion ImageRangeItem

		#region LabelItem

		/// <summary>
		/// A label item
		/// </summary>
		private class LabelItem : BaseItem
		{
			#region Fields

			private LabelAlignment mAlignment;
			private String mText;
			private Font mFont;
			private Color mForeColor;

			#endregion Fields

			#region Properties

			/// <summary>
			/// Alignment
			/// </summary>
			public LabelAlignment Alignment
			{
				get { return mAlignment; }
				set { mAlignment = value; }
			}

			/// <summary>
			/// Text
			/// </summary>
			public String Text
			{
				get { return mText; }
				set { mText = value; }
			}

			/// <summary>
			/// Font
			/// </summary>
			public Font Font
			{
				get { return mFont; }
				set { mFont = value; }
			}

			public Color ForeColor
			{
				get { return this.mForeColor; }
				set { this.mForeColor = value; }
			}

			#endregion Properties

			#region Methods

			/// <summary>
			/// Draw this item using the supplied graphics object.
			/// </summary>
			/// <param name="g">Graphics object.</param>
			public override void Draw(Graphics g)
			{
				SizeF labelSize = g.MeasureString(Text, Font);
				Rectangle retVal = new Rectangle(0, 0, (int)Math.Ceiling(labelSize.Width), (int)Math.Ceiling(labelSize.Height));

				switch (Alignment)
				{
					case LabelAlignment.Left:
						// The Left and Right labels extend 2 px beyond the parent's edges and sit
						// 2 px from the top.
						retVal.Offset(Parent.Bounds.Left - 2, 2);
						break;
					case LabelAlignment.Right:
						retVal.Offset(Parent.Bounds.Right - retVal.Width + 2, 2);
						break;
					case LabelAlignment.Middle:
						// Middle alignment centers within the parent's width measured from x 0,
						// without adding the parent's left offset.
						retVal.Offset((Parent.Bounds.Width - retVal.Width) / 2, 2);
						break;
				}

				bool isAr = Common.GlobalFlags.IsArabic;
				// Arabic mode adds right-to-left direction. Text never wraps in either mode.
				StringFormat strFormat = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Center, StringAlignment.Center, isAr ? StringFormatFlags.NoWrap|StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);
				using (SolidBrush brush = new SolidBrush(ForeColor))
					g.DrawString(Text, Font, brush, retVal, strFormat);
			}

			#endregion Methods
		}

		#endregion LabelItem
		#endregion Nested Types
	}
}
