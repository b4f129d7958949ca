/*
 * Loads and saves the print options of the sum-share evaluation of a price comparison, mapping a
 * DruckParamsPositionSpiegelSonderauswertung object onto checkboxes, a variant combo box, a group
 * selector and a grid of summary levels. SetForm first rebuilds the grid setup and level list,
 * then computes structure info for the project and fills the controls only when that info needs an
 * update or the parameters were last used for another evaluation type. SaveForm writes every
 * control back into the same parameter object. ResetForm saves and then reloads, so a changed
 * restriction is fed back through the structure info. The form events go through FormIsLoading so
 * that values set in code do not start a reload or raise DataChanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using static AVALibrary.PrintUi.TabPrint.TabPrintComponents.ZusammenstellungControl;
using AVALibrary.Properties;
using AVALibrary.Selectors;

namespace AVALibrary.PrintUi.TabPrint
{
    public partial class TabPrintSpiegelSonderauswertungSummenanteile : AvaUserControl, IPrintOptionsInterface
    {
        /// <summary>
        /// Set to true while SetForm fills the controls and back to false at its end. The event
        /// handlers check it, so values set in code neither start a ResetForm nor raise
        /// DataChanged.
        /// </summary>
        public bool FormIsLoading { get; set; } = false;
        /// <summary>
        /// Starts as a local error object. SetForm replaces it with the caller's error object, and
        /// ResetForm passes that one on again.
        /// </summary>
        AvaError _ae = new AvaError("Druckoptionen Spiegel-Sonderauswertung-Summenanteile");
        /// <summary>
        /// Handles the options placed into the right column panel. SetForm ends with its SetControl
        /// and SaveForm ends with its SaveControl.
        /// </summary>
        private readonly SpiegelSharedPrintOptions _sharedOptions;
        private readonly CheckBox _checkBoxUlgSumRel;
        /// <summary>
        /// Holds the variant group picked in the combo box. SetForm resets it from the project
        /// unless _keepCurrentVg is set.
        /// </summary>
        public Variantengruppe CurrentVg;
        /// <summary>
        /// True only during the SetForm call made by ResetForm, so a reload keeps the variant the
        /// user picked instead of returning to the project's current one.
        /// </summary>
        private bool _keepCurrentVg;

        #region Events

        /// <summary>
        /// Raised after the variant, the restriction checkbox or the selected group changes. It is
        /// never raised while FormIsLoading is true.
        /// </summary>
        public event EventHandler<EventArgs> DataChanged;

        #endregion

        #region Constructor

        public TabPrintSpiegelSonderauswertungSummenanteile()
        {
            InitializeComponent();
            // Created after InitializeComponent because it needs the designer-built right column
            // panel.
            _sharedOptions = new SpiegelSharedPrintOptions(tableLayoutPanelRightCol, true, true, false);

            // This fourth level checkbox is made in code and copies the margin of the LG checkbox
            // so its left edge lines up with the three boxes above it.
            _checkBoxUlgSumRel = new CheckBox
            {
                Name = "checkBoxUlgSumRel",
                AutoSize = true,
                Anchor = AnchorStyles.Left,
                Margin = checkBoxLgSumRel.Margin
            };
            // Goes into row 3, which the designer leaves empty below the three level checkboxes.
            tableLayoutPanelRelativeSummen.Controls.Add(_checkBoxUlgSumRel, 0, 3);
            // Row 3 was a 100 percent row. AutoSize makes it take only the height of the new
            // checkbox.
            tableLayoutPanelRelativeSummen.RowStyles[3].SizeType = SizeType.AutoSize;
            // Runs after the extra checkbox and row change, so both are part of what is captured.
            CaptureDesignerLayoutBaseline();
            // Gives SetStructureInfo a non-null object to fill by ref. It also lets
            // ApplyCustomDpiLayout test HighestType before the first SetForm.
            _sir = new StructureInfoResult();
        }

        #endregion Constructor

        #region Functions

        private DataControl _dc;
        private DruckParamsPositionSpiegelSonderauswertung _dp;
        private StructureInfoResult _sir;
        private List<FormEndZusammenstellung.ZusammenstellungOptionUiEnd> _zusammenstellungOptions;
        private ZusammenstellungUiSettings _settings;
        /// <summary>
        /// Repeats the OG-option row height rule from SetForm whenever the DPI layout is applied
        /// again. It does nothing until SetForm has set _dc and the structure info has a
        /// HighestType.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            if (_dc == null || _sir?.HighestType == null)
            {
                return;
            }
            // Only a highest type that compares lower than Lg gives the row the scaled required
            // height of the OG option. For example, a highest type of Lg gives 0, which collapses
            // the row.
            tableLayoutPanelLeftCol.RowStyles[1].Height = _sir.HighestType < PosTyp.Lg
                ? DpiLayout.ScaleHeight(printOptionOgZusammengefasst.RequiredLogicalHeight)
                : 0;
        }
        private void SetVersionSpecificStrings()
        {
            // Each label becomes the short level name followed by "-Summen", for all four level
            // checkboxes including the one created in code.
            const string pattern = "{0}-Summen";
            checkBoxHgSumRel.Text = string.Format(pattern, LanbeVio.VersionSpecific.HgShort);
            checkBoxOgSumRel.Text = string.Format(pattern, LanbeVio.VersionSpecific.OgShort);
            checkBoxLgSumRel.Text = string.Format(pattern, LanbeVio.VersionSpecific.LgShort);
            _checkBoxUlgSumRel.Text = string.Format(pattern, LanbeVio.VersionSpecific.UlgShort);
        }
        /// <summary>
        /// On a parameter object of the wrong type it reports a fatal error and returns before any
        /// field or control changes. FormIsLoading stays untouched in that case.
        /// </summary>
        public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
        {
            // Paramobjekt casten  
            _dp = dp as DruckParamsPositionSpiegelSonderauswertung;
            if (_dp == null)
            {
                ae.OnError("Tab Print", ErrorType.Fatal, Resources.Params_WrongParamLoaded);
                return;
            }
            _dc = dc;
            _ae = ae;

            // Built on every call from the current positions and the current OG-united flag,
            // because SetZusammenstellung reads the position structure from it.
            _settings = new ZusammenstellungUiSettings(
                _dc.Project.Positions,
                _dc.ConfigPrg.UiP,
                PrintOutputType.SpiegelSonderauswertung,
                null,
                _dp.PrintOgUnited);
            // Only the first call builds the columns. InitList runs every time so the level list
            // reflects the current SettingsEndZus values of _dp.
            InitDataGrid();
            InitList();

            if (!_keepCurrentVg)
                CurrentVg = _dc.Project.CurrentVariantengruppe;

            FormIsLoading = true;

            SetVersionSpecificStrings();
            // The restriction group index is passed only while the restriction is enabled. Only
            // active bidders are taken into account. The result in _sir drives which rows and
            // levels are shown below.
            LogicProject.SetStructureInfo(ref _sir, dc.Config, _dp.PosRestrictionEnabled ? _dp.PosRestrictionGroupIndex : "", dc.Project,
                dc.Project.Spiegel.BieterDictionary.Values.Where(b => b.IsActive).Select(b => (BieterClass)b).ToList(), null, ae);

            // Print summenanteile
            if (_sir.UpdateRequired || _dp.SwType != SpiegelSonderauswertungType.Summenanteile)
            {
                // This block runs only when the structure info reports an update is needed or the
                // parameters carry another evaluation type. Otherwise the controls keep their
                // current state.
                checkBoxRelativeSummen.Checked = _dp.PrintRelativeSummen;
                checkBoxPreisanteile.Checked = _dp.PrintPreisanteileRelative;
                checkBoxPositionpreis.Checked = _dp.PrintPositionspreisAbsolut;

                printOptionOgZusammengefasst.SetFormLayout(false);
                printOptionOgZusammengefasst.SetForm(_dp, _sir.CanUniteOgs);
                printOptionOgZusammengefasst.SetDisabledMessage(_sir.Message);
                // Same rule as the row height: the OG option is enabled only when the highest type
                // compares lower than Lg.
                printOptionOgZusammengefasst.Enabled = _sir.HighestType < PosTyp.Lg;

                comboBoxVariante.InitializeComboBox(
                    Variantengruppe.GetVariantenItems(_dc.Project, VarType.VarZusammenstellung, true, false),
                    false,
                    CurrentVg);

                // Removing the handler before adding it keeps exactly one subscription, however
                // often SetForm runs. Otherwise each reload would make one variant change raise
                // DataChanged several times.
                comboBoxVariante.ValueChanged -= ComboBoxVarianteOnValueChanged;
                comboBoxVariante.ValueChanged += ComboBoxVarianteOnValueChanged;

                // Group-Selector
                groupSelector.InitControl(_dc.Project, GroupSelector.Mode.PreisGroups);
                // Setting Checked here fires CheckedChanged, but that handler returns at once
                // while FormIsLoading is true. That is why the next line sets the selector's
                // Enabled state directly.
                checkBoxEinschraenken.Checked = _dp.PosRestrictionEnabled;
                groupSelector.Enabled = checkBoxEinschraenken.Checked;
                // A group is preselected only when a non-empty index is stored in the parameters.
                if (!string.IsNullOrEmpty(_dp.PosRestrictionGroupIndex))
                    groupSelector.SelectPosition(
                        new PositionsIndexClass(_dc.Project, _dp.PosRestrictionGroupIndex, ae));

                checkBoxHgSumRel.Checked = _dp.PrintHgSumRel;
                checkBoxOgSumRel.Checked = _dp.PrintOgSumRel;
                checkBoxLgSumRel.Checked = _dp.PrintLgSumRel;
                _checkBoxUlgSumRel.Checked = _dp.PrintUlgSumRel;

                // Zusammenstellung
                checkBoxPrintEndsummeBrutto.Checked = _dp.SettingsEndZus.PrintTax;
                printOptionSkonto1.SetForm(
                    _dc.Project.Spiegel.IsSkontoExisting,
                    _dp.SettingsEndZus.PrintSkontoVonNetto,
                    _dp.SettingsEndZus.PrintSkonto);
                checkBoxPrintEndsummeBrutto.Checked = _dp.SettingsEndZus.PrintTax;

                // Needs _sir from SetStructureInfo and the list built by InitList, so it must
                // follow both.
                SetZusammenstellung();

                // Nummerierung
                if (_dp.PrintModeNummer == PrintContentNummerierung.PosNumber)
                    radioButtonPosNummer.Checked = true;
                else if (_dp.PrintModeNummer == PrintContentNummerierung.ForNummer)
                    radioButtonFortlaufendeNummer.Checked = true;
                else if (_dp.PrintModeNummer == PrintContentNummerierung.PosNummerAndForNumber)
                    radioButtonPosnummerUndFortlaufendeNummer.Checked = true;

                // Header Footer
                checkBoxSpaltenueberschrift.Checked = _dp.PrintSpaltenueberschrift;
                printOptionDate1.SetForm(_dp);
                checkBoxPreisbasis.Checked = _dp.PrintPreisbasisDate;
                // Hides the OG-option row by the same highest-type rule. The next statement sets
                // that row's height to match.
                DpiLayout.SetTableLayoutRowVisible(tableLayoutPanelLeftCol,
                    new[] { printOptionOgZusammengefasst },
                    _sir.HighestType < PosTyp.Lg);
                tableLayoutPanelLeftCol.RowStyles[1].Height = _sir.HighestType < PosTyp.Lg
                    ? DpiLayout.ScaleHeight(printOptionOgZusammengefasst.RequiredLogicalHeight)
                    : 0;
                // The HG and OG level checkbox rows are hidden when the project has no
                // Hauptgruppen or no Obergruppen.
                DpiLayout.SetTableLayoutRowVisible(tableLayoutPanelRelativeSummen, new[] {checkBoxHgSumRel},
                    _dc.Project.Hauptgruppen.Count > 0);
                DpiLayout.SetTableLayoutRowVisible(tableLayoutPanelRelativeSummen, new[] { checkBoxOgSumRel },
                    _dc.Project.Obergruppen.Count > 0);

                checkBoxCalcDiscountsInPosition.Checked = _dp.CalculatePosWise;
            }

            // Marks the parameters as this evaluation type. A later SetForm with the same object
            // then refills the controls only if the structure info asks for an update.
            _dp.SwType = SpiegelSonderauswertungType.Summenanteile;

            _sharedOptions.SetControl(_dp, _dc.Project);
            FormIsLoading = false;
        }
        /// <summary>
        /// The data table has six columns, but with AutoGenerateColumns off only Typ, Aktiv and
        /// Hintergrundfarbe are shown. Id and the two property-name columns ride along hidden for
        /// SaveZusammenstellung.
        /// </summary>
        private void InitDataGrid()
        {
            if (dataGridView.DataTable != null)
            {
                return;
            }
            dataGridView.InitDataTable(_settings.Uip);
            dataGridView.AutoGenerateColumns = false;
            dataGridView.InitDataColumns(
            [
                "Id",
                "BoolPropertyName",
                "ColorPropertyName",
                "Typ",
                "Aktiv".AsBool(),
                "Hintergrundfarbe".AsColor()
            ]);

            var typColumn = new DataGridViewTextBoxColumn { DataPropertyName = "Typ", Name = "Typ" };
            var activeColumn = new DataGridViewCheckBoxColumn { DataPropertyName = "Aktiv", Name = "Aktiv" };
            var colorColumn = new DataGridViewColorPickerColumn
            {
                DataPropertyName = "Hintergrundfarbe",
                Name = "Hintergrundfarbe",
                CellTemplate = new DataGridViewColorPickerCell()
            };
            dataGridView.Columns.AddRange(typColumn, activeColumn);
            dataGridView.Columns.Add(colorColumn);
            dataGridView.SetColumn("Typ", Resources.TabPrintSpiegelSonderauswertungSummenanteile_ColTyp,
                AvaDataType.String, 80, true, true, true, false);
            dataGridView.SetColumn("Aktiv", Resources.TabPrintSpiegelSonderauswertungSummenanteile_ColAktiv,
                AvaDataType.Bool, 50, false, false, false, false);
            dataGridView.SetColumn("Hintergrundfarbe", Resources.TabPrintSpiegelSonderauswertungSummenanteile_ColHintergrundfarbe,
                AvaDataType.String, 140, false, false, false, false);
            // EditOnEnter starts editing as soon as a cell gets focus, so the checkbox and color
            // cells react on the first click.
            dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
            dataGridView.SelectionMode = AvaSelectionMode.MultiSelection;
        }
        /// <summary>
        /// Builds one entry per summary level, Hg through the fifth sublevel, with Id 1 to 7. Each
        /// entry names its print flag and color properties in SettingsEndZus through nameof, so
        /// SaveZusammenstellung can write them back by reflection and a rename keeps the names in
        /// step.
        /// </summary>
        private void InitList()
        {
            _zusammenstellungOptions =
            [
                new FormEndZusammenstellung.ZusammenstellungOptionUiEnd
                {
                    Id = 1,
                    BoolPropertyName = nameof(LanbeVio.Config.Settings.SettingsEndZusammenstellung.PrintHg),
                    BgColorPropertyName = nameof(LanbeVio.Config.Settings.SettingsEndZusammenstellung.BgColorHg),
                    PositionTyp = PosTyp.Hg,
                    Aktiv = _dp.SettingsEndZus.PrintHg,
                    BackColor = _dp.SettingsEndZus.BgColorHg
                },
                new FormEndZusammenstellung.ZusammenstellungOptionUiEnd
                {
                    Id = 2,
                    BoolPropertyName = nameof(LanbeVio.Config.Settings.SettingsEndZusammenstellung.PrintOg),
                    BgColorPropertyName = nameof(LanbeVio.Config.Settings.SettingsEndZusammenstellung.BgColorOg),
                    PositionTyp = PosTyp.Og,
                    Aktiv = _dp.SettingsEndZus.PrintOg,
                    BackColor = _dp.SettingsEndZus.BgColorOg
                },
                new FormEndZusammenstellung.ZusammenstellungOptionUiEnd
                {
                    Id = 3, BoolPropertyName = nameof(LanbeVio.Config.Settings.SettingsEndZusammenstellung.PrintLg),
                    BgColorPropertyName = nameof(LanbeVio.Config.Settings.SettingsEndZusammenstellung.BgColorLg),
                    PositionTyp = PosTyp.Lg,
                    Aktiv = _dp.SettingsEndZus.PrintLg,
                    BackColor = _dp.SettingsEndZus.BgColorLg
                },
                new FormEndZusammenstellung.ZusammenstellungOptionUiEnd
                {
                    Id = 4,
                    BoolPropertyName = nameof(LanbeVio.Config.Settings.SettingsEndZusammenstellung.PrintUlg),
                    BgColorPropertyName = nameof(LanbeVio.Config.Settings.SettingsEndZusammenstellung.BgColorUlg),
                    PositionTyp = PosTyp.Ulg,
                    Aktiv = _dp.SettingsEndZus.PrintUlg,
                    BackColor = _dp.SettingsEndZus.BgColorUlg
                },
                new FormEndZusammenstellung.ZusammenstellungOptionUiEnd
                {
                    Id = 5,
                    BoolPropertyName = nameof(LanbeVio.Config.Settings.SettingsEndZusammenstellung.PrintL3),
                    BgColorPropertyName = nameof(LanbeVio.Config.Settings.SettingsEndZusammenstellung.BgColorL3),
                    PositionTyp = PosTyp.UUlg,
                    Aktiv = _dp.SettingsEndZus.PrintL3,
                    BackColor = _dp.SettingsEndZus.BgColorL3
                },
                new FormEndZusammenstellung.ZusammenstellungOptionUiEnd
                {
                    Id = 6,
                    BoolPropertyName = nameof(LanbeVio.Config.Settings.SettingsEndZusammenstellung.PrintL4),
                    BgColorPropertyName = nameof(LanbeVio.Config.Settings.SettingsEndZusammenstellung.BgColorL4),
                    PositionTyp = PosTyp.UuUlg,
                    Aktiv = _dp.SettingsEndZus.PrintL4,
                    BackColor = _dp.SettingsEndZus.BgColorL4
                },
                new FormEndZusammenstellung.ZusammenstellungOptionUiEnd
                {
                    Id = 7,
                    BoolPropertyName = nameof(LanbeVio.Config.Settings.SettingsEndZusammenstellung.PrintL5),
                    BgColorPropertyName = nameof(LanbeVio.Config.Settings.SettingsEndZusammenstellung.BgColorL5),
                    PositionTyp = PosTyp.UuuUlg,
                    Aktiv = _dp.SettingsEndZus.PrintL5,
                    BackColor = _dp.SettingsEndZus.BgColorL5
                }
            ];
        }
        /// <summary>
        /// Rebuilds the grid rows from _zusammenstellungOptions. BeginLoadData and EndLoadData wrap
        /// the adds so the table does not send notifications for each row.
        /// </summary>
        private void SetZusammenstellung()
        {
            dataGridView.DataTable.Rows.Clear();
            dataGridView.DataTable.BeginLoadData();

            foreach (var lpOption in _zusammenstellungOptions)
            {
                // A null HighestType skips every level. Otherwise any level whose type compares
                // lower than HighestType is left out.
                if (_sir.HighestType == null || (_sir.HighestType > lpOption.PositionTyp))
                    continue;
                // Each of the following checks drops a level whose structure segment has length
                // zero: Hg uses StructureSuperL2, Og uses StructureSuperL1, Lg uses StructureL1
                // and the sublevels use StructureL2 to StructureL5.
                if (lpOption.PositionTyp == PosTyp.Hg
                    &&
                    _settings.PosStructure.StructureSuperL2.Length == 0)
                    continue;
                if (lpOption.PositionTyp == PosTyp.Og
                    &&
                    _settings.PosStructure.StructureSuperL1.Length == 0)
                    continue;
                if (lpOption.PositionTyp == PosTyp.Lg
                    &&
                    _settings.PosStructure.StructureL1.Length == 0)
                    continue;
                if (lpOption.PositionTyp == PosTyp.Ulg
                    &&
                    _settings.PosStructure.StructureL2.Length == 0)
                    continue;
                if (lpOption.PositionTyp == PosTyp.UUlg
                    &&
                    _settings.PosStructure.StructureL3.Length == 0)
                    continue;
                if (lpOption.PositionTyp == PosTyp.UuUlg
                    &&
                    _settings.PosStructure.StructureL4.Length == 0)
                    continue;
                if (lpOption.PositionTyp == PosTyp.UuuUlg
                    &&
                    _settings.PosStructure.StructureL5.Length == 0)
                    continue;

                var row = dataGridView.DataTable.NewRow();

                row["Id"] = lpOption.Index;
                row["BoolPropertyName"] = lpOption.BoolPropertyName;
                row["ColorPropertyName"] = lpOption.BgColorPropertyName;
                // The display name stored in Typ is what SaveZusammenstellung parses back into a
                // PosTyp.
                row["Typ"] = lpOption.Name;
                row["Aktiv"] = lpOption.Aktiv;
                row["Hintergrundfarbe"] = lpOption.BackColor;

                dataGridView.DataTable.Rows.Add(row);
            }

            dataGridView.DataTable.EndLoadData();

            // Preselects the first row when at least one level is shown.
            if (dataGridView.Rows.Count > 0)
                dataGridView.SelectedRowsMulti.Add(dataGridView.Rows[0]);
        }

        /// <summary>
        /// Mirrors SetForm and writes every control into the parameters, whether or not SetForm
        /// refilled the controls on its last call.
        /// </summary>
        public void SaveForm(DruckParams dp, AvaError ae)
        {
            // Paramobjekt casten  
            _dp = dp as DruckParamsPositionSpiegelSonderauswertung;
            if (_dp == null)
            {
                ae.OnError("Tab Print", ErrorType.Fatal, Resources.Params_WrongParamLoaded);
                return;
            }

            _dp.PrintRelativeSummen = checkBoxRelativeSummen.Checked;
            _dp.PrintPreisanteileRelative = checkBoxPreisanteile.Checked;
            _dp.PrintPositionspreisAbsolut = checkBoxPositionpreis.Checked;
            printOptionOgZusammengefasst.SaveForm(_dp);

            // Group-Selector
            _dp.PosRestrictionEnabled = checkBoxEinschraenken.Checked;

            if (checkBoxEinschraenken.Checked)
            {
                // The group index changes only when the selected item is a LeistungsPosition. If
                // restricting is on but nothing of that type is selected, the earlier index stays.
                if (groupSelector.SelectedPos is LeistungsPosition pos)
                {
                    _dp.PosRestrictionGroupIndex = pos.PosIndexWithoutLb;
                }
            }
            else
                _dp.PosRestrictionGroupIndex = "";

            _dp.PrintHgSumRel = checkBoxHgSumRel.Checked;
            _dp.PrintOgSumRel = checkBoxOgSumRel.Checked;
            _dp.PrintLgSumRel = checkBoxLgSumRel.Checked;
            _dp.PrintUlgSumRel = _checkBoxUlgSumRel.Checked;

            // Zusammenstellung
            _dp.SettingsEndZus.PrintTax = checkBoxPrintEndsummeBrutto.Checked;
            // The two out arguments write straight into the SettingsEndZus fields.
            printOptionSkonto1.SaveForm(out _dp.SettingsEndZus.PrintSkonto,
                out _dp.SettingsEndZus.PrintSkontoVonNetto);

            SaveZusammenstellung();

            // Nummerierung
            if (radioButtonPosNummer.Checked)
                _dp.PrintModeNummer = PrintContentNummerierung.PosNumber;
            else if (radioButtonFortlaufendeNummer.Checked)
                _dp.PrintModeNummer = PrintContentNummerierung.ForNummer;
            else if (radioButtonPosnummerUndFortlaufendeNummer.Checked)
                _dp.PrintModeNummer = PrintContentNummerierung.PosNummerAndForNumber;

            // Header Footer
            _dp.PrintSpaltenueberschrift = checkBoxSpaltenueberschrift.Checked;
            printOptionDate1.SaveForm(_dp);
            _dp.PrintPreisbasisDate = checkBoxPreisbasis.Checked;

            _dp.CalculatePosWise = checkBoxCalcDiscountsInPosition.Checked;

            _sharedOptions.SaveControl(_dp);
        }
        /// <summary>
        /// Only levels present in the grid are written back. Levels skipped by SetZusammenstellung
        /// keep their earlier values in SettingsEndZus.
        /// </summary>
        private void SaveZusammenstellung()
        {
            // save form
            var options = new List<FormEndZusammenstellung.ZusammenstellungOptionUiEnd>();
            foreach (DataRow row in dataGridView.DataTable.Rows)
            {
                var option = new FormEndZusammenstellung.ZusammenstellungOptionUiEnd
                {
                    PositionTyp = (PosTyp)AvaEnumType.InitFromFullDisplay(PosTyp.None, (string)row["Typ"], out _),
                    BoolPropertyName = (string)row["BoolPropertyName"],
                    BgColorPropertyName = (string)row["ColorPropertyName"],
                    Aktiv = (bool)row["Aktiv"],
                    BackColor = (System.Drawing.Color)row["Hintergrundfarbe"]
                };
                options.Add(option);
            }

            foreach (var option in options)
            {
                // Each property is looked up by its stored name. A name that matches no property
                // is ignored through the null-conditional call.
                _dp.SettingsEndZus.GetType().GetProperty(option.BoolPropertyName)?.SetValue(_dp.SettingsEndZus, option.Aktiv);
                _dp.SettingsEndZus.GetType().GetProperty(option.BgColorPropertyName)?.SetValue(_dp.SettingsEndZus, option.BackColor);
            }
        }

        /// <summary>
        /// Saves first so the user's edits survive the reload. SetForm then recomputes the
        /// structure info with the new restriction while _keepCurrentVg protects the chosen
        /// variant.
        /// </summary>
        private void ResetForm()
        {
            SaveForm(_dp, _ae);
            _keepCurrentVg = true;
            SetForm(_dc, _dp, _ae);
            _keepCurrentVg = false;
        }

        #endregion Functions

        #region EventHandler

        /// <summary>
        /// A changed OG restriction alters the structure info, so the form is reloaded, except
        /// while it is loading.
        /// </summary>
        private void printOptionOgZusammengefasst_OgRestrictionChanged(object sender, EventArgs e)
        {
            if (!FormIsLoading)
                ResetForm();
        }

        /// <summary>
        /// CurrentVg is updated even while loading. DataChanged is raised only once loading has
        /// ended.
        /// </summary>
        private void ComboBoxVarianteOnValueChanged(object sender, EventArgsTyped<Variantengruppe> e)
        {
            CurrentVg = e.Value;

            if (!FormIsLoading)
                DataChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Enables the selector and reloads before raising DataChanged, so listeners see the
        /// reloaded state.
        /// </summary>
        private void checkBoxEinschraenken_CheckedChanged(object sender, EventArgs e)
        {
            if (FormIsLoading)
                return;

            groupSelector.Enabled = checkBoxEinschraenken.Checked;

            ResetForm();

            DataChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// A new group selection changes the restriction index, so the form reloads and then
        /// reports the change.
        /// </summary>
        private void groupSelector_SelectedLpChanged(object sender, EventArgs e)
        {
            if (!FormIsLoading)
            {
                ResetForm();
                DataChanged?.Invoke(sender, e);
            }
        }

        #endregion
    }
}
