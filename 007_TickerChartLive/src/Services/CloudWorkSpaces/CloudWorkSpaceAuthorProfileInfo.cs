using System.Drawing;


namespace TickerChartLive.Services.CloudWorkSpaces
{
    /// <summary>
    /// Describes the profile of the author that published the workspace
    /// </summary>
    public class CloudWorkSpaceAuthorProfileInfo
    {
        #region Properties

        /// <summary>
        /// A plain data holder: every member may be null, and nothing here checks or fills it.
        /// </summary>
        private string identifier;

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public string Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }
        private string name;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string nickName;

        /// <summary>
        /// Gets or sets the nick name.
        /// </summary>
        /// <value>
        /// The nick name.
        /// </value>
        public string NickName
        {
            get { return nickName; }
            set { nickName = value; }
        }
        private string biography;

        /// <summary>
        /// Gets or sets the biography.
        /// </summary>
        /// <value>
        /// The biography.
        /// </value>
        public string Biography
        {
            get { return biography; }
            set { biography = value; }
        }
        private string email;

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>
        /// The email.
        /// </value>
        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        private string mobile;

        /// <summary>
        /// Gets or sets the mobile.
        /// </summary>
        /// <value>
        /// The mobile.
        /// </value>
        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }
        private string website;

        /// <summary>
        /// Gets or sets the website.
        /// </summary>
        /// <value>
        /// The website.
        /// </value>
        public string Website
        {
            get { return website; }
            set { website = value; }
        }
        private string twitter;

        /// <summary>
        /// Gets or sets the twitter.
        /// </summary>
        /// <value>
        /// The twitter.
        /// </value>
        public string Twitter
        {
            get { return twitter; }
            set { twitter = value; }
        }
        private string facebook;

        /// <summary>
        /// Gets or sets the facebook.
        /// </summary>
        /// <value>
        /// The facebook.
        /// </value>
        public string Facebook
        {
            get { return facebook; }
            set { facebook = value; }
        }
        private string youtube;

        /// <summary>
        /// Gets or sets the youtube.
        /// </summary>
        /// <value>
        /// The youtube.
        /// </value>
        public string Youtube
        {
            get { return youtube; }
            set { youtube = value; }
        }

        private string snapchat;

        /// <summary>
        /// Gets or sets the snapchat.
        /// </summary>
        /// <value>
        /// The snapchat.
        /// </value>
        public string Snapchat
        {
            get { return snapchat; }
            set { snapchat = value; }
        }


        /// <summary>
        /// The URL and the loaded image are set separately, so nothing keeps AvatarImage in step
        /// with AvatarUrl.
        /// </summary>
        private string avatarUrl;
        /// <summary>
        /// Gets or sets the avatar URL.
        /// </summary>
        /// <value>
        /// The avatar URL.
        /// </value>
        public string AvatarUrl
        {
            get { return avatarUrl; }
            set { avatarUrl = value; }
        }

        /// <summary>
        /// Holds the image object itself, not a copy; whoever sets it owns and disposes it, since
        /// this class never does.
        /// </summary>
        private Image avatarImage;

        /// <summary>
        /// Gets or sets the avatar image.
        /// </summary>
        /// <value>
        /// The avatar image.
        /// </value>
        public Image AvatarImage
        {
            get { return avatarImage; }
            set { avatarImage = value; }
        }
        #endregion

        #region CTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudWorkSpaceAuthorProfileInfo" /> class.
        /// </summary>
        public CloudWorkSpaceAuthorProfileInfo()
        {
        }

        #endregion
    }
}
