/*
 * Edits a ProjektInfoGaeb in place. InitControl stores the DataControl and the project object,
 * then SetForm copies their values into the text boxes, contact boxes, currency selector, check
 * boxes and rich-text editors. SaveForm writes the plain fields and editor texts back, but only
 * while the error provider holds no error. The contact and award buttons open modal dialogs on the
 * same project object, and the matching box is refreshed from it once the dialog closes.
 * InitControl must run first, because every handler and SaveForm dereferences both fields.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.ExchangeUi.SubForms;
using AVALibrary.Localization;
using System;
using System.Linq;
using System.Windows.Forms;

namespace AVALibrary.ExchangeUi
{
    public partial class ProjektdatenGaebControl : AvaUserControl
    {
        #region private Fields

        /// <summary>
        /// Data context handed to the dialogs and the rich-text editors; it stays null until
        /// InitControl is called.
        /// </summary>
        private DataControl _dc;
        /// <summary>
        /// The one project object this control edits. The same reference is passed to every dialog
        /// and read back after the dialog closes.
        /// </summary>
        private ProjektInfoGaeb _projektInfo;

        #endregion

        #region Properties

        public DataControl Dc { get { return _dc; } }
        public ProjektInfoGaeb ProjektInfo { get { return _projektInfo; } }
        #endregion

        #region c'tor

        public ProjektdatenGaebControl()
        {
            InitializeComponent();
        }

        #endregion

        #region public Methods

        /// <summary>
        /// The ae argument is only passed on to the two rich-text editors.
        /// </summary>
        public void InitControl(DataControl dc, ProjektInfoGaeb projektInfo, AvaError ae)
        {
            _dc = dc;
            _projektInfo = projektInfo;
            SetForm(ae);
        }

        /// <summary>
        /// This has a side effect on the data: if the Bedarfstraeger or Ausfuehrungsorte list is
        /// empty, a new empty entry is appended. That gives the contact box, and the later First()
        /// calls, an object to bind to.
        /// </summary>
        private void SetForm(AvaError ae)
        {
            textBoxProjektName.Text = _projektInfo.ProjektName;
            textBoxProjektbezeichnung.Text = _projektInfo.ProjektBezeichnung;

            //Fixes currency not pre-selected when computer default is different from currency set
            currencySelector1.InitializeComboBox(
                LocalizationManager.Currencies,
                true,
                LocalizationManager.GetCurrencyById(_projektInfo.Currency)
                );

            // The same summary is read again after the award dialog closes.
            textBoxVergabeInfo.Text = _projektInfo.VergabeInfo.Summary;

            contactTextBoxAuftraggeber.InitControl(
                _projektInfo.Auftraggeber,
                GaebValidator.CheckKontaktName,
                avaErrorProv, true);

            // Bedarfstraegers list currently only supports a single entry but should work with mutliple.
            // But we need at least one to generate concret controls
            BedarfstraegerGaeb bdst = _projektInfo.Bedarfstraeger.FirstOrDefault();
            // For example, an empty list gets one new BedarfstraegerGaeb. A list with two entries
            // is left as it is, and only the first entry is shown.
            if (bdst == null)
            {
                bdst = new BedarfstraegerGaeb();
                _projektInfo.Bedarfstraeger.Add(bdst);
            }
            contactTextBoxBedarfstraeger.InitControl(
                _projektInfo.Bedarfstraeger.First(),
                GaebValidator.CheckKontaktName,
                avaErrorProv, true);

            contactTextBoxBieter.InitControl(
                _projektInfo.Bieter,
                GaebValidator.CheckKontaktName,
                avaErrorProv, true);

            // Ausfurungsorte list currently only supports a single entry but should work with mutliple.
            // But we need at least one to generate concret controls
            SiteGaeb site = _projektInfo.Ausfuehrungsorte.FirstOrDefault();
            if (site == null)
            {
                site = new SiteGaeb();
                _projektInfo.Ausfuehrungsorte.Add(site);
            }
            contactTextBoxAusfuehrungsort.InitControl(
                _projektInfo.Ausfuehrungsorte.First(),
                GaebValidator.CheckKontaktName,
                avaErrorProv, true);

            contactTextBoxBenachrichtungsort.InitControl(
                _projektInfo.Benachrichtungsort,
                GaebValidator.CheckKontaktName,
                avaErrorProv, true);

           
            // Both editors are loaded with the FLangtext setting from the UI parameters and the
            // reference name "Projektbeschreibung".
            devXEditorProjektbeschreibung.SetText(
                _dc,
                _projektInfo.ProjektBeschreibung,
                ((ParamsUi)_dc.ConfigPrg.UiP).FLangtext,
                false, ae, new IRefItem("Projektbeschreibung"));

            checkBoxEnableBieterkommentar.Checked = _projektInfo.EnableBieterKommentar;
            checkBoxEnableNebenangebot.Checked = _projektInfo.EnableNebenangebot;

            devXEditorZusatzinformationen.SetText(
                _dc,
                _projektInfo.ZusatzText,
                ((ParamsUi)_dc.ConfigPrg.UiP).FLangtext,
                false, ae, new IRefItem("Projektbeschreibung"));

        }

        /// <summary>
        /// Returns false and writes nothing while any error is registered, so a rejected save
        /// leaves the project object untouched by this method. The contact boxes are not read here;
        /// their objects are changed through the dialogs.
        /// </summary>
        public bool SaveForm()
        {
            if (avaErrorProv.Count > 0)
            {
                return false;
            }

            _projektInfo.ProjektName = textBoxProjektName.Text;
            _projektInfo.ProjektBezeichnung = textBoxProjektbezeichnung.Text;

            _projektInfo.ProjektBeschreibung = (LargeString)devXEditorProjektbeschreibung.Save().LangtextInternal;

            _projektInfo.EnableBieterKommentar = checkBoxEnableBieterkommentar.Checked;
            _projektInfo.EnableNebenangebot = checkBoxEnableNebenangebot.Checked;
            _projektInfo.ZusatzText = (LargeString)devXEditorZusatzinformationen.Save().LangtextInternal;

            // Clear contacts if they are empty
            if (_projektInfo.Bedarfstraeger.Count > 0 && _projektInfo.Bedarfstraeger.First().IsEmpty())
            {
                _projektInfo.Bedarfstraeger.Clear();
            }
            if (_projektInfo.Ausfuehrungsorte.Count > 0 && _projektInfo.Ausfuehrungsorte.First().IsEmpty())
            {
                _projektInfo.Ausfuehrungsorte.Clear();
            }

            return true;
        }

        #endregion

        #region Events

        /// <summary>
        /// The validator result is set as this box's error. While the provider counts an error,
        /// SaveForm returns false.
        /// </summary>
        private void textBoxProjektName_UserInputChanged(object sender, EventArgs e)
        {
            SydanixTextBox tb = sender as SydanixTextBox;
            if (tb == null)
            {
                return;
            }
            avaErrorProv.SetError(tb, GaebValidator.CheckProjectNameGaeb(tb.Text, "Projektname"));
        }

        /// <summary>
        /// Same pattern as the name box, but uses the description check and its field label.
        /// </summary>
        private void textBoxProjektbezeichnung_UserInputChanged(object sender, EventArgs e)
        {
            SydanixTextBox tb = sender as SydanixTextBox;
            if (tb == null)
            {
                return;
            }
            avaErrorProv.SetError(tb, GaebValidator.CheckProjectBezeichnungGaeb(tb.Text, "Projektbezeichnung"));
        }

        private void buttonVergabebestimmungen_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so the summary is refreshed only after it closes, picking up
            // any change to VergabeInfo.
            new FormGaebVergabe(_dc, _projektInfo).ShowDialog();
            textBoxVergabeInfo.Text = _projektInfo.VergabeInfo.Summary;
        }

        #endregion

        private void contactTextBoxAuftraggeber_EditButtonPressed(object sender, EventArgs e)
        {
            new FormGaebAuftraggeber(_dc, _projektInfo).ShowDialog();
            // ResetContact rebinds the box to the current Auftraggeber so the box shows what the
            // dialog changed.
            contactTextBoxAuftraggeber.ResetContact(_projektInfo.Auftraggeber);
        }

        private void contactTextBoxBedarfstraeger_EditButtonPressed(object sender, EventArgs e)
        {
            // First() needs at least one entry, and SetForm adds one when the list is empty.
            new FormGaebBedarfstraeger(_dc, _projektInfo).ShowDialog();
            contactTextBoxBedarfstraeger.ResetContact(_projektInfo.Bedarfstraeger.First());
        }

        private void contactTextBoxBieter_EditButtonPressed(object sender, EventArgs e)
        {
            new FormGaebBieter(_dc, _projektInfo).ShowDialog();
            contactTextBoxBieter.ResetContact(_projektInfo.Bieter);
        }

        private void contactTextBoxAusfuehrungsort_EditButtonPressed(object sender, EventArgs e)
        {
            // The dialog gets the first execution site directly, and the box is then rebound to
            // that same entry.
            new FormGaebSite(_dc, _projektInfo, _projektInfo.Ausfuehrungsorte.First()).ShowDialog();
            contactTextBoxAusfuehrungsort.ResetContact(_projektInfo.Ausfuehrungsorte.First());
        }

        private void contactTextBoxBenachrichtungsort_EditButtonPressed(object sender, EventArgs e)
        {
            // Uses the same site dialog type as the execution site, but passes the
            // Benachrichtungsort object.
            new FormGaebSite(_dc, _projektInfo, _projektInfo.Benachrichtungsort).ShowDialog();
            contactTextBoxBenachrichtungsort.ResetContact(_projektInfo.Benachrichtungsort);
        }
    }
}
