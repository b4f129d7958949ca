using LanbeVio.DataTypes.Preis;
using LanbeVio.UiControls;
using AVALibrary.PreistabelleUi;
using System.Drawing;
using System.Windows.Forms;

namespace AVAUI.Preistabellen;

partial class FormPreistabellenImport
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
        buttonCancel = new AvaButton();
        buttonOK = new AvaButton();
        labelInfo = new Label();
        radioButtonComplement = new RadioButton();
        radioButtonReplace = new RadioButton();
        groupBoxImportMode = new GroupBox();
        priceTableSelector = new PreistabelleSelector();
        tableLayoutPanel = new TableLayoutPanel();
        groupBoxImportMode.SuspendLayout();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
        // 
        // buttonCancel
        // 
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new Point(248, 126);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 13;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        // 
        // buttonOK
        // 
        buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonOK.Location = new Point(142, 126);
        buttonOK.Name = "buttonOK";
        buttonOK.TabIndex = 12;
        buttonOK.Text = "Okay";
        buttonOK.UseVisualStyleBackColor = true;
        buttonOK.Click += buttonOK_Click;
        // 
        // labelInfo
        // 
        labelInfo.AutoSize = true;
        labelInfo.Location = new Point(-115, 255);
        labelInfo.Margin = new Padding(3, 0, 3, 0);
        labelInfo.MaximumSize = new Size(0, 0);
        labelInfo.Name = "labelInfo";
        labelInfo.Size = new Size(0, 15);
        labelInfo.TabIndex = 11;
        // 
        // radioButtonComplement
        // 
        radioButtonComplement.AutoSize = true;
        radioButtonComplement.Location = new Point(7, 51);
        radioButtonComplement.Margin = new Padding(3, 3, 3, 3);
        radioButtonComplement.Name = "radioButtonComplement";
        radioButtonComplement.Size = new Size(144, 19);
        radioButtonComplement.TabIndex = 1;
        radioButtonComplement.Text = "Projektpreise ergänzen";
        radioButtonComplement.UseVisualStyleBackColor = true;
        // 
        // radioButtonReplace
        // 
        radioButtonReplace.AutoSize = true;
        radioButtonReplace.Checked = true;
        radioButtonReplace.Location = new Point(7, 22);
        radioButtonReplace.Margin = new Padding(3, 3, 3, 3);
        radioButtonReplace.Name = "radioButtonReplace";
        radioButtonReplace.Size = new Size(139, 19);
        radioButtonReplace.TabIndex = 0;
        radioButtonReplace.TabStop = true;
        radioButtonReplace.Text = "Projektpreise ersetzen";
        radioButtonReplace.UseVisualStyleBackColor = true;
        // 
        // groupBoxImportMode
        // 
        tableLayoutPanel.SetColumnSpan(groupBoxImportMode, 2);
        groupBoxImportMode.Controls.Add(radioButtonReplace);
        groupBoxImportMode.Controls.Add(radioButtonComplement);
        groupBoxImportMode.Dock = DockStyle.Fill;
        groupBoxImportMode.Location = new Point(4, 33);
        groupBoxImportMode.Margin = new Padding(3, 3, 3, 3);
        groupBoxImportMode.Name = "groupBoxImportMode";
        groupBoxImportMode.Padding = new Padding(4, 3, 4, 3);
        groupBoxImportMode.Size = new Size(343, 87);
        groupBoxImportMode.TabIndex = 14;
        groupBoxImportMode.TabStop = false;
        // 
        // priceTableSelector
        // 
        priceTableSelector.AllowCreateNew = false;
        tableLayoutPanel.SetColumnSpan(priceTableSelector, 2);
        priceTableSelector.Dock = DockStyle.Fill;
        priceTableSelector.Location = new Point(4, 3);
        priceTableSelector.Margin = new Padding(3, 3, 3, 3);
        priceTableSelector.MinimumSize = new Size(0, 0);
        priceTableSelector.Name = "priceTableSelector";
        priceTableSelector.Size = new Size(343, 28);
        priceTableSelector.TabIndex = 15;
        priceTableSelector.Value = (Preistabelle)null!;
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 2;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.Controls.Add(priceTableSelector, 0, 0);
        tableLayoutPanel.Controls.Add(buttonCancel, 1, 2);
        tableLayoutPanel.Controls.Add(groupBoxImportMode, 0, 1);
        tableLayoutPanel.Controls.Add(buttonOK, 0, 2);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 3;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.Size = new Size(351, 153);
        tableLayoutPanel.TabIndex = 16;
        // 
        // FormPreistabellenImport
        // 
        AcceptButton = buttonOK;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(351, 153);
        Controls.Add(tableLayoutPanel);
        Controls.Add(labelInfo);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        HelpButton = true;
        Margin = new Padding(3, 3, 3, 3);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FormPreistabellenImport";
        Text = "Preistabelle importieren ...";
        Load += FormPreistabellenImport_Load;
        groupBoxImportMode.ResumeLayout(false);
        groupBoxImportMode.PerformLayout();
        tableLayoutPanel.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    private AvaButton buttonCancel;
    private AvaButton buttonOK;
    private Label labelInfo;
    private RadioButton radioButtonComplement;
    private RadioButton radioButtonReplace;
    private GroupBox groupBoxImportMode;
    private PreistabelleSelector priceTableSelector;
    private TableLayoutPanel tableLayoutPanel;
}
