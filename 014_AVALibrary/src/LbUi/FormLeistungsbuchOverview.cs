/*
 * Lists the Leistungsbuch entries from LogicItemLoad in a read-only single-select grid and lets
 * the user pick, create, edit or delete one, as the selector mode and resource access allow. Edit
 * and delete rights for the selected entry are rechecked through a ResourceEditBinding on every
 * selection change. Create rights for the texts path are rechecked each time the form is
 * activated. Closing with a selection raises FormLpAuswahlUpdate with the chosen entry. The
 * create, edit and delete flows pass their results through UpdatedLb, which registers new entries,
 * refills the grid and reselects.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.OldInternal;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms.VisualStyles;

// ReSharper disable VirtualMemberCallInConstructor
namespace AVALibrary.LbUi;

public partial class FormLeistungsbuchOverview : AvaForm
{
	#region Properties

	/// <summary>
	/// The entry the form is working on; the close, delete, edit, new and update handlers each
	/// overwrite it, so it follows the last action rather than always matching the grid selection.
	/// </summary>
	private Leistungsbuch _currentLb;
	public event EventHandler<EventArgsTyped<Leistungsbuch>> FormLpAuswahlUpdate;

	private ResourceEditBinding _access;
	/// <summary>
	/// Written only by the access callback; the delete and edit handlers recheck it, so a stale
	/// enabled button still does nothing.
	/// </summary>
	private bool _canEditSelected;
	/// <summary>
	/// Written only by the Activated handler after the asynchronous access check finishes.
	/// </summary>
	private bool _canCreate;
	/// <summary>
	/// When null, every entry is shown; otherwise only entries whose Index is in the list.
	/// </summary>
	private readonly List<string> _restriction;
	/// <summary>
	/// Progress window shown during deletion, kept in a field so Dispose can release it.
	/// </summary>
	private LengthyOperation _lengthyOp;
	private readonly ILvManagement _lvm;
	private readonly LbSelector.LbSelectorMode _mode;

	#endregion Properties

	public FormLeistungsbuchOverview(DataControl dc, ILvManagement lvm, Leistungsbuch selectedLb,
		LbSelector.LbSelectorMode mode = LbSelector.LbSelectorMode.Full, List<string> restriction = null) :
		base(dc, "WsFormLeistungsbuchOverview", "20", false)
	{
		_currentLb = selectedLb;
		_restriction = restriction;
		_mode = mode;
		_lvm = lvm;

		InitializeComponent();

		// Captured after InitializeComponent, so the read-only suffix is always appended to the
		// designer title instead of piling up on each refresh.
		var title = Text;
		InitDataGridView();
		_access = new ResourceEditBinding(this,
			() =>
			{
				// A local entry, or no selection, yields no targets; otherwise the check covers
				// modifying the entry's folder and deleting its LBInfo file inside that folder.
				var selected = LogicItemLoad.GetLeistungsbuch(dataGridView.SelectedIndex, _lvm, false);
				if (selected != null && !selected.IsLocalLb())
					return
					[
						new ResourceTarget(selected.Path, ResourceOperation.Modify, true),
						new ResourceTarget(Path.Combine(selected.Path, $"_{selected.Nummer}.LBInfo"),
							ResourceOperation.Delete, false)
					];
				return [];
			}, allowed =>
			{
				// Select mode keeps edit and delete off whatever the access result is.
				_canEditSelected = allowed && _mode != LbSelector.LbSelectorMode.Select;
				buttonDelete.Enabled = buttonEdit.Enabled = _canEditSelected;
				Text = title + (allowed
					? ""
					: new ComponentResourceManager(typeof(FormLeistungsbuchOverview)).GetString("DirectoryReadOnly"));
			});
		dataGridView.SelectionChanged += (_, _) => { _access.RefreshAsync(); };
		Activated += async (_, _) =>
		{
			var access =
				await ResourceAccess.Shared.CheckAsync(Dc.ConfigSys.PathTexts, ResourceOperation.Modify, true);
			// The await can outlast the form, so a form closed meanwhile is left untouched.
			if (IsDisposed)
				return;
			_canCreate = access.CanAttempt && _mode != LbSelector.LbSelectorMode.Select;
			buttonNewLb.Enabled = _canCreate;
		};
	}

	#region Logic event callback functions

	private void FormLeistungsbuchOverview_Load(object sender, EventArgs e)
	{
		// The initial entry is selected by its number, so it must be among the rows just filled,
		// which the restriction can exclude.
		FillDataGrid();
		dataGridView.SelectedIndex = _currentLb != null ? _currentLb.Nummer : "";
		// Buttons start disabled; the asynchronous access checks enable them later if allowed.
		buttonNewLb.Enabled = buttonDelete.Enabled = buttonEdit.Enabled = false;
		_access.RefreshAsync();

		if (_mode == LbSelector.LbSelectorMode.ReadOnly || _mode == LbSelector.LbSelectorMode.ReadOnlyWithText)
		{
			buttonOk.Text = Resources.ButtonClose;
		}

		if (_mode == LbSelector.LbSelectorMode.Select)
		{
			buttonNewLb.Enabled = buttonDelete.Enabled = buttonEdit.Enabled = false;
		}
	}

	private void FormLeistungsbuchOverview_FormClosing(object sender, FormClosingEventArgs e)
	{
		// No result is reported in read-only modes, without a current cell or on Cancel; otherwise
		// the grid's current row decides the returned entry.
		if (_mode is LbSelector.LbSelectorMode.ReadOnly or LbSelector.LbSelectorMode.ReadOnlyWithText ||
		    dataGridView.CurrentCell == null || DialogResult == DialogResult.Cancel) return;
		var lbNummer = dataGridView.GetSafeCellStringValue("LB", dataGridView.CurrentCell.RowIndex);
		_currentLb = LogicItemLoad.GetLeistungsbuch(lbNummer, _lvm, false);
		FormLpAuswahlUpdate?.Invoke(this, new EventArgsTyped<Leistungsbuch>(_currentLb));
	}

	private void InitDataGridView()
	{
		dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
		// These column names are the keys SetRow writes and GetSafeCellStringValue reads, so they
		// must stay in step.
		dataGridView.InitDataColumns("LB", "Bezeichnung", "Norm", "Kennung", "Version");
		dataGridView.SetColumn("LB", Resources.FormLeistungsbuchOverview_ColLb, AvaDataType.Text, ["W7"]);
		dataGridView.SetColumn("Bezeichnung", Resources.FormLeistungsbuchOverview_ColBezeichnung, AvaDataType.Text, 60, true);
		dataGridView.SetColumn("Norm", Resources.FormLeistungsbuchOverview_ColNorm, AvaDataType.Text,
			["ÖNorm A2063", "ÖNorm B2062"]);
		dataGridView.SetColumn("Kennung", Resources.FormLeistungsbuchOverview_ColKennung, AvaDataType.Text, 70);
		dataGridView.SetColumn("Version", Resources.FormLeistungsbuchOverview_ColVersion, AvaDataType.Text, 70);
		dataGridView.AdjustSmallColumnHeaders("LB");
		dataGridView.SetSingleSelect("LB", true);
	}

	private void FillDataGrid()
	{
		dataGridView.DataTable.Rows.Clear();
		var currentLb = LogicItemLoad.GetCurrentLeistungsbuchCol(_lvm, true);
		// The Kennung column is widened to the widest text of all loaded entries, including ones
		// the restriction hides, but never below 70.
		dataGridView.SetColumn("Kennung", Resources.FormLeistungsbuchOverview_ColKennung, AvaDataType.Text,
			Math.Max(70, PrintUtils.GetStringLengthDisplay(currentLb.Select(lb => lb.Kenndaten.ToKennungVersion()).ToArray(),
				Dc.ConfigPrg.UiP.FMainWindow.Font)), false, true, true, true);
		foreach (var leistungsbuch in currentLb)
		{
			if (_restriction is not null && !_restriction.Contains(leistungsbuch.Index))
			{
				continue;
			}

			var dr = dataGridView.DataTable.NewRow();
			SetRow(dr, leistungsbuch);
			dataGridView.DataTable.Rows.Add(dr);
		}
	}

	private static void SetRow(DataRow dr, Leistungsbuch lb)
	{
		dr["LB"] = lb.Nummer;
		dr["Bezeichnung"] = lb.Kenndaten.Bezeichnung;
		dr["Norm"] = lb.BasedOnNorm.ToString();
		dr["Kennung"] = lb.Kenndaten.ToKennungVersion();
		// An invalid version date leaves the cell empty.
		dr["Version"] = lb.Kenndaten.VersionsDatum.IsValid() ? lb.Kenndaten.VersionsDatum.ToDateString6("/") : "";
	}

	private void buttonOk_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.OK;
		Close();
	}

	private void dataGridViewLbs_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
	{
		DialogResult = DialogResult.OK;
		Close();
	}

	/// <summary>
	/// Asks for confirmation, disables the form and runs DeleteLb off the UI thread with a progress
	/// window, then reports the outcome.
	/// </summary>
	private async void buttonDelete_Click(object sender, EventArgs e)
	{
		if (!_canEditSelected)
			return;

		var lbNummer = dataGridView.GetSafeCellStringValue("LB", dataGridView.CurrentCell.RowIndex);
		_currentLb = LogicItemLoad.GetLeistungsbuch(lbNummer, _lvm, false);
		if (_currentLb == null)
		{
			return;
		}

		var message =
			AvaMessageBox.Show(string.Format(Resources.FormLbOverview_ConfirmRemoveLb, _currentLb.Nummer),
				ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		if (message == DialogResult.No) return;
		var ae = new AvaError(Resources.FormLeistungsbuchOverview_DeleteLb);
		_lengthyOp = new LengthyOperation(Dc, ae, "");
		Enabled = false;
		_lengthyOp.Show();
		var result = await Task.Run(() => DeleteLb(_lvm, ae));
		_lengthyOp.Close();
		Enabled = true;
		if (result)
		{
			ae.ShowReportConfirmationOrError(Dc, Resources.FormLeistungsbuchOverview_DeleteLbSuccessful,
				Resources.FormLeistungsbuchOverview_DeleteLbError);
			FillDataGrid();
			// If the deleted entry was the project's selected one, UpdatedLb receives null, so
			// nothing is reselected; otherwise the project's selection is restored.
			UpdatedLb(sender,
				new EventArgsTyped<Leistungsbuch>(_currentLb != Dc.Project.SelectedLb ? Dc.Project.SelectedLb : null));
			FormLpAuswahlUpdate?.Invoke(this, new EventArgsTyped<Leistungsbuch>(_currentLb));
		}
		else
		{
			ae.ShowReportWhenError(Dc, Resources.FormLeistungsbuchOverview_DeleteLbError);
		}
	}

	private void buttonEdit_Click(object sender, EventArgs e)
	{
		if (!_canEditSelected)
			return;

		_currentLb = LogicItemLoad.GetLeistungsbuch(dataGridView.SelectedIndex, _lvm, false);
		var lbAction = FormLeistungsbuch.FormLbActionMode.None;
		// Official entries need a confirmation when editing standard entries is disabled;
		// answering No leaves the mode at None and the dialog never opens.
		if (_currentLb.IsOfficialLb() && !Dc.ConfigPrg.EnableEditStandardLb)
		{
			var mess = AvaMessageBox.Show(Resources.FormLeistungsbuchOverview_CantFreelyEditOfficalLbConfirmRestriction,
				ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (mess == DialogResult.Yes) lbAction = FormLeistungsbuch.FormLbActionMode.Edit;
		}
		else
		{
			lbAction = FormLeistungsbuch.FormLbActionMode.Edit;
		}

		if (lbAction == FormLeistungsbuch.FormLbActionMode.None) return;
		// Passed by ref, so the edit dialog can replace the entry this form holds.
		using var lbForm = new FormLeistungsbuch(Dc, _lvm, ref _currentLb, lbAction);
		lbForm.UpdatedLeistungsbuch += UpdatedLb;
		lbForm.ShowDialog();
		// Unsubscribed once the modal dialog returns, so the disposed dialog no longer calls back.
		lbForm.UpdatedLeistungsbuch -= UpdatedLb;
	}

	private void FormLbOnAddedLeistungsbuch(object sender, EventArgsTyped<Leistungsbuch> e)
	{
		FillDataGrid();
		UpdatedLb(sender, e);
	}

	private void buttonNewLb_Click(object sender, EventArgs e)
	{
		if (!_canCreate)
			return;

		// With a current row, the new entry copies it but gets an empty LgUlg group collection;
		// otherwise it starts blank at the texts path.
		_currentLb = null;
		if (dataGridView.CurrentCell != null)
		{
			var lbNummer = dataGridView.GetSafeCellStringValue("LB", dataGridView.CurrentCell.RowIndex);
			_currentLb = LogicItemLoad.GetLeistungsbuch(lbNummer, _lvm, false);
		}

		var lb = new Leistungsbuch(Dc.ConfigSys.PathTexts);
		if (_currentLb is not null)
			lb = new Leistungsbuch(_currentLb) { MemberLgUlg = new LgUlgGroupCollection() };
		using var lbForm = new FormLeistungsbuch(Dc, _lvm, ref lb, FormLeistungsbuch.FormLbActionMode.New);
		lbForm.AddedLeistungsbuch += FormLbOnAddedLeistungsbuch;
		lbForm.ShowDialog();
	}

	/// <summary>
	/// Makes e.Value current; an entry missing from the loaded collection is registered first,
	/// either in the local list or in the global dictionary, the latter rewriting LB.DEF when
	/// old-format saving is on.
	/// </summary>
	private void UpdatedLb(object sender, EventArgsTyped<Leistungsbuch> e)
	{
		_currentLb = e.Value;
		var currentLb = LogicItemLoad.GetCurrentLeistungsbuchCol(_lvm, true);
		if (_currentLb is not null && !currentLb.Contains(_currentLb))
		{
			if (_currentLb.IsLocalLb())
				_lvm.LocalLBs.Add(_currentLb);
			else
			{
				Globals.LbDictionary.Add(_currentLb);
				if (Dc.ConfigPrg.SaveTexteInOldFormat)
				{
					var ae = new AvaError(Resources.FormLeistungsbuchOverview_WriteLbInfo);
					WriteOldSaves.WriteGeneralLbdef(Path.Combine(Dc.ConfigSys.PathTexts, "LB.DEF"), ae);
					ae.ShowReportWhenError(Dc, Resources.FormLeistungsbuchOverview_WriteLBDefError);
				}
			}

			var dr = dataGridView.DataTable.NewRow();
			SetRow(dr, _currentLb);
			dataGridView.DataTable.Rows.Add(dr);
		}

		// Rebuilds the grid from the collection, then reselects by number, or clears the selection
		// for null.
		FillDataGrid();
		dataGridView.SelectedIndex = _currentLb != null ? _currentLb.Nummer : "";
		// Handle for updated working Lb
		if (Dc.Project.SelectedLb == _currentLb)
			FormLpAuswahlUpdate?.Invoke(this, new EventArgsTyped<Leistungsbuch>(_currentLb));
	}

	/// <summary>
	/// Validation failures stop the deletion before anything is removed.
	/// </summary>
	private async Task<bool> DeleteLb(ILvManagement lvm, AvaError ae)
	{
		if (!LogicItemDelete.ValidateLbDeletion(lvm, _currentLb, ae))
		{
			return false;
		}

		await LogicItemDelete.DeleteLeistungsbuch(Dc, lvm, _currentLb, ae);
		// A deletion that finishes with warnings also returns false, so the caller shows the error
		// report.
		return ae.IsSuccessful(false) && !ae.HasWarning();
	}

	#endregion Logic event callback functions

	/// <summary>
	/// Releases the designer components and the progress window together with the form.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			components?.Dispose();
			_lengthyOp?.Dispose();
		}

		base.Dispose(disposing);
	}

}
