/*
 * Catches keyboard shortcuts for the whole application through one message filter and runs their
 * handlers. PreFilterMessage sees each key-down and key-up before it is dispatched. It keeps the
 * held non-modifier keys in mKeyCache and the Windows-key state in two flags. On each key-down the
 * focused control may consume the keys through IShortcutFilter. Otherwise FireHandleCommand builds
 * the pressed combination, and HandleCommand looks it up among the shortcuts added by AddShortcut.
 * If no handler marks the event handled, the keys go to FireTextReceived.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common.Interfaces;
using Common.ServerLogger;
using static Common.Win32Functions;

namespace Common.Shortcut
{
    public class ShortcutsListener : IMessageFilter
    {
        public delegate void DelegateFireTextReceived(Control activeControl, Form activeForm, Keys[] keys);
        public DelegateFireTextReceived FireTextReceived;

        public delegate void DelegateShortcutPressed(TriggerShortcutEventArgs eventArgs);

        /// <summary>
        /// One registered shortcut: a key combination, in the order FireHandleCommand builds it,
        /// and the handler that receives the trigger arguments.
        /// </summary>
        public class ShortcutInfo
        {
            private Form _Form;
            public Form Form
            {
                get { return _Form; }
                set { _Form = value; }
            }
            private Keys[] _Keys;			// Keys[] because we want to accept 3-key keyboard shortcuts too
            public Keys[] Keys
            {
                get { return _Keys; }
                set { _Keys = value; }
            }
            private DelegateShortcutPressed _Handler;
            public DelegateShortcutPressed Handler
            {
                get { return _Handler; }
                set { _Handler = value; }
            }
            public ShortcutInfo(Form form, Keys[] shortcut, DelegateShortcutPressed handler)
            {
                Form = form;
                Keys = shortcut;
                Handler = handler;
            }
            public override bool Equals(object obj)
            {
                if (!(obj is ShortcutsListener.ShortcutInfo))
                    return false;
                return Keys.Equals(((ShortcutsListener.ShortcutInfo)obj).Keys);
            }
            public override int GetHashCode()
            {
                int res = 17;
                res = res * 31 + EqualityComparer<Form>.Default.GetHashCode(Form);
                res = res * 31 + EqualityComparer<Keys[]>.Default.GetHashCode(Keys);
                res = res * 31 + EqualityComparer<DelegateShortcutPressed>.Default.GetHashCode(Handler);
                return res;
            }
        }

        private List<ShortcutInfo> _shortcuts;
        private static ShortcutsListener _instance;
        /// <summary>
        /// Non-modifier keys that are currently held down; modifiers are not stored here but are
        /// read from Control.ModifierKeys when a combination is built.
        /// </summary>
        private HashSet<Keys> mKeyCache;
        /// <summary>
        /// Win key state is tracked separately because Control.ModifierKeys reports only Shift,
        /// Control and Alt.
        /// </summary>
        private bool mLWinDown;
        private bool mRWinDown;
        /// <summary>
        /// Private, so Instance is the only way to get the listener; constructing it registers the
        /// filter with the application's message loop.
        /// </summary>
        private ShortcutsListener()
        {
            _shortcuts = new List<ShortcutInfo>();
            mKeyCache = new HashSet<Keys>();
            Application.AddMessageFilter(this);
        }

        public static ShortcutsListener Instance
        {
            get
            {
                if (_instance == null) _instance = new ShortcutsListener();
                return _instance;
            }
        }

        private void FireHandleCommand(Control activeControl, Form activeForm)
        {
            // An empty cache means only modifiers are down, so nothing is matched or forwarded.
            HashSet<Keys> cache = mKeyCache;
            if (cache.Count == 0) return;
            List<Keys> keys = new List<Keys>();
            keys.AddRange(cache);

            // Each modifier is inserted at the front, Shift first and Control last, giving
            // Control, Alt, Shift and then the held keys. Ctrl+Shift+S becomes [Control, Shift,
            // S], and a registered shortcut must use that order to match.
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                keys.Insert(0, Keys.Shift);
            if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                keys.Insert(0, Keys.Alt);
            // On Mac, either Win key counts as Alt.
            if (GlobalFlags.IsMac)
            {
                if (mLWinDown || mRWinDown)
                    keys.Insert(0, Keys.Alt);
            }

            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                keys.Insert(0, Keys.Control);
            HandleCommand(keys, activeControl, activeForm);
        }


        /// <summary>
        /// Find whether this shortcut exists and execute the specified command
        /// </summary>
        /// <param name="keys">Keys that have been pressed</param>
        private void HandleCommand(List<Keys> keys, Control activeControl, Form activeForm)
        {
            try
            {
                bool isHandled = false;
                // While a modal window is open, no shortcut is tried, but the keys still go to
                // FireTextReceived.
                if (!FormUtils.ApplicationHasAnOpenModal())
                {
                    // Shortcuts are tried in the order they were added; several can share a
                    // combination, and the search goes on until a handler sets IsHandled.
                    foreach (ShortcutInfo info in _shortcuts)
                    {
                        if (isShortcutsEqual(info.Keys, keys.ToArray()))
                        {

                            // A form that refuses text ends the search at the first matching
                            // shortcut without calling it; isHandled stays false, so
                            // FireTextReceived still runs.
                            if (activeForm is ITextReceivedListener && !((ITextReceivedListener)activeForm).CanHandleTextReceived())
                                break;
                            TriggerShortcutEventArgs eventArgs = new TriggerShortcutEventArgs(activeControl, activeForm);
                            info.Handler(eventArgs);

                            if (eventArgs.IsHandled)
                            {
                                isHandled = true;
                                break;
                            }
                        }
                    }
                }
                if (!isHandled && FireTextReceived != null)
                {
                    FireTextReceived(activeControl, activeForm, keys.ToArray());
                }
            }
            catch (Exception exc)
            {
                // Failures from handlers or listeners are logged and not rethrown, so the filter
                // keeps processing messages.
                Common.ServerLogger.ServerLogger.Instance.LogError(exc);
            }
        }
        /// <summary>
        /// Compares the combinations position by position after checking their lengths match; a
        /// pressed numpad key is compared with the digit-row key in the registered combination, so
        /// NumPad5 matches D5.
        /// </summary>
        private bool isShortcutsEqual(Keys[] ks, Keys[] ks2)
        {
            if (ks.Length != ks2.Length)
                return false;
            for (int i = 0; i < ks.Length; i++)
            {
                if (IsNumShortcut(ks2[i]))
                {
                    return ks[i] == MapNumShortcut(ks2[i]);
                }
                else if (ks[i] != ks2[i])
                    return false;
            }
            return true;
        }
        public static bool IsNumShortcut(Keys key)
        {
            if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
                return true;
            return false;
        }
        /// <summary>
        /// Maps NumPad0–NumPad9 to D0–D9 and returns any other key unchanged.
        /// </summary>
        public static Keys MapNumShortcut(Keys key)
        {
            switch (key)
            {
                case Keys.NumPad0:
                    return Keys.D0;
                case Keys.NumPad1:
                    return Keys.D1;
                case Keys.NumPad2:
                    return Keys.D2;
                case Keys.NumPad3:
                    return Keys.D3;
                case Keys.NumPad4:
                    return Keys.D4;
                case Keys.NumPad5:
                    return Keys.D5;
                case Keys.NumPad6:
                    return Keys.D6;
                case Keys.NumPad7:
                    return Keys.D7;
                case Keys.NumPad8:
                    return Keys.D8;
                case Keys.NumPad9:
                    return Keys.D9;
                default:
                    return key;
            }

        }
        public void AddShortcut(Form form, Keys[] shortcut, DelegateShortcutPressed handler)
        {
            _shortcuts.Add(new ShortcutInfo(form, shortcut, handler));

        }
        ~ShortcutsListener()
        {
            Application.RemoveMessageFilter(this);
            _shortcuts.Clear();
        }

        /// <summary>
        /// Keys.Menu is the Alt key's virtual-key code; these keys are kept out of mKeyCache.
        /// </summary>
        public bool IsModifierKey(Keys key)
        {
            if (key == Keys.ControlKey || key == Keys.Alt || key == Keys.ShiftKey || key == Keys.Menu || key == Keys.LWin || key == Keys.RWin)
                return true;
            return false;
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == clsWin32Flags.WM_KEYDOWN || m.Msg == clsWin32Flags.WM_SYSKEYDOWN)//WM_KEYDOWN = 0x0100 & key == 256  WM_SYSKEYDOWN = 0x0104  && key == 260
            {
                // Escape empties the cache and is then added itself, so afterwards the cache holds
                // just Escape.
                if ((Keys)(int)m.WParam == Keys.Escape)
                {//ESC
                    mKeyCache.Clear();
                }
                if (!IsModifierKey((Keys)(int)m.WParam))
                    mKeyCache.Add((Keys)(int)m.WParam);
                if ((Keys)(int)m.WParam == Keys.LWin)
                    mLWinDown = true;
                if ((Keys)(int)m.WParam == Keys.RWin)
                    mRWinDown = true;
                Control specificControl = Helpers.GetFocusControl();
                // A focused IShortcutFilter that returns true consumes the message: returning true
                // here keeps it from reaching any control, and no shortcut is matched.
                if ((specificControl is IShortcutFilter) && ((IShortcutFilter)specificControl).Process(mKeyCache))
                    return true;
                Form activeForm = null;
                if (specificControl != null)
                {
                    activeForm = specificControl.FindForm();
                }
                // activeForm stays null when no control has focus, and matching still runs with
                // the nulls.
                FireHandleCommand(specificControl, activeForm);
            }
            if (m.Msg == clsWin32Flags.WM_KEYUP || m.Msg == clsWin32Flags.WM_SYSKEYUP)//WM_KEYUP = 0x0101  == 257 WM_SYSKEYUP = 0x0105  == 261
            {

                // Releasing a key drops it from the cache; a key-up for a key that is not cached
                // changes nothing.
                if (!IsModifierKey((Keys)(int)m.WParam) && mKeyCache.Contains((Keys)(int)m.WParam))
                    mKeyCache.Remove((Keys)(int)m.WParam);
                if ((Keys)(int)m.WParam == Keys.LWin)
                    mLWinDown = false;
                if ((Keys)(int)m.WParam == Keys.RWin)
                    mRWinDown = false;
            }
            // Returning false lets the message go on to its normal target, so matching a shortcut
            // does not swallow the keystroke.
            return false;
        }
    }
    /// <summary>
    /// Passed to each matching handler; setting IsHandled to true stops later shortcuts with the
    /// same combination and suppresses FireTextReceived.
    /// </summary>
    public class TriggerShortcutEventArgs
    {
        private Control _activeControl;
        public Control ActiveControl
        {
            get { return _activeControl; }
            private set { _activeControl = value; }
        }

        private Form _activeForm;
        public Form ActiveForm
        {
            get { return _activeForm; }
            private set { _activeForm = value; }
        }

        private bool _isHandled;
        public bool IsHandled
        {
            get { return _isHandled; }
            set { _isHandled = value; }
        }

        public TriggerShortcutEventArgs(Control activeControl, Form activeForm)
        {
            ActiveControl = activeControl;
            ActiveForm = activeForm;
        }
    }
}
