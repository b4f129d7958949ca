namespace AVALibrary.ExchangeUi;

partial class FormProjektdatenGaeb : LanbeVio.UiControls.AvaForm
{
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCancel = new LanbeVio.UiControls.AvaButton();
            this.buttonOkay = new LanbeVio.UiControls.AvaButton();
            this.projektdatenGaebControl = new AVALibrary.ExchangeUi.ProjektdatenGaebControl();
            this.tableLayoutPanelActionBar = new System.Windows.Forms.TableLayoutPanel();

        this.tableLayoutPanelMain.SuspendLayout();
        this.tableLayoutPanelActionBar.SuspendLayout();
        this.SuspendLayout();

            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.projektdatenGaebControl, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelActionBar, 0, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(1086, 726);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // projektdatenGaebControl
            // 
            this.projektdatenGaebControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projektdatenGaebControl.Location = new System.Drawing.Point(0, 0);
            this.projektdatenGaebControl.Margin = new System.Windows.Forms.Padding(0);
            this.projektdatenGaebControl.MinimumSize = new System.Drawing.Size(0, 0);
            this.projektdatenGaebControl.Name = "projektdatenGaebControl";
            this.projektdatenGaebControl.Size = new System.Drawing.Size(1102, 695);
            this.projektdatenGaebControl.TabIndex = 0;
            // 
            // tableLayoutPanelActionBar
            // 
            this.tableLayoutPanelActionBar.AutoSize = true;
            this.tableLayoutPanelActionBar.ColumnCount = 3;
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelActionBar.Controls.Add(this.buttonOkay, 1, 0);
            this.tableLayoutPanelActionBar.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelActionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelActionBar.Location = new System.Drawing.Point(0, 693);
            this.tableLayoutPanelActionBar.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
            this.tableLayoutPanelActionBar.RowCount = 1;
            this.tableLayoutPanelActionBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelActionBar.Size = new System.Drawing.Size(1086, 33);
            this.tableLayoutPanelActionBar.TabIndex = 1;

            this.buttonOkay.Location = new System.Drawing.Point(841, 3);
            this.buttonOkay.Name = "buttonOkay";
            this.buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonOkay.TabIndex = 19;
            this.buttonOkay.Text = "Okay";
            this.buttonOkay.UseVisualStyleBackColor = true;
            this.buttonOkay.Click += new System.EventHandler(this.buttonOkay_Click);
            
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(965, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.TabIndex = 20;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // FormProjektdatenGAEB
            //
            this.AcceptButton = this.buttonOkay;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(1086, 726);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.MinimumSize = new System.Drawing.Size(1102, 764);
            this.Name = "FormProjektdatenGaeb";
            this.Text = "Projektdaten GAEB";
            this.FormClosing += FormProjektdatenGaeb_FormClosing;
            this.Load += FormProjektdatenGaeb_Load;
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelActionBar.ResumeLayout(false);
            this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private LanbeVio.UiControls.AvaButton buttonOkay;
    private LanbeVio.UiControls.AvaButton buttonCancel;
    private ProjektdatenGaebControl projektdatenGaebControl;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelActionBar;
}
