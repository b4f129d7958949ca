/*
 * Edits the print restriction of the measurement sheets through three checked lists. They show the
 * candidate positions, service periods and evaluation codes the caller passes in. An entry starts
 * checked when the stored list for that column is null or contains it. On OK, GetAllowed turns
 * each list back into an allowed list and writes it to the caller's object; Cancel writes nothing.
 * The entry "" stands for lines with no value and is mapped back to null.
 */
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.UiControls;

namespace AVAAbrechnung.Print
{
    /// <summary>
    /// Restricts the printed measurement sheets to chosen positions, service periods and
    /// evaluation codes, out of those the sheets hold. A list with every entry checked stores no
    /// restriction (null). The caller's restriction changes only on OK.
    /// </summary>
    public class FormAmBlRestriction : AvaForm
    {
        /// <summary>
        /// This is the caller's object, changed in place by ButtonOkOnClick.
        /// </summary>
        private readonly RechnungRestriction _rr;
        private readonly CheckedListBox _listPositions;
        private readonly CheckedListBox _listLz;
        private readonly CheckedListBox _listAkz;

        public FormAmBlRestriction(DataControl dc, RechnungRestriction rr, List<string> positions, List<string> lz, List<string> akz)
            : base(dc, null, false)
        {
            _rr = rr;
            Text = "Druck einschränken";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(600, 380);

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 3 };
            // Three columns of equal width, one per list.
            for (var i = 0; i < 3; i++)
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            // The lists fill columns 0 to 2 in a fixed order: positions, periods, codes.
            _listPositions = AddList(table, 0, "Positionen", positions, rr.AllowedPositions);
            _listLz = AddList(table, 1, "Leistungszeiträume", lz, rr.AllowedLz);
            _listAkz = AddList(table, 2, "Auswertungskennzeichen", akz, rr.AllowedAkz);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
            var buttonCancel = new AvaButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Size = new Size(75, 25) };
            var buttonOk = new AvaButton { Text = "OK", Size = new Size(75, 25) };
            buttonOk.Click += ButtonOkOnClick;
            buttons.Controls.AddRange([buttonCancel, buttonOk]);
            table.Controls.Add(buttons, 0, 2);
            table.SetColumnSpan(buttons, 3);
            Controls.Add(table);
            // Enter triggers OK and Esc cancels.
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// A null item list gives an empty list. Mapping null to "" before Distinct merges null and
        /// "": items {"01", null, "01", ""} become the two entries "01" and "".
        /// </summary>
        private static CheckedListBox AddList(TableLayoutPanel table, int column, string caption, List<string> items, List<string> allowed)
        {
            table.Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill }, column, 0);
            var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            // A line without position, period or code gives a null entry; it is listed as "".
            foreach (var item in (items ?? new List<string>()).Select(i => i ?? "").Distinct())
                list.Items.Add(item, allowed == null || allowed.Contains(item));
            table.Controls.Add(list, column, 1);
            return list;
        }

        /// <summary>
        /// Every entry checked gives null, meaning no restriction. An empty list also gives null,
        /// since 0 equals 0.
        /// </summary>
        private static List<string> GetAllowed(CheckedListBox list)
        {
            if (list.CheckedItems.Count == list.Items.Count)
                return null;
            var allowed = list.CheckedItems.Cast<string>().ToList();
            // Adding null lets lines without a value pass. Checked {"01", ""} gives {"01", "",
            // null}, and the "" entry is then checked again the next time the dialog opens.
            if (allowed.Contains(""))
                allowed.Add(null);
            return allowed;
        }

        private void ButtonOkOnClick(object sender, EventArgs e)
        {
            _rr.AllowedPositions = GetAllowed(_listPositions);
            // Only the position check gets its own flag; it is true exactly when positions are
            // restricted.
            _rr.CheckPositionen = _rr.AllowedPositions != null;
            _rr.AllowedLz = GetAllowed(_listLz);
            _rr.AllowedAkz = GetAllowed(_listAkz);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
