namespace My.Resources
{
	// The rest of this class (its ResourceManager and Culture) stands in 007_TickerChartLive's
	// My/Resources/Resources.Designer.cs; both parts build into one assembly. This part's
	// resources keep their own resource set, Common.Properties.Resources.
	partial class Resources {

		private static global::System.Resources.ResourceManager commonResourceMan;

		internal static global::System.Resources.ResourceManager CommonResourceManager {
			get {
				if ((commonResourceMan == null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Common.Properties.Resources", typeof(Resources).Assembly);
					commonResourceMan = temp;
				}
				return commonResourceMan;
			}
		}

		internal static byte[] DroidArabicKufi_Bold {
			get {
				object obj = CommonResourceManager.GetObject("DroidArabicKufi_Bold", resourceCulture);
				return ((byte[])(obj));
			}
		}
		
		internal static byte[] DroidSansArabic {
			get {
				object obj = CommonResourceManager.GetObject("DroidSansArabic", resourceCulture);
				return ((byte[])(obj));
			}
		}
	}
}
