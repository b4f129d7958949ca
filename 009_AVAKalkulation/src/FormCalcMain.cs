/*
 * Runs the main calculation window, a tabbed form. Its K7 tab lists the project positions with
 * their calculated prices, and its other tabs edit the K2, K3, K4, K6 and Bm sheets, all held in
 * one shared KalkulationData object. The constructor builds fresh data from the project. The Load
 * handler wires the sheet controls, loads a stored calculation and then creates the EurobauHandler
 * asynchronously. Menu and import handlers change the shared data, refresh sheet references and
 * call UpdateFormMain or ResetControls, so positions are recomputed and the grid is refiltered.
 * _module tracks the current tab, which decides the visible file menu items and the tab restored
 * when leaving is cancelled; closing goes through FormCalcExit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.External;
using LanbeVio.External.Eurobau;
using LanbeVio.FileOperations.Internal.Kalkulation;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAKalkulation.Auswertung;
using AVAKalkulation.Bm;
using AVAKalkulation.Import;
using static AVAKalkulation.Import.LogicImport;
using AVAKalkulation.K7;
using AVAKalkulation.KControls;
using AVAKalkulation.Misc;
using AVALibrary.General;
using AVALibrary.GroupUi;
using CalcPositionsCol = LanbeVio.DataTypes.Kalkulation.K7Calc.CalcPositionsCol;
using Position = LanbeVio.DataTypes.Pos.Position;
using TextFormatFlags = System.Windows.Forms.TextFormatFlags;

namespace AVAKalkulation
{
	public class FormCalcMain : AvaForm, KalkulationHandler.IKalkulation
	{
		/// <summary>
		/// Creates the handler awaited in FormCalcMain_Load; because it is protected virtual, a
		/// derived form can override it to supply its handler another way.
		/// </summary>
		protected virtual Task<EurobauHandler> CreateEurobauHandlerAsync(EurobauLoginInfo login, AvaError ae)
		{
			return EurobauHandler.CreateAsync(login, ae);
		}
		/// <summary>
		/// One value per sheet tab; _module holds the current one, and both SetMenuItems and the
		/// cancelled-exit branch of tabControl_SelectedIndexChanged switch on it.
		/// </summary>
		public enum CalcModule
		{
			None = 0,
			K7Main,
			K2,
			K3,
			K4,
			K6,
			Bm
		}

		/// <summary>
		/// The calculation being edited; every sheet control and the position grid work on this
		/// instance, and LoadCalculation and InitData replace it as a whole.
		/// </summary>
		private KalkulationData _kalkulationData;
		/// <summary>
		/// Last external calculation file read by the quick import; the selective import passes it
		/// into FormK7Import and takes back form.ImportedData, so both import paths share it.
		/// </summary>
		private KalkulationData _importedKalkulationDataSydanix;

		/// <summary>
		/// Tab the user is on; it is still the previous tab while the exit tab is handled, which is
		/// what lets a cancelled close go back.
		/// </summary>
		private CalcModule _module;
		/// <summary>
		/// Long-text window, created lazily by CallFormLangtext and re-created once it has been
		/// disposed.
		/// </summary>
		private FormLangtextView _formLt;
		private LengthyOperation _lopK7;
		/// <summary>
		/// Null until the awaited creation in FormCalcMain_Load completes, so every use goes
		/// through a null or Header check.
		/// </summary>
		private EurobauHandler _eh;
		/// <summary>
		/// Set once the exit dialog has been accepted; later FormClosing calls then pass through
		/// without asking again.
		/// </summary>
		private bool _exitAccepted;

		/// <summary>
		/// Shared by measuring and drawing the tab captions so the measured text height matches
		/// what DrawText actually needs.
		/// </summary>
		private const TextFormatFlags CalculationTabTextFlags =
			  TextFormatFlags.HorizontalCenter
			| TextFormatFlags.VerticalCenter
			| TextFormatFlags.WordBreak
			| TextFormatFlags.NoPrefix
			| TextFormatFlags.NoPadding;

		private IContainer components;
		private OpenFileDialog openFileDialog;
		private ToolStripMenuItem menuDatei;
		private ToolStripMenuItem menuDateiCalcNew;
		private ToolStripMenuItem menuDateiCalcLoad;
		private ToolStripMenuItem menuDateiK2New;
		private ToolStripMenuItem menuDateiK2Load;
		private ToolStripMenuItem menuDateiK2Save;
		private ToolStripMenuItem menuDateiK3New;
		private ToolStripMenuItem menuDateiK3Load;
		private ToolStripMenuItem menuDateiK3Save;
		private ToolStripMenuItem menuDateiK4New;
		private ToolStripMenuItem menuDateiK4Load;
		private ToolStripMenuItem menuDateiK4Save;
		private ToolStripMenuItem menuDateiK6New;
		private ToolStripMenuItem menuDateiK6Load;
		private ToolStripMenuItem menuDateiK6Save;
		private ToolStripMenuItem menuDateiBmNew;
		private ToolStripMenuItem menuDateiBmLoad;
		private ToolStripMenuItem menuDateiBmSave;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem menuDateiCalcSave;
		private ToolStripMenuItem menuBearbeiten;
		private ToolStripMenuItem projektdatenToolStripMenuItem;
		private ToolStripMenuItem menuDrucken;
		private ToolStripMenuItem k2ToolStripMenuItem;
		private ToolStripMenuItem k3ToolStripMenuItem;
		private ToolStripMenuItem k4ToolStripMenuItem;
		private ToolStripMenuItem k6ToolStripMenuItem;
		private ToolStripMenuItem menuDruckenK7Selected;
		private ToolStripMenuItem menuHilfe;
		private AvaMenuStrip menuStrip;
		private TabPage tabPageBm;
		private TableLayoutPanel tableLayoutPanel2;
		private BetriebsmittelControl bmControl;
		private TabPage tabPageK6;
		private K6Control k6Control;
		private TabPage tabPageK4;
		private K4Control k4Control;
		private TabPage tabPageK3;
		private TableLayoutPanel tableLayoutPanel1;
		private K3Control k3Control;
		private ComboBoxK3File comboBoxK3File;
		private Label label1;
		private TabPage tabPageK2;
		private K2Control k2Control;
		private TabPage tabPageK7;
		private TableLayoutPanel tableLayoutPanelK7;
		private TableLayoutPanel tableLayoutPanelActionBar;
		private FilterControl filterControl;
		private AvaButton buttonLangtext;
		private AvaButton buttonK7;
		private AvaDataGridView dataGridViewPositions;
		private HgSelector hgSelector;
		private OgSelector ogSelector;
		private TabControl tabControl;
		private StatusStrip miniToolStrip;
		private AvaStatusLabel toolStripStatusLabel;
		private TableLayoutPanel tableLayoutPanel;
		private StatusStrip statusStrip;
		private TabPage tabPageBackToAva;
		private ToolStripMenuItem importToolStripMenuItem;
		private ToolStripMenuItem menuDateiEinfuegenSydanixKalkulation;
		private ToolStripMenuItem menuDateiImportEurobau;
		private ToolStripMenuItem menuDateiEinfuegenEurobauSchnellimport;
		private ToolStripMenuItem menuDateiEinfuegenEurobauSelektiverImport;
		private SydanixTextBox textBoxInfo;
		private ToolStripMenuItem menuDateiEinfuegenSydanixSchnellimport;
		private ToolStripMenuItem menuDateiEinfuegenSydanixSelektiverImport;
		private CheckBox checkBoxShowAllPositions;
		private ToolStripMenuItem menuAuswertung;
		private Panel panel1;
		private CheckBox checkBoxShowOnlyCurrentGroup;

		#region Constructor

		/// <summary>
		/// Order matters: InitializeComponent must run before controls are touched, and InitData
		/// must run before _module is set, because later handlers read _kalkulationData.
		/// </summary>
		public FormCalcMain(DataControl dc, bool startedFromAva) : base(dc, "WsFormCalculationMain", "")
		{
			InitializeComponent();
			// In the designer there is no project data, so all runtime setup is skipped.
			if (DesignMode)
				return;

			if (Dc.ConfigPrg.DisableBackgroundImagesFormMain)
				tableLayoutPanelK7.BackgroundImage = null;
			tabControl.BackColor = Color.Transparent;
			// Owner drawing lets DrawCalculationTab paint each tab as a button with a cropped icon
			// and a wrapped caption.
			tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
			tabControl.DrawItem += DrawCalculationTab;

			var res = new ComponentResourceManager(typeof(FormCalcMain));
			// Added at runtime, after the designer's print entries, so it appears last in the
			// print menu; it opens the print settings for the current _kalkulationData.
			var print = new ToolStripMenuItem(res.GetString("GlobalPrintSettings"));
			print.Click += (_, _) => {
				using var formPrintOpt = new FormCalcPrintSettings(Dc, _kalkulationData);
				formPrintOpt.ShowDialog(this);
			};
			menuDrucken.DropDownItems.Add(print);

			// Caption Tabs
			tabPageBackToAva.Text = res.GetString("ReturnCaption");
			// Captions come from the form's resources and replace the designer texts, so tab
			// labels are localised; DrawCalculationTab later splits them before " K".
			Text = res.GetString("CalculationCaption");
			tabPageK7.Text = res.GetString("PositionsCaption");
			tabPageK2.Text = res.GetString("SurchargesCaption");
			tabPageK3.Text = res.GetString("PersonnelCaption");
			tabPageK4.Text = res.GetString("MaterialsCaption");
			tabPageK6.Text = res.GetString("EquipmentCaption");
			// The tooltip wording depends on whether the window was opened from the AVA project or
			// on its own.
			tabPageBackToAva.ToolTipText = res.GetString(startedFromAva ? "ReturnTip" : "StandaloneReturnTip");

			tabControl.ShowToolTips = true;

			menuHilfe.Click += (_, _) => Help.ShowHelp(this, Path.Combine(Globals.PathProgramAvaLink, "SydanixAVA.chm"), HelpNavigator.TopicId, "6048");

			InitData(startedFromAva);

			_module = CalcModule.K7Main;

			// The option to show only the current group matters only when the project has
			// Obergruppen, so the check box is hidden otherwise.
			checkBoxShowOnlyCurrentGroup.Visible = dc.Project.Obergruppen.Count > 0;
		}

		#endregion

		#region Public Functions

		/// <summary>
		/// Shows the form modally; FormCalcMain_FormClosing sets DialogResult.OK only after the
		/// user chose to save and the save succeeded, so true means a saved calculation.
		/// </summary>
		public bool RunCalculation()
		{
			return ShowDialog() == DialogResult.OK;
		}

		/// <summary>
		/// Gibt eine Preiskollektion mit kalkulierten Preisen zurück. Ist der Preis einer Position nicht
		/// kalkuliert, so wird diese nicht zurück gegeben
		/// </summary>
		/// <returns></returns>
		public PositionPreisCollection GetProjectPreisCollection()
		{
			// Rounds each position's two price shares to cents and pushes any rounding difference
			// into the larger share, so the shares add up to the rounded unit price. Example: Lohn
			// 1.005 and Sonstiges 2.005 with unit price 3.01 round to 1.01, 2.01 and 3.01. Their
			// sum 3.02 is 0.01 too high, and because |1.01| < |2.01| Sonstiges becomes 2.00,
			// giving 1.01 + 2.00 = 3.01.
			var preisCol = new PositionPreisCollection();

			// Outside an AVA-linked project no prices are handed back; the caller gets an empty
			// collection.
			if (!_kalkulationData.ProjectFromAva)
				return preisCol;

			foreach (var calcPos in _kalkulationData.Cp)
			{
				// Positions without a calculated unit price are left out instead of being returned
				// as zero.
				if (calcPos.Einheitspreis == 0)
					continue;

				var preis = new CalcPreis(calcPos.PosRef);

				// Preisanteile setzen und auf 2 Kommastellen runden, dabei eventuelle Rundungsdifferenzen ausgleichen
				preis.Mode = PreisanteileMode.ZweiPreisanteile;
				decimal lohn = Math.Round(calcPos.Lohn, 2, MidpointRounding.AwayFromZero);
				decimal sonstiges = Math.Round(calcPos.Sonstiges, 2, MidpointRounding.AwayFromZero);
				decimal einheitspreisCalculated = Math.Round(calcPos.Einheitspreis, 2, MidpointRounding.AwayFromZero);
				decimal roundDiff = (lohn + sonstiges) - einheitspreisCalculated;

				if (roundDiff != 0)
				{
					// The correction is the negation of roundDiff; it goes to the share with the
					// larger absolute value, Lohn on a tie, so the smaller share keeps its rounded
					// value.
					var diffPosition = einheitspreisCalculated - (lohn + sonstiges);

					if (Math.Abs(lohn) >= Math.Abs(sonstiges))
						lohn += diffPosition;
					else
						sonstiges += diffPosition;
				}

				// Zero shares are not set on the price object, so a position with only one kind of
				// cost carries only that share.
				if (lohn != 0)
					preis.SetPreisanteil(1, lohn);
				if (sonstiges != 0)
					preis.SetPreisanteil(2, sonstiges);

				preisCol.Add(preis);
			}

			return preisCol;
		}
		#endregion

		#region Private Functions

		/// <summary>
		/// Builds a fresh KalkulationData from the project's positions with default sheets; it is
		/// used both at construction and by the reset menu.
		/// </summary>
		private void InitData(bool startedFromAva)
		{
			if (DesignMode)
				return;
			_kalkulationData = new KalkulationData { Cp = CalcPositionsCol.InitCalcData(Dc.Project) };
			_kalkulationData.AddDefaultValues();
			_kalkulationData.ProjectFromAva = startedFromAva;

			// Cleared last, after the defaults are added, so a freshly initialised calculation
			// counts as unchanged.
			_kalkulationData.IsDirty = false;
		}

		/// <summary>
		/// Load-time wiring in a fixed order: grid columns first, then the sheet controls without
		/// filling the grid, then the selectors and event hooks, then an optional stored
		/// calculation, and finally the asynchronous handler creation. Being async void, it catches
		/// every exception and shows it in a message box.
		/// </summary>
		private async void FormCalcMain_Load(object sender, EventArgs e)
		{
			try
			{
				if (DesignMode)
					return;

				// Columns must exist before SetDataGridView fills rows, and before the filter hook
				// on the next line can fire.
				InitDataGridViewPositions();

				filterControl.FilterTextChanged += (_, _) => SetDataGridView(_kalkulationData.Cp);

				// false skips the grid fill here; the grid is filled once below, after a stored
				// calculation may have replaced _kalkulationData.
				InitControlData(false);

				SetMenuItems();

				// Als letztes wird die Usersteuerung initialisiert.
				hgSelector.InitControl(Dc);
				hgSelector.InitData(Dc.Project);
				hgSelector.AllowCreateNew = false;
				hgSelector.HgUpdated += HgSelectorOnHgUpdated;

				ogSelector.InitControl(Dc);
				ogSelector.InitData(Dc.Project);
				ogSelector.AllowCreateNew = false;
				ogSelector.IgnoreOgZusammengefasst = true;
				ogSelector.OgUpdated += OgSelectorOnOgUpdated;

				// The edit button and value changes of the K3 combo both go through
				// CancelSaveChangesOnK3, so unsaved K3 edits are offered for saving first.
				comboBoxK3File.EditButtonBeforeClick += ComboBoxK3FileOnEditButtonBeforeClick;
				comboBoxK3File.ValueChanged += ComboBoxK3FileOnValueChanged;

				k2Control.K2ResultChanged += K2ControlOnK2ResultChanged;

				// Event muss nach InitData gehängt werden, da sonst IsDirty auf true gesetzt wird!
				bmControl.UpdateFormMain += UpdateFormMain;

				// This error collector is shared by the calculation load and the remote data load,
				// and its summary is shown once at the end.
				var ae = new AvaError(Properties.Resources.CalcLoadTitle);

				// Eventuell vorhandene Kalkulation laden
				if (_kalkulationData.ProjectFromAva && File.Exists(KalkulationData.GetFilePath(Dc.Project, Dc.IsDeveloperBuild)))
					LoadCalculation(ae);

				SetDataGridView(_kalkulationData.Cp);

				/* Eurobau-Objekt erzeugen */
				_eh = await CreateEurobauHandlerAsync(Dc.ConfigPrg.EbwsLogin, ae);

				// The await can finish after the user has closed the window, so nothing else is
				// touched on a disposed form.
				if (IsDisposed)
					return;

				// Called again now that _eh is known, so the test-access suffix on the import menu
				// matches the handler's Access.
				SetMenuItems();

				/* Daten beziehen */
				var burLbVersion = _eh?.Header == null ? null : _eh.FromLbKenndaten(Dc.Project.SelectedLb);
				if (burLbVersion != null)
					await _eh.LoadData(_eh.Data.DataVersionString, burLbVersion.ToString(), ae);

				ae.ShowReportConfirmationInStatusOrWarning(Dc, toolStripStatusLabel, Properties.Resources.CalcLoadedSuccess, Properties.Resources.CalcLoadedError);
			}
			catch (Exception ex)
			{
				FormUtils.ShowMessageBoxError(ex.Message);
			}
		}

		/// <summary>
		/// Selector changes only matter to the grid filter in FitsFilter, so the grid is rebuilt.
		/// </summary>
		private void HgSelectorOnHgUpdated(object sender, EventArgsTyped<Hauptgruppe> e)
		{
			SetDataGridView(_kalkulationData.Cp);
		}

		private void OgSelectorOnOgUpdated(object sender, EventArgsTyped<Obergruppe> e)
		{
			SetDataGridView(_kalkulationData.Cp);
		}

		/// <summary>
		/// A new K2 result changes values on every sheet, so all controls and the grid are
		/// refreshed.
		/// </summary>
		private void K2ControlOnK2ResultChanged(object sender, EventArgs e)
		{
			ResetControls();
		}

		private void ComboBoxK3FileOnEditButtonBeforeClick(object sender, CancelEventArgs e)
		{
			// Abbrechen, wenn Abbrechen gewählt wird oder Speichern nicht erfolgreich ist.
			e.Cancel = CancelSaveChangesOnK3();
		}

		/// <summary>
		/// Returns true when the caller must stop: the user pressed Cancel, or chose Yes and saving
		/// the current K3 sheet failed. No discards the edits and returns false, as does a K3 sheet
		/// without changes.
		/// </summary>
		private bool CancelSaveChangesOnK3()
		{
			if (!k3Control.IsDirty)
				return false;

			var result = AvaMessageBox.Show(Properties.Resources.FormCalcMain_QSaveK3Sheet, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

			if (result == DialogResult.Cancel)
				return true;

			return result == DialogResult.Yes && !FileHandler.SaveK3File(Dc, _kalkulationData.SelectedK3, toolStripStatusLabel);
		}

		/// <summary>
		/// Setzt alle Formular-Controls anhand der Kalkulationsdaten zurück
		/// </summary>
		private void ResetControls()
		{
			k2Control.UpdateContent();
			k3Control.UpdateControl();
			k4Control.UpdateContent();
			k6Control.UpdateContent();
			bmControl.UpdateControl();
			SetDataGridView(_kalkulationData.Cp);
		}

		/// <summary>
		/// Initialisiert/aktualisiert alle Controls anhand des Argumentes
		/// </summary>
		private void InitControlData(bool setDgv = true)
		{
			// Daten an Formular binden
			if (setDgv)
				SetDataGridView(_kalkulationData.Cp);

			// Controls initialisieren
			k2Control.InitControl(Dc, _kalkulationData, toolStripStatusLabel);

			k3Control.InitControl(Dc, _kalkulationData);

			comboBoxK3File.ShowEmpty = false;
			// The combo gets a K3 file manager built on the current data and preselects
			// SelectedK3; the same call is repeated wherever the K3 collection or selection
			// changes.
			comboBoxK3File.InitializeComboBox(new FormK3FileManager(Dc, _kalkulationData, _kalkulationData.SelectedK3), true, new ComponentResourceManager(typeof(FormCalcMain)).GetString("ManageK3"), _kalkulationData.SelectedK3);

			k4Control.InitControl(Dc, _kalkulationData);

			bmControl.InitControl(Dc, _kalkulationData);

			k6Control.InitControl(Dc, _kalkulationData);

			// Must follow InitControl so the K3 control shows the same sheet the combo has just
			// selected.
			k3Control.SetData(_kalkulationData.SelectedK3);
		}

		/// <summary>
		/// Lädt die Kalkulationsdaten aus der Kalkulationsdatei.
		/// </summary>
		/// <param name="ae"></param>
		/// <param name="filePath"></param>
		/// <returns></returns>
		private bool LoadCalculation(AvaError ae, string filePath = null)
		{
			// Gesamte Kalkulation wird mit temporärem KalkulationData-Objekt geladen, weil die Kalkulation nochmals in die aktuell
			// verwendeten Positionen gebunden werden muss
			var tempKalkulationData = _kalkulationData;
			// Passed by ref, so LoadCalcFile may hand back a different object; tempKalkulationData
			// only starts out as the current one.
			if (!FileHandler.LoadCalcFile(filePath ?? KalkulationData.GetFilePath(Dc.Project, Dc.IsDeveloperBuild), ref tempKalkulationData, ae))
				return false;

			// Hatte _kalkulationData eine Verknüpfung mit AVA, auch beim Temp-Objekt die Verknüpfung setzen
			tempKalkulationData.ProjectFromAva = _kalkulationData.ProjectFromAva;

			// Neue K7-Col erstellen und aus den Kalkulationsdaten aktualisieren
			tempKalkulationData.Cp = CalcPositionsCol.InitCalcData(Dc.Project);
			tempKalkulationData.Cp.UpdateFromCalcData(tempKalkulationData, ae);

			// The swap happens only after the positions are rebuilt, so no control ever sees a
			// half-loaded calculation.
			_kalkulationData = tempKalkulationData;

			// Formular- (und K2-) Controls initialisieren
			InitControlData();

			ResetControls();

			// Cleared last, after the controls are refreshed, so the freshly loaded state counts
			// as unchanged.
			tempKalkulationData.IsDirty = false;

			return true;
		}

		/// <summary>
		/// Öffnet bzw. aktualisiert die Langtextansicht der gewählten Zeile
		/// </summary>
		/// <param name="onlyUpdate"></param>
		private void CallFormLangtext(bool onlyUpdate)
		{
			if (!onlyUpdate)
			{
				if (_formLt == null || _formLt.IsDisposed)
				{
					_formLt = new FormLangtextView(Dc, Dc.Project, this);
					_formLt.SendNavKey += FormLtOnSendNavKey;
				}
			}

			if (_formLt != null && !_formLt.IsDisposed)
			{
				_formLt.Show();

				var pos = GetPosition();

				// With no selected position a null position and content id 0 are passed.
				_formLt.SetLangtextView(pos, true, null, pos != null ? pos.ContentId : 0, ContentOrigin.Normal);

				// While a cell is being edited the window is not brought to front.
				if (!dataGridViewPositions.IsCurrentCellInEditMode)
				{
					// langtext already open, then it does not render by itself anymore => explicit BringToFront
					_formLt.BringToFront();
				}
			}
			else
			{
				dataGridViewPositions.Focus();
			}
		}

		/// <summary>
		/// Navigation keys pressed in the long-text window are forwarded to the grid, so the
		/// selection moves and SelectionChanged updates the text.
		/// </summary>
		private void FormLtOnSendNavKey(object sender, EventArgsTyped<Keys> e)
		{
			dataGridViewPositions.SendKey(e.Value);
		}

		/// <summary>
		/// Setzt je nach aktuellen Modul die Menuoptionen
		/// </summary>
		private void SetMenuItems()
		{
			// Anpassen des Import-Buttons falls Testzugang freigeschaltet.
			if (_eh?.Access == EurobauHandler.EurobauAccess.Demo)
			{
				// Nochmal prüfen, damit dies nicht mehrmals hintereinander angehängt wird.
				if (menuDateiImportEurobau.Text != null && !menuDateiImportEurobau.Text.Contains(Properties.Resources.FormCalcMain_SuffixTestAccess))
					menuDateiImportEurobau.Text += Properties.Resources.FormCalcMain_SuffixTestAccess;
			}
			else
			{
				if (menuDateiImportEurobau.Text != null && menuDateiImportEurobau.Text.Contains(Properties.Resources.FormCalcMain_SuffixTestAccess))
					menuDateiImportEurobau.Text = menuDateiImportEurobau.Text.Replace(Properties.Resources.FormCalcMain_SuffixTestAccess, "");
			}

			// Default: alle ausblenden
			SetMenuK7(false);
			SetMenuK2(false);
			SetMenuK3(false);
			SetMenuK4(false);
			SetMenuK6(false);
			SetMenuBm(false);

			switch (_module)
			{

				case CalcModule.K7Main:
					SetMenuK7(true);
					// An AVA-linked project loads its calculation file automatically, so the
					// manual load item stays hidden for it.
					if (_kalkulationData.ProjectFromAva)
						menuDateiCalcLoad.Visible = false;
					break;
				case CalcModule.K2:
					SetMenuK2(true);
					break;
				case CalcModule.K3:
					SetMenuK3(true);
					break;
				case CalcModule.K4:
					SetMenuK4(true);
					break;
				case CalcModule.K6:
					SetMenuK6(true);
					break;
				case CalcModule.Bm:
					SetMenuBm(true);
					break;
			}
		}

		/// <summary>
		/// The quick import item is shown and hidden together with the K7 items, so it is only
		/// offered on the positions tab.
		/// </summary>
		private void SetMenuK7(bool set)
		{
			menuDateiCalcNew.Visible = set;
			menuDateiCalcLoad.Visible = set;
			menuDateiEinfuegenEurobauSchnellimport.Visible = set;
		}

		private void SetMenuK2(bool set)
		{
			menuDateiK2New.Visible = set;
			menuDateiK2Load.Visible = set;
			menuDateiK2Save.Visible = set;
		}

		private void SetMenuK3(bool set)
		{
			menuDateiK3New.Visible = set;
			menuDateiK3Load.Visible = set;
			menuDateiK3Save.Visible = set;
		}

		private void SetMenuK4(bool set)
		{
			menuDateiK4New.Visible = set;
			menuDateiK4Load.Visible = set;
			menuDateiK4Save.Visible = set;
		}

		private void SetMenuK6(bool set)
		{
			menuDateiK6New.Visible = set;
			menuDateiK6Load.Visible = set;
			menuDateiK6Save.Visible = set;
		}

		private void SetMenuBm(bool set)
		{
			menuDateiBmNew.Visible = set;
			menuDateiBmLoad.Visible = set;
			menuDateiBmSave.Visible = set;
		}

		#endregion

		#region Menu

		#region Datei Menu

		/// <summary>
		/// Asks before throwing away unsaved changes, then replaces the whole calculation with
		/// defaults and keeps the AVA link flag.
		/// </summary>
		private void menuDateiKalkulationNew_Click(object sender, EventArgs e)
		{
			if (_kalkulationData.IsDirty)
			{
				if (AvaMessageBox.Show(Properties.Resources.FormCalcMain_ConfirmDiscardCurrentCalculation, ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel,
										MessageBoxIcon.Question) ==
					DialogResult.Cancel)
					return;
			}

			InitData(_kalkulationData.ProjectFromAva);
			// The reset counts as a change that still has to be saved, unlike the clean state
			// InitData leaves.
			_kalkulationData.IsDirty = true;

			// A new _kalkulationData object was created, so all controls must be rebound before
			// they are refreshed.
			InitControlData();

			ResetControls();

			toolStripStatusLabel.Text = Properties.Resources.CalculationNewlyInitialized;
		}

		/// <summary>
		/// Reads an external calculation file into _importedKalkulationDataSydanix and imports all
		/// of its K7 sheets into the current calculation. The count stays 0 when the dialog is
		/// cancelled or the file fails to load. The progress window is shown before the file dialog
		/// and closed on every path, including the catch.
		/// </summary>
		private async void menuDateiEinfuegenSydanixSchnellimport_Click(object sender, EventArgs e)
		{
			try
			{
				var ae = new AvaError("K7-Importieren");

				// Only one bulk import at a time. _lopK7 doubles as the running flag and is reset
				// once the import has finished or failed.
				if (_lopK7 != null)
					return;

				_lopK7 = new LengthyOperation(Dc, ae);
				_lopK7.Show();

				var ofd = new OpenFileDialog
				{
					Filter = Properties.Resources.FormCalcMain_FileFilterAcd,
					Title = Properties.Resources.FormCalcMain_AcdLoadTitle,
					InitialDirectory = Globals.PathProjects
				};

				var cnt = 0;
				if (ofd.ShowDialog() == DialogResult.OK)
				{
					// Kalkulationsdatei laden
					var fileHandlerResult = FileHandler.LoadCalcFile(ofd.FileName, ref _importedKalkulationDataSydanix, ae);

					if (fileHandlerResult)
					{
						// Neue K7-Col erstellen
						_importedKalkulationDataSydanix.Cp = CalcPositionsCol.InitPositionsColFromCalcData(_importedKalkulationDataSydanix);
					}

					ae.ShowReportMessages(Dc, Properties.Resources.CalcLoadedSuccess, Properties.Resources.CalcLoadedError);

					if (fileHandlerResult)
						cnt = await LogicImport.ImportAllK7FromAbis(Dc, _kalkulationData, _importedKalkulationDataSydanix, false, ae);
				}

				_lopK7.Close();
				_lopK7 = null;

				// The message reports how many K7 sheets were imported, for example 0 when the
				// dialog was cancelled.
				ae.ShowReportConfirmationInStatusOrWarning(Dc, toolStripStatusLabel, string.Format(Properties.Resources.FormCalcMain_XK7SheetsImportedSuccessfully, cnt), "Fehler beim Import von K7");

				// Form aktualisieren
				UpdateFormMain(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				_lopK7?.Close();
				_lopK7 = null;
				FormUtils.ShowMessageBoxError(ex.Message);
			}
		}

		/// <summary>
		/// The target is taken from the grid selection when the menu is used and is captured by the
		/// lambda, so later selection changes in the grid do not redirect the import.
		/// </summary>
		private void menuDateiEinfuegenSydanixSelektiverImport_Click(object sender, EventArgs e)
		{
			var target = GetPosition();
			if (!IsValidImportTarget(target))
				return;

			using var form = new FormK7Import(Dc, _eh, _kalkulationData, _importedKalkulationDataSydanix);
			form.SetTargetPosition(target, new AvaError("K7-Import Zielposition"));

			form.K7LinesSelectedForImport += (source, args) => FormImportOnK7LinesSelectedForImport(source, args, target);
			form.ShowDialog();
			// Keeps whatever file the import dialog loaded, so a later selective or quick import
			// can reuse it.
			_importedKalkulationDataSydanix = form.ImportedData;
		}

		/// <summary>
		/// Inserts the chosen calculation lines into the target's K7 sheet, creating one if the
		/// position has none yet. The target is checked again because the calculation can change
		/// while the dialog is open.
		/// </summary>
		private void FormImportOnK7LinesSelectedForImport(object sender, CalcImportEventArgs e, Position target)
		{
			if (!IsValidImportTarget(target))
				return;

			var selCalcLines = new List<CalcLine>();
			foreach (var item in e.SelectedItems)
			{
				// Only CalcLine items are taken; other selected items are ignored, and nothing
				// happens when none remain.
				if (item is CalcLine calcLine)
					selCalcLines.Add(calcLine);
			}

			if (selCalcLines.Count > 0)
			{
				var ae = new AvaError("K7-Zeilen einfügen");

				// Handelt es sich bei der aktuellen Position um bereits kalkulierte Position?
				var k7 = _kalkulationData.K7Col.Contains(target.PosIndex) ? _kalkulationData.K7Col[target.PosIndex] : null;

				// Wenn nicht, wird eine neue Position angeleget
				var k7Line = k7 ?? new K7Data();

				// Initialisiert die Positionsinformationen für die neue Position
				if (k7 == null)
					k7Line.InitPosInfo(target, Dc.Config.Mro);

				k7Line.InsertSelectedCalcLines(selCalcLines, _kalkulationData, e.K7InsertMode, ae);

				// A new sheet joins K7Col only when inserting raised no errors, and the index is
				// rebuilt after the add; an existing sheet is changed in place either way.
				if (k7 == null && ae.IsSuccessful())
				{
					_kalkulationData.K7Col.Add(k7Line);
					_kalkulationData.K7Col.UpdateIndex();
				}

				ae.ShowReportMessages(Dc, "K7-Zeilen erfolgreich eingefügt", "Fehler beim Einfügen der K7-Zeilen");

				UpdateFormMain(sender, e);
			}
		}

		/// <summary>
		/// Requires a handler with a Header and an Access other than None. Only then is the import
		/// dialog opened for the selected, calculable position.
		/// </summary>
		private void menuDateiImportSelektiv_Click(object sender, EventArgs e)
		{
			if (_eh?.Header == null || _eh.Access == EurobauHandler.EurobauAccess.None)
			{
				var res = new ComponentResourceManager(typeof(FormCalcMain));
				FormUtils.ShowMessageBoxWarning(res.GetString("EurobauUnavailable"));
				return;
			}

			using var formImport = new FormEurobauImport(Dc, _eh, _kalkulationData, FormEurobauImport.Mode.K7Import);

			var target = GetPosition();
			if (!IsValidImportTarget(target))
				return;

			var ae = new AvaError("Kalkulationszeilen für Positionen finden");
			formImport.GetK7Pos(target, ae);
			if (!ae.ShowReportWhenError(Dc, "Fehler beim Laden der Kalkulationszeilen von eurobau.com", false))
				return;

			// Event-Subscription erst NACH dem Online-Datenabruf, denn dieser erzeugt das Ereignis auch!
			formImport.CalcImport += (source, args) => FormEurobauImportOnCalcImport(source, args, target);
			formImport.ShowDialog();
		}

		/// <summary>
		/// Accepts a position only if the calculation has an entry for its PosIndex, that entry is
		/// calculable and it still refers to this very Position object; otherwise it shows the
		/// warning itself, so callers just return.
		/// </summary>
		private bool IsValidImportTarget(Position target)
		{
			if (target != null && _kalkulationData.Cp.Contains(target.PosIndex) && _kalkulationData.Cp[target.PosIndex].IsCalcAble && _kalkulationData.Cp[target.PosIndex].PosRef == target)
				return true;

			var res = new ComponentResourceManager(typeof(FormCalcMain));
			FormUtils.ShowMessageBoxWarning(res.GetString("InvalidImportTarget"));

			return false;
		}

		/// <summary>
		/// Handles only the K7 import function. It gathers the chosen rows and, for AI suggestions,
		/// asks about unit mismatches. It also confirms replacing an existing sheet, builds a
		/// K7Data from the rows and inserts its lines into the target's sheet.
		/// </summary>
		private void FormEurobauImportOnCalcImport(object sender, CalcImportEventArgs e, Position target)
		{
			if (!IsValidImportTarget(target))
				return;

			if (e.Function == ImportFunction.EurobauK7)
			{
				var items = new EurobauKalkulationszeilenCol();

				foreach (var item in e.SelectedItems)
				{
					if (item is EurobauKalkulationszeilen calcLine)
						items.Add(calcLine);
				}

				if (items.Count == 0)
					return;

				// Wenn KI-Vorschlag, dann prüfe, ob die Zielposition und der Kalk-Datensatz die gleiche Einheit haben
				if (e.FromAiSuggestion)
				{
					// When no unit list is given, the single SourceUnit is checked instead.
					var sourceUnitsToCheck = e.SourceUnits.Count > 0
						? e.SourceUnits
						: new List<string> { e.SourceUnit };

					// Each distinct unit, ignoring case, is normalised through EinheitClass and
					// compared case-insensitively with the target's unit. One No answer aborts the
					// whole import.
					foreach (var sourceUnit in sourceUnitsToCheck.Distinct(StringComparer.OrdinalIgnoreCase))
					{
						var targetEinheit = new EinheitClass(sourceUnit?.Trim() ?? "").ToString();
						if (!string.Equals(targetEinheit, target.Einheit?.ToString(), StringComparison.OrdinalIgnoreCase)
							&& AvaMessageBox.Show(string.Format(new ComponentResourceManager(typeof(FormCalcMain)).GetString("AiUnitMismatch"), sourceUnit, target.Einheit), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
							return;
					}
				}

				var k7 = _kalkulationData.K7Col.Contains(target.PosIndex) ? _kalkulationData.K7Col[target.PosIndex] : null;

				// Confirmation is needed only when replacing an existing sheet; appending or
				// creating a new sheet goes ahead without asking.
				if (k7 != null && e.K7InsertMode == K7InsertMode.Replace && DialogResult.No == AvaMessageBox.Show(Properties.Resources.FormCalcMain_OnCalcImportQShouldReplacePositionCalcByImportedCalc, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
					return;

				var pos = target;
				var ae = new AvaError("K7-Importieren");
				// This temporary K7Data only turns the selected rows into calculation lines for
				// the target; its Calc lines are then inserted into the real sheet.
				var data = new K7Data(Dc, _eh, _kalkulationData, items, pos, ae);

				if (!ae.ShowReportWhenError(Dc, "Fehler beim Import der Kalkulationszeilen", false))
					return;

				if (k7 == null)
					k7 = new K7Data();
				// Unlike the Sydanix insert path, position info is set again even for an existing
				// sheet.
				k7.InitPosInfo(pos, Dc.Config.Mro);
				k7.InsertSelectedCalcLines(data.Calc.ToList(), _kalkulationData, e.K7InsertMode, ae);

				// Der K7-Kalkulationszeilenblock wird der K7-Collection hinzugefügt
				_kalkulationData.K7Col[k7.Index] = k7;

				ae.ShowReportMessages(Dc, "Kalkulationszeilen erfolgreich importiert", "Fehler beim Import von den Kalkulationszeilen");

				UpdateFormMain(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Imports K7 sheets for all positions through the handler, guarded by _lopK7 the same way
		/// as the file-based quick import. The result count goes to the status line, and the form
		/// is refreshed afterwards.
		/// </summary>
		private async void menuDateiImportEurobauAllesK7_Click(object sender, EventArgs e)
		{
			try
			{
				var ae = new AvaError("K7-Importieren");

				if (_lopK7 != null)
					return;

				_lopK7 = new LengthyOperation(Dc, ae);
				_lopK7.Show();

				int cnt = await LogicImport.ImportAllK7FromEurobau(Dc, _eh, _kalkulationData, ae);

				_lopK7.Close();
				_lopK7 = null;

				ae.ShowReportConfirmationInStatusOrWarning(Dc, toolStripStatusLabel, string.Format(Properties.Resources.FormCalcMain_XK7SheetsImportedSuccessfully, cnt), "Fehler beim Import von K7");

				// Form aktualisieren
				UpdateFormMain(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				_lopK7?.Close();
				_lopK7 = null;
				FormUtils.ShowMessageBoxError(ex.Message);
			}
		}

		/// <summary>
		/// Loads the project's calculation file again, after asking if there are unsaved changes;
		/// success or failure is reported through ae.
		/// </summary>
		private void menuDateiKalkulationLoad_Click(object sender, EventArgs e)
		{
			if (_kalkulationData.IsDirty)
			{
				if (AvaMessageBox.Show(Properties.Resources.FormCalcMain_QConfirmLoadCalcDespiteContentExists, ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel,
						MessageBoxIcon.Warning) == DialogResult.Cancel)
					return;
			}

			var ae = new AvaError(Properties.Resources.CalcLoadTitle);

			LoadCalculation(ae);

			ae.ShowReportConfirmationInStatusOrWarning(Dc, toolStripStatusLabel, Properties.Resources.CalcLoadedSuccess, Properties.Resources.CalcLoadedError);
		}

		private void menuDateiKalkulationSave_Click(object sender, EventArgs e)
		{
			FileHandler.SaveCalcFile(Dc, _kalkulationData, toolStripStatusLabel);
		}

		/// <summary>
		/// Replaces K2 with an empty sheet after confirming when the old one has content, then
		/// relinks all sheets including K2 and refreshes every control, because K2 values reach all
		/// other sheets.
		/// </summary>
		private void menuDateiK2New_Click(object sender, EventArgs e)
		{
			if (!_kalkulationData.K2.IsEmpty())
			{
				if (AvaMessageBox.Show(Properties.Resources.FormCalcMain_QConfirmCreateNewEmptyK2DespiteContentExists, ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
					return;
			}

			_kalkulationData.K2 = new K2Data();

			var ae = new AvaError(Properties.Resources.FormCalcMain_UpdateK2References);
			RefreshSheetReferences(ae);

			ResetControls();

			ae.ShowReportConfirmationInStatusOrWarning(Dc, toolStripStatusLabel, Properties.Resources.FormCalcMain_K2SheetInitialized, "");
		}

		private void menuDateiK2Load_Click(object sender, EventArgs e)
		{
			if (!_kalkulationData.K2.IsEmpty())
			{
				if (AvaMessageBox.Show(Properties.Resources.FormCalcMain_QConfirmLoadK2DespiteContentExists, ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
					return;
			}

			if (FileHandler.LoadK2File(Dc, _kalkulationData, toolStripStatusLabel))
			{
				var ae = new AvaError(Properties.Resources.FormCalcMain_UpdateK2References);
				// false skips the K2 reference refresh for a loaded K2; only the Bm references and
				// calculation rebinding run.
				RefreshSheetReferences(ae, false);

				ResetControls();

				ae.ShowReportWhenError(Dc, ae.Title, false);
			}
		}

		private void menuDateiK2Save_Click(object sender, EventArgs e)
		{
			FileHandler.SaveK2File(Dc, _kalkulationData, toolStripStatusLabel);
		}

		/// <summary>
		/// Always asks, even for empty data. It empties the K3 collection, adds the default K3
		/// entries, relinks the sheets and shows the new selection.
		/// </summary>
		private void menuDateiK3New_Click(object sender, EventArgs e)
		{
			var res = AvaMessageBox.Show(Properties.Resources.FormCalcMain_ConfrimResetK3, ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

			if (res == DialogResult.Cancel)
				return;

			// Alle Personaldaten löschen, dann K3-Col initialisieren
			_kalkulationData.K3Col.Clear();
			_kalkulationData.AddDefaultValuesK3();

			RefreshSheetReferences();

			// SetData wählt _Data als Datenobjekt im Control, muss conform mit der ComboBox gehen
			k3Control.SetData(_kalkulationData.SelectedK3);
			k3Control.UpdateControl();
			toolStripStatusLabel.Text = Properties.Resources.FormCalcMain_K3ColInitialized;
		}

		/// <summary>
		/// Unsaved K3 edits are handled first. Several files may be chosen, and each loaded K3
		/// sheet gets its own FormK3Load dialog, shown modally one after another.
		/// </summary>
		private void menuDateiK3Load_Click(object sender, EventArgs e)
		{
			if (CancelSaveChangesOnK3())
				return;

			using var loadDialog = new OpenFileDialog();

			loadDialog.Title = Properties.Resources.K3LoadTitle;
			loadDialog.Filter = Properties.Resources.FileFilter_K3;
			loadDialog.InitialDirectory = KalkGlobals.PathCalcK3;
			loadDialog.FileName = "";
			loadDialog.Multiselect = true;

			if (loadDialog.ShowDialog() == DialogResult.OK)
			{
				var k3Cols = FileHandler.LoadK3Files(loadDialog.FileNames, _kalkulationData, Dc, toolStripStatusLabel);
				foreach (var k3 in k3Cols)
				{
					var form = new FormK3Load(Dc, _kalkulationData, k3);
					form.SelectedK3Updated += FormK3LoadOnSelectedK3Updated;
					form.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Raised by FormK3Load when it changes the selection; the combo is rebuilt so it lists the
		/// new sheets and shows the selected one.
		/// </summary>
		private void FormK3LoadOnSelectedK3Updated(object sender, EventArgs e)
		{
			comboBoxK3File.ShowEmpty = false;
			comboBoxK3File.InitializeComboBox(new FormK3FileManager(Dc, _kalkulationData, _kalkulationData.SelectedK3), true, new ComponentResourceManager(typeof(FormCalcMain)).GetString("ManageK3"), _kalkulationData.SelectedK3);
			k3Control.SetData(_kalkulationData.SelectedK3);
			k3Control.UpdateControl();
		}

		private void menuDateiK3Save_Click(object sender, EventArgs e)
		{
			FileHandler.SaveK3File(Dc, _kalkulationData.SelectedK3, toolStripStatusLabel);
		}

		/// <summary>
		/// Same pattern for K4, K6 and Bm below: confirm when the sheet has content, replace it
		/// with an empty one, relink the sheets, refresh only that sheet's control.
		/// </summary>
		private void menuDateiK4New_Click(object sender, EventArgs e)
		{
			if (!_kalkulationData.K4.IsEmpty())
			{
				if (AvaMessageBox.Show(Properties.Resources.FormCalcMain_QConfirmCreateNewEmptyK4DespiteContentExists, ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
					return;
			}

			_kalkulationData.K4 = new K4Data();

			RefreshSheetReferences();

			k4Control.UpdateContent();
			toolStripStatusLabel.Text = Properties.Resources.FormCalcMain_K4SheetInitialized;
		}

		private void menuDateiK4Load_Click(object sender, EventArgs e)
		{
			if (!_kalkulationData.K4.IsEmpty())
			{
				if (AvaMessageBox.Show(Properties.Resources.FormCalcMain_QConfirmLoadK4DespiteContentExists, ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
					return;
			}

			// The control is refreshed only when the file actually loaded; FileHandler reports to
			// the status label either way.
			if (FileHandler.LoadK4File(Dc, _kalkulationData, toolStripStatusLabel))
				k4Control.UpdateContent();
		}

		private void menuDateiK4Save_Click(object sender, EventArgs e)
		{
			FileHandler.SaveK4File(Dc, _kalkulationData, toolStripStatusLabel);
		}

		private void menuDateiK6New_Click(object sender, EventArgs e)
		{
			if (!_kalkulationData.K6.IsEmpty())
			{
				var res = new ComponentResourceManager(typeof(FormCalcMain));
				if (AvaMessageBox.Show(res.GetString("ConfirmNewK6"), ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
					return;
			}

			_kalkulationData.K6 = new K6Data();

			RefreshSheetReferences();

			k6Control.UpdateContent();
			toolStripStatusLabel.Text = Properties.Resources.FormCalcMain_K6SheetInitialized;
		}

		private void menuDateiK6Load_Click(object sender, EventArgs e)
		{
			if (!_kalkulationData.K6.IsEmpty())
			{
				if (AvaMessageBox.Show(Properties.Resources.FormCalcMain_QConfirmLoadK6DespiteContentExists, ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
					return;
			}

			if (FileHandler.LoadK6File(Dc, _kalkulationData, toolStripStatusLabel))
				k6Control.UpdateContent();
		}

		private void menuDateiK6Save_Click(object sender, EventArgs e)
		{
			FileHandler.SaveK6File(Dc, _kalkulationData, toolStripStatusLabel);
		}

		private void menuDateiBmNew_Click(object sender, EventArgs e)
		{
			if (!_kalkulationData.Bm.IsEmpty())
			{
				if (AvaMessageBox.Show(Properties.Resources.FormCalcMain_QConfirmCreateNewEmptyBmDespiteContentExists, ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
					return;
			}

			_kalkulationData.Bm = new BmData();

			RefreshSheetReferences();

			bmControl.UpdateControl();
			toolStripStatusLabel.Text = Properties.Resources.FormCalcMain_BmColInitalized;
		}

		private void menuDateiBmLoad_Click(object sender, EventArgs e)
		{
			if (!_kalkulationData.Bm.IsEmpty())
			{
				if (AvaMessageBox.Show(Properties.Resources.FormCalcMain_QConfirmLoadBmDespiteContentExists, ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
					return;
			}

			if (FileHandler.LoadBmFile(Dc, _kalkulationData, toolStripStatusLabel))
			{
				// First refresh all controls, because they also refer to the bm values
				RefreshLoadedBmControls();
			}
		}

		/// <summary>
		/// A loaded Bm collection feeds every sheet, so all controls are refreshed. SelectedK3 is
		/// repaired first: if it is null or no longer in K3Col, it becomes the first entry, or null
		/// when K3Col is empty.
		/// </summary>
		private void RefreshLoadedBmControls()
		{
			bmControl.UpdateControl();
			k2Control.UpdateContent();

			// Update SelectedK3
			if (_kalkulationData.SelectedK3 == null || !_kalkulationData.K3Col.ContainsValue(_kalkulationData.SelectedK3))
				_kalkulationData.SelectedK3 = _kalkulationData.K3Col.FirstOrDefault();

			comboBoxK3File.ShowEmpty = false;
			comboBoxK3File.InitializeComboBox(new FormK3FileManager(Dc, _kalkulationData, _kalkulationData.SelectedK3), true, new ComponentResourceManager(typeof(FormCalcMain)).GetString("ManageK3"), _kalkulationData.SelectedK3);
			k3Control.SetData(_kalkulationData.SelectedK3);
			k3Control.UpdateControl();

			// K4 + K6 Update
			k4Control.UpdateContent();
			k6Control.UpdateContent();

			SetDataGridView(_kalkulationData.Cp);
		}

		private void menuDateiBmSave_Click(object sender, EventArgs e)
		{
			FileHandler.SaveBmFile(Dc, _kalkulationData, toolStripStatusLabel);
		}

		/// <summary>
		/// The dialog edits settings on the current data; menus are re-evaluated only after OK.
		/// </summary>
		private void menuBearbeitenEinstellungen_Click(object sender, EventArgs e)
		{
			var formCalcOptions = new FormCalcOptions(Dc, _kalkulationData);

			if (formCalcOptions.ShowDialog() == DialogResult.OK)
				SetMenuItems();
		}

		/// <summary>
		/// The K2, K3, K4 and K6 print entries differ only in the print configuration passed along.
		/// </summary>
		private void menuDruckenK2_Click(object sender, EventArgs e)
		{
			var optionForm = new FormPrintOptions(Dc, _kalkulationData, Dc.Config.DpKalkulationKalkulationK2);
			optionForm.ShowDialog();
		}

		private void menuDruckenK3_Click(object sender, EventArgs e)
		{
			var optionForm = new FormPrintOptions(Dc, _kalkulationData, Dc.Config.DpKalkulationKalkulationK3);
			optionForm.ShowDialog();
		}

		private void menuDruckenK4_Click(object sender, EventArgs e)
		{
			var optionForm = new FormPrintOptions(Dc, _kalkulationData, Dc.Config.DpKalkulationKalkulationK4);
			optionForm.ShowDialog();
		}

		private void menuDruckenK6_Click(object sender, EventArgs e)
		{
			var optionForm = new FormPrintOptions(Dc, _kalkulationData, Dc.Config.DpKalkulationKalkulationK6);
			optionForm.ShowDialog();
		}

		/// <summary>
		/// Collects the K7 sheets of all selected grid rows by the hidden PosIndex column. Rows
		/// whose position has no sheet are skipped, and a warning is shown when none remain.
		/// </summary>
		private void menuDruckenAllK7_Click(object sender, EventArgs e)
		{
			var colAllSelectedK7 = new K7DataCol();
			foreach (DataGridViewRow row in dataGridViewPositions.SelectedRowsMulti)
			{
				string id = row.Cells["PosIndex"].Value.ToString();
				if(_kalkulationData.K7Col.Contains(id))
					colAllSelectedK7.Add(_kalkulationData.K7Col[id]);
			}
			if (colAllSelectedK7.Count == 0)
			{
				FormUtils.ShowMessageBoxWarning("Keine Zeilen mit vorhandenen K7 ausgewählt!");
				return;
			}


			var optionForm = new FormK7PrintProtokoll(Dc, colAllSelectedK7, Dc.Config.DpKalkulationKalkulationK7, _kalkulationData.PrintHeader);
			optionForm.ShowDialog();
		}

		/// <summary>
		/// Templateinitialisierung und Vorbelegung der Dgv-Spaltenüberschriften (K7)
		/// </summary>
		private void InitDataGridViewPositions()
		{
			dataGridViewPositions.InitDataTable(Dc.ConfigPrg.UiP);

			dataGridViewPositions.InitDataColumns(
			"PosIndex",
			"CalcAble",
			"Typ",
			"Position",
			"Stichwort",
			"K7",
			"Menge".AsDecimal(),
			"Einheit",
			"Lohn".AsDecimal(),
			"Sonstiges".AsDecimal(),
			"Einheitspreis".AsDecimal(),
			"Positionspreis".AsDecimal());

			dataGridViewPositions.SetHiddenColumn("PosIndex");
			dataGridViewPositions.SetHiddenColumn("CalcAble");
			dataGridViewPositions.SetHiddenColumn("Typ");

			dataGridViewPositions.SetColumn("Position", Properties.Resources.FormCalcMain_ColPosition, AvaDataType.OText, 90, false, true, true, false);
			dataGridViewPositions.SetColumn("Stichwort", Properties.Resources.FormCalcMain_ColStichwort, AvaDataType.OText, 90, true, true, true, false);
			dataGridViewPositions.SetColumn("K7", Properties.Resources.FormCalcMain_ColK7, AvaDataType.OText, 35, false, true, true, false);
			dataGridViewPositions.SetColumnNumber("Menge", Properties.Resources.FormCalcMain_ColMenge, AvaDataType.Number3, 12, true, DataGridViewContentAlignment.MiddleRight, true, false);
			dataGridViewPositions.SetColumn("Einheit", Properties.Resources.FormCalcMain_ColEinheit, AvaDataType.OText, 60, false, true, true, false);
			dataGridViewPositions.SetColumnNumber("Lohn", Properties.Resources.FormCalcMain_ColLohn, AvaDataType.Euro, 12, true, DataGridViewContentAlignment.MiddleRight, true, false);
			dataGridViewPositions.SetColumnNumber("Sonstiges", Properties.Resources.FormCalcMain_ColSonstiges, AvaDataType.Euro, 12, true, DataGridViewContentAlignment.MiddleRight, true, false);
			dataGridViewPositions.SetColumnNumber("Einheitspreis", Properties.Resources.FormCalcMain_ColEinheitspreis, AvaDataType.Euro, 12, true, DataGridViewContentAlignment.MiddleRight, true, false);
			dataGridViewPositions.SetColumnNumber("Positionspreis", Properties.Resources.FormCalcMain_ColPositionspreis, AvaDataType.Euro, 14, true, DataGridViewContentAlignment.MiddleRight, true, false);

			// Multi-selection is keyed by PosIndex, which is what SelectedRowsMulti and
			// SelectedIndex hand back.
			dataGridViewPositions.SetMultiSelect("PosIndex", true);
			dataGridViewPositions.SetDgvFormatRules("Typ", Dc.ConfigPrg.UiP.GridFormattingHeadline);
			// Rows marked "N" by SetRow, which are positions that cannot be calculated, are drawn
			// in dark gray.
			dataGridViewPositions.SetDgvFormatRules("CalcAble", new AvaDgvCellFormattingSettingsCollection() { new("N", Color.DarkGray) });
		}

		/// <summary>
		/// Dgv-Spezifische Funktion zur Aktualisierung des K7-Blattes
		/// </summary>
		/// <param name="positions"></param>
		private void SetDataGridView(CalcPositionsCol positions)
		{
			var state = dataGridViewPositions.StoreUserState(AvaDataGridUserState.RMode.RowIndexOrder);

			dataGridViewPositions.DataTable!.Rows.Clear();
			// BeginLoadData and EndLoadData bracket the bulk add so the table is updated once
			// instead of per row.
			dataGridViewPositions.DataTable.BeginLoadData();
			foreach (var cp in positions)
			{
				if (FitsFilter(cp))
				{
					var dr = dataGridViewPositions.DataTable.NewRow();
					SetRow(dr, cp);
					dataGridViewPositions.DataTable.Rows.Add(dr);
				}
			}
			dataGridViewPositions.DataTable.EndLoadData();

			// Jede einzelne Zelle neu formatieren
			dataGridViewPositions.PerformFormat();

			dataGridViewPositions.RestoreUserState(state);

			UpdateInfoBox();
		}

		/// <summary>
		/// Rows for positions that cannot be calculated get only their identifying texts; the price
		/// cells stay unset and therefore show empty.
		/// </summary>
		private static void SetRow(DataRow dr, CalcPosition pos)
		{
			dr["PosIndex"] = pos.PosRef.PosIndex;
			dr["CalcAble"] = pos.IsCalcAble ? "" : "N";
			dr["Typ"] = pos.PosRef.Typ;
			dr["Position"] = pos.PosNumber;
			dr["Stichwort"] = pos.Stichwort;
			if (pos.IsCalcAble)
			{
				// Marks with ✓ whether the position already has a K7 sheet and with X when not.
				dr["K7"] = pos.K7Exists ? "✓" : "X";
				dr["Menge"] = pos.Menge;
				dr["Einheit"] = pos.Einheit;
				dr["Lohn"] = pos.Lohn;
				dr["Sonstiges"] = pos.Sonstiges;
				dr["Einheitspreis"] = pos.Einheitspreis;
				dr["Positionspreis"] = pos.Positionspreis;
			}
		}

		/// <summary>
		/// Tests in order: hidden when not calculable unless "show all" is checked; then the group
		/// filters, which apply only while the group check box is checked; then an exact,
		/// case-insensitive match of the filter text against position number or keyword. Example:
		/// filter "01.02" matches position "01.02" but not "01.02.0010".
		/// </summary>
		private bool FitsFilter(CalcPosition pos)
		{
			if (!checkBoxShowAllPositions.Checked && !pos.IsCalcAble)
				return false;


			if (hgSelector.Value != null && pos.PosRef.Hauptgruppe != hgSelector.Value && checkBoxShowOnlyCurrentGroup.Checked)
				return false;
			if (ogSelector.Value != null && pos.PosRef.Obergruppe != ogSelector.Value && checkBoxShowOnlyCurrentGroup.Checked)
				return false;

			if (string.IsNullOrEmpty(filterControl.Text))
				return true;

			return string.Equals(pos.PosNumber, filterControl.Text, StringComparison.OrdinalIgnoreCase)
				   || string.Equals(pos.Stichwort, filterControl.Text, StringComparison.OrdinalIgnoreCase);
		}

		#endregion

		#endregion

		#region Table Events

		/// <summary>
		/// Keeps _module in step with the tab. Switching to K7 from another tab recomputes
		/// positions, because sheet edits change their prices. Any tab not listed, the return tab,
		/// tries to close the form.
		/// </summary>
		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabControl.SelectedTab == tabPageK7)
			{
				if (_module != CalcModule.K7Main)
					UpdateFormMain(sender, e);

				_module = CalcModule.K7Main;
			}
			else if (tabControl.SelectedTab == tabPageK2)
				_module = CalcModule.K2;
			else if (tabControl.SelectedTab == tabPageK3)
				_module = CalcModule.K3;
			else if (tabControl.SelectedTab == tabPageK4)
				_module = CalcModule.K4;
			else if (tabControl.SelectedTab == tabPageK6)
				_module = CalcModule.K6;
			else if (tabControl.SelectedTab == tabPageBm)
			{
				_module = CalcModule.Bm;

				// BM ohne AVA-Positionen kann jederzeit aufgerufen werden!
				bmControl.UpdateControl();
			}
			else
			{
				// Tab zum Verlassen gewählt: Formular schließen, bei Abbruch zum vorherigen Tab zurückkehren.
				Close();
				// When closing was refused, the previous tab is selected again from the still
				// unchanged _module. This raises the event once more and takes the matching branch
				// above without another close attempt.
				if (!_exitAccepted)
					tabControl.SelectedTab = _module switch
					{
						CalcModule.K2 => tabPageK2,
						CalcModule.K3 => tabPageK3,
						CalcModule.K4 => tabPageK4,
						CalcModule.K6 => tabPageK6,
						CalcModule.Bm => tabPageBm,
						_ => tabPageK7
					};
			}

			SetMenuItems();
		}

		/// <summary>
		/// If the user cancels or saving fails, the combo is set back to the current sheet.
		/// Otherwise the chosen sheet is looked up by index, or null when K3Col lacks that index.
		/// </summary>
		private void ComboBoxK3FileOnValueChanged(object sender, EventArgsTyped<K3Data> e)
		{
			// Auswahl zurücksetzen, wenn Abbrechen gewählt wird oder Speichern nicht erfolgreich ist.
			if (CancelSaveChangesOnK3())
			{
				comboBoxK3File.Value = _kalkulationData.SelectedK3;
				return;
			}

			_kalkulationData.SelectedK3 = _kalkulationData.K3Col.Contains(e.Value.Index) ? _kalkulationData.K3Col[e.Value.Index] : null;

			k3Control.SetData(_kalkulationData.SelectedK3);
			k3Control.UpdateControl();
		}

		/// <summary>
		/// Opens the K7 editor for the selected calculable position. calcData is null when the
		/// position has no sheet yet, and the editor's UpdateFormMain event refreshes this form.
		/// </summary>
		private void buttonK7_Click(object sender, EventArgs e)
		{
			if (!_kalkulationData.Cp.Contains(dataGridViewPositions.SelectedIndex) || !_kalkulationData.Cp[dataGridViewPositions.SelectedIndex].IsCalcAble)
				FormUtils.ShowMessageBoxWarning("Es ist keine kalkulierbare Position gewählt!");
			else
			{
				var calcData = GetK7Line();

				using var formK7 = new FormK7(Dc, _eh, _kalkulationData, _kalkulationData.Cp[dataGridViewPositions.SelectedIndex], calcData);
				formK7.UpdateFormMain += UpdateFormMain;
				formK7.ShowDialog();
			}
		}

		/// <summary>
		/// Gibt die gewählte K7-Calc-Zeile zurück
		/// </summary>
		/// <returns></returns>
		private K7Data GetK7Line()
		{
			// SelectedIndex is the PosIndex of the selected row, which is also the key in K7Col
			// and Cp.
			string id = dataGridViewPositions.SelectedIndex;
			K7Data result = null;
			if (_kalkulationData.K7Col.Contains(id))
				result = _kalkulationData.K7Col[id];

			return result;
		}

		/// <summary>
		/// Gibt den gewählten Pos zurück
		/// </summary>
		/// <returns></returns>
		private Position GetPosition()
		{
			string id = dataGridViewPositions.SelectedIndex;
			if (!_kalkulationData.Cp.Contains(id))
				return null;
			return _kalkulationData.Cp[id].PosRef;
		}

		/// <summary>
		/// Shared refresh used as an event handler by Bm, K7 editing and the imports: recompute all
		/// positions from the sheets, refresh Bm, rebuild the grid, then report any errors.
		/// </summary>
		private void UpdateFormMain(object sender, EventArgs e)
		{
			var ae = new AvaError("Kalkulation aktualisieren");
			_kalkulationData.Cp.UpdateFromCalcData(_kalkulationData, ae);

			bmControl.UpdateControl();
			SetDataGridView(_kalkulationData.Cp);
			ae.ShowReportWhenError(Dc, "Fehler beim Aktualisieren der Kalkulation", false);
		}

		private void UpdateInfoBox()
		{
			// Info-Box mit Anzahl Positionen, angezeigten Zeilen und Wert nach Kalkulation
			textBoxInfo.Text = string.Format(Properties.Resources.FormCalcMain_StatusString, Dc.Project.Positions.Count, dataGridViewPositions.RowCount,
				_kalkulationData.K7Col.GetGesamtsumme(Dc.Project, Dc.Project.CurrentVariantengruppe, Dc.Config.Mro));
		}

		private void buttonLangtext_Click(object sender, EventArgs e)
		{
			CallFormLangtext(false);
		}

		private void dataGridViewPositions_SelectionChanged(object sender, EventArgs e)
		{
			CallFormLangtext(true);
		}

		private void dataGridViewPositions_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			buttonK7.PerformClick();
		}

		/// <summary>
		/// Asks once through FormCalcExit. Any answer other than Yes or No cancels the close, and
		/// Yes also cancels when saving fails. After that the caller sees OK for a saved exit and
		/// Cancel for leaving without saving.
		/// </summary>
		private void FormCalcMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (_exitAccepted)
				return;

			using var formCalcExit = new FormCalcExit(Dc, _kalkulationData.ProjectFromAva);
			var result = formCalcExit.ShowDialog(this);

			if (result is not (DialogResult.Yes or DialogResult.No))
			{
				e.Cancel = true;
				return;
			}

			if (result == DialogResult.Yes && !FileHandler.SaveCalcFile(Dc, _kalkulationData, toolStripStatusLabel))
			{
				e.Cancel = true;
				return;
			}

			_exitAccepted = true;

			// Setting DialogResult here is what RunCalculation reads from ShowDialog.
			DialogResult = result == DialogResult.No ? DialogResult.Cancel : DialogResult.OK;
		}

		#endregion

		/// <summary>
		/// Hilfsfunktion für die Referenzsetzung bei neuen/geladenen Kalkulationsdateien/Blattelementen
		/// </summary>
		private void RefreshSheetReferences()
		{
			var ae = new AvaError("Kalkulationsverknüpfungen aktualisieren");
			RefreshSheetReferences(ae);
			ae.ShowReportWhenError(Dc, "Kalkulationsverknüpfungen aktualisieren");
		}

		/// <summary>
		/// Aktualisiert die Referenzen der Kalkulationsblätter untereinander (K2, K3, K4, K6, ...)
		/// </summary>
		/// <param name="ae"></param>
		/// <param name="refreshK2"></param>
		private void RefreshSheetReferences(AvaError ae, bool refreshK2 = true)
		{
			// Alle Referenzen auf Blätter aktualisieren
			if (refreshK2)
				_kalkulationData.RefreshAllK2Refs(ae);
			_kalkulationData.Bm.RefreshAllRefs(_kalkulationData, ae);

			// die Zeilen müssen auch neu verknüpft werden
			KalkulationReferences.RebindCalculations(_kalkulationData, ae);
		}

		/// <summary>
		/// F4 is taken over only on the K7 tab while the grid has focus and no cell is being
		/// edited, so an editing cell still receives F4 itself.
		/// </summary>
		private bool ShouldHandleLangtextShortcut(Keys keyData)
		{
			return keyData == Keys.F4
				   && tabControl.SelectedTab == tabPageK7
				   && dataGridViewPositions.ContainsFocus
				   && !dataGridViewPositions.IsCurrentCellInEditMode;
		}

		/// <summary>
		/// Behandelt Eingaben auf der Tastatur mit Keys
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Öffnen des Langtextes mittels Shortcut F4.
			if (ShouldHandleLangtextShortcut(keyData))
			{
				CallFormLangtext(false);
				return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		#region Filter

		private void checkBoxShowAllPositions_CheckedChanged(object sender, EventArgs e)
		{
			SetDataGridView(_kalkulationData.Cp);
		}

		private void menuAuswertung_Click(object sender, EventArgs e)
		{
			FormCalcAuswertung frm = new(Dc, _kalkulationData);
			frm.ShowDialog();
		}
		private void checkBoxShowOnlyCurrentGroup_CheckedChanged(object sender, EventArgs e)
		{
			SetDataGridView(_kalkulationData.Cp);
		}

		#endregion

		#region UI: Calculation Tabs

		/// <summary>
		/// base.OnLoad raises Load, so FormCalcMain_Load runs up to its first await before the tab
		/// images are built.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (!DesignMode)
				RebuildTabImageList();
		}

		/// <summary>
		/// Called for DPI layout changes, so tab size and icons are rebuilt at the new scale.
		/// </summary>
		protected override void ApplyCustomDpiLayout()
		{
			RebuildTabImageList();
		}

		/// <summary>
		/// Builds the tab icons at the scaled button width. Higher-resolution resources are used
		/// above 100% scaling, and tab buttons are made square at the same size. Images are added
		/// in the ImageIndex order the tab pages use: positions 0 up to the return tab 6.
		/// </summary>
		private void RebuildTabImageList()
		{
			var normalSize = DpiLayout.ScaleWidth(AvaLayout.ImageActionButton.Width);
			var useX2 = DpiLayout.ScaleFactor.Width > 1f;
			var resources = Properties.Resources.ResourceManager;

			tabControl.ItemSize = new Size(normalSize, normalSize);

			var oldImageList = tabControl.ImageList;

			var newImageList = new ImageList
			{
				ColorDepth = ColorDepth.Depth32Bit,
				TransparentColor = Color.Transparent,
				ImageSize = new Size(normalSize, normalSize)
			};
			newImageList.Images.Add(LoadTabImage(resources, "kalk_80_position", useX2, normalSize));
			newImageList.Images.Add(LoadTabImage(resources, "kalk_80_zuschlaege", useX2, normalSize));
			newImageList.Images.Add(LoadTabImage(resources, "kalk_80_personalpreis", useX2, normalSize));
			newImageList.Images.Add(LoadTabImage(resources, "kalk_80_materialpreis", useX2, normalSize));
			newImageList.Images.Add(LoadTabImage(resources, "kalk_80_geraetepreis", useX2, normalSize));
			newImageList.Images.Add(LoadTabImage(resources, "kalk_80_betriebsmittel", useX2, normalSize));
			newImageList.Images.Add(LoadTabImage(resources, "kalk_80_speichern", useX2, normalSize));

			// The new list joins components so Dispose releases it; the previous list is disposed
			// only after the tab control has switched to the new one.
			components ??= new Container();
			components.Add(newImageList);
			tabControl.ImageList = newImageList;

			oldImageList?.Dispose();
		}

		#endregion

		#region UI: Custom Drawing

		/// <summary>
		/// Paints one tab as a push button, pressed when selected. The icon is drawn without its
		/// bottom 32 percent and scaled into the space above the caption band, then centred
		/// horizontally. Example: an 80×80 icon is cropped to 80×54. In a content area 76 wide
		/// whose caption starts 46 below the top, the scale is min(76/80, (46-2)/54) ≈ 0.81,
		/// drawing about 65×44 pixels.
		/// </summary>
		private void DrawCalculationTab(object sender, DrawItemEventArgs e)
		{
			if (tabControl.ImageList == null || e.Index < 0 || e.Index >= tabControl.TabPages.Count)
				return;

			var selected = tabControl.SelectedIndex == e.Index;

			ButtonRenderer.DrawButton(e.Graphics, e.Bounds, selected ? PushButtonState.Pressed : PushButtonState.Normal);
			var padding = DpiLayout.ScaleWidth(2);

			Rectangle content = Rectangle.Inflate(e.Bounds, -padding, -padding);

			using var baseImage = tabControl.ImageList.Images[e.Index];
			// The font size is given in pixels and scaled by the vertical DPI factor, so captions
			// grow with the display scale.
			using var font = new Font("Segoe UI", 10.5f * DpiLayout.ScaleFactor.Height, GraphicsUnit.Pixel);

			var textBounds = GetCalculationTabCaptionBounds(e.Graphics, content, font);

			Rectangle imageCrop = new Rectangle(0, 0, baseImage.Width, (int)(baseImage.Height * 0.68f)); // remove status text

			var scale = Math.Min((float)content.Width / imageCrop.Width, (float)(textBounds.Top - content.Top - padding) / imageCrop.Height);
			var imageSize = new Size((int)(imageCrop.Width * scale), (int)(imageCrop.Height * scale));
			Rectangle imageBounds = new Rectangle(content.X + (content.Width - imageSize.Width) / 2,
				content.Y, imageSize.Width, imageSize.Height);

			e.Graphics.DrawImage(baseImage, imageBounds, imageCrop, GraphicsUnit.Pixel);

			// A caption such as "Positionen K7" is split before " K" into two lines, so the sheet
			// code sits on its own line.
			TextRenderer.DrawText(e.Graphics, tabControl.TabPages[e.Index].Text.Replace(" K", "\nK"), font, textBounds,
				SystemColors.ControlText, CalculationTabTextFlags);

			if (tabControl.Focused && selected)
			{
				// add dots around box
				ControlPaint.DrawFocusRectangle(e.Graphics, content);
			}
		}

		/// <summary>
		/// Uses the tallest caption of all tabs, so every tab reserves the same text band at the
		/// bottom and icons line up across tabs.
		/// </summary>
		private Rectangle GetCalculationTabCaptionBounds(Graphics graphics, Rectangle content, Font font)
		{
			var textHeight = tabControl.TabPages
				.Cast<TabPage>()
				.Max(page => TextRenderer.MeasureText(
					graphics,
					page.Text.Replace(" K", "\nK"),
					font,
					new Size(content.Width, int.MaxValue),
					CalculationTabTextFlags).Height);

			return new Rectangle(content.X, content.Bottom - textHeight, content.Width, textHeight);
		}

		/// <summary>
		/// Looks up the "_x2" variant when requested. The resource may be an Image or the raw bytes
		/// of an image file, and it is returned as a square bitmap of targetSize; the result is
		/// null when the key holds neither.
		/// </summary>
		private static Image? LoadTabImage(ResourceManager rm, string resourceKey, bool useX2, int targetSize)
		{
			var lookupKey = useX2 ? resourceKey + "_x2" : resourceKey;
			var raw = rm.GetObject(lookupKey);

			var candidate = raw as Image;
			if (candidate == null)
			{
				// GetObject returns byte[] for PNG resources added to .resx
				if (raw is byte[] bytes)
				{
					using var ms = new MemoryStream(bytes);
					using var loaded = Image.FromStream(ms);
					return new Bitmap(loaded, targetSize, targetSize);
				}
			}

			return candidate != null ? new Bitmap(candidate, targetSize, targetSize) : null;
		}

		#endregion

		#region Designer

		/// <summary>
		/// Releases everything in components, including the tab image lists added by
		/// RebuildTabImageList.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout and event wiring, including the Load and FormClosing handlers and all
		/// menu clicks. The tab pages' ImageIndex values 0 to 6 must match the order images are
		/// added in RebuildTabImageList.
		/// </summary>
		private void InitializeComponent()
		{
			openFileDialog = new OpenFileDialog();
			menuDatei = new ToolStripMenuItem();
			menuDateiCalcNew = new ToolStripMenuItem();
			importToolStripMenuItem = new ToolStripMenuItem();
			menuDateiEinfuegenSydanixKalkulation = new ToolStripMenuItem();
			menuDateiEinfuegenSydanixSchnellimport = new ToolStripMenuItem();
			menuDateiEinfuegenSydanixSelektiverImport = new ToolStripMenuItem();
			menuDateiImportEurobau = new ToolStripMenuItem();
			menuDateiEinfuegenEurobauSchnellimport = new ToolStripMenuItem();
			menuDateiEinfuegenEurobauSelektiverImport = new ToolStripMenuItem();
			menuDateiCalcLoad = new ToolStripMenuItem();
			menuDateiK2New = new ToolStripMenuItem();
			menuDateiK2Load = new ToolStripMenuItem();
			menuDateiK2Save = new ToolStripMenuItem();
			menuDateiK3New = new ToolStripMenuItem();
			menuDateiK3Load = new ToolStripMenuItem();
			menuDateiK3Save = new ToolStripMenuItem();
			menuDateiK4New = new ToolStripMenuItem();
			menuDateiK4Load = new ToolStripMenuItem();
			menuDateiK4Save = new ToolStripMenuItem();
			menuDateiK6New = new ToolStripMenuItem();
			menuDateiK6Load = new ToolStripMenuItem();
			menuDateiK6Save = new ToolStripMenuItem();
			menuDateiBmNew = new ToolStripMenuItem();
			menuDateiBmLoad = new ToolStripMenuItem();
			menuDateiBmSave = new ToolStripMenuItem();
			toolStripMenuItem1 = new ToolStripSeparator();
			menuDateiCalcSave = new ToolStripMenuItem();
			menuBearbeiten = new ToolStripMenuItem();
			projektdatenToolStripMenuItem = new ToolStripMenuItem();
			menuDrucken = new ToolStripMenuItem();
			k2ToolStripMenuItem = new ToolStripMenuItem();
			k3ToolStripMenuItem = new ToolStripMenuItem();
			k4ToolStripMenuItem = new ToolStripMenuItem();
			k6ToolStripMenuItem = new ToolStripMenuItem();
			menuDruckenK7Selected = new ToolStripMenuItem();
			menuHilfe = new ToolStripMenuItem();
			menuStrip = new AvaMenuStrip();
			menuAuswertung = new ToolStripMenuItem();
			tabPageBm = new TabPage();
			tableLayoutPanel2 = new TableLayoutPanel();
			bmControl = new BetriebsmittelControl();
			tabPageK6 = new TabPage();
			k6Control = new K6Control();
			tabPageK4 = new TabPage();
			k4Control = new K4Control();
			tabPageK3 = new TabPage();
			tableLayoutPanel1 = new TableLayoutPanel();
			comboBoxK3File = new ComboBoxK3File();
			label1 = new Label();
			panel1 = new Panel();
			k3Control = new K3Control();
			tabPageK2 = new TabPage();
			k2Control = new K2Control();
			tabPageK7 = new TabPage();
			tableLayoutPanelK7 = new TableLayoutPanel();
			tableLayoutPanelActionBar = new TableLayoutPanel();
			filterControl = new FilterControl();
			buttonLangtext = new AvaButton();
			buttonK7 = new AvaButton();
			textBoxInfo = new SydanixTextBox();
			dataGridViewPositions = new AvaDataGridView();
			hgSelector = new HgSelector();
			ogSelector = new OgSelector();
			checkBoxShowAllPositions = new CheckBox();
			checkBoxShowOnlyCurrentGroup = new CheckBox();
			tabControl = new TabControl();
			tabPageBackToAva = new TabPage();
			miniToolStrip = new StatusStrip();
			toolStripStatusLabel = new AvaStatusLabel();
			tableLayoutPanel = new TableLayoutPanel();
			statusStrip = new StatusStrip();
			menuStrip.SuspendLayout();
			tabPageBm.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			tabPageK6.SuspendLayout();
			tabPageK4.SuspendLayout();
			tabPageK3.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			panel1.SuspendLayout();
			tabPageK2.SuspendLayout();
			tabPageK7.SuspendLayout();
			tableLayoutPanelK7.SuspendLayout();
			tableLayoutPanelActionBar.SuspendLayout();
			((ISupportInitialize)dataGridViewPositions).BeginInit();
			tabControl.SuspendLayout();
			tableLayoutPanel.SuspendLayout();
			statusStrip.SuspendLayout();
			SuspendLayout();
			// 
			// menuDatei
			// 
			menuDatei.DropDownItems.AddRange(new ToolStripItem[] { menuDateiCalcNew, importToolStripMenuItem, menuDateiCalcLoad, menuDateiK2New, menuDateiK2Load, menuDateiK2Save, menuDateiK3New, menuDateiK3Load, menuDateiK3Save, menuDateiK4New, menuDateiK4Load, menuDateiK4Save, menuDateiK6New, menuDateiK6Load, menuDateiK6Save, menuDateiBmNew, menuDateiBmLoad, menuDateiBmSave, toolStripMenuItem1, menuDateiCalcSave });
			menuDatei.Name = "menuDatei";
			menuDatei.Size = new Size(46, 22);
			menuDatei.Text = "Datei";
			// 
			// menuDateiCalcNew
			// 
			menuDateiCalcNew.Name = "menuDateiCalcNew";
			menuDateiCalcNew.Size = new Size(296, 22);
			menuDateiCalcNew.Text = "Kalkulation zurücksetzen";
			menuDateiCalcNew.Click += menuDateiKalkulationNew_Click;
			// 
			// importToolStripMenuItem
			// 
			importToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { menuDateiEinfuegenSydanixKalkulation, menuDateiImportEurobau });
			importToolStripMenuItem.Name = "importToolStripMenuItem";
			importToolStripMenuItem.Size = new Size(296, 22);
			importToolStripMenuItem.Text = "Einfügen";
			// 
			// menuDateiEinfuegenSydanixKalkulation
			// 
			menuDateiEinfuegenSydanixKalkulation.DropDownItems.AddRange(new ToolStripItem[] { menuDateiEinfuegenSydanixSchnellimport, menuDateiEinfuegenSydanixSelektiverImport });
			menuDateiEinfuegenSydanixKalkulation.Name = "menuDateiEinfuegenSydanixKalkulation";
			menuDateiEinfuegenSydanixKalkulation.Size = new Size(226, 22);
			menuDateiEinfuegenSydanixKalkulation.Text = "Sydanix-Kalkulation";
			// 
			// menuDateiEinfuegenSydanixSchnellimport
			// 
			menuDateiEinfuegenSydanixSchnellimport.Name = "menuDateiEinfuegenSydanixSchnellimport";
			menuDateiEinfuegenSydanixSchnellimport.Size = new Size(172, 22);
			menuDateiEinfuegenSydanixSchnellimport.Text = "K7-Schnellimport";
			menuDateiEinfuegenSydanixSchnellimport.Click += menuDateiEinfuegenSydanixSchnellimport_Click;
			// 
			// menuDateiEinfuegenSydanixSelektiverImport
			// 
			menuDateiEinfuegenSydanixSelektiverImport.Name = "menuDateiEinfuegenSydanixSelektiverImport";
			menuDateiEinfuegenSydanixSelektiverImport.Size = new Size(172, 22);
			menuDateiEinfuegenSydanixSelektiverImport.Text = "Selektiver Import...";
			menuDateiEinfuegenSydanixSelektiverImport.Click += menuDateiEinfuegenSydanixSelektiverImport_Click;
			// 
			// menuDateiImportEurobau
			// 
			menuDateiImportEurobau.DropDownItems.AddRange(new ToolStripItem[] { menuDateiEinfuegenEurobauSchnellimport, menuDateiEinfuegenEurobauSelektiverImport });
			menuDateiImportEurobau.Name = "menuDateiImportEurobau";
			menuDateiImportEurobau.Size = new Size(226, 22);
			menuDateiImportEurobau.Text = "Baukalkulation Eurobau.com";
			// 
			// menuDateiEinfuegenEurobauSchnellimport
			// 
			menuDateiEinfuegenEurobauSchnellimport.Name = "menuDateiEinfuegenEurobauSchnellimport";
			menuDateiEinfuegenEurobauSchnellimport.Size = new Size(172, 22);
			menuDateiEinfuegenEurobauSchnellimport.Text = "K7-Schnellimport";
			menuDateiEinfuegenEurobauSchnellimport.Click += menuDateiImportEurobauAllesK7_Click;
			// 
			// menuDateiEinfuegenEurobauSelektiverImport
			// 
			menuDateiEinfuegenEurobauSelektiverImport.Name = "menuDateiEinfuegenEurobauSelektiverImport";
			menuDateiEinfuegenEurobauSelektiverImport.Size = new Size(172, 22);
			menuDateiEinfuegenEurobauSelektiverImport.Text = "Selektiver Import...";
			menuDateiEinfuegenEurobauSelektiverImport.Click += menuDateiImportSelektiv_Click;
			// 
			// menuDateiCalcLoad
			// 
			menuDateiCalcLoad.Name = "menuDateiCalcLoad";
			menuDateiCalcLoad.Size = new Size(296, 22);
			menuDateiCalcLoad.Text = "Kalkulation laden";
			menuDateiCalcLoad.Click += menuDateiKalkulationLoad_Click;
			// 
			// menuDateiK2New
			// 
			menuDateiK2New.Name = "menuDateiK2New";
			menuDateiK2New.Size = new Size(296, 22);
			menuDateiK2New.Text = "K2-Blatt neu initialisieren";
			menuDateiK2New.Click += menuDateiK2New_Click;
			// 
			// menuDateiK2Load
			// 
			menuDateiK2Load.Name = "menuDateiK2Load";
			menuDateiK2Load.Size = new Size(296, 22);
			menuDateiK2Load.Text = "K2-Vorlage öffnen ...";
			menuDateiK2Load.Click += menuDateiK2Load_Click;
			// 
			// menuDateiK2Save
			// 
			menuDateiK2Save.Name = "menuDateiK2Save";
			menuDateiK2Save.Size = new Size(296, 22);
			menuDateiK2Save.Text = "K2-Vorlage speichern ...";
			menuDateiK2Save.Click += menuDateiK2Save_Click;
			// 
			// menuDateiK3New
			// 
			menuDateiK3New.Name = "menuDateiK3New";
			menuDateiK3New.Size = new Size(296, 22);
			menuDateiK3New.Text = "K3-Sammlung neu initialisieren";
			menuDateiK3New.Click += menuDateiK3New_Click;
			// 
			// menuDateiK3Load
			// 
			menuDateiK3Load.Name = "menuDateiK3Load";
			menuDateiK3Load.Size = new Size(296, 22);
			menuDateiK3Load.Text = "K3-Blatt öffnen ...";
			menuDateiK3Load.Click += menuDateiK3Load_Click;
			// 
			// menuDateiK3Save
			// 
			menuDateiK3Save.Name = "menuDateiK3Save";
			menuDateiK3Save.Size = new Size(296, 22);
			menuDateiK3Save.Text = "K3-Blatt speichern ...";
			menuDateiK3Save.Click += menuDateiK3Save_Click;
			// 
			// menuDateiK4New
			// 
			menuDateiK4New.Name = "menuDateiK4New";
			menuDateiK4New.Size = new Size(296, 22);
			menuDateiK4New.Text = "K4-Blatt neu initialisieren";
			menuDateiK4New.Click += menuDateiK4New_Click;
			// 
			// menuDateiK4Load
			// 
			menuDateiK4Load.Name = "menuDateiK4Load";
			menuDateiK4Load.Size = new Size(296, 22);
			menuDateiK4Load.Text = "K4-Vorlage öffnen ...";
			menuDateiK4Load.Click += menuDateiK4Load_Click;
			// 
			// menuDateiK4Save
			// 
			menuDateiK4Save.Name = "menuDateiK4Save";
			menuDateiK4Save.Size = new Size(296, 22);
			menuDateiK4Save.Text = "K4-Vorlage speichern ...";
			menuDateiK4Save.Click += menuDateiK4Save_Click;
			// 
			// menuDateiK6New
			// 
			menuDateiK6New.Name = "menuDateiK6New";
			menuDateiK6New.Size = new Size(296, 22);
			menuDateiK6New.Text = "K6-Blatt neu initialisieren";
			menuDateiK6New.Click += menuDateiK6New_Click;
			// 
			// menuDateiK6Load
			// 
			menuDateiK6Load.Name = "menuDateiK6Load";
			menuDateiK6Load.Size = new Size(296, 22);
			menuDateiK6Load.Text = "K6-Vorlage öffnen ...";
			menuDateiK6Load.Click += menuDateiK6Load_Click;
			// 
			// menuDateiK6Save
			// 
			menuDateiK6Save.Name = "menuDateiK6Save";
			menuDateiK6Save.Size = new Size(296, 22);
			menuDateiK6Save.Text = "K6-Vorlage speichern ...";
			menuDateiK6Save.Click += menuDateiK6Save_Click;
			// 
			// menuDateiBmNew
			// 
			menuDateiBmNew.Name = "menuDateiBmNew";
			menuDateiBmNew.Size = new Size(296, 22);
			menuDateiBmNew.Text = "Betriebsmittel-Sammlung neu initialisieren";
			menuDateiBmNew.Click += menuDateiBmNew_Click;
			// 
			// menuDateiBmLoad
			// 
			menuDateiBmLoad.Name = "menuDateiBmLoad";
			menuDateiBmLoad.Size = new Size(296, 22);
			menuDateiBmLoad.Text = "Betriebsmittel-Sammlung öffnen ...";
			menuDateiBmLoad.Click += menuDateiBmLoad_Click;
			// 
			// menuDateiBmSave
			// 
			menuDateiBmSave.Name = "menuDateiBmSave";
			menuDateiBmSave.Size = new Size(296, 22);
			menuDateiBmSave.Text = "Betriebsmittel-Sammlung speichern ...";
			menuDateiBmSave.Click += menuDateiBmSave_Click;
			// 
			// toolStripMenuItem1
			// 
			toolStripMenuItem1.Name = "toolStripMenuItem1";
			toolStripMenuItem1.Size = new Size(293, 6);
			// 
			// menuDateiCalcSave
			// 
			menuDateiCalcSave.Name = "menuDateiCalcSave";
			menuDateiCalcSave.Size = new Size(296, 22);
			menuDateiCalcSave.Text = "Alles speichern";
			menuDateiCalcSave.Click += menuDateiKalkulationSave_Click;
			// 
			// menuBearbeiten
			// 
			menuBearbeiten.DropDownItems.AddRange(new ToolStripItem[] { projektdatenToolStripMenuItem });
			menuBearbeiten.Name = "menuBearbeiten";
			menuBearbeiten.Size = new Size(75, 22);
			menuBearbeiten.Text = "Bearbeiten";
			// 
			// projektdatenToolStripMenuItem
			// 
			projektdatenToolStripMenuItem.Name = "projektdatenToolStripMenuItem";
			projektdatenToolStripMenuItem.Size = new Size(157, 22);
			projektdatenToolStripMenuItem.Text = "Einstellungen ...";
			projektdatenToolStripMenuItem.Click += menuBearbeitenEinstellungen_Click;
			// 
			// menuDrucken
			// 
			menuDrucken.DropDownItems.AddRange(new ToolStripItem[] { k2ToolStripMenuItem, k3ToolStripMenuItem, k4ToolStripMenuItem, k6ToolStripMenuItem, menuDruckenK7Selected });
			menuDrucken.Name = "menuDrucken";
			menuDrucken.Size = new Size(63, 22);
			menuDrucken.Text = "Drucken";
			// 
			// k2ToolStripMenuItem
			// 
			k2ToolStripMenuItem.Name = "k2ToolStripMenuItem";
			k2ToolStripMenuItem.Size = new Size(208, 22);
			k2ToolStripMenuItem.Text = "K2";
			k2ToolStripMenuItem.Click += menuDruckenK2_Click;
			// 
			// k3ToolStripMenuItem
			// 
			k3ToolStripMenuItem.Name = "k3ToolStripMenuItem";
			k3ToolStripMenuItem.Size = new Size(208, 22);
			k3ToolStripMenuItem.Text = "K3";
			k3ToolStripMenuItem.Click += menuDruckenK3_Click;
			// 
			// k4ToolStripMenuItem
			// 
			k4ToolStripMenuItem.Name = "k4ToolStripMenuItem";
			k4ToolStripMenuItem.Size = new Size(208, 22);
			k4ToolStripMenuItem.Text = "K4";
			k4ToolStripMenuItem.Click += menuDruckenK4_Click;
			// 
			// k6ToolStripMenuItem
			// 
			k6ToolStripMenuItem.Name = "k6ToolStripMenuItem";
			k6ToolStripMenuItem.Size = new Size(208, 22);
			k6ToolStripMenuItem.Text = "K6";
			k6ToolStripMenuItem.Click += menuDruckenK6_Click;
			// 
			// menuDruckenK7Selected
			// 
			menuDruckenK7Selected.Name = "menuDruckenK7Selected";
			menuDruckenK7Selected.Size = new Size(208, 22);
			menuDruckenK7Selected.Text = "K7 der gewählten Zeile(n)";
			menuDruckenK7Selected.Click += menuDruckenAllK7_Click;
			// 
			// menuHilfe
			// 
			menuHilfe.Name = "menuHilfe";
			menuHilfe.Size = new Size(44, 22);
			menuHilfe.Text = "Hilfe";
			// 
			// menuStrip
			// 
			menuStrip.ImageScalingSize = new Size(24, 24);
			menuStrip.Items.AddRange(new ToolStripItem[] { menuDatei, menuBearbeiten, menuAuswertung, menuDrucken, menuHilfe });
			menuStrip.Location = new Point(0, 0);
			menuStrip.Name = "menuStrip";
			menuStrip.Padding = new Padding(5, 1, 0, 1);
			menuStrip.Size = new Size(1001, 24);
			menuStrip.TabIndex = 0;
			menuStrip.Text = "menuStrip1";
			// 
			// menuAuswertung
			// 
			menuAuswertung.Name = "menuAuswertung";
			menuAuswertung.Size = new Size(83, 22);
			menuAuswertung.Text = "Auswertung";
			menuAuswertung.Click += menuAuswertung_Click;
			// 
			// tabPageBm
			// 
			tabPageBm.Controls.Add(tableLayoutPanel2);
			tabPageBm.ImageIndex = 5;
			tabPageBm.Location = new Point(4, 84);
			tabPageBm.Name = "tabPageBm";
			tabPageBm.Size = new Size(987, 331);
			tabPageBm.TabIndex = 3;
			tabPageBm.Text = "Betriebsmittel";
			tabPageBm.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel2
			// 
			tableLayoutPanel2.ColumnCount = 3;
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 112F));
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 112F));
			tableLayoutPanel2.Controls.Add(bmControl, 0, 0);
			tableLayoutPanel2.Dock = DockStyle.Fill;
			tableLayoutPanel2.Location = new Point(0, 0);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			tableLayoutPanel2.RowCount = 1;
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 633F));
			tableLayoutPanel2.Size = new Size(987, 331);
			tableLayoutPanel2.TabIndex = 1;
			// 
			// bmControl
			// 
			tableLayoutPanel2.SetColumnSpan(bmControl, 3);
			bmControl.Dock = DockStyle.Fill;
			bmControl.Location = new Point(5, 6);
			bmControl.Margin = new Padding(5, 6, 5, 6);
			bmControl.Name = "bmControl";
			bmControl.Size = new Size(977, 319);
			bmControl.TabIndex = 0;
			// 
			// tabPageK6
			// 
			tabPageK6.Controls.Add(k6Control);
			tabPageK6.ImageIndex = 4;
			tabPageK6.Location = new Point(4, 84);
			tabPageK6.Name = "tabPageK6";
			tabPageK6.Size = new Size(987, 331);
			tabPageK6.TabIndex = 5;
			tabPageK6.Text = "Gerätepreise K6";
			tabPageK6.UseVisualStyleBackColor = true;
			// 
			// k6Control
			// 
			k6Control.Dock = DockStyle.Fill;
			k6Control.Location = new Point(0, 0);
			k6Control.Margin = new Padding(5, 6, 5, 6);
			k6Control.Name = "k6Control";
			k6Control.Size = new Size(987, 331);
			k6Control.TabIndex = 0;
			// 
			// tabPageK4
			// 
			tabPageK4.Controls.Add(k4Control);
			tabPageK4.ImageIndex = 3;
			tabPageK4.Location = new Point(4, 84);
			tabPageK4.Name = "tabPageK4";
			tabPageK4.Size = new Size(987, 331);
			tabPageK4.TabIndex = 4;
			tabPageK4.Text = "Materialpreise K4";
			tabPageK4.UseVisualStyleBackColor = true;
			// 
			// k4Control
			// 
			k4Control.Dock = DockStyle.Fill;
			k4Control.Location = new Point(0, 0);
			k4Control.Margin = new Padding(0);
			k4Control.MinimumSize = new Size(0, 0);
			k4Control.Name = "k4Control";
			k4Control.Size = new Size(987, 692);
			k4Control.TabIndex = 1;
			// 
			// tabPageK3
			// 
			tabPageK3.Controls.Add(tableLayoutPanel1);
			tabPageK3.ImageIndex = 2;
			tabPageK3.Location = new Point(4, 84);
			tabPageK3.Name = "tabPageK3";
			tabPageK3.Size = new Size(987, 331);
			tabPageK3.TabIndex = 2;
			tabPageK3.Text = "Personalpreis K3";
			tabPageK3.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.BackgroundImage = Properties.Resources.ava_7_kalkulation_A;
			tableLayoutPanel1.ColumnCount = 1;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Controls.Add(comboBoxK3File, 0, 1);
			tableLayoutPanel1.Controls.Add(label1, 0, 0);
			tableLayoutPanel1.Controls.Add(panel1, 0, 2);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 3;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tableLayoutPanel1.Size = new Size(987, 331);
			tableLayoutPanel1.TabIndex = 0;
			// 
			// comboBoxK3File
			// 
			comboBoxK3File.Location = new Point(4, 33);
			comboBoxK3File.Margin = new Padding(3, 3, 3, 3);
			comboBoxK3File.MaximumSize = new Size(0, 0);
			comboBoxK3File.MinimumSize = new Size(0, 0);
			comboBoxK3File.Name = "comboBoxK3File";
			comboBoxK3File.Size = new Size(233, 24);
			comboBoxK3File.TabIndex = 6;
			comboBoxK3File.Value = null;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.BackColor = Color.Transparent;
			label1.Dock = DockStyle.Fill;
			label1.Location = new Point(3, 0);
			label1.Name = "label1";
			label1.Size = new Size(981, 30);
			label1.TabIndex = 7;
			label1.Text = "Aktuelles K3-Blatt:";
			label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// panel1
			// 
			panel1.Controls.Add(k3Control);
			panel1.Dock = DockStyle.Fill;
			panel1.Location = new Point(3, 63);
			panel1.Name = "panel1";
			panel1.Size = new Size(981, 265);
			panel1.TabIndex = 8;
			// 
			// k3Control
			// 
			k3Control.Dock = DockStyle.Fill;
			k3Control.Location = new Point(0, 0);
			k3Control.Margin = new Padding(0);
			k3Control.MinimumSize = new Size(0, 0);
			k3Control.Name = "k3Control";
			k3Control.Size = new Size(981, 265);
			k3Control.TabIndex = 5;
			// 
			// tabPageK2
			// 
			tabPageK2.BackColor = SystemColors.Control;
			tabPageK2.Controls.Add(k2Control);
			tabPageK2.ImageIndex = 1;
			tabPageK2.Location = new Point(4, 84);
			tabPageK2.Name = "tabPageK2";
			tabPageK2.Size = new Size(987, 331);
			tabPageK2.TabIndex = 1;
			tabPageK2.Text = "Zuschläge-K2";
			// 
			// k2Control
			// 
			k2Control.Dock = DockStyle.Fill;
			k2Control.Location = new Point(0, 0);
			k2Control.Margin = new Padding(0);
			k2Control.MinimumSize = new Size(0, 0);
			k2Control.Name = "k2Control";
			k2Control.Size = new Size(987, 577);
			k2Control.TabIndex = 0;
			// 
			// tabPageK7
			// 
			tabPageK7.BackColor = Color.Transparent;
			tabPageK7.Controls.Add(tableLayoutPanelK7);
			tabPageK7.ImageIndex = 0;
			tabPageK7.Location = new Point(4, 84);
			tabPageK7.Name = "tabPageK7";
			tabPageK7.Size = new Size(987, 331);
			tabPageK7.TabIndex = 0;
			tabPageK7.Text = "Positionen K7";
			// 
			// tableLayoutPanelK7
			// 
			tableLayoutPanelK7.BackColor = SystemColors.Window;
			tableLayoutPanelK7.BackgroundImage = Properties.Resources.ava_7_kalkulation_A;
			tableLayoutPanelK7.ColumnCount = 3;
			tableLayoutPanelK7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 700F));
			tableLayoutPanelK7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelK7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
			tableLayoutPanelK7.Controls.Add(tableLayoutPanelActionBar, 0, 3);
			tableLayoutPanelK7.Controls.Add(dataGridViewPositions, 0, 4);
			tableLayoutPanelK7.Controls.Add(hgSelector, 0, 0);
			tableLayoutPanelK7.Controls.Add(ogSelector, 0, 1);
			tableLayoutPanelK7.Controls.Add(checkBoxShowAllPositions, 1, 0);
			tableLayoutPanelK7.Controls.Add(checkBoxShowOnlyCurrentGroup, 1, 1);
			tableLayoutPanelK7.Dock = DockStyle.Fill;
			tableLayoutPanelK7.Location = new Point(0, 0);
			tableLayoutPanelK7.Name = "tableLayoutPanelK7";
			tableLayoutPanelK7.RowCount = 5;
			tableLayoutPanelK7.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanelK7.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanelK7.RowStyles.Add(new RowStyle(SizeType.Absolute, 3F));
			tableLayoutPanelK7.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanelK7.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelK7.Size = new Size(987, 331);
			tableLayoutPanelK7.TabIndex = 1;
			// 
			// tableLayoutPanelActionBar
			// 
			tableLayoutPanelActionBar.BackColor = Color.Transparent;
			tableLayoutPanelActionBar.ColumnCount = 5;
			tableLayoutPanelK7.SetColumnSpan(tableLayoutPanelActionBar, 3);
			tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
			tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146F));
			tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 175F));
			tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 292F));
			tableLayoutPanelActionBar.Controls.Add(filterControl, 2, 0);
			tableLayoutPanelActionBar.Controls.Add(buttonLangtext, 1, 0);
			tableLayoutPanelActionBar.Controls.Add(buttonK7, 0, 0);
			tableLayoutPanelActionBar.Controls.Add(textBoxInfo, 4, 0);
			tableLayoutPanelActionBar.Dock = DockStyle.Fill;
			tableLayoutPanelActionBar.Location = new Point(0, 63);
			tableLayoutPanelActionBar.Margin = new Padding(0);
			tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
			tableLayoutPanelActionBar.RowCount = 1;
			tableLayoutPanelActionBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelActionBar.Size = new Size(987, 30);
			tableLayoutPanelActionBar.TabIndex = 53;
			// 
			// filterControl
			// 
			filterControl.ButtonNextEnabled = false;
			filterControl.Delay = 3000;
			filterControl.Dock = DockStyle.Fill;
			filterControl.Location = new Point(215, 4);
			filterControl.Margin = new Padding(3, 4, 3, 3);
			filterControl.Name = "filterControl";
			filterControl.Size = new Size(169, 23);
			filterControl.TabIndex = 43;
			// 
			// buttonLangtext
			// 
			buttonLangtext.ImeMode = ImeMode.NoControl;
			buttonLangtext.Location = new Point(109, 3);
			buttonLangtext.Name = "buttonLangtext";
			buttonLangtext.Role = ButtonRole.Secondary;
			buttonLangtext.Anchor = AnchorStyles.Left;
			buttonLangtext.TabIndex = 42;
			buttonLangtext.Text = "F4 Langtext ...";
			buttonLangtext.UseVisualStyleBackColor = true;
			buttonLangtext.Click += buttonLangtext_Click;
			// 
			// buttonK7
			// 
			buttonK7.ImeMode = ImeMode.NoControl;
			buttonK7.Location = new Point(3, 3);
			buttonK7.Name = "buttonK7";
			buttonK7.Anchor = AnchorStyles.Left;
			buttonK7.TabIndex = 41;
			buttonK7.Text = "K7";
			buttonK7.UseVisualStyleBackColor = true;
			buttonK7.Click += buttonK7_Click;
			// 
			// textBoxInfo
			// 
			textBoxInfo.DelayedTextChangedTimeout = 3000;
			textBoxInfo.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			textBoxInfo.InputMask = default;
			textBoxInfo.Location = new Point(698, 3);
			textBoxInfo.Name = "textBoxInfo";
			textBoxInfo.ReadOnly = true;
			textBoxInfo.TabIndex = 44;
			// 
			// dataGridViewPositions
			// 
			dataGridViewPositions.AllowUserToAddRows = false;
			dataGridViewPositions.AllowUserToDeleteRows = false;
			dataGridViewPositions.AllowUserToResizeRows = false;
			dataGridViewPositions.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			dataGridViewPositions.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			tableLayoutPanelK7.SetColumnSpan(dataGridViewPositions, 3);
			dataGridViewPositions.Dock = DockStyle.Fill;
			dataGridViewPositions.EnableCompactMode = false;
			dataGridViewPositions.Location = new Point(0, 93);
			dataGridViewPositions.Margin = new Padding(0);
			dataGridViewPositions.MultiSelect = false;
			dataGridViewPositions.Name = "dataGridViewPositions";
			dataGridViewPositions.RowHeadersVisible = false;
			dataGridViewPositions.RowHeadersWidth = 62;
			dataGridViewPositions.SelectedIndex = "";
			dataGridViewPositions.SelectionMode = default;
			dataGridViewPositions.ShowCellToolTips = false;
			dataGridViewPositions.Size = new Size(987, 238);
			dataGridViewPositions.TabIndex = 0;
			dataGridViewPositions.VirtualMode = true;
			dataGridViewPositions.SelectedRowChanged += dataGridViewPositions_SelectionChanged;
			dataGridViewPositions.CellMouseDoubleClick += dataGridViewPositions_CellMouseDoubleClick;
			// 
			// hgSelector
			// 
			hgSelector.AllowCreateNew = false;
			hgSelector.BackColor = Color.Transparent;
			hgSelector.Dock = DockStyle.Fill;
			hgSelector.Location = new Point(3, 3);
			hgSelector.Name = "hgSelector";
			hgSelector.Size = new Size(694, 24);
			hgSelector.TabIndex = 54;
			// 
			// ogSelector
			// 
			ogSelector.AllowCreateNew = false;
			ogSelector.BackColor = Color.Transparent;
			ogSelector.Dock = DockStyle.Fill;
			ogSelector.IgnoreOgZusammengefasst = false;
			ogSelector.Location = new Point(3, 33);
			ogSelector.Name = "ogSelector";
			ogSelector.Size = new Size(694, 24);
			ogSelector.TabIndex = 55;
			// 
			// checkBoxShowAllPositions
			// 
			checkBoxShowAllPositions.AutoSize = true;
			checkBoxShowAllPositions.Location = new Point(703, 3);
			checkBoxShowAllPositions.Anchor = AnchorStyles.Left;
			checkBoxShowAllPositions.Margin = new Padding(3, 2, 3, 2);
			checkBoxShowAllPositions.Name = "checkBoxShowAllPositions";
			checkBoxShowAllPositions.Size = new Size(135, 19);
			checkBoxShowAllPositions.TabIndex = 56;
			checkBoxShowAllPositions.Text = "Zeige alle Positionen";
			checkBoxShowAllPositions.UseVisualStyleBackColor = true;
			checkBoxShowAllPositions.CheckedChanged += checkBoxShowAllPositions_CheckedChanged;
			// 
			// checkBoxShowOnlyCurrentGroup
			// 
			checkBoxShowOnlyCurrentGroup.AutoSize = true;
			checkBoxShowOnlyCurrentGroup.Location = new Point(703, 33);
			checkBoxShowOnlyCurrentGroup.Anchor = AnchorStyles.Left;
			checkBoxShowOnlyCurrentGroup.Margin = new Padding(3, 2, 3, 2);
			checkBoxShowOnlyCurrentGroup.Name = "checkBoxShowOnlyCurrentGroup";
			checkBoxShowOnlyCurrentGroup.Size = new Size(169, 19);
			checkBoxShowOnlyCurrentGroup.TabIndex = 57;
			checkBoxShowOnlyCurrentGroup.Text = "Nur aktuelle Gruppe zeigen";
			checkBoxShowOnlyCurrentGroup.UseVisualStyleBackColor = true;
			checkBoxShowOnlyCurrentGroup.CheckedChanged += checkBoxShowOnlyCurrentGroup_CheckedChanged;
			// 
			// tabControl
			// 
			tabControl.Appearance = TabAppearance.Buttons;
			tabControl.Controls.Add(tabPageK7);
			tabControl.Controls.Add(tabPageK2);
			tabControl.Controls.Add(tabPageK3);
			tabControl.Controls.Add(tabPageK4);
			tabControl.Controls.Add(tabPageK6);
			tabControl.Controls.Add(tabPageBm);
			tabControl.Controls.Add(tabPageBackToAva);
			tabControl.Dock = DockStyle.Fill;
			tabControl.ItemSize = new Size(80, 80);
			tabControl.Location = new Point(3, 3);
			tabControl.Multiline = true;
			tabControl.Name = "tabControl";
			tabControl.SelectedIndex = 0;
			tabControl.Size = new Size(995, 419);
			tabControl.SizeMode = TabSizeMode.Fixed;
			tabControl.TabIndex = 2;
			tabControl.SelectedIndexChanged += tabControl_SelectedIndexChanged;
			// 
			// tabPageBackToAva
			// 
			tabPageBackToAva.ImageIndex = 6;
			tabPageBackToAva.Location = new Point(4, 84);
			tabPageBackToAva.Name = "tabPageBackToAva";
			tabPageBackToAva.Size = new Size(987, 331);
			tabPageBackToAva.TabIndex = 6;
			tabPageBackToAva.UseVisualStyleBackColor = true;
			// 
			// miniToolStrip
			// 
			miniToolStrip.AccessibleName = "New item selection";
			miniToolStrip.AccessibleRole = AccessibleRole.ButtonDropDown;
			miniToolStrip.AutoSize = false;
			miniToolStrip.Dock = DockStyle.None;
			miniToolStrip.ImageScalingSize = new Size(24, 24);
			miniToolStrip.Location = new Point(1, 1);
			miniToolStrip.Name = "miniToolStrip";
			miniToolStrip.Size = new Size(1349, 22);
			miniToolStrip.TabIndex = 3;
			// 
			// toolStripStatusLabel
			// 
			toolStripStatusLabel.ClearTimeMs = 3500;
			toolStripStatusLabel.Name = "toolStripStatusLabel";
			toolStripStatusLabel.Size = new Size(0, 17);
			// 
			// tableLayoutPanel
			// 
			tableLayoutPanel.AutoScroll = true;
			tableLayoutPanel.BackColor = Color.Transparent;
			tableLayoutPanel.ColumnCount = 1;
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel.Controls.Add(tabControl, 0, 0);
			tableLayoutPanel.Controls.Add(statusStrip, 0, 1);
			tableLayoutPanel.Dock = DockStyle.Fill;
			tableLayoutPanel.Location = new Point(0, 24);
			tableLayoutPanel.Name = "tableLayoutPanel";
			tableLayoutPanel.RowCount = 2;
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel.Size = new Size(1001, 452);
			tableLayoutPanel.TabIndex = 3;
			// 
			// statusStrip
			// 
			statusStrip.ImageScalingSize = new Size(24, 24);
			statusStrip.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel });
			statusStrip.Location = new Point(0, 430);
			statusStrip.Name = "statusStrip";
			statusStrip.Padding = new Padding(1, 0, 16, 0);
			statusStrip.Size = new Size(1001, 22);
			statusStrip.TabIndex = 3;
			statusStrip.Text = "statusStrip1";
			// 
			// FormCalcMain
			// 
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(1001, 476);
			Controls.Add(tableLayoutPanel);
			Controls.Add(menuStrip);
			MinimumSize = new Size(1017, 515);
			Name = "FormCalcMain";
			Text = "Bau-Kalkulation";
			FormClosing += FormCalcMain_FormClosing;
			Load += FormCalcMain_Load;
			menuStrip.ResumeLayout(false);
			menuStrip.PerformLayout();
			tabPageBm.ResumeLayout(false);
			tableLayoutPanel2.ResumeLayout(false);
			tabPageK6.ResumeLayout(false);
			tabPageK4.ResumeLayout(false);
			tabPageK3.ResumeLayout(false);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			panel1.ResumeLayout(false);
			tabPageK2.ResumeLayout(false);
			tabPageK7.ResumeLayout(false);
			tableLayoutPanelK7.ResumeLayout(false);
			tableLayoutPanelK7.PerformLayout();
			tableLayoutPanelActionBar.ResumeLayout(false);
			tableLayoutPanelActionBar.PerformLayout();
			((ISupportInitialize)dataGridViewPositions).EndInit();
			tabControl.ResumeLayout(false);
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			statusStrip.ResumeLayout(false);
			statusStrip.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
