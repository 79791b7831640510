/*
 * Provides a generic picker that shows the text of one item from a list in a read-only text box
 * between a left and a right arrow button. Arrow presses, the Left and Right keys and a
 * double-click on the text move SelectedIndex. Its setter refreshes the shown text and hides any
 * arrow that would step past an end. Each such move then raises SelectedItemChanged with the item
 * now selected. Arrows step without wrapping and swap direction when RightToLeft is Yes, while the
 * double-click always steps forward and wraps to the first item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using ObtaRia;

namespace FenvoVo.CustomControls.RightLeftSelector
{
    /// <summary>
    /// Carries the item that is selected after a move, taken from SelectedItem, which returns null
    /// when the index lies outside Items.
    /// </summary>
    public class ItemValueChangedEventArgs<T> : EventArgs
    {
        #region Properties

        public RightLeftSelectorItem<T> Item { get; private set; }

        #endregion

        #region Constructors

        public ItemValueChangedEventArgs(RightLeftSelectorItem<T> value)
        {
            Item = value;
        }

        #endregion
    }

    public class RightLeftSelectorControl<T> : System.Windows.Forms.UserControl
    {
        #region Fields

        private ImagedButton _btnRight;
        private ImagedButton _btnLeft;
        private CustomTextBox _customTb;

        #endregion

        #region Events

        /// <summary>
        /// Raised by the arrow, key and double-click moves but not by setting SelectedIndex or
        /// Items directly; at an end of the list it still fires even though the index is unchanged.
        /// </summary>
        public event EventHandler<ItemValueChangedEventArgs<T>> SelectedItemChanged;

        /// <summary>
        /// Hides the inherited BackColor with a set-only property that paints the text box, its
        /// inner box and all its border colours, while the control's own background stays
        /// transparent as set in the constructor.
        /// </summary>
        public new Color BackColor
        {
            set
            {
                _customTb.BackColor = value;
                _customTb.TextBox_DisabledBorderColor = value;
                _customTb.TextBox_BorderColor = value;
                _customTb.TextBox_FocusBorderColor = value;
                _customTb.InnerTextBox.BackColor = value;
                _customTb.CustomTextBackColor = value;
                _customTb.CustomTextBackColorMouseHover = value;
            }
        }

        public bool IsFocused()
        {
            return _customTb.InnerTextBox.Focused;
        }

        /// <summary>
        /// Set-only, and it only enables or disables the two arrow buttons; the key and
        /// double-click handlers are left as they are.
        /// </summary>
        public bool IsReadOnly
        {
            set { _btnRight.Enabled = _btnLeft.Enabled = !value; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Starts at -1, meaning nothing is selected, and stays there until SelectedIndex is
        /// assigned or Items is replaced by a non-empty list.
        /// </summary>
        private int _selectedIndex;

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            // Any value assigned must index an existing item, because the setter reads Items at
            // that index to refresh the text before it updates the arrows.
            set
            {
                _selectedIndex = value;
                UpdateSelectedItemText(_selectedIndex);
                UpdateSelectorButtonsVisibilityState();
            }
        }

        private List<RightLeftSelectorItem<T>> _items;

        public List<RightLeftSelectorItem<T>> Items
        {
            get { return _items; }
            // Replacing the list selects its first item, but items added later to the returned
            // list leave SelectedIndex unchanged, so after construction it stays -1 until
            // assigned.
            private set { _items = value; if (_items.Count != 0) { SelectedIndex = 0; } }
        }

        public RightLeftSelectorItem<T> SelectedItem
        {
            // Returns null for -1 or for any index past the end instead of throwing.
            get { if (_selectedIndex >= 0 && _selectedIndex <= Items.Count - 1) { return Items[_selectedIndex]; } return null; }
        }

        #endregion

        #region Constructors

        public RightLeftSelectorControl()
        {
            _selectedIndex = -1;
            base.BackColor = Color.Transparent;
            // Items is assigned before the child controls exist. This works only because the list
            // is empty, so the setter never reaches SelectedIndex, which writes to the text box.
            Items = new List<RightLeftSelectorItem<T>>();

            InitializeComponent();
            InitDesigner();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the three children in a row. The 35x25 left button sits at (1,1), the 80-wide
        /// text box starts at its right edge x=36, so the right button starts at x=116. Anchors
        /// keep the buttons on their sides and let the text box stretch with the control.
        /// </summary>
        private void InitDesigner()
        {
            _btnLeft = new ImagedButton();

            _customTb = new CustomTextBox();
            _btnRight = new ImagedButton();

            SuspendLayout();

            //
            // _btnLeft
            //

            _btnLeft.Size = new Size(35, 25);
            _btnLeft.Location = new Point(1, 1);
            _btnLeft.BackColor = Color.Transparent;
            _btnLeft.BackgroundImageLayout = ImageLayout.Center;
            _btnLeft.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            _btnLeft.BackgroundImage_Idle = ObtaRia.Main.CurrentTheme.RightLeftSelector_LeftArrowImage;
            _btnLeft.BackgroundImage_Disabled = ObtaRia.Main.CurrentTheme.RightLeftSelector_LeftArrowImage;
            _btnLeft.BackgroundImage_Hover = ObtaRia.Main.CurrentTheme.RightLeftSelector_DisabledLeftArrowImage;

            // MouseDown makes the step happen as soon as the button is pressed.
            _btnLeft.MouseDown += BtnLeft_MouseDown;

            //
            // _customTb
            //

            _customTb.Size = new Size(80, 30);
            _customTb.Location = new Point(_btnLeft.Right, 3);
            _customTb.BackColor = Color.Transparent;
            _customTb.InnerTextBox.BorderStyle = BorderStyle.None;
            _customTb.InnerTextBox.TextAlign = HorizontalAlignment.Center;

            _customTb.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _customTb.Font = ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont;
            _customTb.Radius = 0;
            

            _customTb.MouseDoubleClick += TxtPreview_MouseDoubleClick;
            _customTb.MouseMove += TxtPreview_MouseMove;
            _customTb.MouseLeave += TxtPreview_MouseLeave;

            _customTb.InnerTextBox.KeyUp += InnerTextBox_KeyUp;
            _customTb.InnerTextBox.GotFocus += InnerTextBox_GotFocus;

            // Read-only, so the shown text changes only through SelectedIndex.
            _customTb.Readonly = true;

            // 
            // _btnRight
            // 
            _btnRight.Size = _btnLeft.Size;
            _btnRight.Location = new Point(_customTb.Right, _btnLeft.Top);
            _btnRight.BackColor = Color.Transparent;
            _btnRight.BackgroundImage_Idle = ObtaRia.Main.CurrentTheme.RightLeftSelector_RightArrowImage;
            _btnRight.BackgroundImage_Disabled = ObtaRia.Main.CurrentTheme.RightLeftSelector_RightArrowImage;
            _btnRight.BackgroundImage_Hover = ObtaRia.Main.CurrentTheme.RightLeftSelector_DisabledRightArrowImage;
            _btnRight.BackgroundImageLayout = ImageLayout.Center;
            _btnRight.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;

            _btnRight.MouseDown += BtnRight_MouseDown;


            Controls.Add(_btnLeft);
            Controls.Add(_customTb);
            Controls.Add(_btnRight);

            // Passing false restores layout without forcing an immediate layout pass.
            ResumeLayout(false);
        }

        void InnerTextBox_GotFocus(object sender, EventArgs e)
        {
            _customTb.SelectAll();
        }

        void InnerTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Comparing KeyData matches only the bare arrow key, so an arrow pressed with Shift or
            // Ctrl does not step. Nothing moves while nothing is selected.
            if (e.KeyData == Keys.Right && SelectedIndex != -1)
            {
                SelectRight();
            }
            else if (e.KeyData == Keys.Left && SelectedIndex != -1)
            {
                SelectLeft();
            }

            // Focus returns to the text box after every key release, whether or not it was an
            // arrow.
            _customTb.Focus();
        }

        private void UpdateSelectorButtonsVisibilityState()
        {
            if (SelectedIndex == -1)
            {
                _btnRight.Visible = _btnLeft.Visible = false;
            }
            else
            {
                // Each arrow is hidden at the end it would move towards. In left-to-right mode
                // with 3 items, index 0 hides the left arrow and index 2 hides the right one;
                // right-to-left swaps which end hides which arrow.
                _btnRight.Visible = RightToLeft == RightToLeft.Yes ? SelectedIndex != 0 : SelectedIndex != Items.Count() - 1;
                _btnLeft.Visible = RightToLeft == RightToLeft.Yes ? SelectedIndex != Items.Count() - 1 : SelectedIndex != 0;
            }
        }

        private void UpdateSelectedItemText(int newSelectedIndex)
        {
            var item = Items[newSelectedIndex];
            _customTb.Text = item.Text;
        }

        private void TxtPreview_MouseLeave(object sender, EventArgs e)
        {
            // Resets the cursor and repaints only when it actually differs.
            if (this.Cursor != Cursors.Default)
            {
                this.Cursor = Cursors.Default;
                this.Invalidate();
            }
        }

        private void TxtPreview_MouseMove(object sender, MouseEventArgs e)
        {
            // The check avoids repainting on every mouse move while the hand cursor is already
            // shown.
            if (this.Cursor != Cursors.Hand)
            {
                this.Cursor = Cursors.Hand;
                this.Invalidate();
            }
        }

        private void TxtPreview_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (Items.Count() == 0)
            {
                return;
            }

            // Cycles forward with wrap-around and ignores RightToLeft. With 3 items, index 2 goes
            // to 0, and -1 also goes to 0, which selects the first item of a list filled after
            // construction.
            var newIndex = SelectedIndex + 1;
            if (newIndex >= Items.Count())
            {
                newIndex = 0;
            }

            SelectedIndex = newIndex;

            if (SelectedItemChanged != null)
            {
                SelectedItemChanged(this, new ItemValueChangedEventArgs<T>(SelectedItem));
            }
        }

        private void BtnLeft_MouseDown(object sender, MouseEventArgs e)
        {
            // Ignores presses while nothing is selected and any button other than the left mouse
            // button.
            if (Items == null || SelectedIndex == -1)
            {
                return;
            }

            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;

            SelectLeft();
        }

        /// <summary>
        /// Moves one item visually left: down one index in left-to-right mode, up one in
        /// right-to-left mode. It is clamped at the ends, so in left-to-right mode index 0 stays 0.
        /// </summary>
        private void SelectLeft()
        {
            var newIndex = _selectedIndex;

            if (RightToLeft == RightToLeft.Yes)
            {
                if (newIndex + 1 < Items.Count())
                {
                    ++newIndex;
                }
            }
            else if (newIndex - 1 >= 0)
            {
                --newIndex;
            }

            SelectedIndex = newIndex;

            if (SelectedItemChanged != null)
            {
                SelectedItemChanged(this, new ItemValueChangedEventArgs<T>(SelectedItem));
            }
        }

        private void BtnRight_MouseDown(object sender, MouseEventArgs e)
        {
            if (Items == null || SelectedIndex == -1)
            {
                return;
            }

            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;

            SelectRight();
        }

        /// <summary>
        /// Mirror of SelectLeft: up one index in left-to-right mode, down one in right-to-left
        /// mode, clamped at the ends.
        /// </summary>
        private void SelectRight()
        {
            var newIndex = _selectedIndex;

            if (RightToLeft == RightToLeft.Yes)
            {
                if (newIndex - 1 >= 0)
                {
                    --newIndex;
                }
            }
            else if (newIndex + 1 < Items.Count())
            {
                ++newIndex;
            }

            SelectedIndex = newIndex;

            if (SelectedItemChanged != null)
            {
                SelectedItemChanged(this, new ItemValueChangedEventArgs<T>(SelectedItem));
            }
        }

        
        #endregion

        #region Auto generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container; the child controls in Controls are disposed by
            // the base Control.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.None;
            this.Size = new System.Drawing.Size(150, 30);
        }

        private System.ComponentModel.IContainer components;

        #endregion
    }
}
