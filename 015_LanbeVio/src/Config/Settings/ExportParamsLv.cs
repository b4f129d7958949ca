using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Validator;
using LvType = LanbeVio.DataTypes.Project.Enums.LvType;

namespace LanbeVio.Config.Settings;

/// <summary>
/// Variable for holding all necessary settings for the LV export.
/// </summary>
[Serializable]
public class ExportParamsLv : ExportParams
{
    [NonSerialized] private readonly DataControl _dc;
    [NonSerialized] private readonly LvProjectData _project;
    [NonSerialized] public PreistabelleEst? Preistabelle;
    public TaxCollection Taxes;
    public LvType LvType;
    public PreisIndex PreisIndexes;
    public TextExportMode TextExport;
    public BieterClass CurrentBieter;
    public LvKenndaten Kenndaten;
    public Variantengruppe? CurrentVg;
    public string PosRestrictionGroupIndex;
    public bool RemoveUnusedPositions;
    public bool WriteNullmengen;
    public bool NoStructureCheck;
    public string OgZusammenMessage;
    public SettingsMengenRounding Mro;

    public bool A2063ReplaceZLueckenWithText;
    public bool A2063AllowLocalOverridenPositions;
    public bool IgnoreVariantengruppen;
    public bool WriteNotes;
    private bool _writeMengenberechnung;
    public ZusatzauftragsInfoCollection ZusatzInfoCol;
    public bool AnbotLegungValidation;
    public bool AbsoluteEndDiscount;
    public bool ExcelExportLangtext;
    public bool ExcelExportPreisanteile;
    public bool ExcelExportLgSums;
    public bool ExcelExportUlgSums;
    public bool ExcelExportDeckblatt;
    public bool ExcelRoundToTwoDigits;

    public AvaDateTime Preisbasis;

    [NonSerialized] public List<ICalcGroup>? SelectedAuftraege;

    /// <summary>
    /// Setup settings for exporting / importing a LV
    /// </summary>
    /// <param name="dc">Datacontrol needed for program settings</param>
    /// <param name="project">Project object (usually the current one)</param>
    /// <param name="config">Project configuration settings</param>
    /// <param name="fileFormat">File format the output file should have</param>
    /// <param name="currentBieter">Current bidder used for export</param>
    public ExportParamsLv(
        DataControl dc,
        LvProjectData project,
        ProjectConfig config,
        DataExchangeFileFormat fileFormat,
        BieterClass? currentBieter = null) : base(dc.ConfigPrg, dc.Config)
    {
        _dc = dc;
        _project = project;
        FileFormat = fileFormat;

        if (fileFormat == DataExchangeFileFormat.A2063)
        {
            ValType = ValidatorType.A2063;
        }

        if (fileFormat == DataExchangeFileFormat.B2063)
        {
            ValType = ValidatorType.B2063;
        }

        // GAEB 90's writer needs neither the LV code nor the bidder that the GAEB validator holds.
        if (fileFormat is DataExchangeFileFormat.GaebXml or DataExchangeFileFormat.Gaeb2000)
        {
            ValType = ValidatorType.GaebXml32;
        }

        TextExport = TextExportMode.KurzundLangtext;
        CurrentBieter = currentBieter;
        Kenndaten = new LvKenndaten(project.Kenndaten);
        CurrentVg = project.CurrentVariantengruppe;

        // LvType must be set before GaebType, which is derived from it, and before
        // WriteMengenberechnung is read, whose getter depends on it.
        LvType = LvTypeHelper.ProgramModulToLvTypeExport(dc.CurrentModule, FileFormat);
        GaebType = LvTypeHelper.LvTypeToGaeb(LvType);
        GaebVersion = LanbeVio.FileOperations.Dtr.Gaeb.Def.GAEB.Schema.Version.E3_3;

        PreisIndexes = new PreisIndex();
        PosRestrictionGroupIndex = "";
        // Only for Angebot and Vertragsanpassung does the getter return the stored flag; for any
        // other LvType it returns false even when a Mengenberechnung exists.
        WriteMengenberechnung = project.GetMb() != null; //Is MB existing?
        RemoveUnusedPositions = false;
        NoStructureCheck = false;
        // && binds tighter than ||, so Always enables overriding in every module, while any
        // setting other than DontAllow enables it only in Anbotlegung or Angebotspruefung.
        A2063AllowLocalOverridenPositions = dc.CurrentModule is ProgramModule.Anbotlegung or ProgramModule.Angebotspruefung &&
                                            dc.ConfigPrg.A2063PositionOverriding != A2063PosOverride.Deactivated ||
                                            dc.ConfigPrg.A2063PositionOverriding == A2063PosOverride.Always;
        // Variantengruppen are kept only for A2063; every other format starts with them ignored.
        IgnoreVariantengruppen = fileFormat != DataExchangeFileFormat.A2063;
        WriteNotes = false;
        AnbotLegungValidation = false;
        Mro = config.Mro;
        Taxes = config.Taxes;
        ExcelExportLangtext = false;
        ExcelExportPreisanteile = true;
        ExcelExportLgSums = true;
        ExcelExportUlgSums = false;
        ExcelRoundToTwoDigits = true;
    }

