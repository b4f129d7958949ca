/*
 * Builds and fills two grids of the Spiegel evaluation form: the single-bidder evaluation grid
 * (dataGridViewEinzelauswertung) and the bidder-gap grid (dataGridViewBieterluecken), and
 * post-processes the cells of dataGridViewSpiegel. For each grid, column definitions are created
 * first, then stored user column widths are applied, and rows are filled afterwards from the
 * positions, the current bidder and the settings in _ssa.Sap. Column widths are stored in the _ssa
 * ColWidth fields under a key made of the grid name and the column name, and they are written back
 * through ref parameters. The settings event handlers share the _suspendReCalcDraw and
 * _automaticRefresh flags to decide whether to save and redraw, to recalculate, or only to mark a
 * recalculation as pending.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAUI.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AVAUI.Spiegel
{
    public partial class FormSpiegelAuswertung : AvaForm
    {
        /// <summary>
        /// Defines the single-evaluation table: data columns with their value types, then header
        /// text, type, width, alignment and visibility per column, and finally the stored user
        /// widths.
        /// </summary>
        private void InitDataGridSingle()
        {
            dataGridViewEinzelauswertung.InitDataTable(Dc.ConfigPrg.UiP);
            // The order here is the column order of the DataTable; plain strings become string
            // columns, while AsDecimal and AsByteArray mark decimal and byte-array columns, and
            // "Graphical" holds the rendered bar image as bytes.
            List<object> columns =
            [
                "Position",
                "Art",
                "NotUsed",
                "Stichwort",
                "BG",
                "Menge".AsDecimal(),
                "Eh",
                "AbwRelative".AsDecimal(),
                "Abw".AsDecimal(),
                "Pa1".AsDecimal(),
                "Pa2".AsDecimal(),
                "Pa3".AsDecimal(),
                "Einheitspreis".AsDecimal(),
                "Graphical".AsByteArray(),
                "Relative".AsDecimal(),
                "Positionspreis".AsDecimal(),
                "Abc",
                "Abc %".AsDecimal(),
                "Sum %".AsDecimal(),
                "Nachlass".AsDecimal(),
            ];

            dataGridViewEinzelauswertung.InitDataColumns(columns.ToArray());

            // Column setup runs while tabPageSingle is the selected tab; the tab the user had
            // selected is restored at the end of the method.
            var selectedTab = tabControl.SelectedTab;
            tabControl.SelectedTab = tabPageSingle;

            // Spalten initialisieren
            dataGridViewEinzelauswertung.SetColumn("Position", Resources.FormSpiegelAuswertung_SingleColPosition, AvaDataType.String,
                _lengthPosition, false, true, true, true);
            dataGridViewEinzelauswertung.SetColumn("Art", Resources.FormSpiegelAuswertung_SingleColArt, AvaDataType.String,
                40, false, true, true, false);
            dataGridViewEinzelauswertung.SetHiddenColumn("NotUsed");
            dataGridViewEinzelauswertung.SetColumn("Stichwort", Resources.FormSpiegelAuswertung_SingleColStichwort,
                AvaDataType.String, _lengthStichwort, true, true, true, true);
            dataGridViewEinzelauswertung.SetHiddenColumn("BG");
            dataGridViewEinzelauswertung.SetColumnNumber("Menge", Resources.FormSpiegelAuswertung_SingleColMenge, AvaDataType.Decimal,
                9, true, DataGridViewContentAlignment.MiddleRight, true);
            dataGridViewEinzelauswertung.SetColumn("Eh", Resources.FormSpiegelAuswertung_SingleColEinheit, AvaDataType.String,
                _lengthEinheit, false, true, true, true);
            dataGridViewEinzelauswertung.SetColumnNumber("AbwRelative", Resources.FormSpiegelAuswertung_SingleColAbwRelative,
                AvaDataType.DecimalRoundedMin0, 8, true, DataGridViewContentAlignment.MiddleRight, true);
            dataGridViewEinzelauswertung.SetColumnNumber("Abw", Resources.FormSpiegelAuswertung_SingleColAbwAbsolut,
                AvaDataType.DecimalRounded, 11, true, DataGridViewContentAlignment.MiddleRight, true);
            // Creates Pa1..Pa3, with headers taken from the price-share labels 1 to 3 of the
            // settings.
            for (int i = 0; i < 3; i++)
            {
                dataGridViewEinzelauswertung.SetColumnNumber($"Pa{i + 1}", _ssa.Sap.GetPreisanteilKennzeichen(i + 1),
                    AvaDataType.DecimalRounded, 11, true, DataGridViewContentAlignment.MiddleRight, true);
            }

            dataGridViewEinzelauswertung.SetColumnNumber("Einheitspreis", _ssa.Sap.EinheitspreisKennzeichen,
                AvaDataType.DecimalRounded, 11, true, DataGridViewContentAlignment.MiddleRight, true);
            dataGridViewEinzelauswertung.SetColumn("Graphical", Resources.FormSpiegelAuswertung_SingleColGraphicalValue,
                AvaDataType.ByteArray,
                45, false, true, true, false);
            dataGridViewEinzelauswertung.SetColumnNumber("Relative", Resources.FormSpiegelAuswertung_SingleColRelativeValue,
                AvaDataType.DecimalRoundedMin0, 8, true, DataGridViewContentAlignment.MiddleRight, true);
            dataGridViewEinzelauswertung.SetColumnNumber("Positionspreis", _ssa.Sap.PositionspreisKennzeichen,
                AvaDataType.DecimalRounded, 12, true, DataGridViewContentAlignment.MiddleRight, true);
            // Sets a header text whose key is Resources.PositionspreisDefault to the configured
            // position-price label.
            dataGridViewEinzelauswertung.SetColumnHeaderText(Resources.PositionspreisDefault, _ssa.Sap.PositionspreisKennzeichen);
            dataGridViewEinzelauswertung.SetColumn("Abc", Resources.FormSpiegelAuswertung_SingleColAbcCategory, AvaDataType.String,
                30, false, true, true, false);
            dataGridViewEinzelauswertung.SetColumnNumber("Abc %", Resources.FormSpiegelAuswertung_SingleColAbcWeight,
                AvaDataType.DecimalRoundedMin0, 6, true, DataGridViewContentAlignment.MiddleRight, true);
            dataGridViewEinzelauswertung.SetColumnNumber("Sum %", Resources.FormSpiegelAuswertung_SingleColRelativeSum,
                AvaDataType.DecimalRoundedMin0, 6, true, DataGridViewContentAlignment.MiddleRight, false);
            dataGridViewEinzelauswertung.SetColumnNumber("Nachlass", Resources.FormSpiegelAuswertung_SingleColNachlass,
                AvaDataType.DecimalRounded, 8, true, DataGridViewContentAlignment.MiddleRight, false);
            dataGridViewEinzelauswertung.SetSingleSelect("Position", false);
            // The hidden BG column holds the position type's short display text and drives the
            // headline formatting rules for the rows.
            dataGridViewEinzelauswertung.SetDgvFormatRules("BG", Dc.ConfigPrg.UiP.GridFormattingHeadline);

            SetUserWidthsEinzelauswertung();

            tabControl.SelectedTab = selectedTab;
        }

        /// <summary>
        /// Each call passes the column, its persistence key (for example
        /// "dataGridViewEinzelauswertung_Menge") and the width last stored in _ssa; NotUsed, BG,
        /// Stichwort, Art and Pa1..Pa3 get no stored width.
        /// </summary>
        private void SetUserWidthsEinzelauswertung()
        {
            // Benutzer-Einstellungen zur Spaltenbreite bei Einzelauswertung setzen
            SetColWidth(dataGridViewEinzelauswertung, "Position", DgvColKey(dataGridViewEinzelauswertung, "Position"), _ssa.ColWidthEaPosition);
            SetColWidth(dataGridViewEinzelauswertung, "Eh", DgvColKey(dataGridViewEinzelauswertung, "Eh"), _ssa.ColWidthEaEinheit);
            SetColWidth(dataGridViewEinzelauswertung, "Menge", DgvColKey(dataGridViewEinzelauswertung, "Menge"), _ssa.ColWidthEaMenge);
            SetColWidth(dataGridViewEinzelauswertung, "AbwRelative", DgvColKey(dataGridViewEinzelauswertung, "AbwRelative"), _ssa.ColWidthEaDevRel);
            SetColWidth(dataGridViewEinzelauswertung, "Abw", DgvColKey(dataGridViewEinzelauswertung, "Abw"), _ssa.ColWidthEaDevAbs);
            SetColWidth(dataGridViewEinzelauswertung, "Einheitspreis", DgvColKey(dataGridViewEinzelauswertung, "Einheitspreis"), _ssa.ColWidthEaValueEp);
            SetColWidth(dataGridViewEinzelauswertung, "Positionspreis", DgvColKey(dataGridViewEinzelauswertung, "Positionspreis"), _ssa.ColWidthEaValue);
            SetColWidth(dataGridViewEinzelauswertung, "Graphical", DgvColKey(dataGridViewEinzelauswertung, "Graphical"), _ssa.ColWidthEaValueGraph);
            SetColWidth(dataGridViewEinzelauswertung, "Abc", DgvColKey(dataGridViewEinzelauswertung, "Abc"), _ssa.ColWidthEaAbc);
            SetColWidth(dataGridViewEinzelauswertung, "Abc %", DgvColKey(dataGridViewEinzelauswertung, "Abc %"), _ssa.ColWidthEaAbcWeigth);
            SetColWidth(dataGridViewEinzelauswertung, "Sum %", DgvColKey(dataGridViewEinzelauswertung, "Sum %"), _ssa.ColWidthEaRelSum);
            SetColWidth(dataGridViewEinzelauswertung, "Nachlass", DgvColKey(dataGridViewEinzelauswertung, "Nachlass"), _ssa.ColWidthEaPosDiscount);
        }

        /// <summary>
        /// Mirrors SetUserWidthsEinzelauswertung column by column, so a column added to one list
        /// must be added to the other with the same _ssa field.
        /// </summary>
        private void SaveUserWidthsEinzelauswertung()
        {
            SaveColWidth(dataGridViewEinzelauswertung, "Position", DgvColKey(dataGridViewEinzelauswertung, "Position"), ref _ssa.ColWidthEaPosition);
            SaveColWidth(dataGridViewEinzelauswertung, "Eh", DgvColKey(dataGridViewEinzelauswertung, "Eh"), ref _ssa.ColWidthEaEinheit);
            SaveColWidth(dataGridViewEinzelauswertung, "Menge", DgvColKey(dataGridViewEinzelauswertung, "Menge"), ref _ssa.ColWidthEaMenge);
            SaveColWidth(dataGridViewEinzelauswertung, "AbwRelative", DgvColKey(dataGridViewEinzelauswertung, "AbwRelative"), ref _ssa.ColWidthEaDevRel);
            SaveColWidth(dataGridViewEinzelauswertung, "Abw", DgvColKey(dataGridViewEinzelauswertung, "Abw"), ref _ssa.ColWidthEaDevAbs);
            SaveColWidth(dataGridViewEinzelauswertung, "Einheitspreis", DgvColKey(dataGridViewEinzelauswertung, "Einheitspreis"), ref _ssa.ColWidthEaValueEp);
            SaveColWidth(dataGridViewEinzelauswertung, "Positionspreis", DgvColKey(dataGridViewEinzelauswertung, "Positionspreis"), ref _ssa.ColWidthEaValue);
            SaveColWidth(dataGridViewEinzelauswertung, "Graphical", DgvColKey(dataGridViewEinzelauswertung, "Graphical"), ref _ssa.ColWidthEaValueGraph);
            SaveColWidth(dataGridViewEinzelauswertung, "Abc", DgvColKey(dataGridViewEinzelauswertung, "Abc"), ref _ssa.ColWidthEaAbc);
            SaveColWidth(dataGridViewEinzelauswertung, "Abc %", DgvColKey(dataGridViewEinzelauswertung, "Abc %"), ref _ssa.ColWidthEaAbcWeigth);
            SaveColWidth(dataGridViewEinzelauswertung, "Sum %", DgvColKey(dataGridViewEinzelauswertung, "Sum %"), ref _ssa.ColWidthEaRelSum);
            SaveColWidth(dataGridViewEinzelauswertung, "Nachlass", DgvColKey(dataGridViewEinzelauswertung, "Nachlass"), ref _ssa.ColWidthEaPosDiscount);
        }

        /// <summary>
        /// Adds one row per position that passes every filter, then shows the Art column only when
        /// at least one added row has a non-empty Wgr value.
        /// </summary>
        private void SetDataContentEinzelauswertung()
        {
            // Null-Checks vor Zugriff auf den Bieter, ist er nicht vorhanden dann Funktion einfach verlassen.
            if (_project.Spiegel.CurrentBieter == null)
                return;

            BieterSpiegel currentBieter = _project.Spiegel.CurrentBieter;

            // Positions come from the calculation; the PrintUnusedPositions flag is passed to the
            // removal of groups without quantities.
            PositionCollection pc = _cs.Positions.RemoveNoMengenGroupsFromPosCollection(_msp, _ssa.Sap.PrintUnusedPositions);
            dataGridViewEinzelauswertung.SetNoDataLabel("Keine Positionen entsprechen den aktuellen Einstellungen");

            // BeginLoadData suspends index maintenance and constraint checks while rows are added;
            // EndLoadData below must run before formatting.
            dataGridViewEinzelauswertung.DataTable.BeginLoadData();

            bool showArtColumn = false;
            foreach (var pos in pc)
            {
                // ApplyFilter returns null for positions that the current filter settings exclude
                // for this bidder.
                CalculatedSpiegelPosition csp = ApplyFilter(pos, currentBieter);
                if (csp == null)
                    continue;

                // With the relative deviation filter on, positions without a deviation are
                // dropped, and so are those whose absolute deviation is below the threshold: with
                // a threshold of 10, -12.5 is kept (12.5 ≥ 10) and 8 is skipped.
                if (_ssa.Sap.DeviationFilterRelative)
                {
                    var deviationPercentage = GetDeviationPercentage(csp, currentBieter);
                    if (deviationPercentage == null) continue;
                    if (Math.Abs((decimal)deviationPercentage) < _ssa.Sap.DeviationFilterRelativeValue) continue;
                }

                if (!ShouldPrintPosition(csp))
                    continue;

                SetEinzelauswertungRow(csp);

                // Once true, the flag stays true; a position without Wgr cannot reset it.
                showArtColumn = showArtColumn || !string.IsNullOrEmpty(csp.ParentLp.GetWgr());
            }

            dataGridViewEinzelauswertung.DataTable.EndLoadData();
            dataGridViewEinzelauswertung.SetColumnVisibility("Art", showArtColumn);
            dataGridViewEinzelauswertung.PerformFormat();
        }

        /// <summary>
        /// Fills one row for the current bidder; nullable results are stored as DBNull so that the
        /// grid shows an empty cell instead of a zero.
        /// </summary>
        private void SetEinzelauswertungRow(CalculatedSpiegelPosition csp)
        {
            BieterSpiegel currentBieter = _project.Spiegel.CurrentBieter;

            DataRow r = dataGridViewEinzelauswertung.DataTable.NewRow();
            r["Position"] = csp.ParentLp.PrintPosNumber(false, "Z", false);
            r["Art"] = csp.ParentLp.GetWgr();
            r["NotUsed"] = csp.NotUsed.ToString();
            r["Stichwort"] = csp.ParentLp.Stichwort;
            r["BG"] = csp.ParentLp.Typ.ShortDisplay;
            // Quantity and unit are filled only for position types ordered after PosTyp.Ulg in the
            // enum; the others get empty cells.
            if (csp.ParentLp.Typ > PosTyp.Ulg)
            {
                r["Menge"] = csp.Menge;
                r["Eh"] = EinheitClass.ToString(csp.ParentLp.Einheit, Dc.ConfigPrg.EhAntiSuperscript);
            }
            else
            {
                r["Menge"] = DBNull.Value;
                r["Eh"] = DBNull.Value;
            }
            // The cast to object is needed so that the null-coalescing operator can fall back to
            // DBNull.Value when the deviation is null.
            r["AbwRelative"] = (object)GetDeviationPercentage(csp, currentBieter) ?? DBNull.Value;
            r["Abw"] = (object)GetDeviationAbsolut(csp, currentBieter) ?? DBNull.Value;
            for (int i = 0; i < 3; i++)
            {
                // One setting decides for all three shares whether the absolute amount or the
                // relative value is written.
                r[$"Pa{i + 1}"] = _ssa.Sap.PrintPreisanteileAbsolut
                    ? GetValueAbsolutPreisanteil(csp, currentBieter, i + 1)
                    : GetValueRelativePreisanteil(csp, currentBieter, i + 1);
            }

            // The row is indexed by the resource string, so that string has to match a column name
            // of the table, or the DataRow indexer throws.
            r[Resources.EinheitspreisDefault] = GetValueAbsolutEinheitspreis(csp, currentBieter);
            // The bar graphic is drawn relative to the best bidder of the calculated variant for
            // the current calculation group and the position-wise setting, then converted to bytes
            // for the byte-array column.
            r["Graphical"] = FormUtils.ImageToByteArray(GetValueGraphic(csp, currentBieter,
                _cs.GetCalculatedSpiegelVariante(_msp.CalcGroup, _ssa.Sap.CalculatePosWise).BestBieter));
            r["Relative"] = (object)GetValuePercentage(csp, currentBieter) ?? DBNull.Value;
            r[Resources.PositionspreisDefault] = GetValueAbsolutPositionspreis(csp, currentBieter);
            r["Abc"] = GetAbcGroup(csp, currentBieter.BieterNumber);
            r["Abc %"] = GetAbcWeight(csp, currentBieter.BieterNumber);
            var sumRelative = GetSumRelative(csp, currentBieter.BieterNumber);
            // A negative relative sum is treated as absent: for -1 the cell stays empty, and for
            // 42.5 it is shown when PrintRelativeSummen is on.
            r["Sum %"] = _ssa.Sap.PrintRelativeSummen && sumRelative >= 0 ? sumRelative : DBNull.Value;
            r["Nachlass"] = GetPosDiscount(csp.ParentLp, currentBieter);

            dataGridViewEinzelauswertung.DataTable.Rows.Add(r);
        }

        /// <summary>
        /// Applies the print settings to column visibility only; it does not change the row data.
        /// </summary>
        private void SetDataGridVisibilitySingle()
        {
            dataGridViewEinzelauswertung.SetColumnVisibility("Menge", _ssa.Sap.PrintMenge);
            dataGridViewEinzelauswertung.SetColumnVisibility("Eh", _ssa.Sap.PrintMenge);
            for (int i = 0; i < 3; i++)
            {
                // The same combined flag (relative or absolute price shares) is checked against
                // the configuration for each share 1 to 3.
                dataGridViewEinzelauswertung.SetColumnVisibility($"Pa{i + 1}",
                    Dc.Config.ShowPreisanteil(_ssa.Sap.PrintPreisanteileRelative || _ssa.Sap.PrintPreisanteileAbsolut, i + 1));
            }
            dataGridViewEinzelauswertung.SetColumnVisibility("Einheitspreis", _ssa.Sap.PrintEinheitspreis);
            dataGridViewEinzelauswertung.SetColumnVisibility("Graphical", _ssa.Sap.PrintPositionspreisGraphical);
            dataGridViewEinzelauswertung.SetColumnVisibility("Relative", _ssa.Sap.PrintPositionspreisRelative);
            dataGridViewEinzelauswertung.SetColumnVisibility("Positionspreis", _ssa.Sap.PrintPositionspreisAbsolut);
            dataGridViewEinzelauswertung.SetColumnVisibility("AbwRelative", _ssa.Sap.PrintPositionDeviationRelative);
            dataGridViewEinzelauswertung.SetColumnVisibility("Abw", _ssa.Sap.PrintPositionDeviationAbsolut);
            dataGridViewEinzelauswertung.SetColumnVisibility("Abc", _ssa.Sap.DoAbcAnalysis);
            // The weight column needs ABC analysis and the weight option together; the category
            // column needs only the analysis.
            dataGridViewEinzelauswertung.SetColumnVisibility("Abc %", _ssa.Sap.DoAbcAnalysis && _ssa.Sap.PrintAbcWeight);
            dataGridViewEinzelauswertung.SetColumnVisibility("Sum %", _ssa.Sap.PrintRelativeSummen);
            dataGridViewEinzelauswertung.SetColumnVisibility("Nachlass", _ssa.Sap.PrintPositionNachlass);
        }

        /// <summary>
        /// Builds the settings key as grid name plus underscore plus column, for example
        /// "dataGridViewBieterluecken_Nummer".
        /// </summary>
        private static string DgvColKey(AvaDataGridView dgv, string col)
        {
            var name = ((Control)dgv).Name;
            return name + "_" + col;
        }

        private void SetColWidth(AvaDataGridView dgv, string col, string key, int widthUser)
        {
            DpiLayout.LoadDataGridViewColumnWidth(dgv, col, key, widthUser);
        }

        /// <summary>
        /// Leaves the stored width unchanged when the column does not exist or has no positive
        /// width; otherwise the width returned by DpiLayout replaces the _ssa field.
        /// </summary>
        private void SaveColWidth(AvaDataGridView dgv, string col, string key, ref int widthUser)
        {
            var c = dgv.GetColumn(col);
            if (c == null || c.Width <= 0)
                return;
            widthUser = DpiLayout.SaveDataGridViewColumnWidth(dgv, col, key);
        }

        /// <summary>
        /// Ensures every bidder cell holds a DataGridViewByteTextBoxCell and greys out rows flagged
        /// as not used.
        /// </summary>
        private void FinalizeDataGridSpiegel()
        {
            foreach (DataGridViewRow r in dataGridViewSpiegel.Rows)
            {
                // Rows other than "G%" have their cells for the displayed bidders converted to
                // byte-text cells that keep their value.
                if (r.Cells["Daten"].Value.ToString() != "G%")
                {
                    foreach (var bieter in GetDisplayBieter())
                    {
                        var c = r.Cells[bieter.BieterNumber.ToString()];
                        if (c is DataGridViewByteTextBoxCell)
                        {
                            // An existing byte-text cell that holds null, DBNull or an empty byte
                            // array is given an empty string, so nothing is drawn in it.
                            if (c.Value is null or DBNull || (c.Value is byte[] bytes && bytes.Length == 0))
                                c.Value = "";
                            continue;
                        }
                        // A cell of any other type is replaced, keeping its value, or an empty
                        // byte array when the value is null.
                        ReplaceCell(r, bieter.BieterNumber.ToString(), new DataGridViewByteTextBoxCell{Value = c.Value ?? Array.Empty<byte>()});
                    }
                }
                else
                {
                    // In the "G%" row, only the cells of all bidders in _bieterCollection that
                    // lack a non-empty graphic are replaced, with an empty byte-text cell; cells
                    // that hold graphic bytes keep their original cell type.
                    foreach (BieterSpiegel bs in _bieterCollection.Values)
                    {
                        if (r.Cells[bs.BieterNumber.ToString()].Value is not byte[] gb || gb.Length == 0)
                            ReplaceCell(r, bs.BieterNumber.ToString(), new DataGridViewByteTextBoxCell { Value = "" });
                    }
                }

                // Graue Zeilen für "NotUsed" positionen einformatieren
                if (bool.TryParse(r.Cells["NotUsed"].Value.ToString(), out var isNotUsed) && isNotUsed)
                {
                    // Matches cells whose text parses as true, such as the "True" written by
                    // bool.ToString; other text leaves the row colour unchanged.
                    r.DefaultCellStyle.ForeColor = SystemColors.GrayText;
                }
            }
        }

        /// <summary>
        /// Mono's cell setter inserts the new cell before the old one instead of replacing it, so
        /// the old cell is removed where it is still in the row.
        /// </summary>
        private static void ReplaceCell(DataGridViewRow r, string column, DataGridViewCell cell)
        {
            var old = r.Cells[column];
            r.Cells[column] = cell;
            // The check makes the removal a no-op where the setter has already replaced the old
            // cell.
            if (r.Cells.Contains(old))
                r.Cells.Remove(old);
        }

        /// <summary>
        /// Shared handler for settings that only need a redraw; while _suspendReCalcDraw is set it
        /// does nothing.
        /// </summary>
        private void Control_SaveAndRedraw(object sender, EventArgs e)
        {
            if (_suspendReCalcDraw) return;
            // Without automatic refresh, only the refresh button triggers saving and redrawing;
            // other controls are ignored.
            if (!_automaticRefresh && sender != buttonRefresh) return;
            SaveSpiegelSettings();
            ReDraw(false);
        }

        /// <summary>
        /// Shared handler for settings that change calculated values, so a recalculation runs
        /// before the redraw.
        /// </summary>
        private void Control_SaveAndReCalc(object sender, EventArgs e)
        {
            if (_suspendReCalcDraw) return;
            if (!_automaticRefresh && sender != buttonRefresh)
            {
                // The change is not lost: _reCalcPending records that a recalculation is still
                // owed, and nothing is saved yet.
                _reCalcPending = true;
                return;
            }
            SaveSpiegelSettings();
            // Errors from ReCalc are collected in one AvaError, and the report is shown only after
            // ReDraw has finished.
            var error = new AvaError("Spiegel-Auswertung");
            ReCalc(error);
            ReDraw(true);
            error.ShowReportWhenError(Dc, "Fehler bei der Spiegel-Auswertung");
        }

        private void checkBoxPreisanteile_CheckedChanged(object sender, EventArgs e)
        {
            // The price-share details can be edited only while the option is checked; the change
            // then goes through the normal save-and-redraw path.
            groupBoxPreisanteile.Enabled = checkBoxPreisanteile.Checked;
            Control_SaveAndRedraw(sender, e);
        }

        /// <summary>
        /// The grid must be built first, because SetDataContentBieterLuecken writes into the
        /// columns created here.
        /// </summary>
        private void InitTabBieterLuecken()
        {
            InitDataGridBieterLuecken();
            SetDataContentBieterLuecken();
        }

        /// <summary>
        /// Creates five fixed columns plus one column per bidder, named by the bidder number as
        /// text, with the bidder's name as its header.
        /// </summary>
        private void InitDataGridBieterLuecken()
        {
            dataGridViewBieterluecken.InitDataTable(Dc.ConfigPrg.UiP);
            List<object> columns =
            [
                "Position",
                "Art",
                "PosIndex",
                "Stichwort",
                "Nummer"
            ];

            // The bidder columns follow the order of _bieterCollection.Values, and the same loop
            // order is used below to configure them.
            foreach (var b in _bieterCollection.Values)
            {
                columns.Add($"{b.BieterNumber}");
            }
            dataGridViewBieterluecken.InitDataColumns(columns.ToArray());

            // Spalten initialisieren
            dataGridViewBieterluecken.SetColumn("Position", Resources.FormSpiegelAuswertung_BieterlueckenColPosition, AvaDataType.String,
                _lengthPosition, false, true, true, true);
            dataGridViewBieterluecken.SetColumn("Art", Resources.FormSpiegelAuswertung_BieterlueckenColArt, AvaDataType.String,
                40, false, true, true, false);
            dataGridViewBieterluecken.SetHiddenColumn("PosIndex");
            dataGridViewBieterluecken.SetColumn("Stichwort", Resources.FormSpiegelAuswertung_BieterlueckenColStichwort, AvaDataType.String,
                _lengthStichwort, false, true, true, true);
            dataGridViewBieterluecken.SetColumn("Nummer", Resources.FormSpiegelAuswertung_BieterlueckenColNumber, AvaDataType.String,
                60, false, true, true, false);

            // Spalten für jeden Bieter hinzufügen
            foreach (var b in _bieterCollection.Values)
            {
                // Each bidder column gets a fixed width of 300 and, unlike the fixed columns, has
                // no stored user width.
                dataGridViewBieterluecken.SetColumn($"{b.BieterNumber}", b.Name, AvaDataType.String,
                    300, false, true, true, false);
            }

            // Selection is keyed on the hidden PosIndex column.
            dataGridViewBieterluecken.SetSingleSelect("PosIndex", false);

            SetUserWidthsBieterLuecken();
        }

        /// <summary>
        /// Only Position, Stichwort and Nummer have stored widths; Art and the bidder columns keep
        /// the widths set in InitDataGridBieterLuecken.
        /// </summary>
        private void SetUserWidthsBieterLuecken()
        {
            SetColWidth(dataGridViewBieterluecken, "Position", DgvColKey(dataGridViewBieterluecken, "Position"), _ssa.ColWidthBlPosition);
            SetColWidth(dataGridViewBieterluecken, "Stichwort", DgvColKey(dataGridViewBieterluecken, "Stichwort"), _ssa.ColWidthBlStichwort);
            SetColWidth(dataGridViewBieterluecken, "Nummer", DgvColKey(dataGridViewBieterluecken, "Nummer"), _ssa.ColWidthBlNummer);
        }

        /// <summary>
        /// Uses the same keys and _ssa fields as SetUserWidthsBieterLuecken, so saved widths are
        /// restored the next time the grid is built.
        /// </summary>
        private void SaveUserWidthsBieterLuecken()
        {
            SaveColWidth(dataGridViewBieterluecken, "Position", DgvColKey(dataGridViewBieterluecken, "Position"), ref _ssa.ColWidthBlPosition);
            SaveColWidth(dataGridViewBieterluecken, "Stichwort", DgvColKey(dataGridViewBieterluecken, "Stichwort"), ref _ssa.ColWidthBlStichwort);
            SaveColWidth(dataGridViewBieterluecken, "Nummer", DgvColKey(dataGridViewBieterluecken, "Nummer"), ref _ssa.ColWidthBlNummer);
        }
    }
}
