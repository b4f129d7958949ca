/*
 * A group box with three radio buttons chooses how positions are numbered in print: position
 * number, running number, or both. SetForm loads the choice from a DruckParamsPosition's
 * PrintModeNummer and SaveForm writes the checked button back, so they pair around user editing.
 * The buttons sit stacked in a one-column table inside the group box.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AVALibrary.PrintUi.TabPrint.TabPrintComponents;

public class PrintOptionNumbering : AvaUserControl
{
	/// <summary>
	/// Logische Höhe des Controls.
	/// </summary>
	public const int LogicalHeight = 118;

	private IContainer components;
	private GroupBox groupBoxNummering;
	private RadioButton radioButtonPosnummerUndFortlaufendeNummer;
	private RadioButton radioButtonPosNummer;
	private RadioButton radioButtonFortlaufendeNummer;
	private TableLayoutPanel tableLayoutPanel;

	public PrintOptionNumbering()
	{
		InitializeComponent();
		// Runs after InitializeComponent, once every child control and designer size is in place.
		CaptureDesignerLayoutBaseline();
	}

	/// <summary>
	/// Check respective radio button based on the provided data
	/// </summary>
	public void SetForm(DruckParamsPosition dp)
	{
		// A value matching none of the three cases changes no button, so the previous check stays
		// (initially Positionsnummer, set by the designer).
		if (dp.PrintModeNummer == PrintEnums.PrintContentNummerierung.PosNumber)
			radioButtonPosNummer.Checked = true;
		else if (dp.PrintModeNummer == PrintEnums.PrintContentNummerierung.ForNummer)
			radioButtonFortlaufendeNummer.Checked = true;
		else if (dp.PrintModeNummer == PrintEnums.PrintContentNummerierung.PosNummerAndForNumber)
			radioButtonPosnummerUndFortlaufendeNummer.Checked = true;
	}

	public void SaveForm(DruckParamsPosition dp)
	{
		// If no button is checked, PrintModeNummer keeps its old value.
		if (radioButtonPosNummer.Checked)
			dp.PrintModeNummer = PrintEnums.PrintContentNummerierung.PosNumber;
		else if (radioButtonFortlaufendeNummer.Checked)
			dp.PrintModeNummer = PrintEnums.PrintContentNummerierung.ForNummer;
		else if (radioButtonPosnummerUndFortlaufendeNummer.Checked)
			dp.PrintModeNummer = PrintEnums.PrintContentNummerierung.PosNummerAndForNumber;
	}

	private void tableLayoutPanel_Paint(object sender, PaintEventArgs e)
	{

	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}

	/// <summary>
	/// Rows are 26, 26 and 42 pixels high; the taller third row holds the two-line label of the
	/// combined option.
	/// </summary>
	private void InitializeComponent()
	{
		groupBoxNummering = new GroupBox();
		tableLayoutPanel = new TableLayoutPanel();
		radioButtonPosNummer = new RadioButton();
		radioButtonPosnummerUndFortlaufendeNummer = new RadioButton();
		radioButtonFortlaufendeNummer = new RadioButton();
		groupBoxNummering.SuspendLayout();
		tableLayoutPanel.SuspendLayout();
		SuspendLayout();
		// 
		// groupBoxNummering
		// 
		groupBoxNummering.Controls.Add(tableLayoutPanel);
		groupBoxNummering.Dock = DockStyle.Fill;
		groupBoxNummering.Location = new Point(0, 0);
		groupBoxNummering.Name = "groupBoxNummering";
		groupBoxNummering.Size = new Size(205, LogicalHeight);
		groupBoxNummering.TabIndex = 19;
		groupBoxNummering.TabStop = false;
		groupBoxNummering.Text = "Nummerierung";
		// 
		// tableLayoutPanel
		// 
		tableLayoutPanel.ColumnCount = 1;
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		tableLayoutPanel.Controls.Add(radioButtonPosNummer, 0, 0);
		tableLayoutPanel.Controls.Add(radioButtonPosnummerUndFortlaufendeNummer, 0, 2);
		tableLayoutPanel.Controls.Add(radioButtonFortlaufendeNummer, 0, 1);
		tableLayoutPanel.Dock = DockStyle.Fill;
		tableLayoutPanel.Location = new Point(3, 16);
		tableLayoutPanel.Name = "tableLayoutPanel";
		tableLayoutPanel.RowCount = 3;
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
		tableLayoutPanel.Size = new Size(199, 99);
		tableLayoutPanel.TabIndex = 13;
		tableLayoutPanel.Paint += tableLayoutPanel_Paint;
		// 
		// radioButtonPosNummer
		// 
		radioButtonPosNummer.AutoSize = true;
		radioButtonPosNummer.Checked = true;
		radioButtonPosNummer.ForeColor = SystemColors.ControlText;
		radioButtonPosNummer.Location = new Point(3, 2);
		radioButtonPosNummer.Margin = new Padding(3, 0, 2, 0);
		radioButtonPosNummer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
		radioButtonPosNummer.Name = "radioButtonPosNummer";
		radioButtonPosNummer.Size = new Size(104, 17);
		radioButtonPosNummer.TabIndex = 11;
		radioButtonPosNummer.TabStop = true;
		radioButtonPosNummer.Text = "Positionsnummer";
		radioButtonPosNummer.UseVisualStyleBackColor = true;
		// 
		// radioButtonPosnummerUndFortlaufendeNummer
		// 
		radioButtonPosnummerUndFortlaufendeNummer.AutoSize = true;
		radioButtonPosnummerUndFortlaufendeNummer.ForeColor = SystemColors.ControlText;
		radioButtonPosnummerUndFortlaufendeNummer.Location = new Point(3, 43);
		radioButtonPosnummerUndFortlaufendeNummer.Margin = new Padding(3, 2, 2, 2);
		radioButtonPosnummerUndFortlaufendeNummer.Anchor = AnchorStyles.Left;
		radioButtonPosnummerUndFortlaufendeNummer.Name = "radioButtonPosnummerUndFortlaufendeNummer";
		radioButtonPosnummerUndFortlaufendeNummer.Size = new Size(125, 30);
		radioButtonPosnummerUndFortlaufendeNummer.TabIndex = 12;
		radioButtonPosnummerUndFortlaufendeNummer.Text = "Positionsnummer und\r\nfortlaufende Nummer\r\n";
		radioButtonPosnummerUndFortlaufendeNummer.UseVisualStyleBackColor = true;
		// 
		// radioButtonFortlaufendeNummer
		// 
		radioButtonFortlaufendeNummer.AutoSize = true;
		radioButtonFortlaufendeNummer.ForeColor = SystemColors.ControlText;
		radioButtonFortlaufendeNummer.Location = new Point(3, 23);
		radioButtonFortlaufendeNummer.Margin = new Padding(3, 0, 2, 0);
		radioButtonFortlaufendeNummer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
		radioButtonFortlaufendeNummer.Name = "radioButtonFortlaufendeNummer";
		radioButtonFortlaufendeNummer.Size = new Size(126, 17);
		radioButtonFortlaufendeNummer.TabIndex = 9;
		radioButtonFortlaufendeNummer.Text = "Fortlaufende Nummer";
		radioButtonFortlaufendeNummer.UseVisualStyleBackColor = true;
		// 
		// PrintOptionNumbering
		// 
		AutoScaleDimensions = new SizeF(7F, 17F);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(groupBoxNummering);
		Font = new Font("Segoe UI", 9.5F);
		Margin = new Padding(0);
		Name = "PrintOptionNumbering";
		Size = new Size(205, LogicalHeight);
		groupBoxNummering.ResumeLayout(false);
		tableLayoutPanel.ResumeLayout(false);
		tableLayoutPanel.PerformLayout();
		ResumeLayout(false);
	}
}
