using LanbeVio.UiControls;

namespace AVALibrary.ContactUi
{
    partial class FormContactDatabaseMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (_lengthyOperation != null)
                {
                    _lengthyOperation.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonNew = new AvaButton();
            this.buttonEdit = new AvaButton();
            this.buttonDelete = new AvaButton();
            this.buttonImport = new AvaButton();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonExport = new AvaButton();
            this.avaErrorProvider = new AvaErrorProvider();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.labelFilter = new System.Windows.Forms.Label();
            this.filterControl = new FilterControl();
            this.labelGewerke = new System.Windows.Forms.Label();
            this.comboBoxGewerke = new ComboBoxGewerke();
            this.tableLayoutPanelActionBar = new System.Windows.Forms.TableLayoutPanel();
            this.firmenDbControl = new ContactDbControl();
            this.buttonOkay = new AvaButton();
            this.buttonCancel = new AvaButton();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
            this.tableLayoutPanelActionBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(5, 5);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.TabIndex = 2;
            this.buttonNew.Text = "Neu";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(113, 5);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.TabIndex = 3;
            this.buttonEdit.Text = "Korrektur";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(221, 5);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.TabIndex = 4;
            this.buttonDelete.Text = "Löschen";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(329, 5);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.TabIndex = 9;
            this.buttonImport.Text = "Importieren";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelTop, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonOkay, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.buttonCancel, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.firmenDbControl, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelActionBar, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(742, 517);
            this.tableLayoutPanel.TabIndex = 14;
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(437, 5);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.TabIndex = 9;
            this.buttonExport.Text = "Exportieren";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // avaErrorProvider
            // 
            this.avaErrorProvider.ContainerControl = this;
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "Firmen.xml";
            // 
            // tableLayoutPanelTop
            // 
            this.tableLayoutPanelTop.ColumnCount = 4;
            this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanelTop, 2);
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelTop.Controls.Add(this.labelFilter, 0, 0);
            this.tableLayoutPanelTop.Controls.Add(this.filterControl, 1, 0);
            this.tableLayoutPanelTop.Controls.Add(this.labelGewerke, 2, 0);
            this.tableLayoutPanelTop.Controls.Add(this.comboBoxGewerke, 3, 0);
            this.tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTop.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            this.tableLayoutPanelTop.RowCount = 1;
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.Size = new System.Drawing.Size(742, 30);
            this.tableLayoutPanelTop.TabIndex = 18;
            // 
            // labelFilter
            // 
            this.labelFilter.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelFilter.AutoSize = true;
            this.labelFilter.Location = new System.Drawing.Point(22, 6);
            this.labelFilter.Margin = new System.Windows.Forms.Padding(3);
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.Size = new System.Drawing.Size(33, 15);
            this.labelFilter.TabIndex = 2;
            this.labelFilter.Text = "Filter";
            // 
            // filterControl
            // 
            this.filterControl.ButtonNextEnabled = false;
            this.filterControl.Delay = 3000;
            this.filterControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterControl.Location = new System.Drawing.Point(62, 3);
            this.filterControl.Margin = new System.Windows.Forms.Padding(3);
            this.filterControl.Name = "filterControl";
            this.filterControl.Size = new System.Drawing.Size(413, 21);
            this.filterControl.TabIndex = 1;
            // 
            // labelGewerke
            // 
            this.labelGewerke.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelGewerke.AutoSize = true;
            this.labelGewerke.Location = new System.Drawing.Point(506, 6);
            this.labelGewerke.Margin = new System.Windows.Forms.Padding(3);
            this.labelGewerke.Name = "labelGewerke";
            this.labelGewerke.Size = new System.Drawing.Size(52, 15);
            this.labelGewerke.TabIndex = 12;
            this.labelGewerke.Text = "Gewerke";
            // 
            // comboBoxGewerke
            // 
            this.comboBoxGewerke.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxGewerke.Location = new System.Drawing.Point(561, 0);
            this.comboBoxGewerke.Margin = new System.Windows.Forms.Padding(0);
            this.comboBoxGewerke.MaximumSize = new System.Drawing.Size(0, 0);
            this.comboBoxGewerke.MinimumSize = new System.Drawing.Size(0, 0);
            this.comboBoxGewerke.Name = "comboBoxGewerke";
            this.comboBoxGewerke.Size = new System.Drawing.Size(175, 24);
            this.comboBoxGewerke.TabIndex = 2;
            this.comboBoxGewerke.Value = null;
            // 
            // tableLayoutPanelActionBar
            // 
            this.tableLayoutPanelActionBar.ColumnCount = 5;
            this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanelActionBar, 2);
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelActionBar.Controls.Add(this.buttonNew, 0, 0);
            this.tableLayoutPanelActionBar.Controls.Add(this.buttonImport, 3, 0);
            this.tableLayoutPanelActionBar.Controls.Add(this.buttonEdit, 1, 0);
            this.tableLayoutPanelActionBar.Controls.Add(this.buttonDelete, 2, 0);
            this.tableLayoutPanelActionBar.Controls.Add(this.buttonExport, 4, 0);
            this.tableLayoutPanelActionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelActionBar.Location = new System.Drawing.Point(0, 30);
            this.tableLayoutPanelActionBar.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
            this.tableLayoutPanelActionBar.RowCount = 1;
            this.tableLayoutPanelActionBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelActionBar.Size = new System.Drawing.Size(742, 30);
            this.tableLayoutPanelActionBar.TabIndex = 0;
            // 
            // firmenDbControl
            // 
            this.tableLayoutPanel.SetColumnSpan(this.firmenDbControl, 2);
            this.firmenDbControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firmenDbControl.Location = new System.Drawing.Point(5, 63);
            this.firmenDbControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.firmenDbControl.Name = "firmenDbControl";
            this.firmenDbControl.Size = new System.Drawing.Size(732, 421);
            this.firmenDbControl.TabIndex = 17;
            // 
            // buttonOkay
            // 
            this.buttonOkay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOkay.Location = new System.Drawing.Point(533, 490);
            this.buttonOkay.Name = "buttonOkay";
            this.buttonOkay.TabIndex = 19;
            this.buttonOkay.Text = "Okay";
            this.buttonOkay.UseVisualStyleBackColor = true;
            this.buttonOkay.Click += new System.EventHandler(this.buttonOkay_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(639, 490);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 20;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormContactDatabaseMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(742, 517);
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.MinimumSize = new System.Drawing.Size(758, 556);
            this.Name = "FormContactDatabaseMain";
            this.Text = "Kontakt-Datenbank";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormContactDatabaseMain_FormClosing);
            this.Load += new System.EventHandler(this.FormContactDatabaseMain_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.tableLayoutPanelTop.PerformLayout();
            this.tableLayoutPanelActionBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        private AvaButton buttonNew;
        private AvaButton buttonEdit;
        private AvaButton buttonDelete;
        private AvaButton buttonImport;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private AvaButton buttonExport;
        private AvaErrorProvider avaErrorProvider;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
        private System.Windows.Forms.Label labelFilter;
        private FilterControl filterControl;
        private System.Windows.Forms.Label labelGewerke;
        private ComboBoxGewerke comboBoxGewerke;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelActionBar;
        private ContactDbControl firmenDbControl;
        private AvaButton buttonOkay;
        private AvaButton buttonCancel;
    }
}
