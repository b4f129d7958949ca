/*
 * A modal dialog that edits a bidder's contact data, its display name and, for a BieterSpiegel,
 * its color. The mode picks the layout. SpiegelBieterEdit keeps a top bar with the display name,
 * the color and a ContactEditControl whose ContactChanged event reloads the whole form. BieterEdit
 * collapses the top row and removes the bar. SetForm loads from the bidder on Load and on every
 * contact change. SaveForm writes the display name, the color and the contacts back into the same
 * bidder object, then raises UpdateEntry. Closing saves on OK and otherwise asks only when the
 * contact control is dirty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;

namespace AVALibrary.ContactUi;

public class FormContactDetailsBieter : AvaForm
{
	public enum FormMode
	{
		BieterEdit,
		SpiegelBieterEdit
	}

	private readonly string _entry;

	private readonly BieterClass _bieter;
	private readonly BieterSpiegel _bs;

	private readonly FormMode _mode;

	private IContainer components;
	private ContactControl avaKontaktComponent;
	private AvaButton buttonOk;
	private AvaButton buttonCancel;
	private TableLayoutPanel tableLayoutPanel;
	private TableLayoutPanel tableLayoutPanelTopBar;
	private AvaColorPickerControl colorEdit;
	private Label labelColor;
	private Label labelDisplayName;
	private SydanixTextBox textBoxDisplayName;
	private ContactEditControl contactEditControl;

	public event EventHandler<EventArgsTyped<string>> UpdateEntry;

	public bool ReadOnly
	{
		get => avaKontaktComponent.ReadOnly;
		set => avaKontaktComponent.ReadOnly = value;
	}

	public FormContactDetailsBieter(DataControl dc, BieterClass bieter, string entry, FormMode mode, ValidatorType vt, string file) : base(dc, null, false)
	{
		// _bs stays null unless the bidder is a BieterSpiegel, and that null check decides whether
		// color is shown and saved.
		_bs = bieter as BieterSpiegel;
		_bieter = bieter;
		_entry = entry;
		_mode = mode;

		InitializeComponent();

		avaKontaktComponent.InitValidator(vt);

		if (mode == FormMode.SpiegelBieterEdit)
		{
			contactEditControl.InitControl(dc, bieter, vt, file, null);
			contactEditControl.ShowContactEdit = false;
			contactEditControl.ContactChanged += ContactEditControlOnContactChanged;
		}
		else if (mode == FormMode.BieterEdit)
		{
			// A zero-height row together with removing the bar hides display-name and color
			// editing in this mode. The text box still holds the loaded DisplayName, so SaveForm
			// writes the same value back.
			tableLayoutPanel.RowStyles[0].Height = 0;

			tableLayoutPanel.Controls.Remove(tableLayoutPanelTopBar);
		}

	}

	/// <summary>
	/// SetForm rereads every field from _bieter, so edits typed into the form are replaced.
	/// </summary>
	private void ContactEditControlOnContactChanged(object sender, System.EventArgs e)
	{
		SetForm();
	}

	private void FormAvaKontaktComponent_Load(object sender, System.EventArgs e)
	{
		SetForm();
	}

	private void SetForm()
	{
		if (_mode == FormMode.SpiegelBieterEdit)
		{
			// The entry overwrites DisplayName on each load, and also after each ContactChanged.
			_bieter.DisplayName = _entry;
		}

		textBoxDisplayName.Text = _bieter.DisplayName;


		// Visibility is reset first, so color shows only for a BieterSpiegel.
		labelColor.Visible =  colorEdit.Visible = false;

		if (_bs != null)
		{
			labelColor.Visible = colorEdit.Visible = true;
			colorEdit.Color = _bs.Color;
		}

		avaKontaktComponent.SetForm(_bieter.Company, _bieter.Person, true);
		if (_mode == FormMode.BieterEdit)
		{
			// In BieterEdit the entry is always put in as the company name, with no empty or
			// read-only check.
			avaKontaktComponent.SetFirmaName(_entry);
		}
	}

	private void SaveForm()
	{
		_bieter.DisplayName = textBoxDisplayName.Text;
		if (_bs != null)
		{
			_bs.Color = colorEdit.Color;
		}
		// Passing by ref requires Company and Person to be fields. This lets the control replace
		// them inside the bidder.
		avaKontaktComponent.SaveForm(ref _bieter.Company, ref _bieter.Person);
		UpdateEntry?.Invoke(this, !_bieter.Company.IsEmpty() ? new EventArgsTyped<string>(_bieter.Company.FirmenName) : new EventArgsTyped<string>(_bieter.Person.FullName));
	}

	private void FormAvaKontaktComponent_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (DialogResult == DialogResult.OK)
		{
			SaveForm();
			return;
		}

		if (avaKontaktComponent.IsDirty)
		{
			// Cancel keeps the form open. No closes without saving.
			switch (AvaMessageBox.Show(Properties.Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
			{
				case DialogResult.Cancel:
					e.Cancel = true;
					return;
				case DialogResult.Yes:
					SaveForm();
					break;
			}
		}
	}

	private void buttonOk_Click(object sender, System.EventArgs e)
	{
		DialogResult = DialogResult.OK;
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
		this.buttonOk = new AvaButton();
		this.buttonCancel = new AvaButton();
		this.tableLayoutPanel = new TableLayoutPanel();
		this.avaKontaktComponent = new ContactControl();
		this.tableLayoutPanelTopBar = new TableLayoutPanel();
		this.colorEdit = new AvaColorPickerControl();
		this.labelColor = new Label();
		this.labelDisplayName = new Label();
		this.textBoxDisplayName = new SydanixTextBox();
		this.contactEditControl = new ContactEditControl();
		this.tableLayoutPanel.SuspendLayout();
		this.tableLayoutPanelTopBar.SuspendLayout();
		this.SuspendLayout();
		// 
		// buttonOk
		// 
		this.buttonOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.buttonOk.Location = new Point(411, 502);
		this.buttonOk.Name = "buttonOk";
		this.buttonOk.TabIndex = 1;
		this.buttonOk.Text = "Okay";
		this.buttonOk.UseVisualStyleBackColor = true;
		this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
		// 
		// buttonCancel
		// 
		this.buttonCancel.DialogResult = DialogResult.Cancel;
		this.buttonCancel.Location = new Point(517, 502);
		this.buttonCancel.Name = "buttonCancel";
		this.buttonCancel.TabIndex = 2;
		this.buttonCancel.Text = "Abbrechen";
		this.buttonCancel.UseVisualStyleBackColor = true;
		// 
		// tableLayoutPanel
		// 
		this.tableLayoutPanel.ColumnCount = 2;
		this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
		this.tableLayoutPanel.Controls.Add(this.buttonOk, 0, 2);
		this.tableLayoutPanel.Controls.Add(this.avaKontaktComponent, 0, 1);
		this.tableLayoutPanel.Controls.Add(this.buttonCancel, 1, 2);
		this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelTopBar, 0, 0);
		this.tableLayoutPanel.Dock = DockStyle.Fill;
		this.tableLayoutPanel.Location = new Point(0, 0);
		this.tableLayoutPanel.Name = "tableLayoutPanel";
		this.tableLayoutPanel.RowCount = 3;
		this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
		this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
		this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
		this.tableLayoutPanel.Size = new Size(620, 529);
		this.tableLayoutPanel.TabIndex = 3;
		// 
		// avaKontaktComponent
		// 
		this.tableLayoutPanel.SetColumnSpan(this.avaKontaktComponent, 2);
		this.avaKontaktComponent.Location = new Point(5, 33);
		this.avaKontaktComponent.Margin = new Padding(5, 3, 5, 3);
		this.avaKontaktComponent.Name = "avaKontaktComponent";
		this.avaKontaktComponent.ReadOnly = false;
		this.avaKontaktComponent.Size = new Size(608, 449);
		this.avaKontaktComponent.TabIndex = 0;
		// 
		// tableLayoutPanelTopBar
		// 
		this.tableLayoutPanelTopBar.ColumnCount = 5;
		this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanelTopBar, 2);
		this.tableLayoutPanelTopBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 99F));
		this.tableLayoutPanelTopBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		this.tableLayoutPanelTopBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 52F));
		this.tableLayoutPanelTopBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 158F));
		this.tableLayoutPanelTopBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 71F));
		this.tableLayoutPanelTopBar.Controls.Add(this.colorEdit, 3, 0);
		this.tableLayoutPanelTopBar.Controls.Add(this.labelColor, 2, 0);
		this.tableLayoutPanelTopBar.Controls.Add(this.labelDisplayName, 0, 0);
		this.tableLayoutPanelTopBar.Controls.Add(this.textBoxDisplayName, 1, 0);
		this.tableLayoutPanelTopBar.Controls.Add(this.contactEditControl, 4, 0);
		this.tableLayoutPanelTopBar.Dock = DockStyle.Fill;
		this.tableLayoutPanelTopBar.Location = new Point(0, 0);
		this.tableLayoutPanelTopBar.Margin = new Padding(0);
		this.tableLayoutPanelTopBar.Name = "tableLayoutPanelTopBar";
		this.tableLayoutPanelTopBar.RowCount = 1;
		this.tableLayoutPanelTopBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
		this.tableLayoutPanelTopBar.Size = new Size(620, 30);
		this.tableLayoutPanelTopBar.TabIndex = 4;
		// 
		// colorEdit
		// 
		this.colorEdit.Dock = DockStyle.Fill;
		this.colorEdit.Color = Color.Empty;
		this.colorEdit.Location = new Point(394, 3);
		this.colorEdit.Name = "colorEdit";
		this.colorEdit.Size = new Size(152, 20);
		this.colorEdit.TabIndex = 3;
		// 
		// labelColor
		// 
		this.labelColor.AutoSize = true;
		this.labelColor.Dock = DockStyle.Fill;
		this.labelColor.Location = new Point(342, 0);
		this.labelColor.Name = "labelColor";
		this.labelColor.Size = new Size(46, 30);
		this.labelColor.TabIndex = 4;
		this.labelColor.Text = "Farbe";
		this.labelColor.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// labelDisplayName
		// 
		this.labelDisplayName.AutoSize = true;
		this.labelDisplayName.Dock = DockStyle.Fill;
		this.labelDisplayName.Location = new Point(3, 0);
		this.labelDisplayName.Name = "labelDisplayName";
		this.labelDisplayName.Size = new Size(93, 30);
		this.labelDisplayName.TabIndex = 5;
		this.labelDisplayName.Text = "Anzeigename";
		this.labelDisplayName.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// textBoxDisplayName
		// 
		this.textBoxDisplayName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
		this.textBoxDisplayName.Location = new Point(102, 3);
		this.textBoxDisplayName.Name = "textBoxDisplayName";
		this.textBoxDisplayName.TabIndex = 6;
		// 
		// contactEditControl
		// 
		this.contactEditControl.AllowExport = true;
		this.contactEditControl.AllowImport = true;
		this.contactEditControl.Dock = DockStyle.Fill;
		this.contactEditControl.Location = new Point(549, 0);
		this.contactEditControl.Margin = new Padding(0);
		this.contactEditControl.Name = "contactEditControl";
		this.contactEditControl.ReadOnly = false;
		this.contactEditControl.ShowContactEdit = true;
		this.contactEditControl.Size = new Size(71, 30);
		this.contactEditControl.TabIndex = 7;
		// 
		// FormContactDetailsBieter
		// 
		this.AcceptButton = this.buttonOk;
		this.AutoScaleDimensions = new SizeF(7F, 15F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.CancelButton = this.buttonCancel;
		this.ClientSize = new Size(620, 529);
		this.Controls.Add(this.tableLayoutPanel);
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.Margin = new Padding(2);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "FormContactDetailsBieter";
		this.ShowIcon = false;
		this.Text = "Bieter-Kontaktdaten";
		this.FormClosing += new FormClosingEventHandler(this.FormAvaKontaktComponent_FormClosing);
		this.Load += new System.EventHandler(this.FormAvaKontaktComponent_Load);
		this.tableLayoutPanel.ResumeLayout(false);
		this.tableLayoutPanelTopBar.ResumeLayout(false);
		this.tableLayoutPanelTopBar.PerformLayout();
		this.ResumeLayout(false);
	}
}
