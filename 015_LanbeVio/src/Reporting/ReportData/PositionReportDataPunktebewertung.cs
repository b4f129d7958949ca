/*
 * Builds the print data for a report that scores positions against suitability and award criteria
 * for a single variant group. The constructor takes the criteria, mode and calculated data from
 * the report parameters. InitLayout creates the points-specific layout. InitPositions fills
 * PositionsPrint and PunkteData from those criteria. SetSectionData then attaches value-table
 * sections, so it needs both earlier steps to have run.
 */
using System;
using System.Collections.Generic;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.XtraPrinting;

namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataPunktebewertung : PositionReportData
    {
        public CalculatedSpiegel Cs;

        /// <summary>
        /// Stays null until InitPositions fills it through the out parameter of ReportKriterien.
        /// </summary>
        public List<KriterienPunkteData> PunkteData;

        public readonly PunkteKriterienMode Mode;

        private KriteriumCollection _eignungsKriterien;
        private KriteriumCollection _zuschlagsKriterien;
        private readonly KriteriumType _type;

        private readonly DruckParamsPositionPunkteBewertung _dp;
        public PositionReportDataPunktebewertung(PositionReportParamsPunkte prp, Variantengruppe vg, CalculatedSpiegel cs, KriteriumType type) : base(prp)
        {
            Cs = cs;

            // Dp must hold the points-evaluation print parameters; any other type, or null, makes
            // the constructor throw.
            _dp = Dp as DruckParamsPositionPunkteBewertung;
            if (_dp == null) throw new ArgumentNullException(Properties.Resources.PositionReportData_ExceptionInvalidConfigLoaded);
            _type = type;
            _eignungsKriterien = prp.Eignungskriterien;
            _zuschlagsKriterien = prp.Zuschlagskriterien;
            Mode = prp.KriterienMode;
            // Replaces any existing groups with a one-element list holding only vg, which
            // InitPositions later reads through Msp.CalcGroup.
            Msp.CalcGroups = [vg];
        }

        public override void InitLayout()
        {
            Layout = new LayoutParamsPositionPunkteBewertung(new PosNumberPrintStructure(), new PrintLayoutData(Cs), Cs, Mode, _dp, Resource);
        }

        public override void InitPositions()
        {
            PositionsPrint = ReportDataCreator.ReportKriterien(Dc, Cs, _eignungsKriterien, _zuschlagsKriterien, Msp.CalcGroup, _type, _dp, Ae, out PunkteData);
            Structure.Unstructured = true;
        }

        /// <summary>
        /// Casts Layout, so InitLayout must have run. Entries that are not KriterienData, or whose
        /// ValueTable is null, keep their current SectionValueTable.
        /// </summary>
        public void SetSectionData()
        {
            foreach (PositionData dsp in PositionsPrint)
            {
                if (dsp is KriterienData p)
                {
                    if (p.ValueTable != null)
                    {
                        p.SectionValueTable = new SectionReportDataPunkteValueTable(this, p, (LayoutParamsPositionPunkteBewertung)Layout);
                    }
                }
            }
        }

    }
}
