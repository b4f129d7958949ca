/*
 * Binds an ExportParamsLv to a panel of check boxes and a schema combo box, so the user can set
 * export options. SetForm stores the params in _ep, fills the schema list from what the project's
 * content needs, then loads each box from _ep. SaveForm writes the boxes back and picks the A2063
 * schema version. SetFormLayout shows only the options the params allow and collapses hidden rows
 * to zero height. _ep is assigned only in SetForm, so SaveForm, SetFormLayout and IsAvailable need
 * a prior SetForm call.
 */
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.UiControls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AVALibrary.ExchangeUi.Options;

public partial class LvOeNormOptions : AvaExportOptionsControl
{
    /// <summary>
    /// True while SetForm writes control values, so the change handlers skip ResetForm and do not
    /// raise A2063SchemaChanged for those writes.
    /// </summary>
    private bool _formIsLoading;
    /// <summary>
    /// Feature detection results from HandleA2063SchemaComboBox; when both could apply, the 2021
    /// flag wins and the 2015 flag stays false.
    /// </summary>
    private bool _usesA20632015Features;
    private bool _usesA20632021Features;
    /// <summary>
    /// When true, SetForm does not report collected errors; it is reset at the end of every
    /// SetForm, so it covers only one call.
    /// </summary>
    private bool _silent;
    private ExportParamsLv _ep;
    /// <summary>
    /// Data source of comboBoxSchema; it is replaced with a new list each time the schema list is
    /// rebuilt.
    /// </summary>
    private List<AvaEnumType> _cbDataSource = new List<AvaEnumType>();

    public LvOeNormOptions()
    {
        InitializeComponent();
        CaptureDesignerLayoutBaseline();
    }

    public override void SaveForm()
    {
        _ep.A2063FreeStructure = checkBoxFreieGliederung.Checked;
        _ep.OgUnited = checkBoxOgsUnited.Checked;
        // In the NormAnalyse module, unused positions are removed whatever the box shows.
        _ep.RemoveUnusedPositions = checkBoxRemoveUnusedPosition.Checked || Dc.CurrentModule == ProgramModule.NormAnalyse;
        // The Visible check keeps a hidden box with a stale Checked state from turning on
        // Nullmengen output.
        _ep.WriteNullmengen = checkBoxWriteNullmengen.Visible && checkBoxWriteNullmengen.Checked;
        _ep.WriteMengenberechnung = checkBoxMengenberechnung.Checked;
        _ep.IgnoreVariantengruppen = checkBoxIgnoreVgs.Checked;
        _ep.WriteNotes = checkBoxNotes.Checked;
        // A forced schema takes the combo's choice. Otherwise the oldest version is the default
        // and is raised to match the features found, e.g. 2015 features only give E20150715.
        if (checkBoxForceSchema.Checked)
        {
            _ep.A2063Version = (Schema.Version)comboBoxSchema.SelectedItem;
        }
        else
        {
            _ep.A2063Version = Schema.Version.E20090601;
            if (_usesA20632015Features)
            {
                _ep.A2063Version = Schema.Version.E20150715;
            }
            if (_usesA20632021Features)
            {
                _ep.A2063Version = Schema.Version.E20210301;
            }
        }
        _ep.ForceSchema = checkBoxForceSchema.Checked;
        _ep.A2063ReplaceZLueckenWithText = checkBoxLueckenInText.Checked;
        _ep.A2063AllowLocalOverridenPositions = checkBoxOverrideZPos.Checked;
    }

