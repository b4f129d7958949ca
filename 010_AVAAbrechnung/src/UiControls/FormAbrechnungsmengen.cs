/*
 * Shows one editable quantity column next to read-only position data, and writes the quantities
 * back only when OK is clicked. FillGrid pairs each grid row with an AzMengenEntry in _rowEntries
 * by index. It reuses the period's stored entry objects, or adds a fresh entry for a position with
 * a unit that has none. GridOnCellValidating rejects text that is not a number. ButtonOkOnClick
 * then refills the period's collection from the non-zero rows, registers their service periods and
 * rebuilds the sheet. No stored entry is touched before OK, so Cancel leaves them unchanged.
 */
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVAAbrechnung.Properties;

namespace AVAAbrechnung.UiControls;

/// <summary>
/// Billed quantities of a period entered per position without a measurement sheet. Each entry
/// of the period (position, service period, evaluation code) is one row; positions with a unit
/// and no entry get an empty row. On OK the quantities become the period's entries and its
/// generated measurement sheet is built again from them.
/// </summary>
public class FormAbrechnungsmengen : AvaForm
{
    private readonly AbreProjectData _abreData;
    private readonly AuswertungsZeitraum _az;
    private readonly AbreAmBlCollection _amBlCol;
    private readonly DataGridView _grid;
    /// <summary>
    /// Row i of _grid belongs to _rowEntries[i]. Both are filled in the same loop, users cannot add
    /// or delete rows, and ButtonOkOnClick relies on this pairing by index.
    /// </summary>
    private readonly List<AzMengenEntry> _rowEntries = [];

    public FormAbrechnungsmengen(DataControl dc, AuswertungsZeitraum az, AbreAmBlCollection amBlCol) : base(dc, null, false)
    {
        _abreData = dc.AbreData;
        _az = az;
        _amBlCol = amBlCol;

        Text = "Abrechnungsmengen " + az.ToTitleString();
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(720, 480);

        _grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        _grid.Columns.Add("Position", Resources.FormAbrechnungsmengen_ColPosition);
        _grid.Columns.Add("Stichwort", Resources.FormAbrechnungsmengen_ColStichwort);
        _grid.Columns.Add("Lz", Resources.FormAbrechnungsmengen_ColLz);
        _grid.Columns.Add("Akz", Resources.FormAbrechnungsmengen_ColAkz);
        _grid.Columns.Add("Einheit", Resources.FormAbrechnungsmengen_ColEinheit);
        _grid.Columns.Add("IstMenge", Resources.FormAbrechnungsmengen_ColIstMenge);
        // Position, period, code and unit are only shown here; ButtonOkOnClick reads back nothing
        // but the IstMenge cell.
        foreach (DataGridViewColumn column in _grid.Columns)
            column.ReadOnly = column.Name != "IstMenge";
        _grid.Columns["IstMenge"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        _grid.CellValidating += GridOnCellValidating;

        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        var buttonCancel = new AvaButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Size = new Size(75, 25) };
        // This button gets no DialogResult, so a click does not close the dialog by itself;
        // ButtonOkOnClick sets OK only after saving succeeds.
        var buttonOk = new AvaButton { Text = "OK", Size = new Size(75, 25) };
        buttonOk.Click += ButtonOkOnClick;
        buttons.Controls.AddRange([buttonCancel, buttonOk]);
        Controls.Add(_grid);
        Controls.Add(buttons);
        CancelButton = buttonCancel;

        // FillGrid runs last so the six columns exist before rows with six values are added.
        FillGrid();
    }

