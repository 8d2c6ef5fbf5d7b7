// Stand-in for Prime31's Utils (billing plug-in helper): logObject prints an object as JSON.
using System;
using Newtonsoft.Json;

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj) => Console.WriteLine(JsonConvert.SerializeObject(obj, Formatting.Indented));
    }
}
