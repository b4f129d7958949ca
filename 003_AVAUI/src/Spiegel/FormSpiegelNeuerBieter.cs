/*
 * Adds one bidder to the project's Spiegel through one of three modes: manual entry, a price table
 * with editable price indexes, or import from a data exchange file. The mode combo box sets
 * _currentType, which decides which table rows are visible and what FormClosing does. A file
 * import runs on the BackgroundWorker: the browse click builds the import parameters and the
 * importer, DoWork runs the import, and RunWorkerCompleted copies the resulting bidder into
 * _bieter and sets _bieterLoaded. The OK click only validates and sets DialogResult. The bidder is
 * added to the project in FormClosing, through LogicProject.InsertBieter.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVALibrary.ContactUi;
using AVALibrary.ExchangeUi;
using AVALibrary.PreistabelleUi;
using AVALibrary.Selectors;
using AVAUI.Properties;
using System.ComponentModel;

namespace AVAUI.Spiegel
{
	public class FormSpiegelNeuerBieter : AvaForm
	{
		/// <summary>
		/// Collects import messages. It is cleared at the start of each import run and shown in the
		/// protocol text box and the report. After a file import, its ErrorList is passed to
		/// InsertBieter.
		/// </summary>
		private readonly AvaError _aeBieter;
		/// <summary>
		/// Parsed from the combo text with Enum.TryParse, so the combo items must stay the enum
		/// names that SetForm adds.
		/// </summary>
		private BieterNewType _currentType;
		/// <summary>
		/// Read from the selector only when OK is clicked in price-table mode.
		/// </summary>
		private PreistabelleEst? _preisTable;
		/// <summary>
		/// The bidder being built. UnloadBieter replaces it with a fresh one, and a finished import
		/// replaces it with the imported one.
		/// </summary>
		private BieterSpiegel _bieter;
		private ImportParams _importParams;
		/// <summary>
		/// Set only when an import produced a BieterSpiegel. It gates OK and closing in import
		/// mode, and it triggers the overwrite question in UnloadBieter.
		/// </summary>
		private bool _bieterLoaded;
		/// <summary>
		/// Working copy of the configured indexes, updated by preisIndexControl. It is written back
		/// into Dc.Config only on closing in price-table mode.
		/// </summary>
		private PreisIndex _preisindexes;
		private LvImporter? _lvImporter;
		/// <summary>
		/// Copied from the number text box on the UI thread before the worker starts, so DoWork
		/// reads a plain field.
		/// </summary>
		private int _importBieterNumber;

		public FormSpiegelNeuerBieter(DataControl dc) : base(dc, "160", false)
		{
			InitializeComponent();

			DpiLayout.RegisterDpiAwareButtonImage(buttonBrowseFile, Resources.OpenFile_16x16, Resources.OpenFile_32x32, new System.Drawing.Size(16, 16));

			_aeBieter = new AvaError("Neuer Bieter");
			_currentType = BieterNewType.Eingabe;

			// The number defaults to the next free one in the bidder dictionary and can be edited
			// in textBoxNummer.
			_bieter = new BieterSpiegel() { BieterNumber = LogicSpiegel.GetNextFreeBieterNumber(Dc.Project.Spiegel.BieterDictionary) };
			_bieter.Currency = dc.Config.Currency;
			_bieterLoaded = false;

			_preisindexes = Dc.Config.PreisIndexes;
		}

		#region Events

		private void FormNeuerBieter_Load(object sender, EventArgs e)
		{
			// Fills the controls before the name box gets focus.
			SetForm();

			textBoxBieterName.Focus();
		}

		private void FormNeuerBieter_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is refused while an import runs, because the worker still writes
			// _importParams and the importer.
			if (backgroundWorker.IsBusy)
			{
				e.Cancel = true;

				return;
			}

			// Any close without OK, such as Cancel or the window's close box, asks for
			// confirmation. Answering Yes closes without inserting a bidder.
			if (DialogResult != DialogResult.OK)
			{
				switch (AvaMessageBox.Show(Resources.General_QCancelOperation, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo))
				{
					case DialogResult.Yes:
						return;

					case DialogResult.No:
						e.Cancel = true;

						return;
				}
			}

			// The typed number replaces the one assigned when the bidder was created.
			_bieter.BieterNumber = int.Parse(textBoxNummer.Text);
			FormUtils.SaveShortContact(textBoxBieterName.Text, _bieter.Company, _bieter.Person);

			if (_currentType == BieterNewType.Preistabelle)
			{
				// Replaces Dc.Config with a copy that carries the edited indexes. The next call
				// therefore prices with them. Without a selected table, it gets an empty price
				// collection.
				Dc.Config = new ProjectConfig(Dc.Config) { PreisIndexes = _preisindexes };
				LogicProject.SetBieterFromPreistabelle(_bieter, Dc.Project.Positions, _preisTable != null ? _preisTable.PreisDictionary : new SchaetzDatenPreisCollection(), Dc.Project.ProjektSchaetzpreise, Dc.Config.PreisIndexes);
			}

			// Entered and price-table bidders get a fresh gap dictionary over the project
			// positions and no variables. An imported bidder keeps what the import gave it.
			if (_currentType == BieterNewType.Eingabe || _currentType == BieterNewType.Preistabelle)
			{
				_bieter.LueckenDictionary = new PositionsLueckenDictionary(Dc.Project.Positions, true);
				_bieter.Variables = new VariableCollection();
			}

			if (_currentType == BieterNewType.Preistabelle)
			{
				if (_preisTable != null)
					_bieter.SourcePriceTableName = _preisTable.Name;
			}

			// In import mode the dialog cannot close as accepted until a bidder has been loaded.
			// Only this path passes the import errors to InsertBieter; the other modes pass an
			// empty collection.
			if (_currentType == BieterNewType.Datenträgerimport)
			{
				if (!_bieterLoaded)
				{
					e.Cancel = true;

					return;
				}

				_bieter.SourceFileName = textBoxFile.Text;
				LogicProject.InsertBieter(Dc.Project.Spiegel, _bieter, _aeBieter.ErrorList);

				return;
			}

			LogicProject.InsertBieter(Dc.Project.Spiegel, _bieter, []);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The checks run in this order: a missing import, then validation errors, then a
			// missing price table. Each one returns before DialogResult is set.
			if (_currentType == BieterNewType.Datenträgerimport && !_bieterLoaded)
				return;

			if (avaErrorProvider.Count > 0)
			{
				FormUtils.ShowMessageBoxWarning(new ComponentResourceManager(typeof(FormSpiegelNeuerBieter)).GetString("FixErrorsFirst"));

				return;
			}

			if (_currentType == BieterNewType.Preistabelle)
			{
				_preisTable = (PreistabelleEst?)priceTableSelector.Value;
				if (_preisTable == null)
				{
					FormUtils.ShowMessageBoxWarning(new ComponentResourceManager(typeof(FormSpiegelNeuerBieter)).GetString("SelectPriceTable"));

					return;
				}
			}

			DialogResult = DialogResult.OK;

			Close();
		}

		private void comboBoxOption_SelectedIndexChanged(object sender, EventArgs e)
		{
			// If a loaded import exists and the user declines to discard it, the layout is left as
			// it was.
			Enum.TryParse(comboBoxOption.Text, out _currentType);

			if (!UnloadBieter())
				return;

			SetFormSpecificMode();
		}

		private void buttonBrowseFile_Click(object sender, EventArgs e)
		{
			if (avaErrorProvider.Count > 0)
			{
				FormUtils.ShowMessageBoxWarning(new ComponentResourceManager(typeof(FormSpiegelNeuerBieter)).GetString("FixErrorsFirst"));

				return;
			}

			if (!UnloadBieter())
				return;

			// Builds bidder-only import parameters for the selected exchange format. The project's
			// LV itself is not imported.
			_importParams = ImportParams.InitImportParams(Dc, Dc.Project.Positions, comboBoxDataExchangeFormat.Value);
			_importParams.ImportLv = false;
			_importParams.ImportBieter = true;

			FormUtils.SetFileDialogLvToNorm(openFileDialog, Resources.FormLvImportExport_FormTitleImport, _importParams);

			textBoxFile.Text = openFileDialog.FileName;
			textBoxErrorProtocol.Clear();

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// The importer works on a fresh import project that has the current project's Id.
				// It is merged into the real project only in DoWork.
				_lvImporter = LvImporter.InitialiseLvImporter(Dc, _importParams, _aeBieter);
				_lvImporter.Project = DataControl.InitializeProjectImport(Dc.Project.Id);

				_importParams.FilePath = openFileDialog.FileName;
				_importParams.SetUnitedImport(Dc.Project, _lvImporter.Project);

				// Excel files need the column mapping dialog first. Cancelling it ends the browse
				// before the worker starts.
				if (_lvImporter is LvExcelImport lve)
				{
					using FormLvExcelImport formImportExcel = new(Dc, _importParams.FilePath, lve, _aeBieter);

					if (formImportExcel.ShowDialog() != DialogResult.OK)
						return;
				}

				_importBieterNumber = int.Parse(textBoxNummer.Text);
				backgroundWorker.RunWorkerAsync();

				// These controls stay disabled until RunWorkerCompleted re-enables them.
				buttonOK.Enabled = buttonBrowseFile.Enabled = comboBoxDataExchangeFormat.Enabled = comboBoxOption.Enabled = textBoxNummer.Enabled = contactEditControlAuftraggeber.Enabled = false;
			}
		}

		/// <summary>
		/// Returns true when nothing is loaded, or when the user agrees to drop the loaded bidder.
		/// In the second case, a new empty bidder with the next free number takes its place and the
		/// controls are refreshed.
		/// </summary>
		private bool UnloadBieter()
		{
			if (!_bieterLoaded)
				return true;

			if (AskContinue() == DialogResult.No)
				return false;

			_bieterLoaded = false;
			_bieter = new BieterSpiegel() { Currency = Dc.Config.Currency, BieterNumber = LogicSpiegel.GetNextFreeBieterNumber(Dc.Project.Spiegel.BieterDictionary) };

			SetFormFromBieter();

			return true;
		}

		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Clearing first keeps only this run's messages in the protocol.
			_aeBieter.Clear();

			_lvImporter.RunPreImport();

			var preImportInfo = _importParams.GaebPreImportInfo;
			// An incomplete GAEB pre-import stops the run here. RunWorkerCompleted checks the same
			// condition and stops after re-enabling the controls.
			if (preImportInfo != null && !preImportInfo.IsComplete)
				return;

			_lvImporter.Run();
			_lvImporter.Done();
			_importParams.SetUnitedImport(Dc.Project, _lvImporter.Project);

			// The returned bidder is stored in the import parameters so that RunWorkerCompleted
			// can pick it up on the UI thread.
			_importParams.SelectedBieter = LogicProject.InsertBieterInProjectFromNewProject(Dc, Dc.Project, _lvImporter.Project, _aeBieter, null, _importParams, _importBieterNumber, false);

			LvImporter.FinalizeImportedProject(_lvImporter.Project, _aeBieter);
		}

		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Errors are printed before the abort checks, so they are shown even when the import
			// stopped or failed.
			if (!_aeBieter.IsEmpty())
				_aeBieter.PrintErrorToCustomTextBoxAll(Dc, textBoxErrorProtocol, false);

			buttonOK.Enabled = buttonBrowseFile.Enabled = comboBoxDataExchangeFormat.Enabled = comboBoxOption.Enabled = textBoxNummer.Enabled = contactEditControlAuftraggeber.Enabled = true;

			var preImportInfo = _importParams.GaebPreImportInfo;
			if (preImportInfo != null && !preImportInfo.IsComplete)
				return;

			// e.Error holds any exception thrown in DoWork.
			if (e.Error != null)
			{
				FormUtils.ShowMessageBoxError(e.Error.Message);

				return;
			}

			// Any result that is not a BieterSpiegel leaves the form in its unloaded state.
			if (_importParams.SelectedBieter is not BieterSpiegel selectedBieter)
				return;

			_bieter = selectedBieter;

			_bieter.SourceFileName = _importParams.FilePath;
			_bieterLoaded = true;

			// Once a bidder is loaded, the mode is locked. Browsing again still goes through
			// UnloadBieter.
			comboBoxOption.Enabled = false;
			SetFormSpecificMode();
			SetFormFromBieter();
		}

		#endregion Events

		#region Überschriebene Methoden

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		#endregion Überschriebene Methoden

		#region Methoden

		private static DialogResult AskContinue()
		{
			// Offers Yes/No. Only No makes UnloadBieter keep the loaded bidder.
			return AvaMessageBox.Show(
				Resources.FormSpiegelNeuerBieter_AskContinueOverwriteImportedProject,
				ProductConfig.Instance.ProgramName,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Information);
		}

		private void SetForm()
		{
			Text = Resources.FormSpiegelNeuerBieter_FormTitleNew;

			priceTableSelector.InitControl(Dc, Preistabelle.Type.Schaetzpreise, Dc.Prt.GetSelectedPreistabelle(Preistabelle.Type.Schaetzpreise));
			preisIndexControl.InitPreisIndexEingabe(Dc.Config.PreisanteilNames, Dc.Config.PreisIndexes, Dc.Config.Preisanteile);
			comboBoxDataExchangeFormat.InitializeComboBox(DataExchangeFileFormat.None, false);

			#region fülle Combobox "comboBoxOption"

			// Runs before the combo is filled, because setting SelectedIndex raises
			// SelectedIndexChanged, which lays out the form for the selected mode.
			SetFormFromBieter();

			comboBoxOption.Items.Clear();
			foreach (BieterNewType value in Enum.GetValues(typeof(BieterNewType)))
			{
				comboBoxOption.Items.Add(value.ToString());
			}

			comboBoxOption.SelectedIndex = comboBoxOption.FindString(_currentType.ToString());

			#endregion fülle Combobox "comboBoxOption"
		}

		private void SetFormSpecificMode()
		{
			// Both optional groups are hidden first, and then only the group for the current mode
			// is shown.
			SetFormPreistabelle(false);
			SetFormFile(false);

			switch (_currentType)
			{
				case BieterNewType.Eingabe:
					textBoxBieterName.Focus();

					break;

				case BieterNewType.Preistabelle:
					SetFormPreistabelle(true);
					priceTableSelector.Focus();

					break;

				case BieterNewType.Datenträgerimport:
					SetFormFile(true);
					buttonBrowseFile.Focus();

					break;
			}
		}

		private void SetFormFromBieter()
		{
			contactEditControlAuftraggeber.InitControl(Dc, _bieter, ValidatorType.PositionTable, Dc.Config.ContactDbFile, textBoxBieterName);

			// The number is formatted with at least two digits: 3 becomes "03". Setting Text also
			// runs the number validation in textBoxNummer_TextChanged.
			textBoxNummer.Text = _bieter.BieterNumber.ToString("00");
			textBoxFile.Text = _bieter.SourceFileName;

			if (!string.IsNullOrEmpty(_bieter.SourcePriceTableName))
				priceTableSelector.Value = Dc.Prt.GetPreistabelle(_bieter.SourcePriceTableName, Preistabelle.Type.Schaetzpreise, false);

			textBoxBieterName.Text = FormUtils.GetShortContact(_bieter.Company, _bieter.Person);
		}

		private void SetFormPreistabelle(bool set)
		{
			if (set)
			{
				// Rows 4 and 5 hold the price table selector and the index control.
				DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel1, 4, true);
				DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel1, 5, true);
			}
			else
			{
				DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel1, 4, false);
				DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel1, 5, false);
			}

			priceTableSelector.Visible = set;
			preisIndexControl.Visible = set;
		}

		private void SetFormFile(bool set)
		{
			if (set)
			{
				// Row 3 holds the format combo, the file box and the browse button. In import mode
				// the name can only be edited after a bidder has loaded.
				DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel1, 3, true);
				textBoxBieterName.Enabled = _bieterLoaded;
			}
			else
			{
				DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel1, 3, false);
				textBoxBieterName.Enabled = true;
			}

			textBoxFile.Visible = set;
			buttonBrowseFile.Visible = set;
			textBoxErrorProtocol.Visible = set;
			buttonErrorProtocol.Visible = set;

			comboBoxDataExchangeFormat.Visible = set;
		}

		private void textBoxNummer_TextChanged(object sender, EventArgs e)
		{
			// Checks the number against the existing bidders. An error here blocks both OK and
			// browsing through avaErrorProvider.Count.
			avaErrorProvider.SetError(textBoxNummer, Validator.CheckBieterNumber(Dc.Project.Spiegel, textBoxNummer.Text, string.Empty, -1));
		}

		private void preisIndexControl_PreisIndexChanged(object sender, EventArgs e)
		{
			_preisindexes = preisIndexControl.Value;
		}

		private void buttonErrorProtocol_Click(object sender, EventArgs e)
		{
			// There is nothing to report until a browse has created an importer.
			if (_lvImporter == null)
				return;
			var protokoll = ReportHandler.PrintErrorProtocol(Dc, $"Fehlerprotokoll - {_aeBieter.Title}", _aeBieter.ErrorList.ToList<IErrorContent>(), _lvImporter.PrjConfig, _aeBieter);
			ReportHandler.LaunchReportPreview(Dc, protokoll, "Import-Protokoll");
		}

		#endregion Methoden

		#region Designer

		private IContainer components;
		private Label label1;
		private AbisTextBox textBoxNummer;
		private AvaButton buttonOK;
		private AvaComboBox comboBoxOption;
		private Label label4;
		private Label labelPreisTable;
		private OpenFileDialog openFileDialog;
		private Label labelBezeichnung;
		private AbisTextBox textBoxBieterName;
		private AbisTextBox textBoxErrorProtocol;
		private BackgroundWorker backgroundWorker;
		private AbisTextBox textBoxFile;
		private AvaButton buttonCancel;
		private AvaErrorProvider avaErrorProvider;
		private PreistabelleSelector priceTableSelector;
		private PreisIndexControl preisIndexControl;
		private TableLayoutPanel tableLayoutPanel1;
		private AvaButton buttonErrorProtocol;
		private ComboBoxDataExchangeFormat comboBoxDataExchangeFormat;
		private AvaButton buttonBrowseFile;
		private ContactEditControl contactEditControlAuftraggeber;

		/// <summary>
		/// Builds an 8-row, 3-column table. The row indices used in SetFormFile and
		/// SetFormPreistabelle (3, 4, 5) must match the rows the controls are added to here.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSpiegelNeuerBieter));
			openFileDialog = new OpenFileDialog();
			backgroundWorker = new BackgroundWorker();
			buttonCancel = new AvaButton();
			tableLayoutPanel1 = new TableLayoutPanel();
			buttonErrorProtocol = new AvaButton();
			textBoxBieterName = new AbisTextBox();
			priceTableSelector = new PreistabelleSelector();
			textBoxFile = new AbisTextBox();
			label1 = new Label();
			textBoxNummer = new AbisTextBox();
			labelPreisTable = new Label();
			labelBezeichnung = new Label();
			label4 = new Label();
			comboBoxOption = new AvaComboBox();
			textBoxErrorProtocol = new AbisTextBox();
			preisIndexControl = new PreisIndexControl();
			comboBoxDataExchangeFormat = new ComboBoxDataExchangeFormat();
			buttonBrowseFile = new AvaButton();
			contactEditControlAuftraggeber = new ContactEditControl();
			buttonOK = new AvaButton();
			avaErrorProvider = new AvaErrorProvider();
			tableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)avaErrorProvider).BeginInit();
			SuspendLayout();
			// 
			// backgroundWorker
			// 
			backgroundWorker.WorkerReportsProgress = true;
			backgroundWorker.WorkerSupportsCancellation = true;
			backgroundWorker.DoWork += backgroundWorker_DoWork;
			backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
			// 
			// buttonCancel
			// 
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new System.Drawing.Point(441, 290);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Anchor = AnchorStyles.Right;
			buttonCancel.TabIndex = 70;
			buttonCancel.Text = "Abbrechen";
			buttonCancel.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 3;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
			tableLayoutPanel1.Controls.Add(buttonErrorProtocol, 0, 7);
			tableLayoutPanel1.Controls.Add(textBoxBieterName, 1, 2);
			tableLayoutPanel1.Controls.Add(buttonCancel, 2, 7);
			tableLayoutPanel1.Controls.Add(priceTableSelector, 1, 4);
			tableLayoutPanel1.Controls.Add(textBoxFile, 1, 3);
			tableLayoutPanel1.Controls.Add(label1, 0, 0);
			tableLayoutPanel1.Controls.Add(textBoxNummer, 1, 0);
			tableLayoutPanel1.Controls.Add(labelPreisTable, 0, 4);
			tableLayoutPanel1.Controls.Add(labelBezeichnung, 0, 2);
			tableLayoutPanel1.Controls.Add(label4, 0, 1);
			tableLayoutPanel1.Controls.Add(comboBoxOption, 1, 1);
			tableLayoutPanel1.Controls.Add(textBoxErrorProtocol, 0, 6);
			tableLayoutPanel1.Controls.Add(preisIndexControl, 1, 5);
			tableLayoutPanel1.Controls.Add(comboBoxDataExchangeFormat, 0, 3);
			tableLayoutPanel1.Controls.Add(buttonBrowseFile, 2, 3);
			tableLayoutPanel1.Controls.Add(contactEditControlAuftraggeber, 2, 2);
			tableLayoutPanel1.Controls.Add(buttonOK, 1, 7);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 8;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 65F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel1.Size = new System.Drawing.Size(544, 316);
			tableLayoutPanel1.TabIndex = 103;
			// 
			// buttonErrorProtocol
			// 
			buttonErrorProtocol.Location = new System.Drawing.Point(3, 290);
			buttonErrorProtocol.Name = "buttonErrorProtocol";
			buttonErrorProtocol.Anchor = AnchorStyles.Left;
			buttonErrorProtocol.TabIndex = 68;
			buttonErrorProtocol.Text = "Protokoll...";
			buttonErrorProtocol.UseVisualStyleBackColor = true;
			buttonErrorProtocol.Click += buttonErrorProtocol_Click;
			// 
			// textBoxBieterName
			// 
			textBoxBieterName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			textBoxBieterName.Location = new System.Drawing.Point(109, 57);
			textBoxBieterName.Margin = new Padding(3, 3, 2, 2);
			textBoxBieterName.Name = "textBoxBieterName";
			textBoxBieterName.TabIndex = 3;
			// 
			// priceTableSelector
			// 
			priceTableSelector.AllowCreateNew = false;
			priceTableSelector.Dock = DockStyle.Fill;
			priceTableSelector.Location = new System.Drawing.Point(109, 111);
			priceTableSelector.Margin = new Padding(3, 3, 2, 2);
			priceTableSelector.Name = "priceTableSelector";
			priceTableSelector.Size = new System.Drawing.Size(327, 22);
			priceTableSelector.TabIndex = 7;
			priceTableSelector.Value = null;
			// 
			// textBoxFile
			// 
			textBoxFile.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			textBoxFile.Enabled = false;
			textBoxFile.Location = new System.Drawing.Point(109, 84);
			textBoxFile.Margin = new Padding(3, 3, 2, 2);
			textBoxFile.Name = "textBoxFile";
			textBoxFile.TabIndex = 5;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Dock = DockStyle.Fill;
			label1.Location = new System.Drawing.Point(3, 3);
			label1.Margin = new Padding(3);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(100, 21);
			label1.TabIndex = 0;
			label1.Text = "Nummer";
			// 
			// textBoxNummer
			// 
			textBoxNummer.Location = new System.Drawing.Point(109, 3);
			textBoxNummer.Margin = new Padding(3, 3, 2, 2);
			textBoxNummer.Name = "textBoxNummer";
			textBoxNummer.Size = new System.Drawing.Size(55, 24);
			textBoxNummer.TabIndex = 1;
			textBoxNummer.TabStop = false;
			textBoxNummer.TextChanged += textBoxNummer_TextChanged;
			// 
			// labelPreisTable
			// 
			labelPreisTable.AutoSize = true;
			labelPreisTable.Dock = DockStyle.Fill;
			labelPreisTable.Location = new System.Drawing.Point(3, 111);
			labelPreisTable.Margin = new Padding(3);
			labelPreisTable.Name = "labelPreisTable";
			labelPreisTable.Size = new System.Drawing.Size(100, 21);
			labelPreisTable.TabIndex = 12;
			labelPreisTable.Text = "Preistabelle";
			// 
			// labelBezeichnung
			// 
			labelBezeichnung.AutoSize = true;
			labelBezeichnung.Dock = DockStyle.Fill;
			labelBezeichnung.Location = new System.Drawing.Point(3, 57);
			labelBezeichnung.Margin = new Padding(3);
			labelBezeichnung.Name = "labelBezeichnung";
			labelBezeichnung.Size = new System.Drawing.Size(100, 21);
			labelBezeichnung.TabIndex = 17;
			labelBezeichnung.Text = "Bezeichnung";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Dock = DockStyle.Fill;
			label4.Location = new System.Drawing.Point(3, 30);
			label4.Margin = new Padding(3);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(100, 21);
			label4.TabIndex = 9;
			label4.Text = "Optionen";
			// 
			// comboBoxOption
			// 
			comboBoxOption.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxOption.FormattingEnabled = true;
			comboBoxOption.Location = new System.Drawing.Point(109, 30);
			comboBoxOption.Margin = new Padding(3, 3, 2, 2);
			comboBoxOption.Name = "comboBoxOption";
			comboBoxOption.Size = new System.Drawing.Size(327, 24);
			comboBoxOption.TabIndex = 2;
			comboBoxOption.SelectedIndexChanged += comboBoxOption_SelectedIndexChanged;
			// 
			// textBoxErrorProtocol
			// 
			tableLayoutPanel1.SetColumnSpan(textBoxErrorProtocol, 3);
			textBoxErrorProtocol.Dock = DockStyle.Fill;
			textBoxErrorProtocol.Location = new System.Drawing.Point(4, 203);
			textBoxErrorProtocol.Margin = new Padding(3, 3, 3, 3);
			textBoxErrorProtocol.Multiline = true;
			textBoxErrorProtocol.Name = "textBoxErrorProtocol";
			textBoxErrorProtocol.ReadOnly = true;
			textBoxErrorProtocol.TabIndex = 50;
			textBoxErrorProtocol.TabStop = false;
			// 
			// preisIndexControl
			// 
			preisIndexControl.Dock = DockStyle.Fill;
			preisIndexControl.Location = new System.Drawing.Point(110, 138);
			preisIndexControl.Margin = new Padding(3, 3, 3, 3);
			preisIndexControl.Name = "preisIndexControl";
			preisIndexControl.Size = new System.Drawing.Size(324, 59);
			preisIndexControl.TabIndex = 8;
			preisIndexControl.Value = (PreisIndex)resources.GetObject("preisIndexControl.Value");
			preisIndexControl.PreisIndexChanged += preisIndexControl_PreisIndexChanged;
			// 
			// comboBoxDataExchangeFormat
			// 
			comboBoxDataExchangeFormat.BackColor = System.Drawing.SystemColors.Control;
			comboBoxDataExchangeFormat.Dock = DockStyle.Fill;
			comboBoxDataExchangeFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxDataExchangeFormat.HideArrowOnReadonly = true;
			comboBoxDataExchangeFormat.Location = new System.Drawing.Point(3, 84);
			comboBoxDataExchangeFormat.Margin = new Padding(3, 3, 2, 2);
			comboBoxDataExchangeFormat.MaximumSize = new System.Drawing.Size(0, 0);
			comboBoxDataExchangeFormat.Name = "comboBoxDataExchangeFormat";
			comboBoxDataExchangeFormat.ReadOnly = false;
			comboBoxDataExchangeFormat.Size = new System.Drawing.Size(101, 23);
			comboBoxDataExchangeFormat.TabIndex = 71;
			comboBoxDataExchangeFormat.Value = DataExchangeFileFormat.None;
			// 
			// buttonBrowseFile
			// 
			buttonBrowseFile.Image = (System.Drawing.Image)resources.GetObject("buttonBrowseFile.Image");
			buttonBrowseFile.Location = new System.Drawing.Point(442, 84);
			buttonBrowseFile.Margin = new Padding(3, 3, 3, 3);
			buttonBrowseFile.Name = "buttonBrowseFile";
			buttonBrowseFile.Role = ButtonRole.Browse;
			buttonBrowseFile.TabIndex = 72;
			buttonBrowseFile.UseVisualStyleBackColor = true;
			buttonBrowseFile.Click += buttonBrowseFile_Click;
			// 
			// contactEditControlAuftraggeber
			// 
			contactEditControlAuftraggeber.Dock = DockStyle.Fill;
			contactEditControlAuftraggeber.AllowExport = true;
			contactEditControlAuftraggeber.AllowImport = true;
			contactEditControlAuftraggeber.Location = new System.Drawing.Point(438, 54);
			contactEditControlAuftraggeber.Margin = new Padding(3, 0, 3, 0);
			contactEditControlAuftraggeber.Name = "contactEditControlAuftraggeber";
			contactEditControlAuftraggeber.ReadOnly = false;
			contactEditControlAuftraggeber.ShowContactEdit = true;
			contactEditControlAuftraggeber.Size = new System.Drawing.Size(106, 27);
			contactEditControlAuftraggeber.TabIndex = 73;
			// 
			// buttonOK
			// 
			buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			buttonOK.Location = new System.Drawing.Point(335, 290);
			buttonOK.Name = "buttonOK";
			buttonOK.TabIndex = 69;
			buttonOK.Text = "Okay";
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += buttonOK_Click;
			// 
			// avaErrorProvider
			// 
			avaErrorProvider.ContainerControl = this;
			// 
			// FormSpiegelNeuerBieter
			// 
			AcceptButton = buttonOK;
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new System.Drawing.Size(544, 316);
			Controls.Add(tableLayoutPanel1);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Margin = new Padding(3, 3, 3, 3);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormSpiegelNeuerBieter";
			Text = "Neuer Bieter";
			FormClosing += FormNeuerBieter_FormClosing;
			Load += FormNeuerBieter_Load;
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((ISupportInitialize)avaErrorProvider).EndInit();
			ResumeLayout(false);
		}

		#endregion Designer

		#region Hilfstypen

		/// <summary>
		/// The value names are shown in the mode combo and parsed back from its text. The
		/// declaration order sets the item order in the combo.
		/// </summary>
		private enum BieterNewType
		{
			Eingabe,
			Preistabelle,
			Datenträgerimport,
		}

		#endregion Hilfstypen
	}
}
