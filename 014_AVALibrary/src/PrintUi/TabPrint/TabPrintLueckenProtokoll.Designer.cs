using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using AVALibrary.Selectors;

namespace AVALibrary.PrintUi.TabPrint
{
    partial class TabPrintLueckenProtokoll
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            groupBoxHeaderFooter = new System.Windows.Forms.GroupBox();
            tableLayoutPanelHeaderFooter = new System.Windows.Forms.TableLayoutPanel();
            printOptionDate = new PrintOptionDate();
            groupBoxContent = new System.Windows.Forms.GroupBox();
            tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
            comboBoxSpiegelBieter = new ComboBoxSpiegelBieter();
            checkBoxEinschraenken = new System.Windows.Forms.CheckBox();
            groupSelector = new GroupSelector();
            groupBoxData = new System.Windows.Forms.GroupBox();
            tableLayoutPanelData = new System.Windows.Forms.TableLayoutPanel();
            checkBoxBlOptional = new System.Windows.Forms.CheckBox();
            checkBoxBl = new System.Windows.Forms.CheckBox();
            checkBoxStwl = new System.Windows.Forms.CheckBox();
            checkBoxAl = new System.Windows.Forms.CheckBox();
            checkBoxRw = new System.Windows.Forms.CheckBox();
            printOptionOgZusammengefasst = new PrintOptionOgZusammengefasst();
            tableLayoutPanelMain.SuspendLayout();
            groupBoxHeaderFooter.SuspendLayout();
            tableLayoutPanelHeaderFooter.SuspendLayout();
            groupBoxContent.SuspendLayout();
            tableLayoutPanelContent.SuspendLayout();
            groupBoxData.SuspendLayout();
            tableLayoutPanelData.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 3;
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 245F));
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 245F));
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMain.Controls.Add(groupBoxData, 0, 0);
            tableLayoutPanelMain.Controls.Add(printOptionOgZusammengefasst, 0, 1);
            tableLayoutPanelMain.Controls.Add(groupBoxContent, 1, 0);
            tableLayoutPanelMain.Controls.Add(groupBoxHeaderFooter, 1, 1);
            tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 3;
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 159F));
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 148F));
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMain.Size = new System.Drawing.Size(724, 568);
            tableLayoutPanelMain.TabIndex = 0;
            // 
            // groupBoxHeaderFooter
            // 
            groupBoxHeaderFooter.Controls.Add(tableLayoutPanelHeaderFooter);
            groupBoxHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxHeaderFooter.Location = new System.Drawing.Point(252, 137);
            groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
            groupBoxHeaderFooter.Padding = new System.Windows.Forms.Padding(0);
            groupBoxHeaderFooter.Size = new System.Drawing.Size(239, 134);
            groupBoxHeaderFooter.TabIndex = 22;
            groupBoxHeaderFooter.TabStop = false;
            groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
            // 
            // tableLayoutPanelHeaderFooter
            // 
            tableLayoutPanelHeaderFooter.ColumnCount = 1;
            tableLayoutPanelHeaderFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelHeaderFooter.Controls.Add(printOptionDate, 0, 0);
            tableLayoutPanelHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelHeaderFooter.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelHeaderFooter.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
            tableLayoutPanelHeaderFooter.RowCount = 1;
            tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 119F));
            tableLayoutPanelHeaderFooter.Size = new System.Drawing.Size(239, 118);
            tableLayoutPanelHeaderFooter.TabIndex = 5;
            // 
            // printOptionDate
            // 
            printOptionDate.Dock = System.Windows.Forms.DockStyle.Fill;
            printOptionDate.Location = new System.Drawing.Point(0, 0);
            printOptionDate.Margin = new System.Windows.Forms.Padding(0);
            printOptionDate.Name = "printOptionDate";
            printOptionDate.Size = new System.Drawing.Size(239, 119);
            printOptionDate.TabIndex = 1;
            // 
            // groupBoxContent
            // 
            groupBoxContent.Controls.Add(tableLayoutPanelContent);
            groupBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxContent.Location = new System.Drawing.Point(252, 3);
            groupBoxContent.Name = "groupBoxContent";
            groupBoxContent.Padding = new System.Windows.Forms.Padding(0);
            groupBoxContent.Size = new System.Drawing.Size(239, 130);
            groupBoxContent.TabIndex = 21;
            groupBoxContent.TabStop = false;
            groupBoxContent.Text = "Inhalt";
            // 
            // tableLayoutPanelContent
            // 
            tableLayoutPanelContent.ColumnCount = 1;
            tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            tableLayoutPanelContent.Controls.Add(comboBoxSpiegelBieter, 0, 0);
            tableLayoutPanelContent.Controls.Add(checkBoxEinschraenken, 0, 1);
            tableLayoutPanelContent.Controls.Add(groupSelector, 0, 2);
            tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelContent.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            tableLayoutPanelContent.RowCount = 4;
            tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelContent.Size = new System.Drawing.Size(239, 114);
            tableLayoutPanelContent.TabIndex = 24;
            // 
            // comboBoxSpiegelBieter
            // 
            comboBoxSpiegelBieter.Dock = System.Windows.Forms.DockStyle.Fill;
            comboBoxSpiegelBieter.Location = new System.Drawing.Point(5, 3);
            comboBoxSpiegelBieter.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            comboBoxSpiegelBieter.MaximumSize = new System.Drawing.Size(0, 0);
            comboBoxSpiegelBieter.MinimumSize = new System.Drawing.Size(0, 0);
            comboBoxSpiegelBieter.Name = "comboBoxSpiegelBieter";
            comboBoxSpiegelBieter.Size = new System.Drawing.Size(229, 24);
            comboBoxSpiegelBieter.TabIndex = 29;
            // 
            // checkBoxEinschraenken
            // 
            checkBoxEinschraenken.AutoSize = true;
            checkBoxEinschraenken.Checked = true;
            checkBoxEinschraenken.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxEinschraenken.Location = new System.Drawing.Point(3, 33);
            checkBoxEinschraenken.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxEinschraenken.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            checkBoxEinschraenken.Name = "checkBoxEinschraenken";
            checkBoxEinschraenken.Size = new System.Drawing.Size(129, 19);
            checkBoxEinschraenken.TabIndex = 29;
            checkBoxEinschraenken.Text = "Inhalt einschränken";
            checkBoxEinschraenken.UseVisualStyleBackColor = true;
            checkBoxEinschraenken.CheckedChanged += checkBoxEinschraenken_CheckedChanged;
            // 
            // groupSelector
            // 
            groupSelector.EnableUlg = false;
            groupSelector.HideStichwort = false;
            groupSelector.Location = new System.Drawing.Point(2, 55);
            groupSelector.Margin = new System.Windows.Forms.Padding(2, 0, 2, 2);
            groupSelector.Name = "groupSelector";
            groupSelector.Size = new System.Drawing.Size(227, 46);
            groupSelector.TabIndex = 28;
            // 
            // groupBoxData
            // 
            groupBoxData.Controls.Add(tableLayoutPanelData);
            groupBoxData.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxData.Location = new System.Drawing.Point(7, 3);
            groupBoxData.Name = "groupBoxData";
            groupBoxData.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBoxData.Size = new System.Drawing.Size(239, 166);
            groupBoxData.TabIndex = 23;
            groupBoxData.TabStop = false;
            groupBoxData.Text = "Daten";
            // 
            // tableLayoutPanelData
            // 
            tableLayoutPanelData.ColumnCount = 1;
            tableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelData.Controls.Add(checkBoxBlOptional, 0, 3);
            tableLayoutPanelData.Controls.Add(checkBoxBl, 0, 2);
            tableLayoutPanelData.Controls.Add(checkBoxStwl, 0, 0);
            tableLayoutPanelData.Controls.Add(checkBoxAl, 0, 1);
            tableLayoutPanelData.Controls.Add(checkBoxRw, 0, 4);
            tableLayoutPanelData.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelData.Location = new System.Drawing.Point(4, 19);
            tableLayoutPanelData.Name = "tableLayoutPanelData";
            tableLayoutPanelData.RowCount = 5;
            tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelData.Size = new System.Drawing.Size(231, 144);
            tableLayoutPanelData.TabIndex = 0;
            // 
            // checkBoxBlOptional
            // 
            checkBoxBlOptional.AutoSize = true;
            checkBoxBlOptional.Enabled = false;
            checkBoxBlOptional.Location = new System.Drawing.Point(27, 87);
            checkBoxBlOptional.Margin = new System.Windows.Forms.Padding(27, 0, 3, 0);
            checkBoxBlOptional.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            checkBoxBlOptional.Name = "checkBoxBlOptional";
            checkBoxBlOptional.Size = new System.Drawing.Size(146, 19);
            checkBoxBlOptional.TabIndex = 3;
            checkBoxBlOptional.Text = "Optionale Bieterlücken";
            checkBoxBlOptional.UseVisualStyleBackColor = true;
            // 
            // checkBoxBl
            // 
            checkBoxBl.AutoSize = true;
            checkBoxBl.Location = new System.Drawing.Point(3, 59);
            checkBoxBl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            checkBoxBl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxBl.Name = "checkBoxBl";
            checkBoxBl.Size = new System.Drawing.Size(91, 19);
            checkBoxBl.TabIndex = 2;
            checkBoxBl.Text = "Bieterlücken";
            checkBoxBl.UseVisualStyleBackColor = true;
            checkBoxBl.CheckedChanged += checkBoxBl_CheckedChanged;
            // 
            // checkBoxStwl
            // 
            checkBoxStwl.AutoSize = true;
            checkBoxStwl.Location = new System.Drawing.Point(3, 3);
            checkBoxStwl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            checkBoxStwl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxStwl.Name = "checkBoxStwl";
            checkBoxStwl.Size = new System.Drawing.Size(111, 19);
            checkBoxStwl.TabIndex = 0;
            checkBoxStwl.Text = "Stichwortlücken";
            checkBoxStwl.UseVisualStyleBackColor = true;
            // 
            // checkBoxAl
            // 
            checkBoxAl.AutoSize = true;
            checkBoxAl.Location = new System.Drawing.Point(3, 31);
            checkBoxAl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            checkBoxAl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxAl.Name = "checkBoxAl";
            checkBoxAl.Size = new System.Drawing.Size(129, 19);
            checkBoxAl.TabIndex = 1;
            checkBoxAl.Text = "Ausschreiberlücken";
            checkBoxAl.UseVisualStyleBackColor = true;
            // 
            // checkBoxRw
            // 
            checkBoxRw.AutoSize = true;
            checkBoxRw.Visible = false;
            checkBoxRw.Location = new System.Drawing.Point(3, 115);
            checkBoxRw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            checkBoxRw.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxRw.Name = "checkBoxRw";
            checkBoxRw.Size = new System.Drawing.Size(151, 19);
            checkBoxRw.TabIndex = 4;
            checkBoxRw.Text = "Rechenwerte auswerten";
            checkBoxRw.UseVisualStyleBackColor = true;
            // 
            // printOptionOgZusammengefasst
            // 
            printOptionOgZusammengefasst.Dock = System.Windows.Forms.DockStyle.Fill;
            printOptionOgZusammengefasst.Location = new System.Drawing.Point(7, 175);
            printOptionOgZusammengefasst.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            printOptionOgZusammengefasst.Name = "printOptionOgZusammengefasst";
            printOptionOgZusammengefasst.Size = new System.Drawing.Size(239, 111);
            printOptionOgZusammengefasst.TabIndex = 24;
            // 
            // TabPrintLueckenProtokoll
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Font = new System.Drawing.Font("Segoe UI", 9.5F);
            Name = "TabPrintLueckenProtokoll";
            Size = new System.Drawing.Size(724, 568);
            tableLayoutPanelMain.ResumeLayout(false);
            groupBoxHeaderFooter.ResumeLayout(false);
            tableLayoutPanelHeaderFooter.ResumeLayout(false);
            groupBoxContent.ResumeLayout(false);
            tableLayoutPanelContent.ResumeLayout(false);
            tableLayoutPanelContent.PerformLayout();
            groupBoxData.ResumeLayout(false);
            tableLayoutPanelData.ResumeLayout(false);
            tableLayoutPanelData.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxHeaderFooter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHeaderFooter;
        private PrintOptionDate printOptionDate;
        private System.Windows.Forms.GroupBox groupBoxContent;
        private System.Windows.Forms.GroupBox groupBoxData;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelData;
        private ComboBoxSpiegelBieter comboBoxSpiegelBieter;
        private System.Windows.Forms.CheckBox checkBoxBlOptional;
        private System.Windows.Forms.CheckBox checkBoxBl;
        private System.Windows.Forms.CheckBox checkBoxStwl;
        private System.Windows.Forms.CheckBox checkBoxAl;
        private System.Windows.Forms.CheckBox checkBoxEinschraenken;
        private GroupSelector groupSelector;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
        private PrintOptionOgZusammengefasst printOptionOgZusammengefasst;
        private System.Windows.Forms.CheckBox checkBoxRw;
    }
}
