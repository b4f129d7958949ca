/*
 * Works out the fonts, column widths and row heights for the SiGe checklist printout once, in the
 * constructor, from DruckParamsPositionSiGePruefliste and the inherited page settings.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;
using System;
using System.Drawing;
using System.Linq;
using LanbeVio.Reporting.Logics;
using LanbeVio.Config.Datatypes;

namespace Baukoordination.Reporting
{
    [Serializable]
    public class LayoutParamsPositionSiGePruefliste : LayoutParamsPosition
    {
        /// <summary>
        /// Schrift für Leistungen
        /// </summary>
        public PrintFormatObject FontInfoLeistung;

        /// <summary>
        /// Schrift für Gefährdungen
        /// </summary>
        public PrintFormatObject FontInfoGefaehrdung;

        /// <summary>
        /// Schrift für Maßnahmen
        /// </summary>
        public PrintFormatObject FontInfoMassnahmen;

        public int LengthOk;
        public int LengthAnmerkung;
        public int LengthStw;

        public int HeightLeistung;
        public int HeightGefaehrdung;
        public int HeightMassnahme;
        public int HeightRow;

        public LayoutParamsPositionSiGePruefliste() { }

        public LayoutParamsPositionSiGePruefliste(DruckParamsPositionSiGePruefliste dp, AvaResource resource)
            : base(new PosNumberPrintStructure(), dp, resource)
        {
            FontInfoLeistung = dp.FLeistungen;
            FontInfoGefaehrdung = dp.FGefaehrdungen;
            FontInfoMassnahmen = dp.FMassnahmen;

            // Stichwort takes a third of the page but at least 950, OK a fixed 100, and Anmerkung
            // the rest minus two vertical spacings. For a width of 1800, 1800/3 = 600 is raised to
            // 950, and Anmerkung gets 1800 - 100 - 950 - 2*SpacingY.
            LengthStw = Math.Max(WorkspaceWidth / 3, 950);
            LengthOk = 100;
            LengthAnmerkung = WorkspaceWidth - LengthOk - LengthStw - 2 * SpacingY;

            // Leistung u. Gefährdung
            HeightLeistung = Math.Max(PrintUtils.GetStringHeight(FontInfo.Font), PrintUtils.GetStringHeight(FontInfoLeistung.Font)) + 2 * SpacingY;

            // Each row height fits the taller of the base font and its own font, plus spacing
            // above and below; HeightRow is the tallest of the three.
            HeightGefaehrdung = Math.Max(PrintUtils.GetStringHeight(FontInfo.Font), PrintUtils.GetStringHeight(FontInfoGefaehrdung.Font)) + 2 * SpacingY;

            HeightMassnahme = Math.Max(PrintUtils.GetStringHeight(FontInfo.Font), PrintUtils.GetStringHeight(FontInfoMassnahmen.Font)) + 2 * SpacingY;

            HeightRow = Math.Max(HeightLeistung, Math.Max(HeightGefaehrdung, HeightMassnahme));

            // Set only after the widths and heights above, so those use the inherited value rather
            // than 20.
            SpacingY = 20;
        }
    }
}
