/*
 * Shows the outcome of an operation recorded in an AvaError as a dialog with an icon, a success or
 * failure message and a grid of the recorded entries. The constructor stores its inputs and builds
 * the controls. The Load handler then picks the icon and message from IsSuccessful(onlyFatal) and
 * rearranges the table layout depending on whether entries and a message exist. The preview button
 * prints the entries through ReportHandler and collects any printing problems in a separate
 * AvaError.
 */
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LanbeVio.Reporting;

public class FormErrorProtocol : AvaForm
{
	private readonly DataControl _dc;
	private readonly bool _onlyFatal;
	private readonly AvaError _ae;
	private readonly string _failMessage;
	private readonly string _successMessage;

	private IContainer components;
	private PictureBox pictureBox;
	private TableLayoutPanel tableLayoutPanel1;
	private AvaButton buttonErrorProtocol;
	private AvaButton buttonOkay;
	private SydanixTextBox textBoxError;
	private AvaDataGridViewError dataGridViewError;

	public FormErrorProtocol(DataControl dc, string successMessage, string failMessage, AvaError ae, bool onlyFatal) : base(dc, "WsFormErrorProtocol", "1")
	{
		_dc = dc;
		_successMessage = successMessage;
		_failMessage = failMessage;
		_ae = ae;
		_onlyFatal = onlyFatal;

		InitializeComponent();
	}

	private void FormErrorProtocol_Load(object sender, EventArgs e)
	{
		dataGridViewError.InitializeControl(_dc, _dc.ConfigPrg.UiP);

		Text = _ae.Title;

		// Success is judged with _onlyFatal, so the same flag decides both the message shown and
		// the icon branch below.
		var showText = _ae.IsSuccessful(_onlyFatal) ? _successMessage : _failMessage;

		if (!_ae.IsSuccessful(_onlyFatal))
		{
			pictureBox.Image = SystemIcons.Error.ToBitmap();
		}
		else
		{
			// A successful result can still hold warning or information entries, and these get a
			// warning icon instead of the information one.
			if (_ae.ErrorList.Any(ed => ed.Type is ErrorType.Warning or ErrorType.Information))
			{
				pictureBox.Image = SystemIcons.Warning.ToBitmap();
			}
			else
			{
				pictureBox.Image = SystemIcons.Information.ToBitmap();
			}
		}

		// With no entries the grid is removed and the text box spans both upper rows, and the
		// preview button is disabled because there is nothing to print.
		if (_ae.IsEmpty())
		{
			textBoxError.Multiline = true;
			tableLayoutPanel1.SetRowSpan(textBoxError, 2);
			tableLayoutPanel1.Controls.Remove(dataGridViewError);
			buttonErrorProtocol.Enabled = false;
		}
		else if (string.IsNullOrEmpty(showText))
		{
			// With entries but no message, the text box goes and the top row shrinks to a
			// DPI-scaled height of 17.
			tableLayoutPanel1.Controls.Remove(textBoxError);
			tableLayoutPanel1.RowStyles[0].Height = DpiLayout.ScaleHeight(17);

			dataGridViewError.SetErrorGrid(_ae.ErrorList.ToList<IErrorContent>());
		}
		else
		{
			dataGridViewError.SetErrorGrid(_ae.ErrorList.ToList<IErrorContent>());
		}

		textBoxError.Text = showText ?? "";
	}

	private void buttonErrorProtocol_Click(object sender, EventArgs e)
	{
		// TopMost is cleared so the preview window is not held beneath this dialog.
		TopMost = false;
		var aeLocal = new AvaError("Error-Report-Error");
		// Without an open project, a new ProjectConfig is passed instead of _dc.Config.
		var preViewPages = ReportHandler.PrintErrorProtocol(_dc, "Fehlerprotokoll - " + _ae.Title, _ae.ErrorList.ToList<IErrorContent>(), _dc.Project != null ? _dc.Config : new ProjectConfig(), aeLocal);
		ReportHandler.LaunchReportPreview(_dc, preViewPages, "");
		// Printing problems land in aeLocal, not _ae, and are shown only after the preview call
		// returns.
		if (!aeLocal.IsSuccessful(false))
		{
			FormUtils.ShowMessageBoxError(aeLocal.PrintToString(true, false));
		}
	}

