/*
 * A modal dialog edits the bidder of a GAEB project info on a separate BieterGaeb object, so the
 * project is not changed before closing. Load fills the controls from that working bidder, and
 * each number box is checked as the user types, with any error shown in the error provider. On
 * closing, SaveForm copies the control values back into the working bidder and IsDirty compares it
 * with the project's bidder. CommitData then puts the working bidder into the project, either
 * after OK or after a Yes to the save question on Cancel.
 */
#nullable enable

using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.ContactUi;
using AVALibrary.Properties;
using AVALibrary.Selectors.Gaeb;

namespace AVALibrary.ExchangeUi.SubForms
{
    public class FormGaebBieter : AvaForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Holds the project info. Its Bieter serves as the baseline for IsDirty and is replaced
        /// only in CommitData.
        /// </summary>
        private readonly ProjektInfoGaeb _proInfo;
        /// <summary>
        /// The working bidder, built from the project's bidder. SaveForm fills it, and it is passed
        /// to the Berufsgenossenschaft dialog.
        /// </summary>
        private readonly BieterGaeb _bieterCurrent;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private ComboBoxPrefferdBidType comboBoxPrefferdBidType1;
        private ComboBoxArtDerLeistung comboBoxArtDerLeistung1;
        private ComboBoxBranche comboBoxBranche1;
        private AvaButton buttonOk;
        private AvaButton buttonCancel;
        private ContactControlGaeb contactControlGaeb1;
        private Label label2;
        private Label label1;
        private Label label3;
        private Label label4;
        private Label label6;
        private Label label7;
        private Label label8;
        private AbisTextBox textBoxVergabeNumber;
        private AbisTextBox textBoxDvNumber;
        private AbisTextBox textBoxKreditorenNumber;
        private AbisTextBox textBoxBieterNumber;
        private AvaButton buttonBerfusgenossenschaften;
        private AvaErrorProvider avaErrorProv;

        public FormGaebBieter(DataControl dc, ProjektInfoGaeb proInfo) : base(dc, null, false)
        {
            _proInfo = proInfo;
            // Created before InitializeComponent, so it already exists when Load calls SetForm.
            _bieterCurrent = new BieterGaeb(proInfo.Bieter);
            InitializeComponent();
        }

        /// <summary>
        /// Gives a useful answer only after SaveForm has written the control values into the
        /// working bidder. Once CommitData has run, both sides are the same object, so this returns
        /// whatever IsEqual gives for an object compared with itself.
        /// </summary>
        private bool IsDirty => !_proInfo.Bieter.IsEqual(_bieterCurrent);

        private void FormGaebBieter_Load(object sender, EventArgs e)
        {
            SetForm();
        }

        private void FormGaebBieter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, Cancel included, but writes only into the working bidder.
            if (!SaveForm())
            {
                // After OK or any other result besides Cancel, invalid input keeps the form open
                // and shows a warning. After Cancel, the form closes and the edits are dropped.
                if (DialogResult != DialogResult.Cancel)
                {
                    e.Cancel = true;
                    FormUtils.ShowMessageBoxWarning("Fehler in den Kontaktdaten");
                }
                return;
            }
            if (IsDirty)
            {
                // The question is asked only on Cancel, and OK with changes commits without
                // asking. Yes commits, No closes without committing, and Cancel keeps the form
                // open.
                if (DialogResult == DialogResult.Cancel)
                {
                    DialogResult dialogResult = AvaMessageBox.Show(Resources.DefaultQSaveChanges,
                        ProductConfig.Instance.ProgramName,
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                    if (dialogResult != DialogResult.Yes)
                    {
                        return;
                    }
                }
                // Reached after OK with changes, or after a Yes on Cancel.
                CommitData();
            }
        }

        private void SetForm()
        {
            contactControlGaeb1.SetForm(Dc, _bieterCurrent);
            textBoxVergabeNumber.Text = _bieterCurrent.VergabeNumber;
            textBoxDvNumber.Text = _bieterCurrent.DvNumber;
            textBoxKreditorenNumber.Text = _bieterCurrent.KreditorenNumber;
            comboBoxBranche1.InitializeComboBox(_bieterCurrent.Branche, true);
            comboBoxArtDerLeistung1.InitializeComboBox(_bieterCurrent.ArtDerLeistung, true);
            comboBoxPrefferdBidType1.InitializeComboBox(_bieterCurrent.BevorzugterBewerber, true);
            textBoxBieterNumber.Text = _bieterCurrent.BieterNumber;
        }

