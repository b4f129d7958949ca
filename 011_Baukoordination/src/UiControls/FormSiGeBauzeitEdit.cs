/*
 * Lists the main measures read-only above a shared schedule control, and on saving hands that same
 * list back to the control so the edited periods are written into each of them before subscribers
 * are told to refresh. The list built in the constructor is the one piece of state that the grid
 * rows and the schedule both use, so the rows shown and the items saved always match.
 */
using LanbeVio;
using LanbeVio.UiControls;
using Baukoordination.DataTypes;
using Baukoordination.Properties;

namespace Baukoordination.UiControls;

/// <summary>
/// Bulk edit of the construction times: the selected measures are listed, the schedule control
/// edits their periods together, and saving writes them into every listed measure and tells the
/// main window to refresh its grid.
/// </summary>
public class FormSiGeBauzeitEdit : AvaForm
{
    /// <summary>
    /// Holds only the SiGeItemProjektMain entries of the passed collection; OfType drops all other
    /// item types, so they are neither shown nor saved.
    /// </summary>
    private readonly List<SiGeItemProjektMain> _items;
    private readonly ZeitplanControl _zeitplan;

    public event EventHandler MainGridUpdated;

    public FormSiGeBauzeitEdit(DataControl dc, SiGeClass sige, SiGeItemProjektCollection projektItems) : base(dc)
    {
        _items = projektItems.OfType<SiGeItemProjektMain>().ToList();

        Text = "Bauzeit bearbeiten";
        StartPosition = FormStartPosition.CenterParent;
        Size = new Size(760, 520);

        var grid = new System.Windows.Forms.DataGridView
        {
            Dock = DockStyle.Top,
            Height = 150,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
        };
        grid.Columns.Add("ColNumber", Resources.FormSiGeBauzeitEdit_ColNumber);
        grid.Columns.Add("ColStichwort", Resources.FormSiGeBauzeitEdit_ColStichwort);
        grid.Columns[0].FillWeight = 25;
        foreach (var item in _items)
            grid.Rows.Add(item.HierachicalNumber?.ToString(), item.Text);

        _zeitplan = new ZeitplanControl { Dock = DockStyle.Fill };
        _zeitplan.InitControl(dc);
        // InitControl has to run before SetControl, which loads the periods of these same items;
        // Save later passes this list back.
        _zeitplan.SetControl(_items, sige);

        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
        var close = new AvaButton { Text = "Schließen", AutoSize = true };
        close.Click += (_, _) => Close();
        var save = new AvaButton { Text = "Speichern", AutoSize = true };
        save.Click += (_, _) => Save();
        buttons.Controls.Add(close);
        buttons.Controls.Add(save);

        // The fill-docked control is added first because WinForms docks the last-added controls
        // first, so the grid and the buttons take their edges and the schedule fills the rest.
        Controls.Add(_zeitplan);
        Controls.Add(grid);
        Controls.Add(buttons);
    }

    /// <summary>
    /// Writes first and only then raises MainGridUpdated, so the main window reads values that are
    /// already saved; the form stays open after the message.
    /// </summary>
    private void Save()
    {
        _zeitplan.SaveZeitplan(_items);
        MainGridUpdated?.Invoke(this, EventArgs.Empty);
        FormUtils.ShowMessageBoxInformation(Resources.FormSiGeBauzeitEdit_SavedChanges);
    }
}
