/*
 * Turns the print parameters of each report type, together with a project configuration, into one
 * SettingsCalculation that tells the price calculation how to round, tax and convert currency, and
 * how to restrict and group positions. Most report constructors chain to the
 * taxes/rounding/currency constructor. That constructor runs InitDefaultValues and then takes Mro,
 * Taxes and the currency from the configuration, so each report constructor only sets what
 * differs. The special spiegel evaluation also builds a PosTypCalcLevelMapper from the actual
 * positions. The mapper turns the requested relative-sum group types into numeric calculation
 * levels. A copy constructor lets callers vary settings without changing the source instance.
 */
using LanbeVio.Config.Output;

using System.Collections.Generic;
using System.Linq;

using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config.Settings;

/// <summary>
///     Enthält die Einstellungen zur Preisermittlung bzgl.:
///     - Wie werden Rundungen behandelt.
///     - Werden Nachlässe summiert oder negativ von der Ursprungsleistungsgruppe abgezogen.
///     - Welcher MwSt.-Satz wird verwendet
///     - Auf welche Positionen soll die Preisermittlung eingeschränkt werden
///     - Sollen die Positionsnummern von Ober-/Untergruppen beibehalten werden.
/// </summary>
/// <permission cref="">
///     Öffentlich
/// </permission>
[System.Serializable]
public class SettingsCalculation
{
    /// <summary>
    /// Default to 80 and 15 from InitDefaultValues; only the special-evaluation and spiegel-filter
    /// constructors take them from their input, and the copy constructor carries them over.
    /// </summary>
    public decimal SpiegelAbcAValue;
    public decimal SpiegelAbcBValue;

    /// <summary>
    ///     Positions-Restriktionen.
    /// </summary>
    public string RestrictionPos;

    /// <summary>
    ///     Sollen Haupt-, Obergruppen und Unterleistungsgruppen Positionsnummern beibehalten?
    /// </summary>
    public bool KeepStructure;

    /// <summary>
    ///     Werden Obergruppen in die Hauptgruppen verrechnet
    /// </summary>
    public bool OgUnited;

    /// <summary>
    ///     Werden unbenutzte Katalogpositionen mit berechnet?
    /// </summary>
    public bool CalculateUnusedPositions;

    /// <summary>
    /// Sollen Positionen nach Kostengruppen ausgewertet werden?
    /// </summary>
    public bool ByKostengruppen;

    /// <summary>
    ///     Es werden nur wesentliche positionen berechnet
    /// </summary>
    public bool OnlyWesentlichePositions;

    /// <summary>
    ///     Sollen nachträgliche Nachlässe einberechnet werden?
    ///     Trifft beim Angebots.-, Auftrags.- und Abrechnungsspiegel zu.
    /// </summary>
    public bool DiscountsInPosition;

    /// <summary>
    ///     Auf Zahlungssumme bereits gewährter Skonto wird in den ELVs
    ///     nachträglich zusätzlich Skonto i.H.v. 0% berechnet.
    /// </summary>
    public bool IgnoreSkonto;

    /// <summary>
    ///     Währung der Ausgangsdaten
    /// </summary>
    public string SourceCurrency;

    /// <summary>
    ///     Ziel der Preisumrechnung.
    /// </summary>
    public string TargetCurrency;

    /// <summary>
    ///     Zielwährung der zweiten Spalte
    /// </summary>
    public string TargetCurrency2;

    /// <summary>
    ///     Wie werden Nachlässe verrechnet
    /// </summary>
    public NachlassCalcMode DiscountCalcMode;

    /// <summary>
    ///     Mengenrundungen
    /// </summary>
    public SettingsMengenRounding Mro;

    /// <summary>
    ///     Taxinformation
    /// </summary>
    public TaxCollection Taxes;

    /// <summary>
    ///     Sollen die angegeben Sollmengen eines Angebots genutzt werden?
    /// </summary>
    public bool UseEstimatedMenge;

    /// <summary>
    ///     Enthält alle Ebenen mit denen Relativ-Summen im Spiegel berechnet werden sollen.
    /// </summary>
    public List<int> EnabledRelativeSumLevels { get; set; }

