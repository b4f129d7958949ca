/*
 * Holds one basket assignment: a type with a name, a reduction factor and a category. It supports
 * copying, field-by-field equality and a compact text form.
 */
using System.Text;


namespace LanbeVio.DataTypes.Pos.Attributes;

[Serializable]
public class WarenkorbZuordnung
{
    public string Bezeichnung;
    public WarenkorbTyp Type;
    public decimal Abminderung;
    public string Kategorie;

    public WarenkorbZuordnung(WarenkorbTyp type, string bezeichnung, decimal abminderung, string kategorie)
    {
        Bezeichnung = bezeichnung;
        Type = type;
        Abminderung = abminderung;
        Kategorie = kategorie;
    }

    /// <summary>
    /// Defaults to Festpreise with empty texts and a factor of 1, which ToString leaves out.
    /// </summary>
    public WarenkorbZuordnung() : this(WarenkorbTyp.Festpreise, "", decimal.One, "")
    {
        Abminderung = decimal.One;
    }

    public WarenkorbZuordnung(WarenkorbZuordnung wzo) : this(wzo.Type, wzo.Bezeichnung, wzo.Abminderung, wzo.Kategorie)
    {
    }

    public bool IsEqual(WarenkorbZuordnung wkz)
    {
        return Type == wkz.Type && Bezeichnung == wkz.Bezeichnung && Abminderung == wkz.Abminderung &&
               Kategorie == wkz.Kategorie;
    }

    /// <summary>
    /// Example: type Festpreise, name "X" and factor 0.8 give "Festpreise|X[0.8]". The factor is
    /// formatted with the current culture, so it may appear as "0,8".
    /// </summary>
    public override string ToString()
    {
        var str = new StringBuilder();
        str.Append(Type);
        if (!string.IsNullOrEmpty(Bezeichnung))
        {
            str.Append($"|{Bezeichnung}");
        }

        // wenn nicht 1, dann Abminderungsfaktor ausgeben
        if (Abminderung != decimal.One)
        {
            str.Append($"[{Abminderung}]");
        }

        return str.ToString();
    }
}
