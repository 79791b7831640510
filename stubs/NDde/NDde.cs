// Plain stand-in for the NDde library (Windows Dynamic Data Exchange), which cannot run here: a
// DdeServer that registers its service name in this process only and keeps the advise links that
// the program's own handlers accept, so the program's DDE code runs; no other program can
// connect to it.
using System.Collections.Generic;

namespace NDde.Server
{
    /// <summary>
    /// Clipboard formats of DDE data.
    /// </summary>
    public enum NDdeFormats
    {
        CF_TEXT = 1
    }

    public class DdeConversation
    {
        public DdeConversation(string service, string topic)
        {
            Service = service;
            Topic = topic;
        }

        public string Service { get; private set; }
        public string Topic { get; private set; }
    }

    public abstract class DdeServer
    {
        private static readonly HashSet<string> registeredServices = new HashSet<string>();
        private readonly List<KeyValuePair<string, int>> adviseLinks = new List<KeyValuePair<string, int>>();

        protected DdeServer(string service)
        {
            Service = service;
        }

        public string Service { get; private set; }

        public bool IsRegistered { get; private set; }

        public void Register()
        {
            lock (registeredServices)
            {
                registeredServices.Add(Service);
            }
            IsRegistered = true;
        }

        public void Unregister()
        {
            lock (registeredServices)
            {
                registeredServices.Remove(Service);
            }
            IsRegistered = false;
        }

        /// <summary>
        /// Opens an advise link on item, as a DDE client would; false when the server refuses it.
        /// </summary>
        public bool StartAdvise(DdeConversation conversation, string item, int format)
        {
            if (!OnStartAdvise(conversation, item, format))
                return false;
            lock (adviseLinks)
            {
                adviseLinks.Add(new KeyValuePair<string, int>(item, format));
            }
            return true;
        }

        public void StopAdvise(DdeConversation conversation, string item)
        {
            lock (adviseLinks)
            {
                adviseLinks.RemoveAll(link => link.Key == item);
            }
            OnStopAdvise(conversation, item);
        }

        /// <summary>
        /// Tells the links on item that its value changed: the server's OnAdvise gives the data
        /// for each link, which is returned here since no client is connected.
        /// </summary>
        public List<byte[]> Advise(string topic, string item)
        {
            var data = new List<byte[]>();
            List<KeyValuePair<string, int>> links;
            lock (adviseLinks)
            {
                links = adviseLinks.FindAll(link => link.Key == item);
            }
            foreach (var link in links)
                data.Add(OnAdvise(topic, link.Key, link.Value));
            return data;
        }

        /// <summary>
        /// Asks for item's value once, as a DDE client's request does: the data of the server's
        /// OnRequest (null when it does not answer the item).
        /// </summary>
        public byte[] Request(DdeConversation conversation, string item, int format)
        {
            return OnRequest(conversation, item, format).Data;
        }

        protected virtual bool OnStartAdvise(DdeConversation conversation, string item, int format)
        {
            return false;
        }

        protected virtual void OnStopAdvise(DdeConversation conversation, string item)
        {
        }

        protected virtual PokeResult OnPoke(DdeConversation conversation, string item, byte[] data, int format)
        {
            return PokeResult.NotProcessed;
        }

        protected virtual ExecuteResult OnExecute(DdeConversation conversation, string command)
        {
            return ExecuteResult.NotProcessed;
        }

        protected virtual RequestResult OnRequest(DdeConversation conversation, string item, int format)
        {
            return RequestResult.NotProcessed;
        }

        protected virtual byte[] OnAdvise(string topic, string item, int format)
        {
            return null;
        }

        public struct PokeResult
        {
            public static readonly PokeResult Processed = new PokeResult(true);
            public static readonly PokeResult NotProcessed = new PokeResult(false);

            private PokeResult(bool processed)
            {
                IsProcessed = processed;
            }

            public bool IsProcessed { get; private set; }
        }

        public struct ExecuteResult
        {
            public static readonly ExecuteResult Processed = new ExecuteResult(true);
            public static readonly ExecuteResult NotProcessed = new ExecuteResult(false);

            private ExecuteResult(bool processed)
            {
                IsProcessed = processed;
            }

            public bool IsProcessed { get; private set; }
        }

        public struct RequestResult
        {
            public static readonly RequestResult NotProcessed = new RequestResult();

            public RequestResult(byte[] data)
            {
                Data = data;
            }

            public byte[] Data { get; private set; }
        }
    }
}

namespace NDde.Client
{
    /// <summary>
    /// A DDE client conversation with a service and topic; there is no other program to talk to
    /// here.
    /// </summary>
    public class DdeClient
    {
        public DdeClient(string service, string topic)
        {
            Service = service;
            Topic = topic;
        }

        public string Service { get; private set; }
        public string Topic { get; private set; }
    }
}
