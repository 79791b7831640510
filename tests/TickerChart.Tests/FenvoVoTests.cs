using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.MovableToolbar;
using ObtaRia;
using Xunit;

namespace TickerChart.Tests
{
    // Part 004's flat menus, movable toolbars and line-height label.
    public class FenvoVoTests
    {
        public FenvoVoTests()
        {
            Main.SetTheme(ApplicationTheme.DarkTheme);
        }

        [Fact]
        public void MainFormMaximizedWhereNoWindowManagerActsFillsTheScreensWorkingArea()
        {
            using (FenvoVo.CustomControls.CustomMainForm form = new FenvoVo.CustomControls.CustomMainForm())
            {
                // Its control box, as the main window (MDI) builds it before its Load lays it out:
                // without it the Load throws, and the test host (no handler, not interactive) then
                // quits the message loops, so the next modal dialog of the run ends at once.
                typeof(FenvoVo.CustomControls.CustomMainForm).GetMethod("InitControlBox", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                form.Show();
                form.SetWindowState(FormWindowState.Maximized);
                Assert.Equal(new Rectangle(Point.Empty, Screen.FromControl(form).WorkingArea.Size), form.Bounds);
            }
        }

        [Fact]
        public void SubItemOpensInTheFlatDropDownOfItsItemAndItsClickRunsItsHandler()
        {
            InternalFlatContextMenu menu = new InternalFlatContextMenu(150);
            FlatContextMenuSubItem export = new FlatContextMenuSubItem("Export");
            FlatContextMenuSubItem csv = new FlatContextMenuSubItem("To CSV file");
            string clicked = null;
            csv.Click += (sender, e) => clicked = ((FlatContextMenuSubItem)sender).ItemText;

            export.MenuItems.Add(csv);
            menu.MenuItems.Add(export);

            FlatMenuItemDropDown dropDown = Assert.IsType<FlatMenuItemDropDown>(export.DropDown);
            Assert.Same(export, dropDown.Owner);
            Assert.Same(dropDown, csv.Owner);
            csv.PerformClick();
            Assert.Equal("To CSV file", clicked);
        }

        [Fact]
        public void MenuTakesItsWidestItemAndGivesEveryItemThatWidth()
        {
            InternalFlatContextMenu menu = new InternalFlatContextMenu(100);
            menu.MenuItems.Add(new FlatContextMenuSubItem("Open"));
            FlatMenuStripSeparator separator = menu.AddSeparator();
            FlatContextMenuSubItem wide = new FlatContextMenuSubItem("Add the company to a new watchlist");
            menu.MenuItems.Add(wide);

            // Opening the menu measures its items.
            menu.Show(new Point(100, 100));
            try
            {
                Assert.True(wide.Width > 150);
                Assert.Equal(wide.Width, menu.MenuItems[0].Width);
                Assert.Equal(wide.Width, separator.Width);
                Assert.True(menu.Width >= wide.Width + menu.Padding.Horizontal);
            }
            finally
            {
                menu.Close();
            }
        }

        [Fact]
        public void MenuOpenedAgainKeepsTheWidthOfTheTextItsOpeningSets()
        {
            InternalFlatContextMenu menu = new InternalFlatContextMenu(175);
            FlatContextMenuSubItem name = new FlatContextMenuSubItemHeader();
            menu.MenuItems.Add(name);
            menu.AddSeparator();
            menu.AddMenuItem("Open in screen", null);
            // As the market watch's symbol menu does, its opening names the company.
            menu.Opening += (sender, e) => name.ItemText = "Sample Market Index Company";
            Form form = new Form();
            form.Show();

            int[] widths = new int[3];
            for (int i = 0; i < widths.Length; i++)
            {
                ((ContextMenuStrip)menu).Show(form, new Point(10, 10));
                widths[i] = menu.Width;
                menu.Close();
            }
            form.Close();

            Assert.True(widths[0] > 175);
            Assert.Equal(new[] { widths[0], widths[0], widths[0] }, widths);
        }

        static ToolBarDockHolder Dock(ToolBarManager manager, DockStyle dock, LineHolder line)
        {
            CustomToolbar bar = new CustomToolbar();
            bar.AddMenuItem("Zoom", "Zoom", null, null, null);
            ToolBarDockHolder holder = manager.AddControl(bar, dock);
            holder.LineHolder = line;
            holder.ColumnHolder = new ColumnHolder(0, holder, 0);
            holder.Control.BarSize = holder.Control.ActualSize.Width;
            line.AddColumn(holder.ColumnHolder);
            return holder;
        }

        [Fact]
        public void HolderDocksOnItsLineInTheAreaItWasAddedTo()
        {
            Form form = new Form { ClientSize = new Size(600, 400) };
            ToolBarManager manager = new ToolBarManager(form, form, RightToLeft.No);
            ToolBarDockHolder first = Dock(manager, DockStyle.Bottom, new LineHolder(0));
            ToolBarDockHolder second = Dock(manager, DockStyle.Bottom, new LineHolder(1));
            // Only holders that are shown take a place.
            form.Show();

            manager.InvalidateDockAreas();

            ToolBarDockArea bottom = manager.GetDockArea(DockStyle.Bottom);
            Assert.Same(bottom, first.Parent);
            Assert.Equal(HolderDockStyle.Bottom, first.DockStyle);
            Assert.Equal(DockStyle.Bottom, first.Control.ParentDocking);
            Assert.Equal(60, bottom.Height);
            Assert.Equal(new Rectangle(0, 0, bottom.Width, 30), first.Bounds);
            Assert.Equal(new Rectangle(0, 30, bottom.Width, 30), second.Bounds);
            Assert.Equal(1, manager.GetDockArea(DockStyle.Top).Height);
            form.Close();
        }

        static readonly Point Grip = new Point(3, 5);

        static void Mouse(ToolBarDockHolder holder, string name, Point screenTopLeft)
        {
            // The holder is dragged by its grip, so its top left follows the mouse less the grip.
            Point location = holder.PointToClient(screenTopLeft);
            typeof(Control).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(holder, new object[] { new MouseEventArgs(MouseButtons.Left, 1, location.X + Grip.X, location.Y + Grip.Y, 0) });
        }

        [Fact]
        public void DraggedHolderStaysOutOfTheBorderItDoesNotAllowAndKeepsItsLineWhenDroppedBack()
        {
            Form form = new Form { ClientSize = new Size(600, 400) };
            ToolBarManager manager = new ToolBarManager(form, form, RightToLeft.No);
            Dock(manager, DockStyle.Top, new LineHolder(0));
            ToolBarDockHolder summary = Dock(manager, DockStyle.Top, new LineHolder(1));
            summary.AllowedBorders = AllowedBorders.All & ~AllowedBorders.Bottom;
            form.Show();
            manager.InvalidateDockAreas();
            ToolBarDockArea top = manager.GetDockArea(DockStyle.Top);

            // Up onto the first line, back to its own, then down to the bottom edge, where its
            // holder may not go.
            Mouse(summary, "OnMouseDown", summary.PointToScreen(Point.Empty));
            Mouse(summary, "OnMouseMove", form.PointToScreen(new Point(150, 5)));
            Mouse(summary, "OnMouseMove", form.PointToScreen(new Point(150, 30)));
            Mouse(summary, "OnMouseMove", form.PointToScreen(new Point(150, 390)));
            Mouse(summary, "OnMouseUp", summary.PointToScreen(Point.Empty));

            Assert.False(manager.IsDragging);
            Assert.Same(top, summary.Parent);
            Assert.Equal(60, top.Height);
            Assert.Equal(new Rectangle(0, 30, top.Width, 30), summary.Bounds);
            form.Close();
        }

        [Fact]
        public void LayoutTextPutsAHolderBackInTheAreaItNames()
        {
            Form form = new Form { ClientSize = new Size(600, 400) };
            ToolBarManager manager = new ToolBarManager(form, form, RightToLeft.No);
            ToolBarDockHolder holder = Dock(manager, DockStyle.Top, new LineHolder(0));
            holder.Tag = "Drawings";
            form.Show();
            manager.InvalidateDockAreas();

            manager.ToolBarsLayout = "Drawings," + (int)DockStyle.Left + ",0,0,1;";

            ToolBarDockArea left = manager.GetDockArea(DockStyle.Left);
            Assert.Same(left, holder.Parent);
            Assert.False(holder.Control.IsHorizontal);
            Assert.Equal(1, manager.GetDockArea(DockStyle.Top).Height);
            Assert.Equal(holder.Control.LineSize, left.Width);
            Assert.StartsWith("Drawings," + (int)DockStyle.Left + ",0,", manager.ToolBarsLayout);
            form.Close();
        }

        [Fact]
        public void LayoutTextPutsBackEachOfTheHoldersThatShareATag()
        {
            // As the main window's ticker tape (top) and announcements tape (bottom), one tag.
            Form form = new Form { ClientSize = new Size(600, 400) };
            ToolBarManager manager = new ToolBarManager(form, form, RightToLeft.No);
            ToolBarDockHolder ticker = Dock(manager, DockStyle.Top, new LineHolder(0));
            ToolBarDockHolder news = Dock(manager, DockStyle.Bottom, new LineHolder(2));
            ticker.Tag = news.Tag = "Live";
            form.Show();
            manager.InvalidateDockAreas();

            manager.ToolBarsLayout = "Live," + (int)DockStyle.Top + ",0,0,1;Live," + (int)DockStyle.Bottom + ",0,0,0;";

            Assert.Same(manager.GetDockArea(DockStyle.Top), ticker.Parent);
            Assert.True(ticker.Shown);
            Assert.Same(manager.GetDockArea(DockStyle.Bottom), news.Parent);
            Assert.False(news.Shown);
            form.Close();
        }
        [Fact]
        public void EmptyAreaKeepsItsWindowMappedWhenASavedLayoutIsRestored()
        {
            // Mono unmaps a window of no width; the main window's children stacked after an
            // unmapped empty area then went over the ones before it (its MDI client over the
            // docking panel) at each start with a saved layout.
            Form form = new Form { ClientSize = new Size(600, 400) };
            ToolBarManager manager = new ToolBarManager(form, form, RightToLeft.No);
            Dock(manager, DockStyle.Top, new LineHolder(0)).Tag = "Live";
            manager.InvalidateDockAreas();
            form.Show();

            manager.ToolBarsLayout = "Live," + (int)DockStyle.Top + ",0,0,1;";

            Type hwnd = typeof(Control).Assembly.GetType("System.Windows.Forms.Hwnd");
            object left = hwnd.GetMethod("ObjectFromHandle").Invoke(null, new object[] { manager.GetDockArea(DockStyle.Left).Handle });
            Assert.True((bool)hwnd.GetField("mapped", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(left));
            form.Close();
        }

        [Fact]
        public void LineHeightLabelStartsTheSecondWordPastTheFirstAndASpace()
        {
            using (FenvoVo.CustomControls.LabelWithLineHeightControl label = new FenvoVo.CustomControls.LabelWithLineHeightControl { Size = new Size(400, 100), LineHeight = 20, TextFont = SystemFonts.DefaultFont, SeeMoreText = "more", LabelText = "Welcome to" })
            using (Bitmap bitmap = new Bitmap(400, 100))
            {
                // The paint lays the text out as "Welcome " and "to".
                label.DrawToBitmap(bitmap, new Rectangle(0, 0, 400, 100));
                object second = ((System.Collections.IList)label.GetType().GetField("_Segments", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(label))[1];
                float x = ((RectangleF)second.GetType().GetProperty("Location").GetValue(second)).X;
                using (Graphics g = Graphics.FromImage(bitmap))
                    Assert.True(x >= g.MeasureString("Welcome to", SystemFonts.DefaultFont).Width - g.MeasureString("to", SystemFonts.DefaultFont).Width, "\"to\" at " + x);

                // A new line height after that paint lays the words out again instead of losing them.
                label.LineHeight = 30;
                label.DrawToBitmap(bitmap, new Rectangle(0, 0, 400, 100));
                second = ((System.Collections.IList)label.GetType().GetField("_Segments", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(label))[1];
                Assert.Equal(30f, ((RectangleF)second.GetType().GetProperty("Location").GetValue(second)).Height);
            }
        }

        [Fact]
        public void TreeKeepsTheRightEdgeOfItsRowsAtEveryDepth()
        {
            using (FenvoVo.CustomControls.TreeView.TreeView tree = new FenvoVo.CustomControls.TreeView.TreeView { Size = new Size(300, 200) })
            using (Bitmap bitmap = new Bitmap(300, 200))
            {
                FenvoVo.CustomControls.TreeView.CustomTreeNode pane = new FenvoVo.CustomControls.TreeView.CustomTreeNode { Text = "Pane" };
                FenvoVo.CustomControls.TreeView.CustomTreeNode line = new FenvoVo.CustomControls.TreeView.CustomTreeNode { Text = "Line" };
                FenvoVo.CustomControls.TreeView.CustomTreeNode point = new FenvoVo.CustomControls.TreeView.CustomTreeNode { Text = "Point" };
                line.ChildNodes.Add(point);
                pane.ChildNodes.Add(line);
                tree.Nodes.Add(pane);
                pane.IsExpanded = true;
                line.IsExpanded = true;
                tree.DrawToBitmap(bitmap, new Rectangle(0, 0, 300, 200));
                Assert.Equal(pane.ClientRectangle.Right, line.ClientRectangle.Right);
                Assert.Equal(pane.ClientRectangle.Right, point.ClientRectangle.Right);
            }
        }

        [Fact]
        public void DropDownButtonReachedByADragWithTheLeftButtonHeldClicksOnce()
        {
            using (FenvoVo.Menu.GenericDropDownButton button = new FenvoVo.Menu.GenericDropDownButton())
            {
                int clicks = 0;
                button.Click += (s, e) => clicks++;
                MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 0, 5, 5, 0);
                // Pressed elsewhere, dragged onto the button and let go over it.
                typeof(FenvoVo.Menu.GenericDropDownButton).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { left });
                typeof(FenvoVo.Menu.GenericDropDownButton).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { left });
                Assert.Equal(1, clicks);
            }
        }

        [Fact]
        public void FlatButtonShownRepaintsWhenItsTextChanges()
        {
            using (Form form = new Form())
            using (FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton button = new FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton())
            {
                button.Text = "OK";
                form.Controls.Add(button);
                form.Show();
                bool invalidated = false;
                button.Invalidated += (s, e) => invalidated = true;

                button.Text = "Close";
                Assert.True(invalidated);
            }
        }

        [Fact]
        public void ListBoxKeepsItsSelectionInStepWhenItemsAreRemoved()
        {
            using (FenvoVo.CustomControls.CustomListBox list = new FenvoVo.CustomControls.CustomListBox())
            {
                foreach (string name in new[] { "Open", "High", "Low" })
                    list.Items.Add(new FenvoVo.CustomControls.CustomListBoxItem(name) { Name = name });
                list.SelectedIndex = 1;

                list.Items.Remove(list.Items["Open"]);
                Assert.Equal(0, list.SelectedIndex);

                list.Items.Remove(list.SelectedItem);
                Assert.Null(list.SelectedItem);
                Assert.Equal(-1, list.SelectedIndex);
            }
        }

        [Fact]
        public void DateBoxStoresATypedZeroHourAndShowsTheDayItStores()
        {
            using (Form form = new Form())
            using (FenvoVo.CustomControls.DatePicker.CustomDateMaskedText box = new FenvoVo.CustomControls.DatePicker.CustomDateMaskedText())
            {
                form.Controls.Add(box);
                form.Show();
                box.CurrentDate = new DateTime(2024, 4, 10, 14, 30, 0);
                Func<string, TextBox> field = name => (TextBox)box.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);

                field("txtHour").Focus();
                field("txtHour").Text = "0";
                Assert.Equal(new DateTime(2024, 4, 10, 0, 30, 0), box.CurrentDate);

                // April has 30 days.
                field("txtDay").Focus();
                field("txtDay").Text = "31";
                Assert.Equal(30, box.CurrentDate.Day);
                Assert.Equal("30", field("txtDay").Text);
            }
        }
    }
}
