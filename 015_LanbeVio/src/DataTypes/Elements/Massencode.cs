/*
 * Defines the Massencode values as named instances, each with a display name, a short code and a
 * number. It also defines MRatioCollection, which maps these codes to decimal values. Every static
 * property builds a new instance on each access, so codes are compared through Equals and
 * dictionary lookups rely on the base type's equality. MRatioCollection removes any entry set to
 * zero, so it only holds non-zero values. Copying, comparison, conversion into formula variables
 * and component collections, and array import and export all build on that rule, and the array
 * functions use the ten codes of OrderArray in fixed positions.
 */
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Elements;

public class Massencode : AvaEnumType
{
    /// <summary>
    /// The number does not follow list order: BruttoUmfang is 31 while its neighbours are 19 and
    /// 20, and None is -1.
    /// </summary>
    public int Value { get; set; }

    ///<inheritdoc />
    public override List<AvaEnumType> AllTypes => [
        None,
        Volumen,
        Grundflaeche,
        Umfang,
        Deckflaeche,
        Mantelflaeche,
        Oberflaeche,
        Hoehe,
        Staerke,
        Flaeche,
        Laenge,
        Gewicht,
        Breite,
        Tiefe,
        BruttoVolumen,
        BruttoGrundflaeche,
        BruttoFlaeche,
        BruttoGewicht,
        Nutzflaeche,
        BruttoNutzflaeche,
        LichteHoehe,
        BruttoUmfang,
        Wandflaeche,
        BruttoWandflaeche,
        BruttoDeckflaeche,
        BruttoOberflaeche,
        FussbodenOberkante,
        ProjizierteFlaeche,
        Neigungswinkel,
        Kippwinkel,
        Spannweite,
        Querschnittsflaeche,
        Durchmesser,
        Anzahl,
        Wert1,
        Wert2,
        Wert3,
        Wert4,
        Default
    ];

    /// <summary>
    /// Private, so the set of codes is fixed to the static properties below.
    /// </summary>
    private Massencode(string name, string fullDisplay, string shortDisplay, int value)
        : base(name, fullDisplay, shortDisplay)
    {
        Value = value;
    }

    /// <summary>
    /// Each of these properties returns a fresh object, so two reads of the same code do not give
    /// the same reference.
    /// </summary>
    public static Massencode None => new("None", "Keine", "-", -1);
    public static Massencode Volumen => new("Volumen", "Volumen", "V", 0);
    public static Massencode Grundflaeche => new("Grundflaeche", "Grundfläche", "G", 1);
    public static Massencode Umfang => new("Umfang", "Umfang", "U", 2);
    public static Massencode Deckflaeche => new("Deckflaeche", "Deckfläche", "D", 3);
    public static Massencode Mantelflaeche => new("Mantelflaeche", "Mantelfläche", "M", 4);
    public static Massencode Oberflaeche => new("Oberflaeche", "Oberfläche", "O", 5);
    public static Massencode Hoehe => new("Hoehe", "H\u00f6he", "H", 6);
    public static Massencode Staerke => new("Staerke", "Mauerst\u00e4rke", "S", 7);
    public static Massencode Flaeche => new("Flaeche", "Fl\u00e4che", "F", 8);
    public static Massencode Laenge => new("Laenge", "L\u00e4nge", "L", 9);
    public static Massencode Gewicht => new("Gewicht", "Gewicht", "GW", 10);
    public static Massencode Breite => new("Breite", "Breite", "B", 11);
    public static Massencode Tiefe => new("Tiefe", "Tiefe", "T", 12);
    public static Massencode BruttoVolumen => new("BruttoVolumen", "Brutto-Volumen", "VB", 13);
    public static Massencode BruttoGrundflaeche => new("BruttoGrundflaeche", "Brutto-Grundfläche", "GB", 14);
    public static Massencode BruttoFlaeche => new("BruttoFlaeche", "Brutto-Fläche", "FB", 15);
    public static Massencode BruttoGewicht => new("BruttoGewicht", "Brutto-Gewicht", "GWB", 16);
    public static Massencode Nutzflaeche => new("Nutzflaeche", "Nutzfläche", "NF", 17);
    public static Massencode BruttoNutzflaeche => new("BruttoNutzflaeche", "Brutto-Nutzfläche", "NFB", 18);
    public static Massencode LichteHoehe => new("LichteHoehe", "Lichte Höhe", "HL", 19);
    public static Massencode BruttoUmfang => new("BruttoUmfang", "Brutto-Umfang", "UB", 31);
    public static Massencode Wandflaeche => new("Wandflaeche", "Wandfläche", "W", 20);
    public static Massencode BruttoWandflaeche => new("BruttoWandflaeche", "Brutto-Wandfläche", "WB", 21);
    public static Massencode BruttoDeckflaeche => new("BruttoDeckflaeche", "Brutto-Deckfläche", "DB", 22);
    public static Massencode FussbodenOberkante => new("FussbodenOberkante", "Fußboden-Oberkante", "FOK", 23);
    public static Massencode ProjizierteFlaeche => new("ProjizierteFlaeche", "Projizierte Fläche", "PF", 24);
    public static Massencode Neigungswinkel => new("Neigungswinkel", "Neigungswinkel", "NW", 25);
    public static Massencode Kippwinkel => new("Kippwinkel", "Kippwinkel", "KW", 26);
    public static Massencode Spannweite => new("Spannweite", "Spannweite", "SW", 27);
    public static Massencode Querschnittsflaeche => new("Querschnittsflaeche", "Querschnittsfläche", "QF", 28);
    public static Massencode Durchmesser => new("Durchmesser", "Durchmesser", "DM", 29);