	private void buttonOkay_Click(object sender, EventArgs e)
	{
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		pictureBox = new PictureBox();
		tableLayoutPanel1 = new TableLayoutPanel();
		dataGridViewError = new AvaDataGridViewError();
		textBoxError = new SydanixTextBox();
		buttonOkay = new AvaButton();
		buttonErrorProtocol = new AvaButton();
		((ISupportInitialize)pictureBox).BeginInit();
		tableLayoutPanel1.SuspendLayout();
		((ISupportInitialize)dataGridViewError).BeginInit();
		SuspendLayout();
		// 
		// pictureBox
		// 
		pictureBox.Dock = DockStyle.Fill;
		pictureBox.Location = new Point(3, 3);
		pictureBox.Name = "pictureBox";
		tableLayoutPanel1.SetRowSpan(pictureBox, 2);
		pictureBox.Size = new Size(49, 173);
		pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
		pictureBox.TabIndex = 2;
		pictureBox.TabStop = false;
		// 
		// tableLayoutPanel1
		// 
		tableLayoutPanel1.ColumnCount = 4;
		tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 55F));
		tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
		tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
		tableLayoutPanel1.Controls.Add(buttonErrorProtocol, 3, 2);
		tableLayoutPanel1.Controls.Add(textBoxError, 1, 0);
		tableLayoutPanel1.Controls.Add(dataGridViewError, 1, 1);
		tableLayoutPanel1.Controls.Add(pictureBox, 0, 0);
		tableLayoutPanel1.Controls.Add(buttonOkay, 2, 2);
		tableLayoutPanel1.Dock = DockStyle.Fill;
		tableLayoutPanel1.Location = new Point(0, 0);
		tableLayoutPanel1.Name = "tableLayoutPanel1";
		tableLayoutPanel1.RowCount = 3;
		tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
		tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
		tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
		tableLayoutPanel1.Size = new Size(609, 209);
		tableLayoutPanel1.TabIndex = 29;
		// 
		// dataGridViewError
		// 
		dataGridViewError.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		dataGridViewError.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		tableLayoutPanel1.SetColumnSpan(dataGridViewError, 3);
		dataGridViewError.Dock = DockStyle.Fill;
		dataGridViewError.EnableCompactMode = false;
		dataGridViewError.Location = new Point(58, 33);
		dataGridViewError.MultiSelect = false;
		dataGridViewError.Name = "dataGridViewError";
		dataGridViewError.SelectedIndex = "";
		dataGridViewError.SelectionMode = AvaSelectionMode.SingleSelection;
		dataGridViewError.ShowCellToolTips = false;
		dataGridViewError.Size = new Size(548, 143);
		dataGridViewError.TabIndex = 5;
		dataGridViewError.VirtualMode = true;
		// 
		// textBoxError
		// 
		textBoxError.Anchor = AnchorStyles.Left | AnchorStyles.Right;
		tableLayoutPanel1.SetColumnSpan(textBoxError, 3);
		textBoxError.Location = new Point(58, 3);
		textBoxError.Name = "textBoxError";
		textBoxError.ReadOnly = true;
		textBoxError.Size = new Size(548, 24);
		textBoxError.TabIndex = 4;
		textBoxError.TabStop = false;
		// 
		// buttonOkay
		// 
		buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		buttonOkay.Location = new Point(400, 182);
		buttonOkay.Name = "buttonOkay";
		buttonOkay.Size = new Size(100, 24);
		buttonOkay.TabIndex = 2;
		buttonOkay.Text = "Okay";
		buttonOkay.UseVisualStyleBackColor = true;
		buttonOkay.Click += buttonOkay_Click;
		// 
		// buttonErrorProtocol
		// 
		buttonErrorProtocol.Location = new Point(506, 182);
		buttonErrorProtocol.Name = "buttonErrorProtocol";
		buttonErrorProtocol.Role = ButtonRole.CommandWide;
		buttonErrorProtocol.Size = new Size(100, 24);
		buttonErrorProtocol.TabIndex = 3;
		buttonErrorProtocol.Text = "Seitenansicht ...";
		buttonErrorProtocol.UseVisualStyleBackColor = true;
		buttonErrorProtocol.Click += buttonErrorProtocol_Click;
		// 
		// FormErrorProtocol
		// 
		AcceptButton = buttonOkay;
		AutoScaleDimensions = new SizeF(7F, 15F);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(609, 209);
		Controls.Add(tableLayoutPanel1);
		Margin = new Padding(2);
		MaximizeBox = false;
		MinimizeBox = false;
		MinimumSize = new Size(486, 187);
		Name = "FormErrorProtocol";
		Text = "SYDANIX - AVA";
		TopMost = true;
		Load += FormErrorProtocol_Load;
		((ISupportInitialize)pictureBox).EndInit();
		tableLayoutPanel1.ResumeLayout(false);
		((ISupportInitialize)dataGridViewError).EndInit();
		ResumeLayout(false);
	}
}
