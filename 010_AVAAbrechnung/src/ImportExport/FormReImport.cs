/*
 * Imports an ÖNORM A2063 invoice file. The form collects the file path, the target period and the
 * flag for unknown positions, builds an ImportParamsRechnung and passes it to the static Import.
 * Import takes the confirmation as a callback, so it can also be called without this form. Import
 * reads the file, adds missing service parts and evaluation codes, and creates or reuses the
 * invoice named by ip.RType. It then merges the sheets into that invoice's or the billing's
 * collection, recalculates them, and renumbers and refreshes all invoices before marking the data
 * changed. If Import fails, the errors are written to the protocol box and the form stays open; on
 * success the report is shown and the form closes with OK.
 */
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.UiControls;
using AVAAbrechnung.FileOperations;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Properties;

namespace AVAAbrechnung.ImportExport;

/// <summary>
/// Imports an ÖNORM A2063 invoice data carrier into a period of the billing: its measurement
/// sheets, evaluation codes and service parts not yet defined, and an invoice of the kind the
/// file names with its date, numbers and comment. A file with quantities only brings the sheets;
/// the invoice is then created by hand.
/// </summary>
public class FormReImport : AvaForm
{
    /// <summary>
    /// Taken from dc.AbreData once, when the form is built. The period list and the import target
    /// both come from this object.
    /// </summary>
    private readonly AbreProjectData _abreData;
    private readonly TextBox _textBoxFile;
    private readonly ComboBox _comboBoxAz;
    private readonly CheckBox _checkBoxUnknownPositions;
    private readonly TextBox _textBoxProtocol;

