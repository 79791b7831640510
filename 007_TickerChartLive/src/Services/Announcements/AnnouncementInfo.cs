/*
 * Holds one announcement as a record that Newtonsoft.Json can read and write, keeping a parsed
 * DateTime in step with its date string. Assigning DateString is the only way outside the class to
 * set DateTime, because DateTime's setter is private. CompareTo orders announcements newest first,
 * and IsEqual matches two records by content rather than by ID.
 */
using System;
using Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using TickerChartLive_Properties;
namespace TickerChartLive.Services.Announcements
{
	public class AnnouncementInfo : IComparable<AnnouncementInfo>
	{
		private AnnouncementSource announcementSource;
		private AnnouncementsCategory announcementsCategory;
		private string contentLink;
		private string dateString;
		private DateTime dateTime;
		private string symbol;
		private string announcementTitle;
		private string id;
		private bool viewed;
		/// <summary>
		/// StringEnumConverter writes this enum as its member name, while AnnouncementsCategory has
		/// no converter and uses Newtonsoft's default numeric form.
		/// </summary>
		[JsonProperty("AnnouncementSource")]
		[JsonConverter(typeof(StringEnumConverter))]
		public AnnouncementSource AnnouncementSource
		{
			get
			{
				return this.announcementSource;
			}
			set
			{
				this.announcementSource = value;
			}
		}
		[JsonProperty("AnnouncementsCategory")]
		public AnnouncementsCategory AnnouncementsCategory
		{
			get
			{
				return this.announcementsCategory;
			}
			set
			{
				this.announcementsCategory = value;
			}
		}
		[JsonProperty("ContentLink")]
		public string ContentLink
		{
			get
			{
				return this.contentLink;
			}
			set
			{
				this.contentLink = value;
			}
		}
		[JsonProperty("DateString")]
		public string DateString
		{
			get
			{
				return this.dateString;
			}
			set
			{
				this.dateString = value;
				// DateTime is recomputed on every assignment, so the two values cannot drift apart
				// when DateString changes.
				this.DateTime = ConversionUtils.ParseToDateTime(this.dateString);
			}
		}
		[JsonProperty("DateTime")]
		public DateTime DateTime
		{
			get
			{
				return this.dateTime;
			}
			private set
			{
				this.dateTime = value;
			}
		}
		[JsonProperty("Symbol")]
		public string Symbol
		{
			get
			{
				return this.symbol;
			}
			set
			{
				this.symbol = value;
			}
		}
		[JsonProperty("AnnouncementTitle")]
		public string AnnouncementTitle
		{
			get
			{
				return this.announcementTitle;
			}
			set
			{
				this.announcementTitle = value;
			}
		}
		[JsonProperty("ID")]
		public string ID
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}
		[JsonProperty("Viewed")]
		public bool Viewed
		{
			get
			{
				return this.viewed;
			}
			set
			{
				this.viewed = value;
			}
		}
		/// <summary>
		/// The result is reversed so that an ascending sort puts the latest first: if this is at
		/// 10:00 and the other is at 11:00, it returns 1 and this one sorts after. A null argument
		/// throws when its DateTime is read.
		/// </summary>
		public int CompareTo(AnnouncementInfo announcement)
		{
			DateTime dateTime = this.DateTime;
			if (dateTime.Equals(announcement.DateTime))
			{
				return 0;
			}
			if (this.DateTime < announcement.DateTime)
			{
				return 1;
			}
			return -1;
		}
		/// <summary>
		/// Only Symbol, DateTime, ContentLink and AnnouncementTitle are compared, so two records
		/// with different IDs, categories, sources or Viewed flags can still count as equal.
		/// </summary>
		public bool IsEqual(AnnouncementInfo curAnnouncemntInfo)
		{
			if (curAnnouncemntInfo.Symbol != this.Symbol)
			{
				return false;
			}
			if (curAnnouncemntInfo.DateTime != this.DateTime)
			{
				return false;
			}
			if (curAnnouncemntInfo.ContentLink != this.ContentLink)
			{
				return false;
			}
			if (curAnnouncemntInfo.AnnouncementTitle != this.AnnouncementTitle)
			{
				return false;
			}
			return true;
		}
		public AnnouncementInfo()
		{
			bw.ajz.adtl();
			// These defaults stay in place whenever JSON input leaves out the category or source
			// fields.
			this.AnnouncementsCategory = AnnouncementsCategory.Company;
			this.AnnouncementSource = AnnouncementSource.TC;
		}
	}
}
