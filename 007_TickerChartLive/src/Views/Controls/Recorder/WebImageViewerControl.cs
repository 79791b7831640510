/*
 * Shows either the middle frame of a local video file or a picture downloaded from a URL, with a
 * loading panel laid over the control while a download runs. A non-empty Path takes precedence
 * over Url. Downloads run on a new thread, and results are handed back to the control's thread
 * through the invoker. A result is dropped if Url has changed since its download began.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using Common;
using static ObtaRia.Main;
using TickerChartMedia.Video;

namespace TickerChartLive.Views.Controls.Recorder
{
    public class WebImageViewerControl: PictureBox
    {

        public event PaintEventHandler PostPaint;
        public CustomLoadingPanel LoadingPanel;

        private UiInvokerUtils uiInvoker;
        private bool _waitForUrlCreation;
        private string m_path;
        private string m_url;
        private bool _disposeMode;
        /// <summary>
        /// When true, LoadUrl retries failed downloads every 100 ms for about two seconds; when
        /// false it makes one attempt.
        /// </summary>
        public bool WaitForUrlCreation { get => _waitForUrlCreation; set => _waitForUrlCreation = value; }

        public string Path
        {
            get => m_path; set
            {
                m_path = value;
                loadPath();
            }
        }

        public string Url
        {
            get => m_url;
            set
            {
                // Assigning the current URL again starts no reload.
                if (string.Equals(m_url, value)) return;
                m_url = value; 
                if(string.IsNullOrEmpty(value) && string.IsNullOrEmpty(m_path))
                {
                    Image = null;
                    return;
                }
                // The URL is stored but not loaded while a Path is set; loadPath starts the
                // download once Path is cleared.
                if (!string.IsNullOrEmpty(m_path)) return;
                if (_disposeMode) return;
                Image = null;
                Refresh();
                LoadingPanel.ShowLoadingImage();
                new Thread(LoadUrl).Start();

            }
        }

        public WebImageViewerControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            LoadingPanel = new CustomLoadingPanel();
            LoadingPanel.Dock = DockStyle.Fill;
            Controls.Add(LoadingPanel);
            WaitForUrlCreation = false;
            uiInvoker = new UiInvokerUtils(this, false);
        }

        private void loadPath()
        {
            if(string.IsNullOrEmpty(m_path))
            {
                Image = null;
                if (!string.IsNullOrEmpty(m_url) && !_disposeMode)
                {
                    new Thread(LoadUrl).Start();
                }
                return;
            }
            var file = new VideoFileReader();
            file.Open(m_path);
            // Integer division picks the middle frame, e.g. 300 or 301 frames both seek to frame
            // 150.
            var targetFrame = file.FramesCount / 2;
            file.Seek(targetFrame);
            var frame = file.ReadVideoFrame();
            file.Close();
                        
            // The frame is assigned through the invoker so Image is set on the control's thread.
            uiInvoker.ExecuteTask(new MethodInvoker(() =>
            {
                Image = frame;
            }));
        }

        private void LoadUrl()
        {
            uiInvoker.ExecuteTask(new MethodInvoker(() =>
             {
                 LoadingPanel.ShowLoadingImage();
             }));
            // Snapshot of the URL, compared again before applying the result to detect a newer
            // assignment.
            string url = m_url;
            WebClient c = new WebClient();
            byte[] img = null;
            long tickCount = Environment.TickCount;
            do
            {
                try
                {
                    img = c.DownloadData(url);
                    break;
                }
                catch
                {
                    // Retries stop once more than 2000 ms have passed since the first attempt,
                    // leaving img null.
                    if (Math.Abs(tickCount - Environment.TickCount) > 2000) break;
                    Thread.Sleep(100);
                }
            } while (WaitForUrlCreation);

            if (img != null && img.Length > 0)
            {
                // The stream stays open until the posted call has copied the decoded picture, and
                // is closed there.
                MemoryStream stream = new MemoryStream(img);
                uiInvoker.ExecuteTask(new MethodInvoker(() => {

                    // A download for a URL that has since been replaced is discarded, so it cannot
                    // overwrite a newer image.
                    if (string.Equals(url, m_url))
                    {
                        using (var loaded = Image.FromStream(stream))
                        {
                            // Copying into a new Bitmap lets the decoded image be disposed here.
                            Image = new Bitmap(loaded);
                        }
                    }
                    stream.Close();

                    LoadingPanel.HideLoadingImage();
                }));
            }
            c.Dispose();

            // Runs whether or not the download succeeded, so the panel is also hidden after a
            // failure.
            uiInvoker.ExecuteTask(new MethodInvoker(() =>
            {
                LoadingPanel.HideLoadingImage();
            }));
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // While loading, nothing is drawn, including PostPaint handlers and the border.
            if (LoadingPanel.Visible) return;
            base.OnPaint(pe);
            if (PostPaint != null) PostPaint(this, pe);

            using (Pen border = new Pen(CurrentTheme.BorderColor))
            {
                // Subtracting 1 keeps the right and bottom edges of the border inside the control.
                pe.Graphics.DrawRectangle(border, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
            }
        }

    }
}
