/*
 * Serves one accepted TCP connection on a background thread and answers text requests through the
 * owning AmiBrokerDialog. StartClient stores the dialog and socket, sets a read timeout and starts
 * ServeRequest. ServeRequest reads UTF-8 chunks until the accumulated text matches
 * EndMessageRegex, passes the whole request to ResponseData and writes the reply back on the same
 * stream. The loop repeats for each request until StopClient sets its flag, the peer closes, or an
 * exception occurs; then the stream and socket are closed.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace TickerChartLive.Views.Dialogs.AmiBroker
{
    public class clsAmiBrokerClient
    {
        private NetworkStream networkStream;

        private TcpClient _currentClient;
        private AmiBrokerDialog _owner;

        /// <summary>
        /// Set by StopClient on the caller's thread and read by the serving thread only at the top
        /// of each request loop.
        /// </summary>
        private bool StopRequest;
        private Regex EndMessageRegex;

        public bool IsConnected
        {
            get
            {
                return _currentClient.Connected;
            }
        }

        public void StartClient(AmiBrokerDialog owner, TcpClient inClientSocket)
        {
            try
            {
                _owner = owner;
                _currentClient = inClientSocket;
                networkStream = _currentClient.GetStream();
                
                // A Read that gets no data for 60 seconds throws. ServeRequest catches that and
                // closes the connection, so an idle client is dropped after this time.
                networkStream.ReadTimeout = 60000;

                // Each client gets its own thread, so StartClient returns at once while requests
                // are served in the background.
                Thread ctThread = new Thread(ServeRequest);
                ctThread.Start();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        public void StopClient()
        {
            try
            {
                // This only raises the flag. A Read already blocked keeps waiting until data, peer
                // close or the read timeout, and the connection is closed after that.
                StopRequest = true;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        public void ServeRequest()
        {
            bool isException = false;
            bool errorRead = false;
            try
            {
                while (true)
                {
                    isException = false;
                    errorRead = false;
                    if (StopRequest)
                    {
                        break;
                    }

                    string data = "";
                    Byte[] bytes = new Byte[_currentClient.ReceiveBufferSize];
                    // A request may span several reads, so chunks are appended until the text ends
                    // the way EndMessageRegex requires.
                    do
                    {
                        int readLength = networkStream.Read(bytes, 0, _currentClient.ReceiveBufferSize);
                        // Zero bytes means the peer closed its side. Text received before that is
                        // still answered once, and then the loop exits.
                        if (readLength == 0)
                        {
                            errorRead = true;
                            break;
                        }

                        data = data + Encoding.UTF8.GetString(bytes, 0, readLength);

                    } while (EndMessageRegex.IsMatch(data) == false);
                    // Whitespace-only input gets no reply.
                    if (data.Trim() != "")
                    {
                        Byte[] sendBytes = Encoding.UTF8.GetBytes(_owner.ResponseData(data));
                        networkStream.Write(sendBytes, 0, sendBytes.Length);
                        networkStream.Flush();
                    }
                    if (errorRead)
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
                isException = true;
            }
            finally
            {
                // Each way out of the loop sets one of these three conditions, so the stream and
                // socket are closed whenever serving stops.
                if (isException)
                {
                    networkStream.Close();
                    _currentClient.Close();
                }
                else if (StopRequest)
                {
                    networkStream.Close();
                    _currentClient.Close();
                }
                else if (errorRead)
                {
                    networkStream.Close();
                    _currentClient.Close();
                }
            }
        }

        public clsAmiBrokerClient()
        {
            // Matches text that ends in a carriage return followed by two line feeds and has no
            // line feed before them. Without Singleline, '.' does not cross a line feed.
            EndMessageRegex = new Regex(@"^.*\r\n{2}$");
        }
    }

}
