/*
 * A WinForms selector for one price table of a given type: the user types a name or opens a dialog
 * with the button, and the control finds the table through _dc.Prt. Every path (InitControl, the
 * dialog, typing, leaving the box) assigns Value, so SelectionChanging can veto the change before
 * the text box is rewritten. UpdatePreistabelle is raised only after an accepted change from the
 * dialog or from typing. InitControl must run before any lookup, because _dc is only set there.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.PreistabelleUi
{
    public partial class PreistabelleSelector : AvaUserControl
    {
        public PreistabelleSelector()
        {
            InitializeComponent();
            // The backing field _enabled starts false, so this assignment brings the two child
            // controls in line with the property at startup.
            Enabled = true;
        }

        public Preistabelle Value
        {
            get
            {
                // Tables can arrive unloaded; the first read loads them through _dc.Prt, which
                // needs InitControl to have run.
                if (_value is { IsLoaded: false })
                {
                    _dc.Prt.LoadPreistabelle(_value);
                }

                return _value;
            }

            set
            {
                // Only a change of reference asks listeners; assigning the same object skips the
                // event but still refreshes the text.
                if (!ReferenceEquals(_value, value))
                {
                    var ea = new PreistabelleSelectionEventArgs(value);
                    SelectionChanging?.Invoke(this, ea);
                    // A vetoed change keeps the old value and leaves the text untouched; callers
                    // detect this by comparing _value with what they assigned.
                    if (ea.Cancel)
                    {
                        return;
                    }
                }

                _value = value;
                SetPreistabelle();
            }
        }

        private Preistabelle _value;
        public Preistabelle LastValidValue;
        public event EventHandler<EventArgsTyped<Preistabelle>> UpdatePreistabelle;
        public event EventHandler<PreistabelleSelectionEventArgs> SelectionChanging;
        public event EventHandler PrtSelectionDialogOpening;
        public event EventHandler PrtSelectionDialogClosed;

        private DataControl _dc;
        private Preistabelle.Type _type;
        /// <summary>
        /// Set while the text box is written from code so textBoxPrt_TextChanged does not treat the
        /// write as user input.
        /// </summary>
        private bool _suspendTextChanged;

        [ReadOnly(true)]
        [Browsable(false)]
        private bool _enabled;

        /// <summary>
        /// Hides Control.Enabled: the user control itself stays enabled and only the button and
        /// text box are toggled.
        /// </summary>
        public new bool Enabled
        {
            get { return _enabled; }

            set
            {
                _enabled = value;
                textBoxPreistabelle.Enabled = value;
                buttonPt.Enabled = value;
            }
        }

        public bool AllowCreateNew { get; set; }

        public void InitControl(DataControl dc, Preistabelle.Type type, Preistabelle selectedPrt)
        {
            _dc = dc;
            _type = type;
            // Goes through the setter, so SelectionChanging can already fire here; LastValidValue
            // then takes whatever was accepted.
            Value = selectedPrt;
            LastValidValue = Value;
        }

        public void OpenPrtSelectionDialog()
        {
            this.buttonPt.PerformClick();
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // The height is pinned to 24 pixels scaled for this control, whatever height the
            // caller or designer asks for.
            height = AvaLayout.Scale(24, this);
            base.SetBoundsCore(x, y, width, height, specified);
        }

        private void buttonPrt_Click(object sender, EventArgs e)
        {
            FormPreistabelle form;
            switch (_type)
            {
                case Preistabelle.Type.KalkuliertePreise:
                    // The cast gives null when the current value is not of the subtype this type
                    // expects.
                    form = new FormPreistabelle(_dc, Value as PreistabelleCalc);
                    break;

                case Preistabelle.Type.Schaetzpreise:
                    form = new FormPreistabelle(_dc, Value as LanbeVio.DataTypes.Preis.Kostenschaetzung.PreistabelleEst);
                    break;

                // Any other table type opens no dialog and raises neither dialog event.
                default:
                    return;
            }

            this.PrtSelectionDialogOpening?.Invoke(this, EventArgs.Empty);

            form.ValueChanged += FormPrtOnValueChanged;
            form.ShowDialog();
            this.PrtSelectionDialogClosed?.Invoke(this, EventArgs.Empty);

            form.Dispose();
        }

        private void FormPrtOnValueChanged(object sender, EventArgsTyped<Preistabelle> e)
        {
            this.Value = e.Value;
            // If SelectionChanging vetoed the new value, _value still holds the old one and no
            // update is announced.
            if (!ReferenceEquals(_value, e.Value))
            {
                return;
            }

            // Listeners get a fresh lookup of the table by name and type, or null when the
            // selection was cleared.
            UpdatePreistabelle?.Invoke(this, new EventArgsTyped<Preistabelle>(_value != null ? _dc.Prt.GetPreistabelle(_value.Name, _type, false) : null));
        }

        public void SetPreistabelle()
        {
            _suspendTextChanged = true;
            textBoxPreistabelle.Text = Value == null ? "" : Value.Name;
            _suspendTextChanged = false;
        }

        private void textBoxPrt_TextChanged(object sender, EventArgs e)
        {
            if (_suspendTextChanged)
            {
                return;
            }

            if (textBoxPreistabelle.Text.Length > 0)
            {
                if (_value != null) // do not overwrite valid values with empty ones, just to be able to restore in leave event
                {
                    LastValidValue = Value;
                }

                _suspendTextChanged = true;

                // With no match, _value keeps its previous table while the box shows the partial
                // text.
                var p = _dc.Prt.GetPreistabelle(textBoxPreistabelle.Text, _type, false);
                if (p != null)
                {
                    Value = p;

                    // A vetoed change puts the current value's name back into the box.
                    if (!ReferenceEquals(_value, p))
                    {
                        SetPreistabelle();
                        _suspendTextChanged = false;
                        return;
                    }

                    // The setter has replaced the typed text with the table's stored name, so the
                    // caret goes to the end to let typing continue.
                    UpdatePreistabelle?.Invoke(this, new EventArgsTyped<Preistabelle>(_value));

                    textBoxPreistabelle.SelectionStart = textBoxPreistabelle.Text.Length;
                    textBoxPreistabelle.SelectionLength = 0;
                }

                _suspendTextChanged = false;
            }
        }

        private void textBoxPrt_Leave(object sender, EventArgs e)
        {
            // A table can be created only when AllowCreateNew is set, no table is current and the
            // box holds text.
            if (AllowCreateNew && _value == null && !string.IsNullOrEmpty(textBoxPreistabelle.Text))
            {
                if (AvaMessageBox.Show(string.Format(Resources.PreistabelleSelector_QPrtDoesntExistCreateNow, textBoxPreistabelle.Text), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    _value = null;
                }
                else
                {
                    var name = textBoxPreistabelle.Text;
                    if (_dc.Prt.CanCreatePreistable(name, _type, _dc.Prt.Ae))
                    {
                        Preistabelle prt;
                        switch (_type)
                        {
                            case Preistabelle.Type.KalkuliertePreise:
                                // Marked loaded so the Value getter does not try to load the new
                                // table through _dc.Prt.
                                prt = new PreistabelleCalc(_dc.ConfigSys.PathPrices, name) { IsLoaded = true };
                                break;

                            case Preistabelle.Type.Schaetzpreise:
                                prt = new LanbeVio.DataTypes.Preis.Kostenschaetzung.PreistabelleEst(_dc.ConfigSys.PathPrices, name) { IsLoaded = true };
                                break;

                            default:
                                prt = null;
                                break;
                        }

                        Value = prt;
                    }

                    // This report call runs after every Yes answer, whether or not creation was
                    // allowed.
                    _dc.Prt.Ae.ShowReportWhenError(_dc, "Erstellen der Preistabelle fehlgeschlagen!", false);
                }
            }

            // Writes _value directly, so restoring the last valid table does not pass through
            // SelectionChanging.
            if (_value == null && LastValidValue != null)
            {
                _value = LastValidValue;
            }

            // This write is not suppressed, so textBoxPrt_TextChanged runs again and looks the
            // name up once more.
            this.textBoxPreistabelle.Text = this.Value != null ? this.Value.Name : "";
        }
    }
}
