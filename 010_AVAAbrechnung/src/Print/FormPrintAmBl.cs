/*
 * Runs a dialog that edits Aufmaßblatt print settings and then builds and previews the report. The
 * dialog works on copies: `_dp` is the working copy of the print parameters, `_dpOrg` is the last
 * committed version, and `_pcc` carries the header/footer being edited. Load fills the selection
 * grid and then calls SetForm, which pushes `_dp` into the controls. SaveForm reads the controls
 * back into `_dp`, and CommitChanges writes `_dp` and the header/footer into `Dc.Config`. The
 * preview button runs Save, Validate, Commit, a background report build and then the preview. The
 * row restriction is kept per AbreProjectData in a static table, so it survives reopening the
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using AVAAbrechnung.AmBl;
using AVAAbrechnung.Print.Components;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVAAbrechnung.Reporting;
using AVALibrary.PrintUi;
using static LanbeVio.Logics.Calculations.CalcEnums;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Print;

public class FormPrintAmBl : AvaForm
{
    /// <summary>
    /// Last committed parameters. IsDirty compares `_dp` against this, and CommitChanges replaces
    /// it with `_dp`.
    /// </summary>
    private DruckParamsAusmassblatt _dpOrg;
    /// <summary>
    /// Working copy that SaveForm fills from the controls and the print call consumes.
    /// </summary>
    private DruckParamsAusmassblatt _dp;
    /// <summary>
    /// Copy of the project config. Only its HeaderFooter is edited (by the header/footer tab) and
    /// written back in CommitChanges.
    /// </summary>
    private readonly ProjectConfig _pcc;
    private readonly AuswertungsZeitraum _currentAz;

    /// <summary>
    /// Non-null only while a report is being built. buttonPdf_Click checks it to refuse a second
    /// concurrent build.
    /// </summary>
    private LengthyOperation _lengthyOp;
    /// <summary>
    /// Set from inside the background task and read after the await returns.
    /// </summary>
    private AvaReport _report;
    
    /// <summary>
    /// AbreAmBl collection from which quantities shall be read/printed.
    /// Might reference entire amBl collection of av
    /// </summary>
    private readonly AbreAmBlCollection _amBlCollection;
    /// <summary>
    /// Sheets preselected in the grid during Load.
    /// </summary>
    private readonly AbreAmBlCollection _initialSelectedAmBlCollection;
    private readonly bool _showAllAmBl;
    /// <summary>
    /// Form-local copy of the remembered restriction, pruned of stale entries. It is stored back
    /// into `_restrictionState` only by RememberRestriction.
    /// </summary>
    private readonly RechnungRestriction _rr;
    /// <summary>
    /// Shared per-project state object taken from SessionRestrictions. Every form opened for the
    /// same AbreProjectData gets the same instance.
    /// </summary>
    private readonly RestrictionState _restrictionState;
    /// <summary>
    /// Caption from the designer. UpdateHeadlineTypeSetting restores it after the summary mode has
    /// replaced the text.
    /// </summary>
    private readonly string _checkBoxHeadlineTypeDesignerText;

    private IContainer components;
    private AvaButton buttonCancel;
    private AvaButton buttonPdf;
    private TableLayoutPanel tableLayoutPanel1;
    private Label labelDisplayableBieterCols;
    private TabControl tabControlPrintOptions;
    private TabPage tabPageContentAva;
    private TabPage tabPageFormat;
    private TabPage tabPageSeite;
    private TabSeitenformat tabSeitenformat;
    private TabPage tabPageDrucktexte;
    private TabDrucktexte tabDrucktexte;
    private GroupBox groupBoxPrintMode;
    private RadioButton radioButtonPrintByLineNumber;
    private RadioButton radioButtonPrintByPosnumber;
    private CheckBox checkBoxComment;
    private TabPage tabPageHeaderFooter;
    private TabKopfFusszeile tabKopfFusszeile;
    private GroupBox groupBox1;
    private FlowLayoutPanel flowLayoutPanelMengen;
    private RadioButton radioButtonMengenOriginal;
    private RadioButton radioButtonMengenAll;
    private RadioButton radioButtonMengenCorrection;
    private AmBlSelectionGridControl _amBlSelectionGridControl;
    private TabFormatAmBl _tabFormatAmBl;
    private RadioButton radioButtonPrintSummen;
    private CheckBox checkBoxPrintOnlyCorrectedPositions;
    private CheckBox checkBoxPrintSignatureLine;
    private AvaButton buttonRechnungRestrictions;
    private CheckBox checkBoxRestriction;
    private CheckBox checkBoxPrintPreise;
    private CheckBox checkBoxConsiderNachlassAufschlag;
    private CheckBox checkBoxConsiderPreisumrechnung;
    private GroupBox groupBoxPrintPreise;
    private TableLayoutPanel tableLayoutPanel5;
    private GroupBox groupBox2;
    private RadioButton radioButtonContentCustom;
    private RadioButton radioButtonContentCurrentAz;
    private RadioButton radioButtonContentAllAz;
    private CheckBox checkBoxPrintCatalogueFormelComponents;
    private CheckBox checkBoxHeadlineType;

    /// <summary>
    /// Holds the restriction together with the state of its enable checkbox, so both come back when
    /// the form is reopened for the same data.
    /// </summary>
    private sealed class RestrictionState
    {
        public bool Enabled;
        public RechnungRestriction Restriction = new();
    }

    /// <summary>
    /// Keyed by the AbreProjectData instance itself. A ConditionalWeakTable does not keep its keys
    /// alive, so an entry disappears together with its project data.
    /// </summary>
    private static readonly ConditionalWeakTable<AbreProjectData, RestrictionState> SessionRestrictions = new();

    /// <summary>
    /// Creates a resource manager on every call and looks the key up in this form's resources.
    /// </summary>
    private static string UiText(string key)
    {
        return new ComponentResourceManager(typeof(FormPrintAmBl)).GetString(key);
    }

    /// <summary>
    /// Drops restriction entries whose position, Lz, Akz, Az or additional order no longer exists
    /// in the data, so a remembered restriction cannot refer to deleted items. Null or empty Lz/Akz
    /// entries are kept. Null lists are skipped by `?.`. In Auftraege only Zusatzauftrag entries
    /// are checked; any other order type stays.
    /// </summary>
    private static void PruneRestriction(AbreProjectData data, RechnungRestriction restriction)
    {
        restriction.AllowedPositions?.RemoveAll(index => !data.Positions.Contains(index));
        restriction.AllowedLz?.RemoveAll(index => !string.IsNullOrEmpty(index) && !data.LzCol.Contains(index));
        restriction.AllowedAkz?.RemoveAll(index => !string.IsNullOrEmpty(index) && !data.AkzCol.Contains(index));
        restriction.AllowedAz?.RemoveAll(index => !data.AzCol.Contains(index));
        restriction.Auftraege?.RemoveAll(auftrag => auftrag is Zusatzauftrag z && !data.ZusatzauftragCol.Contains(z.Index));
    }

    /// <summary>
    /// Stores a new RechnungRestriction built from `_rr`, so later edits to `_rr` in this form do
    /// not reach the shared state until this runs again.
    /// </summary>
    private void RememberRestriction()
    {
        _restrictionState.Restriction = new RechnungRestriction(_rr);
        _restrictionState.Enabled = checkBoxRestriction.Checked;
    }

    /// <summary>
    /// Maps the print-mode radio buttons to MbProtocolMode. If none is checked it falls back to
    /// ByPosnumber.
    /// </summary>
    public MbProtocolMode ContentMode
    {
        get
        {
            if (radioButtonPrintByLineNumber.Checked) return MbProtocolMode.ByLineNumber;
            if (radioButtonPrintByPosnumber.Checked) return MbProtocolMode.ByPosnumber;
            if (radioButtonPrintSummen.Checked) return MbProtocolMode.Collection;
            return MbProtocolMode.ByPosnumber;
        }
    }

    /// <summary>
    /// Compares both the print parameters and the header/footer against the committed state. It is
    /// only meaningful after SaveForm has copied the controls into `_dp`.
    /// </summary>
    private bool IsDirty =>
        !_dpOrg.IsEqual(_dp) ||
        !_pcc.HeaderFooter.IsEqual(Dc.Config.HeaderFooter);
    
    /// <summary>
    /// The restriction is loaded and pruned before InitializeComponent. Pruning touches only the
    /// copy `_rr`, never the shared state.
    /// </summary>
    public FormPrintAmBl(DataControl dc, AbreAmBlCollection amBlCollection, AuswertungsZeitraum az, DruckParamsAusmassblatt dp, AbreAmBlCollection initialSelectedAmBlCollection, bool showAllAmBl)
        : base(dc, null, false)
    {
        _dpOrg = dp;
        _dp = new DruckParamsAusmassblatt(dp);
        _pcc = new ProjectConfig(dc.Config);
        _amBlCollection = amBlCollection;

        _currentAz = az;
        // The first open for a given project data creates an empty, disabled RestrictionState.
        _restrictionState = SessionRestrictions.GetValue(dc.AbreData, _ => new RestrictionState());
        _rr = new RechnungRestriction(_restrictionState.Restriction);
        PruneRestriction(dc.AbreData, _rr);

        _initialSelectedAmBlCollection = initialSelectedAmBlCollection;
        _showAllAmBl = showAllAmBl;

        InitializeComponent();
        checkBoxRestriction.AccessibleName = UiText("RestrictionName");
        checkBoxRestriction.Text = UiText("RestrictionCaption");

        // Moves the content radios, restriction checkbox and button into a runtime flow panel.
        // Adding a control to another Controls collection takes it out of groupBox2's own list, so
        // these controls then flow and wrap instead of keeping their designer positions. Row 1 and
        // groupBox2 are set to auto-size so they can grow.
        FlowLayoutPanel flowPanel = new FlowLayoutPanel
        {
            Name = "flowLayoutPanelContent",
            Dock = DockStyle.Fill,
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowOnly
        };
        foreach (Control c in 
                 new Control[] { radioButtonContentCurrentAz, radioButtonContentAllAz, radioButtonContentCustom, checkBoxRestriction, buttonRechnungRestrictions }
                 )
        {
            c.Margin = new Padding(3);
            flowPanel.Controls.Add(c);
        }
        groupBox2.AutoSize = true;
        groupBox2.AutoSizeMode = AutoSizeMode.GrowOnly;
        groupBox2.Controls.Add(flowPanel);
        tableLayoutPanel5.RowStyles[1].SizeType = SizeType.AutoSize;

        // Sets the button explicitly as well. Assigning Checked raises CheckedChanged only when
        // the value changes, so a restored false would leave the handler unrun.
        checkBoxRestriction.Checked = _restrictionState.Enabled;
        buttonRechnungRestrictions.Enabled = checkBoxRestriction.Checked;

        _checkBoxHeadlineTypeDesignerText = _checkBoxHeadlineTypeDesignerText =
            checkBoxHeadlineType.Text;
    }
    
    /// <summary>
    /// Pushes `_dp` into the controls. Setting the radios raises their CheckedChanged handlers,
    /// which update the dependent enablement. Errors from all the sub-tabs collect in `ae` and are
    /// shown once at the end.
    /// </summary>
    private void SetForm()
    {

        AvaError ae = new("Druckeinstellungen laden");

            // A value not handled in these switches leaves the designer default checked: by line
            // number, current Az, and Original + corrections.
            switch (_dp.Mode)
            {
                case MbProtocolMode.ByPosnumber:
                    radioButtonPrintByPosnumber.Checked = true;
                    break;
                case MbProtocolMode.Collection:
                    radioButtonPrintSummen.Checked = true;
                    break;
                case MbProtocolMode.ByLineNumber:
                    radioButtonPrintByLineNumber.Checked = true;
                    break;
            }
            switch (_dp.ContentMode)
            {
                case AusmassblattContentMode.CurrentAz:
                    radioButtonContentCurrentAz.Checked = true;
                    break;
                case AusmassblattContentMode.AllAz:
                    radioButtonContentAllAz.Checked = true;
                    break;
                case AusmassblattContentMode.Custom:
                    radioButtonContentCustom.Checked = true;
                    break;
            }

            //Preise drucken?
            checkBoxConsiderNachlassAufschlag.Enabled = Dc.AbreData.Discounts.Count > 0;
            // Each option is enabled only when the data has discounts or conversion percentages.
            // The Checked value is still loaded from `_dp` either way, so a disabled box can carry
            // a saved true.
            checkBoxConsiderPreisumrechnung.Enabled = Dc.AbreData.Umrechnungsprozente.Count > 0;
            checkBoxPrintPreise.Checked = _dp.PrintPreise;
            checkBoxConsiderNachlassAufschlag.Checked = _dp.ConsiderAufschlagNachlass;
            checkBoxConsiderPreisumrechnung.Checked = _dp.ConsiderPreisumrechnung;

            //Zeige nur korrigierte Positionen
            checkBoxPrintOnlyCorrectedPositions.Checked = _dp.PrintOnlyCorrectedPositions;
            checkBoxPrintSignatureLine.Checked = _dp.PrintSignatureLine;

            //Kommentarspalte drucken?
            checkBoxComment.Checked = _dp.PrintFormelKommentare;
            // Enabled only when the collection contains a catalogue formula.
            checkBoxPrintCatalogueFormelComponents.Enabled = _amBlCollection.HasCatalogueFormel();
            checkBoxPrintCatalogueFormelComponents.Checked = _dp.PrintCatalogueFormulaComponents;

            //Überschrift drucken?
            checkBoxHeadlineType.Checked = _dp.PrintHeadlineTitle;

            //Original plus Korrektur oder nur Korrektur
            switch (_dp.MengenMode)
            {
                case AusmassblattMengenMode.All:
                    radioButtonMengenAll.Checked = true;
                    break;
                case AusmassblattMengenMode.Corrected:
                    radioButtonMengenCorrection.Checked = true;
                    break;
                case AusmassblattMengenMode.Original:
                    radioButtonMengenOriginal.Checked = true;
                    break;
            }

            // Called directly because the radio handlers do not run when the loaded value equals
            // the designer default.
            UpdateHeadlineTypeSetting();

            // Each sub-tab loads its own part of `_dp`. The header/footer tab gets the `_pcc`
            // copy, not the live config.
            _tabFormatAmBl.SetForm(Dc, _dp, ae);
            tabKopfFusszeile.SetForm(Dc, _pcc.HeaderFooter, false, ae);
            tabSeitenformat.SetForm(Dc, _dp, ae);
            tabDrucktexte.SetForm(Dc, _dp, ae);
            
            ae.ShowReportWhenError(Dc, "Fehler beim Laden der Druckeinstellungen", true);
        
    }
    /// <summary>
    /// Reverse of SetForm: the sub-tabs and controls write into `_dp`. If none of the Mengen or
    /// content radios is checked, MengenMode or ContentMode keeps its previous value.
    /// </summary>
    private void SaveForm(AvaError ae)
    {
        _dp.Mode = ContentMode;
        _dp.PrintFormelKommentare = checkBoxComment.Checked;

        _tabFormatAmBl.SaveForm(_dp, ae);
        tabKopfFusszeile.SaveForm(_pcc.HeaderFooter);
        tabSeitenformat.SaveForm(_dp, ae);
        tabDrucktexte.SaveForm(_dp, ae);

        if (radioButtonMengenCorrection.Checked)
        {
            _dp.MengenMode = AusmassblattMengenMode.Corrected;
        }
        else if (radioButtonMengenOriginal.Checked)
        {
            _dp.MengenMode = AusmassblattMengenMode.Original;
        }
        else if (radioButtonMengenAll.Checked)
        {
            _dp.MengenMode = AusmassblattMengenMode.All;
        }

        if (radioButtonContentCurrentAz.Checked)
        {
            _dp.ContentMode = AusmassblattContentMode.CurrentAz;
        }
        else if (radioButtonContentAllAz.Checked)
        {
            _dp.ContentMode = AusmassblattContentMode.AllAz;
        }
        else if (radioButtonContentCustom.Checked)
        {
            _dp.ContentMode = AusmassblattContentMode.Custom;
        }

        _dp.PrintPreise = checkBoxPrintPreise.Checked;
        _dp.ConsiderAufschlagNachlass = checkBoxConsiderNachlassAufschlag.Checked;
        _dp.ConsiderPreisumrechnung = checkBoxConsiderPreisumrechnung.Checked;
        _dp.PrintOnlyCorrectedPositions = checkBoxPrintOnlyCorrectedPositions.Checked;
        _dp.PrintSignatureLine = checkBoxPrintSignatureLine.Checked;
        _dp.PrintFormelKommentare = checkBoxComment.Checked;
        _dp.PrintCatalogueFormulaComponents = checkBoxPrintCatalogueFormelComponents.Checked;
        _dp.PrintHeadlineTitle = checkBoxHeadlineType.Checked;
    }
    
    /// <summary>
    /// Order matters here. The print texts are committed first, and `Dc.Config` is replaced by a
    /// new object carrying copies of the edited header/footer and parameters. Then `_dpOrg` takes
    /// `_dp`, so IsDirty becomes false, and `_dp` becomes a fresh copy so further edits cannot
    /// change the committed object. ReInit hands the format tab that new copy.
    /// </summary>
    private void CommitChanges(AvaError ae)
    {
        TabDrucktexte.CommitData();
        Dc.Config = new ProjectConfig(Dc.Config)
        {
            HeaderFooter = new HeaderFooterInfo(_pcc.HeaderFooter),
            DpAbreAusmassblatt = new DruckParamsAusmassblatt(_dp)
        };
        _dpOrg = _dp;
        //Create new dp based on the active dp for future changes
        _dp = new DruckParamsAusmassblatt(_dp);

        _tabFormatAmBl.ReInit(_dp, ae);
    }
    
    /// <summary>
    /// ControlIsLoading brackets the grid setup. The grid uses List mode when the given collection
    /// is the project's whole AmBlCol (reference comparison) and Tiers mode otherwise. SetForm runs
    /// last, so the content radio handler finds an initialised grid.
    /// </summary>
    private void FormAmBlPrintProtocol_Load(object sender, EventArgs e)
    {
        var abreData = Dc.AbreData;
        _amBlSelectionGridControl.ControlIsLoading = true;
        _amBlSelectionGridControl.InitControl(Dc, ReferenceEquals(_amBlCollection, abreData.AmBlCol) ? AbreAmBl.Mode.List : AbreAmBl.Mode.Tiers);
        _amBlSelectionGridControl.ShowAllAmBl = _showAllAmBl;
        _amBlSelectionGridControl.SetAzRestriction(abreData.CurrentAz);
        _amBlSelectionGridControl.SetDataCol(Dc.AbreData, _amBlCollection);
        _amBlSelectionGridControl.SetSelectedAmBls(_initialSelectedAmBlCollection);
        _amBlSelectionGridControl.ControlIsLoading = false;
        SetForm();
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// The settings are saved, validated and committed before printing, so they stay committed even
    /// if the report fails. The busy check comes only after the commit. As an async void handler,
    /// its outer catch is the last place to report exceptions.
    /// </summary>
    private async void buttonPdf_Click(object sender, EventArgs e)
    {
        try
        {
            var ae = new AvaError("Aufmaßblätter drucken");
            SaveForm(ae);
            if (!ValidateInput() || !ae.ShowReportWhenError(Dc, "Fehler beim Speichern der Druckoptionen", true))
            {
                return;
            }

            CommitChanges(ae);

            if (_lengthyOp != null)
            {
                FormUtils.ShowMessageBoxError("Es wird bereits eine Druckansicht erstellt ...");
                return;
            }

            _report = null;

            // Read form variables here because they are not accessible from the separate thread.
            var selectedSheets = GetSelectedAmBl();
            // An unchecked restriction checkbox passes null. The remembered `_rr` is kept either
            // way.
            RechnungRestriction restriction = checkBoxRestriction.Checked ? _rr.GetRestriction() : null;

            _lengthyOp = new LengthyOperation(Dc, ae, "");
            _lengthyOp.Show();

            try
            {
                // The report is built on a thread-pool thread. Exceptions thrown there surface at
                // the await and are added to `ae`. The warning callback is invoked from that
                // worker thread.
                await Task.Run(() => _report = ReportHandlerExtend.PrintAufmassblatt(Dc,
                    selectedSheets,
                    restriction,
                    _dp, ae, ShowQuantityPrecisionWarning));
            }
            catch (Exception exception)
            {
                ae.OnError(exception, "", true);
            }

            // Execution continues on the UI thread after the await, where closing the progress
            // window happens. The preview opens only when no error was reported and a report
            // exists, and it is named after the index of the current Az.
            _lengthyOp.Close();
            _lengthyOp = null;
            if (ae.ShowReportWhenError(Dc, "Fehler beim Drucken der Aufmaßblätter", true)
                && _report != null)
            {
                ReportHandler.LaunchReportPreview(Dc, _report,
                    $"AmBl-AZ{_currentAz.Index}");
            }
        }
        catch (Exception exception)
        {
            FormUtils.ShowMessageBoxError(exception.Message);
        }
    }

    /// <summary>
    /// Shows the warning about the precision of the entered quantities, switching to the UI thread if needed.
    /// </summary>
    private void ShowQuantityPrecisionWarning()
    {
        // Marshals the call to the UI thread. Invoke blocks the report thread until the message
        // box is closed.
        if (InvokeRequired)
        {
            Invoke(ShowQuantityPrecisionWarning);
            return;
        }

        AvaMessageBox.Show(UiText("QuantityPrecisionWarning"),
            ProductConfig.Instance.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// Checks only the page format. Here ShowReportWhenError is treated as returning false when
    /// errors were reported, which makes this method return false.
    /// </summary>
    private bool ValidateInput()
    {
        var ae = new AvaError("Druckeinstellungen");

        if (!_dp.IsPageFormatValid())
        {
            ae.OnError("Ausdruck Aufmaßblätter", ErrorType.Error,
                "Ungültiges Seitenformat!");
        }

        if (!ae.ShowReportWhenError(Dc, "Fehler bei den Druckeinstellungen", true))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Initiate amBlCol to print, either entire collection or gridView collection
    /// </summary>
    private AbreAmBlCollection GetSelectedAmBl()
    {
        AbreAmBlCollection amBlSelectionCol;
        switch (_dp.ContentMode)
        {
            case AusmassblattContentMode.CurrentAz:
                var amBlInCurAz = _amBlCollection.Where(x => x.Az == _currentAz).ToList();
                amBlSelectionCol = new AbreAmBlCollection();
                foreach (var amBl in amBlInCurAz)
                {
                    amBlSelectionCol.Add(amBl);
                }
                break;
            case AusmassblattContentMode.AllAz:
                amBlSelectionCol = _amBlCollection;
                break;
            case AusmassblattContentMode.Custom:
                amBlSelectionCol = _amBlSelectionGridControl.GetSelectedAmBls(true);
                break;
            default:
                return null;
        }

        return amBlSelectionCol;
    }

    /// <summary>
    /// SaveForm runs first so IsDirty sees the controls' current state. Yes commits, No closes
    /// without committing, and Cancel keeps the form open. The restriction is remembered and
    /// uncommitted print texts are dropped only when the close actually proceeds.
    /// </summary>
    private void FormPrintBauzeitplan_FormClosing(object sender, FormClosingEventArgs e)
    {
        var ae = new AvaError("Druckoptionen speichern");
        SaveForm(ae);

        //internen Zustand mit dem des aktiven Konfigurations-Objektes vergleichen; wenn abweichend
        // -> frage ob änderung übernommen werden soll.
        if (IsDirty)
        {
            DialogResult selection = AvaMessageBox.Show(
                AVAAbrechnung.Properties.Resources.QSaveChangesPrintOptions,
                ProductConfig.Instance.ProgramName,
                MessageBoxButtons.YesNoCancel
            );
            if (selection == DialogResult.Yes)
            {
                CommitChanges(ae);
            }
            //Cancel: Does not close the form and does not refresh any tabs
            else if (selection == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }

        if (!e.Cancel)
        {
            RememberRestriction();
        }

        // Uncommitted print-text edits are dropped when the form closes. A cancelled close keeps
        // them. After Yes, they were already committed.
        if (!e.Cancel)
        {
            TabDrucktexte.CancelCommitData();
        }

        ae.ShowReportWhenError(Dc, "Fehler beim Speichern der Druckoptionen", false);
    }

    /// <summary>
    /// Shared by all three Mengen radios. It fires for both the radio being unchecked and the one
    /// being checked, and recomputes from the current state each time, so repeated calls give the
    /// same result.
    /// </summary>
    private void radioButtonMengenOriginal_CheckedChanged(object sender, EventArgs e)
    {
        //Wenn Original ausgewählt wird, dann wird automatisch auch korrigierte Positionen gedruckt.
        //Wenn die anderen Optionen ausgewählt sind. dann wird das Kästchen aktivierbar.
        checkBoxPrintOnlyCorrectedPositions.Enabled = !radioButtonMengenOriginal.Checked;
        UpdateHeadlineTypeSetting();
    }

    private void checkBoxRestriction_CheckedChanged(object sender, EventArgs e)
    {
        buttonRechnungRestrictions.Enabled = checkBoxRestriction.Checked;
    }

    /// <summary>
    /// Builds the lists of possible positions, Lz and Akz from the sheets the chosen content mode
    /// covers, so the dialog offers only values that occur there. On OK the current `_rr` is stored
    /// as session state.
    /// </summary>
    private void buttonRechnungRestrictions_Click(object sender, EventArgs e)
    {
        AbreAmBlCollection currentAmBlCol;

        if (radioButtonContentAllAz.Checked)
        {
            currentAmBlCol = _amBlCollection;
        }
        else if (radioButtonContentCurrentAz.Checked)
        {
            currentAmBlCol = _amBlCollection.GetAmBlColFromAz(_currentAz, true);
        }
        else
        {
            currentAmBlCol = _amBlSelectionGridControl.GetSelectedAmBls(true);
        }

        currentAmBlCol.GetExistingPosLzAkzLists(out var possiblePoss, out var possibleLzs, out var possibleAkzs);

        using var frm = new FormAmBlRestriction(Dc, _rr, possiblePoss, possibleLzs, possibleAkzs);
        if (frm.ShowDialog() == DialogResult.OK)
        {
            RememberRestriction();
        }
    }

    /// <summary>
    /// Wired to both CheckedChanged and EnabledChanged. The price options therefore turn off when
    /// the checkbox is disabled (summary mode) even if it stays checked.
    /// </summary>
    private void checkBoxIncludePrices_CheckedChanged(object sender, EventArgs e)
    {
        groupBoxPrintPreise.Enabled = checkBoxPrintPreise.Checked && checkBoxPrintPreise.Enabled;
    }

    /// <summary>
    /// A radio switch raises this for the unchecked and the checked button. Returning early for the
    /// unchecked one makes the update run once per switch.
    /// </summary>
    private void radioButtonPrintMode_CheckedChanged(object sender, EventArgs e)
    {
        if (sender is not RadioButton r || !r.Checked)
        {
            return;
        }
        // Prices cannot be chosen in Collection (summary) mode.
        checkBoxPrintPreise.Enabled = ContentMode != MbProtocolMode.Collection;
        _tabFormatAmBl.UpdateProtocolMode(ContentMode);
        UpdateHeadlineTypeSetting();
    }

    /// <summary>
    /// The headline checkbox shows in two cases. With line-number mode plus Original + corrections
    /// it shows the designer caption. With summary mode it shows "Summenliste". In every other case
    /// it is hidden with the designer caption restored. Its Checked state is never changed here, so
    /// a hidden box still saves its value.
    /// </summary>
    private void UpdateHeadlineTypeSetting()
    {
        if (radioButtonPrintByLineNumber.Checked && radioButtonMengenAll.Checked)
        {
            checkBoxHeadlineType.Text = _checkBoxHeadlineTypeDesignerText;
            checkBoxHeadlineType.Visible = true;
            return;
        }

        if (radioButtonPrintSummen.Checked)
        {
            checkBoxHeadlineType.Text = "Überschrift \"Summenliste\"";
            checkBoxHeadlineType.Visible = true;
            return;
        }

        checkBoxHeadlineType.Text = _checkBoxHeadlineTypeDesignerText;
        checkBoxHeadlineType.Visible = false;
    }

    /// <summary>
    /// The selection grid appears only for custom content, the only mode that reads the grid
    /// selection.
    /// </summary>
    private void radioButtonContentCustom_CheckedChanged(object sender, EventArgs e)
    {
        _amBlSelectionGridControl.Visible = radioButtonContentCustom.Checked;
    }

    /// <summary>
    /// Disposes the designer component container before the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout and event wiring. The defaults are: print by line number, current Az,
    /// Original + corrections, restriction button disabled, grid hidden and price group disabled.
    /// The constructor later moves groupBox2's controls into a flow panel.
    /// </summary>
    private void InitializeComponent()
    {
        buttonCancel = new AvaButton();
        buttonPdf = new AvaButton();
        tableLayoutPanel1 = new TableLayoutPanel();
        tabControlPrintOptions = new TabControl();
        tabPageContentAva = new TabPage();
        tableLayoutPanel5 = new TableLayoutPanel();
        checkBoxHeadlineType = new CheckBox();
        groupBoxPrintMode = new GroupBox();
        radioButtonPrintSummen = new RadioButton();
        radioButtonPrintByLineNumber = new RadioButton();
        radioButtonPrintByPosnumber = new RadioButton();
        groupBox2 = new GroupBox();
        radioButtonContentCustom = new RadioButton();
        radioButtonContentCurrentAz = new RadioButton();
        radioButtonContentAllAz = new RadioButton();
        buttonRechnungRestrictions = new AvaButton();
        checkBoxRestriction = new CheckBox();
        checkBoxComment = new CheckBox();
        checkBoxPrintSignatureLine = new CheckBox();
        checkBoxPrintPreise = new CheckBox();
        groupBoxPrintPreise = new GroupBox();
        checkBoxConsiderNachlassAufschlag = new CheckBox();
        checkBoxConsiderPreisumrechnung = new CheckBox();
        _amBlSelectionGridControl = new AmBlSelectionGridControl();
        groupBox1 = new GroupBox();
        flowLayoutPanelMengen = new FlowLayoutPanel();
        radioButtonMengenOriginal = new RadioButton();
        checkBoxPrintOnlyCorrectedPositions = new CheckBox();
        radioButtonMengenAll = new RadioButton();
        radioButtonMengenCorrection = new RadioButton();
        checkBoxPrintCatalogueFormelComponents = new CheckBox();
        tabPageFormat = new TabPage();
        _tabFormatAmBl = new TabFormatAmBl();
        tabPageHeaderFooter = new TabPage();
        tabKopfFusszeile = new TabKopfFusszeile();
        tabPageSeite = new TabPage();
        tabSeitenformat = new TabSeitenformat();
        tabPageDrucktexte = new TabPage();
        tabDrucktexte = new TabDrucktexte();
        labelDisplayableBieterCols = new Label();
        tableLayoutPanel1.SuspendLayout();
        tabControlPrintOptions.SuspendLayout();
        tabPageContentAva.SuspendLayout();
        tableLayoutPanel5.SuspendLayout();
        groupBoxPrintMode.SuspendLayout();
        groupBox2.SuspendLayout();
        groupBoxPrintPreise.SuspendLayout();
        groupBox1.SuspendLayout();
        tabPageFormat.SuspendLayout();
        tabPageHeaderFooter.SuspendLayout();
        tabPageSeite.SuspendLayout();
        tabPageDrucktexte.SuspendLayout();
        SuspendLayout();
        // 
        // buttonCancel
        // 
        buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.ForeColor = SystemColors.ControlText;
        buttonCancel.Location = new Point(599, 532);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 32;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += buttonCancel_Click;
        // 
        // buttonPdf
        // 
        buttonPdf.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonPdf.ForeColor = SystemColors.ControlText;
        buttonPdf.Location = new Point(493, 532);
        buttonPdf.Name = "buttonPdf";
        buttonPdf.TabIndex = 31;
        buttonPdf.Text = "Seitenansicht";
        buttonPdf.UseVisualStyleBackColor = true;
        buttonPdf.Click += buttonPdf_Click;
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 3;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
        tableLayoutPanel1.Controls.Add(buttonPdf, 1, 1);
        tableLayoutPanel1.Controls.Add(buttonCancel, 2, 1);
        tableLayoutPanel1.Controls.Add(tabControlPrintOptions, 0, 0);
        tableLayoutPanel1.Controls.Add(labelDisplayableBieterCols, 0, 1);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Location = new Point(0, 0);
        tableLayoutPanel1.Margin = new Padding(0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 2;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanel1.Size = new Size(702, 559);
        tableLayoutPanel1.TabIndex = 33;
        // 
        // tabControlPrintOptions
        // 
        tableLayoutPanel1.SetColumnSpan(tabControlPrintOptions, 3);
        tabControlPrintOptions.Controls.Add(tabPageContentAva);
        tabControlPrintOptions.Controls.Add(tabPageFormat);
        tabControlPrintOptions.Controls.Add(tabPageHeaderFooter);
        tabControlPrintOptions.Controls.Add(tabPageSeite);
        tabControlPrintOptions.Controls.Add(tabPageDrucktexte);
        tabControlPrintOptions.Dock = DockStyle.Fill;
        tabControlPrintOptions.Location = new Point(3, 3);
        tabControlPrintOptions.Name = "tabControlPrintOptions";
        tabControlPrintOptions.SelectedIndex = 0;
        tabControlPrintOptions.Size = new Size(696, 523);
        tabControlPrintOptions.TabIndex = 1;
        // 
        // tabPageContentAva
        // 
        tabPageContentAva.Controls.Add(tableLayoutPanel5);
        tabPageContentAva.Location = new Point(4, 24);
        tabPageContentAva.Name = "tabPageContentAva";
        tabPageContentAva.Padding = new Padding(4, 3, 4, 3);
        tabPageContentAva.Size = new Size(688, 483);
        tabPageContentAva.TabIndex = 2;
        tabPageContentAva.Text = "Inhalt";
        tabPageContentAva.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanel5
        // 
        tableLayoutPanel5.ColumnCount = 5;
        tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 22f));
        tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
        tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146f));
        tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200f));
        tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        tableLayoutPanel5.Controls.Add(checkBoxHeadlineType, 4, 5);
        tableLayoutPanel5.Controls.Add(groupBoxPrintMode, 0, 0);
        tableLayoutPanel5.Controls.Add(groupBox2, 0, 1);
        tableLayoutPanel5.Controls.Add(checkBoxComment, 2, 5);
        tableLayoutPanel5.Controls.Add(checkBoxPrintSignatureLine, 0, 5);
        tableLayoutPanel5.Controls.Add(checkBoxPrintPreise, 0, 4);
        tableLayoutPanel5.Controls.Add(groupBoxPrintPreise, 2, 4);
        tableLayoutPanel5.Controls.Add(_amBlSelectionGridControl, 0, 2);
        tableLayoutPanel5.Controls.Add(groupBox1, 0, 3);
        tableLayoutPanel5.Controls.Add(checkBoxPrintCatalogueFormelComponents, 3, 5);
        tableLayoutPanel5.Dock = DockStyle.Fill;
        tableLayoutPanel5.Location = new Point(4, 3);
        tableLayoutPanel5.Name = "tableLayoutPanel5";
        tableLayoutPanel5.RowCount = 6;
        tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 50f));
        tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 50f));
        tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 50f));
        tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
        tableLayoutPanel5.Size = new Size(680, 477);
        tableLayoutPanel5.TabIndex = 1;
        // 
        // checkBoxHeadlineType
        // 
        checkBoxHeadlineType.AutoSize = true;
        checkBoxHeadlineType.Location = new Point(477, 453);
        checkBoxHeadlineType.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxHeadlineType.Margin = new Padding(3, 0, 3, 0);
        checkBoxHeadlineType.Name = "checkBoxHeadlineType";
        checkBoxHeadlineType.Size = new Size(197, 19);
        checkBoxHeadlineType.TabIndex = 64;
        checkBoxHeadlineType.Text = "Überschrift \"Kollaudierungsliste\"";
        checkBoxHeadlineType.UseVisualStyleBackColor = true;
        // 
        // groupBoxPrintMode
        // 
        tableLayoutPanel5.SetColumnSpan(groupBoxPrintMode, 5);
        groupBoxPrintMode.Controls.Add(radioButtonPrintSummen);
        groupBoxPrintMode.Controls.Add(radioButtonPrintByLineNumber);
        groupBoxPrintMode.Controls.Add(radioButtonPrintByPosnumber);
        groupBoxPrintMode.Dock = DockStyle.Fill;
        groupBoxPrintMode.Location = new Point(3, 3);
        groupBoxPrintMode.Name = "groupBoxPrintMode";
        groupBoxPrintMode.Padding = new Padding(4, 3, 4, 3);
        groupBoxPrintMode.Size = new Size(674, 44);
        groupBoxPrintMode.TabIndex = 0;
        groupBoxPrintMode.TabStop = false;
        groupBoxPrintMode.Text = "Druck-Modus";
        // 
        // radioButtonPrintSummen
        // 
        radioButtonPrintSummen.AutoSize = true;
        radioButtonPrintSummen.Location = new Point(498, 17);
        radioButtonPrintSummen.Name = "radioButtonPrintSummen";
        radioButtonPrintSummen.Size = new Size(97, 19);
        radioButtonPrintSummen.TabIndex = 2;
        radioButtonPrintSummen.Text = "Summenblatt";
        radioButtonPrintSummen.UseVisualStyleBackColor = true;
        radioButtonPrintSummen.CheckedChanged += radioButtonPrintMode_CheckedChanged;
        // 
        // radioButtonPrintByLineNumber
        // 
        radioButtonPrintByLineNumber.AutoSize = true;
        radioButtonPrintByLineNumber.Checked = true;
        radioButtonPrintByLineNumber.Location = new Point(29, 17);
        radioButtonPrintByLineNumber.Name = "radioButtonPrintByLineNumber";
        radioButtonPrintByLineNumber.Size = new Size(178, 19);
        radioButtonPrintByLineNumber.TabIndex = 1;
        radioButtonPrintByLineNumber.TabStop = true;
        radioButtonPrintByLineNumber.Text = "Aufmaß nach Zeilennummer";
        radioButtonPrintByLineNumber.UseVisualStyleBackColor = true;
        radioButtonPrintByLineNumber.CheckedChanged += radioButtonPrintMode_CheckedChanged;
        // 
        // radioButtonPrintByPosnumber
        // 
        radioButtonPrintByPosnumber.AutoSize = true;
        radioButtonPrintByPosnumber.Location = new Point(257, 17);
        radioButtonPrintByPosnumber.Name = "radioButtonPrintByPosnumber";
        radioButtonPrintByPosnumber.Size = new Size(194, 19);
        radioButtonPrintByPosnumber.TabIndex = 0;
        radioButtonPrintByPosnumber.Text = "Aufmaß nach Positionsnummer";
        radioButtonPrintByPosnumber.UseVisualStyleBackColor = true;
        radioButtonPrintByPosnumber.CheckedChanged += radioButtonPrintMode_CheckedChanged;
        // 
        // groupBox2
        // 
        tableLayoutPanel5.SetColumnSpan(groupBox2, 5);
        groupBox2.Controls.Add(radioButtonContentCustom);
        groupBox2.Controls.Add(radioButtonContentCurrentAz);
        groupBox2.Controls.Add(radioButtonContentAllAz);
        groupBox2.Controls.Add(buttonRechnungRestrictions);
        groupBox2.Controls.Add(checkBoxRestriction);
        groupBox2.Dock = DockStyle.Fill;
        groupBox2.Location = new Point(3, 53);
        groupBox2.Name = "groupBox2";
        groupBox2.Padding = new Padding(4, 3, 4, 3);
        groupBox2.Size = new Size(674, 44);
        groupBox2.TabIndex = 3;
        groupBox2.TabStop = false;
        groupBox2.Text = "Inhalt";
        // 
        // radioButtonContentCustom
        // 
        radioButtonContentCustom.AutoSize = true;
        radioButtonContentCustom.Location = new Point(231, 17);
        radioButtonContentCustom.Name = "radioButtonContentCustom";
        radioButtonContentCustom.Size = new Size(115, 19);
        radioButtonContentCustom.TabIndex = 2;
        radioButtonContentCustom.Text = "Benutzerdefiniert";
        radioButtonContentCustom.UseVisualStyleBackColor = true;
        radioButtonContentCustom.CheckedChanged += radioButtonContentCustom_CheckedChanged;
        // 
        // radioButtonContentCurrentAz
        // 
        radioButtonContentCurrentAz.AutoSize = true;
        radioButtonContentCurrentAz.Checked = true;
        radioButtonContentCurrentAz.Location = new Point(30, 17);
        radioButtonContentCurrentAz.Name = "radioButtonContentCurrentAz";
        radioButtonContentCurrentAz.Size = new Size(91, 19);
        radioButtonContentCurrentAz.TabIndex = 1;
        radioButtonContentCurrentAz.TabStop = true;
        radioButtonContentCurrentAz.Text = "Aktuelles AZ";
        radioButtonContentCurrentAz.UseVisualStyleBackColor = true;
        // 
        // radioButtonContentAllAz
        // 
        radioButtonContentAllAz.AutoSize = true;
        radioButtonContentAllAz.Location = new Point(144, 17);
        radioButtonContentAllAz.Name = "radioButtonContentAllAz";
        radioButtonContentAllAz.Size = new Size(63, 19);
        radioButtonContentAllAz.TabIndex = 0;
        radioButtonContentAllAz.Text = "Alle AZ";
        radioButtonContentAllAz.UseVisualStyleBackColor = true;
        // 
        // buttonRechnungRestrictions
        // 
        buttonRechnungRestrictions.Enabled = false;
        buttonRechnungRestrictions.Location = new Point(387, 14);
        buttonRechnungRestrictions.Name = "buttonRechnungRestrictions";
        buttonRechnungRestrictions.Role = ButtonRole.Secondary;
        buttonRechnungRestrictions.TabIndex = 51;
        buttonRechnungRestrictions.Text = "Einschränken ...";
        buttonRechnungRestrictions.UseVisualStyleBackColor = true;
        buttonRechnungRestrictions.Click += buttonRechnungRestrictions_Click;
        // 
        // checkBoxRestriction
        // 
        checkBoxRestriction.AutoSize = true;
        checkBoxRestriction.Location = new Point(365, 20);
        checkBoxRestriction.Margin = new Padding(4, 7, 4, 3);
        checkBoxRestriction.Name = "checkBoxRestriction";
        checkBoxRestriction.Size = new Size(15, 14);
        checkBoxRestriction.TabIndex = 52;
        checkBoxRestriction.UseVisualStyleBackColor = true;
        checkBoxRestriction.CheckedChanged += checkBoxRestriction_CheckedChanged;
        // 
        // checkBoxComment
        // 
        checkBoxComment.AutoSize = true;
        checkBoxComment.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxComment.Location = new Point(131, 453);
        checkBoxComment.Margin = new Padding(3, 0, 3, 0);
        checkBoxComment.Name = "checkBoxComment";
        checkBoxComment.Size = new Size(140, 21);
        checkBoxComment.TabIndex = 1;
        checkBoxComment.Text = "Kommentarspalte drucken";
        checkBoxComment.UseVisualStyleBackColor = true;
        // 
        // checkBoxPrintSignatureLine
        // 
        checkBoxPrintSignatureLine.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPrintSignatureLine.AutoSize = true;
        tableLayoutPanel5.SetColumnSpan(checkBoxPrintSignatureLine, 2);
        checkBoxPrintSignatureLine.Location = new Point(3, 455);
        checkBoxPrintSignatureLine.Margin = new Padding(3, 0, 3, 0);
        checkBoxPrintSignatureLine.Name = "checkBoxPrintSignatureLine";
        checkBoxPrintSignatureLine.Size = new Size(116, 19);
        checkBoxPrintSignatureLine.TabIndex = 5;
        checkBoxPrintSignatureLine.Text = "Unterschriftszeile";
        checkBoxPrintSignatureLine.UseVisualStyleBackColor = true;
        // 
        // checkBoxPrintPreise
        // 
        checkBoxPrintPreise.AutoSize = true;
        tableLayoutPanel5.SetColumnSpan(checkBoxPrintPreise, 2);
        checkBoxPrintPreise.Anchor = AnchorStyles.Left;
        checkBoxPrintPreise.Location = new Point(3, 403);
        checkBoxPrintPreise.Name = "checkBoxPrintPreise";
        checkBoxPrintPreise.Size = new Size(122, 44);
        checkBoxPrintPreise.TabIndex = 53;
        checkBoxPrintPreise.Text = "Preise drucken";
        checkBoxPrintPreise.UseVisualStyleBackColor = true;
        checkBoxPrintPreise.CheckedChanged += checkBoxIncludePrices_CheckedChanged;
        checkBoxPrintPreise.EnabledChanged += checkBoxIncludePrices_CheckedChanged;
        // 
        // groupBoxPrintPreise
        // 
        tableLayoutPanel5.SetColumnSpan(groupBoxPrintPreise, 3);
        groupBoxPrintPreise.Controls.Add(checkBoxConsiderNachlassAufschlag);
        groupBoxPrintPreise.Controls.Add(checkBoxConsiderPreisumrechnung);
        groupBoxPrintPreise.Dock = DockStyle.Fill;
        groupBoxPrintPreise.Enabled = false;
        groupBoxPrintPreise.Location = new Point(131, 403);
        groupBoxPrintPreise.Name = "groupBoxPrintPreise";
        groupBoxPrintPreise.Padding = new Padding(4, 3, 4, 3);
        groupBoxPrintPreise.Size = new Size(546, 44);
        groupBoxPrintPreise.TabIndex = 64;
        groupBoxPrintPreise.TabStop = false;
        // 
        // checkBoxConsiderNachlassAufschlag
        // 
        checkBoxConsiderNachlassAufschlag.AutoSize = true;
        checkBoxConsiderNachlassAufschlag.Checked = true;
        checkBoxConsiderNachlassAufschlag.CheckState = CheckState.Checked;
        checkBoxConsiderNachlassAufschlag.Location = new Point(8, 9);
        checkBoxConsiderNachlassAufschlag.Margin = new Padding(3, 2, 3, 2);
        checkBoxConsiderNachlassAufschlag.Name = "checkBoxConsiderNachlassAufschlag";
        checkBoxConsiderNachlassAufschlag.Size = new Size(146, 34);
        checkBoxConsiderNachlassAufschlag.TabIndex = 62;
        checkBoxConsiderNachlassAufschlag.Text = "Nachlässe/Aufschläge \r\nberücksichtigen";
        checkBoxConsiderNachlassAufschlag.UseVisualStyleBackColor = true;
        // 
        // checkBoxConsiderPreisumrechnung
        // 
        checkBoxConsiderPreisumrechnung.AutoSize = true;
        checkBoxConsiderPreisumrechnung.Checked = true;
        checkBoxConsiderPreisumrechnung.CheckState = CheckState.Checked;
        checkBoxConsiderPreisumrechnung.Location = new Point(177, 9);
        checkBoxConsiderPreisumrechnung.Name = "checkBoxConsiderPreisumrechnung";
        checkBoxConsiderPreisumrechnung.Size = new Size(123, 34);
        checkBoxConsiderPreisumrechnung.TabIndex = 63;
        checkBoxConsiderPreisumrechnung.Text = "Preisumrechnung \r\nberücksichtigen";
        checkBoxConsiderPreisumrechnung.UseVisualStyleBackColor = true;
        // 
        // _amBlSelectionGridControl
        // 
        _amBlSelectionGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        tableLayoutPanel5.SetColumnSpan(_amBlSelectionGridControl, 5);
        _amBlSelectionGridControl.ControlIsLoading = false;
        _amBlSelectionGridControl.HideShowClosedAz = false;
        _amBlSelectionGridControl.Location = new Point(5, 103);
        _amBlSelectionGridControl.Margin = new Padding(5, 3, 5, 3);
        _amBlSelectionGridControl.Name = "_amBlSelectionGridControl";
        _amBlSelectionGridControl.ShowAllAmBl = false;
        _amBlSelectionGridControl.ShowColEditMode = false;
        _amBlSelectionGridControl.Size = new Size(664, 244);
        _amBlSelectionGridControl.TabIndex = 3;
        _amBlSelectionGridControl.Visible = false;
        // 
        // groupBox1
        // 
        tableLayoutPanel5.SetColumnSpan(groupBox1, 5);
        groupBox1.Controls.Add(flowLayoutPanelMengen);
        // 
        // flowLayoutPanelMengen
        // 
        flowLayoutPanelMengen.AutoSize = true;
        flowLayoutPanelMengen.AutoSizeMode = AutoSizeMode.GrowOnly;
        flowLayoutPanelMengen.Dock = DockStyle.Fill;
        flowLayoutPanelMengen.Name = "flowLayoutPanelMengen";
        flowLayoutPanelMengen.WrapContents = false;
        flowLayoutPanelMengen.Controls.Add(radioButtonMengenAll);
        flowLayoutPanelMengen.Controls.Add(radioButtonMengenOriginal);
        flowLayoutPanelMengen.Controls.Add(radioButtonMengenCorrection);
        flowLayoutPanelMengen.Controls.Add(checkBoxPrintOnlyCorrectedPositions);
        groupBox1.AutoSize = true;
        groupBox1.AutoSizeMode = AutoSizeMode.GrowOnly;
        groupBox1.Dock = DockStyle.Fill;
        groupBox1.Location = new Point(3, 353);
        groupBox1.Name = "groupBox1";
        groupBox1.Padding = new Padding(4, 3, 4, 3);
        groupBox1.Size = new Size(674, 44);
        groupBox1.TabIndex = 2;
        groupBox1.TabStop = false;
        groupBox1.Text = "Mengen";
        // 
        // radioButtonMengenOriginal
        // 
        radioButtonMengenOriginal.AutoSize = true;
        radioButtonMengenOriginal.Margin = new Padding(3, 3, 9, 3);
        radioButtonMengenOriginal.Location = new Point(188, 19);
        radioButtonMengenOriginal.Name = "radioButtonMengenOriginal";
        radioButtonMengenOriginal.Size = new Size(108, 19);
        radioButtonMengenOriginal.TabIndex = 2;
        radioButtonMengenOriginal.Text = "Originalmengen";
        radioButtonMengenOriginal.UseVisualStyleBackColor = true;
        radioButtonMengenOriginal.CheckedChanged += radioButtonMengenOriginal_CheckedChanged;
        // 
        // checkBoxPrintOnlyCorrectedPositions
        // 
        checkBoxPrintOnlyCorrectedPositions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPrintOnlyCorrectedPositions.AutoSize = true;
        checkBoxPrintOnlyCorrectedPositions.Margin = new Padding(3, 3, 9, 3);
        checkBoxPrintOnlyCorrectedPositions.Location = new Point(441, 20);
        checkBoxPrintOnlyCorrectedPositions.Name = "checkBoxPrintOnlyCorrectedPositions";
        checkBoxPrintOnlyCorrectedPositions.Size = new Size(191, 19);
        checkBoxPrintOnlyCorrectedPositions.TabIndex = 4;
        checkBoxPrintOnlyCorrectedPositions.Text = "Nur Positionen mit Korrekturen";
        checkBoxPrintOnlyCorrectedPositions.UseVisualStyleBackColor = true;
        // 
        // radioButtonMengenAll
        // 
        radioButtonMengenAll.AutoSize = true;
        radioButtonMengenAll.Margin = new Padding(3, 3, 9, 3);
        radioButtonMengenAll.Checked = true;
        radioButtonMengenAll.Location = new Point(30, 19);
        radioButtonMengenAll.Name = "radioButtonMengenAll";
        radioButtonMengenAll.Size = new Size(143, 19);
        radioButtonMengenAll.TabIndex = 1;
        radioButtonMengenAll.TabStop = true;
        radioButtonMengenAll.Text = "Original + Korrekturen";
        radioButtonMengenAll.UseVisualStyleBackColor = true;
        radioButtonMengenAll.CheckedChanged += radioButtonMengenOriginal_CheckedChanged;
        // 
        // radioButtonMengenCorrection
        // 
        radioButtonMengenCorrection.AutoSize = true;
        radioButtonMengenCorrection.Margin = new Padding(3, 3, 9, 3);
        radioButtonMengenCorrection.Location = new Point(304, 19);
        radioButtonMengenCorrection.Name = "radioButtonMengenCorrection";
        radioButtonMengenCorrection.Size = new Size(118, 19);
        radioButtonMengenCorrection.TabIndex = 0;
        radioButtonMengenCorrection.Text = "Korrekturmengen";
        radioButtonMengenCorrection.UseVisualStyleBackColor = true;
        radioButtonMengenCorrection.CheckedChanged += radioButtonMengenOriginal_CheckedChanged;
        // 
        // checkBoxPrintCatalogueFormelComponents
        // 
        checkBoxPrintCatalogueFormelComponents.AutoSize = true;
        checkBoxPrintCatalogueFormelComponents.Location = new Point(277, 453);
        checkBoxPrintCatalogueFormelComponents.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPrintCatalogueFormelComponents.Margin = new Padding(3, 0, 3, 0);
        checkBoxPrintCatalogueFormelComponents.Name = "checkBoxPrintCatalogueFormelComponents";
        checkBoxPrintCatalogueFormelComponents.Size = new Size(187, 19);
        checkBoxPrintCatalogueFormelComponents.TabIndex = 65;
        checkBoxPrintCatalogueFormelComponents.Text = "Katalog-Formel Komponenten";
        checkBoxPrintCatalogueFormelComponents.UseVisualStyleBackColor = true;
        // 
        // tabPageFormat
        // 
        tabPageFormat.Controls.Add(_tabFormatAmBl);
        tabPageFormat.Location = new Point(4, 24);
        tabPageFormat.Name = "tabPageFormat";
        tabPageFormat.Padding = new Padding(4, 3, 4, 3);
        tabPageFormat.Size = new Size(688, 495);
        tabPageFormat.TabIndex = 0;
        tabPageFormat.Text = "Format";
        tabPageFormat.UseVisualStyleBackColor = true;
        // 
        // _tabFormatAmBl
        // 
        _tabFormatAmBl.Dock = DockStyle.Fill;
        _tabFormatAmBl.FormIsLoading = false;
        _tabFormatAmBl.Location = new Point(4, 3);
        _tabFormatAmBl.Margin = new Padding(5, 3, 5, 3);
        _tabFormatAmBl.Name = "_tabFormatAmBl";
        _tabFormatAmBl.Size = new Size(680, 489);
        _tabFormatAmBl.TabIndex = 0;
        // 
        // tabPageHeaderFooter
        // 
        tabPageHeaderFooter.Controls.Add(tabKopfFusszeile);
        tabPageHeaderFooter.Location = new Point(4, 24);
        tabPageHeaderFooter.Name = "tabPageHeaderFooter";
        tabPageHeaderFooter.Size = new Size(192, 72);
        tabPageHeaderFooter.TabIndex = 4;
        tabPageHeaderFooter.Text = "Kopf/Fußzeile";
        tabPageHeaderFooter.UseVisualStyleBackColor = true;
        // 
        // tabKopfFusszeile
        // 
        tabKopfFusszeile.Dock = DockStyle.Fill;
        tabKopfFusszeile.Location = new Point(0, 0);
        tabKopfFusszeile.Margin = new Padding(5, 3, 5, 3);
        tabKopfFusszeile.Name = "tabKopfFusszeile";
        tabKopfFusszeile.Size = new Size(192, 72);
        tabKopfFusszeile.TabIndex = 0;
        // 
        // tabPageSeite
        // 
        tabPageSeite.Controls.Add(tabSeitenformat);
        tabPageSeite.Location = new Point(4, 24);
        tabPageSeite.Name = "tabPageSeite";
        tabPageSeite.Padding = new Padding(4, 3, 4, 3);
        tabPageSeite.Size = new Size(192, 72);
        tabPageSeite.TabIndex = 1;
        tabPageSeite.Text = "Seite";
        tabPageSeite.UseVisualStyleBackColor = true;
        // 
        // tabSeitenformat
        // 
        tabSeitenformat.AllowMarginMirror = true;
        tabSeitenformat.Dock = DockStyle.Fill;
        tabSeitenformat.FormIsLoading = false;
        tabSeitenformat.Location = new Point(4, 3);
        tabSeitenformat.Margin = new Padding(5, 3, 5, 3);
        tabSeitenformat.Name = "tabSeitenformat";
        tabSeitenformat.Size = new Size(184, 66);
        tabSeitenformat.TabIndex = 0;
        // 
        // tabPageDrucktexte
        // 
        tabPageDrucktexte.Controls.Add(tabDrucktexte);
        tabPageDrucktexte.Location = new Point(4, 24);
        tabPageDrucktexte.Name = "tabPageDrucktexte";
        tabPageDrucktexte.Size = new Size(192, 72);
        tabPageDrucktexte.TabIndex = 3;
        tabPageDrucktexte.Text = "Drucktexte";
        tabPageDrucktexte.UseVisualStyleBackColor = true;
        // 
        // tabDrucktexte
        // 
        tabDrucktexte.AutoSize = true;
        tabDrucktexte.Dock = DockStyle.Fill;
        tabDrucktexte.FormIsLoading = false;
        tabDrucktexte.Location = new Point(0, 0);
        tabDrucktexte.Margin = new Padding(5, 3, 5, 3);
        tabDrucktexte.Name = "tabDrucktexte";
        tabDrucktexte.Size = new Size(192, 72);
        tabDrucktexte.TabIndex = 0;
        // 
        // labelDisplayableBieterCols
        // 
        labelDisplayableBieterCols.AutoSize = true;
        labelDisplayableBieterCols.Location = new Point(10, 535);
        labelDisplayableBieterCols.Margin = new Padding(10, 6, 4, 0);
        labelDisplayableBieterCols.Name = "labelDisplayableBieterCols";
        labelDisplayableBieterCols.Size = new Size(0, 15);
        labelDisplayableBieterCols.TabIndex = 33;
        // 
        // FormPrintAmBl
        // 
        AcceptButton = buttonPdf;
        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(702, 619);
        Controls.Add(tableLayoutPanel1);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Margin = new Padding(4, 3, 4, 3);
        Name = "FormPrintAmBl";
        Text = "Aufmaßblätter drucken";
        FormClosing += FormPrintBauzeitplan_FormClosing;
        Load += FormAmBlPrintProtocol_Load;
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        tabControlPrintOptions.ResumeLayout(false);
        tabPageContentAva.ResumeLayout(false);
        tableLayoutPanel5.ResumeLayout(false);
        tableLayoutPanel5.PerformLayout();
        groupBoxPrintMode.ResumeLayout(false);
        groupBoxPrintMode.PerformLayout();
        groupBox2.ResumeLayout(false);
        groupBox2.PerformLayout();
        groupBoxPrintPreise.ResumeLayout(false);
        groupBoxPrintPreise.PerformLayout();
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        tabPageFormat.ResumeLayout(false);
        tabPageHeaderFooter.ResumeLayout(false);
        tabPageSeite.ResumeLayout(false);
        tabPageDrucktexte.ResumeLayout(false);
        tabPageDrucktexte.PerformLayout();
        ResumeLayout(false);
    }
}
