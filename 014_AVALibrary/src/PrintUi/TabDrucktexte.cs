/*
 * Provides the print-text tab: choosing one or two print languages from resource files, the
 * bilingual layout, and an embedded editor for print translations. SetForm(dc, dp, ae) loads the
 * controls from a DruckParams object, subscribes to their events and opens a resource edit
 * session. SaveForm writes the choices back. When a combo or the bilingual radio button changes,
 * the choices are saved into the stored params and ResourceChanged is raised, but only if
 * something has subscribed. Resource edits end through the static CommitData or CancelCommitData.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.Localization;

namespace AVALibrary.PrintUi
{
    public partial class TabDrucktexte : AvaUserControl, IPrintOptionsInterface
    {
        private DataControl _dc;
        /// <summary>
        /// The params object passed to SetForm; the event handlers save into it before raising
        /// ResourceChanged.
        /// </summary>
        private DruckParams _dp;
        private AvaError _ae;
        /// <summary>
        /// Reset to false by every SetForm(dc, dp, ae) call and set only by EnableSecondLanguage.
        /// It decides whether the language group is shown and where SaveForm reads its values from.
        /// </summary>
        private bool _secondLanguageEnabled;

        /// <summary>
        /// True while SetForm(dc, dp, ae) runs. Setting Checked there fires
        /// radioButtonBilingual_CheckedChanged, and this flag keeps that handler from saving
        /// half-loaded values or raising ResourceChanged.
        /// </summary>
        public bool FormIsLoading { get; set; }

        public event EventHandler ResourceChanged;

        public TabDrucktexte()
        {
            InitializeComponent();
            CaptureDesignerLayoutBaseline();
        }

        /// <summary>
        /// Runs the parameterless SetForm again, so the top row height is recomputed from the DPI
        /// baseline.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            SetForm();
        }

        public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
        {
            _dc = dc;
            _ae = ae;
            _dp = dp;

            _secondLanguageEnabled = false;
            FormIsLoading = true;

            // The localization manager is initialized only when it has no resource files yet.
            if (LocalizationManager.ResFiles == null)
                LocalizationManager.InitLocalizationManager(dc, ae);

            comboBoxResourceFileLang1.InitializeComboBoxResourceFiles(dc, false,
                LocalizationManager.GetResourceFile(dp.ResourceFile));
            comboBoxResourceFileLang1.ValueChanged += ComboBoxResourceFileOnValueChanged;
            comboBoxResourceFileLang2.InitializeComboBoxResourceFiles(dc, false,
                LocalizationManager.GetResourceFile(dp.ResourceFileSecondLanguage));
            // Language 2 stays read-only until bilingual is checked; the CheckedChanged handler
            // switches this when the next line changes the radio state.
            comboBoxResourceFileLang2.ReadOnly = true;
            radioButtonBilingual.Checked = dp.PrintSecondLanguage;
            // Starts the edit session that CommitData or CancelCommitData later ends.
            LocalizationManager.BeginEditResources();
            var ptt = DpToPtt(dp);
            _editPrintTranslations.SetControl(dc, LocalizationManager.GetResourceFile(dp.ResourceFile), ptt,
                PrintEnums.ShowCommonForFilter(ptt), PrintEnums.ShowEinheitForFilter(ptt), ae);
            _editPrintTranslations.ResourceFileListChanged += EditPrintTranslationsOnResourceFileListChanged;

            SetForm();
            // Set after the layout call; if this is false, vertical stays checked from the
            // designer default.
            radioButtonHorizontal.Checked = dp.PrintSecondLanguageHorizontal;

            FormIsLoading = false;
        }

        private void ComboBoxResourceFileOnValueChanged(object sender, EventArgsTyped<ResourceFile> e)
        {
            // Without a subscriber, nothing is saved here.
            if (ResourceChanged == null) return;
            SaveForm(_dp, _ae);
            ResourceChanged(this, EventArgs.Empty);
        }

        public void EnableSecondLanguage()
        {
            _secondLanguageEnabled = true;
            SetForm();
        }

        private void SetForm()
        {
            // A height of zero collapses row 0, which also holds groupBoxLayout, so both group
            // boxes are hidden until the second language is enabled.
            tableLayoutPanel.RowStyles[0].Height = _secondLanguageEnabled ? this.DpiLayout.GetTableLayoutRowBaselineHeight(this.tableLayoutPanel, this.groupBoxLanguage) : 0;

            // The Contains checks make repeated calls harmless: the group box is never added twice
            // or removed when it is already absent.
            if (_secondLanguageEnabled && !tableLayoutPanel.Controls.Contains(groupBoxLanguage))
            {
                tableLayoutPanel.Controls.Add(groupBoxLanguage);
            }
            else if (!_secondLanguageEnabled && tableLayoutPanel.Controls.Contains(groupBoxLanguage))
            {
                tableLayoutPanel.Controls.Remove(groupBoxLanguage);
            }
        }

        /// <summary>
        /// The checks run in order and the first match wins, so a params object that passes more
        /// than one test gets the earlier result. Types that match none fall back to
        /// Stichwortliste. Two types map to Ausmassblatt and two map to KostenMengenAuswertung.
        /// </summary>
        private static PrintEnums.PrintOutputType DpToPtt(DruckParams dp)
        {
            if (dp is DruckParamsPositionLvAusschreibung)
                return PrintEnums.PrintOutputType.LvAusschreibung;
            if (dp is DruckParamsPositionLvAuftrag)
                return PrintEnums.PrintOutputType.LvAuftrag;
            if (dp is DruckParamsPositionLvAngebot)
                return PrintEnums.PrintOutputType.LvAngebot;
            if (dp is DruckParamsPositionSpiegelSonderauswertung)
                return PrintEnums.PrintOutputType.SpiegelSonderauswertung;
            if (dp is DruckParamsPositionSpiegel)
                return PrintEnums.PrintOutputType.Spiegel;
            if (dp is DruckParamsPositionStammdaten)
                return PrintEnums.PrintOutputType.Stammdaten;
            if (dp is DruckParamsPositionPreistabelle)
                return PrintEnums.PrintOutputType.Preistabelle;
            if (dp is DruckParamsPositionLvKosten)
                return PrintEnums.PrintOutputType.KostenMengenAuswertung;
            if (dp is DruckParamsPositionPunkteBewertung)
                return PrintEnums.PrintOutputType.PunkteBewertung;
            if (dp is DruckParamsBauzeitplan)
                return PrintEnums.PrintOutputType.Bauzeitplan;
            if (dp is DruckParamsPositionAbrechnung)
                return PrintEnums.PrintOutputType.Ausmassblatt;
            if (dp is DruckParamsAusmassblatt)
                return PrintEnums.PrintOutputType.Ausmassblatt;
            if (dp is DruckParamsPositionSollIst)
                return PrintEnums.PrintOutputType.KostenMengenAuswertung;
            if (dp is DruckParamsBkiPreisumrechnung)
                return PrintEnums.PrintOutputType.BkiPreisumrechnung;
            if (dp is DruckParamsPositionKmA)
                return PrintEnums.PrintOutputType.Kalkulation;
            return PrintEnums.PrintOutputType.Stichwortliste;
        }

        public void SaveForm(DruckParams dp, AvaError ae)
        {
            if (_secondLanguageEnabled)
            {
                // In two-language mode, both file names and language ids come from the combos'
                // selected values.
                dp.ResourceFile = comboBoxResourceFileLang1.Value.Bezeichnung;
                dp.ResourceFileSecondLanguage = comboBoxResourceFileLang2.Value.Bezeichnung;
                dp.FirstPrintLanguage = comboBoxResourceFileLang1.Value.LangId;
                dp.SecondPrintLanguage = comboBoxResourceFileLang2.Value.LangId;
                dp.PrintSecondLanguage = radioButtonBilingual.Checked;
                dp.PrintSecondLanguageHorizontal = radioButtonHorizontal.Checked;
            }
            else
            {
                // In single-language mode, the values come from the editor's current file, and
                // only PrintSecondLanguage is cleared; the stored second-language fields keep
                // their old values.
                dp.ResourceFile = _editPrintTranslations.CurrentResourceFile;
                dp.FirstPrintLanguage = _editPrintTranslations.CurrentLanguage;
                dp.PrintSecondLanguage = false;
            }

            // The editor's changes are saved in both modes.
            _editPrintTranslations.SaveControl();
        }

        public static void CommitData()
        {
            LocalizationManager.CommitResourceFileChanges();
            // A new edit session starts right after the commit, so later edits can still be
            // cancelled.
            LocalizationManager.BeginEditResources();
        }

        public static void CancelCommitData()
        {
            LocalizationManager.CancelResourceFileChanges();
        }

        private void radioButtonBilingual_CheckedChanged(object sender, EventArgs e)
        {
            // Language 2 controls and the layout choice are enabled together with bilingual
            // printing.
            labelLanguage2.Enabled = groupBoxLayout.Enabled = radioButtonBilingual.Checked;
            comboBoxResourceFileLang2.ReadOnly = !radioButtonBilingual.Checked;
            // The enabling above happens even while loading; only saving and the event are
            // skipped.
            if (FormIsLoading || ResourceChanged == null) return;
            SaveForm(_dp, _ae);
            ResourceChanged(this, EventArgs.Empty);
        }

        private void EditPrintTranslationsOnResourceFileListChanged(object sender, EventArgs e)
        {
            // Saving first puts the current file names into _dp, so both combos are refilled with
            // those files selected.
            SaveForm(_dp, _ae);
            comboBoxResourceFileLang1.InitializeComboBoxResourceFiles(_dc, false,
                LocalizationManager.GetResourceFile(_dp.ResourceFile));
            comboBoxResourceFileLang2.InitializeComboBoxResourceFiles(_dc, false,
                LocalizationManager.GetResourceFile(_dp.ResourceFileSecondLanguage));
        }
    }
}
