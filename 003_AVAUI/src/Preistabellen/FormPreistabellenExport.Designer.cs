using LanbeVio.DataTypes.Preis;
using LanbeVio.UiControls;
using AVALibrary.PreistabelleUi;
using System.Drawing;
using System.Windows.Forms;

namespace AVAUI.Preistabellen;

partial class FormPreistabellenExport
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
        radioButtonComplement = new RadioButton();
        radioButtonReplace = new RadioButton();
        groupBox2 = new GroupBox();
        labelInfo = new Label();
        buttonOK = new AvaButton();
        buttonCancel = new AvaButton();
        avaErrorProvider = new AvaErrorProvider();
        priceTableSelector = new PreistabelleSelector();
        tableLayoutPanel1 = new TableLayoutPanel();
        buttonPanel = new FlowLayoutPanel();
        groupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)avaErrorProvider).BeginInit();
        tableLayoutPanel1.SuspendLayout();
        buttonPanel.SuspendLayout();
        SuspendLayout();
        // 
        // radioButtonComplement
        // 
        radioButtonComplement.AutoSize = true;
        radioButtonComplement.Location = new Point(7, 44);
        radioButtonComplement.Margin = new Padding(3, 3, 3, 3);
        radioButtonComplement.Name = "radioButtonComplement";
        radioButtonComplement.Size = new Size(136, 19);
        radioButtonComplement.TabIndex = 1;
        radioButtonComplement.Text = "Preistabelle ergänzen";
        radioButtonComplement.UseVisualStyleBackColor = true;
        // 
        // radioButtonReplace
        // 
        radioButtonReplace.AutoSize = true;
        radioButtonReplace.Checked = true;
        radioButtonReplace.Location = new Point(6, 18);
        radioButtonReplace.Margin = new Padding(3, 3, 3, 3);
        radioButtonReplace.Name = "radioButtonReplace";
        radioButtonReplace.Size = new Size(131, 19);
        radioButtonReplace.TabIndex = 0;
        radioButtonReplace.TabStop = true;
        radioButtonReplace.Text = "Preistabelle ersetzen";
        radioButtonReplace.UseVisualStyleBackColor = true;
        radioButtonReplace.CheckedChanged += radioButtonReplace_CheckedChanged;
        // 
        // groupBox2
        // 
        groupBox2.Controls.Add(radioButtonComplement);
        groupBox2.Controls.Add(radioButtonReplace);
        groupBox2.Dock = DockStyle.Fill;
        groupBox2.Location = new Point(4, 33);
        groupBox2.Margin = new Padding(3, 3, 3, 3);
        groupBox2.Name = "groupBox2";
        groupBox2.Padding = new Padding(4, 3, 4, 3);
        groupBox2.Size = new Size(340, 82);
        groupBox2.TabIndex = 3;
        groupBox2.TabStop = false;
        // 
        // labelInfo
        // 
        labelInfo.AutoSize = true;
        labelInfo.Dock = DockStyle.Fill;
        labelInfo.Location = new Point(3, 133);
        labelInfo.Margin = new Padding(3);
        labelInfo.Name = "labelInfo";
        labelInfo.Size = new Size(0, 15);
        labelInfo.TabIndex = 4;
        // 
        // buttonOK
        // 
        buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonOK.Location = new Point(139, 121);
        buttonOK.Name = "buttonOK";
        buttonOK.TabIndex = 5;
        buttonOK.Text = "Okay";
        buttonOK.UseVisualStyleBackColor = true;
        buttonOK.Click += buttonOK_Click;
        // 
        // buttonCancel
        // 
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new Point(245, 121);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 6;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += buttonCancel_Click;
        // 
        // avaErrorProvider
        // 
        avaErrorProvider.ContainerControl = this;
        // 
        // priceTableSelector
        // 
        priceTableSelector.AllowCreateNew = true;
        priceTableSelector.Dock = DockStyle.Fill;
        priceTableSelector.Location = new Point(4, 3);
        priceTableSelector.Margin = new Padding(3, 3, 3, 3);
        priceTableSelector.MinimumSize = new Size(0, 0);
        priceTableSelector.Name = "priceTableSelector";
        priceTableSelector.Size = new Size(340, 28);
        priceTableSelector.TabIndex = 16;
        priceTableSelector.Value = (Preistabelle)null!;
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 1;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.Controls.Add(groupBox2, 0, 1);
        tableLayoutPanel1.Controls.Add(buttonPanel, 0, 3);
        tableLayoutPanel1.Controls.Add(priceTableSelector, 0, 0);
        tableLayoutPanel1.Controls.Add(labelInfo, 0, 2);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Location = new Point(0, 0);
        tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 4;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.Size = new Size(348, 208);
        tableLayoutPanel1.TabIndex = 17;
        // 
        // buttonPanel
        // 
        buttonPanel.Controls.Add(buttonCancel);
        buttonPanel.Controls.Add(buttonOK);
        buttonPanel.Dock = DockStyle.Fill;
        buttonPanel.FlowDirection = FlowDirection.RightToLeft;
        buttonPanel.Location = new Point(0, 178);
        buttonPanel.Margin = new Padding(0);
        buttonPanel.Name = "buttonPanel";
        buttonPanel.Size = new Size(348, 30);
        buttonPanel.TabIndex = 18;
        buttonPanel.WrapContents = false;
        // 
        // FormPreistabellenExport
        // 
        AcceptButton = buttonOK;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(348, 208);
        Controls.Add(tableLayoutPanel1);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        HelpButton = true;
        Margin = new Padding(3, 3, 3, 3);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FormPreistabellenExport";
        Text = "Preistabelle exportieren ...";
        Load += FormPreistabellenExport_Load;
        groupBox2.ResumeLayout(false);
        groupBox2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)avaErrorProvider).EndInit();
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        buttonPanel.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    private RadioButton radioButtonComplement;
    private RadioButton radioButtonReplace;
    private GroupBox groupBox2;
    private Label labelInfo;
    private AvaButton buttonOK;
    private AvaButton buttonCancel;
    private AvaErrorProvider avaErrorProvider;
    private PreistabelleSelector priceTableSelector;
    private TableLayoutPanel tableLayoutPanel1;
    private FlowLayoutPanel buttonPanel;
}
