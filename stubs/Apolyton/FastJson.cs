// Stand-in for the Apolyton FastJson library (not served by any registry here).
// Only the members the program calls; the work is handed to JavaScriptSerializer.
using System.Collections;
using System.Web.Script.Serialization;
using Apolyton.FastJson.Data;

namespace Apolyton.FastJson.Data
{
    public interface IJsonValue
    {
        IJsonValue this[string key] { get; }
        string AsString { get; }
    }

    internal class JsonValue : IJsonValue
    {
        private readonly object value;
        public JsonValue(object value) { this.value = value; }
        public IJsonValue this[string key]
        {
            get
            {
                IDictionary d = value as IDictionary;
                return new JsonValue(d != null && d.Contains(key) ? d[key] : null);
            }
        }
        public string AsString { get { return value == null ? null : value.ToString(); } }
    }
}

namespace Apolyton.FastJson
{
    public class Json
    {
        public static readonly Json Current = new Json();
        private readonly JavaScriptSerializer serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };

        public IJsonValue ReadJsonValue(string json)
        {
            return new JsonValue(serializer.DeserializeObject(json));
        }

        public string ToJson(object value)
        {
            return serializer.Serialize(value);
        }
    }
}
