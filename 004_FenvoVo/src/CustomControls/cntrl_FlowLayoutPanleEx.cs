/*
 * A FlowLayoutPanel whose whole window layout can be mirrored right-to-left through extended
 * window styles.
 */
using System;
using System.Windows.Forms;
using Common;

namespace FenvoVo.CustomControls
{
    /// <summary>
    /// Custom user control for TS_CustomControlHost
    /// </summary>
    public class cntrl_FlowLayoutPanleEx : FlowLayoutPanel
    {
        private bool mirrored;

        public bool Mirrored
        {
            get { return mirrored; }
            set
            {
                // The change notification is raised only on an actual change, so setting the same
                // value again does nothing.
                if (!mirrored.Equals(value))
                {
                    mirrored = value;
                    OnRightToLeftChanged(EventArgs.Empty);
                }
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = null;

                cp = new CreateParams();
                cp = base.CreateParams;

                // Mirroring is skipped in the designer, so the panel is mirrored only at runtime.
                if (Mirrored && !DesignMode)
                {
                    cp.ExStyle = cp.ExStyle | NativeConstants.WS_EX_LAYOUTRTL |
                                              NativeConstants.WS_EX_NOINHERITLAYOUT;
                }

                return cp;
            }
        }
    }
}
