/*
 * A WinForms export page that edits the general GAEB data of one LvKenndaten object. SetForm takes
 * the object from the export parameters, copies its code, name, date and extra text into the
 * controls, and runs both validators so the error marks match the loaded values. SaveForm writes
 * the control values back into that same object. The Projektdaten button raises
 * CallGaebProjektdaten with that object. SetForm must run before SaveForm or the button, because
 * all three dereference the stored object.
 */
using LanbeVio.DataTypes;
using LanbeVio.Logics.Validator;
using System;
using System.ComponentModel;

namespace AVALibrary.ExchangeUi.DataRecording.Gaeb
{
    public class X82GaebXml32 : AvaExportDataRecordingControl
    {
        /// <summary>
        /// Null until SetForm runs. It holds a reference to the caller's object, so SaveForm
        /// changes that object directly.
        /// </summary>
        private LanbeVio.DataTypes.Project.Kenndaten.LvKenndaten? _lvKenndaten;

        public X82GaebXml32()
        {
            InitializeComponent();
            // The designer adds six tab pages in order, so index 0 is Allgemein. Clearing the
            // pages and re-adding only that one hides the other five.
            var tabPage = tabControl.TabPages[0];
            tabControl.TabPages.Clear();
            tabControl.TabPages.Add(tabPage);
        }

        public override void SetForm(AVALibrary.ExchangeUi.DataRecording.ExportSpecificUi eid)
        {
            // Both ParamsLv and Kenndaten are assumed non-null. A null on either throws here.
            _lvKenndaten = eid.ParamsLv!.Kenndaten!;

            SetFormAllgemein();
        }

        public override void SaveForm()
        {
            SaveFormAllgemein();
        }

        /// <summary>
        /// Returns false in every case. The messages that the validators set on avaErrorProvider
        /// are not read here.
        /// </summary>
        public override bool HasError()
        {
            return false;
        }

        private void SetFormAllgemein()
        {
            textBoxLvCode.Text = _lvKenndaten!.GaebData.LvName;
            textBoxLvBezeichnung.Text = _lvKenndaten.GaebData.LvBezeichnung;
            dateTimePickerLvDate.Value = _lvKenndaten.BearbeitungsstandDate!.ToDateTime();
            textBoxLvZusatzinfo.Text = (string)_lvKenndaten.GaebData.ZusatzText;
            // The handlers are called directly, with the boxes as sender, so the error marks
            // reflect the loaded text without waiting for user input.
            TextBoxLvBezeichnungUserInputChanged(textBoxLvBezeichnung, EventArgs.Empty);
            TextBoxLvCodeUserInputChanged(textBoxLvCode, EventArgs.Empty);
        }

        private void SaveFormAllgemein()
        {
            _lvKenndaten!.GaebData.LvName = textBoxLvCode.Text;
            _lvKenndaten.GaebData.LvBezeichnung = textBoxLvBezeichnung.Text;
            _lvKenndaten.BearbeitungsstandDate = new AvaDateTime(dateTimePickerLvDate.Value, false);
            _lvKenndaten.GaebData.ZusatzText = (LanbeVio.DataTypes.Pos.Text.LargeString)textBoxLvZusatzinfo.Text;
        }

        private void TextBoxLvBezeichnungUserInputChanged(object sender, EventArgs e)
        {
            var textBox = (System.Windows.Forms.TextBox)sender;
            // The sender must be a TextBox or the cast throws. The string returned by
            // CheckLvBezeichnung becomes the box's error text.
            avaErrorProvider.SetError(textBox, GaebValidator.CheckLvBezeichnung(textBox.Text, false, ""));
        }

        private void TextBoxLvCodeUserInputChanged(object sender, EventArgs e)
        {
            var textBox = (System.Windows.Forms.TextBox)sender;
            avaErrorProvider.SetError(textBox, GaebValidator.CheckLvName(textBox.Text, false, ""));
        }

        private void buttonProjectData_Click(object sender, EventArgs e)
        {
            // Wraps the stored object, not a copy, in the event args. With no subscriber the call
            // does nothing.
            CallGaebProjektdaten?.Invoke(this, new LanbeVio.EventArgsTyped<LanbeVio.DataTypes.Project.Kenndaten.LvKenndaten>(_lvKenndaten!));
        }

