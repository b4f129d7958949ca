/*
 * The dialog edits a copy of the criterion, or a new one numbered by GenerateNummer, so Cancel
 * leaves the award rules untouched. The fields are loaded when the form loads. OK writes the boxes
 * and editor into the copy, removes the entry stored under the old number if the number was
 * changed, and then replaces or adds the copy under its index. OK sets DialogResult itself, after
 * this has been stored.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.UiControls;
using LanbeVio.UiControls.RichEdit;
using AVALibrary.RichTextEdit;
using AVAUI.Properties;

namespace AVAUI.Spiegel;

/// <summary>
/// New or edited suitability criterion: number, name and long text. OK writes it into the award
/// rules under its number, like FormKriterienNewZuschlag does for award criteria.
/// </summary>
public class FormKriterienNewEignung : AvaForm
{
    private readonly Vergabebestimmungen _vb;
    private readonly Eignungskriterium _ek;
    /// <summary>
    /// This is true when an existing criterion was handed in, and only then is a changed number
    /// looked for.
    /// </summary>
    private readonly bool _editMode;
    private readonly AvaError _ae = new("Eignungskriterium");
    private readonly SydanixTextBox textBoxNummer = new() { Dock = DockStyle.Fill };
    private readonly SydanixTextBox textBoxName = new() { Dock = DockStyle.Fill };
    private readonly DevXEditor avaTextControl = new() { Dock = DockStyle.Fill };

    public FormKriterienNewEignung(DataControl dc, Vergabebestimmungen vb, Eignungskriterium? ek = null) : base(dc)
    {
        _vb = vb;
        _editMode = ek != null;
        // The copy constructor keeps edits off the caller's criterion. A new one gets the next
        // number and an empty name. For example, a last number of "07" gives "08", and "9" gives
        // "10". A last number that is not an integer makes int.Parse throw here.
        _ek = ek != null ? new Eignungskriterium(ek) : new Eignungskriterium(GenerateNummer(), "");
        Text = "Eignungskriterium";
        Size = new System.Drawing.Size(560, 400);
        StartPosition = FormStartPosition.CenterParent;

        var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4 };
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
        // Number and name get fixed 28-pixel rows, the long text takes the remaining height, and
        // the buttons get 34 pixels at the bottom.
        table.RowStyles.Add(new RowStyle(SizeType.Absolute, 28));
        table.RowStyles.Add(new RowStyle(SizeType.Absolute, 28));
        table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
        table.RowStyles.Add(new RowStyle(SizeType.Absolute, 34));
        table.Controls.Add(new Label { Text = "Nummer", Dock = DockStyle.Fill }, 0, 0);
        table.Controls.Add(textBoxNummer, 1, 0);
        table.Controls.Add(new Label { Text = "Bezeichnung", Dock = DockStyle.Fill }, 0, 1);
        table.Controls.Add(textBoxName, 1, 1);
        table.Controls.Add(avaTextControl, 0, 2);
        table.SetColumnSpan(avaTextControl, 2);
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
        var buttonCancel = new AvaButton { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
        // OK has no DialogResult, so the form closes only through buttonOK_Click after the
        // criterion is stored.
        var buttonOk = new AvaButton { Text = Resources.Okay };
        buttons.Controls.Add(buttonCancel);
        buttons.Controls.Add(buttonOk);
        table.Controls.Add(buttons, 0, 3);
        table.SetColumnSpan(buttons, 2);
        Controls.Add(table);
        CancelButton = buttonCancel;
        buttonOk.Click += buttonOK_Click;
        Load += (_, _) => SetForm();
    }

    /// <summary>"01" for an empty list, else the last number plus one, as for award criteria.</summary>
    private string GenerateNummer() =>
        _vb.Eignungskriterien.Count == 0 ? "01" : (int.Parse(_vb.Eignungskriterien.Last().Nummer) + 1).ToString("00");

    private void SetForm()
    {
        textBoxNummer.Text = _ek.Nummer;
        textBoxName.Text = _ek.Bezeichnung;
        avaTextControl.Mode = RichEditMode.EditNoAttachmentLine;
        avaTextControl.SetText(Dc, _ek.Langtext, ((ParamsUi)Dc.ConfigPrg.UiP).FLangtext, true, _ae, new LanbeVio.Logics.Parser.IRefItem("Kriterium"));
    }

    private void buttonOK_Click(object? sender, EventArgs e)
    {
        // The old number is kept before it is overwritten, to detect a renumbered criterion.
        var oldNummer = _ek.Nummer;
        _ek.Nummer = textBoxNummer.Text;
        _ek.Bezeichnung = textBoxName.Text;
        _ek.Langtext = avaTextControl.Save().LangtextInternal;

        // The entry under the old number is removed first, so the renumbered criterion does not
        // remain under it next to the new entry.
        if (_editMode && oldNummer != _ek.Nummer && _vb.Eignungskriterien.Contains(oldNummer))
            _vb.Eignungskriterien.Remove(oldNummer);
        // An entry with the same index is overwritten, even one other than the criterion being
        // edited. Without one, the criterion is appended.
        if (_vb.Eignungskriterien.Contains(_ek.Index))
            _vb.Eignungskriterien[_ek.Index] = _ek;
        else
            _vb.Eignungskriterien.Add(_ek);

        // DialogResult is set before Close, so the caller sees OK.
        DialogResult = DialogResult.OK;
        Close();
    }
}
