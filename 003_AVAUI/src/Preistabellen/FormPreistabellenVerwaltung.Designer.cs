namespace AVAUI.Preistabellen
{
    partial class FormPreistabellenVerwaltung
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPreistabellenVerwaltung));
            this.checkBoxProject = new System.Windows.Forms.CheckBox();
            this.checkBoxPreisZero = new System.Windows.Forms.CheckBox();
            this.buttonOK = new LanbeVio.UiControls.AvaButton();
            this.labelSelectPreisTable = new System.Windows.Forms.Label();
            this.preisIndexControl = new AVALibrary.PreistabelleUi.PreisIndexControl();
            this._positionstextBrowser = new AVALibrary.TextBrowser.PositionstextBrowser();
            this.priceTableSelector = new AVALibrary.PreistabelleUi.PreistabelleSelector();
            this.lbSelector = new AVALibrary.LbUi.LbSelector();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.filterControl = new LanbeVio.UiControls.FilterControl();
            this.buttonCancel = new LanbeVio.UiControls.AvaButton();
            this.textBoxCount = new LanbeVio.UiControls.AbisTextBox();
            this.groupBoxInput = new System.Windows.Forms.GroupBox();
            this.radioButtonEinheitspreise = new System.Windows.Forms.RadioButton();
            this.radioButtonPreisanteile = new System.Windows.Forms.RadioButton();
            this.buttonSearch = new LanbeVio.UiControls.AvaButton();
            this.menuStrip = new LanbeVio.UiControls.AvaMenuStrip();
            this.tsmiEinfuegen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEinfuegenPreistabelleMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEinfuegenPreisimportStandardkalkulation = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBearbeiten = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBearbeitenPreisumrechnung = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBearbeitenPreishistorie = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPreisindexBasissprung = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWechelzurKalkulationAlt = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.groupBoxInput.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxProject
            // 
            this.checkBoxProject.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxProject.AutoSize = true;
            this.checkBoxProject.Location = new System.Drawing.Point(4, 71);
            this.checkBoxProject.Margin = new System.Windows.Forms.Padding(4, 2, 2, 2);
            this.checkBoxProject.Name = "checkBoxProject";
            this.checkBoxProject.Size = new System.Drawing.Size(169, 19);
            this.checkBoxProject.TabIndex = 38;
            this.checkBoxProject.Text = "Nur LV-Positionen anzeigen";
            this.checkBoxProject.UseVisualStyleBackColor = true;
            this.checkBoxProject.CheckedChanged += new System.EventHandler(this.checkBoxProject_CheckedChanged);
            // 
            // checkBoxPreisZero
            // 
            this.checkBoxPreisZero.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxPreisZero.AutoSize = true;
            this.checkBoxPreisZero.Location = new System.Drawing.Point(179, 71);
            this.checkBoxPreisZero.Margin = new System.Windows.Forms.Padding(4, 2, 2, 2);
            this.checkBoxPreisZero.Name = "checkBoxPreisZero";
            this.checkBoxPreisZero.Size = new System.Drawing.Size(152, 19);
            this.checkBoxPreisZero.TabIndex = 39;
            this.checkBoxPreisZero.Text = "Nur Nullpreise anzeigen";
            this.checkBoxPreisZero.UseVisualStyleBackColor = true;
            this.checkBoxPreisZero.CheckedChanged += new System.EventHandler(this.checkBoxPreisZero_CheckedChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(3, 3);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 44;
            this.buttonOK.Text = "Okay";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelSelectPreisTable
            // 
            this.labelSelectPreisTable.AutoSize = true;
            this.labelSelectPreisTable.ForeColor = System.Drawing.Color.Red;
            this.labelSelectPreisTable.Location = new System.Drawing.Point(295, 47);
            this.labelSelectPreisTable.Name = "labelSelectPreisTable";
            this.labelSelectPreisTable.Size = new System.Drawing.Size(0, 15);
            this.labelSelectPreisTable.TabIndex = 46;
            // 
            // preisIndexControl
            // 
            this.preisIndexControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.preisIndexControl.Location = new System.Drawing.Point(571, 3);
            this.preisIndexControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.preisIndexControl.Name = "preisIndexControl";
            this.tableLayoutPanel.SetRowSpan(this.preisIndexControl, 2);
            this.preisIndexControl.Size = new System.Drawing.Size(355, 55);
            this.preisIndexControl.TabIndex = 50;
            this.preisIndexControl.Visible = false;
            this.preisIndexControl.PreisIndexChanged += new System.EventHandler(this.PreisIndexChanged);
            // 
            // _positionstextBrowser
            // 
            this.tableLayoutPanel.SetColumnSpan(this._positionstextBrowser, 6);
            this._positionstextBrowser.CurrentTextCol = null;
            this._positionstextBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this._positionstextBrowser.EnableLbSelection = false;
            this._positionstextBrowser.GlobalSearchActive = false;
            this._positionstextBrowser.Location = new System.Drawing.Point(5, 95);
            this._positionstextBrowser.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this._positionstextBrowser.MinimumSize = new System.Drawing.Size(0, 0);
            this._positionstextBrowser.Name = "_positionstextBrowser";
            this._positionstextBrowser.PriceTable = null;
            this._positionstextBrowser.ShowTemplate = false;
            this._positionstextBrowser.Size = new System.Drawing.Size(1081, 443);
            this._positionstextBrowser.TabIndex = 51;
            this._positionstextBrowser.Load += new System.EventHandler(this.leistungsbuchBrowser_Load);
            // 
            // priceTableSelector
            // 
            this.priceTableSelector.AllowCreateNew = false;
            this.tableLayoutPanel.SetColumnSpan(this.priceTableSelector, 3);
            this.priceTableSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.priceTableSelector.Location = new System.Drawing.Point(3, 34);
            this.priceTableSelector.MinimumSize = new System.Drawing.Size(0, 0);
            this.priceTableSelector.Name = "priceTableSelector";
            this.priceTableSelector.Size = new System.Drawing.Size(420, 28);
            this.priceTableSelector.TabIndex = 52;
            this.priceTableSelector.Value = null;
            this.priceTableSelector.UpdatePreistabelle += new System.EventHandler<LanbeVio.EventArgsTyped<LanbeVio.DataTypes.Preis.Preistabelle>>(this.UpdatePreistabelle);
            // 
            // lbSelector
            // 
            this.lbSelector.AllowCreateNew = true;
            this.tableLayoutPanel.SetColumnSpan(this.lbSelector, 3);
            this.lbSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSelector.Location = new System.Drawing.Point(3, 3);
            this.lbSelector.Name = "lbSelector";
            this.lbSelector.SelectorMode = AVALibrary.LbUi.LbSelector.LbSelectorMode.ModelRequired;
            this.lbSelector.Size = new System.Drawing.Size(420, 25);
            this.lbSelector.TabIndex = 53;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 6;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelButtons, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.filterControl, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.lbSelector, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.priceTableSelector, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.checkBoxProject, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.checkBoxPreisZero, 1, 2);
            this.tableLayoutPanel.Controls.Add(this._positionstextBrowser, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.textBoxCount, 5, 2);
            this.tableLayoutPanel.Controls.Add(this.groupBoxInput, 4, 0);
            this.tableLayoutPanel.Controls.Add(this.preisIndexControl, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonSearch, 2, 2);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(1091, 571);
            this.tableLayoutPanel.TabIndex = 54;
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelButtons.AutoSize = true;
            this.tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanelButtons, 6);
            this.tableLayoutPanelButtons.ColumnCount = 2;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.Controls.Add(this.buttonOK, 0, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 1;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.TabIndex = 44;
            // 
            // filterControl
            // 
            this.filterControl.ButtonNextEnabled = false;
            this.filterControl.Delay = 3000;
            this.filterControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterControl.Location = new System.Drawing.Point(431, 65);
            this.filterControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.filterControl.Name = "filterControl";
            this.filterControl.Size = new System.Drawing.Size(495, 24);
            this.filterControl.TabIndex = 57;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(109, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 45;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxCount
            // 
            this.textBoxCount.Location = new System.Drawing.Point(988, 65);
            this.textBoxCount.Name = "textBoxCount";
            this.textBoxCount.ReadOnly = true;
            this.textBoxCount.Size = new System.Drawing.Size(100, 24);
            this.textBoxCount.TabIndex = 56;
            // 
            // groupBoxInput
            // 
            this.tableLayoutPanel.SetColumnSpan(this.groupBoxInput, 2);
            this.groupBoxInput.Controls.Add(this.radioButtonEinheitspreise);
            this.groupBoxInput.Controls.Add(this.radioButtonPreisanteile);
            this.groupBoxInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxInput.Location = new System.Drawing.Point(934, 3);
            this.groupBoxInput.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.groupBoxInput.Name = "groupBoxInput";
            this.groupBoxInput.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tableLayoutPanel.SetRowSpan(this.groupBoxInput, 2);
            this.groupBoxInput.Size = new System.Drawing.Size(154, 56);
            this.groupBoxInput.TabIndex = 59;
            this.groupBoxInput.TabStop = false;
            this.groupBoxInput.Text = "Preiseingabe";
            // 
            // radioButtonEinheitspreise
            // 
            this.radioButtonEinheitspreise.AutoSize = true;
            this.radioButtonEinheitspreise.Location = new System.Drawing.Point(22, 37);
            this.radioButtonEinheitspreise.Name = "radioButtonEinheitspreise";
            this.radioButtonEinheitspreise.Size = new System.Drawing.Size(97, 19);
            this.radioButtonEinheitspreise.TabIndex = 1;
            this.radioButtonEinheitspreise.TabStop = true;
            this.radioButtonEinheitspreise.Text = "Einheitspreise";
            this.radioButtonEinheitspreise.UseVisualStyleBackColor = true;
            // 
            // radioButtonPreisanteile
            // 
            this.radioButtonPreisanteile.AutoSize = true;
            this.radioButtonPreisanteile.Location = new System.Drawing.Point(22, 16);
            this.radioButtonPreisanteile.Name = "radioButtonPreisanteile";
            this.radioButtonPreisanteile.Size = new System.Drawing.Size(85, 19);
            this.radioButtonPreisanteile.TabIndex = 0;
            this.radioButtonPreisanteile.TabStop = true;
            this.radioButtonPreisanteile.Text = "Preisanteile";
            this.radioButtonPreisanteile.UseVisualStyleBackColor = true;
            // 
            // buttonSearch
            // 
            this.buttonSearch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearch.Image")));
            this.buttonSearch.Location = new System.Drawing.Point(388, 65);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Role = LanbeVio.UiControls.ButtonRole.FilterButton;
            this.buttonSearch.TabIndex = 60;
            this.buttonSearch.UseVisualStyleBackColor = true;
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiEinfuegen,
            this.tsmiBearbeiten,
            this.tsmiWechelzurKalkulationAlt});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.menuStrip.Size = new System.Drawing.Size(1091, 24);
            this.menuStrip.TabIndex = 55;
            this.menuStrip.Text = "menuStrip1";
            // 
            // tsmiEinfuegen
            // 
            this.tsmiEinfuegen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiEinfuegenPreistabelleMerge,
            this.tsmiEinfuegenPreisimportStandardkalkulation});
            this.tsmiEinfuegen.Name = "tsmiEinfuegen";
            this.tsmiEinfuegen.Size = new System.Drawing.Size(66, 20);
            this.tsmiEinfuegen.Text = "Einfügen";
            // 
            // tsmiEinfuegenPreistabelleMerge
            // 
            this.tsmiEinfuegenPreistabelleMerge.Name = "tsmiEinfuegenPreistabelleMerge";
            this.tsmiEinfuegenPreistabelleMerge.Size = new System.Drawing.Size(298, 22);
            this.tsmiEinfuegenPreistabelleMerge.Text = "Preistabellen zusammenführen ...";
            this.tsmiEinfuegenPreistabelleMerge.Click += new System.EventHandler(this.tsmiEinfuegenPreistabelleMerge_Click);
            // 
            // tsmiEinfuegenPreisimportStandardkalkulation
            // 
            this.tsmiEinfuegenPreisimportStandardkalkulation.Name = "tsmiEinfuegenPreisimportStandardkalkulation";
            this.tsmiEinfuegenPreisimportStandardkalkulation.Size = new System.Drawing.Size(298, 22);
            this.tsmiEinfuegenPreisimportStandardkalkulation.Text = "Preise aus Standardkalkulation Hochbau ...";
            this.tsmiEinfuegenPreisimportStandardkalkulation.Click += new System.EventHandler(this.tsmiEinfuegenPreisimportStandardkalkulation_Click);
            // 
            // tsmiBearbeiten
            // 
            this.tsmiBearbeiten.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiBearbeitenPreisumrechnung,
            this.tsmiBearbeitenPreishistorie,
            this.tsmiPreisindexBasissprung});
            this.tsmiBearbeiten.Name = "tsmiBearbeiten";
            this.tsmiBearbeiten.Size = new System.Drawing.Size(75, 20);
            this.tsmiBearbeiten.Text = "Bearbeiten";
            // 
            // tsmiBearbeitenPreisumrechnung
            // 
            this.tsmiBearbeitenPreisumrechnung.Name = "tsmiBearbeitenPreisumrechnung";
            this.tsmiBearbeitenPreisumrechnung.Size = new System.Drawing.Size(242, 22);
            this.tsmiBearbeitenPreisumrechnung.Text = "Preisumrechnung";
            this.tsmiBearbeitenPreisumrechnung.Click += new System.EventHandler(this.tsmiBearbeitenPreisumrechnung_Click);
            // 
            // tsmiBearbeitenPreishistorie
            // 
            this.tsmiBearbeitenPreishistorie.Name = "tsmiBearbeitenPreishistorie";
            this.tsmiBearbeitenPreishistorie.Size = new System.Drawing.Size(242, 22);
            this.tsmiBearbeitenPreishistorie.Text = "Preishistorie ...";
            this.tsmiBearbeitenPreishistorie.Click += new System.EventHandler(this.tsmiBearbeitenPreishistorie_Click);
            // 
            // tsmiPreisindexBasissprung
            // 
            this.tsmiPreisindexBasissprung.Name = "tsmiPreisindexBasissprung";
            this.tsmiPreisindexBasissprung.Size = new System.Drawing.Size(242, 22);
            this.tsmiPreisindexBasissprung.Text = "Preisindex auf 100 (Basissprung)";
            this.tsmiPreisindexBasissprung.Click += new System.EventHandler(this.tsmiPreisindexBasissprung_Click);
            // 
            // tsmiWechelzurKalkulationAlt
            // 
            this.tsmiWechelzurKalkulationAlt.Name = "tsmiWechelzurKalkulationAlt";
            this.tsmiWechelzurKalkulationAlt.Size = new System.Drawing.Size(168, 20);
            this.tsmiWechelzurKalkulationAlt.Text = "Wechsel zur Kalkulation (alt)";
            this.tsmiWechelzurKalkulationAlt.Visible = false;
            this.tsmiWechelzurKalkulationAlt.Click += new System.EventHandler(this.tsmiWechelzurKalkulationAlt_Click);
            // 
            // FormPreistabellenVerwaltung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1091, 595);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.labelSelectPreisTable);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(990, 634);
            this.Name = "FormPreistabellenVerwaltung";
            this.Text = "Preistabellenverwaltung";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPreistabellenVerwaltung_FormClosing);
            this.Load += new System.EventHandler(this.FormPreistabellenVerwaltung_Load);
            this.Shown += new System.EventHandler(this.FormPreistabellenVerwaltung_Shown);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.groupBoxInput.ResumeLayout(false);
            this.groupBoxInput.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxProject;
        private System.Windows.Forms.CheckBox checkBoxPreisZero;
        private LanbeVio.UiControls.AvaButton buttonOK;
        private System.Windows.Forms.Label labelSelectPreisTable;
        private AVALibrary.TextBrowser.PositionstextBrowser _positionstextBrowser;
        private AVALibrary.PreistabelleUi.PreisIndexControl preisIndexControl;
        private AVALibrary.PreistabelleUi.PreistabelleSelector priceTableSelector;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private AVALibrary.LbUi.LbSelector lbSelector;
        private LanbeVio.UiControls.FilterControl filterControl;
        private LanbeVio.UiControls.AbisTextBox textBoxCount;
        private System.Windows.Forms.GroupBox groupBoxInput;
        private System.Windows.Forms.RadioButton radioButtonEinheitspreise;
        private System.Windows.Forms.RadioButton radioButtonPreisanteile;
        private LanbeVio.UiControls.AvaMenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmiWechelzurKalkulationAlt;
        private LanbeVio.UiControls.AvaButton buttonSearch;
        private System.Windows.Forms.ToolStripMenuItem tsmiBearbeiten;
        private System.Windows.Forms.ToolStripMenuItem tsmiBearbeitenPreisumrechnung;
        private System.Windows.Forms.ToolStripMenuItem tsmiEinfuegen;
        private System.Windows.Forms.ToolStripMenuItem tsmiEinfuegenPreistabelleMerge;
        private System.Windows.Forms.ToolStripMenuItem tsmiEinfuegenPreisimportStandardkalkulation;
        private System.Windows.Forms.ToolStripMenuItem tsmiBearbeitenPreishistorie;
        private System.Windows.Forms.ToolStripMenuItem tsmiPreisindexBasissprung;
    }
}
