/*
 * Converts between JSON text and objects whose properties carry JsonSerializable, passing through
 * Hashtable trees. Decode parses with JsonDocument, and Parse turns each element into plain
 * values. HashtableToObject then fills a new instance property by property through FromJsonValue.
 * ObjectToHashtable goes the other way: ToJsonValue turns lists into ArrayLists and nested objects
 * into Hashtables, giving a tree that toJson can write.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text.Json;

/// <summary>
/// Maps objects to and from JSON through their JsonSerializable properties. Parsed JSON is held as
/// Hashtable (objects), ArrayList (arrays), double (numbers), string, bool and null.
/// </summary>
public static class JsonSerializer
{
    /// <summary>
    /// Returns null for an empty or unreadable string. Every JsonSerializable property is set, so a
    /// key the JSON lacks leaves the property at its type's default.
    /// </summary>
    public static object Decode(Type type, string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }
        try
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                // A root that is not an object, such as an array or a number, gives null rather
                // than an exception.
                var table = Parse(document.RootElement) as Hashtable;
                return table == null ? null : HashtableToObject(type, table);
            }
        }
        catch (JsonException)
        {
            return null;
        }
    }

    public static Hashtable ObjectToHashtable(object obj)
    {
        var table = new Hashtable();
        // Non-public properties are included, so private JsonSerializable properties are written
        // too; properties without the attribute are skipped.
        foreach (PropertyInfo property in obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            var attribute = property.GetCustomAttribute<JsonSerializableAttribute>();
            if (attribute != null)
            {
                table[attribute.Name] = ToJsonValue(property.GetValue(obj));
            }
        }
        return table;
    }

    private static object ToJsonValue(object value)
    {
        // Values that a JSON tree can hold directly pass through unchanged.
        if (value == null || value is string || value.GetType().IsPrimitive || value is Hashtable)
        {
            return value;
        }
        var list = value as IList;
        if (list != null)
        {
            var array = new ArrayList();
            foreach (object item in list)
            {
                array.Add(ToJsonValue(item));
            }
            return array;
        }
        return ObjectToHashtable(value);
    }

    private static object HashtableToObject(Type type, Hashtable table)
    {
        // Passing true allows a non-public parameterless constructor.
        object obj = Activator.CreateInstance(type, true);
        foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            var attribute = property.GetCustomAttribute<JsonSerializableAttribute>();
            if (attribute != null)
            {
                property.SetValue(obj, FromJsonValue(property.PropertyType, attribute.Type, table[attribute.Name]));
            }
        }
        return obj;
    }

    private static object FromJsonValue(Type type, Type elementType, object value)
    {
        if (value == null)
        {
            // Null cannot be assigned to a value type, so it gets a fresh default such as 0 or
            // false.
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
        // A value already of the property's type is returned as is, for example a string for a
        // string property or a double for a double property.
        if (type.IsInstanceOfType(value))
        {
            return value;
        }
        var array = value as ArrayList;
        if (array != null && typeof(IList).IsAssignableFrom(type))
        {
            var list = (IList)Activator.CreateInstance(type);
            // Without an element type on the attribute, the list's first generic argument is used,
            // so for List<int> each item is converted to int.
            elementType = elementType ?? type.GetGenericArguments()[0];
            foreach (object item in array)
            {
                list.Add(FromJsonValue(elementType, null, item));
            }
            return list;
        }
        var table = value as Hashtable;
        if (table != null)
        {
            return HashtableToObject(type, table);
        }
        // Numbers always arrive as double, so an int property gets Convert.ChangeType(3.0, int) =
        // 3, while 2.5 becomes 2 because the conversion rounds half to even.
        return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    private static object Parse(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                var table = new Hashtable();
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    // A repeated property name keeps the last value, since each assignment
                    // overwrites the earlier key.
                    table[property.Name] = Parse(property.Value);
                }
                return table;
            case JsonValueKind.Array:
                var array = new ArrayList();
                foreach (JsonElement item in element.EnumerateArray())
                {
                    array.Add(Parse(item));
                }
                return array;
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.Number:
                // Every number, integral or not, becomes a double, so integers beyond 2^53 lose
                // precision.
                return element.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            // JSON null and any other kind map to null.
            default:
                return null;
        }
    }
}
