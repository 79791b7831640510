using System;
using System.Collections.Generic;
using Common;
using Common.ServerLogger;
using TickerChartLive.Loaders;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.MarketScope
{
    /// <summary>
	/// MarketScope Service for fetching market scope alarm records
	/// </summary>
    public class MarketScopeService
    {
        private static MarketScopeService _instance;
        private TickerChartLive.Loaders.MarketScope.MarketScopeLoader _apiLoader;

        /// <summary>
        /// Retreive the instance of this class
        /// </summary>
        public static MarketScopeService Instance
        {
            get
            {
                //Create the instance of the class is it is not exist
                if (_instance == null)
                {
                    _instance = new MarketScopeService();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Hidden constructor, to allow always having a single instance of the class at run time
        /// </summary>
        private MarketScopeService()
        {
            _apiLoader = new TickerChartLive.Loaders.MarketScope.MarketScopeLoader();
        }

        /// <summary>
        /// Get alarm triggered records for the given markets by polling server API
        /// </summary>
        /// <param name="markets"></param>
        /// <param name="callBack"></param>
        public void GetAlarmRecords(List<string> markets, DelegateGetMarketScopeRecordsCallBack callBack)
        {
            // Markets are loaded one after another with blocking calls on the calling thread; only
            // the callback moves to the UI thread.
            List<MarketScopeRecordInfo> responseAlarmRecords = new List<MarketScopeRecordInfo>();
            foreach (string market in markets)
            {
                LoaderResponse<List<MarketScopeRecordInfo>> resultResponse = _apiLoader.GetMarketScopeHistoricalData(market);
                // A market whose response has no data is skipped. If every market is empty, the
                // callback still runs with an empty list.
                if (resultResponse.Data != null)
                {
                    responseAlarmRecords.AddRange(resultResponse.Data);
                }
            }
            //Sort
            responseAlarmRecords.Sort((x, y) => y.GMTTime.CompareTo(x.GMTTime));
            // The list is sorted in descending order of GMTTime, so the newest records come first.
            // The callback runs later on the UI thread and receives the list as its single
            // argument.
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { responseAlarmRecords });
        }

        /// <summary>
        /// Defining of callback method
        /// </summary>
        /// <param name="marketAlarmRecords"></param>
        public delegate void DelegateGetMarketScopeRecordsCallBack(List<MarketScopeRecordInfo> marketAlarmRecords);
    }

    /// <summary>
    /// Class containing actions (Like New Low, new High, Advance Decline) used for auto complete in new market scope form
	/// </summary>
    public class ActionInfo
    {
        /// <summary>
        /// The key identifies the action and the caption is the translated text shown to the user.
        /// </summary>
        private string _actionKey;
        private string _actionCaption;

        public string ActionKey
        {
            get { return _actionKey; }
            set { _actionKey = value; }
        }

        public string ActionCaption
        {
            get { return _actionCaption; }
            set { _actionCaption = value; }
        }

        public ActionInfo(string aKey, string aCaption)
        {
            ActionKey = aKey;
            ActionCaption = aCaption;
        }
    }

    /// <summary>
    /// Class containing signals (like AVGDEC positive or negative) used for auto complete in new market scope form
	/// </summary>
    public class SignalInfo
    {
        /// <summary>
        /// Values is null until it is assigned.
        /// </summary>
        private SignalCategory _signalCategory;
        private string _signalKey;
        private string _signalCaption;
        private string _signalEquation;
        private Dictionary<string, SignalValueInfo> _values;

        public SignalCategory SignalCategory
        {
            get { return _signalCategory; }
            set { _signalCategory = value; }
        }

        public string SignalKey
        {
            get { return _signalKey; }
            set { _signalKey = value; }
        }

        public string SignalCaption
        {
            get { return _signalCaption; }
            set { _signalCaption = value; }
        }

        public string SignalEquation
        {
            get { return _signalEquation; }
            set { _signalEquation = value; }
        }

        public Dictionary<string, SignalValueInfo> Values
        {
            get { return _values; }
            set { _values = value; }
        }
    }

    /// <summary>
    /// Class containing signals (like FVX for AVGDEC) used for auto complete in new market scope form signal values
	/// </summary>
    public class SignalValueInfo
    {
        private string _value;
        private bool _isPositive;
        private string _displayText;


        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public bool IsPositive
        {
            get { return _isPositive; }
            set { _isPositive = value; }
        }

        public string DisplayText
        {
            get { return _displayText; }
            set { _displayText = value; }
        }
    }

    /// <summary>
    /// Class containing all actions available to be used as suggection
    /// </summary>
    public class AvailableActions
    {
        private static AvailableActions _instance;

        private List<ActionInfo> _availableActions;

        /// <summary>
        /// Retreive the instance of this class
        /// </summary>
        public static AvailableActions Instance
        {
            get
            {
                //Create the instance of the class is it is not exist
                if (_instance == null)
                {
                    _instance = new AvailableActions();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Hidden constructure, to allow always having a single instance of the class at run time
        /// </summary>
        private AvailableActions()
        {
            // The list is created before filling, so it is empty rather than null if filling
            // fails.
            _availableActions = new List<ActionInfo>();
            try
            {
                FillAvailableActions();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Fill available actions with initial values
        /// </summary>
        private void FillAvailableActions()
        {
            // Each caption passes its own index, 0 to 21, to ArabizingFormText, so the index
            // follows the position in this list. An exception stops the list at the entries added
            // so far.
            try
            {
                //Actions
                _availableActions.Add(new ActionInfo("ATL250", TcTextTranslation.ArabizingFormText("Above 250 day low", 0)));
                _availableActions.Add(new ActionInfo("ATL100", TcTextTranslation.ArabizingFormText("Above 100 day low", 1)));
                _availableActions.Add(new ActionInfo("ATL50", TcTextTranslation.ArabizingFormText("Above 50 day low", 2)));
                _availableActions.Add(new ActionInfo("ATL25", TcTextTranslation.ArabizingFormText("Above 25 day low", 3)));
                _availableActions.Add(new ActionInfo("ATL10", TcTextTranslation.ArabizingFormText("Above 10 day low", 4)));
                _availableActions.Add(new ActionInfo("ATL5", TcTextTranslation.ArabizingFormText("Above 5 day low", 5)));
                _availableActions.Add(new ActionInfo("ATL", TcTextTranslation.ArabizingFormText("New Low", 6)));
                _availableActions.Add(new ActionInfo("ATH250", TcTextTranslation.ArabizingFormText("Above 250 day high", 7)));
                _availableActions.Add(new ActionInfo("ATH100", TcTextTranslation.ArabizingFormText("Above 100 day high", 8)));
                _availableActions.Add(new ActionInfo("ATH50", TcTextTranslation.ArabizingFormText("Above 50 day high", 9)));
                _availableActions.Add(new ActionInfo("ATH25", TcTextTranslation.ArabizingFormText("Above 25 day high", 10)));
                _availableActions.Add(new ActionInfo("ATH10", TcTextTranslation.ArabizingFormText("Above 10 day high", 11)));
                _availableActions.Add(new ActionInfo("ATH5", TcTextTranslation.ArabizingFormText("Above 5 day high", 12)));
                _availableActions.Add(new ActionInfo("ATH", TcTextTranslation.ArabizingFormText("New High", 13)));
                _availableActions.Add(new ActionInfo("AVGDEC", TcTextTranslation.ArabizingFormText("Average% gain-loss", 14)));
                _availableActions.Add(new ActionInfo("RNGDEC", TcTextTranslation.ArabizingFormText("Range% gain-loss", 15)));
                _availableActions.Add(new ActionInfo("ATMA250", TcTextTranslation.ArabizingFormText("Above 250 day moving average", 16)));
                _availableActions.Add(new ActionInfo("ATMA100", TcTextTranslation.ArabizingFormText("Above 100 day moving average", 17)));
                _availableActions.Add(new ActionInfo("ATMA50", TcTextTranslation.ArabizingFormText("Above 50 day moving average", 18)));
                _availableActions.Add(new ActionInfo("ATMA25", TcTextTranslation.ArabizingFormText("Above 25 day moving average", 19)));
                _availableActions.Add(new ActionInfo("ATMA10", TcTextTranslation.ArabizingFormText("Above 10 day moving average", 20)));
                _availableActions.Add(new ActionInfo("ATMA5", TcTextTranslation.ArabizingFormText("Above 5 day moving average", 21)));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Retreive all keys
        /// </summary>
        /// <returns></returns>
        public string[] GetAllActionsKeys()
        {
            try
            {
                // Count - 1 + 1 equals Count, so an empty list gives an empty array.
                string[] result = new string[_availableActions.Count - 1 + 1];
                for (int i = 0; i < _availableActions.Count; i++)
                {
                    // Keys are upper-cased. A null key throws, is logged, and yields an empty
                    // array.
                    result[i] = _availableActions[i].ActionKey.ToUpper();
                }
                return result;

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return new string[] { };
        }

        /// <summary>
        /// Retreive all actions
        /// </summary>
        /// <returns></returns>
        public ActionInfo[] GetAllActions()
        {
            try
            {
                ActionInfo[] result = new ActionInfo[_availableActions.Count - 1 + 1];
                for (int i = 0; i < _availableActions.Count; i++)
                {
                    // The array is new, but it holds the same ActionInfo instances as the list, so
                    // edits to them are visible everywhere.
                    result[i] = _availableActions[i];
                }
                return result;

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return new ActionInfo[] { };
        }

        /// <summary>
        /// Get action description text based on its pass key
        /// </summary>
        /// <param name="actionKey"></param>
        /// <returns></returns>
        public string GetActionCaption(string actionKey)
        {
            try
            {
                foreach (ActionInfo actionInfo in _availableActions)
                {
                    // The comparison ignores case. A null actionKey throws, is logged, and yields
                    // "".
                    if (actionInfo.ActionKey.ToUpper() == actionKey.ToUpper())
                    {
                        return actionInfo.ActionCaption;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            // Unknown keys also return the empty string.
            return "";
        }
    }
}
