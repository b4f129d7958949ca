/*
 * Edits one BmGeraet in a dialog and always works on `_currentBm`, a separate working object,
 * never on the item passed in. The constructor builds that object: a new item with a default name,
 * a copy of an existing item, or such a copy renamed for Copy mode. Load fills the controls
 * through SetContent and only afterwards subscribes to the three reference selectors. From then
 * on, the radio buttons and selectors switch each value group between manual input and a
 * referenced K6 or K2 line, writing into `_currentBm` first and the controls second. Okay saves,
 * validates and commits through `_cd.Bm`; any other close offers to save valid, changed data.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes;
using LanbeVio.UiControls;
using AVALibrary.PreisUi;

using AVAKalkulation.Properties;

using Kalkulation = LanbeVio.DataTypes.Kalkulation;

namespace AVAKalkulation.Bm
{
    public partial class FormGeraet : AvaForm
    {
        #region Fields

        /// <summary>
        /// Owns the Bm collection used for default names, validation, adding and updating, and is
        /// handed to each selector.
        /// </summary>
        private readonly KalkulationData _cd;
        /// <summary>
        /// Baseline for HasChanges. It is null in New mode, the passed-in item in Edit mode, and a
        /// snapshot of the working copy in Copy mode, which Load replaces once more.
        /// </summary>
        private Kalkulation.Bm? _initialBm;
        private readonly BetriebsmittelControl.DetailFormMode _mode;
        /// <summary>
        /// Null both when no item is passed and when the passed item is not a BmGeraet; in the
        /// latter case the form behaves like New. In Edit mode it is handed to UpdateItem and to
        /// the validation.
        /// </summary>
        private readonly BmGeraet? _originalBm;
        /// <summary>
        /// Every edit goes here; the collection only sees it in CommitData.
        /// </summary>
        private readonly BmGeraet _currentBm;
        /// <summary>
        /// While true, the radio CheckedChanged handlers return at once, so SetContent can set
        /// Checked without clearing or re-applying references.
        /// </summary>
        private bool _formIsLoading;

        #endregion

        #region Con-/Destructors

        public FormGeraet(DataControl dc, KalkulationData cd, BetriebsmittelControl.DetailFormMode mode, Kalkulation.Bm? bmExisting)
                : base(dc)
        {
            _mode = mode;
            _cd = cd;

            _originalBm = bmExisting as BmGeraet;
            if (_originalBm is null)
            {
                // Index 0 plus a name derived from the current GeraetList.
                _currentBm = new BmGeraet(0)
                {
                    Name = BmGeraet.GetDefaultName(_cd.Bm.GeraetList)
                };
            }
            else
            {
                // Edits go to the object returned by Copy, not to bmExisting.
                _currentBm = (BmGeraet)Kalkulation.Bm.Copy(bmExisting!);
                if (mode == BetriebsmittelControl.DetailFormMode.Copy)
                {
                    // A copy gets a fresh default name, so it can be added beside its source.
                    _currentBm.Name = BmGeraet.GetDefaultName(_cd.Bm.GeraetList);
                }
            }

            // In Copy mode the baseline is the renamed copy rather than the source, so the rename
            // alone does not count as a change.
            _initialBm = (mode == BetriebsmittelControl.DetailFormMode.Copy)
                    ? Kalkulation.Bm.Copy(_currentBm)
                    : _originalBm;

            InitializeComponent();
        }

        // Methods

        private void SetContent()
        {
            // Must be set before the Checked assignments below, which raise the radio handlers.
            _formIsLoading = true;

            // Werkzeug
            textBoxName.Text = _currentBm.Name;
            textBoxBezeichnung.Text = _currentBm.Bezeichnung;
            textBoxEinheit.Text = _currentBm.Einheit;
            textBoxAnmerkung.Text = _currentBm.Anmerkung;

            // Preis
            preisInputControl.Lohn = _currentBm.KostenLohn;
            preisInputControl.Sonstiges = _currentBm.KostenSonstiges;

            // K6
            kRefSelectorK6.Value = _currentBm.K6Ref;
            // Sets the radio and the local flag in one step. When false, the manual radio stays
            // checked from its designer default, because unchecking one radio does not check its
            // partner.
            bool isEnabled = radioButtonGeraetekostenK6Ref.Checked = _currentBm.K6Ref is not null;
            kRefSelectorK6.Enabled = isEnabled;
            // While a K6 line supplies the costs, the price input cannot be edited.
            preisInputControl.ReadOnly = isEnabled;

            // Zuschlag Lohn
            kRefSelectorK2Lohn.Value = _currentBm.K2RefLohn;
            isEnabled = radioButtonZuschlagLohnK2Ref.Checked = _currentBm.K2RefLohn is not null;
            kRefSelectorK2Lohn.Enabled = isEnabled;
            textBoxZuschlagLohn.ReadOnly = isEnabled;
            textBoxZuschlagLohn.DecimalValue = _currentBm.ZuschlagLohn;

            // Zuschlag Sonstiges
            kRefSelectorK2Sonstiges.Value = _currentBm.K2RefSonstiges;
            isEnabled = radioButtonZuschlagSonstigesK2Ref.Checked = _currentBm.K2RefSonstiges is not null;
            kRefSelectorK2Sonstiges.Enabled = isEnabled;
            textBoxZuschlagSonstiges.ReadOnly = isEnabled;
            textBoxZuschlagSonstiges.DecimalValue = _currentBm.ZuschlagSonstiges;

            _formIsLoading = false;
        }

        /// <summary>
        /// Digits are set before content is shown. Selectors are initialised before SetContent
        /// assigns their Value.
        /// </summary>
        private void FormGeraet_Load(object sender, EventArgs e)
        {
            InitTextBoxes();

            /* KRefSelector anmelden. Die Methode InitSelector verschluckt
             * selber alle Informationen, so dass es sehr unmöglich ist,
             * festzustellen, ob die Ref auch wirklich ausgewählt ist.
             * Daher müssen die Ereignisse angehört werden.
             */ 
            kRefSelectorK2Lohn.InitSelector(KRefSelector.Mode.K2, _cd, radioButtonZuschlagLohnK2Ref);
            kRefSelectorK2Sonstiges.InitSelector(KRefSelector.Mode.K2, _cd, radioButtonZuschlagSonstigesK2Ref);
            kRefSelectorK6.InitSelector(KRefSelector.Mode.K6, _cd, radioButtonGeraetekostenK6Ref);

            // im Copy-Modus wird
            //   sicher gestellt, dass die zuletzt angezeigten Daten
            //      auch wirklich in dem Gerät gespeichert sind
            //   die alten Daten zu Prüfzwecken kopiert
            SetContent();

            // In Copy mode the shown texts are written back and a new baseline is taken, so
            // HasChanges compares against exactly what the user first saw.
            if (_mode == BetriebsmittelControl.DetailFormMode.Copy)
            {
                SaveForm();
                _initialBm = Kalkulation.Bm.Copy(_currentBm);
            }

            // Auf eine Änderung der Refs reagieren
            kRefSelectorK2Lohn.SelectedValueChanged += KRefSelectorK2LohnOnSelectedValueChanged;
            kRefSelectorK2Sonstiges.SelectedValueChanged += KRefSelectorK2SonstigesOnSelectedValueChanged;
            kRefSelectorK6.SelectedValueChanged += KRefSelectorK6OnSelectedValueChanged;
        }

        private void InitTextBoxes()
        {
            preisInputControl.DecimalDigits = KalkGlobals.DigitsK6Preis;
            // Both surcharge boxes share one digit setting.
            textBoxZuschlagLohn.DecimalDigits = textBoxZuschlagSonstiges.DecimalDigits = KalkGlobals.DigitsK6Zuschlag;
        }

        /// <summary>
        /// A selector value that is not a K2Line is treated like a cleared reference. The model is
        /// updated before the UI, which reads the new surcharge from it.
        /// </summary>
        private void KRefSelectorK2LohnOnSelectedValueChanged(object? sender, EventArgs e)
        {
            if (sender is not KRefSelector kRefSel) { return; }
            var k2Line = kRefSel.Value as K2Line;
            SetK2RefLohn(k2Line);
            SetK2RefLohnUi(k2Line);
        }

        private void KRefSelectorK2SonstigesOnSelectedValueChanged(object? sender, EventArgs e)
        {
            if (sender is not KRefSelector kRefSel) { return; }
            var k2Line = kRefSel.Value as K2Line;
            SetK2RefSonstiges(k2Line);
            SetK2RefSonstigesUi(k2Line);
        }

        /// <summary>
        /// Clears the reference first, so a null line leaves none. ZuschlagLohn is then kept as it
        /// was; a line overwrites it with its RGesamtzuschlag.
        /// </summary>
        private void SetK2RefLohn(K2Line? k2Line)
        {
            _currentBm.K2RefLohn = null;
            if (k2Line is null) { return; }

            _currentBm.K2RefLohn = k2Line;
            _currentBm.ZuschlagLohn = k2Line.RGesamtzuschlag;
        }

        /// <summary>
        /// With no line, the manual radio is checked. Its handler then clears K2RefLohn again and
        /// makes the text box editable.
        /// </summary>
        private void SetK2RefLohnUi(K2Line? k2Line)
        {
            if (k2Line is null
                && radioButtonZuschlagLohnManuell.Checked == false)
            {
                radioButtonZuschlagLohnManuell.Checked = true;
            }

            textBoxZuschlagLohn.DecimalValue = _currentBm.ZuschlagLohn;
        }

        /// <summary>
        /// Same rule as SetK2RefLohn, for the Sonstiges reference and ZuschlagSonstiges.
        /// </summary>
        private void SetK2RefSonstiges(K2Line? k2Line)
        {
            _currentBm.K2RefSonstiges = null;
            if (k2Line is null) { return; }

            _currentBm.K2RefSonstiges = k2Line;
            _currentBm.ZuschlagSonstiges = k2Line.RGesamtzuschlag;
        }

        /// <summary>
        /// Mirror of SetK2RefLohnUi for the Sonstiges group.
        /// </summary>
        private void SetK2RefSonstigesUi(K2Line? k2Line)
        {
            if (k2Line is null
                && radioButtonZuschlagSonstigesManuell.Checked == false)
            {
                radioButtonZuschlagSonstigesManuell.Checked = true;
            }

            textBoxZuschlagSonstiges.DecimalValue = _currentBm.ZuschlagSonstiges;
        }

        /// <summary>
        /// Non-K6Line values count as null, which falls back to manual price input.
        /// </summary>
        private void KRefSelectorK6OnSelectedValueChanged(object? sender, EventArgs e)
        {
            if (sender is not KRefSelector kRefSel) { return; }
            var k6Line = kRefSel.Value as K6Line;
            SetK6Ref(k6Line);
            SetK6RefUi(k6Line);
        }

        /// <summary>
        /// A K6 line replaces both costs, both K2 references, both surcharges and the unit. Null
        /// only removes the reference and keeps the previous values.
        /// </summary>
        private void SetK6Ref(K6Line? k6Line)
        {
            _currentBm.K6Ref = null;
            if (k6Line is null) { return; }

            _currentBm.K6Ref = k6Line;
            _currentBm.KostenLohn = k6Line.ZlGeraeteKostenLohn;
            _currentBm.KostenSonstiges = k6Line.ZlGeraeteKostenSonstiges;
            _currentBm.K2RefLohn = k6Line.K2RefLohn;
            _currentBm.K2RefSonstiges = k6Line.K2RefSonstiges;
            _currentBm.ZuschlagLohn = k6Line.ZmGesamtzuschlagLohn;
            _currentBm.ZuschlagSonstiges = k6Line.ZmGesamtzuschlagSonstiges;
            _currentBm.Einheit = k6Line.ZcEinheit;
        }

        /// <summary>
        /// Without a line only the price radio falls back to manual. With a line, each surcharge
        /// group follows whether the line carries a K2 reference. The radio is switched before the
        /// selector value and the surcharge are set.
        /// </summary>
        private void SetK6RefUi(K6Line? k6Line)
        {
            if (k6Line is null)
            {
                if (radioButtonFestpreis.Checked == false)
                {
                    radioButtonFestpreis.Checked = true;
                }
                return;
            }

            if (k6Line.K2RefLohn is not null)
            {
                if (radioButtonZuschlagLohnK2Ref.Checked == false)
                {
                    radioButtonZuschlagLohnK2Ref.Checked = true;
                }

                kRefSelectorK2Lohn.Value = k6Line.K2RefLohn;
                textBoxZuschlagLohn.DecimalValue = k6Line.ZmGesamtzuschlagLohn;
            }
            else
            {
                if (radioButtonZuschlagLohnManuell.Checked == false)
                {
                    radioButtonZuschlagLohnManuell.Checked = true;
                }
                textBoxZuschlagLohn.DecimalValue = k6Line.ZmGesamtzuschlagLohn;
            }

            if (k6Line.K2RefSonstiges is not null)
            {
                if (radioButtonZuschlagSonstigesK2Ref.Checked == false)
                {
                    radioButtonZuschlagSonstigesK2Ref.Checked = true;
                }

                kRefSelectorK2Sonstiges.Value = k6Line.K2RefSonstiges;
                textBoxZuschlagSonstiges.DecimalValue = k6Line.ZmGesamtzuschlagSonstiges;
            }
            else
            {
                if (radioButtonZuschlagSonstigesManuell.Checked == false)
                {
                    radioButtonZuschlagSonstigesManuell.Checked = true;
                }
                textBoxZuschlagSonstiges.DecimalValue = k6Line.ZmGesamtzuschlagSonstiges;
            }

            textBoxEinheit.Text = _currentBm.Einheit;
            // Taken from the radio state, because this method is also reached from the selector
            // event.
            preisInputControl.ReadOnly = radioButtonGeraetekostenK6Ref.Checked;
            preisInputControl.Lohn = k6Line.ZlGeraeteKostenLohn;
            preisInputControl.Sonstiges = k6Line.ZlGeraeteKostenSonstiges;
        }

        /// <summary>
        /// Reacts only when this radio becomes checked; the partner being unchecked is ignored.
        /// Removes the K6 reference but keeps the last values, which become editable.
        /// </summary>
        private void radioButtonPreisManuell_CheckedChanged(object sender, EventArgs e)
        {
            if (_formIsLoading) { return; }
            if (sender is not RadioButton b || b.Checked == false) { return; }

            _currentBm.K6Ref = null;

            kRefSelectorK6.Enabled = false;
            preisInputControl.ReadOnly = false;
        }

        /// <summary>
        /// Only the radio that became checked acts. The K6 selector is enabled and the price input
        /// locked.
        /// </summary>
        private void radioButtonPreisK6Ref_CheckedChanged(object sender, EventArgs e)
        {
            if (_formIsLoading) { return; }
            if (sender is not RadioButton b || b.Checked == false) { return; }

            kRefSelectorK6.Enabled = true;
            preisInputControl.ReadOnly = true;

            // Re-applies the selector's current line. With none selected, the reference stays
            // empty until a line is chosen in the selector.
            var k6Line = kRefSelectorK6.Value as K6Line;
            SetK6Ref(k6Line);
            if (k6Line is not null)
            {
                SetK6RefUi(k6Line);
            }
        }

        /// <summary>
        /// Drops the K2 link and keeps the current percentage, which is now editable.
        /// </summary>
        private void radioButtonZuschlagLohnManuell_CheckedChanged(object sender, EventArgs e)
        {
            if (_formIsLoading) { return; }
            if (sender is not RadioButton b || b.Checked == false) { return; }

            _currentBm.K2RefLohn = null;

            kRefSelectorK2Lohn.Enabled = false;
            textBoxZuschlagLohn.ReadOnly = false;
        }

        /// <summary>
        /// Same pattern as the K6 handler: lock the text box, then re-apply the selector's current
        /// line if one is chosen.
        /// </summary>
        private void radioButtonZuschlagLohnK2Ref_CheckedChanged(object sender, EventArgs e)
        {
            if (_formIsLoading) { return; }
            if (sender is not RadioButton b || b.Checked == false) { return; }

            kRefSelectorK2Lohn.Enabled = true;
            textBoxZuschlagLohn.ReadOnly = true;

            var k2Line = kRefSelectorK2Lohn.Value as K2Line;
            SetK2RefLohn(k2Line);
            if (k2Line is not null)
            {
                SetK2RefLohnUi(k2Line);
            }
        }

        /// <summary>
        /// Counterpart of radioButtonZuschlagLohnManuell_CheckedChanged for the Sonstiges
        /// surcharge.
        /// </summary>
        private void radioButtonZuschlagSonstigesManuell_CheckedChanged(object sender, EventArgs e)
        {
            if (_formIsLoading) { return; }
            if (sender is not RadioButton b || b.Checked == false) { return; }

            _currentBm.K2RefSonstiges = null;

            kRefSelectorK2Sonstiges.Enabled = false;
            textBoxZuschlagSonstiges.ReadOnly = false;
        }

        /// <summary>
        /// Counterpart of radioButtonZuschlagLohnK2Ref_CheckedChanged for the Sonstiges surcharge.
        /// </summary>
        private void radioButtonZuschlagSonstigesK2Ref_CheckedChanged(object sender, EventArgs e)
        {
            if (_formIsLoading) { return; }
            if (sender is not RadioButton b || b.Checked == false) { return; }

            kRefSelectorK2Sonstiges.Enabled = true;
            textBoxZuschlagSonstiges.ReadOnly = true;

            var k2Line = kRefSelectorK2Sonstiges.Value as K2Line;
            SetK2RefSonstiges(k2Line);
            if (k2Line is not null)
            {
                SetK2RefSonstigesUi(k2Line);
            }
        }

        /// <summary>
        /// Control values must reach `_currentBm` before validation. Setting DialogResult to OK
        /// makes FormClosing skip its save prompt.
        /// </summary>
        private void buttonOkay_Click(object sender, EventArgs e)
        {
            SaveForm();
            var error = ValidateData();
            if (error.IsSuccessful(false))
            {
                if (CommitData() == false) { return; }

                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                error.ShowReportWhenError(Dc, "Fehler beim Speichern des Geräts");
            }
        }

        /// <summary>
        /// Copies only the text and number controls; the reference fields are maintained by the
        /// handlers.
        /// </summary>
        private void SaveForm()
        {
            _currentBm.Name = textBoxName.Text;
            _currentBm.Bezeichnung = textBoxBezeichnung.Text;
            _currentBm.Einheit = textBoxEinheit.Text;
            _currentBm.Anmerkung = textBoxAnmerkung.Text;
            _currentBm.KostenLohn = preisInputControl.Lohn;
            _currentBm.KostenSonstiges = preisInputControl.Sonstiges;
            _currentBm.ZuschlagLohn = textBoxZuschlagLohn.DecimalValue;
            _currentBm.ZuschlagSonstiges = textBoxZuschlagSonstiges.DecimalValue;
        }

        /// <summary>
        /// Anmerkung is compared separately, with null equal to "", so null versus "" is no change.
        /// Without a baseline (New mode), any non-empty item counts as changed.
        /// </summary>
        private bool HasChanges => _initialBm is not null
                ? !_initialBm.IsEqual(_currentBm) || (_initialBm.Anmerkung ?? "") != (_currentBm.Anmerkung ?? "")
                : !_currentBm.IsEmpty();

        private AvaError ValidateData()
        {
            AvaError error = new AvaError("Gerät speichern");

            // Only Edit mode passes the original item to CanAddBmItem; New and Copy pass null.
            var copyBmForComparison = _mode == BetriebsmittelControl.DetailFormMode.Edit
                    ? _originalBm
                    : null;
            // Problems are collected into error rather than thrown.
            _cd.Bm.CanAddBmItem(_currentBm, error, copyBmForComparison);

            return error;
        }

        private bool CommitData()
        {
            // Validates again, because FormClosing reaches this without buttonOkay_Click's check.
            var error = ValidateData();
            if (error.IsSuccessful(false) == false)
            {
                error.ShowReportWhenError(Dc, Text);
                return false;
            }

            if (_mode == BetriebsmittelControl.DetailFormMode.New
                    || _mode == BetriebsmittelControl.DetailFormMode.Copy)
            {
                _cd.Bm.AddItem(_currentBm);
                // After AddItem, the item found under the new Index must be this same instance;
                // otherwise the InsertFailed resource text is shown and the commit fails.
                if (ReferenceEquals(_cd.Bm.GetBm(_currentBm.Index), _currentBm) == false)
                {
                    FormUtils.ShowMessageBoxError(new ComponentResourceManager(typeof(FormGeraet)).GetString("InsertFailed"));
                    return false;
                }
            }
            else if (_mode == BetriebsmittelControl.DetailFormMode.Edit)
            {
                // `_originalBm` is non-null here because Edit mode is opened with an existing
                // BmGeraet.
                _cd.Bm.UpdateItem(_originalBm!, _currentBm);
            }

            // Listeners receive the Index of the added or updated item.
            var args = new EventArgsTyped<string>(_currentBm.Index);
            DataUpdated?.Invoke(this, args);
            return true;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closing with Cancel still runs FormClosing, which may offer to save.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// If the data is invalid or unchanged, the form closes without asking. Yes commits, and a
        /// failed commit keeps the form open. No closes and discards the changes; Cancel keeps the
        /// form open.
        /// </summary>
        private void FormGeraet_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK) { return; }
            SaveForm();

            if (ValidateData().IsSuccessful() == false) { return; }
            if (!HasChanges) { return; }

            var dr = AvaMessageBox.Show(Resources.FormBmDetail_QSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
            if (dr == DialogResult.Yes) { e.Cancel = !CommitData(); }
            else if (dr == DialogResult.Cancel) { e.Cancel = true; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised only after a successful CommitData.
        /// </summary>
        public event EventHandler<EventArgsTyped<string>>? DataUpdated;

        #endregion
    }
}
