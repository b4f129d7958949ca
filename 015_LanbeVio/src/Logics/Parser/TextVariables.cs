/*
 * Holds the named values that are substituted into {Key} placeholders of output texts, grouped in
 * several VariableCollection properties for user, project, B2063 and calculated data. The static
 * Set methods fill these collections from LV data, award rules, contacts and the calculated LV,
 * building contact keys from a prefix such as "Bieter.Name". ReplaceVariableString then scans a
 * text, looks each placeholder up across all collection properties by reflection, and formats
 * numeric values according to the item's data type. VariableCollection stores VariableItem entries
 * keyed by Kennung, and IRefItem wraps one of several kinds of reference for display.
 */
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.DataTypes.Project.Kenndaten;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace LanbeVio.Logics.Parser;


/// <summary>
/// Class for handling pre- and suffixes for Langtexte/Kurztexte/? in the resulting TLB-files (materialized via the process of segmentation)
/// </summary>
[Serializable]
public partial class TextVariables
{
    /// <summary>
    /// This starts as an empty collection, as do the global and project sets. The other four start
    /// as null, and ReplaceVariableString skips them until they are assigned.
    /// </summary>
    public VariableCollection UserVariablesLocal { get; set; } = new VariableCollection();

    public VariableCollection UserVariablesGlobal { get; set; } = new VariableCollection();

    public VariableCollection ProjectVariables { get; set; } = new VariableCollection();

    public VariableCollection B2063DtrVariables { get; set; }

    public VariableCollection CalculatedLvVariables { get; set; }

    public VariableCollection SiGeVariables { get; set; }

    public VariableCollection CalculatedRechnungVariables { get; set; }

    /// <summary>
    /// Only the global user variables come from the program config. The local and project sets stay
    /// empty and the rest stay null until the Set methods run.
    /// </summary>
    public static TextVariables InitTextVariables(ProgramConfig programConfig)
    {
        return new TextVariables
        {
            UserVariablesGlobal = programConfig.UserVariables
        };
    }


    /// <summary>
    /// Each collection is copied through ItemCopy, and a null collection stays null in the copy.
    /// </summary>
    public TextVariables Copy()
    {
        return new TextVariables
        {
            UserVariablesLocal = (VariableCollection)UserVariablesLocal?.ItemCopy(),
            UserVariablesGlobal = (VariableCollection)UserVariablesGlobal?.ItemCopy(),
            ProjectVariables = (VariableCollection)ProjectVariables?.ItemCopy(),
            B2063DtrVariables = (VariableCollection)B2063DtrVariables?.ItemCopy(),
            CalculatedLvVariables = (VariableCollection)CalculatedLvVariables?.ItemCopy(),
            SiGeVariables = (VariableCollection)SiGeVariables?.ItemCopy(),
            CalculatedRechnungVariables = (VariableCollection)CalculatedRechnungVariables?.ItemCopy()
        };
    }

    /// <summary>
    /// These are keys of ProjectVariables. Texts refer to them inside braces, e.g. {Bauvorhaben}.
    /// </summary>
    protected const string KeyAngebotsfrist = "Angebotsfrist";
    protected const string KeyAngebotsfristDatum = "Angebotsfrist.Datum";
    protected const string KeyAuftraggeber = "Auftraggeber";
    protected const string KeyAuftragnehmer = "Auftragnehmer";
    protected const string KeyBauvorhaben = "Bauvorhaben";
    protected const string KeyBieter = "Bieter";
    protected const string KeyPreisbasis = "Preisbasis";
    protected const string KeyVergebendeStelle = "VergebendeStelle";
    protected const string KeyVergabeArt = "Vergabeart";
    protected const string KeyBekanntmachung = "Bekanntmachung";
    protected const string KeyBekanntmachungDatum = "Bekanntmachung.Datum";
    protected const string KeyEroeffnungstermin = "Eröffnungstermin";
    protected const string KeyEroeffnungsterminDatum = "Eröffnungtermin.Datum";
    protected const string KeyZuschlagsfrist = "Zuschlagsfrist";

