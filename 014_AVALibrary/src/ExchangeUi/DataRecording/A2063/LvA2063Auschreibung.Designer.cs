using System;
using System.Drawing;
using System.Windows.Forms;

namespace AVALibrary.ExchangeUi.DataRecording.A2063
{
    public partial class LvA2063Auschreibung
    {
        private System.ComponentModel.IContainer components;
        private RadioButton radioButtonAngebotsfrist;
        private RadioButton radioButtonPreisbasis;
        private DateTimePicker dateTimePickerPreisbasis;
        private DateTimePicker dateTimePickerAngebotsfristDate;
        private LvA2063Allgemein lvA2063Allgemein;
        private DateTimePicker dateTimePickerAngebotsfristTime;
        private TableLayoutPanel tableLayoutPanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            radioButtonAngebotsfrist = new RadioButton();
            radioButtonPreisbasis = new RadioButton();
            dateTimePickerPreisbasis = new DateTimePicker();
            dateTimePickerAngebotsfristDate = new DateTimePicker();
            dateTimePickerAngebotsfristTime = new DateTimePicker();
            tableLayoutPanel1 = new TableLayoutPanel();
            lvA2063Allgemein = new LvA2063Allgemein();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            radioButtonAngebotsfrist.AutoSize = true;
            radioButtonAngebotsfrist.Location = new Point(3, 364);
            radioButtonAngebotsfrist.Name = "radioButtonAngebotsfrist";
            radioButtonAngebotsfrist.Size = new Size(86, 17);
            radioButtonAngebotsfrist.TabIndex = 4;
            radioButtonAngebotsfrist.TabStop = true;
            radioButtonAngebotsfrist.Text = "Angebotsfrist";
            radioButtonAngebotsfrist.UseVisualStyleBackColor = true;
            radioButtonAngebotsfrist.CheckedChanged += radioButton_CheckedChanged;

            radioButtonPreisbasis.AutoSize = true;
            radioButtonPreisbasis.Location = new Point(3, 337);
            radioButtonPreisbasis.Name = "radioButtonPreisbasis";
            radioButtonPreisbasis.Size = new Size(72, 17);
            radioButtonPreisbasis.TabIndex = 2;
            radioButtonPreisbasis.TabStop = true;
            radioButtonPreisbasis.Text = "Preisbasis";
            radioButtonPreisbasis.UseVisualStyleBackColor = true;
            radioButtonPreisbasis.CheckedChanged += radioButton_CheckedChanged;

            dateTimePickerPreisbasis.Dock = DockStyle.Fill;
            dateTimePickerPreisbasis.Location = new Point(153, 337);
            dateTimePickerPreisbasis.Name = "dateTimePickerPreisbasis";
            dateTimePickerPreisbasis.Size = new Size(444, 20);
            dateTimePickerPreisbasis.TabIndex = 3;

            dateTimePickerAngebotsfristDate.Dock = DockStyle.Fill;
            dateTimePickerAngebotsfristDate.Location = new Point(153, 364);
            dateTimePickerAngebotsfristDate.Name = "dateTimePickerAngebotsfristDate";
            dateTimePickerAngebotsfristDate.Size = new Size(444, 20);
            dateTimePickerAngebotsfristDate.TabIndex = 5;

            dateTimePickerAngebotsfristTime.Dock = DockStyle.Fill;
            dateTimePickerAngebotsfristTime.Format = DateTimePickerFormat.Time;
            dateTimePickerAngebotsfristTime.Location = new Point(603, 364);
            dateTimePickerAngebotsfristTime.Name = "dateTimePickerAngebotsfristTime";
            dateTimePickerAngebotsfristTime.ShowUpDown = true;
            dateTimePickerAngebotsfristTime.Size = new Size(94, 20);
            dateTimePickerAngebotsfristTime.TabIndex = 6;
            dateTimePickerAngebotsfristTime.Value = new DateTime(2017, 2, 9, 0, 0, 0, 0);

            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.Controls.Add(dateTimePickerAngebotsfristTime, 2, 2);
            tableLayoutPanel1.Controls.Add(dateTimePickerAngebotsfristDate, 1, 2);
            tableLayoutPanel1.Controls.Add(dateTimePickerPreisbasis, 1, 1);
            tableLayoutPanel1.Controls.Add(radioButtonAngebotsfrist, 0, 2);
            tableLayoutPanel1.Controls.Add(radioButtonPreisbasis, 0, 1);
            tableLayoutPanel1.Controls.Add(lvA2063Allgemein, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.MinimumSize = new Size(500, 404);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 334F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanel1.Size = new Size(700, 404);
            tableLayoutPanel1.TabIndex = 61;

            tableLayoutPanel1.SetColumnSpan(lvA2063Allgemein, 3);
            lvA2063Allgemein.Dock = DockStyle.Fill;
            lvA2063Allgemein.Location = new Point(0, 0);
            lvA2063Allgemein.Margin = new Padding(0);
            lvA2063Allgemein.MinimumSize = new Size(500, 334);
            lvA2063Allgemein.Name = "lvA2063Allgemein";
            lvA2063Allgemein.Size = new Size(700, 334);
            lvA2063Allgemein.TabIndex = 1;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            MinimumSize = new Size(500, 0);
            Name = "LvA2063Auschreibung";
            Size = new Size(700, 388);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
