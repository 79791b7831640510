/*
 * Builds the parameter objects that choose a message box's kind, icon, texts and options, with one
 * subclass per MessageBoxType. Each base constructor fills the shared MessageBoxParams fields. It
 * takes the icon from Main.CurrentTheme at construction time, so a later theme change does not
 * alter an object that was already built. Longer overloads chain through this(...) to shorter ones
 * and then overwrite one or two fields, so the last body in a chain wins. MessageControl reads the
 * button texts stored here and falls back to its own defaults when a text is null or empty.
 */
using System.Drawing;
using ObtaRia;

namespace FenvoVo.Forms.MessageBox.Service
{
    /// <summary>
    /// Error kind: MessageControl shows only its single close button for it, labelled with
    /// AcceptButtonText when that is non-empty.
    /// </summary>
    public class ErrorMessageBoxParams : MessageBoxParams
    {
        #region Properties

        /// <summary>
        /// Left null by the three-argument constructor, in which case MessageControl labels the
        /// button with StringResources.Ok.
        /// </summary>
        public string AcceptButtonText { get; protected set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Sets every shared field the dialog reads; the do-not-show-again option starts off and
        /// only the bool overload turns it on.
        /// </summary>
        public ErrorMessageBoxParams(string title, string note, string message)
        {
            TypeOfMessageBox = MessageBoxType.Error;
            Image = Main.CurrentTheme.MessageBox_ErrorImage;
            MessageBoxTitle = title;
            MessageTitle = note;
            MessageText = message;
            ShowImage = true;
            ShowDoNotShowMessageAgainOption = false;
        }

        /// <summary>
        /// The three-argument constructor runs first, so type, image and texts are already set when
        /// the button text is stored.
        /// </summary>
        public ErrorMessageBoxParams(string title, string note, string message, string acceptButtonText) : this(title,
            note, message)
        {
            AcceptButtonText = acceptButtonText;
        }

        public ErrorMessageBoxParams(string title, string note, string message, bool showMessageAgainOption) :
            this(title, note, message)
        {
            ShowDoNotShowMessageAgainOption = showMessageAgainOption;
        }

        #endregion Constructors
    }

    /// <summary>
    /// Same shape as the error parameters but typed Success, which selects the success icon and the
    /// same single-button layout.
    /// </summary>
    public class SuccessMessageBoxParams : MessageBoxParams
    {
        #region Properties

        public string AcceptButtonText { get; protected set; }

        #endregion Properties

        #region Constructors

        public SuccessMessageBoxParams(string title, string note, string message)
        {
            TypeOfMessageBox = MessageBoxType.Success;
            Image = Main.CurrentTheme.MessageBox_SuccessImage;
            MessageBoxTitle = title;
            MessageTitle = note;
            MessageText = message;
            ShowImage = true;
            ShowDoNotShowMessageAgainOption = false;
        }

        public SuccessMessageBoxParams(string title, string note, string message, string acceptButtonText) : this(title,
            note,
            message)
        {
            AcceptButtonText = acceptButtonText;
        }

        public SuccessMessageBoxParams(string title, string note, string message, bool showMessageAgainOption) :
            this(title, note, message)
        {
            ShowDoNotShowMessageAgainOption = showMessageAgainOption;
        }

        #endregion Constructors
    }

    /// <summary>
    /// Warning parameters have no overload for the do-not-show-again option, so it stays false for
    /// every warning built through these constructors.
    /// </summary>
    public class WarningMessageBoxParams : MessageBoxParams
    {
        #region Properties

        public string AcceptButtonText { get; protected set; }

        #endregion Properties

        #region Constructors

        public WarningMessageBoxParams(string title, string note, string message)
        {
            TypeOfMessageBox = MessageBoxType.Warning;
            Image = Main.CurrentTheme.MessageBox_WarningImage;
            MessageBoxTitle = title;
            MessageTitle = note;
            MessageText = message;
            ShowImage = true;
            ShowDoNotShowMessageAgainOption = false;
        }

        public WarningMessageBoxParams(string title, string note, string message, string acceptButtonText) : this(title,
            note,
            message)
        {
            AcceptButtonText = acceptButtonText;
        }

        #endregion Constructors
    }

