/*
 * Lets the user pick which formula components the quantity calculation printout includes. The
 * constructor copies the two flags from the passed print parameters into check boxes, and only the
 * OK handler writes them back, so closing the dialog any other way leaves the parameters as they
 * were.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;

namespace AVALibrary.PrintUi
{
    /// <summary>
    /// What the printed quantity calculations (Mengenberechnung) of a bill of quantities show: the
    /// components of catalogue formulas and of element formulas. OK takes the choice over.
    /// </summary>
    public class FormSubMbPrint : AvaForm
    {
        private readonly DruckParamsPositionLv _dp;
        private CheckBox checkBoxCatalogue;
        private CheckBox checkBoxElement;

        public FormSubMbPrint(DataControl dc, DruckParamsPositionLv dp) : base(dc, null, false)
        {
            _dp = dp;
            // InitializeComponent creates the check boxes, so it has to run before their Checked
            // values are set.
            InitializeComponent();
            checkBoxCatalogue.Checked = dp.PrintMbCatalogueFormelComponents;
            checkBoxElement.Checked = dp.PrintMbElementFormelComponents;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            _dp.PrintMbCatalogueFormelComponents = checkBoxCatalogue.Checked;
            _dp.PrintMbElementFormelComponents = checkBoxElement.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            checkBoxCatalogue = new CheckBox { Text = "Bestandteile der Katalogformeln drucken", AutoSize = true, Dock = DockStyle.Top };
            checkBoxElement = new CheckBox { Text = "Bestandteile der Elementformeln drucken", AutoSize = true, Dock = DockStyle.Top };
            var buttons = DialogButtonBar.Create(this, "OK", buttonOk_Click);
            SuspendLayout();
            ClientSize = new Size(340, 110);
            Controls.Add(checkBoxElement);
            Controls.Add(checkBoxCatalogue);
            Controls.Add(buttons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Mengenberechnung drucken";
            ResumeLayout(false);
        }
    }
}
