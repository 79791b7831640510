/*
 * Base toolbar button built on GenericDropDownButton, with a fixed size in place of autosizing:
 * 26x26 by default, or a caller-given minimum width with height 26. A click toggles the dropdown
 * when it has items. Font changes and RequestCalcaulteSize set the base's calculateSizeRequest
 * flag. AddToolbarSubItem builds dropdown entries and appends them. Disabled items use the normal
 * text color, and no image column size is reserved.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace FenvoVo.Menu.Toolbar
{
	/// <summary>
    /// FlatToolbarItem is the base class for all toolbar items
	/// </summary>
	public class FlatToolbarItem : GenericDropDownButton
	{
        #region Members

        private System.ComponentModel.Container components = null;
        private Padding selectionPadding = new Padding(0, 0, 0, 0);
        public override Padding SelectionPadding
        {
            get { return selectionPadding; }
            set { selectionPadding = value; }
        }
        /// <summary>
        /// By default, content gets 5 pixels of horizontal padding and the selection area gets
        /// none.
        /// </summary>
        private Padding contentPadding = new Padding(5, 0, 5, 0);
        public override Padding ContentPadding
        {
            get { return contentPadding; }
            set { contentPadding = value; }
        }
        protected string _ItemTooltip = "";
        public string ItemTooltip
        {
            get { return _ItemTooltip; }
            set { _ItemTooltip = value; }
        }
        #endregion

        #region Disposable Members

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        protected override int getDropDownMinWidth()
        {
            // Dropdowns opened from toolbar items are at least 175 pixels wide.
            return 175;
        }
        public override System.Drawing.Size MinImageSize
        {
            get { return new Size(0, 0); }
        }
        protected override int ImageToTextSpacing
        {
            // Exposes the public ImageTextSpacing value to the base layout; it is 0 unless set.
            get { return _ImageTextSpacing; }
        }
        private int _ImageTextSpacing;
        public int ImageTextSpacing
        {
            get { return _ImageTextSpacing; }
            set { _ImageTextSpacing = value; }
        }

        #region Constructor

        public FlatToolbarItem()
            : this(26)
		{
        }
        public FlatToolbarItem(int minWidth)
            :base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // With AutoSize off, Width and Height stay at the minimums set here unless changed
            // later.
            AutoSize = false;
            minHeight = 26;
            this.minWidth = minWidth;
            Width = this.minWidth;
            Height = minHeight;

            ShowShortcutKeys = false;
        }
        #endregion
        #region Method

        protected override void OnClick(EventArgs e)
        {
            // Click handlers run first, then the dropdown is toggled, but only if the item has
            // dropdown items.
            base.OnClick(e);
            if (HasDropDownItems)
            {
                if (DropDown.Visible)
                {
                    HideDropDown();
                }
                else
                {
                    ShowDropDown();
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs mea)
        {
            base.OnMouseMove(mea);
            // If a move arrives while IsMouseHover is still false, enter handling is raised with
            // the move's arguments so the hover state catches up.
            if (!IsMouseHover)
            {
                OnMouseEnter(mea);
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            calculateSizeRequest = true;
            base.OnFontChanged(e);
        }
        public void RequestCalcaulteSize()
        {
            calculateSizeRequest = true;
        }

        protected override Color DisabledTextColor
        {
            // Disabled items draw with the same color as enabled ones.
            get { return TextColor; }
        }

        /// <summary>
        /// Adds a FlatToolbarSubItem to this item's dropdown. An image column is reserved only when
        /// img is non-null. eventH is attached to the new entry's Click, and pTag is stored in Tag.
        /// The entry is returned so the caller can adjust it further.
        /// </summary>
        public FlatToolbarSubItem AddToolbarSubItem(string text, object pTag, EventHandler eventH, Image img = null)
        {
            FlatToolbarSubItem subitem = new FlatToolbarSubItem();
            subitem.ItemText = text;
            if (img != null)
            {
                subitem.KeepImageSpace();
            }
            subitem.Tag = pTag;
            subitem.ItemImage = img;

            subitem.Click += eventH;
            MenuItems.Add(subitem);

            return subitem;
        }
        #endregion
    }
}
