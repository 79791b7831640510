/*
 * Holds fixed English dialog texts in nested static classes, reached by their full path, such as
 * TextResources.Community.Informations.NO_VIDEOS_TO_SELECT_FROM. Each one is a const, so its value
 * is compiled into every caller, and a caller in another assembly keeps the old text until it is
 * rebuilt.
 */
namespace TickerChartLive.Services.TextTranslation
{
    /// <summary>
    /// The English texts of the community dialogs, by name.
    /// </summary>
    public static class TextResources
    {
        public static class Community
        {
            public static class Informations
            {
                /// <summary>
                /// The first four texts belong to one dialog. Each name is the prefix
                /// IDEA_PUBLISH_SUCCESS_MESSAGE_DIALOG followed by the control or role the text is
                /// for.
                /// </summary>
                public const string IDEA_PUBLISH_SUCCESS_MESSAGE_DIALOG_TITLE = "Idea Published";
                public const string IDEA_PUBLISH_SUCCESS_MESSAGE_DIALOG_LBLTITLE_TEXT = "Your idea has been published successfully";
                public const string IDEA_PUBLISH_SUCCESS_MESSAGE_DIALOG_LNKVIEWPUBLISHEDIDEA_TEXT = "View published idea";
                public const string IDEA_PUBLISH_SUCCESS_MESSAGE_DIALOG_CLOSE = "Close";
                /// <summary>
                /// Texts of the video picker: its title and its two buttons, then two messages
                /// saying it has nothing to offer.
                /// </summary>
                public const string SELECT_VIDEO_FROM_LIBRARY_TITLE = "Select Video From Library";
                public const string SELECT_VIDEO_FROM_LIBRARY_BTNSELECT_TEXT = "Select";
                public const string SELECT_VIDEO_FROM_LIBRARY_BTNCANCEL_TEXT = "Cancel";
                public const string USER_HAS_NO_YOUTUBE_LINK = "You have no YouTube link";
                public const string NO_VIDEOS_TO_SELECT_FROM = "No videos to select from";
            }
        }
    }
}
