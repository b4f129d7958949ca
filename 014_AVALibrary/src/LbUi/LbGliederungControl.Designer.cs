using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVALibrary.LbUi;

partial class LbGliederungControl
{
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Bereinigung aller verwendeten Ressourcen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
            checkBoxAllowFlexStructure = new System.Windows.Forms.CheckBox();
            groupBoxGliederung = new System.Windows.Forms.GroupBox();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            groupBoxGliederung.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            SuspendLayout();
            // 
            // checkBoxAllowFlexStructure
            // 
            checkBoxAllowFlexStructure.AutoSize = true;
            checkBoxAllowFlexStructure.Location = new System.Drawing.Point(3, 246);
            checkBoxAllowFlexStructure.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxAllowFlexStructure.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxAllowFlexStructure.Name = "checkBoxAllowFlexStructure";
            checkBoxAllowFlexStructure.Size = new System.Drawing.Size(101, 17);
            checkBoxAllowFlexStructure.TabIndex = 1;
            checkBoxAllowFlexStructure.Text = "Flexible Struktur";
            checkBoxAllowFlexStructure.UseVisualStyleBackColor = true;
            // 
            // groupBoxGliederung
            // 
            groupBoxGliederung.Controls.Add(tableLayoutPanel1);
            groupBoxGliederung.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxGliederung.Location = new System.Drawing.Point(0, 0);
            groupBoxGliederung.Name = "groupBoxGliederung";
            groupBoxGliederung.Size = new System.Drawing.Size(284, 286);
            groupBoxGliederung.TabIndex = 2;
            groupBoxGliederung.TabStop = false;
            groupBoxGliederung.Text = "Positionsnummergliederung";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(checkBoxAllowFlexStructure, 0, 1);
            tableLayoutPanel1.Controls.Add(dataGridView, 0, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanel1.Size = new System.Drawing.Size(278, 267);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridView.Location = new System.Drawing.Point(3, 3);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.RowTemplate.Height = 24;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new System.Drawing.Size(272, 237);
            dataGridView.TabIndex = 0;
            dataGridView.VirtualMode = true;
            dataGridView.CellEnter += dataGridView_CellEnter;
            dataGridView.DataError += dataGridView_DataError;
            // 
            // LbGliederungControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(groupBoxGliederung);
            Name = "LbGliederungControl";
            Size = new System.Drawing.Size(284, 286);
            groupBoxGliederung.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            ResumeLayout(false);

    }

    #endregion

    private AvaDataGridView dataGridView;
    private System.Windows.Forms.CheckBox checkBoxAllowFlexStructure;
    private System.Windows.Forms.GroupBox groupBoxGliederung;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
}
