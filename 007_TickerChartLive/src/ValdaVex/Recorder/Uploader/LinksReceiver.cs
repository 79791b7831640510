using System;
using System.Collections.Generic;
using System.Threading;
using Common;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders;
using TickerChartLive.Services.DisableConfuserRenaming;

namespace TickerChartLive.Recorder.Uploader
{
    /// <summary>
    /// Called with the video (if the request was for a local one), the server's entry, its link and
    /// the tag passed with the request.
    /// </summary>
    public delegate void LinkAccuredEventHandler(Video video, JToken data, string link, object tag);

    /// <summary>
    /// Singleton that asks the server, on one background thread, for the YouTube link of each
    /// uploaded video it is handed; a video whose link is not ready yet is asked again after a
    /// pause, until Die clears the requests.
    /// </summary>
    public class LinksReceiver
    {
        private const int MillisecondsBetweenRounds = 10000;

        private class LinkRequest
        {
            public Video Video;
            public JToken Data;
            public LinkAccuredEventHandler Callback;
            public object Tag;
        }

        private static LinksReceiver _Instance;
        private static readonly object instanceLock = new object();

        private readonly List<LinkRequest> requests = new List<LinkRequest>();
        private Thread worker;

        public static LinksReceiver Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (_Instance == null)
                        _Instance = new LinksReceiver();
                    return _Instance;
                }
            }
        }

        public void AccureLink(Video video, LinkAccuredEventHandler callback, JToken data, object tag)
        {
            lock (requests)
            {
                requests.Add(new LinkRequest { Video = video, Data = data, Callback = callback, Tag = tag });
                if (worker == null)
                {
                    worker = new Thread(ReceiveLinks);
                    worker.IsBackground = true;
                    worker.Start();
                }
            }
        }

        /// <summary>
        /// Drops every pending request; the thread ends after its current round.
        /// </summary>
        public void Die()
        {
            lock (requests)
            {
                requests.Clear();
            }
        }

        private void ReceiveLinks()
        {
            while (true)
            {
                List<LinkRequest> round;
                lock (requests)
                {
                    if (requests.Count == 0)
                    {
                        worker = null;
                        return;
                    }
                    round = new List<LinkRequest>(requests);
                }

                foreach (LinkRequest request in round)
                {
                    // A local video is found by its creation day; a server entry by its own date.
                    string date = request.Video != null
                        ? ConversionUtils.ToString(request.Video.CreationDate, "yyyy-MM-dd")
                        : ConversionUtils.ToString(request.Data["vid_created_at"]);
                    JToken entry = TcDataLoader.GetYoutubeLink(date);
                    if (entry == null)
                        continue;
                    lock (requests)
                    {
                        if (!requests.Remove(request))
                            continue;
                    }
                    request.Callback(request.Video, entry, ConversionUtils.ToString(entry["link"]), request.Tag);
                }

                Thread.Sleep(MillisecondsBetweenRounds);
            }
        }
    }
}
