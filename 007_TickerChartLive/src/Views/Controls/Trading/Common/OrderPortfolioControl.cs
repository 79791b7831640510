/*
 * Lets the user pick one portfolio, identified by a string value, either from a right-left
 * selector or from a drop-down context menu that an arrow button opens. Items enter only through
 * AddItem, which adds each one to both the selector and the menu, and Clear empties both. A pick
 * from either place goes through RightLeftSelector_ValueChanged, which sets SelectedPortfolio and
 * then raises PortfolioChanged. Just before the menu opens, the entry that matches the current
 * selection gets a tick image. When GlobalFlags.IsArabic is set, the children are mirrored into a
 * right-to-left layout after they are created.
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
    public class OrderPortfolioControl : UserControl
    {
        #region Public Properties
        /// <summary>
        /// Read only by AddItem, which copies it onto each new menu entry, so changing it later
        /// leaves entries that already exist as they are.
        /// </summary>
        private bool m_AlwaysRenderTextLeftToRight;

        public bool AlwaysRenderTextLeftToRight
        {
            get => m_AlwaysRenderTextLeftToRight;
            set
            {
                m_AlwaysRenderTextLeftToRight = value;
            }
        }

        #endregion Public Properties

        #region Public Events
        public event EventHandler<ItemValueChangedEventArgs<string>> PortfolioChanged;

        #endregion Public Events
        private InternalFlatContextMenu _PortfoliosContextMenu;
        private CustomLabel _Label;
        private RightLeftSelectorControl<string> _PortfoliosComboBox;
        private ImagedButton _BtnContextMenu;
        
        #region Public Properties
        /// <summary>
        /// Counts the selector's items; the menu holds the same entries as long as items are added
        /// and removed only through AddItem and Clear.
        /// </summary>
        public int PortfoliosCount => _PortfoliosComboBox.Items.Count;

        public string SelectedPortfolio
        {
            // Gives null when the list is empty or when no item is selected.
            get => PortfoliosCount < 1 ? null : _PortfoliosComboBox.SelectedItem?.Value;
            set
            {
                // Selects the first item whose Value equals the given string; if none matches, the
                // current selection stays as it is.
                for (var i = 0; i < _PortfoliosComboBox.Items.Count; i++)
                    if (_PortfoliosComboBox.Items[i].Value.Equals(value))
                    {
                        _PortfoliosComboBox.SelectedIndex = i;
                        break;
                    }

                // Falls back to index 0 only when nothing is selected: with items A and B and no
                // selection, setting "Z" selects A.
                SelectFirstPortfolio();
            }
        }

        #endregion

        #region Public Methods
        public void SelectFirstPortfolio()
        {
            // Keeps any existing selection and does nothing on an empty list.
            if (PortfoliosCount > 0 && _PortfoliosComboBox.SelectedIndex == -1)
                _PortfoliosComboBox.SelectedIndex = 0;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Write-only; read-only mode locks the selector and disables the menu button, so neither
        /// pick path is reachable.
        /// </summary>
        public bool IsReadOnly
        {
            set
            {
                _PortfoliosComboBox.IsReadOnly = value;
                _BtnContextMenu.Enabled = !value;
            }
        }

        #endregion

        public OrderPortfolioControl()
        {
            // Double-buffered user painting that allows a transparent BackColor, so the theme
            // colour can show through.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // BackColorChanged is subscribed only at the end of the constructor, so the handler
            // forwards only later colour changes to the selector.
            BackColor = Main.CurrentTheme.OrderDetailsControls_BackColor;
            // Must run before InitDesigner: it sets the 250x35 size that InitDesigner reads
            // through Width and Height when it places the children.
            InitializeComponent();
            InitDesigner();
            // Must follow InitDesigner, because it mirrors the children that are already in
            // Controls.
            UpdateLayout();

            _PortfoliosContextMenu = new InternalFlatContextMenu();
            _PortfoliosContextMenu.Opening += _PortfoliosContextMenu_Opening;
            BackColorChanged += OrderPortfolioControl_BackColorChanged;
        }

        private void InitDesigner()
        {
            _Label = new CustomLabel();
            _PortfoliosComboBox = new RightLeftSelectorControl<string>();
            SuspendLayout();
            // 
            // _label
            // 
            _Label.BackColor = Color.Transparent;
            _Label.TextAlign = ContentAlignment.MiddleLeft;
            _Label.SetFont(Main.CurrentTheme.NormalFont.NonResizableFont);
            _Label.Location = new Point(5, 0);
            _Label.Size = new Size(70, 35);
            _Label.Text = "portfolio:".ArabizingFormText(91);
            _Label.NonResizableFont = true;
            // 
            // _portfoliosComboBox
            // 
            _PortfoliosComboBox.Width = 150;
            // Right-aligned with 35 pixels left for the button: with the default width, X = 250 -
            // 150 - 35 = 65.
            _PortfoliosComboBox.Location = new Point(Width - _PortfoliosComboBox.Width - 35, 0);
            _PortfoliosComboBox.Height = 35;
            _PortfoliosComboBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            _PortfoliosComboBox.SelectedItemChanged += RightLeftSelector_ValueChanged;

            //
            // _btnContextMenu
            //
            _BtnContextMenu = new ImagedButton();
            _BtnContextMenu.Top = 5;
            // With a height of 35 the button is 30x35, and the next line puts it at X = 250 - 30 -
            // 5 = 215.
            _BtnContextMenu.Size = new Size(Height - 5, Height);
            _BtnContextMenu.Location = new Point(Width - _BtnContextMenu.Width - 5, 0);
            _BtnContextMenu.BackgroundImage_Idle = Main.CurrentTheme.PriceSelectorControl_Downward_Arrow;
            _BtnContextMenu.BackgroundImage_Hover = Main.CurrentTheme.PriceSelectorControl_Hover_Downward_Arrow;
            _BtnContextMenu.BackgroundImage_Disabled =
                Main.CurrentTheme.PriceSelectorControl_Downward_Arrow;
            _BtnContextMenu.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            _BtnContextMenu.MouseClick += btnContextMenu_MouseClick;
            // 
            // OrderPortfolioControl
            // 
            Controls.Add(_Label);
            Controls.Add(_PortfoliosComboBox);
            Controls.Add(_BtnContextMenu);
            ResumeLayout(false);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            _Label.RightToLeft = RightToLeft.Yes;
            _Label.Anchor = AnchorStyles.Right;
            _PortfoliosComboBox.RightToLeft = RightToLeft.Yes;
            _BtnContextMenu.Anchor = AnchorStyles.Left;
            // Mirrors each child horizontally with newLeft = Width - width - oldLeft; the label
            // goes from 5 to 250 - 70 - 5 = 175, the selector from 65 to 35 and the button from
            // 215 to 5.
            foreach (Control c in Controls)
                c.Location = new Point(Width - c.Width - c.Left, c.Top);
        }

        #region Public Methods
        public void AddItem(RightLeftSelectorItem<string> item)
        {
            _PortfoliosComboBox.Items.Add(item);
            // The selector item is handed to the menu entry so that the Opening and click handlers
            // can cast it back from the entry's Tag.
            _PortfoliosContextMenu.AddMenuItem(item.Text, null, item, PortfolioContextMenuItem_Clicked)
                .AlwaysRenderTextLeftToRight = AlwaysRenderTextLeftToRight;
        }

        public void Clear()
        {
            _PortfoliosComboBox.Items.Clear();
            _PortfoliosContextMenu.Items.Clear();
        }

        #endregion Public Methods
        #region Events Handling
        private void OrderPortfolioControl_BackColorChanged(object sender, EventArgs e)
        {
            _PortfoliosComboBox.BackColor = BackColor;
        }

        /// <summary>
        /// Both pick paths end here: the selector's own change event and, through
        /// PortfolioContextMenuItem_Clicked, a menu click. PortfolioChanged receives the same event
        /// args.
        /// </summary>
        private void RightLeftSelector_ValueChanged(object sender, ItemValueChangedEventArgs<string> e)
        {
            SelectedPortfolio = e.Item.Value;
            if (PortfolioChanged != null)
                PortfolioChanged(this, e);
        }

        private void _PortfoliosContextMenu_Opening(object sender, CancelEventArgs e)
        {
            foreach (FlatContextMenuSubItem ci in _PortfoliosContextMenu.MenuItems)
            {
                var currentItem = (RightLeftSelectorItem<string>) ci.Tag;
                // Ticks only the entry whose value matches the current selection by string
                // equality and clears the image on every other entry, so an earlier tick does not
                // linger.
                ci.Image = currentItem.Value == SelectedPortfolio ?
                    Main.CurrentTheme.Watchlist_Image_Tick : null;
            }
        }

        private void PortfolioContextMenuItem_Clicked(object sender, EventArgs e)
        {
            // The menu entry's Tag holds the selector item that AddItem attached to it.
            var selectedPortfolio = (RightLeftSelectorItem<string>) ((FlatContextMenuSubItem) sender).Tag;
            RightLeftSelector_ValueChanged(this, new ItemValueChangedEventArgs<string>(selectedPortfolio));
        }

        private void btnContextMenu_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click opens the menu.
            if (e.Button != MouseButtons.Left) return;
            // In left-to-right layout the menu's right edge lines up with the button's right edge;
            // in Arabic layout the menu width is added to the button's left edge instead. In both
            // cases the menu opens just below the button.
            var curXPos = !GlobalFlags.IsArabic ? _BtnContextMenu.Bounds.Right - _PortfoliosContextMenu.Width : _BtnContextMenu.Bounds.Left + _PortfoliosContextMenu.Width;
            var point = new Point(curXPos, _BtnContextMenu.Bounds.Bottom);
            _PortfoliosContextMenu.Show(this, point);
        }

        /// <summary>
        /// true when this control or one of its childs is focused
        /// we use this flag to see if we should give this control
        /// focus when ticker is switched, or will it be annoying for
        /// the user ??
        /// </summary>
        /// <returns></returns>
        public bool IsFocused()
        {
            // Only the selector's focus counts; focus on the label or the button is not checked.
            return _PortfoliosComboBox.IsFocused();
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
            // The container is disposed only on an explicit Dispose call, not during finalization.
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
            Size = new Size(250, 35);
            MinimumSize = Size;
        }

        #endregion

        #endregion
    }
}
