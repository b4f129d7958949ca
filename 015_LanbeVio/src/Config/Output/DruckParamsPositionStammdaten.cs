using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Pos.Text;
using Luecke = LanbeVio.DataTypes.Pos.Text.Luecke;

namespace LanbeVio.Config.Output;

/// <summary>
///     Ausgabeparameter für Positionsstammdaten
/// </summary>
[Serializable]
public class DruckParamsPositionStammdaten : DruckParamsPosition
{
    /// <summary>
    ///     Spezielle Formatierung für das Ergänzungszeichen "&"
    /// </summary>
    public LueckenFormatObject LueckenAB;

    /// <summary>
    ///     Spezielle Formatierung für das Ergänzungszeichen "*"
    /// </summary>
    public LueckenFormatObject LueckenAL;

    /// <summary>
    ///     Spezielle Formatierung für das Ergänzungszeichen "..."
    /// </summary>
    public LueckenFormatObject LueckenBL;

    /// <summary>
    ///     Überschreibschema für die &, * und ... Bieterlücken
    /// </summary>
    public LueckenFormatObject LueckenBO;

    /// <summary>
    ///     Übersicht ausgeben
    /// </summary>
    public bool PrintOverview;

    /// <summary>
    ///     Übersicht auch mit allen ULG ausdrucken - alle HGs mit LGs und ULGs
    /// </summary>
    public bool PrintOverviewWithUlg;

    /// <summary>
    ///     Ausgewählte LGs, die gedruckt werden sollen
    /// </summary>
    public List<string> SelectedLgs;

    /// <summary>
    ///     Standard-OZ-Positionen drucken - bei Bieter Positionen
    /// </summary>
    public bool PrintStandardpos;

    /// <summary>
    ///     Ergänzungs-OZs (als Kopie) drucken - bei Bieter Positionen
    /// </summary>
    public bool PrintErgaenzungspos;

    /// <summary>
    ///     Zusatz-OZ-Positionen drucken - bei Bieter Positionen
    /// </summary>
    public bool PrintZusatzpos;

    /// <summary>
    ///     (fiktive) Ergänzungspositionen des Auftraggebers nicht ausgeben
    /// </summary>
    public bool PrintOnlyLvPos;

    /// <summary>
    ///     Die im LB-Builder eingetragenen Vertragsbestimmungen drucken
    /// </summary>
    public bool PrintLbVertragsbestimmungen;

    /// <summary>
    /// </summary>
    public DruckParamsPositionStammdaten ()
    {
        InitializeDefaultParams ();
    }

    /// <summary>
    /// </summary>
    public DruckParamsPositionStammdaten (DruckParamsPositionStammdaten source)
            : base (source)
    {
        // The four gap formats are copied like SelectedLgs, so edits on the copy leave the source
        // unchanged.
        LueckenAB = new LueckenFormatObject (source.LueckenAB);
        LueckenAL = new LueckenFormatObject (source.LueckenAL);
        LueckenBL = new LueckenFormatObject (source.LueckenBL);
        LueckenBO = new LueckenFormatObject (source.LueckenBO);

        PrintOverview = source.PrintOverview;
        PrintOverviewWithUlg = source.PrintOverviewWithUlg;
        // A new list, so LG selection in the copy stays separate; a null source list throws here.
        SelectedLgs = new List<string> (source.SelectedLgs);

        PrintStandardpos = source.PrintStandardpos;
        PrintErgaenzungspos = source.PrintErgaenzungspos;
        PrintZusatzpos = source.PrintZusatzpos;
        PrintOnlyLvPos = source.PrintOnlyLvPos;
        PrintLbVertragsbestimmungen = source.PrintLbVertragsbestimmungen;
    }

    /// <summary>
    ///     Copy method to ensure correct type without requiring a cast to DruckParams
    /// </summary>
    /// <returns></returns>
    public override DruckParams Copy ()
    {
        return new DruckParamsPositionStammdaten (this);
    }

    #region Init

    /// <summary>
    ///     Initialisierung der Standardeinstellungen
    /// </summary>
    public void InitializeDefaultParams ()
    {
        // The four gap types differ only in their placeholder text; colour is left empty.
        LueckenAB = new LueckenFormatObject (Luecke.LueckenType.Ab, "&", Color.Empty, false, false, false);
        LueckenAL = new LueckenFormatObject (Luecke.LueckenType.Al, "*", Color.Empty, false, false, false);
        LueckenBL = new LueckenFormatObject (Luecke.LueckenType.Bl, "....................", Color.Empty, false, false, false);
        LueckenBO = new LueckenFormatObject (Luecke.LueckenType.Bo, "....................", Color.Empty, false, false, false);
        // Overrides base defaults for quantity printing and LG/ULG page breaks, since master data
        // prints without quantities by default.
        PrintMenge = false;
        PageBreakLg = false;
        PageBreakUlg = false;
        PrintOverview = false;
        PrintOverviewWithUlg = false;
        SelectedLgs = [];

        PrintStandardpos = true;
        PrintErgaenzungspos = true;
        PrintZusatzpos = true;
        PrintOnlyLvPos = false;
        PrintLbVertragsbestimmungen = false;
    }

    #endregion

    #region Vergleich der Einstellungen

    public bool IsEqual (DruckParamsPositionStammdaten dp)
    {
        return base.IsEqual (dp)
               && LueckenAB.IsEqual (dp.LueckenAB)
               && LueckenAL.IsEqual (dp.LueckenAL)
               && LueckenBL.IsEqual (dp.LueckenBL)
               && LueckenBO.IsEqual (dp.LueckenBO)
               && PrintOverview == dp.PrintOverview
               && PrintOverviewWithUlg == dp.PrintOverviewWithUlg
               && SelectedLgs.SequenceEqual (dp.SelectedLgs)
               && PrintStandardpos == dp.PrintStandardpos
               && PrintErgaenzungspos == dp.PrintErgaenzungspos
               && PrintZusatzpos == dp.PrintZusatzpos
               && PrintOnlyLvPos == dp.PrintOnlyLvPos
               && PrintLbVertragsbestimmungen == dp.PrintLbVertragsbestimmungen;
    }

    #endregion
}