    public FormReImport(DataControl dc) : base(dc, null, false)
    {
        _abreData = dc.AbreData;
        Text = Resources.FormReImport_OpImport;
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(640, 400);

        // Three columns: a 140-pixel label column, a stretching input column and a 90-pixel column
        // for the browse button. Three fixed input rows sit above the protocol box, which takes
        // the spare height, and the button row is at the bottom.
        var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 5 };
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
        table.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
        table.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
        table.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
        table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        table.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));

        table.Controls.Add(new Label { Text = "Datei", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
        _textBoxFile = new TextBox { Dock = DockStyle.Fill };
        table.Controls.Add(_textBoxFile, 1, 0);
        var buttonBrowse = new AvaButton { Text = "...", Dock = DockStyle.Fill };
        buttonBrowse.Click += ButtonBrowseOnClick;
        table.Controls.Add(buttonBrowse, 2, 0);

        table.Controls.Add(new Label { Text = "Aufmaßzeitraum", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
        _comboBoxAz = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        // The combo holds the period objects themselves, so SelectedItem can be pattern-matched to
        // AuswertungsZeitraum in ButtonOkOnClick.
        foreach (var az in _abreData.AzCol)
            _comboBoxAz.Items.Add(az);
        // If CurrentAz is null or not in AzCol, no period is selected, and OK then only shows the
        // no-data warning.
        _comboBoxAz.SelectedItem = _abreData.CurrentAz;
        table.Controls.Add(_comboBoxAz, 1, 1);

        _checkBoxUnknownPositions = new CheckBox { Text = "Unbekannte Positionen ins LV übernehmen", AutoSize = true };
        table.Controls.Add(_checkBoxUnknownPositions, 1, 2);

        _textBoxProtocol = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        // The protocol box spans all three columns and receives the error list when an import
        // fails.
        table.Controls.Add(_textBoxProtocol, 0, 3);
        table.SetColumnSpan(_textBoxProtocol, 3);

        var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
        var buttonCancel = new AvaButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Size = new Size(75, 25) };
        var buttonOk = new AvaButton { Text = "Importieren", Size = new Size(90, 25) };
        buttonOk.Click += ButtonOkOnClick;
        buttons.Controls.AddRange([buttonCancel, buttonOk]);
        table.Controls.Add(buttons, 0, 4);
        table.SetColumnSpan(buttons, 3);
        Controls.Add(table);
        CancelButton = buttonCancel;
    }

    private void ButtonBrowseOnClick(object sender, EventArgs e)
    {
        // The using statement disposes the dialog after it closes. A cancelled dialog leaves the
        // path text unchanged.
        using var dialog = new OpenFileDialog
        {
            Title = Resources.FormReImport_OpImport,
            Filter = "ÖNORM A2063 Rechnung (*.onre)|*.onre|Alle Dateien (*.*)|*.*",
            InitialDirectory = _abreData.ProjektDirectoryPath
        };
        if (dialog.ShowDialog(this) == DialogResult.OK)
            _textBoxFile.Text = dialog.FileName;
    }

    private void ButtonOkOnClick(object sender, EventArgs e)
    {
        // Both a missing period and a path that does not exist, including an empty one, stop here
        // before anything is read.
        if (_comboBoxAz.SelectedItem is not AuswertungsZeitraum az || !File.Exists(_textBoxFile.Text))
        {
            FormUtils.ShowMessageBoxWarning(Resources.FormReImport_NoData);
            return;
        }

        // The report is titled with the file name only, without its directory.
        var ae = new AvaError(string.Format(Resources.FormReImport_OpImportX, Path.GetFileName(_textBoxFile.Text)));
        var ip = new ImportParamsRechnung(Dc, DataExchangeFileFormat.A2063)
        {
            FilePath = _textBoxFile.Text,
            SelectedAz = az,
            ImportUnknownPositions = _checkBoxUnknownPositions.Checked
        };
        // On failure the form stays open, so the user can pick another file or period and try
        // again.
        if (!Import(Dc, _abreData, ip, ae, ConfirmOverwrite))
        {
            ae.PrintErrorToCustomTextBoxAll(Dc, _textBoxProtocol, true);
            return;
        }

        // The form closes with OK only after Import has returned true.
        ae.ShowReportConfirmationInStatusOrWarning(Dc, null, Resources.FormReImport_OpImport, Resources.FormReImport_OpImport);
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// Only "Yes" allows the existing sheet to be replaced. "No" keeps it, and the imported sheet
    /// of that number is dropped.
    /// </summary>
    private static bool ConfirmOverwrite(AbreAmBl amBl) =>
        AvaMessageBox.Show(string.Format(Resources.FormReImport_QConfirmOverwriteExistingAzX, amBl.AmBlNumber),
            ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

    /// <summary>
    /// Reads the invoice file and takes it into the billing. Sheets of the same number are
    /// replaced only in the chosen period and after <paramref name="confirmOverwrite"/>. Returns
    /// false when nothing could be read.
    /// </summary>
    public static bool Import(DataControl dc, AbreProjectData abreData, ImportParamsRechnung ip, AvaError ae, Func<AbreAmBl, bool> confirmOverwrite)
    {
        // Returning here, before anything is added, leaves abreData untouched when the file cannot
        // be read or reading reported errors.
        var imported = FileHandlerOnRe.ReadOnReFile(dc, abreData, ip, ae);
        if (imported == null || !ae.IsSuccessful(true))
            return false;
        var az = ip.SelectedAz;

        // Service parts and evaluation codes the billing lacks are added.
        foreach (var lt in imported.Leistungsteile.Where(lt => !abreData.Leistungsteile.Contains(lt.Index)))
        {
            // The imported object itself is added. Each added service part is noted as an
            // information entry in the report.
            abreData.Leistungsteile.Add(lt);
            ae.OnError(Resources.FormReImport_Leistungsteile, ErrorType.Information, string.Format(Resources.FormReImport_NotDefinedLtXHasBeenAdded, lt.Index));
        }
        // Matching is by Index: a code the billing already has keeps the billing's version. Added
        // codes get no report entry.
        foreach (var akz in imported.AkzCol.Where(akz => !abreData.AkzCol.Contains(akz.Index)))
            abreData.AkzCol.Add(akz);

        // The invoice is created first, because its type decides which sheet collection receives
        // the imported sheets.
        var rechnung = CreateRechnung(dc, abreData, ip, az);
        // A single invoice keeps its sheets; otherwise they go to the billing's sheets.
        var target = rechnung is Einzelrechnung einzelrechnung ? einzelrechnung.AmBlEzCollection : abreData.AmBlCol;
        foreach (var amBl in imported.AmBlCol)
        {
            // Every imported sheet is moved into the chosen period, whatever period the file gave
            // it.
            amBl.Az = az;
            if (target.Contains(amBl.Index))
            {
                var existing = target[amBl.Index];
                if (existing.AutoGenerated)
                {
                    ae.OnError(Resources.FormReImport_Aufmaßblatt, ErrorType.Warning, string.Format(Resources.FormReImport_AmBlCouldntBeOverwritenAsItIsAutogenerated, amBl.AmBlNumber));
                    continue;
                }
                // This checks for any other period, not only an earlier one; such a sheet is never
                // overwritten.
                if (existing.Az != az)
                {
                    ae.OnError(Resources.FormReImport_Aufmaßblatt, ErrorType.Warning, string.Format(Resources.FormReImport_AmBlCouldntBeOverridenAsItIsInAnEarlierAz, amBl.AmBlNumber));
                    continue;
                }
                if (!confirmOverwrite(existing))
                    continue;
                // Removing before adding keeps one sheet per index in the target.
                target.Remove(existing);
            }
            // New sheets and confirmed replacements both reach this line and are reported by their
            // sheet number.
            target.Add(amBl);
            ae.OnError(Resources.FormReImport_Aufmaßblatt, ErrorType.Information, string.Format(Resources.FormReImport_InfoAmblX, amBl.AmBlNumber));
        }

        // The file brings the formulas, not their results: the sheets are calculated before the
        // invoices, as the sheet view does when it takes them.
        ae.ErrorList.AddRange(target.ReCalcAll().ErrorList);
        // A null invoice means the file named no supported kind. The sheets were then added to the
        // billing's sheets, and only this note tells the user.
        if (rechnung == null)
            ae.OnError(Resources.FormReImport_PrefixDtr, ErrorType.Information, Resources.FormReImport_DtrOnlyContainsCalcLinesRechnungNeedsToBeCreatedManually);
        // Renumbering runs after the new invoice is added. The refresh then computes every invoice
        // with the new sheets included.
        LogicRechnung.ReNumberRechnungen(abreData);
        LogicAbreProject.RefreshAllRechnungen(dc, abreData, ae);
        abreData.IsDirty = true;
        return true;
    }

    /// <summary>The invoice the file names, with its header data; null for quantities only.</summary>
    private static Rechnung CreateRechnung(DataControl dc, AbreProjectData abreData, ImportParamsRechnung ip, AuswertungsZeitraum az)
    {
        // The same Srs configuration goes to every invoice constructor below.
        var srs = dc.Config.Srs;
        Rechnung rechnung;
        switch (ip.RType)
        {
            case RechnungsartA2063.AbschlagsRechnung:
                // An existing partial invoice of the period is reused, so importing again updates
                // its header instead of adding a second one. A new one is linked to the billing's
                // previous partial invoice.
                rechnung = az.Abschlagsrechnung ?? new Abschlagsrechnung(az, srs, abreData.PreviousAbschlagsrechnung);
                az.Abschlagsrechnung = (Abschlagsrechnung)rechnung;
                break;
            case RechnungsartA2063.SchlussRechnung:
                // The final invoice is stored in the period's partial-invoice slot and replaces
                // whatever was there. The cast requires the created object to be an
                // Abschlagsrechnung.
                rechnung = LogicRechnung.CreateSchlussrechnung(az, srs, abreData.PreviousAbschlagsrechnung);
                az.Abschlagsrechnung = (Abschlagsrechnung)rechnung;
                break;
            case RechnungsartA2063.TeilschlussRechnung:
                rechnung = LogicRechnung.CreateTeilschlussrechnung(az, srs);
                // The position, period and code pairs are copied only when the file brought
                // partial-final data.
                if (ip.Tsr != null && rechnung is Teilschlussrechnung tsr)
                {
                    tsr.AkzPairs = ip.Tsr.AkzPairs;
                    tsr.PosIndexPairs = ip.Tsr.PosIndexPairs;
                    tsr.LzPairs = ip.Tsr.LzPairs;
                }
                // Unlike the partial invoice, every import of this kind adds another additional
                // invoice.
                LogicRechnung.AddAdditionalRechnung(rechnung);
                break;
            case RechnungsartA2063.EinzelRechnung:
            case RechnungsartA2063.RegieRechnung:
                // One factory serves both kinds; the flag is true only for a Regie invoice.
                rechnung = LogicRechnung.CreateEinzelrechnung(ip.RType == RechnungsartA2063.RegieRechnung, az, srs);
                LogicRechnung.AddAdditionalRechnung(rechnung);
                break;
            default:
                // Any other kind returns before header data is set, leaving the period's invoices
                // as they were.
                return null;
        }

        // The date and the comment are overwritten only when the file gives them. The numbers are
        // always set: null becomes "", so a reused invoice numbered "7" ends up with "" if the
        // file has no number.
        if (ip.RechnungsDatumDtr != null)
            rechnung.Rechnungsdatum = ip.RechnungsDatumDtr;
        rechnung.RechnungsNumberInternal = ip.RechnungsNumberIntern ?? "";
        rechnung.RechnungsNumberExternal = ip.RechnungsNumberExtern ?? "";
        if (ip.Kommentar != null)
            rechnung.Kommentar = ip.Kommentar;
        return rechnung;
    }
}
