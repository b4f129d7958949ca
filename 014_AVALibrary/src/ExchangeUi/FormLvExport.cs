/*
 * Runs a two-step check-then-export flow. The format combo drives InitLvType, which fills the LV
 * type combo and calls InitOptions. InitOptions builds a fresh ExportParamsLv into _ep and binds
 * it to the options panel. Any change of format, LV type or auto-correction clears _validated, so
 * the next click checks again. buttonExport_Click runs the format's validator on a worker task and
 * switches to exporting only after a successful check; the next click picks a file, then arranges
 * and writes the project on a worker task. Both steps report into the shared _ae, which is printed
 * to the protocol box.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.ExchangeUi.Options;
using AVALibrary.Selectors;

namespace AVALibrary.ExchangeUi;

/// <summary>
/// Writes the LV of a project (or of a billing converted to one) as a data carrier: ÖNORM A 2063,
/// B 2063, Excel or GAEB. The first click checks the LV with the format's validator, optionally
/// correcting what can be corrected; once the check passed, the next click asks for the file and
/// exports the LV as arranged for the chosen LV type and bidder.
/// </summary>
public class FormLvExport : AvaForm
{
    private readonly LvProjectData _project;
    /// <summary>
    /// Handed to the export parameters as ZusatzInfoCol; the three-argument constructor leaves it
    /// null.
    /// </summary>
    private readonly ZusatzauftragsInfoCollection _zaInfo;
    /// <summary>
    /// One error collector shared by validation and export; each click clears it, so the protocol
    /// shows only the current step.
    /// </summary>
    private readonly AvaError _ae = new("LV-Export");
    private readonly ComboBox _comboBoxFormat = new() { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
    private readonly ComboBoxLvType _comboBoxLvType = new() { Dock = DockStyle.Fill };
    private readonly AvaExportOptions _options = new() { Dock = DockStyle.Top };
    private readonly CheckBox _checkBoxAutoCorrection = new() { Text = "Automatische Korrektur", AutoSize = true, Dock = DockStyle.Fill };
    private readonly TextBox _textBoxProtocol = new() { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
    private readonly AvaButton _buttonExport = new() { Text = "Prüfen", Width = 130, Dock = DockStyle.Right };
    private readonly SaveFileDialog _saveFileDialog = new();
    /// <summary>
    /// True only after a check whose collector reported success. ResetValidation clears it on every
    /// settings change, so an export always follows a check of the same format, LV type and
    /// options.
    /// </summary>
    private bool _validated;
    /// <summary>
    /// Replaced whenever format or LV type change; the options panel edits this same instance, and
    /// the click reads it.
    /// </summary>
    private ExportParamsLv _ep;

    /// <summary>
    /// The order here is the order of the format combo; a constructor format not in this list falls
    /// back to A2063.
    /// </summary>
    private static readonly DataExchangeFileFormat[] Formats =
    [
        DataExchangeFileFormat.A2063, DataExchangeFileFormat.B2063, DataExchangeFileFormat.Excel,
        DataExchangeFileFormat.GaebXml, DataExchangeFileFormat.Gaeb2000, DataExchangeFileFormat.Gaeb90
    ];

    public event EventHandler UpdateFormMain;

    public event EventHandler PreisIndexUpdated;

    public FormLvExport(DataControl dc, LvProjectData project, DataExchangeFileFormat format) : this(dc, project, format, null)
    {
    }

    public FormLvExport(DataControl dc, LvProjectData project, DataExchangeFileFormat format, ZusatzauftragsInfoCollection zaInfo)
        : base(dc, null, false)
    {
        _project = project;
        _zaInfo = zaInfo;
        Text = "LV-Export";
        ClientSize = new Size(640, 460);
        StartPosition = FormStartPosition.CenterParent;

        var table = new TableLayoutPanel { Dock = DockStyle.Top, Height = 96, ColumnCount = 2, RowCount = 3 };
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140));
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
        table.Controls.Add(new Label { Text = "Format", Anchor = AnchorStyles.Left, AutoSize = true }, 0, 0);
        table.Controls.Add(_comboBoxFormat, 1, 0);
        table.Controls.Add(new Label { Text = "LV-Art", Anchor = AnchorStyles.Left, AutoSize = true }, 0, 1);
        table.Controls.Add(_comboBoxLvType, 1, 1);
        table.Controls.Add(_checkBoxAutoCorrection, 1, 2);
        var buttonClose = new AvaButton { Text = "Schließen", Width = 110, Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
        var bar = new Panel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(4) };
        bar.Controls.Add(_buttonExport);
        bar.Controls.Add(buttonClose);
        Controls.Add(_textBoxProtocol);
        Controls.Add(_options);
        Controls.Add(table);
        Controls.Add(bar);
        CancelButton = buttonClose;

        foreach (var f in Formats) _comboBoxFormat.Items.Add(f);
        // Example: a format missing from Formats gives IndexOf -1, so A2063 is selected. The
        // selection is set before the handler below is attached, so it does not trigger
        // InitLvType.
        _comboBoxFormat.SelectedItem = Array.IndexOf(Formats, format) >= 0 ? format : DataExchangeFileFormat.A2063;
        _comboBoxFormat.SelectedIndexChanged += (_, _) => InitLvType();
        _comboBoxLvType.SelectedIndexChanged += (_, _) => InitOptions();
        _checkBoxAutoCorrection.CheckedChanged += (_, _) => ResetValidation();
        _buttonExport.Click += buttonExport_Click;
        // Needed because the selection above ran without the handler; this builds the first _ep
        // and options.
        InitLvType();
    }

    /// <summary>
    /// The combo holds only Formats entries, and the constructor always selects one, so the
    /// unboxing cast gets a value from that list.
    /// </summary>
    private DataExchangeFileFormat Format => (DataExchangeFileFormat)_comboBoxFormat.SelectedItem;

    private void InitLvType()
    {
        _comboBoxLvType.InitControl(Format);
        // The preselected LV type depends on both the current program module and the chosen
        // format.
        _comboBoxLvType.InitializeComboBox(LvTypeHelper.ProgramModulToLvTypeExport(Dc.CurrentModule, Format));
        InitOptions();
    }

    /// <summary>The export options of the format and LV-Art (for GAEB XML its version), kept in the parameters the export takes.</summary>
    private void InitOptions()
    {
        // A new parameter object drops options edited for the previous format or LV type.
        _ep = CreateExportParams();
        _options.SetForm(Dc, _ep);
        // Formats without options hide the panel; its height comes from the panel itself so the
        // docked protocol box takes the rest.
        _options.Visible = _options.IsAvailable;
        _options.Height = _options.HeightPixel;
        ResetValidation();
    }

    private void ResetValidation()
    {
        _validated = false;
        _buttonExport.Text = "Prüfen";
    }

    private ExportParamsLv CreateExportParams()
    {
        // The bidder is the mirror's current bidder when the project has a Spiegel, otherwise the
        // local bidder.
        var ep = new ExportParamsLv(Dc, _project, Dc.Config, Format, _project.Spiegel?.CurrentBieter ?? _project.LocalBieter)
        {
            LvType = _comboBoxLvType.Value,
            // the GAEB writers take the exchange phase from GaebType
            GaebType = LvTypeHelper.LvTypeToGaeb(_comboBoxLvType.Value),
            ZusatzInfoCol = _zaInfo
        };
        return ep;
    }

    private async void buttonExport_Click(object sender, EventArgs e)
    {
        _ae.Clear();
        _textBoxProtocol.Clear();
        // Writes the panel's edits into _ep before either step, so the validator and the export
        // both see them.
        if (_options.IsAvailable) _options.SaveForm();
        // A local reference keeps the same parameters across the awaits even if a combo change
        // replaces _ep meanwhile.
        var ep = _ep;
        // Disabled until the finally block, so a second click cannot start another step while one
        // is awaited.
        _buttonExport.Enabled = false;
        try
        {
            if (!_validated)
            {
                // The validator type comes from the parameters' ValType, which follows the chosen
                // format.
                var validator = Validator.InitializeValidator(Dc, ep.ValType, _ae);
                await Task.Run(() => LvExporter.ValidateLv(validator, _project, ep, _ae, _checkBoxAutoCorrection.Checked));
                _ae.PrintErrorToCustomTextBoxAll(Dc, _textBoxProtocol, false);
                _validated = _ae.IsSuccessful();
                _textBoxProtocol.AppendText((_validated ? "Die Prüfung war erfolgreich." : "Die Prüfung ist fehlgeschlagen.") + Environment.NewLine);
                if (_validated) _buttonExport.Text = "Exportieren...";
                // Raised whenever auto-correction was on, passed or failed, since correction may
                // have changed the project.
                if (_checkBoxAutoCorrection.Checked) UpdateFormMain?.Invoke(this, EventArgs.Empty);
                // Checking ends the click; exporting needs another click on the relabelled button.
                return;
            }

            // Sets the dialog's title and file type from the export parameters.
            FormUtils.SetFileDialogReToNorm(_saveFileDialog, "LV exportieren", ep);
            _saveFileDialog.InitialDirectory = ConfigLoadHandler.GetStandardDtrOutputPath(_project.ProjektDirectoryPath, Dc.ConfigPrg, Dc.Config);
            // Cancelling the file dialog keeps _validated, so the next click asks for a file again
            // without a new check.
            if (_saveFileDialog.ShowDialog(this) != DialogResult.OK) return;
            ep.FilePath = _saveFileDialog.FileName;

            await Task.Run(() =>
            {
                // The arranged project, not _project itself, is what gets written.
                var arranged = LvExporter.ArrangeProjectForExport(Dc.AccessControl.ProgramMode, _project, Dc.Config, ep, _ae);
                LvExporter.ExportLv(Dc, arranged, ep, _ae);
            });
            _ae.PrintErrorToCustomTextBoxAll(Dc, _textBoxProtocol, false);
            var success = _ae.IsSuccessful(true);
            _textBoxProtocol.AppendText((success
                ? $"Der Export wurde erfolgreich abgeschlossen: {Path.GetFileName(ep.FilePath)}"
                : "Der Export ist fehlgeschlagen.") + Environment.NewLine);
            // The export can take over changed price indexes and Kenndaten into the project.
            PreisIndexUpdated?.Invoke(this, EventArgs.Empty);
            // Raised after failed exports as well as successful ones.
            UpdateFormMain?.Invoke(this, EventArgs.Empty);
        }
        catch (OperationCanceledException)
        {
            // Cancellation from either worker task lands here and is logged in the protocol, not
            // shown as an error box.
            _textBoxProtocol.AppendText("Der Export wurde abgebrochen." + Environment.NewLine);
        }
        catch (Exception ex)
        {
            // Any other exception leaves _validated as it was and is shown in a message box.
            FormUtils.ShowMessageBoxError("Der Export ist fehlgeschlagen." + Environment.NewLine + ex.Message);
        }
        finally
        {
            // Runs on every path, including the early returns after checking or a cancelled file
            // dialog.
            _buttonExport.Enabled = true;
        }
    }
}
