/*
 * Edits a BkIndexCollection loaded from data.BKX under Globals.PathBkIndex. One grid lists the
 * indices with an active checkbox. A second grid shows one row per month, with a value column and
 * a paired "|Pb" price-basis-year column for each index. LoadContentAsync builds the tab controls,
 * checks write access, loads the collection plus a copy that serves as the unchanged baseline,
 * fills both grids, and hands the collection to the import and assignment controls. Grid edits
 * stay in the DataTable until SaveDataGridView copies them into _bkiCol, so the timespan, test,
 * save, close and chain-factor actions call it first. Saving writes only when _bkiCol differs from
 * the baseline, and editing needs both write access to the file and the program setting that
 * allows index changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using LanbeVio;
using LanbeVio.UiControls;
using System.Windows.Forms;
using LanbeVio.DataTypes.Abre;
using AVAAbrechnung.Logics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Access;
using LanbeVio.DataTypes.Preis;
using LanbeVio.FileOperations.Internal.Prices;
using LanbeVio.UiControls.DataGrid;
using AVAAbrechnung.Properties;

namespace AVAAbrechnung.BkIndex
{
	using BkIndex = LanbeVio.DataTypes.Preis.BkIndex;

	public partial class FormBkIndexManager : AvaForm
	{
		/// <summary>
		/// Both events are raised from the assignment control's handlers and pass that control's
		/// sender and arguments on unchanged.
		/// </summary>
		public event EventHandler UmrechnungUpdated;
		public event EventHandler LeistungsteileUpdated;

		/// <summary>
		/// Names of every data-grid column except Datum and Index, two per index. It stays null
		/// until InitDataGridViewData runs, and ApplyWriteAccess uses that null to tell whether the
		/// data grid exists yet.
		/// </summary>
		private List<string> _currentDataCols;
		/// <summary>
		/// Edits need both the current write-access result and a program setting that leaves index
		/// changes enabled; if either is missing, every editing path is blocked.
		/// </summary>
		private bool CanEditIndices => _hasWriteAccess && !Dc.ConfigPrg.DisableChangeBkIndex;

		/// <summary>
		/// Baseline copy taken at load and after each successful save. IsEqual against it decides
		/// whether there is anything to write or to ask about on close.
		/// </summary>
		private BkIndexCollection _bkiColOriginal;
		private BkIndexCollection _bkiCol;
		private BkIndexStore _store;
		private bool _saving;
		private bool _closingAfterSave;
		private readonly AbreProjectData _abreData;
		private string _recentPbValue;
		/// <summary>
		/// Set by CellBeginEdit and cleared on the first CellValidating, so the price-basis checks
		/// run once per user edit and not on programmatic value changes.
		/// </summary>
		private bool _validateCell;
		private bool _hasWriteAccess;

		public FormBkIndexManager(DataControl dc, AbreProjectData abreData)
			: base(dc, "WsFormBkIndexManager", "6188", false)
		{
			_abreData = abreData;
			InitializeComponent();
			// The OK button must not close the dialog by itself, because buttonOkay_Click closes
			// only after the save succeeds.
			buttonOkay.DialogResult = DialogResult.None;
			// Rechecks write access each time the form regains focus, but only after loading
			// finished (_bkiCol set) and never during a save.
			Activated += async (_, _) =>
			{
				if (!IsLoading && _bkiCol != null && !_saving)
					await RefreshAccessAsync();
			};
			EnableLoading(LoadingText("LoadingTitle"));
		}

		/// <summary>
		/// Reads a string from this form's own resources. A new resource manager is built on every
		/// call.
		/// </summary>
		private static string LoadingText(string key)
		{
			var resources = new ComponentResourceManager(typeof(FormBkIndexManager));
			return resources.GetString(key);
		}

		/// <summary>
		/// Creates the import and assignment controls and docks them into their tab pages.
		/// LoadContentAsync later initializes and subscribes to them, so this must run first.
		/// </summary>
		protected async Task CreateContentControlsAsync(AvaLoadingContext loading)
		{
			await loading.RunUiStepAsync(LoadingText("LoadingImportControl"), () =>
			{
				bkIndexExcelImportControl = new BkIndexExcelImportControl
				{
					Dock = DockStyle.Fill,
					Name = "bkIndexExcelImportControl",
					Margin = new Padding(5, 3, 5, 3)
				};
				tabPageImportExcel.Controls.Add(bkIndexExcelImportControl);
			});
			await loading.RunUiStepAsync(LoadingText("LoadingAssignmentControl"), () =>
			{
				bkIndexAssignControl = new BkIndexAssignControl
				{
					Dock = DockStyle.Fill,
					Name = "bkIndexAssignControl",
					Margin = new Padding(5, 3, 5, 3)
				};
				tabPageZuweisung.Controls.Add(bkIndexAssignControl);
			});
		}

		protected override async Task LoadContentAsync(AvaLoadingContext loading)
		{
			await CreateContentControlsAsync(loading);

			await loading.RunUiStepAsync(LoadingText("LoadingAccess"), () => { });
			// At this point _currentDataCols is still null, so ApplyWriteAccess only sets flags
			// and buttons; column read-only states are applied again at the end.
			await RefreshAccessAsync(loading.CancellationToken);

			await loading.RunUiStepAsync(LoadingText("LoadingData"), () => { });
			var ae = new AvaError("BK-Index laden") { Ct = loading.CancellationToken };
			bool ok = await LoadDataAsync(ae, loading.CancellationToken);
			loading.CancellationToken.ThrowIfCancellationRequested();
			// A failed load shows the collected errors and closes the form. _bkiColOriginal stays
			// null, so FormClosing skips the save prompt.
			if (!ok)
			{
				ae.ShowReportWhenError(Dc, LoadingText("LoadingDataError"), true);
				Close();
				return;
			}

			await loading.RunUiStepAsync(LoadingText("LoadingBillingData"), () =>
			{
				// Sets the billing quantities on the project positions before the assignment
				// control receives _abreData.
				LogicAbreProject.SetIstMenge(_abreData.Positions, _abreData.AmBlCol, _abreData.AkzCol, _abreData.LzCol);

				// initialize timespan UI (with data)
				if (CanEditIndices && _abreData.Kenndaten.PreisbasisDate.IsValid())
					_bkiCol.YearMonthFrom = new LeistungsZeitraum(_abreData.Kenndaten.PreisbasisDate.Year, _abreData.Kenndaten.PreisbasisDate.Month);
			});

			await loading.RunUiStepAsync(LoadingText("LoadingIndexGrid"), () =>
			{
				// The pickers take their range from the collection, which may just have been moved
				// to the project's price-basis month, and the test price-basis picker starts at
				// the same month.
				dateTimePickerFrom.SetYearMonth(_bkiCol.YearMonthFrom);
				dateTimePickerTo.SetYearMonth(_bkiCol.YearMonthTo);
				abisYearMonthPickerTestPreisbasis.SetYearMonth(_bkiCol.YearMonthFrom);
				InitDataGridViewBki();
				SetDataGridViewBki();
				// Handlers are attached only after the first fill of the index grid.
				dataGridViewBki.ActiveRowChanged += DataGridViewBkiOnActiveRowChanged;
				dataGridViewBki.SelectedRowChanged += DataGridViewBkiOnSelectedRowChanged;
				textBoxSelectedBki.Text = dataGridViewBki.SelectedIndex;
			});
			await loading.RunUiStepAsync(LoadingText("LoadingDataGrid"), () =>
			{
				// Column creation depends on the indices now in _bkiCol and on CanEditIndices for
				// each column's read-only flag.
				InitDataGridViewData();
				SetColumnVisibilityData();
				SetDataGridViewData();
				dataGridViewData.PasteKeyPressed += DataGridViewDataOnPasteKeyPressed;
			});

			await loading.RunUiStepAsync(LoadingText("LoadingImportControl"), () =>
			{
				bkIndexExcelImportControl.InitControl(Dc, _bkiCol);
				bkIndexExcelImportControl.ExcelImported += ImportControlOnExcelImported;
				bkIndexExcelImportControl.Enabled = CanEditIndices;
			});

			await loading.RunUiStepAsync(LoadingText("LoadingAssignmentControl"), () =>
			{
				bkIndexAssignControl.InitControl(Dc, _bkiCol, _abreData);
			});
			await bkIndexAssignControl.SetControlAsync(loading, LoadingText("LoadingAssignmentControl"));

			await loading.RunUiStepAsync(LoadingText("LoadingAssignmentControl"), () =>
			{
				bkIndexAssignControl.LtChanged += BkIndexAssignControl_LtChanged;
				bkIndexAssignControl.UrChanged += BkIndexAssignControl_UrChanged;
				// Second pass with the stored access result, now that the data-grid columns and
				// both content controls exist, so column and control editability match it.
				ApplyWriteAccess(_hasWriteAccess);
			});
		}

		/// <summary>
		/// Loads on the thread pool and also makes an ItemCopy as the baseline for change
		/// detection. The form's fields are assigned only after the AvaError reports success, so a
		/// failed load leaves _store, _bkiCol and _bkiColOriginal untouched.
		/// </summary>
		private async Task<bool> LoadDataAsync(AvaError ae, CancellationToken cancellationToken)
		{
			string bkiFile = Path.Combine(Globals.PathBkIndex, "data.BKX");
			BkIndexStore store = new BkIndexStore(bkiFile);

			try
			{
				var loaded = await Task.Run(() =>
				{
					var bkiCol = store.Load(ae);
					cancellationToken.ThrowIfCancellationRequested();
					return (bkiCol, (BkIndexCollection)bkiCol.ItemCopy());
				}, cancellationToken);
				cancellationToken.ThrowIfCancellationRequested();
				if (!ae.IsSuccessful(false))
					return false;

				_store = store;
				_bkiCol = loaded.bkiCol;
				_bkiColOriginal = loaded.Item2;
				return true;
			}
			catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
			{
				throw;
			}
			catch (Exception ex)
			{
				ae.OnError(ex);
				return false;
			}
		}

		/// <summary>
		/// Leaves the saving state again: it re-enables Save and Close and sets the index buttons
		/// by the current editability.
		/// </summary>
		private void EndLoadState()
		{
			FormUtils.SetFormLoadingState(this, false, statusLabel, progressBar);
			buttonAddBki.Enabled = buttonRemoveBki.Enabled = buttonEditBki.Enabled = CanEditIndices;
			buttonOkay.Enabled = buttonCancel.Enabled = true;
		}


		#region events

		private void BkIndexAssignControl_UrChanged(object sender, EventArgs e)
		{
			UmrechnungUpdated?.Invoke(sender, e);
		}

		private void BkIndexAssignControl_LtChanged(object sender, EventArgs e)
		{
			LeistungsteileUpdated?.Invoke(sender, e);
		}

		private void DataGridViewDataOnPasteKeyPressed(object sender, EventArgs e)
		{
			if (!CanEditIndices)
				return;

			// Line breaks are normalised by dropping "\n" and splitting on "\r". For example,
			// "1,5\t2015\r\n1,6\t2015\r\n" becomes two lines of two tab-separated cells each.
			string s = Clipboard.GetText();
			s = s.Replace("\n", "").TrimEnd('\r');
			string[] lines = s.Split('\r');
			int row = dataGridViewData.CurrentCell.RowIndex;
			int col = dataGridViewData.CurrentCell.ColumnIndex;
			int colBeginn = col;

			foreach (string line in lines)
			{
				string[] cells = line.Split('\t');

				foreach (string cell in cells)
				{
					// Cells go into successive columns starting at the current cell's column, as
					// long as the column exists and the target cell is not read-only.
					if (col < dataGridViewData.ColumnCount && !dataGridViewData[col, row].ReadOnly)
						dataGridViewData[col++, row].Value = cell;
				}
				row++;
				// Clipboard lines beyond the grid's last row are dropped.
				if (dataGridViewData.RowCount <= row)
					return;
				col = colBeginn;
			}
		}

		private void DataGridViewBkiOnSelectedRowChanged(object sender, EventArgs e)
		{
			textBoxSelectedBki.Text = dataGridViewBki.SelectedIndex;
		}

		/// <summary>
		/// When editing is not allowed, the grid is rebuilt from _bkiCol, which undoes the checkbox
		/// change the user just made.
		/// </summary>
		private void DataGridViewBkiOnActiveRowChanged(object sender, AvaDataGridView.ActiveRowChangedEventArgs e)
		{
			if (!CanEditIndices)
			{
				SetDataGridViewBki();
				return;
			}

			foreach (var r in e.ChangedRows)
				_bkiCol[r.Key].IsActive = r.Value ?? false;
			SetColumnVisibilityData();
		}

		#endregion

		#region access

		/// <summary>
		/// Asks ResourceAccess whether data.BKX may be modified. The form can be closed while this
		/// is awaited, hence the IsDisposed check.
		/// </summary>
		private async Task RefreshAccessAsync(CancellationToken cancellationToken = default)
		{
			string bkiFile = Path.Combine(Globals.PathBkIndex, "data.BKX");
			var snapshot = await ResourceAccess.Shared.CheckAsync(bkiFile, ResourceOperation.Modify, cancellationToken: cancellationToken);
			cancellationToken.ThrowIfCancellationRequested();
			if (IsDisposed)
				return;

			ApplyWriteAccess(snapshot.CanAttempt);
		}

		private void ApplyWriteAccess(bool allowed)
		{
			// Losing access while editable: pending grid and timespan values are flushed into
			// _bkiCol first, because both save methods do nothing once CanEditIndices turns false.
			if (CanEditIndices && !allowed && _currentDataCols != null)
			{
				SaveDataGridView();
				SaveShownTimespan();
			}

			_hasWriteAccess = allowed;
			buttonAddBki.Enabled = buttonRemoveBki.Enabled = buttonEditBki.Enabled = CanEditIndices;
			if (bkIndexExcelImportControl != null)
				bkIndexExcelImportControl.Enabled = CanEditIndices;

			dataGridViewData.ReadOnly = !CanEditIndices;
			if (_currentDataCols != null)
			{
				foreach (string c in _currentDataCols)
					dataGridViewData.SetColumnReadOnly(c, !CanEditIndices);
				// Datum and Index are always read-only, whatever the access state.
				dataGridViewData.SetColumnReadOnly("Datum", true);
				dataGridViewData.SetColumnReadOnly("Index", true);
			}

			dateTimePickerFrom.Enabled = dateTimePickerTo.Enabled = buttonApplyTimespan.Enabled = CanEditIndices;
			statusLabel.Text = CanEditIndices ? Resources.FormBkIndexManager_StatusBkiFilesLoaded : LoadingText(Dc.ConfigPrg.DisableChangeBkIndex ? "EditingDisabled" : "DirectoryReadOnly");
		}

		#endregion

		#region DataGridViewData

		/// <summary>
		/// Two keys per index in collection order, e.g. index "X" gives "X" for its values and
		/// "X|Pb" for its price-basis years.
		/// </summary>
		private List<string> GetDataColumns()
		{
			List<string> cols = new List<string>();

			var rows = _bkiCol.ToList();
			foreach (BkIndex item in rows)
			{
				cols.Add(item.Index);
				cols.Add(item.Index + "|Pb");
			}
			return cols;
		}

		/// <summary>
		/// Builds an inclusive list of yyyyMM keys, e.g. 03/2024 to 05/2024 gives "202403",
		/// "202404", "202405". If "from" is not before "to", only the "from" month is returned.
		/// </summary>
		private List<string> GetDateRows()
		{
			var ymFrom = dateTimePickerFrom.GetYearMonth();
			var ymTo = dateTimePickerTo.GetYearMonth();
			DateTime dtFrom = ymFrom.ToDateTime();
			DateTime dtTo = ymTo.ToDateTime();
			List<string> rows = new List<string>();

			while (dtFrom < dtTo)
			{
				rows.Add($"{dtFrom.Year:0000}{dtFrom.Month:00}");
				dtFrom = dtFrom.AddMonths(1);
			}
			rows.Add($"{dtFrom.Year:0000}{dtFrom.Month:00}");

			return rows;
		}


		#endregion

		#region DataGridViewBki

		/// <summary>
		/// The hidden Index column holds each row's key, which SetSingleSelect uses to report
		/// SelectedIndex.
		/// </summary>
		private void InitDataGridViewBki()
		{
			dataGridViewBki.InitDataTable(Dc.ConfigPrg.UiP);
			var columns = new List<object>
			{
				"Aktiv".AsBool(), "Index", "Sachgebiet", "ShortName", "LG", "ULG", "Preisanteil"
			};
			dataGridViewBki.InitDataColumns(columns.ToArray());

			dataGridViewBki.SetCheckboxColumn("Aktiv", true, 1, false, null, "", 40, true, false);
			dataGridViewBki.SetHiddenColumn("Index");
			dataGridViewBki.SetColumn("ShortName", "Kurzname", AvaDataType.String, 150, true, true, true);
			dataGridViewBki.SetColumn("Sachgebiet", "Sachgebiet", AvaDataType.String, 90, true, true, true);
			dataGridViewBki.SetColumn("LG", VersionSpecific.LgShort, AvaDataType.String, 30, false, true, true);
			dataGridViewBki.SetColumn("ULG", VersionSpecific.UlgShort, AvaDataType.String, 40, false, true, true);
			dataGridViewBki.SetColumn("Preisanteil", "Preisanteil", AvaDataType.String, 90, false, true, true);
			dataGridViewBki.SetSingleSelect("Index", true);
			dataGridViewBki.AdjustSmallColumnHeaders("LG", "ULG");

			dataGridViewBki.InitExportOutput(Dc, "BKI-Übersicht");
		}

		/// <summary>
		/// Sets all Rows in dataGridViewBki
		/// </summary>
		private void SetDataGridViewBki()
		{
			// Rebuilds every row from _bkiCol. If nothing is selected afterwards, the first row is
			// selected so SelectedIndex and the test box are filled.
			dataGridViewBki.DataTable.Rows.Clear();
			dataGridViewBki.DataTable.BeginLoadData();
			var rows = _bkiCol.ToList();
			foreach (BkIndex item in rows)
			{
				var dr = dataGridViewBki.DataTable.NewRow();
				SetRowBki(dr, item);
				dataGridViewBki.DataTable.Rows.Add(dr);
			}
			dataGridViewBki.DataTable.EndLoadData();
			dataGridViewBki.PerformFormat();

			if (String.IsNullOrEmpty(dataGridViewBki.SelectedIndex))
				dataGridViewBki.SelectFirstRow();
		}

		/// <summary>
		/// Sets Row in dataGridViewBki with passed values
		/// </summary>
		private void SetRowBki(DataRow dr, BkIndex bki)
		{
			dr["Index"] = bki.Index;
			dataGridViewBki.SetRowActive(dr, bki.Index, 0, bki.IsActive);
			dr["ShortName"] = bki.Name.GetShortString();
			dr["Sachgebiet"] = bki.Name.Sachgebiet;
			dr["LG"] = bki.Name.Lg;
			dr["ULG"] = bki.Name.Ulg;
			dr["Preisanteil"] = bki.Name.Preisanteil;
		}

		#endregion

		#region dataGridViewData

		/// <summary>
		/// Initializes DataColumns for dataGridViewData
		/// </summary>
		private void InitDataGridViewData()
		{
			// Columns are rebuilt from the current indices, so this must run again whenever
			// indices are added, removed or imported.
			dataGridViewData.InitDataTable(Dc.ConfigPrg.UiP);
			_currentDataCols = GetDataColumns();
			var initCols = new List<object>
			{
				"Datum", "Index"
			};
			foreach (var c in _currentDataCols)
				initCols.Add(c.EndsWith("|Pb") ? Tuple.Create(c, typeof(int)) : (object)c.AsDecimal());


			dataGridViewData.InitDataColumns(initCols.ToArray());
			dataGridViewData.SetColumn("Datum", "Monat", AvaDataType.String, new[] { "2000-00_", "Monat_" }, false, true);
			dataGridViewData.SetHiddenColumn("Index");
			foreach (var dataCol in _currentDataCols)
			{
				if (dataCol.EndsWith("|Pb"))
					dataGridViewData.SetColumn(dataCol, "Basis", AvaDataType.String, new[] { "0000_", "Basis_" }, false, !CanEditIndices);
				else
					dataGridViewData.SetColumnNumber(dataCol, _bkiCol[dataCol].ShortName, AvaDataType.Decimal, 12, !CanEditIndices);
			}
			dataGridViewData.SetSingleSelect("Index", true);
			dataGridViewData.CellJumpInfo = GetCellJumpInfo(_currentDataCols);
			dataGridViewData.InitExportOutput(Dc, "BKI-Daten");
		}

		/// <summary>
		/// Only value columns get jump info; the "|Pb" columns are left out.
		/// </summary>
		private static Dictionary<string, EditCellJumpInfo> GetCellJumpInfo(List<string> currentDataCols)
		{
			Dictionary<string, EditCellJumpInfo> dictionary = new Dictionary<string, EditCellJumpInfo>();
			foreach (var col in currentDataCols)
				if (!col.EndsWith("|Pb"))
					dictionary.Add(col, new EditCellJumpInfo(col, "Datum"));

			return dictionary;
		}

		/// <summary>
		/// Sets Rows in dataGridViewData
		/// </summary>
		private void SetDataGridViewData()
		{
			// Rows are rebuilt for the months now set in the two pickers, so unsaved grid edits
			// are lost unless SaveDataGridView ran before.
			dataGridViewData.DataTable.Rows.Clear();
			dataGridViewData.DataTable.BeginLoadData();
			List<string> rows = GetDateRows();
			foreach (string ym in rows)
			{
				var dr = dataGridViewData.DataTable.NewRow();
				SetRowData(dr, ym);
				dataGridViewData.DataTable.Rows.Add(dr);
			}
			dataGridViewData.DataTable.EndLoadData();
			dataGridViewData.PerformFormat();
		}

		/// <summary>
		/// Sets Row in dataGridViewData with passed values
		/// </summary>
		private void SetRowData(DataRow dr, string yearMonthIndex)
		{
			// Index keeps the yyyyMM key, while Datum shows it as "yyyy-MM", e.g. "202403" becomes
			// "2024-03".
			dr["Index"] = yearMonthIndex;
			dr["Datum"] = yearMonthIndex[..4] + "-" + yearMonthIndex[4..];
			foreach (string col in _currentDataCols)
			{
				string key = col;
				// Each value column fills its own "|Pb" partner below, so the "|Pb" entries are
				// skipped here.
				if (col.EndsWith("|Pb"))
					continue;
				var actBkiCol = _bkiCol[key];
				// Months for which an index has no item keep empty cells.
				if (!actBkiCol.Contains(yearMonthIndex))
					continue;

				var actItem = actBkiCol[yearMonthIndex];
				dr[col] = actItem.Value;
				dr[col + "|Pb"] = actItem.PreisbasisYear;
			}
		}

		#endregion

		/// <summary>
		/// Checks which columns have to be displayed in the datagridviewbkidata
		/// </summary>
		private void SetColumnVisibilityData()
		{
			// Hides both the value and the "|Pb" column of each inactive index. Indices with no
			// column in the grid are skipped.
			foreach (BkIndex item in _bkiCol)
			{
				bool isActive = item.IsActive;
				string key = item.Index;
				string pbKey = item.Index + "|Pb";
				if (dataGridViewData.GetColumn(key) != null)
				{
					dataGridViewData.GetColumn(key).Visible = isActive;
					dataGridViewData.GetColumn(pbKey).Visible = isActive;
				}
			}
		}

		/// <summary>
		/// Resets _bkiCol with actual values
		/// </summary>
		private void SaveDataGridView()
		{
			// In read-only mode nothing is copied back, so the collection is not overwritten from
			// a grid the user could not edit.
			if (_bkiCol == null || !CanEditIndices)
				return;

			// Commits the cell being edited so its value is included below.
			dataGridViewData.EndEdit();
			foreach (DataGridViewRow row in dataGridViewData.Rows)
			{
				string yearMonthIndex = row.Cells["Index"].Value.ToString();
				foreach (DataGridViewCell cell in row.Cells)
				{
					string key = dataGridViewData.Columns[cell.ColumnIndex].Name;
					if (key == "Datum" || key == "Index")
						continue;

					decimal value = dataGridViewData.GetDecimalValue(cell.ColumnIndex, cell.RowIndex);

					bool isPbValue = false;
					if (key.EndsWith("|Pb"))
					{
						isPbValue = true;
						// Removes the three characters "|Pb", e.g. "X|Pb" becomes the index key
						// "X".
						key = key[..^3];
					}

					var bkiItem = _bkiCol[key];

					// A missing month item is created on demand and removed again if it ends up
					// empty, so blank cells leave no item in the collection.
					if (!bkiItem.Contains(yearMonthIndex))
						bkiItem.Add(new BkIndexItem(yearMonthIndex));
					if (isPbValue)
						bkiItem[yearMonthIndex].PreisbasisYear = (short)value;
					else
						bkiItem[yearMonthIndex].Value = value;
					if (bkiItem[yearMonthIndex].IsEmpty())
						bkiItem.Remove(yearMonthIndex);
				}
			}

			_bkiCol?.RemoveEmptyValues();
		}

		#region Buttons

		/// <summary>
		/// _saving blocks a second click and a premature close while the save is awaited. The
		/// visible timespan and grid are flushed into _bkiCol before committing.
		/// </summary>
		private async void buttonOkay_Click(object sender, EventArgs e)
		{
			if (_saving)
				return;

			DialogResult = DialogResult.None;
			_saving = true;
			try
			{
				SaveShownTimespan();
				SaveDataGridView();

				FormUtils.SetFormLoadingState(this, true, statusLabel, progressBar, LoadingText("DirectorySaving"));
				// On failure the form stays open; the finally block re-enables the buttons.
				if (!await CommitChangesBkiFiles())
					return;

				// Lets FormClosing skip its unsaved-changes check for this close.
				_closingAfterSave = true;
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				FormUtils.ShowMessageBoxError(ex.Message);
			}
			finally
			{
				_saving = false;
				if (!IsDisposed)
				{
					EndLoadState();
					// Access may have changed during the save, so it is checked again.
					await RefreshAccessAsync();
				}
			}
		}

		/// <summary>
		/// Keeps the displayed month range in the collection. This is skipped in read-only mode.
		/// </summary>
		private void SaveShownTimespan()
		{
			if (!CanEditIndices)
				return;

			if (_bkiCol != null)
			{
				_bkiCol.YearMonthFrom = dateTimePickerFrom.GetYearMonth();
				_bkiCol.YearMonthTo = dateTimePickerTo.GetYearMonth();
			}
		}

		/// <summary>
		/// An import can change the set of indices, so both grids are rebuilt from scratch, along
		/// with the assignment control's index grid.
		/// </summary>
		private void ImportControlOnExcelImported(object sender, EventArgs e)
		{
			InitDataGridViewBki();
			SetDataGridViewBki();
			InitDataGridViewData();
			SetDataGridViewData();
			bkIndexAssignControl.SetDataGridViewBki();
		}

		private void buttonApplyTimespan_Click(object sender, EventArgs e)
		{
			if (!CanEditIndices)
				return;

			// Edits in the current rows are written back before the rows are rebuilt for the new
			// range.
			SaveDataGridView();
			SaveShownTimespan();
			InitDataGridViewData();
			SetDataGridViewData();
		}

		private void buttonTest_Click(object sender, EventArgs e)
		{
			string key = textBoxSelectedBki.Text;

			if (String.IsNullOrEmpty(key))
			{
				FormUtils.ShowMessageBoxWarning("Kein BKI ausgewählt!");
				return;
			}
			if (!_bkiCol.Contains(key))
			{
				FormUtils.ShowMessageBoxWarning("BKI nicht definiert!");
				return;
			}

			// Flushes the grid so the test uses the values shown on screen.
			SaveDataGridView();

			decimal reduction = textBoxAbminderung.DecimalValue;
			BkIndex chainedBki = BkIndexItemChained.Auswerten(_bkiCol[key]);
			AvaError ae = new AvaError("Umrechnungsprozente");
			// The chained index, the reduction and the two picker months go into
			// GetCurrentMultiplier; its result minus 100 is shown as the percentage.
			textBoxTestResult.DecimalValue = BkIndexItemChained.GetCurrentMultiplier(chainedBki, reduction, abisYearMonthPickerTestPreisbasis.GetYearMonth(), abisYearMonthPickerTestTime.GetYearMonth(), ae) - 100;

			ae.ShowReportWhenError(Dc, "Fehler beim Berechnen der Umrechnungsprozente");
		}

		private void FormBkIndexManager_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A close attempt while saving is refused unless the save itself triggered it.
			if (_saving && !_closingAfterSave)
			{
				e.Cancel = true;
				DialogResult = DialogResult.None;
				return;
			}
			// A close after a successful save, or after a failed load, needs no check.
			if (_closingAfterSave || _bkiColOriginal == null)
				return;

			SaveShownTimespan();
			SaveDataGridView();

			// The grid is flushed before comparing, so edits still in the grid count as changes.
			if (_bkiColOriginal.IsEqual(_bkiCol))
				return;

			DialogResult dl = AvaMessageBox.Show(Resources.FormBkIndexManager_QSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

			// No closes and discards the changes. Yes and Cancel keep the form open, and Yes then
			// starts the normal save, which closes on success.
			if (dl == DialogResult.No)
				return;

			e.Cancel = true;
			DialogResult = DialogResult.None;
			if (dl == DialogResult.Yes)
				buttonOkay.PerformClick();
		}

		/// <summary>
		/// Returns true without writing when nothing changed, and false when changes exist but
		/// editing is not allowed.
		/// </summary>
		private async Task<bool> CommitChangesBkiFiles()
		{
			if (_bkiColOriginal.IsEqual(_bkiCol))
				return true;
			if (!CanEditIndices)
				return false;

			AvaError ae = new AvaError("Baukostenindex speichern");
			// The file write runs on the thread pool, and its result is reported into ae.
			var saveResult = await Task.Run(() => _store.Save(_bkiCol, ae));
			saveResult.Report(ae);
			if (!saveResult.Succeeded)
			{
				ae.ShowReportWhenError(Dc, LoadingText("DirectorySaveFailed"));
				return false;
			}

			// Dc.BkiCol receives a copy of the saved collection, and the baseline is renewed so
			// the next comparison starts from the saved state.
			Dc.BkiCol = (BkIndexCollection)_bkiCol.ItemCopy();
			_bkiColOriginal = (BkIndexCollection)_bkiCol.ItemCopy();
			return true;
		}

		/// <summary>
		/// FormBkIndexNew receives no index to edit plus the collection; its BkiChanged event
		/// refreshes the grids.
		/// </summary>
		private void buttonAddBki_Click(object sender, EventArgs e)
		{
			if (!CanEditIndices)
				return;

			var f = new FormBkIndexNew(Dc, null, _bkiCol);
			f.BkiChanged += FormOnBkiChanged;
			f.ShowDialog();
		}

		private void buttonEditBki_Click(object sender, EventArgs e)
		{
			if (!CanEditIndices)
				return;
			// Only an index that is still in the collection can be edited.
			string index = dataGridViewBki.SelectedIndex;
			if (!_bkiCol.Contains(index))
				return;

			var f = new FormBkIndexNew(Dc, _bkiCol[index], _bkiCol);
			f.BkiChanged += FormOnBkiChanged;
			f.ShowDialog();
		}

		private void buttonRemoveBki_Click(object sender, EventArgs e)
		{
			if (!CanEditIndices)
				return;
			string index = dataGridViewBki.SelectedIndex;
			if (!_bkiCol.Contains(index))
				return;
			// Cancel in the confirmation leaves the collection unchanged.
			if (AvaMessageBox.Show(string.Format(Resources.FormBkIndexManager_QConfirmRemoveX, dataGridViewBki.SelectedIndex), ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
				return;

			_bkiCol.Remove(dataGridViewBki.SelectedIndex);
			// Reuses the dialog callback so the grids and the assignment control reflect the
			// removal.
			FormOnBkiChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Datagridviews are updated here
		/// </summary>
		private void FormOnBkiChanged(object sender, EventArgs e)
		{
			// Data columns depend on the index set, so the columns are rebuilt before the rows.
			SetDataGridViewBki();
			InitDataGridViewData();
			SetDataGridViewData();
			bkIndexAssignControl.SetDataGridViewBki();
		}

		#endregion

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabControl.SelectedTab == tabPageBkIndex)
			{
				// sometimes, the user doesn't leave the the edit datagridview. therfor we need to save it here
				SaveDataGridView();
			}
		}

		#region validation

		/// <summary>
		/// Column 0 and header rows are ignored. Entering a value cell whose price-basis cell is
		/// empty copies the year from the row above, e.g. the 2024-04 row gets 2015 if the 2024-03
		/// row has 2015. The first row has no row above and is left as is.
		/// </summary>
		private void dataGridViewData_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex < 1 || e.RowIndex < 0 || !CanEditIndices)
				return;
			string key = dataGridViewData.Columns[e.ColumnIndex].Name;
			if (!key.EndsWith("|Pb"))
			{
				var pbCell = dataGridViewData.Rows[e.RowIndex].Cells[key + "|Pb"];//is cell empty?
				if (String.IsNullOrEmpty(pbCell.Value?.ToString()) && e.RowIndex > 0)
				{
					string pbCellValue = dataGridViewData.Rows[e.RowIndex - 1].Cells[key + "|Pb"].Value?.ToString();
					dataGridViewData.Rows[e.RowIndex].Cells[key + "|Pb"].Value = pbCellValue;
				}
			}
		}

		/// <summary>
		/// Runs only on the first validation after CellBeginEdit and only for "|Pb" columns.
		/// </summary>
		private void dataGridViewData_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (e.ColumnIndex < 0 || e.RowIndex < 0 || !_validateCell || !CanEditIndices)
				return;
			string colName = dataGridViewData.Columns[e.ColumnIndex].Name;
			_validateCell = false;
			if (colName.EndsWith("|Pb"))
			{
				if (e.FormattedValue != null)
				{
					string formattedValue = e.FormattedValue.ToString();

					try
					{
						string itemYear = dataGridViewData.Rows[e.RowIndex].Cells[0].Value.ToString();
						// The year is read from the first cell, e.g. "2024-03" gives 2024. A price
						// basis of that year or later is rejected, and the value from before the
						// edit is put back. A value that cannot be parsed skips this check.
						if (int.Parse(formattedValue ?? "!990") >= int.Parse(itemYear?[..4] ?? "1990"))
						{
							FormUtils.ShowMessageBoxWarning("Jahr der Preisbasis muss vor dem Jahr des Indexes liegen!");
							dataGridViewData[e.ColumnIndex, e.RowIndex].Value = _recentPbValue;

							return;
						}
					}
					catch
					{
					}

					string str = _recentPbValue;
					// An unchanged or empty entry needs no follow-up.
					if (formattedValue == str || String.IsNullOrEmpty(formattedValue))
						return;
					if (AvaMessageBox.Show(Resources.FormBkIndexManager_QApplyPreisbasisToFollowingRows, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// Rows below that still carry the old year take the new one, e.g. changing
						// 2015 to 2020 updates later 2015 cells and leaves 2010 cells alone.
						for (int iRow = e.RowIndex + 1; iRow < dataGridViewData.Rows.Count; iRow++)
						{
							if (dataGridViewData.Rows[iRow].Cells[e.ColumnIndex].Value.ToString() == str)
								dataGridViewData.Rows[iRow].Cells[e.ColumnIndex].Value = formattedValue;
						}
					}
					// The new value becomes the reference for the next comparison.
					_recentPbValue = formattedValue;
				}
			}
		}

		/// <summary>
		/// Blocks all editing in read-only mode. Otherwise it arms the one-time validation and
		/// remembers a price-basis cell's value before the edit.
		/// </summary>
		private void dataGridViewData_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (!CanEditIndices)
			{
				e.Cancel = true;
				return;
			}

			if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
			_validateCell = true;
			if (dataGridViewData.Columns[e.ColumnIndex].Name.EndsWith("|Pb"))
				_recentPbValue = dataGridViewData.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
		}

		#endregion

		private void buttonVerkettung_Click(object sender, EventArgs e)
		{
			// make sure all current data is saved in memory (indices and Pb-years)
			SaveDataGridView();

			// The chain-factor dialog works on the live collection and receives the current
			// editability.
			FormVerkettungsfaktoren f = new FormVerkettungsfaktoren(Dc, _bkiCol, CanEditIndices);
			f.ShowDialog();
		}
	}
}
