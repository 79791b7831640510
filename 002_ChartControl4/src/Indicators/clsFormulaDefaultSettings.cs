/*
 * Holds a formula's default settings and moves them to and from an XML file with XmlSerializer. It
 * keeps three kinds of data: parameters as name and value strings, per-series drawing styles
 * (including a set of volume-profile colors and options), and horizontal-line entries as strings.
 * DeSerialize returns null when the file is absent and otherwise reads the whole object graph
 * back. Serialize renders the object to an XML string in memory and then passes that text to
 * FileUtils for writing. XmlSerializer only sees public fields and public read/write properties,
 * so any member of this class or its nested types that must persist has to stay public and
 * settable.
 */
using System;
using System.Collections.Generic;

using Common;
using TickerChartLib.TickerForm;

namespace ChartControl4.Indicators
{
    /// <summary>
    /// The attribute matters to runtime serializers; the XML path in this class works from public
    /// members and the implicit parameterless constructor instead.
    /// </summary>
    [Serializable]
    public class clsFormulaDefaultSettings
    {
        /// <summary>
        /// One formula parameter as a name and value pair, both kept as strings, so any numeric
        /// parsing is left to the code that reads them.
        /// </summary>
        public class ParamInfo
        {
            private string _Value;
            public string Value
            {
                get { return _Value; }
                set { _Value = value; }
            }

            private string _Name;
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
        }

        /// <summary>
        /// Per-series style entry in which every property is a bare backing field with no
        /// validation, so out-of-range ints are stored and persisted exactly as given.
        /// </summary>
        [Serializable]
        public class SeriesInfo
        {
            private bool _IsLineSameColor = false;
            public bool IsLineSameColor
            {
                get { return _IsLineSameColor; }
                set { _IsLineSameColor = value; }
            }

            private int _LineUpColor;
            public int LineUpColor
            {
                get { return _LineUpColor; }
                set { _LineUpColor = value; }
            }

            private int _LineDownColor;
            public int LineDownColor
            {
                get { return _LineDownColor; }
                set { _LineDownColor = value; }
            }

            private int _LineWidth;
            public int LineWidth
            {
                get { return _LineWidth; }
                set { _LineWidth = value; }
            }

            private int _LineDashStyle;
            public int LineDashStyle
            {
                get { return _LineDashStyle; }
                set { _LineDashStyle = value; }
            }

            private int _LineRenderType;
            public int LineRenderType
            {
                get { return _LineRenderType; }
                set { _LineRenderType = value; }
            }

            private int _BarStickType;
            public int BarStickType
            {
                get { return _BarStickType; }
                set { _BarStickType = value; }
            }

            private int _LineDot;
            public int LineDot
            {
                get { return _LineDot; }
                set { _LineDot = value; }
            }

            private int _SeriesIndex;
            public int SeriesIndex
            {
                get { return _SeriesIndex; }
                set { _SeriesIndex = value; }
            }

            private string _SeriesName;
            public string SeriesName
            {
                get { return _SeriesName; }
                set { _SeriesName = value; }
            }

            /// <summary>
            /// Starts as null, unlike the outer lists, so code that walks it must allow for a null
            /// list.
            /// </summary>
            private List<CustomIndicatorFormatInfo> _ConditionFormats;
            public List<CustomIndicatorFormatInfo> ConditionFormats
            {
                get { return _ConditionFormats; }
                set { _ConditionFormats = value; }
            }

            private int _VolumeProfile_UpVolumeColor;
            public int VolumeProfile_UpVolumeColor
            {
                get { return _VolumeProfile_UpVolumeColor; }
                set { _VolumeProfile_UpVolumeColor = value; }
            }

            private int _VolumeProfile_DownVolumeColor;
            public int VolumeProfile_DownVolumeColor
            {
                get { return _VolumeProfile_DownVolumeColor; }
                set { _VolumeProfile_DownVolumeColor = value; }
            }

            private int _VolumeProfile_ValueAreaUpColor;
            public int VolumeProfile_ValueAreaUpColor
            {
                get { return _VolumeProfile_ValueAreaUpColor; }
                set { _VolumeProfile_ValueAreaUpColor = value; }
            }

            private int _VolumeProfile_ValueAreaDownColor;
            public int VolumeProfile_ValueAreaDownColor
            {
                get { return _VolumeProfile_ValueAreaDownColor; }
                set { _VolumeProfile_ValueAreaDownColor = value; }
            }

            private int _VolumeProfile_HistogramBoxColor;
            public int VolumeProfile_HistogramBoxColor
            {
                get { return _VolumeProfile_HistogramBoxColor; }
                set { _VolumeProfile_HistogramBoxColor = value; }
            }

