/*
 * Extends the position report parameters with LvProjectData values: dates, translations, taxes,
 * rounding settings, AuswertungsKennZeichen, positions and the Mengenberechnung. Only the public
 * constructor that takes an LvProjectData fills these fields. The CallStack constructor sets just
 * PosLuecken. The protected one leaves all of them at their defaults for subclasses to set.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.Reporting.ReportData;

public class PositionReportParamsLv : PositionReportParams
{
    /// <summary>
    /// Both dates are read from project.Kenndaten, and only in the full constructor.
    /// </summary>
    public AvaDateTime PreisbasisDate;
    public AvaDateTime AngebotsfristDate;

    public PositionsLueckenDictionary PosLuecken;
    public ProjectPositionTranslation Translations;

    public TaxCollection Taxes;

    public int Preisanteile;
    public Variantengruppe CurrentVg;
    public Config.Settings.SettingsMengenRounding Mro;

    public string SchlusstextPath;

    public AuswertungsKennZeichenCollection AuswertungsKennZeichenList;


    public PositionCollection PositionsOriginal;

    public Mengenberechnung Mb;

    public LvProjectData Project;

    /// <summary>
    /// project is dereferenced at once, so it must not be null. posLuecken may stay null.
    /// </summary>
    public PositionReportParamsLv(DataControl dc, LvProjectData project, Variantengruppe vg, PrintOutputType ptt, DruckParamsPosition dp, AvaError ae,
        CalculatedLeistungsverzeichnis clv, PositionsLueckenDictionary posLuecken = null)
        : base(dc, ptt, dp, ae, clv)
    {
        Project = project;
        // LvKenndaten
        PreisbasisDate = project.Kenndaten.PreisbasisDate;
        AngebotsfristDate = project.Kenndaten.AngebotsfristDate;
        Translations = project.Translations;
        Taxes = dc.Config.Taxes;
        PosLuecken = posLuecken;
        Preisanteile = (int)dc.Config.Preisanteile;
        CurrentVg = vg;
        Mro = dc.Config.Mro;
        // Maps the output type to a rich-text document target first, then resolves the Schlusstext
        // path for that target.
        SchlusstextPath = AvaText.Documents.RichTextDocumentHandler.GetSchlusstextPath(AvaText.Documents.RichTextDocumentHandler.PrintOutputTypeToTarget(ptt));
        AuswertungsKennZeichenList = project.AkzCol;
        
        PositionsOriginal = project.Positions;

        Mb = project.GetMb();
    }

    // Konstruktor für den CallStack
    public PositionReportParamsLv(DataControl dc, PrintOutputType ptt, DruckParamsPosition dp, AvaError ae, CalculatedLeistungsverzeichnis clv,
        PositionsLueckenDictionary posLuecken)
        : base(dc, ptt, dp, ae, clv)
    {
        // Every LvProjectData-based field, including Project, PreisbasisDate, Taxes and Mb, stays
        // null or default in this constructor.
        CurrentVg = null; //wird nur für den CallStack benötigt
        PosLuecken = posLuecken;
    }

    //protected constructor für Ableitungen
    protected PositionReportParamsLv(DataControl dc, PrintOutputType ptt, DruckParamsPosition dp, AvaError ae, CalculatedLeistungsverzeichnis clv)
        : base(dc, ptt, dp, ae, clv)
    {
    }
}
