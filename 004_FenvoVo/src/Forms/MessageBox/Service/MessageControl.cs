/*
 * Builds the button row of a message box from one MessageBoxParams object. The constructor fixes
 * the control at 600 by 30 and adds four hidden buttons. It then runs a fixed pipeline: choose the
 * visible buttons and their texts, widen the buttons to fit those texts, and place them from the
 * final widths, mirroring the row for Arabic. Clicks are forwarded as parameterless events, and
 * SetFoucsState focuses the default button for the type. The params object is kept for the
 * control's lifetime and read by the layout steps and SetFoucsState.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls.CustomFlatButton;
using ObtaRia;

namespace FenvoVo.Forms.MessageBox.Service
{
    /// <summary>
    /// Button bar of the dialog. Which buttons show depends on MessageBoxParams.TypeOfMessageBox. Each button
    /// raises its own event, and the subscriber decides how to close.
    /// </summary>
    internal class MessageControl : UserControl
    {
        #region Delegates

        /// <summary>
        /// Parameterless handlers: subscribers learn only which button was clicked, not the params
        /// or any dialog result.
        /// </summary>
        internal delegate void BtnCloseClickedEventHandler();

        internal delegate void BtnNoClickedEventHandler();

        internal delegate void BtnYesClickedEventHandler();

        internal delegate void BtnCancelClickedEventHandler();

        #endregion

        #region Events

        internal event BtnCloseClickedEventHandler BtnCloseClicked;
        internal event BtnYesClickedEventHandler BtnYesClicked;
        internal event BtnNoClickedEventHandler BtnNoClicked;
        internal event BtnCancelClickedEventHandler BtnCancelClicked;

        #endregion

        #region Fields

        /// <summary>
        /// Its runtime type has to match TypeOfMessageBox for the casts in
        /// UpdateButtonVisibilityAndText to succeed.
        /// </summary>
        private MessageBoxParams _mMessageBoxParams;
        private CustomFlatButton _mBtnClose;
        private CustomFlatButton _mBtnYes;
        private CustomFlatButton _mBtnNo;
        private CustomFlatButton _mBtnCancel;
        /// <summary>
        /// Created by InitializeComponent and released in Dispose; the buttons are children in
        /// Controls, not members of this container.
        /// </summary>
        private IContainer components;

        #endregion

        #region Constructors

        internal MessageControl(MessageBoxParams messageBoxParams)
        {
            BackColor = Color.Transparent;
            _mMessageBoxParams = messageBoxParams;
            // Must run first: it sets the 600 by 30 size that UpdateControlsLocation centres
            // against.
            InitializeComponent();
            // The buttons exist only after this call, so UpdateControlsProperties would hit null
            // fields if the two calls were swapped.
            InitDesigner();

            UpdateControlsProperties();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Every button starts hidden at height 24 inside the 30-pixel-high control, and
        /// UpdateButtonVisibilityAndText later shows the ones the type needs. Layout stays
        /// suspended while the four are added and resumes without forcing an immediate layout pass.
        /// </summary>
        private void InitDesigner()
        {
            _mBtnClose = new CustomFlatButton();
            _mBtnYes = new CustomFlatButton();
            _mBtnNo = new CustomFlatButton();
            _mBtnCancel = new CustomFlatButton();
            SuspendLayout();
            // 
            // mBtnClose
            // 
            _mBtnClose.NonResizableFont = true;
            _mBtnClose.Height = 24;
            _mBtnClose.Visible = false;
            _mBtnClose.Click += BtnClose_Click;

            // 
            // mBtnYes
            // 
            _mBtnYes.NonResizableFont = true;
            _mBtnYes.Height = 24;
            _mBtnYes.Visible = false;
            _mBtnYes.Click += BtnYes_Click;

            // 
            // mBtnNo
            // 
            _mBtnNo.NonResizableFont = true;
            _mBtnNo.Height = 24;
            _mBtnNo.Visible = false;
            _mBtnNo.Click += BtnNo_Click;

            // 
            // mBtnCancel
            // 
            _mBtnCancel.NonResizableFont = true;
            _mBtnCancel.Height = 24;
            _mBtnCancel.Visible = false;
            _mBtnCancel.Click += BtnCancel_Click;
            // 
            // MessageBoxControl
            // 

            Controls.Add(_mBtnClose);
            Controls.Add(_mBtnYes);
            Controls.Add(_mBtnNo);
            Controls.Add(_mBtnCancel);
            ResumeLayout(false);
        }

        /// <summary>
        /// Order matters: widths are measured from the texts set in the first step, and positions
        /// are computed from those widths.
        /// </summary>
        private void UpdateControlsProperties()
        {
            UpdateButtonVisibilityAndText();
            UpdateButtonWidth();
            UpdateControlsLocation();
        }

        private void UpdateButtonVisibilityAndText()
        {
            // Defaults used when the params leave a text null or empty: Yes and Close get
            // StringResources.Ok, while No and Cancel get StringResources.Cancel. An unlisted type
            // shows no button but still gets these labels.
            var yesText = StringResources.Ok;
            var noText = StringResources.Cancel;
            var cancelText = StringResources.Cancel;
            var acceptText = StringResources.Ok;

            switch (_mMessageBoxParams.TypeOfMessageBox)
            {
                case MessageBoxType.YesNoQuestion:
                    _mBtnYes.Visible = _mBtnNo.Visible = true;
                    // The cast assumes a YesNoQuestion type was built as
                    // YesNoQuestionMessageBoxParams; any other runtime type throws
                    // InvalidCastException here.
                    var buttonYesNoNames = (YesNoQuestionMessageBoxParams) _mMessageBoxParams;
                    if (!string.IsNullOrEmpty(buttonYesNoNames.YesButtonText))
                    {
                        yesText = buttonYesNoNames.YesButtonText;
                    }
                    if (!string.IsNullOrEmpty(buttonYesNoNames.NoButtonText))
                    {
                        noText = buttonYesNoNames.NoButtonText;
                    }
                    break;
                case MessageBoxType.Question:
                    _mBtnYes.Visible = _mBtnNo.Visible = _mBtnCancel.Visible = true;
                    var buttonQuestionNames = (QuestionMessageBoxParams)_mMessageBoxParams;
                    if (!string.IsNullOrEmpty(buttonQuestionNames.YesButtonText))
                    {
                        yesText = buttonQuestionNames.YesButtonText;
                    }
                    if (!string.IsNullOrEmpty(buttonQuestionNames.NoButtonText))
                    {
                        noText = buttonQuestionNames.NoButtonText;
                    }
                    if (!string.IsNullOrEmpty(buttonQuestionNames.CancelButtonText))
                    {
                        cancelText = buttonQuestionNames.CancelButtonText;
                    }
                    break;
                // Warning, error and success all use the single close button; only the class the
                // text is read from differs.
                case MessageBoxType.Warning:
                    _mBtnClose.Visible = true;
                    if (!string.IsNullOrEmpty(((WarningMessageBoxParams)_mMessageBoxParams).AcceptButtonText))
                    {
                        acceptText = ((WarningMessageBoxParams)_mMessageBoxParams).AcceptButtonText;
                    }
                    break;
                case MessageBoxType.Error:
                    _mBtnClose.Visible = true;
                    if (!string.IsNullOrEmpty(((ErrorMessageBoxParams)_mMessageBoxParams).AcceptButtonText))
                    {
                        acceptText = ((ErrorMessageBoxParams)_mMessageBoxParams).AcceptButtonText;
                    }
                    break;
                case MessageBoxType.Success:
                    _mBtnClose.Visible = true;
                    if (!string.IsNullOrEmpty(((SuccessMessageBoxParams)_mMessageBoxParams).AcceptButtonText))
                    {
                        acceptText = ((SuccessMessageBoxParams)_mMessageBoxParams).AcceptButtonText;
                    }
                    break;
            }

            // Texts go to all four buttons, hidden ones included, so the width step measures every
            // button.
            _mBtnYes.Text = yesText;
            _mBtnNo.Text = noText;
            _mBtnCancel.Text = cancelText;
            _mBtnClose.Text = acceptText;
        }

        private void UpdateButtonWidth()
        {
            // Each child is cast to CustomFlatButton, which holds because InitDesigner adds only
            // those four. A button is widened to its text width plus 10 but never narrowed, so a
            // text measured at 48 gives at least 58.
            foreach (CustomFlatButton btn in Controls)
            {
                var sizeF = TextRenderer.MeasureText(btn.Text, Main.CurrentTheme.NormalFont.NonResizableFont);
                if (btn.Width < sizeF.Width + 10) { btn.Width = sizeF.Width + 10; }
                btn.Invalidate();

                // Runs on every iteration, and after the last one Yes and No share the larger
                // width; for example, 58 and 70 both become 70.
                if (_mMessageBoxParams.TypeOfMessageBox == MessageBoxType.YesNoQuestion ||
                    _mMessageBoxParams.TypeOfMessageBox == MessageBoxType.Question)
                {
                    _mBtnYes.Width = Math.Max(_mBtnYes.Width, _mBtnNo.Width);
                    _mBtnNo.Width = _mBtnYes.Width;
                }
            }
        }

        private void UpdateControlsLocation()
        {
            var totalBtnWidth = 0;
            // Vertical centring with a 2-pixel lift: with Height 30 and button height 24, btnY is
            // 15 - 12 - 2 = 1.
            var btnY = Height / 2 - _mBtnCancel.Height / 2 - 2;
            var space = 25;
            var btnNoX = 0;

            // Only the three-button row uses totalBtnWidth; for every other type it stays 0.
            if (_mMessageBoxParams.TypeOfMessageBox == MessageBoxType.Question)
                totalBtnWidth = _mBtnYes.Width + space + _mBtnNo.Width + space + _mBtnCancel.Width;

            _mBtnClose.Location = new Point(Width / 2 - _mBtnClose.Width / 2, btnY);
            // For Question the row spans totalBtnWidth centred in Width, with Cancel at its right
            // end, offset by this control's own Location.X. For example, widths 70, 70 and 60 give
            // a total of 250, so Cancel x = X + 175 + 250 - 60 = X + 365.
            _mBtnCancel.Location = new Point(Location.X + (Width - totalBtnWidth) / 2 + totalBtnWidth - _mBtnCancel.Width, btnY);

            // For Question, No sits 25 pixels left of Cancel (365 - 25 - 70 = 270 in the example).
            // Otherwise the two width halves cancel and No starts at Width/2 + 12 (integer 25/2),
            // which is 312 for Width 600.
            btnNoX = _mMessageBoxParams.TypeOfMessageBox == MessageBoxType.Question ? _mBtnCancel.Location.X - _mBtnNo.Width - space : Width / 2 - _mBtnNo.Width / 2 + _mBtnNo.Width / 2 + (space / 2);
            _mBtnNo.Location = new Point(btnNoX, btnY);
            // Yes always sits left of No across the same 25-pixel gap; in the question example it
            // lands at 270 - 25 - 70 = 175, the start of the centred row.
            _mBtnYes.Location = new Point(_mBtnNo.Location.X - _mBtnYes.Width - space, btnY);
            // Arabic layouts mirror the four computed positions; other languages keep the
            // left-to-right order just set.
            if (!GlobalFlags.IsArabic) return;
            ControlMirroringUtils.MirrorControls(new Control[] { _mBtnClose, _mBtnYes, _mBtnNo, _mBtnCancel }, false, false);
        }

        /// <summary>
        /// Each handler only raises its event, so with no subscriber a click does nothing.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            BtnCancelClicked?.Invoke();
        }

        private void BtnNo_Click(object sender, EventArgs e)
        {
            BtnNoClicked?.Invoke();
        }

        private void BtnYes_Click(object sender, EventArgs e)
        {
            BtnYesClicked?.Invoke();
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            BtnCloseClicked?.Invoke();
        }

        /// <summary>
        /// Focuses Close for single-button types and Yes for both question types; any other type
        /// leaves focus unchanged.
        /// </summary>
        public void SetFoucsState()
        {
            switch (_mMessageBoxParams.TypeOfMessageBox)
            {
                case MessageBoxType.Error:
                case MessageBoxType.Warning:
                case MessageBoxType.Success:
                    _mBtnClose.Focus();
                    break;
                case MessageBoxType.Question:
                case MessageBoxType.YesNoQuestion:
                    _mBtnYes.Focus();
                    break;
            }
        }
        #endregion

        #region dispose components

        /// <summary>
        /// Child controls, including the four buttons, are disposed by the base UserControl; this
        /// override only adds the components container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets font-based auto scaling and the fixed 600 by 30 size that the layout arithmetic
        /// depends on.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(600, 30);
        }
        #endregion

    }
}
