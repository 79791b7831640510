/*
 * Carries the editable fields of a published chart: text fields, category and tag lists, two
 * related urls and an access setting. It is a plain mutable holder with no validation.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.PublishChart
{
    public class UpdatePublishChartInfo
    {
        private string name;
        public string Name { get { return name; } set { name = value; } }

        private string title;
        public string Title { get { return title; } set { title = value; } }

        private string description;
        public string Description { get { return description; } set { description = value; } }

        /// <summary>
        /// The getter hands out the stored list reference itself, so callers that add to it change
        /// this object's state. The field is null until it is set.
        /// </summary>
        private List<string> categories;
        public List<string> Categories { get { return categories; } set { categories = value; } }

        private List<string> tags;
        public List<string> Tags { get { return tags; } set { tags = value; } }

        private string relatedIdeaURL;
        public string RelatedIdeaURL { get { return relatedIdeaURL; } set { relatedIdeaURL = value; } }

        private string youtubeVideoURL;
        public string YoutubeVideoURL { get { return youtubeVideoURL; } set { youtubeVideoURL = value; } }

        private AccessType accessType;
        public AccessType AccessType { get { return accessType; } set { accessType = value; } }
    }
}
