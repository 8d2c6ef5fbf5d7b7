// Stand-in for the Facebook SDK's MiniJSON, handing on to Newtonsoft.Json.
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Facebook.MiniJSON
{
    public static class Json
    {
        // Objects become Dictionary<string, object>, arrays List<object>, values long/double/string/bool/null; bad JSON gives null.
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try { return Convert(JToken.ReadFrom(new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })); }
            catch (JsonReaderException) { return null; }
        }

        static object Convert(JToken token) => token switch
        {
            JObject o => o.Properties().ToDictionary(p => p.Name, p => Convert(p.Value)),
            JArray a => a.Select(Convert).ToList(),
            _ => ((JValue)token).Value,
        };
    }
}