    /// <summary>
    ///     Standard Konstruktor. Initialisiert Klasse mit Standardwerten.<br />
    /// </summary>
    public SettingsCalculation()
    {
        InitDefaultValues();
    }

    /// <summary>
    /// Plain values are assigned directly, while Mro is rebuilt through its own copy constructor
    /// and Taxes through ItemCopy instead of being assigned from sc. A null sc.Taxes makes the
    /// ItemCopy call throw NullReferenceException.
    /// </summary>
    public SettingsCalculation(SettingsCalculation sc)
    {
        SpiegelAbcAValue = sc.SpiegelAbcAValue;
        SpiegelAbcBValue = sc.SpiegelAbcBValue;
        RestrictionPos = sc.RestrictionPos;
        KeepStructure = sc.KeepStructure;
        OgUnited = sc.OgUnited;
        ByKostengruppen = sc.ByKostengruppen;
        CalculateUnusedPositions = sc.CalculateUnusedPositions;
        OnlyWesentlichePositions = sc.OnlyWesentlichePositions;
        DiscountsInPosition = sc.DiscountsInPosition;
        IgnoreSkonto = sc.IgnoreSkonto;
        SourceCurrency = sc.SourceCurrency;
        TargetCurrency = sc.TargetCurrency;
        TargetCurrency2 = sc.TargetCurrency2;
        DiscountCalcMode = sc.DiscountCalcMode;
        Mro = new SettingsMengenRounding(sc.Mro);
        Taxes = (TaxCollection)sc.Taxes.ItemCopy();
        UseEstimatedMenge = sc.UseEstimatedMenge;
        // ToList creates a new list, so adding levels to the copy leaves the source list
        // unchanged; a null list stays null.
        EnabledRelativeSumLevels = sc.EnabledRelativeSumLevels != null ? sc.EnabledRelativeSumLevels.ToList() : null;
    }

    /// <summary>
    /// Reached directly or indirectly by every print-parameter constructor: defaults first, then
    /// Mro, Taxes and SourceCurrency are overwritten with the arguments as passed.
    /// </summary>
    public SettingsCalculation(TaxCollection taxes, SettingsMengenRounding mro, string sourceCurrency)
    {
        InitDefaultValues();
        Mro = mro;
        Taxes = taxes;
        SourceCurrency = sourceCurrency;
    }

    /// <summary>
    /// SourceCurrency is the project currency from cfg and TargetCurrency is the report currency
    /// from dp. TargetCurrency2 is set only when a second currency is printed; otherwise it stays
    /// null, because InitDefaultValues does not touch it.
    /// </summary>
    public SettingsCalculation(DruckParamsPositionSollIst dp, ProjectConfig cfg) : this(cfg.Taxes, cfg.Mro, cfg.Currency)
    {
        RestrictionPos = dp.PosRestrictionEnabled ? dp.PosRestrictionGroupIndex : "";
        // Any Og print mode other than OgGetrennt counts as merging Obergruppen into the main
        // groups.
        OgUnited = dp.PrintModeOg != PrintContentOGs.OgGetrennt;
        ByKostengruppen = dp.PrintByKgs;
        CalculateUnusedPositions = dp.PrintUnusedPositions;
        OnlyWesentlichePositions = false;
        DiscountsInPosition = false;
        // Skonto is ignored in the calculation exactly when the final summary does not print it.
        IgnoreSkonto = !dp.SettingsEndZus.PrintSkonto;
        TargetCurrency = dp.Currency;
        if (dp.PrintSecondCurrency)
        {
            TargetCurrency2 = dp.SecondCurrency;
        }
        DiscountCalcMode = dp.SummarizeNachlass ? NachlassCalcMode.Summarized : NachlassCalcMode.Normal;
        UseEstimatedMenge = dp.UseSollmengeEstimatedForCalculation;
    }

