namespace My.Resources
{
	// Part 004's strings, read from its own resources (FenvoVo.Properties.Resources), as part 010
	// reads its own beside the application's resources.
	partial class Resources {

		private static global::System.Resources.ResourceManager fenvoVoResourceMan;

		internal static global::System.Resources.ResourceManager FenvoVoResourceManager {
			get {
				if ((fenvoVoResourceMan == null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FenvoVo.Properties.Resources", typeof(Resources).Assembly);
					fenvoVoResourceMan = temp;
				}
				return fenvoVoResourceMan;
			}
		}

		internal static string STR_QUOTEWINDOW {
			get {
				return FenvoVoResourceManager.GetString("STR_QUOTEWINDOW", resourceCulture);
			}
		}
	}
}
