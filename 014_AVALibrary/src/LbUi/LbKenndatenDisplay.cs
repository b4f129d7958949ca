/*
 * Shows one text book's master data in a two-column grid of labels and text boxes. The number
 * overload of SetForm looks the number up in the collection given to InitializeLbKenndatenDisplay.
 * It then hands the text book, or null, to the object overload, which fills all six boxes.
 */
using LanbeVio.DataTypes.Lb;
using LanbeVio.UiControls;

namespace AVALibrary.LbUi
{
    /// <summary>
    /// Shows the master data of a text book: number, name, standard, identifier and version,
    /// version date and publisher. A number is looked up in the text books handed in.
    /// </summary>
    public class LbKenndatenDisplay : AvaUserControl
    {
        /// <summary>
        /// Stays null until InitializeLbKenndatenDisplay is called, and until then every lookup by
        /// number clears the display.
        /// </summary>
        private LeistungsbuchCollection _leistungsbuecher;
        private TableLayoutPanel table;
        private TextBox textBoxNummer, textBoxBezeichnung, textBoxNorm, textBoxKennung, textBoxDatum, textBoxHerausgeber;

        public LbKenndatenDisplay()
        {
            InitializeComponent();
        }

        public void InitializeLbKenndatenDisplay(LeistungsbuchCollection leistungsbuecher)
        {
            _leistungsbuecher = leistungsbuecher;
        }

        /// <summary>
        /// Shows the text book of that number; an unknown or empty number clears the display.
        /// </summary>
        public void SetForm(string lbNumber)
        {
            // If any check fails, null is passed, so the other overload blanks all six boxes
            // instead of indexing with a missing key.
            SetForm(!string.IsNullOrEmpty(lbNumber) && _leistungsbuecher != null && _leistungsbuecher.Contains(lbNumber)
                ? _leistungsbuecher[lbNumber]
                : null);
        }

        public void SetForm(Leistungsbuch lb)
        {
            var kenndaten = lb?.Kenndaten;
            textBoxNummer.Text = lb?.Nummer ?? "";
            textBoxBezeichnung.Text = kenndaten?.Bezeichnung ?? "";
            textBoxNorm.Text = lb != null ? lb.BasedOnNorm.ToString() : "";
            textBoxKennung.Text = kenndaten?.ToKennungVersion() ?? "";
            // The date appears only when it is present and valid; otherwise the box stays empty.
            textBoxDatum.Text = kenndaten?.VersionsDatum != null && kenndaten.VersionsDatum.IsValid()
                ? kenndaten.VersionsDatum.ToDateString6("/")
                : "";
            textBoxHerausgeber.Text = kenndaten?.HerausgeberFirma?.FirmenName ?? "";
        }

        private TextBox AddField(string label, int row)
        {
            // The box is read-only and skipped by Tab, so the display takes no edits and no
            // keyboard focus.
            var textBox = new TextBox { Dock = DockStyle.Fill, ReadOnly = true, TabStop = false };
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            table.Controls.Add(textBox, 1, row);
            return textBox;
        }

        private void InitializeComponent()
        {
            table = new TableLayoutPanel();
            SuspendLayout();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            textBoxNummer = AddField("LB", 0);
            textBoxBezeichnung = AddField("Bezeichnung", 1);
            textBoxNorm = AddField("Norm", 2);
            textBoxKennung = AddField("Kennung", 3);
            textBoxDatum = AddField("Versionsdatum", 4);
            textBoxHerausgeber = AddField("Herausgeber", 5);
            table.RowCount = 6;
            for (var i = 0; i < 6; i++)
                table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            Controls.Add(table);
            Name = "LbKenndatenDisplay";
            Size = new Size(360, 170);
            ResumeLayout(false);
        }
    }
}
