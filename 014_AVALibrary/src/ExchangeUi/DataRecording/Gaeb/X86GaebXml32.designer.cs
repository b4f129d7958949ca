namespace AVALibrary.ExchangeUi.DataRecording.Gaeb
{
    partial class X86GaebXml32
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
        /// </summary>
        private void InitializeComponent()
        {
            tabControl = new System.Windows.Forms.TabControl();
            tabPageAllgemein = new System.Windows.Forms.TabPage();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            label26 = new System.Windows.Forms.Label();
            buttonProjectData = new LanbeVio.UiControls.AvaButton();
            label1 = new System.Windows.Forms.Label();
            textBoxLvZusatzinfo = new LanbeVio.UiControls.SydanixTextBox();
            textBoxLvBezeichnung = new LanbeVio.UiControls.SydanixTextBox();
            label2 = new System.Windows.Forms.Label();
            dateTimePickerLvDate = new System.Windows.Forms.DateTimePicker();
            textBoxLvCode = new LanbeVio.UiControls.SydanixTextBox();
            label3 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            contactTextBoxBieter = new AVALibrary.ContactUi.ContactTextBox();
            label5 = new System.Windows.Forms.Label();
            contactTextBoxAuftraggeber = new AVALibrary.ContactUi.ContactTextBox();
            tabPageErweitert = new System.Windows.Forms.TabPage();
            tabPagePreisanteile = new System.Windows.Forms.TabPage();
            tabPageGliederung = new System.Windows.Forms.TabPage();
            tabPageSums = new System.Windows.Forms.TabPage();
            tabPageNotiz = new System.Windows.Forms.TabPage();
            devXEditorProjektbeschreibung = new AVALibrary.RichTextEdit.DevXEditor();
            avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
            tabControl.SuspendLayout();
            tabPageAllgemein.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            tabPageNotiz.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)avaErrorProvider).BeginInit();
            SuspendLayout();
            // 
            // tabControl
            // 
            tabControl.Controls.Add(tabPageAllgemein);
            tabControl.Controls.Add(tabPageErweitert);
            tabControl.Controls.Add(tabPagePreisanteile);
            tabControl.Controls.Add(tabPageGliederung);
            tabControl.Controls.Add(tabPageSums);
            tabControl.Controls.Add(tabPageNotiz);
            tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl.Location = new System.Drawing.Point(0, 0);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(611, 429);
            tabControl.TabIndex = 2;
            // 
            // tabPageAllgemein
            // 
            tabPageAllgemein.Controls.Add(tableLayoutPanel);
            tabPageAllgemein.Location = new System.Drawing.Point(4, 22);
            tabPageAllgemein.Name = "tabPageAllgemein";
            tabPageAllgemein.Padding = new System.Windows.Forms.Padding(3);
            tabPageAllgemein.Size = new System.Drawing.Size(603, 403);
            tabPageAllgemein.TabIndex = 0;
            tabPageAllgemein.Text = "Allgemein";
            tabPageAllgemein.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel.Controls.Add(label26, 0, 6);
            tableLayoutPanel.Controls.Add(buttonProjectData, 0, 7);
            tableLayoutPanel.Controls.Add(label1, 0, 0);
            tableLayoutPanel.Controls.Add(textBoxLvZusatzinfo, 1, 6);
            tableLayoutPanel.Controls.Add(textBoxLvBezeichnung, 1, 2);
            tableLayoutPanel.Controls.Add(label2, 0, 1);
            tableLayoutPanel.Controls.Add(dateTimePickerLvDate, 1, 3);
            tableLayoutPanel.Controls.Add(textBoxLvCode, 1, 1);
            tableLayoutPanel.Controls.Add(label3, 0, 2);
            tableLayoutPanel.Controls.Add(label6, 0, 3);
            tableLayoutPanel.Controls.Add(label4, 0, 5);
            tableLayoutPanel.Controls.Add(contactTextBoxBieter, 1, 5);
            tableLayoutPanel.Controls.Add(label5, 0, 4);
            tableLayoutPanel.Controls.Add(contactTextBoxAuftraggeber, 1, 4);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 8;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(597, 397);
            tableLayoutPanel.TabIndex = 11;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Dock = System.Windows.Forms.DockStyle.Fill;
            label26.Location = new System.Drawing.Point(3, 156);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(100, 212);
            label26.TabIndex = 12;
            label26.Text = "Zusatzinfos";
            label26.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonProjectData
            // 
            buttonProjectData.Anchor = System.Windows.Forms.AnchorStyles.None;
            buttonProjectData.Location = new System.Drawing.Point(3, 371);
            buttonProjectData.Name = "buttonProjectData";
            buttonProjectData.TabIndex = 7;
            buttonProjectData.Text = "Projektdaten";
            buttonProjectData.UseVisualStyleBackColor = true;
            buttonProjectData.Click += buttonProjectData_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(label1, 2);
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(571, 21);
            label1.TabIndex = 1;
            label1.Text = "Datenaustauschphase:  Auftragserteilung";
            // 
            // textBoxLvZusatzinfo
            // 
            textBoxLvZusatzinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            textBoxLvZusatzinfo.Location = new System.Drawing.Point(109, 159);
            textBoxLvZusatzinfo.Multiline = true;
            textBoxLvZusatzinfo.Name = "textBoxLvZusatzinfo";
            textBoxLvZusatzinfo.TabIndex = 8;
            // 
            // textBoxLvBezeichnung
            // 
            textBoxLvBezeichnung.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxLvBezeichnung.Location = new System.Drawing.Point(109, 51);
            textBoxLvBezeichnung.Name = "textBoxLvBezeichnung";
            textBoxLvBezeichnung.TabIndex = 10;
            textBoxLvBezeichnung.UserInputChanged += textBoxLvBezeichnung_UserInputChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(3, 21);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(100, 27);
            label2.TabIndex = 3;
            label2.Text = "LV - Code*";
            label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dateTimePickerLvDate
            // 
            dateTimePickerLvDate.Dock = System.Windows.Forms.DockStyle.Fill;
            dateTimePickerLvDate.Location = new System.Drawing.Point(109, 78);
            dateTimePickerLvDate.Name = "dateTimePickerLvDate";
            dateTimePickerLvDate.Size = new System.Drawing.Size(465, 20);
            dateTimePickerLvDate.TabIndex = 5;
            // 
            // textBoxLvCode
            // 
            textBoxLvCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxLvCode.Location = new System.Drawing.Point(109, 24);
            textBoxLvCode.Name = "textBoxLvCode";
            textBoxLvCode.TabIndex = 9;
            textBoxLvCode.UserInputChanged += textBoxLvCode_UserInputChanged;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Location = new System.Drawing.Point(3, 48);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(100, 27);
            label3.TabIndex = 4;
            label3.Text = "LV - Bezeichnung*";
            label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = System.Windows.Forms.DockStyle.Fill;
            label6.Location = new System.Drawing.Point(3, 75);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(100, 27);
            label6.TabIndex = 6;
            label6.Text = "LV - Datum";
            label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = System.Windows.Forms.DockStyle.Fill;
            label4.Location = new System.Drawing.Point(3, 129);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(100, 27);
            label4.TabIndex = 13;
            label4.Text = "Bieter*";
            label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // contactTextBoxBieter
            // 
            contactTextBoxBieter.Location = new System.Drawing.Point(109, 132);
            contactTextBoxBieter.Name = "contactTextBoxBieter";
            contactTextBoxBieter.Size = new System.Drawing.Size(465, 24);
            contactTextBoxBieter.TabIndex = 14;
            contactTextBoxBieter.EditButtonPressed += contactTextBoxBieter_EditButtonPressed;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = System.Windows.Forms.DockStyle.Fill;
            label5.Location = new System.Drawing.Point(3, 102);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(100, 27);
            label5.TabIndex = 15;
            label5.Text = "Auftraggeber*";
            label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // contactTextBoxAuftraggeber
            // 
            contactTextBoxAuftraggeber.Location = new System.Drawing.Point(109, 105);
            contactTextBoxAuftraggeber.Name = "contactTextBoxAuftraggeber";
            contactTextBoxAuftraggeber.Size = new System.Drawing.Size(465, 24);
            contactTextBoxAuftraggeber.TabIndex = 16;
            contactTextBoxAuftraggeber.EditButtonPressed += contactTextBoxAuftraggeber_EditButtonPressed;
            // 
            // tabPageErweitert
            // 
            tabPageErweitert.Location = new System.Drawing.Point(4, 22);
            tabPageErweitert.Name = "tabPageErweitert";
            tabPageErweitert.Padding = new System.Windows.Forms.Padding(3);
            tabPageErweitert.Size = new System.Drawing.Size(603, 403);
            tabPageErweitert.TabIndex = 1;
            tabPageErweitert.Text = "Erweitert";
            tabPageErweitert.UseVisualStyleBackColor = true;
            // 
            // tabPagePreisanteile
            // 
            tabPagePreisanteile.Location = new System.Drawing.Point(4, 22);
            tabPagePreisanteile.Name = "tabPagePreisanteile";
            tabPagePreisanteile.Size = new System.Drawing.Size(603, 403);
            tabPagePreisanteile.TabIndex = 2;
            tabPagePreisanteile.Text = "Preisansteile";
            tabPagePreisanteile.UseVisualStyleBackColor = true;
            // 
            // tabPageGliederung
            // 
            tabPageGliederung.Location = new System.Drawing.Point(4, 22);
            tabPageGliederung.Name = "tabPageGliederung";
            tabPageGliederung.Size = new System.Drawing.Size(603, 403);
            tabPageGliederung.TabIndex = 3;
            tabPageGliederung.Text = "Gliederung";
            tabPageGliederung.UseVisualStyleBackColor = true;
            // 
            // tabPageSums
            // 
            tabPageSums.Location = new System.Drawing.Point(4, 22);
            tabPageSums.Name = "tabPageSums";
            tabPageSums.Padding = new System.Windows.Forms.Padding(3);
            tabPageSums.Size = new System.Drawing.Size(603, 403);
            tabPageSums.TabIndex = 4;
            tabPageSums.Text = "Summen";
            tabPageSums.UseVisualStyleBackColor = true;
            // 
            // tabPageNotiz
            // 
            tabPageNotiz.Controls.Add(devXEditorProjektbeschreibung);
            tabPageNotiz.Location = new System.Drawing.Point(4, 22);
            tabPageNotiz.Name = "tabPageNotiz";
            tabPageNotiz.Padding = new System.Windows.Forms.Padding(3);
            tabPageNotiz.Size = new System.Drawing.Size(603, 403);
            tabPageNotiz.TabIndex = 5;
            tabPageNotiz.Text = "Notiz";
            tabPageNotiz.UseVisualStyleBackColor = true;
            // 
            // devXEditorProjektbeschreibung
            // 
            devXEditorProjektbeschreibung.AcceptsEscape
                = true;
            devXEditorProjektbeschreibung.Dock = System.Windows.Forms.DockStyle.Fill;
            devXEditorProjektbeschreibung.Location = new System.Drawing.Point(3, 3);
            devXEditorProjektbeschreibung.Margin = new System.Windows.Forms.Padding(4);
            devXEditorProjektbeschreibung.MinimumSize = new System.Drawing.Size(415, 180);
            devXEditorProjektbeschreibung.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.FullContent;
            devXEditorProjektbeschreibung.Name = "devXEditorProjektbeschreibung";
            devXEditorProjektbeschreibung.Size = new System.Drawing.Size(597, 397);
            devXEditorProjektbeschreibung.TabIndex = 5;
            // 
            // avaErrorProvider
            // 
            avaErrorProvider.ContainerControl = this;
            // 
            // X86GaebXml32
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tabControl);
            Name = "X86GaebXml32";
            Size = new System.Drawing.Size(611, 429);
            tabControl.ResumeLayout(false);
            tabPageAllgemein.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            tabPageNotiz.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)avaErrorProvider).EndInit();
            ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageAllgemein;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label label26;
        private LanbeVio.UiControls.AvaButton buttonProjectData;
        private System.Windows.Forms.Label label1;
        private LanbeVio.UiControls.SydanixTextBox textBoxLvZusatzinfo;
        private LanbeVio.UiControls.SydanixTextBox textBoxLvBezeichnung;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePickerLvDate;
        private LanbeVio.UiControls.SydanixTextBox textBoxLvCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabPage tabPageErweitert;
        private System.Windows.Forms.TabPage tabPagePreisanteile;
        private System.Windows.Forms.TabPage tabPageGliederung;
        private System.Windows.Forms.TabPage tabPageSums;
        private System.Windows.Forms.TabPage tabPageNotiz;
        private RichTextEdit.DevXEditor devXEditorProjektbeschreibung;
        private System.Windows.Forms.Label label4;
        private ContactUi.ContactTextBox contactTextBoxBieter;
        private LanbeVio.UiControls.AvaErrorProvider avaErrorProvider;
        private System.Windows.Forms.Label label5;
        private ContactUi.ContactTextBox contactTextBoxAuftraggeber;

        #endregion
    }
}
