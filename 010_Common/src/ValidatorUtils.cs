using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;

namespace Common
{
	public class ValidatorUtils
	{
		private static readonly Regex REGEX_VALID_MOBILE_NUMBER_WITH_COUNTRY_CODE = new Regex("^(\\+\\d{1,3}[- ]?)?(\\d{10})$",
			RegexOptions.IgnorePatternWhitespace);

		private static readonly Regex REGEX_VALID_MOBILE_NUMBER_WITH_COUNTRY_CODE_2 = new Regex("^(00\\d{1,3}[- ]?)?(\\d{10})$",
			RegexOptions.IgnorePatternWhitespace);

		private static readonly Regex REGEX_VALID_MOBILE_NUMBER = new Regex("^(05[0-9])[- ]?(\\d{3})[- ]?(\\d{4})$",
			RegexOptions.IgnorePatternWhitespace);

		private static readonly Regex REGEX_VALID_PASSWORD = new Regex(@"^(?=.*?[a-zA-Z])(?=.*?[0-9])(?=.*?[\@\$\!\%\*\#\?\&\^ ]).+$");

		private static readonly double MIN_OLE_DATE = new DateTime(1970, 1, 2).ToOADate();

		/// <summary>
		/// Numbers starting with "+" are checked against the plus-prefixed pattern and all others
		/// against the "00"-prefixed one; both accept a bare 10-digit number with no prefix, and
		/// "+972-0501234567" matches the first.
		/// </summary>
		public static bool IsValidMobileNumberWithCountryCode(string mobileNumberWithCountryCode)
		{
			try
			{
				if (string.IsNullOrEmpty(mobileNumberWithCountryCode))
				{
					return false;
				}

				string mobileNumber = mobileNumberWithCountryCode;

				if (mobileNumber.StartsWith("+"))
				{
					return REGEX_VALID_MOBILE_NUMBER_WITH_COUNTRY_CODE.IsMatch(mobileNumber);
				}

				return REGEX_VALID_MOBILE_NUMBER_WITH_COUNTRY_CODE_2.IsMatch(mobileNumber);
			}
			catch (Exception ex)
			{
				ServerLogger.ServerLogger.Instance.LogError(ex);
			}

			return false;
		}

		/// <summary>
		/// Accepts "05" plus one digit, then 3 and 4 digits, each group optionally separated by a
		/// dash or space, such as "050-123-4567".
		/// </summary>
		public static bool IsValidMobileNumber(string mobileNumber)
		{
			try
			{
				if (string.IsNullOrEmpty(mobileNumber))
				{
					return false;
				}

				return REGEX_VALID_MOBILE_NUMBER.IsMatch(mobileNumber);
			}
			catch (Exception ex)
			{
				ServerLogger.ServerLogger.Instance.LogError(ex);
			}

			return false;
		}

		/// <summary>
		/// Requires at least one letter, one digit and one listed symbol or space; a null password
		/// throws inside IsMatch, which is logged and yields false.
		/// </summary>
		public static bool IsValidPassword(string password)
		{
			try
			{
				return REGEX_VALID_PASSWORD.IsMatch(password);
			}
			catch (Exception ex)
			{
				ServerLogger.ServerLogger.Instance.LogError(ex);
			}

			return false;
		}

		public static bool IsValidEmail(string email)
		{
			try
			{
				if (string.IsNullOrEmpty(email))
				{
					return false;
				}

				string strRegex = @"^(([^<>()[\]\\.,;:\s@\""]+" + @"(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@" + @"((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\." + @"[a-zA-Z]{2,}"
					+ @")))$";

				// The pattern is rebuilt on every call, unlike the static patterns above.
				Regex rgr = new Regex(strRegex, RegexOptions.IgnorePatternWhitespace);

				return rgr.IsMatch(email);
			}
			catch (Exception ex)
			{
				ServerLogger.ServerLogger.Instance.LogError(ex);
			}

			return false;
		}

		/// <summary>
		/// Both values are OLE Automation dates in days; a server date before 1970-01-02 means no
		/// usable reference, so any oleDate is accepted.
		/// </summary>
		public static bool IsValidOleDate(double serverDate, double oleDate)
		{
			if (serverDate < MIN_OLE_DATE)
			{
				return true;
			}

			// In quant mode only the lower bound applies; otherwise oleDate may be at most one day
			// past serverDate, so serverDate 45000.0 with oleDate 45001.5 is rejected.
			if (GlobalFlags.IsQuant)
			{
				if (oleDate < MIN_OLE_DATE)
				{
					return false;
				}
			}
			else
			{
				if ((oleDate > serverDate + 1) || (oleDate < MIN_OLE_DATE))
				{
					return false;
				}
			}

			return true;
		}

		public static bool IsValidJSON(string jsonString)
		{
			try
			{
				if (string.IsNullOrEmpty(jsonString))
				{
					return false;
				}

				JToken.Parse(jsonString);
				return true;
			}
			catch (Exception ex)
			{
				ServerLogger.ServerLogger.Instance.LogError(ex);
			}

			return false;
		}

		/// <summary>
		/// Parse failures are swallowed without logging, unlike IsValidJSON.
		/// </summary>
		public static bool IsValidXml(string stringXml)
		{
			try
			{
				if (string.IsNullOrEmpty(stringXml))
				{
					return false;
				}

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(stringXml);
				return true;
			}
			catch
			{
			}

			return false;
		}


		/// <summary>
		/// Returns true if any connected screen's bounds contain the point.
		/// </summary>
		public static bool IsPointVisibleOnAllScreens(Point pnt)
		{
			foreach (Screen screen in Screen.AllScreens)
			{
				if (screen.Bounds.Contains(pnt))
				{
					return true;
				}
			}

			return false;
		}

		public static bool IsIPv4(string value)
		{
			string[] octets = value.Split('.');
			if (octets.Length != 4)
			{
				return false;
			}

			foreach (string tempInput in octets)
			{
				int tempValue;
				// The length comparison rejects octets whose text differs from the parsed number's
				// string form, such as "01" or "+1".
				if (!int.TryParse(tempInput, out tempValue)
				    || !ConversionUtils.ToString(tempValue).Length.Equals(tempInput.Length)
				    || tempValue < 0 || tempValue > 255)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Throws a plain Exception with the message prefixed by "Server B -&gt; " when the check
		/// fails.
		/// </summary>
		public static void TcAssert(bool check)
		{
			TcAssert(check, string.Empty);
		}

		public static void TcAssert(bool check, string message)
		{
			if (!check)
			{
				throw new Exception("Server B -> " + message);
			}
		}
	}
}
