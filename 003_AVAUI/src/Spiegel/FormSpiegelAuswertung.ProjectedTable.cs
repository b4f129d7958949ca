/*
 * Builds and fills a grid of positions. Each row shows min, mean and max price statistics,
 * followed by one block of price columns for each displayed bidder. InitDataGridProjectedTable
 * must run first: it creates the columns that every later method addresses by name. Each
 * per-bidder column name is a fixed prefix followed by the bidder's BieterNumber.
 * SetDataGridVisibilityProjectedTable shows or hides columns from the print parameters in
 * _ssa.Sap. SetDataContentTable then adds one row per printable position, via the group or
 * position row builder, both of which start from CreateBasicDataRowTable. Widths of four fixed
 * columns are read from and written back to fields of _ssa.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using DevExpress.XtraCharts;
using DevExpress.XtraScheduler.Internal;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace AVAUI.Spiegel;


public partial class FormSpiegelAuswertung : AvaForm
{
    private void InitDataGridProjectedTable()
    {
        // These are the leading columns, in display order. AsBool and AsDecimal tag a name with
        // its column type, and an untagged name becomes a text column.
        List<object> columns = new List<object>
        {
            // first columns
            "Position",
            "Art",
            "NotUsed",
            "Aktiv".AsBool(),
            "Stichwort",
            "BG",
            "Menge".AsDecimal(),
            "Eh"
        };

        // Each statistic gets three price-share columns numbered from 1, so this loop yields
        // MinPa1 to MinPa3. Every later loop over shares uses the same 1-based suffix.
        for (int i = 0; i < 3; i++)
        {
            columns.Add(("MinPa" + (i + 1)).AsDecimal());
        }
        columns.Add("MinEp".AsDecimal());
        columns.Add("MinPp".AsDecimal());

        for (int i = 0; i < 3; i++)
        {
            columns.Add(("MittelPa" + (i + 1)).AsDecimal());
        }
        columns.Add("MittelEp".AsDecimal());
        columns.Add("MittelPp".AsDecimal());

        for (int i = 0; i < 3; i++)
        {
            columns.Add(("MaxPa" + (i + 1)).AsDecimal());
        }
        columns.Add("MaxEp".AsDecimal());
        columns.Add("MaxPp".AsDecimal());


        // The bidder list is materialized once and reused when headers are set further down, so
        // both passes cover the same bidders. Names are built by string concatenation: for
        // BieterNumber 4 this loop creates Ep4, Pp4, AbwProzent4, AbwAbsolut4, Pa14, Pa24, Pa34,
        // AbcPart4, AbcValue4, SumRel4 and Nachlass4.
        List<BieterSpiegel> spiegelBieter = GetDisplayBieter().ToList();
        foreach (BieterSpiegel spiegelBidder in spiegelBieter)
        {
            columns.Add(("Ep" + spiegelBidder.BieterNumber).AsDecimal());
            columns.Add(("Pp" + spiegelBidder.BieterNumber).AsDecimal());
            columns.Add(("AbwProzent" + spiegelBidder.BieterNumber).AsDecimal());
            columns.Add(("AbwAbsolut" + spiegelBidder.BieterNumber).AsDecimal());
            
            for (int i = 0; i < 3; i++)
            {
                columns.Add(("Pa" + (i + 1) + spiegelBidder.BieterNumber).AsDecimal());
            }

            // AbcPart is the only per-bidder column without a numeric tag. It is the text column
            // that receives the ABC group string.
            columns.Add("AbcPart" + spiegelBidder.BieterNumber);
            columns.Add(("AbcValue" + spiegelBidder.BieterNumber).AsDecimal());
            columns.Add(("SumRel" + spiegelBidder.BieterNumber).AsDecimal());
            columns.Add(("Nachlass" + spiegelBidder.BieterNumber).AsDecimal());
        }

        // The table must exist before its columns are added. All SetColumn calls below look up the
        // names created here, so a name missing from the list above cannot be configured.
        dataGridViewProjectedTable.InitDataTable(Dc.ConfigPrg.UiP);
        dataGridViewProjectedTable.InitDataColumns(columns.ToArray());

        // GRUNDEINSTELLUNGEN DER SPALTEN

        dataGridViewProjectedTable.SetColumn("Position", Properties.Resources.FormSpiegelAuswertung_ProjectedColPosition, AvaDataType.Text, _lengthPosition, false,  true, false, true);
        dataGridViewProjectedTable.SetColumn("Art", Properties.Resources.FormSpiegelAuswertung_ProjectedColArt, AvaDataType.Text, 40, false, true, true, false);
        // NotUsed and BG stay in the table but are never shown. NotUsed is filled for each row,
        // and BG serves as the key for the formatting rules applied at the end of this method.
        dataGridViewProjectedTable.SetColumnVisibility("NotUsed", false);
        dataGridViewProjectedTable.SetCheckboxColumn("Aktiv", false, 0, true, "Menge", Properties.Resources.FormSpiegelAuswertung_ProjectedColAktiv, 40, true, false);
        dataGridViewProjectedTable.SetColumn("Stichwort", Properties.Resources.FormSpiegelAuswertung_ProjectedColStichwort, AvaDataType.Text, _lengthStichwort, false, true, false, true);
        dataGridViewProjectedTable.SetHiddenColumn("BG");
        dataGridViewProjectedTable.SetColumnNumber("Menge", Properties.Resources.FormSpiegelAuswertung_ProjectedColMenge, AvaDataType.Decimal, 9, true, DataGridViewContentAlignment.MiddleRight, false,  false);
        dataGridViewProjectedTable.SetColumn("Eh", Properties.Resources.FormSpiegelAuswertung_ProjectedColEinheit, AvaDataType.Text, _lengthEinheit, false, true, false, true);

        for (int i = 0; i < 3; i++)
        {
            // Headers combine a resource prefix with the label that the parameters supply for
            // share i + 1. For example, with prefix Min and label X the header reads "Min - X".
            dataGridViewProjectedTable.SetColumnNumber("MinPa" + (i + 1), Properties.Resources.FormSpiegelAuswertung_ProjectedColPrefixMin + " - " + ((Params)_ssa.Sap).GetPreisanteilKennzeichen(i + 1), AvaDataType.Monetary, 11, true);
        }
        dataGridViewProjectedTable.SetColumnNumber("MinEp", Properties.Resources.FormSpiegelAuswertung_ProjectedColPrefixMin + " - " + ((Params)_ssa.Sap).EinheitspreisKennzeichen, AvaDataType.Monetary, 11, true, DataGridViewContentAlignment.MiddleLeft);
        dataGridViewProjectedTable.SetColumnNumber("MinPp", Properties.Resources.FormSpiegelAuswertung_ProjectedColPrefixMin + " - " + ((Params)_ssa.Sap).PositionspreisKennzeichen, AvaDataType.Monetary, 11, true);

        for (int i = 0; i < 3; i++)
        {
            dataGridViewProjectedTable.SetColumnNumber("MittelPa" + (i + 1), Properties.Resources.FormSpiegelAuswertung_ProjectedColPrefixMittel + " - " + ((Params)_ssa.Sap).GetPreisanteilKennzeichen(i + 1), AvaDataType.Monetary, 11, true);
        }
        dataGridViewProjectedTable.SetColumnNumber("MittelEp", Properties.Resources.FormSpiegelAuswertung_ProjectedColPrefixMittel + " - " + ((Params)_ssa.Sap).EinheitspreisKennzeichen, AvaDataType.Monetary, 11, true);
        dataGridViewProjectedTable.SetColumnNumber("MittelPp", Properties.Resources.FormSpiegelAuswertung_ProjectedColPrefixMittel + " - " + ((Params)_ssa.Sap).PositionspreisKennzeichen, AvaDataType.Monetary, 11, true);

        for (int i = 0; i < 3; i++)
        {
            dataGridViewProjectedTable.SetColumnNumber("MaxPa" + (i + 1), Properties.Resources.FormSpiegelAuswertung_ProjectedColPrefixMax + " - " + ((Params)_ssa.Sap).GetPreisanteilKennzeichen(i + 1), AvaDataType.Monetary, 11, true);
        }
        dataGridViewProjectedTable.SetColumnNumber("MaxEp", Properties.Resources.FormSpiegelAuswertung_ProjectedColPrefixMax + " - " + ((Params)_ssa.Sap).EinheitspreisKennzeichen, AvaDataType.Monetary, 11, true);
        dataGridViewProjectedTable.SetColumnNumber("MaxPp", Properties.Resources.FormSpiegelAuswertung_ProjectedColPrefixMax + " - " + ((Params)_ssa.Sap).PositionspreisKennzeichen, AvaDataType.Monetary, 11, true);

        foreach (BieterSpiegel spiegelBidder in spiegelBieter)
        {
            for (int i = 0; i < 3; i++)
            {
                // Per-bidder headers start with the bidder's name, so the columns of one bidder
                // can be told apart from those of another bidder.
                dataGridViewProjectedTable.SetColumnNumber("Pa" + (i + 1) + spiegelBidder.BieterNumber, spiegelBidder.Name + " - "
                                                           + ((Params)_ssa.Sap).GetPreisanteilKennzeichen(i + 1), AvaDataType.Monetary, 11, true);
            }
            dataGridViewProjectedTable.SetColumnNumber("Ep" + spiegelBidder.BieterNumber, spiegelBidder.Name + " - " + ((Params)_ssa.Sap).EinheitspreisKennzeichen, AvaDataType.Monetary, 11, true);
            dataGridViewProjectedTable.SetColumnNumber("Pp" + spiegelBidder.BieterNumber, spiegelBidder.Name + " - " + ((Params)_ssa.Sap).PositionspreisKennzeichen, AvaDataType.Monetary, 12, true);
            dataGridViewProjectedTable.SetColumnNumber("AbwProzent" + spiegelBidder.BieterNumber, spiegelBidder.Name + " - " + Properties.Resources.FormSpiegelAuswertung_ProjectedColSuffixAbwRel, AvaDataType.Percentage, 8, true, DataGridViewContentAlignment.MiddleRight, false);
            dataGridViewProjectedTable.SetColumnNumber("AbwAbsolut" + spiegelBidder.BieterNumber, spiegelBidder.Name + " - " + Properties.Resources.FormSpiegelAuswertung_ProjectedColSuffixAbwAbs, AvaDataType.Monetary, 11, true);

            // The ABC group column has the fixed header "ABC" instead of a name-based header.
            dataGridViewProjectedTable.SetColumn( "AbcPart" + spiegelBidder.BieterNumber, "ABC", AvaDataType.Text, 46, false, true, false, false);
            dataGridViewProjectedTable.SetColumnNumber("AbcValue" + spiegelBidder.BieterNumber, spiegelBidder.Name + " - " + Properties.Resources.FormSpiegelAuswertung_ProjectedColSuffixAbcWeight, AvaDataType.Percentage, 6, true, DataGridViewContentAlignment.MiddleRight, false);
            dataGridViewProjectedTable.SetColumnNumber("SumRel" + spiegelBidder.BieterNumber, spiegelBidder.Name + " - " + Properties.Resources.FormSpiegelAuswertung_ProjectedColSuffixRelSum, AvaDataType.Percentage, 6, true, DataGridViewContentAlignment.MiddleRight, false);
            dataGridViewProjectedTable.SetColumnNumber("Nachlass" + spiegelBidder.BieterNumber, spiegelBidder.Name + " - " + Properties.Resources.FormSpiegelAuswertung_ProjectedColSuffixPosNachlass, AvaDataType.Monetary, 8, true, DataGridViewContentAlignment.MiddleRight, false);
        }

        dataGridViewProjectedTable.SetSingleSelect("Position", false);
        // Rows are formatted according to the BG value, the short type display written by
        // CreateBasicDataRowTable, using the headline formatting from the program configuration.
        dataGridViewProjectedTable.SetDgvFormatRules("BG", Dc.ConfigPrg.UiP.GridFormattingHeadline);

        // Stored user widths are applied last, so they override the widths passed to SetColumn
        // above.
        SetUserWidthsProjectedTable();

    }

    /// <summary>
    /// Only Position, Stichwort, Eh and Menge have stored widths. DgvColKey derives the key for
    /// each column, and the values come from the matching _ssa fields.
    /// </summary>
    private void SetUserWidthsProjectedTable()
    {
        SetColWidth(dataGridViewProjectedTable, "Position", DgvColKey(dataGridViewProjectedTable, "Position"), _ssa.ColWidthPtPosition);
        SetColWidth(dataGridViewProjectedTable, "Stichwort", DgvColKey(dataGridViewProjectedTable, "Stichwort"), _ssa.ColWidthPtStichwort);
        SetColWidth(dataGridViewProjectedTable, "Eh", DgvColKey(dataGridViewProjectedTable, "Eh"), _ssa.ColWidthPtEinheit);
        SetColWidth(dataGridViewProjectedTable, "Menge", DgvColKey(dataGridViewProjectedTable, "Menge"), _ssa.ColWidthPtMenge);
    }

    /// <summary>
    /// This is the counterpart of SetUserWidthsProjectedTable. The ref arguments write each current
    /// width back into the same _ssa field that SetUserWidthsProjectedTable reads, so the column
    /// names and fields in the two methods must stay paired.
    /// </summary>
    private void SaveUserWidthsProjectedTable()
    {
        SaveColWidth(dataGridViewProjectedTable, "Position", DgvColKey(dataGridViewProjectedTable, "Position"), ref _ssa.ColWidthPtPosition);
        SaveColWidth(dataGridViewProjectedTable, "Stichwort", DgvColKey(dataGridViewProjectedTable, "Stichwort"), ref _ssa.ColWidthPtStichwort);
        SaveColWidth(dataGridViewProjectedTable, "Eh", DgvColKey(dataGridViewProjectedTable, "Eh"), ref _ssa.ColWidthPtEinheit);
        SaveColWidth(dataGridViewProjectedTable, "Menge", DgvColKey(dataGridViewProjectedTable, "Menge"), ref _ssa.ColWidthPtMenge);
    }


    /// <summary>
    /// Columns must already exist, so this runs after InitDataGridProjectedTable. _ssa.Sap is cast
    /// to DruckParamsPosition or DruckParamsPositionSpiegel, depending on which flag is read.
    /// </summary>
    private void SetDataGridVisibilityProjectedTable()
    {
        // The Aktiv column appears only when unused positions are printed. Menge and Eh share the
        // PrintMenge flag, so the quantity and its unit are shown or hidden together.
        dataGridViewProjectedTable.SetColumnVisibility("Aktiv", ((DruckParamsPosition)_ssa.Sap).PrintUnusedPositions);
        dataGridViewProjectedTable.SetColumnVisibility("Menge", ((DruckParamsPosition)_ssa.Sap).PrintMenge);
        dataGridViewProjectedTable.SetColumnVisibility("Eh", ((DruckParamsPosition)_ssa.Sap).PrintMenge);

        for (int i = 0; i < 3; i++)
        {
            // The Min, Mittel and Max share columns need PrintMittelMinMax together with either
            // relative or absolute share printing. ShouldPrintShare also receives the share
            // number, so individual shares can still be hidden while that condition holds.
            dataGridViewProjectedTable.SetColumnVisibility("MinPa" + (i + 1), Dc.Config.ShowPreisanteil(((DruckParamsPositionSpiegel)_ssa.Sap).PrintMittelMinMax && (((DruckParamsPositionSpiegel)_ssa.Sap).PrintPreisanteileRelative || ((DruckParamsPositionSpiegel)_ssa.Sap).PrintPreisanteileAbsolut), i + 1));
            dataGridViewProjectedTable.SetColumnVisibility("MittelPa" + (i + 1), Dc.Config.ShowPreisanteil(((DruckParamsPositionSpiegel)_ssa.Sap).PrintMittelMinMax && (((DruckParamsPositionSpiegel)_ssa.Sap).PrintPreisanteileRelative || ((DruckParamsPositionSpiegel)_ssa.Sap).PrintPreisanteileAbsolut), i + 1));
            dataGridViewProjectedTable.SetColumnVisibility("MaxPa" + (i + 1), Dc.Config.ShowPreisanteil(((DruckParamsPositionSpiegel)_ssa.Sap).PrintMittelMinMax && (((DruckParamsPositionSpiegel)_ssa.Sap).PrintPreisanteileRelative || ((DruckParamsPositionSpiegel)_ssa.Sap).PrintPreisanteileAbsolut), i + 1));

            // The bidder list is fetched again for each share number. Unlike the statistics
            // columns, the bidders' share columns do not depend on PrintMittelMinMax.
            List<BieterSpiegel> spiegelBieterPass = GetDisplayBieter().ToList();
            foreach (BieterSpiegel spiegelBidder in spiegelBieterPass)
            {
                dataGridViewProjectedTable.SetColumnVisibility("Pa" + (i + 1) + spiegelBidder.BieterNumber, Dc.Config.ShowPreisanteil(((DruckParamsPositionSpiegel)_ssa.Sap).PrintPreisanteileRelative || ((DruckParamsPositionSpiegel)_ssa.Sap).PrintPreisanteileAbsolut, i + 1));
            }
        }

        // The Ep statistic columns additionally require PrintEinheitspreis, while the Pp statistic
        // columns depend only on PrintMittelMinMax.
        dataGridViewProjectedTable.SetColumnVisibility("MinEp", ((DruckParamsPositionSpiegel)_ssa.Sap).PrintMittelMinMax && ((DruckParamsPositionSpiegel)_ssa.Sap).PrintEinheitspreis);
        dataGridViewProjectedTable.SetColumnVisibility("MinPp", ((DruckParamsPositionSpiegel)_ssa.Sap).PrintMittelMinMax);
        dataGridViewProjectedTable.SetColumnVisibility("MittelEp", ((DruckParamsPositionSpiegel)_ssa.Sap).PrintMittelMinMax && ((DruckParamsPositionSpiegel)_ssa.Sap).PrintEinheitspreis);
        dataGridViewProjectedTable.SetColumnVisibility("MittelPp", ((DruckParamsPositionSpiegel)_ssa.Sap).PrintMittelMinMax);
        dataGridViewProjectedTable.SetColumnVisibility("MaxEp", ((DruckParamsPositionSpiegel)_ssa.Sap).PrintMittelMinMax && ((DruckParamsPositionSpiegel)_ssa.Sap).PrintEinheitspreis);
        dataGridViewProjectedTable.SetColumnVisibility("MaxPp", ((DruckParamsPositionSpiegel)_ssa.Sap).PrintMittelMinMax);

        List<BieterSpiegel> spiegelBieter = GetDisplayBieter().ToList();
        // The Pp columns of the bidders are not touched here. Every other optional bidder column
        // is hidden for a virtual bidder whatever the settings, and AbcValue needs both the ABC
        // checkbox and PrintAbcWeight.
        foreach (BieterSpiegel spiegelBidder in spiegelBieter)
        {
            dataGridViewProjectedTable.SetColumnVisibility("Ep" + spiegelBidder.BieterNumber, ((DruckParamsPositionSpiegel)_ssa.Sap).PrintEinheitspreis);
            dataGridViewProjectedTable.SetColumnVisibility("AbwProzent" + spiegelBidder.BieterNumber, ((DruckParamsPositionSpiegel)_ssa.Sap).PrintPositionDeviationRelative && !spiegelBidder.IsVirtualBieter);
            dataGridViewProjectedTable.SetColumnVisibility("AbwAbsolut" + spiegelBidder.BieterNumber, ((DruckParamsPositionSpiegel)_ssa.Sap).PrintPositionDeviationAbsolut && !spiegelBidder.IsVirtualBieter);
            dataGridViewProjectedTable.SetColumnVisibility("AbcPart" + spiegelBidder.BieterNumber, checkBoxAbcGroup.Checked && !spiegelBidder.IsVirtualBieter);
            dataGridViewProjectedTable.SetColumnVisibility("AbcValue" + spiegelBidder.BieterNumber, checkBoxAbcGroup.Checked && _ssa.Sap.PrintAbcWeight && !spiegelBidder.IsVirtualBieter);
            dataGridViewProjectedTable.SetColumnVisibility("SumRel" + spiegelBidder.BieterNumber, _ssa.Sap.PrintRelativeSummen && !spiegelBidder.IsVirtualBieter);
            dataGridViewProjectedTable.SetColumnVisibility("Nachlass" + spiegelBidder.BieterNumber, ((DruckParamsPositionSpiegel)_ssa.Sap).PrintPositionNachlass && !spiegelBidder.IsVirtualBieter);
        }
    }

    private void SetDataContentTable()
    {
        // Groups without quantities are removed from the position collection first.
        // PrintUnusedPositions is passed along with _msp, so the collection follows the same
        // setting that controls the Aktiv column.
        PositionCollection posCol = _cs.Positions.RemoveNoMengenGroupsFromPosCollection(_msp, ((DruckParamsPosition)_ssa.Sap).PrintUnusedPositions);
        dataGridViewProjectedTable.SetNoDataLabel("Keine Positionen entsprechen den aktuellen Einstellungen");

        // The bulk row adds are bracketed by BeginLoadData and EndLoadData.
        dataGridViewProjectedTable.DataTable.BeginLoadData();
        bool positionTypeVisible = false;
        foreach (Position position in posCol)
        {
            // A position produces no row when ApplyFilter returns null or when ShouldPrintPosition
            // rejects the result.
            CalculatedSpiegelPosition spiegelPos = ApplyFilter(position, null);
            if (spiegelPos != null && ShouldPrintPosition(spiegelPos))
            {
                // This test relies on the ordering of PosTyp: every type up to UuuUlg becomes a
                // group row. Only the three listed position types become position rows, and any
                // other type adds no row.
                if (spiegelPos.ParentLp.Typ <= PosTyp.UuuUlg)
                {
                    SetGroupPreisSectionTable(spiegelPos);
                }
                else if (spiegelPos.ParentLp.Typ == PosTyp.Grundposition || spiegelPos.ParentLp.Typ == PosTyp.UngeteiltePosition || spiegelPos.ParentLp.Typ == PosTyp.Folgeposition)
                {
                    SetPosPreisSectionTable(spiegelPos);
                }

                // The Art column is shown if at least one printed position, including one whose
                // type added no row, has a non-empty GetWgr value. Otherwise the column is hidden.
                positionTypeVisible = positionTypeVisible || !string.IsNullOrEmpty(spiegelPos.ParentLp.GetWgr());
            }
        }
        dataGridViewProjectedTable.DataTable.EndLoadData();

        // SetDataGridTableVisibility
        dataGridViewProjectedTable.SetColumnVisibility("Art", positionTypeVisible);
        // Formatting runs after loading, so the BG-based rules see the finished rows.
        dataGridViewProjectedTable.PerformFormat();

    }

    /// <summary>
    /// Fills the columns shared by group and position rows but does not add the row to the table;
    /// each caller adds it once its own values are set. The number column uses
    /// PrintPosNumber(false, "Z"), and Aktiv reflects whether the position lies in the calculation
    /// group of _msp.
    /// </summary>
    private DataRow CreateBasicDataRowTable(CalculatedSpiegelPosition csp)
    {
        DataRow dr = dataGridViewProjectedTable.DataTable.NewRow();
        dr["Position"] = csp.ParentLp.PrintPosNumber(false, "Z");
        dr["Art"] = csp.ParentLp.GetWgr();
        dr["NotUsed"] = csp.NotUsed;
        dr["Aktiv"] = csp.ParentLp == null || csp.ParentLp.IsPosInCalcGroup(_msp);
        dr["Stichwort"] = csp.ParentLp.Stichwort;
        dr["BG"] = csp.ParentLp.Typ.ShortDisplay;

        return dr;
    }

    /// <summary>
    /// Group rows carry no quantity, unit, Ep, statistic shares or AbcPart; those cells are left
    /// unset. Aktiv is always false for them, overriding the value from CreateBasicDataRowTable.
    /// </summary>
    private void SetGroupPreisSectionTable(CalculatedSpiegelPosition csp)
    {
        DataRow dr = CreateBasicDataRowTable(csp);
            dr["Aktiv"] = false;
            // The statistic totals are taken with GetGesamtpreis(1), not with csp.Menge as on
            // position rows.
            dr["MinPp"] = csp.MinPreis.GetGesamtpreis(1);
            dr["MittelPp"] = csp.AveragePreis.GetGesamtpreis(1);
            dr["MaxPp"] = csp.MaxPreis.GetGesamtpreis(1);

            List<BieterSpiegel> spiegelBieter = GetDisplayBieter().ToList();
            foreach (BieterSpiegel spiegelBidder in spiegelBieter)
            {
                for (int i = 0; i < 3; i++)
                {
                    // PrintPreisanteileAbsolut chooses absolute shares. Otherwise relative shares
                    // are written, even when relative printing is off, and in that case the
                    // visibility logic hides the columns.
                    dr["Pa" + (i + 1) + spiegelBidder.BieterNumber] = ((DruckParamsPositionSpiegel)_ssa.Sap).PrintPreisanteileAbsolut ? GetValueAbsolutPreisanteil(csp, spiegelBidder, i + 1) : GetValueRelativePreisanteil(csp, spiegelBidder, i + 1);
                }

                dr["Pp" + spiegelBidder.BieterNumber] = GetValueAbsolutPositionspreis(csp, spiegelBidder);
                // The deviation result is boxed before the null check, so a null result becomes
                // DBNull, because a DataRow cell holds DBNull rather than null. Virtual bidders
                // always get DBNull.
                dr["AbwProzent" + spiegelBidder.BieterNumber] = spiegelBidder.IsVirtualBieter ? DBNull.Value : (object)GetDeviationPercentage(csp, spiegelBidder) ?? DBNull.Value;
                dr["AbwAbsolut" + spiegelBidder.BieterNumber] = spiegelBidder.IsVirtualBieter ? DBNull.Value : (object)GetDeviationAbsolut(csp, spiegelBidder) ?? DBNull.Value;

                dr["AbcValue" + spiegelBidder.BieterNumber] = spiegelBidder.IsVirtualBieter ? DBNull.Value : GetAbcWeight(csp, spiegelBidder.BieterNumber);
                decimal sumRel = GetSumRelative(csp, spiegelBidder.BieterNumber);
                // In group rows a negative relative sum is written as it is. The position rows
                // below blank it instead.
                dr["SumRel" + spiegelBidder.BieterNumber] = _ssa.Sap.PrintRelativeSummen && !spiegelBidder.IsVirtualBieter ? sumRel : DBNull.Value;
                dr["Nachlass" + spiegelBidder.BieterNumber] = spiegelBidder.IsVirtualBieter ? DBNull.Value : GetPosDiscount(csp.ParentLp, spiegelBidder);
            }

            dataGridViewProjectedTable.DataTable.Rows.Add(dr);
    }

    private void SetPosPreisSectionTable(CalculatedSpiegelPosition csp)
    {
        DataRow dr = CreateBasicDataRowTable(csp);

        // Position rows add the quantity and the unit text, and the unit is converted according to
        // the EhAntiSuperscript setting.
        dr["Menge"] = csp.Menge;
        dr["Eh"] = EinheitClass.ToString(csp.ParentLp.Einheit, Dc.ConfigPrg.EhAntiSuperscript);
        for (int i = 0; i < 3; i++)
        {
            // All three statistics fill their share columns through GetPreisanteil with the share
            // number and the same second argument.
            dr["MinPa" + (i + 1)] = csp.MinPreis.GetPreisanteil(i + 1, 2);
        }

        // Each statistic supplies an Ep value through GetGesamtpreis(1) and a Pp value through
        // GetGesamtpreis(csp.Menge), so the two columns come from the same statistic object.
        dr["MinEp"] = csp.MinPreis.GetGesamtpreis(1);
        dr["MinPp"] = csp.MinPreis.GetGesamtpreis(csp.Menge);
        for (int i = 0; i < 3; i++)
        {
            dr["MittelPa" + (i + 1)] = csp.AveragePreis.GetPreisanteil(i + 1, 2);
        }

        dr["MittelEp"] = csp.AveragePreis.GetGesamtpreis(1);
        dr["MittelPp"] = csp.AveragePreis.GetGesamtpreis(csp.Menge);
        for (int i = 0; i < 3; i++)
        {
            dr["MaxPa" + (i + 1)] = csp.MaxPreis.GetPreisanteil(i + 1, 2);
        }

        dr["MaxEp"] = csp.MaxPreis.GetGesamtpreis(1);
        dr["MaxPp"] = csp.MaxPreis.GetGesamtpreis(csp.Menge);
        List<BieterSpiegel> spiegelBieter = GetDisplayBieter().ToList();
        foreach (BieterSpiegel spiegelBidder in spiegelBieter)
        {
            for (int i = 0; i < 3; i++)
            {
                dr["Pa" + (i + 1) + spiegelBidder.BieterNumber] = ((DruckParamsPositionSpiegel)_ssa.Sap).PrintPreisanteileAbsolut ? GetValueAbsolutPreisanteil(csp, spiegelBidder, i + 1) : GetValueRelativePreisanteil(csp, spiegelBidder, i + 1);
            }
            // Only position rows fill the bidder's Ep column. Pp is filled for both row kinds.
            dr["Ep" + spiegelBidder.BieterNumber] = GetValueAbsolutEinheitspreis(csp, spiegelBidder);
            dr["Pp" + spiegelBidder.BieterNumber] = GetValueAbsolutPositionspreis(csp, spiegelBidder);
            dr["AbwProzent" + spiegelBidder.BieterNumber] = spiegelBidder.IsVirtualBieter ? DBNull.Value : (object)GetDeviationPercentage(csp, spiegelBidder) ?? DBNull.Value;
            dr["AbwAbsolut" + spiegelBidder.BieterNumber] = spiegelBidder.IsVirtualBieter ? DBNull.Value : (object)GetDeviationAbsolut(csp, spiegelBidder) ?? DBNull.Value;
            // AbcPart is a text column, so virtual bidders get an empty string here instead of
            // DBNull.
            dr["AbcPart" + spiegelBidder.BieterNumber] = spiegelBidder.IsVirtualBieter ? string.Empty : GetAbcGroup(csp, spiegelBidder.BieterNumber);
            dr["AbcValue" + spiegelBidder.BieterNumber] = spiegelBidder.IsVirtualBieter ? DBNull.Value : GetAbcWeight(csp, spiegelBidder.BieterNumber);
            decimal sumRel = GetSumRelative(csp, spiegelBidder.BieterNumber);
            // A relative sum appears only when relative sums are printed, the bidder is not
            // virtual and the value is not negative. For example, a sum of -1 leaves the cell
            // empty, while 0 is shown.
            dr["SumRel" + spiegelBidder.BieterNumber] = _ssa.Sap.PrintRelativeSummen && !spiegelBidder.IsVirtualBieter && sumRel >= 0 ? sumRel : DBNull.Value;
            dr["Nachlass" + spiegelBidder.BieterNumber] = spiegelBidder.IsVirtualBieter ? DBNull.Value : GetPosDiscount(csp.ParentLp, spiegelBidder);
        }

        // The row is added only after every column is set, so the grid never receives a partly
        // filled position row.
        dataGridViewProjectedTable.DataTable.Rows.Add(dr);
    }
}
