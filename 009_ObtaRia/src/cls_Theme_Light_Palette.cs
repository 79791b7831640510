using System.Drawing;

namespace ObtaRia
{
    /// <summary>
    /// Named colours of the light themes, each named after its own RGB value.
    /// </summary>
    public static class cls_Theme_Light_Palette
    {
        public static readonly Color GRAY_C8C8C8 = Color.FromArgb(0xC8, 0xC8, 0xC8);
    }
}
