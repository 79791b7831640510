/*
 * Presents and edits the ZenraNix settings held in a clsApplicationProperties_ZenraNixSettings
 * object: a main update option, a files folder, a 30-minute update option, a forced rebuild option
 * and an on-demand update option. The constructor builds the controls, loads the stored values
 * through SetProperties and disables the whole control while an UpdatingZenraNixFilesDialog
 * instance is running. The click handlers guard switching updates on, offering to download flat
 * files for subscribed markets and unticking the box when the user declines or the request fails.
 * GetProperties is the write-back path: it logs changed options, decides whether a rebuild is
 * needed by comparing the boxes with the stored values, writes the values back and, if needed,
 * opens the rebuild dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ChartControl4;
using Common;
using Common.Market;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.ZenraNix;
using TickerChartLive_Properties;
using DialogResult = System.Windows.Forms.DialogResult;


namespace TickerChartLive.Views.Controls.ApplicationSettings
{

    /// <summary>
    /// Child controls are built in InitDesigner, while InitializeComponent only sizes the control
    /// itself; the constructor runs both and then loads the stored settings.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public class ApplicationZenraNixSettingsControl : UserControl
    {

        #region Fields

        /// <summary>
        /// Stays null unless something assigns it; Dispose only disposes it when it is set.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Settings object handed to the constructor. SetProperties reads it into the controls, and
        /// GetProperties compares the controls against it before overwriting it, so until that
        /// write its values are the 'before' side of every change check.
        /// </summary>
        private clsApplicationProperties_ZenraNixSettings Properties;

        private cntrl_PanleEx cntrl_PanleEx1;
        private CustomCheckBox checkBoxUpdateZenraNix;
        private CustomLabel lblZenraNixFiles;
        private CustomTextBox txtZenraNixFiles;
        private CustomButton btnZenraNixFilePath;
        private CustomCheckBox checkBoxEnableOnDemandUpdateZenraNix;
        private CustomCheckBox checkBoxUpdate30Minutes;
        private CustomCheckBox rbForceRebuildZenraNixFiles;
        #endregion
        #region Overridden Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even when disposing the container throws.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Sets only this control's own 580 by 430 size; the panel added in InitDesigner covers the
        /// same area.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Size = new System.Drawing.Size(580, 430);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void InitDesigner()
        {
            this.cntrl_PanleEx1 = new cntrl_PanleEx();
            this.checkBoxUpdateZenraNix = new FenvoVo.CustomControls.CustomCheckBox();
            this.checkBoxEnableOnDemandUpdateZenraNix = new FenvoVo.CustomControls.CustomCheckBox();
            this.checkBoxUpdate30Minutes = new FenvoVo.CustomControls.CustomCheckBox();
            this.lblZenraNixFiles = new FenvoVo.CustomControls.CustomLabel();
            this.txtZenraNixFiles = new FenvoVo.CustomControls.CustomTextBox();
            this.btnZenraNixFilePath = new FenvoVo.CustomControls.CustomButton.CustomButton();
            // The browse button fills the path text box from a folder picker; it starts disabled
            // and is enabled by SetProperties or by the main option's click handler.
            this.btnZenraNixFilePath.Click += new System.EventHandler(this.BtnZenraNixFilePath_Click);
            this.rbForceRebuildZenraNixFiles = new FenvoVo.CustomControls.CustomCheckBox();
            this.SuspendLayout();
            // 
            // cntrl_PanleEx1
            // 
            this.cntrl_PanleEx1.Controls.Add(this.checkBoxUpdateZenraNix);
            this.cntrl_PanleEx1.Controls.Add(this.checkBoxEnableOnDemandUpdateZenraNix);
            this.cntrl_PanleEx1.Controls.Add(this.lblZenraNixFiles);
            this.cntrl_PanleEx1.Controls.Add(this.txtZenraNixFiles);
            this.cntrl_PanleEx1.Controls.Add(this.btnZenraNixFilePath);
            this.cntrl_PanleEx1.Controls.Add(this.rbForceRebuildZenraNixFiles);
            this.cntrl_PanleEx1.Controls.Add(this.checkBoxUpdate30Minutes);
            // Docked to fill, so the panel resizes with the control and the fixed size below only
            // holds until layout runs.
            this.cntrl_PanleEx1.Dock = DockStyle.Fill;
            this.cntrl_PanleEx1.Location = new System.Drawing.Point(0, 0);
            this.cntrl_PanleEx1.Mirrored = false;
            this.cntrl_PanleEx1.Size = new System.Drawing.Size(580, 430);
            // 
            // checkBoxUpdateZenraNix
            // 
            this.checkBoxUpdateZenraNix.Click += new System.EventHandler(this.ChkUpdateZenraNix_CheckedChanged);
            this.checkBoxUpdateZenraNix.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxUpdateZenraNix.Location = new System.Drawing.Point(30, 20);
            this.checkBoxUpdateZenraNix.Size = new System.Drawing.Size(210, 22);
            this.checkBoxUpdateZenraNix.UseVisualStyleBackColor = false;
            this.checkBoxUpdateZenraNix.NonResizableFont = true;
            // 
            // checkBoxEnableOnDemandUpdateZenraNix
            // 
            this.checkBoxEnableOnDemandUpdateZenraNix.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxEnableOnDemandUpdateZenraNix.Location = new System.Drawing.Point(30, 200);
            this.checkBoxEnableOnDemandUpdateZenraNix.Size = new System.Drawing.Size(230, 22);
            this.checkBoxEnableOnDemandUpdateZenraNix.UseVisualStyleBackColor = false;
            this.checkBoxEnableOnDemandUpdateZenraNix.NonResizableFont = true;
            // As with the main option, only a user click runs the administrator and download
            // checks.
            this.checkBoxEnableOnDemandUpdateZenraNix.Click += new System.EventHandler(this.ChkEnableOnDemandUpdateZenraNix_OnClick);
            // 
            // lblZenraNixFiles
            // 
            this.lblZenraNixFiles.AutoSize = true;
            this.lblZenraNixFiles.BackColor = System.Drawing.Color.Transparent;
            this.lblZenraNixFiles.Location = new System.Drawing.Point(50, 60);
            this.lblZenraNixFiles.Size = new System.Drawing.Size(134, 18);
            this.lblZenraNixFiles.NonResizableFont = true;
            // The label starts greyed out, matching the unchecked main option until SetProperties
            // runs.
            this.lblZenraNixFiles.MarkAsDisabled = true;
            // 
            // txtZenraNixFiles
            // 
            this.txtZenraNixFiles.Location = new System.Drawing.Point(53, 87);
            this.txtZenraNixFiles.Size = new System.Drawing.Size(417, 24);
            // These controls start disabled. SetProperties enables them only when ZenraNix
            // updating is stored as on.
            this.txtZenraNixFiles.Enabled = false;
            // 
            // btnZenraNixFilePath
            // 
            this.btnZenraNixFilePath.Location = new System.Drawing.Point(476, 87);
            this.btnZenraNixFilePath.Size = new System.Drawing.Size(88, 22);
            this.btnZenraNixFilePath.NonResizableFont = true;
            this.btnZenraNixFilePath.Enabled = false;
            // 
            // rbForceRebuildZenraNixFiles
            // 
            this.rbForceRebuildZenraNixFiles.BackColor = System.Drawing.Color.Transparent;
            this.rbForceRebuildZenraNixFiles.Location = new System.Drawing.Point(53, 150);
            this.rbForceRebuildZenraNixFiles.Size = new System.Drawing.Size(210, 22);
            this.rbForceRebuildZenraNixFiles.UseVisualStyleBackColor = false;
            this.rbForceRebuildZenraNixFiles.NonResizableFont = true;
            this.rbForceRebuildZenraNixFiles.Enabled = false;
            // 
            // checkBoxUpdate30Minutes
            // 
            this.checkBoxUpdate30Minutes.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxUpdate30Minutes.Location = new System.Drawing.Point(53, 120);
            this.checkBoxUpdate30Minutes.Size = new System.Drawing.Size(210, 22);
            this.checkBoxUpdate30Minutes.UseVisualStyleBackColor = false;
            this.checkBoxUpdate30Minutes.NonResizableFont = true;
            this.checkBoxUpdate30Minutes.Enabled = false;
            // 
            // ApplicationZenraNixSettingsControl
            // 
            this.Controls.Add(this.cntrl_PanleEx1);
            this.cntrl_PanleEx1.ResumeLayout(false);
            this.cntrl_PanleEx1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region ControlsText

        /// <summary>
        /// Captions come from TcTextTranslation by key and id rather than being set in
        /// InitDesigner, so this must run after InitDesigner has created the controls.
        /// </summary>
        private void SetControlsText()
        {
            // set text to form's controls.
            checkBoxUpdateZenraNix.Text = TcTextTranslation.ArabizingFormText("Update_ZenraNix", 74);
            checkBoxEnableOnDemandUpdateZenraNix.Text = TcTextTranslation.ArabizingFormText("Enable_Update_On_Demand", 85);
            checkBoxUpdate30Minutes.Text = TcTextTranslation.ArabizingFormText("Update_30_Minutes", 82);
            rbForceRebuildZenraNixFiles.Text = TcTextTranslation.ArabizingFormText("Force_Rebuild_From_Database", 77);
            lblZenraNixFiles.Text = TcTextTranslation.ArabizingFormText("Metatstock_Location", 75);
            btnZenraNixFilePath.Text = TcTextTranslation.ArabizingFormText("Browse", 76);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Order matters: the controls must exist before SetControlsText and SetProperties touch
        /// them, and Properties must be assigned before SetProperties reads it.
        /// </summary>
        public ApplicationZenraNixSettingsControl(clsApplicationProperties_ZenraNixSettings Properties)
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            InitializeComponent();
            InitDesigner();
            this.Properties = Properties;
            SetControlsText();
            SetProperties();
            // While an update dialog is running the whole control is disabled, and GetProperties
            // then returns without writing, so the stored settings are left as they were.
            this.Enabled = !UpdatingZenraNixFilesDialog.InstanceRunning;
        }

        /// <summary>
        /// Pushes the stored values into the controls and enables the dependent options only when
        /// the main update option is on. Example: UpdateZenraNixData false leaves the browse
        /// button, the 30-minute box and the rebuild box disabled, even if
        /// UpdateZenraNixData_30Minutes is true and its box shows checked.
        /// </summary>
        public void SetProperties()
        {
            checkBoxUpdateZenraNix.Checked = Properties.UpdateZenraNixData;
            lblZenraNixFiles.MarkAsDisabled = !checkBoxUpdateZenraNix.Checked;
            btnZenraNixFilePath.Enabled = checkBoxUpdateZenraNix.Checked;
            checkBoxUpdate30Minutes.Enabled = checkBoxUpdateZenraNix.Checked;
            rbForceRebuildZenraNixFiles.Enabled = checkBoxUpdateZenraNix.Checked;
            lblZenraNixFiles.MarkAsDisabled = !checkBoxUpdateZenraNix.Checked;
            // On-demand update is never disabled by the main option, so it can be on while
            // ZenraNix updating is off.
            checkBoxEnableOnDemandUpdateZenraNix.Checked = Properties.EnableOnDemandUpdateZenraNix;
            // The path is shown as stored, without the folder check GetProperties applies when
            // saving.
            txtZenraNixFiles.Text = Properties.ZenraNixFilesPath;
            checkBoxUpdate30Minutes.Checked = Properties.UpdateZenraNixData_30Minutes;
        }

        /// <summary>
        /// Call this to save. TrackSelection and ShouldRebuildZenraNixData must run before any
        /// Properties field is written, because both compare the boxes with the stored values;
        /// after the writes they would see no change and would neither log nor rebuild.
        /// </summary>
        public void GetProperties()
        {
            if (!Enabled)
            {
                return;
            }

            TrackSelection();
            var rebuildZenraNixData = ShouldRebuildZenraNixData();
            Properties.EnableOnDemandUpdateZenraNix = checkBoxEnableOnDemandUpdateZenraNix.Checked;
            Properties.UpdateZenraNixData = checkBoxUpdateZenraNix.Checked;
            // Only a non-blank path naming an existing folder replaces the stored one; otherwise
            // the old path is kept without any message. The untrimmed text is what gets stored.
            if (IsValidPath(txtZenraNixFiles.Text))
            {
                Properties.ZenraNixFilesPath = txtZenraNixFiles.Text;
            }
            Properties.UpdateZenraNixData_30Minutes = checkBoxUpdate30Minutes.Checked;
            // The rebuild runs after every field is written, since RebuildZenraNixFiles copies
            // these Properties values into the application-wide settings.
            if (rebuildZenraNixData)
            {
                RebuildZenraNixFiles();
            }
        }

        /// <summary>
        /// Returns true on the first reason found: forced rebuild ticked, an option turned from off
        /// to on, or a valid new path. Turning an option off never triggers a rebuild by itself.
        /// Example: stored UpdateZenraNixData false with its box now checked gives true at the
        /// second test; all options unchanged, the same path and rebuild unticked falls through to
        /// false.
        /// </summary>
        private bool ShouldRebuildZenraNixData()
        {
            if (rbForceRebuildZenraNixFiles.Checked)
            {
                return true;
            }
            if (checkBoxUpdateZenraNix.Checked && !Properties.UpdateZenraNixData)
            {
                return true;
            }
            if (checkBoxEnableOnDemandUpdateZenraNix.Checked && !Properties.EnableOnDemandUpdateZenraNix)
            {
                return true;
            }
            if (checkBoxUpdate30Minutes.Checked && !Properties.UpdateZenraNixData_30Minutes)
            {
                return true;
            }
            // The comparison is exact, so a path differing only in letter case or surrounding
            // spaces counts as changed if it still names an existing folder.
            var pathChanged = txtZenraNixFiles.Text != Properties.ZenraNixFilesPath;
            if (IsValidPath(txtZenraNixFiles.Text) && pathChanged)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Trims before checking, so blank or whitespace-only text is rejected before touching the
        /// file system; any other text must name an existing directory, and a path to a file fails.
        /// </summary>
        private bool IsValidPath(string path)
        {
            path = path.Trim();
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            if (!System.IO.Directory.Exists(path))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Logs one server action for each of the three options whose box differs from its stored
        /// value; unchanged options log nothing. The 30-minute option reports through the same
        /// message types as the main update option.
        /// </summary>
        private void TrackSelection()
        {
            if (checkBoxEnableOnDemandUpdateZenraNix.Checked != Properties.EnableOnDemandUpdateZenraNix)
            {
                if (checkBoxEnableOnDemandUpdateZenraNix.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.EnableUpdateOnDemandZenraNixMarkedAsTrue, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.EnableUpdateOnDemandZenraNixMarkedAsFalse, "", "");
                }
            }
            if (checkBoxUpdateZenraNix.Checked != Properties.UpdateZenraNixData)
            {
                if (checkBoxUpdateZenraNix.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UpdateZenraNixFilesMarkedAsTrue, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UpdateZenraNixFilesMarkedAsFalse, "", "");
                }
            }
            if (checkBoxUpdate30Minutes.Checked != Properties.UpdateZenraNixData_30Minutes)
            {
                if (checkBoxUpdate30Minutes.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UpdateZenraNixFilesMarkedAsTrue, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.UpdateZenraNixFilesMarkedAsFalse, "", "");
                }
            }
        }

        #endregion
        #region Events

        /// <summary>
        /// Runs when the user clicks the main option. Switching it on when no subscribed market has
        /// a local flat file leads to three exits that untick it again: no subscribed markets
        /// lacking a file, a declined download prompt, or a failed download request. Switching it
        /// off skips these checks.
        /// </summary>
        private void ChkUpdateZenraNix_CheckedChanged(object sender, EventArgs e)
        {
            List<MarketRowInfo> subscribedMarketsWithoutFlatFiledList;
            if (!HistoricalDataService.Instance.IsAnyOfSubscribedMarketsHasLocalFlatFile(out subscribedMarketsWithoutFlatFiledList) && checkBoxUpdateZenraNix.Checked)
            {
                // An empty list here means there are no subscribed markets to download for, so the
                // user is told to subscribe first.
                if (subscribedMarketsWithoutFlatFiledList.Count == 0)
                {
                    MessageBoxService.ShowMessageBox(
                       new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Application_Settings", 0),
                           "",
                           TcTextTranslation.ArabizingFormText("Subscribe before download", 338)), this.FindForm(), false);

                    checkBoxUpdateZenraNix.Checked = false;
                    return;
                }
                if (MessageBoxService.ShowMessageBox(
                        new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Application_Settings", 0),
                            "",
                            TcTextTranslation.ArabizingFormText("Download Premium Market Data Ask", 139),
                            TcTextTranslation.ArabizingFormText("Download Premium Market Data Ask", 140),
                            TcTextTranslation.ArabizingFormText("Download Premium Market Data Ask", 141)), this.FindForm(), false) !=
                    DialogResult.Yes)
                {
                    checkBoxUpdateZenraNix.Checked = false;
                    return;
                }
                // The box stays checked only when the download request reports success.
                if (!HistoricalDataService.Instance.DownloadFlatFilesForRealTimeMarketsRequested())
                {
                    checkBoxUpdateZenraNix.Checked = false;
                    return;
                }
            }
            // Reached when the option is switched off or the checks pass; the dependent controls
            // follow the box's final state.
            lblZenraNixFiles.MarkAsDisabled = !checkBoxUpdateZenraNix.Checked;
            btnZenraNixFilePath.Enabled = checkBoxUpdateZenraNix.Checked;
            checkBoxUpdate30Minutes.Enabled = checkBoxUpdateZenraNix.Checked;
            rbForceRebuildZenraNixFiles.Enabled = checkBoxUpdateZenraNix.Checked;
            lblZenraNixFiles.MarkAsDisabled = !checkBoxUpdateZenraNix.Checked;
        }

        /// <summary>
        /// Only the switch to on is guarded; unticking is accepted without prompts. Turning it on
        /// needs administrator rights first, then goes through the same flat-file checks as the
        /// main option, unticking the box on each refusal or failure.
        /// </summary>
        private void ChkEnableOnDemandUpdateZenraNix_OnClick(object sender, EventArgs eventArgs)
        {
            if (!checkBoxEnableOnDemandUpdateZenraNix.Checked)
            {
                return;
            }
            if (!OsUtils.IsAdminstratorUser())
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Application_Settings", 0),
                        "",
                        TcTextTranslation.ArabizingFormText("Need Host Admin Rights", 313)), this.FindForm(), false);
                checkBoxEnableOnDemandUpdateZenraNix.Checked = false;
                return;
            }
            List<MarketRowInfo> subscribedMarketsWithoutFlatFiledList;
            if (!HistoricalDataService.Instance.IsAnyOfSubscribedMarketsHasLocalFlatFile(out subscribedMarketsWithoutFlatFiledList))
            {
                if (subscribedMarketsWithoutFlatFiledList.Count == 0)
                {
                    MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Application_Settings", 0),
                        "",
                        TcTextTranslation.ArabizingFormText("Subscribe before download", 338)), this.FindForm(), false);
                    checkBoxEnableOnDemandUpdateZenraNix.Checked = false;
                    return;
                }
                if (MessageBoxService.ShowMessageBox(
                    new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Application_Settings", 0),
                        "",
                        TcTextTranslation.ArabizingFormText("Download Premium Market Data Ask", 139),
                        TcTextTranslation.ArabizingFormText("Download Premium Market Data Ask", 140),
                        TcTextTranslation.ArabizingFormText("Download Premium Market Data Ask", 141)), this.FindForm(), false) !=
                    DialogResult.Yes)
                {
                    checkBoxEnableOnDemandUpdateZenraNix.Checked = false;
                    return;
                }
                if (!HistoricalDataService.Instance.DownloadFlatFilesForRealTimeMarketsRequested())
                {
                    checkBoxEnableOnDemandUpdateZenraNix.Checked = false;
                }
            }
        }

        /// <summary>
        /// Opens a folder picker starting at the current text; the text box changes only when the
        /// user confirms with OK, so a cancelled pick leaves it as it was.
        /// </summary>
        private void BtnZenraNixFilePath_Click(object sender, EventArgs e)
        {
            var dialog = new FolderBrowserDialog();
            dialog.RootFolder = Environment.SpecialFolder.Desktop;
            dialog.SelectedPath = txtZenraNixFiles.Text;
            dialog.ShowNewFolderButton = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtZenraNixFiles.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Copies the four saved values into ApplicationStateService's shared settings before the
        /// dialog opens, then passes the dialog the live box states and the raw path text; that
        /// text can differ from Properties.ZenraNixFilesPath when it failed the folder check in
        /// GetProperties.
        /// </summary>
        private void RebuildZenraNixFiles()
        {
            ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.ZenraNixFilesPath = Properties.ZenraNixFilesPath;
            ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.EnableOnDemandUpdateZenraNix = Properties.EnableOnDemandUpdateZenraNix;
            ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.UpdateZenraNixData = Properties.UpdateZenraNixData;
            ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.UpdateZenraNixData_30Minutes = Properties.UpdateZenraNixData_30Minutes;

            var updatingZenraNixFilesDialog = new UpdatingZenraNixFilesDialog();
            updatingZenraNixFilesDialog.UpdateZenraNixChecked = checkBoxUpdateZenraNix.Checked;
            updatingZenraNixFilesDialog.ZenraNixBuildPath = txtZenraNixFiles.Text;
            updatingZenraNixFilesDialog.UpdateZenraNix30Minutes = checkBoxUpdate30Minutes.Checked;
            // Invoke runs Show on the thread that owns the main form and blocks until that call
            // returns.
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(updatingZenraNixFilesDialog.Show));
        }

        #endregion
        /// <summary>
        /// Every change to RightToLeft, in either direction, sets the panel's Mirrored flag to
        /// true.
        /// </summary>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            cntrl_PanleEx1.Mirrored = true;
        }
    }
}