    private void FillGrid()
    {
        // This is null when the period has no stored quantities yet; every position with a unit
        // then gets one empty row.
        var existing = _abreData.AbrechnungsMengen.Contains(_az.Index) ? _abreData.AbrechnungsMengen[_az.Index] : null;
        // A new row takes the service period a new sheet line starts with: the last one chosen,
        // else the current month.
        var lz = new LeistungsZeitraum(_abreData.LastSelectedLz);
        if (!lz.IsSet) lz = new LeistungsZeitraum();
        // Using the instance from LzCol makes new rows refer to the project's own period object
        // rather than to one built here.
        if (_abreData.LzCol.Contains(lz.Index)) lz = _abreData.LzCol[lz.Index];
        foreach (var pos in _abreData.Positions.OfType<AbrePosition>().Where(p => EinheitClass.IsSet(p.Einheit)))
        {
            // A position with several stored entries, for example two service periods, yields one
            // row per entry, all showing the same position number.
            var entries = existing?.Where(e => e.PosRef == pos).ToList() ?? new List<AzMengenEntry>();
            if (entries.Count == 0)
                entries.Add(new AzMengenEntry { PosRef = pos, AzIndex = _az.Index, Lz = lz });
            foreach (var entry in entries)
            {
                _rowEntries.Add(entry);
                _grid.Rows.Add(pos.PrintPosNumber(false), pos.Stichwort, entry.Lz?.ToString() ?? "",
                    entry.Akz?.ToString() ?? "", EinheitClass.ToString(pos.Einheit, false), ConvertUtils.DecimalToString(entry.IstMenge, Globals.NfpMb, 3));
            }
        }
    }

    /// <summary>
    /// Only IstMenge is checked. Empty text passes and later counts as zero. Text that
    /// StringToDecimal cannot parse shows a warning, and e.Cancel keeps the user in the cell.
    /// </summary>
    private void GridOnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
        if (_grid.Columns[e.ColumnIndex].Name != "IstMenge")
            return;
        var text = e.FormattedValue?.ToString() ?? "";
        if (text.Trim().Length == 0)
            return;
        text.StringToDecimal(out var success);
        if (!success)
        {
            FormUtils.ShowMessageBoxWarning("Ungültige Menge: " + text);
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Edits are committed first, then the collection is emptied and the non-zero rows are added
    /// back with their periods registered. Only after that is the sheet rebuilt from the
    /// collection.
    /// </summary>
    private void ButtonOkOnClick(object sender, EventArgs e)
    {
        // EndEdit returns false when the cell being edited fails GridOnCellValidating; the dialog
        // then stays open with nothing changed.
        if (!_grid.EndEdit())
            return;

        var ae = new AvaError(Resources.FormAbrechnungsmengen_TitleSaveAbrechnungsmengen);
        var col = _abreData.AbrechnungsMengen.Contains(_az.Index) ? _abreData.AbrechnungsMengen[_az.Index] : null;
        if (col == null)
        {
            // A period without stored quantities gets a new collection, which is added to the
            // project before it is filled.
            col = new AzMengenEntryCol { Az = _az, AmBlName = Resources.FormAbrechnungsmengen_DefaultNameAutoAmbl };
            _abreData.AbrechnungsMengen.Add(col);
        }

        // Clearing first means stored entries whose row is now blank or zero disappear; for
        // example, a stored 5 changed to 0 is removed, not saved as 0.
        col.Clear();
        for (var i = 0; i < _rowEntries.Count; i++)
        {
            var text = _grid.Rows[i].Cells["IstMenge"].Value?.ToString() ?? "";
            var menge = text.StringToDecimal(out var success);
            if (!success)
                menge = 0m;
            // Rows without quantity are left out, so an empty row stays no entry.
            if (menge == 0)
                continue;
            var entry = _rowEntries[i];
            entry.IstMenge = menge;
            // AzIndex is set again so that every entry added here points at this period.
            entry.AzIndex = _az.Index;
            col.Add(entry);
            // The sheet's lines find their period in the project's periods, as a sheet line's does.
            if (entry.Lz is LeistungsZeitraum lz && !_abreData.LzCol.Contains(lz.Index))
            {
                _abreData.LzCol.Add(lz);
                // UpdateIndex runs after each Add, before the next row's Contains check.
                _abreData.LzCol.UpdateIndex();
            }
        }

        // Errors from rebuilding the sheet go into ae, which the next lines report.
        col.UpdateAmBlCollection(_abreData, _amBlCol, ae);
        // IsDirty is set even when ae holds errors, because col has already been changed.
        _abreData.IsDirty = true;
        // A false result returns without setting DialogResult, so the dialog stays open over the
        // already changed data.
        if (!ae.ShowReportWhenError(Dc, Resources.FormAbrechnungsmengen_ErrorSavingAbrechnungsmengen, false))
            return;
        DialogResult = DialogResult.OK;
        Close();
    }
}
