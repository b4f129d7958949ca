/*
 * Window for viewing and editing the prices of one price table, either calculated prices or
 * estimated prices depending on the type passed in. The constructor wires the price table
 * selector, the access binding and the positions browser. The browser's Load event then
 * initialises the selector and the browser, and Shown opens the table selection dialog if no table
 * is loaded yet. Saving always goes through SaveChanges, which asks first unless _accepting is
 * set, so OK and closing can save without a second question. After changes, the public events tell
 * other windows to refresh.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.External;
using LanbeVio.FileOperations.Access;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVAUI.Properties;
using AVAUI.Spiegel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AVALibrary.LbUi;
using AVALibrary.PreistabelleUi;
using AVALibrary.TextBrowser;

namespace AVAUI.Preistabellen
{
	public partial class FormPreistabellenVerwaltung : AvaForm
	{
		/// <summary>
		/// Collects errors from this window's save attempts and is merged with the price manager's
		/// errors before the report is shown.
		/// </summary>
		private readonly AvaError _aePreistabelle;
		private readonly Preistabelle.Type _type;
		/// <summary>
		/// Table that was loaded before the current selection change; SelectionChanging uses it to
		/// offer saving before the switch.
		/// </summary>
		private Preistabelle _previousPrt;
		/// <summary>
		/// While true, SaveChanges saves without asking; it is set only for the length of an OK
		/// click or a confirmed close.
		/// </summary>
		private bool _accepting;
		/// <summary>
		/// Set after a successful OK or confirmed save so FormClosing does not ask again.
		/// </summary>
		private bool _saved;
		/// <summary>
		/// Checks whether the selected table file, the definition file in the price folder and the
		/// price folder itself may be written; the result enables or disables the editing menus.
		/// </summary>
		private ResourceEditBinding _access;

		public FormPreistabellenVerwaltung(DataControl dc, Preistabelle.Type type) : base(dc, "WsFormPreistabellenVerwaltung", FormModeToHelpIndex(type), true)
		{
			_aePreistabelle = new AvaError("Preistabellenverwaltung");
			_type = type;
			InitializeComponent();

			// None keeps the button from closing the form by itself; buttonOK_Click sets OK only
			// after saving succeeds.
			buttonOK.DialogResult = DialogResult.None;

			// With no table selected the list is empty; otherwise it holds the table file
			// (modify), the definition file (modify) and the price folder (create).
			_access = new ResourceEditBinding(this, () => priceTableSelector.Value == null
				? []
				: [
					new ResourceTarget(priceTableSelector.Value.FilePath, ResourceOperation.Modify),
					new ResourceTarget(Path.Combine(Dc.ConfigSys.PathPrices, PreistabellenManager.DefFileName), ResourceOperation.Modify),
					new ResourceTarget(Dc.ConfigSys.PathPrices, ResourceOperation.Create, true)
				], allowed =>
			{
				// One flag controls all editing menu items, so a read-only folder blocks merge,
				// import, conversion, history and base jump together.
				tsmiEinfuegenPreistabelleMerge.Enabled = tsmiEinfuegenPreisimportStandardkalkulation.Enabled =
					tsmiBearbeitenPreishistorie.Enabled = tsmiPreisindexBasissprung.Enabled = tsmiBearbeitenPreisumrechnung.Enabled = allowed;
				// The old calculation entry also needs the AVA module.
				tsmiWechelzurKalkulationAlt.Enabled = allowed && Dc.AccessControl.IsAnyModuleOwned(ProgramModule.AVA);

				// When access is denied, a resource string is appended to the type-specific title.
				Text = (_type == Preistabelle.Type.KalkuliertePreise ? "Preistabellenverwaltung" : "Schätzpreis - Tabellenverwaltung")
					+ (allowed ? "" : new ComponentResourceManager(typeof(FormPreistabellenVerwaltung)).GetString("DirectoryReadOnly"));
			});

			// Before switching to another table, offers to save the previous one; if that save
			// fails the switch is cancelled and the old table stays loaded.
			priceTableSelector.SelectionChanging += (_, args) =>
			{
				if (_previousPrt is not null && _previousPrt != args.Value)
				{
					if (!SaveChanges(_previousPrt))
						args.Cancel = true;
				}
			};

			// register search button for DPI switch
			DpiLayout.RegisterDpiAwareButtonImage(buttonSearch, Resources.Find_16x16, Resources.Find_32x32, new Size(16, 16));
		}

		/// <summary>
		/// Raised by SaveAndCommit with the saved table.
		/// </summary>
		public event EventHandler<EventArgsTyped<Preistabelle>> UpdateSelectedPreistabelle;
		/// <summary>
		/// Raised after prices are applied to the project, and by FormOnUpdateFormMain.
		/// </summary>
		public event EventHandler UpdateDataGridView;
		public event EventHandler UpdateAngebot;
		public event EventHandler UpdateKostenschaetzung;
		#region Control events

		/// <summary>
		/// Saves the loaded table without asking and closes only when the save succeeds; on failure
		/// the form stays open with DialogResult None.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.None;
			_accepting = true;
			try
			{
				if (_positionstextBrowser.PriceTable is not null && !SaveAndCommit(_positionstextBrowser.PriceTable))
					return;
				_saved = true;
				DialogResult = DialogResult.OK;
				Close();
			}
			finally
			{
				_accepting = false;
			}
		}

		#endregion
		#region Eventhandler
		
		/// <summary>
		/// Saves, then optionally applies calculated prices to the project and notifies listeners.
		/// Returns false only when SaveChanges fails; an unchanged table still counts as success.
		/// </summary>
		private bool SaveAndCommit(Preistabelle prt)
		{
			if (!SaveChanges(prt))
				return false;

			if (_type == Preistabelle.Type.KalkuliertePreise)
			{
				// The question is asked only if at least one project position has a TextIndex
				// contained in the edited calculated price dictionary.
				if (Dc.Project.Positions.Any(pos => _positionstextBrowser.PreisDictionaryCalc.Contains(pos.TextIndex))
					&& AvaMessageBox.Show(Resources.FormPreistabellenVerwaltung_QCompletePreissFromTable,
						ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// einheitspreile & preisanteile berechnen
					ApplyCalcPreistabelle(prt);
				}
			}

			// Update Formular Preistabellenverwaltung
			UpdateSelectedPreistabelle?.Invoke(this, new EventArgsTyped<Preistabelle>(prt));

			// Calculated tables notify the estimate view only through ApplyCalcPreistabelle;
			// estimate tables always notify it here.
			if (_type == Preistabelle.Type.Schaetzpreise)
				UpdateKostenschaetzung?.Invoke(this, EventArgs.Empty);

			return true;
		}

		/// <summary>
		/// Saves a calculated table without asking and without the confirmation report; used before
		/// menu actions that need the saved state.
		/// </summary>
		private bool SaveCalcPreistabelle(Preistabelle prt)
		{
			if (!Dc.Prt.SavePreisTable(prt as PreistabelleCalc, _positionstextBrowser.PreisDictionaryCalc))
			{
				Dc.Prt.Ae.ShowReportWhenError(Dc, "Beim Speichern der Preistabelle sind Fehler aufgetreten!", false);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes prices from the table into the project's positions, then tells the main grid and
		/// the offer view to refresh.
		/// </summary>
		private void ApplyCalcPreistabelle(Preistabelle prt)
		{
			LogicPreistabelle.SetLocalPreisFromPreistabelle(Dc.Project, Dc.Config, prt as PreistabelleCalc, false);
			// Update Grid Leistungsbuch im Formular FormMain
			UpdateDataGridView?.Invoke(this, EventArgs.Empty);
			// Update Formular Baukosten
			UpdateAngebot?.Invoke(this, EventArgs.Empty);
		}
		#endregion

		#region Methoden

		/// <summary>
		/// Commits pending edits, then saves if the table is dirty. Returns true when nothing needs
		/// saving or the user declines, so callers go on; returns false only when saving was
		/// attempted and failed.
		/// </summary>
		private bool SaveChanges(Preistabelle prt)
		{
			_positionstextBrowser.EndEdit();
			// Preistabelle ist nicht geändert ...
			if (!_positionstextBrowser.IsDirty(prt) || prt == null)
				return true;

			// Answering anything but Yes skips saving, but callers still proceed, for example
			// switching tables and losing the edits.
			if (!_accepting && AvaMessageBox.Show(Resources.FormPreistabellenVerwaltung_QSavePreisTable, ProductConfig.Instance.ProgramName,
				    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return true;

			// ... also wird temp gespeichert 
			bool success = false;
			if (_type == Preistabelle.Type.KalkuliertePreise)
			{
				success = Dc.Prt.SavePreisTable(prt as PreistabelleCalc, _positionstextBrowser.PreisDictionaryCalc);
			}
			else if (_type == Preistabelle.Type.Schaetzpreise)
			{
				// If the main estimate prices equal the stored ones, only the additional prices
				// changed; these are kept in the project instead of rewriting the table file.
				if (prt is PreistabelleEst prtEst
				    && _positionstextBrowser.PreisDictionaryEst.IsEqual(prtEst.PreisDictionary))
				{
					Dc.Project.ProjektSchaetzpreise = _positionstextBrowser.ZusatzPreisDictionaryEst;
					success = true;
				}
				else
				{
					success = Dc.Prt.SavePreisTable(prt as PreistabelleEst, _positionstextBrowser.PreisDictionaryEst,
						_positionstextBrowser.ZusatzPreisDictionaryEst);
				}
			}
			// Clearing the dirty state stops FormClosing and SelectionChanging from asking again.
			if (success)
				_positionstextBrowser.MarkPricesSaved();

			if (!success)
				_aePreistabelle.OnError("Preistabelle speichern", ErrorType.Error, "Speicherung der Preistabelle abgebrochen!");
			// The report shows the confirmation when no errors were collected, otherwise the error
			// report, merging the manager's errors with this window's.
			_aePreistabelle.InsertErrorsFromAe(Dc.Prt.Ae);
			AvaError.ShowReportConfirmationOrError(Dc, "Preistabelle erfolgreich gespeichert!", "Beim Speichern der Preistabelle sind Fehler aufgetreten!", _aePreistabelle);
			return success;
		}
		#endregion

		/// <summary>
		/// Sets the title and default input mode and shows only the menu items that fit the table
		/// type.
		/// </summary>
		private void FormPreistabellenVerwaltung_Load(object sender, EventArgs e)
		{
			Text = _type == Preistabelle.Type.KalkuliertePreise ? "Preistabellenverwaltung" : "Schätzpreis - Tabellenverwaltung";
			radioButtonPreisanteile.Checked = true;
			// Preisanteile is the default; the configuration can switch the default input to
			// Einheitspreise.
			if (Dc.ConfigPrg.PreferEinheitspreisInput)
				radioButtonEinheitspreise.Checked = true;
            tsmiBearbeitenPreisumrechnung.Visible = _type == Preistabelle.Type.KalkuliertePreise;
            tsmiPreisindexBasissprung.Visible = _type == Preistabelle.Type.Schaetzpreise;
            tsmiBearbeitenPreishistorie.Visible = _type == Preistabelle.Type.Schaetzpreise;
			//check if user has AVA rights - enable button for kalkulation (old) when AVA rights are present
			if (_type == Preistabelle.Type.KalkuliertePreise && Dc.AccessControl.IsAnyModuleOwned(ProgramModule.AVA))
				tsmiWechelzurKalkulationAlt.Visible = true;
		}

		/// <summary>
		/// Runs when the browser control loads; the selector must be initialised first because
		/// InitBrowser passes it to the browser.
		/// </summary>
		private void leistungsbuchBrowser_Load(object sender, EventArgs e)
		{
			priceTableSelector.InitControl(Dc, _type, Dc.Prt.GetSelectedPreistabelle(_type));
			InitBrowser();
		}

		/// <summary>
		/// Sets the browser mode for the table type and connects the input, filter and count
		/// controls before loading the project's selected Leistungsbuch.
		/// </summary>
		private void InitBrowser()
		{
			switch (_type)
			{
				case Preistabelle.Type.KalkuliertePreise:
					_positionstextBrowser.InitializeBrowser(Dc, Dc.Project, LbBrowserMode.PreisTableManagement, lbSelector, null, priceTableSelector, Dc.Project.SelectedLb);
					break;
				case Preistabelle.Type.Schaetzpreise:
					_positionstextBrowser.InitializeBrowser(Dc, Dc.Project, LbBrowserMode.PreisTableEstimatedManagement, lbSelector, null, priceTableSelector, Dc.Project.SelectedLb);
					// The price index control is used only for estimated prices.
					preisIndexControl.Visible = true;
					preisIndexControl.InitPreisIndexEingabe(Dc.Config.PreisanteilNames, Dc.Config.PreisIndexes, Dc.Config.Preisanteile);
					preisIndexControl.PreisIndexChanged += PreisIndexChanged;
					break;
			}
			_positionstextBrowser.InitPreisEditControls(radioButtonPreisanteile, radioButtonEinheitspreise, preisIndexControl);
			_positionstextBrowser.InitFilterAndInfoControls(null, textBoxCount, filterControl, buttonSearch, null);

			_positionstextBrowser.UpdateSelectedLb(this, new EventArgsTyped<Leistungsbuch>(Dc.Project.SelectedLb));
			_positionstextBrowser.MultiSelect = false;
		}

		#region Control events

		/// <summary>
		/// If no table could be loaded, the selection dialog opens; whatever is loaded afterwards
		/// becomes the baseline for SelectionChanging.
		/// </summary>
		private void FormPreistabellenVerwaltung_Shown(object sender, EventArgs e)
		{
			// Sollte keine Preistabelle vorhanden sein wird der Dialog für einen neue erstellt ...
			if (_positionstextBrowser.PriceTable == null)
				priceTableSelector.OpenPrtSelectionDialog();
			_previousPrt = _positionstextBrowser.PriceTable;
		}

		// Schließen des Dialogs abfangen ...
		private void FormPreistabellenVerwaltung_FormClosing(object sender, FormClosingEventArgs e)
		{
			// No question when OK already saved, no table is loaded, or nothing changed.
			if (_saved || _positionstextBrowser.PriceTable == null || !_positionstextBrowser.IsDirty(_positionstextBrowser.PriceTable))
				return;

			DialogResult dr = AvaMessageBox.Show(
				Resources.FormPreistabellenVerwaltung_SaveChangesToPreiss,
				ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			switch (dr)
			{
				case DialogResult.Yes:
				{
					_accepting = true;
					try
					{
						// A failed save cancels closing so edits are not lost.
						e.Cancel = !SaveAndCommit(_positionstextBrowser.PriceTable);
						_saved = !e.Cancel;
					}
					finally
					{
						_accepting = false;
					}
				}
				break;
				case DialogResult.No:
					return;
				// Cancel, or closing the message box, keeps the form open.
				default:
					e.Cancel = true;
					return;
			}
			// Reached only from Yes: OK after a successful save, None when closing was cancelled.
			DialogResult = e.Cancel ? DialogResult.None : DialogResult.OK;
		}

		/// <summary>
		/// Opens price conversion for a calculated table and the selected Leistungsbuch. Unsaved
		/// edits must be saved first; Cancel or a failed save aborts.
		/// </summary>
		private void tsmiBearbeitenPreisumrechnung_Click(object sender, EventArgs e)
		{
			if (!_positionstextBrowser.CanEditSharedPrices)
				return;

			if (_positionstextBrowser.IsDirty(_positionstextBrowser.PriceTable) && _positionstextBrowser.PriceTable is PreistabelleCalc)
			{
				if (AvaMessageBox.Show(Resources.FormPreistabellenVerwaltung_SaveChangesToPreiss, ProductConfig.Instance.ProgramName,
					MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
					return;
				if (!SaveCalcPreistabelle(_positionstextBrowser.PriceTable))
					return;
			}

			if (_positionstextBrowser.PriceTable is not PreistabelleCalc || _positionstextBrowser.SelectedLeistungsbuch == null)
				return;
			using (var dialog = new FormPreisumrechnung(Dc, _positionstextBrowser.PriceTable as PreistabelleCalc, _positionstextBrowser.SelectedLeistungsbuch,
				radioButtonEinheitspreise.Checked))
			{
				dialog.UpdatePrices += UpdatePriceDictionaries;
				dialog.ShowDialog();
			}
		}

		/// <summary>
		/// Loads the prices from the table sent by a dialog into the browser's dictionary for the
		/// current type, then marks the browser dirty so the change still needs saving.
		/// </summary>
		private void UpdatePriceDictionaries(object sender, EventArgsTyped<Preistabelle> e)
		{
			if (_type == Preistabelle.Type.KalkuliertePreise)
				_positionstextBrowser.PreisDictionaryCalc = (KalkulierterPreisCollection)((PreistabelleCalc)e.Value).PreisDictionary.ItemCopy();
			else if (_type == Preistabelle.Type.Schaetzpreise)
				_positionstextBrowser.PreisDictionaryEst = (SchaetzDatenPreisCollection)((PreistabelleEst)e.Value).PreisDictionary.ItemCopy();
			_positionstextBrowser.UpdateDataGridView();
			_positionstextBrowser.SetDirty();
		}

        /// <summary>
        /// Saves unsaved estimate edits, then runs the base jump dialog.
        /// </summary>
        private void tsmiPreisindexBasissprung_Click(object sender, EventArgs e)
        {
            if (!_positionstextBrowser.CanEditSharedPrices)
	            return;

			if (_positionstextBrowser.IsDirty(_positionstextBrowser.PriceTable) && _positionstextBrowser.PriceTable is PreistabelleEst)
			{
				if (AvaMessageBox.Show(Resources.FormPreistabellenVerwaltung_SaveChangesToPreiss, ProductConfig.Instance.ProgramName,
					MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
					return;
				if (!Dc.Prt.SavePreisTable(_positionstextBrowser.PriceTable as PreistabelleEst, _positionstextBrowser.PreisDictionaryEst, _positionstextBrowser.ZusatzPreisDictionaryEst))
					return;
			}

			// After a base jump the table is reloaded by name, its prices count as saved and the
			// index control is reset with new index values.
			if (new FormResetIndex(Dc, priceTableSelector.Value as PreistabelleEst, lbSelector.Value).ShowDialog() == DialogResult.OK)
			{
				// Basissprung wurde ausgeführt, daher muss die Preistabelle neu geladen werden
				_previousPrt = Dc.Prt.GetPreistabelle(_positionstextBrowser.PriceTable.Name, _type);
				_positionstextBrowser.PriceTable = _previousPrt;
				_positionstextBrowser.PreisDictionaryEst = (SchaetzDatenPreisCollection)((PreistabelleEst)_positionstextBrowser.PriceTable).PreisDictionary.ItemCopy();
				_positionstextBrowser.MarkPricesSaved();
				preisIndexControl.InitPreisIndexEingabe(null, Dc.Config.PreisIndexes, Dc.Config.Preisanteile);
				_positionstextBrowser.UpdateDataGridView();
			}
        }

        /// <summary>
        /// The history dialog works on the browser's estimate dictionary; its callback refreshes
        /// the grid.
        /// </summary>
        private void tsmiBearbeitenPreishistorie_Click(object sender, EventArgs e)
        {
            if (!_positionstextBrowser.CanEditSharedPrices)
	            return;

			if (!(_positionstextBrowser.PriceTable is PreistabelleEst))
				return;
			
			var dialog = new FormPreisHistoryManageProjectBieter(Dc, _positionstextBrowser.PreisDictionaryEst);
			dialog.UpdatePreisDictionary += FormOnUpdatePreisDictionary;
			dialog.ShowDialog();
		}

		private void FormOnUpdatePreisDictionary(object sender, EventArgs e)
		{
			_positionstextBrowser.UpdateDataGridView();
		}

		/// <summary>
		/// Saves unsaved calculated edits first, then opens the older calculation for the selected
		/// table and reports any error raised while starting it.
		/// </summary>
		private void tsmiWechelzurKalkulationAlt_Click(object sender, EventArgs e)
		{
			if (!_positionstextBrowser.CanEditSharedPrices)
				return;

			if (_positionstextBrowser.IsDirty(_positionstextBrowser.PriceTable) && _positionstextBrowser.PriceTable is PreistabelleCalc)
			{
				if (AvaMessageBox.Show(Resources.FormPreistabellenVerwaltung_SaveChangesToPreiss, ProductConfig.Instance.ProgramName,
					MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
					return;
				if (!SaveCalcPreistabelle(_positionstextBrowser.PriceTable))
					return;
			}

			var error = new AvaError("Kalkulation");
			new KalkulationHandler(Dc, error).GoToKalkulationOld(priceTableSelector.Value as PreistabelleCalc);
			AvaError.ShowReportWhenError(Dc, Resources.FormMain_ErrorStartingKalkulation, error);
		}

		#endregion

		#region Input control events

		/// <summary>
		/// The tree is rebuilt before the grid so the grid shows the filtered positions.
		/// </summary>
		private void checkBoxProject_CheckedChanged(object sender, EventArgs e)
		{
			_positionstextBrowser.ShowContainedInProject = checkBoxProject.Checked;
			_positionstextBrowser.UpdateTreeView();
			_positionstextBrowser.UpdateDataGridView();
		}

		private void checkBoxPreisZero_CheckedChanged(object sender, EventArgs e)
		{
			// Without a selected Leistungsbuch the checkbox state is not passed on to the browser.
			if (_positionstextBrowser.SelectedLeistungsbuch == null)
				return;
			_positionstextBrowser.ShowNullPreis = checkBoxPreisZero.Checked;
			_positionstextBrowser.UpdateTreeView();
			_positionstextBrowser.UpdateDataGridView();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Writes the entered index values straight into the shared configuration.
		/// </summary>
		private void PreisIndexChanged(object sender, EventArgs e)
		{
			Dc.Config.PreisIndexes = preisIndexControl.Value;
		}

		/// <summary>
		/// Handles two sources: the selector's own event and the import dialog's event.
		/// </summary>
		private void UpdatePreistabelle(object sender, EventArgsTyped<Preistabelle> e)
		{
			if (sender == priceTableSelector)
			{
				// The selector has already changed, so only the baseline is updated and write
				// access is rechecked for the new table file.
				_previousPrt = priceTableSelector.Value;
				_access.RefreshAsync();
				return;
			}

			// From the import dialog: remember the current table, show the table sent by the
			// dialog and refresh the grid.
			_previousPrt = priceTableSelector.Value;
			priceTableSelector.Value = e.Value;
			_positionstextBrowser.UpdateDataGridView();
		}

		#endregion

		/// <summary>
		/// Konvertiert Enum zu entsprechendem Hilfetext-Index (String)
		/// </summary>
		/// <param name="type">Enum Formularansicht</param>
		/// <returns>Hilfetext-Index (String)</returns>
		private static string FormModeToHelpIndex(Preistabelle.Type type)
		{
			// Maps the table type to a help index string; any other type gets an empty string.
			switch (type)
			{
				case Preistabelle.Type.KalkuliertePreise:
					return "162";
				case Preistabelle.Type.Schaetzpreise:
					return "167";
			}
			return "";
		}

		/// <summary>
		/// Merges price tables into the loaded one; afterwards FormOnUpdateFormMain refreshes this
		/// window and the main window.
		/// </summary>
		private void tsmiEinfuegenPreistabelleMerge_Click(object sender, EventArgs e)
		{
			if (!_positionstextBrowser.CanEditSharedPrices)
				return;

			var merge = new FormPreistabellenMerge(Dc, _type, _positionstextBrowser.PriceTable, _positionstextBrowser.PreisDictionaryCalc,
				_positionstextBrowser.PreisDictionaryEst);
			merge.PreistabelleUpdated += FormOnUpdateFormMain;
			merge.ShowDialog();
		}

		/// <summary>
		/// Imports prices into the selected table; the dialog can change the table, the
		/// Leistungsbuch and the main window, each through its own handler.
		/// </summary>
		private void tsmiEinfuegenPreisimportStandardkalkulation_Click(object sender, EventArgs e)
		{
			if (!_positionstextBrowser.CanEditSharedPrices)
				return;

			var dialog = new FormPreistabellenImportStandardkalkulationsdaten(Dc, _type, priceTableSelector.Value, _positionstextBrowser.PreisDictionaryCalc,
				_positionstextBrowser.PreisDictionaryEst, lbSelector.Value);
			dialog.UpdatePreistabelle += UpdatePreistabelle;
			dialog.UpdateLeistungsbuch += UpdateLeistungsbuch;
			dialog.UpdateFormMain += FormOnUpdateFormMain;
			dialog.ShowDialog();
		}

		/// <summary>
		/// Passes the dialog's Leistungsbuch to the browser, keeping the dialog as sender.
		/// </summary>
		private void UpdateLeistungsbuch(object sender, EventArgsTyped<Leistungsbuch> e)
		{
			_positionstextBrowser.UpdateSelectedLb(sender, e);
		}

		/// <summary>
		/// Refreshes the grid and raises the refresh event for the offer view or the estimate view
		/// by table class, then always the main grid event.
		/// </summary>
		private void FormOnUpdateFormMain(object sender, EventArgs e)
		{
			_positionstextBrowser.UpdateDataGridView();
			if (priceTableSelector.Value is PreistabelleCalc)
				UpdateAngebot?.Invoke(this, EventArgs.Empty);
			if (priceTableSelector.Value is PreistabelleEst)
				UpdateKostenschaetzung?.Invoke(this, EventArgs.Empty);
			UpdateDataGridView?.Invoke(this, EventArgs.Empty);
		}
	}
}
