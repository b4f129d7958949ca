using LanbeVio.UiControls;
using AVALibrary.RichTextEdit;
using LanbeVio.UiControls.RichEdit;

namespace AVALibrary.ExchangeUi.DataRecording.Gaeb {
    partial class X83GaebXml32 {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            tabControl = new TabControl();
            tabPageAllgemein = new TabPage();
            tableLayoutPanel = new TableLayoutPanel();
            label26 = new Label();
            buttonProjectData = new AvaButton();
            label1 = new Label();
            textBoxLvZusatzinfo = new SydanixTextBox();
            textBoxLvBezeichnung = new SydanixTextBox();
            label2 = new Label();
            dateTimePickerLvDate = new DateTimePicker();
            textBoxLvCode = new SydanixTextBox();
            label3 = new Label();
            label6 = new Label();
            tabPageErweitert = new TabPage();
            tabPagePreisanteile = new TabPage();
            tabPageGliederung = new TabPage();
            tabPageSums = new TabPage();
            tabPageNotiz = new TabPage();
            devXEditorProjektbeschreibung = new DevXEditor();
            avaErrorProvider = new AvaErrorProvider();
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
            tabControl.Dock = DockStyle.Fill;
            tabControl.Location = new Point(0, 0);
            tabControl.Margin = new Padding(3, 3, 3, 3);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(713, 495);
            tabControl.TabIndex = 2;
            // 
            // tabPageAllgemein
            // 
            tabPageAllgemein.Controls.Add(tableLayoutPanel);
            tabPageAllgemein.Location = new Point(4, 24);
            tabPageAllgemein.Margin = new Padding(3, 3, 3, 3);
            tabPageAllgemein.Name = "tabPageAllgemein";
            tabPageAllgemein.Padding = new Padding(4, 3, 4, 3);
            tabPageAllgemein.Size = new Size(705, 467);
            tabPageAllgemein.TabIndex = 0;
            tabPageAllgemein.Text = "Allgemein";
            tabPageAllgemein.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 116F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            tableLayoutPanel.Controls.Add(label26, 0, 4);
            tableLayoutPanel.Controls.Add(buttonProjectData, 0, 5);
            tableLayoutPanel.Controls.Add(label1, 0, 0);
            tableLayoutPanel.Controls.Add(textBoxLvZusatzinfo, 1, 4);
            tableLayoutPanel.Controls.Add(textBoxLvBezeichnung, 1, 2);
            tableLayoutPanel.Controls.Add(label2, 0, 1);
            tableLayoutPanel.Controls.Add(dateTimePickerLvDate, 1, 3);
            tableLayoutPanel.Controls.Add(textBoxLvCode, 1, 1);
            tableLayoutPanel.Controls.Add(label3, 0, 2);
            tableLayoutPanel.Controls.Add(label6, 0, 3);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(4, 3);
            tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 6;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new Size(697, 461);
            tableLayoutPanel.TabIndex = 11;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Dock = DockStyle.Fill;
            label26.Location = new Point(4, 114);
            label26.Margin = new Padding(3, 0, 3, 0);
            label26.Name = "label26";
            label26.Size = new Size(108, 317);
            label26.TabIndex = 12;
            label26.Text = "Zusatzinfos";
            label26.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // buttonProjectData
            // 
            buttonProjectData.Location = new Point(4, 434);
            buttonProjectData.Margin = new Padding(3, 3, 3, 3);
            buttonProjectData.Name = "buttonProjectData";
            buttonProjectData.Anchor = AnchorStyles.Left;
            buttonProjectData.TabIndex = 7;
            buttonProjectData.Text = "Projektdaten";
            buttonProjectData.UseVisualStyleBackColor = true;
            buttonProjectData.Click += buttonProjectData_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(label1, 2);
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(4, 0);
            label1.Margin = new Padding(3, 0, 3, 0);
            label1.Name = "label1";
            label1.Size = new Size(666, 24);
            label1.TabIndex = 1;
            label1.Text = "Datenaustauschphase:  Angebotsaufforderung";
            // 
            // textBoxLvZusatzinfo
            // 
            textBoxLvZusatzinfo.DelayedTextChangedTimeout = 3000;
            textBoxLvZusatzinfo.Dock = DockStyle.Fill;
            textBoxLvZusatzinfo.InputMask = TextBoxInputMask.Unknown;
            textBoxLvZusatzinfo.Location = new Point(120, 117);
            textBoxLvZusatzinfo.Margin = new Padding(3, 3, 3, 3);
            textBoxLvZusatzinfo.Multiline = true;
            textBoxLvZusatzinfo.Name = "textBoxLvZusatzinfo";
            textBoxLvZusatzinfo.TabIndex = 8;
            // 
            // textBoxLvBezeichnung
            // 
            textBoxLvBezeichnung.DelayedTextChangedTimeout = 3000;
            textBoxLvBezeichnung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxLvBezeichnung.InputMask = TextBoxInputMask.Unknown;
            textBoxLvBezeichnung.Location = new Point(120, 57);
            textBoxLvBezeichnung.Margin = new Padding(3, 3, 3, 3);
            textBoxLvBezeichnung.Name = "textBoxLvBezeichnung";
            textBoxLvBezeichnung.TabIndex = 10;
            textBoxLvBezeichnung.UserInputChanged += textBoxLvBezeichnung_UserInputChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Fill;
            label2.Location = new Point(4, 24);
            label2.Margin = new Padding(3, 0, 3, 0);
            label2.Name = "label2";
            label2.Size = new Size(108, 30);
            label2.TabIndex = 3;
            label2.Text = "LV - Code*";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dateTimePickerLvDate
            // 
            dateTimePickerLvDate.Dock = DockStyle.Fill;
            dateTimePickerLvDate.Location = new Point(120, 87);
            dateTimePickerLvDate.Margin = new Padding(3, 3, 3, 3);
            dateTimePickerLvDate.Name = "dateTimePickerLvDate";
            dateTimePickerLvDate.Size = new Size(550, 23);
            dateTimePickerLvDate.TabIndex = 5;
            // 
            // textBoxLvCode
            // 
            textBoxLvCode.DelayedTextChangedTimeout = 3000;
            textBoxLvCode.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxLvCode.InputMask = TextBoxInputMask.Unknown;
            textBoxLvCode.Location = new Point(120, 27);
            textBoxLvCode.Margin = new Padding(3, 3, 3, 3);
            textBoxLvCode.Name = "textBoxLvCode";
            textBoxLvCode.TabIndex = 9;
            textBoxLvCode.UserInputChanged += textBoxLvCode_UserInputChanged;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = DockStyle.Fill;
            label3.Location = new Point(4, 54);
            label3.Margin = new Padding(3, 0, 3, 0);
            label3.Name = "label3";
            label3.Size = new Size(108, 30);
            label3.TabIndex = 4;
            label3.Text = "LV - Bezeichnung*";
            label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = DockStyle.Fill;
            label6.Location = new Point(4, 84);
            label6.Margin = new Padding(3, 0, 3, 0);
            label6.Name = "label6";
            label6.Size = new Size(108, 30);
            label6.TabIndex = 6;
            label6.Text = "LV - Datum";
            label6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tabPageErweitert
            // 
            tabPageErweitert.Location = new Point(4, 24);
            tabPageErweitert.Margin = new Padding(3, 3, 3, 3);
            tabPageErweitert.Name = "tabPageErweitert";
            tabPageErweitert.Padding = new Padding(4, 3, 4, 3);
            tabPageErweitert.Size = new Size(705, 467);
            tabPageErweitert.TabIndex = 1;
            tabPageErweitert.Text = "Erweitert";
            tabPageErweitert.UseVisualStyleBackColor = true;
            // 
            // tabPagePreisanteile
            // 
            tabPagePreisanteile.Location = new Point(4, 24);
            tabPagePreisanteile.Margin = new Padding(3, 3, 3, 3);
            tabPagePreisanteile.Name = "tabPagePreisanteile";
            tabPagePreisanteile.Size = new Size(705, 467);
            tabPagePreisanteile.TabIndex = 2;
            tabPagePreisanteile.Text = "Preisansteile";
            tabPagePreisanteile.UseVisualStyleBackColor = true;
            // 
            // tabPageGliederung
            // 
            tabPageGliederung.Location = new Point(4, 24);
            tabPageGliederung.Margin = new Padding(3, 3, 3, 3);
            tabPageGliederung.Name = "tabPageGliederung";
            tabPageGliederung.Size = new Size(705, 467);
            tabPageGliederung.TabIndex = 3;
            tabPageGliederung.Text = "Gliederung";
            tabPageGliederung.UseVisualStyleBackColor = true;
            // 
            // tabPageSums
            // 
            tabPageSums.Location = new Point(4, 24);
            tabPageSums.Margin = new Padding(3, 3, 3, 3);
            tabPageSums.Name = "tabPageSums";
            tabPageSums.Padding = new Padding(4, 3, 4, 3);
            tabPageSums.Size = new Size(705, 467);
            tabPageSums.TabIndex = 4;
            tabPageSums.Text = "Summen";
            tabPageSums.UseVisualStyleBackColor = true;
            // 
            // tabPageNotiz
            // 
            tabPageNotiz.Controls.Add(devXEditorProjektbeschreibung);
            tabPageNotiz.Location = new Point(4, 24);
            tabPageNotiz.Margin = new Padding(3, 3, 3, 3);
            tabPageNotiz.Name = "tabPageNotiz";
            tabPageNotiz.Padding = new Padding(4, 3, 4, 3);
            tabPageNotiz.Size = new Size(705, 467);
            tabPageNotiz.TabIndex = 5;
            tabPageNotiz.Text = "Notiz";
            tabPageNotiz.UseVisualStyleBackColor = true;
            // 
            // devXEditorProjektbeschreibung
            // 
            devXEditorProjektbeschreibung.AcceptsEscape = true;
            devXEditorProjektbeschreibung.Dock = DockStyle.Fill;
            devXEditorProjektbeschreibung.Location = new Point(4, 3);
            devXEditorProjektbeschreibung.Margin = new Padding(5, 5, 5, 5);
            devXEditorProjektbeschreibung.MinimumSize = new Size(0, 0);
            devXEditorProjektbeschreibung.Mode = RichEditMode.HplWpf;
            devXEditorProjektbeschreibung.Name = "devXEditorProjektbeschreibung";
            devXEditorProjektbeschreibung.Size = new Size(697, 461);
            devXEditorProjektbeschreibung.TabIndex = 5;
            // 
            // avaErrorProvider
            // 
            avaErrorProvider.ContainerControl = this;
            // 
            // X83GaebXml32
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControl);
            Margin = new Padding(3, 3, 3, 3);
            Name = "X83GaebXml32";
            Size = new Size(713, 495);
            tabControl.ResumeLayout(false);
            tabPageAllgemein.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            tabPageNotiz.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)avaErrorProvider).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.DateTimePicker dateTimePickerLvDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageAllgemein;
        private System.Windows.Forms.TabPage tabPageErweitert;
        private System.Windows.Forms.TabPage tabPagePreisanteile;
        private System.Windows.Forms.TabPage tabPageGliederung;
        private System.Windows.Forms.TabPage tabPageSums;
        private System.Windows.Forms.TabPage tabPageNotiz;
        private RichTextEdit.DevXEditor devXEditorProjektbeschreibung;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private LanbeVio.UiControls.SydanixTextBox textBoxLvBezeichnung;
        private LanbeVio.UiControls.AvaButton buttonProjectData;
        private LanbeVio.UiControls.SydanixTextBox textBoxLvCode;
        private LanbeVio.UiControls.SydanixTextBox textBoxLvZusatzinfo;
        private LanbeVio.UiControls.AvaErrorProvider avaErrorProvider;
    }
}
