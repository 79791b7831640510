/*
 * Keeps a process-wide cache of the user's custom indicators that are stored on the server as
 * strategies, and answers lookups, validation and formatting questions against that cache. Init or
 * LoadCustomIndicatorsFromServer fills the cache from the loader. The lookups, name checks and
 * format validators then read only that dictionary, plus the local formula store for entries the
 * cache does not hold. Upload and delete go through modal dialogs. Update and server deletion run
 * synchronously on the caller's thread, and deletion reloads the cache when it succeeds. Failure
 * reasons from invalid uploads or updates can be sent to the server asynchronously.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Common;
using TickerChartInd.FormulaCreator;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.CustomIndicatorStrategy;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Views.Dialogs.CustomIndicatorStrategy;
using TickerChartLive.Views.Dialogs.IndicatorBuilder;
using TickerChartLive_Properties.Properties;
using Common.ServerLogger;

namespace TickerChartLive.Services.CustomIndicatorStrategy
{
    /// <summary>
    /// Reached through Instance; the constructor is private, so only the getter creates the single
    /// object.
    /// </summary>
    public class CustomIndicatorAsStrategyService
    {
        /// <summary>
        /// Inclusive upper bound for a trailing candle-delay token. IsValidParameters accepts
        /// delays from 1 to 50.
        /// </summary>
        public static readonly int MAX_CANDLE_DELAY = 50;

        #region Singleton
        /// <summary>
        /// Created lazily on the first read of Instance, which also builds the keyword set, an
        /// empty cache and the loader.
        /// </summary>
        private static CustomIndicatorAsStrategyService instance = null;

        public static CustomIndicatorAsStrategyService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CustomIndicatorAsStrategyService();
                }

                return instance;
            }
        }
        #endregion

        #region Member Variables

        /// <summary>
        /// Keys are compared against server ids in the lookup methods, and values carry both
        /// ServerUniqueID and ClientUniqueID. Init and HandleAfterLogin replace the whole
        /// dictionary rather than clearing it, and a successful load swaps in the loader's
        /// dictionary.
        /// </summary>
        private Dictionary<string, CustomIndicatorStrategyInfo> cachedCustomIndicators;
        private CustomIndicatorStrategyLoader customIndicatorStrategyLoader;
        /// <summary>
        /// Reserved words, stored lower-cased so IsCustomIndicatorNameAllowed can match a
        /// lower-cased name without regard to case.
        /// </summary>
        private readonly HashSet<string> lstKeywords;

        #endregion

        #region Constructors

        private CustomIndicatorAsStrategyService()
        {
            // Each resource name is lower-cased as it is added. Entries that lower-case to the
            // same text collapse into one entry of the set.
            lstKeywords = new HashSet<string>
            {
                Resources.startIndexKeywordName.ToLower(), 
                Resources.endIndexKeywordName.ToLower(),
                Resources.uptimeCountedCandlesKeywordName.ToLower(),
                Resources.lastCompleteUptimeCandlesKeywordName.ToLower(),
                Resources.downtimeCountedCandlesKeywordName.ToLower(),
                Resources.lastCompleteDowntimeCandlesKeywordName.ToLower(),
                Resources.lastCompleteCandlesKeywordname.ToLower(),
                Resources.lastDayCandleNewsIDKeywordName.ToLower(),
                Resources.candleIndexKeywordName.ToLower(),
                Resources.candleListeningIndexKeywordName.ToLower(),

                // There are names which objects contains which i don't want to be used as an indicator name
                Resources.stockIDKeywordName.ToLower(),
                Resources.dateKeywordName.ToLower(),
                Resources.timeKeywordName.ToLower(),
                Resources.candleKeywordName.ToLower(),
                Resources.openKeywordName.ToLower(),
                Resources.closeKeywordName.ToLower(),
                Resources.lowKeywordName.ToLower(),
                Resources.highKeywordName.ToLower(),
                Resources.volumeKeywordName.ToLower(),
                Resources.amountKeywordName.ToLower(),
                Resources.talibKeywordName.ToLower(),
                Resources.tablestaticColumnPropertyKeywordName.ToLower(),
                Resources.technicalFunctionDescriptionKeywordName.ToLower(),
                Resources.technicalFunctionKeywordName.ToLower()
            };


            // Starts empty, so the count and lookup methods work before any server load and simply
            // find nothing.
            this.cachedCustomIndicators = new Dictionary<string, CustomIndicatorStrategyInfo>();

            // The same loader instance is handed to every CustomIndicatorStrategyFormula built
            // below, and it is used for the delete and log calls.
            this.customIndicatorStrategyLoader = new CustomIndicatorStrategyLoader();
        }

        #endregion

        #region Public

        /// <summary>
        /// Empties the cache before loading. If the server call fails, the cache stays empty
        /// instead of keeping entries from before.
        /// </summary>
        public void Init()
        {
            this.cachedCustomIndicators = new Dictionary<string, CustomIndicatorStrategyInfo>();
            LoadCustomIndicatorsFromServer();
        }

        /// <summary>
        /// Drops all cached entries without reloading, so lookups return nothing until Init or
        /// LoadCustomIndicatorsFromServer runs again.
        /// </summary>
        public void HandleAfterLogin()
        {
            this.cachedCustomIndicators = new Dictionary<string, CustomIndicatorStrategyInfo>();
        }

        /// <summary>
        /// Checks run in a fixed order: technical indicator name, then technical function name,
        /// then reserved keyword. The first match decides the code returned. For example, a name
        /// that is both an indicator and a keyword reports CAPTION_IS_A_TECHNICAL_INDICATOR.
        /// </summary>
        public bool IsCustomIndicatorNameAllowed(string customIndicatorName, out CustomIndicatorStrategyResponse.InvalidCodes invalidCodes)
        {
            if (AvailableTechnicalIndicators.Instance.GetSeriesInfo(customIndicatorName) != null)
            {
                invalidCodes = CustomIndicatorStrategyResponse.InvalidCodes.CAPTION_IS_A_TECHNICAL_INDICATOR;
                return false;
            }

            if (AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(customIndicatorName) != null)
            {
                invalidCodes = CustomIndicatorStrategyResponse.InvalidCodes.CAPTION_IS_A_TECHNICAL_FUNCTION;
                return false;
            }

            // Only the keyword check ignores case here. The two earlier checks pass the name as
            // given to the other services.
            if(lstKeywords.Contains(customIndicatorName.ToLower()))
            {
                invalidCodes = CustomIndicatorStrategyResponse.InvalidCodes.CAPTION_IS_A_KEYWORD;
                return false;
            }

            invalidCodes = CustomIndicatorStrategyResponse.InvalidCodes.NONE;
            return true;
        }


        /// <summary>
        /// Returns false as soon as a cached entry with a different server id has the same caption,
        /// ignoring case, and true otherwise. Passing the entry's own server id therefore lets an
        /// entry keep its own caption. It compares the raw Caption, not the friendly caption.
        /// </summary>
        public bool IsCustomIndicatorNameAlreadUsed(string serverId,string customIndicatorNameFreindlyCaption)
        {
            foreach (CustomIndicatorStrategyInfo strategy in this.cachedCustomIndicators.Values)
            {
                if (strategy.ServerUniqueID != serverId && string.Equals(strategy.Caption, customIndicatorNameFreindlyCaption, StringComparison.InvariantCultureIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs synchronously. On failure the previous cache is kept unchanged. On success the
        /// loader's dictionary becomes the cache as returned.
        /// </summary>
        public void LoadCustomIndicatorsFromServer()
        {
            LoaderResponse<Dictionary<string, CustomIndicatorStrategyInfo>> response = this.customIndicatorStrategyLoader.GetAllCustomIndicatorsFromServer();

            if (response.IsSuccess == false)
            {
                return;
            }

            this.cachedCustomIndicators = response.Data;
        }

        public bool UserHaveCustomIndicatorsStrategies()
        {
            return this.cachedCustomIndicators.Count > 0;
        }

        /// <summary>
        /// Returns a new list, so callers can change the list without touching the cache. The
        /// entries themselves are the cached objects.
        /// </summary>
        public List<CustomIndicatorStrategyInfo> GetAllServerCustomIndicatorStrategy()
        {
            return new List<CustomIndicatorStrategyInfo>(this.cachedCustomIndicators.Values);
        }

        /// <summary>
        /// An entry counts as belonging to this workspace when the local formula store has a
        /// formula under its ClientUniqueID. The next method uses the opposite test, so between
        /// them each cached entry lands in exactly one of the two lists.
        /// </summary>
        public List<CustomIndicatorStrategyInfo> GetCustomIndicatorsAsStrategyFromThisWorkSpace()
        {
            List<CustomIndicatorStrategyInfo> customIndicatorAsStrategies = new List<CustomIndicatorStrategyInfo>();

            foreach (CustomIndicatorStrategyInfo customIndicatorStrategies in this.cachedCustomIndicators.Values)
            {
                ZenraNixFormula uploadedFormula = ZenraNixFormulasOperation.Instance.GetFormula(customIndicatorStrategies.ClientUniqueID);
                if (uploadedFormula != null)
                {
                    customIndicatorAsStrategies.Add(customIndicatorStrategies);
                }
            }

            return customIndicatorAsStrategies;
        }

        public List<CustomIndicatorStrategyInfo> GetCustomIndicatorsAsStrategyFromOtherWorkSpaces()
        {
            List<CustomIndicatorStrategyInfo> customIndicatorAsStrategies = new List<CustomIndicatorStrategyInfo>();

            foreach (CustomIndicatorStrategyInfo customIndicatorStrategies in this.cachedCustomIndicators.Values)
            {
                ZenraNixFormula uploadedFormula = ZenraNixFormulasOperation.Instance.GetFormula(customIndicatorStrategies.ClientUniqueID);
                if (uploadedFormula == null)
                {
                    customIndicatorAsStrategies.Add(customIndicatorStrategies);
                }
            }

            return customIndicatorAsStrategies;
        }

        /// <summary>
        /// Friendly captions are produced in dictionary enumeration order, so their order has no
        /// meaning.
        /// </summary>
        public List<string> GetAllServerCustomIndicatorStrategyCaptions()
        {
            List<string> strategyInfoCaptions = new List<string>();

            foreach (CustomIndicatorStrategyInfo strategyInfo in this.cachedCustomIndicators.Values)
            {
                strategyInfoCaptions.Add(GetCustomIndicatorFriendlyCaption(strategyInfo.Caption));
            }

            return strategyInfoCaptions;
        }


        /// <summary>
        /// Linear scan that compares the friendly form of each caption, ignoring case, and returns
        /// the first match. It returns the cached instance itself, so callers that change it change
        /// the cache.
        /// </summary>
        public CustomIndicatorStrategyInfo GetServerCustomIndicatorStrategyInfoByFriendlyCaption(string friendlyCaption)
        {
            foreach (CustomIndicatorStrategyInfo strategyInfo in this.cachedCustomIndicators.Values)
            {
                if(GetCustomIndicatorFriendlyCaption(strategyInfo.Caption).Equals(friendlyCaption, StringComparison.InvariantCultureIgnoreCase))
                {
                    return strategyInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// Scans the keys instead of using the indexer, so a server id that differs only in letter
        /// case still finds the entry.
        /// </summary>
        public CustomIndicatorStrategyInfo GetServerCustomIndicatorStrategyInfoByServerId(string serverId)
        {
            foreach (string existingStrategyServerId in this.cachedCustomIndicators.Keys)
            {
                if (existingStrategyServerId.Equals(serverId, StringComparison.InvariantCultureIgnoreCase))
                {
                    return this.cachedCustomIndicators[existingStrategyServerId];
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike the server id lookup, this uses ordinal == and is case-sensitive. It returns the
        /// first entry whose ClientUniqueID matches.
        /// </summary>
        public CustomIndicatorStrategyInfo GetServerCustomIndicatorStrategyInfoByClientUniqueID(string clientUniqueID)
        {
            foreach (string serverId in this.cachedCustomIndicators.Keys)
            {
                if (this.cachedCustomIndicators[serverId].ClientUniqueID == clientUniqueID)
                {
                    return this.cachedCustomIndicators[serverId];
                }
            }

            return null;
        }

        /// <summary>
        /// The dialog is modal over the indicator builder. Only an OK result yields a server id;
        /// any other result sets serverId to null and returns false. The cache is not reloaded
        /// here.
        /// </summary>
        public bool UploadCustomIndicator(IndicatorBuilderDialog owner, ZenraNixFormula formula, out string serverId)
        {
            UploadCustomIndicatorStrategyDialog dialog = new UploadCustomIndicatorStrategyDialog(new CustomIndicatorStrategyFormula(customIndicatorStrategyLoader, formula));
            if (dialog.ShowDialog(owner) == DialogResult.OK)
            {
                serverId = dialog.ServerId;
                return true;
            }

            serverId = null;
            return false;
        }

        /// <summary>
        /// Runs prepare, validate and update in that order on the calling thread, stopping at the
        /// first step that does not report SUCCESS and returning that step's response. The cache is
        /// not refreshed afterwards.
        /// </summary>
        public CustomIndicatorStrategyResponse UpdateCustomIndicatorOnServerOnThisThread(ZenraNixFormula formula)
        {
            CustomIndicatorStrategyFormula serverModel = new CustomIndicatorStrategyFormula(customIndicatorStrategyLoader, formula);

            // The false argument is passed through to Prepare unchanged.
            CustomIndicatorStrategyResponse prepareFormulaResponse = serverModel.Prepare(false);
            if (prepareFormulaResponse.Type == CustomIndicatorStrategyResponse.Types.SUCCESS)
            {
                CustomIndicatorStrategyResponse validateFormulaResponse = serverModel.Validate();
                if (validateFormulaResponse.Type == CustomIndicatorStrategyResponse.Types.SUCCESS)
                {
                    CustomIndicatorStrategyResponse updateResponse = serverModel.Update();
                    
                    return updateResponse;
                }

                return validateFormulaResponse;
            }

            return prepareFormulaResponse;
        }

        /// <summary>
        /// The result only reports whether the dialog closed with OK.
        /// </summary>
        public bool DeleteCustomIndicator(Control owner, string clientId)
        {
            DeleteCustomIndicatorStrategyDialog dialog = new DeleteCustomIndicatorStrategyDialog(clientId);
            if (dialog.ShowDialog(owner) == DialogResult.OK)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Expects a key of the form serverId_rest. A key with no underscore is rejected before any
        /// lookup. For example, "abc_1" looks up "abc" by server id, ignoring case.
        /// </summary>
        public bool IsCustomIndicator(string key)
        {
            string[] keyParts = key.Split('_');

            if (keyParts.Length < 2)
            {
                return false;
            }

            string id = keyParts[0];
            return GetServerCustomIndicatorStrategyInfoByServerId(id) != null;
        }

        /// <summary>
        /// Looks up the server id from the client id. Only when both the DeleteZenraNixIndicator
        /// call and the DeleteZenraNixIndicatorJava call succeed is the cache reloaded and the
        /// second response returned. A missing entry or any failed call yields a newly built
        /// response instead.
        /// </summary>
        public LoaderResponse<bool> DeleteCustomIndicatorFromServerOnThisThread(string clientId)
        {
            CustomIndicatorStrategyInfo strategyInfo = GetServerCustomIndicatorStrategyInfoByClientUniqueID(clientId);
            if (strategyInfo == null)
            {
                // Same construction as the failure result at the end of the method, so callers
                // cannot tell an unknown client id from a failed server call.
                return new LoaderResponse<bool>(false, false, false);
            }

            string serverUniqueID = strategyInfo.ServerUniqueID;

            LoaderResponse<bool> isDeletedFromServer = this.customIndicatorStrategyLoader.DeleteZenraNixIndicator(serverUniqueID);
            if (isDeletedFromServer.IsSuccess)
            {
                // The second call runs only after the first succeeds, and its response replaces
                // the first.
                isDeletedFromServer = this.customIndicatorStrategyLoader.DeleteZenraNixIndicatorJava(serverUniqueID);
                if (isDeletedFromServer.IsSuccess)
                {
                    // Reloads so the deleted entry leaves the cache. If the reload fails, the old
                    // cache, still holding the entry, is kept.
                    LoadCustomIndicatorsFromServer();
                    return isDeletedFromServer;
                }
            }

            return new LoaderResponse<bool>(false, false, false);
        }

        /// <summary>
        /// Returns false without asking TechnicalStrategyService when the user lacks the technical
        /// strategies feature or the client id is not in the cache.
        /// </summary>
        public bool IsCustomIndicatorIsUsedAsStrategy(string clientUniqueID)
        {
            CustomIndicatorStrategyInfo strategyInfo = GetServerCustomIndicatorStrategyInfoByClientUniqueID(clientUniqueID);
            if (AuthorizationService.Instance.IsAuthorized(global::Common.FeatureType.TECHNICAL_STRATEGIES_FEATURE) == false)
            {
                return false;
            }

            if (strategyInfo == null)
            {
                return false;
            }

            bool isUsed = TechnicalStrategyService.Instance.IsCustomIndicatorIsUsed(strategyInfo.ServerUniqueID);

            return isUsed;
        }

        /// <summary>
        /// Trims the caption, removes every occurrence of the identifier resource, then passes the
        /// result to TextUtils.ReplaceNonWordCharsWithUnderScore. Every caption comparison by
        /// friendly caption in this class goes through this method.
        /// </summary>
        public string GetCustomIndicatorFriendlyCaption(string caption)
        {
            return TextUtils.ReplaceNonWordCharsWithUnderScore(caption.Trim().Replace(Resources.technicalStrategiesCustomIndicatorIdentifier, ""));
        }

        public bool IsValidCustomIndicatorStrategyServerFormatWithInterval(string indicator, bool checkByCaption = true)
        {
            List<string> indicatorParts = new List<string>(indicator.Split('_'));

            if (indicatorParts.Count < 2)
            {
                return false;
            }

            int intervalIndex = 1;
            // Fewer than two tokens or an unknown interval name rejects the text before any
            // indicator lookup.
            if (TechnicalStrategyInterval.Instance.GetIntervalInfoFromIntervalName(indicatorParts[intervalIndex]) == null)
            {
                return false;
            }

            indicatorParts.RemoveAt(intervalIndex);

            // Joined with the separator resource rather than '_', so the result is in the form the
            // no-interval validator splits.
            indicator = string.Join(Resources.formulaParametersSeparator, indicatorParts.ToArray());

            return IsValidCustomIndicatorStrategyServerFormatWithoutInterval(indicator, checkByCaption);
        }

        /// <summary>
        /// checkByCaption chooses whether the first token is matched as a friendly caption or as a
        /// server id.
        /// </summary>
        public bool IsValidCustomIndicatorStrategyServerFormatWithoutInterval(string indicator, bool checkByCaption = true)
        {
            if (string.IsNullOrEmpty(indicator))
            {
                return false;
            }

            indicator = indicator.Trim();

            // The first element is the identifier and every remaining element is a parameter
            // value. The copy made from GetRange lets IsValidParameters remove items without
            // affecting formulaParts.
            List<string> formulaParts = FormulaUtilities.SplitServerFormatIndicatorParams(indicator, false);
            string idOrCaption = formulaParts[0];
            List<string> paramsValues = new List<string>(formulaParts.GetRange(1, formulaParts.Count - 1));

            CustomIndicatorStrategyInfo strategyInfo = null;
            if (checkByCaption)
            {
                strategyInfo = GetServerCustomIndicatorStrategyInfoByFriendlyCaption(idOrCaption);
            }

            else
            {
                strategyInfo = GetServerCustomIndicatorStrategyInfoByServerId(idOrCaption);
            }

            // Entries missing from the cache are accepted when the local store has a formula
            // uploaded by another user under that caption or server id. Their parameters are not
            // checked at all.
            if (strategyInfo == null)
            {
                ZenraNixFormula formula = null;
                if (checkByCaption)
                {
                    formula = ZenraNixFormulasOperation.Instance.GetZenraNixFormulaUploadedByAnotherUserByCaption(idOrCaption);
                }

                else
                {
                    formula = ZenraNixFormulasOperation.Instance.GetZenraNixFormulaUploadedByAnotherUserByServerId(idOrCaption);
                }

                return formula != null;
            }

            // The parameter count must equal the number of parameters defined on the cached entry.
            return IsValidParameters(paramsValues, strategyInfo.LstParams.Count); 
        }

        /// <summary>
        /// Accepts an optional trailing candle-delay token, then requires exactly
        /// originalParamsCount values, each numeric. For example, with two defined parameters, [3,
        /// 5, prefix+7] passes: the delay 7 is in range and is removed, leaving two numeric values.
        /// [3, 5, prefix+60] fails on the range, and [3] fails on the count.
        /// </summary>
        private bool IsValidParameters(List<string> indicatorParams, int originalParamsCount)
        {
            // The prefix test ignores case. The value is lower-cased before the prefix length is
            // cut off, so only the digits after the prefix remain to test.
            if (indicatorParams.Count > 0 && indicatorParams[indicatorParams.Count - 1].StartsWith(Resources.candleDelayValuePrefix, StringComparison.OrdinalIgnoreCase))
            {
                string delayAsString = indicatorParams[indicatorParams.Count - 1].ToLower().Remove(0, Resources.candleDelayValuePrefix.Length);
                if (!ConversionUtils.IsNumeric(delayAsString))
                {
                    return false;
                }

                int delayAsInt = ConversionUtils.ToInt(delayAsString);
                // Zero, negative values and anything above MAX_CANDLE_DELAY are rejected.
                if (delayAsInt < 1 || delayAsInt > MAX_CANDLE_DELAY)
                {
                    return false;
                }

                // Removed so that the count check below sees only real parameter values.
                indicatorParams.RemoveAt(indicatorParams.Count - 1);
            }

            if (originalParamsCount != indicatorParams.Count)
            {
                return false;
            }

            for (int i = 0; i < originalParamsCount; i++)
            {
                if (IsValidParameterValue(indicatorParams[i]) == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Converts the client formula text to server format and then applies the server-format
        /// rules unchanged.
        /// </summary>
        public bool IsValidCustomIndicatorStrategyClientFormatWithoutInterval(string indicatorFormula, bool checkByCaption = true)
        {
            string serverFormat = AvailableTechnicalIndicators.Instance.ConvertIndicatorsToServerFormat(indicatorFormula);

            return IsValidCustomIndicatorStrategyServerFormatWithoutInterval(serverFormat, checkByCaption);
        }

        /// <summary>
        /// Each parameter only has to pass ConversionUtils.IsNumeric; no range is checked here.
        /// </summary>
        private bool IsValidParameterValue(string paramValue)
        {
            if (ConversionUtils.IsNumeric(paramValue) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds an indicator from text of the form caption_p1_p2[_delay]. It returns null for
        /// empty text or an unknown caption, and otherwise returns a clone whose parameter values
        /// and candle delay come from the text.
        /// </summary>
        public CustomIndicatorStrategyInfo CreateIndicatorFromText(string indicator)
        {
            if (string.IsNullOrEmpty(indicator))
            {
                return null;
            }

            string[] keyParts = indicator.Split('_');

            string id = keyParts[0];
            // Everything after the first token and its separator. For "name_3_5" this gives "3_5",
            // and a text with no '_' gives an empty string.
            string paramsCombined = keyParts.Length == 1 ? "" : indicator.Substring((id + Resources.formulaParametersSeparator).Length);

            // Although the token is stored as id, it is matched as a friendly caption, not as a
            // server id.
            CustomIndicatorStrategyInfo customIndicatoryInfo = GetServerCustomIndicatorStrategyInfoByFriendlyCaption(keyParts[0]);
            if (customIndicatoryInfo == null)
            {
                return null;
            }

            // Cloned so the values written below do not change the cached entry shared by other
            // lookups.
            customIndicatoryInfo = customIndicatoryInfo.Clone();

            // When the last token carries the delay prefix, it sets CandleDelay and is stripped
            // from the parameter text. For "name_3_prefix7", the delay becomes 7 and the parameter
            // text becomes "3" once the trailing separator is trimmed.
            if (keyParts[keyParts.Length-1].StartsWith(Resources.candleDelayValuePrefix, StringComparison.OrdinalIgnoreCase))
            {
                customIndicatoryInfo.CandleDelay = ConversionUtils.ToInt(keyParts[keyParts.Length-1].ToLower().Replace(Resources.candleDelayValuePrefix, ""));

                paramsCombined = paramsCombined.Replace(keyParts[keyParts.Length - 1], "");
                if (paramsCombined.EndsWith(Resources.formulaParametersSeparator))
                {
                    paramsCombined = paramsCombined.Substring(0, paramsCombined.Length - 1);
                }
            }

            // Values are assigned by position: the i-th token goes to LstParams[i]. Text with no
            // parameters keeps the cloned defaults.
            if (string.IsNullOrEmpty(paramsCombined) == false)
            {
                string[] parameters = paramsCombined.Split('_');

                for (int i = 0; i < parameters.Length; i++)
                {
                    customIndicatoryInfo.LstParams[i].Value = parameters[i];
                }
            }

            return customIndicatoryInfo;
        }

        /// <summary>
        /// Returns true for any character other than a letter, a digit or a space, and for a space
        /// that follows another space. lastChar starts as a space, so a leading space counts too.
        /// For example, "My Ind" passes, while " My", "My  Ind" and "My-Ind" are rejected. A single
        /// trailing space and an empty string pass.
        /// </summary>
        public bool ContainsUnAllowedCharsForCustomIndicatorAsStrategy(string yourString)
        {
            char lastChar = ' ';

            foreach (char c in yourString)
            {
                if (char.IsLetterOrDigit(c))
                {
                    lastChar = c;
                    continue;
                }

                if (c == ' ')
                {
                    if (lastChar == ' ')
                    {
                        return true;
                    }

                    lastChar = c;
                    continue;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Matches the signature of the loader's send method, so that call can be started
        /// asynchronously through BeginInvoke.
        /// </summary>
        private delegate LoaderResponse<bool> SendCustomIndicatorUploadOrUpdateFailReasonToServerDelegate(string reason);
        /// <summary>
        /// Sends a reason to the server only for INVALID responses that carry something specific:
        /// an unsupported identifier, an unsupported indicator or function name, or the fourth
        /// extra message of an incorrect server format. Every other case returns without sending.
        /// Any exception is logged and not rethrown.
        /// </summary>
        public void LogCustomIndicatorUploadOrUpdateFailReason(CustomIndicatorStrategyResponse response)
        {
            try
            {
                if (response.Type != CustomIndicatorStrategyResponse.Types.INVALID)
                {
                    return;
                }

                string reason = null;
                // Most codes leave reason null and so send nothing. Only the two conversion cases
                // and the server-format case can set it.
                switch (response.Code)
                {
                    case CustomIndicatorStrategyResponse.InvalidCodes.NONE:
                    case CustomIndicatorStrategyResponse.InvalidCodes.INTERNET_CONNECTION:
                    case CustomIndicatorStrategyResponse.InvalidCodes.EMPTY_CAPTION:
                    case CustomIndicatorStrategyResponse.InvalidCodes.CAPTION_CONTAINS_UNSUPPORTED_CHARS:
                    case CustomIndicatorStrategyResponse.InvalidCodes.CAPTION_IS_A_KEYWORD:
                    case CustomIndicatorStrategyResponse.InvalidCodes.CAPTION_IS_A_TECHNICAL_INDICATOR:
                    case CustomIndicatorStrategyResponse.InvalidCodes.CAPTION_IS_A_TECHNICAL_FUNCTION:
                    case CustomIndicatorStrategyResponse.InvalidCodes.EMPTY_CLIENT_FORMULA_ID:
                    case CustomIndicatorStrategyResponse.InvalidCodes.EMPTY_CLIENT_FORMULA:
                    case CustomIndicatorStrategyResponse.InvalidCodes.NO_SERVER_VERSION_OF_THIS_FORMULA:
                    case CustomIndicatorStrategyResponse.InvalidCodes.UPDATE_FAILED:
                    case CustomIndicatorStrategyResponse.InvalidCodes.UPDATE_JAVA_SERVER_FAILED:
                    case CustomIndicatorStrategyResponse.InvalidCodes.FAILED_UPLOAD:
                    case CustomIndicatorStrategyResponse.InvalidCodes.SESSION_EXPIRED:
                        break;

                    case CustomIndicatorStrategyResponse.InvalidCodes.CAPTION_IS_ALEADY_USED:
                        break;

                    case CustomIndicatorStrategyResponse.InvalidCodes.CONVERSION_FAILED:
                        // Each details object is cast to the subtype that matches its reported
                        // fail reason.
                        switch (response.FailedConversionDetails.ConversionFailReason)
                        {
                            case ConversionFailReasonType.IdentifierFailed:
                                reason = ((FailedFormulaConversionDetails_Identifier)response.FailedConversionDetails).UnSupportedIdentifierName;
                                break;

                            case ConversionFailReasonType.FunctionFailed:
                                FailedFormulaConversionDetails_Function function = (FailedFormulaConversionDetails_Function)response.FailedConversionDetails;
                                // A function failure whose reason is the enum's default value
                                // sends nothing.
                                if (function.ConvertFunctionFailReason == default(ZenraNixFunctionsVisitor.ConvertFunctionFailReasonType))
                                {
                                    return;
                                }

                                reason = function.UnSupportedIndicatorOrFunctionName;
                                break;

                            case ConversionFailReasonType.NoMainFormulaFound:
                            case ConversionFailReasonType.MoreThanOneMainFormulaFound:
                            case ConversionFailReasonType.StaticValueFormula:
                            case ConversionFailReasonType.TheOutputIsStaticData:
                            case ConversionFailReasonType.NCalcParsingFailed:
                                    return;
                        }

                        break;

                    // Slow formulas are skipped. Otherwise the reason is ExtraMessages[3], so at
                    // least four messages are required.
                    case CustomIndicatorStrategyResponse.InvalidCodes.INCORRECT_SERVER_FORMAT:
                        if (response.IsSlowFormula)
                        {
                            return;
                        }
                        if (response.ExtraMessages == null || response.ExtraMessages.Count < 4)
                        {
                            return;
                        }

                        reason = response.ExtraMessages[3];
                        break;
                }
                if (string.IsNullOrEmpty(reason))
                {
                    return;
                }
                // BeginInvoke runs the send without waiting for it. No callback is passed and
                // EndInvoke is never called, so the send's result is not read here.
                SendCustomIndicatorUploadOrUpdateFailReasonToServerDelegate d = customIndicatorStrategyLoader.SendCustomIndicatorUploadOrUpdateFailReasonLogToServer;
                d.BeginInvoke(reason, null, null);
            }
            catch (Exception exc)
            {
                // Catches failures from building the reason, such as the casts above, and from
                // starting the send, so logging never breaks the upload or update flow.
                ServerLogger.Instance.LogError(exc);
            }
        }
 
        #endregion

    }
}
