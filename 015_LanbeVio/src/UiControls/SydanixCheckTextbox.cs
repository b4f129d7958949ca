/*
 * Pairs a checkbox with a quantity box in a two-column table, so the quantity can only be edited
 * while the box is ticked. Ticking enables the quantity box and, when InitializeWithOne is set,
 * fills an empty or zero value with 1 before CheckChanged is raised. Unticking disables it, and
 * DecimalValue then reads as 0 whatever text remains.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

public class SydanixCheckTextBox : AvaUserControl
{
    #region Construction and Destruction

    public SydanixCheckTextBox()
    {
        InitializeWithOne = true;
        InitializeComponent();
    }

    #endregion

    #region Handlers

    private void checkBox_CheckedChanged(object sender, EventArgs e)
    {
        mengenTextBox.Enabled = checkBox.Checked;
        if (mengenTextBox.Enabled && InitializeWithOne)
        {
            if (string.IsNullOrEmpty(mengenTextBox.Text) ||
                DecimalValue == 0)
            {
                mengenTextBox.DecimalValue = 1;
            }
        }

        CheckChanged?.Invoke(this, e);
    }

    private void mengenTextBox_UserInputChanged(object? sender, EventArgs e)
    {
        // Reads the value and writes it back through the quantity box's setter, so typed input is
        // reformatted with the box's decimal digits.
        DecimalValue = DecimalValue;
    }

    #endregion

    #region Events

    public event EventHandler? CheckChanged;

    #endregion

    #region Properties

    public bool Checked
    {
        get => checkBox.Checked;
        set => checkBox.Checked = value;
    }

    public bool InitializeWithOne { get; set; }

    public string CheckBoxTitle
    {
        get => checkBox.Text;
        set => checkBox.Text = value;
    }

    public decimal DecimalValue
    {
        // A disabled, that is unticked, box yields 0 here even if its text still holds a number.
        get => mengenTextBox.Enabled ? mengenTextBox.DecimalValue : 0;
        set => mengenTextBox.DecimalValue = value;
    }

    public int DecimalDigits
    {
        get => mengenTextBox.DecimalDigits;
        set => mengenTextBox.DecimalDigits = value;
    }

    #endregion

    #region Dispose

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    private System.ComponentModel.IContainer? components = null;
    private CheckBox checkBox;
    private TableLayoutPanel tableLayoutPanel;
    private SydanixMengenTextBox mengenTextBox;

    private void InitializeComponent()
    {
        checkBox = new CheckBox();
        tableLayoutPanel = new TableLayoutPanel();
        mengenTextBox = new SydanixMengenTextBox();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
        // 
        // checkBox
        // 
        checkBox.AutoSize = true;
        checkBox.Anchor = AnchorStyles.Left;
        checkBox.Location = new Point(4, 5);
        checkBox.Margin = new Padding(3, 2, 3, 2);
        checkBox.Name = "checkBox";
        checkBox.Size = new Size(120, 19);
        checkBox.TabIndex = 1;
        checkBox.Text = "MyCheckText";
        checkBox.UseVisualStyleBackColor = true;
        checkBox.CheckedChanged += checkBox_CheckedChanged;
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 2;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 128F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.Controls.Add(checkBox, 0, 0);
        tableLayoutPanel.Controls.Add(mengenTextBox, 1, 0);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 1;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.Size = new Size(435, 30);
        tableLayoutPanel.TabIndex = 2;
        // 
        // mengenTextBox
        // 
        mengenTextBox.DecimalDigits = 3;
        mengenTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        mengenTextBox.Enabled = false;
        mengenTextBox.InputMask = TextBoxInputMask.None;
        mengenTextBox.Location = new Point(132, 3);
        mengenTextBox.Margin = new Padding(3, 3, 3, 3);
        mengenTextBox.Name = "mengenTextBox";
        mengenTextBox.TabIndex = 2;
        mengenTextBox.UserInputChanged += mengenTextBox_UserInputChanged;
        // 
        // SydanixCheckTextBox
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel);
        Margin = new Padding(3, 3, 3, 3);
        Name = "SydanixCheckTextBox";
        Size = new Size(435, 30);
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        ResumeLayout(false);
    }

    #endregion
}
