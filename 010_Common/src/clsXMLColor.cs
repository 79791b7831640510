/*
 * Wraps a Color so XML serialization stores it as one ARGB integer, with implicit conversions each
 * way between wrapper and Color.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace Common
{
    public class clsXMLColor
    {
        Color ourColor;
        public clsXMLColor()
        {
            ourColor = Color.Black;
        }
        public clsXMLColor(Color c)
        {
            ourColor = Color.Black;
            ourColor = c;
        }

        /// <summary>
        /// Reading packs the color with ToArgb and writing rebuilds it with FromArgb.
        /// </summary>
        [XmlElement]
        public int IntegerColor
        {
            set { ourColor = Color.FromArgb(value); }
            get { return ourColor.ToArgb(); }
        }

        public Color ToColor()
        {
            return ourColor;
        }

        public void FromColor(Color c)
        {
            ourColor = c;
        }

        public static implicit operator Color(clsXMLColor x)
        {
            return x.ToColor();
        }

        public static implicit operator clsXMLColor(Color c)
        {
            return new clsXMLColor(c);
        }
    }
}
