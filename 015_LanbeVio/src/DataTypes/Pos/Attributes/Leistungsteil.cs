/*
 * Models numbered Leistungsteile, each with a name and six basket assignments, and a keyed
 * collection of them for the collection manager UI. Entries are identified by the two-digit form
 * of their number, which both the manager key column and the collection comparison rely on. A copy
 * gets new assignment objects, so editing a copy leaves its source untouched.
 * CompareLeistungsteile reports through an AvaError what a newly loaded collection adds or changes
 * relative to the original.
 */
using System.Linq;
using LanbeVio.DataTypes.Error;


namespace LanbeVio.DataTypes.Pos.Attributes;

/// <summary>
/// Ein Leistungsteil stellt in der Stichwortkategorie '13 Leistungsteile' die Definition eines LTs dar. 
/// </summary>
[Serializable]
public class Leistungsteil : IManageableAvaCollectionItem
{
    /// <summary>
    /// Überschrift des Leistungsteils, wird mit '13 U' geschrieben / ggf auch 13ue ist aber unnötig und unschön 
    /// </summary>
    public string Bezeichnung;

    /// <summary>
    /// kennung des Leistungsteils, i.d.R. zweistellig von 01 bis 99 wird mit  '13 LT' geschrieben
    /// </summary>
    public int Number;

    /// <summary>
    /// Slots of basket assignments. The constructors that fill the array create six;
    /// ToWarenkorbZString and GetDifferenceDescription look only at the first two.
    /// </summary>
    public readonly WarenkorbZuordnung[] WarenkorbZ;

    /// <summary>
    /// Zero-padded to at least two digits: 7 gives "07", while 123 gives "123".
    /// </summary>
    public string Index => Number.ToString("00");

    public Leistungsteil() : this(1, "Leistungsteil 1")
    {
    }

    public Leistungsteil(int number, string bezeichnung)
    {
        Number = number;
        Bezeichnung = bezeichnung ?? "";
        WarenkorbZ = new WarenkorbZuordnung[6];
        for (var i = 0; i < 6; i++)
        {
            WarenkorbZ[i] = new WarenkorbZuordnung();
        }
    }

    /// <summary>
    /// Copies the number, the name and each assignment into a new six-slot array. With a null
    /// source every field stays at its default, including a null WarenkorbZ.
    /// </summary>
    public Leistungsteil(Leistungsteil lt)
    {
        if (lt != null)
        {
            Number = lt.Number;
            Bezeichnung = lt.Bezeichnung;
            WarenkorbZ = new WarenkorbZuordnung[6];
            for (var i = 0; i < lt.WarenkorbZ.Length; i++)
            {
                WarenkorbZ[i] = new WarenkorbZuordnung(lt.WarenkorbZ[i]);
            }
        }
    }

    #region Interface

    public string ManagerUiKeyCol
    {
        get => Number.ToString("00");
        // Parses the edited key back into the number, so "07" sets 7. Text that is not an integer
        // throws FormatException.
        set => Number = int.Parse(value);
    }

    public string ManagerUiDataCol
    {
        get => Bezeichnung;
        set => Bezeichnung = value;
    }

    public bool IsEqual(IAvaCollectionItem item)
    {
        return item is Leistungsteil lt
               && Bezeichnung == lt.Bezeichnung
               && Number == lt.Number
               && IsWkzEqual(lt);
    }

    /// <summary>
    /// Equal only when both arrays have the same length and every slot equals the slot at the same
    /// position in the other array.
    /// </summary>
    public bool IsWkzEqual(Leistungsteil lt)
    {
        return WarenkorbZ.Length == lt.WarenkorbZ.Length &&
               WarenkorbZ.Where((t, i) => t.IsEqual(lt.WarenkorbZ[i])).Count() == WarenkorbZ.Length;
    }

    /// <summary>
    /// Example: two default slots give "PA1:Festpreise;PA2:Festpreise". Each part comes from
    /// WarenkorbZuordnung.ToString.
    /// </summary>
    public string ToWarenkorbZString()
    {
        var str = new System.Text.StringBuilder();
        for (var i = 0; i < 2; i++)
        {
            if (i > 0)
            {
                str.Append(';');
            }

            str.Append($"PA{i + 1}:{WarenkorbZ[i]}");
        }

        return str.ToString();
    }

