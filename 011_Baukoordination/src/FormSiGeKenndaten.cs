/*
 * Edits a project's key data on a separate instance, _kd, which the constructor builds from the
 * SiGe object's current Kenndaten. Loading runs InitForm, which binds each contact control to its
 * company and person objects and its text box, then SetForm, which fills the fields. Every closing
 * first writes the controls back into _kd through SaveForm. The form then decides whether
 * CommitData stores _kd as the SiGe object's Kenndaten: on OK it does, and otherwise it asks the
 * user only if the data differ.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.ContactUi;
using Baukoordination.DataTypes;
using Baukoordination.Properties;
using System;
using System.Windows.Forms;

namespace Baukoordination
{
	public partial class FormSiGeKenndaten : AvaForm
	{
		private readonly SiGeClass _sige;
		/// <summary>
		/// Working instance that all edits go to. The SiGe object only sees it once CommitData
		/// assigns it.
		/// </summary>
		private readonly SiGeKenndaten _kd;
		private readonly string _contactDbFile;

		#region Properties
		/// <summary>
		/// Compares the stored Kenndaten with the working instance. It only reflects the controls
		/// after SaveForm has run, which FormClosing does before reading it.
		/// </summary>
		public bool IsDirty => !_sige.Kenndaten.IsEqual(_kd);
		#endregion

		#region Constructors
		public FormSiGeKenndaten(DataControl dc)
			: base(dc, "18", false)
		{
			InitializeComponent();
			HelpContext = HelpContext.Projektkenndaten;

			_sige = (SiGeClass)Dc.SiGe;
			_kd = new SiGeKenndaten(_sige.Kenndaten);
			_contactDbFile = dc.Config.ContactDbFile;
		}
		#endregion

		#region Form General
		private void FormSiGeKenndaten_Load(object sender, EventArgs e)
		{
			InitForm();
			SetForm();
		}

		private void InitForm()
		{
			// ContactEdit
			contactEditControlAuftraggeber.InitControl(Dc, _kd.AuftraggeberFirma, _kd.AuftraggeberPerson, "Auftraggeber", ValidatorType.None, _contactDbFile, textBoxAuftragsgeber);
			contactEditControlProjektleiter.InitControl(Dc, _kd.ProjektleiterFirma, _kd.ProjektleiterPerson, "Projektleiter", ValidatorType.None, _contactDbFile, textBoxProjektleiter);
			contactEditControlPlanungskoordinator.InitControl(Dc, _kd.PlanungskoordinatorFirma, _kd.PlanungskoordinatorPerson, "Planungskoordinator", ValidatorType.None, _contactDbFile, textBoxPlanungskoordinator);
			contactEditControlBaustellenkoordinator.InitControl(Dc, _kd.BaustellenkoordinatorFirma, _kd.BaustellenkoordinatorPerson, "Baustellenkoordinator", ValidatorType.None, _contactDbFile, textBoxBaustellenkoordinator);
			contactEditControlArbeitsinspektorat.InitControl(Dc, _kd.Arbeitsinspektorat, _kd.ArbeitsinspektoratPerson, "Arbeitsinspektorat", ValidatorType.None, _contactDbFile, textBoxArbeitsinspektorat);
		}

		private void SetForm()
		{
			textBoxBauvorhaben.Text = _kd.Bauvorhaben;

			// Auftraggeber/Architekt
			textBoxAuftragsgeber.Text = FormUtils.GetShortContact(_kd.AuftraggeberFirma, _kd.AuftraggeberPerson);
			// Export is offered only when the short contact text is non-empty, for example when
			// neither company nor person yields any text.
			contactEditControlAuftraggeber.AllowExport = !string.IsNullOrEmpty(textBoxAuftragsgeber.Text);

			// Projektleiter
			textBoxProjektleiter.Text = FormUtils.GetShortContact(_kd.ProjektleiterFirma, _kd.ProjektleiterPerson);
			contactEditControlProjektleiter.AllowExport = !string.IsNullOrEmpty(textBoxProjektleiter.Text);

			// Planungskoordinator
			textBoxPlanungskoordinator.Text = FormUtils.GetShortContact(_kd.PlanungskoordinatorFirma, _kd.PlanungskoordinatorPerson);
			contactEditControlPlanungskoordinator.AllowExport = !string.IsNullOrEmpty(textBoxPlanungskoordinator.Text);

			// Baustellenkoordinator
			textBoxBaustellenkoordinator.Text = FormUtils.GetShortContact(_kd.BaustellenkoordinatorFirma, _kd.BaustellenkoordinatorPerson);
			contactEditControlBaustellenkoordinator.AllowExport = !string.IsNullOrEmpty(textBoxBaustellenkoordinator.Text);

			// Arbeitsinspektorat
			textBoxArbeitsinspektorat.Text = FormUtils.GetShortContact(_kd.Arbeitsinspektorat, _kd.ArbeitsinspektoratPerson);
			contactEditControlArbeitsinspektorat.AllowExport = !string.IsNullOrEmpty(textBoxArbeitsinspektorat.Text);

			// Setting Checked raises checkBox_CheckedChanged, which enables the picker the
			// designer created disabled. An invalid date leaves both the box unchecked and the
			// picker disabled.
			if (_kd.StartDate.IsValid())
			{
				checkBoxBaubeginn.Checked = true;
				dateTimePickerBaubeginn.Value = _kd.StartDate.ToDateTime();
			}

			if (_kd.EndDate.IsValid())
			{
				checkboxFertigstellung.Checked = true;
				dateTimePickerFertigstellung.Value = _kd.EndDate.ToDateTime();
			}

			if (_kd.BearbeitungsstandDate.IsValid())
			{
				checkBoxBearbeitungsstand.Checked = true;
				dateTimePickerBearbeitungsstand.Value = _kd.BearbeitungsstandDate.ToDateTime();
			}
		}

		private void SaveForm()
		{
			_kd.Bauvorhaben = textBoxBauvorhaben.Text;

			// Auftraggeber/Architekt
			FormUtils.SaveShortContact(textBoxAuftragsgeber.Text, _kd.AuftraggeberFirma, _kd.AuftraggeberPerson);

			// Projektleiter
			FormUtils.SaveShortContact(textBoxProjektleiter.Text, _kd.ProjektleiterFirma, _kd.ProjektleiterPerson);

			// Planungskoordinator
			FormUtils.SaveShortContact(textBoxPlanungskoordinator.Text, _kd.PlanungskoordinatorFirma, _kd.PlanungskoordinatorPerson);

			// Baustellenkoordinator
			FormUtils.SaveShortContact(textBoxBaustellenkoordinator.Text, _kd.BaustellenkoordinatorFirma, _kd.BaustellenkoordinatorPerson);

			// Arbeitsinspektorat
			FormUtils.SaveShortContact(textBoxArbeitsinspektorat.Text, _kd.Arbeitsinspektorat, _kd.ArbeitsinspektoratPerson);

			// An unchecked box marks the date invalid instead of storing whatever the disabled
			// picker still shows.
			if (checkBoxBaubeginn.Checked)
				_kd.StartDate = new AvaDateTime(dateTimePickerBaubeginn.Value, false);
			else
				_kd.StartDate.SetInvalid();

			if (checkboxFertigstellung.Checked)
				_kd.EndDate = new AvaDateTime(dateTimePickerFertigstellung.Value, false);
			else
				_kd.EndDate.SetInvalid();

			if (checkBoxBearbeitungsstand.Checked)
				_kd.BearbeitungsstandDate = new AvaDateTime(dateTimePickerBearbeitungsstand.Value, false);
			else
				_kd.BearbeitungsstandDate.SetInvalid();
		}

		public void CommitData()
		{
			_sige.Kenndaten = _kd;
		}
		#endregion

		#region Event Handling
		private void buttonOkay_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Outcomes: OK commits directly. Otherwise, unchanged data closes without committing.
		/// Changed data prompts: No closes without committing, Cancel keeps the form open, and Yes
		/// falls through to CommitData.
		/// </summary>
		private void FormSiGeKenndaten_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs before the dirty check so that IsDirty compares the current control contents
			// rather than the values loaded at start.
			SaveForm();

			if (DialogResult != DialogResult.OK)
			{
				// Check for changes and ask for saving
				if (IsDirty)
				{
					var result = AvaMessageBox.Show(Resources.QSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
					if (result == DialogResult.No)
						return;

					if (result == DialogResult.Cancel)
					{
						// Keeps the dialog open. _kd already holds the control values, and the
						// next closing attempt repeats SaveForm and the prompt.
						e.Cancel = true;
						return;
					}
				}
				else
					return;
			}

			CommitData();
		}

		private void checkBox_CheckedChanged(object sender, EventArgs e)
		{
			// The three date check boxes share this handler. Each one toggles only its own picker,
			// so a checked Fertigstellung box enables only dateTimePickerFertigstellung.
			if (sender is not CheckBox cb)
				return;

			if (cb == checkBoxBaubeginn)
				dateTimePickerBaubeginn.Enabled = cb.Checked;

			if (cb == checkboxFertigstellung)
				dateTimePickerFertigstellung.Enabled = cb.Checked;

			if (cb == checkBoxBearbeitungsstand)
				dateTimePickerBearbeitungsstand.Enabled = cb.Checked;
		}
		#endregion
	}
}
