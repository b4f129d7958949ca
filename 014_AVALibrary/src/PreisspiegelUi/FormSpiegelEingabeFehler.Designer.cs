namespace AVALibrary.PreisspiegelUi
{
    partial class FormSpiegelEingabeFehler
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelPa1 = new System.Windows.Forms.Label();
            this.textBoxPa1 = new LanbeVio.UiControls.AbisPriceTextBox();
            this.labelWasPa1 = new System.Windows.Forms.Label();
            this.labelPa2 = new System.Windows.Forms.Label();
            this.textBoxPa2 = new LanbeVio.UiControls.AbisPriceTextBox();
            this.labelWasPa2 = new System.Windows.Forms.Label();
            this.labelPa3 = new System.Windows.Forms.Label();
            this.textBoxPa3 = new LanbeVio.UiControls.AbisPriceTextBox();
            this.labelWasPa3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxEinheitpreis = new LanbeVio.UiControls.AbisPriceTextBox();
            this.labelWasEhP = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxPositionspreis = new LanbeVio.UiControls.AbisPriceTextBox();
            this.labelWasPp = new System.Windows.Forms.Label();
            this.labelMenge = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOK = new LanbeVio.UiControls.AvaButton();
            this.buttonNo = new LanbeVio.UiControls.AvaButton();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.tableLayoutPanel.SetColumnSpan(this.groupBox1, 2);
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox1.Size = new System.Drawing.Size(352, 245);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Preisvorschlag";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.flowLayoutPanel1.Controls.Add(this.labelPa1);
            this.flowLayoutPanel1.Controls.Add(this.textBoxPa1);
            this.flowLayoutPanel1.Controls.Add(this.labelWasPa1);
            this.flowLayoutPanel1.Controls.Add(this.labelPa2);
            this.flowLayoutPanel1.Controls.Add(this.textBoxPa2);
            this.flowLayoutPanel1.Controls.Add(this.labelWasPa2);
            this.flowLayoutPanel1.Controls.Add(this.labelPa3);
            this.flowLayoutPanel1.Controls.Add(this.textBoxPa3);
            this.flowLayoutPanel1.Controls.Add(this.labelWasPa3);
            this.flowLayoutPanel1.Controls.Add(this.label4);
            this.flowLayoutPanel1.Controls.Add(this.textBoxEinheitpreis);
            this.flowLayoutPanel1.Controls.Add(this.labelWasEhP);
            this.flowLayoutPanel1.Controls.Add(this.label5);
            this.flowLayoutPanel1.Controls.Add(this.textBoxPositionspreis);
            this.flowLayoutPanel1.Controls.Add(this.labelWasPp);
            this.flowLayoutPanel1.Controls.Add(this.labelMenge);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(10, 22);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 7, 4, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(330, 217);
            this.flowLayoutPanel1.TabIndex = 16;
            // 
            // labelPa1
            // 
            this.labelPa1.Location = new System.Drawing.Point(4, 7);
            this.labelPa1.Margin = new System.Windows.Forms.Padding(4, 7, 4, 3);
            this.labelPa1.Name = "labelPa1";
            this.labelPa1.Size = new System.Drawing.Size(88, 15);
            this.labelPa1.TabIndex = 0;
            this.labelPa1.Text = "Preisanteil 1:";
            // 
            // textBoxPa1
            // 
            this.textBoxPa1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
            this.textBoxPa1.DecimalDigits = 2;
            this.textBoxPa1.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxPa1.DelayedTextChangedTimeout = 3000;
            this.textBoxPa1.InputMask = LanbeVio.UiControls.TextBoxInputMask.Number;
            this.textBoxPa1.Location = new System.Drawing.Point(99, 3);
            this.textBoxPa1.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxPa1.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxPa1.Name = "textBoxPa1";
            this.textBoxPa1.Size = new System.Drawing.Size(139, 24);
            this.textBoxPa1.TabIndex = 3;
            this.textBoxPa1.UserInputChanged += new System.EventHandler(this.textBoxPreis_TextChanged);
            // 
            // labelWasPa1
            // 
            this.labelWasPa1.AutoSize = true;
            this.labelWasPa1.Location = new System.Drawing.Point(243, 7);
            this.labelWasPa1.Margin = new System.Windows.Forms.Padding(2, 7, 2, 0);
            this.labelWasPa1.Name = "labelWasPa1";
            this.labelWasPa1.Size = new System.Drawing.Size(38, 15);
            this.labelWasPa1.TabIndex = 12;
            this.labelWasPa1.Text = "label2";
            // 
            // labelPa2
            // 
            this.labelPa2.Location = new System.Drawing.Point(4, 36);
            this.labelPa2.Margin = new System.Windows.Forms.Padding(4, 7, 4, 3);
            this.labelPa2.Name = "labelPa2";
            this.labelPa2.Size = new System.Drawing.Size(88, 15);
            this.labelPa2.TabIndex = 1;
            this.labelPa2.Text = "Preisanteil 2:";
            // 
            // textBoxPa2
            // 
            this.textBoxPa2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
            this.textBoxPa2.DecimalDigits = 2;
            this.textBoxPa2.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxPa2.DelayedTextChangedTimeout = 3000;
            this.textBoxPa2.InputMask = LanbeVio.UiControls.TextBoxInputMask.Number;
            this.textBoxPa2.Location = new System.Drawing.Point(99, 32);
            this.textBoxPa2.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxPa2.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxPa2.Name = "textBoxPa2";
            this.textBoxPa2.Size = new System.Drawing.Size(139, 24);
            this.textBoxPa2.TabIndex = 4;
            this.textBoxPa2.UserInputChanged += new System.EventHandler(this.textBoxPreis_TextChanged);
            // 
            // labelWasPa2
            // 
            this.labelWasPa2.AutoSize = true;
            this.labelWasPa2.Location = new System.Drawing.Point(243, 36);
            this.labelWasPa2.Margin = new System.Windows.Forms.Padding(2, 7, 2, 0);
            this.labelWasPa2.Name = "labelWasPa2";
            this.labelWasPa2.Size = new System.Drawing.Size(38, 15);
            this.labelWasPa2.TabIndex = 13;
            this.labelWasPa2.Text = "label2";
            // 
            // labelPa3
            // 
            this.labelPa3.Location = new System.Drawing.Point(4, 65);
            this.labelPa3.Margin = new System.Windows.Forms.Padding(4, 7, 4, 3);
            this.labelPa3.Name = "labelPa3";
            this.labelPa3.Size = new System.Drawing.Size(88, 15);
            this.labelPa3.TabIndex = 8;
            this.labelPa3.Text = "Preisanteil 3:";
            // 
            // textBoxPa3
            // 
            this.textBoxPa3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
            this.textBoxPa3.DecimalDigits = 2;
            this.textBoxPa3.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxPa3.DelayedTextChangedTimeout = 3000;
            this.textBoxPa3.InputMask = LanbeVio.UiControls.TextBoxInputMask.Number;
            this.textBoxPa3.Location = new System.Drawing.Point(99, 61);
            this.textBoxPa3.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxPa3.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxPa3.Name = "textBoxPa3";
            this.textBoxPa3.Size = new System.Drawing.Size(139, 24);
            this.textBoxPa3.TabIndex = 9;
            this.textBoxPa3.UserInputChanged += new System.EventHandler(this.textBoxPreis_TextChanged);
            // 
            // labelWasPa3
            // 
            this.labelWasPa3.AutoSize = true;
            this.labelWasPa3.Location = new System.Drawing.Point(243, 65);
            this.labelWasPa3.Margin = new System.Windows.Forms.Padding(2, 7, 2, 0);
            this.labelWasPa3.Name = "labelWasPa3";
            this.labelWasPa3.Size = new System.Drawing.Size(38, 15);
            this.labelWasPa3.TabIndex = 14;
            this.labelWasPa3.Text = "label2";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(4, 117);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 30, 4, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 15);
            this.label4.TabIndex = 2;
            this.label4.Text = "Einheitspreis:";
            // 
            // textBoxEinheitpreis
            // 
            this.textBoxEinheitpreis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
            this.textBoxEinheitpreis.DecimalDigits = 2;
            this.textBoxEinheitpreis.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxEinheitpreis.DelayedTextChangedTimeout = 3000;
            this.textBoxEinheitpreis.InputMask = LanbeVio.UiControls.TextBoxInputMask.Number;
            this.textBoxEinheitpreis.Location = new System.Drawing.Point(100, 114);
            this.textBoxEinheitpreis.Margin = new System.Windows.Forms.Padding(4, 27, 4, 3);
            this.textBoxEinheitpreis.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxEinheitpreis.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxEinheitpreis.Name = "textBoxEinheitpreis";
            this.textBoxEinheitpreis.Size = new System.Drawing.Size(139, 24);
            this.textBoxEinheitpreis.TabIndex = 5;
            this.textBoxEinheitpreis.TextChanged += new System.EventHandler(this.textBoxPreis_TextChanged);
            // 
            // labelWasEhP
            // 
            this.labelWasEhP.AutoSize = true;
            this.labelWasEhP.Location = new System.Drawing.Point(245, 117);
            this.labelWasEhP.Margin = new System.Windows.Forms.Padding(2, 30, 2, 0);
            this.labelWasEhP.Name = "labelWasEhP";
            this.labelWasEhP.Size = new System.Drawing.Size(38, 15);
            this.labelWasEhP.TabIndex = 10;
            this.labelWasEhP.Text = "label2";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(4, 147);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 7, 4, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 15);
            this.label5.TabIndex = 6;
            this.label5.Text = "Positionspreis:";
            // 
            // textBoxPositionspreis
            // 
            this.textBoxPositionspreis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
            this.textBoxPositionspreis.DecimalDigits = 2;
            this.textBoxPositionspreis.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxPositionspreis.DelayedTextChangedTimeout = 3000;
            this.textBoxPositionspreis.InputMask = LanbeVio.UiControls.TextBoxInputMask.Number;
            this.textBoxPositionspreis.Location = new System.Drawing.Point(99, 143);
            this.textBoxPositionspreis.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxPositionspreis.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxPositionspreis.Name = "textBoxPositionspreis";
            this.textBoxPositionspreis.Size = new System.Drawing.Size(139, 24);
            this.textBoxPositionspreis.TabIndex = 7;
            this.textBoxPositionspreis.TextChanged += new System.EventHandler(this.textBoxPreis_TextChanged);
            // 
            // labelWasPp
            // 
            this.labelWasPp.AutoSize = true;
            this.labelWasPp.Location = new System.Drawing.Point(243, 147);
            this.labelWasPp.Margin = new System.Windows.Forms.Padding(2, 7, 2, 0);
            this.labelWasPp.Name = "labelWasPp";
            this.labelWasPp.Size = new System.Drawing.Size(38, 15);
            this.labelWasPp.TabIndex = 11;
            this.labelWasPp.Text = "label2";
            // 
            // labelMenge
            // 
            this.labelMenge.AutoSize = true;
            this.labelMenge.Location = new System.Drawing.Point(4, 176);
            this.labelMenge.Margin = new System.Windows.Forms.Padding(4, 7, 4, 3);
            this.labelMenge.Name = "labelMenge";
            this.labelMenge.Size = new System.Drawing.Size(44, 15);
            this.labelMenge.TabIndex = 15;
            this.labelMenge.Text = "Menge";
            // 
            // label1
            // 
            this.tableLayoutPanel.SetColumnSpan(this.label1, 2);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 251);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(352, 52);
            this.label1.TabIndex = 1;
            this.label1.Text = "Preisanteile, Einheitspreis, und Positionspreis stimmen nicht zusammen. Aufnehmen" +
    " ins Fehlerprotokoll ?";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(149, 306);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "Ja";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonYes_Click);
            // 
            // buttonNo
            // 
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNo.Location = new System.Drawing.Point(255, 306);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.TabIndex = 3;
            this.buttonNo.Text = "Nein";
            this.buttonNo.UseVisualStyleBackColor = true;
            this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonOK, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.buttonNo, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(358, 333);
            this.tableLayoutPanel.TabIndex = 4;
            // 
            // FormSpiegelEingabeFehler
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonNo;
            this.ClientSize = new System.Drawing.Size(358, 333);
            this.Controls.Add(this.tableLayoutPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(374, 372);
            this.Name = "FormSpiegelEingabeFehler";
            this.Text = "Fehler";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSpiegelEingabeFehler_FormClosing);
            this.Load += new System.EventHandler(this.FormPromptPreisError_Load);
            this.groupBox1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxEinheitpreis;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxPa2;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxPa1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelPa2;
        private System.Windows.Forms.Label labelPa1;
        private System.Windows.Forms.Label label1;
        private LanbeVio.UiControls.AvaButton buttonOK;
        private LanbeVio.UiControls.AvaButton buttonNo;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxPositionspreis;
        private System.Windows.Forms.Label label5;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxPa3;
        private System.Windows.Forms.Label labelPa3;
        private System.Windows.Forms.Label labelWasPp;
        private System.Windows.Forms.Label labelWasEhP;
        private System.Windows.Forms.Label labelWasPa3;
        private System.Windows.Forms.Label labelWasPa2;
        private System.Windows.Forms.Label labelWasPa1;
        private System.Windows.Forms.Label labelMenge;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
