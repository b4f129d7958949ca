/*
 * Builds and lays out a settings dialog that edits the project, system and program configuration
 * held by the data control, plus the list of imported price files. The constructor takes these
 * from the data control and keeps its own instances for comparison, then creates the designer
 * controls and adjusts the layout in code. It also wires tooltips that explain why the varZZ
 * checkboxes are disabled and hooks tab size changes to a queued layout pass. IsDirty first calls
 * SaveAllOptions and then compares the data control's live state against the instances captured at
 * construction. SetForm applies licence restrictions, loads each tab's values and only then
 * attaches checkbox handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Datatypes.ImportedFile;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using LanbeVio.UiControls.FontDialog;
using AVALibrary.Eurobau;
using AVALibrary.PreisspiegelUi;
using AVALibrary.PreistabelleUi;
using AVALibrary.PrintUi.TabFormat.Components;
using AVALibrary.Selectors.UserPathProfile;
using AVAUI.Properties;

namespace AVAUI.Misc
{
    /// <summary>
    /// Advanced options form.
    /// </summary>
    /// <seealso cref="LanbeVio.UiControls.AvaForm" />
    public partial class FormAdvancedOptions : AvaForm
    {
        #region Attributes

        /// <summary>
        /// Error object created in the constructor with the dialog's caption.
        /// </summary>
        private readonly AvaError _ae;
        /// <summary>
        /// Imported price files read from Dc.Prt at construction; IsDirty compares the current list
        /// against this one.
        /// </summary>
        private readonly ImportedFileCollection _importedPreisDateien;
        /// <summary>
        /// Program module passed to the constructor; the checkBoxZzVar tooltip lambda passes it to
        /// VarZzUiVisibility.IsHidden.
        /// </summary>
        private readonly ProgramModule _selectedMode;
        private readonly AvaFontDialog _fontDialog;
        /// <summary>
        /// Built from Dc.ConfigSys in the constructor and compared with it in IsDirty;
        /// _projectConfig and _prgConfig below are built the same way from Dc.Config and
        /// Dc.ConfigPrg.
        /// </summary>
        private readonly LanbeVio.Config.SystemConfig _sysConfig;
        private LanbeVio.Config.ProjectConfig _projectConfig;
        private LanbeVio.Config.ProgramConfig _prgConfig;
        /// <summary>
        /// Tooltip registered with the components container; both varZZ tooltip hooks share it.
        /// </summary>
        private readonly ToolTip _varZzToolTip;
        /// <summary>
        /// Evaluated once from Dc.Project in the constructor, so it does not follow project changes
        /// made while the dialog is open; both tooltip lambdas read it.
        /// </summary>
        private readonly bool _canHideVarZzControls;
        private bool _tabLayoutPending;
        private string _shownOutputPaths;
        private bool _adjustingTabLayout;

        /// <summary>
        /// Wenn Änderungen vorgenommen wurden, die sich auf den Inhalt der Tabelle "LV-Positionen" im Hauptfenster
        /// auswirken (z.b. die Angebotssummenformel), wird dieses Flag gesetzt.
        /// Dann muss beim Schließen dieses Dialogs das Hauptfenster aktualisiert werden.
        /// </summary>
        private bool _lpAuswahlNeedsUpdate;
        /// <summary>
        /// Wenn Änderungen vorgenommen wurden, die sich auf den Inhalt der Tabelle "Hauptformular" im Hauptfenster
        /// auswirken (z.b. die Ansicht), wird dieses Flag gesetzt.
        /// Dann muss beim Schließen dieses Dialogs das Hauptfenster aktualisiert werden.
        /// </summary>
        private bool _mainFormNeedsUpdate;

        /// <summary>
        /// Of these key flags, the constructor resets only _sKeyPressed and _tKeyPressed
        /// explicitly; the others start at the default false.
        /// </summary>
        private bool _aKeyPressed;
        private bool _sKeyPressed;
        private bool _tKeyPressed;
        private bool _hKeyPressed;
        private bool _lKeyPressed;

        /// <summary>
        /// Designer container; it can still be null after InitializeComponent, so the constructor
        /// creates it before building the tooltip.
        /// </summary>
        private IContainer components;
        private AvaButton buttonOK;
        private TabPage tabPageAdvanced;
        private CheckBox checkBoxSaveOldFormatProject;
        private CheckBox checkBoxEditStandardPositions;
        private TabPage tabPageAllgemein;
        private GroupBox groupBoxAllgemein;
        private GroupBox groupBoxAngebot;
        private GroupBox groupBoxKos;
        private TabControl tabControl;
        private GroupBox groupBoxOutputPath;
        private SydanixTextBox textBoxOutputPathPrintCustom;
        private RadioButton radioButtonOutputPathPrintCustom;
        private RadioButton radioButtonOutputPathPrintDocuments;
        private RadioButton radioButtonOutputPathPrintProject;
        private AvaButton buttonOutputPathPrintSelect;
        private FolderBrowserDialog folderBrowserDialogOutputPathSelect;
        private GroupBox groupBox4;
        private AvaButton buttonOutputPathDtrSelect;
        private SydanixTextBox textBoxOutputPathDtrCustom;
        private RadioButton radioButtonOutputPathDtrCustom;
        private RadioButton radioButtonOutputPathDtrDocuments;
        private RadioButton radioButtonOutputPathDtrProject;
        private CheckBox checkBoxSaveOldFormatLb;
        private CheckBox checkBoxSaveOldPriceTables;
        private PreistabelleSelector priceTableSelectorCalc;
        private PreistabelleSelector priceTableSelectorEst;
        private GroupBox groupBoxPreisspiegel;
        private GroupBox groupBoxAbcAnalyse;
        private CheckBox checkBoxNachlassPositionsweise;
        private AvaErrorProvider avaErrorProvider;
        private AbcControl abcControl;
        private CheckBox checkBoxProjectsArchiveable;
        private CheckBox checkBoxAllowTranslations;
        private GroupBox groupBox1;
        private AvaButton buttonCancel;
        private TabPage tabPagePaths;
        private AvaPathSettings avaPathSettings;
        private TableLayoutPanel tableLayoutPanel1;
        private TabPage tabPageView;
        private CheckBox checkBoxGridlines;
        private CheckBox checkBoxEinheitAntiSuperscript;
        private GroupBox groupBoxAnsichtPositionsAuswahl;
        private CheckBox checkBoxSchaetzpreisPreisanteileLb;
        private CheckBox checkBoxEinheitspreisLb;
        private CheckBox checkBoxPreisstreuungLb;
        private CheckBox checkBoxMittelpreisLb;
        private CheckBox checkBoxPreisanteileLb;
        private CheckBox checkBoxMindestpreisLb;
        private GroupBox groupBoxAnsichtSpaltenHauptfenster;
        private CheckBox checkBoxLuecken;
        private GroupBox groupBoxViewKostenschaetzungPreise;
        private CheckBox checkBoxMindestpreis;
        private CheckBox checkBoxPreisStreuung;
        private CheckBox checkBoxMittelpreis;
        private CheckBox checkBoxPositionspreisKs;
        private GroupBox groupBoxViewAnbotlegungpreise;
        private CheckBox checkBoxEinheitspreis;
        private CheckBox checkBoxPositionspreis;
        private CheckBox checkBoxPreisanteile;
        private CheckBox checkBoxWesentlichGarantieRegie;
        private CheckBox checkBoxPosart;
        private CheckBox checkBoxEinheit;
        private CheckBox checkBoxStichwort;
        private CheckBox checkBoxLeistungsteil;
        private CheckBox checkBoxMenge;
        private CheckBox checkBoxKostengruppe;
        private AvaButton buttonFontLangtextWindows;
        private GroupBox groupBox6;
        private AvaComboBox comboBoxValidate;
        private Label label1;
        private Label label4;
        private PreisIndexControl preisIndexControl;
        private ColorDialog colorDialog1;
        private TableLayoutPanel tableLayoutPanel2;
        private CheckBox checkBoxEditStandardLbs;
        private GroupBox groupBoxAutoSave;
        private Label labelAutosave;
        private CheckBox checkBoxTax;
        private GroupBox groupBoxRecentProjects;
        private Label label3;
        private CheckBox checkBoxNewPosDefaultProjektpos;
        private GroupBox groupBoxRoundMengen;
        private Label labelRoundAufschlag;
        private Label labelRoundTeilwert;
        private CheckBox checkBoxRoundUp;
        private CheckBox checkBoxRoundMengen;
        private CheckBox checkBoxRoundStk;
        private TrackBar trackBarRoundTeilwert;
        private CheckBox checkBoxAllowFreeStructure;
        private GroupBox groupBoxTabellendarstellung;
        private TableLayoutPanel tableLayoutPanelTabellendarstellung;
        private GroupBox groupBoxPerformance;
        private CheckBox checkBoxDisabelBackgroundImages;
        private CheckBox checkBoxUlgColor;
        private CheckBox checkBoxLgColor;
        private CheckBox checkBoxOgColor;
        private CheckBox checkBoxHgColor;
        private CheckBox checkBoxOgBold;
        private CheckBox checkBoxHgBold;
        private CheckBox checkBoxLgBold;
        private CheckBox checkBoxUlgBold;
        private GroupBox groupBoxDtr;
        private GroupBox groupBoxFunctionality;
        private CheckBox checkBoxHideVarZZControls;
        private GroupBox groupBoxCompatibility;
        private GroupBox groupBoxPosition;
        private CheckBox checkBoxSuggestEinheit;
        private AvaButton buttonResetSpiegelAuswertungColWidths;
        private OpenFileDialog openFileDialogConfig;
        private SaveFileDialog saveFileDialogConfig;
        private CheckBox checkBoxGaebVersion;
        private CheckBox checkBoxZzVar;
        private CheckBox checkBoxLocalHelp;
        private TableLayoutPanel tableLayoutPanelGeneral;
        private GroupBox groupBoxConfigAll;
        private AvaButton buttonDefaultValuesAll;
        private AvaButton buttonLoadConfigAll;
        private AvaButton buttonSaveConfigAll;
        private GroupBox groupBoxContactDb;
        private CheckBox checkBoxLockLvDatenInAngebotsprüfung;
        private AvaButton buttonContactDb;
        private GroupBox groupBoxAnsichtPreisspiegelBieterliste;
        private CheckBox checkBoxNettosumme;
        private CheckBox checkBoxEndnachlass;
        private CheckBox checkBoxEndsumme;
        private CheckBox checkBoxAngebotsendsumme;
        private CheckBox checkBoxSkonto;
        private CheckBox checkBoxBruttosumme;
        private CheckBox checkBoxUstSumme;
        private AvaColorPickerControl colorPickEditOg;
        private AvaColorPickerControl colorPickEditLg;
        private AvaColorPickerControl colorPickEditUlg;
        private CheckBox checkBoxDisableInsertSelectedPositionQuestionDialog;
        private CheckBox checkBoxPreisanteileEst;
        private EurobauLoginControl eurobauLoginControl;
        private CheckBox checkBoxPreferOldAbre;
        private GroupBox groupBoxExcelExport;
        private CheckBox checkBoxDotAfterSub2;
        private CheckBox checkBoxDotAfterSub1;
        private CheckBox checkBoxDotAfterSuper1;
        private CheckBox checkBoxDotAfterSuper2;
        private CheckBox checkBoxRoundVe;
        private AvaButton button1;
        private NumberSeparatorControl numberSeparatorControlMengen;
        private CheckBox checkBoxClosedXmlApi;
        private AvaButton buttonResetWarnings;
        private GroupBox groupBoxAbrechnung;
        private CheckBox checkBoxAbrechnungSollMengenHauptauftragEditierbar;
        private CheckBox checkBoxEnableDeleteAbrePositions;
        private CheckBox checkBoxEnableEditClosedAz;
        private AvaButton buttonLueckenFormat;
        private Label label6;
        private RadioButton radioButtonOverrideZPosDisabled;
        private RadioButton radioButtonOverrideZPosEnabled;
        private RadioButton radioButtonOverrideZPosAlways;
        private CheckBox checkBoxShowEnterpriseConfig;
        private CheckBox checkBoxPreisHistoryKs;
        private CheckBox checkBoxShowGrundpositionLangtextInStichwort;
        private NumberSeparatorControl numberSeparatorControlPreise;
        private GroupBox groupBoxTextfelddarstellung;
        private TableLayoutPanel tableLayoutPanelTextfeldDarstellung;
        private AvaButton buttonFontPositionWindows;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private CheckBox checkBoxTextBoxPercentSymbol;
        private AvaColorPickerControl colorPickEditHg;
        private AvaColorPickerControl colorPickEditNumber;
        private AvaColorPickerControl colorPickEditPercent;
        private AvaColorPickerControl colorPickEditMenge;
        private AvaColorPickerControl colorPickEditPreise;
        private CheckBox checkBoxTextBoxCurrencySymbol;
        private TableLayoutPanel tableLayoutPanelAdvanced;
        private GroupBox groupBoxLbCreation;
        private TableLayoutPanel tableLayoutPanel3;
        private GroupBox groupBox3;
        private SydanixTextBox textBoxConfigAll;
        private SydanixPercentTextBox textBoxRoundAufschlag;
        private SydanixTextBox textBoxContactDb;
        private SydanixMengenTextBox textBoxRoundMultiplier;
        private TableLayoutPanel tableLayoutPanelPositionserstellung;
        private CheckBox checkBoxAbrechnungPreiseEnableEdit;
        private NumericUpDown numericUpDownLastProjects;
        private NumericUpDown numericUpDownAutosave;
        #endregion

        #region Events

        public event EventHandler<LeaveApplicationEventArgs> LeaveApplication;

        public event EventHandler AutoSaveSpanChanged;

        public event EventHandler UpdatePreisIndex;

        /// <summary>
        /// Carries the affected Preistabelle as its typed payload, unlike the other plain
        /// EventHandler events.
        /// </summary>
        public event EventHandler<EventArgsTyped<LanbeVio.DataTypes.Preis.Preistabelle>> UpdatePreistabelle;

        public event EventHandler UpdateDataGridMain;

        public event EventHandler UpdateDataGridLpAuswahl;

        public event EventHandler PreisanteileChanged;

        public event EventHandler RoundingChanged;

        public event EventHandler DataGridSpiegelVisibilityChanged;

        /// <summary>
        /// Creates a new resource manager on each call and looks the key up in the form's resources
        /// for the current UI culture. ResourceManager returns null for a key it does not find. The
        /// tooltip lambdas call this every time they produce text.
        /// </summary>
        private static string VarZzText(string key)
        {
            return new ComponentResourceManager(typeof(FormAdvancedOptions)).GetString(key);
        }

        /// <summary>
        /// Reading this property has a side effect: it runs SaveAllOptions before comparing, so the
        /// comparison reflects the state after that call.
        /// </summary>
        private bool IsDirty
        {
            get
            {
                SaveAllOptions();

                try
                {
                    // Reports dirty when any of five checks fails. Example: if only the price
                    // number format differs, NumberFormatsChanged is true, the conjunction becomes
                    // false and the property returns true.
                    return !(Dc.Config.IsEqual(_projectConfig) && Dc.ConfigSys.IsEqual(_sysConfig) &&
                             Dc.ConfigPrg.IsEqual(_prgConfig) && !NumberFormatsChanged &&
                             Dc.Prt.GetImportedPreisdateien().IsEqual(_importedPreisDateien));
                }
                catch
                {
                    // Any exception thrown while comparing is swallowed and reported as "not
                    // dirty", so callers treat the dialog as unchanged in that case.
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns <code>true</code> if the current configuration of <code>NumberFormatParams</code>
        /// is not equals the stored values.
        /// </summary>
        /// <returns><code>true</code> if the formats have been changed.</returns>
        private bool NumberFormatsChanged
        {
            get
            {
                // Either differing format is enough. Example: NfpMengen equal but NfpPreise
                // different gives false || true, which returns true.
                return !_prgConfig.UiP.NfpMengen.IsEqual(Dc.ConfigPrg.UiP.NfpMengen) ||
                       !_prgConfig.UiP.NfpPreise.IsEqual(Dc.ConfigPrg.UiP.NfpPreise);
            }
        }

        #endregion

        #region Konstruktor

        /// <summary>
        /// Initializes a new instance of the <see cref="FormAdvancedOptions"/> class.
        /// </summary>
        /// <param name="dc">The data control containing configuration and project data.</param>
        /// <param name="mode">The active program module whose varZZ visibility rules are evaluated.</param>
        public FormAdvancedOptions(DataControl dc, ProgramModule mode)
            : base(dc, "152", false)
        {
            // Dc is read here, so it must already be available through the base constructor that
            // received dc.
            _selectedMode = mode;
            // CanHide is computed once; both tooltip lambdas use this stored value rather than
            // asking again.
            _canHideVarZzControls = LanbeVio.Logics.VarZzUiVisibility.CanHide(Dc.Project);
            _projectConfig = new LanbeVio.Config.ProjectConfig(Dc.Config);
            _sysConfig = new LanbeVio.Config.SystemConfig(Dc.ConfigSys);
            _prgConfig = new LanbeVio.Config.ProgramConfig(Dc.ConfigPrg);
            // Compared later in IsDirty against Dc.Prt.GetImportedPreisdateien().
            _importedPreisDateien = Dc.Prt.GetImportedPreisdateien();

            _mainFormNeedsUpdate = false;
            _lpAuswahlNeedsUpdate = false;

            _ae = new AvaError("Erweiterte Optionen");
            _fontDialog = new AvaFontDialog(dc);

            _sKeyPressed = false;
            _tKeyPressed = false;

            // Every control access below depends on InitializeComponent having run first, and the
            // following lines override values set by the designer.
            InitializeComponent();
            // The third column of the table display layout gets a fixed width.
            tableLayoutPanelTabellendarstellung.ColumnStyles[2].SizeType = SizeType.Absolute;
            checkBoxTextBoxPercentSymbol.AutoSize = checkBoxTextBoxCurrencySymbol.AutoSize = true;
            // The text field display layout is forced to three columns, with the third one fixed
            // width like the table layout above.
            tableLayoutPanelTextfeldDarstellung.ColumnCount = 3;
            tableLayoutPanelTextfeldDarstellung.ColumnStyles[2].SizeType = SizeType.Absolute;
            // Places the hide-varZZ checkbox directly below the GAEB version checkbox, leaving
            // both margins between them. Example: a Bottom of 120 with bottom and top margins of 3
            // each puts the checkbox at Top 126.
            checkBoxHideVarZZControls.Top = checkBoxGaebVersion.Bottom + checkBoxGaebVersion.Margin.Bottom + checkBoxHideVarZZControls.Margin.Top;
            // Must follow InitializeComponent, because it moves the designer-created separator
            // controls into a new group box.
            InitializeNumberDisplayLayout();
            // The autosave spin box accepts nothing below 1.
            numericUpDownAutosave.Minimum = 1;

            // These three checkboxes are hidden unconditionally, whatever their loaded values are.
            checkBoxAngebotsendsumme.Visible = false;
            checkBoxProjectsArchiveable.Visible = false;
            checkBoxAllowTranslations.Visible = false;
            // The ToolTip constructor below needs a container to register with, so one is created
            // if the designer made none.
            if (components == null)
                components = new Container();
            _varZzToolTip = new ToolTip(components);
            _varZzToolTip.SetToolTip(checkBoxHideVarZZControls, VarZzText("HideVarZZControlsHint"));
            // While checkBoxZzVar is disabled, the lambda supplies its tooltip text. It returns
            // the hidden-column text when IsHidden is true for the current _projectConfig,
            // _canHideVarZzControls and _selectedMode, and an empty string otherwise. Because the
            // lambda reads the fields when it runs, a later reassignment of _projectConfig is
            // picked up.
            FormUtils.ShowTooltipOnDisabledControl(groupBoxAnsichtSpaltenHauptfenster, checkBoxZzVar, _varZzToolTip,
                () => LanbeVio.Logics.VarZzUiVisibility.IsHidden(_projectConfig, _canHideVarZzControls, _selectedMode)
                    ? VarZzText("VarZZColumnHidden")
                    : string.Empty);
            // This is the reverse case: no text when hiding is possible, and an explanation of why
            // it is unavailable when _canHideVarZzControls is false.
            FormUtils.ShowTooltipOnDisabledControl(groupBoxFunctionality, checkBoxHideVarZZControls, _varZzToolTip,
                () => _canHideVarZzControls
                    ? string.Empty
                    : VarZzText("HideVarZZControlsUnavailable"));
            SetVersionSpecificStrings();
            // The tab change handler is attached in code, after the designer setup.
            tabControl.SelectedIndexChanged += tabControl_SelectedIndexChanged;
            // Each of the three tabs queues a layout pass whenever its client size changes; the
            // event arguments are discarded.
            tabPageView.ClientSizeChanged += (_, _) => QueueTabLayout();
            tabPageAdvanced.ClientSizeChanged += (_, _) => QueueTabLayout();
            tabPagePaths.ClientSizeChanged += (_, _) => QueueTabLayout();
        }

        /// <summary>
        /// Adds the compact number-separator editors to the existing Erscheinungsbild layout.
        /// </summary>
        private void InitializeNumberDisplayLayout()
        {
            // Titles and captions for the number display group come from the form's localized
            // resources.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAdvancedOptions));
            // The group box is created in code rather than by the designer and fills the cell it
            // is placed in.
            GroupBox groupBoxNumberDisplay = new GroupBox
            {
                Name = "groupBoxZahlendarstellung",
                Text = resources.GetString("NumberDisplayTitle"),
                Dock = DockStyle.Fill
            };
            // One column and two rows, one per separator editor, with no outer margin.
            TableLayoutPanel layout = new TableLayoutPanel
            {
                Name = "numberDisplayLayout",
                Dock = DockStyle.Fill,
                ColumnCount = 1,
                RowCount = 2,
                Margin = Padding.Empty
            };

            // The single column takes the full width. Each row records its editor's required
            // height plus vertical margin, and FitNumberDisplayEditors refreshes these heights
            // later.
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize, numberSeparatorControlMengen.RequiredHeight + numberSeparatorControlMengen.Margin.Vertical));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize, numberSeparatorControlPreise.RequiredHeight + numberSeparatorControlPreise.Margin.Vertical));

            // The two editors share one control type and are told apart only by their captions.
            numberSeparatorControlMengen.Caption = resources.GetString("NumberDisplayQuantitiesTitle");
            numberSeparatorControlPreise.Caption = resources.GetString("NumberDisplayPricesTitle");

            // Quantities go in row 0 and prices in row 1. FitNumberDisplayEditors relies on
            // exactly this order when it indexes RowStyles[0] and RowStyles[1].
            layout.Controls.Add(numberSeparatorControlMengen, 0, 0);
            layout.Controls.Add(numberSeparatorControlPreise, 0, 1);
            groupBoxNumberDisplay.Controls.Add(layout);

            // The group goes into column 0, row 1 of tableLayoutPanel3 and spans rows 1 and 2;
            // FitNumberDisplayEditors sizes exactly these two rows.
            tableLayoutPanel3.Controls.Add(groupBoxNumberDisplay, 0, 1);
            tableLayoutPanel3.SetRowSpan(groupBoxNumberDisplay, 2);
        }

        /// <summary>
        /// Sizes every separator row to its natural height and grows the number display row as far as needed.
        /// </summary>
        private int FitNumberDisplayEditors()
        {
            // Reaches the layout and the group box through Parent casts, which only hold after
            // InitializeNumberDisplayLayout has run; otherwise the casts throw.
            TableLayoutPanel layout = (TableLayoutPanel)numberSeparatorControlMengen.Parent;
            GroupBox groupBoxNumberDisplay = (GroupBox)layout.Parent;

            // Row heights are recomputed from each editor's current RequiredHeight, so a change in
            // editor size is picked up on every call.
            layout.RowStyles[0].Height = numberSeparatorControlMengen.RequiredHeight + numberSeparatorControlMengen.Margin.Vertical;
            layout.RowStyles[1].Height = numberSeparatorControlPreise.RequiredHeight + numberSeparatorControlPreise.Margin.Vertical;

            // The needed group height is both row heights rounded up, plus the box's non-client
            // part (Height minus DisplayRectangle.Height), plus its vertical margin. Example: rows
            // of 28.5 and 28 round up to 57, a box 100 high with an 80-high display area adds 20,
            // and a margin of 6 gives 83.
            int requiredGroupBoxHeight = (int)Math.Ceiling(layout.RowStyles[0].Height + layout.RowStyles[1].Height) +
                                          groupBoxNumberDisplay.Height - groupBoxNumberDisplay.DisplayRectangle.Height +
                                          groupBoxNumberDisplay.Margin.Vertical;
            // Baseline heights of the two spanned rows, as reported by DpiLayout; these are the
            // starting point before any growth.
            int numberDisplayOwnHeight = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel3, 1);
            int textFieldDisplayOwnHeight = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel3, 2);
            // Extra height needed beyond both baselines, never negative. Example: 83 - 40 - 30 =
            // 13; baselines of 50 and 40 would give -7, which becomes 0.
            int expansion = Math.Max(0, requiredGroupBoxHeight - numberDisplayOwnHeight - textFieldDisplayOwnHeight);

            // Only row 1 grows, and row 2 is reset to its baseline. Because the result is always
            // computed from the baselines, repeated calls do not pile up growth. The caller
            // receives the amount added.
            tableLayoutPanel3.RowStyles[1].Height = numberDisplayOwnHeight + expansion;
            tableLayoutPanel3.RowStyles[2].Height = textFieldDisplayOwnHeight;
            return expansion;
        }

        /// <summary>
        /// Setzt die versionsspezifischen Texte.
        /// </summary>
        private void SetVersionSpecificStrings()
        {
            // All four captions use the same format string and differ only in the VersionSpecific
            // short name inserted into it.
            checkBoxDotAfterSuper2.Text = string.Format(Resources.FormAdvancedOptions_PrintPunktCaption, VersionSpecific.HgShort);
            checkBoxDotAfterSuper1.Text = string.Format(Resources.FormAdvancedOptions_PrintPunktCaption, VersionSpecific.OgShort);
            checkBoxDotAfterSub1.Text = string.Format(Resources.FormAdvancedOptions_PrintPunktCaption, VersionSpecific.LgShort);
            checkBoxDotAfterSub2.Text = string.Format(Resources.FormAdvancedOptions_PrintPunktCaption, VersionSpecific.UlgShort);
        }

        /// <summary>
        /// Sets the <see cref="FormAdvancedOptions"/> form.
        /// </summary>
        private void SetForm()
        {
            // Licence restrictions run first, then each tab's values are loaded in tab order.
            ApplyLicenceRestrictions();
            LoadGeneralOptions();
            LoadViewOptions();
            LoadPathOptions();
            LoadAdvancedOptions();

            // Handlers are attached last, starting at the form itself, so value changes made while
            // loading do not reach handlers attached here.
            AddCheckboxHandlerToAllControls(this);
        }

        /// <summary>
        /// Registers the DPI-aware open-file images of the file-picker buttons.
        /// </summary>
        private void RegisterOpenFileButtons()
        {
            // Each button gets both the 16 and 32 pixel image with a 16x16 target size, and
            // DpiLayout handles the choice between them.
            Size largeIconSize = new Size(16, 16);
            DpiLayout.RegisterDpiAwareButtonImage(buttonContactDb, Resources.OpenFile_16x16,
                Resources.OpenFile_32x32, largeIconSize);
            DpiLayout.RegisterDpiAwareButtonImage(buttonLoadConfigAll, Resources.OpenFile_16x16,
                Resources.OpenFile_32x32, largeIconSize);
            DpiLayout.RegisterDpiAwareButtonImage(buttonOutputPathPrintSelect, Resources.OpenFile_16x16,
                Resources.OpenFile_32x32, largeIconSize);
            DpiLayout.RegisterDpiAwareButtonImage(buttonOutputPathDtrSelect, Resources.OpenFile_16x16,
                Resources.OpenFile_32x32, largeIconSize);
        }

        /// <summary>
        /// Keeps icon-only file-picker buttons visually identical across the dialog.
        /// </summary>
        private void NormalizeOpenFileButtons()
        {
            // The print-path select button's size is the reference; the other three file-picker
            // buttons are sized to match it.
            Size normalizedButtonSize = buttonOutputPathPrintSelect.Size;
            buttonContactDb.Size = normalizedButtonSize;
            buttonLoadConfigAll.Size = normalizedButtonSize;
            buttonOutputPathDtrSelect.Size = normalizedButtonSize;
            // Clearing the text of all four buttons leaves them showing only their images.
            buttonContactDb.Text = string.Empty;
            buttonLoadConfigAll.Text = string.Empty;
            buttonOutputPathPrintSelect.Text = string.Empty;
            buttonOutputPathDtrSelect.Text = string.Empty;
        }

        /// <summary>
        /// Reduces the path tab layout to a single full-size cell.
        /// </summary>
        private void NormalizePathTabLayout()
        {
            // Layout is suspended during the changes, so the panel lays out once after all style
            // changes instead of after each one.
            tableLayoutPanel1.SuspendLayout();
            // One column and one row, each at 100%, replace whatever column and row styles the
            // designer defined.
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.ColumnStyles.Clear();
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            tableLayoutPanel1.RowStyles.Clear();
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            tableLayoutPanel1.ResumeLayout();
        }

        #endregion
    }
}
