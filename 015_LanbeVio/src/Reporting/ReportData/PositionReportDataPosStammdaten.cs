/*
 * Prepares a master-data position printout, either with full texts or as an overview. The
 * constructor requires DruckParamsPositionStammdaten and ties the structure flag to the overview
 * setting. FilterPositions narrows the list by LV membership and origin, then has the structure
 * repaired. AfterInitPositions converts each Leistungsbuch's provisions to RTF and, in overview
 * mode, turns off long text, comments, table of contents and page breaks.
 */
using LanbeVio.AvaText;
using LanbeVio.AvaText.DevX;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using System.Collections.Generic;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using LanbeVio.Properties;
using DevExpress.XtraRichEdit;

namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataPosStammdaten : PositionReportDataPos
    {
        #region Eigenschaften

        /// <summary>
        /// RTF text for each Leistungsbuch, keyed by its Nummer.
        /// </summary>
        public Dictionary<string, string> LeistungsbuchVorbestimmungen;

        public LvProjectData Project;

        #endregion

        #region Felder

        private readonly DruckParamsPositionStammdaten _dp;

        #endregion

        #region Konstruktoren

        public PositionReportDataPosStammdaten(PositionReportParamsPos prp, LvProjectData project) : base(prp)
        {
            _dp = Dp as DruckParamsPositionStammdaten;
            if (_dp == null)
            {
                throw new System.ArgumentNullException(Resources.PositionReportData_ExceptionInvalidConfigLoaded);
            }

            // If an error is recorded in Ae, Project stays unset and the structure flag stays
            // unchanged.
            if (!Ae.IsSuccessful())
            {
                return;
            }

            Project = project;
            Structure.Unstructured = _dp.PrintOverview;
        }

        #endregion
        
        #region Methoden

        public override void InitLayout()
        {
            Layout = new LayoutParamsPositionStammdaten(new PosNumberPrintStructure(Positions), new PrintLayoutData(Positions), _dp, Resource);
        }

        protected override void FilterPositions()
        {
            ///Übersicht benötigt die originalen Eigenschaften der Positionen
            if (_dp.PrintOverview) return;

            var newPositions = new PositionstextCollection();

            foreach (var pos in Positions)
            {
                // With PrintOnlyLvPos set, positions whose TextIndex occurs nowhere in the
                // project's positions are dropped.
                if (_dp.PrintOnlyLvPos && Project.Positions.CountTextIndexInPositions(pos.TextIndex) == 0) continue; //Positionen, welch nur im aktuellen Dokument existieren

                /////LORSALOR-12488: Wir müssen die Herkunft überprüfen, falls Standardposition nicht gedruckt werden soll.
                if (!((_dp.PrintStandardpos && pos.Herkunft == PosHerkunft.Standard) || (_dp.PrintZusatzpos && pos.IsZusatzposition) || (_dp.PrintErgaenzungspos && pos.Herkunft == PosHerkunft.Ergaenzung))) continue;

                newPositions.Add(pos);
            }

            // Runs on the reduced list, since removing positions can leave the group structure
            // incomplete.
            LogicItemLoad.RepairPositionStructureInStammdaten(Dc, newPositions, Ae);

            Positions = newPositions;
        }

        protected override void AfterInitPositions()
        {
            LeistungsbuchVorbestimmungen = new Dictionary<string, string>();

            // One parser setup, using the long-text format and justification from the print
            // parameters, is shared by all Leistungsbuecher.
            var devXutils = new ParseParamsDevX(Dc.ConfigPrg, new IRefItem("Lb-Bestimmungen"), Ae)
            {
                JustifyText = Dp.LangtextJustified
            };
            devXutils.SetPrintFormatObject(_dp.FLangtext);

            foreach (var lb in Leistungsbuecher)
            {
                // Dictionary.Add throws if two Leistungsbuecher share a Nummer.
                LeistungsbuchVorbestimmungen.Add(lb.Nummer, Global.InternalToDevXRtf(new RichEditDocumentServer(), lb.LbBestimmungen, devXutils));
            }

            // These writes change the print parameter object itself, so Dp shows the changed
            // settings to everything that reads it afterwards.
            if (_dp.PrintOverview)
            {
                _dp.PrintModeLangtext = PrintContentLangtext.NoLangtext;
                _dp.PrintKommentar = false;
                _dp.PrintToc = PrintInhaltsverzeichnis.None;
                _dp.PageBreakLg = false;
            }
        }

        #endregion
    }
}
