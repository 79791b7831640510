/*
 * Shows recorded videos in a tree and the details of the selected one. The tree merges JSON
 * entries returned by the server with local recordings held by the shared uploader, sorted by
 * creation time. Loading starts on a background delegate once the dialog is shown. TreeItemClicked
 * fills the header, preview and link box for the clicked node, and UpdateStatus decides which
 * upload and link controls in the links group are visible. Uploader events, subscribed in OnLoad
 * and removed in OnClosing, repaint the tree and refresh the status. Link lookups call back into
 * AccureYoutubeLinks, which replaces a node's local video with its server JSON; handlers reach
 * each node's child controls (status dot, progress ring, upload button, remove button) by index.
 */
namespace TickerChartLive.Views.Dialogs.Recorder
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Common;
    using Common.Animation;
    using Common.ServerLogger;
    using Newtonsoft.Json.Linq;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.ChartDrawingProperty;
    using FenvoVo.CustomControls.CustomButton;
    using FenvoVo.CustomControls.TreeView;
    using TickerChartLive.Loaders;
    using TickerChartLive.Properties;
    using TickerChartLive.Recorder.Uploader;
    using TickerChartLive.Services.Recorder;
    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Services.ApplicationsSharedMethods;
    using TickerChartLive.Services.DisableConfuserRenaming;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Views.Controls.Recorder;
    using TickerChartLive.Services.Markets;
    using TickerChartLive.Views.Dialogs.ApplicationSettings;

    public partial class ViewLibraryDialog : CustomDialogBox, IAnimatedControl
    {
        /// <summary>
        /// Built once in the constructor from theme colors and used by CntStatusOnPaint for the
        /// status dots. The names differ from the colors they hold: the background brush holds the
        /// uploading color and the pending brush holds the fail color.
        /// </summary>
        private readonly Brush RECORDING_BACKGROUND_BRUSH;
        private readonly Brush RECORDING_UPLOADED_SERVER_BRUSH;
        private readonly Brush RECORDING_UPLOADED_YOUTUBE_BRUSH;
        private readonly Brush RECORDING_PENDING_UPLOAD_BRUSH;

        /// <summary>
        /// Video to preselect once the list has loaded. LoadVideosList compares it with
        /// object.Equals against each listed local video, so a null value matches none.
        /// </summary>
        private Video _FocusedVideo;
        /// <summary>
        /// Both invokers marshal work to this dialog. The read invoker carries most UI updates; the
        /// write invoker is used only when AccureYoutubeLinks receives a non-empty link.
        /// </summary>
        private UiInvokerUtils invokerUtilsForRead;
        private UiInvokerUtils invokerUtilsForWrite;
        internal CustomTreeView cntrVideos;
        internal WebImageViewerControl cntrImage;
        internal CustomLabel lblTitle;
        internal CustomLabel lblDate;
        internal CustomLabel lblTotalSize;
        internal CustomTextArea txtDescription;
        internal CustomLabel lblLink;
        internal CustomTextBox txtLink;
        internal CustomLabel lblUploading;
        internal CustomProgressBar pgbUploading;
        internal CustomLabel lblUploadStatus;
        internal CustomButton btnOpenFolder;
        internal CustomButton btnCopyLink;
        internal CustomLabel lblDescription;
        internal CustomLinkLabel lblOpenYoutubeLink;
        internal CustomLinkLabel lblOpenServerLink;
        internal CustomLinkLabel lblClickToSeeDetails;
        internal CustomGroupBox grpHeader;
        internal CustomGroupBox grpLinks;
        internal CustomPanel pnlLeft;
        internal CustomButton btnDownload;

        /// <summary>
        /// PADDING_Vertical pads the status dot. PADDING_Horizontal pads the progress ring, sets
        /// the right margin of the details link and sets the x of the uploading label.
        /// </summary>
        private int PADDING_Horizontal = 10;
        private int PADDING_Vertical = 5;

        /// <summary>
        /// Holds the most recent flash started by the copy button; each click replaces it, and the
        /// Closing handler disposes whichever one is current.
        /// </summary>
        private FlashingColorAnimationObject analyzeAnimtion;

        /// <summary>
        /// Selected tree node, or null when nothing is selected. Most handlers return early on
        /// null, and ResetStatus sets it back to null.
        /// </summary>
        private CustomTreeNode _FocusedItem;
        private bool isListLoaded;

        /// <summary>
        /// The optional video becomes the preselection used after loading. The method group added
        /// to Closing resolves to the private two-argument handler, not the override. The override
        /// calls base.OnClosing, which raises Closing, so the animation is disposed before the
        /// uploader events are unsubscribed.
        /// </summary>
        public ViewLibraryDialog(Video focused = null)
        {
            RECORDING_BACKGROUND_BRUSH =
                new SolidBrush(ObtaRia.Main.CurrentTheme.RecorderVideoLibStatusUploadingColor);
            RECORDING_UPLOADED_SERVER_BRUSH =
                new SolidBrush(ObtaRia.Main.CurrentTheme.RecorderVideoLibStatusUploadedColor);
            RECORDING_UPLOADED_YOUTUBE_BRUSH =
                new SolidBrush(ObtaRia.Main.CurrentTheme.RecorderVideoLibStatusPublishedColor);
            RECORDING_PENDING_UPLOAD_BRUSH =
                new SolidBrush(ObtaRia.Main.CurrentTheme.RecorderVideoLibStatusFailColor);

            this.InitDesign();

            _FocusedVideo = focused;
            // The shared uploader is started every time a library dialog is constructed, before
            // the list is loaded.
            VideosUploader.Instance.StartUploader();

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.invokerUtilsForRead = new UiInvokerUtils(this, false);
            this.invokerUtilsForWrite = new UiInvokerUtils(this, true);
            this.Closing += OnClosing;
        }

        // Creates the dialog's controls: the videos tree on the left; on the right the header
        // (title, date, size), the preview, the description and the links box.
        private void InitDesign()
        {
            pnlLeft = new CustomPanel();
            cntrVideos = new CustomTreeView();
            grpHeader = new CustomGroupBox();
            lblTitle = new CustomLabel();
            lblDate = new CustomLabel();
            lblTotalSize = new CustomLabel();
            lblClickToSeeDetails = new CustomLinkLabel();
            // Event wiring is done while the controls are created. Positions below are set between
            // SuspendLayout and ResumeLayout so that adding them causes no layout passes in
            // between.
            lblClickToSeeDetails.LinkClicked += LnkVisitSettingsOnLinkClicked;
            cntrImage = new WebImageViewerControl();
            cntrImage.MouseClick += SurfaceOnClick;
            cntrImage.PostPaint += SurfaceOnPostPaint;
            lblDescription = new CustomLabel();
            txtDescription = new CustomTextArea();
            grpLinks = new CustomGroupBox();
            lblLink = new CustomLabel();
            txtLink = new CustomTextBox();
            btnCopyLink = new CustomButton();
            btnCopyLink.Click += LnkCopyLinkOnLinkClicked;
            lblUploading = new CustomLabel();
            pgbUploading = new CustomProgressBar();
            lblUploadStatus = new CustomLabel();
            lblOpenYoutubeLink = new CustomLinkLabel();
            // Both link labels share one handler, and that handler marks the focused node's video
            // for upload rather than opening an address.
            lblOpenYoutubeLink.LinkClicked += LnkUploadVideoOnLinkClicked;
            lblOpenServerLink = new CustomLinkLabel();
            lblOpenServerLink.LinkClicked += LnkUploadVideoOnLinkClicked;
            btnOpenFolder = new CustomButton();
            btnDownload = new CustomButton();
            btnDownload.Click += BtnDownloadOnClick;
            SuspendLayout();

            cntrVideos.Dock = DockStyle.Fill;
            pnlLeft.ContentContainer.Controls.Add(cntrVideos);
            pnlLeft.Location = new Point(10, 40);
            pnlLeft.Size = new Size(250, 530);

            lblTitle.Location = new Point(10, 12);
            lblTitle.Size = new Size(400, 20);
            lblDate.Location = new Point(10, 36);
            lblDate.Size = new Size(300, 18);
            lblTotalSize.Location = new Point(10, 58);
            lblTotalSize.Size = new Size(300, 18);
            // Only the size is set here; Layout places this link at the header's bottom-right
            // corner after the dialog loads.
            lblClickToSeeDetails.Size = new Size(150, 18);
            grpHeader.Location = new Point(270, 40);
            grpHeader.Size = new Size(520, 90);
            grpHeader.Controls.Add(lblTitle);
            grpHeader.Controls.Add(lblDate);
            grpHeader.Controls.Add(lblTotalSize);
            grpHeader.Controls.Add(lblClickToSeeDetails);

            cntrImage.Location = new Point(270, 140);
            cntrImage.Size = new Size(520, 250);
            lblDescription.Location = new Point(270, 398);
            lblDescription.Size = new Size(150, 18);
            txtDescription.Location = new Point(270, 418);
            txtDescription.Size = new Size(520, 50);

            // Coordinates inside grpLinks are relative to the group. The uploading label and the
            // YouTube link label share the row at y 42, and UpdateStatus picks which of the
            // overlapping controls are shown.
            lblLink.Location = new Point(10, 12);
            lblLink.Size = new Size(60, 18);
            txtLink.Location = new Point(75, 10);
            txtLink.Size = new Size(340, 24);
            btnCopyLink.Location = new Point(425, 10);
            btnCopyLink.Size = new Size(85, 22);
            lblUploading.Location = new Point(10, 42);
            lblUploading.Size = new Size(80, 18);
            pgbUploading.Location = new Point(95, 43);
            pgbUploading.Size = new Size(200, 16);
            lblUploadStatus.Location = new Point(300, 42);
            lblUploadStatus.Size = new Size(210, 18);
            lblOpenYoutubeLink.Location = new Point(10, 42);
            lblOpenYoutubeLink.Size = new Size(200, 18);
            lblOpenServerLink.Location = new Point(220, 42);
            lblOpenServerLink.Size = new Size(200, 18);
            grpLinks.Location = new Point(270, 476);
            grpLinks.Size = new Size(520, 66);
            grpLinks.Controls.Add(lblLink);
            grpLinks.Controls.Add(txtLink);
            grpLinks.Controls.Add(btnCopyLink);
            grpLinks.Controls.Add(lblUploading);
            grpLinks.Controls.Add(pgbUploading);
            grpLinks.Controls.Add(lblUploadStatus);
            grpLinks.Controls.Add(lblOpenYoutubeLink);
            grpLinks.Controls.Add(lblOpenServerLink);

            btnOpenFolder.Location = new Point(270, 548);
            btnOpenFolder.Size = new Size(100, 22);
            btnDownload.Location = new Point(380, 548);
            btnDownload.Size = new Size(100, 22);

            // Fixed 800 by 580 client layout; the constructor turns off resizing and the max and
            // min buttons, so these positions never change.
            Size = new Size(800, 580);
            Controls.Add(pnlLeft);
            Controls.Add(grpHeader);
            Controls.Add(cntrImage);
            Controls.Add(lblDescription);
            Controls.Add(txtDescription);
            Controls.Add(grpLinks);
            Controls.Add(btnOpenFolder);
            Controls.Add(btnDownload);
            ResumeLayout(false);
        }

        /// <summary>
        /// Copies the link text to the clipboard and starts a flash. The animation drives this
        /// dialog through IAnimatedControl, and because SetAnimatedPropertyValue ignores the
        /// property name, the flash changes the back color of txtLink's inner text box.
        /// </summary>
        private void LnkCopyLinkOnLinkClicked(object sender, EventArgs e)
        {
            var c = DrawingUtils.AdjustColor(
                ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_StatusbarItem_RecordingBackColor, 2);

            analyzeAnimtion = new FlashingColorAnimationObject(this, "FlashingForeColor", 150, c.ToArgb(), null, 1);
            // Clipboard.SetText throws on a null or empty string. The button is enabled only when
            // TreeItemClicked has put a YouTube link into txtLink.
            Clipboard.Clear();
            Clipboard.SetText(this.txtLink.Text);
            AnimationService.Instance.StartAnimation(analyzeAnimtion);
        }

        /// <summary>
        /// Runs from the Closing event, raised by base.OnClosing inside the override below, and
        /// disposes the last flash if one was started.
        /// </summary>
        private void OnClosing(object sender, EventArgs eventArgs)
        {
            if (analyzeAnimtion!=null)
            {
                analyzeAnimtion.Dispose();
            }
        }

        /// <summary>
        /// Server entries have two child controls and are skipped. For a local video, Controls[2]
        /// is either the upload button (four controls) or the remove button (three controls);
        /// CntUploadOnClick only reads the sender's Parent, so either one reaches the video. The
        /// mouse arguments are placeholders that the handler ignores.
        /// </summary>
        private void LnkUploadVideoOnLinkClicked(object sender, LinkLabelLinkClickedEventArgs linkLabelLinkClickedEventArgs)
        {
            if (_FocusedItem != null && _FocusedItem.Controls.Count > 2)
            {
                CntUploadOnClick(_FocusedItem.Controls[2],
                    new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));

                cntrVideos.Refresh();
            }
        }

        internal LibraryVideoSettingsDialog editDialog;

        /// <summary>
        /// Opens the video settings dialog for the focused entry, filled from its JSON or its local
        /// video. When it closes with OK, TreeItemClicked runs again on the same node to reload the
        /// header from the edited data.
        /// </summary>
        private void BtnEditOnClick(object sender, EventArgs eventArgs)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.RecorderLibraryEditButtonClicked);
            editDialog = new LibraryVideoSettingsDialog();

            if (_FocusedItem == null)
                return;


            if (_FocusedItem.Tag is JToken)
            {
                editDialog.SetInfo((_FocusedItem.Tag as JToken));
            }
            else if (_FocusedItem.Tag is Video)
            {
                editDialog.SetInfo((_FocusedItem.Tag as Video));
            }

            if (editDialog.ShowDialog(this) == DialogResult.OK)
            {
                TreeItemClicked(_FocusedItem, eventArgs);
            }
        }

        /// <summary>
        /// Saves a copy of the local recording shown in the preview. The default file name is the
        /// node text passed through Path.GetFileName, which drops any directory part, and the
        /// default folder is the Desktop. A cancelled save dialog returns without copying.
        /// </summary>
        private void BtnDownloadOnClick(object sender, EventArgs eventArgs)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.RecorderDownloadVideo);
            if (_FocusedItem == null)
                return;
            string destination;
            // Saving works only when a local recording exists. An existing file at the chosen
            // destination is overwritten.
            if (!string.IsNullOrEmpty(cntrImage.Path) && File.Exists(cntrImage.Path))
            {
                var filter = "Videos (*.mp4)|*.mp4";
                var file_name = Path.GetFileName(_FocusedItem.Text);
                var dir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                if (!FileUtils.TrySaveFileUsingSaveFileDialog(this, file_name, dir, filter, out destination))
                    return;
                File.Copy(cntrImage.Path, destination, true);
            }
        }

        /// <summary>
        /// Opens the recorder tab of the application settings. UpdateStatus runs once that call
        /// returns, re-reading the upload-during-market setting for the focused entry.
        /// </summary>
        private void LnkVisitSettingsOnLinkClicked(object sender, LinkLabelLinkClickedEventArgs linkLabelLinkClickedEventArgs)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.RecorderOpenSettingFromLibraryDialog);
            TcAppSharedMethods.OpenApplicationSettingsDialog(ApplicationSettingsTab.RecorderSettings);
            UpdateStatus();
        }

        /// <summary>
        /// Called once from OnLoad. The details link is placed first so that it is mirrored along
        /// with the other header children; with a 520 by 90 header, a 150 by 18 link and padding 10
        /// it lands at (360, 72). For Hebrew, the tree panel, the header and the links group have
        /// their children mirrored, the open-folder button is mirrored within the dialog, and the
        /// text controls switch to right-to-left.
        /// </summary>
        private void Layout()
        {
            // Update link button location
            lblClickToSeeDetails.Location = new Point(grpHeader.Width - lblClickToSeeDetails.Width - PADDING_Horizontal,
                grpHeader.Height - lblClickToSeeDetails.Height);

            if (ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.ApplicationLanguage ==
                ApplicationLanguage.Hebrew)
            {
                ControlMirroringUtils.MirrorChildren(pnlLeft.ContentContainer);
                ControlMirroringUtils.MirrorChildren(grpHeader);
                ControlMirroringUtils.MirrorChildren(grpLinks);
                this.btnOpenFolder.Location = ControlMirroringUtils.MirrorSingelControl(this.btnOpenFolder, this);

                lblLink.RightToLeft = RightToLeft.Yes;
                lblUploading.RightToLeft = RightToLeft.Yes;
                txtLink.RightToLeft = RightToLeft.Yes;
                lblUploadStatus.RightToLeft = RightToLeft.Yes;

                lblClickToSeeDetails.RightToLeft = RightToLeft.Yes;
                cntrVideos.RightToLeft = RightToLeft.Yes;
                grpHeader.RightToLeft = RightToLeft.Yes;
            }
        }

        /// <summary>
        /// A local file takes priority and is opened with the shell's default program. Otherwise,
        /// when a thumbnail URL is set, the watch link in txtLink is opened, not the thumbnail
        /// address.
        /// </summary>
        private void SurfaceOnClick(object sender, MouseEventArgs eventArgs)
        {
            if (!string.IsNullOrEmpty(cntrImage.Path) && File.Exists(cntrImage.Path))
            {
                Process.Start(cntrImage.Path);
            }
            else if (!string.IsNullOrEmpty(cntrImage.Url))
            {
                Process.Start(txtLink.Text);
            }
        }

        /// <summary>
        /// Drawn only when the preview has a URL or a file. It darkens the whole preview with black
        /// at alpha 100, then centers a 100 by 100 ring; for a 520 by 250 client area the ring's
        /// rectangle starts at (210, 75).
        /// </summary>
        private void SurfaceOnPostPaint(object sender, PaintEventArgs paintEventArgs)
        {
            if (!string.IsNullOrEmpty(cntrImage.Url) || !string.IsNullOrEmpty(cntrImage.Path))
            {
                paintEventArgs.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                using (Brush brush = new SolidBrush(Color.FromArgb(100, 0, 0, 0)))
                    paintEventArgs.Graphics.FillRectangle(brush, cntrImage.ClientRectangle);
                var size = new Size(100, 100);
                var circleRect =
                    new Rectangle(
                        new Point(cntrImage.ClientRectangle.X + cntrImage.ClientRectangle.Width / 2 - size.Width / 2,
                            cntrImage.ClientRectangle.Y + cntrImage.ClientRectangle.Height / 2 - size.Height / 2), size);

                using (Pen pen = new Pen(ObtaRia.Main.CurrentTheme.RecorderVideoLibPlayIndicatorColor, 5))
                    paintEventArgs.Graphics.DrawEllipse(pen, circleRect);

                DrawArrow(paintEventArgs.Graphics, circleRect);
            }
        }

        /// <summary>
        /// Fills a right-pointing triangle at fixed fractions of the ring's rectangle. For the ring
        /// at (210, 75) sized 100 by 100, the corners are (240, 95), (240, 155) and (290, 125).
        /// </summary>
        private void DrawArrow(Graphics g, Rectangle circleRect)
        {
            using (var brush = new SolidBrush(ObtaRia.Main.CurrentTheme.RecorderVideoLibPlayIndicatorColor))
            {
                g.FillPolygon(brush, new[]
                {
                    new PointF(circleRect.X + circleRect.Width*0.3f, circleRect.Y + circleRect.Height*0.2f),
                    new PointF(circleRect.X + circleRect.Width*0.3f, circleRect.Y + circleRect.Height*0.8f),
                    new PointF(circleRect.X + circleRect.Width*0.8f, circleRect.Y + circleRect.Height*0.5f)
                });
            }
        }

        /// <summary>
        /// Child controls are added in a fixed order that other handlers index into. A server entry
        /// gets status and remove, so two controls. A local video gets status, progress ring, an
        /// upload button when not yet marked for upload, and remove, so three or four controls. The
        /// status string only has to be non-null for CntStatusOnPaint to draw.
        /// </summary>
        private CustomTreeNode CreateTreeNode(string text, object tag,string status_tag)
        {
            var node = new CustomTreeNode();
            node.Text = text;
            node.Tag = tag;
            node.Font = ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont;
            node.Click += TreeItemClicked;

            // Status control
            var cntStatus = new CustomTreeNodeControl();
            cntStatus.Paint += CntStatusOnPaint;
            cntStatus.Tag = status_tag;
            cntStatus.Enabled = false;
            cntStatus.Padding = this.PADDING_Vertical;
            cntStatus.Position = ControlPosition.FirstLeft;

            node.Controls.Add(cntStatus);

            // Pending upload control
            if (tag is Video)
            {
                var video = tag as Video;

                var cntPendingUpload = new CustomTreeNodeControl();
                cntPendingUpload.Paint += DrawProgressBar;
                cntPendingUpload.Tag = status_tag;
                cntPendingUpload.Enabled = false;
                // The progress ring is shown only once the video is marked for upload;
                // CntUploadOnClick and InstanceOnRetry toggle it later.
                cntPendingUpload.Visible = video.Upload;
                cntPendingUpload.Padding = this.PADDING_Horizontal;
                node.Controls.Add(cntPendingUpload);

                // At this point the node holds status and ring, so inserting at index 2 appends
                // the button, and the remove control added next ends up at index 3.
                AddUploadButton(node, video);
            }

            // Remove Item control
            var cntRemove = new CustomTreeNodeControl();
            cntRemove.Paint += CntRemoveOnPaint;
            cntRemove.Tag = status_tag;
            cntRemove.Image = ObtaRia.Main.CurrentTheme.Chart_MyDrawings_Remove;
            cntRemove.Click += CntRemoveOnClick;
            node.Controls.Add(cntRemove);

            return node;
        }

        /// <summary>
        /// Adds a clickable upload button only for videos not yet marked for upload. Inserting at
        /// index 2 keeps the button between the ring and the remove control, both here and when
        /// InstanceOnRetry calls this on a node whose remove control already sits at index 2.
        /// </summary>
        private void AddUploadButton(CustomTreeNode nd, Video vid)
        {
            if (!vid.Upload)
            {
                var cntUpload = new CustomTreeNodeControl();
                cntUpload.Click += CntUploadOnClick;
                cntUpload.Image = ObtaRia.Main.CurrentTheme.RecorderVideoLibUpload;
                cntUpload.Tag = null;
                cntUpload.Enabled = true;
                cntUpload.Visible = true;
                nd.Controls.Insert(2, cntUpload);
            }
        }

        /// <summary>
        /// Visibility is decided while painting. A server entry shows remove only when its JSON has
        /// a vid_youtube_link key, and a local video shows it unless Published. Any other tag keeps
        /// it shown. The parent is invalidated only when the value changes, so repainting does not
        /// keep triggering itself.
        /// </summary>
        private void CntRemoveOnPaint(object sender, PaintEventArgs paintEventArgs)
        {
            var cntRemove = (CustomTreeNodeControl)sender;

            if (cntRemove.Parent == null || cntRemove.Parent.Tag == null)
                return;

            var show = true;

            if (cntRemove.Parent.Tag is JToken)
            {
                if (((JToken)cntRemove.Parent.Tag)["vid_youtube_link"] == null)
                {
                    show = false;
                }
                else
                {
                    show = true;
                }
            }
            else if (cntRemove.Parent.Tag is Video)
            {
                if ((cntRemove.Parent.Tag as Video).Published)
                {
                    show = false;
                }
                else
                {
                    show = true;
                }
            }


            if (show != cntRemove.Visible)
            {
                cntRemove.Visible = show;
                cntRemove.Parent.Invalidate();
            }
        }

        /// <summary>
        /// Only local videos respond. Setting Upload is the only request made here, and
        /// UpdateStatus then shows either the uploading state or the reason it is blocked. Index 1
        /// is the progress ring and index 2 is the upload button when one exists; on a
        /// three-control node index 2 is the remove control.
        /// </summary>
        private void CntUploadOnClick(object sender, MouseEventArgs mouseEventArgs)
        {
            var parent = ((CustomTreeNodeControl)sender).Parent;

            if (parent.Tag == null)
                return;

            if (!(parent.Tag is Video))
                return;

            (parent.Tag as Video).Upload = true;
            parent.Controls[1].Visible = true;
            parent.Controls[2].Visible = false;

            UpdateStatus();
        }

        /// <summary>
        /// The node's index is captured before removal so that a neighbour can be selected
        /// afterwards. Server entries, matched by exact JObject type, are unpublished by server and
        /// YouTube id, and their local file under RecordingBaseDir is deleted when named. Local
        /// videos are only marked Canceled and the uploader is signalled; LoadVideosList queues
        /// canceled videos for deletion on the next load.
        /// </summary>
        private void CntRemoveOnClick(object sender, MouseEventArgs mouseEventArgs)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.RecorderRemoveFromLibrary);
            var parent = ((CustomTreeNodeControl)sender).Parent;
            var index = cntrVideos.Nodes.IndexOf(parent);

            if (parent.Tag == null)
                return;

            if (parent.Tag.GetType() == typeof(JObject))
            {
                var jObject = (JObject)parent.Tag;
                TcDataLoader.UnPublishVideo(ConversionUtils.ToString(jObject["vid_server_id"]),
                    ConversionUtils.ToString(jObject["vid_youtube_id"]));

                if (jObject["filename"] != null)
                {
                    var filepath = ScreenRecorder.RecordingBaseDir + Path.DirectorySeparatorChar + jObject["filename"];
                    if (File.Exists(filepath))
                        File.Delete(filepath);
                }

                cntrVideos.Nodes.Remove(parent);
            }
            else if (parent.Tag.GetType() == typeof(Video))
            {
                ((Video)parent.Tag).Canceled = true;
                VideosUploader.Instance.SignalUpdatePendingList();
                cntrVideos.Nodes.Remove(parent);
            }

            // Reselection happens only when the removed node was the focused one. Removing index 3
            // of five nodes leaves four and selects index 2, the node just above. If the adjusted
            // index falls outside the remaining nodes, the detail panel is reset.
            if (cntrVideos.Nodes.Count > 0 && parent == _FocusedItem)
            {
                if (index > 0)
                {
                    index = index - 1;
                }
                else if (index == 0)
                {
                    index = index + 1;
                }

                if (index >= cntrVideos.Nodes.Count || index < 0)
                {
                    ResetStatus();
                    return;
                }

                TreeItemClicked(cntrVideos.Nodes[index], EventArgs.Empty);
            }
            else if (cntrVideos.Nodes.Count == 0)
            {
                ResetStatus();
            }
        }

        /// <summary>
        /// Runs on a background thread started by OnShown. The loading indicator is shown and
        /// hidden through the UI invoker, while the server request inside LoadVideosList runs off
        /// the UI thread.
        /// </summary>
        private void StartLoadingList()
        {
            invokerUtilsForRead.ExecuteTask(new MethodInvoker(() =>
            {
                this.cntrVideos.ShowLoading();
                this.cntrVideos.Refresh();
            }));
            LoadVideosList();
            invokerUtilsForRead.ExecuteTask(new MethodInvoker(() =>
            {
                this.cntrVideos.HideLoading();
                this.cntrVideos.Refresh();
            }));
        }

        /// <summary>
        /// A null server response returns before any node is built; StartLoadingList still hides
        /// the loading indicator afterwards.
        /// </summary>
        private void LoadVideosList()
        {
            var response = TcDataLoader.LoadVideosList();

            if (response == null)
                return;


            // Entries are ordered by creation time, oldest first, with server and local items
            // mixed together. Entries with the same timestamp are all kept, in the order they are
            // added.
            var sLst = new SortedList<DateTime, object>(Comparer<DateTime>.Create((x, y) => x.CompareTo(y) != 0 ? x.CompareTo(y) : 1));

            // Each server entry is keyed by its parsed vid_created_at value.
            for (int i = 0; i < response.Count(); i++)
            {
                var item = response[i];
                sLst.Add(ConversionUtils.ParseDateTime(ConversionUtils.ToString(item["vid_created_at"])), item);
            }

            // Among local videos, published ones whose file is gone and canceled ones are
            // collected for deletion, and the rest are listed. A published video whose file still
            // exists is neither listed nor queued.
            var ItemsToDelete = new List<Video>();
            foreach (var item in VideosUploader.Instance.Videos)
            {
                if (item.Published)
                {
                    //published but not exists on the harddisk
                    if (!File.Exists(item.Filename))
                    {
                        ItemsToDelete.Add(item);
                    }
                }
                else if (item.Canceled)
                {
                    ItemsToDelete.Add(item);
                }
                else
                {
                    sLst.Add(item.CreationDate, item);
                }
            }

            // Copying the values keeps the sorted order, oldest first, for building the nodes.
            var values = new object[sLst.Count];
            sLst.Values.CopyTo(values, 0);

            CustomTreeNode FocusedItem = null;


            // Nodes are created and added on this background thread; the repaint and the selection
            // happen afterwards inside the Invoke below.
            foreach (var item in values)
            {
                if (item is JToken)
                {
                    var info = item as JToken;
                    var node = CreateTreeNode(ConversionUtils.ToString(info["vid_title"]), info, "item_link");
                    cntrVideos.Nodes.Add(node);

                    // If no link is set yet, request it
                    if (info["vid_youtube_link"] == null)
                    {
                        // The LinksReceiver callback gets the JSON and this node as its tag, so
                        // AccureYoutubeLinks can update the node once a link arrives.
                        LinksReceiver.Instance.AccureLink(null, AccureYoutubeLinks, info, node);
                    }
                }
                else
                {
                    var vid = item as Video;
                    var node = CreateTreeNode(vid.Title, vid, "item_pending");
                    cntrVideos.Nodes.Add(node);

                    if (object.Equals(vid, _FocusedVideo))
                    {
                        FocusedItem = node;
                    }

                    // Already uploaded before
                    if (vid.Uploaded)
                    {
                        // Local videos already uploaded ask for their link with the video itself,
                        // so AccureYoutubeLinks can store the server id on it.
                        LinksReceiver.Instance.AccureLink(vid, AccureYoutubeLinks, null, node);
                    }
                }
            }


            // Deletion is queued after the loop so that the uploader's Videos collection is not
            // changed while it is being enumerated.
            VideosUploader.Instance.QueueForDeletion(ItemsToDelete);

            // Invoke runs this block synchronously on the main form's UI thread. Without a
            // preselected match or a current selection, the first node is selected; a matched node
            // is selected and given focus.
            TcAppSharedMethods.MainForm.Invoke(new Action(() =>
            {
                cntrVideos.HideLoading();
                cntrVideos.Refresh();



                if (FocusedItem == null && _FocusedItem == null && cntrVideos.Nodes.Count > 0)
                {
                    TreeItemClicked(cntrVideos.Nodes[0], EventArgs.Empty);
                }
                else if (FocusedItem != null)
                {
                    TreeItemClicked(FocusedItem, EventArgs.Empty);
                    this.cntrVideos.GiveFocus(FocusedItem);
                }


                this.cntrVideos.EnforcePanelValidation();

                // The tree is scrolled to the preselected node by index times node height; for
                // example, index 4 with 24-pixel nodes gives 96.
                if (FocusedItem != null)
                {
                    var indexfocused = this.cntrVideos.Nodes.IndexOf(FocusedItem);
                    this.cntrVideos.VerticalScroll.Value = indexfocused * FocusedItem.Height;
                }


            }));
        }

        /// <summary>
        /// Centers a 10-pixel square in the given rectangle, then shrinks it by 1 on every side, so
        /// the dot is 8 pixels wide. For a 20 by 20 control at the origin: (5, 5, 10, 10) becomes
        /// (6, 6, 8, 8).
        /// </summary>
        private void DrawUploadedSign(Graphics g, Rectangle cnt, Brush brush)
        {
            var size = 10;
            cnt = new Rectangle(new Point(cnt.X + cnt.Width / 2 - size / 2, cnt.Y + cnt.Height / 2 - size / 2), new Size(size, size));
            cnt = new Rectangle(new Point(cnt.X + 1, cnt.Y + 1), new Size(cnt.Width - 2, cnt.Height - 2));
            g.FillEllipse(brush, cnt);
        }

        /// <summary>
        /// Server entries use the published brush when they have a YouTube link and the server
        /// brush otherwise. For local videos the checks run in priority order: Published gives the
        /// server brush; Verified, or marked for upload with progress above zero, gives the
        /// uploading-colored background brush; every other case keeps the fail-colored pending
        /// brush.
        /// </summary>
        private void CntStatusOnPaint(object sender, PaintEventArgs paintEventArgs)
        {
           var cntStatus = (CustomTreeNodeControl) sender;
            if (cntStatus.Tag == null)
                return;
            var cnt = new Rectangle(cntStatus.ClientRectangle.X + 1, cntStatus.ClientRectangle.Y + 1,
                cntStatus.ClientRectangle.Width - 3, cntStatus.ClientRectangle.Height - 3);

            if (cntStatus.Parent.Tag is JToken)
            {
                var info = cntStatus.Parent.Tag as JToken;
                this.DrawUploadedSign(paintEventArgs.Graphics, cntStatus.ClientRectangle,
                    info["vid_youtube_link"] == null ? RECORDING_UPLOADED_SERVER_BRUSH : RECORDING_UPLOADED_YOUTUBE_BRUSH);
            }
            else if (cntStatus.Parent.Tag is Video)
            {
                var video = cntStatus.Parent.Tag as Video;

                var brush = RECORDING_PENDING_UPLOAD_BRUSH;
                if (video.Published)
                    brush = RECORDING_UPLOADED_SERVER_BRUSH;
                else if (video.Verified)
                    brush = RECORDING_BACKGROUND_BRUSH;
                else if (!video.Upload)
                    brush = RECORDING_PENDING_UPLOAD_BRUSH;
                else if (video.Progress > 0)
                    brush = RECORDING_BACKGROUND_BRUSH;


                this.DrawUploadedSign(paintEventArgs.Graphics, cntStatus.ClientRectangle, brush);
            }
        }

        /// <summary>
        /// Draws for local videos that are not yet Uploaded. A full gray track is drawn first, then
        /// the progress arc from 0 degrees, which is the 3 o'clock position, clockwise; Progress is
        /// read as a fraction, so 0.25 draws a 90-degree arc. The ring is visible only while the
        /// video is marked for upload.
        /// </summary>
        private void DrawProgressBar(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            var cntPendingUpload = sender as CustomTreeNodeControl;
            var pendingCircle = new Rectangle(cntPendingUpload.ClientRectangle.X + 1,
                cntPendingUpload.ClientRectangle.Y + 1, cntPendingUpload.ClientRectangle.Width - 3,
                cntPendingUpload.ClientRectangle.Height - 3);


            if (cntPendingUpload.Parent.Tag.GetType() == typeof (Video))
            {
                var vid = (Video) cntPendingUpload.Parent.Tag;
                if (!vid.Uploaded)
                {
                    using (Pen pen = new Pen(ObtaRia.Main.CurrentTheme.RecorderVideoLibProgressBackColor,
                        3))
                        e.Graphics.DrawArc(pen, pendingCircle, 0, 360);
                    using (Pen pen = new Pen(ObtaRia.Main.CurrentTheme.RecorderVideoLibProgressColor, 3))
                        e.Graphics.DrawArc(pen, pendingCircle, 0, (float) Math.Floor(vid.Progress*360));
                }
            }
        }


        /// <summary>
        /// Non-node senders and nodes without a tag are ignored. The previous node is deselected,
        /// and the copy button stays disabled unless a YouTube link is found below. UpdateStatus
        /// runs before the preview and header are filled.
        /// </summary>
        private void TreeItemClicked(object sender, EventArgs e)
        {
            if (!(sender is CustomTreeNode))
                return;

            var nd = (CustomTreeNode)sender;

            if (nd.Tag == null)
                return;

            if (this._FocusedItem != null)
            {
                this._FocusedItem.Selected = false;
            }

            this._FocusedItem = nd;
            this._FocusedItem.Selected = true;
            this.btnCopyLink.Enabled = false;


            this.UpdateStatus();

            // Server JSON: the preview path and download button depend on a local file named by
            // filename under RecordingBaseDir. The link box shows the configured prefix plus the
            // YouTube id, and the thumbnail URL is the configured format string filled with that
            // id.
            if (nd.Tag is JObject)
            {
                var info = (JToken)nd.Tag;
                this.btnDownload.Enabled = false;
                this.cntrImage.Path = string.Empty;
                if (info["filename"] != null)
                {
                    var path = ScreenRecorder.RecordingBaseDir + Path.DirectorySeparatorChar + info["filename"];
                    if (File.Exists(path))
                    {
                        this.btnDownload.Enabled = true;
                        this.cntrImage.Path = path;
                    }
                    else
                    {
                        this.cntrImage.Path = string.Empty;
                    }
                }

                this._FocusedItem.Text = ConversionUtils.ToString(info["vid_title"]);
                UpdateVideoHeader(this._FocusedItem.Text, ConversionUtils.ToString(info["description"]),
                    ConversionUtils.ToString(info["vid_created_at"]), ConversionUtils.ToString(info["duration"]),
                    this.cntrImage.Path);

                if (info["vid_youtube_link"] != null && !string.IsNullOrEmpty(ConversionUtils.ToString(info["vid_youtube_link"])))
                {
                    this.btnCopyLink.Enabled = true;
                    this.txtLink.Text = AppConfiguration.GetInstance.Links.Link_VideoYoutubeLink +
                                        ConversionUtils.ToString(info["vid_youtube_link"]);
                    this.txtLink.Enabled = true;
                    this.cntrImage.Url = string.Format(AppConfiguration.GetInstance.Links.Link_VideoYoutubeThumbnail,
                        info["vid_youtube_link"]);
                }
                else
                {
                    this.txtLink.Text = TcTextTranslation.ArabizingFormText("NotUploaded", 11);
                    this.txtLink.Enabled = false;
                    this.cntrImage.Url = String.Empty;
                }
            }
            else if (nd.Tag is Video)
            {
                // Local video: the preview gets the file when it exists and the URL is cleared, so
                // the play overlay appears only for a file on disk. The creation date is formatted
                // here and parsed again in UpdateVideoHeader.
                var vid = nd.Tag as Video;

                if (!string.IsNullOrEmpty(vid.Filename) && File.Exists(vid.Filename))
                {
                    this.btnDownload.Enabled = true;
                    this.cntrImage.Path = vid.Filename;
                }
                else
                {
                    this.btnDownload.Enabled = false;
                    this.cntrImage.Path = string.Empty;
                }

                this.cntrImage.Url = string.Empty;

                UpdateVideoHeader(this._FocusedItem.Text, vid.Description,
                    ConversionUtils.ToString(vid.CreationDate, "yyyy-MM-dd HH:mm"), vid.Duration, vid.Filename);
            }

            this.cntrImage.Refresh();
        }

        /// <summary>
        /// Clears the preview, header and link controls and drops the selection. It is used when
        /// the tree becomes empty or when no neighbour remains to select after a removal.
        /// </summary>
        private void ResetStatus()
        {
            this.cntrImage.Url = string.Empty;
            this.cntrImage.Path = string.Empty;
            this.cntrImage.Image = null;

            this.lblTitle.Text = string.Empty;
            txtDescription.Text = string.Empty;
            lblTotalSize.Text = string.Empty;
            lblDate.Text = string.Empty;

            this.lblUploadStatus.Visible = false;
            this.lblUploading.Visible = false;
            this.lblOpenServerLink.Visible = false;
            this.lblOpenYoutubeLink.Visible = false;
            this.lblClickToSeeDetails.Visible = false;
            this.lblLink.Visible = false;
            this.pgbUploading.Visible = false;
            this.txtLink.Visible = false;

            this.btnDownload.Enabled = false;
            this.btnCopyLink.Enabled = false;

            _FocusedItem = null;
            cntrVideos.Refresh();
        }

        /// <summary>
        /// Uploading is allowed unless the market is open and streaming, in which case the user's
        /// upload-during-market setting decides. Server JSON without a YouTube link shows a waiting
        /// message; with a link it shows the link box and the server link. Local videos show, in
        /// order: success when Published; the progress bar when marked for upload and allowed;
        /// otherwise a blocked or waiting message.
        /// </summary>
        private void UpdateStatus()
        {
            if (this._FocusedItem == null)
                return;
            if (this._FocusedItem.Tag == null)
                return;
            var uploadDuringMarketEnabled = true;
            if (MarketsInfoService.Instance.IsMarketOpenAndDoStreamingData())
                uploadDuringMarketEnabled = ApplicationStateService.Instance.ApplicationProperties.RecorderProperties.UploadDuringMarket;


            if (_FocusedItem.Tag is JToken)
            {
                var info = _FocusedItem.Tag as JToken;

                if (info["vid_youtube_link"] == null)
                {
                    this.lblUploadStatus.Visible = true;
                    this.lblUploadStatus.Text = TcTextTranslation.ArabizingFormText("RecordedAndWaitingForYoutubeUpload", 11);
                    this.lblOpenServerLink.Visible = false;
                    this.lblOpenYoutubeLink.Visible = false;
                    this.lblClickToSeeDetails.Visible = false;
                    this.lblUploading.Visible = false;
                    this.lblLink.Visible = false;
                    this.txtLink.Visible = false;
                    this.pgbUploading.Visible = false;
                }
                else
                {
                    this.lblOpenServerLink.Visible = true;
                    this.lblLink.Visible = true;
                    this.txtLink.Visible = true;
                    this.lblOpenYoutubeLink.Visible = false;
                    this.lblClickToSeeDetails.Visible = false;
                    this.lblUploading.Visible = false;
                    this.lblUploadStatus.Visible = false;
                    this.pgbUploading.Visible = false;
                }
            }
            else if (_FocusedItem.Tag is Video)
            {
                var vid = (_FocusedItem.Tag as Video);

                if (vid.Published)
                {
                    lblUploadStatus.Visible = true;
                    lblOpenServerLink.Visible = false;
                    lblOpenYoutubeLink.Visible = false;
                    lblClickToSeeDetails.Visible = false;
                    lblUploading.Visible = false;
                    lblLink.Visible = false;
                    txtLink.Visible = false;
                    pgbUploading.Visible = false;
                    lblUploadStatus.Text = TcTextTranslation.ArabizingFormText("UploadedSuccessfully", 11);
                }
                else if (vid.Upload && uploadDuringMarketEnabled)
                {
                    this.pgbUploading.Visible = true;
                    this.lblUploading.Visible = true;

                    this.lblOpenServerLink.Visible = false;
                    this.lblOpenYoutubeLink.Visible = false;
                    this.lblClickToSeeDetails.Visible = false;
                    this.lblLink.Visible = false;
                    this.lblUploadStatus.Visible = false;
                    this.txtLink.Visible = false;
                    this.lblUploadStatus.Text = TcTextTranslation.ArabizingFormText("Uploading", 11);
                }
                else
                {
                    this.lblUploadStatus.Visible = true;
                    // Blocked by market hours takes precedence, even for a video already marked
                    // for upload. An unmarked video shows the upload link, and the limit message
                    // appears once TotalTries reaches 5, so 4 tries still shows waiting.
                    if (!uploadDuringMarketEnabled)
                    {
                        this.lblClickToSeeDetails.Visible = true;
                        this.lblOpenYoutubeLink.Visible = false;
                        this.lblUploadStatus.Text = TcTextTranslation.ArabizingFormText("CannotUploadDuringMarketHours", 14);
                    }
                    else if (!vid.Upload)
                    {
                        this.lblClickToSeeDetails.Visible = false;
                        this.lblOpenYoutubeLink.Visible = true;
                        if (vid.TotalTries >= 5)
                        {
                            this.lblUploadStatus.Text = TcTextTranslation.ArabizingFormText("UploadDailyLimitReached", 37);
                        }
                        else
                        {
                            this.lblUploadStatus.Text = TcTextTranslation.ArabizingFormText("Waiting", 31);
                        }
                        // The YouTube link label occupies the same spot as the uploading label, so
                        // it is brought to the front to receive clicks.
                        this.lblOpenYoutubeLink.BringToFront();
                    }


                    this.lblOpenServerLink.Visible = false;
                    this.lblUploading.Visible = false;
                    this.lblLink.Visible = false;
                    this.pgbUploading.Visible = false;
                    this.txtLink.Visible = false;
                }
            }
        }

        /// <summary>
        /// The size comes from the file's length, read by opening the file; the label shows the
        /// formatted size, " - " and the duration, or only the duration when there is no file. In
        /// left-to-right mode only the date moves: with the preview at x 270 and 520 wide and the
        /// date 300 wide, it goes to x 490.
        /// </summary>
        private void UpdateVideoHeader(string title, string description, string date, string duration, string onDiskPath)
        {
            this.lblTitle.Text = title;
            this.txtDescription.Text = description;
            this.lblDate.Text = ConversionUtils.ToString(ConversionUtils.ParseDateTime(date), "yyyy-MM-dd HH:mm");

            var size = "";
            if (!string.IsNullOrEmpty(onDiskPath) && File.Exists(onDiskPath))
            {
                var fileStream = System.IO.File.OpenRead(onDiskPath);
                size = VideosUploader.FormatBytesCount(fileStream.Length) + " - ";
                fileStream.Close();
            }
            this.lblTotalSize.Text = size + duration;

            if (this.RightToLeft == RightToLeft.Yes)
            {
                this.lblTitle.Location = new Point(
                 this.cntrImage.Location.X + this.cntrImage.Width - this.lblTitle.Width,
                  this.lblTitle.Location.Y);

                this.lblTotalSize.Location = new Point(
                 this.cntrImage.Location.X + this.cntrImage.Width - this.lblTotalSize.Width,
                  this.lblTotalSize.Location.Y);

                this.lblDate.Location = new Point(
                 this.cntrImage.Location.X,
                  this.lblDate.Location.Y);
            }
            else
            {
                this.lblDate.Location = new Point(
               this.cntrImage.Location.X + this.cntrImage.Width - this.lblDate.Width,
                this.lblDate.Location.Y);
            }

        }

        /// <summary>
        /// Layout runs before any data arrives. Every uploader subscription made here is removed in
        /// OnClosing, and the handlers marshal their UI work through the invoker.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Layout();

            VideosUploader.Instance.UploadTaskProgressChanged += OnFileUploadStatusChanged;
            VideosUploader.Instance.TaskFinished += InstanceOnTaskFinished;
            VideosUploader.Instance.TaskUploaded += InstanceOnTaskUploaded;
            VideosUploader.Instance.UploadError += InstanceOnError;
            VideosUploader.Instance.UploadRetry += InstanceOnRetry;
        }

        /// <summary>
        /// BeginInvoke on the delegate runs StartLoadingList on a thread-pool thread, so the dialog
        /// is already visible while the list loads.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            new Action(this.StartLoadingList).BeginInvoke(null, null);
        }

        /// <summary>
        /// base.OnClosing raises Closing, which disposes the animation first; then the uploader
        /// handlers are detached and Die is called on the shared LinksReceiver.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            VideosUploader.Instance.UploadTaskProgressChanged -= OnFileUploadStatusChanged;
            VideosUploader.Instance.TaskFinished -= InstanceOnTaskFinished;
            VideosUploader.Instance.TaskUploaded -= InstanceOnTaskUploaded;
            VideosUploader.Instance.UploadError -= InstanceOnError;
            VideosUploader.Instance.UploadRetry -= InstanceOnRetry;
            LinksReceiver.Instance.Die();
        }

        /// <summary>
        /// Finds the first node whose tag is this video object. It hides the progress ring, then
        /// adds the upload button when the node has fewer than four controls, or shows the existing
        /// one at index 2. The status panel is refreshed only if that node is focused.
        /// </summary>
        private void InstanceOnRetry(object sender, Video video)
        {
            foreach (CustomTreeNode nd in this.cntrVideos.Nodes)
            {
                if (nd.Tag == video)
                {
                    this.invokerUtilsForRead.ExecuteTask(new MethodInvoker(() =>
                    {
                        if (nd.Controls.Count < 4)
                        {
                            nd.Controls[1].Visible = false;
                            this.AddUploadButton(nd, video);
                        }
                        else
                        {
                            nd.Controls[1].Visible = false;
                            nd.Controls[2].Visible = true;
                        }

                        if (this._FocusedItem == nd)
                        {
                            this.UpdateStatus();
                        }


                        this.cntrVideos.Refresh();
                    }));


                    break;
                }
            }
        }

        /// <summary>
        /// Upload errors and completed uploads only repaint the tree, so the status dots and rings
        /// redraw from the videos' current flags.
        /// </summary>
        private void InstanceOnError(object sender, UploadErrorType type)
        {
            invokerUtilsForRead.ExecuteTask(new MethodInvoker(() => { this.cntrVideos.Refresh(); }));
        }

        private void InstanceOnTaskUploaded(object sender, TaskStateChangedEventArgs e)
        {
            invokerUtilsForRead.ExecuteTask(new MethodInvoker(() => { this.cntrVideos.Refresh(); }));
        }

        /// <summary>
        /// When an upload task finishes, the link for that video is requested with its node as the
        /// tag. If no node matches, GetVideoNode returns null and AccureYoutubeLinks returns at its
        /// tag check.
        /// </summary>
        private void InstanceOnTaskFinished(object sender, TaskStateChangedEventArgs t)
        {
            invokerUtilsForRead.ExecuteTask(new MethodInvoker(() =>
            {
                LinksReceiver.Instance.AccureLink(t.Task, AccureYoutubeLinks, null, GetVideoNode(t.Task));
                this.UpdateStatus();
                this.cntrVideos.Refresh();
            }));
        }

        /// <summary>
        /// Matches by reference on Tag. Once AccureYoutubeLinks has replaced a node's tag with
        /// server JSON, the video no longer matches and null is returned.
        /// </summary>
        private CustomTreeNode GetVideoNode(Video video)
        {
            foreach (var nd in this.cntrVideos.Nodes)
            {
                if (nd.Tag == video)
                {
                    return nd;
                }
            }
            return null;
        }

        /// <summary>
        /// The bar and speed label change only for the focused video while the bar is visible;
        /// every update still repaints the tree. Progress is a fraction scaled to a percentage, so
        /// 0.457 becomes 45. The try/finally makes sure endUpdate runs even if setting the text or
        /// mirroring throws.
        /// </summary>
        private void OnFileUploadStatusChanged(object sender, UploadTaskProgressEventArgs e)
        {
            invokerUtilsForRead.ExecuteTask(new MethodInvoker(() =>
            {
                if (this._FocusedItem != null)
                {
                    if (this.pgbUploading.Visible && this._FocusedItem.Tag == e.Video)
                    {
                        this.pgbUploading.ProgressBarValue = (int) (e.Progress*100);
                        DrawingUtils.beginUpdate(this.grpHeader);
                        try
                        {
                            // The label starts from the same base position, padding by 15, before
                            // each call to MirrorSingelControl with its parent.
                            this.lblUploading.Location = new Point(PADDING_Horizontal, 15);
                            this.lblUploading.Text =
                                TcTextTranslation.ArabizingFormText("Uploading", 35) + " - " +
                                VideosUploader.FormatBytesCount(e.UploadSpeed) + "/s";
                            lblUploading.Location = ControlMirroringUtils.MirrorSingelControl(lblUploading,
                                lblUploading.Parent);
                        }
                        finally
                        {
                            DrawingUtils.endUpdate(this.grpHeader);
                        }
                    }
                }

                this.cntrVideos.Refresh();
            }));
        }

        /// <summary>
        /// Callback from LinksReceiver, ignored after the dialog is disposed and for tags that are
        /// not tree nodes. A non-empty link switches the node to the JSON data, then repaints and
        /// reselects it if focused. Non-null data also stores the server id on the local video and
        /// signals the uploader. The status string set last does not change the dot's color, which
        /// CntStatusOnPaint takes from the JSON.
        /// </summary>
        private void AccureYoutubeLinks(Video v, JToken data, string link, object tag)
        {
            if (IsDisposed)
            {
                return;
            }

            if (!(tag is CustomTreeNode))
                return;
            var item = tag as CustomTreeNode;
            if (!string.IsNullOrEmpty(link))
            {
                item.Tag = data;
                item.Controls[0].Tag = "item_youtube";

                invokerUtilsForWrite.ExecuteTask(new MethodInvoker(() =>
                {
                    this.cntrVideos.Refresh();
                    if (item == this._FocusedItem)
                    {
                        this.TreeItemClicked(item, EventArgs.Empty);
                    }
                }));
            }

            // we only save local name in the video file. So we should able to save server id for it so we save it here
            if (data != null)
            {
                if (v != null)
                {
                    v.ID = ConversionUtils.ToInt(ConversionUtils.ToString(data["vid_server_id"]));
                    VideosUploader.Instance.SignalUpdatePendingList();
                }


                item.Tag = data;
                item.Controls[0].Tag = "item_link";
                // Reduces the node to status and remove: four controls drop index 2, then index 1;
                // three controls drop index 1. Every control left is then made visible, and
                // CntRemoveOnPaint decides the remove control's visibility again on its next
                // paint.
                if (item.Controls.Count > 2)
                {
                    if (item.Controls.Count > 3)
                    {
                        item.Controls.Remove(item.Controls[2]);
                    }
                    item.Controls.Remove(item.Controls[1]);
                }
                foreach (var cnt in item.Controls)
                {
                    cnt.Visible = true;
                }
                // Spins until the tree's handle exists, then runs the refresh and reselection
                // synchronously on the main form's thread.
                while (!this.cntrVideos.IsHandleCreated)
                {
                }

                TcAppSharedMethods.MainForm.Invoke(new Action(() =>
                {
                    this.cntrVideos.Refresh();
                    if (item == this._FocusedItem)
                    {
                        this.TreeItemClicked(item, EventArgs.Empty);
                    }
                }));
            }
        }

        /// <summary>
        /// Transparency support is checked on the link box's inner text box, the same control that
        /// the animated property values read and write.
        /// </summary>
        public bool IsControlSupportsTransparentBackColor()
        {
            return DrawingUtils.DoseControlSupportsTransparentBackColor(this.txtLink.InnerTextBox);
        }

        /// <summary>
        /// The property name is ignored. The value is an ARGB integer, as produced by ToArgb in the
        /// copy handler, and it is applied as the inner text box's back color.
        /// </summary>
        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            this.txtLink.InnerTextBox.BackColor = Color.FromArgb(value);
            this.txtLink.InnerTextBox.Invalidate();
        }

        /// <summary>
        /// Returns the current back color as ARGB, so the animation can read the value it starts
        /// from.
        /// </summary>
        public int GetAnimatedPropertyValue(string propertyName)
        {
            var color = this.txtLink.InnerTextBox.BackColor;
            return color.ToArgb();
        }

        /// <summary>
        /// The explicit interface member exposes the control's own IsHandleCreated.
        /// </summary>
        bool IAnimatedControl.IsHandleCreated {
            get { return this.IsHandleCreated; }
        }
    }
}
