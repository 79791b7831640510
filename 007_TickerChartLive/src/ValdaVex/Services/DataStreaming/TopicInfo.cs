/*
 * Splits a dotted topic string into mode, subject and abbreviation. These are the first three
 * parts returned by StringSearchUtil.GetTopicSplittedParts, and the constructor throws when that
 * helper returns null.
 */
using System;
using Common;

namespace TickerChartLive.Services.DataStreaming
{
    public class TopicInfo
    {
        public string FullTopic { get; private set; }
        public string TopicWithoutMode { get; private set; }
        public string Mode { get; private set; }
        public string Subject { get; private set; }
        public string Abrv { get; private set; }

        public TopicInfo(string topic)
        {
            FullTopic = topic;
            InitializeTopicParts();
        }

        private void InitializeTopicParts()
        {
            var parts = StringSearchUtil.GetTopicSplittedParts(FullTopic);
            if (parts == null)
                throw new Exception("Illegal FullTopic for request: " + FullTopic);

            Mode = parts[0];
            Subject = parts[1];
            Abrv = parts[2];

            // Drops everything up to and including the first dot, so "RT.ABC" gives "ABC". With no
            // dot, IndexOf returns -1 and the whole topic is kept.
            TopicWithoutMode = FullTopic.Substring(FullTopic.IndexOf(".") + 1);
        }
    }
}
