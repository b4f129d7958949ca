using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;

namespace AVALibrary.Selectors;

/// <summary>
/// Control to select zusatzaufträge.
/// </summary>
public class ZusatzauftragSelector : AvaUserControl
{
	
	#region Variables

	private DataControl? _dc;
	private ZusatzAuftragCol? _zusatzAuftragCol;
	private AbrePosition? _currentPos;
	private PositionCollection? _positions;

	private bool _controlIsLoading;

	private string _initialValue;

	private AbreProjectData _abreData;
	private bool _enableAddRemove;

	private bool _hauptauftragActive;

	#endregion
	
	#region Properties

	/// <summary>
	/// If True, the Hauptauftrag in the ZaUebersicht is activated, otherwise the user can't select it (e.g. in Inbetriebnahme)
	/// </summary>
	public bool HauptauftragCanBeActivated { get; set; }

	/// <summary>
	/// Returns (in the table) True, if the Hauptauftrag is selected (or aktiv)
	/// </summary>
	public bool HauptauftragActive => _hauptauftragActive;

	private bool _enableMengenControls;
	/// <summary>
	/// Enables the control to change the Zusatzauftrag Mengen (used during dismantling)
	/// </summary>
	public bool EnableMengenControls
	{
		get => _enableMengenControls;
		set  { _enableMengenControls = value; }
	}

	private bool _enableColumnActive;
	/// <summary>
	/// Enables the control to un/check the Zusatzaufträge.
	/// </summary>
	public bool EnableColumnActive
	{
		get => _enableColumnActive;
		set
		{
			_enableColumnActive = value;
			// The grid is rebuilt only once InitControl has created the table, and never in the
			// designer.
			if (dataGridViewAuftrag.DataTable != null && !DesignMode)
			{
				SetDataGridViewAuftrag();
			}
		}
	}

	/// <summary>
	/// Returns the currently selected zusatzauftrag
	/// </summary>
	public string SelectedZusatzauftrag
	{
		get
		{
			if (_zusatzAuftragCol?.Contains(dataGridViewAuftrag.SelectedIndex) == true)
			{
				return dataGridViewAuftrag.SelectedIndex;
			}
			// Both the Hauptauftrag row ("H" or an empty ANr) and a missing selection fall through
			// to "000".
			return "000";
		}
	}

	private const int AddRemoveColBaseWidth = 103;
	private const int AddRemoveTopRowBaseHeight = 27;
	
	#endregion

	#region Events

	/// <summary>
	/// Eventhandler to inform the user, that the active Zusatzaufträge where changed and perhaps the Flache need to be updated.
	/// </summary>
	public event EventHandler? UpdatePositions;

	/// <summary>
	/// Eventhandler to inform the user, that the selection of Zusatzaufträge was changed.
	/// </summary>
	public event EventHandler? SelectionChanged;

	#endregion

	#region Constructor / Initialization

	/// <summary>
	/// Constructor
	/// </summary>
	public ZusatzauftragSelector()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Initializes the selector
	/// </summary>
	/// <param name="dc">The data control</param>
	public void InitControl(DataControl dc)
	{
		_dc = dc;

		// The Hauptauftrag starts active only when it may be activated. Otherwise the flag keeps
		// its current value.
		if (HauptauftragCanBeActivated)
		{
			_hauptauftragActive = true;
		}
		InitDataGridAuftrag();
	}

	/// <summary>
	/// Puts the Menge cell of the first row into edit mode.
	/// </summary>
	public void FocusInput()
	{
		if (dataGridViewAuftrag.Rows.Count > 0)
		{
			dataGridViewAuftrag.CurrentCell = dataGridViewAuftrag.Rows[0].Cells["Menge"];
			// Row 0 is always the Hauptauftrag row.
			dataGridViewAuftrag.BeginEdit(true);
		}
	}

