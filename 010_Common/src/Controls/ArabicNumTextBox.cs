/*
 * Rewrites the wParam of keyboard messages so that the ten consecutive codes 1632–1641 reach a
 * standard text box or numeric up-down control as 48–57, while every other value passes through
 * unchanged. EnsureArabicNumbaring holds the mapping. Both control classes call it on key-down,
 * key-up, system-key and character messages before handing the message to the base class, so the
 * base only ever sees the mapped value.
 */
namespace Common.Controls
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Applies the mapping at three entry points, because a key message may reach this control
    /// through key-message processing, key preview or its window procedure. A second pass over an
    /// already mapped message changes nothing, since 48–57 lie outside 1632–1641.
    /// </summary>
    public class ArabicNumNumaricUpDown : NumericUpDown
    {
        protected override bool ProcessKeyMessage(ref Message m)
        {
            if (m.Msg == Win32Functions.clsWin32Flags.WM_KEYDOWN || m.Msg == Win32Functions.clsWin32Flags.WM_SYSKEYDOWN || m.Msg == Win32Functions.clsWin32Flags.WM_SYSKEYUP || m.Msg == Win32Functions.clsWin32Flags.WM_KEYUP || m.Msg == Win32Functions.clsWin32Flags.WM_CHAR) {
                m.WParam = (IntPtr)ArabicNumTextBox.EnsureArabicNumbaring((int)m.WParam);
            }

            return base.ProcessKeyMessage(ref m);
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == Win32Functions.clsWin32Flags.WM_KEYDOWN || m.Msg == Win32Functions.clsWin32Flags.WM_SYSKEYDOWN || m.Msg == Win32Functions.clsWin32Flags.WM_SYSKEYUP || m.Msg == Win32Functions.clsWin32Flags.WM_KEYUP || m.Msg == Win32Functions.clsWin32Flags.WM_CHAR) {
                m.WParam = (IntPtr)ArabicNumTextBox.EnsureArabicNumbaring((int)m.WParam);
            }

            return base.ProcessKeyPreview(ref m);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == Win32Functions.clsWin32Flags.WM_KEYDOWN || m.Msg == Win32Functions.clsWin32Flags.WM_SYSKEYDOWN || m.Msg == Win32Functions.clsWin32Flags.WM_SYSKEYUP || m.Msg == Win32Functions.clsWin32Flags.WM_KEYUP || m.Msg == Win32Functions.clsWin32Flags.WM_CHAR) {
                m.WParam = (IntPtr)ArabicNumTextBox.EnsureArabicNumbaring((int)m.WParam);
            }

            base.WndProc(ref m);
        }

        public ArabicNumNumaricUpDown()
        {
            n.bh.vp();
        }
    }

    public class ArabicNumTextBox : TextBox
    {
        /// <summary>
        /// Maps 1632 to 48, 1633 to 49 and so on in order up to 1641 to 57; for example, 1635
        /// returns 51. For non-character messages wParam carries a key code, which is returned as
        /// is unless it falls in that range.
        /// </summary>
        public static int EnsureArabicNumbaring(int key)
        {
            switch (key) {
            case 1632:
                return 48;
            case 1633:
                return 49;
            case 1634:
                return 50;
            case 1635:
                return 51;
            case 1636:
                return 52;
            case 1637:
                return 53;
            case 1638:
                return 54;
            case 1639:
                return 55;
            case 1640:
                return 56;
            case 1641:
                return 57;
            default:
                return key;
            }
        }

        /// <summary>
        /// Only the window procedure is overridden here, and the mapped wParam is what the base
        /// TextBox then processes.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == Win32Functions.clsWin32Flags.WM_KEYDOWN || m.Msg == Win32Functions.clsWin32Flags.WM_SYSKEYDOWN || m.Msg == Win32Functions.clsWin32Flags.WM_SYSKEYUP || m.Msg == Win32Functions.clsWin32Flags.WM_KEYUP || m.Msg == Win32Functions.clsWin32Flags.WM_CHAR) {
                m.WParam = (IntPtr)EnsureArabicNumbaring((int)m.WParam);
            }

            base.WndProc(ref m);
        }

        public ArabicNumTextBox()
        {
            n.bh.vp();
        }
    }
}
