namespace AVAUI.Misc
{
    partial class FormAdvancedOptions
    {

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvancedOptions));
            this.folderBrowserDialogOutputPathSelect = new System.Windows.Forms.FolderBrowserDialog();
            this.buttonOK = new LanbeVio.UiControls.AvaButton();
            this.buttonCancel = new LanbeVio.UiControls.AvaButton();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageAllgemein = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxConfigAll = new System.Windows.Forms.GroupBox();
            this.textBoxConfigAll = new LanbeVio.UiControls.SydanixTextBox();
            this.buttonDefaultValuesAll = new LanbeVio.UiControls.AvaButton();
            this.buttonLoadConfigAll = new LanbeVio.UiControls.AvaButton();
            this.buttonSaveConfigAll = new LanbeVio.UiControls.AvaButton();
            this.groupBoxAllgemein = new System.Windows.Forms.GroupBox();
            this.button1 = new PrintFontsButton();
            this.eurobauLoginControl = new AVALibrary.Eurobau.EurobauLoginControl();
            this.groupBoxContactDb = new System.Windows.Forms.GroupBox();
            this.textBoxContactDb = new LanbeVio.UiControls.SydanixTextBox();
            this.buttonContactDb = new LanbeVio.UiControls.AvaButton();
            this.groupBoxRoundMengen = new System.Windows.Forms.GroupBox();
            this.textBoxRoundMultiplier = new LanbeVio.UiControls.SydanixMengenTextBox();
            this.textBoxRoundAufschlag = new LanbeVio.UiControls.SydanixPercentTextBox();
            this.checkBoxRoundVe = new System.Windows.Forms.CheckBox();
            this.checkBoxRoundStk = new System.Windows.Forms.CheckBox();
            this.trackBarRoundTeilwert = new System.Windows.Forms.TrackBar();
            this.labelRoundAufschlag = new System.Windows.Forms.Label();
            this.labelRoundTeilwert = new System.Windows.Forms.Label();
            this.checkBoxRoundUp = new System.Windows.Forms.CheckBox();
            this.groupBoxRecentProjects = new System.Windows.Forms.GroupBox();
            this.numericUpDownLastProjects = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBoxAutoSave = new System.Windows.Forms.GroupBox();
            this.numericUpDownAutosave = new System.Windows.Forms.NumericUpDown();
            this.labelAutosave = new System.Windows.Forms.Label();
            this.checkBoxRoundMengen = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.comboBoxValidate = new LanbeVio.UiControls.AvaComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxAngebot = new System.Windows.Forms.GroupBox();
            this.priceTableSelectorCalc = new AVALibrary.PreistabelleUi.PreistabelleSelector();
            this.groupBoxKos = new System.Windows.Forms.GroupBox();
            this.priceTableSelectorEst = new AVALibrary.PreistabelleUi.PreistabelleSelector();
            this.preisIndexControl = new AVALibrary.PreistabelleUi.PreisIndexControl();
            this.tabPageView = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBoxEinheitAntiSuperscript = new System.Windows.Forms.CheckBox();
            this.buttonLueckenFormat = new LanbeVio.UiControls.AvaButton();
            this.checkBoxShowGrundpositionLangtextInStichwort = new System.Windows.Forms.CheckBox();
            this.buttonFontLangtextWindows = new LanbeVio.UiControls.AvaButton();
            this.groupBoxAnsichtSpaltenHauptfenster = new System.Windows.Forms.GroupBox();
            this.checkBoxZzVar = new System.Windows.Forms.CheckBox();
            this.checkBoxTax = new System.Windows.Forms.CheckBox();
            this.checkBoxLuecken = new System.Windows.Forms.CheckBox();
            this.checkBoxWesentlichGarantieRegie = new System.Windows.Forms.CheckBox();
            this.checkBoxPosart = new System.Windows.Forms.CheckBox();
            this.checkBoxEinheit = new System.Windows.Forms.CheckBox();
            this.checkBoxStichwort = new System.Windows.Forms.CheckBox();
            this.checkBoxLeistungsteil = new System.Windows.Forms.CheckBox();
            this.checkBoxMenge = new System.Windows.Forms.CheckBox();
            this.checkBoxKostengruppe = new System.Windows.Forms.CheckBox();
            this.groupBoxTabellendarstellung = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelTabellendarstellung = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxOgBold = new System.Windows.Forms.CheckBox();
            this.checkBoxUlgColor = new System.Windows.Forms.CheckBox();
            this.checkBoxLgColor = new System.Windows.Forms.CheckBox();
            this.checkBoxOgColor = new System.Windows.Forms.CheckBox();
            this.colorPickEditHg = new LanbeVio.UiControls.AvaColorPickerControl();
            this.colorPickEditOg = new LanbeVio.UiControls.AvaColorPickerControl();
            this.colorPickEditLg = new LanbeVio.UiControls.AvaColorPickerControl();
            this.colorPickEditUlg = new LanbeVio.UiControls.AvaColorPickerControl();
            this.checkBoxHgColor = new System.Windows.Forms.CheckBox();
            this.checkBoxHgBold = new System.Windows.Forms.CheckBox();
            this.checkBoxLgBold = new System.Windows.Forms.CheckBox();
            this.checkBoxUlgBold = new System.Windows.Forms.CheckBox();
            this.checkBoxGridlines = new System.Windows.Forms.CheckBox();
            this.buttonFontPositionWindows = new LanbeVio.UiControls.AvaButton();
            this.groupBoxViewKostenschaetzungPreise = new System.Windows.Forms.GroupBox();
            this.checkBoxPreisHistoryKs = new System.Windows.Forms.CheckBox();
            this.checkBoxPreisanteileEst = new System.Windows.Forms.CheckBox();
            this.checkBoxMindestpreis = new System.Windows.Forms.CheckBox();
            this.checkBoxPreisStreuung = new System.Windows.Forms.CheckBox();
            this.checkBoxMittelpreis = new System.Windows.Forms.CheckBox();
            this.checkBoxPositionspreisKs = new System.Windows.Forms.CheckBox();
            this.numberSeparatorControlMengen = new AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl();
            this.groupBoxViewAnbotlegungpreise = new System.Windows.Forms.GroupBox();
            this.checkBoxEinheitspreis = new System.Windows.Forms.CheckBox();
            this.checkBoxPositionspreis = new System.Windows.Forms.CheckBox();
            this.checkBoxPreisanteile = new System.Windows.Forms.CheckBox();
            this.numberSeparatorControlPreise = new AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl();
            this.groupBoxTextfelddarstellung = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelTextfeldDarstellung = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.colorPickEditNumber = new LanbeVio.UiControls.AvaColorPickerControl();
            this.colorPickEditPercent = new LanbeVio.UiControls.AvaColorPickerControl();
            this.colorPickEditMenge = new LanbeVio.UiControls.AvaColorPickerControl();
            this.colorPickEditPreise = new LanbeVio.UiControls.AvaColorPickerControl();
            this.checkBoxTextBoxPercentSymbol = new System.Windows.Forms.CheckBox();
            this.checkBoxTextBoxCurrencySymbol = new System.Windows.Forms.CheckBox();
            this.groupBoxAnsichtPositionsAuswahl = new System.Windows.Forms.GroupBox();
            this.checkBoxSchaetzpreisPreisanteileLb = new System.Windows.Forms.CheckBox();
            this.checkBoxEinheitspreisLb = new System.Windows.Forms.CheckBox();
            this.checkBoxPreisstreuungLb = new System.Windows.Forms.CheckBox();
            this.checkBoxMittelpreisLb = new System.Windows.Forms.CheckBox();
            this.checkBoxPreisanteileLb = new System.Windows.Forms.CheckBox();
            this.checkBoxMindestpreisLb = new System.Windows.Forms.CheckBox();
            this.groupBoxAnsichtPreisspiegelBieterliste = new System.Windows.Forms.GroupBox();
            this.checkBoxAngebotsendsumme = new System.Windows.Forms.CheckBox();
            this.checkBoxSkonto = new System.Windows.Forms.CheckBox();
            this.checkBoxBruttosumme = new System.Windows.Forms.CheckBox();
            this.checkBoxUstSumme = new System.Windows.Forms.CheckBox();
            this.checkBoxNettosumme = new System.Windows.Forms.CheckBox();
            this.checkBoxEndnachlass = new System.Windows.Forms.CheckBox();
            this.checkBoxEndsumme = new System.Windows.Forms.CheckBox();
            this.tabPagePaths = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.avaPathSettings = new AVALibrary.Selectors.UserPathProfile.AvaPathSettings();
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelAdvanced = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxHideVarZZControls = new System.Windows.Forms.CheckBox();
            this.groupBoxLbCreation = new System.Windows.Forms.GroupBox();
            this.checkBoxEditStandardLbs = new System.Windows.Forms.CheckBox();
            this.checkBoxEditStandardPositions = new System.Windows.Forms.CheckBox();
            this.groupBoxAbrechnung = new System.Windows.Forms.GroupBox();
            this.checkBoxAbrechnungPreiseEnableEdit = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableEditClosedAz = new System.Windows.Forms.CheckBox();
            this.checkBoxAbrechnungSollMengenHauptauftragEditierbar = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableDeleteAbrePositions = new System.Windows.Forms.CheckBox();
            this.groupBoxOutputPath = new System.Windows.Forms.GroupBox();
            this.buttonOutputPathPrintSelect = new LanbeVio.UiControls.AvaButton();
            this.textBoxOutputPathPrintCustom = new LanbeVio.UiControls.SydanixTextBox();
            this.radioButtonOutputPathPrintCustom = new System.Windows.Forms.RadioButton();
            this.radioButtonOutputPathPrintDocuments = new System.Windows.Forms.RadioButton();
            this.radioButtonOutputPathPrintProject = new System.Windows.Forms.RadioButton();
            this.groupBoxFunctionality = new System.Windows.Forms.GroupBox();
            this.checkBoxGaebVersion = new System.Windows.Forms.CheckBox();
            this.checkBoxProjectsArchiveable = new System.Windows.Forms.CheckBox();
            this.checkBoxAllowTranslations = new System.Windows.Forms.CheckBox();
            this.groupBoxExcelExport = new System.Windows.Forms.GroupBox();
            this.checkBoxDotAfterSub2 = new System.Windows.Forms.CheckBox();
            this.checkBoxDotAfterSub1 = new System.Windows.Forms.CheckBox();
            this.checkBoxDotAfterSuper1 = new System.Windows.Forms.CheckBox();
            this.checkBoxDotAfterSuper2 = new System.Windows.Forms.CheckBox();
            this.groupBoxPerformance = new System.Windows.Forms.GroupBox();
            this.checkBoxClosedXmlApi = new System.Windows.Forms.CheckBox();
            this.checkBoxLocalHelp = new System.Windows.Forms.CheckBox();
            this.checkBoxDisabelBackgroundImages = new System.Windows.Forms.CheckBox();
            this.groupBoxPosition = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelPositionserstellung = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxNewPosDefaultProjektpos = new System.Windows.Forms.CheckBox();
            this.checkBoxDisableInsertSelectedPositionQuestionDialog = new System.Windows.Forms.CheckBox();
            this.checkBoxSuggestEinheit = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxShowEnterpriseConfig = new System.Windows.Forms.CheckBox();
            this.buttonResetWarnings = new LanbeVio.UiControls.AvaButton();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBoxDtr = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.radioButtonOverrideZPosDisabled = new System.Windows.Forms.RadioButton();
            this.radioButtonOverrideZPosEnabled = new System.Windows.Forms.RadioButton();
            this.radioButtonOverrideZPosAlways = new System.Windows.Forms.RadioButton();
            this.checkBoxLockLvDatenInAngebotsprüfung = new System.Windows.Forms.CheckBox();
            this.checkBoxAllowFreeStructure = new System.Windows.Forms.CheckBox();
            this.groupBoxCompatibility = new System.Windows.Forms.GroupBox();
            this.checkBoxSaveOldFormatLb = new System.Windows.Forms.CheckBox();
            this.checkBoxPreferOldAbre = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveOldFormatProject = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveOldPriceTables = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.buttonOutputPathDtrSelect = new LanbeVio.UiControls.AvaButton();
            this.textBoxOutputPathDtrCustom = new LanbeVio.UiControls.SydanixTextBox();
            this.radioButtonOutputPathDtrCustom = new System.Windows.Forms.RadioButton();
            this.radioButtonOutputPathDtrDocuments = new System.Windows.Forms.RadioButton();
            this.radioButtonOutputPathDtrProject = new System.Windows.Forms.RadioButton();
            this.groupBoxPreisspiegel = new System.Windows.Forms.GroupBox();
            this.buttonResetSpiegelAuswertungColWidths = new LanbeVio.UiControls.AvaButton();
            this.checkBoxNachlassPositionsweise = new System.Windows.Forms.CheckBox();
            this.groupBoxAbcAnalyse = new System.Windows.Forms.GroupBox();
            this.abcControl = new AVALibrary.PreisspiegelUi.AbcControl();
            this.avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.openFileDialogConfig = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogConfig = new System.Windows.Forms.SaveFileDialog();
            this.tabControl.SuspendLayout();
            this.tabPageAllgemein.SuspendLayout();
            this.tableLayoutPanelGeneral.SuspendLayout();
            this.groupBoxConfigAll.SuspendLayout();
            this.groupBoxAllgemein.SuspendLayout();
            this.groupBoxContactDb.SuspendLayout();
            this.groupBoxRoundMengen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRoundTeilwert)).BeginInit();
            this.groupBoxRecentProjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLastProjects)).BeginInit();
            this.groupBoxAutoSave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAutosave)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.groupBoxAngebot.SuspendLayout();
            this.groupBoxKos.SuspendLayout();
            this.tabPageView.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBoxAnsichtSpaltenHauptfenster.SuspendLayout();
            this.groupBoxTabellendarstellung.SuspendLayout();
            this.tableLayoutPanelTabellendarstellung.SuspendLayout();
            this.groupBoxViewKostenschaetzungPreise.SuspendLayout();
            this.groupBoxViewAnbotlegungpreise.SuspendLayout();
            this.groupBoxTextfelddarstellung.SuspendLayout();
            this.tableLayoutPanelTextfeldDarstellung.SuspendLayout();
            this.groupBoxAnsichtPositionsAuswahl.SuspendLayout();
            this.groupBoxAnsichtPreisspiegelBieterliste.SuspendLayout();
            this.tabPagePaths.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabPageAdvanced.SuspendLayout();
            this.tableLayoutPanelAdvanced.SuspendLayout();
            this.groupBoxLbCreation.SuspendLayout();
            this.groupBoxAbrechnung.SuspendLayout();
            this.groupBoxOutputPath.SuspendLayout();
            this.groupBoxFunctionality.SuspendLayout();
            this.groupBoxExcelExport.SuspendLayout();
            this.groupBoxPerformance.SuspendLayout();
            this.groupBoxPosition.SuspendLayout();
            this.tableLayoutPanelPositionserstellung.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxDtr.SuspendLayout();
            this.groupBoxCompatibility.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBoxPreisspiegel.SuspendLayout();
            this.groupBoxAbcAnalyse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tableLayoutPanel2.SetColumnSpan(this.tabControl, 3);
            this.tabControl.Controls.Add(this.tabPageAllgemein);
            this.tabControl.Controls.Add(this.tabPageView);
            this.tabControl.Controls.Add(this.tabPagePaths);
            this.tabControl.Controls.Add(this.tabPageAdvanced);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPageAllgemein
            // 
            this.tabPageAllgemein.Controls.Add(this.tableLayoutPanelGeneral);
            resources.ApplyResources(this.tabPageAllgemein, "tabPageAllgemein");
            this.tabPageAllgemein.Name = "tabPageAllgemein";
            this.tabPageAllgemein.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelGeneral
            // 
            resources.ApplyResources(this.tableLayoutPanelGeneral, "tableLayoutPanelGeneral");
            this.tableLayoutPanelGeneral.Controls.Add(this.groupBoxConfigAll, 0, 0);
            this.tableLayoutPanelGeneral.Controls.Add(this.groupBoxAllgemein, 0, 1);
            this.tableLayoutPanelGeneral.Name = "tableLayoutPanelGeneral";
            // 
            // groupBoxConfigAll
            // 
            this.groupBoxConfigAll.Controls.Add(this.textBoxConfigAll);
            this.groupBoxConfigAll.Controls.Add(this.buttonDefaultValuesAll);
            this.groupBoxConfigAll.Controls.Add(this.buttonLoadConfigAll);
            this.groupBoxConfigAll.Controls.Add(this.buttonSaveConfigAll);
            resources.ApplyResources(this.groupBoxConfigAll, "groupBoxConfigAll");
            this.groupBoxConfigAll.Name = "groupBoxConfigAll";
            this.groupBoxConfigAll.TabStop = false;
            // 
            // textBoxConfigAll
            // 
            this.textBoxConfigAll.DelayedTextChangedTimeout = 3000;
            this.textBoxConfigAll.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            resources.ApplyResources(this.textBoxConfigAll, "textBoxConfigAll");
            this.textBoxConfigAll.Name = "textBoxConfigAll";
            // 
            // buttonDefaultValuesAll
            // 
            resources.ApplyResources(this.buttonDefaultValuesAll, "buttonDefaultValuesAll");
            this.buttonDefaultValuesAll.Name = "buttonDefaultValuesAll";
            this.buttonDefaultValuesAll.Role = LanbeVio.UiControls.ButtonRole.Save;
            this.buttonDefaultValuesAll.UseVisualStyleBackColor = true;
            this.buttonDefaultValuesAll.Click += new System.EventHandler(this.buttonDefaultValuesAll_Click);
            // 
            // buttonLoadConfigAll
            // 
            this.buttonLoadConfigAll.Image = global::AVAUI.Properties.Resources.OpenFile_16x16;
            resources.ApplyResources(this.buttonLoadConfigAll, "buttonLoadConfigAll");
            this.buttonLoadConfigAll.Name = "buttonLoadConfigAll";
            this.buttonLoadConfigAll.Role = LanbeVio.UiControls.ButtonRole.OpenFile;
            this.buttonLoadConfigAll.UseVisualStyleBackColor = true;
            this.buttonLoadConfigAll.Click += new System.EventHandler(this.buttonLoadConfigAll_Click);
            // 
            // buttonSaveConfigAll
            // 
            resources.ApplyResources(this.buttonSaveConfigAll, "buttonSaveConfigAll");
            this.buttonSaveConfigAll.Name = "buttonSaveConfigAll";
            this.buttonSaveConfigAll.Role = LanbeVio.UiControls.ButtonRole.Save;
            this.buttonSaveConfigAll.UseVisualStyleBackColor = true;
            this.buttonSaveConfigAll.Click += new System.EventHandler(this.buttonSaveConfigAll_Click);
            // 
            // groupBoxAllgemein
            // 
            this.groupBoxAllgemein.Controls.Add(this.button1);
            this.groupBoxAllgemein.Controls.Add(this.eurobauLoginControl);
            this.groupBoxAllgemein.Controls.Add(this.groupBoxContactDb);
            this.groupBoxAllgemein.Controls.Add(this.groupBoxRoundMengen);
            this.groupBoxAllgemein.Controls.Add(this.groupBoxRecentProjects);
            this.groupBoxAllgemein.Controls.Add(this.groupBoxAutoSave);
            this.groupBoxAllgemein.Controls.Add(this.checkBoxRoundMengen);
            this.groupBoxAllgemein.Controls.Add(this.groupBox6);
            this.groupBoxAllgemein.Controls.Add(this.groupBoxAngebot);
            this.groupBoxAllgemein.Controls.Add(this.groupBoxKos);
            resources.ApplyResources(this.groupBoxAllgemein, "groupBoxAllgemein");
            this.groupBoxAllgemein.Name = "groupBoxAllgemein";
            this.groupBoxAllgemein.TabStop = false;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Role = LanbeVio.UiControls.ButtonRole.Save;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.buttonSchriftartenAusdruck_Click);
            // 
            // eurobauLoginControl
            // 
            this.eurobauLoginControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.eurobauLoginControl, "eurobauLoginControl");
            this.eurobauLoginControl.Name = "eurobauLoginControl";
            // 
            // groupBoxContactDb
            // 
            this.groupBoxContactDb.Controls.Add(this.textBoxContactDb);
            this.groupBoxContactDb.Controls.Add(this.buttonContactDb);
            resources.ApplyResources(this.groupBoxContactDb, "groupBoxContactDb");
            this.groupBoxContactDb.Name = "groupBoxContactDb";
            this.groupBoxContactDb.TabStop = false;
            // 
            // textBoxContactDb
            // 
            this.textBoxContactDb.DelayedTextChangedTimeout = 3000;
            this.textBoxContactDb.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            resources.ApplyResources(this.textBoxContactDb, "textBoxContactDb");
            this.textBoxContactDb.Name = "textBoxContactDb";
            // 
            // buttonContactDb
            // 
            this.buttonContactDb.Image = global::AVAUI.Properties.Resources.OpenFile_16x16;
            resources.ApplyResources(this.buttonContactDb, "buttonContactDb");
            this.buttonContactDb.Name = "buttonContactDb";
            this.buttonContactDb.Role = LanbeVio.UiControls.ButtonRole.OpenFile;
            this.buttonContactDb.UseVisualStyleBackColor = true;
            this.buttonContactDb.Click += new System.EventHandler(this.buttonContactDb_Click);
            // 
            // groupBoxRoundMengen
            // 
            this.groupBoxRoundMengen.Controls.Add(this.textBoxRoundMultiplier);
            this.groupBoxRoundMengen.Controls.Add(this.textBoxRoundAufschlag);
            this.groupBoxRoundMengen.Controls.Add(this.checkBoxRoundVe);
            this.groupBoxRoundMengen.Controls.Add(this.checkBoxRoundStk);
            this.groupBoxRoundMengen.Controls.Add(this.trackBarRoundTeilwert);
            this.groupBoxRoundMengen.Controls.Add(this.labelRoundAufschlag);
            this.groupBoxRoundMengen.Controls.Add(this.labelRoundTeilwert);
            this.groupBoxRoundMengen.Controls.Add(this.checkBoxRoundUp);
            resources.ApplyResources(this.groupBoxRoundMengen, "groupBoxRoundMengen");
            this.groupBoxRoundMengen.Name = "groupBoxRoundMengen";
            this.groupBoxRoundMengen.TabStop = false;
            // 
            // textBoxRoundMultiplier
            // 
            this.textBoxRoundMultiplier.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
            this.textBoxRoundMultiplier.DecimalDigits = 2;
            this.textBoxRoundMultiplier.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.textBoxRoundMultiplier.DelayedTextChangedTimeout = 3000;
            this.textBoxRoundMultiplier.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            resources.ApplyResources(this.textBoxRoundMultiplier, "textBoxRoundMultiplier");
            this.textBoxRoundMultiplier.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxRoundMultiplier.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.textBoxRoundMultiplier.Name = "textBoxRoundMultiplier";
            this.textBoxRoundMultiplier.UserInputChanged += new System.EventHandler(this.textBoxRoundMultiplier_UserInputChanged);
            // 
            // textBoxRoundAufschlag
            // 
            this.textBoxRoundAufschlag.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(240)))));
            this.textBoxRoundAufschlag.DecimalDigits = 2;
            this.textBoxRoundAufschlag.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.textBoxRoundAufschlag.DelayedTextChangedTimeout = 3000;
            this.textBoxRoundAufschlag.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            resources.ApplyResources(this.textBoxRoundAufschlag, "textBoxRoundAufschlag");
            this.textBoxRoundAufschlag.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.textBoxRoundAufschlag.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxRoundAufschlag.Name = "textBoxRoundAufschlag";
            // 
            // checkBoxRoundVe
            // 
            resources.ApplyResources(this.checkBoxRoundVe, "checkBoxRoundVe");
            this.checkBoxRoundVe.Name = "checkBoxRoundVe";
            this.checkBoxRoundVe.UseVisualStyleBackColor = true;
            // 
            // checkBoxRoundStk
            // 
            resources.ApplyResources(this.checkBoxRoundStk, "checkBoxRoundStk");
            this.checkBoxRoundStk.Name = "checkBoxRoundStk";
            this.checkBoxRoundStk.UseVisualStyleBackColor = true;
            // 
            // trackBarRoundTeilwert
            // 
            resources.ApplyResources(this.trackBarRoundTeilwert, "trackBarRoundTeilwert");
            this.trackBarRoundTeilwert.AutoSize = false;
            this.trackBarRoundTeilwert.Maximum = 4;
            this.trackBarRoundTeilwert.Minimum = -2;
            this.trackBarRoundTeilwert.Name = "trackBarRoundTeilwert";
            this.trackBarRoundTeilwert.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarRoundTeilwert.Value = -2;
            this.trackBarRoundTeilwert.ValueChanged += new System.EventHandler(this.trackBarRoundTeilwert_ValueChanged);
            // 
            // labelRoundAufschlag
            // 
            resources.ApplyResources(this.labelRoundAufschlag, "labelRoundAufschlag");
            this.labelRoundAufschlag.Name = "labelRoundAufschlag";
            // 
            // labelRoundTeilwert
            // 
            resources.ApplyResources(this.labelRoundTeilwert, "labelRoundTeilwert");
            this.labelRoundTeilwert.Name = "labelRoundTeilwert";
            // 
            // checkBoxRoundUp
            // 
            resources.ApplyResources(this.checkBoxRoundUp, "checkBoxRoundUp");
            this.checkBoxRoundUp.Name = "checkBoxRoundUp";
            this.checkBoxRoundUp.UseVisualStyleBackColor = true;
            // 
            // groupBoxRecentProjects
            // 
            this.groupBoxRecentProjects.Controls.Add(this.numericUpDownLastProjects);
            this.groupBoxRecentProjects.Controls.Add(this.label3);
            resources.ApplyResources(this.groupBoxRecentProjects, "groupBoxRecentProjects");
            this.groupBoxRecentProjects.Name = "groupBoxRecentProjects";
            this.groupBoxRecentProjects.TabStop = false;
            // 
            // numericUpDownLastProjects
            // 
            resources.ApplyResources(this.numericUpDownLastProjects, "numericUpDownLastProjects");
            this.numericUpDownLastProjects.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.numericUpDownLastProjects.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numericUpDownLastProjects.Name = "numericUpDownLastProjects";
            this.numericUpDownLastProjects.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBoxAutoSave
            // 
            this.groupBoxAutoSave.Controls.Add(this.numericUpDownAutosave);
            this.groupBoxAutoSave.Controls.Add(this.labelAutosave);
            resources.ApplyResources(this.groupBoxAutoSave, "groupBoxAutoSave");
            this.groupBoxAutoSave.Name = "groupBoxAutoSave";
            this.groupBoxAutoSave.TabStop = false;
            // 
            // numericUpDownAutosave
            // 
            resources.ApplyResources(this.numericUpDownAutosave, "numericUpDownAutosave");
            this.numericUpDownAutosave.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownAutosave.Name = "numericUpDownAutosave";
            this.numericUpDownAutosave.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // labelAutosave
            // 
            resources.ApplyResources(this.labelAutosave, "labelAutosave");
            this.labelAutosave.Name = "labelAutosave";
            // 
            // checkBoxRoundMengen
            // 
            resources.ApplyResources(this.checkBoxRoundMengen, "checkBoxRoundMengen");
            this.checkBoxRoundMengen.Name = "checkBoxRoundMengen";
            this.checkBoxRoundMengen.UseVisualStyleBackColor = true;
            this.checkBoxRoundMengen.CheckedChanged += new System.EventHandler(this.checkBoxRoundMengen_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.comboBoxValidate);
            this.groupBox6.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // comboBoxValidate
            // 
            resources.ApplyResources(this.comboBoxValidate, "comboBoxValidate");
            this.comboBoxValidate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxValidate.FormattingEnabled = true;
            this.comboBoxValidate.Name = "comboBoxValidate";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBoxAngebot
            // 
            System.Windows.Forms.TableLayoutPanel calculatedPricesLayout = new System.Windows.Forms.TableLayoutPanel {
                Name = "calculatedPricesLayout",
                Dock = System.Windows.Forms.DockStyle.Fill,
                ColumnCount = 1,
                RowCount = 1,
                Margin = System.Windows.Forms.Padding.Empty
            };
            calculatedPricesLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            calculatedPricesLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.groupBoxAngebot.Controls.Add(calculatedPricesLayout);
            resources.ApplyResources(this.groupBoxAngebot, "groupBoxAngebot");
            this.groupBoxAngebot.Name = "groupBoxAngebot";
            this.groupBoxAngebot.TabStop = false;
            // 
            // priceTableSelectorCalc
            // 
            this.priceTableSelectorCalc.AllowCreateNew = false;
            resources.ApplyResources(this.priceTableSelectorCalc, "priceTableSelectorCalc");
            this.priceTableSelectorCalc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            calculatedPricesLayout.Controls.Add(this.priceTableSelectorCalc, 0, 0);
            this.priceTableSelectorCalc.Name = "priceTableSelectorCalc";
            this.priceTableSelectorCalc.Value = null;
            // 
            // groupBoxKos
            // 
            System.Windows.Forms.TableLayoutPanel estimatedPricesLayout = new System.Windows.Forms.TableLayoutPanel {
                Name = "estimatedPricesLayout",
                Dock = System.Windows.Forms.DockStyle.Fill,
                ColumnCount = 1,
                RowCount = 3,
                Margin = System.Windows.Forms.Padding.Empty
            };
            estimatedPricesLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            estimatedPricesLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            estimatedPricesLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54f));
            estimatedPricesLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.groupBoxKos.Controls.Add(estimatedPricesLayout);
            resources.ApplyResources(this.groupBoxKos, "groupBoxKos");
            this.groupBoxKos.Name = "groupBoxKos";
            this.groupBoxKos.TabStop = false;
            // 
            // priceTableSelectorEst
            // 
            this.priceTableSelectorEst.AllowCreateNew = false;
            resources.ApplyResources(this.priceTableSelectorEst, "priceTableSelectorEst");
            this.priceTableSelectorEst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            estimatedPricesLayout.Controls.Add(this.priceTableSelectorEst, 0, 0);
            this.priceTableSelectorEst.Name = "priceTableSelectorEst";
            this.priceTableSelectorEst.Value = null;
            // 
            // preisIndexControl
            // 
            resources.ApplyResources(this.preisIndexControl, "preisIndexControl");
            this.preisIndexControl.Margin = new System.Windows.Forms.Padding(3);
            this.preisIndexControl.Dock = System.Windows.Forms.DockStyle.Fill;
            estimatedPricesLayout.Controls.Add(this.preisIndexControl, 0, 1);
            this.preisIndexControl.Name = "preisIndexControl";
            // 
            // tabPageView
            // 
            this.tabPageView.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.tabPageView, "tabPageView");
            this.tabPageView.Name = "tabPageView";
            this.tabPageView.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.groupBox3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.groupBoxAnsichtSpaltenHauptfenster, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.groupBoxTabellendarstellung, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.groupBoxViewKostenschaetzungPreise, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.numberSeparatorControlMengen, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.groupBoxViewAnbotlegungpreise, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.numberSeparatorControlPreise, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.groupBoxTextfelddarstellung, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.groupBoxAnsichtPositionsAuswahl, 2, 3);
            this.tableLayoutPanel3.Controls.Add(this.groupBoxAnsichtPreisspiegelBieterliste, 2, 4);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBoxEinheitAntiSuperscript);
            this.groupBox3.Controls.Add(this.buttonLueckenFormat);
            this.groupBox3.Controls.Add(this.checkBoxShowGrundpositionLangtextInStichwort);
            this.groupBox3.Controls.Add(this.buttonFontLangtextWindows);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // checkBoxEinheitAntiSuperscript
            // 
            resources.ApplyResources(this.checkBoxEinheitAntiSuperscript, "checkBoxEinheitAntiSuperscript");
            this.checkBoxEinheitAntiSuperscript.Name = "checkBoxEinheitAntiSuperscript";
            this.checkBoxEinheitAntiSuperscript.UseVisualStyleBackColor = true;
            // 
            // buttonLueckenFormat
            // 
            resources.ApplyResources(this.buttonLueckenFormat, "buttonLueckenFormat");
            this.buttonLueckenFormat.Name = "buttonLueckenFormat";
            this.buttonLueckenFormat.Role = LanbeVio.UiControls.ButtonRole.Save;
            this.buttonLueckenFormat.UseVisualStyleBackColor = true;
            this.buttonLueckenFormat.Click += new System.EventHandler(this.buttonLueckenFormat_Click);
            // 
            // checkBoxShowGrundpositionLangtextInStichwort
            // 
            resources.ApplyResources(this.checkBoxShowGrundpositionLangtextInStichwort, "checkBoxShowGrundpositionLangtextInStichwort");
            this.checkBoxShowGrundpositionLangtextInStichwort.Name = "checkBoxShowGrundpositionLangtextInStichwort";
            this.checkBoxShowGrundpositionLangtextInStichwort.UseVisualStyleBackColor = true;
            // 
            // buttonFontLangtextWindows
            // 
            resources.ApplyResources(this.buttonFontLangtextWindows, "buttonFontLangtextWindows");
            this.buttonFontLangtextWindows.Name = "buttonFontLangtextWindows";
            this.buttonFontLangtextWindows.Role = LanbeVio.UiControls.ButtonRole.Save;
            this.buttonFontLangtextWindows.UseVisualStyleBackColor = true;
            this.buttonFontLangtextWindows.Click += new System.EventHandler(this.buttonFontLangtextWindows_Click);
            // 
            // groupBoxAnsichtSpaltenHauptfenster
            // 
            this.groupBoxAnsichtSpaltenHauptfenster.Controls.Add(this.checkBoxZzVar);
            this.groupBoxAnsichtSpaltenHauptfenster.Controls.Add(this.checkBoxTax);
            this.groupBoxAnsichtSpaltenHauptfenster.Controls.Add(this.checkBoxLuecken);
            this.groupBoxAnsichtSpaltenHauptfenster.Controls.Add(this.checkBoxWesentlichGarantieRegie);
            this.groupBoxAnsichtSpaltenHauptfenster.Controls.Add(this.checkBoxPosart);
            this.groupBoxAnsichtSpaltenHauptfenster.Controls.Add(this.checkBoxEinheit);
            this.groupBoxAnsichtSpaltenHauptfenster.Controls.Add(this.checkBoxStichwort);
            this.groupBoxAnsichtSpaltenHauptfenster.Controls.Add(this.checkBoxLeistungsteil);
            this.groupBoxAnsichtSpaltenHauptfenster.Controls.Add(this.checkBoxMenge);
            this.groupBoxAnsichtSpaltenHauptfenster.Controls.Add(this.checkBoxKostengruppe);
            resources.ApplyResources(this.groupBoxAnsichtSpaltenHauptfenster, "groupBoxAnsichtSpaltenHauptfenster");
            this.groupBoxAnsichtSpaltenHauptfenster.Name = "groupBoxAnsichtSpaltenHauptfenster";
            this.tableLayoutPanel3.SetRowSpan(this.groupBoxAnsichtSpaltenHauptfenster, 3);
            this.groupBoxAnsichtSpaltenHauptfenster.TabStop = false;
            // 
            // checkBoxZzVar
            // 
            resources.ApplyResources(this.checkBoxZzVar, "checkBoxZzVar");
            this.checkBoxZzVar.Name = "checkBoxZzVar";
            this.checkBoxZzVar.UseVisualStyleBackColor = true;
            // 
            // checkBoxTax
            // 
            resources.ApplyResources(this.checkBoxTax, "checkBoxTax");
            this.checkBoxTax.Name = "checkBoxTax";
            this.checkBoxTax.UseVisualStyleBackColor = true;
            // 
            // checkBoxLuecken
            // 
            resources.ApplyResources(this.checkBoxLuecken, "checkBoxLuecken");
            this.checkBoxLuecken.Name = "checkBoxLuecken";
            this.checkBoxLuecken.UseVisualStyleBackColor = true;
            // 
            // checkBoxWesentlichGarantieRegie
            // 
            resources.ApplyResources(this.checkBoxWesentlichGarantieRegie, "checkBoxWesentlichGarantieRegie");
            this.checkBoxWesentlichGarantieRegie.Name = "checkBoxWesentlichGarantieRegie";
            this.checkBoxWesentlichGarantieRegie.UseVisualStyleBackColor = true;
            // 
            // checkBoxPosart
            // 
            resources.ApplyResources(this.checkBoxPosart, "checkBoxPosart");
            this.checkBoxPosart.Name = "checkBoxPosart";
            this.checkBoxPosart.UseVisualStyleBackColor = true;
            // 
            // checkBoxEinheit
            // 
            resources.ApplyResources(this.checkBoxEinheit, "checkBoxEinheit");
            this.checkBoxEinheit.Name = "checkBoxEinheit";
            this.checkBoxEinheit.UseVisualStyleBackColor = true;
            // 
            // checkBoxStichwort
            // 
            resources.ApplyResources(this.checkBoxStichwort, "checkBoxStichwort");
            this.checkBoxStichwort.Name = "checkBoxStichwort";
            this.checkBoxStichwort.UseVisualStyleBackColor = true;
            // 
            // checkBoxLeistungsteil
            // 
            resources.ApplyResources(this.checkBoxLeistungsteil, "checkBoxLeistungsteil");
            this.checkBoxLeistungsteil.Name = "checkBoxLeistungsteil";
            this.checkBoxLeistungsteil.UseVisualStyleBackColor = true;
            // 
            // checkBoxMenge
            // 
            resources.ApplyResources(this.checkBoxMenge, "checkBoxMenge");
            this.checkBoxMenge.Name = "checkBoxMenge";
            this.checkBoxMenge.UseVisualStyleBackColor = true;
            // 
            // checkBoxKostengruppe
            // 
            resources.ApplyResources(this.checkBoxKostengruppe, "checkBoxKostengruppe");
            this.checkBoxKostengruppe.Name = "checkBoxKostengruppe";
            this.checkBoxKostengruppe.UseVisualStyleBackColor = true;
            // 
            // groupBoxTabellendarstellung
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.groupBoxTabellendarstellung, 2);
            this.groupBoxTabellendarstellung.Controls.Add(this.tableLayoutPanelTabellendarstellung);
            resources.ApplyResources(this.groupBoxTabellendarstellung, "groupBoxTabellendarstellung");
            this.groupBoxTabellendarstellung.Name = "groupBoxTabellendarstellung";
            this.groupBoxTabellendarstellung.TabStop = false;
            // 
            // tableLayoutPanelTabellendarstellung
            // 
            resources.ApplyResources(this.tableLayoutPanelTabellendarstellung, "tableLayoutPanelTabellendarstellung");
            this.tableLayoutPanelTabellendarstellung.Controls.Add(this.checkBoxOgBold, 2, 2);
            this.tableLayoutPanelTabellendarstellung.Controls.Add(this.checkBoxUlgColor, 0, 4);
            this.tableLayoutPanelTabellendarstellung.Controls.Add(this.checkBoxLgColor, 0, 3);
            this.tableLayoutPanelTabellendarstellung.Controls.Add(this.checkBoxOgColor, 0, 2);
            this.tableLayoutPanelTabellendarstellung.Controls.Add(this.colorPickEditHg, 1, 1);
            this.tableLayoutPanelTabellendarstellung.Controls.Add(this.colorPickEditOg, 1, 2);
            this.tableLayoutPanelTabellendarstellung.Controls.Add(this.colorPickEditLg, 1, 3);
            this.tableLayoutPanelTabellendarstellung.Controls.Add(this.colorPickEditUlg, 1, 4);
            this.tableLayoutPanelTabellendarstellung.Controls.Add(this.checkBoxHgColor, 0, 1);
            this.tableLayoutPanelTabellendarstellung.Controls.Add(this.checkBoxHgBold, 2, 1);
            this.tableLayoutPanelTabellendarstellung.Controls.Add(this.checkBoxLgBold, 2, 3);
            this.tableLayoutPanelTabellendarstellung.Controls.Add(this.checkBoxUlgBold, 2, 4);
            this.tableLayoutPanelTabellendarstellung.Controls.Add(this.checkBoxGridlines, 0, 0);
            this.tableLayoutPanelTabellendarstellung.Controls.Add(this.buttonFontPositionWindows, 2, 0);
            this.tableLayoutPanelTabellendarstellung.Name = "tableLayoutPanelTabellendarstellung";
            // 
            // checkBoxOgBold
            // 
            resources.ApplyResources(this.checkBoxOgBold, "checkBoxOgBold");
            this.checkBoxOgBold.Name = "checkBoxOgBold";
            this.checkBoxOgBold.UseVisualStyleBackColor = true;
            // 
            // checkBoxUlgColor
            // 
            resources.ApplyResources(this.checkBoxUlgColor, "checkBoxUlgColor");
            this.checkBoxUlgColor.Name = "checkBoxUlgColor";
            this.checkBoxUlgColor.UseVisualStyleBackColor = true;
            this.checkBoxUlgColor.CheckedChanged += new System.EventHandler(this.checkBoxTabHintergrund_CheckedChanged);
            // 
            // checkBoxLgColor
            // 
            resources.ApplyResources(this.checkBoxLgColor, "checkBoxLgColor");
            this.checkBoxLgColor.Name = "checkBoxLgColor";
            this.checkBoxLgColor.UseVisualStyleBackColor = true;
            this.checkBoxLgColor.CheckedChanged += new System.EventHandler(this.checkBoxTabHintergrund_CheckedChanged);
            // 
            // checkBoxOgColor
            // 
            resources.ApplyResources(this.checkBoxOgColor, "checkBoxOgColor");
            this.checkBoxOgColor.Name = "checkBoxOgColor";
            this.checkBoxOgColor.UseVisualStyleBackColor = true;
            this.checkBoxOgColor.CheckedChanged += new System.EventHandler(this.checkBoxTabHintergrund_CheckedChanged);
            // 
            // colorPickEditHg
            // 
            this.colorPickEditHg.Color = System.Drawing.Color.Empty;
            resources.ApplyResources(this.colorPickEditHg, "colorPickEditHg");
            this.colorPickEditHg.Name = "colorPickEditHg";
            // 
            // colorPickEditOg
            // 
            this.colorPickEditOg.Color = System.Drawing.Color.Empty;
            resources.ApplyResources(this.colorPickEditOg, "colorPickEditOg");
            this.colorPickEditOg.Name = "colorPickEditOg";
            // 
            // colorPickEditLg
            // 
            this.colorPickEditLg.Color = System.Drawing.Color.Empty;
            resources.ApplyResources(this.colorPickEditLg, "colorPickEditLg");
            this.colorPickEditLg.Name = "colorPickEditLg";
            // 
            // colorPickEditUlg
            // 
            this.colorPickEditUlg.Color = System.Drawing.Color.Empty;
            resources.ApplyResources(this.colorPickEditUlg, "colorPickEditUlg");
            this.colorPickEditUlg.Name = "colorPickEditUlg";
            // 
            // checkBoxHgColor
            // 
            resources.ApplyResources(this.checkBoxHgColor, "checkBoxHgColor");
            this.checkBoxHgColor.Name = "checkBoxHgColor";
            this.checkBoxHgColor.UseVisualStyleBackColor = true;
            this.checkBoxHgColor.CheckedChanged += new System.EventHandler(this.checkBoxTabHintergrund_CheckedChanged);
            // 
            // checkBoxHgBold
            // 
            resources.ApplyResources(this.checkBoxHgBold, "checkBoxHgBold");
            this.checkBoxHgBold.Name = "checkBoxHgBold";
            this.checkBoxHgBold.UseVisualStyleBackColor = true;
            // 
            // checkBoxLgBold
            // 
            resources.ApplyResources(this.checkBoxLgBold, "checkBoxLgBold");
            this.checkBoxLgBold.Name = "checkBoxLgBold";
            this.checkBoxLgBold.UseVisualStyleBackColor = true;
            // 
            // checkBoxUlgBold
            // 
            resources.ApplyResources(this.checkBoxUlgBold, "checkBoxUlgBold");
            this.checkBoxUlgBold.Name = "checkBoxUlgBold";
            this.checkBoxUlgBold.UseVisualStyleBackColor = true;
            // 
            // checkBoxGridlines
            // 
            resources.ApplyResources(this.checkBoxGridlines, "checkBoxGridlines");
            this.tableLayoutPanelTabellendarstellung.SetColumnSpan(this.checkBoxGridlines, 2);
            this.checkBoxGridlines.Name = "checkBoxGridlines";
            this.checkBoxGridlines.UseVisualStyleBackColor = true;
            // 
            // buttonFontPositionWindows
            // 
            resources.ApplyResources(this.buttonFontPositionWindows, "buttonFontPositionWindows");
            this.buttonFontPositionWindows.Name = "buttonFontPositionWindows";
            this.buttonFontPositionWindows.UseVisualStyleBackColor = true;
            this.buttonFontPositionWindows.Click += new System.EventHandler(this.buttonFontMainWindows_Click);
            // 
            // groupBoxViewKostenschaetzungPreise
            // 
            this.groupBoxViewKostenschaetzungPreise.Controls.Add(this.checkBoxPreisHistoryKs);
            this.groupBoxViewKostenschaetzungPreise.Controls.Add(this.checkBoxPreisanteileEst);
            this.groupBoxViewKostenschaetzungPreise.Controls.Add(this.checkBoxMindestpreis);
            this.groupBoxViewKostenschaetzungPreise.Controls.Add(this.checkBoxPreisStreuung);
            this.groupBoxViewKostenschaetzungPreise.Controls.Add(this.checkBoxMittelpreis);
            this.groupBoxViewKostenschaetzungPreise.Controls.Add(this.checkBoxPositionspreisKs);
            resources.ApplyResources(this.groupBoxViewKostenschaetzungPreise, "groupBoxViewKostenschaetzungPreise");
            this.groupBoxViewKostenschaetzungPreise.Name = "groupBoxViewKostenschaetzungPreise";
            this.tableLayoutPanel3.SetRowSpan(this.groupBoxViewKostenschaetzungPreise, 2);
            this.groupBoxViewKostenschaetzungPreise.TabStop = false;
            // 
            // checkBoxPreisHistoryKs
            // 
            resources.ApplyResources(this.checkBoxPreisHistoryKs, "checkBoxPreisHistoryKs");
            this.checkBoxPreisHistoryKs.Name = "checkBoxPreisHistoryKs";
            this.checkBoxPreisHistoryKs.UseVisualStyleBackColor = true;
            // 
            // checkBoxPreisanteileEst
            // 
            resources.ApplyResources(this.checkBoxPreisanteileEst, "checkBoxPreisanteileEst");
            this.checkBoxPreisanteileEst.Name = "checkBoxPreisanteileEst";
            this.checkBoxPreisanteileEst.UseVisualStyleBackColor = true;
            // 
            // checkBoxMindestpreis
            // 
            resources.ApplyResources(this.checkBoxMindestpreis, "checkBoxMindestpreis");
            this.checkBoxMindestpreis.Name = "checkBoxMindestpreis";
            this.checkBoxMindestpreis.UseVisualStyleBackColor = true;
            // 
            // checkBoxPreisStreuung
            // 
            resources.ApplyResources(this.checkBoxPreisStreuung, "checkBoxPreisStreuung");
            this.checkBoxPreisStreuung.Name = "checkBoxPreisStreuung";
            this.checkBoxPreisStreuung.UseVisualStyleBackColor = true;
            // 
            // checkBoxMittelpreis
            // 
            resources.ApplyResources(this.checkBoxMittelpreis, "checkBoxMittelpreis");
            this.checkBoxMittelpreis.Name = "checkBoxMittelpreis";
            this.checkBoxMittelpreis.UseVisualStyleBackColor = true;
            // 
            // checkBoxPositionspreisKs
            // 
            resources.ApplyResources(this.checkBoxPositionspreisKs, "checkBoxPositionspreisKs");
            this.checkBoxPositionspreisKs.Name = "checkBoxPositionspreisKs";
            this.checkBoxPositionspreisKs.UseVisualStyleBackColor = true;
            // 
            // numberSeparatorControlMengen
            // 
            resources.ApplyResources(this.numberSeparatorControlMengen, "numberSeparatorControlMengen");
            this.numberSeparatorControlMengen.Name = "numberSeparatorControlMengen";
            // 
            // groupBoxViewAnbotlegungpreise
            // 
            this.groupBoxViewAnbotlegungpreise.Controls.Add(this.checkBoxEinheitspreis);
            this.groupBoxViewAnbotlegungpreise.Controls.Add(this.checkBoxPositionspreis);
            this.groupBoxViewAnbotlegungpreise.Controls.Add(this.checkBoxPreisanteile);
            resources.ApplyResources(this.groupBoxViewAnbotlegungpreise, "groupBoxViewAnbotlegungpreise");
            this.groupBoxViewAnbotlegungpreise.Name = "groupBoxViewAnbotlegungpreise";
            this.groupBoxViewAnbotlegungpreise.TabStop = false;
            // 
            // checkBoxEinheitspreis
            // 
            resources.ApplyResources(this.checkBoxEinheitspreis, "checkBoxEinheitspreis");
            this.checkBoxEinheitspreis.Name = "checkBoxEinheitspreis";
            this.checkBoxEinheitspreis.UseVisualStyleBackColor = true;
            // 
            // checkBoxPositionspreis
            // 
            resources.ApplyResources(this.checkBoxPositionspreis, "checkBoxPositionspreis");
            this.checkBoxPositionspreis.Name = "checkBoxPositionspreis";
            this.checkBoxPositionspreis.UseVisualStyleBackColor = true;
            // 
            // checkBoxPreisanteile
            // 
            resources.ApplyResources(this.checkBoxPreisanteile, "checkBoxPreisanteile");
            this.checkBoxPreisanteile.Name = "checkBoxPreisanteile";
            this.checkBoxPreisanteile.UseVisualStyleBackColor = true;
            // 
            // numberSeparatorControlPreise
            // 
            resources.ApplyResources(this.numberSeparatorControlPreise, "numberSeparatorControlPreise");
            this.numberSeparatorControlPreise.Mode = AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorMode.Preise;
            this.numberSeparatorControlPreise.Name = "numberSeparatorControlPreise";
            // 
            // groupBoxTextfelddarstellung
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.groupBoxTextfelddarstellung, 2);
            this.groupBoxTextfelddarstellung.Controls.Add(this.tableLayoutPanelTextfeldDarstellung);
            resources.ApplyResources(this.groupBoxTextfelddarstellung, "groupBoxTextfelddarstellung");
            this.groupBoxTextfelddarstellung.Name = "groupBoxTextfelddarstellung";
            this.tableLayoutPanel3.SetRowSpan(this.groupBoxTextfelddarstellung, 2);
            this.groupBoxTextfelddarstellung.TabStop = false;
            // 
            // tableLayoutPanelTextfeldDarstellung
            // 
            this.tableLayoutPanelTextfeldDarstellung.Controls.Add(this.label8, 0, 0);
            this.tableLayoutPanelTextfeldDarstellung.Controls.Add(this.label9, 0, 1);
            this.tableLayoutPanelTextfeldDarstellung.Controls.Add(this.label10, 0, 2);
            this.tableLayoutPanelTextfeldDarstellung.Controls.Add(this.label11, 0, 3);
            this.tableLayoutPanelTextfeldDarstellung.Controls.Add(this.colorPickEditNumber, 1, 0);
            this.tableLayoutPanelTextfeldDarstellung.Controls.Add(this.colorPickEditPercent, 1, 1);
            this.tableLayoutPanelTextfeldDarstellung.Controls.Add(this.colorPickEditMenge, 1, 2);
            this.tableLayoutPanelTextfeldDarstellung.Controls.Add(this.colorPickEditPreise, 1, 3);
            this.tableLayoutPanelTextfeldDarstellung.Controls.Add(this.checkBoxTextBoxPercentSymbol, 2, 1);
            this.tableLayoutPanelTextfeldDarstellung.Controls.Add(this.checkBoxTextBoxCurrencySymbol, 2, 3);
            resources.ApplyResources(this.tableLayoutPanelTextfeldDarstellung, "tableLayoutPanelTextfeldDarstellung");
            this.tableLayoutPanelTextfeldDarstellung.Name = "tableLayoutPanelTextfeldDarstellung";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // colorPickEditNumber
            // 
            this.colorPickEditNumber.Color = System.Drawing.Color.Empty;
            resources.ApplyResources(this.colorPickEditNumber, "colorPickEditNumber");
            this.colorPickEditNumber.Name = "colorPickEditNumber";
            // 
            // colorPickEditPercent
            // 
            this.colorPickEditPercent.Color = System.Drawing.Color.Empty;
            resources.ApplyResources(this.colorPickEditPercent, "colorPickEditPercent");
            this.colorPickEditPercent.Name = "colorPickEditPercent";
            // 
            // colorPickEditMenge
            // 
            this.colorPickEditMenge.Color = System.Drawing.Color.Empty;
            resources.ApplyResources(this.colorPickEditMenge, "colorPickEditMenge");
            this.colorPickEditMenge.Name = "colorPickEditMenge";
            // 
            // colorPickEditPreise
            // 
            this.colorPickEditPreise.Color = System.Drawing.Color.Empty;
            resources.ApplyResources(this.colorPickEditPreise, "colorPickEditPreise");
            this.colorPickEditPreise.Name = "colorPickEditPreise";
            // 
            // checkBoxTextBoxPercentSymbol
            // 
            resources.ApplyResources(this.checkBoxTextBoxPercentSymbol, "checkBoxTextBoxPercentSymbol");
            this.checkBoxTextBoxPercentSymbol.Name = "checkBoxTextBoxPercentSymbol";
            this.checkBoxTextBoxPercentSymbol.UseVisualStyleBackColor = true;
            // 
            // checkBoxTextBoxCurrencySymbol
            // 
            resources.ApplyResources(this.checkBoxTextBoxCurrencySymbol, "checkBoxTextBoxCurrencySymbol");
            this.checkBoxTextBoxCurrencySymbol.Name = "checkBoxTextBoxCurrencySymbol";
            this.checkBoxTextBoxCurrencySymbol.UseVisualStyleBackColor = true;
            // 
            // groupBoxAnsichtPositionsAuswahl
            // 
            this.groupBoxAnsichtPositionsAuswahl.Controls.Add(this.checkBoxSchaetzpreisPreisanteileLb);
            this.groupBoxAnsichtPositionsAuswahl.Controls.Add(this.checkBoxEinheitspreisLb);
            this.groupBoxAnsichtPositionsAuswahl.Controls.Add(this.checkBoxPreisstreuungLb);
            this.groupBoxAnsichtPositionsAuswahl.Controls.Add(this.checkBoxMittelpreisLb);
            this.groupBoxAnsichtPositionsAuswahl.Controls.Add(this.checkBoxPreisanteileLb);
            this.groupBoxAnsichtPositionsAuswahl.Controls.Add(this.checkBoxMindestpreisLb);
            resources.ApplyResources(this.groupBoxAnsichtPositionsAuswahl, "groupBoxAnsichtPositionsAuswahl");
            this.groupBoxAnsichtPositionsAuswahl.Name = "groupBoxAnsichtPositionsAuswahl";
            this.groupBoxAnsichtPositionsAuswahl.TabStop = false;
            // 
            // checkBoxSchaetzpreisPreisanteileLb
            // 
            resources.ApplyResources(this.checkBoxSchaetzpreisPreisanteileLb, "checkBoxSchaetzpreisPreisanteileLb");
            this.checkBoxSchaetzpreisPreisanteileLb.Name = "checkBoxSchaetzpreisPreisanteileLb";
            this.checkBoxSchaetzpreisPreisanteileLb.UseVisualStyleBackColor = true;
            // 
            // checkBoxEinheitspreisLb
            // 
            resources.ApplyResources(this.checkBoxEinheitspreisLb, "checkBoxEinheitspreisLb");
            this.checkBoxEinheitspreisLb.Name = "checkBoxEinheitspreisLb";
            this.checkBoxEinheitspreisLb.UseVisualStyleBackColor = true;
            // 
            // checkBoxPreisstreuungLb
            // 
            resources.ApplyResources(this.checkBoxPreisstreuungLb, "checkBoxPreisstreuungLb");
            this.checkBoxPreisstreuungLb.Name = "checkBoxPreisstreuungLb";
            this.checkBoxPreisstreuungLb.UseVisualStyleBackColor = true;
            // 
            // checkBoxMittelpreisLb
            // 
            resources.ApplyResources(this.checkBoxMittelpreisLb, "checkBoxMittelpreisLb");
            this.checkBoxMittelpreisLb.Name = "checkBoxMittelpreisLb";
            this.checkBoxMittelpreisLb.UseVisualStyleBackColor = true;
            // 
            // checkBoxPreisanteileLb
            // 
            resources.ApplyResources(this.checkBoxPreisanteileLb, "checkBoxPreisanteileLb");
            this.checkBoxPreisanteileLb.Name = "checkBoxPreisanteileLb";
            this.checkBoxPreisanteileLb.UseVisualStyleBackColor = true;
            // 
            // checkBoxMindestpreisLb
            // 
            resources.ApplyResources(this.checkBoxMindestpreisLb, "checkBoxMindestpreisLb");
            this.checkBoxMindestpreisLb.Name = "checkBoxMindestpreisLb";
            this.checkBoxMindestpreisLb.UseVisualStyleBackColor = true;
            // 
            // groupBoxAnsichtPreisspiegelBieterliste
            // 
            this.groupBoxAnsichtPreisspiegelBieterliste.Controls.Add(this.checkBoxAngebotsendsumme);
            this.groupBoxAnsichtPreisspiegelBieterliste.Controls.Add(this.checkBoxSkonto);
            this.groupBoxAnsichtPreisspiegelBieterliste.Controls.Add(this.checkBoxBruttosumme);
            this.groupBoxAnsichtPreisspiegelBieterliste.Controls.Add(this.checkBoxUstSumme);
            this.groupBoxAnsichtPreisspiegelBieterliste.Controls.Add(this.checkBoxNettosumme);
            this.groupBoxAnsichtPreisspiegelBieterliste.Controls.Add(this.checkBoxEndnachlass);
            this.groupBoxAnsichtPreisspiegelBieterliste.Controls.Add(this.checkBoxEndsumme);
            resources.ApplyResources(this.groupBoxAnsichtPreisspiegelBieterliste, "groupBoxAnsichtPreisspiegelBieterliste");
            this.groupBoxAnsichtPreisspiegelBieterliste.Name = "groupBoxAnsichtPreisspiegelBieterliste";
            this.tableLayoutPanel3.SetRowSpan(this.groupBoxAnsichtPreisspiegelBieterliste, 2);
            this.groupBoxAnsichtPreisspiegelBieterliste.TabStop = false;
            // 
            // checkBoxAngebotsendsumme
            // 
            resources.ApplyResources(this.checkBoxAngebotsendsumme, "checkBoxAngebotsendsumme");
            this.checkBoxAngebotsendsumme.Checked = true;
            this.checkBoxAngebotsendsumme.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAngebotsendsumme.Name = "checkBoxAngebotsendsumme";
            this.checkBoxAngebotsendsumme.UseVisualStyleBackColor = true;
            // 
            // checkBoxSkonto
            // 
            resources.ApplyResources(this.checkBoxSkonto, "checkBoxSkonto");
            this.checkBoxSkonto.Name = "checkBoxSkonto";
            this.checkBoxSkonto.UseVisualStyleBackColor = true;
            // 
            // checkBoxBruttosumme
            // 
            resources.ApplyResources(this.checkBoxBruttosumme, "checkBoxBruttosumme");
            this.checkBoxBruttosumme.Name = "checkBoxBruttosumme";
            this.checkBoxBruttosumme.UseVisualStyleBackColor = true;
            // 
            // checkBoxUstSumme
            // 
            resources.ApplyResources(this.checkBoxUstSumme, "checkBoxUstSumme");
            this.checkBoxUstSumme.Name = "checkBoxUstSumme";
            this.checkBoxUstSumme.UseVisualStyleBackColor = true;
            // 
            // checkBoxNettosumme
            // 
            resources.ApplyResources(this.checkBoxNettosumme, "checkBoxNettosumme");
            this.checkBoxNettosumme.Name = "checkBoxNettosumme";
            this.checkBoxNettosumme.UseVisualStyleBackColor = true;
            // 
            // checkBoxEndnachlass
            // 
            resources.ApplyResources(this.checkBoxEndnachlass, "checkBoxEndnachlass");
            this.checkBoxEndnachlass.Name = "checkBoxEndnachlass";
            this.checkBoxEndnachlass.UseVisualStyleBackColor = true;
            // 
            // checkBoxEndsumme
            // 
            resources.ApplyResources(this.checkBoxEndsumme, "checkBoxEndsumme");
            this.checkBoxEndsumme.Name = "checkBoxEndsumme";
            this.checkBoxEndsumme.UseVisualStyleBackColor = true;
            // 
            // tabPagePaths
            // 
            this.tabPagePaths.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.tabPagePaths, "tabPagePaths");
            this.tabPagePaths.Name = "tabPagePaths";
            this.tabPagePaths.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.avaPathSettings, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // avaPathSettings
            // 
            this.avaPathSettings.ButtonSetPathGlobalVisible = true;
            this.avaPathSettings.CheckBoxAlternativeProjectsChecked = false;
            this.avaPathSettings.CheckBoxAlternativeProjectsVisible = true;
            resources.ApplyResources(this.avaPathSettings, "avaPathSettings");
            this.avaPathSettings.Name = "avaPathSettings";
            // 
            // tabPageAdvanced
            // 
            this.tabPageAdvanced.Controls.Add(this.tableLayoutPanelAdvanced);
            resources.ApplyResources(this.tabPageAdvanced, "tabPageAdvanced");
            this.tabPageAdvanced.Name = "tabPageAdvanced";
            this.tabPageAdvanced.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelAdvanced
            // 
            resources.ApplyResources(this.tableLayoutPanelAdvanced, "tableLayoutPanelAdvanced");
            this.tableLayoutPanelAdvanced.Controls.Add(this.groupBoxLbCreation, 0, 0);
            this.tableLayoutPanelAdvanced.Controls.Add(this.groupBoxAbrechnung, 1, 7);
            this.tableLayoutPanelAdvanced.Controls.Add(this.groupBoxOutputPath, 1, 0);
            this.tableLayoutPanelAdvanced.Controls.Add(this.groupBoxFunctionality, 0, 7);
            this.tableLayoutPanelAdvanced.Controls.Add(this.groupBoxExcelExport, 1, 4);
            this.tableLayoutPanelAdvanced.Controls.Add(this.groupBoxPerformance, 0, 6);
            this.tableLayoutPanelAdvanced.Controls.Add(this.groupBoxPosition, 0, 1);
            this.tableLayoutPanelAdvanced.Controls.Add(this.groupBox1, 1, 5);
            this.tableLayoutPanelAdvanced.Controls.Add(this.groupBoxDtr, 0, 3);
            this.tableLayoutPanelAdvanced.Controls.Add(this.groupBoxCompatibility, 0, 4);
            this.tableLayoutPanelAdvanced.Controls.Add(this.groupBox4, 1, 1);
            this.tableLayoutPanelAdvanced.Controls.Add(this.groupBoxPreisspiegel, 1, 2);
            this.tableLayoutPanelAdvanced.Name = "tableLayoutPanelAdvanced";
            // 
            // checkBoxHideVarZZControls
            // 
            resources.ApplyResources(this.checkBoxHideVarZZControls, "checkBoxHideVarZZControls");
            this.checkBoxHideVarZZControls.Name = "checkBoxHideVarZZControls";
            this.checkBoxHideVarZZControls.UseVisualStyleBackColor = true;
            this.checkBoxHideVarZZControls.CheckedChanged += new System.EventHandler(this.checkBoxHideVarZZControls_CheckedChanged);
            // 
            // groupBoxLbCreation
            // 
            this.groupBoxLbCreation.Controls.Add(this.checkBoxEditStandardLbs);
            this.groupBoxLbCreation.Controls.Add(this.checkBoxEditStandardPositions);
            resources.ApplyResources(this.groupBoxLbCreation, "groupBoxLbCreation");
            this.groupBoxLbCreation.Name = "groupBoxLbCreation";
            this.groupBoxLbCreation.TabStop = false;
            // 
            // checkBoxEditStandardLbs
            // 
            resources.ApplyResources(this.checkBoxEditStandardLbs, "checkBoxEditStandardLbs");
            this.checkBoxEditStandardLbs.Name = "checkBoxEditStandardLbs";
            this.checkBoxEditStandardLbs.UseVisualStyleBackColor = true;
            // 
            // checkBoxEditStandardPositions
            // 
            resources.ApplyResources(this.checkBoxEditStandardPositions, "checkBoxEditStandardPositions");
            this.checkBoxEditStandardPositions.Name = "checkBoxEditStandardPositions";
            this.checkBoxEditStandardPositions.UseVisualStyleBackColor = true;
            // 
            // groupBoxAbrechnung
            // 
            this.groupBoxAbrechnung.Controls.Add(this.checkBoxAbrechnungPreiseEnableEdit);
            this.groupBoxAbrechnung.Controls.Add(this.checkBoxEnableEditClosedAz);
            this.groupBoxAbrechnung.Controls.Add(this.checkBoxAbrechnungSollMengenHauptauftragEditierbar);
            this.groupBoxAbrechnung.Controls.Add(this.checkBoxEnableDeleteAbrePositions);
            resources.ApplyResources(this.groupBoxAbrechnung, "groupBoxAbrechnung");
            this.groupBoxAbrechnung.Name = "groupBoxAbrechnung";
            this.groupBoxAbrechnung.TabStop = false;
            // 
            // checkBoxAbrechnungPreiseEnableEdit
            // 
            resources.ApplyResources(this.checkBoxAbrechnungPreiseEnableEdit, "checkBoxAbrechnungPreiseEnableEdit");
            this.checkBoxAbrechnungPreiseEnableEdit.Name = "checkBoxAbrechnungPreiseEnableEdit";
            this.checkBoxAbrechnungPreiseEnableEdit.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableEditClosedAz
            // 
            resources.ApplyResources(this.checkBoxEnableEditClosedAz, "checkBoxEnableEditClosedAz");
            this.checkBoxEnableEditClosedAz.Name = "checkBoxEnableEditClosedAz";
            this.checkBoxEnableEditClosedAz.UseVisualStyleBackColor = true;
            // 
            // checkBoxAbrechnungSollMengenHauptauftragEditierbar
            // 
            resources.ApplyResources(this.checkBoxAbrechnungSollMengenHauptauftragEditierbar, "checkBoxAbrechnungSollMengenHauptauftragEditierbar");
            this.checkBoxAbrechnungSollMengenHauptauftragEditierbar.Name = "checkBoxAbrechnungSollMengenHauptauftragEditierbar";
            this.checkBoxAbrechnungSollMengenHauptauftragEditierbar.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableDeleteAbrePositions
            // 
            resources.ApplyResources(this.checkBoxEnableDeleteAbrePositions, "checkBoxEnableDeleteAbrePositions");
            this.checkBoxEnableDeleteAbrePositions.Name = "checkBoxEnableDeleteAbrePositions";
            this.checkBoxEnableDeleteAbrePositions.UseVisualStyleBackColor = true;
            // 
            // groupBoxOutputPath
            // 
            this.groupBoxOutputPath.Controls.Add(this.buttonOutputPathPrintSelect);
            this.groupBoxOutputPath.Controls.Add(this.textBoxOutputPathPrintCustom);
            this.groupBoxOutputPath.Controls.Add(this.radioButtonOutputPathPrintCustom);
            this.groupBoxOutputPath.Controls.Add(this.radioButtonOutputPathPrintDocuments);
            this.groupBoxOutputPath.Controls.Add(this.radioButtonOutputPathPrintProject);
            resources.ApplyResources(this.groupBoxOutputPath, "groupBoxOutputPath");
            this.groupBoxOutputPath.Name = "groupBoxOutputPath";
            this.groupBoxOutputPath.TabStop = false;
            // 
            // buttonOutputPathPrintSelect
            // 
            this.buttonOutputPathPrintSelect.Image = global::AVAUI.Properties.Resources.OpenFile_16x16;
            resources.ApplyResources(this.buttonOutputPathPrintSelect, "buttonOutputPathPrintSelect");
            this.buttonOutputPathPrintSelect.Name = "buttonOutputPathPrintSelect";
            this.buttonOutputPathPrintSelect.Role = LanbeVio.UiControls.ButtonRole.OpenFile;
            this.buttonOutputPathPrintSelect.UseVisualStyleBackColor = true;
            this.buttonOutputPathPrintSelect.Click += new System.EventHandler(this.buttonOutputPathSelect_Click);
            // 
            // textBoxOutputPathPrintCustom
            // 
            resources.ApplyResources(this.textBoxOutputPathPrintCustom, "textBoxOutputPathPrintCustom");
            this.textBoxOutputPathPrintCustom.Name = "textBoxOutputPathPrintCustom";
            // 
            // radioButtonOutputPathPrintCustom
            // 
            resources.ApplyResources(this.radioButtonOutputPathPrintCustom, "radioButtonOutputPathPrintCustom");
            this.radioButtonOutputPathPrintCustom.Name = "radioButtonOutputPathPrintCustom";
            this.radioButtonOutputPathPrintCustom.TabStop = true;
            this.radioButtonOutputPathPrintCustom.UseVisualStyleBackColor = true;
            this.radioButtonOutputPathPrintCustom.CheckedChanged += new System.EventHandler(this.radioButtonOutputPrint_CheckedChanged);
            // 
            // radioButtonOutputPathPrintDocuments
            // 
            resources.ApplyResources(this.radioButtonOutputPathPrintDocuments, "radioButtonOutputPathPrintDocuments");
            this.radioButtonOutputPathPrintDocuments.Name = "radioButtonOutputPathPrintDocuments";
            this.radioButtonOutputPathPrintDocuments.TabStop = true;
            this.radioButtonOutputPathPrintDocuments.UseVisualStyleBackColor = true;
            this.radioButtonOutputPathPrintDocuments.CheckedChanged += new System.EventHandler(this.radioButtonOutputPrint_CheckedChanged);
            // 
            // radioButtonOutputPathPrintProject
            // 
            resources.ApplyResources(this.radioButtonOutputPathPrintProject, "radioButtonOutputPathPrintProject");
            this.radioButtonOutputPathPrintProject.Name = "radioButtonOutputPathPrintProject";
            this.radioButtonOutputPathPrintProject.TabStop = true;
            this.radioButtonOutputPathPrintProject.UseVisualStyleBackColor = true;
            this.radioButtonOutputPathPrintProject.CheckedChanged += new System.EventHandler(this.radioButtonOutputPrint_CheckedChanged);
            // 
            // groupBoxFunctionality
            // 
            this.groupBoxFunctionality.Controls.Add(this.checkBoxHideVarZZControls);
            this.groupBoxFunctionality.Controls.Add(this.checkBoxGaebVersion);
            this.groupBoxFunctionality.Controls.Add(this.checkBoxProjectsArchiveable);
            this.groupBoxFunctionality.Controls.Add(this.checkBoxAllowTranslations);
            resources.ApplyResources(this.groupBoxFunctionality, "groupBoxFunctionality");
            this.groupBoxFunctionality.Name = "groupBoxFunctionality";
            this.tableLayoutPanelAdvanced.SetRowSpan(this.groupBoxFunctionality, 2);
            this.groupBoxFunctionality.TabStop = false;
            // 
            // checkBoxGaebVersion
            // 
            resources.ApplyResources(this.checkBoxGaebVersion, "checkBoxGaebVersion");
            this.checkBoxGaebVersion.Name = "checkBoxGaebVersion";
            this.checkBoxGaebVersion.UseVisualStyleBackColor = true;
            // 
            // checkBoxProjectsArchiveable
            // 
            resources.ApplyResources(this.checkBoxProjectsArchiveable, "checkBoxProjectsArchiveable");
            this.checkBoxProjectsArchiveable.Name = "checkBoxProjectsArchiveable";
            this.checkBoxProjectsArchiveable.UseVisualStyleBackColor = true;
            // 
            // checkBoxAllowTranslations
            // 
            resources.ApplyResources(this.checkBoxAllowTranslations, "checkBoxAllowTranslations");
            this.checkBoxAllowTranslations.Name = "checkBoxAllowTranslations";
            this.checkBoxAllowTranslations.UseVisualStyleBackColor = true;
            // 
            // groupBoxExcelExport
            // 
            this.groupBoxExcelExport.Controls.Add(this.checkBoxDotAfterSub2);
            this.groupBoxExcelExport.Controls.Add(this.checkBoxDotAfterSub1);
            this.groupBoxExcelExport.Controls.Add(this.checkBoxDotAfterSuper1);
            this.groupBoxExcelExport.Controls.Add(this.checkBoxDotAfterSuper2);
            resources.ApplyResources(this.groupBoxExcelExport, "groupBoxExcelExport");
            this.groupBoxExcelExport.Name = "groupBoxExcelExport";
            this.groupBoxExcelExport.TabStop = false;
            // 
            // checkBoxDotAfterSub2
            // 
            resources.ApplyResources(this.checkBoxDotAfterSub2, "checkBoxDotAfterSub2");
            this.checkBoxDotAfterSub2.Name = "checkBoxDotAfterSub2";
            this.checkBoxDotAfterSub2.UseVisualStyleBackColor = true;
            // 
            // checkBoxDotAfterSub1
            // 
            resources.ApplyResources(this.checkBoxDotAfterSub1, "checkBoxDotAfterSub1");
            this.checkBoxDotAfterSub1.Name = "checkBoxDotAfterSub1";
            this.checkBoxDotAfterSub1.UseVisualStyleBackColor = true;
            // 
            // checkBoxDotAfterSuper1
            // 
            resources.ApplyResources(this.checkBoxDotAfterSuper1, "checkBoxDotAfterSuper1");
            this.checkBoxDotAfterSuper1.Name = "checkBoxDotAfterSuper1";
            this.checkBoxDotAfterSuper1.UseVisualStyleBackColor = true;
            // 
            // checkBoxDotAfterSuper2
            // 
            resources.ApplyResources(this.checkBoxDotAfterSuper2, "checkBoxDotAfterSuper2");
            this.checkBoxDotAfterSuper2.Name = "checkBoxDotAfterSuper2";
            this.checkBoxDotAfterSuper2.UseVisualStyleBackColor = true;
            // 
            // groupBoxPerformance
            // 
            this.groupBoxPerformance.Controls.Add(this.checkBoxClosedXmlApi);
            this.groupBoxPerformance.Controls.Add(this.checkBoxLocalHelp);
            this.groupBoxPerformance.Controls.Add(this.checkBoxDisabelBackgroundImages);
            resources.ApplyResources(this.groupBoxPerformance, "groupBoxPerformance");
            this.groupBoxPerformance.Name = "groupBoxPerformance";
            this.groupBoxPerformance.TabStop = false;
            // 
            // checkBoxClosedXmlApi
            // 
            resources.ApplyResources(this.checkBoxClosedXmlApi, "checkBoxClosedXmlApi");
            this.checkBoxClosedXmlApi.Name = "checkBoxClosedXmlApi";
            this.checkBoxClosedXmlApi.UseVisualStyleBackColor = true;
            this.checkBoxClosedXmlApi.CheckedChanged += new System.EventHandler(this.CheckBoxClosedXmlApiCheckedChanged);
            // 
            // checkBoxLocalHelp
            // 
            resources.ApplyResources(this.checkBoxLocalHelp, "checkBoxLocalHelp");
            this.checkBoxLocalHelp.Name = "checkBoxLocalHelp";
            this.checkBoxLocalHelp.UseVisualStyleBackColor = true;
            // 
            // checkBoxDisabelBackgroundImages
            // 
            resources.ApplyResources(this.checkBoxDisabelBackgroundImages, "checkBoxDisabelBackgroundImages");
            this.checkBoxDisabelBackgroundImages.Name = "checkBoxDisabelBackgroundImages";
            this.checkBoxDisabelBackgroundImages.UseVisualStyleBackColor = true;
            // 
            // groupBoxPosition
            // 
            this.groupBoxPosition.Controls.Add(this.tableLayoutPanelPositionserstellung);
            resources.ApplyResources(this.groupBoxPosition, "groupBoxPosition");
            this.groupBoxPosition.Name = "groupBoxPosition";
            this.tableLayoutPanelAdvanced.SetRowSpan(this.groupBoxPosition, 2);
            this.groupBoxPosition.TabStop = false;
            // 
            // tableLayoutPanelPositionserstellung
            // 
            resources.ApplyResources(this.tableLayoutPanelPositionserstellung, "tableLayoutPanelPositionserstellung");
            this.tableLayoutPanelPositionserstellung.Controls.Add(this.checkBoxNewPosDefaultProjektpos, 0, 0);
            this.tableLayoutPanelPositionserstellung.Controls.Add(this.checkBoxDisableInsertSelectedPositionQuestionDialog, 0, 2);
            this.tableLayoutPanelPositionserstellung.Controls.Add(this.checkBoxSuggestEinheit, 0, 1);
            this.tableLayoutPanelPositionserstellung.Name = "tableLayoutPanelPositionserstellung";
            // 
            // checkBoxNewPosDefaultProjektpos
            // 
            resources.ApplyResources(this.checkBoxNewPosDefaultProjektpos, "checkBoxNewPosDefaultProjektpos");
            this.checkBoxNewPosDefaultProjektpos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxNewPosDefaultProjektpos.AutoSize = true;
            this.checkBoxNewPosDefaultProjektpos.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxNewPosDefaultProjektpos.Name = "checkBoxNewPosDefaultProjektpos";
            this.checkBoxNewPosDefaultProjektpos.UseVisualStyleBackColor = true;
            // 
            // checkBoxDisableInsertSelectedPositionQuestionDialog
            // 
            resources.ApplyResources(this.checkBoxDisableInsertSelectedPositionQuestionDialog, "checkBoxDisableInsertSelectedPositionQuestionDialog");
            this.checkBoxDisableInsertSelectedPositionQuestionDialog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxDisableInsertSelectedPositionQuestionDialog.AutoSize = true;
            this.checkBoxDisableInsertSelectedPositionQuestionDialog.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxDisableInsertSelectedPositionQuestionDialog.Name = "checkBoxDisableInsertSelectedPositionQuestionDialog";
            this.checkBoxDisableInsertSelectedPositionQuestionDialog.UseVisualStyleBackColor = true;
            // 
            // checkBoxSuggestEinheit
            // 
            resources.ApplyResources(this.checkBoxSuggestEinheit, "checkBoxSuggestEinheit");
            this.checkBoxSuggestEinheit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxSuggestEinheit.AutoSize = true;
            this.checkBoxSuggestEinheit.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxSuggestEinheit.Name = "checkBoxSuggestEinheit";
            this.checkBoxSuggestEinheit.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxShowEnterpriseConfig);
            this.groupBox1.Controls.Add(this.buttonResetWarnings);
            this.groupBox1.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.tableLayoutPanelAdvanced.SetRowSpan(this.groupBox1, 2);
            this.groupBox1.TabStop = false;
            // 
            // checkBoxShowEnterpriseConfig
            // 
            resources.ApplyResources(this.checkBoxShowEnterpriseConfig, "checkBoxShowEnterpriseConfig");
            this.checkBoxShowEnterpriseConfig.Name = "checkBoxShowEnterpriseConfig";
            this.checkBoxShowEnterpriseConfig.UseVisualStyleBackColor = true;
            // 
            // buttonResetWarnings
            // 
            resources.ApplyResources(this.buttonResetWarnings, "buttonResetWarnings");
            this.buttonResetWarnings.Name = "buttonResetWarnings";
            this.buttonResetWarnings.Role = LanbeVio.UiControls.ButtonRole.Cancel;
            this.buttonResetWarnings.UseVisualStyleBackColor = true;
            this.buttonResetWarnings.Click += new System.EventHandler(this.buttonResetWarnings_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // groupBoxDtr
            // 
            this.groupBoxDtr.Controls.Add(this.label6);
            this.groupBoxDtr.Controls.Add(this.radioButtonOverrideZPosDisabled);
            this.groupBoxDtr.Controls.Add(this.radioButtonOverrideZPosEnabled);
            this.groupBoxDtr.Controls.Add(this.radioButtonOverrideZPosAlways);
            this.groupBoxDtr.Controls.Add(this.checkBoxLockLvDatenInAngebotsprüfung);
            this.groupBoxDtr.Controls.Add(this.checkBoxAllowFreeStructure);
            resources.ApplyResources(this.groupBoxDtr, "groupBoxDtr");
            this.groupBoxDtr.Name = "groupBoxDtr";
            this.groupBoxDtr.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // radioButtonOverrideZPosDisabled
            // 
            resources.ApplyResources(this.radioButtonOverrideZPosDisabled, "radioButtonOverrideZPosDisabled");
            this.radioButtonOverrideZPosDisabled.Checked = true;
            this.radioButtonOverrideZPosDisabled.Name = "radioButtonOverrideZPosDisabled";
            this.radioButtonOverrideZPosDisabled.TabStop = true;
            this.radioButtonOverrideZPosDisabled.UseVisualStyleBackColor = true;
            // 
            // radioButtonOverrideZPosEnabled
            // 
            resources.ApplyResources(this.radioButtonOverrideZPosEnabled, "radioButtonOverrideZPosEnabled");
            this.radioButtonOverrideZPosEnabled.Name = "radioButtonOverrideZPosEnabled";
            this.radioButtonOverrideZPosEnabled.UseVisualStyleBackColor = true;
            // 
            // radioButtonOverrideZPosAlways
            // 
            resources.ApplyResources(this.radioButtonOverrideZPosAlways, "radioButtonOverrideZPosAlways");
            this.radioButtonOverrideZPosAlways.Name = "radioButtonOverrideZPosAlways";
            this.radioButtonOverrideZPosAlways.UseVisualStyleBackColor = true;
            // 
            // checkBoxLockLvDatenInAngebotsprüfung
            // 
            resources.ApplyResources(this.checkBoxLockLvDatenInAngebotsprüfung, "checkBoxLockLvDatenInAngebotsprüfung");
            this.checkBoxLockLvDatenInAngebotsprüfung.Name = "checkBoxLockLvDatenInAngebotsprüfung";
            this.checkBoxLockLvDatenInAngebotsprüfung.UseVisualStyleBackColor = true;
            // 
            // checkBoxAllowFreeStructure
            // 
            resources.ApplyResources(this.checkBoxAllowFreeStructure, "checkBoxAllowFreeStructure");
            this.checkBoxAllowFreeStructure.Name = "checkBoxAllowFreeStructure";
            this.checkBoxAllowFreeStructure.UseVisualStyleBackColor = true;
            // 
            // groupBoxCompatibility
            // 
            this.groupBoxCompatibility.Controls.Add(this.checkBoxSaveOldFormatLb);
            this.groupBoxCompatibility.Controls.Add(this.checkBoxPreferOldAbre);
            this.groupBoxCompatibility.Controls.Add(this.checkBoxSaveOldFormatProject);
            this.groupBoxCompatibility.Controls.Add(this.checkBoxSaveOldPriceTables);
            resources.ApplyResources(this.groupBoxCompatibility, "groupBoxCompatibility");
            this.groupBoxCompatibility.Name = "groupBoxCompatibility";
            this.tableLayoutPanelAdvanced.SetRowSpan(this.groupBoxCompatibility, 2);
            this.groupBoxCompatibility.TabStop = false;
            // 
            // checkBoxSaveOldFormatLb
            // 
            resources.ApplyResources(this.checkBoxSaveOldFormatLb, "checkBoxSaveOldFormatLb");
            this.checkBoxSaveOldFormatLb.Name = "checkBoxSaveOldFormatLb";
            this.checkBoxSaveOldFormatLb.UseVisualStyleBackColor = true;
            // 
            // checkBoxPreferOldAbre
            // 
            resources.ApplyResources(this.checkBoxPreferOldAbre, "checkBoxPreferOldAbre");
            this.checkBoxPreferOldAbre.Checked = true;
            this.checkBoxPreferOldAbre.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPreferOldAbre.Name = "checkBoxPreferOldAbre";
            this.checkBoxPreferOldAbre.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveOldFormatProject
            // 
            resources.ApplyResources(this.checkBoxSaveOldFormatProject, "checkBoxSaveOldFormatProject");
            this.checkBoxSaveOldFormatProject.Name = "checkBoxSaveOldFormatProject";
            this.checkBoxSaveOldFormatProject.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveOldPriceTables
            // 
            resources.ApplyResources(this.checkBoxSaveOldPriceTables, "checkBoxSaveOldPriceTables");
            this.checkBoxSaveOldPriceTables.Name = "checkBoxSaveOldPriceTables";
            this.checkBoxSaveOldPriceTables.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.buttonOutputPathDtrSelect);
            this.groupBox4.Controls.Add(this.textBoxOutputPathDtrCustom);
            this.groupBox4.Controls.Add(this.radioButtonOutputPathDtrCustom);
            this.groupBox4.Controls.Add(this.radioButtonOutputPathDtrDocuments);
            this.groupBox4.Controls.Add(this.radioButtonOutputPathDtrProject);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // buttonOutputPathDtrSelect
            // 
            this.buttonOutputPathDtrSelect.Image = global::AVAUI.Properties.Resources.OpenFile_16x16;
            resources.ApplyResources(this.buttonOutputPathDtrSelect, "buttonOutputPathDtrSelect");
            this.buttonOutputPathDtrSelect.Name = "buttonOutputPathDtrSelect";
            this.buttonOutputPathDtrSelect.Role = LanbeVio.UiControls.ButtonRole.OpenFile;
            this.buttonOutputPathDtrSelect.UseVisualStyleBackColor = true;
            this.buttonOutputPathDtrSelect.Click += new System.EventHandler(this.buttonOutputPathDtrSelect_Click);
            // 
            // textBoxOutputPathDtrCustom
            // 
            resources.ApplyResources(this.textBoxOutputPathDtrCustom, "textBoxOutputPathDtrCustom");
            this.textBoxOutputPathDtrCustom.Name = "textBoxOutputPathDtrCustom";
            // 
            // radioButtonOutputPathDtrCustom
            // 
            resources.ApplyResources(this.radioButtonOutputPathDtrCustom, "radioButtonOutputPathDtrCustom");
            this.radioButtonOutputPathDtrCustom.Name = "radioButtonOutputPathDtrCustom";
            this.radioButtonOutputPathDtrCustom.TabStop = true;
            this.radioButtonOutputPathDtrCustom.UseVisualStyleBackColor = true;
            this.radioButtonOutputPathDtrCustom.CheckedChanged += new System.EventHandler(this.radioButtonOutputDtr_CheckedChanged);
            // 
            // radioButtonOutputPathDtrDocuments
            // 
            resources.ApplyResources(this.radioButtonOutputPathDtrDocuments, "radioButtonOutputPathDtrDocuments");
            this.radioButtonOutputPathDtrDocuments.Name = "radioButtonOutputPathDtrDocuments";
            this.radioButtonOutputPathDtrDocuments.TabStop = true;
            this.radioButtonOutputPathDtrDocuments.UseVisualStyleBackColor = true;
            this.radioButtonOutputPathDtrDocuments.CheckedChanged += new System.EventHandler(this.radioButtonOutputDtr_CheckedChanged);
            // 
            // radioButtonOutputPathDtrProject
            // 
            resources.ApplyResources(this.radioButtonOutputPathDtrProject, "radioButtonOutputPathDtrProject");
            this.radioButtonOutputPathDtrProject.Name = "radioButtonOutputPathDtrProject";
            this.radioButtonOutputPathDtrProject.TabStop = true;
            this.radioButtonOutputPathDtrProject.UseVisualStyleBackColor = true;
            this.radioButtonOutputPathDtrProject.CheckedChanged += new System.EventHandler(this.radioButtonOutputDtr_CheckedChanged);
            // 
            // groupBoxPreisspiegel
            // 
            this.groupBoxPreisspiegel.Controls.Add(this.buttonResetSpiegelAuswertungColWidths);
            this.groupBoxPreisspiegel.Controls.Add(this.checkBoxNachlassPositionsweise);
            this.groupBoxPreisspiegel.Controls.Add(this.groupBoxAbcAnalyse);
            resources.ApplyResources(this.groupBoxPreisspiegel, "groupBoxPreisspiegel");
            this.groupBoxPreisspiegel.Name = "groupBoxPreisspiegel";
            this.tableLayoutPanelAdvanced.SetRowSpan(this.groupBoxPreisspiegel, 2);
            this.groupBoxPreisspiegel.TabStop = false;
            // 
            // buttonResetSpiegelAuswertungColWidths
            // 
            resources.ApplyResources(this.buttonResetSpiegelAuswertungColWidths, "buttonResetSpiegelAuswertungColWidths");
            this.buttonResetSpiegelAuswertungColWidths.Name = "buttonResetSpiegelAuswertungColWidths";
            this.buttonResetSpiegelAuswertungColWidths.Role = LanbeVio.UiControls.ButtonRole.Save;
            this.buttonResetSpiegelAuswertungColWidths.UseVisualStyleBackColor = true;
            this.buttonResetSpiegelAuswertungColWidths.Click += new System.EventHandler(this.buttonResetSpiegelAuswertungColWidths_Click);
            // 
            // checkBoxNachlassPositionsweise
            // 
            resources.ApplyResources(this.checkBoxNachlassPositionsweise, "checkBoxNachlassPositionsweise");
            this.checkBoxNachlassPositionsweise.Name = "checkBoxNachlassPositionsweise";
            this.checkBoxNachlassPositionsweise.UseVisualStyleBackColor = true;
            // 
            // groupBoxAbcAnalyse
            // 
            this.groupBoxAbcAnalyse.Controls.Add(this.abcControl);
            resources.ApplyResources(this.groupBoxAbcAnalyse, "groupBoxAbcAnalyse");
            this.groupBoxAbcAnalyse.Name = "groupBoxAbcAnalyse";
            this.groupBoxAbcAnalyse.TabStop = false;
            // 
            // abcControl
            // 
            resources.ApplyResources(this.abcControl, "abcControl");
            this.abcControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.abcControl.Name = "abcControl";
            // 
            // avaErrorProvider
            // 
            this.avaErrorProvider.ContainerControl = this;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.buttonCancel, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.tabControl, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonOK, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // FormAdvancedOptions
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAdvancedOptions";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAdvancedOptions_FormClosing);
            this.Load += new System.EventHandler(this.FormAdvancedOptions_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAdvancedOptions_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormAdvancedOptions_KeyUp);
            this.tabControl.ResumeLayout(false);
            this.tabPageAllgemein.ResumeLayout(false);
            this.tableLayoutPanelGeneral.ResumeLayout(false);
            this.groupBoxConfigAll.ResumeLayout(false);
            this.groupBoxConfigAll.PerformLayout();
            this.groupBoxAllgemein.ResumeLayout(false);
            this.groupBoxAllgemein.PerformLayout();
            this.groupBoxContactDb.ResumeLayout(false);
            this.groupBoxContactDb.PerformLayout();
            this.groupBoxRoundMengen.ResumeLayout(false);
            this.groupBoxRoundMengen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRoundTeilwert)).EndInit();
            this.groupBoxRecentProjects.ResumeLayout(false);
            this.groupBoxRecentProjects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLastProjects)).EndInit();
            this.groupBoxAutoSave.ResumeLayout(false);
            this.groupBoxAutoSave.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAutosave)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBoxAngebot.ResumeLayout(false);
            this.groupBoxKos.ResumeLayout(false);
            this.tabPageView.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxAnsichtSpaltenHauptfenster.ResumeLayout(false);
            this.groupBoxAnsichtSpaltenHauptfenster.PerformLayout();
            this.groupBoxTabellendarstellung.ResumeLayout(false);
            this.tableLayoutPanelTabellendarstellung.ResumeLayout(false);
            this.tableLayoutPanelTabellendarstellung.PerformLayout();
            this.groupBoxViewKostenschaetzungPreise.ResumeLayout(false);
            this.groupBoxViewKostenschaetzungPreise.PerformLayout();
            this.groupBoxViewAnbotlegungpreise.ResumeLayout(false);
            this.groupBoxViewAnbotlegungpreise.PerformLayout();
            this.groupBoxTextfelddarstellung.ResumeLayout(false);
            this.tableLayoutPanelTextfeldDarstellung.ResumeLayout(false);
            this.groupBoxAnsichtPositionsAuswahl.ResumeLayout(false);
            this.groupBoxAnsichtPositionsAuswahl.PerformLayout();
            this.groupBoxAnsichtPreisspiegelBieterliste.ResumeLayout(false);
            this.groupBoxAnsichtPreisspiegelBieterliste.PerformLayout();
            this.tabPagePaths.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabPageAdvanced.ResumeLayout(false);
            this.tableLayoutPanelAdvanced.ResumeLayout(false);
            this.groupBoxLbCreation.ResumeLayout(false);
            this.groupBoxLbCreation.PerformLayout();
            this.groupBoxAbrechnung.ResumeLayout(false);
            this.groupBoxAbrechnung.PerformLayout();
            this.groupBoxOutputPath.ResumeLayout(false);
            this.groupBoxOutputPath.PerformLayout();
            this.groupBoxFunctionality.ResumeLayout(false);
            this.groupBoxFunctionality.PerformLayout();
            this.groupBoxExcelExport.ResumeLayout(false);
            this.groupBoxExcelExport.PerformLayout();
            this.groupBoxPerformance.ResumeLayout(false);
            this.groupBoxPerformance.PerformLayout();
            this.groupBoxPosition.ResumeLayout(false);
            this.tableLayoutPanelPositionserstellung.ResumeLayout(false);
            this.tableLayoutPanelPositionserstellung.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxDtr.ResumeLayout(false);
            this.groupBoxDtr.PerformLayout();
            this.groupBoxCompatibility.ResumeLayout(false);
            this.groupBoxCompatibility.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBoxPreisspiegel.ResumeLayout(false);
            this.groupBoxPreisspiegel.PerformLayout();
            this.groupBoxAbcAnalyse.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
