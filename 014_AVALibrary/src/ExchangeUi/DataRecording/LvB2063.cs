/*
 * Edits the B2063 project data held in the export parameters. SetForm binds the control to that
 * object, creating it if it is missing, and fills the boxes; SaveForm writes the boxes back into
 * the same object. LvType must be set before SetForm because it decides whether the bidder fields
 * can be edited. Each date uses a picker with a check box, where an unchecked box means no date.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project.Kenndaten;
using B2062LvType = LanbeVio.FileOperations.Dtr.B2062.Def.LvType;

namespace AVALibrary.ExchangeUi.DataRecording
{
    /// <summary>
    /// Data of an ÖNORM B2063 exchange file: building project, contract, the tenderer and planner
    /// with their dates and, for an offer or contract, the bidder with date, number and an
    /// alternative offer.
    /// </summary>
    public class LvB2063 : AvaExportDataRecordingControl
    {
        /// <summary>
        /// The object SetForm bound; SaveForm writes into it and does nothing before SetForm has
        /// run.
        /// </summary>
        private ProjektInfoB2063 _data;

        private TableLayoutPanel table;
        private TextBox textBoxBauvorhaben, textBoxAuftrag, textBoxAusschreiber, textBoxPlaner, textBoxBieter, textBoxBieterNummer, textBoxAlternativangebot;
        private DateTimePicker dateAusschreiber, datePlaner, dateBieter;
        private CheckBox checkBoxPreisbasis;

        public LvB2063()
        {
            InitializeComponent();
        }

        /// <summary>The kind of B2063 file; the bidder's data belong to an offer or a contract.</summary>
        public B2062LvType LvType { get; set; } = B2062LvType.Ausschreibung;

        public override void SetForm(ExportSpecificUi eid)
        {
            // The ??= stores a new data object in the export parameters when none existed, so
            // saving always has a target there.
            _data = eid.ParamsLv.Kenndaten.B2063Data ??= new ProjektInfoB2063();
            textBoxBauvorhaben.Text = _data.Bauvorhaben ?? "";
            textBoxAuftrag.Text = _data.Auftragsbezeichnung ?? "";
            textBoxAusschreiber.Text = _data.Ausschreiber ?? "";
            SetDate(dateAusschreiber, _data.AusschreiberDate);
            textBoxPlaner.Text = _data.Planer ?? "";
            SetDate(datePlaner, _data.PlanerDate);
            textBoxBieter.Text = _data.Bieter ?? "";
            SetDate(dateBieter, _data.BieterDate);
            textBoxBieterNummer.Text = _data.BieterNummer ?? "";
            textBoxAlternativangebot.Text = _data.Alternativangebot ?? "";
            checkBoxPreisbasis.Checked = _data.WritePreisbasis;

            // The bidder fields are editable only for an offer or contract. For a tender they show
            // their values but stay disabled, and SaveForm still writes their contents back.
            var bidder = LvType != B2062LvType.Ausschreibung;
            textBoxBieter.Enabled = dateBieter.Enabled = textBoxBieterNummer.Enabled = textBoxAlternativangebot.Enabled = bidder;
        }

        public override void SaveForm()
        {
            if (_data == null)
                return;
            _data.Bauvorhaben = textBoxBauvorhaben.Text;
            _data.Auftragsbezeichnung = textBoxAuftrag.Text;
            _data.Ausschreiber = textBoxAusschreiber.Text;
            _data.AusschreiberDate = GetDate(dateAusschreiber);
            _data.Planer = textBoxPlaner.Text;
            _data.PlanerDate = GetDate(datePlaner);
            _data.Bieter = textBoxBieter.Text;
            _data.BieterDate = GetDate(dateBieter);
            _data.BieterNummer = textBoxBieterNummer.Text;
            _data.Alternativangebot = textBoxAlternativangebot.Text;
            _data.WritePreisbasis = checkBoxPreisbasis.Checked;
        }

        /// <summary>
        /// No field is checked, so this page always counts as valid.
        /// </summary>
        public override bool HasError() => false;

        private static void SetDate(DateTimePicker picker, AvaDateTime date)
        {
            // A null or invalid date unchecks the picker and leaves its shown value unchanged.
            picker.Checked = date != null && date.IsValid();
            if (picker.Checked)
                picker.Value = date.ToDateTime();
        }

        /// <summary>
        /// An unchecked picker gives a new default AvaDateTime instead of null, so the stored date
        /// is never null after saving.
        /// </summary>
        private static AvaDateTime GetDate(DateTimePicker picker) =>
            picker.Checked ? new AvaDateTime(picker.Value) : new AvaDateTime();

        private TextBox AddText(string label, int row)
        {
            var textBox = new TextBox { Dock = DockStyle.Fill };
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            table.Controls.Add(textBox, 1, row);
            return textBox;
        }

        /// <summary>
        /// Puts the picker in column 2 of its label's row, next to that row's text box.
        /// </summary>
        private DateTimePicker AddDate(int row)
        {
            var picker = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Width = 120 };
            table.Controls.Add(picker, 2, row);
            return picker;
        }

        private void InitializeComponent()
        {
            table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 9 };
            SuspendLayout();
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            textBoxBauvorhaben = AddText("Bauvorhaben", 0);
            textBoxAuftrag = AddText("Auftragsbezeichnung", 1);
            textBoxAusschreiber = AddText("Ausschreiber", 2);
            dateAusschreiber = AddDate(2);
            textBoxPlaner = AddText("Planer", 3);
            datePlaner = AddDate(3);
            textBoxBieter = AddText("Bieter", 4);
            dateBieter = AddDate(4);
            textBoxBieterNummer = AddText("Bieternummer", 5);
            textBoxAlternativangebot = AddText("Alternativangebot", 6);
            checkBoxPreisbasis = new CheckBox { Text = "Preisbasis ausgeben", AutoSize = true };
            table.Controls.Add(checkBoxPreisbasis, 1, 7);
            for (var i = 0; i < 9; i++)
                table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            Controls.Add(table);
            Name = "LvB2063";
            Size = new Size(560, 250);
            ResumeLayout(false);
        }
    }
}
