using System;

/// <summary>
/// Binds a property to the JSON key named here. For a list, type gives the element type that each
/// entry of the JSON array is decoded into.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class JsonSerializableAttribute : Attribute
{
    public JsonSerializableAttribute(string name, Type type = null)
    {
        Name = name;
        Type = type;
    }

    public string Name { get; private set; }

    public Type Type { get; private set; }
}
