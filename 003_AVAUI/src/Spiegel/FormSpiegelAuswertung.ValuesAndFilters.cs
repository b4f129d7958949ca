/*
 * Fills and refreshes the grids of a bid-comparison form: the bidder-gap table, the price-mirror,
 * projected and single-evaluation position tables, and the overview. ApplyFilter decides whether a
 * position is shown and returns its CalculatedSpiegelPosition. The GetValue*, GetDeviation* and
 * ABC helpers then read prices from it through _cs, always as discounted sums, with the
 * CalculatePosWise setting and the variant chosen by _msp.CalcGroup. Switching tabs initialises
 * each position tab once, moves the shared settings and group selector into it, and redraws it
 * only when its grid is empty or marked stale. PerformRedraw refills only the selected tab,
 * wrapping the refill in a save and restore of the grid's selection and scroll state, and keeps
 * the stale-tab set and the pending flags in step.
 */
using System.Collections.Concurrent;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Selectors;
using AVAUI.Print;
using AVAUI.Spiegel;
using DevExpress.Utils.Menu;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Designer.Native;
using DevXWords;

namespace AVAUI.Spiegel
{
    public partial class FormSpiegelAuswertung : AvaForm
    {

        private void SetDataContentBieterLuecken()
        {
            //Füllt die DataGridView-Inhalte ein zweites Mal neu, falls Kurz-/Langtexte geändert wurden
            dataGridViewBieterluecken.DataTable.Rows.Clear();
            // BeginLoadData suspends notifications and constraint checks while the rows are added;
            // it must stay paired with the EndLoadData call after the loop.
            dataGridViewBieterluecken.DataTable.BeginLoadData();
            // Set by any position that reaches the end of the loop with a non-empty Wgr, and used
            // only to decide whether the "Art" column is visible.
            bool atLeastOneItem = false;
            // Keyed by UnitedPosIndex; a key with more than one entry marks a united group, of
            // which only the first position (by PosIndex) gets rows below.
            SortedDictionary<string, PositionCollection> unitedOgPosDictionary = Dc.Project.Positions.GetUnitedOgPosDictionary();
            foreach (Position pos in _project.Positions)
            {
                if (pos is not LeistungsPosition lp) //keine LP
                {
                    continue;
                }

                // Relies on the enum order of PosTyp: every type that compares below
                // UngeteiltePosition is skipped.
                if (pos.Typ < PosTyp.UngeteiltePosition)
                {
                    continue;
                }
                //die nachfolgende Position der vereinigten Position überspringen
                if (_project.GetUnitedOg(pos.Hauptgruppe) && unitedOgPosDictionary[pos.UnitedPosIndex].Count > 1
                    && unitedOgPosDictionary[pos.UnitedPosIndex].First().PosIndex != pos.PosIndex)
                {
                    continue;
                }

                // Errors go into a separate AvaError created for this call only, so a failing text
                // lookup just yields null and the position is skipped.
                Positionstext pt = Dc.Ptm.GetPositionstext(_project, pos, new AvaError("silent"), false);

                if(pt == null)
                    continue;

                // Only positions whose content object is flagged as containing bidder gaps are
                // parsed further; the gap list is then rebuilt from the long text.
                if (!pt.GetContentObject(pos.ContentId).ContainsBieterluecken)
                    continue;

                // This list holds every gap in the long text, of every kind; its index i is also
                // used to read each bidder's entries further down.
                PositionslueckenList lueckenItems = LogicPos.CreatePositionslueckenThroughLangtext(pt.GetLangtext(pos.ContentId));

                int numberOfAngebotsLuecken = 0;
                int numberOfBietersLuecken = 0;
                int numberOfAnzahlLuecken = 0;

                // Maps bidder number to that bidder's gap entries for this position, in order; Add
                // requires each BieterNumber to occur only once in _bieterCollection.
                Dictionary<int, List<Positionsluecke>> positionsluckenDictionary = new();

                foreach (var bieter in _bieterCollection.Values)
                {
                    var bieterLuecken = bieter.LueckenDictionary
                        .GetLueckenForPosition(pos)
                        .ToList();

                    positionsluckenDictionary.Add(bieter.BieterNumber, bieterLuecken);
                }

                // One row is added per bidder gap. The bidder's entry is read at the same index i
                // as in the full gap list, so bidder lists are matched by position against
                // lueckenItems, not by a count of bidder gaps only.
                for (int i = 0; i < lueckenItems.Count; i++)
                {
                    if (lueckenItems[i].IsBieterluecke == false)
                        continue;

                    DataRow drNew = dataGridViewBieterluecken.DataTable.NewRow();
                    drNew["Position"] = pos.PrintPosNumber(_project.GetUnitedOg(pos.Hauptgruppe), "Z", false);
                    drNew["Art"] = lp.GetWgr();
                    drNew["PosIndex"] = pos.PosIndex;
                    drNew["Stichwort"] = pos.Stichwort;

                    // Each gap kind has its own counter, so the Nummer column reads kind plus
                    // running number within that kind: for the sequence Ab, Bl, Ab it becomes Ab1,
                    // Bl1, Ab2. Any other kind leaves Nummer unset.
                    if (lueckenItems[i].Typ == LueckenType.Ab)
                    {
                        numberOfAngebotsLuecken++;
                        drNew["Nummer"] = lueckenItems[i].Typ.ToString() + numberOfAngebotsLuecken.ToString();
                    }
                    else if (lueckenItems[i].Typ == LueckenType.Bl)
                    {
                        numberOfBietersLuecken++;
                        drNew["Nummer"] = lueckenItems[i].Typ.ToString() + numberOfBietersLuecken.ToString();
                    }
                    else if (lueckenItems[i].Typ == LueckenType.Bo)
                    {
                        numberOfAnzahlLuecken++;
                        drNew["Nummer"] = lueckenItems[i].Typ.ToString() + numberOfAnzahlLuecken.ToString();
                    }

                    foreach (var bieter in _bieterCollection.Values)
                    {
                        // A bidder with fewer than i+1 entries leaves its cell empty; the column
                        // name is the bidder number as a string.
                        if (positionsluckenDictionary[bieter.BieterNumber].Count > i)
                        {
                            drNew[$"{bieter.BieterNumber}"] = positionsluckenDictionary[bieter.BieterNumber][i].Text;
                        }
                    }
                    
                    dataGridViewBieterluecken.DataTable.Rows.Add(drNew);
                }

                if (string.IsNullOrEmpty(lp.GetWgr()) == false)
                {
                    atLeastOneItem = true;
                }
            }

            dataGridViewBieterluecken.DataTable.EndLoadData();

            // Formatting and column visibility are applied only after EndLoadData, once all rows
            // are in the table.
            dataGridViewBieterluecken.PerformFormat();
            dataGridViewBieterluecken.SetColumnVisibility("Art", atLeastOneItem);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Settings are saved and pending changes committed before the print dialog opens.
            // After it closes, the settings are loaded again and any load errors collected in
            // errorDialog are shown as one report.
            SaveSpiegelSettings();
            CommitChanges();
            using (FormPrintSpiegel frmPrintPosSpiegelAuswertung = new FormPrintSpiegel(Dc, Dc.Config.DpPosSpiegel))
            {
                frmPrintPosSpiegelAuswertung.ShowDialog(this);
            }

            var errorDialog = new AvaError(Properties.Resources.FormSpiegelAuswertung_Title);
            LoadSpiegelSettings(errorDialog);
            errorDialog.ShowReportWhenError(Dc, Properties.Resources.FormSpiegelAuswertung_LoadError, true);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonExcelExport_Click(object sender, EventArgs e)
        {
            // Each tab maps to exactly one grid, so at most one export runs; a tab not listed here
            // exports nothing. The file name comes from the project's ExportFilename.
            if (tabControl.SelectedTab == tabPageOverview)
                DataGridViewExporter.ExportDataGridToExcel(Dc, dataGridViewSummary, _project.Id.ExportFilename);

            if (tabControl.SelectedTab == tabPageBieterluecken)
                DataGridViewExporter.ExportDataGridToExcel(Dc, dataGridViewBieterluecken, _project.Id.ExportFilename);

            if (tabControl.SelectedTab == tabPageSpiegel)
                DataGridViewExporter.ExportDataGridToExcel(Dc, dataGridViewSpiegel, _project.Id.ExportFilename);

            if (tabControl.SelectedTab == tabPageProjected)
                DataGridViewExporter.ExportDataGridToExcel(Dc, dataGridViewProjectedTable, _project.Id.ExportFilename);

            if (tabControl.SelectedTab == tabPageSingle)
                DataGridViewExporter.ExportDataGridToExcel(Dc, dataGridViewEinzelauswertung, _project.Id.ExportFilename);
        }

        private void buttonCSV_Click(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == tabPageOverview)
                DataGridViewExporter.ExportDataGridToCsv(Dc, dataGridViewSummary, _project.Id.ExportFilename);

            if (tabControl.SelectedTab == tabPageBieterluecken)
                DataGridViewExporter.ExportDataGridToCsv(Dc, dataGridViewBieterluecken, _project.Id.ExportFilename);

            // The warning only advises; the CSV export of the price-mirror grid still runs right
            // after it.
            if (tabControl.SelectedTab == tabPageSpiegel)
            {
                FormUtils.ShowMessageBoxWarning(
                    "Für komplexe Tabellen wie die Preisspiegelübersicht wird das CSV-Format nicht empfohlen. Bitte erwägen Sie " +
                    "die Ausgabe der projizierten Tabelle und schalten Sie wenigstens die Grafiken aus!");
                DataGridViewExporter.ExportDataGridToCsv(Dc, dataGridViewSpiegel, _project.Id.ExportFilename);
            }

            if (tabControl.SelectedTab == tabPageProjected)
                DataGridViewExporter.ExportDataGridToCsv(Dc, dataGridViewProjectedTable, _project.Id.ExportFilename);

            if (tabControl.SelectedTab == tabPageSingle)
                DataGridViewExporter.ExportDataGridToCsv(Dc, dataGridViewEinzelauswertung, _project.Id.ExportFilename);
        }

