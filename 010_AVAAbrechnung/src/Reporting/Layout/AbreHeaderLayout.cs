/*
 * Works out the widths of up to four invoice header rows: row one holds a title, a number, a
 * filler and a date; row two a caption, a filler and a number; rows three and four a filler and a
 * number. The constructor decides from the print settings and the invoice which optional rows
 * appear and measures each text in the standard font. It then widens the right-hand values of all
 * printed rows to the widest of them so they line up, and gives each row's remaining width to its
 * filler.
 */
using System;
using System.Drawing;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Abre;
using LanbeVio.Logics;

namespace AVAAbrechnung.Reporting.Layout
{
    public class AbreHeaderLayout
    {
        public PrintFormatObject FontInfoRechnungskommentar;

        public bool PrintInternalRechnungsNumber;

        public bool PrintHeaderRow3;

        public bool PrintHeaderRow4;

        public bool PrintRechnungskommentar;

        public int LengthH1Title;

        public int LengthH1Number;

        public int LengthH1Fill;

        public int LengthH1Date;

        public int LengthH2Caption;

        public int LengthH2Fill;

        public int LengthH2Number;

        public int LengthH3Fill;

        public int LengthH3Number;

        public int LengthH4Number;

        public int LengthH4Fill;

        public int LengthPreisbasis;

        public AbreHeaderLayout(PrintLayoutDataAbre pld, int workspaceWidth, DruckParamsPositionAbrechnung dp, AvaResourceAbre resource)
        {
            FontInfoRechnungskommentar = dp.FRechnungskommentar;
            string rechnungsnummerInternalStr = resource.GetInternalRechnungsnummer(pld.Rechnung.RechnungsNumberInternal);
            string externalRechnungsnummerStr = resource.GetExternalRechnungsnummer(pld.Rechnung.RechnungsNumberExternal);
            PrintInternalRechnungsNumber = (dp.PrintInternalRechnungsnummer && !string.IsNullOrEmpty(pld.Rechnung.RechnungsNumberInternal));
            PrintRechnungskommentar = (dp.PrintKommentarRechnung && !string.IsNullOrEmpty(pld.Rechnung.Kommentar));
            // Row three appears when either the internal number or the invoice comment is printed;
            // row four additionally needs the internal number.
            PrintHeaderRow3 = (PrintInternalRechnungsNumber || PrintRechnungskommentar);
            PrintHeaderRow4 = (dp.PrintExternalRechnungsnummer && !string.IsNullOrEmpty(pld.Rechnung.RechnungsNumberExternal) && PrintInternalRechnungsNumber);
            LengthH1Title = PrintUtils.GetStringLength125(resource.GetTitle(pld.Rechnung), dp.FStandard.Font);
            // The number width comes from the heading plus a fixed three-character sample, not
            // from the actual invoice number.
            LengthH1Number = PrintUtils.GetStringLength125(resource.GetString("Heading_Rechnungsnummer") + "000", dp.FStandard.Font);
            // A fixed sample date, formatted with the current culture's short date pattern, keeps
            // the date width independent of the real invoice date.
            LengthH1Date = PrintUtils.GetStringLength(resource.GetString("Heading_Rechnungsdatum") + new DateTime(2000, 12, 31).ToShortDateString(), dp.FStandard.Font);
            LengthH2Caption = PrintUtils.GetStringLength(resource.GetRechnungsTitleString(pld.Rr), dp.FStandard.Font);
            LengthPreisbasis = PrintUtils.GetStringLength125(resource.GetPreisbasisDateString(pld.PreisbasisDate, dp.PrintSecondLanguage ? PrintEnums.PrintResourceLanguage.Second : PrintEnums.PrintResourceLanguage.First), dp.FStandard.Font);
            // The Preisbasis width is only the starting value for row two's number; a printed
            // internal number, or failing that a printed external number, replaces it.
            if (dp.PrintPreisbasis)
            {
                LengthH2Number = LengthPreisbasis;
            }
            if (PrintInternalRechnungsNumber)
            {
                LengthH2Number = PrintUtils.GetStringLength(rechnungsnummerInternalStr, dp.FStandard.Font);
            }
            else if (dp.PrintExternalRechnungsnummer && !string.IsNullOrEmpty(pld.Rechnung.RechnungsNumberExternal))
            {
                LengthH2Number = PrintUtils.GetStringLength(externalRechnungsnummerStr, dp.FStandard.Font);
            }
            // Here and below, each lower row's number and all widths above it are raised to the
            // widest so far; e.g. date 80 and row two 60 both become 80, then a row three of 100
            // sets the date and row two to 100 as well.
            if (LengthH2Number < LengthH1Date)
            {
                LengthH2Number = LengthH1Date;
            }
            else
            {
                LengthH1Date = LengthH2Number;
            }
            if (PrintHeaderRow3)
            {
                LengthH3Number = ((dp.PrintInternalRechnungsnummer && dp.PrintPreisbasis) ? PrintUtils.GetStringLength(rechnungsnummerInternalStr, dp.FStandard.Font) : PrintUtils.GetStringLength(externalRechnungsnummerStr, dp.FStandard.Font));
            }
            if (LengthH3Number < LengthH2Number)
            {
                LengthH3Number = LengthH2Number;
            }
            else
            {
                LengthH1Date = (LengthH2Number = LengthH3Number);
            }
            if (PrintHeaderRow4)
            {
                LengthH4Number = PrintUtils.GetStringLength(externalRechnungsnummerStr, dp.FStandard.Font);
                if (LengthH4Number < LengthH3Number)
                {
                    LengthH4Number = LengthH3Number;
                }
                else
                {
                    LengthH1Date = (LengthH2Number = (LengthH3Number = LengthH4Number));
                }
            }
            // Fillers take what is left of workspaceWidth; with width 700, title 200, number 150
            // and date 100, the first filler is 250. Rows one and two are clamped at zero when
            // their texts overflow.
            LengthH1Fill = workspaceWidth - LengthH1Title - LengthH1Number - LengthH1Date;
            if (LengthH1Fill < 0)
            {
                LengthH1Fill = 0;
            }
            LengthH2Fill = workspaceWidth - LengthH2Caption - LengthH2Number;
            if (LengthH2Fill < 0)
            {
                LengthH2Fill = 0;
            }
            LengthH3Fill = workspaceWidth - LengthH3Number;
            LengthH4Fill = workspaceWidth - LengthH4Number;
        }
    }
}
