/*
 * Keeps a per-workspace record of uploaded filter equations, keyed by filter ID and saved as a
 * small XML file, and sends new filter equations to the server off the UI thread. Init must run
 * before the record methods, because it creates the dictionary, resolves the file path and loads
 * the file. AddUploadedFilter changes the dictionary and then rewrites the whole file, so memory
 * and disk match after each add. UploadFilterEquation runs the loader on a thread-pool thread and
 * delivers its response on the main form's UI thread. The upload path never touches the local
 * record.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using TickerChartLive.Loaders.UploadFilterEquation;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Loaders.OpenLinkInBrowser;
using TickerChartLive.Services.ApplicationProperties;
namespace TickerChartLive.Services.UploadFilterEquation
{
    /// <summary>
    /// Calls the upload filters data loader and broadcast the news
    /// </summary>
    public class UploadFiltersService
    {
        #region Delegates

        /// <summary>
        /// Invoked on the main form's UI thread with the loader's response to the upload.
        /// </summary>
        public delegate void DelegateUploadFilterEquationCallBack(LoaderResponse<bool> response);

        #endregion

        #region Properties

        #region Singelton 
        /// <summary>
        /// Created on first access to Instance; the private constructor stops other instances.
        /// </summary>
        private static UploadFiltersService instance = null;

        /// <summary>
        /// INSTANCE  
        /// </summary>
        public static UploadFiltersService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new UploadFiltersService();
                }
                return instance;
            }
        }
        #endregion Singelton

        /// <summary>
        /// Filter ID to its saved info; null until Init runs, so Add, Get and
        /// isUploadedFilterInfoExist throw before it.
        /// </summary>
        private Dictionary<string, UploadedFilterEquationInfo> lstUploadedFilters;

        /// <summary>
        /// Full path of the XML file, resolved against the current workspace in Init.
        /// </summary>
        private String uploadedFiltersFile;

        private UploadFilterEquationLoader uploadedFilterEquationLoader;
        #endregion

        #region CTOR

        /// <summary>
        /// Prevents a default instance of the <see cref="UploadFiltersService" /> class from being created.
        /// </summary>
        private UploadFiltersService()
        {
            uploadedFilterEquationLoader = new UploadFilterEquationLoader();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Init()
        {
            lstUploadedFilters = new Dictionary<string, UploadedFilterEquationInfo>();
            // The path depends on the active workspace, so calling Init again after a workspace
            // change points the service at that workspace's file and reloads it.
            this.uploadedFiltersFile = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_UPLOADED_FILTERS);


            FileInfo fInfo = new FileInfo(uploadedFiltersFile);

            // The directory must exist for later writes; the file itself may still be missing,
            // which the reader treats as an empty record.
            if (!fInfo.Directory.Exists)
            {
                Directory.CreateDirectory(fInfo.Directory.FullName);
            }

            ReadUploadedFiltersFromFile();
        }
        /// <summary>
        /// Reads the uploaded filters from file.
        /// </summary>
        private void ReadUploadedFiltersFromFile()
        {
            try
            {
                // Clearing first makes a reload replace the dictionary's contents rather than
                // merge with them.
                lstUploadedFilters.Clear();
                if (File.Exists(uploadedFiltersFile))
                {
                    String fileContent = File.ReadAllText(uploadedFiltersFile);

                    // Parsing starts at the root element, so text before it, such as the
                    // declaration that WriteStartDocument puts in the file, is dropped. If the
                    // root tag is missing, IndexOf gives -1, Substring throws, and the catch below
                    // logs it with the dictionary left empty.
                    String xmlString = fileContent.Substring(fileContent.IndexOf("<FiltersCollection>"));

                    // Holds the entry created for the most recent kept ID; the Name, SortingColumn
                    // and Note cases write into it, so they depend on ID coming first in each
                    // Filter element, as the writer emits it.
                    UploadedFilterEquationInfo i = null;
                    String filterID = string.Empty;

                    using (StringReader textReader = new StringReader(xmlString))
                    {
                        XmlTextReader reader = new XmlTextReader(textReader);

                        while (reader.Read())
                        {
                            if (reader.IsStartElement())
                            {
                                switch (reader.Name)
                                {
                                    case "ID":
                                        filterID = reader.ReadString();
                                        // An ID is kept only if the market watch filter service
                                        // still returns a name for it. For example, with the file
                                        // listing IDs A and B and only A still known, B is skipped
                                        // with its fields, and the next save drops B from the
                                        // file.
                                        if (!string.IsNullOrEmpty(MarketWatchFilterService.Instance.FilterName(filterID)))
                                        {
                                            i = new UploadedFilterEquationInfo();
                                            i.FilterID = filterID;
                                            // A repeated ID in the file makes Add throw; the catch
                                            // logs it and reading stops, keeping only the entries
                                            // read before it.
                                            this.lstUploadedFilters.Add(filterID, i);
                                        }
                                        else
                                        {
                                            // Emptying the ID makes the field cases below ignore
                                            // the fields of this skipped filter.
                                            filterID = string.Empty;
                                        }
                                        break;

                                    case "Name":
                                        String name = reader.ReadString();
                                        // The ContainsKey check guards against writing into an
                                        // entry left over from an earlier, kept filter.
                                        if (!(string.IsNullOrEmpty(filterID)) && lstUploadedFilters.ContainsKey(filterID))
                                        {
                                            i.FilterName = name;
                                        }
                                        break;

                                    case "SortingColumn":
                                        String sortingCol = reader.ReadString();
                                        if (!(string.IsNullOrEmpty(filterID)) && lstUploadedFilters.ContainsKey(filterID))
                                        {
                                            i.SortingColumn = sortingCol;
                                        }
                                        break;

                                    case "Note":
                                        String note = reader.ReadString();
                                        if (!string.IsNullOrEmpty(filterID) && lstUploadedFilters.ContainsKey(filterID))
                                        {
                                            i.FilterNote = note;
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any read or parse failure is logged and swallowed, so Init still finishes and
                // entries added so far stay in memory.
                ServerLogger.Instance.LogError(e);
            }
        }


        /// <summary>
        /// Writes the uploaded filters to the file.
        /// </summary>
        private void WriteUploadedFiltersToFile()
        {
            try
            {
                FileInfo fInfo = new FileInfo(uploadedFiltersFile);
                //If the destination path is not exists, the method will create the path
                if (!Directory.Exists(fInfo.DirectoryName))
                {
                    //Create the path
                    Directory.CreateDirectory(fInfo.DirectoryName);
                }

                StringBuilder stringBuilder = new StringBuilder();

                // The XML is built in memory first, so a failure while writing elements leaves the
                // old file as it was.
                using (XmlWriter rw = XmlWriter.Create(stringBuilder))
                {
                    rw.WriteStartDocument();
                    rw.WriteStartElement("FiltersCollection");

                    foreach (UploadedFilterEquationInfo info in lstUploadedFilters.Values)
                    {
                        rw.WriteStartElement("Filter");
                        // ID must stay the first child of each Filter element, because the reader
                        // keys the following fields on it.
                        rw.WriteElementString("ID", info.FilterID);
                        rw.WriteElementString("Name", info.FilterName);
                        rw.WriteElementString("SortingColumn", info.SortingColumn);
                        rw.WriteElementString("Note", info.FilterNote);
                        rw.WriteEndElement();
                    }

                    rw.WriteEndElement();
                    rw.Flush();
                }

                String xml = stringBuilder.ToString();

                // The file is rewritten only when the generated text parses as XML.
                if (!string.IsNullOrEmpty(xml) && ValidatorUtils.IsValidXml(xml))
                    FileUtils.WriteAllTextAndBlockTillFinished(uploadedFiltersFile, xml);
            }
            catch (Exception e)
            {
                // Write failures are logged and swallowed, so the dictionary can then hold entries
                // the file lacks.
                ServerLogger.Instance.LogError(e);
            }
        }


        /// <summary>
        /// Adds the uploaded filter.
        /// </summary>
        /// <param name="uploadedFilterEquationInfo">The uploaded filter information.</param>
        public void AddUploadedFilter(UploadedFilterEquationInfo uploadedFilterEquationInfo)
        {
            // An existing ID is overwritten with the new info object rather than added again,
            // which would throw on a duplicate key.
            if (this.lstUploadedFilters.ContainsKey(uploadedFilterEquationInfo.FilterID))
            {
                lstUploadedFilters[uploadedFilterEquationInfo.FilterID] = uploadedFilterEquationInfo;
            }
            else
            {
                lstUploadedFilters.Add(uploadedFilterEquationInfo.FilterID, uploadedFilterEquationInfo);
            }

            // Rewrites the whole file on every add, not just the new entry.
            WriteUploadedFiltersToFile();
        }

        /// <summary>
        /// Gets the uploaded filter.
        /// </summary>
        /// <param name="filterID">The filter type.</param>
        /// <returns></returns>
        public UploadedFilterEquationInfo GetUploadedFilter(string filterID)
        {
            // Returns null for an unknown ID rather than throwing.
            if (this.lstUploadedFilters.ContainsKey(filterID))
            {
                return this.lstUploadedFilters[filterID];
            }
            return null;
        }

        /// <summary>
        /// Determines whether [is uploaded filter information exist] [the specified filter type].
        /// </summary>
        /// <param name="filterID">The filter type.</param>
        /// <returns>
        ///   <c>true</c> if [is uploaded filter information exist] [the specified filter type]; otherwise, <c>false</c>.
        /// </returns>
        public bool isUploadedFilterInfoExist(string filterID)
        {
            return lstUploadedFilters.ContainsKey(filterID);
        }

        #endregion

        #region Methods (Loaders)

        /// <summary>
        /// Uploads the filter equation.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="note">The note.</param>
        /// <param name="filterEquation">The filter equation.</param>
        /// <param name="sortingColumn">The sorting column.</param>
        /// <param name="sortingColumnEquation">The sorting column equation.</param>
        /// <param name="callBack">The call back.</param>
        public void UploadFilterEquation(string title, string note, string filterEquation, string sortingColumn, string sortingColumnEquation, DelegateUploadFilterEquationCallBack callBack)
        {
            // Returns at once; the upload runs on a thread-pool thread through the delegate's
            // BeginInvoke.
            new Action<string, string, string, string, string, DelegateUploadFilterEquationCallBack>(UploadFilterEquationOnNewThread).BeginInvoke(title, note, filterEquation, sortingColumn, sortingColumnEquation, callBack, null, null);
        }

        /// <summary>
        /// Uploads the filter equation on new thread.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="note">The note.</param>
        /// <param name="filterEquation">The filter equation.</param>
        /// <param name="sortingColumn">The sorting column.</param>
        /// <param name="sortingColumnEquation">The sorting column equation.</param>
        /// <param name="callBack">The call back.</param>
        private void UploadFilterEquationOnNewThread(string title, string note, string filterEquation, string sortingColumn, string sortingColumnEquation, DelegateUploadFilterEquationCallBack callBack)
        {
            // Runs on the worker thread, so the server call does not block the UI.
            LoaderResponse<bool> response = uploadedFilterEquationLoader.UploadUserFilter(title, note, filterEquation, sortingColumn, sortingColumnEquation);
            // The callback is marshalled to the main form's UI thread, so it can update controls
            // directly.
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
        }


        #endregion
    }
}
