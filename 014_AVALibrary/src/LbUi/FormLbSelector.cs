/*
 * Modal dialog for picking a Leistungsbuch. The constructor stores the management object and the
 * initial book, Load passes them to the embedded selector, and FormClosing copies the selector's
 * value into SelectedLb only when the dialog ends with OK.
 */
using System;
using System.Windows.Forms;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls;
using DevExpress.XtraEditors;

namespace AVALibrary.LbUi
{
    public partial class FormLbSelector : AvaForm
    {
        //==============================================================
        // Constructor
        public FormLbSelector(LanbeVio.DataControl dc, ILvManagement lvm, Leistungsbuch initialLb) : base(dc,null,false)
        {
            _lvm = lvm;
            _initialLb = initialLb;
            InitializeComponent();
        }
        //==============================================================
        // Properties
        public Leistungsbuch? SelectedLb { get; set; }

        //==============================================================
        // Member-Variablen
        private ILvManagement? _lvm;
        private readonly Leistungsbuch? _initialLb;

        //==============================================================
        // Ereignisbehandlung
        private void FormLbSelector_Load(object? sender, EventArgs e)
        {
            // Runs after the constructor has built the controls, so lbSelector exists; it receives
            // the base form's Dc together with the stored values.
            lbSelector.InitializeLbSelector(Dc, _lvm, _initialLb);
        }

        private void buttonOkay_Click(object? sender, EventArgs e)
        {
            // FormClosing checks this result, so it must be set before Close.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void FormLbSelector_FormClosing(object? sender, FormClosingEventArgs e)
        {
            // Any other result, e.g. from Abbrechen or Escape, leaves SelectedLb null.
            SelectedLb = this.DialogResult == DialogResult.OK ? lbSelector.Value : null;
        }
    }
}
