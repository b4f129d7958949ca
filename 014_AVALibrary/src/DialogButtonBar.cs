namespace AVALibrary;

/// <summary>
/// The button bar at the bottom of the library's small dialogs: "Abbrechen" on the right, the
/// accepting button left of it; they become the form's cancel and accept buttons.
/// </summary>
internal static class DialogButtonBar
{
    public static FlowLayoutPanel Create(Form form, string okText, EventHandler okClick)
    {
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
        var ok = new Button { Text = okText, Name = "buttonOk" };
        var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Name = "buttonCancel" };
        ok.Click += okClick;
        buttons.Controls.Add(cancel);
        buttons.Controls.Add(ok);
        form.AcceptButton = ok;
        form.CancelButton = cancel;
        return buttons;
    }
}