        private void ComboBoxVarianteOnValueChanged(object sender, EventArgsTyped<Variantengruppe> e)
        {
            // The calculation groups are replaced by a one-element collection holding just the
            // chosen variant group before redrawing.
            _msp.CalcGroups = [e.Value];
            ReDraw(false);
        }

        /// <summary>
        /// If the value is not a BieterSpiegel, CurrentBieter keeps its old value, but the redraw
        /// still happens.
        /// </summary>
        private void comboBoxSpiegelBieter_SelectedBieterChanged(object sender, EventArgsTyped<BieterClass> e)
        {
            //neu setzen
            if (e.Value is BieterSpiegel selectedBieter)
            {
                _project.Spiegel.CurrentBieter = selectedBieter;
            }

            ReDraw(false);
        }

        private void textBoxDeviationFilter_UserInputChanged(object sender, EventArgs e)
        {
            // Deviation-filter input goes through the same save-and-redraw path as the other
            // settings controls.
            Control_SaveAndRedraw(sender, e);
        }

        /// <summary>
        /// Lazy sequence, re-evaluated on every enumeration: the bidders from _bieterCollection
        /// come first, then those entries of the project's Spiegel dictionary that are both virtual
        /// and active. Non-virtual entries there are not yielded again.
        /// </summary>
        private IEnumerable<BieterSpiegel> GetDisplayBieter()
        {
            //zuerst die ausgeschriebenen Bieter
            foreach (BieterSpiegel bieter in _bieterCollection.Values)
            {
                yield return bieter;
            }

            //dann die virtuellen, falls vorhanden
            foreach (BieterSpiegel bieter in _project.Spiegel.BieterDictionary.Values)
            {
                if (bieter.IsVirtualBieter && bieter.IsActive)
                {
                    yield return bieter;
                }
            }
        }

