namespace Baukoordination.UiControls.Print;

partial class TabFormatSiGePruefliste
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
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

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
            System.Windows.Forms.ColumnStyle columnStyle1 = new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 305F);
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelLeft = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxTextFormat = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelTextFormat = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxStichwortGrossbuchstaben = new System.Windows.Forms.CheckBox();
            this.groupBoxSeitenumbruch = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelPageBreak = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxGeschuetzterSeitenumbruch = new System.Windows.Forms.CheckBox();
            this.checkBoxPageBreakGefaehrdung = new System.Windows.Forms.CheckBox();
            this.checkBoxPageBreakLeistung = new System.Windows.Forms.CheckBox();
            this.fontControl = new AVALibrary.PrintUi.TabFormat.Components.FontControl();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelLeft.SuspendLayout();
            this.groupBoxTextFormat.SuspendLayout();
            this.tableLayoutPanelTextFormat.SuspendLayout();
            this.groupBoxSeitenumbruch.SuspendLayout();
            this.tableLayoutPanelPageBreak.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(columnStyle1);
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelLeft, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxSeitenumbruch, 1, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(621, 466);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // tableLayoutPanelLeft
            // 
            this.tableLayoutPanelLeft.ColumnCount = 1;
            this.tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeft.Controls.Add(this.groupBoxTextFormat, 0, 0);
            this.tableLayoutPanelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLeft.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelLeft.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLeft.Name = "tableLayoutPanelLeft";
            this.tableLayoutPanelLeft.RowCount = 2;
            this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 276F));
            this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeft.Size = new System.Drawing.Size(305, 466);
            this.tableLayoutPanelLeft.TabIndex = 0;
            // 
            // groupBoxTextFormat
            // 
            this.groupBoxTextFormat.Controls.Add(this.tableLayoutPanelTextFormat);
            this.groupBoxTextFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTextFormat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTextFormat.Location = new System.Drawing.Point(3, 3);
            this.groupBoxTextFormat.Name = "groupBoxTextFormat";
            this.groupBoxTextFormat.Padding = new System.Windows.Forms.Padding(3);
            this.groupBoxTextFormat.Size = new System.Drawing.Size(299, 270);
            this.groupBoxTextFormat.TabIndex = 24;
            this.groupBoxTextFormat.TabStop = false;
            this.groupBoxTextFormat.Text = "Textformatierung";
            // 
            // tableLayoutPanelTextFormat
            // 
            this.tableLayoutPanelTextFormat.ColumnCount = 1;
            this.tableLayoutPanelTextFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTextFormat.Controls.Add(this.fontControl, 0, 0);
            this.tableLayoutPanelTextFormat.Controls.Add(this.checkBoxStichwortGrossbuchstaben, 0, 1);
            this.tableLayoutPanelTextFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTextFormat.Location = new System.Drawing.Point(3, 20);
            this.tableLayoutPanelTextFormat.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTextFormat.Name = "tableLayoutPanelTextFormat";
            this.tableLayoutPanelTextFormat.RowCount = 2;
            this.tableLayoutPanelTextFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTextFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelTextFormat.Size = new System.Drawing.Size(293, 247);
            this.tableLayoutPanelTextFormat.TabIndex = 0;
            // 
            // checkBoxStichwortGrossbuchstaben
            // 
            this.checkBoxStichwortGrossbuchstaben.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxStichwortGrossbuchstaben.AutoSize = true;
            this.checkBoxStichwortGrossbuchstaben.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxStichwortGrossbuchstaben.Location = new System.Drawing.Point(3, 221);
            this.checkBoxStichwortGrossbuchstaben.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxStichwortGrossbuchstaben.Name = "checkBoxStichwortGrossbuchstaben";
            this.checkBoxStichwortGrossbuchstaben.Size = new System.Drawing.Size(186, 26);
            this.checkBoxStichwortGrossbuchstaben.TabIndex = 1;
            this.checkBoxStichwortGrossbuchstaben.Text = "Stichworte in Großbuchstaben";
            this.checkBoxStichwortGrossbuchstaben.UseVisualStyleBackColor = true;
            // 
            // groupBoxSeitenumbruch
            // 
            this.groupBoxSeitenumbruch.Controls.Add(this.tableLayoutPanelPageBreak);
            this.groupBoxSeitenumbruch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSeitenumbruch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxSeitenumbruch.Location = new System.Drawing.Point(308, 3);
            this.groupBoxSeitenumbruch.Name = "groupBoxSeitenumbruch";
            this.groupBoxSeitenumbruch.Padding = new System.Windows.Forms.Padding(3);
            this.groupBoxSeitenumbruch.Size = new System.Drawing.Size(310, 460);
            this.groupBoxSeitenumbruch.TabIndex = 33;
            this.groupBoxSeitenumbruch.TabStop = false;
            this.groupBoxSeitenumbruch.Text = "Seitenumbruch";
            this.groupBoxSeitenumbruch.Visible = false;
            // 
            // tableLayoutPanelPageBreak
            // 
            this.tableLayoutPanelPageBreak.ColumnCount = 1;
            this.tableLayoutPanelPageBreak.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPageBreak.Controls.Add(this.checkBoxGeschuetzterSeitenumbruch, 0, 0);
            this.tableLayoutPanelPageBreak.Controls.Add(this.checkBoxPageBreakLeistung, 0, 1);
            this.tableLayoutPanelPageBreak.Controls.Add(this.checkBoxPageBreakGefaehrdung, 0, 2);
            this.tableLayoutPanelPageBreak.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPageBreak.Location = new System.Drawing.Point(3, 20);
            this.tableLayoutPanelPageBreak.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelPageBreak.Name = "tableLayoutPanelPageBreak";
            this.tableLayoutPanelPageBreak.RowCount = 4;
            this.tableLayoutPanelPageBreak.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPageBreak.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPageBreak.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPageBreak.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPageBreak.Size = new System.Drawing.Size(304, 437);
            this.tableLayoutPanelPageBreak.TabIndex = 2;
            // 
            // checkBoxGeschuetzterSeitenumbruch
            // 
            this.checkBoxGeschuetzterSeitenumbruch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxGeschuetzterSeitenumbruch.AutoSize = true;
            this.checkBoxGeschuetzterSeitenumbruch.Checked = true;
            this.checkBoxGeschuetzterSeitenumbruch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGeschuetzterSeitenumbruch.Location = new System.Drawing.Point(3, 0);
            this.checkBoxGeschuetzterSeitenumbruch.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxGeschuetzterSeitenumbruch.Name = "checkBoxGeschuetzterSeitenumbruch";
            this.checkBoxGeschuetzterSeitenumbruch.Size = new System.Drawing.Size(183, 26);
            this.checkBoxGeschuetzterSeitenumbruch.TabIndex = 4;
            this.checkBoxGeschuetzterSeitenumbruch.Text = "Geschützter Seitenumbruch";
            this.checkBoxGeschuetzterSeitenumbruch.UseVisualStyleBackColor = true;
            // 
            // checkBoxPageBreakGefaehrdung
            // 
            this.checkBoxPageBreakGefaehrdung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPageBreakGefaehrdung.AutoSize = true;
            this.checkBoxPageBreakGefaehrdung.Location = new System.Drawing.Point(3, 52);
            this.checkBoxPageBreakGefaehrdung.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPageBreakGefaehrdung.Name = "checkBoxPageBreakGefaehrdung";
            this.checkBoxPageBreakGefaehrdung.Size = new System.Drawing.Size(204, 26);
            this.checkBoxPageBreakGefaehrdung.TabIndex = 12;
            this.checkBoxPageBreakGefaehrdung.Text = "Seitenvorschub bei Gefährdung";
            this.checkBoxPageBreakGefaehrdung.UseVisualStyleBackColor = true;
            // 
            // checkBoxPageBreakLeistung
            // 
            this.checkBoxPageBreakLeistung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPageBreakLeistung.AutoSize = true;
            this.checkBoxPageBreakLeistung.Location = new System.Drawing.Point(3, 26);
            this.checkBoxPageBreakLeistung.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPageBreakLeistung.Name = "checkBoxPageBreakLeistung";
            this.checkBoxPageBreakLeistung.Size = new System.Drawing.Size(188, 26);
            this.checkBoxPageBreakLeistung.TabIndex = 11;
            this.checkBoxPageBreakLeistung.Text = "Seitenvorschub bei Leistung";
            this.checkBoxPageBreakLeistung.UseVisualStyleBackColor = true;
            // 
            // fontControl
            // 
            this.fontControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontControl.Location = new System.Drawing.Point(0, 0);
            this.fontControl.Margin = new System.Windows.Forms.Padding(0);
            this.fontControl.Name = "fontControl";
            this.fontControl.Size = new System.Drawing.Size(293, 221);
            this.fontControl.TabIndex = 0;
            // 
            // TabFormatSiGePruefliste
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "TabFormatSiGePruefliste";
            this.Size = new System.Drawing.Size(621, 466);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelLeft.ResumeLayout(false);
            this.groupBoxTextFormat.ResumeLayout(false);
            this.tableLayoutPanelTextFormat.ResumeLayout(false);
            this.tableLayoutPanelTextFormat.PerformLayout();
            this.groupBoxSeitenumbruch.ResumeLayout(false);
            this.tableLayoutPanelPageBreak.ResumeLayout(false);
            this.tableLayoutPanelPageBreak.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeft;
    private System.Windows.Forms.GroupBox groupBoxTextFormat;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTextFormat;
    private AVALibrary.PrintUi.TabFormat.Components.FontControl fontControl;
    private System.Windows.Forms.CheckBox checkBoxStichwortGrossbuchstaben;
    private System.Windows.Forms.GroupBox groupBoxSeitenumbruch;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPageBreak;
    private System.Windows.Forms.CheckBox checkBoxGeschuetzterSeitenumbruch;
    private System.Windows.Forms.CheckBox checkBoxPageBreakGefaehrdung;
    private System.Windows.Forms.CheckBox checkBoxPageBreakLeistung;
}
