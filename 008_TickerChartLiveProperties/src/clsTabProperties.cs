/*
 * Abstract base for the serializable window-property classes. It adds a tab back colour and font
 * colour, a screen theme, and SetThemeColors. Derived classes override SetThemeColors and call it
 * first to reset the tab colours before applying their own theme colours. The XmlInclude lets
 * XmlSerializer recognise clsMarketWatchProperties when it is handled through this base type.
 */
using System;
using System.Drawing;
using ObtaRia;
using System.Xml.Serialization;
using Common;

namespace TickerChartLive_Properties
{
	[Serializable]
	[XmlInclude(typeof(clsMarketWatchProperties))]
	public abstract class clsTabProperties : clsProperties, IThemeProperties
	{
		//Serializable
		private Color _TabBackColor;
		private Color _TabFontColor;

		//Non-Serializable
		private ApplicationTheme _ScreenTheme;

		/// <summary>
		/// The interval that a new technical report starts on.
		/// </summary>
		protected const string UserConfigWindow_Default_Technical_Interval = "1D";

		#region Serialize Default Properties Functions
		[XmlElementAttribute(Type = typeof(clsXMLColor))]
		public Color TabBackColor
		{
			get { return _TabBackColor; }
			set { _TabBackColor = value; }
		}

		[XmlElementAttribute(Type = typeof(clsXMLColor))]
		public Color TabFontColor
		{
			get { return _TabFontColor; }
			set { _TabFontColor = value; }
		}

		/// <summary>
		/// Follows the XmlSerializer ShouldSerialize pattern: TabBackColor, and TabFontColor below,
		/// are written only when GetNeedSerializeDefaultProperties from clsProperties returns true.
		/// </summary>
		public bool ShouldSerializeTabBackColor()
		{
			return this.GetNeedSerializeDefaultProperties();
		}

		public bool ShouldSerializeTabFontColor()
		{
			return this.GetNeedSerializeDefaultProperties();
		}

		#endregion

		#region IThemeProperties Members

		public ApplicationTheme ScreenTheme
		{
			get { return _ScreenTheme; }
			set { _ScreenTheme = value; }
		}

		public virtual void SetThemeColors()
		{
			TabBackColor	= Color.Empty;
			TabFontColor	= Color.Empty;
		}

		#endregion
	}
}
