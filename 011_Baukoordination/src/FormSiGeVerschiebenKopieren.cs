/*
 * Asks whether a source line is copied or moved to a target line. The select button hides the
 * dialog with DialogResult.Retry and raises SelectModeStart, so the caller can pick a target and
 * assign ClickedItem, which fills the target fields. Okay closes with DialogResult.OK, and the
 * caller then reads the chosen mode from Action.
 */
using System;
using System.Windows.Forms;
using Baukoordination.DataTypes;

namespace Baukoordination
{
    public partial class FormSiGeVerschiebenKopieren : LanbeVio.UiControls.AvaForm
    {
        private readonly SiGeItemProjekt _intialItem;
        private int _intialItemSelectedCount;

        private SiGeItemProjekt _clickedItem;
        public SiGeItemProjekt ClickedItem
        {
            get => _clickedItem;
            set
            {
                _clickedItem = value;
                // A null item clears both the visible text box and the hidden Id label.
                textBoxTarget.Text = _clickedItem != null ? _clickedItem.Text : "";
                labelTarget.Text = _clickedItem != null ? _clickedItem.Id.ToString() : "";
            }
        }

        public event EventHandler SelectModeStart;

        public FormSiGeVerschiebenKopieren(LanbeVio.DataControl dc, SiGeItemProjekt currentLine, int selectedPosCount) : base(dc, null, false)
        {
            _intialItem = currentLine;
            _intialItemSelectedCount = selectedPosCount;
            InitializeComponent();
        }      

        public enum Mode
        {
            None,
            Kopieren,
            Verschieben
        }

        public Mode Action
        {
            get
            {
                if (radioButtonCopy.Checked) return Mode.Kopieren;
                if (radioButtonMove.Checked) return Mode.Verschieben;
                return Mode.None;
            }
        }

        private void FormMbVerschiebenKopieren_Load(object sender, EventArgs e)
        {
            if (_intialItem == null) return;
            labelSource.Text = _intialItem.Id.ToString();
            // With more than one selected position, the rest are counted: a count of 3 appends " +
            // 2 weitere".
            textBoxSource.Text = _intialItem.Text + (_intialItemSelectedCount > 1 ? $" + {_intialItemSelectedCount - 1} weitere" : "");
            button1.Focus();
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Retry;
            // Hide rather than Close keeps the instance and its values, so it can be shown again
            // after the selection.
            this.Hide();
            SelectModeStart?.Invoke(this, EventArgs.Empty);
        }

        private void FormSiGeVerschiebenKopieren_Shown(object sender, EventArgs e)
        {
            // Shown fires after Load, so focus ends on the target box and not on the select
            // button.
            textBoxTarget.Focus();
        }
    }
}
