/*
 * Holds labels and defaults as static properties, filled in by one of two public initializers that
 * must run before any property is read. Each initializer sets the names of seven group levels,
 * with long, plural and short forms, plus a default tax name and rate. Both then finish with
 * InitCommonValues, which sets the values they share. Until an initializer runs, the string
 * properties are null and the integers are 0.
 */
namespace LanbeVio
{
    public static class VersionSpecific
    {
        /// <summary>
        /// Sets every level name and gives a default tax of 20; Ulg2 to Ulg4 get no plural form.
        /// </summary>
        public static void InitOenormValues()
        {
            Hg = "Hauptgruppe";
            HgPlural = "Hauptgruppen";
            HgShort = "HG";
            Og = "Obergruppe";
            OgPlural = "Obergruppen";
            OgShort = "OG";
            Lg = "Leistungsgruppe";
            LgPlural = "Leistungsgruppen";
            LgShort = "LG";
            Ulg = "Unterleistungsgruppe";
            UlgPlural = "Unterleistungsgruppen";
            UlgShort = "ULG";
            Ulg2 = "Unterleistungsgruppe 2";
            Ulg2Short = "ULG2";
            Ulg3 = "Unterleistungsgruppe 3";
            Ulg3Short = "ULG3";
            Ulg4 = "Unterleistungsgruppe 4";
            Ulg4Short = "ULG4";
            DefaultTaxName = "Umsatzsteuer Österreich";
            DefaultTax = 20;

            InitCommonValues();
        }

        /// <summary>
        /// Assigns the same properties as InitOenormValues with other names and a default tax of
        /// 19. Because the set of properties matches one to one, calling one initializer after the
        /// other leaves no value from the first behind.
        /// </summary>
        public static void InitGaebValues()
        {
            Hg = "Los";
            HgPlural = "Lose";
            HgShort = "LO";
            Og = "Bauteil";
            OgPlural = "Bauteile";
            OgShort = "BT";
            Lg = "Teil";
            LgPlural = "Teile";
            LgShort = "TE";
            Ulg = "Unterteil";
            UlgPlural = "Unterteile";
            UlgShort = "UT";
            Ulg2 = "Unterteil 2";
            Ulg2Short = "UT2";
            Ulg3 = "Unterteil 3";
            Ulg3Short = "UT3";
            Ulg4 = "Unterteil 4";
            Ulg4Short = "UT4";
            DefaultTaxName = "Umsatzsteuer Deutschland";
            DefaultTax = 19;

            InitCommonValues();
        }

        /// <summary>
        /// Assigns the values that don't differ between the two initializers; it is private and
        /// runs last in each of them.
        /// </summary>
        private static void InitCommonValues()
        {
            DefaultLvName = "Temporäres LV";
            SiGeBauteil = "Bauteil";
            SiGeBauteilPlural = "Bauteile";
            SiGeLeistungPlural = "Leistungen";
            SiGeGefahrPlural = "Gefahren";
            SiGeMassnahmePlural = "Maßnahmen";

            Preisanteil1Standard = "Lohn";
            Preisanteil2Standard = "Sonstiges";
            Rundungskorrektur = "Rundungskorrektur";

            HelpRevision = 1;
            // 20000 milliseconds, i.e. 20 seconds.
            SyncTimeOutMs = 20000;
        }

        public static string DefaultLvName { get; set; }
        public static string Hg { get; set; }
        public static string HgPlural { get; set; }
        public static string HgShort { get; set; }
        public static string Og { get; set; }
        public static string OgPlural { get; set; }
        public static string OgShort { get; set; }
        public static string Lg { get; set; }
        public static string LgPlural { get; set; }
        public static string LgShort { get; set; }
        public static string Ulg { get; set; }
        public static string UlgPlural { get; set; }
        public static string UlgShort { get; set; }
        public static string Ulg2 { get; set; }
        public static string Ulg2Short { get; set; }
        public static string Ulg3 { get; set; }
        public static string Ulg3Short { get; set; }
        public static string Ulg4 { get; set; }
        public static string Ulg4Short { get; set; }
        /// <summary>
        /// Whole-number rate, 20 or 19 depending on which initializer ran.
        /// </summary>
        public static int DefaultTax { get; set; }
        public static string DefaultTaxName { get; set; }
        public static string Preisanteil1Standard { get; set; }
        public static string Preisanteil2Standard { get; set; }
        public static string SiGeLeistungPlural { get; set; }
        public static string SiGeGefahrPlural { get; set; }
        public static string SiGeMassnahmePlural { get; set; }
        public static string SiGeBauteil { get; set; }
        public static string SiGeBauteilPlural { get; set; }
        public static string Rundungskorrektur { get; set; }
        public static int HelpRevision { get; set; }
        public static int SyncTimeOutMs { get; set; }
    }
}
