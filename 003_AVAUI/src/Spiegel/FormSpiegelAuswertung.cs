/*
 * Shows an evaluation of a project's Spiegel data for its bidders, with a summary chart and grid
 * and several analysis tabs. The constructor copies the evaluation settings and collects the
 * active, non-virtual bidders. Loading then creates the chart, runs the calculation on a worker
 * thread, measures column widths, applies settings and fills the summary, in that order. The
 * calculation result in _cs feeds every summary view. Redraws stay suspended until loading has
 * finished. On closing, the working copy of the settings is read back from the controls and
 * written into the configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.UiControls;
using LanbeVio.UiControls.ChartControl;
using LanbeVio.UiControls.DataGrid;
using AVAUI.Properties;
using AVALibrary.General;
using AVALibrary.PreisspiegelUi;
using AVALibrary.Selectors;
using DevExpress.XtraCharts;

namespace AVAUI.Spiegel
{
	public partial class FormSpiegelAuswertung : AvaForm
	{
		/// <summary>
		/// Keyed by the bidder key from the project's BieterDictionary, so bidders come out in
		/// ascending key order. It holds only entries that were active and non-virtual when the
		/// form was built; later changes to IsActive are not picked up.
		/// </summary>
		private readonly SortedDictionary<int, BieterSpiegel> _bieterCollection;
		private readonly LvProjectData _project;
		/// <summary>
		/// Working copy of the evaluation settings, edited by the form. IsDirty compares it against
		/// Dc.Config.Ssa, and CommitChanges hands it back to the configuration.
		/// </summary>
		private readonly SettingsSpiegelAuswertung _ssa;

		private AvaChartControlDevX _avaChartControl;
		private readonly MengenSelectParams _msp;
		/// <summary>
		/// Result of the most recent ReCalcSpiegel, replaced whole on each run. It is null until
		/// the first calculation has finished, so the summary methods must not run before that.
		/// </summary>
		private CalculatedSpiegel _cs;
		private int _basicRowIndex;

		/// <summary>
		/// True from construction until the last loading step; while it is set, ReDraw returns at
		/// once so half-loaded controls are not drawn.
		/// </summary>
		private bool _suspendReCalcDraw;
		private LeistungsPosition _currentBieterluecke;
		private FormLangtextView _formLt;

		/// <summary>
		/// ReDraw pumps window messages until this flag becomes true.
		/// </summary>
		private bool _redrawPending;
		/// <summary>
		/// Cleared at the end of ReCalc, whether the calculation succeeded or failed.
		/// </summary>
		private bool _reCalcPending;
		/// <summary>
		/// Once ReDraw sets this, further calls without a reinit request leave it true; ReDraw
		/// itself never clears it.
		/// </summary>
		private bool _reInitPosTablePending;
		private bool _automaticRefresh;
		private bool _formIsLoading;
		/// <summary>
		/// Widths measured from the main window font by MeasureColumns, which runs only after the
		/// calculation step of loading.
		/// </summary>
		private int _lengthPosition;
		private int _lengthEinheit;
		private int _lengthStichwort;
		private int _lengthBieterCell;
		private int _lengthDaten;
		private bool _tabSpiegelInit, _tabProjectInit, _tabSingleInit, _tabBieterlueckenInit;

		private System.ComponentModel.IContainer components;
		private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridViewSummary;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageOverview;
		private System.Windows.Forms.TabPage tabPageSpiegel;
		private LanbeVio.UiControls.AvaButton buttonExportExcel;
		private LanbeVio.UiControls.AvaButton buttonOK;
		private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridViewSpiegel;
		private LanbeVio.UiControls.AvaButton buttonCancel;
		private AVALibrary.Selectors.ComboBoxVariante comboBoxVariante;
		private LanbeVio.UiControls.AvaErrorProvider avaErrorProvider;
		private System.Windows.Forms.CheckBox checkBoxMeanMinMax;
		private System.Windows.Forms.Label labelPercentBezug;
		private System.Windows.Forms.CheckBox checkBoxValueGraphic;
		private System.Windows.Forms.CheckBox checkBoxValuePercentage;
		private System.Windows.Forms.CheckBox checkBoxMenge;
		private AVALibrary.Selectors.GroupSelector groupSelectorPreisspiegel;
		private System.Windows.Forms.GroupBox groupBoxValues;
		private System.Windows.Forms.Timer timerRefreshPositionDgv;
		private System.Windows.Forms.CheckBox checkBoxValueAbsolut;
		private System.Windows.Forms.GroupBox groupBoxDeviationFilter;
		private LanbeVio.UiControls.SydanixPercentTextBox textBoxDeviationFilterRelative;
		private System.Windows.Forms.CheckBox checkBoxPreisanteile;
		private System.Windows.Forms.CheckBox checkBoxEinheitspreis;
		private System.Windows.Forms.TabPage tabPageBieterluecken;
		private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridViewBieterluecken;
		private LanbeVio.UiControls.AvaButton buttonLangtext;
		private System.Windows.Forms.CheckBox checkBoxTheoreticalMinimum;
		private System.Windows.Forms.CheckBox checkBoxNotUsedPositions;
		private System.Windows.Forms.CheckBox checkBoxAutomaticRefresh;
		private LanbeVio.UiControls.AvaButton buttonRefresh;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOverview;
		private DevExpress.XtraCharts.ChartControl chartControl1;
		private System.Windows.Forms.RadioButton radioButtonPaRel;
		private System.Windows.Forms.GroupBox groupBoxPreisanteile;
		private System.Windows.Forms.RadioButton radioButtonPaAbs;
		private LanbeVio.UiControls.AvaButton buttonCsvExport;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBottomControls;
		private System.Windows.Forms.GroupBox groupBoxVarianten;
		private System.Windows.Forms.CheckBox checkBoxCalcDiscountsInPosition;
		private System.Windows.Forms.TabControl tabControlSettings;
		private System.Windows.Forms.TabPage tabPageAnzeige;
		private System.Windows.Forms.TabPage tabPageFilter;
		private System.Windows.Forms.GroupBox groupBoxDeviation;
		private System.Windows.Forms.CheckBox checkBoxDeviationRelative;
		private System.Windows.Forms.CheckBox checkBoxDeviationAbsolut;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox checkBoxDeviationFilter;
		private System.Windows.Forms.TabPage tabPageProjected;
		private System.Windows.Forms.TabPage tabPageSingle;
		private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridViewProjectedTable;
		private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridViewEinzelauswertung;
		private System.Windows.Forms.Label labelSelectedBieter;
		private AVALibrary.Selectors.ComboBoxSpiegelBieter comboBoxSelectedBieter;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPreisspiegel;
		private System.Windows.Forms.GroupBox groupBoxMisc;
		private System.Windows.Forms.TabPage tabPageAnalysis;
		private System.Windows.Forms.GroupBox groupBoxAbc;
		private AVALibrary.PreisspiegelUi.AbcControl abcControl;
		private System.Windows.Forms.CheckBox checkBoxAbcFilterOnlyA;
		private System.Windows.Forms.CheckBox checkBoxAbcWeight;
		private System.Windows.Forms.CheckBox checkBoxAbcGroup;
		private System.Windows.Forms.GroupBox groupBoxEinheitFilter;
		private System.Windows.Forms.RadioButton radioButtonOnlyStk;
		private System.Windows.Forms.RadioButton radioButtonOnlyPa;
		private System.Windows.Forms.CheckBox checkBoxEinheitFilter;
		private System.Windows.Forms.GroupBox groupBoxPreisbereich;
		private System.Windows.Forms.CheckBox checkBoxPreisbereich;
		private System.Windows.Forms.GroupBox groupBoxSummenanteile;
		private System.Windows.Forms.CheckBox checkBoxSummenanteile;
		private LanbeVio.UiControls.SydanixCheckTextBox checkTextBoxDeviationFilterMinPreis;
		private LanbeVio.UiControls.SydanixCheckTextBox checkTextBoxDeviationFilterMaxPreis;
		private System.Windows.Forms.RadioButton radioButtonAnd;
		private System.Windows.Forms.RadioButton radioButtonOr;
		private System.Windows.Forms.CheckBox checkBoxDeviationFilterAbsolute;
		private LanbeVio.UiControls.SydanixPriceTextBox textBoxDeviationFilterAbsolute;
		private System.Windows.Forms.CheckBox checkBoxDeviationFilterRelative;
		private System.Windows.Forms.CheckBox checkBoxUlgSumRel;
		private System.Windows.Forms.CheckBox checkBoxOgSumRel;
		private System.Windows.Forms.CheckBox checkBoxLgSumRel;
		private System.Windows.Forms.CheckBox checkBoxHgSumRel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelProjectedTable;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSingle;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox checkBoxOnlyWesentlich;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBoxPositionDiscount;
		private System.Windows.Forms.Panel panelGraphicalControls;
		private System.Windows.Forms.CheckBox checkBoxColorsRanking;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private LanbeVio.UiControls.SydanixPercentTextBox textBoxGraphYellow;
		private LanbeVio.UiControls.SydanixPercentTextBox textBoxGraphRed;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRelativeSummen;
		private System.Windows.Forms.Label labelReference;
		private AVALibrary.Selectors.ComboBoxPercentReference comboBoxPercentReferenceDeviationFilter;
		private AVALibrary.Selectors.ComboBoxPercentReference comboBoxPercentReferenceValue;
		private AVALibrary.Selectors.ComboBoxPercentReference comboBoxPercentReferenceDeviation;
		private System.Windows.Forms.CheckBox checkBoxSummarizeAllNachlass;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPosGroup;
		private System.Windows.Forms.CheckBox checkBoxOg;
		private System.Windows.Forms.CheckBox checkBoxShowPositions;
		private System.Windows.Forms.CheckBox checkBoxShowGroups;
		private System.Windows.Forms.CheckBox checkBoxHg;
		private System.Windows.Forms.CheckBox checkBoxLg;
		private System.Windows.Forms.CheckBox checkBoxUlg;

		/// <summary>
		/// Bidders are filtered before InitializeComponent, and the loading overlay is enabled only
		/// after it, once the form's controls exist.
		/// </summary>
		public FormSpiegelAuswertung(DataControl dc, LvProjectData project) : base(dc, "WsFormSpiegelAuswertung", "", true)
		{
			_project = project;
			// Builds a separate settings object from the configured one, so edits stay out of
			// Dc.Config until CommitChanges.
			_ssa = new SettingsSpiegelAuswertung(dc.Config.Ssa);
			// The collection expression creates an empty SortedDictionary. Add would throw on a
			// duplicate key, but the keys come from another dictionary and so are unique.
			_bieterCollection = [];
			foreach (var spiegelBieter in project.Spiegel.BieterDictionary)
				if (spiegelBieter.Value.IsActive && !spiegelBieter.Value.IsVirtualBieter)
					_bieterCollection.Add(spiegelBieter.Key, spiegelBieter.Value);

			_currentBieterluecke = null;
			InitializeComponent();
			EnableLoading(LoadingText("LoadingTitle"));
			// Quantity parameters for the project's current Variantengruppe; their CalcGroup later
			// selects which calculated variant the summary shows.
			_msp = new MengenSelectParams(_project.CurrentVariantengruppe)
			{
				Mro = Dc.Config.Mro
			};
			// Both flags stay set until the final loading step, so nothing redraws or reacts while
			// loading is in progress.
			_suspendReCalcDraw = true;
			_formIsLoading = true;
			return;
		}

		/// <summary>
		/// True when the working settings no longer match the configured ones according to IsEqual.
		/// </summary>
		public bool IsDirty => !Dc.Config.Ssa.IsEqual(_ssa);

		/// <summary>
		/// Creates a fresh ComponentResourceManager for this form on each call. GetString returns
		/// null for an unknown key, and the null-forgiving operator does not prevent that at run
		/// time.
		/// </summary>
		private static string LoadingText(string key)
		{
			var resources = new ComponentResourceManager(typeof(FormSpiegelAuswertung));
			return resources.GetString(key)!;
		}

		/// <summary>
		/// Built at run time and placed in row 1, column 0 of the overview table. It runs as a UI
		/// step because it adds controls, and it must run before InitSummaryChart, which draws
		/// through _avaChartControl into chartControl1.
		/// </summary>
		protected void CreateChartControl()
		{
			chartControl1 = new ChartControl
			{
				Dock = DockStyle.Fill,
				Name = "chartControl1",
				TabIndex = 1
			};
			((ChartElementNamed)chartControl1.Legend).Name = "Default Legend";
			tableLayoutPanelOverview.Controls.Add(chartControl1, 0, 1);

			_avaChartControl = new AvaChartControlDevX();
		}

		private void MeasureColumns()
		{
			// Position column width comes from the longest position number display, measured as a
			// Folgeposition together with the column caption.
			_lengthPosition = Dc.Project.Positions.GetPosNumberDisplayLength(Dc.ConfigPrg.UiP, PosTyp.Folgeposition,
				Resources.FormSpiegelAuswertung_SpiegelColPosition);
			// Only non-empty Stichwort values are measured.
			_lengthStichwort = PrintUtils.GetStringLengthDisplay(Dc.Project.Positions.Where(pos => !string.IsNullOrEmpty(pos.Stichwort)).Select(pos => pos.Stichwort).ToArray(), Dc.ConfigPrg.UiP.FMainWindow.Font, 80);
			_lengthEinheit = Dc.Project.Positions.GetEinheitDisplayLength((Font)Dc.ConfigPrg.UiP.FMainWindow.Font, Dc.ConfigPrg.EhAntiSuperscript);
			// Measures a wide sample amount and adds 20 percent of headroom, then rounds; a
			// measured width of 100 gives a cell width of 120.
			_lengthBieterCell = (int)System.Math.Round(PrintUtils.GetStringLengthDisplay("7.777.777777,77", Dc.ConfigPrg.UiP.FMainWindow.Font, 45) * 1.2);
			_lengthDaten = PrintUtils.GetStringLengthDisplay(["ABW %", "SUM %"], Dc.ConfigPrg.UiP.FMainWindow.Font);
		}

		/// <summary>
		/// The steps run strictly in sequence, because each one needs the one before it: the
		/// summary needs _cs from the calculation, and settings are applied before the summary is
		/// filled.
		/// </summary>
		protected override async Task LoadContentAsync(AvaLoadingContext loading)
		{
			var ae = new AvaError(Resources.FormSpiegelAuswertung_Title);
			//Controls

			await loading.RunUiStepAsync(LoadingText("LoadingChart"), CreateChartControl);

			//Calculation
			await loading.RunUiStepAsync(LoadingText("LoadingCalculation"), () =>
			{
			});

			// The calculation runs on a thread-pool thread so the UI thread stays free. An
			// exception thrown there comes back through the await and ends loading.
			await Task.Run(() =>
			{
				ReCalcSpiegel(ae);
			});
			// Cancellation is checked only after the calculation has finished, so a running
			// calculation is never cut short.
			loading.CancellationToken.ThrowIfCancellationRequested();

			await loading.RunUiStepAsync(LoadingText("LoadingColumns"), MeasureColumns);

			await loading.RunUiStepAsync(LoadingText("LoadingSettings"), () =>
			{
				// Controls are set up first, then filled from saved settings, and then written
				// back, so _ssa reflects exactly what the controls show.
				InitSpiegelControls();
				LoadSpiegelSettings(ae);
				SaveSpiegelSettings();
			});

			await loading.RunUiStepAsync(LoadingText("LoadingSummary"), InitTabSummary);

			await loading.RunUiStepAsync(LoadingText("LoadingFinish"), () =>
			{
				// Restores the last selected tab. Index 0 and any value outside the current page
				// count are ignored; for example, 7 with five pages keeps the default tab.
				var index = Dc.Config.Ssa.SelectedTab;
				if (index > 0 && index < tabControl.TabPages.Count)
				{
					tabControl.SelectedIndex = index;
				}
				SetVersionSpecificStrings();

				// The flag must be cleared before PerformRedraw, since ReDraw and related paths
				// skip work while it is set.
				_suspendReCalcDraw = false;
				PerformRedraw();

				_formIsLoading = false;
				// Errors gathered in ae during every step are reported once, after the form is
				// usable.
				ae.ShowReportWhenError(Dc, Resources.FormSpiegelAuswertung_LoadError, true);
			});
			return;
		}
		/// <summary>
		/// Hides the Hg and Og checkbox rows when the project has no Hauptgruppen or Obergruppen.
		/// </summary>
		protected override void ApplyCustomDpiLayout()
		{
			DpiLayout.SetTableLayoutRowVisible(tableLayoutPanelPosGroup, [checkBoxHg], _project.Hauptgruppen.Count > 0);
			DpiLayout.SetTableLayoutRowVisible(tableLayoutPanelPosGroup, [checkBoxOg], _project.Obergruppen.Count > 0);
		}

		private void SetVersionSpecificStrings()
		{
			checkBoxHg.Text = VersionSpecific.HgPlural;
			checkBoxOg.Text = VersionSpecific.OgPlural;
			checkBoxLg.Text = VersionSpecific.LgPlural;
			checkBoxUlg.Text = VersionSpecific.UlgPlural;
			//Automatisch Summen-Text erstellen für die Gliederungsebenen
			var sumAnteilText = "{0}-Summen";
			checkBoxHgSumRel.Text = string.Format(sumAnteilText, VersionSpecific.HgShort);
			checkBoxOgSumRel.Text = string.Format(sumAnteilText, VersionSpecific.OgShort);
			checkBoxLgSumRel.Text = string.Format(sumAnteilText, VersionSpecific.LgShort);
			checkBoxUlgSumRel.Text = string.Format(sumAnteilText, VersionSpecific.UlgShort);

		}

		private void InitTabSummary()
		{
			InitDataGridSummary();
			SetDataContentSummary();
		}

		/// <summary>
		/// Settings are read from the controls before being committed; in the reverse order the
		/// last control changes would be lost. An open long text window is closed along with the
		/// form.
		/// </summary>
		private void FormSpiegelAuswertung_FormClosing(object? sender, FormClosingEventArgs e)
		{
			SaveSpiegelSettings();
			CommitChanges();
			if (_formLt is { IsDisposed: false })
				_formLt.Close();
		}

		/// <summary>
		/// Each call stops and restarts the refresh timer, which resets its interval, and then
		/// blocks while pumping messages until _redrawPending is true. A reinit request is folded
		/// into _reInitPosTablePending before redrawing.
		/// </summary>
		private void ReDraw(bool reInitPosTable)
		{
			if (_suspendReCalcDraw)
				return;
			timerRefreshPositionDgv.Stop();
			timerRefreshPositionDgv.Start();
			while (!_redrawPending)
				Application.DoEvents();
			if (!_reInitPosTablePending && reInitPosTable)
				_reInitPosTablePending = true;
			PerformRedraw();
			return;
		}

		/// <summary>
		/// Shows a progress dialog and runs ReCalcSpiegel on a worker thread. While waiting, it
		/// pumps messages with DoEvents so the UI keeps painting. The dialog is closed and
		/// _reCalcPending cleared on both success and failure.
		/// </summary>
		private void ReCalc(AvaError ae)
		{
			var dlg = new LengthyOperation(Dc, ae);
			dlg.Show();
			ae.Report(0, Resources.FormSpiegelAuswertung_ReCalcStatusStarted);
			try
			{
				var task = Task.Run(() =>
				{
					ReCalcSpiegel(ae);
				});
				while (!task.IsCompleted)
					Application.DoEvents();
				// GetResult rethrows the task's own exception rather than an AggregateException,
				// so the catch below receives the original error.
				task.GetAwaiter().GetResult();
			}
			catch (Exception exception)
			{
				ae.OnError(exception, "", true);
			}
			dlg.Close();
			_reCalcPending = false;
			return;
		}

		/// <summary>
		/// Each call builds a new CalculatedSpiegel from the project's variants. Calculation
		/// settings are taken from the working settings' Sap part, the configuration and the
		/// positions, with all configured taxes and Skonto not ignored. Only the collected bidders
		/// are passed in; virtual bidders are switched on separately through flags.
		/// </summary>
		private void ReCalcSpiegel(AvaError ae)
		{
			_cs = new CalculatedSpiegel(_project.Varianten);
			var settingsCalculation = new SettingsCalculation(_ssa.Sap, Dc.Config, _project.Positions)
			{
				OgUnited = _project.GetUnitedOg(),
				IgnoreSkonto = false,
				RestrictionPos = "",
				Taxes = Dc.Config.Taxes, //all Taxes 
				Mro = Dc.Config.Mro,
			};
			// Each of these two flags is set only if the key exists in BieterDictionary and that
			// entry is active.
			_cs.IncludeVirtualMinBieter = _project.Spiegel.BieterDictionary.TryGetValue(99, out var bieter) && bieter.IsActive;
			_cs.IncludeVirtualAvgBieter = _project.Spiegel.BieterDictionary.TryGetValue(98, out var bieterAvg) && bieterAvg.IsActive;

			_cs.CalculateSpiegel(Dc, Dc.Project, _bieterCollection.Values.ToList(), settingsCalculation, ae);
			// Chart colours are assigned after the calculation, because the assignment is given
			// the calculated result for the current calculation group.
			ColorAssigner.SetChartColorsToBieters(_project.Spiegel.BieterDictionary.Values.Where(bs => bs.IsActive && !bs.IsVirtualBieter).ToList(), _ssa.Sap, _cs, (Variantengruppe)_msp.CalcGroup);
		}

		private void CommitChanges()
		{
			// Stores the working object itself in the configuration, so later edits to _ssa also
			// reach Dc.Config.Ssa.
			Dc.Config.Ssa = _ssa;
		}

		/// <summary>
		/// One bar per Zusammenstellung entry, labelled with the key as two digits (5 becomes
		/// "05"). Sum and percentage follow the tax and Skonto print settings of SettingsEndZus.
		/// The ranking colour is used when set, otherwise the bidder colour. The list is reversed
		/// before drawing.
		/// </summary>
		private void InitSummaryChart()
		{
			var charts = _cs.GetCalculatedSpiegelVariante(_msp.CalcGroup, _ssa.Sap.CalculatePosWise).Zusammenstellung
				.Select(czs => new SummaryBarChart(czs.Key.ToString("00"), czs.Value.Bieter.Name,
					czs.Value.GetSumme(_ssa.Sap.SettingsEndZus.PrintTax, _ssa.Sap.SettingsEndZus.PrintSkonto),
					czs.Value.GetPercentageValue(_ssa.Sap.SettingsEndZus.PrintTax, _ssa.Sap.SettingsEndZus.PrintSkonto),
					czs.Value.Bieter.ColorRanking != Color.Empty ? czs.Value.Bieter.ColorRanking : czs.Value.Bieter.Color)).Reverse()
				.ToList();
			_avaChartControl.Draw(charts, chartControl1, Dc.ConfigPrg.UiP, true);
		}

		private void InitDataGridSummary()
		{
			dataGridViewSummary.InitDataTable(Dc.ConfigPrg.UiP);
			// Column names given here are the keys used by SetColumn, the row fill and
			// SetColumnVisibility, so they must match exactly; "#" is hidden.
			dataGridViewSummary.InitDataColumns([
				"#",
				"Nr".AsDecimal(),
				"Bieter",
				"LvSumme".AsDecimal(),
				"NachlassRelative".AsDecimal(),
				"NachlassAbsolut".AsDecimal(),
				"NETTO".AsDecimal(),
				"DeltaPnl".AsDecimal(),
				"BRUTTO".AsDecimal(),
				"Skonto".AsDecimal(),
				"Angebotspreis".AsDecimal()
			]);
			dataGridViewSummary.ResetSettings();
			dataGridViewSummary.SetColumnNumber("Nr", Resources.FormSpiegelAuswertung_SummaryColNr, AvaDataType.Integer, 2, true, DataGridViewContentAlignment.MiddleRight, true, false, "");
			dataGridViewSummary.SetColumn("Bieter", Resources.FormSpiegelAuswertung_SummaryColBieter, AvaDataType.String, 120, true, true, true, false);
			dataGridViewSummary.SetColumnNumber("LvSumme", Resources.FormSpiegelAuswertung_SummaryColLvSumme, AvaDataType.Decimal, 15, true, DataGridViewContentAlignment.MiddleCenter, true, false, "");
			dataGridViewSummary.SetColumnNumber("NachlassRelative", Resources.FormSpiegelAuswertung_SummaryColNachlassRelativ, AvaDataType.Percentage, 5, true, DataGridViewContentAlignment.MiddleRight, true, false, "");
			dataGridViewSummary.SetColumnNumber("NachlassAbsolut", Resources.FormSpiegelAuswertung_SummaryColNachlassAbsolut, AvaDataType.Currency, 15, true, DataGridViewContentAlignment.MiddleRight, true, false, "");
			dataGridViewSummary.SetColumnNumber("NETTO", Resources.FormSpiegelAuswertung_SummaryColNetto, AvaDataType.Currency, 15, true, DataGridViewContentAlignment.MiddleCenter, true, false, "");
			dataGridViewSummary.SetColumnNumber("DeltaPnl", Resources.FormSpiegelAuswertung_SummaryColDeltaPnl, AvaDataType.Currency, 5, true, DataGridViewContentAlignment.MiddleRight, true, false, "");
			dataGridViewSummary.SetColumnNumber("BRUTTO", Resources.FormSpiegelAuswertung_SummaryColBrutto, AvaDataType.Currency, 15, true, DataGridViewContentAlignment.MiddleCenter, true, false, "");
			dataGridViewSummary.SetColumnNumber("Skonto", Resources.FormSpiegelAuswertung_SummaryColSkonto, AvaDataType.Percentage, 5, true, DataGridViewContentAlignment.MiddleRight, true, false, "");
			dataGridViewSummary.SetColumnNumber("Angebotspreis", Resources.FormSpiegelAuswertung_SummaryColAngebotspreis, AvaDataType.Currency, 15, true, DataGridViewContentAlignment.MiddleCenter, true, false, "");
			dataGridViewSummary.SetHiddenColumn("#");
		}

		/// <summary>
		/// Redraws the chart, then rebuilds every row from the current variant of _cs, so it needs
		/// a completed calculation.
		/// </summary>
		private void SetDataContentSummary()
		{
			InitSummaryChart();
			// When checked, LV sum and discount columns use the figures covering all discounts
			// rather than only the end discount.
			var summarizeAllDiscounts = checkBoxSummarizeAllNachlass.Checked;
			dataGridViewSummary.DataTable.Rows.Clear();
			// BeginLoadData and EndLoadData suspend the DataTable's notifications and index upkeep
			// during the bulk fill.
			dataGridViewSummary.DataTable.BeginLoadData();
			foreach (var czs in _cs.GetCalculatedSpiegelVariante(_msp.CalcGroup, _ssa.Sap.CalculatePosWise).Zusammenstellung.Values)
			{
				var newRow = dataGridViewSummary.DataTable.NewRow();
				newRow["Nr"] = czs.Bieter.BieterNumber;
				newRow["Bieter"] = czs.Bieter.Name;
				newRow["LvSumme"] = summarizeAllDiscounts ? czs.AngebotsPreisNettoWithoutDiscount.GetGesamtpreis() : czs.AngebotspreisNetto.GetGesamtpreis();
				newRow["NachlassRelative"] = summarizeAllDiscounts ? czs.PercentageValueTotalDiscount : czs.PercentageValueDiscount;
				newRow["NachlassAbsolut"] = summarizeAllDiscounts ? czs.TotalDiscount.GetGesamtpreis() : czs.EndDiscount.GetGesamtpreis();
				newRow["NETTO"] = czs.AngebotspreisNettoAfterEndDiscount.GetGesamtpreis();
				newRow["DeltaPnl"] = GetPosDiscount(null, czs.Bieter);
				newRow["BRUTTO"] = czs.AngebotspreisBrutto.GetGesamtpreis();
				// Skonto is stored as a fraction and shown in percent: 0.02 becomes 2.
				newRow["Skonto"] = czs.Bieter.SkontoData.Value * 100;
				newRow["Angebotspreis"] = czs.AngebotspreisBruttoAfterSkonto.GetGesamtpreis();
				dataGridViewSummary.DataTable.Rows.Add(newRow);
			}
			dataGridViewSummary.DataTable.EndLoadData();
			// Position-wise calculation shows DeltaPnl and hides the two end discount columns;
			// otherwise the reverse.
			dataGridViewSummary.SetColumnVisibility("NachlassRelative", !_ssa.Sap.CalculatePosWise);
			dataGridViewSummary.SetColumnVisibility("NachlassAbsolut", !_ssa.Sap.CalculatePosWise);
			dataGridViewSummary.SetColumnVisibility("DeltaPnl", _ssa.Sap.CalculatePosWise);
		}

		/// <summary>
		/// Each tab init builds its grid first and then applies column visibility to the grid just
		/// built.
		/// </summary>
		private void InitTabSpiegel()
		{
			InitDataGridSpiegel();
			SetDataGridVisibilitySpiegel();
		}

		private void InitTabProjected()
		{
			InitDataGridProjectedTable();
			SetDataGridVisibilityProjectedTable();
		}

		private void InitTabSingle()
		{
			InitDataGridSingle();
			SetDataGridVisibilitySingle();
		}
	}
}