    protected const string KeyAuftragsbezeichnungB2063 = "AuftragsbezeichnungB2063";
    protected const string KeyAusschreiberB2063 = "AusschreiberB2063";
    protected const string KeyBauvorhabenB2063 = "BauvorhabenB2063";
    protected const string KeyBieterB2063 = "BieterB2063";
    protected const string KeyPlanerB2063 = "PlanerB2063";


    /// <summary>
    /// These are LV and currency keys. W.Druck holds the printed appearance of the currency, looked
    /// up from the configured currency id stored under W.ISO.
    /// </summary>
    protected const string KeyLvCode = "LV-Code";
    protected const string KeyLvBezeichnung = "LV-Bezeichnung";
    protected const string KeyLvErsteller = "LV-Ersteller";
    protected const string KeyLvBearbeitungsstand = "LV-Bearbeitungsstand";
    protected const string KeyWaehrung = "W.ISO";
    protected const string KeyWaehrungPrint = "W.Druck";

    /// <summary>
    /// These are keys of CalculatedLvVariables, written by SetCalculatedLv.
    /// </summary>
    protected const string KeyNettosumme = "Nettosumme";
    protected const string KeyBruttosumme = "Bruttosumme";
    protected const string KeyUmsatzsteuersumme = "UStsumme";
    protected const string KeyNettosummeOhneNachlass = "NettosummeOhneNachlass";
    protected const string KeyNachlasssumme = "Nachlasssumme";
    protected const string KeyNachlass = "Nachlass";
    protected const string KeyUmsatzsteuerProzent = "UStPrz";




    /// <summary>
    /// Replaces the local user and project collections as a whole, so anything added to
    /// ProjectVariables earlier is dropped, such as the Bieter contact from SetCalculatedLv. Call
    /// this before SetCalculatedLv. The B2063 data is handled last.
    /// </summary>
    public static void SetLvVariables(TextVariables tv, LvKenndaten lvKd, Vergabebestimmungen vb, ProjectConfig config)
    {
        tv.UserVariablesLocal = (VariableCollection)config.UserVariables.ItemCopy();
        // With a null Vergabebestimmungen, the award entries become empty strings while the LV
        // entries are still set.
        tv.ProjectVariables = new VariableCollection
        {

            new VariableItem(KeyLvCode, lvKd.LvCode),
            new VariableItem(KeyLvBezeichnung, lvKd.LvBezeichnung),
            new VariableItem(KeyWaehrung, config.Currency),
            new VariableItem(KeyWaehrungPrint, LocalizationManager.GetCurrencyById(config.Currency).PrintAppearance),

            new VariableItem(KeyLvBearbeitungsstand, lvKd.BearbeitungsstandDate.ToShortDateString()),
            new VariableItem(KeyAngebotsfrist, lvKd.AngebotsfristDate.ToDateTimeString()),
            new VariableItem(KeyAngebotsfristDatum, lvKd.AngebotsfristDate.ToShortDateString()),
            new VariableItem(KeyBauvorhaben, lvKd.Vorhaben),
            new VariableItem(KeyPreisbasis, lvKd.PreisbasisDate.ToShortDateString()),

            new VariableItem(KeyVergabeArt, vb?.Art.FullDisplay??""),
            new VariableItem(KeyBekanntmachung, vb?.Bekanntmachtung.ToDateTimeString()??""),
            new VariableItem(KeyBekanntmachungDatum, vb?.Bekanntmachtung.ToShortDateString()??""),
            new VariableItem(KeyEroeffnungstermin, vb?.Eroeffnungstermin.ToDateTimeString()??""),
            new VariableItem(KeyEroeffnungsterminDatum, vb?.Eroeffnungstermin.ToShortDateString()??""),
            new VariableItem(KeyZuschlagsfrist, vb?.Zuschlagsfrist.ToShortDateString()??""),
        };

        // Each contact adds Name, Strasse, PlzOrt, Zusatzinfo, Email and Telefon under its prefix,
        // plus FirmenName and Kontaktperson when present, e.g. "LV-Ersteller.Name".
        SetContactVariables(tv.ProjectVariables, KeyLvErsteller, lvKd.LvErstellerFirma, lvKd.LvErstellerPerson);
        SetContactVariables(tv.ProjectVariables, KeyVergebendeStelle, lvKd.VergebendeStelleFirma, lvKd.VergebendeStellePerson);
        SetContactVariables(tv.ProjectVariables, KeyAuftraggeber, lvKd.AuftraggeberFirma, lvKd.AuftraggeberPerson);

        SetB2063Variables(tv, lvKd);

    }

