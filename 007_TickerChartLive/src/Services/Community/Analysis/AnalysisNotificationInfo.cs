/*
 * Describes one notification about an analysis: who caused it, when, what kind it is, whether it
 * has been read, and which analysis it concerns. Its properties are plain accessors with no
 * checks.
 */
using System;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Community.Analysis
{
	public class AnalysisNotificationInfo
	{
		private string identifier;
		public string Identifier
		{
			get { return identifier; }
			set { identifier = value; }
		}
		
		private string avatarURL;
		public string AvatarURL
		{
			get { return avatarURL; }
			set { avatarURL = value; }
		}
		
		/// <summary>
		/// Stays at DateTime's minimum value until assigned.
		/// </summary>
		private DateTime createdAt;
		public DateTime CreatedAt
		{
			get { return createdAt; }
			set { createdAt = value; }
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
		
		/// <summary>
		/// The property has the same name as its enum type, and C# tells the two apart by context.
		/// </summary>
		private AnalysisNotificationType analysisNotificationType;
		public AnalysisNotificationType AnalysisNotificationType
		{
			get { return analysisNotificationType; }
			set { analysisNotificationType = value; }
		}
		
		private bool read;
		public bool Read
		{
			get { return read; }
			set { read = value; }
		}
		
		private UserType userType;
		public UserType UserType
		{
			get { return userType; }
			set { userType = value; }
		}
		
		/// <summary>
		/// Stores a reference to the analysis record, so this notification and any other holder
		/// share one AnalysisInfo; it is null until assigned.
		/// </summary>
		private AnalysisInfo analysisInfo;
		public AnalysisInfo AnalysisInfo
		{
			get { return analysisInfo; }
			set { analysisInfo = value; }
		}
	}
}
