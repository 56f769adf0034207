// Stand-in for the global JSON parser that the game calls (JSON.JsonDecode): objects come back as
// Hashtable, arrays as ArrayList, numbers as double, strings, booleans and null as themselves.
// System.Text.Json does the parsing.
using System.Collections;
using System.Text.Json.Nodes;

public class JSON
{
    // Null when the text is not JSON.
    public static object JsonDecode(string json)
    {
        return Decode(Boomlagoon.JSON.JsonObject.ParseNode(json));
    }

    private static object Decode(JsonNode value)
    {
        return Boomlagoon.JSON.JsonObject.Read(value, source =>
        {
            var table = new Hashtable();
            foreach (var member in source)
            {
                table[member.Key] = Decode(member.Value);
            }
            return table;
        }, items => new ArrayList(items));
    }
}
