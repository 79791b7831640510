/*
 * Keeps the field order of the Win32 ICONINFO structure so it marshals to native code.
 */
using System;
using System.Runtime.InteropServices;
namespace Common
{
	[StructLayout(LayoutKind.Sequential)]
	public struct IconInfo
	{
		public bool fIcon;
		public int xHotspot;
		public int yHotspot;
		public IntPtr hbmMask;
		public IntPtr hbmColor;
	}
}
