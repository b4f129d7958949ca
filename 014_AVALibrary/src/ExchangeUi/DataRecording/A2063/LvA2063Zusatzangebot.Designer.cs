using LanbeVio.UiControls;

namespace AVALibrary.ExchangeUi.DataRecording.A2063
{
    partial class LvA2063Zusatzangebot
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
            radioButtonPreisbasis = new System.Windows.Forms.RadioButton();
            dateTimePickerPreisbasis = new System.Windows.Forms.DateTimePicker();
            lvA2063Allgemein = new LvA2063Allgemein();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            dateTimePickerAngebotsfristTime = new System.Windows.Forms.DateTimePicker();
            textBoxZusatzangebotsnummer = new AbisNumberTextBox();
            labelZusatzangebotsnummer = new System.Windows.Forms.Label();
            dateTimePickerAngebotsfristDate = new System.Windows.Forms.DateTimePicker();
            radioButtonAngebotsfrist = new System.Windows.Forms.RadioButton();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // radioButtonPreisbasis
            // 
            radioButtonPreisbasis.AutoSize = true;
            radioButtonPreisbasis.Location = new System.Drawing.Point(3, 372);
            radioButtonPreisbasis.Anchor = System.Windows.Forms.AnchorStyles.Left;
            radioButtonPreisbasis.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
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
            dateTimePickerPreisbasis.Dock = System.Windows.Forms.DockStyle.Fill;
            dateTimePickerPreisbasis.Location = new System.Drawing.Point(178, 372);
            dateTimePickerPreisbasis.Name = "dateTimePickerPreisbasis";
            dateTimePickerPreisbasis.Size = new System.Drawing.Size(519, 23);
            dateTimePickerPreisbasis.TabIndex = 3;
            // 
            // lvA2063Allgemein
            // 
            tableLayoutPanel1.SetColumnSpan(lvA2063Allgemein, 3);
            lvA2063Allgemein.Dock = System.Windows.Forms.DockStyle.Fill;
            lvA2063Allgemein.Location = new System.Drawing.Point(0, 0);
            lvA2063Allgemein.Margin = new System.Windows.Forms.Padding(0);
            lvA2063Allgemein.MinimumSize = new System.Drawing.Size(0, 0);
            lvA2063Allgemein.Name = "lvA2063Allgemein";
            lvA2063Allgemein.Size = new System.Drawing.Size(817, 369);
            lvA2063Allgemein.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            tableLayoutPanel1.Controls.Add(dateTimePickerAngebotsfristTime, 2, 2);
            tableLayoutPanel1.Controls.Add(textBoxZusatzangebotsnummer, 1, 3);
            tableLayoutPanel1.Controls.Add(dateTimePickerPreisbasis, 1, 1);
            tableLayoutPanel1.Controls.Add(labelZusatzangebotsnummer, 0, 3);
            tableLayoutPanel1.Controls.Add(dateTimePickerAngebotsfristDate, 1, 2);
            tableLayoutPanel1.Controls.Add(radioButtonAngebotsfrist, 0, 2);
            tableLayoutPanel1.Controls.Add(radioButtonPreisbasis, 0, 1);
            tableLayoutPanel1.Controls.Add(lvA2063Allgemein, 0, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 369F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(817, 459);
            tableLayoutPanel1.TabIndex = 62;
            // 
            // dateTimePickerAngebotsfristTime
            // 
            dateTimePickerAngebotsfristTime.Dock = System.Windows.Forms.DockStyle.Fill;
            dateTimePickerAngebotsfristTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            dateTimePickerAngebotsfristTime.Location = new System.Drawing.Point(703, 402);
            dateTimePickerAngebotsfristTime.Name = "dateTimePickerAngebotsfristTime";
            dateTimePickerAngebotsfristTime.ShowUpDown = true;
            dateTimePickerAngebotsfristTime.Size = new System.Drawing.Size(111, 23);
            dateTimePickerAngebotsfristTime.TabIndex = 6;
            dateTimePickerAngebotsfristTime.Value = new System.DateTime(2017, 2, 9, 0, 0, 0, 0);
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
            textBoxZusatzangebotsnummer.Size = new System.Drawing.Size(63, 24);
            textBoxZusatzangebotsnummer.TabIndex = 7;
            // 
            // labelZusatzangebotsnummer
            // 
            labelZusatzangebotsnummer.AutoSize = true;
            labelZusatzangebotsnummer.Location = new System.Drawing.Point(4, 435);
            labelZusatzangebotsnummer.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            labelZusatzangebotsnummer.Name = "labelZusatzangebotsnummer";
            labelZusatzangebotsnummer.Size = new System.Drawing.Size(141, 15);
            labelZusatzangebotsnummer.TabIndex = 35;
            labelZusatzangebotsnummer.Text = "Zusatzangebotsnummer*";
            // 
            // dateTimePickerAngebotsfristDate
            // 
            dateTimePickerAngebotsfristDate.Dock = System.Windows.Forms.DockStyle.Fill;
            dateTimePickerAngebotsfristDate.Location = new System.Drawing.Point(178, 402);
            dateTimePickerAngebotsfristDate.Name = "dateTimePickerAngebotsfristDate";
            dateTimePickerAngebotsfristDate.Size = new System.Drawing.Size(519, 23);
            dateTimePickerAngebotsfristDate.TabIndex = 5;
            // 
            // radioButtonAngebotsfrist
            // 
            radioButtonAngebotsfrist.AutoSize = true;
            radioButtonAngebotsfrist.Location = new System.Drawing.Point(3, 402);
            radioButtonAngebotsfrist.Anchor = System.Windows.Forms.AnchorStyles.Left;
            radioButtonAngebotsfrist.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            radioButtonAngebotsfrist.Name = "radioButtonAngebotsfrist";
            radioButtonAngebotsfrist.Size = new System.Drawing.Size(96, 19);
            radioButtonAngebotsfrist.TabIndex = 4;
            radioButtonAngebotsfrist.TabStop = true;
            radioButtonAngebotsfrist.Text = "Angebotsfrist";
            radioButtonAngebotsfrist.UseVisualStyleBackColor = true;
            radioButtonAngebotsfrist.CheckedChanged += radioButton_CheckedChanged;
            // 
            // LvA2063Zusatzangebot
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            MinimumSize = new System.Drawing.Size(0, 0);
            Name = "LvA2063Zusatzangebot";
            Size = new System.Drawing.Size(817, 459);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.RadioButton radioButtonPreisbasis;
        private System.Windows.Forms.DateTimePicker dateTimePickerPreisbasis;
        private LvA2063Allgemein lvA2063Allgemein;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private AbisNumberTextBox textBoxZusatzangebotsnummer;
        private System.Windows.Forms.Label labelZusatzangebotsnummer;
        private System.Windows.Forms.DateTimePicker dateTimePickerAngebotsfristTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerAngebotsfristDate;
        private System.Windows.Forms.RadioButton radioButtonAngebotsfrist;
    }
}