    /// <summary>
    /// Setup Settings for exporting an LV based on arguments, can be used for silent mode
    /// </summary>
    /// <param name="args">standard Main method "args" variable</param>
    public ExportParamsLv(string[] args) : base(new ProgramConfig(), new ProjectConfig())
    {
        // This constructor leaves _dc and _project unset, so Project and every availability check
        // that reads them cannot be used on an instance built from args.
        Console.WriteLine(string.Join(",", args));
        FileFormat = DataExchangeFileFormat.RecordIt;
    }

    /// <summary>
    /// Project object (usually the current one).
    /// </summary>
    public LvProjectData Project => _project;

    /// <summary>
    /// Indicates if the Mengenberechnung is written (only for Angebot and Vertragsanpassung).
    /// </summary>
    public bool WriteMengenberechnung
    {
        // The stored value is kept as set, so changing LvType later can switch the result on or
        // off without writing the flag again.
        get => _writeMengenberechnung && LvType is LvType.Angebot or LvType.Vertragsanpassung;
        set => _writeMengenberechnung = value;
    }

    /// <summary>
    /// Indicates if the GAEB type is D84 or D84Z.
    /// </summary>
    public bool IsD84GaebType => GaebType == DP.D84 || GaebType == DP.D84Z;

    /// <summary>
    /// Indicates if Mengenberechnung is available for this export.
    /// </summary>
    public bool IsMengenberechnungAvailable => FileFormat == DataExchangeFileFormat.A2063 &&
                                               LvType is LvType.Angebot or LvType.Vertragsanpassung &&
                                               _project.Positions.Any(pos => pos is LeistungsPosition allowedPos
                                                                          && allowedPos.Einheit.IsSet()
                                                                          && allowedPos.Menge.GetSum(allowedPos.Einheit,
                                                                              _dc.Config.Mro,
                                                                              CurrentVg,
                                                                              null,
                                                                              null,
                                                                              LanbeVio.DataTypes.Pos.Menge.MType
                                                                                  .Mengenberechnung) !=
                                                                             0);

    /// <summary>
    /// Indicates if Variantengruppen can be exported (restricted to A2063).
    /// </summary>
    public bool IsVariantengruppenAvailable =>
        _project.Positions.Any(pos => pos is LeistungsPosition checkPos && (checkPos.Art == PosArt.Wahlposition ||
                                                                            !string.IsNullOrEmpty(checkPos
                                                                                .Zuordnungszeichen))) &&
        FileFormat == DataExchangeFileFormat.A2063;

    /// <summary>
    /// Indicates if the option for uniting OGs is shown.
    /// </summary>
    /// <returns>True, if the project contains OGs</returns>
    public override bool IsOgZusammenVisible()
    {
        return _project.Obergruppen.Count > 0;
    }

