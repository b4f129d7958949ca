/*
 * A print-options dialog for the cost and quantity evaluation report: it edits a working copy of
 * the print parameters and compares it with the caller's original to detect unsaved changes. On
 * load the tabs and checkboxes are filled from the copy. OK, or closing with Yes, reads the
 * controls back and stores the copy in the configuration. OK then builds the report on a worker
 * thread behind a progress window and opens a preview.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using AVAAbrechnung.Print;
using AVAAbrechnung.Properties;
using AVAAbrechnung.Print.Components;
using AVAAbrechnung.Reporting;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;

namespace AVAAbrechnung.KostenMengen
{
    public partial class FormPrintKostenmengenAuswertung : AvaForm
    {
        /// <summary>
        /// Read by SetForm to enable the AKZ box, and passed to the report builder along with _ks.
        /// </summary>
        private readonly KmDataCollection _kmData;
        private readonly KmaSettings _ks;
        /// <summary>
        /// The last committed parameters, compared with _dp by IsDirty. They are never edited in
        /// place, because each commit makes a fresh copy for _dp.
        /// </summary>
        private DruckParamsPositionKmA _dpOrg;
        private DruckParamsPositionKmA _dp;
        private LengthyOperation _lengthyOp;

        private static string UiText(string key)
        {
            // Builds a new resource manager on every call and looks up the key among this form's
            // resources.
            return new ComponentResourceManager(typeof(FormPrintKostenmengenAuswertung)).GetString(key);
        }

        private bool IsDirty => !_dpOrg.IsEqual(_dp);
        
        public FormPrintKostenmengenAuswertung(DataControl dc, KmDataCollection kmData, KmaSettings ks, DruckParamsPositionKmA dp)
            : base (dc, @"", false)
        {
            InitializeComponent();
            _dp = dp;
            _kmData = kmData;
            _ks = ks;
            // The original keeps the caller's instance and the form edits only the copy, so
            // closing without committing leaves the caller's object untouched.
            _dpOrg = _dp;
            _dp = new DruckParamsPositionKmA(_dp);
        }

        private void SetForm(AvaError ae)
        {
            tabFormatKmA.SetForm(Dc, _dp, ae);
            tabSeitenformat.SetForm(Dc, _dp, ae);
            tabDrucktexte.SetForm(Dc, _dp, ae);
            tabKopfFusszeile.SetForm(Dc, _dp.HeaderFooter, false, ae);
            checkBoxPositionen.Checked = _dp.PrintPositionen;
            checkBoxAZ.Checked = _dp.PrintAz;
            checkBoxLZ.Checked = _dp.PrintLz;
            checkBoxAKZ.Checked = _dp.PrintAkz;
            // The AKZ box can be ticked only when the data defines AKZ values.
            checkBoxAKZ.Enabled = _kmData.AreAkzDefined();
            checkBoxMenge.Checked = _dp.PrintMengeEinheit;
            checkBoxSumme.Checked = _dp.PrintSummen;
        }

        private void FormPrintKostenmengenAuswertung_Load(object sender, EventArgs e)
        {
            // Disabled before SetForm so the group ends up enabled only if setting
            // checkBoxPositionen to checked raises its CheckedChanged handler.
            groupBoxAzLzAkz.Enabled = false;
            var ae = new AvaError(UiText("LoadOptionsTitle"));

            SetForm(ae);
            ae.ShowReportWhenError(Dc, @"Fehler beim Laden der Druckoptionen!", true);
        }

        private void StoreChanges(AvaError ae)
        {
            tabSeitenformat.SaveForm(_dp, ae);
            tabKopfFusszeile.SaveForm(_dp.HeaderFooter);
            tabDrucktexte.SaveForm(_dp, ae);
            tabFormatKmA.SaveForm(_dp, ae);
            _dp.PrintPositionen = checkBoxPositionen.Checked;
            _dp.PrintAz = checkBoxAZ.Checked;
            _dp.PrintLz = checkBoxLZ.Checked;
            // A box left checked while disabled still counts as unchecked.
            _dp.PrintAkz = checkBoxAKZ.Checked && checkBoxAKZ.Enabled;
            _dp.PrintMengeEinheit = checkBoxMenge.Checked;
            _dp.PrintSummen = checkBoxSumme.Checked;

        }

        private void CommitChanges()
        {
            // After this, _dpOrg and _dp match again, so IsDirty is false until the user changes a
            // control.
            Dc.Config.DpKostenmengenAuswertung = _dp;
            _dpOrg = _dp;
            _dp = new DruckParamsPositionKmA(_dp);

            var ae = new AvaError(UiText("LoadOptionsTitle"));
            SetForm(ae);
            ae.ShowReportWhenError(Dc, @"Fehler beim Laden der Druckoptionen!", true);
        }

        private bool SaveAndValidate(AvaError ae)
        {
            StoreChanges(ae);
            
            CommitChanges();
            return true;
        }

        private void FormPrintKostenmengenAuswertung_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Abort closes without copying the controls back and without asking.
            if (DialogResult == DialogResult.Abort)
                return;
            var ae = new AvaError(UiText("SaveOptionsTitle"));
            StoreChanges(ae);

            // Yes commits, No closes and drops the edits, and Cancel keeps the form open.
            if (IsDirty)
            {
                var dr = AvaMessageBox.Show(Resources.QSaveChangesPrintOptions, ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Yes)
                    CommitChanges();
                else if (dr == DialogResult.Cancel)
                    e.Cancel = true;
            }
            
            if (!e.Cancel)
                TabDrucktexte.CancelCommitData();
        }

        private void checkBoxPosition_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxAzLzAkz.Enabled = checkBoxPositionen.Checked;
        }

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                var ae = new AvaError(UiText("K09CodeText1"));
                if (!SaveAndValidate(ae))
                    return;

                AvaReport report = null;

                // Prevents a second preview from starting while one is still being built.
                if (_lengthyOp != null)
                {
                    FormUtils.ShowMessageBoxError(Resources.FormPrintSollIstVergleich_PrintPreviewAlreadyBusy);
                    return;
                }

                _lengthyOp = new LengthyOperation(Dc, ae, "");
                _lengthyOp.Show();
                try
                {
                    // ConfigureAwait(true) resumes on the UI thread, so the progress window can be
                    // closed and the preview shown safely. An exception from the worker is
                    // recorded in ae and does not reach the outer catch.
                    report = await Task.Run(() => PrintKma(ae)).ConfigureAwait(true);
                }
                catch (Exception ex)
                {
                    ae.OnError(ex, "", true);
                }

                _lengthyOp.Close();
                _lengthyOp = null;
                // The preview opens only when ShowReportWhenError returns true.
                if (ae.ShowReportWhenError(Dc, UiText("PrintError"), true))
                    ReportHandler.LaunchReportPreview(Dc, report, "KMA");
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
            }
        }

        private AvaReport PrintKma(AvaError ae)
        {
            // Runs on a worker thread and reads _dp, which was refreshed by the commit just
            // before.
            return ReportHandlerExtend.PrintKma(Dc, _kmData, _ks, _dp, ae);
        }

    }
}