	/// <summary>
	/// Inits the datagrid containing the Zusatzaufträge
	/// </summary>
	private void InitDataGridAuftrag()
	{
		dataGridViewAuftrag.InitDataTable(_dc.ConfigPrg.UiP);
		dataGridViewAuftrag.InitDataColumns(DataGridColumnExtensions.AsBool("Aktiv"), "S", "ANr", "Bezeichnung",
											DataGridColumnExtensions.AsDecimal("Menge"), DataGridColumnExtensions.AsBool("Editable"));

		dataGridViewAuftrag.SetCheckboxColumn("Aktiv", rowKey: "ANr", headerText: Resources.ZusatzauftragSelector_AuftragColAktiv, width: 40);
		dataGridViewAuftrag.SetColumn("ANr", Resources.ZusatzauftragSelector_AuftragColNumber, AvaDataType.String, width: 40, readonlyColum: true, isKeyCol: true);
		dataGridViewAuftrag.SetHiddenColumn("S");
		dataGridViewAuftrag.SetColumn("Bezeichnung", Resources.ZusatzauftragSelector_AuftragColBezeichnung, AvaDataType.String, 120);
		dataGridViewAuftrag.SetColumnNumber("Menge", Resources.ZusatzauftragSelector_AuftragColMenge, AvaDataType.Menge, 11, false, false);
		dataGridViewAuftrag.SetHiddenColumn("Editable");

		dataGridViewAuftrag.SetDgvFormatRules("S", new AvaDgvCellFormattingSettingsCollection
		{
			new AvaDgvCellFormattingSettings("disabled", System.Drawing.Color.Gray)
		});

		// The selection is keyed by ANr, so SelectedIndex holds an ANr value.
		dataGridViewAuftrag.SetSingleSelect("ANr");

		dataGridViewAuftrag.ActiveRowChanged += DataGridViewAuftragOnActiveRowChanged;
		dataGridViewAuftrag.SelectedRowChanged += DataGridViewAuftragOnMultiSelectActiveRowChanged;

	}

