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

        /// <summary>
        /// Mirrors the children of the parent, and theirs in turn, down to the last level.
        /// </summary>
        public static void DeepMirror(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                MirrorControl(control, false);
                DeepMirror(control);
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
        /// The control's mirrored place in the parent: the same distance from the parent's right
        /// edge as it had from its left edge. With mirrorAnchors its left and right anchors are
        /// swapped too.
        /// </summary>
        public static System.Drawing.Point MirrorSingelControl(Control control, Control parent, bool mirrorAnchors = false)
        {
            if (mirrorAnchors)
            {
                control.Anchor = MirrorAnchor(control.Anchor);
            }
            return new System.Drawing.Point(parent.ClientSize.Width - control.Right, control.Top);
        }

        private static AnchorStyles MirrorAnchor(AnchorStyles anchorStyles)
        {
            AnchorStyles anchor = anchorStyles & ~(AnchorStyles.Left | AnchorStyles.Right);
            if ((anchorStyles & AnchorStyles.Left) != 0) anchor |= AnchorStyles.Right;
            if ((anchorStyles & AnchorStyles.Right) != 0) anchor |= AnchorStyles.Left;
            return anchor;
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
                control.Anchor = MirrorAnchor(control.Anchor);
            }
        }
    }
}
