using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using AVALibrary.PrintUi.TabFormat.Components;

namespace AVALibrary.RichTextEdit;

partial class FormVariablesNumberFormat
{
    private IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        numberSeparatorControlMengen = new NumberSeparatorControl();
        tableLayoutPanel1 = new TableLayoutPanel();
        buttonOkay = new LanbeVio.UiControls.AvaButton();
        buttonCancel = new LanbeVio.UiControls.AvaButton();
        numberSeparatorControlPreise = new NumberSeparatorControl();
        tableLayoutPanel1.SuspendLayout();
        SuspendLayout();
        // 
        // numberSeparatorControlMengen
        // 
        tableLayoutPanel1.SetColumnSpan(numberSeparatorControlMengen, 2);
        numberSeparatorControlMengen.Dock = DockStyle.Fill;
        numberSeparatorControlMengen.Location = new Point(4, 3);
        numberSeparatorControlMengen.Margin = new Padding(3);
        numberSeparatorControlMengen.Mode = NumberSeparatorMode.Mengen;
        numberSeparatorControlMengen.Name = "numberSeparatorControlMengen";
        numberSeparatorControlMengen.Size = new Size(237, 73);
        numberSeparatorControlMengen.TabIndex = 0;
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 2;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel1.Controls.Add(numberSeparatorControlPreise, 0, 1);
        tableLayoutPanel1.Controls.Add(numberSeparatorControlMengen, 0, 0);
        tableLayoutPanel1.Controls.Add(buttonOkay, 0, 3);
        tableLayoutPanel1.Controls.Add(buttonCancel, 1, 3);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Location = new Point(0, 0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 4;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 79F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 79F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.Size = new Size(245, 202);
        tableLayoutPanel1.TabIndex = 1;
        // 
        // buttonOkay
        // 
        buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonOkay.Location = new Point(36, 175);
        buttonOkay.Name = "buttonOkay";
        buttonOkay.TabIndex = 1;
        buttonOkay.Text = "Okay";
        buttonOkay.UseVisualStyleBackColor = true;
        buttonOkay.Click += buttonOkay_Click;
        // 
        // buttonCancel
        // 
        buttonCancel.Location = new Point(142, 175);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 2;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        // 
        // numberSeparatorControlPreise
        // 
        tableLayoutPanel1.SetColumnSpan(numberSeparatorControlPreise, 2);
        numberSeparatorControlPreise.Dock = DockStyle.Fill;
        numberSeparatorControlPreise.Location = new Point(4, 82);
        numberSeparatorControlPreise.Margin = new Padding(3);
        numberSeparatorControlPreise.Mode = NumberSeparatorMode.Preise;
        numberSeparatorControlPreise.Name = "numberSeparatorControlPreise";
        numberSeparatorControlPreise.Size = new Size(237, 73);
        numberSeparatorControlPreise.TabIndex = 3;
        // 
        // FormVariablesNumberFormat
        // 
        AcceptButton = buttonOkay;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(245, 202);
        Controls.Add(tableLayoutPanel1);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FormVariablesNumberFormat";
        Text = "Zahlenformat für Variablen";
        Load += FormVariablesNumberFormat_Load;
        tableLayoutPanel1.ResumeLayout(false);
        ResumeLayout(false);
    }

    private NumberSeparatorControl numberSeparatorControlMengen;
    private TableLayoutPanel tableLayoutPanel1;
    private LanbeVio.UiControls.AvaButton buttonOkay;
    private LanbeVio.UiControls.AvaButton buttonCancel;
    private NumberSeparatorControl numberSeparatorControlPreise;
}
