using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.CurrentMinuteDay;

namespace TickerChartLive.Views.Dialogs.AmiBroker
{
    /// <summary>
    /// Hidden form that serves AmiBroker on demand. It listens on the local AmiBroker port, hands
    /// every accepted connection to a clsAmiBrokerClient, answers each request from a clsCompany
    /// cache per symbol, and feeds those caches with current-minute/day updates for its whole
    /// lifetime.
    /// </summary>
    public class AmiBrokerDialog : System.Windows.Forms.Form, ICurrentMinuteDaySubscriber
    {
        #region Vars

        private TcpListener _listener;

        private Thread _listenThread;

        private bool _stopRequest;

        private List<clsAmiBrokerClient> _clients;

        /// <summary>
        /// Keyed by symbol. A symbol is added on its first request and stays subscribed until the
        /// form is disposed.
        /// </summary>
        private Dictionary<string, clsCompany> _companiesMap;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "AmiBrokerDialog";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "AmiBrokerDialog";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructor
        public AmiBrokerDialog()
        {
            try
            {
                this.InitializeComponent();

                this._clients = new List<clsAmiBrokerClient>();
                this._companiesMap = new Dictionary<string, clsCompany>();

                CurrentMinuteDayTopicService.Instance.RegisterSubscriber(this);

                // unregister and stop listening on dispose
                this.Disposed += AmiBrokerDialog_Disposed;

                this._listener = new TcpListener(IPAddress.Loopback, RegistryUtils.Instance.AmiBrokerPort);
                this._listener.Start();
                this._listenThread = new Thread(ListenForClients);
                this._listenThread.IsBackground = true;
                this._listenThread.Start();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Whether the streaming server is connected, as StreamHubUpdate last reported it.
        /// </summary>
        public bool StreamingServerStatus { get; set; }

        #region Public Method(s)

        /// <summary>
        /// Answers one request. The request names the symbol, then the arguments of
        /// clsCompany.GetData in its order (interval, bar count, last valid OA date), separated by
        /// commas. The reply is the company's GetData text; a malformed request gets an empty reply.
        /// </summary>
        public string ResponseData(string data)
        {
            try
            {
                string[] requestParams = data.Trim().Split(',');
                if (requestParams.Length < 4)
                {
                    return "";
                }

                string symbol = requestParams[0].Trim();
                string interval = requestParams[1].Trim();
                int size = ConversionUtils.ToInt(requestParams[2].Trim());
                double lastValidOADate = ConversionUtils.ToDouble(requestParams[3].Trim());

                clsCompany company;
                bool isNewSymbol = false;
                lock (this._companiesMap)
                {
                    if (this._companiesMap.TryGetValue(symbol, out company) == false)
                    {
                        company = new clsCompany(symbol);
                        this._companiesMap.Add(symbol, company);
                        isNewSymbol = true;
                    }
                }
                if (isNewSymbol)
                {
                    CurrentMinuteDayTopicService.Instance.SubscribedTopicsUpdated(this);
                }

                string response = company.GetData(interval, size, lastValidOADate);
                company.NeedRefresh = false;
                return response;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return "";
        }

        /// <summary>
        /// Receives current minute/day updates and passes them to the symbol's cache; symbols
        /// AmiBroker never asked for are skipped.
        /// </summary>
        public void PushCurrentMinuteDayUpdates(CurrentMinuteDayMessage message)
        {
            try
            {
                if (this.IsDisposed) return;

                clsCompany company;
                lock (this._companiesMap)
                {
                    if (this._companiesMap.TryGetValue(message.Company.Symbol, out company) == false)
                    {
                        return;
                    }
                }
                company.PushRealTimeData(message);
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Every requested symbol is streamed in both modes: minute updates feed its minute caches
        /// and day updates its daily cache.
        /// </summary>
        public List<CurrentMinuteDayDetails> CurrentMinuteDayDetails()
        {
            var requiredData = new List<CurrentMinuteDayDetails>();
            lock (this._companiesMap)
            {
                foreach (var symbol in this._companiesMap.Keys)
                {
                    requiredData.Add(new Services.CurrentMinuteDay.CurrentMinuteDayDetails(symbol, CurrentMinuteDayMode.Minute));
                    requiredData.Add(new Services.CurrentMinuteDay.CurrentMinuteDayDetails(symbol, CurrentMinuteDayMode.Day));
                }
            }
            return requiredData;
        }

        #endregion
        #region Private Method(s)

        /// <summary>
        /// Accepts connections until the form is disposed; each one is served on its own thread by
        /// a new clsAmiBrokerClient.
        /// </summary>
        private void ListenForClients()
        {
            try
            {
                while (!this._stopRequest)
                {
                    TcpClient clientSocket = this._listener.AcceptTcpClient();
                    var client = new clsAmiBrokerClient();
                    lock (this._clients)
                    {
                        this._clients.RemoveAll(c => !c.IsConnected);
                        this._clients.Add(client);
                    }
                    client.StartClient(this, clientSocket);
                }
            }
            catch (Exception ex)
            {
                // Stopping the listener on dispose ends the blocked accept with an exception.
                if (!this._stopRequest)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }

        #endregion
        #region Event Handler(s)

        private void AmiBrokerDialog_Disposed(System.Object sender, System.EventArgs e)
        {
            CurrentMinuteDayTopicService.Instance.UnRegisterSubscriber(this);

            this._stopRequest = true;
            if (this._listener != null)
            {
                this._listener.Stop();
            }
            lock (this._clients)
            {
                foreach (var client in this._clients)
                {
                    client.StopClient();
                }
                this._clients.Clear();
            }
        }

        #endregion
    }
}
