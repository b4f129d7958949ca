namespace AVAUI.ImportExport
{
    partial class FormLbExport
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
            textBoxErrorProtocol = new LanbeVio.UiControls.SydanixTextBox();
            statusStripLbExport = new System.Windows.Forms.StatusStrip();
            toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            buttonOK = new LanbeVio.UiControls.AvaButton();
            labelErrorProtocol = new System.Windows.Forms.Label();
            saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            _shortInfoDisplay1 = new AVALibrary.ExchangeUi.ShortInfoDtr();
            buttonCancel = new LanbeVio.UiControls.AvaButton();
            buttonErrorReport = new LanbeVio.UiControls.AvaButton();
            lbSelector = new AVALibrary.LbUi.LbSelector();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelActionBar = new System.Windows.Forms.TableLayoutPanel();
            comboBoxSchema = new LanbeVio.UiControls.AvaComboBox();
            radioButtonEntwurf = new System.Windows.Forms.RadioButton();
            radioButtonFreigegeben = new System.Windows.Forms.RadioButton();
            statusStripLbExport.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanelActionBar.SuspendLayout();
            SuspendLayout();
            // 
            // textBoxErrorProtocol
            // 
            textBoxErrorProtocol.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxErrorProtocol.Location = new System.Drawing.Point(4, 51);
            textBoxErrorProtocol.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            textBoxErrorProtocol.Multiline = true;
            textBoxErrorProtocol.Name = "textBoxErrorProtocol";
            textBoxErrorProtocol.ReadOnly = true;
            textBoxErrorProtocol.Size = new System.Drawing.Size(509, 161);
            textBoxErrorProtocol.TabIndex = 41;
            // 
            // statusStripLbExport
            // 
            statusStripLbExport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripProgressBar, toolStripStatusLabel });
            statusStripLbExport.Location = new System.Drawing.Point(0, 275);
            statusStripLbExport.Name = "statusStripLbExport";
            statusStripLbExport.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            statusStripLbExport.Size = new System.Drawing.Size(517, 22);
            statusStripLbExport.TabIndex = 39;
            statusStripLbExport.Text = "statusStrip1";
            // 
            // toolStripProgressBar
            // 
            toolStripProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolStripProgressBar.MarqueeAnimationSpeed = 30;
            toolStripProgressBar.Name = "toolStripProgressBar";
            toolStripProgressBar.Size = new System.Drawing.Size(117, 18);
            toolStripProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            toolStripProgressBar.Visible = false;
            // 
            // toolStripStatusLabel
            // 
            toolStripStatusLabel.Name = "toolStripStatusLabel";
            toolStripStatusLabel.Size = new System.Drawing.Size(63, 17);
            toolStripStatusLabel.Text = "SYDANIX - AVA";
            // 
            // buttonOK
            // 
            buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonOK.Location = new System.Drawing.Point(308, 33);
            buttonOK.Name = "buttonOK";
            buttonOK.TabIndex = 40;
            buttonOK.Text = "LB validieren";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // labelErrorProtocol
            // 
            labelErrorProtocol.AutoSize = true;
            labelErrorProtocol.Location = new System.Drawing.Point(4, 30);
            labelErrorProtocol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelErrorProtocol.Name = "labelErrorProtocol";
            labelErrorProtocol.Size = new System.Drawing.Size(90, 15);
            labelErrorProtocol.TabIndex = 42;
            labelErrorProtocol.Text = "Fehlerprotokoll:";
            labelErrorProtocol.Visible = false;
            // 
            // _shortInfoDisplay1
            // 
            _shortInfoDisplay1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _shortInfoDisplay1.Location = new System.Drawing.Point(-1, 9);
            _shortInfoDisplay1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            _shortInfoDisplay1.MaximumSize = new System.Drawing.Size(0, 0);
            _shortInfoDisplay1.MinimumSize = new System.Drawing.Size(0, 0);
            _shortInfoDisplay1.Name = "_shortInfoDisplay1";
            _shortInfoDisplay1.Size = new System.Drawing.Size(505, 40);
            _shortInfoDisplay1.TabIndex = 43;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(414, 33);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 47;
            buttonCancel.Text = "Schließen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // buttonErrorReport
            // 
            buttonErrorReport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            buttonErrorReport.Enabled = false;
            buttonErrorReport.Location = new System.Drawing.Point(3, 33);
            buttonErrorReport.Name = "buttonErrorReport";
            buttonErrorReport.TabIndex = 48;
            buttonErrorReport.Text = "Protokoll ...";
            buttonErrorReport.UseVisualStyleBackColor = true;
            // 
            // lbSelector
            // 
            lbSelector.AllowCreateNew = true;
            lbSelector.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lbSelector.Location = new System.Drawing.Point(4, 3);
            lbSelector.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            lbSelector.Name = "lbSelector";
            lbSelector.SelectorMode = default(AVALibrary.LbUi.LbSelector.LbSelectorMode);
            lbSelector.Size = new System.Drawing.Size(509, 24);
            lbSelector.TabIndex = 49;
            lbSelector.ValueChanged += UpdateSelectedLb;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(tableLayoutPanelActionBar, 0, 3);
            tableLayoutPanel.Controls.Add(lbSelector, 0, 0);
            tableLayoutPanel.Controls.Add(labelErrorProtocol, 0, 1);
            tableLayoutPanel.Controls.Add(textBoxErrorProtocol, 0, 2);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 4;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            tableLayoutPanel.Size = new System.Drawing.Size(517, 275);
            tableLayoutPanel.TabIndex = 50;
            // 
            // tableLayoutPanelActionBar
            // 
            tableLayoutPanelActionBar.ColumnCount = 4;
            tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanelActionBar.Controls.Add(comboBoxSchema, 2, 0);
            tableLayoutPanelActionBar.Controls.Add(buttonOK, 2, 2);
            tableLayoutPanelActionBar.Controls.Add(buttonCancel, 3, 2);
            tableLayoutPanelActionBar.Controls.Add(buttonErrorReport, 0, 2);
            tableLayoutPanelActionBar.Controls.Add(radioButtonEntwurf, 0, 0);
            tableLayoutPanelActionBar.Controls.Add(radioButtonFreigegeben, 1, 0);
            tableLayoutPanelActionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelActionBar.Location = new System.Drawing.Point(0, 215);
            tableLayoutPanelActionBar.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
            tableLayoutPanelActionBar.RowCount = 3;
            tableLayoutPanelActionBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelActionBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelActionBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelActionBar.Size = new System.Drawing.Size(517, 60);
            tableLayoutPanelActionBar.TabIndex = 51;
            // 
            // comboBoxSchema
            // 
            comboBoxSchema.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanelActionBar.SetColumnSpan(comboBoxSchema, 2);
            comboBoxSchema.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxSchema.FormattingEnabled = true;
            comboBoxSchema.Location = new System.Drawing.Point(309, 3);
            comboBoxSchema.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            comboBoxSchema.Name = "comboBoxSchema";
            comboBoxSchema.Size = new System.Drawing.Size(204, 24);
            comboBoxSchema.TabIndex = 63;
            comboBoxSchema.SelectedValueChanged += comboBoxSchema_SelectedValueChanged;
            // 
            // radioButtonEntwurf
            // 
            radioButtonEntwurf.AutoSize = true;
            radioButtonEntwurf.Location = new System.Drawing.Point(4, 3);
            radioButtonEntwurf.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            radioButtonEntwurf.Anchor = System.Windows.Forms.AnchorStyles.Left;
            radioButtonEntwurf.Name = "radioButtonEntwurf";
            radioButtonEntwurf.Size = new System.Drawing.Size(66, 19);
            radioButtonEntwurf.TabIndex = 64;
            radioButtonEntwurf.Text = "Entwurf";
            radioButtonEntwurf.UseVisualStyleBackColor = true;
            // 
            // radioButtonFreigegeben
            // 
            radioButtonFreigegeben.AutoSize = true;
            radioButtonFreigegeben.Checked = true;
            radioButtonFreigegeben.Location = new System.Drawing.Point(110, 3);
            radioButtonFreigegeben.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            radioButtonFreigegeben.Anchor = System.Windows.Forms.AnchorStyles.Left;
            radioButtonFreigegeben.Name = "radioButtonFreigegeben";
            radioButtonFreigegeben.Size = new System.Drawing.Size(90, 19);
            radioButtonFreigegeben.TabIndex = 65;
            radioButtonFreigegeben.TabStop = true;
            radioButtonFreigegeben.Text = "Freigegeben";
            radioButtonFreigegeben.UseVisualStyleBackColor = true;
            // 
            // FormLbExport
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(517, 297);
            Controls.Add(tableLayoutPanel);
            Controls.Add(_shortInfoDisplay1);
            Controls.Add(statusStripLbExport);
            HelpButton = true;
            Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(532, 271);
            Name = "FormLbExport";
            Text = "Leistungsbuch exportieren";
            Load += FormLbExport_Load;
            statusStripLbExport.ResumeLayout(false);
            statusStripLbExport.PerformLayout();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            tableLayoutPanelActionBar.ResumeLayout(false);
            tableLayoutPanelActionBar.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private AVALibrary.ExchangeUi.ShortInfoDtr _shortInfoDisplay1;
        private LanbeVio.UiControls.SydanixTextBox textBoxErrorProtocol;
        private System.Windows.Forms.StatusStrip statusStripLbExport;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private LanbeVio.UiControls.AvaButton buttonOK;
        private System.Windows.Forms.Label labelErrorProtocol;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private LanbeVio.UiControls.AvaButton buttonErrorReport;
        private AVALibrary.LbUi.LbSelector lbSelector;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelActionBar;
        private LanbeVio.UiControls.AvaComboBox comboBoxSchema;
        private System.Windows.Forms.RadioButton radioButtonEntwurf;
        private System.Windows.Forms.RadioButton radioButtonFreigegeben;
    }
}
