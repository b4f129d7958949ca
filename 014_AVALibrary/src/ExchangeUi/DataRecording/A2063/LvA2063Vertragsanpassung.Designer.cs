using System;
using System.Windows.Forms;
using LanbeVio.UiControls;

namespace AVALibrary.ExchangeUi.DataRecording.A2063
{
    partial class LvA2063Vertragsanpassung
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            radioButtonAngebotsfrist = new RadioButton();
            radioButtonPreisbasis = new RadioButton();
            dateTimePickerPreisbasis = new DateTimePicker();
            dateTimePickerAngebotsfristDate = new DateTimePicker();
            lvA2063Allgemein = new LvA2063Allgemein();
            labelZusatzangebotsnummer = new Label();
            textBoxZusatzangebotsnummer = new AbisNumberTextBox();
            dateTimePickerAngebotsfristTime = new DateTimePicker();
            tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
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
            // 
            // labelZusatzangebotsnummer
            // 
            labelZusatzangebotsnummer.AutoSize = true;
            labelZusatzangebotsnummer.Location = new System.Drawing.Point(4, 435);
            labelZusatzangebotsnummer.Margin = new Padding(4, 6, 4, 0);
            labelZusatzangebotsnummer.Name = "labelZusatzangebotsnummer";
            labelZusatzangebotsnummer.Size = new System.Drawing.Size(141, 15);
            labelZusatzangebotsnummer.TabIndex = 35;
            labelZusatzangebotsnummer.Text = "Zusatzangebotsnummer*";
            // 
            // textBoxZusatzangebotsnummer
            // 
            textBoxZusatzangebotsnummer.BackColor = System.Drawing.Color.FromArgb(230, 240, 255);
            textBoxZusatzangebotsnummer.DecimalDigits = 0;
            textBoxZusatzangebotsnummer.DecimalValue = 0M;
            textBoxZusatzangebotsnummer.DelayedTextChangedTimeout = 3000;
            textBoxZusatzangebotsnummer.InputMask = TextBoxInputMask.Numeric;
            textBoxZusatzangebotsnummer.Location = new System.Drawing.Point(178, 432);
            textBoxZusatzangebotsnummer.MaxLength = 3;
            textBoxZusatzangebotsnummer.MaxValue = 0M;
            textBoxZusatzangebotsnummer.MinValue = 0M;
            textBoxZusatzangebotsnummer.Name = "textBoxZusatzangebotsnummer";
            textBoxZusatzangebotsnummer.Size = new System.Drawing.Size(60, 24);
            textBoxZusatzangebotsnummer.TabIndex = 7;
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
            dateTimePickerAngebotsfristTime.Value = new DateTime(2017, 2, 9, 0, 0, 0, 0);
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 175F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 117F));
            tableLayoutPanel.Controls.Add(dateTimePickerAngebotsfristTime, 2, 2);
            tableLayoutPanel.Controls.Add(textBoxZusatzangebotsnummer, 1, 3);
            tableLayoutPanel.Controls.Add(labelZusatzangebotsnummer, 0, 3);
            tableLayoutPanel.Controls.Add(lvA2063Allgemein, 0, 0);
            tableLayoutPanel.Controls.Add(radioButtonPreisbasis, 0, 1);
            tableLayoutPanel.Controls.Add(radioButtonAngebotsfrist, 0, 2);
            tableLayoutPanel.Controls.Add(dateTimePickerPreisbasis, 1, 1);
            tableLayoutPanel.Controls.Add(dateTimePickerAngebotsfristDate, 1, 2);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.MinimumSize = new System.Drawing.Size(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 4;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 369F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.Size = new System.Drawing.Size(817, 497);
            tableLayoutPanel.TabIndex = 61;
            // 
            // LvA2063Vertragsanpassung
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name = "LvA2063Vertragsanpassung";
            Size = new System.Drawing.Size(817, 459);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.RadioButton radioButtonAngebotsfrist;
        private System.Windows.Forms.RadioButton radioButtonPreisbasis;
        private System.Windows.Forms.DateTimePicker dateTimePickerPreisbasis;
        private System.Windows.Forms.DateTimePicker dateTimePickerAngebotsfristDate;
        private LvA2063Allgemein lvA2063Allgemein;
        private System.Windows.Forms.Label labelZusatzangebotsnummer;
        private AbisNumberTextBox textBoxZusatzangebotsnummer;
        private System.Windows.Forms.DateTimePicker dateTimePickerAngebotsfristTime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    }
}
