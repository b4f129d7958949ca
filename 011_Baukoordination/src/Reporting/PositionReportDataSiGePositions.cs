using LanbeVio.Config;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.ReportData;
using Baukoordination.DataTypes; // for SiGeItemProjekt, SiGeClass, SiGeItem, SiGeBauteil etc.
using System;
using System.Collections.Generic;
using System.Linq;



namespace Baukoordination.Reporting
{
    /// <summary>
    /// Holds parameters as well as direct positions list that do not rely on 
    /// either position 
    /// </summary>
    public class PositionReportDataSiGePositions : PositionReportData
    {
        /// <summary>
        /// List of used positions 
        /// </summary>
        public List<SiGeItemProjekt> SiGePositions;
        private readonly List<SiGeBauteil> _bauteile;
        private readonly SiGeClass _sige;
        private readonly DruckParamsPositionSiGe _dp;
        private readonly DruckParamsPositionSiGePruefliste _dpp;
        private readonly DruckParamsPositionSiGeMassnahmen _dpsm;

        private SiGePrintType _printType;

        /// <summary>
        /// Create a data bucket to create reports from 
        /// </summary>
        /// <param name="prd"></param>
        /// <param name="printType"></param>
        public PositionReportDataSiGePositions(PositionReportParamsSiGe prd, SiGePrintType printType) : base(prd)
        {
            _dp = prd.Dp;
            _dpp = prd.Dp as DruckParamsPositionSiGePruefliste;
            _dpsm = prd.Dp as DruckParamsPositionSiGeMassnahmen;

            SiGePositions = prd.SiGePositions;
            _sige = prd.SiGe;
            _bauteile = SiGePositions.Where(sip => sip.Bauteil != null).Select(s => s.Bauteil).Distinct().ToList();
            _printType = printType;

            Structure.HasSupL2 = false;
            // A Bauteil level is only worth a grouping header when positions carry Bauteile and
            // more than one Bauteil can appear. Printing a single selected Bauteil has no top
            // level.
            Structure.HasSupL1 = _bauteile.Count > 0 && (!prd.Dp.PrintOnlySelectedBauteile || prd.Dp.SelectedBauteile.Count > 1);
            // For example, with Bauteile this is 3 + 1 = 4 levels; without them it is 3.
            Structure.MaxLevel = 3 + (Structure.HasSupL1 ? 1 : 0);// no LVs - events, main, sub, massnahmen
        }

