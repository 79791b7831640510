// A small working replacement for the outside grid control EvteRio.Windows.iGridLib, which no
// package registry serves: the helpers its printing part (011_EvteRio) uses, written from that
// part's calls. The library's own helpers sat in internal namespaces (c, d, i, k, l) that the
// printing files import; they are declared here so those imports resolve. Only c holds a class:
// the theme calls of the print preview dialog.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

namespace c
{
    /// <summary>
    /// The Windows calls the print preview dialog makes to learn whether visual styles are on.
    /// Off Windows there is no such library: the calls answer as for a missing library, so the
    /// dialog takes its old-style images.
    /// </summary>
    internal static class NativeThemeMethods
    {
        [StructLayout(LayoutKind.Sequential)]
        internal struct NativeDllVersionInfo
        {
            public int cbSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformID;
        }

        static bool OnWindows { get { return Environment.OSVersion.Platform == PlatformID.Win32NT; } }

        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto)]
        static extern IntPtr NativeLoadLibrary(string fileName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi)]
        static extern IntPtr NativeGetProcAddress(IntPtr module, string procName);

        [DllImport("comctl32.dll", EntryPoint = "DllGetVersion")]
        static extern int NativeDllGetVersion(ref NativeDllVersionInfo versionInfo);

        [DllImport("uxtheme.dll", EntryPoint = "IsThemeActive")]
        static extern bool NativeIsThemeActive();

        [DllImport("uxtheme.dll", EntryPoint = "IsAppThemed")]
        static extern bool NativeIsAppThemed();

        public static IntPtr LoadLibrary(string fileName)
        {
            return OnWindows ? NativeLoadLibrary(fileName) : IntPtr.Zero;
        }

        public static IntPtr GetProcAddress(IntPtr module, string procName)
        {
            return OnWindows ? NativeGetProcAddress(module, procName) : IntPtr.Zero;
        }

        public static int DllGetVersion(ref NativeDllVersionInfo versionInfo)
        {
            return OnWindows ? NativeDllGetVersion(ref versionInfo) : -1;
        }

        public static bool IsThemeActive()
        {
            return OnWindows && NativeIsThemeActive();
        }

        public static bool IsAppThemed()
        {
            return OnWindows && NativeIsAppThemed();
        }
    }
}

namespace d { }
namespace i { }
namespace k { }
namespace l { }
namespace EvteRio.Windows.iGridLib.iGXmlSerialization { }

namespace EvteRio.Windows.iGridLib
{
    internal static class ColorUtils
    {
        /// <summary>The dark shade of a control face color, as grid lines on it are drawn.</summary>
        public static Color GetColorControlDark(Color color)
        {
            return System.Windows.Forms.ControlPaint.Dark(color);
        }
    }

    /// <summary>Designer support for objects whose public settable properties carry default values.</summary>
    internal static class DesignerPropertyHelper
    {
        /// <summary>True when any property of the object differs from its DefaultValue.</summary>
        public static bool ShouldSerialize(object value)
        {
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(value))
                if (!property.IsReadOnly && property.ShouldSerializeValue(value)) return true;
            return false;
        }

        /// <summary>Sets every property of the object back to its DefaultValue.</summary>
        public static void Reset(object value)
        {
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(value))
                if (!property.IsReadOnly && property.CanResetValue(value)) property.ResetValue(value);
        }
    }

    /// <summary>Shows and edits a color in the property grid.</summary>
    internal class ColorTypeConverter : ColorConverter
    {
    }

    /// <summary>Shows and edits a printing flags value in the property grid.</summary>
    internal class PrintingOptionsConverter : EnumConverter
    {
        public PrintingOptionsConverter(Type type) : base(type) { }
    }

    /// <summary>Shows and edits a page band text in the property grid.</summary>
    internal class TextTypeConverter : StringConverter
    {
    }
}
