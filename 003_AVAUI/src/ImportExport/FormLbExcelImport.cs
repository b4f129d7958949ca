/*
 * Shows an Excel sheet in a grid so the user can assign columns to item fields with radio buttons,
 * enter header data and a structure, and then hand those settings to the injected importer. On
 * Load the file is opened on a background task while UI messages keep being pumped, the grid is
 * filled, and the importer's ImportData is copied into the controls. OK and "Struktur ermitteln"
 * do the reverse: SaveForm writes the controls back into ImportData, which is then validated
 * before import items are built from the grid rows. On OK the settings are stored in the program
 * config in place of any earlier Lb-type model, which is what "Letzte Einstellungen laden"
 * restores.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.ExchangeUi;
using AVALibrary.LbUi;
using AVALibrary.Localization.LangUi;
using System.ComponentModel;
using System.Data;

namespace AVAUI.ImportExport;

public class FormLbExcelImport : AvaForm
{
    /// <summary>
    /// Shared error collector from the caller. It supplies the cancellation token while the file
    /// opens, receives open failures, and is the report shown after structure detection.
    /// </summary>
    private AvaError _ae;

    private ExcelImportBase _excelImporter;
    private ImportParamsLb Ip;

    /// <summary>
    /// Passed together with ImportData.Map and the two panels below to every ImportExportFormHelper
    /// call that sets or handles the radio buttons.
    /// </summary>
    private Dictionary<ExcelImportIndexes, RadioButton> _radioButtonMap;
    private List<Control> _radioButtonContainers;

    public FormLbExcelImport(DataControl dc, ImportParamsLb ip, ExcelImportBase excelImporter, AvaError ae) : base(dc)
    {
        _ae = ae;
        _excelImporter = excelImporter;
        Ip = ip;

        InitializeComponent();

        // Text is set after InitializeComponent, so this localized title replaces the designer's
        // title.
        var dm = new ComponentResourceManager(typeof(FormLbExcelImport));

        Text = dm.GetString("ImportTitle");

        _radioButtonMap = new Dictionary<ExcelImportIndexes, RadioButton>()
        {
            { ExcelImportIndexes.Positionsnummer, radioButtonPosNumber },
            { ExcelImportIndexes.Kurztext, radioButtonKurztext },
            { ExcelImportIndexes.Langtext, radioButtonLangtext },
            { ExcelImportIndexes.Kommentar, radioButtonKommentar },
            { ExcelImportIndexes.Einheit, radioButtonEinheit },

            // 2nd language
            { ExcelImportIndexes.KurztextZweiteSprache,  radioButtonKurztext2ndLang },
            { ExcelImportIndexes.LangtextZweiteSprache,  radioButtonLangtext2ndLang },
            { ExcelImportIndexes.KommentarZweiteSprache, radioButtonKommentar2ndLang },
            { ExcelImportIndexes.EinheitZweiteSprache,   radioButtonEinheit2ndLang }
        };

        _radioButtonContainers = new List<Control>(2)
        {
            tableLayoutPanelItems,
            tableLayoutPanelScndLang
        };

        // Hide the form until it loads successfully
        Opacity = 0;
    }

    /// <summary>
    /// The language combo and the structure control are initialized before ResetControls, because
    /// SetFormFromData writes into both of them.
    /// </summary>
    private void FormLbExcelImport_Load(object sender, EventArgs e)
    {
        comboBoxLanguage.InitializeComboBox(LocalizationManager.Languages, true, LocalizationManager.SelectedTranslationLanguage);

        lbGliederungControl1.InitControl(Dc);

        _ae.InitCancelPossibility(null);

        var excelInitOk = ShowExcelFile(_ae);

        // If opening failed, the || short-circuits, so no report is shown here and the form simply
        // closes. Otherwise a false result from the report call also closes the form.
        if (!excelInitOk || !_ae.ShowReportWhenError(Dc, new ComponentResourceManager(typeof(FormLbExcelImport)).GetString("ExcelInitializationFailed"), false))
        {
            Close();

            return;
        }

        // Makes the form visible only after loading has succeeded. The constructor set Opacity to
        // 0.
        Opacity = 100;

        ResetControls();
    }

    private void FormLbExcelImport_Shown(object sender, EventArgs e)
    {
        _ae.ShowReportWhenError(Dc, "", false);

    }

    /// <summary>
    /// Returns false on any failure, including cancellation. The error is then recorded in _ae
    /// under the file path.
    /// </summary>
    private bool ShowExcelFile(AvaError ae)
    {
        try
        {
            // The out string from OpenExcelFile is discarded.
            void openExcelFile() => _excelImporter.OpenExcelFile(Ip.FilePath, out string d);

            var openTask = Task.Run(openExcelFile);

            // Busy-waits on the UI thread: DoEvents keeps the window responsive and lets a cancel
            // request be noticed. ThrowIfCancellationRequested throws OperationCanceledException,
            // which lands in the catch below.
            while (!openTask.IsCompleted)
            {
                Application.DoEvents();

                ae.Ct.ThrowIfCancellationRequested();
            }

            // GetResult rethrows any exception from the background open unwrapped, so ex.Message
            // below is the original message rather than an AggregateException's.
            openTask.GetAwaiter().GetResult();

            // When a table is already bound, the importer state and the controls are reset before
            // the grid is rebuilt.
            if (dataGridView.DataTable != null)
            {
                ResetDataTable();
            }

            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);

            var dataTable = new DataTable();

            // Builds a new DataTable from the file, using the ClosedXML path when the config
            // enables it. The grid then gets this table as its data source.
            AvaDataGridView.InitDataTableFromExcel(dataGridView, ref dataTable, Dc.ConfigPrg.UseClosedXmlApi, Ip.FilePath, _ae);

            dataGridView.SetNewDataSource(dataTable);
        }
        catch(Exception ex)
        {
            _ae.OnError(Ip.FilePath, ErrorType.Error, ex.Message);

            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns the grid to cell selection and clears the importer's Lb state. It then reloads the
    /// controls from the reset ImportData.
    /// </summary>
    private void ResetDataTable()
    {
        dataGridView.SelectionMode = AvaSelectionMode.CellSelect;

        _excelImporter.Reset(ExcelImportType.Lb);

        ResetControls();
    }

    /// <summary>
    /// Mirror of SaveForm: every value SaveForm writes is read back here, including the column map
    /// and the structure.
    /// </summary>
    private void SetFormFromData()
    {
        numericUpDown1.Value = _excelImporter.ImportData.IgnorierteZeilen;
        checkBoxSecondLanguage.Checked = _excelImporter.ImportData.UseSecondLanguage;
        comboBoxLanguage.Value = _excelImporter.ImportData.SecondLanguage;
        textBoxBezeichnung.Text = _excelImporter.ImportData.Bezeichnung;
        textBoxKennung.Text = _excelImporter.ImportData.Kennung;
        dateTimePicker.Value = _excelImporter.ImportData.Datum.ToDateTime();
        textBoxHerausgeber.Text = _excelImporter.ImportData.Herausgeber;

        ImportExportFormHelper.SetRadioButtons(dataGridView, -1, _excelImporter.ImportData.Map, _radioButtonMap, _radioButtonContainers);

        checkBoxAssignStructure.Checked = _excelImporter.ImportData.UserDefinedStructure;
        lbGliederungControl1.SetForm(_excelImporter.ImportData.Structure, Norm.None, false);
    }

    private void ResetControls()
    {
        // "Load last" is enabled only when the config holds a model of type Lb.
        buttonLoadLast.Enabled = (Dc.ConfigPrg.ExcelImportDataModels.FirstOrDefault(eidm => eidm.Type == ExcelImportType.Lb) != null);

        SetFormFromData();
    }

    /// <summary>
    /// Uses its own AvaError, so column-mapping messages are kept out of _ae. An unknown action
    /// yields false.
    /// </summary>
    private bool CheckInput(FormAction action)
    {
        var ae = new AvaError("Excel Tabelle einlesen");

        bool noError = action switch
        {
            FormAction.ImportLb => _excelImporter.ImportData.CheckRequiredItemsForLbImport(ae),
            FormAction.CheckStructure => _excelImporter.ImportData.CheckRequiredItemsForStructureCheck(ae),
            _ => false
        };

        // The report appears only when the check produced messages. The return value still comes
        // from the check itself.
        if (ae.ErrorList.Count > 0)
        {
            AvaError.ShowReportConfirmationOrError(Dc, "Warnungen bei der Spaltenzuordnung", "Fehler bei der Spaltenzuordnung", ae);
        }

        return noError;
    }

    private void dataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
    {
        ImportExportFormHelper.SetDataGridViewFormat(dataGridView, numericUpDown1);
    }

    private void radioButton_Clicked(object sender, EventArgs e)
    {
        ImportExportFormHelper.HandleRadioButtonClick(dataGridView, sender as RadioButton, _excelImporter.ImportData.Map, _radioButtonMap, _radioButtonContainers);
    }


    /// <summary>
    /// Enables or disables every control in the second-language panel except the checkbox itself,
    /// which must stay usable to switch them back on.
    /// </summary>
    private void ZweiteSpracheCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        foreach (Control control in tableLayoutPanelScndLang.Controls)
        {
            if(control == (Control)checkBoxSecondLanguage)
            {
                continue;
            }

            control.Enabled = checkBoxSecondLanguage.Checked;
        }
    }

    private void numericUpDown1_ValueChanged(object sender, EventArgs e)
    {
        ImportExportFormHelper.MarkIgnoredRows(dataGridView, numericUpDown1);
    }

    /// <summary>
    /// SaveForm runs first because CheckInput and PopulateImportItems read ImportData, not the
    /// controls.
    /// </summary>
    private void butonOK_Click(object sender, EventArgs e)
    {
        SaveForm();

        var ok = CheckInput(FormAction.ImportLb);

        if (!ok)
        {
            return;
        }

        _excelImporter.PopulateImportItems(dataGridView.DataTable.Rows);

        // Iterates over a ToList copy, because removing items from the collection while
        // enumerating it directly would throw.
        var importDataModels = Dc.ConfigPrg.ExcelImportDataModels.ToList();

        foreach (var model in importDataModels)
        {
            if (model.Type != ExcelImportType.Lb)
            {
                continue;
            }

            Dc.ConfigPrg.ExcelImportDataModels.Remove(model);
        }

        // After the removal loop, at most one Lb model remains in the config: this one.
        Dc.ConfigPrg.ExcelImportDataModels.Add(_excelImporter.ImportData);

        // Setting DialogResult closes the modal dialog with OK. If validation failed, the early
        // return keeps the dialog open.
        DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Adopts the stored Lb model as the importer's ImportData. Its map is first passed to
    /// CleanUpMap with the current grid, and then the controls are refreshed. Nothing happens if no
    /// model is stored.
    /// </summary>
    private void buttonLoadLast_Click(object sender, EventArgs e)
    {
        var model = Dc.ConfigPrg.ExcelImportDataModels.FirstOrDefault(p => p.Type == ExcelImportType.Lb);

        if (model != null)
        {
            ImportExportFormHelper.CleanUpMap(dataGridView, model.Map);

            _excelImporter.ImportData = model;

            SetFormFromData();
        }
    }

    /// <summary>
    /// The designer also gives this button DialogResult.Cancel and makes it the form's
    /// CancelButton.
    /// </summary>
    private void buttonCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Runs the same save, check and populate steps as OK, but does not store or import anything.
    /// It only derives a structure from the items ordered by sort id.
    /// </summary>
    private void buttonGetStructureFromFile_Click(object sender, EventArgs e)
    {
        SaveForm();

        var ok = CheckInput(FormAction.CheckStructure);

        if (!ok)
        {
            return;
        }

        _excelImporter.PopulateImportItems(dataGridView.DataTable.Rows);

        var structure = _excelImporter.SetLbPosStructureFromNumberInput(_excelImporter.ImportItemCollection.GetListBySortId(), null);

        // The derived structure is shown only when the report on _ae returns true.
        if (AvaError.ShowReportConfirmationOrError(Dc, "Strukturermittlung durchgeführt!", "Fehler bei der Strukturermittlung", _ae))
        {
            lbGliederungControl1.SetForm(structure, Norm.None, false);
        }
    }

    /// <summary>
    /// The date is truncated to midnight, and CreateLv is always forced to false for this import.
    /// The structure control writes into the existing ImportData.Structure.
    /// </summary>
    private void SaveForm()
    {
        _excelImporter.ImportData.CreateLv = false;
        _excelImporter.ImportData.UseSecondLanguage = checkBoxSecondLanguage.Checked;
        _excelImporter.ImportData.SecondLanguage = comboBoxLanguage.Value;
        _excelImporter.ImportData.IgnorierteZeilen = (int)numericUpDown1.Value;
        _excelImporter.ImportData.Bezeichnung = textBoxBezeichnung.Text;
        _excelImporter.ImportData.Kennung = textBoxKennung.Text;
        _excelImporter.ImportData.Datum = new AvaDateTime(dateTimePicker.Value.Year, dateTimePicker.Value.Month, dateTimePicker.Value.Day, 0, 0, 0);
        _excelImporter.ImportData.Herausgeber = textBoxHerausgeber.Text;
        _excelImporter.ImportData.UserDefinedStructure = checkBoxAssignStructure.Checked;

        lbGliederungControl1.SaveGliederung(_excelImporter.ImportData.Structure);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private IContainer components;
    private AvaDataGridView dataGridView;
    private OpenFileDialog openFileDialog;
    private AvaButton buttonOkay;
    private RadioButton radioButtonEinheit;
    private RadioButton radioButtonKommentar;
    private RadioButton radioButtonLangtext;
    private RadioButton radioButtonKurztext;
    private RadioButton radioButtonPosNumber;
    private NumericUpDown numericUpDown1;
    private Label label1;
    private RadioButton radioButtonKurztext2ndLang;
    private RadioButton radioButtonLangtext2ndLang;
    private RadioButton radioButtonKommentar2ndLang;
    private RadioButton radioButtonEinheit2ndLang;
    private ComboBoxLanguage comboBoxLanguage;
    private GroupBox groupBoxLbKenndaten;
    private Label labelBezeichnung;
    private SydanixTextBox textBoxBezeichnung;
    private SydanixTextBox textBoxKennung;
    private Label labelKennung;
    private DateTimePicker dateTimePicker;
    private Label labelDatum;
    private TableLayoutPanel tableLayoutPanelScndLang;
    private TableLayoutPanel tableLayoutPanelItems;
    private TableLayoutPanel tableLayoutPanelOptions;
    private TableLayoutPanel tableLayoutPanel3;
    private TableLayoutPanel tableLayoutPanel6;
    private AvaButton buttonCancel;
    private TableLayoutPanel tableLayoutPanel7;
    private TableLayoutPanel tableLayoutPanel8;
    private AvaButton buttonLoadLast;
    private Label labelHerausgeber;
    private SydanixTextBox textBoxHerausgeber;
    private TabControl tabControlContent;
    private TabPage tabPagePositionsdaten;
    private TabPage tabPageSecondLanguage;
    private TabPage tabPageStructure;
    private CheckBox checkBoxSecondLanguage;
    private TableLayoutPanel tableLayoutPanelStructure;
    private CheckBox checkBoxAssignStructure;
    private AvaButton buttonGetStructureFromFile;
    private LbGliederungControl lbGliederungControl1;

    /// <summary>
    /// Designer layout. It also wires the events: all nine field radio buttons share
    /// radioButton_Clicked, and the rows-to-ignore spinner starts at 1.
    /// </summary>
    private void InitializeComponent()
    {
        openFileDialog = new OpenFileDialog();
        buttonOkay = new AvaButton();
        buttonCancel = new AvaButton();
        tableLayoutPanel6 = new TableLayoutPanel();
        tableLayoutPanelOptions = new TableLayoutPanel();
        tableLayoutPanel3 = new TableLayoutPanel();
        numericUpDown1 = new NumericUpDown();
        label1 = new Label();
        buttonLoadLast = new AvaButton();
        groupBoxLbKenndaten = new GroupBox();
        tableLayoutPanel7 = new TableLayoutPanel();
        labelBezeichnung = new Label();
        dateTimePicker = new DateTimePicker();
        textBoxBezeichnung = new SydanixTextBox();
        labelDatum = new Label();
        labelKennung = new Label();
        textBoxKennung = new SydanixTextBox();
        labelHerausgeber = new Label();
        textBoxHerausgeber = new SydanixTextBox();
        tabControlContent = new TabControl();
        tabPagePositionsdaten = new TabPage();
        tableLayoutPanelItems = new TableLayoutPanel();
        radioButtonPosNumber = new RadioButton();
        radioButtonEinheit = new RadioButton();
        radioButtonKurztext = new RadioButton();
        radioButtonKommentar = new RadioButton();
        radioButtonLangtext = new RadioButton();
        tabPageSecondLanguage = new TabPage();
        tableLayoutPanelScndLang = new TableLayoutPanel();
        radioButtonEinheit2ndLang = new RadioButton();
        checkBoxSecondLanguage = new CheckBox();
        radioButtonKurztext2ndLang = new RadioButton();
        radioButtonLangtext2ndLang = new RadioButton();
        radioButtonKommentar2ndLang = new RadioButton();
        comboBoxLanguage = new ComboBoxLanguage();
        tabPageStructure = new TabPage();
        tableLayoutPanelStructure = new TableLayoutPanel();
        checkBoxAssignStructure = new CheckBox();
        buttonGetStructureFromFile = new AvaButton();
        lbGliederungControl1 = new LbGliederungControl();
        dataGridView = new AvaDataGridView();
        tableLayoutPanel8 = new TableLayoutPanel();
        tableLayoutPanel6.SuspendLayout();
        tableLayoutPanelOptions.SuspendLayout();
        tableLayoutPanel3.SuspendLayout();
        ((ISupportInitialize)numericUpDown1).BeginInit();
        groupBoxLbKenndaten.SuspendLayout();
        tableLayoutPanel7.SuspendLayout();
        tabControlContent.SuspendLayout();
        tabPagePositionsdaten.SuspendLayout();
        tableLayoutPanelItems.SuspendLayout();
        tabPageSecondLanguage.SuspendLayout();
        tableLayoutPanelScndLang.SuspendLayout();
        tabPageStructure.SuspendLayout();
        tableLayoutPanelStructure.SuspendLayout();
        ((ISupportInitialize)dataGridView).BeginInit();
        tableLayoutPanel8.SuspendLayout();
        SuspendLayout();
        // 
        // openFileDialog
        // 
        openFileDialog.FileName = "openFileDialog";
        // 
        // buttonOkay
        // 
        buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonOkay.Location = new System.Drawing.Point(772, 3);
        buttonOkay.Name = "buttonOkay";
        buttonOkay.TabIndex = 7;
        buttonOkay.Text = "Okay";
        buttonOkay.UseVisualStyleBackColor = true;
        buttonOkay.Click += butonOK_Click;
        // 
        // buttonCancel
        // 
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new System.Drawing.Point(878, 3);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 16;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += buttonCancel_Click;
        // 
        // tableLayoutPanel6
        // 
        tableLayoutPanel6.ColumnCount = 2;
        tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 400F));
        tableLayoutPanel6.Controls.Add(tableLayoutPanelOptions, 1, 0);
        tableLayoutPanel6.Controls.Add(dataGridView, 0, 0);
        tableLayoutPanel6.Controls.Add(tableLayoutPanel8, 0, 1);
        tableLayoutPanel6.Dock = DockStyle.Fill;
        tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel6.Name = "tableLayoutPanel6";
        tableLayoutPanel6.RowCount = 2;
        tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel6.Size = new System.Drawing.Size(981, 513);
        tableLayoutPanel6.TabIndex = 16;
        // 
        // tableLayoutPanelOptions
        // 
        tableLayoutPanelOptions.ColumnCount = 2;
        tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
        tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 214F));
        tableLayoutPanelOptions.Controls.Add(tableLayoutPanel3, 0, 0);
        tableLayoutPanelOptions.Controls.Add(buttonLoadLast, 1, 0);
        tableLayoutPanelOptions.Controls.Add(groupBoxLbKenndaten, 1, 1);
        tableLayoutPanelOptions.Controls.Add(tabControlContent, 0, 1);
        tableLayoutPanelOptions.Dock = DockStyle.Fill;
        tableLayoutPanelOptions.Location = new System.Drawing.Point(584, 3);
        tableLayoutPanelOptions.Margin = new Padding(0);
        tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
        tableLayoutPanelOptions.RowCount = 3;
        tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 150F));
        tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        tableLayoutPanelOptions.Size = new System.Drawing.Size(394, 478);
        tableLayoutPanelOptions.TabIndex = 15;
        // 
        // tableLayoutPanel3
        // 
        tableLayoutPanel3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        tableLayoutPanel3.ColumnCount = 2;
        tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
        tableLayoutPanel3.Controls.Add(numericUpDown1, 1, 0);
        tableLayoutPanel3.Controls.Add(label1, 0, 0);
        tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
        tableLayoutPanel3.Margin = new Padding(0);
        tableLayoutPanel3.Name = "tableLayoutPanel3";
        tableLayoutPanel3.RowCount = 1;
        tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel3.Size = new System.Drawing.Size(174, 24);
        tableLayoutPanel3.TabIndex = 16;
        // 
        // numericUpDown1
        // 
        numericUpDown1.Dock = DockStyle.Fill;
        numericUpDown1.Location = new System.Drawing.Point(127, 3);
        numericUpDown1.Name = "numericUpDown1";
        numericUpDown1.Size = new System.Drawing.Size(44, 20);
        numericUpDown1.TabIndex = 9;
        numericUpDown1.Value = new decimal(new int[] { 1, 0, 0, 0 });
        numericUpDown1.ValueChanged += numericUpDown1_ValueChanged;
        // 
        // label1
        // 
        label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(19, 5);
        label1.Margin = new Padding(3, 5, 3, 0);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(102, 13);
        label1.TabIndex = 10;
        label1.Text = "Zeilen zu ignorieren:";
        // 
        // buttonLoadLast
        // 
        buttonLoadLast.Location = new System.Drawing.Point(183, 3);
        buttonLoadLast.Name = "buttonLoadLast";
        buttonLoadLast.Role = ButtonRole.Tertiary;
        buttonLoadLast.Anchor = AnchorStyles.Left;
        buttonLoadLast.TabIndex = 17;
        buttonLoadLast.Text = "Letzte Einstellungen laden";
        buttonLoadLast.UseVisualStyleBackColor = true;
        buttonLoadLast.Click += buttonLoadLast_Click;
        // 
        // groupBoxLbKenndaten
        // 
        groupBoxLbKenndaten.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        tableLayoutPanelOptions.SetColumnSpan(groupBoxLbKenndaten, 2);
        groupBoxLbKenndaten.Controls.Add(tableLayoutPanel7);
        groupBoxLbKenndaten.Location = new System.Drawing.Point(3, 331);
        groupBoxLbKenndaten.Name = "groupBoxLbKenndaten";
        groupBoxLbKenndaten.Size = new System.Drawing.Size(388, 144);
        groupBoxLbKenndaten.TabIndex = 12;
        groupBoxLbKenndaten.TabStop = false;
        groupBoxLbKenndaten.Text = "Kenndaten";
        // 
        // tableLayoutPanel7
        // 
        tableLayoutPanel7.ColumnCount = 2;
        tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
        tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel7.Controls.Add(labelBezeichnung, 0, 0);
        tableLayoutPanel7.Controls.Add(dateTimePicker, 1, 2);
        tableLayoutPanel7.Controls.Add(textBoxBezeichnung, 1, 0);
        tableLayoutPanel7.Controls.Add(labelDatum, 0, 2);
        tableLayoutPanel7.Controls.Add(labelKennung, 0, 1);
        tableLayoutPanel7.Controls.Add(textBoxKennung, 1, 1);
        tableLayoutPanel7.Controls.Add(labelHerausgeber, 0, 3);
        tableLayoutPanel7.Controls.Add(textBoxHerausgeber, 1, 3);
        tableLayoutPanel7.Dock = DockStyle.Fill;
        tableLayoutPanel7.Location = new System.Drawing.Point(3, 16);
        tableLayoutPanel7.Name = "tableLayoutPanel7";
        tableLayoutPanel7.RowCount = 5;
        tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel7.Size = new System.Drawing.Size(382, 125);
        tableLayoutPanel7.TabIndex = 6;
        // 
        // labelBezeichnung
        // 
        labelBezeichnung.AutoSize = true;
        labelBezeichnung.Location = new System.Drawing.Point(3, 5);
        labelBezeichnung.Margin = new Padding(3, 5, 3, 0);
        labelBezeichnung.Name = "labelBezeichnung";
        labelBezeichnung.Size = new System.Drawing.Size(69, 13);
        labelBezeichnung.TabIndex = 1;
        labelBezeichnung.Text = "Bezeichnung";
        // 
        // dateTimePicker
        // 
        dateTimePicker.Dock = DockStyle.Fill;
        dateTimePicker.Location = new System.Drawing.Point(103, 57);
        dateTimePicker.Name = "dateTimePicker";
        dateTimePicker.Size = new System.Drawing.Size(276, 20);
        dateTimePicker.TabIndex = 5;
        // 
        // textBoxBezeichnung
        // 
        textBoxBezeichnung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxBezeichnung.Location = new System.Drawing.Point(103, 3);
        textBoxBezeichnung.Name = "textBoxBezeichnung";
        textBoxBezeichnung.TabIndex = 0;
        // 
        // labelDatum
        // 
        labelDatum.AutoSize = true;
        labelDatum.Location = new System.Drawing.Point(3, 59);
        labelDatum.Margin = new Padding(3, 5, 3, 0);
        labelDatum.Name = "labelDatum";
        labelDatum.Size = new System.Drawing.Size(38, 13);
        labelDatum.TabIndex = 4;
        labelDatum.Text = "Datum";
        // 
        // labelKennung
        // 
        labelKennung.AutoSize = true;
        labelKennung.Location = new System.Drawing.Point(3, 32);
        labelKennung.Margin = new Padding(3, 5, 3, 0);
        labelKennung.Name = "labelKennung";
        labelKennung.Size = new System.Drawing.Size(50, 13);
        labelKennung.TabIndex = 2;
        labelKennung.Text = "Kennung";
        // 
        // textBoxKennung
        // 
        textBoxKennung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxKennung.Location = new System.Drawing.Point(103, 30);
        textBoxKennung.Name = "textBoxKennung";
        textBoxKennung.TabIndex = 3;
        // 
        // labelHerausgeber
        // 
        labelHerausgeber.AutoSize = true;
        labelHerausgeber.Location = new System.Drawing.Point(3, 86);
        labelHerausgeber.Margin = new Padding(3, 5, 3, 0);
        labelHerausgeber.Name = "labelHerausgeber";
        labelHerausgeber.Size = new System.Drawing.Size(68, 13);
        labelHerausgeber.TabIndex = 6;
        labelHerausgeber.Text = "Herausgeber";
        // 
        // textBoxHerausgeber
        // 
        textBoxHerausgeber.Location = new System.Drawing.Point(103, 84);
        textBoxHerausgeber.Name = "textBoxHerausgeber";
        textBoxHerausgeber.Size = new System.Drawing.Size(276, 24);
        textBoxHerausgeber.TabIndex = 7;
        // 
        // tabControlContent
        // 
        tableLayoutPanelOptions.SetColumnSpan(tabControlContent, 2);
        tabControlContent.Controls.Add(tabPagePositionsdaten);
        tabControlContent.Controls.Add(tabPageSecondLanguage);
        tabControlContent.Controls.Add(tabPageStructure);
        tabControlContent.Dock = DockStyle.Fill;
        tabControlContent.Location = new System.Drawing.Point(3, 33);
        tabControlContent.Name = "tabControlContent";
        tabControlContent.SelectedIndex = 0;
        tabControlContent.Size = new System.Drawing.Size(388, 292);
        tabControlContent.TabIndex = 18;
        // 
        // tabPagePositionsdaten
        // 
        tabPagePositionsdaten.Controls.Add(tableLayoutPanelItems);
        tabPagePositionsdaten.Location = new System.Drawing.Point(4, 22);
        tabPagePositionsdaten.Name = "tabPagePositionsdaten";
        tabPagePositionsdaten.Padding = new Padding(3);
        tabPagePositionsdaten.Size = new System.Drawing.Size(380, 266);
        tabPagePositionsdaten.TabIndex = 0;
        tabPagePositionsdaten.Text = "Positionsdaten";
        tabPagePositionsdaten.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelItems
        // 
        tableLayoutPanelItems.ColumnCount = 1;
        tableLayoutPanelItems.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelItems.Controls.Add(radioButtonPosNumber, 0, 0);
        tableLayoutPanelItems.Controls.Add(radioButtonEinheit, 0, 4);
        tableLayoutPanelItems.Controls.Add(radioButtonKurztext, 0, 1);
        tableLayoutPanelItems.Controls.Add(radioButtonKommentar, 0, 3);
        tableLayoutPanelItems.Controls.Add(radioButtonLangtext, 0, 2);
        tableLayoutPanelItems.Dock = DockStyle.Fill;
        tableLayoutPanelItems.Location = new System.Drawing.Point(3, 3);
        tableLayoutPanelItems.Name = "tableLayoutPanelItems";
        tableLayoutPanelItems.RowCount = 5;
        tableLayoutPanelItems.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelItems.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelItems.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelItems.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelItems.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelItems.Size = new System.Drawing.Size(374, 260);
        tableLayoutPanelItems.TabIndex = 8;
        // 
        // radioButtonPosNumber
        // 
        radioButtonPosNumber.AutoSize = true;
        radioButtonPosNumber.Location = new System.Drawing.Point(3, 3);
        radioButtonPosNumber.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonPosNumber.Margin = new Padding(3, 0, 3, 0);
        radioButtonPosNumber.Name = "radioButtonPosNumber";
        radioButtonPosNumber.Size = new System.Drawing.Size(104, 17);
        radioButtonPosNumber.TabIndex = 0;
        radioButtonPosNumber.TabStop = true;
        radioButtonPosNumber.Text = "Positionsnummer";
        radioButtonPosNumber.UseVisualStyleBackColor = true;
        radioButtonPosNumber.Click += radioButton_Clicked;
        // 
        // radioButtonEinheit
        // 
        radioButtonEinheit.AutoSize = true;
        radioButtonEinheit.Location = new System.Drawing.Point(3, 99);
        radioButtonEinheit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonEinheit.Margin = new Padding(3, 0, 3, 0);
        radioButtonEinheit.Name = "radioButtonEinheit";
        radioButtonEinheit.Size = new System.Drawing.Size(57, 17);
        radioButtonEinheit.TabIndex = 7;
        radioButtonEinheit.TabStop = true;
        radioButtonEinheit.Text = "Einheit";
        radioButtonEinheit.UseVisualStyleBackColor = true;
        radioButtonEinheit.Click += radioButton_Clicked;
        // 
        // radioButtonKurztext
        // 
        radioButtonKurztext.AutoSize = true;
        radioButtonKurztext.Location = new System.Drawing.Point(3, 27);
        radioButtonKurztext.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonKurztext.Margin = new Padding(3, 0, 3, 0);
        radioButtonKurztext.Name = "radioButtonKurztext";
        radioButtonKurztext.Size = new System.Drawing.Size(63, 17);
        radioButtonKurztext.TabIndex = 1;
        radioButtonKurztext.TabStop = true;
        radioButtonKurztext.Text = "Kurztext";
        radioButtonKurztext.UseVisualStyleBackColor = true;
        radioButtonKurztext.Click += radioButton_Clicked;
        // 
        // radioButtonKommentar
        // 
        radioButtonKommentar.AutoSize = true;
        radioButtonKommentar.Location = new System.Drawing.Point(3, 75);
        radioButtonKommentar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonKommentar.Margin = new Padding(3, 0, 3, 0);
        radioButtonKommentar.Name = "radioButtonKommentar";
        radioButtonKommentar.Size = new System.Drawing.Size(78, 17);
        radioButtonKommentar.TabIndex = 5;
        radioButtonKommentar.TabStop = true;
        radioButtonKommentar.Text = "Kommentar";
        radioButtonKommentar.UseVisualStyleBackColor = true;
        radioButtonKommentar.Click += radioButton_Clicked;
        // 
        // radioButtonLangtext
        // 
        radioButtonLangtext.AutoSize = true;
        radioButtonLangtext.Location = new System.Drawing.Point(3, 51);
        radioButtonLangtext.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonLangtext.Margin = new Padding(3, 0, 3, 0);
        radioButtonLangtext.Name = "radioButtonLangtext";
        radioButtonLangtext.Size = new System.Drawing.Size(66, 17);
        radioButtonLangtext.TabIndex = 2;
        radioButtonLangtext.TabStop = true;
        radioButtonLangtext.Text = "Langtext";
        radioButtonLangtext.UseVisualStyleBackColor = true;
        radioButtonLangtext.Click += radioButton_Clicked;
        // 
        // tabPageSecondLanguage
        // 
        tabPageSecondLanguage.Controls.Add(tableLayoutPanelScndLang);
        tabPageSecondLanguage.Location = new System.Drawing.Point(4, 22);
        tabPageSecondLanguage.Name = "tabPageSecondLanguage";
        tabPageSecondLanguage.Padding = new Padding(3);
        tabPageSecondLanguage.Size = new System.Drawing.Size(380, 266);
        tabPageSecondLanguage.TabIndex = 1;
        tabPageSecondLanguage.Text = "2.Sprache";
        tabPageSecondLanguage.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelScndLang
        // 
        tableLayoutPanelScndLang.ColumnCount = 2;
        tableLayoutPanelScndLang.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelScndLang.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 156F));
        tableLayoutPanelScndLang.Controls.Add(radioButtonEinheit2ndLang, 0, 5);
        tableLayoutPanelScndLang.Controls.Add(checkBoxSecondLanguage, 0, 0);
        tableLayoutPanelScndLang.Controls.Add(radioButtonKurztext2ndLang, 0, 2);
        tableLayoutPanelScndLang.Controls.Add(radioButtonLangtext2ndLang, 0, 3);
        tableLayoutPanelScndLang.Controls.Add(radioButtonKommentar2ndLang, 0, 4);
        tableLayoutPanelScndLang.Controls.Add(comboBoxLanguage, 1, 0);
        tableLayoutPanelScndLang.Location = new System.Drawing.Point(3, 3);
        tableLayoutPanelScndLang.Name = "tableLayoutPanelScndLang";
        tableLayoutPanelScndLang.RowCount = 8;
        tableLayoutPanelScndLang.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelScndLang.RowStyles.Add(new RowStyle(SizeType.Absolute, 7F));
        tableLayoutPanelScndLang.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelScndLang.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelScndLang.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelScndLang.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelScndLang.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
        tableLayoutPanelScndLang.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelScndLang.Size = new System.Drawing.Size(368, 138);
        tableLayoutPanelScndLang.TabIndex = 16;
        // 
        // radioButtonEinheit2ndLang
        // 
        radioButtonEinheit2ndLang.AutoSize = true;
        radioButtonEinheit2ndLang.Location = new System.Drawing.Point(3, 99);
        radioButtonEinheit2ndLang.Margin = new Padding(3, 0, 3, 0);
        radioButtonEinheit2ndLang.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonEinheit2ndLang.Name = "radioButtonEinheit2ndLang";
        radioButtonEinheit2ndLang.Size = new System.Drawing.Size(75, 17);
        radioButtonEinheit2ndLang.TabIndex = 8;
        radioButtonEinheit2ndLang.TabStop = true;
        radioButtonEinheit2ndLang.Text = "Einheit (2.)";
        radioButtonEinheit2ndLang.UseVisualStyleBackColor = true;
        radioButtonEinheit2ndLang.Click += radioButton_Clicked;
        // 
        // checkBoxSecondLanguage
        // 
        checkBoxSecondLanguage.AutoSize = true;
        checkBoxSecondLanguage.Location = new System.Drawing.Point(3, 3);
        checkBoxSecondLanguage.Anchor = AnchorStyles.Left;
        checkBoxSecondLanguage.Margin = new Padding(3, 2, 3, 2);
        checkBoxSecondLanguage.Name = "checkBoxSecondLanguage";
        checkBoxSecondLanguage.Size = new System.Drawing.Size(101, 17);
        checkBoxSecondLanguage.TabIndex = 11;
        checkBoxSecondLanguage.Text = "Zweite Sprache";
        checkBoxSecondLanguage.UseVisualStyleBackColor = true;
        checkBoxSecondLanguage.CheckedChanged += ZweiteSpracheCheckBox_CheckedChanged;
        // 
        // radioButtonKurztext2ndLang
        // 
        radioButtonKurztext2ndLang.AutoSize = true;
        radioButtonKurztext2ndLang.Location = new System.Drawing.Point(3, 36);
        radioButtonKurztext2ndLang.Margin = new Padding(3, 0, 3, 0);
        radioButtonKurztext2ndLang.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonKurztext2ndLang.Name = "radioButtonKurztext2ndLang";
        radioButtonKurztext2ndLang.Size = new System.Drawing.Size(81, 17);
        radioButtonKurztext2ndLang.TabIndex = 4;
        radioButtonKurztext2ndLang.TabStop = true;
        radioButtonKurztext2ndLang.Text = "Kurztext (2.)";
        radioButtonKurztext2ndLang.UseVisualStyleBackColor = true;
        radioButtonKurztext2ndLang.Click += radioButton_Clicked;
        // 
        // radioButtonLangtext2ndLang
        // 
        radioButtonLangtext2ndLang.AutoSize = true;
        radioButtonLangtext2ndLang.Location = new System.Drawing.Point(3, 57);
        radioButtonLangtext2ndLang.Margin = new Padding(3, 0, 3, 0);
        radioButtonLangtext2ndLang.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonLangtext2ndLang.Name = "radioButtonLangtext2ndLang";
        radioButtonLangtext2ndLang.Size = new System.Drawing.Size(84, 17);
        radioButtonLangtext2ndLang.TabIndex = 3;
        radioButtonLangtext2ndLang.TabStop = true;
        radioButtonLangtext2ndLang.Text = "Langtext (2.)";
        radioButtonLangtext2ndLang.UseVisualStyleBackColor = true;
        radioButtonLangtext2ndLang.Click += radioButton_Clicked;
        // 
        // radioButtonKommentar2ndLang
        // 
        radioButtonKommentar2ndLang.AutoSize = true;
        radioButtonKommentar2ndLang.Location = new System.Drawing.Point(3, 78);
        radioButtonKommentar2ndLang.Margin = new Padding(3, 0, 3, 0);
        radioButtonKommentar2ndLang.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonKommentar2ndLang.Name = "radioButtonKommentar2ndLang";
        radioButtonKommentar2ndLang.Size = new System.Drawing.Size(96, 17);
        radioButtonKommentar2ndLang.TabIndex = 6;
        radioButtonKommentar2ndLang.TabStop = true;
        radioButtonKommentar2ndLang.Text = "Kommentar (2.)";
        radioButtonKommentar2ndLang.UseVisualStyleBackColor = true;
        radioButtonKommentar2ndLang.Click += radioButton_Clicked;
        // 
        // comboBoxLanguage
        // 
        comboBoxLanguage.Location = new System.Drawing.Point(215, 3);
        comboBoxLanguage.MaximumSize = new System.Drawing.Size(200, 21);
        comboBoxLanguage.MinimumSize = new System.Drawing.Size(0, 21);
        comboBoxLanguage.Name = "comboBoxLanguage";
        comboBoxLanguage.Size = new System.Drawing.Size(150, 21);
        comboBoxLanguage.TabIndex = 9;
        comboBoxLanguage.Value = null;
        // 
        // tabPageStructure
        // 
        tabPageStructure.Controls.Add(tableLayoutPanelStructure);
        tabPageStructure.Location = new System.Drawing.Point(4, 22);
        tabPageStructure.Name = "tabPageStructure";
        tabPageStructure.Size = new System.Drawing.Size(380, 266);
        tabPageStructure.TabIndex = 2;
        tabPageStructure.Text = "LB-Struktur";
        tabPageStructure.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelStructure
        // 
        tableLayoutPanelStructure.ColumnCount = 2;
        tableLayoutPanelStructure.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelStructure.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146F));
        tableLayoutPanelStructure.Controls.Add(checkBoxAssignStructure, 0, 0);
        tableLayoutPanelStructure.Controls.Add(buttonGetStructureFromFile, 1, 0);
        tableLayoutPanelStructure.Controls.Add(lbGliederungControl1, 0, 1);
        tableLayoutPanelStructure.Dock = DockStyle.Fill;
        tableLayoutPanelStructure.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanelStructure.Name = "tableLayoutPanelStructure";
        tableLayoutPanelStructure.RowCount = 2;
        tableLayoutPanelStructure.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelStructure.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelStructure.Size = new System.Drawing.Size(380, 266);
        tableLayoutPanelStructure.TabIndex = 0;
        // 
        // checkBoxAssignStructure
        // 
        checkBoxAssignStructure.AutoSize = true;
        checkBoxAssignStructure.Location = new System.Drawing.Point(3, 3);
        checkBoxAssignStructure.Anchor = AnchorStyles.Left;
        checkBoxAssignStructure.Margin = new Padding(3, 2, 3, 2);
        checkBoxAssignStructure.Name = "checkBoxAssignStructure";
        checkBoxAssignStructure.Size = new System.Drawing.Size(111, 17);
        checkBoxAssignStructure.TabIndex = 0;
        checkBoxAssignStructure.Text = "Struktur vorgeben";
        checkBoxAssignStructure.UseVisualStyleBackColor = true;
        // 
        // buttonGetStructureFromFile
        // 
        buttonGetStructureFromFile.Location = new System.Drawing.Point(277, 3);
        buttonGetStructureFromFile.Name = "buttonGetStructureFromFile";
        buttonGetStructureFromFile.Role = ButtonRole.Secondary;
        buttonGetStructureFromFile.Anchor = AnchorStyles.Left;
        buttonGetStructureFromFile.TabIndex = 1;
        buttonGetStructureFromFile.Text = "Struktur ermitteln";
        buttonGetStructureFromFile.UseVisualStyleBackColor = true;
        buttonGetStructureFromFile.Click += buttonGetStructureFromFile_Click;
        // 
        // lbGliederungControl1
        // 
        tableLayoutPanelStructure.SetColumnSpan(lbGliederungControl1, 2);
        lbGliederungControl1.Dock = DockStyle.Fill;
        lbGliederungControl1.Location = new System.Drawing.Point(3, 30);
        lbGliederungControl1.Name = "lbGliederungControl1";
        lbGliederungControl1.Size = new System.Drawing.Size(374, 233);
        lbGliederungControl1.TabIndex = 2;
        // 
        // dataGridView
        // 
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridView.Dock = DockStyle.Fill;
        dataGridView.EnableCompactMode = false;
        dataGridView.Location = new System.Drawing.Point(3, 3);
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        dataGridView.RowHeadersVisible = false;
        dataGridView.RowTemplate.Height = 24;
        dataGridView.SelectedIndex = "";
        dataGridView.SelectionMode = AvaSelectionMode.CellSelect;
        dataGridView.ShowCellToolTips = false;
        dataGridView.Size = new System.Drawing.Size(575, 478);
        dataGridView.TabIndex = 0;
        dataGridView.VirtualMode = true;
        dataGridView.DataBindingComplete += dataGridView1_DataBindingComplete;
        // 
        // tableLayoutPanel8
        // 
        tableLayoutPanel8.ColumnCount = 3;
        tableLayoutPanel6.SetColumnSpan(tableLayoutPanel8, 2);
        tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel8.Controls.Add(buttonCancel, 2, 0);
        tableLayoutPanel8.Controls.Add(buttonOkay, 1, 0);
        tableLayoutPanel8.Location = new System.Drawing.Point(0, 484);
        tableLayoutPanel8.Margin = new Padding(0);
        tableLayoutPanel8.Name = "tableLayoutPanel8";
        tableLayoutPanel8.RowCount = 1;
        tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel8.Size = new System.Drawing.Size(981, 29);
        tableLayoutPanel8.TabIndex = 17;
        // 
        // FormLbExcelImport
        // 
        AcceptButton = buttonOkay;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new System.Drawing.Size(981, 513);
        Controls.Add(tableLayoutPanel6);
        Name = "FormLbExcelImport";
        Text = "Excel Datei importieren ...";
        Load += FormLbExcelImport_Load;
        Shown += FormLbExcelImport_Shown;
        tableLayoutPanel6.ResumeLayout(false);
        tableLayoutPanelOptions.ResumeLayout(false);
        tableLayoutPanel3.ResumeLayout(false);
        tableLayoutPanel3.PerformLayout();
        ((ISupportInitialize)numericUpDown1).EndInit();
        groupBoxLbKenndaten.ResumeLayout(false);
        tableLayoutPanel7.ResumeLayout(false);
        tableLayoutPanel7.PerformLayout();
        tabControlContent.ResumeLayout(false);
        tabPagePositionsdaten.ResumeLayout(false);
        tableLayoutPanelItems.ResumeLayout(false);
        tableLayoutPanelItems.PerformLayout();
        tabPageSecondLanguage.ResumeLayout(false);
        tableLayoutPanelScndLang.ResumeLayout(false);
        tableLayoutPanelScndLang.PerformLayout();
        tabPageStructure.ResumeLayout(false);
        tableLayoutPanelStructure.ResumeLayout(false);
        tableLayoutPanelStructure.PerformLayout();
        ((ISupportInitialize)dataGridView).EndInit();
        tableLayoutPanel8.ResumeLayout(false);
        ResumeLayout(false);
    }

    /// <summary>
    /// Selects which required-items check CheckInput runs.
    /// </summary>
    private enum FormAction { ImportLb, CheckStructure };
}
