using System.Drawing;

namespace FenvoVo.Forms.MessageBox.Service
{
	/// <summary>
	/// Holds the settings the message box dialog shows. The dialog writes the do-not-show-again
	/// choice back into it when it closes.
	/// </summary>
	public abstract class MessageBoxParams
	{
		// The MessageBox type ;
		// can be extended to display more message box types
		private MessageBoxType _type;

		// apart from showing the image shows the image provided
		private bool _showImage;

		// The Message Box image
		private Image _image;

		// The form window title
		private string _messageBoxTitle;

		/// <summary>
		/// The title inside the dialog body, drawn above the message. When it is empty, the title
		/// label is hidden and the message moves down.
		/// </summary>
		private string _messageTitle;
		private string _messageCaption;
		private string _messageText;

		// Flag: If true shows the Do Not Show option.
		private bool _showDoNotShowMessageAgainOption;

		internal MessageBoxType TypeOfMessageBox { get { return _type; } set { _type = value; } }
		internal bool ShowImage { get { return _showImage; } set { _showImage = value; } }
		internal Image Image { get { return _image; } set { _image = value; } }
		internal string MessageBoxTitle { get { return _messageBoxTitle; } set { _messageBoxTitle = value; } }
		internal string MessageTitle { get { return _messageTitle; } set { _messageTitle = value; } }
		internal string MessageCaption { get { return _messageCaption; } set { _messageCaption = value; } }
		internal string MessageText { get { return _messageText; } set { _messageText = value; } }
		/// <summary>
		/// Public and writable: when the box closes, it is set from the checkbox, and only if it
		/// was true beforehand.
		/// </summary>
		public bool ShowDoNotShowMessageAgainOption { get { return _showDoNotShowMessageAgainOption; } set { _showDoNotShowMessageAgainOption = value; } }
	}
}
