/*
 * Holds print settings for a target-versus-actual comparison of positions, layered on the shared
 * position settings. It adds formats for actual quantities, prices and difference amounts, column
 * switches, a threshold filter with percentage and absolute bounds, sort options and per-level
 * background colours. Colours are stored as HTML strings and turned into Color values on each
 * read. The parameterless constructor applies defaults, and the copy constructor and Copy
 * duplicate every field after the base. IsEqual compares all fields, colours through their parsed
 * form.
 */
using System;
using System.Drawing;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config.Output {
    [Serializable]
    public class DruckParamsPositionSollIst : DruckParamsPosition {
        public PrintFormatObject FIstMengen;
        public PrintFormatObject FPreis;
        /// <summary>
        /// The Unter and Ueber formats default to dark green and dark red, kept apart from the
        /// plain difference format. Under-runs and over-runs can therefore be styled separately.
        /// </summary>
        public PrintFormatObject FDifferenzbetrag;
        public PrintFormatObject FDifferenzbetragUnter;
        public PrintFormatObject FDifferenzbetragUeber;

        public bool IncludeEinzelrechnungen;

        public bool PrintRegiepositionen;
        public bool PrintOnlyRegiepositionen;
        public bool PrintPreisanteile;
        public bool PrintEinheitspreis;
        public bool PrintSollMenge;
        public bool PrintSollMengeEstimated;
        public bool UseSollmengeEstimatedForCalculation;
        public bool PrintSollBetrag;
        public bool PrintIstMengePercent;
        public bool PrintIstBetrag;
        public bool PrintDifferenzBetrag;
        public bool PrintDifferenzBetragGesamtPercent;

        /// <summary>
        /// The percentage pair and the absolute pair are kept at the same time. Both are copied and
        /// compared whatever UseSchwellwertRestriction or IsModeSchwellwertVonBis hold, so
        /// switching mode keeps the other pair's values.
        /// </summary>
        public bool UseSchwellwertRestriction;
        public bool IsModeSchwellwertVonBis;
        public decimal SchwellwertUnter;       // prozentual unter (default 30 %)
        public decimal SchwellwertUeber;       // prozentual über (default 110 %)
        public decimal SchwellwertVon;         // absolut von (default 1 €)
        public decimal SchwellwertBis;         // absolut bis (default 1000 €)

        public bool SortPositions;
        public PrintSollIstSortMode SortPositionsMode;

        /// <summary>
        /// These strings are the stored form of the colours. The Color properties below derive from
        /// them on every access and cache nothing.
        /// </summary>
        public String BgColorHgHtml;
        public String BgColorOgHtml;
        public String BgColorLgHtml;
        public String BgColorUlgHtml;
        /// <summary>
        /// A null or empty string gives Color.Empty, and any other string goes through
        /// ColorTranslator.FromHtml, so "#FF0000" yields an opaque red. A string FromHtml cannot
        /// parse throws when the property is read, not when the string is assigned.
        /// </summary>
        public Color BgColorHg { get { return !String.IsNullOrEmpty(BgColorHgHtml) ? System.Drawing.ColorTranslator.FromHtml(BgColorHgHtml) : Color.Empty; } }
        public Color BgColorOg { get { return !String.IsNullOrEmpty(BgColorOgHtml) ? System.Drawing.ColorTranslator.FromHtml(BgColorOgHtml) : Color.Empty; } }
        public Color BgColorLg { get { return !String.IsNullOrEmpty(BgColorLgHtml) ? System.Drawing.ColorTranslator.FromHtml(BgColorLgHtml) : Color.Empty; } }
        public Color BgColorUlg { get { return !String.IsNullOrEmpty(BgColorUlgHtml) ? System.Drawing.ColorTranslator.FromHtml(BgColorUlgHtml) : Color.Empty; } }

        public DruckParamsPositionSollIst() {
            InitializeDefaultParams();
        }
        /// <summary>
        /// Format objects are assigned rather than rebuilt. The colour strings are copied, not the
        /// derived Color values, which the new instance derives again when they are read.
        /// </summary>
        public DruckParamsPositionSollIst(DruckParamsPositionSollIst source) : base(source) {
            FIstMengen = source.FIstMengen;
            FPreis = source.FPreis;
            FDifferenzbetrag = source.FDifferenzbetrag;
            FDifferenzbetragUnter = source.FDifferenzbetragUnter;
            FDifferenzbetragUeber = source.FDifferenzbetragUeber;

            IncludeEinzelrechnungen = source.IncludeEinzelrechnungen;

            PrintRegiepositionen = source.PrintRegiepositionen;
            PrintOnlyRegiepositionen = source.PrintOnlyRegiepositionen;
            PrintPreisanteile = source.PrintPreisanteile;
            PrintEinheitspreis = source.PrintEinheitspreis;
            PrintSollMenge = source.PrintSollMenge;
            PrintSollMengeEstimated = source.PrintSollMengeEstimated;
            UseSollmengeEstimatedForCalculation = source.UseSollmengeEstimatedForCalculation;
            PrintSollBetrag = source.PrintSollBetrag;
            PrintIstMengePercent = source.PrintIstMengePercent;
            PrintIstBetrag = source.PrintIstBetrag;
            PrintDifferenzBetrag = source.PrintDifferenzBetrag;
            PrintDifferenzBetragGesamtPercent = source.PrintDifferenzBetragGesamtPercent;

            UseSchwellwertRestriction = source.UseSchwellwertRestriction;
            IsModeSchwellwertVonBis = source.IsModeSchwellwertVonBis;
            SchwellwertUnter = source.SchwellwertUnter;
            SchwellwertUeber = source.SchwellwertUeber;
            SchwellwertVon = source.SchwellwertVon;
            SchwellwertBis = source.SchwellwertBis;

            SortPositions = source.SortPositions;
            SortPositionsMode = source.SortPositionsMode;

            BgColorHgHtml = source.BgColorHgHtml;
            BgColorOgHtml = source.BgColorOgHtml;
            BgColorLgHtml = source.BgColorLgHtml;
            BgColorUlgHtml = source.BgColorUlgHtml;
        }
        public override DruckParams Copy() {
            return new DruckParamsPositionSollIst(this);
        }
        /// <summary>
        /// This method is private, unlike in the Preistabelle and PunkteBewertung variants, so only
        /// the parameterless constructor applies these defaults. It overrides base formats and
        /// switches: group headlines, unused positions, long text and the Hg, Og and Lg page breaks
        /// are off, and positions are on.
        /// </summary>
        private void InitializeDefaultParams() {
            FStandard = new PrintFormatObject("Standard", new Font("Arial", 8), Color.Black, 10, 10, 6, 3, 2);
            FPositionsnummer = new PrintFormatObject("Positionsnummer", new Font("Arial", 8), Color.Black, 10, 10, 6, 3, 2);
            FStichwort = new PrintFormatObject("Stichwort", new Font("Arial", 8), Color.Black, 10, 10, 6, 3, 2);
            FMengeEinheit = new PrintFormatObject("Soll-Menge", new Font("Arial", 8), Color.Black, 10, 10, 6, 3, 2);
            FIstMengen = new PrintFormatObject("IST-Mengen", new Font("Arial", 8), Color.DarkBlue, 10, 10, 6, 3, 2);
            FPreis = new PrintFormatObject("Einheitspreis", new Font("Arial", 8), Color.Black, 10, 10, 6, 3, 2);
            FDifferenzbetrag = new PrintFormatObject("Differenzbetrag", new Font("Arial", 8), Color.Black, 10, 10, 6, 3, 2);
            FDifferenzbetragUnter = new PrintFormatObject("Diff-Unterschreitung", new Font("Arial", 8), Color.DarkGreen, 10, 10, 6, 3, 2);
            FDifferenzbetragUeber = new PrintFormatObject("Diff-Überschreitung", new Font("Arial", 8), Color.DarkRed, 10, 10, 6, 3, 2);
            
            PrintUnusedPositions = false;
            PrintGroupHeadlines = false;
            PrintPositionen = true;
            IncludeEinzelrechnungen = false;
            PrintRegiepositionen = false;
            PrintOnlyRegiepositionen = false;
            PrintModeLangtext = LanbeVio.Config.Datatypes.PrintEnums.PrintContentLangtext.NoLangtext;
            PageBreakHg = false;
            PageBreakOg = false;
            PageBreakLg = false;
            PrintPreisanteile = false;
            PrintEinheitspreis = false;
            // PrintSollMengeEstimated, UseSollmengeEstimatedForCalculation and the four colour
            // strings are not set in this method. A new instance therefore has those flags false
            // and every background colour Color.Empty.
            PrintSollMenge = true;
            PrintIstMengePercent = true;
            PrintSollBetrag = false;
            PrintIstBetrag = true;
            PrintDifferenzBetrag = true;
            PrintDifferenzBetragGesamtPercent = true;

            UseSchwellwertRestriction = false;
            IsModeSchwellwertVonBis = false;
            SchwellwertUnter = 30;
            SchwellwertUeber = 110;
            SchwellwertVon = 1;
            SchwellwertBis = 1000;

            SortPositions = false;
            // Sorting is off by default, but the mode is preset to Differenz, so setting
            // SortPositions alone sorts by that mode.
            SortPositionsMode = PrintSollIstSortMode.Differenz;
        }
        /// <summary>
        /// Colours are compared as parsed Color values, not as strings. A null and an empty string
        /// therefore count as equal, because both give Color.Empty. Each call parses four strings
        /// per side and throws on one that FromHtml rejects. The decimal thresholds compare by
        /// value, so 30 and 30.0 are equal.
        /// </summary>
        public bool IsEqual(DruckParamsPositionSollIst dp) {
            return base.IsEqual(dp) &&
                FIstMengen.IsEqual(dp.FIstMengen) &&
                FPreis.IsEqual(dp.FPreis) &&
                FDifferenzbetrag.IsEqual(dp.FDifferenzbetrag) &&
                FDifferenzbetragUnter.IsEqual(dp.FDifferenzbetragUnter) &&
                FDifferenzbetragUeber.IsEqual(dp.FDifferenzbetragUeber) &&
                IncludeEinzelrechnungen == dp.IncludeEinzelrechnungen &&
                PrintRegiepositionen == dp.PrintRegiepositionen &&
                PrintOnlyRegiepositionen == dp.PrintOnlyRegiepositionen &&
                PrintPreisanteile == dp.PrintPreisanteile &&
                PrintEinheitspreis == dp.PrintEinheitspreis &&
                PrintSollMenge == dp.PrintSollMenge &&
                PrintSollMengeEstimated == dp.PrintSollMengeEstimated &&
                UseSollmengeEstimatedForCalculation == dp.UseSollmengeEstimatedForCalculation &&
                PrintIstMengePercent == dp.PrintIstMengePercent &&
                PrintSollBetrag == dp.PrintSollBetrag &&
                PrintIstBetrag == dp.PrintIstBetrag &&
                PrintDifferenzBetrag == dp.PrintDifferenzBetrag &&
                PrintDifferenzBetragGesamtPercent == dp.PrintDifferenzBetragGesamtPercent &&
                UseSchwellwertRestriction == dp.UseSchwellwertRestriction &&
                IsModeSchwellwertVonBis == dp.IsModeSchwellwertVonBis &&
                SchwellwertUnter == dp.SchwellwertUnter &&
                SchwellwertUeber == dp.SchwellwertUeber &&
                SchwellwertVon == dp.SchwellwertVon &&
                SchwellwertBis == dp.SchwellwertBis &&
                SortPositions == dp.SortPositions &&
                SortPositionsMode == dp.SortPositionsMode &&
                BgColorHg == dp.BgColorHg &&
                BgColorOg == dp.BgColorOg &&
                BgColorLg == dp.BgColorLg &&
                BgColorUlg == dp.BgColorUlg;
        }
    }
}
