namespace AVALibrary.ContactUi
{
    partial class FromContactDbDetails
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FromContactDbDetails));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.contactControl = new ContactControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCancel = new LanbeVio.UiControls.AvaButton();
            this.buttonNextPerson = new LanbeVio.UiControls.AvaButton();
            this.buttonOK = new LanbeVio.UiControls.AvaButton();
            this.buttonDelPerson = new LanbeVio.UiControls.AvaButton();
            this.buttonPrevPerson = new LanbeVio.UiControls.AvaButton();
            this.labelPersonSelection = new System.Windows.Forms.Label();
            this.groupBoxGewerke = new System.Windows.Forms.GroupBox();
            this.listBoxGewerke = new System.Windows.Forms.ListBox();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxGewerke.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel.Controls.Add(this.contactControl, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.groupBoxGewerke, 1, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(758, 490);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // contactControl
            // 
            this.contactControl.Location = new System.Drawing.Point(5, 3);
            this.contactControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.contactControl.Name = "contactControl";
            this.contactControl.ReadOnly = false;
            this.contactControl.Size = new System.Drawing.Size(608, 449);
            this.contactControl.TabIndex = 0;
            this.contactControl.Load += new System.EventHandler(this.FormContactFirmenDb_Load);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanel1, 2);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonNextPerson, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonOK, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonDelPerson, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonPrevPerson, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelPersonSelection, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 460);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(758, 30);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(655, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonNextPerson
            // 
            this.buttonNextPerson.Image = ((System.Drawing.Image)(resources.GetObject("buttonNextPerson.Image")));
            this.buttonNextPerson.Location = new System.Drawing.Point(97, 3);
            this.buttonNextPerson.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.buttonNextPerson.Name = "buttonNextPerson";
            this.buttonNextPerson.Role = LanbeVio.UiControls.ButtonRole.Icon;
            this.buttonNextPerson.TabIndex = 76;
            this.buttonNextPerson.UseVisualStyleBackColor = true;
            this.buttonNextPerson.Click += new System.EventHandler(this.buttonNextPerson_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(549, 3);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "Okay";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonDelPerson
            // 
            this.buttonDelPerson.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonDelPerson.Location = new System.Drawing.Point(131, 3);
            this.buttonDelPerson.Name = "buttonDelPerson";
            this.buttonDelPerson.TabIndex = 3;
            this.buttonDelPerson.Text = "Person löschen";
            this.buttonDelPerson.UseVisualStyleBackColor = true;
            this.buttonDelPerson.Click += new System.EventHandler(this.buttonDelPerson_Click);
            // 
            // buttonPrevPerson
            // 
            this.buttonPrevPerson.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrevPerson.Image")));
            this.buttonPrevPerson.Location = new System.Drawing.Point(4, 3);
            this.buttonPrevPerson.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.buttonPrevPerson.Name = "buttonPrevPerson";
            this.buttonPrevPerson.Role = LanbeVio.UiControls.ButtonRole.Icon;
            this.buttonPrevPerson.TabIndex = 75;
            this.buttonPrevPerson.UseVisualStyleBackColor = true;
            this.buttonPrevPerson.Click += new System.EventHandler(this.buttonPrevPerson_Click);
            // 
            // labelPersonSelection
            // 
            this.labelPersonSelection.AutoSize = true;
            this.labelPersonSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPersonSelection.Location = new System.Drawing.Point(39, 0);
            this.labelPersonSelection.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelPersonSelection.Name = "labelPersonSelection";
            this.labelPersonSelection.Size = new System.Drawing.Size(50, 30);
            this.labelPersonSelection.TabIndex = 77;
            this.labelPersonSelection.Text = "Person";
            this.labelPersonSelection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxGewerke
            // 
            this.groupBoxGewerke.Controls.Add(this.listBoxGewerke);
            this.groupBoxGewerke.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxGewerke.Location = new System.Drawing.Point(621, 3);
            this.groupBoxGewerke.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.groupBoxGewerke.Name = "groupBoxGewerke";
            this.groupBoxGewerke.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxGewerke.Size = new System.Drawing.Size(134, 454);
            this.groupBoxGewerke.TabIndex = 5;
            this.groupBoxGewerke.TabStop = false;
            this.groupBoxGewerke.Text = "Gewerke";
            // 
            // listBoxGewerke
            // 
            this.listBoxGewerke.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxGewerke.FormattingEnabled = true;
            this.listBoxGewerke.IntegralHeight = false;
            this.listBoxGewerke.ItemHeight = 15;
            this.listBoxGewerke.Location = new System.Drawing.Point(4, 18);
            this.listBoxGewerke.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.listBoxGewerke.MultiColumn = true;
            this.listBoxGewerke.Name = "listBoxGewerke";
            this.listBoxGewerke.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxGewerke.Size = new System.Drawing.Size(126, 433);
            this.listBoxGewerke.TabIndex = 4;
            // 
            // FromContactDbDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(758, 490);
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Name = "FromContactDbDetails";
            this.Text = "Eintrag für Kontaktdatenbank";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormContactFirmenDb_FormClosing);
            this.Load += new System.EventHandler(this.FormContactFirmenDb_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBoxGewerke.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private ContactControl contactControl;
        private LanbeVio.UiControls.AvaButton buttonOK;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LanbeVio.UiControls.AvaButton buttonPrevPerson;
        private LanbeVio.UiControls.AvaButton buttonNextPerson;
        private System.Windows.Forms.Label labelPersonSelection;
        private System.Windows.Forms.ListBox listBoxGewerke;
        private System.Windows.Forms.GroupBox groupBoxGewerke;
        private LanbeVio.UiControls.AvaButton buttonDelPerson;
    }
}
