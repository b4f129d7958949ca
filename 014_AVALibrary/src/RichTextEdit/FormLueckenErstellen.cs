/*
 * Dialog for creating or editing a position gap: the user picks a gap type with radio buttons and
 * can attach a parameter. Both constructors run InitForm, which resets state and builds the
 * controls. On Load, SetForm either restores an existing gap from _initialPl (edit) or preselects
 * the type last stored in the configuration (new). Turning on the parameter toggle, or
 * double-clicking the parameter box, opens FormParameterLuecke. OK runs SaveForm, which writes the
 * choices into _initialPl and gathers errors; only if the report allows it is
 * UpdatePositionsluecke raised and the dialog closed.
 */
using DevExpress.XtraSpellChecker;
using DevExpress.XtraSpellChecker.Native;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using AVALibrary.ParamUi;

namespace AVALibrary.RichTextEdit
{
    public partial class FormLueckenErstellen : AvaForm
    {
        #region Variables

        private readonly MultiFormMode _mode;
        /// <summary>
        /// Gap being built. In edit mode it starts with the incoming type and parameter; SaveForm
        /// overwrites it, and it is the object passed to the event.
        /// </summary>
        private Positionsluecke _initialPl;
        private DataControl _dc;
        private List<string> _usedParameterKennungen;
        private string _currentKennung;
        private ParameterDef? _selectedParameter;
        private readonly Leistungsbuch? _lb;
        private readonly ILvManagement? _lvm;
        /// <summary>
        /// True while RestoreForm sets controls, so that checking the parameter toggle
        /// programmatically does not open the parameter dialog.
        /// </summary>
        private bool _formIsLoading;
        /// <summary>
        /// Maps the integer kept in ConfigMch.PositionsLueckeLastCreatedType to its radio button.
        /// Only the new-gap constructor assigns it, so in edit mode it stays null.
        /// </summary>
        private readonly Dictionary<int, RadioButton> _selectionMap;

        #endregion

        #region Events

        /// <summary>
        /// Zu aktualisierende Positionslücke mit geänderten Daten
        /// </summary>
        public event EventHandler<PositionslueckeEventArgs>? UpdatePositionsluecke;

        #endregion

        #region Constructor

        /// <summary>
        /// Neue Positionslücke anlegen
        /// </summary>
        public FormLueckenErstellen(DataControl dc, ILvManagement lvm, Leistungsbuch lb, List<string> usedParameterKennungen) : base(dc, "6", false)
        {
            _lvm = lvm;
            _lb = lb;
            InitForm(dc, usedParameterKennungen);
            _mode = MultiFormMode.New;
            // Built after InitForm because the radio buttons only exist once InitializeComponent
            // has run. Keys: 0 Bl, 1 Al, 2 Bo, 3 Rw.
            _selectionMap = new Dictionary<int, RadioButton>
            {
                 {1,radioButtonAl },
                 {0,radioButtonBl },
                 {2,radioButtonBo },
                 { 3,radioButtonRw},
            };
        }

        /// <summary>
        /// Bearbeiten einer Positionslücke
        /// </summary>
        public FormLueckenErstellen(DataControl dc, ILvManagement lvm, Leistungsbuch lb, List<string> usedParameterKennungen, string parameterIndex, LueckenType currentTyp) : base(dc, "6", false)
        {
            _lvm = lvm;
            _lb = lb;
            InitForm(dc, usedParameterKennungen);
            if (!string.IsNullOrEmpty(parameterIndex))
            {
                // Keeps the resolved parameter and its Kennung for RestoreForm. An unknown index
                // only raises a warning, and the form still opens.
                _selectedParameter = GetParameter(parameterIndex);
                if (_selectedParameter != null)
                {
                    _currentKennung = _selectedParameter.Kennung;
                }
                else
                {
                    string hString = string.Format(Properties.Resources.FormLueckenErstellen_ParameterXNotFound, parameterIndex);
                    FormUtils.ShowMessageBoxWarning(hString);
                }
            }
            // Runs even when the lookup failed, so the gap keeps the list and Kennung parsed from
            // the given index.
            ParameterDef.GetListAndKennungFromIndex(parameterIndex, out _initialPl.ParListe, out _initialPl.ParKennung);

            _initialPl.Typ = currentTyp;
            _mode = MultiFormMode.Edit;
        }