	/// <summary>
	/// Handler for when the selection of the Zusatzauftrag is changed.
	/// </summary>
	private void DataGridViewAuftragOnMultiSelectActiveRowChanged(object? sender, EventArgs e)
	{
		if (_controlIsLoading)
		{
			return;
		}

		SelectionChanged?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Initializes the ZA control with the given ZA collection and selected ZA.
	/// </summary>
	/// <param name="zaCol">Zusatzauftrag collection</param>
	/// <param name="selectedZa">Selected ZA (number)</param>
	public void InitData(ZusatzAuftragCol zaCol, string selectedZa)
	{
		_zusatzAuftragCol = zaCol;
		_initialValue = selectedZa;

		SetDataGridViewAuftrag();
		dataGridViewAuftrag.SelectedIndex = _initialValue;
	}

	/// <summary>
	/// When called (after InitData), the user is able to add/remove Zusatzaufträge
	/// </summary>
	public void InitAddRemoveData(AbreProjectData abreData)
	{
		_abreData = abreData;
		// _abreData is set before the buttons become visible, so the add and delete handlers have
		// data to work on.
		EnableAddRemove = true;
	}
	
	/// <summary>
	/// Property to show/hide the add/remove buttons and change the column widths based on their visibility.
	/// </summary>
	public bool EnableAddRemove
	{
		get => _enableAddRemove;
		set
		{
			_enableAddRemove = value;
			ApplyAddRemoveVisibility();
		}
	}

	/// <summary>
	/// Applies the add/remove button visibility and adjusts the table column width accordingly.
	/// </summary>
	private void ApplyAddRemoveVisibility()
	{
		var dpi = DpiLayout;
		// Rounds to the nearest pixel, e.g. 103 at a 1.5 scale gives 154.5 + 0.5 = 155. A width of
		// 0 collapses the button column when add/remove is off.
		int newWidth = _enableAddRemove ? (int)(AddRemoveColBaseWidth * dpi.ScaleFactor.Width + 0.5f) : 0;
		tableLayoutPanel.ColumnStyles[1].Width = newWidth;
		buttonZaNew.Visible = _enableAddRemove;
		buttonZaDelete.Visible = _enableAddRemove;
	}

	/// <summary>
	/// Scales the button rows and the button column to the current DPI.
	/// </summary>
	protected override void ApplyCustomDpiLayout()
	{
		tableLayoutPanel.RowStyles[0].Height = DpiLayout.ScaleHeight(AddRemoveTopRowBaseHeight);
		tableLayoutPanel.RowStyles[1].Height = DpiLayout.ScaleHeight(30);
		// The buttons keep their designed margins, the top one none above, so it fills the lower top
		// row; with the standard button margin Mono shrank it below the height its caption needs.
		buttonZaNew.Margin = AvaLayout.Scale(new Padding(3, 0, 0, 3), this);
		buttonZaDelete.Margin = AvaLayout.Scale(new Padding(3, 3, 0, 3), this);
		// The button column is rescaled only while it is visible. A hidden column keeps width 0.
		if (_enableAddRemove)
		{
			ApplyAddRemoveVisibility();
		}
	}

	#endregion

	#region Datagrid
	/// <summary>
	/// Updates the user selector when the position collection changed.
	/// </summary>
	/// <param name="pos">Current position or null</param>
	/// <param name="positions">Collection of all positions of the project</param>
	public void SetCurrentPosition(AbrePosition? pos, PositionCollection positions)
	{
		_currentPos = pos;
		_positions = positions;

		SetDataGridViewAuftrag();
	}

	/// <summary>
	/// Updates the control (gets when language is changed).
	/// </summary>
	public void UpdateControl()
	{
		SetDataGridViewAuftrag();
	}

	/// <summary>
	/// Sets the content of the zusatzauftrag data grid view
	/// </summary>
	private void SetDataGridViewAuftrag()
	{
		// Set while the rows are rebuilt so the grid's selection events do not raise
		// SelectionChanged; cleared again at the end.
		_controlIsLoading = true;

		dataGridViewAuftrag.SetColumnVisibility("Aktiv", _enableColumnActive);
		dataGridViewAuftrag.SetColumnVisibility("Menge", _enableMengenControls);

		// The user state is captured before the rows are cleared and restored after the rebuild,
		// so selection and view survive a refresh.
		var state = dataGridViewAuftrag.StoreUserState();
		dataGridViewAuftrag.DataTable.Rows.Clear();

		dataGridViewAuftrag.DataTable.BeginLoadData();

		// The Hauptauftrag row is always added first. FocusInput relies on this by editing row 0.
		DataRow row = dataGridViewAuftrag.DataTable.NewRow();

		// The Hauptauftrag shows the position's rounded sum, or 0 when there is no current
		// position.
		decimal hauptAuftragMenge = _currentPos?.GetSum(SettingsMengenRounding.DefaultCalcRounding) ?? 0m;

		SetRowAuftrag(row, null, hauptAuftragMenge);
		dataGridViewAuftrag.DataTable.Rows.Add(row);

		// InitData must have run first, because the collection is used without a null check.
		foreach (Zusatzauftrag za in _zusatzAuftragCol)
		{
			DataRow dr = dataGridViewAuftrag.DataTable.NewRow();

			var menge = 0m;
			// get number of Mengen with za == zusatzauftrag, sum them up
			foreach (MengenEntry el in _currentPos?.Menge?.Entries?.Where(x => x.CalcGroup == za) ?? [])
			{
				menge += el.Value;
			}

			SetRowAuftrag(dr, za, menge);
			dataGridViewAuftrag.DataTable.Rows.Add(dr);
		}

		dataGridViewAuftrag.DataTable.EndLoadData();

		dataGridViewAuftrag.PerformFormat();

		//Einfache Lösung, um die falschen readonly-Einstellungen zu korrigieren. Ziel muss es aber sein, die
		//ReadOnly-Attribute der Spalt im DataTable von vorneherein korrekt einzustellen (wurde aber aus Gründen
		//der Performance gelassen)
		SetMengeColumnReadOnly();

		dataGridViewAuftrag.RestoreUserState(state);

		_controlIsLoading = false;
	}

	/// <summary>
	/// Fills a row with the ZA data
	/// </summary>
	/// <param name="dr">DataRow to fill</param>
	/// <param name="za">Zusatzauftrag</param>
	/// <param name="menge">Menge</param>
	private void SetRowAuftrag(DataRow dr, Zusatzauftrag? za, decimal menge)
	{
		if (za == null)
		{
			if (HauptauftragCanBeActivated)
			{
				dataGridViewAuftrag.SetRowActive(dr, "H", 1, HauptauftragActive);
			}
			// The Hauptauftrag gets the key "H" only when it can be activated, otherwise an empty
			// key. The delete handler reads an empty key as the Hauptauftrag.
			dr["ANr"] = HauptauftragCanBeActivated ? "H" : "";
			dr["Bezeichnung"] = "Hauptauftrag";
			dr["Menge"] = menge;
			dr["Editable"] = (_currentPos != null && _currentPos.IsCustomInsert) || _dc.ConfigPrg.EnableEditSollMengenHauptauftrag;
		}
		else
		{
			dataGridViewAuftrag.SetRowActive(dr, za.Index, 1, za.Applied);
			// "disabled" matches the format rule on column S, which shows Zusatzaufträge that are
			// not applied in gray.
			dr["S"] = za.Applied ? "" : "disabled";
			dr["ANr"] = za.Index;
			dr["Bezeichnung"] = za.Title;
			dr["Menge"] = menge;
			dr["Editable"] = (_currentPos != null && _currentPos.IsCustomInsert) || !za.LockZusatzauftragMengen;
		}
	}

	/// <summary>
	/// Is called, when the Zusatzaufträge change (checkbox checked/unchecked)
	/// </summary>
	private void DataGridViewAuftragOnActiveRowChanged(object? sender, AvaDataGridView.ActiveRowChangedEventArgs e)
	{
		bool indexesHaveChanged = false;
		//We need to check all changed indices
		foreach ((string key, bool? value) in e.ChangedRows)
		{
			//change all global ZAen
			if (_zusatzAuftragCol.Contains(key))
			{
				// A null check state counts as false. Only a real change of Applied marks the grid
				// for a rebuild.
				if (_zusatzAuftragCol[key].Applied != value.GetValueOrDefault())
				{
					_zusatzAuftragCol[key].Applied = value.GetValueOrDefault();
					indexesHaveChanged = true;
				}
			}

			//update whether the hauptauftrag is active or not
			if (key == "H")
			{
				// Toggling the Hauptauftrag alone updates the flag but neither rebuilds the grid
				// nor raises UpdatePositions.
				_hauptauftragActive = value.GetValueOrDefault();
			}
		}

		if (indexesHaveChanged)
		{
			// The rebuild refreshes the gray formatting for the new Applied states before
			// listeners are told about the change.
			SetDataGridViewAuftrag();
			UpdatePositions?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Adds a new zusatzAuftrag to the grid and project.
	/// (Does not propagate to other Projects)
	/// </summary>
	private void buttonNewZa_Click(object? sender, EventArgs e)
	{
		if (_abreData == null)
		{
			return;
		}

		// Takes the lowest number from 1 to 998 whose "000" key is unused, e.g. with 001 and 002
		// taken it picks 3.
		int number = 1;
		for (int i = 1; i < 999; i++)
		{
			if (_zusatzAuftragCol.Contains(i.ToString("000")))
			{
				continue;
			}

			number = i;
			break;
		}

		var newZusatzauftrag = new Zusatzauftrag(number, _abreData.Kenndaten);
		_zusatzAuftragCol.Add(newZusatzauftrag);
		SetDataGridViewAuftrag();
	}

	/// <summary>
	/// Removes a zusatzAuftrag from the grid and project.
	/// (unless this Zusatzauftrag is part of our active abrepunktes, then it is not removed.)
	/// </summary>
	private void buttonDelZa_Click(object? sender, EventArgs e)
	{
		if (_abreData == null)
		{
			return;
		}

		string selectedIndex = dataGridViewAuftrag.SelectedIndex;
		if (string.IsNullOrEmpty(selectedIndex))
		{//Hauptauftrag
			FormUtils.ShowMessageBoxWarning(Resources.ZusatzauftragSelector_HauptauftragCantBeDeleted);
			return;
		}

		if (_zusatzAuftragCol.Contains(selectedIndex))
		{
			// A Zusatzauftrag that is still in use is never removed. countOfUse is passed into the
			// warning text.
			if (!LogicAbreData.CanRemoveZusatzauftrag(_abreData, _zusatzAuftragCol[selectedIndex], out int countOfUse))
			{
				ComponentResourceManager resources = new ComponentResourceManager(typeof(ZusatzauftragSelector));
				FormUtils.ShowMessageBoxWarning(String.Format(resources.GetString("OrderInUse")!, _zusatzAuftragCol[selectedIndex].Number, countOfUse));
				return;
			}

			// Removal only goes ahead after the user confirms with OK.
			if (DialogResult.Cancel == AvaMessageBox.Show(String.Format(Resources.ZusatzauftragSelector_QShouldZusatzauftragXReallyBeDeleted, selectedIndex),
													  ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
			{
				return;
			}

			// The grid is rebuilt after the removal, and only then are listeners told that the
			// positions changed.
			LogicAbreData.RemoveZusatzauftragFromPositions(_abreData, _zusatzAuftragCol[selectedIndex]);
			SetDataGridViewAuftrag();
			UpdatePositions?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Ensures that only Menge fields which are editable can be edited.
	/// This is necessary because all the controls use the same DataTable, which means the readonly property of columns cannot be set.
	/// </summary>
	private void DataGridViewAuftrag_CellBeginEdit(object? sender, DataGridViewCellCancelEventArgs e)
	{
		// Only the Menge column is guarded here. Other columns are left to their own settings.
		if (!dataGridViewAuftrag.IsColIndexOneOfColumns(e.ColumnIndex, "Menge"))
		{
			return;
		}

		if (e.RowIndex < 0 || e.RowIndex >= dataGridViewAuftrag.Rows.Count)
		{
			return;
		}

		object? editable = dataGridViewAuftrag.Rows[e.RowIndex].Cells["Editable"]?.Value;
		// Null or DBNull counts as not editable, so only a stored true permits editing.
		if (editable is not true)
		{
			e.Cancel = true;
		}
	}

	/// <summary>
	/// Sets the new Menge value for all editable positions
	/// </summary>
	private void dataGridViewAuftrag_CellEndEdit(object? sender, DataGridViewCellEventArgs e)
	{
		if (!dataGridViewAuftrag.IsColIndexOneOfColumns(e.ColumnIndex, "Menge"))
		{
			return;
		}

		if (_currentPos == null)
		{
			return;
		}

		if (_currentPos.Menge == null)
		{
			return;
		}

		string zaName = dataGridViewAuftrag.Rows[e.RowIndex].Cells["ANr"].Value?.ToString() ?? "";

		//Find the corresponding ZA or null
		Zusatzauftrag? za = _zusatzAuftragCol.Contains(zaName) ? _zusatzAuftragCol[zaName] : null;
		// A key that matches no Zusatzauftrag, such as "H" or an empty key, selects the
		// Hauptauftrag.
		decimal menge = dataGridViewAuftrag.GetDecimalValue(e.ColumnIndex, e.RowIndex);
		//Set the menge
		foreach (Position pos in _positions.Where(p => EinheitClass.IsSet(p.Einheit)))
		{
			// Writes the value to every position in _positions that has an Einheit set, not only
			// to _currentPos. A null za means the value goes to the Hauptauftrag.
			pos.Menge.SetMenge(MType.Mengenberechnung, menge, cg: za);
		}

		//Also change the value in the data tabel.
		dataGridViewAuftrag[e.ColumnIndex, e.RowIndex].Value = menge;
		UpdatePositions?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Ends edit-mode in the datagrid.
	/// </summary>
	public void LeaveGrid()
	{
		if (dataGridViewAuftrag.IsCurrentCellInEditMode)
		{
			dataGridViewAuftrag.EndEdit();
		}
	}

	/// <summary>
	/// Sets the Menge cells of rows that are not editable to read-only.
	/// </summary>
	private void SetMengeColumnReadOnly()
	{
		//get index of menge column and Editable column
		if (dataGridViewAuftrag.Columns["Menge"] == null || dataGridViewAuftrag.Columns["Editable"] == null)
		{
			return;
		}

		int mengenIndex = dataGridViewAuftrag.Columns["Menge"].Index;
		int editableIndex = dataGridViewAuftrag.Columns["Editable"].Index;
		for (int idx = 0; idx < dataGridViewAuftrag.Rows.Count; idx++)
		{
			// Same rule as in CellBeginEdit: anything but a boxed true makes the Menge cell
			// read-only.
			object? editableObj = dataGridViewAuftrag.Rows[idx].Cells[editableIndex].Value;
			bool editable = editableObj is true;
			dataGridViewAuftrag.Rows[idx].Cells[mengenIndex].ReadOnly = !editable;
		}
	}

	#endregion

	#region Designer

	private System.ComponentModel.IContainer? components = null;
	private AvaDataGridView dataGridViewAuftrag;
	private TableLayoutPanel tableLayoutPanel;
	private AvaButton buttonZaNew;
	private AvaButton buttonZaDelete;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
		dataGridViewAuftrag = new AvaDataGridView();
		tableLayoutPanel = new TableLayoutPanel();
		buttonZaNew = new AvaButton();
		buttonZaDelete = new AvaButton();
		((System.ComponentModel.ISupportInitialize)dataGridViewAuftrag).BeginInit();
		tableLayoutPanel.SuspendLayout();
		SuspendLayout();
		// 
		// dataGridViewAuftrag
		// 
		dataGridViewAuftrag.AllowUserToAddRows = false;
		dataGridViewAuftrag.AllowUserToDeleteRows = false;
		dataGridViewAuftrag.AllowUserToResizeColumns = false;
		dataGridViewAuftrag.AllowUserToResizeRows = false;
		dataGridViewAuftrag.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		dataGridViewAuftrag.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		dataGridViewAuftrag.Dock = DockStyle.Fill;
		dataGridViewAuftrag.EnableCompactMode = false;
		dataGridViewAuftrag.Location = new System.Drawing.Point(0, 0);
		dataGridViewAuftrag.Margin = new Padding(0);
		dataGridViewAuftrag.MultiSelect = false;
		dataGridViewAuftrag.Name = "dataGridViewAuftrag";
		dataGridViewAuftrag.RowHeadersVisible = false;
		tableLayoutPanel.SetRowSpan(dataGridViewAuftrag, 3);
		dataGridViewAuftrag.SelectedIndex = "";
		dataGridViewAuftrag.SelectionMode = AvaSelectionMode.SingleSelection;
		dataGridViewAuftrag.ShowCellToolTips = false;
		dataGridViewAuftrag.Size = new System.Drawing.Size(425, 293);
		dataGridViewAuftrag.TabIndex = 38;
		dataGridViewAuftrag.VirtualMode = true;
		dataGridViewAuftrag.CellBeginEdit += DataGridViewAuftrag_CellBeginEdit;
		dataGridViewAuftrag.CellEndEdit += dataGridViewAuftrag_CellEndEdit;
		// 
		// tableLayoutPanel
		// 
		tableLayoutPanel.ColumnCount = 2;
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
		tableLayoutPanel.Controls.Add(dataGridViewAuftrag, 0, 0);
		tableLayoutPanel.Controls.Add(buttonZaNew, 1, 0);
		tableLayoutPanel.Controls.Add(buttonZaDelete, 1, 1);
		tableLayoutPanel.Dock = DockStyle.Fill;
		tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
		tableLayoutPanel.Name = "tableLayoutPanel";
		tableLayoutPanel.RowCount = 3;
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
		tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
		tableLayoutPanel.Size = new System.Drawing.Size(528, 293);
		tableLayoutPanel.TabIndex = 39;
		// 
		// buttonZaNew
		// 
		buttonZaNew.Location = new System.Drawing.Point(428, 0);
		buttonZaNew.Margin = new Padding(3, 0, 0, 3);
		buttonZaNew.Name = "buttonZaNew";
		buttonZaNew.Anchor = AnchorStyles.Left;
		buttonZaNew.TabIndex = 39;
		buttonZaNew.Text = "ZA neu ..";
		buttonZaNew.UseVisualStyleBackColor = true;
		buttonZaNew.Click += buttonNewZa_Click;
		// 
		// buttonZaDelete
		// 
		buttonZaDelete.Location = new System.Drawing.Point(428, 30);
		buttonZaDelete.Margin = new Padding(3, 3, 0, 3);
		buttonZaDelete.Name = "buttonZaDelete";
		buttonZaDelete.Anchor = AnchorStyles.Left;
		buttonZaDelete.TabIndex = 40;
		buttonZaDelete.Text = "ZA löschen";
		buttonZaDelete.UseVisualStyleBackColor = true;
		buttonZaDelete.Click += buttonDelZa_Click;
		// 
		// ZusatzauftragSelector
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(tableLayoutPanel);
		Margin = new Padding(4, 3, 4, 3);
		Name = "ZusatzauftragSelector";
		Size = new System.Drawing.Size(528, 293);
		((System.ComponentModel.ISupportInitialize)dataGridViewAuftrag).EndInit();
		tableLayoutPanel.ResumeLayout(false);
		ResumeLayout(false);
	}

	#endregion
}
