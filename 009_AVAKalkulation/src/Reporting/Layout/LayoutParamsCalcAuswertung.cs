/*
 * Gathers the fonts, row heights and tab switches for the calculation printout aggregated by type,
 * reading everything once from the print parameters in the constructor. The title, small and
 * content fonts are taken over as given, while the italic and sum fonts are built from the
 * standard and content fonts by changing only the style. Each row height is measured from its
 * font, so changing a font in the print parameters also changes the height of its rows.
 */
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting;
using LanbeVio.Reporting.Layout;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using System.Drawing;
using Color = System.Drawing.Color;

namespace AVAKalkulation.Reporting.Layout
{
    /// <summary>
    /// layout parameters for calcprint aggregated by type
    /// </summary>
    public class LayoutParamsCalcAuswertung : LayoutParams
    {
        #region Fonts
        public PrintFormatObject FontInfoTitle;

        public PrintFormatObject FontInfoItalic;

        public PrintFormatObject FontInfoSmall;

        public PrintFormatObject FontInfoContent;

        public PrintFormatObject FontInfoSum;
        #endregion

        #region HeightParameter

        public int HeightHeaderRow;

        public int HeightContentRow;

        public int HeightSumRow;

        #endregion

        #region Flags
        public bool PrintTabZuschlaege;

        public bool PrintTabBetriebsmittel;

        public BmType BmPrintMode;

        public bool PrintTabStunden;

        public bool PrintTabLeistungsgruppen;
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public LayoutParamsCalcAuswertung(DruckParamsKalkulationAuswertung dp, AvaResource resource) : base(dp, resource)
        {
            FontInfoTitle = dp.FTitle;
            // Keeps the face, size and colour of the standard font and only switches it to italic,
            // so this font follows any change to the standard font.
            FontInfoItalic = new PrintFormatObject("Standard kursiv", new Font(dp.FStandard.Font, FontStyle.Italic), dp.FStandard.Color, 10, 10, 6, 3, 2);
            FontInfoSmall = dp.FStandardSmall;
            FontInfoContent = dp.FContent;
            // The sum font is the content font in bold with the content colour, so sum rows differ
            // from content rows only in weight.
            FontInfoSum = new PrintFormatObject("Summenzeile", new Font(dp.FContent.Font, FontStyle.Bold), dp.FContent.Color, 10, 10, 6, 3, 2);

            // Each row height is the measured text height of its font plus a fixed 15; for
            // example, a measured height of 40 gives a row of 55.
            HeightHeaderRow = PrintUtils.GetStringHeight(FontInfoTitle.Font) + 15;
            HeightContentRow = PrintUtils.GetStringHeight(FontInfoContent.Font) + 15;
            HeightSumRow = PrintUtils.GetStringHeight(FontInfoSum.Font) + 15;

            // The tab and mode switches are copied from the print parameters unchanged.
            PrintTabZuschlaege = dp.PrintTabZuschlaege;
            PrintTabBetriebsmittel = dp.PrintTabBetriebsmittel;
            BmPrintMode = dp.BetriebsmittelPrintMode;
            PrintTabStunden = dp.PrintTabStunden;
            PrintTabLeistungsgruppen = dp.PrintTabLeistungsgruppen;
        }
    }
}
