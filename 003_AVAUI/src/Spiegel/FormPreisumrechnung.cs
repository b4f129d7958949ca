/*
 * Lets the user raise or lower the two price shares of positions by a percentage, either for a
 * bidder's project prices or for a calculated price table of a Leistungsbuch, as chosen by the
 * constructor. Each constructor works on a copy of the passed object, and all edits and price
 * snapshots go into that copy; only CommitData, run while closing with OK, writes them back to the
 * original. Load builds the grid columns, adapts the layout to the number of price shares and then
 * fills the snapshot list and the grid. Each conversion first snapshots the current prices, so
 * earlier states can be restored or deleted from the list.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Selectors;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace AVAUI.Spiegel
{
	public partial class FormPreisumrechnung : AvaForm
	{
		#region initialization

		/// <summary>
		/// Raised after CommitData succeeds while closing with OK; the argument wraps
		/// _preistabelleOriginal, which only the price table constructor sets.
		/// </summary>
		public event EventHandler<EventArgsTyped<Preistabelle>> UpdatePrices = null!;

		/// <summary>
		/// Set once by the constructor; nearly every method branches on it to pick the _bieter
		/// fields or the _preistabelle fields.
		/// </summary>
		public enum Mode { Bieter, PreistabelleKalk }

		private readonly Mode _mode;

		/// <summary>
		/// True from construction until Load has finished, so that group selector changes raised
		/// during setup do not fill a grid whose columns do not exist yet.
		/// </summary>
		private bool _formIsLoading;
		/// <summary>
		/// UI rows keyed by position index; the same keys are used to look up prices in
		/// ProjectPreise or PreisDictionary, and the entries keep the Aktiv and Shown flags across
		/// grid rebuilds.
		/// </summary>
		private readonly SortedDictionary<string, PreisUmrechnungUiData> _currentDataSet;

		/// <summary>
		/// The caller's object, touched only in CommitData; _bieter is the working copy that every
		/// conversion and restore edits.
		/// </summary>
		private readonly BieterClass _bieterOriginal;
		private readonly BieterClass _bieter;

		/// <summary>
		/// Same original/copy pair for price table mode; both stay null in Bieter mode, which is
		/// why the uses guarded by the mode checks carry the null-forgiving operator.
		/// </summary>
		private readonly PreistabelleCalc? _preistabelleOriginal;
		private readonly PreistabelleCalc? _preistabelle;
		private readonly Leistungsbuch? _selectedLb;
		/// <summary>
		/// When true, the table has one price and no shares: only the first percent field is shown,
		/// and its value drives both factors.
		/// </summary>
		private readonly bool _prtEinheitspreis;

		/// <summary>
		/// The working copy's snapshot collection, so adding or removing snapshots reaches the
		/// original only through CommitData.
		/// </summary>
		private readonly PreisSnapshotCollection _snapshots;

		/// <summary>
		/// The help id depends on the current module; positions without quantity groups are left
		/// out of the data set.
		/// </summary>
		public FormPreisumrechnung(DataControl dc, BieterClass bieter, Variantengruppe vg) : base(dc, "WsFormPreisumrechnung", dc.CurrentModule == ProgramModule.Abrechnung ? "6204" : "6174", false)
		{
			_mode = Mode.Bieter;
			var pos = Dc.Project.Positions.RemoveNoMengenGroupsFromPosCollection(new MengenSelectParams((ICalcGroup?)null), true);
			_bieterOriginal = bieter;
			// Working on a copy lets Cancel discard all conversions without touching the caller's
			// bidder.
			_bieter = new(bieter);
			_currentDataSet = PreisUmrechnungUiData.InitData(pos, vg, Dc.Config.Mro);
			_snapshots = _bieter.PreisSnapshots;
			// Set before InitializeComponent and InitFormBieter so that selector events raised
			// there are ignored until Load.
			_formIsLoading = true;
			InitializeComponent();
			InitFormBieter();
		}
		public FormPreisumrechnung(DataControl dc, PreistabelleCalc preistabelle, Leistungsbuch lb, bool einheitspreis) : base(dc, "WsFormPreisumrechnung", "6201", false)
		{
			_mode = Mode.PreistabelleKalk;
			_preistabelleOriginal = preistabelle;
			_preistabelle = new(preistabelle);
			_selectedLb = lb;
			_prtEinheitspreis = einheitspreis;
			_snapshots = _preistabelle.PreisSnapshots;

			// Collects errors from both GetPositions calls (data set and group selector) and
			// reports them once after setup.
			var ae = new AvaError(Properties.Resources.FormPreisumrechnung_TitlePriceTable);
			var pos = preistabelle.PreisDictionary.GetPositions(Dc, lb, ae);
			_currentDataSet = PreisUmrechnungUiData.InitData(pos);
			_formIsLoading = true;
			InitializeComponent();
			InitFormPreistabelle(ae);

			ae.ShowReportWhenError(Dc, Properties.Resources.FormPreisumrechnung_ErrorLoadingPriceTable, true);
		}

		/// <summary>
		/// Bieter mode hands prices and snapshots back and always succeeds; price table mode
		/// assigns the snapshots first and then returns the result of SavePreisTable with the
		/// edited dictionary, so the snapshots stay assigned even when the save returns false. Any
		/// other mode returns false.
		/// </summary>
		private bool CommitData()
		{
			if (_mode == Mode.Bieter)
			{
				_bieterOriginal.ProjectPreise = _bieter.ProjectPreise;
				_bieterOriginal.PreisSnapshots = _bieter.PreisSnapshots;
				return true;
			}
			if (_mode == Mode.PreistabelleKalk)
			{
				_preistabelleOriginal!.PreisSnapshots = _preistabelle!.PreisSnapshots;
				if (!Dc.Prt.SavePreisTable(_preistabelleOriginal, _preistabelle.PreisDictionary))
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// The order matters: the columns must exist before SetPreisanteilLayout sets their headers
		/// and visibility and before SetForm adds rows; the flag is cleared last so that later
		/// group changes refresh the grid.
		/// </summary>
		private void FormPreisumrechnung_Load(object sender, EventArgs e)
		{
			InitDataGrid();
			SetPreisanteilLayout();
			SetForm();
			_formIsLoading = false;

			textBoxPa1.Focus();
		}

		private void InitFormBieter()
		{
			groupSelector.InitControl(Dc.Project, default(GroupSelector.Mode), Dc.Project.IsOgUnitedProject, true);
		}

		private void InitFormPreistabelle(AvaError ae)
		{
			groupSelector.InitControl(_preistabelle!.PreisDictionary.GetPositions(Dc, _selectedLb!, ae), default(GroupSelector.Mode), true);
		}

		/// <summary>
		/// Anhand der eingestellten prozentualen Zwischenbeträge die UI Elemente und Gridspalten der Preisanteile anpassen
		/// </summary>
		private void SetPreisanteilLayout()
		{
			// Bieter mode follows the configured share mode; price tables use no shares for unit
			// price tables and two shares otherwise.
			var prozentTypen = Dc.Config.Preisanteile;

			if (_mode == Mode.PreistabelleKalk)
			{
				prozentTypen = _prtEinheitspreis ? PreisanteileMode.KeinePreisanteile : PreisanteileMode.ZweiPreisanteile;
			}
			else if (_mode == Mode.Bieter)
			{
				dataGridView.SetColumnHeaderText("PA1", Dc.Config.PreisanteilNames[0]);
				dataGridView.SetColumnHeaderText("PA2", Dc.Config.PreisanteilNames[1]);
			}

			// With two shares in price table mode the labels keep their designer texts.
			if (prozentTypen == PreisanteileMode.ZweiPreisanteile && _mode == Mode.Bieter)
			{
				labelPa1.Text = Dc.Config.PreisanteilNames[0];
				labelPa2.Text = Dc.Config.PreisanteilNames[1];
			}
			else if (prozentTypen < PreisanteileMode.ZweiPreisanteile)
			{
				tableLayoutPanelProcentualPriceCorrection.RowStyles[1].Height = 0;
				tableLayoutPanelProcentualPriceCorrection.Controls.Remove(labelPa2);
				tableLayoutPanelProcentualPriceCorrection.Controls.Remove(textBoxPa2);
				// The percent group box spans outer rows 0 and 1, so the outer row shrinks by one
				// scaled 21-pixel input row.
				tableLayoutPanel.RowStyles[1].Height -= DpiLayout.ScaleHeight(21);
				dataGridView.SetColumnVisibility("PA1", false);
				dataGridView.SetColumnVisibility("PA2", false);
				labelPa1.Text = Properties.Resources.EinheitspreisDefault;
			}
		}

		private void SetForm()
		{
			SetListBox();
			SetDataGrid();
		}

		/// <summary>
		/// Marks as Active the newest snapshot whose prices equal the current ones; DrawItem shows
		/// it in bold. Restoring is enabled only when at least one snapshot exists.
		/// </summary>
		private void SetListBox()
		{
			var sn = GetExistingSnapshot();
			listBoxOldPrices.Items.Clear();
			foreach (var item in _snapshots.GetListBySortId())
			{
				item.Active = sn == item;
				listBoxOldPrices.Items.Add(item);
			}

			buttonLoadPricesFromFile.Enabled = _snapshots.Count > 0;
		}

		private void InitDataGrid()
		{
			// Copies the UI parameters with this form's font, so that the display widths computed
			// for the position and unit columns match the font the grid draws with.
			var uiParam = new ParamsUi(Dc.ConfigPrg.UiP)
			{
				FMainWindow = new LanbeVio.Config.Datatypes.PrintFormatObject(Dc.ConfigPrg.UiP.FMainWindow.Name, Dc.ConfigPrg.UiP.FMainWindow) { Font = new LanbeVio.Config.Datatypes.Font.SerializableFont(Font) }
			};
			dataGridView.InitDataTable(uiParam, true);
			dataGridView.InitDataColumns(DataGridColumnExtensions.AsBool("Aktiv"),
								"Position",
								 "Index",
								 "Typ",
								 "Stichwort",
								DataGridColumnExtensions.AsDecimal("Menge"),
								"EH",
								"P",
								"V",
								"ZZ",
								DataGridColumnExtensions.AsDecimal("PA1"),
								DataGridColumnExtensions.AsDecimal("PA2"),
								DataGridColumnExtensions.AsDecimal("EP"),
								DataGridColumnExtensions.AsDecimal("PP")
				);
			// The level count comes from the project in Bieter mode and is fixed at 3 for price
			// tables.
			dataGridView.SetCheckboxColumn("Aktiv", false, GetMaxActiveLevel(), false, null, "", 40, true, false);
			dataGridView.SetColumn("Position", Properties.Resources.FormPreisumrechnung_ColPosition, AvaDataType.Text, Dc.Project.Positions.GetPosNumberDisplayLength(uiParam, PosTyp.Folgeposition, Properties.Resources.FormPreisumrechnung_ColPosition), false, true, true, true);
			dataGridView.SetColumn("Stichwort", Properties.Resources.FormPreisumrechnung_ColStichwort, AvaDataType.Text, 100, true, true, true, false);
			dataGridView.SetHiddenColumn("Index");
			dataGridView.SetHiddenColumn("Typ");
			dataGridView.SetColumn("EH", Properties.Resources.FormPreisumrechnung_ColEinheit, AvaDataType.Text, Dc.Project.Positions.GetEinheitDisplayLength((Font)uiParam.FMainWindow.Font, Dc.ConfigPrg.EhAntiSuperscript), false, true, true, true);

			// Quantity, type, variant, assignment sign and position price are used only for bidder
			// prices; price table mode hides these columns.
			if (_mode == Mode.Bieter)
			{
				dataGridView.SetColumnNumber("Menge", Properties.Resources.FormPreisumrechnung_ColMenge, AvaDataType.Text, 9, false, DataGridViewContentAlignment.MiddleRight, true, false, "");
				dataGridView.SetColumn("P", Properties.Resources.FormPreisumrechnung_ColPosTyp, AvaDataType.Text, 25, false, true, true, false);
				dataGridView.SetColumn("V", Properties.Resources.FormPreisumrechnung_ColVariante, AvaDataType.Text, 25, false, true, true, false);
				dataGridView.SetColumn("ZZ", Properties.Resources.FormPreisumrechnung_ColZuordnungszeichen, AvaDataType.Text, 25, false, true, true, false);
				dataGridView.SetColumnNumber("PP", Properties.Resources.PositionspreisDefault, AvaDataType.NumDec, 14, true, DataGridViewContentAlignment.MiddleRight, true, false, "");
			}

			if (_mode == Mode.PreistabelleKalk)
			{
				dataGridView.SetHiddenColumn("PP");
				dataGridView.SetHiddenColumn("Menge");
				dataGridView.SetHiddenColumn("P");
				dataGridView.SetHiddenColumn("V");
				dataGridView.SetHiddenColumn("ZZ");
			}
			dataGridView.SetColumnNumber("PA1", Dc.Config.PreisanteilNames[0], AvaDataType.NumDec, 11, true, DataGridViewContentAlignment.MiddleRight, true, false, "");
			dataGridView.SetColumnNumber("PA2", Dc.Config.PreisanteilNames[1], AvaDataType.NumDec, 11, true, DataGridViewContentAlignment.MiddleRight, true, false, "");
			dataGridView.SetColumnNumber("EP", Properties.Resources.EinheitspreisDefault, AvaDataType.NumDec, 12, true, DataGridViewContentAlignment.MiddleRight, true, false, "");

			// Selection is tracked by the hidden Index column, which holds the same key as
			// _currentDataSet.
			dataGridView.SetSingleSelect("Index", true);
			dataGridView.SetDgvFormatRules("Typ", Dc.ConfigPrg.UiP.GridFormattingHeadline);
		}

		private int GetMaxActiveLevel()
		{
			if (_mode == Mode.PreistabelleKalk)
			{
				return 3;
			}
			else
			{
				return Dc.Project.GetMaxLevel();
			}
		}

		/// <summary>
		/// Rebuilds every row and recomputes Shown by prefix match of IndexWithoutLb against the
		/// selected group; an empty selection matches every entry because StartsWith("") is true.
		/// ApplyPriceModifications relies on Shown, so only rows visible under the current group
		/// are converted.
		/// </summary>
		private void SetDataGrid()
		{
			dataGridView.DataTable!.Rows.Clear();
			dataGridView.DataTable.BeginLoadData();
			foreach (var item in _currentDataSet)
			{
				var dr = dataGridView.DataTable.NewRow();
				SetDataRow(dr, item.Value);
				item.Value.Shown = item.Value.IndexWithoutLb.StartsWith(groupSelector.SelectedIndex);
				if (item.Value.Shown)
				{
					dataGridView.DataTable.Rows.Add(dr);
				}
			}
			dataGridView.DataTable.EndLoadData();
			dataGridView.PerformFormat();

			// Counts visible rows that have a unit and a price entry in the active collection.
			statusLabel.Text = string.Format(Properties.Resources.FormPreisumrechnung_XPricesInRange, _currentDataSet.Values.Count(item => item.Shown && EinheitClass.IsSet(item.Einheit) && (_mode == Mode.Bieter ? _bieter!.ProjectPreise.Contains(item.Index) : _preistabelle!.PreisDictionary.Contains(item.Index))));
		}

		private void SetDataRow(DataRow dr, PreisUmrechnungUiData uiData)
		{
			dr.BeginEdit();

			dataGridView.SetRowActive(dr, uiData.Index, uiData.Level, uiData.Aktiv);
			dr["Position"] = uiData.Position;
			dr["Index"] = uiData.Index;
			dr["Typ"] = uiData.Typ.ShortDisplay;
			dr["Stichwort"] = uiData.Stichwort;
			dr["EH"] = EinheitClass.ToString(uiData.Einheit, Dc.ConfigPrg.EhAntiSuperscript);

			// Cleared first so positions without a price entry show empty cells rather than values
			// from an earlier fill.
			dr["PA1"] = dr["PA2"] = dr["EP"] = dr["PP"] = DBNull.Value;
			if (_mode == Mode.Bieter)
			{
				if (uiData.Menge.HasValue)
				{
					dr["Menge"] = uiData.Menge;
				}
				else
				{
					dr["Menge"] = DBNull.Value;
				}
				dr["P"] = uiData.PosArtDisplay;
				dr["V"] = uiData.Variante;
				dr["ZZ"] = uiData.Zuordnungszeichen;

				if (_bieter!.ProjectPreise.Contains(uiData.Index))
				{
					var preis = _bieter.ProjectPreise[uiData.Index];

					dr["PA1"] = preis.GetPreisanteil(1, 2);
					dr["PA2"] = preis.GetPreisanteil(2, 2);
					// EP is the total for quantity 1; PP uses the position quantity, with a
					// missing quantity counted as 0.
					dr["EP"] = preis.GetGesamtpreis(1, false);
					dr["PP"] = preis.GetGesamtpreis(uiData.Menge ?? 0, false);

				}
			}
			else if (_mode == Mode.PreistabelleKalk)
			{
				if (_preistabelle!.PreisDictionary.Contains(uiData.Index))
				{
					var preis = _preistabelle.PreisDictionary[uiData.Index];

					dr["PA1"] = preis.GetPreisanteil(1, 2);
					dr["PA2"] = preis.GetPreisanteil(2, 2);
					dr["EP"] = preis.GetGesamtpreis(1, false);
				}
			}
			dr.EndEdit();
		}

		/// <summary>
		/// Taken before any conversion is applied, so it holds the prices as they were; returns
		/// null only for an unknown mode.
		/// </summary>
		private PreisSnapshot? CreatePriceSnapshot()
		{
			if (_mode == Mode.Bieter)
			{
				return new PreisSnapshot((PositionPreisCollection)_bieter!.ProjectPreise.ItemCopy());
			}
			else if (_mode == Mode.PreistabelleKalk)
			{
				return new PreisSnapshot((KalkulierterPreisCollection)_preistabelle!.PreisDictionary.ItemCopy());
			}
			return null;
		}

		private void RemovePreisSnapshot(PreisSnapshot selectedItem)
		{
			_snapshots.Remove(selectedItem);
			SetListBox();
			statusLabel.Text = Properties.Resources.FormPreisumrechnung_RemovedPreisSnapshotSuccess;
		}

		private void RestorePriceSnapshot(PreisSnapshot psn)
		{
			var ae = new AvaError("Preise wiederherstellen");
			// If the current prices match no stored snapshot they are saved first, so restoring an
			// older state does not lose them.
			if (GetExistingSnapshot() == null)
			{
				var newPsd = CreatePriceSnapshot();
				if (newPsd != null)
				{
					_snapshots.Add(newPsd);
				}
			}

			// The live collection is filled from an ItemCopy of the snapshot's data, so later
			// conversions work on that copy.
			var newSn = _snapshots.AddRestoration(psn);
			if (_mode == Mode.Bieter)
			{
				_bieter!.ProjectPreise = (PositionPreisCollection)newSn.DataBieter.ItemCopy();
			}
			else if (_mode == Mode.PreistabelleKalk)
			{
				_preistabelle!.PreisDictionary = (KalkulierterPreisCollection)newSn.DataPrt.ItemCopy();
			}

			SetListBox();
			SetDataGrid();

			ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel, "Preise wiederhergestellt!", "Fehler beim Wiederherstellen der Preise", false);
		}

		/// <summary>
		/// Returns the newest snapshot, by date, whose data equals the current prices, or null when
		/// none does.
		/// </summary>
		private PreisSnapshot? GetExistingSnapshot()
		{
			if (_mode == Mode.Bieter)
			{
				return _snapshots.OrderByDescending(sn => sn.Date.ToDateTime()).FirstOrDefault(sn => sn.DataBieter.IsEqual(_bieter!.ProjectPreise));
			}
			else if (_mode == Mode.PreistabelleKalk)
			{
				return _snapshots.OrderByDescending(sn => sn.Date.ToDateTime()).FirstOrDefault(sn => sn.DataPrt.IsEqual(_preistabelle!.PreisDictionary));
			}
			return null;
		}

		/// <summary>
		/// Preisanteile der angezeigten, aktiven Positionen prozentual umrechnen
		/// und die Anzahl der geänderten Positionen im Snapshot vermerken
		/// </summary>
		private void ApplyPriceModifications(PreisSnapshot sn)
		{
			// Only the change record and PosCount are written to sn; the prices changed are those
			// in the live collection.
			sn.PosCount = 0;
			sn.Pa1Change = textBoxPa1.DecimalValue;
			sn.Pa2Change = (_mode == Mode.PreistabelleKalk) && (_prtEinheitspreis) ? sn.Pa1Change : textBoxPa2.DecimalValue;

			// Percent inputs become multipliers, e.g. 5 and -10 give 1.05 and 0.90, so a share of
			// 100.00 becomes 105.00 and 90.00. A factor of exactly 1 (0 %) is skipped.
			var factors = new decimal[] { (sn.Pa1Change / 100) + 1, (sn.Pa2Change / 100) + 1 };

			foreach (var item in _currentDataSet)
			{
				if ((_mode == Mode.Bieter && !_bieter!.ProjectPreise.Contains(item.Key))
				   || (_mode == Mode.PreistabelleKalk && !_preistabelle!.PreisDictionary.Contains(item.Key)))
				{
					continue;
				}

				var modified = false;
				// Skips rows hidden by the group filter, rows unchecked in the grid (a null Aktiv
				// counts as active), rows without a unit and, below, empty prices.
				if (item.Value.Shown && item.Value.Aktiv != false && EinheitClass.IsSet(item.Value.Einheit))
				{
					if (_mode == Mode.Bieter)
					{
						var pp = _bieter!.ProjectPreise[item.Key];
						if (pp.IsEmpty())
						{
							continue;
						}
						for (int i = 0; i < factors.Length; i++)
						{
							if (factors[i] != 1)
							{
								pp.SetPreisanteil(i + 1, pp.GetPreisanteil(i + 1, 2) * factors[i]);
								modified = true;
							}
						}
					}
					else if (_mode == Mode.PreistabelleKalk)
					{
						var pp = _preistabelle!.PreisDictionary[item.Key];
						if (pp.IsEmpty())
						{
							continue;
						}
						for (int i = 0; i < factors.Length; i++)
						{
							if (factors[i] != 1)
							{
								pp.SetPreisanteil(i + 1, pp.GetPreisanteil(i + 1, 2) * factors[i]);
								modified = true;
							}
						}
					}
					// A position counts once even when both shares changed; with 0 % in both
					// fields PosCount stays 0.
					if (modified)
					{
						sn.PosCount++;
					}
				}
			}
			statusLabel.Text = string.Format(Properties.Resources.FormPreisumrechnung_XXPricesUpdated, sn.PosCount);
		}

		/// <summary>
		/// Also runs on Enter, since it is the form's AcceptButton. The snapshot of the earlier
		/// prices is added only when some position changed and no stored snapshot already equals
		/// the prices after the change.
		/// </summary>
		private void buttonUmrechnen_Click(object sender, EventArgs e)
		{
			var newSn = CreatePriceSnapshot();
			if (newSn == null)
			{
				return;
			}

			ApplyPriceModifications(newSn);

			if (newSn.PosCount > 0 && GetExistingSnapshot() == null)
			{
				_snapshots.Add(newSn);
			}
			SetDataGrid();
			SetListBox();
		}

		private void buttonLoadPricesFromFile_Click(object sender, EventArgs e)
		{
			if (listBoxOldPrices.SelectedItem != null)
			{
				RestorePriceSnapshot((PreisSnapshot)listBoxOldPrices.SelectedItem);
			}
		}

		/// <summary>
		/// Only sets the result; FormClosing performs the commit and can still keep the form open.
		/// </summary>
		private void buttonOkay_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion

		/// <summary>
		/// Copies check box changes into _currentDataSet so they survive SetDataGrid, which
		/// rebuilds all rows.
		/// </summary>
		private void dataGridView_ActiveRowChanged(object sender, AvaDataGridView.ActiveRowChangedEventArgs e)
		{
			foreach (var item in e.ChangedRows)
			{
				_currentDataSet[item.Key].Aktiv = item.Value;
			}
		}

		/// <summary>
		/// Ignored during setup, because Load fills the grid itself.
		/// </summary>
		private void groupSelector_SelectedLpChanged(object sender, EventArgs e)
		{
			if (!_formIsLoading)
			{
				SetDataGrid();
			}
		}

		private void listBoxOldPrices_DrawItem(object sender, DrawItemEventArgs e)
		{
			var listBox = sender as ListBox;
			// An index of -1 arrives when the list has no item to draw.
			if (listBox == null || e.Index == -1)
			{
				return;
			}

			var font = e.Font;
			if (((PreisSnapshot)listBox.Items[e.Index]).Active)
			{
				font = new Font(e.Font!, FontStyle.Bold);
			}

			e.DrawBackground();
			e.Graphics.DrawString(listBox.Items[e.Index].ToString(), font, new SolidBrush(e.ForeColor), e.Bounds);
			e.DrawFocusRectangle();
		}

		/// <summary>
		/// On Cancel the copy is compared with the original: Yes switches the result to OK so that
		/// the commit block below runs, No closes without committing, and Cancel keeps the form
		/// open.
		/// </summary>
		private void FormPreisumrechnung_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.Cancel)
			{
				if (
					((_mode == Mode.Bieter && !_bieter!.IsEqual(_bieterOriginal))
					|| _mode == Mode.PreistabelleKalk && !_preistabelle!.IsEqual(_preistabelleOriginal)))
				{
					var result = DialogResult.No;
					if (_mode == Mode.Bieter)
					{
						result = AvaMessageBox.Show(Properties.Resources.FormPreisumrechnung_QSaveChangesToBieterPrices, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					}
					else if (_mode == Mode.PreistabelleKalk)
					{
						result = AvaMessageBox.Show(Properties.Resources.FormPreisumrechnung_QSaveChangesToPreistabelleCalc, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					}

					if (result == DialogResult.Cancel)
					{
						e.Cancel = true;
						return;
					}
					else if (result == DialogResult.No)
					{
						return;
					}

					DialogResult = DialogResult.OK;
				}
			}

			if (DialogResult == DialogResult.OK)
			{
				// A failed commit shows a mode-specific error and keeps the form open, so the
				// edits are not lost.
				if (!CommitData())
				{
					if (_mode == Mode.Bieter)
					{
						FormUtils.ShowMessageBoxError(Properties.Resources.FormPreisumrechnung_ErrorSaveBieterPrice);
					}
					if (_mode == Mode.PreistabelleKalk)
					{
						FormUtils.ShowMessageBoxError(Properties.Resources.FormPreisumrechnung_ErrorSavePriceTable);
					}
					e.Cancel = true;
					return;
				}
				UpdatePrices?.Invoke(this, new EventArgsTyped<Preistabelle>(_preistabelleOriginal!));
			}
		}

		/// <summary>
		/// Deletes only after confirmation; SetListBox then recomputes the Active marker and the
		/// restore button state.
		/// </summary>
		private void buttonRemove_Click(object sender, EventArgs e)
		{
			if (listBoxOldPrices.SelectedItem != null && AvaMessageBox.Show(Properties.Resources.FormPreisumrechnung_ConfirmDeletionSnapshot, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				RemovePreisSnapshot((PreisSnapshot)listBoxOldPrices.SelectedItem);
			}
		}

		/// <summary>
		/// Routed through the button so that the Delete key shares its confirmation prompt.
		/// </summary>
		private void listBoxOldPrices_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				buttonRemove.PerformClick();
			}
		}

		private void listBoxOldPrices_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Shows the selected snapshot's change description using the configured share names;
			// cleared when nothing is selected.
			if (listBoxOldPrices.SelectedItem is PreisSnapshot sn)
			{
				textBoxDescription.Text = sn.GetChangeDescription(Dc.Config.PreisanteilNames, Dc.ConfigPrg.UiP.NfpPreise);
			}
			else
			{
				textBoxDescription.Text = "";
			}
		}
	}

	#region Designer Code
#pragma warning disable 1591
	partial class FormPreisumrechnung
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null!;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			dataGridView = new AvaDataGridView();
			textBoxPa1 = new SydanixPercentTextBox();
			textBoxPa2 = new SydanixPercentTextBox();
			labelPa1 = new Label();
			labelPa2 = new Label();
			groupSelector = new GroupSelector();
			tableLayoutPanel = new TableLayoutPanel();
			groupBoxActions = new GroupBox();
			tableLayoutPanelPriceChanges = new TableLayoutPanel();
			listBoxOldPrices = new ListBox();
			buttonRemove = new AvaButton();
			buttonLoadPricesFromFile = new AvaButton();
			textBoxDescription = new SydanixTextBox();
			groupBoxPercentualPriceAdaptions = new GroupBox();
			tableLayoutPanelProcentualPriceCorrection = new TableLayoutPanel();
			buttonUmrechnen = new AvaButton();
			tableLayoutPanelButtonBarBottom = new TableLayoutPanel();
			buttonOkay = new AvaButton();
			buttonCancel = new AvaButton();
			statusStrip1 = new StatusStrip();
			statusLabel = new AvaStatusLabel();
			((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
			tableLayoutPanel.SuspendLayout();
			groupBoxActions.SuspendLayout();
			tableLayoutPanelPriceChanges.SuspendLayout();
			groupBoxPercentualPriceAdaptions.SuspendLayout();
			tableLayoutPanelProcentualPriceCorrection.SuspendLayout();
			tableLayoutPanelButtonBarBottom.SuspendLayout();
			statusStrip1.SuspendLayout();
			SuspendLayout();
			// 
			// dataGridView
			// 
			dataGridView.AllowUserToAddRows = false;
			dataGridView.AllowUserToDeleteRows = false;
			dataGridView.AllowUserToResizeColumns = false;
			dataGridView.AllowUserToResizeRows = false;
			dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			dataGridView.Dock = DockStyle.Fill;
			dataGridView.EnableCompactMode = false;
			dataGridView.Location = new Point(4, 57);
			dataGridView.Margin = new Padding(3);
			dataGridView.MultiSelect = false;
			dataGridView.Name = "dataGridView";
			dataGridView.RowHeadersVisible = false;
			dataGridView.RowHeadersWidth = 62;
			tableLayoutPanel.SetRowSpan(dataGridView, 2);
			dataGridView.RowTemplate.Height = 24;
			dataGridView.SelectedIndex = "";
			dataGridView.SelectionMode = AvaSelectionMode.FullRowSelect;
			dataGridView.ShowCellToolTips = false;
			dataGridView.Size = new Size(893, 340);
			dataGridView.TabIndex = 2;
			dataGridView.VirtualMode = true;
			dataGridView.ActiveRowChanged += dataGridView_ActiveRowChanged;
			// 
			// textBoxPa1
			// 
			textBoxPa1.BackColor = Color.FromArgb(255, 255, 230);
			textBoxPa1.DecimalDigits = 2;
			textBoxPa1.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
			textBoxPa1.DelayedTextChangedTimeout = 3000;
			textBoxPa1.InputMask = TextBoxInputMask.None;
			textBoxPa1.Location = new Point(123, 3);
			textBoxPa1.Margin = new Padding(3);
			textBoxPa1.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
			textBoxPa1.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
			textBoxPa1.Name = "textBoxPa1";
			textBoxPa1.Size = new Size(98, 24);
			textBoxPa1.TabIndex = 1;
			// 
			// textBoxPa2
			// 
			textBoxPa2.BackColor = Color.FromArgb(255, 255, 230);
			textBoxPa2.DecimalDigits = 2;
			textBoxPa2.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
			textBoxPa2.DelayedTextChangedTimeout = 3000;
			textBoxPa2.InputMask = TextBoxInputMask.None;
			textBoxPa2.Location = new Point(123, 33);
			textBoxPa2.Margin = new Padding(3);
			textBoxPa2.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
			textBoxPa2.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
			textBoxPa2.Name = "textBoxPa2";
			textBoxPa2.Size = new Size(98, 24);
			textBoxPa2.TabIndex = 2;
			// 
			// labelPa1
			// 
			labelPa1.AutoSize = true;
			labelPa1.Dock = DockStyle.Fill;
			labelPa1.Location = new Point(4, 3);
			labelPa1.Margin = new Padding(4, 3, 4, 3);
			labelPa1.Name = "labelPa1";
			labelPa1.Size = new Size(111, 24);
			labelPa1.TabIndex = 0;
			labelPa1.Text = "Preisanteil 1";
			labelPa1.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelPa2
			// 
			labelPa2.AutoSize = true;
			labelPa2.Dock = DockStyle.Fill;
			labelPa2.Location = new Point(4, 33);
			labelPa2.Margin = new Padding(4, 3, 4, 3);
			labelPa2.Name = "labelPa2";
			labelPa2.Size = new Size(111, 24);
			labelPa2.TabIndex = 1;
			labelPa2.Text = "Preisanteil 2";
			labelPa2.TextAlign = ContentAlignment.MiddleRight;
			// 
			// groupSelector
			// 
			groupSelector.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			groupSelector.EnableUlg = false;
			groupSelector.HideStichwort = false;
			groupSelector.Location = new Point(1, 1);
			groupSelector.Margin = new Padding(1);
			groupSelector.Name = "groupSelector";
			groupSelector.Size = new Size(899, 48);
			groupSelector.TabIndex = 1;
			groupSelector.SelectedPosChanged += groupSelector_SelectedLpChanged;
			// 
			// tableLayoutPanel
			// 
			tableLayoutPanel.ColumnCount = 2;
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 247F));
			tableLayoutPanel.Controls.Add(groupSelector, 0, 0);
			tableLayoutPanel.Controls.Add(groupBoxActions, 1, 2);
			tableLayoutPanel.Controls.Add(groupBoxPercentualPriceAdaptions, 1, 0);
			tableLayoutPanel.Controls.Add(dataGridView, 0, 1);
			tableLayoutPanel.Controls.Add(tableLayoutPanelButtonBarBottom, 0, 3);
			tableLayoutPanel.Dock = DockStyle.Fill;
			tableLayoutPanel.Location = new Point(0, 0);
			tableLayoutPanel.Margin = new Padding(3);
			tableLayoutPanel.Name = "tableLayoutPanel";
			tableLayoutPanel.RowCount = 4;
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 54F));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 68F));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel.Size = new Size(1147, 430);
			tableLayoutPanel.TabIndex = 56;
			// 
			// groupBoxActions
			// 
			groupBoxActions.Controls.Add(tableLayoutPanelPriceChanges);
			groupBoxActions.Dock = DockStyle.Fill;
			groupBoxActions.Location = new Point(904, 125);
			groupBoxActions.Margin = new Padding(3);
			groupBoxActions.Name = "groupBoxActions";
			groupBoxActions.Padding = new Padding(4, 3, 4, 3);
			groupBoxActions.Size = new Size(239, 272);
			groupBoxActions.TabIndex = 4;
			groupBoxActions.TabStop = false;
			groupBoxActions.Text = "Preisänderungen";
			// 
			// tableLayoutPanelPriceChanges
			// 
			tableLayoutPanelPriceChanges.ColumnCount = 2;
			tableLayoutPanelPriceChanges.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelPriceChanges.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 38F));
			tableLayoutPanelPriceChanges.Controls.Add(listBoxOldPrices, 0, 0);
			tableLayoutPanelPriceChanges.Controls.Add(buttonRemove, 1, 2);
			tableLayoutPanelPriceChanges.Controls.Add(buttonLoadPricesFromFile, 0, 2);
			tableLayoutPanelPriceChanges.Controls.Add(textBoxDescription, 0, 1);
			tableLayoutPanelPriceChanges.Dock = DockStyle.Fill;
			tableLayoutPanelPriceChanges.Location = new Point(4, 19);
			tableLayoutPanelPriceChanges.Margin = new Padding(0);
			tableLayoutPanelPriceChanges.Name = "tableLayoutPanelPriceChanges";
			tableLayoutPanelPriceChanges.RowCount = 3;
			tableLayoutPanelPriceChanges.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelPriceChanges.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
			tableLayoutPanelPriceChanges.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
			tableLayoutPanelPriceChanges.Size = new Size(231, 250);
			tableLayoutPanelPriceChanges.TabIndex = 10;
			// 
			// listBoxOldPrices
			// 
			tableLayoutPanelPriceChanges.SetColumnSpan(listBoxOldPrices, 2);
			listBoxOldPrices.Dock = DockStyle.Fill;
			listBoxOldPrices.DrawMode = DrawMode.OwnerDrawFixed;
			listBoxOldPrices.FormattingEnabled = true;
			listBoxOldPrices.Location = new Point(4, 3);
			listBoxOldPrices.Margin = new Padding(3);
			listBoxOldPrices.Name = "listBoxOldPrices";
			listBoxOldPrices.Size = new Size(223, 184);
			listBoxOldPrices.TabIndex = 1;
			listBoxOldPrices.DrawItem += listBoxOldPrices_DrawItem;
			listBoxOldPrices.SelectedIndexChanged += listBoxOldPrices_SelectedIndexChanged;
			listBoxOldPrices.KeyDown += listBoxOldPrices_KeyDown;
			// 
			// buttonRemove
			// 
			buttonRemove.Anchor = AnchorStyles.None;
			buttonRemove.Location = new Point(198, 223);
			buttonRemove.Margin = new Padding(2, 3, 2, 3);
			buttonRemove.Name = "buttonRemove";
			buttonRemove.Role = ButtonRole.Remove;
			buttonRemove.TabIndex = 3;
			buttonRemove.Text = "x";
			buttonRemove.UseVisualStyleBackColor = true;
			buttonRemove.Click += buttonRemove_Click;
			// 
			// buttonLoadPricesFromFile
			// 
			buttonLoadPricesFromFile.Anchor = AnchorStyles.None;
			buttonLoadPricesFromFile.Enabled = false;
			buttonLoadPricesFromFile.Location = new Point(3, 223);
			buttonLoadPricesFromFile.Name = "buttonLoadPricesFromFile";
			buttonLoadPricesFromFile.Role = ButtonRole.Refresh;
			buttonLoadPricesFromFile.TabIndex = 2;
			buttonLoadPricesFromFile.Text = "Preise wiederherstellen";
			buttonLoadPricesFromFile.UseVisualStyleBackColor = true;
			buttonLoadPricesFromFile.Click += buttonLoadPricesFromFile_Click;
			// 
			// textBoxDescription
			// 
			tableLayoutPanelPriceChanges.SetColumnSpan(textBoxDescription, 2);
			textBoxDescription.DelayedTextChangedTimeout = 3000;
			textBoxDescription.Dock = DockStyle.Fill;
			textBoxDescription.InputMask = TextBoxInputMask.None;
			textBoxDescription.Location = new Point(4, 193);
			textBoxDescription.Margin = new Padding(3);
			textBoxDescription.Name = "textBoxDescription";
			textBoxDescription.ReadOnly = true;
			textBoxDescription.TabIndex = 10;
			// 
			// groupBoxPercentualPriceAdaptions
			// 
			groupBoxPercentualPriceAdaptions.Controls.Add(tableLayoutPanelProcentualPriceCorrection);
			groupBoxPercentualPriceAdaptions.Location = new Point(904, 3);
			groupBoxPercentualPriceAdaptions.Margin = new Padding(3);
			groupBoxPercentualPriceAdaptions.Name = "groupBoxPercentualPriceAdaptions";
			groupBoxPercentualPriceAdaptions.Padding = new Padding(4, 3, 4, 3);
			tableLayoutPanel.SetRowSpan(groupBoxPercentualPriceAdaptions, 2);
			groupBoxPercentualPriceAdaptions.Size = new Size(238, 116);
			groupBoxPercentualPriceAdaptions.TabIndex = 3;
			groupBoxPercentualPriceAdaptions.TabStop = false;
			groupBoxPercentualPriceAdaptions.Text = "Prozentueller Aufschlag/Nachlass";
			// 
			// tableLayoutPanelProcentualPriceCorrection
			// 
			tableLayoutPanelProcentualPriceCorrection.ColumnCount = 2;
			tableLayoutPanelProcentualPriceCorrection.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelProcentualPriceCorrection.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 99F));
			tableLayoutPanelProcentualPriceCorrection.Controls.Add(textBoxPa2, 1, 1);
			tableLayoutPanelProcentualPriceCorrection.Controls.Add(textBoxPa1, 1, 0);
			tableLayoutPanelProcentualPriceCorrection.Controls.Add(labelPa2, 0, 1);
			tableLayoutPanelProcentualPriceCorrection.Controls.Add(labelPa1, 0, 0);
			tableLayoutPanelProcentualPriceCorrection.Controls.Add(buttonUmrechnen, 1, 3);
			tableLayoutPanelProcentualPriceCorrection.Dock = DockStyle.Fill;
			tableLayoutPanelProcentualPriceCorrection.Location = new Point(4, 19);
			tableLayoutPanelProcentualPriceCorrection.Margin = new Padding(3);
			tableLayoutPanelProcentualPriceCorrection.Name = "tableLayoutPanelProcentualPriceCorrection";
			tableLayoutPanelProcentualPriceCorrection.RowCount = 4;
			tableLayoutPanelProcentualPriceCorrection.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanelProcentualPriceCorrection.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanelProcentualPriceCorrection.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelProcentualPriceCorrection.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanelProcentualPriceCorrection.Size = new Size(230, 94);
			tableLayoutPanelProcentualPriceCorrection.TabIndex = 61;
			// 
			// buttonUmrechnen
			// 
			buttonUmrechnen.Location = new Point(123, 67);
			buttonUmrechnen.Margin = new Padding(3);
			buttonUmrechnen.Name = "buttonUmrechnen";
			buttonUmrechnen.TabIndex = 3;
			buttonUmrechnen.Text = "Umrechnen";
			buttonUmrechnen.UseVisualStyleBackColor = true;
			buttonUmrechnen.Click += buttonUmrechnen_Click;
			// 
			// tableLayoutPanelButtonBarBottom
			// 
			tableLayoutPanelButtonBarBottom.ColumnCount = 3;
			tableLayoutPanel.SetColumnSpan(tableLayoutPanelButtonBarBottom, 2);
			tableLayoutPanelButtonBarBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelButtonBarBottom.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelButtonBarBottom.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelButtonBarBottom.Controls.Add(buttonOkay, 1, 0);
			tableLayoutPanelButtonBarBottom.Controls.Add(buttonCancel, 2, 0);
			tableLayoutPanelButtonBarBottom.Controls.Add(statusStrip1, 0, 0);
			tableLayoutPanelButtonBarBottom.Dock = DockStyle.Fill;
			tableLayoutPanelButtonBarBottom.Location = new Point(0, 400);
			tableLayoutPanelButtonBarBottom.Margin = new Padding(0);
			tableLayoutPanelButtonBarBottom.Name = "tableLayoutPanelButtonBarBottom";
			tableLayoutPanelButtonBarBottom.RowCount = 1;
			tableLayoutPanelButtonBarBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelButtonBarBottom.Size = new Size(1147, 30);
			tableLayoutPanelButtonBarBottom.TabIndex = 60;
			// 
			// buttonOkay
			// 
			buttonOkay.Anchor = AnchorStyles.Right;
			buttonOkay.Location = new Point(939, 3);
			buttonOkay.Name = "buttonOkay";
			buttonOkay.TabIndex = 5;
			buttonOkay.Text = "Okay";
			buttonOkay.UseVisualStyleBackColor = true;
			buttonOkay.Click += buttonOkay_Click;
			// 
			// buttonCancel
			// 
			buttonCancel.Anchor = AnchorStyles.Right;
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(1045, 3);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.TabIndex = 6;
			buttonCancel.Text = "Abbrechen";
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += buttonCancel_Click;
			// 
			// statusStrip1
			// 
			statusStrip1.Items.AddRange(new ToolStripItem[] { statusLabel });
			statusStrip1.Location = new Point(0, 8);
			statusStrip1.Name = "statusStrip1";
			statusStrip1.Padding = new Padding(1, 0, 16, 0);
			statusStrip1.Size = new Size(936, 22);
			statusStrip1.TabIndex = 7;
			statusStrip1.Text = "statusStrip1";
			// 
			// statusLabel
			// 
			statusLabel.ClearTimeMs = 3500;
			statusLabel.Name = "statusLabel";
			statusLabel.Size = new Size(0, 17);
			// 
			// FormPreisumrechnung
			// 
			AcceptButton = buttonUmrechnen;
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new Size(1147, 430);
			Controls.Add(tableLayoutPanel);
			Margin = new Padding(4, 3, 4, 3);
			MinimumSize = new Size(1161, 463);
			Name = "FormPreisumrechnung";
			Text = "Preisumrechnung";
			FormClosing += FormPreisumrechnung_FormClosing;
			Load += FormPreisumrechnung_Load;
			((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
			tableLayoutPanel.ResumeLayout(false);
			groupBoxActions.ResumeLayout(false);
			tableLayoutPanelPriceChanges.ResumeLayout(false);
			tableLayoutPanelPriceChanges.PerformLayout();
			groupBoxPercentualPriceAdaptions.ResumeLayout(false);
			tableLayoutPanelProcentualPriceCorrection.ResumeLayout(false);
			tableLayoutPanelProcentualPriceCorrection.PerformLayout();
			tableLayoutPanelButtonBarBottom.ResumeLayout(false);
			tableLayoutPanelButtonBarBottom.PerformLayout();
			statusStrip1.ResumeLayout(false);
			statusStrip1.PerformLayout();
			ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// textBoxPa1 and textBoxPa2 supply the percentages read in ApplyPriceModifications;
		/// statusLabel receives the counts and confirmations written by the methods above.
		/// </summary>
		private AvaDataGridView dataGridView;
		private SydanixPercentTextBox textBoxPa1;
		private SydanixPercentTextBox textBoxPa2;
		private Label labelPa1;
		private Label labelPa2;
		private TableLayoutPanel tableLayoutPanel;
		private GroupSelector groupSelector;
		private GroupBox groupBoxActions;
		private ListBox listBoxOldPrices;
		private AvaButton buttonLoadPricesFromFile;
		private GroupBox groupBoxPercentualPriceAdaptions;
		private TableLayoutPanel tableLayoutPanelProcentualPriceCorrection;
		private AvaButton buttonUmrechnen;
		private TableLayoutPanel tableLayoutPanelButtonBarBottom;
		private AvaButton buttonOkay;
		private AvaButton buttonCancel;
		private AvaButton buttonRemove;
		private TableLayoutPanel tableLayoutPanelPriceChanges;
		private SydanixTextBox textBoxDescription;
		private StatusStrip statusStrip1;
		private AvaStatusLabel statusLabel;
	}
#pragma warning restore 1591
	#endregion
}
