/*
 * Holds process-wide application state behind a single instance created on first use. This state
 * covers identity strings set by other code, an Internet-connection flag copied to the server
 * logger, and two values computed on first read and then cached. The three loser-company methods
 * read the flag text stored for a symbol in ApplicationProperties and split it on a separator.
 * They take the second part as the level and the third as the message, so ApplicationProperties
 * must be assigned before any of them runs.
 */
using System;
using System.Drawing;
using Common;
using Common.ServerLogger;
using Microsoft.VisualBasic;
using TickerChartLive_Properties;
namespace TickerChartLive.Services.ApplicationProperties
{
	public class ApplicationStateService
	{
		private string tickerChartLoaderSName;
		private string applicationVersion;
		private string userID;
		/// <summary>
		/// Null means not yet computed; the getter fills it once.
		/// </summary>
		private bool? isMD5CheckFailed;
		public TickerChartLive_Properties.clsApplicationProperties ApplicationProperties;
		private string machineSerialNumber;
		private bool isConnectedToInternet;
		private static ApplicationStateService instance;
		/// <summary>The marks the application puts in texts of one language.</summary>
		public readonly LanguageSpecificTags LanguageSpecificTags = new LanguageSpecificTags();
		public string TickerChartLoader_SName
		{
			get
			{
				return this.tickerChartLoaderSName;
			}
			set
			{
				this.tickerChartLoaderSName = value;
			}
		}
		public string ApplicationVersion
		{
			get
			{
				return this.applicationVersion;
			}
			set
			{
				this.applicationVersion = value;
			}
		}
		public string UserID
		{
			get
			{
				return this.userID;
			}
			set
			{
				this.userID = value;
			}
		}
		public bool IsMD5CheckFailed
		{
			get
			{
				// Computed on first read and cached: false under Visual Studio, otherwise the
				// negation of the application-file check.
				if (!this.isMD5CheckFailed.HasValue)
				{
					this.isMD5CheckFailed = new bool?(false);
					if (!GlobalFlags.inVisualStudio())
					{
						this.isMD5CheckFailed = new bool?(!AppUtils.IsValidApplicationFiles());
					}
				}
				return this.isMD5CheckFailed.Value;
			}
		}
		public string MachineSerialNumber
		{
			get
			{
				// An empty result is fetched again on the next read instead of being kept.
				if (string.IsNullOrEmpty(this.machineSerialNumber))
				{
					this.machineSerialNumber = AppUtils.GetMachineSerialNumber();
				}
				return this.machineSerialNumber;
			}
		}
		public bool IsConnectedToInternet
		{
			get
			{
				return this.isConnectedToInternet;
			}
			set
			{
				this.isConnectedToInternet = value;
				// The server logger gets the same value, but only when it is set through this
				// setter.
				ServerLogger.Instance.Application_IsConnectToInternet = value;
			}
		}
		public static ApplicationStateService Instance
		{
			get
			{
				if (ApplicationStateService.instance == null)
				{
					ApplicationStateService.instance = new ApplicationStateService();
				}
				return ApplicationStateService.instance;
			}
		}
		private ApplicationStateService()
		{
			bw.ajz.adtl();
			this.machineSerialNumber = string.Empty;
			this.TickerChartLoader_SName = bv.ajj.tE1kD1vbB(-2103011673 - -1531974587 ^ -571965970);
			this.ApplicationVersion = bv.ajj.tE1kD1vbB(-480441820 ^ -482091628);
		}
		public Image GetLoserCompanyFlagIcon(string symbol)
		{
			// A symbol with no stored flag gets no icon.
			if (!this.ApplicationProperties.LoserCompaniesFlag.CompanyFlag.ContainsKey(symbol))
			{
				return null;
			}
			string[] flagParts = Strings.Split(ConversionUtils.ToString(this.ApplicationProperties.LoserCompaniesFlag.CompanyFlag[symbol]), bv.ajj.tE1kD1vbB(-1755728575 ^ -1755739471), -1, CompareMethod.Binary);
			// The split needs at least two parts, or this index throws IndexOutOfRangeException;
			// lower-casing makes the level comparisons ignore case.
			string flagLevel = flagParts[1].ToLower();
			if (flagLevel == bv.ajj.tE1kD1vbB(-1681582116 ^ -1680022456))
			{
				return ObtaRia.Main.CurrentTheme.Grid_FlagImage_Yellow;
			}
			if (flagLevel == bv.ajj.tE1kD1vbB(1190242219 ^ 1190096917))
			{
				return ObtaRia.Main.CurrentTheme.Grid_FlagImage_Orange;
			}
			if (flagLevel == bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2084323082))
			{
				return ObtaRia.Main.CurrentTheme.Grid_FlagImage_Red;
			}
			// A level matching none of the three values yields no icon.
			return null;
		}
		public string GetLoserCompanyFlagValue(string symbol)
		{
			if (!this.ApplicationProperties.LoserCompaniesFlag.CompanyFlag.ContainsKey(symbol))
			{
				return bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -8021903);
			}
			string[] flagParts = Strings.Split(ConversionUtils.ToString(this.ApplicationProperties.LoserCompaniesFlag.CompanyFlag[symbol]), bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675598892), -1, CompareMethod.Binary);
			string flagLevel = flagParts[1].ToLower();
			if (flagLevel == bv.ajj.tE1kD1vbB(849007752 ^ 847456028))
			{
				return bv.ajj.tE1kD1vbB(-2103011673 - -1531974587 ^ -571034934);
			}
			if (flagLevel == bv.ajj.tE1kD1vbB(~1263060976 ^ -1263931471))
			{
				return bv.ajj.tE1kD1vbB(-1173338027 + 2086338492 ^ 913012861);
			}
			if (flagLevel == bv.ajj.tE1kD1vbB(1826026672 ^ 1825055604))
			{
				return bv.ajj.tE1kD1vbB(1714229692 ^ 1714264200);
			}
			return bv.ajj.tE1kD1vbB(-850146419 ^ -850134037);
		}
		public string GetLoserCompanyFlagMessage(string symbol)
		{
			// The flag is read by indexer with no ContainsKey check, so an unknown symbol throws
			// KeyNotFoundException.
			string[] flagParts = Strings.Split(ConversionUtils.ToString(this.ApplicationProperties.LoserCompaniesFlag.CompanyFlag[symbol]), bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51543792), -1, CompareMethod.Binary);
			// The message is returned only when there are exactly three parts; two or four parts
			// give null.
			if (flagParts.Length != 3)
			{
				return null;
			}
			return flagParts[2];
		}
	}
}
