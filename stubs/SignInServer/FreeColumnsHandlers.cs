// Part of the sign-in stand-in: the free columns each signed-in user uploads (LINK_FREE_COLUMNS,
// FreeColumnsLoaderHttpRequests), kept while it runs. The user is the one of the session token that
// the request carries as its Authorization header; a request without a known token gets the answer
// the program reads as an expired session.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class FreeColumnsHandlers
    {
        static readonly ConcurrentDictionary<string, Dictionary<string, JObject>> Columns = new ConcurrentDictionary<string, Dictionary<string, JObject>>();

        /// <summary>
        /// POST api/freecolumns {Caption, Fields: [{CompanyID, Value}], IsNumeric} adds a column and
        /// answers its new "Id"; GET api/freecolumns/get answers {"data": [{Id, Caption, IsNumeric,
        /// Fields}]}; POST api/freecolumns/update {Id, Caption, Fields, IsNumeric} replaces a column,
        /// POST api/freecolumns/delete {Id} removes it. A column needs a caption; an unknown Id fails.
        /// </summary>
        [Path("/FreeColumns")]
        public static string FreeColumns(Request request)
        {
            string userName = Sessions.UserOf(request.Http.Headers["Authorization"]);
            if (userName == null)
                return "{\"success\":\"REQUIRES_AUTHORIZATION\"}";
            Dictionary<string, JObject> columns = Columns.GetOrAdd(userName, _ => new Dictionary<string, JObject>());
            lock (columns)
            {
                if (request.Rest == "api/freecolumns/get")
                    return new JObject { ["success"] = true, ["data"] = new JArray(columns.Values) }.ToString();
                JObject body = JObject.Parse(request.Body);
                string id = (string)body["Id"];
                switch (request.Rest)
                {
                    case "api/freecolumns":
                        id = Guid.NewGuid().ToString("N");
                        break;
                    case "api/freecolumns/delete":
                        return new JObject { ["success"] = id != null && columns.Remove(id) }.ToString();
                    case "api/freecolumns/update":
                        if (id == null || !columns.ContainsKey(id))
                            return "{\"success\":false}";
                        break;
                    default:
                        return "{\"success\":false}";
                }
                if (string.IsNullOrEmpty((string)body["Caption"]))
                    return "{\"success\":false}";
                columns[id] = new JObject { ["Id"] = id, ["Caption"] = body["Caption"], ["IsNumeric"] = body["IsNumeric"], ["Fields"] = body["Fields"] ?? new JArray() };
                return new JObject { ["success"] = true, ["Id"] = id }.ToString();
            }
        }
    }
}
