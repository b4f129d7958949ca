namespace AVALibrary.ExchangeUi.DataRecording.A2063
{
    partial class LvA2063Ausschreibung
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
            this.radioButtonAngebotsfrist = new System.Windows.Forms.RadioButton();
            this.radioButtonPreisbasis = new System.Windows.Forms.RadioButton();
            this.dateTimePickerPreisbasis = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerAngebotsfristDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerAngebotsfristTime = new System.Windows.Forms.DateTimePicker();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lvA2063Allgemein = new AVALibrary.ExchangeUi.DataRecording.A2063.LvA2063Allgemein();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonAngebotsfrist
            // 
            this.radioButtonAngebotsfrist.AutoSize = true;
            this.radioButtonAngebotsfrist.Location = new System.Drawing.Point(3, 402);
            this.radioButtonAngebotsfrist.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonAngebotsfrist.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonAngebotsfrist.Name = "radioButtonAngebotsfrist";
            this.radioButtonAngebotsfrist.Size = new System.Drawing.Size(96, 19);
            this.radioButtonAngebotsfrist.TabIndex = 4;
            this.radioButtonAngebotsfrist.TabStop = true;
            this.radioButtonAngebotsfrist.Text = "Angebotsfrist";
            this.radioButtonAngebotsfrist.UseVisualStyleBackColor = true;
            this.radioButtonAngebotsfrist.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonPreisbasis
            // 
            this.radioButtonPreisbasis.AutoSize = true;
            this.radioButtonPreisbasis.Location = new System.Drawing.Point(3, 372);
            this.radioButtonPreisbasis.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonPreisbasis.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonPreisbasis.Name = "radioButtonPreisbasis";
            this.radioButtonPreisbasis.Size = new System.Drawing.Size(76, 19);
            this.radioButtonPreisbasis.TabIndex = 2;
            this.radioButtonPreisbasis.TabStop = true;
            this.radioButtonPreisbasis.Text = "Preisbasis";
            this.radioButtonPreisbasis.UseVisualStyleBackColor = true;
            this.radioButtonPreisbasis.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // dateTimePickerPreisbasis
            // 
            this.dateTimePickerPreisbasis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimePickerPreisbasis.Location = new System.Drawing.Point(178, 372);
            this.dateTimePickerPreisbasis.Name = "dateTimePickerPreisbasis";
            this.dateTimePickerPreisbasis.Size = new System.Drawing.Size(519, 23);
            this.dateTimePickerPreisbasis.TabIndex = 3;
            // 
            // dateTimePickerAngebotsfristDate
            // 
            this.dateTimePickerAngebotsfristDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimePickerAngebotsfristDate.Location = new System.Drawing.Point(178, 402);
            this.dateTimePickerAngebotsfristDate.Name = "dateTimePickerAngebotsfristDate";
            this.dateTimePickerAngebotsfristDate.Size = new System.Drawing.Size(519, 23);
            this.dateTimePickerAngebotsfristDate.TabIndex = 5;
            // 
            // dateTimePickerAngebotsfristTime
            // 
            this.dateTimePickerAngebotsfristTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimePickerAngebotsfristTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerAngebotsfristTime.Location = new System.Drawing.Point(703, 402);
            this.dateTimePickerAngebotsfristTime.Name = "dateTimePickerAngebotsfristTime";
            this.dateTimePickerAngebotsfristTime.ShowUpDown = true;
            this.dateTimePickerAngebotsfristTime.Size = new System.Drawing.Size(111, 23);
            this.dateTimePickerAngebotsfristTime.TabIndex = 6;
            this.dateTimePickerAngebotsfristTime.Value = new System.DateTime(2017, 2, 9, 0, 0, 0, 0);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            this.tableLayoutPanel1.Controls.Add(this.dateTimePickerAngebotsfristTime, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.dateTimePickerAngebotsfristDate, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.dateTimePickerPreisbasis, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.radioButtonAngebotsfrist, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.radioButtonPreisbasis, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lvA2063Allgemein, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 369F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(817, 466);
            this.tableLayoutPanel1.TabIndex = 61;
            // 
            // lvA2063Allgemein
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.lvA2063Allgemein, 3);
            this.lvA2063Allgemein.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvA2063Allgemein.Location = new System.Drawing.Point(0, 0);
            this.lvA2063Allgemein.Margin = new System.Windows.Forms.Padding(0);
            this.lvA2063Allgemein.MinimumSize = new System.Drawing.Size(0, 0);
            this.lvA2063Allgemein.Name = "lvA2063Allgemein";
            this.lvA2063Allgemein.Size = new System.Drawing.Size(817, 369);
            this.lvA2063Allgemein.TabIndex = 1;
            // 
            // LvA2063Ausschreibung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "LvA2063Ausschreibung";
            this.Size = new System.Drawing.Size(817, 429);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.RadioButton radioButtonAngebotsfrist;
        private System.Windows.Forms.RadioButton radioButtonPreisbasis;
        private System.Windows.Forms.DateTimePicker dateTimePickerPreisbasis;
        private System.Windows.Forms.DateTimePicker dateTimePickerAngebotsfristDate;
        private LvA2063Allgemein lvA2063Allgemein;
        private System.Windows.Forms.DateTimePicker dateTimePickerAngebotsfristTime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