        private bool SaveForm()
        {
            // The && short-circuits: if the contact control's SaveForm returns false, the error
            // count is not checked. None of the fields below are copied unless the contact control
            // succeeds and avaErrorProv.Count is zero.
            if (contactControlGaeb1.SaveForm(_bieterCurrent) && avaErrorProv.Count == 0)
            {
                _bieterCurrent.VergabeNumber = textBoxVergabeNumber.Text;
                _bieterCurrent.DvNumber = textBoxDvNumber.Text;
                _bieterCurrent.KreditorenNumber = textBoxKreditorenNumber.Text;
                _bieterCurrent.BieterNumber = textBoxBieterNumber.Text;
                _bieterCurrent.Branche = comboBoxBranche1.Value;
                _bieterCurrent.ArtDerLeistung = comboBoxArtDerLeistung1.Value;
                _bieterCurrent.BevorzugterBewerber = comboBoxPrefferdBidType1.Value;
                return true;
            }
            return false;
        }

        private void CommitData()
        {
            // Stores the reference itself, so the project and this form now share one bidder
            // object.
            _proInfo.Bieter = _bieterCurrent;
        }

        /// <summary>
        /// Each of these handlers gives the validator's result to SetError for its own box.
        /// SaveForm then refuses to save while avaErrorProv.Count is not zero.
        /// </summary>
        private void textBoxVergabeNumber_UserInputChanged(object sender, EventArgs e)
        {
            if (sender is not AbisTextBox textBox)
            {
                return;
            }

            avaErrorProv.SetError(textBox, GaebValidator.CheckVergabenummer(textBox.Text, string.Empty));
        }

        private void textBoxDvNumber_UserInputChanged(object sender, EventArgs e)
        {
            if (sender is not AbisTextBox textBox)
            {
                return;
            }

            avaErrorProv.SetError(textBox, GaebValidator.CheckDvNummer(textBox.Text, string.Empty));
        }

        private void textBoxKreditorenNumber_UserInputChanged(object sender, EventArgs e)
        {
            if (sender is not AbisTextBox textBox)
            {
                return;
            }

            avaErrorProv.SetError(textBox, GaebValidator.CheckKreditorennummer(textBox.Text, string.Empty));
        }

        private void textBoxBieterNumber_UserInputChanged(object sender, EventArgs e)
        {
            if (sender is not AbisTextBox textBox)
            {
                return;
            }

            avaErrorProv.SetError(textBox, GaebValidator.CheckBieternummer(textBox.Text, string.Empty));
        }

