using System.Collections.Generic;

namespace MiveDex
{
    /// <summary>
    /// A folder of price files, one security (by symbol) in each: NewSecurity adds a security's
    /// file there, numbered in the order the securities are added, and Security finds one added
    /// before.
    /// </summary>
    public class Portfolio
    {
        private readonly string path;
        private readonly Dictionary<string, Metafile> securities = new Dictionary<string, Metafile>();

        public Portfolio(string path)
        {
            this.path = path;
        }

        public bool Exists(string symbol)
        {
            return securities.ContainsKey(symbol);
        }

        public Metafile Security(string symbol)
        {
            return securities[symbol];
        }

        public Metafile NewSecurity(string symbol, string name, string interval)
        {
            Metafile security = new Metafile(path, symbol, name, interval, securities.Count + 1);
            securities.Add(symbol, security);
            return security;
        }
    }
}
