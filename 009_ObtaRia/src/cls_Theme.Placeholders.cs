using System.Drawing;
using System.Reflection;

namespace ObtaRia
{
    public abstract partial class cls_Theme
    {
        /// <summary>
        /// The values that the dark and light themes' constructors load are not in the first
        /// commit. Each image, icon, brush and pen that a theme leaves unset is given its plainest
        /// working form — a blank image, the application icon, an empty brush or pen — so that
        /// reading one never gives null; its colours stay empty, but for the grids' text colours.
        /// </summary>
        protected void SetPlaceholdersForMissingValues()
        {
            // Private fields are found on the type that declares them, so each type of the theme
            // is walked, down to cls_Theme's own auto-properties.
            for (System.Type type = GetType(); type != typeof(object); type = type.BaseType)
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (field.GetValue(this) != null)
                {
                    continue;
                }
                if (field.FieldType == typeof(Image) || field.FieldType == typeof(Bitmap))
                {
                    field.SetValue(this, new Bitmap(16, 16));
                }
                else if (field.FieldType == typeof(Icon))
                {
                    field.SetValue(this, SystemIcons.Application);
                }
                else if (field.FieldType == typeof(Brush))
                {
                    field.SetValue(this, new SolidBrush(Color.Empty));
                }
                else if (field.FieldType == typeof(Pen))
                {
                    field.SetValue(this, new Pen(Color.Empty));
                }
            }
            // The grids' text colours are the grid's own default text colour: the settings keep
            // it, where an empty colour is written as 0 and read back at the next start as
            // transparent (the grids' texts vanished from the second start on); the grid's fore
            // colour, empty, painted the free column's typed values transparent.
            Grid_ForeColor = Grid_DefaultColumnFontColor = Grid_UpColumnFontColor = Grid_DownColumnFontColor = Grid_PriceColumnFontColor =
                Grid_Highlight_Up_FontColor = Grid_Highlight_Down_FontColor = Grid_SelectedRow_FontColor =
                Grid_Price_Up_FontColor = Grid_Price_Down_FontColor = Grid_Index_ForeColor = SystemColors.WindowText;
        }
    }

    public partial class cls_Theme_Dark
    {
        public cls_Theme_Dark()
        {
            SetPlaceholdersForMissingValues();
        }
    }

    public partial class cls_Theme_Light
    {
        public cls_Theme_Light()
        {
            SetPlaceholdersForMissingValues();
        }
    }
}
