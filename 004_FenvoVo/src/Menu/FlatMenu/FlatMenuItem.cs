using System.Windows.Forms;
using ObtaRia;

namespace FenvoVo.Menu.FlatMenu
{
    /// <summary>
    /// Top entry of a FlatMenu bar: its sub-items drop below it; it keeps no image column and
    /// paints with the main menu's colours.
    /// </summary>
    public class FlatMenuItem : GenericMenuItem
    {
        #region Constructor

        public FlatMenuItem()
            : base()
        {
            _MinHeight = 30;
            _MaintainImageSpace = false;
            this.Margin = new Padding(0);
            ContentPadding = new Padding(10, 0, 10, 0);
            this.ForeColor = Main.CurrentTheme.MenuItem_DefaultTextColor;
        }

        public FlatMenuItem(string text)
            : this()
        {
            ItemText = text;
        }

        #endregion
    }
}