    /// <summary>
    /// Runs the structure check silently and stores its message in OgZusammenMessage as a side
    /// effect, so the message is only current after this call.
    /// </summary>
    public override bool IsOgZusammenAvailable(DataControl dc)
    {
        var info = new StructureInfoResult();
        var config = _dc.Config;
        var posRes = PosRestrictionGroupIndex;
        var project = _project;
        List<BieterClass>? bieterCol;

        // Z1 and Entwurf exports have no bidder, so the structure check runs without a bidder
        // collection.
        if (LvType == LvType.Entwurf)
        {
            bieterCol = null;
        }
        else
        {
            bieterCol = [CurrentBieter];
        }

        // Estimated project prices are passed only when the current bidder comes from the cost
        // estimate; the project is taken from the dc argument here, while the other inputs come
        // from the instance.
        var priceOfEstCol = CurrentBieter is { FromKostenschaetzung: true } ? dc.Project.ProjektSchaetzpreise : null;
        LogicProject.SetStructureInfo(ref info, config, posRes, project, bieterCol, priceOfEstCol, new AvaError("silent"));
        OgZusammenMessage = info.Message;
        // Merging requires both a passing structure check and at least one Obergruppe.
        return info.CanUniteOgs && IsOgZusammenVisible();
    }

    /// <summary>
    /// Indicates if FreiForm need to be exported (A2063 or B2063).
    /// </summary>
    public bool IsFreiFormNeeded
    {
        get
        {
            // FreiForm is needed when any used LB lacks the standard structure of the chosen
            // format; for formats other than A2063 and B2063 the result is always false.
            if (FileFormat == DataExchangeFileFormat.A2063 &&
                _project.Positions.GetUsedLBs().Any(lb => lb.Structure.IsA2063Gliederung() == false))
            {
                return true;
            }

            return FileFormat == DataExchangeFileFormat.B2063 && _project.Positions.GetUsedLBs()
                .Any(lb => lb.Structure.IsB2063Gliederung() == false);
        }
    }

    /// <summary>
    /// Indicates if unused positions can be removed.
    /// </summary>
    public bool IsUnusedPositionAvailable =>
        _project.Positions.Any(pos => pos.IsPosInCalcGroup(CurrentVg) == false) &&
        _dc.CurrentModule != ProgramModule.Abrechnung;

    /// <summary>
    /// Indicates if Nullmengen are available for export.
    /// </summary>
    public bool IsNullmengenAvailable =>
        _project.Positions.Any(x => x.Einheit.IsSet() &&
                                    x.GetSum(new MengenSelectParams()) == 0) &&
        LvType is LvType.Abrechnung or LvType.Vertragsanpassung;

    /// <summary>
    /// Indicates if notes can be exported.
    /// </summary>
    public bool AreNotesAvailable
    {
        get
        {
            if (FileFormat != DataExchangeFileFormat.A2063)
            {
                return false;
            }

            return LvType is LvType.Angebot or LvType.Vertragsanpassung &&
                   _project.Positions.Any(lp => !string.IsNullOrEmpty(lp.Notiz));
        }
    }

    /// <summary>
    /// Indicates if Zusatzpositions have Luecken.
    /// </summary>
    public bool GetZLueckenAvailable =>
        _project.Positions.Any(pos => pos.IsZusatzposition && (pos.Positionsluecken.Any(pl => pl.Typ == LueckenType.Al ||
                                                                                              pl.Typ == LueckenType.Rw) ||
                                                               !string.IsNullOrEmpty(pos.Stichwortluecke)));

    /// <summary>
    /// True if a Zusatzposition matches a standard master text but its project text differs from
    /// it, where a comparison result of -1 means unequal.
    /// </summary>
    public bool IsStandardPosOverriden
    {
        get
        {
            // Lookup errors go into this local error object and are not reported further.
            AvaError ae = new("");
            return _project.Positions.Any(pos => pos.IsZusatzposition &&
                                                 _dc.Ptm.GetPositionstextStamm(pos, ae, false) != null &&
                                                 _dc.Ptm.GetPositionstextStamm(pos, ae, false)!.IsStandardPos &&
                                                 _dc.Ptm.GetPositionstextStamm(pos, ae, false)!.IsPositionstextEqual(
                                                     PosTextManager.GetPositionstextProject(_project, pos), false, true) == -1);
        }
    }

    /// <summary>
    /// Returns a list of calc groups of the current export. Check if this is from an Auftragsfilter (A2063 only).
    /// Otherwise, it is just the current VG.
    /// </summary>
    public List<ICalcGroup> GetCgList()
    {
        // Without an Auftragsfilter selection the current Variantengruppe is returned as the only
        // entry, which may be null.
        return SelectedAuftraege ?? [CurrentVg!];
    }
}
