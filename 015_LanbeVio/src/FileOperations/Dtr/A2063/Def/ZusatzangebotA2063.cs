/*
 * Plain data holder for a short LV number, an LV label and a DatumA2063.
 */
using System;


namespace LanbeVio.FileOperations.Dtr.A2063.Def
{
    public class ZusatzAngebotA2063
    {
        public Int16 zusatzangebotslvnummer;
        public string lvbezeichnung;
        public DatumA2063 bearbeitungsstand;
    }
}
