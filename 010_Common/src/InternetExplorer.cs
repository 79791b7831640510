/*
 * Writes per-process Internet Explorer feature-control values to the registry, so that embedded
 * browser controls in this program use a chosen emulation mode or have ActiveX object caching
 * switched on or off. Each setter opens or creates the feature key under the chosen hive and
 * stores a DWORD named after the current process's executable. SetLatestBrowserEmulation reads the
 * installed engine's major version from a static WebBrowser and picks the matching emulation
 * value.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using System.Windows.Forms;

public sealed class InternetExplorer
{
	#region Public members

	public const string InternetExplorerRootKey = @"Software\Microsoft\Internet Explorer";
	public const string BrowserEmulationKey = @"Software\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION";
	public const string ActiveXObjectCachingKey = @"Software\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_OBJECT_CACHING";

	public enum BrowserEmulation
	{
		IE7 = 7000,
		IE8 = 8000,
		IE8Standards = 8888,
		IE9 = 9000,
		IE9Standards = 9999,
		IE10 = 10000,
		IE10Standards = 10001,
		IE11 = 11000,
		IE11Edge = 11001
	}

	/// <summary>
	/// Wraps only the current-user or local-machine hive; the private constructor keeps callers to
	/// these two.
	/// </summary>
	public sealed class RegistryRoot
	{
		#region Public members

		public RegistryKey Root
		{
			get
			{
				return this._root;
			}
		}

		public static RegistryRoot HKEY_LOCAL_MACHINE
		{
			get
			{
				return new RegistryRoot(Registry.LocalMachine);
			}
		}

		public static RegistryRoot HKEY_CURRENT_USER
		{
			get
			{
				return new RegistryRoot(Registry.CurrentUser);
			}
		}

		#endregion

		#region Private members

		RegistryRoot(RegistryKey Root)
		{
			this._root = Root;
		}

		RegistryKey _root;

		#endregion
	}

	public static void SetLatestBrowserEmulation(RegistryRoot Root)
	{
		// Versions below 8 keep IE7; for example, a major version of 9 writes IE9Standards, and 11
		// or higher writes IE11Edge.
		BrowserEmulation IEBrowserEmulation = BrowserEmulation.IE7;

		int MajorIEVersion = br.Version.Major;

		if (MajorIEVersion >= 11)
			IEBrowserEmulation = BrowserEmulation.IE11Edge;
		else if (MajorIEVersion == 10)
			IEBrowserEmulation = BrowserEmulation.IE10Standards;
		else if (MajorIEVersion == 9)
			IEBrowserEmulation = BrowserEmulation.IE9Standards;
		else if (MajorIEVersion == 8)
			IEBrowserEmulation = BrowserEmulation.IE8Standards;

		SetBrowserEmulation(Root, IEBrowserEmulation);
	}

	static readonly WebBrowser br = new WebBrowser();

	public static void SetBrowserEmulation(RegistryRoot Root, BrowserEmulation Emulation)
	{
		using (RegistryKey RegHive = Root.Root)
		{
			// Opened writable; when the key is missing, it is created with read-write access to
			// its subtree.
			RegistryKey key = RegHive.OpenSubKey(BrowserEmulationKey, true);

			if (key == null)
				key = RegHive.CreateSubKey(BrowserEmulationKey, RegistryKeyPermissionCheck.ReadWriteSubTree);

			using (key)
			{
				// The value name is the process name plus .exe, so each executable gets its own
				// entry.
				key.SetValue(Process.GetCurrentProcess().ProcessName + ".exe", Convert.ToInt32(Emulation), RegistryValueKind.DWord);
			}
		}
	}

	public static void SetActiveXObjectCaching(RegistryRoot Root, bool Enabled)
	{
		using (RegistryKey RegHive = Root.Root)
		{
			RegistryKey key = RegHive.OpenSubKey(ActiveXObjectCachingKey, true);

			if (key == null)
				key = RegHive.CreateSubKey(ActiveXObjectCachingKey, RegistryKeyPermissionCheck.ReadWriteSubTree);

			using (key)
			{
				key.SetValue(Process.GetCurrentProcess().ProcessName + ".exe", Convert.ToInt32(Enabled ? 1 : 0), RegistryValueKind.DWord);
			}
		}
	}

	#endregion

	#region Private members

	InternetExplorer()
	{ }

	#endregion
}
