/*
 * Lets the user choose an order validity type, with values of type T, from a left/right selector
 * or from a drop-down menu behind an arrow button. An expiry date picker beneath is shown only for
 * types that need one. AddItem puts each ValidityRightLeftSelectorItem into both views and tags
 * the menu entry with the item. A pick in either view goes through RightLeftSelector_ValueChanged,
 * which sets ValidtyType and then raises OrderValidityTypeChanged. Setting ValidtyType toggles the
 * picker and resizes the control between 35 and 63 pixels high, while picker edits are forwarded
 * as ExpiryDateChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.FlatDatePicker;
using FenvoVo.CustomControls.RightLeftSelector;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Trading.Common
{
    public partial class OrderValidityControl<T> : UserControl
    {
        #region Public Events
        public event EventHandler<ItemValueChangedEventArgs<T>> OrderValidityTypeChanged;

        public event EventHandler ExpiryDateChanged;

        #endregion Public Events
        private InternalFlatContextMenu _ValidityContextMenu;
        private CustomLabel _Label;
        private RightLeftSelectorControl<T> _ValidityComboBox;
        private FlatDatePicker _DtpickerExpiration;
        private ImagedButton _BtnContextMenu;
        
        #region Public Properties
        /// <summary>
        /// This hides Control.BackColor instead of overriding it, so only assignments made through
        /// this type reach the selector and picker. The setter also needs both children to exist
        /// already.
        /// </summary>
        public new Color BackColor
        {
            get => base.BackColor;
            set
            {
                base.BackColor = value;
                _ValidityComboBox.BackColor = value;
                _DtpickerExpiration.BackColor = value;
            }
        }
        
        /// <summary>
        /// The getter reads the selector's current item, so an item must be selected. The setter
        /// matches by value equality, selects that item, and shows or hides the picker. The
        /// picker's bottom is 35 + 28 = 63 and the selector's is 35, so the control grows to 63 or
        /// shrinks to 35. A value with no match changes nothing. The cast holds because AddItem
        /// accepts only ValidityRightLeftSelectorItem&lt;T&gt;.
        /// </summary>
        public T ValidtyType
        {
            get => _ValidityComboBox.SelectedItem.Value;
            set
            {
                for (var i = 0; i < _ValidityComboBox.Items.Count; i++)
                {
                    var item = _ValidityComboBox.Items[i];
                    var itemValue = item.Value;
                    if (!itemValue.Equals(value)) continue;
                    _ValidityComboBox.SelectedIndex = i;
                    var itemNeedsDatePicker = ((ValidityRightLeftSelectorItem<T>) item).NeedsValidityDatePicker;
                    _DtpickerExpiration.Visible = itemNeedsDatePicker;
                    Height = itemNeedsDatePicker
                        ? _DtpickerExpiration.Bottom
                        : _ValidityComboBox.Bottom;

                    break;
                }
            }
        }

        public new DateTime ExpirationDate
        {
            get => _DtpickerExpiration.Value;
            set => _DtpickerExpiration.Value = value;
        }

        /// <summary>
        /// The getter reports the selector's state. The setter locks or unlocks the selector and
        /// the arrow button together, so the menu route is closed as well.
        /// </summary>
        public bool CanChangeValidityType
        {
            get => _ValidityComboBox.Enabled;
            set
            {
                _ValidityComboBox.Enabled = value;
                _BtnContextMenu.Enabled = value;
            }
        }

        #endregion

        #region Public Methods
        public OrderValidityControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // InitializeComponent must run first because it sets the 285x35 size that InitDesigner
            // uses to place children from the right edge.
            InitializeComponent();
            InitDesigner();
            UpdateLayout();

            _ValidityContextMenu = new InternalFlatContextMenu();
            _ValidityContextMenu.Opening += ContextMenu_Opening;
            // This is set last because the BackColor setter writes to the selector and picker,
            // which exist only after InitDesigner.
            BackColor = Main.CurrentTheme.OrderDetailsControls_BackColor;
        }

        private void InitDesigner()
        {
            _Label = new CustomLabel();
            _ValidityComboBox = new RightLeftSelectorControl<T>();
            _DtpickerExpiration = new FlatDatePicker();
            SuspendLayout();
            // 
            // _Label
            // 
            _Label.BackColor = Color.Transparent;
            _Label.TextAlign = ContentAlignment.MiddleLeft;
            _Label.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            _Label.SetFont(Main.CurrentTheme.NormalFont.NonResizableFont);
            _Label.Location = new Point(5, 0);
            _Label.Size = new Size(60, 35);
            _Label.Text = "validity:".ArabizingFormText(49);
            _Label.NonResizableFont = true;
            // 
            // _ValidityComboBox
            // 
            _ValidityComboBox.Width = 200;
            // The selector starts at 285 - 200 - 35 = 50, which leaves room on its right for the
            // 30-wide button at 285 - 30 - 5 = 250.
            _ValidityComboBox.Location = new Point(Width - _ValidityComboBox.Width - 35, 0);
            _ValidityComboBox.Height = 35;
            _ValidityComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _ValidityComboBox.SelectedItemChanged += RightLeftSelector_ValueChanged;

            //
            // _btnContextMenu
            //
            _BtnContextMenu = new ImagedButton();
            _BtnContextMenu.Top = 5;
            _BtnContextMenu.Size = new Size(30, 35);
            _BtnContextMenu.Location = new Point(Width - _BtnContextMenu.Width - 5, 0);
            _BtnContextMenu.BackgroundImage_Idle = Main.CurrentTheme.PriceSelectorControl_Downward_Arrow;
            _BtnContextMenu.BackgroundImage_Hover = Main.CurrentTheme.PriceSelectorControl_Hover_Downward_Arrow;
            _BtnContextMenu.BackgroundImage_Disabled = Main.CurrentTheme.PriceSelectorControl_Downward_Arrow;
            _BtnContextMenu.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _BtnContextMenu.MouseClick += btnContextMenu_MouseClick;

            // 
            // _dtpickerExpiration
            // 
            _DtpickerExpiration.Top = _ValidityComboBox.Bottom;
            _DtpickerExpiration.Size = new Size(140, 28);
            // The picker's left edge is 285 - 140 - 38 = 107.
            _DtpickerExpiration.Left = Width - _DtpickerExpiration.Width - 38;
            _DtpickerExpiration.Name = "_dtpickerExpiration";
            _DtpickerExpiration.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // The default expiry is one month after creation. Clear resets it by the same rule,
            // counted from the time of that call.
            _DtpickerExpiration.Value = DateTime.Now.AddMonths(1);
            _DtpickerExpiration.DateOnly = true;
            _DtpickerExpiration.Visible = false;
            _DtpickerExpiration.ValueChanged += DtpickerExpiration_ValueChanged;
            Height = _ValidityComboBox.Bottom;
            // 
            // OrderValidityControl
            // 
            Controls.Add(_Label);
            Controls.Add(_ValidityComboBox);
            Controls.Add(_BtnContextMenu);
            Controls.Add(_DtpickerExpiration);
            ResumeLayout(false);
        }

        /// <summary>
        /// Uses the same mirroring rule, new left = Width - width - old left. With a width of 285,
        /// the label moves from 5 to 220, the selector from 50 to 35, the button from 250 to 5, and
        /// the picker from 107 to 38. The anchors switch to Left so the mirrored layout holds when
        /// the control is resized.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            _Label.RightToLeft = RightToLeft.Yes;
            _Label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _ValidityComboBox.RightToLeft = RightToLeft.Yes;
            _ValidityComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            _BtnContextMenu.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            _DtpickerExpiration.RightToLeft = RightToLeft.Yes;
            _DtpickerExpiration.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            foreach (Control c in Controls)
                c.Location = new Point(Width - c.Width - c.Left, c.Top);
        }

        /// <summary>
        /// The selector and the menu tag share one item object. ContextMenu_Opening compares tags
        /// with the selected item by reference, which relies on that shared object.
        /// </summary>
        public void AddItem(ValidityRightLeftSelectorItem<T> item)
        {
            _ValidityComboBox.Items.Add(item);
            _ValidityContextMenu.AddMenuItem(item.Text, null, item, ContextMenuItem_Clicked);
        }

        /// <summary>
        /// Empties both lists together and resets the date. The picker's visibility and the
        /// control's height are left as they were.
        /// </summary>
        public void Clear()
        {
            _ValidityContextMenu.Items.Clear();
            _ValidityComboBox.Items.Clear();
            _DtpickerExpiration.Value = DateTime.Now.AddMonths(1);
        }

        #endregion Public Methods
        #region Events Handling
        /// <summary>
        /// ValidtyType is set first, which syncs the selector index and the picker visibility and
        /// matters for menu picks. OrderValidityTypeChanged is raised after that, so handlers see
        /// the updated state and height.
        /// </summary>
        private void RightLeftSelector_ValueChanged(object sender, ItemValueChangedEventArgs<T> e)
        {
            ValidtyType = e.Item.Value;
            if (OrderValidityTypeChanged != null)
                OrderValidityTypeChanged(this, e);
        }

        /// <summary>
        /// Passes on the picker's own event args, but with this control as the sender.
        /// </summary>
        private void DtpickerExpiration_ValueChanged(object sender, EventArgs e)
        {
            if (ExpiryDateChanged != null)
                ExpiryDateChanged(this, e);
        }

        /// <summary>
        /// The entry of the selected validity shows checked when the menu opens.
        /// </summary>
        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Entries that are not FlatContextMenuSubItem are skipped. Because Tag is an object,
            // == compares references here. It is true only for the item object given to AddItem
            // that is now selected.
            for (int i = 0; i < _ValidityContextMenu.MenuItems.Count; i++)
            {
                FlatContextMenuSubItem subItem = _ValidityContextMenu.MenuItems[i] as FlatContextMenuSubItem;
                if (subItem != null)
                    subItem.Checked = subItem.Tag == _ValidityComboBox.SelectedItem;
            }
        }

        private void ContextMenuItem_Clicked(object sender, EventArgs e)
        {
            // Sends a menu pick through the selector handler, so it has the same effect as a pick
            // made in the selector.
            var selectedValidity = (RightLeftSelectorItem<T>) ((FlatContextMenuSubItem) sender).Tag;
            RightLeftSelector_ValueChanged(this,
                new ItemValueChangedEventArgs<T>(selectedValidity));
        }

        private void btnContextMenu_MouseClick(object sender, MouseEventArgs e)
        {
            // Only left clicks open the menu. Its right edge lines up with the button's right
            // edge: for a button spanning 250..280 and a 150-wide menu, x = 130. In Arabic layout
            // x is the button's left plus the menu width.
            if (e.Button != MouseButtons.Left) return;
            var curXPos = !GlobalFlags.IsArabic ? _BtnContextMenu.Bounds.Right - _ValidityContextMenu.Width : _BtnContextMenu.Bounds.Left + _ValidityContextMenu.Width;
            var point = new Point(curXPos, _BtnContextMenu.Bounds.Bottom);
            _ValidityContextMenu.Show(this, point);
        }

        /// <summary>
        /// Control.Focus succeeds only when the control can take focus. So this works only while
        /// the picker is visible, that is, while the selected type needs a date.
        /// </summary>
        public void FoucsExpirationDate()
        {
            _DtpickerExpiration.Focus();
        }

        #endregion Events Handling
        #region Designer Stuff
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(285, 35);
            MinimumSize = Size;
        }

        #endregion
        #endregion Designer Stuff
    }
}
