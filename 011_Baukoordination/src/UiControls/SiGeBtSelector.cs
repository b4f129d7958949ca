/*
 * A WinForms user control for choosing a SiGeBauteil. The user can type a two-character number,
 * pick one in a modal dialog, or switch to a united mode that stands for all Bauteile together.
 * InitBtSelector supplies the DataControl and the Bauteile collection, and SetBauteil, the text
 * handler and the button all read that collection. SetBauteil writes Value and the united flag
 * into the two text boxes. A new selection from typing or from the dialog goes through
 * UpdateBauteil, which raises BtUpdated. Changes to the united mode raise BtUnitedChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Baukoordination.DataTypes;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.UiControls;

namespace Baukoordination.UiControls
{
    public partial class SiGeBtSelector : AvaUserControl
    {
        #region Private Variables

        private DataControl _dc;
        private SiGeBauteilCollection _bauteile;
        private bool _isUnited;
        /// <summary>
        /// True while code itself writes textBoxBtNumber.Text, so that textBoxBtNumber_TextChanged
        /// returns at once instead of reacting to those writes.
        /// </summary>
        private bool _suspendTextChanged;

        #endregion

        #region Constructor

        public SiGeBtSelector()
        {
            InitializeComponent();
            buttonBt.ResetMargin();
            CaptureDesignerLayoutBaseline();
            // Goes through the new Enabled property, which also sets _enabled; SetBauteil reads
            // _enabled later.
            Enabled = true;
            _suspendTextChanged = false;
        }

        #endregion

        #region Public Variables

        public SiGeBauteil Value;

        [ReadOnly(true)]
        [Browsable(false)]
        private bool _enabled;

        /// <summary>
        /// Hides Control.Enabled. Only the number box and the button follow it; the control itself,
        /// the description box and the checkbox keep their state.
        /// </summary>
        public new bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                textBoxBtNumber.Enabled = value;
                buttonBt.Enabled = value;
            }
        }

        public bool IsUnited => _isUnited;

        #endregion

        #region Constants

        private const int LengthBt = 2;

        #endregion

        #region Private Variables

        private bool _isLoading;
        private bool _shortMode;

        #endregion

        #region Initialisation

        public void InitBtSelector(DataControl dc, SiGeBauteil bt, bool sigeUnited, bool shortMode = false)
        {
            // Setting Checked on the checkbox below raises CheckedChanged; _isLoading makes that
            // handler return without changing the mode or raising BtUnitedChanged.
            _isLoading = true;
            _dc = dc;
            _bauteile = ((SiGeClass)dc.SiGe).Bauteile;
            _isUnited = sigeUnited;
            _shortMode = shortMode;
            Value = bt;
            checkBoxAllBt.Checked = _isUnited;
            // The united toggle can only be used when the collection has entries.
            checkBoxAllBt.Enabled = _bauteile.Count > 0;
            if (shortMode)
                ApplyShortModeLayout();
            SetBauteil();
            _isLoading = false;
        }

        protected override void ApplyCustomDpiLayout()
        {
            if (_shortMode)
                ApplyShortModeLayout();
        }

        /// <summary>
        /// Drops the description box and the checkbox, sets column 3 to zero width and lets column
        /// 2 take the remaining width. ApplyCustomDpiLayout calls this again so a DPI relayout
        /// keeps the short layout.
        /// </summary>
        private void ApplyShortModeLayout()
        {
            tableLayoutPanel.ColumnStyles[2].SizeType = SizeType.Percent;
            tableLayoutPanel.ColumnStyles[2].Width = 100;
            tableLayoutPanel.ColumnStyles[3].SizeType = SizeType.Absolute;
            tableLayoutPanel.ColumnStyles[3].Width = 0;
            tableLayoutPanel.Controls.Remove(textboxBtBezeichnung);
            tableLayoutPanel.Controls.Remove(checkBoxAllBt);
        }

        #endregion

        #region Public Events

        public event EventHandler<EventArgsTyped<SiGeBauteil>> BtUpdated;
        public event EventHandler<EventArgsTyped<bool>> BtUnitedChanged;
        public event EventHandler BtSelectionDialogOpening;
        public event EventHandler BtSelectionDialogClosed;

        #endregion

        #region Private Events

        private void buttonBt_Click(object sender, EventArgs e)
        {
            // While the modal dialog is open, its selections arrive through UpdateBauteil and
            // changes to project items reinitialise this selector. Both handlers are detached
            // after it closes, and the checkbox state is re-evaluated because the collection may
            // have changed.
            var formBt = new FormSiGeBauteile(_dc, Value);
            formBt.SelectedBtUpdate += UpdateBauteil;
            formBt.BtProjektItemsChanged += FormBtOnBtProjektItemsChanged;
            BtSelectionDialogOpening?.Invoke(this, EventArgs.Empty);
            formBt.ShowDialog();
            BtSelectionDialogClosed?.Invoke(this, EventArgs.Empty);
            formBt.SelectedBtUpdate -= UpdateBauteil;
            formBt.BtProjektItemsChanged -= FormBtOnBtProjektItemsChanged;
            checkBoxAllBt.Enabled = _bauteile.Count > 0;
        }

        private void FormBtOnBtProjektItemsChanged(object sender, EventArgs e)
        {
            // Passes false for united, so any change to project items ends united mode; the new
            // flag is then reported.
            InitBtSelector(_dc, Value, false);
            BtUnitedChanged?.Invoke(this, new EventArgsTyped<bool>(_isUnited));
        }

        public void UpdateBauteil(object sender, EventArgsTyped<SiGeBauteil> e)
        {
            // A null argument gives a null Value, which clears both text boxes.
            Value = e?.Value;
            SetBauteil();
            BtUpdated?.Invoke(sender, e);
        }


        private void SetBauteil()
        {
            _suspendTextChanged = true;
            // The number box is read-only when the collection is empty and disabled while united.
            textBoxBtNumber.ReadOnly = _bauteile.Count == 0;
            textBoxBtNumber.Enabled = _enabled && !_isUnited;
            if (Value == null)
            {
                textBoxBtNumber.Text = "";
                textboxBtBezeichnung.Text = "";
            }
            else if (_isUnited)
            {
                textBoxBtNumber.Text = "";
                textboxBtBezeichnung.Text = string.Format(Properties.Resources.SiGeBtSelector_United, VersionSpecific.SiGeBauteil);
            }
            else
            {
                textBoxBtNumber.Text = Value.Nummer;
                textboxBtBezeichnung.Text = Value.Bezeichnung;
            }
            _suspendTextChanged = false;
        }

        private void textBoxBtNumber_TextChanged(object sender, EventArgs e)
        {
            if (_suspendTextChanged)
                return;

            // Acts only once exactly two characters are present. For example, typing "a1" becomes
            // "A1". If the collection holds "A1", that Bauteil is selected and BtUpdated is
            // raised. Otherwise the previous Value and its number are restored, or the box is
            // cleared when there was none.
            if (textBoxBtNumber.Text.Length == LengthBt)
            {
                SiGeBauteil valueOld = Value;

                _suspendTextChanged = true; //For changing the text of textBoxBtNumber
                textBoxBtNumber.Text = textBoxBtNumber.Text.ToUpper();
                Value = _bauteile.Contains(textBoxBtNumber.Text) ? _bauteile[textBoxBtNumber.Text] : null;
                if (Value != null)
                {
                    UpdateBauteil(this, new EventArgsTyped<SiGeBauteil>(Value));
                }
                else if (valueOld != null)
                {
                    Value = valueOld;
                    textBoxBtNumber.Text = Value.Nummer;
                }
                else
                {
                    textBoxBtNumber.Text = "";
                }
                _suspendTextChanged = false;
            }
        }

        private void textBoxBtNumber_Leave(object sender, EventArgs e)
        {
            // When the box loses focus, a partial one-character entry is replaced by the current
            // Value's number, or by an empty string.
            textBoxBtNumber.Text = Value != null ? Value.Nummer : "";
        }

        private void checkBoxAllBt_CheckedChanged(object sender, EventArgs e)
        {
            if (_isLoading)
                return;
            // Toggles united mode, refreshes the display and reports the new flag.
            _isUnited = checkBoxAllBt.Checked;
            SetBauteil();
            BtUnitedChanged?.Invoke(this, new EventArgsTyped<bool>(_isUnited));
        }

        #endregion
    }
}