        private void InitGroupSelector(GroupSelector gs)
        {
            // The selector offers all groups and gets the project's united-group setting.
            gs.InitControl(_project, GroupSelector.Mode.AllGroups,
                Dc.Project.GetUnitedOg());
        }

        private bool ShouldPrintPosition(CalculatedSpiegelPosition csp)
        {
            // A type with an entry in PosTypePrintMap is printed only if PrintGroupSums and that
            // type's own check on the settings both hold; for example, PrintGroupSums false gives
            // false whatever the check says. Any other type prints only if it is a Grundposition,
            // UngeteiltePosition or Folgeposition and PrintPositionen is set.
            var typ = csp.ParentLp.Typ;

            //nicht im richtigen Typ
            if (PosTypePrintMap.TryGetValue(typ, out var checkFunc))
            {
                return _ssa.Sap.PrintGroupSums && checkFunc(_ssa.Sap);
            }

            return (typ == PosTyp.Grundposition || typ == PosTyp.UngeteiltePosition || typ == PosTyp.Folgeposition)
                   && _ssa.Sap.PrintPositionen;
        }

        /// <summary>
        /// Filtert eine Position nach bestimmten Kriterien
        /// </summary>
        /// <param name="pos">Die zu prüfende Position</param>
        /// <param name="selectedBieter">Ausgewählter Bieter für Abweichungsfilter</param>
        /// <returns>Berechnete Spiegelposition als Objekt oder null wenn die Kriterien nicht erfüllt werden</returns>
        private CalculatedSpiegelPosition? ApplyFilter(Position pos,
            BieterSpiegel? selectedBieter = null)
        {
            // The checks run from cheapest to costliest: type, range, calculation group, essential
            // flag and unit first, then the dictionary lookup and the price-based filters.
            if (pos is not LeistungsPosition lp)
                return null;

            //nicht im gewünschten Bereich
            if (!lp.PosIndexWithoutLb.StartsWith(_ssa.Sap.PosRestrictionGroupIndex))
            {
                return null;
            }

            //nicht im gewählten Kalkulationsgruppe vorhanden
            if (!_ssa.Sap.PrintUnusedPositions && !pos.IsPosInCalcGroup(_msp))
            {
                return null;
            }

            //nur wesentliche Positionen
            if (_ssa.Sap.PrintOnlyWesentliche && !pos.IsWesentlichePosition)
            {
                return null;
            }

            //Filter für die Einheiten
            if (checkBoxEinheitFilter.Checked && !_ssa.Sap.FilterEinheitFits(pos.Einheit))
            {
                return null;
            }

            //CalculatedSpiegelPosition aus dem Result-Dictionary holen
            //wenn von Pealimport, dann fehlen hier einmal alle zu preis=0 kalkulierten Positionen, die auf dem ersten RA auf nicht
            //verfügbar stehen -> einfach angelegen
            if (!_cs.GetCalculatedSpiegelVariante(_msp.CalcGroup, _ssa.Sap.CalculatePosWise).SpiegelPositionDictionary.TryGetValue(
                    lp.PosIndex, out var csp))
            {
                // With no calculated entry, positions typed before Grundposition, or without a set
                // unit, are dropped rather than built as a placeholder.
                if (lp.Typ < PosTyp.Grundposition)
                    return null;

                if (!EinheitClass.IsSet(pos.Einheit))
                    return null;

                // The placeholder is marked notUsed and takes its quantity sum from pos.GetSum for
                // the current calculation groups, so the filters below treat it like any other
                // entry.
                csp = new CalculatedSpiegelPosition(
                    _cs.CalculatedLvs,
                    _bieterCollection.Values.ToList(), lp,
                    pos.GetSum(_msp),
                    notUsed: true,
                    _ssa.Sap.CalculatePosWise);
            }

            // The price-range and deviation filters apply only while their checkboxes are ticked;
            // both run on csp, placeholders included.
            if (checkBoxPreisbereich.Checked && !_ssa.Sap.FilterPreisbereichFits(csp))
            {
                return null;
            }

            if (checkBoxDeviationFilter.Checked && !_cs.FilterDeviationFits(
                    _cs.GetCalculatedSpiegelVariante(_msp.CalcGroup, _ssa.Sap.CalculatePosWise), pos, selectedBieter, _ssa.Sap))
            {
                return null;
            }

            // The ABC check uses the selected bidder if one is passed, otherwise the best bidder
            // of the current variant.
            var bieterNumber = selectedBieter?.BieterNumber ??
                               _cs.GetCalculatedSpiegelVariante(_msp.CalcGroup, _ssa.Sap.CalculatePosWise).BestBieter;

            // GetAbcGroup returns "" when that bidder has no calculated LV, so with the A-only
            // filter on, such positions are always dropped.
            if (_ssa.Sap.DoAbcAnalysis && _ssa.Sap.FilterAbcOnlyA && GetAbcGroup(csp, bieterNumber) != "A")
            {
                return null;
            }

            return csp;
        }

