/*
 * Dialog for setting up and producing a printout of a price table. The tabs all edit one working
 * copy of the print parameters, `_dp`. `SetForm` loads the tabs from `_dp`, and `StoreChanges`
 * writes the tab contents back into it. `CommitChanges` hands the copy to the configuration and
 * starts a fresh copy. The preview button stores, validates and commits the settings, then builds
 * the report on a background task and opens its preview. Closing the dialog normally asks whether
 * to keep unsaved changes.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVALibrary.LbUi;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabFormat;
using AVALibrary.PrintUi.TabPrint;

namespace AVAUI.Print
{
    public partial class FormPrintPreistabelle : AvaForm
    {
        /// <summary>
        /// Set while `SetForm` runs so that the selector change handlers ignore the events fired by
        /// initialisation.
        /// </summary>
        private bool _formIsLoading;
        private readonly AvaError _ae;
        private readonly PreisIndex _preisIndex;

        /// <summary>
        /// `_dpOrg` is the last committed state and `_dp` the working copy; `IsDirty` compares the
        /// two.
        /// </summary>
        private DruckParamsPositionPreistabelle _dpOrg;
        private DruckParamsPositionPreistabelle _dp;

        private bool IsDirty => !_dpOrg.IsEqual(_dp);
        /// <summary>
        /// Not null while a preview is being built; a second click is rejected while it is set.
        /// </summary>
        private LengthyOperation? _lengthyOp;
        /// <summary>
        /// Created inside `PrintPreistabelle` on the background task and used afterwards to open
        /// the preview.
        /// </summary>
        private ReportHandler _reportHandler;


        public FormPrintPreistabelle(DataControl dc, DruckParamsPositionPreistabelle dp, Preistabelle.Type type, PreisIndex preisIndex) 
            : base(dc, type == Preistabelle.Type.KalkuliertePreise ? "6154" : "4520", false)
        {
            InitializeComponent();
            _ae = new AvaError("Druckoptionen - Preistabelle");

            _dpOrg = dp;
            // The copy, with `Type` overridden, keeps tab edits away from the caller's object
            // until they are committed.
            _dp = new DruckParamsPositionPreistabelle(dp) { Type = type };  // Kopie
            _preisIndex = preisIndex;
        }

        private void SetForm()
        {
            _formIsLoading = true;

            preisIndexControl.InitPreisIndexEingabe(Dc.Config.PreisanteilNames, _preisIndex, Dc.Config.Preisanteile);
            
            // For calculated prices the price index input is taken out of the top bar, but
            // `PrintPreistabelle` still reads its `Value`.
            if (_dp.Type == Preistabelle.Type.KalkuliertePreise) // Leistungsverzeichnis Preisindex
                tableLayoutPanelTopBar.Controls.Remove(preisIndexControl);

            preistabelleSelector.InitControl(Dc, _dp.Type, Dc.Prt.GetSelectedPreistabelle(_dp.Type));
            preistabelleSelector.UpdatePreistabelle += PreistabelleSelectorOnUpdatePreistabelle;
            

            lbSelector.InitializeLbSelector(Dc, Dc.Project, Dc.Project.SelectedLb);

            // Every tab gets the same `_dp` and `_ae`, so load errors from all of them are
            // reported together once loading ends.
            tabPrintPreistabelle.SetForm(Dc, _dp, _ae);
            tabPrintPreistabelle.InitPreistabellenSelector(preistabelleSelector);
            tabPrintPreistabelle.SetLeistungsbuch(lbSelector.Value);
            tabFormatPreistabelle.SetForm(Dc, _dp, _ae);
            tabSeitenformat.SetForm(Dc, _dp, _ae);
            tabDrucktexte.SetForm(Dc, _dp, _ae);

            _formIsLoading = false;

            AvaError.ShowReportWhenError(Dc, "Fehler beim Laden der Druckeinstellungen", _ae, true);
        }

        private void FormKostenschaetzungDrucken_Load(object sender, EventArgs e)
        {
            tabPrintPreistabelle.RequestClose += TabPrintPreistabelleOnRequestClose;
            SetForm();
        }

        private void TabPrintPreistabelleOnRequestClose(object? sender, EventArgs e)
        {
            // `Abort` makes `FormClosing` return early, which skips the save question and
            // `CancelCommitData`.
            DialogResult = DialogResult.Abort;
            Close();
        }

        private void StoreChanges()
        {
            tabPrintPreistabelle.SaveForm(_dp, _ae);
            tabFormatPreistabelle.SaveForm(_dp, _ae);
            tabSeitenformat.SaveForm(_dp, _ae);
            tabDrucktexte.SaveForm(_dp, _ae);
        }

        private void CommitChanges()
        {
            // `_dpOrg` then becomes the stored instance and `_dp` a new copy, so `IsDirty` is
            // false and later edits do not change the stored object; the format tab is given the
            // new copy.
            Dc.Config.DpPreistabelle = _dp;
            TabDrucktexte.CommitData();
            _dpOrg = _dp;
            _dp = new DruckParamsPositionPreistabelle(_dp);
            tabFormatPreistabelle.ReInit(_dp, _ae);
        }

        /// <summary>
        /// Any exception from the background print is caught and added to `_ae` rather than
        /// escaping this `async void` handler.
        /// </summary>
        private async void buttonOK_Click(object? sender, EventArgs e)
        {
            if (!SaveAndValidate())
                return;

            if (_lengthyOp != null)
            {
                FormUtils.ShowMessageBoxError("Es wird bereits eine Druckansicht erstellt ...");
                return;
            }

            _lengthyOp = new LengthyOperation(Dc, _ae, "");
            _lengthyOp.Show();
            try
            {
                // The report is built on the thread pool while the `LengthyOperation` window stays
                // open.
                await Task.Run(() =>
                {
                    PrintPreistabelle();
                });
            }
            catch (Exception exception)
            {
                _ae.OnError(exception, "", true);
            }

            _lengthyOp.Close();
            _lengthyOp = null;
            
            // As in `ValidateInput`, a true result is treated as the go-ahead, so the preview only
            // opens on that result.
            if(AvaError.ShowReportWhenError(Dc, "Fehler beim Drucken der Preistabelle", _ae, true))
                _reportHandler.LaunchReportPreview("");
        }

        private bool SaveAndValidate()
        {
            // Storing comes first because `ValidateInput` checks `_dp`; committing only after
            // validation keeps invalid settings out of `Dc.Config`.
            StoreChanges();
            if (!ValidateInput())
                return false;

            CommitChanges();
            return true;
        }

        private bool ValidateInput()
        {
            AvaError ae = new AvaError("Druckeinstellungen");

            // The check for a selected Leistungsgruppe runs only when a book is selected, but the
            // page format is checked in every case. With no book and a bad format, two errors are
            // reported.
            if (lbSelector.Value == null)
                ae.OnError("Ausdruck Preistabelle", ErrorType.Error, "Kein Leistungsbuch ausgewählt!");
            else if (_dp.SelectedLgs.Count == 0)
                ae.OnError("Ausdruck Preistabelle", ErrorType.Error, "Keine Leistungsgruppe ausgewählt!");

            if (!_dp.IsPageFormatValid())
                ae.OnError("Ausdruck Preistabelle", ErrorType.Error, "Ungültiges Seitenformat!");

            return AvaError.ShowReportWhenError(Dc, "Probleme bei den Druckeinstellungen", ae, true);
        }

        private void lbSelector_LbUpdated(object sender, EventArgs e)
        {
            if(_formIsLoading)
                return;

            // Leistungsbuch geändert, Preistabellen neu laden
            tabPrintPreistabelle.SetLeistungsbuch(((LbSelector)sender).Value);
        }

        private void PreistabelleSelectorOnUpdatePreistabelle(object? sender, EventArgsTyped<Preistabelle> e)
        {
            if(_formIsLoading)
                return;

            // A different price table reloads the print tab for the currently selected book.
            tabPrintPreistabelle.SetLeistungsbuch(lbSelector.Value);
        }

        private void PrintPreistabelle()
        {
            _reportHandler = new ReportHandler(Dc);
            _reportHandler.PrintPreistabelle(lbSelector.Value, preistabelleSelector.Value, preisIndexControl.Value, _dp, _ae);
        }

        private void FormPrintLbStammdaten_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if(DialogResult == DialogResult.Abort)
                return;

            // Storing first lets `IsDirty` see edits still held in the tabs.
            StoreChanges();

            if (IsDirty)
            {
                // Yes commits, No closes without writing anything, and Cancel keeps the dialog
                // open.
                DialogResult res = AvaMessageBox.Show(Properties.Resources.QSaveChangesPrintOptions, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
                if (res == DialogResult.Yes)
                    CommitChanges();
                else if (res == DialogResult.Cancel)
                    e.Cancel = true; // Abbrechen
            }

            // This runs on every real close except `Abort`, including after a Yes commit.
            if (!e.Cancel)
                TabDrucktexte.CancelCommitData(); 
        }
    }
}
