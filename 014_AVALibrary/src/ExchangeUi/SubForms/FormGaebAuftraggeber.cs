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
    /// Dialog that edits a copy of the project's client (Auftraggeber) for GAEB and writes it back
    /// to the project info when the dialog closes with accepted changes, as the bidder dialog does.
    /// </summary>
    public class FormGaebAuftraggeber : AvaForm
    {
        private IContainer? components;
        private readonly ProjektInfoGaeb _proInfo;
        private readonly AuftraggeberGaeb _auftraggeberCurrent;
        private TableLayoutPanel tableLayoutPanel = null!;
        private ContactControlGaeb contactControlGaeb = null!;
        private TextBox textBoxVergabeNumber = null!;
        private TextBox textBoxDvNumber = null!;
        private TextBox textBoxDebitorenNumber = null!;
        private Button buttonOk = null!;
        private Button buttonCancel = null!;

        public FormGaebAuftraggeber(DataControl dc, ProjektInfoGaeb proInfo) : base(dc, null, false)
        {
            _proInfo = proInfo;
            _auftraggeberCurrent = new AuftraggeberGaeb(proInfo.Auftraggeber);
            InitializeComponent();
        }

        private bool IsDirty => !_proInfo.Auftraggeber.IsEqual(_auftraggeberCurrent);

        private void FormGaebAuftraggeber_Load(object? sender, EventArgs e)
        {
            contactControlGaeb.SetForm(Dc, _auftraggeberCurrent);
            textBoxVergabeNumber.Text = _auftraggeberCurrent.VergabeNumber;
            textBoxDvNumber.Text = _auftraggeberCurrent.DvNumber;
            textBoxDebitorenNumber.Text = _auftraggeberCurrent.DebitorenNumber;
        }

        private bool SaveForm()
        {
            if (!contactControlGaeb.SaveForm(_auftraggeberCurrent))
                return false;
            _auftraggeberCurrent.VergabeNumber = textBoxVergabeNumber.Text;
            _auftraggeberCurrent.DvNumber = textBoxDvNumber.Text;
            _auftraggeberCurrent.DebitorenNumber = textBoxDebitorenNumber.Text;
            return true;
        }

        private void FormGaebAuftraggeber_FormClosing(object? sender, FormClosingEventArgs e)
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

            _proInfo.Auftraggeber = _auftraggeberCurrent;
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
            textBoxVergabeNumber = AddField("Vergabenummer", 1);
            textBoxDvNumber = AddField("DV-Nummer", 2);
            textBoxDebitorenNumber = AddField("Debitorennummer", 3);
            tableLayoutPanel.Controls.Add(buttonOk, 1, 4);
            tableLayoutPanel.Controls.Add(buttonCancel, 2, 4);
            buttonOk.Anchor = AnchorStyles.Right;

            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new Size(560, 560);
            Controls.Add(tableLayoutPanel);
            Name = "FormGaebAuftraggeber";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Auftraggeber";
            Load += FormGaebAuftraggeber_Load;
            FormClosing += FormGaebAuftraggeber_FormClosing;
            ResumeLayout(false);
        }
    }
}
