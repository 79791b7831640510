using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ObtaRia
{
    /// <summary>
    /// The icons that the grids and the conditional formats offer, kept in cls_GridIcons_Resources.
    /// </summary>
    public static class GridIconsManager
    {
        /// <summary>
        /// Every icon of the resources, its name as the key and its image as the value, in name
        /// order.
        /// </summary>
        public static DictionaryEntry[] LoadAllNames()
        {
            List<DictionaryEntry> entries = new List<DictionaryEntry>();
            ResourceSet resourceSet = cls_GridIcons_Resources.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true);
            foreach (DictionaryEntry entry in resourceSet)
            {
                if (entry.Value is Image)
                    entries.Add(entry);
            }
            entries.Sort((first, second) => string.CompareOrdinal((string)first.Key, (string)second.Key));
            return entries.ToArray();
        }
    }
}
