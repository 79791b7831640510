/*
 * A fixed-size dialog that lists the user's videos and lets them pick one. When the form loads, it
 * shows a loading overlay and fetches the video list on a background thread. It then posts the
 * list-building work back to the UI thread, with the newest entries first. Choosing an item builds
 * SelectedYoutubeLink and enables the select button, and the caller reads that property after the
 * dialog closes with OK. Every method catches its exceptions and logs them, so a failure leaves
 * the dialog open rather than throwing to the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders;
using TickerChartLive.Properties;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;


namespace TickerChartLive.Views.Dialogs.Community.PublishChart
{
    /// <summary>
    ///     The SelectVideoFromLibraryDialog class.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public class SelectVideoFromLibraryDialog : CustomDialogBox
    {
        #region

        /// <summary>
        ///     Gets the selected youtube link.
        /// </summary>
        /// <value>
        ///     The selected youtube link.
        /// </value>
        public string SelectedYoutubeLink { get; private set; }

        /// <summary>
        /// Holds one item per video, with the video's "source" value as the text and its "id" value
        /// as the Tag; ItemSelected reads the Tag to build the link.
        /// </summary>
        private CustomListBox lstUserYoutubeVideos;
        /// <summary>
        /// Starts disabled and is enabled only by the first item selection, so OK cannot be
        /// returned before SelectedYoutubeLink has been set.
        /// </summary>
        private CustomButton btnSelect;
        private CustomButton btnCancel;
        /// <summary>
        /// Overlay that shows the loading image while the background fetch runs; the Load handler
        /// shows it and the end of LoadUserYoutuebeVideos hides it.
        /// </summary>
        private CustomLoadingPanel pnlListHolder;
        private System.ComponentModel.Container components;

        #endregion


        #region Class methods

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="SelectVideoFromLibraryDialog" /> class.
        /// </summary>
        public SelectVideoFromLibraryDialog()
        {
            try
            {
                // Must run first: it sets the form's size and hooks the Load event, and
                // UpdateLayout later mirrors positions against that Width.
                InitializeComponent();
                
                // Creates the controls and their default left-to-right positions, which
                // UpdateLayout needs to exist before it can mirror them.
                InitDesigner();

                IsResizable = false;
                ShowMaxButton = false;
                ShowMinButton = false;

                SetControlsDirection();
                SetControlsText();
                // Runs after SetControlsDirection and InitDesigner because it reads each control's
                // current X and the form Width.
                UpdateLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        /// <summary>
        ///     Initializes the designer.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                lstUserYoutubeVideos = new CustomListBox();
                lstUserYoutubeVideos.ItemSelected += lstUserYoutubeVideos_ItemSelected;
                btnSelect = new CustomButton();
                btnSelect.Click += btnSelect_Click;
                btnCancel = new CustomButton();
                btnCancel.Click += btnCancel_Click;
                // Event handlers are attached as each control is created, so selection and button
                // clicks work as soon as the controls are added.
                pnlListHolder = new CustomLoadingPanel();
                SuspendLayout();

                // 
                // pnlListHolder
                // 
                pnlListHolder.Location = new Point(0, 30);
                // Covers nearly the same area as the list box so the loading image hides the list
                // while it is filled.
                pnlListHolder.Size = new Size(270, 235);

                // 
                // lstUserYoutubeVideos
                // 
                lstUserYoutubeVideos.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
                lstUserYoutubeVideos.BorderStyle = BorderStyle.None;
                lstUserYoutubeVideos.ItemWidth = 0;
                lstUserYoutubeVideos.Location = new Point(2, 31);
                lstUserYoutubeVideos.MultiSelect = false;
                lstUserYoutubeVideos.Name = "lstAnalysis";
                lstUserYoutubeVideos.Padding = new Padding(4);
                lstUserYoutubeVideos.SelectedIndex = -1;
                lstUserYoutubeVideos.SelectedItem = null;
                lstUserYoutubeVideos.ShowTick = false;
                lstUserYoutubeVideos.ShowVerticalScroll = true;
                lstUserYoutubeVideos.Size = new Size(266, 229);
                lstUserYoutubeVideos.TabIndex = 0;
                lstUserYoutubeVideos.TickDisplayMode = TickDisplayMode.SelectedOnly;
                lstUserYoutubeVideos.TickImage = null;
                lstUserYoutubeVideos.NonResizableFont = true;
                // 
                // btnSelect
                // 
                btnSelect.Location = new Point(40, 273);
                btnSelect.Name = "btnSelect";
                btnSelect.Size = new Size(75, 22);
                btnSelect.TabIndex = 23;
                btnSelect.NonResizableFont = true;
                // Disabled until lstUserYoutubeVideos_ItemSelected runs.
                btnSelect.Enabled = false;
                // 
                // btnCancel
                // 
                btnCancel.Location = new Point(125, 273);
                btnCancel.Name = "btnCancel";
                btnCancel.Size = new Size(75, 22);
                btnCancel.TabIndex = 23;
                btnCancel.NonResizableFont = true;
                // 
                // SelectVideoFromLibraryDialog
                // 
                Controls.Add(pnlListHolder);
                Controls.Add(lstUserYoutubeVideos);
                Controls.Add(btnSelect);
                Controls.Add(btnCancel);

                ResumeLayout(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


        /// <summary>
        ///     Sets the controls direction.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                // Only the form's RightToLeft is set here; control positions are mirrored
                // separately in UpdateLayout.
                if (GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        ///     Sets the controls text.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                TitleText = TcTextTranslation.ArabizingFormText(TextResources.Community.Informations.SELECT_VIDEO_FROM_LIBRARY_TITLE, 0);
                btnSelect.Text = TcTextTranslation.ArabizingFormText(TextResources.Community.Informations.SELECT_VIDEO_FROM_LIBRARY_BTNSELECT_TEXT, 1);
                btnCancel.Text = TcTextTranslation.ArabizingFormText(TextResources.Community.Informations.SELECT_VIDEO_FROM_LIBRARY_BTNCANCEL_TEXT, 2);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// For Arabic, moves each control to the mirrored X, Width minus control width minus old X,
        /// and keeps Y unchanged. With Width 270, btnSelect at 40 with width 75 moves to 155, and
        /// btnCancel at 125 moves to 70, so the two buttons swap sides. The list box at 2 with
        /// width 266 stays at 2.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    lstUserYoutubeVideos.Location = new Point(Width - lstUserYoutubeVideos.Size.Width - lstUserYoutubeVideos.Location.X, lstUserYoutubeVideos.Location.Y);
                    btnSelect.Location = new Point(Width - btnSelect.Size.Width - btnSelect.Location.X, btnSelect.Location.Y);
                    btnCancel.Location = new Point(Width - btnCancel.Size.Width - btnCancel.Location.X, btnCancel.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread started from the Load handler, so every control access here
        /// is marshalled to the UI thread through BeginInvoke.
        /// </summary>
        private void LoadUserYoutuebeVideos()
        {
            try
            {
                var videos = TcDataLoader.LoadVideosList();
                // A null result adds nothing to the list and shows no message, but the finally
                // block still hides the loading image.
                if (videos != null)
                {
                    // arrange them descending based on their inserted date.
                    SortedList<DateTime, object> orderedVideosByDescendingAddedDate = new SortedList<DateTime, object>(Comparer<DateTime>.Create((x, y) => y.CompareTo(x) != 0 ? y.CompareTo(x) : 1));
                    for (var i = 0; i < videos.Count(); i++)
                    {
                        var item = videos[i];

                        // Each entry is keyed by its parsed "inserted_at" value, and the raw JSON
                        // token is kept as the value for the UI pass below.
                        orderedVideosByDescendingAddedDate.Add(ConversionUtils.ParseDateTime(ConversionUtils.ToString(item["inserted_at"])), item);
                    }

                    // load items
                    base.BeginInvoke(new MethodInvoker(() =>
                    {
                        // With no videos, the user is warned and the dialog closes as Cancel; the
                        // foreach below then loops over an empty collection.
                        if (orderedVideosByDescendingAddedDate.Count < 1)
                        {
                            MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText(TextResources.Community.Informations.USER_HAS_NO_YOUTUBE_LINK, 0),
                                                                                         "",
                                                                                         TcTextTranslation.ArabizingFormText(TextResources.Community.Informations.NO_VIDEOS_TO_SELECT_FROM, 16)), this, false);
                            DialogResult = DialogResult.Cancel;
                            Close();
                        }

                        // the orderedVideosByDescendingAddedDate.values are the raw data.
                        foreach (JToken video in orderedVideosByDescendingAddedDate.Values)
                        {
                            // Entries missing either "source" or "id" are skipped, so the list can
                            // hold fewer items than the loader returned.
                            if (video["source"] != null && video["id"] != null)
                            {
                                string title = ConversionUtils.ToString(video["source"]);
                                string videoUrl = ConversionUtils.ToString(video["id"]);
                                lstUserYoutubeVideos.Items.Add(new CustomListBoxItem(title, videoUrl));
                            }
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // BeginInvoke needs a window handle, so the hide is queued only when one exists.
                // Because it is queued after the list-building delegate, the overlay hides after
                // the items are added.
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(HideLoadingImage));
                }
            }
        }
        
        /// <summary>
        ///     Handles the Load event of the frmSelectVideoFromLibrary control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        public void frm_SelectVideoFromLibrary_Load(object sender, EventArgs e)
        {
            try
            {
                // Shown on the UI thread before the background work starts, so the overlay is
                // visible during the whole fetch.
                ShowLoadingImage();

                var load = new MethodInvoker(LoadUserYoutuebeVideos);
                // Asynchronous delegate invocation runs LoadUserYoutuebeVideos on the thread pool
                // and keeps the form responsive; no callback is used, so completion is handled
                // entirely inside that method.
                load.BeginInvoke(null, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        ///     Handles the ItemSelected event of the lstUserYoutubeVideos control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CustomListBox.ItemActionEventArgs" /> instance containing the event data.</param>
        private void lstUserYoutubeVideos_ItemSelected(object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                // The link is the configured base link plus the selected item's Tag, which holds
                // the video's "id". If SelectedItem is null, the exception is logged and the
                // button state does not change.
                SelectedYoutubeLink = AppConfiguration.GetInstance.Links.Link_VideoYoutubeLink + lstUserYoutubeVideos.SelectedItem.Tag;
                btnSelect.Enabled = true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        ///     Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves SelectedYoutubeLink as it was, so callers should read it only after an OK
            // result.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        ///     Handles the Click event of the btnSelect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Reachable only after a selection has enabled the button, so SelectedYoutubeLink is
            // set when OK is returned.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ShowLoadingImage()
        {
            // Called from the Load handler on the UI thread.
            pnlListHolder.ShowLoadingImage();
        }

        private void HideLoadingImage()
        {
            // Called only through BeginInvoke from the background loader.
            pnlListHolder.HideLoadingImage();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only when disposing explicitly and only when it
            // exists, then lets the base class release the form's own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Makes the size fixed by setting equal minimum, maximum and current sizes of 270 by 305.
        /// AutoScaleMode None keeps the pixel positions from InitDesigner unscaled, which the
        /// mirroring arithmetic in UpdateLayout depends on.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            Load += frm_SelectVideoFromLibrary_Load;
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(270, 305);
            MaximumSize = new Size(270, 305);
            MinimumSize = new Size(270, 305);
            Size = new Size(270, 305);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = string.Empty;
            ShowIcon = false;
            Text = string.Empty;
            ResumeLayout(false);
        }
        #endregion
    }
}
