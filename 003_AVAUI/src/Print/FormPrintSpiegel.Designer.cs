using AVALibrary.PrintUi;

namespace AVAUI.Print;

partial class FormPrintSpiegel
{
    /// <summary>
    ///  Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TabControl tabControlPrintOptions;
    private System.Windows.Forms.TabPage tabPageContent;
    private AVALibrary.PrintUi.TabPrint.TabPrintSpiegel tabPrintSpiegel;
    private System.Windows.Forms.TabPage tabPageFormat;
    private AVALibrary.PrintUi.TabFormat.TabFormatSpiegel tabFormatSpiegel;
    private System.Windows.Forms.TabPage tabPageHeaderFooter;
    private TabKopfFusszeile tabKopfFusszeile;
    private System.Windows.Forms.TabPage tabPageSeite;
    private TabSeitenformat tabSeitenformat;
    private LanbeVio.UiControls.AvaButton buttonCancel;
    private LanbeVio.UiControls.AvaButton buttonPdf;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private Label labelDisplayableBieterCols;
    private TabPage tabPageDrucktexte;
    private TabDrucktexte tabDrucktexte;

    /// <summary>
    ///  Clean up any resources being used.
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

    private void InitializeComponent()
    {
        tabControlPrintOptions = new System.Windows.Forms.TabControl();
        tabPageContent = new System.Windows.Forms.TabPage();
        tabPageFormat = new System.Windows.Forms.TabPage();
        tabPageHeaderFooter = new System.Windows.Forms.TabPage();
        tabPageSeite = new System.Windows.Forms.TabPage();
        tabPageDrucktexte = new System.Windows.Forms.TabPage();
        buttonCancel = new LanbeVio.UiControls.AvaButton();
        buttonPdf = new LanbeVio.UiControls.AvaButton();
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        labelDisplayableBieterCols = new Label();
        tabControlPrintOptions.SuspendLayout();
        tabPageContent.SuspendLayout();
        tabPageFormat.SuspendLayout();
        tabPageHeaderFooter.SuspendLayout();
        tabPageSeite.SuspendLayout();
        tabPageDrucktexte.SuspendLayout();
        tableLayoutPanel1.SuspendLayout();
        SuspendLayout();
        // 
        // tabControlPrintOptions
        // 
        tableLayoutPanel1.SetColumnSpan(tabControlPrintOptions, 3);
        tabControlPrintOptions.Controls.Add(tabPageContent);
        tabControlPrintOptions.Controls.Add(tabPageFormat);
        tabControlPrintOptions.Controls.Add(tabPageHeaderFooter);
        tabControlPrintOptions.Controls.Add(tabPageSeite);
        tabControlPrintOptions.Controls.Add(tabPageDrucktexte);
        tabControlPrintOptions.Dock = System.Windows.Forms.DockStyle.Fill;
        tabControlPrintOptions.Location = new System.Drawing.Point(4, 3);
        tabControlPrintOptions.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        tabControlPrintOptions.Name = "tabControlPrintOptions";
        tabControlPrintOptions.SelectedIndex = 0;
        tabControlPrintOptions.Size = new System.Drawing.Size(752, 686);
        tabControlPrintOptions.TabIndex = 1;
        // 
        // tabPageContent
        // 
        tabPageContent.Location = new System.Drawing.Point(4, 24);
        tabPageContent.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        tabPageContent.Name = "tabPageContent";
        tabPageContent.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        tabPageContent.Size = new System.Drawing.Size(744, 658);
        tabPageContent.TabIndex = 2;
        tabPageContent.Text = "Inhalt";
        tabPageContent.UseVisualStyleBackColor = true;
        // 
        // tabPageFormat
        // 
        tabPageFormat.Location = new System.Drawing.Point(4, 24);
        tabPageFormat.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        tabPageFormat.Name = "tabPageFormat";
        tabPageFormat.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        tabPageFormat.Size = new System.Drawing.Size(192, 72);
        tabPageFormat.TabIndex = 0;
        tabPageFormat.Text = "Format";
        tabPageFormat.UseVisualStyleBackColor = true;
        // 
        // tabPageHeaderFooter
        // 
        tabPageHeaderFooter.Location = new System.Drawing.Point(4, 24);
        tabPageHeaderFooter.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        tabPageHeaderFooter.Name = "tabPageHeaderFooter";
        tabPageHeaderFooter.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        tabPageHeaderFooter.Size = new System.Drawing.Size(192, 72);
        tabPageHeaderFooter.TabIndex = 4;
        tabPageHeaderFooter.Text = "Kopf/Fußzeile";
        tabPageHeaderFooter.UseVisualStyleBackColor = true;
        // 
        // tabPageSeite
        // 
        tabPageSeite.Location = new System.Drawing.Point(4, 24);
        tabPageSeite.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        tabPageSeite.Name = "tabPageSeite";
        tabPageSeite.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        tabPageSeite.Size = new System.Drawing.Size(192, 72);
        tabPageSeite.TabIndex = 1;
        tabPageSeite.Text = "Seite";
        tabPageSeite.UseVisualStyleBackColor = true;
        // 
        // tabPageDrucktexte
        // 
        tabPageDrucktexte.Location = new System.Drawing.Point(4, 24);
        tabPageDrucktexte.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        tabPageDrucktexte.Name = "tabPageDrucktexte";
        tabPageDrucktexte.Size = new System.Drawing.Size(192, 72);
        tabPageDrucktexte.TabIndex = 3;
        tabPageDrucktexte.Text = "Drucktexte";
        tabPageDrucktexte.UseVisualStyleBackColor = true;
        // 
        // buttonCancel
        // 
        buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        buttonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
        buttonCancel.Location = new System.Drawing.Point(657, 695);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 32;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += buttonCancel_Click;
        // 
        // buttonPdf
        // 
        buttonPdf.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        buttonPdf.ForeColor = System.Drawing.SystemColors.ControlText;
        buttonPdf.Location = new System.Drawing.Point(551, 695);
        buttonPdf.Name = "buttonPdf";
        buttonPdf.TabIndex = 31;
        buttonPdf.Text = "Seitenansicht";
        buttonPdf.UseVisualStyleBackColor = true;
        buttonPdf.Click += buttonPdf_Click;
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 3;
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanel1.Controls.Add(buttonPdf, 1, 1);
        tableLayoutPanel1.Controls.Add(buttonCancel, 2, 1);
        tableLayoutPanel1.Controls.Add(tabControlPrintOptions, 0, 0);
        tableLayoutPanel1.Controls.Add(labelDisplayableBieterCols, 0, 1);
        tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 2;
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel1.Size = new System.Drawing.Size(760, 722);
        tableLayoutPanel1.TabIndex = 33;
        // 
        // labelDisplayableBieterCols
        // 
        labelDisplayableBieterCols.AutoSize = true;
        labelDisplayableBieterCols.Location = new System.Drawing.Point(10, 698);
        labelDisplayableBieterCols.Margin = new System.Windows.Forms.Padding(10, 6, 4, 0);
        labelDisplayableBieterCols.Name = "labelDisplayableBieterCols";
        labelDisplayableBieterCols.Size = new System.Drawing.Size(0, 15);
        labelDisplayableBieterCols.TabIndex = 33;
        // 
        // FormPrintSpiegel
        // 
        AcceptButton = buttonPdf;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new System.Drawing.Size(760, 722);
        Controls.Add(tableLayoutPanel1);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        Name = "FormPrintSpiegel";
        Text = "Spiegel drucken";
        FormClosing += FormPrintSpiegel_FormClosing;
        tabControlPrintOptions.ResumeLayout(false);
        tabPageContent.ResumeLayout(false);
        tabPageFormat.ResumeLayout(false);
        tabPageHeaderFooter.ResumeLayout(false);
        tabPageSeite.ResumeLayout(false);
        tabPageDrucktexte.ResumeLayout(false);
        tabPageDrucktexte.PerformLayout();
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ResumeLayout(false);
    }

    #endregion
}
