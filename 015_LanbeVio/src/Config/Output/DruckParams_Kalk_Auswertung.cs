/*
 * Defines two serializable print-parameter classes derived from DruckParams, built on one pattern.
 * The parameterless constructor sets the defaults. The copy constructor runs the base copy
 * constructor, then copies its own fields. Copy() builds a new instance through that copy
 * constructor. IsEqual combines the base comparison with field-by-field checks. The second class
 * gives a copy its own PrintFormatObject instances and leaves null formats null.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Kalkulation;
using System;
using System.Drawing;

namespace LanbeVio.Config.Output
{
    [Serializable]
    public class DruckParamsBkiPreisumrechnung : DruckParams
    {
        public Color HeaderColor;
        public bool PrintBki;
        public bool SumSameBkiLt;

        public DruckParamsBkiPreisumrechnung()
        {
            InitializeDefaultParam();
        }

        /// <summary>
        /// Base settings are copied first via base(source); the three fields here are value types,
        /// so the copy shares no state with source.
        /// </summary>
        public DruckParamsBkiPreisumrechnung(DruckParamsBkiPreisumrechnung source) : base(source)
        {
            HeaderColor = source.HeaderColor;
            PrintBki = source.PrintBki;
            SumSameBkiLt = source.SumSameBkiLt;
        }

        /// <summary>
        /// The result is typed as DruckParams, yet it is the derived instance, so a caller holding
        /// only a base reference still gets these fields copied.
        /// </summary>
        public override DruckParams Copy() => new DruckParamsBkiPreisumrechnung(this);

        private void InitializeDefaultParam()
        {
            // ColorTranslator.FromHtml parses the hex string into a Color.
            HeaderColor = ColorTranslator.FromHtml("#e2ccf7");
            PrintBki = false;
            SumSameBkiLt = false;
        }

        /// <summary>
        /// Color equality in System.Drawing also compares how the color was created, so a named
        /// color and an equal ARGB value can compare unequal here.
        /// </summary>
        public bool IsEqual(DruckParamsBkiPreisumrechnung dp) => base.IsEqual(dp)
            && HeaderColor == dp.HeaderColor
            && PrintBki == dp.PrintBki
            && SumSameBkiLt == dp.SumSameBkiLt;
    }

    [Serializable]
    public class DruckParamsKalkulationAuswertung : DruckParams
    {
        // Templates
        public PrintFormatObject FTitle;
        public PrintFormatObject FContent;
        public PrintFormatObject FStandardSmall;

        // Params
        public bool PrintTabZuschlaege;
        public bool PrintTabBetriebsmittel;
        public BmType BetriebsmittelPrintMode;
        public bool PrintTabStunden;
        public bool PrintTabLeistungsgruppen;
        public string ResPos;
        public bool PrintEventualpositionen;

        public DruckParamsKalkulationAuswertung()
        {
            // The four formats differ only in name and font, and share the same trailing numeric
            // arguments.
            FTitle = new PrintFormatObject("Titel", new Font("Arial", 12, FontStyle.Bold), Color.Black, 10, 10, 6, 3, 2);
            FStandard = new PrintFormatObject("Standard", new Font("Arial", 8), Color.Black, 10, 10, 6, 3, 2);
            FStandardSmall = new PrintFormatObject("Standard klein", new Font("Arial", 6), Color.Black, 10, 10, 6, 3, 2);
            FContent = new PrintFormatObject("Inhalt", new Font("Arial", 8), Color.Black, 10, 10, 6, 3, 2);
            PrintTabZuschlaege = true;
            PrintTabBetriebsmittel = true;
            BetriebsmittelPrintMode = BmType.None;
            PrintTabStunden = true;
            PrintTabLeistungsgruppen = true;
            // Null marks that no value is set; IsEqual compares it with string ==, so null equals
            // only null.
            ResPos = null;
            PrintEventualpositionen = true;
        }

        public DruckParamsKalkulationAuswertung(DruckParamsKalkulationAuswertung source) : base(source)
        {
            // Building a new PrintFormatObject from the source's name and object means edits to
            // the copy's formats leave the source's formats unchanged.
            FTitle = source.FTitle == null ? null : new PrintFormatObject(source.FTitle.Name, source.FTitle);
            FStandardSmall = source.FStandardSmall == null ? null : new PrintFormatObject(source.FStandardSmall.Name, source.FStandardSmall);
            FContent = source.FContent == null ? null : new PrintFormatObject(source.FContent.Name, source.FContent);
            PrintTabZuschlaege = source.PrintTabZuschlaege;
            PrintTabBetriebsmittel = source.PrintTabBetriebsmittel;
            BetriebsmittelPrintMode = source.BetriebsmittelPrintMode;
            PrintTabStunden = source.PrintTabStunden;
            PrintTabLeistungsgruppen = source.PrintTabLeistungsgruppen;
            ResPos = source.ResPos;
            PrintEventualpositionen = source.PrintEventualpositionen;
        }

        public override DruckParams Copy() => new DruckParamsKalkulationAuswertung(this);

        /// <summary>
        /// IsEqual is called on this instance's FTitle, FStandardSmall and FContent, so they must
        /// be non-null here; dp's formats are only passed as arguments.
        /// </summary>
        public bool IsEqual(DruckParamsKalkulationAuswertung dp) => base.IsEqual(dp)
            && FTitle.IsEqual(dp.FTitle)
            && FStandardSmall.IsEqual(dp.FStandardSmall)
            && FContent.IsEqual(dp.FContent)
            && PrintTabZuschlaege == dp.PrintTabZuschlaege
            && PrintTabBetriebsmittel == dp.PrintTabBetriebsmittel
            && BetriebsmittelPrintMode == dp.BetriebsmittelPrintMode
            && PrintTabStunden == dp.PrintTabStunden
            && PrintTabLeistungsgruppen == dp.PrintTabLeistungsgruppen
            && ResPos == dp.ResPos
            && PrintEventualpositionen == dp.PrintEventualpositionen;
    }
}