            private int _VolumeProfile_WidthPercentageOfTheBox;
            public int VolumeProfile_WidthPercentageOfTheBox
            {
                get { return _VolumeProfile_WidthPercentageOfTheBox; }
                set { _VolumeProfile_WidthPercentageOfTheBox = value; }
            }

            private int _VolumeProfile_Placement;
            public int VolumeProfile_Placement
            {
                get { return _VolumeProfile_Placement; }
                set { _VolumeProfile_Placement = value; }
            }

            private bool _VolumeProfile_ShowVolumeProfileBars;
            public bool VolumeProfile_ShowVolumeProfileBars
            {
                get { return _VolumeProfile_ShowVolumeProfileBars; }
                set { _VolumeProfile_ShowVolumeProfileBars = value; }
            }

            private bool _VolumeProfile_VolumeProfileLine_Show;
            public bool VolumeProfile_VolumeProfileLine_Show
            {
                get { return _VolumeProfile_VolumeProfileLine_Show; }
                set { _VolumeProfile_VolumeProfileLine_Show = value; }
            }

            private int _VolumeProfile_VolumeProfileLine_Width;
            public int VolumeProfile_VolumeProfileLine_Width
            {
                get { return _VolumeProfile_VolumeProfileLine_Width; }
                set { _VolumeProfile_VolumeProfileLine_Width = value; }
            }

            private int _VolumeProfile_VolumeProfileLine_DashStyle;
            public int VolumeProfile_VolumeProfileLine_DashStyle
            {
                get { return _VolumeProfile_VolumeProfileLine_DashStyle; }
                set { _VolumeProfile_VolumeProfileLine_DashStyle = value; }
            }

            private int _VolumeProfile_VolumeProfileLine_Color;
            public int VolumeProfile_VolumeProfileLine_Color
            {
                get { return _VolumeProfile_VolumeProfileLine_Color; }
                set { _VolumeProfile_VolumeProfileLine_Color = value; }
            }
        }

        /// <summary>
        /// The three lists start empty rather than null, so a freshly constructed object can be
        /// filled and serialized without null checks.
        /// </summary>
        public List<ParamInfo> Params = new List<ParamInfo>();
        public List<SeriesInfo> SeriesInfos = new List<SeriesInfo>();
        /// <summary>
        /// Horizontal-line entries are kept as opaque strings; this class neither parses nor
        /// validates them.
        /// </summary>
        public List<string> HLineInfos = new List<string>();

        /// <summary>
        /// Returns null for a missing file and otherwise the fully deserialized object; any read or
        /// parse failure propagates to the caller because nothing here catches it.
        /// </summary>
        public static clsFormulaDefaultSettings DeSerialize(string filename)
        {
            // File.Exists also returns false for a null or invalid path or one the process cannot
            // access, so all of those end in a null result rather than an exception.
            if (!System.IO.File.Exists(filename))
            {
                return null;
            }
            clsFormulaDefaultSettings settings = null;
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(clsFormulaDefaultSettings));            
            // FileShare.None keeps other handles out while reading, and the open throws
            // IOException if another handle already holds the file in a conflicting mode.
            using (System.IO.Stream stream = new System.IO.FileStream(filename, System.IO.FileMode.Open,
                System.IO.FileAccess.Read, System.IO.FileShare.None, 4096, System.IO.FileOptions.None))
            using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
            {
                // Malformed or mismatched XML makes XmlSerializer throw InvalidOperationException,
                // which leaves settings unassigned and escapes the method.
                settings = (clsFormulaDefaultSettings)serializer.Deserialize(reader);
            }
            return settings;
        }

        /// <summary>
        /// Serializes to a string first and writes the file afterwards, so a failure during
        /// serialization never reaches the file.
        /// </summary>
        public static void Serialize(string filename, clsFormulaDefaultSettings settings)
        {
            string contents = "";
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(ms);
                // Uses the runtime type of settings; a null settings throws NullReferenceException
                // here, before anything is written.
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(settings.GetType());
                serializer.Serialize(streamWriter, settings);
                // StreamWriter buffers internally, so without this flush the MemoryStream could
                // hold only part of the XML when it is read back.
                streamWriter.Flush();
                ms.Flush();
                // Rewinds to the start; after writing, the position sits at the end and ReadToEnd
                // would return an empty string.
                ms.Position = 0;
                System.IO.StreamReader streamReader = new System.IO.StreamReader(ms);
                contents = streamReader.ReadToEnd();
            }
            // Reached only when serialization succeeded, so an exception above leaves the existing
            // file as it was.
            FileUtils.WriteAllTextAndBlockTillFinished(filename, contents);
        }
    }
}
