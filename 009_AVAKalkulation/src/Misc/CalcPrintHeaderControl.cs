/*
 * Edits a CalcPrintHeaderData in place. SetControl keeps a reference to the object and fills the
 * text boxes and date controls from it. SaveControl later writes the edited values back into that
 * same object, so SetControl must be called first.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Kalkulation;
using System;

namespace AVAKalkulation.Misc
{
    public partial class CalcPrintHeaderControl : System.Windows.Forms.UserControl
    {
        private CalcPrintHeaderData _cp;

        public CalcPrintHeaderControl()
        {
            InitializeComponent();
        }

        public void SetControl(CalcPrintHeaderData cp)
        {
            _cp = cp;
            textBoxProject.Text = cp.Projekt;
            textBoxGzAg.Text = cp.GzAg;
            textBoxGzUn.Text = cp.GzUn;
            textBoxUnternehmen.Text = cp.Unternehmen;
            textBoxPreisInfo.Text = cp.Preisinformation;
            // A valid stored date checks the fixed-date box and shows that date; otherwise the box
            // is cleared and the picker starts at the current time.
            if (cp.Druckdatum.IsValid())
            {

                checkBoxCustomDate.Checked = true;
                dateTimePicker.Value = cp.Druckdatum.ToDateTime();
            }
            else
            {
                checkBoxCustomDate.Checked = false;
                dateTimePicker.Value = DateTime.Now;
            }
        }

        public void SaveControl()
        {
            _cp.Projekt = textBoxProject.Text;
            _cp.GzAg = textBoxGzAg.Text;
            _cp.GzUn = textBoxGzUn.Text;
            _cp.Unternehmen = textBoxUnternehmen.Text;
            _cp.Preisinformation = textBoxPreisInfo.Text;
            // Only a checked box keeps the picker's date; when it is cleared, a parameterless
            // AvaDateTime is stored whatever the picker shows.
            _cp.Druckdatum = checkBoxCustomDate.Checked ? new AvaDateTime(dateTimePicker.Value) : new AvaDateTime();
        }
    }
}
