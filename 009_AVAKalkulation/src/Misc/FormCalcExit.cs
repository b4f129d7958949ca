/*
 * Builds a fixed-size dialog entirely in code: a message label above a vertical stack of three
 * buttons whose results are Yes, No and Cancel, so the caller reads the choice from the dialog
 * result. The canTransfer flag only changes which message and first-button text are loaded from
 * the form's resources.
 */
using LanbeVio.UiControls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AVAKalkulation.Misc
{
    public sealed class FormCalcExit : AvaForm
    {
        public FormCalcExit(LanbeVio.DataControl dc, bool canTransfer = true) : base(dc, "6175", false)
        {
            ComponentResourceManager res = new ComponentResourceManager(typeof(FormCalcExit));
            Text = res.GetString("Title");

            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;

            // AutoSize on the form and both panels lets the dialog fit the label and buttons
            // instead of a fixed size.
            TableLayoutPanel root = new TableLayoutPanel { AutoSize = true, Dock = DockStyle.Fill, ColumnCount = 1, Padding = new Padding(12) };
            // A maximum width of 540 with height 0 wraps long messages at 540 pixels and lets the
            // label grow in height.
            root.Controls.Add(new Label
            {
                Text = res.GetString(canTransfer ? "Message" : "StandaloneMessage"),
                AutoSize = true,
                MaximumSize = new Size(540, 0),
                Margin = new Padding(3, 3, 3, 12)
            });

            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            foreach ((string text, DialogResult dr) in canTransfer ? new[]
                { ("SaveTransfer", DialogResult.Yes), ("Discard", DialogResult.No), ("Cancel", DialogResult.Cancel) }
                : new[] { ("Save", DialogResult.Yes), ("Discard", DialogResult.No), ("Cancel", DialogResult.Cancel) })
            {
                AvaButton btn = new AvaButton
                {
                    Text = res.GetString(text),
                    DialogResult = dr,
                    AutoSize = true,
                    MinimumSize = new Size(260, 30)
                };
                buttons.Controls.Add(btn);
                // The Escape key triggers the Cancel button and Enter triggers the Yes button.
                if (dr == DialogResult.Cancel) CancelButton = btn;
                if (dr == DialogResult.Yes) AcceptButton = btn;
            }
            root.Controls.Add(buttons);
            Controls.Add(root);
        }
    }
}
