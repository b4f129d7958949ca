using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVALibrary.LbUi;

partial class FormLeistungsbuchOverview
{
	private System.ComponentModel.IContainer components;
	private AvaButton buttonOk;
	private AvaDataGridView dataGridView;
	private AvaButton buttonDelete;
	private AvaButton buttonEdit;
	private AvaButton buttonNewLb;
	private TableLayoutPanel tableLayoutPanel1;

	private void InitializeComponent()
	{
		buttonOk = new AvaButton();
		dataGridView = new AvaDataGridView();
		buttonDelete = new AvaButton();
		buttonEdit = new AvaButton();
		buttonNewLb = new AvaButton();
		tableLayoutPanel1 = new TableLayoutPanel();
		((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
		tableLayoutPanel1.SuspendLayout();
		SuspendLayout();
		// 
		// buttonOk
		// 
		buttonOk.Location = new Point(462, 275);
		buttonOk.Name = "buttonOk";
		buttonOk.Anchor = AnchorStyles.Left;
		buttonOk.TabIndex = 7;
		buttonOk.Text = "Okay";
		buttonOk.UseVisualStyleBackColor = true;
		buttonOk.Click += buttonOk_Click;
		// 
		// dataGridView
		// 
		dataGridView.AllowUserToAddRows = false;
		dataGridView.AllowUserToDeleteRows = false;
		dataGridView.AllowUserToResizeColumns = false;
		dataGridView.AllowUserToResizeRows = false;
		dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		dataGridView.BackgroundColor = SystemColors.ControlLightLight;
		dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
		dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		dataGridView.EnableCompactMode = false;
		dataGridView.Location = new Point(4, 3);
		dataGridView.Margin = new Padding(3, 3, 3, 3);
		dataGridView.MultiSelect = false;
		dataGridView.Name = "dataGridView";
		dataGridView.ReadOnly = true;
		dataGridView.RowHeadersVisible = false;
		tableLayoutPanel1.SetRowSpan(dataGridView, 4);
		dataGridView.SelectedIndex = "";
		dataGridView.SelectionMode = default;
		dataGridView.ShowCellToolTips = false;
		dataGridView.Size = new Size(451, 266);
		dataGridView.TabIndex = 6;
		dataGridView.VirtualMode = true;
		dataGridView.CellMouseDoubleClick += dataGridViewLbs_CellMouseDoubleClick;
		// 
		// buttonDelete
		// 
		buttonDelete.Location = new Point(462, 63);
		buttonDelete.Name = "buttonDelete";
		buttonDelete.Anchor = AnchorStyles.Left;
		buttonDelete.TabIndex = 9;
		buttonDelete.Text = "Löschen";
		buttonDelete.UseVisualStyleBackColor = true;
		buttonDelete.Click += buttonDelete_Click;
		// 
		// buttonEdit
		// 
		buttonEdit.Location = new Point(462, 33);
		buttonEdit.Name = "buttonEdit";
		buttonEdit.Anchor = AnchorStyles.Left;
		buttonEdit.TabIndex = 10;
		buttonEdit.Text = "Korrektur";
		buttonEdit.UseVisualStyleBackColor = true;
		buttonEdit.Click += buttonEdit_Click;
		// 
		// buttonNewLb
		// 
		buttonNewLb.Location = new Point(462, 3);
		buttonNewLb.Name = "buttonNewLb";
		buttonNewLb.Anchor = AnchorStyles.Left;
		buttonNewLb.TabIndex = 11;
		buttonNewLb.Text = "Neu";
		buttonNewLb.UseVisualStyleBackColor = true;
		buttonNewLb.Click += buttonNewLb_Click;
		// 
		// tableLayoutPanel1
		// 
		tableLayoutPanel1.ColumnCount = 2;
		tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
		tableLayoutPanel1.Controls.Add(dataGridView, 0, 0);
		tableLayoutPanel1.Controls.Add(buttonNewLb, 1, 0);
		tableLayoutPanel1.Controls.Add(buttonEdit, 1, 1);
		tableLayoutPanel1.Controls.Add(buttonOk, 1, 4);
		tableLayoutPanel1.Controls.Add(buttonDelete, 1, 2);
		tableLayoutPanel1.Dock = DockStyle.Fill;
		tableLayoutPanel1.Location = new Point(0, 0);
		tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
		tableLayoutPanel1.Name = "tableLayoutPanel1";
		tableLayoutPanel1.RowCount = 5;
		tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
		tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
		tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
		tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
		tableLayoutPanel1.Size = new Size(565, 302);
		tableLayoutPanel1.TabIndex = 12;
		// 
		// FormLeistungsbuchOverview
		// 
		AcceptButton = buttonOk;
		AutoScaleDimensions = new SizeF(7f, 15f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(565, 302);
		Controls.Add(tableLayoutPanel1);
		Margin = new Padding(3, 3, 3, 3);
		MinimumSize = new Size(581, 338);
		Name = "FormLeistungsbuchOverview";
		Text = "Leistungsbuchübersicht";
		FormClosing += FormLeistungsbuchOverview_FormClosing;
		Load += FormLeistungsbuchOverview_Load;
		((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
		tableLayoutPanel1.ResumeLayout(false);
		ResumeLayout(false);
	}
}
