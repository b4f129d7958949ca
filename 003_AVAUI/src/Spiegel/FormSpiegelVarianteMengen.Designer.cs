using LanbeVio.UiControls;

namespace AVAUI.Spiegel {
   partial class FormSpiegelVarianteMengen {
      /// <summary>
      ///  Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      ///  Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      ///  Required method for Designer support - do not modify
      ///  the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         buttonOkay = new AvaButton();
         buttonCancel = new AvaButton();
         textBoxPercentualChange = new SydanixPercentTextBox();
         checkBoxStk = new CheckBox();
         radioButtonAllPositions = new RadioButton();
         radioButtonActivePositions = new RadioButton();
         label1 = new Label();
         label2 = new Label();
         groupBox1 = new GroupBox();
         radioButtonSonderauswertung = new RadioButton();
         buttonFilter = new AvaButton();
         radioButtonWesentlich = new RadioButton();
         listBoxPosition = new AvaListBox();
         tableLayoutPanel1 = new TableLayoutPanel();
         tableLayoutPanelHeader = new TableLayoutPanel();
         tableLayoutPanelMain = new TableLayoutPanel();
         groupBox1.SuspendLayout();
         tableLayoutPanel1.SuspendLayout();
         tableLayoutPanelHeader.SuspendLayout();
         tableLayoutPanelMain.SuspendLayout();
         SuspendLayout();
         // 
         // buttonOkay
         // 
         buttonOkay.Anchor = AnchorStyles.Right;
         buttonOkay.Location = new Point(433, 270);
         buttonOkay.Name = "buttonOkay";
         buttonOkay.TabIndex = 4;
         buttonOkay.Text = "Okay";
         buttonOkay.UseVisualStyleBackColor = true;
         buttonOkay.Click += buttonOkay_Click;
         // 
         // buttonCancel
         // 
         buttonCancel.Anchor = AnchorStyles.Left;
         buttonCancel.DialogResult = DialogResult.Cancel;
         buttonCancel.Location = new Point(539, 270);
         buttonCancel.Name = "buttonCancel";
         buttonCancel.TabIndex = 5;
         buttonCancel.Text = "Abbrechen";
         buttonCancel.UseVisualStyleBackColor = true;
         // 
         // textBoxPercentualChange
         // 
         textBoxPercentualChange.DecimalDigits = 2;
         textBoxPercentualChange.DecimalValue = new decimal(new int[] { 2000, 0, 0, 131072 });
         textBoxPercentualChange.Location = new Point(310, 3);
         textBoxPercentualChange.Margin = new Padding(3);
         textBoxPercentualChange.Name = "textBoxPercentualChange";
         textBoxPercentualChange.Size = new Size(58, 24);
         textBoxPercentualChange.TabIndex = 1;
         textBoxPercentualChange.Text = "20.00";
         // 
         // checkBoxStk
         // 
         checkBoxStk.AutoSize = true;
         checkBoxStk.Checked = true;
         checkBoxStk.CheckState = CheckState.Checked;
         checkBoxStk.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
         checkBoxStk.Location = new Point(60, 75);
         checkBoxStk.Margin = new Padding(51, 0, 3, 0);
         checkBoxStk.Name = "checkBoxStk";
         checkBoxStk.Size = new Size(238, 19);
         checkBoxStk.TabIndex = 3;
         checkBoxStk.Text = "Bei Stückzahlen aufschlagen/abmindern";
         checkBoxStk.UseVisualStyleBackColor = true;
         // 
         // radioButtonAllPositions
         // 
         radioButtonAllPositions.AutoSize = true;
         radioButtonAllPositions.Location = new Point(6, 12);
         radioButtonAllPositions.Margin = new Padding(3);
         radioButtonAllPositions.Name = "radioButtonAllPositions";
         radioButtonAllPositions.Size = new Size(104, 19);
         radioButtonAllPositions.TabIndex = 1;
         radioButtonAllPositions.Text = "Alle Positionen";
         radioButtonAllPositions.UseVisualStyleBackColor = true;
         radioButtonAllPositions.CheckedChanged += radioButtonSonderauswertung_CheckedChanged;
         // 
         // radioButtonActivePositions
         // 
         radioButtonActivePositions.AutoSize = true;
         radioButtonActivePositions.Checked = true;
         radioButtonActivePositions.Location = new Point(122, 13);
         radioButtonActivePositions.Margin = new Padding(3);
         radioButtonActivePositions.Name = "radioButtonActivePositions";
         radioButtonActivePositions.Size = new Size(160, 19);
         radioButtonActivePositions.TabIndex = 2;
         radioButtonActivePositions.TabStop = true;
         radioButtonActivePositions.Text = "Aktiv-Gesetzte Positionen";
         radioButtonActivePositions.UseVisualStyleBackColor = true;
         radioButtonActivePositions.CheckedChanged += radioButtonSonderauswertung_CheckedChanged;
         // 
         // label1
         // 
         label1.AutoSize = true;
         label1.Dock = DockStyle.Fill;
         label1.Location = new Point(374, 0);
         label1.Margin = new Padding(3, 0, 3, 0);
         label1.Name = "label1";
         label1.Size = new Size(24, 30);
         label1.TabIndex = 7;
         label1.Text = "%";
         label1.TextAlign = ContentAlignment.MiddleLeft;
         // 
         // label2
         // 
         label2.AutoSize = true;
         label2.Dock = DockStyle.Fill;
         label2.Location = new Point(3, 0);
         label2.Margin = new Padding(3, 0, 3, 0);
         label2.Name = "label2";
         label2.Size = new Size(301, 30);
         label2.TabIndex = 8;
         label2.Text = "Aufschlag/Abminderung bzgl. Ausschreibungsvariante";
         label2.TextAlign = ContentAlignment.MiddleLeft;
         // 
         // groupBox1
         // 
         groupBox1.Dock = DockStyle.Fill;
         groupBox1.Controls.Add(radioButtonSonderauswertung);
         groupBox1.Controls.Add(buttonFilter);
         groupBox1.Controls.Add(radioButtonWesentlich);
         groupBox1.Controls.Add(radioButtonActivePositions);
         groupBox1.Controls.Add(radioButtonAllPositions);
         groupBox1.Location = new Point(3, 33);
         groupBox1.Margin = new Padding(3);
         groupBox1.Name = "groupBox1";
         groupBox1.Padding = new Padding(4, 3, 4, 3);
         groupBox1.Size = new Size(624, 34);
         groupBox1.TabIndex = 2;
         groupBox1.TabStop = false;
         // 
         // radioButtonSonderauswertung
         // 
         radioButtonSonderauswertung.AutoSize = true;
         radioButtonSonderauswertung.Location = new Point(461, 15);
         radioButtonSonderauswertung.Margin = new Padding(3);
         radioButtonSonderauswertung.Name = "radioButtonSonderauswertung";
         radioButtonSonderauswertung.Size = new Size(14, 13);
         radioButtonSonderauswertung.TabIndex = 4;
         radioButtonSonderauswertung.UseVisualStyleBackColor = true;
         radioButtonSonderauswertung.CheckedChanged += radioButtonSonderauswertung_CheckedChanged;
         // 
         // buttonFilter
         // 
         buttonFilter.Enabled = false;
         buttonFilter.Location = new Point(484, 9);
         buttonFilter.Margin = new Padding(3);
         buttonFilter.Name = "buttonFilter";
         buttonFilter.Role = ButtonRole.Support;
         buttonFilter.TabIndex = 9;
         buttonFilter.Text = "Sonderauswertung ...";
         buttonFilter.UseVisualStyleBackColor = true;
         buttonFilter.Click += buttonFilter_Click;
         // 
         // radioButtonWesentlich
         // 
         radioButtonWesentlich.AutoSize = true;
         radioButtonWesentlich.Location = new Point(294, 12);
         radioButtonWesentlich.Margin = new Padding(3);
         radioButtonWesentlich.Name = "radioButtonWesentlich";
         radioButtonWesentlich.Size = new Size(148, 19);
         radioButtonWesentlich.TabIndex = 3;
         radioButtonWesentlich.Text = "Wesentliche Positionen";
         radioButtonWesentlich.UseVisualStyleBackColor = true;
         radioButtonWesentlich.CheckedChanged += radioButtonSonderauswertung_CheckedChanged;
         // 
         // listBoxPosition
         // 
         listBoxPosition.BlockSelectionInteraction = true;
         tableLayoutPanel1.SetColumnSpan(listBoxPosition, 2);
         listBoxPosition.Dock = DockStyle.Fill;
         listBoxPosition.FormattingEnabled = true;
         listBoxPosition.ItemHeight = 15;
         listBoxPosition.Location = new Point(4, 3);
         listBoxPosition.Margin = new Padding(3);
         listBoxPosition.Name = "listBoxPosition";
         listBoxPosition.RestrictionMode = false;
         listBoxPosition.SelectionMode = SelectionMode.MultiExtended;
         listBoxPosition.Size = new Size(634, 261);
         listBoxPosition.TabIndex = 10;
         listBoxPosition.UnassignedEntriesName = null;
         // 
         // tableLayoutPanel1
         // 
         tableLayoutPanel1.ColumnCount = 2;
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
         tableLayoutPanel1.Controls.Add(buttonCancel, 1, 1);
         tableLayoutPanel1.Controls.Add(listBoxPosition, 0, 0);
         tableLayoutPanel1.Controls.Add(buttonOkay, 0, 1);
         tableLayoutPanel1.Dock = DockStyle.Fill;
         tableLayoutPanel1.Location = new Point(0, 100);
         tableLayoutPanel1.Margin = new Padding(0);
         tableLayoutPanel1.Name = "tableLayoutPanel1";
         tableLayoutPanel1.RowCount = 2;
         tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
         tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
         tableLayoutPanel1.Size = new Size(630, 298);
         tableLayoutPanel1.TabIndex = 11;
         // 
         // tableLayoutPanelHeader
         // 
         tableLayoutPanelHeader.ColumnCount = 4;
         tableLayoutPanelHeader.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 64F));
         tableLayoutPanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
         tableLayoutPanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         tableLayoutPanelHeader.Controls.Add(label2, 0, 0);
         tableLayoutPanelHeader.Controls.Add(textBoxPercentualChange, 1, 0);
         tableLayoutPanelHeader.Controls.Add(label1, 2, 0);
         tableLayoutPanelHeader.Dock = DockStyle.Fill;
         tableLayoutPanelHeader.Location = new Point(0, 0);
         tableLayoutPanelHeader.Margin = new Padding(0);
         tableLayoutPanelHeader.Name = "tableLayoutPanelHeader";
         tableLayoutPanelHeader.RowCount = 1;
         tableLayoutPanelHeader.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
         tableLayoutPanelHeader.Size = new Size(630, 30);
         tableLayoutPanelHeader.TabIndex = 0;
         // 
         // tableLayoutPanelMain
         // 
         tableLayoutPanelMain.ColumnCount = 1;
         tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         tableLayoutPanelMain.Controls.Add(tableLayoutPanelHeader, 0, 0);
         tableLayoutPanelMain.Controls.Add(groupBox1, 0, 1);
         tableLayoutPanelMain.Controls.Add(checkBoxStk, 0, 2);
         tableLayoutPanelMain.Controls.Add(tableLayoutPanel1, 0, 3);
         tableLayoutPanelMain.Dock = DockStyle.Fill;
         tableLayoutPanelMain.Location = new Point(0, 0);
         tableLayoutPanelMain.Name = "tableLayoutPanelMain";
         tableLayoutPanelMain.Padding = new Padding(6, 0, 6, 0);
         tableLayoutPanelMain.RowCount = 4;
         tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
         tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
         tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
         tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
         tableLayoutPanelMain.Size = new Size(642, 398);
         tableLayoutPanelMain.TabIndex = 0;
         // 
         // FormSpiegelVarianteMengen
         // 
         AcceptButton = buttonOkay;
         AutoScaleDimensions = new SizeF(7F, 15F);
         AutoScaleMode = AutoScaleMode.Font;
         CancelButton = buttonCancel;
         ClientSize = new Size(642, 398);
         Controls.Add(tableLayoutPanelMain);
         Margin = new Padding(3);
         MaximizeBox = false;
         MinimizeBox = false;
         MinimumSize = new Size(658, 437);
         Name = "FormSpiegelVarianteMengen";
         Text = "Mengen ändern";
         Load += FormSpiegelVarianteMengen_Load;
         groupBox1.ResumeLayout(false);
         groupBox1.PerformLayout();
         tableLayoutPanel1.ResumeLayout(false);
         tableLayoutPanelHeader.ResumeLayout(false);
         tableLayoutPanelHeader.PerformLayout();
         tableLayoutPanelMain.ResumeLayout(false);
         tableLayoutPanelMain.PerformLayout();
         ResumeLayout(false);
      }

      #endregion

      private AvaButton buttonOkay;
      private AvaButton buttonCancel;
      private SydanixPercentTextBox textBoxPercentualChange;
      private CheckBox checkBoxStk;
      private RadioButton radioButtonAllPositions;
      private RadioButton radioButtonActivePositions;
      private Label label1;
      private Label label2;
      private GroupBox groupBox1;
      private RadioButton radioButtonWesentlich;
      private RadioButton radioButtonSonderauswertung;
      private AvaButton buttonFilter;
      private AvaListBox listBoxPosition;
      private TableLayoutPanel tableLayoutPanel1;
      private TableLayoutPanel tableLayoutPanelHeader;
      private TableLayoutPanel tableLayoutPanelMain;
   }
}
