/*
 * A composite control lets the user pick one value of type T, either by stepping through a
 * right-left selector or by choosing from a drop-down menu that an arrow button opens. AddItem
 * puts the same item object into both lists, and the menu entry keeps it as its tag. A choice made
 * either way goes through RightLeftSelector_ValueChanged, which moves the selector and raises
 * OrderTypeChanged. The constructor sizes the control, builds the children in code and then
 * mirrors their positions for Arabic. Items should be added only through AddItem so that the
 * selector and the menu stay in step.
 */
namespace TickerChartLive.Views.Controls.Trading.Common
{
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.RightLeftSelector;
    using FenvoVo.Menu.ContextMenu;
    using ObtaRia;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using global::Common;

    public partial class OrderTypeControl<T> : UserControl
    {
        #region Events

        /// <summary>
        /// Raised after the selection has been set, whether the change came from the selector or
        /// from a menu entry; the event arguments are passed on unchanged.
        /// </summary>
        public event EventHandler<ItemValueChangedEventArgs<T>> OrderTypeChanged;

        #endregion

        #region Properties

        private InternalFlatContextMenu contextMenu;

        public T OrderType
        {
            get
            {
                return this.rightLeftSelector.SelectedItem.Value;
            }
            set
            {
                // Each item's Value is compared with Equals and the first match is selected; if no
                // item matches, the selection stays as it was and nothing is raised here.
                for (int i = 0; i < this.rightLeftSelector.Items.Count; i++)
                {
                    if (this.rightLeftSelector.Items[i].Value.Equals(value))
                    {
                        this.rightLeftSelector.SelectedIndex = i;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Write-only; it also disables the arrow button, so the menu cannot change a read-only
        /// value.
        /// </summary>
        public bool IsReadOnly
        {
            set
            {
                this.rightLeftSelector.IsReadOnly = value;
                this.btnContextMenu.Enabled = !value;
            }
        }

        #endregion

        #region Public Methods

        public bool IsFocused()
        {
            return this.rightLeftSelector.IsFocused();
        }

        /// <summary>
        /// InitializeComponent must run before InitDesigner, because it sets the 250x35 size that
        /// the child positions are computed from; UpdateLayout must come after, because it mirrors
        /// those positions.
        /// </summary>
        public OrderTypeControl()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;

            InitializeComponent();
            InitDesigner();
            UpdateLayout();

            this.contextMenu = new InternalFlatContextMenu();
            this.contextMenu.Opening += this.ContextMenu_Opening;

            this.BackColorChanged += this.OrderTypeControl_BackColorChanged;
        }
        private void InitDesigner()
        {
            this.lbl = new CustomLabel();
            this.rightLeftSelector = new RightLeftSelectorControl<T>();
            this.SuspendLayout();
            // 
            // lbl
            // 
            this.lbl.BackColor = Color.Transparent;
            this.lbl.TextAlign = ContentAlignment.MiddleLeft;
            this.lbl.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            this.lbl.Location = new Point(5, 0);
            this.lbl.Size = new Size(70, 35);
            this.lbl.Text = TextDictionary.Main.VolumePrice.ArabizingFormText();
            this.lbl.NonResizableFont = true;
            // 
            // rightLeftSelector
            // 
            this.rightLeftSelector.Width = 150;
            // With the 250-wide control this gives x = 250 - 150 - 35 = 65, which leaves room for
            // the button on the right.
            this.rightLeftSelector.Location = new Point(this.Width - this.rightLeftSelector.Width - 35, 0);
            this.rightLeftSelector.Height = 35;
            this.rightLeftSelector.Anchor = (AnchorStyles.Right);
            this.rightLeftSelector.SelectedItemChanged += this.RightLeftSelector_ValueChanged;
            // 
            // btnContextMenu
            // 
            this.btnContextMenu = new ImagedButton();
            this.btnContextMenu.Top = 5;
            // The size comes from the 35-high control, giving 30x35, and the next line places it
            // at x = 250 - 30 - 5 = 215. Setting Location there also resets Top to 0.
            this.btnContextMenu.Size = new Size(this.Height - 5, this.Height);
            this.btnContextMenu.Location = new Point(this.Width - this.btnContextMenu.Width - 5, 0);
            this.btnContextMenu.BackgroundImage_Idle = ObtaRia.Main.CurrentTheme.PriceSelectorControl_Downward_Arrow;
            this.btnContextMenu.BackgroundImage_Hover = ObtaRia.Main.CurrentTheme.PriceSelectorControl_Hover_Downward_Arrow;
            this.btnContextMenu.BackgroundImage_Disabled = ObtaRia.Main.CurrentTheme.PriceSelectorControl_Downward_Arrow;
            this.btnContextMenu.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
            this.btnContextMenu.MouseClick += this.btnContextMenu_MouseClick;
            // 
            // OrderTypeControl
            // 
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.rightLeftSelector);
            this.Controls.Add(this.btnContextMenu);
            this.ResumeLayout(false);
        }
        private void UpdateLayout()
        {
            // Runs only for Arabic; in other languages the left-to-right layout from InitDesigner
            // stays as built.
            if (!GlobalFlags.IsArabic)
                return;

            this.lbl.RightToLeft = RightToLeft.Yes;
            this.lbl.Anchor = (AnchorStyles.Right);

            this.rightLeftSelector.RightToLeft = RightToLeft.Yes;
            this.rightLeftSelector.Anchor = (AnchorStyles.Left);

            this.btnContextMenu.Anchor = (AnchorStyles.Left);

            // Each child's left gap becomes its right gap: the label moves to 250 - 70 - 5 = 175,
            // the selector to 250 - 150 - 65 = 35 and the button to 250 - 30 - 215 = 5.
            foreach (Control item in this.Controls)
                item.Location = new Point(this.Width - item.Width - item.Left, item.Top);
        }

        public void AddItem(RightLeftSelectorItem<T> item)
        {
            this.rightLeftSelector.Items.Add(item);
            // The item itself is given as the menu entry's tag; ContextMenu_Opening compares it
            // with the selected item and ContextMenuItem_Clicked reads it back.
            this.contextMenu.AddMenuItem(item.Text, null, item, this.ContextMenuItem_Clicked);
        }
        public void Clear()
        {
            // Both lists are cleared together, so that the menu never offers an item the selector
            // lacks.
            this.rightLeftSelector.Items.Clear();
            this.contextMenu.Items.Clear();
        }

        #endregion

        #region Event Handlers

        private void OrderTypeControl_BackColorChanged(object sender, EventArgs e)
        {
            // Without a colour of its own (the themes' OrderDetailsControls_BackColor is empty) the
            // control shows its parent's, transparent in the buy and sell screens, which the
            // selector's text box cannot take.
            if (this.BackColor.A == 255)
                this.rightLeftSelector.BackColor = this.BackColor;
        }
        private void RightLeftSelector_ValueChanged(object sender, ItemValueChangedEventArgs<T> e)
        {
            // Setting OrderType is what moves the selector when the choice comes from the menu.
            this.OrderType = e.Item.Value;

            if (this.OrderTypeChanged != null)
                this.OrderTypeChanged(this, e);
        }
        /// <summary>
        /// The entry of the selected order type shows checked when the menu opens.
        /// </summary>
        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            for (int i = 0; i < this.contextMenu.MenuItems.Count; i++)
            {
                FlatContextMenuSubItem subItem = this.contextMenu.MenuItems[i] as FlatContextMenuSubItem;
                // The tag is compared by reference, so only the entry built for the selected item
                // object is checked. Entries of other kinds are skipped.
                if (subItem != null)
                    subItem.Checked = subItem.Tag == this.rightLeftSelector.SelectedItem;
            }
        }
        private void ContextMenuItem_Clicked(object sender, EventArgs e)
        {
            // Both casts assume that the sender is an entry built by AddItem; any other sender or
            // tag throws an InvalidCastException.
            RightLeftSelectorItem<T> item = (RightLeftSelectorItem<T>)((FlatContextMenuSubItem)sender).Tag;
            this.RightLeftSelector_ValueChanged(this, new ItemValueChangedEventArgs<T>(item));
        }
        private void btnContextMenu_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button opens the menu.
            if (e.Button != MouseButtons.Left)
                return;

            // The point is taken below the button and shifted by the menu's width: left of the
            // button's right edge in left-to-right layout, right of its left edge in Arabic. For
            // example, a button spanning 215 to 245 and a menu 120 wide give (125, 35).
            Point p =
                !GlobalFlags.IsArabic ?
               new Point(this.btnContextMenu.Bounds.Right - this.contextMenu.Width, this.btnContextMenu.Bounds.Bottom) :
               new Point(this.btnContextMenu.Bounds.Left + this.contextMenu.Width, this.btnContextMenu.Bounds.Bottom);
            this.contextMenu.Show(this, p);
        }

        #endregion

        private CustomLabel lbl;
        private RightLeftSelectorControl<T> rightLeftSelector;
        private ImagedButton btnContextMenu;
        #region Component Designer

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the children are in Controls and are
            // left to the base Dispose.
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
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(250, 35);
            this.MinimumSize = this.Size;
        }
        private System.ComponentModel.IContainer components;

        #endregion
    }
}
