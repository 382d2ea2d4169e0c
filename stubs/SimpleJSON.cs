// Stand-in for the SimpleJSON parser: a JSONNode wraps a Newtonsoft JToken and reads it the way
// the scripts do (Parse, Count, index, Value, AsInt).
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    public class JSONNode
    {
        public JSONNode(JToken token)
        {
            Token = token;
        }

        public JToken Token { get; private set; }

        // Strings stay strings (no date parsing). Invalid JSON throws Newtonsoft's JsonReaderException.
        public static JSONNode Parse(string aJSON)
        {
            using (JsonTextReader reader = new JsonTextReader(new StringReader(aJSON ?? string.Empty)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                JToken token = JToken.ReadFrom(reader);
                while (reader.Read())
                {
                    if (reader.TokenType != JsonToken.Comment)
                    {
                        throw new JsonReaderException("Unexpected text after the JSON value.");
                    }
                }
                return new JSONNode(token);
            }
        }

        public int Count
        {
            get
            {
                JContainer container = Token as JContainer;
                return container == null ? 0 : container.Count;
            }
        }

        public JSONNode this[int aIndex]
        {
            get
            {
                JArray array = Token as JArray;
                if (array != null)
                {
                    return new JSONNode(array[aIndex]);
                }
                throw new System.InvalidOperationException("Not a JSON array: " + ToString());
            }
        }

        // The text of a single value; empty for null, arrays and objects.
        public string Value
        {
            get
            {
                JValue v = Token as JValue;
                if (v == null || v.Value == null)
                {
                    return string.Empty;
                }
                if (v.Type == JTokenType.Boolean)
                {
                    return (bool)v.Value ? "true" : "false";
                }
                return System.Convert.ToString(v.Value, CultureInfo.InvariantCulture);
            }
        }

        // The value read as a whole number; 0 when it is not one.
        public int AsInt
        {
            get
            {
                int i;
                if (int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                {
                    return i;
                }
                double d;
                if (double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                {
                    return (int)d;
                }
                return 0;
            }
        }

        public override string ToString()
        {
            return Token.ToString(Formatting.None);
        }
    }
}
