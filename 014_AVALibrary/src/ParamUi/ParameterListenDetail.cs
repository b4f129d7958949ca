/*
 * Shows a parameter list's master data and, unless read-only, writes the name and address straight
 * into the list on every text change. Only the name and address boxes are wired to Edited; the
 * other fields are always read-only. SetForm sets a suspend flag while it fills the boxes, so
 * those programmatic text changes are not taken for edits.
 */
using LanbeVio;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.UiControls;

namespace AVALibrary.ParamUi
{
    /// <summary>
    /// Shows the master data of a parameter list (identifier, name, version, status, address and
    /// description); unless read-only, name and address are written back into the list.
    /// </summary>
    public class ParameterListenDetail : AvaUserControl
    {
        public enum Mode
        {
            ParameterManagement
        }

        private DataControl _dc;
        private Mode _mode;
        private ParameterList _list;
        private bool _readOnly;
        private bool _suspend;

        private TableLayoutPanel table;
        private TextBox textBoxKennung, textBoxBezeichnung, textBoxVersion, textBoxStatus, textBoxUrl, textBoxBeschreibung;

        public ParameterListenDetail()
        {
            InitializeComponent();
        }

        public bool ReadOnly
        {
            get => _readOnly;
            set
            {
                _readOnly = value;
                textBoxBezeichnung.ReadOnly = value;
                textBoxUrl.ReadOnly = value;
            }
        }

        public void InitControl(DataControl dc, Mode mode)
        {
            _dc = dc;
            _mode = mode;
        }

        public void SetForm(ParameterList list)
        {
            // Without the flag, setting the name box would call Edited with the new list already
            // assigned but the address box still holding the old list's address. That old address
            // would then be written into the new list.
            _suspend = true;
            _list = list;
            textBoxKennung.Text = list?.Kennung ?? "";
            textBoxBezeichnung.Text = list?.Bezeichnung ?? "";
            // Shows the version alone, followed by the version date in parentheses only when that
            // date is present and valid.
            textBoxVersion.Text = list == null ? "" :
                list.Version + (list.VersionsDatum != null && list.VersionsDatum.IsValid() ? " (" + list.VersionsDatum.ToDateString6("/") + ")" : "");
            textBoxStatus.Text = list?.Status.ToString() ?? "";
            textBoxUrl.Text = list?.Url ?? "";
            textBoxBeschreibung.Text = list?.Beschreibung?.ToString() ?? "";
            _suspend = false;
        }

        private void Edited(object sender, EventArgs e)
        {
            if (_suspend || _readOnly || _list == null)
                return;
            _list.Bezeichnung = textBoxBezeichnung.Text;
            _list.Url = textBoxUrl.Text;
        }

        private TextBox AddField(string label, int row, bool readOnly)
        {
            var textBox = new TextBox { Dock = DockStyle.Fill, ReadOnly = readOnly };
            // Read-only fields get no handler, so Edited only runs for the name and address boxes.
            if (!readOnly)
                textBox.TextChanged += Edited;
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            table.Controls.Add(textBox, 1, row);
            return textBox;
        }

        private void InitializeComponent()
        {
            table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            SuspendLayout();
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            textBoxKennung = AddField("Kennung", 0, true);
            textBoxBezeichnung = AddField("Bezeichnung", 1, false);
            textBoxVersion = AddField("Version", 2, true);
            textBoxStatus = AddField("Status", 3, true);
            textBoxUrl = AddField("Adresse", 4, false);
            textBoxBeschreibung = AddField("Beschreibung", 5, true);
            textBoxBeschreibung.Multiline = true;
            textBoxBeschreibung.ScrollBars = ScrollBars.Vertical;
            table.RowCount = 6;
            for (var i = 0; i < 5; i++)
                table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            Controls.Add(table);
            Name = "ParameterListenDetail";
            Size = new Size(400, 235);
            ResumeLayout(false);
        }
    }
}