    /// <summary>
    /// UseEstimatedMenge is read only for the order and offer subtypes matched by the switch; any
    /// other DruckParamsPositionLv leaves it at the field default false.
    /// </summary>
    public SettingsCalculation(DruckParamsPositionLv dp, ProjectConfig cfg) : this(cfg.Taxes, cfg.Mro, cfg.Currency)
    {
        RestrictionPos = dp.PosRestrictionEnabled ? dp.PosRestrictionGroupIndex : "";
        OgUnited = dp.PrintModeOg != PrintContentOGs.OgGetrennt;
        CalculateUnusedPositions = dp.PrintUnusedPositions;
        OnlyWesentlichePositions = false;
        DiscountsInPosition = false;
        IgnoreSkonto = !dp.SettingsEndZus.PrintSkonto;
        ByKostengruppen = dp.PrintByKgs;
        TargetCurrency = dp.Currency;
        if (dp.PrintSecondCurrency)
        {
            TargetCurrency2 = dp.SecondCurrency;
        }
        DiscountCalcMode = dp.SummarizeNachlass ? NachlassCalcMode.Summarized : NachlassCalcMode.Normal;
        switch (dp)
        {
            case DruckParamsPositionLvAuftrag a:
                UseEstimatedMenge = a.UseEstimatedSollMengen;
                break;
            case DruckParamsPositionLvAngebot b:
                UseEstimatedMenge = b.UseEstimatedSollMengen;
                break;
        }
    }

    /// <summary>
    /// Unlike the target/actual and LV constructors, Skonto is ignored here regardless of the final
    /// summary settings, and UseEstimatedMenge is never set.
    /// </summary>
    public SettingsCalculation(DruckParamsPositionLvKosten dp, ProjectConfig cfg) : this(cfg.Taxes, cfg.Mro, cfg.Currency)
    {
        RestrictionPos = dp.PosRestrictionEnabled ? dp.PosRestrictionGroupIndex : "";
        OgUnited = dp.PrintModeOg != PrintContentOGs.OgGetrennt;
        CalculateUnusedPositions = dp.PrintUnusedPositions;
        OnlyWesentlichePositions = false;
        DiscountsInPosition = false;
        IgnoreSkonto = true;
        ByKostengruppen = dp.PrintByKgs;
        TargetCurrency = dp.Currency;
        if (dp.PrintSecondCurrency)
        {
            TargetCurrency2 = dp.SecondCurrency;
        }
        DiscountCalcMode = dp.SummarizeNachlass ? NachlassCalcMode.Summarized : NachlassCalcMode.Normal;
    }

    /// <summary>
    /// OnlyWesentlichePositions comes from dp here, while ByKostengruppen is never assigned and
    /// keeps false from InitDefaultValues.
    /// </summary>
    public SettingsCalculation(DruckParamsPositionSpiegel dp, ProjectConfig cfg) : this(cfg.Taxes, cfg.Mro, cfg.Currency)
    {
        RestrictionPos = dp.PosRestrictionEnabled ? dp.PosRestrictionGroupIndex : "";
        OgUnited = dp.PrintModeOg != PrintContentOGs.OgGetrennt;
        CalculateUnusedPositions = dp.PrintUnusedPositions;
        OnlyWesentlichePositions = dp.PrintOnlyWesentliche;
        DiscountsInPosition = false;
        IgnoreSkonto = !dp.SettingsEndZus.PrintSkonto;
        TargetCurrency = dp.Currency;
        if (dp.PrintSecondCurrency)
        {
            TargetCurrency2 = dp.SecondCurrency;
        }
        DiscountCalcMode = dp.SummarizeNachlass ? NachlassCalcMode.Summarized : NachlassCalcMode.Normal;
    }

