/*
 * The dialog shows one grid row per entry of copyState, with the check, the key, the line count
 * and the message. Each row's Tag holds that entry's K7CopyState, so Accept writes the user's
 * choice back into the caller's own state objects. SetUserMatches then derives the accepted
 * matches from _matches and those states. Cancel leaves the states untouched, and
 * UserAcceptedMatches stays null.
 */
using LanbeVio;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.UiControls;
using static AVAKalkulation.Import.LogicImport;

namespace AVAKalkulation.Import
{
    /// <summary>
    /// Lets the user choose which K7 sheets of another calculation are taken over where the
    /// position texts differ: one line per text index, checked when the sheet is to be copied;
    /// a line whose unit differs can't be copied.
    /// </summary>
    public class FormStammKalkImport : AvaForm
    {
        /// <summary>
        /// Both dictionaries are the caller's own; Accept changes the K7CopyState objects in place.
        /// </summary>
        private readonly Dictionary<CalcPosition, K7Data> _matches;
        private readonly Dictionary<string, K7CopyState> _copyState;
        private readonly DataGridView _grid;

        /// <summary>
        /// The matches whose sheets are to be copied; set when the dialog closes with OK.
        /// </summary>
        public Dictionary<CalcPosition, K7Data>? UserAcceptedMatches { get; private set; }

        public FormStammKalkImport(DataControl dc, Dictionary<CalcPosition, K7Data> matches, Dictionary<string, K7CopyState> copyState)
            : base(dc)
        {
            _matches = matches;
            _copyState = copyState;
            Text = "Kalkulationszeilen übernehmen";
            Size = new Size(800, 450);
            StartPosition = FormStartPosition.CenterParent;

            _grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            _grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Copy", HeaderText = "Übernehmen", FillWeight = 15 });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Index", HeaderText = "Position", ReadOnly = true, FillWeight = 25 });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Zeilen", HeaderText = "Zeilen", ReadOnly = true, FillWeight = 10 });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Message", HeaderText = "Hinweis", ReadOnly = true, FillWeight = 50 });
            foreach (var pair in copyState)
            {
                // A row starts checked only when its state wants copying and copying is possible.
                // Copy true with NotPossible true shows unchecked.
                int row = _grid.Rows.Add(pair.Value.Copy && !pair.Value.NotPossible, pair.Key, pair.Value.Zeilen, pair.Value.Message);
                // Rows that cannot be copied get a read-only check box, so the user cannot tick
                // them.
                _grid.Rows[row].Cells["Copy"].ReadOnly = pair.Value.NotPossible;
                // The Tag links the row to its state for Accept.
                _grid.Rows[row].Tag = pair.Value;
            }

            // DialogResult.OK closes the dialog only after the click handlers, so Accept has
            // already set the result.
            var buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var buttonCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOk);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.Add(_grid);
            Controls.Add(buttons);
            buttonOk.Click += (_, _) => Accept();
        }

        private void Accept()
        {
            // EndEdit commits a check box still in edit mode, so the last click counts.
            _grid.EndEdit();
            foreach (DataGridViewRow row in _grid.Rows)
            {
                if (row.Tag is K7CopyState state)
                    state.Copy = !state.NotPossible && row.Cells["Copy"].Value is true;
            }

            UserAcceptedMatches = K7CopyState.SetUserMatches(_matches, _copyState);
        }
    }
}
