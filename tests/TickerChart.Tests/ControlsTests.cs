using System.Collections;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using Common;
using Common.Animation;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using System.Windows.Forms;
using ObtaRia;
using Xunit;

namespace TickerChart.Tests
{
    // The pieces that the controls of 007 (Views/Controls) build on: context menu sub-items,
    // image scaling, the ticker tape's animation duration and the string formats their
    // callers name.
    public class ControlsTests
    {
        public ControlsTests()
        {
            Main.SetTheme(ApplicationTheme.DarkTheme);
        }

        [Fact]
        public void SubItemWithoutImageSpacingCarriesItsTagAndRunsItsHandler()
        {
            FlatContextMenuSubItem speed = new FlatContextMenuSubItem("Speed");
            object clickedTag = null;
            FlatContextMenuSubItem fast = speed.AddMenuSubItemWithoutImageSpacing("Fast", "FAST",
                (sender, e) => clickedTag = ((FlatContextMenuSubItem)sender).Tag);

            fast.PerformClick();

            Assert.Equal("FAST", clickedTag);
            Assert.Equal(Size.Empty, fast.MinImageSize);
            Assert.NotEqual(Size.Empty, speed.MinImageSize);
        }

        [Fact]
        public void ScaledImageKeepsItsProportionsOnTheBackColour()
        {
            using (Bitmap wide = new Bitmap(40, 10))
            {
                using (Graphics g = Graphics.FromImage(wide))
                    g.Clear(Color.Red);

                Bitmap scaled = (Bitmap)DrawingUtils.ScaleImage(wide, new Size(20, 20), Color.Blue);

                Assert.Equal(new Size(20, 20), scaled.Size);
                // 40 x 10 fits a 20 x 20 square as 20 x 5, centred: blue above and below it.
                Assert.Equal(Color.Blue.ToArgb(), scaled.GetPixel(10, 1).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), scaled.GetPixel(10, 10).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), scaled.GetPixel(10, 18).ToArgb());
            }
        }

        [Fact]
        public void TapeCrossingTakesTheFramesItsSpeedNeeds()
        {
            // 800 pixels at 2 pixels a frame of 40 ms: 400 frames, 16 seconds.
            Assert.Equal(16000, AnimationService.Instance.GetAnimationDuration(800, 2, 40));
            // A speed below one pixel a frame moves one pixel a frame.
            Assert.Equal(32000, AnimationService.Instance.GetAnimationDuration(-800, 0, 40));
        }

        // A control whose animated colour is kept as a number, as the flashing controls keep theirs.
        class ColourTarget : IAnimatedControl
        {
            public int Colour;
            public bool IsHandleCreated { get { return true; } }
            public bool IsControlSupportsTransparentBackColor() { return true; }
            public void SetAnimatedPropertyValue(string propertyName, int value) { Colour = value; }
            public int GetAnimatedPropertyValue(string propertyName) { return Colour; }
        }

        [Fact]
        public void FlashFromTransparentEndsItsRunOnTheTargetColour()
        {
            ColourTarget target = new ColourTarget { Colour = Color.Transparent.ToArgb() };
            FlashingColorAnimationObject flash = new FlashingColorAnimationObject(target, "BackColor", 100, Color.Black.ToArgb());

            flash.StartAnimation();
            // A frame adds 100 ms to the tick, so the second frame ends the run at black.
            flash.UpdateValue();
            flash.UpdateValue();

            Assert.Equal(Color.Black.ToArgb(), target.Colour);
        }

        [Fact]
        public void HorizontalBarThumbSpansTheShownShareOfAWideContent()
        {
            // 200 of 1000 pixels wide are shown, and nothing needs a vertical scroll.
            Panel owner = new Panel { Size = new Size(200, 100), AutoScroll = true };
            owner.Controls.Add(new Panel { Size = new Size(1000, 50) });
            owner.CreateControl();
            owner.PerformLayout();
            Common.Controls.HCustomScrollBar bar = new Common.Controls.HCustomScrollBar(owner) { Size = new Size(200, 17) };

            bar.LoadValuesFromOwner();

            HScrollProperties scroll = owner.HorizontalScroll;
            Assert.Equal(scroll.LargeChange * bar.TrackLength / scroll.Maximum, bar.ThumbRect.Width);
            Assert.Equal(bar.ArrowSize, bar.ThumbRect.X);
        }

        [Fact]
        public void StringFormatsOfTheOtherNamesKeepTheirFlags()
        {
            StringFormat lineLimit = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoWrap_NoClip_LineLimit,
                StringAlignment.Near, StringAlignment.Center);
            StringFormat singleLine = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.SingleLine,
                StringAlignment.Near, StringAlignment.Center);

            Assert.True((lineLimit.FormatFlags & StringFormatFlags.NoWrap) != 0);
            Assert.True((lineLimit.FormatFlags & StringFormatFlags.NoClip) != 0);
            Assert.True((singleLine.FormatFlags & StringFormatFlags.NoWrap) != 0);
            Assert.True((singleLine.FormatFlags & StringFormatFlags.NoClip) == 0);
        }

        [Fact]
        public void GridIconsAreListedByNameWithTheirImages()
        {
            DictionaryEntry[] icons = GridIconsManager.LoadAllNames();

            Assert.NotEmpty(icons);
            for (int i = 0; i < icons.Length; i++)
            {
                Assert.IsAssignableFrom<Image>(icons[i].Value);
                if (i > 0)
                    Assert.True(string.CompareOrdinal((string)icons[i - 1].Key, (string)icons[i].Key) < 0);
            }
        }

        [Fact]
        public void ControlDropDownOpensUnderItsItemWithTheWholeControl()
        {
            ToolStripDropDownButton item = new ToolStripDropDownButton("Drawings");
            Panel grid = new Panel { Size = new Size(120, 90) };

            FlatMenuControlHostDropDown dropDown = new FlatMenuControlHostDropDown(item, grid);

            Assert.Same(dropDown, item.DropDown);
            ToolStripControlHost host = Assert.IsType<ToolStripControlHost>(Assert.Single(dropDown.Items.Cast<ToolStripItem>()));
            Assert.Same(grid, host.Control);
            Assert.Equal(new Size(120, 90), host.Size);
        }

        // A multi-line label's line ends before the first word that does not fit, even when that
        // word comes again later in the text.
        [Fact]
        public void LineEndsBeforeTheWordThatDoesNotFitWhenTheWordComesAgain()
        {
            using (Label label = new Label())
            using (Font font = new Font(FontFamily.GenericSansSerif, 10))
            {
                int width;
                using (Graphics g = label.CreateGraphics())
                    width = (int)System.Math.Ceiling(g.MeasureString("x ", font).Width);
                SizeF size;

                Assert.Equal("x ", TextUtils.TrimTextToASpecificSizeWithoutCutTheWord(label, "x ab cd ab", font, width, out size));
            }
        }
    }
}
