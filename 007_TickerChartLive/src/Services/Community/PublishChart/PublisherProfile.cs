/*
 * Holds the public details of a chart publisher: identity and contact strings, social handles, a
 * profile image with its url, follow state and counters. It is a plain property bag in which every
 * property reads and writes its own backing field, with no validation and no links between fields.
 */
using System.Drawing;

namespace TickerChartLive.Services.Community.PublishChart
{
    public class PublisherProfile
    {
        private string identifier;
        public string Identifier { get { return identifier; } set { identifier = value; } }

        private string nickName;
        public string NickName { get { return nickName; } set { nickName = value; } }

        private string name;
        public string Name { get { return name; } set { name = value; } }

        private string experiences;
        public string Experiences { get { return experiences; } set { experiences = value; } }

        private string website;
        public string Website { get { return website; } set { website = value; } }

        private string email;
        public string Email { get { return email; } set { email = value; } }

        private string mobile;
        public string Mobile { get { return mobile; } set { mobile = value; } }

        private string twitter;
        public string Twitter { get { return twitter; } set { twitter = value; } }

        private string facebook;
        public string Facebook { get { return facebook; } set { facebook = value; } }

        private string youtube;
        public string Youtube { get { return youtube; } set { youtube = value; } }


        private string snapChat;
        public string SnapChat { get { return snapChat; } set { snapChat = value; } }


        private string profilePictureUrl;
        public string ProfilePictureUrl { get { return profilePictureUrl; } set { profilePictureUrl = value; } }

        /// <summary>
        /// Holds a System.Drawing.Image object, which is disposable. The class never disposes it,
        /// so whoever sets or replaces the picture owns its lifetime.
        /// </summary>
        private Image profilePicture;
        public Image ProfilePicture { get { return profilePicture; } set { profilePicture = value; } }

        private bool following;
        public bool Following { get { return following; } set { following = value; } }

        /// <summary>
        /// The counters are plain ints with no range checks, so negative or stale values are stored
        /// as given.
        /// </summary>
        private int numberOfFollowers;
        public int NumberOfFollowers { get { return numberOfFollowers; } set { numberOfFollowers = value; } }

        private int numberOfIdeas;
        public int NumberOfIdeas { get { return numberOfIdeas; } set { numberOfIdeas = value; } }

        private int reputationPoints;
        public int ReputationPoints { get { return reputationPoints; } set { reputationPoints = value; } }
    }
}
