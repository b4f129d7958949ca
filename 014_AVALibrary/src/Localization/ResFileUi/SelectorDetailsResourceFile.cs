/*
 * Details panel for a resource file: a language combo plus an Import button. SetForm and SaveForm
 * move the language Id between the combo and the ResourceFile. Import asks for a file in the
 * resources directory, validates its name against the existing files, and adds and imports it
 * through LocalizationManager. After a confirmed report it raises FileImported with the stored
 * instance, and the hosting list dialog adds that instance as a new row.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.Localization.LangUi;
using AVALibrary.Properties;

namespace AVALibrary.Localization.ResFileUi;

public class SelectorDetailsResourceFile : SelectorDetailsControl<ResourceFile>
{
    private readonly DataControl _dc;
    private IContainer? components;
    private TableLayoutPanel tableLayoutPanel1;
    private OpenFileDialog openFileDialog;
    private ComboBoxLanguage comboBoxLanguage;
    private AvaButton buttonImport;
    private Label labelLanguage;

    private bool _canImport;

    public SelectorDetailsResourceFile(DataControl dc)
    {
        _dc = dc;
        InitializeComponent();

        // The combo can only be filled after InitializeComponent has created it. It starts on the
        // current translation language.
        comboBoxLanguage.InitializeComboBox(LocalizationManager.Languages, true,
            LocalizationManager.SelectedTranslationLanguage);
    }

    public bool CanImport
    {
        get => _canImport;
        set
        {
            _canImport = value;
            // Setting this enables or disables the button right away. Whoever owns the panel
            // decides the value from write access.
            buttonImport.Enabled = value;
        }
    }

    protected override void SetControlsEnabled(bool set)
    {
        // The import button follows CanImport and not the editing state, while the language
        // controls follow the editing state.
        buttonImport.Enabled = CanImport;
        labelLanguage.Enabled = comboBoxLanguage.Enabled = set;
    }

    public override void SaveForm(ResourceFile param)
    {
        // No selection is stored as "", the key of the standard language.
        param.LangId = comboBoxLanguage.Value != null ? comboBoxLanguage.Value.Id : "";
    }

    public override void SetForm(ResourceFile rf, bool enableForEditing)
    {
        base.SetForm(rf, enableForEditing);
        // An unknown or empty LangId falls back to the standard entry with the empty key.
        comboBoxLanguage.Value =
            LocalizationManager.GetLangById(rf.LangId) ?? LocalizationManager.Languages[""];
    }

    public event EventHandler<EventArgsTyped<ResourceFile>>? FileImported;

    private void buttonImport_Click(object sender, EventArgs e)
    {
        // This is checked again here, so a click cannot import while access is denied.
        if (!CanImport)
            return;
        openFileDialog.Filter = Resources.FormResourceFiles_FileFilter;
        openFileDialog.InitialDirectory = _dc.ConfigSys.PathResources;

        if (openFileDialog.ShowDialog() == DialogResult.Cancel) return;
        // The entry name is the chosen file's name without its extension, so a file named Kunde
        // with any extension yields "Kunde".
        ResourceFile itm = new(_dc.ConfigSys.PathResources,
            Path.GetFileNameWithoutExtension(openFileDialog.FileName));

        var validationError =
            Validator.CheckResourceFileBezeichnung(itm.Bezeichnung, LocalizationManager.ResFiles, "Import Kostengruppe: ");

        AvaError rt = new("Ressourcendatei importieren");

        if (!validationError.IsEmpty())
            rt.OnError(validationError);

        if (rt.IsSuccessful())
        {
            try
            {
                LocalizationManager.AddResourceFile(itm.Index);
                LocalizationManager.ImportResourceFile(openFileDialog.FileName);
                // The stored instance is fetched from the manager after the import, so the event
                // carries the object actually held in ResFiles.
                itm = LocalizationManager.ResFiles[itm.Index]; //Referenz holen
            }
            catch (Exception ex)
            {
                rt.OnError(openFileDialog.FileName, ErrorType.Error, ex.Message);
            }
        }

        // The method stops when the report call returns false, and then nothing is marked dirty
        // and no event is raised.
        if (!AvaError.ShowReportConfirmationOrError(_dc, "Ressourcen-Datei erfolgreich eingelesen!",
                "Beim Einlesen der Ressourcen-Datei traten Fehler auf!", rt, false))
            return;

        IsDirty = true;
        FileImported?.Invoke(this, new EventArgsTyped<ResourceFile>(itm));
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout rows from top to bottom: button (30 px), label (19 px), combo (30 px), and a filler
    /// row that takes the rest.
    /// </summary>
    private void InitializeComponent()
    {
        openFileDialog = new OpenFileDialog();
        tableLayoutPanel1 = new TableLayoutPanel();
        buttonImport = new AvaButton();
        comboBoxLanguage = new ComboBoxLanguage();
        labelLanguage = new Label();
        tableLayoutPanel1.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 1;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.Controls.Add(buttonImport, 0, 0);
        tableLayoutPanel1.Controls.Add(comboBoxLanguage, 0, 2);
        tableLayoutPanel1.Controls.Add(labelLanguage, 0, 1);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 4;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 19F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.Size = new System.Drawing.Size(106, 237);
        tableLayoutPanel1.TabIndex = 22;
        // 
        // buttonImport
        // 
        buttonImport.Location = new System.Drawing.Point(3, 3);
        buttonImport.Name = "buttonImport";
        buttonImport.TabIndex = 30;
        buttonImport.Text = "Importieren";
        buttonImport.UseVisualStyleBackColor = true;
        buttonImport.Click += buttonImport_Click;
        // 
        // comboBoxLanguage
        // 
        comboBoxLanguage.Location = new System.Drawing.Point(3, 51);
        comboBoxLanguage.MaximumSize = new System.Drawing.Size(200, 21);
        comboBoxLanguage.MinimumSize = new System.Drawing.Size(0, 21);
        comboBoxLanguage.Name = "comboBoxLanguage";
        comboBoxLanguage.Size = new System.Drawing.Size(98, 21);
        comboBoxLanguage.TabIndex = 31;
        comboBoxLanguage.Value = null;
        // 
        // labelLanguage
        // 
        labelLanguage.AutoSize = true;
        labelLanguage.Dock = DockStyle.Fill;
        labelLanguage.Location = new System.Drawing.Point(3, 29);
        labelLanguage.Name = "labelLanguage";
        labelLanguage.Size = new System.Drawing.Size(100, 19);
        labelLanguage.TabIndex = 32;
        labelLanguage.Text = "Sprache:";
        labelLanguage.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // SelectorDetailsResourceFile
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel1);
        Margin = new Padding(0);
        Name = "ResourceFileDetails";
        Size = new System.Drawing.Size(106, 237);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ResumeLayout(false);
    }
}
