/*
 * Checks single user inputs that the screens validate. Each check returns an empty ValidationError
 * when the input is fine, or one that carries a German message and the caller's prefix. Checks of
 * several fields collect their results in an ErrorDataCollection through AppendError. The shared
 * helpers Ok, Fail, NotEmpty and FileName and the precompiled patterns give the checks the same
 * wording and rules. Overloads that take a collection run the format check first and look for
 * duplicates only when the format passes and the collection is not null. Optional identifiers such
 * as IBAN, BIC, GLN and VAT ID pass when they are empty.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.Logics.Validator;

/// <summary>
/// Checks of single inputs that the screens make whatever the file format: names of files and
/// folders, numbers of groups, bank and tax identifiers, variables, criteria. Each check gives an
/// empty <see cref="ValidationError"/> when the input is fine.
/// </summary>
public abstract partial class Validator
{
    private static readonly Regex VariableNameRegex = new(@"^[A-Za-z_][0-9A-Za-z_]*$");
    private static readonly Regex BicRegex = new(@"^[A-Z]{6}[A-Z0-9]{2}([A-Z0-9]{3})?$");
    private static readonly Regex VatIdRegex = new(@"^[A-Z]{2}[0-9A-Z+*.]{2,13}$");
    private static readonly Regex TwoDigits = new(@"^[0-9]{2}$");
    /// <summary>
    /// Joins the platform's invalid file name characters with the characters Windows reserves, so a
    /// name is judged the same way on every platform; Distinct drops the characters that appear in
    /// both lists.
    /// </summary>
    private static readonly char[] InvalidNameChars = Path.GetInvalidFileNameChars().Concat(['\\', '/', ':', '*', '?', '"', '<', '>', '|']).Distinct().ToArray();

    private static ValidationError Ok() => new();

    /// <summary>
    /// A null prefix becomes "", so every error carries a non-null prefix.
    /// </summary>
    private static ValidationError Fail(string message, string prefix) => new(message, prefix ?? "");

    private static ValidationError NotEmpty(string s, string what, string prefix) =>
        string.IsNullOrWhiteSpace(s) ? Fail($"{what} darf nicht leer sein.", prefix) : Ok();

    /// <summary>Not empty, and usable as a file or folder name.</summary>
    private static ValidationError FileName(string s, string what, string prefix)
    {
        // The steps run in order and only the first failure is reported: emptiness, then forbidden
        // characters, then surrounding white space or a trailing dot; " Bau" fails through Trim,
        // and "Bau." fails through EndsWith.
        if (string.IsNullOrWhiteSpace(s)) return Fail($"{what} darf nicht leer sein.", prefix);
        if (s.IndexOfAny(InvalidNameChars) >= 0) return Fail($"{what} enthält ungültige Zeichen: {s}", prefix);
        if (s.Trim() != s || s.EndsWith(".")) return Fail($"{what} darf nicht mit Leerzeichen oder Punkt beginnen oder enden: {s}", prefix);
        return Ok();
    }

    #region names of files and folders

    public static ValidationError CheckProjectName(string s, string prefix = "") => FileName(s, "Der Projektname", prefix);

    public static ValidationError CheckLvName(string s, string prefix = "") => FileName(s, "Der LV-Name", prefix);

    public static ValidationError CheckElementName(string s, string prefix = "") => FileName(s, "Der Elementname", prefix);

    public static ValidationError CheckPreistabellenName(string s, string prefix = "") => FileName(s, "Der Name der Preistabelle", prefix);

    public static ValidationError CheckKgFileBezeichnung(string s, string prefix = "") => FileName(s, "Die Bezeichnung der KG-Datei", prefix);

    public static ValidationError CheckKgFileBezeichnung(string s, IEnumerable<KostengruppenFile> files, string prefix)
    {
        // Uniqueness is tested only after the name passes the format check; the comparison ignores
        // case, so "Hochbau" clashes with an existing "HOCHBAU".
        var ve = CheckKgFileBezeichnung(s, prefix);
        if (!ve.IsEmpty() || files == null) return ve;
        return files.Any(f => string.Equals(f.Bezeichnung, s, StringComparison.OrdinalIgnoreCase))
            ? Fail($"Eine KG-Datei mit der Bezeichnung {s} ist bereits vorhanden.", prefix)
            : Ok();
    }

    public static ValidationError CheckResourceFileBezeichnung(string s, string prefix = "") => FileName(s, "Der Dateiname", prefix);

    public static ValidationError CheckResourceFileBezeichnung(string s, ResourceFileCollection files, string prefix)
    {
        var ve = CheckResourceFileBezeichnung(s, prefix);
        if (!ve.IsEmpty() || files == null) return ve;
        // Whether two names count as equal here depends on the Contains of the collection.
        return files.Contains(s) ? Fail($"Die Datei {s} ist bereits vorhanden.", prefix) : Ok();
    }

    public static ValidationError CheckAvaRulFileBezeichnung(string s, AvaRulFileCollection files, string prefix)
    {
        var ve = FileName(s, "Der Name der AVARUL-Datei", prefix);
        if (!ve.IsEmpty() || files == null) return ve;
        return files.Contains(s) ? Fail($"Die AVARUL-Datei {s} ist bereits vorhanden.", prefix) : Ok();
    }

    #endregion

    #region lists of the program (item managers)

    /// <summary>
    /// Null becomes "" and fails with the message instead of throwing; the pattern is case
    /// sensitive, so "EUR" passes and "eur" fails.
    /// </summary>
    public static ValidationError CheckCurrencyId(string s, string prefix = "") =>
        Regex.IsMatch(s ?? "", "^[A-Z]{3}$") ? Ok() : Fail("Die Währung muss aus drei Großbuchstaben bestehen (ISO 4217).", prefix);

    public static ValidationError CheckCurrencyName(string s, string prefix = "") => NotEmpty(s, "Der Name der Währung", prefix);

    public static ValidationError CheckLanguageId(string s, string prefix = "") =>
        Regex.IsMatch(s ?? "", "^[A-Z]{2}$") ? Ok() : Fail("Die Sprache muss aus zwei Großbuchstaben bestehen (z. B. DE oder EN).", prefix);

    public static ValidationError CheckLanguageName(string s, string prefix = "") => NotEmpty(s, "Der Name der Sprache", prefix);

    public static ValidationError CheckGewerkeId(string s, string prefix = "") => NotEmpty(s, "Das Gewerk", prefix);

    public static ValidationError CheckGewerkeName(string s, string prefix = "") => NotEmpty(s, "Die Bezeichnung des Gewerks", prefix);

    /// <summary>
    /// This check is looser than FileName: leading or trailing spaces and a trailing dot are
    /// allowed, and only emptiness and forbidden characters are rejected.
    /// </summary>
    public static ValidationError CheckParameterListenKennung(string s, string prefix = "") =>
        string.IsNullOrWhiteSpace(s) || s.IndexOfAny(InvalidNameChars) >= 0
            ? Fail("Die Kennung der Parameterliste ist leer oder enthält ungültige Zeichen.", prefix)
            : Ok();

    public static ValidationError CheckParameterListenBezeichnung(string s, string prefix = "") => NotEmpty(s, "Die Bezeichnung der Parameterliste", prefix);

    public static ValidationError CheckKpParameterListenSetBezeichnung(string s, string prefix = "") => NotEmpty(s, "Die Bezeichnung des Parametersets", prefix);

    /// <summary>
    /// The price mirror allows one to three uppercase letters or digits, such as "A" or "V12".
    /// </summary>
    public static ValidationError CheckVariantengruppenZeichenSpiegel(string s, string prefix = "") =>
        Regex.IsMatch(s ?? "", "^[A-Z0-9]{1,3}$") ? Ok() : Fail("Das Zeichen der Variantengruppe muss aus 1 bis 3 Großbuchstaben oder Ziffern bestehen.", prefix);

    /// <summary>
    /// A variant compilation allows exactly one uppercase letter or digit.
    /// </summary>
    public static ValidationError CheckVariantengruppenZeichenVarZusammenstellung(string s, string prefix = "") =>
        Regex.IsMatch(s ?? "", "^[A-Z0-9]$") ? Ok() : Fail("Das Zeichen der Variantengruppe muss ein Großbuchstabe oder eine Ziffer sein.", prefix);

    public static ValidationError CheckVariantengruppenBezeichnungSpiegel(string s, string prefix = "") => NotEmpty(s, "Die Bezeichnung der Variantengruppe", prefix);

    #endregion

    #region groups and numbers

    public static ValidationError CheckHgNummer(HauptgruppeCollection hgs, Hauptgruppe current, string nummer, string prefix)
    {
        // Exactly two ASCII digits: "01" passes, while "1" and "100" fail.
        if (!TwoDigits.IsMatch(nummer ?? "")) return Fail("Die Nummer der Hauptgruppe muss zweistellig sein.", prefix);
        // The group being edited is skipped, so saving it again with its own number is not a
        // duplicate; numbers are compared as exact strings.
        return hgs != null && hgs.Any(hg => hg != current && hg.Nummer == nummer)
            ? Fail($"Die Hauptgruppe {nummer} ist bereits vorhanden.", prefix)
            : Ok();
    }

    public static ValidationError CheckOgNumber(ObergruppeCollection ogs, Obergruppe current, Hauptgruppe hg, string nummer, string prefix)
    {
        if (!TwoDigits.IsMatch(nummer ?? "")) return Fail("Die Nummer der Obergruppe muss zweistellig sein.", prefix);
        // A number only has to be unique among the Obergruppen that have the same Hauptgruppe, so
        // two Hauptgruppen may each hold an Obergruppe "01".
        return ogs != null && ogs.Any(og => og != current && og.Nummer == nummer && og.HauptgruppeParent == hg)
            ? Fail($"Die Obergruppe {nummer} ist bereits vorhanden.", prefix)
            : Ok();
    }

    public static ValidationError CheckLeistungsbuchNumber(string nummer, IEnumerable<Leistungsbuch> lbs, string prefix)
    {
        if (string.IsNullOrWhiteSpace(nummer)) return Fail("Die Nummer des Leistungsbuchs darf nicht leer sein.", prefix);
        if (nummer.IndexOfAny(InvalidNameChars) >= 0) return Fail($"Die Nummer des Leistungsbuchs enthält ungültige Zeichen: {nummer}", prefix);
        // The comparison ignores case, and no entry of lbs is skipped.
        return lbs != null && lbs.Any(lb => string.Equals(lb.Nummer, nummer, StringComparison.OrdinalIgnoreCase))
            ? Fail($"Das Leistungsbuch {nummer} ist bereits vorhanden.", prefix)
            : Ok();
    }

    public static ValidationError CheckBieterNumber(PreisSpiegel spiegel, string text, string prefix, int currentNumber)
    {
        // NumberStyles.None allows no sign, white space or group separators, so "+3" and " 3"
        // fail; "0", and values too large for int, fail as well.
        if (!int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out var number) || number <= 0)
            return Fail("Die Bieternummer muss eine positive ganze Zahl sein.", prefix);
        // The bidder's own current number is skipped, so keeping it on edit is allowed; a null
        // spiegel or dictionary skips the duplicate check.
        return spiegel?.BieterDictionary != null && number != currentNumber && spiegel.BieterDictionary.ContainsKey(number)
            ? Fail($"Die Bieternummer {number} ist bereits vergeben.", prefix)
            : Ok();
    }

    /// <summary>The digits of each level of a cost group number follow the file's structure.</summary>
    public static ValidationError CheckKgZeichen(string s, int[] gliederung, string prefix = "")
    {
        // The limit is the sum of the digits of all levels: a structure of {1, 1, 1} gives 3, so
        // "34" passes and "3401" fails. A null or empty structure gives 0, which means no length
        // limit.
        var total = gliederung?.Sum() ?? 0;
        if (string.IsNullOrEmpty(s) || !s.All(char.IsDigit)) return Fail("Die Kostengruppe darf nur Ziffern enthalten.", prefix);
        return total > 0 && s.Length > total ? Fail($"Die Kostengruppe darf höchstens {total} Stellen haben.", prefix) : Ok();
    }

    public static ValidationError CheckKgBezeichnung(string s, string prefix = "") => NotEmpty(s, "Die Bezeichnung der Kostengruppe", prefix);

    public static ValidationError CheckKgFileGliederung(string s, string prefix = "") =>
        Regex.IsMatch(s ?? "", @"^[1-9](\.[1-9]){0,2}$") ? Ok() : Fail("Die Gliederung muss aus bis zu drei Stellenzahlen bestehen (z. B. 1.1.1).", prefix);

    /// <summary>A new cost group: its number fits the structure and is not yet used.</summary>
    public static ValidationError CheckAddKg(string nummer, KostengruppenFile file, string prefix = "")
    {
        // A null file gives a null structure, so only the digits are checked and there is no
        // length limit.
        var ve = CheckKgZeichen(nummer, file?.Gliederung, prefix);
        if (!ve.IsEmpty() || file?.KgDictionary == null) return ve;
        // Existing cost groups are matched on the exact number string.
        return file.KgDictionary.Any(kg => kg.Nummer == nummer) ? Fail($"Die Kostengruppe {nummer} ist bereits vorhanden.", prefix) : Ok();
    }

    public static ErrorDataCollection CheckKg(string nummer, KostengruppenFile file, string bezeichnung, bool checkUnique, string prefix = "")
    {
        var col = new ErrorDataCollection();
        // checkUnique selects the duplicate check when a cost group is added; when an existing one
        // is changed, only the digits are checked.
        AppendError(col, checkUnique ? CheckAddKg(nummer, file, prefix) : CheckKgZeichen(nummer, file?.Gliederung, prefix));
        // The number and the description are checked separately, so both problems can be reported
        // together.
        AppendError(col, CheckKgBezeichnung(bezeichnung, prefix));
        return col;
    }

    #endregion

    #region bank and tax identifiers

    /// <summary>IBAN: country, check digits and account, checked with the modulo 97 rule.</summary>
    public static ValidationError CheckIban(string iban, string prefix)
    {
        if (string.IsNullOrEmpty(iban)) return Ok();
        // Spaces are removed and letters are uppercased before the check, while the messages still
        // show the input as typed.
        var s = iban.Replace(" ", "").ToUpperInvariant();
        // Two letters, two check digits and 11 to 30 letters or digits, which gives 15 to 34
        // characters.
        if (!Regex.IsMatch(s, "^[A-Z]{2}[0-9]{2}[A-Z0-9]{11,30}$")) return Fail($"Die IBAN {iban} hat kein gültiges Format.", prefix);
        // The modulo 97 rule moves the country code and check digits to the end, then replaces
        // each letter by two digits from 10 to 35; 'D' becomes 13 and 'E' becomes 14, so "DE"
        // turns into "1314".
        var rearranged = s.Substring(4) + s.Substring(0, 4);
        var digits = string.Concat(rearranged.Select(c => char.IsLetter(c) ? (c - 'A' + 10).ToString(CultureInfo.InvariantCulture) : c.ToString()));
        var remainder = 0;
        // The remainder is carried one digit at a time, so it stays below 97 and remainder * 10 +
        // 9 always fits in an int, however long the digit string is.
        foreach (var d in digits) remainder = (remainder * 10 + (d - '0')) % 97;
        return remainder == 1 ? Ok() : Fail($"Die Prüfziffer der IBAN {iban} ist falsch.", prefix);
    }

    public static ValidationError CheckBic(string bic, string prefix)
    {
        if (string.IsNullOrEmpty(bic)) return Ok();
        // After spaces are removed and the letters are uppercased, the pattern accepts 8 or 11
        // characters: six letters, two letters or digits, and an optional branch code of three.
        return BicRegex.IsMatch(bic.Replace(" ", "").ToUpperInvariant()) ? Ok() : Fail($"Der BIC {bic} hat kein gültiges Format.", prefix);
    }

    /// <summary>GLN: 13 digits, the last one the check digit (weights 1 and 3).</summary>
    public static ValidationError CheckGln(string gln, string prefix)
    {
        if (string.IsNullOrEmpty(gln)) return Ok();
        if (!Regex.IsMatch(gln, "^[0-9]{13}$")) return Fail($"Die GLN {gln} muss aus 13 Ziffern bestehen.", prefix);
        var sum = 0;
        // Weights 1 and 3 alternate from the first digit, and the check digit raises the sum to
        // the next multiple of 10. For "123456789012" the sum is 92, so the check digit must be
        // (10 - 2) % 10 = 8, and "1234567890128" passes.
        for (var i = 0; i < 12; i++) sum += (gln[i] - '0') * (i % 2 == 0 ? 1 : 3);
        return (10 - sum % 10) % 10 == gln[12] - '0' ? Ok() : Fail($"Die Prüfziffer der GLN {gln} ist falsch.", prefix);
    }

    public static ValidationError CheckVatId(string vatId, string prefix)
    {
        if (string.IsNullOrEmpty(vatId)) return Ok();
        // A two-letter country prefix is followed by 2 to 13 letters, digits, '+', '*' or '.', for
        // 4 to 15 characters after spaces are removed.
        return VatIdRegex.IsMatch(vatId.Replace(" ", "").ToUpperInvariant()) ? Ok() : Fail($"Die UID-Nummer {vatId} hat kein gültiges Format.", prefix);
    }

    public static ValidationError CheckTaxValue(TaxItem tax, string prefix = "")
    {
        if (tax == null) return Ok();
        // Both bounds are inclusive, so 0 and 100 are valid rates.
        return tax.Value is < 0 or > 100 ? Fail($"Der Steuersatz {tax.Value} muss zwischen 0 und 100 liegen.", prefix) : Ok();
    }

    #endregion

    #region variables, parameters, positions

    /// <summary>
    /// A variable name begins with a letter or '_' and continues with letters, digits or '_'; it
    /// must not be one of <paramref name="usedNames"/>.
    /// </summary>
    public static ValidationError CheckVariableName(string name, string prefix, IEnumerable<string> usedNames)
    {
        if (string.IsNullOrEmpty(name)) return Fail("Der Variablenname darf nicht leer sein.", prefix);
        if (!VariableNameRegex.IsMatch(name)) return Fail($"Der Variablenname {name} muss mit einem Buchstaben beginnen und darf nur Buchstaben, Ziffern und _ enthalten.", prefix);
        // Names clash without regard to case, so "Laenge" is rejected when "LAENGE" is already
        // used; a null list skips this check.
        return usedNames != null && usedNames.Contains(name, StringComparer.OrdinalIgnoreCase)
            ? Fail($"Die Variable {name} ist bereits vorhanden.", prefix)
            : Ok();
    }

    public static ErrorDataCollection CheckParameter(ParameterDef parameter, string prefix, ValidatorMode mode)
    {
        var col = new ErrorDataCollection();
        // A null parameter gives an empty collection, which means no errors.
        if (parameter == null) return col;
        // The identifier follows the variable name rule, so a parameter identifier can serve as a
        // variable name.
        AppendError(col, string.IsNullOrWhiteSpace(parameter.Kennung) || !VariableNameRegex.IsMatch(parameter.Kennung)
            ? Fail($"Die Kennung {parameter.Kennung} des Parameters muss mit einem Buchstaben beginnen und darf nur Buchstaben, Ziffern und _ enthalten.", prefix)
            : Ok());
        AppendError(col, NotEmpty(parameter.Bezeichnung, "Die Bezeichnung des Parameters", prefix));
        // Zero is accepted and only negative lengths fail.
        if (parameter.MaxLength < 0) AppendError(col, Fail("Die maximale Länge darf nicht negativ sein.", prefix));
        return col;
    }

    /// <summary>
    /// A position with a Zuordnungszeichen needs a variant, and a variant needs a Zuordnungszeichen.
    /// </summary>
    public static ValidationError CheckPosVarZz(Position pos, string prefix = "")
    {
        // Only LeistungsPosition carries Zuordnungszeichen and Variante, so every other kind of
        // position passes.
        if (pos is not LeistungsPosition lp) return Ok();
        var hasZz = !string.IsNullOrEmpty(lp.Zuordnungszeichen);
        var hasVar = !string.IsNullOrEmpty(lp.Variante);
        // Both values must be set or both left empty; either one alone is an error.
        if (hasZz && !hasVar) return Fail("Zum Zuordnungszeichen fehlt die Variante.", prefix);
        if (!hasZz && hasVar) return Fail("Zur Variante fehlt das Zuordnungszeichen.", prefix);
        return Ok();
    }

    public static ValidationError CheckPreisHistoryEntry(PreisHistory entry, PreisHistoryCollection col, string prefix)
    {
        if (entry == null) return Ok();
        // Only the first problem is returned, so a bad date is reported only once the project name
        // is set.
        if (string.IsNullOrWhiteSpace(entry.ProjektName)) return Fail("Der Projektname des Preises darf nicht leer sein.", prefix);
        if (entry.PreisDate == null || !entry.PreisDate.IsValid()) return Fail("Das Preisdatum ist ungültig.", prefix);
        return Ok();
    }

    #endregion

    #region award criteria

    public static ErrorDataCollection CheckZuschlagskriterium(KriteriumCollection kriterien, ZuschlagsKriterium kriterium, NumberFormatParams nfp, bool editMode = false)
    {
        var col = new ErrorDataCollection();
        if (kriterium == null) return col;
        // The description error has an empty prefix, while the other errors of the criterion use
        // its Nummer as the prefix.
        AppendError(col, NotEmpty(kriterium.Bezeichnung, "Die Bezeichnung des Kriteriums", ""));
        if (kriterium.MinPoints > kriterium.MaxPoints)
            AppendError(col, Fail("Die Mindestpunkte dürfen nicht größer sein als die Höchstpunkte.", kriterium.Nummer));
        if (kriterium.Weighting is < 0 or > 100)
            AppendError(col, Fail("Die Gewichtung muss zwischen 0 und 100 liegen.", kriterium.Nummer));
        // Criteria with the same Nummer are left out of the sum and the current weighting is added
        // once, so an edited criterion is not counted twice. Others at 30 and 50 plus this one at
        // 25 give 105, which is an error.
        var total = (kriterien?.OfType<ZuschlagsKriterium>().Where(k => k.Nummer != kriterium.Nummer).Sum(k => k.Weighting) ?? 0) + kriterium.Weighting;
        if (total > 100)
            AppendError(col, Fail($"Die Gewichtungen ergeben zusammen {ConvertUtils.DecimalToString(total, nfp, 2)} % und damit mehr als 100 %.", kriterium.Nummer));
        // The duplicate test runs only when a criterion is added; ReferenceEquals keeps the
        // instance itself, when it is already in the list, from counting as its own duplicate.
        if (!editMode && kriterien != null && kriterien.Any(k => k.Nummer == kriterium.Nummer && !ReferenceEquals(k, kriterium)))
            AppendError(col, Fail($"Das Kriterium {kriterium.Nummer} ist bereits vorhanden.", kriterium.Nummer));
        return col;
    }

    public static ValidationError CheckPunktebewertungValue(string value, ZuschlagsKriterium kriterium, string prefix = "")
    {
        // An empty value is allowed, and only whether it parses as a number is checked.
        if (string.IsNullOrWhiteSpace(value)) return Ok();
        ConvertUtils.StringToDecimal(value, out var ok);
        return ok ? Ok() : Fail($"Der Wert {value} ist keine Zahl.", prefix);
    }

    public static ValidationError CheckPunktebewertungScore(string points, string value, ZuschlagsKriterium kriterium, NumberFormatParams nfp, string prefix = "")
    {
        // Empty points pass at once, so the value is then not checked either.
        if (string.IsNullOrWhiteSpace(points)) return Ok();
        var p = ConvertUtils.StringToDecimal(points, out var ok, nfp);
        if (!ok) return Fail($"Die Punkte {points} sind keine Zahl.", prefix);
        // The bounds are inclusive: with 0 to 10 points, "10" passes and "12" fails.
        if (kriterium != null && (p < kriterium.MinPoints || p > kriterium.MaxPoints))
            return Fail($"Die Punkte müssen zwischen {ConvertUtils.DecimalToString(kriterium.MinPoints, nfp, 2)} und {ConvertUtils.DecimalToString(kriterium.MaxPoints, nfp, 2)} liegen.", prefix);
        return CheckPunktebewertungValue(value, kriterium, prefix);
    }

    #endregion

    /// <summary>The version number of the Leistungsbuch as the user types it.</summary>
    public ValidationError CheckLeistungsbuchKenndatenVersionsnummer(string s, string prefix)
    {
        // NumberStyles.Integer allows surrounding white space and a leading sign, but no decimal
        // or group separators.
        if (!int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var version))
            return Fail($"Die Versionsnummer {s} ist keine ganze Zahl.", prefix);
        // The parsed number goes by ref to the int overload, whose error is returned; any change
        // that overload makes to version stays in this local.
        return CheckLeistungsbuchKenndatenVersionsnummer(ref version, prefix);
    }
}
