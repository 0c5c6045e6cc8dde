using Newtonsoft.Json;

namespace Valdavia.Framework
{
    /// <summary>
    /// JSON 序列化
    /// </summary>
    public static class JsonHelper
    {
        public static string ToJSON(object obj)
        {
            // Uses Json.NET's default settings; null gives "null".
            return JsonConvert.SerializeObject(obj);
        }
    }
}
