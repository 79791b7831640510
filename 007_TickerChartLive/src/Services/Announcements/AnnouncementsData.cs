/*
 * Keeps announcements in memory in three structures that are updated together: a map from
 * announcement ID to its info, a set of general announcement IDs, and per-symbol sets of company
 * announcement IDs. Add and remove calls update the map and the matching index in one step. The
 * bulk deletes walk a copy of the IDs or entries, so the structures can change during the loop.
 * Company lookups read the per-symbol set first and then fetch each ID from the map, so every
 * indexed ID needs a map entry.
 */
using System;
using System.Collections.Generic;
using Common.Market;
using Newtonsoft.Json;
using TickerChartLive.Services.Markets;
using TickerChartLive_Properties;
namespace TickerChartLive.Services.Announcements
{
	public class AnnouncementsData
	{
		/// <summary>
		/// Symbol to that company's announcement IDs; a symbol key exists only while its set holds
		/// at least one ID.
		/// </summary>
		private Dictionary<string, HashSet<string>> companyAnnouncementIds;
		private HashSet<string> generalAnnouncementIds;
		private Dictionary<string, AnnouncementInfo> announcements;
		public AnnouncementsData()
		{
			bw.ajz.adtl();
			this.announcements = new Dictionary<string, AnnouncementInfo>();
			this.companyAnnouncementIds = new Dictionary<string, HashSet<string>>();
			this.generalAnnouncementIds = new HashSet<string>();
		}
		/// <summary>
		/// The index sets ignore duplicates, and a duplicate ID replaces the stored entry.
		/// </summary>
		public void AddAnnouncement(AnnouncementInfo curAnnouncementInfo)
		{
			// Any category other than General is filed under the announcement's Symbol, and that
			// symbol's set is created on first use.
			if (curAnnouncementInfo.AnnouncementsCategory == AnnouncementsCategory.General)
			{
				if (!this.generalAnnouncementIds.Contains(curAnnouncementInfo.ID))
				{
					this.generalAnnouncementIds.Add(curAnnouncementInfo.ID);
				}
			}
			else
			{
				if (!this.companyAnnouncementIds.ContainsKey(curAnnouncementInfo.Symbol))
				{
					this.companyAnnouncementIds.Add(curAnnouncementInfo.Symbol, new HashSet<string>());
				}
				if (!this.companyAnnouncementIds[curAnnouncementInfo.Symbol].Contains(curAnnouncementInfo.ID))
				{
					this.companyAnnouncementIds[curAnnouncementInfo.Symbol].Add(curAnnouncementInfo.ID);
				}
			}
			// The map write runs after either branch, so a new ID is added and a known ID has its
			// info overwritten.
			this.announcements[curAnnouncementInfo.ID] = curAnnouncementInfo;
		}
		public void RemoveAnnouncement(AnnouncementInfo curAnnouncementInfo)
		{
			// Removal checks both indexes rather than the category, so the ID is taken out
			// wherever it was filed.
			if (this.generalAnnouncementIds.Contains(curAnnouncementInfo.ID))
			{
				this.generalAnnouncementIds.Remove(curAnnouncementInfo.ID);
			}
			if (this.companyAnnouncementIds.ContainsKey(curAnnouncementInfo.Symbol))
			{
				if (this.companyAnnouncementIds[curAnnouncementInfo.Symbol].Contains(curAnnouncementInfo.ID))
				{
					this.companyAnnouncementIds[curAnnouncementInfo.Symbol].Remove(curAnnouncementInfo.ID);
					// Dropping the emptied set makes IsCompanyExist return false once a symbol's
					// last announcement is gone.
					if (this.companyAnnouncementIds[curAnnouncementInfo.Symbol].Count == 0)
					{
						this.companyAnnouncementIds.Remove(curAnnouncementInfo.Symbol);
					}
				}
			}
			if (this.announcements.ContainsKey(curAnnouncementInfo.ID))
			{
				this.announcements.Remove(curAnnouncementInfo.ID);
			}
		}
		public void UpdateAnnouncement(AnnouncementInfo curAnnouncementInfo)
		{
			// Unknown IDs are ignored. Only the map entry is replaced and the indexes are left
			// alone, so a changed category or symbol is not refiled.
			if (!this.announcements.ContainsKey(curAnnouncementInfo.ID))
			{
				return;
			}
			this.announcements[curAnnouncementInfo.ID] = curAnnouncementInfo;
		}
		public void AddCompanyAnnouncements(string companySymbol, Dictionary<string, AnnouncementInfo> announcementsData)
		{
			// companySymbol isn't read; each entry goes through AddAnnouncement and is filed by
			// its own category and Symbol.
			Dictionary<string, AnnouncementInfo>.ValueCollection.Enumerator enumerator = announcementsData.Values.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					AnnouncementInfo curAnnouncementInfo = enumerator.Current;
					this.AddAnnouncement(curAnnouncementInfo);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		public List<AnnouncementInfo> GetAllAnnonucements()
		{
			return new List<AnnouncementInfo>(this.announcements.Values);
		}
		public List<AnnouncementInfo> GetCompanyAnnouncements(string companySymbol)
		{
			// An unknown symbol yields an empty list instead of reaching the indexer below.
			if (!this.IsCompanyExist(companySymbol))
			{
				return new List<AnnouncementInfo>();
			}
			List<AnnouncementInfo> list = new List<AnnouncementInfo>();
			HashSet<string>.Enumerator enumerator = this.companyAnnouncementIds[companySymbol].GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					string key = enumerator.Current;
					// Indexer access: an ID indexed but missing from the map throws here.
					list.Add(this.announcements[key]);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
			return list;
		}
		public Dictionary<string, AnnouncementInfo> GetCompanyAnnouncementsByDate(string companySymbol, List<DateTime> newsDates)
		{
			Dictionary<string, AnnouncementInfo> announcementsOnDates = new Dictionary<string, AnnouncementInfo>();
			// The set is read by indexer, so a symbol with no set throws KeyNotFoundException;
			// callers can check IsCompanyExist first.
			HashSet<string>.Enumerator enumerator = new HashSet<string>(this.companyAnnouncementIds[companySymbol]).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					string announcementId = enumerator.Current;
					AnnouncementInfo announcementInfo = this.announcements[announcementId];
					// Only the announcement's date part is compared, so it can match only a list
					// entry whose time is midnight. An announcement at 14:30 matches that day's
					// midnight value, while an entry holding 14:30 matches nothing.
					if (newsDates.Contains(announcementInfo.DateTime.Date))
					{
						announcementsOnDates.Add(announcementId, announcementInfo);
					}
				}
			}
			finally
			{
				enumerator.Dispose();
			}
			return announcementsOnDates;
		}
		public AnnouncementInfo GetAnnouncementInfo(string announcementID)
		{
			if (!this.announcements.ContainsKey(announcementID))
			{
				return null;
			}
			return this.announcements[announcementID];
		}
		public bool IsCompanyExist(string companySymbol)
		{
			return this.companyAnnouncementIds.ContainsKey(companySymbol);
		}
		public bool IsAnnouncementExist(string announcementID)
		{
			return this.announcements.ContainsKey(announcementID);
		}
		public string GetAllAnnouncements()
		{
			// The whole map is serialized, so the JSON is an object keyed by announcement ID.
			return JsonConvert.SerializeObject(this.announcements);
		}
		/// <summary>
		/// Empties the announcements map and the ID indexes.
		/// </summary>
		public void Clear()
		{
			this.announcements.Clear();
			this.companyAnnouncementIds.Clear();
			this.generalAnnouncementIds.Clear();
		}
		public void DeleteGeneralAnnouncements()
		{
			// The IDs are copied into a list because removing from a HashSet while enumerating it
			// throws InvalidOperationException.
			List<string>.Enumerator enumerator = new List<string>(this.generalAnnouncementIds).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					string announcementId = enumerator.Current;
					if (this.generalAnnouncementIds.Contains(announcementId))
					{
						this.generalAnnouncementIds.Remove(announcementId);
					}
					if (this.announcements.ContainsKey(announcementId))
					{
						this.announcements.Remove(announcementId);
					}
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		public void DeleteMarketAnnouncements(string marketAbrv)
		{
			// GetAllAnnonucements returns a new list, so RemoveAnnouncement can change the map
			// during this loop.
			List<AnnouncementInfo>.Enumerator enumerator = this.GetAllAnnonucements().GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					AnnouncementInfo curAnnouncementInfo = enumerator.Current;
					CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(curAnnouncementInfo.Symbol);
					// Announcements whose symbol has no company info are kept.
					if (companyInfo != null && companyInfo.Market.Abrv == marketAbrv)
					{
						this.RemoveAnnouncement(curAnnouncementInfo);
					}
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
	}
}
