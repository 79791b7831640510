namespace Infrastructure
{
	/// <summary>
	/// Initialize and the constructor both have empty bodies, and the initialized flag is never
	/// assigned in this class.
	/// </summary>
	internal class Placeholder
	{
		private static bool initialized;

		internal static void Initialize()
		{
		}

		public Placeholder()
		{
		}
	}

}
