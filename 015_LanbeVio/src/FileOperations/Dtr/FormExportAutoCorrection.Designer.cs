using System.Drawing;
using System.Windows.Forms;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace LanbeVio.FileOperations.Dtr
{
    partial class FormExportAutoCorrection
    {
        private System.ComponentModel.IContainer components;
        private Label labelMessage;
        private AvaButton buttonProtocol;
        private AvaButton buttonOk;
        private AvaButton buttonNo;
        private PictureBox pictureBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private AvaDataGridViewError dataGridViewError;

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
            labelMessage = new Label();
            buttonProtocol = new AvaButton();
            buttonOk = new AvaButton();
            buttonNo = new AvaButton();
            pictureBox1 = new PictureBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            dataGridViewError = new AvaDataGridViewError();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewError).BeginInit();
            SuspendLayout();
            // 
            // labelMessage
            // 
            labelMessage.AutoSize = true;
            labelMessage.Dock = DockStyle.Fill;
            labelMessage.Location = new Point(62, 0);
            labelMessage.Margin = new Padding(3, 0, 3, 0);
            labelMessage.Name = "labelMessage";
            labelMessage.Size = new Size(337, 39);
            labelMessage.TabIndex = 0;
            labelMessage.Text = "Möchten Sie die Autokorrektur ausführen,\r\num die Fehler zu beheben?";
            labelMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // buttonProtocol
            // 
            tableLayoutPanel1.SetColumnSpan(buttonProtocol, 2);
            buttonProtocol.Location = new Point(3, 205);
            buttonProtocol.Name = "buttonProtocol";
            buttonProtocol.TabIndex = 1;
            buttonProtocol.Text = "Seitenansicht";
            buttonProtocol.UseVisualStyleBackColor = true;
            buttonProtocol.Click += buttonProtocol_Click;
            // 
            // buttonOk
            // 
            buttonOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOk.Location = new Point(406, 205);
            buttonOk.Name = "buttonOk";
            buttonOk.TabIndex = 2;
            buttonOk.Text = "Korrigieren";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += buttonOk_Click;
            // 
            // buttonNo
            // 
            buttonNo.DialogResult = DialogResult.Cancel;
            buttonNo.Location = new Point(512, 205);
            buttonNo.Name = "buttonNo";
            buttonNo.TabIndex = 3;
            buttonNo.Text = "Export abbrechen";
            buttonNo.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            pictureBox1.Location = new Point(4, 42);
            pictureBox1.Margin = new Padding(3, 3, 3, 3);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(50, 84);
            pictureBox1.TabIndex = 4;
            pictureBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 58F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.Controls.Add(buttonProtocol, 0, 2);
            tableLayoutPanel1.Controls.Add(labelMessage, 1, 0);
            tableLayoutPanel1.Controls.Add(pictureBox1, 0, 1);
            tableLayoutPanel1.Controls.Add(dataGridViewError, 1, 1);
            tableLayoutPanel1.Controls.Add(buttonNo, 3, 2);
            tableLayoutPanel1.Controls.Add(buttonOk, 2, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 39F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(615, 232);
            tableLayoutPanel1.TabIndex = 30;
            // 
            // dataGridViewError
            // 
            dataGridViewError.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewError.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanel1.SetColumnSpan(dataGridViewError, 3);
            dataGridViewError.Dock = DockStyle.Fill;
            dataGridViewError.EnableCompactMode = false;
            dataGridViewError.Location = new Point(62, 42);
            dataGridViewError.Margin = new Padding(3, 3, 3, 3);
            dataGridViewError.MultiSelect = false;
            dataGridViewError.Name = "dataGridViewError";
            dataGridViewError.SelectedIndex = "";
            dataGridViewError.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridViewError.ShowCellToolTips = false;
            dataGridViewError.Size = new Size(549, 157);
            dataGridViewError.TabIndex = 5;
            dataGridViewError.VirtualMode = true;
            // 
            // FormExportAutoCorrection
            // 
            AcceptButton = buttonOk;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonNo;
            ClientSize = new Size(615, 232);
            Controls.Add(tableLayoutPanel1);
            Margin = new Padding(3, 3, 3, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(631, 271);
            Name = "FormExportAutoCorrection";
            Text = "Autokorrektur";
            Load += FormExportAutoCorrection_Load;
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewError).EndInit();
            ResumeLayout(false);
        }
    }
}
