// Small working replacement for the Org.Mentalis ProxySocket library (outside code that no
// registry serves; its ProxyTypes enum and HandShakeComplete delegate stand in
// 003_WebSocketSharp): a Socket that connects to its target through a SOCKS4 or SOCKS5 proxy.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Org.Mentalis.Network.ProxySocket.Authentication;

namespace Org.Mentalis.Network.ProxySocket
{
    public class ProxySocket : Socket
    {
        public ProxySocket(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType)
            : base(addressFamily, socketType, protocolType)
        {
            ProxyUser = "";
            ProxyPass = "";
        }

        public IPEndPoint ProxyEndPoint { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPass { get; set; }
        public ProxyTypes ProxyType { get; set; }

        /// <summary>
        /// Connects to the proxy and asks it for a connection to remoteEP; with ProxyTypes.None,
        /// connects to remoteEP directly.
        /// </summary>
        public new void Connect(EndPoint remoteEP)
        {
            if (ProxyType == ProxyTypes.None || ProxyEndPoint == null)
            {
                base.Connect(remoteEP);
                return;
            }
            base.Connect(ProxyEndPoint);
            if (ProxyType == ProxyTypes.Socks4)
                NegotiateSocks4(remoteEP);
            else
                NegotiateSocks5(remoteEP);
        }

        public new IAsyncResult BeginConnect(EndPoint remoteEP, AsyncCallback callback, object state)
        {
            Task task = Task.Factory.StartNew(_ => Connect(remoteEP), state);
            if (callback != null)
                task.ContinueWith(t => callback(t));
            return task;
        }

        /// <summary>
        /// Ends a BeginConnect: throws the error that the connection or the proxy's handshake met.
        /// </summary>
        public new void EndConnect(IAsyncResult asyncResult)
        {
            ((Task)asyncResult).GetAwaiter().GetResult();
        }

        private void NegotiateSocks4(EndPoint remoteEP)
        {
            IPEndPoint target = Resolve(remoteEP);
            byte[] user = Encoding.ASCII.GetBytes(ProxyUser ?? "");
            byte[] request = new byte[9 + user.Length];
            request[0] = 4;
            request[1] = 1;
            request[2] = (byte)(target.Port >> 8);
            request[3] = (byte)target.Port;
            Array.Copy(target.Address.GetAddressBytes(), 0, request, 4, 4);
            Array.Copy(user, 0, request, 8, user.Length);
            Send(request);
            byte[] reply = ReceiveExactly(8);
            if (reply[1] != 90)
                throw new ProxyException("SOCKS4 proxy refused the connection (code " + reply[1] + ")");
        }

        private void NegotiateSocks5(EndPoint remoteEP)
        {
            Send(new byte[] { 5, 2, 0, 2 });
            byte[] choice = ReceiveExactly(2);
            AuthMethod authentication;
            if (choice[1] == 0)
                authentication = new StreamHub.SocksProxy.AuthNone(this);
            else if (choice[1] == 2)
                authentication = new AuthUserPass(this, ProxyUser, ProxyPass);
            else
                throw new ProxyException("SOCKS5 proxy accepts none of the offered authentication methods");
            authentication.Authenticate();

            byte[] host;
            byte addressType;
            var ipTarget = remoteEP as IPEndPoint;
            int port;
            if (ipTarget != null)
            {
                host = ipTarget.Address.GetAddressBytes();
                addressType = (byte)(host.Length == 4 ? 1 : 4);
                port = ipTarget.Port;
            }
            else
            {
                var dnsTarget = (DnsEndPoint)remoteEP;
                byte[] name = Encoding.ASCII.GetBytes(dnsTarget.Host);
                host = new byte[name.Length + 1];
                host[0] = (byte)name.Length;
                Array.Copy(name, 0, host, 1, name.Length);
                addressType = 3;
                port = dnsTarget.Port;
            }
            byte[] request = new byte[6 + host.Length];
            request[0] = 5;
            request[1] = 1;
            request[3] = addressType;
            Array.Copy(host, 0, request, 4, host.Length);
            request[4 + host.Length] = (byte)(port >> 8);
            request[5 + host.Length] = (byte)port;
            Send(request);

            byte[] reply = ReceiveExactly(4);
            if (reply[1] != 0)
                throw new ProxyException("SOCKS5 proxy refused the connection (code " + reply[1] + ")");
            int boundLength = reply[3] == 1 ? 4 : reply[3] == 4 ? 16 : ReceiveExactly(1)[0];
            ReceiveExactly(boundLength + 2);
        }

        private static IPEndPoint Resolve(EndPoint remoteEP)
        {
            var ipTarget = remoteEP as IPEndPoint;
            if (ipTarget != null)
                return ipTarget;
            var dnsTarget = (DnsEndPoint)remoteEP;
            return new IPEndPoint(Dns.GetHostAddresses(dnsTarget.Host)[0], dnsTarget.Port);
        }

        internal byte[] ReceiveExactly(int count)
        {
            byte[] buffer = new byte[count];
            int received = 0;
            while (received < count)
            {
                int read = Receive(buffer, received, count - received, SocketFlags.None);
                if (read == 0)
                    throw new ProxyException("The proxy closed the connection");
                received += read;
            }
            return buffer;
        }
    }

    public class ProxyException : Exception
    {
        public ProxyException(string message) : base(message)
        {
        }
    }
}

namespace Org.Mentalis.Network.ProxySocket.Authentication
{
    /// <summary>
    /// One SOCKS5 authentication method, run on the socket connected to the proxy.
    /// </summary>
    internal abstract class AuthMethod
    {
        protected AuthMethod(Socket server)
        {
            Server = server;
        }

        protected Socket Server { get; private set; }

        public abstract void Authenticate();

        public abstract void BeginAuthenticate(HandShakeComplete callback);
    }

    /// <summary>
    /// Username and password authentication (RFC 1929).
    /// </summary>
    internal sealed class AuthUserPass : AuthMethod
    {
        private readonly string username;
        private readonly string password;

        public AuthUserPass(Socket server, string username, string password) : base(server)
        {
            this.username = username ?? "";
            this.password = password ?? "";
        }

        public override void Authenticate()
        {
            byte[] user = Encoding.ASCII.GetBytes(username);
            byte[] pass = Encoding.ASCII.GetBytes(password);
            byte[] request = new byte[3 + user.Length + pass.Length];
            request[0] = 1;
            request[1] = (byte)user.Length;
            Array.Copy(user, 0, request, 2, user.Length);
            request[2 + user.Length] = (byte)pass.Length;
            Array.Copy(pass, 0, request, 3 + user.Length, pass.Length);
            Server.Send(request);
            byte[] reply = ((ProxySocket)Server).ReceiveExactly(2);
            if (reply[1] != 0)
                throw new ProxyException("SOCKS5 proxy refused the username and password");
        }

        public override void BeginAuthenticate(HandShakeComplete callback)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    Authenticate();
                    callback(null);
                }
                catch (Exception error)
                {
                    callback(error);
                }
            });
        }
    }
}
