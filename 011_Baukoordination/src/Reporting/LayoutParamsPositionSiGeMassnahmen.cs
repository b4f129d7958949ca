/*
 * Turns the settings of a DruckParamsPositionSiGeMassnahmen object and the page geometry inherited
 * from LayoutParamsPosition into the fonts, column widths and print switches for the SiGe measures
 * printout. The constructor copies fonts and flags, converts dp's ColWidth values with
 * PrintUtils.DecimalToSizeInt, rescales the Betroffenheit columns in the vertical layout, and
 * sizes the row headings and the optional time table. The two SetLengthsColumnSection methods work
 * the other way: they split the free width evenly and write the results back into the same dp
 * ColWidth fields the constructor reads. CheckColWidths reports, through AvaError,
 * horizontal-layout widths that exceed the page.
 */
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using System;
using System.Drawing;
using System.Linq;

namespace Baukoordination.Reporting
{
    [Serializable]
    public class LayoutParamsPositionSiGeMassnahmen : LayoutParamsPosition
    {
        /// <summary>
        /// Stored from the constructor argument; nothing in this class reads it.
        /// </summary>
        public SiGePrintType PrintType;

        /// <summary>
        /// Total width of the time table: title, the date column counted twice, days and comment.
        /// Days and comment are -1 when switched off, so each disabled one lowers the sum by 1. All
        /// parts are 0 when no time period is printed.
        /// </summary>
        public int LengthTableZeit => LengthTimeTableTitle + LengthTimeTableDate + LengthTimeTableDate + LengthTimeTableDays + LengthTimeTableComment;

        /// <summary>
        /// Width of the separate Betroffenheit table. It is 0 whenever PrintBetroffenheitExtraTable
        /// is false, so the constructor's rescaling and CheckColWidths treat a disabled extra table
        /// as having no width.
        /// </summary>
        public int LengthTableBetroffenheit
        {
            get
            {
                if (!PrintBetroffenheitExtraTable)
                {
                    return 0;
                }

                return LengthGewerke + LengthFirma + LengthBetroffenheit;
            }
        }

        /// <summary>
        /// This field hides the inherited member of the same name; code below writes
        /// base.LengthStichwort explicitly where the inherited value is meant.
        /// </summary>
        public int LengthStichwort;
        public int LengthBeauftragt;
        public int LengthBestimmungen;
        public int LengthLvPos;
        public int LengthUnterlagen;
        public int LengthHinweise;
        /// <summary>
        /// Unlike the other widths it is not reset in the constructor, and it stays 0 unless
        /// PrintZeitraumShort is set.
        /// </summary>
        public int LengthZeitraum;
        public bool PrintBestimmungen;
        public bool PrintLvPos;
        public bool PrintUnterlagen;
        public bool PrintBeauftragt;
        public bool PrintHinweise;
        public int LengthTimeTableTitle;
        public int LengthTimeTableDate;
        public int LengthTimeTableDays;
        public int LengthTimeTableComment;
        /// <summary>
        /// LengthRowHeader is the widest enabled heading plus 20. LengthRowContent is only assigned
        /// in the vertical layout.
        /// </summary>
        public int LengthRowHeader;
        public int LengthRowContent;
        public int LengthGewerke;
        public int LengthFirma;
        public int LengthBetroffenheit;

        /// <summary>
        /// Built from the standard font in dp, with a reference back to this layout.
        /// </summary>
        public LayoutParamsMultiColumn LayoutBestimmungen;

        #region FontInfo

        /// <summary>
        /// Bauteile
        /// </summary>
        public PrintFormatObject FontInfoBauteile;

        /// <summary>
        /// Leistungen
        /// </summary>
        public PrintFormatObject FontInfoLeistungen;

        /// <summary>
        /// Gefährdungen, Maßnahmen
        /// </summary>
        public PrintFormatObject FontInfoGefaehrdungen;

        /// <summary>
        /// Maßnahmen
        /// </summary>
        public PrintFormatObject FontInfoMassnahmen;

        /// <summary>
        /// Gefahren
        /// </summary>
        public PrintFormatObject FontInfoGefahren;

        /// <summary>
        /// vom Bauherrn beauftragte Unternehmen
        /// </summary>
        public PrintFormatObject FontInfoFirmen;

        /// <summary>
        /// Gewerke der TABELLE BETROFFENE GEWERKE
        /// </summary>
        public PrintFormatObject FontInfoBetrGewerke;

