/*
 * Keeps a queue of recorded video files, saved as XML in Queue.ld under the user's local app data,
 * and sends them one at a time to a server on a background thread through TcDataLoader. UploadFile
 * adds a task and rewrites the queue file, and StartUploader starts the StartCycling thread only
 * when some task is not canceled and not yet uploaded, published or verified. Each pass of that
 * loop applies pending deletions, saves the queue when fHasChanges is set, and then works on the
 * head of the queue. For that task it asks the server for a resume offset, sends the file in
 * packets (DoUpload), compares MD5 hashes (VerifyUpload) and publishes, moving tasks within the
 * queue and raising events along the way. Other threads reach the loop only through fHasChanges
 * and fVideosToDelete, which the loop consumes, and the single instance is reached through
 * Instance.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using System.Collections.Generic;
using Common.ServerLogger;
using TickerChartLive.Loaders;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.DisableConfuserRenaming;
using TickerChartLive_Properties;

namespace TickerChartLive.Recorder.Uploader
{
    public class VideosUploader
    {
        #region Delegates

        public delegate bool DelegateUpdateVideo(string vId, string yId, string title, string description, string listing);

        #endregion

        #region Video entry keys

        // Keys of a video entry of the library list (as in the other "vid_" keys it reads).
        public const string ID = "vid_server_id";
        public const string MD5 = "vid_md5";
        public const string TITLE = "vid_title";
        public const string DESCRIPTION = "description";
        public const string IS_PUBLIC = "vid_is_public";
        public const string STARRED = "vid_starred";

        #endregion

        #region Singletone properties

        /// <summary>
        /// Created on first use of Instance; the constructor is private, so every caller shares
        /// this object and its queue.
        /// </summary>
        private static VideosUploader _Instance;       
        #endregion

        #region Events

        // we must test this event for null before using
        public event UploadRetryEventHandler UploadRetry;

        // we must test this event for null before using
        public event UploadErrorEventHandler UploadError;

        // we must test this event for null before using
        public event UploadTaskProgressChangedEventHandler UploadTaskProgressChanged;

        // we must test this event for null before using
        public event TaskStateChangedEventHandler TaskStarted;

        // we must test this event for null before using
        public event TaskStateChangedEventHandler TaskUploaded;

        // we must test this event for null before using
        public event TaskStateChangedEventHandler TaskFinished;

        // we must test this event for null before using
        public event TaskStateChangedEventHandler TaskCanceled;

        // we must test this event for null before using
        public event TaskStateChangedEventHandler TaskAdded;
	
        #endregion

        #region Private properties

        /// <summary>
        /// Once a task's TotalTries reaches this count after a failed verify or publish, its Upload
        /// flag is cleared and UploadRetry is raised, so the loop stops picking it.
        /// </summary>
        public const int TOTAL_ALLOWED_RETRIES = 5;

        /// <summary>
        /// Queue order matters: StartCycling always works on the element at index 0, and the whole
        /// collection is what gets serialized to the queue file.
        /// </summary>
        private VideosCollection fVideos;
        
        /// <summary>
        /// fCycling is set to true before the thread starts and back to false only when an
        /// exception ends the loop, so StartUploader will not start a second thread while this one
        /// runs.
        /// </summary>
        private Thread fCycler;
        private bool fCycling;
        
        /// <summary>
        /// Dirty flag: setting it makes the loop rewrite the queue file on its next pass and then
        /// clear the flag.
        /// </summary>
        private bool fHasChanges;

        /// <summary>
        /// Filled by QueueForDeletion and by the loop for canceled or missing files;
        /// ProccessDeletions drains it.
        /// </summary>
        private List<Video> fVideosToDelete;

        /// <summary>
        /// Kilobytes per second measured on the last packet that DoUpload sent.
        /// </summary>
        private long fUploadSpeed;

        /// <summary>
        /// Replaced on each pass of the loop, with the previous client disposed first.
        /// </summary>
        private WebClient currentWebClient;
        #endregion

        #region Public static properties

        /// <summary>
        /// Joins the local app data path and "Queue.ld" with the platform separator;
        /// LoadPendingTasks reads this file and UpdatePendingList replaces it.
        /// </summary>
        private string xmlFilePath
        {
            get
            {
                string userPath = Common.FilesPaths.UserLocalAppDataPath;
                string dirSep = System.IO.Path.DirectorySeparatorChar.ToString();
                string fileToSave = userPath + dirSep + "Queue.ld";
                return fileToSave;
            }
        }

        #endregion

        #region Public static methods

        public static VideosUploader Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new VideosUploader();
                }
                return _Instance;
            }
        }

        #endregion

        #region Public properties

        public Video[] Videos
        {
            get { return fVideos.ToArray(); }
        }

        /// <summary>
        /// Maps the UploadSpeed setting to a fraction of the speed measured on the first packet,
        /// which DoUpload then uses as the byte limit; any other value falls back to the Medium
        /// factor of 0.5.
        /// </summary>
        public double UploadSpeedAjustementFactor {
            get {
                VideoUploadingSpeed speed = ApplicationStateService.Instance.ApplicationProperties.RecorderProperties.UploadSpeed;

                switch (speed) {
                    case VideoUploadingSpeed.Slow:
                        return 0.1;
                    case VideoUploadingSpeed.Medium:
                        return 0.5;
                    case VideoUploadingSpeed.Fast:
                        return 1;
                    default:
                        return 0.5;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The deletion list is created before loading, and if the queue file is missing or empty
        /// fVideos stays the new empty collection; otherwise it is replaced by the deserialized
        /// one.
        /// </summary>
        private VideosUploader()
        {
            fVideos = new VideosCollection();
            this.fVideosToDelete = new List<Video>();
            LoadPendingTasks();
        }

        #endregion

        #region Public methods

        public void UploadFile(Video task)
        {
            // With AutoUpload off the task is queued with Upload cleared, so the loop skips it
            // until the flag is set again.
            if (!ApplicationStateService.Instance.ApplicationProperties.RecorderProperties.AutoUpload)
            {
                task.Upload = false;
            }

            // New tasks go to the end of the queue, and the queue file is rewritten at once on the
            // caller's thread, not by the loop.
            fVideos.Add(task);

            this.UpdatePendingList();

            // Adding a task does not start the loop; StartUploader has to be called for that.
            if (this.TaskAdded != null)
            {
                this.TaskAdded(this, new TaskStateChangedEventArgs(task));
            }
        }

        public void StartUploader()
        {
            // On Mac the method returns at once, so no thread is started there.
            if (Common.GlobalFlags.IsMac) return; // no uploading on mac

            // dont start a new thread
            if (this.fCycling)
            {
                return;
            }

            // dont start if there's nothing to upload
            if (this.fVideos.Count == 0)
            {
                return;
            }

            // Scans every task without stopping early; one pending task (not canceled, not
            // uploaded, published or verified) is enough to start the loop.
            bool found = false;
            foreach (Video task in fVideos)
            {
                if (!task.Canceled && (!task.Uploaded && !task.Published && !task.Verified))
                {
                    found = true;
                }
            }

            // there are no new videos, so exit
            if (!found)
            {
                return;
            }

            this.fCycler = new Thread(new ThreadStart(this.StartCycling));

            // Set before Start so that a call coming right after this one already sees the thread
            // as running.
            this.fCycling = true;
            this.fCycler.Start();
        }        

        private void LoadPendingTasks()
        {
            if (!File.Exists(this.xmlFilePath))
            {
                return;
            }

            FileInfo f = new FileInfo(this.xmlFilePath);
            if (f.Length == 0)
            {
                return;
            }

            // The file is opened with FileShare.None, and an error from reading or deserializing
            // is not caught here, so it reaches the constructor and the first caller of Instance.
            using (FileStream stream = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read, FileShare.None))
            using (System.IO.StreamReader sReader = new System.IO.StreamReader(stream))
            {
                // ATTENTION!
                // Don't remove the next string:
                // VideosCollection. It is used for XmlSerializer to avoid any renaming! 
                // This is very important string. It used by Confuser.
                // It says: "Please don't rename this class, XmlSerializer uses it! "
                XmlSerializer serializer = new XmlSerializer(typeof(VideosCollection));
                fVideos = (VideosCollection)serializer.Deserialize(sReader);
            }
        }

        public void SignalUpdatePendingList()
        {
            // Only sets the flag; the file is written on the next pass of the loop, so nothing is
            // saved while the loop is not running.
            this.fHasChanges = true;
        }

        public void QueueForDeletion(List<Video> videos)
        {
            // Removal from the queue and deletion of the local files happen later, in
            // ProccessDeletions on the loop thread.
            this.fVideosToDelete.AddRange(videos);
        }

        #endregion

        #region Private methods

        private void UpdatePendingList()
        {
            // The old file is removed first, then the directory is created if needed, and the new
            // content is written only if it is non-empty and valid XML.
            if (File.Exists(this.xmlFilePath))
            {
                File.Delete(this.xmlFilePath);
            }

            FileInfo f = new FileInfo(this.xmlFilePath);
            if (!System.IO.Directory.Exists(f.DirectoryName))
            {
                Directory.CreateDirectory(f.DirectoryName);
            }

            string content = null;
         
            try 
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    System.IO.StreamWriter m_wSW = new StreamWriter(ms);
                    // DO NOT RENAME Class VideosCollection USED FOR XML SERIALIZATION!
                    XmlSerializer serializer = new XmlSerializer(typeof(VideosCollection));
                    serializer.Serialize(m_wSW, this.fVideos);

                    // Flushing the writer pushes its buffered XML into the memory stream, and
                    // rewinding to position 0 lets the reader return the whole text instead of an
                    // empty string.
                    m_wSW.Flush();
                    ms.Flush();

                    ms.Position = 0;
                    content = new StreamReader(ms).ReadToEnd();
                }
            } 
            catch (Exception e)
            { 
                // A serialization error is logged and leaves content null, so nothing is written.
                ServerLogger.Instance.LogError(e);
            }
            
            if (!String.IsNullOrEmpty(content) && Common.ValidatorUtils.IsValidXml(content))
            {
                Common.FileUtils.WriteAllTextAndBlockTillFinished(this.xmlFilePath, content);
            }
        }

         private void ProccessDeletions()
        {
            // Each task is removed from the queue and its local file deleted; errors from the file
            // deletion are ignored so the other tasks are still handled.
            foreach (Video task in fVideosToDelete)
            {
                fVideos.Remove(task);

                try
                {
                    if (File.Exists(task.Filename))
                    {
                        File.Delete(task.Filename);
                    }
                }
                catch (Exception)
                {
                }
            }
            // After the list is cleared the queue file is rewritten and the dirty flag reset, so
            // the removals are saved at once.
            fVideosToDelete.Clear();
            this.UpdatePendingList();
            this.fHasChanges = false;
        }

        private static string DateToString(DateTime dt)
        {
            // Fields are joined with underscores and a double underscore between date and time,
            // with no zero padding, so 9:05:03 gives the time part "9_5_3".
            return string.Format("{0}_{1}_{2}__{3}_{4}_{5}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
        }

        public string BuildFileName(Video task)
        {
            // Server-side name of the task's file: the logged-in user name and creation date plus
            // the local file's extension; the same name is passed to every server call for that
            // task.
            return String.Format("MrktScanHD_Video_{0}_{1}", 
                ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName, 
                DateToString(task.CreationDate)) + Path.GetExtension(task.Filename);
        }

        public static string BuildFileName(string username, DateTime creation_date, string fExtention)
        {
            // Same format as the instance overload, so passing the same user name, creation date
            // and extension (with its dot) gives the same server name.
            return String.Format("MrktScanHD_Video_{0}_{1}", username, DateToString(creation_date)) + fExtention;
        }

        public long UploadSpeed
        {
            get { return fUploadSpeed; }
            private set { fUploadSpeed = value; }
        }

        private void StartCycling() {
            // Shared idle delay for an empty queue, an open market, or when no queued task is
            // eligible.
            const int MillisecondsToCheckMarketOpenStatus = 2000;

            // The loop only ends through the catch at its bottom; every other path ends with
            // continue or falls through to the short sleep.
            while (true) {
                try {
                    // Deletions run first so that removed tasks are never picked as the head
                    // below.
                    if (fVideosToDelete.Count > 0) {
                        ProccessDeletions();
                    }

                    if (fHasChanges) {
                        this.UpdatePendingList();
                        this.fHasChanges = false;
                    }

                    if (fVideos.Count == 0) {
                        Thread.Sleep(MillisecondsToCheckMarketOpenStatus);
                        continue;
                    }

                    //While Markets are open the uploader waits.
                    if (!ApplicationStateService.Instance.ApplicationProperties.RecorderProperties.UploadDuringMarket &&
                        MarketsInfoService.Instance.IsMarketOpenAndDoStreamingData()) {
                        // The wait happens only when UploadDuringMarket is off and the market
                        // service reports an open, streaming market; the check repeats every 2
                        // seconds.
                        Thread.Sleep(MillisecondsToCheckMarketOpenStatus);
                        continue;
                    }

                    // Only the head of the queue is worked on; other tasks reach it through
                    // MoveToStart, MoveToEnd or removal of the tasks before them.
                    Video task = fVideos[0];
                    // A canceled task or one whose local file is gone is queued for deletion, and
                    // the next pass removes it before choosing a head again.
                    if (task.Canceled || !File.Exists(task.Filename)) {
                        fVideosToDelete.Add(task);
                        this.fHasChanges = true;
                        Thread.Sleep(200);
                        continue;
                    }

                    //If while uploading we are turned to "No Upload", move to the end
                    if (!task.Upload || task.Published) {
                        //Look for Newest Video not published and skip it
                        Video findNewVideo = null;
                        // Searches from index 1 for the first task that should upload and is
                        // neither uploaded nor published; findNewVideo is reset on each miss, so
                        // after the loop it is non-null only when the search stopped on a match.
                        for (int i = 1; i < fVideos.Count; i++) {
                            findNewVideo = fVideos[i];
                            if (!findNewVideo.Uploaded && !findNewVideo.Published && findNewVideo.Upload) {
                                break; //If we found a video it will be processed next
                            }
                            findNewVideo = null;
                        }

                        if (findNewVideo != null) {
                            // The chosen task moves to the front and the skipped head moves back
                            // one place, so the next pass works on the chosen one.
                            MoveToStart(findNewVideo);
                        }
                        else {
                            Thread.Sleep(MillisecondsToCheckMarketOpenStatus);
                        }
                        continue;
                    }

                    if (task.TotalTries > 0) {
                        // Back-off grows with failures: one earlier try waits 2 seconds, four wait
                        // 8 seconds.
                        Thread.Sleep(2000 * task.TotalTries);
                    }

                    string fileName = BuildFileName(task);

                    if (currentWebClient != null) {
                        currentWebClient.Dispose();
                    }
                    currentWebClient = new WebClient();
                    // The -1 limit means no speed limit is set yet; DoUpload sets it from the
                    // first packet of this pass.
                    ThrottledWebClient client = new ThrottledWebClient(currentWebClient, -1L);

                    long offset = 0;

                    try {
                        // The server answers with ASCII digits giving how many bytes it already
                        // holds, and the upload resumes from there; if that fails the loop waits
                        // 10 seconds and tries again without counting a try.
                        offset = Common.ConversionUtils.ToLong(Encoding.ASCII.GetString(TcDataLoader.InitiateVideo(
                            fileName, client)));
                    }
                    catch (Exception) {
                        Thread.Sleep(10000);
                        continue;
                    }

                    //Start uploading
                    if (!task.Uploaded) {
                        // A task already marked Uploaded skips straight to verifying or
                        // publishing, as happens after a failed publish.
                        if (!this.DoUpload(fileName, client, offset, task)) {
                            if (task.Canceled) {
                                // A cancel during the upload ends the task here instead of
                                // reporting an upload error.
                                fVideosToDelete.Add(task);
                                this.fHasChanges = true;
                                Thread.Sleep(200);
                                continue;
                            }

                            //Something is wrong, Nobody want to accept the files
                            Thread.Sleep(10000);

                            // An upload failure does not raise TotalTries, so the task stays at
                            // the head and is tried again after the 10-second wait.
                            if (this.UploadError != null) {
                                this.UploadError(this, UploadErrorType.Upload);
                            }
                            continue;
                        }

                        task.Uploaded = true;
                        this.fHasChanges = true;

                        //SUCCESS UPLOADED
                        if (this.TaskUploaded != null) {
                            this.TaskUploaded(this, new TaskStateChangedEventArgs(task));
                        }
                    }
                    
                    if (!task.Verified && !task.Canceled) {
                        // must test if videos are exactly the same as the uploaded.
                        if (VerifyUpload(fileName, client, task.Filename) && task.Uploaded) {
                            // Verified is set only when the server hash matches and the task is
                            // marked Uploaded.
                            task.Verified = true;
                            this.fHasChanges = true;
                        }
                        else {
                            //NOT VERIFIED for some reason
                            try {
                                // A failed check counts as a try, resets progress and the state
                                // flags, and moves the task to the back; the finally block removes
                                // the server's copy even if an event handler throws.
                                task.TotalTries += 1;
                                if (task.TotalTries >= TOTAL_ALLOWED_RETRIES) {
                                    task.Upload = false;
                                    this.SignalUploadRetry(task);
                                }

                                task.Progress = 0;

                                MoveToEnd(task);

                                if (this.UploadError != null) {
                                    this.UploadError(this, UploadErrorType.Verify);
                                }
                                task.Verified = false;
                                task.Uploaded = false;
                                task.Published = false;
                            }
                            finally {
                                //If not verified delete the video from the server.
                                TcDataLoader.DeleteVideo(fileName);
                            }

                            // The reset flags are saved on the next pass, and the task starts
                            // again from the server's offset when it reaches the head.
                            this.fHasChanges = true;
                            continue;
                        }
                    }

                    // Checked again because the task may have been canceled during the
                    // verification.
                    if (task.Canceled) {
                        fVideosToDelete.Add(task);
                        Thread.Sleep(200);
                        this.fHasChanges = true;
                        continue;
                    }

                    bool result = TcDataLoader.PublishUpdate(fileName, task);
                    // Publishing counts only when the server accepts it and the upload was
                    // verified; a published task stays in the queue and is passed over by the
                    // search above.
                    if (result && task.Verified) {
                        //SUCCESS PUBLISHED!        
                        task.Published = true;
                        this.fHasChanges = true;

                        if (this.TaskFinished != null) {
                            this.TaskFinished(this, new TaskStateChangedEventArgs(task));
                        }
                    }
                    else {
                        // Below the limit the task stays at the head, and since it is still
                        // uploaded and verified, the next pass goes straight to publishing after
                        // the back-off.
                        task.TotalTries += 1;
                        if (task.TotalTries >= TOTAL_ALLOWED_RETRIES) {
                            task.Upload = false;
                            MoveToEnd(task);
                            this.SignalUploadRetry(task);
                        }

                        if (this.UploadError != null) {
                            this.UploadError(this, UploadErrorType.Publish);
                        }
                    }

                    Thread.Sleep(200);
                }
                catch (Exception ex) {
                    // Any exception that escapes a pass is logged and ends the thread; clearing
                    // fCycling lets StartUploader start a new one.
                    ServerLogger.Instance.LogError(ex);
                    this.fCycling = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Sends the task's file from offset to its end in packets of at most 10 MB (the limit the
        /// server is told), each with its size and MD5, reporting the progress and the speed after
        /// each packet. The speed of the first (unlimited) packet, times UploadSpeedAjustementFactor,
        /// limits the packets after it. False when the task is canceled or a packet fails.
        /// </summary>
        private bool DoUpload(string fileName, ThrottledWebClient client, long offset, Video task)
        {
            // 10 * 1024 * 1024 = 10485760 bytes per packet.
            const int PacketSize = 10 * 1024 * 1024;
            try
            {
                using (FileStream stream = File.OpenRead(task.Filename))
                {
                    long length = stream.Length;
                    // Skips the bytes the server reported as already received.
                    stream.Seek(offset, SeekOrigin.Begin);
                    byte[] buffer = new byte[PacketSize];

                    while (offset < length)
                    {
                        if (task.Canceled)
                            return false;

                        // The count is at most PacketSize, so the cast to int cannot overflow; the
                        // last packet of a 25 MB file from offset 20 MB reads 5 MB.
                        int read = stream.Read(buffer, 0, (int)Math.Min(PacketSize, length - offset));
                        // A read of zero bytes before reaching the length ends the upload as
                        // failed.
                        if (read <= 0)
                            return false;
                        // A copy sized to the bytes read, so the hash and the upload cover no
                        // stale bytes left in the buffer.
                        byte[] packet = new byte[read];
                        Array.Copy(buffer, packet, read);

                        int start = Environment.TickCount;
                        TcDataLoader.UploadVideo(fileName, Common.ConversionUtils.ToString(read), Common.CryptographyUtils.ComputeMD5(packet), packet, client);
                        // At least 1 ms, so the speed division below never divides by zero.
                        long elapsed = Math.Max(1, Environment.TickCount - start);

                        offset += read;
                        // Example: 10485760 bytes in 4000 ms gives 2621440 bytes per second,
                        // UploadSpeed 2560 KB/s, and with Medium a limit of 1310720 bytes per
                        // second.
                        long bytesPerSecond = read * 1000L / elapsed;
                        this.UploadSpeed = bytesPerSecond / 1024;
                        // Only the first packet sent through this client sets the limit, since
                        // each pass of the loop starts a new client at -1.
                        if (client.MaximumBytesPerSecond <= 0)
                            client.MaximumBytesPerSecond = (long)(bytesPerSecond * this.UploadSpeedAjustementFactor);

                        // Percent of the whole file, counting bytes sent in earlier passes: 5 MB
                        // of 20 MB gives 25.
                        task.Progress = offset * 100.0 / length;
                        this.fHasChanges = true;
                        if (this.UploadTaskProgressChanged != null)
                        {
                            this.UploadTaskProgressChanged(this, new UploadTaskProgressEventArgs(task.Progress, task, this.UploadSpeed));
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                return false;
            }
        }

        private static bool VerifyUpload(string fileName, ThrottledWebClient client, string localFileName)
        {
            try
            {
                System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

                // Hashes the whole local file, not a packet, so the server's copy is compared as a
                // whole.
                Stream fs = File.OpenRead(localFileName);

                byte[] hashBytes = md5.ComputeHash(fs);

                fs.Close();

                StringBuilder hex = new StringBuilder(hashBytes.Length * 2);

                // Each byte becomes two lower-case hex digits, so a 16-byte MD5 gives a
                // 32-character string.
                for (int i = 0; i <= hashBytes.Length - 1; i++)
                    hex.Append(Common.ConversionUtils.ToString(hashBytes[i], "x2"));

                string md5S = hex.ToString();
                // The server reports 1 when its copy matches; any other answer, or any exception
                // below, counts as a failed check.
                return TcDataLoader.VerifyUpload(fileName, md5S, client) == 1;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string GetBytesRepresentString(long bytes)
        {
            // Traced with the thresholds: 512 gives "kb/s", 5000 gives "mb/s", 2000000 gives
            // "gb/s", and anything from 1073741824 up gives "tb/s".
            if (bytes < 1024L) //1024 = 1024 bytes = 1kb
            {
                return "kb/s";
            }
            else if (bytes < 1048576L) //1048576 = 1024 kb = 1 mb
            {
                return "mb/s";
            }
            else if (bytes < 1073741824L) //1024*1048576 = 1073741824 = 1 gb
            {
                return "gb/s";
            }

            return "tb/s";
        }

        public static string FormatBytesCount(long bytes)
        {
            if (bytes < 1024L) //1024 = 1024 bytes = 1kb
            {
                // Traced: 512 gives "512kb"; 5000 / 1024 truncates to 4, giving "4mb"; 3000000 /
                // 1048576 truncates to 2, giving "2gb".
                return bytes.ToString() + "kb";
            }
            if (bytes < 1048576L) //1048576 = 1024 kb = 1 mb
            {
                long kb = bytes / 1024;
                return kb.ToString() + "mb";
            }
            if (bytes < 1073741824L) //1024*1048576 = 1073741824 = 1 gb
            {
                long mb = bytes / 1048576;
                return mb.ToString() + "gb";
            }

            long gb = bytes / 1073741824;
            return gb.ToString() + "tb";
        }

        private void SignalUploadRetry(Video task)
        {
            // Raised when a task reaches TOTAL_ALLOWED_RETRIES, with the task as the argument.
            if (this.UploadRetry != null)
            {
                this.UploadRetry(this, task);
            }
        }

        private void MoveToStart(Video task)
        {
            // Removing before inserting keeps one copy of the task; at index 0 it becomes the next
            // head the loop works on.
            fVideos.Remove(task);
            fVideos.Insert(0, task);
        }

        private void MoveToEnd(Video task)
        {
            // Removing before adding keeps one copy; the task goes behind every other queued task.
            fVideos.Remove(task);
            fVideos.Add(task);
        }
        #endregion
    }
}
