/*
 * Holds print settings for a points-based evaluation printout, layered on the shared position
 * settings. They cover which criteria details and aggregated overviews to print, how overview
 * column headers are labelled, and the cover and closing pages. The parameterless constructor
 * applies defaults, and the copy constructor and Copy produce a field-by-field duplicate. IsEqual
 * compares every field on top of the base comparison.
 */
using System;
using System.Drawing;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config.Output {
    [Serializable]
    public class DruckParamsPositionPunkteBewertung : DruckParamsPosition {
        public PrintFormatObject FBewertung;

        public bool CalculatePosWise;

        // Detaillierte Darstellung
        public bool PrintEignungskriterien;
        public bool PrintEignungskriterienLangtext;
        public bool PrintZuschlagskriterien;
        public bool PrintZuschlagskriterienLangtext;
        public bool PrintZuschlagskriterienValueTable;
        // Aggregierte Darstellung
        public bool PrintOverviewEignung;
        public bool PrintOverviewEignungSumCol;     // Spalte für Summe an den Showing-Bedarfsträgern mit anzeigen?
        public LanbeVio.Config.Datatypes.PrintEnums.ColHeaderMode PrintOverviewEignungHeaderMode;     // Spaltenüberschriften in Aggregationstabellen nach welchem Schema ausgeben?
        public bool PrintDetailEignung;
        public bool PrintOverviewZuschlag;
        public LanbeVio.Config.Datatypes.PrintEnums.ColHeaderMode PrintOverviewZuschlagHeaderMode;
        public bool PrintDetailZuschlag;

        /// <summary>
        /// These cover-page and closing-text fields are not set in InitializeDefaultParams. A new
        /// instance therefore starts with PrintDeckblatt and PrintSchlusstext false and
        /// LimitDeckblattPages 0. They are still copied and compared like the other fields.
        /// </summary>
        public bool PrintDeckblatt;
        public int LimitDeckblattPages;
        public bool PrintSchlusstext;

        public DruckParamsPositionPunkteBewertung() {
            InitializeDefaultParams();
        }

        /// <summary>
        /// Every field declared in this class is taken from the source after the base copy.
        /// FBewertung is assigned rather than constructed anew.
        /// </summary>
        public DruckParamsPositionPunkteBewertung(DruckParamsPositionPunkteBewertung source) : base(source) {
            FBewertung = source.FBewertung;

            CalculatePosWise = source.CalculatePosWise;

            PrintEignungskriterien = source.PrintEignungskriterien;
            PrintEignungskriterienLangtext = source.PrintEignungskriterienLangtext;
            PrintZuschlagskriterien = source.PrintZuschlagskriterien;
            PrintZuschlagskriterienLangtext = source.PrintZuschlagskriterienLangtext;
            PrintZuschlagskriterienValueTable = source.PrintZuschlagskriterienValueTable;

            PrintOverviewEignung = source.PrintOverviewEignung;
            PrintOverviewEignungSumCol = source.PrintOverviewEignungSumCol;
            PrintOverviewEignungHeaderMode = source.PrintOverviewEignungHeaderMode;
            PrintDetailEignung = source.PrintDetailEignung;
            PrintOverviewZuschlag = source.PrintOverviewZuschlag;
            PrintOverviewZuschlagHeaderMode = source.PrintOverviewZuschlagHeaderMode;
            PrintDetailZuschlag = source.PrintDetailZuschlag;

            PrintDeckblatt = source.PrintDeckblatt;
            LimitDeckblattPages = source.LimitDeckblattPages;
            PrintSchlusstext = source.PrintSchlusstext;
        }

        public override DruckParams Copy() {
            return new DruckParamsPositionPunkteBewertung(this);
        }
        /// <summary>
        /// Turns off the column header and replaces the base Langtext and Kommentar formats with
        /// 8-point Arial, while evaluation text gets 10-point Arial. Detail tables for Eignung and
        /// Zuschlag default to off and their overviews to on, with column headers in Number mode.
        /// </summary>
        public void InitializeDefaultParams() {
            PrintSpaltenueberschrift = false;

            FBewertung = new PrintFormatObject("Bewertung", new Font("Arial", 10), Color.Black, 10, 10, 6, 3, 2);
            FLangtext = new PrintFormatObject("Langtext", new Font("Arial", 8), Color.Black, 10, 10, 6, 3, 2);
            FKommentar = new PrintFormatObject("Kommentar", new Font("Arial", 8), Color.Black, 10, 10, 6, 3, 2);

            CalculatePosWise = false;
            PrintEignungskriterien = true;
            PrintEignungskriterienLangtext = true;
            PrintZuschlagskriterien = true;
            PrintZuschlagskriterienLangtext = true;
            PrintZuschlagskriterienValueTable = true;

            PrintOverviewEignung = true;
            PrintOverviewEignungSumCol = true;
            PrintOverviewEignungHeaderMode = LanbeVio.Config.Datatypes.PrintEnums.ColHeaderMode.Number;
            PrintDetailEignung = false;
            PrintOverviewZuschlag = true;
            PrintOverviewZuschlagHeaderMode = LanbeVio.Config.Datatypes.PrintEnums.ColHeaderMode.Number;
            PrintDetailZuschlag = false;
        }
        /// <summary>
        /// A field added to this class needs a line here and one in the copy constructor. Without
        /// the copy line, a Copy result compares unequal to its source. Without the line here,
        /// differences in that field go unnoticed by IsEqual. FBewertung must be non-null on this
        /// side.
        /// </summary>
        public bool IsEqual(DruckParamsPositionPunkteBewertung dp) {
            return base.IsEqual(dp) &&
                FBewertung.IsEqual(dp.FBewertung) &&
                CalculatePosWise == dp.CalculatePosWise &&
                PrintEignungskriterien == dp.PrintEignungskriterien &&
                PrintEignungskriterienLangtext == dp.PrintEignungskriterienLangtext &&
                PrintZuschlagskriterien == dp.PrintZuschlagskriterien &&
                PrintZuschlagskriterienLangtext == dp.PrintZuschlagskriterienLangtext &&
                PrintZuschlagskriterienValueTable == dp.PrintZuschlagskriterienValueTable &&
                PrintOverviewEignung == dp.PrintOverviewEignung &&
                PrintOverviewEignungSumCol == dp.PrintOverviewEignungSumCol &&
                PrintOverviewEignungHeaderMode == dp.PrintOverviewEignungHeaderMode &&
                PrintDetailEignung == dp.PrintDetailEignung &&
                PrintOverviewZuschlag == dp.PrintOverviewZuschlag &&
                PrintOverviewZuschlagHeaderMode == dp.PrintOverviewZuschlagHeaderMode &&
                PrintDetailZuschlag == dp.PrintDetailZuschlag &&
                PrintDeckblatt == dp.PrintDeckblatt &&
                LimitDeckblattPages == dp.LimitDeckblattPages &&
                PrintSchlusstext == dp.PrintSchlusstext;
        }
    }
}
