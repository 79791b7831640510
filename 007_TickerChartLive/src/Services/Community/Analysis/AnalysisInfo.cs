/*
 * Holds the details of one published analysis as a mutable record: author and company details,
 * links to images, video and chart file, counters, per-user flags such as liked and followed, and
 * the chart interval. Each property simply reads or writes its backing field with no checks, so
 * any assigned value is kept as is, including null strings or negative counts. Company details sit
 * in a separate PublishedIdeaCompanyInfo object held by reference.
 */
using TickerChartLive_Properties;
using System;

namespace TickerChartLive.Services.Community.Analysis
{
	public class AnalysisInfo
	{
		/// <summary>
		/// Enum fields such as this one hold the enum's zero value until assigned, since no
		/// constructor sets them.
		/// </summary>
		private AnalysisAccessType accessType;
		public AnalysisAccessType AccessType
		{
			get { return accessType; }
			set { accessType = value; }
		}

		private string avatarURL;
		public string AvatarURL
		{
			get { return avatarURL; }
			set { avatarURL = value; }
		}

		/// <summary>
		/// Counters start at zero and are set on their own; nothing keeps them in step with the
		/// Liked, Followed or Viewed flags.
		/// </summary>
		private int numberOfComments;
		public int NumberOfComments
		{
			get { return numberOfComments; }
			set { numberOfComments = value; }
		}
		
		/// <summary>
		/// Stores a reference, not a copy, so later edits to the assigned company object show up
		/// here too; it is null until set.
		/// </summary>
		private PublishedIdeaCompanyInfo companyInfo;
		public PublishedIdeaCompanyInfo CompanyInfo
		{
			get { return companyInfo; }
			set { companyInfo = value; }
		}
		
		/// <summary>
		/// Until assigned this holds DateTime's default value, the minimum date, with unspecified
		/// kind.
		/// </summary>
		private DateTime createdAt;
		public DateTime CreatedAt
		{
			get { return createdAt; }
			set { createdAt = value; }
		}
		
		private string description;
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		private bool followed;
		public bool Followed
		{
			get { return followed; }
			set { followed = value; }
		}
		
		private int numberOfFollowers;
		public int NumberOfFollowers
		{
			get { return numberOfFollowers; }
			set { numberOfFollowers = value; }
		}
		
		private bool liked;
		public bool Liked
		{
			get { return liked; }
			set { liked = value; }
		}
		
		private int numberOfLikes;
		public int NumberOfLikes
		{
			get { return numberOfLikes; }
			set { numberOfLikes = value; }
		}

		private string name;
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		
		private string chartFileUrl;
		public string ChartFileUrl
		{
			get { return chartFileUrl; }
			set { chartFileUrl = value; }
		}
		
		private string authorNickName;
		public string AuthorNickName
		{
			get { return authorNickName; }
			set { authorNickName = value; }
		}
		
		private string authorName;
		public string AuthorName
		{
			get { return authorName; }
			set { authorName = value; }
		}
		
		private AnalysisResultType resultType;
		public AnalysisResultType ResultType
		{
			get { return resultType; }
			set { resultType = value; }
		}
		
		private string thumbnailURL;
		public string ThumbnailURL
		{
			get { return thumbnailURL; }
			set { thumbnailURL = value; }
		}
		
		private string fullSizeThumbnailURL;
		public string FullSizeThumbnailURL
		{
			get { return fullSizeThumbnailURL; }
			set { fullSizeThumbnailURL = value; }
		}
		
		private string title;
		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		/// <summary>
		/// UnRead and Viewed are independent flags; setting one leaves the other unchanged.
		/// </summary>
		private bool unRead;
		public bool UnRead
		{
			get { return unRead; }
			set { unRead = value; }
		}
		
		private string updateText;
		public string UpdateText
		{
			get { return updateText; }
			set { updateText = value; }
		}
		
		private string url;
		public string URL
		{
			get { return url; }
			set { url = value; }
		}
		
		private UserType userType;
		public UserType UserType
		{
			get { return userType; }
			set { userType = value; }
		}
		
		private string videoURL;
		public string VideoURL
		{
			get { return videoURL; }
			set { videoURL = value; }
		}
		
		private int numberOfViews;
		public int NumberOfViews
		{
			get { return numberOfViews; }
			set { numberOfViews = value; }
		}
		
		/// <summary>
		/// Interval and IntervalRepeat are stored separately, and nothing here ties the repeat
		/// count to the interval or requires it to be positive.
		/// </summary>
		private TickerChartLive_Properties.EnumIntervals interval;
		public TickerChartLive_Properties.EnumIntervals Interval
		{
			get { return interval; }
			set { interval = value; }
		}
		
		private int intervalRepeat;
		public int IntervalRepeat
		{
			get { return intervalRepeat; }
			set { intervalRepeat = value; }
		}

		private bool showOnMarketWatch;
		public bool ShowOnMarketWatch
		{
			get { return showOnMarketWatch; }
			set { showOnMarketWatch = value; }
		}

		private bool viewed;
		public bool Viewed
		{
			get { return viewed; }
			set { viewed = value; }
		}
	}
}
