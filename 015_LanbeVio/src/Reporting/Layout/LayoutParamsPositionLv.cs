/*
 * Builds the layout parameters for printing bill-of-quantities positions. It copies the print
 * flags, creates the price-line, summary and quantity/unit sub-layouts, and derives the right and
 * left indents. SetLengthMengePreis decides from WorkspaceWidth, IndentRight and the sub-layout
 * page widths whether quantity/unit and the price lines share one row, and it may widen
 * MengeEinheit.PageWidth in place. The quantity-calculation layout is created last and is passed
 * the finished object.
 */
using System.Drawing;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.Layout;

[Serializable]
public class LayoutParamsPositionLv : LayoutParamsPosition {
    public bool   PrintPreisleiste;
    public bool   PrintSecondCurrency;
    public bool   PrintSecondCurrencyPreisleisten;
    public bool   PrintPreisbasisDate;
    public bool   PrintAngebotsfrist;
    public bool   PrintCurrencyInHeader;
    public bool   PrintLbVertragsbestimmungen;
    public PreisleistenMode            PrintPreisleistenArt;
    public bool   PrintSecondCurrencySum;
    public bool   PrintSchlusstext;
    public bool   PrintSchlusstextPageBreak;

    public LayoutParamsMengeEinheit    MengeEinheit;
    public LayoutParamsMbProtokoll     Mengenberechnung;
    public LayoutParamsPreisleiste     LayoutParamsPreisleiste;
    public LayoutParamsZusammenstellung Zusammenstellung;
    
    /// <summary>
    /// Spacing between the 'Einheit' column and the 'Preisleiste' column
    /// </summary>
    public int    SpacingEinheitPreisleiste;
    public int    SpacingStichwortMenge;
    public int    LengthMengePreis;

    public bool   MengePreisleisteSeparate;

    public int    LengthCurrencyHeader;

    public LayoutParamsPositionLv() { }

