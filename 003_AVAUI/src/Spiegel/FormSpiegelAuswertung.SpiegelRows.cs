/*
 * Fills the comparison grid with one block of rows for each filtered line item, and the settings
 * in _ssa.Sap decide which rows each block gets. SetDataContentSpiegel walks the position
 * collection and sends group items to SetGroupPreisSectionSpiegel and position items to
 * SetPosPreisSectionSpiegel. Each section calls the row builders in a fixed order, and that order
 * is the row order on screen. Every builder starts from CreateBasicDataRowSpiegel, which shares
 * the _basicRowIndex counter with the sections: the first row of a block shows the keyword, and
 * later rows show quantity or theoretical minimum. Bidder cells hold UTF-16 bytes of formatted
 * text, or image bytes for graphical rows.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using PosTyp = LanbeVio.DataTypes.Pos.Enums.PosTyp;
using Size = System.Drawing.Size;

namespace AVAUI.Spiegel
{
    public partial class FormSpiegelAuswertung : AvaForm
    {
        /// <summary>
        /// The average, minimum and maximum price columns are shown or hidden together by the
        /// single PrintMittelMinMax setting.
        /// </summary>
        private void SetDataGridVisibilitySpiegel()
        {
            dataGridViewSpiegel.SetColumnVisibility("Mittelpreis", _ssa.Sap.PrintMittelMinMax);
            dataGridViewSpiegel.SetColumnVisibility("MinPreis", _ssa.Sap.PrintMittelMinMax);
            dataGridViewSpiegel.SetColumnVisibility("MaxPreis", _ssa.Sap.PrintMittelMinMax);
        }

        private void SetDataContentSpiegel()
        {
            // Groups are stripped first by RemoveNoMengenGroupsFromPosCollection, with
            // PrintUnusedPositions passed along as its switch.
            var pc = _cs.Positions.RemoveNoMengenGroupsFromPosCollection(_msp, _ssa.Sap.PrintUnusedPositions);
            // Mono paints the grid at once when its no-data label hides, before
            // FinalizeDataGridSpiegel has put the bidders' text bytes into text cells (drawn as
            // images they fail), so the label has no text until the rows are final.
            dataGridViewSpiegel.SetNoDataLabel("");
            // BeginLoadData and EndLoadData bracket every row addition, so the DataTable suspends
            // notifications and index maintenance until all sections are built.
            dataGridViewSpiegel.DataTable.BeginLoadData();

            var wgrFound = false;
            foreach (var lp in pc)
            {
                // Only LeistungsPosition entries produce rows, and a null filter result or a false
                // ShouldPrintPosition drops the item completely.
                if (lp is not LeistungsPosition positionsleistung) continue;
                var cspSelected = ApplyFilter(positionsleistung, null);
                if (cspSelected == null || !ShouldPrintPosition(cspSelected)) continue;
                // The four group levels get the group block and the three position kinds get the
                // position block; any other parent type adds no rows but still counts toward
                // wgrFound.
                if ((cspSelected.ParentLp.Typ == PosTyp.Hg) || (cspSelected.ParentLp.Typ == PosTyp.Og) ||
                    (cspSelected.ParentLp.Typ == PosTyp.Lg) || (cspSelected.ParentLp.Typ == PosTyp.Ulg))
                    SetGroupPreisSectionSpiegel(cspSelected);
                else if ((cspSelected.ParentLp.Typ == PosTyp.Grundposition) ||
                         (cspSelected.ParentLp.Typ == PosTyp.UngeteiltePosition) ||
                         (cspSelected.ParentLp.Typ == PosTyp.Folgeposition))
                    SetPosPreisSectionSpiegel(cspSelected);
                // Once one kept item has a non-empty Wgr, the flag stays true, so the Art column
                // is shown if at least one item has a Wgr.
                wgrFound = wgrFound || !string.IsNullOrEmpty(cspSelected.ParentLp.GetWgr());
            }

            dataGridViewSpiegel.DataTable.EndLoadData();
            // Clearing CurrentCell leaves no cell selected after the reload.
            dataGridViewSpiegel.CurrentCell = null;
            dataGridViewSpiegel.SetColumnVisibility("Art", wgrFound);
            dataGridViewSpiegel.PerformFormat();
            // Finalizing runs after PerformFormat and before the no-data label gets its text back,
            // which is the order the comment above relies on.
            FinalizeDataGridSpiegel();
            dataGridViewSpiegel.SetNoDataLabel(Properties.Resources.FormSpiegelAuswertung_dataGridSpeigelNoData);
        }

        private void SetPosPreisSectionSpiegel(CalculatedSpiegelPosition csp)
        {
            // The counter is reset for each block, and each CreateBasicDataRowSpiegel call raises
            // it, so only the first row built here shows the keyword.
            _basicRowIndex = 0;
            SetValueRowSpiegel(csp, SumType.Positionspreis);
            // Price-share rows appear if either switch is set, and SetPreisanteilRowSpiegel picks
            // absolute when both are set; indices run 1-based from 1 to Preisanteile.
            if (_ssa.Sap.PrintPreisanteileRelative || _ssa.Sap.PrintPreisanteileAbsolut)
                for (var i = 0; i < (int)Dc.Config.Preisanteile; i++)
                    SetPreisanteilRowSpiegel(csp, i + 1);
            if (_ssa.Sap.PrintEinheitspreis)
                SetValueRowSpiegel(csp, SumType.Einheitspreis);
            if (_ssa.Sap.PrintPositionspreisGraphical)
                SetStatisticalRowSpiegel(csp, StatisticalValueType.PositionPriceGraphical, 0);
            if (_ssa.Sap.PrintPositionspreisRelative)
                SetStatisticalRowSpiegel(csp, StatisticalValueType.PositionPricePercentOnReferenceNumber, 0);
            if (_ssa.Sap.PrintPositionDeviationAbsolut)
                SetValueRowSpiegel(csp, SumType.DeviationOnReference);
            if (_ssa.Sap.PrintPositionDeviationRelative)
                SetStatisticalRowSpiegel(csp, StatisticalValueType.DeviationOnReference, 0);
            if (_ssa.Sap.PrintPositionNachlass)
                SetStatisticalRowSpiegel(csp, StatisticalValueType.PositionDiscount, 0);
            // The ABC row depends on the checkbox, not on a stored setting.
            if (checkBoxAbcGroup.Checked) SetAbcRowSpiegel(csp);
            // A value of 1 means only the value row was built, so an extra row without bidder
            // values is added; its Stichwort shows quantity and unit. With two or more rows, the
            // second row already carries that text.
            if (_ssa.Sap.PrintMenge && _basicRowIndex == 1)
                dataGridViewSpiegel.DataTable.Rows.Add(CreateBasicDataRowSpiegel(csp));
        }

        private void SetGroupPreisSectionSpiegel(CalculatedSpiegelPosition csp)
        {
            _basicRowIndex = 0;
            // Unlike the position block, relative percentage comes before the graphic here, and
            // price shares are statistical rows in two separate loops, so relative and absolute
            // rows can both appear.
            SetValueRowSpiegel(csp, SumType.PositionspreisGroup);
            if (_ssa.Sap.PrintPositionspreisRelative)
                SetStatisticalRowSpiegel(csp, StatisticalValueType.PositionPricePercentOnReferenceNumber, 0);
            if (_ssa.Sap.PrintPositionspreisGraphical)
                SetStatisticalRowSpiegel(csp, StatisticalValueType.PositionPriceGraphical, 0);
            if (_ssa.Sap.PrintPreisanteileRelative)
                for (var i = 0; i < (int)Dc.Config.Preisanteile; i++)
                    SetStatisticalRowSpiegel(csp, StatisticalValueType.PercentOfPa, i + 1);
            if (_ssa.Sap.PrintPreisanteileAbsolut)
                for (var i = 0; i < (int)Dc.Config.Preisanteile; i++)
                    SetStatisticalRowSpiegel(csp, StatisticalValueType.AbsolutPa, i + 1);
            if (_ssa.Sap.PrintPositionDeviationAbsolut) SetValueRowSpiegel(csp, SumType.DeviationOnReference);
            if (_ssa.Sap.PrintPositionDeviationRelative)
                SetStatisticalRowSpiegel(csp, StatisticalValueType.DeviationOnReference, 0);
            if (_ssa.Sap.PrintRelativeSummen)
                SetStatisticalRowSpiegel(csp, StatisticalValueType.SummenRelative, 0);
            if (_ssa.Sap.PrintPositionNachlass)
                SetStatisticalRowSpiegel(csp, StatisticalValueType.PositionDiscount, 0);
            // This uses the same one-row check as the position block, but is gated by
            // PrintTheoreticalMinPreis. The extra row's Stichwort then comes from whichever branch
            // of CreateBasicDataRowSpiegel matches the group type.
            if (_basicRowIndex == 1 && _ssa.Sap.PrintTheoreticalMinPreis)
                dataGridViewSpiegel.DataTable.Rows.Add(CreateBasicDataRowSpiegel(csp));
        }

        /// <summary>
        /// Builds one row with a label in Daten and absolute amounts per displayed bidder, then
        /// appends it after any rows the switch added.
        /// </summary>
        private void SetValueRowSpiegel(CalculatedSpiegelPosition csp, SumType type)
        {
            var dtr = CreateBasicDataRowSpiegel(csp);
            switch (type)
            {
                case SumType.Einheitspreis:
                    dtr["Daten"] = _ssa.Sap.EinheitspreisKennzeichen;
                    break;
                case SumType.Positionspreis:
                case SumType.PositionspreisGroup:
                    dtr["Daten"] = _ssa.Sap.PositionspreisKennzeichen;
                    // The average is the mean Gesamtpreis scaled by quantity, and a quantity of 0
                    // counts as 1: mean 12.5 with Menge 4 gives 50, and with Menge 0 gives 12.5.
                    dtr["Mittelpreis"] = csp.AveragePreis.Gesamtpreis *
                                         (csp.Menge != 0 ? csp.Menge : 1);
                    // Min and max are percentages measured against the best bidder of the current
                    // calc variant, and a null result is stored as DBNull so the cell stays empty.
                    dtr["MinPreis"] = (object)csp.GetMinPreisPercentageOrNull(
                        _cs.GetCalculatedSpiegelVariante(
                            _msp.CalcGroup,
                            _ssa.Sap.CalculatePosWise).BestBieter)
                        ?? DBNull.Value;
                    dtr["MaxPreis"] = (object)csp.GetMaxPreisPercentageOrNull(
                        _cs.GetCalculatedSpiegelVariante(
                            _msp.CalcGroup,
                            _ssa.Sap.CalculatePosWise).BestBieter)
                        ?? DBNull.Value;
                    break;
                case SumType.DeviationOnReference:
                    dtr["Daten"] = "Abw";
                    break;
                // These PercentOfPa rows go into the table before this row is added at the end, so
                // they sit above it, and each one raises _basicRowIndex.
                case SumType.Preisanteile:
                {
                    for (var i = 0; i < (int)Dc.Config.Preisanteile; i++)
                        SetStatisticalRowSpiegel(csp, StatisticalValueType.PercentOfPa, i + 1);
                    break;
                }
            }

            foreach (var b in GetDisplayBieter())
            {
                // The column is keyed by the bidder number as a string, and the value is stored as
                // UTF-16 bytes. Types without an arm keep the cell as NewRow created it.
                dtr[b.BieterNumber.ToString()] = type switch
                {
                    SumType.Einheitspreis => Encoding.Unicode.GetBytes(
                        GetValueAbsolutEinheitspreis(csp, b).DecimalToString(Dc.ConfigPrg.UiP.NfpPreise)),
                    SumType.PositionspreisGroup => Encoding.Unicode.GetBytes(
                        GetValueAbsolutPositionspreis(csp, b).DecimalToString(Dc.ConfigPrg.UiP.NfpPreise)),
                    SumType.Positionspreis => Encoding.Unicode.GetBytes(
                        GetValueAbsolutPositionspreis(csp, b).DecimalToString(Dc.ConfigPrg.UiP.NfpPreise)),
                    SumType.DeviationOnReference => b.IsVirtualBieter
                        ? Encoding.Unicode.GetBytes("")
                        : Encoding.Unicode.GetBytes(
                            GetDeviationAbsolut(csp, b).DecimalToString(Dc.ConfigPrg.UiP.NfpPreise)),
                    _ => dtr[b.BieterNumber.ToString()]
                };
            }

            dataGridViewSpiegel.DataTable.Rows.Add(dtr);
        }

        private void SetPreisanteilRowSpiegel(CalculatedSpiegelPosition csp, int preisanteil)
        {
            // A hidden price share adds no row and does not advance _basicRowIndex.
            if (!Dc.Config.ShowPreisanteil(true, preisanteil)) return;
            var dtr = CreateBasicDataRowSpiegel(csp);
            dtr["Daten"] = _ssa.Sap.GetPreisanteilKennzeichen(preisanteil);
            // This builder fills every bidder in the variant's Zusammenstellung rather than
            // GetDisplayBieter, and the absolute switch wins when both are set.
            foreach (var zs in _cs.GetCalculatedSpiegelVariante(_msp.CalcGroup, _ssa.Sap.CalculatePosWise).Zusammenstellung.Values)
                if (_ssa.Sap.PrintPreisanteileAbsolut)
                    dtr[zs.Bieter.BieterNumber.ToString()] = Encoding.Unicode.GetBytes(csp.BieterPreise[zs.Bieter.BieterNumber]
                        .GetPreisanteilString(preisanteil, Globals.NfpPreise, 1, 2));
                else if (_ssa.Sap.PrintPreisanteileRelative)
                    dtr[zs.Bieter.BieterNumber.ToString()] =
                        Encoding.Unicode.GetBytes(csp.BieterPreise[zs.Bieter.BieterNumber]
                            .GetPreisanteilPercentageString(preisanteil, Dc.ConfigPrg.UiP));

            dataGridViewSpiegel.DataTable.Rows.Add(dtr);
        }

        private void SetStatisticalRowSpiegel(CalculatedSpiegelPosition csp, StatisticalValueType type, int preisanteil)
        {
            // A preisanteil of 0 marks a row not tied to a price share, so the ShowPreisanteil
            // check is skipped.
            if (preisanteil != 0 && !Dc.Config.ShowPreisanteil(true, preisanteil)) return;
            var dtr = CreateBasicDataRowSpiegel(csp);
            // Types without a label keep whatever Daten NewRow gave them.
            dtr["Daten"] = type switch
            {
                StatisticalValueType.PositionPriceGraphical => "G%",
                StatisticalValueType.PositionPricePercentOnReferenceNumber => "%",
                StatisticalValueType.PercentOfPa => _ssa.Sap.GetPreisanteilKennzeichen(preisanteil) + "%",
                StatisticalValueType.AbsolutPa => _ssa.Sap.GetPreisanteilKennzeichen(preisanteil),
                StatisticalValueType.DeviationOnReference => "Abw%",
                StatisticalValueType.SummenRelative => "Sum%",
                StatisticalValueType.PositionDiscount => "NL",
                _ => dtr["Daten"]
            };

            foreach (var b in GetDisplayBieter())
            {
                // With the relative deviation filter on, a bidder's cell is blank in every
                // statistical row type when its deviation is null or its magnitude is below the
                // threshold: a threshold of 5 blanks -3.2 and keeps -7.
                if (_ssa.Sap.DeviationFilterRelative &&
                    (GetDeviationPercentage(csp, b) is not { } deviation ||
                     Math.Abs(deviation) < _ssa.Sap.DeviationFilterRelativeValue))
                {
                    dtr[b.BieterNumber.ToString()] = Encoding.Unicode.GetBytes("");
                    continue;
                }

                switch (type)
                {
                    case StatisticalValueType.PositionPriceGraphical:
                        // Without a MaxPreis no graphic is drawn, and the cell keeps its default
                        // value.
                        if (csp.MaxPreis != null)
                            dtr[b.BieterNumber.ToString()] = FormUtils.ImageToByteArray(GetValueGraphic(csp, b,
                        _cs.GetCalculatedSpiegelVariante(_msp.CalcGroup, _ssa.Sap.CalculatePosWise).BestBieter));
                        break;
                    case StatisticalValueType.PositionPricePercentOnReferenceNumber:
                        // Percentages use the quantity number format NfpMengen, not the price
                        // format.
                        dtr[b.BieterNumber.ToString()] =
                            Encoding.Unicode.GetBytes(GetValuePercentage(csp, b).DecimalToString(Dc.ConfigPrg.UiP.NfpMengen));
                        break;
                    case StatisticalValueType.PercentOfPa:
                        // Price-share percentages and amounts are taken from the discounted price
                        // that _cs.GetPreis returns for this bidder.
                        dtr[b.BieterNumber.ToString()] =
                            Encoding.Unicode.GetBytes(_cs.GetPreis(csp, b, CalculatedSpiegel.SumType.Discounted,
                                _ssa.Sap.CalculatePosWise).GetPreisanteilPercentageString(preisanteil, Dc.ConfigPrg.UiP));
                        break;
                    case StatisticalValueType.AbsolutPa:
                        dtr[b.BieterNumber.ToString()] =
                            Encoding.Unicode.GetBytes(_cs.GetPreis(csp, b, CalculatedSpiegel.SumType.Discounted,
                                _ssa.Sap.CalculatePosWise).GetPreisanteilString(preisanteil, Dc.ConfigPrg.UiP, 1));
                        break;
                    case StatisticalValueType.DeviationOnReference:
                        dtr[b.BieterNumber.ToString()] = b.IsVirtualBieter
                            ? Encoding.Unicode.GetBytes("")
                            : Encoding.Unicode.GetBytes(GetDeviationPercentage(csp, b)
                                .DecimalToString(Dc.ConfigPrg.UiP.NfpMengen));
                        break;
                    case StatisticalValueType.SummenRelative:
                        // A negative sum share leaves the cell as empty text.
                        var sumRelativ = GetSumRelative(csp, b.BieterNumber);
                        dtr[b.BieterNumber.ToString()] = sumRelativ >= 0
                            ? Encoding.Unicode.GetBytes(sumRelativ.DecimalToString(Dc.ConfigPrg.UiP.NfpPreise))
                            : Encoding.Unicode.GetBytes("");
                        break;
                    case StatisticalValueType.PositionDiscount:
                        dtr[b.BieterNumber.ToString()] =
                            Encoding.Unicode.GetBytes(GetPosDiscount(csp.ParentLp, b).DecimalToString(Dc.ConfigPrg.UiP.NfpPreise));
                        break;
                    // Unhandled types skip to the next bidder and leave the cell untouched.
                    default:
                        continue;
                }
            }

            dataGridViewSpiegel.DataTable.Rows.Add(dtr);
        }

        /// <summary>
        /// The label holds the ABC group measured against the best bidder. Bidder cells get a
        /// weight with a percent sign only when PrintAbcWeight is set, and otherwise stay empty.
        /// </summary>
        private void SetAbcRowSpiegel(CalculatedSpiegelPosition csp)
        {
            var dtr = CreateBasicDataRowSpiegel(csp);
            dtr["Daten"] =
                "ABC - " + GetAbcGroup(csp,
                    _cs.GetCalculatedSpiegelVariante(_msp.CalcGroup, _ssa.Sap.CalculatePosWise).BestBieter);
            if (_ssa.Sap.PrintAbcWeight)
            {
                foreach (var b in GetDisplayBieter())
                    dtr[b.BieterNumber.ToString()] =
                        Encoding.Unicode.GetBytes(GetAbcWeight(csp, b.BieterNumber).DecimalToString(Dc.ConfigPrg.UiP.NfpMengen) + "%");
            }

            dataGridViewSpiegel.DataTable.Rows.Add(dtr);
        }

        /// <summary>
        /// Creates a row from the table's schema without adding it, and the caller adds it. The
        /// casts require ParentLp to be a TextIndexClass and a Position.
        /// </summary>
        private DataRow CreateBasicDataRowSpiegel(CalculatedSpiegelPosition csp)
        {
            var dtr = dataGridViewSpiegel.DataTable.NewRow();
            dtr["Position"] = ((TextIndexClass)csp.ParentLp).PrintPosNumber(false, "Z", false);
            dtr["Art"] = csp.ParentLp.GetWgr();
            dtr["NotUsed"] = csp.NotUsed.ToString();
            dtr["BG"] = csp.ParentLp.Typ.ShortDisplay;
            // The first row of a block always shows the keyword. Later rows show quantity and
            // unit, or the theoretical minimum sum, depending on settings and on how Typ compares
            // with Ulg.
            if (_basicRowIndex > 0)
            {
                // Quantity is shown for types ordered after Ulg, and the theoretical minimum for
                // Ulg and types ordered before it.
                if (_ssa.Sap.PrintMenge && csp.ParentLp.Typ > PosTyp.Ulg)
                    dtr["Stichwort"] = csp.Menge.DecimalToString(Dc.ConfigPrg.UiP.NfpMengen) + "  " +
                                       EinheitClass.ToString(((Position)csp.ParentLp).Einheit, Dc.ConfigPrg.EhAntiSuperscript);
                else if (_ssa.Sap.PrintTheoreticalMinPreis && csp.ParentLp.Typ <= PosTyp.Ulg)
                    dtr["Stichwort"] = "Summe Minimum : " +
                                       csp.TheoreticalMinPreis.DecimalToString(Dc.ConfigPrg.UiP
                                           .NfpPreise);
                else
                    dtr["Stichwort"] = ((Position)csp.ParentLp).Stichwort;
            }
            else
            {
                dtr["Stichwort"] = ((Position)csp.ParentLp).Stichwort;
            }

            // The counter is raised after the row is built, so it counts the rows created since
            // the section last reset it.
            _basicRowIndex++;
            return dtr;
        }
    }
}