    public override void SetForm(DataControl dc, ExportParams ep)
    {
        // Params that are not ExportParamsLv are ignored, and the previous _ep stays in place.
        if (!(ep is ExportParamsLv exportParamsLv))
        {
            return;
        }
        _ep = exportParamsLv;
        _formIsLoading = true;
        // Collects messages from the feature checks; they are shown below only if any were added.
        AvaError ae = new AvaError("Projekt nach Norm analysieren");
        // The schema list must be bound before the stored version is selected in the combo further
        // down.
        HandleA2063SchemaComboBox(dc, ae);
        base.SetForm(dc, _ep);
        // Each option is loaded only when its box is visible (and for some, enabled), so hidden
        // options load unchecked.
        checkBoxOgsUnited.Checked = _ep.OgUnited && checkBoxOgsUnited.Enabled && checkBoxOgsUnited.Visible;
        checkBoxRemoveUnusedPosition.Checked = _ep.RemoveUnusedPositions && checkBoxRemoveUnusedPosition.Visible;
        checkBoxWriteNullmengen.Checked = _ep.WriteNullmengen && checkBoxWriteNullmengen.Visible;
        // A disabled box means free structure is required, so it loads checked.
        checkBoxFreieGliederung.Checked = (_ep.A2063FreeStructure && checkBoxFreieGliederung.Visible) || !checkBoxFreieGliederung.Enabled;
        checkBoxMengenberechnung.Checked = _ep.WriteMengenberechnung && checkBoxMengenberechnung.Visible;
        checkBoxIgnoreVgs.Checked = _ep.IgnoreVariantengruppen && checkBoxIgnoreVgs.Visible;
        checkBoxNotes.Checked = _ep.WriteNotes && checkBoxNotes.Visible;
        checkBoxForceSchema.Checked = _ep.ForceSchema;
        comboBoxSchema.Enabled = checkBoxForceSchema.Checked;
        comboBoxSchema.SelectedItem = _ep.A2063Version;
        // A disabled box means the 2009 schema is in use, where gaps are always written as text,
        // so it loads checked.
        checkBoxLueckenInText.Checked = (_ep.A2063ReplaceZLueckenWithText) || !checkBoxLueckenInText.Enabled;
        // Enabled follows the program configuration, but Checked is still loaded from _ep even
        // when the box is disabled.
        checkBoxOverrideZPos.Enabled = dc.ConfigPrg.A2063PositionOverriding != LanbeVio.DataTypes.Pos.Enums.A2063PosOverride.Deactivated;
        checkBoxOverrideZPos.Checked = _ep.A2063AllowLocalOverridenPositions;
        if (!_silent && !ae.IsEmpty())
        {
            CallReportAvaError(ae);
        }
        _silent = false;
        _formIsLoading = false;
    }

    private void HandleA2063SchemaComboBox(DataControl dc, AvaError ae)
    {
        _cbDataSource.Clear();
        _cbDataSource = AvaEnumType.GetAllTypes(new Schema.Version());
        if (_ep.FileFormat == DataExchangeFileFormat.A2063)
        {
            // The 2021 check runs first and gets free-form mode if free form is needed or chosen;
            // the 2015 check runs only when no 2021 features are found.
            _usesA20632021Features = LvExportA2063.UsesA20632021Features(_ep, _ep.Project, ae, _ep.IsFreiFormNeeded || _ep.A2063FreeStructure);
            _usesA20632015Features = false;
            if (!_usesA20632021Features)
            {
                _usesA20632015Features = LvExportA2063.UsesA20632015Features(_ep, _ep.Project, ae);
            }
            // Versions older than the project's features need are removed, so forcing the schema
            // cannot pick one that is too old.
            if (_usesA20632015Features || _usesA20632021Features)
            {
                _cbDataSource.Remove(Schema.Version.E20090601);
            }
            if (_usesA20632021Features)
            {
                _cbDataSource.Remove(Schema.Version.E20150715);
            }
        }
        comboBoxSchema.DataSource = _cbDataSource;
    }

    protected override void SetSettingSpecificStrings()
    {
        checkBoxOgsUnited.Text = string.Format(Properties.Resources.StructureUnited, LanbeVio.VersionSpecific.OgPlural);
    }

    protected override void SetFormLayout()
    {
        SetOgZusammen(_ep.IsOgZusammenVisible());
        checkBoxOgsUnited.Enabled = _ep.IsOgZusammenAvailable(Dc);
        if (!checkBoxOgsUnited.Enabled)
        {
            FormUtils.ShowTooltipOnDisabledControl(tableLayoutPanel, checkBoxOgsUnited, toolTip1, _ep.OgZusammenMessage);
        }
        SetUnusedPositions(_ep.IsUnusedPositionAvailable);
        SetWriteNullmengen(_ep.IsNullmengenAvailable);
        SetFreieGliederung(_ep.AllowFreeStructure, _ep.IsFreiFormNeeded);
        SetMengenberechnung(_ep.IsMengenberechnungAvailable);
        SetVariantengruppen(_ep.IsVariantengruppenAvailable);
        SetNotesAvailable(_ep.AreNotesAvailable);
        SetSchemaOption(_ep.FileFormat == DataExchangeFileFormat.A2063);
        SetLueckenZPos(_ep.FileFormat == DataExchangeFileFormat.A2063 && _ep.GetZLueckenAvailable);
        SetZPosOverride(_ep.FileFormat == DataExchangeFileFormat.A2063 && _ep.IsStandardPosOverriden);
        // Uses the version last stored in _ep; under E20090601 the box is disabled and forced on.
        checkBoxLueckenInText.Enabled = _ep.A2063Version != Schema.Version.E20090601;
        if (!checkBoxLueckenInText.Enabled)
        {
            checkBoxLueckenInText.Checked = true;
        }
        // After rows are hidden, the control's height becomes the height of the visible rows only.
        HeightPixel = GetVisibleLayoutHeight(tableLayoutPanel);
    }

