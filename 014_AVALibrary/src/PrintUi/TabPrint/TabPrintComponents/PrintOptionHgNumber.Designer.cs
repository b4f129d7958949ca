namespace AVALibrary.PrintUi.TabPrint.TabPrintComponents;

partial class PrintOptionHgNumber
{
    private System.ComponentModel.IContainer? components = null;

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
        groupBoxHg = new System.Windows.Forms.GroupBox();
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        radioButtonHgNumber = new System.Windows.Forms.RadioButton();
        radioButtonHgHeader = new System.Windows.Forms.RadioButton();
        groupBoxHg.SuspendLayout();
        tableLayoutPanel1.SuspendLayout();
        SuspendLayout();
        // 
        // groupBoxHg
        // 
        groupBoxHg.Controls.Add(tableLayoutPanel1);
        groupBoxHg.Dock = System.Windows.Forms.DockStyle.Fill;
        groupBoxHg.Location = new System.Drawing.Point(0, 0);
        groupBoxHg.Margin = new System.Windows.Forms.Padding(0);
        groupBoxHg.Name = "groupBoxHg";
        groupBoxHg.Padding = new System.Windows.Forms.Padding(0);
        groupBoxHg.Size = new System.Drawing.Size(210, 39);
        groupBoxHg.TabIndex = 10;
        groupBoxHg.TabStop = false;
        groupBoxHg.Text = "Hauptgruppennummer";
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 2;
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 53.333332F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 46.666668F));
        tableLayoutPanel1.Controls.Add(radioButtonHgNumber, 0, 0);
        tableLayoutPanel1.Controls.Add(radioButtonHgHeader, 1, 0);
        tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel1.Location = new System.Drawing.Point(0, 16);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 1;
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanel1.Size = new System.Drawing.Size(210, 23);
        tableLayoutPanel1.TabIndex = 2;
        // 
        // radioButtonHgNumber
        // 
        radioButtonHgNumber.AutoSize = true;
        radioButtonHgNumber.Checked = true;
        radioButtonHgNumber.Location = new System.Drawing.Point(3, 2);
        radioButtonHgNumber.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        radioButtonHgNumber.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        radioButtonHgNumber.Name = "radioButtonHgNumber";
        radioButtonHgNumber.Size = new System.Drawing.Size(107, 20);
        radioButtonHgNumber.TabIndex = 0;
        radioButtonHgNumber.TabStop = true;
        radioButtonHgNumber.Text = "Pos - Nummer";
        radioButtonHgNumber.UseVisualStyleBackColor = true;
        radioButtonHgNumber.CheckedChanged += radioButton_CheckedChanged;
        // 
        // radioButtonHgHeader
        // 
        radioButtonHgHeader.AutoSize = true;
        radioButtonHgHeader.Location = new System.Drawing.Point(115, 2);
        radioButtonHgHeader.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        radioButtonHgHeader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        radioButtonHgHeader.Name = "radioButtonHgHeader";
        radioButtonHgHeader.Size = new System.Drawing.Size(93, 20);
        radioButtonHgHeader.TabIndex = 1;
        radioButtonHgHeader.Text = "Kopfzeile";
        radioButtonHgHeader.UseVisualStyleBackColor = true;
        radioButtonHgHeader.CheckedChanged += radioButton_CheckedChanged;
        // 
        // PrintOptionHgNumber
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(groupBoxHg);
        Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        Margin = new System.Windows.Forms.Padding(0);
        Name = "PrintOptionHgNumber";
        Size = new System.Drawing.Size(210, 39);
        groupBoxHg.ResumeLayout(false);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox groupBoxHg = null!;
    private System.Windows.Forms.RadioButton radioButtonHgHeader = null!;
    private System.Windows.Forms.RadioButton radioButtonHgNumber = null!;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1 = null!;
}
