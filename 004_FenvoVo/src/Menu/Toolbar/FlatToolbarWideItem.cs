/*
 * Toolbar item with a 35-pixel minimum width whose content padding puts the wider 12-pixel gap on
 * the right normally and on the left when Flipped is set. UpdateOrientation reapplies the padding
 * in the constructor, whenever Flipped changes value, and when the right-to-left setting changes.
 */
using System;

namespace FenvoVo.Menu.Toolbar
{
    public class FlatToolbarWideItem : FlatToolbarItem
    {
        #region members
        private bool flipped;
        #endregion

        #region constructor
        public FlatToolbarWideItem()
            : base(35)
        {
            UpdateOrientation();
        }
        #endregion

        #region properties
        /// <summary>
        /// Whether to draw the item contents from right to left, besides
        /// taking the RightToLeftFlag into account
        /// </summary>
        public bool Flipped
        {
            set
            {
                // Setting Flipped to its current value leaves the padding untouched; only a real
                // change reapplies it.
                bool changed = flipped != value;
                flipped = value;

                if (changed)
                {
                    UpdateOrientation();
                }
            }
            get
            {
                return flipped;
            }
        }
        #endregion

        #region methods
        protected void UpdateOrientation()
        {
            // Flipped gives padding (12, 0, 3, 0); unflipped gives (3, 0, 12, 0).
            if (Flipped)
            {
                ContentPadding = new System.Windows.Forms.Padding(12, 0, 3, 0);
            }
            else
            {
                ContentPadding = new System.Windows.Forms.Padding(3, 0, 12, 0);
            }
        }

        protected override void OnRightToLeftChanged(EventArgs e)
        {
            UpdateOrientation();
        }
        #endregion
    }
}
