/*
 * A dialog that lists the breakdown levels of a parsed GAEB document and counts the entries the
 * user chose. On OK it prunes every entry whose id was not chosen from the document's body,
 * recursing into categories, and then imports what remains into the project. Import failures are
 * collected in an AvaError. The dialog closes with OK only when that report lets it, and otherwise
 * stays open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Xml;
using LanbeVio.UiControls;
using AVAUI.Properties;

namespace AVAUI.ImportExport;

/// <summary>
/// Second step of the GAEB import: shows the breakdown levels of the LV and how many entries
/// were chosen. OK drops every entry that was not chosen from the GAEB document and builds the
/// chosen ones into the project as its LV.
/// </summary>
public class FormGaebImportStructure : AvaForm
{
    private readonly GAEB _gaeb;
    private readonly GaebUiItemCollection _selected;

    public FormGaebImportStructure(DataControl dc, LvProjectData project, GaebUiItemCollection selected, GAEB gaeb, bool importBieter)
        : base(dc)
    {
        _gaeb = gaeb;
        _selected = selected;
        Text = importBieter ? "GAEB-Import Bieter - Gliederung" : "GAEB-Import - Gliederung";
        Size = new System.Drawing.Size(500, 350);
        StartPosition = FormStartPosition.CenterParent;

        var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        list.Columns.Add("Ebene", 150);
        list.Columns.Add("Bezeichnung", 200);
        list.Columns.Add("Länge", 80);
        // A document without an award yields an empty list, so no rows are added.
        foreach (var level in gaeb.award?.boq.boqinfo.boqbkdn ?? [])
            list.Items.Add(new ListViewItem(new[] { level.type?.ToString() ?? "", level.lblboqbkdn ?? "", level.length?.ToString() ?? "" }));

        var info = new Label
        {
            Dock = DockStyle.Top, Height = 24,
            Text = $"{selected.Count(i => i.Type == UiItemType.Item)} Positionen, {selected.Count} Einträge ausgewählt"
        };
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
        var buttonCancel = new AvaButton { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
        // OK has no DialogResult, so the form stays open unless the click handler sets one after a
        // successful import.
        var buttonOk = new AvaButton { Text = Resources.Okay };
        buttons.Controls.Add(buttonCancel);
        buttons.Controls.Add(buttonOk);
        Controls.Add(list);
        Controls.Add(info);
        Controls.Add(buttons);
        CancelButton = buttonCancel;
        buttonOk.Click += (_, _) =>
        {
            // Chosen entries without a HexId are ignored. The set is matched against the GAEB ids
            // that GetId returns.
            var keep = new HashSet<string>(_selected.Where(i => i.HexId != null).Select(i => i.HexId));
            // Pruning changes the GAEB object passed in, so the caller's document loses the
            // unchosen entries even if the import below fails.
            RemoveUnselected(_gaeb.award?.boq.boqbody, keep);
            var ae = new LanbeVio.DataTypes.Error.AvaError("GAEB-Import");
            try
            {
                LvGaebXmlImport.ImportLv(Dc, project, _gaeb, importBieter, ae);
            }
            catch (Exception ex)
            {
                ae.OnError(ex);
            }
            // When ShowReportWhenError returns false, the handler returns early and the dialog
            // stays open.
            if (!ae.ShowReportWhenError(Dc, "Fehler beim Einlesen des LV"))
                return;
            DialogResult = DialogResult.OK;
            Close();
        };
    }

    /// <summary>Entries with an id that is not kept are removed, categories with all they hold.</summary>
    private static void RemoveUnselected(BoQBody? body, HashSet<string> keep)
    {
        if (body?.listObj == null)
            return;
        // Objects whose id is null are never removed. A removed category takes its whole nested
        // body with it.
        body.listObj.RemoveAll(o => GetId(o) is { } id && !keep.Contains(id));
        // Recursion runs after the removal, so only categories that were kept are searched
        // further.
        foreach (var ctgy in body.listObj.OfType<BoQCtgy>())
            RemoveUnselected(ctgy.boqbody, keep);
    }

    /// <summary>
    /// Only these five GAEB types supply an id. Any other object maps to null and is therefore
    /// always kept.
    /// </summary>
    private static string? GetId(object o) => o switch
    {
        Item i => i.id,
        BoQCtgy c => c.id,
        PerfDescr d => d.id,
        Remark r => r.id,
        MarkupItem m => m.id,
        _ => null
    };
}
