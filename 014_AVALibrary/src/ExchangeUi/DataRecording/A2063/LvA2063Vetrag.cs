/*
 * A WinForms export control that edits the offer-related key data of a bill of quantities: an
 * embedded LvA2063Allgemein control handles the general fields, while this one handles the choice
 * between offer deadline and price basis, the two dates and the bidder number. SetForm(eid) has to
 * run before SaveForm, because only SetForm assigns _lvKenndaten. SaveForm then writes the edited
 * values back into that same Kenndaten object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Kenndaten;
using AVALibrary.Selectors;

namespace AVALibrary.ExchangeUi.DataRecording.A2063
{
    public class LvA2063Vetrag : AvaExportDataRecordingControl
    {
        /// <summary>
        /// Taken from eid in SetForm; SaveForm assigns its properties directly.
        /// </summary>
        private LvKenndaten _lvKenndaten;
        private IContainer components;
        private TextBox textBoxBieternummer;
        private RadioButton radioButtonAngebotsfrist;
        private RadioButton radioButtonPreisbasis;
        private DateTimePicker dateTimePickerPreisbasis;
        private DateTimePicker dateTimePickerAngebotsfristDate;
        private LvA2063Allgemein lvA2063Allgemein;
        private DateTimePicker dateTimePickerAngebotsfristTime;
        private TableLayoutPanel tableLayoutPanel;
        private Label labelZusatzangebotsnummer;

        public LvA2063Vetrag()
        {
            InitializeComponent();
        }

        private void lvA2063Allgemein_Load(object sender, EventArgs e)
        {
        }

        public override void SetForm(ExportSpecificUi eid)
        {
            _lvKenndaten = eid.ParamsLv.Kenndaten;
            lvA2063Allgemein.SetForm(eid);
            SetForm();
        }

        /// <summary>
        /// Setting Checked raises radioButton_CheckedChanged, which enables the matching date
        /// picker. A stored date that is not IsValid leaves its picker showing its previous value.
        /// </summary>
        private void SetForm()
        {
            if (_lvKenndaten.Angebotsbezug == LvAngebotsbezug.Angebotsfrist)
                radioButtonAngebotsfrist.Checked = true;
            else radioButtonPreisbasis.Checked = true;

            if (_lvKenndaten.AngebotsfristDate.IsValid())
            {
                // Both pickers get the same DateTime; the time picker shows only its time of day
                // because its Format is Time.
                dateTimePickerAngebotsfristDate.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
                dateTimePickerAngebotsfristTime.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
            }

            if (_lvKenndaten.PreisbasisDate.IsValid()) dateTimePickerPreisbasis.Value = _lvKenndaten.PreisbasisDate.ToDateTime();
            textBoxBieternummer.Text = _lvKenndaten.Bieternummer.ToString();
        }

        public override void SaveForm()
        {
            lvA2063Allgemein.SaveForm();

            _lvKenndaten.PreisbasisDate = new AvaDateTime(dateTimePickerPreisbasis.Value, false);
            // Joins the date part of one picker with the time of day of the other, so day D at
            // 00:00 plus 14:30 gives D 14:30.
            _lvKenndaten.AngebotsfristDate =
                new AvaDateTime(dateTimePickerAngebotsfristDate.Value.Date + dateTimePickerAngebotsfristTime.Value.TimeOfDay, true);

            // If neither button is checked, Angebotsbezug keeps its old value.
            if (radioButtonAngebotsfrist.Checked)
                _lvKenndaten.Angebotsbezug = LvAngebotsbezug.Angebotsfrist;
            else if (radioButtonPreisbasis.Checked)
                _lvKenndaten.Angebotsbezug = LvAngebotsbezug.Preisbasis;

            // Keeps the previous value if the text is empty or is not an integer.
            if (int.TryParse(textBoxBieternummer.Text, out var bieternummer))
                _lvKenndaten.Bieternummer = bieternummer;
        }

        public override bool HasError()
        {
            // Flags the same text that SaveForm would skip, so an empty or non-integer bidder
            // number counts as an error.
            return !int.TryParse(textBoxBieternummer.Text, out _);
        }

        public override void OnPreisSourceChanged(object sender, EventArgsTyped<PreisSelectorUi> e)
        {
            lvA2063Allgemein.SetBieter(e.Value.Value);
        }

        /// <summary>
        /// Wired to both radio buttons. The time picker is not toggled here.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonPreisbasis.Checked)
            {
                dateTimePickerPreisbasis.Enabled = true;
                dateTimePickerAngebotsfristDate.Enabled = false;
            }

            if (radioButtonAngebotsfrist.Checked)
            {
                dateTimePickerPreisbasis.Enabled = false;
                dateTimePickerAngebotsfristDate.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Four rows: the embedded control fills the 385-pixel first row across all three columns.
        /// The price basis, deadline date and time, and bidder number sit in the three 31-pixel
        /// rows below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxBieternummer = new TextBox();
            this.radioButtonAngebotsfrist = new RadioButton();
            this.radioButtonPreisbasis = new RadioButton();
            this.dateTimePickerPreisbasis = new DateTimePicker();
            this.dateTimePickerAngebotsfristDate = new DateTimePicker();
            this.lvA2063Allgemein = new LvA2063Allgemein();
            this.dateTimePickerAngebotsfristTime = new DateTimePicker();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.labelZusatzangebotsnummer = new Label();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // textBoxBieternummer
            //
            this.textBoxBieternummer.Dock = DockStyle.Fill;
            this.textBoxBieternummer.Location = new Point(179, 450);
            this.textBoxBieternummer.Margin = new Padding(4, 3, 4, 3);
            this.textBoxBieternummer.Name = "textBoxBieternummer";
            this.textBoxBieternummer.Size = new Size(517, 23);
            this.textBoxBieternummer.TabIndex = 7;
            //
            // radioButtonAngebotsfrist
            //
            this.radioButtonAngebotsfrist.AutoSize = true;
            this.radioButtonAngebotsfrist.Location = new Point(4, 419);
            this.radioButtonAngebotsfrist.Margin = new Padding(4, 3, 4, 3);
            this.radioButtonAngebotsfrist.Name = "radioButtonAngebotsfrist";
            this.radioButtonAngebotsfrist.Size = new Size(96, 19);
            this.radioButtonAngebotsfrist.TabIndex = 4;
            this.radioButtonAngebotsfrist.TabStop = true;
            this.radioButtonAngebotsfrist.Text = "Angebotsfrist";
            this.radioButtonAngebotsfrist.UseVisualStyleBackColor = true;
            this.radioButtonAngebotsfrist.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            //
            // radioButtonPreisbasis
            //
            this.radioButtonPreisbasis.AutoSize = true;
            this.radioButtonPreisbasis.Location = new Point(4, 388);
            this.radioButtonPreisbasis.Margin = new Padding(4, 3, 4, 3);
            this.radioButtonPreisbasis.Name = "radioButtonPreisbasis";
            this.radioButtonPreisbasis.Size = new Size(76, 19);
            this.radioButtonPreisbasis.TabIndex = 2;
            this.radioButtonPreisbasis.TabStop = true;
            this.radioButtonPreisbasis.Text = "Preisbasis";
            this.radioButtonPreisbasis.UseVisualStyleBackColor = true;
            this.radioButtonPreisbasis.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            //
            // dateTimePickerPreisbasis
            //
            this.dateTimePickerPreisbasis.Dock = DockStyle.Fill;
            this.dateTimePickerPreisbasis.Location = new Point(179, 388);
            this.dateTimePickerPreisbasis.Margin = new Padding(4, 3, 4, 3);
            this.dateTimePickerPreisbasis.Name = "dateTimePickerPreisbasis";
            this.dateTimePickerPreisbasis.Size = new Size(517, 23);
            this.dateTimePickerPreisbasis.TabIndex = 3;
            //
            // dateTimePickerAngebotsfristDate
            //
            this.dateTimePickerAngebotsfristDate.Dock = DockStyle.Fill;
            this.dateTimePickerAngebotsfristDate.Location = new Point(179, 419);
            this.dateTimePickerAngebotsfristDate.Margin = new Padding(4, 3, 4, 3);
            this.dateTimePickerAngebotsfristDate.Name = "dateTimePickerAngebotsfristDate";
            this.dateTimePickerAngebotsfristDate.Size = new Size(517, 23);
            this.dateTimePickerAngebotsfristDate.TabIndex = 5;
            //
            // lvA2063Allgemein
            //
            this.tableLayoutPanel.SetColumnSpan(this.lvA2063Allgemein, 3);
            this.lvA2063Allgemein.Dock = DockStyle.Fill;
            this.lvA2063Allgemein.Location = new Point(0, 0);
            this.lvA2063Allgemein.Margin = new Padding(0);
            this.lvA2063Allgemein.MinimumSize = new Size(583, 385);
            this.lvA2063Allgemein.Name = "lvA2063Allgemein";
            this.lvA2063Allgemein.Size = new Size(817, 385);
            this.lvA2063Allgemein.TabIndex = 1;
            this.lvA2063Allgemein.Load += new EventHandler(this.lvA2063Allgemein_Load);
            //
            // dateTimePickerAngebotsfristTime
            //
            this.dateTimePickerAngebotsfristTime.Dock = DockStyle.Fill;
            this.dateTimePickerAngebotsfristTime.Format = DateTimePickerFormat.Time;
            this.dateTimePickerAngebotsfristTime.Location = new Point(704, 419);
            this.dateTimePickerAngebotsfristTime.Margin = new Padding(4, 3, 4, 3);
            this.dateTimePickerAngebotsfristTime.Name = "dateTimePickerAngebotsfristTime";
            this.dateTimePickerAngebotsfristTime.ShowUpDown = true;
            this.dateTimePickerAngebotsfristTime.Size = new Size(109, 23);
            this.dateTimePickerAngebotsfristTime.TabIndex = 6;
            this.dateTimePickerAngebotsfristTime.Value = new DateTime(2017, 2, 9, 0, 0, 0, 0);
            //
            // tableLayoutPanel
            //
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 175F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 117F));
            this.tableLayoutPanel.Controls.Add(this.dateTimePickerAngebotsfristTime, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.labelZusatzangebotsnummer, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.textBoxBieternummer, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.radioButtonPreisbasis, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.dateTimePickerAngebotsfristDate, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.radioButtonAngebotsfrist, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.dateTimePickerPreisbasis, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.lvA2063Allgemein, 0, 0);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(0);
            this.tableLayoutPanel.MinimumSize = new Size(583, 497);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 385F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.tableLayoutPanel.Size = new Size(817, 497);
            this.tableLayoutPanel.TabIndex = 62;
            //
            // labelZusatzangebotsnummer
            //
            this.labelZusatzangebotsnummer.AutoSize = true;
            this.labelZusatzangebotsnummer.Location = new Point(4, 453);
            this.labelZusatzangebotsnummer.Margin = new Padding(4, 6, 4, 0);
            this.labelZusatzangebotsnummer.Name = "labelZusatzangebotsnummer";
            this.labelZusatzangebotsnummer.Size = new Size(83, 15);
            this.labelZusatzangebotsnummer.TabIndex = 35;
            this.labelZusatzangebotsnummer.Text = "Bieternummer";
            //
            // LvA2063Vetrag
            //
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new Padding(4, 3, 4, 3);
            this.MinimumSize = new Size(583, 0);
            this.Name = "LvA2063Vetrag";
            this.Size = new Size(817, 479);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