    public static void SetB2063Variables(TextVariables tv, LvKenndaten lvKd)
    {
        // Empty B2063 data leaves B2063DtrVariables as it was, which is null on a fresh instance.
        if (lvKd.B2063Data.IsEmpty()) return;
        tv.B2063DtrVariables = new VariableCollection
        {
            new VariableItem(KeyAuftragsbezeichnungB2063, lvKd.B2063Data.Auftragsbezeichnung),
            new VariableItem(KeyAusschreiberB2063, lvKd.B2063Data.Ausschreiber),
            new VariableItem(KeyBauvorhabenB2063, lvKd.B2063Data.Bauvorhaben),
            new VariableItem(KeyBieterB2063, lvKd.B2063Data.Bieter),
            new VariableItem(KeyPlanerB2063, lvKd.B2063Data.Planer)
        };
    }

    /// <summary>The text variables of the whole LV, not of a single order.</summary>
    public static void SetCalculatedLv(TextVariables tv, CalculatedLeistungsverzeichnis clv, ContactInfoFirma company, ContactInfoPerson person, ProjectConfig config) =>
        SetCalculatedLv(tv, clv, company, person, config, null);

    /// <summary>
    /// With a null clv, every sum becomes a row of 35 dots and Nachlass is empty. The tax percent
    /// always comes from the first configured tax, so config.Taxes needs at least one entry.
    /// </summary>
    public static void SetCalculatedLv(TextVariables tv, CalculatedLeistungsverzeichnis clv, ContactInfoFirma company, ContactInfoPerson person, ProjectConfig config, ICalcGroup cg)
    {
        var np = Globals.NfpMengen;
        var pp = Globals.NfpPreise;
        string nachlassprint, ust;
        string appOverGesamt, ausschreibungGesamt, ustGesamt, einheitspreisGesamt, nachlassGesamt;
        if (clv == null)
        {
            nachlassprint = "";
            ust = ConvertUtils.DecimalToString(config.Taxes[0].Value, np, 2);
            var sPoints = new string('.', 35);
            appOverGesamt = sPoints;
            ausschreibungGesamt = sPoints;
            ustGesamt = sPoints;
            einheitspreisGesamt = sPoints;
            nachlassGesamt = sPoints;
        }
        else
        {
            // Only a calculated LV adds the bidder contact, and it goes into ProjectVariables
            // rather than CalculatedLvVariables.
            SetContactVariables(tv.ProjectVariables, KeyBieter, company, person);
            // A null cg, passed by the shorter overload, gives the totals of the whole LV.
            var calcLv = clv.GetCalculatedZusammenstellung(cg);
            appOverGesamt = calcLv.AngebotspreisNettoAfterEndDiscount.GetGesamtpreisString(pp, 1, 2);
            ausschreibungGesamt = calcLv.AngebotspreisBrutto.GetGesamtpreisString(pp, 1, 2);
            ustGesamt = calcLv.TotalTaxSum.GetGesamtpreisString(pp, 1, 2);
            einheitspreisGesamt = calcLv.AngebotspreisNetto.GetGesamtpreisString(pp, 1, 2);
            nachlassGesamt = calcLv.EndDiscount.GetGesamtpreisString(pp, 1, 2);

            nachlassprint = clv.GetDiscount(null).PrintNachlass(config, false);
            ust = ConvertUtils.DecimalToString(config.Taxes[0].Value, np, 2);
        }


        // The sums carry Euro2Digits and the percent carries Percent2Digits, so
        // ReplaceVariableString reformats them when they parse as numbers. The dot placeholders
        // fail to parse and print unchanged. Nachlass has no DataType set.
        tv.CalculatedLvVariables =
        [
            new VariableItem(KeyNettosumme, appOverGesamt) { DataType = AvaDataType.Euro2Digits },
            new VariableItem(KeyBruttosumme, ausschreibungGesamt) { DataType = AvaDataType.Euro2Digits },
            new VariableItem(KeyUmsatzsteuersumme, ustGesamt) { DataType = AvaDataType.Euro2Digits },
            new VariableItem(KeyNettosummeOhneNachlass, einheitspreisGesamt) { DataType = AvaDataType.Euro2Digits },
            new VariableItem(KeyNachlasssumme, nachlassGesamt) { DataType = AvaDataType.Euro2Digits },
            new VariableItem(KeyUmsatzsteuerProzent, ust) { DataType = AvaDataType.Percent2Digits },
            new VariableItem(KeyNachlass, nachlassprint)
        ];
    }

