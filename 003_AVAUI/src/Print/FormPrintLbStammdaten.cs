/*
 * The dialog edits the DruckParamsPositionStammdaten it is given in place. The constructor loads
 * the two overview flags from it and lists the groups of the text book that the LbSelector shows.
 * The list is rebuilt whenever another book is chosen, and groups already in SelectedLgs come up
 * checked. Preview writes the check boxes and the checked groups back into that same object and
 * has ReportHandler build the report. The dialog stays open afterwards, so the user can change the
 * options and preview again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVALibrary.LbUi;
using AVAUI.Properties;

namespace AVAUI.Print;

/// <summary>
/// Print options of a text book's master data: the book, the overview of its groups (with or
/// without subgroups) or the positions of the chosen groups. The preview writes the choices into
/// the parameters handed in and opens the report.
/// </summary>
public class FormPrintLbStammdaten : AvaForm
{
    /// <summary>
    /// This is the caller's own parameter object, not a copy, so what the preview writes here is
    /// what the caller reads afterwards.
    /// </summary>
    private readonly DruckParamsPositionStammdaten _dp;
    private readonly LbSelector lbSelector = new() { Dock = DockStyle.Top };
    private readonly CheckBox checkBoxOverview = new() { Text = "Übersicht der Leistungsgruppen", AutoSize = true };
    private readonly CheckBox checkBoxOverviewUlg = new() { Text = "mit Unterleistungsgruppen", AutoSize = true };
    private readonly CheckedListBox listLgs = new() { Dock = DockStyle.Fill, CheckOnClick = true };

    public FormPrintLbStammdaten(DataControl dc, DruckParamsPositionStammdaten dp) : base(dc)
    {
        _dp = dp;
        Text = "Druckoptionen - Stammdaten";
        Size = new System.Drawing.Size(450, 500);
        StartPosition = FormStartPosition.CenterParent;

        var options = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        options.Controls.Add(checkBoxOverview);
        options.Controls.Add(checkBoxOverviewUlg);
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
        var buttonCancel = new AvaButton { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
        var buttonPreview = new AvaButton { Text = "Vorschau", AutoSize = true };
        buttons.Controls.Add(buttonCancel);
        buttons.Controls.Add(buttonPreview);
        // The Fill list is added first because WinForms docks the last-added control first. The
        // buttons take the bottom, the selector and options take the top, and the list fills what
        // is left.
        Controls.Add(listLgs);
        Controls.Add(options);
        Controls.Add(lbSelector);
        Controls.Add(buttons);
        CancelButton = buttonCancel;

        lbSelector.InitializeLbSelector(dc, dc.Project, dc.Project.SelectedLb);
        lbSelector.ValueChanged += (_, _) => FillGroups();
        checkBoxOverview.Checked = dp.PrintOverview;
        checkBoxOverviewUlg.Checked = dp.PrintOverviewWithUlg;
        buttonPreview.Click += ButtonPreview_Click;
        // This explicit call does the first fill. The ValueChanged handler is only wired up after
        // the selector has been initialised.
        FillGroups();
    }

    private void FillGroups()
    {
        // The list is cleared before the null check, so a missing book leaves it empty rather than
        // showing the previous book's groups.
        listLgs.Items.Clear();
        var lb = lbSelector.Value;
        if (lb == null)
            return;
        // Several members can name the same group, and Distinct keeps one line per group. A null
        // SelectedLgs checks nothing.
        foreach (var lg in lb.MemberLgUlg.Select(m => m.Leistungsgruppe).Distinct())
            listLgs.Items.Add(lg, _dp.SelectedLgs?.Contains(lg) ?? false);
    }

    private void ButtonPreview_Click(object? sender, EventArgs e)
    {
        var lb = lbSelector.Value;
        if (lb == null)
        {
            FormUtils.ShowMessageBoxWarning("Bitte ein Leistungsbuch auswählen!");
            return;
        }

        // The options are only written once a book is chosen, so the warning path leaves _dp
        // unchanged.
        _dp.PrintOverview = checkBoxOverview.Checked;
        _dp.PrintOverviewWithUlg = checkBoxOverviewUlg.Checked;
        // The checked groups replace the whole earlier list, so groups selected for another book
        // are dropped.
        _dp.SelectedLgs = listLgs.CheckedItems.Cast<string>().ToList();

        // Printing errors collect in ae, and the preview opens only when ShowReportWhenError
        // returns true after reporting them.
        var ae = new AvaError("Ausdruck Stammdaten");
        var reportHandler = new ReportHandler(Dc);
        reportHandler.PrintStammdaten(lb, _dp, ae);
        if (ae.ShowReportWhenError(Dc, "Fehler beim Drucken der Stammdaten"))
            reportHandler.LaunchReportPreview("Stammdaten");
    }
}
