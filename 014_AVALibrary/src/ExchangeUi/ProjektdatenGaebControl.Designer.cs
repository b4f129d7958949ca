namespace AVALibrary.ExchangeUi
{
    partial class ProjektdatenGaebControl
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
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            devXEditorProjektbeschreibung = new RichTextEdit.DevXEditor();
            label3 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            tableLayoutPanelVertragsbestimmungen = new System.Windows.Forms.TableLayoutPanel();
            textBoxVergabeInfo = new LanbeVio.UiControls.SydanixTextBox();
            buttonVergabebestimmungen = new LanbeVio.UiControls.AvaButton();
            checkBoxEnableBieterkommentar = new System.Windows.Forms.CheckBox();
            checkBoxEnableNebenangebot = new System.Windows.Forms.CheckBox();
            label9 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            devXEditorZusatzinformationen = new RichTextEdit.DevXEditor();
            label11 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            numericUpDownDecimalPlaces = new System.Windows.Forms.NumericUpDown();
            label4 = new System.Windows.Forms.Label();
            currencySelector1 = new Localization.CurUi.CurrencySelector();
            tableLayoutPanelProjektname = new System.Windows.Forms.TableLayoutPanel();
            textBoxProjektName = new LanbeVio.UiControls.SydanixTextBox();
            textBoxProjektbezeichnung = new LanbeVio.UiControls.SydanixTextBox();
            contactTextBoxAuftraggeber = new ContactUi.ContactTextBox();
            contactTextBoxBedarfstraeger = new ContactUi.ContactTextBox();
            contactTextBoxBieter = new ContactUi.ContactTextBox();
            contactTextBoxAusfuehrungsort = new ContactUi.ContactTextBox();
            contactTextBoxBenachrichtungsort = new ContactUi.ContactTextBox();
            avaErrorProv = new LanbeVio.UiControls.AvaErrorProvider();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanelVertragsbestimmungen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownDecimalPlaces).BeginInit();
            tableLayoutPanelProjektname.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)avaErrorProv).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            tableLayoutPanel.Controls.Add(label1, 0, 0);
            tableLayoutPanel.Controls.Add(label2, 0, 1);
            tableLayoutPanel.Controls.Add(devXEditorProjektbeschreibung, 1, 2);
            tableLayoutPanel.Controls.Add(label3, 0, 2);
            tableLayoutPanel.Controls.Add(label10, 0, 7);
            tableLayoutPanel.Controls.Add(tableLayoutPanelVertragsbestimmungen, 2, 2);
            tableLayoutPanel.Controls.Add(label9, 0, 6);
            tableLayoutPanel.Controls.Add(label7, 0, 4);
            tableLayoutPanel.Controls.Add(label8, 0, 5);
            tableLayoutPanel.Controls.Add(devXEditorZusatzinformationen, 1, 9);
            tableLayoutPanel.Controls.Add(label11, 0, 8);
            tableLayoutPanel.Controls.Add(label12, 0, 9);
            tableLayoutPanel.Controls.Add(label6, 0, 10);
            tableLayoutPanel.Controls.Add(numericUpDownDecimalPlaces, 1, 10);
            tableLayoutPanel.Controls.Add(label4, 2, 1);
            tableLayoutPanel.Controls.Add(currencySelector1, 3, 1);
            tableLayoutPanel.Controls.Add(tableLayoutPanelProjektname, 1, 0);
            tableLayoutPanel.Controls.Add(textBoxProjektbezeichnung, 1, 1);
            tableLayoutPanel.Controls.Add(contactTextBoxAuftraggeber, 1, 4);
            tableLayoutPanel.Controls.Add(contactTextBoxBedarfstraeger, 1, 5);
            tableLayoutPanel.Controls.Add(contactTextBoxBieter, 1, 6);
            tableLayoutPanel.Controls.Add(contactTextBoxAusfuehrungsort, 1, 7);
            tableLayoutPanel.Controls.Add(contactTextBoxBenachrichtungsort, 1, 8);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 11;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(1102, 695);
            tableLayoutPanel.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(134, 30);
            label1.TabIndex = 2;
            label1.Text = "Projektname";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(3, 30);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(134, 30);
            label2.TabIndex = 4;
            label2.Text = "Bezeichnung des\r\nProjektes";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // devXEditorProjektbeschreibung
            // 
            devXEditorProjektbeschreibung.AcceptsEscape = true;
            devXEditorProjektbeschreibung.Dock = System.Windows.Forms.DockStyle.Fill;
            devXEditorProjektbeschreibung.Location = new System.Drawing.Point(145, 65);
            devXEditorProjektbeschreibung.Margin = new System.Windows.Forms.Padding(5);
            devXEditorProjektbeschreibung.MinimumSize = new System.Drawing.Size(0, 0);
            devXEditorProjektbeschreibung.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.BOQ;
            devXEditorProjektbeschreibung.Name = "devXEditorProjektbeschreibung";
            devXEditorProjektbeschreibung.Size = new System.Drawing.Size(672, 213);
            devXEditorProjektbeschreibung.TabIndex = 4;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Location = new System.Drawing.Point(3, 60);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(134, 223);
            label3.TabIndex = 5;
            label3.Text = "Kurzbeschreibung des Projektes";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Dock = System.Windows.Forms.DockStyle.Fill;
            label10.Location = new System.Drawing.Point(3, 382);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(134, 30);
            label10.TabIndex = 26;
            label10.Text = "Ausführungsort";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelVertragsbestimmungen
            // 
            tableLayoutPanelVertragsbestimmungen.ColumnCount = 1;
            tableLayoutPanel.SetColumnSpan(tableLayoutPanelVertragsbestimmungen, 2);
            tableLayoutPanelVertragsbestimmungen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelVertragsbestimmungen.Controls.Add(textBoxVergabeInfo, 0, 0);
            tableLayoutPanelVertragsbestimmungen.Controls.Add(buttonVergabebestimmungen, 0, 1);
            tableLayoutPanelVertragsbestimmungen.Controls.Add(checkBoxEnableBieterkommentar, 0, 2);
            tableLayoutPanelVertragsbestimmungen.Controls.Add(checkBoxEnableNebenangebot, 0, 3);
            tableLayoutPanelVertragsbestimmungen.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelVertragsbestimmungen.Location = new System.Drawing.Point(825, 63);
            tableLayoutPanelVertragsbestimmungen.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelVertragsbestimmungen.Name = "tableLayoutPanelVertragsbestimmungen";
            tableLayoutPanelVertragsbestimmungen.RowCount = 4;
            tableLayoutPanelVertragsbestimmungen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelVertragsbestimmungen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelVertragsbestimmungen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelVertragsbestimmungen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelVertragsbestimmungen.Size = new System.Drawing.Size(274, 217);
            tableLayoutPanelVertragsbestimmungen.TabIndex = 5;
            // 
            // textBoxVergabeInfo
            // 
            textBoxVergabeInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            textBoxVergabeInfo.Location = new System.Drawing.Point(4, 23);
            textBoxVergabeInfo.Margin = new System.Windows.Forms.Padding(4, 23, 18, 3);
            textBoxVergabeInfo.Multiline = true;
            textBoxVergabeInfo.Name = "textBoxVergabeInfo";
            textBoxVergabeInfo.ReadOnly = true;
            textBoxVergabeInfo.TabIndex = 32;
            textBoxVergabeInfo.TabStop = false;
            // 
            // buttonVergabebestimmungen
            // 
            buttonVergabebestimmungen.Location = new System.Drawing.Point(4, 141);
            buttonVergabebestimmungen.Margin = new System.Windows.Forms.Padding(4, 3, 18, 3);
            buttonVergabebestimmungen.Name = "buttonVergabebestimmungen";
            buttonVergabebestimmungen.Role = LanbeVio.UiControls.ButtonRole.Edit;
            buttonVergabebestimmungen.TabIndex = 5;
            buttonVergabebestimmungen.Text = "Vergabebestimmungen ...";
            buttonVergabebestimmungen.UseVisualStyleBackColor = true;
            buttonVergabebestimmungen.Click += buttonVergabebestimmungen_Click;
            // 
            // checkBoxEnableBieterkommentar
            // 
            checkBoxEnableBieterkommentar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxEnableBieterkommentar.AutoSize = true;
            checkBoxEnableBieterkommentar.Checked = true;
            checkBoxEnableBieterkommentar.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxEnableBieterkommentar.Location = new System.Drawing.Point(3, 171);
            checkBoxEnableBieterkommentar.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxEnableBieterkommentar.Name = "checkBoxEnableBieterkommentar";
            checkBoxEnableBieterkommentar.Size = new System.Drawing.Size(165, 19);
            checkBoxEnableBieterkommentar.TabIndex = 6;
            checkBoxEnableBieterkommentar.Text = "Bieterkommentar zulassen";
            checkBoxEnableBieterkommentar.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableNebenangebot
            // 
            checkBoxEnableNebenangebot.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxEnableNebenangebot.AutoSize = true;
            checkBoxEnableNebenangebot.Checked = true;
            checkBoxEnableNebenangebot.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxEnableNebenangebot.Location = new System.Drawing.Point(3, 195);
            checkBoxEnableNebenangebot.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxEnableNebenangebot.Name = "checkBoxEnableNebenangebot";
            checkBoxEnableNebenangebot.Size = new System.Drawing.Size(152, 19);
            checkBoxEnableNebenangebot.TabIndex = 7;
            checkBoxEnableNebenangebot.Text = "Nebenangebot zulassen";
            checkBoxEnableNebenangebot.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Dock = System.Windows.Forms.DockStyle.Fill;
            label9.Location = new System.Drawing.Point(3, 352);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(134, 30);
            label9.TabIndex = 23;
            label9.Text = "Bieter";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = System.Windows.Forms.DockStyle.Fill;
            label7.Location = new System.Drawing.Point(3, 292);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(134, 30);
            label7.TabIndex = 17;
            label7.Text = "Auftraggeber";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Dock = System.Windows.Forms.DockStyle.Fill;
            label8.Location = new System.Drawing.Point(3, 322);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(134, 30);
            label8.TabIndex = 20;
            label8.Text = "Bedarfsträger";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // devXEditorZusatzinformationen
            // 
            devXEditorZusatzinformationen.AcceptsEscape = true;
            devXEditorZusatzinformationen.Dock = System.Windows.Forms.DockStyle.Fill;
            devXEditorZusatzinformationen.Location = new System.Drawing.Point(145, 447);
            devXEditorZusatzinformationen.Margin = new System.Windows.Forms.Padding(5);
            devXEditorZusatzinformationen.MinimumSize = new System.Drawing.Size(0, 0);
            devXEditorZusatzinformationen.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.BOQ;
            devXEditorZusatzinformationen.Name = "devXEditorZusatzinformationen";
            devXEditorZusatzinformationen.Size = new System.Drawing.Size(672, 213);
            devXEditorZusatzinformationen.TabIndex = 18;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Dock = System.Windows.Forms.DockStyle.Fill;
            label11.Location = new System.Drawing.Point(3, 412);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(134, 30);
            label11.TabIndex = 29;
            label11.Text = "Benachrichtigungsort";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Dock = System.Windows.Forms.DockStyle.Fill;
            label12.Location = new System.Drawing.Point(3, 442);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(134, 223);
            label12.TabIndex = 56;
            label12.Text = "Zusatzinfos";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = System.Windows.Forms.DockStyle.Fill;
            label6.Location = new System.Drawing.Point(3, 665);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(134, 30);
            label6.TabIndex = 14;
            label6.Text = "Nachkommastellen";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            label6.Visible = false;
            // 
            // numericUpDownDecimalPlaces
            // 
            numericUpDownDecimalPlaces.Location = new System.Drawing.Point(143, 668);
            numericUpDownDecimalPlaces.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            numericUpDownDecimalPlaces.Name = "numericUpDownDecimalPlaces";
            numericUpDownDecimalPlaces.Size = new System.Drawing.Size(117, 23);
            numericUpDownDecimalPlaces.TabIndex = 33;
            numericUpDownDecimalPlaces.Value = new decimal(new int[] { 2, 0, 0, 0 });
            numericUpDownDecimalPlaces.Visible = false;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = System.Windows.Forms.DockStyle.Fill;
            label4.Location = new System.Drawing.Point(825, 30);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(134, 30);
            label4.TabIndex = 8;
            label4.Text = "Währung";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // currencySelector1
            // 
            currencySelector1.Dock = System.Windows.Forms.DockStyle.Fill;
            currencySelector1.Location = new System.Drawing.Point(966, 33);
            currencySelector1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            currencySelector1.Name = "currencySelector1";
            currencySelector1.Size = new System.Drawing.Size(132, 24);
            currencySelector1.TabIndex = 3;
            currencySelector1.Value = null;
            // 
            // tableLayoutPanelProjektname
            // 
            tableLayoutPanelProjektname.ColumnCount = 2;
            tableLayoutPanelProjektname.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            tableLayoutPanelProjektname.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanelProjektname.Controls.Add(textBoxProjektName, 0, 0);
            tableLayoutPanelProjektname.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelProjektname.Location = new System.Drawing.Point(140, 0);
            tableLayoutPanelProjektname.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelProjektname.Name = "tableLayoutPanelProjektname";
            tableLayoutPanelProjektname.RowCount = 1;
            tableLayoutPanelProjektname.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelProjektname.Size = new System.Drawing.Size(682, 30);
            tableLayoutPanelProjektname.TabIndex = 1;
            // 
            // textBoxProjektName
            // 
            textBoxProjektName.DelayedTextChangedTimeout = 3000;
            textBoxProjektName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxProjektName.InputMask = LanbeVio.UiControls.TextBoxInputMask.Non;
            textBoxProjektName.Location = new System.Drawing.Point(4, 3);
            textBoxProjektName.Margin = new System.Windows.Forms.Padding(4, 3, 18, 3);
            textBoxProjektName.MinimumSize = new System.Drawing.Size(0, 0);
            textBoxProjektName.Name = "textBoxProjektName";
            textBoxProjektName.TabIndex = 1;
            textBoxProjektName.UserInputChanged += textBoxProjektName_UserInputChanged;
            // 
            // textBoxProjektbezeichnung
            // 
            textBoxProjektbezeichnung.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxProjektbezeichnung.DelayedTextChangedTimeout = 3000;
            textBoxProjektbezeichnung.InputMask = LanbeVio.UiControls.TextBoxInputMask.Non;
            textBoxProjektbezeichnung.Location = new System.Drawing.Point(144, 33);
            textBoxProjektbezeichnung.Margin = new System.Windows.Forms.Padding(4, 3, 18, 3);
            textBoxProjektbezeichnung.MinimumSize = new System.Drawing.Size(0, 0);
            textBoxProjektbezeichnung.Name = "textBoxProjektbezeichnung";
            textBoxProjektbezeichnung.TabIndex = 2;
            textBoxProjektbezeichnung.UserInputChanged += textBoxProjektbezeichnung_UserInputChanged;
            // 
            // contactTextBoxAuftraggeber
            // 
            contactTextBoxAuftraggeber.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            contactTextBoxAuftraggeber.Location = new System.Drawing.Point(145, 297);
            contactTextBoxAuftraggeber.Margin = new System.Windows.Forms.Padding(5);
            contactTextBoxAuftraggeber.Name = "contactTextBoxAuftraggeber";
            contactTextBoxAuftraggeber.TabIndex = 57;
            contactTextBoxAuftraggeber.EditButtonPressed += contactTextBoxAuftraggeber_EditButtonPressed;
            // 
            // contactTextBoxBedarfstraeger
            // 
            contactTextBoxBedarfstraeger.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            contactTextBoxBedarfstraeger.Location = new System.Drawing.Point(145, 327);
            contactTextBoxBedarfstraeger.Margin = new System.Windows.Forms.Padding(5);
            contactTextBoxBedarfstraeger.Name = "contactTextBoxBedarfstraeger";
            contactTextBoxBedarfstraeger.TabIndex = 58;
            contactTextBoxBedarfstraeger.EditButtonPressed += contactTextBoxBedarfstraeger_EditButtonPressed;
            // 
            // contactTextBoxBieter
            // 
            contactTextBoxBieter.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            contactTextBoxBieter.Location = new System.Drawing.Point(145, 357);
            contactTextBoxBieter.Margin = new System.Windows.Forms.Padding(5);
            contactTextBoxBieter.Name = "contactTextBoxBieter";
            contactTextBoxBieter.TabIndex = 59;
            contactTextBoxBieter.EditButtonPressed += contactTextBoxBieter_EditButtonPressed;
            // 
            // contactTextBoxAusfuehrungsort
            // 
            contactTextBoxAusfuehrungsort.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            contactTextBoxAusfuehrungsort.Location = new System.Drawing.Point(145, 387);
            contactTextBoxAusfuehrungsort.Margin = new System.Windows.Forms.Padding(5);
            contactTextBoxAusfuehrungsort.Name = "contactTextBoxAusfuehrungsort";
            contactTextBoxAusfuehrungsort.TabIndex = 60;
            contactTextBoxAusfuehrungsort.EditButtonPressed += contactTextBoxAusfuehrungsort_EditButtonPressed;
            // 
            // contactTextBoxBenachrichtungsort
            // 
            contactTextBoxBenachrichtungsort.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            contactTextBoxBenachrichtungsort.Location = new System.Drawing.Point(145, 417);
            contactTextBoxBenachrichtungsort.Margin = new System.Windows.Forms.Padding(5);
            contactTextBoxBenachrichtungsort.Name = "contactTextBoxBenachrichtungsort";
            contactTextBoxBenachrichtungsort.TabIndex = 61;
            contactTextBoxBenachrichtungsort.EditButtonPressed += contactTextBoxBenachrichtungsort_EditButtonPressed;
            // 
            // avaErrorProv
            // 
            avaErrorProv.ContainerControl = this;
            // 
            // ProjektdatenGaebControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name = "ProjektdatenGaebControl";
            Size = new System.Drawing.Size(1102, 695);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            tableLayoutPanelVertragsbestimmungen.ResumeLayout(false);
            tableLayoutPanelVertragsbestimmungen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownDecimalPlaces).EndInit();
            tableLayoutPanelProjektname.ResumeLayout(false);
            tableLayoutPanelProjektname.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)avaErrorProv).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private RichTextEdit.DevXEditor devXEditorProjektbeschreibung;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelVertragsbestimmungen;
        private LanbeVio.UiControls.SydanixTextBox textBoxVergabeInfo;
        private LanbeVio.UiControls.AvaButton buttonVergabebestimmungen;
        private System.Windows.Forms.CheckBox checkBoxEnableBieterkommentar;
        private System.Windows.Forms.CheckBox checkBoxEnableNebenangebot;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private RichTextEdit.DevXEditor devXEditorZusatzinformationen;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelProjektname;
        private LanbeVio.UiControls.SydanixTextBox textBoxProjektName;
        private LanbeVio.UiControls.SydanixTextBox textBoxProjektbezeichnung;
        private Localization.CurUi.CurrencySelector currencySelector1;
        private ContactUi.ContactTextBox contactTextBoxAuftraggeber;
        private ContactUi.ContactTextBox contactTextBoxBedarfstraeger;
        private ContactUi.ContactTextBox contactTextBoxBieter;
        private ContactUi.ContactTextBox contactTextBoxAusfuehrungsort;
        private ContactUi.ContactTextBox contactTextBoxBenachrichtungsort;
        private LanbeVio.UiControls.AvaErrorProvider avaErrorProv;
        private System.Windows.Forms.NumericUpDown numericUpDownDecimalPlaces;
        private System.Windows.Forms.Label label6;
    }
}
