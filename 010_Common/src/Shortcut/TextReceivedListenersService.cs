/*
 * Turns a list of pressed keys into typed letters and digits and delivers them to one registered
 * listener for the active form. FireTextReceived has the signature of ShortcutsListener's
 * FireTextReceived delegate. Listeners register and unregister through the lazily created
 * singleton.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Common.Shortcut
{
    public class TextReceivedListenersService
    {
        [DllImport("User32.dll", CharSet = CharSet.Unicode)]
        public static extern int ToUnicode(uint virtualKeyCode, uint scanCode, Byte[] keyboardState, StringBuilder receivingBuffer, int bufferSize, uint flags);

        private static TextReceivedListenersService _instance;
        private List<ITextReceivedListener> _listeners;


        public static TextReceivedListenersService Instance
        {
            get
            {
                if (_instance == null) _instance = new TextReceivedListenersService();
                return _instance;
            }
        }

        private TextReceivedListenersService()
        {
            _listeners = new List<ITextReceivedListener>();
        }

        private void FireTextReceived(Control activeControl, Form activeForm, Keys[] keys)
        {
            String text = String.Empty;
            foreach (var key in keys)
            {

                // Any modifier in the list means a shortcut rather than typing, so no text is sent
                // at all.
                if (key == Keys.Control || key == Keys.Shift || key == Keys.Alt ||
                    key == Keys.LWin || key == Keys.RWin)
                {
                    return;
                }
                var buf = new StringBuilder(256);
                // Converts each key code with scan code 0 and a freshly allocated 256-byte
                // keyboard state rather than the live one.
                ToUnicode((uint)key, 0, new Byte[256], buf, buf.Capacity, 0u);
                String letter = buf.ToString();
                // Only a single letter or digit counts: empty results, longer results, punctuation
                // and F1–F12 are dropped.
                if (letter.Length == 1)
                {
                    char c = letter[0];
                    if (Char.IsLetterOrDigit(c))
                    {
                        if (!(key >= Keys.F1 && key <= Keys.F12))
                            text += c;
                    }
                }
            }

            if (!String.IsNullOrEmpty(text))
            {
                foreach (var listener in _listeners)
                {
                    // Only the first registered listener whose form is active and which accepts
                    // text receives it.
                    if (listener.ListenerForm == activeForm && listener.CanHandleTextReceived())
                    {
                        listener.HandleTextReceived(text);
                        return;
                    }
                }
            }
        }

        public void RegisterTextReceivedListener(ITextReceivedListener listener)
        {
            // Duplicates are ignored, so each listener appears once in the list.
            if (!_listeners.Contains(listener))
                _listeners.Add(listener);
        }
        public void UnRegisterTextReceivedListener(ITextReceivedListener listener)
        {
            if (_listeners.Contains(listener))
                _listeners.Remove(listener);
        }
    }
}