    // Convenience method to set all collection-members of ContactInfo
    public static void SetContactVariables(VariableCollection varCol, string keyString, ContactInfoFirma currentCif, ContactInfoPerson currentPerson)
    {
        // Names go in first, then address, email and phone, all under the same prefix.
        AddNameData(varCol, keyString, currentCif, currentPerson);
        AddCommunicationData(varCol, keyString, currentCif, currentPerson);
    }

    // Mapping von ContactInfoPerson- und ContactInfoFirma-Feldern auf Textvariablen
    private static void AddNameData(VariableCollection tvCol, string keyPrefix, ContactInfoFirma cif, ContactInfoPerson person)
    {
        // Name is added in every case, even when both contacts are null. FirmenName and
        // Kontaktperson are added only for the contact that exists.
        tvCol.Add(new VariableItem(keyPrefix + ".Name", FormUtils.GetShortContact(cif, person)));
        if (cif != null)
        {
            tvCol.Add(new VariableItem(keyPrefix + ".FirmenName", cif.Name));
        }
        if (person != null)
        {
            tvCol.Add(new VariableItem(keyPrefix + ".Kontaktperson", person.ToString()));
        }
    }

    private static void AddCommunicationData(VariableCollection tvColl, string keyPrefix, ContactInfoFirma cif, ContactInfoPerson person)
    {
        Address adrInfo;
        // The address comes from a non-empty firm, otherwise from the person, otherwise from a new
        // empty Address, so the three address keys are always added.
        if (cif != null && !cif.IsEmpty())
        { adrInfo = cif.Adressdaten; }
        else if (person != null)
        { adrInfo = person.Adressdaten; }
        else
        { adrInfo = new Address(); }

        tvColl.Add(new VariableItem(keyPrefix + ".Strasse", adrInfo.Strasse));
        // Trim drops the joining space when a part is missing, e.g. postcode "1010" with no city
        // gives "1010".
        tvColl.Add(new VariableItem(keyPrefix + ".PlzOrt", (adrInfo.Postleitzahl + " " + adrInfo.Ort).Trim()));
        tvColl.Add(new VariableItem(keyPrefix + ".Zusatzinfo", adrInfo.Zusatzinfo));

        AddEmail(tvColl, keyPrefix, cif, person);
        AddPhone(tvColl, keyPrefix, cif, person);
    }

    // Different information for Firm contact and Person contact (note that Adressdaten of Firma contact are Firma adresses)
    private static void AddEmail(VariableCollection tvCol, string keyPrefix, ContactInfoFirma cif, ContactInfoPerson person)
    {
        tvCol.Add(new VariableItem(keyPrefix + ".Email", FormUtils.GetEmail(cif, person)));
    }

    // Different information for Firm contact and Person contact (note that Adressdaten of Firma contact are Firma adresses)
    private static void AddPhone(VariableCollection tvCol, string keyPrefix, ContactInfoFirma cif, ContactInfoPerson person)
    {
        tvCol.Add(new VariableItem(keyPrefix + ".Telefon", FormUtils.GetPhone(cif, person)));
    }

