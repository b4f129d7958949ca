/*
 * Shows a text in a multiline box that fills the dialog. When OK is clicked, it raises
 * LangtextUpdated with a new LargeString built from the box's current text, and the button's
 * DialogResult closes the dialog. Cancel raises no event, so callers see an edit only through that
 * event.
 */
using LanbeVio;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.UiControls;

namespace AVAUI.Groups
{
    /// <summary>
    /// Edits the description (note) of a variant; OK hands the text back through
    /// <see cref="LangtextUpdated"/>.
    /// </summary>
    public class FormBeschreibung : AvaForm
    {
        private readonly TextBox _textBox;

        public event EventHandler<EventArgsTyped<LargeString>> LangtextUpdated;

        public FormBeschreibung(DataControl dc, string title, LargeString text) : base(dc)
        {
            Text = title;
            Size = new Size(500, 350);
            StartPosition = FormStartPosition.CenterParent;
            // A null text starts the box empty rather than failing.
            _textBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = text ?? "" };
            var ok = new AvaButton { Text = "OK", DialogResult = DialogResult.OK, Role = ButtonRole.Command };
            var cancel = new AvaButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Role = ButtonRole.Command };
            // With right-to-left flow the first control added sits at the right edge, so Cancel
            // ends up rightmost and OK to its left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(_textBox);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            // The event is raised only from this click, which also runs when Enter triggers the
            // AcceptButton. The text is read at click time, so the event carries exactly what is
            // in the box then.
            ok.Click += (_, _) => LangtextUpdated?.Invoke(this, new EventArgsTyped<LargeString>(new LargeString(_textBox.Text)));
        }
    }
}
