using LanbeVio.UiControls;
using AVALibrary.LbUi;
using AVALibrary.PreistabelleUi;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabFormat;
using AVALibrary.PrintUi.TabPrint;

namespace AVAUI.Print
{
    partial class FormPrintPreistabelle
    {
        private System.ComponentModel.IContainer components = null;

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
            this.buttonPdf = new AvaButton();
            this.buttonCancel = new AvaButton();
            this.tabControlPrintOptions = new System.Windows.Forms.TabControl();
            this.tabPageEinstellungen = new System.Windows.Forms.TabPage();
            this.tabPrintPreistabelle = new TabPrintPreistabelle();
            this.tabPageFormat = new System.Windows.Forms.TabPage();
            this.tabFormatPreistabelle = new TabFormatPreistabelle();
            this.tabPageSeite = new System.Windows.Forms.TabPage();
            this.tabSeitenformat = new TabSeitenformat();
            this.tabPageLanguage = new System.Windows.Forms.TabPage();
            this.tabDrucktexte = new TabDrucktexte();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelTopBar = new System.Windows.Forms.TableLayoutPanel();
            this.lbSelector = new LbSelector();
            this.groupBoxPrintType = new System.Windows.Forms.GroupBox();
            this.preistabelleSelector = new PreistabelleSelector();
            this.preisIndexControl = new PreisIndexControl();
            this.tabControlPrintOptions.SuspendLayout();
            this.tabPageEinstellungen.SuspendLayout();
            this.tabPageFormat.SuspendLayout();
            this.tabPageSeite.SuspendLayout();
            this.tabPageLanguage.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanelTopBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPdf
            // 
            this.buttonPdf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPdf.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonPdf.Location = new System.Drawing.Point(534, 617);
            this.buttonPdf.Name = "buttonPdf";
            this.buttonPdf.TabIndex = 6;
            this.buttonPdf.Text = "Seitenansicht";
            this.buttonPdf.UseVisualStyleBackColor = true;
            this.buttonPdf.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonCancel.Location = new System.Drawing.Point(640, 617);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tabControlPrintOptions
            // 
            this.tabControlPrintOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.tabControlPrintOptions, 2);
            this.tabControlPrintOptions.Controls.Add(this.tabPageEinstellungen);
            this.tabControlPrintOptions.Controls.Add(this.tabPageFormat);
            this.tabControlPrintOptions.Controls.Add(this.tabPageSeite);
            this.tabControlPrintOptions.Controls.Add(this.tabPageLanguage);
            this.tabControlPrintOptions.Location = new System.Drawing.Point(3, 66);
            this.tabControlPrintOptions.Name = "tabControlPrintOptions";
            this.tabControlPrintOptions.SelectedIndex = 0;
            this.tabControlPrintOptions.Size = new System.Drawing.Size(737, 545);
            this.tabControlPrintOptions.TabIndex = 10;
            // 
            // tabPageEinstellungen
            // 
            this.tabPageEinstellungen.Controls.Add(this.tabPrintPreistabelle);
            this.tabPageEinstellungen.Location = new System.Drawing.Point(4, 24);
            this.tabPageEinstellungen.Name = "tabPageEinstellungen";
            this.tabPageEinstellungen.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageEinstellungen.Size = new System.Drawing.Size(729, 517);
            this.tabPageEinstellungen.TabIndex = 2;
            this.tabPageEinstellungen.Text = "Einstellungen";
            this.tabPageEinstellungen.UseVisualStyleBackColor = true;
            // 
            // tabPrintPreistabelle
            // 
            this.tabPrintPreistabelle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPrintPreistabelle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tabPrintPreistabelle.FormIsLoading = false;
            this.tabPrintPreistabelle.Location = new System.Drawing.Point(4, 3);
            this.tabPrintPreistabelle.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.tabPrintPreistabelle.Name = "tabPrintPreistabelle";
            this.tabPrintPreistabelle.Size = new System.Drawing.Size(721, 511);
            this.tabPrintPreistabelle.TabIndex = 0;
            // 
            // tabPageFormat
            // 
            this.tabPageFormat.Controls.Add(this.tabFormatPreistabelle);
            this.tabPageFormat.Location = new System.Drawing.Point(4, 24);
            this.tabPageFormat.Name = "tabPageFormat";
            this.tabPageFormat.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageFormat.Size = new System.Drawing.Size(729, 504);
            this.tabPageFormat.TabIndex = 0;
            this.tabPageFormat.Text = "Format";
            this.tabPageFormat.UseVisualStyleBackColor = true;
            // 
            // tabFormatPreistabelle
            // 
            this.tabFormatPreistabelle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabFormatPreistabelle.FormIsLoading = false;
            this.tabFormatPreistabelle.Location = new System.Drawing.Point(4, 3);
            this.tabFormatPreistabelle.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.tabFormatPreistabelle.Name = "tabFormatPreistabelle";
            this.tabFormatPreistabelle.Size = new System.Drawing.Size(721, 498);
            this.tabFormatPreistabelle.TabIndex = 0;
            // 
            // tabPageSeite
            // 
            this.tabPageSeite.Controls.Add(this.tabSeitenformat);
            this.tabPageSeite.Location = new System.Drawing.Point(4, 24);
            this.tabPageSeite.Name = "tabPageSeite";
            this.tabPageSeite.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageSeite.Size = new System.Drawing.Size(192, 72);
            this.tabPageSeite.TabIndex = 1;
            this.tabPageSeite.Text = "Seite";
            this.tabPageSeite.UseVisualStyleBackColor = true;
            // 
            // tabSeitenformat
            // 
            this.tabSeitenformat.AllowMarginMirror = true;
            this.tabSeitenformat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSeitenformat.FormIsLoading = false;
            this.tabSeitenformat.Location = new System.Drawing.Point(4, 3);
            this.tabSeitenformat.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.tabSeitenformat.Name = "tabSeitenformat";
            this.tabSeitenformat.Size = new System.Drawing.Size(184, 66);
            this.tabSeitenformat.TabIndex = 0;
            // 
            // tabPageLanguage
            // 
            this.tabPageLanguage.Controls.Add(this.tabDrucktexte);
            this.tabPageLanguage.Location = new System.Drawing.Point(4, 24);
            this.tabPageLanguage.Name = "tabPageLanguage";
            this.tabPageLanguage.Size = new System.Drawing.Size(192, 72);
            this.tabPageLanguage.TabIndex = 3;
            this.tabPageLanguage.Text = "Lokalisierung";
            this.tabPageLanguage.UseVisualStyleBackColor = true;
            // 
            // tabDrucktexte
            // 
            this.tabDrucktexte.AutoSize = true;
            this.tabDrucktexte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDrucktexte.FormIsLoading = false;
            this.tabDrucktexte.Location = new System.Drawing.Point(0, 0);
            this.tabDrucktexte.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.tabDrucktexte.Name = "tabDrucktexte";
            this.tabDrucktexte.Size = new System.Drawing.Size(192, 72);
            this.tabDrucktexte.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelTopBar, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tabControlPrintOptions, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonPdf, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(743, 644);
            this.tableLayoutPanel1.TabIndex = 31;
            // 
            // tableLayoutPanelTopBar
            // 
            this.tableLayoutPanelTopBar.ColumnCount = 2;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanelTopBar, 2);
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 467F));
            this.tableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTopBar.Controls.Add(this.lbSelector, 0, 0);
            this.tableLayoutPanelTopBar.Controls.Add(this.groupBoxPrintType, 0, 2);
            this.tableLayoutPanelTopBar.Controls.Add(this.preistabelleSelector, 0, 1);
            this.tableLayoutPanelTopBar.Controls.Add(this.preisIndexControl, 1, 0);
            this.tableLayoutPanelTopBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTopBar.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTopBar.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTopBar.Name = "tableLayoutPanelTopBar";
            this.tableLayoutPanelTopBar.RowCount = 3;
            this.tableLayoutPanelTopBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelTopBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelTopBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTopBar.Size = new System.Drawing.Size(743, 63);
            this.tableLayoutPanelTopBar.TabIndex = 32;
            // 
            // lbSelector
            // 
            this.lbSelector.AllowCreateNew = true;
            this.lbSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSelector.Location = new System.Drawing.Point(3, 3);
            this.lbSelector.Name = "lbSelector";
            this.lbSelector.SelectorMode = default(LbSelector.LbSelectorMode);
            this.lbSelector.Size = new System.Drawing.Size(461, 24);
            this.lbSelector.TabIndex = 3;
            this.lbSelector.ValueChanged += new System.EventHandler(this.lbSelector_LbUpdated);
            // 
            // groupBoxPrintType
            // 
            this.tableLayoutPanelTopBar.SetColumnSpan(this.groupBoxPrintType, 2);
            this.groupBoxPrintType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPrintType.Location = new System.Drawing.Point(3, 63);
            this.groupBoxPrintType.Name = "groupBoxPrintType";
            this.groupBoxPrintType.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxPrintType.Size = new System.Drawing.Size(737, 1);
            this.groupBoxPrintType.TabIndex = 5;
            this.groupBoxPrintType.TabStop = false;
            // 
            // preistabelleSelector
            // 
            this.preistabelleSelector.AllowCreateNew = false;
            this.preistabelleSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preistabelleSelector.Location = new System.Drawing.Point(3, 33);
            this.preistabelleSelector.Name = "preistabelleSelector";
            this.preistabelleSelector.Size = new System.Drawing.Size(461, 24);
            this.preistabelleSelector.TabIndex = 6;
            this.preistabelleSelector.Value = null;
            // 
            // preisIndexControl
            // 
            this.preisIndexControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preisIndexControl.Location = new System.Drawing.Point(472, 3);
            this.preisIndexControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.preisIndexControl.Name = "preisIndexControl";
            this.tableLayoutPanelTopBar.SetRowSpan(this.preisIndexControl, 2);
            this.preisIndexControl.Size = new System.Drawing.Size(266, 54);
            this.preisIndexControl.TabIndex = 7;
            // 
            // FormPrintPreistabelle
            // 
            this.AcceptButton = this.buttonPdf;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(743, 644);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FormPrintPreistabelle";
            this.Text = "Preistabelle drucken";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPrintLbStammdaten_FormClosing);
            this.Load += new System.EventHandler(this.FormKostenschaetzungDrucken_Load);
            this.tabControlPrintOptions.ResumeLayout(false);
            this.tabPageEinstellungen.ResumeLayout(false);
            this.tabPageFormat.ResumeLayout(false);
            this.tabPageSeite.ResumeLayout(false);
            this.tabPageLanguage.ResumeLayout(false);
            this.tabPageLanguage.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanelTopBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControlPrintOptions;
        private System.Windows.Forms.TabPage tabPageEinstellungen;
        private System.Windows.Forms.TabPage tabPageFormat;
        private System.Windows.Forms.TabPage tabPageSeite;
        private TabSeitenformat tabSeitenformat;
        private AvaButton buttonPdf;
        private AvaButton buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTopBar;
        private LbSelector lbSelector;
        private System.Windows.Forms.GroupBox groupBoxPrintType;
        private System.Windows.Forms.TabPage tabPageLanguage;
        private TabDrucktexte tabDrucktexte;
        private PreistabelleSelector preistabelleSelector;
        private TabPrintPreistabelle tabPrintPreistabelle;
        private TabFormatPreistabelle tabFormatPreistabelle;
        private PreisIndexControl preisIndexControl;
    }
}
