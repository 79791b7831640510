namespace My.Resources
{
	// The rest of this class (its ResourceManager and Culture) stands in 002_ChartControl4's
	// My/Resources/Resources.Designer.cs; both parts build into one assembly.
	internal partial class Resources {

		internal static byte[] DroidArabicKufi_Bold {
			get {
				object obj = ResourceManager.GetObject("DroidArabicKufi_Bold", resourceCulture);
				return ((byte[])(obj));
			}
		}
		
		internal static byte[] DroidSansArabic {
			get {
				object obj = ResourceManager.GetObject("DroidSansArabic", resourceCulture);
				return ((byte[])(obj));
			}
		}
	}
}
