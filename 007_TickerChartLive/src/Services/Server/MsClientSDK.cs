/*
 * Bridges a native charting SDK to the application: it registers callbacks so the native library
 * can ask for real-time subscriptions, their cancellation and history bars, and it forwards each
 * request to handler delegates supplied by the caller. A single instance is built through create,
 * and then Initialize must run. If on-demand updating is off in the application settings,
 * Initialize instead opens a TCP listener; once a client connects, it switches the setting on and
 * calls Initialize again. RTSymbols maps each subscribed symbol to its native transaction id: the
 * request and stop callbacks maintain it, and SendRealTimeUpdate reads it to route updates back
 * through OnRealTimeData. History requests run on a background delegate call and are answered
 * through OnHistoryData.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Common.ServerLogger;
using Common;
using TickerChartLive.Services.Markets;
using System.Collections;
using TickerChartLive.Services.ApplicationProperties;
using System.Threading;

namespace TickerChartLive.Services.Server
{
    public class MsClientSDK
    {

        #region DLL Import

        /// <summary>
        /// Starts the native SDK; it is reached only through IsSdkInitialized, and its result
        /// decides whether Initialize goes on to register callbacks.
        /// </summary>
        [DllImport(@"RTSoft.SDK.MS.Static.dll",
        ExactSpelling = true,
        SetLastError = true,
        CharSet = CharSet.Ansi)]
        static extern bool SdkInitialize();

        /// <summary>
        /// The three overloads share one native entry point and differ only in the callback
        /// delegate type they marshal; the option id picks which native hook receives the function
        /// pointer.
        /// </summary>
        [DllImport(@"RTSoft.SDK.MS.Static.dll", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Ansi)]
        [CLSCompliant(false)]
        private static extern bool SetOption(uint dwOptionId, HistoryRequestCallback vParamIn);

        [DllImport(@"RTSoft.SDK.MS.Static.dll", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Ansi)]
        [CLSCompliant(false)]
        private static extern bool SetOption(uint dwOptionId, RealTimeRequestCallback vParamIn);

        [DllImport(@"RTSoft.SDK.MS.Static.dll", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Ansi)]
        [CLSCompliant(false)]
        private static extern bool SetOption(uint dwOptionId, SymbolRequestCallback vParamIn);

        /// <summary>
        /// Hands a block of history bars back to the native side under the transaction id it
        /// supplied; uDataCount tells how many array entries are valid, isLastBlock ends the series
        /// and isNoData marks an empty answer.
        /// </summary>
        [DllImport(@"RTSoft.SDK.MS.Static.dll", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Ansi)]
        [CLSCompliant(false)]
        private static extern void OnHistoryData
        (
            uint dwTransactionId,         //IN - request ID
            string szSymbol,              //IN - symbol name
            ref SHistoryRequest pHistoryRequest,   //IN - history request
            //IN - array of data
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 64)] SBarData[] arrData,
            uint uDataCount,              //IN - number of bars
            bool isLastBlock,             //IN - true if last block of data in series
             bool isNoData
        );

        /// <summary>
        /// Pushes real-time updates for a symbol under the transaction id the native side gave when
        /// it asked for the subscription; uDataCount is the number of entries sent.
        /// </summary>
        [DllImport(@"RTSoft.SDK.MS.Static.dll", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Ansi)]
        [CLSCompliant(false)]
        private static extern void OnRealTimeData
        (
                uint dwTransactionId,         //IN - request ID
            string szSymbol,              //IN - symbol name
        //IN - array of real time data
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 100)] SRealTimeData[] arrData,
            ulong uDataCount              //IN - number of updates
        );

        #endregion

        #region DLL Import Options

        /// <summary>
        /// Option ids for SetOption that choose which native request hook a callback is bound to.
        /// </summary>
        public const int FUNCTION_STOP_REALTIME = 20;
        public const int FUNCTION_REQ_REALTIME = 23;
        public const int FUNCTION_REQ_HISTORY = 19;

        #endregion

        #region Data constants

        //Fields IDs
        public const int FID_LAST = 0;   //Last Trade price                 
        public const int FID_BID = 1;   //Bid price                        
        public const int FID_ASK = 2;   //Ask price                        
        public const int FID_DAILY_HIGH = 3;   //Daily high										  
        public const int FID_DAILY_LOW = 4;   //Daily low                        
        public const int FID_DAILY_OPEN = 5;   //Daily open                       
        public const int FID_PREV_CLOSE = 7;   //Previous close                   
        public const int FID_CHANGE = 8;   //Price change                     
        public const int FID_TRADEVOLUME = 10;  //Trade volume                     
        public const int FID_DAILY_TOTALVOLUME = 11;  //Daily total volume               
        public const int FID_BIDSIZE = 13;  //Bid size                         
        public const int FID_ASKSIZE = 14;  //Ask size						                   

        //Data types
        public const int T_DOUBLE = 4;   //Double typed data                
        /// <summary>
        /// Type codes for SRealTimeData.dataType, which tell whether the shared slot at offset 16
        /// is read as dbValue or dwValue.
        /// </summary>
        public const int T_ULONG = 7;   //Unsigned long data type          									  

        #endregion

        #region Data structs

        //Union for data storage
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct UnionData
        {
            /// <summary>
            /// Both members start at offset 0, so writing one overwrites the other; dwValue covers
            /// only the first 4 of the 8 bytes.
            /// </summary>
            [FieldOffset(0)]
            public double dbValue;     //Double value
            [FieldOffset(0)]
            public uint dwValue;     //Integer value
        };

        //Structure of real time data
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct SRealTimeData
        {
            /// <summary>
            /// Fixed 24-byte layout: 8 bytes of date, two 4-byte ids, then an 8-byte value slot
            /// shared by dbValue and dwValue.
            /// </summary>
            [FieldOffset(0)]
            public double date;     //Quote creation date
            [FieldOffset(8)]
            public uint dataType;     //Data type
            [FieldOffset(12)]
            public uint id;     //Field ID
            [FieldOffset(16)]
            public double dbValue;    //Double value: to be used for FID_LAST, FID_BID, FID_ASK and FID_DAILYHIGH fields
            /// <summary>
            /// Overlaps dbValue, so only the member matching dataType holds a meaningful value.
            /// </summary>
            [FieldOffset(16)]
            public UInt32 dwValue;   //Integer value: to be used for FID_TRADEVOLUME, FID_DAILYVOLUME, FID_BIDSIZE and FID_ASKSIZE fields
        };

        //Structure of history data
        [StructLayout(LayoutKind.Explicit, Size = 48)]
        public struct SBarData
        {
            /// <summary>
            /// 48-byte bar: five 8-byte doubles at offsets 0 to 32, followed by two 4-byte counters
            /// at 40 and 44.
            /// </summary>
            [FieldOffset(0)]
            public Double time;     //The latest date/time of bar period ( Open, High, Low, Close, Volume, Open Interest within this period)
            [FieldOffset(8)]
            public Double open;     //Daily open – the first up tick of the time period
            [FieldOffset(16)]
            public Double high;   //Daily high – the highest up tick of the time period
            [FieldOffset(24)]
            public Double low;    //Daily low – the lowest up tick of the time period
            [FieldOffset(32)]
            public Double close;  //Daily close  - the last up tick of the time period
            [FieldOffset(40)]
            public UInt32 oi;     //Open interest
            [FieldOffset(44)]
            public UInt32 volume; //Volume
        };

        //Resolution types enumeration
        public enum ResolutionType
        {
            /// <summary>
            /// RequestHistoricalDataByVal casts resolnId straight to this enum, so an id not listed
            /// here passes through as an unnamed value.
            /// </summary>
            RESOLUTIONID_TICK = 1,  //Tick
            RESOLUTIONID_MINUTE = 2,  //Minute
            RESOLUTIONID_DAY = 4,  //Day
            RESOLUTIONID_MONTH = 6   //Month

        };


        //Structure of history request
        [StructLayout(LayoutKind.Explicit)]
        public struct SHistoryRequest
        {
            /// <summary>
            /// Offsets leave no alignment gaps: a 2-byte resolution id, a 4-byte quantity at 2,
            /// then two doubles at 6 and 14.
            /// </summary>
            [FieldOffset(0)]
            public ushort resolnId;
            [FieldOffset(2)]
            public uint resolnQty;
            [FieldOffset(6)]
            public double start;
            [FieldOffset(14)]
            public double stop;
        };		

        #endregion 

        #region Data delegates

        //Realtime request, stop request delegates
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void RealTimeRequestCallback(uint dwTransactionId, string szSymbol);

        //Symbol request delegate
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void SymbolRequestCallback(uint dwTransactionId, string szSymbol);

        //History data delegate
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void HistoryRequestCallback(uint dwTransactionId, string szSymbol, ref SHistoryRequest pHistoryRequest);

        //RTRequestDelegate will be a delegate (wrapper) that our main designer class (i.e. Dem_Designer), will implement
        //and that wrapper should invoke the function that will load the real-time data.
        public delegate void RTRequestDelegate(string Symbol);
        /// <summary>
        /// Handler for cancellations; OnRealTimeStop calls it once per symbol, after removing that
        /// symbol from RTSymbols.
        /// </summary>
        public delegate void RTStopDelegate(string Symbol);        
        
        //definition that delegate for loading and exporting history data
        public delegate SBarData[] HistoricalDataDelegate(string symbol, double dFrom, double dTo, ResolutionType dataType, int interval);


        #endregion

        #region Local data

        private Form callerForm;
        /// <summary>
        /// The callback delegates live in fields so they stay reachable while the native library
        /// holds the function pointers given to SetOption; a collected delegate would leave those
        /// pointers invalid.
        /// </summary>
        private HistoryRequestCallback myHistRequestDel;
        private RealTimeRequestCallback myRTRequest;
        private RealTimeRequestCallback myRTStop;
        private RTRequestDelegate rtreq;
        private RTStopDelegate rtstop;
        private HistoricalDataDelegate histReq;
        /// <summary>
        /// Symbol to native transaction id, stored as a boxed uint; each symbol appears at most
        /// once because OnRealTimeRequest ignores repeats.
        /// </summary>
        private Hashtable RTSymbols;
        /// <summary>
        /// Non-null only while waiting for the on-demand probe connection;
        /// CloseZenraNixRunningListener resets it to null.
        /// </summary>
        TcpListener tcpListener;
        /// <summary>
        /// Set inside IsSdkInitialized before SdkInitialize is called, so it stays true even if
        /// that call fails or throws. From then on, Initialize skips SDK start-up and callback
        /// registration and returns true.
        /// </summary>
        private bool odZenraNixRunningChecked;

        #endregion


        /// <summary>
        /// Set by create; GetInstance returns null until create has run.
        /// </summary>
        public static MsClientSDK _Instatnce;

        /// <summary>
        /// Builds the instance on the first call only; later calls return the existing one and
        /// ignore their arguments, so the first handlers stay in force.
        /// </summary>
        public static MsClientSDK create(ref Form callerForm, RTRequestDelegate realTimeRequestHandler, RTStopDelegate realTimeStopHandler, HistoricalDataDelegate historicalDataRequestHandler)
        {

            if (_Instatnce == null)
            {
                _Instatnce = new MsClientSDK(callerForm, realTimeRequestHandler, realTimeStopHandler, historicalDataRequestHandler);
            }

            return _Instatnce;
        }

        public static MsClientSDK GetInstance()
        {
            return _Instatnce;
        }

        /// <summary>
        /// Binds the callback fields to this instance's handlers so Initialize can pass them to
        /// SetOption; the caller's handlers are stored for later forwarding.
        /// </summary>
        private MsClientSDK(Form callerForm, RTRequestDelegate realTimeRequestHandler, RTStopDelegate realTimeStopHandler, HistoricalDataDelegate historicalDataRequestHandler)
        {
            myHistRequestDel = OnHistoryRequest;
            myRTRequest = OnRealTimeRequest;
            myRTStop = OnRealTimeStop;

            try
            {
                this.callerForm = callerForm;
                RTSymbols = new Hashtable();

                this.rtstop = realTimeStopHandler;
                this.rtreq = realTimeRequestHandler;
                this.histReq = historicalDataRequestHandler; 
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }           

        }

        /// <summary>
        /// Returns true when on-demand updating is enabled and either the SDK start-up was already
        /// attempted, or SdkInitialize and the first two SetOption calls all succeed. When the
        /// setting is off, it starts the probe listener and returns false; exceptions are logged
        /// and also give false.
        /// </summary>
        public bool Initialize()
        {

            try
            {
                if (!ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.EnableOnDemandUpdateZenraNix)
                {                   
                    DetectIsZenraNixOnDemandRunning();
                    return false;
                }

                if (!odZenraNixRunningChecked)
                {
                    if (IsSdkInitialized())
                    {
                        if (SetOption(FUNCTION_REQ_REALTIME, myRTRequest))
                        {
                            if (SetOption(FUNCTION_REQ_HISTORY, myHistRequestDel))
                            {
                                // Registered last, and its result is not checked, so Initialize
                                // still returns true if this call fails.
                                SetOption(FUNCTION_STOP_REALTIME, myRTStop);

                                
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Opens the listener at most once: while tcpListener is non-null, repeated calls from
        /// Initialize do nothing.
        /// </summary>
        private void DetectIsZenraNixOnDemandRunning()
        {
            try
            {
                if (tcpListener == null)
                {
                    // Listens on every local address at port 2189 and waits asynchronously for one
                    // connection.
                    tcpListener = new TcpListener(System.Net.IPAddress.Any, 2189);
                    tcpListener.Start();
                    tcpListener.BeginAcceptTcpClient(new AsyncCallback(DoAcceptSocketCallback), tcpListener);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs when the pending accept completes. It closes the accepted socket at once, since
        /// only the fact of a connection is used, then switches the setting on, closes the
        /// listener, and reruns Initialize after a 2-second pause, which now takes the SDK start-up
        /// path. The inner catch swallows accept failures, so these steps still run if ending the
        /// accept throws.
        /// </summary>
        private void DoAcceptSocketCallback(IAsyncResult ar)
        {
            try
            {
                TcpListener tmpListener = ar.AsyncState as TcpListener;

                if (tmpListener != null)
                {
                    try
                    {
                        tmpListener.EndAcceptSocket(ar).Close();
                    }
                    catch (Exception) { }
                }
              
                // ZenraNix is Running!                       
                ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.EnableOnDemandUpdateZenraNix = true;

                // Releases the port before Initialize runs again.
                CloseZenraNixRunningListener();
                // Take a break and come back from another place!
                Thread.Sleep(2000);
                Initialize();

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Closing the underlying socket ends any pending accept; clearing the field lets
        /// DetectIsZenraNixOnDemandRunning open a new listener later.
        /// </summary>
        private void CloseZenraNixRunningListener()
        {
            if (tcpListener != null)
            {
                tcpListener.Server.Close();
                tcpListener = null;
            }
        }

        [DebuggerHidden]
        private bool IsSdkInitialized()
        {
            try
            {
                if (this.odZenraNixRunningChecked)
                {
                    return true;
                }

                // The probe listener has no further use once the SDK path is taken.
                CloseZenraNixRunningListener();

                // Set before the native call, so start-up is attempted at most once per instance.
                this.odZenraNixRunningChecked = true;

                return SdkInitialize();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Stores the transaction id before calling the caller's handler, so SendRealTimeUpdate can
        /// already find the symbol if the handler pushes data at once. A repeat request for a
        /// symbol already present is dropped, and the first id is kept.
        /// </summary>
        private void OnRealTimeRequest(uint TransactionId, string Symbol)
        {
            try
            {

                if (this.RTSymbols.Contains(Symbol))
                    return;

                this.RTSymbols[Symbol] = TransactionId;

                this.rtreq(Symbol);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Ignores symbols that were never subscribed, so the caller's stop handler runs once per
        /// subscription.
        /// </summary>
        private void OnRealTimeStop(uint TransactionId, string Symbol)
        {
            try
            {

                if (!this.RTSymbols.Contains(Symbol))
                    return;

                this.RTSymbols.Remove(Symbol);

                this.rtstop(Symbol);      
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Returns to the native caller at once. Passing the request struct by value to the
        /// asynchronous call gives the background work its own copy, rather than a reference into
        /// the caller's storage.
        /// </summary>
        private void OnHistoryRequest(uint TransactionId, string Symbol, ref SHistoryRequest pHistoryRequest)
        {
            try
            {

                HisCallBackDelegate asyncCallDele = new HisCallBackDelegate(RequestHistoricalDataByVal);
                asyncCallDele.BeginInvoke(TransactionId, Symbol, pHistoryRequest, null, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private delegate void HisCallBackDelegate(uint TransactionId, string Symbol, SHistoryRequest pHistoryRequest);

        /// <summary>
        /// Asks the caller's history handler for bars between start and stop at the requested
        /// resolution and sends them back as one block marked last. An empty result is still sent,
        /// with isNoData true, so every transaction id gets an answer. Example: resolnId 2 with
        /// resolnQty 5 becomes RESOLUTIONID_MINUTE with interval 5.
        /// </summary>
        private void RequestHistoricalDataByVal(uint TransactionId, string Symbol, SHistoryRequest pHistoryRequest)
        {
            try
            {

            double start = pHistoryRequest.start;
            double end = pHistoryRequest.stop;
            SBarData[] bars =
                this.histReq(Symbol, start, end, (ResolutionType)pHistoryRequest.resolnId, (int)pHistoryRequest.resolnQty);

                if (bars.Length != 0)
                {
                    OnHistoryData(TransactionId, Symbol, ref pHistoryRequest, bars, (uint)bars.Length, true, false);
                }
                else 
                {
                    OnHistoryData(TransactionId, Symbol, ref pHistoryRequest, bars,(uint) bars.Length, true, true);
                }

          
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Accepts exactly two updates per call, and only for symbols with an open subscription.
        /// The stored transaction id is turned back into a uint via its string form and sent with a
        /// fixed count of 2. Returns false when the length is not 2, when the symbol is not
        /// subscribed, or when a call throws.
        /// </summary>
        public bool SendRealTimeUpdate(string symbol, SRealTimeData[] arrData)
        {
            try
            {
                if (arrData.Length != 2)
                    return false;

                if (RTSymbols.Contains(symbol))
                {
                    OnRealTimeData(ConversionUtils.ToUInt(ConversionUtils.ToString(RTSymbols[symbol])), symbol, arrData, 2);
                }
                else
                {
                    return false;
                }


                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// True while RTSymbols holds a native subscription for the symbol.
        /// </summary>
        public bool IsRealTimeOpen(string symbol)
        {
            try
            {
                return RTSymbols.Contains(symbol);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return false;
        }
    }
}