    /// <summary>
    /// Copies the text through, replacing each {...} group. The key is collected including its
    /// opening brace, then cleaned of braces, whitespace and plus signs. It is then looked up in
    /// every VariableCollection property of this object, and the first collection holding it
    /// supplies the formatted value.
    /// </summary>
    public string ReplaceVariableString(string text)
    {
        var sb = new StringBuilder();
        var variableKey = new StringBuilder();
        var isInsideBraces = false;

        foreach (var c in text)
        {
            switch (c)
            {
                // A '{' inside an open group does not start a new key. It is appended to the key
                // and later removed by cleaning.
                case '{' when !isInsideBraces:
                    variableKey.Clear();
                    isInsideBraces = true;
                    break;
            }

            if (!isInsideBraces)
            {
                sb.Append(c);
            }
            else if (c == '}')
            {
                var key = CleanVariableKey(variableKey.ToString(), false);
                var found = false;

                // Properties that are not VariableCollection instances, including null
                // collections, fail the type pattern and are skipped.
                foreach (var prop in GetType().GetProperties())
                {
                    if (prop.GetValue(this, null) is not VariableCollection collection || !collection.Contains(key)) continue;
                    found = true;
                    sb.Append(FormatVariableValue(collection[key].Value, collection[key].DataType));
                    break;
                }

                if (!found)
                {
                    // Unknown keys are written back in cleaned form, e.g. "{ Foo }" becomes
                    // "{Foo}".
                    sb.Append("{" + key + "}");
                }
                isInsideBraces = false;
            }
            else
            {
                variableKey.Append(c);
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Numeric-looking values of a number, currency or percent data type are reformatted; anything else is returned as is.
    /// </summary>
    public static string FormatVariableValue(string value, AvaDataType dt)
    {
        // For example, "1234,5" with Number2Digits parses as 1234.5 and comes back regrouped with
        // two decimals.
        if (dt.IsNumberType() && IsNumericValue(value, out var numericValue))
        {
            return FormatNumber(numericValue, dt);
        }
        return value;
    }

    /// <summary>
    /// Spaces, no-break spaces and apostrophes are stripped and a comma becomes a decimal point
    /// before invariant parsing. So "1 234,50" reads as 1234.50, while "1.234,50" becomes
    /// "1.234.50", fails to parse and stays text.
    /// </summary>
    private static bool IsNumericValue(string value, out decimal numericValue)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            numericValue = default;
            return false;
        }

        var cleaned = value
            .Replace(" ", "")
            .Replace("\u00A0", "")
            .Replace(",", ".")
            .Replace("'", "");

        return decimal.TryParse(cleaned, NumberStyles.Any, CultureInfo.InvariantCulture, out numericValue);
    }

    private static string FormatNumber(decimal number, AvaDataType dt)
    {
        NumberFormatParams nfp;

        // Number and percent types use the separators of Globals.NfpMengen and Euro types use
        // those of Globals.NfpPreise. The cases differ only in digit count.
        switch (dt)
        {
            case AvaDataType.Number0Digits:
                nfp = new NumberFormatParams
                {
                    DecimalDigits = 0,
                    GroupSeparator = Globals.NfpMengen.GroupSeparator,
                    DecimalSeparator = Globals.NfpMengen.DecimalSeparator
                };
                break;

            case AvaDataType.Number2Digits:
                nfp = new NumberFormatParams
                {
                    DecimalDigits = 2,
                    GroupSeparator = Globals.NfpMengen.GroupSeparator,
                    DecimalSeparator = Globals.NfpMengen.DecimalSeparator
                };
                break;

            case AvaDataType.Number3Digits:
                nfp = new NumberFormatParams
                {
                    DecimalDigits = 3,
                    GroupSeparator = Globals.NfpMengen.GroupSeparator,
                    DecimalSeparator = Globals.NfpMengen.DecimalSeparator
                };
                break;

            case AvaDataType.Number4Digits:
                nfp = new NumberFormatParams
                {
                    DecimalDigits = 4,
                    GroupSeparator = Globals.NfpMengen.GroupSeparator,
                    DecimalSeparator = Globals.NfpMengen.DecimalSeparator
                };
                break;

            case AvaDataType.Euro2Digits:
                nfp = new NumberFormatParams
                {
                    DecimalDigits = 2,
                    GroupSeparator = Globals.NfpPreise.GroupSeparator,
                    DecimalSeparator = Globals.NfpPreise.DecimalSeparator
                };
                break;

            case AvaDataType.Euro3Digits:
                nfp = new NumberFormatParams
                {
                    DecimalDigits = 3,
                    GroupSeparator = Globals.NfpPreise.GroupSeparator,
                    DecimalSeparator = Globals.NfpPreise.DecimalSeparator
                };
                break;

            case AvaDataType.Percent2Digits:
                nfp = new NumberFormatParams
                {
                    DecimalDigits = 2,
                    GroupSeparator = Globals.NfpMengen.GroupSeparator,
                    DecimalSeparator = Globals.NfpMengen.DecimalSeparator
                };
                break;

            // Types without a case use the default quantity format.
            default:
                nfp = NumberFormatParams.DefaultMengenParams();
                break;
        }

        // An empty decimal separator falls back to '.', and a null group separator turns grouping
        // off.
        var decimalSep = string.IsNullOrEmpty(nfp.DecimalSeparator) ? "." : nfp.DecimalSeparator;
        var groupSep = nfp.GroupSeparator ?? "";
        // Zero digits fall back to 2, except for Number0Digits, which prints no decimals.
        var digits = nfp.DecimalDigits > 0 || dt == AvaDataType.Number0Digits ? nfp.DecimalDigits : 2;

        // Round the number
        var rounded = Math.Round(number, digits);

        // Split by decimal point
        var parts = rounded.ToString("F" + digits, CultureInfo.InvariantCulture).Split('.');
        // Math.Round without a mode rounds midpoints to even, so 2.345 becomes 2.34. The F format
        // then writes exactly that many fraction digits, so there is no fraction part only when
        // digits is 0.
        var intPart = parts[0];
        var fracPart = parts.Length > 1 ? parts[1] : "";

        // Add grouping to integer part
        if (!string.IsNullOrEmpty(groupSep) && intPart.Length > 3)
        {
            // Grouping runs on the digits without the sign, so -1234567 with '.' becomes
            // -1.234.567. The length test counts the sign, so "-123" enters the loop but gets no
            // separator.
            var isNeg = intPart.StartsWith('-');
            var absInt = isNeg ? intPart[1..] : intPart;
            var sb = new StringBuilder();
            var count = 0;
            for (var i = absInt.Length - 1; i >= 0; i--)
            {
                // Walking right to left, a separator goes before every third digit, never before
                // the first.
                if (count > 0 && count % 3 == 0)
                {
                    sb.Insert(0, groupSep);
                }

                sb.Insert(0, absInt[i]);
                count++;
            }
            intPart = (isNeg ? "-" : "") + sb;
        }

        // For example, 1234567.891 as Euro2Digits with '.' grouping and ',' decimals gives
        // "1.234.567,89". With zero digits only the integer part is returned.
        if (digits <= 0 || string.IsNullOrEmpty(fracPart))
            return intPart;

        return intPart + decimalSep + fracPart;
    }


    // used to detect changes in project variable to reset print output
    public bool IsEqual(TextVariables tv)
    {
        // Only the global and local user variables are compared. Project, B2063 and calculated
        // collections do not affect the result.
        var ret = UserVariablesGlobal.IsEqual(tv.UserVariablesGlobal) &&
            UserVariablesLocal.IsEqual(tv.UserVariablesLocal);
        return ret;
    }


    /// <summary>
    /// Strips every brace, whitespace character and '+' from the key, so " {Netto summe} " gives
    /// "Nettosumme". withBrace then wraps the result as "{Nettosumme}". A null key counts as empty.
    /// </summary>
    public static string CleanVariableKey(string key, bool withBrace)
    {
        key ??= "";
        key = CleanVariableKey().Replace(key, "");
        if (withBrace) key = "{" + key + "}";
        return key;
    }
    /// <summary>
    /// The pattern is built once and shared by every call.
    /// </summary>
    private static readonly Regex CleanVariableKeyRegex = new("[{}\\s+]");
    private static Regex CleanVariableKey() => CleanVariableKeyRegex;
}

/// <summary>
/// List of pre- and suffixes
/// </summary>
[Serializable]
public class VariableCollection : AvaCollection<VariableItem>
{
    public VariableCollection() : base(true) { }

