using LanbeVio.UiControls;

namespace AVALibrary.ContactUi;

partial class FormSelectContactFromDatabase
{
    private System.ComponentModel.IContainer? components = null;
    private AvaButton buttonCancel;
    private AvaButton buttonOk;
    private TableLayoutPanel tableLayoutPanel;
    private ContactDbControl firmenDbControl;
    private TableLayoutPanel tableLayoutPanel2;
    private Label labelFilter;
    private FilterControl filterControl;
    private Label labelGewerke;
    private ComboBoxGewerke comboBoxGewerke;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        buttonCancel = new AvaButton();
        buttonOk = new AvaButton();
        tableLayoutPanel = new TableLayoutPanel();
        tableLayoutPanel2 = new TableLayoutPanel();
        labelFilter = new Label();
        filterControl = new FilterControl();
        labelGewerke = new Label();
        comboBoxGewerke = new ComboBoxGewerke();
        firmenDbControl = new ContactDbControl();
        tableLayoutPanel.SuspendLayout();
        tableLayoutPanel2.SuspendLayout();
        SuspendLayout();
        // 
        // buttonCancel
        // 
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new Point(485, 366);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 7;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        // 
        // buttonOk
        // 
        buttonOk.DialogResult = DialogResult.OK;
        buttonOk.Location = new Point(379, 366);
        buttonOk.Name = "buttonOk";
        buttonOk.TabIndex = 8;
        buttonOk.Text = "Auswählen";
        buttonOk.UseVisualStyleBackColor = true;
        buttonOk.Click += buttonOk_Click;
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 3;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.Controls.Add(tableLayoutPanel2, 0, 0);
        tableLayoutPanel.Controls.Add(buttonOk, 1, 2);
        tableLayoutPanel.Controls.Add(buttonCancel, 2, 2);
        tableLayoutPanel.Controls.Add(firmenDbControl, 0, 1);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 3;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.Size = new Size(588, 393);
        tableLayoutPanel.TabIndex = 14;
        // 
        // tableLayoutPanel2
        // 
        tableLayoutPanel2.ColumnCount = 4;
        tableLayoutPanel.SetColumnSpan(tableLayoutPanel2, 6);
        tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 58F));
        tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82F));
        tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 175F));
        tableLayoutPanel2.Controls.Add(labelFilter, 0, 0);
        tableLayoutPanel2.Controls.Add(filterControl, 1, 0);
        tableLayoutPanel2.Controls.Add(labelGewerke, 2, 0);
        tableLayoutPanel2.Controls.Add(comboBoxGewerke, 3, 0);
        tableLayoutPanel2.Dock = DockStyle.Fill;
        tableLayoutPanel2.Location = new Point(4, 3);
        tableLayoutPanel2.Margin = new Padding(0);
        tableLayoutPanel2.Name = "tableLayoutPanel2";
        tableLayoutPanel2.RowCount = 1;
        tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel2.Size = new Size(580, 24);
        tableLayoutPanel2.TabIndex = 19;
        // 
        // labelFilter
        // 
        labelFilter.AutoSize = true;
        labelFilter.Dock = DockStyle.Fill;
        labelFilter.Location = new Point(3, 3);
        labelFilter.Margin = new Padding(3);
        labelFilter.Name = "labelFilter";
        labelFilter.Size = new Size(52, 18);
        labelFilter.TabIndex = 2;
        labelFilter.Text = "Filter";
        // 
        // filterControl
        // 
        filterControl.ButtonNextEnabled = false;
        filterControl.Delay = 3000;
        filterControl.Location = new Point(62, 3);
        filterControl.Margin = new Padding(3, 3, 3, 3);
        filterControl.Name = "filterControl";
        filterControl.Size = new Size(257, 18);
        filterControl.TabIndex = 1;
        // 
        // labelGewerke
        // 
        labelGewerke.AutoSize = true;
        labelGewerke.Dock = DockStyle.Fill;
        labelGewerke.Location = new Point(326, 3);
        labelGewerke.Margin = new Padding(3);
        labelGewerke.Name = "labelGewerke";
        labelGewerke.Size = new Size(76, 18);
        labelGewerke.TabIndex = 12;
        labelGewerke.Text = "Gewerke";
        // 
        // comboBoxGewerke
        // 
        comboBoxGewerke.Dock = DockStyle.Fill;
        comboBoxGewerke.Location = new Point(405, 0);
        comboBoxGewerke.Margin = new Padding(0);
        comboBoxGewerke.MaximumSize = new Size(0, 0);
        comboBoxGewerke.MinimumSize = new Size(0, 0);
        comboBoxGewerke.Name = "comboBoxGewerke";
        comboBoxGewerke.Size = new Size(175, 24);
        comboBoxGewerke.TabIndex = 2;
        comboBoxGewerke.Value = null;
        // 
        // firmenDbControl
        // 
        tableLayoutPanel.SetColumnSpan(firmenDbControl, 3);
        firmenDbControl.Dock = DockStyle.Fill;
        firmenDbControl.Location = new Point(4, 33);
        firmenDbControl.Margin = new Padding(3, 3, 3, 3);
        firmenDbControl.Name = "firmenDbControl";
        firmenDbControl.Size = new Size(580, 327);
        firmenDbControl.TabIndex = 17;
        // 
        // FormSelectContactFromDatabase
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(588, 393);
        Controls.Add(tableLayoutPanel);
        Margin = new Padding(3, 3, 3, 3);
        MinimumSize = new Size(522, 398);
        Name = "FormSelectContactFromDatabase";
        Text = "Kontakt-Datenbank";
        FormClosing += FormSelectContactFromDatabase_FormClosing;
        Load += FormSelectContactFromDatabase_Load;
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel2.ResumeLayout(false);
        tableLayoutPanel2.PerformLayout();
        ResumeLayout(false);
    }
}
