/*
 * Imports a data-exchange file into the billing data held by the DataControl, working on an object
 * obtained from TryCreateImportCopy of Dc.AbreData rather than on Dc.AbreData itself. Load opens
 * the file, builds an importer and runs its pre-import, then SetForm picks default targets: main
 * or supplementary order, new or existing project, and whether quantities are added or updated. OK
 * builds the importer on the UI thread, runs the import on a worker task, and hands over to
 * ImportDone. ImportDone snapshots the Dc state and restores it unless CompleteImport sets the
 * committed flag. After a commit a fresh copy of Dc.AbreData becomes the working copy, and a
 * pending map of supplementary orders can chain further imports through LoadNextZusatzauftrag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.External;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.FileOperations.Dtr.Gaeb;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Xml;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using AVAAbrechnung.Logics;
using AVAAbrechnung.UiControls;
using AVALibrary.ExchangeUi;
using AVALibrary.Selectors;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LvType = LanbeVio.DataTypes.Project.Enums.LvType;

namespace AVAAbrechnung.ImportExport
{
	public class FormLvImportAbre : AvaForm
	{
		/// <summary>
		/// Raised after Dc.AbreData has been replaced by the imported data, and at most once more
		/// if a later step fails after the commit.
		/// </summary>
		public event EventHandler UpdateFormMain;
		/// <summary>
		/// Raised when an LV import leaves the committed data without a current Az.
		/// </summary>
		public event EventHandler CreateFirstAz;

		/// <summary>
		/// Mapping step for GAEB XML imports, called with the importer's project and GAEB object
		/// before the merge. If it is null the import stops with a warning, and if it returns false
		/// the import is abandoned and rolled back.
		/// </summary>
		public Func<LvProjectData, GAEB, bool> PrepareGaebImport { get; set; }

		private LvImporter _lvImporter;
		private readonly IAbrechnungCommands _abrechnung;
		/// <summary>
		/// Working copy that the import changes. On commit it becomes Dc.AbreData and is then
		/// replaced by a new copy. If the copy cannot be created it is an empty AbreProjectData and
		/// the form closes on Load.
		/// </summary>
		private AbreProjectData _abreData;
		private ImportParams _importParams;
		/// <summary>
		/// Task that buttonOK_Click is awaiting. While it is not completed, Cancel and FormClosing
		/// cancel the import instead of closing the form.
		/// </summary>
		private Task _importTask;
		/// <summary>
		/// True only during Load, so that InitImporter does not show the Excel mapping dialog
		/// before the form is visible.
		/// </summary>
		private bool _formIsLoading;
		/// <summary>
		/// Records whether UpdateFormMain already ran after a commit, so the failure path in
		/// ImportDone raises it at most once.
		/// </summary>
		private bool _mainViewUpdated;
		/// <summary>
		/// Set by Cancel while the import task runs. A later FormClosing that finds the task
		/// finished swallows one close request and resets the flag.
		/// </summary>
		private bool _cancelClose;

		/// <summary>
		/// Collects errors and progress for the running import. Its progress goes to
		/// ProgressChanged, and its Cts/Ct carry cancellation into the worker task.
		/// </summary>
		private AvaError _ae;
		/// <summary>
		/// Supplementary order selected as the target. Its Index is used to find the matching order
		/// again in each new working copy.
		/// </summary>
		private Zusatzauftrag _currentZa;
		/// <summary>
		///   reording to the identification it will be cleared after import
		/// </summary>
		private Dictionary<int, SortedDictionary<string, ZusatzauftragsInfo.Status>> _zaImportMap;
		/// <summary>
		/// True only when the map exists and has entries. The first key is the number of the next
		/// supplementary order to import, and its inner dictionary maps position index to billing
		/// status.
		/// </summary>
		private bool ZaImportMode => _zaImportMap is { Count: > 0 };
		/// <summary>
		/// Set once the form must not run another import, either because the working copy could not
		/// be made or because a committed import failed afterwards. buttonOK_Click and the end of
		/// the click check it.
		/// </summary>
		private bool _importTerminated;
		/// <summary>
		/// Errors from creating the working copy. They are copied into _ae before every OK and
		/// file-change click, so a failed copy blocks any import.
		/// </summary>
		private readonly AvaError _copyDiagnostics = new(@"Arbeitskopie der Abrechnung");

		private System.ComponentModel.IContainer components = null;
		private AvaButton buttonErrorReport;
		private AbisTextBox textBoxErrorProtocol;
		private StatusStrip statusStripLvImport;
		private ToolStripProgressBar toolStripProgressBar;
		private ToolStripStatusLabel toolStripStatusLabel;
		private GroupBox groupBoxProject;
		private RadioButton radioButtonInsertInExistingProject;
		private RadioButton radioButtonNewProject;
		private AvaButton buttonOK;
		private AvaButton buttonCancel;
		private GroupBox groupBoxMenge;
		private RadioButton radioButtonUpdateMenge;
		private RadioButton radioButtonAddMenge;
		private OpenFileDialog openFileDialog;
		private ShortInfoDtr shortInfoDisplay;
		private TableLayoutPanel tableLayoutPanel;
		private TableLayoutPanel tableLayoutPanelaActionBar;
		private TableLayoutPanel tableLayoutPanelOptions;
		private GroupBox groupBoxAuftrag;
		private TableLayoutPanel tableLayoutPanelAuftrag;
		private FolderBrowserDialog folderBrowserDialog;
		private ComboBoxZusatzauftrag comboBoxZusatzauftrag;
		private RadioButton radioButtonZusatzauftrag;
		private RadioButton radioButtonHauptauftrag;

		public FormLvImportAbre(DataControl dc, DataExchangeFileFormat norm, string file, IAbrechnungCommands abrechnung = null)
		: base(dc)
		{
			InitializeComponent();
			_abrechnung = abrechnung;
			// Kept invisible until Load has opened the file and set up the controls.
			Opacity = 0;
			// Falls back to an empty data set so the constructor can finish. Load then sees the
			// failed diagnostics and closes the form.
			if (!dc.AbreData.TryCreateImportCopy(_copyDiagnostics, out _abreData))
				_abreData = new AbreProjectData();
			InitForm(dc, norm, file);
		}

		private void InitForm(DataControl dc, DataExchangeFileFormat norm, string file)
		{
			_importTask = null;
			_importParams = ImportParams.InitImportParams(dc, _abreData.Positions, norm);
			// The bidder comes from the price comparison's current bidder when bidders are
			// inserted into it, otherwise from the project's local bidder.
			_importParams.SelectedBieter = _importParams.InsertBieterToSpiegel ? dc.Project.Spiegel?.CurrentBieter : dc.Project.LocalBieter;
			_importParams.FilePath = file;
			_cancelClose = false;
			_ae = new AvaError(Properties.Resources.FormLvImportAbre_PrefixLvImport);
			_ae.InitProgressReport(ProgressChanged);
			_ae.InitCancelPossibility(null);
			_ae.InitExternalHandlingForm(new AeFormCallback(Dc, buttonCancel, buttonErrorReport));
			// A local bidder that is missing or has no project prices is replaced by null, so the
			// importer gets no bidder rather than an empty one.
			if (!_importParams.InsertBieterToSpiegel)
				if (_importParams.SelectedBieter == null || _importParams.SelectedBieter.ProjectPreise.Count == 0)
					_importParams.SelectedBieter = null;
		}

		/// <summary>
		/// Order matters here: check the copy, open the file, build the supplementary-order combo
		/// box over the working copy's collection, then lay out the controls with SetForm.
		/// </summary>
		private void FormLvImport_Load(object sender, EventArgs e)
		{
			// A failed working copy ends the form for good. _importTerminated makes any late OK
			// click return at once.
			if (!_copyDiagnostics.IsSuccessful())
			{
				_importTerminated = true;
				_copyDiagnostics.ShowReportWhenError(Dc, Properties.Resources.FormLvImportAbre_ErrorImportingLv, false);
				Close();
				return;
			}
			_formIsLoading = true;
			_ae.Clear();
			_ae.InsertErrorsFromAe(_copyDiagnostics);

			// Closes the form when the file dialog is cancelled or the importer reports an error.
			// An Excel file still counts as opened.
			if (!OpenFile(_ae))
				Close();
			Opacity = 100;
			comboBoxZusatzauftrag.ShowEmpty = false;
			_currentZa = comboBoxZusatzauftrag.InitializeComboBox(new FormZusatzauftrag(Dc, _abreData.ZusatzauftragCol), true,
					@"ANR", null);
			comboBoxZusatzauftrag.ValueChanged += ComboBoxZusatzauftragOnValueChanged;
			shortInfoDisplay.InitControl(Dc, _abreData, ShortInfoDtr.Mode.ImportDtr);
			SetForm();
			_formIsLoading = false;
		}

		/// <summary>
		/// Picking a supplementary order locks its quantities, so the import does not overwrite
		/// them.
		/// </summary>
		private void ComboBoxZusatzauftragOnValueChanged(object sender, EventArgsTyped<Zusatzauftrag> e)
		{
			_currentZa = comboBoxZusatzauftrag.Value;
			if (_currentZa != null)
				_currentZa.LockZusatzauftragMengen = true;
		}

		/// <summary>
		/// Returns false when no file was chosen or the importer failed. When an importer exists,
		/// its pre-import result sets NoImportPossible, the default radio choices, the OK button
		/// and the short-info panel.
		/// </summary>
		private bool OpenFile(AvaError ae)
		{
			// An empty path means a file must still be chosen. The dialog's filter and title
			// follow the format and the pending supplementary order.
			if (string.IsNullOrEmpty(_importParams.FilePath))
			{
				FormUtils.SetFileDialogLvToNorm(openFileDialog, GetOpenDialogTitle(), _importParams);
				if (openFileDialog.ShowDialog() != DialogResult.OK)
					return false;
				_importParams.FilePath = openFileDialog.FileName;
			}

			// In supplementary-order mode the importer from the previous run is kept, and only its
			// pre-import runs again.
			if (!ZaImportMode)
			{
				InitImporter(ae);
				// Leaves early on a reported error, when no importer was built, or for an Excel
				// importer. Only the Excel case returns true, because its mapping dialog still has
				// to be shown by InitImporter once the form is no longer loading.
				if (!ae.ShowReportWhenError(Dc, Properties.Resources.FormLvImportAbre_ErrorInitializingImporter, true) || _lvImporter == null ||
						_lvImporter is LvExcelImport)
					return _lvImporter is LvExcelImport;
			}
			// A pre-import exception is logged as an Information entry instead of propagating.
			// NoImportPossible then follows whatever the collector reports as unsuccessful.
			try
			{
				_lvImporter.RunPreImport();
			}
			catch (Exception ex)
			{
				ae.OnError(_importParams.FilePath, ErrorType.Information, ex.Message);
			}
			_importParams.NoImportPossible = !ae.IsSuccessful(true);

			// Supplementary-order mode must insert into the existing data. GAEB 90, A2063 and
			// building data default to a new project.
			if (ZaImportMode)
				radioButtonInsertInExistingProject.Checked = true;
			else if (_importParams.LvType == LvType.Gaeb90Lv || _importParams.LvType is LvType.A2063Lv or LvType.BuildingData)
				radioButtonNewProject.Checked = true;

			// These types rebuild the supplementary-order map from the imported data after commit
			// (see CompleteImport), so any old map is dropped.
			if (_importParams.LvType is LvType.A2063Lv or LvType.BuildingData)
				_zaImportMap = null;

			radioButtonNewProject.Enabled = !IsSupplementaryImport;
			buttonOK.Enabled = !_importParams.NoImportPossible;
			ae.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol);
			shortInfoDisplay.ShowShortInfo(_importParams);
			return true;
		}

		private string GetOpenDialogTitle()
		{
			if (ZaImportMode)
				return string.Format(Properties.Resources.FormLvImportAbre_ImportZaX, _zaImportMap.Keys.First().ToString());
			return Properties.Resources.FormLvImportAbre_ImportHauptauftrag;
		}

		/// <summary>
		/// Runs after each file is opened and derives the target defaults from the file type and
		/// the existing data.
		/// </summary>
		private void SetForm()
		{
			SetShortInfoDisplay(_importParams.FileFormat == DataExchangeFileFormat.A2114Xml);

			groupBoxProject.Visible = groupBoxMenge.Visible = _importParams.ImportProjectAvailable;
			groupBoxAuftrag.Visible = _importParams.LvType != LvType.BuildingData && !ZaImportMode;
			// Inserting only makes sense when the committed data already has positions.
			groupBoxProject.Enabled = Dc.AbreData.Positions.Count > 0;

			// Overrides the visibility set two lines earlier: the quantity choice is shown only
			// when inserting into the existing project.
			groupBoxMenge.Visible = radioButtonInsertInExistingProject.Checked;
			radioButtonAddMenge.Enabled = radioButtonInsertInExistingProject.Checked && radioButtonInsertInExistingProject.Enabled &&
					_importParams.AddMengenAvailable;
			radioButtonAddMenge.Checked = _importParams.AddMengen && _importParams.AddMengenAvailable;

			if (ZaImportMode)
				_importParams.ZusatzAngebotsNummer = _zaImportMap.First().Key;

			// Skips the defaults when nothing can be imported, and also for Lx2/Lx3 files when
			// there is no existing data to add to.
			if (!_importParams.NoImportPossible &&
					!(Dc.AbreData.Positions.Count == 0 && _importParams.LvType is LvType.Lx2 or LvType.Lx3))
			{
				if (_importParams.LvType is LvType.Lx2 or LvType.Lx3 || ZaImportMode)
				{
					if (!ZaImportMode)
					{
						// A file carrying a nonzero supplementary number selects the supplementary
						// order, insertion and adding of quantities. A number of 0 keeps the main
						// order.
						radioButtonZusatzauftrag.Checked = _importParams.ZusatzAngebotsNummer != 0;
						radioButtonInsertInExistingProject.Checked = true;
						radioButtonAddMenge.Checked = true;
					}
					// When no order with that number exists yet, one is created silently in
					// supplementary-order mode, or after a Yes otherwise. It is built from the
					// importer's Kenndaten and local bidder, marked Applied, added to the working
					// copy and selected in the rebuilt combo box.
					if ((ZaImportMode || radioButtonZusatzauftrag.Checked) && !_abreData.ZusatzauftragCol.Contains(
					Zusatzauftrag.GetIndex(_importParams.ZusatzAngebotsNummer)))
					{
						if (ZaImportMode || DialogResult.Yes == AvaMessageBox.Show(
								string.Format(Properties.Resources.FormLvImportAbre_QCreateZaXLikeDtrSuggests, _importParams.ZusatzAngebotsNummer),
								ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
						{
							_currentZa = new Zusatzauftrag(_importParams.ZusatzAngebotsNummer,
									AbreDataLvDataAdapter.LvKenndatenToAbreKenndaten(_lvImporter.Project.Kenndaten, _lvImporter.Project.LocalBieter))
							{Applied = true};
							_abreData.ZusatzauftragCol.Add(_currentZa);
							_currentZa = comboBoxZusatzauftrag.InitializeComboBox(new FormZusatzauftrag(Dc, _abreData.ZusatzauftragCol),
									true, @"ANR", _currentZa);
						}
						else
							radioButtonHauptauftrag.Checked = true;
					}
					// The order is looked up by index and must exist, either created above or
					// already present.
					if (ZaImportMode || radioButtonZusatzauftrag.Checked)
						comboBoxZusatzauftrag.Value = _abreData.ZusatzauftragCol[Zusatzauftrag.GetIndex(_importParams.ZusatzAngebotsNummer)];
				}
				else
					radioButtonUpdateMenge.Checked = true;
				UpdateImportTargetControls();
			}
		}

		/// <summary>
		/// Hiding sets row 0 to zero height and removes the control. Showing restores the
		/// DPI-scaled height and adds the control back once.
		/// </summary>
		private void SetShortInfoDisplay(bool set)
		{
			tableLayoutPanel.RowStyles[0].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, shortInfoDisplay) : 0;
			if (!set && tableLayoutPanel.Controls.Contains(shortInfoDisplay))
				tableLayoutPanel.Controls.Remove(shortInfoDisplay);
			else if (set && !tableLayoutPanel.Controls.Contains(shortInfoDisplay))
				tableLayoutPanel.Controls.Add(shortInfoDisplay);
		}

		/// <summary>
		///  Checks if the Importfile is an Zusatzauftrag or an DA84Nachtrag
		/// </summary>
		private bool IsSupplementaryImport => ZaImportMode || radioButtonZusatzauftrag.Checked || _importParams.LvType is LvType.Lx2 or LvType.Lx3;

		/// <summary>
		///   Checks Project for Special Import into an ZA and Checks if Hauptauftrag Ok
		/// </summary>
		private bool ValidateImportTarget(AvaError ae)
		{
			// Main-order imports always pass. A supplementary import needs existing positions,
			// insertion, a supplementary-order target with a selected order, and New project
			// unchecked.
			if (!IsSupplementaryImport)
				return true;
			var hasMainOrder = Dc.AbreData.Positions.Count > 0;
			if (hasMainOrder && _importParams.InsertInProject && (ZaImportMode || radioButtonZusatzauftrag.Checked) && _currentZa != null && !radioButtonNewProject.Checked)
				return true;
			// The warning text depends on the case: with existing data the user must pick a
			// supplementary order, without it the main contract must be imported first.
			ae.OnError(Properties.Resources.FormLvImportAbre_PrefixLvImport, ErrorType.Warning,
				new System.Resources.ResourceManager(typeof(FormLvImportAbre)).GetString(hasMainOrder ? @"SelectSupplementaryOrder" : @"ImportMainContractFirst"));
			ae.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol);
			FormUtils.HighlightTextbox(textBoxErrorProtocol, false, false);
			buttonErrorReport.Visible = true;
			return false;
		}

		/// <summary>
		/// Copies the radio choices into the import parameters. Adding quantities counts only if
		/// its radio is checked, enabled and inside a visible, enabled group. Bidders are inserted
		/// exactly when the project is.
		/// </summary>
		private void SaveForm()
		{
			_importParams.ImportLv = true;
			_importParams.InsertInProject = Dc.AbreData.Positions.Count > 0 && radioButtonInsertInExistingProject.Checked;
			_importParams.AddMengen = radioButtonAddMenge.Checked && radioButtonAddMenge.Enabled && groupBoxMenge.Visible && groupBoxMenge.Enabled;
			_importParams.ImportBieter = true;
			_importParams.InsertInBieter = _importParams.InsertInProject;
		}

		/// <summary>
		/// Steps in order: recheck the copy, save choices, validate the target, ensure a file,
		/// close the current project if a new one will replace it, build the importer, run the
		/// import, then commit or roll back in ImportDone.
		/// </summary>
		private async void buttonOK_Click(object sender, EventArgs e)
		{
			if (_importTerminated || IsDisposed)
				return;

			_ae.Clear();
			_ae.InsertErrorsFromAe(_copyDiagnostics);
			if (!_ae.IsSuccessful())
				return;

			SaveForm();
			if (!ValidateImportTarget(_ae))
				return;

			if (string.IsNullOrEmpty(_importParams.FilePath) && !OpenFile(_ae))
				return;

			if (!_importParams.ImportLv && !_importParams.ImportBieter)
			{
				FormUtils.ShowMessageBoxWarning(Properties.Resources.FormLvImportAbre_NoActionSelected);
				return;
			}

			// Replacing the project requires the usual close and save prompt. Declining it cancels
			// the import before anything changes.
			if (_importParams.ImportLv && !_importParams.InsertInProject &&
					!FormProjectSaveDialog.HandleProjectClosing(Dc, ProjectTreeBrowser.GetModeFromModule(Dc.CurrentModule), _abrechnung))
				return;

			SetFormImportStart();
			// Progress starts at 2% for building the importer and moves to 10% when the import
			// starts.
			_ae.Report(2, string.Format(Properties.Resources.FormLvImportAbre_InitalizingImportOfFileX, _importParams.FilePath));

			toolStripProgressBar.Style = ProgressBarStyle.Marquee;
			Exception ex = null;

			try
			{
				// The importer is built on the UI thread, so the Excel mapping dialog can open. A
				// null importer means that dialog was cancelled.
				_importTask = InitImporterAsync(_ae);
				await _importTask;
				if (_lvImporter == null)
				{
					SetFormImportDone(false);
					return;
				}
			}
			catch (Exception ex2)
			{
				_ae.OnError(Properties.Resources.FormLvImportAbre_PrefixLvImport, ErrorType.Information, ex2.Message);
			}

			toolStripProgressBar.Style = ProgressBarStyle.Continuous;

			// Errors from building the importer end the run here, with the failure state shown.
			if (!_ae.ShowReportWhenError(Dc, Properties.Resources.FormLvImportAbre_ErrorInitializingImporter, true))
			{
				SetFormImportDone(false);
				return;
			}

			_ae.Report(10, string.Format(Properties.Resources.FormLvImportAbre_StartingImportOfFileX, _importParams.FilePath));
			try
			{
				// RunImportAsync moves the import to the thread pool. Exceptions other than
				// cancellation are caught here and passed to ImportDone.
				_importTask = RunImportAsync(_ae);
				await _importTask;
			}
			catch (Exception tEx)
			{
				ex = tEx;
			}

			var success = ImportDone(_ae, ex);

			// ImportDone may have closed the form after a committed import, so the final UI update
			// is skipped then.
			if (!_importTerminated && !IsDisposed)
				SetFormImportDone(success);
		}

		/// <summary>
		/// While the import runs, Cancel only flags the close. FormClosing then cancels the import
		/// token instead of closing.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			if (_importTask is { IsCompleted: false })
				_cancelClose = true;
			else
				Close();
		}

		private void SetFormImportStart()
		{
			buttonErrorReport.Visible = false;
			toolStripProgressBar.Visible = true;
			buttonCancel.Text = Properties.Resources.FormLvImportAbre_ButtonCancel;
			textBoxErrorProtocol.Clear();
			buttonOK.Enabled = false;
			toolStripStatusLabel.Text = "";
			toolStripProgressBar.MarqueeAnimationSpeed = 40;
			toolStripProgressBar.Style = ProgressBarStyle.Continuous;
		}

		private async Task InitImporterAsync(AvaError ae)
		{
			var task = Task.CompletedTask;
			// Runs synchronously on the caller's thread, which buttonOK_Click provides as the UI
			// thread.
			InitImporter(ae);
			try
			{
				await task;
			}
			catch (OperationCanceledException opEx)
			{
				ae.OnError(Properties.Resources.FormLvImportAbre_PrefixLvImport, ErrorType.Information, opEx.Message);
			}
		}

		private void InitImporter(AvaError ae)
		{
			ae.Title = string.Format(Properties.Resources.FormLvImportAbre_TitleLvImportFileX, _importParams.FilePath);
			// For Excel files the column-mapping dialog runs only outside Load. Cancelling it
			// clears the importer, which the OK handler treats as an abort.
			_lvImporter = LvImporter.InitialiseLvImporter(Dc, _importParams, ae);
			if (_lvImporter is LvExcelImport importer && !_formIsLoading)
				using (var fLvExcelImport = new FormLvExcelImport(Dc, _importParams.FilePath, importer, ae))
				{
					if (fLvExcelImport.ShowDialog() != DialogResult.OK)
						_lvImporter = null;
				}
		}

		private async Task RunImportAsync(AvaError ae)
		{
			// The task is started with the collector's token. A cancellation before or during the
			// run is logged as Information, and other exceptions reach the awaiting caller.
			var task = Task.Run(() => { RunImport(ae); }, ae.Ct);
			try
			{
				await task;
			}
			catch (OperationCanceledException opEx)
			{
				ae.OnError(Properties.Resources.FormLvImportAbre_PrefixLvImport, ErrorType.Information, opEx.Message);
			}
		}

		private void RunImport(AvaError ae)
		{
			// GAEB XML imports skip the merge here. ImportDone merges them after PrepareGaebImport
			// has mapped the data.
			_lvImporter.Run();
			if (_lvImporter is not LvGaebXmlImport)
				CheckImportMerge(ae);
		}

		private void CheckImportMerge(AvaError ae)
		{
			// Builds the united-import state from the working copy and the imported project. The
			// projects are merged only when inserting and when the merge check passes.
			_importParams.SetUnitedImport(AbreDataLvDataAdapter.AbreDataToLvProjectData(_abreData), _lvImporter.Project);
			if (_importParams.InsertInProject &&
					LogicLvmMerge.CheckProjectMergePossibility(_abreData, _lvImporter.Project, ae))
			{
				var mergeParams = new MergeParams(_importParams);
				new LogicLvmMerge(ae, _abreData, _lvImporter.Project).MergeProjects(mergeParams);
			}
		}

		private void ProgressChanged(object sender, EventArgs e)
		{
			// Reports can arrive from the worker thread, so the UI update is marshalled through
			// Invoke. A 100% report is framed with dashed lines in the log, error, warning and
			// information reports become log lines, and anything else moves the progress bar and
			// status label. A percentage of -1 leaves the bar unchanged.
			if (sender is AvaError.Progress<AeProgress> progress)
				Invoke(new Action(() =>
				{
					if (progress.Value.Percentage == 100)
					{
						textBoxErrorProtocol.AppendText(@"------------------------------------------------" + "\r\n" +
								progress.Value.DisplayMessage + "\r\n" + @"------------------------------------------------" + "\r\n");
						textBoxErrorProtocol.Update();
					}
					else if (progress.Value.Id == MsgTypeId.Error || progress.Value.Id == MsgTypeId.Warning ||
							progress.Value.Id == MsgTypeId.Information)
					{
						textBoxErrorProtocol.AppendText(progress.Value.DisplayMessage + "\r\n");
						textBoxErrorProtocol.Update();
					}
					else
					{
						if (progress.Value.Percentage > -1)
							toolStripProgressBar.Value = progress.Value.Percentage;

						toolStripStatusLabel.Text = progress.Value.DisplayMessage;
						statusStripLvImport.Update();
					}
				}));
		}

		private bool ImportDone(AvaError ae, Exception ex)
		{
			// Checked again because the target choice may have changed while the import ran.
			if (!ValidateImportTarget(ae))
				return false;

			if (ex == null && ae.IsSuccessful() && !ae.Ct.IsCancellationRequested && _lvImporter is LvGaebXmlImport gaebXmlLv)
			{
				if (PrepareGaebImport == null)
				{
					ae.OnError(Properties.Resources.FormLvImportAbre_PrefixLvImport, ErrorType.Warning, new System.Resources.ResourceManager(typeof(FormLvImportAbre)).GetString(@"GaebMappingUnavailable"));
					ae.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol);
					buttonErrorReport.Visible = true;
					return false;
				}

				// A false result abandons the import without a message. The GAEB merge runs only
				// after the mapping succeeds.
				if (!PrepareGaebImport(gaebXmlLv.Project, gaebXmlLv.Gaeb))
					return false;
				CheckImportMerge(ae);
			}

			// Snapshots of everything CompleteImport may replace. The finally block restores them
			// unless the commit flag is set.
			var oldProjectConfig = Dc.Config;
			var oldPreistabelleCalc = Dc.Prt.SelectedPreistabelleCalc;
			var oldPreistabelleEst = Dc.Prt.SelectedPreistabelleEst;
			var oldAbreData = Dc.AbreData;
			var oldProject = Dc.Project;
			var backupCopyDiagnostics = new AvaError(@"Arbeitskopie vor Importübernahme");
			// A second copy of the working data taken before CompleteImport changes it. Failure
			// stops the import before Dc is touched.
			if (!_abreData.TryCreateImportCopy(backupCopyDiagnostics, out var backupForImport))
			{
				ae.InsertErrorsFromAe(backupCopyDiagnostics);
				ae.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol);
				buttonErrorReport.Visible = true;
				return false;
			}

			var oldCurrentZaIndex = _currentZa?.Index;
			// The inner dictionaries are copied too, because ApplyZaMap removes entries from them
			// and a rollback must restore them.
			var oldZaImportMap = _zaImportMap?.ToDictionary(pair => pair.Key, pair => new SortedDictionary<string, ZusatzauftragsInfo.Status>(pair.Value));
			var committed = false;
			_mainViewUpdated = false;

			try
			{
				// A new project takes the importer's configuration, and any other import uses a
				// ProjectConfig built from the current one.
				Dc.Config = new ProjectConfig(_importParams.ImportLv && !_importParams.InsertInProject ? _lvImporter.PrjConfig : oldProjectConfig);

				return CompleteImport(ae, ex, ref committed);
			}
			catch (Exception e)
			{
				ae.OnError(e);
				ae.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol);

				// After a commit Dc already holds the new data, so nothing is rolled back. The
				// form stops accepting imports, refreshes the main view if that had not happened,
				// reports the failure and closes.
				if (committed)
				{
					_importTerminated = true;

					buttonOK.Enabled = false;
					var viewRefreshFailed = false;
					if (!_mainViewUpdated)
						try
						{
							UpdateFormMain?.Invoke(this, EventArgs.Empty);
							_mainViewUpdated = true;
						}
						catch (Exception viewEx)
						{
							ae.OnError(viewEx);
							viewRefreshFailed = true;
						}
					var mr = new System.Resources.ResourceManager(typeof(FormLvImportAbre));
					FormUtils.ShowMessageBoxError(mr.GetString(@"ImportCommittedFollowUpFailed") +
							(viewRefreshFailed ? "\r\n" + mr.GetString(@"ImportViewRefreshFailed") : "") + "\r\n\r\n" + ae.PrintToString());
					Close();
				}

				return false;
			}
			finally
			{
				// Runs for every early false return as well as for exceptions. It restores the Dc
				// state, the working copy from the backup, the order map and the selected order,
				// found by index in the backup.
				if (!committed)
				{
					Dc.Config = oldProjectConfig;
					Dc.Prt.SelectedPreistabelleCalc = oldPreistabelleCalc;
					Dc.Prt.SelectedPreistabelleEst = oldPreistabelleEst;
					Dc.AbreData = oldAbreData;
					Dc.Project = oldProject;
					_abreData = backupForImport;
					_zaImportMap = oldZaImportMap;
					_currentZa = oldCurrentZaIndex == null ? null : _abreData.ZusatzauftragCol[oldCurrentZaIndex];
					_currentZa = comboBoxZusatzauftrag.InitializeComboBox(new FormZusatzauftrag(Dc, _abreData.ZusatzauftragCol), true, @"ANR", _currentZa);
					SetLayoutZaImportMode();
				}
			}
		}

		/// <summary>
		/// Returns false to trigger the rollback in ImportDone. It sets committed once Dc.AbreData
		/// holds the new data, after which the steps that follow can no longer be rolled back.
		/// </summary>
		private bool CompleteImport(AvaError ae, Exception ex, ref bool committed)
		{
			var alsoImport = false;
			_lvImporter?.Done();
			if (!ae.IsEmpty())
			{
				ae.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol);
				buttonErrorReport.Visible = true;
			}

			// Any exception, a missing importer, cancellation or an unsuccessful result ends the
			// run with an error box. OK is enabled again so the user can retry.
			if (ex != null || _lvImporter == null || ae.Ct.IsCancellationRequested || !ae.IsSuccessful())
			{
				FormUtils.ShowMessageBoxError(Properties.Resources.FormLvImportAbre_ErrorImportingLv + "\r\n" + (ex != null ? ex.Message : ""));
				toolStripStatusLabel.Text = Properties.Resources.FormLvImportAbre_labelErrorImport;
				buttonOK.Enabled = true;
				return false;
			}

			LogicPos.CreateListOfInsertAblePositions(Dc, _lvImporter.Project, ae);

			toolStripStatusLabel.Text = Properties.Resources.FormLvImportAbre_labelImportSuccess;
			if (_importParams.ImportLv)
			{
				// Null means the main order. Supplementary-order mode always targets the current
				// order, whatever the radio shows.
				var za = radioButtonHauptauftrag.Checked && !ZaImportMode ? null : _currentZa;
				Dc.Config.Taxes.CompareCompliment(_lvImporter.PrjConfig.Taxes, ae);
				Dc.Config.PreisanteilNames.CompareCompliment(_lvImporter.PrjConfig.PreisanteilNames, ae);
				if (_importParams.InsertInProject)
				{
					if (za != null)
					{
						za.Kenndaten = AbreDataLvDataAdapter.LvKenndatenToAuftragskenndaten(_lvImporter.Project.Kenndaten);
						if (ZaImportMode)
						{
							var zaMapApplicationValid = ApplyZaMap();
							_ae.ShowReportWhenError(Dc, Properties.Resources.FormLvImportAbre_ErrorImportingZa, false);
							// A map that does not fit asks whether to import anyway. No removes
							// the order from the working copy and returns false, so the backup is
							// restored.
							if (!zaMapApplicationValid && DialogResult.No == AvaMessageBox.Show(
								string.Format(Properties.Resources.FormLvImportAbre_QImportZaXAnyways, za.Index),
								ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
							{
								_abreData.ZusatzauftragCol.Remove(za.Index);
								return false;
							}

							// The handled order is removed from the map, so the next key, if any,
							// becomes the next order to import.
							_zaImportMap.Remove(_zaImportMap.First().Key);
							SetLayoutZaImportMode();
						}
					}

					var importedPreise = new List<PreisKonflikt>();
					// Quantities are added for any supplementary order or when adding was chosen.
					// Prices that differ from existing ones are collected in importedPreise.
					_abreData.InsertLv(_lvImporter.Project, Dc.Config, za, za != null || _importParams.AddMengen, ae, importedPreise);
					if (importedPreise.Count > 0)
					{
						using (var fDifferentPreise = new FormLvImportDifferentPreise(Dc, importedPreise))
						{
							// Cancelling the price dialog abandons the whole import. Accepted
							// conflicts overwrite the stored price with the incoming one under the
							// same index.
							if (fDifferentPreise.ShowDialog(this) != DialogResult.OK)
								return false;
							foreach (var konflikt in fDifferentPreise.AcceptedKonflikte)
								_abreData.AbrePreise[konflikt.Incoming.Index] = konflikt.Incoming;
						}
					}

					InsertLvKenndaten(_abreData, _lvImporter.Project, ae);
					LogicAbreProject.ResolveMbPositionen(_abreData, ae);
					// Evaluated after the map entry was removed, so the chain continues only while
					// orders remain.
					alsoImport = ZaImportMode;
				}
				else
				{
					// For a new project the working copy is replaced by a full conversion of the
					// imported project.
					_abreData = AbreDataLvDataAdapter.LvDataToAbreData(_lvImporter.Project, Dc.Config, _lvImporter.Project.Kenndaten.PreisbasisDate,
							_lvImporter.ImportParams.ZusatzauftragsInfoCol, null, false, ae);
					_abreData.IsDirty = true;
				}

				if (!ae.IsEmpty())
				{
					ae.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol);
					buttonErrorReport.Visible = true;
				}

				textBoxErrorProtocol.AppendText((_importParams.InsertInProject ? Properties.Resources.FormLvImportAbre_DtrInsertedSuccessfully : Properties.Resources.FormLvImportAbre_DtrImportedSuccessfully) +
						"\r\n");
			}

			if (ae.Ct.IsCancellationRequested || !ae.IsSuccessful())
				return false;

			_abreData.UpdateCollectionIndexes();
			_abreData.ZusatzauftragCol.UpdateIndex();
			_abreData.IsDirty = true;

			// For a new project, Dc.Project and Dc.AbreData change only inside the callback.
			// committed tracks whether it ran, so an exception before that still rolls back.
			if (_importParams.ImportLv && !_importParams.InsertInProject)
			{
				FileHandler.InitializeProjectConfiguration(Dc, true);

				var newProject = new LvProjectData((LanbeVio.DataTypes.Lb.LeistungsbuchCollection)null, true);
				newProject.DocumentTrack.Init(Globals.PathWorkDocuments, ae);
				newProject.IsDirty = false;

				var published = false;
				try
				{
					LogicProject.CompleteImportedProjectChange(Dc, _lvImporter.Project, ae, null,
						() =>
						{
							Dc.Project = newProject;
							Dc.AbreData = _abreData;
							published = true;
						});
				}
				finally
				{
					committed = published;
				}
			}

			Dc.AbreData = _abreData;
			committed = true;

			if (_importParams.ImportLv && _abreData.CurrentAz == null)
				CreateFirstAz?.Invoke(this, EventArgs.Empty);

			_importParams.PreviousPositions = _abreData.Positions;
			UpdateFormMain?.Invoke(this, EventArgs.Empty);
			_mainViewUpdated = true;

			// Building data of this schema version or older carries further supplementary orders.
			// Their map is built here, and confirming the prompt chains their import.
			if (_importParams.LvType == LvType.BuildingData && _importParams.A2063Schema <= Schema.Version.E20150715)
			{
				_zaImportMap = _importParams.ZusatzauftragsInfoCol.ToZaImportMap();
				SetLayoutZaImportMode();
				if (_zaImportMap.Count > 0 && DialogResult.OK == AvaMessageBox.Show(
						string.Format(Properties.Resources.FormLvImportAbre_ThereAreXAdditionalContractsDefinedPleaseSpecifyNextMedium, _zaImportMap.Count),
						ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
					alsoImport = true;
			}

			_copyDiagnostics.Clear();
			// The committed data must not keep serving as the working copy. If a new copy fails,
			// the form closes but still returns true because the import is committed.
			if (!Dc.AbreData.TryCreateImportCopy(_copyDiagnostics, out var newAbreDataCopy))
			{
				_importTerminated = true;
				_copyDiagnostics.ShowReportWhenError(Dc, Properties.Resources.FormLvImportAbre_ErrorImportingLv, false);
				Close();
				return true;
			}

			_abreData = newAbreDataCopy;
			// The selected order is found again by index in the new copy.
			_currentZa = _currentZa == null ? null : _abreData.ZusatzauftragCol[_currentZa.Index];
			_currentZa = comboBoxZusatzauftrag.InitializeComboBox(new FormZusatzauftrag(Dc, _abreData.ZusatzauftragCol), true, @"ANR", _currentZa);
			if (alsoImport)
				BeginInvoke(new Action(LoadNextZusatzauftrag));

			return true;
		}

		private void SetLayoutZaImportMode()
		{
			Text = ZaImportMode ? Properties.Resources.FormLvImportAbre_TitleReadZa : Properties.Resources.FormLvImportAbre_TitleReadAbreLv;
		}

		/// <summary>
		/// Reconciles the imported positions with the status map of the first pending order and
		/// returns true if no new errors were logged. Positions with a set unit and quantity
		/// entries are handled as follows: NochNichtAbgerechnet clears the imported quantities. Any
		/// other status sets the billed quantity of the existing position to its sum minus the
		/// imported sum, for example 120 existing and 20 imported gives 100. Unlisted positions
		/// lose their quantities and log an error.
		/// </summary>
		private bool ApplyZaMap()
		{
			var iErrors = _ae.ErrorList.Count;
			var id = _zaImportMap.First().Key;
			var zaMapForId = _zaImportMap[id];
			foreach (var position in _lvImporter.Project.Positions.Where(p => p.Einheit.IsSet() && p.Menge.Entries.Count > 0))
				if (zaMapForId.ContainsKey(position.PosIndex))
				{
					if (zaMapForId[position.PosIndex] == ZusatzauftragsInfo.Status.NochNichtAbgerechnet)
						position.Menge.Entries.Clear();
					else if (_abreData.Positions.Contains(position.PosIndex))
						_abreData.Positions[position.PosIndex].SetMenge(MType.Abgerechnet,
								_abreData.Positions[position.PosIndex].GetSumNotRounded() - position.GetSumNotRounded());
					zaMapForId.Remove(position.PosIndex);
				}
				else
				{
					position.Menge.Entries.Clear();
					_ae.OnError(position.PrintPrefix(false, @"Z"), ErrorType.Error, Properties.Resources.FormLvImportAbre_PositionIsNotExistingInAbreLvNoStatusDefined);
				}

			// Positions still left in the map were not in the file, and each one logs an error.
			foreach (var (key, _) in zaMapForId)
				_ae.OnError(key, ErrorType.Error, Properties.Resources.FormLvImportAbre_AbreLvPositionIsNotExistingInZa);
			return _ae.ErrorList.Count == iErrors;
		}

		private void LoadNextZusatzauftrag()
		{
			// The empty path makes OpenFile show the dialog titled with the next order number.
			// PerformClick then runs the OK handler again.
			_importParams.FilePath = "";
			if (OpenFile(_ae))
			{
				SetForm();
				buttonOK.PerformClick();
			}
		}

		private void SetFormImportDone(bool success)
		{
			buttonCancel.Text = Properties.Resources.FormLvImportAbre_buttonClose;
			buttonOK.Enabled = true;
			toolStripProgressBar.Style = ProgressBarStyle.Continuous;
			toolStripProgressBar.Visible = false;
			toolStripStatusLabel.Text = success
					? string.Format(Properties.Resources.FormLvImportAbre_FileXImportedSuccessfully, _importParams.FilePath)
					: "Fehler beim Import";
			FormUtils.HighlightTextbox(textBoxErrorProtocol, success);
		}

		/// <summary>
		/// Choosing another file first saves the current choices. A failed working copy blocks it.
		/// </summary>
		private void shortInfoDisplay_ButtonFileClick(object sender, EventArgs e)
		{
			_ae.Clear();
			_ae.InsertErrorsFromAe(_copyDiagnostics);
			if (!_ae.IsSuccessful())
				return;

			SaveForm();
			_importParams.FilePath = "";
			OpenFile(_ae);
			SetForm();
		}

		private void radioButtonProjectInsert_Changed(object sender, EventArgs e)
		{
			UpdateImportTargetControls();
		}

		private void FormLvImport_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A running import cancels its token and keeps the form open. The form closes later,
			// once the task has finished.
			if (_importTask is { IsCompleted: false })
			{
				_ae.Cts.Cancel();
				e.Cancel = true;
			}
			else if (_cancelClose)
			{
				e.Cancel = true;
				_cancelClose = false;
			}
		}

		private void radioButtonZusatzauftrag_CheckedChanged(object sender, EventArgs e)
		{
			comboBoxZusatzauftrag.Enabled = radioButtonZusatzauftrag.Checked;
			if (radioButtonZusatzauftrag.Checked)
				radioButtonInsertInExistingProject.Checked = true;
			UpdateImportTargetControls();
		}

		private void UpdateImportTargetControls()
		{
			radioButtonNewProject.Enabled = !IsSupplementaryImport;
			// Supplementary imports hide the quantity choice, because their quantities are always
			// added.
			var existingProjectSelected = radioButtonInsertInExistingProject.Checked && radioButtonInsertInExistingProject.Enabled && !IsSupplementaryImport;
			groupBoxMenge.Visible = existingProjectSelected;
			radioButtonUpdateMenge.Enabled = existingProjectSelected;
			radioButtonAddMenge.Enabled = existingProjectSelected && _importParams.AddMengenAvailable;
		}

		private void radioButtonUpdateMenge_CheckedChanged(object sender, EventArgs e)
		{
			if (!radioButtonUpdateMenge.Checked)
				return;
			// Lx2/Lx3 files hold delta quantities, so updating needs confirmation. Cancel switches
			// back to adding.
			if (_importParams.LvType is LvType.Lx2 or LvType.Lx3 && DialogResult.Cancel ==
					AvaMessageBox.Show(Properties.Resources.FormLvImportAbre_TheQuantitiesInDtrShouldBeDeltaQuantitesOnlyProceedIfSure,
							ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation))
				radioButtonAddMenge.Checked = true;

		}

		/// <summary>
		/// Only reports differences in client or LV code as information and does not change the
		/// billing data.
		/// </summary>
		public static void InsertLvKenndaten(AbreProjectData abreData, LvProjectData newProject, AvaError ae)
		{
			if (!abreData.Kenndaten.AuftraggeberFirma.IsEqual(newProject.Kenndaten.AuftraggeberFirma))
				ae.ReportAndLog(Properties.Resources.FormLvImportAbre_ImportLvPrefix, MsgTypeId.Information, Properties.Resources.FormLvImportAbre_AuftraggeberFromDtrDiffers);
			if (abreData.Kenndaten.LvCode != newProject.Kenndaten.LvCode)
				ae.ReportAndLog(Properties.Resources.FormLvImportAbre_ImportLvPrefix, MsgTypeId.Information, Properties.Resources.FormLvImportAbre_LvCodeFromDtrDiffers);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the form and wires the handlers. The insert-project radio calls
		/// UpdateImportTargetControls on both CheckedChanged and EnabledChanged. Cancel is also the
		/// form's CancelButton, and the main-order radio starts checked with the order combo box
		/// disabled.
		/// </summary>
		private void InitializeComponent()
		{
			openFileDialog = new OpenFileDialog();
			buttonOK = new AvaButton();
			buttonCancel = new AvaButton();
			tableLayoutPanel = new TableLayoutPanel();
			tableLayoutPanelaActionBar = new TableLayoutPanel();
			buttonErrorReport = new AvaButton();
			shortInfoDisplay = new ShortInfoDtr();
			tableLayoutPanelOptions = new TableLayoutPanel();
			groupBoxProject = new GroupBox();
			radioButtonInsertInExistingProject = new RadioButton();
			radioButtonNewProject = new RadioButton();
			groupBoxAuftrag = new GroupBox();
			tableLayoutPanelAuftrag = new TableLayoutPanel();
			radioButtonZusatzauftrag = new RadioButton();
			radioButtonHauptauftrag = new RadioButton();
			comboBoxZusatzauftrag = new ComboBoxZusatzauftrag();
			groupBoxMenge = new GroupBox();
			radioButtonUpdateMenge = new RadioButton();
			radioButtonAddMenge = new RadioButton();
			textBoxErrorProtocol = new AbisTextBox();
			statusStripLvImport = new StatusStrip();
			toolStripProgressBar = new ToolStripProgressBar();
			toolStripStatusLabel = new ToolStripStatusLabel();
			folderBrowserDialog = new FolderBrowserDialog();
			tableLayoutPanel.SuspendLayout();
			tableLayoutPanelaActionBar.SuspendLayout();
			tableLayoutPanelOptions.SuspendLayout();
			groupBoxProject.SuspendLayout();
			groupBoxAuftrag.SuspendLayout();
			groupBoxMenge.SuspendLayout();
			statusStripLvImport.SuspendLayout();
			SuspendLayout();
			// 
			// buttonOK
			// 
			buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonOK.Location = new System.Drawing.Point(377, 3);
			buttonOK.Name = "buttonOK";
			buttonOK.Role = ButtonRole.Primary;
			buttonOK.TabIndex = 1;
			buttonOK.Text = "Starte Einlesen";
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += buttonOK_Click;
			// 
			// buttonCancel
			// 
			buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new System.Drawing.Point(483, 3);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.TabIndex = 36;
			buttonCancel.Text = "Schließen";
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += buttonCancel_Click;
			// 
			// tableLayoutPanel
			// 
			tableLayoutPanel.ColumnCount = 1;
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel.Controls.Add(tableLayoutPanelaActionBar, 0, 4);
			tableLayoutPanel.Controls.Add(shortInfoDisplay, 0, 0);
			tableLayoutPanel.Controls.Add(tableLayoutPanelOptions, 0, 2);
			tableLayoutPanel.Controls.Add(textBoxErrorProtocol, 0, 3);
			tableLayoutPanel.Dock = DockStyle.Fill;
			tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel.Name = "tableLayoutPanel";
			tableLayoutPanel.RowCount = 5;
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 125F));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 92F));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 110F));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel.Size = new System.Drawing.Size(586, 461);
			tableLayoutPanel.TabIndex = 45;
			// 
			// tableLayoutPanelaActionBar
			// 
			tableLayoutPanelaActionBar.ColumnCount = 3;
			tableLayoutPanelaActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelaActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146F));
			tableLayoutPanelaActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
			tableLayoutPanelaActionBar.Controls.Add(buttonErrorReport, 0, 0);
			tableLayoutPanelaActionBar.Controls.Add(buttonOK, 1, 0);
			tableLayoutPanelaActionBar.Controls.Add(buttonCancel, 2, 0);
			tableLayoutPanelaActionBar.Dock = DockStyle.Fill;
			tableLayoutPanelaActionBar.Location = new System.Drawing.Point(0, 431);
			tableLayoutPanelaActionBar.Margin = new System.Windows.Forms.Padding(0);
			tableLayoutPanelaActionBar.Name = "tableLayoutPanelaActionBar";
			tableLayoutPanelaActionBar.RowCount = 1;
			tableLayoutPanelaActionBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelaActionBar.Size = new System.Drawing.Size(586, 30);
			tableLayoutPanelaActionBar.TabIndex = 1;
			// 
			// buttonErrorReport
			// 
			buttonErrorReport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			buttonErrorReport.Location = new System.Drawing.Point(3, 3);
			buttonErrorReport.Name = "buttonErrorReport";
			buttonErrorReport.TabIndex = 40;
			buttonErrorReport.Text = "Protokoll ...";
			buttonErrorReport.UseVisualStyleBackColor = true;
			buttonErrorReport.Visible = false;
			// 
			// shortInfoDisplay
			// 
			shortInfoDisplay.Dock = DockStyle.Fill;
			shortInfoDisplay.Location = new System.Drawing.Point(0, 0);
			shortInfoDisplay.Margin = new System.Windows.Forms.Padding(0);
			shortInfoDisplay.MinimumSize = new System.Drawing.Size(0, 0);
			shortInfoDisplay.Name = "shortInfoDisplay";
			shortInfoDisplay.Size = new System.Drawing.Size(586, 125);
			shortInfoDisplay.TabIndex = 44;
			shortInfoDisplay.ButtonFileClick += shortInfoDisplay_ButtonFileClick;
			// 
			// tableLayoutPanelOptions
			// 
			tableLayoutPanelOptions.ColumnCount = 3;
			tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.333324F));
			tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.333336F));
			tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.333336F));
			tableLayoutPanelOptions.Controls.Add(groupBoxProject, 0, 0);
			tableLayoutPanelOptions.Controls.Add(groupBoxAuftrag, 2, 0);
			tableLayoutPanelOptions.Controls.Add(groupBoxMenge, 1, 0);
			tableLayoutPanelOptions.Dock = DockStyle.Fill;
			tableLayoutPanelOptions.Location = new System.Drawing.Point(0, 217);
			tableLayoutPanelOptions.Margin = new System.Windows.Forms.Padding(0);
			tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
			tableLayoutPanelOptions.RowCount = 1;
			tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tableLayoutPanelOptions.Size = new System.Drawing.Size(586, 110);
			tableLayoutPanelOptions.TabIndex = 0;
			// 
			// groupBoxProject
			// 
			groupBoxProject.Controls.Add(radioButtonInsertInExistingProject);
			groupBoxProject.Controls.Add(radioButtonNewProject);
			groupBoxProject.Dock = DockStyle.Fill;
			groupBoxProject.Location = new System.Drawing.Point(2, 2);
			groupBoxProject.Margin = new System.Windows.Forms.Padding(3);
			groupBoxProject.Name = "groupBoxProject";
			groupBoxProject.Padding = new System.Windows.Forms.Padding(2);
			groupBoxProject.Size = new System.Drawing.Size(191, 106);
			groupBoxProject.TabIndex = 42;
			groupBoxProject.TabStop = false;
			// 
			// radioButtonInsertInExistingProject
			// 
			radioButtonInsertInExistingProject.AutoSize = true;
			radioButtonInsertInExistingProject.Checked = true;
			radioButtonInsertInExistingProject.Location = new System.Drawing.Point(19, 44);
			radioButtonInsertInExistingProject.Margin = new System.Windows.Forms.Padding(2);
			radioButtonInsertInExistingProject.Name = "radioButtonInsertInExistingProject";
			radioButtonInsertInExistingProject.Size = new System.Drawing.Size(123, 19);
			radioButtonInsertInExistingProject.TabIndex = 1;
			radioButtonInsertInExistingProject.TabStop = true;
			radioButtonInsertInExistingProject.Text = "zu bestehenden LV";
			radioButtonInsertInExistingProject.UseVisualStyleBackColor = true;
			radioButtonInsertInExistingProject.CheckedChanged += radioButtonProjectInsert_Changed;
			radioButtonInsertInExistingProject.EnabledChanged += radioButtonProjectInsert_Changed;
			// 
			// radioButtonNewProject
			// 
			radioButtonNewProject.AutoSize = true;
			radioButtonNewProject.Location = new System.Drawing.Point(20, 20);
			radioButtonNewProject.Margin = new System.Windows.Forms.Padding(2);
			radioButtonNewProject.Name = "radioButtonNewProject";
			radioButtonNewProject.Size = new System.Drawing.Size(83, 19);
			radioButtonNewProject.TabIndex = 0;
			radioButtonNewProject.Text = "LV einlesen";
			radioButtonNewProject.UseVisualStyleBackColor = true;
			// 
			// groupBoxAuftrag
			// 
			groupBoxAuftrag.Controls.Add(tableLayoutPanelAuftrag);
			groupBoxAuftrag.Dock = DockStyle.Fill;
			groupBoxAuftrag.Location = new System.Drawing.Point(392, 2);
			groupBoxAuftrag.Margin = new System.Windows.Forms.Padding(3);
			groupBoxAuftrag.Name = "groupBoxAuftrag";
			groupBoxAuftrag.Padding = new System.Windows.Forms.Padding(2);
			groupBoxAuftrag.Size = new System.Drawing.Size(192, 106);
			groupBoxAuftrag.TabIndex = 44;
			groupBoxAuftrag.TabStop = false;
			// 
			// tableLayoutPanelAuftrag
			// 
			tableLayoutPanelAuftrag.ColumnCount = 1;
			tableLayoutPanelAuftrag.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelAuftrag.Controls.Add(radioButtonHauptauftrag, 0, 0);
			tableLayoutPanelAuftrag.Controls.Add(radioButtonZusatzauftrag, 0, 1);
			tableLayoutPanelAuftrag.Controls.Add(comboBoxZusatzauftrag, 0, 2);
			tableLayoutPanelAuftrag.Dock = DockStyle.Fill;
			tableLayoutPanelAuftrag.Margin = new System.Windows.Forms.Padding(0);
			tableLayoutPanelAuftrag.Name = "tableLayoutPanelAuftrag";
			tableLayoutPanelAuftrag.RowCount = 3;
			tableLayoutPanelAuftrag.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanelAuftrag.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanelAuftrag.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			// 
			// radioButtonZusatzauftrag
			// 
			radioButtonZusatzauftrag.AutoSize = true;
			radioButtonZusatzauftrag.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			radioButtonZusatzauftrag.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			radioButtonZusatzauftrag.Location = new System.Drawing.Point(6, 30);
			radioButtonZusatzauftrag.Name = "radioButtonZusatzauftrag";
			radioButtonZusatzauftrag.Size = new System.Drawing.Size(97, 19);
			radioButtonZusatzauftrag.TabIndex = 3;
			radioButtonZusatzauftrag.Text = "Zusatzauftrag";
			radioButtonZusatzauftrag.UseVisualStyleBackColor = true;
			radioButtonZusatzauftrag.CheckedChanged += radioButtonZusatzauftrag_CheckedChanged;
			// 
			// radioButtonHauptauftrag
			// 
			radioButtonHauptauftrag.AutoSize = true;
			radioButtonHauptauftrag.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			radioButtonHauptauftrag.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			radioButtonHauptauftrag.Checked = true;
			radioButtonHauptauftrag.Location = new System.Drawing.Point(6, 5);
			radioButtonHauptauftrag.Name = "radioButtonHauptauftrag";
			radioButtonHauptauftrag.Size = new System.Drawing.Size(96, 19);
			radioButtonHauptauftrag.TabIndex = 2;
			radioButtonHauptauftrag.TabStop = true;
			radioButtonHauptauftrag.Text = "Hauptauftrag";
			radioButtonHauptauftrag.UseVisualStyleBackColor = true;
			// 
			// comboBoxZusatzauftrag
			// 
			comboBoxZusatzauftrag.Enabled = false;
			comboBoxZusatzauftrag.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			comboBoxZusatzauftrag.Location = new System.Drawing.Point(24, 53);
			comboBoxZusatzauftrag.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			comboBoxZusatzauftrag.MaximumSize = new System.Drawing.Size(0, 0);
			comboBoxZusatzauftrag.MinimumSize = new System.Drawing.Size(0, 0);
			comboBoxZusatzauftrag.Name = "comboBoxZusatzauftrag";
			comboBoxZusatzauftrag.Size = new System.Drawing.Size(161, 24);
			comboBoxZusatzauftrag.TabIndex = 0;
			comboBoxZusatzauftrag.Value = null;
			// 
			// groupBoxMenge
			// 
			groupBoxMenge.Controls.Add(radioButtonUpdateMenge);
			groupBoxMenge.Controls.Add(radioButtonAddMenge);
			groupBoxMenge.Dock = DockStyle.Fill;
			groupBoxMenge.Location = new System.Drawing.Point(197, 2);
			groupBoxMenge.Margin = new System.Windows.Forms.Padding(3);
			groupBoxMenge.Name = "groupBoxMenge";
			groupBoxMenge.Padding = new System.Windows.Forms.Padding(2);
			groupBoxMenge.Size = new System.Drawing.Size(184, 76);
			groupBoxMenge.TabIndex = 43;
			groupBoxMenge.TabStop = false;
			// 
			// radioButtonUpdateMenge
			// 
			radioButtonUpdateMenge.AutoSize = true;
			radioButtonUpdateMenge.Location = new System.Drawing.Point(5, 20);
			radioButtonUpdateMenge.Margin = new System.Windows.Forms.Padding(2);
			radioButtonUpdateMenge.Name = "radioButtonUpdateMenge";
			radioButtonUpdateMenge.Size = new System.Drawing.Size(138, 19);
			radioButtonUpdateMenge.TabIndex = 2;
			radioButtonUpdateMenge.Text = "Mengen aktualisieren";
			radioButtonUpdateMenge.UseVisualStyleBackColor = true;
			radioButtonUpdateMenge.CheckedChanged += radioButtonUpdateMenge_CheckedChanged;
			// 
			// radioButtonAddMenge
			// 
			radioButtonAddMenge.AutoSize = true;
			radioButtonAddMenge.Location = new System.Drawing.Point(5, 44);
			radioButtonAddMenge.Margin = new System.Windows.Forms.Padding(2);
			radioButtonAddMenge.Name = "radioButtonAddMenge";
			radioButtonAddMenge.Size = new System.Drawing.Size(118, 19);
			radioButtonAddMenge.TabIndex = 1;
			radioButtonAddMenge.Text = "Mengen addieren";
			radioButtonAddMenge.UseVisualStyleBackColor = true;
			// 
			// textBoxErrorProtocol
			// 
			textBoxErrorProtocol.Dock = DockStyle.Fill;
			textBoxErrorProtocol.Location = new System.Drawing.Point(3, 330);
			textBoxErrorProtocol.Multiline = true;
			textBoxErrorProtocol.Name = "textBoxErrorProtocol";
			textBoxErrorProtocol.ReadOnly = true;
			textBoxErrorProtocol.TabIndex = 39;
			textBoxErrorProtocol.TabStop = false;
			// 
			// statusStripLvImport
			// 
			statusStripLvImport.Items.AddRange(new ToolStripItem[] { toolStripProgressBar, toolStripStatusLabel });
			statusStripLvImport.Location = new System.Drawing.Point(0, 461);
			statusStripLvImport.Name = "statusStripLvImport";
			statusStripLvImport.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
			statusStripLvImport.Size = new System.Drawing.Size(586, 22);
			statusStripLvImport.TabIndex = 38;
			statusStripLvImport.Text = "statusStrip1";
			// 
			// toolStripProgressBar
			// 
			toolStripProgressBar.Alignment = ToolStripItemAlignment.Right;
			toolStripProgressBar.Name = "toolStripProgressBar";
			toolStripProgressBar.Size = new System.Drawing.Size(117, 18);
			toolStripProgressBar.Style = ProgressBarStyle.Continuous;
			toolStripProgressBar.Visible = false;
			// 
			// toolStripStatusLabel
			// 
			toolStripStatusLabel.Name = "toolStripStatusLabel";
			toolStripStatusLabel.Size = new System.Drawing.Size(63, 17);
			toolStripStatusLabel.Text = "ABIS - AVA";
			// 
			// folderBrowserDialog
			// 
			folderBrowserDialog.Description = "PreisSpiegel-Ordner wählen...";
			folderBrowserDialog.ShowNewFolderButton = false;
			// 
			// FormLvImportAbre
			// 
			AcceptButton = buttonOK;
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new System.Drawing.Size(586, 483);
			Controls.Add(tableLayoutPanel);
			Controls.Add(statusStripLvImport);
			HelpButton = true;
			Margin = new System.Windows.Forms.Padding(2);
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(584, 314);
			Name = "FormLvImportAbre";
			Text = new System.ComponentModel.ComponentResourceManager(typeof(FormLvImportAbre)).GetString("$this.Text");
			FormClosing += FormLvImport_FormClosing;
			Load += FormLvImport_Load;
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			tableLayoutPanelaActionBar.ResumeLayout(false);
			tableLayoutPanelOptions.ResumeLayout(false);
			groupBoxProject.ResumeLayout(false);
			groupBoxProject.PerformLayout();
			groupBoxAuftrag.ResumeLayout(false);
			groupBoxAuftrag.PerformLayout();
			groupBoxMenge.ResumeLayout(false);
			groupBoxMenge.PerformLayout();
			statusStripLvImport.ResumeLayout(false);
			statusStripLvImport.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
