/*
 * A plain holder of the formatted strings for one Umrechnungsprozente row, with two Preisanteil
 * columns.
 */
namespace AVAAbrechnung.Reporting.DataTypes
  {
    public class UmrechnungsprozenteData
      {
        public string Preisperiode { get; set; }
        public string Leistungsteil { get; set; }
        public string Preisanteil1 { get; set; }
        public string Preisanteil2 { get; set; }
        public string Leistungszeitraum { get; set; }
      }
  }
