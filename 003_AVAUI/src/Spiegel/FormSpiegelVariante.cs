/*
 * Edits one variant group in a dialog: its number, label and note, plus a per-position active flag
 * and quantity. On Load two sorted dictionaries keyed by PosIndex are built by
 * FormSpiegelVarianteData.InitDataList; one stays as the baseline and the other takes every edit,
 * and IsDirty compares the two. The grid is always refilled from the working set through
 * SetDataGridContent, filtered by the group selector and the filter text. Active-flag changes come
 * back through ActiveRowChanged and quantities through CellBeginEdit and CellEndEdit.
 * SaveAndCommit validates, writes the header fields into the group, adds it to the project when it
 * is absent, raises UpdateVariantengruppe and stores the position data, raising UpdatePositionen
 * when SaveToProject returns true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Spiegel;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAUI.Properties;
using AvaButton = LanbeVio.UiControls.AvaButton;

namespace AVAUI.Spiegel
{
	public partial class FormSpiegelVariante : AvaForm
	{
		#region Member

		/// <summary>
		/// Collects validation and loading errors; SetDataGridContent and buttonOK_Click report
		/// them through ShowReportWhenError.
		/// </summary>
		private readonly AvaError _ae;

		/// <summary>
		/// Replaced in SetForm by a copy without groups that have no quantities, and every later
		/// lookup uses that reduced collection.
		/// </summary>
		private PositionCollection _projectPositions;

		/// <summary>
		/// The group being edited; SaveVarChanges changes it in place, and only when saving.
		/// </summary>
		private readonly Variantengruppe _currentVg;
		private readonly bool _newVg;

		/// <summary>
		/// Note text waiting to be saved; it is copied into the group only by SaveVarChanges.
		/// </summary>
		private LargeString _notiz;

		private LanbeVio.Config.Settings.SettingsMengenRounding _mro;

		/// <summary>
		/// Unrounded quantity captured when a Menge edit starts, written back if that edit is
		/// cancelled.
		/// </summary>
		private decimal _mengeOldValue;

		/// <summary>
		/// Baseline and working copy are filled the same way in Load, so a difference between them
		/// means the user changed something.
		/// </summary>
		private readonly SortedDictionary<string, FormSpiegelVarianteData> _originalDataSet;
		private readonly SortedDictionary<string, FormSpiegelVarianteData> _currentDataSet;

		/// <summary>
		/// Entry of the row being edited, set by SelectCurrentDataItem; it keeps its old value when
		/// a lookup fails.
		/// </summary>
		private FormSpiegelVarianteData _currentData;

		/// <summary>
		/// Groups offered under "Variante übernehmen"; a source is found again by matching its
		/// Bezeichnung.
		/// </summary>
		private readonly VariantengruppeCollection _varianten;

		#endregion

		public FormSpiegelVariante(DataControl dc, PositionCollection projectPositions, Variantengruppe vg, bool newVg, VariantengruppeCollection varianten) : base(dc, "WsFormVarSpiegel", "", false)
		{
			_ae = new AvaError("Spiegel-Varianten");

			_projectPositions = projectPositions;
			_currentVg = vg;
			_notiz = vg.Notiz;
			_newVg = newVg;

			_originalDataSet = new SortedDictionary<string, FormSpiegelVarianteData>();
			_currentDataSet = new SortedDictionary<string, FormSpiegelVarianteData>();

			_varianten = varianten;

			// Only the controls are built here; the grid and data lists are filled in Load, which
			// needs Dc.Config.
			InitializeComponent();
		}

		/// <summary>
		/// This method is called to determine if any data of this window have changed
		/// </summary>
		public bool IsDirty => !IsDataSetEqual();

		/// <summary>
		/// Carries a copy of the group taken before saving together with the saved group, so
		/// handlers can compare old and new values.
		/// </summary>
		public event EventHandler<EventArgsTypedUpdate<Variantengruppe>>? UpdateVariantengruppe;

		/// <summary>
		/// Raised only when SaveToProject reports true.
		/// </summary>
		public event EventHandler? UpdatePositionen;

		private void FormSpiegelVariante_Load(object sender, EventArgs e)
		{
			_mro = Dc.Config.Mro;

			filterControl.FilterTextChanged += FilterControlOnFilterTextChanged;

			// The grid is set up before SetForm, so ColumnVisibility inside InitDataGrid sees the
			// unfiltered position collection.
			InitDataGrid();

			// SetForm must run before InitDataList, because it replaces _projectPositions with the
			// reduced collection the lists are built from.
			SetForm();

			SetVarianteUebernehmenMenu();

			// Building both sets from the same inputs keeps IsDirty false until the user edits
			// something.
			FormSpiegelVarianteData.InitDataList(_newVg, _projectPositions, _originalDataSet, _currentVg, null);
			FormSpiegelVarianteData.InitDataList(_newVg, _projectPositions, _currentDataSet, _currentVg, null);

			// The first fill gives the grid its rows, which CreateActiveRowIdMap and RedoActiveMap
			// below work on.
			dataGridView.SetDataGridView(SetDataGridContent);

			var handledBaseUlgs = new List<string>();
			var activeRowMap = dataGridView.CreateActiveRowIdMap();
			// Only entries whose type ranks above PosTyp.Ulg are visited; entries under an Ulg
			// base already handled are skipped.
			foreach (var data in _currentDataSet.Values.Where(x => x.Typ > PosTyp.Ulg))
			{
				// Groups entries by their Ulg-level base position, so RedoActiveMap runs once per
				// base, seeded with the first entry's flag, where null counts as false.
				var baseUlg = _projectPositions[data.PosIndex].GetBasePosition(PosTyp.Ulg).PosIndex;
				if (!handledBaseUlgs.Contains(baseUlg))
				{
					dataGridView.RedoActiveMap(data.PosIndex, data.AktivSpiegel ?? false, activeRowMap, false);
					handledBaseUlgs.Add(baseUlg);
				}
			}

			// Copies the recalculated flags into both sets, so the derived flags are part of the
			// baseline and do not make the form dirty.
			foreach (var item in dataGridView.GetActiveMap())
			{
				_originalDataSet[item.Key].AktivSpiegel = item.Value.Active;
				_currentDataSet[item.Key].AktivSpiegel = item.Value.Active;
			}

			// Second fill, so the grid shows the recalculated flags.
			dataGridView.SetDataGridView(SetDataGridContent);
		}

		private void SetVarianteUebernehmenMenu()
		{
			menuVarianteUebernehmen.DropDownItems.Clear();

			// One submenu item per group; two groups with the same label both resolve to the first
			// match in menuVarianteUebernehmen_Click.
			foreach (var vg in _varianten)
			{
				var menu = new ToolStripMenuItem
				{
					Name = "menuVarianteAusVorlage" + vg.Bezeichnung,
					Text = vg.Bezeichnung
				};
				menu.Click += menuVarianteUebernehmen_Click;
				menuVarianteUebernehmen.DropDownItems.Add(menu);
			}
		}

		private void FilterControlOnFilterTextChanged(object? sender, EventArgsTyped<string>? e)
		{
			dataGridView.SetDataGridView(SetDataGridContent);
		}

		private bool _suspendGroupSelector;

		private void SetForm()
		{
			// InitControl may raise SelectedPosChanged; the flag keeps
			// groupSelector_SelectedLpChanged from filling the grid while the data lists are still
			// empty.
			_suspendGroupSelector = true;
			_projectPositions = _projectPositions.RemoveNoMengenGroupsFromPosCollection(new MengenSelectParams(null), true);
			groupSelector.InitControl(Dc.Project, AVALibrary.Selectors.GroupSelector.Mode.PreisGroupsAndMeta, false, false);
			_suspendGroupSelector = false;

			textBoxZeichen.Text = _currentVg.Nummer;
			textBoxBezeichnung.Text = _currentVg.Bezeichnung;
		}

		#region DataGrid

		private void InitDataGrid()
		{
			dataGridView.InitDataTable(Dc.ConfigPrg.UiP);

			dataGridView.InitDataColumns(
				"Position",
				"PosIndex",
				"Stichwort",
				"AktivSpiegel".AsBool(),
				"Menge".AsDecimal(),
				"ChangeMenge",
				"EH",
				"P",
				"Typ",
				"V",
				"ZZ",
				"W",
				"G",
				"R"
				);

			// Starts at 3 and grows by one for each of Obergruppen and Hauptgruppen that has
			// entries; a project with both gives 5, which goes to the checkbox column.
			var amountTypeCount = 3;
			if (Dc.Project.Obergruppen.Count > 0)
			{
				amountTypeCount++;
			}

			if (Dc.Project.Hauptgruppen.Count > 0)
			{
				amountTypeCount++;
			}

			dataGridView.SetColumn("Position", Resources.FormSpiegelVariante_ColPosition, AvaDataType.String,
			                       Dc.Project.Positions.GetPosNumberDisplayLength(Dc.ConfigPrg.UiP, PosTyp.Folgeposition, Resources.FormSpiegelVariante_ColPosition),
			                       false, true, true, true);

			dataGridView.SetHiddenColumn("PosIndex");

			dataGridView.SetColumn("Stichwort", Resources.FormSpiegelVariante_ColStichwort, AvaDataType.String, 100, true, true);

			dataGridView.SetCheckboxColumn("AktivSpiegel", false, amountTypeCount, false, null, Resources.FormSpiegelVariante_ColAktiv, 50);

			dataGridView.SetColumnNumber("Menge", Resources.FormSpiegelVariante_ColMenge, AvaDataType.Mass, 9, false,
			                             DataGridViewContentAlignment.MiddleRight, true, false);

			// Holds "C" or "N" from SetDataRow; the rules below colour only the Menge cell,
			// DarkViolet for "C" and WindowText for "N".
			dataGridView.SetHiddenColumn("ChangeMenge");

			dataGridView.SetColumn("EH", Resources.FormSpiegelVariante_ColEh, AvaDataType.String, Dc.Project.Positions.GetEinheitDisplayLength(Dc.ConfigPrg.UiP.FMainWindow.Font, Dc.ConfigPrg.EhAntiSuperscript), false, true, true, true);
			dataGridView.SetColumn("P", Resources.FormSpiegelVariante_ColP, AvaDataType.String, 25, false, true, true,
			                       false);

			dataGridView.SetHiddenColumn("Typ");

			dataGridView.SetColumn("V", Resources.FormSpiegelVariante_ColV, AvaDataType.String, 25, false, true, true,
			                       false);
			dataGridView.SetColumn("ZZ", Resources.FormSpiegelVariante_ColZz, AvaDataType.String, 25, false, true, true,
			                       false);

			dataGridView.SetColumn("W", Resources.FormSpiegelVariante_ColW, AvaDataType.String, 25, false, true, true,
			                       false);
			dataGridView.SetColumn("G", Resources.FormSpiegelVariante_ColG, AvaDataType.String, 25, false, true, true,
			                       false);
			dataGridView.SetColumn("R", Resources.FormSpiegelVariante_ColR, AvaDataType.String, 25, false, true, true,
			                       false);

			dataGridView.SetSingleSelect("PosIndex", true);

			dataGridView.SetDgvFormatRules("Typ", Dc.ConfigPrg.UiP.GridFormattingHeadline);

			dataGridView.SetDgvFormatRules("ChangeMenge", new AvaDgvCellFormattingSettingsCollection
			{
				new AvaDgvCellFormattingSettings
				(
					"C",
					Color.DarkViolet
				)
				{
					ColRestriction = new List<string> { "Menge" }
				},
				new AvaDgvCellFormattingSettings
				(
					"N",
					SystemColors.WindowText
				)
				{
					ColRestriction = new List<string> { "Menge" }
				}
			});

			dataGridView.ContextMenuItems = new ContextMenuMapContainer();
			dataGridView.ContextMenuItems.Add("P", "P");
			dataGridView.ContextMenuItems.Add("V", "V");
			dataGridView.ContextMenuItems.Add("ZZ", "ZZ");
			dataGridView.ContextMenuItems.Add("W", "W");
			dataGridView.ContextMenuItems.Add("G", "G");
			dataGridView.ContextMenuItems.Add("R", "R");

			dataGridView.InitExportOutput(Dc, "Spiegelvariante");

			dataGridView.CellJumpInfo = new Dictionary<string, EditCellJumpInfo>()
			{
				{
					"Menge", new EditCellJumpInfo("Menge", "Menge", true, "EH")
				},
			};

			// Keeps _currentDataSet in step whenever the grid changes active flags.
			dataGridView.ActiveRowChanged += DataGridViewOnActiveRowChanged;
			var columnVisibility = new ColumnVisibility(_projectPositions);
			dataGridView.SetColumnVisibility("P", columnVisibility.PColVisible);
			dataGridView.SetColumnVisibility("ZZ", columnVisibility.ZzColVisible);
			dataGridView.SetColumnVisibility("V", columnVisibility.VColVisible);
			dataGridView.SetColumnVisibility("W", columnVisibility.WColVisible);
			dataGridView.SetColumnVisibility("G", columnVisibility.GColVisible);
			dataGridView.SetColumnVisibility("R", columnVisibility.RColVisible);
		}

		private void DataGridViewOnActiveRowChanged(object? sender, AvaDataGridView.ActiveRowChangedEventArgs e)
		{
			foreach (var item in e.ChangedRows)
			{
				// Each changed key must exist in the working set, otherwise the dictionary indexer
				// throws.
				_currentDataSet[item.Key].AktivSpiegel = item.Value;
			}
		}

		private void SetDataGridContent()
		{
			// Rows are added in key order of the working set; ToList takes a snapshot before the
			// loop.
			foreach (var data in _currentDataSet.ToList())
			{
				if (!FilterFits(data))
				{
					continue;
				}

				var dr = dataGridView.DataTable.NewRow();
				SetDataRow(dr, data.Value);
				dataGridView.DataTable.Rows.Add(dr);
			}


			// Reports any errors gathered in _ae once the fill is done.
			AvaError.ShowReportWhenError(Dc, "Fehler beim Laden der Positionen", _ae, true);
		}

		private bool FilterFits(KeyValuePair<string, FormSpiegelVarianteData> data)
		{
			// An empty selected index matches every entry, because every string starts with the
			// empty string. With filter text "bet", a Stichwort "Beton" passes, since both matches
			// ignore case.
			return data.Value.PosIndexWithoutLb.StartsWith(groupSelector.SelectedIndex)
			       && (string.IsNullOrEmpty(filterControl.Text)
			           || CultureInfo.InvariantCulture.CompareInfo.IndexOf(data.Value.Position, filterControl.Text,
			                                                               CompareOptions.OrdinalIgnoreCase) >= 0
			           || CultureInfo.InvariantCulture.CompareInfo.IndexOf(data.Value.Stichwort, filterControl.Text,
			                                                               CompareOptions.OrdinalIgnoreCase) >= 0
			          );
		}

		private void SetDataRow(DataRow dr, FormSpiegelVarianteData data)
		{
			dr.BeginEdit();

			dr["Position"] = data.Position;
			dr["PosIndex"] = data.PosIndex;
			dr["Stichwort"] = data.Stichwort;
			dr["P"] = data.PosArtDisplay;
			dr["Typ"] = data.Typ.ShortDisplay;
			dr["ZZ"] = data.Zuordnungszeichen;
			dr["V"] = data.Variante;
			dataGridView.SetRowActive(dr, data.PosIndex, data.Level, data.AktivSpiegel);

			// Without a unit the Menge cell stays DBNull, and CellEndEdit ignores edits on such
			// rows.
			if (data.Einheit.IsSet())
			{
				// Uses the project's stored instance of the group when it holds this index,
				// otherwise the form's copy; the edit handlers choose the group the same way.
				dr["Menge"] = data.Menge.GetSum(data.Einheit, Dc.Config.Mro,
				                                Dc.Project.Varianten.Contains(_currentVg.Index)
					                                ? Dc.Project.Varianten[_currentVg.Index]
					                                : _currentVg);
			}
			else
			{
				dr["Menge"] = DBNull.Value;
			}

			dr["ChangeMenge"] = data.IsMengeChanged(_currentVg) ? "C" : "N";

			dr["EH"] = EinheitClass.ToString(data.Einheit, Dc.ConfigPrg.EhAntiSuperscript);
			dr["W"] = data.W;
			dr["G"] = data.G;
			dr["R"] = data.R;
			dr.EndEdit();
		}

		private bool SelectCurrentDataItem(int rowIndex)
		{
			// Reads the hidden PosIndex column, so the lookup works whatever order or filter the
			// grid shows.
			var id = FormUtils.GetSafeCellStringValue(dataGridView, "PosIndex", rowIndex);

			if (string.IsNullOrEmpty(id) || !_currentDataSet.TryGetValue(id, out var data))
			{
				return false;
			}

			_currentData = data;
			return true;
		}

		#endregion

		// ReSharper disable once InconsistentNaming
		private void dataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Reacts only to the V column and ignores header clicks, whose RowIndex is -1.
			if (e.ColumnIndex != dataGridView.GetColumn("V").Index || e.RowIndex == -1)
			{
				return;
			}

			var var = dataGridView[e.ColumnIndex, e.RowIndex].Value.ToString();
			var zz = dataGridView.Rows[e.RowIndex].Cells["ZZ"].Value.ToString();

			// Rows with neither a variant nor an assignment character have nothing to group by.
			if (string.IsNullOrEmpty(var) && string.IsNullOrEmpty(zz))
			{
				return;
			}

			// Toggles every entry with the same ZZ and V inside the selected group;
			// double-clicking a row with ZZ "A" and V "1" flips all entries with that pair at
			// once.
			dataGridView.InvertActive(_currentDataSet.Where(s =>
				                                                s.Value.Zuordnungszeichen == zz && s.Value.Variante == var && s.Value.PosIndexWithoutLb.StartsWith(groupSelector.SelectedIndex))
				                                         .Select(x => x.Value.PosIndex).ToList());
		}

		// ReSharper disable once InconsistentNaming
		private void dataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			SelectCurrentDataItem(e.RowIndex);

			if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "Menge") && _currentData != null)
			{
				var select = new MengenSelectParams(Dc.Project.Varianten.Contains(_currentVg.Index)
					                                    ? Dc.Project.Varianten[_currentVg.Index]
					                                    : _currentVg);
				// The cell normally shows the rounded sum; the editor is given the unrounded value
				// so editing does not lose precision.
				_mengeOldValue = _currentData.Menge.GetSumNotRounded(select);
				dataGridView[e.ColumnIndex, e.RowIndex].Value = _mengeOldValue;
				dataGridView.PerformFormat(dataGridView.Rows[e.RowIndex]);
				return;
			}
		}

		// ReSharper disable once InconsistentNaming
		private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// Rows that are not found, or have no unit, are left alone.
			if (!SelectCurrentDataItem(e.RowIndex) || !_currentData.Einheit.IsSet())
			{
				return;
			}

			var vg = Dc.Project.Varianten.Contains(_currentVg.Index)
				         ? Dc.Project.Varianten[_currentVg.Index]
				         : _currentVg;

			if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "Menge"))
			{
				if (!dataGridView.EditCanceled)
				{
					var menge = dataGridView.GetDecimalValue(e.ColumnIndex, e.RowIndex);
					// The typed value is stored as an MType.Input quantity for the chosen group.
					_currentDataSet[_currentData.PosIndex].Menge.SetMenge(MType.Input, menge, vg);
				}
				else
				{
					// A cancelled edit writes the captured value back, because CellBeginEdit
					// replaced the cell content.
					_currentDataSet[_currentData.PosIndex].Menge.SetMenge(MType.Input, _mengeOldValue, vg);
				}

				var dr = dataGridView.GetDataRow(e.RowIndex);
				// Rebuilding the row shows the rounded sum again and recalculates ChangeMenge;
				// PerformFormat then applies the colour.
				SetDataRow(dr, _currentDataSet[_currentData.PosIndex]);
				dataGridView.PerformFormat(dataGridView.Rows[e.RowIndex]);
			}
		}

		// ReSharper disable once InconsistentNaming
		private void FormSpiegelVariante_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Setting DialogResult on a modal form asks it to close; after a failed save
			// buttonOK_Click sets Abort, and cancelling here keeps the dialog open.
			if (DialogResult == DialogResult.Abort)
			{
				e.Cancel = true;
				return;
			}

			if (!IsDirty)
			{
				return;
			}

			// With OK the save has already run in buttonOK_Click, so the question is asked only
			// for other ways of closing.
			if (DialogResult != DialogResult.OK)
			{
				var result = AvaMessageBox.Show(Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName,
				                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				switch (result)
				{
					case DialogResult.Cancel:
						// Cancel keeps the form open; Yes saves and stays open if validation
						// fails; No closes and drops the changes.
						e.Cancel = true;
						break;
					case DialogResult.Yes:
						if (!SaveAndCommit())
						{
							e.Cancel = true;
						}
						break;
					case DialogResult.No:
						break;
				}
			}
		}

		// ReSharper disable once InconsistentNaming
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// The designer gives this button DialogResult.Cancel, so closing goes through the save
			// question in FormClosing when data changed.
			Close();
		}

		private bool SaveAndCommit()
		{
			_ae.OnError(Validator.CheckVariantengruppenZeichenSpiegel(textBoxZeichen.Text));
			_ae.OnError(Validator.CheckVariantengruppenBezeichnungSpiegel(textBoxBezeichnung.Text));

			// Either validation error stops the save before anything is written.
			if (!_ae.IsSuccessful(false))
			{
				return false;
			}

			// Copy taken before SaveVarChanges so the event can carry the previous state.
			var delta = new Variantengruppe(_currentVg);

			SaveVarChanges();

			if (!Dc.Project.Varianten.Contains(_currentVg.Index))
			{
				// A new group becomes part of the project here, so the lookup in SaveToProject
				// below finds it.
				Dc.Project.Varianten.Add(_currentVg);
			}

			UpdateVariantengruppe?.Invoke(this, new EventArgsTypedUpdate<Variantengruppe>(delta, _currentVg));

			if (FormSpiegelVarianteData.SaveToProject(_currentDataSet, Dc.Project.Varianten[_currentVg.Index],
			                                          _projectPositions, _mro))
			{
				UpdatePositionen?.Invoke(this, EventArgs.Empty);
			}

			// Returns true even when SaveToProject reports false; only UpdatePositionen is skipped
			// then.
			return true;
		}

		private void SaveVarChanges()
		{
			_currentVg.Bezeichnung = textBoxBezeichnung.Text;
			_currentVg.Nummer = textBoxZeichen.Text;
			_currentVg.Notiz = _notiz;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Set before saving so FormClosing, reached through Close, skips the save question.
			DialogResult = DialogResult.OK;

			if (SaveAndCommit())
			{
				Close();
			}
			else
			{
				_ae.ShowReportWhenError(Dc, "Fehler beim Speichern der Variantengruppe", true);
				DialogResult = DialogResult.Abort;
			}
		}

		// ReSharper disable once InconsistentNaming
		private void buttonNotiz_Click(object sender, EventArgs e)
		{
			// The dialog opens with the group's saved note; updates reach _notiz through
			// LangtextUpdated.
			using (var frm = new FormBeschreibung(Dc, "Beschreibung Variante", _currentVg.Notiz))
			{
				frm.LangtextUpdated += formBeschreibung_LangtextUpdated;
				frm.ShowDialog();
			}
		}

		private void formBeschreibung_LangtextUpdated(object? sender, EventArgsTyped<LargeString> e)
		{
			_notiz = e.Value;
		}

		// ReSharper disable once InconsistentNaming
		private void groupSelector_SelectedLpChanged(object sender, EventArgs e)
		{
			// Skips refills while SetForm is running InitControl.
			if (_suspendGroupSelector)
			{
				return;
			}

			dataGridView.SetDataGridView(SetDataGridContent);
		}

		private bool IsDataSetEqual()
		{
			// Both sets are sorted by key, so comparing by position also compares the keys in
			// order.
			if (_originalDataSet.Values.Count != _currentDataSet.Values.Count)
			{
				return false;
			}

			for (var i = 0; i < _currentDataSet.Values.Count; i++)
			{
				if (_originalDataSet.ElementAt(i).Key != _currentDataSet.ElementAt(i).Key)
				{
					return false;
				}

				if (!_originalDataSet.ElementAt(i).Value.IsEqual(_currentDataSet.ElementAt(i).Value))
				{
					return false;
				}
			}

			return true;
		}

		// ReSharper disable once InconsistentNaming
		private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		#region Menus

		// ReSharper disable once InconsistentNaming
		private void menuAuswahlUmkehren_Click(object sender, EventArgs e)
		{
			// When the selected item is not a LeistungsPosition the prefix is empty and every
			// entry is inverted.
			var selPos = groupSelector.SelectedPos as LeistungsPosition;
			var groupIndex = selPos != null ? selPos.PosIndexWithoutLb : "";

			dataGridView.InvertActive(_currentDataSet.Where(s =>
				                                                s.Value.PosIndexWithoutLb.StartsWith(groupIndex)
				                                               ).Select(x => x.Value.PosIndex).ToList());

			dataGridView.SetDataGridView(SetDataGridContent);
		}

		// ReSharper disable once InconsistentNaming
		private void menuAuswahlAlles_Click(object sender, EventArgs e)
		{
			dataGridView.SetAllActive();
			dataGridView.SetDataGridView(SetDataGridContent);
		}

		// ReSharper disable once InconsistentNaming
		private void menuMengenBearbeiten_Click(object sender, EventArgs e)
		{
			// The dialog gets the working set itself, not a copy; the grid is refilled only when
			// it returns OK.
			var frm = new FormSpiegelVarianteMengen(Dc, _currentDataSet, _currentVg);

			if (frm.ShowDialog() == DialogResult.OK)
			{
				dataGridView.SetDataGridView(SetDataGridContent);
			}
		}

		// ReSharper disable once InconsistentNaming
		private void menuVarianteUebernehmen_Click(object sender, EventArgs e)
		{
			var menu = sender as ToolStripMenuItem;
			if (menu == null)
			{
				return;
			}

			var sourceVg = _varianten.FirstOrDefault(v => v.Bezeichnung == menu.Text);

			// A source group without a Nummer is passed on as null.
			if (sourceVg != null && string.IsNullOrEmpty(sourceVg.Nummer))
			{
				sourceVg = null;
			}

			if (DialogResult.Yes == AvaMessageBox.Show(string.Format(Resources.FormSpiegelVariante_ConfirmApplyVariantentemplate, menu.Text),
			                                           ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo))
			{
				// Rebuilds the working set from the chosen template and returns the active flags
				// to apply; the baseline stays unchanged, so the form becomes dirty when the
				// result differs.
				var isActiveDic = FormSpiegelVarianteData.InitDataList(true, _projectPositions, _currentDataSet, _currentVg, sourceVg);

				dataGridView.SetDataGridView(SetDataGridContent);

				var activeMap = dataGridView.CreateActiveRowIdMap();
				foreach (var isActive in isActiveDic)
				{
					// Applied after the refill, because RedoActiveMap works on the grid's current
					// rows.
					dataGridView.RedoActiveMap(isActive.Key, isActive.Value, activeMap, true);
				}
			}
		}

		#endregion

		// ReSharper disable once InconsistentNaming
		private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "AktivSpiegel"))
			{
				// A missing PosIndex value becomes an empty id.
				var lpId = dataGridView.Rows[e.RowIndex].Cells["PosIndex"].Value?.ToString() ?? "";
				var aktiv = AvaDataGridView.CellValueToBool(dataGridView.Rows[e.RowIndex].Cells["AktivSpiegel"].Value);

				// Only positions in the reduced project collection are checked.
				if (_projectPositions.Contains(lpId))
				{
					var lp = _projectPositions[lpId];
					// The Aktiv cell is highlighted when the grid flag differs from
					// lp.IsPosInCalcGroup((ICalcGroup)null). An unreadable flag is never highlighted.
					if (aktiv != null && lp.IsPosInCalcGroup((ICalcGroup)null) != aktiv.Value)
					{
						e.CellStyle.BackColor = Color.DarkViolet;
					}
				}
			}
		}
	}
}
