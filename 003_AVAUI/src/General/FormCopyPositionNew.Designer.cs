namespace AVAUI.General
{
    partial class FormCopyPositionNew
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOkay = new LanbeVio.UiControls.AvaButton();
            this.buttonCancel = new LanbeVio.UiControls.AvaButton();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxNextPreviousPos = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxEinheit = new LanbeVio.UiControls.SydanixTextBox();
            this.hgSelector = new AVALibrary.GroupUi.HgSelector();
            this.ogSelector = new AVALibrary.GroupUi.OgSelector();
            this.buttonPrevPos = new LanbeVio.UiControls.AvaButton();
            this.buttonNextPos = new LanbeVio.UiControls.AvaButton();
            this.textBoxPosition = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxMenge = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.textBoxStichwort = new LanbeVio.UiControls.SydanixTextBox();
            this.radioButtonCopy = new System.Windows.Forms.RadioButton();
            this.radioButtonMove = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOkay
            // 
            this.buttonOkay.Location = new System.Drawing.Point(297, 188);
            this.buttonOkay.Name = "buttonOkay";
            this.buttonOkay.Size = new System.Drawing.Size(100, 24);
            this.buttonOkay.TabIndex = 10;
            this.buttonOkay.Text = "Okay";
            this.buttonOkay.UseVisualStyleBackColor = true;
            this.buttonOkay.Click += new System.EventHandler(this.buttonOkay_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(403, 188);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 24);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 7;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(this.textBoxNextPreviousPos, 1, 7);
            tableLayoutPanel.Controls.Add(this.label4, 5, 5);
            tableLayoutPanel.Controls.Add(this.textBoxEinheit, 6, 5);
            tableLayoutPanel.Controls.Add(this.buttonCancel, 6, 7);
            tableLayoutPanel.Controls.Add(this.hgSelector, 0, 1);
            tableLayoutPanel.Controls.Add(this.ogSelector, 0, 2);
            tableLayoutPanel.Controls.Add(this.label1, 0, 5);
            tableLayoutPanel.Controls.Add(this.buttonOkay, 5, 7);
            tableLayoutPanel.Controls.Add(label3, 0, 4);
            tableLayoutPanel.Controls.Add(this.buttonPrevPos, 0, 7);
            tableLayoutPanel.Controls.Add(this.radioButtonMove, 3, 0);
            tableLayoutPanel.Controls.Add(this.radioButtonCopy, 0, 0);
            tableLayoutPanel.Controls.Add(this.buttonNextPos, 2, 7);
            tableLayoutPanel.Controls.Add(label2, 1, 3);
            tableLayoutPanel.Controls.Add(this.textBoxPosition, 2, 3);
            tableLayoutPanel.Controls.Add(this.textBoxMenge, 2, 5);
            tableLayoutPanel.Controls.Add(this.textBoxStichwort, 2, 4);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 8;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(506, 215);
            tableLayoutPanel.TabIndex = 8;
            // 
            // textBoxNextPreviousPos
            // 
            this.textBoxNextPreviousPos.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxNextPreviousPos.Location = new System.Drawing.Point(43, 188);
            this.textBoxNextPreviousPos.Name = "textBoxNextPreviousPos";
            this.textBoxNextPreviousPos.ReadOnly = true;
            this.textBoxNextPreviousPos.Size = new System.Drawing.Size(60, 24);
            this.textBoxNextPreviousPos.TabIndex = 75;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(353, 153);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 7, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 15);
            this.label4.TabIndex = 65;
            this.label4.Text = "Einheit";
            // 
            // textBoxEinheit
            // 
            this.textBoxEinheit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEinheit.Location = new System.Drawing.Point(404, 151);
            this.textBoxEinheit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 3);
            this.textBoxEinheit.Name = "textBoxEinheit";
            this.textBoxEinheit.ReadOnly = true;
            this.textBoxEinheit.Size = new System.Drawing.Size(98, 24);
            this.textBoxEinheit.TabIndex = 64;
            this.textBoxEinheit.TabStop = false;
            // 
            // hgSelector
            // 
            this.hgSelector.AllowCreateNew = true;
            tableLayoutPanel.SetColumnSpan(this.hgSelector, 7);
            this.hgSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hgSelector.Location = new System.Drawing.Point(3, 29);
            this.hgSelector.Name = "hgSelector";
            this.hgSelector.Size = new System.Drawing.Size(500, 24);
            this.hgSelector.TabIndex = 1;
            // 
            // ogSelector
            // 
            this.ogSelector.AllowCreateNew = true;
            tableLayoutPanel.SetColumnSpan(this.ogSelector, 7);
            this.ogSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ogSelector.IgnoreOgZusammengefasst = true;
            this.ogSelector.Location = new System.Drawing.Point(3, 59);
            this.ogSelector.Name = "ogSelector";
            this.ogSelector.Size = new System.Drawing.Size(500, 24);
            this.ogSelector.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(this.label1, 2);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 146);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 30);
            this.label1.TabIndex = 4;
            this.label1.Text = "Menge";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            label3.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(label3, 2);
            label3.Location = new System.Drawing.Point(45, 122);
            label3.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(57, 15);
            label3.TabIndex = 62;
            label3.Text = "Stichwort";
            // 
            // buttonPrevPos
            // 
            this.buttonPrevPos.Location = new System.Drawing.Point(3, 188);
            this.buttonPrevPos.Margin = new System.Windows.Forms.Padding(3);
            this.buttonPrevPos.Name = "buttonPrevPos";
            this.buttonPrevPos.Role = LanbeVio.UiControls.ButtonRole.Navigation;
            this.buttonPrevPos.Size = new System.Drawing.Size(32, 24);
            this.buttonPrevPos.TabIndex = 7;
            this.buttonPrevPos.UseVisualStyleBackColor = true;
            this.buttonPrevPos.Click += new System.EventHandler(this.buttonPrevPos_Click);
            // 
            // radioButtonMove
            // 
            this.radioButtonMove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonMove.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(this.radioButtonMove, 3);
            this.radioButtonMove.Location = new System.Drawing.Point(149, 0);
            this.radioButtonMove.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonMove.Name = "radioButtonMove";
            this.radioButtonMove.Size = new System.Drawing.Size(88, 26);
            this.radioButtonMove.TabIndex = 81;
            this.radioButtonMove.Text = "Verschieben";
            this.radioButtonMove.UseVisualStyleBackColor = true;
            // 
            // radioButtonCopy
            // 
            this.radioButtonCopy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonCopy.AutoSize = true;
            this.radioButtonCopy.Checked = true;
            tableLayoutPanel.SetColumnSpan(this.radioButtonCopy, 3);
            this.radioButtonCopy.Location = new System.Drawing.Point(3, 0);
            this.radioButtonCopy.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonCopy.Name = "radioButtonCopy";
            this.radioButtonCopy.Size = new System.Drawing.Size(72, 26);
            this.radioButtonCopy.TabIndex = 80;
            this.radioButtonCopy.TabStop = true;
            this.radioButtonCopy.Text = "Kopieren";
            this.radioButtonCopy.UseVisualStyleBackColor = true;
            // 
            // buttonNextPos
            // 
            this.buttonNextPos.Location = new System.Drawing.Point(109, 188);
            this.buttonNextPos.Margin = new System.Windows.Forms.Padding(3);
            this.buttonNextPos.Name = "buttonNextPos";
            this.buttonNextPos.Role = LanbeVio.UiControls.ButtonRole.Navigation;
            this.buttonNextPos.Size = new System.Drawing.Size(32, 24);
            this.buttonNextPos.TabIndex = 8;
            this.buttonNextPos.UseVisualStyleBackColor = true;
            this.buttonNextPos.Click += new System.EventHandler(this.buttonNextPos_Click);
            // 
            // label2
            // 
            label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(52, 92);
            label2.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(50, 15);
            label2.TabIndex = 61;
            label2.Text = "Position";
            // 
            // textBoxPosition
            // 
            this.textBoxPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            tableLayoutPanel.SetColumnSpan(this.textBoxPosition, 3);
            this.textBoxPosition.Location = new System.Drawing.Point(109, 89);
            this.textBoxPosition.Name = "textBoxPosition";
            this.textBoxPosition.ReadOnly = true;
            this.textBoxPosition.Size = new System.Drawing.Size(182, 24);
            this.textBoxPosition.TabIndex = 60;
            this.textBoxPosition.TabStop = false;
            // 
            // textBoxMenge
            // 
            this.textBoxMenge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMenge.BackColor = System.Drawing.SystemColors.Control;
            tableLayoutPanel.SetColumnSpan(this.textBoxMenge, 2);
            this.textBoxMenge.DecimalDigits = 3;
            this.textBoxMenge.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            196608});
            this.textBoxMenge.Location = new System.Drawing.Point(109, 149);
            this.textBoxMenge.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxMenge.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxMenge.Name = "textBoxMenge";
            this.textBoxMenge.ReadOnly = true;
            this.textBoxMenge.Size = new System.Drawing.Size(76, 24);
            this.textBoxMenge.TabIndex = 4;
            // 
            // textBoxStichwort
            // 
            this.textBoxStichwort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            tableLayoutPanel.SetColumnSpan(this.textBoxStichwort, 5);
            this.textBoxStichwort.Location = new System.Drawing.Point(109, 119);
            this.textBoxStichwort.Name = "textBoxStichwort";
            this.textBoxStichwort.ReadOnly = true;
            this.textBoxStichwort.Size = new System.Drawing.Size(394, 24);
            this.textBoxStichwort.TabIndex = 66;
            this.textBoxStichwort.TabStop = false;
            // 
            // FormCopyPositionNew
            // 
            this.AcceptButton = this.buttonOkay;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(506, 215);
            this.Controls.Add(tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(522, 242);
            this.Name = "FormCopyPositionNew";
            this.Text = "Position kopieren / verschieben";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAbrePositionNew_FormClosing);
            this.Load += new System.EventHandler(this.FormAbrePosNew_Load);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private AVALibrary.GroupUi.HgSelector hgSelector;
        private AVALibrary.GroupUi.OgSelector ogSelector;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private LanbeVio.UiControls.SydanixTextBox textBoxPosition;
        private LanbeVio.UiControls.SydanixTextBox textBoxStichwort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private LanbeVio.UiControls.SydanixTextBox textBoxEinheit;
        private LanbeVio.UiControls.SydanixMengenTextBox textBoxMenge;
        private System.Windows.Forms.RadioButton radioButtonCopy;
        private System.Windows.Forms.RadioButton radioButtonMove;
        private LanbeVio.UiControls.AvaButton buttonNextPos;
        private LanbeVio.UiControls.AvaButton buttonPrevPos;
        private LanbeVio.UiControls.SydanixTextBox textBoxNextPreviousPos;
        private LanbeVio.UiControls.AvaButton buttonOkay;
        private LanbeVio.UiControls.AvaButton buttonCancel;
    }
}
