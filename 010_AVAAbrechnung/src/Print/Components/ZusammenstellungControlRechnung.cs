/*
 * Edits the summary options of a print parameter object: for each grouping level (or for
 * cost-group levels KG1 to KG3) the user chooses whether a sum is printed, whether a compilation
 * is printed and which conversion display mode applies. SetControl must run first: it stores the
 * parameter object `_dp` and the settings object `_settingsAbre`, builds the row list from `_dp`
 * and creates the grid columns, but adds no rows. UpdateOptionsSetExternal rebuilds that list and
 * fills the grid, leaving out levels the current structure lacks. SaveControl then copies each
 * grid row back into the same `_dp` by matching the Typ text.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using AVAAbrechnung.Properties;
using static LanbeVio.Config.Datatypes.PrintEnums;
using static AVALibrary.PrintUi.TabPrint.TabPrintComponents.ZusammenstellungControl;

#endregion

namespace AVAAbrechnung.Print.Components;

public partial class ZusammenstellungControlRechnung : AvaUserControl
{
    /// <summary>
    /// Kept so the end-compilation dialog can be opened with it; this class does not read it
    /// otherwise.
    /// </summary>
    private DataControl _dc;
    /// <summary>
    /// Snapshot of `_dp` taken by InitList. It is the source SetDataGrid fills the grid from; grid
    /// edits are not written back into it.
    /// </summary>
    private List<ZusammenstellungDgvItemAbre> _zusammenstellungRows;
    private DruckParamsPositionAbrechnung _dp;
    /// <summary>
    /// Shared by reference with the caller, so UpdateOptionsSetExternal's changes to HighestTyp and
    /// PrintByKg are visible outside this control too.
    /// </summary>
    private ZusammenstellungUiSettingsAbre _settingsAbre;
    
    /// <summary>
    /// Maps the localized text shown in the Umrechnung combo cells to the enum value. SetDataGrid
    /// looks it up in reverse, and SaveControl looks it up forward. Two resource strings with the
    /// same text would make the initializer throw when the control is constructed.
    /// </summary>
    private readonly Dictionary<string, UmrechnungDisplayMode> _comboBoxVocabulary =
        new()
        {
            { Resources.UmrechnungDisplayMode_None, UmrechnungDisplayMode.None },
            { Resources.UmrechnungDisplayMode_Summarized, UmrechnungDisplayMode.Summarized },
            { Resources.UmrechnungDisplayMode_Periods, UmrechnungDisplayMode.Periods },
            { Resources.UmrechnungDisplayMode_Full, UmrechnungDisplayMode.Full }
        };

    public ZusammenstellungControlRechnung()
    {
        InitializeComponent();
    }

    public void SetControl(DataControl dc, DruckParamsPositionAbrechnung dp, ZusammenstellungUiSettingsAbre settingsAbre)
    {
        _dc = dc;
        _settingsAbre = settingsAbre;
        _dp = dp;
        
        // This initial state is what SaveControl compares against, through the value it reads
        // before its row loop.
        checkBoxEndzusammenstellung.Checked = dp.SettingsEndZus.PrintEndSumme;
        checkBoxSummarizeDiscounts.Checked = dp.SummarizeNachlass;
        // Only removes the checkbox from the layout. SaveControl still reads its Checked state,
        // which then echoes the value loaded just above.
        if (!IsNachlassSummarizeRequired())
        {
            tableLayoutPanelZusammenstellung.Controls.Remove(checkBoxSummarizeDiscounts);
        }

        InitList();
        InitDataGrid();
    }

    /// <summary>
    /// Needs DiscountCol to be non-null, because it dereferences it directly.
    /// </summary>
    private bool IsNachlassSummarizeRequired()
    {
        return _settingsAbre.DiscountCol.IsSummarizePossible;
    }

    /// <summary>
    /// Swaps only the target object. The row list still holds the old object's values until
    /// InitList runs again through UpdateOptionsSetExternal, but SaveControl already writes into
    /// the new object.
    /// </summary>
    public void ReInitControl(DruckParamsPositionAbrechnung dp)
    {
        _dp = dp;
    }
    
    
    /// <summary>
    /// Builds one item per level from the current `_dp`. The pairing of each level with its `_dp`
    /// fields must mirror the branches in SaveControl, or saved values land on a different level
    /// than they were shown on.
    /// </summary>
    private void InitList()
    {
        if (_settingsAbre.PrintByKg)
        {
            _zusammenstellungRows =
            [
                new ZusammenstellungDgvItemAbre
                {
                    // In KG mode there are three rows. KG3 has its compilation fixed to false, and
                    // SaveControl does not write a compilation flag for KG3.
                    Id = 1,
                    Name = "KG1",
                    Sum = _dp.PrintKgL1Sum,
                    Zusammenstellung = _dp.PrintKgL1Zusammenstellung,
                },
                new ZusammenstellungDgvItemAbre
                {
                    Id = 2,
                    Name = "KG2",
                    Sum = _dp.PrintKgL2Sum,
                    Zusammenstellung = _dp.PrintKgL2Zusammenstellung,
                },
                new ZusammenstellungDgvItemAbre
                {
                    Id = 3,
                    Name = "KG3",
                    Sum = _dp.PrintKgL3Sum,
                    Zusammenstellung = false,
                }
            ];
            return;
        }
        
        // Outside KG mode there are eight rows, Id 0 to 7. Row 0 (PosTyp.None) is the end total.
        // The conversion fields shift by level: Hg uses SupLevel2, Og uses SupLevel1, Lg uses the
        // plain PrintUmrechnung, and Ulg through UuuUlg use SubLevel1 to SubLevel4.
        _zusammenstellungRows =
        [
            new ZusammenstellungDgvItemAbre
            {
                Id = 0,
                PositionsTyp = PosTyp.None,
                Sum = _dp.SettingsEndZus.PrintEndSumme,
                Zusammenstellung = _dp.SettingsEndZus.PrintEndZusammenstellung,
                Umrechnung = _dp.PrintUmrechnungEndSum
            },
            new ZusammenstellungDgvItemAbre
            {
                Id = 1,
                PositionsTyp = PosTyp.Hg,
                Sum = _dp.PrintHgSumme,
                Zusammenstellung = _dp.PrintHgZusammenstellung,
                Umrechnung = _dp.PrintUmrechnungSupLevel2
            },
            new ZusammenstellungDgvItemAbre
            {
                Id = 2,
                PositionsTyp = PosTyp.Og,
                Sum = _dp.PrintOgSumme,
                Zusammenstellung = _dp.PrintOgZusammenstellung,
                Umrechnung = _dp.PrintUmrechnungSupLevel1
            },
            new ZusammenstellungDgvItemAbre
            {
                Id = 3,
                PositionsTyp = PosTyp.Lg,
                Sum = _dp.PrintLgSumme,
                Zusammenstellung = _dp.PrintLgZusammenstellung,
                Umrechnung = _dp.PrintUmrechnung
            },
            new ZusammenstellungDgvItemAbre
            {
                Id = 4,
                PositionsTyp = PosTyp.Ulg,
                Sum = _dp.PrintUlgSumme,
                Zusammenstellung = _dp.PrintUlgZusammenstellung,
                Umrechnung = _dp.PrintUmrechnungSubLevel1
            },
            new ZusammenstellungDgvItemAbre
            {
                Id = 5,
                PositionsTyp = PosTyp.UUlg,
                Sum = _dp.PrintL3Summe,
                Zusammenstellung = _dp.PrintL3Zusammenstellung,
                Umrechnung = _dp.PrintUmrechnungSubLevel2
            },
            new ZusammenstellungDgvItemAbre
            {
                Id = 6,
                PositionsTyp = PosTyp.UuUlg,
                Sum = _dp.PrintL4Summe,
                Zusammenstellung = _dp.PrintL4Zusammenstellung,
                Umrechnung = _dp.PrintUmrechnungSubLevel3
            },
            new ZusammenstellungDgvItemAbre
            {
                Id = 7,
                PositionsTyp = PosTyp.UuuUlg,
                Sum = _dp.PrintL5Summe,
                Zusammenstellung = false,
                Umrechnung = _dp.PrintUmrechnungSubLevel4
            }
        ];
    }

    /// <summary>
    /// Rebuilds the rows from `_dp`, so grid edits not yet passed to SaveControl are discarded.
    /// Call SaveControl first to keep them.
    /// </summary>
    public void UpdateOptionsSetExternal(PosTyp pt, bool printByKg)
    {
        _settingsAbre.HighestTyp = pt;
        _settingsAbre.PrintByKg = printByKg;
        
        InitList();
        SetDataGrid();
    }
    
    /// <summary>
    ///     Initializes the datagridview
    /// </summary>
    private void InitDataGrid()
    {
        // The grid is backed by its own DataTable. The columns created here bind to that table
        // through DataPropertyName because AutoGenerateColumns is off.
        dataGridView.InitDataTable(_settingsAbre.Uip);
        dataGridView.AutoGenerateColumns = false;
        dataGridView.InitDataColumns("Id", "Typ", "Summe".AsBool(), "Zusammenstellung".AsBool(), "Umrechnung");
        dataGridView.CellPainting += DataGridViewOnCellPainting;

        var colId = new DataGridViewTextBoxColumn
        {
            DataPropertyName = "Id",
            Name = "Id"
        };

        var colTyp = new DataGridViewTextBoxColumn
        {
            DataPropertyName = "Typ",
            Name = "Typ"
        };

        var colSumme = new DataGridViewCheckBoxColumn
        {
            DataPropertyName = "Summe",
            Name = "Summe"
        };

        dataGridView.Columns.AddRange(colId, colTyp, colSumme);

        var colZusammenstellung = new DataGridViewCheckBoxColumn
        {
            DataPropertyName = "Zusammenstellung",
            Name = "Zusammenstellung"
        };

        dataGridView.Columns.Add(colZusammenstellung);

        dataGridView.SetColumn("Zusammenstellung", Resources.ZusammenstellungControl_ColZusammenstellung,
            AvaDataType.Bool, 90, false, false, false, false);

        // The combo offers the dictionary keys, so each cell stores display text rather than the
        // enum. SaveControl translates that text back.
        var comboBoxKp = new DataGridViewComboBoxColumn()
        {
            DataPropertyName = "Umrechnung",
            Name = "Umrechnung",
            DataSource = _comboBoxVocabulary.Keys.ToList(),
        };

        dataGridView.Columns.Add(comboBoxKp);
        
        dataGridView.SetColumn("Umrechnung", Resources.ZusammenstellungControl_ColUmrechnung,
           AvaDataType.String, 120, false, false, false, false);

        dataGridView.SetHiddenColumn("Id");
        dataGridView.SetColumn("Typ", Resources.ZusammenstellungControl_ColTyp, AvaDataType.String, 80, true,
            true, true, false);
        dataGridView.SetColumn("Summe", Resources.ZusammenstellungControl_ColSumme, AvaDataType.Bool, 50, false,
            false, false, false);
        // Replaces the single-selection mode set in the designer, so that SetDataGrid can add its
        // first row to SelectedRowsMulti.
        dataGridView.SelectionMode = AvaSelectionMode.SingleSelection | AvaSelectionMode.MultiSelection;
    }
    
    
            
    /// <summary>
    ///     Event fired for disabling of rows in displayed datagridview
    ///     Refer to: https://support.microsoft.com/en-us/kb/320152
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">event arguments</param>
    private void DataGridViewOnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
        // Row index -1 is the header row, which keeps default painting.
        if (e.RowIndex == -1)
        {
            return;
        }

        // Paints only the background and border of the last visible row's compilation cell, so no
        // checkbox appears there. This matches the lowest level, whose compilation InitList fixes
        // to false. The cell value still exists and SaveControl still reads it.
        if (_settingsAbre.ColZusammenstellung &&
            e.ColumnIndex == dataGridView.GetColumn("Zusammenstellung").Index &&
            e.RowIndex == dataGridView.RowCount - 1)
        {
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
            e.Handled = true;
        }
        
        // The Abre settings constructor sets ColNachlass to false, so this branch runs only if
        // something sets the field to true afterwards. When it runs, only Hg, Og, Lg and Ulg rows
        // keep a visible conversion cell.
        if (_settingsAbre.ColNachlass &&
            e.ColumnIndex == dataGridView.GetColumn("Umrechnung").Index)
        {
            var typ = dataGridView.Rows[e.RowIndex].Cells["Typ"].Value.ToString(); ;
            if (typ != PosTyp.Hg.FullDisplay &&
                typ != PosTyp.Og.FullDisplay &&
                typ != PosTyp.Lg.FullDisplay &&
                typ != PosTyp.Ulg.FullDisplay)
            {
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
                e.Handled = true;
            }
        }
        
    }

    /// <summary>
    /// Walks the grid rather than `_zusammenstellungRows`, so only rows that SetDataGrid displayed
    /// are written. Fields for levels that were filtered out keep their previous values.
    /// </summary>
    public void SaveControl()
    {
        // Example: stored true, the user unchecks the Endsumme row's sum and leaves the checkbox
        // checked. The row writes false, the checkbox equals the stored value, and the result
        // stays false. Toggling the checkbox instead makes its value win.
        var endSummeBefore = _dp.SettingsEndZus.PrintEndSumme;
        foreach (var row in dataGridView.Rows.Cast<DataGridViewRow>())
        {
            // Typ is read outside the try, so every row must carry a Typ value for the save to
            // complete.
            var typ = row.Cells["Typ"].Value.ToString();
            // Any failed cast or null cell skips the whole row, so that level's fields in `_dp`
            // stay unchanged. The typical case is a DBNull sum or conversion value.
            try
            {
                var summe = (bool)row.Cells["Summe"].Value;
                // Short-circuits when the compilation column is off. The cell, which SetDataGrid
                // leaves unset in that case, is then never cast, and false is stored.
                var zUsam = _settingsAbre.ColZusammenstellung && (bool)row.Cells["Zusammenstellung"].Value;
                var umrechnung = row.Cells["Umrechnung"].Value.ToString();
                // An unknown display text, or a disabled conversion column, saves None.
                UmrechnungDisplayMode umrechnungMode = _settingsAbre.ColUmrechnung && _comboBoxVocabulary.TryGetValue(umrechnung, out UmrechnungDisplayMode outparam) ? outparam : UmrechnungDisplayMode.None;

                // Matching depends on the Typ cell text set from each item's Name. These branches
                // take effect only if those names equal "Endsumme", the PosTyp FullDisplay strings
                // or "KG1" to "KG3".
                if (typ == "Endsumme")
                {
                    _dp.SettingsEndZus.PrintEndSumme = summe;
                    _dp.SettingsEndZus.PrintEndZusammenstellung = zUsam;
                    _dp.PrintUmrechnungEndSum = umrechnungMode;
                }

                if (typ == PosTyp.Hg.FullDisplay)
                {
                    _dp.PrintHgSumme = summe;
                    _dp.PrintHgZusammenstellung = zUsam;
                    _dp.PrintUmrechnungSupLevel2 = umrechnungMode;
                }

                if (typ == PosTyp.Og.FullDisplay)
                {
                    _dp.PrintOgSumme = summe;
                    _dp.PrintOgZusammenstellung = zUsam;
                    _dp.PrintUmrechnungSupLevel1 = umrechnungMode;
                }

                if (typ == PosTyp.Lg.FullDisplay)
                {
                    _dp.PrintLgSumme = summe;
                    _dp.PrintLgZusammenstellung = zUsam;
                    _dp.PrintUmrechnung = umrechnungMode;
                }

                if (typ == PosTyp.Ulg.FullDisplay)
                {
                    _dp.PrintUlgSumme = summe;
                    _dp.PrintUlgZusammenstellung = zUsam;
                    _dp.PrintUmrechnungSubLevel1 = umrechnungMode;
                }

                if (typ == PosTyp.UUlg.FullDisplay)
                {
                    _dp.PrintL3Summe = summe;
                    _dp.PrintL3Zusammenstellung = zUsam;
                    _dp.PrintUmrechnungSubLevel2 = umrechnungMode;
                }

                if (typ == PosTyp.UuUlg.FullDisplay)
                {
                    _dp.PrintL4Summe = summe;
                    _dp.PrintL4Zusammenstellung = zUsam;
                    _dp.PrintUmrechnungSubLevel3 = umrechnungMode;
                }

                if (typ == PosTyp.UuuUlg.FullDisplay)
                {
                    _dp.PrintL5Summe = summe;
                    _dp.PrintUmrechnungSubLevel4 = umrechnungMode;
                }

                if (typ == "KG1")
                {
                    _dp.PrintKgL1Sum = summe;
                    _dp.PrintKgL1Zusammenstellung = zUsam;
                }

                if (typ == "KG2")
                {
                    _dp.PrintKgL2Sum = summe;
                    _dp.PrintKgL2Zusammenstellung = zUsam;
                }

                if (typ == "KG3")
                {
                    _dp.PrintKgL3Sum = summe;
                }
            }
            catch
            {
                // ignored
            }
        }
        
        // Runs after the row loop. The checkbox overrides the PrintEndSumme written by the
        // "Endsumme" row only when it differs from the value stored before the loop.
        if (checkBoxEndzusammenstellung.Checked != endSummeBefore)
            _dp.SettingsEndZus.PrintEndSumme = checkBoxEndzusammenstellung.Checked;
        _dp.SummarizeNachlass = checkBoxSummarizeDiscounts.Checked;
    }

    /// <summary>
    ///     (Re-) Initializes the rows in the datagridview with the current values
    /// </summary>
    private void SetDataGrid()
    {
        // Rows are cleared before BeginLoadData. Every call therefore starts from an empty table
        // built from the current `_zusammenstellungRows`.
        dataGridView.DataTable.Rows.Clear();
        dataGridView.DataTable.BeginLoadData();
        dataGridView.SetColumnVisibility("Zusammenstellung", _settingsAbre.ColZusammenstellung);
        dataGridView.SetColumnVisibility("Umrechnung", _settingsAbre.ColUmrechnung);

        foreach (var uip in _zusammenstellungRows)
        {
            if (_settingsAbre.PrintByKg)
            {
                // KGs have no parents
                int[] gliederung = KostengruppenManager.SelectedKgFile.Gliederung;
                // Example: a Gliederung of {2, 2, 0} drops only the KG3 row. The array must have
                // at least three entries.
                if ((gliederung[0] <= 0 && uip.Name == "KG1") ||
                    (gliederung[1] <= 0 && uip.Name == "KG2") ||
                    (gliederung[2] <= 0 && uip.Name == "KG3"))
                {
                    continue;
                }
            }
            else
            {
                // Types might have no parents
                if (uip.PositionsTyp != PosTyp.None &&
                    (_settingsAbre.HighestTyp == null ||
                     _settingsAbre.HighestTyp > uip.PositionsTyp ||
                     (uip.PositionsTyp == PosTyp.Hg && _settingsAbre.PosStructure.StructureSuperL2.Length <= 0) ||
                     (uip.PositionsTyp == PosTyp.Og && _settingsAbre.PosStructure.StructureSuperL1.Length <= 0) ||
                     (uip.PositionsTyp == PosTyp.Lg && _settingsAbre.PosStructure.StructureL1.Length <= 0) ||
                     (uip.PositionsTyp == PosTyp.Ulg && _settingsAbre.PosStructure.StructureL2.Length <= 0) ||
                     (uip.PositionsTyp == PosTyp.UUlg && _settingsAbre.PosStructure.StructureL3.Length <= 0) ||
                     (uip.PositionsTyp == PosTyp.UuUlg && _settingsAbre.PosStructure.StructureL4.Length <= 0) ||
                     (uip.PositionsTyp == PosTyp.UuuUlg && _settingsAbre.PosStructure.StructureL5.Length <= 0)))
                {
                    continue;
                }
            }
            
            
            var newRow = dataGridView.DataTable.NewRow();

            // Filled from Index, not from the Id property set in InitList.
            newRow["Id"] = uip.Index;
            newRow["Typ"] = uip.Name;
            newRow["Summe"] = uip.Sum;

            if (_settingsAbre.ColZusammenstellung)
            {
                // Left unset when the column is hidden, which is why SaveControl must not cast
                // this cell then.
                newRow["Zusammenstellung"] = uip.Zusammenstellung;
            }
            
            // Reverse lookup from enum to display text. All four enum values listed in the
            // dictionary find a key.
            newRow["Umrechnung"] = _comboBoxVocabulary.FirstOrDefault(u => u.Value == uip.Umrechnung).Key;

            dataGridView.DataTable.Rows.Add(newRow);
        }

        dataGridView.DataTable.EndLoadData();

        dataGridView.PerformFormat();
        // Selecting the first row requires the multi-selection mode set in InitDataGrid.
        if (dataGridView.Rows.Count > 0)
        {
            dataGridView.SelectedRowsMulti.Add(dataGridView.Rows[0]);
        }
    }
    
    private void buttonEndZusammenstellung_Click(object sender, EventArgs e)
    {
        // Hands the dialog the current `_dp`'s end-compilation settings, so after ReInitControl it
        // edits the new object's settings. The dialog result is not checked.
        var tmpForm = new FormEndZusammenstellung(_dc, _dp.SettingsEndZus, _settingsAbre);

        tmpForm.ShowDialog();
    }

    public void SetUmrechnungsprozenteItems(bool set)
    {
        // Columns exist only after SetControl has run InitDataGrid. Before that, the call does
        // nothing.
        if (dataGridView.ColumnCount == 0) return;

        dataGridView.SetColumnVisibility("Umrechnung", set);
    }

    /// <summary>
    /// Settings for this control: the compilation and conversion columns are on, the discount
    /// branch of the painting handler is off. DiscountCol tells SetControl whether to offer
    /// discount summarizing. The base receives null as its fourth argument.
    /// </summary>
    public class ZusammenstellungUiSettingsAbre : ZusammenstellungUiSettings
    {
        public bool ColUmrechnung;
        public NachlassCollection DiscountCol;

        public ZusammenstellungUiSettingsAbre(PositionCollection positions, ParamsUi uip, PrintOutputType pot, NachlassCollection discountCol, bool ogUnited) : base(positions, uip, pot, null, ogUnited)
        {
            ColZusammenstellung = true;
            ColUmrechnung = true;
            ColNachlass = false;
            DiscountCol = discountCol;
        }
    }

    /// <summary>
    /// Adds the per-row conversion display mode, which InitList fills from `_dp` and SetDataGrid
    /// shows as combo text.
    /// </summary>
    public class ZusammenstellungDgvItemAbre : ZusammenstellungDgvItem
    {
        public UmrechnungDisplayMode Umrechnung;
    }
}
