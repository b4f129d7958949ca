namespace Baukoordination
{
    partial class FormSiGeVerschiebenKopieren
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode kann nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            radioButtonCopy = new System.Windows.Forms.RadioButton();
            radioButtonMove = new System.Windows.Forms.RadioButton();
            label1 = new System.Windows.Forms.Label();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelTarget = new System.Windows.Forms.TableLayoutPanel();
            buttonCancel = new LanbeVio.UiControls.AvaButton();
            buttonOkay = new LanbeVio.UiControls.AvaButton();
            button1 = new LanbeVio.UiControls.AvaPenButton();
            textBoxTarget = new LanbeVio.UiControls.AbisNumberTextBox();
            label2 = new System.Windows.Forms.Label();
            textBoxSource = new LanbeVio.UiControls.AbisNumberTextBox();
            labelTarget = new System.Windows.Forms.Label();
            labelSource = new System.Windows.Forms.Label();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanelTarget.SuspendLayout();
            SuspendLayout();
            // 
            // radioButtonCopy
            // 
            radioButtonCopy.AutoSize = true;
            radioButtonCopy.Checked = true;
            radioButtonCopy.Location = new System.Drawing.Point(4, 132);
            radioButtonCopy.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            radioButtonCopy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            radioButtonCopy.Name = "radioButtonCopy";
            radioButtonCopy.Size = new System.Drawing.Size(72, 19);
            radioButtonCopy.TabIndex = 2;
            radioButtonCopy.TabStop = true;
            radioButtonCopy.Text = "Kopieren";
            radioButtonCopy.UseVisualStyleBackColor = true;
            // 
            // radioButtonMove
            // 
            radioButtonMove.AutoSize = true;
            radioButtonMove.Location = new System.Drawing.Point(97, 132);
            radioButtonMove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            radioButtonMove.Anchor = System.Windows.Forms.AnchorStyles.Left;
            radioButtonMove.Name = "radioButtonMove";
            radioButtonMove.Size = new System.Drawing.Size(88, 19);
            radioButtonMove.TabIndex = 3;
            radioButtonMove.Text = "Verschieben";
            radioButtonMove.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(4, 33);
            label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(85, 30);
            label1.TabIndex = 5;
            label1.Text = "Ziel-Zeile";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.Controls.Add(buttonCancel, 4, 4);
            tableLayoutPanel1.Controls.Add(buttonOkay, 3, 4);
            tableLayoutPanel1.Controls.Add(tableLayoutPanelTarget, 1, 2);
            tableLayoutPanel1.Controls.Add(label1, 0, 2);
            tableLayoutPanel1.SetColumnSpan(tableLayoutPanelTarget, 4);
            tableLayoutPanel1.Controls.Add(label2, 0, 1);
            tableLayoutPanel1.Controls.Add(textBoxSource, 1, 1);
            tableLayoutPanel1.Controls.Add(radioButtonCopy, 0, 4);
            tableLayoutPanel1.Controls.Add(radioButtonMove, 1, 4);
            tableLayoutPanel1.Controls.Add(labelTarget, 1, 3);
            tableLayoutPanel1.Controls.Add(labelSource, 0, 3);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(3);
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(694, 159);
            tableLayoutPanel1.TabIndex = 6;
            // 
            // tableLayoutPanelTarget
            // 
            tableLayoutPanelTarget.AutoSize = true;
            tableLayoutPanelTarget.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelTarget.ColumnCount = 2;
            tableLayoutPanelTarget.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelTarget.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelTarget.Controls.Add(textBoxTarget, 0, 0);
            tableLayoutPanelTarget.Controls.Add(button1, 1, 0);
            tableLayoutPanelTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelTarget.Location = new System.Drawing.Point(100, 33);
            tableLayoutPanelTarget.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelTarget.Name = "tableLayoutPanelTarget";
            tableLayoutPanelTarget.RowCount = 1;
            tableLayoutPanelTarget.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelTarget.Size = new System.Drawing.Size(488, 27);
            tableLayoutPanelTarget.TabIndex = 6;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(591, 132);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            buttonCancel.Size = new System.Drawing.Size(99, 24);
            buttonCancel.TabIndex = 5;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOkay
            // 
            buttonOkay.Location = new System.Drawing.Point(485, 132);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Right;
            buttonOkay.Size = new System.Drawing.Size(99, 24);
            buttonOkay.TabIndex = 4;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(591, 36);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(94, 21);
            button1.TabIndex = 6;
            button1.Text = "";
            button1.UseVisualStyleBackColor = true;
            button1.Click += buttonSelect_Click;
            // 
            // textBoxTarget
            // 
            textBoxTarget.DecimalDigits = 0;
            textBoxTarget.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxTarget.DelayedTextChangedTimeout = 3000;
            textBoxTarget.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxTarget.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxTarget.Location = new System.Drawing.Point(97, 36);
            textBoxTarget.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            textBoxTarget.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxTarget.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxTarget.Name = "textBoxTarget";
            textBoxTarget.ReadOnly = true;
            textBoxTarget.Size = new System.Drawing.Size(482, 21);
            textBoxTarget.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(4, 3);
            label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(85, 30);
            label2.TabIndex = 7;
            label2.Text = "Quell-Zeile";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxSource
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxSource, 4);
            textBoxSource.DecimalDigits = 0;
            textBoxSource.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxSource.DelayedTextChangedTimeout = 3000;
            textBoxSource.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxSource.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxSource.Location = new System.Drawing.Point(97, 6);
            textBoxSource.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            textBoxSource.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxSource.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxSource.Name = "textBoxSource";
            textBoxSource.ReadOnly = true;
            textBoxSource.Size = new System.Drawing.Size(591, 21);
            textBoxSource.TabIndex = 8;
            // 
            // labelTarget
            // 
            labelTarget.AutoSize = true;
            labelTarget.Location = new System.Drawing.Point(97, 63);
            labelTarget.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            labelTarget.Name = "labelTarget";
            labelTarget.Size = new System.Drawing.Size(65, 15);
            labelTarget.TabIndex = 9;
            labelTarget.Text = "labelTarget";
            labelTarget.Visible = false;
            // 
            // labelSource
            // 
            labelSource.AutoSize = true;
            labelSource.Location = new System.Drawing.Point(4, 63);
            labelSource.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            labelSource.Name = "labelSource";
            labelSource.Size = new System.Drawing.Size(68, 15);
            labelSource.TabIndex = 10;
            labelSource.Text = "labelSource";
            labelSource.Visible = false;
            // 
            // FormSiGeVerschiebenKopieren
            // 
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(694, 159);
            Controls.Add(tableLayoutPanel1);
            Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(710, 198);
            Name = "FormSiGeVerschiebenKopieren";
            Text = "Kopieren / Verschieben";
            Load += FormMbVerschiebenKopieren_Load;
            Shown += FormSiGeVerschiebenKopieren_Shown;
            tableLayoutPanelTarget.ResumeLayout(false);
            tableLayoutPanelTarget.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.RadioButton radioButtonCopy;
        private System.Windows.Forms.RadioButton radioButtonMove;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTarget;
        private LanbeVio.UiControls.AbisNumberTextBox textBoxTarget;
        private LanbeVio.UiControls.AvaButton button1;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private LanbeVio.UiControls.AvaButton buttonOkay;
        private System.Windows.Forms.Label label2;
        private LanbeVio.UiControls.AbisNumberTextBox textBoxSource;
        private System.Windows.Forms.Label labelTarget;
        private System.Windows.Forms.Label labelSource;
    }
}
