using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FenvoVo.AutoCompleteMenu
{
    /// <summary>
    /// Themed drop-down of suggestions attached to a text box: the items whose Compare accepts the
    /// typed fragment are listed under the box, Up/Down move the focus, Enter or a click picks the
    /// focussed item and raises Selected, Escape closes.
    /// </summary>
    public class AutocompleteThemeMenu : Component
    {
        private static readonly Dictionary<Control, AutocompleteThemeMenu> attachedMenus = new Dictionary<Control, AutocompleteThemeMenu>();

        private readonly AutocompleteListView listView;
        private readonly AutocompleteMenuHost host;
        private readonly Timer appearTimer;
        private IEnumerable<AutocompleteItem> sourceItems = new List<AutocompleteItem>();
        private RightToLeft rightToLeft = RightToLeft.No;

        public event EventHandler<SelectedEventArgs> Selected;

        public AutocompleteThemeMenu()
        {
            listView = new AutocompleteListView();
            host = new AutocompleteMenuHost(listView);
            appearTimer = new Timer();
            appearTimer.Tick += AppearTimerOnTick;
            listView.ItemSelected += (sender, e) => SelectFocussedItem();
            MinFragmentLength = 2;
            AppearInterval = 500;
            MaximumSize = new Size(180, 200);
        }

        public AutocompleteListView ListView
        {
            get { return listView; }
        }

        public AutocompleteMenuHost Host
        {
            get { return host; }
        }

        /// <summary>
        /// The text box the menu is working for; set when the menu is shown for it.
        /// </summary>
        public TextBox TargetControlWrapper { get; set; }

        public int MinFragmentLength { get; set; }

        /// <summary>
        /// Milliseconds between the last typed key and the menu appearing.
        /// </summary>
        public int AppearInterval
        {
            get { return appearTimer.Interval; }
            set { appearTimer.Interval = value; }
        }

        public Size MaximumSize { get; set; }

        public int LeftPadding
        {
            get { return listView.LeftPadding; }
            set { listView.LeftPadding = value; }
        }

        public Font Font
        {
            get { return listView.Font; }
            set { listView.Font = value; }
        }

        public Color BorderColor
        {
            get { return host.BorderColor; }
            set { host.BorderColor = value; }
        }

        public ImageList ImageList
        {
            get { return listView.ImageList; }
            set { listView.ImageList = value; }
        }

        public RightToLeft RightToLeft
        {
            get { return rightToLeft; }
            set
            {
                rightToLeft = value;
                listView.RightToLeft = value;
            }
        }

        /// <summary>
        /// Texts of all items the menu chooses from.
        /// </summary>
        public IEnumerable<string> Items
        {
            get { return sourceItems.Select(item => item.Text); }
        }

        public void SetAutocompleteItems(IEnumerable<AutocompleteItem> items)
        {
            sourceItems = items;
        }

        /// <summary>
        /// Attaches menu to control; a null menu detaches whatever menu the control has.
        /// </summary>
        public void SetAutocompleteMenu(Control control, AutocompleteThemeMenu menu)
        {
            AutocompleteThemeMenu attached;
            if (attachedMenus.TryGetValue(control, out attached))
            {
                control.TextChanged -= attached.TargetOnTextChanged;
                control.KeyDown -= attached.TargetOnKeyDown;
                control.LostFocus -= attached.TargetOnLostFocus;
                attachedMenus.Remove(control);
            }

            if (menu == null)
                return;

            control.TextChanged += menu.TargetOnTextChanged;
            control.KeyDown += menu.TargetOnKeyDown;
            control.LostFocus += menu.TargetOnLostFocus;
            attachedMenus[control] = menu;
        }

        /// <summary>
        /// Lists the items matching the control's text under it; closes the menu when none match
        /// or, unless forced, when the text is shorter than MinFragmentLength.
        /// </summary>
        public void Show(Control control, bool forced)
        {
            appearTimer.Stop();
            TargetControlWrapper = control as TextBox;
            string fragment = control.Text;
            if (!forced && fragment.Length < MinFragmentLength)
            {
                Close();
                return;
            }

            var visibleItems = new List<AutocompleteItem>();
            int selectedIndex = -1;
            foreach (var item in sourceItems)
            {
                var result = item.Compare(fragment);
                if (result == CompareResult.Hidden)
                    continue;
                if (result == CompareResult.VisibleAndSelected && selectedIndex < 0)
                    selectedIndex = visibleItems.Count;
                visibleItems.Add(item);
            }

            if (visibleItems.Count == 0)
            {
                Close();
                return;
            }

            int height = Math.Min(visibleItems.Count * listView.ItemHeight, MaximumSize.Height);
            host.SetListSize(new Size(Math.Min(Math.Max(control.Width, 50), MaximumSize.Width), height));
            listView.VisibleItems = visibleItems;
            listView.FocussedItemIndex = Math.Max(selectedIndex, 0);
            host.Show(control, new Point(0, control.Height));
        }

        public void Close()
        {
            appearTimer.Stop();
            host.Close();
        }

        private void SelectFocussedItem()
        {
            var item = listView.FocussedItem;
            var target = TargetControlWrapper;
            Close();
            if (item == null || target == null)
                return;

            target.Text = item.GetTextForReplace();
            target.SelectionStart = target.Text.Length;
            // The picked text is not a new fragment to list items for.
            appearTimer.Stop();
            if (Selected != null)
                Selected(this, new SelectedEventArgs(item, target));
        }

        private void TargetOnTextChanged(object sender, EventArgs e)
        {
            TargetControlWrapper = sender as TextBox;
            appearTimer.Stop();
            appearTimer.Start();
        }

        private void AppearTimerOnTick(object sender, EventArgs e)
        {
            appearTimer.Stop();
            if (TargetControlWrapper != null && TargetControlWrapper.Focused)
                Show(TargetControlWrapper, false);
        }

        private void TargetOnKeyDown(object sender, KeyEventArgs e)
        {
            if (!host.Visible)
                return;

            switch (e.KeyCode)
            {
                case Keys.Down:
                    listView.FocussedItemIndex = Math.Min(listView.FocussedItemIndex + 1, listView.VisibleItems.Count - 1);
                    break;
                case Keys.Up:
                    listView.FocussedItemIndex = Math.Max(listView.FocussedItemIndex - 1, 0);
                    break;
                case Keys.Enter:
                    SelectFocussedItem();
                    break;
                case Keys.Escape:
                    Close();
                    break;
                default:
                    return;
            }

            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Closes when the box loses the focus, unless the mouse is on the list (a click there
        /// picks an item).
        /// </summary>
        private void TargetOnLostFocus(object sender, EventArgs e)
        {
            if (host.Visible && !host.RectangleToScreen(host.ClientRectangle).Contains(Control.MousePosition))
                Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                appearTimer.Dispose();
                host.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
