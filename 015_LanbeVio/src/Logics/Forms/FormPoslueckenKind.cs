/*
 * Shows a small modal dialog that asks which gaps of the selected positions to edit and turns the
 * choice into a Positionsluecke.Access value. A caller shows the dialog and reads SelectedLa once
 * it closes with OK. The three radio buttons share one FlowLayoutPanel, so checking one clears the
 * others.
 */
using LanbeVio.DataTypes.Pos.Text.Luecke;

namespace LanbeVio.Logics.Forms
{
	/// <summary>
	/// Asks which gaps of the selected positions are edited when they hold gaps of the tender
	/// author and of the bidder.
	/// </summary>
	public class FormPoslueckenKind : Form
	{
		private readonly RadioButton _radioAusschreiber;
		private readonly RadioButton _radioBieter;
		private readonly RadioButton _radioAll;

		public FormPoslueckenKind()
		{
			Text = "Lücken bearbeiten";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(10), Dock = DockStyle.Fill };
			layout.Controls.Add(new Label { Text = "Welche Lücken sollen bearbeitet werden?", AutoSize = true });
			// Ausschreiberluecken starts checked, and SelectedLa also falls back to it whenever
			// neither of the other two buttons is checked, so the dialog always yields a value.
			_radioAusschreiber = new RadioButton { Text = "Ausschreiberlücken", AutoSize = true, Checked = true };
			_radioBieter = new RadioButton { Text = "Bieterlücken", AutoSize = true };
			_radioAll = new RadioButton { Text = "Alle Lücken", AutoSize = true };
			layout.Controls.AddRange([_radioAusschreiber, _radioBieter, _radioAll]);

			var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.LeftToRight, AutoSize = true };
			// With DialogResult set on the buttons, a click closes the modal dialog with that
			// result and no click handlers are needed.
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
			buttons.Controls.AddRange([ok, cancel]);
			layout.Controls.Add(buttons);
			Controls.Add(layout);
			// Enter acts as OK and Escape acts as Abbrechen.
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>The gaps chosen.</summary>
		public Positionsluecke.Access SelectedLa =>
			_radioBieter.Checked ? Positionsluecke.Access.Bieterluecken
			: _radioAll.Checked ? Positionsluecke.Access.All
			: Positionsluecke.Access.Ausschreiberluecken;
	}
}
