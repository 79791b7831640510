/*
 * Runs a full ZenraNix update behind a small progress dialog and lets the user confirm or cancel
 * it. The Load handler, wired in InitializeComponent, starts the update on the
 * TickerChart_ZenraNix singleton and passes five callbacks bound to this instance; these callbacks
 * drive the label, the progress bar and which button is enabled. A static flag, raised in Load and
 * cleared in OnClosed, stops a second dialog from starting another update while one is open. OK
 * copies three caller-supplied values into the application's ZenraNix settings, and Cancel asks
 * the service to stop. Every method catches its own exceptions and logs them, so a failure skips
 * the rest of that method only.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.ApplicationProperties;

namespace TickerChartLive.Views.Dialogs.ZenraNix;

public partial class UpdatingZenraNixFilesDialog : CustomDialogBox
{
    /// <summary>
    /// Shared by all instances. It stays true from the Load of the dialog that started an update
    /// until that same dialog closes.
    /// </summary>
    private static bool instanceRunning;

    private bool updateZenraNixChecked;

    private string zenraNixBuildPath;

    private bool updateZenraNix30Minutes;

    /// <summary>
    /// Only the dialog that raised the static flag sets this. That way a dialog turned away in Load
    /// does not clear, in OnClosed, the flag held by the dialog that is still running.
    /// </summary>
    private bool ownsInstanceFlag;

    public static bool InstanceRunning
    {
        get
        {
            return instanceRunning;
        }
        private set
        {
            instanceRunning = value;
        }
    }

    /// <summary>
    /// The caller sets this and the next two properties before showing the dialog. They are read
    /// only in btnOk_Click, which writes them into the settings unchanged, including a null path.
    /// </summary>
    public bool UpdateZenraNixChecked
    {
        get
        {
            return updateZenraNixChecked;
        }
        set
        {
            updateZenraNixChecked = value;
        }
    }

    public string ZenraNixBuildPath
    {
        get
        {
            return zenraNixBuildPath;
        }
        set
        {
            zenraNixBuildPath = value;
        }
    }

    public bool UpdateZenraNix30Minutes
    {
        get
        {
            return updateZenraNix30Minutes;
        }
        set
        {
            updateZenraNix30Minutes = value;
        }
    }

    public UpdatingZenraNixFilesDialog()
    {
        try
        {
            InitializeComponent();
            // InitDesigner creates the controls that every later step reads, so it must come
            // first. If it throws partway, the later steps hit null controls, log the errors and
            // skip their work.
            InitDesigner();
            base.IsResizable = false;
            // With the close button hidden, the ways to leave are OK, Cancel, Esc through
            // CancelButton, or a cancel callback from the service.
            base.ShowCloseButton = false;
            base.ShowMaxButton = false;
            base.ShowMinButton = true;
            base.ShowInTaskbar = true;
            base.TopMost = true;
            // Pressing Esc runs btnCancel_Click, so it cancels the service request as well as
            // ending the dialog.
            base.CancelButton = btnCancel;
            SetControlsDirection();
            SetControlsText();
            // Runs after SetControlsDirection and only mirrors positions, so the right-to-left
            // flags and the mirrored layout always apply together.
            UpdateLayout();
        }
        catch (Exception exception)
        {
            ProjectData.SetProjectError(exception);
            Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            ProjectData.ClearProjectError();
        }
    }

    /// <summary>
    /// Builds the four controls in code at fixed pixel positions, in addition to the form settings
    /// from InitializeComponent.
    /// </summary>
    private void InitDesigner()
    {
        try
        {
            lblPercentage = new CustomLabel();
            btnCancel = new CustomButton();
            btnCancel.Click += btnCancel_Click;
            prgUploadProgress = new CustomProgressBar();
            btnOk = new CustomButton();
            btnOk.Click += btnOk_Click;
            SuspendLayout();
            lblPercentage.BackColor = global::System.Drawing.Color.Transparent;
            lblPercentage.Location = new global::System.Drawing.Point(72, 65);
            lblPercentage.Name = "lblPercentage";
            lblPercentage.Size = new global::System.Drawing.Size(460, 23);
            lblPercentage.TabIndex = 1;
            lblPercentage.Text = "lblPersent";
            btnCancel.Location = new global::System.Drawing.Point(305, 162);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new global::System.Drawing.Size(98, 22);
            btnCancel.TabIndex = 2;
            prgUploadProgress.BackColor = global::System.Drawing.Color.Transparent;
            prgUploadProgress.Location = new global::System.Drawing.Point(72, 91);
            // The bar's range is 0 to 100. Its starting value of 20 is reset to 0 in StartUpdate
            // before any progress arrives.
            prgUploadProgress.MaximumValue = 100;
            prgUploadProgress.MinimumValue = 0;
            prgUploadProgress.Name = "prgUploadProgress";
            prgUploadProgress.ProgressBarValue = 20;
            prgUploadProgress.RightToLeft = global::System.Windows.Forms.RightToLeft.No;
            prgUploadProgress.Size = new global::System.Drawing.Size(460, 25);
            prgUploadProgress.TabIndex = 4;
            btnOk.Location = new global::System.Drawing.Point(201, 162);
            btnOk.Name = "btnOk";
            btnOk.Size = new global::System.Drawing.Size(98, 22);
            btnOk.TabIndex = 5;
            base.Controls.Add(btnOk);
            base.Controls.Add(prgUploadProgress);
            base.Controls.Add(btnCancel);
            base.Controls.Add(lblPercentage);
            ResumeLayout(performLayout: false);
        }
        catch (Exception exception2)
        {
            ProjectData.SetProjectError(exception2);
            Common.ServerLogger.ServerLogger.Instance.LogError(exception2);
            ProjectData.ClearProjectError();
        }
    }

    private void SetControlsDirection()
    {
        try
        {
            // Non-Arabic sessions keep the default left-to-right settings and no form icon.
            if (Common.GlobalFlags.IsArabic)
            {
                base.ShowIcon = true;
                RightToLeft = global::System.Windows.Forms.RightToLeft.Yes;
                lblPercentage.RightToLeft = global::System.Windows.Forms.RightToLeft.Yes;
                prgUploadProgress.RightToLeft = global::System.Windows.Forms.RightToLeft.Yes;
                btnCancel.RightToLeft = global::System.Windows.Forms.RightToLeft.Yes;
                btnOk.RightToLeft = global::System.Windows.Forms.RightToLeft.Yes;
            }
        }
        catch (Exception exception)
        {
            ProjectData.SetProjectError(exception);
            Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            ProjectData.ClearProjectError();
        }
    }

    private void SetControlsText()
    {
        try
        {
            // Replaces the "Connecting…" title set in InitializeComponent.
            Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("UpdatingZenraNixDialog1", 0);
            TitleText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("UpdatingZenraNixDialog2", 0);
            // Clears the designer placeholder text so the label stays empty until the first status
            // callback.
            lblPercentage.Text = "";
            btnCancel.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("CommonCancelButton", 1);
            btnOk.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("CommonOkButton", 9);
        }
        catch (Exception exception)
        {
            ProjectData.SetProjectError(exception);
            Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            ProjectData.ClearProjectError();
        }
    }

    private void UpdateLayout()
    {
        try
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }
            // Mirrors each control horizontally as Width minus control width minus X. For example,
            // with a width of 605, btnOk at X 201 and width 98 moves to 306, and btnCancel at 305
            // moves to 202, so the two buttons swap sides.
            foreach (object item in base.Controls)
            {
                global::System.Windows.Forms.Control control = (global::System.Windows.Forms.Control)item;
                control.Location = new global::System.Drawing.Point(base.Width - control.Size.Width - control.Location.X, control.Location.Y);
            }
        }
        catch (Exception exception)
        {
            ProjectData.SetProjectError(exception);
            Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            ProjectData.ClearProjectError();
        }
    }

    public void frm_MarketWatchTitle_Load(object sender, global::System.EventArgs e)
    {
        try
        {
            // A second dialog opened while an update runs closes itself at once. Its
            // ownsInstanceFlag stays false, so the running dialog keeps the flag.
            if (InstanceRunning)
            {
                Close();
                return;
            }
            InstanceRunning = true;
            ownsInstanceFlag = true;
            // OK stays disabled until the completed or error callback enables it, so it cannot be
            // pressed during the update.
            btnOk.Enabled = false;
            btnCancel.Enabled = true;
            StartUpdate();
        }
        catch (Exception exception)
        {
            ProjectData.SetProjectError(exception);
            Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            ProjectData.ClearProjectError();
        }
    }

    private void StartUpdate()
    {
        try
        {
            lblPercentage.Text = "";
            prgUploadProgress.ProgressBarValue = 0;
            // Each delegate is bound to this dialog instance, so the service reports back to this
            // form's controls.
            global::TickerChartLive.Services.ZenraNix.TickerChart_ZenraNix.StatusChangedDelegate statusChangedDelegate = zenraNix_StatusChanged;
            global::TickerChartLive.Services.ZenraNix.TickerChart_ZenraNix.RequestCancelledDelegate requestCancelledDelegate = zenraNix_RequestCancelled;
            global::TickerChartLive.Services.ZenraNix.TickerChart_ZenraNix.ErrorOccuredDelegate errorOccuredDelegate = zenraNix_ErrorOccured;
            global::TickerChartLive.Services.ZenraNix.TickerChart_ZenraNix.ProcessingProgressDelegate processingProgressDelegate = zenraNix_ProcessingProgress;
            global::TickerChartLive.Services.ZenraNix.TickerChart_ZenraNix.CompletedProgressDelegate completedProgressDelegate = zenraNix_CompletedProgress;
            // Always requests a full update (updateAll: true) and passes the main form from
            // TcAppSharedMethods along with the five callbacks.
            TickerChartLive.Services.ZenraNix.TickerChart_ZenraNix.Instance.Update(updateAll: true, TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm, statusChangedDelegate, requestCancelledDelegate, errorOccuredDelegate, processingProgressDelegate, completedProgressDelegate);
        }
        catch (Exception exception2)
        {
            ProjectData.SetProjectError(exception2);
            Common.ServerLogger.ServerLogger.Instance.LogError(exception2);
            ProjectData.ClearProjectError();
        }
    }

    public void CancelRequest()
    {
        try
        {
            // Only signals the service. The dialog itself ends through btnCancel_Click setting
            // DialogResult, or through the RequestCancelled callback.
            TickerChartLive.Services.ZenraNix.TickerChart_ZenraNix.Instance.CancelRequest();
        }
        catch (Exception exception)
        {
            ProjectData.SetProjectError(exception);
            Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            ProjectData.ClearProjectError();
        }
    }

    private void btnCancel_Click(object sender, global::System.EventArgs e)
    {
        try
        {
            CancelRequest();
            // When the dialog is shown with ShowDialog, setting DialogResult ends it. Clicking
            // Cancel alone calls no Close here.
            base.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
        }
        catch (Exception exception)
        {
            ProjectData.SetProjectError(exception);
            Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            ProjectData.ClearProjectError();
        }
    }

    private void btnOk_Click(object sender, global::System.EventArgs e)
    {
        try
        {
            // The export settings are written only on OK. Cancelling leaves the stored ZenraNix
            // settings unchanged.
            ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.UpdateZenraNixData = UpdateZenraNixChecked;
            ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.ZenraNixFilesPath = ZenraNixBuildPath;
            ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.UpdateZenraNixData_30Minutes = UpdateZenraNix30Minutes;
            // DialogResult is set before Close so the caller reads OK after the dialog returns.
            base.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            Close();
        }
        catch (Exception exception)
        {
            ProjectData.SetProjectError(exception);
            Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            ProjectData.ClearProjectError();
        }
    }

    protected override void OnClosed(global::System.EventArgs e)
    {
        // Clears the static flag only for the dialog that raised it in Load, so a new update can
        // start after this dialog closes.
        if (ownsInstanceFlag)
        {
            InstanceRunning = false;
            ownsInstanceFlag = false;
        }
        // Called last, after the flag is released, so the base close handling runs with the flag
        // already cleared.
        base.OnClosed(e);
    }

    private void zenraNix_CompletedProgress(string message)
    {
        try
        {
            // Each callback checks this first. Updates that arrive before the window exists or
            // after it has been destroyed are dropped.
            if (IsHandleCreated)
            {
                lblPercentage.Text = message;
                // Sets the bar to 100 no matter which percentage arrived last, then swaps the
                // buttons so only OK can be used.
                prgUploadProgress.ProgressBarValue = 100;
                btnOk.Enabled = true;
                btnCancel.Enabled = false;
                // Pumps pending window messages so the new text and bar value can paint before
                // control returns to the service.
                global::System.Windows.Forms.Application.DoEvents();
            }
        }
        catch (Exception exception)
        {
            ProjectData.SetProjectError(exception);
            Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            ProjectData.ClearProjectError();
        }
    }

    private void zenraNix_ErrorOccured(string errorText)
    {
        try
        {
            if (IsHandleCreated)
            {
                lblPercentage.Text = errorText;
                // On error the bar keeps its last value and OK becomes the way out. Pressing OK
                // still writes the settings in btnOk_Click.
                btnOk.Enabled = true;
                btnCancel.Enabled = false;
                global::System.Windows.Forms.Application.DoEvents();
            }
        }
        catch (Exception exception)
        {
            ProjectData.SetProjectError(exception);
            Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            ProjectData.ClearProjectError();
        }
    }

    private void zenraNix_ProcessingProgress(int processingPercent)
    {
        try
        {
            if (IsHandleCreated)
            {
                // Passes the service's percentage through without checking it.
                prgUploadProgress.ProgressBarValue = processingPercent;
                global::System.Windows.Forms.Application.DoEvents();
            }
        }
        catch (Exception exception)
        {
            ProjectData.SetProjectError(exception);
            Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            ProjectData.ClearProjectError();
        }
    }

    private void zenraNix_RequestCancelled()
    {
        try
        {
            if (IsHandleCreated)
            {
                // Used when the service reports cancellation, so the caller sees Cancel whether
                // the user or the service stopped the update.
                base.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
        }
        catch (Exception exception)
        {
            ProjectData.SetProjectError(exception);
            Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            ProjectData.ClearProjectError();
        }
    }

    private void zenraNix_StatusChanged(string statusText)
    {
        try
        {
            if (IsHandleCreated)
            {
                // Status messages share the label with the final completion and error texts, so
                // the latest callback's text is the one shown.
                lblPercentage.Text = statusText;
                global::System.Windows.Forms.Application.DoEvents();
            }
        }
        catch (Exception exception)
        {
            ProjectData.SetProjectError(exception);
            Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            ProjectData.ClearProjectError();
        }
    }
}
