/*
 * Represents the measurement unit of a position as one of a fixed set of unit kinds, or as a
 * free-text custom unit whose text is kept alongside the kind. Units come in by parsing user text
 * or an A2063 unit value. They go out as text in several forms: per-norm spellings, plain or
 * superscript spellings, or translated labels looked up in a print translation collection. Every
 * formatting path first asks GetStringGeneral, and only the piece, area and volume kinds fall
 * through to the form-specific branches. The static helpers accept null units and treat them as
 * empty or unset.
 */
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Project.Enums;

using LanbeVio.FileOperations.Dtr.A2063.Def;


namespace LanbeVio.DataTypes.Pos.Attributes;

[Serializable]
public class EinheitClass
{
    /// <summary>
    /// Read by formatting and comparison only when the kind is Custom.
    /// </summary>
    private readonly string _customEhString;

    /// <summary>
    /// The unit kind; None means no unit is set, which IsSet checks.
    /// </summary>
    private readonly EinheitTyp _ee;

    public EinheitClass()
    {
        _ee = EinheitTyp.None;
        _customEhString = "";
    }

    /// <summary>
    /// Kopierkonstruktor
    /// </summary>
    /// <param name="eh">zu kopierende Einheit</param>
    public EinheitClass(EinheitClass eh)
    {
        _ee = eh._ee;
        _customEhString = eh._customEhString;
    }

    /// <summary>
    /// Used by GetStringListOfEinheit to build one unit per enum value. A Custom kind built here
    /// has empty text, so it formats to an empty string and is left out of that list.
    /// </summary>
    private EinheitClass(EinheitTyp ee)
    {
        _ee = ee;
        _customEhString = "";
    }

    /// <summary>
    /// Parses text case-insensitively by lowering it first, so "M2", "m2" and "m²" all give M2.
    /// Several aliases map to one kind; for example "st", "stk" and "stck" all give Stk. A null
    /// argument throws at ToLower.
    /// </summary>
    public EinheitClass(string e)
    {
        var original = e;
        e = e.ToLower();
        _customEhString = "";
        if ((e == "cm") || (e == "cm1"))
        {
            _ee = EinheitTyp.Cm;
            return;
        }

        if ((e == "m") || (e == "m1"))
        {
            _ee = EinheitTyp.M;
            return;
        }

        if ((e == "km") || (e == "km1"))
        {
            _ee = EinheitTyp.Km;
            return;
        }

        if ((e == "cm²") || (e == "cm2"))
        {
            _ee = EinheitTyp.Cm2;
            return;
        }

        if ((e == "m²") || (e == "m2"))
        {
            _ee = EinheitTyp.M2;
            return;
        }

        if ((e == "cm³") || (e == "cm3"))
        {
            _ee = EinheitTyp.Cm3;
            return;
        }

        if ((e == "m³") || (e == "m3"))
        {
            _ee = EinheitTyp.M3;
            return;
        }

        if (e == "l")
        {
            _ee = EinheitTyp.L;
            return;
        }

        if (e == "g")
        {
            _ee = EinheitTyp.G;
            return;
        }

        if (e == "kg")
        {
            _ee = EinheitTyp.Kg;
            return;
        }

        if (e == "t")
        {
            _ee = EinheitTyp.T;
            return;
        }

        if ((e == "stk") || (e == "st") || (e == "stck"))
        {
            _ee = EinheitTyp.Stk;
            return;
        }

        if ((e == "pa") || (e == "psch"))
        {
            _ee = EinheitTyp.Pa;
            return;
        }

        if ((e == "h") || (e == "std"))
        {
            _ee = EinheitTyp.H;
            return;
        }

        if (e == "d")
        {
            _ee = EinheitTyp.D;
            return;
        }

        if (e == "wo")
        {
            _ee = EinheitTyp.Wo;
            return;
        }

        if (e == "mo")
        {
            _ee = EinheitTyp.Mo;
            return;
        }

        if (e == "ve")
        {
            _ee = EinheitTyp.Ve;
            return;
        }

        // Any other non-empty text, including a string of spaces, becomes a Custom unit that keeps
        // the original casing, so "Rolle" is stored as "Rolle" and not "rolle". Only an empty
        // string leaves the unit unset.
        if (!string.IsNullOrEmpty(e))
        {
            _customEhString = original;
            _ee = EinheitTyp.Custom;
            return;
        }

        _ee = EinheitTyp.None;
    }

    /// <summary>
    /// Einheit Konstruktor ableitet von A2063 Einheit
    /// </summary>
    /// <param name="einheit">A2063 Einheit</param>
    public EinheitClass(EinheitA2063 einheit)
    {
        // Converts the A2063 unit to text through its explicit string conversion. Unlike the
        // string constructor, these comparisons are case-sensitive and cover only the piece, area,
        // volume and PA spellings, so "m" or "stk" end up as Custom units.
        var e = (string)einheit;
        if (e == "Stk")
        {
            _ee = EinheitTyp.Stk;
            return;
        }

        if (e == "cm²")
        {
            _ee = EinheitTyp.Cm2;
            return;
        }

        if (e == "m²")
        {
            _ee = EinheitTyp.M2;
            return;
        }

        if (e == "m³")
        {
            _ee = EinheitTyp.M3;
            return;
        }

        if (e == "cm³")
        {
            _ee = EinheitTyp.Cm3;
            return;
        }

        if (e == "PA")
        {
            _ee = EinheitTyp.Pa;
            return;
        }

        if (!string.IsNullOrEmpty(e))
        {
            _customEhString = e;
            _ee = EinheitTyp.Custom;
            return;
        }

        _ee = EinheitTyp.None;
    }


