using System.Collections.Generic;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// Lays controls out right to left: each control takes the mirrored place in its parent.
    /// </summary>
    public static class ControlMirroringUtils
    {
        public static void MirrorControls(Control[] controls, bool mirrorChildren = false, bool mirrorAnchors = false)
        {
            foreach (Control control in controls)
            {
                MirrorControl(control, mirrorAnchors);
                if (mirrorChildren)
                {
                    MirrorChildren(control);
                }
            }
        }

        public static void MirrorChildren(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                MirrorControl(control, false);
            }
        }

        /// <summary>
        /// Mirrors the children of the parent except the ones given, which keep their place.
        /// </summary>
        public static void MirrorChildren(Control parent, List<Control> exceptControls)
        {
            foreach (Control control in parent.Controls)
            {
                if (exceptControls != null && exceptControls.Contains(control))
                {
                    continue;
                }
                MirrorControl(control, false);
            }
        }

        private static void MirrorControl(Control control, bool mirrorAnchors)
        {
            if (control.Parent == null)
            {
                return;
            }
            control.Left = control.Parent.ClientSize.Width - control.Right;
            if (mirrorAnchors)
            {
                AnchorStyles anchor = control.Anchor & ~(AnchorStyles.Left | AnchorStyles.Right);
                if ((control.Anchor & AnchorStyles.Left) != 0) anchor |= AnchorStyles.Right;
                if ((control.Anchor & AnchorStyles.Right) != 0) anchor |= AnchorStyles.Left;
                control.Anchor = anchor;
            }
        }
    }
}
