/*
 * Shows a contact's company and address data in a grid of text boxes and a country selector,
 * checks each field as the user edits it, and writes the edited values back on request. The caller
 * first hands the data context and a ContactInfoGaeb to SetForm, which fills the controls and
 * keeps both references. SaveForm later copies the control values into a given contact object.
 * Every text box's UserInputChanged handler runs a GaebValidator check and records the result on
 * one shared error provider, and SaveForm writes nothing while that provider reports errors. Bank
 * accounts are edited in a separate modal dialog on the stored contact and are carried over on
 * save.
 */
using LanbeVio;
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.Logics.Validator;
using AVALibrary.Selectors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AVALibrary.ContactUi
{
    using UiControls = LanbeVio.UiControls;

    public class ContactControlGaeb : UiControls.AvaUserControl
    {
        /// <summary>
        /// Data context from SetForm; this control only passes it on to the bank account dialog.
        /// </summary>
        private DataControl _dc;
        /// <summary>
        /// Contact passed to SetForm. The bank dialog receives this object, and SaveForm takes
        /// BankAccounts from it, so SetForm must run before either of them.
        /// </summary>
        private ContactInfoGaeb _kontakt;

        public ContactControlGaeb()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exposes the same provider that the field handlers fill, so the caller can inspect the
        /// current input errors.
        /// </summary>
        public UiControls.AvaErrorProvider ErrorProvider
        {
            get { return avaErrorProv; }
        }


        /// <summary>
        /// Aufrufer (FormContactDetails) uebergibt mit dieser Funktion den anzuzeigenden Kontakt
        /// </summary>
        public void SetForm(DataControl dc, ContactInfoGaeb kontakt)
        {
            _dc = dc;
            _kontakt = kontakt;
            // The country is chosen through the selector rather than a text box; SaveForm reads it
            // back with GetLand.
            countrySelector.SelectItem(kontakt.Adressdaten.Land);
            textBoxName.Text = kontakt.FirmenName;
            textBoxStrasse.Text = kontakt.Adressdaten.Strasse;
            textBoxPLZ.Text = kontakt.Adressdaten.Postleitzahl;
            textBoxOrt.Text = kontakt.Adressdaten.Ort;
            textBoxTelefon.Text = kontakt.Adressdaten.TelefonNummer;
            textBoxFax.Text = kontakt.Adressdaten.FaxNummer;
            textBoxEmail.Text = kontakt.Adressdaten.EmailAdresse;
            textBoxAnsprechpartner.Text = kontakt.Ansprechpartner;
            textBoxVat.Text = kontakt.VatId;
            textBoxGLN.Text = kontakt.IlnNummer;
        }

        /// <summary>
        /// Aufrufer (FormContactDetails) ruft alle SaveData Funktionen der im TabControl enthaltenen Controls auf  <br/>
        /// gespeichert wird nur, wenn keine Eingabefehler vorliegen
        /// </summary>
        public bool SaveForm(ContactInfoGaeb kontakt)
        {
            // Any error left by a field handler blocks the whole save. The passed contact is then
            // left untouched and false is returned.
            if(avaErrorProv.Count == 0)
            {
                kontakt.Adressdaten.Land = countrySelector.GetLand();
                kontakt.FirmenName = textBoxName.Text;
                kontakt.Adressdaten.Strasse = textBoxStrasse.Text;
                kontakt.Adressdaten.Postleitzahl = textBoxPLZ.Text;
                kontakt.Adressdaten.Ort = textBoxOrt.Text;
                kontakt.Adressdaten.TelefonNummer = textBoxTelefon.Text;
                kontakt.Adressdaten.FaxNummer = textBoxFax.Text;
                kontakt.Adressdaten.EmailAdresse = textBoxEmail.Text;
                kontakt.Ansprechpartner = textBoxAnsprechpartner.Text;
                kontakt.VatId = textBoxVat.Text;
                kontakt.IlnNummer = textBoxGLN.Text;
                // Bank accounts have no field on this control. They come from the contact given to
                // SetForm, which is the object the bank dialog receives, so edits made there reach
                // the saved contact through this line.
                kontakt.BankAccounts = _kontakt.BankAccounts;
                return true;
            }
            return false;
        }


        // Ereignishandler _________________________________________________________   

        /// <summary>
        /// Bankverbindungen des Kontakts verwalten
        /// </summary>
        private void buttonBankVatExtension_Click(object sender, EventArgs e)
        {
            // The dialog works directly on the stored contact rather than on a copy made here. Its
            // result is not checked.
            FormContactDetailsGaebBank frm = new FormContactDetailsGaebBank(_dc, _kontakt);
            frm.ShowDialog();
        }

        /// <summary>
        /// Feldinhalt pruefen 
        /// </summary>
        private void textBoxName_UserInputChanged(object sender, System.EventArgs e)
        {
            // Only AbisTextBox senders are validated; any other sender is ignored.
            UiControls.AbisTextBox textBox = sender as UiControls.AbisTextBox;
            if (textBox == null)
                return;

            // The validator's return value is stored as this box's error; SaveForm's Count check
            // then depends on it. The same pattern repeats in every handler below, each with its
            // field's own GaebValidator check.
            avaErrorProv.SetError(textBox, GaebValidator.CheckKontaktName(textBox.Text, ""));
        }

        /// <summary>
        /// Feldinhalt pruefen 
        /// </summary>
        private void textBoxStrasse_UserInputChanged(object sender, System.EventArgs e)
        {
            UiControls.AbisTextBox textBox = sender as UiControls.AbisTextBox;
            if (textBox == null)
                return;

            avaErrorProv.SetError(textBox, GaebValidator.CheckStrasse(textBox.Text, ""));
        }

        /// <summary>
        /// Feldinhalt pruefen 
        /// </summary>
        private void textBoxPLZ_UserInputChanged(object sender, System.EventArgs e)
        {
            UiControls.AbisTextBox textBox = sender as UiControls.AbisTextBox;
            if (textBox == null)
                return;

            avaErrorProv.SetError(textBox, GaebValidator.CheckPlz(textBox.Text, ""));
        }

        /// <summary>
        /// Feldinhalt pruefen 
        /// </summary>
        private void textBoxOrt_UserInputChanged(object sender, System.EventArgs e)
        {
            UiControls.AbisTextBox textBox = sender as UiControls.AbisTextBox;
            if (textBox == null)
                return;

            avaErrorProv.SetError(textBox, GaebValidator.CheckOrt(textBox.Text, ""));
        }

        /// <summary>
        /// Feldinhalt pruefen 
        /// </summary>
        private void textBoxTelefon_UserInputChanged(object sender, System.EventArgs e)
        {
            UiControls.AbisTextBox textBox = sender as UiControls.AbisTextBox;
            if (textBox == null)
                return;

            avaErrorProv.SetError(textBox, GaebValidator.CheckTelefon(textBox.Text, ""));
        }

        /// <summary>
        /// Feldinhalt pruefen 
        /// </summary>
        private void textBoxFax_UserInputChanged(object sender, System.EventArgs e)
        {
            UiControls.AbisTextBox textBox = sender as UiControls.AbisTextBox;
            if (textBox == null)
                return;

            avaErrorProv.SetError(textBox, GaebValidator.CheckFax(textBox.Text, ""));
        }

        /// <summary>
        /// Feldinhalt pruefen 
        /// </summary>
        private void textBoxEmail_UserInputChanged(object sender, System.EventArgs e)
        {
            UiControls.AbisTextBox textBox = sender as UiControls.AbisTextBox;
            if (textBox == null)
                return;

            avaErrorProv.SetError(textBox, GaebValidator.CheckEmail(textBox.Text, ""));
        }

        /// <summary>
        /// Feldinhalt pruefen 
        /// </summary>
        private void textBoxAnsprechpartner_UserInputChanged(object sender, System.EventArgs e)
        {
            UiControls.AbisTextBox textBox = sender as UiControls.AbisTextBox;
            if (textBox == null)
                return;

            avaErrorProv.SetError(textBox, GaebValidator.CheckAnsprechpartner(textBox.Text, ""));
        }

        /// <summary>
        /// Feldinhalt pruefen 
        /// </summary>
        private void textBoxVat_UserInputChanged(object sender, EventArgs e)
        {
            UiControls.AbisTextBox textBox = sender as UiControls.AbisTextBox;
            if (textBox == null)
                return;

            avaErrorProv.SetError(textBox, GaebValidator.CheckVatId(textBox.Text, ""));
        }

        /// <summary>
        /// Feldinhalt pruefen 
        /// </summary>
        private void textBoxGLN_UserInputChanged(object sender, EventArgs e)
        {
            UiControls.AbisTextBox textBox = sender as UiControls.AbisTextBox;
            if (textBox == null)
                return;

            avaErrorProv.SetError(textBox, GaebValidator.CheckGlnGaeb(textBox.Text, ""));
        }

        protected override void Dispose(bool disposing)
        {
            // Only the managed container is released here, and only on an explicit Dispose; the
            // base class disposes the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. Layout is suspended while properties are set and resumed once
        /// at the end. The error provider's BeginInit/EndInit pair brackets its setup.
        /// </summary>
        private void InitializeComponent()
        {
            label13 = new Label();
            label12 = new Label();
            label11 = new Label();
            label9 = new Label();
            label8 = new Label();
            label7 = new Label();
            label6 = new Label();
            label5 = new Label();
            tableLayoutPanel1 = new TableLayoutPanel();
            textBoxGLN = new UiControls.AbisTextBox();
            labelGln = new Label();
            countrySelector = new CountrySelector();
            textBoxName = new UiControls.AbisTextBox();
            label1 = new Label();
            textBoxEmail = new UiControls.AbisTextBox();
            textBoxTelefon = new UiControls.AbisTextBox();
            textBoxStrasse = new UiControls.AbisTextBox();
            textBoxFax = new UiControls.AbisTextBox();
            textBoxPLZ = new UiControls.AbisTextBox();
            textBoxOrt = new UiControls.AbisTextBox();
            textBoxAnsprechpartner = new UiControls.AbisTextBox();
            textBoxVat = new UiControls.AbisTextBox();
            labelVAT = new Label();
            buttonBank = new UiControls.AvaButton();
            avaErrorProv = new UiControls.AvaErrorProvider();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)avaErrorProv).BeginInit();
            SuspendLayout();
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Dock = DockStyle.Fill;
            label13.Location = new Point(402, 120);
            label13.Margin = new Padding(3, 0, 3, 0);
            label13.Name = "label13";
            label13.Size = new Size(39, 30);
            label13.TabIndex = 38;
            label13.Text = "Fax";
            label13.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Dock = DockStyle.Fill;
            label12.Location = new Point(402, 90);
            label12.Margin = new Padding(3, 0, 3, 0);
            label12.Name = "label12";
            label12.Size = new Size(39, 30);
            label12.TabIndex = 35;
            label12.Text = "Ort";
            label12.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Dock = DockStyle.Fill;
            label11.Location = new Point(285, 90);
            label11.Margin = new Padding(3, 0, 3, 0);
            label11.Name = "label11";
            label11.Size = new Size(33, 30);
            label11.TabIndex = 32;
            label11.Text = "PLZ";
            label11.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Dock = DockStyle.Fill;
            label9.Location = new Point(4, 150);
            label9.Margin = new Padding(3, 0, 3, 0);
            label9.Name = "label9";
            label9.Size = new Size(98, 30);
            label9.TabIndex = 26;
            label9.Text = "E-Mail";
            label9.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Dock = DockStyle.Fill;
            label8.Location = new Point(4, 60);
            label8.Margin = new Padding(3, 0, 3, 0);
            label8.Name = "label8";
            label8.Size = new Size(98, 30);
            label8.TabIndex = 25;
            label8.Text = "Strasse";
            label8.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = DockStyle.Fill;
            label7.Location = new Point(4, 120);
            label7.Margin = new Padding(3, 0, 3, 0);
            label7.Name = "label7";
            label7.Size = new Size(98, 30);
            label7.TabIndex = 24;
            label7.Text = "Telefon";
            label7.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = DockStyle.Fill;
            label6.Location = new Point(4, 90);
            label6.Margin = new Padding(3, 0, 3, 0);
            label6.Name = "label6";
            label6.Size = new Size(98, 30);
            label6.TabIndex = 23;
            label6.Text = "Land";
            label6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = DockStyle.Fill;
            label5.Location = new Point(4, 0);
            label5.Margin = new Padding(3, 0, 3, 0);
            label5.Name = "label5";
            label5.Size = new Size(98, 60);
            label5.TabIndex = 22;
            label5.Text = "Name";
            label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 6;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 41F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 76F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 47F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(textBoxGLN, 5, 5);
            tableLayoutPanel1.Controls.Add(labelGln, 4, 5);
            tableLayoutPanel1.Controls.Add(label5, 0, 0);
            tableLayoutPanel1.Controls.Add(countrySelector, 1, 2);
            tableLayoutPanel1.Controls.Add(textBoxName, 1, 0);
            tableLayoutPanel1.Controls.Add(label1, 0, 5);
            tableLayoutPanel1.Controls.Add(textBoxEmail, 1, 4);
            tableLayoutPanel1.Controls.Add(textBoxTelefon, 1, 3);
            tableLayoutPanel1.Controls.Add(label8, 0, 1);
            tableLayoutPanel1.Controls.Add(textBoxStrasse, 1, 1);
            tableLayoutPanel1.Controls.Add(label6, 0, 2);
            tableLayoutPanel1.Controls.Add(label7, 0, 3);
            tableLayoutPanel1.Controls.Add(textBoxFax, 5, 3);
            tableLayoutPanel1.Controls.Add(label11, 2, 2);
            tableLayoutPanel1.Controls.Add(label13, 4, 3);
            tableLayoutPanel1.Controls.Add(textBoxPLZ, 3, 2);
            tableLayoutPanel1.Controls.Add(label12, 4, 2);
            tableLayoutPanel1.Controls.Add(textBoxOrt, 5, 2);
            tableLayoutPanel1.Controls.Add(label9, 0, 4);
            tableLayoutPanel1.Controls.Add(textBoxAnsprechpartner, 1, 5);
            tableLayoutPanel1.Controls.Add(textBoxVat, 5, 4);
            tableLayoutPanel1.Controls.Add(labelVAT, 4, 4);
            tableLayoutPanel1.Controls.Add(buttonBank, 5, 6);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 8;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(620, 253);
            tableLayoutPanel1.TabIndex = 42;
            // 
            // textBoxGLN
            // 
            textBoxGLN.DelayedTextChangedTimeout = 3000;
            textBoxGLN.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxGLN.InputMask = UiControls.TextBoxInputMask.None;
            textBoxGLN.Location = new Point(449, 183);
            textBoxGLN.Margin = new Padding(4, 3, 18, 3);
            textBoxGLN.Name = "textBoxGLN";
            textBoxGLN.TabIndex = 11;
            textBoxGLN.UserInputChanged += textBoxGLN_UserInputChanged;
            // 
            // labelGln
            // 
            labelGln.AutoSize = true;
            labelGln.Dock = DockStyle.Fill;
            labelGln.Location = new Point(402, 180);
            labelGln.Margin = new Padding(3, 0, 3, 0);
            labelGln.Name = "labelGln";
            labelGln.Size = new Size(39, 30);
            labelGln.TabIndex = 45;
            labelGln.Text = "GLN";
            labelGln.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // countrySelector
            // 
            countrySelector.Dock = DockStyle.Fill;
            countrySelector.Location = new Point(109, 93);
            countrySelector.Margin = new Padding(3, 3, 18, 3);
            countrySelector.Name = "countrySelector";
            countrySelector.ReadOnly = false;
            countrySelector.Size = new Size(154, 24);
            countrySelector.TabIndex = 3;
            // 
            // textBoxName
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxName, 5);
            textBoxName.DelayedTextChangedTimeout = 3000;
            textBoxName.Dock = DockStyle.Fill;
            textBoxName.InputMask = UiControls.TextBoxInputMask.None;
            textBoxName.Location = new Point(110, 3);
            textBoxName.Margin = new Padding(4, 3, 18, 3);
            textBoxName.MaxLength = 61;
            textBoxName.Multiline = true;
            textBoxName.Name = "textBoxName";
            textBoxName.TabIndex = 1;
            textBoxName.UserInputChanged += textBoxName_UserInputChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(4, 180);
            label1.Margin = new Padding(3, 0, 3, 0);
            label1.Name = "label1";
            label1.Size = new Size(98, 30);
            label1.TabIndex = 27;
            label1.Text = "Ansprechpartner";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxEmail
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxEmail, 3);
            textBoxEmail.DelayedTextChangedTimeout = 3000;
            textBoxEmail.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxEmail.InputMask = UiControls.TextBoxInputMask.None;
            textBoxEmail.Location = new Point(109, 153);
            textBoxEmail.Margin = new Padding(3, 3, 18, 3);
            textBoxEmail.MaxLength = 80;
            textBoxEmail.Name = "textBoxEmail";
            textBoxEmail.TabIndex = 8;
            textBoxEmail.UserInputChanged += textBoxEmail_UserInputChanged;
            // 
            // textBoxTelefon
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxTelefon, 3);
            textBoxTelefon.DelayedTextChangedTimeout = 3000;
            textBoxTelefon.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxTelefon.InputMask = UiControls.TextBoxInputMask.None;
            textBoxTelefon.Location = new Point(109, 123);
            textBoxTelefon.Margin = new Padding(3, 3, 18, 3);
            textBoxTelefon.MaxLength = 30;
            textBoxTelefon.Name = "textBoxTelefon";
            textBoxTelefon.TabIndex = 6;
            textBoxTelefon.UserInputChanged += textBoxTelefon_UserInputChanged;
            // 
            // textBoxStrasse
            // 
            textBoxStrasse.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.SetColumnSpan(textBoxStrasse, 5);
            textBoxStrasse.DelayedTextChangedTimeout = 3000;
            textBoxStrasse.InputMask = UiControls.TextBoxInputMask.None;
            textBoxStrasse.Location = new Point(110, 63);
            textBoxStrasse.Margin = new Padding(4, 3, 18, 3);
            textBoxStrasse.MaxLength = 60;
            textBoxStrasse.Name = "textBoxStrasse";
            textBoxStrasse.Size = new Size(492, 24);
            textBoxStrasse.TabIndex = 2;
            textBoxStrasse.UserInputChanged += textBoxStrasse_UserInputChanged;
            // 
            // textBoxFax
            // 
            textBoxFax.DelayedTextChangedTimeout = 3000;
            textBoxFax.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxFax.InputMask = UiControls.TextBoxInputMask.None;
            textBoxFax.Location = new Point(449, 123);
            textBoxFax.Margin = new Padding(4, 3, 18, 3);
            textBoxFax.MaxLength = 30;
            textBoxFax.Name = "textBoxFax";
            textBoxFax.TabIndex = 7;
            textBoxFax.UserInputChanged += textBoxFax_UserInputChanged;
            // 
            // textBoxPLZ
            // 
            textBoxPLZ.DelayedTextChangedTimeout = 3000;
            textBoxPLZ.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxPLZ.InputMask = UiControls.TextBoxInputMask.None;
            textBoxPLZ.Location = new Point(325, 93);
            textBoxPLZ.Margin = new Padding(3, 3, 18, 3);
            textBoxPLZ.MaxLength = 10;
            textBoxPLZ.Name = "textBoxPLZ";
            textBoxPLZ.TabIndex = 4;
            textBoxPLZ.UserInputChanged += textBoxPLZ_UserInputChanged;
            // 
            // textBoxOrt
            // 
            textBoxOrt.DelayedTextChangedTimeout = 3000;
            textBoxOrt.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxOrt.InputMask = UiControls.TextBoxInputMask.None;
            textBoxOrt.Location = new Point(449, 93);
            textBoxOrt.Margin = new Padding(4, 3, 18, 3);
            textBoxOrt.MaxLength = 60;
            textBoxOrt.Name = "textBoxOrt";
            textBoxOrt.TabIndex = 5;
            textBoxOrt.UserInputChanged += textBoxOrt_UserInputChanged;
            // 
            // textBoxAnsprechpartner
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxAnsprechpartner, 3);
            textBoxAnsprechpartner.DelayedTextChangedTimeout = 3000;
            textBoxAnsprechpartner.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxAnsprechpartner.InputMask = UiControls.TextBoxInputMask.None;
            textBoxAnsprechpartner.Location = new Point(109, 183);
            textBoxAnsprechpartner.Margin = new Padding(3, 3, 18, 3);
            textBoxAnsprechpartner.MaxLength = 80;
            textBoxAnsprechpartner.Name = "textBoxAnsprechpartner";
            textBoxAnsprechpartner.TabIndex = 10;
            textBoxAnsprechpartner.UserInputChanged += textBoxAnsprechpartner_UserInputChanged;
            // 
            // textBoxVat
            // 
            textBoxVat.DelayedTextChangedTimeout = 3000;
            textBoxVat.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxVat.InputMask = UiControls.TextBoxInputMask.None;
            textBoxVat.Location = new Point(449, 153);
            textBoxVat.Margin = new Padding(4, 3, 18, 3);
            textBoxVat.Name = "textBoxVat";
            textBoxVat.TabIndex = 9;
            textBoxVat.UserInputChanged += textBoxVat_UserInputChanged;
            // 
            // labelVAT
            // 
            labelVAT.AutoSize = true;
            labelVAT.Dock = DockStyle.Fill;
            labelVAT.Location = new Point(402, 150);
            labelVAT.Margin = new Padding(3, 0, 3, 0);
            labelVAT.Name = "labelVAT";
            labelVAT.Size = new Size(39, 30);
            labelVAT.TabIndex = 44;
            labelVAT.Text = "VAT";
            labelVAT.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // buttonBank
            // 
            buttonBank.Location = new Point(449, 213);
            buttonBank.Margin = new Padding(4, 3, 18, 3);
            buttonBank.Name = "buttonBank";
            buttonBank.Role = UiControls.ButtonRole.Accept;
            buttonBank.TabIndex = 13;
            buttonBank.Text = "Bankverbindungen ...";
            buttonBank.UseVisualStyleBackColor = true;
            buttonBank.Click += buttonBankVatExtension_Click;
            // 
            // avaErrorProv
            // 
            avaErrorProv.ContainerControl = this;
            // 
            // ContactControlGaeb
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Margin = new Padding(3, 3, 3, 3);
            MinimumSize = new Size(0, 0);
            Name = "ContactControlGaeb";
            Size = new Size(620, 253);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)avaErrorProv).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Designer container released in Dispose; the null check there skips it when nothing was
        /// assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shared by all field handlers and by SaveForm. Its ContainerControl is set to this
        /// control in InitializeComponent.
        /// </summary>
        private UiControls.AvaErrorProvider avaErrorProv;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Reads and writes the contact's Land through SelectItem and GetLand instead of a Text
        /// property.
        /// </summary>
        private Selectors.CountrySelector countrySelector;
        private UiControls.AbisTextBox textBoxName;
        private System.Windows.Forms.Label label1;
        private UiControls.AbisTextBox textBoxEmail;
        private UiControls.AbisTextBox textBoxTelefon;
        private System.Windows.Forms.Label label8;
        private UiControls.AbisTextBox textBoxStrasse;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private UiControls.AbisTextBox textBoxFax;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private UiControls.AbisTextBox textBoxPLZ;
        private System.Windows.Forms.Label label12;
        private UiControls.AbisTextBox textBoxOrt;
        private System.Windows.Forms.Label label9;
        private UiControls.AbisTextBox textBoxAnsprechpartner;
        private UiControls.AvaButton buttonBank;
        private UiControls.AbisTextBox textBoxGLN;
        private System.Windows.Forms.Label labelGln;
        private UiControls.AbisTextBox textBoxVat;
        private System.Windows.Forms.Label labelVAT;
    }
}
