/*
 * Shows a top-most wait dialog that, once loaded, extracts the flat-file database TAR archive into
 * the flat database folder on a background thread. It then writes a flag file recording the size
 * and write time of a "db" archive in the startup folder, and deletes the corrupted-files folder.
 * The constructor builds the controls first and then applies Arabic direction, text and a mirrored
 * layout. The worker hands control back to the UI thread with Invoke. On success the dialog closes
 * with OK. On failure it deletes the partly extracted folder, clears its path, shows an error and
 * closes with Cancel.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Microsoft.VisualBasic.CompilerServices;
using FenvoVo.CustomControls;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.FlatFiles
{
    [DesignerGenerated]
    public class ExtractingFlatFilesDialog : CustomForm
    {
        internal CustomLabel lblCaption;
        private PictureBox pbImageLoading;
        private Container components;

        public ExtractingFlatFilesDialog()
        {
            this.InitializeComponent();
            // Creates the label and picture box, which every later step in the constructor reads
            // or moves, so it must run before them.
            this.InitDesigner();
            base.IsResizable = false;
            base.ShowCloseButton = false;
            base.ShowMaxButton = false;
            base.ShowMinButton = false;
            base.ShowInTaskbar = false;
            base.TopMost = true;
            this.SetControlsDirection();
            this.SetControlsText();
            // Runs last because it mirrors positions against the form width, which needs the
            // controls already placed and sized.
            this.UpdateLayout();
        }

        private void InitDesigner()
        {
            this.lblCaption = new CustomLabel();
            this.pbImageLoading = new PictureBox();
            base.SuspendLayout();
            this.lblCaption.BackColor = Color.Transparent;
            this.lblCaption.Location = new Point(72, 55);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(460, 23);
            this.lblCaption.TabIndex = 1;
            this.lblCaption.Text = "Extracting database based on your subscription...";
            this.pbImageLoading = new PictureBox();
            this.pbImageLoading.Image = ObtaRia.Main.CurrentTheme.ChartWaitingAnimatedImage;
            this.pbImageLoading.Location = new Point(62, 80);
            this.pbImageLoading.Size = new Size(460, 20);
            this.pbImageLoading.Padding = new Padding(0);
            this.pbImageLoading.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbImageLoading.BackColor = Color.Transparent;
            // Kept hidden until StartUpdate begins the work.
            this.pbImageLoading.Visible = false;
            base.Controls.Add(this.pbImageLoading);
            base.Controls.Add(this.lblCaption);
            base.ResumeLayout(false);
        }

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            base.ShowIcon = true;
            RightToLeft = RightToLeft.Yes;
            this.lblCaption.RightToLeft = RightToLeft.Yes;
            this.pbImageLoading.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            this.Text = TcTextTranslation.ArabizingFormText("Extracting Database", 0);
            base.TitleText = TcTextTranslation.ArabizingFormText("Update Database", 0);
            // Left blank here; StartUpdate fills it with the wait message when the form loads.
            this.lblCaption.Text = "";
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            // Reached only for Arabic, and flips each control horizontally inside the form.
            IEnumerator enumerator = base.Controls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Control control = (Control)enumerator.Current;
                    // The new X is the old gap from the right edge; with a form width of 605, the
                    // label at X 72 and width 460 moves to 605 - 460 - 72 = 73.
                    control.Location = new Point(base.Width - control.Size.Width - control.Location.X, control.Location.Y);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                disposable?.Dispose();
            }
        }

        public void frm_ExtractingFlatFiles_Load(object sender, EventArgs e)
        {
            this.StartUpdate();
        }

        private void StartUpdate()
        {
            try
            {
                this.lblCaption.Text = TcTextTranslation.ArabizingFormText("Please wait ...", 1);
                this.pbImageLoading.Visible = true;
                // Runs UpdateData asynchronously so the dialog keeps painting; the result is never
                // collected, so UpdateData handles its own exceptions.
                new Action(this.UpdateData).BeginInvoke(null, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void UpdateData()
        {
            try
            {
                // Extraction comes first because the flag file is written into the extracted
                // folder.
                this.ExtractDatabase();
                this.UpdateNeedNewFlatFilesID();
                this.ClearAllCorruptedDataFiles();
                // The worker thread cannot touch the form's controls, so closing is marshalled to
                // the UI thread.
                base.Invoke(new MethodInvoker(this.CompletedProgressWithoutErrors));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                // Removes whatever was partly extracted; the path is reset to null only when that
                // folder existed.
                if (Directory.Exists(FilesPaths.FlatDatabasePath))
                {
                    try
                    {
                        Directory.Delete(FilesPaths.FlatDatabasePath, true);
                    }
                    catch (Exception deleteEx)
                    {
                        ServerLogger.Instance.LogError(deleteEx);
                    }
                    FilesPaths.FlatDatabasePath = null;
                }
                // Runs whether or not the cleanup delete succeeded.
                base.Invoke(new MethodInvoker(this.CompletedProgressWithErrors));
            }
        }

        private void ExtractDatabase()
        {
            string pathToFile = FilesPaths.PATH_FLAT_FILE_TAR;
            string outputFolder = FilesPaths.FlatDatabasePath;
            FileUtils.ExtractTARArchive(pathToFile, outputFolder);
        }

        private void UpdateNeedNewFlatFilesID()
        {
            FileInfo fileInfo = new FileInfo(FilesPaths.ApplicationStartUpPath + ConversionUtils.ToString(Path.DirectorySeparatorChar) + "db" + FilesPaths.TAR_EXTENSION);
            // Size in bytes, joined below with " , " to the write time in day/month/year form with
            // a 12-hour clock and milliseconds.
            string param1 = ConversionUtils.ToString(fileInfo.Length);
            string param2 = ConversionUtils.ToString(fileInfo.LastWriteTime, "dd/M/yyyy hh:mm:ss.fff");
            string text = FilesPaths.FlatDatabasePath + Path.DirectorySeparatorChar + "NeedUpdateFlatFiles_Id.flg";
            string contents = param1 + " , " + param2;
            // Writes the flag file and waits until the write has finished.
            FileUtils.WriteAllTextAndBlockTillFinished(text, contents);
        }

        private void ClearAllCorruptedDataFiles()
        {
            FileUtils.DeleteDirectoryRecursive(FilesPaths.PATH_MarkAsCorruptedFiles);
        }

        private void ErrorOccured(string errorText)
        {
            try
            {
                // Skips the message box and closing when the form has no window handle.
                if (base.IsHandleCreated)
                {
                    this.pbImageLoading.Visible = false;
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Update Database", 0), "", errorText), this, false);
                    this.lblCaption.Text = errorText;
                    // Cancel tells the caller that the extraction failed.
                    base.DialogResult = DialogResult.Cancel;
                    base.Close();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        
        private void CompletedProgress()
        {
            try
            {
                this.pbImageLoading.Visible = false;
                // OK tells the caller that extraction, the flag file and the cleanup all
                // completed.
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on explicit disposal; the base form then
            // disposes the rest.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.components = new Container();
            this.Load += frm_ExtractingFlatFiles_Load;
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(605, 140);
            this.MaximumSize = new Size(1920, 1080);
            base.Name = "frm_ExtractingFlatFiles";
            this.Text = "Database";
            base.ResumeLayout(false);
        }

        private void CompletedProgressWithoutErrors()
        {
            this.CompletedProgress();
            // Pumps pending window messages so the close takes effect before the invoked call
            // returns to the worker.
            Application.DoEvents();
        }

        private void CompletedProgressWithErrors()
        {
            this.ErrorOccured(TcTextTranslation.ArabizingFormText("Can't copy database, Please contact your administrator.", 2));
            Application.DoEvents();
        }
    }
}
