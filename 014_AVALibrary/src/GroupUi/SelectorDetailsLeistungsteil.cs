/*
 * Shows the cart assignment of one price part of the Leistungsteil passed to SetForm. The price
 * part combo selects an index into WarenkorbZ, and ShowAssignment copies that entry into the
 * editors. Assignment_Changed writes every edit straight back into the entry. The _suspend flag
 * keeps programmatic fills of the combos and editors from being taken as user edits or price part
 * changes.
 */
using LanbeVio;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.UiControls;

namespace AVALibrary.GroupUi
{
    /// <summary>
    /// Details of a work section (Leistungsteil): for each price part its cart assignment (type,
    /// name, reduction and category). The price part shown is chosen here or by the manager's grid.
    /// </summary>
    public class SelectorDetailsLeistungsteil : SelectorDetailsControl<Leistungsteil>
    {
        private readonly DataControl _dc;
        /// <summary>
        /// True while the code fills controls, so their change events neither write back nor raise
        /// events.
        /// </summary>
        private bool _suspend;

        private TableLayoutPanel table;
        private ComboBox comboBoxPricePart;
        private ComboBox comboBoxType;
        private TextBox textBoxBezeichnung;
        private NumericUpDown numericAbminderung;
        private TextBox textBoxKategorie;

        /// <summary>Raised when another price part was chosen in the panel.</summary>
        public event EventHandler PricePartChanged;

        /// <summary>Raised when the assignment of the shown price part was changed.</summary>
        public event EventHandler AssignmentChanged;

        public SelectorDetailsLeistungsteil(DataControl dc)
        {
            _dc = dc;
            InitializeComponent();
        }

        /// <summary>
        /// The configured count is clamped to 1 to 6, e.g. 0 gives 1 and 8 gives 6;
        /// PreisanteilNames must hold at least that many names.
        /// </summary>
        private int PricePartCount => Math.Clamp((int)_dc.Config.Preisanteile, 1, 6);

        public int SelectedPricePart
        {
            // No selection (-1) reads as price part 0.
            get => Math.Max(0, comboBoxPricePart.SelectedIndex);
            set
            {
                // Out-of-range or unchanged indexes are ignored; a real change runs the combo
                // handler, which also raises PricePartChanged.
                if (value >= 0 && value < comboBoxPricePart.Items.Count && value != comboBoxPricePart.SelectedIndex)
                    comboBoxPricePart.SelectedIndex = value;
            }
        }

        public override void SetForm(Leistungsteil item, bool enableForEditing)
        {
            base.SetForm(item, enableForEditing);
            // Read before clearing, because clearing the items resets the selection to -1.
            var selected = SelectedPricePart;
            _suspend = true;
            comboBoxPricePart.Items.Clear();
            for (var i = 0; i < PricePartCount; i++)
                comboBoxPricePart.Items.Add(_dc.Config.PreisanteilNames[i]);
            // Keeps the chosen part where possible, e.g. index 3 with a new count of 2 becomes
            // index 1.
            comboBoxPricePart.SelectedIndex = Math.Min(selected, comboBoxPricePart.Items.Count - 1);
            _suspend = false;
            // Called explicitly because the suspended combo handler did not show the assignment.
            ShowAssignment();
        }

        protected override void SetControlsEnabled(bool set)
        {
            comboBoxType.Enabled = textBoxBezeichnung.Enabled = numericAbminderung.Enabled = textBoxKategorie.Enabled = set;
        }

        /// <summary>
        /// Null when no item is set, it has no WarenkorbZ, or the index lies beyond the array, e.g.
        /// index 3 of a two-entry array; the editors then show blanks.
        /// </summary>
        private WarenkorbZuordnung Current =>
            CurrentItem?.WarenkorbZ != null && SelectedPricePart < CurrentItem.WarenkorbZ.Length
                ? CurrentItem.WarenkorbZ[SelectedPricePart]
                : null;

        private void ShowAssignment()
        {
            _suspend = true;
            var assignment = Current;
            comboBoxType.SelectedItem = assignment?.Type;
            textBoxBezeichnung.Text = assignment?.Bezeichnung ?? "";
            // Kept within the control's range of 0 to 10; a missing assignment shows 1.
            numericAbminderung.Value = Math.Min(numericAbminderung.Maximum, Math.Max(numericAbminderung.Minimum, assignment?.Abminderung ?? 1m));
            textBoxKategorie.Text = assignment?.Kategorie ?? "";
            _suspend = false;
        }

        private void PricePart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_suspend)
                return;
            ShowAssignment();
            PricePartChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Assignment_Changed(object sender, EventArgs e)
        {
            var assignment = Current;
            // Programmatic fills, a missing entry and read-only mode change nothing.
            if (_suspend || assignment == null || !EnableForEditing)
                return;
            // With no type selected, the entry keeps its type.
            if (comboBoxType.SelectedItem is WarenkorbTyp type)
                assignment.Type = type;
            // All four fields are written from the editors, whichever of them raised the event.
            assignment.Bezeichnung = textBoxBezeichnung.Text;
            assignment.Abminderung = numericAbminderung.Value;
            assignment.Kategorie = textBoxKategorie.Text;
            IsDirty = true;
            AssignmentChanged?.Invoke(this, EventArgs.Empty);
        }

        private void AddRow(string label, Control control, int row)
        {
            control.Dock = DockStyle.Fill;
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            table.Controls.Add(control, 1, row);
        }

        private void InitializeComponent()
        {
            table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5 };
            comboBoxPricePart = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "comboBoxPricePart" };
            comboBoxType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "comboBoxType" };
            textBoxBezeichnung = new TextBox { Name = "textBoxBezeichnung" };
            numericAbminderung = new NumericUpDown { DecimalPlaces = 4, Minimum = 0, Maximum = 10, Increment = 0.01m, Name = "numericAbminderung" };
            textBoxKategorie = new TextBox { Name = "textBoxKategorie" };
            SuspendLayout();

            foreach (WarenkorbTyp type in Enum.GetValues(typeof(WarenkorbTyp)))
                comboBoxType.Items.Add(type);
            comboBoxPricePart.SelectedIndexChanged += PricePart_SelectedIndexChanged;
            comboBoxType.SelectedIndexChanged += Assignment_Changed;
            textBoxBezeichnung.TextChanged += Assignment_Changed;
            numericAbminderung.ValueChanged += Assignment_Changed;
            textBoxKategorie.TextChanged += Assignment_Changed;

            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            AddRow("Preisanteil", comboBoxPricePart, 0);
            AddRow("Typ", comboBoxType, 1);
            AddRow("Zuordnung", textBoxBezeichnung, 2);
            AddRow("Abminderung", numericAbminderung, 3);
            AddRow("Kategorie", textBoxKategorie, 4);
            Controls.Add(table);
            Name = "SelectorDetailsLeistungsteil";
            Size = new Size(320, 170);
            ResumeLayout(false);
        }
    }
}
