/*
 * Lists text variables in a grid, filtered by the category chosen in a combo box, and lets the two
 * user categories be edited when the dialog is not read-only. Edits stay in the grid until the
 * category changes or OK is pressed. TakeUserRows then turns the grid rows back into _userGlobal
 * or _userLocal, using the grid's Tag to remember which user category is shown. OK hands both
 * collections to the configurations and to Globals.Tv and writes the program configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;

namespace AVALibrary.RichTextEdit;

/// <summary>
/// The text variables of Globals.Tv by category (VariableCategory): the project, B2063, bid sum,
/// SiGe and invoice variables are shown; the user's own global and project variables can be
/// added, changed and removed unless the dialog is read-only. OK stores the global ones in the
/// program configuration and the project ones in the project configuration.
/// </summary>
public class FormVariables : AvaForm
{
    private readonly bool _readOnly;
    private readonly ComboBox _comboBoxCategory = new() { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
    private readonly DataGridView _grid = new() { Dock = DockStyle.Fill, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, RowHeadersVisible = false };
    /// <summary>
    /// Working collections of the user variables. They replace the configured ones only on OK, so
    /// Cancel leaves the configuration as it was.
    /// </summary>
    private VariableCollection _userGlobal;
    private VariableCollection _userLocal;

    public FormVariables(DataControl dc, bool readOnly) : base(dc, null, false)
    {
        _readOnly = readOnly;
        Text = "Textvariablen";
        ClientSize = new Size(760, 480);
        StartPosition = FormStartPosition.CenterParent;

        // TakeUserRows reads cells 1 to 3 by index, so these columns must stay in this order;
        // column 0 only shows the category.
        _grid.Columns.Add("Kategorie", "Kategorie");
        _grid.Columns.Add("Kennung", "Variable");
        _grid.Columns.Add("Wert", "Wert");
        _grid.Columns.Add("Beschreibung", "Beschreibung");
        _grid.Columns[0].ReadOnly = true;

        var buttonOk = new AvaButton { Text = "OK", Width = 110, Dock = DockStyle.Right, Enabled = !readOnly };
        var buttonCancel = new AvaButton { Text = "Abbrechen", Width = 110, Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
        var buttonNumberFormat = new AvaButton { Text = "Zahlenformat...", Width = 130, Dock = DockStyle.Left, Enabled = !readOnly };
        var bar = new Panel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(4) };
        bar.Controls.Add(buttonNumberFormat);
        bar.Controls.Add(buttonOk);
        bar.Controls.Add(buttonCancel);
        Controls.Add(_grid);
        Controls.Add(_comboBoxCategory);
        Controls.Add(bar);
        CancelButton = buttonCancel;

        _userGlobal = new VariableCollection(Dc.ConfigPrg.UserVariables ?? new VariableCollection());
        _userLocal = new VariableCollection(Dc.Config.UserVariables ?? new VariableCollection());
        _comboBoxCategory.Items.AddRange(VariableCategory.Alle.AllTypes.Cast<object>().ToArray());
        _comboBoxCategory.SelectedIndexChanged += (_, _) => ShowCategory();
        buttonOk.Click += buttonOk_Click;
        buttonNumberFormat.Click += (_, _) =>
        {
            using var form = new FormVariablesNumberFormat(Dc);
            form.ShowDialog(this);
        };
        // Setting the index raises SelectedIndexChanged and so fills the grid for the first time;
        // Tag is still null then, so no rows are taken over.
        _comboBoxCategory.SelectedIndex = 0;
    }

    private string CurrentCategory => ((AvaEnumType)_comboBoxCategory.SelectedItem)?.Name;

    private bool IsUserCategory(string name) => name == VariableCategory.BenutzerGlobal.Name || name == VariableCategory.BenutzerLokal.Name;

    private IEnumerable<(string Category, VariableCollection Variables)> Collections()
    {
        var tv = Globals.Tv;
        yield return (VariableCategory.Projekt.Name, tv.ProjectVariables);
        yield return (VariableCategory.B2063.Name, tv.B2063DtrVariables);
        yield return (VariableCategory.Anbotssumme.Name, tv.CalculatedLvVariables);
        yield return (VariableCategory.SiGe.Name, tv.SiGeVariables);
        yield return (VariableCategory.Rechnung.Name, tv.CalculatedRechnungVariables);
        yield return (VariableCategory.BenutzerGlobal.Name, _userGlobal);
        yield return (VariableCategory.BenutzerLokal.Name, _userLocal);
    }

    private void ShowCategory()
    {
        // This must run before Rows.Clear, because the grid still holds the rows of the previously
        // shown category and Tag still names it.
        TakeUserRows();
        var category = CurrentCategory;
        // Only a single user category is ever editable; the combined view of all categories is
        // always read-only, even for the user rows shown in it.
        var editable = !_readOnly && IsUserCategory(category);
        _grid.Rows.Clear();
        _grid.AllowUserToAddRows = _grid.AllowUserToDeleteRows = editable;
        _grid.ReadOnly = !editable;
        foreach (var (name, variables) in Collections())
        {
            if (variables == null || (category != VariableCategory.Alle.Name && category != name)) continue;
            foreach (VariableItem item in variables)
                _grid.Rows.Add(name, item.Kennung, item.Value, item.Description);
        }
        // Tag holds the category name only while its rows may be edited, e.g. BenutzerLokal when
        // the dialog is not read-only; otherwise it is null, which makes the next TakeUserRows do
        // nothing.
        _grid.Tag = editable ? category : null;
    }

    /// <summary>
    /// The rows of an editable user category become that category's collection again.
    /// </summary>
    private void TakeUserRows()
    {
        if (_grid.Tag is not string category) return;
        var variables = new VariableCollection();
        foreach (DataGridViewRow row in _grid.Rows)
        {
            var kennung = row.Cells[1].Value as string;
            // Skips the empty row for adding and rows without a name, so such rows are dropped
            // from the collection.
            if (row.IsNewRow || string.IsNullOrWhiteSpace(kennung)) continue;
            // The name is trimmed and passed through CleanVariableKey before it is stored; a
            // missing value becomes an empty string, while a missing description stays null.
            variables.Add(new VariableItem(TextVariables.CleanVariableKey(kennung.Trim(), false), row.Cells[2].Value as string ?? "")
            {
                Description = row.Cells[3].Value as string
            });
        }
        // Tag only ever holds one of the two user category names, so anything other than
        // BenutzerGlobal is BenutzerLokal.
        if (category == VariableCategory.BenutzerGlobal.Name) _userGlobal = variables;
        else _userLocal = variables;
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
        // Takes over the rows still in the grid; otherwise edits to the category on screen when OK
        // is pressed would be lost.
        TakeUserRows();
        Dc.ConfigPrg.UserVariables = Globals.Tv.UserVariablesGlobal = _userGlobal;
        Dc.Config.UserVariables = Globals.Tv.UserVariablesLocal = _userLocal;
        var ae = new AvaError("Textvariablen speichern");
        new FileSaver(Dc, ae).WritePrgConfig();
        // Errors from the save are shown to the user, and the dialog closes with OK either way.
        ae.ShowReportWhenError(Dc, "Fehler beim Speichern der Textvariablen");
        DialogResult = DialogResult.OK;
        Close();
    }
}
