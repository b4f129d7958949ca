namespace Baukoordination.UiControls.Print;

partial class TabPrintSiGeMassnahmen
{
	private System.ComponentModel.IContainer components = null;

	protected override void Dispose(bool disposing)
	{
		if(disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		Baukoordination.DataTypes.SiGeBauteilCollection siGeBauteilCollection1 = new Baukoordination.DataTypes.SiGeBauteilCollection();
		this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
		this.groupBoxTableBtrf = new System.Windows.Forms.GroupBox();
		this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		this.checkBoxBetroffeneGewerke = new System.Windows.Forms.CheckBox();
		this.checkBoxBetroffenheit = new System.Windows.Forms.CheckBox();
		this.checkBoxBetroffeneGewerkeFirma = new System.Windows.Forms.CheckBox();
		this.groupBoxTableZeitplan = new System.Windows.Forms.GroupBox();
		this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
		this.checkBoxPrintZeitraum = new System.Windows.Forms.CheckBox();
		this.checkBoxPrintZeitraumTage = new System.Windows.Forms.CheckBox();
		this.checkBoxPrintZeitraumAnmerkung = new System.Windows.Forms.CheckBox();
		this.groupBoxPositionsdaten = new System.Windows.Forms.GroupBox();
		this.tableLayoutPanelPositionData = new System.Windows.Forms.TableLayoutPanel();
		this.checkBoxGefahren = new System.Windows.Forms.CheckBox();
		this.checkBoxVerantwortlich = new System.Windows.Forms.CheckBox();
		this.checkBoxStichwort = new System.Windows.Forms.CheckBox();
		this.checkBoxLangtext = new System.Windows.Forms.CheckBox();
		this.checkBoxBestimmungen = new System.Windows.Forms.CheckBox();
		this.checkBoxPlaeneUnterlagen = new System.Windows.Forms.CheckBox();
		this.checkBoxLvPositionen = new System.Windows.Forms.CheckBox();
		this.checkBoxLvPositionenStichwort = new System.Windows.Forms.CheckBox();
		this.checkBoxFirmen = new System.Windows.Forms.CheckBox();
		this.checkBoxHinweise = new System.Windows.Forms.CheckBox();
		this.checkBoxBauzeitShort = new System.Windows.Forms.CheckBox();
		this.groupBoxContent = new System.Windows.Forms.GroupBox();
		this.tableLayoutPanePrintOptionContent = new System.Windows.Forms.TableLayoutPanel();
		this.checkBoxOnlyScheduledMassnahmen = new System.Windows.Forms.CheckBox();
		this.radioButtonBauteileAll = new System.Windows.Forms.RadioButton();
		this.radioButtonBauteileSpecific = new System.Windows.Forms.RadioButton();
		this.checkBoxBauteileUnited = new System.Windows.Forms.CheckBox();
		this.bauteilMultiSelectControl = new BauteilMultiSelectControl();
		this.groupBoxNummering = new System.Windows.Forms.GroupBox();
		this.tableLayoutPanelNumbering = new System.Windows.Forms.TableLayoutPanel();
		this.radioButtonContinuedNumbering = new System.Windows.Forms.RadioButton();
		this.radioButtonNoNumbering = new System.Windows.Forms.RadioButton();
		this.radioButtonHierachicalNumbering = new System.Windows.Forms.RadioButton();
		this.tableLayoutPanelRightCol = new System.Windows.Forms.TableLayoutPanel();
		this.groupBoxHeaderFooter = new System.Windows.Forms.GroupBox();
		this.tableLayoutPanelHeaderFooter = new System.Windows.Forms.TableLayoutPanel();
		this.checkBoxSpaltenueberschrift = new System.Windows.Forms.CheckBox();
		this.printOptionDate1 = new AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDate();
		this.groupBoxZusaetze = new System.Windows.Forms.GroupBox();
		this.tableLayoutPanelZusaetze = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanelTableOfContent = new System.Windows.Forms.TableLayoutPanel();
		this.radioButtonTableOfContentsEnd = new System.Windows.Forms.RadioButton();
		this.radioButtonTableOfContentsStart = new System.Windows.Forms.RadioButton();
		this.checkBoxTableOfContentsGefaehrdungen = new System.Windows.Forms.CheckBox();
		this.checkBoxTableOfContents = new System.Windows.Forms.CheckBox();
		this.printOptionDocs = new AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDocs();
		this.printOptionDeckblatt = new AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDeckblatt();
		this.tableLayoutPanelMain.SuspendLayout();
		this.groupBoxTableBtrf.SuspendLayout();
		this.tableLayoutPanel1.SuspendLayout();
		this.groupBoxTableZeitplan.SuspendLayout();
		this.tableLayoutPanel2.SuspendLayout();
		this.groupBoxPositionsdaten.SuspendLayout();
		this.tableLayoutPanelPositionData.SuspendLayout();
		this.groupBoxContent.SuspendLayout();
		this.tableLayoutPanePrintOptionContent.SuspendLayout();
		this.groupBoxNummering.SuspendLayout();
		this.tableLayoutPanelNumbering.SuspendLayout();
		this.tableLayoutPanelRightCol.SuspendLayout();
		this.groupBoxHeaderFooter.SuspendLayout();
		this.tableLayoutPanelHeaderFooter.SuspendLayout();
		this.groupBoxZusaetze.SuspendLayout();
		this.tableLayoutPanelZusaetze.SuspendLayout();
		this.tableLayoutPanelTableOfContent.SuspendLayout();
		this.SuspendLayout();
		// 
		// tableLayoutPanelMain
		// 
		this.tableLayoutPanelMain.ColumnCount = 3;
		this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
		this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 260F));
		this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelMain.Controls.Add(this.groupBoxTableBtrf, 0, 3);
		this.tableLayoutPanelMain.Controls.Add(this.groupBoxTableZeitplan, 0, 2);
		this.tableLayoutPanelMain.Controls.Add(this.groupBoxPositionsdaten, 0, 0);
		this.tableLayoutPanelMain.Controls.Add(this.groupBoxContent, 1, 0);
		this.tableLayoutPanelMain.Controls.Add(this.groupBoxNummering, 1, 1);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelRightCol, 2, 1);
		this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
		this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
		this.tableLayoutPanelMain.RowCount = 5;
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 206F));
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 131F));
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 131F));
		this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelMain.Size = new System.Drawing.Size(621, 585);
		this.tableLayoutPanelMain.TabIndex = 0;
		// 
		// groupBoxTableBtrf
		// 
		this.groupBoxTableBtrf.Controls.Add(this.tableLayoutPanel1);
		this.groupBoxTableBtrf.Dock = System.Windows.Forms.DockStyle.Fill;
		this.groupBoxTableBtrf.Location = new System.Drawing.Point(3, 450);
		this.groupBoxTableBtrf.Name = "groupBoxTableBtrf";
		this.groupBoxTableBtrf.Padding = new System.Windows.Forms.Padding(3);
		this.groupBoxTableBtrf.Size = new System.Drawing.Size(164, 125);
		this.groupBoxTableBtrf.TabIndex = 23;
		this.groupBoxTableBtrf.TabStop = false;
		this.groupBoxTableBtrf.Text = "Tabelle Betroffene Gewerke";
		// 
		// tableLayoutPanel1
		// 
		this.tableLayoutPanel1.ColumnCount = 1;
		this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this.tableLayoutPanel1.Controls.Add(this.checkBoxBetroffeneGewerke, 0, 0);
		this.tableLayoutPanel1.Controls.Add(this.checkBoxBetroffenheit, 0, 1);
		this.tableLayoutPanel1.Controls.Add(this.checkBoxBetroffeneGewerkeFirma, 0, 2);
		this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 20);
		this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanel1.Name = "tableLayoutPanel1";
		this.tableLayoutPanel1.RowCount = 4;
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel1.Size = new System.Drawing.Size(158, 102);
		this.tableLayoutPanel1.TabIndex = 0;
		// 
		// checkBoxBetroffeneGewerke
		// 
		this.checkBoxBetroffeneGewerke.AutoSize = true;
		this.checkBoxBetroffeneGewerke.Location = new System.Drawing.Point(3, 3);
		this.checkBoxBetroffeneGewerke.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxBetroffeneGewerke.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
		this.checkBoxBetroffeneGewerke.Name = "checkBoxBetroffeneGewerke";
		this.checkBoxBetroffeneGewerke.Size = new System.Drawing.Size(121, 15);
		this.checkBoxBetroffeneGewerke.TabIndex = 22;
		this.checkBoxBetroffeneGewerke.Text = "Betroffene Gewerke";
		this.checkBoxBetroffeneGewerke.UseVisualStyleBackColor = true;
		this.checkBoxBetroffeneGewerke.CheckedChanged += new System.EventHandler(this.checkBoxBetroffeneGewerke_CheckedChanged);
		// 
		// checkBoxBetroffenheit
		// 
		this.checkBoxBetroffenheit.AutoSize = true;
		this.checkBoxBetroffenheit.Enabled = false;
		this.checkBoxBetroffenheit.Location = new System.Drawing.Point(23, 24);
		this.checkBoxBetroffenheit.Margin = new System.Windows.Forms.Padding(23, 0, 3, 0);
		this.checkBoxBetroffenheit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxBetroffenheit.Name = "checkBoxBetroffenheit";
		this.checkBoxBetroffenheit.Size = new System.Drawing.Size(86, 15);
		this.checkBoxBetroffenheit.TabIndex = 23;
		this.checkBoxBetroffenheit.Text = "Betroffenheit";
		this.checkBoxBetroffenheit.UseVisualStyleBackColor = true;
		// 
		// checkBoxBetroffeneGewerkeFirma
		// 
		this.checkBoxBetroffeneGewerkeFirma.AutoSize = true;
		this.checkBoxBetroffeneGewerkeFirma.Enabled = false;
		this.checkBoxBetroffeneGewerkeFirma.Location = new System.Drawing.Point(23, 45);
		this.checkBoxBetroffeneGewerkeFirma.Margin = new System.Windows.Forms.Padding(23, 0, 3, 0);
		this.checkBoxBetroffeneGewerkeFirma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxBetroffeneGewerkeFirma.Name = "checkBoxBetroffeneGewerkeFirma";
		this.checkBoxBetroffeneGewerkeFirma.Size = new System.Drawing.Size(57, 15);
		this.checkBoxBetroffeneGewerkeFirma.TabIndex = 24;
		this.checkBoxBetroffeneGewerkeFirma.Text = "Firmen";
		this.checkBoxBetroffeneGewerkeFirma.UseVisualStyleBackColor = true;
		// 
		// groupBoxTableZeitplan
		// 
		this.groupBoxTableZeitplan.Controls.Add(this.tableLayoutPanel2);
		this.groupBoxTableZeitplan.Dock = System.Windows.Forms.DockStyle.Fill;
		this.groupBoxTableZeitplan.Location = new System.Drawing.Point(3, 319);
		this.groupBoxTableZeitplan.Name = "groupBoxTableZeitplan";
		this.groupBoxTableZeitplan.Padding = new System.Windows.Forms.Padding(3);
		this.groupBoxTableZeitplan.Size = new System.Drawing.Size(164, 125);
		this.groupBoxTableZeitplan.TabIndex = 22;
		this.groupBoxTableZeitplan.TabStop = false;
		this.groupBoxTableZeitplan.Text = "Tabelle Zeitplan";
		// 
		// tableLayoutPanel2
		// 
		this.tableLayoutPanel2.ColumnCount = 1;
		this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel2.Controls.Add(this.checkBoxPrintZeitraum, 0, 0);
		this.tableLayoutPanel2.Controls.Add(this.checkBoxPrintZeitraumTage, 0, 1);
		this.tableLayoutPanel2.Controls.Add(this.checkBoxPrintZeitraumAnmerkung, 0, 2);
		this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 20);
		this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanel2.Name = "tableLayoutPanel2";
		this.tableLayoutPanel2.RowCount = 4;
		this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel2.Size = new System.Drawing.Size(158, 102);
		this.tableLayoutPanel2.TabIndex = 0;
		// 
		// checkBoxPrintZeitraum
		// 
		this.checkBoxPrintZeitraum.AutoSize = true;
		this.checkBoxPrintZeitraum.Location = new System.Drawing.Point(3, 3);
		this.checkBoxPrintZeitraum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxPrintZeitraum.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
		this.checkBoxPrintZeitraum.Name = "checkBoxPrintZeitraum";
		this.checkBoxPrintZeitraum.Size = new System.Drawing.Size(67, 15);
		this.checkBoxPrintZeitraum.TabIndex = 17;
		this.checkBoxPrintZeitraum.Text = "Zeitraum";
		this.checkBoxPrintZeitraum.UseVisualStyleBackColor = true;
		this.checkBoxPrintZeitraum.CheckedChanged += new System.EventHandler(this.checkBoxPrintZeitraum_CheckedChanged);
		// 
		// checkBoxPrintZeitraumTage
		// 
		this.checkBoxPrintZeitraumTage.AutoSize = true;
		this.checkBoxPrintZeitraumTage.Enabled = false;
		this.checkBoxPrintZeitraumTage.Location = new System.Drawing.Point(23, 23);
		this.checkBoxPrintZeitraumTage.Margin = new System.Windows.Forms.Padding(23, 0, 3, 0);
		this.checkBoxPrintZeitraumTage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxPrintZeitraumTage.Name = "checkBoxPrintZeitraumTage";
		this.checkBoxPrintZeitraumTage.Size = new System.Drawing.Size(51, 17);
		this.checkBoxPrintZeitraumTage.TabIndex = 18;
		this.checkBoxPrintZeitraumTage.Text = "Tage";
		this.checkBoxPrintZeitraumTage.UseVisualStyleBackColor = true;
		// 
		// checkBoxPrintZeitraumAnmerkung
		// 
		this.checkBoxPrintZeitraumAnmerkung.AutoSize = true;
		this.checkBoxPrintZeitraumAnmerkung.Enabled = false;
		this.checkBoxPrintZeitraumAnmerkung.Location = new System.Drawing.Point(23, 45);
		this.checkBoxPrintZeitraumAnmerkung.Margin = new System.Windows.Forms.Padding(23, 0, 3, 0);
		this.checkBoxPrintZeitraumAnmerkung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxPrintZeitraumAnmerkung.Name = "checkBoxPrintZeitraumAnmerkung";
		this.checkBoxPrintZeitraumAnmerkung.Size = new System.Drawing.Size(92, 15);
		this.checkBoxPrintZeitraumAnmerkung.TabIndex = 19;
		this.checkBoxPrintZeitraumAnmerkung.Text = "Anmerkungen";
		this.checkBoxPrintZeitraumAnmerkung.UseVisualStyleBackColor = true;
		// 
		// groupBoxPositionsdaten
		// 
		this.groupBoxPositionsdaten.Controls.Add(this.tableLayoutPanelPositionData);
		this.groupBoxPositionsdaten.Dock = System.Windows.Forms.DockStyle.Fill;
		this.groupBoxPositionsdaten.ForeColor = System.Drawing.SystemColors.ControlText;
		this.groupBoxPositionsdaten.Location = new System.Drawing.Point(3, 3);
		this.groupBoxPositionsdaten.Name = "groupBoxPositionsdaten";
		this.groupBoxPositionsdaten.Padding = new System.Windows.Forms.Padding(3);
		this.tableLayoutPanelMain.SetRowSpan(this.groupBoxPositionsdaten, 2);
		this.groupBoxPositionsdaten.Size = new System.Drawing.Size(164, 310);
		this.groupBoxPositionsdaten.TabIndex = 16;
		this.groupBoxPositionsdaten.TabStop = false;
		this.groupBoxPositionsdaten.Text = "Positionsdaten";
		// 
		// tableLayoutPanelPositionData
		// 
		this.tableLayoutPanelPositionData.ColumnCount = 1;
		this.tableLayoutPanelPositionData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxGefahren, 0, 2);
		this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxVerantwortlich, 0, 9);
		this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxStichwort, 0, 0);
		this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxLangtext, 0, 7);
		this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxBestimmungen, 0, 3);
		this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxPlaeneUnterlagen, 0, 4);
		this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxLvPositionen, 0, 5);
		this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxLvPositionenStichwort, 0, 6);
		this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxFirmen, 0, 1);
		this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxHinweise, 0, 8);
		this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxBauzeitShort, 0, 10);
		this.tableLayoutPanelPositionData.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelPositionData.Location = new System.Drawing.Point(3, 20);
		this.tableLayoutPanelPositionData.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelPositionData.Name = "tableLayoutPanelPositionData";
		this.tableLayoutPanelPositionData.RowCount = 11;
		this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelPositionData.Size = new System.Drawing.Size(158, 287);
		this.tableLayoutPanelPositionData.TabIndex = 11;
		// 
		// checkBoxGefahren
		// 
		this.checkBoxGefahren.AutoSize = true;
		this.checkBoxGefahren.Location = new System.Drawing.Point(3, 45);
		this.checkBoxGefahren.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxGefahren.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
		this.checkBoxGefahren.Name = "checkBoxGefahren";
		this.checkBoxGefahren.Size = new System.Drawing.Size(70, 15);
		this.checkBoxGefahren.TabIndex = 20;
		this.checkBoxGefahren.Text = "Gefahren";
		this.checkBoxGefahren.UseVisualStyleBackColor = true;
		// 
		// checkBoxVerantwortlich
		// 
		this.checkBoxVerantwortlich.AutoSize = true;
		this.checkBoxVerantwortlich.Location = new System.Drawing.Point(3, 192);
		this.checkBoxVerantwortlich.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxVerantwortlich.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
		this.checkBoxVerantwortlich.Name = "checkBoxVerantwortlich";
		this.checkBoxVerantwortlich.Size = new System.Drawing.Size(127, 15);
		this.checkBoxVerantwortlich.TabIndex = 17;
		this.checkBoxVerantwortlich.Text = "Verantwortliche Firma";
		this.checkBoxVerantwortlich.UseVisualStyleBackColor = true;
		this.checkBoxVerantwortlich.CheckedChanged += new System.EventHandler(this.checkBoxColChange_CheckedChanged);
		// 
		// checkBoxStichwort
		// 
		this.checkBoxStichwort.AutoSize = true;
		this.checkBoxStichwort.Checked = true;
		this.checkBoxStichwort.CheckState = System.Windows.Forms.CheckState.Checked;
		this.checkBoxStichwort.ForeColor = System.Drawing.SystemColors.ControlText;
		this.checkBoxStichwort.Location = new System.Drawing.Point(3, 2);
		this.checkBoxStichwort.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
		this.checkBoxStichwort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxStichwort.Name = "checkBoxStichwort";
		this.checkBoxStichwort.Size = new System.Drawing.Size(70, 17);
		this.checkBoxStichwort.TabIndex = 4;
		this.checkBoxStichwort.Text = "Stichwort";
		this.checkBoxStichwort.UseVisualStyleBackColor = true;
		this.checkBoxStichwort.CheckedChanged += new System.EventHandler(this.checkBoxColChange_CheckedChanged);
		// 
		// checkBoxLangtext
		// 
		this.checkBoxLangtext.AutoSize = true;
		this.checkBoxLangtext.Location = new System.Drawing.Point(3, 149);
		this.checkBoxLangtext.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
		this.checkBoxLangtext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxLangtext.Name = "checkBoxLangtext";
		this.checkBoxLangtext.Size = new System.Drawing.Size(67, 17);
		this.checkBoxLangtext.TabIndex = 13;
		this.checkBoxLangtext.Text = "Langtext";
		this.checkBoxLangtext.UseVisualStyleBackColor = true;
		// 
		// checkBoxBestimmungen
		// 
		this.checkBoxBestimmungen.AutoSize = true;
		this.checkBoxBestimmungen.Location = new System.Drawing.Point(3, 65);
		this.checkBoxBestimmungen.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
		this.checkBoxBestimmungen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxBestimmungen.Name = "checkBoxBestimmungen";
		this.checkBoxBestimmungen.Size = new System.Drawing.Size(95, 17);
		this.checkBoxBestimmungen.TabIndex = 12;
		this.checkBoxBestimmungen.Text = "Bestimmungen";
		this.checkBoxBestimmungen.UseVisualStyleBackColor = true;
		this.checkBoxBestimmungen.CheckedChanged += new System.EventHandler(this.checkBoxColChange_CheckedChanged);
		// 
		// checkBoxPlaeneUnterlagen
		// 
		this.checkBoxPlaeneUnterlagen.AutoSize = true;
		this.checkBoxPlaeneUnterlagen.Location = new System.Drawing.Point(3, 86);
		this.checkBoxPlaeneUnterlagen.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
		this.checkBoxPlaeneUnterlagen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxPlaeneUnterlagen.Name = "checkBoxPlaeneUnterlagen";
		this.checkBoxPlaeneUnterlagen.Size = new System.Drawing.Size(117, 17);
		this.checkBoxPlaeneUnterlagen.TabIndex = 11;
		this.checkBoxPlaeneUnterlagen.Text = "Pläne + Unterlagen";
		this.checkBoxPlaeneUnterlagen.UseVisualStyleBackColor = true;
		this.checkBoxPlaeneUnterlagen.CheckedChanged += new System.EventHandler(this.checkBoxColChange_CheckedChanged);
		// 
		// checkBoxLvPositionen
		// 
		this.checkBoxLvPositionen.AutoSize = true;
		this.checkBoxLvPositionen.Location = new System.Drawing.Point(3, 107);
		this.checkBoxLvPositionen.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
		this.checkBoxLvPositionen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxLvPositionen.Name = "checkBoxLvPositionen";
		this.checkBoxLvPositionen.Size = new System.Drawing.Size(91, 17);
		this.checkBoxLvPositionen.TabIndex = 15;
		this.checkBoxLvPositionen.Text = "LV-Positionen";
		this.checkBoxLvPositionen.UseVisualStyleBackColor = true;
		this.checkBoxLvPositionen.CheckedChanged += new System.EventHandler(this.checkBoxLvPositionen_CheckedChanged);
		// 
		// checkBoxLvPositionenStichwort
		// 
		this.checkBoxLvPositionenStichwort.AutoSize = true;
		this.checkBoxLvPositionenStichwort.Enabled = false;
		this.checkBoxLvPositionenStichwort.Location = new System.Drawing.Point(23, 128);
		this.checkBoxLvPositionenStichwort.Margin = new System.Windows.Forms.Padding(23, 0, 2, 0);
		this.checkBoxLvPositionenStichwort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxLvPositionenStichwort.Name = "checkBoxLvPositionenStichwort";
		this.checkBoxLvPositionenStichwort.Size = new System.Drawing.Size(70, 17);
		this.checkBoxLvPositionenStichwort.TabIndex = 16;
		this.checkBoxLvPositionenStichwort.Text = "Stichwort";
		this.checkBoxLvPositionenStichwort.UseVisualStyleBackColor = true;
		// 
		// checkBoxFirmen
		// 
		this.checkBoxFirmen.AutoSize = true;
		this.checkBoxFirmen.Location = new System.Drawing.Point(3, 24);
		this.checkBoxFirmen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxFirmen.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
		this.checkBoxFirmen.Name = "checkBoxFirmen";
		this.checkBoxFirmen.Size = new System.Drawing.Size(57, 15);
		this.checkBoxFirmen.TabIndex = 21;
		this.checkBoxFirmen.Text = "Firmen";
		this.checkBoxFirmen.UseVisualStyleBackColor = true;
		this.checkBoxFirmen.CheckedChanged += new System.EventHandler(this.checkBoxColChange_CheckedChanged);
		// 
		// checkBoxHinweise
		// 
		this.checkBoxHinweise.AutoSize = true;
		this.checkBoxHinweise.Location = new System.Drawing.Point(3, 170);
		this.checkBoxHinweise.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
		this.checkBoxHinweise.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxHinweise.Name = "checkBoxHinweise";
		this.checkBoxHinweise.Size = new System.Drawing.Size(69, 17);
		this.checkBoxHinweise.TabIndex = 14;
		this.checkBoxHinweise.Text = "Hinweise";
		this.checkBoxHinweise.UseVisualStyleBackColor = true;
		this.checkBoxHinweise.CheckedChanged += new System.EventHandler(this.checkBoxColChange_CheckedChanged);
		// 
		// checkBoxBauzeitShort
		// 
		this.checkBoxBauzeitShort.AutoSize = true;
		this.checkBoxBauzeitShort.Location = new System.Drawing.Point(3, 213);
		this.checkBoxBauzeitShort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxBauzeitShort.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
		this.checkBoxBauzeitShort.Name = "checkBoxBauzeitShort";
		this.checkBoxBauzeitShort.Size = new System.Drawing.Size(67, 17);
		this.checkBoxBauzeitShort.TabIndex = 22;
		this.checkBoxBauzeitShort.Text = "Zeitraum";
		this.checkBoxBauzeitShort.UseVisualStyleBackColor = true;
		this.checkBoxBauzeitShort.CheckedChanged += new System.EventHandler(this.checkBoxColChange_CheckedChanged);
		// 
		// groupBoxContent
		// 
		this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxContent, 2);
		this.groupBoxContent.Controls.Add(this.tableLayoutPanePrintOptionContent);
		this.groupBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
		this.groupBoxContent.Location = new System.Drawing.Point(173, 3);
		this.groupBoxContent.Name = "groupBoxContent";
		this.groupBoxContent.Padding = new System.Windows.Forms.Padding(3);
		this.groupBoxContent.Size = new System.Drawing.Size(445, 200);
		this.groupBoxContent.TabIndex = 21;
		this.groupBoxContent.TabStop = false;
		this.groupBoxContent.Text = "Inhalt";
		// 
		// tableLayoutPanePrintOptionContent
		// 
		this.tableLayoutPanePrintOptionContent.ColumnCount = 2;
		this.tableLayoutPanePrintOptionContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
		this.tableLayoutPanePrintOptionContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanePrintOptionContent.Controls.Add(this.checkBoxOnlyScheduledMassnahmen, 0, 4);
		this.tableLayoutPanePrintOptionContent.Controls.Add(this.radioButtonBauteileAll, 0, 0);
		this.tableLayoutPanePrintOptionContent.Controls.Add(this.radioButtonBauteileSpecific, 0, 1);
		this.tableLayoutPanePrintOptionContent.Controls.Add(this.checkBoxBauteileUnited, 0, 3);
		this.tableLayoutPanePrintOptionContent.Controls.Add(this.bauteilMultiSelectControl, 1, 0);
		this.tableLayoutPanePrintOptionContent.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanePrintOptionContent.Location = new System.Drawing.Point(3, 20);
		this.tableLayoutPanePrintOptionContent.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanePrintOptionContent.Name = "tableLayoutPanePrintOptionContent";
		this.tableLayoutPanePrintOptionContent.RowCount = 7;
		this.tableLayoutPanePrintOptionContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
		this.tableLayoutPanePrintOptionContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanePrintOptionContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
		this.tableLayoutPanePrintOptionContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanePrintOptionContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanePrintOptionContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
		this.tableLayoutPanePrintOptionContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanePrintOptionContent.Size = new System.Drawing.Size(439, 177);
		this.tableLayoutPanePrintOptionContent.TabIndex = 29;
		// 
		// checkBoxOnlyScheduledMassnahmen
		// 
		this.checkBoxOnlyScheduledMassnahmen.AutoSize = true;
		this.tableLayoutPanePrintOptionContent.SetColumnSpan(this.checkBoxOnlyScheduledMassnahmen, 2);
		this.checkBoxOnlyScheduledMassnahmen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxOnlyScheduledMassnahmen.Location = new System.Drawing.Point(3, 112);
		this.checkBoxOnlyScheduledMassnahmen.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
		this.checkBoxOnlyScheduledMassnahmen.Name = "checkBoxOnlyScheduledMassnahmen";
		this.checkBoxOnlyScheduledMassnahmen.Size = new System.Drawing.Size(445, 17);
		this.checkBoxOnlyScheduledMassnahmen.TabIndex = 2;
		this.checkBoxOnlyScheduledMassnahmen.Text = "Nur Maßnahmen mit Zeitplan";
		this.checkBoxOnlyScheduledMassnahmen.UseVisualStyleBackColor = true;
		// 
		// radioButtonBauteileAll
		// 
		this.radioButtonBauteileAll.AutoSize = true;
		this.radioButtonBauteileAll.Checked = true;
		this.radioButtonBauteileAll.Location = new System.Drawing.Point(3, 3);
		this.radioButtonBauteileAll.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.radioButtonBauteileAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.radioButtonBauteileAll.Name = "radioButtonBauteileAll";
		this.radioButtonBauteileAll.Size = new System.Drawing.Size(89, 21);
		this.radioButtonBauteileAll.TabIndex = 24;
		this.radioButtonBauteileAll.TabStop = true;
		this.radioButtonBauteileAll.Text = "Alle Bauteile";
		this.radioButtonBauteileAll.UseVisualStyleBackColor = true;
		// 
		// radioButtonBauteileSpecific
		// 
		this.radioButtonBauteileSpecific.AutoSize = true;
		this.radioButtonBauteileSpecific.Location = new System.Drawing.Point(3, 30);
		this.radioButtonBauteileSpecific.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.radioButtonBauteileSpecific.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
		this.radioButtonBauteileSpecific.Name = "radioButtonBauteileSpecific";
		this.radioButtonBauteileSpecific.Size = new System.Drawing.Size(81, 17);
		this.radioButtonBauteileSpecific.TabIndex = 25;
		this.radioButtonBauteileSpecific.Text = "Gewählte(s)";
		this.radioButtonBauteileSpecific.UseVisualStyleBackColor = true;
		// 
		// checkBoxBauteileUnited
		// 
		this.checkBoxBauteileUnited.AutoSize = true;
		this.tableLayoutPanePrintOptionContent.SetColumnSpan(this.checkBoxBauteileUnited, 2);
		this.checkBoxBauteileUnited.Location = new System.Drawing.Point(3, 89);
		this.checkBoxBauteileUnited.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxBauteileUnited.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
		this.checkBoxBauteileUnited.Name = "checkBoxBauteileUnited";
		this.checkBoxBauteileUnited.Size = new System.Drawing.Size(151, 17);
		this.checkBoxBauteileUnited.TabIndex = 26;
		this.checkBoxBauteileUnited.Text = "Bauteile zusammengefasst";
		this.checkBoxBauteileUnited.UseVisualStyleBackColor = true;
		// 
		// bauteilMultiSelectControl
		// 
		this.bauteilMultiSelectControl.Dock = System.Windows.Forms.DockStyle.Fill;
		this.bauteilMultiSelectControl.Location = new System.Drawing.Point(98, 3);
		this.bauteilMultiSelectControl.Name = "bauteilMultiSelectControl";
		this.tableLayoutPanePrintOptionContent.SetRowSpan(this.bauteilMultiSelectControl, 3);
		this.bauteilMultiSelectControl.SelectedBauteile = siGeBauteilCollection1;
		this.bauteilMultiSelectControl.Size = new System.Drawing.Size(350, 80);
		this.bauteilMultiSelectControl.TabIndex = 27;
		// 
		// groupBoxNummering
		// 
		this.groupBoxNummering.Controls.Add(this.tableLayoutPanelNumbering);
		this.groupBoxNummering.Dock = System.Windows.Forms.DockStyle.Fill;
		this.groupBoxNummering.Location = new System.Drawing.Point(173, 209);
		this.groupBoxNummering.Name = "groupBoxNummering";
		this.groupBoxNummering.Padding = new System.Windows.Forms.Padding(3);
		this.groupBoxNummering.Size = new System.Drawing.Size(254, 104);
		this.groupBoxNummering.TabIndex = 20;
		this.groupBoxNummering.TabStop = false;
		this.groupBoxNummering.Text = "Nummerierung";
		// 
		// tableLayoutPanelNumbering
		// 
		this.tableLayoutPanelNumbering.ColumnCount = 1;
		this.tableLayoutPanelNumbering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelNumbering.Controls.Add(this.radioButtonContinuedNumbering, 0, 0);
		this.tableLayoutPanelNumbering.Controls.Add(this.radioButtonNoNumbering, 0, 2);
		this.tableLayoutPanelNumbering.Controls.Add(this.radioButtonHierachicalNumbering, 0, 1);
		this.tableLayoutPanelNumbering.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelNumbering.Location = new System.Drawing.Point(3, 20);
		this.tableLayoutPanelNumbering.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelNumbering.Name = "tableLayoutPanelNumbering";
		this.tableLayoutPanelNumbering.RowCount = 4;
		this.tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelNumbering.Size = new System.Drawing.Size(248, 81);
		this.tableLayoutPanelNumbering.TabIndex = 13;
		// 
		// radioButtonContinuedNumbering
		// 
		this.radioButtonContinuedNumbering.AutoSize = true;
		this.radioButtonContinuedNumbering.ForeColor = System.Drawing.SystemColors.ControlText;
		this.radioButtonContinuedNumbering.Location = new System.Drawing.Point(3, 1);
		this.radioButtonContinuedNumbering.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
		this.radioButtonContinuedNumbering.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.radioButtonContinuedNumbering.Name = "radioButtonContinuedNumbering";
		this.radioButtonContinuedNumbering.Size = new System.Drawing.Size(155, 17);
		this.radioButtonContinuedNumbering.TabIndex = 13;
		this.radioButtonContinuedNumbering.Text = "Fortlaufende Nummerierung";
		this.radioButtonContinuedNumbering.UseVisualStyleBackColor = true;
		this.radioButtonContinuedNumbering.CheckedChanged += new System.EventHandler(this.radioButtonNumbering_CheckedChanged);
		// 
		// radioButtonNoNumbering
		// 
		this.radioButtonNoNumbering.AutoSize = true;
		this.radioButtonNoNumbering.ForeColor = System.Drawing.SystemColors.ControlText;
		this.radioButtonNoNumbering.Location = new System.Drawing.Point(3, 43);
		this.radioButtonNoNumbering.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
		this.radioButtonNoNumbering.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.radioButtonNoNumbering.Name = "radioButtonNoNumbering";
		this.radioButtonNoNumbering.Size = new System.Drawing.Size(123, 17);
		this.radioButtonNoNumbering.TabIndex = 12;
		this.radioButtonNoNumbering.Text = "Keine Nummerierung";
		this.radioButtonNoNumbering.UseVisualStyleBackColor = true;
		this.radioButtonNoNumbering.CheckedChanged += new System.EventHandler(this.radioButtonNumbering_CheckedChanged);
		// 
		// radioButtonHierachicalNumbering
		// 
		this.radioButtonHierachicalNumbering.AutoSize = true;
		this.radioButtonHierachicalNumbering.Checked = true;
		this.radioButtonHierachicalNumbering.ForeColor = System.Drawing.SystemColors.ControlText;
		this.radioButtonHierachicalNumbering.Location = new System.Drawing.Point(3, 23);
		this.radioButtonHierachicalNumbering.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
		this.radioButtonHierachicalNumbering.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.radioButtonHierachicalNumbering.Name = "radioButtonHierachicalNumbering";
		this.radioButtonHierachicalNumbering.Size = new System.Drawing.Size(158, 17);
		this.radioButtonHierachicalNumbering.TabIndex = 11;
		this.radioButtonHierachicalNumbering.TabStop = true;
		this.radioButtonHierachicalNumbering.Text = "Hierachische Nummerierung";
		this.radioButtonHierachicalNumbering.UseVisualStyleBackColor = true;
		this.radioButtonHierachicalNumbering.CheckedChanged += new System.EventHandler(this.radioButtonNumbering_CheckedChanged);
		// 
		// tableLayoutPanelRightCol
		// 
		this.tableLayoutPanelRightCol.ColumnCount = 1;
		this.tableLayoutPanelRightCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelRightCol.Controls.Add(this.groupBoxHeaderFooter, 0, 1);
		this.tableLayoutPanelRightCol.Controls.Add(this.groupBoxZusaetze, 0, 0);
		this.tableLayoutPanelRightCol.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelRightCol.Location = new System.Drawing.Point(430, 206);
		this.tableLayoutPanelRightCol.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
		this.tableLayoutPanelRightCol.RowCount = 3;
		this.tableLayoutPanelMain.SetRowSpan(this.tableLayoutPanelRightCol, 3);
		this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 237F));
		this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 135F));
		this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelRightCol.Size = new System.Drawing.Size(191, 372);
		this.tableLayoutPanelRightCol.TabIndex = 3;
		// 
		// groupBoxHeaderFooter
		// 
		this.groupBoxHeaderFooter.Controls.Add(this.tableLayoutPanelHeaderFooter);
		this.groupBoxHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
		this.groupBoxHeaderFooter.Location = new System.Drawing.Point(3, 240);
		this.groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
		this.groupBoxHeaderFooter.Padding = new System.Windows.Forms.Padding(3);
		this.groupBoxHeaderFooter.Size = new System.Drawing.Size(185, 129);
		this.groupBoxHeaderFooter.TabIndex = 22;
		this.groupBoxHeaderFooter.TabStop = false;
		this.groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
		// 
		// tableLayoutPanelHeaderFooter
		// 
		this.tableLayoutPanelHeaderFooter.ColumnCount = 1;
		this.tableLayoutPanelHeaderFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelHeaderFooter.Controls.Add(this.checkBoxSpaltenueberschrift, 0, 0);
		this.tableLayoutPanelHeaderFooter.Controls.Add(this.printOptionDate1, 0, 1);
		this.tableLayoutPanelHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelHeaderFooter.Location = new System.Drawing.Point(3, 20);
		this.tableLayoutPanelHeaderFooter.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
		this.tableLayoutPanelHeaderFooter.RowCount = 2;
		this.tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
		this.tableLayoutPanelHeaderFooter.Size = new System.Drawing.Size(179, 106);
		this.tableLayoutPanelHeaderFooter.TabIndex = 5;
		// 
		// checkBoxSpaltenueberschrift
		// 
		this.checkBoxSpaltenueberschrift.AutoSize = true;
		this.checkBoxSpaltenueberschrift.Checked = true;
		this.checkBoxSpaltenueberschrift.CheckState = System.Windows.Forms.CheckState.Checked;
		this.checkBoxSpaltenueberschrift.ForeColor = System.Drawing.SystemColors.ControlText;
		this.checkBoxSpaltenueberschrift.Location = new System.Drawing.Point(3, 2);
		this.checkBoxSpaltenueberschrift.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
		this.checkBoxSpaltenueberschrift.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxSpaltenueberschrift.Name = "checkBoxSpaltenueberschrift";
		this.checkBoxSpaltenueberschrift.Size = new System.Drawing.Size(111, 17);
		this.checkBoxSpaltenueberschrift.TabIndex = 0;
		this.checkBoxSpaltenueberschrift.Text = "Spaltenüberschrift";
		this.checkBoxSpaltenueberschrift.UseVisualStyleBackColor = true;
		// 
		// printOptionDate1
		// 
		this.printOptionDate1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.printOptionDate1.Location = new System.Drawing.Point(0, 21);
		this.printOptionDate1.Margin = new System.Windows.Forms.Padding(0);
		this.printOptionDate1.Name = "printOptionDate1";
		this.printOptionDate1.Size = new System.Drawing.Size(205, 80);
		this.printOptionDate1.TabIndex = 1;
		// 
		// groupBoxZusaetze
		// 
		this.groupBoxZusaetze.Controls.Add(this.tableLayoutPanelZusaetze);
		this.groupBoxZusaetze.Dock = System.Windows.Forms.DockStyle.Fill;
		this.groupBoxZusaetze.Location = new System.Drawing.Point(3, 3);
		this.groupBoxZusaetze.Name = "groupBoxZusaetze";
		this.groupBoxZusaetze.Padding = new System.Windows.Forms.Padding(3);
		this.groupBoxZusaetze.Size = new System.Drawing.Size(185, 231);
		this.groupBoxZusaetze.TabIndex = 21;
		this.groupBoxZusaetze.TabStop = false;
		this.groupBoxZusaetze.Text = "Zusätze";
		// 
		// tableLayoutPanelZusaetze
		// 
		this.tableLayoutPanelZusaetze.ColumnCount = 1;
		this.tableLayoutPanelZusaetze.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanelZusaetze.Controls.Add(this.tableLayoutPanelTableOfContent, 0, 3);
		this.tableLayoutPanelZusaetze.Controls.Add(this.checkBoxTableOfContents, 0, 2);
		this.tableLayoutPanelZusaetze.Controls.Add(this.printOptionDocs, 0, 1);
		this.tableLayoutPanelZusaetze.Controls.Add(this.printOptionDeckblatt, 0, 0);
		this.tableLayoutPanelZusaetze.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanelZusaetze.Location = new System.Drawing.Point(3, 20);
		this.tableLayoutPanelZusaetze.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelZusaetze.Name = "tableLayoutPanelZusaetze";
		this.tableLayoutPanelZusaetze.RowCount = 4;
		this.tableLayoutPanelZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
		this.tableLayoutPanelZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
		this.tableLayoutPanelZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutPanelZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
		this.tableLayoutPanelZusaetze.Size = new System.Drawing.Size(179, 208);
		this.tableLayoutPanelZusaetze.TabIndex = 2;
		// 
		// tableLayoutPanelTableOfContent
		// 
		this.tableLayoutPanelTableOfContent.ColumnCount = 3;
		this.tableLayoutPanelTableOfContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this.tableLayoutPanelTableOfContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.tableLayoutPanelTableOfContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.tableLayoutPanelTableOfContent.Controls.Add(this.radioButtonTableOfContentsEnd, 2, 1);
		this.tableLayoutPanelTableOfContent.Controls.Add(this.radioButtonTableOfContentsStart, 1, 1);
		this.tableLayoutPanelTableOfContent.Controls.Add(this.checkBoxTableOfContentsGefaehrdungen, 1, 0);
		this.tableLayoutPanelTableOfContent.Location = new System.Drawing.Point(0, 142);
		this.tableLayoutPanelTableOfContent.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanelTableOfContent.Name = "tableLayoutPanelTableOfContent";
		this.tableLayoutPanelTableOfContent.RowCount = 2;
		this.tableLayoutPanelTableOfContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.tableLayoutPanelTableOfContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.tableLayoutPanelTableOfContent.Size = new System.Drawing.Size(199, 42);
		this.tableLayoutPanelTableOfContent.TabIndex = 18;
		// 
		// radioButtonTableOfContentsEnd
		// 
		this.radioButtonTableOfContentsEnd.AutoSize = true;
		this.radioButtonTableOfContentsEnd.Location = new System.Drawing.Point(112, 23);
		this.radioButtonTableOfContentsEnd.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
		this.radioButtonTableOfContentsEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.radioButtonTableOfContentsEnd.Name = "radioButtonTableOfContentsEnd";
		this.radioButtonTableOfContentsEnd.Size = new System.Drawing.Size(68, 17);
		this.radioButtonTableOfContentsEnd.TabIndex = 11;
		this.radioButtonTableOfContentsEnd.Text = "Am Ende";
		this.radioButtonTableOfContentsEnd.UseVisualStyleBackColor = true;
		// 
		// radioButtonTableOfContentsStart
		// 
		this.radioButtonTableOfContentsStart.AutoSize = true;
		this.radioButtonTableOfContentsStart.Checked = true;
		this.radioButtonTableOfContentsStart.Location = new System.Drawing.Point(23, 23);
		this.radioButtonTableOfContentsStart.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
		this.radioButtonTableOfContentsStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.radioButtonTableOfContentsStart.Name = "radioButtonTableOfContentsStart";
		this.radioButtonTableOfContentsStart.Size = new System.Drawing.Size(77, 17);
		this.radioButtonTableOfContentsStart.TabIndex = 10;
		this.radioButtonTableOfContentsStart.TabStop = true;
		this.radioButtonTableOfContentsStart.Text = "Am Anfang";
		this.radioButtonTableOfContentsStart.UseVisualStyleBackColor = true;
		// 
		// checkBoxTableOfContentsGefaehrdungen
		// 
		this.checkBoxTableOfContentsGefaehrdungen.AutoSize = true;
		this.checkBoxTableOfContentsGefaehrdungen.Checked = true;
		this.checkBoxTableOfContentsGefaehrdungen.CheckState = System.Windows.Forms.CheckState.Checked;
		this.tableLayoutPanelTableOfContent.SetColumnSpan(this.checkBoxTableOfContentsGefaehrdungen, 2);
		this.checkBoxTableOfContentsGefaehrdungen.ForeColor = System.Drawing.SystemColors.ControlText;
		this.checkBoxTableOfContentsGefaehrdungen.Location = new System.Drawing.Point(23, 2);
		this.checkBoxTableOfContentsGefaehrdungen.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
		this.checkBoxTableOfContentsGefaehrdungen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxTableOfContentsGefaehrdungen.Name = "checkBoxTableOfContentsGefaehrdungen";
		this.checkBoxTableOfContentsGefaehrdungen.Size = new System.Drawing.Size(100, 17);
		this.checkBoxTableOfContentsGefaehrdungen.TabIndex = 13;
		this.checkBoxTableOfContentsGefaehrdungen.Text = "Gefaehrdungen";
		this.checkBoxTableOfContentsGefaehrdungen.UseVisualStyleBackColor = true;
		// 
		// checkBoxTableOfContents
		// 
		this.checkBoxTableOfContents.AutoSize = true;
		this.checkBoxTableOfContents.Checked = true;
		this.checkBoxTableOfContents.CheckState = System.Windows.Forms.CheckState.Checked;
		this.checkBoxTableOfContents.ForeColor = System.Drawing.SystemColors.ControlText;
		this.checkBoxTableOfContents.Location = new System.Drawing.Point(3, 123);
		this.checkBoxTableOfContents.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
		this.checkBoxTableOfContents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBoxTableOfContents.Name = "checkBoxTableOfContents";
		this.checkBoxTableOfContents.Size = new System.Drawing.Size(110, 17);
		this.checkBoxTableOfContents.TabIndex = 5;
		this.checkBoxTableOfContents.Text = "Inhaltsverzeichnis";
		this.checkBoxTableOfContents.UseVisualStyleBackColor = true;
		this.checkBoxTableOfContents.CheckedChanged += new System.EventHandler(this.checkBoxTableOfContents_CheckedChanged);
		// 
		// printOptionDocs
		// 
		this.printOptionDocs.Dock = System.Windows.Forms.DockStyle.Fill;
		this.printOptionDocs.Location = new System.Drawing.Point(0, 21);
		this.printOptionDocs.Margin = new System.Windows.Forms.Padding(0);
		this.printOptionDocs.Name = "printOptionDocs";
		this.printOptionDocs.Size = new System.Drawing.Size(205, 100);
		this.printOptionDocs.TabIndex = 20;
		// 
		// printOptionDeckblatt
		// 
		this.printOptionDeckblatt.Dock = System.Windows.Forms.DockStyle.Fill;
		this.printOptionDeckblatt.Location = new System.Drawing.Point(0, 0);
		this.printOptionDeckblatt.Margin = new System.Windows.Forms.Padding(0);
		this.printOptionDeckblatt.Name = "printOptionDeckblatt";
		this.printOptionDeckblatt.Size = new System.Drawing.Size(205, 21);
		this.printOptionDeckblatt.TabIndex = 21;
		// 
		// TabPrintSiGeMassnahmen
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.tableLayoutPanelMain);
		this.Name = "TabPrintSiGeMassnahmen";
		this.Size = new System.Drawing.Size(621, 585);
		this.tableLayoutPanelMain.ResumeLayout(false);
		this.groupBoxTableBtrf.ResumeLayout(false);
		this.tableLayoutPanel1.ResumeLayout(false);
		this.tableLayoutPanel1.PerformLayout();
		this.groupBoxTableZeitplan.ResumeLayout(false);
		this.tableLayoutPanel2.ResumeLayout(false);
		this.tableLayoutPanel2.PerformLayout();
		this.groupBoxPositionsdaten.ResumeLayout(false);
		this.tableLayoutPanelPositionData.ResumeLayout(false);
		this.tableLayoutPanelPositionData.PerformLayout();
		this.groupBoxContent.ResumeLayout(false);
		this.tableLayoutPanePrintOptionContent.ResumeLayout(false);
		this.tableLayoutPanePrintOptionContent.PerformLayout();
		this.groupBoxNummering.ResumeLayout(false);
		this.tableLayoutPanelNumbering.ResumeLayout(false);
		this.tableLayoutPanelNumbering.PerformLayout();
		this.tableLayoutPanelRightCol.ResumeLayout(false);
		this.groupBoxHeaderFooter.ResumeLayout(false);
		this.tableLayoutPanelHeaderFooter.ResumeLayout(false);
		this.tableLayoutPanelHeaderFooter.PerformLayout();
		this.groupBoxZusaetze.ResumeLayout(false);
		this.tableLayoutPanelZusaetze.ResumeLayout(false);
		this.tableLayoutPanelZusaetze.PerformLayout();
		this.tableLayoutPanelTableOfContent.ResumeLayout(false);
		this.tableLayoutPanelTableOfContent.PerformLayout();
		this.ResumeLayout(false);
	}

	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightCol;
	private System.Windows.Forms.GroupBox groupBoxPositionsdaten;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPositionData;
	private System.Windows.Forms.CheckBox checkBoxPlaeneUnterlagen;
	private System.Windows.Forms.CheckBox checkBoxBestimmungen;
	private System.Windows.Forms.CheckBox checkBoxLangtext;
	private System.Windows.Forms.CheckBox checkBoxStichwort;
	private System.Windows.Forms.GroupBox groupBoxContent;
	private System.Windows.Forms.GroupBox groupBoxNummering;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNumbering;
	private System.Windows.Forms.RadioButton radioButtonHierachicalNumbering;
	private System.Windows.Forms.RadioButton radioButtonNoNumbering;
	private System.Windows.Forms.GroupBox groupBoxZusaetze;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelZusaetze;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTableOfContent;
	private System.Windows.Forms.RadioButton radioButtonTableOfContentsEnd;
	private System.Windows.Forms.RadioButton radioButtonTableOfContentsStart;
	private System.Windows.Forms.CheckBox checkBoxTableOfContentsGefaehrdungen;
	private System.Windows.Forms.CheckBox checkBoxTableOfContents;
	private System.Windows.Forms.GroupBox groupBoxHeaderFooter;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHeaderFooter;
	private System.Windows.Forms.CheckBox checkBoxSpaltenueberschrift;
	private AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDate printOptionDate1;
	private System.Windows.Forms.CheckBox checkBoxHinweise;
	private System.Windows.Forms.CheckBox checkBoxLvPositionen;
	private System.Windows.Forms.CheckBox checkBoxLvPositionenStichwort;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanePrintOptionContent;
	private System.Windows.Forms.CheckBox checkBoxOnlyScheduledMassnahmen;
	private System.Windows.Forms.RadioButton radioButtonContinuedNumbering;
	private System.Windows.Forms.CheckBox checkBoxVerantwortlich;
	private System.Windows.Forms.CheckBox checkBoxGefahren;
	private System.Windows.Forms.CheckBox checkBoxFirmen;
	private System.Windows.Forms.RadioButton radioButtonBauteileAll;
	private System.Windows.Forms.RadioButton radioButtonBauteileSpecific;
	private AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDocs printOptionDocs;
	private System.Windows.Forms.CheckBox checkBoxBauzeitShort;
	private System.Windows.Forms.CheckBox checkBoxBauteileUnited;
	private BauteilMultiSelectControl bauteilMultiSelectControl;
	private System.Windows.Forms.GroupBox groupBoxTableBtrf;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	private System.Windows.Forms.CheckBox checkBoxBetroffeneGewerke;
	private System.Windows.Forms.CheckBox checkBoxBetroffenheit;
	private System.Windows.Forms.CheckBox checkBoxBetroffeneGewerkeFirma;
	private System.Windows.Forms.GroupBox groupBoxTableZeitplan;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
	private System.Windows.Forms.CheckBox checkBoxPrintZeitraum;
	private System.Windows.Forms.CheckBox checkBoxPrintZeitraumTage;
	private System.Windows.Forms.CheckBox checkBoxPrintZeitraumAnmerkung;
	private AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDeckblatt printOptionDeckblatt;
}