    /// <summary>
    /// Convert EinheitClass to EinheitTyp
    /// </summary>
    /// <returns>EinheitTyp</returns>
    public EinheitTyp ToEinheitTyp()
    {
        return _ee;
    }

    /// <summary>
    /// Convert EihneitClass to string depending on Norm
    /// </summary>
    /// <param name="n">Norm for Convert</param>
    /// <returns>string</returns>
    private string ToString(Norm n)
    {
        var s = GetStringGeneral();
        if (!string.IsNullOrEmpty(s))
        {
            return s;
        }

        // Example: a Stk unit gives "Stk" for A2063, "ST" for B2063 and "St" for GaebXml32.
        if (_ee == EinheitTyp.Stk)
        {
            if (n == Norm.A2063)
            {
                return "Stk";
            }

            if (n == Norm.B2063)
            {
                return "ST";
            }

            if (n == Norm.GaebXml32)
            {
                return "St";
            }
        }

        if (_ee == EinheitTyp.Cm2)
        {
            if (n == Norm.A2063)
            {
                return "cm²";
            }

            if (n == Norm.B2063)
            {
                return "cm2";
            }

            if (n == Norm.GaebXml32)
            {
                return "cm2";
            }
        }
        else if (_ee == EinheitTyp.M2)
        {
            if (n == Norm.A2063)
            {
                return "m²";
            }

            if (n == Norm.B2063)
            {
                return "m2";
            }

            if (n == Norm.GaebXml32)
            {
                return "m2";
            }
        }

        if (_ee == EinheitTyp.M3)
        {
            if (n == Norm.A2063)
            {
                return "m³";
            }

            if (n == Norm.B2063)
            {
                return "m3";
            }

            if (n == Norm.GaebXml32)
            {
                return "m3";
            }
        }

        if (_ee == EinheitTyp.Cm3)
        {
            if (n == Norm.A2063)
            {
                return "cm³";
            }

            if (n == Norm.B2063)
            {
                return "cm3";
            }

            if (n == Norm.GaebXml32)
            {
                return "cm3";
            }
        }

        if (_ee == EinheitTyp.Pa)
        {
            if (n == Norm.A2063)
            {
                return "PA";
            }

            if (n == Norm.B2063)
            {
                return "PA";
            }

            if (n == Norm.GaebXml32)
            {
                return "psch";
            }
        }

        return "";
    }

    /// <summary>
    /// Convert EinheitClass to strings with AntiSuperscript Option
    /// </summary>
    /// <param name="ehAntiSuperscript">Darstellungsoption: true - AntiSuperscript / false - UTF8-Superscript</param>
    /// <returns>string</returns>
    private string ToString(bool ehAntiSuperscript)
    {
        var s = GetStringGeneral();
        if (!string.IsNullOrEmpty(s))
        {
            return s;
        }

        if (_ee == EinheitTyp.Stk)
        {
            return "Stk";
        }

        if (_ee == EinheitTyp.Cm2)
        {
            return ehAntiSuperscript ? "cm2" : "cm²";
        }

        if (_ee == EinheitTyp.M2)
        {
            return ehAntiSuperscript ? "m2" : "m²";
        }

        if (_ee == EinheitTyp.M3)
        {
            return ehAntiSuperscript ? "m3" : "m³";
        }

        return _ee == EinheitTyp.Cm3 ? ehAntiSuperscript ? "cm3" : "cm³" : "";
    }

    /// <summary>
    /// To string that calls ToString(false)
    /// </summary>
    /// <returns>string mit UTF8-Superscript</returns>
    public override string ToString()
    {
        return ToString(this, false);
    }

    /// <summary>
    /// Returns the spelling shared by all output forms, or the custom text for Custom. It returns
    /// null for None and for the kinds whose spelling depends on the output form. Both callers
    /// treat an empty result like null.
    /// </summary>
    private string? GetStringGeneral()
    {
        switch (_ee)
        {
            case EinheitTyp.Cm:
                return "cm";
            case EinheitTyp.M:
                return "m";
            case EinheitTyp.Km:
                return "km";
            case EinheitTyp.L:
                return "l";
            case EinheitTyp.G:
                return "g";
            case EinheitTyp.Kg:
                return "kg";
            case EinheitTyp.T:
                return "t";
            case EinheitTyp.Pa:
                return "PA";
            case EinheitTyp.H:
                return "h";
            case EinheitTyp.D:
                return "d";
            case EinheitTyp.Wo:
                return "Wo";
            case EinheitTyp.Mo:
                return "Mo";
            case EinheitTyp.Ve:
                return "VE";
            case EinheitTyp.Custom:
                return _customEhString;
        }

        return null;
    }

