/*
 * Dialog for editing which summary levels of a SettingsEndZusammenstellung are printed and with
 * which background color. On Load, InitDataGrid builds the grid columns first. InitList then
 * builds option records seeded from _sez, with three cost-group levels when _zus.PrintByKg is set
 * and seven position-type levels otherwise. SetDataGrid turns into rows only those levels the
 * current structure actually has. Okay runs SaveForm, which reads the rows back and writes each
 * Aktiv flag and color into _sez by reflection, using property names carried in the rows. Cancel
 * never reaches SaveForm, so _sez is left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using static AVALibrary.PrintUi.TabPrint.TabPrintComponents.ZusammenstellungControl;

namespace AVALibrary.PrintUi;

public partial class FormEndZusammenstellung : AvaForm
{
    /// <summary>
    /// One selectable level: the values shown in a grid row, plus the names of the _sez properties
    /// that the row's checkbox and color are written back to.
    /// </summary>
    public class ZusammenstellungOptionUiEnd
    {
        public int Id;
        public bool Aktiv;
        public string BgColorPropertyName;
        public string BoolPropertyName;
        private string? _name;
        public PosTyp PositionTyp;
        public Color BackColor;

        public string Name
        {
            // Cost-group options set an explicit name such as "KG1". Position-type options leave
            // it empty, so the PosTyp's FullDisplay text is shown instead.
            get => string.IsNullOrEmpty(_name) ? PositionTyp.FullDisplay : _name;
            set => _name = value;
        }

        /// <summary>
        /// Two-digit text for the Id column, e.g. Id 3 gives "03".
        /// </summary>
        public string Index => Id.ToString("00");
    }

    private readonly SettingsEndZusammenstellung _sez;
    private readonly ZusammenstellungUiSettings _zus;
    /// <summary>
    /// Assigned by InitList during Load; it is null until the form has loaded.
    /// </summary>
    private List<ZusammenstellungOptionUiEnd> _zusammenstellungOptions = null!;

    public FormEndZusammenstellung(DataControl dc, SettingsEndZusammenstellung sez, ZusammenstellungUiSettings settings) :
        base(dc, null, false)
    {
        // SaveForm writes into this object; the constructor only keeps the reference.
        _sez = sez;
        _zus = settings;
        InitializeComponent();
    }

    private void buttonOkay_Click(object sender, EventArgs e)
    {
        // Saving must come before Close so the grid's DataTable is still intact when it is read.
        SaveForm();
        Close();
    }


    private void FormEndZusammenstellung_Load(object sender, EventArgs e)
    {
        // Order matters: SetDataGrid needs both the columns from InitDataGrid and the list from
        // InitList.
        InitDataGrid();
        InitList();
        SetDataGrid();
    }

    #region Methodes

    private void InitDataGrid()
    {
        dataGridView.InitDataTable(_zus.Uip);
        // With auto-generation off, the grid shows only the three columns added below. Id and the
        // two property-name columns exist only in the DataTable, where SaveForm reads them back.
        dataGridView.AutoGenerateColumns = false;
        dataGridView.InitDataColumns("Id", "BoolPropertyName", "ColorPropertyName", "Typ", "Aktiv".AsBool(),
            "Hintergrundfarbe".AsColor());

        DataGridViewTextBoxColumn colTyp = new()
        {
            DataPropertyName = "Typ",
            Name = "Typ"
        };

        DataGridViewCheckBoxColumn chkAktiv = new()
        {
            DataPropertyName = "Aktiv",
            Name = "Aktiv"
        };


        DataGridViewColorPickerColumn dgvBgColor = new()
        {
            DataPropertyName = "Hintergrundfarbe",
            Name = "Hintergrundfarbe",
            CellTemplate = new DataGridViewColorPickerCell()
        };

        dataGridView.Columns.AddRange(colTyp, chkAktiv);
        dataGridView.Columns.Add(dgvBgColor);

        dataGridView.SetColumn("Typ", Properties.Resources.FormEndZusammenstellung_ColTyp, AvaDataType.String, 80, true,
            true, true, false);
        dataGridView.SetCheckboxColumn("Aktiv", false, 0, false, null,
            Properties.Resources.FormEndZusammenstellung_ColAktiv, 50, true, false);
        dataGridView.SetColumn("Hintergrundfarbe", Properties.Resources.FormEndZusammenstellung_ColHintergrundfarbe,
            AvaDataType.String, 140, false, false, false, false);
        // Cells start editing as soon as they get focus, so the checkbox and color picker respond
        // without a separate edit step.
        dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
        // Replaces the single-selection mode set in the designer.
        dataGridView.SelectionMode = AvaSelectionMode.MultiSelection;
    }

    /// <summary>
    /// The list is fixed per mode; SetDataGrid later drops levels that do not apply.
    /// </summary>
    private void InitList()
    {
        if (_zus.PrintByKg)
        {
            _zusammenstellungOptions =
            [
                new ZusammenstellungOptionUiEnd
                {
                    // nameof keeps these strings equal to _sez's real property names, which
                    // SaveForm later resolves by reflection.
                    Id = 1, BoolPropertyName = nameof(_sez.PrintKg1), BgColorPropertyName = nameof(_sez.BgColorKg1),
                    Name = "KG1", Aktiv = _sez.PrintKg1, BackColor = _sez.BgColorKg1
                },
                new ZusammenstellungOptionUiEnd
                {
                    Id = 2, BoolPropertyName = nameof(_sez.PrintKg2), BgColorPropertyName = nameof(_sez.BgColorKg2),
                    Name = "KG2", Aktiv = _sez.PrintKg2, BackColor = _sez.BgColorKg2
                },
                new ZusammenstellungOptionUiEnd
                {
                    Id = 3, BoolPropertyName = nameof(_sez.PrintKg3), BgColorPropertyName = nameof(_sez.BgColorKg3),
                    Name = "KG3", Aktiv = _sez.PrintKg3, BackColor = _sez.BgColorKg3
                }
            ];
            // Cost-group mode ends here; position types are not offered at the same time.
            return;
        }

        _zusammenstellungOptions =
        [
            new ZusammenstellungOptionUiEnd
            {
                // Ids 5 to 7 pair the L3, L4 and L5 settings with PosTyp UUlg, UuUlg and UuuUlg;
                // the pairing exists only in this list.
                Id = 1, BoolPropertyName = nameof(_sez.PrintHg), BgColorPropertyName = nameof(_sez.BgColorHg),
                PositionTyp = PosTyp.Hg, Aktiv = _sez.PrintHg, BackColor = _sez.BgColorHg
            },
            new ZusammenstellungOptionUiEnd
            {
                Id = 2, BoolPropertyName = nameof(_sez.PrintOg), BgColorPropertyName = nameof(_sez.BgColorOg),
                PositionTyp = PosTyp.Og, Aktiv = _sez.PrintOg, BackColor = _sez.BgColorOg
            },
            new ZusammenstellungOptionUiEnd
            {
                Id = 3, BoolPropertyName = nameof(_sez.PrintLg), BgColorPropertyName = nameof(_sez.BgColorLg),
                PositionTyp = PosTyp.Lg, Aktiv = _sez.PrintLg, BackColor = _sez.BgColorLg
            },
            new ZusammenstellungOptionUiEnd
            {
                Id = 4, BoolPropertyName = nameof(_sez.PrintUlg), BgColorPropertyName = nameof(_sez.BgColorUlg),
                PositionTyp = PosTyp.Ulg, Aktiv = _sez.PrintUlg, BackColor = _sez.BgColorUlg
            },
            new ZusammenstellungOptionUiEnd
            {
                Id = 5, BoolPropertyName = nameof(_sez.PrintL3), BgColorPropertyName = nameof(_sez.BgColorL3),
                PositionTyp = PosTyp.UUlg, Aktiv = _sez.PrintL3, BackColor = _sez.BgColorL3
            },
            new ZusammenstellungOptionUiEnd
            {
                Id = 6, BoolPropertyName = nameof(_sez.PrintL4), BgColorPropertyName = nameof(_sez.BgColorL4),
                PositionTyp = PosTyp.UuUlg, Aktiv = _sez.PrintL4, BackColor = _sez.BgColorL4
            },
            new ZusammenstellungOptionUiEnd
            {
                Id = 7, BoolPropertyName = nameof(_sez.PrintL5), BgColorPropertyName = nameof(_sez.BgColorL5),
                PositionTyp = PosTyp.UuuUlg, Aktiv = _sez.PrintL5, BackColor = _sez.BgColorL5
            }
        ];
    }

    private void SetDataGrid()
    {
        // Clearing first keeps a repeated call from duplicating rows.
        dataGridView.DataTable.Rows.Clear();
        dataGridView.DataTable.BeginLoadData();

        foreach (var n in _zusammenstellungOptions)
        {
            if (_zus.PrintByKg)
            {
                // Entries 0 to 2 of Gliederung stand for KG1 to KG3. A value of zero or less hides
                // that level, e.g. with {3, 2, 0} the KG3 row is skipped.
                var selectedKg = KostengruppenManager.SelectedKgFile.Gliederung;

                if ((selectedKg[0] <= 0 && n.Name == "KG1") ||
                    (selectedKg[1] <= 0 && n.Name == "KG2") ||
                    (selectedKg[2] <= 0 && n.Name == "KG3"))
                {
                    continue;
                }
            }
            else
            {
                // A level is skipped when no highest type is known, when its PosTyp compares below
                // HighestTyp, or when its matching structure string is empty.
                if (_zus.HighestTyp == null || _zus.HighestTyp > n.PositionTyp ||
                    !((n.PositionTyp == PosTyp.Hg && _zus.PosStructure.StructureSuperL2.Length > 0) ||
                      (n.PositionTyp == PosTyp.Og && _zus.PosStructure.StructureSuperL1.Length > 0) ||
                      (n.PositionTyp == PosTyp.Lg && _zus.PosStructure.StructureL1.Length > 0) ||
                      (n.PositionTyp == PosTyp.Ulg && _zus.PosStructure.StructureL2.Length > 0) ||
                      (n.PositionTyp == PosTyp.UUlg && _zus.PosStructure.StructureL3.Length > 0) ||
                      (n.PositionTyp == PosTyp.UuUlg && _zus.PosStructure.StructureL4.Length > 0) ||
                      (n.PositionTyp == PosTyp.UuuUlg && _zus.PosStructure.StructureL5.Length > 0)))
                {
                    continue;
                }
            }

            // Row fields mirror the option, including both property names, so SaveForm can map the
            // row back without the original list.
            var row = dataGridView.DataTable.NewRow();
            row["Id"] = n.Index;
            row["BoolPropertyName"] = n.BoolPropertyName;
            row["ColorPropertyName"] = n.BgColorPropertyName;
            row["Typ"] = n.Name;
            row["Aktiv"] = n.Aktiv;
            row["Hintergrundfarbe"] = n.BackColor;
            dataGridView.DataTable.Rows.Add(row);
        }

        dataGridView.DataTable.EndLoadData();

        // If every level was filtered out the grid stays empty and nothing is selected.
        if (dataGridView.Rows.Count > 0)
        {
            dataGridView.SelectedRowsMulti.Add(dataGridView.Rows[0]);
        }
    }

    /// <summary>
    /// Works in two passes: it first rebuilds option records from the grid rows, then writes them
    /// into _sez. Levels that SetDataGrid skipped have no row, so their _sez values stay untouched.
    /// </summary>
    private void SaveForm()
    {
        var zusammenstellungOptions = new List<ZusammenstellungOptionUiEnd>();

        foreach (DataRow dgvr in dataGridView.DataTable.Rows)
        {
            ZusammenstellungOptionUiEnd zo;
            if (_zus.PrintByKg)
            {
                zo = new ZusammenstellungOptionUiEnd
                {
                    Name = (string)dgvr["Typ"]
                };
            }
            else
            {
                zo = new ZusammenstellungOptionUiEnd
                {
                    PositionTyp = (PosTyp)AvaEnumType.InitFromFullDisplay(PosTyp.None, (string)dgvr["Typ"], out _)
                };
            }

            zo.BoolPropertyName = (string)dgvr["BoolPropertyName"];
            zo.BgColorPropertyName = (string)dgvr["ColorPropertyName"];
            // These casts rely on the cells still holding the bool and Color values placed there
            // by SetDataGrid.
            zo.Aktiv = (bool)dgvr["Aktiv"];
            zo.BackColor = (Color)dgvr["Hintergrundfarbe"];
            zusammenstellungOptions.Add(zo);
        }

        foreach (var opt in zusammenstellungOptions)
        {
            // GetProperty returns null when no public instance property has this name. The ?.
            // calls then skip that write without raising an error.
            var prop = _sez.GetType().GetProperty(opt.BoolPropertyName,
                BindingFlags.Public | BindingFlags.Instance);
            prop?.SetValue(_sez, opt.Aktiv);
            var colorProp = _sez.GetType().GetProperty(opt.BgColorPropertyName,
                BindingFlags.Public | BindingFlags.Instance);
            colorProp?.SetValue(_sez, opt.BackColor);
        }
    }

    #endregion
}