        private void buttonBerfusgenossenschaften_Click(object sender, EventArgs e)
        {
            // The dialog works on the working bidder, so its changes reach the project only
            // through CommitData when this form closes.
            var frm = new FormGaebBerufsgenossenschaft(Dc, _bieterCurrent);
            frm.ShowDialog();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close because FormClosing uses it to tell OK from Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel does not throw edits away right away: FormClosing still asks about saving
            // when there are changes.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            label2 = new Label();
            label1 = new Label();
            label3 = new Label();
            comboBoxPrefferdBidType1 = new ComboBoxPrefferdBidType();
            comboBoxArtDerLeistung1 = new ComboBoxArtDerLeistung();
            label8 = new Label();
            comboBoxBranche1 = new ComboBoxBranche();
            label7 = new Label();
            label6 = new Label();
            label4 = new Label();
            contactControlGaeb1 = new ContactControlGaeb();
            tableLayoutPanel2 = new TableLayoutPanel();
            tableLayoutPanel1 = new TableLayoutPanel();
            textBoxVergabeNumber = new AbisTextBox();
            textBoxDvNumber = new AbisTextBox();
            textBoxKreditorenNumber = new AbisTextBox();
            textBoxBieterNumber = new AbisTextBox();
            buttonBerfusgenossenschaften = new AvaButton();
            avaErrorProv = new AvaErrorProvider();
            buttonCancel = new AvaButton();
            buttonOk = new AvaButton();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)avaErrorProv).BeginInit();
            SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Fill;
            label2.Location = new System.Drawing.Point(290, 273);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(94, 27);
            label2.TabIndex = 45;
            label2.Text = "Bevorzugter Bieter";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new System.Drawing.Point(290, 246);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(94, 27);
            label1.TabIndex = 44;
            label1.Text = "Art der Leistung";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = DockStyle.Fill;
            label3.Location = new System.Drawing.Point(290, 219);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(94, 27);
            label3.TabIndex = 47;
            label3.Text = "Branche";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxPrefferdBidType1
            // 
            comboBoxPrefferdBidType1.Dock = DockStyle.Fill;
            comboBoxPrefferdBidType1.Location = new System.Drawing.Point(390, 276);
            comboBoxPrefferdBidType1.Margin = new Padding(3, 3, 15, 3);
            comboBoxPrefferdBidType1.MaximumSize = new System.Drawing.Size(200, 21);
            comboBoxPrefferdBidType1.MinimumSize = new System.Drawing.Size(0, 21);
            comboBoxPrefferdBidType1.Name = "comboBoxPrefferdBidType1";
            comboBoxPrefferdBidType1.Size = new System.Drawing.Size(129, 21);
            comboBoxPrefferdBidType1.TabIndex = 8;
            comboBoxPrefferdBidType1.Value = 0;
            // 
            // comboBoxArtDerLeistung1
            // 
            comboBoxArtDerLeistung1.Dock = DockStyle.Fill;
            comboBoxArtDerLeistung1.Location = new System.Drawing.Point(390, 249);
            comboBoxArtDerLeistung1.Margin = new Padding(3, 3, 15, 3);
            comboBoxArtDerLeistung1.MaximumSize = new System.Drawing.Size(200, 21);
            comboBoxArtDerLeistung1.MinimumSize = new System.Drawing.Size(0, 21);
            comboBoxArtDerLeistung1.Name = "comboBoxArtDerLeistung1";
            comboBoxArtDerLeistung1.Size = new System.Drawing.Size(129, 21);
            comboBoxArtDerLeistung1.TabIndex = 7;
            comboBoxArtDerLeistung1.Value = 0;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Dock = DockStyle.Fill;
            label8.Location = new System.Drawing.Point(3, 246);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(94, 27);
            label8.TabIndex = 56;
            label8.Text = "DV-Nummer";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxBranche1
            // 
            comboBoxBranche1.Dock = DockStyle.Fill;
            comboBoxBranche1.Location = new System.Drawing.Point(390, 222);
            comboBoxBranche1.Margin = new Padding(3, 3, 15, 3);
            comboBoxBranche1.MaximumSize = new System.Drawing.Size(200, 21);
            comboBoxBranche1.MinimumSize = new System.Drawing.Size(0, 21);
            comboBoxBranche1.Name = "comboBoxBranche1";
            comboBoxBranche1.Size = new System.Drawing.Size(129, 21);
            comboBoxBranche1.TabIndex = 6;
            comboBoxBranche1.Value = 0;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = DockStyle.Fill;
            label7.Location = new System.Drawing.Point(3, 273);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(94, 27);
            label7.TabIndex = 57;
            label7.Text = "Kreditorennummer";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = DockStyle.Fill;
            label6.Location = new System.Drawing.Point(3, 219);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(94, 27);
            label6.TabIndex = 58;
            label6.Text = "Vergabenummer";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = DockStyle.Fill;
            label4.Location = new System.Drawing.Point(3, 300);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(94, 27);
            label4.TabIndex = 59;
            label4.Text = "Bieternummer";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // contactControlGaeb1
            // 
            contactControlGaeb1.Dock = DockStyle.Fill;
            contactControlGaeb1.Location = new System.Drawing.Point(0, 0);
            contactControlGaeb1.Margin = new Padding(0);
            contactControlGaeb1.MinimumSize = new System.Drawing.Size(531, 219);
            contactControlGaeb1.Name = "contactControlGaeb1";
            contactControlGaeb1.Size = new System.Drawing.Size(531, 219);
            contactControlGaeb1.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel1.SetColumnSpan(tableLayoutPanel2, 5);
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel2.Controls.Add(this.buttonOk, 1, 0);
            tableLayoutPanel2.Controls.Add(this.buttonCancel, 2, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(0, 331);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new System.Drawing.Size(534, 30);
            tableLayoutPanel2.TabIndex = 61;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 6);
            tableLayoutPanel1.Controls.Add(contactControlGaeb1, 0, 0);
            tableLayoutPanel1.Controls.Add(label4, 0, 4);
            tableLayoutPanel1.Controls.Add(label6, 0, 1);
            tableLayoutPanel1.Controls.Add(label7, 0, 3);
            tableLayoutPanel1.Controls.Add(comboBoxBranche1, 4, 1);
            tableLayoutPanel1.Controls.Add(label8, 0, 2);
            tableLayoutPanel1.Controls.Add(comboBoxArtDerLeistung1, 4, 2);
            tableLayoutPanel1.Controls.Add(comboBoxPrefferdBidType1, 4, 3);
            tableLayoutPanel1.Controls.Add(label3, 3, 1);
            tableLayoutPanel1.Controls.Add(label1, 3, 2);
            tableLayoutPanel1.Controls.Add(label2, 3, 3);
            tableLayoutPanel1.Controls.Add(textBoxVergabeNumber, 1, 1);
            tableLayoutPanel1.Controls.Add(textBoxDvNumber, 1, 2);
            tableLayoutPanel1.Controls.Add(textBoxKreditorenNumber, 1, 3);
            tableLayoutPanel1.Controls.Add(textBoxBieterNumber, 1, 4);
            tableLayoutPanel1.Controls.Add(buttonBerfusgenossenschaften, 4, 4);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 7;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 240F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(534, 390);
            tableLayoutPanel1.TabIndex = 60;
            // 
            // textBoxVergabeNumber
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxVergabeNumber, 2);
            textBoxVergabeNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxVergabeNumber.Location = new System.Drawing.Point(103, 222);
            textBoxVergabeNumber.Margin = new Padding(3, 3, 15, 3);
            textBoxVergabeNumber.Name = "textBoxVergabeNumber";
            textBoxVergabeNumber.TabIndex = 2;
            textBoxVergabeNumber.UserInputChanged += textBoxVergabeNumber_UserInputChanged;
            // 
            // textBoxDvNumber
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxDvNumber, 2);
            textBoxDvNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxDvNumber.Location = new System.Drawing.Point(103, 249);
            textBoxDvNumber.Margin = new Padding(3, 3, 15, 3);
            textBoxDvNumber.Name = "textBoxDvNumber";
            textBoxDvNumber.TabIndex = 3;
            textBoxDvNumber.UserInputChanged += textBoxDvNumber_UserInputChanged;
            // 
            // textBoxKreditorenNumber
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxKreditorenNumber, 2);
            textBoxKreditorenNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxKreditorenNumber.Location = new System.Drawing.Point(103, 276);
            textBoxKreditorenNumber.Margin = new Padding(3, 3, 15, 3);
            textBoxKreditorenNumber.Name = "textBoxKreditorenNumber";
            textBoxKreditorenNumber.TabIndex = 4;
            textBoxKreditorenNumber.UserInputChanged += textBoxKreditorenNumber_UserInputChanged;
            // 
            // textBoxBieterNumber
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxBieterNumber, 2);
            textBoxBieterNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxBieterNumber.Location = new System.Drawing.Point(103, 303);
            textBoxBieterNumber.Margin = new Padding(3, 3, 15, 3);
            textBoxBieterNumber.Name = "textBoxBieterNumber";
            textBoxBieterNumber.TabIndex = 5;
            textBoxBieterNumber.UserInputChanged += textBoxBieterNumber_UserInputChanged;
            // 
            // buttonBerfusgenossenschaften
            // 
            buttonBerfusgenossenschaften.Anchor = AnchorStyles.Left;
            buttonBerfusgenossenschaften.Location = new System.Drawing.Point(390, 303);
            buttonBerfusgenossenschaften.Margin = new Padding(3, 3, 15, 3);
            buttonBerfusgenossenschaften.Name = "buttonBerfusgenossenschaften";
            buttonBerfusgenossenschaften.Role = LanbeVio.UiControls.ButtonRole.Configuration;
            buttonBerfusgenossenschaften.TabIndex = 9;
            buttonBerfusgenossenschaften.Text = "Berufsgenossen. ...";
            buttonBerfusgenossenschaften.UseVisualStyleBackColor = true;
            buttonBerfusgenossenschaften.Click += buttonBerfusgenossenschaften_Click;
            // 
            // avaErrorProv
            // 
            avaErrorProv.ContainerControl = this;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(431, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Anchor = AnchorStyles.Left;
            buttonCancel.TabIndex = 11;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // buttonOk
            // 
            buttonOk.Location = new System.Drawing.Point(325, 3);
            buttonOk.Name = "buttonOk";
            buttonOk.Anchor = AnchorStyles.Left;
            buttonOk.TabIndex = 10;
            buttonOk.Text = "Okay";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += buttonOk_Click;
            // 
            // FormGaebBieter
            // 
            AcceptButton = buttonOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(534, 390);
            Controls.Add(tableLayoutPanel1);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(0, 0);
            Name = "FormGaebBieter";
            Text = "Bieter";
            FormClosing += FormGaebBieter_FormClosing;
            Load += FormGaebBieter_Load;
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)avaErrorProv).EndInit();
            ResumeLayout(false);

        }
    }
}