    /// <summary>
    /// Builds the list of unit choices: one entry for each EinheitTyp value that formats to
    /// non-empty text, in enum order, then each non-empty custom value not already present, checked
    /// case-sensitively. When content is given, antiSuperScript is ignored and translated labels
    /// replace spellings wherever a key exists. Example: with antiSuperScript false and the custom
    /// values "m²", "Rolle" and "", "m²" is not added twice, the empty value is skipped and "Rolle"
    /// is appended.
    /// </summary>
    public static List<string> GetStringListOfEinheit(bool antiSuperScript, List<string>? customValues,
        PrintTranslationCollection? content = null)
    {
        var list = new List<string>();
        foreach (EinheitTyp et in Enum.GetValues(typeof(EinheitTyp)))
        {
            var eh = new EinheitClass(et);
            var es = content != null ? ToString(eh, content) : eh.ToString(antiSuperScript);
            if (!string.IsNullOrEmpty(es))
            {
                list.Add(es);
            }
        }

        if (customValues != null)
        {
            foreach (var cv in customValues)
            {
                if (!string.IsNullOrEmpty(cv) && !list.Contains(cv))
                {
                    list.Add(cv);
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Two Custom units compare by their text with surrounding whitespace trimmed, so "Rolle "
    /// equals "Rolle". Any other pair compares by kind only, so a Custom "m" from an A2063 value
    /// never equals the built-in M.
    /// </summary>
    private bool IsEqual(EinheitClass eh)
    {
        return ((_ee == EinheitTyp.Custom) && (eh._ee == EinheitTyp.Custom))
            ? _customEhString.Trim() == eh._customEhString.Trim()
            : _ee == eh._ee;
    }

    /// <summary>
    /// Two nulls count as equal; a null and a unit never do.
    /// </summary>
    public static bool IsEqual(EinheitClass? eh1, EinheitClass? eh2)
    {
        if ((eh1 == null) && (eh2 == null))
        {
            return true;
        }

        if ((eh1 != null) && (eh2 != null))
        {
            return eh1.IsEqual(eh2);
        }

        return false;
    }

    public static bool IsSet(EinheitClass? eh)
    {
        // A null unit and a None unit both count as unset.
        return eh != null && eh._ee != EinheitTyp.None;
    }

    public static EinheitTyp ToEinheitTyp(EinheitClass? eh)
    {
        return eh == null ? EinheitTyp.None : eh.ToEinheitTyp();
    }

    public static EinheitClass? Copy(EinheitClass? eh)
    {
        return eh == null ? null : new EinheitClass(eh);
    }

    public static string ToString(EinheitClass? eh, bool antiSuperScript)
    {
        return eh == null ? "" : eh.ToString(antiSuperScript);
    }

    /// <summary>The unit as shown (with superscripts, e.g. m²); empty for none.</summary>
    public static string ToString(EinheitClass? eh) => ToString(eh, false);

    public static string ToString(EinheitClass? eh, Norm n)
    {
        return eh == null ? "" : eh.ToString(n);
    }

    /// <summary>
    /// Looks up a translated label for the unit's kind. Custom and None have no key, and a missing
    /// key or a null content falls back to the superscript spelling, so a Custom unit always shows
    /// its own text.
    /// </summary>
    public static string ToString(EinheitClass? eh, PrintTranslationCollection? content)
    {
        if (eh == null)
        {
            return "";
        }

        if (content != null)
        {
            var key = GetPrintKey(eh._ee);
            if (key != null)
            {
                if (content.Contains(key))
                {
                    return content[key].Value;
                }
            }
        }

        return eh.ToString(false);
    }

    /// <summary>
    /// Each key is "Einheit_" plus the kind name. Returning null for Custom and None keeps those
    /// kinds out of translation.
    /// </summary>
    private static string? GetPrintKey(EinheitTyp ee)
    {
        switch (ee)
        {
            case EinheitTyp.Cm:
                return "Einheit_Cm";
            case EinheitTyp.M:
                return "Einheit_M";
            case EinheitTyp.Km:
                return "Einheit_Km";
            case EinheitTyp.Cm2:
                return "Einheit_Cm2";
            case EinheitTyp.M2:
                return "Einheit_M2";
            case EinheitTyp.Cm3:
                return "Einheit_Cm3";
            case EinheitTyp.M3:
                return "Einheit_M3";
            case EinheitTyp.L:
                return "Einheit_L";
            case EinheitTyp.G:
                return "Einheit_G";
            case EinheitTyp.Kg:
                return "Einheit_Kg";
            case EinheitTyp.T:
                return "Einheit_T";
            case EinheitTyp.Stk:
                return "Einheit_Stk";
            case EinheitTyp.Pa:
                return "Einheit_Pa";
            case EinheitTyp.H:
                return "Einheit_H";
            case EinheitTyp.D:
                return "Einheit_D";
            case EinheitTyp.Wo:
                return "Einheit_Wo";
            case EinheitTyp.Mo:
                return "Einheit_Mo";
            case EinheitTyp.Ve:
                return "Einheit_Ve";
        }

        return null;
    }
}
