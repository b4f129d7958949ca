using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using DataGridColumnExtensions = LanbeVio.UiControls.DataGrid.DataGridColumnExtensions;

namespace AVALibrary.PrintUi.TabPrint.TabPrintComponents
{
    using LanbeVio.DataTypes;
    using System.Windows.Forms;

    using LanbeVio.DataTypes.Pos.Enums;
    using AVALibrary.Properties;

    using LanbeVio.Reporting.Logics;
    using LanbeVio = LanbeVio;

    public partial class ZusammenstellungControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanelZusammenstellung = new TableLayoutPanel();
            checkBoxEndsumme = new CheckBox();
            checkBoxEndZusammenstellung = new CheckBox();
            buttonEndZusammenstellung = new LanbeVio.UiControls.AvaPenButton();
            dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            label1 = new Label();
            checkBoxPrintEndsummeBrutto = new CheckBox();
            printOptionSkonto1 = new PrintOptionSkonto();
            checkBoxEndDiscount = new CheckBox();
            checkBoxSummarizeDiscounts = new CheckBox();
            groupBoxZusammenstellung = new GroupBox();
            tableLayoutPanelZusammenstellung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView)
                .BeginInit();
            groupBoxZusammenstellung.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelZusammenstellung
            // 
            tableLayoutPanelZusammenstellung.ColumnCount = 3;
            tableLayoutPanelZusammenstellung.ColumnStyles.Add(
                new ColumnStyle(SizeType.Absolute, 200F));
            tableLayoutPanelZusammenstellung.ColumnStyles.Add(
                new ColumnStyle(SizeType.Absolute, 32F));
            tableLayoutPanelZusammenstellung.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelZusammenstellung.Controls.Add(checkBoxEndsumme, 0, 0);
            tableLayoutPanelZusammenstellung.Controls.Add(checkBoxEndZusammenstellung, 0, 1);
            tableLayoutPanelZusammenstellung.Controls.Add(
                buttonEndZusammenstellung, 1, 1);
            tableLayoutPanelZusammenstellung.Controls.Add(dataGridView, 0, 5);
            tableLayoutPanelZusammenstellung.Controls.Add(label1, 0, 4);
            tableLayoutPanelZusammenstellung.Controls.Add(
                checkBoxPrintEndsummeBrutto, 0, 2);
            tableLayoutPanelZusammenstellung.Controls.Add(printOptionSkonto1, 0, 3);
            tableLayoutPanelZusammenstellung.Controls.Add(
                checkBoxEndDiscount, 2, 1);
            tableLayoutPanelZusammenstellung.Controls.Add(checkBoxSummarizeDiscounts, 0, 6);
            tableLayoutPanelZusammenstellung.Dock = DockStyle.Fill;
            tableLayoutPanelZusammenstellung.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelZusammenstellung.Name = "tableLayoutPanelZusammenstellung";
            tableLayoutPanelZusammenstellung.RowCount = 7;
            tableLayoutPanelZusammenstellung.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelZusammenstellung.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelZusammenstellung.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelZusammenstellung.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelZusammenstellung.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelZusammenstellung.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelZusammenstellung.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelZusammenstellung.Size = new System.Drawing.Size(481, 327);
            tableLayoutPanelZusammenstellung.TabIndex = 2;
            // 
            // checkBoxEndsumme
            // 
            checkBoxEndsumme.AutoSize = true;
            checkBoxEndsumme.Checked = true;
            checkBoxEndsumme.CheckState = CheckState.Checked;
            checkBoxEndsumme.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxEndsumme.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxEndsumme.Location = new System.Drawing.Point(3, 2);
            checkBoxEndsumme.Margin = new Padding(3, 0, 2, 0);
            checkBoxEndsumme.Name = "checkBoxEndsumme";
            checkBoxEndsumme.Size = new System.Drawing.Size(195, 19);
            checkBoxEndsumme.TabIndex = 6;
            checkBoxEndsumme.Text = "Endsumme";
            checkBoxEndsumme.UseVisualStyleBackColor = true;
            checkBoxEndsumme.CheckedChanged += checkBoxEndsumme_CheckedChanged;
            // 
            // checkBoxEndZusammenstellung
            // 
            checkBoxEndZusammenstellung.AutoSize = true;
            checkBoxEndZusammenstellung.Anchor = AnchorStyles.Left;
            checkBoxEndZusammenstellung.Location = new System.Drawing.Point(27, 25);
            checkBoxEndZusammenstellung.Margin = new Padding(27, 2, 2, 2);
            checkBoxEndZusammenstellung.Name = "checkBoxEndZusammenstellung";
            checkBoxEndZusammenstellung.Size = new System.Drawing.Size(171, 19);
            checkBoxEndZusammenstellung.TabIndex = 20;
            checkBoxEndZusammenstellung.Text = "End-Zusammenstellung";
            checkBoxEndZusammenstellung.UseVisualStyleBackColor = true;
            checkBoxEndZusammenstellung.CheckedChanged += checkBoxEndZusammenstellung_CheckedChanged;
            // 
            // buttonEndZusammenstellung
            // 
            buttonEndZusammenstellung.Enabled = false;
            buttonEndZusammenstellung.Location = new System.Drawing.Point(200, 23);
            buttonEndZusammenstellung.Margin = new Padding(0);
            buttonEndZusammenstellung.Name = "buttonEndZusammenstellung";
            buttonEndZusammenstellung.TabIndex = 26;
            buttonEndZusammenstellung.Text = "";
            buttonEndZusammenstellung.UseVisualStyleBackColor = true;
            buttonEndZusammenstellung.Click += buttonEndZusammenstellung_Click;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dataGridView.ColumnHeadersHeightSizeMode =
                DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanelZusammenstellung.SetColumnSpan(dataGridView, 3);
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.EnableCompactMode = false;
            dataGridView.Location = new System.Drawing.Point(3, 118);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false; dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = AvaSelectionMode.NoSelection;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new System.Drawing.Size(475, 183);
            dataGridView.TabIndex = 28;
            dataGridView.VirtualMode = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 94);
            label1.Margin = new Padding(3, 2, 2, 2);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(195, 19);
            label1.TabIndex = 29;
            label1.Text = "Gruppensummen";
            label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // checkBoxPrintEndsummeBrutto
            // 
            checkBoxPrintEndsummeBrutto.AutoSize = true;
            checkBoxPrintEndsummeBrutto.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPrintEndsummeBrutto.Location = new System.Drawing.Point(27, 48);
            checkBoxPrintEndsummeBrutto.Margin = new Padding(27, 0, 2, 0);
            checkBoxPrintEndsummeBrutto.Name = "checkBoxPrintEndsummeBrutto";
            checkBoxPrintEndsummeBrutto.Size = new System.Drawing.Size(171, 19);
            checkBoxPrintEndsummeBrutto.TabIndex = 124;
            checkBoxPrintEndsummeBrutto.Text = "Bruttosumme";
            checkBoxPrintEndsummeBrutto.UseVisualStyleBackColor = true;
            checkBoxPrintEndsummeBrutto.CheckedChanged += checkBoxPrintEndsummeBrutto_CheckedChanged;
            // 
            // printOptionSkonto1
            // 
            tableLayoutPanelZusammenstellung.SetColumnSpan(printOptionSkonto1, 3);
            printOptionSkonto1.Dock = DockStyle.Fill;
            printOptionSkonto1.EnableBrutto = true;
            printOptionSkonto1.EnableControl = true;
            printOptionSkonto1.Location = new System.Drawing.Point(23, 69);
            printOptionSkonto1.Margin = new Padding(23, 0, 0, 0);
            printOptionSkonto1.Name = "printOptionSkonto1";
            printOptionSkonto1.Size = new System.Drawing.Size(458, 24);
            printOptionSkonto1.TabIndex = 123;
            // 
            // checkBoxEndDiscount
            // 
            checkBoxEndDiscount.AutoSize = true;
            checkBoxEndDiscount.Anchor = AnchorStyles.Left;
            checkBoxEndDiscount.Location = new System.Drawing.Point(258, 25);
            checkBoxEndDiscount.Margin = new Padding(27, 2, 2, 2);
            checkBoxEndDiscount.Name = "checkBoxEndDiscount";
            checkBoxEndDiscount.Size = new System.Drawing.Size(221, 19);
            checkBoxEndDiscount.TabIndex = 125;
            checkBoxEndDiscount.Text = "End-Nachlass";
            checkBoxEndDiscount.UseVisualStyleBackColor = true;
            // 
            // checkBoxSummarizeDiscounts
            // 
            checkBoxSummarizeDiscounts.AutoSize = true;
            checkBoxSummarizeDiscounts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxSummarizeDiscounts.Location = new System.Drawing.Point(3, 306);
            checkBoxSummarizeDiscounts.Margin = new Padding(3, 0, 2, 0);
            checkBoxSummarizeDiscounts.Name = "checkBoxSummarizeDiscounts";
            checkBoxSummarizeDiscounts.Size = new System.Drawing.Size(195, 19);
            checkBoxSummarizeDiscounts.TabIndex = 126;
            checkBoxSummarizeDiscounts.Text = "Nachlässe zusammenfassen";
            checkBoxSummarizeDiscounts.UseVisualStyleBackColor = true;
            // 
            // groupBoxZusammenstellung
            // 
            this.groupBoxZusammenstellung.Controls.Add(tableLayoutPanelZusammenstellung);
            this.groupBoxZusammenstellung.Dock = DockStyle.Fill;
            this.groupBoxZusammenstellung.Location = new System.Drawing.Point(0, 0);
            this.groupBoxZusammenstellung.Name = "groupBoxZusammenstellung";
            this.groupBoxZusammenstellung.Padding = new Padding(0, 0, 0, 0);
            this.groupBoxZusammenstellung.Size = new System.Drawing.Size(481, 343);
            this.groupBoxZusammenstellung.TabIndex = 23;
            this.groupBoxZusammenstellung.TabStop = false;
            this.groupBoxZusammenstellung.Text = "Zusammenstellungen";
            // 
            // ZusammenstellungControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(this.groupBoxZusammenstellung);
            Margin = new Padding(3, 3, 3, 3);
            Name = "ZusammenstellungControl";
            Size = new System.Drawing.Size(481, 343);
            tableLayoutPanelZusammenstellung.ResumeLayout(false);
            tableLayoutPanelZusammenstellung.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView)
                .EndInit();
            this.groupBoxZusammenstellung.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region private control

        private TableLayoutPanel tableLayoutPanelZusammenstellung;
        private CheckBox checkBoxEndsumme;
        private CheckBox checkBoxEndZusammenstellung;
        private LanbeVio.UiControls.AvaButton buttonEndZusammenstellung;
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridView;
        private GroupBox groupBoxZusammenstellung;
        private Label label1;
        private PrintOptionSkonto printOptionSkonto1;
        private CheckBox checkBoxPrintEndsummeBrutto;
        private CheckBox checkBoxEndDiscount;
        private CheckBox checkBoxSummarizeDiscounts;
        #endregion
    }
}
