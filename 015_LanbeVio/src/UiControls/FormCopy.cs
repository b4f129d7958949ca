using System;
using System.Windows.Forms;
using LanbeVio.Properties;

namespace LanbeVio.UiControls;

/// <summary>
/// Asks for the key of a copy of a list entry (FormAvaItemListManager's copy button): the key of
/// the copied entry is proposed, at most <c>maxLength</c> characters. <see cref="NewKeyText"/> is
/// null when the user cancels.
/// </summary>
public class FormCopy : AvaForm
{
    private readonly SydanixTextBox _textBoxKey;

    public string NewKeyText { get; private set; }

    public FormCopy(DataControl dc, int maxLength, string currentKey) : base(dc)
    {
        Text = string.Format(Resources.FormCopy_CopyOfX, currentKey);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = MaximizeBox = ShowInTaskbar = false;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;

        _textBoxKey = new SydanixTextBox { Text = currentKey ?? "", Width = 240, Dock = DockStyle.Fill };
        if (maxLength > 0)
            _textBoxKey.MaxLength = maxLength;
        var buttonOk = new AvaButton { Text = Resources.DefaultButtonOkay, DialogResult = DialogResult.OK };
        var buttonCancel = new AvaButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
        buttonOk.Click += (_, _) => NewKeyText = _textBoxKey.Text;

        var layout = new TableLayoutPanel { ColumnCount = 2, RowCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(6) };
        layout.Controls.Add(_textBoxKey, 0, 0);
        layout.SetColumnSpan(_textBoxKey, 2);
        layout.Controls.Add(buttonOk, 0, 1);
        layout.Controls.Add(buttonCancel, 1, 1);
        Controls.Add(layout);
        AcceptButton = buttonOk;
        CancelButton = buttonCancel;
    }
}
