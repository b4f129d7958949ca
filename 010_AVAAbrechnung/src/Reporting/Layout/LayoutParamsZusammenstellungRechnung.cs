/*
 * Adapts the Zusammenstellung layout for invoices. It sets the price-part columns from print
 * flags, adds bold and original price fonts, and re-measures the price column in the bold font.
 * HeightPreisLine grows to fit the bold font.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;
using System.Drawing;
using static LanbeVio.Logics.ConvertUtils;

namespace AVAAbrechnung.Reporting.Layout;

[Serializable]
public class LayoutParamsZusammenstellungRechnung : LayoutParamsZusammenstellung
{
    public PrintFormatObject FontInfoPreisOriginal;
    public PrintFormatObject FontInfoPreisBold;

    public bool PrintOriginalValues;

    public override int HeightPreisLine => Math.Max(base.HeightPreisLine, PrintUtils.GetStringHeight(FontInfoPreisBold.Font));

    #region Constructors

    public LayoutParamsZusammenstellungRechnung()
    { }

    public LayoutParamsZusammenstellungRechnung(DruckParamsPositionAbrechnung dp, PrintLayoutData pld, AvaResource resource)
        : base(dp, pld, resource)
    {
        // Price parts are dropped entirely when not printed. An extra column is used only for more
        // than one part.
        if (!dp.PrintPreisanteile)
        {
            PreisanteilCount = 0;
        }
        else if (PreisanteilCount > 1)
        {
            ExtraPaCol = true;
        }

        FontInfoPreisOriginal = dp.FPreisOriginal;
        // Copies dp.FPreis, then replaces the copy's font value with a bold style.
        FontInfoPreisBold = new PrintFormatObject("Preis fett", dp.FPreis);
        FontInfoPreisBold.Font.FontValue = new Font(FontInfoPreisBold.Font.FontValue, FontStyle.Bold);

        PrintOriginalValues = dp.PrintOriginalValues;
        IsPreisleiste = false;
        FontInfoPreis = dp.FPreis;
        // Measured in bold, so bold prices of up to max(10000, MaxPreis) fit.
        LengthPreisleiste = PrintUtils.GetStringLength(ConvertUtils.DecimalToString(Math.Max(10000, pld.MaxPreis), dp.NfpPreise), FontInfoPreisBold.Font);
        LengthCurrency = PrintUtils.GetStringLength(dp.CurrencyPrint, FontInfoPreis.Font);
        HeightPreis = PrintUtils.GetStringHeight(FontInfoPreis.Font);
    }

    #endregion
} //class
