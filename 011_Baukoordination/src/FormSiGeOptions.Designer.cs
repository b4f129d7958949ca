namespace Baukoordination
{
    partial class FormSiGeOptions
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSiGeOptions));
            folderBrowserDialogOutputPathSelect = new System.Windows.Forms.FolderBrowserDialog();
            colorDialog1 = new System.Windows.Forms.ColorDialog();
            openFileDialogConfig = new System.Windows.Forms.OpenFileDialog();
            saveFileDialogConfig = new System.Windows.Forms.SaveFileDialog();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            buttonCancel = new LanbeVio.UiControls.AvaButton();
            panel1 = new System.Windows.Forms.Panel();
            buttonOK = new LanbeVio.UiControls.AvaButton();
            tableLayoutPanelGeneralTab = new System.Windows.Forms.TableLayoutPanel();
            groupBoxTemplatePre = new System.Windows.Forms.GroupBox();
            tableLayoutPanelTemplatePre = new System.Windows.Forms.TableLayoutPanel();
            labelTemplatePreFuture = new System.Windows.Forms.Label();
            labelTemplatePreSiGe = new System.Windows.Forms.Label();
            buttonTemplatePreFuture = new LanbeVio.UiControls.AvaPenButton();
            buttonTemplatePreSiGe = new LanbeVio.UiControls.AvaPenButton();
            textBoxTemplatePreFuture = new LanbeVio.UiControls.SydanixTextBox();
            textBoxTemplatePreSiGe = new LanbeVio.UiControls.SydanixTextBox();
            groupBoxContactDb = new System.Windows.Forms.GroupBox();
            tableLayoutPanelContactDb = new System.Windows.Forms.TableLayoutPanel();
            buttonContactDb = new LanbeVio.UiControls.AvaPenButton();
            textBoxContactDb = new LanbeVio.UiControls.SydanixTextBox();
            groupBoxTableSettings = new System.Windows.Forms.GroupBox();
            tableLayoutPanelPreisdarstellung = new System.Windows.Forms.TableLayoutPanel();
            checkBoxGefaehrdungBold = new System.Windows.Forms.CheckBox();
            checkBoxMassnahmeColor = new System.Windows.Forms.CheckBox();
            checkBoxGefaehrdungColor = new System.Windows.Forms.CheckBox();
            buttonFontPositionWindows = new LanbeVio.UiControls.AvaButton();
            checkBoxGridlines = new System.Windows.Forms.CheckBox();
            colorPickEditLeistung = new DevExpress.XtraEditors.ColorPickEdit();
            colorPickEditGefaehrdung = new DevExpress.XtraEditors.ColorPickEdit();
            colorPickEditMassnahme = new DevExpress.XtraEditors.ColorPickEdit();
            checkBoxLeistungColor = new System.Windows.Forms.CheckBox();
            checkBoxLeistungBold = new System.Windows.Forms.CheckBox();
            checkBoxMassnahmeBold = new System.Windows.Forms.CheckBox();
            numberSeparatorControlMengen = new AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl();
            groupBoxGeneral = new System.Windows.Forms.GroupBox();
            tableLayoutPanelGeneral = new System.Windows.Forms.TableLayoutPanel();
            groupBoxRecentProjects = new System.Windows.Forms.GroupBox();
            tableLayoutPanelRecentProjects = new System.Windows.Forms.TableLayoutPanel();
            numericUpDownLastProjects = new System.Windows.Forms.NumericUpDown();
            label3 = new System.Windows.Forms.Label();
            buttonFontLangtextWindows = new LanbeVio.UiControls.AvaButton();
            groupBoxAutoSave = new System.Windows.Forms.GroupBox();
            tableLayoutPanelAutoSave = new System.Windows.Forms.TableLayoutPanel();
            numericUpDownAutosave = new System.Windows.Forms.NumericUpDown();
            labelAutosave = new System.Windows.Forms.Label();
            groupBoxProfileProgram = new System.Windows.Forms.GroupBox();
            tableLayoutPanelProfile = new System.Windows.Forms.TableLayoutPanel();
            textBoxConfig = new LanbeVio.UiControls.SydanixTextBox();
            buttonResetToDefault = new LanbeVio.UiControls.AvaButton();
            buttonLoadConfig = new LanbeVio.UiControls.AvaPenButton();
            buttonSaveConfigProgram = new LanbeVio.UiControls.AvaButton();
            tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            tabControl = new System.Windows.Forms.TabControl();
            tabPageGeneral = new System.Windows.Forms.TabPage();
            tabPagePath = new System.Windows.Forms.TabPage();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanelGeneralTab.SuspendLayout();
            groupBoxTemplatePre.SuspendLayout();
            tableLayoutPanelTemplatePre.SuspendLayout();
            groupBoxContactDb.SuspendLayout();
            tableLayoutPanelContactDb.SuspendLayout();
            groupBoxTableSettings.SuspendLayout();
            tableLayoutPanelPreisdarstellung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)colorPickEditLeistung.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)colorPickEditGefaehrdung.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)colorPickEditMassnahme.Properties).BeginInit();
            groupBoxGeneral.SuspendLayout();
            tableLayoutPanelGeneral.SuspendLayout();
            groupBoxRecentProjects.SuspendLayout();
            tableLayoutPanelRecentProjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownLastProjects).BeginInit();
            groupBoxAutoSave.SuspendLayout();
            tableLayoutPanelAutoSave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownAutosave).BeginInit();
            groupBoxProfileProgram.SuspendLayout();
            tableLayoutPanelProfile.SuspendLayout();
            tableLayoutPanelMain.SuspendLayout();
            tabControl.SuspendLayout();
            tabPageGeneral.SuspendLayout();
            tabPagePath.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.Controls.Add(buttonCancel, 2, 0);
            tableLayoutPanel3.Controls.Add(panel1, 0, 0);
            tableLayoutPanel3.Controls.Add(buttonOK, 1, 0);
            tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // buttonOK
            // 
            resources.ApplyResources(buttonOK, "buttonOK");
            buttonOK.Name = "buttonOK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // tableLayoutPanelGeneralTab
            // 
            tableLayoutPanelGeneralTab.ColumnCount = 2;
            tableLayoutPanelGeneralTab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, LogicalGeneralLeftColumnWidth));
            tableLayoutPanelGeneralTab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelGeneralTab.Controls.Add(groupBoxProfileProgram, 0, 0);
            tableLayoutPanelGeneralTab.Controls.Add(groupBoxGeneral, 0, 1);
            tableLayoutPanelGeneralTab.Controls.Add(groupBoxTableSettings, 0, 2);
            tableLayoutPanelGeneralTab.Controls.Add(groupBoxContactDb, 0, 3);
            tableLayoutPanelGeneralTab.Controls.Add(groupBoxTemplatePre, 0, 4);
            tableLayoutPanelGeneralTab.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelGeneralTab.Location = new System.Drawing.Point(4, 3);
            tableLayoutPanelGeneralTab.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelGeneralTab.Name = "tableLayoutPanelGeneralTab";
            tableLayoutPanelGeneralTab.RowCount = 6;
            tableLayoutPanelGeneralTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, LogicalProfileRowHeight));
            tableLayoutPanelGeneralTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, LogicalGeneralRowHeight));
            tableLayoutPanelGeneralTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, LogicalTableSettingsRowHeight));
            tableLayoutPanelGeneralTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, LogicalContactRowHeight));
            tableLayoutPanelGeneralTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, LogicalTemplateRowHeight));
            tableLayoutPanelGeneralTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelGeneralTab.SetColumnSpan(groupBoxProfileProgram, 2);
            tableLayoutPanelGeneralTab.SetColumnSpan(groupBoxGeneral, 2);
            tableLayoutPanelGeneralTab.Size = new System.Drawing.Size(704, 696);
            tableLayoutPanelGeneralTab.TabIndex = 0;
            // 
            // groupBoxTemplatePre
            // 
            groupBoxTemplatePre.Controls.Add(tableLayoutPanelTemplatePre);
            resources.ApplyResources(groupBoxTemplatePre, "groupBoxTemplatePre");
            groupBoxTemplatePre.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxTemplatePre.Margin = new System.Windows.Forms.Padding(3);
            groupBoxTemplatePre.Name = "groupBoxTemplatePre";
            groupBoxTemplatePre.Padding = new System.Windows.Forms.Padding(3);
            groupBoxTemplatePre.TabStop = false;
            // 
            // tableLayoutPanelTemplatePre
            // 
            tableLayoutPanelTemplatePre.ColumnCount = 3;
            tableLayoutPanelTemplatePre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            tableLayoutPanelTemplatePre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelTemplatePre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            tableLayoutPanelTemplatePre.Controls.Add(labelTemplatePreSiGe, 0, 0);
            tableLayoutPanelTemplatePre.Controls.Add(textBoxTemplatePreSiGe, 1, 0);
            tableLayoutPanelTemplatePre.Controls.Add(buttonTemplatePreSiGe, 2, 0);
            tableLayoutPanelTemplatePre.Controls.Add(labelTemplatePreFuture, 0, 1);
            tableLayoutPanelTemplatePre.Controls.Add(textBoxTemplatePreFuture, 1, 1);
            tableLayoutPanelTemplatePre.Controls.Add(buttonTemplatePreFuture, 2, 1);
            tableLayoutPanelTemplatePre.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelTemplatePre.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            tableLayoutPanelTemplatePre.Location = new System.Drawing.Point(3, 20);
            tableLayoutPanelTemplatePre.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelTemplatePre.Name = "tableLayoutPanelTemplatePre";
            tableLayoutPanelTemplatePre.RowCount = 2;
            tableLayoutPanelTemplatePre.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelTemplatePre.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelTemplatePre.Size = new System.Drawing.Size(458, 67);
            tableLayoutPanelTemplatePre.TabIndex = 0;
            // 
            // labelTemplatePreFuture
            // 
            resources.ApplyResources(labelTemplatePreFuture, "labelTemplatePreFuture");
            labelTemplatePreFuture.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelTemplatePreFuture.Name = "labelTemplatePreFuture";
            // 
            // labelTemplatePreSiGe
            // 
            resources.ApplyResources(labelTemplatePreSiGe, "labelTemplatePreSiGe");
            labelTemplatePreSiGe.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelTemplatePreSiGe.Name = "labelTemplatePreSiGe";
            // 
            // buttonTemplatePreFuture
            // 
            resources.ApplyResources(buttonTemplatePreFuture, "buttonTemplatePreFuture");
            buttonTemplatePreFuture.Anchor = System.Windows.Forms.AnchorStyles.None;
            buttonTemplatePreFuture.Text = "";
            buttonTemplatePreFuture.ResetMargin();
            buttonTemplatePreFuture.ResetSize();
            buttonTemplatePreFuture.Name = "buttonTemplatePreFuture";
            buttonTemplatePreFuture.UseVisualStyleBackColor = true;
            buttonTemplatePreFuture.Click += buttonTemplatePreFuture_Click;
            // 
            // buttonTemplatePreSiGe
            // 
            resources.ApplyResources(buttonTemplatePreSiGe, "buttonTemplatePreSiGe");
            buttonTemplatePreSiGe.Anchor = System.Windows.Forms.AnchorStyles.None;
            buttonTemplatePreSiGe.Text = "";
            buttonTemplatePreSiGe.ResetMargin();
            buttonTemplatePreSiGe.ResetSize();
            buttonTemplatePreSiGe.Name = "buttonTemplatePreSiGe";
            buttonTemplatePreSiGe.UseVisualStyleBackColor = true;
            buttonTemplatePreSiGe.Click += buttonTemplatePreSiGe_Click;
            // 
            // textBoxTemplatePreFuture
            // 
            textBoxTemplatePreFuture.DelayedTextChangedTimeout = 3000;
            textBoxTemplatePreFuture.InputMask = LanbeVio.UiControls.TextBoxInputMask.Anything;
            resources.ApplyResources(textBoxTemplatePreFuture, "textBoxTemplatePreFuture");
            textBoxTemplatePreFuture.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxTemplatePreFuture.Name = "textBoxTemplatePreFuture";
            // 
            // textBoxTemplatePreSiGe
            // 
            textBoxTemplatePreSiGe.DelayedTextChangedTimeout = 3000;
            textBoxTemplatePreSiGe.InputMask = LanbeVio.UiControls.TextBoxInputMask.Anything;
            resources.ApplyResources(textBoxTemplatePreSiGe, "textBoxTemplatePreSiGe");
            textBoxTemplatePreSiGe.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxTemplatePreSiGe.Name = "textBoxTemplatePreSiGe";
            // 
            // groupBoxContactDb
            // 
            groupBoxContactDb.Controls.Add(tableLayoutPanelContactDb);
            resources.ApplyResources(groupBoxContactDb, "groupBoxContactDb");
            groupBoxContactDb.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxContactDb.Margin = new System.Windows.Forms.Padding(3);
            groupBoxContactDb.Name = "groupBoxContactDb";
            groupBoxContactDb.Padding = new System.Windows.Forms.Padding(3);
            groupBoxContactDb.TabStop = false;
            // 
            // tableLayoutPanelContactDb
            // 
            tableLayoutPanelContactDb.ColumnCount = 2;
            tableLayoutPanelContactDb.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelContactDb.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            tableLayoutPanelContactDb.Controls.Add(textBoxContactDb, 0, 0);
            tableLayoutPanelContactDb.Controls.Add(buttonContactDb, 1, 0);
            tableLayoutPanelContactDb.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelContactDb.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            tableLayoutPanelContactDb.Location = new System.Drawing.Point(3, 20);
            tableLayoutPanelContactDb.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelContactDb.Name = "tableLayoutPanelContactDb";
            tableLayoutPanelContactDb.RowCount = 1;
            tableLayoutPanelContactDb.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelContactDb.Size = new System.Drawing.Size(458, 41);
            tableLayoutPanelContactDb.TabIndex = 0;
            // 
            // buttonContactDb
            // 
            resources.ApplyResources(buttonContactDb, "buttonContactDb");
            buttonContactDb.Anchor = System.Windows.Forms.AnchorStyles.None;
            buttonContactDb.Text = "";
            buttonContactDb.ResetMargin();
            buttonContactDb.ResetSize();
            buttonContactDb.Name = "buttonContactDb";
            buttonContactDb.UseVisualStyleBackColor = true;
            buttonContactDb.Click += buttonContactDb_Click;
            // 
            // textBoxContactDb
            // 
            textBoxContactDb.DelayedTextChangedTimeout = 3000;
            textBoxContactDb.InputMask = LanbeVio.UiControls.TextBoxInputMask.Anything;
            resources.ApplyResources(textBoxContactDb, "textBoxContactDb");
            textBoxContactDb.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxContactDb.Name = "textBoxContactDb";
            // 
            // groupBoxTableSettings
            // 
            groupBoxTableSettings.Controls.Add(tableLayoutPanelPreisdarstellung);
            resources.ApplyResources(groupBoxTableSettings, "groupBoxTableSettings");
            groupBoxTableSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxTableSettings.Margin = new System.Windows.Forms.Padding(3);
            groupBoxTableSettings.Name = "groupBoxTableSettings";
            groupBoxTableSettings.Padding = new System.Windows.Forms.Padding(3);
            groupBoxTableSettings.TabStop = false;
            // 
            // tableLayoutPanelPreisdarstellung
            // 
            resources.ApplyResources(tableLayoutPanelPreisdarstellung, "tableLayoutPanelPreisdarstellung");
            tableLayoutPanelPreisdarstellung.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelPreisdarstellung.Controls.Add(checkBoxGefaehrdungBold, 3, 3);
            tableLayoutPanelPreisdarstellung.Controls.Add(checkBoxMassnahmeColor, 0, 4);
            tableLayoutPanelPreisdarstellung.Controls.Add(checkBoxGefaehrdungColor, 0, 3);
            tableLayoutPanelPreisdarstellung.Controls.Add(buttonFontPositionWindows, 2, 0);
            tableLayoutPanelPreisdarstellung.Controls.Add(checkBoxGridlines, 2, 1);
            tableLayoutPanelPreisdarstellung.Controls.Add(colorPickEditLeistung, 1, 2);
            tableLayoutPanelPreisdarstellung.Controls.Add(colorPickEditGefaehrdung, 1, 3);
            tableLayoutPanelPreisdarstellung.Controls.Add(colorPickEditMassnahme, 1, 4);
            tableLayoutPanelPreisdarstellung.Controls.Add(checkBoxLeistungColor, 0, 2);
            tableLayoutPanelPreisdarstellung.Controls.Add(checkBoxLeistungBold, 3, 2);
            tableLayoutPanelPreisdarstellung.Controls.Add(checkBoxMassnahmeBold, 3, 4);
            tableLayoutPanelPreisdarstellung.Controls.Add(numberSeparatorControlMengen, 0, 0);
            tableLayoutPanelPreisdarstellung.Name = "tableLayoutPanelPreisdarstellung";
            // 
            // checkBoxGefaehrdungBold
            // 
            resources.ApplyResources(checkBoxGefaehrdungBold, "checkBoxGefaehrdungBold");
            checkBoxGefaehrdungBold.Name = "checkBoxGefaehrdungBold";
            checkBoxGefaehrdungBold.UseVisualStyleBackColor = true;
            // 
            // checkBoxMassnahmeColor
            // 
            resources.ApplyResources(checkBoxMassnahmeColor, "checkBoxMassnahmeColor");
            checkBoxMassnahmeColor.Name = "checkBoxMassnahmeColor";
            checkBoxMassnahmeColor.UseVisualStyleBackColor = true;
            checkBoxMassnahmeColor.CheckedChanged += checkBoxColor_CheckedChanged;
            // 
            // checkBoxGefaehrdungColor
            // 
            resources.ApplyResources(checkBoxGefaehrdungColor, "checkBoxGefaehrdungColor");
            checkBoxGefaehrdungColor.Name = "checkBoxGefaehrdungColor";
            checkBoxGefaehrdungColor.UseVisualStyleBackColor = true;
            checkBoxGefaehrdungColor.CheckedChanged += checkBoxColor_CheckedChanged;
            // 
            // buttonFontPositionWindows
            // 
            resources.ApplyResources(buttonFontPositionWindows, "buttonFontPositionWindows");
            buttonFontPositionWindows.Name = "buttonFontPositionWindows";
            buttonFontPositionWindows.UseVisualStyleBackColor = true;
            buttonFontPositionWindows.Click += buttonFontMainWindows_Click;
            // 
            // checkBoxGridlines
            // 
            resources.ApplyResources(checkBoxGridlines, "checkBoxGridlines");
            checkBoxGridlines.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxGridlines.AutoSize = true;
            checkBoxGridlines.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxGridlines.Name = "checkBoxGridlines";
            checkBoxGridlines.UseVisualStyleBackColor = true;
            // 
            // colorPickEditLeistung
            // 
            tableLayoutPanelPreisdarstellung.SetColumnSpan(colorPickEditLeistung, 2);
            resources.ApplyResources(colorPickEditLeistung, "colorPickEditLeistung");
            colorPickEditLeistung.Name = "colorPickEditLeistung";
            colorPickEditLeistung.Properties.AutomaticColor = System.Drawing.Color.Black;
            colorPickEditLeistung.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("colorPickEditLeistung.Properties.Buttons")) });
            colorPickEditLeistung.Properties.ShowSystemColors = false;
            colorPickEditLeistung.Properties.ShowWebColors = false;
            // 
            // colorPickEditGefaehrdung
            // 
            tableLayoutPanelPreisdarstellung.SetColumnSpan(colorPickEditGefaehrdung, 2);
            resources.ApplyResources(colorPickEditGefaehrdung, "colorPickEditGefaehrdung");
            colorPickEditGefaehrdung.Name = "colorPickEditGefaehrdung";
            colorPickEditGefaehrdung.Properties.AutomaticColor = System.Drawing.Color.Black;
            colorPickEditGefaehrdung.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("colorPickEditGefaehrdung.Properties.Buttons")) });
            colorPickEditGefaehrdung.Properties.ShowSystemColors = false;
            colorPickEditGefaehrdung.Properties.ShowWebColors = false;
            // 
            // colorPickEditMassnahme
            // 
            tableLayoutPanelPreisdarstellung.SetColumnSpan(colorPickEditMassnahme, 2);
            resources.ApplyResources(colorPickEditMassnahme, "colorPickEditMassnahme");
            colorPickEditMassnahme.Name = "colorPickEditMassnahme";
            colorPickEditMassnahme.Properties.AutomaticColor = System.Drawing.Color.Black;
            colorPickEditMassnahme.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("colorPickEditMassnahme.Properties.Buttons")) });
            colorPickEditMassnahme.Properties.ShowSystemColors = false;
            colorPickEditMassnahme.Properties.ShowWebColors = false;
            // 
            // checkBoxLeistungColor
            // 
            resources.ApplyResources(checkBoxLeistungColor, "checkBoxLeistungColor");
            checkBoxLeistungColor.Name = "checkBoxLeistungColor";
            checkBoxLeistungColor.UseVisualStyleBackColor = true;
            checkBoxLeistungColor.CheckedChanged += checkBoxColor_CheckedChanged;
            // 
            // checkBoxLeistungBold
            // 
            resources.ApplyResources(checkBoxLeistungBold, "checkBoxLeistungBold");
            checkBoxLeistungBold.Name = "checkBoxLeistungBold";
            checkBoxLeistungBold.UseVisualStyleBackColor = true;
            // 
            // checkBoxMassnahmeBold
            // 
            resources.ApplyResources(checkBoxMassnahmeBold, "checkBoxMassnahmeBold");
            checkBoxMassnahmeBold.Name = "checkBoxMassnahmeBold";
            checkBoxMassnahmeBold.UseVisualStyleBackColor = true;
            // 
            // numberSeparatorControlMengen
            // 
            tableLayoutPanelPreisdarstellung.SetColumnSpan(numberSeparatorControlMengen, 2);
            resources.ApplyResources(numberSeparatorControlMengen, "numberSeparatorControlMengen");
            numberSeparatorControlMengen.Mode = AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorMode.NumberFormat;
            numberSeparatorControlMengen.Name = "numberSeparatorControlMengen";
            tableLayoutPanelPreisdarstellung.SetRowSpan(numberSeparatorControlMengen, 2);
            // 
            // groupBoxGeneral
            // 
            groupBoxGeneral.Controls.Add(tableLayoutPanelGeneral);
            resources.ApplyResources(groupBoxGeneral, "groupBoxGeneral");
            groupBoxGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxGeneral.Margin = new System.Windows.Forms.Padding(3);
            groupBoxGeneral.Name = "groupBoxGeneral";
            groupBoxGeneral.Padding = new System.Windows.Forms.Padding(3);
            groupBoxGeneral.TabStop = false;
            // 
            // tableLayoutPanelGeneral
            // 
            tableLayoutPanelGeneral.ColumnCount = 2;
            tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            tableLayoutPanelGeneral.Controls.Add(groupBoxAutoSave, 0, 0);
            tableLayoutPanelGeneral.Controls.Add(groupBoxRecentProjects, 1, 0);
            tableLayoutPanelGeneral.Controls.Add(buttonFontLangtextWindows, 0, 1);
            tableLayoutPanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelGeneral.Location = new System.Drawing.Point(3, 20);
            tableLayoutPanelGeneral.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelGeneral.Name = "tableLayoutPanelGeneral";
            tableLayoutPanelGeneral.RowCount = 3;
            tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelGeneral.Size = new System.Drawing.Size(698, 110);
            tableLayoutPanelGeneral.TabIndex = 0;
            // 
            // groupBoxRecentProjects
            // 
            groupBoxRecentProjects.Controls.Add(tableLayoutPanelRecentProjects);
            resources.ApplyResources(groupBoxRecentProjects, "groupBoxRecentProjects");
            groupBoxRecentProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxRecentProjects.Margin = new System.Windows.Forms.Padding(3);
            groupBoxRecentProjects.Name = "groupBoxRecentProjects";
            groupBoxRecentProjects.Padding = new System.Windows.Forms.Padding(3);
            groupBoxRecentProjects.TabStop = false;
            // 
            // tableLayoutPanelRecentProjects
            // 
            tableLayoutPanelRecentProjects.ColumnCount = 2;
            tableLayoutPanelRecentProjects.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelRecentProjects.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanelRecentProjects.Controls.Add(label3, 0, 0);
            tableLayoutPanelRecentProjects.Controls.Add(numericUpDownLastProjects, 1, 0);
            tableLayoutPanelRecentProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelRecentProjects.Location = new System.Drawing.Point(3, 20);
            tableLayoutPanelRecentProjects.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelRecentProjects.Name = "tableLayoutPanelRecentProjects";
            tableLayoutPanelRecentProjects.RowCount = 2;
            tableLayoutPanelRecentProjects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelRecentProjects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelRecentProjects.Size = new System.Drawing.Size(412, 54);
            tableLayoutPanelRecentProjects.TabIndex = 0;
            // 
            // numericUpDownLastProjects
            // 
            resources.ApplyResources(numericUpDownLastProjects, "numericUpDownLastProjects");
            numericUpDownLastProjects.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            numericUpDownLastProjects.Name = "numericUpDownLastProjects";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label3.Name = "label3";
            // 
            // buttonFontLangtextWindows
            // 
            resources.ApplyResources(buttonFontLangtextWindows, "buttonFontLangtextWindows");
            buttonFontLangtextWindows.Anchor = System.Windows.Forms.AnchorStyles.Left;
            buttonFontLangtextWindows.Name = "buttonFontLangtextWindows";
            buttonFontLangtextWindows.Role = LanbeVio.UiControls.ButtonRole.SecondaryDestructive;
            buttonFontLangtextWindows.UseVisualStyleBackColor = true;
            buttonFontLangtextWindows.Click += buttonFontLangtextWindows_Click;
            // 
            // groupBoxAutoSave
            // 
            groupBoxAutoSave.Controls.Add(tableLayoutPanelAutoSave);
            resources.ApplyResources(groupBoxAutoSave, "groupBoxAutoSave");
            groupBoxAutoSave.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxAutoSave.Margin = new System.Windows.Forms.Padding(3);
            groupBoxAutoSave.Name = "groupBoxAutoSave";
            groupBoxAutoSave.Padding = new System.Windows.Forms.Padding(3);
            groupBoxAutoSave.TabStop = false;
            // 
            // tableLayoutPanelAutoSave
            // 
            tableLayoutPanelAutoSave.ColumnCount = 2;
            tableLayoutPanelAutoSave.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelAutoSave.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanelAutoSave.Controls.Add(labelAutosave, 0, 0);
            tableLayoutPanelAutoSave.Controls.Add(numericUpDownAutosave, 1, 0);
            tableLayoutPanelAutoSave.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelAutoSave.Location = new System.Drawing.Point(3, 20);
            tableLayoutPanelAutoSave.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelAutoSave.Name = "tableLayoutPanelAutoSave";
            tableLayoutPanelAutoSave.RowCount = 2;
            tableLayoutPanelAutoSave.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelAutoSave.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelAutoSave.Size = new System.Drawing.Size(273, 54);
            tableLayoutPanelAutoSave.TabIndex = 0;
            // 
            // numericUpDownAutosave
            // 
            resources.ApplyResources(numericUpDownAutosave, "numericUpDownAutosave");
            numericUpDownAutosave.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            numericUpDownAutosave.Name = "numericUpDownAutosave";
            // 
            // labelAutosave
            // 
            resources.ApplyResources(labelAutosave, "labelAutosave");
            labelAutosave.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelAutosave.Name = "labelAutosave";
            // 
            // groupBoxProfileProgram
            // 
            groupBoxProfileProgram.Controls.Add(tableLayoutPanelProfile);
            resources.ApplyResources(groupBoxProfileProgram, "groupBoxProfileProgram");
            groupBoxProfileProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxProfileProgram.Margin = new System.Windows.Forms.Padding(3);
            groupBoxProfileProgram.Name = "groupBoxProfileProgram";
            groupBoxProfileProgram.Padding = new System.Windows.Forms.Padding(3);
            groupBoxProfileProgram.TabStop = false;
            // 
            // tableLayoutPanelProfile
            // 
            tableLayoutPanelProfile.ColumnCount = 4;
            tableLayoutPanelProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            tableLayoutPanelProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
            tableLayoutPanelProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 186F));
            tableLayoutPanelProfile.Controls.Add(textBoxConfig, 0, 0);
            tableLayoutPanelProfile.Controls.Add(buttonLoadConfig, 1, 0);
            tableLayoutPanelProfile.Controls.Add(buttonSaveConfigProgram, 2, 0);
            tableLayoutPanelProfile.Controls.Add(buttonResetToDefault, 3, 0);
            tableLayoutPanelProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelProfile.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            tableLayoutPanelProfile.Location = new System.Drawing.Point(3, 20);
            tableLayoutPanelProfile.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelProfile.Name = "tableLayoutPanelProfile";
            tableLayoutPanelProfile.RowCount = 1;
            tableLayoutPanelProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelProfile.Size = new System.Drawing.Size(698, 41);
            tableLayoutPanelProfile.TabIndex = 0;
            // 
            // textBoxConfig
            // 
            textBoxConfig.DelayedTextChangedTimeout = 3000;
            textBoxConfig.InputMask = LanbeVio.UiControls.TextBoxInputMask.Anything;
            resources.ApplyResources(textBoxConfig, "textBoxConfig");
            textBoxConfig.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxConfig.Name = "textBoxConfig";
            textBoxConfig.ReadOnly = true;
            // 
            // buttonResetToDefault
            // 
            resources.ApplyResources(buttonResetToDefault, "buttonResetToDefault");
            buttonResetToDefault.Anchor = System.Windows.Forms.AnchorStyles.None;
            buttonResetToDefault.Name = "buttonResetToDefault";
            buttonResetToDefault.Role = LanbeVio.UiControls.ButtonRole.SecondaryDestructive;
            buttonResetToDefault.Role = LanbeVio.UiControls.ButtonRole.SecondaryDestructive;
            buttonResetToDefault.UseVisualStyleBackColor = true;
            buttonResetToDefault.Click += buttonResetToDefault_Click;
            // 
            // buttonLoadConfig
            // 
            resources.ApplyResources(buttonLoadConfig, "buttonLoadConfig");
            buttonLoadConfig.Anchor = System.Windows.Forms.AnchorStyles.None;
            buttonLoadConfig.Name = "buttonLoadConfig";
            buttonLoadConfig.Text = "";
            buttonLoadConfig.ResetMargin();
            buttonLoadConfig.ResetSize();
            buttonLoadConfig.UseVisualStyleBackColor = true;
            buttonLoadConfig.Click += buttonLoadConfig_Click;
            // 
            // buttonSaveConfigProgram
            // 
            resources.ApplyResources(buttonSaveConfigProgram, "buttonSaveConfigProgram");
            buttonSaveConfigProgram.Anchor = System.Windows.Forms.AnchorStyles.None;
            buttonSaveConfigProgram.Name = "buttonSaveConfigProgram";
            buttonSaveConfigProgram.Role = LanbeVio.UiControls.ButtonRole.Secondary;
            buttonSaveConfigProgram.UseVisualStyleBackColor = true;
            buttonSaveConfigProgram.Click += buttonSaveConfigAll_Click;
            // 
            // tableLayoutPanelMain
            // 
            resources.ApplyResources(tableLayoutPanelMain, "tableLayoutPanelMain");
            tableLayoutPanelMain.Controls.Add(tableLayoutPanel3, 0, 1);
            tableLayoutPanelMain.Controls.Add(tabControl, 0, 0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // tabControl
            // 
            tabControl.Controls.Add(tabPageGeneral);
            tabControl.Controls.Add(tabPagePath);
            resources.ApplyResources(tabControl, "tabControl");
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            // 
            // tabPageGeneral
            // 
            tabPageGeneral.Controls.Add(tableLayoutPanelGeneralTab);
            resources.ApplyResources(tabPageGeneral, "tabPageGeneral");
            tabPageGeneral.Name = "tabPageGeneral";
            tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // tabPagePath
            // 
            resources.ApplyResources(tabPagePath, "tabPagePath");
            tabPagePath.Name = "tabPagePath";
            tabPagePath.UseVisualStyleBackColor = true;
            // 
            // FormSiGeOptions
            // 
            AcceptButton = buttonOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            Controls.Add(tableLayoutPanelMain);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSiGeOptions";
            FormClosing += FormAdvancedOptions_FormClosing;
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanelGeneralTab.ResumeLayout(false);
            groupBoxTemplatePre.ResumeLayout(false);
            tableLayoutPanelTemplatePre.ResumeLayout(false);
            tableLayoutPanelTemplatePre.PerformLayout();
            groupBoxContactDb.ResumeLayout(false);
            tableLayoutPanelContactDb.ResumeLayout(false);
            tableLayoutPanelContactDb.PerformLayout();
            groupBoxTableSettings.ResumeLayout(false);
            tableLayoutPanelPreisdarstellung.ResumeLayout(false);
            tableLayoutPanelPreisdarstellung.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)colorPickEditLeistung.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)colorPickEditGefaehrdung.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)colorPickEditMassnahme.Properties).EndInit();
            groupBoxGeneral.ResumeLayout(false);
            tableLayoutPanelGeneral.ResumeLayout(false);
            groupBoxRecentProjects.ResumeLayout(false);
            tableLayoutPanelRecentProjects.ResumeLayout(false);
            tableLayoutPanelRecentProjects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownLastProjects).EndInit();
            groupBoxAutoSave.ResumeLayout(false);
            tableLayoutPanelAutoSave.ResumeLayout(false);
            tableLayoutPanelAutoSave.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownAutosave).EndInit();
            groupBoxProfileProgram.ResumeLayout(false);
            tableLayoutPanelProfile.ResumeLayout(false);
            tableLayoutPanelProfile.PerformLayout();
            tableLayoutPanelMain.ResumeLayout(false);
            tabControl.ResumeLayout(false);
            tabPageGeneral.ResumeLayout(false);
            tabPagePath.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogOutputPathSelect;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialogConfig;
        private System.Windows.Forms.SaveFileDialog saveFileDialogConfig;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGeneralTab;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBoxTemplatePre;
        private System.Windows.Forms.Label labelTemplatePreFuture;
        private System.Windows.Forms.Label labelTemplatePreSiGe;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTemplatePre;
        private LanbeVio.UiControls.AvaPenButton buttonTemplatePreFuture;
        private LanbeVio.UiControls.AvaPenButton buttonTemplatePreSiGe;
        private System.Windows.Forms.GroupBox groupBoxContactDb;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContactDb;
        private LanbeVio.UiControls.AvaPenButton buttonContactDb;
        private System.Windows.Forms.GroupBox groupBoxTableSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPreisdarstellung;
        private System.Windows.Forms.CheckBox checkBoxGefaehrdungBold;
        private System.Windows.Forms.CheckBox checkBoxMassnahmeColor;
        private System.Windows.Forms.CheckBox checkBoxGefaehrdungColor;
        private LanbeVio.UiControls.AvaButton buttonFontPositionWindows;
        private System.Windows.Forms.CheckBox checkBoxGridlines;
        private DevExpress.XtraEditors.ColorPickEdit colorPickEditLeistung;
        private DevExpress.XtraEditors.ColorPickEdit colorPickEditGefaehrdung;
        private DevExpress.XtraEditors.ColorPickEdit colorPickEditMassnahme;
        private System.Windows.Forms.CheckBox checkBoxLeistungColor;
        private System.Windows.Forms.CheckBox checkBoxLeistungBold;
        private System.Windows.Forms.CheckBox checkBoxMassnahmeBold;
        private System.Windows.Forms.GroupBox groupBoxGeneral;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGeneral;
        private System.Windows.Forms.GroupBox groupBoxRecentProjects;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRecentProjects;
        private System.Windows.Forms.NumericUpDown numericUpDownLastProjects;
        private System.Windows.Forms.Label label3;
        private LanbeVio.UiControls.AvaButton buttonFontLangtextWindows;
        private System.Windows.Forms.GroupBox groupBoxAutoSave;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAutoSave;
        private System.Windows.Forms.NumericUpDown numericUpDownAutosave;
        private System.Windows.Forms.Label labelAutosave;
        private LanbeVio.UiControls.AvaButton buttonOK;
        private System.Windows.Forms.GroupBox groupBoxProfileProgram;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelProfile;
        private LanbeVio.UiControls.AvaButton buttonResetToDefault;
        private LanbeVio.UiControls.AvaPenButton buttonLoadConfig;
        private LanbeVio.UiControls.AvaButton buttonSaveConfigProgram;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPagePath;
        private AVALibrary.Selectors.UserPathProfile.AvaPathSettings avaPathSettings;
        private AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl numberSeparatorControlMengen;
        private LanbeVio.UiControls.SydanixTextBox textBoxTemplatePreFuture;
        private LanbeVio.UiControls.SydanixTextBox textBoxTemplatePreSiGe;
        private LanbeVio.UiControls.SydanixTextBox textBoxContactDb;
        private LanbeVio.UiControls.SydanixTextBox textBoxConfig;
    }
}
