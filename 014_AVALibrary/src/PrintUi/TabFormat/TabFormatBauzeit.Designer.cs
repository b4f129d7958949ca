#region using

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AVALibrary.PrintUi.TabFormat.Components;
#endregion
namespace AVALibrary.PrintUi.TabFormat
{
    partial class TabFormatBauzeit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        public bool FormIsLoading { get; set; }
        private TableLayoutPanel tableLayoutPanelMain;
        private TableLayoutPanel tableLayoutPanelColorCol;
        private GroupBox groupBoxColor;
        private TableLayoutPanel tableLayoutPanelColor;
        private Label labelColorL1;
        private DevExpress.XtraEditors.ColorPickEdit colorPickEditL1;
        private Label labelColorL2;
        private DevExpress.XtraEditors.ColorPickEdit colorPickEditL2;
        private Label labelColorL3;
        private DevExpress.XtraEditors.ColorPickEdit colorPickEditL3;
        private Label labelColorL4;
        private DevExpress.XtraEditors.ColorPickEdit colorPickEditL4;
        private TableLayoutPanel tableLayoutPanelLeftCol;
        private GroupBox groupBoxTextFormat;
        private TableLayoutPanel tableLayoutPanelTextFormat;
        private FontControl fontControl1;
        private CheckBox checkBoxStichwortGrossbuchstaben;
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

        public const int LogicalFontColumnWidth = 305;
        public const int LogicalColorColumnWidth = 260;

