/*
 * Lists a price's nonzero shares in the read-only text box, one line per given name, and after
 * them a separator and the unit price when more than one name is given.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanbeVio.DataTypes.Preis;

namespace AVALibrary.PreisUi
{
    public partial class PreisDisplayUi : UserControl
    {
        public PreisDisplayUi()
        {
            InitializeComponent();
        }

        public void ShowPreis(PreisClass preis, List<string> preisanteile)
        {
            // Shares are 1-based in PreisClass, so preisanteile[0] names share 1. Text is
            // appended, so repeated calls add to the earlier output.
            for (var i = 0; i < preisanteile.Count; i++)
            {
                if (preis.GetPreisanteil(i + 1, 2) != 0)
                {
                    textBox.AppendText(String.Format("{0}: {1}\r\n", preisanteile[i], preis.GetPreisanteilString(i + 1, 2, 1)));
                }
            }

            if (preisanteile.Count > 1)
            {
                textBox.AppendText("---------------------------\r\n");
                textBox.AppendText(String.Format("Einheitspreis: {0}", preis.GetGesamtpreisString(1, 2)));
            }
        }
    }
}
