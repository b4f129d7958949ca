using LanbeVio;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.Selectors;

namespace AVALibrary.LbUi
{
    /// <summary>
    /// Selects a text book (Leistungsbuch): its number can be typed, the button opens the text
    /// book overview. The mode tells the overview what may be done there and whether the selector
    /// can be used at all.
    /// </summary>
    public class LbSelector : AvaSelectorControl
    {
        /// <summary>
        /// How the selector and its overview dialog behave. Deactivated and the read-only modes
        /// block the selection; the other modes select.
        /// </summary>
        public enum LbSelectorMode
        {
            Full,
            Default,
            All,
            Select,
            ReadOnly,
            ReadOnlyWithText,
            Deactivated,
            EditableWithButton,
            NotEditableWithButton,
            ReadFromFile,
            ModelRequired,
            ClassicDataTree,
            Above,
            Below,
            NutzungsartOrLepOrCurrent,
            LVPosition
        }

        private DataControl _dc;
        private ILvManagement _lvm;
        private Leistungsbuch _value;
        private List<string> _restriction;
        private LbSelectorMode _selectorMode = LbSelectorMode.Full;
        private bool _suspendTextChanged;
        private bool _enabled = true;

        private TextBox textBoxLbNumber;
        private TextBox textBoxLbBezeichnung;
        private Button buttonLb;

        /// <summary>
        /// Raised when the selected text book changed through this control.
        /// </summary>
        public event EventHandler ValueChanged;

        public LbSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Whether a typed number of a text book that does not exist yet creates it.
        /// </summary>
        public bool AllowCreateNew { get; set; } = true;

        public LbSelectorMode SelectorMode
        {
            get => _selectorMode;
            set
            {
                _selectorMode = value;
                ApplyEnabled();
            }
        }

        public new bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                ApplyEnabled();
            }
        }

        public Leistungsbuch Value
        {
            get => _value;
            set
            {
                _value = value;
                ShowValue();
            }
        }

        /// <summary>
        /// The number of the selected text book; setting it selects that text book (or, with
        /// AllowCreateNew, a new one of that number).
        /// </summary>
        public string CurrentLbNumber
        {
            get => _value?.Nummer;
            set => Value = string.IsNullOrEmpty(value) ? null : LogicItemLoad.GetLeistungsbuch(value, _lvm, AllowCreateNew);
        }

        public void InitializeLbSelector(DataControl dc, ILvManagement lvm, Leistungsbuch initialLb = null)
        {
            _dc = dc;
            _lvm = lvm;
            Value = initialLb;
        }

        /// <summary>
        /// Only the text books with these numbers can be chosen; null allows all.
        /// </summary>
        public void SetRestriction(List<string> restriction)
        {
            _restriction = restriction;
        }

        /// <summary>
        /// Takes the text book that another screen selected.
        /// </summary>
        public void UpdateLb(object sender, EventArgsTyped<Leistungsbuch> e)
        {
            var changed = !ReferenceEquals(_value, e?.Value);
            Value = e?.Value;
            if (changed && sender != this)
                ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private bool Selectable =>
            _enabled && _selectorMode is not (LbSelectorMode.Deactivated or LbSelectorMode.ReadOnly or LbSelectorMode.ReadOnlyWithText);

        private void ApplyEnabled()
        {
            textBoxLbNumber.ReadOnly = !Selectable || _selectorMode == LbSelectorMode.NotEditableWithButton;
            textBoxLbNumber.Enabled = _enabled && _selectorMode != LbSelectorMode.Deactivated;
            buttonLb.Enabled = _enabled && _selectorMode != LbSelectorMode.Deactivated;
        }

        private void ShowValue()
        {
            _suspendTextChanged = true;
            textBoxLbNumber.Text = _value?.Nummer ?? "";
            textBoxLbBezeichnung.Text = _value?.Kenndaten?.Bezeichnung ?? "";
            _suspendTextChanged = false;
        }

        private void SelectLb(Leistungsbuch lb)
        {
            if (ReferenceEquals(lb, _value))
                return;
            Value = lb;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void buttonLb_Click(object sender, EventArgs e)
        {
            if (_dc == null)
                return;

            var mode = Selectable ? (_selectorMode == LbSelectorMode.Full ? LbSelectorMode.Full : LbSelectorMode.Select) : _selectorMode;
            using var dialog = new FormLeistungsbuchOverview(_dc, _lvm, _value, mode, _restriction);
            Leistungsbuch chosen = null;
            dialog.FormLpAuswahlUpdate += (_, args) => chosen = args.Value;
            if (dialog.ShowDialog(this) == DialogResult.OK && Selectable && chosen != null)
                SelectLb(chosen);
        }

        private void textBoxLbNumber_Leave(object sender, EventArgs e)
        {
            if (_suspendTextChanged || !Selectable)
                return;

            var number = textBoxLbNumber.Text.Trim();
            if (number == (_value?.Nummer ?? ""))
                return;
            if (number.Length == 0 || (_restriction != null && !_restriction.Contains(number)))
            {
                ShowValue();
                return;
            }

            var lb = LogicItemLoad.GetLeistungsbuch(number, _lvm, AllowCreateNew);
            if (lb == null)
                ShowValue();
            else
                SelectLb(lb);
        }

        private void InitializeComponent()
        {
            NumberSelectorLayout.Build(this, "Lb", 50F, out buttonLb, out textBoxLbNumber, out textBoxLbBezeichnung);
            buttonLb.Click += buttonLb_Click;
            textBoxLbNumber.Leave += textBoxLbNumber_Leave;
        }
    }
}