        /// <summary>
        /// Vorschriften, Regelwerke etc.
        /// </summary>
        public PrintFormatObject FontInfoBestimmungen;

        /// <summary>
        /// Leistungstabellen
        /// </summary>
        public PrintFormatObject FontInfoLvPositionen;

        /// <summary>
        /// Pläne und Unterlagen
        /// </summary>
        public PrintFormatObject FontInfoUnterlagen;

        /// <summary>
        /// Hinweise
        /// </summary>
        public PrintFormatObject FontInfoHinweise;

        /// <summary>
        /// Zuständige Personen
        /// </summary>
        public PrintFormatObject FontInfoBeauftragt;

        /// <summary>
        /// Bauzeit
        /// </summary>
        public PrintFormatObject FontInfoBauzeit;

        #endregion

        /// <summary>
        /// Decides whether the Betroffenheit flag is overridden, whether the Stichwort width is
        /// halved and whether CheckColWidths runs at all.
        /// </summary>
        public bool HorizontalLayout;

        public bool PrintLangtext;
        public bool PrintByMassnahmen;

        /// <summary>
        /// In the vertical layout this is replaced by dp.PrintBetroffeneGewerke, so it can differ
        /// from the dp flag of the same name.
        /// </summary>
        public bool PrintBetroffenheitExtraTable;

        public bool PrintGefahren;

        /// <summary>
        /// Leaves this class's own fields at their defaults: zero widths, false flags and null
        /// fonts.
        /// </summary>
        public LayoutParamsPositionSiGeMassnahmen() { }

