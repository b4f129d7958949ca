using AVALibrary.PrintUi.TabFormat.Components;

namespace AVAKalkulation.K7
{
    partial class TabFormatCalcProtokoll
    {
        ///<summary>
        /// Erforderliche Designervariable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;




        ///<summary>
        /// Verwendete Ressourcen bereinigen.
        ///</summary>
        ///<param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }




        #region Vom Komponenten-Designer generierter Code

        ///<summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        ///</summary>
        private void InitializeComponent()
        {
            this.groupBoxTextFormat = new System.Windows.Forms.GroupBox();
            this.fontControl = new AVALibrary.PrintUi.TabFormat.Components.FontControl();
            this.groupBoxPageBreak = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelPageBreak = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxPageBreakTitelsatz = new System.Windows.Forms.CheckBox();
            this.checkBoxGeschuetzterSeitenumbruch = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelMiddleCol = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelLeftCol = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelRightcol = new System.Windows.Forms.TableLayoutPanel();
            this.numberSeparatorControl = new AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl();
            this.groupBoxTextFormat.SuspendLayout();
            this.groupBoxPageBreak.SuspendLayout();
            this.tableLayoutPanelPageBreak.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelMiddleCol.SuspendLayout();
            this.tableLayoutPanelLeftCol.SuspendLayout();
            this.tableLayoutPanelRightcol.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxTextFormat
            // 
            this.groupBoxTextFormat.Controls.Add(this.fontControl);
            this.groupBoxTextFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTextFormat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTextFormat.Location = new System.Drawing.Point(0, 0);
            this.groupBoxTextFormat.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxTextFormat.Name = "groupBoxTextFormat";
            this.groupBoxTextFormat.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxTextFormat.Size = new System.Drawing.Size(201, 308);
            this.groupBoxTextFormat.TabIndex = 23;
            this.groupBoxTextFormat.TabStop = false;
            this.groupBoxTextFormat.Text = "Textformatierung";
            // 
            // fontControl
            // 
            this.fontControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontControl.Location = new System.Drawing.Point(0, 13);
            this.fontControl.Name = "fontControl";
            this.fontControl.Size = new System.Drawing.Size(201, 295);
            this.fontControl.TabIndex = 0;
            // 
            // groupBoxPageBreak
            // 
            this.groupBoxPageBreak.Controls.Add(this.tableLayoutPanelPageBreak);
            this.groupBoxPageBreak.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPageBreak.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPageBreak.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPageBreak.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxPageBreak.Name = "groupBoxPageBreak";
            this.groupBoxPageBreak.Size = new System.Drawing.Size(201, 68);
            this.groupBoxPageBreak.TabIndex = 22;
            this.groupBoxPageBreak.TabStop = false;
            this.groupBoxPageBreak.Text = "Seitenumbruch";
            // 
            // tableLayoutPanelPageBreak
            // 
            this.tableLayoutPanelPageBreak.ColumnCount = 1;
            this.tableLayoutPanelPageBreak.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPageBreak.Controls.Add(this.checkBoxPageBreakTitelsatz, 0, 1);
            this.tableLayoutPanelPageBreak.Controls.Add(this.checkBoxGeschuetzterSeitenumbruch, 0, 0);
            this.tableLayoutPanelPageBreak.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPageBreak.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelPageBreak.Name = "tableLayoutPanelPageBreak";
            this.tableLayoutPanelPageBreak.RowCount = 2;
            this.tableLayoutPanelPageBreak.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanelPageBreak.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanelPageBreak.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPageBreak.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPageBreak.Size = new System.Drawing.Size(195, 49);
            this.tableLayoutPanelPageBreak.TabIndex = 0;
            // 
            // checkBoxPageBreakTitelsatz
            // 
            this.checkBoxPageBreakTitelsatz.AutoSize = true;
            this.checkBoxPageBreakTitelsatz.Checked = true;
            this.checkBoxPageBreakTitelsatz.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPageBreakTitelsatz.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxPageBreakTitelsatz.Location = new System.Drawing.Point(3, 24);
            this.checkBoxPageBreakTitelsatz.Name = "checkBoxPageBreakTitelsatz";
            this.checkBoxPageBreakTitelsatz.Size = new System.Drawing.Size(139, 17);
            this.checkBoxPageBreakTitelsatz.TabIndex = 5;
            this.checkBoxPageBreakTitelsatz.Text = "Seitenumbruch Titelsatz";
            this.checkBoxPageBreakTitelsatz.UseVisualStyleBackColor = true;
            // 
            // checkBoxGeschuetzterSeitenumbruch
            // 
            this.checkBoxGeschuetzterSeitenumbruch.AutoSize = true;
            this.checkBoxGeschuetzterSeitenumbruch.Checked = true;
            this.checkBoxGeschuetzterSeitenumbruch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGeschuetzterSeitenumbruch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxGeschuetzterSeitenumbruch.Location = new System.Drawing.Point(3, 3);
            this.checkBoxGeschuetzterSeitenumbruch.Name = "checkBoxGeschuetzterSeitenumbruch";
            this.checkBoxGeschuetzterSeitenumbruch.Size = new System.Drawing.Size(157, 15);
            this.checkBoxGeschuetzterSeitenumbruch.TabIndex = 4;
            this.checkBoxGeschuetzterSeitenumbruch.Text = "Geschützter Seitenumbruch";
            this.checkBoxGeschuetzterSeitenumbruch.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelMiddleCol, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelLeftCol, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelRightcol, 2, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(621, 399);
            this.tableLayoutPanelMain.TabIndex = 30;
            // 
            // tableLayoutPanelMiddleCol
            // 
            this.tableLayoutPanelMiddleCol.ColumnCount = 1;
            this.tableLayoutPanelMiddleCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMiddleCol.Controls.Add(this.groupBoxPageBreak, 0, 0);
            this.tableLayoutPanelMiddleCol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMiddleCol.Location = new System.Drawing.Point(210, 3);
            this.tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
            this.tableLayoutPanelMiddleCol.RowCount = 2;
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMiddleCol.Size = new System.Drawing.Size(201, 393);
            this.tableLayoutPanelMiddleCol.TabIndex = 2;
            // 
            // tableLayoutPanelLeftCol
            // 
            this.tableLayoutPanelLeftCol.ColumnCount = 1;
            this.tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftCol.Controls.Add(this.groupBoxTextFormat, 0, 0);
            this.tableLayoutPanelLeftCol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLeftCol.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            this.tableLayoutPanelLeftCol.RowCount = 2;
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 308F));
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelLeftCol.Size = new System.Drawing.Size(201, 393);
            this.tableLayoutPanelLeftCol.TabIndex = 1;
            // 
            // tableLayoutPanelRightcol
            // 
            this.tableLayoutPanelRightcol.ColumnCount = 1;
            this.tableLayoutPanelRightcol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightcol.Controls.Add(this.numberSeparatorControl, 0, 0);
            this.tableLayoutPanelRightcol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRightcol.Location = new System.Drawing.Point(417, 3);
            this.tableLayoutPanelRightcol.Name = "tableLayoutPanelRightcol";
            this.tableLayoutPanelRightcol.RowCount = 2;
            this.tableLayoutPanelRightcol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanelRightcol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightcol.Size = new System.Drawing.Size(201, 393);
            this.tableLayoutPanelRightcol.TabIndex = 0;
            // 
            // numberSeparatorControl
            // 
            this.numberSeparatorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numberSeparatorControl.Location = new System.Drawing.Point(3, 3);
            this.numberSeparatorControl.Name = "numberSeparatorControl";
            this.numberSeparatorControl.Size = new System.Drawing.Size(195, 64);
            this.numberSeparatorControl.TabIndex = 0;
            // 
            // TabFormatCalcProtokoll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "TabFormatCalcProtokoll";
            this.Size = new System.Drawing.Size(621, 399);
            this.groupBoxTextFormat.ResumeLayout(false);
            this.groupBoxPageBreak.ResumeLayout(false);
            this.tableLayoutPanelPageBreak.ResumeLayout(false);
            this.tableLayoutPanelPageBreak.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMiddleCol.ResumeLayout(false);
            this.tableLayoutPanelLeftCol.ResumeLayout(false);
            this.tableLayoutPanelRightcol.ResumeLayout(false);
            this.ResumeLayout(false);

        }




        #endregion

        private System.Windows.Forms.GroupBox groupBoxTextFormat;
        private FontControl fontControl;
        private System.Windows.Forms.GroupBox groupBoxPageBreak;
        private System.Windows.Forms.CheckBox checkBoxGeschuetzterSeitenumbruch;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightcol;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftCol;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMiddleCol;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPageBreak;
        private System.Windows.Forms.CheckBox checkBoxPageBreakTitelsatz;
        private AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl numberSeparatorControl;
    }
}
