/*
 * Edits a quantity calculation for the project, or for one variant group, in a working copy that
 * reaches the project only when the form commits on close. Every change (insert, edit, delete,
 * copy, move, filter, collapse) acts on _mbWork, usually calls ReAssemble, and then rebuilds the
 * grid rows through SetDataGrid. SetDataGrid may recalculate first, then walks the lines in order
 * through FilterFits. Two grids show the same working copy, and _currentDgv marks the one that
 * buttons, hot keys and dialogs act on. Each step gathers its errors in an AvaError that is
 * reported after the rebuild. FormClosing chooses between CommitData and UnCommitChanges; the
 * latter deletes positions that were added to the project during the session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.External;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.ExchangeUi;
using AVALibrary.General;
using AVALibrary.GroupUi;
using AVALibrary.MbUi;
using AVALibrary.Misc;
using Baukoordination;
using AVAAbrechnung.AmBl;
using DevExpress.Charts.Native;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Forms.VisualStyles;
namespace AVAUI.Mb
{
	public class FormMbMain : AvaForm
	{
		/// <summary>
		/// Passed to Help.ShowHelp as the topic id when the help contents menu item is clicked.
		/// </summary>
		private const string HelpTopic = "6141";

		/// <summary>
		/// Attached to the about dialog's LeaveApplication event, so whoever sets this field
		/// receives that event.
		/// </summary>
		public EventHandler<LeaveApplicationEventArgs> LeaveApplication;

		/// <summary>
		/// Positions added to the project while this form is open. UnCommitChanges deletes them
		/// when changes are discarded, and CommitData clears the list so they stay.
		/// </summary>
		public PositionCollection NewlyAddPositions;

		/// <summary>
		/// Working copy of the project's calculation for _vg, taken with ItemCopy in the
		/// constructor. All edits go here, and only CommitData writes it back.
		/// </summary>
		private readonly Mengenberechnung _mbWork;

		/// <summary>
		/// Working copy of the project's AKZ collection, merged back through AkzCol.Update in
		/// CommitData.
		/// </summary>
		private readonly AuswertungsKennZeichenCollection _akzColWork;

		/// <summary>
		/// Variant group being edited, or null for the project's own calculation. Its Nummer, or an
		/// empty string for null, is the key into MbCol.
		/// </summary>
		private readonly Variantengruppe _vg;

		/// <summary>
		/// Line that was selected when the selection handler last ran; it lets that handler skip
		/// repeated notifications for the same line.
		/// </summary>
		private MbLine _recentActiveRow;

		/// <summary>
		/// Shared by SetDataGrid and FilterFits during one rebuild. It holds the last position line
		/// that passed the filter, or null when that position failed, so the lines beneath follow
		/// its visibility.
		/// </summary>
		private MbLine _currentPos;

		/// <summary>
		/// Last title line met during the same rebuild. While it is collapsed and no search text
		/// applies, the lines after it stay hidden.
		/// </summary>
		private MblTitel _currentTitle;

		/// <summary>
		/// Long-text window, created on demand by CallLangtext and reused until it is disposed.
		/// </summary>
		private FormLangtextView _formLt;

		/// <summary>
		/// Set just before the form closes itself after the hand-over to the old calculation. The
		/// data is already committed by then, so FormClosing skips the save prompt.
		/// </summary>
		private bool _silentClose;

		/// <summary>
		/// Decides whether SetDataGrid recalculates before each rebuild. It starts from the project
		/// setting and is written back to it in CommitData.
		/// </summary>
		private bool _automaticCalc;

		/// <summary>
		/// True while Load runs, so the checked-changed handler ignores the programmatic Checked
		/// assignment.
		/// </summary>
		private bool _formIsLoading;

		/// <summary>
		/// Lines captured by a drag in a grid; StartCopyMove uses them only in drag mode.
		/// </summary>
		private List<MbLine> _selectedLinesForDrag;

		/// <summary>
		/// Lines captured by the copy/move dialog or by the cut and copy keys; StartCopyMove uses
		/// them in every mode except drag.
		/// </summary>
		private List<MbLine> _selectedLinesForCopyMove;

		/// <summary>
		/// Mode stored by the last cut or copy key and used by the next paste.
		/// </summary>
		private FormMbVerschiebenKopieren.Mode _copyMoveMode;

		/// <summary>
		/// Grid that buttons, hot keys and dialogs act on; it starts as the first grid.
		/// </summary>
		private AvaDataGridView _currentDgv;

		/// <summary>
		/// Height the current ribbon background bitmap was scaled to, or zero when there is none.
		/// Re-scaling is skipped when the height has not changed.
		/// </summary>
		private int _topBackgroundImageHeight;

		private IContainer components;

		private ToolTip toolTipInsert;

		private TableLayoutPanel tableLayoutPanelInsert;

		private AvaButton buttonKommentar;

		private AvaButton buttonZwischensumme;

		private AvaButton buttonTitel;

		private AvaButton buttonFormel;

		private AvaButton buttonCopy;

		private FilterControl filterControl;

		private AvaButton buttonLangtext;

		private AvaButton buttonDelete;

		private AvaButton buttonEdit;

		private AvaDataGridView dataGridView1;

		private AvaMenuStrip menuStrip;

		private ToolStripMenuItem menuDrucken;

		private ToolStripMenuItem menuDatenaustausch;

		private ToolStripMenuItem menuEinstellungen;

		private ToolStripMenuItem menuHilfe;

		private ToolStripMenuItem menuDatenaustauschDatentraegerErstellen;

		private ToolStripMenuItem menuEinstellungenAutomatischeBerechnung;

		private ToolStripSeparator menuEinstellungenSeparator1;

		private ToolStripMenuItem menuEinstellungenOptionen;

		private ToolStripMenuItem menuHilfeInfo;

		private ToolStripMenuItem menuHilfeInhalt;

		private ToolStripSeparator menuHilfeSeparator1;

		private ToolStripMenuItem menuHilfeFernwartung;

		private ToolStripMenuItem menuBearbeiten;

		private ToolStripMenuItem menuBearbeitenAkz;

		private ToolStripSeparator menuBearbeitenSeparator1;

		private ToolStripMenuItem menuBearbeitenRemoveEmptyComments;

		private AvaButton buttonCalculate;

		private AvaButton buttonPosition;

		private ToolStripSeparator menuHilfeSeparator2;

		private ToolStripMenuItem menuHilfeToOldMb;

		private ToolStripMenuItem menuDatenaustauschDatentraegerErstellenOeNormA2063;

		private ToolStripMenuItem menuBearbeitenRemoveEmptyFormulas;

		private ToolStripMenuItem menuBearbeitenRemoveNotUsedPositions;

		private StatusStrip statusStrip;

		private AvaStatusLabel statusLabel;

		private ToolStripProgressBar toolStripProgressBar;

		private ToolStripSeparator menuBearbeitenSeparator2;

		private ToolStripMenuItem menuBearbeitenHauptgruppeObergruppeEdit;

		private ToolStripMenuItem menuBearbeitenMengenberechnungNachPositionenSortieren;

		private TableLayoutPanel tableLayoutPanel1;

		private SplitContainer splitContainer;

		private AvaDataGridView dataGridView2;

		private AvaToggleButton checkButtonSecondWindow;

		private TableLayoutPanel tableLayoutPanelActionPanel;

		private AvaButton buttonSave;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem menuDatenaustauschExcelExport;

		/// <summary>
		/// Raised when the user switches to the old calculation. A handler sets Cancel to abort the
		/// hand-over, and the project state is then restored.
		/// </summary>
		public event EventHandler<CancelEventArgs> SaveProjectAndCallOldMb;
		/// <summary>
		/// Takes working copies of the AKZ collection and of the calculation for vg, and wires both
		/// grids. If the project has no calculation for vg yet, one is created first so the copy
		/// has a source. The grids are filled later, in Load.
		/// </summary>
		public FormMbMain(DataControl dc, Variantengruppe vg = null)
			: base(dc, "WsFormMbMain", "6141")
		{
			InitializeComponent();
			EnableDoubleBuffer(tableLayoutPanelInsert);
			EnableDoubleBuffer(splitContainer);
			EnableDoubleBuffer(tableLayoutPanel1);
			EnableDoubleBuffer(tableLayoutPanelActionPanel);

			// The menu item to switch to the old calculation is visible only when MbHandler allows
			// it; its click handler checks the same condition again.
			menuHilfeToOldMb.Visible = MbHandler.CanCallOldMengenberechnung(Dc);

			NewlyAddPositions = new PositionCollection();
			menuBearbeitenHauptgruppeObergruppeEdit.Text = GetHgOgBearbeitenLocalization();
			filterControl.FilterTextChanged += FilterControlOnFilterTextChanged;
			_recentActiveRow = null;
			_akzColWork = (AuswertungsKennZeichenCollection)Dc.Project.AkzCol.ItemCopy();

			if (Dc.Project.GetMb(vg) == null)
			{
				Dc.Project.InitMengenberechnung(vg);
			}

			_vg = vg;
			_mbWork = (Mengenberechnung)Dc.Project.GetMb(vg).ItemCopy();

			// Seeded from the project setting; the menu check mark is synced to it in Load.
			_automaticCalc = Dc.Config.AutoCalcMb;
			_formIsLoading = false;

			InitDataGrid();
			_currentDgv = dataGridView1;

		}

		/// <summary>
		/// Formats the menu resource text with VersionSpecific.Hg and VersionSpecific.Og; the group
		/// edit dialog receives the same text.
		/// </summary>
		private static string GetHgOgBearbeitenLocalization()
		{
			return string.Format(Properties.Resources.FormMbMain_MenuBearbeiten_ChangeSupL2L1,
				VersionSpecific.Hg,
				VersionSpecific.Og);
		}

		/// <summary>
		/// Any change of the filter text rebuilds both grids so FilterFits sees the new text.
		/// </summary>
		private void FilterControlOnFilterTextChanged(object sender, EventArgsTyped<string> e)
		{
			var ae = new AvaError(Properties.Resources.FormMbMain_TitleMain);
			SetDataGrid(false, ae);
			ae.ShowReportWhenError(Dc, Properties.Resources.FormMbMain_QuantityCalculationUpdateError, true);
		}

		/// <summary>
		/// Collects the dragged rows' lines, skipping rows that resolve to no line, and moves them
		/// to the line at the target row.
		/// </summary>
		private void DataGridViewOnDragOperation(object sender, DragHandlerEventArgs e)
		{
			if (sender is not AvaDataGridView dgv)
			{
				return;
			}

			_selectedLinesForDrag = new List<MbLine>();
			foreach (var rowInd in e.SelectedRows)
			{
				var line = GetCurrentLine(dgv, dgv.GetIndex(rowInd));
				if (line != null)
				{
					_selectedLinesForDrag.Add(line);
				}
			}

			// The target is the first selected row shifted by the drag direction, one row further
			// when moving up. Selection at row 5 with direction -2 gives row 2; direction +1 gives
			// row 6. A target without a line passes -1 as the line number.
			var targetInd = e.SelectedRows[0] + e.Direction;
			if (e.Direction < 0)
			{
				targetInd--;
			}

			var targetLine = GetCurrentLine(dgv, targetInd);
			StartCopyMove(FormMbVerschiebenKopieren.Mode.VerschiebenDrag, targetLine?.LineNumber ?? -1);
		}

		/// <summary>
		/// Restores the splitter and enables the group edit menu only when the project has
		/// Obergruppen. It then reassembles the working copy and fills the grids, while
		/// _formIsLoading shields the Checked assignment.
		/// </summary>
		private void FormMengenberechnungMain_Load(object sender, EventArgs e)
		{
			_formIsLoading = true;
			MachineConfig.LoadSplitterLocation(splitContainer, ref Dc.ConfigMch.SlFormMbMain);

			menuBearbeitenHauptgruppeObergruppeEdit.Enabled = Dc.Project.Obergruppen.Count > 0;
			var ae = new AvaError(Properties.Resources.FormMbMain_TitleMain);
			_mbWork.ReAssemble(ae);
			menuEinstellungenAutomatischeBerechnung.Checked = _automaticCalc;
			SetDataGrid(false, ae);

			_formIsLoading = false;
			ae.ShowReportWhenError(Dc, Properties.Resources.FormMbMain_QuantityCalculationUpdateError, true);
		}

		/// <summary>
		/// Marks the previous grid inactive. The new grid becomes Active while split view is on and
		/// NotSet otherwise. force reapplies these states even when dgv is already current.
		/// </summary>
		private void ChangeActiveDataGridview(AvaDataGridView dgv, bool force)
		{
			if (_currentDgv != dgv || force)
			{
				_currentDgv.ActiveSt = ActiveState.Inactive;
				dgv.ActiveSt = checkButtonSecondWindow.Checked ? ActiveState.Active : ActiveState.NotSet;
				_currentDgv = dgv;
			}
		}

		/// <summary>
		/// Rebuilds the first grid and, only while the second panel is visible, the second.
		/// onlyActive restricts the rebuild to _currentDgv.
		/// </summary>
		private void SetDataGrid(bool onlyActive, AvaError ae)
		{
			if (!onlyActive || _currentDgv == dataGridView1)
			{
				SetDataGrid(dataGridView1, ae);
			}

			if (!splitContainer.Panel2Collapsed)
			{
				if (!onlyActive || _currentDgv == dataGridView2)
				{
					SetDataGrid(dataGridView2, ae);
				}
			}
		}

		/// <summary>
		/// Rebuilds one grid from _mbWork in order: saves the current cell, recalculates if
		/// automatic calculation is on, and refills the DataTable line by line. It then sets cell
		/// wrapping and formatting, restores the saved cell, and selects the first row when nothing
		/// ends up selected. Each call recalculates on its own, so refreshing both grids calculates
		/// twice.
		/// </summary>
		private void SetDataGrid(AvaDataGridView dataGridView, AvaError ae)
		{
			var dgvState = dataGridView.StoreUserState(AvaDataGridUserState.RMode.CurrentCell);

			if (_automaticCalc)
			{
				ReCalc(_mbWork, ae);
			}

			dataGridView.ResetFilterSearchMap();

			BeginProgress("Erstelle Tabelle ...");
			dataGridView.DataTable.BeginLoadData();
			dataGridView.DataTable.Rows.Clear();

			dataGridView.SetColumnVisibility("Kommentar", Dc.ConfigPrg.MbShowKommentar);

			// FilterFits depends on these starting values. A non-null position lets lines before
			// the first position show, and a null title means nothing is collapsed yet.
			_currentPos = new MblPosition();
			_currentTitle = null;

			// pos records whether a position has been seen since the last title. A formula that
			// comes before any position in its title block is shown with the Hilfsberechnung type
			// code.
			var pos = false;
			foreach (MbLine mbl in _mbWork)
			{
				if (mbl.LType == MbLineType.Position)
				{
					pos = true;
				}
				else if (mbl.LType == MbLineType.Titel)
				{
					pos = false;
				}

				var dr = dataGridView.DataTable.NewRow();
				// The row is filled even when the filter rejects it, but only rows that pass are
				// added.
				FillRow(mbl, dr, (mbl.LType == MbLineType.Hilfsberechnung || (mbl.LType == MbLineType.Formel && !pos)));

                if (FilterFits(mbl))
				{
					dataGridView.DataTable.Rows.Add(dr);

					// Component rows follow an expanded element formula only when its values for
					// the referenced position's Reference hold more than one component. One row is
					// added per component.
					if (mbl is MblElementFormel mbe && mbe.McValues.Count > 0 && mbe.RefElementPosition != null && mbe.McValues.Contains(mbe.RefElementPosition.Reference) && mbe.McValues[mbe.RefElementPosition.Reference].Components.Count > 1 && mbe.IsExpanded)
					{
						for (var i = 0; i < mbe.McValues[mbe.RefElementPosition.Reference].Components.Count; i++)
						{
							var componentRow = dataGridView.DataTable.NewRow();
							FillComponentRow(mbe, i, componentRow);
							dataGridView.DataTable.Rows.Add(componentRow);
						}
					}

					// Expanded formulas that are not free formulas get one detail row per entry
					// returned by ToDetailDisplay.
					if (mbl is MblFormel mblFormel)
					{
						if (!mblFormel.IsFreieFormel && mblFormel.IsExpanded)
						{
							var detailData = mblFormel.Formula.ToDetailDisplay();

							for (var i = 0; i < detailData.Count; i++)
							{
								var detailRow = dataGridView.DataTable.NewRow();
								FillFormelDetailRow(mblFormel, detailData[i], i, detailRow);
								dataGridView.DataTable.Rows.Add(detailRow);
							}
						}
					} 

					if (mbl is MblHilfsberechnung mblHilfsberechnung)
					{
						if (!mblHilfsberechnung.IsFreieFormel && mblHilfsberechnung.IsExpanded)
						{
							var detailData = mblHilfsberechnung.Formula.ToDetailDisplay();

							for (var i = 0; i < detailData.Count; i++)
							{
								var detailRow = dataGridView.DataTable.NewRow();
								FillFormelDetailRow(mblHilfsberechnung, detailData[i], i, detailRow);
								dataGridView.DataTable.Rows.Add(detailRow);
							}
						}
					}

					// Only the line's main row is registered with the grid's row filter; its child
					// rows are not.
					dataGridView.SetRowFilter(dr);
				}
			}
			tableLayoutPanelInsert.Enabled = true;
			dataGridView.DataTable.EndLoadData();

			dataGridView.SuspendLayout();

			// Text and comment cells wrap only in formula, Hilfsberechnung and comment rows,
			// matched by the short type code in the Typ column. PerformFormat then applies the
			// rules keyed on TypIntern.
			foreach (DataGridViewRow row in dataGridView.Rows)
			{
				row.Cells["Text"].Style.WrapMode = row.Cells["Kommentar"].Style.WrapMode = row.Cells["Typ"].Value.ToString() == MbLineType.Formel.ShortDisplay || row.Cells["Typ"].Value.ToString() == MbLineType.Hilfsberechnung.ShortDisplay || row.Cells["Typ"].Value.ToString() == MbLineType.Kommentar.ShortDisplay
					? DataGridViewTriState.True
					: DataGridViewTriState.False;

				dataGridView.PerformFormat(row);
			}

			dataGridView.ResumeLayout(true);
			StopProgress();

			// The saved cell is restored after the rows are rebuilt; if no row ends up selected,
			// the first row is chosen.
			dataGridView.RestoreUserState(dgvState);
			if (string.IsNullOrEmpty(dataGridView.SelectedIndex))
			{
				dataGridView.SelectFirstRow();
			}
		}

		/// <summary>
		/// Runs ReCalculate on a worker task and pumps UI messages with DoEvents until the task
		/// completes. The form stays disabled during that time, so input cannot change _mbWork
		/// while it is calculated. The earlier Enabled state is restored even if pumping throws.
		/// </summary>
		private void ReCalc(Mengenberechnung mbCalc, AvaError ae)
		{
			BeginProgress("Berechne ...");
			var wasEnabled = Enabled;
			Enabled = false;
			try
			{
				var t = Task.Run(() =>
				{
					mbCalc.ReCalculate(ae);
				});

				while (!t.IsCompleted)
					Application.DoEvents();
			}
			finally
			{
				Enabled = wasEnabled;
			}

			StopProgress();
		}

		/// <summary>
		/// Decides whether one line is visible during an in-order walk and updates _currentTitle
		/// and _currentPos as it goes. It must therefore see every line in sequence after
		/// SetDataGrid has reset both fields. While the filter control's next button is enabled,
		/// the text is treated as empty, so only collapsing applies.
		/// </summary>
		private bool FilterFits(MbLine mbl)
		{
			var filter = filterControl.ButtonNextEnabled ? "" : filterControl.Text;

			// prüfen, wenn dann Zeile
			if (mbl.LType == MbLineType.Titel)
			{
				_currentTitle = mbl as MblTitel;
			}
			else
			{
				// wenn aktueller Titel zugeklappt ist, gleich raus
				// Ausnahme: Suchfilter ist gesetzt
				if (_currentTitle != null && _currentTitle.Collapsed && string.IsNullOrEmpty(filter))
				{
					return false;
				}

				// generell relevant, wenn Text enthalten ist
				if (!string.IsNullOrEmpty(filter) && mbl.Text.Contains(filter, StringComparison.CurrentCultureIgnoreCase))
				{
					return true;
				}
			}

			if (mbl.LType == MbLineType.Position)
			{
				_currentPos = !string.IsNullOrEmpty(filter) && !mbl.Text.Contains(filter, StringComparison.CurrentCultureIgnoreCase) && !mbl.LineNumber.ToString().Contains(filter) && (mbl.GetVar() == null || !mbl.GetVar().Contains(filter, StringComparison.CurrentCultureIgnoreCase)) && !(mbl.GetResult(false).DecimalToString(Dc.ConfigPrg.UiPMb.NfpMengen).Contains(filter)) ? null : mbl;
			}

			// Title lines also end here, so a title is shown only while the last position before
			// it passed the filter.
			return _currentPos != null;
		}

		/// <summary>
		/// Copies one line's display values into a row; the hilfsberechnung flag changes only the
		/// Typ code. Ergebnis stays empty unless ShowErgebnis is set.
		/// </summary>
		private void FillRow(MbLine mbl, DataRow dr, bool hilfsberechnung = false)
		{
			dr["Nr"] = mbl.GetLineNumberOutput(_mbWork.Type);
			dr["Index"] = mbl.Index;
			dr["TypIntern"] = mbl.Type;
			dr["Typ"] = hilfsberechnung ? MbLineType.Hilfsberechnung.ShortDisplay : mbl.LType.ShortDisplay;
			dr["Kommentar"] = mbl.GetKommentar();
			dr["Text"] = mbl.Text;
			dr["AKZ"] = mbl.GetAkz();
			if (mbl.ShowErgebnis)
			{
				dr["Ergebnis"] = mbl.GetResult(true);
			}
			dr["Eh"] = mbl.GetEinheit();
			dr["Var"] = mbl.GetVar();
		}

		/// <summary>
		/// Child row for component i of an element formula. Its Index is the parent Index plus "|C"
		/// and i padded to five digits, so parent "17" with i 3 gives "17|C00003". The "|C" suffix
		/// in TypIntern marks the row as a child. The comment cell shows the IfcGuid, or stays
		/// empty for Guid.Empty.
		/// </summary>
		private static void FillComponentRow(MblElementFormel mbe, int i, DataRow dr)
		{
			var ifc = mbe.McValues[mbe.RefElementPosition.Reference].Components[i];
			dr["Nr"] = "";
			dr["Index"] = mbe.Index + "|C" + i.ToString("00000");
			dr["TypIntern"] = mbe.Type + "|C";
			dr["Typ"] = "C";
			dr["Kommentar"] = ifc.IfcGuid != Guid.Empty ? ifc.IfcGuid.ToString() : "";
			dr["Text"] = ifc.Name;
			dr["Ergebnis"] = ifc.Value;
			dr["Eh"] = "";
			dr["Var"] = "";
		}

		/// <summary>
		/// Detail row keyed like a component row. Its text joins the non-empty parts of one detail
		/// entry with ", ", so {"a", "", "b"} gives "a, b". It has no result.
		/// </summary>
		private static void FillFormelDetailRow(MbLine mbl, string[] data, int i, DataRow dr)
		{
			dr["Nr"] = "";
			dr["Index"] = mbl.Index + "|C" + i.ToString("00000");
			dr["TypIntern"] = mbl.Type + "|C";
			dr["Typ"] = "C";
			dr["Kommentar"] = "";
			dr["Text"] = string.Join(", ", data.Where(s => !string.IsNullOrEmpty(s)));
			dr["Ergebnis"] = DBNull.Value;
			dr["Eh"] = "";
			dr["Var"] = "";
		}

		private void InitDataGrid()
		{
			InitDataGrid(dataGridView1);
			InitDataGrid(dataGridView2);
		}

		/// <summary>
		/// Every grid hooks the same handlers, which find their grid through sender. Index and
		/// TypIntern are hidden key columns: Index drives multi-select and TypIntern drives the
		/// formatting rules. Drags start from the Text column and are gated by IsDragAllowed.
		/// </summary>
		private void InitDataGrid(AvaDataGridView dgv)
		{
			dgv.CellContentClick += dataGridViewOnCellContentClick;
			dgv.CellMouseDoubleClick += dataGridViewOnCellMouseDoubleClick;
			dgv.CellPainting += dataGridViewOnCellPainting;
			dgv.CopyKeyPressed += dataGridViewOnCopyKeyPressed;
			dgv.CutKeyPressed += dataGridViewOnCutKeyPressed;
			dgv.DeleteKeyPressed += dataGridViewOnDeleteKeyPressed;
			dgv.DragOperation += DataGridViewOnDragOperation;
			dgv.PasteKeyPressed += dataGridViewOnPasteKeyPressed;
			dgv.SelectedRowChanged += DataGridViewOnSelectedRowChanged;

			dgv.InitDataTable(Dc.ConfigPrg.UiPMb);
			dgv.InitDataColumns([
				"Nr",
				"Index",
				"TypIntern",
				"Typ",
				"Kommentar",
				"Text",
				"Akz",
				"Ergebnis".AsDecimal(),
				"Eh",
				"Var",
				"Aekz"
			]);

			dgv.SetColumn("Nr", Properties.Resources.FormMbMain_ColNr, AvaDataType.ShortText, 80);
			dgv.SetHiddenColumn("Index");
			dgv.SetHiddenColumn("TypIntern");
			dgv.SetColumn("Typ", Properties.Resources.FormMbMain_ColTyp, AvaDataType.ShortText, 40);
			dgv.SetColumnToolTip("Typ", new ComponentResourceManager(typeof(FormMbMain)).GetString("HilfsberechnungHint"));

			dgv.SetColumn("Kommentar", Properties.Resources.FormMbMain_ColKommentar, AvaDataType.ShortText, 120);
			dgv.SetColumn("Text", Properties.Resources.FormMbMain_ColText, AvaDataType.ShortText, 120, isFilled: true);
			dgv.SetColumn("Akz", Properties.Resources.FormMbMain_ColAkz, AvaDataType.ShortText, 80);
			dgv.SetColumnNumber("Ergebnis", Properties.Resources.FormMbMain_ColErgebnis, AvaDataGridView.DigitsToDataType(Dc.ConfigPrg.UiPMb.NfpMengen.DecimalDigits), 12);
			dgv.SetColumn("Eh", Properties.Resources.FormMbMain_ColEinheit, AvaDataType.ShortText, Dc.Project.Positions.GetEinheitDisplayLength(Dc.ConfigPrg.UiPMb.FMainWindow.Font, Dc.ConfigPrg.EhAntiSuperscript), false, true, true, true);
			dgv.SetColumn("Var", Properties.Resources.FormMbMain_ColVar, AvaDataType.ShortText, 120);

			dgv.SetHiddenColumn("Aekz");
			dgv.SetMultiSelect("Index", true);
			dgv.SetDgvFormatRules("TypIntern", Dc.ConfigPrg.UiPMb.GridFormattingSettings);
			dgv.SetNoDataLabel(Properties.Resources.FormMbMain_GridNoData);
			dgv.InitDragAndDrop("Text", IsDragAllowed);
			dgv.InitFilterSearch(filterControl, "Nr", "Typ", "Kommentar", "Text", "Akz", "Ergebnis", "Eh", "Var");
		}

		/// <summary>
		/// Draws an image into a Text cell whose value has the form "__IMG__file|WxH|alignment",
		/// with sizes in millimetres. At 96 dpi, "__IMG__a.png|40x20|Center" gives 40/25.4*96 = 151
		/// by 20/25.4*96 = 75 pixels, centred in the cell. A row lower than 75 px is grown to 75
		/// px. Any parse or load failure falls back to default painting.
		/// </summary>
		private void dataGridViewOnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

			var dgv = sender as DataGridView;
			if (dgv?.Columns[e.ColumnIndex].Name != "Text") return;

			var value = e.Value?.ToString();
			if (string.IsNullOrEmpty(value) || !value.StartsWith("__IMG__")) return;

			try
			{
				var cmd = value.Substring(7);
				var tokens = cmd.Split('|');
				var fileName = tokens[0];
				var sizeParts = tokens[1].Split('x');
				var alignment = tokens[2];

				var widthMm = int.Parse(sizeParts[0]);
				var heightMm = int.Parse(sizeParts[1]);

				using var g = dgv.CreateGraphics();
				int widthPx = (int)(widthMm / 25.4 * g.DpiX);
				int heightPx = (int)(heightMm / 25.4 * g.DpiY);

				if (dgv.Rows[e.RowIndex].Height < heightPx)
				{
					dgv.Rows[e.RowIndex].Height = heightPx;
				}

				using var img = Image.FromFile(fileName);
				Rectangle r = e.CellBounds;
				Rectangle imgR = new Rectangle(r.X, r.Y, widthPx, heightPx);

				if (alignment == "Center")
				{
					// "Center" centres in both directions and "Right" aligns right at the top; any
					// other value keeps the image at the top left.
					imgR.X += (r.Width - widthPx) / 2;
					imgR.Y += (r.Height - heightPx) / 2;
				}
				else if (alignment == "Right")
				{
					imgR.X += r.Width - widthPx;
				}

				if (e.Graphics != null)
				{
					if (e.CellStyle != null)
					{
						e.Graphics.FillRectangle(new SolidBrush(e.CellStyle.BackColor), r);
					}
					e.Graphics.DrawImage(img, imgR);
				}

				// Only the border is painted by the grid; Handled suppresses the default text
				// drawing.
				e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
				e.Handled = true;
			}
			catch
			{
				// Fallback zum default rendering
			}
		}

		/// <summary>
		/// When the selection moves to a new line, enables the insert buttons that
		/// Mengenberechnung.InsertParams allows at that line number. With no line selected, the
		/// last line number is used. An open long-text window is refreshed.
		/// </summary>
		private void DataGridViewOnSelectedRowChanged(object sender, EventArgs e)
		{
			if (sender is not AvaDataGridView dgv)
			{
				return;
			}

			var line = GetCurrentLine(dgv);
			if (line == _recentActiveRow)
			{
				return;
			}

			var lineNr = line?.LineNumber ?? _mbWork.GetLastMbLine();
			buttonTitel.Enabled = Mengenberechnung.InsertParams.EnableAddControl(_mbWork, MbLineType.Titel, lineNr);
			buttonKommentar.Enabled = Mengenberechnung.InsertParams.EnableAddControl(_mbWork, MbLineType.Kommentar, lineNr);
			buttonFormel.Enabled = Mengenberechnung.InsertParams.EnableAddControl(_mbWork, MbLineType.Formel, lineNr);
			buttonZwischensumme.Enabled = Mengenberechnung.InsertParams.EnableAddControl(_mbWork, MbLineType.Zwischensumme, lineNr);

			_recentActiveRow = line;
			CallLangtext(true);
		}

		/// <summary>
		/// Dragging is allowed only when every line of _mbWork has a main row in the grid, or when
		/// a title is the single selected line. Rows whose TypIntern contains "|C" are left out of
		/// the count. For example, 40 lines with 5 hidden under a collapsed title give 35 rows, so
		/// only a lone title may be dragged.
		/// </summary>
		private bool IsDragAllowed(object sender, int rowIndex)
		{
			if (sender is not AvaDataGridView dgv)
			{
				return false;
			}

			var fromLine = GetCurrentLine(dgv, rowIndex);

			var countMainRows = dgv.Rows.Cast<DataGridViewRow>().Count(row => !row.Cells["TypIntern"].Value.ToString().Contains("|C"));
			return fromLine != null && (_mbWork.Count == countMainRows || (fromLine.LType == MbLineType.Titel && GetCurrentLines(dgv).Count == 1));
		}

		/// <summary>
		/// Called by the options dialog when numbering settings change: reassembles the list, then
		/// rebuilds the grids.
		/// </summary>
		private void FormOnUpdateLineNumbering(object sender, EventArgs e)
		{
			var ae = new AvaError(Properties.Resources.FormMbMain_RefreshQuantityCalculation);
			_mbWork.ReAssemble(ae);
			SetDataGrid(false, ae);
			ae.ShowReportWhenError(Dc, Properties.Resources.FormMbMain_QuantityCalculationUpdateError, false);
		}

		/// <summary>
		/// Called by the options dialog when number display changes: reapplies the result column's
		/// digit count, then rebuilds the grids.
		/// </summary>
		private void FormOnUpdateDataGridMain(object sender, EventArgs e)
		{
			var ae = new AvaError(Properties.Resources.FormMbMain_RefreshQuantityCalculation);
			SetNumberColumn();
			SetDataGrid(false, ae);
			ae.ShowReportWhenError(Dc, Properties.Resources.FormMbMain_QuantityCalculationUpdateError, false);
		}

		private void SetNumberColumn()
		{
			SetNumberColumn(dataGridView1);
			SetNumberColumn(dataGridView2);
		}

		private void SetNumberColumn(AvaDataGridView dgv)
		{
			dgv.SetColumnNumber("Ergebnis", Properties.Resources.FormMbMain_ColErgebnis, AvaDataGridView.DigitsToDataType(Dc.ConfigPrg.UiPMb.NfpMengen.DecimalDigits), 12);
		}

		/// <summary>
		/// Returns the line whose Index key equals the given key, or the selected row's key by
		/// default. A key not present in _mbWork gives null.
		/// </summary>
		private MbLine GetCurrentLine(AvaDataGridView dgv, string index = null)
		{
			index ??= dgv.SelectedIndex;
			return _mbWork.Contains(index) ? _mbWork[index] : null;
		}

		/// <summary>
		/// A row index of -1 stands for no row and yields null.
		/// </summary>
		private MbLine GetCurrentLine(AvaDataGridView dgv, int rowIndex)
		{
			return rowIndex == -1 ? null : GetCurrentLine(dgv, dgv.GetIndex(rowIndex));
		}

		/// <summary>
		/// Collects the lines of all selected rows, skipping rows whose key is not in _mbWork.
		/// </summary>
		private List<MbLine> GetCurrentLines(AvaDataGridView dgv)
		{
			var selectedLines = new List<MbLine>();

			foreach (DataGridViewRow row in dgv.SelectedRowsMulti)
			{
				var index = dgv.GetIndex(row.Index);

				var line = GetCurrentLine(dgv, index);

				if (line != null)
				{
					selectedLines.Add(line);
				}
			}

			return selectedLines;
		}

		/// <summary>
		/// Writes the line back under the selected key, or removes that key when line is null. Does
		/// nothing if the key is not in _mbWork.
		/// </summary>
		private void SetCurrentLineContent(AvaDataGridView dgv, MbLine line)
		{
			if (!_mbWork.Contains(dgv.SelectedIndex))
			{
				return;
			}

			if (line == null)
			{
				_mbWork.Remove(dgv.SelectedIndex);
				return;
			}

			_mbWork[dgv.SelectedIndex] = line;
		}

		/// <summary>
		/// Insert position used by the insert buttons and dialogs: the selected line's number, or
		/// the last line number when nothing resolves.
		/// </summary>
		private int GetLineNumber(AvaDataGridView dgv)
		{
			var line = GetCurrentLine(dgv);
			return line?.LineNumber ?? _mbWork.GetLastMbLine();
		}

		/// <summary>
		/// Each insert button builds InsertParams for its line type at the current line number and
		/// passes them to InsertMbLineItemPerDialog.
		/// </summary>
		private void buttonPosition_Click(object sender, EventArgs e)
		{
			var ip = new Mengenberechnung.InsertParams(_mbWork, MbLineType.Position, GetLineNumber(_currentDgv));
			InsertMbLineItemPerDialog(ip);
		}

		private void buttonTitel_Click(object sender, EventArgs e)
		{
			var ip = new Mengenberechnung.InsertParams(_mbWork, MbLineType.Titel, GetLineNumber(_currentDgv));
			InsertMbLineItemPerDialog(ip);
		}

		private void buttonKommentar_Click(object sender, EventArgs e)
		{
			var ip = new Mengenberechnung.InsertParams(_mbWork, MbLineType.Kommentar, GetLineNumber(_currentDgv));
			InsertMbLineItemPerDialog(ip);
		}

		private void buttonFormel_Click(object sender, EventArgs e)
		{
			var ip = new Mengenberechnung.InsertParams(_mbWork, MbLineType.Formel, GetLineNumber(_currentDgv));
			InsertMbLineItemPerDialog(ip);
		}

		private void buttonZwischensumme_Click(object sender, EventArgs e)
		{
			var ip = new Mengenberechnung.InsertParams(_mbWork, MbLineType.Zwischensumme, GetLineNumber(_currentDgv));
			InsertMbLineItemPerDialog(ip);
		}

		/// <summary>
		/// The dialog works on ip. Only on OK is the line inserted, the list reassembled and the
		/// grids rebuilt; the new line is then selected in the current grid. A cancelled dialog
		/// leaves _mbWork unchanged.
		/// </summary>
		private void InsertMbLineItemPerDialog(Mengenberechnung.InsertParams ip)
		{
			var ae = new AvaError(Properties.Resources.FormMbMain_TitleMain);
			var f = new FormNewMbLine(Dc, ip, _akzColWork);
			if (f.ShowDialog() == DialogResult.OK)
			{
				var line = _mbWork.InsertLine(ip);
				_mbWork.ReAssemble(ae);
				SetDataGrid(false, ae);

				if (line != null)
				{
					_currentDgv.SelectedIndex = line.Index;
				}

				ae.ShowReportWhenError(Dc, Properties.Resources.FormMbMain_QuantityCalculationUpdateError, false);
			}
		}

		/// <summary>
		/// Recalculates whatever the automatic setting is; the button stays disabled until the
		/// rebuild finishes.
		/// </summary>
		private void buttonCalculate_Click(object sender, EventArgs e)
		{
			var ae = new AvaError(Properties.Resources.FormMbMain_TitleMain);

			buttonCalculate.Enabled = false;
			ReCalc(_mbWork, ae);
			SetDataGrid(false, ae);
			buttonCalculate.Enabled = true;

			ae.ShowReportWhenError(Dc, Properties.Resources.FormMbMain_QuantityCalculationUpdateError, false);
		}

		/// <summary>
		/// Edits the current line. When it is a position and several lines are selected, all
		/// selected lines are passed to the dialog. On OK the list is reassembled and the line
		/// written back before the rebuild. Errors are reported either way, and focus returns to
		/// the grid.
		/// </summary>
		private void buttonEdit_Click(object sender, EventArgs e)
		{
			var line = GetCurrentLine(_currentDgv);
			var lines = GetCurrentLines(_currentDgv);

			if (line == null)
			{
				return;
			}

			var ae = new AvaError(Properties.Resources.FormMbMain_EditRow);
			var editParam = line.LType == MbLineType.Position && lines.Count > 1 ? lines : null;
			FormEditMbLine f = new FormEditMbLine(Dc, _mbWork, line, editParam, _akzColWork);

			if (f.ShowDialog() == DialogResult.OK)
			{
				_mbWork.ReAssemble(ae);
				SetCurrentLineContent(_currentDgv, line);
				SetDataGrid(false, ae);
			}

			ae.ShowReportWhenError(Dc, Properties.Resources.FormMbMain_QuantityCalculationUpdateError, false);
			_currentDgv.Focus();
		}

		/// <summary>
		/// Deletes the selected lines after checks. Element lines are dropped from the set with an
		/// error. A title or position with assigned lines not yet selected prompts a question: Yes
		/// adds those lines, No deletes only the selected lines, Cancel aborts. With the position
		/// warning disabled, the answer counts as No. When ShowReportWhenError returns false,
		/// nothing is deleted.
		/// </summary>
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			var mblList = GetCurrentLines(_currentDgv);
			if (mblList.Count > 0)
			{
				var ae = new AvaError(Properties.Resources.FormMbMain_deleteRow);
				// Referenced variables are checked once up front, and again whenever extra lines
				// join the set.
				LogicMb.ValidateReferencedVars(_mbWork, mblList, ae);

				// Iterates a snapshot so the set can change inside the loop; lines added during
				// the loop are not examined themselves.
				foreach (var mbl in mblList.ToList())
				{
					if (mbl.LType == MbLineType.Element)
					{
						mblList.Remove(mbl);
						ae.OnError(mbl.Prefix, ErrorType.Error, Properties.Resources.FormMbMain_cannotDeleteElementRow);
					}

					if (mbl.LType == MbLineType.Titel)
					{
						var additionalLines = new List<MbLine>();
						if (mbl is MblTitel titel)
						{
							foreach (var line in titel.GetAssignedLines())
							{
								if (!mblList.Contains(line))
								{
									additionalLines.Add(line);
								}
							}

							if (additionalLines.Count > 0)
							{
								var qres = AvaMessageBox.Show(string.Format(Properties.Resources.FormMbMain_QDeleteLinesFromTitle, titel.Title, additionalLines.Count), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
								if (qres == DialogResult.Cancel)
								{
									return;
								}

								if (qres == DialogResult.Yes)
								{
									foreach (var line in additionalLines)
									{
										mblList.Add(line);
									}
									LogicMb.ValidateReferencedVars(_mbWork, mblList, ae);
								}
							}
						}
					}

					if (mbl.LType == MbLineType.Position)
					{
						var additionalLines = new List<MbLine>();
						foreach (var line in mbl.GetAssignedLines())
						{
							if (!mblList.Contains(line))
							{
								additionalLines.Add(line);
							}
						}

						if (additionalLines.Count > 0)
						{
							var qres = DialogResult.No;
							if (!Dc.ConfigPrg.DisableMbPosDeleteWarning)
							{
								qres = new FormWarningDelete(Dc, FormWarningDelete.Mode.DeletePosition, additionalLines.Count).ShowDialog();
							}

							if (qres == DialogResult.Yes)
							{
								mblList.AddRange(additionalLines);
								LogicMb.ValidateReferencedVars(_mbWork, mblList, ae);
							}
							if (qres == DialogResult.Cancel)
							{
								return;
							}
						}
					}
				}

				if (!ae.ShowReportWhenError(Dc, Properties.Resources.FormMbMain_DeleteOperationCancelled, false))
				{
					return;
				}

				foreach (var mbl in mblList)
				{
					_mbWork.Remove(mbl.Index);
				}

				_mbWork.ReAssemble(ae);

				SetDataGrid(false, ae);

				ae.ShowReportWhenError(Dc, Properties.Resources.FormMbMain_DeleteError, false);
				_currentDgv.Focus();
			}
		}

		private void buttonCopy_Click(object sender, EventArgs e)
		{
			ShowCopyMoveDialog(FormMbVerschiebenKopieren.Mode.Kopieren);
		}

		/// <summary>
		/// Captures the selection and opens the dialog with the current line number and the
		/// selection count. On OK, the dialog's chosen action and target line start the operation.
		/// </summary>
		private void ShowCopyMoveDialog(FormMbVerschiebenKopieren.Mode mode)
		{
			_selectedLinesForCopyMove = GetCurrentLines(_currentDgv);
			if (_selectedLinesForCopyMove.Count == 0)
			{
				return;
			}

			var dlg = new FormMbVerschiebenKopieren(Dc, GetLineNumber(_currentDgv), _selectedLinesForCopyMove.Count, mode);
			dlg.StartPosition = FormStartPosition.CenterParent;
			using (dlg)
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					StartCopyMove(dlg.Action, dlg.TargetLine);
				}
				_currentDgv.Focus();
			}
		}

		/// <summary>
		/// Drag mode uses the drag capture; the other modes use the copy/move capture. The three
		/// move modes move the lines and any other mode copies them. The list is then reassembled
		/// and the grids rebuilt, with a status message.
		/// </summary>
		private void StartCopyMove(FormMbVerschiebenKopieren.Mode mode, int targetLineNumber)
		{
			var ae = new AvaError(Properties.Resources.FormMbMain_copyRow);
			var selectedLines = mode == FormMbVerschiebenKopieren.Mode.VerschiebenDrag ? _selectedLinesForDrag : _selectedLinesForCopyMove;
			if (selectedLines != null)
			{
				LogicMb.MoveCopyMbLines(_mbWork, targetLineNumber, selectedLines, mode is FormMbVerschiebenKopieren.Mode.Verschieben or FormMbVerschiebenKopieren.Mode.VerschiebenDrag or FormMbVerschiebenKopieren.Mode.VerschiebenSammelposition, ae);
				RefreshMb("", Properties.Resources.FormMbMain_RowMovedCopied, Properties.Resources.FormMbMain_ErrorMovingCopyingRows, ae);
			}
		}

		private void
			buttonLangtext_Click(object sender, EventArgs e)
		{
			CallLangtext(false);
		}

		/// <summary>
		/// With onlyUpdate the window is never created, only refreshed if already open. Otherwise
		/// it is created once and shown. Non-position lines pass a null position and content id 0.
		/// The window is brought to the front only while the grid has no cell in edit mode.
		/// </summary>
		private void CallLangtext(bool onlyUpdate)
		{
			if (!onlyUpdate)
			{
				if (_formLt == null || _formLt.IsDisposed)
				{
					_formLt = new FormLangtextView(Dc, Dc.Project, this, FormLangtextView.FormMode.EnablePosEdit);
					_formLt.SendNavKey += FormLtOnSendNavKey;
				}
			}

			if (_formLt != null && !_formLt.IsDisposed)
			{
				_formLt.Show();

				var line = GetCurrentLine(_currentDgv);
				if (line == null)
					return;

				Position pos = null;
				if (line.LType == MbLineType.Position)
				{
					pos = ((MblPosition)line).GetPosRef();
				}

				_formLt.SetLangtextView(pos, true, null, pos?.ContentId ?? 0, ContentOrigin.Normal);
				if (!_currentDgv.IsCurrentCellInEditMode)
				{
					_formLt.BringToFront();
				}
			}
			else
			{
				_currentDgv.Focus();
			}
		}

		/// <summary>
		/// Navigation keys sent from the long-text window are forwarded to the current grid.
		/// </summary>
		private void FormLtOnSendNavKey(object sender, EventArgsTyped<Keys> e)
		{
			_currentDgv.SendKey(e.Value);
		}

		/// <summary>
		/// Function keys are handled before normal key processing; keys HandleKeyInputs does not
		/// handle go to the base class.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			return HandleKeyInputs(keyData) || base.ProcessCmdKey(ref msg, keyData);
		}

		// Zusätzlich auf bestimmte Tasteneingaben reagieren
		private bool HandleKeyInputs(Keys keyData)
		{
			// F2 edits, F3 deletes, F4 opens the long text and F7 inserts a formula. F6 and F9
			// both focus the copy button and open the copy/move dialog directly, in copy and move
			// mode respectively.
			if (keyData == Keys.F2)
			{
				buttonEdit.Focus();
				buttonEdit.PerformClick();
				return true;
			}
			if (keyData == Keys.F3)
			{
				buttonDelete.Focus();
				buttonDelete.PerformClick();
				return true;
			}
			if (keyData == Keys.F4)
			{
				buttonLangtext.Focus();
				buttonLangtext.PerformClick();
				return true;
			}
			if (keyData == Keys.F6)
			{
				buttonCopy.Focus();
				ShowCopyMoveDialog(FormMbVerschiebenKopieren.Mode.Kopieren);
				return true;
			}
			if (keyData == Keys.F7)
			{
				buttonFormel.Focus();
				buttonFormel.PerformClick();
				return true;
			}
			if (keyData == Keys.F9)
			{
				buttonCopy.Focus();
				ShowCopyMoveDialog(FormMbVerschiebenKopieren.Mode.Verschieben);
				return true;
			}

			return false;
		}

		/// <summary>
		/// A click in the Nr column toggles the current line: collapse for a title, expansion for
		/// an element or a non-free formula or Hilfsberechnung. Every content click then rebuilds
		/// only the active grid.
		/// </summary>
		private void dataGridViewOnCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (sender is not AvaDataGridView dgv)
			{
				return;
			}

			var line = GetCurrentLine(dgv);
			if (line != null && dgv.IsColIndexOneOfColumns(e.ColumnIndex, "Nr"))
			{
				if (line.LType == MbLineType.Titel)
				{
					if (line is MblTitel tl)
					{
						tl.Collapsed = !tl.Collapsed;
					}
				}
				else if (line.LType == MbLineType.Element)
				{
					if (line is MblElementFormel me)
					{
						me.IsExpanded = !me.IsExpanded;
					}
				}
				else if (line.LType == MbLineType.Formel)
				{
					if (line is MblFormel mf)
					{
						if (!mf.IsFreieFormel)
						{
							mf.IsExpanded = !mf.IsExpanded;
						}
					}
				} 
				else if (line.LType == MbLineType.Hilfsberechnung)
				{
					if (line is MblHilfsberechnung mh)
					{
						if (!mh.IsFreieFormel)
						{
							mh.IsExpanded = !mh.IsExpanded;
						}
					}
				}
			}

			var ae = new AvaError(Properties.Resources.FormMbMain_RefreshQuantityCalculation);
			SetDataGrid(true, ae);
			ae.ShowReportWhenError(Dc, Properties.Resources.FormMbMain_QuantityCalculationUpdateError, true);
		}

		/// <summary>
		/// Saves the splitter position first. A silent close only rolls back newly added positions.
		/// Otherwise, when the result is not OK and the working copy differs from the project, the
		/// user is asked: Cancel keeps the form open, No discards and deletes added positions, Yes
		/// becomes OK. An OK result commits.
		/// </summary>
		private void FormMengenberechnungMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			MachineConfig.SaveSplitterLocation(splitContainer, out Dc.ConfigMch.SlFormMbMain);

			if (_silentClose)
			{
				UnCommitChanges();
				return;
			}

			if (DialogResult != DialogResult.OK && !Dc.Project.GetMb(_vg).IsEqual(_mbWork))
			{
				var mbRes = AvaMessageBox.Show(Properties.Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);

				if (mbRes == DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}

				if (mbRes == DialogResult.No)
				{
					UnCommitChanges();
					return;
				}

				DialogResult = DialogResult.OK;
			}

			if (DialogResult == DialogResult.OK)
			{
				CommitData();
			}
		}

		/// <summary>
		/// Uses the same key as _vg to replace the project's calculation with the working copy. It
		/// then merges the AKZ copy, updates the project's calculation and stores the
		/// automatic-calculation flag. Clearing NewlyAddPositions keeps a later discard from
		/// deleting positions that are now committed.
		/// </summary>
		private void CommitData()
		{
			Dc.Project.MbCol[_vg != null ? _vg.Nummer : ""] = _mbWork;
			Dc.Project.AkzCol.Update(_akzColWork);

			var ae = new AvaError(Properties.Resources.FormMbMain_RefreshQuantityCalculation);
			Dc.Project.UpdateMb(_vg, ae);
			Dc.Config.AutoCalcMb = _automaticCalc;
			NewlyAddPositions.Clear();
			ae.ShowReportWhenError(Dc, Properties.Resources.FormMbMain_QuantityCalculationUpdateError, true);
		}

		/// <summary>
		/// Deletes every position added to the project during this session and reports any failure.
		/// </summary>
		private void UnCommitChanges()
		{
			if (NewlyAddPositions.Count > 0)
			{
				var ae = new AvaError(Properties.Resources.FormMbMain_deleteNewPositions);
				LogicItemDelete.DeletePositionen(NewlyAddPositions.ToList(), Dc.Project, ae);
				ae.ShowReportWhenError(Dc, Properties.Resources.FormMbMain_ErrorDeletingNewlyCreatedPositions, true);
			}
		}

		/// <summary>
		/// Commits the working copy, then asks the handler to save and switch. Before committing,
		/// Dc.Config is replaced by a copy, so the AutoCalcMb value written by CommitData lands on
		/// the copy and the old object can be restored. On cancel, the calculation, AKZ collection
		/// and config are restored; otherwise the form closes silently.
		/// </summary>
		private void menuHilfeToOldMb_Click(object sender, EventArgs e)
		{
			if (!MbHandler.CanCallOldMengenberechnung(Dc) || SaveProjectAndCallOldMb == null) return;

			var key = _vg?.Nummer ?? "";
			var oldMbCol = Dc.Project.GetMb(_vg);
			var oldAkzCol = (AuswertungsKennZeichenCollection)Dc.Project.AkzCol.ItemCopy();
			var oldCfg = Dc.Config;

			Dc.Config = new ProjectConfig(oldCfg);
			CommitData();
			var cancel = new CancelEventArgs();
			SaveProjectAndCallOldMb(this, cancel);
			if (cancel.Cancel)
			{
				// wenn das Speichern abgebrochen wird, alles auf den ursprünglichen Zustand zurücksetzen
				Dc.Project.MbCol[key] = oldMbCol;
				Dc.Project.AkzCol = oldAkzCol;
				Dc.Config = oldCfg;
			}
			else
			{
				_silentClose = true;
				Close();
			}
		}

		/// <summary>
		/// A double click edits only when a single line is selected, and not on a title's Nr cell,
		/// where the click toggles collapsing. The clicked grid becomes current first so the edit
		/// acts on it.
		/// </summary>
		private void dataGridViewOnCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (sender is not AvaDataGridView dgv)
			{
				return;
			}

			if (GetCurrentLines(dgv).Count != 1 || (GetCurrentLines(dgv)[0].LType == MbLineType.Titel && e.ColumnIndex == dgv.GetColumn("Nr").Index))
			{
				return;
			}

			_currentDgv = dgv;
			buttonEdit.PerformClick();
		}

		private void dataGridViewOnDeleteKeyPressed(object sender, EventArgs e)
		{
			buttonDelete.PerformClick();
		}

		/// <summary>
		/// The AKZ dialog works on the working copies; each value change rebuilds the grids.
		/// </summary>
		private void menuBearbeitenAkz_Click(object sender, EventArgs e)
		{
			using var f = new FormAkz(Dc, _akzColWork, [_mbWork], null, "");
			f.ValueChanged += FormAkzOnValueChanged;
			f.ShowDialog();
		}

		/// <summary>
		/// After confirmation, removes empty comment lines, then reassembles and rebuilds with a
		/// status message.
		/// </summary>
		private void menuBearbeitenRemoveEmptyComments_Click(object sender, EventArgs e)
		{
			var mbRes = AvaMessageBox.Show(Properties.Resources.FormMengenberechnungMain_QRemoveAllEmptyCommentLines, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (mbRes == DialogResult.No)
			{
				return;
			}

			LogicMb.RemoveEmptyCommentsFromMb(_mbWork);
			RefreshMb(Properties.Resources.FormMbMain_RemoveComments, Properties.Resources.FormMengenberechnungMain_ConfirmRemoveComments, Properties.Resources.FormMbMain_QuantityCalculationUpdateError);
		}

		/// <summary>
		/// After confirmation, removes zero lines and rebuilds without reassembling; success shows
		/// in the status bar.
		/// </summary>
		private void menuBearbeitenRemoveEmptyFormulas_Click(object sender, EventArgs e)
		{
			var mbRes = AvaMessageBox.Show(Properties.Resources.FormMengenberechnungMain_QRemoveAllEmptyFormulas, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (mbRes == DialogResult.No)
			{
				return;
			}

			var ae = new AvaError(Properties.Resources.FormMbMain_ManipulateQuantityCalculation);
			LogicMb.RemoveZeroLinesFromMb(_mbWork, ae);
			SetDataGrid(false, ae);
			ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel, Properties.Resources.FormMengenberechnungMain_ConfirmRemoveEmptyFormulas, Properties.Resources.FormMbMain_QuantityCalculationUpdateError, true);
		}

		/// <summary>
		/// The dialog's three options choose which positions count as unused; the number removed
		/// goes into the message.
		/// </summary>
		private void menuBearbeitenRemoveNotUsedPositions_Click(object sender, EventArgs e)
		{
			var formRemoveEmpty = new FormMbRemoveEmptyPositions(false);
			if (formRemoveEmpty.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			var deleteCount = LogicMb.RemoveEmptyPositionsFromMb(_mbWork, formRemoveEmpty.IsEmptyChecked, formRemoveEmpty.IsDuplicatedChecked, formRemoveEmpty.IsWithoutLinesChecked);
			RefreshMb(Properties.Resources.FormMbMain_RemoveUnusedPositions, string.Format(Properties.Resources.FormMengenberechnungMain_ConfirmRemoveNotUsedPositions, deleteCount),
				Properties.Resources.FormMbMain_QuantityCalculationUpdateError);
		}

		/// <summary>
		/// Each position the dialog added to the project is recorded once, so a discard can delete
		/// it.
		/// </summary>
		private void menuBearbeitenHauptgruppeObergruppeEdit_Click(object sender, EventArgs e)
		{
			using var f = new FormMbEditHgOg(Dc, _mbWork, GetCurrentLines(_currentDgv), GetHgOgBearbeitenLocalization());
			f.ShowDialog();

			foreach (var position in f.NewlyAddedPositionsToLv)
			{
				if (!NewlyAddPositions.Contains(position))
				{
					NewlyAddPositions.Add(position);
				}
			}

			var ae = new AvaError(Properties.Resources.FormMbMain_TitleMain);
			SetDataGrid(false, ae);
			ae.ShowReportWhenError(Dc, Properties.Resources.FormMbMain_QuantityCalculationUpdateError, true);
		}

		/// <summary>
		/// After confirmation, sorts the working copy by positions and reports success or errors.
		/// </summary>
		private void menuBearbeitenNachPositionenSortieren_Click(object sender, EventArgs e)
		{
			if (AvaMessageBox.Show(Properties.Resources.FormMbMain_QSortMengenberechnungByPositions, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			var ae = new AvaError(Properties.Resources.FormMbMain_ManipulateQuantityCalculation);
			LogicMb.ReplaceInvalidVariablesWhileSorting(_mbWork, ae, false);
			SetDataGrid(false, ae);
			ae.ShowReportConfirmationOrError(Dc, Properties.Resources.FormMbMain_QuantityCalculationSuccessfullyReordered, Properties.Resources.FormMbMain_QuantityCalculationUpdateError);
		}

		private void menuDrucken_Click(object sender, EventArgs e)
		{
			var f = new FormPrintMbProtokoll(Dc, _mbWork, Dc.Config.DpMbProtokoll);
			f.ShowDialog();
		}

		private void menuDatenaustauschDatentraegerErstellenOeNormA2063_Click(object sender, EventArgs e)
		{
			using var f = new FormLvExport(Dc, Dc.Project, DataExchangeFileFormat.A2063);
			f.ShowDialog();
		}

		/// <summary>
		/// The options dialog's events trigger either a renumbering or a number-format refresh.
		/// </summary>
		private void menuEinstellungenOptionen_Click(object sender, EventArgs e)
		{
			var formOptions = new FormMbOptions(Dc);
			formOptions.UpdateZeilenNumbering += FormOnUpdateLineNumbering;
			formOptions.UpdateDataGridMain += FormOnUpdateDataGridMain;
			formOptions.ShowDialog();
		}

		/// <summary>
		/// The help file is taken from the local help path or the program path, depending on
		/// UseLocalHelp.
		/// </summary>
		private void menuHilfeInhalt_Click(object sender, EventArgs e)
		{
			var helpFile = Path.Combine(Dc.ConfigSys.UseLocalHelp ? Globals.PathHelpLocal : Globals.PathProgramAvaLink, "SydanixAVA.chm");
			Help.ShowHelp(this, helpFile, HelpNavigator.TopicId, HelpTopic);
		}

		private void menuHilfeInfo_Click(object sender, EventArgs e)
		{
			using var f = new FormAbout(Dc);
			f.LeaveApplication += LeaveApplication;
			f.ShowDialog();
		}

		/// <summary>
		/// Starts the remote support tool and reports a failure to start.
		/// </summary>
		private void menuHilfeFernwartung_Click(object sender, EventArgs e)
		{
			var handler = new SydanixSupportHandler();
			var ae = new AvaError(handler.Title);
			SydanixSupportHandler.RunTeamViewer(ae);
			ae.ShowReportWhenError(Dc, handler.ErrorMsgFailedToStart, true);
		}

		private void FormAkzOnValueChanged(object sender, EventArgsTyped<AuswertungsKennZeichen> e)
		{
			var ae = new AvaError(Properties.Resources.FormMbMain_UpdatingEvaluationMetrics);
			SetDataGrid(false, ae);
			ae.ShowReportWhenError(Dc, Properties.Resources.FormMbMain_QuantityCalculationUpdateError, true);
		}

		/// <summary>
		/// Shared refresh: reassemble, rebuild, then show the success message in the status bar or
		/// an error report. A caller's AvaError keeps earlier errors in the same report.
		/// </summary>
		private void RefreshMb(string operation, string successMsg, string errorMsg, AvaError ae = null)
		{
			ae ??= new AvaError(operation);
			_mbWork.ReAssemble(ae);
			SetDataGrid(false, ae);
			ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel, successMsg, errorMsg, false);
		}

		/// <summary>
		/// Invoke runs the update on the UI thread. Marquee style shows activity without a known
		/// length, and an empty message keeps the current label text.
		/// </summary>
		private void BeginProgress(string message)
		{
			Invoke(new Action(() =>
			{
				toolStripProgressBar.Style = ProgressBarStyle.Marquee;
				toolStripProgressBar.Value = 0;
				toolStripProgressBar.Visible = true;
				if (!string.IsNullOrEmpty(message)) statusLabel.Text = message;
				statusStrip.Refresh();
			}));
		}

		/// <summary>
		/// Skipped once the form is closed; any exception from Invoke is ignored.
		/// </summary>
		private void StopProgress()
		{
			try
			{
				if (FormIsClosed) return;
				Invoke(new Action(() =>
				{
					toolStripProgressBar.Style = ProgressBarStyle.Continuous;
					toolStripProgressBar.Value = 0;
					toolStripProgressBar.Visible = false;
					statusLabel.Text = Properties.Resources.FormMengenberechnungMain_StatusLabelDefaultText;
				}));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Ignored during Load. Otherwise the menu check sets the automatic-calculation flag, which
		/// is persisted only by CommitData.
		/// </summary>
		private void menuEinstellungenAutomatischeBerechnung_CheckedChanged(object sender, EventArgs e)
		{
			if (sender is not ToolStripMenuItem tsmi || _formIsLoading)
			{
				return;
			}

			_automaticCalc = tsmi.Checked;
		}

		/// <summary>
		/// An OK result makes FormClosing commit without asking.
		/// </summary>
		private void buttonEndAndReturn_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Cut only remembers the selection and move mode; nothing changes until a paste.
		/// </summary>
		private void dataGridViewOnCutKeyPressed(object sender, EventArgs e)
		{
			if (sender is not AvaDataGridView dgv)
			{
				return;
			}

			_selectedLinesForCopyMove = GetCurrentLines(dgv);
			_copyMoveMode = FormMbVerschiebenKopieren.Mode.Verschieben;
		}

		private void dataGridViewOnCopyKeyPressed(object sender, EventArgs e)
		{
			if (sender is not AvaDataGridView dgv)
			{
				return;
			}

			_selectedLinesForCopyMove = GetCurrentLines(dgv);
			_copyMoveMode = FormMbVerschiebenKopieren.Mode.Kopieren;
		}

		/// <summary>
		/// Paste needs a selected row that resolves to a line, whose number becomes the target. The
		/// mode and lines come from the last cut or copy.
		/// </summary>
		private void dataGridViewOnPasteKeyPressed(object sender, EventArgs e)
		{
			if (sender is not AvaDataGridView dgv || dgv.SelectedRowIndex == -1)
			{
				return;
			}

			var targetLine = GetCurrentLine(dgv, dgv.SelectedRowIndex);
			if (targetLine != null)
			{
				StartCopyMove(_copyMoveMode, targetLine.LineNumber);
			}
		}

		/// <summary>
		/// Shows or hides the second panel with layout suspended. Showing fills the second grid,
		/// and hiding makes the first grid current again.
		/// </summary>
		private void checkButtonSecondWindow_CheckedChanged(object sender, EventArgs e)
		{
			tableLayoutPanel1.SuspendLayout();
			splitContainer.SuspendLayout();

			try
			{
				splitContainer.Panel2Collapsed = !checkButtonSecondWindow.Checked;
				if (!splitContainer.Panel2Collapsed)
				{
					var ae = new AvaError(Properties.Resources.FormMbMain_RefreshQuantityCalculation);
					SetDataGrid(dataGridView2, ae);
					ae.ShowReportWhenError(Dc, Properties.Resources.FormMbMain_QuantityCalculationUpdateError, false);
				}
				else
				{
					ChangeActiveDataGridview(dataGridView1, true);
				}
			}
			finally
			{
				splitContainer.ResumeLayout(true);
				tableLayoutPanel1.ResumeLayout(true);
				tableLayoutPanelInsert.Invalidate();
			}
		}

		/// <summary>
		/// A DPI change re-scales the ribbon buttons and the background image.
		/// </summary>
		protected override void ApplyCustomDpiLayout()
		{
			ScaleRibbonButtons();
			RefreshTopBackgroundImage();
		}

		/// <summary>
		/// Runs the same scaling once the form is first shown.
		/// </summary>
		private void FormMbMain_Shown(object sender, EventArgs e)
		{
			RefreshTopBackgroundImage();
			ScaleRibbonButtons();
		}

		/// <summary>
		/// Scales the ribbon background resource to the insert panel's height, keeping the aspect
		/// ratio, then tiles it and disposes the previous bitmap. It is skipped for a zero height
		/// or an unchanged height. A 1000 by 200 px source at height 95 gives ratio 0.475 and width
		/// 475.
		/// </summary>
		private void RefreshTopBackgroundImage()
		{
			if (tableLayoutPanelInsert == null || tableLayoutPanelInsert.IsDisposed)
			{
				return;
			}

			if (Dc.ConfigPrg.DisableBackgroundImagesFormMain)
			{
				DisposeTopBackgroundImage();
				return;
			}

			int targetHeight = tableLayoutPanelInsert.Height;
			if (targetHeight <= 0 || (tableLayoutPanelInsert.BackgroundImage != null && _topBackgroundImageHeight == targetHeight))
			{
				return;
			}

			using var resourceStream = new MemoryStream(Properties.Resources.ava_6_mengenberechnung_BG2025);
			using var srcImage = Image.FromStream(resourceStream);
			float ratio = (float)targetHeight / srcImage.Height;
			int targetWidth = Math.Max(1, (int)Math.Round(srcImage.Width * ratio));

			var scaled = new Bitmap(targetWidth, targetHeight);
			scaled.SetResolution(srcImage.HorizontalResolution, srcImage.VerticalResolution);

			using (var g = Graphics.FromImage(scaled))
			{
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				g.DrawImage(srcImage, 0, 0, targetWidth, targetHeight);
			}

			var oldImage = tableLayoutPanelInsert.BackgroundImage;
			tableLayoutPanelInsert.BackgroundImage = scaled;
			tableLayoutPanelInsert.BackgroundImageLayout = ImageLayout.Tile;
			oldImage?.Dispose();

			_topBackgroundImageHeight = targetHeight;
		}

		/// <summary>
		/// Resetting the height to zero forces the next refresh to rebuild the image.
		/// </summary>
		private void DisposeTopBackgroundImage()
		{
			tableLayoutPanelInsert.BackgroundImage?.Dispose();
			tableLayoutPanelInsert.BackgroundImage = null;
			_topBackgroundImageHeight = 0;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			DisposeTopBackgroundImage();
			base.OnFormClosed(e);
		}

		/// <summary>
		/// The button side is 80 px times the horizontal scale factor, rounded: scale 1.5 gives
		/// 120.5, which becomes 120.
		/// </summary>
		private void ScaleRibbonButtons()
		{
			float scale = DpiLayout.ScaleFactor.Width;
			int baseButtonSize = 80;
			int targetSize = (int)(baseButtonSize * scale + 0.5f);

			// Ribbon-Symbole: passende Skalierung wie Menüband
			ScaleButton(buttonCalculate, "mb_MT_80_berechnen", targetSize);
			ScaleButton(buttonFormel, "mb_MT_80_formel", targetSize);
			ScaleButton(buttonKommentar, "mb_MT_80_kommentar", targetSize);
			ScaleButton(buttonPosition, "mb_MT_80_position", targetSize);
			ScaleButton(buttonSave, "mb_MT_80_speichern_beenden", targetSize);
			ScaleButton(buttonZwischensumme, "mb_MT_80_summe", targetSize);
			ScaleButton(buttonTitel, "mb_MT_80_titel", targetSize);
		}

		/// <summary>
		/// Above scale 1 the "_x2" image variant is used, redrawn at the button size. If the
		/// resource is missing, the button keeps its current image.
		/// </summary>
		private void ScaleButton(Button btn, string resourceKey, int targetSize)
		{
			btn.Size = new Size(targetSize, targetSize);
			var rm = AVAUI.Properties.Resources.ResourceManager;
			string imageKey = DpiLayout.ScaleFactor.Width > 1f ? resourceKey + "_x2" : resourceKey;
			if (rm.GetObject(imageKey) is Image origImg)
			{
				btn.Image = new Bitmap(origImg, targetSize, targetSize);
			}
		}

		/// <summary>
		/// Sets the non-public DoubleBuffered property through reflection; skipped for null
		/// controls and terminal server sessions.
		/// </summary>
		private static void EnableDoubleBuffer(Control control)
		{
			if (control == null || SystemInformation.TerminalServerSession)
			{
				return;
			}

			var prop = typeof(Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			prop?.SetValue(control, true, null);
		}

		/// <summary>
		/// Before the export, the grid is rebuilt with an MbExportExpansionState made from _mbWork,
		/// and the comment column is shown. After the export, that state is disposed and the grid
		/// rebuilt, which reapplies the configured comment-column visibility.
		/// </summary>
		private void menuDatenaustauschExcelExport_Click(object sender, EventArgs e)
		{
			MbExportExpansionState expansionState = null;
			DataGridViewExporter.ExportDataGridToExcel(Dc, _currentDgv, "Mengenberechnung", dgv =>
			{
				expansionState = new MbExportExpansionState(_mbWork);

				var ae = new AvaError(Properties.Resources.FormMbMain_TitleMain);
				SetDataGrid(dgv, ae);
				dgv.SetColumnVisibility("Kommentar", true);
			}, dgv =>
			{
				expansionState?.Dispose();

				var ae = new AvaError(Properties.Resources.FormMbMain_TitleMain);
				SetDataGrid(dgv, ae);
			});
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls and places the ribbon, action bar and split grids in
		/// tableLayoutPanel1. It wires the button and menu clicks plus Load, Shown and FormClosing.
		/// The second panel starts collapsed, and the subtotal button starts disabled until a
		/// selection enables it.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(FormMbMain));
			components = new Container();
			toolTipInsert = new ToolTip(components);
			buttonCalculate = new AvaButton();
			checkButtonSecondWindow = new AvaToggleButton();
			buttonCopy = new AvaButton();
			filterControl = new FilterControl();
			buttonLangtext = new AvaButton();
			buttonDelete = new AvaButton();
			buttonEdit = new AvaButton();
			tableLayoutPanelInsert = new TableLayoutPanel();
			buttonSave = new AvaButton();
			buttonPosition = new AvaButton();
			buttonZwischensumme = new AvaButton();
			buttonKommentar = new AvaButton();
			buttonTitel = new AvaButton();
			buttonFormel = new AvaButton();
			menuStrip = new AvaMenuStrip();
			menuBearbeiten = new ToolStripMenuItem();
			menuBearbeitenAkz = new ToolStripMenuItem();
			menuBearbeitenSeparator1 = new ToolStripSeparator();
			menuBearbeitenRemoveEmptyComments = new ToolStripMenuItem();
			menuBearbeitenRemoveEmptyFormulas = new ToolStripMenuItem();
			menuBearbeitenRemoveNotUsedPositions = new ToolStripMenuItem();
			menuBearbeitenSeparator2 = new ToolStripSeparator();
			menuBearbeitenHauptgruppeObergruppeEdit = new ToolStripMenuItem();
			menuBearbeitenMengenberechnungNachPositionenSortieren = new ToolStripMenuItem();
			menuDrucken = new ToolStripMenuItem();
			menuDatenaustausch = new ToolStripMenuItem();
			menuDatenaustauschDatentraegerErstellen = new ToolStripMenuItem();
			menuDatenaustauschDatentraegerErstellenOeNormA2063 = new ToolStripMenuItem();
			toolStripMenuItem1 = new ToolStripSeparator();
			menuDatenaustauschExcelExport = new ToolStripMenuItem();
			menuEinstellungen = new ToolStripMenuItem();
			menuEinstellungenAutomatischeBerechnung = new ToolStripMenuItem();
			menuEinstellungenSeparator1 = new ToolStripSeparator();
			menuEinstellungenOptionen = new ToolStripMenuItem();
			menuHilfe = new ToolStripMenuItem();
			menuHilfeInhalt = new ToolStripMenuItem();
			menuHilfeSeparator1 = new ToolStripSeparator();
			menuHilfeInfo = new ToolStripMenuItem();
			menuHilfeFernwartung = new ToolStripMenuItem();
			menuHilfeSeparator2 = new ToolStripSeparator();
			menuHilfeToOldMb = new ToolStripMenuItem();
			dataGridView1 = new AvaDataGridView();
			statusStrip = new StatusStrip();
			toolStripProgressBar = new ToolStripProgressBar();
			statusLabel = new AvaStatusLabel();
			tableLayoutPanel1 = new TableLayoutPanel();
			splitContainer = new SplitContainer();
			dataGridView2 = new AvaDataGridView();
			tableLayoutPanelActionPanel = new TableLayoutPanel();
			tableLayoutPanelInsert.SuspendLayout();
			menuStrip.SuspendLayout();
			((ISupportInitialize)dataGridView1).BeginInit();
			statusStrip.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)splitContainer).BeginInit();
			splitContainer.Panel1.SuspendLayout();
			splitContainer.Panel2.SuspendLayout();
			splitContainer.SuspendLayout();
			((ISupportInitialize)dataGridView2).BeginInit();
			tableLayoutPanelActionPanel.SuspendLayout();
			SuspendLayout();
			// 
			// buttonCalculate
			// 
			buttonCalculate.Image = (Image)resources.GetObject("buttonCalculate.Image");
			buttonCalculate.ImeMode = ImeMode.NoControl;
			buttonCalculate.Location = new Point(759, 6);
			buttonCalculate.Name = "buttonCalculate";
			toolTipInsert.SetToolTip(buttonCalculate, resources.GetString("buttonCalculate.ToolTip"));
			buttonCalculate.AccessibleName = resources.GetString("buttonCalculate.ToolTip");
			buttonCalculate.Role = ButtonRole.Ribbon;
			buttonCalculate.TabIndex = 49;
			buttonCalculate.UseVisualStyleBackColor = true;
			buttonCalculate.Click += buttonCalculate_Click;
			// 
			// checkButtonSecondWindow
			// 
			checkButtonSecondWindow.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			checkButtonSecondWindow.Image = (Image)resources.GetObject("checkButtonSecondWindow.Image");
			checkButtonSecondWindow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			checkButtonSecondWindow.Location = new Point(813, 3);
			checkButtonSecondWindow.Name = "checkButtonSecondWindow";
			checkButtonSecondWindow.TabIndex = 49;
			checkButtonSecondWindow.Text = "Fenster teilen";
			checkButtonSecondWindow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			checkButtonSecondWindow.UseVisualStyleBackColor = true;
			checkButtonSecondWindow.CheckedChanged += checkButtonSecondWindow_CheckedChanged;
			// 
			// buttonCopy
			// 
			buttonCopy.ImeMode = ImeMode.NoControl;
			buttonCopy.Location = new Point(109, 3);
			buttonCopy.Name = "buttonCopy";
			buttonCopy.TabIndex = 48;
			buttonCopy.Text = "Kopieren";
			buttonCopy.UseVisualStyleBackColor = true;
			buttonCopy.Click += buttonCopy_Click;
			// 
			// filterControl
			// 
			filterControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			filterControl.ButtonNextEnabled = true;
			filterControl.Delay = 1;
			filterControl.Location = new Point(427, 4);
			filterControl.Margin = new Padding(3, 4, 3, 3);
			filterControl.Name = "filterControl";
			filterControl.Size = new Size(377, 23);
			filterControl.TabIndex = 47;
			// 
			// buttonLangtext
			// 
			buttonLangtext.ImeMode = ImeMode.NoControl;
			buttonLangtext.Location = new Point(321, 3);
			buttonLangtext.Name = "buttonLangtext";
			buttonLangtext.Role = ButtonRole.Standard;
			buttonLangtext.TabIndex = 46;
			buttonLangtext.Text = "F4 Langtext ...";
			buttonLangtext.UseVisualStyleBackColor = true;
			buttonLangtext.Click += buttonLangtext_Click;
			// 
			// buttonDelete
			// 
			buttonDelete.ImeMode = ImeMode.NoControl;
			buttonDelete.Location = new Point(215, 3);
			buttonDelete.Name = "buttonDelete";
			buttonDelete.TabIndex = 45;
			buttonDelete.Text = "F3 Löschen";
			buttonDelete.UseVisualStyleBackColor = true;
			buttonDelete.Click += buttonDelete_Click;
			// 
			// buttonEdit
			// 
			buttonEdit.ImeMode = ImeMode.NoControl;
			buttonEdit.Location = new Point(3, 3);
			buttonEdit.Name = "buttonEdit";
			buttonEdit.Role = ButtonRole.Standard;
			buttonEdit.TabIndex = 44;
			buttonEdit.Text = "F2 Korrektur ...";
			buttonEdit.UseVisualStyleBackColor = true;
			buttonEdit.Click += buttonEdit_Click;
			// 
			// tableLayoutPanelInsert
			// 
			tableLayoutPanelInsert.ColumnCount = 8;
			tableLayoutPanelInsert.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
			tableLayoutPanelInsert.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
			tableLayoutPanelInsert.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
			tableLayoutPanelInsert.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
			tableLayoutPanelInsert.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
			tableLayoutPanelInsert.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelInsert.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
			tableLayoutPanelInsert.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
			tableLayoutPanelInsert.Controls.Add(buttonPosition, 0, 0);
			tableLayoutPanelInsert.Controls.Add(buttonTitel, 1, 0);
			tableLayoutPanelInsert.Controls.Add(buttonKommentar, 2, 0);
			tableLayoutPanelInsert.Controls.Add(buttonFormel, 3, 0);
			tableLayoutPanelInsert.Controls.Add(buttonZwischensumme, 4, 0);
			tableLayoutPanelInsert.Controls.Add(buttonCalculate, 6, 0);
			tableLayoutPanelInsert.Controls.Add(buttonSave, 7, 0);
			tableLayoutPanelInsert.Dock = DockStyle.Fill;
			tableLayoutPanelInsert.Location = new Point(0, 0);
			tableLayoutPanelInsert.Margin = new Padding(0);
			tableLayoutPanelInsert.Name = "tableLayoutPanelInsert";
			tableLayoutPanelInsert.Padding = new Padding(5, 3, 5, 3);
			tableLayoutPanelInsert.RowCount = 1;
			tableLayoutPanelInsert.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelInsert.Size = new Size(933, 95);
			tableLayoutPanelInsert.TabIndex = 0;
			// 
			// buttonSave
			// 
			buttonSave.Image = (Image)resources.GetObject("buttonSave.Image");
			buttonSave.ImeMode = ImeMode.NoControl;
			buttonSave.Location = new Point(845, 6);
			buttonSave.Name = "buttonSave";
			toolTipInsert.SetToolTip(buttonSave, resources.GetString("buttonSave.ToolTip"));
			buttonSave.AccessibleName = resources.GetString("buttonSave.ToolTip");
			buttonSave.Role = ButtonRole.Ribbon;
			buttonSave.TabIndex = 50;
			buttonSave.UseVisualStyleBackColor = true;
			buttonSave.Click += buttonEndAndReturn_Click;
			// 
			// buttonPosition
			// 
			buttonPosition.Image = (Image)resources.GetObject("buttonPosition.Image");
			buttonPosition.Location = new Point(8, 6);
			buttonPosition.Name = "buttonPosition";
			toolTipInsert.SetToolTip(buttonPosition, resources.GetString("buttonPosition.ToolTip"));
			buttonPosition.AccessibleName = resources.GetString("buttonPosition.ToolTip");
			buttonPosition.Role = ButtonRole.Ribbon;
			buttonPosition.TabIndex = 26;
			buttonPosition.UseVisualStyleBackColor = true;
			buttonPosition.Click += buttonPosition_Click;
			// 
			// buttonZwischensumme
			// 
			buttonZwischensumme.Enabled = false;
			buttonZwischensumme.Image = (Image)resources.GetObject("buttonZwischensumme.Image");
			buttonZwischensumme.Location = new Point(352, 6);
			buttonZwischensumme.Name = "buttonZwischensumme";
			toolTipInsert.SetToolTip(buttonZwischensumme, resources.GetString("buttonZwischensumme.ToolTip"));
			buttonZwischensumme.AccessibleName = resources.GetString("buttonZwischensumme.ToolTip");
			buttonZwischensumme.Role = ButtonRole.Ribbon;
			buttonZwischensumme.TabIndex = 25;
			buttonZwischensumme.UseVisualStyleBackColor = true;
			buttonZwischensumme.Click += buttonZwischensumme_Click;
			// 
			// buttonKommentar
			// 
			buttonKommentar.Image = (Image)resources.GetObject("buttonKommentar.Image");
			buttonKommentar.Location = new Point(180, 6);
			buttonKommentar.Name = "buttonKommentar";
			toolTipInsert.SetToolTip(buttonKommentar, resources.GetString("buttonKommentar.ToolTip"));
			buttonKommentar.AccessibleName = resources.GetString("buttonKommentar.ToolTip");
			buttonKommentar.Role = ButtonRole.Ribbon;
			buttonKommentar.TabIndex = 3;
			buttonKommentar.UseVisualStyleBackColor = true;
			buttonKommentar.Click += buttonKommentar_Click;
			// 
			// buttonTitel
			// 
			buttonTitel.Image = (Image)resources.GetObject("buttonTitel.Image");
			buttonTitel.Location = new Point(94, 6);
			buttonTitel.Name = "buttonTitel";
			toolTipInsert.SetToolTip(buttonTitel, resources.GetString("buttonTitel.ToolTip"));
			buttonTitel.AccessibleName = resources.GetString("buttonTitel.ToolTip");
			buttonTitel.Role = ButtonRole.Ribbon;
			buttonTitel.TabIndex = 2;
			buttonTitel.UseVisualStyleBackColor = true;
			buttonTitel.Click += buttonTitel_Click;
			// 
			// buttonFormel
			// 
			buttonFormel.Image = (Image)resources.GetObject("buttonFormel.Image");
			buttonFormel.Location = new Point(266, 6);
			buttonFormel.Name = "buttonFormel";
			toolTipInsert.SetToolTip(buttonFormel, resources.GetString("buttonFormel.ToolTip"));
			buttonFormel.AccessibleName = resources.GetString("buttonFormel.ToolTip");
			buttonFormel.Role = ButtonRole.Ribbon;
			buttonFormel.TabIndex = 23;
			buttonFormel.UseVisualStyleBackColor = true;
			buttonFormel.Click += buttonFormel_Click;
			// 
			// menuStrip
			// 
			menuStrip.Items.AddRange(new ToolStripItem[] { menuBearbeiten, menuDrucken, menuDatenaustausch, menuEinstellungen, menuHilfe });
			menuStrip.Location = new Point(0, 0);
			menuStrip.Name = "menuStrip";
			menuStrip.Padding = new Padding(7, 2, 0, 2);
			menuStrip.Size = new Size(933, 24);
			menuStrip.TabIndex = 22;
			menuStrip.Text = "menuStrip1";
			// 
			// menuBearbeiten
			// 
			menuBearbeiten.DropDownItems.AddRange(new ToolStripItem[] { menuBearbeitenAkz, menuBearbeitenSeparator1, menuBearbeitenRemoveEmptyComments, menuBearbeitenRemoveEmptyFormulas, menuBearbeitenRemoveNotUsedPositions, menuBearbeitenSeparator2, menuBearbeitenHauptgruppeObergruppeEdit, menuBearbeitenMengenberechnungNachPositionenSortieren });
			menuBearbeiten.Name = "menuBearbeiten";
			menuBearbeiten.Size = new Size(75, 20);
			menuBearbeiten.Text = "Bearbeiten";
			// 
			// menuBearbeitenAkz
			// 
			menuBearbeitenAkz.Name = "menuBearbeitenAkz";
			menuBearbeitenAkz.Size = new Size(320, 22);
			menuBearbeitenAkz.Text = "Auswertungskennzeichen ...";
			menuBearbeitenAkz.Click += menuBearbeitenAkz_Click;
			// 
			// menuBearbeitenSeparator1
			// 
			menuBearbeitenSeparator1.Name = "menuBearbeitenSeparator1";
			menuBearbeitenSeparator1.Size = new Size(317, 6);
			// 
			// menuBearbeitenRemoveEmptyComments
			// 
			menuBearbeitenRemoveEmptyComments.Name = "menuBearbeitenRemoveEmptyComments";
			menuBearbeitenRemoveEmptyComments.Size = new Size(320, 22);
			menuBearbeitenRemoveEmptyComments.Text = "Alle leeren Kommentarzeilen löschen";
			menuBearbeitenRemoveEmptyComments.Click += menuBearbeitenRemoveEmptyComments_Click;
			// 
			// menuBearbeitenRemoveEmptyFormulas
			// 
			menuBearbeitenRemoveEmptyFormulas.Name = "menuBearbeitenRemoveEmptyFormulas";
			menuBearbeitenRemoveEmptyFormulas.Size = new Size(320, 22);
			menuBearbeitenRemoveEmptyFormulas.Text = "Alle Nullzeilen löschen";
			menuBearbeitenRemoveEmptyFormulas.Click += menuBearbeitenRemoveEmptyFormulas_Click;
			// 
			// menuBearbeitenRemoveNotUsedPositions
			// 
			menuBearbeitenRemoveNotUsedPositions.Name = "menuBearbeitenRemoveNotUsedPositions";
			menuBearbeitenRemoveNotUsedPositions.Size = new Size(320, 22);
			menuBearbeitenRemoveNotUsedPositions.Text = "Alle nicht verwendeten Positionszeilen löschen";
			menuBearbeitenRemoveNotUsedPositions.Click += menuBearbeitenRemoveNotUsedPositions_Click;
			// 
			// menuBearbeitenSeparator2
			// 
			menuBearbeitenSeparator2.Name = "menuBearbeitenSeparator2";
			menuBearbeitenSeparator2.Size = new Size(317, 6);
			// 
			// menuBearbeitenHauptgruppeObergruppeEdit
			// 
			menuBearbeitenHauptgruppeObergruppeEdit.Name = "menuBearbeitenHauptgruppeObergruppeEdit";
			menuBearbeitenHauptgruppeObergruppeEdit.Size = new Size(320, 22);
			menuBearbeitenHauptgruppeObergruppeEdit.Text = "Hauptgruppe/Obergruppe ändern ...";
			menuBearbeitenHauptgruppeObergruppeEdit.Click += menuBearbeitenHauptgruppeObergruppeEdit_Click;
			// 
			// menuBearbeitenMengenberechnungNachPositionenSortieren
			// 
			menuBearbeitenMengenberechnungNachPositionenSortieren.Name = "menuBearbeitenMengenberechnungNachPositionenSortieren";
			menuBearbeitenMengenberechnungNachPositionenSortieren.Size = new Size(320, 22);
			menuBearbeitenMengenberechnungNachPositionenSortieren.Text = "Mengenberechnung nach Positionen sortieren";
			menuBearbeitenMengenberechnungNachPositionenSortieren.Click += menuBearbeitenNachPositionenSortieren_Click;
			// 
			// menuDrucken
			// 
			menuDrucken.Name = "menuDrucken";
			menuDrucken.Size = new Size(63, 20);
			menuDrucken.Text = "Drucken";
			menuDrucken.Click += menuDrucken_Click;
			// 
			// menuDatenaustausch
			// 
			menuDatenaustausch.DropDownItems.AddRange(new ToolStripItem[] { menuDatenaustauschDatentraegerErstellen, toolStripMenuItem1, menuDatenaustauschExcelExport });
			menuDatenaustausch.Name = "menuDatenaustausch";
			menuDatenaustausch.Size = new Size(103, 20);
			menuDatenaustausch.Text = "Datenaustausch";
			// 
			// menuDatenaustauschDatentraegerErstellen
			// 
			menuDatenaustauschDatentraegerErstellen.DropDownItems.AddRange(new ToolStripItem[] { menuDatenaustauschDatentraegerErstellenOeNormA2063 });
			menuDatenaustauschDatentraegerErstellen.Name = "menuDatenaustauschDatentraegerErstellen";
			menuDatenaustauschDatentraegerErstellen.Size = new Size(189, 22);
			menuDatenaustauschDatentraegerErstellen.Text = "Datenträger erstellen";
			// 
			// menuDatenaustauschDatentraegerErstellenOeNormA2063
			// 
			menuDatenaustauschDatentraegerErstellenOeNormA2063.Name = "menuDatenaustauschDatentraegerErstellenOeNormA2063";
			menuDatenaustauschDatentraegerErstellenOeNormA2063.Size = new Size(180, 22);
			menuDatenaustauschDatentraegerErstellenOeNormA2063.Text = "ÖNorm A2063 ...";
			menuDatenaustauschDatentraegerErstellenOeNormA2063.Click += menuDatenaustauschDatentraegerErstellenOeNormA2063_Click;
			// 
			// toolStripMenuItem1
			// 
			toolStripMenuItem1.Name = "toolStripMenuItem1";
			toolStripMenuItem1.Size = new Size(186, 6);
			// 
			// menuDatenaustauschExcelExport
			// 
			menuDatenaustauschExcelExport.Name = "menuDatenaustauschExcelExport";
			menuDatenaustauschExcelExport.Size = new Size(189, 22);
			menuDatenaustauschExcelExport.Text = "Excel-Rohdatenexport";
			menuDatenaustauschExcelExport.Click += menuDatenaustauschExcelExport_Click;
			// 
			// menuEinstellungen
			// 
			menuEinstellungen.DropDownItems.AddRange(new ToolStripItem[] { menuEinstellungenAutomatischeBerechnung, menuEinstellungenSeparator1, menuEinstellungenOptionen });
			menuEinstellungen.Name = "menuEinstellungen";
			menuEinstellungen.Size = new Size(90, 20);
			menuEinstellungen.Text = "Einstellungen";
			// 
			// menuEinstellungenAutomatischeBerechnung
			// 
			menuEinstellungenAutomatischeBerechnung.CheckOnClick = true;
			menuEinstellungenAutomatischeBerechnung.Name = "menuEinstellungenAutomatischeBerechnung";
			menuEinstellungenAutomatischeBerechnung.Size = new Size(215, 22);
			menuEinstellungenAutomatischeBerechnung.Text = "Automatische Berechnung";
			menuEinstellungenAutomatischeBerechnung.CheckedChanged += menuEinstellungenAutomatischeBerechnung_CheckedChanged;
			// 
			// menuEinstellungenSeparator1
			// 
			menuEinstellungenSeparator1.Name = "menuEinstellungenSeparator1";
			menuEinstellungenSeparator1.Size = new Size(212, 6);
			// 
			// menuEinstellungenOptionen
			// 
			menuEinstellungenOptionen.Name = "menuEinstellungenOptionen";
			menuEinstellungenOptionen.Size = new Size(215, 22);
			menuEinstellungenOptionen.Text = "Optionen ...";
			menuEinstellungenOptionen.Click += menuEinstellungenOptionen_Click;
			// 
			// menuHilfe
			// 
			menuHilfe.DropDownItems.AddRange(new ToolStripItem[] { menuHilfeInhalt, menuHilfeSeparator1, menuHilfeInfo, menuHilfeFernwartung, menuHilfeSeparator2, menuHilfeToOldMb });
			menuHilfe.Name = "menuHilfe";
			menuHilfe.Size = new Size(44, 20);
			menuHilfe.Text = "Hilfe";
			// 
			// menuHilfeInhalt
			// 
			menuHilfeInhalt.Name = "menuHilfeInhalt";
			menuHilfeInhalt.Size = new Size(275, 22);
			menuHilfeInhalt.Text = "Inhalt";
			menuHilfeInhalt.Click += menuHilfeInhalt_Click;
			// 
			// menuHilfeSeparator1
			// 
			menuHilfeSeparator1.Name = "menuHilfeSeparator1";
			menuHilfeSeparator1.Size = new Size(272, 6);
			// 
			// menuHilfeInfo
			// 
			menuHilfeInfo.Name = "menuHilfeInfo";
			menuHilfeInfo.Size = new Size(275, 22);
			menuHilfeInfo.Text = "Info ...";
			menuHilfeInfo.Click += menuHilfeInfo_Click;
			// 
			// menuHilfeFernwartung
			// 
			menuHilfeFernwartung.Name = "menuHilfeFernwartung";
			menuHilfeFernwartung.Size = new Size(275, 22);
			menuHilfeFernwartung.Text = "Fernwartung";
			menuHilfeFernwartung.Click += menuHilfeFernwartung_Click;
			// 
			// menuHilfeSeparator2
			// 
			menuHilfeSeparator2.Name = "menuHilfeSeparator2";
			menuHilfeSeparator2.Size = new Size(272, 6);
			// 
			// menuHilfeToOldMb
			// 
			menuHilfeToOldMb.Name = "menuHilfeToOldMb";
			menuHilfeToOldMb.Size = new Size(275, 22);
			menuHilfeToOldMb.Text = "Zu Mengenberechnung (alt) wechseln";
			menuHilfeToOldMb.Click += menuHilfeToOldMb_Click;
			// 
			// dataGridView1
			// 
			dataGridView1.AllowUserToAddRows = false;
			dataGridView1.AllowUserToDeleteRows = false;
			dataGridView1.AllowUserToResizeRows = false;
			dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
			dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			dataGridView1.Dock = DockStyle.Fill;
			dataGridView1.EnableCompactMode = true;
			dataGridView1.Location = new Point(0, 0);
			dataGridView1.MultiSelect = false;
			dataGridView1.Name = "dataGridView1";
			dataGridView1.SelectedIndex = "";
			dataGridView1.SelectionMode = AvaSelectionMode.FullRowSelect;
			dataGridView1.ShowCellToolTips = false;
			dataGridView1.Size = new Size(927, 339);
			dataGridView1.TabIndex = 20;
			dataGridView1.VirtualMode = true;
			// 
			// statusStrip
			// 
			statusStrip.Items.AddRange(new ToolStripItem[] { toolStripProgressBar, statusLabel });
			statusStrip.Location = new Point(0, 494);
			statusStrip.Name = "statusStrip";
			statusStrip.Padding = new Padding(1, 0, 16, 0);
			statusStrip.Size = new Size(933, 24);
			statusStrip.TabIndex = 50;
			statusStrip.Text = "statusStrip1";
			// 
			// toolStripProgressBar
			// 
			toolStripProgressBar.Name = "toolStripProgressBar";
			toolStripProgressBar.Size = new Size(117, 18);
			// 
			// statusLabel
			// 
			statusLabel.ClearTimeMs = 3500;
			statusLabel.Name = "statusLabel";
			statusLabel.Size = new Size(0, 19);
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 1;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Controls.Add(tableLayoutPanelInsert, 0, 0);
			tableLayoutPanel1.Controls.Add(splitContainer, 0, 2);
			tableLayoutPanel1.Controls.Add(tableLayoutPanelActionPanel, 0, 1);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point(0, 24);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 3;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 95F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tableLayoutPanel1.Size = new Size(933, 470);
			tableLayoutPanel1.TabIndex = 51;
			// 
			// splitContainer
			// 
			splitContainer.Dock = DockStyle.Fill;
			splitContainer.Location = new Point(3, 128);
			splitContainer.Name = "splitContainer";
			splitContainer.Panel1.Controls.Add(dataGridView1);
			splitContainer.Panel1MinSize = 500;
			splitContainer.Panel2.Controls.Add(dataGridView2);
			splitContainer.Panel2Collapsed = true;
			splitContainer.Size = new Size(927, 339);
			splitContainer.SplitterDistance = 500;
			splitContainer.SplitterWidth = 5;
			splitContainer.TabIndex = 1;
			// 
			// dataGridView2
			// 
			dataGridView2.AllowUserToAddRows = false;
			dataGridView2.AllowUserToDeleteRows = false;
			dataGridView2.AllowUserToResizeRows = false;
			dataGridView2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			dataGridView2.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
			dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			dataGridView2.Dock = DockStyle.Fill;
			dataGridView2.EnableCompactMode = true;
			dataGridView2.Location = new Point(0, 0);
			dataGridView2.MultiSelect = false;
			dataGridView2.Name = "dataGridView2";
			dataGridView2.SelectedIndex = "";
			dataGridView2.SelectionMode = AvaSelectionMode.FullRowSelect;
			dataGridView2.ShowCellToolTips = false;
			dataGridView2.Size = new Size(96, 100);
			dataGridView2.TabIndex = 21;
			dataGridView2.VirtualMode = true;
			// 
			// tableLayoutPanelActionPanel
			// 
			tableLayoutPanelActionPanel.ColumnCount = 6;
			tableLayoutPanelActionPanel.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelActionPanel.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelActionPanel.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelActionPanel.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelActionPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelActionPanel.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelActionPanel.Controls.Add(checkButtonSecondWindow, 5, 0);
			tableLayoutPanelActionPanel.Controls.Add(buttonEdit, 0, 0);
			tableLayoutPanelActionPanel.Controls.Add(filterControl, 4, 0);
			tableLayoutPanelActionPanel.Controls.Add(buttonCopy, 1, 0);
			tableLayoutPanelActionPanel.Controls.Add(buttonLangtext, 3, 0);
			tableLayoutPanelActionPanel.Controls.Add(buttonDelete, 2, 0);
			tableLayoutPanelActionPanel.Dock = DockStyle.Fill;
			tableLayoutPanelActionPanel.Location = new Point(0, 95);
			tableLayoutPanelActionPanel.Margin = new Padding(0);
			tableLayoutPanelActionPanel.Name = "tableLayoutPanelActionPanel";
			tableLayoutPanelActionPanel.RowCount = 1;
			tableLayoutPanelActionPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelActionPanel.Size = new Size(933, 30);
			tableLayoutPanelActionPanel.TabIndex = 20;
			// 
			// FormMbMain
			// 
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(933, 518);
			Controls.Add(tableLayoutPanel1);
			Controls.Add(statusStrip);
			Controls.Add(menuStrip);
			MainMenuStrip = menuStrip;
			MinimumSize = new Size(949, 557);
			Name = "FormMbMain";
			Text = "Mengenberechnung";
			FormClosing += FormMengenberechnungMain_FormClosing;
			Load += FormMengenberechnungMain_Load;
			Shown += FormMbMain_Shown;
			tableLayoutPanelInsert.ResumeLayout(false);
			menuStrip.ResumeLayout(false);
			menuStrip.PerformLayout();
			((ISupportInitialize)dataGridView1).EndInit();
			statusStrip.ResumeLayout(false);
			statusStrip.PerformLayout();
			tableLayoutPanel1.ResumeLayout(false);
			splitContainer.Panel1.ResumeLayout(false);
			splitContainer.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer).EndInit();
			splitContainer.ResumeLayout(false);
			((ISupportInitialize)dataGridView2).EndInit();
			tableLayoutPanelActionPanel.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