    public static Massencode FromStoredCode(string code, string propertyName, out bool found)
    {
        // "D" is the short code of Deckflaeche, so a stored "D" means Durchmesser only when it
        // came from the Diameter property.
        if (code == "D" && propertyName == "Diameter")
        {
            found = true;
            return Durchmesser;
        }
        // All other codes are resolved by short display through the base helper, which also sets
        // found.
        return (Massencode)InitFromShortDisplay(None, code, out found);
    }

    public static Massencode BruttoOberflaeche => new("BruttoOberflaeche", "Brutto-Oberfläche", "OB",
        30);
    public static Massencode Wert1 => new("Wert1", "Wert1", "V1", 90);
    public static Massencode Wert2 => new("Wert2", "Wert2", "V2", 91);
    public static Massencode Wert3 => new("Wert3", "Wert3", "V3", 92);
    public static Massencode Wert4 => new("Wert4", "Wert4", "V4", 93);
    public static Massencode Anzahl => new("Anzahl", "Anzahl", "N", 99);
    public static Massencode Default => new("Default", "Immer Eins", "1", 100);

    /// <summary>
    /// Returns the short code, e.g. "V" for Volumen, which is also the name used for formula
    /// variables and component references.
    /// </summary>
    public override string ToString()
    {
        return ShortDisplay;
    }
}

/// <summary>
/// Stores the information necessary to calculate the Model-code ratio formula for a given context.
/// </summary>
public class MRatioCollection
{
    /// <summary>
    /// Invariant: holds no zero values, because SetValue removes them.
    /// </summary>
    private readonly Dictionary<Massencode, decimal> _mCodeRatio;

    /// <summary>
    /// This default order defines which Mass codes are exported when using the array export functions and how the values in the imported array are interpreted.
    /// </summary>
    public readonly Massencode[] OrderArray = [
        Massencode.Volumen,
        Massencode.Grundflaeche,
        Massencode.Umfang,
        Massencode.Deckflaeche,
        Massencode.Mantelflaeche,
        Massencode.Oberflaeche,
        Massencode.Hoehe,
        Massencode.Staerke,
        Massencode.Flaeche,
        Massencode.Laenge
    ];

    public MRatioCollection()
    {
        _mCodeRatio = [];
    }

    public MRatioCollection ItemCopy()
    {
        MRatioCollection ret = new();
        // Copies the entries directly; the Massencode keys are shared with the source.
        foreach (KeyValuePair<Massencode, decimal> kvp in _mCodeRatio)
        {
            ret._mCodeRatio.Add(kvp.Key, kvp.Value);
        }
        return ret;
    }

    /// <summary>
    /// Creates an equivalent FormulaVariableCollection.
    /// </summary>
    /// <returns></returns>
    public FormulaVariableCollection ToVariableDictionary()
    {
        FormulaVariableCollection fvc = [];
        foreach ((Massencode  key, decimal value) in _mCodeRatio)
        {
            // Each entry becomes a variable named by its short code, e.g. Volumen 2.5 becomes V =
            // 2.5.
            fvc.Add(new FormulaVariable(key.ShortDisplay, value));
        }
        return fvc;
    }

