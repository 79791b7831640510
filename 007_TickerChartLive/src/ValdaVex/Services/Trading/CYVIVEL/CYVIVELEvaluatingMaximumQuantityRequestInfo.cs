/*
 * Gathers the inputs for evaluating a maximum order quantity: customer code, portfolio, the symbol
 * in two forms, limit price, order sign, time parameter, good-till-date settings and optional
 * quantities. Every member is a plain stored field, and none checks its value or ties it to
 * another. For example, ExpiryDays and GoodTillDate can both be set at once.
 */
using System;
using TickerChartLive_Properties;


namespace TickerChartLive.Services.Trading.CYVIVEL
{
	public class CYVIVELEvaluatingMaximumQuantityRequestInfo
	{
		private string mGBSCustomerCode;
		/// <summary>
		/// Reference to the portfolio, which is null on a new request.
		/// </summary>
		private CYVIVELPortfolioInfo mPortfolioInfo;
		private string mSymbol;
		private string mSymbolWithoutAbrv;
		private double mLimitPrice;
		private CYVIVELOrderSign mOrderSign;
		private CYVIVELTimeParameterType mTimeParameterType;
		private CYVIVELGoodTillDateOrderType mGoodTillDateOrderType;
		private int mExpiryDays;
		/// <summary>
		/// An unset DateTime field holds DateTime.MinValue, so a request built without GoodTillDate
		/// carries that value rather than null.
		/// </summary>
		private DateTime mGoodTillDate;
		/// <summary>
		/// Both nullable quantities stay null until set, which keeps "not given" apart from a
		/// quantity of 0.
		/// </summary>
		private int? mDiscolsedQuantity;
		private int? mMinimumFillQuantity;
		private CYVIVELOrderPriceType mOrderLimitPriceType;

		public string GBSCustomerCode
		{
			get { return mGBSCustomerCode; }
			set { mGBSCustomerCode = value; }
		}

		public CYVIVELPortfolioInfo PortfolioInfo
		{
			get { return mPortfolioInfo; }
			set { mPortfolioInfo = value; }
		}

		public string Symbol
		{
			get { return mSymbol; }
			set { mSymbol = value; }
		}

		public string SymbolWithoutAbrv
		{
			get { return mSymbolWithoutAbrv; }
			set { mSymbolWithoutAbrv = value; }
		}

		public double LimitPrice
		{
			get { return mLimitPrice; }
			set { mLimitPrice = value; }
		}

		public CYVIVELOrderSign OrderSign
		{
			get { return mOrderSign; }
			set { mOrderSign = value; }
		}

		public CYVIVELTimeParameterType TimeParameterType
		{
			get { return mTimeParameterType; }
			set { mTimeParameterType = value; }
		}

		public CYVIVELGoodTillDateOrderType GoodTillDateOrderType
		{
			get { return mGoodTillDateOrderType; }
			set { mGoodTillDateOrderType = value; }
		}

		public int ExpiryDays
		{
			get { return mExpiryDays; }
			set { mExpiryDays = value; }
		}

		public DateTime GoodTillDate
		{
			get { return mGoodTillDate; }
			set { mGoodTillDate = value; }
		}

		public int? DiscolsedQuantity
		{
			get { return mDiscolsedQuantity; }
			set { mDiscolsedQuantity = value; }
		}

		public int? MinimumFillQuantity
		{
			get { return mMinimumFillQuantity; }
			set { mMinimumFillQuantity = value; }
		}

		public CYVIVELOrderPriceType OrderLimitPriceType
		{
			get { return mOrderLimitPriceType; }
			set { mOrderLimitPriceType = value; }
		}
	}
}
