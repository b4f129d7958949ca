/*
 * Provides a WinForms editor for a single parameter definition inside a parameter list, in New,
 * Edit or Copy mode. SetControl keeps the caller's list and parameter as originals, builds a
 * working list and a working parameter, and loads the working parameter into the controls. The
 * controls then show or hide number, formula and selection sections, and the radio buttons write
 * the category straight into the working parameter. SaveControl reads the form back, validates it,
 * copies the result into the original, and in some cases pushes the working list into the original
 * list and raises UpdateParameterList.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AVALibrary.ParamUi
{
	/// <summary>
	/// Kontrollelement zum Bearbeiten einzelner Parameter-Definitionen.
	/// </summary>
	public partial class ParameterDetailControl : AvaUserControl
	{
		#region Definition

		/// <summary>
		/// Chooses where the original comes from and which duplicate-name check SaveControl runs:
		/// New and Copy use the passed parameter object, while Edit uses the list's own entry at
		/// parameter.Index.
		/// </summary>
		public enum Mode
		{
			New,
			Edit,
			Copy
		}

		//Input Felder
		private Mode _mode;
		private DataControl _dc;
		/// <summary>
		/// Caller's list; SaveControl changes it only after validation passes, and _plWork collects
		/// set and parameter changes until then.
		/// </summary>
		private ParameterList _plOrg;
		private ParameterList _plWork;
		/// <summary>
		/// In Edit mode this is the instance held in _plOrg, so updating it changes the caller's
		/// list in place. _parWork is the working object that the controls read from and write to.
		/// </summary>
		private ParameterDef _parOriginal;
		private ParameterDef _parWork;

		/// <summary>
		/// While true, the radio and selection handlers do nothing, so loading values into controls
		/// cannot overwrite _parWork.Kategorie or trigger layout changes halfway through.
		/// </summary>
		private bool _suspendCheckOnRowEnter = false;
		/// <summary>
		/// Set once the set combo box reports a change. It makes SaveControl push _plWork into
		/// _plOrg even in Edit mode.
		/// </summary>
		private bool _parameterSetsChanged = false;

		/// <summary>
		/// Holds the min/max controls so they can be taken out of tableLayoutPanelZahl and added
		/// back later, since a removed control is no longer reachable through the panel.
		/// </summary>
		private readonly Control[] _zahlInputControls;

		private bool _readOnly = false;

		/// <summary>
		/// Raised only after a save that added a parameter or changed parameter sets, and it
		/// carries _plOrg.
		/// </summary>
		public event EventHandler<EventArgsTyped<ParameterList>> UpdateParameterList;

		public bool ReadOnly
		{
			get { return _readOnly; }
			set
			{
				_readOnly = value;
				// The setter can run before SetControl; ApplyReadOnlyMode then sees a null
				// _parWork and leaves checkBoxParAuswahl disabled.
				ApplyReadOnlyMode();
			}
		}

		#endregion

		#region Init

		/// <summary>
		/// Konstruktor. Initialisiert die Component, DPI-Baseline und Control-Arrays.
		/// </summary>
		public ParameterDetailControl()
		{
			InitializeComponent();
			// Runs right after InitializeComponent, before any row height or panel content is
			// changed by this class.
			CaptureDesignerLayoutBaseline();
			_zahlInputControls = new Control[] { textBoxMinimum, textBoxMaximum, checkBoxMin, checkBoxMax };
		}

		/// <summary>
		/// Wendet DPI-skaliertes Layout an.
		/// </summary>
		protected override void ApplyCustomDpiLayout()
		{
			// Before SetControl there is no parameter, so the section layouts are left as the
			// designer built them.
			if (_parWork == null) return;
			SetLayoutZahl(radioButtonZahl);
			// Passes whichever number mode is checked; if neither is, the Formel button is passed
			// unchecked and SetLayoutZahlTable returns without changes.
			SetLayoutZahlTable(radioButtonZahlEingabe.Checked ? radioButtonZahlEingabe : radioButtonZahlFormel);
			SetLayoutAuswahl(checkBoxParAuswahl);
		}

		#endregion

		#region Set-Operations

		/// <summary>
		/// Initialisiert das Steuerelement mit Daten.
		/// </summary>
		public void SetControl(DataControl dc, Mode mode, ParameterList pl, ParameterDef parameter)
		{
			_dc = dc;
			_mode = mode;
			_plOrg = pl;
			// Set edits from the combo box go into this working list, so _plOrg stays as it was if
			// the user never saves.
			_plWork = new ParameterList(pl);
			_parOriginal = (_mode == Mode.New || _mode == Mode.Copy) ? parameter : _plOrg.Parameters[parameter.Index];

			_parWork = new ParameterDef(_parOriginal);
			// The working copy is taken from _parOriginal, so nothing typed reaches the original
			// until SaveControl succeeds.
			_parWork.AddParam = true;

			InitFormTitle();
			// The grid must be set up before SetFormParameter, because SetSelectionSettings writes
			// rows into its DataTable.
			InitDataGridAuswahl();

			comboBoxParametersets.InitControl(_dc);
			// Preselects the original's set only when the working list contains its name, with a
			// null name looked up as ""; otherwise nothing is preselected.
			comboBoxParametersets.SetComboBox(_plWork, _parOriginal != null && _plWork.ParameterSets.Contains(_parOriginal.Set.Bezeichnung ?? "") ? _plWork.ParameterSets[_parOriginal.Set.Bezeichnung ?? ""] : null);
			comboBoxParametersets.ParameterSetsUpdated += ComboBoxParametersetsOnParameterSetsUpdated;

			SetFormParameter();

			if (_mode == Mode.New || _mode == Mode.Copy)
			{
				textBoxKennung.Focus();
				textBoxKennung.SelectAll();
			}

			// Runs last because SetFormParameter sets checkBoxParAuswahl.Enabled from the
			// category, and read-only mode must override that.
			ApplyReadOnlyMode();
		}

		private void ApplyReadOnlyMode()
		{
			// Text boxes get ReadOnly so their text stays selectable, while radio buttons and
			// check boxes are disabled because they have no read-only state.
			bool editingEnabled = !_readOnly;

			// TextBoxen: ReadOnly-Flag
			textBoxKennung.ReadOnly = _readOnly;
			textBoxBezeichnung.ReadOnly = _readOnly;
			textBoxEinheit.ReadOnly = _readOnly;
			textBoxRechenansatz.ReadOnly = _readOnly;
			textBoxNachkomma.ReadOnly = _readOnly;
			textBoxMinimum.ReadOnly = _readOnly;
			textBoxMaximum.ReadOnly = _readOnly;

			// Radiobuttons und Checkboxen: Enabled-Flag → sieht grau aus und ist nicht editierbar
			radioButtonEinzeilig.Enabled = editingEnabled;
			radioButtonMehrzeilig.Enabled = editingEnabled;
			radioButtonJaNein.Enabled = editingEnabled;
			radioButtonZahl.Enabled = editingEnabled;
			radioButtonDatum.Enabled = editingEnabled;
			radioButtonZahlEingabe.Enabled = editingEnabled;
			radioButtonZahlFormel.Enabled = editingEnabled;

			// Abhängige Zustände
			checkBoxParAuswahl.Enabled = editingEnabled && (_parWork?.Kategorie == KpKategorie.Einzeilig || _parWork?.Kategorie == KpKategorie.Zahl);
			checkBoxMakeSums.Enabled = editingEnabled;
			checkBoxMengenDepended.Enabled = editingEnabled;
			checkBoxMin.Enabled = editingEnabled;
			checkBoxMax.Enabled = editingEnabled;
			checkBoxCustomValueAllowed.Enabled = editingEnabled;

			// ParameterSets-ComboBox: schreibgeschützt
			comboBoxParametersets.ReadOnly = _readOnly;

			// DataGrid
			dataGridViewTypAuswahl.ReadOnly = _readOnly;
			dataGridViewTypAuswahl.AllowUserToAddRows = editingEnabled;
			dataGridViewTypAuswahl.AllowUserToDeleteRows = editingEnabled;
		}

		/// <summary>
		/// Aktualisiert Parameter-Sätze wenn der Benutzer Änderungen vornimmt.
		/// </summary>
		/// <param name="sender">Quelle des Ereignisses.</param>
		/// <param name="e">Ereignisargumente.</param>
		private void ComboBoxParametersetsOnParameterSetsUpdated(object sender, EventArgsTyped<Dictionary<string, string>> e)
		{
			// Merges the combo box's name map into the working list's sets only; the original list
			// sees it only through SaveControl.
			_plWork.UpdateFromSetList(_plWork.ParameterSets, e.Value);
			_parameterSetsChanged = true; // Parameter-Sätze als geändert markieren
		}

		/// <summary>
		/// Setzt den Fenstertitel basierend auf dem Modus.
		/// </summary>
		private void InitFormTitle()
		{
			switch (_mode)
			{
				case Mode.New:
					Text = Properties.Resources.FormParameterDetails_FormTitleNew;
					break;
				case Mode.Edit:
					// The title uses _parOriginal's string form.
					Text = string.Format(Properties.Resources.FormParameterDetails_FormTitleEdit, _parOriginal);
					break;
				case Mode.Copy:
					Text = string.Format(Properties.Resources.FormParameterDetails_FormTitleCopy, _parOriginal);
					break;
			}
		}

		/// <summary>
		/// Initialisiert das DataGrid für Auswahloptionen.
		/// </summary>
		private void InitDataGridAuswahl()
		{
			dataGridViewTypAuswahl.InitDataTable(_dc.ConfigPrg.UiP);
			dataGridViewTypAuswahl.InitDataColumns("Auswahl");
			dataGridViewTypAuswahl.SetColumn("Auswahl", "Auswahl", AvaDataType.StringDataType, 60);

			// MaxInputLength nachträglich setzen für Eingabebeschränkung
			var colAuswahl = (System.Windows.Forms.DataGridViewTextBoxColumn)dataGridViewTypAuswahl.Columns["Auswahl"];
			if (colAuswahl != null)
			{
				// Limits typing to 60 characters per selection entry.
				colAuswahl.MaxInputLength = 60;
				colAuswahl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			}
		}

		/// <summary>
		/// Übernimmt den gewählten Parametertyp und passt das Layout an.
		/// </summary>
		private void radioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (_suspendCheckOnRowEnter) return;
			if (!(sender is RadioButton rb)) return;

			if (rb == radioButtonZahl)
			{
				// Runs whether the Zahl button was checked or unchecked, so the number group box
				// is added on one event and removed on the other.
				SetLayoutZahl(rb);
			}

			// Each switch raises the event for both the old and the new button; only the newly
			// checked one sets the category.
			if (!rb.Checked || _parWork == null) return;

			if (rb == radioButtonEinzeilig) _parWork.Kategorie = KpKategorie.Einzeilig;
			if (rb == radioButtonMehrzeilig) _parWork.Kategorie = KpKategorie.Mehrzeilig;
			if (rb == radioButtonJaNein) _parWork.Kategorie = KpKategorie.Janein;
			if (rb == radioButtonZahl) _parWork.Kategorie = KpKategorie.Zahl;
			if (rb == radioButtonDatum) _parWork.Kategorie = KpKategorie.Datum;

			// Leaving Einzeilig or Zahl clears the selection box, which through its handler also
			// hides the selection grid.
			checkBoxParAuswahl.Enabled = (rb == radioButtonZahl || rb == radioButtonEinzeilig);
			if (!checkBoxParAuswahl.Enabled)
			{
				checkBoxParAuswahl.Checked = false;
			}
		}

		/// <summary>
		/// Behandelt Änderungen im Control für Auswahloptionen.
		/// </summary>
		private void checkBoxParAuswahl_CheckedChanged(object sender, EventArgs e)
		{
			if (_suspendCheckOnRowEnter) return;
			if (!(sender is CheckBox cb)) return;

			SetLayoutAuswahl(cb);
		}

		private void SetLayoutZahl(RadioButton rb)
		{
			if (rb.Checked == true)
			{
				tableLayoutPanelParameterLeft.Controls.Add(groupBoxTypZahl);
				// Makes sure one number mode is always selected, so the min/max or formula layout
				// is in a defined state.
				if (!radioButtonZahlEingabe.Checked && !radioButtonZahlFormel.Checked)
				{
					radioButtonZahlEingabe.Checked = true;
				}
			}
			else
			{
				tableLayoutPanelParameterLeft.Controls.Remove(groupBoxTypZahl);
			}
			AdjustMiddleRowHeight();
		}

		/// <summary>
		/// Passt die Höhe der mittleren Zeile im Haupt-TableLayoutPanel an: Mit sichtbarer
		/// groupBoxTypZahl gilt die Designer-Höhe, sonst die Summe der ersten drei Zeilen
		/// des linken Panels.
		/// </summary>
		private void AdjustMiddleRowHeight()
		{
			int leftRowSum = Enumerable.Range(0, 3)
				.Sum(row => DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelParameterLeft, row));
			int fallbackRowHeight = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, 1);
			// Parent is used as the visibility test because SetLayoutZahl adds or removes the
			// group box rather than hiding it. For example, with left-panel baselines of 30, 30
			// and 30, a removed number box gives a row height of 90.
			int desiredHeight = groupBoxTypZahl.Parent != null ? fallbackRowHeight : leftRowSum;
			tableLayoutPanel.RowStyles[1].Height = desiredHeight;
		}

		/// <summary>
		/// Passt das Layout des Zahlenfelds basierend auf der Auswahl Eingabe/Formel an.
		/// </summary>
		private void SetLayoutZahlTable(RadioButton rb)
		{
			// Both mode buttons fire on a switch; the unchecked one is ignored so the checked one
			// decides the layout.
			if (rb.Checked == false) return;

			if (rb == radioButtonZahlEingabe)
			{
				foreach (var control in _zahlInputControls)
				{
					tableLayoutPanelZahl.Controls.Add(control);
				}
				// Min/max rows get a scaled height of 27 in input mode and are collapsed to 0 in
				// formula mode, where the formula box takes their place.
				tableLayoutPanelZahl.RowStyles[3].Height = DpiLayout.ScaleHeight(27);
				tableLayoutPanelZahl.RowStyles[4].Height = DpiLayout.ScaleHeight(27);
				tableLayoutPanelZahl.Controls.Remove(textBoxRechenansatz);
			}
			else if (rb == radioButtonZahlFormel)
			{
				foreach (var control in _zahlInputControls)
				{
					tableLayoutPanelZahl.Controls.Remove(control);
				}
				tableLayoutPanelZahl.RowStyles[3].Height = 0;
				tableLayoutPanelZahl.RowStyles[4].Height = 0;
				tableLayoutPanelZahl.Controls.Add(textBoxRechenansatz);
			}
		}

		/// <summary>
		/// Passt das Auswahl-Layout basierend auf dem Prüfstatus an.
		/// </summary>
		private void SetLayoutAuswahl(CheckBox cb)
		{
			groupBoxTypAuswahl.Visible = cb.Checked;
			checkBoxCustomValueAllowed.Visible = cb.Checked;
		}

		/// <summary>
		/// Speichert die Einstellungen der Zahlenrestriktion.
		/// </summary>
		private ParameterDef.MathRestriction SaveZahlSettings()
		{
			// Returns null for every non-number category, and SaveFormParameter stores that null
			// as MathRes.
			if (radioButtonZahl.Checked == false) return null;

			var mr = new ParameterDef.MathRestriction
			{
				Einheit = textBoxEinheit.Text,
				SumUpForEvaluation = checkBoxMakeSums.Checked,
				DecimalDigits = ConvertUtils.StringToInt(textBoxNachkomma.Text, null),
				MengenDepended = checkBoxMengenDepended.Checked
			};

			if (radioButtonZahlEingabe.Checked == true)
			{
				// A limit is stored only when its check box is ticked, so a typed value in an
				// unticked box is discarded.
				mr.MaxValue = checkBoxMax.Checked == true ? textBoxMaximum.DecimalValue : (decimal?)null;
				mr.MinValue = checkBoxMin.Checked == true ? textBoxMinimum.DecimalValue : (decimal?)null;
				mr.Rechenansatz = null;
			}
			else if (radioButtonZahlFormel.Checked == true)
			{
				// Formula mode drops both limits, and input mode drops the formula, so a
				// restriction never holds both.
				mr.MaxValue = null;
				mr.MinValue = null;
				mr.Rechenansatz = textBoxRechenansatz.Text;
			}

			return mr;
		}

		/// <summary>
		/// Setzt den Wert Zahleingabe auf das Control
		/// </summary>
		/// <param name="mr"></param>
		private void SetZahlSettings(ParameterDef.MathRestriction mr)
		{
			if (mr == null) return;
			textBoxEinheit.Text = mr.Einheit;
			checkBoxMakeSums.Checked = mr.SumUpForEvaluation;
			textBoxNachkomma.Text = mr.DecimalDigits.ToString();

			// Limits are shown only when there is no formula; a restriction that carries both
			// loads with both boxes unticked.
			checkBoxMax.Checked = mr.MaxValue.HasValue;
			if (mr.MaxValue.HasValue && LargeString.IsEmpty(mr.Rechenansatz))
			{
				// The precision is set before the value, so the box already has mr's decimal
				// digits when the value is assigned.
				textBoxMaximum.DecimalDigits = mr.DecimalDigits;
				textBoxMaximum.DecimalValue = mr.MaxValue.Value;
			}
			else
			{
				checkBoxMax.Checked = false;
				textBoxMaximum.DecimalDigits = 0;
			}

			checkBoxMin.Checked = mr.MinValue.HasValue;
			if (mr.MinValue.HasValue && LargeString.IsEmpty(mr.Rechenansatz))
			{
				textBoxMinimum.DecimalDigits = mr.DecimalDigits;
				textBoxMinimum.DecimalValue = mr.MinValue.Value;
			}
			else
			{
				checkBoxMin.Checked = false;
				textBoxMinimum.DecimalDigits = 0;
			}

			// Checking a mode button here also decides, through its handler, whether the min/max
			// fields or the formula box are visible.
			if (LargeString.IsEmpty(mr.Rechenansatz))
			{
				radioButtonZahlEingabe.Checked = true;
			}
			else
			{
				radioButtonZahlFormel.Checked = true;
				textBoxRechenansatz.Text = mr.Rechenansatz ?? "";
			}
		}

		/// <summary>
		/// Speichert Auswahleinstellungen.
		/// </summary>
		private ParameterDef.SelectionRestriction SaveSelectionSettings(ParameterDef.MathRestriction mr)
		{
			if (checkBoxParAuswahl.Checked == false) return null;

			var sr = new ParameterDef.SelectionRestriction();
			List<string> selEntryList = new List<string>();

			// Commit an DataTable, bevor wir sie wieder auslesen.
			if (dataGridViewTypAuswahl.IsCurrentCellInEditMode)
			{
				dataGridViewTypAuswahl.EndEdit();
			}
			dataGridViewTypAuswahl.BindingSource.EndEdit();

			foreach (System.Data.DataRow row in dataGridViewTypAuswahl.DataTable.Rows)
			{
				object cellValue = row["Auswahl"];
				// Blank or whitespace-only rows are skipped, but kept entries are not trimmed. For
				// example, rows "A", "" and " B" store "A" and " B".
				if (cellValue != null && !string.IsNullOrWhiteSpace(cellValue.ToString()))
				{
					selEntryList.Add(cellValue.ToString());
				}
			}

			// Gets the number restriction saved just before, which is why SaveFormParameter saves
			// MathRes ahead of SelRes.
			sr.StoreList(selEntryList, mr);
			sr.CustomValueAllowed = checkBoxCustomValueAllowed.Checked;
			return sr;
		}

		/// <summary>
		/// Setzt Wert Auswahleinstellung im Control auf das gleichnamige Control
		/// </summary>
		/// <param name="sr"></param>
		/// <param name="mr"></param>
		private void SetSelectionSettings(ParameterDef.SelectionRestriction sr, ParameterDef.MathRestriction mr)
		{
			// Clears the grid first, so a parameter without a selection list never shows the
			// previous parameter's entries.
			dataGridViewTypAuswahl.DataTable.Clear();
			if (sr == null) return;

			foreach (string eintrag in sr.GetEntries(mr))
			{
				dataGridViewTypAuswahl.DataTable.Rows.Add(eintrag);
			}
			checkBoxCustomValueAllowed.Checked = sr.CustomValueAllowed;
		}

		/// <summary>
		/// Speichert Formulareingabedaten in _parWork.
		/// </summary>
		public void SaveFormParameter()
		{
			if (_parWork == null) return;

			_parWork.Kennung = textBoxKennung.Text;
			// With no set chosen, the parameter is stored with ParameterSet.NichtDefiniert instead
			// of null.
			_parWork.Set = comboBoxParametersets.Value ?? ParameterSet.NichtDefiniert;
			_parWork.Bezeichnung = textBoxBezeichnung.Text;
			_parWork.MathRes = SaveZahlSettings();
			// The category is not read here; the radio handler already wrote it into _parWork as
			// the user clicked.
			_parWork.SelRes = SaveSelectionSettings(_parWork.MathRes);
		}

		/// <summary>
		/// Setzt _parWork-Daten in Formularcontrols.
		/// </summary>
		private void SetFormParameter()
		{
			if (_parWork == null) return;

			// Without suspension, setting radioButtonZahl from MathRes would run the handler. A
			// Datum parameter that has a MathRes would then be written as Zahl before the category
			// checks below read it.
			_suspendCheckOnRowEnter = true;

			textBoxKennung.Text = _parWork.Kennung;
			comboBoxParametersets.Value = _parWork.Set;
			textBoxBezeichnung.Text = _parWork.Bezeichnung;
			radioButtonZahl.Checked = _parWork.MathRes != null;
			checkBoxParAuswahl.Checked = _parWork.SelRes != null;

			if (_parWork.Kategorie == KpKategorie.Einzeilig) radioButtonEinzeilig.Checked = true;
			if (_parWork.Kategorie == KpKategorie.Mehrzeilig) radioButtonMehrzeilig.Checked = true;
			if (_parWork.Kategorie == KpKategorie.Janein) radioButtonJaNein.Checked = true;
			if (_parWork.Kategorie == KpKategorie.Zahl) radioButtonZahl.Checked = true;
			if (_parWork.Kategorie == KpKategorie.Datum) radioButtonDatum.Checked = true;

			checkBoxParAuswahl.Enabled = (_parWork.Kategorie == KpKategorie.Einzeilig || _parWork.Kategorie == KpKategorie.Zahl);
			// The handlers were suppressed, so the number and selection layouts are applied here
			// directly.
			SetLayoutZahl(radioButtonZahl);
			SetLayoutAuswahl(checkBoxParAuswahl);
			_suspendCheckOnRowEnter = false;

			// Runs after suspension ends, so checking the input/formula button updates the number
			// table layout.
			SetZahlSettings(_parWork.MathRes);
			SetSelectionSettings(_parWork.SelRes, _parWork.MathRes);
		}

		private void checkBoxMinMax_CheckedChanged(object sender, EventArgs e)
		{
			textBoxMinimum.Enabled = checkBoxMin.Checked == true;
			textBoxMaximum.Enabled = checkBoxMax.Checked == true;
		}

		/// <summary>
		/// Handler für radioButtonZahlEingabe / radioButtonZahlFormel.
		/// </summary>
		private void radioButtonZahl_CheckedChanged(object sender, EventArgs e)
		{
			// Shared by both number-mode buttons; SetLayoutZahlTable ignores the one being
			// unchecked.
			SetLayoutZahlTable(sender as RadioButton);
		}

		/// <summary>
		/// Speichert den gesamten Zustand des Controls in das originale Parameterobjekt.
		/// </summary>
		public void SaveControl()
		{
			SaveFormParameter();

			AvaError error = new AvaError("Validierung");
			// Adds the mode-specific duplicate-name check to the general parameter validation.
			error.ErrorList = Validator.CheckParameter(_parWork, "", ValidatorMode.editMode);

			if (_mode == Mode.New || _mode == Mode.Copy)
			{
				error.ErrorList.Add(ValidateAddCopyParameter());
			}
			else if (_mode == Mode.Edit)
			{
				error.ErrorList.Add(ValidateEditParameter());
			}

			// The changes are applied only when ShowReportWhenError returns true.
			if (error.ShowReportWhenError(_dc, "Fehler beim Speichern der Parameter!", false))
			{
				// _parOriginal mit Änderungen aktualisieren oder den neuen hinzufügen/ersetzen.
				_parOriginal.Update(_parWork);
				if (_mode == Mode.New || _mode == Mode.Copy || _parameterSetsChanged)
				{
					// For new or copied parameters, and in Edit mode after set changes, the list
					// rebuilt from _plWork is copied into _plOrg and listeners are notified.
					_plWork.Parameters.Add(_parOriginal);

					_plOrg.Update(_plWork);
					UpdateParameterList?.Invoke(this, new EventArgsTyped<ParameterList>(_plOrg));
				}
				// Indexes are renumbered after every accepted save.
				_plOrg.Parameters.UpdateIndex();
			}
		}

		/// <summary>
		/// Validierung für Hinzufügen/Kopieren-Modus.
		/// </summary>
		private ValidationError ValidateAddCopyParameter()
		{
			ValidationError error = new ValidationError();
			// Names are compared without regard to case, so "abc" clashes with an existing "ABC".
			// Without a clash, an empty ValidationError is returned.
			if (_plWork.Parameters.Any(p => string.Equals(p.Kennung, _parWork.Kennung, StringComparison.InvariantCultureIgnoreCase)))
			{
				error = new ValidationError(
					"Ein Parameter mit dieser Kennung existiert bereits in der Parameterliste!",
					"Parameter hinzufügen",
					ErrorType.Information);
			}
			return error;
		}

		/// <summary>
		/// Validierung für Bearbeitungsmodus.
		/// </summary>
		private ValidationError ValidateEditParameter()
		{
			ValidationError error = new ValidationError();
			// _plWork still contains the edited parameter itself, so a match counts only when the
			// name has changed. Renaming "abc" to "ABC" is therefore not reported.
			if (_plWork.Parameters.Any(p => string.Equals(p.Kennung, _parWork.Kennung, StringComparison.InvariantCultureIgnoreCase))
				&& !string.Equals(_parOriginal.Kennung, _parWork.Kennung, StringComparison.InvariantCultureIgnoreCase))
			{
				error = new ValidationError(
					"Ein Parameter mit dieser Kennung existiert bereits in der Parameterliste!",
					"Parameter editieren",
					ErrorType.Information);
			}
			return error;
		}

		#endregion
	}
}