    /// <summary>
    /// Sets the same fields from dp as the spiegel constructor, including OnlyWesentlichePositions.
    /// </summary>
    public SettingsCalculation(DruckParamsPositionPunkteBewertung dp, ProjectConfig cfg) : this(cfg.Taxes, cfg.Mro, cfg.Currency)
    {
        // As in the other constructors, the restriction index is only used when
        // PosRestrictionEnabled is set.
        RestrictionPos = dp.PosRestrictionEnabled ? dp.PosRestrictionGroupIndex : "";
        OgUnited = dp.PrintModeOg != PrintContentOGs.OgGetrennt;
        CalculateUnusedPositions = dp.PrintUnusedPositions;
        OnlyWesentlichePositions = dp.PrintOnlyWesentliche;
        DiscountsInPosition = false;
        IgnoreSkonto = !dp.SettingsEndZus.PrintSkonto;
        TargetCurrency = dp.Currency;
        if (dp.PrintSecondCurrency)
        {
            TargetCurrency2 = dp.SecondCurrency;
        }
        DiscountCalcMode = dp.SummarizeNachlass ? NachlassCalcMode.Summarized : NachlassCalcMode.Normal;
    }

    /// <summary>
    /// Runs the spiegel constructor through the cast, then adds the thresholds and the relative-sum
    /// levels on top. The positions are needed because the numeric levels depend on which group
    /// types actually occur.
    /// </summary>
    public SettingsCalculation(DruckParamsPositionSpiegelSonderauswertung dp, ProjectConfig cfg, PositionCollection positions) : this((DruckParamsPositionSpiegel)dp, cfg)
    {
        SpiegelAbcAValue = dp.AbcAValue;
        SpiegelAbcBValue = dp.AbcBValue;
        // Overrides the PrintOnlyWesentliche value just copied by the spiegel constructor.
        OnlyWesentlichePositions = false;
        Mro = cfg.Mro;
        Taxes = cfg.Taxes;
        var calculator = new PosTypCalcLevelMapper(positions);
        // Starts empty, so the list exists even when no level is requested. A level is added only
        // when it is both requested and present, in the order Hg, Og, Lg, Ulg. Example: positions
        // with Obergruppen but no Hauptgruppe map Og=1 and Lg=2, so PrintOgSumRel plus
        // PrintLgSumRel give [1, 2].
        EnabledRelativeSumLevels = [];
        if (dp.PrintHgSumRel && calculator.TryGetCalcLevel(PosTyp.Hg, out var calcHg))
        {
            EnabledRelativeSumLevels.Add(calcHg);
        }
        if (dp.PrintOgSumRel && calculator.TryGetCalcLevel(PosTyp.Og, out var calcOg))
        {
            EnabledRelativeSumLevels.Add(calcOg);
        }
        // Lg is always mapped, so PrintLgSumRel alone decides whether this level is added.
        if (dp.PrintLgSumRel && calculator.TryGetCalcLevel(PosTyp.Lg, out var calcLg))
        {
            EnabledRelativeSumLevels.Add(calcLg);
        }
        if (dp.PrintUlgSumRel && calculator.TryGetCalcLevel(PosTyp.Ulg, out var calcUlg))
        {
            EnabledRelativeSumLevels.Add(calcUlg);
        }
    }

    /// <summary>
    /// Skonto is always ignored and Kostengruppen grouping is always off here, whatever dp says.
    /// </summary>
    public SettingsCalculation(DruckParamsPositionLvBieterLueckenVergleich dp, ProjectConfig cfg) : this(cfg.Taxes, cfg.Mro, cfg.Currency)
    {
        RestrictionPos = dp.PosRestrictionEnabled ? dp.PosRestrictionGroupIndex : "";
        OgUnited = dp.PrintModeOg != PrintContentOGs.OgGetrennt;
        CalculateUnusedPositions = dp.PrintUnusedPositions;
        OnlyWesentlichePositions = false;
        DiscountsInPosition = false;
        IgnoreSkonto = true;
        ByKostengruppen = false;
        TargetCurrency = dp.Currency;
        if (dp.PrintSecondCurrency)
        {
            TargetCurrency2 = dp.SecondCurrency;
        }
        DiscountCalcMode = dp.SummarizeNachlass ? NachlassCalcMode.Summarized : NachlassCalcMode.Normal;
    }

