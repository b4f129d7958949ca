namespace AVAUI.Print;

partial class FormPrintPunktebewertung
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.buttonPdf = new LanbeVio.UiControls.AvaButton();
        this.buttonCancel = new LanbeVio.UiControls.AvaButton();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.tabControlPrintOptions = new System.Windows.Forms.TabControl();
        this.tabPageContent = new System.Windows.Forms.TabPage();
        this.tabPrintPunktebewertung = new AVALibrary.PrintUi.TabPrint.TabPrintPunktebewertung();
        this.tabPageFormat = new System.Windows.Forms.TabPage();
        this.tabFormatPunktebewertung = new AVALibrary.PrintUi.TabFormat.TabFormatPunktebewertung();
        this.tabPageSeite = new System.Windows.Forms.TabPage();
        this.tabSeitenformat = new AVALibrary.PrintUi.TabSeitenformat();
        this.tabPageDrucktexte = new System.Windows.Forms.TabPage();
        this.tabDrucktexte = new AVALibrary.PrintUi.TabDrucktexte();
        this.labelDisplayableBieterCols = new System.Windows.Forms.Label();
        this.tableLayoutPanel1.SuspendLayout();
        this.tabControlPrintOptions.SuspendLayout();
        this.tabPageContent.SuspendLayout();
        this.tabPageFormat.SuspendLayout();
        this.tabPageSeite.SuspendLayout();
        this.tabPageDrucktexte.SuspendLayout();
        this.SuspendLayout();
        // 
        // buttonPdf
        // 
        this.buttonPdf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonPdf.ForeColor = System.Drawing.SystemColors.ControlText;
        this.buttonPdf.Location = new System.Drawing.Point(532, 492);
        this.buttonPdf.Name = "buttonPdf";
        this.buttonPdf.TabIndex = 31;
        this.buttonPdf.Text = "Seitenansicht";
        this.buttonPdf.UseVisualStyleBackColor = true;
        this.buttonPdf.Click += new System.EventHandler(this.buttonPdf_Click);
        // 
        // buttonCancel
        // 
        this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.buttonCancel.Location = new System.Drawing.Point(638, 492);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.TabIndex = 32;
        this.buttonCancel.Text = "Abbrechen";
        this.buttonCancel.UseVisualStyleBackColor = true;
        this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 3;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        this.tableLayoutPanel1.Controls.Add(this.buttonPdf, 1, 1);
        this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 2, 1);
        this.tableLayoutPanel1.Controls.Add(this.tabControlPrintOptions, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.labelDisplayableBieterCols, 0, 1);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 2;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel1.Size = new System.Drawing.Size(741, 519);
        this.tableLayoutPanel1.TabIndex = 34;
        // 
        // tabControlPrintOptions
        // 
        this.tableLayoutPanel1.SetColumnSpan(this.tabControlPrintOptions, 3);
        this.tabControlPrintOptions.Controls.Add(this.tabPageContent);
        this.tabControlPrintOptions.Controls.Add(this.tabPageFormat);
        this.tabControlPrintOptions.Controls.Add(this.tabPageSeite);
        this.tabControlPrintOptions.Controls.Add(this.tabPageDrucktexte);
        this.tabControlPrintOptions.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabControlPrintOptions.Location = new System.Drawing.Point(4, 3);
        this.tabControlPrintOptions.Margin = new System.Windows.Forms.Padding(3);
        this.tabControlPrintOptions.Name = "tabControlPrintOptions";
        this.tabControlPrintOptions.SelectedIndex = 0;
        this.tabControlPrintOptions.Size = new System.Drawing.Size(733, 483);
        this.tabControlPrintOptions.TabIndex = 1;
        // 
        // tabPageContent
        // 
        this.tabPageContent.Controls.Add(this.tabPrintPunktebewertung);
        this.tabPageContent.Location = new System.Drawing.Point(4, 24);
        this.tabPageContent.Margin = new System.Windows.Forms.Padding(3);
        this.tabPageContent.Name = "tabPageContent";
        this.tabPageContent.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.tabPageContent.Size = new System.Drawing.Size(725, 455);
        this.tabPageContent.TabIndex = 2;
        this.tabPageContent.Text = "Inhalt";
        this.tabPageContent.UseVisualStyleBackColor = true;
        // 
        // tabPrintPunktebewertung
        // 
        this.tabPrintPunktebewertung.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabPrintPunktebewertung.FormIsLoading = false;
        this.tabPrintPunktebewertung.Location = new System.Drawing.Point(4, 3);
        this.tabPrintPunktebewertung.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.tabPrintPunktebewertung.Name = "tabPrintPunktebewertung";
        this.tabPrintPunktebewertung.Size = new System.Drawing.Size(717, 449);
        this.tabPrintPunktebewertung.TabIndex = 0;
        // 
        // tabPageFormat
        // 
        this.tabPageFormat.Controls.Add(this.tabFormatPunktebewertung);
        this.tabPageFormat.Location = new System.Drawing.Point(4, 24);
        this.tabPageFormat.Margin = new System.Windows.Forms.Padding(3);
        this.tabPageFormat.Name = "tabPageFormat";
        this.tabPageFormat.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.tabPageFormat.Size = new System.Drawing.Size(726, 451);
        this.tabPageFormat.TabIndex = 0;
        this.tabPageFormat.Text = "Format";
        this.tabPageFormat.UseVisualStyleBackColor = true;
        // 
        // tabFormatPunktebewertung
        // 
        this.tabFormatPunktebewertung.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabFormatPunktebewertung.FormIsLoading = false;
        this.tabFormatPunktebewertung.Location = new System.Drawing.Point(4, 3);
        this.tabFormatPunktebewertung.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.tabFormatPunktebewertung.Name = "tabFormatPunktebewertung";
        this.tabFormatPunktebewertung.Size = new System.Drawing.Size(718, 445);
        this.tabFormatPunktebewertung.TabIndex = 0;
        // 
        // tabPageSeite
        // 
        this.tabPageSeite.Controls.Add(this.tabSeitenformat);
        this.tabPageSeite.Location = new System.Drawing.Point(4, 24);
        this.tabPageSeite.Margin = new System.Windows.Forms.Padding(3);
        this.tabPageSeite.Name = "tabPageSeite";
        this.tabPageSeite.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.tabPageSeite.Size = new System.Drawing.Size(726, 451);
        this.tabPageSeite.TabIndex = 1;
        this.tabPageSeite.Text = "Seite";
        this.tabPageSeite.UseVisualStyleBackColor = true;
        // 
        // tabSeitenformat
        // 
        this.tabSeitenformat.AllowMarginMirror = false;
        this.tabSeitenformat.FormIsLoading = false;
        this.tabSeitenformat.Location = new System.Drawing.Point(-5, 0);
        this.tabSeitenformat.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.tabSeitenformat.Name = "tabSeitenformat";
        this.tabSeitenformat.Size = new System.Drawing.Size(523, 432);
        this.tabSeitenformat.TabIndex = 0;
        // 
        // tabPageDrucktexte
        // 
        this.tabPageDrucktexte.Controls.Add(this.tabDrucktexte);
        this.tabPageDrucktexte.Location = new System.Drawing.Point(4, 24);
        this.tabPageDrucktexte.Margin = new System.Windows.Forms.Padding(3);
        this.tabPageDrucktexte.Name = "tabPageDrucktexte";
        this.tabPageDrucktexte.Size = new System.Drawing.Size(726, 451);
        this.tabPageDrucktexte.TabIndex = 3;
        this.tabPageDrucktexte.Text = "Drucktexte";
        this.tabPageDrucktexte.UseVisualStyleBackColor = true;
        // 
        // tabDrucktexte
        // 
        this.tabDrucktexte.AutoSize = true;
        this.tabDrucktexte.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabDrucktexte.FormIsLoading = false;
        this.tabDrucktexte.Location = new System.Drawing.Point(0, 0);
        this.tabDrucktexte.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.tabDrucktexte.Name = "tabDrucktexte";
        this.tabDrucktexte.Size = new System.Drawing.Size(726, 451);
        this.tabDrucktexte.TabIndex = 0;
        // 
        // labelDisplayableBieterCols
        // 
        this.labelDisplayableBieterCols.AutoSize = true;
        this.labelDisplayableBieterCols.Location = new System.Drawing.Point(10, 495);
        this.labelDisplayableBieterCols.Margin = new System.Windows.Forms.Padding(10, 6, 4, 0);
        this.labelDisplayableBieterCols.Name = "labelDisplayableBieterCols";
        this.labelDisplayableBieterCols.Size = new System.Drawing.Size(0, 15);
        this.labelDisplayableBieterCols.TabIndex = 33;
        // 
        // FormPrintPunktebewertung
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(741, 519);
        this.Controls.Add(this.tableLayoutPanel1);
        this.Margin = new System.Windows.Forms.Padding(3);
        this.MinimumSize = new System.Drawing.Size(716, 552);
        this.Name = "FormPrintPunktebewertung";
        this.Text = "Punktebewertung drucken";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPrintPunktebewertung_FormClosing);
        this.Load += new System.EventHandler(this.FormPrintZeitplan_Load);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.tabControlPrintOptions.ResumeLayout(false);
        this.tabPageContent.ResumeLayout(false);
        this.tabPageFormat.ResumeLayout(false);
        this.tabPageSeite.ResumeLayout(false);
        this.tabPageDrucktexte.ResumeLayout(false);
        this.tabPageDrucktexte.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion

    private LanbeVio.UiControls.AvaButton buttonPdf;
    private LanbeVio.UiControls.AvaButton buttonCancel;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private AVALibrary.PrintUi.TabFormat.TabFormatPunktebewertung tabFormatPunktebewertung;
    private AVALibrary.PrintUi.TabSeitenformat tabSeitenformat;
    private System.Windows.Forms.TabControl tabControlPrintOptions;
    private System.Windows.Forms.TabPage tabPageFormat;
    private System.Windows.Forms.TabPage tabPageSeite;
    private System.Windows.Forms.TabPage tabPageDrucktexte;
    private AVALibrary.PrintUi.TabDrucktexte tabDrucktexte;
    private System.Windows.Forms.Label labelDisplayableBieterCols;
    private AVALibrary.PrintUi.TabPrint.TabPrintPunktebewertung tabPrintPunktebewertung;
    private System.Windows.Forms.TabPage tabPageContent;
}
