using Boomlagoon.JSON;

/// <summary>
/// An int kept for saving: it casts to and from int, and a save holds it as the object that
/// EncryptForSave writes, {"value": N}, which Parse reads back.
/// </summary>
public struct pint
{
    private readonly int value;

    private pint(int value)
    {
        this.value = value;
    }

    public static explicit operator pint(int value)
    {
        return new pint(value);
    }

    public static explicit operator int(pint p)
    {
        return p.value;
    }

    public int GetValue()
    {
        return value;
    }

    public JsonObject EncryptForSave()
    {
        var result = new JsonObject();
        result.Add("value", (long)value);
        return result;
    }

    /// <summary>
    /// Zero where the save holds no object.
    /// </summary>
    public static pint Parse(JsonObject source)
    {
        return new pint(source == null ? 0 : (int)source.GetLong("value"));
    }

    public override string ToString()
    {
        return value.ToString();
    }
}