    /// <summary>
    /// Does not call InitDefaultValues, so every field not assigned here keeps its type default;
    /// for example TargetCurrency and SourceCurrency are null rather than EUR. Unlike the print
    /// constructors, it keeps structure numbers and sets DiscountsInPosition.
    /// </summary>
    public SettingsCalculation(SettingsSpiegelFilter sf, ProjectConfig config)
    {
        SpiegelAbcAValue = sf.AbcAValue;
        SpiegelAbcBValue = sf.AbcBValue;
        // Null when the filter has no restriction position, whereas the print constructors use an
        // empty string for no restriction.
        RestrictionPos = sf.RestrictionPos?.PosIndex;
        DiscountsInPosition = true;
        KeepStructure = true;
        Mro = config.Mro;
        Taxes = config.Taxes;
    }

    /// <summary>
    ///     Initialisiert alles mit default-Werten
    /// </summary>
    protected void InitDefaultValues()
    {
        // Only some fields are set here. KeepStructure, DiscountsInPosition, SourceCurrency,
        // TargetCurrency2, DiscountCalcMode, UseEstimatedMenge and EnabledRelativeSumLevels keep
        // their current values, which in a new object are the type defaults.
        SpiegelAbcAValue = 80;
        SpiegelAbcBValue = 15;
        RestrictionPos = "";
        OgUnited = false;
        ByKostengruppen = false;
        CalculateUnusedPositions = false;
        OnlyWesentlichePositions = false;
        IgnoreSkonto = false;
        TargetCurrency = "EUR";
        Mro = new SettingsMengenRounding();
        Taxes = new TaxCollection();
    }

    /// <summary>
    /// Assigns consecutive calculation levels, starting at 1, to the group types that occur in a
    /// position collection; types absent from every position get no entry.
    /// </summary>
    public class PosTypCalcLevelMapper
    {
        private readonly Dictionary<PosTyp, int> _mapping = [];

        public int GetCalcLevel(PosTyp posTyp)
        {
            // Returns 0 for an unmapped type, a value no mapped type can have because numbering
            // starts at 1.
            return _mapping.TryGetValue(posTyp, out var calcLevel) ? calcLevel : 0;
        }

        public Dictionary<PosTyp, int> GetMapping()
        {
            // Returns a copy, so callers cannot change the mapping.
            return new Dictionary<PosTyp, int>(_mapping);
        }

        public bool TryGetCalcLevel(PosTyp posTyp, out int calcLevel)
        {
            return _mapping.TryGetValue(posTyp, out calcLevel);
        }

        public PosTypCalcLevelMapper(PositionCollection positions)
        {
            // Levels follow the fixed order Hg, Og, Lg, Ulg, UUlg, UuUlg, UuuUlg, and absent types
            // are skipped without leaving gaps. Example: no Hauptgruppe, some Obergruppe, no
            // Unterleistungsgruppe but some UUnterleistungsgruppe gives Og=1, Lg=2, UUlg=3.
            var nextLevel = 1;
            // Hg and Og are detected by a non-null group reference, the deeper levels by a
            // non-empty string.
            if (positions.Any(p => p.Hauptgruppe != null))
            {
                _mapping[PosTyp.Hg] = nextLevel;
                nextLevel++;
            }

            if (positions.Any(p => p.Obergruppe != null))
            {
                _mapping[PosTyp.Og] = nextLevel;
                nextLevel++;
            }

            // Lg is mapped unconditionally, so even an empty collection yields Lg=1.
            _mapping[PosTyp.Lg] = nextLevel;
            nextLevel++;

            if (positions.Any(p => !string.IsNullOrEmpty(p.Unterleistungsgruppe)))
            {
                _mapping[PosTyp.Ulg] = nextLevel;
                nextLevel++;
            }

            if (positions.Any(p => !string.IsNullOrEmpty(p.UUnterleistungsgruppe)))
            {
                _mapping[PosTyp.UUlg] = nextLevel;
                nextLevel++;
            }

            if (positions.Any(p => !string.IsNullOrEmpty(p.UuUnterleistungsgruppe)))
            {
                _mapping[PosTyp.UuUlg] = nextLevel;
                nextLevel++;
            }

            // This is the last level, so nextLevel is not incremented.
            if (positions.Any(p => !string.IsNullOrEmpty(p.UuuUnterleistungsgruppe)))
            {
                _mapping[PosTyp.UuuUlg] = nextLevel;
            }
        }
    }
}
