using LanbeVio.UiControls;
using System.Drawing;
using System.Windows.Forms;

namespace AVAUI.Mb;

partial class FormNewMbLine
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
        tableLayoutPanel = new TableLayoutPanel();
        buttonCancel = new AvaButton();
        radioButtonInsertBefore = new RadioButton();
        radioButtonInsertAfter = new RadioButton();
        label1 = new Label();
        panelMblControl = new Panel();
        checkBoxFormelKatalog = new CheckBox();
        buttonOkay = new AvaButton();
        tableLayoutPanelButtons = new TableLayoutPanel();
        tableLayoutPanel.SuspendLayout();
        tableLayoutPanelButtons.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 4;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.Controls.Add(tableLayoutPanelButtons, 0, 2);
        tableLayoutPanel.Controls.Add(radioButtonInsertBefore, 2, 0);
        tableLayoutPanel.Controls.Add(radioButtonInsertAfter, 3, 0);
        tableLayoutPanel.Controls.Add(label1, 1, 0);
        tableLayoutPanel.Controls.Add(panelMblControl, 0, 1);
        tableLayoutPanel.Controls.Add(checkBoxFormelKatalog, 0, 0);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 3;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.Size = new Size(895, 453);
        tableLayoutPanel.TabIndex = 0;
        // 
        // buttonCancel
        // 
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new Point(792, 3);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 1;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        // 
        // radioButtonInsertBefore
        // 
        radioButtonInsertBefore.AutoSize = true;
        radioButtonInsertBefore.Location = new Point(687, 3);
        radioButtonInsertBefore.Margin = new Padding(3, 2, 3, 2);
        radioButtonInsertBefore.Anchor = AnchorStyles.Left;
        radioButtonInsertBefore.Name = "radioButtonInsertBefore";
        radioButtonInsertBefore.Size = new Size(98, 24);
        radioButtonInsertBefore.TabIndex = 2;
        radioButtonInsertBefore.TabStop = true;
        radioButtonInsertBefore.Text = "vor akt. Zeile";
        radioButtonInsertBefore.UseVisualStyleBackColor = true;
        radioButtonInsertBefore.CheckedChanged += radioButtonInsert_CheckedChanged;
        // 
        // radioButtonInsertAfter
        // 
        radioButtonInsertAfter.AutoSize = true;
        radioButtonInsertAfter.Location = new Point(793, 3);
        radioButtonInsertAfter.Margin = new Padding(3, 2, 3, 2);
        radioButtonInsertAfter.Anchor = AnchorStyles.Left;
        radioButtonInsertAfter.Name = "radioButtonInsertAfter";
        radioButtonInsertAfter.Size = new Size(98, 24);
        radioButtonInsertAfter.TabIndex = 3;
        radioButtonInsertAfter.TabStop = true;
        radioButtonInsertAfter.Text = "nach akt. Zeile";
        radioButtonInsertAfter.UseVisualStyleBackColor = true;
        radioButtonInsertAfter.CheckedChanged += radioButtonInsert_CheckedChanged;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Dock = DockStyle.Fill;
        label1.Location = new Point(110, 0);
        label1.Margin = new Padding(3, 0, 3, 0);
        label1.Name = "label1";
        label1.Size = new Size(569, 30);
        label1.TabIndex = 4;
        label1.Text = "Einfüge-Ort:";
        label1.TextAlign = ContentAlignment.MiddleRight;
        // 
        // panelMblControl
        // 
        tableLayoutPanel.SetColumnSpan(panelMblControl, 4);
        panelMblControl.Dock = DockStyle.Fill;
        panelMblControl.Location = new Point(4, 33);
        panelMblControl.Margin = new Padding(3, 3, 3, 3);
        panelMblControl.Name = "panelMblControl";
        panelMblControl.Size = new Size(887, 387);
        panelMblControl.TabIndex = 5;
        // 
        // checkBoxFormelKatalog
        // 
        checkBoxFormelKatalog.Appearance = Appearance.Button;
        checkBoxFormelKatalog.AutoSize = true;
        checkBoxFormelKatalog.Anchor = AnchorStyles.Left;
        checkBoxFormelKatalog.Location = new Point(4, 3);
        checkBoxFormelKatalog.Margin = new Padding(3, 2, 3, 2);
        checkBoxFormelKatalog.Name = "checkBoxFormelKatalog";
        checkBoxFormelKatalog.Size = new Size(98, 24);
        checkBoxFormelKatalog.TabIndex = 6;
        checkBoxFormelKatalog.Text = "Formelkatalog";
        checkBoxFormelKatalog.UseVisualStyleBackColor = true;
        // 
        // buttonOkay
        // 
        buttonOkay.Location = new Point(686, 3);
        buttonOkay.Name = "buttonOkay";
        buttonOkay.TabIndex = 0;
        buttonOkay.Text = "Okay";
        buttonOkay.UseVisualStyleBackColor = true;
        buttonOkay.Click += buttonOkay_Click;
        // 
        // tableLayoutPanelButtons
        // 
        tableLayoutPanelButtons.ColumnCount = 3;
        tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanel.SetColumnSpan(tableLayoutPanelButtons, 4);
        tableLayoutPanelButtons.Controls.Add(buttonOkay, 1, 0);
        tableLayoutPanelButtons.Controls.Add(buttonCancel, 2, 0);
        tableLayoutPanelButtons.Dock = DockStyle.Fill;
        tableLayoutPanelButtons.Location = new Point(0, 423);
        tableLayoutPanelButtons.Margin = new Padding(0);
        tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
        tableLayoutPanelButtons.RowCount = 1;
        tableLayoutPanelButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelButtons.Size = new Size(895, 30);
        tableLayoutPanelButtons.TabIndex = 7;
        // 
        // FormNewMbLine
        // 
        AcceptButton = buttonOkay;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(895, 453);
        Controls.Add(tableLayoutPanel);
        HelpButton = true;
        KeyPreview = true;
        Margin = new Padding(3, 3, 3, 3);
        MinimizeBox = false;
        MinimumSize = new Size(625, 361);
        Name = "FormNewMbLine";
        Text = "Neues Mb-Objekt";
        FormClosing += FormNewMbLine_FormClosing;
        Load += FormNewMbLine_Load;
        KeyDown += FormNewMbline_KeyDown;
        tableLayoutPanelButtons.ResumeLayout(false);
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        ResumeLayout(false);
    }

    private TableLayoutPanel tableLayoutPanel;
    private TableLayoutPanel tableLayoutPanelButtons;
    private AvaButton buttonOkay;
    private AvaButton buttonCancel;
    private RadioButton radioButtonInsertBefore;
    private RadioButton radioButtonInsertAfter;
    private Label label1;
    private Panel panelMblControl;
    private CheckBox checkBoxFormelKatalog;
}
