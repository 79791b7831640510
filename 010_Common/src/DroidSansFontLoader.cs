using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
namespace Common
{
	/// <summary>
	/// Loads the embedded font once and hands out new Font objects built from the cached family.
	/// </summary>
	public class DroidSansFontLoader
	{
		private static FontFamily _fontFamily;
		// The collection and the font's memory are kept for as long as the family is used.
		private static PrivateFontCollection _fontCollection;

		[DllImport("gdi32.dll")]
		private static extern IntPtr AddFontMemResourceEx(IntPtr pbFont, uint cbFont, IntPtr pdv, [In] ref uint pcFonts);

		/// <summary>
		/// Each call returns a new Font the caller must dispose; the family is cached only after a
		/// successful load, so failures retry next call.
		/// </summary>
		public static Font GetInstance(float Size, GraphicsUnit unit)
		{
			if (DroidSansFontLoader._fontFamily == null)
			{
				DroidSansFontLoader._fontFamily = DroidSansFontLoader.LoadFont(My.Resources.Resources.DroidSansArabic);
			}
			return new Font(DroidSansFontLoader._fontFamily, Size, FontStyle.Regular, unit);
		}

		private static FontFamily LoadFont(byte[] buffer)
		{
			try
			{
				PrivateFontCollection privateFontCollection = _fontCollection = new PrivateFontCollection();
				IntPtr intPtr = Marshal.AllocCoTaskMem(buffer.Length);
				Marshal.Copy(buffer, 0, intPtr, buffer.Length);
				uint num = 0u;
				privateFontCollection.AddMemoryFont(intPtr, buffer.Length);
				// Also registers the bytes with GDI so GDI text rendering can use the font, not
				// only GDI+. Where there is no GDI (Mono) the font serves GDI+ alone.
				try { DroidSansFontLoader.AddFontMemResourceEx(intPtr, (uint)buffer.Length, IntPtr.Zero, ref num); } catch (EntryPointNotFoundException) { }
				FontFamily family = privateFontCollection.Families[0];
				// Mono's GDI+ cannot take the height of a private collection's font; an installed
				// family of the same name stands in for it there.
				return Array.Find(FontFamily.Families, installed => installed.Name == family.Name) ?? family;
			}
			catch (Exception ex)
			{
				ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
			// Null on failure makes the Font constructor in GetInstance throw.
			return null;
		}

		public DroidSansFontLoader()
		{
		}
	}
}
