/*
 * Shows a developer start dialog in which each start button records a start mode and closes the
 * dialog with OK, while Cancel or ESC closes it with Cancel. Each start button's Click handler
 * writes StartMode before the dialog returns, so callers should read StartMode only after an OK
 * result. KeyPreview routes single-letter keys to the same buttons through PerformClick. The
 * licence, settings and program-mode controls are built into the layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LanbeVio;
using LanbeVio.UiControls;
using AVALibrary;

namespace Launcher
{
	public class FormDevParams : AvaForm
	{
		#region Designer
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableLayoutPanelMain;
		private GroupBox groupBoxLicences;
		private TableLayoutPanel tableLayoutPanelLicences;
		private CheckBox checkBoxLicences;
		private Label label1;
		private SydanixTextBox textBoxAusschreibung;
		private Label label2;
		private SydanixTextBox textBoxAnbotslegung;
		private Label label3;
		private SydanixTextBox textBoxPreisspiegel;
		private Label label4;
		private SydanixTextBox textBoxKostenschaetzung;
		private Label labelMengenberechnung;
		private SydanixTextBox textBoxMengenberechnung;
		private Label labelAbrechnung;
		private SydanixTextBox textBoxAbrechnung;
		private Label label8;
		private SydanixTextBox textBoxKk;
		private Label label9;
		private SydanixTextBox textBoxBk;
		private Label label5;
		private SydanixTextBox textBoxKa;
		private TableLayoutPanel tableLayoutPanelOptions;
		private GroupBox groupBoxSettings;
		private TableLayoutPanel tableLayoutPanelSettings;
		private CheckBox checkBoxDebug;
		private CheckBox checkBoxIgnoreReadOnly;
		private AvaComboBox comboBox1;
		private GroupBox groupBoxProgramMode;
		private TableLayoutPanel tableLayoutPanelProgramMode;
		private RadioButton radioButtonFull;
		private RadioButton radioButtonDemo;
		private RadioButton radioButtonSchool;
		private RadioButton radioButtonStudent;
		private GroupBox groupBoxTools;
		private TableLayoutPanel tableLayoutPanelTools;
		private AvaButton buttonCadTest;
		private AvaButton button1;
		private AvaButton button2;
		private GroupBox groupBoxStart;
		private TableLayoutPanel tableLayoutPanelStart;
		private AvaButton buttonStart;
		private AvaButton buttonStartBaukoordination;
		private AvaButton buttonStartKalkulation;
		private AvaButton buttonStartAbrechnung;
		private AvaButton buttonKostenkontrolle;
		private AvaButton buttonCancel;
		#endregion

		/// <summary>
		/// The program the start buttons chose; Program starts it behind the start screen.
		/// </summary>
		public StartMode StartMode { get; private set; } = StartMode.Normal;

		private void buttonStart_Click(object sender, EventArgs e)
		{
			StartMode = StartMode.Normal;
		}

		/// <summary>
		/// Wired to the Baukoordination button, so its mode is SiGe rather than a value named after
		/// the button.
		/// </summary>
		private void buttonSiGe_Click(object sender, EventArgs e)
		{
			StartMode = StartMode.SiGe;
		}

		/// <summary>
		/// AcceptButton already maps Enter to Start; this also gives Start the initial focus.
		/// </summary>
		private void DevParams_Load(object sender, System.EventArgs e)
		{
			buttonStart.Focus();
		}

		private void checkBoxLicences_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// button1 has no DialogResult, so the form stays open behind the modal IfcCodeHelp window
		/// and StartMode keeps its value.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			new IfcCodeHelp().ShowDialog();
		}

		/// <summary>
		/// KeyData includes modifiers, so only the bare letter matches; Shift+A falls through.
		/// PerformClick also applies the button's DialogResult, so A closes the dialog with Abre,
		/// while C reaches a button without a DialogResult and leaves the dialog open.
		/// </summary>
		private void DevParams_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyData)
			{
				case Keys.A:
					buttonStartAbrechnung.PerformClick();
					break;
				case Keys.B:
					buttonStartBaukoordination.PerformClick();
					break;
				case Keys.K:
					buttonStartKalkulation.PerformClick();
					break;
				case Keys.C:
					buttonCadTest.PerformClick();
					break;
				case Keys.O:
					buttonKostenkontrolle.PerformClick();
					break;
				case Keys.S:
					buttonStart.PerformClick();
					break;
			}
		}

		private void buttonKalk_Click(object sender, EventArgs e)
		{
			// Kalkulation 
			StartMode = StartMode.Kalk;
		}

		private void buttonStartAbrechnung_Click(object sender, EventArgs e)
		{
			StartMode = StartMode.Abre;
		}

		private void buttonCadTest_Click(object sender, EventArgs e)
		{
			// CAD Test 
		}

		private void buttonKostenkontrolle_Click(object sender, EventArgs e)
		{
			// Kostenkontrolle 
			StartMode = StartMode.KostenKontrolle;
		}

		private void button2_Click(object sender, EventArgs e)
		{
			// Test-Button 
		}

		#region Designer

		/// <summary>
		/// Releases the designer container only on an explicit dispose, then lets the base form
		/// release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended on every container before setup and resumed afterwards, so the
		/// nested tables are arranged once instead of after each property change.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxLicences = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelLicences = new System.Windows.Forms.TableLayoutPanel();
			this.checkBoxLicences = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxAusschreibung = new LanbeVio.UiControls.SydanixTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxAnbotslegung = new LanbeVio.UiControls.SydanixTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxPreisspiegel = new LanbeVio.UiControls.SydanixTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxKostenschaetzung = new LanbeVio.UiControls.SydanixTextBox();
			this.labelMengenberechnung = new System.Windows.Forms.Label();
			this.textBoxMengenberechnung = new LanbeVio.UiControls.SydanixTextBox();
			this.labelAbrechnung = new System.Windows.Forms.Label();
			this.textBoxAbrechnung = new LanbeVio.UiControls.SydanixTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBoxKk = new LanbeVio.UiControls.SydanixTextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBoxBk = new LanbeVio.UiControls.SydanixTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxKa = new LanbeVio.UiControls.SydanixTextBox();
			this.tableLayoutPanelOptions = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxSettings = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelSettings = new System.Windows.Forms.TableLayoutPanel();
			this.checkBoxDebug = new System.Windows.Forms.CheckBox();
			this.checkBoxIgnoreReadOnly = new System.Windows.Forms.CheckBox();
			this.comboBox1 = new LanbeVio.UiControls.AvaComboBox();
			this.groupBoxProgramMode = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelProgramMode = new System.Windows.Forms.TableLayoutPanel();
			this.radioButtonFull = new System.Windows.Forms.RadioButton();
			this.radioButtonDemo = new System.Windows.Forms.RadioButton();
			this.radioButtonSchool = new System.Windows.Forms.RadioButton();
			this.radioButtonStudent = new System.Windows.Forms.RadioButton();
			this.groupBoxTools = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelTools = new System.Windows.Forms.TableLayoutPanel();
			this.buttonCadTest = new LanbeVio.UiControls.AvaButton();
			this.button1 = new LanbeVio.UiControls.AvaButton();
			this.button2 = new LanbeVio.UiControls.AvaButton();
			this.groupBoxStart = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelStart = new System.Windows.Forms.TableLayoutPanel();
			this.buttonStart = new LanbeVio.UiControls.AvaButton();
			this.buttonStartBaukoordination = new LanbeVio.UiControls.AvaButton();
			this.buttonStartKalkulation = new LanbeVio.UiControls.AvaButton();
			this.buttonStartAbrechnung = new LanbeVio.UiControls.AvaButton();
			this.buttonKostenkontrolle = new LanbeVio.UiControls.AvaButton();
			this.buttonCancel = new LanbeVio.UiControls.AvaButton();
			this.tableLayoutPanelMain.SuspendLayout();
			this.groupBoxLicences.SuspendLayout();
			this.tableLayoutPanelLicences.SuspendLayout();
			this.tableLayoutPanelOptions.SuspendLayout();
			this.groupBoxSettings.SuspendLayout();
			this.tableLayoutPanelSettings.SuspendLayout();
			this.groupBoxProgramMode.SuspendLayout();
			this.tableLayoutPanelProgramMode.SuspendLayout();
			this.groupBoxTools.SuspendLayout();
			this.tableLayoutPanelTools.SuspendLayout();
			this.groupBoxStart.SuspendLayout();
			this.tableLayoutPanelStart.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanelMain
			// 
			this.tableLayoutPanelMain.ColumnCount = 3;
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMain.Controls.Add(this.groupBoxLicences, 0, 0);
			this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelOptions, 1, 0);
			this.tableLayoutPanelMain.Controls.Add(this.groupBoxStart, 2, 0);
			this.tableLayoutPanelMain.Controls.Add(this.buttonCancel, 2, 1);
			this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(6);
			this.tableLayoutPanelMain.RowCount = 2;
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelMain.Size = new System.Drawing.Size(700, 402);
			this.tableLayoutPanelMain.TabIndex = 0;
			// 
			// groupBoxLicences
			// 
			this.groupBoxLicences.Controls.Add(this.tableLayoutPanelLicences);
			this.groupBoxLicences.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxLicences.Location = new System.Drawing.Point(9, 9);
			this.groupBoxLicences.Name = "groupBoxLicences";
			this.groupBoxLicences.Padding = new System.Windows.Forms.Padding(3);
			this.groupBoxLicences.Size = new System.Drawing.Size(214, 354);
			this.groupBoxLicences.TabIndex = 0;
			this.groupBoxLicences.TabStop = false;
			this.groupBoxLicences.Text = "Lizenzanzahl";
			// 
			// tableLayoutPanelLicences
			// 
			this.tableLayoutPanelLicences.ColumnCount = 2;
			this.tableLayoutPanelLicences.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelLicences.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tableLayoutPanelLicences.Controls.Add(this.checkBoxLicences, 0, 0);
			this.tableLayoutPanelLicences.Controls.Add(this.label1, 0, 1);
			this.tableLayoutPanelLicences.Controls.Add(this.textBoxAusschreibung, 1, 1);
			this.tableLayoutPanelLicences.Controls.Add(this.label2, 0, 2);
			this.tableLayoutPanelLicences.Controls.Add(this.textBoxAnbotslegung, 1, 2);
			this.tableLayoutPanelLicences.Controls.Add(this.label3, 0, 3);
			this.tableLayoutPanelLicences.Controls.Add(this.textBoxPreisspiegel, 1, 3);
			this.tableLayoutPanelLicences.Controls.Add(this.label4, 0, 4);
			this.tableLayoutPanelLicences.Controls.Add(this.textBoxKostenschaetzung, 1, 4);
			this.tableLayoutPanelLicences.Controls.Add(this.labelMengenberechnung, 0, 5);
			this.tableLayoutPanelLicences.Controls.Add(this.textBoxMengenberechnung, 1, 5);
			this.tableLayoutPanelLicences.Controls.Add(this.labelAbrechnung, 0, 6);
			this.tableLayoutPanelLicences.Controls.Add(this.textBoxAbrechnung, 1, 6);
			this.tableLayoutPanelLicences.Controls.Add(this.label8, 0, 7);
			this.tableLayoutPanelLicences.Controls.Add(this.textBoxKk, 1, 7);
			this.tableLayoutPanelLicences.Controls.Add(this.label9, 0, 8);
			this.tableLayoutPanelLicences.Controls.Add(this.textBoxBk, 1, 8);
			this.tableLayoutPanelLicences.Controls.Add(this.label5, 0, 9);
			this.tableLayoutPanelLicences.Controls.Add(this.textBoxKa, 1, 9);
			this.tableLayoutPanelLicences.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelLicences.Location = new System.Drawing.Point(3, 19);
			this.tableLayoutPanelLicences.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelLicences.Name = "tableLayoutPanelLicences";
			this.tableLayoutPanelLicences.RowCount = 11;
			this.tableLayoutPanelLicences.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanelLicences.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelLicences.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelLicences.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelLicences.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelLicences.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelLicences.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelLicences.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelLicences.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelLicences.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelLicences.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelLicences.Size = new System.Drawing.Size(208, 332);
			this.tableLayoutPanelLicences.TabIndex = 0;
			// 
			// checkBoxLicences
			// 
			this.checkBoxLicences.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.checkBoxLicences.AutoSize = true;
			this.checkBoxLicences.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.checkBoxLicences.Name = "checkBoxLicences";
			this.tableLayoutPanelLicences.SetColumnSpan(this.checkBoxLicences, 2);
			this.checkBoxLicences.TabIndex = 0;
			this.checkBoxLicences.Text = "Eigene Lizenzanzahl verwenden";
			this.checkBoxLicences.UseVisualStyleBackColor = true;
			this.checkBoxLicences.CheckedChanged += new System.EventHandler(this.checkBoxLicences_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.label1.Name = "label1";
			this.label1.Text = "Ausschreibung";
			// 
			// textBoxAusschreibung
			// 
			this.textBoxAusschreibung.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxAusschreibung.Enabled = false;
			this.textBoxAusschreibung.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.textBoxAusschreibung.Name = "textBoxAusschreibung";
			this.textBoxAusschreibung.TabIndex = 1;
			this.textBoxAusschreibung.Text = "1";
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label2.AutoSize = true;
			this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.label2.Name = "label2";
			this.label2.Text = "Anbotslegung";
			// 
			// textBoxAnbotslegung
			// 
			this.textBoxAnbotslegung.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxAnbotslegung.Enabled = false;
			this.textBoxAnbotslegung.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.textBoxAnbotslegung.Name = "textBoxAnbotslegung";
			this.textBoxAnbotslegung.TabIndex = 2;
			this.textBoxAnbotslegung.Text = "1";
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label3.AutoSize = true;
			this.label3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.label3.Name = "label3";
			this.label3.Text = "Preisspiegel";
			// 
			// textBoxPreisspiegel
			// 
			this.textBoxPreisspiegel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxPreisspiegel.Enabled = false;
			this.textBoxPreisspiegel.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.textBoxPreisspiegel.Name = "textBoxPreisspiegel";
			this.textBoxPreisspiegel.TabIndex = 3;
			this.textBoxPreisspiegel.Text = "1";
			// 
			// label4
			// 
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label4.AutoSize = true;
			this.label4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.label4.Name = "label4";
			this.label4.Text = "Kostenschätzung";
			// 
			// textBoxKostenschaetzung
			// 
			this.textBoxKostenschaetzung.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxKostenschaetzung.Enabled = false;
			this.textBoxKostenschaetzung.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.textBoxKostenschaetzung.Name = "textBoxKostenschaetzung";
			this.textBoxKostenschaetzung.TabIndex = 4;
			this.textBoxKostenschaetzung.Text = "1";
			// 
			// labelMengenberechnung
			// 
			this.labelMengenberechnung.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelMengenberechnung.AutoSize = true;
			this.labelMengenberechnung.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.labelMengenberechnung.Name = "labelMengenberechnung";
			this.labelMengenberechnung.Text = "Mengenberechnung";
			// 
			// textBoxMengenberechnung
			// 
			this.textBoxMengenberechnung.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxMengenberechnung.Enabled = false;
			this.textBoxMengenberechnung.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.textBoxMengenberechnung.Name = "textBoxMengenberechnung";
			this.textBoxMengenberechnung.TabIndex = 5;
			this.textBoxMengenberechnung.Text = "1";
			// 
			// labelAbrechnung
			// 
			this.labelAbrechnung.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelAbrechnung.AutoSize = true;
			this.labelAbrechnung.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.labelAbrechnung.Name = "labelAbrechnung";
			this.labelAbrechnung.Text = "Abrechnung";
			// 
			// textBoxAbrechnung
			// 
			this.textBoxAbrechnung.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxAbrechnung.Enabled = false;
			this.textBoxAbrechnung.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.textBoxAbrechnung.Name = "textBoxAbrechnung";
			this.textBoxAbrechnung.TabIndex = 6;
			this.textBoxAbrechnung.Text = "1";
			// 
			// label8
			// 
			this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label8.AutoSize = true;
			this.label8.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.label8.Name = "label8";
			this.label8.Text = "Kostenkontrolle";
			// 
			// textBoxKk
			// 
			this.textBoxKk.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxKk.Enabled = false;
			this.textBoxKk.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.textBoxKk.Name = "textBoxKk";
			this.textBoxKk.TabIndex = 7;
			this.textBoxKk.Text = "1";
			// 
			// label9
			// 
			this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label9.AutoSize = true;
			this.label9.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.label9.Name = "label9";
			this.label9.Text = "Baukoordination";
			// 
			// textBoxBk
			// 
			this.textBoxBk.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxBk.Enabled = false;
			this.textBoxBk.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.textBoxBk.Name = "textBoxBk";
			this.textBoxBk.TabIndex = 8;
			this.textBoxBk.Text = "1";
			// 
			// label5
			// 
			this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label5.AutoSize = true;
			this.label5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.label5.Name = "label5";
			this.label5.Text = "Kalkulation";
			// 
			// textBoxKa
			// 
			this.textBoxKa.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxKa.Enabled = false;
			this.textBoxKa.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.textBoxKa.Name = "textBoxKa";
			this.textBoxKa.TabIndex = 9;
			this.textBoxKa.Text = "1";
			// 
			// tableLayoutPanelOptions
			// 
			this.tableLayoutPanelOptions.ColumnCount = 1;
			this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelOptions.Controls.Add(this.groupBoxSettings, 0, 0);
			this.tableLayoutPanelOptions.Controls.Add(this.groupBoxProgramMode, 0, 1);
			this.tableLayoutPanelOptions.Controls.Add(this.groupBoxTools, 0, 2);
			this.tableLayoutPanelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelOptions.Location = new System.Drawing.Point(226, 6);
			this.tableLayoutPanelOptions.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
			this.tableLayoutPanelOptions.RowCount = 3;
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 132F));
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelOptions.Size = new System.Drawing.Size(240, 360);
			this.tableLayoutPanelOptions.TabIndex = 1;
			// 
			// groupBoxSettings
			// 
			this.groupBoxSettings.Controls.Add(this.tableLayoutPanelSettings);
			this.groupBoxSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxSettings.Location = new System.Drawing.Point(3, 3);
			this.groupBoxSettings.Name = "groupBoxSettings";
			this.groupBoxSettings.Padding = new System.Windows.Forms.Padding(3);
			this.groupBoxSettings.Size = new System.Drawing.Size(234, 104);
			this.groupBoxSettings.TabIndex = 0;
			this.groupBoxSettings.TabStop = false;
			this.groupBoxSettings.Text = "Einstellungen";
			// 
			// tableLayoutPanelSettings
			// 
			this.tableLayoutPanelSettings.ColumnCount = 1;
			this.tableLayoutPanelSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelSettings.Controls.Add(this.checkBoxDebug, 0, 0);
			this.tableLayoutPanelSettings.Controls.Add(this.checkBoxIgnoreReadOnly, 0, 1);
			this.tableLayoutPanelSettings.Controls.Add(this.comboBox1, 0, 2);
			this.tableLayoutPanelSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelSettings.Location = new System.Drawing.Point(3, 19);
			this.tableLayoutPanelSettings.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelSettings.Name = "tableLayoutPanelSettings";
			this.tableLayoutPanelSettings.RowCount = 3;
			this.tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelSettings.Size = new System.Drawing.Size(228, 82);
			this.tableLayoutPanelSettings.TabIndex = 0;
			// 
			// checkBoxDebug
			// 
			this.checkBoxDebug.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.checkBoxDebug.AutoSize = true;
			this.checkBoxDebug.Checked = true;
			this.checkBoxDebug.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDebug.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.checkBoxDebug.Name = "checkBoxDebug";
			this.checkBoxDebug.TabIndex = 0;
			this.checkBoxDebug.Text = "Debug-Steuerelemente anzeigen";
			this.checkBoxDebug.UseVisualStyleBackColor = true;
			// 
			// checkBoxIgnoreReadOnly
			// 
			this.checkBoxIgnoreReadOnly.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.checkBoxIgnoreReadOnly.AutoSize = true;
			this.checkBoxIgnoreReadOnly.Checked = true;
			this.checkBoxIgnoreReadOnly.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxIgnoreReadOnly.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.checkBoxIgnoreReadOnly.Name = "checkBoxIgnoreReadOnly";
			this.checkBoxIgnoreReadOnly.TabIndex = 1;
			this.checkBoxIgnoreReadOnly.Text = "Schreibschutz ignorieren";
			this.checkBoxIgnoreReadOnly.UseVisualStyleBackColor = true;
			// 
			// comboBox1
			// 
			this.comboBox1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Items.AddRange(new object[] {
			"Deutsch - Standard",
			"English"});
			this.comboBox1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.TabIndex = 2;
			// 
			// groupBoxProgramMode
			// 
			this.groupBoxProgramMode.Controls.Add(this.tableLayoutPanelProgramMode);
			this.groupBoxProgramMode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxProgramMode.Location = new System.Drawing.Point(3, 113);
			this.groupBoxProgramMode.Name = "groupBoxProgramMode";
			this.groupBoxProgramMode.Padding = new System.Windows.Forms.Padding(3);
			this.groupBoxProgramMode.Size = new System.Drawing.Size(234, 126);
			this.groupBoxProgramMode.TabIndex = 1;
			this.groupBoxProgramMode.TabStop = false;
			this.groupBoxProgramMode.Text = "Programm-Modus";
			// 
			// tableLayoutPanelProgramMode
			// 
			this.tableLayoutPanelProgramMode.ColumnCount = 1;
			this.tableLayoutPanelProgramMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelProgramMode.Controls.Add(this.radioButtonFull, 0, 0);
			this.tableLayoutPanelProgramMode.Controls.Add(this.radioButtonDemo, 0, 1);
			this.tableLayoutPanelProgramMode.Controls.Add(this.radioButtonSchool, 0, 2);
			this.tableLayoutPanelProgramMode.Controls.Add(this.radioButtonStudent, 0, 3);
			this.tableLayoutPanelProgramMode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelProgramMode.Location = new System.Drawing.Point(3, 19);
			this.tableLayoutPanelProgramMode.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelProgramMode.Name = "tableLayoutPanelProgramMode";
			this.tableLayoutPanelProgramMode.RowCount = 4;
			this.tableLayoutPanelProgramMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanelProgramMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanelProgramMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanelProgramMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanelProgramMode.Size = new System.Drawing.Size(228, 104);
			this.tableLayoutPanelProgramMode.TabIndex = 0;
			// 
			// radioButtonFull
			// 
			this.radioButtonFull.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.radioButtonFull.AutoSize = true;
			this.radioButtonFull.Checked = true;
			this.radioButtonFull.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.radioButtonFull.Name = "radioButtonFull";
			this.radioButtonFull.TabIndex = 0;
			this.radioButtonFull.TabStop = true;
			this.radioButtonFull.Text = "Vollversion";
			this.radioButtonFull.UseVisualStyleBackColor = true;
			// 
			// radioButtonDemo
			// 
			this.radioButtonDemo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.radioButtonDemo.AutoSize = true;
			this.radioButtonDemo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.radioButtonDemo.Name = "radioButtonDemo";
			this.radioButtonDemo.TabIndex = 1;
			this.radioButtonDemo.Text = "Demo";
			this.radioButtonDemo.UseVisualStyleBackColor = true;
			// 
			// radioButtonSchool
			// 
			this.radioButtonSchool.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.radioButtonSchool.AutoSize = true;
			this.radioButtonSchool.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.radioButtonSchool.Name = "radioButtonSchool";
			this.radioButtonSchool.TabIndex = 2;
			this.radioButtonSchool.Text = "Schule";
			this.radioButtonSchool.UseVisualStyleBackColor = true;
			// 
			// radioButtonStudent
			// 
			this.radioButtonStudent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.radioButtonStudent.AutoSize = true;
			this.radioButtonStudent.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.radioButtonStudent.Name = "radioButtonStudent";
			this.radioButtonStudent.TabIndex = 3;
			this.radioButtonStudent.Text = "Student";
			this.radioButtonStudent.UseVisualStyleBackColor = true;
			// 
			// groupBoxTools
			// 
			this.groupBoxTools.Controls.Add(this.tableLayoutPanelTools);
			this.groupBoxTools.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxTools.Location = new System.Drawing.Point(3, 245);
			this.groupBoxTools.Name = "groupBoxTools";
			this.groupBoxTools.Padding = new System.Windows.Forms.Padding(3);
			this.groupBoxTools.Size = new System.Drawing.Size(234, 112);
			this.groupBoxTools.TabIndex = 2;
			this.groupBoxTools.TabStop = false;
			this.groupBoxTools.Text = "Werkzeuge";
			// 
			// tableLayoutPanelTools
			// 
			this.tableLayoutPanelTools.ColumnCount = 1;
			this.tableLayoutPanelTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelTools.Controls.Add(this.buttonCadTest, 0, 0);
			this.tableLayoutPanelTools.Controls.Add(this.button1, 0, 1);
			this.tableLayoutPanelTools.Controls.Add(this.button2, 0, 2);
			this.tableLayoutPanelTools.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelTools.Location = new System.Drawing.Point(3, 19);
			this.tableLayoutPanelTools.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelTools.Name = "tableLayoutPanelTools";
			this.tableLayoutPanelTools.RowCount = 3;
			this.tableLayoutPanelTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelTools.Size = new System.Drawing.Size(228, 90);
			this.tableLayoutPanelTools.TabIndex = 0;
			// 
			// buttonCadTest
			// 
			this.buttonCadTest.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonCadTest.Margin = new System.Windows.Forms.Padding(3);
			this.buttonCadTest.Name = "buttonCadTest";
			this.buttonCadTest.Role = LanbeVio.UiControls.ButtonRole.Utilities;
			this.buttonCadTest.TabIndex = 0;
			this.buttonCadTest.Text = "ConfigTest (C)";
			this.buttonCadTest.UseVisualStyleBackColor = true;
			this.buttonCadTest.Click += new System.EventHandler(this.buttonCadTest_Click);
			// 
			// button1
			// 
			this.button1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.button1.Margin = new System.Windows.Forms.Padding(3);
			this.button1.Name = "button1";
			this.button1.Role = LanbeVio.UiControls.ButtonRole.Utilities;
			this.button1.TabIndex = 1;
			this.button1.Text = "IFCCodeHelp";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.button2.Margin = new System.Windows.Forms.Padding(3);
			this.button2.Name = "button2";
			this.button2.Role = LanbeVio.UiControls.ButtonRole.Utilities;
			this.button2.TabIndex = 2;
			this.button2.Text = "TEST";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// groupBoxStart
			// 
			this.groupBoxStart.Controls.Add(this.tableLayoutPanelStart);
			this.groupBoxStart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxStart.Location = new System.Drawing.Point(469, 9);
			this.groupBoxStart.Name = "groupBoxStart";
			this.groupBoxStart.Padding = new System.Windows.Forms.Padding(3);
			this.groupBoxStart.Size = new System.Drawing.Size(222, 354);
			this.groupBoxStart.TabIndex = 2;
			this.groupBoxStart.TabStop = false;
			this.groupBoxStart.Text = "Starten";
			// 
			// tableLayoutPanelStart
			// 
			this.tableLayoutPanelStart.ColumnCount = 1;
			this.tableLayoutPanelStart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelStart.Controls.Add(this.buttonStart, 0, 0);
			this.tableLayoutPanelStart.Controls.Add(this.buttonStartBaukoordination, 0, 1);
			this.tableLayoutPanelStart.Controls.Add(this.buttonStartKalkulation, 0, 2);
			this.tableLayoutPanelStart.Controls.Add(this.buttonStartAbrechnung, 0, 3);
			this.tableLayoutPanelStart.Controls.Add(this.buttonKostenkontrolle, 0, 4);
			this.tableLayoutPanelStart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelStart.Location = new System.Drawing.Point(3, 19);
			this.tableLayoutPanelStart.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelStart.Name = "tableLayoutPanelStart";
			this.tableLayoutPanelStart.RowCount = 6;
			this.tableLayoutPanelStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelStart.Size = new System.Drawing.Size(216, 332);
			this.tableLayoutPanelStart.TabIndex = 0;
			// 
			// buttonStart
			// 
			this.buttonStart.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonStart.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonStart.Margin = new System.Windows.Forms.Padding(3);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Role = LanbeVio.UiControls.ButtonRole.Primary;
			this.buttonStart.TabIndex = 0;
			this.buttonStart.Text = "Start Sydanix-AVA (S)";
			this.buttonStart.UseVisualStyleBackColor = true;
			this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
			// 
			// buttonStartBaukoordination
			// 
			this.buttonStartBaukoordination.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonStartBaukoordination.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonStartBaukoordination.Margin = new System.Windows.Forms.Padding(3);
			this.buttonStartBaukoordination.Name = "buttonStartBaukoordination";
			this.buttonStartBaukoordination.Role = LanbeVio.UiControls.ButtonRole.Primary;
			this.buttonStartBaukoordination.TabIndex = 1;
			this.buttonStartBaukoordination.Text = "Start Baukoordination (B)";
			this.buttonStartBaukoordination.UseVisualStyleBackColor = true;
			this.buttonStartBaukoordination.Click += new System.EventHandler(this.buttonSiGe_Click);
			// 
			// buttonStartKalkulation
			// 
			this.buttonStartKalkulation.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonStartKalkulation.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonStartKalkulation.Margin = new System.Windows.Forms.Padding(3);
			this.buttonStartKalkulation.Name = "buttonStartKalkulation";
			this.buttonStartKalkulation.Role = LanbeVio.UiControls.ButtonRole.Primary;
			this.buttonStartKalkulation.TabIndex = 2;
			this.buttonStartKalkulation.Text = "Start Kalkulation STL (K)";
			this.buttonStartKalkulation.UseVisualStyleBackColor = true;
			this.buttonStartKalkulation.Click += new System.EventHandler(this.buttonKalk_Click);
			// 
			// buttonStartAbrechnung
			// 
			this.buttonStartAbrechnung.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonStartAbrechnung.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonStartAbrechnung.Margin = new System.Windows.Forms.Padding(3);
			this.buttonStartAbrechnung.Name = "buttonStartAbrechnung";
			this.buttonStartAbrechnung.Role = LanbeVio.UiControls.ButtonRole.Primary;
			this.buttonStartAbrechnung.TabIndex = 3;
			this.buttonStartAbrechnung.Text = "Start Abrechnung STL (A)";
			this.buttonStartAbrechnung.UseVisualStyleBackColor = true;
			this.buttonStartAbrechnung.Click += new System.EventHandler(this.buttonStartAbrechnung_Click);
			// 
			// buttonKostenkontrolle
			// 
			this.buttonKostenkontrolle.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonKostenkontrolle.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonKostenkontrolle.Margin = new System.Windows.Forms.Padding(3);
			this.buttonKostenkontrolle.Name = "buttonKostenkontrolle";
			this.buttonKostenkontrolle.Role = LanbeVio.UiControls.ButtonRole.Primary;
			this.buttonKostenkontrolle.TabIndex = 4;
			this.buttonKostenkontrolle.Text = "Start Kostenkontrolle STL (O)";
			this.buttonKostenkontrolle.UseVisualStyleBackColor = true;
			this.buttonKostenkontrolle.Click += new System.EventHandler(this.buttonKostenkontrolle_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Margin = new System.Windows.Forms.Padding(3);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Role = LanbeVio.UiControls.ButtonRole.Primary;
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Abbruch (ESC)";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// FormDevParams
			// 
			this.AcceptButton = this.buttonStart;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(700, 402);
			this.Controls.Add(this.tableLayoutPanelMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDevParams";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DevParams";
			this.Load += new System.EventHandler(this.DevParams_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DevParams_KeyDown);
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.groupBoxLicences.ResumeLayout(false);
			this.tableLayoutPanelLicences.ResumeLayout(false);
			this.tableLayoutPanelLicences.PerformLayout();
			this.tableLayoutPanelOptions.ResumeLayout(false);
			this.groupBoxSettings.ResumeLayout(false);
			this.tableLayoutPanelSettings.ResumeLayout(false);
			this.tableLayoutPanelSettings.PerformLayout();
			this.groupBoxProgramMode.ResumeLayout(false);
			this.tableLayoutPanelProgramMode.ResumeLayout(false);
			this.tableLayoutPanelProgramMode.PerformLayout();
			this.groupBoxTools.ResumeLayout(false);
			this.tableLayoutPanelTools.ResumeLayout(false);
			this.groupBoxStart.ResumeLayout(false);
			this.tableLayoutPanelStart.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public FormDevParams()
		{
			InitializeComponent();
		}
	}
}
