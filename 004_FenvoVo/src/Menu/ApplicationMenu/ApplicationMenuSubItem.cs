/*
 * Defines the items the application menu lays out: a base item with a background colour, a 16 by
 * 16 minimum image size and a column placement read by ApplicationFlatMenu, and a header item that
 * owns a list of sub items shown below it in the right column. Headers reserve no image size and
 * draw disabled text as a semi-transparent copy of TextColor.
 */
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.Menu.FlatMenu;
using static FenvoVo.CustomMenu.Utilities;

namespace FenvoVo.Menu.ApplicationMenu
{
    /// <summary>
    /// Sub Item control which derives from FlatMenuSubItem, only it overrides MinImageSize.
    /// </summary>
    public class ApplicationMenuSubItem : FlatMenuSubItem
    {
        #region Enums

        public enum EnumItemPositioning
        {
            Left,
            Right,
            Footer,
            /// <summary>
            /// Aliases share values with the three positions, so Normal goes to the left column,
            /// Centered_Top to the right and Centered_Bottom to the footer; an unset value is 0,
            /// which is Left.
            /// </summary>
            Normal = Left,
            Centered_Top = Right,
            Centered_Bottom = Footer
        }

        #endregion

        #region Variables

        private bool _footerItem;

        private Color _itemBackColor;
        private EnumItemPositioning _itemPositioning;

        #endregion

        #region Public Methods
        
        /// <summary>
        /// Gets or Sets Item Background Color.
        /// </summary>
        public Color ItemBackColor
        {
            get
            {
                return _itemBackColor;
            }
            set
            {
                _itemBackColor = value;
            }
        }

        #endregion

        #region Constructors / Destructors
        
        /// <summary>
        /// Creates a new instance of this control.
        /// </summary>
        public ApplicationMenuSubItem() : this(false)
        {
            DebugLogger.LogConstructor();            
        }

        /// <summary>
        /// Creates a new instance of this control.
        /// </summary>
        public ApplicationMenuSubItem(bool footerItem)
        {
            DebugLogger.LogConstructor();

            _footerItem = footerItem;
            // Transparent makes ApplicationFlatMenu.DrawMenuItem skip the background fill.
            ItemBackColor = Color.Transparent;

            // Zeroed minimums let footer items measure smaller than other items.
            if (footerItem)
            {
                _MinHeight = 0;
                _MinWidth = 0;
            }
        }

        #endregion

        #region Methods overrides

        /// <summary>
        /// Overrides MinImageSize.
        /// </summary>
        public override Size MinImageSize
        {
            get
            {
                return new Size(16, 16);
            }
        }

        protected override bool ShouldCalculateSize()
        {
            return _CalculateSizeRequest || EnforceSizeRecalculation;
        }

        protected override bool UpdateSizeOnCalculation()
        {
            return true;
        }

        public EnumItemPositioning ItemPositioning
        {
            get
            {
                return _itemPositioning;
            }
            set
            {
                _itemPositioning = value;
            }
        }

        #endregion
    }

    public class ApplicationMenuHeaderFlatMenuSubItem : ApplicationMenuSubItem
    {
        #region Variables

        /// <summary>
        /// List of sub items.
        /// </summary>
        public System.Collections.Generic.List<ApplicationMenuSubItem> Items;

        #endregion

        #region Methods overrides

        /// <summary>
        /// Overrides MinImageSize.
        /// </summary>
        public override Size MinImageSize
        {
            get
            {
                return new Size(0, 0);
            }
        }

        /// <summary>
        /// Overrides DisabledTextColor.
        /// </summary>
        protected override Color DisabledTextColor
        {
            get
            {
                // Alpha 175 of 255 keeps about 69% of TextColor's opacity.
                return Color.FromArgb(175, TextColor);
            }
        }

        #endregion

        #region Constructors / Destructors

        /// <summary>
        /// Creates a new instance of this control.
        /// </summary>
        public ApplicationMenuHeaderFlatMenuSubItem()
        {
            DebugLogger.LogConstructor();

            // Created empty; ApplicationFlatMenu enumerates this list in layout, hit-testing and
            // painting without a null check.
            Items = new System.Collections.Generic.List<ApplicationMenuSubItem>();
        }
        #endregion
    }
}
