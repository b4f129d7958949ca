/*
 * A print dialog for measurement sheets that keeps a working set of print parameters (_dp) apart
 * from the last committed set (_dpOrg) and edits a copy of the project's header/footer. On Load
 * the selection grid is filled first, then SetForm pushes _dp into the controls; SaveForm reads
 * the controls back into _dp. The preview button saves, validates and commits the settings to
 * Dc.Config, then builds the report on a worker task and opens the preview. On closing, SaveForm
 * runs before IsDirty so the comparison sees the current control state, and the user chooses
 * whether to commit.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Abre;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVAAbrechnung.Properties;
using AVALibrary.PrintUi;
using MbProtocolMode = LanbeVio.Config.Datatypes.PrintEnums.MbProtocolMode;
using AusmassblattMengenMode = LanbeVio.Config.Datatypes.PrintEnums.AusmassblattMengenMode;

namespace AVAAbrechnung.Print
{
    public partial class FormPrintAusmassblatt : AvaForm
    {
        /// <summary>
        /// Last committed parameters; IsDirty compares the working copy against this object.
        /// </summary>
        private DruckParamsAusmassblatt _dpOrg;
        /// <summary>
        /// Working parameters edited by SaveForm and the tab controls; it is replaced by a new
        /// object after each commit.
        /// </summary>
        private DruckParamsAusmassblatt _dp;

        /// <summary>
        /// Only its HeaderFooter is used: the header/footer tab edits it, and CommitChanges writes
        /// it back to Dc.Config.
        /// </summary>
        private readonly ProjectConfig _pcc;
        private readonly AuswertungsZeitraum _currentAz;
        /// <summary>
        /// Non-null while a report is being built; buttonPdf_Click uses it to refuse a second
        /// build.
        /// </summary>
        private LengthyOperation _lengthyOp;
        /// <summary>
        /// Set by CreateReport on the worker task and read after the await to launch the preview.
        /// </summary>
        private AvaReport _report;

        private readonly AbreAmBlCollection _amBlCollection;
        private readonly AbreAmBlCollection _initialSelectedAmBlCollection;
        private readonly bool _showAllAmBl;
        
        /// <summary>
        /// Filled through FormAmBlRestriction; it reaches the report only while checkBoxRestriction
        /// is checked.
        /// </summary>
        private readonly RechnungRestriction _rr;
        
        #region "private Eigenschaften"

        /// <summary>
        /// True when the working parameters differ from the committed ones or the edited
        /// header/footer differs from the config's; only meaningful after SaveForm has run.
        /// </summary>
        private bool IsDirty
        {
            get { return !_dpOrg.IsEqual(_dp) || !_pcc.HeaderFooter.IsEqual(Dc.Config.HeaderFooter); }
        }

        #endregion

        /// <summary>
        /// _dpOrg keeps the caller's dp, while edits go to a separately constructed
        /// DruckParamsAusmassblatt until a commit.
        /// </summary>
        public FormPrintAusmassblatt(DataControl dc, AbreAmBlCollection amBlCollection,
                                        AuswertungsZeitraum az, DruckParamsAusmassblatt dp, AbreAmBlCollection initialSelectedAmBlCollection, bool showAllAmBl)
            : base(dc)
        {
            _dpOrg = dp;
            _dp = new DruckParamsAusmassblatt(dp);
            _pcc = new ProjectConfig(dc.Config);
            _amBlCollection = amBlCollection;

            _currentAz = az;

            _rr = new RechnungRestriction();

            _initialSelectedAmBlCollection = initialSelectedAmBlCollection;
            _showAllAmBl = showAllAmBl;

            InitializeComponent();
        }

        /// <summary>
        /// Errors from all four tabs collect in one AvaError, which is reported once at the end.
        /// </summary>
        private void SetForm()
        {
            var ae = new AvaError("Druckeinstellungen laden");

            checkBoxComment.Checked = _dp.PrintFormelKommentare;
            // If Mode matches no case, the designer default (line number) stays selected; checking
            // a mode button also triggers radioButtonPrintMode_CheckedChanged, which sets whether
            // prices can be chosen.
            switch (_dp.Mode)
            {
                case MbProtocolMode.Pos:
                    radioButtonPrintByPosnumber.Checked = true;
                    break;
                case MbProtocolMode.Summenblatt:
                    radioButtonPrintSummen.Checked = true;
                    break;
                case MbProtocolMode.LineNumber:
                    radioButtonPrintByLineNumber.Checked = true;
                    break;
            }

            switch (_dp.MengenMode)
            {
                case AusmassblattMengenMode.All:
                    radioButtonMengenAll.Checked = true;
                    break;
                case AusmassblattMengenMode.Correction:
                    radioButtonMengenCorrection.Checked = true;
                    break;
                case AusmassblattMengenMode.Original:
                    radioButtonMengenOriginal.Checked = true;
                    break;
            }

            // These options are enabled only when the data holds at least one discount or one
            // price conversion; they still follow groupBoxPrintPreise being disabled.
            checkBoxConsiderNachlassAufschlag.Enabled = Dc.AbreData.Discounts.Count > 0;
            checkBoxConsiderPreisumrechnung.Enabled = Dc.AbreData.Umrechnungsprozente.Count > 0;

            checkBoxPrintPreise.Checked = _dp.PrintPreise;
            checkBoxConsiderNachlassAufschlag.Checked = _dp.ConsiderAufschlagNachlass;
            checkBoxConsiderPreisumrechnung.Checked = _dp.ConsiderPreisumrechnung;
            
            checkBoxPrintOnlyCorrectedPositions.Checked = _dp.PrintOnlyCorrectedPositions;
            checkBoxPrintSignatureLine.Checked = _dp.PrintSignatureLine;

            tabFormatAusmassblatt.SetForm(Dc, _dp, ae);
            tabKopfFusszeile.SetForm(Dc, _pcc.HeaderFooter, false, ae);
            tabSeitenformat.SetForm(Dc, _dp, ae);
            tabDrucktexte.SetForm(Dc, _dp, ae);

            ae.ShowReportWhenError(Dc, "Fehler beim Laden der Druckeinstellungen", true);
        }

        /// <summary>
        /// Counterpart of SetForm; if no radio button in a group is checked, the matching field
        /// keeps its previous value, and the header/footer goes into _pcc rather than _dp.
        /// </summary>
        private void SaveForm(AvaError ae)
        {
            if (radioButtonPrintByLineNumber.Checked)
                _dp.Mode = MbProtocolMode.LineNumber;
            else if (radioButtonPrintByPosnumber.Checked)
                _dp.Mode = MbProtocolMode.Pos;
            else if (radioButtonPrintSummen.Checked)
                _dp.Mode = MbProtocolMode.Summenblatt;

            _dp.PrintFormelKommentare = checkBoxComment.Checked;
            
            tabFormatAusmassblatt.SaveForm(_dp, ae);
            tabKopfFusszeile.SaveForm(_pcc.HeaderFooter);
            tabSeitenformat.SaveForm(_dp, ae);
            tabDrucktexte.SaveForm(_dp, ae);

            if (radioButtonMengenCorrection.Checked)
                _dp.MengenMode = AusmassblattMengenMode.Correction;
            else if (radioButtonMengenOriginal.Checked)
                _dp.MengenMode = AusmassblattMengenMode.Original;
            else if (radioButtonMengenAll.Checked)
                _dp.MengenMode = AusmassblattMengenMode.All;

            _dp.PrintPreise = checkBoxPrintPreise.Checked;
            _dp.ConsiderAufschlagNachlass = checkBoxConsiderNachlassAufschlag.Checked;
            _dp.ConsiderPreisumrechnung = checkBoxConsiderPreisumrechnung.Checked;
            
            _dp.PrintOnlyCorrectedPositions = checkBoxPrintOnlyCorrectedPositions.Checked;
            _dp.PrintSignatureLine = checkBoxPrintSignatureLine.Checked;
        }

        /// <summary>
        /// The working object itself becomes the config value and _dpOrg, then _dp is rebuilt from
        /// it so later edits don't change the stored object; IsDirty is false afterwards until the
        /// controls change.
        /// </summary>
        private void CommitChanges(AvaError ae)
        {
            TabDrucktexte.CommitData();
            
            Dc.Config.HeaderFooter = new HeaderFooterInfo(_pcc.HeaderFooter);
            Dc.Config.DpAbreAusmassblatt = _dp;
            _dpOrg = _dp;
            _dp = new DruckParamsAusmassblatt(_dp);
            // The format tab is given the new working object so its later SaveForm calls write
            // into it.
            tabFormatAusmassblatt.ReInit(_dp, ae);
        }

        #region "Events"

        private void FormAmBlPrintProtocol_Load(object sender, EventArgs e)
        {
            var data = this.Dc.AbreData;

            // ControlIsLoading brackets the grid setup; the mode is chosen by reference: the
            // data's own AmBlCol gives AVA mode, any other collection gives correction mode.
            _amBlSelectionGridControl.ControlIsLoading = true;
            _amBlSelectionGridControl.InitControl(Dc, _amBlCollection == data.AmBlCol ? AbreAmBl.Mode.AVA : AbreAmBl.Mode.AmBlCorrection);
            _amBlSelectionGridControl.ShowAllAmBl = _showAllAmBl;
            _amBlSelectionGridControl.SetAzRestriction(data.CurrentAz);
            _amBlSelectionGridControl.SetDataCol(Dc.AbreData, _amBlCollection);
            _amBlSelectionGridControl.SetSelectedAmBls(_initialSelectedAmBlCollection);
            _amBlSelectionGridControl.ControlIsLoading = false;

            // Runs after the grid is set up.
            SetForm();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Settings are saved and committed before the running-build check, so a rejected second
        /// click still persists them.
        /// </summary>
        private async void buttonPdf_Click(object sender, EventArgs e)
        {
            var ae = new AvaError("Aufmaßblätter drucken");
            
            SaveForm(ae);

            if (ValidateInput() == false)
            {
                ae.ShowReportWhenError(Dc, "Fehler beim Speichern der Druckoptionen", true);
                return;
            }

            CommitChanges(ae);

            if (_lengthyOp != null)
            {
                FormUtils.ShowMessageBoxError("Es wird bereits eine Druckansicht erstellt ...");
                return;
            }

            // The progress window is closed whether or not the report task throws, because
            // exceptions are caught and recorded in ae.
            _lengthyOp = new LengthyOperation(Dc, ae, "");
            _lengthyOp.Show();
            try
            {
                await Task.Run(() => CreateReport(ae));
            }
            catch (Exception ex)
            {
                ae.OnError(ex, "", true);
            }
            _lengthyOp.Close();
            _lengthyOp = null;

            // The preview opens only when no error was recorded; the file name uses the period
            // index, e.g. index 3 gives "AmBl-AZ3".
            if (ae.ShowReportWhenError(Dc, "Fehler beim Drucken der Aufmaßblätter", true))
            {
                ReportHandler.LaunchReportPreview(Dc, _report, string.Format("AmBl-AZ{0}", _currentAz.Index));
            }
        }

        /// <summary>
        /// Uses its own AvaError, so only page-format problems decide the result;
        /// ShowReportWhenError returning false means errors were shown.
        /// </summary>
        private bool ValidateInput()
        {
            var ae = new AvaError("Druckeinstellungen");
            if (!_dp.IsPageFormatValid())
            {
                ae.OnError("Ausdruck Aufmaßblätter", ErrorType.Error, "Ungültiges Seitenformat!");
            }

            if (!ae.ShowReportWhenError(Dc, "Fehler bei den Druckeinstellungen", true))
            {
                return false;
            }
            return true;
        }
        
        private void CreateReport(AvaError ae)
        {
            // The selected sheets come from the grid, and the restriction is passed as null unless
            // checkBoxRestriction is checked.
            _report = Reporting.ReportHandlerExtend.PrintAufmassblatt(Dc, _amBlSelectionGridControl.GetSelectedAmBls(true), checkBoxRestriction.Checked ? _rr.GetRestriction() : null, _dp, ae);
        }

        /// <summary>
        /// Also runs for the Cancel button, which calls Close; Yes commits, No discards, and Cancel
        /// keeps the form open.
        /// </summary>
        private void FormPrintBauzeitplan_FormClosing(object sender, FormClosingEventArgs e)
        {
            var ae = new AvaError("Druckoptionen speichern");
            SaveForm(ae);

            if (IsDirty)
            {
                var saveChanges = MessageBox.Show(Resources.QSaveChangesPrintOptions, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
                switch (saveChanges)
                {
                    case DialogResult.Yes:
                        CommitChanges(ae);
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
            // CancelCommitData runs whenever the form really closes, including after a Yes commit.
            if (!e.Cancel)
                TabDrucktexte.CancelCommitData();
            ae.ShowReportWhenError(Dc, "Fehler beim Speichern der Druckoptionen", false);
        }

        private void radioButtonMengenOriginal_CheckedChanged(object sender, EventArgs e)
        {
            // The corrected-positions filter has no effect on original quantities, so it is
            // disabled there.
            checkBoxPrintOnlyCorrectedPositions.Enabled = !radioButtonMengenOriginal.Checked;
        }

        private void checkBoxRestriction_CheckedChanged(object sender, EventArgs e)
        {
            buttonRechnungRestrictions.Enabled = checkBoxRestriction.Checked;
        }

        private void buttonRechnungRestrictions_Click(object sender, EventArgs e)
        {
            // The position, LZ and AKZ lists offered in the restriction dialog come from the
            // sheets currently selected in the grid.
            _amBlSelectionGridControl.GetSelectedAmBls(true).GetExistingPosLzAkzLists(out var posnr, out var lz, out var akz);
            new FormAmBlRestriction(Dc, _rr, posnr, lz, akz).ShowDialog();
        }

        private void checkBoxIncludePrices_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to both CheckedChanged and EnabledChanged, so disabling the prices checkbox
            // through the print mode also disables the price options.
            groupBoxPrintPreise.Enabled = checkBoxPrintPreise.Checked && checkBoxPrintPreise.Enabled;
        }

        private void radioButtonPrintMode_CheckedChanged(object sender, EventArgs e)
        {
            // Both the old and the new radio button raise CheckedChanged; only the newly checked
            // one continues, so prices are offered for line-number and position modes but not for
            // the summary sheet.
            if (!(sender is RadioButton rb) || rb.Checked == false) return;

            checkBoxPrintPreise.Enabled = radioButtonPrintByLineNumber.Checked || radioButtonPrintByPosnumber.Checked;
        }
        #endregion

    }
}
