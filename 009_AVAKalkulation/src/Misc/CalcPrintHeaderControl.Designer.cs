namespace AVAKalkulation.Misc
{
    partial class CalcPrintHeaderControl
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
            this.groupBoxMain = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBoxDate = new System.Windows.Forms.GroupBox();
            this.checkBoxCustomDate = new System.Windows.Forms.CheckBox();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.textBoxPreisInfo = new LanbeVio.UiControls.SydanixTextBox();
            this.labelPreis = new System.Windows.Forms.Label();
            this.textBoxGzAg = new LanbeVio.UiControls.SydanixTextBox();
            this.labelUnternehmen = new System.Windows.Forms.Label();
            this.labelgzUn = new System.Windows.Forms.Label();
            this.textBoxGzUn = new LanbeVio.UiControls.SydanixTextBox();
            this.labelgzAg = new System.Windows.Forms.Label();
            this.textBoxUnternehmen = new LanbeVio.UiControls.SydanixTextBox();
            this.labelProjekt = new System.Windows.Forms.Label();
            this.textBoxProject = new LanbeVio.UiControls.SydanixTextBox();
            this.groupBoxMain.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxMain
            // 
            this.groupBoxMain.Controls.Add(this.groupBox2);
            this.groupBoxMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxMain.Location = new System.Drawing.Point(0, 0);
            this.groupBoxMain.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.groupBoxMain.Name = "groupBoxMain";
            this.groupBoxMain.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxMain.Size = new System.Drawing.Size(480, 387);
            this.groupBoxMain.TabIndex = 1;
            this.groupBoxMain.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.groupBoxDate);
            this.groupBox2.Controls.Add(this.textBoxPreisInfo);
            this.groupBox2.Controls.Add(this.labelPreis);
            this.groupBox2.Controls.Add(this.textBoxGzAg);
            this.groupBox2.Controls.Add(this.labelUnternehmen);
            this.groupBox2.Controls.Add(this.labelgzUn);
            this.groupBox2.Controls.Add(this.textBoxGzUn);
            this.groupBox2.Controls.Add(this.labelgzAg);
            this.groupBox2.Controls.Add(this.textBoxUnternehmen);
            this.groupBox2.Controls.Add(this.labelProjekt);
            this.groupBox2.Controls.Add(this.textBoxProject);
            this.groupBox2.Location = new System.Drawing.Point(7, 13);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox2.Size = new System.Drawing.Size(465, 364);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Druckkopf K-Blätter";
            // 
            // groupBoxDate
            // 
            this.groupBoxDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDate.Controls.Add(this.checkBoxCustomDate);
            this.groupBoxDate.Controls.Add(this.dateTimePicker);
            this.groupBoxDate.Location = new System.Drawing.Point(14, 272);
            this.groupBoxDate.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.groupBoxDate.Name = "groupBoxDate";
            this.groupBoxDate.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxDate.Size = new System.Drawing.Size(443, 48);
            this.groupBoxDate.TabIndex = 12;
            this.groupBoxDate.TabStop = false;
            this.groupBoxDate.Text = "Druckdatum";
            // 
            // checkBoxCustomDate
            // 
            this.checkBoxCustomDate.AutoSize = true;
            this.checkBoxCustomDate.Checked = true;
            this.checkBoxCustomDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCustomDate.Location = new System.Drawing.Point(7, 22);
            this.checkBoxCustomDate.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.checkBoxCustomDate.Name = "checkBoxCustomDate";
            this.checkBoxCustomDate.Size = new System.Drawing.Size(107, 19);
            this.checkBoxCustomDate.TabIndex = 0;
            this.checkBoxCustomDate.Text = "Fixiertes Datum";
            this.checkBoxCustomDate.UseVisualStyleBackColor = true;
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePicker.Location = new System.Drawing.Point(142, 16);
            this.dateTimePicker.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(293, 23);
            this.dateTimePicker.TabIndex = 9;
            // 
            // textBoxPreisInfo
            // 
            this.textBoxPreisInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPreisInfo.Location = new System.Drawing.Point(156, 332);
            this.textBoxPreisInfo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxPreisInfo.Name = "textBoxPreisInfo";
            this.textBoxPreisInfo.Size = new System.Drawing.Size(293, 24);
            this.textBoxPreisInfo.TabIndex = 11;
            this.textBoxPreisInfo.Text = "Preisbasis lt. Angebotsunterlagen";
            // 
            // labelPreis
            // 
            this.labelPreis.AutoSize = true;
            this.labelPreis.Location = new System.Drawing.Point(18, 336);
            this.labelPreis.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelPreis.Name = "labelPreis";
            this.labelPreis.Size = new System.Drawing.Size(95, 15);
            this.labelPreis.TabIndex = 10;
            this.labelPreis.Text = "Preisinformation";
            // 
            // textBoxGzAg
            // 
            this.textBoxGzAg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxGzAg.Location = new System.Drawing.Point(156, 213);
            this.textBoxGzAg.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxGzAg.Multiline = true;
            this.textBoxGzAg.Name = "textBoxGzAg";
            this.textBoxGzAg.Size = new System.Drawing.Size(293, 51);
            this.textBoxGzAg.TabIndex = 8;
            // 
            // labelUnternehmen
            // 
            this.labelUnternehmen.AutoSize = true;
            this.labelUnternehmen.Location = new System.Drawing.Point(18, 89);
            this.labelUnternehmen.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelUnternehmen.Name = "labelUnternehmen";
            this.labelUnternehmen.Size = new System.Drawing.Size(83, 15);
            this.labelUnternehmen.TabIndex = 0;
            this.labelUnternehmen.Text = "Unternehmen:";
            // 
            // labelgzUn
            // 
            this.labelgzUn.AutoSize = true;
            this.labelgzUn.Location = new System.Drawing.Point(18, 148);
            this.labelgzUn.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelgzUn.Name = "labelgzUn";
            this.labelgzUn.Size = new System.Drawing.Size(80, 30);
            this.labelgzUn.TabIndex = 1;
            this.labelgzUn.Text = "Geschäftszahl\r\nUnternehmen";
            // 
            // textBoxGzUn
            // 
            this.textBoxGzUn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxGzUn.Location = new System.Drawing.Point(156, 144);
            this.textBoxGzUn.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxGzUn.Multiline = true;
            this.textBoxGzUn.Name = "textBoxGzUn";
            this.textBoxGzUn.Size = new System.Drawing.Size(293, 51);
            this.textBoxGzUn.TabIndex = 7;
            // 
            // labelgzAg
            // 
            this.labelgzAg.AutoSize = true;
            this.labelgzAg.Location = new System.Drawing.Point(18, 217);
            this.labelgzAg.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelgzAg.Name = "labelgzAg";
            this.labelgzAg.Size = new System.Drawing.Size(82, 30);
            this.labelgzAg.TabIndex = 2;
            this.labelgzAg.Text = "Geschäftszahl \r\nAuftraggeber";
            // 
            // textBoxUnternehmen
            // 
            this.textBoxUnternehmen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUnternehmen.Location = new System.Drawing.Point(156, 75);
            this.textBoxUnternehmen.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxUnternehmen.Multiline = true;
            this.textBoxUnternehmen.Name = "textBoxUnternehmen";
            this.textBoxUnternehmen.Size = new System.Drawing.Size(293, 51);
            this.textBoxUnternehmen.TabIndex = 6;
            // 
            // labelProjekt
            // 
            this.labelProjekt.AutoSize = true;
            this.labelProjekt.Location = new System.Drawing.Point(18, 35);
            this.labelProjekt.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelProjekt.Name = "labelProjekt";
            this.labelProjekt.Size = new System.Drawing.Size(50, 15);
            this.labelProjekt.TabIndex = 3;
            this.labelProjekt.Text = "Projekt: ";
            // 
            // textBoxProject
            // 
            this.textBoxProject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxProject.Location = new System.Drawing.Point(156, 35);
            this.textBoxProject.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxProject.Name = "textBoxProject";
            this.textBoxProject.Size = new System.Drawing.Size(293, 24);
            this.textBoxProject.TabIndex = 5;
            // 
            // CalcPrintHeaderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxMain);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Name = "CalcPrintHeaderControl";
            this.Size = new System.Drawing.Size(480, 387);
            this.groupBoxMain.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBoxDate.ResumeLayout(false);
            this.groupBoxDate.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBoxMain;
        private System.Windows.Forms.GroupBox groupBox2;
        private LanbeVio.UiControls.SydanixTextBox textBoxGzAg;
        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private System.Windows.Forms.Label labelUnternehmen;
        private System.Windows.Forms.Label labelgzUn;
        private LanbeVio.UiControls.SydanixTextBox textBoxGzUn;
        private System.Windows.Forms.Label labelgzAg;
        private LanbeVio.UiControls.SydanixTextBox textBoxUnternehmen;
        private System.Windows.Forms.Label labelProjekt;
        private LanbeVio.UiControls.SydanixTextBox textBoxProject;
        private LanbeVio.UiControls.SydanixTextBox textBoxPreisInfo;
        private System.Windows.Forms.Label labelPreis;
        private System.Windows.Forms.GroupBox groupBoxDate;
        private System.Windows.Forms.CheckBox checkBoxCustomDate;
    }
}
