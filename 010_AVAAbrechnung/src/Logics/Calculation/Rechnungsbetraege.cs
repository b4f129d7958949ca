/*
 * Holds an invoice's gross, net and cash-discount amounts, so that several can be summed.
 */
namespace AVAAbrechnung.Logics.Calculation {
    public class Rechnungsbetraege {
        /// <summary>
        /// Brutto
        /// </summary>
        public decimal Brutto { get; set; }
        public decimal Netto { get; set; }
        /// <summary>
        /// Skonto
        /// </summary>
        public decimal Skonto { get; set; }

        /// <summary>
        /// Adds rb's three amounts into this instance in place; rb must not be null.
        /// </summary>
        public void Add(Rechnungsbetraege rb) {
            this.Brutto += rb.Brutto;
            this.Netto += rb.Netto;
            this.Skonto += rb.Skonto;
        }
    }
}