        /// <summary>
        /// Position creation function, will change according to printout type
        /// </summary>
        public override void InitPositions()
        {
            // Only main and sub pos
            List<SiGeItemProjekt> filteredSiGePositions = new List<SiGeItemProjekt>();

            // only if Massnahmen are given
            List<SiGeItemProjekt> massnahmenSigePositions = new List<SiGeItemProjekt>();
            // remember which Bauforte have been added
            List<SiGeBauteil> addedBauteile = [];

            // Filter unused positions
            foreach (SiGeItemProjekt sip in SiGePositions)
            {
                // skip Massnahmen without Bauzeit
                if (!_dp.PrintUnusedPositions && sip.CTyp == SiGeItem.ContentType.Massnahme)
                {
                    // Only main items with no Bauzeit entries are skipped. Other Massnahme items
                    // are still kept.
                    if (sip is SiGeItemProjektMain { Bauzeit.Count: 0 }) continue;
                }

                // add filler position for each new Bauteil
                if (Structure.HasSupL1 && sip.Bauteil != null && !addedBauteile.Contains(sip.Bauteil))
                {
                    // The header is inserted right before the first position of each Bauteil, so
                    // this relies on SiGePositions already being ordered by Bauteil.
                    SiGeItemProjekt bt = SiGeItem.InitConstructor(new SiGeItem(), SiGeItem.DataType.Main);
                    bt.Bauteil = sip.Bauteil;
                    filteredSiGePositions.Add(bt);
                    addedBauteile.Add(sip.Bauteil);
                }

                // add actual position
                filteredSiGePositions.Add(sip);
            }

            // remove empty categories
            if (!_dp.PrintUnusedPositions)
            {
                // Grouping headers are inserted above first, so that empty groups, including these
                // Bauteil headers, can be pruned here.
                filteredSiGePositions = LogicSiGeItemProjekt.RemoveNoMassnahmenGroupsFromCollection(filteredSiGePositions);
            }

            Dictionary<int, List<SiGePrintGewerk>> betrfGewerkeMap = new();

            if (_dp.PrintByMassnahmen || _printType == SiGePrintType.Betroffenheiten)
            {
                // add Massnahmen positions
                List<SiGeItemProjektMain.SiGeGemeinsamMassnahme> massnahmenSiGePosition
                    = new List<SiGeItemProjektMain.SiGeGemeinsamMassnahme>();

                if (Structure.HasSupL1)
                {
                    foreach (SiGeBauteil bt in _bauteile)
                    {
                        // add filler position for Bauort
                        SiGeItemProjekt btFiller = SiGeItem.InitConstructor(new SiGeItem(), SiGeItem.DataType.Main);
                        btFiller.Bauteil = bt;
                        // Each Bauteil gets its own header, followed by its measures, even when it
                        // has none; empty headers are removed after printing.
                        massnahmenSigePositions.Add(btFiller);
                        // add actual Massnahmen position
                        MassnahmeToPos(filteredSiGePositions, bt, massnahmenSiGePosition, massnahmenSigePositions, ref betrfGewerkeMap);
                    }
                }
                else // no bauteile 
                {
                    MassnahmeToPos(filteredSiGePositions, null, massnahmenSiGePosition, massnahmenSigePositions, ref betrfGewerkeMap);
                }

                // Printo out either combined Gefahrenmatrix + Massnahmen or only Gefahrenmatrix (summed Massnahmen already exist in gefahrenMatrix)
                PositionsPrint = _dp.PrintByMassnahmen
                    ? ReportDataCreatorSiGe.ReportSiGePositionen(Dc, _sige, massnahmenSigePositions, _dp, Ae, ref betrfGewerkeMap)
                    : ReportDataCreatorSiGe.ReportSiGePositionen(Dc, _sige, filteredSiGePositions, massnahmenSiGePosition, _dp, Ae, ref betrfGewerkeMap);
            }
            else
            {
                PositionsPrint = ReportDataCreatorSiGe.ReportSiGePositionen(Dc, _sige, filteredSiGePositions, _dp, Ae, ref betrfGewerkeMap);
            }

            // Empty Baufort remove
            foreach (SiGeBauteil bt in _bauteile)
            {
                // The bt null check is redundant because _bauteile only holds non-null Bauteile; a
                // header is dropped only when its number matches exactly one printed row and that
                // row is the Bauteil header itself, so a header with content always stays.
                List<PositionData> matches = PositionsPrint.Where(pos => bt != null && pos.Og == bt.Nummer).ToList();
                if (matches.Count == 1 && matches.First() is PositionDataSiGe {ContentType: SiGeItem.ContentType.Bauteil} btPos)
                {
                    PositionsPrint.Remove(btPos);
                }
            }

            // This runs after empty Bauteil headers are removed, so later steps see the final
            // list.
            AfterInitPositions();

            if (PositionsPrint.Count > 0)
            {
                SetTableOfContents();
            }

        }

