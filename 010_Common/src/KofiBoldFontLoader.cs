using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;

namespace Common
{
    /// <summary>
    /// Loads the embedded Droid Arabic Kufi Bold font once and hands out new Font objects built
    /// from the cached family, as DroidSansFontLoader does for Droid Sans.
    /// </summary>
    public class KofiBoldFontLoader
    {
        private static FontFamily _fontFamily;
        private static PrivateFontCollection _fontCollection;

        /// <summary>
        /// Each call returns a new Font that the caller disposes.
        /// </summary>
        public static Font GetInstance(float size, GraphicsUnit unit)
        {
            if (_fontFamily == null)
                _fontFamily = LoadFont(My.Resources.Resources.DroidArabicKufi_Bold);
            return new Font(_fontFamily, size, FontStyle.Bold, unit);
        }

        private static FontFamily LoadFont(byte[] buffer)
        {
            try
            {
                _fontCollection = new PrivateFontCollection();
                IntPtr memory = Marshal.AllocCoTaskMem(buffer.Length);
                Marshal.Copy(buffer, 0, memory, buffer.Length);
                _fontCollection.AddMemoryFont(memory, buffer.Length);
                FontFamily family = _fontCollection.Families[0];
                // As in DroidSansFontLoader: an installed family of the same name serves Mono's GDI+.
                return Array.Find(FontFamily.Families, installed => installed.Name == family.Name) ?? family;
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return null;
        }
    }
}
