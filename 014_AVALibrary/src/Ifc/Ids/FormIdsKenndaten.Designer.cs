namespace AVALibrary.Ifc.Ids
{
    partial class FormIdsKenndaten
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
            textBoxTitle = new LanbeVio.UiControls.SydanixTextBox();
            labelTitle = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            textBoxCopyright = new LanbeVio.UiControls.SydanixTextBox();
            label2 = new System.Windows.Forms.Label();
            textBoxVersion = new LanbeVio.UiControls.SydanixTextBox();
            labelAuthor = new System.Windows.Forms.Label();
            textBoxAuthor = new LanbeVio.UiControls.SydanixTextBox();
            label4 = new System.Windows.Forms.Label();
            textBoxPurpose = new LanbeVio.UiControls.SydanixTextBox();
            label5 = new System.Windows.Forms.Label();
            textBoxMilestone = new LanbeVio.UiControls.SydanixTextBox();
            textBoxDescription = new LanbeVio.UiControls.SydanixTextBox();
            groupBoxDescription = new System.Windows.Forms.GroupBox();
            dateTimePickerDate = new System.Windows.Forms.DateTimePicker();
            checkBoxDate = new System.Windows.Forms.CheckBox();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            buttonOkay = new LanbeVio.UiControls.AvaButton();
            buttonCancel = new LanbeVio.UiControls.AvaButton();
            groupBoxDescription.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // textBoxTitle
            // 
            textBoxTitle.Location = new System.Drawing.Point(93, 3);
            textBoxTitle.Name = "textBoxTitle";
            textBoxTitle.Size = new System.Drawing.Size(277, 24);
            textBoxTitle.TabIndex = 0;
            // 
            // labelTitle
            // 
            labelTitle.AutoSize = true;
            labelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            labelTitle.Location = new System.Drawing.Point(3, 0);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new System.Drawing.Size(84, 30);
            labelTitle.TabIndex = 1;
            labelTitle.Text = "Titel";
            labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 30);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(84, 30);
            label1.TabIndex = 3;
            label1.Text = "Copyright";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxCopyright
            // 
            textBoxCopyright.Location = new System.Drawing.Point(93, 33);
            textBoxCopyright.Name = "textBoxCopyright";
            textBoxCopyright.Size = new System.Drawing.Size(277, 24);
            textBoxCopyright.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(3, 60);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(84, 30);
            label2.TabIndex = 5;
            label2.Text = "Version";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxVersion
            // 
            textBoxVersion.Location = new System.Drawing.Point(93, 63);
            textBoxVersion.Name = "textBoxVersion";
            textBoxVersion.Size = new System.Drawing.Size(277, 24);
            textBoxVersion.TabIndex = 4;
            // 
            // labelAuthor
            // 
            labelAuthor.AutoSize = true;
            labelAuthor.Dock = System.Windows.Forms.DockStyle.Fill;
            labelAuthor.Location = new System.Drawing.Point(3, 90);
            labelAuthor.Name = "labelAuthor";
            labelAuthor.Size = new System.Drawing.Size(84, 30);
            labelAuthor.TabIndex = 7;
            labelAuthor.Text = "Author";
            labelAuthor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxAuthor
            // 
            textBoxAuthor.Location = new System.Drawing.Point(93, 93);
            textBoxAuthor.Name = "textBoxAuthor";
            textBoxAuthor.Size = new System.Drawing.Size(277, 24);
            textBoxAuthor.TabIndex = 6;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = System.Windows.Forms.DockStyle.Fill;
            label4.Location = new System.Drawing.Point(3, 150);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(84, 30);
            label4.TabIndex = 9;
            label4.Text = "Zweck";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxPurpose
            // 
            textBoxPurpose.Location = new System.Drawing.Point(93, 153);
            textBoxPurpose.Name = "textBoxPurpose";
            textBoxPurpose.Size = new System.Drawing.Size(277, 24);
            textBoxPurpose.TabIndex = 8;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = System.Windows.Forms.DockStyle.Fill;
            label5.Location = new System.Drawing.Point(3, 180);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(84, 30);
            label5.TabIndex = 11;
            label5.Text = "Milestone";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxMilestone
            // 
            textBoxMilestone.Location = new System.Drawing.Point(93, 183);
            textBoxMilestone.Name = "textBoxMilestone";
            textBoxMilestone.Size = new System.Drawing.Size(277, 24);
            textBoxMilestone.TabIndex = 10;
            // 
            // textBoxDescription
            // 
            textBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            textBoxDescription.Location = new System.Drawing.Point(3, 19);
            textBoxDescription.Multiline = true;
            textBoxDescription.Name = "textBoxDescription";
            textBoxDescription.TabIndex = 12;
            // 
            // groupBoxDescription
            // 
            tableLayoutPanel1.SetColumnSpan(groupBoxDescription, 2);
            groupBoxDescription.Controls.Add(textBoxDescription);
            groupBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxDescription.Location = new System.Drawing.Point(395, 3);
            groupBoxDescription.Name = "groupBoxDescription";
            tableLayoutPanel1.SetRowSpan(groupBoxDescription, 7);
            groupBoxDescription.Size = new System.Drawing.Size(402, 204);
            groupBoxDescription.TabIndex = 13;
            groupBoxDescription.TabStop = false;
            groupBoxDescription.Text = "Beschreibung";
            // 
            // dateTimePickerDate
            // 
            dateTimePickerDate.Location = new System.Drawing.Point(93, 123);
            dateTimePickerDate.Name = "dateTimePickerDate";
            dateTimePickerDate.Size = new System.Drawing.Size(200, 23);
            dateTimePickerDate.TabIndex = 14;
            // 
            // checkBoxDate
            // 
            checkBoxDate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            checkBoxDate.AutoSize = true;
            checkBoxDate.Checked = true;
            checkBoxDate.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxDate.Location = new System.Drawing.Point(72, 123);
            checkBoxDate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            checkBoxDate.Name = "checkBoxDate";
            checkBoxDate.Size = new System.Drawing.Size(15, 24);
            checkBoxDate.TabIndex = 15;
            checkBoxDate.UseVisualStyleBackColor = true;
            checkBoxDate.CheckedChanged += checkBoxDate_CheckedChanged;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanel1.Controls.Add(groupBoxDescription, 2, 0);
            tableLayoutPanel1.Controls.Add(textBoxMilestone, 1, 6);
            tableLayoutPanel1.Controls.Add(label5, 0, 6);
            tableLayoutPanel1.Controls.Add(dateTimePickerDate, 1, 4);
            tableLayoutPanel1.Controls.Add(checkBoxDate, 0, 4);
            tableLayoutPanel1.Controls.Add(textBoxPurpose, 1, 5);
            tableLayoutPanel1.Controls.Add(label4, 0, 5);
            tableLayoutPanel1.Controls.Add(textBoxTitle, 1, 0);
            tableLayoutPanel1.Controls.Add(labelTitle, 0, 0);
            tableLayoutPanel1.Controls.Add(label1, 0, 1);
            tableLayoutPanel1.Controls.Add(textBoxCopyright, 1, 1);
            tableLayoutPanel1.Controls.Add(label2, 0, 2);
            tableLayoutPanel1.Controls.Add(textBoxVersion, 1, 2);
            tableLayoutPanel1.Controls.Add(textBoxAuthor, 1, 3);
            tableLayoutPanel1.Controls.Add(labelAuthor, 0, 3);
            tableLayoutPanel1.Controls.Add(buttonOkay, 2, 8);
            tableLayoutPanel1.Controls.Add(buttonCancel, 3, 8);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 9;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(800, 280);
            tableLayoutPanel1.TabIndex = 16;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonOkay.Location = new System.Drawing.Point(591, 253);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 16;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new System.Drawing.Point(697, 253);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            buttonCancel.TabIndex = 17;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormIdsKenndaten
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(800, 280);
            Controls.Add(tableLayoutPanel1);
            Name = "FormIdsKenndaten";
            Text = "FormIdsKenndaten";
            Load += FormIdsKenndaten_Load;
            groupBoxDescription.ResumeLayout(false);
            groupBoxDescription.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private LanbeVio.UiControls.SydanixTextBox textBoxTitle;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label label1;
        private LanbeVio.UiControls.SydanixTextBox textBoxCopyright;
        private System.Windows.Forms.Label label2;
        private LanbeVio.UiControls.SydanixTextBox textBoxVersion;
        private System.Windows.Forms.Label labelAuthor;
        private LanbeVio.UiControls.SydanixTextBox textBoxAuthor;
        private System.Windows.Forms.Label label4;
        private LanbeVio.UiControls.SydanixTextBox textBoxPurpose;
        private System.Windows.Forms.Label label5;
        private LanbeVio.UiControls.SydanixTextBox textBoxMilestone;
        private LanbeVio.UiControls.SydanixTextBox textBoxDescription;
        private System.Windows.Forms.GroupBox groupBoxDescription;
        private System.Windows.Forms.DateTimePicker dateTimePickerDate;
        private System.Windows.Forms.CheckBox checkBoxDate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LanbeVio.UiControls.AvaButton buttonOkay;
        private LanbeVio.UiControls.AvaButton buttonCancel;
    }
}
