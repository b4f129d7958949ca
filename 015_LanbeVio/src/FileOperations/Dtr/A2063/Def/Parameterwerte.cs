/*
 * Typed parameter values for the Janein, Zahl and Datum kinds. Each subclass reports its kind
 * through GetKategorie, so callers can branch on the category before reading wert.
 */
using LanbeVio.FileOperations.Dtr.A2063;

namespace LanbeVio.FileOperations.Dtr.A2063.Def
{
    public class Pl_Parameterwert_JaNein : Pl_Parameterwert
    {
        public bool wert;

        public override Pl_Parameter.Kategorie GetKategorie() { return Pl_Parameter.Kategorie.Janein; }
    }

    public class Pl_Parameterwert_Zahl : Pl_Parameterwert
    {
        public decimal wert;
        public bool istListenwert;

        public override Pl_Parameter.Kategorie GetKategorie() { return Pl_Parameter.Kategorie.Zahl; }
    }

    public class Pl_Parameterwert_Datum : Pl_Parameterwert
    {
        public DatumA2063 wert;

        public override Pl_Parameter.Kategorie GetKategorie() { return Pl_Parameter.Kategorie.Datum; }
    }
}
