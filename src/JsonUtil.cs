/*
 * Thin Newtonsoft wrapper for reply bodies; malformed JSON throws instead of returning null.
 */
using Newtonsoft.Json;

public class JsonUtil
{
    public static T DeserializeObject<T>(string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }
}