        /// <summary>
        /// Order matters here. The flags read by LengthTableBetroffenheit are set before the
        /// rescaling step, and both indents are set before the time table comment width subtracts
        /// them.
        /// </summary>
        public LayoutParamsPositionSiGeMassnahmen(SiGePrintType printType, DruckParamsPositionSiGeMassnahmen dp, AvaResource resource)
            : base(new PosNumberPrintStructure(), dp, resource)
        {
            PrintType = printType;

            FontInfoBauteile = dp.FBauteile;
            FontInfoLeistungen = dp.FLeistungen;
            FontInfoGefaehrdungen = dp.FGefaehrdungen;
            FontInfoMassnahmen = dp.FMassnahmen;
            FontInfoGefahren = dp.FGefahren;

            FontInfoFirmen = dp.FFirmen;
            FontInfoBetrGewerke = dp.FBetroffeneGewerke;

            FontInfoLangtext = dp.FLangtext;
            FontInfoBestimmungen = dp.FBestimmungen;
            FontInfoLvPositionen = dp.FLvPositionen;
            FontInfoUnterlagen = dp.FUnterlagen;
            FontInfoHinweise = dp.FHinweis;
            FontInfoBeauftragt = dp.FBeauftragt;
            FontInfoBauzeit = dp.FBauzeit;

            HorizontalLayout = dp.HorizontalLayout;

            LayoutBestimmungen = new LayoutParamsMultiColumn(1, 200, this, dp.FStandard);

            // Widths start at 0, so any column whose print flag is off adds nothing to the sums in
            // LengthTableZeit, LengthTableBetroffenheit and CheckColWidths.
            LengthStichwort = 0;
            LengthGewerke = 0;
            LengthFirma = 0;
            LengthBetroffenheit = 0;
            LengthBeauftragt = 0;
            LengthBestimmungen = 0;
            LengthLvPos = 0;
            LengthUnterlagen = 0;
            LengthHinweise = 0;
            LengthTimeTableTitle = 0;
            LengthTimeTableDate = 0;
            LengthTimeTableDays = 0;
            LengthTimeTableComment = 0;
            PrintBestimmungen = dp.PrintBestimmungen;
            PrintLvPos = dp.PrintLvPositionen;
            PrintUnterlagen = dp.PrintPlaeneUnterlagen;
            PrintBeauftragt = dp.PrintVerantwortlich;
            PrintHinweise = dp.PrintHinweise;
            PrintBetroffenheitExtraTable = dp.PrintBetroffenheitExtraTable;

            // Horizontal Layout immer in der Haupttabelle
            if (!HorizontalLayout)
                PrintBetroffenheitExtraTable = dp.PrintBetroffeneGewerke; // BG bei PrintByMeassnahmen und BT bei PrintByPosition in zusätzlicher Spalte

            // Each configured width is converted only if its column is printed; otherwise it keeps
            // the 0 set above.
            if (dp.PrintStichwort)
                LengthStichwort = PrintUtils.DecimalToSizeInt(dp.ColWidthStichwort);

            // Spalten Betroffene Gewerke werden nur beim BG verwendet
            if (dp.PrintByMassnahmen && dp.PrintBetroffeneGewerke)
            {
                LengthGewerke = PrintUtils.DecimalToSizeInt(dp.ColWidthBetrGewerke);

                if (dp.PrintBetroffeneGewerkeFirma)
                    LengthFirma = PrintUtils.DecimalToSizeInt(dp.ColWidthBetrFirmen);

                if (dp.PrintBetroffeneGewerkeBetroffenheit)
                    LengthBetroffenheit = PrintUtils.DecimalToSizeInt(dp.ColWidthBetrBetroffenheit);

                // falls die Betroffenheit nicht in einer zus. Tabelle gedruckt wird, dann die Spaltenbreiten um
                // die für die Betroffenheit reservierten Teile um die Spaltenbreite für Betroffenheit reduzieren
                if (!HorizontalLayout)
                {
                    // The sum is read once, before any width changes. Reading
                    // LengthTableBetroffenheit again after LengthFirma changes would give a
                    // different divisor for the later lines. On this path the flag is already
                    // true, because the vertical-layout override above copied
                    // dp.PrintBetroffeneGewerke, which this branch requires.
                    int lengthColsBetroffenheit = LengthTableBetroffenheit;

                    if (lengthColsBetroffenheit > 0)
                    {
                        PrintBetroffenheitExtraTable = dp.PrintBetroffeneGewerke;

                        // Each Betroffenheit width becomes its share of the inherited
                        // base.LengthStichwort, keeping the configured proportions. Example:
                        // Gewerke 300, Firma 200 and Betroffenheit 500 sum to 1000. With
                        // base.LengthStichwort 800, Firma becomes 800*200/1000 = 160,
                        // Betroffenheit 400 and Gewerke 240. Multiplying before dividing stops
                        // integer division from cutting the ratio to 0.
                        LengthFirma = base.LengthStichwort * LengthFirma / lengthColsBetroffenheit;
                        LengthBetroffenheit = base.LengthStichwort * LengthBetroffenheit / lengthColsBetroffenheit;

                        LengthGewerke = base.LengthStichwort * LengthGewerke / lengthColsBetroffenheit;
                    }
                }
            }

            if (dp.PrintBestimmungen)
                LengthBestimmungen = PrintUtils.DecimalToSizeInt(dp.ColWidthBestimmung);

            if (dp.PrintLvPositionen)
                LengthLvPos = PrintUtils.DecimalToSizeInt(dp.ColWidthLvPos); ;

            if (dp.PrintPlaeneUnterlagen)
                LengthUnterlagen = PrintUtils.DecimalToSizeInt(dp.ColWidthUnterlagen);

            if (dp.PrintHinweise)
                LengthHinweise = PrintUtils.DecimalToSizeInt(dp.ColWidthHinweise);

            if (dp.PrintVerantwortlich)
                LengthBeauftragt = PrintUtils.DecimalToSizeInt(dp.ColWidthVerantwortlich);

            // This is the short period column of the main table, under its own flag, and is
            // separate from the time table sized under dp.PrintZeitraum.
            if (dp.PrintZeitraumShort)
                LengthZeitraum = PrintUtils.DecimalToSizeInt(dp.ColWidthZeitraum);

            // Must be computed before LengthRowContent, which subtracts it.
            LengthRowHeader = GetMaxRowHeader(dp, resource);

            if (!HorizontalLayout)
            {
                // In the vertical layout the Stichwort width from dp is discarded and replaced by
                // half the inherited value. Row content takes what remains after the headings and
                // the position number, e.g. 1800 - 250 - 200 = 1350.
                LengthStichwort = base.LengthStichwort / 2;
                LengthRowContent = WorkspaceWidth - LengthRowHeader - LengthFullPosNumber - 0;
            }

            PrintLangtext = dp.PrintLangtext;
            PrintByMassnahmen = dp.PrintByMassnahmen;

            PrintGefahren = dp.PrintGefahren;

            // Gekoppelte Gefahrobjekte in einer eigenen Spalte als Langtext darstellen
            if (dp.PrintByMassnahmen)
            {
                // The inherited LengthLg width is moved into LengthUlg before it is zeroed, so the
                // two together keep their total. LengthNrDot is zeroed without being moved.
                LengthUlg += LengthLg;

                // Langtext für Gefahrobjekte und Massnahmen wird separat gedruckt
                LengthLg = 0;
                LengthNrDot = 0;
            }

            // Einrückung rechts
            IndentRight = dp.CustomIndentRight ? (int)(dp.IndentRightCm * 100) : 0;

            // Bei der Massnahmenübersicht wird die Tabelle nicht eingerückt
            IndentLeft = dp.CustomIndentLeft ? (int)(dp.IndentLeftCm * 100) : (int)LengthFullPosNumber;

            // falls Zeitraum gedruckt wird, Tabelle erzeugen
            if (dp.PrintZeitraum)
            {
                // Header and date widths are the measured text width doubled. The short-date text
                // of DateTime.MaxValue under the current culture serves as the date sample.
                LengthTimeTableTitle = (int)(PrintUtils.GetStringLength(resource.GetString("ColHeader_DateTitle", PrintResourceLanguage.First), FontInfo.Font, 12, 4) * 2);

                LengthTimeTableDate = (int)(PrintUtils.GetStringLength(DateTime.MaxValue.ToShortDateString(), FontInfo.Font, 12, 4) * 2);

                // Days is three times its header width, and -1 marks it as switched off.
                LengthTimeTableDays = dp.PrintZeitraumTage
                    ? (int)(PrintUtils.GetStringLength(resource.GetString("ColHeader_Days", PrintResourceLanguage.First), FontInfo.Font, 12, 4) * 3)
                    : -1;

                // The comment column takes the rest of the page after both dates, days, title and
                // both indents. Custom indents are the configured value times 100, truncated;
                // without one, the right indent is 0 and the left is LengthFullPosNumber. Example:
                // 1800 - 200 - 200 - 150 - 300 - 150 - 0 = 800. A disabled days column (-1) adds
                // 1.
                LengthTimeTableComment = dp.PrintZeitraumAnmerkung
                    ? (WorkspaceWidth - LengthTimeTableDate - LengthTimeTableDate - LengthTimeTableDays - LengthTimeTableTitle - IndentLeft - IndentRight)
                    : -1;

                // A printed comment column is never narrower than 250, even if that makes
                // LengthTableZeit larger than the space left. CheckColWidths compares the two in
                // the horizontal layout.
                if (LengthTimeTableComment < 250 && dp.PrintZeitraumAnmerkung)
                    LengthTimeTableComment = 250;
            }

            PrintModeNummer = dp.PrintModeNummer;

            // For running numbers the column fits whichever is wider, the header text or four
            // digits in the position-number font; otherwise it is 0.
            LengthLfdNr = dp.PrintModeNummer == PrintContentNummerierung.LaufendeNummer
                ? Math.Max(PrintUtils.GetStringLength(resource.GetString("PosNr_LfdNr", PrintResourceLanguage.First), FontInfo.Font, 12, 4), PrintUtils.GetStringLength("0000", FontInfoPosNumber.Font))
                : 0;
        }

