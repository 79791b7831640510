/*
 * Moves back-testing trading strategies in and out of encrypted archive files through one lazily
 * created instance. Exporting and securing read a strategy from cls_StrategyBackTesting_Operation,
 * serialize it to JSON, encrypt it, write it as a fixed-name file into the shared temporary folder
 * and pack that folder into an archive. A secured archive sent by email is then uploaded off the
 * calling thread, and the result comes back to the main form's thread through a callback.
 * Importing reverses this: unpack into the same temporary folder, read, decrypt and parse, check
 * the secured owner and expiry, then hand a rebuilt strategy to a follow dialog. An import tried
 * while offline is stored and retried later by CheckAndProcessPendingFileNeedImport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Common;
using FenvoVo.Forms.MessageBox.Service;
using Common.ServerLogger;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Loaders.Base;
using Newtonsoft.Json;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Loaders.BackTestingImportExportStrategies;
using TickerChartLive.Views.Dialogs.BackTesting;
using Newtonsoft.Json.Linq;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.ApplicationProperties;

namespace TickerChartLive.Services.BackTesting
{
    public class cls_StrategyBackTesting_ImportExportStrategies
    {
        #region Private Members

        /// <summary>
        /// Performs the server upload of secured archives; created once in the constructor and
        /// reused for every upload.
        /// </summary>
        private BackTestingImportExportStrategiesLoader _importExportLoader = null;
        private static cls_StrategyBackTesting_ImportExportStrategies _instance = null;
        /// <summary>
        /// Scratch folder shared by import, export and upload. Each import or export deletes and
        /// recreates it, and after an emailed secure it holds the archive until the upload callback
        /// removes it. It starts as FilesPaths.PATH_TMP but is public and writable.
        /// </summary>
        public string TAR_TMP_Path = null;
        /// <summary>
        /// Path of a file whose import was put off because there was no internet connection; null
        /// or empty when nothing is waiting.
        /// </summary>
        private string _pendingImportFilePath = null;

        #endregion

        #region Freindly Properties

        /// <summary>
        /// Returns the single instance, constructing it on first access; the private constructor
        /// leaves no other way to create one.
        /// </summary>
        public static cls_StrategyBackTesting_ImportExportStrategies GetInstance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new cls_StrategyBackTesting_ImportExportStrategies();
                }
                return _instance;
            }
        }

        #endregion

        #region Constructors

        private cls_StrategyBackTesting_ImportExportStrategies()
        {
            TAR_TMP_Path = FilesPaths.PATH_TMP;
            _importExportLoader = new BackTestingImportExportStrategiesLoader();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Asks the user for a strategy file, starting at the desktop and filtered by the strategy
        /// extension, then imports it without offering the login dialog if offline. When
        /// TryOpenFileUsingOpenFileDialog returns false, nothing is imported.
        /// </summary>
        public void ImportTradingStrategy()
        {
            try
            {
                string openFileDialogFilePath = null;
                string fileTitle = TcTextTranslation.ArabizingFormText("Import Trading Strategy", TextTranslationForms.BackTestingMain);
                string fileFilter = String.Format("Trading Strategy (*{0})|*{0}", FilesPaths.TRADING_STRATEGY_FILE_EXTENSION);
                string initialDirectory = FilesPaths.UserDeskTopPath;

                if (FileUtils.TryOpenFileUsingOpenFileDialog(TcAppSharedMethods.MainForm, fileTitle, initialDirectory, fileFilter, out openFileDialogFilePath))
                {
                    ImportTradingStrategy(openFileDialogFilePath, false);
                }
            }
            catch (Exception ex)
            {
                // Only failures from building or opening the dialog end here, because the inner
                // import catches its own exceptions.
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Import Trading Strategy", TextTranslationForms.BackTestingMain),
                        "",
                       TcTextTranslation.ArabizingFormText("Error While Importing Trading Strategy.", TextTranslationForms.BackTestingMain)),
                    TcAppSharedMethods.MainForm);

                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Retries an import that was put off while offline, once. The field is cleared after the
        /// attempt whether or not a path was waiting, so a later call does nothing until another
        /// offline import stores a new path.
        /// </summary>
        public void CheckAndProcessPendingFileNeedImport()
        {
            if (!string.IsNullOrEmpty(_pendingImportFilePath))
            {
                ImportTradingStrategy(_pendingImportFilePath, false);
            }
            _pendingImportFilePath = null;
        }

        /// <summary>
        /// Imports the archive at filePath. While offline it only stores the path and, when asked,
        /// opens the manual login dialog. Otherwise the steps must run in order: clear the
        /// temporary folder so leftovers from an earlier run are not read, extract, read the
        /// fixed-name file, decrypt, parse, apply the secured checks, then load.
        /// </summary>
        public void ImportTradingStrategy(string filePath, bool needToShowLoginForm)
        {
            try
            {
                // check if we clicked cancel in Open File Dialog
                if (!string.IsNullOrEmpty(filePath))
                {
                    if (!ApplicationStateService.Instance.IsConnectedToInternet)
                    {
                        _pendingImportFilePath = filePath;
                        if (needToShowLoginForm)
                        {
                            LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                        }
                        return;
                    }
                    //delete tmp
                    if (Directory.Exists(TAR_TMP_Path))
                    {
                        FileUtils.DeleteDirectoryRecursive(TAR_TMP_Path);
                    }

                    //Create Directory
                    Directory.CreateDirectory(TAR_TMP_Path);

                    // A false result from extraction is reported as an unsupported file and ends
                    // the import.
                    if (!FileUtils.ExtractTARArchive(filePath, TAR_TMP_Path))
                    {
                        MessageBoxService.ShowMessageBox(
                            new ErrorMessageBoxParams(
                                TcTextTranslation.ArabizingFormText("Import Trading Strategy", TextTranslationForms.BackTestingMain),
                                "",
                                TcTextTranslation.ArabizingFormText("Error While Importing Trading Strategy, The selected file may be not supported!", TextTranslationForms.BackTestingMain)),
                            TcAppSharedMethods.MainForm);
                        return;
                    }

                    FileInfo fileInfo = new FileInfo(filePath);
                    string jsonStringTradingStrategy;
                    // The archive must hold a file named trading_strategy plus the strategy
                    // extension at its top level. If that file is missing, File.ReadAllText throws
                    // and the outer catch shows the generic import error.
                    jsonStringTradingStrategy = File.ReadAllText(TAR_TMP_Path + System.IO.Path.DirectorySeparatorChar + "trading_strategy" + FilesPaths.TRADING_STRATEGY_FILE_EXTENSION);
                    // An empty file is reported as corrupted. Content that fails to decrypt or is
                    // not valid JSON throws instead and ends in the generic error.
                    if (string.IsNullOrEmpty(jsonStringTradingStrategy))
                    {
                        MessageBoxService.ShowMessageBox(
                            new ErrorMessageBoxParams(
                                TcTextTranslation.ArabizingFormText("Import Trading Strategy", TextTranslationForms.BackTestingMain),
                                "",
                                TcTextTranslation.ArabizingFormText("Error While Importing Trading Strategy, The selected file may be corrupted!", TextTranslationForms.BackTestingMain)),
                            TcAppSharedMethods.MainForm);
                        return;
                    }

                    jsonStringTradingStrategy = CryptographyUtils.Decrypt(jsonStringTradingStrategy);

                    JToken jsonStrategyInfo = JToken.Parse(jsonStringTradingStrategy);

                    // The secured flag is read as a string and converted. The owner and expiry
                    // checks below run only when it is true and GlobalFlags.SecureMW() also
                    // returns true.
                    bool secured = ConversionUtils.ToString(jsonStrategyInfo["secured"]).ToBoolean();

                    if (secured && GlobalFlags.SecureMW())
                    {
                        // check if strategy belong to user
                        string username = ConversionUtils.ToString(jsonStrategyInfo["user_name"]);
                        // A stored user name of "ALL" lets any account import. Otherwise the
                        // logged-in name, trimmed and lower-cased, must equal the stored name
                        // exactly.
                        if(username != "ALL" && ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName.Trim().ToLower() != username)
                        {
                            MessageBoxService.ShowMessageBox(
                            new ErrorMessageBoxParams(
                                TcTextTranslation.ArabizingFormText("Import Trading Strategy", TextTranslationForms.BackTestingMain),
                                "",
                                TcTextTranslation.ArabizingFormText("This Strategy is unauthorized to this account", TextTranslationForms.BackTestingMain)),
                            TcAppSharedMethods.MainForm);
                            return;
                        }
                        // check if trading file not valid
                        int validTillDate = ConversionUtils.ToString(jsonStrategyInfo["valid_till"]).ToInt();
                        // A valid_till of -1 means the strategy never expires, so the date check
                        // is skipped.
                        if(validTillDate != -1)
                        {
                            DateTime validTill = ConversionUtils.ParseOADate(validTillDate);
                            // The strategy is rejected only when its date is strictly before the
                            // date part of the server's current date, so a strategy whose last day
                            // equals today's server date still imports.
                            if(validTill < AuthorizationSessionService.Instance.CurrentServerDate.Date)
                            {
                                MessageBoxService.ShowMessageBox(
                                new ErrorMessageBoxParams(
                                    TcTextTranslation.ArabizingFormText("Import Trading Strategy", TextTranslationForms.BackTestingMain),
                                    "",
                                    TcTextTranslation.ArabizingFormText("This Strategy is not valid anymore!", TextTranslationForms.BackTestingMain)),
                                TcAppSharedMethods.MainForm);
                                return;
                            }
                        }
                    }

                    LoadTradingStrategyFile(jsonStrategyInfo, secured);
                }
            }
            catch (Exception ex)
            {
                // Errors from decryption, parsing, file access and the follow dialog all land here
                // as one generic message plus a server log entry.
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Import Trading Strategy", TextTranslationForms.BackTestingMain),
                        "",
                       TcTextTranslation.ArabizingFormText("Error While Importing Trading Strategy.", TextTranslationForms.BackTestingMain)),
                    TcAppSharedMethods.MainForm);

                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Rebuilds a strategy from the parsed JSON, reading the same keys that
        /// CreateTradingStrategyFile writes, marks it as followed and shows it in the follow
        /// dialog.
        /// </summary>
        private void LoadTradingStrategyFile(JToken jsonStrategyInfo, bool isSecured)
        {
            cls_NewStrategy_StrategyBackTesting newStrategy = new cls_NewStrategy_StrategyBackTesting();
            // The imported id is the stored id with a "1-" prefix, so a stored id of 17 becomes
            // "1-17".
            newStrategy.id = "1-" + ConversionUtils.ToString(jsonStrategyInfo["id"]);
            // Only a value whose string form is exactly "true" makes the strategy active; any
            // other value leaves it inactive.
            newStrategy.active = ConversionUtils.ToString(jsonStrategyInfo["active"]) == "true";
            newStrategy.title = ConversionUtils.ToString(jsonStrategyInfo["title"]);
            newStrategy.data_interval = ConversionUtils.ToString(jsonStrategyInfo["data_interval"]);
            newStrategy.in_equation = ConversionUtils.ToString(jsonStrategyInfo["in_equation"]);
            newStrategy.in_equation_description = ConversionUtils.ToString(jsonStrategyInfo["in_equation_description"]);
            newStrategy.out_equation = ConversionUtils.ToString(jsonStrategyInfo["out_equation"]);
            newStrategy.out_equation_description = ConversionUtils.ToString(jsonStrategyInfo["out_equation_description"]);
            newStrategy.run_on_open = ConversionUtils.ToString(jsonStrategyInfo["run_on_open"]).ToInt();
            newStrategy.secured = isSecured;
            newStrategy.is_followed = true;

            newStrategy.stops = new List<cls_StrategyBackTesting_Stop>();
            // A missing, non-array or empty exit_settings leaves stops as an empty list. Each
            // array element becomes one stop, with its type string mapped back to the enum.
            if (jsonStrategyInfo["exit_settings"] is JArray && jsonStrategyInfo["exit_settings"].Count() > 0)
            {
                for (int i = 0; i < jsonStrategyInfo["exit_settings"].Count(); i++)
                {
                    cls_StrategyBackTesting_Stop stopInfo = new cls_StrategyBackTesting_Stop();
                    JToken _stopInfo = jsonStrategyInfo["exit_settings"][i];

                    stopInfo.stop_type = cls_StrategyBackTesting_Operation.StringExitSettingToEnum(ConversionUtils.ToString(_stopInfo["stop_type"]));
                    stopInfo.stop_value = ConversionUtils.ToString(_stopInfo["stop_value"]);

                    newStrategy.stops.Add(stopInfo);
                }
            }
            
            
            // The follow dialog receives -1 for an unsecured strategy and the file's valid_till
            // value for a secured one.
            int validTime = -1;
            if (isSecured)
            {
                validTime = ConversionUtils.ToString(jsonStrategyInfo["valid_till"]).ToInt();
            }

            FollowTradingStrategyDialog followDialog = new FollowTradingStrategyDialog(newStrategy, validTime);
            followDialog.ShowDialog(TcAppSharedMethods.MainForm);
            // Runs after the modal dialog closes, whatever the user chose in it.
            TcAppSharedMethods.RestartAllOpenedScreens();
        }

        /// <summary>
        /// Exports the strategy unsecured into a folder the user picks. A cancelled dialog or an
        /// empty selection returns without writing anything.
        /// </summary>
        public void ExportTradingStrategy(string strategyId)
        {
            FolderBrowserDialog saveFileDialog = new FolderBrowserDialog();
            saveFileDialog.Description = TcTextTranslation.ArabizingFormText("Export File", TextTranslationForms.BackTestingMain);

            // if user didn't select a file then return
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // if user didn't select a file then return
            if (string.IsNullOrEmpty(saveFileDialog.SelectedPath))
            {
                return;
            }

            FileInfo fileInfo = new FileInfo(saveFileDialog.SelectedPath);

            // The archive name is the strategy title, a hyphen, then the strategy extension, so a
            // title MyStrategy gives MyStrategy- followed by the extension inside the chosen
            // folder. UserName and ValidTill keep whatever values cls_TradingStrategyFileInfo
            // starts with.
            cls_TradingStrategyFileInfo tradingStrategyFileInfo = new cls_TradingStrategyFileInfo()
            {
                StrategyId = strategyId,
                StrategyName = cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(strategyId),
                OutputPath = saveFileDialog.SelectedPath + Path.DirectorySeparatorChar + cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(strategyId) + "-" + FilesPaths.TRADING_STRATEGY_FILE_EXTENSION
            };

            CreateTradingStrategyFile(tradingStrategyFileInfo, false);
        }

        /// <summary>
        /// Creates a secured archive. With SendEmail set, the output path is replaced by a file
        /// inside the temporary folder, which is then uploaded with EmailAddress. Without it, the
        /// caller's OutputPath is kept and only the logged action differs. The return value reports
        /// archive creation, not the upload, whose result reaches CallBackMethod later.
        /// </summary>
        public bool SecureTradingStrategy(cls_TradingStrategyFileInfo tradingStrategyFileInfo, DelegateUploadSecuredTradingStrategyFileCallBack CallBackMethod)
        {
            if (tradingStrategyFileInfo.SendEmail)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.SecureMyStrategy, "", "");

                tradingStrategyFileInfo.OutputPath = TAR_TMP_Path + System.IO.Path.DirectorySeparatorChar + tradingStrategyFileInfo.StrategyName + "-" + FilesPaths.TRADING_STRATEGY_FILE_EXTENSION;
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.CreateSecuredStrategy, "", "");
            }
            
            return CreateTradingStrategyFile(tradingStrategyFileInfo, true, CallBackMethod);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Serializes the strategy together with the file info, encrypts it, writes it to the
        /// fixed-name file in a freshly recreated temporary folder and archives that folder to
        /// OutputPath. Returns false only when archiving fails, after showing an error; exceptions
        /// from the earlier steps are not caught here.
        /// </summary>
        public bool CreateTradingStrategyFile(cls_TradingStrategyFileInfo tradingStrategyFileInfo, bool isSecured, DelegateUploadSecuredTradingStrategyFileCallBack screenCallBack = null)
        {
            cls_BackTesting_Info info = cls_StrategyBackTesting_Operation.Instance.GetStrategy(tradingStrategyFileInfo.StrategyId);

            // These keys must match what LoadTradingStrategyFile and the import checks read:
            // user_name and valid_till drive the owner and expiry checks, and secured sets the
            // secured flag.
            Dictionary<string, object> StrategyData = new Dictionary<string, object>();
            StrategyData.Add("id", info.Identifier);
            StrategyData.Add("active", info.Active);
            StrategyData.Add("title", info.Title);
            StrategyData.Add("data_interval", info.DataInterval);
            StrategyData.Add("in_equation", info.InEquation);
            StrategyData.Add("in_equation_description", info.InEquationDescription);
            StrategyData.Add("out_equation", info.OutEquation);
            StrategyData.Add("out_equation_description", info.OutEquationDescription);
            StrategyData.Add("run_on_open", info.RunOnOpen);
            StrategyData.Add("user_name", tradingStrategyFileInfo.UserName);
            StrategyData.Add("valid_till", tradingStrategyFileInfo.ValidTill);

            List<Dictionary<string, string>> exitSettings = new List<Dictionary<string, string>>();
            for(int i = 0; i < info.Stops.Count; i++)
            {
                Dictionary<string, string> stop = new Dictionary<string, string>();
                // The stop type is written in its string form and read back on import through
                // cls_StrategyBackTesting_Operation.StringExitSettingToEnum.
                stop.Add("stop_type", ConversionUtils.ToString(info.Stops[i].stop_type));
                stop.Add("stop_value", info.Stops[i].stop_value);
                exitSettings.Add(stop);
            }
            
            StrategyData.Add("exit_settings", exitSettings);
            StrategyData.Add("secured", isSecured);

            string jsonString = JsonConvert.SerializeObject(StrategyData, new JsonSerializerSettings()
            {
                StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
            });

            jsonString = CryptographyUtils.Encrypt(jsonString);

            if (Directory.Exists(TAR_TMP_Path))
            {
                FileUtils.DeleteDirectoryRecursive(TAR_TMP_Path);
            }

            Directory.CreateDirectory(TAR_TMP_Path);
            FileUtils.WriteAllTextAndBlockTillFinished(TAR_TMP_Path + System.IO.Path.DirectorySeparatorChar + "trading_strategy" + FilesPaths.TRADING_STRATEGY_FILE_EXTENSION, jsonString);


            if (!FileUtils.CreateTARArchive(TAR_TMP_Path, tradingStrategyFileInfo.OutputPath))
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Export File", TextTranslationForms.BackTestingMain),
                        "",
                        TcTextTranslation.ArabizingFormText("Error While Exporting Trading Strategy.", TextTranslationForms.BackTestingMain)),
                    TcAppSharedMethods.MainForm);
                return false;
            }

            // For an emailed secure, the temporary folder now holds the archive and is kept for
            // the upload. It is removed later only by the default callback, which runs when no
            // screenCallBack is given. In every other case the folder is deleted now.
            if (tradingStrategyFileInfo.SendEmail)
            {
                UploadSecuredTradingStrategyFile(tradingStrategyFileInfo.OutputPath, tradingStrategyFileInfo.EmailAddress, screenCallBack);
            }
            else
            {
                if (Directory.Exists(TAR_TMP_Path))
                {
                    FileUtils.DeleteDirectoryRecursive(TAR_TMP_Path);
                }
            }
            return true;
        }

        /// <summary>
        /// Starts the upload asynchronously through the delegate's BeginInvoke and returns at once.
        /// No end call or wait follows, so the outcome is reported only through the callback.
        /// </summary>
        private void UploadSecuredTradingStrategyFile(string fileName, string email, DelegateUploadSecuredTradingStrategyFileCallBack screenCallBack)
        {
            delegateUploadSecuredTradingStrategyFileOnNewThread DelegateUploadSecuredTradingStrategyFileOnNewThread = new delegateUploadSecuredTradingStrategyFileOnNewThread(UploadSecuredTradingStrategyFileOnNewThread);
            DelegateUploadSecuredTradingStrategyFileOnNewThread.BeginInvoke(fileName, email, screenCallBack, null, null);



        }
        /// <summary>
        /// Reads the whole archive into memory and uploads it with the email address. It then posts
        /// the response to the main form's UI thread: to screenCallBack when one was given,
        /// otherwise to UploadSecuredTradingStrategyFileCallBack.
        /// </summary>
        private void UploadSecuredTradingStrategyFileOnNewThread(string fileName, string email, DelegateUploadSecuredTradingStrategyFileCallBack screenCallBack)
        {
            byte[] data = File.ReadAllBytes(fileName);
            LoaderResponse<bool> response = _importExportLoader.UploadSecuredTradingStrategyFile(fileName, data, email);

            //screen CB
            if (screenCallBack != null)
            {
                TcAppSharedMethods.MainForm.BeginInvoke(screenCallBack, response);
            }
            else //share email CB
            {
                DelegateUploadSecuredTradingStrategyFileCallBack DelegateUploadSecuredTradingStrategyFileCallBack = new DelegateUploadSecuredTradingStrategyFileCallBack(UploadSecuredTradingStrategyFileCallBack);
                TcAppSharedMethods.MainForm.BeginInvoke(DelegateUploadSecuredTradingStrategyFileCallBack, response);
            }
        }

        /// <summary>
        /// Shows an error only when the upload failed for a reason other than an expired session,
        /// then deletes the temporary folder holding the uploaded archive.
        /// </summary>
        private void UploadSecuredTradingStrategyFileCallBack(LoaderResponse<bool> response)
        {
            if (!response.IsSuccess && !response.IsSessionExpired)
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Secured Trading Strategies", TextTranslationForms.BackTestingMain),
                        "",
                        TcTextTranslation.ArabizingFormText("Error while Securing Trading Strategy.", TextTranslationForms.BackTestingMain)),
                    TcAppSharedMethods.MainForm);
            }
            if (Directory.Exists(TAR_TMP_Path))
            {
                FileUtils.DeleteDirectoryRecursive(TAR_TMP_Path);
            }
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Signature used to run UploadSecuredTradingStrategyFileOnNewThread asynchronously through
        /// BeginInvoke.
        /// </summary>
        private delegate void delegateUploadSecuredTradingStrategyFileOnNewThread(string fileName, string email, DelegateUploadSecuredTradingStrategyFileCallBack screenCallBack);
        /// <summary>
        /// Callback type that receives the upload response on the main form's thread.
        /// </summary>
        public delegate void DelegateUploadSecuredTradingStrategyFileCallBack(LoaderResponse<bool> response);

        #endregion
    }

}
