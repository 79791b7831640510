/*
 * Shows a MessageBoxDialog modally and returns its DialogResult. It decides how to attach the
 * dialog to an owner passed as a plain object, and marshals onto the form's UI thread when the
 * caller is on another thread.
 */
using System.Windows.Forms;

namespace FenvoVo.Forms.MessageBox.Service
{
    public static class MessageBoxService
    {
        private static DialogResult CreateMessageBox(MessageBoxParams messageBoxParams, IWin32Window owner,
            bool alwaysRenderMessageLeftToRight = false)
        {
            var dialog = new MessageBoxDialog(messageBoxParams, alwaysRenderMessageLeftToRight);
            return dialog.ShowDialog(owner);
        }

        public static DialogResult ShowMessageBox(MessageBoxParams messageBoxParams, object owner,
            bool alwaysRenderMessageLeftToRight = false)
        {
            // Returned unchanged when owner is none of null, a usable Form or an IWin32Window; no
            // dialog appears and the caller sees Cancel.
            var result = DialogResult.Cancel;
            if (owner == null)
                return CreateMessageBox(messageBoxParams, null, alwaysRenderMessageLeftToRight);
            if (owner is Form)
            {
                var form = (Form) owner;
                if (!form.InvokeRequired)
                {
                    return CreateMessageBox(messageBoxParams, form, alwaysRenderMessageLeftToRight);
                }
                if (form.InvokeRequired && form.IsHandleCreated)
                {
                    // Invoke blocks until the delegate has run on the form's thread, so result is
                    // filled before it is returned.
                    form.Invoke(new MethodInvoker(delegate
                    {
                        result = CreateMessageBox(messageBoxParams, form, alwaysRenderMessageLeftToRight);
                    }));
                    return result;
                }
            }
            if (owner is IWin32Window)
                return CreateMessageBox(messageBoxParams, (IWin32Window) owner, alwaysRenderMessageLeftToRight);
            return result;
        }
    }
}
