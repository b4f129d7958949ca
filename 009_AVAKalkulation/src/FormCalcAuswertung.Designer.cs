using LanbeVio.UiControls.DataGrid;
using AVALibrary.Selectors;

namespace AVAKalkulation
{
    partial class FormCalcAuswertung
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageZuschlaege = new System.Windows.Forms.TabPage();
            this.dataGridViewZuschlaege = new AvaDataGridView();
            this.tabPageLeistungsgruppen = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.dataGridViewLeistungsgruppen = new AvaDataGridView();
            this.groupSelector = new GroupSelector();
            this.checkBoxEvnetualPositionen = new System.Windows.Forms.CheckBox();
            this.tabPageStunden = new System.Windows.Forms.TabPage();
            this.dataGridViewStunden = new AvaDataGridView();
            this.tabPageGeraete = new System.Windows.Forms.TabPage();
            this.dataGridViewGereatekosten = new AvaDataGridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonExcelExport = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabPageZuschlaege.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewZuschlaege)).BeginInit();
            this.tabPageLeistungsgruppen.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLeistungsgruppen)).BeginInit();
            this.tabPageStunden.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStunden)).BeginInit();
            this.tabPageGeraete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGereatekosten)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tableLayoutPanel1.SetColumnSpan(this.tabControl, 3);
            this.tabControl.Controls.Add(this.tabPageZuschlaege);
            this.tabControl.Controls.Add(this.tabPageLeistungsgruppen);
            this.tabControl.Controls.Add(this.tabPageStunden);
            this.tabControl.Controls.Add(this.tabPageGeraete);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ItemSize = new System.Drawing.Size(120, 27);
            this.tabControl.Location = new System.Drawing.Point(4, 3);
            this.tabControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(925, 483);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.TabIndex = 0;
            // 
            // tabPageZuschlaege
            // 
            this.tabPageZuschlaege.Controls.Add(this.dataGridViewZuschlaege);
            this.tabPageZuschlaege.Location = new System.Drawing.Point(4, 31);
            this.tabPageZuschlaege.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageZuschlaege.Name = "tabPageZuschlaege";
            this.tabPageZuschlaege.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageZuschlaege.Size = new System.Drawing.Size(917, 448);
            this.tabPageZuschlaege.TabIndex = 0;
            this.tabPageZuschlaege.Text = "Zuschläge";
            this.tabPageZuschlaege.UseVisualStyleBackColor = true;
            // 
            // dataGridViewZuschlaege
            // 
            this.dataGridViewZuschlaege.AllowUserToAddRows = false;
            this.dataGridViewZuschlaege.AllowUserToDeleteRows = false;
            this.dataGridViewZuschlaege.AllowUserToResizeColumns = false;
            this.dataGridViewZuschlaege.AllowUserToResizeRows = false;
            this.dataGridViewZuschlaege.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewZuschlaege.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewZuschlaege.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewZuschlaege.EnableCompactMode = false;
            this.dataGridViewZuschlaege.Location = new System.Drawing.Point(4, 3);
            this.dataGridViewZuschlaege.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dataGridViewZuschlaege.MultiSelect = false;
            this.dataGridViewZuschlaege.Name = "dataGridViewZuschlaege";
            this.dataGridViewZuschlaege.RowHeadersVisible = false;
            this.dataGridViewZuschlaege.SelectedIndex = "";
            this.dataGridViewZuschlaege.SelectionMode = AvaSelectionMode.SingleSelection;
            this.dataGridViewZuschlaege.ShowCellToolTips = false;
            this.dataGridViewZuschlaege.Size = new System.Drawing.Size(909, 442);
            this.dataGridViewZuschlaege.TabIndex = 0;
            this.dataGridViewZuschlaege.VerticalColHeaderText = false;
            this.dataGridViewZuschlaege.VirtualMode = true;
            // 
            // tabPageLeistungsgruppen
            // 
            this.tabPageLeistungsgruppen.Controls.Add(this.tableLayoutPanel2);
            this.tabPageLeistungsgruppen.Location = new System.Drawing.Point(4, 31);
            this.tabPageLeistungsgruppen.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageLeistungsgruppen.Name = "tabPageLeistungsgruppen";
            this.tabPageLeistungsgruppen.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageLeistungsgruppen.Size = new System.Drawing.Size(918, 444);
            this.tabPageLeistungsgruppen.TabIndex = 1;
            this.tabPageLeistungsgruppen.Text = "Leistungsgruppen";
            this.tabPageLeistungsgruppen.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.dataGridViewLeistungsgruppen, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.groupSelector, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxEvnetualPositionen, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(4, 3);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(910, 438);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // dataGridViewLeistungsgruppen
            // 
            this.dataGridViewLeistungsgruppen.AllowUserToAddRows = false;
            this.dataGridViewLeistungsgruppen.AllowUserToDeleteRows = false;
            this.dataGridViewLeistungsgruppen.AllowUserToResizeColumns = false;
            this.dataGridViewLeistungsgruppen.AllowUserToResizeRows = false;
            this.dataGridViewLeistungsgruppen.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewLeistungsgruppen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableLayoutPanel2.SetColumnSpan(this.dataGridViewLeistungsgruppen, 2);
            this.dataGridViewLeistungsgruppen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewLeistungsgruppen.EnableCompactMode = false;
            this.dataGridViewLeistungsgruppen.Location = new System.Drawing.Point(4, 61);
            this.dataGridViewLeistungsgruppen.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dataGridViewLeistungsgruppen.MultiSelect = false;
            this.dataGridViewLeistungsgruppen.Name = "dataGridViewLeistungsgruppen";
            this.dataGridViewLeistungsgruppen.RowHeadersVisible = false;
            this.dataGridViewLeistungsgruppen.SelectedIndex = "";
            this.dataGridViewLeistungsgruppen.SelectionMode = AvaSelectionMode.SingleSelection;
            this.dataGridViewLeistungsgruppen.ShowCellToolTips = false;
            this.dataGridViewLeistungsgruppen.Size = new System.Drawing.Size(902, 374);
            this.dataGridViewLeistungsgruppen.TabIndex = 1;
            this.dataGridViewLeistungsgruppen.VerticalColHeaderText = false;
            this.dataGridViewLeistungsgruppen.VirtualMode = true;
            // 
            // groupSelector
            // 
            this.groupSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupSelector.HideStichwort = false;
            this.groupSelector.Location = new System.Drawing.Point(2, 2);
            this.groupSelector.Margin = new System.Windows.Forms.Padding(2);
            this.groupSelector.Name = "groupSelector";
            this.groupSelector.Size = new System.Drawing.Size(451, 54);
            this.groupSelector.TabIndex = 2;
            this.groupSelector.SelectedPosChanged += new System.EventHandler(this.LeistungsgruppenContentUpdated);
            // 
            // checkBoxEvnetualPositionen
            // 
            this.checkBoxEvnetualPositionen.AutoSize = true;
            this.checkBoxEvnetualPositionen.Checked = true;
            this.checkBoxEvnetualPositionen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEvnetualPositionen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxEvnetualPositionen.Location = new System.Drawing.Point(459, 3);
            this.checkBoxEvnetualPositionen.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxEvnetualPositionen.Name = "checkBoxEvnetualPositionen";
            this.checkBoxEvnetualPositionen.Size = new System.Drawing.Size(447, 52);
            this.checkBoxEvnetualPositionen.TabIndex = 3;
            this.checkBoxEvnetualPositionen.Text = "mit Eventualpositionen";
            this.checkBoxEvnetualPositionen.UseVisualStyleBackColor = true;
            this.checkBoxEvnetualPositionen.CheckedChanged += new System.EventHandler(this.LeistungsgruppenContentUpdated);
            // 
            // tabPageStunden
            // 
            this.tabPageStunden.Controls.Add(this.dataGridViewStunden);
            this.tabPageStunden.Location = new System.Drawing.Point(4, 31);
            this.tabPageStunden.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageStunden.Name = "tabPageStunden";
            this.tabPageStunden.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageStunden.Size = new System.Drawing.Size(918, 444);
            this.tabPageStunden.TabIndex = 2;
            this.tabPageStunden.Text = "Stunden";
            this.tabPageStunden.UseVisualStyleBackColor = true;
            // 
            // dataGridViewStunden
            // 
            this.dataGridViewStunden.AllowUserToAddRows = false;
            this.dataGridViewStunden.AllowUserToDeleteRows = false;
            this.dataGridViewStunden.AllowUserToResizeColumns = false;
            this.dataGridViewStunden.AllowUserToResizeRows = false;
            this.dataGridViewStunden.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewStunden.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewStunden.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewStunden.EnableCompactMode = false;
            this.dataGridViewStunden.Location = new System.Drawing.Point(4, 3);
            this.dataGridViewStunden.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dataGridViewStunden.MultiSelect = false;
            this.dataGridViewStunden.Name = "dataGridViewStunden";
            this.dataGridViewStunden.RowHeadersVisible = false;
            this.dataGridViewStunden.SelectedIndex = "";
            this.dataGridViewStunden.SelectionMode = AvaSelectionMode.SingleSelection;
            this.dataGridViewStunden.ShowCellToolTips = false;
            this.dataGridViewStunden.Size = new System.Drawing.Size(910, 438);
            this.dataGridViewStunden.TabIndex = 2;
            this.dataGridViewStunden.VerticalColHeaderText = false;
            this.dataGridViewStunden.VirtualMode = true;
            // 
            // tabPageGeraete
            // 
            this.tabPageGeraete.Controls.Add(this.dataGridViewGereatekosten);
            this.tabPageGeraete.Location = new System.Drawing.Point(4, 31);
            this.tabPageGeraete.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageGeraete.Name = "tabPageGeraete";
            this.tabPageGeraete.Size = new System.Drawing.Size(918, 444);
            this.tabPageGeraete.TabIndex = 3;
            this.tabPageGeraete.Text = "Geräte";
            this.tabPageGeraete.UseVisualStyleBackColor = true;
            // 
            // dataGridViewGereatekosten
            // 
            this.dataGridViewGereatekosten.AllowUserToAddRows = false;
            this.dataGridViewGereatekosten.AllowUserToDeleteRows = false;
            this.dataGridViewGereatekosten.AllowUserToResizeColumns = false;
            this.dataGridViewGereatekosten.AllowUserToResizeRows = false;
            this.dataGridViewGereatekosten.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewGereatekosten.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewGereatekosten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewGereatekosten.EnableCompactMode = false;
            this.dataGridViewGereatekosten.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewGereatekosten.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dataGridViewGereatekosten.MultiSelect = false;
            this.dataGridViewGereatekosten.Name = "dataGridViewGereatekosten";
            this.dataGridViewGereatekosten.RowHeadersVisible = false;
            this.dataGridViewGereatekosten.SelectedIndex = "";
            this.dataGridViewGereatekosten.SelectionMode = AvaSelectionMode.SingleSelection;
            this.dataGridViewGereatekosten.ShowCellToolTips = false;
            this.dataGridViewGereatekosten.Size = new System.Drawing.Size(918, 444);
            this.dataGridViewGereatekosten.TabIndex = 2;
            this.dataGridViewGereatekosten.VerticalColHeaderText = false;
            this.dataGridViewGereatekosten.VirtualMode = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.Controls.Add(this.tabControl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonClose, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonExcelExport, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonPrint, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(933, 519);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(830, 492);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(100, 24);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Schließen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonExcelExport
            // 
            this.buttonExcelExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExcelExport.Location = new System.Drawing.Point(618, 492);
            this.buttonExcelExport.Name = "buttonExcelExport";
            this.buttonExcelExport.Size = new System.Drawing.Size(100, 24);
            this.buttonExcelExport.TabIndex = 2;
            this.buttonExcelExport.Text = "Excel - Export";
            this.buttonExcelExport.UseVisualStyleBackColor = true;
            this.buttonExcelExport.Click += new System.EventHandler(this.buttonExcelExport_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPrint.Location = new System.Drawing.Point(724, 492);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(100, 24);
            this.buttonPrint.TabIndex = 3;
            this.buttonPrint.Text = "Drucken";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // FormCalcAuswertung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 519);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "FormCalcAuswertung";
            this.Text = "Kosten-Auswertung";
            this.Load += new System.EventHandler(this.FormCalcAuswertung_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageZuschlaege.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewZuschlaege)).EndInit();
            this.tabPageLeistungsgruppen.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLeistungsgruppen)).EndInit();
            this.tabPageStunden.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStunden)).EndInit();
            this.tabPageGeraete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGereatekosten)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageZuschlaege;
        private System.Windows.Forms.TabPage tabPageLeistungsgruppen;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonExcelExport;
        private AvaDataGridView dataGridViewZuschlaege;
        private AvaDataGridView dataGridViewLeistungsgruppen;
        private System.Windows.Forms.TabPage tabPageStunden;
        private AvaDataGridView dataGridViewStunden;
        private System.Windows.Forms.TabPage tabPageGeraete;
        private System.Windows.Forms.Button buttonPrint;
        private AvaDataGridView dataGridViewGereatekosten;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private GroupSelector groupSelector;
        private System.Windows.Forms.CheckBox checkBoxEvnetualPositionen;
    }
}