        /// <summary>
        /// Shared setup for both constructors; it resets fields before InitializeComponent creates
        /// the controls.
        /// </summary>
        private void InitForm(DataControl dc, List<string> usedParameterKennungen)
        {
            _dc = dc;
            _formIsLoading = false;
            _usedParameterKennungen = usedParameterKennungen;
            _currentKennung = "";
            _initialPl = new Positionsluecke(LueckenType.None, 0);
            InitializeComponent();
        }

        #endregion

        #region Init Form

        private void FormLueckenErstellen_Load(object sender, EventArgs e)
        {
            SetForm();
        }

        private void SetForm()
        {
            this.Text = Properties.Resources.FormLueckenErstellen_TitleNew;
            // Neither button is disabled anywhere else, so this only makes sure both types can be
            // chosen.
            radioButtonRw.Enabled = radioButtonBo.Enabled = true;
            if (this._mode == MultiFormMode.Edit)
            {
                this.Text = Properties.Resources.FormLueckenErstellen_TitleEdit;
                RestoreForm();
                return;
            }
            if (this._mode == MultiFormMode.New)
            {
                radioButtonDelete.Visible = false;
                // The stored configuration value must be one of the map keys 0 to 3, or the
                // dictionary indexer throws.
                _selectionMap[_dc.ConfigMch.PositionsLueckeLastCreatedType].Checked = true;
            }
        }

        private void RestoreForm()
        {
            // Blocks the CheckedChanged handler from opening the parameter dialog while the saved
            // state is shown.
            _formIsLoading = true;
            if (_initialPl.Typ == LueckenType.Al)
            {
                radioButtonAl.Checked = true;
            }
            else if (_initialPl.Typ == LueckenType.Bl)
            {
                radioButtonBl.Checked = true;
            }
            else if (_initialPl.Typ == LueckenType.Bo)
            {
                radioButtonBo.Checked = true;
            }
            else if (_initialPl.Typ == LueckenType.Rw)
            {
                radioButtonRw.Checked = true;
            }

            // Parameter, wenn vorhanden
            if (!string.IsNullOrEmpty(_currentKennung))
            {
                checkBoxParameter.Checked = true;
                textBoxParameter.Text = _selectedParameter != null ? _selectedParameter.Index : "";
                labelShortinfo.Text = _selectedParameter != null ? _selectedParameter.Name + "\r\n" + _selectedParameter.Info : "";
            }
            _formIsLoading = false;
        }

        #endregion

        #region Control specific

        private void checkBoxParameter_CheckedChanged(object sender, EventArgs e)
        {
            textBoxParameter.Enabled = checkBoxParameter.Checked;
            // Turning the toggle off only disables the text box; turning it on by hand opens the
            // selection dialog.
            if (checkBoxParameter.Checked && !_formIsLoading)
            {
                CallParameterForm();
            }
        }