        /// <summary>
        /// Splits the main table evenly. Every ColWidth field in dp is zeroed first, each enabled
        /// column is counted, and each gets the same share of WorkspaceWidth minus
        /// LengthFullPosNumber. Results go only into dp, not into this instance's Length fields.
        /// Example: 1800 - 200 = 1600 over 4 columns gives 400 each; integer division drops any
        /// remainder.
        /// </summary>
        public void SetLengthsColumnSectionMain(DruckParamsPositionSiGeMassnahmen dp)
        {
            int colSpans = 0;

            dp.ColWidthBetrFirmen = 0;
            dp.ColWidthBetrGewerke = 0;
            dp.ColWidthBetrBetroffenheit = 0;

            dp.ColWidthStichwort = 0;
            dp.ColWidthVerantwortlich = 0;

            dp.ColWidthBestimmung = 0;
            dp.ColWidthLvPos = 0;
            dp.ColWidthUnterlagen = 0;
            dp.ColWidthHinweise = 0;
            dp.ColWidthZeitraum = 0;

            // Stichworte
            if (dp.PrintStichwort)
                colSpans++;

            // Verantwortliche
            if (dp.PrintVerantwortlich)
                colSpans++;

            // Bestimmungen
            if (dp.PrintBestimmungen)
                colSpans++;   

            // Bauzeitleistungsteile
            if (dp.PrintLvPositionen)
                colSpans++;

            // Pläne und Unterlagen
            if (dp.PrintPlaeneUnterlagen)
                colSpans++;

            // Hinweise
            if (dp.PrintHinweise)
                colSpans++;

            // Betroffene Gewerke (vom Planer u. Bauherrn)
            if (!dp.PrintBetroffenheitExtraTable && dp.PrintByMassnahmen)
            {
                // Betroffenheit columns join the main table only when grouped by measures and not
                // printed as an extra table. The Firma and Betroffenheit columns are counted even
                // when PrintBetroffeneGewerke is off.
                if (dp.PrintBetroffeneGewerke)
                    colSpans++;

                if (dp.PrintBetroffeneGewerkeFirma)
                    colSpans++;

                if (dp.PrintBetroffeneGewerkeBetroffenheit)
                    colSpans++;
            }

            // Zeitraum
            if (dp.PrintZeitraumShort)
                colSpans++;

            // With no enabled column the method returns after the zeroing, avoiding a division by
            // zero and leaving every width at 0.
            if (colSpans == 0)
                return;

            // Unlike the Betroffenheit table, this available width ignores the indents.
            var remainingLength = WorkspaceWidth - LengthFullPosNumber;

            // Beteroffenheit in der Tabelle
            if (!dp.PrintBetroffenheitExtraTable && dp.PrintByMassnahmen)
            {
                // Betroffene Firmen
                if (dp.PrintBetroffeneGewerkeFirma)
                    dp.ColWidthBetrFirmen = PrintUtils.SizeIntToDecimal(remainingLength / colSpans);

                // Betroffene Gewerke
                if (dp.PrintBetroffeneGewerke)
                    dp.ColWidthBetrGewerke = PrintUtils.SizeIntToDecimal(remainingLength / colSpans);

                // Betroffenheiten
                if (dp.PrintBetroffeneGewerkeBetroffenheit)
                    dp.ColWidthBetrBetroffenheit = PrintUtils.SizeIntToDecimal(remainingLength / colSpans);
            }

            // Stichworte
            if (dp.PrintStichwort)
                dp.ColWidthStichwort = PrintUtils.SizeIntToDecimal(remainingLength / colSpans);

            // Verantwortliche
            if (dp.PrintVerantwortlich)
                dp.ColWidthVerantwortlich = PrintUtils.SizeIntToDecimal(remainingLength / colSpans);

            // Bestimmungen
            if (dp.PrintBestimmungen)
                dp.ColWidthBestimmung = PrintUtils.SizeIntToDecimal(remainingLength / colSpans);

            // Bauzeitleistungsteile
            if (dp.PrintLvPositionen)
                dp.ColWidthLvPos = PrintUtils.SizeIntToDecimal(remainingLength / colSpans);

            // Pläne und Unterlagen
            if (dp.PrintPlaeneUnterlagen)
                dp.ColWidthUnterlagen = PrintUtils.SizeIntToDecimal(remainingLength / colSpans);

            // Hinweise 
            if (dp.PrintHinweise)
                dp.ColWidthHinweise = PrintUtils.SizeIntToDecimal(remainingLength / colSpans);

            // Zeitraum
            if (dp.PrintZeitraumShort)
                dp.ColWidthZeitraum = PrintUtils.SizeIntToDecimal(remainingLength / colSpans);
        }

