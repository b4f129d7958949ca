/*
 * A two-button group box chooses whether the Og number is printed in the position number or in a
 * header line. SetForm sets the caption from a resource format, then checks one button from
 * PrintOgInNumber. SaveForm stores only whether the number button is checked. RadioButtonChecked
 * tells listeners that the selection changed.
 */
using LanbeVio.Config.Output;
using LanbeVio.UiControls;
using AVALibrary.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AVALibrary.PrintUi.TabPrint.TabPrintComponents;

public class PrintOptionOgNumber : AvaUserControl
{
	public event EventHandler RadioButtonChecked;

	private IContainer components;
	private GroupBox groupBoxOg;
	private RadioButton radioButtonOgHeader;
	private RadioButton radioButtonOgNumber;
	private TableLayoutPanel tableLayoutPanel;

	public PrintOptionOgNumber()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Check respective radio button based on the provided data
	/// </summary>
	public void SetForm(DruckParamsPosition dp)
	{
		// This replaces the designer caption each time SetForm runs.
		groupBoxOg.Text = string.Format(Resources.StructureDashNumber, LanbeVio.VersionSpecific.OgPlural);
		radioButtonOgNumber.Checked = dp.PrintOgInNumber;
		radioButtonOgHeader.Checked = !dp.PrintOgInNumber;
	}

	public void SaveForm(DruckParamsPosition dp)
	{
		dp.PrintOgInNumber = radioButtonOgNumber.Checked;
	}

	private void radioButton_CheckedChanged(object sender, EventArgs e)
	{
		if (sender is not RadioButton rd)
			return;
		// The button being unchecked also raises CheckedChanged, so this filter raises
		// RadioButtonChecked once per switch, not twice.
		if (rd.Checked)
			RadioButtonChecked?.Invoke(this, EventArgs.Empty);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		groupBoxOg = new GroupBox();
		tableLayoutPanel = new TableLayoutPanel();
		radioButtonOgNumber = new RadioButton();
		radioButtonOgHeader = new RadioButton();
		groupBoxOg.SuspendLayout();
		tableLayoutPanel.SuspendLayout();
		SuspendLayout();
		// 
		// groupBoxOg
		// 
		groupBoxOg.Controls.Add(tableLayoutPanel);
		groupBoxOg.Dock = DockStyle.Fill;
		groupBoxOg.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
		groupBoxOg.Location = new Point(0, 0);
		groupBoxOg.Margin = new Padding(0);
		groupBoxOg.Name = "groupBoxOg";
		groupBoxOg.Padding = new Padding(0);
		groupBoxOg.Size = new Size(210, 39);
		groupBoxOg.TabIndex = 11;
		groupBoxOg.TabStop = false;
		groupBoxOg.Text = "Obergruppennummer";
		// 
		// tableLayoutPanel
		// 
		tableLayoutPanel.ColumnCount = 2;
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		tableLayoutPanel.Controls.Add(radioButtonOgNumber, 0, 0);
		tableLayoutPanel.Controls.Add(radioButtonOgHeader, 1, 0);
		tableLayoutPanel.Dock = DockStyle.Fill;
		tableLayoutPanel.Location = new Point(0, 16);
		tableLayoutPanel.Name = "tableLayoutPanel";
		tableLayoutPanel.RowCount = 1;
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
		tableLayoutPanel.Size = new Size(210, 23);
		tableLayoutPanel.TabIndex = 12;
		// 
		// radioButtonOgNumber
		// 
		radioButtonOgNumber.AutoSize = true;
		radioButtonOgNumber.Checked = true;
		radioButtonOgNumber.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point);
		radioButtonOgNumber.Location = new Point(3, 2);
		radioButtonOgNumber.Margin = new Padding(3, 0, 2, 0);
		radioButtonOgNumber.Anchor = AnchorStyles.Left;
		radioButtonOgNumber.Name = "radioButtonOgNumber";
		radioButtonOgNumber.Size = new Size(107, 19);
		radioButtonOgNumber.TabIndex = 0;
		radioButtonOgNumber.TabStop = true;
		radioButtonOgNumber.Text = "Pos - Nummer";
		radioButtonOgNumber.UseVisualStyleBackColor = true;
		radioButtonOgNumber.CheckedChanged += radioButton_CheckedChanged;
		// 
		// radioButtonOgHeader
		// 
		radioButtonOgHeader.AutoSize = true;
		radioButtonOgHeader.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point);
		radioButtonOgHeader.Location = new Point(115, 2);
		radioButtonOgHeader.Margin = new Padding(3, 0, 2, 0);
		radioButtonOgHeader.Anchor = AnchorStyles.Left;
		radioButtonOgHeader.Name = "radioButtonOgHeader";
		radioButtonOgHeader.Size = new Size(93, 19);
		radioButtonOgHeader.TabIndex = 1;
		radioButtonOgHeader.Text = "Kopfzeile";
		radioButtonOgHeader.UseVisualStyleBackColor = true;
		radioButtonOgHeader.CheckedChanged += radioButton_CheckedChanged;
		// 
		// PrintOptionOgNumber
		// 
		AutoScaleDimensions = new SizeF(7F, 17F);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(groupBoxOg);
		Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point);
		Margin = new Padding(0);
		Name = "PrintOptionOgNumber";
		Size = new Size(210, 39);
		groupBoxOg.ResumeLayout(false);
		tableLayoutPanel.ResumeLayout(false);
		tableLayoutPanel.PerformLayout();
		ResumeLayout(false);
	}
}
