/*
 * Is the abstract base that every LV validator derives from. One factory picks the subclass from
 * the program configuration, the other from an explicit ValidatorType, and both hand it the shared
 * program data and error log. Each check is virtual and by default reports nothing: it returns an
 * empty ValidationError or ErrorDataCollection, or leaves the given collection alone, so a
 * subclass overrides only the checks its format restricts. Callers merge results into a collection
 * through AppendError, which drops empty findings, and through AppendErrors. Checks that take a
 * value by ref can rewrite the caller's value in place, which the defaults never do.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.Logics.Validator;

/// <summary>
/// Base of the LV validators (A2063, B2063, GAEB and the default one that finds nothing): holds
/// the program data and the error log, the mode (report or correct), and one check per part of
/// a project that a file format restricts. A check that a format does not restrict finds nothing.
/// </summary>
public abstract partial class Validator
{
    /// <summary>How a variant number is checked: the Zuordnungszeichen may be one character or empty.</summary>
    public enum VariantenNummerValidationMode
    {
        ZzOne,
        ZzEmpty,
        WahlPosVar
    }

    /// <summary>
    /// Set only by the two-argument constructor. A validator built through the parameterless one
    /// keeps Dc and Ae null, so an override that reads them needs the other constructor.
    /// </summary>
    protected DataControl Dc;
    protected AvaError Ae;
    /// <summary>
    /// A public field that defaults to Validation; neither factory sets it, so a caller switches it
    /// after the factory returns.
    /// </summary>
    public ValidatorMode Mode = ValidatorMode.Validation;

    protected Validator()
    {
    }

    protected Validator(DataControl dc, AvaError ae)
    {
        Dc = dc;
        Ae = ae;
    }

    /// <summary>
    /// The validator of the file format the program is set to: GAEB for the German edition, else
    /// A2063.
    /// </summary>
    public static Validator InitializeValidator(DataControl dc, AvaError ae)
    {
        // The null-conditional chain with == true sends a null dc, a missing ConfigSys or any
        // GaebVersion other than true to A2063Validator; with dc null, for example, the result is
        // new A2063Validator(null, ae).
        return dc?.ConfigSys?.GaebVersion == true ? new GaebValidator(dc, ae) : new A2063Validator(dc, ae);
    }

    /// <summary>
    /// The validator of the given type.
    /// </summary>
    public static Validator InitializeValidator(DataControl dc, ValidatorType type, AvaError ae)
    {
        // Any ValidatorType value not named here falls to DefaultValidator, so an unlisted type
        // still yields a usable object rather than an exception.
        return type switch
        {
            ValidatorType.A2063 => new A2063Validator(dc, ae),
            ValidatorType.B2063 => new B2063Validator(dc, ae),
            ValidatorType.GaebXml32 => new GaebValidator(dc, ae),
            _ => new DefaultValidator(dc, ae)
        };
    }

    /// <summary>Adds the finding to the collection, unless the check found nothing.</summary>
    protected static void AppendError(ErrorDataCollection col, ValidationError ve)
    {
        // A check signals that it found nothing by a null result or by one whose Message is null
        // or empty; both are skipped, so col holds only findings with text.
        if (ve != null && !string.IsNullOrEmpty(ve.Message)) col.Add(ve);
    }

    protected static void AppendErrors(ErrorDataCollection col, ErrorDataCollection ves)
    {
        if (ves == null) return;
        // Unlike AppendError, this copies every entry without looking at its message. ToList takes
        // a snapshot first, so the loop reads a copy even when col and ves are the same
        // collection, whose entries are then doubled.
        foreach (var ve in ves.ToList()) col.Add(ve);
    }

    /// <summary>
    /// The defaults return a new, empty object rather than null, so a caller can hand any result
    /// straight to AppendError or AppendErrors.
    /// </summary>
    public virtual ValidationError CheckAkzBezeichnung(string text, string prefix) => new();
    public virtual ValidationError CheckAkzNumber(string number, string prefix) => new();
    public virtual ValidationError CheckDtrName(string dtrName, string prefix) => new();
    public virtual ValidationError CheckEinheit(PosTyp typ, EinheitClass eh, string prefix) => new();
    /// <summary>
    /// These two add their findings to the collection passed in instead of returning them; the
    /// default adds nothing.
    /// </summary>
    public virtual void CheckErgPositionen(List<Positionstext> ergPosCol, Leistungsbuch lb, ErrorDataCollection lbVeCol) { }
    public virtual void CheckErgaenzungPositionen(List<Position> ergPosCol, Leistungsbuch lb, ErrorDataCollection veCol) { }
    /// <summary>
    /// A ref parameter lets an override replace the caller's value; the default leaves it
    /// unchanged. The same holds for CheckLbDatum, the Leistungsbuch Bezeichnung, version and
    /// Kennung checks, and CheckStichwortluecke.
    /// </summary>
    public virtual ValidationError CheckGruppenStichwort(ref string stw, Position pos) => new();
    public virtual ValidationError CheckKommunikationEmailAdresse(string s, string prefix) => new();
    public virtual ValidationError CheckKommunikationFaxNummer(string s, string prefix) => new();
    public virtual ValidationError CheckKommunikationLand(string s, bool addressRequired, string prefix) => new();
    public virtual ValidationError CheckKommunikationOrt(string s, bool addressRequired, string prefix) => new();
    public virtual ValidationError CheckKommunikationPostleitzahl(string s, bool addressRequired, string prefix) => new();
    public virtual ValidationError CheckKommunikationStrasse(string s, string prefix) => new();
    public virtual ValidationError CheckKommunikationTelefonnummer(string s, string prefix) => new();
    public virtual ValidationError CheckKommunikationWebsite(string s, string prefix) => new();
    public virtual ValidationError CheckKommunikationZusatzinfo(string s, string prefix) => new();
    public virtual ValidationError CheckKontaktFirmaFirmenName(string s, string prefix) => new();
    public virtual ValidationError CheckKontaktPersonNachname(string s, string prefix) => new();
    public virtual ValidationError CheckKontaktPersonVorname(string s, string prefix) => new();
    public virtual ValidationError CheckKurztext(Positionstext pt, int alt) => new();
    public virtual ValidationError CheckLangtext(Positionstext pt, int alt) => new();
    public virtual ValidationError CheckLbDatum(ref AvaDateTime lbDatum, string prefix) => new();
    public virtual ErrorDataCollection CheckLbGliederung(LbStructure gliederung, string prefix) => new();
    public virtual ErrorDataCollection CheckLbKenndaten(LeistungsbuchKenndaten lbKd, string prefix) => new();
    public virtual ErrorDataCollection CheckLbPosition(Positionstext pt, int altPos = 0) => new();
    public virtual ValidationError CheckLbVorbemerkungen(string vorbemerkungen, string prefix) => new();
    public virtual ValidationError CheckLeistungsbuchBezeichnung(ref string s, string prefix) => new();
    public virtual ValidationError CheckLeistungsbuchKenndatenVersionsnummer(ref int lbVersion, string prefix) => new();
    public virtual ValidationError CheckLeistungsbuchKennung(ref string s, string prefix) => new();
    public virtual ValidationError CheckLeistungsteilBezeichnung(string bezeichnung, string prefix) => new();
    public virtual ValidationError CheckLeistungsteilNummer(string ltNr, string prefix) => new();
    public virtual ErrorDataCollection CheckProject(LvProjectData project, ExportParamsLv epLv) => new();
    public virtual ValidationError CheckStichwort(Position pos) => new();
    public virtual ValidationError CheckStichwortluecke(ref string stwLuecke, string prefix, string stw) => new();
    public virtual ValidationError CheckVariantengruppenBezeichnungVarZz(string bezeichnung, string prefix) => new();
    public virtual ValidationError CheckZuordnungszeichenBezeichnung(string zzBezeichnung, string prefix) => new();
    public virtual ValidationError CheckZuordnungszeichenZeichen(string zz, string prefix) => new();

    /// <summary>
    /// False unless a subclass overrides it; being protected, it is read only by validator code.
    /// </summary>
    protected virtual bool AllowsAlphabeticMfv => false;
    /// <summary>
    /// The per-type position checks are protected, so only subclass code calls them; each returns
    /// its own collection of findings, empty by default.
    /// </summary>
    protected virtual ErrorDataCollection CheckHgPosition(Position pos) => new();
    protected virtual ErrorDataCollection CheckOgPosition(Position pos) => new();
    protected virtual ErrorDataCollection CheckLgPosition(ILvManagement lvm, Position pos, Positionstext pt, ICalcGroup vg) => new();
    protected virtual ErrorDataCollection CheckUlgPosition(ILvManagement lvm, Position pos, Positionstext pt, ICalcGroup vg) => new();
    protected virtual ErrorDataCollection CheckGrundposition(ILvManagement lvm, Position pos, Positionstext pt, ICalcGroup vg) => new();
    protected virtual ErrorDataCollection CheckUngeteiltePosition(ILvManagement lvm, Position pos, Positionstext pt, ICalcGroup vg) => new();
    protected virtual ErrorDataCollection CheckGeteiltePosition(ILvManagement lvm, Position pos, Positionstext pt, ICalcGroup vg) => new();
}
