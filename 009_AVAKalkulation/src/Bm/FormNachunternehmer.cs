/*
 * Edits one Nachunternehmer item of a KalkulationData on a working object, _currentBm, and never
 * on the passed item itself. On Load, SetContent fills the controls from _currentBm, and SaveForm
 * later copies the controls back into it. The Zuschlag for Lohn and for Sonstiges is either typed
 * in or taken from the RGesamtzuschlag of a K2 line chosen in a KRefSelector. The price is either
 * Festpreis, with Lohn and Sonstiges entered directly, or Summe, where both are derived from a
 * total and two shares. Okay validates and commits through the Bm list, then raises DataUpdated;
 * any other close asks to save when the data is valid and changed.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.UiControls;
using AVAKalkulation.Properties;
using AVALibrary;
using System.ComponentModel;

namespace AVAKalkulation.Bm
{
	public partial class FormNachunternehmer : AvaForm
	{
		/// <summary>
		/// Supplies default names and K2 lines for the selectors, and receives the committed item.
		/// </summary>
		private readonly LanbeVio.DataTypes.Kalkulation.KalkulationData _cd; // Not null
		/// <summary>
		/// Baseline for HasChanges: null when no BmNachunternehmer was passed, the passed item in
		/// Edit mode, a copy in Copy mode.
		/// </summary>
		private LanbeVio.DataTypes.Kalkulation.Bm? _initialBm;              // Used for HasChanges only
		private readonly BetriebsmittelControl.DetailFormMode _mode; // Not null
		/// <summary>
		/// Null when the passed item is not a BmNachunternehmer; in Edit mode it is handed to
		/// validation and UpdateItem as the item being replaced.
		/// </summary>
		private readonly BmNachunternehmer? _originalBm;
		/// <summary>
		/// Either a new object or a Bm.Copy, so edits leave the passed item untouched until
		/// CommitData.
		/// </summary>
		private readonly BmNachunternehmer _currentBm;             // Not null
		/// <summary>
		/// True only while SetContent sets controls, so the Zuschlag radio handlers ignore the
		/// Checked changes it causes.
		/// </summary>
		private bool _formIsLoading;

		/// <summary>
		/// Raised after every successful commit, carrying the Index of the saved item.
		/// </summary>
		public event EventHandler<EventArgsTyped<string>>? DataUpdated;

		public FormNachunternehmer(DataControl dc, LanbeVio.DataTypes.Kalkulation.KalkulationData cd, BetriebsmittelControl.DetailFormMode mode, LanbeVio.DataTypes.Kalkulation.Bm bmExisting)
			: base(dc)
		{
			_mode = mode;
			_cd = cd;

			// The `as` cast gives null for any other Bm type, which leads to a new item with index
			// 0 and a default name.
			_originalBm = bmExisting as BmNachunternehmer;
			if (_originalBm == null)
			{
				// Create NEW Nachunternehmer with default empty values
				_currentBm = new BmNachunternehmer(0)
				{
					Name = BmNachunternehmer.GetDefaultName(_cd.Bm.NachunternehmerList)
				};
			}
			else
			{
				// Create Nachunternehmer to work with (Edit or Copy)
				_currentBm = (BmNachunternehmer)LanbeVio.DataTypes.Kalkulation.Bm.Copy(bmExisting);
				// A copy gets a fresh default name so it does not keep the name of its source.
				if (mode == BetriebsmittelControl.DetailFormMode.Copy)
				{
					_currentBm.Name = BmNachunternehmer.GetDefaultName(_cd.Bm.NachunternehmerList);
				}
			}

			// Initial state keeps unchanged in Edit mode means no copy, but copy in Copy / Add mode
			_initialBm = mode == BetriebsmittelControl.DetailFormMode.Copy ? LanbeVio.DataTypes.Kalkulation.Bm.Copy(_currentBm) : _originalBm;

			// Runs after the fields are set; the designer code wires the Load and FormClosing
			// handlers that use them.
			InitializeComponent();
		}

		private void FormNachunternehmer_Load(object sender, EventArgs e)
		{
			InitTextBoxes();
			kRefSelectorK2Lohn.InitSelector(KRefSelector.Mode.K2, _cd, radioButtonZuschlagLohnK2Ref);
			kRefSelectorK2Sonstiges.InitSelector(KRefSelector.Mode.K2, _cd, radioButtonZuschlagSonstigesK2Ref);

			// In Copy mode the control values are read back and the baseline is retaken, so
			// HasChanges compares against what the controls actually hold.
			SetContent();
			if (_mode == BetriebsmittelControl.DetailFormMode.Copy)
			{
				SaveForm();
				_initialBm = LanbeVio.DataTypes.Kalkulation.Bm.Copy(_currentBm);
			}

			// Attached only after SetContent, so setting the selector values there does not run
			// these handlers.
			kRefSelectorK2Lohn.SelectedValueChanged += KRefSelectorK2LohnOnSelectedValueChanged;
			kRefSelectorK2Sonstiges.SelectedValueChanged += KRefSelectorK2SonstigesOnSelectedValueChanged;
		}

		private void InitTextBoxes()
		{
			// The Summe box uses the same digit count as the price control whose values it feeds.
			preisInputControl.DecimalDigits = textBoxSumme.DecimalDigits = KalkGlobals.DigitsK3Preis;

			textBoxZuschlagLohn.DecimalDigits = textBoxZuschlagSonstiges.DecimalDigits = KalkGlobals.DigitsK3Zuschlag;
			textBoxAufteilungLohn.DecimalDigits = textBoxAufteilungSonstiges.DecimalDigits = KalkGlobals.DigitsK3Zuschlag;
		}

		private void SetContent()
		{
			// Reset at the end of this method; the radio handlers check it.
			_formIsLoading = true;

			// Name / Bezeichnung
			textBoxName.Text = _currentBm.Name;
			textBoxBezeichnung.Text = _currentBm.Bezeichnung;
			textBoxEinheit.Text = _currentBm.Einheit;
			textBoxAnmerkung.Text = _currentBm.Anmerkung;

			// Preis Lohn / Material (Editable in UseSum-Mode)
			preisInputControl.Lohn = _currentBm.KostenLohn;
			preisInputControl.Sonstiges = _currentBm.KostenSonstiges;

			textBoxZuschlagLohn.DecimalValue = _currentBm.ZuschlagLohn;
			textBoxZuschlagSonstiges.DecimalValue = _currentBm.ZuschlagSonstiges;

			// Summe Nachunternehmerpreis
			textBoxSumme.DecimalValue = _currentBm.Summe;
			textBoxAufteilungLohn.DecimalValue = _currentBm.AnteilLohn;
			textBoxAufteilungSonstiges.DecimalValue = _currentBm.AnteilSonstiges;

			// Links Lohn
			kRefSelectorK2Lohn.Value = _currentBm.K2RefLohn;
			// The chained assignment sets the selector's Enabled state, the read-only flag of the
			// Zuschlag box and the radio button from whether a K2 link exists.
			textBoxZuschlagLohn.ReadOnly = kRefSelectorK2Lohn.Enabled = radioButtonZuschlagLohnK2Ref.Checked = _currentBm.K2RefLohn != null;
			textBoxZuschlagLohn.DecimalValue = _currentBm.ZuschlagLohn;

			// Rechts Sonstiges
			kRefSelectorK2Sonstiges.Value = _currentBm.K2RefSonstiges;
			textBoxZuschlagSonstiges.ReadOnly = kRefSelectorK2Sonstiges.Enabled = radioButtonZuschlagSonstigesK2Ref.Checked = _currentBm.K2RefSonstiges != null;
			textBoxZuschlagSonstiges.DecimalValue = _currentBm.ZuschlagSonstiges;

			// Toggel Pauschalpreis / Nachunternehmerpreis
			radioButtonSumme.Checked = _currentBm.NuType == BmNachunternehmer.NachunternehmerType.Summe;
			radioButtonFestpreis.Checked = !radioButtonSumme.Checked;

			_formIsLoading = false;
		}

		private void KRefSelectorK2LohnOnSelectedValueChanged(object sender, EventArgs e)
		{
			if (sender is not KRefSelector kRefSel)
				return;

			// A null result, meaning no selection or a value that is not a K2Line, clears the
			// link.
			K2Line? k2Line = kRefSel.Value as K2Line;
			SetK2RefLohn(k2Line);
			SetK2RefLohnUi(k2Line);
		}

		private void KRefSelectorK2SonstigesOnSelectedValueChanged(object sender, EventArgs e)
		{
			if (sender is not KRefSelector kRefSel)
				return;

			K2Line? k2Line = kRefSel.Value as K2Line;
			SetK2RefSonstiges(k2Line);
			SetK2RefSonstigesUi(k2Line);
		}

		/// <summary>
		/// Clears the link first; with a line, ZuschlagLohn takes its RGesamtzuschlag, and without
		/// one ZuschlagLohn keeps its last value.
		/// </summary>
		private void SetK2RefLohn(K2Line? k2Line)
		{
			_currentBm.K2RefLohn = null;
			if (k2Line == null)
				return;

			_currentBm.K2RefLohn = k2Line;
			_currentBm.ZuschlagLohn = k2Line.RGesamtzuschlag;
		}

		private void SetK2RefLohnUi(K2Line? k2Line)
		{
			// Clearing the selection while in K2 mode switches back to manual, and the manual
			// handler then unlocks the text box.
			if (k2Line == null && !radioButtonZuschlagLohnManuell.Checked)
			{
				radioButtonZuschlagLohnManuell.Checked = true;
			}
			textBoxZuschlagLohn.DecimalValue = _currentBm.ZuschlagLohn;
		}

		private void SetK2RefSonstiges(K2Line? k2Line)
		{
			_currentBm.K2RefSonstiges = null;
			if (k2Line == null)
				return;

			_currentBm.K2RefSonstiges = k2Line;
			_currentBm.ZuschlagSonstiges = k2Line.RGesamtzuschlag;
		}

		private void SetK2RefSonstigesUi(K2Line? k2Line)
		{
			if (k2Line == null && !radioButtonZuschlagSonstigesManuell.Checked)
			{
				radioButtonZuschlagSonstigesManuell.Checked = true;
			}

			textBoxZuschlagSonstiges.DecimalValue = _currentBm.ZuschlagSonstiges;
		}

		// ---------------------------- preis­type switching ---------------------------- //

		private void radioButtonFestpreis_CheckedChanged(object sender, EventArgs e)
		{
			// Both radio buttons raise CheckedChanged on a switch; only the one becoming checked
			// acts.
			if (sender is not RadioButton { Checked: true })
				return;

			groupBoxSumme.Visible = groupBoxAufteilung.Visible = false;
			preisInputControl.ReadOnly = false;

			UpdatePreis(BmNachunternehmer.NachunternehmerType.Festpreis);
		}

		private void radioButtonSumme_CheckedChanged(object sender, EventArgs e)
		{
			if (sender is not RadioButton { Checked: true })
				return;

			groupBoxSumme.Visible = groupBoxAufteilung.Visible = true;
			// In Summe mode the price control only shows values derived from the total and the
			// shares.
			preisInputControl.ReadOnly = true;

			UpdatePreis(BmNachunternehmer.NachunternehmerType.Summe);
		}

		// ---------------------------- Zuschlag­type switching ---------------------------- //

		private void radioButtonZuschlagLohnManuell_CheckedChanged(object? sender, EventArgs e)
		{
			// The link is dropped, but the Zuschlag shown stays in the box as the start for manual
			// input.
			if (_formIsLoading || sender is not RadioButton { Checked: true })
				return;

			_currentBm.K2RefLohn = null;
			kRefSelectorK2Lohn.Enabled = false;
			textBoxZuschlagLohn.ReadOnly = false;
		}

		private void radioButtonZuschlagLohnK2Ref_CheckedChanged(object? sender, EventArgs e)
		{
			if (_formIsLoading || sender is not RadioButton { Checked: true })
				return;

			kRefSelectorK2Lohn.Enabled = true;
			textBoxZuschlagLohn.ReadOnly = true;

			// With no line selected, the link stays null and ZuschlagLohn is unchanged.
			var k2Line = kRefSelectorK2Lohn.Value as K2Line;
			SetK2RefLohn(k2Line);
			textBoxZuschlagLohn.DecimalValue = _currentBm.ZuschlagLohn;
		}

		private void radioButtonZuschlagSonstigesManuell_CheckedChanged(object? sender, EventArgs e)
		{
			if (_formIsLoading || sender is not RadioButton { Checked: true })
				return;

			_currentBm.K2RefSonstiges = null;
			kRefSelectorK2Sonstiges.Enabled = false;
			textBoxZuschlagSonstiges.ReadOnly = false;
		}

		private void radioButtonZuschlagSonstigesK2Ref_CheckedChanged(object? sender, EventArgs e)
		{
			if (_formIsLoading || sender is not RadioButton { Checked: true })
				return;

			kRefSelectorK2Sonstiges.Enabled = true;
			textBoxZuschlagSonstiges.ReadOnly = true;

			var k2Line = kRefSelectorK2Sonstiges.Value as K2Line;
			SetK2RefSonstiges(k2Line);
			textBoxZuschlagSonstiges.DecimalValue = _currentBm.ZuschlagSonstiges;
		}

		private void buttonOkay_Click(object sender, EventArgs e)
		{
			// Copies the controls into _currentBm before validation, so validation checks what the
			// user sees.
			SaveForm();

			// Do not write any changes to KalkulationData, it's done on CommitData()
			AvaError valRes = ValidateData();
			if (valRes.IsSuccessful())
			{
				// CommitData validates again and shows its own error; on failure the form stays
				// open.
				if (!CommitData())
					return;

				// An OK result makes FormClosing skip the save prompt.
				DialogResult = DialogResult.OK;
				Close();
			}
			else
				valRes.ShowReportWhenError(Dc, "Fehler beim Speichern des Nachunternehmers");
		}

		// ---------------------------- Save / Discard ---------------------------- //

		private void SaveForm()
		{
			// The K2 links are not read here because the selector and radio handlers keep them
			// current on _currentBm.
			_currentBm.Name = textBoxName.Text;
			_currentBm.Bezeichnung = textBoxBezeichnung.Text;
			_currentBm.Einheit = textBoxEinheit.Text;
			_currentBm.Anmerkung = textBoxAnmerkung.Text;
			_currentBm.KostenLohn = preisInputControl.Lohn;
			_currentBm.KostenSonstiges = preisInputControl.Sonstiges;
			_currentBm.ZuschlagLohn = textBoxZuschlagLohn.DecimalValue;
			_currentBm.ZuschlagSonstiges = textBoxZuschlagSonstiges.DecimalValue;
			_currentBm.NuType = radioButtonSumme.Checked ? BmNachunternehmer.NachunternehmerType.Summe : BmNachunternehmer.NachunternehmerType.Festpreis;
			_currentBm.Summe = textBoxSumme.DecimalValue;
			_currentBm.AnteilLohn = textBoxAufteilungLohn.DecimalValue;
			_currentBm.AnteilSonstiges = textBoxAufteilungSonstiges.DecimalValue;
		}

		private bool HasChanges
		{
			get
			{
				// For a new item, any non-empty content counts as a change.
				if (_initialBm == null)
					return !_currentBm.IsEmpty();

				// Anmerkung is compared separately, with null and "" treated as equal.
				return !_initialBm.IsEqual(_currentBm) || (_initialBm.Anmerkung ?? "") != (_currentBm.Anmerkung ?? "");
			}
		}
		// ---------------------------- Save ---------------------------- //

		private AvaError ValidateData()
		{
			AvaError valRes = new ("Nachunternehmer speichern");

			// Prüfen, ob alle notwendigen Daten anwesend sind
			_cd.Bm.CanAddBmItem(_currentBm, valRes, _mode == BetriebsmittelControl.DetailFormMode.Edit ? _originalBm : null);
			return valRes;
		}

		private bool CommitData()
		{
			AvaError valRes = ValidateData();
			if (!valRes.IsSuccessful())
			{
				valRes.ShowReportWhenError(Dc, Text);
				return false;
			}

			// commit / write back changes
			if (_mode == BetriebsmittelControl.DetailFormMode.New || _mode == BetriebsmittelControl.DetailFormMode.Copy)
			{
				_cd.Bm.AddItem(_currentBm);
				// The item found under the new Index must be this same instance; otherwise the
				// insert counts as failed.
				if (_cd.Bm.GetBm(_currentBm.Index) != _currentBm)
				{
					// Somethings wrong, add some error
					FormUtils.ShowMessageBoxError(new ComponentResourceManager(typeof(FormNachunternehmer)).GetString("InsertFailed"));
					return false;
				}
			}
			else if (_mode == BetriebsmittelControl.DetailFormMode.Edit)
			{
				// Edit mode comes with an existing item, which the constructor stored in
				// _originalBm.
				_cd.Bm.UpdateItem(_originalBm!, _currentBm);
			}

			EventArgsTyped<string> eea = new(_currentBm.Index);
			DataUpdated?.Invoke(this, eea);

			return true;
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Runs on every close except after a successful Okay, including Abbrechen, Escape and the
		/// window close box.
		/// </summary>
		private void FormNachunternehmer_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
				return;

			SaveForm();

			// Invalid data closes without asking. For valid, changed data: Yes commits and keeps
			// the form open if the commit fails, No discards, Cancel keeps the form open.
			if (ValidateData().IsSuccessful() && HasChanges)
			{
				DialogResult dr = AvaMessageBox.Show(Resources.FormBmDetail_QSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
				if (dr == DialogResult.Yes)
				{
					e.Cancel = !CommitData();
				}
				else if (dr == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}
		}

		private void textBoxAufteilung_UserInputChanged(object sender, EventArgs e)
		{
			// Also runs for the Summe box. For example, shares 0.6 and 0.3 add up to 0.9, which
			// puts the error on the Sonstiges share but still recomputes the price.
			avaErrorProvider.SetError(textBoxAufteilungSonstiges, textBoxAufteilungSonstiges.DecimalValue + textBoxAufteilungLohn.DecimalValue != 1 ? "Die Summe der Aufteilung sollte '1' ergeben!" : "");
			UpdatePreis(radioButtonSumme.Checked ? BmNachunternehmer.NachunternehmerType.Summe : BmNachunternehmer.NachunternehmerType.Festpreis);
		}

		private void UpdatePreis(BmNachunternehmer.NachunternehmerType nuTyp)
		{
			if (nuTyp == BmNachunternehmer.NachunternehmerType.Summe)
			{
				// Example: Summe 1000 with shares 0.6 and 0.4 gives Lohn 600 and Sonstiges 400.
				preisInputControl.Lohn = textBoxSumme.DecimalValue * textBoxAufteilungLohn.DecimalValue;
				preisInputControl.Sonstiges = textBoxSumme.DecimalValue * textBoxAufteilungSonstiges.DecimalValue;
			}
			else
			{
				// Set from current bm
				preisInputControl.Lohn = _currentBm.KostenLohn;
				preisInputControl.Sonstiges = _currentBm.KostenSonstiges;
			}
		}
	}
}
