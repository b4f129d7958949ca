/*
 * Edits a set of tax items on a working copy in a ten-row grid and lets the user choose an active
 * tax. The constructor copies the caller's collection into _taxesWork. Load fills the grid, and
 * each row index equals a tax Id. Cell edits are validated and either written into the working
 * copy or undone in the row. When the form closes with OK or a confirmed save, CommitData refills
 * the caller's collection in place, raises UpdateTaxList and UpdatePosition, and writes the chosen
 * Id back to the position (position mode) and to Dc.SelectedTaxId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;
using AvaMessageBox = LanbeVio.UiControls.AvaMessageBox;

namespace AVALibrary.General;

/// <summary>
/// Taxrate (project - position, part of)
/// </summary>
public class FormTaxRate : AvaForm
{
	private readonly Position _p;
	private readonly PositionCollection _positions;
	private readonly Mode _mode; // Calling mode ProjectTax: calling from accecory PositionTax: calling from position
	private readonly TaxCollection _taxes;
	/// <summary>
	/// Holds every edit; _taxes is left untouched until CommitData, so comparing the two gives
	/// IsDirty.
	/// </summary>
	private readonly TaxCollection _taxesWork;
	/// <summary>
	/// This row is shown bold and is committed to Dc.SelectedTaxId; closing with a commit requires
	/// it to name a non-empty tax.
	/// </summary>
	private int _selectedTaxId; // selected TaxId for document
	private int _currentTaxId; //actual TaxId
	/// <summary>
	/// The grid always has exactly this many rows, and SetDataGrid indexes rows by tax Id, so each
	/// Id in the collection must lie in 0..9.
	/// </summary>
	private readonly int _maxNrTaxes = 10; // Nr of Taxes
	private IContainer components;
	private AvaDataGridView dataGridView;
	private TableLayoutPanel tableLayoutPanel1;
	private TableLayoutPanel tableLayoutPanel2;
	private AvaButton buttonOk;
	private AvaButton buttonCancel;
	private AvaButton buttonSetActive;
	public event EventHandler UpdateTaxList;
	public event EventHandler<EventArgsTyped<PositionCollection>> UpdatePosition;
	/// <summary>
	/// Zeigt Aenderungen an _taxesWork an
	/// </summary>
	private bool IsDirty => !_taxes.IsEqual(_taxesWork);

	/// <summary>
	/// Passing no position selects ProjectTax mode. _taxes keeps the caller's instance, so a later
	/// commit changes the caller's collection itself.
	/// </summary>
	public FormTaxRate(DataControl dc, PositionCollection positions, ref TaxCollection taxes, Position p = null)
		: base(dc, "WsFormTaxEingabe", "135", false)
	{
		InitializeComponent();
		_mode = p == null ? Mode.ProjectTax : Mode.PositionTax;
		_positions = positions;
		_taxes = taxes;
		// The copy lets Cancel or No discard edits without touching the caller's collection.
		_taxesWork = (TaxCollection)taxes.ItemCopy();
		_selectedTaxId = dc.SelectedTaxId;
		_p = p;
	}

	/// <summary>
	/// The columns must exist before SetDataGrid adds rows. The initial row is the position's
	/// TaxId, otherwise the first working tax, otherwise 0.
	/// </summary>
	private void FormTaxRate_Load(object sender, EventArgs e)
	{
		InitDataGridView();
		buttonOk.Text = _mode == Mode.PositionTax ? "Auswählen" : "Okay";
		SetDataGrid();
		_currentTaxId = 0;
		// select actual Tax, if mode == PositionTax: actual positionTax else: selectedTax
		if (_p != null)
		{
			_currentTaxId = _p.TaxId;
		}
		else if(_taxesWork.Count > 0)
		{
			_currentTaxId = _taxesWork.First().Id;
		}
		dataGridView.SelectedIndex = _currentTaxId.ToString();
	}

	// init dataGridView
	private void InitDataGridView()
	{
		dataGridView.InitDataTable((ParamsUi)Dc.ConfigPrg.UiP);
		dataGridView.InitDataColumns(
			["Nr", "Bezeichnung", "Steuersatz".AsDecimal()]);
		dataGridView.SetColumn("Nr", Resources.FormTaxRate_ColNr, AvaDataType._String, 30, false, true, true, false);
		dataGridView.SetColumn("Bezeichnung", Resources.FormTaxRate_ColBezeichnung, AvaDataType._String, 200, true, false, true, false);
		dataGridView.SetColumn("Steuersatz", Resources.FormTaxRate_ColSteuersatz, AvaDataType._Decimal, 80, false, false, true, false);
		dataGridView.SetSingleSelect("Nr", true);
		dataGridView.CellJumpInfo = new Dictionary<string, EditCellJumpInfo>
		{
			{
				"Bezeichnung", new EditCellJumpInfo("Bezeichnung", "Steuersatz", false, "Nr")
			},
			{
				"Steuersatz", new EditCellJumpInfo("Steuersatz", "Bezeichnung", true, "Nr")
			}
		};
	}

	// showing data
	private void SetDataGrid()
	{
		// The grid's user state is stored and restored around the rebuild, so repainting after
		// SetActiveTaxPart keeps it.
		dataGridView.StoreUserState(AvaDataGridUserState.RMode.AllButRowPosition);
		dataGridView.DataTable.Rows.Clear();
		//('_maxNrTaxes' possible)
		for (int i = 0; i < _maxNrTaxes; i++)
		{
			DataRow dr = dataGridView.DataTable.NewRow();
			TaxItem tax = new(i.ToString(), null, null);
			SetRow(dr, tax);
			dataGridView.DataTable.Rows.Add(dr);
		}
		foreach (TaxItem tax in _taxesWork)
		{
			dataGridView.DataTable.Rows[tax.Id]["Bezeichnung"] = tax.Caption;
			dataGridView.DataTable.Rows[tax.Id]["Steuersatz"] = tax.Value;
		}
		dataGridView.RestoreUserState(null);
	}

	// row settings
	private static void SetRow(DataRow dr, TaxItem t)
	{
		dr.BeginEdit();
		dr["Nr"] = t.Id;
		// The rate is written only together with a non-empty caption.
		if (!string.IsNullOrEmpty(t.Caption))
		{
			dr["Bezeichnung"] = t.Caption;
			dr["Steuersatz"] = t.Value;
		}
		dr.EndEdit();
	}

	// makes tax of row Nr (i.index) in _taxesWork the active tax (TaxId in _dc = rowIndex)
	private void SetActiveTaxPart(int rowIndex)
	{
		// check valid index
		if (!_taxesWork.Contains(rowIndex.ToString()) || _taxesWork[rowIndex.ToString()].IsEmpty())
		{
			FormUtils.ShowMessageBoxWarning("Aktiver Steueranteil kann nicht auf Leereintrag gesetzt werden");
			return;
		}
		_selectedTaxId = rowIndex;
		SetDataGrid();
	}

	// if open, check for dirty, commit if necessary
	private void FormTaxRate_FormClosing(object sender, FormClosingEventArgs e)
	{
		// Taxproject: Dialogresult ok/cancel, else shows 'save changes' if dirty
		if (DialogResult != DialogResult.OK)
		{
			if (!IsDirty)
			{
				return;
			}
			// nicht OK
			DialogResult dr = AvaMessageBox.Show(Resources.DefaultQSaveChanges,
				ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
			if (dr == DialogResult.Cancel)
			{
				e.Cancel = true;
				return;
			}
			if (dr == DialogResult.No)
			{
				return;
			}
		}
		// This check runs for OK and Yes alike, so an empty active tax blocks closing until the
		// user picks another tax or discards the changes.
		if (!_taxesWork.Contains(_selectedTaxId.ToString()) || _taxesWork[_selectedTaxId.ToString()].IsEmpty())
		{
			FormUtils.ShowMessageBoxError("Aktiver Steueranteil kann nicht auf Leereintrag gesetzt werden");
			e.Cancel = true;
			return;
		}
		// commit
		CommitData();
		// In project mode _p is null, so listeners receive a collection holding one null entry.
		UpdatePosition?.Invoke(this, new EventArgsTyped<PositionCollection>([_p]));
	}

	//makes TaxId of dataGridview.SelectedIndex the TaxId of _p
	private void buttonOK_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.OK;
		Close();
	}

	// commits data - onclosed
	private void CommitData()
	{
		// Clearing and refilling keeps the caller's reference valid, rather than replacing the
		// collection.
		_taxes.Clear();
		foreach (TaxItem tax in _taxesWork)
		{
			_taxes.Add(tax);
		}
		UpdateTaxList?.Invoke(this, EventArgs.Empty);
		// one way is commiting of _p (Steuer-Combobox), other is to commit Dc.SelectedTaxId (Steuer-Textbox)
		// commits _p
		if (_mode == Mode.PositionTax)
		{
			// A selected row with no matching tax sets the position's TaxId to 0.
			_p.TaxId = _taxes.Contains(dataGridView.SelectedIndex)
				? ConvertUtils.StringToInt(dataGridView.SelectedIndex, null)
				: 0;
		}
		// commits Dc.SelectedTaxId
		Dc.SelectedTaxId = this._selectedTaxId;
	}

	// new value in cell is validated
	private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
	{
		// Rows map one-to-one to tax Ids, so the row index is also the working-copy key.
		string setKey = e.RowIndex.ToString();
		// init ErrorReport
		AvaError error = new("Eingabe überprüfen");
		DataGridViewRow row = dataGridView.Rows[e.RowIndex];
		TaxItem editTax = new(row.Cells["Nr"].Value.ToString()!,
			row.Cells["Bezeichnung"].Value.ToString(),
			row.Cells["Steuersatz"].Value.ToString()!);
		// Emptying a row removes that tax only if CanRemoveTax reports no problem. Otherwise the
		// row is refilled from the working copy. A row that was already empty is simply ignored.
		if (editTax.IsEmpty())
		{
			// remove (if exists) when empty
			if (_taxesWork.Contains(editTax.Index))
			{
				error.ErrorList.Add(LogicProject.CanRemoveTax(_positions, editTax));
				if (error.ShowReportWhenError(Dc, "Fehler beim Löschen des Steueranteils", false))
				{
					_taxesWork.Remove(editTax.Index);
				}
				else
				{
					dataGridView.DataTable.Rows[e.RowIndex]["Bezeichnung"] = _taxesWork.Contains(setKey) ? _taxesWork[setKey].Caption : null;
					dataGridView.DataTable.Rows[e.RowIndex]["Steuersatz"] = _taxesWork.Contains(setKey) ? _taxesWork[setKey].Value : 0;
				}
			}
			return;
		}
		// Only whole-number rates pass this check: 7.5 truncates to 7 and adds the error, while 19
		// does not.
		if (editTax.Value != decimal.Truncate(editTax.Value))
		{
			ComponentResourceManager resources = new(typeof(FormTaxRate));
			error.ErrorList.Add(new ValidationError(resources.GetString("TaxRateWholeNumberError")!,
				resources.GetString("TaxRateErrorTitle"), ErrorType.Information, null));
		}
		error.ErrorList.Add(Validator.CheckTaxValue(editTax));
		if (error.ShowReportWhenError(Dc, "Fehler beim Bearbeiten des Steueranteils", false))
		{
			_taxesWork[editTax.Index] = editTax;
		}
		else
		{
			// A rejected edit restores the previous caption and rate. For a key with no tax, it
			// resets the caption to null and the rate to 0.
			dataGridView.DataTable.Rows[e.RowIndex]["Bezeichnung"] = _taxesWork.Contains(setKey) ? _taxesWork[setKey].Caption : null;
			dataGridView.DataTable.Rows[e.RowIndex]["Steuersatz"] = _taxesWork.Contains(setKey) ? _taxesWork[setKey].Value : 0;
			return;
		}
	}

	// double click makes the tax of the row the active tax part
	private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e) =>
		SetActiveTaxPart(e.RowIndex);

	// shows bold font in selected row (active tax part)
	private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
	{
		// Matching is by row index, which equals the tax Id.
		if (e.RowIndex == _selectedTaxId)
		{
			e.CellStyle.Font = new System.Drawing.Font(e.CellStyle.Font, System.Drawing.FontStyle.Bold);
		}
	}

	// Button SetActive
	private void buttonSetActive_Click(object sender, EventArgs e) =>
        SetActiveTaxPart(dataGridView.SelectedRowIndex);

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Lays out the grid above a button row, with Set Active on the left and OK and Cancel on the
	/// right. It wires the grid events and the form's Load and FormClosing events.
	/// </summary>
	private void InitializeComponent()
	{
		dataGridView = new AvaDataGridView();
		tableLayoutPanel1 = new TableLayoutPanel();
		tableLayoutPanel2 = new TableLayoutPanel();
		buttonOk = new AvaButton();
		buttonCancel = new AvaButton();
		buttonSetActive = new AvaButton();
		((ISupportInitialize)dataGridView).BeginInit();
		tableLayoutPanel1.SuspendLayout();
		tableLayoutPanel2.SuspendLayout();
		SuspendLayout();
		//
		// dataGridView
		//
		dataGridView.AllowUserToAddRows = false;
		dataGridView.AllowUserToDeleteRows = false;
		dataGridView.AllowUserToResizeRows = false;
		dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		dataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
		dataGridView.BorderStyle = BorderStyle.None;
		dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		dataGridView.Dock = DockStyle.Fill;
		dataGridView.EnableCompactMode = false;
		dataGridView.Location = new System.Drawing.Point(3, 3);
		dataGridView.MultiSelect = false;
		dataGridView.Name = "dataGridView";
		dataGridView.RowHeadersVisible = false;
		dataGridView.RowTemplate.Height = 24;
		dataGridView.SelectedIndex = "";
		dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
		dataGridView.ShowCellToolTips = false;
		dataGridView.Size = new System.Drawing.Size(323, 267);
		dataGridView.TabIndex = 0;
		dataGridView.VirtualMode = true;
		dataGridView.CellDoubleClick += dataGridView_CellDoubleClick;
		dataGridView.CellEndEdit += dataGridView_CellEndEdit;
		dataGridView.CellFormatting += dataGridView_CellFormatting;
		//
		// tableLayoutPanel1
		//
		tableLayoutPanel1.ColumnCount = 1;
		tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		tableLayoutPanel1.Controls.Add(dataGridView, 0, 0);
		tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 1);
		tableLayoutPanel1.Dock = DockStyle.Fill;
		tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
		tableLayoutPanel1.Name = "tableLayoutPanel1";
		tableLayoutPanel1.RowCount = 2;
		tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
		tableLayoutPanel1.Size = new System.Drawing.Size(329, 303);
		tableLayoutPanel1.TabIndex = 1;
		//
		// tableLayoutPanel2
		//
		tableLayoutPanel2.AutoSize = true;
		tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		tableLayoutPanel2.ColumnCount = 3;
		tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
		tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
		tableLayoutPanel2.Controls.Add(buttonOk, 1, 0);
		tableLayoutPanel2.Controls.Add(buttonCancel, 2, 0);
		tableLayoutPanel2.Controls.Add(buttonSetActive, 0, 0);
		tableLayoutPanel2.Dock = DockStyle.Fill;
		tableLayoutPanel2.Location = new System.Drawing.Point(0, 273);
		tableLayoutPanel2.Margin = new Padding(0);
		tableLayoutPanel2.Name = "tableLayoutPanel2";
		tableLayoutPanel2.RowCount = 1;
		tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		tableLayoutPanel2.Size = new System.Drawing.Size(329, 30);
		tableLayoutPanel2.TabIndex = 1;
		//
		// buttonOk
		//
		buttonOk.DialogResult = DialogResult.OK;
		buttonOk.Location = new System.Drawing.Point(120, 2);
		buttonOk.Margin = new Padding(3, 2, 3, 2);
		buttonOk.Name = "buttonOk";
		buttonOk.Anchor = AnchorStyles.Left;
		buttonOk.TabIndex = 0;
		buttonOk.Text = "Okay";
		buttonOk.UseVisualStyleBackColor = true;
		buttonOk.Click += buttonOK_Click;
		//
		// buttonCancel
		//
		buttonCancel.DialogResult = DialogResult.Cancel;
		buttonCancel.Location = new System.Drawing.Point(226, 2);
		buttonCancel.Margin = new Padding(3, 2, 3, 2);
		buttonCancel.Name = "buttonCancel";
		buttonCancel.Anchor = AnchorStyles.Left;
		buttonCancel.TabIndex = 1;
		buttonCancel.Text = "Abbrechen";
		buttonCancel.UseVisualStyleBackColor = true;
		//
		// buttonSetActive
		//
		buttonSetActive.Location = new System.Drawing.Point(3, 2);
		buttonSetActive.Margin = new Padding(3, 2, 3, 2);
		buttonSetActive.Name = "buttonSetActive";
		buttonSetActive.Anchor = AnchorStyles.Left;
		buttonSetActive.TabIndex = 2;
		buttonSetActive.Text = "Aktiv setzen";
		buttonSetActive.UseVisualStyleBackColor = true;
		buttonSetActive.Click += buttonSetActive_Click;
		//
		// FormTaxRate
		//
		AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(329, 303);
		Controls.Add(tableLayoutPanel1);
		Font = new System.Drawing.Font("Segoe UI", 9.5f);
		MinimumSize = new System.Drawing.Size(345, 342);
		Name = "FormTaxRate";
		Text = "Steuersatz-Optionen";
		FormClosing += FormTaxRate_FormClosing;
		Load += FormTaxRate_Load;
		((ISupportInitialize)dataGridView).EndInit();
		tableLayoutPanel1.ResumeLayout(false);
		tableLayoutPanel2.ResumeLayout(false);
		ResumeLayout(false);
	}

	/// <summary>
	/// ProjectTax applies when no position was passed, and PositionTax when one was.
	/// </summary>
	private enum Mode
	{
		ProjectTax,
		PositionTax
	}
}
