using LanbeVio;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.Selectors;

namespace AVALibrary.KgUi
{
    /// <summary>
    /// Selects a cost group (Kostengruppe) of the current cost group file: the number can be
    /// typed, the button opens the cost group overview, whose changes are passed on.
    /// </summary>
    public class KgSelector : AvaSelectorControl
    {
        private DataControl _dc;
        private Kostengruppe _currentKg;
        private bool _suspendTextChanged;
        private bool _enabled = true;

        private TextBox textBoxKgNumber;
        private TextBox textBoxKgBezeichnung;
        private Button buttonKg;

        /// <summary>Raised when the cost group was chosen through this control or its dialog.</summary>
        public event EventHandler<EventArgsTyped<Kostengruppe>> KgUpdated;

        /// <summary>Raised when the dialog reset the cost groups of the project's positions.</summary>
        public event EventHandler ProjectPositionsUpdated;

        /// <summary>Raised when the dialog renamed a cost group that positions use.</summary>
        public event EventHandler<EventArgsTypedUpdate<string>> UpdateExistingKg;

        public KgSelector()
        {
            InitializeComponent();
        }

        public new bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                textBoxKgNumber.Enabled = value;
                buttonKg.Enabled = value;
            }
        }

        public Kostengruppe CurrentKg
        {
            get => _currentKg;
            set
            {
                _currentKg = value;
                ShowValue();
            }
        }

        /// <summary>The number of the chosen cost group, "" for none.</summary>
        public string SelectedKostengruppe => _currentKg?.Nummer ?? "";

        public void InitializeKgSelector(DataControl dc, Kostengruppe kg = null)
        {
            _dc = dc;
            CurrentKg = kg;
        }

        /// <summary>
        /// Takes a cost group chosen elsewhere; KgUpdated is raised only for this control or its
        /// dialog as sender, so that a screen passing its own choice on is not called back.
        /// </summary>
        public void UpdateKostengruppe(object sender, EventArgsTyped<Kostengruppe> e)
        {
            CurrentKg = e?.Value;
            if (sender is KgSelector or FormKostengruppenOverview)
                KgUpdated?.Invoke(sender, new EventArgsTyped<Kostengruppe>(_currentKg));
        }

        private void ShowValue()
        {
            _suspendTextChanged = true;
            textBoxKgNumber.Text = _currentKg?.Nummer ?? "";
            textBoxKgBezeichnung.Text = _currentKg?.Bezeichnung ?? "";
            _suspendTextChanged = false;
        }

        private void buttonKg_Click(object sender, EventArgs e)
        {
            if (_dc == null)
                return;

            using var dialog = new FormKostengruppenOverview(_dc, SelectedKostengruppe);
            dialog.UpdateKgSelected += UpdateKostengruppeFromDialog;
            dialog.UpdateExistingKg += ForwardExistingKg;
            dialog.UpdateResetAllKgs += ForwardResetAllKgs;
            try
            {
                dialog.ShowDialog(this);
            }
            finally
            {
                dialog.UpdateKgSelected -= UpdateKostengruppeFromDialog;
                dialog.UpdateExistingKg -= ForwardExistingKg;
                dialog.UpdateResetAllKgs -= ForwardResetAllKgs;
            }
        }

        private void UpdateKostengruppeFromDialog(object sender, EventArgsTyped<Kostengruppe> e) => UpdateKostengruppe(sender, e);

        private void ForwardExistingKg(object sender, EventArgsTypedUpdate<string> e) => UpdateExistingKg?.Invoke(this, e);

        private void ForwardResetAllKgs(object sender, EventArgs e) => ProjectPositionsUpdated?.Invoke(this, e);

        private void textBoxKgNumber_Leave(object sender, EventArgs e)
        {
            if (_suspendTextChanged)
                return;

            var number = textBoxKgNumber.Text.Trim();
            if (number == SelectedKostengruppe)
                return;

            var kg = number.Length == 0 ? null : KostengruppenManager.GetKostengruppe(number);
            if (number.Length > 0 && kg == null)
            {
                ShowValue();
                return;
            }

            UpdateKostengruppe(this, new EventArgsTyped<Kostengruppe>(kg));
        }

        private void InitializeComponent()
        {
            NumberSelectorLayout.Build(this, "Kg", 60F, out buttonKg, out textBoxKgNumber, out textBoxKgBezeichnung);
            buttonKg.Click += buttonKg_Click;
            textBoxKgNumber.Leave += textBoxKgNumber_Leave;
        }
    }
}
