namespace AVAUI.Spiegel
{
    partial class FormSpiegelPreiseingabe
    {
        /// <summary>
        /// Required designer variable.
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSpiegelPreiseingabe));
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxBieterNr = new LanbeVio.UiControls.AbisTextBox();
            this.textBoxBieterName = new LanbeVio.UiControls.AbisTextBox();
            this.buttonLueckentext = new LanbeVio.UiControls.AvaButton();
            this.buttonDiscount = new LanbeVio.UiControls.AvaButton();
            this.buttonCheckPreis = new LanbeVio.UiControls.AvaButton();
            this.groupBoxPreisInsertion = new System.Windows.Forms.GroupBox();
            this.checkBoxPositionsPreis = new System.Windows.Forms.CheckBox();
            this.checkBoxEinheitspreis = new System.Windows.Forms.CheckBox();
            this.checkBoxPreisanteile = new System.Windows.Forms.CheckBox();
            this.buttonKontaktdaten = new LanbeVio.UiControls.AvaButton();
            this.buttonPreisumrechnung = new LanbeVio.UiControls.AvaButton();
            this.avaProjektPreiseingabe = new AVALibrary.PreisspiegelUi.AvaProjektPreiseingabe();
            this.avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelBieter = new System.Windows.Forms.TableLayoutPanel();
            this.currencySelector = new AVALibrary.Localization.CurUi.CurrencySelector();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonNotiz = new LanbeVio.UiControls.AvaButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelBottomBar = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOkay = new LanbeVio.UiControls.AvaButton();
            this.buttonCancel = new LanbeVio.UiControls.AvaButton();
            this.buttonInputProtocol = new LanbeVio.UiControls.AvaButton();
            this.groupBoxPreisInsertion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanelBieter.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanelBottomBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(4, 16);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 7, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Bieter:";
            // 
            // textBoxBieterNr
            // 
            this.textBoxBieterNr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxBieterNr.Location = new System.Drawing.Point(73, 12);
            this.textBoxBieterNr.Name = "textBoxBieterNr";
            this.textBoxBieterNr.TabIndex = 1;
            this.textBoxBieterNr.TextChanged += new System.EventHandler(this.textBoxBieterNr_TextChanged);
            // 
            // textBoxBieterName
            // 
            this.textBoxBieterName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxBieterName.Enabled = false;
            this.textBoxBieterName.Location = new System.Drawing.Point(137, 12);
            this.textBoxBieterName.Name = "textBoxBieterName";
            this.textBoxBieterName.TabIndex = 2;
            // 
            // buttonLueckentext
            // 
            this.buttonLueckentext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonLueckentext.BackgroundImage")));
            this.buttonLueckentext.Image = global::AVAUI.Properties.Resources.PSP_MT_80_lücke;
            this.buttonLueckentext.Location = new System.Drawing.Point(92, 13);
            this.buttonLueckentext.Name = "buttonLueckentext";
            this.buttonLueckentext.Role = LanbeVio.UiControls.ButtonRole.SmallImage;
            this.buttonLueckentext.TabIndex = 29;
            this.buttonLueckentext.UseVisualStyleBackColor = true;
            this.buttonLueckentext.Click += new System.EventHandler(this.buttonLueckentext_Click);
            // 
            // buttonDiscount
            // 
            this.buttonDiscount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDiscount.BackgroundImage")));
            this.buttonDiscount.Image = global::AVAUI.Properties.Resources.PSP_MT_80_nachlässe;
            this.buttonDiscount.Location = new System.Drawing.Point(178, 13);
            this.buttonDiscount.Name = "buttonDiscount";
            this.buttonDiscount.Role = LanbeVio.UiControls.ButtonRole.SmallImage;
            this.buttonDiscount.TabIndex = 31;
            this.buttonDiscount.UseVisualStyleBackColor = true;
            this.buttonDiscount.Click += new System.EventHandler(this.buttonDiscount_Click);
            // 
            // buttonCheckPreis
            // 
            this.buttonCheckPreis.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCheckPreis.BackgroundImage")));
            this.buttonCheckPreis.Image = global::AVAUI.Properties.Resources.PSP_MT_80_preiskontrolle;
            this.buttonCheckPreis.Location = new System.Drawing.Point(350, 13);
            this.buttonCheckPreis.Name = "buttonCheckPreis";
            this.buttonCheckPreis.Role = LanbeVio.UiControls.ButtonRole.SmallImage;
            this.buttonCheckPreis.TabIndex = 32;
            this.buttonCheckPreis.UseVisualStyleBackColor = true;
            this.buttonCheckPreis.Click += new System.EventHandler(this.buttonCheckPreis_Click);
            // 
            // groupBoxPreisInsertion
            // 
            this.groupBoxPreisInsertion.Controls.Add(this.checkBoxPositionsPreis);
            this.groupBoxPreisInsertion.Controls.Add(this.checkBoxEinheitspreis);
            this.groupBoxPreisInsertion.Controls.Add(this.checkBoxPreisanteile);
            this.groupBoxPreisInsertion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPreisInsertion.Location = new System.Drawing.Point(1090, 2);
            this.groupBoxPreisInsertion.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxPreisInsertion.Name = "groupBoxPreisInsertion";
            this.groupBoxPreisInsertion.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxPreisInsertion.Size = new System.Drawing.Size(229, 96);
            this.groupBoxPreisInsertion.TabIndex = 34;
            this.groupBoxPreisInsertion.TabStop = false;
            this.groupBoxPreisInsertion.Text = "Preiseingabe";
            // 
            // checkBoxPositionsPreis
            // 
            this.checkBoxPositionsPreis.AutoSize = true;
            this.checkBoxPositionsPreis.Location = new System.Drawing.Point(13, 71);
            this.checkBoxPositionsPreis.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxPositionsPreis.Name = "checkBoxPositionsPreis";
            this.checkBoxPositionsPreis.Size = new System.Drawing.Size(98, 17);
            this.checkBoxPositionsPreis.TabIndex = 2;
            this.checkBoxPositionsPreis.Text = global::AVAUI.Properties.Resources.PositionspreisDefault;
            this.checkBoxPositionsPreis.UseVisualStyleBackColor = true;
            this.checkBoxPositionsPreis.CheckedChanged += new System.EventHandler(this.Preiseingabe_CheckedChanged);
            // 
            // checkBoxEinheitspreis
            // 
            this.checkBoxEinheitspreis.AutoSize = true;
            this.checkBoxEinheitspreis.Checked = true;
            this.checkBoxEinheitspreis.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEinheitspreis.Location = new System.Drawing.Point(13, 47);
            this.checkBoxEinheitspreis.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxEinheitspreis.Name = "checkBoxEinheitspreis";
            this.checkBoxEinheitspreis.Size = new System.Drawing.Size(92, 17);
            this.checkBoxEinheitspreis.TabIndex = 1;
            this.checkBoxEinheitspreis.Text = global::AVAUI.Properties.Resources.EinheitspreisDefault;
            this.checkBoxEinheitspreis.UseVisualStyleBackColor = true;
            this.checkBoxEinheitspreis.CheckedChanged += new System.EventHandler(this.Preiseingabe_CheckedChanged);
            // 
            // checkBoxPreisanteile
            // 
            this.checkBoxPreisanteile.AutoSize = true;
            this.checkBoxPreisanteile.Checked = true;
            this.checkBoxPreisanteile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPreisanteile.Location = new System.Drawing.Point(13, 23);
            this.checkBoxPreisanteile.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxPreisanteile.Name = "checkBoxPreisanteile";
            this.checkBoxPreisanteile.Size = new System.Drawing.Size(85, 17);
            this.checkBoxPreisanteile.TabIndex = 0;
            this.checkBoxPreisanteile.Text = "Preisanteile";
            this.checkBoxPreisanteile.UseVisualStyleBackColor = true;
            this.checkBoxPreisanteile.CheckedChanged += new System.EventHandler(this.Preiseingabe_CheckedChanged);
            // 
            // buttonKontaktdaten
            // 
            this.buttonKontaktdaten.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonKontaktdaten.BackgroundImage")));
            this.buttonKontaktdaten.Image = AVAUI.Properties.Resources.PSP_MT_80_kontaktdaten;
            this.buttonKontaktdaten.Location = new System.Drawing.Point(6, 13);
            this.buttonKontaktdaten.Name = "buttonKontaktdaten";
            this.buttonKontaktdaten.Role = LanbeVio.UiControls.ButtonRole.SmallImage;
            this.buttonKontaktdaten.TabIndex = 35;
            this.buttonKontaktdaten.UseVisualStyleBackColor = true;
            this.buttonKontaktdaten.Click += new System.EventHandler(this.buttonKontaktdaten_Click);
            // 
            // buttonPreisumrechnung
            // 
            this.buttonPreisumrechnung.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPreisumrechnung.BackgroundImage")));
            this.buttonPreisumrechnung.Image = AVAUI.Properties.Resources.PSP_MT_80_preisumrechnung;
            this.buttonPreisumrechnung.Location = new System.Drawing.Point(264, 13);
            this.buttonPreisumrechnung.Name = "buttonPreisumrechnung";
            this.buttonPreisumrechnung.Role = LanbeVio.UiControls.ButtonRole.SmallImage;
            this.buttonPreisumrechnung.TabIndex = 36;
            this.buttonPreisumrechnung.UseVisualStyleBackColor = true;
            this.buttonPreisumrechnung.Click += new System.EventHandler(this.buttonPreisumrechnung_Click);
            // 
            // avaProjektPreiseingabe
            // 
            this.avaProjektPreiseingabe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel.SetColumnSpan(this.avaProjektPreiseingabe, 3);
            this.avaProjektPreiseingabe.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.avaProjektPreiseingabe.Location = new System.Drawing.Point(0, 100);
            this.avaProjektPreiseingabe.Margin = new System.Windows.Forms.Padding(0);
            this.avaProjektPreiseingabe.Name = "avaProjektPreiseingabe";
            this.avaProjektPreiseingabe.Size = new System.Drawing.Size(1321, 494);
            this.avaProjektPreiseingabe.TabIndex = 0;
            // 
            // avaErrorProvider
            // 
            this.avaErrorProvider.ContainerControl = this;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 460F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 233F));
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelBieter, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.groupBoxPreisInsertion, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.avaProjektPreiseingabe, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.groupBox1, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelBottomBar, 0, 2);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(1321, 624);
            this.tableLayoutPanel.TabIndex = 37;
            // 
            // tableLayoutPanelBieter
            // 
            this.tableLayoutPanelBieter.ColumnCount = 3;
            this.tableLayoutPanelBieter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanelBieter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tableLayoutPanelBieter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBieter.Controls.Add(this.textBoxBieterName, 2, 1);
            this.tableLayoutPanelBieter.Controls.Add(this.currencySelector, 1, 2);
            this.tableLayoutPanelBieter.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanelBieter.Controls.Add(this.textBoxBieterNr, 1, 1);
            this.tableLayoutPanelBieter.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanelBieter.Controls.Add(this.buttonNotiz, 2, 3);
            this.tableLayoutPanelBieter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBieter.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelBieter.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelBieter.Name = "tableLayoutPanelBieter";
            this.tableLayoutPanelBieter.RowCount = 5;
            this.tableLayoutPanelBieter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanelBieter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelBieter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelBieter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelBieter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBieter.Size = new System.Drawing.Size(628, 100);
            this.tableLayoutPanelBieter.TabIndex = 38;
            // 
            // currencySelector
            // 
            this.tableLayoutPanelBieter.SetColumnSpan(this.currencySelector, 2);
            this.currencySelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currencySelector.Location = new System.Drawing.Point(74, 42);
            this.currencySelector.Margin = new System.Windows.Forms.Padding(3);
            this.currencySelector.MaximumSize = new System.Drawing.Size(0, 0);
            this.currencySelector.MinimumSize = new System.Drawing.Size(0, 0);
            this.currencySelector.Name = "currencySelector";
            this.currencySelector.Size = new System.Drawing.Size(171, 22);
            this.currencySelector.TabIndex = 39;
            this.currencySelector.Value = null;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 42);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 24);
            this.label2.TabIndex = 40;
            this.label2.Text = "Währung:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonNotiz
            // 
            this.buttonNotiz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNotiz.Location = new System.Drawing.Point(508, 73);
            this.buttonNotiz.Margin = new System.Windows.Forms.Padding(2);
            this.buttonNotiz.Name = "buttonNotiz";
            this.buttonNotiz.TabIndex = 41;
            this.buttonNotiz.Text = "Beschreibung";
            this.buttonNotiz.UseVisualStyleBackColor = true;
            this.buttonNotiz.Click += new System.EventHandler(this.buttonNotiz_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonCheckPreis);
            this.groupBox1.Controls.Add(this.buttonPreisumrechnung);
            this.groupBox1.Controls.Add(this.buttonKontaktdaten);
            this.groupBox1.Controls.Add(this.buttonLueckentext);
            this.groupBox1.Controls.Add(this.buttonDiscount);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(631, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(454, 94);
            this.groupBox1.TabIndex = 39;
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanelBottomBar
            // 
            this.tableLayoutPanelBottomBar.ColumnCount = 4;
            this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanelBottomBar, 3);
            this.tableLayoutPanelBottomBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
            this.tableLayoutPanelBottomBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBottomBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelBottomBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelBottomBar.Controls.Add(this.buttonOkay, 2, 0);
            this.tableLayoutPanelBottomBar.Controls.Add(this.buttonCancel, 3, 0);
            this.tableLayoutPanelBottomBar.Controls.Add(this.buttonInputProtocol, 0, 0);
            this.tableLayoutPanelBottomBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBottomBar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelBottomBar.Location = new System.Drawing.Point(0, 594);
            this.tableLayoutPanelBottomBar.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelBottomBar.Name = "tableLayoutPanelBottomBar";
            this.tableLayoutPanelBottomBar.RowCount = 1;
            this.tableLayoutPanelBottomBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBottomBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelBottomBar.Size = new System.Drawing.Size(1321, 30);
            this.tableLayoutPanelBottomBar.TabIndex = 40;
            // 
            // buttonOkay
            // 
            this.buttonOkay.Location = new System.Drawing.Point(1112, 3);
            this.buttonOkay.Name = "buttonOkay";
            this.buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonOkay.TabIndex = 0;
            this.buttonOkay.Text = "Okay";
            this.buttonOkay.UseVisualStyleBackColor = true;
            this.buttonOkay.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(1218, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonInputProtocol
            // 
            this.buttonInputProtocol.Location = new System.Drawing.Point(3, 3);
            this.buttonInputProtocol.Name = "buttonInputProtocol";
            this.buttonInputProtocol.Role = LanbeVio.UiControls.ButtonRole.Cancel;
            this.buttonInputProtocol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonInputProtocol.TabIndex = 36;
            this.buttonInputProtocol.Text = "Eingabe-Protokoll";
            this.buttonInputProtocol.UseVisualStyleBackColor = true;
            this.buttonInputProtocol.Click += new System.EventHandler(this.buttonInputProtocol_Click);
            // 
            // FormSpiegelPreiseingabe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(1321, 624);
            this.Controls.Add(this.tableLayoutPanel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1140, 663);
            this.Name = "FormSpiegelPreiseingabe";
            this.Text = "Preiseingabe";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSpiegelPreiseingabe_FormClosing);
            this.Load += new System.EventHandler(this.FormSpiegelPreiseingabe_Load);
            this.groupBoxPreisInsertion.ResumeLayout(false);
            this.groupBoxPreisInsertion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanelBieter.ResumeLayout(false);
            this.tableLayoutPanelBieter.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanelBottomBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private LanbeVio.UiControls.AbisTextBox textBoxBieterNr;
        private LanbeVio.UiControls.AbisTextBox textBoxBieterName;
        private LanbeVio.UiControls.AvaButton buttonLueckentext;
        private LanbeVio.UiControls.AvaButton buttonDiscount;
        private LanbeVio.UiControls.AvaButton buttonCheckPreis;
        private System.Windows.Forms.GroupBox groupBoxPreisInsertion;
        private System.Windows.Forms.CheckBox checkBoxPositionsPreis;
        private System.Windows.Forms.CheckBox checkBoxEinheitspreis;
        private System.Windows.Forms.CheckBox checkBoxPreisanteile;
        private LanbeVio.UiControls.AvaButton buttonKontaktdaten;
        private AVALibrary.PreisspiegelUi.AvaProjektPreiseingabe avaProjektPreiseingabe;
        private LanbeVio.UiControls.AvaErrorProvider avaErrorProvider;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBieter;
        private AVALibrary.Localization.CurUi.CurrencySelector currencySelector;
        private LanbeVio.UiControls.AvaButton buttonPreisumrechnung;
        private LanbeVio.UiControls.AvaButton buttonInputProtocol;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBottomBar;
        private LanbeVio.UiControls.AvaButton buttonOkay;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private LanbeVio.UiControls.AvaButton buttonNotiz;
    }
}
