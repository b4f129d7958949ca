/*
 * Provides a dialog for editing translated print texts, with a list on the left that filters the
 * editor by print output type. The constructor begins resource editing before the controls are
 * built. Load binds the editor to the selected resource file, or a fallback from ResFiles, with
 * the All filter, and then fills the filter list. Okay saves the editor and commits the resource
 * files, and the dialog stays open if the commit fails. Any other way of closing saves the editor
 * and, if a file changed, asks whether to commit, discard or keep the dialog open.
 */
using LanbeVio;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AVAUI.General;

public partial class FormTranslationPrintTexts : AvaForm
{
    /// <summary>
    /// Collects errors from the commit calls so that ShowReportWhenError can report them.
    /// </summary>
    private readonly AvaError _ae;
    // Verhindert das Auslösen von SelectedIndexChanged beim initialen Befüllen der ListBox.
    private bool _suspendFilterChanged;

    /// <summary>
    /// The filter list follows the enum's declaration order, not the order here, and types without
    /// an entry never appear. The selection handler looks the type up again by this text, so each
    /// text must be unique.
    /// </summary>
    private readonly Dictionary<PrintOutputType, string> _listBoxMap = new()
    {
        { PrintOutputType.All, "Alle" },
        { PrintOutputType.Common, "Allgemein" },
        { PrintOutputType.Bauzeitplan, "Bauzeitplan" },
        { PrintOutputType.LvAusschreibung, "Ausschreibung" },
        { PrintOutputType.LvAngebot, "Angebot" },
        { PrintOutputType.Kostenschaetzung, "Kostenschätzung" },
        { PrintOutputType.Spiegel, "Preisspiegel" },
        { PrintOutputType.LvAuftrag, "Auftrags-LV" },
        { PrintOutputType.SpiegelSonderauswertung, "Mittelpreisabweichung" },
        { PrintOutputType.Stichwortliste, "Stichwortliste" },
        { PrintOutputType.Bieterlueckenvergleich, "Bieterlückenvergleich" },
        { PrintOutputType.Stammdaten, "Stammdaten" },
        { PrintOutputType.Protokolle, "Protokolle" },
        { PrintOutputType.Preistabelle, "Preistabelle" },
        { PrintOutputType.Einheit, "Einheiten" },
    };

    public FormTranslationPrintTexts(DataControl dc) : base(dc, "WsFormTranslationPrintTexts", "", false)
    {
        _ae = new AvaError("");
        LocalizationManager.BeginEditResources();
        _suspendFilterChanged = false;
        InitializeComponent();
    }

    private void FormTranslationPrintTexts_Load(object sender, EventArgs e)
    {
        _editPrintTranslations.SetControl(Dc, LocalizationManager.SelectedResourceFile ??
            LocalizationManager.ResFiles[""], PrintOutputType.All, showCommon: false, false, _ae);

        InitListBoxFilter();

    }

    private void buttonOkay_Click(object sender, EventArgs e)
    {
        _editPrintTranslations.SaveControl();
        // On failure DialogResult stays unset and the method returns, so the form stays open and
        // the edits are kept.
        if (!LocalizationManager.TryCommitResourceFileChanges(_ae))
        {
            _ae.ShowReportWhenError(Dc,
                "Die Ressourcen wurden nicht gespeichert. Ihre Eingaben bleiben erhalten.", false);
            return;
        }

        DialogResult = DialogResult.OK;
        Close();
    }

    private void InitListBoxFilter()
    {
        listBoxFilter.Items.Clear();

        foreach (var name in Enum.GetValues<PrintOutputType>())
        {
            if (_listBoxMap.TryGetValue(name, out var filter)) listBoxFilter.Items.Add(filter);
        }

        // Load has already set up the control with All, so the handler is suppressed for
        // this first selection.
        _suspendFilterChanged = true;
        // Index 0 is the first enum value that has an entry in the map.
        listBoxFilter.SelectedIndex = 0;
        _suspendFilterChanged = false;
    }

    private void listBoxFilter_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (_suspendFilterChanged) return;
        // If no text matches, FirstOrDefault returns the default pair, and its Key is the enum's
        // zero value.
        KeyValuePair<PrintOutputType, string> bl = _listBoxMap.FirstOrDefault(lb => lb.Value == ((string)listBoxFilter.SelectedItem));
        _editPrintTranslations.ApplyFilter(bl.Key);
    }

    /// <summary>
    /// The designer sets this button's DialogResult to Cancel, so clicking it closes the form
    /// through FormClosing.
    /// </summary>
    private void buttonCancel_Click(object sender, EventArgs e)
    {

    }

    private void FormTranslationPrintTexts_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Okay has already committed the changes, so no prompt is shown.
        if (DialogResult == DialogResult.OK) return;
        // Writes the editor's contents back first, so the IsChanged check also sees edits that are
        // still in the editor.
        _editPrintTranslations.SaveControl();
        if (LocalizationManager.ResFiles.All(rf => !rf.IsChanged)) return;
        DialogResult dr = AvaMessageBox.Show(Properties.Resources.DefaultQSaveChanges,
                                             LanbeVio.ProductConfig.Instance.ProgramName,
                                             MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        // Any result other than these three lets the form close without committing or discarding.
        switch (dr)
        {
            case DialogResult.Yes:
                e.Cancel = !LocalizationManager.TryCommitResourceFileChanges(_ae);
                if (e.Cancel)
                {
                    _ae.ShowReportWhenError(Dc,
                        "Die Ressourcen wurden nicht gespeichert. Ihre Eingaben bleiben erhalten.", false);
                }

                break;
            case DialogResult.No:
                LocalizationManager.CancelResourceFileChanges();
                break;
            case DialogResult.Cancel:
                e.Cancel = true;
                break;
        }
    }
}
