/*
 * Stores and reads drawing snapshots as XML files kept in one folder per symbol under the
 * workspace snapshot path. SaveSnapShot builds one element that holds the chart settings as
 * attributes and has two children: a JPEG thumbnail in BinHex, and the escaped drawings XML tagged
 * with its unique state identifier. LoadSnapShot walks the same element names back into a
 * TDSnapShot. GetSnapShots and GetSnapShotsIdentifiersOnly both list the symbol's folder through
 * GetSnapshotsFilesInDirectory. The first loads every file in full, while the second reads only
 * the identifier so callers can check for duplicates without decoding thumbnails.
 * GetObjectManagerWithMainAreaDrawingsOnly trims a chart's drawings to its main area before they
 * are identified or saved.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using RalreVel.TickerDrawing;
using ChartControl4;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing;

namespace TickerChartLive.Services.SnapShots
{
    public static class TDSnapShotUtils
    {
        /// <summary>
        /// Size used for the fallback thumbnail when a snapshot file holds no image bytes.
        /// </summary>
        public const int SNAPSHOT_IMAGE_WIDTH = 350;
        public const int SNAPSHOT_IMAGE_HEIGHT = 150;
        public static string GetSnapShotDirectoryPathForCompany(string symbol)
        {
            // The path is the workspace snapshot path plus the lower-cased symbol and a trailing
            // separator, so "XYZ" and "xyz" share one folder and file names can be appended
            // directly.
            return WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_TD_SNAP_SHOT) + symbol.ToLower() + ConversionUtils.ToString(Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Returns the full paths of files whose extension matches
        /// TDSnapShot.TD_SNAPSHOT_EXTENSION. A missing folder gives an empty list rather than an
        /// exception.
        /// </summary>
        public static List<string> GetSnapshotsFilesInDirectory(string snapshotsDirectoryPath)
        {
            List<string> files = new List<string>();
            if (Directory.Exists(snapshotsDirectoryPath))
            {
                string[] fileList = Directory.GetFiles(snapshotsDirectoryPath);
                for (int i = 0; i < fileList.Length; i++)
                {
                    string file = fileList[i];
                    // GetExtension includes the leading dot and the Equals call is case-sensitive,
                    // so only an exact match with the constant is accepted.
                    string extension = System.IO.Path.GetExtension(file);
                    if (!string.IsNullOrEmpty(extension) && extension.Equals(TDSnapShot.TD_SNAPSHOT_EXTENSION))
                    {
                        files.Add(file);
                    }
                }
            }

            return files;
        }

        /// <summary>
        /// Removes every object whose AreaID differs from the main area's from the manager that
        /// GetObjectManager returns, then returns that same manager. Nothing here makes a copy, so
        /// the removal acts on whatever instance the drawing manager hands out.
        /// </summary>
        public static ObjectManager GetObjectManagerWithMainAreaDrawingsOnly(TickerChartChartControl chart, string symbol)
        {
            var objectManager = chart.TickerChartControl_TechnicalDrawings.TechnicalDrawingManager.GetObjectManager(symbol);
            // ToList takes a copy of the list first, so removing items inside the loop does not
            // break the enumeration.
            foreach (var item in objectManager.Objects.ToList())
            {
                if (item.AreaID != chart.ChartWinControl1.Chart.MainArea.AreaID)
                {
                    objectManager.Objects.Remove(item);
                }
            }
            return objectManager;
        }

        /// <summary>
        /// Reads the file as a stream, matches element names and fills a new TDSnapShot; element
        /// order does not matter because each name is handled on its own. Any exception, such as a
        /// missing file, malformed XML or a bad value, is logged and null is returned, and
        /// GetSnapShots relies on that null to skip the file.
        /// </summary>
        public static TDSnapShot LoadSnapShot(string filename)
        {
            try
            {
                TDSnapShot snapShot = new TDSnapShot();
                using (StreamReader sr = new StreamReader(File.OpenRead(filename)))
                {
                    using (XmlReader xmlReader = XmlReader.Create(sr))
                    {
                        while (xmlReader.Read())
                        {
                            string strNode = xmlReader.Name;
                            if (!string.IsNullOrEmpty(strNode))
                            {
                                strNode = strNode.Trim();
                                if (strNode == TDSnapShot.XML_ROOT)
                                    continue;
                                // The NodeType check stops end tags, which carry the same name,
                                // from being handled a second time.
                                if (strNode.Equals(TDSnapShot.XML_ATTRIBUTES) && xmlReader.NodeType == XmlNodeType.Element)
                                {
                                    snapShot.Symbol = xmlReader.GetAttribute(TDSnapShot.XML_ATTRIBUTES_SYMBOL);
                                    snapShot.Period = xmlReader.GetAttribute(TDSnapShot.XML_ATTRIBUTES_PERIOD);
                                    // The custom period dates are parsed only when their attribute
                                    // is present, so otherwise they keep their defaults.
                                    // IntervalRepeat and CreationDate are always parsed.
                                    if (xmlReader.GetAttribute(TDSnapShot.XML_ATTRIBUTES_CUSTOMPERIODSTARTDATE) != null)
                                    {
                                        snapShot.CustomPeriodStartDate = ConversionUtils.ParseDateTime(xmlReader.GetAttribute(TDSnapShot.XML_ATTRIBUTES_CUSTOMPERIODSTARTDATE));
                                    }
                                    if (xmlReader.GetAttribute(TDSnapShot.XML_ATTRIBUTES_CUSTOMPERIODENDDATE) != null)
                                    {
                                        snapShot.CustomPeriodEndDate = ConversionUtils.ParseDateTime(xmlReader.GetAttribute(TDSnapShot.XML_ATTRIBUTES_CUSTOMPERIODENDDATE));
                                    }
                                    snapShot.Interval = xmlReader.GetAttribute(TDSnapShot.XML_ATTRIBUTES_INTERVAL);
                                    snapShot.IntervalRepeat = ConversionUtils.ToInt(xmlReader.GetAttribute(TDSnapShot.XML_ATTRIBUTES_INTERVALREPEAT));
                                    snapShot.CreationDate = ConversionUtils.ParseDateTime(xmlReader.GetAttribute(TDSnapShot.XML_ATTRIBUTES_CREATIONDATE));
                                }
                                else if (strNode.Equals(TDSnapShot.XML_THUMB) && xmlReader.NodeType == XmlNodeType.Element)
                                {
                                    // The thumbnail is read in 1024-byte chunks.
                                    // ReadElementContentAsBinHex returns 0 once the element
                                    // content is used up, which ends the loop.
                                    MemoryStream ms = new MemoryStream();
                                    byte[] b = new byte[1024];
                                    int iCount = xmlReader.ReadElementContentAsBinHex(b, 0, b.Length);
                                    if(iCount > 0)
                                    {
                                        ms.Write(b, 0, b.Length);
                                        while (iCount > 0)
                                        {
                                            iCount = xmlReader.ReadElementContentAsBinHex(b, 0, b.Length);
                                            ms.Write(b, 0, iCount);
                                        }
                                        snapShot.SnapShotThumb = ConversionUtils.ByteToBitmap(ms.ToArray());
                                    }
                                    else
                                    {
                                        // An empty thumbnail element gets the theme's null image
                                        // scaled to 350x150 instead.
                                        snapShot.SnapShotThumb = new Bitmap(ObtaRia.Main.CurrentTheme.Chart_MyDrawings_Null_Image, SNAPSHOT_IMAGE_WIDTH, SNAPSHOT_IMAGE_HEIGHT);
                                    }
                                    ms.Close();
                                }
                                else if (strNode.Equals(TDSnapShot.XML_UNIQUEIDENTIFIER) && xmlReader.NodeType == XmlNodeType.Element)
                                {
                                    snapShot.UniqueStateIdentifier = xmlReader.GetAttribute(TDSnapShot.XML_UNIQUEIDENTIFIER_ATTRIBUTE);
                                    // The content was escaped with XmlConvert.EncodeName when
                                    // saved, and DecodeName reverses that to recover the drawings
                                    // XML.
                                    string streamedXML = System.Xml.XmlConvert.DecodeName(xmlReader.ReadElementString());
                                    snapShot.ObjectManagerXml = streamedXML;
                                }
                            }
                        }
                    }
                }
                return snapShot;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Creates the folder and an empty file if needed, builds the whole document in memory, and
        /// writes it only if the text is non-empty and passes ValidatorUtils.IsValidXml. There is
        /// no try/catch here, so IO errors reach the caller.
        /// </summary>
        public static void SaveSnapShot(TDSnapShot snapShot)
        {
            FileInfo fileInfo = new FileInfo(snapShot.SnapShotFileName);
            fileInfo.Directory.Create();
            if (!fileInfo.Exists)
            {
                fileInfo.Create().Close();
            }

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.NewLineChars = Environment.NewLine;

            StringBuilder xmlToBeSaved = new StringBuilder();
            using (XmlWriter xmlWriter = XmlWriter.Create(xmlToBeSaved, settings))
            {
                xmlWriter.WriteStartDocument();
                // This attributes element is the document root, and the thumbnail and identifier
                // elements are nested inside it.
                xmlWriter.WriteStartElement(TDSnapShot.XML_ATTRIBUTES);
                // The creation date uses a different pattern from the custom period dates below.
                // LoadSnapShot reads both back through ConversionUtils.ParseDateTime.
                xmlWriter.WriteAttributeString(TDSnapShot.XML_ATTRIBUTES_CREATIONDATE, ConversionUtils.ToString(snapShot.CreationDate, "HH/mm/ss _ yyyy-MM-dd"));
                xmlWriter.WriteAttributeString(TDSnapShot.XML_ATTRIBUTES_SYMBOL, snapShot.Symbol);
                xmlWriter.WriteAttributeString(TDSnapShot.XML_ATTRIBUTES_INTERVAL, snapShot.Interval);
                xmlWriter.WriteAttributeString(TDSnapShot.XML_ATTRIBUTES_PERIOD, snapShot.Period);
                xmlWriter.WriteAttributeString(TDSnapShot.XML_ATTRIBUTES_CUSTOMPERIODSTARTDATE, ConversionUtils.ToString(snapShot.CustomPeriodStartDate, "yyyy-MM-dd'T'HH:mm:ss"));
                xmlWriter.WriteAttributeString(TDSnapShot.XML_ATTRIBUTES_CUSTOMPERIODENDDATE, ConversionUtils.ToString(snapShot.CustomPeriodEndDate, "yyyy-MM-dd'T'HH:mm:ss"));
                xmlWriter.WriteAttributeString(TDSnapShot.XML_ATTRIBUTES_INTERVALREPEAT, ConversionUtils.ToString(snapShot.IntervalRepeat));
                
                xmlWriter.WriteStartElement(TDSnapShot.XML_THUMB);
                byte[] bytes = ConversionUtils.JpegToBytes(snapShot.SnapShotThumb);
                // WriteBinHex writes two hex characters per byte, and LoadSnapShot reads them back
                // with ReadElementContentAsBinHex.
                xmlWriter.WriteBinHex(bytes, 0, bytes.Length);
                xmlWriter.WriteEndElement();
                
                xmlWriter.WriteStartElement(TDSnapShot.XML_UNIQUEIDENTIFIER);
                xmlWriter.WriteAttributeString(TDSnapShot.XML_UNIQUEIDENTIFIER_ATTRIBUTE, snapShot.UniqueStateIdentifier);
                // EncodeName turns characters that are not valid in XML names into _xHHHH_
                // sequences, and LoadSnapShot undoes this with DecodeName.
                xmlWriter.WriteString(System.Xml.XmlConvert.EncodeName(snapShot.ObjectManagerXml));
                xmlWriter.WriteEndElement();
                
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
                xmlWriter.Flush();
            }

            string xmlToBeSavedAsString = xmlToBeSaved.ToString();
            if (!string.IsNullOrEmpty(xmlToBeSavedAsString) && ValidatorUtils.IsValidXml(xmlToBeSavedAsString))
            {
                FileUtils.WriteAllTextAndBlockTillFinished(fileInfo.FullName, xmlToBeSavedAsString);
            }
        }

        /// <summary>
        /// Reads the whole file once to validate it, then reads it again and returns the identifier
        /// attribute of the first identifier element. It returns null if the XML is invalid or the
        /// element is absent. There is no try/catch here, unlike LoadSnapShot.
        /// </summary>
        public static string LoadSnapShotIdentifier(string filename)
        {
            if (!ValidatorUtils.IsValidXml(File.ReadAllText(filename)))
            {
                return null;
            }

            using (StreamReader sr = new StreamReader(File.OpenRead(filename)))
            {
                using (XmlReader xmlReader = XmlReader.Create(sr))
                {
                    while (xmlReader.Read())
                    {
                        string strNode = xmlReader.Name;
                        if (!string.IsNullOrEmpty(strNode))
                        {
                            strNode = strNode.Trim();
                            if (strNode.Equals(TDSnapShot.XML_UNIQUEIDENTIFIER) && xmlReader.NodeType == XmlNodeType.Element)
                            {
                                string identifier = xmlReader.GetAttribute(TDSnapShot.XML_UNIQUEIDENTIFIER_ATTRIBUTE);
                                return identifier;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Maps each identifier to itself and is used as a set. Files with an empty or null
        /// identifier, and repeated identifiers, are skipped.
        /// </summary>
        public static Dictionary<string, string> GetSnapShotsIdentifiersOnly(string symbol)
        {

            Dictionary<string, string> identifiers = new Dictionary<string, string>();

            List<string> snapshotsFiles = GetSnapshotsFilesInDirectory(GetSnapShotDirectoryPathForCompany(symbol));
            foreach (string file in snapshotsFiles)
            {
                string identifier = LoadSnapShotIdentifier(file);
                if (!string.IsNullOrEmpty(identifier) && !identifiers.ContainsKey(identifier))
                {
                    identifiers.Add(identifier, identifier);
                }
            }

            return identifiers;
        }

        public static List<TDSnapShot> GetSnapShots(string symbol)
        {
            List<TDSnapShot> snapShots = new List<TDSnapShot>();
            List<string> snapshotsFiles = GetSnapshotsFilesInDirectory(GetSnapShotDirectoryPathForCompany(symbol));
            foreach (string filepath in snapshotsFiles)
            {
                // Files that fail to load come back as null and are left out of the list.
                TDSnapShot snapshot = LoadSnapShot(filepath);
                if (snapshot != null)
                {
                    snapShots.Add(snapshot);
                }
            }
            
            // The list is ordered by TDSnapShot's own default comparison.
            snapShots.Sort();
            return snapShots;
        }

        /// <summary>
        /// Deletes the file named by the snapshot; if the file is already gone, nothing happens.
        /// </summary>
        public static void RemoveSnapShot(TDSnapShot snapShot)
        {
            string snapShotFileName = snapShot.SnapShotFileName;
            if (File.Exists(snapShotFileName))
            {
                File.Delete(snapShotFileName);
            }
        }
    }
}
