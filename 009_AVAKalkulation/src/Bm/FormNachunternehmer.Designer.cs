namespace AVAKalkulation.Bm
{
	partial class FormNachunternehmer
	{
		private System.ComponentModel.IContainer components = null!;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.FlowLayoutPanel buttonPanel;
		private LanbeVio.UiControls.AbisTextBox textBoxName;
		private LanbeVio.UiControls.AbisTextBox textBoxBezeichnung;
		private System.Windows.Forms.Label labelNumber;
		private System.Windows.Forms.Label labelBezeichnung;
		private AVALibrary.PreisUi.PreisInputControl preisInputControl;
		private System.Windows.Forms.GroupBox groupBoxZuschlagLohn;
		private System.Windows.Forms.RadioButton radioButtonZuschlagLohnManuell;
		private System.Windows.Forms.RadioButton radioButtonZuschlagLohnK2Ref;
		private LanbeVio.UiControls.AvaButton buttonOkay;
		private System.Windows.Forms.GroupBox groupBoxPreis;
		private System.Windows.Forms.RadioButton radioButtonFestpreis;
		private System.Windows.Forms.RadioButton radioButtonSumme;
		private LanbeVio.UiControls.AvaButton buttonCancel;
		private KRefSelector kRefSelectorK2Lohn;
		private System.Windows.Forms.Label labelZuschlag;
		private LanbeVio.UiControls.AbisPercentTextBox textBoxZuschlagLohn;
		private System.Windows.Forms.Label labelZuschlagSonstiges;
		private System.Windows.Forms.GroupBox groupBoxZuschlagSonstiges;
		private System.Windows.Forms.RadioButton radioButtonZuschlagSonstigesManuell;
		private System.Windows.Forms.RadioButton radioButtonZuschlagSonstigesK2Ref;
		private KRefSelector kRefSelectorK2Sonstiges;
		private LanbeVio.UiControls.AbisPercentTextBox textBoxZuschlagSonstiges;
		private System.Windows.Forms.GroupBox groupBoxAufteilung;
		private LanbeVio.UiControls.AbisMengenTextBox textBoxAufteilungLohn;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private LanbeVio.UiControls.AbisMengenTextBox textBoxAufteilungSonstiges;
		private System.Windows.Forms.GroupBox groupBoxSumme;
		private LanbeVio.UiControls.AbisPriceTextBox textBoxSumme;
		private LanbeVio.UiControls.AvaErrorProvider avaErrorProvider;
		private System.Windows.Forms.Label labelEinheit;
		private System.Windows.Forms.Label labelAnmerkung;
		private LanbeVio.UiControls.AbisTextBox textBoxEinheit;
		private LanbeVio.UiControls.AbisTextBox textBoxAnmerkung;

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
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.labelZuschlagSonstiges = new System.Windows.Forms.Label();
			this.groupBoxZuschlagSonstiges = new System.Windows.Forms.GroupBox();
			this.radioButtonZuschlagSonstigesManuell = new System.Windows.Forms.RadioButton();
			this.radioButtonZuschlagSonstigesK2Ref = new System.Windows.Forms.RadioButton();
			this.kRefSelectorK2Sonstiges = new AVAKalkulation.Bm.KRefSelector();
			this.buttonCancel = new LanbeVio.UiControls.AvaButton();
			this.groupBoxZuschlagLohn = new System.Windows.Forms.GroupBox();
			this.radioButtonZuschlagLohnManuell = new System.Windows.Forms.RadioButton();
			this.radioButtonZuschlagLohnK2Ref = new System.Windows.Forms.RadioButton();
			this.textBoxBezeichnung = new LanbeVio.UiControls.AbisTextBox();
			this.textBoxName = new LanbeVio.UiControls.AbisTextBox();
			this.labelNumber = new System.Windows.Forms.Label();
			this.labelBezeichnung = new System.Windows.Forms.Label();
			this.preisInputControl = new AVALibrary.PreisUi.PreisInputControl();
			this.buttonOkay = new LanbeVio.UiControls.AvaButton();
			this.groupBoxPreis = new System.Windows.Forms.GroupBox();
			this.radioButtonFestpreis = new System.Windows.Forms.RadioButton();
			this.radioButtonSumme = new System.Windows.Forms.RadioButton();
			this.kRefSelectorK2Lohn = new AVAKalkulation.Bm.KRefSelector();
			this.labelZuschlag = new System.Windows.Forms.Label();
			this.textBoxZuschlagLohn = new LanbeVio.UiControls.AbisPercentTextBox();
			this.textBoxZuschlagSonstiges = new LanbeVio.UiControls.AbisPercentTextBox();
			this.groupBoxAufteilung = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxAufteilungSonstiges = new LanbeVio.UiControls.AbisMengenTextBox();
			this.textBoxAufteilungLohn = new LanbeVio.UiControls.AbisMengenTextBox();
			this.groupBoxSumme = new System.Windows.Forms.GroupBox();
			this.textBoxSumme = new LanbeVio.UiControls.AbisPriceTextBox();
			this.labelEinheit = new System.Windows.Forms.Label();
			this.textBoxEinheit = new LanbeVio.UiControls.AbisTextBox();
			this.labelAnmerkung = new System.Windows.Forms.Label();
			this.textBoxAnmerkung = new LanbeVio.UiControls.AbisTextBox();
			this.avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
			this.tableLayoutPanel.SuspendLayout();
			this.buttonPanel.SuspendLayout();
			this.groupBoxZuschlagSonstiges.SuspendLayout();
			this.groupBoxZuschlagLohn.SuspendLayout();
			this.groupBoxPreis.SuspendLayout();
			this.groupBoxAufteilung.SuspendLayout();
			this.groupBoxSumme.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 4;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
			this.tableLayoutPanel.Controls.Add(this.labelZuschlagSonstiges, 0, 11);
			this.tableLayoutPanel.Controls.Add(this.groupBoxZuschlagSonstiges, 0, 10);
			this.tableLayoutPanel.Controls.Add(this.kRefSelectorK2Sonstiges, 2, 10);
			this.tableLayoutPanel.Controls.Add(this.buttonPanel, 0, 13);
			this.tableLayoutPanel.Controls.Add(this.groupBoxZuschlagLohn, 0, 8);
			this.tableLayoutPanel.Controls.Add(this.textBoxBezeichnung, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.textBoxName, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.labelNumber, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.labelBezeichnung, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.preisInputControl, 0, 6);
			this.tableLayoutPanel.Controls.Add(this.groupBoxPreis, 0, 5);
			this.tableLayoutPanel.Controls.Add(this.kRefSelectorK2Lohn, 2, 8);
			this.tableLayoutPanel.Controls.Add(this.labelZuschlag, 0, 9);
			this.tableLayoutPanel.Controls.Add(this.textBoxZuschlagLohn, 1, 9);
			this.tableLayoutPanel.Controls.Add(this.textBoxZuschlagSonstiges, 1, 11);
			this.tableLayoutPanel.Controls.Add(this.groupBoxAufteilung, 2, 6);
			this.tableLayoutPanel.Controls.Add(this.groupBoxSumme, 2, 5);
			this.tableLayoutPanel.Controls.Add(this.labelEinheit, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.textBoxEinheit, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.labelAnmerkung, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.textBoxAnmerkung, 1, 3);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 14;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel.Size = new System.Drawing.Size(581, 492);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// buttonPanel
			// 
			this.buttonPanel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.buttonPanel.AutoSize = true;
			this.buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel.SetColumnSpan(this.buttonPanel, 4);
			this.buttonPanel.Controls.Add(this.buttonOkay);
			this.buttonPanel.Controls.Add(this.buttonCancel);
			this.buttonPanel.Location = new System.Drawing.Point(369, 462);
			this.buttonPanel.Margin = new System.Windows.Forms.Padding(0);
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(212, 30);
			this.buttonPanel.TabIndex = 21;
			this.buttonPanel.WrapContents = false;
			// 
			// labelZuschlagSonstiges
			// 
			this.labelZuschlagSonstiges.AutoSize = true;
			this.labelZuschlagSonstiges.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelZuschlagSonstiges.Location = new System.Drawing.Point(3, 423);
			this.labelZuschlagSonstiges.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.labelZuschlagSonstiges.Name = "labelZuschlagSonstiges";
			this.labelZuschlagSonstiges.Size = new System.Drawing.Size(88, 30);
			this.labelZuschlagSonstiges.TabIndex = 19;
			this.labelZuschlagSonstiges.Text = "Zuschlag [%]";
			this.labelZuschlagSonstiges.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBoxZuschlagSonstiges
			// 
			this.tableLayoutPanel.SetColumnSpan(this.groupBoxZuschlagSonstiges, 2);
			this.groupBoxZuschlagSonstiges.Controls.Add(this.radioButtonZuschlagSonstigesManuell);
			this.groupBoxZuschlagSonstiges.Controls.Add(this.radioButtonZuschlagSonstigesK2Ref);
			this.groupBoxZuschlagSonstiges.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxZuschlagSonstiges.Location = new System.Drawing.Point(3, 382);
			this.groupBoxZuschlagSonstiges.Margin = new System.Windows.Forms.Padding(3);
			this.groupBoxZuschlagSonstiges.Name = "groupBoxZuschlagSonstiges";
			this.groupBoxZuschlagSonstiges.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.groupBoxZuschlagSonstiges.Size = new System.Drawing.Size(248, 38);
			this.groupBoxZuschlagSonstiges.TabIndex = 17;
			this.groupBoxZuschlagSonstiges.TabStop = false;
			this.groupBoxZuschlagSonstiges.Text = "Zuschlag Sonstiges";
			// 
			// radioButtonZuschlagSonstigesManuell
			// 
			this.radioButtonZuschlagSonstigesManuell.AutoSize = true;
			this.radioButtonZuschlagSonstigesManuell.Checked = true;
			this.radioButtonZuschlagSonstigesManuell.Location = new System.Drawing.Point(49, 16);
			this.radioButtonZuschlagSonstigesManuell.Margin = new System.Windows.Forms.Padding(3);
			this.radioButtonZuschlagSonstigesManuell.Name = "radioButtonZuschlagSonstigesManuell";
			this.radioButtonZuschlagSonstigesManuell.Size = new System.Drawing.Size(119, 19);
			this.radioButtonZuschlagSonstigesManuell.TabIndex = 6;
			this.radioButtonZuschlagSonstigesManuell.TabStop = true;
			this.radioButtonZuschlagSonstigesManuell.Text = "Manuelle Eingabe";
			this.radioButtonZuschlagSonstigesManuell.UseVisualStyleBackColor = true;
			this.radioButtonZuschlagSonstigesManuell.CheckedChanged += new System.EventHandler(this.radioButtonZuschlagSonstigesManuell_CheckedChanged);
			// 
			// radioButtonZuschlagSonstigesK2Ref
			// 
			this.radioButtonZuschlagSonstigesK2Ref.AutoSize = true;
			this.radioButtonZuschlagSonstigesK2Ref.Location = new System.Drawing.Point(184, 16);
			this.radioButtonZuschlagSonstigesK2Ref.Margin = new System.Windows.Forms.Padding(3);
			this.radioButtonZuschlagSonstigesK2Ref.Name = "radioButtonZuschlagSonstigesK2Ref";
			this.radioButtonZuschlagSonstigesK2Ref.Size = new System.Drawing.Size(61, 19);
			this.radioButtonZuschlagSonstigesK2Ref.TabIndex = 7;
			this.radioButtonZuschlagSonstigesK2Ref.Text = "von K2";
			this.radioButtonZuschlagSonstigesK2Ref.UseVisualStyleBackColor = true;
			this.radioButtonZuschlagSonstigesK2Ref.Click += new System.EventHandler(this.radioButtonZuschlagSonstigesK2Ref_CheckedChanged);
			// 
			// kRefSelectorK2Sonstiges
			// 
			this.tableLayoutPanel.SetColumnSpan(this.kRefSelectorK2Sonstiges, 2);
			this.kRefSelectorK2Sonstiges.Enabled = false;
			this.kRefSelectorK2Sonstiges.Location = new System.Drawing.Point(260, 388);
			this.kRefSelectorK2Sonstiges.Margin = new System.Windows.Forms.Padding(4, 9, 4, 3);
			this.kRefSelectorK2Sonstiges.Name = "kRefSelectorK2Sonstiges";
			this.kRefSelectorK2Sonstiges.Size = new System.Drawing.Size(222, 31);
			this.kRefSelectorK2Sonstiges.TabIndex = 18;
			this.kRefSelectorK2Sonstiges.Value = null;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(109, 3);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 22;
			this.buttonCancel.Text = "Abbrechen";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// groupBoxZuschlagLohn
			// 
			this.tableLayoutPanel.SetColumnSpan(this.groupBoxZuschlagLohn, 2);
			this.groupBoxZuschlagLohn.Controls.Add(this.radioButtonZuschlagLohnManuell);
			this.groupBoxZuschlagLohn.Controls.Add(this.radioButtonZuschlagLohnK2Ref);
			this.groupBoxZuschlagLohn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxZuschlagLohn.Location = new System.Drawing.Point(3, 308);
			this.groupBoxZuschlagLohn.Margin = new System.Windows.Forms.Padding(3);
			this.groupBoxZuschlagLohn.Name = "groupBoxZuschlagLohn";
			this.groupBoxZuschlagLohn.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.groupBoxZuschlagLohn.Size = new System.Drawing.Size(248, 38);
			this.groupBoxZuschlagLohn.TabIndex = 10;
			this.groupBoxZuschlagLohn.TabStop = false;
			this.groupBoxZuschlagLohn.Text = "Zuschlag Lohn";
			// 
			// radioButtonZuschlagLohnManuell
			// 
			this.radioButtonZuschlagLohnManuell.AutoSize = true;
			this.radioButtonZuschlagLohnManuell.Checked = true;
			this.radioButtonZuschlagLohnManuell.Location = new System.Drawing.Point(49, 16);
			this.radioButtonZuschlagLohnManuell.Margin = new System.Windows.Forms.Padding(3);
			this.radioButtonZuschlagLohnManuell.Name = "radioButtonZuschlagLohnManuell";
			this.radioButtonZuschlagLohnManuell.Size = new System.Drawing.Size(119, 19);
			this.radioButtonZuschlagLohnManuell.TabIndex = 6;
			this.radioButtonZuschlagLohnManuell.TabStop = true;
			this.radioButtonZuschlagLohnManuell.Text = "Manuelle Eingabe";
			this.radioButtonZuschlagLohnManuell.UseVisualStyleBackColor = true;
			this.radioButtonZuschlagLohnManuell.CheckedChanged += new System.EventHandler(this.radioButtonZuschlagLohnManuell_CheckedChanged);
			// 
			// radioButtonZuschlagLohnK2Ref
			// 
			this.radioButtonZuschlagLohnK2Ref.AutoSize = true;
			this.radioButtonZuschlagLohnK2Ref.Location = new System.Drawing.Point(184, 16);
			this.radioButtonZuschlagLohnK2Ref.Margin = new System.Windows.Forms.Padding(3);
			this.radioButtonZuschlagLohnK2Ref.Name = "radioButtonZuschlagLohnK2Ref";
			this.radioButtonZuschlagLohnK2Ref.Size = new System.Drawing.Size(61, 19);
			this.radioButtonZuschlagLohnK2Ref.TabIndex = 7;
			this.radioButtonZuschlagLohnK2Ref.Text = "von K2";
			this.radioButtonZuschlagLohnK2Ref.UseVisualStyleBackColor = true;
			this.radioButtonZuschlagLohnK2Ref.CheckedChanged += new System.EventHandler(this.radioButtonZuschlagLohnK2Ref_CheckedChanged);
			// 
			// textBoxBezeichnung
			// 
			this.tableLayoutPanel.SetColumnSpan(this.textBoxBezeichnung, 2);
			this.textBoxBezeichnung.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxBezeichnung.InputMask = LanbeVio.UiControls.TextBoxInputMask.Standard;
			this.textBoxBezeichnung.Location = new System.Drawing.Point(97, 33);
			this.textBoxBezeichnung.Margin = new System.Windows.Forms.Padding(3);
			this.textBoxBezeichnung.Name = "textBoxBezeichnung";
			this.textBoxBezeichnung.Size = new System.Drawing.Size(374, 23);
			this.textBoxBezeichnung.TabIndex = 1;
			// 
			// textBoxName
			// 
			this.tableLayoutPanel.SetColumnSpan(this.textBoxName, 2);
			this.textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxName.InputMask = LanbeVio.UiControls.TextBoxInputMask.Standard;
			this.textBoxName.Location = new System.Drawing.Point(97, 3);
			this.textBoxName.Margin = new System.Windows.Forms.Padding(3);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(374, 23);
			this.textBoxName.TabIndex = 0;
			// 
			// labelNumber
			// 
			this.labelNumber.AutoSize = true;
			this.labelNumber.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelNumber.Location = new System.Drawing.Point(3, 0);
			this.labelNumber.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.labelNumber.Name = "labelNumber";
			this.labelNumber.Size = new System.Drawing.Size(88, 30);
			this.labelNumber.TabIndex = 2;
			this.labelNumber.Text = "Name";
			this.labelNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelBezeichnung
			// 
			this.labelBezeichnung.AutoSize = true;
			this.labelBezeichnung.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelBezeichnung.Location = new System.Drawing.Point(3, 30);
			this.labelBezeichnung.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.labelBezeichnung.Name = "labelBezeichnung";
			this.labelBezeichnung.Size = new System.Drawing.Size(88, 30);
			this.labelBezeichnung.TabIndex = 3;
			this.labelBezeichnung.Text = "Bezeichnung";
			this.labelBezeichnung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// preisInputControl
			// 
			this.tableLayoutPanel.SetColumnSpan(this.preisInputControl, 2);
			this.preisInputControl.DecimalDigits = 3;
			this.preisInputControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.preisInputControl.Gesamt = new decimal(new int[] {
            0,
            0,
            0,
            131072});
			this.preisInputControl.Location = new System.Drawing.Point(0, 173);
			this.preisInputControl.Lohn = new decimal(new int[] {
            0,
            0,
            0,
            131072});
			this.preisInputControl.Margin = new System.Windows.Forms.Padding(0);
			this.preisInputControl.Name = "preisInputControl";
			this.preisInputControl.ReadOnly = false;
			this.preisInputControl.Size = new System.Drawing.Size(256, 100);
			this.preisInputControl.Sonstiges = new decimal(new int[] {
            0,
            0,
            0,
            131072});
			this.preisInputControl.TabIndex = 7;
			// 
			// buttonOkay
			// 
			this.buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonOkay.Location = new System.Drawing.Point(3, 3);
			this.buttonOkay.Name = "buttonOkay";
			this.buttonOkay.TabIndex = 21;
			this.buttonOkay.Text = "Okay";
			this.buttonOkay.UseVisualStyleBackColor = true;
			this.buttonOkay.Click += new System.EventHandler(this.buttonOkay_Click);
			// 
			// groupBoxPreis
			// 
			this.tableLayoutPanel.SetColumnSpan(this.groupBoxPreis, 2);
			this.groupBoxPreis.Controls.Add(this.radioButtonFestpreis);
			this.groupBoxPreis.Controls.Add(this.radioButtonSumme);
			this.groupBoxPreis.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxPreis.Location = new System.Drawing.Point(3, 132);
			this.groupBoxPreis.Margin = new System.Windows.Forms.Padding(3);
			this.groupBoxPreis.Name = "groupBoxPreis";
			this.groupBoxPreis.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.groupBoxPreis.Size = new System.Drawing.Size(248, 38);
			this.groupBoxPreis.TabIndex = 3;
			this.groupBoxPreis.TabStop = false;
			this.groupBoxPreis.Text = "Preis";
			// 
			// radioButtonFestpreis
			// 
			this.radioButtonFestpreis.AutoSize = true;
			this.radioButtonFestpreis.Checked = true;
			this.radioButtonFestpreis.Location = new System.Drawing.Point(49, 16);
			this.radioButtonFestpreis.Margin = new System.Windows.Forms.Padding(3);
			this.radioButtonFestpreis.Name = "radioButtonFestpreis";
			this.radioButtonFestpreis.Size = new System.Drawing.Size(71, 19);
			this.radioButtonFestpreis.TabIndex = 6;
			this.radioButtonFestpreis.TabStop = true;
			this.radioButtonFestpreis.Text = "Festpreis";
			this.radioButtonFestpreis.UseVisualStyleBackColor = true;
			this.radioButtonFestpreis.CheckedChanged += new System.EventHandler(this.radioButtonFestpreis_CheckedChanged);
			// 
			// radioButtonSumme
			// 
			this.radioButtonSumme.AutoSize = true;
			this.radioButtonSumme.Location = new System.Drawing.Point(184, 16);
			this.radioButtonSumme.Margin = new System.Windows.Forms.Padding(3);
			this.radioButtonSumme.Name = "radioButtonSumme";
			this.radioButtonSumme.Size = new System.Drawing.Size(66, 19);
			this.radioButtonSumme.TabIndex = 7;
			this.radioButtonSumme.Text = "Summe";
			this.radioButtonSumme.UseVisualStyleBackColor = true;
			this.radioButtonSumme.CheckedChanged += new System.EventHandler(this.radioButtonSumme_CheckedChanged);
			// 
			// kRefSelectorK2Lohn
			// 
			this.tableLayoutPanel.SetColumnSpan(this.kRefSelectorK2Lohn, 2);
			this.kRefSelectorK2Lohn.Enabled = false;
			this.kRefSelectorK2Lohn.Location = new System.Drawing.Point(260, 314);
			this.kRefSelectorK2Lohn.Margin = new System.Windows.Forms.Padding(4, 9, 4, 3);
			this.kRefSelectorK2Lohn.Name = "kRefSelectorK2Lohn";
			this.kRefSelectorK2Lohn.Size = new System.Drawing.Size(222, 31);
			this.kRefSelectorK2Lohn.TabIndex = 13;
			this.kRefSelectorK2Lohn.Value = null;
			// 
			// labelZuschlag
			// 
			this.labelZuschlag.AutoSize = true;
			this.labelZuschlag.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelZuschlag.Location = new System.Drawing.Point(3, 349);
			this.labelZuschlag.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.labelZuschlag.Name = "labelZuschlag";
			this.labelZuschlag.Size = new System.Drawing.Size(88, 30);
			this.labelZuschlag.TabIndex = 15;
			this.labelZuschlag.Text = "Zuschlag [%]";
			this.labelZuschlag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxZuschlagLohn
			// 
			this.textBoxZuschlagLohn.Location = new System.Drawing.Point(97, 352);
			this.textBoxZuschlagLohn.Margin = new System.Windows.Forms.Padding(3);
			this.textBoxZuschlagLohn.Name = "textBoxZuschlagLohn";
			this.textBoxZuschlagLohn.Size = new System.Drawing.Size(104, 23);
			this.textBoxZuschlagLohn.TabIndex = 16;
			this.textBoxZuschlagLohn.Text = "0.0000";
			this.textBoxZuschlagLohn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// textBoxZuschlagSonstiges
			// 
			this.textBoxZuschlagSonstiges.Location = new System.Drawing.Point(97, 426);
			this.textBoxZuschlagSonstiges.Margin = new System.Windows.Forms.Padding(3);
			this.textBoxZuschlagSonstiges.Name = "textBoxZuschlagSonstiges";
			this.textBoxZuschlagSonstiges.Size = new System.Drawing.Size(104, 23);
			this.textBoxZuschlagSonstiges.TabIndex = 20;
			this.textBoxZuschlagSonstiges.Text = "0.0000";
			this.textBoxZuschlagSonstiges.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// groupBoxAufteilung
			// 
			this.groupBoxAufteilung.Controls.Add(this.label2);
			this.groupBoxAufteilung.Controls.Add(this.label1);
			this.groupBoxAufteilung.Controls.Add(this.textBoxAufteilungSonstiges);
			this.groupBoxAufteilung.Controls.Add(this.textBoxAufteilungLohn);
			this.groupBoxAufteilung.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxAufteilung.Location = new System.Drawing.Point(260, 176);
			this.groupBoxAufteilung.Margin = new System.Windows.Forms.Padding(3);
			this.groupBoxAufteilung.Name = "groupBoxAufteilung";
			this.groupBoxAufteilung.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.groupBoxAufteilung.Size = new System.Drawing.Size(211, 94);
			this.groupBoxAufteilung.TabIndex = 5;
			this.groupBoxAufteilung.TabStop = false;
			this.groupBoxAufteilung.Text = "Aufteilung";
			this.groupBoxAufteilung.Visible = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(83, 18);
			this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, 15);
			this.label2.TabIndex = 3;
			this.label2.Text = "Sonstiges";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 18);
			this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 15);
			this.label1.TabIndex = 2;
			this.label1.Text = "Lohn";
			// 
			// textBoxAufteilungSonstiges
			// 
			this.textBoxAufteilungSonstiges.Location = new System.Drawing.Point(86, 37);
			this.textBoxAufteilungSonstiges.Margin = new System.Windows.Forms.Padding(3);
			this.textBoxAufteilungSonstiges.Name = "textBoxAufteilungSonstiges";
			this.textBoxAufteilungSonstiges.Size = new System.Drawing.Size(69, 23);
			this.textBoxAufteilungSonstiges.TabIndex = 1;
			this.textBoxAufteilungSonstiges.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxAufteilungSonstiges.UserInputChanged += new System.EventHandler(this.textBoxAufteilung_UserInputChanged);
			// 
			// textBoxAufteilungLohn
			// 
			this.textBoxAufteilungLohn.Location = new System.Drawing.Point(6, 37);
			this.textBoxAufteilungLohn.Margin = new System.Windows.Forms.Padding(3);
			this.textBoxAufteilungLohn.Name = "textBoxAufteilungLohn";
			this.textBoxAufteilungLohn.Size = new System.Drawing.Size(69, 23);
			this.textBoxAufteilungLohn.TabIndex = 0;
			this.textBoxAufteilungLohn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxAufteilungLohn.UserInputChanged += new System.EventHandler(this.textBoxAufteilung_UserInputChanged);
			// 
			// groupBoxSumme
			// 
			this.groupBoxSumme.Controls.Add(this.textBoxSumme);
			this.groupBoxSumme.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxSumme.Location = new System.Drawing.Point(260, 132);
			this.groupBoxSumme.Margin = new System.Windows.Forms.Padding(3);
			this.groupBoxSumme.Name = "groupBoxSumme";
			this.groupBoxSumme.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.groupBoxSumme.Size = new System.Drawing.Size(211, 38);
			this.groupBoxSumme.TabIndex = 22;
			this.groupBoxSumme.TabStop = false;
			this.groupBoxSumme.Text = "Summe";
			this.groupBoxSumme.Visible = false;
			// 
			// textBoxSumme
			// 
			this.textBoxSumme.Location = new System.Drawing.Point(7, 14);
			this.textBoxSumme.Margin = new System.Windows.Forms.Padding(3);
			this.textBoxSumme.Name = "textBoxSumme";
			this.textBoxSumme.Size = new System.Drawing.Size(104, 24);
			this.textBoxSumme.TabIndex = 4;
			this.textBoxSumme.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxSumme.UserInputChanged += new System.EventHandler(this.textBoxAufteilung_UserInputChanged);
			// 
			// labelEinheit
			// 
			this.labelEinheit.AutoSize = true;
			this.labelEinheit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelEinheit.Location = new System.Drawing.Point(3, 60);
			this.labelEinheit.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.labelEinheit.Name = "labelEinheit";
			this.labelEinheit.Size = new System.Drawing.Size(88, 30);
			this.labelEinheit.TabIndex = 23;
			this.labelEinheit.Text = "Einheit";
			this.labelEinheit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxEinheit
			// 
			this.textBoxEinheit.Location = new System.Drawing.Point(97, 63);
			this.textBoxEinheit.Margin = new System.Windows.Forms.Padding(3);
			this.textBoxEinheit.Name = "textBoxEinheit";
			this.textBoxEinheit.Size = new System.Drawing.Size(152, 23);
			this.textBoxEinheit.TabIndex = 2;
			// 
			// labelAnmerkung
			// 
			this.labelAnmerkung.AutoSize = true;
			this.labelAnmerkung.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelAnmerkung.Location = new System.Drawing.Point(3, 90);
			this.labelAnmerkung.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.labelAnmerkung.Name = "labelAnmerkung";
			this.labelAnmerkung.Size = new System.Drawing.Size(88, 30);
			this.labelAnmerkung.TabIndex = 24;
			this.labelAnmerkung.Text = "Anmerkung";
			this.labelAnmerkung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxAnmerkung
			// 
			this.tableLayoutPanel.SetColumnSpan(this.textBoxAnmerkung, 3);
			this.textBoxAnmerkung.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxAnmerkung.InputMask = LanbeVio.UiControls.TextBoxInputMask.Standard;
			this.textBoxAnmerkung.Location = new System.Drawing.Point(97, 93);
			this.textBoxAnmerkung.Margin = new System.Windows.Forms.Padding(3);
			this.textBoxAnmerkung.Name = "textBoxAnmerkung";
			this.textBoxAnmerkung.Size = new System.Drawing.Size(481, 23);
			this.textBoxAnmerkung.TabIndex = 25;
			// 
			// avaErrorProvider
			// 
			this.avaErrorProvider.ContainerControl = this;
			// 
			// FormNachunternehmer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(581, 492);
			this.Controls.Add(this.tableLayoutPanel);
			this.Margin = new System.Windows.Forms.Padding(3);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(597, 531);
			this.Name = "FormNachunternehmer";
			this.Text = "Nachunternehmerpreis";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNachunternehmer_FormClosing);
			this.Load += new System.EventHandler(this.FormNachunternehmer_Load);
			this.buttonPanel.ResumeLayout(false);
			this.buttonPanel.PerformLayout();
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.groupBoxZuschlagSonstiges.ResumeLayout(false);
			this.groupBoxZuschlagSonstiges.PerformLayout();
			this.groupBoxZuschlagLohn.ResumeLayout(false);
			this.groupBoxZuschlagLohn.PerformLayout();
			this.groupBoxPreis.ResumeLayout(false);
			this.groupBoxPreis.PerformLayout();
			this.groupBoxAufteilung.ResumeLayout(false);
			this.groupBoxAufteilung.PerformLayout();
			this.groupBoxSumme.ResumeLayout(false);
			this.groupBoxSumme.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
