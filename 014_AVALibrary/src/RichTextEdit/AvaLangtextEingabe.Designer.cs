namespace AVALibrary.RichTextEdit;

partial class AvaLangtextEingabe
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLangtext;
    private DevXEditor avaTextControlLangtext;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.RadioButton radioButtonBeforeLt;
    private System.Windows.Forms.RadioButton radioButtonAfterLt;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabPageLangtext;
    private System.Windows.Forms.TabPage tabPageKommentar;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelKommentar;
    private DevXEditor avaTextControlKommentar;
    private System.Windows.Forms.TabPage tabPageParameter;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridView;
    private LanbeVio.UiControls.AvaButton buttonParAdd;
    private LanbeVio.UiControls.AvaButton buttonParRemove;
    private void InitializeComponent()
    {
        tableLayoutPanelLangtext = new System.Windows.Forms.TableLayoutPanel();
        flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
        radioButtonBeforeLt = new System.Windows.Forms.RadioButton();
        radioButtonAfterLt = new System.Windows.Forms.RadioButton();
        tabControl = new System.Windows.Forms.TabControl();
        tabPageLangtext = new System.Windows.Forms.TabPage();
        tabPageKommentar = new System.Windows.Forms.TabPage();
        tableLayoutPanelKommentar = new System.Windows.Forms.TableLayoutPanel();
        tabPageParameter = new System.Windows.Forms.TabPage();
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
        buttonParAdd = new LanbeVio.UiControls.AvaButton();
        buttonParRemove = new LanbeVio.UiControls.AvaButton();
        avaTextControlLangtext = new DevXEditor();
        avaTextControlKommentar = new DevXEditor();
        tableLayoutPanelLangtext.SuspendLayout();
        flowLayoutPanel1.SuspendLayout();
        tabControl.SuspendLayout();
        tabPageLangtext.SuspendLayout();
        tabPageKommentar.SuspendLayout();
        tableLayoutPanelKommentar.SuspendLayout();
        tabPageParameter.SuspendLayout();
        tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
        SuspendLayout();
        // 
        // tableLayoutPanelLangtext
        // 
        tableLayoutPanelLangtext.ColumnCount = 1;
        tableLayoutPanelLangtext.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelLangtext.Controls.Add(avaTextControlLangtext, 0, 0);
        tableLayoutPanelLangtext.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelLangtext.Location = new System.Drawing.Point(3, 3);
        tableLayoutPanelLangtext.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanelLangtext.Name = "tableLayoutPanelLangtext";
        tableLayoutPanelLangtext.RowCount = 1;
        tableLayoutPanelLangtext.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelLangtext.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 368F));
        tableLayoutPanelLangtext.Size = new System.Drawing.Size(768, 363);
        tableLayoutPanelLangtext.TabIndex = 56;
        // 
        // flowLayoutPanel1
        // 
        flowLayoutPanel1.AutoSize = true;
        flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        flowLayoutPanel1.Controls.Add(radioButtonBeforeLt);
        flowLayoutPanel1.Controls.Add(radioButtonAfterLt);
        flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
        flowLayoutPanel1.Name = "flowLayoutPanel1";
        flowLayoutPanel1.Size = new System.Drawing.Size(768, 20);
        flowLayoutPanel1.TabIndex = 57;
        // 
        // radioButtonBeforeLt
        // 
        radioButtonBeforeLt.AutoSize = true;
        radioButtonBeforeLt.Location = new System.Drawing.Point(3, 3);
        radioButtonBeforeLt.Name = "radioButtonBeforeLt";
        radioButtonBeforeLt.Size = new System.Drawing.Size(84, 17);
        radioButtonBeforeLt.TabIndex = 57;
        radioButtonBeforeLt.Text = "vor Langtext";
        radioButtonBeforeLt.UseVisualStyleBackColor = true;
        radioButtonBeforeLt.CheckedChanged += radioButton_CheckedChanged;
        // 
        // radioButtonAfterLt
        // 
        radioButtonAfterLt.AutoSize = true;
        radioButtonAfterLt.Checked = true;
        radioButtonAfterLt.Location = new System.Drawing.Point(93, 3);
        radioButtonAfterLt.Name = "radioButtonAfterLt";
        radioButtonAfterLt.Size = new System.Drawing.Size(93, 17);
        radioButtonAfterLt.TabIndex = 58;
        radioButtonAfterLt.TabStop = true;
        radioButtonAfterLt.Text = "nach Langtext";
        radioButtonAfterLt.UseVisualStyleBackColor = true;
        radioButtonAfterLt.CheckedChanged += radioButton_CheckedChanged;
        // 
        // tabControl
        // 
        tabControl.Controls.Add(tabPageLangtext);
        tabControl.Controls.Add(tabPageKommentar);
        tabControl.Controls.Add(tabPageParameter);
        tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
        tabControl.ItemSize = new System.Drawing.Size(100, 26);
        tabControl.Location = new System.Drawing.Point(0, 0);
        tabControl.Name = "tabControl";
        tabControl.SelectedIndex = 0;
        tabControl.Size = new System.Drawing.Size(782, 400);
        tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
        tabControl.TabIndex = 57;
        tabControl.DrawItem += tabControl_DrawItem;
        tabControl.SelectedIndexChanged += tabControl_SelectedIndexChanged;
        // 
        // tabPageLangtext
        // 
        tabPageLangtext.Controls.Add(tableLayoutPanelLangtext);
        tabPageLangtext.Location = new System.Drawing.Point(4, 27);
        tabPageLangtext.Name = "tabPageLangtext";
        tabPageLangtext.Padding = new System.Windows.Forms.Padding(3);
        tabPageLangtext.Size = new System.Drawing.Size(774, 369);
        tabPageLangtext.TabIndex = 0;
        tabPageLangtext.Text = "Langtext";
        tabPageLangtext.UseVisualStyleBackColor = true;
        // 
        // tabPageKommentar
        // 
        tabPageKommentar.BackColor = System.Drawing.Color.Transparent;
        tabPageKommentar.Controls.Add(tableLayoutPanelKommentar);
        tabPageKommentar.ForeColor = System.Drawing.SystemColors.ControlText;
        tabPageKommentar.Location = new System.Drawing.Point(4, 27);
        tabPageKommentar.Name = "tabPageKommentar";
        tabPageKommentar.Padding = new System.Windows.Forms.Padding(3);
        tabPageKommentar.Size = new System.Drawing.Size(774, 369);
        tabPageKommentar.TabIndex = 1;
        tabPageKommentar.Text = "Kommentar";
        // 
        // tableLayoutPanelKommentar
        // 
        tableLayoutPanelKommentar.ColumnCount = 1;
        tableLayoutPanelKommentar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutPanelKommentar.Controls.Add(avaTextControlKommentar, 0, 1);
        tableLayoutPanelKommentar.Controls.Add(flowLayoutPanel1, 0, 0);
        tableLayoutPanelKommentar.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelKommentar.Location = new System.Drawing.Point(3, 3);
        tableLayoutPanelKommentar.Name = "tableLayoutPanelKommentar";
        tableLayoutPanelKommentar.RowCount = 2;
        tableLayoutPanelKommentar.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanelKommentar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelKommentar.Size = new System.Drawing.Size(768, 363);
        tableLayoutPanelKommentar.TabIndex = 58;
        // 
        // tabPageParameter
        // 
        tabPageParameter.Controls.Add(tableLayoutPanel1);
        tabPageParameter.Location = new System.Drawing.Point(4, 27);
        tabPageParameter.Name = "tabPageParameter";
        tabPageParameter.Size = new System.Drawing.Size(774, 369);
        tabPageParameter.TabIndex = 2;
        tabPageParameter.Text = "Parameter";
        tabPageParameter.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 2;
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanel1.Controls.Add(dataGridView, 0, 0);
        tableLayoutPanel1.Controls.Add(buttonParAdd, 1, 0);
        tableLayoutPanel1.Controls.Add(buttonParRemove, 1, 1);
        tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 2;
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel1.Size = new System.Drawing.Size(774, 369);
        tableLayoutPanel1.TabIndex = 0;
        // 
        // dataGridView
        // 
        dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
        dataGridView.Location = new System.Drawing.Point(3, 3);
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        tableLayoutPanel1.SetRowSpan(dataGridView, 2);
        dataGridView.SelectedIndex = "";
        dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.SingleSelection;
        dataGridView.ShowCellToolTips = false;
        dataGridView.Size = new System.Drawing.Size(662, 363);
        dataGridView.TabIndex = 0;
        dataGridView.VirtualMode = true;
        // 
        // buttonParAdd
        // 
        buttonParAdd.Location = new System.Drawing.Point(671, 3);
        buttonParAdd.Name = "buttonParAdd";
        buttonParAdd.TabIndex = 1;
        buttonParAdd.Text = "Hinzufügen";
        buttonParAdd.UseVisualStyleBackColor = true;
        buttonParAdd.Click += buttonParAdd_Click;
        // 
        // buttonParRemove
        // 
        buttonParRemove.Location = new System.Drawing.Point(671, 30);
        buttonParRemove.Name = "buttonParRemove";
        buttonParRemove.TabIndex = 2;
        buttonParRemove.Text = "Löschen";
        buttonParRemove.UseVisualStyleBackColor = true;
        buttonParRemove.Click += buttonParRemove_Click;
        // 
        // avaTextControlLangtext
        // 
        avaTextControlLangtext.AcceptsEscape = true;
        avaTextControlLangtext.Dock = System.Windows.Forms.DockStyle.Fill;
        avaTextControlLangtext.Location = new System.Drawing.Point(4, 4);
        avaTextControlLangtext.Margin = new System.Windows.Forms.Padding(4);
        avaTextControlLangtext.MinimumSize = new System.Drawing.Size(415, 180);
        avaTextControlLangtext.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.EditText;
        avaTextControlLangtext.Name = "avaTextControlLangtext";
        avaTextControlLangtext.Size = new System.Drawing.Size(760, 355);
        avaTextControlLangtext.TabIndex = 54;
        avaTextControlLangtext.TabStop = false;
        // 
        // avaTextControlKommentar
        // 
        avaTextControlKommentar.AcceptsEscape = true;
        avaTextControlKommentar.Dock = System.Windows.Forms.DockStyle.Fill;
        avaTextControlKommentar.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        avaTextControlKommentar.Location = new System.Drawing.Point(3, 24);
        avaTextControlKommentar.MinimumSize = new System.Drawing.Size(356, 146);
        avaTextControlKommentar.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.EditText;
        avaTextControlKommentar.Name = "avaTextControlKommentar";
        avaTextControlKommentar.Size = new System.Drawing.Size(762, 336);
        avaTextControlKommentar.TabIndex = 59;
        avaTextControlKommentar.TabStop = false;
        // 
        // AvaLangtextEingabe
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(tabControl);
        MinimumSize = new System.Drawing.Size(0, 0);
        Name = "AvaLangtextEingabe";
        Size = new System.Drawing.Size(782, 400);
        tableLayoutPanelLangtext.ResumeLayout(false);
        flowLayoutPanel1.ResumeLayout(false);
        flowLayoutPanel1.PerformLayout();
        tabControl.ResumeLayout(false);
        tabPageLangtext.ResumeLayout(false);
        tabPageKommentar.ResumeLayout(false);
        tableLayoutPanelKommentar.ResumeLayout(false);
        tabPageParameter.ResumeLayout(false);
        tableLayoutPanel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
        ResumeLayout(false);
    }
}
