/*
 * Matches key-down messages from the application's message loop against a shared set of registered
 * key combinations, and raises an event when one matches. Combinations are added and removed
 * through static methods, so every handler instance checks the same set, and creating an instance
 * installs it as a message filter.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace FenvoVo.CustomMenu
{
    public class HotKeyHandeler : IMessageFilter
    {
        #region Delegate

        public delegate void HotKeyPressedEventHandler(HotKeyEventArgs hotKey);

        #endregion

        /// <summary>
        /// Backing delegate for HotKeyPressed; it stays null until something subscribes, which
        /// PreFilterMessage checks before invoking it.
        /// </summary>
        private HotKeyPressedEventHandler _HotKeyPressed = null;

        public event HotKeyPressedEventHandler HotKeyPressed
        {
            add { _HotKeyPressed += value; }
            remove { _HotKeyPressed -= value; }
        }

        /// <summary>
        /// Shared by all instances; keys are the modifier flags ORed with the key code, and values
        /// are unused nulls, so the table acts as a set (Ctrl+S is stored as Keys.Control |
        /// Keys.S).
        /// </summary>
        private static readonly Hashtable m_HotKeys = new Hashtable();

        #region Public Methods

        public static void AddHotKey(HotKeyEventArgs hotKey)
        {
            var key = (Int32)(hotKey.ModifierKeys | hotKey.Key);

            // Adding a combination that is already present is ignored instead of throwing.
            if (!m_HotKeys.Contains(key))
            {
                m_HotKeys.Add(key, null);
            }
        }

        public static void RemoveHotKey(HotKeyEventArgs hotKey)
        {
            var key = (Int32)(hotKey.ModifierKeys | hotKey.Key);

            if (m_HotKeys.Contains(key))
            {
                m_HotKeys.Remove(key);
            }
        }
        #endregion

        public HotKeyHandeler()
        {
            // Registers the new instance so that PreFilterMessage runs for messages dispatched
            // through the application's message loop.
            Application.AddMessageFilter(this);
        }

        public bool PreFilterMessage(ref Message msg)
        {
            // 256 is WM_KEYDOWN and 260 is WM_SYSKEYDOWN (Alt combinations); WParam carries the
            // virtual key code, combined here with the current modifier state to match the
            // registry key.
            if (msg.Msg == Common.Win32Functions.clsWin32Flags.WM_KEYDOWN || msg.Msg == Common.Win32Functions.clsWin32Flags.WM_SYSKEYDOWN)
            {
                var key = (Int32)msg.WParam | (Int32)Control.ModifierKeys;

                if (m_HotKeys.Contains(key))
                {
                    if (_HotKeyPressed != null)
                    {
                        _HotKeyPressed(new HotKeyEventArgs(Control.ModifierKeys, (Keys)(Int32)msg.WParam));
                    }
                }
            }
            // Returning false lets the key message continue to its target control even when a hot
            // key matched.
            return false;
        }
    }
    public class HotKeyEventArgs : EventArgs
    {
        public HotKeyEventArgs(Keys pModKeys, Keys pKey)
        {
            ModifierKeys = pModKeys;
            Key = pKey;
        }
        public Keys Key {
            get
            {
                return _Key;
            }
            private set
            {
                _Key = value;
            }
        }

        /// <summary>
        /// The initial Keys.A values are always replaced, because the only constructor assigns both
        /// properties.
        /// </summary>
        private Keys _Key = Keys.A;
        public Keys ModifierKeys {
            get
            {
                return _ModifierKeys;
            }
            private set
            {
                _ModifierKeys = value;
            }
        }

        private Keys _ModifierKeys = Keys.A;
    }
}
