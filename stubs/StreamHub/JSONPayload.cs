// Stand-in for the stream-hub client library's JSONPayload (outside code that no registry
// serves): one update's flat JSON object, read as field name -> text value.
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StreamHub
{
    public class JSONPayload
    {
        private readonly Dictionary<string, string> fields;

        private JSONPayload(Dictionary<string, string> fields)
        {
            this.fields = fields;
        }

        /// <summary>
        /// Every value must be a JSON string or number; an object or array value throws.
        /// </summary>
        public static JSONPayload createFrom(string json)
        {
            var fields = new Dictionary<string, string>();
            foreach (var property in JObject.Parse(json).Properties())
                fields[property.Name] = property.Value.Value<string>();
            return new JSONPayload(fields);
        }

        /// <summary>
        /// Like createFrom, but an object or array value is kept as its JSON text.
        /// </summary>
        public static JSONPayload createFromHandlingNonStringData(string json)
        {
            var fields = new Dictionary<string, string>();
            foreach (var property in JObject.Parse(json).Properties())
            {
                fields[property.Name] = property.Value is JValue
                    ? property.Value.Value<string>()
                    : property.Value.ToString(Formatting.None);
            }
            return new JSONPayload(fields);
        }

        public Dictionary<string, string> GetFields()
        {
            return fields;
        }

        public string GetField(string name)
        {
            string value;
            return fields.TryGetValue(name, out value) ? value : null;
        }

        public bool HasField(string name)
        {
            return fields.ContainsKey(name);
        }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(fields);
        }
    }
}
