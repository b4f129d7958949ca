namespace AVALibrary.ExchangeUi.DataRecording.A2063;

public partial class LvA2063Abrechnung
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
            radioButtonAngebotsfrist = new System.Windows.Forms.RadioButton();
            radioButtonPreisbasis = new System.Windows.Forms.RadioButton();
            dateTimePickerPreisbasis = new System.Windows.Forms.DateTimePicker();
            dateTimePickerAngebotsfristDate = new System.Windows.Forms.DateTimePicker();
            dateTimePickerAngebotsfristTime = new System.Windows.Forms.DateTimePicker();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            lvA2063Allgemein = new LvA2063Allgemein();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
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
            // dateTimePickerAngebotsfristDate
            // 
            dateTimePickerAngebotsfristDate.Dock = System.Windows.Forms.DockStyle.Fill;
            dateTimePickerAngebotsfristDate.Location = new System.Drawing.Point(178, 402);
            dateTimePickerAngebotsfristDate.Name = "dateTimePickerAngebotsfristDate";
            dateTimePickerAngebotsfristDate.Size = new System.Drawing.Size(519, 23);
            dateTimePickerAngebotsfristDate.TabIndex = 5;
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
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            tableLayoutPanel.Controls.Add(lvA2063Allgemein, 0, 0);
            tableLayoutPanel.Controls.Add(dateTimePickerAngebotsfristTime, 2, 2);
            tableLayoutPanel.Controls.Add(radioButtonPreisbasis, 0, 1);
            tableLayoutPanel.Controls.Add(radioButtonAngebotsfrist, 0, 2);
            tableLayoutPanel.Controls.Add(dateTimePickerPreisbasis, 1, 1);
            tableLayoutPanel.Controls.Add(dateTimePickerAngebotsfristDate, 1, 2);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 369F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(817, 429);
            tableLayoutPanel.TabIndex = 60;
            // 
            // lvA2063Allgemein
            // 
            tableLayoutPanel.SetColumnSpan(lvA2063Allgemein, 3);
            lvA2063Allgemein.Dock = System.Windows.Forms.DockStyle.Fill;
            lvA2063Allgemein.Location = new System.Drawing.Point(0, 0);
            lvA2063Allgemein.Margin = new System.Windows.Forms.Padding(0);
            lvA2063Allgemein.MinimumSize = new System.Drawing.Size(0, 0);
            lvA2063Allgemein.Name = "lvA2063Allgemein";
            lvA2063Allgemein.Size = new System.Drawing.Size(817, 369);
            lvA2063Allgemein.TabIndex = 1;
            // 
            // LvA2063Abrechnung
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            MinimumSize = new System.Drawing.Size(0, 0);
            Name = "LvA2063Abrechnung";
            Size = new System.Drawing.Size(817, 429);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

    #endregion
    private System.Windows.Forms.RadioButton radioButtonAngebotsfrist;
    private System.Windows.Forms.RadioButton radioButtonPreisbasis;
    private System.Windows.Forms.DateTimePicker dateTimePickerPreisbasis;
    private System.Windows.Forms.DateTimePicker dateTimePickerAngebotsfristDate;
    private LanbeVio.DataTypes.Project.Kenndaten.LvKenndaten _lvKenndaten;
    private LvA2063Allgemein lvA2063Allgemein;
    private System.Windows.Forms.DateTimePicker dateTimePickerAngebotsfristTime;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
}
