namespace LanbeVio.DataTypes.Pos.Text.Luecke;

/// <summary>
/// Kinds of gaps in a position text. The short display is the tag of the gap in the text
/// (upper-case) and the prefix of its number (for example BL03).
/// </summary>
public class LueckenType : AvaEnumType
{
    private LueckenType(string name, string fullDisplay, string shortDisplay)
        : base(name, fullDisplay, shortDisplay)
    {
    }

    public override List<AvaEnumType> AllTypes => [None, Al, Ab, Bl, Bo, Rw];

    public static LueckenType None => new("None", "Keine", "");
    public static LueckenType Al => new("Al", "Ausschreiberlücke", "AL");
    public static LueckenType Ab => new("Ab", "Ausschreiberlücke mit Bieterangabe", "AB");
    public static LueckenType Bl => new("Bl", "Bieterlücke", "BL");
    public static LueckenType Bo => new("Bo", "Bieterlücke optional", "BO");
    public static LueckenType Rw => new("Rw", "Richtwert", "RW");

    /// <summary>
    /// Hands out the numbers of the gaps of one text: per kind 1, 2, 3 … in the order asked.
    /// </summary>
    public class LueckenInitializer
    {
        private readonly Dictionary<string, int> _counters = new();

        public int TypeToNum(LueckenType type)
        {
            var key = type?.Name ?? "";
            _counters.TryGetValue(key, out var n);
            _counters[key] = ++n;
            return n;
        }
    }
}
