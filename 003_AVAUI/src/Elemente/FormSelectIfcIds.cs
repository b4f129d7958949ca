using LanbeVio;
using LanbeVio.Logics.Ifc;
using LanbeVio.UiControls;

namespace AVAUI.Elemente;

/// <summary>
/// Takes a list of IFC element IDs (one a line or separated by commas, semicolons or blanks; the
/// 22-character IFC form or a plain GUID) that the quantity browser then selects.
/// </summary>
public class FormSelectIfcIds : AvaForm
{
    private readonly TextBox _textBoxIds;

    /// <summary>The IDs entered; lines that are no ID are skipped.</summary>
    public List<Guid> SelectedIds { get; } = new();

    public FormSelectIfcIds(DataControl dc) : base(dc)
    {
        Text = "Elemente nach IFC-ID auswählen";
        Size = new Size(450, 350);
        StartPosition = FormStartPosition.CenterParent;
        _textBoxIds = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
        var ok = new AvaButton { Text = "OK", DialogResult = DialogResult.OK, Role = ButtonRole.Command };
        var cancel = new AvaButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Role = ButtonRole.Command };
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
        buttons.Controls.Add(cancel);
        buttons.Controls.Add(ok);
        Controls.Add(_textBoxIds);
        Controls.Add(buttons);
        AcceptButton = ok;
        CancelButton = cancel;
        ok.Click += (_, _) => ReadIds();
    }

    private void ReadIds()
    {
        SelectedIds.Clear();
        foreach (var text in _textBoxIds.Text.Split(['\r', '\n', ',', ';', ' ', '\t'], StringSplitOptions.RemoveEmptyEntries))
        {
            if (Guid.TryParse(text, out var guid))
                SelectedIds.Add(guid);
            else if (text.Length == 22)
            {
                try { SelectedIds.Add(IfcGuid.FromIfcGuid(text)); }
                catch (FormatException) { }
            }
        }
    }
}