    /// <summary>
    /// Creates an equivalent <see cref="MassenCodeComponentCollection"/>.
    /// </summary>
    /// <returns></returns>
    public MassenCodeComponentCollection ToMassenCodeComponentCollection()
    {
        MassenCodeComponentCollection mccc = [];
        foreach ((Massencode mCode, decimal resVal) in _mCodeRatio)
        {
            // Reference holds the short code and Result holds the stored value.
            mccc.Add(new MassenCodeComponent { Reference = mCode.ShortDisplay, Result = resVal });
        }
        return mccc;
    }

    public void SetValue(Massencode m, decimal val)
    {
        // Writing zero removes the key, including one that existed before, so setting Volumen to 0
        // deletes it rather than storing 0.
        _mCodeRatio[m] = val;
        if (_mCodeRatio[m] == 0)
        {
            _mCodeRatio.Remove(m);
        }
    }

    public MassenCodeComponent GetValue(string m)
    {
        // Reference keeps the string as it was passed, even when the code is not recognised.
        MassenCodeComponent ret = new() { Reference = m };
        // Whether the code was found is discarded. Result is set only when the resolved code has a
        // stored value; otherwise it stays at its initial value.
        Massencode mc = (Massencode)AvaEnumType.InitFromShortDisplay(Massencode.None, m, out _);
        if (_mCodeRatio.TryGetValue(mc, out decimal value))
        {
            ret.Result = value;
        }
        return ret;
    }

    public bool IsEqual(MRatioCollection mrc)
    {
        // Because zeros are never stored, equal counts plus a matching value for every key here
        // are enough to show that both maps are equal.
        if (_mCodeRatio.Count != mrc._mCodeRatio.Count)
        {
            return false;
        }

        foreach (KeyValuePair<Massencode, decimal> kvp in _mCodeRatio)
        {
            if (!mrc._mCodeRatio.TryGetValue(kvp.Key, out decimal val) || val != kvp.Value)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Convert the collection into a double array (fixed length 10) using a constant order.
    /// </summary>
    /// <returns></returns>
    public double[] ToArray()
    {
        // The ten slots match the ten entries of OrderArray, and position i holds the value of
        // OrderArray[i]: index 0 is Volumen and index 9 is Laenge.
        double[] ret = new double[10];
        for (int i = 0; i < OrderArray.Length; i++)
        {
            ret[i] = (double)GetValue(OrderArray[i].ShortDisplay).Result;
        }
        return ret;
    }

    /// <summary>
    /// Create a model-code collection from a double array with a constant order.
    /// This will replace all currently stored values with the values from the array.
    /// </summary>
    /// <param name="inputArray"></param>
    public void FromArray(double[] inputArray)
    {
        // Reads only the first ten values, so a shorter array throws IndexOutOfRangeException. A
        // zero at a position removes that code through SetValue.
        for (int i = 0; i < OrderArray.Length; i++)
        {
            SetValue(OrderArray[i], inputArray[i].DoubleToDecimal());
        }
    }

    /// <summary>
    /// Returns a complete copy of this collection.
    /// </summary>
    /// <returns>a copy of the current instance.</returns>
    public MRatioCollection Copy()
    {
        MRatioCollection ret = new();
        // Goes through SetValue, which keeps the no-zero rule; for a collection that already obeys
        // it, the result matches ItemCopy.
        foreach ((Massencode key, decimal value) in _mCodeRatio)
        {
            ret.SetValue(key, value);
        }
        return ret;
    }

    public Dictionary<Massencode, decimal> GetItems()
    {
        // Returns the live dictionary, not a copy, so writes through it bypass SetValue and its
        // zero removal.
        return _mCodeRatio;
    }

    /// <summary>
    /// Initializes the data from a <see cref="UnitedIfcContent"/>-object.
    /// Any current contents are cleared during the import!
    /// </summary>
    /// <param name="icr">the <see cref="UnitedIfcContent"/> that defines this collection.</param>
    public void InitFromIfc(UnitedIfcContent? icr)
    {
        // Clearing happens before the null check, so passing null leaves the collection empty.
        _mCodeRatio.Clear();

        if (icr == null)
        {
            return;
        }

        foreach (AvaElementProperty aep in icr.Properties)
        {
            // Properties without a code, or with Default or None, carry no ratio and are skipped.
            if (aep.Code == null || aep.Code.Equals(Massencode.Default) || aep.Code.Equals(Massencode.None))
            {
                continue;
            }

            // A later property with the same code overwrites an earlier one, and a value that
            // parses to zero removes the code.
            SetValue(aep.Code, aep.Value.StringToDecimalInternal());
        }
    }
}
