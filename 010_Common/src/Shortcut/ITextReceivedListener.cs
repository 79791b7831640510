using System.Windows.Forms;

namespace Common.Shortcut
{
    /// <summary>
    /// Contract for a window that accepts text from a copy event. Callers can ask
    /// CanHandleTextReceived before passing the text to HandleTextReceived.
    /// </summary>
    public interface ITextReceivedListener
    {
        /// <summary>
        /// The Form associated with this listener.
        /// </summary>
        Form ListenerForm { get; }

        /// <summary>
        /// Indicates whether the listener can handle the text currently in the clipboard.
        /// </summary>
        bool CanHandleTextReceived();

        /// <summary>
        /// Handles a text that has been received from the copy event.
        /// </summary>
        void HandleTextReceived(string receivedString);
    }
}