        public const int LogicalFontGroupHeight = 276;
        public const int LogicalColorGroupHeight = 146;
        public const int LogicalColorLabelWidth = 130;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelColorCol = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxColor = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelColor = new System.Windows.Forms.TableLayoutPanel();
            this.labelColorL1 = new System.Windows.Forms.Label();
            this.colorPickEditL1 = new DevExpress.XtraEditors.ColorPickEdit();
            this.labelColorL2 = new System.Windows.Forms.Label();
            this.colorPickEditL2 = new DevExpress.XtraEditors.ColorPickEdit();
            this.labelColorL3 = new System.Windows.Forms.Label();
            this.colorPickEditL3 = new DevExpress.XtraEditors.ColorPickEdit();
            this.labelColorL4 = new System.Windows.Forms.Label();
            this.colorPickEditL4 = new DevExpress.XtraEditors.ColorPickEdit();
            this.tableLayoutPanelLeftCol = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxTextFormat = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelTextFormat = new System.Windows.Forms.TableLayoutPanel();
            this.fontControl1 = new AVALibrary.PrintUi.TabFormat.Components.FontControl();
            this.checkBoxStichwortGrossbuchstaben = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelColorCol.SuspendLayout();
            this.groupBoxColor.SuspendLayout();
            this.tableLayoutPanelColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditL1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditL2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditL3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditL4.Properties)).BeginInit();
            this.tableLayoutPanelLeftCol.SuspendLayout();
            this.groupBoxTextFormat.SuspendLayout();
            this.tableLayoutPanelTextFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, LogicalFontColumnWidth));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelLeftCol, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelColorCol, 1, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(621, 399);
            this.tableLayoutPanelMain.TabIndex = 30;
            // 
            // tableLayoutPanelColorCol
            // 
            this.tableLayoutPanelColorCol.ColumnCount = 1;
            this.tableLayoutPanelColorCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelColorCol.Controls.Add(this.groupBoxColor, 0, 0);
            this.tableLayoutPanelColorCol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelColorCol.Location = new System.Drawing.Point(LogicalFontColumnWidth, 0);
            this.tableLayoutPanelColorCol.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelColorCol.Name = "tableLayoutPanelColorCol";
            this.tableLayoutPanelColorCol.RowCount = 2;
            this.tableLayoutPanelColorCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, LogicalColorGroupHeight));
            this.tableLayoutPanelColorCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelColorCol.Size = new System.Drawing.Size(LogicalColorColumnWidth, 399);
            this.tableLayoutPanelColorCol.TabIndex = 31;

            // 
            // groupBoxColor
            // 
            this.groupBoxColor.Controls.Add(this.tableLayoutPanelColor);
            this.groupBoxColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxColor.Location = new System.Drawing.Point(3, 3);
            this.groupBoxColor.Name = "groupBoxColor";
            this.groupBoxColor.Padding = new System.Windows.Forms.Padding(3);
            this.groupBoxColor.Size = new System.Drawing.Size(254, 140);
            this.groupBoxColor.TabIndex = 29;
            this.groupBoxColor.TabStop = false;
            this.groupBoxColor.Text = "Diagramm Farben";
            // 
            // tableLayoutPanelColor
            // 
            this.tableLayoutPanelColor.ColumnCount = 2;
            this.tableLayoutPanelColor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, LogicalColorLabelWidth));
            this.tableLayoutPanelColor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelColor.Controls.Add(this.labelColorL1, 0, 0);
            this.tableLayoutPanelColor.Controls.Add(this.colorPickEditL1, 1, 0);
            this.tableLayoutPanelColor.Controls.Add(this.labelColorL2, 0, 1);
            this.tableLayoutPanelColor.Controls.Add(this.colorPickEditL2, 1, 1);
            this.tableLayoutPanelColor.Controls.Add(this.labelColorL3, 0, 2);
            this.tableLayoutPanelColor.Controls.Add(this.colorPickEditL3, 1, 2);
            this.tableLayoutPanelColor.Controls.Add(this.labelColorL4, 0, 3);
            this.tableLayoutPanelColor.Controls.Add(this.colorPickEditL4, 1, 3);
            this.tableLayoutPanelColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelColor.Location = new System.Drawing.Point(3, 20);
            this.tableLayoutPanelColor.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelColor.Name = "tableLayoutPanelColor";
            this.tableLayoutPanelColor.RowCount = 5;
            this.tableLayoutPanelColor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelColor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelColor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelColor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelColor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelColor.Size = new System.Drawing.Size(248, 117);
            this.tableLayoutPanelColor.TabIndex = 0;
            // 
            // labelColorL1
            // 
            this.labelColorL1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelColorL1.Location = new System.Drawing.Point(3, 2);
            this.labelColorL1.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            this.labelColorL1.Name = "labelColorL1";
            this.labelColorL1.Size = new System.Drawing.Size(125, 26);
            this.labelColorL1.TabIndex = 25;
            this.labelColorL1.Text = "L1";
            this.labelColorL1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // colorPickEditL1
            // 
            this.colorPickEditL1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.colorPickEditL1.EditValue = System.Drawing.Color.LightGray;
            this.colorPickEditL1.Location = new System.Drawing.Point(133, 5);
            this.colorPickEditL1.Name = "colorPickEditL1";
            this.colorPickEditL1.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorPickEditL1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPickEditL1.Properties.ShowSystemColors = false;
            this.colorPickEditL1.Properties.ShowWebColors = false;
            this.colorPickEditL1.Size = new System.Drawing.Size(112, 20);
            this.colorPickEditL1.TabIndex = 23;
            // 
            // labelColorL2
            // 
            this.labelColorL2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelColorL2.Location = new System.Drawing.Point(3, 32);
            this.labelColorL2.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            this.labelColorL2.Name = "labelColorL2";
            this.labelColorL2.Size = new System.Drawing.Size(125, 26);
            this.labelColorL2.TabIndex = 26;
            this.labelColorL2.Text = "L2";
            this.labelColorL2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // colorPickEditL2
            // 
            this.colorPickEditL2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.colorPickEditL2.EditValue = System.Drawing.Color.Gray;
            this.colorPickEditL2.Location = new System.Drawing.Point(133, 35);
            this.colorPickEditL2.Name = "colorPickEditL2";
            this.colorPickEditL2.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorPickEditL2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPickEditL2.Properties.ShowSystemColors = false;
            this.colorPickEditL2.Properties.ShowWebColors = false;
            this.colorPickEditL2.Size = new System.Drawing.Size(112, 20);
            this.colorPickEditL2.TabIndex = 24;
            // 
            // labelColorL3
            // 
            this.labelColorL3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelColorL3.Location = new System.Drawing.Point(3, 62);
            this.labelColorL3.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            this.labelColorL3.Name = "labelColorL3";
            this.labelColorL3.Size = new System.Drawing.Size(125, 26);
            this.labelColorL3.TabIndex = 29;
            this.labelColorL3.Text = "L3";
            this.labelColorL3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // colorPickEditL3
            // 
            this.colorPickEditL3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.colorPickEditL3.EditValue = System.Drawing.Color.LightGray;
            this.colorPickEditL3.Location = new System.Drawing.Point(133, 65);
            this.colorPickEditL3.Name = "colorPickEditL3";
            this.colorPickEditL3.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorPickEditL3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPickEditL3.Properties.ShowSystemColors = false;
            this.colorPickEditL3.Properties.ShowWebColors = false;
            this.colorPickEditL3.Size = new System.Drawing.Size(112, 20);
            this.colorPickEditL3.TabIndex = 27;
            // 
            // labelColorL4
            // 
            this.labelColorL4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelColorL4.Location = new System.Drawing.Point(3, 92);
            this.labelColorL4.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            this.labelColorL4.Name = "labelColorL4";
            this.labelColorL4.Size = new System.Drawing.Size(125, 26);
            this.labelColorL4.TabIndex = 30;
            this.labelColorL4.Text = "L4";
            this.labelColorL4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // colorPickEditL4
            // 
            this.colorPickEditL4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.colorPickEditL4.EditValue = System.Drawing.Color.Gray;
            this.colorPickEditL4.Location = new System.Drawing.Point(133, 95);
            this.colorPickEditL4.Name = "colorPickEditL4";
            this.colorPickEditL4.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorPickEditL4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPickEditL4.Properties.ShowSystemColors = false;
            this.colorPickEditL4.Properties.ShowWebColors = false;
            this.colorPickEditL4.Size = new System.Drawing.Size(112, 20);
            this.colorPickEditL4.TabIndex = 28;
            // 
            // tableLayoutPanelLeftCol
            // 
            this.tableLayoutPanelLeftCol.ColumnCount = 1;
            this.tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftCol.Controls.Add(this.groupBoxTextFormat, 0, 0);
            this.tableLayoutPanelLeftCol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLeftCol.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelLeftCol.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            this.tableLayoutPanelLeftCol.RowCount = 2;
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, LogicalFontGroupHeight));
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftCol.Size = new System.Drawing.Size(LogicalFontColumnWidth, 399);
            this.tableLayoutPanelLeftCol.TabIndex = 30;
            // 
            // groupBoxTextFormat
            // 
            this.groupBoxTextFormat.Controls.Add(this.tableLayoutPanelTextFormat);
            this.groupBoxTextFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTextFormat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTextFormat.Location = new System.Drawing.Point(3, 3);
            this.groupBoxTextFormat.Name = "groupBoxTextFormat";
            this.groupBoxTextFormat.Padding = new System.Windows.Forms.Padding(3);
            this.groupBoxTextFormat.Size = new System.Drawing.Size(299, 270);
            this.groupBoxTextFormat.TabIndex = 24;
            this.groupBoxTextFormat.TabStop = false;
            this.groupBoxTextFormat.Text = "Textformatierung";
            // 
            // tableLayoutPanelTextFormat
            // 
            this.tableLayoutPanelTextFormat.ColumnCount = 1;
            this.tableLayoutPanelTextFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTextFormat.Controls.Add(this.fontControl1, 0, 0);
            this.tableLayoutPanelTextFormat.Controls.Add(this.checkBoxStichwortGrossbuchstaben, 0, 1);
            this.tableLayoutPanelTextFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTextFormat.Location = new System.Drawing.Point(3, 20);
            this.tableLayoutPanelTextFormat.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTextFormat.Name = "tableLayoutPanelTextFormat";
            this.tableLayoutPanelTextFormat.RowCount = 2;
            this.tableLayoutPanelTextFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTextFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelTextFormat.Size = new System.Drawing.Size(293, 247);
            this.tableLayoutPanelTextFormat.TabIndex = 0;
            // 
            // fontControl1
            // 
            this.fontControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontControl1.Location = new System.Drawing.Point(0, 0);
            this.fontControl1.Margin = new System.Windows.Forms.Padding(0);
            this.fontControl1.Name = "fontControl1";
            this.fontControl1.Size = new System.Drawing.Size(293, 221);
            this.fontControl1.TabIndex = 25;
            // 
            // checkBoxStichwortGrossbuchstaben
            // 
            this.checkBoxStichwortGrossbuchstaben.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxStichwortGrossbuchstaben.AutoSize = true;
            this.checkBoxStichwortGrossbuchstaben.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxStichwortGrossbuchstaben.Location = new System.Drawing.Point(3, 221);
            this.checkBoxStichwortGrossbuchstaben.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxStichwortGrossbuchstaben.Name = "checkBoxStichwortGrossbuchstaben";
            this.checkBoxStichwortGrossbuchstaben.Size = new System.Drawing.Size(163, 26);
            this.checkBoxStichwortGrossbuchstaben.TabIndex = 4;
            this.checkBoxStichwortGrossbuchstaben.Text = "Stichwort in Großbuchstaben";
            this.checkBoxStichwortGrossbuchstaben.UseVisualStyleBackColor = true;
            // 
            // TabFormatBauzeit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "TabFormatBauzeit";
            this.Size = new System.Drawing.Size(621, 399);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelColorCol.ResumeLayout(false);
            this.groupBoxColor.ResumeLayout(false);
            this.tableLayoutPanelColor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditL1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditL2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditL3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditL4.Properties)).EndInit();
            this.tableLayoutPanelLeftCol.ResumeLayout(false);
            this.groupBoxTextFormat.ResumeLayout(false);
            this.tableLayoutPanelTextFormat.ResumeLayout(false);
            this.tableLayoutPanelTextFormat.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
