/*
 * Bundles an upload's progress value, its upload speed and the Video being uploaded into one
 * object. The constructor sets all three through the properties, whose setters store values as
 * given.
 */
using TickerChartLive.Services.DisableConfuserRenaming;

namespace TickerChartLive.Recorder.Uploader
{
    public class UploadTaskProgressEventArgs
    {
        private double _progress;
        private long _uploadSpeed;
        private Video _task;
        /// <summary>
        /// Stored without checks; the code fixes no range or unit for this value.
        /// </summary>
        public double Progress
        {
            get
            {
                return _progress;
            }
            set
            {
                _progress = value;
            }
        }

        public long UploadSpeed
        {
            get
            {
                return _uploadSpeed;
            }
            set
            {
                _uploadSpeed = value;
            }
        }

        public Video Video
        {
            get { return _task; }
            set { _task = value; }
        }

        public UploadTaskProgressEventArgs(double progress, Video task, long uploadSpeed)
        {
            Progress = progress;
            UploadSpeed = uploadSpeed;
            Video = task;
        }
    }
}