        private void SaveForm(AvaError ae)
        {
            #region Lücketyp

            // If no type button is checked, for example when "Keine Lücke" is chosen in edit mode,
            // Typ keeps its previous value.
            if (radioButtonAl.Checked)
            {
                _initialPl.Typ = LueckenType.Al;
            }
            else if (radioButtonBl.Checked)
            {
                _initialPl.Typ = LueckenType.Bl;
            }
            else if (radioButtonBo.Checked)
            {
                _initialPl.Typ = LueckenType.Bo;
            }
            else if (radioButtonRw.Checked)
            {
                _initialPl.Typ = LueckenType.Rw;
            }

            // Falls bei neu anlegen, kann die Konfiguration mit dem letzten Lückentyp wiederhergestellt werden.
            if (_mode == MultiFormMode.New && _selectionMap != null)
            {

                foreach (var item in _selectionMap)
                {
                    if (item.Value.Checked)
                    {
                        // Stores the chosen key, for example 2 for Bo, so the next new gap starts
                        // with that type.
                        _dc.ConfigMch.PositionsLueckeLastCreatedType = item.Key;
                        break;
                    }
                }
            }

            #endregion

            #region Parameter

            // Falls als Lücke ein Parameter gesetzt wurde.
            if (checkBoxParameter.Checked)
            {
                var hString = textBoxParameter.Text;

                // Fehler, falls Parameter nicht gefunden wird.
                if (GetParameter(hString) is null)
                {
                    ae.OnError(hString, ErrorType.Warning, "Parameter wurde nicht gefunden!");
                    return;
                }

                // Fehler, falls Parameter ungleich zum ursprünglichen Lückenparameter und schon in der Position verwendet wird.
                if (hString != _initialPl.ParIndex && _usedParameterKennungen.Contains(hString))
                {
                    ae.OnError(hString, ErrorType.Warning, "Parameter kann nur einmal pro Position verwendet werden");
                    return;
                }

                ParameterDef.GetListAndKennungFromIndex(hString, out _initialPl.ParListe, out _initialPl.ParKennung);
            }

            // Falls Parameterchecker nicht aktiv, ist Parameterkennung leer.
            else
            {
                // Only ParKennung is cleared; ParListe keeps its value.
                _initialPl.ParKennung = "";
            }

            #endregion
        }

        private ParameterDef? GetParameter(string parameterIndex)
        {
            // Splits the index into list and Kennung and looks these up through the LV management
            // and the Leistungsbuch. Empty input returns null without a lookup.
            if (string.IsNullOrEmpty(parameterIndex)) return null;
            ParameterDef.GetListAndKennungFromIndex(parameterIndex, out var liste, out var kennung);
            ParameterDef? parameterDef = ParameterDef.GetParameterFromLvManagement(_lvm, _lb, liste, kennung);
            if (parameterDef == null) return null;
            return parameterDef;
        }

        #endregion

        #region OK button

        private void buttonOk_Click(object sender, EventArgs e)
        {
            var ae = new AvaError("Lücke einfügen");
            SaveForm(ae);
            // If errors were reported and the call returns false, the dialog stays open and no
            // event is raised.
            if (!ae.ShowReportWhenError(Dc, "Fehler beim Einfügen der Lücke", false)) return;
            // The delete option is only visible in edit mode; choosing it passes null instead of
            // the gap.
            UpdatePositionsluecke?.Invoke(this, new PositionslueckeEventArgs(radioButtonDelete.Checked ? null : _initialPl, -1));
            DialogResult = DialogResult.OK;
            Close();

        }

        #endregion

        /// <summary>
        /// Lets the user pick the parameter again without toggling the switch off and on.
        /// </summary>
        private void textBoxParameter_DoubleClick(object sender, EventArgs e)
        {
            CallParameterForm();
        }

        private void CallParameterForm()
        {
            // The current selection is passed to the dialog; the dialog is disposed when the
            // method ends.
            using var form = new FormParameterLuecke(Dc, _lvm.LocalParameterLists, _lb, _selectedParameter);
            if (DialogResult.OK == form.ShowDialog())
            {
                _selectedParameter = form.SelectedParameter;
                textBoxParameter.Text = _selectedParameter != null ? _selectedParameter.Index : "";
                // Unlike RestoreForm, only Info is shown here, without the name.
                labelShortinfo.Text = _selectedParameter != null ? _selectedParameter.Info : "";
            }
            else
            {
                // Unchecking fires CheckedChanged again, which disables the text box without
                // reopening the dialog.
                checkBoxParameter.Checked = false;
            }
        }

    }
}