        /// <summary>
        /// Sizes the separate Betroffenheit table only when dp asks for it. Betroffenheit counts as
        /// two spans and gets double width: with all three columns and 1600 available, 4 spans give
        /// Gewerke 400, Firma 400 and Betroffenheit 800. Unlike the main-table method it does not
        /// zero dp's fields first, so disabled columns keep their earlier values.
        /// </summary>
        public void SetLengthsColumnSectionBetroffenheit(DruckParamsPositionSiGeMassnahmen dp)
        {
            if (!dp.PrintBetroffenheitExtraTable)
                return;

            int colSpans = 0;

            // Betroffene Gewerke (vom Planer u. Bauherrn)
            if (dp.PrintBetroffeneGewerke) 
                colSpans++;

            // Betroffene Gewerke (vom Planer u. Bauherrn)
            if (dp.PrintBetroffeneGewerkeFirma) 
                colSpans++;

            // Betroffene Gewerke (vom Planer u. Bauherrn)
            if (dp.PrintBetroffeneGewerkeBetroffenheit)
                colSpans += 2;

            if (colSpans == 0)
                return;

            // The width available here is the page minus both indents.
            var remainingLength = WorkspaceWidth - IndentLeft - IndentRight;

            // Betroffene Gewerke
            if (dp.PrintBetroffeneGewerke)
                dp.ColWidthBetrGewerke = PrintUtils.SizeIntToDecimal(remainingLength / colSpans);

            // Betroffene Firmen
            if (dp.PrintBetroffeneGewerkeFirma)
                dp.ColWidthBetrFirmen = PrintUtils.SizeIntToDecimal(remainingLength / colSpans);

            // Betroffene Bezeichnung + Betroffenheiten
            if (dp.PrintBetroffeneGewerkeBetroffenheit)
                dp.ColWidthBetrBetroffenheit = PrintUtils.SizeIntToDecimal(remainingLength / colSpans) * 2;
        }

