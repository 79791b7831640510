/*
 * Declares P/Invoke entry points into user32, gdi32, kernel32, ntdll and UxTheme, along with the
 * message and flag constants callers pass to them. Helpers wraps some of them for screen capture,
 * focus lookup, maximize limits, restoring and foreground checks. Several helpers call a user32
 * function first and catch EntryPointNotFoundException to fall back on Windows Forms state.
 * CaptureScreen(Screen) scales the screen's bounds by GetScreenScalingFactor before copying
 * pixels. Every GDI handle opened by the capture is released before it returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Diagnostics;
using System.Linq;

namespace Common
{
    public class Win32Functions
    {
        public class clsWin32Flags
        {
            public const short SWP_NOMOVE = 0x2;
            public const short SWP_NOSIZE = 1;
            public const short SWP_NOZORDER = 0x4;
            public const int SWP_SHOWWINDOW = 0x0040;
            public const UInt32 SWP_RESTORE = 9;

            /// <summary>
            /// WM_GETMINMAXINFO is the message whose lParam WmGetMinMaxInfo rewrites. Restore
            /// passes SWP_RESTORE above as the nCmdShow argument of ShowWindow.
            /// </summary>
            public const int WM_GETMINMAXINFO = 0x24;
            public const int WM_NCPAINT = 0x85;
            public const int WM_KEYUP = 0x101;
            public const int WM_KEYDOWN = 0x100;
            public const int WM_SYSKEYDOWN = 0x104;
            public const int WM_SYSKEYUP = 0x105;
            public const int WM_CHAR = 0x102;
            public const int WM_CLOSE = 0x10;
            public const int WT_EXECUTEONLYONCE = 0x00000008;
            public const int CWP_ALL = 0x0000;
            public const int CWP_SKIPDISABLED = 0x0002;
            public const int CWP_SKIPINVISIBLE = 0x0001;
            public const int CWP_SKIPTRANSPARENT = 0x0004;
        }

        [DllImport("User32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool ShowWindow(IntPtr hwnd, uint nCmdShow);

        [DllImport("User32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Bound to the ANSI export PostMessageA. Unlike SendMessage, it queues the message and
        /// returns without waiting for it to be handled.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "PostMessageA")]
        public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("User32.dll", SetLastError = true)]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        /// <summary>
        /// Each DC from GetWindowDC must go back through ReleaseDC with the same window handle, as
        /// CaptureScreen and GetScreenScalingFactor do.
        /// </summary>
        [DllImport("User32.dll", SetLastError = true)]
        public static extern IntPtr GetWindowDC(IntPtr hwnd);

        [DllImport("User32.dll", SetLastError = true)]
        public static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

        [DllImport("User32.dll", SetLastError = true)]
        public static extern void DisableProcessWindowsGhosting();


        //Mac AutoDetection Checking
        [DllImport("ntdll.dll", SetLastError = true)]
        public static extern string wine_get_version();


        //Windows XP User theme support
        [DllImport("UxTheme.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr SetWindowTheme(IntPtr hwnd, string pszSubAppName, string pszSubIdList);

        [DllImport("User32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr GetForegroundWindow();


        /// <summary>
        /// processId receives the owning process id. IsApplicatoinActivited ignores the return
        /// value, which is the thread id.
        /// </summary>
        [DllImport("User32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern int GetWindowThreadProcessId(IntPtr handle, ref int processId);

        /// <summary>
        /// BitBlt, CreateCompatibleDC, CreateCompatibleBitmap, SelectObject, DeleteObject and
        /// DeleteDC make up the memory-DC copy sequence in CaptureScreen.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSource, int xSrc, int ySrc, CopyPixelOperation rop);

        [DllImport("gdi32.dll")]
        public static extern IntPtr DeleteDC(IntPtr hDc);

        [DllImport("gdi32.dll")]
        public static extern IntPtr DeleteObject(IntPtr hDc);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr bmp);

        [DllImport("User32.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("User32.dll")]
        public static extern IntPtr ChildWindowFromPointEx(IntPtr hWndParent, Point pt, UInt32 uFlags);

        [DllImport("User32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr WindowFromPoint(Point pt);


        [DllImport("User32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr ChildWindowFromPoint(IntPtr parent, Point pt);

        [DllImport("User32.dll", SetLastError = true)]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("User32.dll", SetLastError = true)]
        public static extern bool IsChild(IntPtr hWndParent, IntPtr hWnd);


        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern bool RegisterWaitForSingleObject(out IntPtr phNewWaitObject, IntPtr hObject, WaitOrTimerDelegate Callback, IntPtr Context, uint dwMilliseconds, uint dwFlags);
        /// <summary>
        /// The delegate given to RegisterWaitForSingleObject must stay referenced from managed code
        /// while the wait is registered. Otherwise the garbage collector may collect it while
        /// native code still holds the callback.
        /// </summary>
        public delegate void WaitOrTimerDelegate(IntPtr lpParameter, bool TimerOrWaitFired);


        [DllImport("User32.dll")]
        public static extern bool GetUpdateRect(
        IntPtr hWnd,
        ref Rectangle rect,
        bool bErase);


        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        [DllImport("User32.dll")]
        public static extern Int32 GetSystemMetrics(Int32 nIndex);

        /// <summary>
        /// Private, so only GetScreenScalingFactor reads device capabilities, using the DeviceCap
        /// values as indexes.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        /// <summary>
        /// Field order matches the Win32 MINMAXINFO. System.Drawing.Point is two ints, the same
        /// layout as a POINT, so Marshal can copy the struct to and from lParam.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MINMAXINFO
        {
            public Point ptReserved;
            public Point ptMaxSize;
            public Point ptMaxPosition;
            public Point ptMinTrackSize;
            public Point ptMaxTrackSize;
        }


        public class Helpers
        {
            /// <summary>
            /// Invalidates the control, then returns whether its window now has a nonempty update
            /// region. The rectangle only receives output and is then discarded.
            /// </summary>
            public static bool IsControlVisibleToUser(Control control)
            {
                control.Invalidate();
                Rectangle rectangle = control.Bounds;
                return Win32Functions.GetUpdateRect(control.Handle, ref rectangle, false);
            }

            public static Bitmap CaptureScreen(Screen screen)
            {
                Rectangle screenRect = screen.Bounds;
                float sf = GetScreenScalingFactor(screen);
                if (sf != 1.0)
                {
                    // The bounds are scaled into physical pixels: a 2560x1440 screen at a factor
                    // of 1.5 becomes a 3840x2160 capture rect.
                    screenRect = new Rectangle((int) (screenRect.X * sf), (int) (screenRect.Y * sf), (int) (screenRect.Width * sf), (int) (screenRect.Height * sf));
                }
                return CaptureScreen(screenRect);
            }
            public static Bitmap CaptureScreen(Rectangle rectangle)
            {
                // The capture copies desktop pixels into a bitmap selected into a memory DC.
                // CaptureBlt is included with SourceCopy.
                IntPtr hwnd = Win32Functions.GetDesktopWindow();
                IntPtr hdc = GetWindowDC(hwnd);
                IntPtr hdc2 = CreateCompatibleDC(hdc);
                IntPtr bmp = CreateCompatibleBitmap(hdc, rectangle.Width, rectangle.Height);
                IntPtr hBmpOld = SelectObject(hdc2, bmp);


                BitBlt(hdc2, 0, 0, rectangle.Width, rectangle.Height, hdc, rectangle.X, rectangle.Y, CopyPixelOperation.SourceCopy | CopyPixelOperation.CaptureBlt);
                Bitmap bmp2 = Image.FromHbitmap(bmp);

                // The old bitmap is selected back before DeleteObject, since a GDI object cannot
                // be deleted while it is selected into a DC.
                SelectObject(hdc2, hBmpOld);
                DeleteObject(bmp);
                DeleteDC(hdc2);

                ReleaseDC(hwnd, hdc);

                return bmp2;
            }

            // The application's active form. Mono learns it from the window manager; without one, it
            // is the open form that holds the keyboard focus.
            private static Form GetActiveForm()
            {
                Form active = Form.ActiveForm;
                foreach (Form form in Application.OpenForms)
                    if (active == null && form.ContainsFocus) active = form;
                return active;
            }

            // The control that holds the keyboard focus: down from the active form, the child that
            // contains the focus, to the one that has it.
            public static Control GetControlWithFocus()
            {
                Control focused = GetActiveForm();
                // The walk ends at the control whose Focused is true, or at null when no child
                // contains the focus. For a form, then a panel containing the focus, then a
                // focused text box, it returns the text box.
                while (focused != null && !focused.Focused)
                    focused = focused.Controls.Cast<Control>().FirstOrDefault(child => child.ContainsFocus);
                return focused;
            }

            public static Control GetFocusControl()
            {
                Control focusControl = null;
                IntPtr focusHandle;
                try
                {
                    focusHandle = GetFocus();
                }
                // Where there is no user32 (Mono), the focus is found down from the active form.
                catch (EntryPointNotFoundException)
                {
                    Control focused = GetControlWithFocus();
                    focusHandle = focused != null ? focused.Handle : IntPtr.Zero;
                }
                // GetFocus yields the focused window of the calling thread. Control.FromHandle
                // gives null for a handle with no Windows Forms control, and the method then
                // returns null.
                if (focusHandle != IntPtr.Zero)
                    focusControl = Control.FromHandle(focusHandle);

                if (focusControl != null)
                {
                    // An unnamed focused control with a parent is replaced by its grandparent,
                    // which is null when that parent has no parent of its own.
                    if (focusControl.Name.Length == 0 && focusControl.Parent != null)
                        return focusControl.Parent.Parent;
                    else
                        return focusControl;
                }
                else
                    return null;
            }

            /// <summary>
            /// Handles WM_GETMINMAXINFO. It reads the MINMAXINFO at lParam, sets the maximized
            /// position and size from the screen holding hwnd, and writes the struct back. Example:
            /// a 1920x1080 screen with a 40 px taskbar at the bottom gives position 0,0 and size
            /// 1920x1040. With a 60 px taskbar on the left it gives 60,0 and 1860x1080.
            /// </summary>
            public static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
            {
                MINMAXINFO mmiStruct = (MINMAXINFO) Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));

                // Adjust the MaximizedSize and MaximizedPosition members.
                Screen screen = Screen.FromHandle(hwnd);

                if (screen != null)
                {
                    Rectangle monitorRect = screen.Bounds;
                    Rectangle workingRect = screen.WorkingArea;

                    // The position is the working area's offset from the monitor's own corner, so
                    // a monitor at X 1920 still gives 0 when nothing is docked at its left.
                    mmiStruct.ptMaxPosition.X =
                        Math.Abs(workingRect.Left - monitorRect.Left);
                    mmiStruct.ptMaxPosition.Y =
                        Math.Abs(workingRect.Top - monitorRect.Top);
                    // Maximized width and height are limited to the working area.
                    mmiStruct.ptMaxSize.X =
                        Math.Abs(workingRect.Right - workingRect.Left);
                    mmiStruct.ptMaxSize.Y =
                        Math.Abs(workingRect.Bottom - workingRect.Top);
                }

                // Writing the struct back into lParam is what passes the changes on; the edits
                // above touch only the local copy.
                Marshal.StructureToPtr(mmiStruct, lParam, true);
            }

            public static void Restore(Form form)
            {
                // Only minimized forms are restored; normal or maximized forms are left as they
                // are.
                if (form.WindowState == FormWindowState.Minimized)
                {
                    Win32Functions.ShowWindow(form.Handle, Win32Functions.clsWin32Flags.SWP_RESTORE);
                }
            }

            public static bool IsApplicatoinActivited()
            {
                IntPtr activeWindowHandle;
                try
                {
                    activeWindowHandle = Win32Functions.GetForegroundWindow();
                }
                // Where there is no user32 (Mono), the application is active while one of its forms
                // is.
                catch (EntryPointNotFoundException)
                {
                    return GetActiveForm() != null;
                }
                // A zero foreground handle gives false. Otherwise the foreground window's process
                // id is compared with this process's id.
                if (activeWindowHandle.Equals(IntPtr.Zero))
                    return false;
                int activeProcId = Process.GetCurrentProcess().Id;
                int activeWindowProcId = 0;
                Win32Functions.GetWindowThreadProcessId(activeWindowHandle, ref activeWindowProcId);

                return activeWindowProcId == activeProcId;
            }

            public static float GetScreenScalingFactor(Screen screen)
            {
                IntPtr screenWindow;
                try
                {
                    // The window at the screen's top-left corner supplies the DC whose vertical
                    // resolutions are read.
                    screenWindow = Win32Functions.WindowFromPoint(screen.Bounds.Location);
                }
                // Where there is no user32 (Mono), the screen's DPI over the 96 of 100% does it.
                catch (EntryPointNotFoundException)
                {
                    using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                    {
                        // The DPI comes from a Graphics for the zero window handle, whatever
                        // screen was passed, so 144 DPI gives 1.5.
                        return graphics.DpiY / 96f;
                    }
                }
                IntPtr desktopDc = GetWindowDC(screenWindow);
                // VERTRES gives the logical height and DESKTOPVERTRES the physical height; their
                // ratio is the factor.
                int LogicalScreenHeight = GetDeviceCaps(desktopDc, (int) Win32Functions.DeviceCap.VERTRES);
                int PhysicalScreenHeight = GetDeviceCaps(desktopDc, (int) Win32Functions.DeviceCap.DESKTOPVERTRES);
                ReleaseDC(screenWindow, desktopDc);

                // The logical height is replaced by the screen's Bounds height whenever they
                // differ, so the factor is always physical height over Bounds height. Thus 2160
                // over 1440 gives 1.5, and equal heights give 1.
                if (LogicalScreenHeight != screen.Bounds.Height)
                {
                    LogicalScreenHeight = screen.Bounds.Height;

                }
                return PhysicalScreenHeight / (float) LogicalScreenHeight;
            }


            public static bool IsTouchEnabled()
            {
                // Mac is checked first, so no user32 call is tried there. Otherwise any positive
                // result from GetSystemMetrics(149) counts as touch.
                if (GlobalFlags.IsMac) return false;
                try
                {
                    return GetSystemMetrics(149) > 0;
                }
                // Where there is no user32 (Mono), no touch is reported, as under Wine.
                catch (EntryPointNotFoundException)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Capability indexes for GetDeviceCaps, named after the Win32 VERTRES and DESKTOPVERTRES
        /// values.
        /// </summary>
        public enum DeviceCap
        {
            VERTRES = 10,
            DESKTOPVERTRES = 117
        }
    }
}
