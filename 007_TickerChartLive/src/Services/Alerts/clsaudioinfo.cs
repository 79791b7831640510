/*
 * Pairs an audio name with a stream. ToString returns the name, so anything that shows the object
 * as text shows the name, and the stream is only held by reference.
 */
using System.IO;

namespace TickerChartLive.Services.Alerts
{
    public class clsAudioInfo
    {
        private string audioName;
        private Stream audioFile;

        public string AudioName
        {
            get { return audioName; }
            set { audioName = value; }
        }

        public Stream AudioFile
        {
            get { return audioFile; }
            set { audioFile = value; }
        }

        public clsAudioInfo(string audioName, Stream audioFile)
        {
            this.AudioName = audioName;
            this.AudioFile = audioFile;
        }

        public override string ToString()
        {
            return AudioName;
        }
    }
}
