/*
 * Holds the fixed column widths, fonts and row heights for the K2 calculation printout and works
 * out how many content rows fit on one page. The constructor runs after the base constructor and
 * builds on its values: it multiplies the page header height it inherits and adds the inherited
 * vertical spacing to its own measured row heights. GetMaxRowCount combines these values with the
 * inherited page size and margins. Because of this, it returns a valid count only after the
 * constructor has finished.
 */
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;
using DevExpress.Drawing;

namespace AVAKalkulation.Reporting.Layout
{
    /// <summary>
    /// layout parameters for the calcprint for the report K2
    /// </summary>
    public class LayoutParamsK2 : LayoutParams
    {

        /// <summary>
        /// constructor
        /// </summary>
        public LayoutParamsK2(DruckParamsKalkulationK2 dp, AvaResource resource) : base(dp, resource)
        {
            // The fonts are taken from the print parameters as given; the row heights below are
            // measured from the title and content fonts.
            FontInfoBigTitle = dp.FBigTitle;
            FontInfoTitle = dp.FTitle;
            FontInfoContent = dp.FContent;
            FontInfoItalicTitle = dp.FItalicTitle;
            FontInfoSmallItalic = dp.FSmallerItalicTitle;

            // The column widths are fixed numbers and do not depend on the fonts or the page size.
            WidthColNr = 25;
            WidthColZuschlagstrager = 125;
            WidthColBasis = 55;
            WidthColZuschlagFur = 94;
            WidthColBasisFurGeschafts = 55;
            WidthColZuschlagFurGeschafts = 94;
            WidthColBasisFurFinanzierungs = 55;
            WidthColZuschlagFurFinanzierungs = 94;
            WidthColBasisFurWagnis = 55;
            WidthColZuschlagFurWagnis = 94;
            WidthColZuschlagFurGewinn = 94;
            WidthColBasisGesamtzuschlag = 55;
            WidthColGesamtzuschlag = 55;
            WidthColBigTitle = 200;
            WidthColProjekt = 600;
            WidthColSeite = 150;
            WidthColUnternehmen = 375;
            WidthColGzUN = 150;
            WidthColGzAG = 150;
            WidthColErstelltAm = 250;

            // Scales the page header height set by the base constructor to five times its value;
            // for example, 40 becomes 200. GetMaxRowCount subtracts the scaled value.
            HeightPageHeader *= 5;
            // The header row is one line of title text high, while the content row gets room for
            // two lines of content text.
            HeightHeaderRow = PrintUtils.GetStringHeight(dp.FTitle.Font);
            HeightContentRow = PrintUtils.GetStringHeight(dp.FContent.Font) * 2;

            // GetMaxRowCount reserves space for this many header rows at the top of each page's
            // table.
            HeaderRowCount = 3;

            // The spacing is added after the text heights are measured: three spacings per header
            // row and one per content row.
            HeightHeaderRow += SpacingY * 3;
            HeightContentRow += SpacingY;
        }

        /// <summary>
        /// A fixed reserve that GetMaxRowCount subtracts from the usable page height, so the
        /// computed rows stay slightly below the full page space.
        /// </summary>
        public const int DevxPrintSecurityGap = 10;

        #region Fonts
        public PrintFormatObject FontInfoBigTitle;

        public PrintFormatObject FontInfoTitle;
        
        public PrintFormatObject FontInfoContent;

        public PrintFormatObject FontInfoItalicTitle;

        public PrintFormatObject FontInfoSmallItalic;
        #endregion

        #region Heights
        public int HeightHeaderRow;

        public int HeightContentRow;

        public int HeaderRowCount;
        #endregion

        #region Widths

        public int WidthColNr;

        public int WidthColZuschlagstrager;

        public int WidthColBasis;

        public int WidthColZuschlagFur;

        public int WidthColBasisFurGeschafts;

        public int WidthColZuschlagFurGeschafts;

        public int WidthColBasisFurFinanzierungs;

        public int WidthColZuschlagFurFinanzierungs;

        public int WidthColBasisFurWagnis;

        public int WidthColZuschlagFurWagnis;

        public int WidthColZuschlagFurGewinn;

        public int WidthColBasisGesamtzuschlag ;

        public int WidthColGesamtzuschlag ;

        public int WidthColBigTitle;

        public int WidthColProjekt;

        public int WidthColSeite;

        public int WidthColUnternehmen;

        public int WidthColGzUN;

        public int WidthColGzAG;

        public int WidthColErstelltAm;

        #endregion

        public int GetMaxRowCount()
        {
            // Usable height is the page height minus both margins, the page header, the page
            // footer and the gap. For example, 2970 − 100 − 100 − 200 − 100 − 10 leaves 2460.
            int restHeight = PageHeight - MarginTop - MarginBottom - HeightPageHeader - HeightPageFooter - DevxPrintSecurityGap;
            int tableHeaderHeight = HeightHeaderRow * HeaderRowCount; 
            // Integer division drops a partial row. Continuing the example with three header rows
            // of 60 and content rows of 80, (2460 − 180) / 80 gives 28 rather than 28.5. A content
            // row height of zero throws DivideByZeroException, and a result can be zero or
            // negative when the headers alone fill the space.
            int maxRowCount = (restHeight - tableHeaderHeight) / HeightContentRow;

            return maxRowCount;
        }
    }
}
