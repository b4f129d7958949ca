/*
 * Collects the parameters for importing invoice data into an existing billing project. The
 * argument-based constructor only prepares an empty adaption map and leaves the invoice fields for
 * the caller or base class to fill. The DataControl-based constructor takes the current evaluation
 * period and local LBs from the billing data and fills LbMap, which routes imported positions to
 * their target Leistungsbuch.
 */
using LanbeVio.Config;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Dtr;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.API.Native;
using LanbeVio;

namespace AVAAbrechnung.FileOperations;

public class ImportParamsRechnung : ImportParams
{
    public ProjectConfig ProjectConfig;

    public AuswertungsZeitraum SelectedAz;
    public AvaDateTime RechnungsDatumDtr;
    public string RechnungsNumberIntern;
    public string RechnungsNumberExtern;
    public bool ImportUnknownPositions;
    public LargeString Kommentar;
    public Teilschlussrechnung Tsr;

    // Kann für alle Exporte, die kein LBU beinhalten, eine Adaption der Leistungsteilbezeichnung angeben
    public SortedDictionary<string, string> LeistungsteilAdaptionMap;

    /// <summary>
    /// Only the adaption map is created here; ProjectConfig, SelectedAz and the invoice fields keep
    /// their defaults.
    /// </summary>
    public ImportParamsRechnung(string[] args) : base(args)
    {
        LeistungsteilAdaptionMap = new SortedDictionary<string, string>();
    }

    public ImportParamsRechnung(DataControl dc, DataExchangeFileFormat norm) : base(dc, dc.AbreData.Positions, norm)
    {
        var abreData = dc.AbreData;

        ProjectConfig = new ProjectConfig(dc.Config);
        SelectedAz = abreData.CurrentAz;
        LocalLbDictionary = abreData.LocalLBs;
        // Both constructors start with an empty map, so callers can add entries without a null
        // check.
        LeistungsteilAdaptionMap = new SortedDictionary<string, string>();

        // Without Obergruppen, one entry with empty Hg and Og sends everything to the selected
        // Leistungsbuch.
        if (abreData.Obergruppen.Count == 0)
        {
            LbMap.Add(new LbMapEntry
            {
                Bezeichnung = abreData.SelectedLb.Kenndaten.Bezeichnung,
                Date = abreData.SelectedLb.Kenndaten.VersionsDatum,
                Version = abreData.SelectedLb.Kenndaten.VersionsNummer,
                Hg = "", // => Oberleistungsteile
                Og = "",
                LbTarget = abreData.SelectedLb
            });
            return;
        }

        // Adds one entry per Obergruppe; Hg stays empty when the group has no HauptgruppeParent.
        foreach (var og in abreData.Obergruppen)
            LbMap.Add(new LbMapEntry
            {
                Bezeichnung = og.Leistungsbuch.Kenndaten.Bezeichnung,
                Date = og.Leistungsbuch.Kenndaten.VersionsDatum,
                Version = og.Leistungsbuch.Kenndaten.VersionsNummer,
                Hg = og.HauptgruppeParent?.Nummer ?? "",
                Og = og.Nummer,
                LbTarget = og.Leistungsbuch
            });
    }
}
