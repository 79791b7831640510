using System.Linq;
using static FenvoVo.ComboDropDown;
using FenvoVo.CustomControls.ComboBox;
using ObtaRia;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Views.Controls.ApplicationSettings;
using TickerChartLive_Properties;
using Xunit;

namespace TickerChart.Tests
{
    // The application settings dialog's pages (007 Views/Controls/ApplicationSettings).
    public class ApplicationSettingsTests
    {
        // The chart defaults page offers the one-minute interval and the one-day period under the
        // names that the default chart settings store them by, so it shows the stored default
        // (with none selected, the settings dialog's OK stopped at the empty period).
        [Fact]
        public void ChartDefaultsPageSelectsTheStoredIntervalAndPeriod()
        {
            Main.SetTheme(ApplicationTheme.DarkTheme);
            new clsChartGlobaleProperties();

            CustomComboBox[] combos = new ApplicationChartDefaultValuesPropertiesControl(new clsApplicationProperties_ChartGlobaleSettings())
                .Controls.OfType<CustomComboBox>().ToArray();

            IntervalInfo interval = (IntervalInfo)((CustomComboBoxItem)combos[0].SelectedItem).Tag;
            Assert.Equal(EnumIntervals.OneMinute, interval.Interval);
            Assert.Equal(1, interval.IntervalRepeat);
            Assert.Equal(EnumPeriods.OneDay, (EnumPeriods)((CustomComboBoxItem)combos[1].SelectedItem).Tag);
        }

        // The first-run settings dialog's font choices: each one stores the size its caption names
        // (the one captioned XLarge stored Small, and each other caption named another size too).
        [Fact]
        public void MainSettingsFontChoiceStoresTheSizeItsCaptionNames()
        {
            Main.SetTheme(ApplicationTheme.DarkTheme);
            var type = typeof(TickerChartLive.Views.Dailogs.ApplicationSettings.ApplicationMainSettingsDialog);
            using (var dialog = (TickerChartLive.Views.Dailogs.ApplicationSettings.ApplicationMainSettingsDialog)System.Activator.CreateInstance(type, true))
            {
                var settings = new TickerChartLive.Views.Dailogs.ApplicationSettings.ApplicationMainSettingsDialog.clsApplicationMainSettings { FormDirection = "LTR", FormTheme = "Classic" };
                dialog.ApplicationMainSettings = settings;
                dialog.ReloadSettings();
                try
                {
                    foreach (string size in new[] { "Small", "Normal", "Large", "XLarge" })
                    {
                        var choice = dialog.Controls.Cast<System.Windows.Forms.Control>().SelectMany(panel => panel.Controls.OfType<FenvoVo.CustomControls.CustomRadioButton>()).Single(r => r.Text == size);
                        typeof(System.Windows.Forms.Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(choice, new object[] { System.EventArgs.Empty });
                        Assert.Equal(size, settings.FormFont);
                    }
                }
                finally
                {
                    dialog.ApplicationMainSettings = null;
                }
            }
        }
    }
}
