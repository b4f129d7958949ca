namespace AVALibrary.PrintUi.TabPrint.TabPrintComponents;

partial class PrintOptionDocs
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
        tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        buttonDocsAdd = new LanbeVio.UiControls.AvaButton();
        buttonDocsRemove = new LanbeVio.UiControls.AvaButton();
        listBoxDocs = new System.Windows.Forms.ListBox();
        checkBoxPrintDocs = new System.Windows.Forms.CheckBox();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 3;
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
        tableLayoutPanel.Controls.Add(buttonDocsAdd, 2, 1);
        tableLayoutPanel.Controls.Add(buttonDocsRemove, 2, 2);
        tableLayoutPanel.Controls.Add(listBoxDocs, 1, 1);
        tableLayoutPanel.Controls.Add(checkBoxPrintDocs, 0, 0);
        tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 3;
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.Size = new System.Drawing.Size(185, 183);
        tableLayoutPanel.TabIndex = 21;
        // 
        // buttonDocsAdd
        // 
        buttonDocsAdd.Enabled = false;
        buttonDocsAdd.Location = new System.Drawing.Point(152, 24);
        buttonDocsAdd.Name = "buttonDocsAdd";
        buttonDocsAdd.Role = LanbeVio.UiControls.ButtonRole.Icon;
        buttonDocsAdd.TabIndex = 0;
        buttonDocsAdd.Text = "+";
        buttonDocsAdd.UseVisualStyleBackColor = true;
        buttonDocsAdd.Click += buttonDocsAdd_Click;
        // 
        // buttonDocsRemove
        // 
        buttonDocsRemove.Enabled = false;
        buttonDocsRemove.Location = new System.Drawing.Point(152, 53);
        buttonDocsRemove.Name = "buttonDocsRemove";
        buttonDocsRemove.Role = LanbeVio.UiControls.ButtonRole.Icon;
        buttonDocsRemove.TabIndex = 1;
        buttonDocsRemove.Text = "-";
        buttonDocsRemove.UseVisualStyleBackColor = true;
        buttonDocsRemove.Click += buttonDocsRemove_Click;
        // 
        // listBoxDocs
        // 
        listBoxDocs.Dock = System.Windows.Forms.DockStyle.Fill;
        listBoxDocs.Enabled = false;
        listBoxDocs.FormattingEnabled = true;
        listBoxDocs.Location = new System.Drawing.Point(23, 24);
        listBoxDocs.Name = "listBoxDocs";
        tableLayoutPanel.SetRowSpan(listBoxDocs, 2);
        listBoxDocs.Size = new System.Drawing.Size(123, 156);
        listBoxDocs.TabIndex = 2;
        // 
        // checkBoxPrintDocs
        // 
        checkBoxPrintDocs.AutoSize = true;
        tableLayoutPanel.SetColumnSpan(checkBoxPrintDocs, 2);
        checkBoxPrintDocs.Location = new System.Drawing.Point(3, 3);
        checkBoxPrintDocs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxPrintDocs.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        checkBoxPrintDocs.Name = "checkBoxPrintDocs";
        checkBoxPrintDocs.Size = new System.Drawing.Size(81, 15);
        checkBoxPrintDocs.TabIndex = 3;
        checkBoxPrintDocs.Text = "Dokumente";
        checkBoxPrintDocs.UseVisualStyleBackColor = true;
        checkBoxPrintDocs.CheckedChanged += checkBoxPrintDocs_CheckedChanged;
        // 
        // PrintOptionDocs
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel);
        Name = "PrintOptionDocs";
        Size = new System.Drawing.Size(185, 183);
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        ResumeLayout(false);
    }

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel = null!;
    private LanbeVio.UiControls.AvaButton buttonDocsAdd = null!;
    private LanbeVio.UiControls.AvaButton buttonDocsRemove = null!;
    private System.Windows.Forms.ListBox listBoxDocs = null!;
    private System.Windows.Forms.CheckBox checkBoxPrintDocs = null!;
}
