using System.Drawing;
using System.Windows.Forms;

namespace AVALibrary.PrintUi.TabFormat.Components;

partial class EinzugControl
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
        if(disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        groupBox = new GroupBox();
        tableLayoutPanel = new TableLayoutPanel();
        radioButtonEinzugRechtsManuel = new RadioButton();
        radioButtonEinzugLinksManuel = new RadioButton();
        label1 = new Label();
        label2 = new Label();
        textBoxEinzugLinks = new LanbeVio.UiControls.SydanixMengenTextBox();
        radioButtonEinzugLinksAusrichten = new RadioButton();
        textBoxEinzugRechts = new LanbeVio.UiControls.SydanixMengenTextBox();
        radioButtonEinzugRechtsAusrichten = new RadioButton();
        groupBox.SuspendLayout();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
        // 
        // groupBox
        // 
        groupBox.Controls.Add(tableLayoutPanel);
        groupBox.Dock = DockStyle.Fill;
        groupBox.Location = new Point(0, 0);
        groupBox.Name = "groupBox";
        groupBox.Size = new Size(212, 181);
        groupBox.TabIndex = 0;
        groupBox.TabStop = false;
        groupBox.Text = "Texteinzug";
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 2;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
        tableLayoutPanel.Controls.Add(radioButtonEinzugRechtsManuel, 0, 5);
        tableLayoutPanel.Controls.Add(radioButtonEinzugLinksManuel, 0, 2);
        tableLayoutPanel.Controls.Add(label1, 0, 0);
        tableLayoutPanel.Controls.Add(label2, 0, 3);
        tableLayoutPanel.Controls.Add(textBoxEinzugLinks, 1, 2);
        tableLayoutPanel.Controls.Add(radioButtonEinzugLinksAusrichten, 0, 1);
        tableLayoutPanel.Controls.Add(textBoxEinzugRechts, 1, 5);
        tableLayoutPanel.Controls.Add(radioButtonEinzugRechtsAusrichten, 0, 4);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(3, 19);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 7;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.Size = new Size(206, 159);
        tableLayoutPanel.TabIndex = 0;
        // 
        // radioButtonEinzugRechtsManuel
        // 
        radioButtonEinzugRechtsManuel.AutoCheck = false;
        radioButtonEinzugRechtsManuel.AutoSize = true;
        radioButtonEinzugRechtsManuel.Checked = true;
        radioButtonEinzugRechtsManuel.Anchor = AnchorStyles.Left;
        radioButtonEinzugRechtsManuel.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        radioButtonEinzugRechtsManuel.ForeColor = SystemColors.ControlText;
        radioButtonEinzugRechtsManuel.Location = new Point(3, 125);
        radioButtonEinzugRechtsManuel.Margin = new Padding(3, 2, 2, 2);
        radioButtonEinzugRechtsManuel.Name = "radioButtonEinzugRechtsManuel";
        radioButtonEinzugRechtsManuel.Size = new Size(141, 23);
        radioButtonEinzugRechtsManuel.TabIndex = 26;
        radioButtonEinzugRechtsManuel.Text = "manueller Einzug";
        radioButtonEinzugRechtsManuel.UseVisualStyleBackColor = true;
        // 
        // radioButtonEinzugLinksManuel
        // 
        radioButtonEinzugLinksManuel.AutoCheck = false;
        radioButtonEinzugLinksManuel.AutoSize = true;
        radioButtonEinzugLinksManuel.Checked = true;
        radioButtonEinzugLinksManuel.Anchor = AnchorStyles.Left;
        radioButtonEinzugLinksManuel.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        radioButtonEinzugLinksManuel.ForeColor = SystemColors.ControlText;
        radioButtonEinzugLinksManuel.Location = new Point(3, 50);
        radioButtonEinzugLinksManuel.Margin = new Padding(3, 2, 2, 2);
        radioButtonEinzugLinksManuel.Name = "radioButtonEinzugLinksManuel";
        radioButtonEinzugLinksManuel.Size = new Size(141, 23);
        radioButtonEinzugLinksManuel.TabIndex = 23;
        radioButtonEinzugLinksManuel.Text = "manueller Einzug";
        radioButtonEinzugLinksManuel.UseVisualStyleBackColor = true;
        // 
        // label1
        // 
        label1.AutoSize = true;
        tableLayoutPanel.SetColumnSpan(label1, 2);
        label1.Dock = DockStyle.Fill;
        label1.Location = new Point(3, 0);
        label1.Name = "label1";
        label1.Size = new Size(200, 21);
        label1.TabIndex = 0;
        label1.Text = "Einzug Links";
        label1.TextAlign = ContentAlignment.BottomLeft;
        // 
        // label2
        // 
        label2.AutoSize = true;
        tableLayoutPanel.SetColumnSpan(label2, 2);
        label2.Dock = DockStyle.Fill;
        label2.Location = new Point(3, 75);
        label2.Name = "label2";
        label2.Size = new Size(200, 21);
        label2.TabIndex = 1;
        label2.Text = "Einzug Rechts";
        label2.TextAlign = ContentAlignment.BottomLeft;
        // 
        // textBoxEinzugLinks
        // 
        textBoxEinzugLinks.BackColor = Color.FromArgb(230, 255, 230);
        textBoxEinzugLinks.DecimalDigits = 2;
        textBoxEinzugLinks.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
        textBoxEinzugLinks.DelayedTextChangedTimeout = 3000;
        textBoxEinzugLinks.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxEinzugLinks.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxEinzugLinks.Location = new Point(149, 50);
        textBoxEinzugLinks.Margin = new Padding(3, 2, 3, 2);
        textBoxEinzugLinks.MaxLength = 5;
        textBoxEinzugLinks.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxEinzugLinks.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxEinzugLinks.Name = "textBoxEinzugLinks";
        textBoxEinzugLinks.TabIndex = 21;
        // 
        // radioButtonEinzugLinksAusrichten
        // 
        radioButtonEinzugLinksAusrichten.AutoCheck = false;
        radioButtonEinzugLinksAusrichten.AutoSize = true;
        tableLayoutPanel.SetColumnSpan(radioButtonEinzugLinksAusrichten, 2);
        radioButtonEinzugLinksAusrichten.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        radioButtonEinzugLinksAusrichten.ForeColor = SystemColors.ControlText;
        radioButtonEinzugLinksAusrichten.Location = new Point(3, 23);
        radioButtonEinzugLinksAusrichten.Margin = new Padding(3, 0, 2, 0);
        radioButtonEinzugLinksAusrichten.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonEinzugLinksAusrichten.Name = "radioButtonEinzugLinksAusrichten";
        radioButtonEinzugLinksAusrichten.Size = new Size(201, 23);
        radioButtonEinzugLinksAusrichten.TabIndex = 22;
        radioButtonEinzugLinksAusrichten.TabStop = true;
        radioButtonEinzugLinksAusrichten.Text = "an Stichwort ausrichten";
        radioButtonEinzugLinksAusrichten.UseVisualStyleBackColor = true;
        // 
        // textBoxEinzugRechts
        // 
        textBoxEinzugRechts.BackColor = Color.FromArgb(230, 255, 230);
        textBoxEinzugRechts.DecimalDigits = 2;
        textBoxEinzugRechts.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
        textBoxEinzugRechts.DelayedTextChangedTimeout = 3000;
        textBoxEinzugRechts.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxEinzugRechts.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxEinzugRechts.Location = new Point(149, 125);
        textBoxEinzugRechts.Margin = new Padding(3, 2, 3, 2);
        textBoxEinzugRechts.MaxLength = 5;
        textBoxEinzugRechts.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxEinzugRechts.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxEinzugRechts.Name = "textBoxEinzugRechts";
        textBoxEinzugRechts.TabIndex = 24;
        // 
        // radioButtonEinzugRechtsAusrichten
        // 
        radioButtonEinzugRechtsAusrichten.AutoCheck = false;
        radioButtonEinzugRechtsAusrichten.AutoSize = true;
        tableLayoutPanel.SetColumnSpan(radioButtonEinzugRechtsAusrichten, 2);
        radioButtonEinzugRechtsAusrichten.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        radioButtonEinzugRechtsAusrichten.ForeColor = SystemColors.ControlText;
        radioButtonEinzugRechtsAusrichten.Location = new Point(3, 98);
        radioButtonEinzugRechtsAusrichten.Margin = new Padding(3, 0, 2, 0);
        radioButtonEinzugRechtsAusrichten.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonEinzugRechtsAusrichten.Name = "radioButtonEinzugRechtsAusrichten";
        radioButtonEinzugRechtsAusrichten.Size = new Size(201, 23);
        radioButtonEinzugRechtsAusrichten.TabIndex = 25;
        radioButtonEinzugRechtsAusrichten.Text = "an Preis ausrichten";
        radioButtonEinzugRechtsAusrichten.UseVisualStyleBackColor = true;
        // 
        // EinzugControl
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(groupBox);
        Name = "EinzugControl";
        Size = new Size(212, 181);
        groupBox.ResumeLayout(false);
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        ResumeLayout(false);
    }

    #endregion
    
    private GroupBox groupBox;
    private TableLayoutPanel tableLayoutPanel;
    private Label label1;
    private Label label2;
    private RadioButton radioButtonEinzugLinksManuel;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxEinzugLinks;
    private RadioButton radioButtonEinzugLinksAusrichten;
    private RadioButton radioButtonEinzugRechtsManuel;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxEinzugRechts;
    private RadioButton radioButtonEinzugRechtsAusrichten;
}
