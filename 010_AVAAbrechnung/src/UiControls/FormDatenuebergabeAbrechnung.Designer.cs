namespace AVAAbrechnung.UiControls
{
    using System;

    partial class FormDatenuebergabeAbrechnung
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.labelBieter = new System.Windows.Forms.Label();
            this.labelVariante = new System.Windows.Forms.Label();
            this.dateTimePickerPreisbasis = new System.Windows.Forms.DateTimePicker();
            this.labelPreisbasis = new System.Windows.Forms.Label();
            this.buttonOkay = new LanbeVio.UiControls.AvaButton();
            this.buttonClose = new LanbeVio.UiControls.AvaButton();
            this.comboBoxVariante = new AVALibrary.Selectors.ComboBoxVariante();
            this.comboBoxSpiegelBieter = new AVALibrary.Selectors.ComboBoxSpiegelBieter();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.dateTimePickerStartDate = new System.Windows.Forms.DateTimePicker();
            this.labelDate = new System.Windows.Forms.Label();
            this.tableLayoutPanelActionBar = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxOgsUnited = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanelActionBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelBieter
            // 
            this.labelBieter.AutoSize = true;
            this.labelBieter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBieter.Location = new System.Drawing.Point(4, 36);
            this.labelBieter.Margin = new System.Windows.Forms.Padding(3);
            this.labelBieter.Name = "labelBieter";
            this.labelBieter.Size = new System.Drawing.Size(80, 24);
            this.labelBieter.TabIndex = 2;
            this.labelBieter.Text = "Bieter";
            this.labelBieter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelVariante
            // 
            this.labelVariante.AutoSize = true;
            this.labelVariante.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelVariante.Location = new System.Drawing.Point(4, 66);
            this.labelVariante.Margin = new System.Windows.Forms.Padding(3);
            this.labelVariante.Name = "labelVariante";
            this.labelVariante.Size = new System.Drawing.Size(80, 24);
            this.labelVariante.TabIndex = 3;
            this.labelVariante.Text = "Variante";
            this.labelVariante.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dateTimePickerPreisbasis
            // 
            this.dateTimePickerPreisbasis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerPreisbasis.Location = new System.Drawing.Point(91, 93);
            this.dateTimePickerPreisbasis.Name = "dateTimePickerPreisbasis";
            this.dateTimePickerPreisbasis.Size = new System.Drawing.Size(318, 23);
            this.dateTimePickerPreisbasis.TabIndex = 22;
            // 
            // labelPreisbasis
            // 
            this.labelPreisbasis.AutoSize = true;
            this.labelPreisbasis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPreisbasis.Location = new System.Drawing.Point(4, 96);
            this.labelPreisbasis.Margin = new System.Windows.Forms.Padding(3);
            this.labelPreisbasis.Name = "labelPreisbasis";
            this.labelPreisbasis.Size = new System.Drawing.Size(80, 24);
            this.labelPreisbasis.TabIndex = 23;
            this.labelPreisbasis.Text = "Preisbasis";
            this.labelPreisbasis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonOkay
            // 
            this.buttonOkay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOkay.Location = new System.Drawing.Point(203, 3);
            this.buttonOkay.Name = "buttonOkay";
            this.buttonOkay.TabIndex = 24;
            this.buttonOkay.Text = "Okay";
            this.buttonOkay.UseVisualStyleBackColor = true;
            this.buttonOkay.Click += new System.EventHandler(this.buttonOkay_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(309, 3);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.TabIndex = 25;
            this.buttonClose.Text = "Abbrechen";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // comboBoxVariante
            // 
            this.comboBoxVariante.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxVariante.Location = new System.Drawing.Point(93, 63);
            this.comboBoxVariante.Margin = new System.Windows.Forms.Padding(3);
            this.comboBoxVariante.MaximumSize = new System.Drawing.Size(0, 0);
            this.comboBoxVariante.MinimumSize = new System.Drawing.Size(0, 0);
            this.comboBoxVariante.Name = "comboBoxVariante";
            this.comboBoxVariante.Size = new System.Drawing.Size(233, 24);
            this.comboBoxVariante.TabIndex = 29;
            this.comboBoxVariante.Value = null;
            // 
            // comboBoxSpiegelBieter
            // 
            this.comboBoxSpiegelBieter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSpiegelBieter.Location = new System.Drawing.Point(93, 33);
            this.comboBoxSpiegelBieter.Margin = new System.Windows.Forms.Padding(3);
            this.comboBoxSpiegelBieter.MaximumSize = new System.Drawing.Size(0, 0);
            this.comboBoxSpiegelBieter.MinimumSize = new System.Drawing.Size(0, 0);
            this.comboBoxSpiegelBieter.Name = "comboBoxSpiegelBieter";
            this.comboBoxSpiegelBieter.ShowVirtualBieters = false;
            this.comboBoxSpiegelBieter.Size = new System.Drawing.Size(233, 24);
            this.comboBoxSpiegelBieter.TabIndex = 30;
            this.comboBoxSpiegelBieter.SelectedBieterChanged += new System.EventHandler<LanbeVio.EventArgsTyped<LanbeVio.DataTypes.Project.BieterClass>>(this.comboBoxSpiegelBieter_SelectedBieterChanged);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.dateTimePickerStartDate, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.labelDate, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelActionBar, 0, 7);
            this.tableLayoutPanel.Controls.Add(this.comboBoxVariante, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.dateTimePickerPreisbasis, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.labelPreisbasis, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.comboBoxSpiegelBieter, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.labelVariante, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.labelBieter, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.checkBoxOgsUnited, 1, 5);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 8;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(412, 242);
            this.tableLayoutPanel.TabIndex = 32;
            // 
            // dateTimePickerStartDate
            // 
            this.dateTimePickerStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerStartDate.Location = new System.Drawing.Point(91, 123);
            this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
            this.dateTimePickerStartDate.Size = new System.Drawing.Size(318, 23);
            this.dateTimePickerStartDate.TabIndex = 34;
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDate.Location = new System.Drawing.Point(3, 120);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(82, 24);
            this.labelDate.TabIndex = 35;
            this.labelDate.Text = "Startdatum";
            this.labelDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelActionBar
            // 
            this.tableLayoutPanelActionBar.ColumnCount = 2;
            this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanelActionBar, 2);
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelActionBar.Controls.Add(this.buttonClose, 1, 0);
            this.tableLayoutPanelActionBar.Controls.Add(this.buttonOkay, 0, 0);
            this.tableLayoutPanelActionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelActionBar.Location = new System.Drawing.Point(0, 212);
            this.tableLayoutPanelActionBar.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
            this.tableLayoutPanelActionBar.RowCount = 1;
            this.tableLayoutPanelActionBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelActionBar.Size = new System.Drawing.Size(412, 30);
            this.tableLayoutPanelActionBar.TabIndex = 33;
            // 
            // checkBoxOgsUnited
            // 
            this.checkBoxOgsUnited.AutoSize = true;
            this.checkBoxOgsUnited.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxOgsUnited.Location = new System.Drawing.Point(91, 155);
            this.checkBoxOgsUnited.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxOgsUnited.Name = "checkBoxOgsUnited";
            this.checkBoxOgsUnited.Size = new System.Drawing.Size(195, 19);
            this.checkBoxOgsUnited.TabIndex = 55;
            this.checkBoxOgsUnited.Text = "Obergruppen zusammengefasst";
            this.checkBoxOgsUnited.UseVisualStyleBackColor = true;
            // 
            // FormDatenuebergabeAbrechnung
            // 
            this.AcceptButton = this.buttonOkay;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(412, 242);
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDatenuebergabeAbrechnung";
            this.Text = "Daten für Abrechnung";
            this.Load += new System.EventHandler(this.FormDatenuebergabeAbrechnung_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tableLayoutPanelActionBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelBieter;
        private System.Windows.Forms.Label labelVariante;
        private System.Windows.Forms.DateTimePicker dateTimePickerPreisbasis;
        private System.Windows.Forms.Label labelPreisbasis;
        private LanbeVio.UiControls.AvaButton buttonOkay;
        private LanbeVio.UiControls.AvaButton buttonClose;
        private AVALibrary.Selectors.ComboBoxVariante comboBoxVariante;
        private AVALibrary.Selectors.ComboBoxSpiegelBieter comboBoxSpiegelBieter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelActionBar;
        private System.Windows.Forms.DateTimePicker dateTimePickerStartDate;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.CheckBox checkBoxOgsUnited;
    }
}
