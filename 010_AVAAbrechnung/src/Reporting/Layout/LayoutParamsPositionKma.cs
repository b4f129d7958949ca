/*
 * Sizes the columns and line heights for the Kma position listing on top of the base position
 * layout. When positions are not printed, the constructor zeroes the position number and type
 * widths and the Az, Lz and Akz columns, and turns off quantity. It measures prices in both the
 * price and sum fonts and takes the tallest font for each kind of line. LengthStichwort then gives
 * the keyword column whatever width the other columns leave.
 */
using System;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;

namespace AVAAbrechnung.Reporting.Layout
{
    [Serializable]
    public class LayoutParamsPositionKma : LayoutParamsPosition
    {
        public PrintFormatObject FontInfoPreis;

        public PrintFormatObject FontInfoSumme;

        public readonly LayoutParamsMengeEinheit MengeEinheitLayout;

        public bool PrintSummen;

        public int LengthAz;

        public int LengthLz;

        public int LengthAkz;

        public int LengthPreis;

        public int HeightContentLine;

        public int HeightSumLine;

        public override int LengthStichwort
        {
            get
            {
                // Base keyword width minus the price, quantity/unit, Az, Lz and Akz columns,
                // floored at 50; e.g. 600 - 120 - 150 - 30 - 60 - 40 = 200, while a negative
                // result gives 50.
                int stichwortLength = base.LengthStichwort - LengthPreis - MengeEinheitLayout.WorkspaceWidth - LengthAz - LengthLz - LengthAkz;
                if (stichwortLength >= 50)
                {
                    return stichwortLength;
                }
                return 50;
            }
        }

        public LayoutParamsPositionKma()
        {
        }

        public LayoutParamsPositionKma(PosNumberPrintStructure pnpStructure, PrintLayoutData pld, DruckParamsPositionKmA dp, AvaResource resource)
            : base(pnpStructure, pld, dp, resource)
        {
            if (!dp.PrintPositionen)
            {
                LengthPosNr = 0;
                LengthType = 0;
            }
            FontInfoPreis = dp.FPreis;
            FontInfoSumme = dp.FSumme;
            PrintSummen = dp.PrintSummen;
            if (dp.PrintMengeEinheit && dp.PrintPositionen)
            {
                MengeEinheitLayout = new LayoutParamsMengeEinheit(pld, dp, null, resource);
            }
            else
            {
                // An empty layout rather than null lets LengthStichwort read its WorkspaceWidth
                // without a null check.
                MengeEinheitLayout = new LayoutParamsMengeEinheit();
                PrintMenge = false;
            }
            // The price column must fit the largest price in either font, since it holds both
            // position prices and sums.
            LengthPreis = new int[2]
            {
                PrintUtils.GetStringLength(ConvertUtils.DecimalToString(pld.MaxPreis, dp.NfpPreise), dp.FPreis.Font),
                PrintUtils.GetStringLength(ConvertUtils.DecimalToString(pld.MaxPreis, dp.NfpPreise), dp.FSumme.Font)
            }.Max();
            // The Az and Lz widths come from fixed sample strings in the position-number font. Akz
            // takes the widest of the Akz indexes and is 0 when that list is null.
            LengthAz = ((dp.PrintAz && dp.PrintPositionen) ? PrintUtils.GetStringLength("000", FontInfoPosNumber.Font) : 0);
            LengthLz = ((dp.PrintLz && dp.PrintPositionen) ? PrintUtils.GetStringLength("00/00000", FontInfoPosNumber.Font) : 0);
            LengthAkz = ((dp.PrintAkz && dp.PrintPositionen && pld.AkzIndexes != null) ? PrintUtils.GetMaxLengthFromListOfString(pld.AkzIndexes, FontInfoPosNumber.Font) : 0);
            // A content line is as tall as the tallest of its five fonts; a sum line uses three
            // fonts plus SpacingY as an extra gap.
            HeightContentLine = new int[5]
            {
                PrintUtils.GetStringHeight(FontInfo.Font),
                PrintUtils.GetStringHeight(FontInfoPreis.Font),
                PrintUtils.GetStringHeight(FontInfoMengeEinheit.Font),
                PrintUtils.GetStringHeight(FontInfoPosNumber.Font),
                PrintUtils.GetStringHeight(FontInfoStichwort.Font)
            }.Max();
            HeightSumLine = new int[3]
            {
                PrintUtils.GetStringHeight(FontInfo.Font),
                PrintUtils.GetStringHeight(FontInfoSumme.Font),
                PrintUtils.GetStringHeight(FontInfoStichwort.Font)
            }.Max() + SpacingY;
        }
    }
}
