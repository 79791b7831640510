/*
 * Keeps one in-memory list of watched strategy IDs for a form. The list is loaded from an XML file
 * in the current workspace when the object is built, and rewritten to that file after adds and
 * clears. AddStrategy and Clear change the list and save it. CheckAndDeleteNotRequiredStrategies
 * removes IDs that the back-testing strategies manager no longer knows, without saving. The same
 * list object is passed to the topic service for live subscription and to the strategies manager
 * for historical watch events, so its contents drive both.
 */
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using FenvoVo.Forms.MessageBox.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace TickerChartLive.Services.BackTesting
{
    public class cls_StrategiesWatchOperation
    {
        /// <summary>
        /// The caller form is kept only to pass to the topic service on subscription. A failure
        /// while reading is logged and leaves the list empty instead of throwing.
        /// </summary>
        public cls_StrategiesWatchOperation(Form caller)
        {
            try
            {
                callerForm = caller;
                LstWatchStrategies = new List<string>();
                ReadWatchlistsFromFile();
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        private void ReadWatchlistsFromFile()
        {
            try
            {
                LstWatchStrategies.Clear(); //Return the list to its initial state in-case some of it already exists

                string Path = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_STRATEGIES_WATCH);
                // When the file is absent the list stays empty. The file is opened with
                // FileShare.None, so no other handle can use it during the read, and the XML
                // reader forbids DTDs and external resolution.
                if (File.Exists(Path) == true)
                {
                    //get the stream as a stream
                    using (var stream = new System.IO.FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.None, 4096, FileOptions.None))
                    {
                        //get the stream as a text reader
                        using (TextReader reader = new StreamReader(stream))
                        using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                        {
                            var serializer = new XmlSerializer(LstWatchStrategies.GetType());

                            // The field is replaced only after deserialization succeeds, so a
                            // malformed file is logged below and leaves the cleared, empty list.
                            LstWatchStrategies = (List<string>)serializer.Deserialize(xmlReader);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        public void WriteWatchlistsToFile()
        {
            try
            {
                string LocalPath = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_STRATEGIES_WATCH);

                FileInfo fileInfo = new FileInfo(LocalPath);
                if (Directory.Exists(fileInfo.DirectoryName) == false)
                    Directory.CreateDirectory(fileInfo.DirectoryName);

                // Serializing into memory first means a serializer failure throws before the file
                // is touched. The text is written only if it is non-empty and passes the XML
                // check; otherwise the existing file is kept.
                string strXMLData = "";
                using (MemoryStream Stream = new MemoryStream())
                {
                    StreamWriter TW = new StreamWriter(Stream);

                    var serializer = new XmlSerializer(LstWatchStrategies.GetType());
                    serializer.Serialize(TW, LstWatchStrategies);
                    TW.Flush();
                    Stream.Flush();

                    // Rewind after flushing so the reader starts at the first serialized byte, not
                    // at the end of the stream.
                    Stream.Position = 0;
                    StreamReader Reader = new StreamReader(Stream);
                    strXMLData = Reader.ReadToEnd();
                }

                if (string.IsNullOrEmpty(strXMLData) == false && ValidatorUtils.IsValidXml(strXMLData) == true)
                    FileUtils.WriteAllTextAndBlockTillFinished(LocalPath, strXMLData);
            }

            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        public List<string> GetAllStrategies()
        {
            // Returns the live list, so changes made by the caller alter this object's state
            // without being saved.
            return LstWatchStrategies;
        }

        public bool AddStrategy(string strategyID)
        {
            List<string> Strategies = new List<string>();
            Strategies.Add(strategyID);
            return AddStrategy(Strategies);
        }

        public bool AddStrategy(List<string> strategies)
        {
            bool IsListUpdated = false;
            // Contains checks the list as it grows, so duplicates inside the input are added once.
            // With [A] stored and [A, B, B] passed, only B is added and the result is true.
            for (int i = 0; i < strategies.Count; i++)
            {
                if (LstWatchStrategies.Contains(strategies[i]) == false)
                {
                    LstWatchStrategies.Add(strategies[i]);
                    IsListUpdated = true;
                }
            }
            
            // The file is rewritten only when something was added, and the return value tells
            // callers whether that happened.
            if (IsListUpdated == true)
                WriteWatchlistsToFile();

            return IsListUpdated;
        }

        public void Clear()
        {
            // An already empty list is not rewritten.
            if (LstWatchStrategies.Count == 0)
                return;

            LstWatchStrategies.Clear();
            WriteWatchlistsToFile();
        }

        public void CheckAndDeleteNotRequiredStrategies()
        {
            //Delete all Watch Strategies that no longer exists in the Strategies manager

            if (cls_StrategyBackTesting_Operation.Instance.GetAllStrategies().Count == 0)
                return;

            // When the manager reports no strategies the method returns above, so an empty manager
            // never empties the watch list. The loop runs over a copy because removing from the
            // list being enumerated would throw. Removals change memory only and reach the file at
            // the next write.
            foreach (string WatchStrategyID in new List<string>(LstWatchStrategies)) // clone the list because we are editing it
            {
                if (cls_StrategyBackTesting_Operation.Instance.GetStrategy(WatchStrategyID) == null)
                    LstWatchStrategies.Remove(WatchStrategyID);
            }
        }

        public void UpdateSubscribedTopicsAndSubscribe()
        {
            // The topic service receives this object's list itself, not a copy, together with the
            // caller form.
            StrategyBackTestingTopicService.Instance.UpdateSubscribedTopicsAndSubscribe(LstWatchStrategies, callerForm);
        }

        public void UnRegisterTopicsList()
        {
            StrategyBackTestingTopicService.Instance.UnRegisterTopicsList();
        }

        public List<clsStrategyWatchRecordInfo> GetStrategyWatchHistoricalData()
        {
            return cls_StrategyBackTesting_Operation.Instance.GetAllStrategiesWatchEvents(LstWatchStrategies);
        }

        public void Show_NotAllowed_Watch_Message()
        {
            MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("The selected monitor is not available in the selected work space, please select monitor from the current work space.", 44)), TcAppSharedMethods.MainForm, false);
        }

        #region Data Members

        private List<string> LstWatchStrategies;
        private Form callerForm;

        #endregion
    }
}
