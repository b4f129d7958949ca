/*
 * Dialog with two text-book selectors, old and new, whose OK button runs one of three actions. It
 * replaces the book in a given element, replaces it across the project after a confirmation, or
 * copies the project's additional positions of the old book to the new one. Whether an element was
 * given, and then the mode, decides which action runs. After a successful action it raises
 * UpdateFormMain and closes with OK; the project swap also raises UpdateChangedLb.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.LbUi;
using AVAUI.Properties;

namespace AVAUI.Misc;

/// <summary>
/// Swaps a text book (Leistungsbuch) for another: in the project (its positions move to the new
/// book, conflicts are solved as LogicProject does), in an element, or, for the project's
/// additional positions (Z), copies those of the old book to the new one.
/// </summary>
public class FormLeistungsbuchManipulate : AvaForm
{
    private readonly FormMode _mode;
    private readonly Element _element;
    private readonly LbSelector _lbSelectorOld = new() { Dock = DockStyle.Top };
    private readonly LbSelector _lbSelectorNew = new() { Dock = DockStyle.Top };

    /// <summary>The main window reads the new text book from the sender, the selector.</summary>
    public event EventHandler UpdateChangedLb;

    /// <summary>
    /// Raised after any successful action so the main window can refresh.
    /// </summary>
    public event EventHandler UpdateFormMain;

    /// <summary>True when the swap was done.</summary>
    public bool Successful { get; private set; }

    /// <summary>
    /// Project-wide use; the mode chooses between swapping the book and copying additional
    /// positions.
    /// </summary>
    public FormLeistungsbuchManipulate(DataControl dc, FormMode mode) : this(dc, mode, null)
    {
    }

    /// <summary>
    /// Element use always runs in swap mode; the element itself picks the action in buttonOk_Click.
    /// </summary>
    public FormLeistungsbuchManipulate(DataControl dc, Element element) : this(dc, FormMode.LeistungsbuchAustauschen, element)
    {
    }

    private FormLeistungsbuchManipulate(DataControl dc, FormMode mode, Element element) : base(dc, null, false)
    {
        _mode = mode;
        _element = element;
        Text = mode == FormMode.StammZPositionenKopieren
            ? Resources.FormLeistungsbuchManipulate_TitleCopyZPositions
            : Resources.FormLeistungsbuchManipulate_TitleExchangeLbNumber;
        ClientSize = new Size(560, 170);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = MinimizeBox = false;
        StartPosition = FormStartPosition.CenterParent;

        var buttonOk = new AvaButton { Text = "OK", Width = 110, Dock = DockStyle.Right };
        var buttonCancel = new AvaButton { Text = Resources.DefaultCancelButton, Width = 110, Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
        var bar = new Panel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(4) };
        bar.Controls.Add(buttonOk);
        bar.Controls.Add(buttonCancel);
        // Top-docked controls stack with the last one added on top, so the old book's label and
        // selector appear above the new ones; the button bar docks at the bottom.
        Controls.Add(_lbSelectorNew);
        Controls.Add(new Label { Text = "Neues Leistungsbuch", Dock = DockStyle.Top, AutoSize = false, Height = 20 });
        Controls.Add(_lbSelectorOld);
        Controls.Add(new Label { Text = "Bisheriges Leistungsbuch", Dock = DockStyle.Top, AutoSize = false, Height = 20 });
        Controls.Add(bar);
        CancelButton = buttonCancel;
        buttonOk.Click += buttonOk_Click;

        // The old book is one the project uses, or the element's own, which cannot be changed here.
        _lbSelectorOld.InitializeLbSelector(Dc, Dc.Project, element?.Leistungsbuch ?? Dc.Project.SelectedLb);
        _lbSelectorOld.SetRestriction(Dc.Project.Positions.GetUsedLBs().Select(lb => lb.Nummer).ToList());
        _lbSelectorOld.SelectorMode = element != null ? LbSelector.LbSelectorMode.ReadOnlyWithText : LbSelector.LbSelectorMode.Select;
        _lbSelectorNew.InitializeLbSelector(Dc, Dc.Project);
        _lbSelectorNew.SelectorMode = LbSelector.LbSelectorMode.Select;
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
        Leistungsbuch oldLb = _lbSelectorOld.Value, newLb = _lbSelectorNew.Value;
        // Both books must be chosen and must be different objects.
        if (oldLb == null || newLb == null || ReferenceEquals(oldLb, newLb))
        {
            FormUtils.ShowMessageBoxWarning("Bitte wählen Sie zwei verschiedene Leistungsbücher aus.");
            return;
        }

        var ae = new AvaError(Text);
        // The dialog title is the default confirmation text; only the copy branch replaces it with
        // a count.
        var success = Text;
        if (_element != null)
        {
            // Success comes from the logic call; when it is false, the form stays open after the
            // report.
            Successful = LogicProject.ChangeLbInElement(Dc, _element, newLb, ae);
        }
        else if (_mode == FormMode.LeistungsbuchAustauschen)
        {
            // Declining the confirmation returns without a report and leaves the dialog open.
            if (AvaMessageBox.Show(Resources.FormLeistungsbuchManipulate_ConfirmLbAustauschen, ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            // The project swap counts as done whatever errors the call adds to ae; those errors
            // are shown in the report below.
            LogicProject.ChangeLbInProjectAutoSolveConflicts(Dc, Dc.Project, oldLb, newLb, false, ae);
            Dc.Project.IsDirty = true;
            Successful = true;
            UpdateChangedLb?.Invoke(_lbSelectorNew, EventArgs.Empty);
        }
        else
        {
            // Matches additional positions that refer to the old book object or carry its number.
            // Each copy gets the new book, and a copy whose index already exists is dropped, so a
            // second run adds nothing. For example, three texts of the old book, one of which
            // already exists for the new book, give two copies.
            var copies = Dc.Project.Zusatzpositionen.Where(pt => ReferenceEquals(pt.Leistungsbuch, oldLb) || pt.Leistungsbuch?.Nummer == oldLb.Nummer)
                .Select(pt => new Positionstext(pt) { Leistungsbuch = newLb })
                .Where(pt => !Dc.Project.Zusatzpositionen.Contains(pt.Index))
                .ToList();
            foreach (var pt in copies)
                Dc.Project.Zusatzpositionen.Add(pt);
            // The OR keeps an earlier dirty flag, and copying nothing leaves the flag as it was.
            Dc.Project.IsDirty |= copies.Count > 0;
            Successful = true;
            success = $"{copies.Count} Zusatzpositionen kopiert.";
        }

        ae.ShowReportConfirmationOrError(Dc, success, Text, false);
        if (Successful)
        {
            UpdateFormMain?.Invoke(this, EventArgs.Empty);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
