using System;
using Newtonsoft.Json;

namespace GalbeRo.Business.Util
{
    /// <summary>
    /// JSON text to objects and back, for the tile server's requests and answers.
    /// </summary>
    public static class JSONUtil
    {
        public static object JSONToObject(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }

        public static string ToJSON(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
