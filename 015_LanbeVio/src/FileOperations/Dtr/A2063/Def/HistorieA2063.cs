using System.Collections.Generic;

namespace LanbeVio.FileOperations.Dtr.A2063.Def
{
    /// <summary>
    /// In 'Verzeichnis der Änderungen' (History) des A2063-Datenträgers definiert
    /// Vereinfachte Datenhaltung, da keine ctrLev verwendet werden
    /// </summary>
    public class HistorieA2063
    {
        /// <summary>
        /// Quantity and price data of the contract bill used as the base for changes.
        /// </summary>
        public class VertragsLv
        {
            public MengeA2063 lvmenge;
            public PzzvA2063 pzzv;
        }
        /// <summary>
        /// One change record; lvmenge is nullable because a change may carry no quantity.
        /// </summary>
        public class Aenderung
        {
            public short lvnummer;
            public MengeA2063? lvmenge;
            public bool normalposition;
            public ZusatzangebotsInfoA2063.ZaiStatus status;
        }

        public VertragsLv vertragslv;
        public EhPreisA2063 preisbeantragt;
        public List<Aenderung> zaaenderungen;
        public List<Aenderung> vaaenderungen;

    }
}
