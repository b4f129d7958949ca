using System.Text.RegularExpressions;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics.Parser;

namespace LanbeVio.Logics.Validator;

/// <summary>
/// Field rules the file formats share: text fields of a maximal length (types 60, 80 and X of the
/// exchange formats), keys, position numbers, gaps and pictures in long texts, quantities. The
/// correcting variants fit a value to its rule and report what they changed.
/// </summary>
public abstract partial class Validator
{
    private static readonly Regex GapTag = new(@"<(al|ab|bl|bo|rw)\b[^>]*?(/>|>.*?</\1>)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
    private static readonly Regex AusschreiberGapTag = new(@"<(al|ab)\b", RegexOptions.IgnoreCase);
    private static readonly Regex ImageTag = new(@"<(img|image)\b[^>]*?(/>|>.*?</\1>)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
    private static readonly Regex PhoneNumber = new(@"^\+?[0-9 ()/\-]+$");

    /// <summary>Phone and fax numbers: digits, blanks, brackets, '/' and '-', optionally a leading '+'.</summary>
    protected static Regex TelephoneNumberRx() => PhoneNumber;

    #region text fields

    /// <summary>A text of at most <paramref name="maxLength"/> characters; empty only when allowed.</summary>
    protected static bool IsTypeXString(string s, bool allowEmpty, int maxLength) =>
        string.IsNullOrEmpty(s) ? allowEmpty : s.Length <= maxLength && !s.Any(char.IsControl);

    protected static bool IsType60String(string s, bool allowEmpty = false) => IsTypeXString(s, allowEmpty, 60);

    protected static bool IsType80String(string s, bool allowEmpty = false) => IsTypeXString(s, allowEmpty, 80);

    /// <summary>Fits a text to the rule of <see cref="IsTypeXString"/>: control characters removed, cut to the length.</summary>
    protected static ValidationError CorrectToTypeXString(string prefix, ref string s, bool allowEmpty, int maxLength)
    {
        if (IsTypeXString(s, allowEmpty, maxLength)) return new ValidationError();
        if (string.IsNullOrEmpty(s)) return new ValidationError("Der Eintrag darf nicht leer sein.", prefix);
        var corrected = new string(s.Where(c => !char.IsControl(c)).ToArray());
        if (corrected.Length > maxLength) corrected = corrected.Substring(0, maxLength);
        s = corrected;
        return new ValidationError($"Der Eintrag wurde auf {maxLength} Zeichen gekürzt.", prefix, ErrorType.Information);
    }

    /// <summary>Empties a field whose content can't be corrected.</summary>
    protected static ValidationError RemoveString(string prefix, ref string s)
    {
        if (string.IsNullOrEmpty(s)) return new ValidationError();
        s = "";
        return new ValidationError("Der ungültige Eintrag wurde entfernt.", prefix, ErrorType.Information);
    }

    /// <summary>
    /// A short text of at most <paramref name="maxLength"/> characters. A '*' (the gap of the
    /// short text) is only allowed with <paramref name="allowGap"/>; an empty short text only with
    /// <paramref name="allowEmpty"/>. In correction mode an over-long text is cut.
    /// </summary>
    protected ValidationError HandleKurztext(ref string text, string prefix, int maxLength, bool allowGap, bool allowEmpty)
    {
        text ??= "";
        if (text.Length == 0)
            return allowEmpty ? new ValidationError() : new ValidationError("Der Kurztext fehlt.", prefix);
        if (!allowGap && text.Contains('*'))
            return new ValidationError("Der Kurztext darf keine Lücke (*) enthalten.", prefix);
        if (text.Length <= maxLength) return new ValidationError();
        if (Mode == ValidatorMode.Correction)
        {
            text = text.Substring(0, maxLength);
            return new ValidationError($"Der Kurztext wurde auf {maxLength} Zeichen gekürzt.", prefix, ErrorType.Information);
        }
        return new ValidationError($"Der Kurztext darf maximal {maxLength} Zeichen lang sein.", prefix);
    }

    #endregion

    #region keys and numbers

    /// <summary>Letters and digits only.</summary>
    protected static bool IsKeyString(string s) => !string.IsNullOrEmpty(s) && s.All(char.IsLetterOrDigit);

    /// <summary>Letters, digits, '.' and '-'.</summary>
    protected static bool IsKeyStringPunktBindestrich(string s) => !string.IsNullOrEmpty(s) && s.All(c => char.IsLetterOrDigit(c) || c is '.' or '-');

    protected static bool IsGrossbuchstaben(string s) => !string.IsNullOrEmpty(s) && s.All(c => c is >= 'A' and <= 'Z');

    protected static bool IsGuid(string s) => Guid.TryParse(s, out _);

    /// <summary>
    /// The parts of a position number: groups and basic position two digits each, the following
    /// position one capital letter.
    /// </summary>
    public ErrorDataCollection CheckPosNumber(TextIndexClass ti)
    {
        var col = new ErrorDataCollection();
        if (ti == null) return col;
        var prefix = ti.PrintPrefix(false, "Z");
        void TwoDigits(string part, string what)
        {
            if (!string.IsNullOrEmpty(part) && (part.Length != 2 || !part.All(char.IsDigit)))
                AppendError(col, new ValidationError($"{what} muss zweistellig numerisch sein: {part}", prefix));
        }
        TwoDigits(ti.Leistungsgruppe, "Die Leistungsgruppe");
        TwoDigits(ti.Unterleistungsgruppe, "Die Unterleistungsgruppe");
        TwoDigits(ti.Grundpositionsnummer, "Die Grundposition");
        if (!string.IsNullOrEmpty(ti.Folgepositionsnummer) && (ti.Folgepositionsnummer.Length != 1 || !IsGrossbuchstaben(ti.Folgepositionsnummer)))
            AppendError(col, new ValidationError($"Die Folgeposition muss ein Großbuchstabe sein: {ti.Folgepositionsnummer}", prefix));
        return col;
    }

    /// <summary>The multiple index of a position: empty or one or two digits.</summary>
    public static ValidationError CheckMfv(string mfv, Position pos)
    {
        if (string.IsNullOrEmpty(mfv) || mfv.Length <= 2 && mfv.All(char.IsDigit)) return new ValidationError();
        return new ValidationError($"Die Mehrfachkennzahl muss ein- oder zweistellig numerisch sein: {mfv}", pos?.PrintPrefix(false, "Z") ?? "");
    }

    /// <summary>
    /// The multiple index as above; with <paramref name="positions"/> also that no other position
    /// of the same number already holds it.
    /// </summary>
    public static ValidationError CheckMfv(string mfv, Position pos, PositionCollection positions)
    {
        var error = CheckMfv(mfv, pos);
        if (!error.IsEmpty() || positions == null || pos == null || string.IsNullOrEmpty(mfv)) return error;
        var index = new LanbeVio.DataTypes.Pos.Structure.PositionsIndexClass(pos) { Mehrfachkennzahl = mfv }.PosIndex;
        return positions.Any(p => !ReferenceEquals(p, pos) && p.PosIndex == index)
            ? new ValidationError($"Die Mehrfachkennzahl ist bei dieser Position schon vergeben: {mfv}", pos.PrintPrefix(false, "Z"))
            : error;
    }

    /// <summary>A quantity is not negative and has at most 9 digits before the decimal point.</summary>
    protected static ValidationError CheckMenge(Position pos, decimal menge)
    {
        var prefix = pos?.PrintPrefix(false, "Z") ?? "";
        if (menge < 0) return new ValidationError("Die Menge darf nicht negativ sein.", prefix);
        if (Math.Truncate(menge) >= 1_000_000_000m) return new ValidationError("Die Menge ist zu groß.", prefix);
        return new ValidationError();
    }

    /// <summary>The number of a variant: one capital letter or digit; for variants of alternative positions also empty.</summary>
    public static ValidationError CheckVariantennummer(string number, VariantenNummerValidationMode mode, string prefix)
    {
        if (string.IsNullOrEmpty(number))
            return mode is VariantenNummerValidationMode.ZzEmpty or VariantenNummerValidationMode.WahlPosVar
                ? new ValidationError()
                : new ValidationError("Die Variantennummer fehlt.", prefix);
        return number.Length == 1 && (char.IsDigit(number[0]) || IsGrossbuchstaben(number))
            ? new ValidationError()
            : new ValidationError($"Die Variantennummer muss ein Großbuchstabe oder eine Ziffer sein: {number}", prefix);
    }

    #endregion

    #region gaps, pictures, parameters

    /// <summary>True when the text holds no gap; otherwise the finding is added to <paramref name="vc"/>.</summary>
    protected static bool IsLangtextWithoutLuecken(string text, string prefix, ref ValidationError vc)
    {
        if (string.IsNullOrEmpty(text) || !GapTag.IsMatch(text)) return true;
        vc ??= new ValidationError { Prefix = prefix };
        vc.AppendErrorMessage("Der Text enthält Lücken.");
        return false;
    }

    protected static bool IsLangtextWithoutAusschreiberluecken(string text, string prefix) =>
        string.IsNullOrEmpty(text) || !AusschreiberGapTag.IsMatch(text);

    /// <summary>Removes all gaps of the text; their content stays as plain text.</summary>
    protected static void RemoveAllLuecken(ref LargeString text, IRefItem refItem)
    {
        string s = text;
        if (string.IsNullOrEmpty(s)) return;
        text = new LargeString(GapTag.Replace(s, m => Regex.Replace(m.Value, "<[^>]*>", "")));
    }

    protected static void RemoveImages(ref LargeString text, IRefItem refItem)
    {
        string s = text;
        if (string.IsNullOrEmpty(s)) return;
        text = new LargeString(ImageTag.Replace(s, ""));
    }

    /// <summary>
    /// Gaps of a position that the tender author (<paramref name="ausschreiber"/>) or the bidder
    /// (<paramref name="bieter"/>) has to fill and that are empty.
    /// </summary>
    protected static void CheckLueckeFilled(LvProjectData project, bool bieter, bool ausschreiber, Position pos, ErrorDataCollection col)
    {
        if (pos?.Positionsluecken == null) return;
        foreach (var luecke in pos.Positionsluecken)
        {
            if (!luecke.IsEmpty()) continue;
            var type = luecke.Typ?.Name;
            var isAusschreiber = type is "Al" or "Ab";
            var isBieter = type is "Bl" or "Bo" or "Ab";
            if (ausschreiber && isAusschreiber || bieter && isBieter && type != "Bo")
                AppendError(col, new ValidationError($"Die Lücke {luecke.TypeNum} ist nicht ausgefüllt.", pos.PrintPrefix(false, "Z"), ErrorType.Warning));
        }
    }

    /// <summary>The value of a variable that fills a gap: set and within its parameter's length.</summary>
    protected static ErrorDataCollection CheckPositionslueckenContent(VariableItem variable, string prefix)
    {
        var col = new ErrorDataCollection();
        if (variable == null) return col;
        if (string.IsNullOrEmpty(variable.Value))
            AppendError(col, new ValidationError($"Der Parameter {variable.Kennung} hat keinen Wert.", prefix, ErrorType.Warning));
        return col;
    }

    /// <summary>The parameters the project uses: a key and a name each.</summary>
    protected static ErrorDataCollection CheckParameterlisten(ParameterDefCol parameters, string prefix, ValidatorMode mode)
    {
        var col = new ErrorDataCollection();
        if (parameters == null) return col;
        foreach (var p in parameters)
            AppendErrors(col, CheckParameter(p, prefix, mode));
        return col;
    }

    #endregion

    /// <summary>
    /// The rules of this format applied to a whole Leistungsbuch: its data and each of its texts.
    /// An empty result means the book fits the format.
    /// </summary>
    public ErrorDataCollection CheckLeistungsbuch(Leistungsbuch lb, PositionstextCollection texts, ValidatorMode mode)
    {
        var previous = Mode;
        Mode = mode;
        try
        {
            var col = new ErrorDataCollection();
            if (lb?.Kenndaten != null) AppendErrors(col, CheckLbKenndaten(lb.Kenndaten, "LB " + lb.Nummer));
            foreach (var pt in texts ?? new PositionstextCollection())
                AppendErrors(col, CheckLbPosition(pt, 0));
            return col;
        }
        finally
        {
            Mode = previous;
        }
    }
}
