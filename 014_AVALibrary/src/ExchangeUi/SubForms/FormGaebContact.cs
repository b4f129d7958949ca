/*
 * Base of GAEB contact dialogs. A subclass passes the title and the field labels and supplies the
 * copy in Current; it also implements FieldValues, IsDirty and Store. Load fills the contact
 * control and text boxes from Current. All writing happens in FormClosing: it first copies the
 * controls back into Current, then stores, asks or simply closes, depending on DialogResult and
 * IsDirty.
 */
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
    /// Dialog that edits a copy of one GAEB contact of the project info (its contact data and up to
    /// three text fields) and writes it back when the dialog closes with accepted changes, as the
    /// bidder dialog does. The client and requisitioner dialogs say which contact and fields.
    /// </summary>
    public abstract class FormGaebContact<T> : AvaForm where T : ContactInfoGaeb
    {
        private IContainer? components;
        protected readonly ProjektInfoGaeb ProInfo;
        protected readonly T Current;
        /// <summary>
        /// One text box per field label, in the same order as FieldValues.
        /// </summary>
        private TextBox[] _fields = null!;
        private TableLayoutPanel tableLayoutPanel = null!;
        private ContactControlGaeb contactControlGaeb = null!;
        private Button buttonOk = null!;
        private Button buttonCancel = null!;

        protected FormGaebContact(DataControl dc, ProjektInfoGaeb proInfo, T current, string title, params string[] fieldLabels)
            : base(dc, null, false)
        {
            ProInfo = proInfo;
            Current = current;
            InitializeComponent(title, fieldLabels);
        }

        /// <summary>Whether the edited copy differs from the project info's contact.</summary>
        protected abstract bool IsDirty { get; }

        /// <summary>The copy's text fields, in the order of the field labels.</summary>
        protected abstract string[] FieldValues { get; set; }

        /// <summary>Puts the edited copy into the project info.</summary>
        protected abstract void Store();

        private void FormGaebContact_Load(object? sender, EventArgs e)
        {
            contactControlGaeb.SetForm(Dc, Current);
            var values = FieldValues;
            // The loop runs over the text boxes, so FieldValues must return at least as many
            // values as there are labels.
            for (var i = 0; i < _fields.Length; i++)
                _fields[i].Text = values[i];
        }

        private bool SaveForm()
        {
            // Invalid contact data stops here, before the text fields are copied.
            if (!contactControlGaeb.SaveForm(Current))
                return false;
            FieldValues = _fields.Select(f => f.Text).ToArray();
            return true;
        }

        private void FormGaebContact_FormClosing(object? sender, FormClosingEventArgs e)
        {
            if (!SaveForm())
            {
                // Invalid data blocks OK with a warning, but Cancel closes anyway without storing.
                if (DialogResult != DialogResult.Cancel)
                {
                    e.Cancel = true;
                    FormUtils.ShowMessageBoxWarning("Fehler in den Kontaktdaten");
                }
                return;
            }

            // An unchanged copy closes without asking and without storing.
            if (!IsDirty)
                return;

            // Cancel with changes asks: Yes stores and closes, No closes without storing, Cancel
            // keeps the dialog open.
            if (DialogResult == DialogResult.Cancel)
            {
                var answer = AvaMessageBox.Show(Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (answer == DialogResult.Cancel)
                    e.Cancel = true;
                if (answer != DialogResult.Yes)
                    return;
            }

            // Reached on OK with changes, or after Yes on the question.
            Store();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }

        private TextBox AddField(string label, int index)
        {
            var textBox = new TextBox { Dock = DockStyle.Fill };
            // Row 0 holds the contact control, so field i goes to row i+1; three labels fill rows
            // 1 to 3 and the buttons take row 4.
            tableLayoutPanel.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, index + 1);
            tableLayoutPanel.Controls.Add(textBox, 1, index + 1);
            // Spans both right-hand columns, so the text box reaches under the Cancel button
            // column.
            tableLayoutPanel.SetColumnSpan(textBox, 2);
            return textBox;
        }

        private void InitializeComponent(string title, string[] fieldLabels)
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
            _fields = fieldLabels.Select(AddField).ToArray();
            tableLayoutPanel.Controls.Add(buttonOk, 1, 4);
            tableLayoutPanel.Controls.Add(buttonCancel, 2, 4);
            buttonOk.Anchor = AnchorStyles.Right;

            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new Size(560, 560);
            Controls.Add(tableLayoutPanel);
            Name = GetType().Name;
            StartPosition = FormStartPosition.CenterParent;
            Text = title;
            Load += FormGaebContact_Load;
            FormClosing += FormGaebContact_FormClosing;
            ResumeLayout(false);
        }
    }
}
