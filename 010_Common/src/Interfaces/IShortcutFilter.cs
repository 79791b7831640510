using System.Collections.Generic;
using System.Windows.Forms;
namespace Common.Interfaces
{
	/// <summary>
	/// Receives the whole set of currently pressed keys, so order of presses is not available.
	/// </summary>
	public interface IShortcutFilter
	{
        /// <summary>
        ///     Returns true if this ShortcutFilter handles keys operation
        /// </summary>
        /// <param name="keys"></param>
        /// <returns></returns>
		bool Process(HashSet<Keys> keys);
	}
}