        /// <summary>
        /// Runs only for the horizontal layout. Each overflow is reported through ae rather than
        /// thrown, and all three checks run, so up to three errors can be reported in one call.
        /// </summary>
        public void CheckColWidths(AvaError ae)
        {
            if (!HorizontalLayout)
                return;

            // Disabled columns add 0 to this sum, since their widths were left at 0 in the
            // constructor.
            int allPossibleContent = LengthStichwort + LengthBestimmungen + LengthLvPos + LengthBeauftragt + LengthUnterlagen + LengthHinweise + LengthZeitraum;

            // Gewerke in der Haupttabelle berücksichtigen (bei Layout Landscape immer)
            if (!PrintBetroffenheitExtraTable)
                allPossibleContent += LengthBetroffenheit + LengthGewerke + LengthFirma;

            // The main table's space excludes the position number but, unlike the two checks
            // below, not the indents.
            if (WorkspaceWidth - LengthFullPosNumber < allPossibleContent)
                ae.OnError("Seitenformat Haupttabelle", ErrorType.Error, "Verfügbarer Platz ({0}) wird überschritten! {1}", WorkspaceWidth - LengthFullPosNumber, allPossibleContent);

            // nur falls Betroffene Gewerke separat gedruckt wird
            if (WorkspaceWidth - IndentLeft - IndentRight < LengthTableBetroffenheit)
                ae.OnError("Seitenformat Betroffenheit", ErrorType.Error, "Verfügbarer Platz ({0}) wird überschritten! {1}", WorkspaceWidth - IndentLeft - IndentRight, LengthTableBetroffenheit);

            // falls Zeiträume separat gedruckt wird
            if (WorkspaceWidth - IndentLeft - IndentRight < LengthTableZeit)
                ae.OnError("Seitenformat Zeiträume", ErrorType.Error, "Verfügbarer Platz ({0}) wird überschritten! {1}", WorkspaceWidth - IndentLeft - IndentRight, LengthTableZeit);
        }


        #region Zeilenüberschriften der Tabelle berechnen

        /// <summary>
        /// Returns the widest enabled heading text, measured in the base font, plus 20; with no
        /// enabled section the result is 20. The Firmen heading counts only when not grouped by
        /// measures.
        /// </summary>
        private int GetMaxRowHeader(DruckParamsPositionSiGeMassnahmen dp, AvaResource resource)
        {
            int maxRowHeader = 0;

            if (dp.PrintFirmen && !dp.PrintByMassnahmen)
                SetMaxStaticLength(resource, "Heading_Firmen", ref maxRowHeader);

            if (dp.PrintGefahren)
                SetMaxStaticLength(resource, "Heading_Gefahren", ref maxRowHeader);

            if (dp.PrintBestimmungen)
                SetMaxStaticLength(resource, "Heading_Bestimmungen", ref maxRowHeader);

            if (dp.PrintLvPositionen)
                SetMaxStaticLength(resource, "Heading_LvPos", ref maxRowHeader);

            if (dp.PrintPlaeneUnterlagen)
                SetMaxStaticLength(resource, "Heading_Unterlagen", ref maxRowHeader);

            if (dp.PrintHinweise)
                SetMaxStaticLength(resource, "Heading_Hinweise", ref maxRowHeader);

            if (dp.PrintVerantwortlich)
                SetMaxStaticLength(resource, "Heading_Beauftragt", ref maxRowHeader);

            return maxRowHeader + 20;
        }

        /// <summary>
        /// Raises the running maximum, passed by ref through GetMaxRowHeader, if this heading is
        /// wider. Unlike the time table headers, the text is fetched without a language argument.
        /// </summary>
        private void SetMaxStaticLength(AvaResource resource, string resId, ref int maxRowHeader)
        {
            int length = PrintUtils.GetStringLength(resource.GetString(resId), FontInfo.Font);

            if (maxRowHeader < length)
                maxRowHeader = length;
        }

        #endregion Zeilenüberschriften der Tabelle berechnen
    }
}
