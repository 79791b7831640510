using System.Windows.Forms;
using ObtaRia;

namespace FenvoVo.CustomControls
{
		public partial class ColorMenuStripItem
		{
			#region Event Handlers

			/// <summary>
			/// ColorSelectedEventHandler
			/// </summary>
			public delegate void ColorSelectedEventHandler(object sender,System.Drawing.Color color);

			/// <summary>
			/// Fired when a color is selected
			/// </summary>
			public event ColorSelectedEventHandler ColorSelected
			{
				// Subscribers receive the chosen color directly. The picker uses this to set its
				// Color and close the drop-down.
				add
				{
					this.colorSelectedEventHandler += value;
				}
				remove
				{
					this.colorSelectedEventHandler -= value;
				}
			}

			#endregion
		}
}
