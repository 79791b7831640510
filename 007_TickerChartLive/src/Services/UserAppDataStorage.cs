using TickerChartLive.Services.ApplicationProperties;

namespace TickerChartLive.Services
{
    /// <summary>
    /// The data of the signed-in user that the community links are built from.
    /// </summary>
    public class UserAppDataStorage
    {
        private static readonly UserAppDataStorage _instance = new UserAppDataStorage();

        public static UserAppDataStorage Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The user name of the current login, as the login settings keep it.
        /// </summary>
        public string Username
        {
            get { return ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName; }
        }
    }
}
