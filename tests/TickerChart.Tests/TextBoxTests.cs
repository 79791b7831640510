using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FenvoVo.TickerChartTextBox;
using Xunit;

namespace TickerChart.Tests
{
    public class TextBoxTests
    {
        [Fact]
        public void SetStyleWithRegexStylesOnlyTheMatches()
        {
            var box = new TickerChartTextBox();
            box.Text = "x = 12\ny = 3.5";
            var numbers = new TextStyle(Brushes.Red, null, FontStyle.Regular);

            box.Range.SetStyle(numbers, new Regex(@"\b\d+[\.]?\d*([eE]\-?\d+)?\b"));

            string text = box.Text;
            for (int i = 0; i < text.Length; i++)
            {
                bool digit = char.IsDigit(text[i]) || text[i] == '.';
                Assert.Equal(digit, box.GetStyles(i).Contains(numbers));
            }
        }

        [Fact]
        public void FormulaEditorRestylesEachChangeAndTheCommentKeepsTheNumberInsideIt()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.DarkTheme);
            var box = new ChartControl4.FormulaBuilder.MetaScriptingTextBox(null);

            box.Text = "x = 12 # 3";

            var number = box.GetStyles(box.Text.IndexOf('1'));
            var comment = box.GetStyles(box.Text.IndexOf('#'));
            Assert.Single(number);
            Assert.Single(comment);
            Assert.NotEqual(number[0], comment[0]);
            // The 3 inside the comment carries both styles; the comment style was set first.
            Assert.Equal(new[] { comment[0], number[0] }, box.GetStyles(box.Text.Length - 1).ToArray());

            box.Text = "x";
            Assert.Empty(box.GetStyles(0));
        }

        [Fact]
        public void TheFormulaEditorsHorizontalBarStaysAtTheBottomWhenBothBarsShowAndItIsResized()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.DarkTheme);
            var box = new ChartControl4.FormulaBuilder.MetaScriptingTextBox(null) { Size = new Size(200, 120) };
            box.Text = string.Join("\n", Enumerable.Repeat(new string('x', 200), 40));
            using (var form = new Form { Size = new Size(600, 500) })
            {
                var wrapper = box.CreateScrollWrapper(form);
                Func<string, Control> bar = name => (Control)wrapper.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wrapper);
                form.Show();
                wrapper.EnforcePanelValidation();
                Assert.True(bar("vScroller").Visible && bar("hScroller").Visible);

                wrapper.Size = new Size(300, 250);
                Assert.Equal(box.Height, bar("hScroller").Bottom);
            }
        }
    }
}
