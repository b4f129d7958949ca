/*
 * Holds a gross, net and discount amount, all starting at zero, and adds or subtracts another
 * amount field by field, changing this instance in place.
 */
namespace LanbeVio.DataTypes.Abre
{
    public class Rechnungsbetrag
    {
        public decimal Brutto { get; set; }
        public decimal Netto { get; set; }
        public decimal Skonto { get; set; }

        public Rechnungsbetrag()
        {
            Brutto = 0;
            Netto = 0;
            Skonto = 0;
        }

        /// <summary>
        /// Copies the three values, so rb has to be non-null.
        /// </summary>
        public Rechnungsbetrag(Rechnungsbetrag rb)
        {
            Brutto = rb.Brutto;
            Netto = rb.Netto;
            Skonto = rb.Skonto;
        }

        public void Add(Rechnungsbetrag rb)
        {
            Brutto += rb.Brutto;
            Netto += rb.Netto;
            Skonto += rb.Skonto;
        }

        public void Subtract(Rechnungsbetrag rb)
        {
            Brutto -= rb.Brutto;
            Netto -= rb.Netto;
            Skonto -= rb.Skonto;
        }
    }
}
