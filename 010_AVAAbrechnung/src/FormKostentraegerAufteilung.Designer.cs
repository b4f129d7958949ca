using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVAAbrechnung
{
    partial class FormKostentraegerAufteilung
    {
        private System.ComponentModel.IContainer components = null;
        private AvaDataGridView dataGridView;
        private TableLayoutPanel tableLayoutPanel1;
        private AvaButton buttonOkay;
        private AvaButton buttonCancel;
        private AvaMenuStrip menuStrip;
        private ToolStripMenuItem menuAuswahl;
        private ToolStripMenuItem menuBearbeiten;
        private ToolStripMenuItem menuBearbeitenAufteilungNeuBerechnen;
        private ToolStripMenuItem menuExcelExport;
        private ToolStripMenuItem menuBearbeitenKostentraegerDefinieren;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem menuAuswahlSelectAll;
        private ToolStripMenuItem menuAuswahlInvertSelection;
        private ToolStripMenuItem menuRechnungssummeAusSicherstellung;
        private ToolStripMenuItem menuBearbeitenKostentraegerProzente;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripStatusLabel toolStripStatusLabel1;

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
            dataGridView = new AvaDataGridView();
            tableLayoutPanel1 = new TableLayoutPanel();
            buttonOkay = new AvaButton();
            statusStrip1 = new StatusStrip();
            toolStripProgressBar1 = new ToolStripProgressBar();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            buttonCancel = new AvaButton();
            menuStrip = new AvaMenuStrip();
            menuAuswahl = new ToolStripMenuItem();
            menuAuswahlSelectAll = new ToolStripMenuItem();
            menuAuswahlInvertSelection = new ToolStripMenuItem();
            menuBearbeiten = new ToolStripMenuItem();
            menuBearbeitenKostentraegerDefinieren = new ToolStripMenuItem();
            menuBearbeitenKostentraegerProzente = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            menuBearbeitenAufteilungNeuBerechnen = new ToolStripMenuItem();
            menuRechnungssummeAusSicherstellung = new ToolStripMenuItem();
            menuExcelExport = new ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            statusStrip1.SuspendLayout();
            menuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanel1.SetColumnSpan(dataGridView, 4);
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.EnableCompactMode = false;
            dataGridView.Location = new Point(4, 27);
            dataGridView.Margin = new Padding(3, 3, 3, 3);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new Size(918, 400);
            dataGridView.TabIndex = 0;
            dataGridView.VirtualMode = true;
            dataGridView.CellEnter += DataGridView_CellEnter;
            dataGridView.CellFormatting += dataGridView_CellFormatting;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.Controls.Add(dataGridView, 0, 1);
            tableLayoutPanel1.Controls.Add(buttonOkay, 1, 2);
            tableLayoutPanel1.Controls.Add(statusStrip1, 0, 2);
            tableLayoutPanel1.Controls.Add(buttonCancel, 3, 2);
            tableLayoutPanel1.Controls.Add(menuStrip, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(926, 460);
            tableLayoutPanel1.TabIndex = 5;
            // 
            // buttonOkay
            // 
            tableLayoutPanel1.SetColumnSpan(buttonOkay, 2);
            buttonOkay.Location = new Point(717, 433);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.Anchor = AnchorStyles.Left;
            buttonOkay.TabIndex = 5;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripProgressBar1, toolStripStatusLabel1 });
            statusStrip1.Location = new Point(0, 438);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(714, 22);
            statusStrip1.TabIndex = 8;
            statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            toolStripProgressBar1.MarqueeAnimationSpeed = 30;
            toolStripProgressBar1.Name = "toolStripProgressBar1";
            toolStripProgressBar1.Size = new Size(100, 16);
            toolStripProgressBar1.Style = ProgressBarStyle.Marquee;
            toolStripProgressBar1.Visible = false;
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.ForeColor = SystemColors.ActiveCaptionText;
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(0, 17);
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(823, 433);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Anchor = AnchorStyles.Left;
            buttonCancel.TabIndex = 6;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // menuStrip
            // 
            menuStrip.ImageScalingSize = new Size(24, 24);
            menuStrip.Items.AddRange(new ToolStripItem[] { menuAuswahl, menuBearbeiten, menuExcelExport });
            menuStrip.Location = new Point(0, 0);
            menuStrip.Name = "menuStrip";
            menuStrip.Padding = new Padding(7, 2, 0, 2);
            menuStrip.Size = new Size(714, 24);
            menuStrip.TabIndex = 7;
            menuStrip.Text = "menuStrip1";
            // 
            // menuAuswahl
            // 
            menuAuswahl.DropDownItems.AddRange(new ToolStripItem[] { menuAuswahlSelectAll, menuAuswahlInvertSelection });
            menuAuswahl.Name = "menuAuswahl";
            menuAuswahl.Size = new Size(64, 20);
            menuAuswahl.Text = "Auswahl";
            // 
            // menuAuswahlSelectAll
            // 
            menuAuswahlSelectAll.Name = "menuAuswahlSelectAll";
            menuAuswahlSelectAll.Size = new Size(176, 22);
            menuAuswahlSelectAll.Text = "Alles auswählen";
            menuAuswahlSelectAll.Click += menuAuswahlSelectAll_Click;
            // 
            // menuAuswahlInvertSelection
            // 
            menuAuswahlInvertSelection.Name = "menuAuswahlInvertSelection";
            menuAuswahlInvertSelection.Size = new Size(176, 22);
            menuAuswahlInvertSelection.Text = "Auswahl umkehren";
            menuAuswahlInvertSelection.Click += menuAuswahlInvertSelection_Click;
            // 
            // menuBearbeiten
            // 
            menuBearbeiten.DropDownItems.AddRange(new ToolStripItem[] { menuBearbeitenKostentraegerDefinieren, menuBearbeitenKostentraegerProzente, toolStripMenuItem1, menuBearbeitenAufteilungNeuBerechnen, menuRechnungssummeAusSicherstellung });
            menuBearbeiten.Name = "menuBearbeiten";
            menuBearbeiten.Size = new Size(75, 20);
            menuBearbeiten.Text = "Bearbeiten";
            // 
            // menuBearbeitenKostentraegerDefinieren
            // 
            menuBearbeitenKostentraegerDefinieren.Name = "menuBearbeitenKostentraegerDefinieren";
            menuBearbeitenKostentraegerDefinieren.Size = new Size(358, 22);
            menuBearbeitenKostentraegerDefinieren.Text = "Kostenträger definieren ...";
            menuBearbeitenKostentraegerDefinieren.Click += menuBearbeitenKostentraegerDefinieren_Click;
            // 
            // menuBearbeitenKostentraegerProzente
            // 
            menuBearbeitenKostentraegerProzente.Name = "menuBearbeitenKostentraegerProzente";
            menuBearbeitenKostentraegerProzente.Size = new Size(358, 22);
            menuBearbeitenKostentraegerProzente.Text = "Kostenträger Prozentaufteilung ...";
            menuBearbeitenKostentraegerProzente.Click += menuBearbeitenKostentraegerProzente_Click;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(355, 6);
            // 
            // menuBearbeitenAufteilungNeuBerechnen
            // 
            menuBearbeitenAufteilungNeuBerechnen.Name = "menuBearbeitenAufteilungNeuBerechnen";
            menuBearbeitenAufteilungNeuBerechnen.Size = new Size(358, 22);
            menuBearbeitenAufteilungNeuBerechnen.Text = "Aufteilung mittels Prozenten neu berechnen";
            menuBearbeitenAufteilungNeuBerechnen.Click += menuBearbeitenAufteilungNeuBerechnen_Click;
            // 
            // menuRechnungssummeAusSicherstellung
            // 
            menuRechnungssummeAusSicherstellung.Name = "menuRechnungssummeAusSicherstellung";
            menuRechnungssummeAusSicherstellung.Size = new Size(358, 22);
            menuRechnungssummeAusSicherstellung.Text = "Aus Sicherstellung neue Rechnungssumme errechnen";
            menuRechnungssummeAusSicherstellung.Click += menuRechnungssummeAusSicherstellung_Click;
            // 
            // menuExcelExport
            // 
            menuExcelExport.Name = "menuExcelExport";
            menuExcelExport.Size = new Size(145, 20);
            menuExcelExport.Text = "Excel - Datei exportieren";
            menuExcelExport.Click += menuExcelExport_Click;
            // 
            // FormKostentraegerAufteilung
            // 
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(926, 460);
            Controls.Add(tableLayoutPanel1);
            MainMenuStrip = menuStrip;
            Margin = new Padding(4, 3, 4, 3);
            Name = "FormKostentraegerAufteilung";
            Text = "Rechnungsbeträge - Kostenträger Aufteilung";
            Load += FormRechnungAufteilung_Load;
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            ResumeLayout(false);
        }
    }
}
