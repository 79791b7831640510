using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using ObtaRia;
using Xunit;

// Text is measured and fonts are made through libgdiplus and fontconfig under Mono, which do not
// stand being called from several test classes at once (a run now and then aborts in fontconfig
// or measures wrong): the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TickerChart.Tests
{
    // The themes of part 009 (cls_Theme_Dark, cls_Theme_Light and its light-blue variant), their
    // resources, and the switch between them (ObtaRia.Main.SetTheme).
    public class ThemeTests
    {
        [Fact]
        public void EachThemeGivesItsColourFontAndImage()
        {
            cls_Theme dark = Main.DarkTheme;
            Assert.Equal(Color.FromArgb(60, 60, 60), dark.SeldaBex_BuyAndSell_Form_BackColor);
            Assert.Equal(13f, dark.NormalFont.Font.Size);
            // The Droid font comes from the program's resources; labels take its height to size.
            Assert.True(dark.NormalFont.Font.Height > 0);
            Assert.Equal(new Size(16, 16), dark.SeldaBex_BuyAndSell_Calc.Size);
            // An image that only the light theme overrides is a blank placeholder in the dark one.
            Assert.NotNull(dark.Delayed_Annotation);

            cls_Theme light = Main.LightTheme;
            Assert.IsType<cls_Theme_Light>(light);
            Assert.True(light.SeldaBex_BuyAndSell_Form_BackColor.IsEmpty);
            Assert.Equal(28f, light.Header1BoldFont.Font.Size);

            Main.SetTheme(ApplicationTheme.LightBlueTheme);
            cls_Theme lightBlue = Main.CurrentTheme;
            Assert.Equal(Color.FromArgb(239, 239, 242), lightBlue.MainForm_BackColor);
            Assert.Equal(11f, lightBlue.XSmallFont.Font.Size);
            Assert.NotNull(lightBlue.MainMenu_Toolbar_Statusbar_Username);
        }

        [Fact]
        public void SetThemeSwitchesWhatIsPaintedWith()
        {
            Main.SetTheme(ApplicationTheme.DarkTheme);
            Assert.Same(Main.DarkTheme, Main.CurrentTheme);
            Assert.Equal(Color.FromArgb(60, 60, 60), Main.CurrentTheme.SeldaBex_BuyAndSell_Form_BackColor);

            Main.SetTheme(ApplicationTheme.WhiteTheme);
            Assert.Same(Main.LightTheme, Main.CurrentTheme);
            Assert.Equal(ApplicationTheme.WhiteTheme, Main.CurrentThemeName);
            Assert.True(Main.CurrentTheme.SeldaBex_BuyAndSell_Form_BackColor.IsEmpty);
        }

        // Every resource that a resource class of part 009 reads is shipped, so no read throws or
        // gives null.
        [Fact]
        public void EveryThemeResourceIsThere()
        {
            string[] classes = { "ObtaRia.cls_Theme_Dark_Resources", "ObtaRia.cls_Theme_Light_Resources",
                "ObtaRia.cls_Theme_LightBlue_Resources", "ObtaRia.cls_Svg_Resources",
                "ObtaRia.cls_GridIcons_Resources", "ObtaRia.Properties.Resources" };
            foreach (string name in classes)
            {
                PropertyInfo[] resources = typeof(Main).Assembly.GetType(name)
                    .GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                    .Where(p => p.PropertyType != typeof(ResourceManager) && p.PropertyType != typeof(CultureInfo))
                    .ToArray();
                Assert.NotEmpty(resources);
                foreach (PropertyInfo resource in resources)
                {
                    Assert.True(resource.GetValue(null, null) != null, name + "." + resource.Name);
                }
            }
        }
    }
}
