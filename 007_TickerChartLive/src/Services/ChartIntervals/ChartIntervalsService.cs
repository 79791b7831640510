/*
 * Keeps a single in-memory table of chart intervals (a time unit plus a repeat count) and saves
 * the user-added ones to an XML file in the workspace. Init must run before any other instance
 * method: it creates the table, fills the built-in intervals, then loads the saved custom ones, so
 * a saved entry can never replace a built-in one. Adding or removing a custom interval changes the
 * table and then rewrites the whole file. Removing one also tells open chart screens and the chart
 * center screen to update. The remaining methods turn a user-picked unit and count into the
 * table's unit and minute-based repeat, and answer lookups against the table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Common;
using Common.ServerLogger;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;

namespace TickerChartLive.Services.ChartIntervals
{
    public class ChartIntervalsService
    {
        /// <summary>
        /// Lazily created on first access and shared by all callers; the constructor is private, so
        /// this is the only way to get an instance.
        /// </summary>
        public static ChartIntervalsService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ChartIntervalsService();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Resolved against the current workspace in Init; both reading and writing use this path.
        /// </summary>
        private string _customIntervalsFilePath;
        private static ChartIntervalsService _instance;
        /// <summary>
        /// Keyed by IntervalInfo.Key, the unit and repeat only, so a built-in and a custom entry
        /// with the same unit and repeat share one key and cannot both be stored.
        /// </summary>
        private Dictionary<string, IntervalInfo> _intervalsDictionary;

        private ChartIntervalsService()
        {

        }

        public void Init()
        {
            // Calling Init again rebuilds the table from scratch and reloads the file.
            _customIntervalsFilePath = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_CUSTOM_INTERVALS);
            
            FileInfo customIntervalFileInfo = new FileInfo(_customIntervalsFilePath);
            if (!customIntervalFileInfo.Directory.Exists)
            {
                // Create Custom interval folder if not exists
                Directory.CreateDirectory(customIntervalFileInfo.Directory.FullName);
            }

            _intervalsDictionary = new Dictionary<string, IntervalInfo>();
            // Built-ins go in first, so a saved entry whose key matches a built-in makes the
            // reader's Add throw; the catch logs it and stops reading the remaining entries.
            InitDefaultChartIntervals();
            ReadCustomIntervalsFromFile();
        }

        private void InitDefaultChartIntervals()
        {
            // Minutes
            AddChartInterval(TickerChartLive_Properties.EnumIntervals.Intraday, 1);
            // Intraday repeats are in minutes, so 60 and 240 are the one-hour and four-hour bars.
            AddChartInterval(TickerChartLive_Properties.EnumIntervals.Intraday, 5);
            AddChartInterval(TickerChartLive_Properties.EnumIntervals.Intraday, 10);
            AddChartInterval(TickerChartLive_Properties.EnumIntervals.Intraday, 15);
            AddChartInterval(TickerChartLive_Properties.EnumIntervals.Intraday, 20);
            AddChartInterval(TickerChartLive_Properties.EnumIntervals.Intraday, 30);
            AddChartInterval(TickerChartLive_Properties.EnumIntervals.Intraday, 45);
            AddChartInterval(TickerChartLive_Properties.EnumIntervals.Intraday, 60);
            AddChartInterval(TickerChartLive_Properties.EnumIntervals.Intraday, 240);

            // Days
            AddChartInterval(TickerChartLive_Properties.EnumIntervals.Daily, 1);

            // Weeks
            AddChartInterval(TickerChartLive_Properties.EnumIntervals.Weekly, 1);

            // Months
            AddChartInterval(TickerChartLive_Properties.EnumIntervals.Monthly, 1);

            // Quarterly
            AddChartInterval(TickerChartLive_Properties.EnumIntervals.Quarterly, 1);

            // Half year
            AddChartInterval(TickerChartLive_Properties.EnumIntervals.YearHalf, 1);
        }

        /// <summary>
        /// A unit and repeat already present, built-in or custom, returns quietly without writing
        /// the file; otherwise the entry is added and every custom entry is saved again.
        /// </summary>
        public void AddCustomInterval(TickerChartLive_Properties.EnumIntervals interval, int repeat)
        {
            IntervalInfo chartIntervalInfo = new IntervalInfo(interval, repeat, true);
            if (_intervalsDictionary.ContainsKey(chartIntervalInfo.Key))
            {
                return;
            }

            AddChartInterval(chartIntervalInfo);
            WriteCustomIntervalsToFile();
        }

        #region PRIVATE METHODS

        private void AddChartInterval(TickerChartLive_Properties.EnumIntervals interval, int repeat, bool isCustomInterval = false)
        {
            IntervalInfo intervalInfo = new IntervalInfo(interval, repeat, isCustomInterval);
            AddChartInterval(intervalInfo);
        }

        private void AddChartInterval(IntervalInfo intervalInfo)
        {
            // Add interval to list
            _intervalsDictionary.Add(intervalInfo.Key, intervalInfo);
        }

        #endregion

        /// <summary>
        /// Dictionary.Remove does not throw on a missing key, so the screens are still notified and
        /// the file is still rewritten when nothing was removed.
        /// </summary>
        public void RemoveCustomInterval(IntervalInfo intervalInfo)
        {
            // Remove interval from list
            _intervalsDictionary.Remove(intervalInfo.Key);
            if (!GlobalFlags.IsTrendPlus)
            {
                // Go through contents of the main-form
                foreach (IDockContent contentForm in TcAppSharedMethods.MainForm_DockPanel.Contents)
                {
                    // Each ChartScreen found here is cast to IChartCustomIntervals, so every
                    // ChartScreen must implement that interface or the cast throws.
                    if (contentForm is ChartScreen)
                    {
                        // Notify that Custom interval is removed
                        ((IChartCustomIntervals)contentForm).CustomIntervalIsRemoved(intervalInfo);
                    }
                }
            }

            // If ChartCenter screen is initialized, need to refresh the available interval list
            if (ChartCenterScreen.IsInitialized)
            {
                ChartCenterScreen.Instance.CustomIntervalIsRemoved(intervalInfo);
            }

            WriteCustomIntervalsToFile();
        }

        /// <summary>
        /// Returns the entries for one unit, ordered by repeat; for Intraday that gives 1, 5, 10 …
        /// 240 plus any custom minute counts. Keys in the table are unique per unit and repeat, so
        /// the SortedList Add cannot hit a duplicate.
        /// </summary>
        public SortedList<int, IntervalInfo> GetChartIntervals(TickerChartLive_Properties.EnumIntervals interval)
        {
            SortedList<int, IntervalInfo> resultIntervalList = new SortedList<int, IntervalInfo>();

            // Go through all intervals
            foreach (IntervalInfo intervalInfo in _intervalsDictionary.Values)
            {
                // Check if interval equals to input interval value
                if (intervalInfo.Interval == interval)
                {
                    // Add chart interval to result list
                    resultIntervalList.Add(intervalInfo.IntervalRepeat, intervalInfo);
                }
            }

            return resultIntervalList;
        }

        /// <summary>
        /// Minutes and Hours both become Intraday because intraday repeats are counted in minutes.
        /// Any value not listed also falls back to Intraday.
        /// </summary>
        public TickerChartLive_Properties.EnumIntervals MapCustomIntervalIntoGeneralChartInterval(ChartCustomIntervals customInterval)
        {
            switch (customInterval)
            {
                case ChartCustomIntervals.Minutes:
                case ChartCustomIntervals.Hours:
                    return TickerChartLive_Properties.EnumIntervals.Intraday;
                case ChartCustomIntervals.Days:
                    return TickerChartLive_Properties.EnumIntervals.Daily;
                case ChartCustomIntervals.Weeks:
                    return TickerChartLive_Properties.EnumIntervals.Weekly;
                case ChartCustomIntervals.Months:
                    return TickerChartLive_Properties.EnumIntervals.Monthly;
                default:
                    return TickerChartLive_Properties.EnumIntervals.Intraday;
            }
        }

        /// <summary>
        /// The repeat is passed to the caption mapper unchanged, not converted by
        /// GetChartIntervalRepeat.
        /// </summary>
        public string GetCustomIntervalCaption(ChartCustomIntervals customInterval, int intervalRepeat)
        {
            TickerChartLive_Properties.EnumIntervals generalInterval = MapCustomIntervalIntoGeneralChartInterval(customInterval);
            return IntervalPeriodMapper.MapIntervalToText(generalInterval, intervalRepeat);
        }

        /// <summary>
        /// Turns the user's count into the repeat stored in the table; for example, 2 Hours becomes
        /// 120, matching the key Intraday_120. Every other unit passes the count through unchanged.
        /// </summary>
        public int GetChartIntervalRepeat(ChartCustomIntervals customInterval, int customIntervalRepeat)
        {
            // For intraday chart, hours should be multiplied by 60
            if (customInterval == ChartCustomIntervals.Hours)
            {
                return customIntervalRepeat * 60;
            }
            return customIntervalRepeat;
        }

        public bool IsCurrentIntervalAvailable(TickerChartLive_Properties.EnumIntervals interval, int intervalRepeat)
        {
            // The custom flag is not part of Key, so this finds built-in and custom entries alike.
            IntervalInfo intervalInfo = new IntervalInfo(interval, intervalRepeat, false);
            if (_intervalsDictionary.ContainsKey(intervalInfo.Key))
            {
                return true;
            }

            return false;
        }
        
        #region READ AND WRITE TO XML

        /// <summary>
        /// Any failure is logged and swallowed, so entries read before the error stay loaded and
        /// the built-ins are unaffected.
        /// </summary>
        private void ReadCustomIntervalsFromFile()
        {
            try
            {
                if (File.Exists(_customIntervalsFilePath))
                {
                    string fileContent = File.ReadAllText(_customIntervalsFilePath);
                    if (string.IsNullOrEmpty(fileContent))
                    {
                        return;
                    }

                    // Drops whatever comes before the root tag, such as the declaration the writer
                    // emits. If the tag is missing, IndexOf gives -1, Substring throws, and the
                    // catch logs it.
                    fileContent = fileContent.Substring(fileContent.IndexOf("<CustomIntervals>"));

                    IntervalInfo chartIntervalInfo = null;
                    using (XmlTextReader reader = new XmlTextReader(new StringReader(fileContent)))
                    {
                        // Stops the reader from fetching external resources that the document
                        // refers to.
                        reader.XmlResolver = null;
                        while (reader.Read())
                        {
                            if (reader.IsStartElement())
                            {
                                switch (reader.Name)
                                {
                                    // Chart Interval
                                    case "ChartInterval":
                                        {
                                            // Each ChartInterval element starts a new entry; the
                                            // fields below assume the order the writer uses:
                                            // ChartInterval, IntervalRepeat, IsCustomInterval.
                                            chartIntervalInfo = new IntervalInfo();
                                            string intervalStr = reader.ReadString();
                                            chartIntervalInfo.Interval = (TickerChartLive_Properties.EnumIntervals) Enum.Parse(typeof(TickerChartLive_Properties.EnumIntervals), intervalStr);
                                            break;
                                        }

                                    // Chart Repeat
                                    case "IntervalRepeat":
                                        {
                                            string repeatStr = reader.ReadString();
                                            // An IntervalRepeat that comes before any
                                            // ChartInterval leaves the entry null, so this throws
                                            // and ends the read.
                                            chartIntervalInfo.IntervalRepeat = ConversionUtils.ToInt(repeatStr);
                                            break;
                                        }

                                    // Is Custom Interval
                                    case "IsCustomInterval":
                                        {
                                            string isCustomIntervalStr = reader.ReadString();
                                            chartIntervalInfo.IsCustomInterval = ConversionUtils.ToBoolean(isCustomIntervalStr);
                                            // The entry is added only after its last field,
                                            // IsCustomInterval, is read; a key that is already
                                            // present throws and stops the read.
                                            _intervalsDictionary.Add(chartIntervalInfo.Key, chartIntervalInfo);
                                            break;
                                        }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Writes the custom intervals of the list to XML file
        /// </summary>
        private void WriteCustomIntervalsToFile()
        {
            try
            {
                // Create Custom interval folder if not exists
                FileInfo customIntervalFileInfo = new FileInfo(_customIntervalsFilePath);
                // Recreates the folder in case it was removed after Init.
                if (!Directory.Exists(customIntervalFileInfo.DirectoryName))
                {
                    Directory.CreateDirectory(customIntervalFileInfo.DirectoryName);
                }

                System.Text.StringBuilder output = new System.Text.StringBuilder();
                string xmlData;
                using (XmlWriter xmlWriter = XmlWriter.Create(output))
                {
                    // Start document
                    xmlWriter.WriteStartDocument();

                    // Start root element
                    xmlWriter.WriteStartElement("CustomIntervals");

                    // Write Custom-intervals
                    foreach (IntervalInfo customInterval in _intervalsDictionary.Values)
                    {
                        // Write Custom-interval only if Custom interval-field is true
                        if (customInterval.IsCustomInterval)
                        {
                            // Only custom entries are saved; built-ins are always rebuilt by Init.
                            // With no custom entries the file gets an empty root element.
                            xmlWriter.WriteStartElement("Interval");

                            // Chart interval
                            xmlWriter.WriteElementString("ChartInterval", customInterval.Interval.ToString());

                            // Repeat
                            xmlWriter.WriteElementString("IntervalRepeat", ConversionUtils.ToString(customInterval.IntervalRepeat));

                            // Is Custom interval
                            xmlWriter.WriteElementString("IsCustomInterval", ConversionUtils.ToString(customInterval.IsCustomInterval));

                            // End element
                            xmlWriter.WriteEndElement();
                        }
                    }

                    // End root element
                    xmlWriter.WriteEndElement();

                    xmlWriter.Flush();
                }

                // Write to file
                xmlData = output.ToString();
                if (!string.IsNullOrEmpty(xmlData))
                {
                    // Output that fails validation is not written and the old file stays. Since
                    // errors are only logged, the in-memory change remains either way.
                    if (ValidatorUtils.IsValidXml(xmlData))
                    {
                        FileUtils.WriteAllTextAndBlockTillFinished(_customIntervalsFilePath, xmlData);
                    }
                }
            }

            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        #endregion
    }
}
