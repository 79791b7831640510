/*
 * Keeps a custom vertical scroll bar in step with a panel's native vertical scroll. Whenever a
 * child is added to or removed from the panel, or UpdateVerticalScrollVisibility is called
 * directly, the bar's visibility is copied from the panel's VerticalScroll and LoadValuesFromOwner
 * is called on it. Updates are skipped while LayoutSuspended is true, so callers that suspend must
 * call UpdateVerticalScrollVisibility again afterwards.
 */
namespace FenvoVo.CustomControls
{
    #region namespace used
    using System;
    using System.Windows.Forms;
    using Common.Controls;

    #endregion //namespace used

    public class VScrollManager
    {
        #region Private Member
        private Common.Controls.VCustomScrollBar vScroller;
        private System.Windows.Forms.Panel pnlOwner;
        private System.Windows.Forms.Control host;
        private bool layoutSuspended = false;
        private bool mirrored =false;
        #endregion //Private Members

        #region Properties
        public bool LayoutSuspended
        {
            get { return layoutSuspended; }
            set { layoutSuspended = value; }
        }
        public bool Mirrord
        {
            get { return mirrored; }
            set { mirrored = value; }
        }

        #endregion //Properties

        #region Constructors 

        public VScrollManager(VCustomScrollBar vScroller, System.Windows.Forms.Panel pnlOwner, System.Windows.Forms.Control host)
        {
            //set Vertical Scroller here and manage visibility and thickness
            this.vScroller = vScroller;
            this.pnlOwner = pnlOwner;
            this.pnlOwner.ControlAdded += new System.Windows.Forms.ControlEventHandler(OwnerControlAdded);
            // Removal uses the same handler, so both adding and removing children resynchronise
            // the bar.
            this.pnlOwner.ControlRemoved += new System.Windows.Forms.ControlEventHandler(OwnerControlAdded);
            this.host = host;
            // The bar is given the panel as Owner, sized to the system vertical scroll bar width
            // and brought in front of sibling controls.
            this.vScroller.Owner = this.pnlOwner;
            this.vScroller.Width = SystemInformation.VerticalScrollBarWidth;
            this.vScroller.BringToFront();
        }

        #endregion //Constructors

        private void OwnerControlAdded(object sender, EventArgs e)
        {
            UpdateVerticalScrollVisibility();
        }
        public void UpdateVerticalScrollVisibility()
        {
            if (LayoutSuspended)
                return;

            bool lastVisible = this.vScroller.Visible;
            this.vScroller.Visible = this.pnlOwner.VerticalScroll.Visible;
            // The panel is refreshed only when visibility actually flips, while
            // LoadValuesFromOwner runs on every update.
            if (lastVisible != this.vScroller.Visible)
            {
                this.pnlOwner.Refresh();
            }
            this.vScroller.LoadValuesFromOwner();
        }
    }
}
