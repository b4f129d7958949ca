using LanbeVio.UiControls;
using AVAAbrechnung.Print.Components;
using AVALibrary.PrintUi;
using System.Drawing;
using System.Windows.Forms;

namespace AVAAbrechnung.Print;

partial class FormBkiPreisumrechnungPrint
{
    private System.ComponentModel.IContainer components = null;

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
        buttonOK = new AvaButton();
        buttonCancel = new AvaButton();
        tabPageSeite = new TabPage();
        tabSeitenformat = new TabSeitenformat();
        tabControlPrintOptions = new TabControl();
        tabPageBkiPreisumrechnung = new TabPage();
        checkBoxBkiIndex = new CheckBox();
        tabPageFormat = new TabPage();
        tabFormatBkiPreisumrechnung = new TabFormatBkiPreisumrechnung();
        tabPageDrucktexte = new TabPage();
        tabDrucktexte = new TabDrucktexte();
        tableLayoutPanel = new TableLayoutPanel();
        checkBoxSumBki = new CheckBox();
        tabPageSeite.SuspendLayout();
        tabControlPrintOptions.SuspendLayout();
        tabPageBkiPreisumrechnung.SuspendLayout();
        tabPageFormat.SuspendLayout();
        tabPageDrucktexte.SuspendLayout();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
        // 
        // buttonOK
        // 
        buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonOK.Location = new Point(405, 437);
        buttonOK.Name = "buttonOK";
        buttonOK.TabIndex = 1;
        buttonOK.Text = "Seitenansicht";
        buttonOK.UseVisualStyleBackColor = true;
        buttonOK.Click += buttonOK_Click;
        // 
        // buttonCancel
        // 
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new Point(511, 437);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 2;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        // 
        // tabPageSeite
        // 
        tabPageSeite.Controls.Add(tabSeitenformat);
        tabPageSeite.Location = new Point(4, 22);
        tabPageSeite.Name = "tabPageSeite";
        tabPageSeite.Padding = new Padding(3);
        tabPageSeite.Size = new Size(606, 408);
        tabPageSeite.TabIndex = 1;
        tabPageSeite.Text = "Seite";
        tabPageSeite.UseVisualStyleBackColor = true;
        // 
        // tabSeitenformat
        // 
        tabSeitenformat.AllowMarginMirror = false;
        tabSeitenformat.Dock = DockStyle.Fill;
        tabSeitenformat.FormIsLoading = false;
        tabSeitenformat.Location = new Point(3, 3);
        tabSeitenformat.Name = "tabSeitenformat";
        tabSeitenformat.Size = new Size(600, 402);
        tabSeitenformat.TabIndex = 0;
        // 
        // tabControlPrintOptions
        // 
        tableLayoutPanel.SetColumnSpan(tabControlPrintOptions, 2);
        tabControlPrintOptions.Controls.Add(tabPageBkiPreisumrechnung);
        tabControlPrintOptions.Controls.Add(tabPageFormat);
        tabControlPrintOptions.Controls.Add(tabPageSeite);
        tabControlPrintOptions.Controls.Add(tabPageDrucktexte);
        tabControlPrintOptions.Dock = DockStyle.Fill;
        tabControlPrintOptions.Location = new Point(0, 0);
        tabControlPrintOptions.Margin = new Padding(0);
        tabControlPrintOptions.Name = "tabControlPrintOptions";
        tabControlPrintOptions.SelectedIndex = 0;
        tabControlPrintOptions.Size = new Size(614, 434);
        tabControlPrintOptions.TabIndex = 11;
        // 
        // tabPageBkiPreisumrechnung
        // 
        tabPageBkiPreisumrechnung.Controls.Add(checkBoxSumBki);
        tabPageBkiPreisumrechnung.Controls.Add(checkBoxBkiIndex);
        tabPageBkiPreisumrechnung.Location = new Point(4, 22);
        tabPageBkiPreisumrechnung.Name = "tabPageBkiPreisumrechnung";
        tabPageBkiPreisumrechnung.Size = new Size(606, 408);
        tabPageBkiPreisumrechnung.TabIndex = 6;
        tabPageBkiPreisumrechnung.Text = "Inhalt";
        tabPageBkiPreisumrechnung.UseVisualStyleBackColor = true;
        // 
        // checkBoxBkiIndex
        // 
        checkBoxBkiIndex.AutoSize = true;
        checkBoxBkiIndex.Location = new Point(29, 27);
        checkBoxBkiIndex.Name = "checkBoxBkiIndex";
        checkBoxBkiIndex.Size = new Size(89, 17);
        checkBoxBkiIndex.TabIndex = 0;
        checkBoxBkiIndex.Text = "BKI-Kennung";
        checkBoxBkiIndex.UseVisualStyleBackColor = true;
        // 
        // tabPageFormat
        // 
        tabPageFormat.Controls.Add(tabFormatBkiPreisumrechnung);
        tabPageFormat.Location = new Point(4, 22);
        tabPageFormat.Name = "tabPageFormat";
        tabPageFormat.Size = new Size(606, 408);
        tabPageFormat.TabIndex = 4;
        tabPageFormat.Text = "Format";
        tabPageFormat.UseVisualStyleBackColor = true;
        // 
        // tabFormatBkiPreisumrechnung
        // 
        tabFormatBkiPreisumrechnung.Dock = DockStyle.Fill;
        tabFormatBkiPreisumrechnung.FormIsLoading = false;
        tabFormatBkiPreisumrechnung.Location = new Point(0, 0);
        tabFormatBkiPreisumrechnung.Name = "tabFormatBkiPreisumrechnung";
        tabFormatBkiPreisumrechnung.Size = new Size(606, 408);
        tabFormatBkiPreisumrechnung.TabIndex = 0;
        // 
        // tabPageDrucktexte
        // 
        tabPageDrucktexte.Controls.Add(tabDrucktexte);
        tabPageDrucktexte.Location = new Point(4, 22);
        tabPageDrucktexte.Name = "tabPageDrucktexte";
        tabPageDrucktexte.Size = new Size(606, 408);
        tabPageDrucktexte.TabIndex = 7;
        tabPageDrucktexte.Text = "Drucktexte";
        tabPageDrucktexte.UseVisualStyleBackColor = true;
        // 
        // tabDrucktexte
        // 
        tabDrucktexte.AutoSize = true;
        tabDrucktexte.Dock = DockStyle.Fill;
        tabDrucktexte.FormIsLoading = false;
        tabDrucktexte.Location = new Point(0, 0);
        tabDrucktexte.Name = "tabDrucktexte";
        tabDrucktexte.Size = new Size(606, 408);
        tabDrucktexte.TabIndex = 0;
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 2;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.Controls.Add(buttonOK, 0, 1);
        tableLayoutPanel.Controls.Add(tabControlPrintOptions, 0, 0);
        tableLayoutPanel.Controls.Add(buttonCancel, 1, 1);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.MinimumSize = new Size(614, 463);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 2;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        tableLayoutPanel.Size = new Size(614, 463);
        tableLayoutPanel.TabIndex = 12;
        // 
        // checkBoxSumBki
        // 
        checkBoxSumBki.AutoSize = true;
        checkBoxSumBki.Location = new Point(29, 61);
        checkBoxSumBki.Name = "checkBoxSumBki";
        checkBoxSumBki.Size = new Size(253, 17);
        checkBoxSumBki.TabIndex = 1;
        checkBoxSumBki.Text = "Leistungsteile mit gleichen BKI zusammenfassen";
        checkBoxSumBki.UseVisualStyleBackColor = true;
        // 
        // FormBkiPreisumrechnungPrint
        // 
        AcceptButton = buttonOK;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(614, 463);
        Controls.Add(tableLayoutPanel);
        Name = "FormBkiPreisumrechnungPrint";
        Text = "Protokoll drucken";
        FormClosing += FormPrintErrorProtocol_FormClosing;
        Load += FormPrintErrorProtocol_Load;
        tabPageSeite.ResumeLayout(false);
        tabControlPrintOptions.ResumeLayout(false);
        tabPageBkiPreisumrechnung.ResumeLayout(false);
        tabPageBkiPreisumrechnung.PerformLayout();
        tabPageFormat.ResumeLayout(false);
        tabPageDrucktexte.ResumeLayout(false);
        tabPageDrucktexte.PerformLayout();
        tableLayoutPanel.ResumeLayout(false);
        ResumeLayout(false);
    }

    private AvaButton buttonOK;
    private AvaButton buttonCancel;
    private TabPage tabPageSeite;
    private TabSeitenformat tabSeitenformat;
    private TabControl tabControlPrintOptions;
    private TableLayoutPanel tableLayoutPanel;
    private TabPage tabPageFormat;
    private TabPage tabPageBkiPreisumrechnung;
    private TabPage tabPageDrucktexte;
    private TabDrucktexte tabDrucktexte;
    private TabFormatBkiPreisumrechnung tabFormatBkiPreisumrechnung;
    private CheckBox checkBoxBkiIndex;
    private CheckBox checkBoxSumBki;
}
