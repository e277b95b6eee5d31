/*
 * toJson turns a dictionary into a JSON string by writing it into a memory stream. Write walks
 * each value recursively: dictionaries become objects keyed by ToString, lists become arrays,
 * strings and bools keep their JSON forms, and anything else becomes a number.
 */
using System.Collections;
using System.IO;
using System.Text;
using System.Text.Json;

/// <summary>
/// Writes a Hashtable, or any dictionary such as Dictionary&lt;string, string&gt;, as JSON text.
/// </summary>
public static class JsonExtensions
{
    public static string toJson(this IDictionary dictionary)
    {
        using (var stream = new MemoryStream())
        {
            using (var writer = new Utf8JsonWriter(stream))
            {
                Write(writer, dictionary);
            }
            // The stream is read only after the inner using has disposed the writer, which flushes
            // its buffered output into the stream; reading earlier could return partial text.
            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }

    private static void Write(Utf8JsonWriter writer, object value)
    {
        var dictionary = value as IDictionary;
        var list = value as IList;
        if (value == null)
        {
            writer.WriteNullValue();
        }
        else if (dictionary != null)
        {
            writer.WriteStartObject();
            foreach (DictionaryEntry entry in dictionary)
            {
                writer.WritePropertyName(entry.Key.ToString());
                Write(writer, entry.Value);
            }
            writer.WriteEndObject();
        }
        else if (list != null)
        {
            writer.WriteStartArray();
            foreach (object item in list)
            {
                Write(writer, item);
            }
            writer.WriteEndArray();
        }
        else if (value is string)
        {
            writer.WriteStringValue((string)value);
        }
        else if (value is bool)
        {
            writer.WriteBooleanValue((bool)value);
        }
        else
        {
            writer.WriteNumberValue(System.Convert.ToDouble(value));
        }
    }
}
