using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabFormat;
using AVALibrary.PrintUi.TabPrint;

namespace AVAUI.Print;

public partial class FormPrintBieterlueckenvergleich
{
    private System.ComponentModel.IContainer? components = null;
    private TabControl tabControlPrintOptions;
    private TableLayoutPanel tableLayoutPanel1;
    private AvaButton buttonPdf;
    private AvaButton buttonCancel;
    private Label labelFittingPreispos;
    private Variantengruppe? _currentVg;
    
    private TabPage tabPageFormat;
    private TabPage tabPageSeite;
    private TabSeitenformat tabSeitenformat;
    private TabPage tabPageContent;
    private TabPrintBieterlueckenvergleich tabPrintBieterlueckenvergleich;
    private TabFormatBieterlueckenvergleich tabFormatBieterlueckenvergleich;
    private TabPage tabPageDrucktexte;
    private TabDrucktexte tabDrucktexte;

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
	    tabControlPrintOptions = new TabControl();
	    tabPageContent = new TabPage();
	    tabPrintBieterlueckenvergleich = new TabPrintBieterlueckenvergleich();
	    tabPageFormat = new TabPage();
	    tabFormatBieterlueckenvergleich = new TabFormatBieterlueckenvergleich();
	    tabPageSeite = new TabPage();
	    tabSeitenformat = new TabSeitenformat();
	    tabPageDrucktexte = new TabPage();
	    tabDrucktexte = new TabDrucktexte();
	    buttonPdf = new AvaButton();
	    buttonCancel = new AvaButton();
	    tableLayoutPanel1 = new TableLayoutPanel();
	    labelFittingPreispos = new Label();
	    tabControlPrintOptions.SuspendLayout();
	    tabPageContent.SuspendLayout();
	    tabPageFormat.SuspendLayout();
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
	    tabControlPrintOptions.Controls.Add(tabPageSeite);
	    tabControlPrintOptions.Controls.Add(tabPageDrucktexte);
	    tabControlPrintOptions.Dock = DockStyle.Fill;
	    tabControlPrintOptions.Location = new Point(4, 3);
	    tabControlPrintOptions.Margin = new Padding(3, 3, 3, 3);
	    tabControlPrintOptions.Name = "tabControlPrintOptions";
	    tabControlPrintOptions.SelectedIndex = 0;
	    tabControlPrintOptions.Size = new Size(749, 612);
	    tabControlPrintOptions.TabIndex = 1;
	    // 
	    // tabPageContent
	    // 
	    tabPageContent.Controls.Add(tabPrintBieterlueckenvergleich);
	    tabPageContent.Location = new Point(4, 24);
	    tabPageContent.Margin = new Padding(3, 3, 3, 3);
	    tabPageContent.Name = "tabPageContent";
	    tabPageContent.Padding = new Padding(4, 3, 4, 3);
	    tabPageContent.Size = new Size(741, 584);
	    tabPageContent.TabIndex = 2;
	    tabPageContent.Text = "Inhalt";
	    tabPageContent.UseVisualStyleBackColor = true;
	    // 
	    // tabPrintBieterlueckenvergleich
	    // 
	    tabPrintBieterlueckenvergleich.Dock = DockStyle.Fill;
	    tabPrintBieterlueckenvergleich.FormIsLoading = false;
	    tabPrintBieterlueckenvergleich.Location = new Point(4, 3);
	    tabPrintBieterlueckenvergleich.Margin = new Padding(5, 3, 5, 3);
	    tabPrintBieterlueckenvergleich.Name = "tabPrintBieterlueckenvergleich";
	    tabPrintBieterlueckenvergleich.Size = new Size(733, 578);
	    tabPrintBieterlueckenvergleich.TabIndex = 0;
	    // 
	    // tabPageFormat
	    // 
	    tabPageFormat.Controls.Add(tabFormatBieterlueckenvergleich);
	    tabPageFormat.Location = new Point(4, 24);
	    tabPageFormat.Margin = new Padding(3, 3, 3, 3);
	    tabPageFormat.Name = "tabPageFormat";
	    tabPageFormat.Padding = new Padding(4, 3, 4, 3);
	    tabPageFormat.Size = new Size(742, 580);
	    tabPageFormat.TabIndex = 0;
	    tabPageFormat.Text = "Format";
	    tabPageFormat.UseVisualStyleBackColor = true;
	    // 
	    // tabFormatBieterlueckenvergleich
	    // 
	    tabFormatBieterlueckenvergleich.Dock = DockStyle.Fill;
	    tabFormatBieterlueckenvergleich.FormIsLoading = false;
	    tabFormatBieterlueckenvergleich.Location = new Point(4, 3);
	    tabFormatBieterlueckenvergleich.Margin = new Padding(5, 3, 5, 3);
	    tabFormatBieterlueckenvergleich.Name = "tabFormatBieterlueckenvergleich";
	    tabFormatBieterlueckenvergleich.Size = new Size(734, 574);
	    tabFormatBieterlueckenvergleich.TabIndex = 0;
	    // 
	    // tabPageSeite
	    // 
	    tabPageSeite.Controls.Add(tabSeitenformat);
	    tabPageSeite.Location = new Point(4, 24);
	    tabPageSeite.Margin = new Padding(3, 3, 3, 3);
	    tabPageSeite.Name = "tabPageSeite";
	    tabPageSeite.Padding = new Padding(4, 3, 4, 3);
	    tabPageSeite.Size = new Size(742, 580);
	    tabPageSeite.TabIndex = 1;
	    tabPageSeite.Text = "Seite";
	    tabPageSeite.UseVisualStyleBackColor = true;
	    // 
	    // tabSeitenformat
	    // 
	    tabSeitenformat.AllowMarginMirror = false;
	    tabSeitenformat.Dock = DockStyle.Fill;
	    tabSeitenformat.FormIsLoading = false;
	    tabSeitenformat.Location = new Point(4, 3);
	    tabSeitenformat.Margin = new Padding(5, 3, 5, 3);
	    tabSeitenformat.Name = "tabSeitenformat";
	    tabSeitenformat.Size = new Size(734, 574);
	    tabSeitenformat.TabIndex = 0;
	    // 
	    // tabPageDrucktexte
	    // 
	    tabPageDrucktexte.Controls.Add(tabDrucktexte);
	    tabPageDrucktexte.Location = new Point(4, 24);
	    tabPageDrucktexte.Margin = new Padding(3, 3, 3, 3);
	    tabPageDrucktexte.Name = "tabPageDrucktexte";
	    tabPageDrucktexte.Size = new Size(742, 580);
	    tabPageDrucktexte.TabIndex = 3;
	    tabPageDrucktexte.Text = "Drucktexte";
	    tabPageDrucktexte.UseVisualStyleBackColor = true;
	    // 
	    // tabDrucktexte
	    // 
	    tabDrucktexte.AutoSize = true;
	    tabDrucktexte.Dock = DockStyle.Fill;
	    tabDrucktexte.FormIsLoading = false;
	    tabDrucktexte.Location = new Point(0, 0);
	    tabDrucktexte.Margin = new Padding(5, 3, 5, 3);
	    tabDrucktexte.Name = "tabDrucktexte";
	    tabDrucktexte.Size = new Size(742, 580);
	    tabDrucktexte.TabIndex = 0;
	    // 
	    // buttonPdf
	    // 
	    buttonPdf.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
	    buttonPdf.ForeColor = SystemColors.ControlText;
	    buttonPdf.Location = new Point(548, 621);
	    buttonPdf.Name = "buttonPdf";
	    buttonPdf.TabIndex = 31;
	    buttonPdf.Text = "Seitenansicht";
	    buttonPdf.UseVisualStyleBackColor = true;
	    buttonPdf.Click += buttonPdf_Click;
	    // 
	    // buttonCancel
	    // 
	    buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
	    buttonCancel.DialogResult = DialogResult.Cancel;
	    buttonCancel.ForeColor = SystemColors.ControlText;
	    buttonCancel.Location = new Point(654, 621);
	    buttonCancel.Name = "buttonCancel";
	    buttonCancel.TabIndex = 32;
	    buttonCancel.Text = "Abbrechen";
	    buttonCancel.UseVisualStyleBackColor = true;
	    buttonCancel.Click += buttonCancel_Click;
	    // 
	    // tableLayoutPanel1
	    // 
	    tableLayoutPanel1.ColumnCount = 3;
	    tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
	    tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
	    tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
	    tableLayoutPanel1.Controls.Add(buttonPdf, 1, 1);
	    tableLayoutPanel1.Controls.Add(buttonCancel, 2, 1);
	    tableLayoutPanel1.Controls.Add(tabControlPrintOptions, 0, 0);
	    tableLayoutPanel1.Controls.Add(labelFittingPreispos, 0, 1);
	    tableLayoutPanel1.Dock = DockStyle.Fill;
	    tableLayoutPanel1.Location = new Point(0, 0);
	    tableLayoutPanel1.Margin = new Padding(0);
	    tableLayoutPanel1.Name = "tableLayoutPanel1";
	    tableLayoutPanel1.RowCount = 2;
	    tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
	    tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
	    tableLayoutPanel1.Size = new Size(757, 648);
	    tableLayoutPanel1.TabIndex = 34;
	    // 
	    // labelFittingPreispos
	    // 
	    labelFittingPreispos.AutoSize = true;
	    labelFittingPreispos.Location = new Point(10, 624);
	    labelFittingPreispos.Margin = new Padding(10, 6, 4, 0);
	    labelFittingPreispos.Name = "labelFittingPreispos";
	    labelFittingPreispos.Size = new Size(0, 15);
	    labelFittingPreispos.TabIndex = 33;
	    // 
	    // FormPrintBieterlueckenvergleich
	    // 
	    AcceptButton = buttonPdf;
	    AutoScaleDimensions = new SizeF(7F, 15F);
	    AutoScaleMode = AutoScaleMode.Font;
	    CancelButton = buttonCancel;
	    ClientSize = new Size(757, 648);
	    Controls.Add(tableLayoutPanel1);
	    Margin = new Padding(3, 3, 3, 3);
	    Name = "FormPrintBieterlueckenvergleich";
	    Text = "Bieterlückenvergleich drucken";
	    FormClosing += FormPrintMittelpreisDeviation_FormClosing;
	    tabControlPrintOptions.ResumeLayout(false);
	    tabPageContent.ResumeLayout(false);
	    tabPageFormat.ResumeLayout(false);
	    tabPageSeite.ResumeLayout(false);
	    tabPageSeite.PerformLayout();
	    tabPageDrucktexte.ResumeLayout(false);
	    tabPageDrucktexte.PerformLayout();
	    tableLayoutPanel1.ResumeLayout(false);
	    tableLayoutPanel1.PerformLayout();
	    ResumeLayout(false);
    }
}
