/*
 * Print-options tab for a variant log. SetForm copies a DruckParamsPositionLvProtokoll into the
 * check boxes, variant combo boxes, group selector and the two option sub-controls, and SaveForm
 * writes the controls back into the same kind of object. The chosen variant groups are kept in
 * public fields rather than in the params object. Toggling the restriction check box saves and
 * reloads the whole form, so the structure info is recomputed for the new restriction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.UiControls;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.Config.Output;
using LanbeVio.Logics;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using AVALibrary.Selectors;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Attributes;

namespace AVALibrary.PrintUi.TabPrint
{
    public partial class TabPrintVariantenprotokoll : AvaUserControl, IPrintOptionsInterface
    {
        /// <summary>
        /// True while SetForm assigns control values, so the CheckedChanged handler ignores those
        /// assignments instead of starting a save-and-reload loop.
        /// </summary>
        public bool FormIsLoading { get; set; }
        private AvaError _ae = new AvaError("Druckoptionen Variantenprotokoll");
        /// <summary>
        /// Written by SaveForm from the combo boxes and used by SetForm as the preselection.
        /// </summary>
        public Variantengruppe OriginalVariantengruppe;
        public Variantengruppe CurrentVariantengruppe;
        private DataControl _dc;
        private DruckParamsPositionLvProtokoll _dp;
        /// <summary>
        /// Created once in the constructor and refilled by reference on every SetForm.
        /// </summary>
        private StructureInfoResult _sir;

        public TabPrintVariantenprotokoll()
        {
            InitializeComponent();
            CaptureDesignerLayoutBaseline();
            _sir = new StructureInfoResult();
        }

        public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
        {
            _dp = dp as DruckParamsPositionLvProtokoll;
            if (_dp == null)
            {
                ae.OnError(@"Tab Print", ErrorType.Fatal, AVALibrary.Properties.Resources.Params_WrongParamLoaded);
                return;
            }

            _dc = dc;
            _ae = ae;
            FormIsLoading = true;
            // The restriction group index is passed only when the restriction is enabled;
            // otherwise an empty string is passed.
            LogicProject.SetStructureInfo(ref _sir, dc.Config, _dp.PosRestrictionEnabled ? _dp.PosRestrictionGroupIndex : @"", dc.Project, new List<BieterClass>(), null, ae);

            checkBoxNew.Checked = _dp.PrintVarPositionsNew;
            checkBoxRemoved.Checked = _dp.PrintVarPositionsRemoved;
            checkBoxMengeChanged.Checked = _dp.PrintVarChangedMengen;
            printOptionOgZusammengefasst.SetFormLayout(false);
            printOptionOgZusammengefasst.SetForm(_dp, _sir.CanUniteOgs);
            printOptionOgZusammengefasst.SetDisabledMessage(_sir.Message);
            // The summary option is usable only when the highest structure type found is below
            // PosTyp.Lg.
            printOptionOgZusammengefasst.Enabled = _sir.HighestType < PosTyp.Lg;
            comboBoxVarianteOrg.InitializeComboBox(Variantengruppe.GetVariantenItems(_dc.Project, VarType.All, true, false), false, OriginalVariantengruppe);
            // When no current group has been saved yet, the project's current variant group is
            // preselected.
            comboBoxVarianteCurrent.InitializeComboBox(Variantengruppe.GetVariantenItems(_dc.Project, VarType.All, false, false), false, CurrentVariantengruppe ?? _dc.Project.CurrentVariantengruppe);
            groupSelector.InitControl(dc.Project, GroupSelector.Mode.AllGroups, false, false);
            checkBoxEinschraenken.Checked = _dp.PosRestrictionEnabled;
            // Set here directly because the CheckedChanged handler returns early while
            // FormIsLoading is true.
            groupSelector.Enabled = checkBoxEinschraenken.Checked;

            if (!string.IsNullOrEmpty(_dp.PosRestrictionGroupIndex))
            {
                groupSelector.SelectPosition(new PositionsIndexClass(dc.Project, _dp.PosRestrictionGroupIndex, ae));
            }

            printOptionDate.SetForm(_dp);
            FormIsLoading = false;
        }

        public void SaveForm(DruckParams dp, AvaError ae)
        {
            _dp = dp as DruckParamsPositionLvProtokoll;
            if (_dp == null)
            {
                ae.OnError(@"Tab Print", ErrorType.Fatal, AVALibrary.Properties.Resources.Params_WrongParamLoaded);
                return;
            }

            _dp.PrintVarPositionsNew = checkBoxNew.Checked;
            _dp.PrintVarPositionsRemoved = checkBoxRemoved.Checked;
            _dp.PrintVarChangedMengen = checkBoxMengeChanged.Checked;
            printOptionOgZusammengefasst.SaveForm(_dp);
            OriginalVariantengruppe = comboBoxVarianteOrg.Value;
            CurrentVariantengruppe = comboBoxVarianteCurrent.Value;
            _dp.PosRestrictionEnabled = checkBoxEinschraenken.Checked;

            // If the restriction is on but the selector holds no LeistungsPosition, the previously
            // stored index stays unchanged.
            if (checkBoxEinschraenken.Checked)
            {
                if (groupSelector.SelectedPos is LeistungsPosition pos)
                {
                    _dp.PosRestrictionGroupIndex = pos.PosIndexWithoutLb;
                }
            }
            else
            {
                // Clearing the index makes the next SetForm skip preselection and pass an empty
                // index to the structure info.
                _dp.PosRestrictionGroupIndex = @"";
            }

            printOptionDate.SaveForm(_dp);
        }

        private void ResetForm()
        {
            // Saving must come first so the new check box state reaches _dp; reloading first would
            // restore the old PosRestrictionEnabled and flip the box back.
            SaveForm(_dp, _ae);
            SetForm(_dc, _dp, _ae);
        }

        private void checkBoxEinschraenken_CheckedChanged(object sender, EventArgs e)
        {
            if (FormIsLoading)
            {
                return;
            }

            // Updated at once for the user; SetForm then sets it again from the saved value.
            groupSelector.Enabled = checkBoxEinschraenken.Checked;
            ResetForm();
        }
    }
}
