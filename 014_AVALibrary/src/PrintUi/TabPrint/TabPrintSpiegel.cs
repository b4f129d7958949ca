/*
 * A WinForms user control that moves the options of a DruckParamsPositionSpiegel print job into
 * its controls and back. SetForm first computes structure info (highest position type, whether OGs
 * can be united) from the project, its active bidders and any group restriction; it fills the
 * controls from the parameters only when that info reports an update is required. SaveForm writes
 * the controls back. Changes to the group restriction or OG uniting go through ResetForm (save,
 * ReInit, reload), and FormIsLoading keeps handlers quiet while controls are filled. Left-column
 * row heights follow the highest position type.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using static LanbeVio.Config.Datatypes.PrintEnums;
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
using LanbeVio.Config.Output;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using AVALibrary.Properties;

namespace AVALibrary.PrintUi.TabPrint
{
    public partial class TabPrintSpiegel : AvaUserControl, IPrintOptionsInterface
    {
        #region Properties

        /// <summary>
        /// Variant group shown in comboBoxVariante; set from the project in SetForm unless
        /// ResetForm asked to keep it, and updated by the combo box and by SaveForm.
        /// </summary>
        public Variantengruppe CurrentVg;

        #endregion

        #region Basis

        /// <summary>
        /// Error sink until SetForm replaces it with the caller's; ResetForm reports through
        /// whichever one is current.
        /// </summary>
        AvaError _ae = new AvaError("Druckoptionen Preisspiegel-Sonderauswertung");
        DataControl _dc;
        DruckParamsPositionSpiegel _dp;
        /// <summary>
        /// Result of LogicProject.SetStructureInfo, which fills it through a ref argument; its
        /// HighestType drives which rows are shown.
        /// </summary>
        StructureInfoResult _sir;
        /// <summary>
        /// True only during ResetForm, so that the reload does not overwrite the variant group just
        /// saved from the combo box.
        /// </summary>
        bool _keepCurrentVg;

        public EventHandler PrintLayoutChanged { get; set; }

        public bool FormIsLoading { get; set; }

        public TabPrintSpiegel()
        {
            InitializeComponent();

            _sir = new StructureInfoResult();
            // Runs after InitializeComponent so the captured layout comes from the designer's
            // sizes, which the row-height code later reads back.
            CaptureDesignerLayoutBaseline();
        }

        protected override void ApplyCustomDpiLayout()
        {
            // Before the first SetForm there is no data or structure to lay out, so a DPI change
            // does nothing then.
            if (_dc == null || _sir == null)
                return;

            SetLayoutprintOptionPositionDataSpiegel();
            // Same rule as at the end of SetForm: the OG-uniting row collapses to 0 when the
            // highest type is Lg or above, otherwise it returns to its baseline height.
            tableLayoutPanelLeftCol.RowStyles[1].Height = _sir.HighestType >= PosTyp.Lg ? 0 :
                DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, printOptionOgZusammengefasst);
        }

        #endregion
        	
        #region Lade- und Reset-Funktion

        public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
        {
            _dp = dp as DruckParamsPositionSpiegel;
            // A parameter object of any other DruckParams type is reported and leaves the form
            // untouched.
            if (_dp == null) { ae.OnError("Tab Print", ErrorType.Error, Resources.TabPrint_WrongConfigurationObjectLoaded); return; }
            _dc = dc;
            _ae = ae;

            // Skipped during ResetForm, where SaveForm has already copied the combo box choice
            // into CurrentVg.
            if (!_keepCurrentVg)
                CurrentVg = dc.Project.CurrentVariantengruppe;

            // From here until the end of the method, handlers that test FormIsLoading ignore the
            // programmatic Checked changes below.
            FormIsLoading = true;

            //Positionskopf und Position
            LogicProject.SetStructureInfo(ref _sir, dc.Config,
                _dp.PosRestrictionEnabled ? _dp.PosRestrictionGroupIndex : "",
                dc.Project,
                dc.Project.Spiegel.BieterDictionary.Values.Where(b => b.IsActive).Select(b => (BieterClass)b).ToList(),
                null, ae);

            // All control filling depends on this flag; UpdateOptionsSetExternal below still runs
            // when it is false.
            if (_sir.UpdateRequired)
            {
                var aktiveBieter = dc.Project.Spiegel.BieterDictionary.Values
                    .Where(bs => bs.IsActive).ToList();
                // Both reference combo boxes are built from the active bidders before SetValue
                // below, so a stored bidder number can be matched to an item.
                comboBoxPercentReferenceValue.InitializeComboBox(aktiveBieter);
                comboBoxPercentReferenceDeviation.InitializeComboBox(aktiveBieter);

                printOptionHgNumber.SetForm(_dp);
                printOptionOgNumber.SetForm(_dp);
                checkBoxPositionen.Checked = _dp.PrintPositionen;
                checkBoxHeadline.Checked = _dp.PrintGroupHeadlines;
                checkBoxMengeEinheit.Checked = _dp.PrintMenge;
                checkBoxAvgMinMax.Checked = _dp.PrintMittelMinMax;
                // The two stored flags collapse into one check box plus a radio pair; SaveForm
                // splits them again by ANDing the check box with each radio button.
                checkBoxPreisanteile.Checked = _dp.PrintPreisanteileAbsolut || _dp.PrintPreisanteileRelative;
                radioButtonPaAbs.Checked = _dp.PrintPreisanteileAbsolut;
                radioButtonPaRel.Checked = _dp.PrintPreisanteileRelative;
                checkBoxEinheitspreis.Checked = _dp.PrintEinheitspreis;

                checkBoxValuePercentual.Checked = _dp.PrintPositionspreisRelative;
                checkBoxValueAbsolut.Checked = _dp.PrintPositionspreisAbsolut;
                checkBoxValueGraphical.Checked = _dp.PrintPositionspreisGraphical;
                comboBoxPercentReferenceValue.SetValue(_dp.PositionspreisPercentReference, _dp.PositionspreisPercentReferenceBieterNumber);

                checkBoxDeviationPercentual.Checked = _dp.PrintPositionDeviationRelative;
                checkBoxDeviationAbsolut.Checked = _dp.PrintPositionDeviationAbsolut;
                comboBoxPercentReferenceDeviation.SetValue(_dp.DeviationPercentReference, _dp.DeviationPercentReferenceBieterNumber);

                SetLayoutprintOptionPositionDataSpiegel();

                //print OG Options and HG number
                printOptionOgZusammengefasst.SetFormLayout(true);
                // Passes whether OGs may be united at all, as computed into _sir above.
                printOptionOgZusammengefasst.SetForm(_dp, _sir.CanUniteOgs);
                printOptionOgZusammengefasst.SetDisabledMessage(_sir.Message);
                printOptionOgZusammengefasst.Enabled = _sir.HighestType < PosTyp.Lg;

                // Builds the item list from all project variants and preselects CurrentVg; the box
                // is only enabled when the project has at least one variant.
                comboBoxVariante.InitializeComboBox(Variantengruppe.GetVariantenItems(dc.Project, VarType.All, true, false), false, CurrentVg);
                comboBoxVariante.Enabled = _dc.Project.Varianten.Count > 0;

                comboBoxVariante.ValueChanged += ComboBoxVarianteOnValueChanged;

                checkBoxNotUsedPositions.Checked = _dp.PrintUnusedPositions;
                checkBoxWesentlichePositionen.Checked = _dp.PrintOnlyWesentliche;

                // InitControl runs before SelectPosition so the stored restriction index can be
                // found among the price groups.
                groupSelector.InitControl(dc.Project, Selectors.GroupSelector.Mode.PreisGroups);
                // While FormIsLoading is true the handler of this check box returns at once, so
                // the selector's Enabled state is set by hand on the next line.
                checkBoxEinschraenken.Checked = _dp.PosRestrictionEnabled;
                groupSelector.Enabled = checkBoxEinschraenken.Checked;
                if (!string.IsNullOrEmpty(_dp.PosRestrictionGroupIndex))
                    groupSelector.SelectPosition(new PositionsIndexClass(dc.Project, _dp.PosRestrictionGroupIndex, ae));

                //PrintContent and Preiszusammenstellung
                _zusammenstellungControl.SetControl(_dc, _dp, new ZusammenstellungControl.ZusammenstellungUiSettings(_dc.Project.Positions,
                    _dc.ConfigPrg.UiP, PrintOutputType.Spiegel, null, _dp.PrintOgUnited));

                checkBoxTheoreticalMinPreis.Checked = _dp.PrintTheoreticalMinPreis;

                //Nummerierung
                if (_dp.PrintModeNummer == PrintContentNummerierung.PosNumber)
                    radioButtonPosNummer.Checked = true;
                else if (_dp.PrintModeNummer == PrintContentNummerierung.ForNummer)
                    radioButtonFortlaufendeNummer.Checked = true;
                else if (_dp.PrintModeNummer == PrintContentNummerierung.PosNummerAndForNumber)
                    radioButtonPosnummerUndFortlaufendeNummer.Checked = true;
                // The options button follows the check box here as well as in its handler.
                checkBoxSummenblatt.Checked = _dp.PrintSummenblatt;
                buttonOptionsSummenblatt.Enabled = checkBoxSummenblatt.Checked;

                //Doks einbetten
                printOptionDocs.SetControl(_dc.Project.ProjektDirectoryPath, Globals.PathWorkDocuments, _dp);

                //Inhaltsverzeichnis
                checkBoxTableOfContents.Checked = _dp.PrintToc == PrintInhaltsverzeichnis.End ||
                                                  _dp.PrintToc == PrintInhaltsverzeichnis.Start;
                // This radio mapping is paired with the one in SaveForm; with both as written,
                // loading and then saving gives back the same PrintToc, and None leaves the check
                // box unchecked with the end radio button selected.
                radioButtonTableOfContentsStart.Checked = _dp.PrintToc == PrintInhaltsverzeichnis.End;
                radioButtonTableOfContentsEnd.Checked = _dp.PrintToc == PrintInhaltsverzeichnis.Start ||
                                                        _dp.PrintToc == PrintInhaltsverzeichnis.None;
                checkBoxTableOfContentsUlg.Checked = _dp.PrintTocSecondLevel;

                //Kopf und Fußzeile
                checkBoxSpaltenueberschrift.Checked = _dp.PrintSpaltenueberschrift;
                printOptionDate1.SetForm(_dp);
                checkBoxPreisbasis.Checked = _dp.PrintPreisbasisDate;

                //Berechnungszusatz
                checkBoxCalcDiscountsInPosition.Checked = _dp.CalculatePosWise;

                //entfernen der Between-Ögs
                tableLayoutPanelLeftCol.RowStyles[1].Height = _sir.HighestType >= PosTyp.Lg ? 0 :
                    DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, printOptionOgZusammengefasst);
            }

            // Runs on every SetForm call, even when the structure info needs no update, so the
            // composition options always match the current highest type.
            _zusammenstellungControl.UpdateOptionsSetExternal(_sir.HighestType, _dp.PrintByKgs, null);
            FormIsLoading = false;
        }

        public void ReInit(DruckParamsPositionSpiegel dp)
        {
            _dp = dp;
            // Clears the stored highest type before the next SetForm recomputes the structure
            // info.
            _sir.HighestType = PosTyp.None;
            _zusammenstellungControl.ReInitControl(dp);
        }

        public void SaveForm(DruckParams dp, AvaError ae)
        {
            _dp = dp as DruckParamsPositionSpiegel;
            // Wrong parameter type is reported and nothing is written.
            if (_dp == null) { ae.OnError("Tab Print", ErrorType.Error, Resources.TabPrint_WrongConfigurationObjectLoaded); return; }

            //Hg- and Og-Nummerstyle
            printOptionHgNumber.SaveForm(_dp);
            printOptionOgNumber.SaveForm(_dp);
            _dp.PrintPositionen = checkBoxPositionen.Checked;
            _dp.PrintGroupHeadlines = checkBoxHeadline.Checked;
            _dp.PrintMenge = checkBoxMengeEinheit.Checked;
            _dp.PrintMittelMinMax = checkBoxAvgMinMax.Checked;
            // Only one of the two flags can be true; both are false when the Preisanteile check
            // box is off.
            _dp.PrintPreisanteileAbsolut = checkBoxPreisanteile.Checked && radioButtonPaAbs.Checked;
            _dp.PrintPreisanteileRelative = checkBoxPreisanteile.Checked && radioButtonPaRel.Checked;
            _dp.PrintEinheitspreis = checkBoxEinheitspreis.Checked;

            _dp.PrintPositionspreisRelative = checkBoxValuePercentual.Checked;
            _dp.PrintPositionspreisAbsolut = checkBoxValueAbsolut.Checked;
            _dp.PrintPositionspreisGraphical = checkBoxValueGraphical.Checked;
            comboBoxPercentReferenceValue.SaveValue(out _dp.PositionspreisPercentReference, out _dp.PositionspreisPercentReferenceBieterNumber);

            _dp.PrintPositionDeviationRelative = checkBoxDeviationPercentual.Checked;
            _dp.PrintPositionDeviationAbsolut = checkBoxDeviationAbsolut.Checked;
            comboBoxPercentReferenceDeviation.SaveValue(out _dp.DeviationPercentReference, out _dp.DeviationPercentReferenceBieterNumber);

            printOptionOgZusammengefasst.SaveForm(_dp);

            _dp.PosRestrictionEnabled = checkBoxEinschraenken.Checked;
            // With the restriction on but no LeistungsPosition selected, the previous index stays;
            // with it off the index is cleared, which SetForm treats as no restriction.
            if (checkBoxEinschraenken.Checked)
            {
                if (groupSelector.SelectedPos is LeistungsPosition lp)
                    _dp.PosRestrictionGroupIndex = lp.PosIndexWithoutLb;
            }
            else
                _dp.PosRestrictionGroupIndex = "";

            // CurrentVg is copied here, so ResetForm's reload with _keepCurrentVg keeps the user's
            // choice.
            CurrentVg = comboBoxVariante.Value;
            _dp.PrintUnusedPositions = checkBoxNotUsedPositions.Checked;
            _dp.PrintOnlyWesentliche = checkBoxWesentlichePositionen.Checked;

            //PrintContent and Preiszusammenstellung
            _zusammenstellungControl.SaveControl();
            _dp.PrintTheoreticalMinPreis = checkBoxTheoreticalMinPreis.Checked;

            //Nummerierung
            if (radioButtonPosNummer.Checked)
                _dp.PrintModeNummer = PrintContentNummerierung.PosNumber;
            else if (radioButtonFortlaufendeNummer.Checked)
                _dp.PrintModeNummer = PrintContentNummerierung.ForNummer;
            else if (radioButtonPosnummerUndFortlaufendeNummer.Checked)
                _dp.PrintModeNummer = PrintContentNummerierung.PosNummerAndForNumber;
            _dp.PrintSummenblatt = checkBoxSummenblatt.Checked;

            //Doks einbetten
            printOptionDocs.SaveControl(dp);

            //Inhaltsverzeichnis
            _dp.PrintToc = PrintInhaltsverzeichnis.None;
            // A table of contents is saved only when its check box is both checked and enabled; it
            // is disabled while headlines are off, so that case saves None.
            if (checkBoxTableOfContents.Checked && checkBoxTableOfContents.Enabled)
            {
                if (radioButtonTableOfContentsStart.Checked)
                    _dp.PrintToc = PrintInhaltsverzeichnis.End;
                else if (radioButtonTableOfContentsEnd.Checked)
                    _dp.PrintToc = PrintInhaltsverzeichnis.Start;
            }
            // The second-level option is dropped whenever no table of contents is printed.
            _dp.PrintTocSecondLevel = checkBoxTableOfContentsUlg.Checked && _dp.PrintToc != PrintInhaltsverzeichnis.None;

            //Kopf und Fußzeile
            _dp.PrintSpaltenueberschrift = checkBoxSpaltenueberschrift.Checked;
            printOptionDate1.SaveForm(_dp);
            _dp.PrintPreisbasisDate = checkBoxPreisbasis.Checked;

            //Berechnungszusatz
            _dp.CalculatePosWise = checkBoxCalcDiscountsInPosition.Checked;
        }

        /// <summary>
        /// Saves the current control state, forces fresh structure info and reloads everything,
        /// keeping the variant group the user chose.
        /// </summary>
        void ResetForm()
        {
            SaveForm(_dp, _ae);
            ReInit(_dp);
            _keepCurrentVg = true;
            // The finally block resets the flag even if SetForm throws, so later ordinary loads
            // take the project's variant group again.
            try
            {
                SetForm(_dc, _dp, _ae);
            }
            finally
            {
                _keepCurrentVg = false;
            }
        }

        /// <summary>
        /// Resets the left column's first row to its baseline before the Hg and Og helpers may
        /// subtract from it, so repeated calls do not shrink it further each time.
        /// </summary>
        void SetLayoutprintOptionPositionDataSpiegel()
        {
            tableLayoutPanelLeftCol.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, groupBoxPositionsdaten);
            // Example: highest type Hg shows both number rows; Og hides only the Hg row; a higher
            // type hides both. If the baselines match the designer values 471, 44 and 44, hiding
            // both leaves 471 - 44 - 44 = 383.
            SetHgControl(_sir.HighestType == PosTyp.Hg);
            SetOgControl(_sir.HighestType <= PosTyp.Og); //set true because also empty Og are set
        }

        void SetHgControl(bool set)
        {
            if (set)
                tableLayoutPanelPositionData.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionHgNumber);
            else
            {
                tableLayoutPanelPositionData.RowStyles[0].Height = 0;
                // Shrinks the enclosing row by the amount the hidden row would have taken, so the
                // group box does not keep empty space.
                tableLayoutPanelLeftCol.RowStyles[0].Height -= DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionHgNumber);
            }
        }

        void SetOgControl(bool set)
        {
            if (set)
                tableLayoutPanelPositionData.RowStyles[1].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionOgNumber);
            else
            {
                tableLayoutPanelPositionData.RowStyles[1].Height = 0;
                // Same shrinking as for the Hg row, applied to the Og number row.
                tableLayoutPanelLeftCol.RowStyles[0].Height -= DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionOgNumber);
            }
        }

        #endregion 

        #region events
        private void ComboBoxVarianteOnValueChanged(object sender, EventArgsTyped<Variantengruppe> e)
        {
            // Keeps CurrentVg in step with the combo box between saves.
            CurrentVg = e.Value;
        }

        private void checkBoxAvgMinMax_CheckedChanged(object sender, EventArgs e)
        {
            // Notifies listeners only for user changes, not while SetForm fills the box.
            if (!FormIsLoading) 
                PrintLayoutChanged?.Invoke(this, EventArgs.Empty);

        }

        //Überschriften
        private void checkBoxHeadline_CheckedChanged(object sender, EventArgs e)
        {
            // Also wired to EnabledChanged, so disabling the headline box disables the table of
            // contents too; that box's own EnabledChanged handler then passes the state on to its
            // sub-options.
            checkBoxTableOfContents.Enabled = checkBoxHeadline.Checked && checkBoxHeadline.Enabled;
        }

        private void checkBoxPreisanteile_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons are usable only while Preisanteile is checked; unless Prozentuell
            // is selected, Absolut is forced on so one of the pair is always chosen.
            radioButtonPaAbs.Enabled = radioButtonPaRel.Enabled = checkBoxPreisanteile.Checked;
            if (!radioButtonPaRel.Checked)
                radioButtonPaAbs.Checked = true;
        }

        //Leistungs- oder Angebotswerte
        private void checkBoxValueAbsolut_CheckedChanged(object sender, EventArgs e)
        {
            // The price composition control and the theoretical-minimum box are usable only while
            // the absolute position price is printed.
            _zusammenstellungControl.Enabled = checkBoxTheoreticalMinPreis.Enabled = checkBoxValueAbsolut.Checked;
        }

        //Events der PrintOptionOgZusammengefasst
        private void printOptionOgZusammengefasst_OgRestrictionChanged(object sender, EventArgs e)
        {
            if (!FormIsLoading)
            {
                // Uniting OGs changes the structure, so the form is saved and rebuilt before
                // listeners hear of the layout change.
                ResetForm();
                PrintLayoutChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        //How-Big-Checkbox
        private void checkBoxEinschraenken_CheckedChanged(object sender, EventArgs e)
        {
            if (FormIsLoading)
                return;

            groupSelector.Enabled = checkBoxEinschraenken.Checked;
            // The restriction index feeds SetStructureInfo, so changing it requires a full save
            // and reload.
            ResetForm();
        }

        private void groupSelector_SelectedLpChanged(object sender, EventArgs e)
        {
            if (!FormIsLoading)
                ResetForm();
        }

        //Inhaltsverzeichnis
        private void checkBoxTableOfContents_CheckedChanged(object sender, EventArgs e)
        {
            // The position radios and the second-level box need the check box to be both checked
            // and enabled.
            radioButtonTableOfContentsEnd.Enabled = radioButtonTableOfContentsStart.Enabled = checkBoxTableOfContentsUlg.Enabled = checkBoxTableOfContents.Checked && checkBoxTableOfContents.Enabled;
        }

        //Summenblatt
        private void buttonOptionsSummenblatt_click(object sender, EventArgs e)
        {
            // Saves first so the dialog works on the current control values; uses its own AvaError
            // rather than _ae.
            SaveForm(_dp, new AvaError("silent"));
            var normaDlg = new FormSpiegelSummenBlatt(_dc, _dp);
            normaDlg.ShowDialog();
        }

        private void checkBoxSummenblatt_CheckedChanged(object sender, EventArgs e)
        {
            var isChecked = checkBoxSummenblatt.Checked;
            buttonOptionsSummenblatt.Enabled = isChecked;
        }
        #endregion
    }
}