        private System.ComponentModel.IContainer? components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a three-column, six-row table on Allgemein. Row 4 takes the remaining height
        /// for the multiline text box.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageAllgemein = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label26 = new System.Windows.Forms.Label();
            this.buttonProjectData = new LanbeVio.UiControls.AvaButton();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxLvZusatzinfo = new LanbeVio.UiControls.AbisTextBox();
            this.textBoxLvBezeichnung = new LanbeVio.UiControls.AbisTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerLvDate = new System.Windows.Forms.DateTimePicker();
            this.textBoxLvCode = new LanbeVio.UiControls.AbisTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPageErweitert = new System.Windows.Forms.TabPage();
            this.tabPagePreisanteile = new System.Windows.Forms.TabPage();
            this.tabPageGliederung = new System.Windows.Forms.TabPage();
            this.tabPageSums = new System.Windows.Forms.TabPage();
            this.tabPageNotiz = new System.Windows.Forms.TabPage();
            this.devXEditorProjektbeschreibung = new AVALibrary.RichTextEdit.DevXEditor();
            this.avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
            this.tabControl.SuspendLayout();
            this.tabPageAllgemein.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.tabPageNotiz.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageAllgemein);
            this.tabControl.Controls.Add(this.tabPageErweitert);
            this.tabControl.Controls.Add(this.tabPagePreisanteile);
            this.tabControl.Controls.Add(this.tabPageGliederung);
            this.tabControl.Controls.Add(this.tabPageSums);
            this.tabControl.Controls.Add(this.tabPageNotiz);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(713, 495);
            this.tabControl.TabIndex = 1;
            // 
            // tabPageAllgemein
            // 
            this.tabPageAllgemein.Controls.Add(this.tableLayoutPanel);
            this.tabPageAllgemein.Location = new System.Drawing.Point(4, 24);
            this.tabPageAllgemein.Margin = new System.Windows.Forms.Padding(3);
            this.tabPageAllgemein.Name = "tabPageAllgemein";
            this.tabPageAllgemein.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageAllgemein.Size = new System.Drawing.Size(705, 467);
            this.tabPageAllgemein.TabIndex = 0;
            this.tabPageAllgemein.Text = "Allgemein";
            this.tabPageAllgemein.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel.Controls.Add(this.label26, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.buttonProjectData, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxLvZusatzinfo, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.textBoxLvBezeichnung, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.dateTimePickerLvDate, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.textBoxLvCode, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.label6, 0, 3);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(4, 3);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(697, 461);
            this.tableLayoutPanel.TabIndex = 11;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label26.Location = new System.Drawing.Point(4, 114);
            this.label26.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(108, 317);
            this.label26.TabIndex = 12;
            this.label26.Text = "Zusatzinfos";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonProjectData
            // 
            this.buttonProjectData.Location = new System.Drawing.Point(4, 434);
            this.buttonProjectData.Margin = new System.Windows.Forms.Padding(3);
            this.buttonProjectData.Name = "buttonProjectData";
            this.buttonProjectData.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonProjectData.TabIndex = 7;
            this.buttonProjectData.Text = "Projektdaten";
            this.buttonProjectData.UseVisualStyleBackColor = true;
            this.buttonProjectData.Click += new System.EventHandler(this.buttonProjectData_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.label1, 2);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(4, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(666, 24);
            this.label1.TabIndex = 1;
            this.label1.Text = "Datenaustauschphase:  Kostenanschlag";
            // 
            // textBoxLvZusatzinfo
            // 
            this.textBoxLvZusatzinfo.DelayedTextChangedTimeout = 3000;
            this.textBoxLvZusatzinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLvZusatzinfo.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            this.textBoxLvZusatzinfo.Location = new System.Drawing.Point(120, 117);
            this.textBoxLvZusatzinfo.Margin = new System.Windows.Forms.Padding(3);
            this.textBoxLvZusatzinfo.Multiline = true;
            this.textBoxLvZusatzinfo.Name = "textBoxLvZusatzinfo";
            this.textBoxLvZusatzinfo.TabIndex = 8;
            // 
            // textBoxLvBezeichnung
            // 
            this.textBoxLvBezeichnung.DelayedTextChangedTimeout = 3000;
            this.textBoxLvBezeichnung.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxLvBezeichnung.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            this.textBoxLvBezeichnung.Location = new System.Drawing.Point(120, 57);
            this.textBoxLvBezeichnung.Margin = new System.Windows.Forms.Padding(3);
            this.textBoxLvBezeichnung.Name = "textBoxLvBezeichnung";
            this.textBoxLvBezeichnung.TabIndex = 10;
            this.textBoxLvBezeichnung.UserInputChanged += new System.EventHandler(this.TextBoxLvBezeichnungUserInputChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(4, 24);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 30);
            this.label2.TabIndex = 3;
            this.label2.Text = "LV - Code*";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dateTimePickerLvDate
            // 
            this.dateTimePickerLvDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimePickerLvDate.Location = new System.Drawing.Point(120, 87);
            this.dateTimePickerLvDate.Margin = new System.Windows.Forms.Padding(3);
            this.dateTimePickerLvDate.Name = "dateTimePickerLvDate";
            this.dateTimePickerLvDate.Size = new System.Drawing.Size(550, 23);
            this.dateTimePickerLvDate.TabIndex = 5;
            // 
            // textBoxLvCode
            // 
            this.textBoxLvCode.DelayedTextChangedTimeout = 3000;
            this.textBoxLvCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxLvCode.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            this.textBoxLvCode.Location = new System.Drawing.Point(120, 27);
            this.textBoxLvCode.Margin = new System.Windows.Forms.Padding(3);
            this.textBoxLvCode.Name = "textBoxLvCode";
            this.textBoxLvCode.TabIndex = 9;
            this.textBoxLvCode.UserInputChanged += new System.EventHandler(this.TextBoxLvCodeUserInputChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(4, 54);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 30);
            this.label3.TabIndex = 4;
            this.label3.Text = "LV - Bezeichnung*";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(4, 84);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(108, 30);
            this.label6.TabIndex = 6;
            this.label6.Text = "LV - Datum";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageErweitert
            // 
            this.tabPageErweitert.Location = new System.Drawing.Point(4, 24);
            this.tabPageErweitert.Margin = new System.Windows.Forms.Padding(3);
            this.tabPageErweitert.Name = "tabPageErweitert";
            this.tabPageErweitert.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageErweitert.Size = new System.Drawing.Size(705, 467);
            this.tabPageErweitert.TabIndex = 1;
            this.tabPageErweitert.Text = "Erweitert";
            this.tabPageErweitert.UseVisualStyleBackColor = true;
            // 
            // tabPagePreisanteile
            // 
            this.tabPagePreisanteile.Location = new System.Drawing.Point(4, 24);
            this.tabPagePreisanteile.Margin = new System.Windows.Forms.Padding(3);
            this.tabPagePreisanteile.Name = "tabPagePreisanteile";
            this.tabPagePreisanteile.Size = new System.Drawing.Size(705, 467);
            this.tabPagePreisanteile.TabIndex = 2;
            this.tabPagePreisanteile.Text = "Preisansteile";
            this.tabPagePreisanteile.UseVisualStyleBackColor = true;
            // 
            // tabPageGliederung
            // 
            this.tabPageGliederung.Location = new System.Drawing.Point(4, 24);
            this.tabPageGliederung.Margin = new System.Windows.Forms.Padding(3);
            this.tabPageGliederung.Name = "tabPageGliederung";
            this.tabPageGliederung.Size = new System.Drawing.Size(705, 467);
            this.tabPageGliederung.TabIndex = 3;
            this.tabPageGliederung.Text = "Gliederung";
            this.tabPageGliederung.UseVisualStyleBackColor = true;
            // 
            // tabPageSums
            // 
            this.tabPageSums.Location = new System.Drawing.Point(4, 24);
            this.tabPageSums.Margin = new System.Windows.Forms.Padding(3);
            this.tabPageSums.Name = "tabPageSums";
            this.tabPageSums.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageSums.Size = new System.Drawing.Size(705, 467);
            this.tabPageSums.TabIndex = 4;
            this.tabPageSums.Text = "Summen";
            this.tabPageSums.UseVisualStyleBackColor = true;
            // 
            // tabPageNotiz
            // 
            this.tabPageNotiz.Controls.Add(this.devXEditorProjektbeschreibung);
            this.tabPageNotiz.Location = new System.Drawing.Point(4, 24);
            this.tabPageNotiz.Margin = new System.Windows.Forms.Padding(3);
            this.tabPageNotiz.Name = "tabPageNotiz";
            this.tabPageNotiz.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageNotiz.Size = new System.Drawing.Size(705, 467);
            this.tabPageNotiz.TabIndex = 5;
            this.tabPageNotiz.Text = "Notiz";
            this.tabPageNotiz.UseVisualStyleBackColor = true;
            // 
            // devXEditorProjektbeschreibung
            // 
            this.devXEditorProjektbeschreibung.AcceptsEscape = true;
            this.devXEditorProjektbeschreibung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devXEditorProjektbeschreibung.Location = new System.Drawing.Point(4, 3);
            this.devXEditorProjektbeschreibung.Margin = new System.Windows.Forms.Padding(5);
            this.devXEditorProjektbeschreibung.MinimumSize = new System.Drawing.Size(0, 0);
            this.devXEditorProjektbeschreibung.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.SimpleEditor;
            this.devXEditorProjektbeschreibung.Name = "devXEditorProjektbeschreibung";
            this.devXEditorProjektbeschreibung.Size = new System.Drawing.Size(697, 461);
            this.devXEditorProjektbeschreibung.TabIndex = 5;
            // 
            // avaErrorProvider
            // 
            this.avaErrorProvider.ContainerControl = this;
            // 
            // X82GaebXml32
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Margin = new System.Windows.Forms.Padding(3);
            this.Name = "X82GaebXml32";
            this.Size = new System.Drawing.Size(713, 495);
            this.tabControl.ResumeLayout(false);
            this.tabPageAllgemein.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tabPageNotiz.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageAllgemein;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label label26;
        private LanbeVio.UiControls.AvaButton buttonProjectData;
        private System.Windows.Forms.Label label1;
        private LanbeVio.UiControls.AbisTextBox textBoxLvZusatzinfo;
        private LanbeVio.UiControls.AbisTextBox textBoxLvBezeichnung;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePickerLvDate;
        private LanbeVio.UiControls.AbisTextBox textBoxLvCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabPage tabPageErweitert;
        private System.Windows.Forms.TabPage tabPagePreisanteile;
        private System.Windows.Forms.TabPage tabPageGliederung;
        private System.Windows.Forms.TabPage tabPageSums;
        private System.Windows.Forms.TabPage tabPageNotiz;
        private AVALibrary.RichTextEdit.DevXEditor devXEditorProjektbeschreibung;
        private LanbeVio.UiControls.AvaErrorProvider avaErrorProvider;
    }
}
