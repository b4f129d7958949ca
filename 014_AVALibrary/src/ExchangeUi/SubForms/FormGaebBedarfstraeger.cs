#nullable enable

using System.ComponentModel;
using LanbeVio;
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;
using LanbeVio.UiControls;
using AVALibrary.ContactUi;
using AVALibrary.Properties;

namespace AVALibrary.ExchangeUi.SubForms
{
    /// <summary>
    /// Dialog that edits a copy of the project's (first) requisitioner (Bedarfsträger) for GAEB and
    /// writes it back to the project info when the dialog closes with accepted changes, as the
    /// client and bidder dialogs do.
    /// </summary>
    public class FormGaebBedarfstraeger : AvaForm
    {
        private IContainer? components;
        private readonly ProjektInfoGaeb _proInfo;
        private readonly BedarfstraegerGaeb _current;
        private TableLayoutPanel tableLayoutPanel = null!;
        private ContactControlGaeb contactControlGaeb = null!;
        private TextBox textBoxVergabeNumber = null!;
        private TextBox textBoxDvNumber = null!;
        private Button buttonOk = null!;
        private Button buttonCancel = null!;

        public FormGaebBedarfstraeger(DataControl dc, ProjektInfoGaeb proInfo) : base(dc, null, false)
        {
            _proInfo = proInfo;
            if (proInfo.Bedarfstraeger.Count == 0)
                proInfo.Bedarfstraeger.Add(new BedarfstraegerGaeb());
            _current = new BedarfstraegerGaeb(proInfo.Bedarfstraeger.First());
            InitializeComponent();
        }

        private bool IsDirty => !_proInfo.Bedarfstraeger.First().IsEqual(_current);

        private void FormGaebBedarfstraeger_Load(object? sender, EventArgs e)
        {
            contactControlGaeb.SetForm(Dc, _current);
            textBoxVergabeNumber.Text = _current.BedarfstraegerId;
            textBoxDvNumber.Text = _current.BedarfstraegerName;
        }

        private bool SaveForm()
        {
            if (!contactControlGaeb.SaveForm(_current))
                return false;
            _current.BedarfstraegerId = textBoxVergabeNumber.Text;
            _current.BedarfstraegerName = textBoxDvNumber.Text;
            return true;
        }

        private void FormGaebBedarfstraeger_FormClosing(object? sender, FormClosingEventArgs e)
        {
            if (!SaveForm())
            {
                if (DialogResult != DialogResult.Cancel)
                {
                    e.Cancel = true;
                    FormUtils.ShowMessageBoxWarning("Fehler in den Kontaktdaten");
                }
                return;
            }

            if (!IsDirty)
                return;

            if (DialogResult == DialogResult.Cancel)
            {
                var answer = AvaMessageBox.Show(Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (answer == DialogResult.Cancel)
                    e.Cancel = true;
                if (answer != DialogResult.Yes)
                    return;
            }

            var first = _proInfo.Bedarfstraeger.First();
            _proInfo.Bedarfstraeger.Remove(first);
            _proInfo.Bedarfstraeger.Insert(0, _current);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }

        private TextBox AddField(string label, int row)
        {
            var textBox = new TextBox { Dock = DockStyle.Fill };
            tableLayoutPanel.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            tableLayoutPanel.Controls.Add(textBox, 1, row);
            tableLayoutPanel.SetColumnSpan(textBox, 2);
            return textBox;
        }

        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 5 };
            contactControlGaeb = new ContactControlGaeb { Dock = DockStyle.Fill };
            buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Fill };
            buttonCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Fill };
            SuspendLayout();

            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            for (var i = 0; i < 4; i++)
                tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel.Controls.Add(contactControlGaeb, 0, 0);
            tableLayoutPanel.SetColumnSpan(contactControlGaeb, 3);
            textBoxVergabeNumber = AddField("Bedarfsträger-ID", 1);
            textBoxDvNumber = AddField("Bedarfsträger", 2);
            tableLayoutPanel.Controls.Add(buttonOk, 1, 4);
            tableLayoutPanel.Controls.Add(buttonCancel, 2, 4);
            buttonOk.Anchor = AnchorStyles.Right;

            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new Size(560, 560);
            Controls.Add(tableLayoutPanel);
            Name = "FormGaebBedarfstraeger";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Bedarfsträger";
            Load += FormGaebBedarfstraeger_Load;
            FormClosing += FormGaebBedarfstraeger_FormClosing;
            ResumeLayout(false);
        }
    }
}
