/*
 * Lets the user choose which sums, group summaries (Zusammenstellungen) and discounts a printout
 * shows, reading them from and writing them back to a DruckParamsPosition. SetControl copies the
 * end-summary flags into the check boxes, decides whether the Skonto and discount-summary rows
 * appear, and builds the row list and the grid columns. The grid rows themselves are filled only
 * by SetDataGrid, which UpdateOptionsSetExternal calls after it refreshes the bidder, the highest
 * level and the cost-group mode. SaveControl writes everything back, mapping each grid row to its
 * DruckParamsPosition fields by the text in its Typ cell.
 */
namespace AVALibrary.PrintUi.TabPrint.TabPrintComponents
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using static LanbeVio.Config.Datatypes.PrintEnums;
    using LanbeVio.Config.Output;
    using LanbeVio.DataTypes;
    using LanbeVio.DataTypes.Lb;
    using LanbeVio.DataTypes.Pos;
    using LanbeVio.DataTypes.Pos.Enums;
    using LanbeVio.DataTypes.Project;
    using LanbeVio.Logics;
    using LanbeVio.Reporting.Logics;
    using LanbeVio.UiControls.DataGrid;
    using DataGridColumnExtensions = LanbeVio.UiControls.DataGrid.DataGridColumnExtensions;

    public partial class ZusammenstellungControl : LanbeVio.UiControls.AvaUserControl
    {
        #region Private variables

        /// <summary>
        /// Kept from SetControl and passed to FormEndZusammenstellung; its Project.Spiegel can
        /// decide Skonto availability in GetSkontoExisting.
        /// </summary>
        private LanbeVio.DataControl _dc;
        /// <summary>
        /// Candidate rows built by InitList from _dp; SetDataGrid filters them into the grid, so
        /// InitList must run before SetDataGrid.
        /// </summary>
        private List<ZusammenstellungDgvItem> _zusammenstellungRows;
        /// <summary>
        /// Read by SetControl and InitList, written by SaveControl and GetSkontoExisting;
        /// ReInitControl can replace it.
        /// </summary>
        private DruckParamsPosition _dp;
        /// <summary>
        /// Null until SetControl, which ApplyDynamicLayout checks for; the same instance is handed
        /// to FormEndZusammenstellung.
        /// </summary>
        private ZusammenstellungUiSettings _settings;
        /// <summary>
        /// Starts true so the discount-summary layout row stays visible until SetControl computes
        /// the real value.
        /// </summary>
        private bool _showSummarizeDiscounts = true;
        #endregion
        #region Construction

        public ZusammenstellungControl()
        {
            this.InitializeComponent();
            CaptureDesignerLayoutBaseline();
        }

        /// <summary>
        /// Column 1 holds buttonEndZusammenstellung, so its width follows the scaled icon-button
        /// width rather than the designer's fixed 32 pixels; row visibility is then reapplied.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            tableLayoutPanelZusammenstellung.ColumnStyles[1].Width = DpiLayout.ScaleWidth(LanbeVio.UiControls.AvaLayout.IconButton.Width);
            ApplyDynamicLayout();
        }

        /// <summary>
        /// Must run before UpdateOptionsSetExternal and SaveControl, which dereference _settings
        /// and _dp.
        /// </summary>
        public void SetControl(LanbeVio.DataControl dc, DruckParamsPosition dpp, ZusammenstellungUiSettings settings)
        {
            this._dc = dc;
            this._settings = settings;
            this._dp = dpp;

            
            // Assigning Checked raises the CheckedChanged handlers only when the value actually
            // changes.
            checkBoxEndsumme.Checked = _dp.SettingsEndZus.PrintEndSumme;
            checkBoxEndDiscount.Checked = _dp.SettingsEndZus.PrintEndNachlass;
            checkBoxEndZusammenstellung.Checked = _dp.SettingsEndZus.PrintEndZusammenstellung;
            checkBoxPrintEndsummeBrutto.Checked = _dp.SettingsEndZus.PrintTax;

            // GetSkontoExisting already clears PrintSkonto when Skonto is unavailable, so SetForm
            // receives false for that flag in that case.
            var showSkonto = GetSkontoExisting();

            if (!showSkonto)
            {
                _dp.SettingsEndZus.PrintSkonto = false;
            }

            printOptionSkonto1.SetForm(showSkonto, _dp.SettingsEndZus.PrintSkontoVonNetto, _dp.SettingsEndZus.PrintSkonto);

            checkBoxSummarizeDiscounts.Checked = _dp.SummarizeNachlass;
            // Cost estimates (Kostenschaetzung) hide both the end-discount box and the Skonto
            // option; ApplyDynamicLayout hides layout row 3, which holds the Skonto option, for
            // the same case.
            checkBoxEndDiscount.Visible = printOptionSkonto1.Visible = _settings.Pot != PrintOutputType.Kostenschaetzung;
            // Computed before ApplyDynamicLayout, which reads it to show or hide row 6.
            _showSummarizeDiscounts = IsNachlassSummarizeRequired();
            checkBoxSummarizeDiscounts.Visible = _showSummarizeDiscounts;
            ApplyDynamicLayout();

            // Only builds the row list and the columns; the grid stays empty until
            // UpdateOptionsSetExternal calls SetDataGrid.
            InitList();
            InitDataGrid();
        }

        private void ApplyDynamicLayout()
        {
            // Without a window handle nothing is changed; ApplyCustomDpiLayout calls this method
            // again.
            if (!IsHandleCreated)
            {
                return;
            }

            // Before SetControl _settings is null, so only the discount-summary row is handled.
            if (_settings != null)
            {
                // Row 3 holds printOptionSkonto1 and row 6 checkBoxSummarizeDiscounts, matching
                // the designer's Controls.Add positions.
                DpiLayout.SetTableLayoutRowVisible(
                    tableLayoutPanelZusammenstellung,
                    3,
                    _settings.Pot != PrintOutputType.Kostenschaetzung);
            }

            DpiLayout.SetTableLayoutRowVisible(
                tableLayoutPanelZusammenstellung,
                6,
                _showSummarizeDiscounts);
        }

        private bool GetSkontoExisting()
        {
            // Skonto is offered when the current bidder has existing Skonto data or the output is
            // a Kalkulation; a missing bidder or missing SkontoData counts as no Skonto.
            var show = _settings.CurrentBieter?.SkontoData is { IsExisting: true }
                       || _settings.Pot == PrintOutputType.Kalkulation;

            if (_dc.Project.Spiegel != null)
            {
                // For Kalkulation and LvAuftrag a present Spiegel overrides the first result in
                // both directions. Example: LvAuftrag, bidder SkontoData.IsExisting true, Spiegel
                // IsSkontoExisting false, result false.
                if (_settings.Pot == PrintOutputType.Kalkulation || _settings.Pot == PrintOutputType.LvAuftrag)
                {
                    show = _dc.Project.Spiegel.IsSkontoExisting; // Spiegel first
                }
            }

            // Side effect shared by every caller, including the Endsumme check-box handler: the
            // stored Skonto flag is cleared whenever Skonto is unavailable.
            if (!show)
            {
                _dp.SettingsEndZus.PrintSkonto = false;
            }

            return show;
        }

        private bool IsNachlassSummarizeRequired()
        {
            // Summarizing discounts is offered only for the remaining output types with a current
            // bidder, and then only when that bidder's discounts allow it.
            if (_settings.Pot == PrintOutputType.Kalkulation ||
                _settings.Pot == PrintOutputType.LvAuftrag ||
                _settings.Pot == PrintOutputType.Kostenschaetzung ||
                _settings.Pot == PrintOutputType.Kalkulation ||
                _settings.CurrentBieter == null)
            {
                return false;
            }

            return _settings.CurrentBieter.Discounts.IsSummarizePossible;
        }

        /// <summary>
        /// Only swaps the parameter object; check boxes and rows keep the old values until
        /// SetControl or InitList runs again, while SaveControl writes into the new object.
        /// </summary>
        public void ReInitControl(DruckParamsPosition dpp)
        {
            this._dp = dpp;
        }

        private void InitList()
        {
            // Cost-group mode yields three rows named KG1 to KG3; level mode yields seven rows
            // named by position type. Ids run from 1 in list order.
            if (_settings.PrintByKg)
            {
                _zusammenstellungRows = new List<ZusammenstellungDgvItem>
                {
                    new ZusammenstellungDgvItem
                    {
                        // The deepest row never offers Zusammenstellung (false here), and the
                        // CellPainting handler blanks the Zusammenstellung cell of the last grid
                        // row.
                        Id = 1, Name = "KG1",
                        Sum = _dp.PrintKgL1Sum,
                        Zusammenstellung = _dp.PrintKgL1Zusammenstellung
                    },
                    new ZusammenstellungDgvItem
                    {
                        Id = 2, Name = "KG2",
                        Sum = _dp.PrintKgL2Sum,
                        Zusammenstellung = _dp.PrintKgL2Zusammenstellung
                    },
                    new ZusammenstellungDgvItem
                    {
                        Id = 3, Name = "KG3",
                        Sum = _dp.PrintKgL3Sum,
                        Zusammenstellung = false
                    }
                };
            }
            else
            {
                _zusammenstellungRows = new List<ZusammenstellungDgvItem>
                {
                    new ZusammenstellungDgvItem
                    {
                        // Only the top four levels carry a Nachlass flag;
                        // DataGridViewOnCellPainting blanks the Nachlass cell for every other row.
                        Id = 1, PositionsTyp = PosTyp.Hg,
                        Sum = _dp.PrintHgSumme,
                        Zusammenstellung = _dp.PrintHgZusammenstellung,
                        Nachlass = _dp.PrintHgNachlass
                    },
                    new ZusammenstellungDgvItem
                    {
                        Id = 2, PositionsTyp = PosTyp.Og,
                        Sum = _dp.PrintOgSumme,
                        Zusammenstellung = _dp.PrintOgZusammenstellung,
                        Nachlass = _dp.PrintOgNachlass
                    },
                    new ZusammenstellungDgvItem
                    {
                        Id = 3, PositionsTyp = PosTyp.Lg,
                        Sum = _dp.PrintLgSumme,
                        Zusammenstellung = _dp.PrintLgZusammenstellung,
                        Nachlass = _dp.PrintLgNachlass
                    },
                    new ZusammenstellungDgvItem
                    {
                        Id = 4, PositionsTyp = PosTyp.Ulg,
                        Sum = _dp.PrintUlgSumme,
                        Zusammenstellung = _dp.PrintUlgZusammenstellung,
                        Nachlass = _dp.PrintUlgNachlass
                    },
                    new ZusammenstellungDgvItem
                    {
                        Id = 5, PositionsTyp = PosTyp.UUlg,
                        Sum = _dp.PrintL3Summe,
                        Zusammenstellung = _dp.PrintL3Zusammenstellung
                    },
                    new ZusammenstellungDgvItem
                    {
                        Id = 6, PositionsTyp = PosTyp.UuUlg,
                        Sum = _dp.PrintL4Summe,
                        Zusammenstellung = _dp.PrintL4Zusammenstellung
                    },
                    new ZusammenstellungDgvItem
                    {
                        Id = 7, PositionsTyp = PosTyp.UuuUlg,
                        Sum = _dp.PrintL5Summe,
                        Zusammenstellung = false
                    }
                };
            }
        }

        /// <summary>
        /// Aktualisierte Daten von außen übermitteln
        /// </summary>
        /// <param name="pt">Positionstyp</param>
        /// <param name="printByKg">Ausdruck nach Kostengruppen</param>
        /// <param name="currentBieter">Aktueller Bieter</param>
        public void UpdateOptionsSetExternal(PosTyp pt, bool printByKg, BieterClass currentBieter = null)
        {
            // Updates the shared settings in place, then rebuilds the row list from _dp, so
            // unsaved grid edits are replaced by the values stored in _dp.
            _settings.CurrentBieter = currentBieter;
            _settings.HighestTyp = pt;
            _settings.PrintByKg = printByKg;
            InitList();

            // Skonto availability depends on the new bidder, so it is recomputed and the option
            // redrawn before the grid is refilled.
            var showSkonto = GetSkontoExisting();
            printOptionSkonto1.SetForm(showSkonto, 
                _dp.SettingsEndZus.PrintSkontoVonNetto,
                _dp.SettingsEndZus.PrintSkonto);

            // The Skonto option stays disabled while Endsumme is unchecked, as in
            // checkBoxEndsumme_CheckedChanged.
            printOptionSkonto1.EnableControl = showSkonto & checkBoxEndsumme.Checked;
            
            SetDataGrid();
        }

        #endregion
        #region Handles

        public class ZusammenstellungUiSettings
        {
            /// <summary>
            /// Its per-level structure lengths decide in SetDataGrid which level rows appear.
            /// </summary>
            public PosNumberPrintStructure PosStructure;
            /// <summary>
            /// Level rows whose type compares lower than this are left out of the grid; null hides
            /// all level rows.
            /// </summary>
            public PosTyp HighestTyp;
            public ParamsUi Uip;
            public bool PrintByKg;
            public bool ColZusammenstellung;
            public bool ColNachlass;
            public PrintOutputType Pot;
            public BieterClass CurrentBieter;

            public ZusammenstellungUiSettings(PositionCollection positions, ParamsUi uip, PrintOutputType pot, BieterClass currentBieter = null, bool ogUnited = false)
            {
                PosStructure =new PosNumberPrintStructure(positions, ogUnited);
                Uip = uip;
                Pot = pot;

                // Column flags come only from the output type: Spiegel shows Zusammenstellung,
                // Kalkulation shows Zusammenstellung and Nachlass, all other types neither.
                if (pot == PrintOutputType.Spiegel)
                {
                    ColZusammenstellung = true;
                }
                else if (pot == PrintOutputType.Kalkulation)
                {
                    ColZusammenstellung = true;
                    ColNachlass = true;
                }

                CurrentBieter = currentBieter;
            }
        }

        /// <summary>
        /// Defines the table columns, then binds grid columns to them by DataPropertyName; Id is
        /// hidden, and the Summe column's width comes from its header text measured in the main
        /// window font.
        /// </summary>
        private void InitDataGrid()
        {
            dataGridView.InitDataTable(_settings.Uip);
            dataGridView.AutoGenerateColumns = false;

            dataGridView.InitDataColumns("Id"
                , "Typ"
                , "Summe".AsBool()
                , "Zusammenstellung".AsBool()
                , "Nachlass".AsBool()
                );

            // Blanks cells whose option has no matching DruckParamsPosition field.
            dataGridView.CellPainting += DataGridViewOnCellPainting;
            
            // Columns      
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
            dataGridView.SetCheckboxColumn("Zusammenstellung",
                false,
                0,
                false,
                null,
                Properties.Resources.ZusammenstellungControl_ColZusammenstellung,
                90,
                true,
                false);

            var colNachlass = new DataGridViewCheckBoxColumn
            {
                DataPropertyName = "Nachlass",
                Name = "Nachlass"
            };
            dataGridView.Columns.Add(colNachlass);
            dataGridView.SetCheckboxColumn("Nachlass",
                false,
                0,
                false,
                null,
                Properties.Resources.ZusammenstellungControl_ColNachlass,
                80,
                true,
                false);

            dataGridView.SetHiddenColumn("Id");
            dataGridView.SetColumn("Typ", Properties.Resources.ZusammenstellungControl_ColTyp, AvaDataType.AvaString, 80, true, true, true, false);
            dataGridView.SetCheckboxColumn("Summe", 
                false,
                0,
                false,
                null,
                Properties.Resources.ZusammenstellungControl_ColSumme,
                LanbeVio.Logics.PrintUtils.GetStringLengthDisplay(Properties.Resources.ZusammenstellungControl_ColSumme, _settings.Uip.FMainWindow.Font),
                true,
                false);

            // Replaces the designer's NoSelection so SetDataGrid can preselect the first row
            // through SelectedRowsMulti.
            dataGridView.SelectionMode = AvaSelectionMode.MultiSelection;
        }

        private void DataGridViewOnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells keep default painting.
            if (e.RowIndex == -1)
            {
                return;
            }

            // Painting only background and border hides the check box, and marking the event
            // handled stops default painting. The blanked row is whichever is last after
            // SetDataGrid's filtering, e.g. UuUlg when StructureL5 is empty.
            if (_settings.ColZusammenstellung && 
                e.ColumnIndex == dataGridView.GetColumn("Zusammenstellung").Index &&
                e.RowIndex == dataGridView.RowCount - 1)
            {
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
                e.Handled = true;
            }

            // Nachlass applies only to Hg, Og, Lg and Ulg rows, compared by display text; KG rows
            // are therefore always blanked here.
            if (_settings.ColNachlass && e.ColumnIndex == dataGridView.GetColumn("Nachlass").Index)
            {
                var typ = dataGridView.Rows[e.RowIndex].Cells["Typ"].Value.ToString();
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
        /// Writes the end-summary boxes, the Skonto option and each grid row back into _dp. Levels
        /// filtered out of the grid are not touched and keep their stored values.
        /// </summary>
        public void SaveControl()
        {
            _dp.SettingsEndZus.PrintEndSumme = checkBoxEndsumme.Checked;
            _dp.SettingsEndZus.PrintEndZusammenstellung = checkBoxEndZusammenstellung.Checked;
            _dp.SettingsEndZus.PrintEndNachlass = checkBoxEndDiscount.Checked;
            _dp.SettingsEndZus.PrintTax = checkBoxPrintEndsummeBrutto.Checked;

            printOptionSkonto1.SaveForm(
                out _dp.SettingsEndZus.PrintSkonto,
                out _dp.SettingsEndZus.PrintSkontoVonNetto);

            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // The Typ text is the only link back to the fields, so it must stay equal to the
                // Name that SetDataGrid wrote.
                var typ = row.Cells["Typ"].Value.ToString();
                try
                {
                    // All three values are read before any assignment, so a cell holding no bool
                    // (for example DBNull) throws inside the try and leaves that row's fields
                    // unchanged.
                    var summe = (bool)row.Cells["Summe"].Value;
                    // Short-circuiting skips hidden columns, whose cells were never filled, and
                    // saves false for them.
                    var zus = _settings.ColZusammenstellung && (bool)row.Cells["Zusammenstellung"].Value;
                    var nla = _settings.ColNachlass && (bool)row.Cells["Nachlass"].Value;
                    if (typ == PosTyp.Hg.FullDisplay)
                    {
                        _dp.PrintHgSumme = summe;
                        _dp.PrintHgZusammenstellung = zus;
                        _dp.PrintHgNachlass = nla;
                    }

                    if (typ == PosTyp.Og.FullDisplay)
                    {
                        _dp.PrintOgSumme = summe;
                        _dp.PrintOgZusammenstellung = zus;
                        _dp.PrintOgNachlass = nla;
                    }

                    if (typ == PosTyp.Lg.FullDisplay)
                    {
                        _dp.PrintLgSumme = summe;
                        _dp.PrintLgZusammenstellung = zus;
                        _dp.PrintLgNachlass = nla;
                    }

                    if (typ == PosTyp.Ulg.FullDisplay)
                    {
                        _dp.PrintUlgSumme = summe;
                        _dp.PrintUlgZusammenstellung = zus;
                        _dp.PrintUlgNachlass = nla;
                    }

                    if (typ == PosTyp.UUlg.FullDisplay)
                    {
                        _dp.PrintL3Summe = summe;
                        _dp.PrintL3Zusammenstellung = zus;
                    }

                    if (typ == PosTyp.UuUlg.FullDisplay)
                    {
                        _dp.PrintL4Summe = summe;
                        _dp.PrintL4Zusammenstellung = zus;
                    }

                    if (typ == PosTyp.UuuUlg.FullDisplay)
                    {
                        _dp.PrintL5Summe = summe;
                    }

                    if (typ == "KG1")
                    {
                        _dp.PrintKgL1Sum = summe;
                        _dp.PrintKgL1Zusammenstellung = zus;
                    }

                    if (typ == "KG2")
                    {
                        _dp.PrintKgL2Sum = summe;
                        _dp.PrintKgL2Zusammenstellung = zus;
                    }

                    if (typ == "KG3")
                    {
                        _dp.PrintKgL3Sum = summe;
                    }
                }
                catch
                {
                }
            }

            // Saved even when the check box is hidden.
            _dp.SummarizeNachlass = checkBoxSummarizeDiscounts.Checked;
        }
        private void SetDataGrid()
        {
            // Clears rows but keeps the columns from InitDataGrid; BeginLoadData suspends
            // notifications and constraints until EndLoadData.
            dataGridView.DataTable.Rows.Clear();
            dataGridView.DataTable.BeginLoadData();

            // Visibility is reapplied on each fill from the flags fixed in the settings
            // constructor.
            dataGridView.SetColumnVisibility("Zusammenstellung", _settings.ColZusammenstellung);
            dataGridView.SetColumnVisibility("Nachlass", _settings.ColNachlass);

            foreach (var p in _zusammenstellungRows)
            {
                if (_settings.PrintByKg)
                {
                    // A cost-group level whose Gliederung entry is zero or less is not shown; e.g.
                    // Gliederung {3, 2, 0} shows only KG1 and KG2.
                    var gliederung = KostengruppenManager.SelectedKgFile.Gliederung;
                    if ((gliederung[0] <= 0 && p.Name == "KG1") || (gliederung[1] <= 0 && p.Name == "KG2")
                                                                || (gliederung[2] <= 0 && p.Name == "KG3"))
                    {
                        continue;
                    }
                }
                else if (_settings.HighestTyp == null || _settings.HighestTyp > p.PositionsTyp ||
                    (p.PositionsTyp == PosTyp.Hg && _settings.PosStructure.StructureSuperL2.Length <= 0)
                    || (p.PositionsTyp == PosTyp.Og && _settings.PosStructure.StructureSuperL1.Length <= 0)
                    || (p.PositionsTyp == PosTyp.Lg && _settings.PosStructure.StructureL1.Length <= 0)
                    || (p.PositionsTyp == PosTyp.Ulg && _settings.PosStructure.StructureL2.Length <= 0)
                    || (p.PositionsTyp == PosTyp.UUlg && _settings.PosStructure.StructureL3.Length <= 0)
                    || (p.PositionsTyp == PosTyp.UuUlg && _settings.PosStructure.StructureL4.Length <= 0)
                    || (p.PositionsTyp == PosTyp.UuuUlg && _settings.PosStructure.StructureL5.Length <= 0)
                    )
                {
                    // A level row is skipped when HighestTyp is null, when its type compares lower
                    // than HighestTyp, or when the position structure has no entry for that level.
                    continue;
                }

                var rowD = dataGridView.DataTable.NewRow();
                // Id receives the two-digit Index string (Id 3 gives "03") rather than the int.
                rowD["Id"] = p.Index;
                rowD["Typ"] = p.Name;
                rowD["Summe"] = p.Sum;
                // Cells of hidden columns stay DBNull; SaveControl never reads them because it
                // checks the same flags.
                if (_settings.ColZusammenstellung)
                {
                    rowD["Zusammenstellung"] = p.Zusammenstellung;
                }
                if (_settings.ColNachlass)
                {
                    rowD["Nachlass"] = p.Nachlass;
                }

                dataGridView.DataTable.Rows.Add(rowD);
            }

            dataGridView.DataTable.EndLoadData();
            dataGridView.PerformFormat();
            // Preselects the first row only when some row survived filtering; an empty grid gets
            // no selection.
            if (dataGridView.Rows.Count > 0)
            {
                // ReSharper disable once PossibleNullReferenceException
                dataGridView.SelectedRowsMulti.Add(dataGridView.Rows[0]);
            }
        }

        /// <summary>
        /// Struktur für die Dgv
        /// </summary>
        public class ZusammenstellungDgvItem
        {
            /// <summary>
            /// Id
            /// </summary>
            public int Id;
            /// <summary>
            /// Summe drucken?
            /// </summary>
            public bool Sum;
            /// <summary>
            /// Zusammenstellung drucken?
            /// </summary>
            public bool Zusammenstellung;
            /// <summary>
            /// Nachlass aufführen?
            /// </summary>
            public bool Nachlass;
            /// <summary>
            /// Positionsebene
            /// </summary>
            public PosTyp PositionsTyp;

            private string _name;
            /// <summary>
            /// Name Typ
            /// </summary>
            public string Name
            {
                // An explicit name (the KG rows) wins; otherwise None shows the Endsumme resource
                // text and every other type its FullDisplay.
                get
                {
                    if (!string.IsNullOrEmpty(_name))
                    {
                        return _name;
                    }

                    return PositionsTyp == PosTyp.None ? Properties.Resources.ZusammenstellungDgvItem_Endsumme : PositionsTyp.FullDisplay;
                }
                set => _name = value;
            }

            /// <summary>
            /// Two-digit text of Id, written into the grid's Id cell.
            /// </summary>
            public string Index => Id.ToString("00");
        }

        private void buttonEndZusammenstellung_Click(object sender, EventArgs e)
        {
            // Opens modally with the same end-summary settings; the button is enabled only while
            // End-Zusammenstellung is checked.
            new FormEndZusammenstellung(_dc, _dp.SettingsEndZus, _settings).ShowDialog();
        }

        private void checkBoxEndsumme_CheckedChanged(object sender, EventArgs e)
        {
            // Brutto and End-Zusammenstellung need Endsumme checked and enabled; the Skonto option
            // additionally needs Skonto to exist, and GetSkontoExisting may clear the stored
            // Skonto flag.
            checkBoxPrintEndsummeBrutto.Enabled = checkBoxEndZusammenstellung.Enabled = checkBoxEndsumme.Checked && checkBoxEndsumme.Enabled;
            printOptionSkonto1.EnableControl = GetSkontoExisting() && checkBoxEndsumme.Checked && checkBoxEndsumme.Enabled;
        }

        private void checkBoxPrintEndsummeBrutto_CheckedChanged(object sender, EventArgs e)
        {
            // Brutto Skonto is offered only while the Brutto box is both enabled and checked.
            printOptionSkonto1.EnableBrutto = checkBoxPrintEndsummeBrutto.Enabled && checkBoxPrintEndsummeBrutto.Checked;
        }

        private void checkBoxEndZusammenstellung_CheckedChanged(object sender, EventArgs e)
        {
            // Follows Checked alone, independent of Endsumme.
            buttonEndZusammenstellung.Enabled = checkBoxEndZusammenstellung.Checked;
        }
        #endregion
    }
}