    public VariableCollection(VariableCollection varCol) : base(varCol) { }

    protected override AvaCollection<VariableItem> GetCollectionConstructor() => new VariableCollection();

    /// <summary>
    /// Copies keep the runtime type, so VariableItemPos entries stay VariableItemPos.
    /// </summary>
    protected override VariableItem Copy(VariableItem item)
    {
        return item is VariableItemPos variableItemPos ? new VariableItemPos(variableItemPos) : new VariableItem(item);
    }
}


/// <summary>
/// Each constructor and implicit conversion sets at most one reference field and leaves the others
/// null.
/// </summary>
public class IRefItem
{
    public static implicit operator IRefItem(LanbeVio.DataTypes.Pos.Positionstext pt) => new(pt);
    public static implicit operator IRefItem(PositionsIndexClass pi) => new(pi);
    public static implicit operator IRefItem(VariableItem vi) => new(vi);
    public static implicit operator IRefItem(string itemRef) => new(itemRef);

    public VariableItem Variable = null;
    public PositionData PosPrintIndex = null;
    public PositionsIndexClass PosIndex = null;
    public TextIndexClass TextIndex = null;
    public string CustomRef = null;

    public IRefItem()
    {
        PosIndex = null;
        TextIndex = null;
        CustomRef = null;
    }

