/*
 * A dialog that creates a new award criterion or edits an existing one in the given
 * Vergabebestimmungen. The constructor builds the form's own ZuschlagsKriterium instance, either
 * fresh with a generated number or from the passed one. Load fills the controls through SetForm.
 * OK writes the controls back through SaveForm and runs the validator, and only when it finds no
 * errors does it put the instance into the criteria list and every bidder mirror of the
 * PreisSpiegel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.RichEdit;
using AVALibrary.PreisspiegelUi;
using AVALibrary.RichTextEdit;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using AVAUI.Properties;

namespace AVAUI.Spiegel {

    public class FormKriterienNewZuschlag : AvaForm {

        readonly PreisSpiegel _ps;

        readonly Vergabebestimmungen _vb;

        readonly ZuschlagsKriterium _zk;

        readonly AvaError _ae;

        /// <summary>
        /// True when an existing criterion was passed in; it chooses the window title and tells the
        /// validator this is an edit.
        /// </summary>
        readonly bool _editMode;

        private IContainer components;
        private AvaButton buttonOK;
        private Label label2;
        private Label label1;
        private SydanixTextBox textBoxName;
        private SydanixTextBox textBoxNummer;
        private Label label3;
        private SydanixPercentTextBox textBoxWeight;
        private DevXEditor avaTextControl;
        private AvaButton buttonCancel;
        private TableLayoutPanel tableLayoutPanel;
        private SydanixTextBox textBoxBezeichnungWert;
        private Label label5;
        private PunkteBerechnungControl punkteBerechnungControl;
        private GroupBox groupBox1;
        private RadioButton radioButtonWertPreis;
        private RadioButton radioButtonWertCustom;

        public FormKriterienNewZuschlag(DataControl dc, PreisSpiegel ps, Vergabebestimmungen vb, ZuschlagsKriterium zk) : base(dc) {
            InitializeComponent();

            _ps = ps;

            _vb = vb;

            _editMode = false;

            _ae = new AvaError("Zuschlagskriterium");

            // With no criterion given, a new one gets the next free number from GenerateNummer,
            // which needs _vb to be assigned above.
            if (zk == null) {
                _zk = new ZuschlagsKriterium(GenerateNummer(), "", 0, 0, 100);
            }
            else {
                _zk = new ZuschlagsKriterium(zk);

                _editMode = true;
            }

            // Set after InitializeComponent so it replaces the Edit mode assigned in the designer
            // code.
            avaTextControl.Mode = RichEditMode.EditNoAttachmentLine;
        }


        private void FormKriterienNewZuschlag_Load(object sender, EventArgs e) {
            Text = _editMode ? Resources.FormKriterienNewZuschlag_TitleEdit : Resources.FormKriterienNewZuschlag_TitleNew;

            punkteBerechnungControl.InitControl(Dc);

            SetForm();
        }


        private void buttonOK_Click(object sender, EventArgs e) {
            // Formular speichern
            SaveForm();

            // SaveForm runs first so the validator sees the current control values; _zk therefore
            // already holds them even when validation fails.
            var tempErrorList = Validator.CheckZuschlagskriterium(_vb.Zuschlagskriterien, _zk, Globals.NfpMengen, _editMode);

            if (tempErrorList.Count > 0) {
                var aeLocal = new AvaError("Zuschlagskriterium");

                aeLocal.ErrorList.Merge(tempErrorList);

                // Falls Fehler, melden und zurück
                aeLocal.ShowReportWhenError(Dc, "Fehler bei der Erfassung des Zuschlagskriteriums");

                // The dialog stays open and neither list is touched, so the user can correct the
                // input.
                return;
            }

            UpdateZuschlagskriterien();

            // und form schliessen
            Close();
        }


        /// <summary>
        /// Takes the last entry's number plus one, two digits: last "07" gives "08"; an empty list
        /// gives "01". A non-numeric last Nummer makes int.Parse throw.
        /// </summary>
        private string GenerateNummer() {
            return _vb.Zuschlagskriterien.Count == 0 ? "01" : (int.Parse(_vb.Zuschlagskriterien.Last().Nummer) + 1).ToString("00");
        }


        private void SetForm() {
            textBoxNummer.Text = _zk.Nummer;
            textBoxName.Text = _zk.Bezeichnung;

            textBoxWeight.DecimalValue = _zk.Weighting;

            avaTextControl.SetText(Dc, _zk.Langtext, ((ParamsUi)Dc.ConfigPrg.UiP).FLangtext, true, _ae, new IRefItem("Kriterium"));

            // Loaded first: unchecking the custom button saves the control into _zk.
            punkteBerechnungControl.SetControl(_zk);

            // If the source is neither Custom nor Preis, the designer default (custom checked)
            // stays in effect.
            if (_zk.PointSource.Type == PunkteSource.PunkteSourceType.Custom) {
                radioButtonWertCustom.Checked = true;
                textBoxBezeichnungWert.Text = _zk.PointSource.CustomValueName;
            }
            else if (_zk.PointSource.Type == PunkteSource.PunkteSourceType.Preis) {
                // Checking Preis unchecks the custom button, so its CheckedChanged handler runs
                // and disables the name box.
                radioButtonWertPreis.Checked = true;
            }

            // Reports any errors SetText collected in _ae while loading the long text.
            AvaError.ShowReportWhenError(Dc, "Fehler beim Laden des Kriterium-Langtextes", _ae, true);

        }


        private void SaveForm() {
            _zk.Nummer = textBoxNummer.Text;
            _zk.Bezeichnung = textBoxName.Text;

            _zk.Weighting = textBoxWeight.DecimalValue;

            _zk.Langtext = avaTextControl.Save().LangtextInternal;

            if (radioButtonWertCustom.Checked) {
                _zk.PointSource.Type = PunkteSource.PunkteSourceType.Custom;
            }
            else if (radioButtonWertPreis.Checked) {
                _zk.PointSource.Type = PunkteSource.PunkteSourceType.Preis;
            }


            // The custom name is stored whatever source is selected, so it survives switching back
            // and forth.
            _zk.PointSource.CustomValueName = textBoxBezeichnungWert.Text;

            // Runs last so the calculation control's current state overwrites anything set earlier
            // in _zk.
            punkteBerechnungControl.SaveControl(_zk);

        }

        /// <summary>
        /// Looks the criterion up by Index: a new one is appended, an existing one replaced by the
        /// edited instance.
        /// </summary>
        private void UpdateZuschlagskriterien() {
            if (!_vb.Zuschlagskriterien.Contains(_zk.Index)) {
                _vb.Zuschlagskriterien.Add(_zk);
            }
            else {
                _vb.Zuschlagskriterien[_zk.Index] = _zk;
            }

            //BieterSpiegel aktualisieren
            foreach (var bs in _ps.BieterDictionary.Values) {
                // Bidder entries for the same index are pointed at the new instance so they
                // calculate with the edited criterion.
                if (bs.Zuschlagskriterien.Contains(_zk.Index)) {
                    bs.Zuschlagskriterien[_zk.Index].Kriterium = _zk;
                }
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            Close();
        }

        private void radioButtonWertCustom_CheckedChanged(object sender, EventArgs e) {
            // Saved before SetBestWertSelectable receives _zk, so edits in the control are not
            // lost by the switch.
            punkteBerechnungControl.SaveControl(_zk);
            textBoxBezeichnungWert.Enabled = radioButtonWertCustom.Checked;
            punkteBerechnungControl.SetBestWertSelectable(_zk, radioButtonWertCustom.Checked);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel is both CancelButton and DialogResult.Cancel, so Escape closes without saving;
        /// the custom button starts checked.
        /// </summary>
        private void InitializeComponent() {
            buttonOK = new AvaButton();
            label2 = new Label();
            label1 = new Label();
            textBoxName = new SydanixTextBox();
            textBoxNummer = new SydanixTextBox();
            label3 = new Label();
            textBoxWeight = new SydanixPercentTextBox();
            avaTextControl = new DevXEditor();
            buttonCancel = new AvaButton();
            tableLayoutPanel = new TableLayoutPanel();
            punkteBerechnungControl = new PunkteBerechnungControl();
            groupBox1 = new GroupBox();
            radioButtonWertPreis = new RadioButton();
            radioButtonWertCustom = new RadioButton();
            textBoxBezeichnungWert = new SydanixTextBox();
            label5 = new Label();
            tableLayoutPanel.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOK.Location = new Point(450, 650);
            buttonOK.Name = "buttonOK";
            buttonOK.TabIndex = 8;
            buttonOK.Text = "Okay";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Fill;
            label2.Location = new Point(3, 3);
            label2.Margin = new Padding(3);
            label2.Name = "label2";
            label2.Size = new Size(120, 24);
            label2.TabIndex = 9;
            label2.Text = "Zuschlagskriterium";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(3, 33);
            label1.Margin = new Padding(3);
            label1.Name = "label1";
            label1.Size = new Size(120, 24);
            label1.TabIndex = 8;
            label1.Text = "Nummer";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxName
            // 
            textBoxName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel.SetColumnSpan(textBoxName, 3);
            textBoxName.DelayedTextChangedTimeout = 3000;
            textBoxName.InputMask = TextBoxInputMask.None;
            textBoxName.Location = new Point(129, 3);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(527, 24);
            textBoxName.TabIndex = 2;
            // 
            // textBoxNummer
            // 
            textBoxNummer.DelayedTextChangedTimeout = 3000;
            textBoxNummer.Enabled = false;
            textBoxNummer.InputMask = TextBoxInputMask.None;
            textBoxNummer.Location = new Point(129, 33);
            textBoxNummer.Name = "textBoxNummer";
            textBoxNummer.Size = new Size(100, 24);
            textBoxNummer.TabIndex = 1;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = DockStyle.Fill;
            label3.Location = new Point(450, 33);
            label3.Margin = new Padding(3);
            label3.Name = "label3";
            label3.Size = new Size(100, 24);
            label3.TabIndex = 12;
            label3.Text = "Gewichtung %";
            label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxWeight
            // 
            textBoxWeight.BackColor = Color.FromArgb(255, 230, 240);
            textBoxWeight.DecimalDigits = 2;
            textBoxWeight.DecimalValue = 5.00M;
            textBoxWeight.DelayedTextChangedTimeout = 3000;
            textBoxWeight.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxWeight.InputMask = TextBoxInputMask.None;
            textBoxWeight.Location = new Point(556, 33);
            textBoxWeight.MaxValue = 100M;
            textBoxWeight.MinValue = 0M;
            textBoxWeight.Name = "textBoxWeight";
            textBoxWeight.TabIndex = 3;
            textBoxWeight.TextAlign = HorizontalAlignment.Right;
            // 
            // avaTextControl
            // 
            avaTextControl.AcceptsEscape = true;
            tableLayoutPanel.SetColumnSpan(avaTextControl, 4);
            avaTextControl.Dock = DockStyle.Fill;
            avaTextControl.Location = new Point(5, 63);
            avaTextControl.Margin = new Padding(5, 3, 5, 3);
            avaTextControl.MinimumSize = new Size(0, 0);
            avaTextControl.Mode = RichEditMode.Edit;
            avaTextControl.Name = "avaTextControl";
            avaTextControl.Size = new Size(649, 225);
            avaTextControl.TabIndex = 7;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(556, 650);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 9;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 126F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(buttonOK, 2, 6);
            tableLayoutPanel.Controls.Add(buttonCancel, 3, 6);
            tableLayoutPanel.Controls.Add(textBoxName, 1, 0);
            tableLayoutPanel.Controls.Add(textBoxNummer, 1, 1);
            tableLayoutPanel.Controls.Add(label1, 0, 1);
            tableLayoutPanel.Controls.Add(label2, 0, 0);
            tableLayoutPanel.Controls.Add(label3, 2, 1);
            tableLayoutPanel.Controls.Add(textBoxWeight, 3, 1);
            tableLayoutPanel.Controls.Add(punkteBerechnungControl, 0, 4);
            tableLayoutPanel.Controls.Add(groupBox1, 0, 3);
            tableLayoutPanel.Controls.Add(avaTextControl, 0, 2);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 7;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 110F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 208F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new Size(659, 677);
            tableLayoutPanel.TabIndex = 23;
            // 
            // punkteBerechnungControl
            // 
            tableLayoutPanel.SetColumnSpan(punkteBerechnungControl, 4);
            punkteBerechnungControl.Dock = DockStyle.Fill;
            punkteBerechnungControl.Location = new Point(0, 409);
            punkteBerechnungControl.Margin = new Padding(0);
            punkteBerechnungControl.Name = "punkteBerechnungControl";
            tableLayoutPanel.SetRowSpan(punkteBerechnungControl, 2);
            punkteBerechnungControl.Size = new Size(659, 238);
            punkteBerechnungControl.TabIndex = 29;
            // 
            // groupBox1
            // 
            tableLayoutPanel.SetColumnSpan(groupBox1, 2);
            groupBox1.Controls.Add(radioButtonWertPreis);
            groupBox1.Controls.Add(radioButtonWertCustom);
            groupBox1.Controls.Add(textBoxBezeichnungWert);
            groupBox1.Controls.Add(label5);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(3, 302);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(4, 3, 4, 3);
            groupBox1.Size = new Size(441, 104);
            groupBox1.TabIndex = 30;
            groupBox1.TabStop = false;
            groupBox1.Text = "Wert";
            // 
            // radioButtonWertPreis
            // 
            radioButtonWertPreis.AutoSize = true;
            radioButtonWertPreis.Location = new Point(29, 74);
            radioButtonWertPreis.Name = "radioButtonWertPreis";
            radioButtonWertPreis.Size = new Size(101, 19);
            radioButtonWertPreis.TabIndex = 30;
            radioButtonWertPreis.Text = "Angebotspreis";
            radioButtonWertPreis.UseVisualStyleBackColor = true;
            // 
            // radioButtonWertCustom
            // 
            radioButtonWertCustom.AutoSize = true;
            radioButtonWertCustom.Checked = true;
            radioButtonWertCustom.Location = new Point(29, 22);
            radioButtonWertCustom.Name = "radioButtonWertCustom";
            radioButtonWertCustom.Size = new Size(115, 19);
            radioButtonWertCustom.TabIndex = 29;
            radioButtonWertCustom.TabStop = true;
            radioButtonWertCustom.Text = "Benutzerdefiniert";
            radioButtonWertCustom.UseVisualStyleBackColor = true;
            radioButtonWertCustom.CheckedChanged += new EventHandler(radioButtonWertCustom_CheckedChanged);
            // 
            // textBoxBezeichnungWert
            // 
            textBoxBezeichnungWert.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxBezeichnungWert.DelayedTextChangedTimeout = 3000;
            textBoxBezeichnungWert.InputMask = TextBoxInputMask.None;
            textBoxBezeichnungWert.Location = new Point(140, 44);
            textBoxBezeichnungWert.Name = "textBoxBezeichnungWert";
            textBoxBezeichnungWert.Size = new Size(293, 24);
            textBoxBezeichnungWert.TabIndex = 28;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(56, 47);
            label5.Margin = new Padding(4, 6, 4, 0);
            label5.Name = "label5";
            label5.Size = new Size(75, 15);
            label5.TabIndex = 27;
            label5.Text = "Bezeichnung";
            // 
            // FormKriterienNewZuschlag
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(659, 677);
            Controls.Add(tableLayoutPanel);
            MinimumSize = new Size(675, 716);
            Name = "FormKriterienNewZuschlag";
            Text = "FormNeuZuschlagskriterien";
            Load += new EventHandler(FormKriterienNewZuschlag_Load);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }

    }
}
