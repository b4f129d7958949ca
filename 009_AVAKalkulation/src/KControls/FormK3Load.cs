/*
 * Lets the user choose the name under which a newly loaded K3 sheet is stored in the calculation's
 * K3 collection. On load, the combo box lists the new sheet's name first, then the other existing
 * sheets. Okay sets the result to OK and closes. The closing handler then checks the typed name,
 * asks before replacing a sheet with the same name, adds and selects the new sheet, refreshes
 * references and raises SelectedK3Updated.
 */
using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.UiControls;
using AVAKalkulation.Properties;

namespace AVAKalkulation.KControls
{
    public partial class FormK3Load : AvaForm
    {
        private readonly KalkulationData _cd;
        private readonly K3Data _newK3;
        public event EventHandler SelectedK3Updated;

        public FormK3Load(DataControl dc, KalkulationData cd, K3Data newK3)
            : base(dc, null, false)
        {
            _cd = cd;
            _newK3 = newK3;
            InitializeComponent();
        }

        private void FormK3Load_Load(object sender, EventArgs e)
        {
            comboBoxK3Files.Items.Clear();
            // The new sheet is listed by its name string and the others as K3Data items; closing
            // reads only the combo box Text.
            comboBoxK3Files.Items.Add(_newK3.FileBezeichnung);
            foreach (K3Data k3 in _cd.K3Col)
            {
                // An existing sheet with the new sheet's name is skipped so that name appears
                // once.
                if (k3.FileBezeichnung == _newK3.FileBezeichnung) continue;
                comboBoxK3Files.Items.Add(k3);
            }

            comboBoxK3Files.SelectedItem = _newK3.FileBezeichnung;
            Text = string.Format(Resources.K3xxLoadTitle, _newK3.FileBezeichnung);
        }

        private void FormK3Load_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A cancelled dialog closes without touching the collection.
            if (DialogResult == DialogResult.Cancel) return;

            string key = comboBoxK3Files.Text;
            if (string.IsNullOrWhiteSpace(key))
            {
                FormUtils.ShowMessageBoxWarning(Resources.FormK3Load_NoNameForSavingProvided);
                e.Cancel = true;
                return;
            }
            else
            {
                if (_cd.K3Col.Contains(key))
                {
                    // Only Yes replaces the sheet; No or Cancel keep the dialog open.
                    if (DialogResult.Yes !=
                        AvaMessageBox.Show(Resources.FormK3Load_QConfirmReplaceK3ByLoadedK3,
                            ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel))
                    {
                        e.Cancel = true;
                        return;
                    }
                    // Removing first leaves only the new sheet under this name.
                    _cd.K3Col.Remove(key); //Vorhandenes K3 Entfernen!
                }
            }

            // The sheet is renamed before it is added, so it is stored under the chosen name.
            _newK3.FileBezeichnung = key;
            _cd.K3Col.Add(_newK3);
            _cd.SelectedK3 = _newK3;
            AvaError err = new AvaError("K3-Verknüpfungen aktualisieren");
            // This runs after the add and the selection, so the refresh sees the updated
            // collection.
            _cd.Bm.RefreshAllRefs(_cd, err);
            err.ShowReportWhenError(Dc, "K3-Verknüpfungen aktualisieren", false);

            SelectedK3Updated?.Invoke(this, EventArgs.Empty);
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
