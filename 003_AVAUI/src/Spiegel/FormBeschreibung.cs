/*
 * The dialog edits a LargeString in a DevXEditor. The text goes into the editor when the form
 * loads, not in the constructor. The edited text leaves only through LangtextUpdated, which is
 * raised from the OK click before the dialog closes with DialogResult.OK. Callers must subscribe
 * before showing the form, and the LargeString passed in is never written.
 */
using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.UiControls;
using LanbeVio.UiControls.RichEdit;
using AVALibrary.RichTextEdit;
using AVAUI.Properties;

namespace AVAUI.Spiegel;

/// <summary>
/// Edits a free description text (a bidder's note, a variant's description). OK hands the edited
/// text to LangtextUpdated; Cancel leaves it untouched.
/// </summary>
public class FormBeschreibung : AvaForm
{
    private readonly DevXEditor _editor = new() { Dock = DockStyle.Fill };
    private readonly LargeString _text;
    private readonly AvaError _ae;

    public event EventHandler<EventArgsTyped<LargeString>>? LangtextUpdated;

    public FormBeschreibung(DataControl dc, string title, LargeString? text) : base(dc)
    {
        Text = title;
        // A null text becomes an empty one, so the editor always gets a value.
        _text = text ?? "";
        // A single error collector, named after the dialog, serves every SetText call of this
        // form.
        _ae = new AvaError(title);
        Size = new System.Drawing.Size(600, 400);
        StartPosition = FormStartPosition.CenterParent;

        var buttonOk = new AvaButton { Text = Resources.Okay, DialogResult = DialogResult.OK, Dock = DockStyle.Right };
        var buttonCancel = new AvaButton { Text = Resources.Cancel, DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
        var bottom = new Panel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(4) };
        bottom.Controls.Add(buttonOk);
        bottom.Controls.Add(buttonCancel);
        Controls.Add(_editor);
        Controls.Add(bottom);
        AcceptButton = buttonOk;
        CancelButton = buttonCancel;
        // Save is called at the moment of the click, and the event carries the editor's internal
        // long text, not its display form.
        buttonOk.Click += (_, _) => LangtextUpdated?.Invoke(this, new EventArgsTyped<LargeString>(_editor.Save().LangtextInternal));
        // The editor is set up when the form loads, with its mode set before the text goes in.
        Load += (_, _) =>
        {
            _editor.Mode = RichEditMode.EditNoAttachmentLine;
            // The UI parameters must be a ParamsUi for the long-text font; any other type makes
            // this cast throw.
            _editor.SetText(Dc, _text, ((ParamsUi)Dc.ConfigPrg.UiP).FLangtext, false, _ae, new LanbeVio.Logics.Parser.IRefItem(title));
        };
    }
}
