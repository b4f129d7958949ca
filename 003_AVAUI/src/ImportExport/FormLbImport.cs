/*
 * Runs a dialog that imports a Leistungsbuch from a data-carrier file or an Excel sheet, either as
 * a new book or as an addition to one already in Globals.LbDictionary. The file's extension and
 * the dialog's filter index pick the DataExchangeFileFormat, which in turn picks the LbImporter
 * subclass and shows or hides the Bozen price section. buttonOK_Click validates the target,
 * ImportStart copies the control state into fields and runs RunImport on a worker thread, and
 * ImportDone and SetFormImportDone finish on the UI thread. Progress and errors travel through the
 * shared AvaError into ProgressChanged. _mode decides what the user may do at each stage.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.LbUi;
using AVALibrary.PreistabelleUi;
using AVAUI.Properties;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AVAUI.ImportExport;

public class FormLbImport : AvaForm
{
    /// <summary>
    /// Same height as the designer's row 5, in unscaled pixels; ApplyDynamicSectionLayout scales it
    /// for DPI or collapses the row to 0.
    /// </summary>
    private const int BozenSectionHeight = 215;

    /// <summary>
    /// Selecting allows editing and starting an import, Working blocks closing and cancelling, and
    /// Finished locks the inputs after a successful import.
    /// </summary>
    private enum Mode
    {
        Selecting,
        Working,
        Finished
    }

    /// <summary>
    /// When a file is passed in, it is preset in the dialog so that the Load handler skips asking
    /// for one. The AvaError is wired to the cancel and report buttons and to ProgressChanged
    /// before any import can run.
    /// </summary>
    public FormLbImport(DataControl dc, ILvManagement lvm, string? file = null) : base(dc, "1130")
    {
        this.InitializeComponent();
        // Replaces the designer's checkbox caption with the localized resource text.
        checkBoxAnbotslegung!.Text = new ComponentResourceManager(typeof(FormLbImport)).GetString("TenderPriceTable");
        _lvm = lvm;
        openFileDialog!.FileName = file ?? "";
        lbKenndatenDisplay.InitializeLbKenndatenDisplay(LogicItemLoad.GetCurrentLeistungsbuchCol(lvm));
        _mode = Mode.Selecting;
        _ae = new AvaError("LB-Import");
        _ae.InitCancelPossibility(null);
        _ae.InitExternalHandlingForm(new AeFormCallback(Dc, buttonCancel, buttonErrorReport));
        _ae.InitProgressReport(ProgressChanged);
    }

    /// <summary>
    /// Raised after a successful import with the imported book; RefreshFormMain is raised only when
    /// the importer asks for it.
    /// </summary>
    public event EventHandler<EventArgsTyped<Leistungsbuch>>? UpdateFormMain;
    public event EventHandler? RefreshFormMain;

    #region Private member (FormLeistungsbuchImport)

    private readonly ILvManagement _lvm;
    private Mode _mode;
    /// <summary>
    /// Set by GetFileFormatFromFileDialog whenever a file is chosen. It decides the importer type,
    /// whether the addition mode is allowed and whether the Bozen section is shown.
    /// </summary>
    private DataExchangeFileFormat _ff;
    /// <summary>
    /// One error/progress collector for the form's lifetime; it is cleared at each import start,
    /// and its emptiness enables the report button.
    /// </summary>
    private readonly AvaError _ae;

    /// <summary>
    /// These are snapshots of the controls taken in ImportStart, so the worker thread reads fields
    /// instead of touching WinForms controls.
    /// </summary>
    private bool _importNew;
    private bool _importErg;
    private bool _importLanguage;
    /// <summary>
    /// Null when the matching checkbox is off or when the selector's value is not of this concrete
    /// table type; null means "do not fill this table".
    /// </summary>
    private PreistabelleCalc? _importCalc;
    private PreistabelleEst? _importEst;

    #endregion Private member (FormLeistungsbuchImport)

    #region        Form
    private void FormLeistungsbuchImport_Load(object? sender, EventArgs e)
    {
    
        // If the user cancels the file dialog here, the form closes without ever showing an
        // import.
        if (string.IsNullOrEmpty(openFileDialog?.FileName))
        {
            if (openFileDialog!.ShowDialog() != DialogResult.OK)
            {
                Close();
                return;
            }
        }
        textBoxFilePath!.Text = openFileDialog.FileName;
        // The format must be known before SetLayout, because SetLayout decides the Bozen section's
        // visibility and whether the addition option is offered.
        _ff = GetFileFormatFromFileDialog(openFileDialog.FileName);

        lbSelector.InitializeLbSelector(Dc, _lvm, null);
        lbSelector.SelectorMode = LbSelector.LbSelectorMode.ReadFromFile;

        UpdateForm();
        lbSelector!.Focus();

        SetLayout();
        preisIndexControl.InitPreisIndexEingabe(Dc.Config.PreisanteilNames, Dc.Config.PreisIndexes, Dc.Config.Preisanteile);
        preistabelleSelectorCalc.InitControl(Dc, Preistabelle.Type.KalkuliertePreise, Dc.Prt.SelectedPreistabelleCalc);
        preistabelleSelectorCalc.AllowCreateNew = true;
        // Each price-table option can only be ticked when the matching program module is licensed.
        checkBoxAnbotslegung.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.AngebotslegungAbrechnung);
        preistabelleSelectorEst.InitControl(Dc, Preistabelle.Type.Schaetzpreise, Dc.Prt.SelectedPreistabelleEst);
        preistabelleSelectorEst.AllowCreateNew = true;
        checkBoxKostenschaetzung.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kostenschaetzung);
    }

    private void SetLayout()
    {
        ApplyDynamicSectionLayout();
        // Additions are only supported for A2063 files (RunImport throws for other formats). If
        // the option becomes unavailable while checked, the selection falls back to a new book so
        // the form never holds a disabled but active choice.
        this.radioButtonErg.Enabled = _ff == DataExchangeFileFormat.A2063;
        if (!this.radioButtonErg.Enabled && this.radioButtonErg.Checked)
            this.radioButtonNewLB.Checked = true;
    }

    private void ApplyDynamicSectionLayout()
    {
        var showBozenSection = _ff == DataExchangeFileFormat.BozenExcel;
        groupBoxBozen.Visible = showBozenSection;
        // Row 5 holds groupBoxBozen. Setting its height to 0 collapses the row so the rows below
        // move up when the section is hidden.
        tableLayoutPanel.RowStyles[5].Height = showBozenSection
            ? DpiLayout.ScaleHeight(BozenSectionHeight)
            : 0;
    }

    /// <summary>
    /// Re-applies the section height whenever the base form recomputes its DPI layout; otherwise
    /// the row would keep its designer height.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        ApplyDynamicSectionLayout();
    }

    private void radioButtonNewLB_CheckedChanged(object sender, EventArgs e)
    {
        if (!radioButtonNewLB.Checked) return;
        // A new book takes its number from the file, while an addition must pick an existing book,
        // so the selector mode follows the radio choice.
        lbSelector.SelectorMode = LbSelector.LbSelectorMode.ReadFromFile;
        UpdateForm();
    }

    private void radioButtonErg_CheckedChanged(object sender, EventArgs e)
    {
        if (!radioButtonErg.Checked) return;
        lbSelector.SelectorMode = LbSelector.LbSelectorMode.Default;
        UpdateForm();
    }

    private void checkBoxAnbotslegung_CheckedChanged(object sender, EventArgs e)
    {
        groupBoxAnbotlegung.Enabled = checkBoxAnbotslegung.Checked;
    }

    private void checkBoxKostenschaetzung_CheckedChanged(object sender, EventArgs e)
    {
        groupBoxKostenschaetzung.Enabled = checkBoxKostenschaetzung.Checked;
    }

    private void textBoxFilePath_DoubleClick(object sender, EventArgs e)
    {
        // After a successful import the file can no longer be changed.
        if (_mode == Mode.Finished) return;

        if (openFileDialog!.ShowDialog() == DialogResult.OK)
        {
            textBoxFilePath!.Text = openFileDialog.FileName;
            _ff = GetFileFormatFromFileDialog(openFileDialog.FileName);
            UpdateForm();
            SetLayout();
        }
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        // The button's DialogResult still attempts to close the dialog; FormLbImport_FormClosing
        // blocks that while Working.
        if (_mode == Mode.Working) return;
        Close();
    }

    private async void buttonOK_Click(object sender, EventArgs e)
    {   
        avaErrorProvider!.ClearError();

        // Every branch below needs a book number, including the target folder path and the
        // RunImport argument.
        if (lbSelector!.CurrentLbNumber == null)
        {
            FormUtils.ShowMessageBoxError("Ungültige Lb-Nummer");
            return;
        }

        if (radioButtonNewLB.Checked)
        {

            try
            {
                // The target folder is named by the book number under Globals.PathTexts.
                var newLbDir = Path.Combine(Globals.PathTexts, lbSelector.CurrentLbNumber);

                var lb = lbSelector.Value;
                // An existing book is not deleted here; the user only confirms that the import
                // will write over it.
                if (lb != null && !lb.IsNotExisting)//bestehendes Leistungsbuch
                {
                    if (AvaMessageBox.Show(Resources.FormLeistungsbuchImport_LbAlreadyExistingUnderThisNumber, ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                        == DialogResult.Cancel)
                        return;
                }
                else if (Directory.Exists(newLbDir) && Directory.GetFiles(newLbDir).Length > 0)//nicht leerer Ordner ohne Leistungsbuch
                {
                    if (AvaMessageBox.Show(Resources.FormLbImport_NotEmptyFolderWillBeClearedWhenContinuing,
                            ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                         == DialogResult.Cancel)
                        return;

                    // Only files at the top level are removed; subfolders are left in place.
                    foreach (var file in Directory.GetFiles(newLbDir))
                        File.Delete(file);
                }
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
            }
        }

        if (radioButtonErg.Checked)
        {
            if (lbSelector.Value == null)
            {
                avaErrorProvider!.SetError(lbSelector, "Zielleistungsbuch nicht vorhanden!");
                return;
            }
        }

        // Catches the error that the addition branch sets on lbSelector.
        if (avaErrorProvider.Count > 0) return;

        await ImportStart();
    }

    private void UpdateSelectedLb(object? sender, EventArgs e)
    {
        if (lbSelector.Value == null)
        {
            lbKenndatenDisplay.SetForm("");
            return;
        }

        lbKenndatenDisplay.SetForm(lbSelector.Value);
    }
    #endregion


    #region Import
    /// <summary>
    /// Runs on the UI thread. Everything the worker needs is read from controls before Task.Run.
    /// </summary>
    private async Task ImportStart()
    {
        _importNew = radioButtonNewLB.Checked;
        _importErg = radioButtonErg.Checked;
        _importLanguage = checkBoxLanguage.Checked;
        _importCalc = checkBoxAnbotslegung.Checked ? preistabelleSelectorCalc.Value as PreistabelleCalc : null;
        _importEst = checkBoxKostenschaetzung.Checked ? preistabelleSelectorEst.Value as PreistabelleEst : null;

        var lbNumber = lbSelector.CurrentLbNumber;
        var fileName = openFileDialog.FileName!;

        //setup gui
        SetFormImportStart();
        //clear error
        _ae.Clear();
        //run in worker thread
        await Task.Run(()=>RunImport(lbNumber!, fileName, _ae));
        SetFormImportDone(_ae.IsSuccessful(false));
    }

    private void SetFormImportStart()
    {
        _mode = Mode.Working;
        UpdateForm();
    }

    /// <summary>
    /// Any exception, whether from a thrown validation or reported through the out/ref parameters,
    /// ends up in ex and is handed to ImportDone instead of escaping the worker task.
    /// </summary>
    private async Task RunImport(string lbNum, string fileName, AvaError ae)
    {
        Exception? ex = null;
        LbImporter? lbImporter = null;
        Leistungsbuch? lb = null;
        try
        {
            if (_importNew)
                lb = await PrepareNewLb(_lvm, lbNum, ae);
            else if (_importErg)
            {
                if (!Globals.LbDictionary.Contains(lbNum))
                {
                    // The message carries only the book number; ImportDone turns it into an error
                    // entry.
                    throw new ArgumentException(lbNum);
                }
                if (_ff != DataExchangeFileFormat.A2063)
                {
                    throw new InvalidOperationException(@"Ergänzungsleistungsbücher werden bei der vorliegenden Datenträgerversion nicht unterstützt!");
                }

                lb = Globals.LbDictionary[lbNum];
            }

            //preise importieren
            lbImporter = InitLbImporter(_ff, lb!, fileName, out ex, ae);
            RunLbImporter(lbImporter, lb!, ref ex, ae);
        }
        catch (Exception exc)
        {
            ex = exc;
        }

        Invoke(() => ImportDone(lbImporter, lb, ae, ex));
    }

    #endregion

    /// <summary>
    /// Called from the worker thread through AvaError, so all control updates are marshalled with
    /// Invoke. A report at 100% is written as a framed block in the protocol box. Errors, warnings
    /// and information become protocol lines. All other reports except DebugWarning update the
    /// status label, and also the progress bar when the percentage is not -1. The ae.Report(80,
    /// ...) calls in ImportPreistabellen take this status path.
    /// </summary>
    private void ProgressChanged(object? sender, EventArgs e)
    {
        if (sender is not AvaError.Progress<AeProgress> info) return;

        Invoke(() =>
        {
            if (info.Value.Percentage == 100)
            {
                textBoxErrorProtocol!.AppendText("------------------------------------------------\r\n" +
                                                ((AeProgress)info.Value).DisplayMessage +
                                                "\r\n------------------------------------------------\r\n");
                textBoxErrorProtocol.Update();
            }
            else
            {
                var id = info.Value.Id;
                if (id is MsgTypeId.Error or MsgTypeId.Warning or MsgTypeId.Information)
                {
                    textBoxErrorProtocol!.AppendText(((AeProgress)info.Value).DisplayMessage + "\r\n");
                    textBoxErrorProtocol.Update();
                }
                else if(id != MsgTypeId.DebugWarning)
                {
                    if (info.Value.Percentage > -1)
                        toolStripProgressBar!.Value = info.Value.Percentage;
                    toolStripStatusLabel!.Text = info.Value.DisplayMessage;
                    statusStripLBImport!.Update();
                }

            }
        });
    }

    #region Prepare

    private async Task<Leistungsbuch> PrepareNewLb(ILvManagement lvm, string lbNumber, AvaError ae)
    {
        //Leistungsbuch für Lesen Vorbereiten
        await Task.CompletedTask;
        // The new book is only created in memory with the chosen number; the importer fills it.
        var lb = new Leistungsbuch(Dc.ConfigSys.PathTexts) { Nummer = lbNumber };

        return lb;
    }

    #endregion Prepare

    #region Import Methoden

    /// <summary>
    /// Chooses the importer by format: A2063 and Excel get their own importers, BozenExcel uses the
    /// Excel importer with a fixed profile, and anything else, including the B2063 default, goes to
    /// LbImportB2062. Returns null when the user cancels the Excel mapping dialog. RunLbImporter
    /// reports that as an abort.
    /// </summary>
    private LbImporter? InitLbImporter(DataExchangeFileFormat ff, Leistungsbuch lb, string filePath, out Exception? e, AvaError ae)
    {
        e = null;
        var ip = new ImportParamsLb { FilePath = filePath, IsNewLb = _importNew };
        LbImporter lbImporter;
        if (ff == DataExchangeFileFormat.A2063)
        {
            lbImporter = new LanbeVio.FileOperations.Dtr.A2063.LbImportA2063(Dc, lb, ip, ae);
        }
        else if (ff == DataExchangeFileFormat.Excel)
        {
            lbImporter = new LbExcelImporter(Dc, lb, ip, ae);
            var excelImporter = (LbExcelImporter)lbImporter;
            // The mapping dialog must be created on the UI thread, so the worker blocks in Invoke
            // until the user closes it.
            var result = Invoke(() =>
            {
                var formExcelImport = new FormLbExcelImport(Dc, ip, excelImporter.Eib, ae);
                return formExcelImport.ShowDialog(this);
            });
            if ((DialogResult)result != DialogResult.OK) return null;
        }
        else if (ff == DataExchangeFileFormat.BozenExcel)
        {
            lbImporter = new LbExcelImporter(Dc, lb, ip, ae);
            // Errors here are returned in e and the importer is still returned, so RunImport goes
            // on into RunLbImporter.
            ImportExcelBozen((LbExcelImporter)lbImporter, out e, ae);
        }
        else
        {
            lbImporter = new LanbeVio.FileOperations.Dtr.B2062.LbImportB2062(Dc, lb, ip, ae);
        }

        return lbImporter;
    }

    private void RunLbImporter(LbImporter? lbImporter, Leistungsbuch lb, ref Exception? ex, AvaError ae)
    {
        try
        {
            // The price tables are checked before the import writes anything, so a locked table
            // stops the whole run, not just the price step.
            var preistabellen = new Preistabelle?[] { _importCalc, _importEst };
            foreach (var table in preistabellen.Where(t => t is not null))
            {
                var access = ResourceAccess.Shared.Check(table!.FilePath, ResourceOperation.Modify);
                if (!access.CanAttempt)
                {
                    access.Failure?.Report(ae);
                    return;
                }
            }

            // The price-table definition file must be writable and the price directory readable,
            // but only when at least one table will be filled.
            var richtpreisverzeichnisAccessPaths = preistabellen.Any(t => t is not null)
                ? new[]
                {
                    Path.Combine(Dc.ConfigSys.PathPrices, PreistabellenManager.DefFileName),
                    Dc.ConfigSys.PathPrices
                }
                : Array.Empty<string>();

            foreach (var path in richtpreisverzeichnisAccessPaths)
            {
                var access = ResourceAccess.Shared.Check(path,
                    path == Dc.ConfigSys.PathPrices ? ResourceOperation.Read : ResourceOperation.Modify,
                    path == Dc.ConfigSys.PathPrices, true);
                if (!access.CanAttempt)
                {
                    access.Failure?.Report(ae);
                    return;
                }
            }

            // Checked after the access checks, so a cancelled Excel mapping dialog still goes
            // through those checks first.
            if (lbImporter is null)
            {
                ae.OnError("LB-Import", ErrorType.Error, "Der Import wurde abgebrochen.");
                return;
            }

            lbImporter.Run();
            lbImporter.FinalizeImport();
            if (ae.IsSuccessful(false))
                ImportPreistabellen(lbImporter as LbExcelImporter, lb, ae);
        }
        catch (Exception exc)
        {
            ex = exc;
        }
    }

    #endregion Import Methoden

    #region Tools

    /// <summary>
    /// Later rules override earlier ones. For example, ".onlb" gives A2063, ".xlsx" gives Excel,
    /// ".xls" gives Excel, or BozenExcel when the fourth dialog filter (the 1-based Bozen .xls
    /// entry) was selected, and any other extension stays B2063.
    /// </summary>
    private DataExchangeFileFormat GetFileFormatFromFileDialog(string fileName)
    {
        var format = DataExchangeFileFormat.B2063;
        var ext = Path.GetExtension(fileName);
        if (ext != null && ext.Equals(".ONLB", StringComparison.CurrentCultureIgnoreCase)) format = DataExchangeFileFormat.A2063;
        if (ext != null && (ext.Equals(".XLS", StringComparison.CurrentCultureIgnoreCase) || ext.Equals(".XLSX", StringComparison.CurrentCultureIgnoreCase)))
            format = DataExchangeFileFormat.Excel;
        if (ext != null && ext.Equals(".XLS", StringComparison.CurrentCultureIgnoreCase) && openFileDialog!.FilterIndex == 4)
            format = DataExchangeFileFormat.BozenExcel;
        return format;
    }

    #endregion        Tools
    #region Bozen Import
    /// <summary>
    /// Prepares the Excel importer with the fixed Bozen text profile instead of the user mapping
    /// dialog, then loads the sheet into a DataTable. That table is kept on the importer so
    /// ImportPreistabellen can reuse it for prices without reading the file again.
    /// </summary>
    private void ImportExcelBozen(LbExcelImporter lbExcelImporter, out Exception? ex,AvaError ae)
    {
        ex = null;
        if (lbExcelImporter is null)
        {
            return;
        }
        try
        {
            // init bozen text profile, preise werden später importiert
            lbExcelImporter.Eib.ImportData.InitBozenImportProfileText();
            lbExcelImporter.Eib.ImportData.InitBozenKdFromFileName(lbExcelImporter.Ip.FilePath, ae);
            lbExcelImporter.Eib.ImportData.UseSecondLanguage = _importLanguage;

            // The language is added to the program-wide LocalizationManager list, not just to this
            // import, and the addition is recorded in the protocol.
            if (!LocalizationManager.Languages.Contains("IT"))
            {
                var lang = new Language { Id = "IT", Bezeichnung = "Italienisch" };
                LocalizationManager.Languages.Add(lang);
                ae.Report("Sprache", MsgTypeId.Information, "Sprache Italienisch (IT) wurde hinzugefügt!");

            }
            lbExcelImporter.Eib.ImportData.SecondLanguage = LocalizationManager.GetLangById("IT");

            lbExcelImporter.Eib.OpenExcelFile(lbExcelImporter.Ip.FilePath, out _);
            // Any earlier table content is cleared before it is replaced with the freshly read
            // sheet.
            lbExcelImporter.Dt?.Clear();
            var dt = new DataTable();
            AvaDataGridView.InitDataTableFromExcel(null, ref dt, Dc.ConfigPrg.UseClosedXmlApi, lbExcelImporter.Ip.FilePath, ae);

            lbExcelImporter.Eib.PopulateImportItems(dt.Rows);
            lbExcelImporter.Dt = dt;
        }
        catch (Exception e)
        {
            ex = e;
        }
    }

    /// <summary>
    /// Each selected table is filled from the same DataTable that the book import used, after
    /// switching the profile to price columns.
    /// </summary>
    private void ImportPreistabellen(LbExcelImporter? lbExcelImporter, Leistungsbuch lb, AvaError ae)
    {
        if (lbExcelImporter is null)
            return;
        var preisFileImport = new PreisExcelImport(Dc, lbExcelImporter.Dt, ae);

        if (_importCalc != null)
        {
            ae.Report(80, new ComponentResourceManager(typeof(FormLbImport)).GetString("CreatingTenderPriceTable"));
            preisFileImport.Eib.ImportData.InitBozenImportProfilePreis();
            preisFileImport.Eib.ImportData.InitBozenKdFromFileName(lbExcelImporter.Ip.FilePath, ae);
            preisFileImport.PopulatePreistabelleCalc(lb, _importCalc);
            // When the imported prices equal the table's current content, saving is skipped and
            // counts as success.
            var save = _importCalc.PreisDictionary.IsEqual(preisFileImport.CalcPreise);
            if (!(save || Dc.Prt.SavePreisTable(_importCalc, preisFileImport.CalcPreise)))
            {
                // Errors from the price-table manager are copied into this import's protocol so
                // they appear in the report. A failure in this first table returns before the
                // second table is tried.
                ae.InsertErrorsFromAe(Dc.Prt.Ae);
                ae.OnError(_importCalc.FilePath, ErrorType.Error,
                    "Das Leistungsbuch wurde gespeichert; die importierten Preise wurden nicht gespeichert. Bitte den Preisimport erneut ausführen.");
                return;
            }
        }
        if (_importEst != null)
        {
            ae.Report(80, "Erstelle Preistabelle Kostenschätzung ...");
            preisFileImport.Eib.ImportData.InitBozenImportProfilePreis();
            preisFileImport.Eib.ImportData.InitBozenKdFromFileName(lbExcelImporter.Ip.FilePath, ae);
            preisFileImport.PopulatePreistabelleEst(lb, _importEst, preisIndexControl.Value);
            var save = _importEst.PreisDictionary.IsEqual(preisFileImport.EstPreise);
            if (!(save || Dc.Prt.SavePreisTable(_importEst, preisFileImport.EstPreise, null)
))
            {
                ae.InsertErrorsFromAe(Dc.Prt.Ae);
                ae.OnError(_importEst.FilePath, ErrorType.Error,
                    "Das Leistungsbuch wurde gespeichert; die importierten Preise wurden nicht gespeichert. Bitte den Preisimport erneut ausführen.");
            }
        }
    }

    #endregion Bozen Import

    /// <summary>
    /// Runs on the UI thread through Invoke from RunImport. On failure the start button stays
    /// usable so the user can retry. On success the selector shows the imported book and the main
    /// form is notified.
    /// </summary>
    private void ImportDone(LbImporter? lbImporter, Leistungsbuch? lb, AvaError ae, Exception? ex)
    {

        // Turns a caught exception into an error entry, so IsSuccessful below also accounts for
        // it.
        if (ex != null) ae.OnError(ex, "", true);

        if (!ae.IsSuccessful(false))
        {
            ae.Report(100, Resources.FormLvImport_ImportFailed);
            toolStripStatusLabel!.Text = Resources.FormLvImport_ImportFailed;
            buttonOK!.Enabled = true;
        }
        else
        {
            ae.Report(100, Resources.FormLeistungsbuchImport_backgroundWorkerLBImport_RunWorkerCompleted_Leistungsbuch_fertig_eingelesen_);
            lbSelector.Value = lb;
            if ((lbImporter?.RefreshFormMain ?? false) && RefreshFormMain is not null)
                RefreshFormMain.Invoke(this, EventArgs.Empty);
            UpdateFormMain?.Invoke(this, new EventArgsTyped<Leistungsbuch>(lb!));
        }
    }

    /// <summary>
    /// A failed import returns the form to Selecting, so the inputs stay editable and OK is
    /// re-enabled. A successful one stays Finished, and UpdateForm then disables OK.
    /// </summary>
    private void SetFormImportDone(bool success)
    {
        _mode = Mode.Finished;
        buttonOK!.Enabled = true;
        toolStripStatusLabel!.Text = success
            ? "Lb erfolgreich eingelesen!"
            : "Fehler beim Einlesen der Lb-Daten";
        if (!success) _mode = Mode.Selecting;
        UpdateForm();
    }

    /// <summary>
    /// Rebuilds button states, captions and visibility from _mode and the radio choice. Called
    /// after every mode or format change.
    /// </summary>
    private void UpdateForm()
    {
        Text = radioButtonNewLB.Checked
            ? "Neues Leistungsbuch importieren ..."
            : "Ergänzungsdatenträger zu bestehenden Leistungsbuch einlesen";

        groupBox1!.Visible = _mode == Mode.Selecting;
        buttonOK!.Enabled = _mode == Mode.Selecting;

        if (_mode == Mode.Working)
        {
            buttonCancel!.Text = Resources.FormLeistungsbuchImport_UpdateForm_Abbrechen;
            toolStripProgressBar!.Visible = true;
        }
        else if (_mode == Mode.Finished)
        {
            buttonCancel!.Text = Resources.DefaultCloseButton;
            lbKenndatenDisplay.SetForm(lbSelector.Value);
            toolStripProgressBar!.Visible = true;
            // Finished is terminal: the import options, the mode choice and the target book are
            // all locked.
            groupBoxBozen.Enabled = false;
            radioButtonNewLB.Enabled = radioButtonErg.Enabled = false;
            lbSelector.Enabled = false;
        }
        else if (_mode == Mode.Selecting)
        {
            buttonCancel!.Text = Resources.FormLeistungsbuchImport_UpdateForm_Schließen;
            toolStripProgressBar!.Visible = false;
        }

        // The protocol button is available as soon as the collector holds any entry, in any mode.
        buttonErrorReport!.Enabled = !_ae.IsEmpty();
    }

    private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            // Opens the link label's own text with the shell's default handler; failures are shown
            // as a message box.
            Process.Start(new ProcessStartInfo(((LinkLabel)sender).Text) { UseShellExecute = true });
        }
        catch (Exception ex)
        {
            FormUtils.ShowMessageBoxError(ex.Message);
        }
    }

    private void FormLbImport_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        // KeyPreview is on, so Escape anywhere in the form goes through the cancel button and its
        // Working-mode guard.
        if (e.KeyCode == Keys.Escape)
            buttonCancel.PerformClick();
    }

    private void FormLbImport_FormClosing(object sender, FormClosingEventArgs e)
    {
        // The close box and the cancel button's DialogResult obey the same Working-mode guard.
        if (_mode == Mode.Working) e.Cancel = true;
    }

    #region Designer

    private System.ComponentModel.IContainer? components = null;
    private LbKenndatenDisplay lbKenndatenDisplay;
    private StatusStrip statusStripLBImport;
    private ToolStripProgressBar toolStripProgressBar;
    private ToolStripStatusLabel toolStripStatusLabel;
    private AvaButton buttonOK;
    private AvaButton buttonCancel;
    private OpenFileDialog openFileDialog;
    private AvaErrorProvider avaErrorProvider;
    private SydanixTextBox textBoxErrorProtocol;
    private GroupBox groupBox1;
    private RadioButton radioButtonErg;
    private RadioButton radioButtonNewLB;
    private Label label1;
    private SydanixTextBox textBoxFilePath;
    private AvaButton buttonErrorReport;
    private LbSelector lbSelector;
    private TableLayoutPanel tableLayoutPanel;
    private TableLayoutPanel tableLayoutPanelActionBar;
    private TableLayoutPanel tableLayoutPanel3;
    private GroupBox groupBoxBozen;
    private TableLayoutPanel tableLayoutPanelBozen;
    private CheckBox checkBoxLanguage;
    private GroupBox groupBoxAnbotlegung;
    private TableLayoutPanel tableLayoutPanelAnbotlegung;
    private PreistabelleSelector preistabelleSelectorCalc;
    private GroupBox groupBoxKostenschaetzung;
    private TableLayoutPanel tableLayoutPanelKostenschaetzung;
    private PreistabelleSelector preistabelleSelectorEst;
    private PreisIndexControl preisIndexControl;
    private LinkLabel linkLabel1;
    private CheckBox checkBoxAnbotslegung;
    private CheckBox checkBoxKostenschaetzung;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The designer sets row 5 to 215 and disables both price groups. ApplyDynamicSectionLayout and
    /// the checkbox handlers then adjust these at runtime.
    /// </summary>
    private void InitializeComponent()
    {
        this.statusStripLBImport = new System.Windows.Forms.StatusStrip();
        this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
        this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.buttonOK = new LanbeVio.UiControls.AvaButton();
        this.buttonCancel = new LanbeVio.UiControls.AvaButton();
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.textBoxErrorProtocol = new LanbeVio.UiControls.SydanixTextBox();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
        this.radioButtonNewLB = new System.Windows.Forms.RadioButton();
        this.radioButtonErg = new System.Windows.Forms.RadioButton();
        this.lbSelector = new AVALibrary.LbUi.LbSelector();
        this.label1 = new System.Windows.Forms.Label();
        this.textBoxFilePath = new LanbeVio.UiControls.SydanixTextBox();
        this.lbKenndatenDisplay = new AVALibrary.LbUi.LbKenndatenDisplay();
        this.avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
        this.buttonErrorReport = new LanbeVio.UiControls.AvaButton();
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanelActionBar = new System.Windows.Forms.TableLayoutPanel();
        this.groupBoxBozen = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanelBozen = new System.Windows.Forms.TableLayoutPanel();
        this.checkBoxLanguage = new System.Windows.Forms.CheckBox();
        this.groupBoxAnbotlegung = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanelAnbotlegung = new System.Windows.Forms.TableLayoutPanel();
        this.preistabelleSelectorCalc = new AVALibrary.PreistabelleUi.PreistabelleSelector();
        this.groupBoxKostenschaetzung = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanelKostenschaetzung = new System.Windows.Forms.TableLayoutPanel();
        this.preistabelleSelectorEst = new AVALibrary.PreistabelleUi.PreistabelleSelector();
        this.preisIndexControl = new AVALibrary.PreistabelleUi.PreisIndexControl();
        this.linkLabel1 = new System.Windows.Forms.LinkLabel();
        this.checkBoxAnbotslegung = new System.Windows.Forms.CheckBox();
        this.checkBoxKostenschaetzung = new System.Windows.Forms.CheckBox();
        this.statusStripLBImport.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.tableLayoutPanel3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();
        this.tableLayoutPanel.SuspendLayout();
        this.tableLayoutPanelActionBar.SuspendLayout();
        this.groupBoxBozen.SuspendLayout();
        this.tableLayoutPanelBozen.SuspendLayout();
        this.groupBoxAnbotlegung.SuspendLayout();
        this.tableLayoutPanelAnbotlegung.SuspendLayout();
        this.groupBoxKostenschaetzung.SuspendLayout();
        this.tableLayoutPanelKostenschaetzung.SuspendLayout();
        this.SuspendLayout();
        // 
        // statusStripLBImport
        // 
        this.statusStripLBImport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripProgressBar,
        this.toolStripStatusLabel});
        this.statusStripLBImport.Location = new System.Drawing.Point(0, 507);
        this.statusStripLBImport.Name = "statusStripLBImport";
        this.statusStripLBImport.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
        this.statusStripLBImport.Size = new System.Drawing.Size(603, 22);
        this.statusStripLBImport.TabIndex = 14;
        this.statusStripLBImport.Text = "statusStrip1";
        // 
        // toolStripProgressBar
        // 
        this.toolStripProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripProgressBar.Name = "toolStripProgressBar";
        this.toolStripProgressBar.Size = new System.Drawing.Size(117, 18);
        this.toolStripProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
        this.toolStripProgressBar.Visible = false;
        // 
        // toolStripStatusLabel
        // 
        this.toolStripStatusLabel.Name = "toolStripStatusLabel";
        this.toolStripStatusLabel.Size = new System.Drawing.Size(63, 19);
        this.toolStripStatusLabel.Text = "SYDANIX - AVA";
        // 
        // buttonOK
        // 
        this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonOK.Location = new System.Drawing.Point(394, 3);
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.Role = LanbeVio.UiControls.ButtonRole.Primary;
        this.buttonOK.TabIndex = 3;
        this.buttonOK.Text = "Starte Einlesen";
        this.buttonOK.UseVisualStyleBackColor = true;
        this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
        // 
        // buttonCancel
        // 
        this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.Location = new System.Drawing.Point(500, 3);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.TabIndex = 4;
        this.buttonCancel.Text = "Schließen";
        this.buttonCancel.UseVisualStyleBackColor = true;
        this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
        // 
        // openFileDialog
        // 
        this.openFileDialog.Filter = "B2062 - LBDatenträger (*.ndt)|*.ndt;*.NDT|A2063 - LBDatenträger (*.onlb)|*.onlb;|Excel - Spreadsheet (*.xls(x))|*.xls;*.xlsx;|Richtpreisverzeichnis Provinz Bozen(*.xls)|*.xls;";
        this.openFileDialog.FilterIndex = 2;
        this.openFileDialog.ShowReadOnly = true;
        this.openFileDialog.Title = "Datenträger einlesen...";
        // 
        // textBoxErrorProtocol
        // 
        this.tableLayoutPanel.SetColumnSpan(this.textBoxErrorProtocol, 2);
        this.textBoxErrorProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBoxErrorProtocol.Location = new System.Drawing.Point(4, 316);
        this.textBoxErrorProtocol.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        this.textBoxErrorProtocol.Multiline = true;
        this.textBoxErrorProtocol.Name = "textBoxErrorProtocol";
        this.textBoxErrorProtocol.ReadOnly = true;
        this.textBoxErrorProtocol.TabIndex = 19;
        this.textBoxErrorProtocol.TabStop = false;
        // 
        // groupBox1
        // 
        this.tableLayoutPanel.SetColumnSpan(this.groupBox1, 2);
        this.groupBox1.Controls.Add(this.tableLayoutPanel3);
        this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBox1.Location = new System.Drawing.Point(2, 35);
        this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
        this.groupBox1.Size = new System.Drawing.Size(599, 49);
        this.groupBox1.TabIndex = 2;
        this.groupBox1.TabStop = false;
        // 
        // tableLayoutPanel3
        // 
        this.tableLayoutPanel3.ColumnCount = 2;
        this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel3.Controls.Add(this.radioButtonNewLB, 0, 0);
        this.tableLayoutPanel3.Controls.Add(this.radioButtonErg, 1, 0);
        this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel3.Location = new System.Drawing.Point(2, 18);
        this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanel3.Name = "tableLayoutPanel3";
        this.tableLayoutPanel3.RowCount = 1;
        this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel3.Size = new System.Drawing.Size(595, 29);
        this.tableLayoutPanel3.TabIndex = 4;
        // 
        // radioButtonNewLB
        // 
        this.radioButtonNewLB.AutoSize = true;
        this.radioButtonNewLB.Checked = true;
        this.radioButtonNewLB.Location = new System.Drawing.Point(2, 2);
        this.radioButtonNewLB.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.radioButtonNewLB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.radioButtonNewLB.Name = "radioButtonNewLB";
        this.radioButtonNewLB.Size = new System.Drawing.Size(137, 19);
        this.radioButtonNewLB.TabIndex = 1;
        this.radioButtonNewLB.TabStop = true;
        this.radioButtonNewLB.Text = "Als neues LB einlesen";
        this.radioButtonNewLB.UseVisualStyleBackColor = true;
        this.radioButtonNewLB.CheckedChanged += new System.EventHandler(this.radioButtonNewLB_CheckedChanged);
        // 
        // radioButtonErg
        // 
        this.radioButtonErg.AutoSize = true;
        this.radioButtonErg.Location = new System.Drawing.Point(299, 2);
        this.radioButtonErg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.radioButtonErg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.radioButtonErg.Name = "radioButtonErg";
        this.radioButtonErg.Size = new System.Drawing.Size(206, 19);
        this.radioButtonErg.TabIndex = 3;
        this.radioButtonErg.TabStop = true;
        this.radioButtonErg.Text = "Ergänzungsleistungsbuch einlesen";
        this.radioButtonErg.UseVisualStyleBackColor = true;
        this.radioButtonErg.CheckedChanged += new System.EventHandler(this.radioButtonErg_CheckedChanged);
        // 
        // lbSelector
        // 
        this.lbSelector.AllowCreateNew = true;
        this.lbSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.tableLayoutPanel.SetColumnSpan(this.lbSelector, 2);
        this.lbSelector.Location = new System.Drawing.Point(4, 89);
        this.lbSelector.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        this.lbSelector.Name = "lbSelector";
        this.lbSelector.SelectorMode = AVALibrary.LbUi.LbSelector.LbSelectorMode.Default;
        this.lbSelector.Size = new System.Drawing.Size(595, 24);
        this.lbSelector.TabIndex = 1;
        this.lbSelector.ValueChanged += new System.EventHandler(this.UpdateSelectedLb);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(2, 9);
        this.label1.Margin = new System.Windows.Forms.Padding(2, 6, 2, 0);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(58, 15);
        this.label1.TabIndex = 25;
        this.label1.Text = "Dateipfad";
        // 
        // textBoxFilePath
        // 
        this.textBoxFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.textBoxFilePath.Location = new System.Drawing.Point(74, 6);
        this.textBoxFilePath.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        this.textBoxFilePath.MaxLength = 2;
        this.textBoxFilePath.Name = "textBoxFilePath";
        this.textBoxFilePath.ReadOnly = true;
        this.textBoxFilePath.Size = new System.Drawing.Size(525, 24);
        this.textBoxFilePath.TabIndex = 23;
        this.textBoxFilePath.TabStop = false;
        this.textBoxFilePath.DoubleClick += new System.EventHandler(this.textBoxFilePath_DoubleClick);
        // 
        // lbKenndatenDisplay
        // 
        this.tableLayoutPanel.SetColumnSpan(this.lbKenndatenDisplay, 2);
        this.lbKenndatenDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lbKenndatenDisplay.Location = new System.Drawing.Point(0, 116);
        this.lbKenndatenDisplay.Margin = new System.Windows.Forms.Padding(0);
        this.lbKenndatenDisplay.MinimumSize = new System.Drawing.Size(0, 0);
        this.lbKenndatenDisplay.Name = "lbKenndatenDisplay";
        this.lbKenndatenDisplay.Size = new System.Drawing.Size(268, 46);
        this.lbKenndatenDisplay.TabIndex = 21;
        this.lbKenndatenDisplay.TabStop = false;
        // 
        // avaErrorProvider
        // 
        this.avaErrorProvider.ContainerControl = this;
        // 
        // buttonErrorReport
        // 
        this.buttonErrorReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.buttonErrorReport.Location = new System.Drawing.Point(3, 3);
        this.buttonErrorReport.Name = "buttonErrorReport";
        this.buttonErrorReport.TabIndex = 5;
        this.buttonErrorReport.Text = "Protokoll ...";
        this.buttonErrorReport.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanel
        // 
        this.tableLayoutPanel.ColumnCount = 2;
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelActionBar, 0, 7);
        this.tableLayoutPanel.Controls.Add(this.textBoxFilePath, 1, 1);
        this.tableLayoutPanel.Controls.Add(this.lbSelector, 0, 3);
        this.tableLayoutPanel.Controls.Add(this.label1, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.groupBox1, 0, 2);
        this.tableLayoutPanel.Controls.Add(this.lbKenndatenDisplay, 0, 4);
        this.tableLayoutPanel.Controls.Add(this.textBoxErrorProtocol, 0, 6);
        this.tableLayoutPanel.Controls.Add(this.groupBoxBozen, 0, 5);
        this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        this.tableLayoutPanel.Name = "tableLayoutPanel";
        this.tableLayoutPanel.RowCount = 8;
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 215F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.Size = new System.Drawing.Size(603, 507);
        this.tableLayoutPanel.TabIndex = 26;
        // 
        // tableLayoutPanelActionBar
        // 
        this.tableLayoutPanelActionBar.ColumnCount = 3;
        this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanelActionBar, 2);
        this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
        this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        this.tableLayoutPanelActionBar.Controls.Add(this.buttonErrorReport, 0, 0);
        this.tableLayoutPanelActionBar.Controls.Add(this.buttonCancel, 2, 0);
        this.tableLayoutPanelActionBar.Controls.Add(this.buttonOK, 1, 0);
        this.tableLayoutPanelActionBar.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelActionBar.Location = new System.Drawing.Point(0, 477);
        this.tableLayoutPanelActionBar.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
        this.tableLayoutPanelActionBar.RowCount = 1;
        this.tableLayoutPanelActionBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelActionBar.Size = new System.Drawing.Size(603, 30);
        this.tableLayoutPanelActionBar.TabIndex = 27;
        // 
        // groupBoxBozen
        // 
        this.tableLayoutPanel.SetColumnSpan(this.groupBoxBozen, 2);
        this.groupBoxBozen.Controls.Add(this.tableLayoutPanelBozen);
        this.groupBoxBozen.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBoxBozen.Location = new System.Drawing.Point(4, 165);
        this.groupBoxBozen.Margin = new System.Windows.Forms.Padding(3);
        this.groupBoxBozen.Name = "groupBoxBozen";
        this.groupBoxBozen.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.groupBoxBozen.Size = new System.Drawing.Size(595, 209);
        this.groupBoxBozen.TabIndex = 28;
        this.groupBoxBozen.TabStop = false;
        this.groupBoxBozen.Text = "Bozener - Richtpreisverzeichnis";
        // 
        // tableLayoutPanelBozen
        // 
        this.tableLayoutPanelBozen.ColumnCount = 2;
        this.tableLayoutPanelBozen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanelBozen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanelBozen.Controls.Add(this.linkLabel1, 0, 0);
        this.tableLayoutPanelBozen.Controls.Add(this.checkBoxLanguage, 0, 1);
        this.tableLayoutPanelBozen.Controls.Add(this.checkBoxAnbotslegung, 0, 2);
        this.tableLayoutPanelBozen.Controls.Add(this.checkBoxKostenschaetzung, 1, 2);
        this.tableLayoutPanelBozen.Controls.Add(this.groupBoxAnbotlegung, 0, 3);
        this.tableLayoutPanelBozen.Controls.Add(this.groupBoxKostenschaetzung, 1, 3);
        this.tableLayoutPanelBozen.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelBozen.Location = new System.Drawing.Point(4, 19);
        this.tableLayoutPanelBozen.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelBozen.Name = "tableLayoutPanelBozen";
        this.tableLayoutPanelBozen.RowCount = 4;
        this.tableLayoutPanelBozen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanelBozen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelBozen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelBozen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelBozen.Size = new System.Drawing.Size(587, 187);
        this.tableLayoutPanelBozen.TabIndex = 23;
        // 
        // checkBoxLanguage
        // 
        this.checkBoxLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.checkBoxLanguage.AutoSize = true;
        this.checkBoxLanguage.Checked = true;
        this.checkBoxLanguage.CheckState = System.Windows.Forms.CheckState.Checked;
        this.tableLayoutPanelBozen.SetColumnSpan(this.checkBoxLanguage, 2);
        this.checkBoxLanguage.Location = new System.Drawing.Point(3, 23);
        this.checkBoxLanguage.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.checkBoxLanguage.Name = "checkBoxLanguage";
        this.checkBoxLanguage.Size = new System.Drawing.Size(169, 19);
        this.checkBoxLanguage.TabIndex = 22;
        this.checkBoxLanguage.Text = "Italienische Texte speichern";
        this.checkBoxLanguage.UseVisualStyleBackColor = true;
        // 
        // groupBoxAnbotlegung
        // 
        this.groupBoxAnbotlegung.Controls.Add(this.tableLayoutPanelAnbotlegung);
        this.groupBoxAnbotlegung.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBoxAnbotlegung.Enabled = false;
        this.groupBoxAnbotlegung.Location = new System.Drawing.Point(3, 75);
        this.groupBoxAnbotlegung.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
        this.groupBoxAnbotlegung.Name = "groupBoxAnbotlegung";
        this.groupBoxAnbotlegung.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.groupBoxAnbotlegung.Size = new System.Drawing.Size(287, 112);
        this.groupBoxAnbotlegung.TabIndex = 20;
        this.groupBoxAnbotlegung.TabStop = false;
        // 
        // tableLayoutPanelAnbotlegung
        // 
        this.tableLayoutPanelAnbotlegung.ColumnCount = 1;
        this.tableLayoutPanelAnbotlegung.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelAnbotlegung.Controls.Add(this.preistabelleSelectorCalc, 0, 0);
        this.tableLayoutPanelAnbotlegung.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelAnbotlegung.Location = new System.Drawing.Point(4, 19);
        this.tableLayoutPanelAnbotlegung.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelAnbotlegung.Name = "tableLayoutPanelAnbotlegung";
        this.tableLayoutPanelAnbotlegung.RowCount = 1;
        this.tableLayoutPanelAnbotlegung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelAnbotlegung.Size = new System.Drawing.Size(279, 90);
        this.tableLayoutPanelAnbotlegung.TabIndex = 4;
        // 
        // preistabelleSelectorCalc
        // 
        this.preistabelleSelectorCalc.AllowCreateNew = false;
        this.preistabelleSelectorCalc.Dock = System.Windows.Forms.DockStyle.Fill;
        this.preistabelleSelectorCalc.Location = new System.Drawing.Point(3, 3);
        this.preistabelleSelectorCalc.Margin = new System.Windows.Forms.Padding(3);
        this.preistabelleSelectorCalc.MinimumSize = new System.Drawing.Size(0, 0);
        this.preistabelleSelectorCalc.Name = "preistabelleSelectorCalc";
        this.preistabelleSelectorCalc.Size = new System.Drawing.Size(273, 24);
        this.preistabelleSelectorCalc.TabIndex = 3;
        this.preistabelleSelectorCalc.Value = null;
        // 
        // groupBoxKostenschaetzung
        // 
        this.groupBoxKostenschaetzung.Controls.Add(this.tableLayoutPanelKostenschaetzung);
        this.groupBoxKostenschaetzung.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBoxKostenschaetzung.Enabled = false;
        this.groupBoxKostenschaetzung.Location = new System.Drawing.Point(296, 75);
        this.groupBoxKostenschaetzung.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
        this.groupBoxKostenschaetzung.Name = "groupBoxKostenschaetzung";
        this.groupBoxKostenschaetzung.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.groupBoxKostenschaetzung.Size = new System.Drawing.Size(288, 112);
        this.groupBoxKostenschaetzung.TabIndex = 19;
        this.groupBoxKostenschaetzung.TabStop = false;
        // 
        // tableLayoutPanelKostenschaetzung
        // 
        this.tableLayoutPanelKostenschaetzung.ColumnCount = 1;
        this.tableLayoutPanelKostenschaetzung.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelKostenschaetzung.Controls.Add(this.preistabelleSelectorEst, 0, 0);
        this.tableLayoutPanelKostenschaetzung.Controls.Add(this.preisIndexControl, 0, 1);
        this.tableLayoutPanelKostenschaetzung.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelKostenschaetzung.Location = new System.Drawing.Point(4, 19);
        this.tableLayoutPanelKostenschaetzung.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelKostenschaetzung.Name = "tableLayoutPanelKostenschaetzung";
        this.tableLayoutPanelKostenschaetzung.RowCount = 2;
        this.tableLayoutPanelKostenschaetzung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelKostenschaetzung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelKostenschaetzung.Size = new System.Drawing.Size(280, 90);
        this.tableLayoutPanelKostenschaetzung.TabIndex = 8;
        // 
        // preistabelleSelectorEst
        // 
        this.preistabelleSelectorEst.AllowCreateNew = false;
        this.preistabelleSelectorEst.Dock = System.Windows.Forms.DockStyle.Fill;
        this.preistabelleSelectorEst.Location = new System.Drawing.Point(3, 3);
        this.preistabelleSelectorEst.Margin = new System.Windows.Forms.Padding(3);
        this.preistabelleSelectorEst.MinimumSize = new System.Drawing.Size(0, 0);
        this.preistabelleSelectorEst.Name = "preistabelleSelectorEst";
        this.preistabelleSelectorEst.Size = new System.Drawing.Size(274, 24);
        this.preistabelleSelectorEst.TabIndex = 2;
        this.preistabelleSelectorEst.Value = null;
        // 
        // preisIndexControl
        // 
        this.preisIndexControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.preisIndexControl.Location = new System.Drawing.Point(3, 33);
        this.preisIndexControl.Margin = new System.Windows.Forms.Padding(3);
        this.preisIndexControl.Name = "preisIndexControl";
        this.preisIndexControl.Size = new System.Drawing.Size(274, 54);
        this.preisIndexControl.TabIndex = 7;
        // 
        // linkLabel1
        // 
        this.linkLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.linkLabel1.AutoSize = true;
        this.tableLayoutPanelBozen.SetColumnSpan(this.linkLabel1, 2);
        this.linkLabel1.Location = new System.Drawing.Point(3, 2);
        this.linkLabel1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.linkLabel1.Name = "linkLabel1";
        this.linkLabel1.Size = new System.Drawing.Size(226, 15);
        this.linkLabel1.TabIndex = 18;
        this.linkLabel1.TabStop = true;
        this.linkLabel1.Text = "https://richtpreisverzeichnis.provinz.bz.it/";
        this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
        // 
        // checkBoxAnbotslegung
        // 
        this.checkBoxAnbotslegung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.checkBoxAnbotslegung.AutoSize = true;
        this.checkBoxAnbotslegung.Location = new System.Drawing.Point(3, 49);
        this.checkBoxAnbotslegung.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.checkBoxAnbotslegung.Name = "checkBoxAnbotslegung";
        this.checkBoxAnbotslegung.Size = new System.Drawing.Size(164, 19);
        this.checkBoxAnbotslegung.TabIndex = 16;
        this.checkBoxAnbotslegung.Text = "Kalkulationspreistabelle";
        this.checkBoxAnbotslegung.UseVisualStyleBackColor = true;
        this.checkBoxAnbotslegung.CheckedChanged += new System.EventHandler(this.checkBoxAnbotslegung_CheckedChanged);
        // 
        // checkBoxKostenschaetzung
        // 
        this.checkBoxKostenschaetzung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.checkBoxKostenschaetzung.AutoSize = true;
        this.checkBoxKostenschaetzung.Location = new System.Drawing.Point(296, 49);
        this.checkBoxKostenschaetzung.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.checkBoxKostenschaetzung.Name = "checkBoxKostenschaetzung";
        this.checkBoxKostenschaetzung.Size = new System.Drawing.Size(179, 19);
        this.checkBoxKostenschaetzung.TabIndex = 17;
        this.checkBoxKostenschaetzung.Text = "Preistabelle Kostenschätzung";
        this.checkBoxKostenschaetzung.UseVisualStyleBackColor = true;
        this.checkBoxKostenschaetzung.CheckedChanged += new System.EventHandler(this.checkBoxKostenschaetzung_CheckedChanged);
        // 
        // FormLbImport
        // 
        this.AcceptButton = this.buttonOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(603, 529);
        this.Controls.Add(this.tableLayoutPanel);
        this.Controls.Add(this.statusStripLBImport);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.HelpButton = true;
        this.KeyPreview = true;
        this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(592, 534);
        this.Name = "FormLbImport";
        this.Text = "Leistungsbuch - Import";
        this.Load += new System.EventHandler(this.FormLeistungsbuchImport_Load);
        this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.FormLbImport_PreviewKeyDown);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLbImport_FormClosing);
        this.statusStripLBImport.ResumeLayout(false);
        this.statusStripLBImport.PerformLayout();
        this.groupBox1.ResumeLayout(false);
        this.tableLayoutPanel3.ResumeLayout(false);
        this.tableLayoutPanel3.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.tableLayoutPanelActionBar.ResumeLayout(false);
        this.tableLayoutPanelKostenschaetzung.ResumeLayout(false);
        this.groupBoxKostenschaetzung.ResumeLayout(false);
        this.tableLayoutPanelAnbotlegung.ResumeLayout(false);
        this.groupBoxAnbotlegung.ResumeLayout(false);
        this.tableLayoutPanelBozen.ResumeLayout(false);
        this.tableLayoutPanelBozen.PerformLayout();
        this.groupBoxBozen.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion Designer
}
