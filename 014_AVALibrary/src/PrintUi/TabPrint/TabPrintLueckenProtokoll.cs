/*
 * Moves the print options of a DruckParamsPositionLvProtokoll in and out of this control's
 * checkboxes, bidder combo box, group selector and sub-option controls. SetForm copies parameter
 * values into the controls and computes structure info that decides whether the OG-merge option is
 * usable; SaveForm writes the control states back. Toggling the restriction checkbox saves and
 * reloads the form, so the structure info is recomputed for the new scope; FormIsLoading keeps
 * that handler quiet while SetForm sets the checkbox itself.
 */
using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using AVALibrary.Selectors;

namespace AVALibrary.PrintUi.TabPrint
{
    public partial class TabPrintLueckenProtokoll : AvaUserControl, IPrintOptionsInterface
    {
        private AvaError _ae = new("Druckoptionen Fehlerprotokoll");
        public BieterClass CurrentBieter;
        public Variantengruppe CurrentVg;
        private DataControl _dc;
        private DruckParamsPositionLvProtokoll _dp;
        private StructureInfoResult _sir;

        public TabPrintLueckenProtokoll()
        {
            InitializeComponent();
            CaptureDesignerLayoutBaseline();
            _sir = new StructureInfoResult();
        }

        public bool FormIsLoading { get; set; }

        public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
        {
            // If the parameters are of another type, an error is reported, _dp is left null and no
            // control is touched.
            _dp = dp as DruckParamsPositionLvProtokoll;
            if (_dp == null)
            {
                ae.OnError("Tab Print", ErrorType.Error, Properties.Resources.Params_WrongParamLoaded);
                return;
            }

            _dc = dc;
            _ae = ae;

            // Set before any control is assigned, so that the restriction checkbox's
            // CheckedChanged handler ignores the assignment below instead of calling ResetForm
            // back into SetForm.
            FormIsLoading = true;
            // The restriction group index is passed only while restriction is enabled, otherwise
            // an empty index; the result feeds CanUniteOgs, Message and HighestType used below.
            LogicProject.SetStructureInfo(ref _sir, dc.Config,
                _dp.PosRestrictionEnabled ? _dp.PosRestrictionGroupIndex : "", dc.Project, [CurrentBieter], null, ae);

            checkBoxStwl.Checked = _dp.PrintStichwortluecken;
            checkBoxAl.Checked = _dp.PrintAusschreiberluecken;
            checkBoxBl.Checked = _dp.PrintBieterluecken;
            checkBoxBlOptional.Checked = _dp.PrintOptionaleBieterluecken;
            checkBoxRw.Checked = _dp.PrintRechenwertAuswertung;
            printOptionOgZusammengefasst.SetFormLayout(false);
            printOptionOgZusammengefasst.SetForm(_dp, _sir.CanUniteOgs);

            printOptionOgZusammengefasst.SetDisabledMessage(_sir.Message);
            // The OG option stays enabled only when the highest position type found orders below
            // PosTyp.Lg.
            printOptionOgZusammengefasst.Enabled = _sir.HighestType < PosTyp.Lg;

            // combo box spiegel/bieter
            CurrentBieter = comboBoxSpiegelBieter.InitializeComboBox(_dc.Project,
                _dc.CurrentModule == ProgramModule.BieterTab);
            comboBoxSpiegelBieter.SelectedBieterChanged += ComboBoxSpiegelBieterOnSelectedBieterChanged;

            // gruppenauswahl
            groupSelector.InitControl(dc.Project, GroupSelector.Mode.AllGroups);

            checkBoxEinschraenken.Checked = _dp.PosRestrictionEnabled;
            // The selector follows the stored restriction flag here because the CheckedChanged
            // handler returns early during loading.
            groupSelector.Enabled = checkBoxEinschraenken.Checked;
            if (!string.IsNullOrEmpty(_dp.PosRestrictionGroupIndex))
                groupSelector.SelectPosition(new PositionsIndexClass(dc.Project, _dp.PosRestrictionGroupIndex, ae));


            printOptionDate.SetForm(_dp);

            FormIsLoading = false;
        }

        public void SaveForm(DruckParams dp, AvaError ae)
        {
            _dp = dp as DruckParamsPositionLvProtokoll;
            if (_dp == null)
            {
                ae.OnError("Tab Print", ErrorType.Error, Properties.Resources.Params_WrongParamLoaded);
                return;
            }

            _dp.PrintStichwortluecken = checkBoxStwl.Checked;
            _dp.PrintAusschreiberluecken = checkBoxAl.Checked;
            _dp.PrintBieterluecken = checkBoxBl.Checked;
            // Stored as true only together with bidder gaps, because the optional box can keep a
            // checked state while it is disabled.
            _dp.PrintOptionaleBieterluecken = checkBoxBl.Checked && checkBoxBlOptional.Checked;
            _dp.PrintRechenwertAuswertung = checkBoxRw.Checked;
            printOptionOgZusammengefasst.SaveForm(_dp);

            _dp.PosRestrictionEnabled = checkBoxEinschraenken.Checked;
            if (checkBoxEinschraenken.Checked)
            {
                // With restriction on but no LeistungsPosition selected, the previously stored
                // group index is kept unchanged.
                if (groupSelector.SelectedPos is LeistungsPosition posGroup)
                    _dp.PosRestrictionGroupIndex = posGroup.PosIndexWithoutLb;
            }
            else
            {
                _dp.PosRestrictionGroupIndex = "";
            }
            
            printOptionDate.SaveForm(_dp);
        }

        private void ResetForm()
        {
            // Saving first keeps the user's current choices, including the new restriction state,
            // across the reload that recomputes the structure info.
            SaveForm(_dp, _ae);
            SetForm(_dc, _dp, _ae);
        }

        private void checkBoxBl_CheckedChanged(object sender, EventArgs e)
        {
            // The optional box is editable only while bidder gaps are checked; SaveForm masks its
            // value the same way.
            checkBoxBlOptional.Enabled = checkBoxBl.Checked;
        }

        private void ComboBoxSpiegelBieterOnSelectedBieterChanged(object sender, EventArgsTyped<BieterClass> e)
        {
            CurrentBieter = e.Value;
        }

        private void checkBoxEinschraenken_CheckedChanged(object sender, EventArgs e)
        {
            if (FormIsLoading) return;

            groupSelector.Enabled = checkBoxEinschraenken.Checked;

            ResetForm();
        }
    }
}
