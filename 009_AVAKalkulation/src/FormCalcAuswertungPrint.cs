/*
 * Shows the print options for the calculation cost overview, lets the user open a report preview,
 * and keeps the print settings in Dc.Config. The constructor keeps the passed parameters as the
 * reference _dpOrg and gives the form a separate instance, _dp, to edit. SetForm fills the
 * controls from _dp on load, SaveForm writes the controls back into _dp, and IsDirty compares the
 * two. CommitChanges publishes _dp to Dc.Config, either before a report is built or when the user
 * agrees to save on closing. The preview button builds the report on a worker thread while a
 * progress window is shown.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVAKalkulation.Misc;
using AVAKalkulation.Reporting;
using CalcAuswertung = AVAKalkulation.Auswertung.CalcAuswertung;
using AVALibrary.PrintUi;
using AVALibrary.Selectors;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AVAKalkulation
{
    public partial class FormCalcAuswertungPrint : AvaForm
    {
        /// Decides if form has changed. Dc is updated when form is closed.
        private bool IsDirty => !_dpOrg.IsEqual(_dp);

        /// <summary>
        /// Calculation data that is handed to CalcAuswertung.InitData when the report is built.
        /// </summary>
        private readonly KalkulationData _kalkData;

        /// <summary>
        /// Written by CreateReport on the worker thread and read after the await to launch the
        /// preview.
        /// </summary>
        private AvaReport _report;

        /// <summary>
        /// The working set of parameters that the form edits.
        /// </summary>
        private DruckParamsKalkulationAuswertung _dp;
        /// <summary>
        /// The last committed state, which IsDirty compares against.
        /// </summary>
        private DruckParamsKalkulationAuswertung _dpOrg;

        /// <summary>
        /// Non-null while a report is being built, so the preview button can refuse a second
        /// concurrent run.
        /// </summary>
        private LengthyOperation _lengthyOp;
        private readonly CalcPrintHeaderData _cp;

        public FormCalcAuswertungPrint(DataControl dc, KalkulationData kalkData, DruckParamsKalkulationAuswertung dp, CalcPrintHeaderData cp)
            : base(dc)
        {
            _cp = cp;
            _dpOrg = dp;
            // A separate instance, so edits to _dp leave dp unchanged until CommitChanges. IsDirty
            // relies on the two being distinct objects.
            _dp = new DruckParamsKalkulationAuswertung(dp);
            _kalkData = kalkData;
            InitializeComponent();
        }

        private void FormCalcAuswertungPrint_Load(object sender, EventArgs e)
        {
            SetForm();
        }

        private void SetForm()
        {
            AvaError e = new AvaError("Kostenübersicht Druckoptionen");

            checkBoxPrintTabZuschlaege.Checked = _dp.PrintTabZuschlaege;
            checkBoxPrintTabStunden.Checked = _dp.PrintTabStunden;
            checkBoxPrintTabLeistungsgruppen.Checked = _dp.PrintTabLeistungsgruppen;
            checkBoxEventual.Checked = _dp.PrintEventualpositionen;
            // The restriction counts as on when a position index string is stored; null or empty
            // means the whole project.
            checkBoxRestrictPos.Checked = !string.IsNullOrEmpty(_dp.ResPos);
            // Must run before SelectPosition so that the selector knows the project's groups.
            groupSelectorResPos.InitControl(Dc.Project, GroupSelector.Mode.AllGroups, false, false);
            if (checkBoxRestrictPos.Checked)
            {
                // Errors from resolving the stored index go to a separate "silent" error object
                // rather than e, so a stale index does not raise the load error report.
                groupSelectorResPos.SelectPosition(new PositionsIndexClass(Dc.Project, _dp.ResPos, new AvaError("silent")));
            }

            headerControl.SetControl(_cp);
            tabSeitenformat.SetForm(Dc, _dp, e);

            e.ShowReportWhenError(Dc, "Fehler beim Laden!");
        }

        private void SaveForm()
        {
            AvaError e = new AvaError("Kostenübersicht Druckoptionen");

            _dp.PrintTabZuschlaege = checkBoxPrintTabZuschlaege.Checked;
            _dp.PrintTabStunden = checkBoxPrintTabStunden.Checked;
            _dp.PrintTabLeistungsgruppen = checkBoxPrintTabLeistungsgruppen.Checked;
            _dp.PrintEventualpositionen = checkBoxEventual.Checked;
            // Stores null when the box is unchecked or the selection is not a PositionsIndexClass,
            // and CreateReport treats null as no restriction. The checked state is saved even
            // while the box is disabled.
            _dp.ResPos = checkBoxRestrictPos.Checked ? (groupSelectorResPos.SelectedPos as PositionsIndexClass)?.PosIndex : null;
            headerControl.SaveControl();
            tabSeitenformat.SaveForm(_dp, e);

            e.ShowReportWhenError(Dc, "Fehler beim Speichern!");
        }

        /// Synchronizes data between Dc and this form. 
        private void CommitChanges()
        {
            // After this, _dpOrg and the config entry refer to the same object, so _dp is replaced
            // by a new instance. Otherwise later edits would change the committed settings
            // directly, and IsDirty would not see them.
            _dpOrg = _dp;
            Dc.Config.DpKalkulationAuswertung = _dp;
            _dp = new DruckParamsKalkulationAuswertung(_dp);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private async void buttonPdf_Click(object sender, EventArgs e)
        {
            AvaError ae = new AvaError("Kostenübersicht drucken");
            try
            {
                // SaveForm runs first so that validation and the commit see the current control
                // values.
                SaveForm();
                if (!ValidateInput()) { return; }

                CommitChanges();

                // The handler is async, so a second click can arrive while a report is still being
                // built.
                if (_lengthyOp != null)
                {
                    FormUtils.ShowMessageBoxError("Kostenübersicht wird bereits erzeugt");
                    return;
                }

                _lengthyOp = new LengthyOperation(Dc, ae);
                _lengthyOp.Show();

                // CreateReport runs off the UI thread and only records errors in ae; _report is
                // read back here after the await.
                await Task.Run(() => { CreateReport(ae); });

                _lengthyOp.Close();
                _lengthyOp = null;

                // The preview opens only when ShowReportWhenError returns true.
                if (ae.ShowReportWhenError(Dc, "Fehler beim Drucken der Kostenübersicht", false))
                {
                    ReportHandler.LaunchReportPreview(Dc, _report, "Kostenübersicht");
                }
            }
            catch (Exception ex)
            {
                // Closes the progress window if the exception came after it was shown, and clears
                // the guard so that another attempt is possible.
                _lengthyOp?.Close();
                _lengthyOp = null;

                ae.OnError(ex);
            }
            ae.ShowReportWhenError(Dc, "Fehler beim Drucken der Kostenübersicht", false);
        }

        private bool ValidateInput()
        {
            AvaError e = new AvaError("Kostenübersicht drucken");

            if (!_dp.IsPageFormatValid()) { e.OnError("Kostenübersicht Seitenformat", ErrorType.Error, Properties.Resources.FormK7PrintProtokoll_InvalidPageFormat); }

            // Returns false when the report call returns false, which stops buttonPdf_Click before
            // it commits.
            if (!e.ShowReportWhenError(Dc, "Fehler beim Drucken der Kostenübersicht")) { return false; }

            return true;
        }

        private void CreateReport(AvaError ae)
        {
            CalcAuswertung auswertung = new CalcAuswertung();
            // An empty ResPos means no restriction; a non-empty one is resolved against the
            // project, with errors going to ae.
            PositionsIndexClass resPos = string.IsNullOrEmpty(_dp.ResPos) ? null : new PositionsIndexClass(Dc.Project, _dp.ResPos, ae);
            auswertung.InitData(Dc, Dc.Project, _kalkData, resPos, _dp.PrintEventualpositionen, ae);
            _report = ReportHandlerExtend.PrintCalcAuswertung(Dc, auswertung, _dp, ae, _cp);
        }

        private void FormCalcAuswertungPrint_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pulls the control values into _dp first so that IsDirty compares the current state.
            SaveForm();
            if (IsDirty)
            {
                // Yes commits the changes, No closes the form and discards _dp, and Cancel keeps
                // the form open.
                DialogResult save = MessageBox.Show("Änderungen an den Kostenübersichtsdruckeinstellungen speichern?", ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
                if (save == DialogResult.Yes)
                {
                    AvaError ae = new AvaError("Kostenübersicht-Druckoptionen speichern");
                    CommitChanges();
                    ae.ShowReportWhenError(Dc, "Fehler beim Speichern der Druckoptionen!");
                }
                else if (save == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        private void checkBoxRestrictPos_CheckedEnabledChanged(object sender, EventArgs e)
        {
            // Example: unchecking Leistungsgruppen disables checkBoxRestrictPos, its
            // EnabledChanged event fires, and the group box is disabled even if the box stays
            // checked.
            groupBoxPosRestriction.Enabled = checkBoxRestrictPos.Checked && checkBoxRestrictPos.Enabled;
        }

        private void checkBoxPrintTabLeistungsgruppen_CheckedChanged(object sender, EventArgs e)
        {
            // Both controls start disabled in the designer; setting the Leistungsgruppen box in
            // SetForm fires this handler and enables them.
            checkBoxRestrictPos.Enabled = checkBoxPrintTabLeistungsgruppen.Checked;
            checkBoxEventual.Enabled = checkBoxPrintTabLeistungsgruppen.Checked;
        }
    }
}
