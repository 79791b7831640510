using System;
using System.Xml.Serialization;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using ObtaRia;
using Common;

namespace TickerChartLive_Properties
{
	/// <summary>
	/// Chart template settings; only ChartPersistor is written to XML, while the other members are
	/// held in memory only.
	/// </summary>
	[Serializable]
	public class clsTemplateProperties : clsTabProperties
	{
		//Serializable
		private clsChartPersistor _ChartPersistor;
		private string _DefaultFormulas;
		private string _AreaPercent;
		private clsChartControlProperties _ChartProperties;
		private string _NewFormIndicators;

		public clsChartPersistor ChartPersistor
		{
			get { return _ChartPersistor; }
			set { _ChartPersistor = value; }
		}
		public clsTemplateProperties()
		{
			ChartPersistor = new clsChartPersistor();
		}
		public string DefaultFormulas
		{
			get { return _DefaultFormulas; }
			set { _DefaultFormulas = value; }
		}
		/// <summary>
		/// Always false, so this value is never saved and is lost on reload; the same holds for
		/// AreaPercent, ChartProperties and NewFormIndicators.
		/// </summary>
		public bool ShouldSerializeDefaultFormulas()
		{
			return false;
		}
		public string AreaPercent
		{
			get { return _AreaPercent; }
			set { _AreaPercent = value; }
		}
		public bool ShouldSerializeAreaPercent()
		{
			return false;
		}
		public clsChartControlProperties ChartProperties
		{
			get { return _ChartProperties; }
			set { _ChartProperties = value; }
		}
		public bool ShouldSerializeChartProperties()
		{
			return false;
		}
		public string NewFormIndicators
		{
			get { return _NewFormIndicators; }
			set { _NewFormIndicators = value; }
		}
		public bool ShouldSerializeNewFormIndicators()
		{
			return false;
		}
	}

	/// <summary>
	/// Chart options shared by all charts: every member is static, so building a new instance
	/// resets them all to these defaults for the whole application.
	/// </summary>
	public class clsChartGlobaleProperties
	{
		/// <summary>
		/// The directions the chart scrolls in (TickerChartChartControl_Zoom.ScrollChart and
		/// ScrollOnCandle): towards the later bars, or the earlier ones.
		/// </summary>
		public const string ScrollRight = "ScrollRight";
		public const string ScrollLeft = "ScrollLeft";

		#region Variablas

		#region Serializable

			public static System.Drawing.Point QuickDrawingEditToolbarLocation { get; set; }

			/// <summary>
			/// نشان می دهد که آیا ابزار سریع ترسیم در سمت راست فرم نشان داده شود یا خیر
			/// </summary>
			public static bool ShowQuickDrawingsEditToolbar { get; set; }

			/// <summary>
			/// نشان می دهد که آیا آیکن ترسیم در نمودار با حرکت ماوس نشان داده شود یا خیر
			/// </summary>
			public static bool ShowDrawingIconWithCursor { get; set; }

			/// <summary>
			/// نشان می دهد که آیا نوار ابزار مناطق  در نمودار نشان داده شود یا خیر
			/// </summary>
			public static bool ShowAreaToolbar { get; set; }

			/// <summary>
			/// مشخص می کند که آیا دکمه نمایش ابزارهای من در نوار ابزار ترسیم نمایش داده شود یا خیر
			/// </summary>
			public static bool ShowMyDrawingsButton { get; set; }

			/// <summary>
			/// مشخص می کند که آیا دکمه نمایش سابقه معاملات در نوار ابزار ترسیم نمایش داده شود یا خیر
			/// </summary>
			public static bool ShowMyTradesButton { get; set; }

			/// <summary>
			/// مشخص می کند که آیا دکمه مربوط به انشار چارت ها در نوار ابزار ترسیم نمایش داده شود یا خیر
			/// </summary>
			public static bool ShowPublishChartButton { get; set; }

			/// <summary>
			/// گام زمانی پیش فرض در نمودار
			/// </summary>
			public static EnumIntervals DefaultInterval { get; set; }

			/// <summary>
			/// تعداد واحد زمانی در گام پیش فرض
			/// </summary>
			public static int IntervalRepeat { get; set; }

			/// <summary>
			/// دوره پیش فرض در نمودار
			/// </summary>
			public static EnumPeriods DefaultPeriod { get; set; }

			/// <summary>
			/// مشخص می کند که در محاسبه حجم بر اساس ارزش سهام محاسبه شود یا خیر
			/// </summary>
			public static bool UseValueOfSharesInCalculatingVolume { get; set; }

			/// <summary>
			/// نگهداشتن مقیاس صفحه كليد ترسیم
			/// </summary>
			public static bool PreserveZoom { get; set; }

			/// <summary>
			/// نشان می دهد که اگر قیمت نماد محاسباتی مثبت باشد آیا علامت + در سطر مربوطه نمایش داده شود یا خیر
			/// </summary>
			public static bool ShowPlusSign { get; set; }
			/// <summary>
			/// Holds untyped entries; readers must cast each item to the type that was added.
			/// </summary>
			public static ArrayList LastLoadedChartTemplates { get; set; }

			/// <summary>
			/// تعداد رقم اعشار نمایش داده شده در پنل های چارت و روی چارت
			/// </summary>
			public static int NumberOfDigitsInChart { get; set; }
			public static bool AdjustData { get; set; }
		#endregion
		#endregion

		#region Constructor
		/// <summary>
		/// Each construction overwrites the shared static values, so it should run before any saved
		/// options are applied.
		/// </summary>
		public clsChartGlobaleProperties()
		{
			QuickDrawingEditToolbarLocation		= Point.Empty;
			ShowQuickDrawingsEditToolbar			= true;
			ShowDrawingIconWithCursor				= true;
			ShowAreaToolbar							= true;
			ShowMyDrawingsButton					= true;
			ShowMyTradesButton						= true;
			ShowPublishChartButton					= true;
			// Together these give a default step of 1 × OneMinute over a OneDay period.
			DefaultInterval							= EnumIntervals.OneMinute;
			IntervalRepeat							= 1;
			DefaultPeriod							= EnumPeriods.OneDay;
			UseValueOfSharesInCalculatingVolume		= false;
			PreserveZoom							= true;
			ShowPlusSign							= true;
			LastLoadedChartTemplates				= new ArrayList();
			// Four decimal places, so 12.345678 shows as 12.3457.
			NumberOfDigitsInChart					= 4;
			AdjustData								= false;
		}

		#endregion
	}
}
