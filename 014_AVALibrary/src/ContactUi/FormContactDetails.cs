/*
 * A modal dialog that edits one company contact and one person contact in a ContactControl and
 * reports the result through UpdateEntry. On Load the control is filled from the two contacts,
 * with empty ones used in place of null, and the one-line entry may prefill the company name. On
 * closing, an OK result always saves. Any other close asks first, and only if the control is
 * dirty. The _firma and _person fields are passed by ref to the control's save, so after a save
 * they may hold new objects.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Contact;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;

namespace AVALibrary.ContactUi;

public class FormContactDetails : AvaForm
{
	private readonly string _entry;
	private readonly string _name;
	private ContactInfoFirma _firma;

	private ContactInfoPerson _person;

	private IContainer components;
	private ContactControl avaKontaktComponent;
	private AvaButton buttonOk;
	private AvaButton buttonCancel;
	private TableLayoutPanel tableLayoutPanel;

	public bool ReadOnly
	{
		get => avaKontaktComponent.ReadOnly;
		set => avaKontaktComponent.ReadOnly = value;
	}

	/// <summary>
	/// The validator can only be set after InitializeComponent, because that is where the control
	/// is created.
	/// </summary>
	public FormContactDetails(ContactInfoFirma firma, ContactInfoPerson person, string oneLineEntry, string name, ValidatorType vt) : base(false)
	{
		_firma = firma;
		_person = person;
		_entry = oneLineEntry;
		_name = name;
		InitializeComponent();
		avaKontaktComponent.InitValidator(vt);
	}


	public event EventHandler<EventArgsTyped<string>> UpdateEntry;

	private void FormAvaKontaktComponent_Load(object sender, System.EventArgs e)
	{
		SetForm();
	}

	private void SetForm()
	{
		Text = string.Format(Properties.Resources.FormContactDetails_FormTitle, _name);
		avaKontaktComponent.SetForm(_firma ?? new ContactInfoFirma(), _person ?? new ContactInfoPerson(), true);
		// The entry is used as the company name only when the form is editable and there is no
		// person data. For example, entry "X" with _person null is prefilled, but a non-empty
		// person leaves the company name alone.
		if (!string.IsNullOrEmpty(_entry) && !ReadOnly && (_person == null || _person.IsEmpty()))
		{
			avaKontaktComponent.SetFirmaName(_entry);
		}
	}

	private void SaveForm()
	{
		avaKontaktComponent.SaveForm(ref _firma, ref _person);
		// Listeners get the company name when the company has data, and otherwise the person's
		// full name.
		UpdateEntry?.Invoke(this, !_firma.IsEmpty() ? new EventArgsTyped<string>(_firma.FirmenName) : new EventArgsTyped<string>(_person.FullName));
	}

	private void FormAvaKontaktComponent_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (DialogResult == DialogResult.OK)
		{
			SaveForm();
			return;
		}

		// A close other than OK, such as the Cancel button or Esc, ends up here. Cancel keeps the
		// form open. No falls through and closes without saving.
		if (avaKontaktComponent.IsDirty)
		{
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
		// DialogResult must be set before Close so that the closing handler takes the save path
		// without asking.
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
		this.avaKontaktComponent = new ContactControl();
		this.buttonOk = new AvaButton();
		this.buttonCancel = new AvaButton();
		this.tableLayoutPanel = new TableLayoutPanel();
		this.tableLayoutPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// avaKontaktComponent
		// 
		this.tableLayoutPanel.SetColumnSpan(this.avaKontaktComponent, 3);
		this.avaKontaktComponent.Location = new Point(5, 3);
		this.avaKontaktComponent.Margin = new Padding(5, 3, 5, 3);
		this.avaKontaktComponent.Name = "avaKontaktComponent";
		this.avaKontaktComponent.ReadOnly = false;
		this.avaKontaktComponent.Size = new Size(608, 449);
		this.avaKontaktComponent.TabIndex = 0;
		// 
		// buttonOk
		// 
		this.buttonOk.Location = new Point(409, 463);
		this.buttonOk.Name = "buttonOk";
		this.buttonOk.Anchor = AnchorStyles.Left;
		this.buttonOk.TabIndex = 1;
		this.buttonOk.Text = "Okay";
		this.buttonOk.UseVisualStyleBackColor = true;
		this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
		// 
		// buttonCancel
		// 
		this.buttonCancel.DialogResult = DialogResult.Cancel;
		this.buttonCancel.Location = new Point(515, 463);
		this.buttonCancel.Name = "buttonCancel";
		this.buttonCancel.Anchor = AnchorStyles.Left;
		this.buttonCancel.TabIndex = 2;
		this.buttonCancel.Text = "Abbrechen";
		this.buttonCancel.UseVisualStyleBackColor = true;
		// 
		// tableLayoutPanel
		// 
		this.tableLayoutPanel.ColumnCount = 3;
		this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
		this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
		this.tableLayoutPanel.Controls.Add(this.avaKontaktComponent, 0, 0);
		this.tableLayoutPanel.Controls.Add(this.buttonCancel, 2, 1);
		this.tableLayoutPanel.Controls.Add(this.buttonOk, 1, 1);
		this.tableLayoutPanel.Dock = DockStyle.Fill;
		this.tableLayoutPanel.Location = new Point(0, 0);
		this.tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
		this.tableLayoutPanel.Name = "tableLayoutPanel";
		this.tableLayoutPanel.RowCount = 2;
		this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
		this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
		this.tableLayoutPanel.Size = new Size(618, 490);
		this.tableLayoutPanel.TabIndex = 3;
		// 
		// FormContactDetails
		// 
		this.AcceptButton = this.buttonOk;
		this.AutoScaleDimensions = new SizeF(7F, 15F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.CancelButton = this.buttonCancel;
		this.ClientSize = new Size(618, 490);
		this.Controls.Add(this.tableLayoutPanel);
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.Margin = new Padding(2);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "FormContactDetails";
		this.ShowIcon = false;
		this.Text = "Erweiterte Kontaktdaten";
		this.FormClosing += new FormClosingEventHandler(this.FormAvaKontaktComponent_FormClosing);
		this.Load += new System.EventHandler(this.FormAvaKontaktComponent_Load);
		this.tableLayoutPanel.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