        // add Massnahmen Positions to Print
        private void MassnahmeToPos(List<SiGeItemProjekt> filteredSiGePositions, SiGeBauteil bt, List<SiGeItemProjektMain.SiGeGemeinsamMassnahme> massnahmenSiGePosition, List<SiGeItemProjekt> massnahmenSigePositions, ref Dictionary<int, List<SiGePrintGewerk>> betrfGewerkeMap)
        {
            SiGeItemProjektCollection proCol = new();
            foreach(SiGeItemProjekt item in filteredSiGePositions) proCol.Add(item);
            proCol.ReNumberList();
            // The collection is renumbered before the Massnahmen are gathered, so grouping runs on
            // the current order of the filtered list.
            foreach (SiGeItemProjektMain.SiGeGemeinsamMassnahme m in LogicSiGeItemProjekt.GetMassnahmenList(proCol, bt))
            {
                // If we print Projektleiter, Manager: show all Massnahmen
                // If we print Bauleiter, Fremdfirma: Only Gewerke with involved SiGeBetroffene with multiple Beroffene Gewerke 
                if (_printType != SiGePrintType.Betroffenheiten || m.GetBetroffeneLeistungenCount() >= 2)
                {
                    // massnahmenSiGePosition is shared across every Bauteil pass and keeps
                    // growing. The loop below filters it by Bauteil, so one shared measure can be
                    // printed under each Bauteil it belongs to.
                    massnahmenSiGePosition.Add(m);
                }
            }

            // add all Massnahmen that are actually used
            foreach (
                SiGeItemProjektMain.SiGeGemeinsamMassnahme m in massnahmenSiGePosition.Where(x => bt == null || x.Bauteile.Contains(bt)))
            {
                // Bauteile Split: only add Gefaehrdung if not exists already
                if (!_dp.PrintBauteileUnited && !massnahmenSigePositions.Contains(m.Gefaehrdung) ||
                    // United Bauteile: If Gefaehrdung already exists, don't add it
                    _dp.PrintBauteileUnited && massnahmenSigePositions
                        .Where(x => bt == null || x.BauteilDisplay == bt.Nummer)
                        .All(y => y.Gefaehrdung.Stichwort != m.Gefaehrdung.Gefaehrdung.Stichwort))
                {
                    // Split mode checks the whole list, so a Gefaehrdung is added only once
                    // overall. United mode compares only keywords within the current Bauteil's
                    // rows, or all rows when bt is null.
                    massnahmenSigePositions.Add(m.Gefaehrdung);
                }

                massnahmenSigePositions.Add(m.Massnahme);
                // The key is the index the Massnahme just took in massnahmenSigePositions, so
                // affected trades line up with the row printed from that list. A repeated index
                // would throw, and indices only grow as positions are added.
                betrfGewerkeMap.Add(massnahmenSigePositions.Count - 1, SiGePrintGewerk.InitFromSiGeBetroffenheit(m.Betroffenheiten));
            }
        }

        /// <summary>
        /// Initiate Parameters for layouting 
        /// </summary>
        public override void InitLayout()
        {
            // The more specific parameter types are checked first. If Dp is neither type, Layout
            // stays unchanged.
            if (_dpsm != null)
            {
                Layout = new LayoutParamsPositionSiGeMassnahmen(_printType, _dpsm, Resource);
            }
            else if (_dpp != null)
            {
                Layout = new LayoutParamsPositionSiGePruefliste(_dpp, Resource);
            }

        }

        void SetTableOfContents()
        {
            TableOfContents = new SortedDictionary<int, TableOfContentsData>();
            // Unstructured reports get an empty table of contents rather than none at all.
            if (Structure.Unstructured) return; // skip no leistungsverzeichnis

            // main & sub-lv
            int levelMax = 2 + (Structure.HasSupL1 ? 1 : 0);

            foreach (PositionData pos in PositionsPrint)
            {
                if (pos is not PositionDataSiGe posSige) continue;
                if (posSige.Level > levelMax) continue;
                if (posSige.Level == levelMax && !_dp.PrintTocSecondLevel) continue;

                TableOfContentsData tocd = new TableOfContentsData(posSige.Id, posSige.Level)
                {
                    Caption = posSige.Stichwort
                };
                // Add throws on a duplicate Id, so every printed position Id must be unique.
                TableOfContents.Add(posSige.Id, tocd);
            }
        }
    }
}
