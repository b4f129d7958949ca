/*
 * Extends the bill-of-quantities layout for contract printing with price columns. It builds a
 * header layout and a body multi-column layout, both sized from the widest price. The keyword
 * column gets whatever width is left. When that width would drop below MinStwLength, the
 * quantity/unit prefix is shrunk to make room.
 */
using System.Drawing;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.Layout;

[Serializable]
public class LayoutParamsPositionLvAuftrag : LayoutParamsPositionLv {
    public readonly LayoutParamsMultiColumn  PreisMultiColumnHeader;
    public readonly LayoutParamsMultiColumn  PreisMultiColumn;
    public          bool                     PrintHeadlineAuftragsLv;
    public          int                      PreisanteilColCount;
    
    public PrintFormatObject FontInfoPreis;
    public bool              PrintPreise;
    public int               LengthPreisleiste;

    public string OptionalPreisleiste;

    private readonly int _lengthStichwort;
    private const    int MinStwLength = 300;
    public override int LengthStichwort => _lengthStichwort;

    public LayoutParamsPositionLvAuftrag(PosNumberPrintStructure pnpStructure, PrintLayoutData pld, DruckParamsPositionLvAuftrag dp, AvaResource resource)
        : base(pnpStructure, pld, dp, resource) {
        PrintHeadlineAuftragsLv = dp.PrintHeadlineAuftragsLv;
        // The enum value is used directly as the number of price-share columns. It becomes 0 when
        // there is only one price share or price shares are not printed.
        PreisanteilColCount     = (int)dp.PreisanteilMode;
        if (pld.PaCount == 1 || !dp.PrintPreisanteile)
            PreisanteilColCount = 0;
        
        FontInfoPreis          = dp.FPreis;
        SpacingY               = 0;
        LengthZz               = LengthPv = 0;

        // preisleiste
        LengthPreisleiste = Math.Max(PreisleisteCalculation.GetDotPartLength(FontInfoPreis.Font),  PrintUtils.GetStringLength(ConvertUtils.DecimalToString(Math.Max(new decimal(MinimumMaxPreis), pld.MaxPreis), dp.NfpPreise), FontInfoPreis.Font));
        
        PrintPreise        = dp.PrintPreisleiste;
        // Two columns beyond the price shares, and zero columns when prices are off. The header
        // uses the regular font and the body the price font. Each column is LengthPreisleiste
        // wide: the larger of the dotted placeholder and the formatted price, where the price is
        // raised to at least MinimumMaxPreis.
        PreisMultiColumnHeader = new LayoutParamsMultiColumn(PrintPreise ? PreisanteilColCount + 2 : 0, LengthPreisleiste, this, FontInfo);
        PreisMultiColumn = new LayoutParamsMultiColumn(PrintPreise ? PreisanteilColCount + 2 : 0, LengthPreisleiste, this, FontInfoPreis);
        OptionalPreisleiste = PreisleisteCalculation.GetStringLine(dp.WahlpospreisLeiste, LengthPreisleiste, FontInfoPreis.Font);
        
        
        _lengthStichwort = WorkspaceWidth - LengthFullPosNumber - MengeEinheit.WorkspaceWidth - PreisMultiColumn.WorkspaceWidth;
        // Example: a keyword width of 200 gives a deficit of 100, so a prefix of 250 becomes 150.
        // A prefix of 150 would fall to 50 and is raised to 100 when the prefix is printed. The
        // quantity/unit page width is then recomputed, and the keyword width is fixed at 300.
        if (_lengthStichwort < MinStwLength) {
            //reduce MengeEinheit prefix to fit Stichwort
            MengeEinheit.LengthPrefix -= MinStwLength - _lengthStichwort;
            if (MengeEinheit.LengthPrefix < 100 && MengeEinheit.PrintPrefix)
                MengeEinheit.LengthPrefix = 100;
            MengeEinheit.InitPageWidth();
            _lengthStichwort = MinStwLength;
        }
    }
}