    /// <summary>
    /// Question kind: MessageControl shows Yes, No and Cancel and sizes Yes and No to the wider of
    /// the two.
    /// </summary>
    public class QuestionMessageBoxParams : MessageBoxParams
    {
        #region Properties

        public string YesButtonText { get; protected set; }
        public string NoButtonText { get; protected set; }
        public string CancelButtonText { get; protected set; }

        #endregion Properties

        #region Constructors

        public QuestionMessageBoxParams(string title, string note, string message)
        {
            MessageBoxTitle = title;
            MessageTitle = note;
            MessageText = message;
            ShowImage = true;
            ShowDoNotShowMessageAgainOption = false;
            TypeOfMessageBox = MessageBoxType.Question;
            Image = Main.CurrentTheme.MessageBox_QuestionImage;
        }

        public QuestionMessageBoxParams(string title, string note, string message, string yesButtonText,
            string noButtonText,
            string cancelButtonText) : this(title, note, message)
        {
            YesButtonText = yesButtonText;
            NoButtonText = noButtonText;
            CancelButtonText = cancelButtonText;
        }

        /// <summary>
        /// Chains through the six-argument overload, which itself chains to the three-argument one,
        /// so all texts are set before the option flag.
        /// </summary>
        public QuestionMessageBoxParams(string title, string note, string message, string yesButtonText,
            string noButtonText,
            string cancelButtonText, bool showMessageAgainOption) : this(title, note, message, yesButtonText,
            noButtonText,
            cancelButtonText)
        {
            ShowDoNotShowMessageAgainOption = showMessageAgainOption;
        }

        #endregion Constructors
    }

    /// <summary>
    /// Two-button question kind; its longest overloads can hide the image or replace it.
    /// </summary>
    public class YesNoQuestionMessageBoxParams : MessageBoxParams
    {
        #region Properties

        public string YesButtonText { get; protected set; }
        public string NoButtonText { get; protected set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Unlike the other base constructors, this one does not assign
        /// ShowDoNotShowMessageAgainOption; it keeps whatever MessageBoxParams gives it unless a
        /// bool overload sets it.
        /// </summary>
        public YesNoQuestionMessageBoxParams(string title, string note, string message)
        {
            MessageBoxTitle = title;
            MessageTitle = note;
            MessageText = message;
            ShowImage = true;
            TypeOfMessageBox = MessageBoxType.YesNoQuestion;
            Image = Main.CurrentTheme.MessageBox_QuestionImage;
        }

        public YesNoQuestionMessageBoxParams(string title, string note, string message, string yesButtonText) : this(
            title, note, message)
        {
            YesButtonText = yesButtonText;
        }

        public YesNoQuestionMessageBoxParams(string title, string note, string message, string yesButtonText,
            string noButtonText) : this(title, note, message, yesButtonText)
        {
            NoButtonText = noButtonText;
        }

        public YesNoQuestionMessageBoxParams(string title, string note, string message, bool showMessageAgainOption) :
            this(title, note, message)
        {
            ShowDoNotShowMessageAgainOption = showMessageAgainOption;
        }

        public YesNoQuestionMessageBoxParams(string title, string note, string message, string yesButtonText,
            string noButtonText, bool showMessageAgainOption) : this(title, note, message, yesButtonText, noButtonText)
        {
            ShowDoNotShowMessageAgainOption = showMessageAgainOption;
        }

        /// <summary>
        /// Overrides the ShowImage = true set by the base constructor; the theme icon is still
        /// assigned, just not shown when false.
        /// </summary>
        public YesNoQuestionMessageBoxParams(string title, string note, string message, string yesButtonText,
            string noButtonText,
            bool showMessageAgainOption, bool showImage) : this(title, note, message, yesButtonText, noButtonText,
            showMessageAgainOption)
        {
            ShowImage = showImage;
        }

        /// <summary>
        /// The chain runs the three-, four-, five- and six-argument constructors in turn before
        /// this body, so the theme icon is set first and then replaced by image exactly as passed.
        /// </summary>
        public YesNoQuestionMessageBoxParams(string title, string note, string message, string yesButtonText,
            string noButtonText,
            bool showMessageAgainOption, Image image) : this(title, note, message, yesButtonText, noButtonText,
            showMessageAgainOption)
        {
            Image = image;
        }

        #endregion Constructors
    }
}
