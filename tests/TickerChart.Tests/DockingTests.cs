/*
 * Drives DockPanel inside a real, shown form. The tests show screens in each dock state, close
 * them, cancel a close, end a drag and save and reload the layout as XML. NewPanel sets the dark
 * theme, fills a 900x600 form with a panel, shows the form and hands it back through an out
 * parameter for the test to dispose. The Screen content saves "Screen|" plus its title as its
 * persist string, which the LoadFromXml callback splits back into a title. The drag tests reach
 * the non-public EndDrag by reflection, passing a float window and a point in screen coordinates.
 */
using System.Drawing;
using System.Windows.Forms;
using TickerChartDocking.Docking;
using Xunit;

namespace TickerChart.Tests
{
    // A DockPanel in a shown form, holding screens as the main window does.
    public class DockingTests
    {
        class Screen : DockContent
        {
            public Screen(string name)
            {
                Text = name;
            }

            /// <summary>
            /// The title after the bar is what the layout reload uses to rebuild the screen.
            /// </summary>
            protected override string GetPersistString()
            {
                return "Screen|" + Text;
            }
        }

        static DockPanel NewPanel(out Form form)
        {
            // The theme is set before the form and panel are created.
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.DarkTheme);
            form = new Form { Size = new Size(900, 600), ShowInTaskbar = false };
            var panel = new DockPanel { Dock = DockStyle.Fill };
            form.Controls.Add(panel);
            // The form is shown so that pane sizes and visibility are real when the tests read
            // them.
            form.Show();
            return panel;
        }

        [Fact]
        public void Show_PutsScreensAsDocumentsSidePanesFloatingAndAutoHidden()
        {
            Form form;
            DockPanel panel = NewPanel(out form);
            using (form)
            {
                var chart = new Screen("Chart");
                var chart2 = new Screen("Chart 2");
                var watch = new Screen("Watch");
                var quote = new Screen("Quote");
                var news = new Screen("News");
                chart.Show(panel, DockState.Document);
                chart2.Show(panel, DockState.Document);
                watch.Show(panel, DockState.DockLeft);
                quote.Show(panel, DockState.Float);
                news.Show(panel, DockState.DockRightAutoHide);
                var trades = new Screen("Trades");
                // Trades is nested below watch's pane and takes 0.4 of its room.
                trades.Show(watch.Pane, DockAlignment.Bottom, 0.4);

                Assert.Same(chart.Pane, chart2.Pane);
                Assert.Equal(DockState.Document, chart.Pane.DockState);
                Assert.Equal(DockState.DockLeft, watch.DockState);
                Assert.True(quote.IsFloat);
                Assert.Same(quote.FloatWindow, quote.Pane.FindForm());
                Assert.Single(panel.FloatWindows);
                Assert.Equal(DockState.DockRightAutoHide, news.DockState);
                // An auto-hidden screen is not both visible and shown in a visible parent until it
                // is activated.
                Assert.False(news.Visible && news.Pane.Parent != null && news.Pane.Parent.Visible);

                // Trades takes the lower 40% of the watch pane's room.
                Assert.Equal(DockState.DockLeft, trades.DockState);
                Assert.Equal(watch.Pane.Left, trades.Pane.Left);
                // The top may sit up to 2 pixels above watch's bottom.
                Assert.True(trades.Pane.Top > watch.Pane.Bottom - 2);
                // The height must fall between 10 pixels under and 2 pixels over 40% of the
                // parent; a 500-pixel parent allows 190 to 202.
                Assert.InRange(trades.Pane.Height, (int)(watch.Pane.Parent.Height * 0.4) - 10, (int)(watch.Pane.Parent.Height * 0.4) + 2);

                // Switching: the last shown is active; activating a tab brings its screen up.
                Assert.Same(trades, panel.ActiveContent);
                chart.Activate();
                Assert.Same(chart, panel.ActiveDocument);
                Assert.True(chart.Visible);
                // Of two documents in one pane, only the active one is visible.
                Assert.False(chart2.Visible);

                // The auto-hidden screen slides out when activated, and back when another is.
                news.Activate();
                Assert.Same(news, panel.ActiveAutoHideContent);
                Assert.True(news.Pane.Parent.Visible);
                chart2.Activate();
                // Activating a document slides the auto-hidden screen back, leaving no active
                // auto-hide content.
                Assert.Null(panel.ActiveAutoHideContent);

                // Floating back goes to the dock state the screen had before.
                watch.IsFloat = true;
                // Floating watch adds a second float window next to quote's.
                Assert.Equal(2, panel.FloatWindows.Count);
                watch.IsFloat = false;
                Assert.Equal(DockState.DockLeft, watch.DockState);
                Assert.Single(panel.FloatWindows);
                // Floating and docking back neither adds nor removes contents: six remain.
                Assert.Equal(6, panel.Contents.Count);
            }
        }

        [Fact]
        public void Close_RemovesTheScreenAndActivatesTheNextDocument()
        {
            Form form;
            DockPanel panel = NewPanel(out form);
            using (form)
            {
                var chart = new Screen("Chart");
                var chart2 = new Screen("Chart 2");
                var quote = new Screen("Quote");
                bool closed = false;
                chart2.FormClosed += (s, e) => closed = true;
                chart.Show(panel, DockState.Document);
                chart2.Show(panel, DockState.Document);
                quote.Show(panel, DockState.Float);

                // Closing through the pane raises FormClosed, disposes the screen and removes it
                // from the panel.
                chart2.Pane.CloseContent(chart2, IDockContentClosingReason.BtnCloseClicked);

                Assert.True(closed);
                Assert.True(chart2.IsDisposed);
                Assert.DoesNotContain(chart2, panel.Contents);
                Assert.Same(chart, panel.ActiveDocument);
                // The document pane is left holding only chart.
                Assert.Equal(new IDockContent[] { chart }, chart.Pane.Contents);

                // The floating window closes with its last screen.
                quote.DockHandler.Close();
                // Quote was the only screen in its float window, so that window is removed too.
                Assert.Empty(panel.FloatWindows);
                Assert.Single(panel.Contents);
            }
        }

