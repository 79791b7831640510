using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;

namespace ObtaRia
{
    /// <summary>
    /// The SVG pictures of the program, kept as byte arrays in cls_Svg_Resources, by name.
    /// </summary>
    public static class SvgManager
    {
        /// <summary>
        /// The SVG of that name as a stream to read it from, or null when there is none.
        /// </summary>
        public static Stream GetSvgByName(string name)
        {
            byte[] svg = cls_Svg_Resources.ResourceManager.GetObject(name, cls_Svg_Resources.Culture) as byte[];
            return svg != null ? new MemoryStream(svg) : null;
        }

        /// <summary>
        /// Every SVG of the resources, its name as the key and its bytes as the value, in name order.
        /// </summary>
        public static DictionaryEntry[] LoadAllNames()
        {
            List<DictionaryEntry> entries = new List<DictionaryEntry>();
            ResourceSet resourceSet = cls_Svg_Resources.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true);
            foreach (DictionaryEntry entry in resourceSet)
            {
                if (entry.Value is byte[])
                    entries.Add(entry);
            }
            entries.Sort((first, second) => string.CompareOrdinal((string)first.Key, (string)second.Key));
            return entries.ToArray();
        }
    }
}
