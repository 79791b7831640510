/*
 * Holds the saved settings of one company-announcement window: its window GUID, link colour,
 * title, symbol and screen size, each a plain get/set over a private field. The constructor fills
 * every field, so a new window starts with empty strings, no link and a fixed size rather than
 * nulls.
 */
using System;
using System.Drawing;
using ObtaRia;
using System.Xml.Serialization;
using Common;

namespace TickerChartLive_Properties
{
	[Serializable]
	public class clsAnnouncementCompanyProperties : clsTabProperties
	{
		private string _WindowGUID;
		private TickerChartDocking.Docking.AutoLinkColor _AutoLink;
		private string _Title;
		private string _Symbol;
		private Size _ScreenSize;


		public override string WindowGUID
		{
			get { return _WindowGUID; }
			set { _WindowGUID = value; }
		}

		public TickerChartDocking.Docking.AutoLinkColor AutoLink
		{
			get { return _AutoLink; }
			set { _AutoLink = value; }
		}

		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}

		public string Symbol
		{
			get { return _Symbol; }
			set { _Symbol = value; }
		}

		public Size ScreenSize
		{
			get { return _ScreenSize; }
			set { _ScreenSize = value; }
		}


		public bool ShouldSerializeColumnsAutoFill()
		{
			return GetNeedSerializeDefaultProperties();
		}


		/// <summary>
		/// Runs the base constructor first, then replaces the null string fields with empty
		/// strings; the theme colours are not set here, so TabBackColor and TabFontColor keep the
		/// default Color.Empty.
		/// </summary>
		public clsAnnouncementCompanyProperties()
			: base()
		{
			WindowGUID = string.Empty;
			Title = string.Empty;

			Symbol = string.Empty;

			AutoLink = TickerChartDocking.Docking.AutoLinkColor.None;

			ScreenSize = new Size(350, 637);
		}
	}
}
