// Stand-in for Facebook.MiniJSON: own small replacement handing on to System.Text.Json.
// Objects become Dictionary<string, object>, arrays List<object>, numbers long or double.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook.MiniJSON
{
    /// <summary>
    /// Deserialize parses with System.Text.Json and rebuilds the tree as plain objects; empty, null
    /// or unparsable text gives null. Serialize first turns non-generic dictionaries and lists into
    /// generic ones, so keys become strings, and then writes them with System.Text.Json's default
    /// settings.
    /// </summary>
    public static class Json
    {
        /// <summary>Returns null when the text is not JSON.</summary>
        public static object Deserialize(string json)
        {
            if (json == null)
            {
                return null;
            }
            try
            {
                using (JsonDocument document = JsonDocument.Parse(json))
                {
                    return Convert(document.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static object Convert(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> obj = new Dictionary<string, object>();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        obj[property.Name] = Convert(property.Value);
                    }
                    return obj;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        list.Add(Convert(item));
                    }
                    return list;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    long number;
                    if (element.TryGetInt64(out number))
                    {
                        return number;
                    }
                    return element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }

        public static string Serialize(object obj)
        {
            return JsonSerializer.Serialize(Plain(obj));
        }

        // Non-generic dictionaries and lists become ones System.Text.Json writes as objects and arrays.
        static object Plain(object obj)
        {
            if (obj is IDictionary)
            {
                Dictionary<string, object> result = new Dictionary<string, object>();
                foreach (DictionaryEntry entry in (IDictionary)obj)
                {
                    result[entry.Key.ToString()] = Plain(entry.Value);
                }
                return result;
            }
            if (obj is IList)
            {
                List<object> result = new List<object>();
                foreach (object item in (IList)obj)
                {
                    result.Add(Plain(item));
                }
                return result;
            }
            return obj;
        }
    }
}
