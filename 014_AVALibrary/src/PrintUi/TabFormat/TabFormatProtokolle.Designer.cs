namespace AVALibrary.PrintUi.TabFormat
{
    partial class TabFormatProtokolle
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelLeftCol = new System.Windows.Forms.TableLayoutPanel();
            groupBoxTextFormat = new System.Windows.Forms.GroupBox();
            groupBoxFonts = new System.Windows.Forms.GroupBox();
            tableLayoutPanelSchriftarten = new System.Windows.Forms.TableLayoutPanel();
            fontControl = new Components.FontControl();
            checkBoxStichwortGrossbuchstaben = new System.Windows.Forms.CheckBox();
            tableLayoutPanelMiddleCol = new System.Windows.Forms.TableLayoutPanel();
            groupBoxLuecken = new System.Windows.Forms.GroupBox();
            _lueckenFormatControl = new Components.LueckenFormatControl();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanelLeftCol.SuspendLayout();
            groupBoxTextFormat.SuspendLayout();
            groupBoxFonts.SuspendLayout();
            tableLayoutPanelSchriftarten.SuspendLayout();
            tableLayoutPanelMiddleCol.SuspendLayout();
            groupBoxLuecken.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 3;
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 245F));
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 245F));
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelLeftCol, 0, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelMiddleCol, 1, 0);
            tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 1;
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMain.Size = new System.Drawing.Size(724, 460);
            tableLayoutPanelMain.TabIndex = 30;
            // 
            // tableLayoutPanelLeftCol
            // 
            tableLayoutPanelLeftCol.ColumnCount = 1;
            tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Controls.Add(groupBoxTextFormat, 0, 0);
            tableLayoutPanelLeftCol.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelLeftCol.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelLeftCol.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            tableLayoutPanelLeftCol.RowCount = 2;
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Size = new System.Drawing.Size(245, 460);
            tableLayoutPanelLeftCol.TabIndex = 30;
            // 
            // groupBoxTextFormat
            // 
            groupBoxTextFormat.Controls.Add(groupBoxFonts);
            groupBoxTextFormat.Controls.Add(checkBoxStichwortGrossbuchstaben);
            groupBoxTextFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxTextFormat.ForeColor = System.Drawing.SystemColors.ControlText;
            groupBoxTextFormat.Location = new System.Drawing.Point(3, 3);
            groupBoxTextFormat.Name = "groupBoxTextFormat";
            groupBoxTextFormat.Padding = new System.Windows.Forms.Padding(0);
            groupBoxTextFormat.Size = new System.Drawing.Size(239, 294);
            groupBoxTextFormat.TabIndex = 24;
            groupBoxTextFormat.TabStop = false;
            groupBoxTextFormat.Text = "Textformatierung";
            // 
            // groupBoxFonts
            // 
            groupBoxFonts.Controls.Add(tableLayoutPanelSchriftarten);
            groupBoxFonts.Location = new System.Drawing.Point(0, 23);
            groupBoxFonts.Name = "groupBoxFonts";
            groupBoxFonts.Padding = new System.Windows.Forms.Padding(0);
            groupBoxFonts.Size = new System.Drawing.Size(234, 240);
            groupBoxFonts.TabIndex = 30;
            groupBoxFonts.TabStop = false;
            groupBoxFonts.Text = "Schriftarten";
            // 
            // tableLayoutPanelSchriftarten
            // 
            tableLayoutPanelSchriftarten.ColumnCount = 1;
            tableLayoutPanelSchriftarten.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelSchriftarten.Controls.Add(fontControl, 0, 0);
            tableLayoutPanelSchriftarten.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelSchriftarten.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelSchriftarten.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tableLayoutPanelSchriftarten.Name = "tableLayoutPanelSchriftarten";
            tableLayoutPanelSchriftarten.RowCount = 1;
            tableLayoutPanelSchriftarten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelSchriftarten.Size = new System.Drawing.Size(234, 224);
            tableLayoutPanelSchriftarten.TabIndex = 0;
            // 
            // fontControl
            // 
            fontControl.Dock = System.Windows.Forms.DockStyle.Fill;
            fontControl.Location = new System.Drawing.Point(5, 3);
            fontControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            fontControl.Name = "fontControl";
            fontControl.Size = new System.Drawing.Size(224, 218);
            fontControl.TabIndex = 0;
            // 
            // checkBoxStichwortGrossbuchstaben
            // 
            checkBoxStichwortGrossbuchstaben.AutoSize = true;
            checkBoxStichwortGrossbuchstaben.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxStichwortGrossbuchstaben.Location = new System.Drawing.Point(4, 270);
            checkBoxStichwortGrossbuchstaben.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            checkBoxStichwortGrossbuchstaben.Name = "checkBoxStichwortGrossbuchstaben";
            checkBoxStichwortGrossbuchstaben.Size = new System.Drawing.Size(180, 19);
            checkBoxStichwortGrossbuchstaben.TabIndex = 4;
            checkBoxStichwortGrossbuchstaben.Text = "Stichwort in Großbuchstaben";
            checkBoxStichwortGrossbuchstaben.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelMiddleCol
            // 
            tableLayoutPanelMiddleCol.ColumnCount = 1;
            tableLayoutPanelMiddleCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMiddleCol.Controls.Add(groupBoxLuecken, 0, 0);
            tableLayoutPanelMiddleCol.Location = new System.Drawing.Point(245, 0);
            tableLayoutPanelMiddleCol.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
            tableLayoutPanelMiddleCol.RowCount = 2;
            tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 231F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMiddleCol.Size = new System.Drawing.Size(233, 453);
            tableLayoutPanelMiddleCol.TabIndex = 31;
            // 
            // groupBoxLuecken
            // 
            groupBoxLuecken.Controls.Add(_lueckenFormatControl);
            groupBoxLuecken.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxLuecken.Location = new System.Drawing.Point(3, 3);
            groupBoxLuecken.Name = "groupBoxLuecken";
            groupBoxLuecken.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBoxLuecken.Size = new System.Drawing.Size(227, 225);
            groupBoxLuecken.TabIndex = 0;
            groupBoxLuecken.TabStop = false;
            groupBoxLuecken.Text = "Lückendarstellung";
            // 
            // _lueckenFormatControl
            // 
            _lueckenFormatControl.Dock = System.Windows.Forms.DockStyle.Fill;
            _lueckenFormatControl.Location = new System.Drawing.Point(4, 19);
            _lueckenFormatControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            _lueckenFormatControl.Name = "_lueckenFormatControl";
            _lueckenFormatControl.Size = new System.Drawing.Size(219, 203);
            _lueckenFormatControl.TabIndex = 0;
            // 
            // TabFormatProtokolle
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Font = new System.Drawing.Font("Segoe UI", 9.5F);
            Margin = new System.Windows.Forms.Padding(3);
            Name = "TabFormatProtokolle";
            Size = new System.Drawing.Size(724, 460);
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelLeftCol.ResumeLayout(false);
            groupBoxTextFormat.ResumeLayout(false);
            groupBoxTextFormat.PerformLayout();
            groupBoxFonts.ResumeLayout(false);
            tableLayoutPanelSchriftarten.ResumeLayout(false);
            tableLayoutPanelMiddleCol.ResumeLayout(false);
            groupBoxLuecken.ResumeLayout(false);
            ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.GroupBox groupBoxTextFormat;
        private System.Windows.Forms.CheckBox checkBoxStichwortGrossbuchstaben;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftCol;
        private System.Windows.Forms.GroupBox groupBoxFonts;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSchriftarten;
        private Components.FontControl fontControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMiddleCol;
        private System.Windows.Forms.GroupBox groupBoxLuecken;
        private Components.LueckenFormatControl _lueckenFormatControl;
    }
}
