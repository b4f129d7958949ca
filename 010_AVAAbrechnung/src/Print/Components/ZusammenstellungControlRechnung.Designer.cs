using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVAAbrechnung.Print.Components;

partial class ZusammenstellungControlRechnung
{
    /// <summary>
    ///     Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    ///     Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
        tableLayoutPanelZusammenstellung = new TableLayoutPanel();
        dataGridView = new AvaDataGridView();
        label1 = new Label();
        checkBoxSummarizeDiscounts = new CheckBox();
        buttonEndZusammenstellung = new AvaButton();
        checkBoxEndzusammenstellung = new CheckBox();
        groupBoxZusammenstellung = new GroupBox();
        tableLayoutPanelZusammenstellung.SuspendLayout();
        ((ISupportInitialize)dataGridView).BeginInit();
        groupBoxZusammenstellung.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanelZusammenstellung
        // 
        tableLayoutPanelZusammenstellung.ColumnCount = 3;
        tableLayoutPanelZusammenstellung.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 171F));
        tableLayoutPanelZusammenstellung.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 29F));
        tableLayoutPanelZusammenstellung.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelZusammenstellung.Controls.Add(dataGridView, 0, 2);
        tableLayoutPanelZusammenstellung.Controls.Add(label1, 0, 1);
        tableLayoutPanelZusammenstellung.Controls.Add(checkBoxSummarizeDiscounts, 2, 1);
        tableLayoutPanelZusammenstellung.Controls.Add(buttonEndZusammenstellung, 1, 0);
        tableLayoutPanelZusammenstellung.Controls.Add(checkBoxEndzusammenstellung, 0, 0);
        tableLayoutPanelZusammenstellung.Dock = DockStyle.Fill;
        tableLayoutPanelZusammenstellung.Location = new Point(0, 13);
        tableLayoutPanelZusammenstellung.Name = "tableLayoutPanelZusammenstellung";
        tableLayoutPanelZusammenstellung.RowCount = 3;
        tableLayoutPanelZusammenstellung.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelZusammenstellung.RowStyles.Add(new RowStyle(SizeType.Absolute, 19F));
        tableLayoutPanelZusammenstellung.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelZusammenstellung.Size = new Size(412, 284);
        tableLayoutPanelZusammenstellung.TabIndex = 2;
        // 
        // dataGridView
        // 
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToResizeColumns = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanelZusammenstellung.SetColumnSpan(dataGridView, 3);
        dataGridView.Dock = DockStyle.Fill;
        dataGridView.EnableCompactMode = false;
        dataGridView.Location = new Point(3, 45);
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        dataGridView.RowHeadersVisible = false;
        dataGridView.SelectedIndex = "";
        dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
        dataGridView.ShowCellToolTips = false;
        dataGridView.Size = new Size(406, 236);
        dataGridView.TabIndex = 28;
        dataGridView.VirtualMode = true;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Dock = DockStyle.Fill;
        label1.Location = new Point(3, 23);
        label1.Name = "label1";
        label1.Size = new Size(165, 19);
        label1.TabIndex = 29;
        label1.Text = "Gruppensummen";
        label1.TextAlign = ContentAlignment.BottomLeft;
        // 
        // checkBoxSummarizeDiscounts
        // 
        checkBoxSummarizeDiscounts.AutoSize = true;
        checkBoxSummarizeDiscounts.Location = new Point(203, 25);
        checkBoxSummarizeDiscounts.Margin = new Padding(3, 2, 3, 2);
        checkBoxSummarizeDiscounts.Name = "checkBoxSummarizeDiscounts";
        checkBoxSummarizeDiscounts.Size = new Size(160, 15);
        checkBoxSummarizeDiscounts.TabIndex = 126;
        checkBoxSummarizeDiscounts.Text = "Nachlässe zusammenfassen";
        checkBoxSummarizeDiscounts.UseVisualStyleBackColor = true;
        // 
        // buttonEndZusammenstellung
        // 
        tableLayoutPanelZusammenstellung.SetColumnSpan(buttonEndZusammenstellung, 2);
        buttonEndZusammenstellung.Location = new Point(171, 0);
        buttonEndZusammenstellung.Margin = new Padding(0);
        buttonEndZusammenstellung.Name = "buttonEndZusammenstellung";
        buttonEndZusammenstellung.Role = ButtonRole.Secondary;
        buttonEndZusammenstellung.TabIndex = 26;
        buttonEndZusammenstellung.Text = "Optionen End-Zusammenstellung ...";
        buttonEndZusammenstellung.UseVisualStyleBackColor = true;
        buttonEndZusammenstellung.Click += buttonEndZusammenstellung_Click;
        // 
        // checkBoxEndzusammenstellung
        // 
        checkBoxEndzusammenstellung.AutoSize = true;
        checkBoxEndzusammenstellung.Anchor = AnchorStyles.Left;
        checkBoxEndzusammenstellung.Location = new Point(3, 3);
        checkBoxEndzusammenstellung.Margin = new Padding(3, 2, 3, 2);
        checkBoxEndzusammenstellung.Name = "checkBoxEndzusammenstellung";
        checkBoxEndzusammenstellung.Size = new Size(165, 17);
        checkBoxEndzusammenstellung.TabIndex = 127;
        checkBoxEndzusammenstellung.Text = "End-Zusammenstellung";
        checkBoxEndzusammenstellung.UseVisualStyleBackColor = true;
        // 
        // groupBoxZusammenstellung
        // 
        groupBoxZusammenstellung.Controls.Add(tableLayoutPanelZusammenstellung);
        groupBoxZusammenstellung.Dock = DockStyle.Fill;
        groupBoxZusammenstellung.Location = new Point(0, 0);
        groupBoxZusammenstellung.Margin = new Padding(0);
        groupBoxZusammenstellung.Name = "groupBoxZusammenstellung";
        groupBoxZusammenstellung.Padding = new Padding(0);
        groupBoxZusammenstellung.Size = new Size(412, 297);
        groupBoxZusammenstellung.TabIndex = 23;
        groupBoxZusammenstellung.TabStop = false;
        groupBoxZusammenstellung.Text = "Zusammenstellungen";
        // 
        // ZusammenstellungControlRechnung
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(groupBoxZusammenstellung);
        Name = "ZusammenstellungControlRechnung";
        Size = new Size(412, 297);
        tableLayoutPanelZusammenstellung.ResumeLayout(false);
        tableLayoutPanelZusammenstellung.PerformLayout();
        ((ISupportInitialize)dataGridView).EndInit();
        groupBoxZusammenstellung.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion

    private TableLayoutPanel tableLayoutPanelZusammenstellung;
    private AvaButton buttonEndZusammenstellung;
    private AvaDataGridView dataGridView;
    private GroupBox groupBoxZusammenstellung;
    private Label label1;
    private CheckBox checkBoxSummarizeDiscounts;
    private CheckBox checkBoxEndzusammenstellung;
}