        private decimal? GetValuePercentage(CalculatedSpiegelPosition csp, BieterSpiegel bs)
        {
            // Percentage of the bidder's discounted total price against the reference chosen by
            // PositionspreisPercentReference; the best bidder and the reference bidder number are
            // passed so that setting can pick either. The result stays null wherever
            // GetPricePercentageOrNull gives none.
            var bieterPreis = _cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, _ssa.Sap.CalculatePosWise);

            return csp.GetPricePercentageOrNull(
                _ssa.Sap.PositionspreisPercentReference,
                bieterPreis.Gesamtpreis,
                _cs.GetCalculatedSpiegelVariante(_msp.CalcGroup, _ssa.Sap.CalculatePosWise).BestBieter,
                _ssa.Sap.PositionspreisPercentReferenceBieterNumber,
                bs.BieterNumber);
        }

        private decimal GetValueAbsolutPositionspreis(CalculatedSpiegelPosition csp, BieterSpiegel bs)
        {
            // Positions with no parent, or outside the current calculation groups, count as 0.
            if (csp.ParentLp == null || !csp.ParentLp.IsPosInCalcGroup(_msp))
                return 0;

            // Quantity applies only when the unit is set: with unit set and Menge 12 the price is
            // taken with multiplier 12; without a unit, with multiplier 1.
            var multiplier = EinheitClass.IsSet(csp.ParentLp.Einheit) ? csp.Menge : 1;

            return _cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, _ssa.Sap.CalculatePosWise)
                .GetGesamtpreis(multiplier);
        }

        private decimal GetValueAbsolutEinheitspreis(CalculatedSpiegelPosition csp, BieterSpiegel bs)
        {
            // Multiplier 1 yields the discounted price for a single unit, whatever the quantity.
            return _cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, _ssa.Sap.CalculatePosWise)
                .GetGesamtpreis(1);
        }

        private decimal GetValueAbsolutPreisanteil(CalculatedSpiegelPosition csp, BieterSpiegel bs, int preisanteil)
        {
            // Absolute value of one price component, selected by preisanteil, from the discounted
            // price.
            return _cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, _ssa.Sap.CalculatePosWise)
                .GetPreisanteil(preisanteil, 2);
        }

        private decimal GetValueRelativePreisanteil(CalculatedSpiegelPosition csp, BieterSpiegel bs, int preisanteil)
        {
            // Same component as GetValueAbsolutPreisanteil, but as its percentage share.
            return _cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, _ssa.Sap.CalculatePosWise)
                .GetPreisanteilPercentage(preisanteil);
        }

        private Image GetValueGraphic(CalculatedSpiegelPosition csp, BieterSpiegel bs, int bestBieter)
        {
            // Small chart image built from the bidder's discounted total price, the position, the
            // settings and the given best bidder.
            return LogicSpiegel.SetSmallChart(_cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, _ssa.Sap.CalculatePosWise).Gesamtpreis,
                csp, _ssa.Sap, bestBieter);
        }

        private decimal? GetDeviationPercentage(CalculatedSpiegelPosition csp, BieterSpiegel bs)
        {
            // Subtracting 100 turns a percentage of the reference into a deviation: 112.5 becomes
            // 12.5, 100 becomes 0, and null stays null.
            const int baseOne = 100;
            var bieterPreis = _cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, _ssa.Sap.CalculatePosWise);
            var bestBieter = _cs.GetCalculatedSpiegelVariante(_msp.CalcGroup, _ssa.Sap.CalculatePosWise).BestBieter;

            var referencePercentage = csp.GetPricePercentageOrNull(
                _ssa.Sap.DeviationPercentReference,
                bieterPreis.Gesamtpreis,
                bestBieter,
                _ssa.Sap.DeviationPercentReferenceBieterNumber,
                bs.BieterNumber);

            return referencePercentage.HasValue ? referencePercentage.Value - baseOne : null;
        }

        private decimal? GetDeviationAbsolut(CalculatedSpiegelPosition csp, BieterSpiegel bs)
        {
            var bieterPreis = _cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, _ssa.Sap.CalculatePosWise);
            var bestBieter = _cs.GetCalculatedSpiegelVariante(_msp.CalcGroup, _ssa.Sap.CalculatePosWise).BestBieter;

            // Uses the same reference setting and reference bidder as GetDeviationPercentage. The
            // quantity rule matches GetValueAbsolutPositionspreis: Menge when the unit is set,
            // else 1.
            return csp.GetPriceDifferenceOrNull(
                _ssa.Sap.DeviationPercentReference,
                bieterPreis,
                bestBieter,
                EinheitClass.IsSet(csp.ParentLp.Einheit) ? csp.Menge : 1,
                _ssa.Sap.DeviationPercentReferenceBieterNumber,
                bs.BieterNumber);
        }

        private string GetAbcGroup(CalculatedSpiegelPosition csp, int bieterNumber)
        {
            // Returns an empty group when the bidder has no calculated LV; otherwise the group
            // comes from that LV's summary for the current variant and calculation mode.
            if (!_cs.CalculatedLvs.TryGetValue(bieterNumber, out var calcLv))
                return "";

            var calcZusammenstellung =
                calcLv.GetCalculatedZusammenstellung(_msp.CalcGroup, _ssa.Sap.CalculatePosWise);
            return calcZusammenstellung.GetPosAbcGroup(csp.ParentLp.PosIndex);
        }

        private decimal GetAbcWeight(CalculatedSpiegelPosition csp, int bieterNumber)
        {
            // Returns 0 when the bidder has no calculated LV; otherwise the ABC percent value from
            // that LV's summary.
            if (!_cs.CalculatedLvs.TryGetValue(bieterNumber, out var calcLv))
                return 0;

            var calcZusammenstellung =
                calcLv.GetCalculatedZusammenstellung(_msp.CalcGroup, _ssa.Sap.CalculatePosWise);
            return calcZusammenstellung.GetPosAbcPercentValue(csp.ParentLp.PosIndex);
        }

        private decimal GetSumRelative(CalculatedSpiegelPosition csp, int bieterNumber)
        {
            // The two fallbacks differ: -1 when the bidder has no calculated LV, 0 when the
            // summary has no analysis entry for this position.
            if (!_cs.CalculatedLvs.TryGetValue(bieterNumber, out var calcLv))
                return -1;

            var calcZusammenstellung =
                calcLv.GetCalculatedZusammenstellung(_msp.CalcGroup, _ssa.Sap.CalculatePosWise);

            return calcZusammenstellung.PosAnalysis.TryGetValue(csp.ParentLp.PosIndex, out var posAnalysis)
                ? posAnalysis.TotalValue
                : 0;
        }

        private decimal GetPosDiscount(LeistungsPosition lp, BieterSpiegel bs)
        {
            // Virtual bidders always get 0; for others the value is the price difference between
            // position-wise and normal calculation in the current calculation group.
            return bs.IsVirtualBieter
                ? 0
                : _cs.GetPreisDifferencePosCalcNormalCalc(_msp.CalcGroup, lp, bs);
        }

        private void tabControlPositionen_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The summarize checkbox is hidden on every tab except the overview, where it shows
            // only while discounts are not calculated into positions.
            checkBoxSummarizeAllNachlass.Visible = false;

            if (tabControl.SelectedTab == tabPageOverview)
            {
                checkBoxSummarizeAllNachlass.Visible = !checkBoxCalcDiscountsInPosition.Checked;
            }

            if (tabControl.SelectedTab == tabPageSpiegel)
            {
                // Each position tab is initialised once, guarded by its own flag.
                if (!_tabSpiegelInit)
                {
                    InitTabSpiegel();
                    _tabSpiegelInit = true;
                }

                // The settings tab control and the group selector are shared by the three position
                // tabs; adding them here moves them into this tab's layout.
                tableLayoutPanelPreisspiegel.Controls.Add(tabControlSettings, 0, 0);
                tableLayoutPanelPreisspiegel.Controls.Add(groupSelectorPreisspiegel, 0, 1);
                // A grid is filled on first visit when it is still empty, or when changes were
                // made while it was hidden. Later changes go through ReDraw.
                if (dataGridViewSpiegel.RowCount == 0 || _posTabsNeedingRedraw.Contains(tabPageSpiegel))
                {
                    ReDraw(false);
                }
            }

            if (tabControl.SelectedTab == tabPageProjected)
            {
                if (!_tabProjectInit)
                {
                    InitTabProjected();
                    _tabProjectInit = true;
                }

                tableLayoutPanelProjectedTable.Controls.Add(tabControlSettings, 0, 0);
                tableLayoutPanelProjectedTable.Controls.Add(groupSelectorPreisspiegel, 0, 1);
                if (dataGridViewProjectedTable.RowCount == 0 || _posTabsNeedingRedraw.Contains(tabPageProjected))
                {
                    ReDraw(false);
                }
            }

            if (tabControl.SelectedTab == tabPageSingle)
            {
                if (!_tabSingleInit)
                {
                    InitTabSingle();
                    _tabSingleInit = true;
                }

                tableLayoutPanelSingle.Controls.Add(tabControlSettings, 0, 0);
                // Only this layout makes the settings span two columns.
                tableLayoutPanelSingle.SetColumnSpan(tabControlSettings, 2);
                tableLayoutPanelSingle.Controls.Add(groupSelectorPreisspiegel, 0, 1);
                if (dataGridViewEinzelauswertung.RowCount == 0 || _posTabsNeedingRedraw.Contains(tabPageSingle))
                {
                    ReDraw(false);
                }
            }

            if (tabControl.SelectedTab == tabPageBieterluecken)
            {
                // The bidder-gap tab is only initialised on selection; it is refilled by
                // PerformRedraw, not here.
                if (!_tabBieterlueckenInit)
                {
                    InitTabBieterLuecken();
                    _tabBieterlueckenInit = true;
                }
            }
        }

        /// <summary>
        /// Position tabs whose grids are stale because a redraw or reinit happened while another
        /// tab was selected.
        /// </summary>
        private readonly HashSet<TabPage> _posTabsNeedingRedraw = new();

        private void PerformRedraw()
        {
            // Simple Liste
            if (tabControl.SelectedTab == tabPageOverview)
            {
                // Overview: chart and summary are refilled. The discount checkboxes are enabled
                // only if the project's Spiegel reports that discounts, or group discounts, exist.
                UpdateMainChart(null, EventArgs.Empty);
                SetDataContentSummary();
                checkBoxCalcDiscountsInPosition.Enabled = Dc.Project.Spiegel.IsAnyDiscountExisting;
                checkBoxSummarizeAllNachlass.Enabled = Dc.Project.Spiegel.IsAnyGroupDiscountExisting;
            }

            // Bieterlücken
            if (tabControl.SelectedTab == tabPageBieterluecken)
            {
                // While the form is loading, the grid state is not read back into _ssa, so the
                // saved row and scroll indices from the settings are restored unchanged.
                if (!_formIsLoading)
                {
                    dataGridViewBieterluecken.StoreUserState(AvaDataGridUserState.RMode.RowOnly)
                        .ToSave(out _ssa.BieterlueckenLastSelectedRowIndex, out _ssa.BieterlueckenScrollingRowIndex);
                }
                SetDataContentBieterLuecken();
                dataGridViewBieterluecken.RestoreUserState(new AvaDataGridUserState(
                    _ssa.BieterlueckenLastSelectedRowIndex,
                    _ssa.BieterlueckenScrollingRowIndex));
            }

            // Preisspiegel
            if (tabControl.SelectedTab == tabPageSpiegel)
            {
                if (!_formIsLoading)
                {
                    dataGridViewSpiegel.StoreUserState(AvaDataGridUserState.RMode.RowColumn)
                        .ToSave(out _ssa.PreisSpiegelLastSelectedRowIndex, out _ssa.PreisSpiegelLastSelectedColIndex, out _ssa.PreisSpiegelScrollingRowIndex);
                }
                // Every position tab calls PotentiallyReInitPositionTables before filling its
                // content, then restores the row, column and scroll state saved just before.
                PotentiallyReInitPositionTables();
                SetDataContentPreisspiegel();
                dataGridViewSpiegel.RestoreUserState(new AvaDataGridUserState(
                    _ssa.PreisSpiegelLastSelectedRowIndex,
                    _ssa.PreisSpiegelLastSelectedColIndex,
                    _ssa.PreisSpiegelScrollingRowIndex));
            }

            // Projizierte Tabelle
            if (tabControl.SelectedTab == tabPageProjected)
            {
                if (!_formIsLoading)
                {
                    dataGridViewProjectedTable.StoreUserState(AvaDataGridUserState.RMode.RowOnly)
                        .ToSave(out _ssa.ProjectedTableLastSelectedRowIndex, out _ssa.ProjectedTableScrollingRowIndex);
                }
                PotentiallyReInitPositionTables();
                SetDataContentProjectedTable();
                dataGridViewProjectedTable.RestoreUserState(new AvaDataGridUserState(
                    _ssa.ProjectedTableLastSelectedRowIndex,
                    _ssa.ProjectedTableScrollingRowIndex));
            }

            // Einzelauswertung
            if (tabControl.SelectedTab == tabPageSingle)
            {
                if (!_formIsLoading)
                {
                    dataGridViewEinzelauswertung.StoreUserState(AvaDataGridUserState.RMode.RowOnly)
                        .ToSave(out _ssa.SingleLastSelectedRowIndex, out _ssa.SingleScrollingRowIndex);
                }
                PotentiallyReInitPositionTables();
                SetDataContentSingle();
                dataGridViewEinzelauswertung.RestoreUserState(new AvaDataGridUserState(
                    _ssa.SingleLastSelectedRowIndex,
                    _ssa.SingleScrollingRowIndex));
            }

            // Only the selected tab is redrawn. Hidden position tabs are marked so they are redrawn
            // when selected, and the reinit flag stays set until a position tab has been redrawn.
            if (_redrawPending || _reInitPosTablePending)
            {
                _posTabsNeedingRedraw.UnionWith(new[] { tabPageSpiegel, tabPageProjected, tabPageSingle });
            }
            // The selected tab has just been refilled, so it is no longer stale; removing a tab
            // that is not in the set does nothing.
            _posTabsNeedingRedraw.Remove(tabControl.SelectedTab);
            bool posTabRedrawn = tabControl.SelectedTab == tabPageSpiegel
                                 || tabControl.SelectedTab == tabPageProjected
                                 || tabControl.SelectedTab == tabPageSingle;
            // _redrawPending is cleared after any redraw, but _reInitPosTablePending only after a
            // position tab was redrawn. For example, a reinit requested on the overview marks all
            // three position tabs and leaves the flag set.
            _redrawPending = false;
            if (posTabRedrawn)
            {
                _reInitPosTablePending = false;
            }
        }
    }
}
