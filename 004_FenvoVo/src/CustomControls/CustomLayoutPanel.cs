/*
 * Panel that keeps its scroll position when a child control gains focus, because ScrollToControl
 * returns the current AutoScrollPosition instead of scrolling to that child.
 */
namespace FenvoVo.CustomControls
{
    #region namespaces used
    using System.Drawing;
    using System.Windows.Forms;
    #endregion //namespaces used

    class CustomLayoutPanel : Panel
    {

        protected override Point ScrollToControl(Control activeControl)
        {
            return this.AutoScrollPosition;
        }
    }
}
