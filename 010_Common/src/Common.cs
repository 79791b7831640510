using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq.Expressions;
using System.Management;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Net.NetworkInformation;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using Svg;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Common
{
	public class MediaLibrary
	{
		private static string PATH_TO_VIDEOS = "TUTORIAL_VIDEOS_PATH";
		
		private Dictionary<VideoTutorialID, string> mDicMedia;
		
		// instance for singletone
		private static MediaLibrary m_instance;
		
		public static MediaLibrary GetInstance
		{
			// Singletone instance
			get
			{
				if (m_instance == null)
				{
					m_instance = new MediaLibrary();
				}
				return m_instance;
			}
		}
		
		// default hidden consturctor because of singleton, 
		private MediaLibrary()
		{
			
			mDicMedia = new Dictionary<VideoTutorialID, string>();
			// Each id may be added only once. A duplicate makes Add throw, the catch logs it, and
			// no later entries are added.
			initDictionary();
			
		}
		
		// init dictionary with tutorial videos media
		private void initDictionary()
		{
			try
			{
				mDicMedia.Add(VideoTutorialID.themes, "Application/Themes.mp4");
				mDicMedia.Add(VideoTutorialID.change_font_size_type, "Application/Change_Font_Size_Type.mp4");
				mDicMedia.Add(VideoTutorialID.grid_colors, "Application/Grid_Colors.mp4");
				mDicMedia.Add(VideoTutorialID.colors_tabs, "Application/Hide_and_Show_Tabs_Colors.mp4");
				mDicMedia.Add(VideoTutorialID.autohide_toolbar, "Application/Setting_the_Auto_Hide_Toolbar.mp4");
				mDicMedia.Add(VideoTutorialID.watchlist, "Equity_explorer/Equity_explorer_Watchlist.mp4");
				mDicMedia.Add(VideoTutorialID.close_watchlist, "Equity_explorer/Equity_explorer_Close_Watchlist.mp4");
				mDicMedia.Add(VideoTutorialID.company_summary_toolbar, "Equity_explorer/Equity_explorer_Company_Summary_Toolbar.mp4");
				mDicMedia.Add(VideoTutorialID.market_preopen, "Market_Watch/Market_Watch_-_Market_Preopen,_Close,_Open.mp4");
				mDicMedia.Add(VideoTutorialID.myscreen, "Market_Watch/Market_Watch_-_Myscreen.mp4");
				mDicMedia.Add(VideoTutorialID.index_analysis, "Market_Watch/Market_Watch_-_Index_Analysis.mp4");
				mDicMedia.Add(VideoTutorialID.historical_liquidity, "Market_Watch/Market_Watch_-_Historical_Liquidity.mp4");
				mDicMedia.Add(VideoTutorialID.historical_trades, "Market_Watch/Market_Watch_-_Historical_Trades.mp4");
				mDicMedia.Add(VideoTutorialID.add_alert, "Alerts/Alerts_-_Add_Alert.mp4");
				mDicMedia.Add(VideoTutorialID.chart_default_period_interval, "Chart_Center/Chart_Center_-_Change_Default_Period_Interval.mp4");
				mDicMedia.Add(VideoTutorialID.control_num_digits, "Chart_Center/Chart_Center_-_Control_Number_of_Digits.mp4");
				mDicMedia.Add(VideoTutorialID.custom_interval, "Chart_Center/Chart_Center_-_Custom_Period_Interval.mp4");
				mDicMedia.Add(VideoTutorialID.candlestick_types, "Chart_Center/Chart_Center_-_Candlestick_Types.mp4");
				mDicMedia.Add(VideoTutorialID.chart_center_page, "Chart_Center/Chart_Center_-_Chart_Center_Page.mp4");
				mDicMedia.Add(VideoTutorialID.mydrawings, "Chart_Center/Chart_Center_-_Chart_Drawings.mp4");
				mDicMedia.Add(VideoTutorialID.object_map, "Chart_Center/Chart_Center_-_Object_Map.mp4");
				mDicMedia.Add(VideoTutorialID.chart_comparison, "Chart_Center/Chart_Center_-_Chart_Comparison.mp4");
				mDicMedia.Add(VideoTutorialID.add_signature, "Chart_Center/Chart_Center_-_Add_Signature.mp4");
				mDicMedia.Add(VideoTutorialID.market_scope_filter, "Market_Scanner/Market_Scanner_-_Market_Scope_Filter.mp4");
				mDicMedia.Add(VideoTutorialID.technical_signals_filter, "Market_Scanner/Market_Scanner_-_Technical_Signals_Filter.mp4");
				mDicMedia.Add(VideoTutorialID.conditional_formatting, "Market_Scanner/Market_Scanner_-_Conditional_Formatting.mp4");
				mDicMedia.Add(VideoTutorialID.mw_notes, "Market_Scanner/Market_Scanner_-_Notes.mp4");
				mDicMedia.Add(VideoTutorialID.secure_workspace, "Market_Scanner/Market_Scanner_-_Secure_Workspace.mp4");
				mDicMedia.Add(VideoTutorialID.technical_strategy, "Market_Scanner/Market_Scanner_-_Technical_Strategy.mp4");
				mDicMedia.Add(VideoTutorialID.chart_element_enhancement, "Market_Scanner/Market_Scanner_-_Chart_Element_Enhancement.mp4");
				mDicMedia.Add(VideoTutorialID.auto_scroll, "Market_Scanner/Market_Scanner_-_Auto_Scroll.mp4");
				mDicMedia.Add(VideoTutorialID.workspace, "Market_Scanner/Market_Scanner_-_Workspace.mp4");
				mDicMedia.Add(VideoTutorialID.smart_columns, "Market_Scanner/Market_Scanner_-_Smart_Columns.mp4");
				mDicMedia.Add(VideoTutorialID.mobile_filter, "Market_Scanner/Market_Scanner_-_Mobile_Filter.mp4");
				mDicMedia.Add(VideoTutorialID.major_stakeholders, "Market_Scanner/Market_Scanner_-_Major_Stakeholders.mp4");
				mDicMedia.Add(VideoTutorialID.candlestick_scanner, "Market_Scanner/Market_Scanner_-_Advanced_Filter:_Candlestick_Scanner.mp4");
				mDicMedia.Add(VideoTutorialID.harmonics_scanner, "Market_Scanner/Market_Scanner_-_Advanced_Filter:_Harmonics_Scanner.mp4");
				mDicMedia.Add(VideoTutorialID.xabcd_drawer, "Market_Scanner/Market_Scanner_-_Advanced_Filter:_XABCD_Drawer.mp4");
				mDicMedia.Add(VideoTutorialID.abcd_drawer, "Market_Scanner/Market_Scanner_-_Advanced_Filter:_ABCD_Drawer.mp4");
				mDicMedia.Add(VideoTutorialID.international_markets, "Market_Scanner/Market_Scanner_-_Market/International_Markets.mp4");
				mDicMedia.Add(VideoTutorialID.nordevio, "Market_Scanner/Market_Scanner_-_Market/Nordevio.mp4");
				mDicMedia.Add(VideoTutorialID.strategies_performance, "Market_Scanner/Market_Scanner_-_Strategies_Performance.mp4");
				mDicMedia.Add(VideoTutorialID.companies_performance, "Market_Scanner/Market_Scanner_-_Performance_Per_Company.mp4");
				mDicMedia.Add(VideoTutorialID.big_chart, "Market_Scanner/Market_Scanner_-_Big_Chart.mp4");
				mDicMedia.Add(VideoTutorialID.strategy_historical_data, "Market_Scanner/Market_Scanner_-_Strategy_Historical_Data.mp4");
				mDicMedia.Add(VideoTutorialID.strategy_watch, "Market_Scanner/Market_Scanner_-_Strategy_Watch.mp4");
				mDicMedia.Add(VideoTutorialID.write_trading_strategy, "Market_Scanner/Market_Scanner_-_Write_Trading_Strategy.mp4");
				mDicMedia.Add(VideoTutorialID.manage_alert, "Market_Scanner/Market_Scanner_-_Manage_Alert.mp4");
				mDicMedia.Add(VideoTutorialID.monitor_alert, "Market_Scanner/Market_Scanner_-_Monitor_Alert.mp4");
				mDicMedia.Add(VideoTutorialID.filter_alert, "Market_Scanner/Market_Scanner_-_Filter_Alert.mp4");
				mDicMedia.Add(VideoTutorialID.chart_alert, "Market_Scanner/Market_Scanner_-_Chart_Alert.mp4");
				mDicMedia.Add(VideoTutorialID.line_alert, "Market_Scanner/Market_Scanner_-_Line_Alert.mp4");
			}
			catch (Exception ex)
			{
				ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Method that start tutorial video for specified id
		/// </summary>
		/// <param name="videoTutorialID"> Enum value of video tutorial id </param>
		/// <param name="needLogging"> flag to log</param>
		public void StartTutorialVideo(VideoTutorialID videoTutorialID, bool needLogging = true)
		{			
			try
			{
				// for don't log method from outside to record a map
				if (needLogging)
				{
					// Log the button's Title
					LogClickedButton(videoTutorialID);
				}
				
				// No need to continue if the video ID does not appear in the dictionary
				if (!mDicMedia.ContainsKey(videoTutorialID))
				{
					return;
				}
				
				// The path is passed to Process.Start, which opens the file with the program
				// Windows associates with its type. The relative media path is appended to the
				// base path with no separator, so the base must end with one.
				System.Diagnostics.Process.Start(PATH_TO_VIDEOS + mDicMedia[videoTutorialID]);
			}
			catch (Exception ex)
			{
				ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Log the clicked button using the description attribute of videoTutorialID
		/// </summary>
		private void LogClickedButton(VideoTutorialID videoTutorialID)
		{
			try
			{
				// This looks up the Description attribute on the enum member. If the member has
				// none, indexing [0] throws. The exception is caught and logged here, so the video
				// still starts.
				var desc = ((System.ComponentModel.DescriptionAttribute)
				            (typeof(VideoTutorialID).GetMember(videoTutorialID.ToString())[0])
				            .GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)[0]).Description;
				
				ServerLogger.ServerLogger.Instance.LogAction(ServerLogger.ServerLogMessageType.button_help, desc, "");
			}
			catch (Exception ex)
			{
				ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}
	}
	public static class SvgUtil
	{
		public static SvgDocument CreateDocument(string filename)
		{
			var fs = File.OpenRead(filename);
            var doc = CreateDocument(fs);
            fs.Close();
            return doc;
		}

		public static SvgDocument CreateDocument(Stream stream)
		{
			return SvgDocument.Open<SvgDocument>(stream);
		}

		public static SvgDocument CreateDocument(byte[] data)
		{
			var me = new MemoryStream(data);
            var doc = CreateDocument(me);
            me.Close();
            return doc;
		}

		public static Bitmap CreateBitmap(string filename, Size size, System.Drawing.Color borderColor, System.Drawing.Color backColor)
		{
			Stream stream = File.OpenRead(filename);
			var bmp = CreateBitmap(stream, size, borderColor, backColor);
            stream.Close();
            return bmp;
		}

		public static Bitmap CreateBitmap(Stream stream, Size size, System.Drawing.Color borderColor, System.Drawing.Color backColor)
		{
			var svgDocument = SvgDocument.Open<SvgDocument>(stream);

			var bitmap = new Bitmap(size.Width, size.Height);
			var graphics = SvgRenderer.FromImage(bitmap);
			
			SetColor(svgDocument, borderColor, backColor);
			
			// The document is resized to the requested bitmap size before drawing, so the drawing
			// scales to fill the whole bitmap.
			svgDocument.Width = bitmap.Width;
			svgDocument.Height = bitmap.Height;
			svgDocument.Draw(graphics);
			
			graphics.Dispose();
			return bitmap;
		}

		public static Bitmap CreateBitmap(byte[] data, Size size, System.Drawing.Color borderColor, System.Drawing.Color backColor)
		{
			Stream stream = new MemoryStream(data);
			var bmp = CreateBitmap(stream, size, borderColor, backColor);
            stream.Close();
            return bmp;
		}

		public static Bitmap CreateBitmapFromDocument(SvgDocument document, System.Drawing.Color borderColor, System.Drawing.Color backColor, float percent = 1.0f)
		{
			// The bitmap takes the document's own size. Fractional widths and heights are
			// truncated, so 31.7 becomes 31.
			var bitmap = new Bitmap((int)(document.Width), (int)(document.Height));
			var graphics = SvgRenderer.FromImage(bitmap);
			SetColor(document, borderColor, backColor);
			document.Draw(graphics);
			graphics.Dispose();
			return bitmap;
		}

		public static void SetColor(SvgDocument document, System.Drawing.Color borderColor, System.Drawing.Color backColor)
		{
			var index = 0;
			// No limit: every element at any depth is recoloured.
			foreach (var element in document.Children)
				CheckElement(element, borderColor, backColor, int.MaxValue, ref index);
		}

		public static void SetColor(SvgDocument document, System.Drawing.Color borderColor, System.Drawing.Color backColor, float percent)
		{
			var index = 0;
			// The limit counts every element the walk visits, nested ones included, not only
			// top-level children. With 10 top-level children and percent 0.5 the limit is 5, so
			// the walk stops after the fifth element it visits, at any depth. The cast truncates,
			// so percent 0.05 on 10 children gives 0 and no element is changed.
			var count = (int)(document.Children.Count * percent);
			foreach (var element in document.Children)
			{
				CheckElement(element, borderColor, backColor, count, ref index);
				if (index == count) return;
			}
		}
		
		private static void CheckElement(SvgElement element, System.Drawing.Color color, System.Drawing.Color brush, int count, ref int index)
		{
			// The index is shared across the whole depth-first walk through the ref parameter.
			// Once it reaches the limit, every remaining call returns at once, including calls for
			// deeper children.
			if (index == count) return;
			index += 1;
			if (element is SvgVisualElement)
			{
				// An empty or transparent back colour hides the fill instead of painting it. Any
				// other colour keeps its own alpha: A = 128 gives a fill opacity of 128 / 255 ≈
				// 0.50.
				if (brush.Equals(System.Drawing.Color.Empty) || brush.Equals(System.Drawing.Color.Transparent))
				{
					(element as SvgVisualElement).FillOpacity = 0;
				}
				else
				{
					(element as SvgVisualElement).Fill = new SvgColourServer(brush);
					(element as SvgVisualElement).FillOpacity = (float)brush.A / 255;
				}
				// The stroke is always set, but its width drops to 0 when the border colour is
				// empty or transparent, which hides the outline. Stroke opacity stays at 1 either
				// way.
				var width = 2;
				if (color.IsEmpty || color.Equals(System.Drawing.Color.Transparent))
				{
					width = 0;
				}
				(element as SvgVisualElement).StrokeWidth = width;
				(element as SvgVisualElement).StrokeOpacity = 1;
				(element as SvgVisualElement).Stroke = new SvgColourServer(color);
			}
			// Children are recoloured after their parent, in document order, and each one counts
			// toward the same limit.
			if (element.HasChildren())
			{
				foreach (var item in element.Children)
				{
					CheckElement(item, color, brush, count, ref index);
				}
			}
		}
	}
	public static class WorkSpaceUtils
	{
		//Get the active working space name and save it with prob in the Common
		private static string m_CurrentWorkingSpaceName;

		public static string CurrentWorkingSpaceName {
			get {
				return m_CurrentWorkingSpaceName;
			}
			set {
				m_CurrentWorkingSpaceName = value;
			}
		}
		
		/// <summary>
		/// Return the path of the relative path inside the current workspace folder
		/// </summary>
		public static string GetPathAccordingToWorkSpace (string relativePath)
		{
			// The relative path is appended right after the workspace name with no separator. It
			// must start with one: root "W", workspace "ws1" and relative "\a.xml" give
			// "W\ws1\a.xml".
			return FilesPaths.PATH_ROOT_WORKSPACES_FOLDER + string.Format ("{0}{1}{2}", Path.DirectorySeparatorChar, CurrentWorkingSpaceName, relativePath);
		}
		
		public static string GetCurrentWorkSpaceFolderPath ()
		{
			return FilesPaths.PATH_ROOT_WORKSPACES_FOLDER + string.Format ("{0}{1}", Path.DirectorySeparatorChar, CurrentWorkingSpaceName);
		}

		public static string GetPathWorkSpaces()
		{
			return FilesPaths.PATH_ROOT_WORKSPACES_FOLDER;
		} 
		
		public static string GetPathWorkSpacesBackup()
		{
			return FilesPaths.PATH_WORKSPACES_BACKUPS_FOLDER;
		} 
		
		
		public static string GetApplicationPropertiesPath()
		{
			return GetPathWorkSpaces() + FilesPaths.PATH_WORKSPACE_APPLICATION_PROPERTIES;
		}
		
		public static string GetOriginalTarPath {
			//Get the original tar workspace for compare
			get {
				var filePath = GetCurrentWorkSpaceFolderPath() + FilesPaths.PATH_WORKSPACE_INFO;
				// Returns null when the info file does not exist yet, which is the case for the
				// first workspace. Callers must treat null as "no original recorded".
				if(!File.Exists(filePath)) return null; //Just for the first workspace (Not yet recorded in the original Tar)
				return File.ReadAllText(filePath).Trim();
			}
			//Set the string of the original workspace tar hash
			set 
			{
				FileUtils.WriteAllTextAndBlockTillFinished(GetCurrentWorkSpaceFolderPath() + FilesPaths.PATH_WORKSPACE_INFO, value);
			}
		}
		
		public static string GetWorkspaceTarHash(string tarFilePath)
		{
			// The whole tar file is read into memory before it is hashed.
			return CryptographyUtils.ComputeMD5(File.ReadAllBytes(tarFilePath));
		}
		
		public static void BackupWorkspace(string tarFilePath)
		{
			var tarHash = GetWorkspaceTarHash(tarFilePath);
			
			// Workspace folders are named by the MD5 hash of their tar file. The backup copies the
			// folder whose name matches that hash.
			var originalFolder = GetPathWorkSpaces() + Path.DirectorySeparatorChar + tarHash;
			// Backups go to a folder named after the tar hash, then "@", then the current time.
			// The time uses hyphens between hours, minutes and seconds so the name is a valid
			// Windows folder name. Each backup in a different second therefore gets its own
			// folder.
			var newFolder = GetPathWorkSpacesBackup() + Path.DirectorySeparatorChar + tarHash + "@" + ConversionUtils.ToString(System.DateTime.Now, "yyyy-MM-dd'T'HH-mm-ss"); //':' isn't allowed in windows
			
			// If no folder matches the hash, nothing is copied and no backup folder is created.
			if(Directory.Exists(originalFolder))
			{
				// copy the directory and the file with the same structure
				Directory.CreateDirectory(newFolder);
				foreach (string dirPath in Directory.GetDirectories(originalFolder, "*", SearchOption.AllDirectories))
					Directory.CreateDirectory(dirPath.Replace(originalFolder, newFolder));
				
				// Files are copied with overwrite on, so a backup made twice in the same second
				// replaces the earlier copy.
				foreach (string newPath in Directory.GetFiles(originalFolder, "*", SearchOption.AllDirectories))
					File.Copy(newPath, newPath.Replace(originalFolder, newFolder), true);
			}
		}
		
		public static void CopyFilesFromTmpFolderToDestinationFolder(string fromFolder, string toFoloder)
		{
			
			var tmpFilesPaths = FileUtils.GetAllFiles(fromFolder);
			
			foreach (var tmpFilePath in tmpFilesPaths)
			{
				// exlude the untracked files
				if (!tmpFilePath.Contains(FilesPaths.PATH_WORKSPACE_INFO))
				{
					var sourceFilePath = tmpFilePath;
					// Replace changes every occurrence of the source folder text in the path, not
					// only the leading one.
					var destFilePath = tmpFilePath.Replace(fromFolder, toFoloder);
					
					var fileInfo = new FileInfo(destFilePath);
					
					if (!Directory.Exists(fileInfo.Directory.FullName))
						Directory.CreateDirectory(fileInfo.Directory.FullName);
					
					// Copies without overwrite, so this throws if the destination file already
					// exists.
					File.Copy(sourceFilePath, destFilePath);
				}
			}
		}
	}
	public class AppConfiguration
	{
		private Dictionary<string, string> dic;
		
		public GlobalLinks Links; 
		
		
		// Singletone
		private static AppConfiguration m_instance;
		
		public static AppConfiguration GetInstance {
			// Singletone instance
			get {
				if (m_instance == null) {
					m_instance = new AppConfiguration();
				}
				return m_instance;
			}
		}
		
		
		private AppConfiguration()
		{
			dic = new Dictionary<string, string>();
			// Links gets the same dictionary instance, so values it reads or changes are the ones
			// loaded here and written back by WriteToFile. The dictionary must exist before Links,
			// and both must exist before the file is read.
			Links = new GlobalLinks(dic);
			ReadFromFile();
		}
		
		/// <summary>
		/// Read from the xml file by looping through all item's nodes and storing them in the dictionary where Element's name will be as the key, and element value should be as the item's value;
		/// </summary>
		private void ReadFromFile()
		{
			try
			{
				
				// A missing or blank file leaves the dictionary empty, and every getter then falls
				// back to its default.
				if(!File.Exists(FilesPaths.PATH_APP_CONFIGURATIONS)) return;
				
				var xmlText = File.ReadAllText(FilesPaths.PATH_APP_CONFIGURATIONS);
				
				if(string.IsNullOrEmpty(xmlText.Trim())) return;
				
				using (var reader = new XmlTextReader(new StringReader(xmlText)))
				{
					while (reader.Read())
					{

	                    // Every start element except the root becomes a key, with its text as the
	                    // value. A repeated element name makes Add throw. The catch logs it, and
	                    // keys read before the repeat are kept.
	                    if (reader.IsStartElement() && reader.Name != "AppConfig") dic.Add(reader.Name, reader.ReadString());
					}
				}
			}
			catch (Exception ex) {
				ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Used for write when user change the properties
		/// </summary>
		public void WriteToFile()
		{
			// The existing file is deleted before the new text is built and checked.
			if (File.Exists(FilesPaths.PATH_APP_CONFIGURATIONS))
			{
				File.Delete(FilesPaths.PATH_APP_CONFIGURATIONS);
			}

			var sbuilder = new StringBuilder();
            string xmlText;
            using (var writer = XmlWriter.Create(sbuilder))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("AppConfig");
                // Keys are written as element names, so each key must be a valid XML name. That is
                // why property keys match the property names exactly.
                foreach (var k in dic.Keys)
                {
                	writer.WriteElementString(k, dic[k]);
                }
                writer.WriteEndElement();
                writer.Flush();
            }

            xmlText = sbuilder.ToString();
			
			
			//To avoid the corrupted file
			if (!string.IsNullOrEmpty(xmlText) && ValidatorUtils.IsValidXml(xmlText))
			{
				FileUtils.WriteAllTextAndBlockTillFinished(FilesPaths.PATH_APP_CONFIGURATIONS, xmlText);
			}
		}
		
		/// <summary>
		/// Common method to all variables in the App Properties, ignore key in the Dictionary if not exists, also key should be the same as the Gui name so don't use constants here;
		/// also this method use the default value if there is no value exists
		/// </summary>
		private string GetProperty(string key, string deFaultValue)
		{
			// Reading a missing key stores its default in the dictionary, so the next WriteToFile
			// saves that default to the file.
			if (!dic.ContainsKey(key))
			{
				dic.Add(key, deFaultValue);
			}
			return dic[key];
		}
		private void SetProperty(string key, string newValue)
		{
			// Setting a value changes only the in-memory dictionary. Nothing is saved until
			// WriteToFile is called.
			if (dic.ContainsKey(key))
			{
				dic[key] = newValue;
			}
			else
			{
				dic.Add(key, newValue);
			}
		}
		
		/// <summary>
		/// Define one property from the Dictionary to use in the application, this property wal be as the element name in xml file and should be in the dictionary to work correctly
		/// now Getter and Setter should call the GetProperty and SetProperty with keyValue and default value if needed (only for getter methods)
		/// </summary>
		public string SingleWatchlistSaveDir
		{
			get { return GetProperty("SingleWatchlistSaveDir", ""); }
			set { SetProperty("SingleWatchlistSaveDir", value); }
		}
		public string MdiChartDir
		{
			get { return GetProperty("MdiChartDir", ""); }
			set { SetProperty("MdiChartDir", value); }
		}
		public string MdiPageSaveDir
		{
			get { return GetProperty("MdiPageSaveDir", ""); }
			set { SetProperty("MdiPageSaveDir", value); }
		}
		public string MdiWorkSpaceDir
		{
			get { return GetProperty("MdiWorkSpaceDir", ""); }
			set { SetProperty("MdiWorkSpaceDir", value); }
		}
		public string ChartCenterPageSaveDir
		{
			get { return GetProperty("ChartCenterPageSaveDir", ""); }
			set { SetProperty("ChartCenterPageSaveDir", value); }
		}
		public string ChartCenterTemplateSaveDir
		{
			get { return GetProperty("ChartCenterTemplateSaveDir", ""); }
			set { SetProperty("ChartCenterTemplateSaveDir", value); }
		}
		public string ChartScreenShotSaveDir
		{
			get { return GetProperty("ChartScreenShotSaveDir", ""); }
			set { SetProperty("ChartScreenShotSaveDir", value); }
		}
		public int FrmNewConditionWidth
		{
			get
			{
				var result = GetProperty("FrmNewConditionWidth",
				                         Constants.DEFAULT_FRM_NEW_CONDITION_WIDTH.ToString());
				// A stored value that is empty or not numeric falls back to 885, even if the
				// default constant has a different value.
				if (string.IsNullOrEmpty(result) || !ConversionUtils.IsNumeric(result))
					return 885;
				return ConversionUtils.ToInt(result);
			}
			set { SetProperty("FrmNewConditionWidth", ConversionUtils.ToString(value)); }
		}
		public int FrmNewConditionHeight
		{
			get
			{
				var result = GetProperty("FrmNewConditionHeight",
				                         Constants.DEFAULT_FRM_NEW_CONDITION_HIGHT.ToString());
				// A stored value that is empty or not numeric falls back to 485.
				if (string.IsNullOrEmpty(result) || !ConversionUtils.IsNumeric(result))
					return 485;
				return ConversionUtils.ToInt(result);
			}
			set { SetProperty("FrmNewConditionHeight", ConversionUtils.ToString(value)); }
		}
	}
	public class LoggedAsLocalInfoException : Exception
	{
		public LoggedAsLocalInfoException(string message) : base(message)
		{
		}

		public LoggedAsLocalInfoException(string message, Exception ex) : base(message, ex)
		{
		}
	}
    /// <summary>
    /// Some things that was used in the cleanup project
    /// </summary>
    public static class ObjectUtils{
        public static object CloneObject(object obj)
        {
        	// BinaryFormatter makes a deep copy, but every type in the object graph must be marked
        	// serializable or Serialize throws.
        	BinaryFormatter binaryFormatter = new BinaryFormatter();
            Stream stream = new MemoryStream();
            using (stream)
            {
                binaryFormatter.Serialize(stream, obj);
                // The stream is rewound so that Deserialize reads from the first byte that was
                // written.
                stream.Seek(0, SeekOrigin.Begin);
                return binaryFormatter.Deserialize(stream);
            }
        }
        
        public static T CloneJson<T>(this T source)
		{
		    // Don't serialize a null object, simply return the default for that object
		    if (ReferenceEquals(source, null)) return default(T);
		
		    // The copy holds only what Json.NET serializes, by default public properties and
		    // fields. Anything else takes its default value in the clone.
		    return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source));
		}

        /// <summary>
        /// Gets a specified property value by calling the get method in the specified object
        /// </summary>
        /// <param name="obj">An object that contains the property to be returned</param>
        /// <param name="propertyName"> The property name to be invoked in the specified object</param>
        public static object GetPropertyValue(object obj, string propertyName)
        {
            // This looks up public instance properties only. A null result here cannot be told
            // apart from a property whose value is null.
            PropertyInfo propertyInfo = obj.GetType().GetProperty(propertyName);
            
            if (propertyInfo == null)
            {
                return null;
            }

            return propertyInfo.GetValue(obj, null);
        }
        
        
        /// <summary>
        /// Sets the specifie property value by calling the property "Set" method
        /// </summary>
        /// <param name="obj">The Object that contains the property to be set</param>
        /// <param name="propertyName">The name of the property to be set</param>
        /// <param name="value">The value of of to be set to the property</param>
        public static void SetPropertyValue(object obj, string propertyName, object value)
        {
            PropertyInfo propertyInfo = obj.GetType().GetProperty(propertyName);
            
            // A missing property is silently ignored. A value of the wrong type makes SetValue
            // throw.
            if (propertyInfo == null)
            {
                return;
            }

            propertyInfo.SetValue(obj, value, null);
        }
        
        /// <summary>
        /// Calls a speciefied method in a given object and returns teh result of calling it.
        /// </summary>
        /// <param name="obj">The object that contains the method that to be called</param>
        /// <param name="parameters">The parameters to be passed to the method when it will be called</param>
        /// <param name="methodName">The name of the mehtod to be called</param>
        /// <returns>The results of calling the specified method</returns>
        public static object CallMethodWithResult(object obj, Object[] parameters, string methodName)
        {
            // GetMethod by name alone throws when the method is overloaded. A null result here
            // cannot be told apart from a method that returns null.
            MethodInfo method = obj.GetType().GetMethod(methodName);
            
            if (method == null)
            {
                return null;
            }

            // Invoke the mehtod and return the results
            return method.Invoke(obj, parameters);
        }
    }
}
