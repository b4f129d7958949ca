namespace AVALibrary.ExchangeUi
{
    public partial class FormFileDialogNoFolderChange
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        /// <summary> 
        /// Bereinigt alle verwendeten Ressourcen.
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
        private System.Windows.Forms.ListBox listBoxFiles;
        private LanbeVio.UiControls.SydanixTextBox textBoxFile;
        private LanbeVio.UiControls.AvaComboBox comboBoxExtension;
        private LanbeVio.UiControls.AvaButton buttonOkay;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private System.Windows.Forms.Label labelFile;
        private LanbeVio.UiControls.AvaButton buttonNew;
        private LanbeVio.UiControls.AvaButton buttonDelete;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCommands;

        private void InitializeComponent()
        {
            listBoxFiles = new System.Windows.Forms.ListBox();
            comboBoxExtension = new LanbeVio.UiControls.AvaComboBox();
            buttonOkay = new LanbeVio.UiControls.AvaButton();
            buttonCancel = new LanbeVio.UiControls.AvaButton();
            labelFile = new System.Windows.Forms.Label();
            buttonNew = new LanbeVio.UiControls.AvaButton();
            textBoxFile = new LanbeVio.UiControls.SydanixTextBox();
            buttonDelete = new LanbeVio.UiControls.AvaButton();
            tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelFile = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelCommands = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanelFile.SuspendLayout();
            tableLayoutPanelCommands.SuspendLayout();
            SuspendLayout();
            // 
            // listBoxFiles
            // 
            listBoxFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            listBoxFiles.FormattingEnabled = true;
            listBoxFiles.IntegralHeight = false;
            listBoxFiles.Location = new System.Drawing.Point(3, 3);
            listBoxFiles.Name = "listBoxFiles";
            listBoxFiles.Size = new System.Drawing.Size(476, 223);
            listBoxFiles.TabIndex = 0;
            listBoxFiles.SelectedIndexChanged += listBoxFiles_SelectedIndexChanged;
            listBoxFiles.KeyDown += listBoxFiles_KeyDown;
            // 
            // comboBoxExtension
            // 
            comboBoxExtension.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            comboBoxExtension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxExtension.FormattingEnabled = true;
            comboBoxExtension.Location = new System.Drawing.Point(325, 3);
            comboBoxExtension.Name = "comboBoxExtension";
            comboBoxExtension.Size = new System.Drawing.Size(154, 24);
            comboBoxExtension.TabIndex = 2;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonOkay.Location = new System.Drawing.Point(273, 3);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 3;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(379, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 4;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelFile
            // 
            labelFile.AutoSize = true;
            labelFile.Dock = System.Windows.Forms.DockStyle.Fill;
            labelFile.Location = new System.Drawing.Point(3, 3);
            labelFile.Margin = new System.Windows.Forms.Padding(3);
            labelFile.Name = "labelFile";
            labelFile.Size = new System.Drawing.Size(70, 24);
            labelFile.TabIndex = 5;
            labelFile.Text = "Dateiname:";
            labelFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonNew
            // 
            buttonNew.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            buttonNew.Location = new System.Drawing.Point(3, 3);
            buttonNew.Name = "buttonNew";
            buttonNew.TabIndex = 6;
            buttonNew.Text = "Neu";
            buttonNew.UseVisualStyleBackColor = true;
            buttonNew.Visible = false;
            buttonNew.Click += buttonNew_Click;
            // 
            // textBoxFile
            // 
            textBoxFile.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxFile.Location = new System.Drawing.Point(79, 3);
            textBoxFile.Name = "textBoxFile";
            textBoxFile.Size = new System.Drawing.Size(240, 24);
            textBoxFile.TabIndex = 1;
            // 
            // buttonDelete
            // 
            buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            buttonDelete.Location = new System.Drawing.Point(109, 3);
            buttonDelete.Name = "buttonDelete";
            buttonDelete.TabIndex = 7;
            buttonDelete.Text = "Löschen";
            buttonDelete.UseVisualStyleBackColor = true;
            buttonDelete.Visible = false;
            buttonDelete.Click += buttonDelete_Click;
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 1;
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMain.Controls.Add(listBoxFiles, 0, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelFile, 0, 1);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelCommands, 0, 2);
            tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 3;
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelMain.Size = new System.Drawing.Size(482, 289);
            tableLayoutPanelMain.TabIndex = 8;
            // 
            // tableLayoutPanelFile
            // 
            tableLayoutPanelFile.AutoSize = true;
            tableLayoutPanelFile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelFile.ColumnCount = 3;
            tableLayoutPanelFile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelFile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelFile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            tableLayoutPanelFile.Controls.Add(labelFile, 0, 0);
            tableLayoutPanelFile.Controls.Add(textBoxFile, 1, 0);
            tableLayoutPanelFile.Controls.Add(comboBoxExtension, 2, 0);
            tableLayoutPanelFile.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelFile.Location = new System.Drawing.Point(0, 229);
            tableLayoutPanelFile.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelFile.Name = "tableLayoutPanelFile";
            tableLayoutPanelFile.RowCount = 1;
            tableLayoutPanelFile.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelFile.Size = new System.Drawing.Size(482, 30);
            tableLayoutPanelFile.TabIndex = 1;
            // 
            // tableLayoutPanelCommands
            // 
            tableLayoutPanelCommands.AutoSize = true;
            tableLayoutPanelCommands.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelCommands.ColumnCount = 5;
            tableLayoutPanelCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelCommands.Controls.Add(buttonNew, 0, 0);
            tableLayoutPanelCommands.Controls.Add(buttonDelete, 1, 0);
            tableLayoutPanelCommands.Controls.Add(buttonOkay, 3, 0);
            tableLayoutPanelCommands.Controls.Add(buttonCancel, 4, 0);
            tableLayoutPanelCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelCommands.Location = new System.Drawing.Point(0, 259);
            tableLayoutPanelCommands.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelCommands.Name = "tableLayoutPanelCommands";
            tableLayoutPanelCommands.RowCount = 1;
            tableLayoutPanelCommands.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelCommands.Size = new System.Drawing.Size(482, 30);
            tableLayoutPanelCommands.TabIndex = 2;
            // 
            // FormFileDialogNoFolderChange
            // 
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(482, 289);
            Controls.Add(tableLayoutPanelMain);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(456, 260);
            Name = "FormFileDialogNoFolderChange";
            Text = "FormFileDialogNoFolderChange";
            Load += FormFileDialogNoFolderChange_Load;
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelFile.ResumeLayout(false);
            tableLayoutPanelFile.PerformLayout();
            tableLayoutPanelCommands.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
