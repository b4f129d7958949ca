using System.Drawing;
using System.Windows.Forms;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.RichTextEdit;

namespace AVALibrary.PreisspiegelUi;

partial class PunkteBewertungControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer? components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components is not null)
            components.Dispose();
        base.Dispose(disposing);
    }


    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            textBoxKommentar = new SydanixTextBox();
            textBoxPoints = new SydanixMengenTextBox();
            label1 = new Label();
            label2 = new Label();
            textBoxBerechnungsmodell = new SydanixTextBox();
            dataGridViewValueTable = new AvaDataGridView();
            textBoxValue = new SydanixMengenTextBox();
            textBoxValueName = new SydanixTextBox();
            label4 = new Label();
            textBoxWeight = new SydanixPercentTextBox();
            textBoxName = new SydanixTextBox();
            textBoxNummer = new SydanixNumberTextBox();
            labelPoints = new Label();
            tableLayoutPanel = new TableLayoutPanel();
            avaTextControl = new DevXEditor();
            avaErrorProvider = new AvaErrorProvider();
            ((System.ComponentModel.ISupportInitialize)dataGridViewValueTable).BeginInit();
            tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)avaErrorProvider).BeginInit();
            SuspendLayout();
            // 
            // textBoxKommentar
            // 
            tableLayoutPanel.SetColumnSpan(textBoxKommentar, 5);
            textBoxKommentar.DelayedTextChangedTimeout = 3000;
            textBoxKommentar.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxKommentar.InputMask = TextBoxInputMask.None;
            textBoxKommentar.Location = new Point(119, 123);
            textBoxKommentar.Name = "textBoxKommentar";
            textBoxKommentar.TabIndex = 3;
            // 
            // textBoxPoints
            // 
            textBoxPoints.BackColor = Color.FromArgb(230, 255, 230);
            textBoxPoints.DecimalDigits = 3;
            textBoxPoints.DecimalValue = new decimal([0, 0, 0, 196608]);
            textBoxPoints.DelayedTextChangedTimeout = 3000;
            textBoxPoints.InputMask = TextBoxInputMask.None;
            textBoxPoints.Location = new Point(119, 93);
            textBoxPoints.MaxValue = new decimal([0, 0, 0, 0]);
            textBoxPoints.MinValue = new decimal([0, 0, 0, 0]);
            textBoxPoints.Name = "textBoxPoints";
            textBoxPoints.Size = new Size(56, 24);
            textBoxPoints.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(label1, 2);
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(3, 90);
            label1.Name = "label1";
            label1.Size = new Size(110, 30);
            label1.TabIndex = 2;
            label1.Text = "Punkte";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(label2, 2);
            label2.Dock = DockStyle.Fill;
            label2.Location = new Point(3, 120);
            label2.Name = "label2";
            label2.Size = new Size(110, 30);
            label2.TabIndex = 3;
            label2.Text = "Kommentar";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxBerechnungsmodell
            // 
            tableLayoutPanel.SetColumnSpan(textBoxBerechnungsmodell, 7);
            textBoxBerechnungsmodell.DelayedTextChangedTimeout = 3000;
            textBoxBerechnungsmodell.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxBerechnungsmodell.InputMask = TextBoxInputMask.None;
            textBoxBerechnungsmodell.Location = new Point(3, 33);
            textBoxBerechnungsmodell.Name = "textBoxBerechnungsmodell";
            textBoxBerechnungsmodell.ReadOnly = true;
            textBoxBerechnungsmodell.TabIndex = 33;
            textBoxBerechnungsmodell.TabStop = false;
            // 
            // dataGridViewValueTable
            // 
            dataGridViewValueTable.AllowUserToAddRows = false;
            dataGridViewValueTable.AllowUserToDeleteRows = false;
            dataGridViewValueTable.AllowUserToResizeColumns = false;
            dataGridViewValueTable.AllowUserToResizeRows = false;
            dataGridViewValueTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dataGridViewValueTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewValueTable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanel.SetColumnSpan(dataGridViewValueTable, 5);
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dataGridViewValueTable.DefaultCellStyle = dataGridViewCellStyle3;
            dataGridViewValueTable.Dock = DockStyle.Fill;
            dataGridViewValueTable.EnableCompactMode = false;
            dataGridViewValueTable.Location = new Point(119, 153);
            dataGridViewValueTable.MultiSelect = false;
            dataGridViewValueTable.Name = "dataGridViewValueTable";
            dataGridViewValueTable.RowHeadersVisible = false;
            dataGridViewValueTable.RowHeadersWidth = 20;
            dataGridViewValueTable.SelectedIndex = "";
            dataGridViewValueTable.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridViewValueTable.ShowCellToolTips = false;
            dataGridViewValueTable.Size = new Size(461, 109);
            dataGridViewValueTable.TabIndex = 4;
            dataGridViewValueTable.VirtualMode = true;
            dataGridViewValueTable.SelectedRowChanged += dataGridViewValueTable_SelectionChanged;
            // 
            // textBoxValue
            // 
            textBoxValue.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            textBoxValue.BackColor = Color.FromArgb(230, 255, 230);
            tableLayoutPanel.SetColumnSpan(textBoxValue, 3);
            textBoxValue.DecimalDigits = 3;
            textBoxValue.DecimalValue = new decimal([0, 0, 0, 196608]);
            textBoxValue.DelayedTextChangedTimeout = 3000;
            textBoxValue.InputMask = TextBoxInputMask.None;
            textBoxValue.Location = new Point(183, 64);
            textBoxValue.MaxValue = new decimal([0, 0, 0, 0]);
            textBoxValue.MinValue = new decimal([0, 0, 0, 0]);
            textBoxValue.Name = "textBoxValue";
            textBoxValue.Size = new Size(342, 24);
            textBoxValue.TabIndex = 1;
            // 
            // textBoxValueName
            // 
            textBoxValueName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tableLayoutPanel.SetColumnSpan(textBoxValueName, 3);
            textBoxValueName.DelayedTextChangedTimeout = 3000;
            textBoxValueName.InputMask = TextBoxInputMask.None;
            textBoxValueName.Location = new Point(3, 64);
            textBoxValueName.Name = "textBoxValueName";
            textBoxValueName.ReadOnly = true;
            textBoxValueName.Size = new Size(172, 24);
            textBoxValueName.TabIndex = 38;
            textBoxValueName.TabStop = false;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(418, 6);
            label4.Margin = new Padding(4, 6, 4, 0);
            label4.Name = "label4";
            label4.Size = new Size(84, 15);
            label4.TabIndex = 42;
            label4.Text = "Gewichtung %";
            // 
            // textBoxWeight
            // 
            textBoxWeight.BackColor = SystemColors.Control;
            textBoxWeight.DecimalDigits = 2;
            textBoxWeight.DecimalValue = new decimal([500, 0, 0, 131072]);
            textBoxWeight.DelayedTextChangedTimeout = 3000;
            textBoxWeight.InputMask = TextBoxInputMask.None;
            textBoxWeight.Location = new Point(534, 3);
            textBoxWeight.MaxValue = new decimal([100, 0, 0, 0]);
            textBoxWeight.MinValue = new decimal([0, 0, 0, 0]);
            textBoxWeight.Name = "textBoxWeight";
            textBoxWeight.ReadOnly = true;
            textBoxWeight.Size = new Size(44, 24);
            textBoxWeight.TabIndex = 41;
            textBoxWeight.TabStop = false;
            textBoxWeight.TextAlign = HorizontalAlignment.Right;
            // 
            // textBoxName
            // 
            textBoxName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel.SetColumnSpan(textBoxName, 4);
            textBoxName.DelayedTextChangedTimeout = 3000;
            textBoxName.InputMask = TextBoxInputMask.None;
            textBoxName.Location = new Point(55, 3);
            textBoxName.Name = "textBoxName";
            textBoxName.ReadOnly = true;
            textBoxName.Size = new Size(356, 24);
            textBoxName.TabIndex = 43;
            textBoxName.TabStop = false;
            // 
            // textBoxNummer
            // 
            textBoxNummer.BackColor = SystemColors.Control;
            textBoxNummer.DecimalDigits = 0;
            textBoxNummer.DecimalValue = new decimal([0, 0, 0, 0]);
            textBoxNummer.DelayedTextChangedTimeout = 3000;
            textBoxNummer.Enabled = false;
            textBoxNummer.InputMask = TextBoxInputMask.None;
            textBoxNummer.Location = new Point(3, 3);
            textBoxNummer.MaxValue = new decimal([0, 0, 0, 0]);
            textBoxNummer.MinValue = new decimal([0, 0, 0, 0]);
            textBoxNummer.Name = "textBoxNummer";
            textBoxNummer.ReadOnly = true;
            textBoxNummer.Size = new Size(44, 24);
            textBoxNummer.TabIndex = 44;
            // 
            // labelPoints
            // 
            labelPoints.AutoSize = true;
            labelPoints.Dock = DockStyle.Fill;
            labelPoints.Location = new Point(183, 90);
            labelPoints.Name = "labelPoints";
            labelPoints.Size = new Size(99, 30);
            labelPoints.TabIndex = 46;
            labelPoints.Text = "(0 - 100)";
            labelPoints.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 7;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 52F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 64F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 64F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 105F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 117F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 52F));
            tableLayoutPanel.Controls.Add(textBoxNummer, 0, 0);
            tableLayoutPanel.Controls.Add(textBoxName, 1, 0);
            tableLayoutPanel.Controls.Add(label4, 5, 0);
            tableLayoutPanel.Controls.Add(textBoxKommentar, 2, 4);
            tableLayoutPanel.Controls.Add(textBoxPoints, 2, 3);
            tableLayoutPanel.Controls.Add(textBoxWeight, 6, 0);
            tableLayoutPanel.Controls.Add(label2, 0, 4);
            tableLayoutPanel.Controls.Add(label1, 0, 3);
            tableLayoutPanel.Controls.Add(textBoxValueName, 0, 2);
            tableLayoutPanel.Controls.Add(labelPoints, 3, 3);
            tableLayoutPanel.Controls.Add(dataGridViewValueTable, 2, 5);
            tableLayoutPanel.Controls.Add(avaTextControl, 0, 6);
            tableLayoutPanel.Controls.Add(textBoxValue, 3, 2);
            tableLayoutPanel.Controls.Add(textBoxBerechnungsmodell, 0, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 7;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 115F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Size = new Size(583, 413);
            tableLayoutPanel.TabIndex = 48;
            // 
            // avaTextControl
            // 
            avaTextControl.AcceptsEscape = true;
            tableLayoutPanel.SetColumnSpan(avaTextControl, 7);
            avaTextControl.Dock = DockStyle.Fill;
            avaTextControl.Location = new Point(5, 268);
            avaTextControl.Margin = new Padding(5, 3, 5, 3);
            avaTextControl.MinimumSize = new Size(0, 0);
            avaTextControl.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.ReadonlyWhenControlTagSet;
            avaTextControl.Name = "avaTextControl";
            avaTextControl.Size = new Size(573, 208);
            avaTextControl.TabIndex = 5;
            avaTextControl.TabStop = false;
            // 
            // avaErrorProvider
            // 
            avaErrorProvider.ContainerControl = this;
            // 
            // PunkteBewertungControl
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name = "PunkteBewertungControl";
            Size = new Size(583, 413);
            ((System.ComponentModel.ISupportInitialize)dataGridViewValueTable).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)avaErrorProvider).EndInit();
            ResumeLayout(false);
        }

    #endregion

    private SydanixTextBox textBoxKommentar;
    private SydanixMengenTextBox textBoxPoints;
    private Label label1;
    private Label label2;
    private SydanixTextBox textBoxBerechnungsmodell;
    private AvaDataGridView dataGridViewValueTable;
    private SydanixMengenTextBox textBoxValue;
    private SydanixTextBox textBoxValueName;
    private Label label4;
    private AvaErrorProvider avaErrorProvider;
    private SydanixPercentTextBox textBoxWeight;
    private SydanixTextBox textBoxName;
    private SydanixNumberTextBox textBoxNummer;
    private Label labelPoints;
    private TableLayoutPanel tableLayoutPanel;
    private DevXEditor avaTextControl;
}