        [Fact]
        public void Close_CancelledByTheScreenKeepsIt()
        {
            Form form;
            DockPanel panel = NewPanel(out form);
            using (form)
            {
                var watch = new Screen("Watch");
                IDockContentClosingReason reason = IDockContentClosingReason.NullReason;
                // The handler records the reason seen at closing time and cancels the close.
                watch.FormClosing += (s, e) => { reason = watch.ContentClosingReason; e.Cancel = true; };
                watch.Show(panel, DockState.DockLeft);

                // After a cancelled close the screen stays undisposed, attached to the panel and
                // docked left.
                watch.Pane.CloseActiveContent(IDockContentClosingReason.UserClosingReason);

                Assert.Equal(IDockContentClosingReason.UserClosingReason, reason);
                Assert.False(watch.IsDisposed);
                Assert.Same(panel, watch.DockPanel);
                Assert.Equal(DockState.DockLeft, watch.DockState);
            }
        }

        [Fact]
        public void EndDrag_DocksAFloatingScreenLetGoOnAnEdgeOfThePanel()
        {
            Form form;
            DockPanel panel = NewPanel(out form);
            using (form)
            {
                var chart = new Screen("Chart");
                var quote = new Screen("Quote");
                chart.Show(panel, DockState.Document);
                quote.Show(panel, DockState.Float);
                // EndDrag is a non-public instance method, so it is found by reflection.
                var endDrag = typeof(DockPanel).GetMethod("EndDrag", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // The panel's client area is converted to screen coordinates, and the drop points
                // are built from it.
                Rectangle area = panel.RectangleToScreen(panel.ClientRectangle);

                // Let go in the middle of the panel, the screen stays floating.
                endDrag.Invoke(panel, new object[] { quote.FloatWindow, new Point(area.Left + area.Width / 2, area.Top + area.Height / 2) });
                Assert.True(quote.IsFloat);

                // Let go on the left edge, it docks to the left and its floating window closes.
                endDrag.Invoke(panel, new object[] { quote.FloatWindow, new Point(area.Left + 5, area.Top + area.Height / 2) });
                Assert.Equal(DockState.DockLeft, quote.DockState);
                Assert.Empty(panel.FloatWindows);
                Assert.Same(chart, panel.ActiveDocument);

                // The lone document taken to the right side; the screen opened next is a document
                // again, not a tab of that side's pane.
                chart.DockState = DockState.Float;
                // Setting DockState to Float first gives chart a float window to drag.
                endDrag.Invoke(panel, new object[] { chart.FloatWindow, new Point(area.Right - 5, area.Top + area.Height / 2) });
                Assert.Equal(DockState.DockRight, chart.DockState);
                var watch = new Screen("Watch");
                watch.Show(panel, DockState.Document);
                Assert.Equal(DockState.Document, watch.Pane.DockState);
                // The new document gets a pane of its own rather than joining chart's right-side
                // pane.
                Assert.NotSame(chart.Pane, watch.Pane);
            }
        }

        [Fact]
        public void LoadFromXml_RebuildsTheSavedLayout()
        {
            Form form;
            DockPanel panel = NewPanel(out form);
            string xml;
            using (form)
            {
                var chart = new Screen("Chart");
                var watch = new Screen("Watch");
                var trades = new Screen("Trades");
                var quote = new Screen("Quote");
                chart.Show(panel, DockState.Document);
                watch.Show(panel, DockState.DockLeft);
                trades.Show(watch.Pane, DockAlignment.Bottom, 0.4);
                quote.Show(panel, DockState.Float);
                // The layout is saved while the first form is still open.
                xml = panel.SaveAsXml();
            }

            DockPanel restored = NewPanel(out form);
            using (form)
            {
                // The callback returns null for Quote, so that screen is skipped and no float
                // window is rebuilt; every other screen is recreated from its title.
                restored.LoadFromXml(xml, persistString => persistString == "Screen|Quote" ? null : new Screen(persistString.Split('|')[1]));

                Assert.Equal(3, restored.Contents.Count);
                Assert.Empty(restored.FloatWindows);
                // Contents come back in the saved order: chart, watch, trades.
                var watch = (Screen)restored.Contents[1];
                var trades = (Screen)restored.Contents[2];
                Assert.Equal("Watch", watch.Text);
                Assert.Equal(DockState.DockLeft, trades.DockState);
                // The nesting is restored with the same previous pane, alignment and proportion,
                // to three decimals.
                Assert.Same(watch.Pane, trades.Pane.NestedDockingStatus.PreviousPane);
                Assert.Equal(DockAlignment.Bottom, trades.Pane.NestedDockingStatus.Alignment);
                Assert.Equal(0.4, trades.Pane.NestedDockingStatus.Proportion, 3);
                // The first restored content, chart, is the active document.
                Assert.Same(restored.Contents[0], restored.ActiveDocument);
            }
        }
    }
}
