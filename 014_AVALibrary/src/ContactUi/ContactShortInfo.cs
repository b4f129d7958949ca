/*
 * Shows a read-only summary of one contact record: its name, postal code and place, phone, e-mail,
 * the trades it shares with a given trade list, and a pick list of its contact persons.
 * InitControl attaches the person combo's selection handler and sets the combo's style, so it must
 * run before UpdateKurzInfo for SelectedPerson to follow the combo. UpdateKurzInfo fills every
 * field, and the phone and e-mail it shows depend on the person its own combo selection has just
 * put into SelectedPerson.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio.DataTypes.Contact;
using LanbeVio.UiControls;

namespace AVALibrary.ContactUi
{
    public class ContactShortInfo : AvaUserControl
    {
        /// <summary>
        /// View shows the person combo as a disabled simple box and Select as an enabled drop-down,
        /// as InitControl applies them.
        /// </summary>
        public enum Mode
        {
            View,
            Select
        }

        private Mode _mode;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanelKurzInfo;
        private Label labelFirma;
        private Label labelFirmaAdresse;
        private Label labelTelNr;
        private AbisTextBox textBoxFirmenName;
        private AbisTextBox textBoxFirmenAdresse;
        private AbisTextBox textBoxFirmenTelNr;
        private AbisTextBox textBoxGewerke;
        private Label labelPerson;
        private AvaComboBox comboBoxPerson;

        /// <summary>
        /// Get the currently selected Contact Person
        /// </summary>
        public ContactInfoPersonDb? SelectedPerson { get; private set; }
        private Label label1;
        private Label labelEmail;
        private AbisTextBox textBoxEmail;

        public ContactShortInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialize the contact info control
        /// </summary>
        /// <param name="mode"></param>
        public void InitControl(Mode mode)
        {
            // The handler is attached here and not in InitializeComponent, so until this runs
            // SelectedPerson stays null whatever the combo shows.
            comboBoxPerson.SelectedIndexChanged += ComboBoxPersonOnSelectedIndexChanged;

            _mode = mode;

            switch (_mode)
            {
                case Mode.View:
                    comboBoxPerson.DropDownStyle = ComboBoxStyle.Simple;
                    comboBoxPerson.Enabled = false;
                    break;
                case Mode.Select:
                    comboBoxPerson.DropDownStyle = ComboBoxStyle.DropDown;
                    comboBoxPerson.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// clear the displayed contact info
        /// </summary>
        public void ClearKurzInfo()
        {
            textBoxFirmenName.Text = "";
            textBoxFirmenAdresse.Text = "";
            textBoxFirmenTelNr.Text = "";
            textBoxEmail.Text = "";

            // Setting the index to -1 before clearing makes the selection handler set
            // SelectedPerson to null once InitControl has attached it.
            comboBoxPerson.SelectedIndex = -1;
            comboBoxPerson.Items.Clear();

            textBoxGewerke.Text = "";
        }

        /// <summary>
        /// set the displayed contact info
        /// </summary>
        /// <param name="selectedFirma"></param>
        /// <param name="currentGewerke"></param>
        public void UpdateKurzInfo(ContactInfoDb? selectedFirma, GewerkeCollection? currentGewerke)
        {
            // A non-empty firm name wins and shows the person combo. Otherwise a record with
            // persons is shown by its first person as "Nachname, Vorname" and the combo is hidden.
            // With neither, the name box keeps its previous text.
            if (selectedFirma is { FirmenName.Length: > 0 })
            {
                textBoxFirmenName.Text = selectedFirma.FirmenName;
                labelPerson.Visible = comboBoxPerson.Visible = true;
            }
            else if (selectedFirma is { Personen.Count: > 0 })
            {
                textBoxFirmenName.Text = $"{selectedFirma.Personen[0].Nachname}, {selectedFirma.Personen[0].Vorname}";
                labelPerson.Visible = comboBoxPerson.Visible = false;
            }

            if (selectedFirma != null)
            {
                textBoxFirmenAdresse.Text = selectedFirma.Adressdaten.Postleitzahl + " " + selectedFirma.Adressdaten.Ort;
            }

            comboBoxPerson.Items.Clear();
            // An empty person object at index 0 stands for no specific person, so the list holds
            // one more entry than the record has persons.
            comboBoxPerson.Items.Add(new ContactInfoPersonDb());
            if (selectedFirma != null)
            {
                foreach (var person in selectedFirma.Personen)
                {
                    comboBoxPerson.Items.Add(person);
                }
            }

            // This overrides the Enabled value that InitControl set. For example, two persons give
            // three items, so the combo is enabled and index 1, the first person, is selected.
            // Setting SelectedIndex raises the selection handler, so SelectedPerson is current
            // before the phone and e-mail lookups below.
            comboBoxPerson.Enabled = comboBoxPerson.Items.Count > 1;
            comboBoxPerson.SelectedIndex = comboBoxPerson.Enabled == true ? 1 : 0;

            textBoxFirmenTelNr.Text = FormUtils.GetPhone(selectedFirma, SelectedPerson);
            textBoxEmail.Text = FormUtils.GetEmail(selectedFirma, SelectedPerson);

            textBoxGewerke.Text = "";
            if (selectedFirma != null)
            {
                foreach (Gewerk gewerk in selectedFirma.Gewerke)
                {
                    // Only trades that have a non-empty Index and also appear in currentGewerke
                    // are listed, joined by ", ". A null currentGewerke lists none.
                    if (gewerk.Index != "" && currentGewerke != null && currentGewerke.Contains(gewerk))
                    {
                        if (textBoxGewerke.Text != "")
                        {
                            textBoxGewerke.Text += ", ";
                        }

                        textBoxGewerke.Text += gewerk.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// combo box event, person changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBoxPersonOnSelectedIndexChanged(object? sender, EventArgs e)
        {
            // Index -1 means no selection, as ClearKurzInfo sets. Index 0 yields the empty
            // placeholder person, not null.
            if (comboBoxPerson.SelectedIndex == -1)
            {
                SelectedPerson = null;
                return;
            }

            SelectedPerson = (ContactInfoPersonDb?) comboBoxPerson.Items[comboBoxPerson.SelectedIndex];
        }

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                           {
                               components.Dispose();
                           }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
        	this.tableLayoutPanelKurzInfo = new System.Windows.Forms.TableLayoutPanel();
        	this.labelFirma = new System.Windows.Forms.Label();
        	this.labelFirmaAdresse = new System.Windows.Forms.Label();
        	this.labelTelNr = new System.Windows.Forms.Label();
        	this.textBoxFirmenName = new LanbeVio.UiControls.AbisTextBox();
        	this.textBoxFirmenAdresse = new LanbeVio.UiControls.AbisTextBox();
        	this.textBoxFirmenTelNr = new LanbeVio.UiControls.AbisTextBox();
        	this.textBoxGewerke = new LanbeVio.UiControls.AbisTextBox();
        	this.labelPerson = new System.Windows.Forms.Label();
        	this.comboBoxPerson = new LanbeVio.UiControls.AvaComboBox();
        	this.label1 = new System.Windows.Forms.Label();
        	this.labelEmail = new System.Windows.Forms.Label();
        	this.textBoxEmail = new LanbeVio.UiControls.AbisTextBox();
        	this.tableLayoutPanelKurzInfo.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// tableLayoutPanelKurzInfo
        	// 
        	this.tableLayoutPanelKurzInfo.ColumnCount = 2;
        	this.tableLayoutPanelKurzInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
        	this.tableLayoutPanelKurzInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.tableLayoutPanelKurzInfo.Controls.Add(this.labelFirma, 0, 0);
        	this.tableLayoutPanelKurzInfo.Controls.Add(this.labelFirmaAdresse, 0, 1);
        	this.tableLayoutPanelKurzInfo.Controls.Add(this.labelTelNr, 0, 2);
        	this.tableLayoutPanelKurzInfo.Controls.Add(this.textBoxFirmenName, 1, 0);
        	this.tableLayoutPanelKurzInfo.Controls.Add(this.textBoxFirmenAdresse, 1, 1);
        	this.tableLayoutPanelKurzInfo.Controls.Add(this.textBoxFirmenTelNr, 1, 2);
        	this.tableLayoutPanelKurzInfo.Controls.Add(this.textBoxGewerke, 1, 4);
        	this.tableLayoutPanelKurzInfo.Controls.Add(this.labelPerson, 0, 5);
        	this.tableLayoutPanelKurzInfo.Controls.Add(this.comboBoxPerson, 1, 5);
        	this.tableLayoutPanelKurzInfo.Controls.Add(this.label1, 0, 4);
        	this.tableLayoutPanelKurzInfo.Controls.Add(this.labelEmail, 0, 3);
        	this.tableLayoutPanelKurzInfo.Controls.Add(this.textBoxEmail, 1, 3);
        	this.tableLayoutPanelKurzInfo.AutoSize = true;
        	this.tableLayoutPanelKurzInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        	this.tableLayoutPanelKurzInfo.Dock = System.Windows.Forms.DockStyle.Top;
        	this.tableLayoutPanelKurzInfo.Location = new System.Drawing.Point(0, 0);
        	this.tableLayoutPanelKurzInfo.Margin = new System.Windows.Forms.Padding(3);
        	this.tableLayoutPanelKurzInfo.Name = "tableLayoutPanelKurzInfo";
        	this.tableLayoutPanelKurzInfo.RowCount = 7;
        	this.tableLayoutPanelKurzInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        	this.tableLayoutPanelKurzInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        	this.tableLayoutPanelKurzInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        	this.tableLayoutPanelKurzInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        	this.tableLayoutPanelKurzInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        	this.tableLayoutPanelKurzInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        	this.tableLayoutPanelKurzInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.tableLayoutPanelKurzInfo.Size = new System.Drawing.Size(436, 369);
        	this.tableLayoutPanelKurzInfo.TabIndex = 100;
        	// 
        	// labelFirma
        	// 
        	this.labelFirma.Anchor = System.Windows.Forms.AnchorStyles.Left;
        	this.labelFirma.AutoSize = true;
        	this.labelFirma.Location = new System.Drawing.Point(4, 7);
        	this.labelFirma.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        	this.labelFirma.Name = "labelFirma";
        	this.labelFirma.Size = new System.Drawing.Size(39, 15);
        	this.labelFirma.TabIndex = 0;
        	this.labelFirma.Text = "Name";
        	// 
        	// labelFirmaAdresse
        	// 
        	this.labelFirmaAdresse.Anchor = System.Windows.Forms.AnchorStyles.Left;
        	this.labelFirmaAdresse.AutoSize = true;
        	this.labelFirmaAdresse.Location = new System.Drawing.Point(4, 37);
        	this.labelFirmaAdresse.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        	this.labelFirmaAdresse.Name = "labelFirmaAdresse";
        	this.labelFirmaAdresse.Size = new System.Drawing.Size(48, 15);
        	this.labelFirmaAdresse.TabIndex = 4;
        	this.labelFirmaAdresse.Text = "Adresse";
        	// 
        	// labelTelNr
        	// 
        	this.labelTelNr.Anchor = System.Windows.Forms.AnchorStyles.Left;
        	this.labelTelNr.AutoSize = true;
        	this.labelTelNr.Location = new System.Drawing.Point(4, 67);
        	this.labelTelNr.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        	this.labelTelNr.Name = "labelTelNr";
        	this.labelTelNr.Size = new System.Drawing.Size(41, 15);
        	this.labelTelNr.TabIndex = 3;
        	this.labelTelNr.Text = "Tel.Nr.";
        	// 
        	// textBoxFirmenName
        	// 
        	this.textBoxFirmenName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        	this.textBoxFirmenName.Location = new System.Drawing.Point(121, 3);
        	this.textBoxFirmenName.Margin = new System.Windows.Forms.Padding(3);
        	this.textBoxFirmenName.Name = "textBoxFirmenName";
        	this.textBoxFirmenName.ReadOnly = true;
        	this.textBoxFirmenName.TabIndex = 5;
        	// 
        	// textBoxFirmenAdresse
        	// 
        	this.textBoxFirmenAdresse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        	this.textBoxFirmenAdresse.Location = new System.Drawing.Point(121, 33);
        	this.textBoxFirmenAdresse.Margin = new System.Windows.Forms.Padding(3);
        	this.textBoxFirmenAdresse.Name = "textBoxFirmenAdresse";
        	this.textBoxFirmenAdresse.ReadOnly = true;
        	this.textBoxFirmenAdresse.TabIndex = 6;
        	// 
        	// textBoxFirmenTelNr
        	// 
        	this.textBoxFirmenTelNr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        	this.textBoxFirmenTelNr.Location = new System.Drawing.Point(121, 63);
        	this.textBoxFirmenTelNr.Margin = new System.Windows.Forms.Padding(3);
        	this.textBoxFirmenTelNr.Name = "textBoxFirmenTelNr";
        	this.textBoxFirmenTelNr.ReadOnly = true;
        	this.textBoxFirmenTelNr.TabIndex = 7;
        	// 
        	// textBoxGewerke
        	// 
        	this.textBoxGewerke.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        	this.textBoxGewerke.Location = new System.Drawing.Point(121, 123);
        	this.textBoxGewerke.Margin = new System.Windows.Forms.Padding(3);
        	this.textBoxGewerke.Name = "textBoxGewerke";
        	this.textBoxGewerke.ReadOnly = true;
        	this.textBoxGewerke.TabIndex = 9;
        	// 
        	// labelPerson
        	// 
        	this.labelPerson.Anchor = System.Windows.Forms.AnchorStyles.Left;
        	this.labelPerson.AutoSize = true;
        	this.labelPerson.Location = new System.Drawing.Point(4, 157);
        	this.labelPerson.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        	this.labelPerson.Name = "labelPerson";
        	this.labelPerson.Size = new System.Drawing.Size(84, 15);
        	this.labelPerson.TabIndex = 1;
        	this.labelPerson.Text = "Kontaktperson";
        	// 
        	// comboBoxPerson
        	// 
        	this.comboBoxPerson.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        	this.comboBoxPerson.FormattingEnabled = true;
        	this.comboBoxPerson.Location = new System.Drawing.Point(121, 153);
        	this.comboBoxPerson.Margin = new System.Windows.Forms.Padding(3);
        	this.comboBoxPerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
        	this.comboBoxPerson.Name = "comboBoxPerson";
        	this.comboBoxPerson.TabIndex = 8;
        	// 
        	// label1
        	// 
        	this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
        	this.label1.AutoSize = true;
        	this.label1.Location = new System.Drawing.Point(4, 127);
        	this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        	this.label1.Name = "label1";
        	this.label1.Size = new System.Drawing.Size(52, 15);
        	this.label1.TabIndex = 9;
        	this.label1.Text = "Gewerke";
        	// 
        	// labelEmail
        	// 
        	this.labelEmail.Anchor = System.Windows.Forms.AnchorStyles.Left;
        	this.labelEmail.AutoSize = true;
        	this.labelEmail.Location = new System.Drawing.Point(4, 97);
        	this.labelEmail.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        	this.labelEmail.Name = "labelEmail";
        	this.labelEmail.Size = new System.Drawing.Size(41, 15);
        	this.labelEmail.TabIndex = 10;
        	this.labelEmail.Text = "E-Mail";
        	// 
        	// textBoxEmail
        	// 
        	this.textBoxEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        	this.textBoxEmail.Location = new System.Drawing.Point(121, 93);
        	this.textBoxEmail.Margin = new System.Windows.Forms.Padding(3);
        	this.textBoxEmail.Name = "textBoxEmail";
        	this.textBoxEmail.ReadOnly = true;
        	this.textBoxEmail.TabIndex = 11;
        	// 
        	// ContactShortInfo
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.AutoScroll = true;
        	this.Controls.Add(this.tableLayoutPanelKurzInfo);
        	this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        	this.Name = "ContactShortInfo";
        	this.Size = new System.Drawing.Size(436, 369);
        	this.tableLayoutPanelKurzInfo.ResumeLayout(false);
        	this.tableLayoutPanelKurzInfo.PerformLayout();
        	this.ResumeLayout(false);
        }
    }
}