    /// <summary>
    /// Describes changes from this instance to other as one line joined with "; ". A change to an
    /// empty new name is not reported. For the first two slots, labelled Lohn and Sonstiges, only
    /// type and name are compared, not Abminderung or Kategorie.
    /// </summary>
    public string GetDifferenceDescription(Leistungsteil other)
    {
        if (other == null)
        {
            return "";
        }

        var diffs = new List<string>();

        if (Bezeichnung != other.Bezeichnung && !string.IsNullOrEmpty(other.Bezeichnung))
        {
            diffs.Add($"Bezeichnung: alt: '{Bezeichnung}' neu: '{other.Bezeichnung}'");
        }

        if ((WarenkorbZ.Length >= 2) && (other.WarenkorbZ.Length >= 2))
        {
            for (var i = 0; i < 2; i++)
            {
                var thisWkz = WarenkorbZ[i];
                var otherWkz = other.WarenkorbZ[i];
                var type = i == 0 ? "Lohn" : "Sonstiges";

                if (thisWkz.Type != otherWkz.Type)
                {
                    diffs.Add($"{type}-Typ: alt: {thisWkz.Type}, neu: {otherWkz.Type}");
                }

                if (thisWkz.Bezeichnung != otherWkz.Bezeichnung && !string.IsNullOrEmpty(otherWkz.Bezeichnung))
                {
                    diffs.Add($"{type}-BKI: alt:'{thisWkz.Bezeichnung}', neu: '{otherWkz.Bezeichnung}'");
                }
            }
        }

        return diffs.Count > 0 ? string.Join("; ", diffs) : string.Empty;
    }

    #endregion
}

public class LeistungsteilCollection : AvaCollection<Leistungsteil>
{
    public LeistungsteilCollection() : base(true)
    {
    }

    /// <summary>
    /// Seeds the key "01" with a default Leistungsteil, whose Index is also "01".
    /// </summary>
    public LeistungsteilCollection(bool createFirst) : this()
    {
        if (createFirst)
        {
            Dictionary.Add("01", new Leistungsteil());
        }
    }

    public LeistungsteilCollection(AvaCollection<Leistungsteil> ltCol) : base(ltCol)
    {
    }

    protected override AvaCollection<Leistungsteil> GetCollectionConstructor()
    {
        return new LeistungsteilCollection();
    }

    protected override Leistungsteil Copy(Leistungsteil item)
    {
        return new Leistungsteil(item);
    }

    /// <summary>
    /// Matches each new entry to an original one by Index. It writes an information message for an
    /// added entry, for a renamed one, or else for a changed assignment, so a rename hides any
    /// assignment change to the same entry. Entries found only in the original produce no message.
    /// When nothing was reported, a single closing message says so.
    /// </summary>
    public static void CompareLeistungsteile(LeistungsteilCollection originalLtCol, LeistungsteilCollection newLtCol,
        AvaError ae)
    {
        var toReCalc = false;

        foreach (var newLt in newLtCol)
        {
            var lt = originalLtCol.FirstOrDefault(ur => ur.Index == newLt.Index);
            if (lt == null)
            {
                ae.OnError("Leistungsteil", ErrorType.Information, "Leistungsteil '{0}' hinzugefügt! [{1}]", newLt.Index,
                    newLt.Bezeichnung);
                toReCalc = true;
            }
            else
            {
                if (lt.Bezeichnung != newLt.Bezeichnung)
                {
                    ae.OnError("Leistungsteil", ErrorType.Information,
                        "Leistungsteil '{0}' hat sich geändert! - Alt: '{1}', Neu: '{2}'", newLt.Index, lt.Bezeichnung,
                        newLt.Bezeichnung);
                    toReCalc = true;
                }
                else if (!lt.IsWkzEqual(newLt))
                {
                    ae.OnError("Leistungsteil", ErrorType.Information,
                        "Leistungsteil '{0}' BKI-Zuordnung hat sich geändert! -  Neu: '{1}'", newLt.Index,
                        newLt.ToWarenkorbZString());
                    toReCalc = true;
                }
            }
        }

        if (!toReCalc)
        {
            ae.OnError("Leistungsteil", ErrorType.Information,
                "Keine Änderungen bei den Leistungsteilen festgestellt.");
        }
    }
}