    public LayoutParamsPositionLv(PosNumberPrintStructure pnpStructure, PrintLayoutData pld, DruckParamsPositionLv dp, AvaResource resource)
        : base(pnpStructure, pld, dp, resource) {
        PrintPreisleiste             = dp.PrintPreisleiste;
        PrintSecondCurrency          = dp.PrintSecondCurrency;
        PrintSecondCurrencyPreisleisten          = dp.PrintSecondCurrencyPreisleisten;
        PrintLbVertragsbestimmungen  = dp.PrintLbVertragsbestimmungen;
        PrintPreisleistenArt         = dp.PrintPreisleistenArt;
        PrintSecondCurrencySum       = dp.PrintSecondCurrencySum;
        PrintSchlusstext             = dp.PrintSchlusstext;
        PrintSchlusstextPageBreak    = dp.PrintSchlusstextPageBreak;
        // Starts false here. Only SetLengthMengePreis can turn it on.
        MengePreisleisteSeparate     = false;

        // These sub-layouts must exist before the indent and SetLengthMengePreis read their
        // widths.
        LayoutParamsPreisleiste      = new LayoutParamsPreisleiste(dp, pld);
        Zusammenstellung             = new LayoutParamsZusammenstellung(dp, pld, resource);
        MengeEinheit                 = new LayoutParamsMengeEinheit(pld, dp, null, resource);

        // IndentRight must hold a value before SetLengthMengePreis runs, because that method adds
        // it to MengeEinheit.PageWidth when the row overflows. A custom indent is scaled by 100
        // and truncated, so 1.257 gives 125.
        if (!dp.CustomIndentRight)
            IndentRight = SpacingStichwortMenge + (dp.PrintPreisleiste
            ? LayoutParamsPreisleiste.LengthPreisleiste + LayoutParamsPreisleiste.SpacingX
            : 0);
        else
            IndentRight = (int) (dp.IndentRightCm * 100);

        SetLengthMengePreis();
        SpacingStichwortMenge        = 10;
        SpacingEinheitPreisleiste    = 10;

        // Set again now that SpacingStichwortMenge is 10. The right indent becomes 10 plus the
        // price-line length and its spacing when a price line is printed, or 10 alone otherwise.
        if (!dp.CustomIndentRight)
            IndentRight = SpacingStichwortMenge + (dp.PrintPreisleiste && LayoutParamsPreisleiste != null
            ? LayoutParamsPreisleiste.LengthPreisleiste + LayoutParamsPreisleiste.SpacingX
            : 0);
        else
            IndentRight = (int) (dp.IndentRightCm * 100);

        if (dp.CustomIndentLeft)
            IndentLeft = (int) (dp.IndentLeftCm * 100);


        //set length currency header
        LengthCurrencyHeader = 0;
        // The header width is measured only when a currency is present. The second currency is
        // included only when it is both requested and available. A zero result leaves
        // PrintCurrencyInHeader at its default.
        if (dp.PrintCurrencyInHeader && pld.Currency != null)
            LengthCurrencyHeader = PrintUtils.GetStringLength(
                resource.GetCurrencyHeaderString(
                    pld.Currency,
                    dp.PrintSecondCurrency && pld.SecondCurrency != null ? pld.SecondCurrency : null,
                    dp,
                    dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First),
                FontInfo.Font);

        if (LengthCurrencyHeader != 0)
            PrintCurrencyInHeader      = true;

        // Each date is printed only when it is requested and the stored date is valid.
        PrintPreisbasisDate  = dp.PrintPreisbasisDate && pld.PreisbasisDate.IsValid();
        PrintAngebotsfrist   = dp.PrintAngebotsfrist && pld.AngebotsfristDate.IsValid();

        // With a second language, the group and position labels are also measured in that
        // language, and each column is widened if the translated text is longer.
        if (dp.PrintSecondLanguage && !string.IsNullOrEmpty(dp.SecondPrintLanguage)) {
            LengthLg    = Math.Max(PrintUtils.GetStringLength(resource.GetString("PosNr_LG", PrintResourceLanguage.Second), FontInfo.Font), LengthLg);
            LengthPosNr = Math.Max(PrintUtils.GetStringLength(resource.GetString("PosNr_POS", PrintResourceLanguage.Second), FontInfo.Font), LengthPosNr);
        }

        // Created last because it is passed this object, so every field above is already set.
        Mengenberechnung = new LayoutParamsMbProtokoll(pld, this) {
                                                                      FontInfoContent = dp.FMbContent
                                                                  };
    }

    /// <summary>
    /// Set new Value for LengthMengePreis
    /// </summary>
    public void SetLengthMengePreis() {
        // Width of quantity/unit, plus spacing and a price line, plus a second spacing and price
        // line when second-currency price lines are printed. For example, 400 + (10 + 300) + (10 +
        // 300) = 1020.
        int ownLength = MengeEinheit.PageWidth
            + (PrintPreisleiste ? SpacingEinheitPreisleiste + LayoutParamsPreisleiste.PageWidth : 0);
        if (PrintSecondCurrency)
            ownLength += PrintPreisleiste && PrintSecondCurrencyPreisleisten ? SpacingEinheitPreisleiste + LayoutParamsPreisleiste.PageWidth : 0;

        // On overflow the price lines move to their own row. With WorkspaceWidth 900 and
        // IndentRight 50, MengeEinheit grows from 400 to 450, and the result is max(450, 310 × 2)
        // = 620; the factor of 2 applies whenever a second currency is printed. Each overflowing
        // call widens MengeEinheit.PageWidth again, and this method never resets the separate-row
        // flag.
        if (ownLength >= WorkspaceWidth) {
            //the elements wont fit like this, so put the preisleiste in a separate line
            MengeEinheit.PageWidth += IndentRight;
            ownLength = Math.Max(MengeEinheit.PageWidth, PrintPreisleiste ? (SpacingEinheitPreisleiste + LayoutParamsPreisleiste.PageWidth) * (PrintSecondCurrency ? 2 : 1) : 0);
            MengePreisleisteSeparate = true;

            if (ownLength >= WorkspaceWidth)
                //it still wont fit, so cap
                ownLength = WorkspaceWidth;
        }

        LengthMengePreis = ownLength;
    }
}
