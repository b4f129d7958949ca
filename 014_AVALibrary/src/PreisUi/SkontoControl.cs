/*
 * Shows one Skonto setting as a check box, a percent value, a read-only text summary and an edit
 * button. InitControl must run before SetControl, which loads the stored object into the widgets
 * under the _formIsLoading flag, so the change handlers skip those updates. User edits are written
 * back into the stored object, the widgets are refreshed, and SkontoChanged is raised. The edit
 * button does the same after its dialog closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.UiControls;

namespace AVALibrary.PreisUi;
public class SkontoControl : AvaUserControl
{
    private DataControl? _dc;
    private SkontoAbre? _skonto;
    private bool _isSchlussrechnung;

    private bool _formIsLoading;
    public SkontoControl()
    {
        this.InitializeComponent();
    }

    public void InitControl(DataControl dc, SkontoAbre skonto, bool isSchlussrechnung)
    {
        _dc = dc;
        _skonto = skonto;
        _isSchlussrechnung = isSchlussrechnung;
    }

    /// <summary>
    /// The value box and the edit button are enabled only while the check box is checked.
    /// </summary>
    public void SetControl()
    {
        _formIsLoading = true;
        this.checkBoxSkonto.Checked = _skonto.SkontoActive;
        this.textBoxSkontoValue.DecimalValue = _skonto.Value;
        this.textBoxSkontoText.Text = _skonto.ToString();

        this.textBoxSkontoValue.Enabled =
            buttonEdit.Enabled =
                this.checkBoxSkonto.Checked;
        _formIsLoading = false;
    }

    /// <summary>
    /// The fields are written to the given object before Update is called with the stored one.
    /// </summary>
    public void SaveControl(SkontoAbre skonto)
    {
        skonto.SkontoActive = this.checkBoxSkonto.Checked;
        skonto.Value = this.textBoxSkontoValue.DecimalValue;
        skonto.Update(_skonto);
    }

    public event EventHandler SkontoChanged;

    private void buttonEdit_Click(object sender, EventArgs e)
    {
        // The dialog gets the same stored object. The widgets are reloaded from it only when the
        // dialog returns OK.
        Form skontToolForm = new FormSkonto(_dc, _skonto, _isSchlussrechnung);
        if (skontToolForm.ShowDialog() == DialogResult.OK)
        {
            SetControl();
            this.SkontoChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    private void checkBoxSkonto_CheckedChanged(object sender, EventArgs e)
    {
        if (_formIsLoading)
        {
            return;
        }
        // Saving and then reloading keeps the enabled state and the summary text in step with the
        // new value.
        this.SaveControl(_skonto);
        this.SetControl();
        this.SkontoChanged?.Invoke(this, EventArgs.Empty);
    }

    private void textBoxSkontoValue_UserInputChanged(object sender, EventArgs e)
    {
        if (_formIsLoading)
        {
            return;
        }
        this.SaveControl(_skonto);
        this.SetControl();
        this.SkontoChanged?.Invoke(this, EventArgs.Empty);
    }

    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.checkBoxSkonto = new CheckBox();
        this.tableLayoutPanel1 = new TableLayoutPanel();
        this.textBoxSkontoText = new SydanixTextBox();
        this.textBoxSkontoValue = new SydanixPercentTextBox();
        this.buttonEdit = new AvaPenButton();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // checkBoxSkonto
        // 
        this.checkBoxSkonto.AutoSize = true;
        this.checkBoxSkonto.Checked = true;
        this.checkBoxSkonto.CheckState = CheckState.Checked;
        this.checkBoxSkonto.Anchor = AnchorStyles.Left;
        this.checkBoxSkonto.Location = new Point(4, 3);
        this.checkBoxSkonto.Margin = new Padding(3, 2, 3, 2);
        this.checkBoxSkonto.Name = "checkBoxSkonto";
        this.checkBoxSkonto.Size = new Size(74, 25);
        this.checkBoxSkonto.TabIndex = 40;
        this.checkBoxSkonto.Text = "Skonto";
        this.checkBoxSkonto.UseVisualStyleBackColor = true;
        this.checkBoxSkonto.CheckedChanged += new EventHandler(this.checkBoxSkonto_CheckedChanged);
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 4;
        this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82F));
        this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 58F));
        this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
        this.tableLayoutPanel1.Controls.Add(this.checkBoxSkonto, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.textBoxSkontoText, 2, 0);
        this.tableLayoutPanel1.Controls.Add(this.textBoxSkontoValue, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.buttonEdit, 3, 0);
        this.tableLayoutPanel1.Dock = DockStyle.Fill;
        this.tableLayoutPanel1.Location = new Point(0, 0);
        this.tableLayoutPanel1.Margin = new Padding(0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 1;
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel1.Size = new Size(634, 30);
        this.tableLayoutPanel1.TabIndex = 43;
        // 
        // textBoxSkontoText
        // 
        this.textBoxSkontoText.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.textBoxSkontoText.InputMask = TextBoxInputMask.None;
        this.textBoxSkontoText.Location = new Point(143, 3);
        this.textBoxSkontoText.Margin = new Padding(3, 3, 3, 3);
        this.textBoxSkontoText.Name = "textBoxSkontoText";
        this.textBoxSkontoText.ReadOnly = true;
        this.textBoxSkontoText.Size = new Size(450, 24);
        this.textBoxSkontoText.TabIndex = 41;
        // 
        // textBoxSkontoValue
        // 
        this.textBoxSkontoValue.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.textBoxSkontoValue.InputMask = TextBoxInputMask.None;
        this.textBoxSkontoValue.Location = new Point(86, 3);
        this.textBoxSkontoValue.Margin = new Padding(3, 3, 3, 3);
        this.textBoxSkontoValue.Name = "textBoxSkontoValue";
        this.textBoxSkontoValue.Size = new Size(52, 24);
        this.textBoxSkontoValue.TabIndex = 39;
        this.textBoxSkontoValue.UserInputChanged += new EventHandler(this.textBoxSkontoValue_UserInputChanged);
        // 
        // buttonEdit
        // 
        this.buttonEdit.Anchor = AnchorStyles.Right;
        this.buttonEdit.Location = new Point(599, 3);
        this.buttonEdit.Margin = new Padding(3, 3, 3, 3);
        this.buttonEdit.Name = "buttonEdit";
        this.buttonEdit.TabIndex = 43;
        this.buttonEdit.Text = "";
        this.buttonEdit.UseVisualStyleBackColor = true;
        this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
        // 
        // SkontoControl
        // 
        this.AutoScaleDimensions = new SizeF(7F, 15F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel1);
        this.Name = "SkontoControl";
        this.Size = new Size(634, 30);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.ResumeLayout(false);
    }

    private SydanixTextBox textBoxSkontoText;
    private CheckBox checkBoxSkonto;
    private SydanixPercentTextBox textBoxSkontoValue;
    private TableLayoutPanel tableLayoutPanel1;
    private AvaButton buttonEdit;
}
