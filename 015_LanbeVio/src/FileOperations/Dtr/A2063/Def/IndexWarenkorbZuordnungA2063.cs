/*
 * A struct with a Type, three strings and a KatalogKenndaten record. Because the struct is copied
 * by value but KatalogKenndaten is a class, all copies share one record, so a change made through
 * one copy shows in all of them.
 */
#nullable disable
namespace LanbeVio.FileOperations.Dtr.A2063.Def
{
    public struct IndexWarenkorbZuordnungA2063
    {
        public enum Type { Festpreise, Index, Warenkorb }
       
        public enum PeriodenIntervall
        {
            Monat,
            Quartal,
            Jahr,
            Frei
        }


        public Type Typ;
        public string Bezeichnung;
        public string Kategorie;
        public KatalogKenndaten Katalogkenndaten;
        public string Kategoriekennung;

        public class KatalogKenndaten
        {
            public string Bezeichnung;
            public string DownloadUrl;
            public KontaktA2063 Herausgeber;
            public string Katalogkennung;
        }
    }
}
