/*
 * Keeps the per-symbol notes for the application in one dictionary that is loaded from and saved
 * to an XML file in the current workspace, and draws notes inside cells. Init must run first: it
 * creates the dictionary, resolves the file path, and loads whatever file exists. Each change
 * through AddNote or DeleteNote updates the dictionary, tells every docked screen through
 * NotesUpdated, and then rewrites the whole file. GetNote, IsCompanyHaveNote and GetAllNotes only
 * read the dictionary. DrawNoteString and DrawNote paint a note's text or a small note icon and
 * put the graphics smoothing mode back afterwards.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Xml;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Screens;

using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Screens.TickerChartMDI;

using static ObtaRia.Main;

namespace TickerChartLive.Services.Notes
{
    public class NotesService
    {
        /// <summary>
        /// Keyed by symbol with the default string comparer, so lookups are case-sensitive and each
        /// symbol holds at most one note.
        /// </summary>
        Dictionary<string, cls_NoteInfo> _notesDictionary;
        /// <summary>
        /// The notes file path for the active workspace, set by Init.
        /// </summary>
        string _notesPath;


        #region Singelton
        private static NotesService _instance;
        /// <summary>
        /// Creates the single instance on first access; the instance has no notes until Init is
        /// called on it.
        /// </summary>
        public static NotesService Manager
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NotesService();
                }
                return _instance;
            }
        }
        private NotesService()
        {

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Must be called before any other member, since until then the dictionary is null and
        /// every lookup throws.
        /// </summary>
        public void Init()
        {
            _notesDictionary = new Dictionary<string, cls_NoteInfo>();
            _notesPath = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_NOTES_DEFAULT);
            FileInfo fi = new FileInfo(_notesPath);

            // The directory is created up front so the later save can write the file even on a
            // fresh workspace.
            if (!fi.Directory.Exists)
            {
                Directory.CreateDirectory(fi.Directory.FullName);
            }

            ReadAvailableNotesFromFile();
        }

        private void ReadAvailableNotesFromFile()
        {
            try
            {
                // Clearing first means a reload replaces the notes rather than merging into them.
                _notesDictionary.Clear();
                if (File.Exists(_notesPath))
                {

                    string RealXMLValue = File.ReadAllText(_notesPath);
                    // Anything before the root element, such as the XML declaration the writer
                    // emits, is dropped before parsing.
                    string FinalXMLValue = RealXMLValue.Substring(RealXMLValue.IndexOf("<Notes>"));
                    cls_NoteInfo currentNotesInfo = null;
                    using (XmlTextReader reader = new XmlTextReader(new StringReader(FinalXMLValue)))
                    {
                        while (reader.Read())
                        {
                            // Elements are matched by name alone, so the NoteInfo wrapper is
                            // skipped and each Symbol starts a new note that the following Text,
                            // colour and size elements fill in, in the order the writer emits
                            // them.
                            if (reader.IsStartElement())
                            {
                                switch (reader.Name)
                                {
                                    case "Symbol":
                                        string symbol = reader.ReadString();
                                        currentNotesInfo = new cls_NoteInfo(symbol);
                                        _notesDictionary.Add(symbol, currentNotesInfo);
                                        break;

                                    case "Text":
                                        string text = reader.ReadString();
                                        currentNotesInfo.NoteText = text;
                                        break;

                                    case "ForeColor":
                                        string foreColor = reader.ReadString();
                                        // Colours are stored as ARGB integers and rebuilt with
                                        // Color.FromArgb, matching ToArgb in the writer.
                                        currentNotesInfo.ForeColor = Color.FromArgb(ConversionUtils.ToInt(foreColor));
                                        break;

                                    case "BackColor":
                                        string backColor = reader.ReadString();
                                        currentNotesInfo.BackColor = Color.FromArgb(ConversionUtils.ToInt(backColor));
                                        break;

                                    case "TextSize":
                                        string textSize = reader.ReadString();
                                        currentNotesInfo.TextSize = ConversionUtils.ToInt(textSize);
                                        break;
                                    // Unknown elements, including Notes and NoteInfo, are ignored.
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Serialises every note into one Notes document and replaces the file; errors are logged
        /// and not rethrown.
        /// </summary>
        private void WriteAvailableNotesToFile()
        {
            try
            {
                #region Create folder if not Exists
                FileInfo fileInfoNote = new FileInfo(_notesPath);
                if (!Directory.Exists(fileInfoNote.DirectoryName))
                {
                    Directory.CreateDirectory(fileInfoNote.DirectoryName);
                }
                #endregion

                // The XML is built in memory first, so the file is touched only once the whole
                // document exists.
                StringBuilder sBuilder = new StringBuilder();
                using (XmlWriter writer = XmlWriter.Create(sBuilder))
                {
                    writer.WriteStartDocument();

                    writer.WriteStartElement("Notes");

                    foreach (var item in _notesDictionary.Values)
                    {
                        writer.WriteStartElement("NoteInfo");

                        writer.WriteElementString("Symbol", item.Symbol);

                        writer.WriteElementString("Text", item.NoteText);

                        writer.WriteElementString("ForeColor", ConversionUtils.ToString(item.ForeColor.ToArgb()));

                        writer.WriteElementString("BackColor", ConversionUtils.ToString(item.BackColor.ToArgb()));

                        writer.WriteElementString("TextSize", ConversionUtils.ToString(item.TextSize));

                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.Flush();
                }
                string XMLText = sBuilder.ToString();
                // An empty or invalid document is not written, and the previous file is left as it
                // was.
                if (!String.IsNullOrEmpty(XMLText) && ValidatorUtils.IsValidXml(XMLText))
                {
                    FileUtils.WriteAllTextAndBlockTillFinished(_notesPath, XMLText);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// A note for an existing symbol replaces the old one; only in that case are market watch
        /// screens asked to refresh that symbol through UpdateNote. Both paths then notify all
        /// screens and save.
        /// </summary>
        public void AddNote(cls_NoteInfo noteInfo)
        {
            if (_notesDictionary.ContainsKey(noteInfo.Symbol))
            {
                _notesDictionary[noteInfo.Symbol] = noteInfo;
                ApplyNoteToAllMarketWatches(noteInfo.Symbol);
            }
            else
            {
                _notesDictionary.Add(noteInfo.Symbol, noteInfo);
            }
            NotifiyScreens(noteInfo.Symbol);
            WriteAvailableNotesToFile();
        }

        /// <summary>
        /// Every content of the main dock panel is cast to IScreen and told which symbol's note
        /// changed.
        /// </summary>
        private void NotifiyScreens(string symbol)
        {
            foreach (TCDockContent screen in MDI.Instance.dockPanel.Contents)
            {
                ((IScreen)screen).NotesUpdated(symbol);
            }
        }

        /// <summary>
        /// An unknown symbol returns at once, with no notification and no file write.
        /// </summary>
        public void DeleteNote(string symbole)
        {
            if (!_notesDictionary.ContainsKey(symbole))
            {
                return;
            }
            _notesDictionary.Remove(symbole);
            NotifiyScreens(symbole);
            WriteAvailableNotesToFile();
        }

        /// <summary>
        /// Hands out what the stored note's Clone returns rather than the stored reference, and
        /// returns null when the symbol has no note.
        /// </summary>
        public cls_NoteInfo GetNote(string symbole)
        {
            if (_notesDictionary.ContainsKey(symbole))
            {
                return (cls_NoteInfo)_notesDictionary[symbole].Clone();
            }
            return null;
        }

        public bool IsCompanyHaveNote(string symbole)
        {
            return _notesDictionary.ContainsKey(symbole);
        }

        /// <summary>
        /// Calls UpdateNote for the symbol on each open market watch screen and skips every other
        /// screen type.
        /// </summary>
        private void ApplyNoteToAllMarketWatches(string symbol)
        {
            try
            {
                foreach (var screen in MDI.Instance.dockPanel.Contents)
                {
                    var screenTemp = (DockContent)screen;
                    if (screenTemp is MarketWatchScreen)
                    {
                        MarketWatchScreen mw = (MarketWatchScreen)screenTemp;
                        mw.UpdateNote(symbol);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Returns a new list of the symbols that have notes, taken at call time, so later changes
        /// to the notes do not alter it.
        /// </summary>
        public List<string> GetAllNotes()
        {
            try
            {
                List<string> tempLst = new List<string>(_notesDictionary.Keys);
                return tempLst;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Fills the whole container with the note's back colour, then draws its text in the sample
        /// rectangle on one line.
        /// </summary>
        public void DrawNoteString(Graphics graphics, bool RightToLeft, cls_NoteInfo noteInfo, Rectangle sampleRect, Rectangle containerRect)
        {
            SmoothingMode preSmoothingMode = graphics.SmoothingMode;
            Font fnt = null;
            try
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // The font uses the theme's normal font name at the note's own TextSize, and it is
                // disposed in the finally block.
                fnt = new Font(CurrentTheme.NormalFont.NonResizableFont.Name, noteInfo.TextSize);
                // For right-to-left layout the text rectangle is first passed through
                // DrawingUtils.rtl with the container, and the string format also gets the
                // right-to-left flag.
                if (RightToLeft)
                {
                    sampleRect = DrawingUtils.rtl(true, sampleRect, containerRect);
                }
                StringFormat format = StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.TickerChartCalc,
                                                                       StringAlignment.Near,
                                                                       StringAlignment.Center,
                                                                       RightToLeft ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);

                using (SolidBrush backColorBrush = new SolidBrush(noteInfo.BackColor))
                {
                    graphics.FillRectangle(backColorBrush, containerRect);
                }

                using (SolidBrush foreColorBrush = new SolidBrush(noteInfo.ForeColor))
                {
                    graphics.DrawString(noteInfo.NoteText, fnt, foreColorBrush, sampleRect, format);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // The caller's smoothing mode is restored even when drawing throws.
                graphics.SmoothingMode = preSmoothingMode;
                if (fnt != null)
                {
                    fnt.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws a 14 by 14 note icon, a translucent circle with four short lines across it, near
        /// the left edge of the note rectangle.
        /// </summary>
        public void DrawNote(Graphics graphics, bool RightToLift, Color foreColor, Color backColor, Rectangle noteRect, Rectangle containerRect)
        {
            SmoothingMode preSmoothingMode = graphics.SmoothingMode;
            try
            {

                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                Size noteRectSize = new Size(14, 14);

                if (RightToLift)
                {
                    noteRect = DrawingUtils.rtl(true, noteRect, containerRect);
                }

                // Half the icon width, so the circle's left edge sits on noteRect.X.
                int width = 7;
                int centerX = noteRect.Location.X + width;
                // Centres the icon vertically in the container and lifts it 2 pixels; e.g.
                // noteRect at (100, 0) in a 20-pixel-high container gives centerX 107 and centerY
                // 0 + (20 - 14) / 2 - 2 = 1.
                int centerY = noteRect.Location.Y + ((containerRect.Height - noteRectSize.Height) / 2) - 2;

                Point point1 = new Point(centerX - 3, centerY - 3);
                Point point2 = new Point(centerX + 3, centerY - 3);

                Point point3 = new Point(centerX - 3, centerY - 1);
                Point point4 = new Point(centerX + 3, centerY - 1);

                Point point5 = new Point(centerX - 3, centerY + 1);
                Point point6 = new Point(centerX + 3, centerY + 1);

                Point point7 = new Point(centerX, centerY + 3);
                Point point8 = new Point(centerX + 3, centerY + 3);


                // An alpha of 100 out of 255 keeps the circle see-through, so the cell behind it
                // still shows.
                using (SolidBrush solidBrushBack = new SolidBrush(Color.FromArgb(100, backColor)))
                {
                    // The ellipse box starts 7 pixels left of and above the centre; in the example
                    // it sits at (100, -6) with size 14 by 14.
                    graphics.FillEllipse(solidBrushBack, centerX - width, centerY - width, noteRectSize.Width, noteRectSize.Height);
                }
                using (Pen penFore = new Pen(foreColor))
                {
                    graphics.DrawLine(penFore, point1, point2);
                    graphics.DrawLine(penFore, point3, point4);
                    graphics.DrawLine(penFore, point5, point6);
                    graphics.DrawLine(penFore, point7, point8);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // The caller's smoothing mode is restored whether or not drawing succeeded.
                graphics.SmoothingMode = preSmoothingMode;
            }
        }
        #endregion
    }


}
