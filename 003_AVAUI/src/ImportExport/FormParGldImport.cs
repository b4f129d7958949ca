/*
 * Reads an ÖNORM A2063 file as soon as the form is shown, lists the parameter lists found, and on
 * OK passes each one to Dc.Pvm.UpdateParameterList. _ip holds the latest read and links reading,
 * cancelling and confirming. If the file dialog is dismissed or the read reports errors, the form
 * closes itself.
 */
using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.UiControls;
using AVAUI.Properties;

namespace AVAUI.ImportExport;

/// <summary>
/// Import of parameter lists and breakdown systems from an ÖNORM A2063 file: the file is read on
/// opening, the form lists what it holds, and OK adds the parameter lists to the program's lists
/// (ParameterVariableManager), replacing those with the same identifier.
/// </summary>
public class FormParGldImport : AvaForm
{
    private readonly ListView _list = new() { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
    private readonly Label _info = new() { Dock = DockStyle.Top, Height = 40 };
    /// <summary>
    /// Stays null until a file is read. It is assigned before parsing, so it stays set even when
    /// the read fails.
    /// </summary>
    private ImportParams? _ip;

    public FormParGldImport(DataControl dc) : base(dc, "WsFormParGldImport", null)
    {
        Text = Resources.FormParGldImport_FormTitleImportParameterlisteGliederung;
        Size = new System.Drawing.Size(550, 400);
        StartPosition = FormStartPosition.CenterParent;
        _list.Columns.Add("Kennung", 150);
        _list.Columns.Add("Bezeichnung", 350);
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
        var buttonCancel = new AvaButton { Text = Resources.Cancel };
        var buttonOk = new AvaButton { Text = Resources.Okay };
        buttons.Controls.Add(buttonCancel);
        buttons.Controls.Add(buttonOk);
        Controls.Add(_list);
        Controls.Add(_info);
        Controls.Add(buttons);
        buttonOk.Click += ButtonOk_Click;
        // A confirmation is asked only when parameter lists were read. With nothing read, Cancel
        // closes right away.
        buttonCancel.Click += (_, _) =>
        {
            if (_ip?.ImportedParameterLists is not { Count: > 0 }
                || AvaMessageBox.Show(Resources.FormParGldImport_ConfirmCancelImport, Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
                Close();
        };
        // The file dialog opens on Shown instead of in the constructor, so the form already exists
        // as its owner.
        Shown += (_, _) =>
        {
            if (!OpenFile())
                Close();
        };
    }

    /// <summary>Reads the chosen file; false when no file was chosen or it could not be read.</summary>
    private bool OpenFile()
    {
        using var ofd = new OpenFileDialog { Filter = "ÖNORM A2063 (*.onlb;*.onlv;*.xml)|*.onlb;*.onlv;*.xml|Alle Dateien (*.*)|*.*" };
        if (ofd.ShowDialog(this) != DialogResult.OK)
            return false;
        return ReadFile(ofd.FileName);
    }

    /// <summary>
    /// Public, so a caller can read a known path without the file dialog. Each call replaces the
    /// previous import parameters.
    /// </summary>
    public bool ReadFile(string filePath)
    {
        var ae = new AvaError("Import Parameterliste / Gliederung");
        _ip = ImportParams.InitImportParams(Dc, Dc.Project.Positions, DataExchangeFileFormat.A2063);
        _ip.FilePath = filePath;
        try
        {
            new ParGldImportA2063(_ip, ae).DoImport();
        }
        catch (Exception ex)
        {
            // An exception from the parser becomes an error entry, so it shows up in the same
            // report as the parser's own errors.
            ae.OnError(filePath, ErrorType.Error, ex.Message);
        }
        if (!ae.ShowReportWhenError(Dc, "Fehler beim Lesen der Datei"))
            return false;

        _info.Text = $"{_ip.ShortInfo.Norm}  {_ip.ShortInfo.ProgramSystem}\r\n" +
                     $"{_ip.ShortInfo.ParameterlistenCount} Parameterlisten, {_ip.ShortInfo.GliederungenCount} Gliederungssysteme";
        // Clearing first keeps a second read from appending to the old rows.
        _list.Items.Clear();
        foreach (var pl in _ip.ImportedParameterLists)
            _list.Items.Add(new ListViewItem(new[] { pl.Kennung, pl.Bezeichnung }));
        return true;
    }

    private void ButtonOk_Click(object? sender, EventArgs e)
    {
        var ae = new AvaError("Import Parameterliste / Gliederung");
        // With no import parameters the loop does nothing, and the dialog still closes with OK
        // when no errors were reported.
        foreach (var pl in _ip?.ImportedParameterLists ?? [])
            Dc.Pvm.UpdateParameterList(pl, ae);
        // The dialog closes only when the report allows it. After an error it stays open with its
        // list intact.
        if (ae.ShowReportWhenError(Dc, "Fehler beim Übernehmen der Parameterlisten"))
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
