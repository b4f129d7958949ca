/*
 * A dialog that edits the first bank account of a contact. On load, SetForm copies that account's
 * five fields into text boxes. Each edit runs a validator and stores its message in the error
 * provider. OK refuses to close while any error is recorded. Closing with an OK result calls
 * SaveForm, which adds a new account if the contact had none and then writes all five fields back;
 * Cancel or Escape closes without writing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Contact;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;

namespace AVALibrary.ContactUi
{
    public class FormContactDetailsGaebBank : AvaForm
    {
        /// <summary>
        /// SaveForm writes into this contact's account list when the dialog is confirmed.
        /// </summary>
        private readonly ContactInfo _kontakt;
        /// <summary>
        /// Stays null when the contact had no account; SaveForm uses that null to know it must
        /// create and add one.
        /// </summary>
        private BankAccount _currentAccount;
        private IContainer components;
        private SydanixTextBox textBoxBankName;
        private Label label3;
        private Label label4;
        private SydanixTextBox textBoxKontoNr;
        private SydanixTextBox textBoxBlz;
        private Label label5;
        private Label label6;
        private SydanixTextBox textBoxIban;
        private SydanixTextBox textBoxBic;
        private Label label7;
        private AvaButton buttonOk;
        private AvaButton buttonCancel;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private AvaErrorProvider avaErrorProv;

        public FormContactDetailsGaebBank(DataControl dc, ContactInfo kontakt): base(dc, null, false){
            _kontakt = kontakt;
            InitializeComponent();
        }

        public void SetForm(){
            // Only the first account is edited; any further accounts in the list are left
            // untouched.
            _currentAccount = _kontakt.BankAccounts.FirstOrDefault();
            // With no account the boxes stay empty and the field stays null.
            if (_currentAccount == null) return;

            textBoxBankName.Text = _currentAccount.Bankname;
            textBoxKontoNr.Text = _currentAccount.KontoNr;
            textBoxBlz.Text = _currentAccount.Blz;
            textBoxIban.Text = _currentAccount.Iban;
            textBoxBic.Text = _currentAccount.Bic;
        }

        public void SaveForm(){
            // The account is created here rather than in SetForm, so a contact gains an account
            // only when the user confirms.
            if (_currentAccount == null){
                _currentAccount = new BankAccount();
                _kontakt.BankAccounts.Add(_currentAccount);
            }
            _currentAccount.Bankname = textBoxBankName.Text;
            _currentAccount.KontoNr = textBoxKontoNr.Text;
            _currentAccount.Blz = textBoxBlz.Text;
            _currentAccount.Iban = textBoxIban.Text;
            _currentAccount.Bic = textBoxBic.Text;
        }

        private void FormContactDetailsGaebBank_Load(object sender, EventArgs e){
            SetForm();
        }

        private void FormKontaktGaebExtended_FormClosing(object sender, FormClosingEventArgs e){
            // Cancel, Escape or the close box leave DialogResult other than OK, so nothing is
            // written back.
            if (DialogResult == DialogResult.OK){
                SaveForm();
            }
        }

        private void buttonOk_Click(object sender, EventArgs e){
            // Any recorded validation error blocks the OK result and keeps the dialog open.
            if(avaErrorProv.Count > 0){
                FormUtils.ShowMessageBoxError("Fehler beheben um fortzufahren!");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void textBoxKontoNr_UserInputChanged(object sender, EventArgs e){
            avaErrorProv.SetError((Control)sender, GaebValidator.CheckKontonummer(((TextBox)sender).Text, ""));
            ((Control)sender).Enabled = true;
        }

        /// <summary>
        /// Unlike the others this handler is wired to TextChanged, so it also runs when SetForm
        /// fills the box, not only on user input.
        /// </summary>
        private void textBoxBlz_TextChanged(object sender, EventArgs e){
            avaErrorProv.SetError((Control)sender, GaebValidator.CheckBlz(((TextBox)sender).Text, ""));
            ((Control)sender).Enabled = true;
        }

        private void textBoxBankName_UserInputChanged(object sender, EventArgs e){
            avaErrorProv.SetError((Control)sender, GaebValidator.CheckBankName(((TextBox)sender).Text, ""));
        }

        private void textBoxIban_UserInputChanged(object sender, EventArgs e){
            avaErrorProv.SetError((Control)sender, GaebValidator.CheckIban(((TextBox)sender).Text, ""));
        }

        private void textBoxBic_UserInputChanged(object sender, EventArgs e){
            avaErrorProv.SetError((Control)sender, GaebValidator.CheckBic(((TextBox)sender).Text, ""));
        }

        protected override void Dispose(bool disposing){
            if (disposing && components != null){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid has rows for bank, IBAN/BIC and account number/BLZ, a stretching filler row,
        /// and a button row spanning all four columns.
        /// </summary>
        private void InitializeComponent(){
            textBoxBankName = new SydanixTextBox();
            label3 = new Label();
            label4 = new Label();
            textBoxKontoNr = new SydanixTextBox();
            textBoxBlz = new SydanixTextBox();
            label5 = new Label();
            label6 = new Label();
            textBoxIban = new SydanixTextBox();
            textBoxBic = new SydanixTextBox();
            label7 = new Label();
            buttonOk = new AvaButton();
            buttonCancel = new AvaButton();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            avaErrorProv = new AvaErrorProvider();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)avaErrorProv).BeginInit();
            SuspendLayout();

            textBoxBankName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxBankName.Location = new Point(97, 3);
            textBoxBankName.Margin = new Padding(4, 3, 23, 3);
            textBoxBankName.Name = "textBoxBankName";
            textBoxBankName.TabIndex = 5;
            textBoxBankName.UserInputChanged += textBoxBankName_UserInputChanged;

            label3.AutoSize = true;
            label3.Dock = DockStyle.Fill;
            label3.Location = new Point(4, 0);
            label3.Margin = new Padding(3, 0, 3, 0);
            label3.Name = "label3";
            label3.Size = new Size(85, 30);
            label3.TabIndex = 4;
            label3.Text = "Bank";
            label3.TextAlign = ContentAlignment.MiddleLeft;

            label4.AutoSize = true;
            label4.Dock = DockStyle.Fill;
            label4.Location = new Point(4, 60);
            label4.Margin = new Padding(3, 0, 3, 0);
            label4.Name = "label4";
            label4.Size = new Size(85, 30);
            label4.TabIndex = 6;
            label4.Text = "Kontonummer";
            label4.TextAlign = ContentAlignment.MiddleLeft;

            textBoxKontoNr.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxKontoNr.Location = new Point(97, 63);
            textBoxKontoNr.Margin = new Padding(4, 3, 23, 3);
            textBoxKontoNr.Name = "textBoxKontoNr";
            textBoxKontoNr.ReadOnly = true;
            textBoxKontoNr.TabIndex = 7;
            textBoxKontoNr.UserInputChanged += textBoxKontoNr_UserInputChanged;

            textBoxBlz.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxBlz.Location = new Point(418, 63);
            textBoxBlz.Margin = new Padding(4, 3, 23, 3);
            textBoxBlz.Name = "textBoxBlz";
            textBoxBlz.ReadOnly = true;
            textBoxBlz.TabIndex = 9;
            textBoxBlz.TextChanged += textBoxBlz_TextChanged;

            label5.AutoSize = true;
            label5.Dock = DockStyle.Fill;
            label5.Location = new Point(371, 60);
            label5.Margin = new Padding(3, 0, 3, 0);
            label5.Name = "label5";
            label5.Size = new Size(39, 30);
            label5.TabIndex = 8;
            label5.Text = "BLZ";
            label5.TextAlign = ContentAlignment.MiddleLeft;

            label6.AutoSize = true;
            label6.Dock = DockStyle.Fill;
            label6.Location = new Point(4, 30);
            label6.Margin = new Padding(3, 0, 3, 0);
            label6.Name = "label6";
            label6.Size = new Size(85, 30);
            label6.TabIndex = 10;
            label6.Text = "IBAN";
            label6.TextAlign = ContentAlignment.MiddleLeft;

            textBoxIban.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxIban.Location = new Point(97, 33);
            textBoxIban.Margin = new Padding(4, 3, 23, 3);
            textBoxIban.Name = "textBoxIban";
            textBoxIban.TabIndex = 11;
            textBoxIban.UserInputChanged += textBoxIban_UserInputChanged;

            textBoxBic.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxBic.Location = new Point(418, 33);
            textBoxBic.Margin = new Padding(4, 3, 23, 3);
            textBoxBic.Name = "textBoxBic";
            textBoxBic.TabIndex = 13;
            textBoxBic.UserInputChanged += textBoxBic_UserInputChanged;

            label7.AutoSize = true;
            label7.Dock = DockStyle.Fill;
            label7.Location = new Point(371, 30);
            label7.Margin = new Padding(3, 0, 3, 0);
            label7.Name = "label7";
            label7.Size = new Size(39, 30);
            label7.TabIndex = 12;
            label7.Text = "BIC";
            label7.TextAlign = ContentAlignment.MiddleLeft;

            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOk.Location = new Point(322, 3);
            buttonOk.Name = "buttonOk";
            buttonOk.TabIndex = 14;
            buttonOk.Text = "Okay";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += buttonOk_Click;

            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(428, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 15;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;

            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 93f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 47f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 117f));
            tableLayoutPanel1.Controls.Add(textBoxBankName, 1, 0);
            tableLayoutPanel1.Controls.Add(label3, 0, 0);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 4);
            tableLayoutPanel1.Controls.Add(label4, 0, 2);
            tableLayoutPanel1.Controls.Add(label6, 0, 1);
            tableLayoutPanel1.Controls.Add(textBoxKontoNr, 1, 2);
            tableLayoutPanel1.Controls.Add(textBoxIban, 1, 1);
            tableLayoutPanel1.Controls.Add(label5, 2, 2);
            tableLayoutPanel1.Controls.Add(label7, 2, 1);
            tableLayoutPanel1.Controls.Add(textBoxBlz, 3, 2);
            tableLayoutPanel1.Controls.Add(textBoxBic, 3, 1);
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            tableLayoutPanel1.Size = new Size(531, 133);
            tableLayoutPanel1.TabIndex = 16;

            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel1.SetColumnSpan(tableLayoutPanel2, 4);
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
            tableLayoutPanel2.Controls.Add(buttonOk, 1, 0);
            tableLayoutPanel2.Controls.Add(buttonCancel, 2, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 103);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel2.Size = new Size(531, 30);
            tableLayoutPanel2.TabIndex = 16;

            avaErrorProv.ContainerControl = this;

            AcceptButton = buttonOk;
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(531, 133);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(3, 3, 3, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormContactDetailsGaebBank";
            Text = "Bankverbindungen";
            FormClosing += FormKontaktGaebExtended_FormClosing;
            Load += FormContactDetailsGaebBank_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)avaErrorProv).EndInit();
            ResumeLayout(false);
        }
    }
}
