/*
 * Edits contract-stage key data of an LV beneath an embedded general-data control: whether the
 * offer refers to the deadline or the price basis, both dates, and the bidder number. SetForm
 * binds the key data from the export settings, passes them to the child and copies the values into
 * the controls. SaveForm writes the child's fields first and then this control's values into the
 * same object, so SetForm must run before it. Checking either radio button enables the date picker
 * for the chosen reference.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.UiControls;
using AVALibrary.Selectors;

namespace AVALibrary.ExchangeUi.DataRecording.A2063
{
    public class LvA2063Vertrag : AvaExportDataRecordingControl
    {
        private LvKenndaten _lvKenndaten = null!;
        private System.ComponentModel.IContainer components = null!;
        private AbisNumberTextBox textBoxBieternummer = null!;
        private RadioButton radioButtonAngebotsfrist = null!;
        private RadioButton radioButtonPreisbasis = null!;
        private DateTimePicker dateTimePickerPreisbasis = null!;
        private DateTimePicker dateTimePickerAngebotsfristDate = null!;
        private LvA2063Allgemein lvA2063Allgemein = null!;
        private DateTimePicker dateTimePickerAngebotsfristTime = null!;
        private TableLayoutPanel tableLayoutPanel = null!;
        private Label labelZusatzangebotsnummer = null!;

        public LvA2063Vertrag()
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

        private void SetForm()
        {
            // Any value other than Angebotsfrist selects the price-basis button. Checking a button
            // raises radioButton_CheckedChanged, which sets which pickers are enabled.
            if (_lvKenndaten.Angebotsbezug == LvAngebotsbezug.Angebotsfrist)
            {
                radioButtonAngebotsfrist.Checked = true;
            }
            else
            {
                radioButtonPreisbasis.Checked = true;
            }

            if (_lvKenndaten.AngebotsfristDate.IsValid())
            {
                // Both pickers receive the same stored moment, but the time picker shows only its
                // time of day.
                dateTimePickerAngebotsfristDate.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
                dateTimePickerAngebotsfristTime.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
            }

            if (_lvKenndaten.PreisbasisDate.IsValid())
            {
                dateTimePickerPreisbasis.Value = _lvKenndaten.PreisbasisDate.ToDateTime();
            }

            textBoxBieternummer.DecimalValue = _lvKenndaten.Bieternummer;
        }

        public override void SaveForm()
        {
            lvA2063Allgemein.SaveForm();
            _lvKenndaten.PreisbasisDate = new AvaDateTime(dateTimePickerPreisbasis.Value, false);
            // The deadline is rebuilt from the date part of one picker and the time of day of the
            // other. For example, a date picker at 00:00 on some day plus 14:30 from the time
            // picker gives that day at 14:30.
            _lvKenndaten.AngebotsfristDate = new AvaDateTime(dateTimePickerAngebotsfristDate.Value.Date +
                                                             dateTimePickerAngebotsfristTime.Value.TimeOfDay, true);

            // If neither button is checked, the stored reference stays unchanged.
            if (radioButtonAngebotsfrist.Checked)
            {
                _lvKenndaten.Angebotsbezug = LvAngebotsbezug.Angebotsfrist;
            }
            else if (radioButtonPreisbasis.Checked)
            {
                _lvKenndaten.Angebotsbezug = LvAngebotsbezug.Preisbasis;
            }
            // The cast drops any fractional part, and the box is set to zero decimal digits.
            _lvKenndaten.Bieternummer = (int)textBoxBieternummer.DecimalValue;
        }

        public override bool HasError()
        {
            { return false; }
        }

        public override void OnPreisSourceChanged(object sender, EventArgsTyped<PreisSelectorUi> e)
        {
            lvA2063Allgemein.SetBieter(e.Value.Value);
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The buttons share a parent, so they exclude each other, and this handler runs both
            // for the button being cleared and for the one being checked.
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            textBoxBieternummer = new AbisNumberTextBox();
            radioButtonAngebotsfrist = new RadioButton();
            radioButtonPreisbasis = new RadioButton();
            dateTimePickerPreisbasis = new DateTimePicker();
            dateTimePickerAngebotsfristDate = new DateTimePicker();
            lvA2063Allgemein = new LvA2063Allgemein();
            dateTimePickerAngebotsfristTime = new DateTimePicker();
            tableLayoutPanel = new TableLayoutPanel();
            labelZusatzangebotsnummer = new Label();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // textBoxBieternummer
            // 
            textBoxBieternummer.BackColor = System.Drawing.Color.FromArgb(230, 240, 255);
            textBoxBieternummer.DecimalDigits = 0;
            textBoxBieternummer.DecimalValue = 0M;
            textBoxBieternummer.DelayedTextChangedTimeout = 3000;
            textBoxBieternummer.InputMask = TextBoxInputMask.None;
            textBoxBieternummer.Location = new System.Drawing.Point(178, 432);
            textBoxBieternummer.MaxValue = 0M;
            textBoxBieternummer.MinValue = 0M;
            textBoxBieternummer.Name = "textBoxBieternummer";
            textBoxBieternummer.Size = new System.Drawing.Size(67, 24);
            textBoxBieternummer.TabIndex = 7;
            // 
            // radioButtonAngebotsfrist
            // 
            radioButtonAngebotsfrist.AutoSize = true;
            radioButtonAngebotsfrist.Location = new System.Drawing.Point(3, 402);
            radioButtonAngebotsfrist.Anchor = AnchorStyles.Left;
            radioButtonAngebotsfrist.Margin = new Padding(3, 2, 3, 2);
            radioButtonAngebotsfrist.Name = "radioButtonAngebotsfrist";
            radioButtonAngebotsfrist.Size = new System.Drawing.Size(96, 19);
            radioButtonAngebotsfrist.TabIndex = 4;
            radioButtonAngebotsfrist.TabStop = true;
            radioButtonAngebotsfrist.Text = "Angebotsfrist";
            radioButtonAngebotsfrist.UseVisualStyleBackColor = true;
            radioButtonAngebotsfrist.CheckedChanged += radioButton_CheckedChanged;
            // 
            // radioButtonPreisbasis
            // 
            radioButtonPreisbasis.AutoSize = true;
            radioButtonPreisbasis.Location = new System.Drawing.Point(3, 372);
            radioButtonPreisbasis.Anchor = AnchorStyles.Left;
            radioButtonPreisbasis.Margin = new Padding(3, 2, 3, 2);
            radioButtonPreisbasis.Name = "radioButtonPreisbasis";
            radioButtonPreisbasis.Size = new System.Drawing.Size(76, 19);
            radioButtonPreisbasis.TabIndex = 2;
            radioButtonPreisbasis.TabStop = true;
            radioButtonPreisbasis.Text = "Preisbasis";
            radioButtonPreisbasis.UseVisualStyleBackColor = true;
            radioButtonPreisbasis.CheckedChanged += radioButton_CheckedChanged;
            // 
            // dateTimePickerPreisbasis
            // 
            dateTimePickerPreisbasis.Dock = DockStyle.Fill;
            dateTimePickerPreisbasis.Location = new System.Drawing.Point(178, 372);
            dateTimePickerPreisbasis.Name = "dateTimePickerPreisbasis";
            dateTimePickerPreisbasis.Size = new System.Drawing.Size(519, 23);
            dateTimePickerPreisbasis.TabIndex = 3;
            // 
            // dateTimePickerAngebotsfristDate
            // 
            dateTimePickerAngebotsfristDate.Dock = DockStyle.Fill;
            dateTimePickerAngebotsfristDate.Location = new System.Drawing.Point(178, 402);
            dateTimePickerAngebotsfristDate.Name = "dateTimePickerAngebotsfristDate";
            dateTimePickerAngebotsfristDate.Size = new System.Drawing.Size(519, 23);
            dateTimePickerAngebotsfristDate.TabIndex = 5;
            // 
            // lvA2063Allgemein
            // 
            tableLayoutPanel.SetColumnSpan(lvA2063Allgemein, 3);
            lvA2063Allgemein.Dock = DockStyle.Fill;
            lvA2063Allgemein.Location = new System.Drawing.Point(0, 0);
            lvA2063Allgemein.Margin = new Padding(0);
            lvA2063Allgemein.MinimumSize = new System.Drawing.Size(0, 0);
            lvA2063Allgemein.Name = "lvA2063Allgemein";
            lvA2063Allgemein.Size = new System.Drawing.Size(817, 369);
            lvA2063Allgemein.TabIndex = 1;
            lvA2063Allgemein.Load += lvA2063Allgemein_Load;
            // 
            // dateTimePickerAngebotsfristTime
            // 
            dateTimePickerAngebotsfristTime.Dock = DockStyle.Fill;
            dateTimePickerAngebotsfristTime.Format = DateTimePickerFormat.Time;
            dateTimePickerAngebotsfristTime.Location = new System.Drawing.Point(703, 402);
            dateTimePickerAngebotsfristTime.Name = "dateTimePickerAngebotsfristTime";
            dateTimePickerAngebotsfristTime.ShowUpDown = true;
            dateTimePickerAngebotsfristTime.Size = new System.Drawing.Size(111, 23);
            dateTimePickerAngebotsfristTime.TabIndex = 6;
            dateTimePickerAngebotsfristTime.Value = new System.DateTime(2017, 2, 9, 0, 0, 0, 0);
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 175F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 117F));
            tableLayoutPanel.Controls.Add(dateTimePickerAngebotsfristTime, 2, 2);
            tableLayoutPanel.Controls.Add(labelZusatzangebotsnummer, 0, 3);
            tableLayoutPanel.Controls.Add(textBoxBieternummer, 1, 3);
            tableLayoutPanel.Controls.Add(radioButtonPreisbasis, 0, 1);
            tableLayoutPanel.Controls.Add(dateTimePickerAngebotsfristDate, 1, 2);
            tableLayoutPanel.Controls.Add(radioButtonAngebotsfrist, 0, 2);
            tableLayoutPanel.Controls.Add(dateTimePickerPreisbasis, 1, 1);
            tableLayoutPanel.Controls.Add(lvA2063Allgemein, 0, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 4;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 369F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(817, 459);
            tableLayoutPanel.TabIndex = 62;
            // 
            // labelZusatzangebotsnummer
            // 
            labelZusatzangebotsnummer.AutoSize = true;
            labelZusatzangebotsnummer.Location = new System.Drawing.Point(4, 435);
            labelZusatzangebotsnummer.Margin = new Padding(4, 6, 4, 0);
            labelZusatzangebotsnummer.Name = "labelZusatzangebotsnummer";
            labelZusatzangebotsnummer.Size = new System.Drawing.Size(83, 15);
            labelZusatzangebotsnummer.TabIndex = 35;
            labelZusatzangebotsnummer.Text = "Bieternummer";
            // 
            // LvA2063Vertrag
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            MinimumSize = new System.Drawing.Size(0, 0);
            Name = "LvA2063Vertrag";
            Size = new System.Drawing.Size(817, 459);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
