/*
 * Fills the details panel for one price table with the price count, the price-parts mode text and
 * the numbers of the used Lbs, then hands the table to the base control. A null table leaves every
 * label as it was and skips the base call.
 */
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Preis;
using LanbeVio.UiControls;
using AVALibrary.Properties;
using System;
using System.Text;
using System.Windows.Forms;

namespace AVALibrary.PreistabelleUi
{
    public partial class SelectorDetailsPreistabelle : SelectorDetailsControl<Preistabelle>
    {
        public SelectorDetailsPreistabelle()
            : base()
        {
            AlwaysEnabled = true;
            InitializeComponent();
        }

        public override void SetForm(Preistabelle prt, bool enableForEditing)
        {
            if (prt == null)
            {
                return;
            }

            labelPreis.Text = prt.PreisCount.ToString("0");
            labelLbs.Text = "";

            var missingIndex = 0;

            var missing = Resources.PriceTableSelector_NoPreisParts;
            // Any mode other than two or three parts keeps the no-parts text.
            if (prt.Preisanteile == PreisanteileMode.ZweiPreisanteile)
            {
                missing = Resources.PriceTableSelector_TwoPreisParts;
            }

            if (prt.Preisanteile == PreisanteileMode.DreiPreisanteile)
            {
                missing = Resources.PriceTableSelector_ThreePreisParts;
            }

            labelPa.Text = missing;
            labelLbCaption.Visible = prt.UsedLbs.Count > 0;

            var sb = new StringBuilder();
            foreach (var lb in prt.UsedLbs)
            {
                // The separator before the entry at index i is a newline for even i and a comma
                // for odd i, so four entries A, B, C, D read "A, B" on one line and "C, D" on the
                // next.
                if (missingIndex != 0)
                {
                    sb.Append(missingIndex % 2 == 0 ? Environment.NewLine : ", ");
                }

                sb.Append(lb.Nummer);
                missingIndex++;
            }

            this.labelLbs.Text = sb.ToString();

            base.SetForm(prt, enableForEditing);
        }
    }
}