    public IRefItem(string itemRef)
    {
        CustomRef = itemRef;
    }

    public IRefItem(PositionsIndexClass pi)
    {
        PosIndex = pi;
    }

    public IRefItem(PositionData pd)
    {
        PosPrintIndex = pd;
    }

    public IRefItem(TextIndexClass ti)
    {
        TextIndex = ti;
    }

    public IRefItem(VariableItem vi)
    {
        Variable = vi;
    }

    /// <summary>
    /// Precedence is position index, then text index, then print position, then custom text,
    /// otherwise empty. An instance holding only a VariableItem prints as empty.
    /// </summary>
    public override string ToString()
    {
        if (PosIndex != null)
            return PosIndex.PrintPrefix(false, "Z");
        if (TextIndex != null)
        {
            return TextIndex.PrintPrefix(false, "Z");
        }
        return PosPrintIndex != null ? PosPrintIndex.ToString() :
            CustomRef ?? "";
    }
}

/// <summary>
/// Class implements Pre- and Suffix items
/// </summary>
[Serializable]
public class VariableItem : IAvaCollectionItem
{
    public LargeString Anmerkung;
    /// <summary>
    /// Kp supplies the list id and identifier under which the item is indexed. Kennung is derived
    /// from it.
    /// </summary>
    protected ParameterDef Kp;

    public VariableItem(string value, ParameterDef kp = null, LargeString anmerkung = null)
    {
        Value = value;
        Anmerkung = anmerkung;
        Kp = kp;
    }

    /// <summary>
    /// The setter discards its value, so the key changes only with Kp.
    /// </summary>
    public virtual string Kennung
    {
        get => GetIndex(Kp?.ListId, Kp?.Kennung);
        set { }
    }

    public AvaDataType DataType { get; set; }

    public string Value { get; set; }

    public string Description { get; set; }

    public string Index => Kennung;

    /// <summary>
    /// GetIndex("L1", "Netto") gives "L1|Netto", and GetIndex(null, "Netto") gives "Netto".
    /// </summary>
    public static string GetIndex(string listId, string kennung)
    {
        return listId + (string.IsNullOrEmpty(listId) ? "" : "|") + kennung;
    }

    /// <summary>
    /// Builds a ParameterDef holding only the key and the Mehrzeilig category.
    /// </summary>
    public VariableItem(string kennung, string value) : this(value, new ParameterDef { Kennung = kennung, Kategorie = KpKategorie.Mehrzeilig })
    { }

    public VariableItem() : this(null, ParameterDef.None)
    {
    }

    public VariableItem(ParameterDef kp) : this(null, kp)
    {
    }

    /// <summary>
    /// Takes over Value, Kp and Anmerkung through the main constructor, then Description and
    /// DataType.
    /// </summary>
    public VariableItem(VariableItem vi) : this(vi.Value, vi.Kp, vi.Anmerkung)
    {
        Description = vi.Description;
        DataType = vi.DataType;
    }

    /// <summary>
    /// Equality looks at key and value only. DataType, Description and Anmerkung are ignored.
    /// </summary>
    public bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not VariableItem variableItem)
        {
            return false;
        }
        return Kennung == variableItem.Kennung && Value == variableItem.Value;
    }

    /// <summary>
    /// A missing Kp falls back to ParameterDef.None.
    /// </summary>
    public ParameterDef GetParameterDef()
    {
        return Kp ?? ParameterDef.None;
    }

    /// <summary>
    /// Empty is when Kp is not set and not said otherwise
    /// </summary>
    public bool IsEmpty()
    {
        return (Kp == null);
    }
}
