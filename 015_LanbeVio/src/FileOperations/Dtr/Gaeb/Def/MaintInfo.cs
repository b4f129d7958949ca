using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
    // Group 252
    public class MaintInfo
    {

        //Instandhaltungsart, Modernisierung....    
        public MaintType? mainttype;

        //Auftraggeberart, null fuer Loeschung
        public ProcessType? processtype;

        //Datum der Vertragsuebergabe, nicht beim Leistungsverzeichnis, null fuer Loeschung
        public Date contrtransdate;

        //Zeit der Vertragsuebergabe, nicht beim Leistungsverzeichnis, null fuer Loeschung
        public Time contrtranstime;

        //Gebuehrenordnung Miet/Pachtvertrag, null fuer Loeschung
        public ContrLaw? contrlaw;

        //rechtliche Verbindlichkeit des Auftraggebers, null fuer Loeschung
        public Deadline? deadline;

    }
}
