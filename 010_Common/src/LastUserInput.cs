using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Common {
    /// <summary>
    /// Measures system-wide user idle time through the Win32 GetLastInputInfo call.
    /// </summary>
    public class LastUserInput {

        [DllImport("User32.dll")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        private struct LASTINPUTINFO {
            public UInt32 cbSize;
            public UInt32 dwTime;
        }

        private static LASTINPUTINFO lastInputInfo = new LASTINPUTINFO();
        static LastUserInput() {
            // The API requires cbSize to hold the struct size before any call, so it is set once
            // here.
            lastInputInfo.cbSize = (uint)Marshal.SizeOf(lastInputInfo);
        }

        /// <summary>
        /// Get the idle time in milliseconds
        /// </summary>
        public static uint GetIdleTimeInMillis() {
            // dwTime is the tick count at the last input. Unsigned subtraction wraps, so the
            // result stays correct after TickCount rolls over. For example, now = 5 after a wrap
            // and last = 4294967290 gives 11.
            return ((uint)Environment.TickCount - GetLastInputTime());
        }

        /// <summary>
        /// Get the idle time in seconds
        /// </summary>
        public static double GetIdleTimeInSeconds() {
            // Same wrap-safe difference as above: the int subtraction is reinterpreted as uint,
            // then converted to seconds.
            try {
                return TimeSpan.FromMilliseconds((uint)(Environment.TickCount - (int)GetLastInputTime())).TotalSeconds;
            } catch (EntryPointNotFoundException) {
                // Mono has no GetLastInputInfo: no idle time, the user is taken as active.
                return 0;
            }
        }

        /// <summary>
        /// Get the last input time
        /// </summary>
        public static uint GetLastInputTime() {
            // Throws Win32Exception with the system error code when the call fails.
            if (!GetLastInputInfo(ref lastInputInfo)) {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            return lastInputInfo.dwTime;
        }
    }
}
