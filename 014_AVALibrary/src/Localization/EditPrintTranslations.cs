/*
 * Edits print-text translations in a grid where only the translation column can be changed.
 * SetControl must run first: it fills the resource file combo box and sets up the grid columns
 * before the first load. Three actions reload the grid: a new filter, a new search text and
 * another resource file. Each of them first writes the current edits into the resource file object
 * through SaveControl, so switching never drops typed translations. The LocalizationManager both
 * loads the grid and writes it back, and it finds the columns by the names below.
 */
using System.Data;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Localization.ResFileUi;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVALibrary.Localization;

/// <summary>
/// Edits the print texts of a resource file: each text key with its standard text and the
/// translation, filtered by output type and by a search text. The edits are written into the
/// resource file object; the caller commits or cancels them through the LocalizationManager.
/// </summary>
public class EditPrintTranslations : AvaUserControl
{
    /// <summary>
    /// These names identify the columns both here and in the LocalizationManager calls, so they
    /// must stay in step.
    /// </summary>
    private const string ColKey = "Key";
    private const string ColStandard = "Standard";
    private const string ColValue = "Value";

    private DataControl _dc;
    private AvaError _ae;
    private ResourceFile _resourceFile;
    private PrintOutputType _filter;
    private bool _showCommon;
    private bool _showEinheit;
    /// <summary>
    /// Set while the combo box is being filled, so that its ValueChanged handler neither saves nor
    /// reloads before the grid is set up.
    /// </summary>
    private bool _suspend;

    private TableLayoutPanel table;
    private ComboBoxResourceFile comboBoxResourceFile;
    private FilterControl filterControl;
    private AvaDataGridView dataGridView;

    /// <summary>Raised when the list of resource files was changed through the combo box.</summary>
    public event EventHandler ResourceFileListChanged;

    public EditPrintTranslations()
    {
        InitializeComponent();
    }

    public string CurrentResourceFile => _resourceFile?.Bezeichnung ?? "";

    public string CurrentLanguage => _resourceFile?.LangId ?? "";

    public void SetControl(DataControl dc, ResourceFile resourceFile, PrintOutputType filter, bool showCommon, bool showEinheit, AvaError ae)
    {
        _dc = dc;
        _ae = ae;
        _filter = filter;
        _showCommon = showCommon;
        _showEinheit = showEinheit;
        _resourceFile = resourceFile;

        _suspend = true;
        comboBoxResourceFile.InitializeComboBoxResourceFiles(dc, false, resourceFile);
        _suspend = false;

        dataGridView.InitDataTable(dc.ConfigPrg.UiP);
        dataGridView.InitDataColumns(ColKey, ColStandard, ColValue);
        LoadTable();
    }

    /// <summary>Shows only the texts of this output type (the edits made so far are kept).</summary>
    public void ApplyFilter(PrintOutputType filter)
    {
        SaveControl();
        _filter = filter;
        // The common and unit texts are shown according to the new output type, replacing the
        // values given to SetControl.
        _showCommon = ShowCommonForFilter(filter);
        _showEinheit = ShowEinheitForFilter(filter);
        LoadTable();
    }

    /// <summary>Writes the edited translations into the resource file object.</summary>
    public void SaveControl()
    {
        if (_resourceFile == null || dataGridView.DataTable == null)
            return;
        // Commits the cell still being edited, so a translation that is still in its editor is
        // saved too.
        dataGridView.EndEdit();
        LocalizationManager.SaveTableChangesToResourceFileObject(_resourceFile, dataGridView, ColKey, ColValue);
    }

    private void LoadTable()
    {
        if (_resourceFile == null || dataGridView.DataTable == null)
            return;
        LocalizationManager.LoadTableFromResourceFile(_resourceFile, dataGridView, filterControl, ColKey, ColStandard, ColValue,
            _filter, _showCommon, _showEinheit, _ae ?? new AvaError("Drucktexte"));
        foreach (DataGridViewColumn column in dataGridView.Columns)
        {
            // Only the translation column is editable; the key column sizes to its content and the
            // other two share the rest of the width.
            column.ReadOnly = column.Name != ColValue;
            column.AutoSizeMode = column.Name == ColKey ? DataGridViewAutoSizeColumnMode.AllCells : DataGridViewAutoSizeColumnMode.Fill;
        }
        if (dataGridView.Columns.Contains(ColKey))
            dataGridView.Columns[ColKey].HeaderText = "Schlüssel";
        if (dataGridView.Columns.Contains(ColStandard))
            dataGridView.Columns[ColStandard].HeaderText = "Standardtext";
        if (dataGridView.Columns.Contains(ColValue))
            dataGridView.Columns[ColValue].HeaderText = "Übersetzung";
    }

    private void ComboBoxResourceFile_ValueChanged(object sender, EventArgsTyped<ResourceFile> e)
    {
        // Ignores the event during initialisation, on an empty selection and on reselecting the
        // current file, each of which would otherwise save and reload for nothing.
        if (_suspend || e.Value == null || ReferenceEquals(e.Value, _resourceFile))
            return;
        SaveControl();
        _resourceFile = e.Value;
        LoadTable();
    }

    private void InitializeComponent()
    {
        table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
        comboBoxResourceFile = new ComboBoxResourceFile { Dock = DockStyle.Fill, Name = "comboBoxResourceFile" };
        filterControl = new FilterControl { Dock = DockStyle.Fill, Name = "filterControl" };
        dataGridView = new AvaDataGridView { Dock = DockStyle.Fill, Name = "dataGridView", AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        SuspendLayout();
        comboBoxResourceFile.ValueChanged += ComboBoxResourceFile_ValueChanged;
        comboBoxResourceFile.ListUpdated += (_, _) => ResourceFileListChanged?.Invoke(this, EventArgs.Empty);
        filterControl.FilterTextChanged += (_, _) =>
        {
            SaveControl();
            LoadTable();
        };
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
        table.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        table.Controls.Add(comboBoxResourceFile, 0, 0);
        table.Controls.Add(filterControl, 1, 0);
        table.Controls.Add(dataGridView, 0, 1);
        table.SetColumnSpan(dataGridView, 2);
        Controls.Add(table);
        Name = "EditPrintTranslations";
        Size = new Size(530, 330);
        ResumeLayout(false);
    }
}