    private void SetOgZusammen(bool set)
    {
        checkBoxOgsUnited.Visible = set;
        // Hidden rows get height 0 so the panel collapses; visible rows get the DPI-scaled
        // baseline height of their check box.
        tableLayoutPanel.RowStyles[1].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, checkBoxOgsUnited) : 0;
    }

    private void SetUnusedPositions(bool set)
    {
        checkBoxRemoveUnusedPosition.Visible = set;
        tableLayoutPanel.RowStyles[2].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, checkBoxRemoveUnusedPosition) : 0;
    }

    private void SetWriteNullmengen(bool set)
    {
        checkBoxWriteNullmengen.Visible = set;
        tableLayoutPanel.RowStyles[3].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, checkBoxWriteNullmengen) : 0;
    }

    private void SetFreieGliederung(bool set, bool req)
    {
        // Shown when free structure is allowed or required; when it is required, the box is locked
        // and checked.
        checkBoxFreieGliederung.Visible = set | req;
        tableLayoutPanel.RowStyles[4].Height = (set | req) ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, checkBoxFreieGliederung) : 0;
        checkBoxFreieGliederung.Enabled = !req;
        if (req)
        {
            checkBoxFreieGliederung.Checked = true;
        }
    }

    private void SetMengenberechnung(bool set)
    {
        checkBoxMengenberechnung.Visible = set;
        tableLayoutPanel.RowStyles[5].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, checkBoxMengenberechnung) : 0;
    }

    private void SetVariantengruppen(bool set)
    {
        checkBoxIgnoreVgs.Visible = set;
        tableLayoutPanel.RowStyles[6].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, checkBoxIgnoreVgs) : 0;
    }

    private void SetNotesAvailable(bool set)
    {
        checkBoxNotes.Visible = set;
        tableLayoutPanel.RowStyles[7].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, checkBoxNotes) : 0;
    }

    private void SetSchemaOption(bool set)
    {
        checkBoxForceSchema.Visible = set;
        comboBoxSchema.Visible = set;
        // The row height comes from the check box; the combo box shares row 8 in the second
        // column.
        tableLayoutPanel.RowStyles[8].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, checkBoxForceSchema) : 0;
    }

    private void SetLueckenZPos(bool set)
    {
        checkBoxLueckenInText.Visible = set;
        tableLayoutPanel.RowStyles[9].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, checkBoxLueckenInText) : 0;
    }

    private void SetZPosOverride(bool set)
    {
        checkBoxOverrideZPos.Visible = set;
        tableLayoutPanel.RowStyles[10].Height = set ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, checkBoxOverrideZPos) : 0;
    }

    public override bool IsAvailable
    {
        get
        {
            // If no general option applies, the control is still needed for A2063 because the
            // schema options remain.
            if (!_ep.IsOgZusammenVisible() && !_ep.AllowFreeStructure && !_ep.IsFreiFormNeeded && !_ep.IsMengenberechnungAvailable && !_ep.IsUnusedPositionAvailable && !_ep.IsNullmengenAvailable && !_ep.IsVariantengruppenAvailable && !_ep.AreNotesAvailable)
            {
                return _ep.FileFormat == DataExchangeFileFormat.A2063;
            }
            return true;
        }
    }

    /// <summary>
    /// Raised only when the user changes the schema selection, not while SetForm loads values.
    /// </summary>
    public event EventHandler A2063SchemaChanged;

    private void checkBoxForceSchema2015_CheckedChanged(object sender, EventArgs e)
    {
        if (!_formIsLoading)
        {
            // The combo box can be edited only while the schema is forced.
            comboBoxSchema.Enabled = checkBoxForceSchema.Checked;
            ResetForm();
        }
    }

    private void comboBoxSchema_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!_formIsLoading)
        {
            ResetForm();
            this.A2063SchemaChanged?.Invoke(sender, e);
        }
    }

    private void checkBoxMengenberechnung_CheckedChanged(object sender, EventArgs e)
    {
        if (!_formIsLoading)
        {
            ResetForm();
        }
    }
}
