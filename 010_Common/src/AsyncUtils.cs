using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Common
{
    public static class AsyncUtils
    {
        /// <summary>
        /// Starts body for every item, each with the same parameters, and gives the task that ends
        /// when all of them have ended.
        /// </summary>
        public static Task ForEachAsync<T>(Func<T, object[], Task> body, IEnumerable<T> source, params object[] parameters)
        {
            return Task.WhenAll(source.ToList().Select(item => body(item, parameters)));
        }
    }
}
