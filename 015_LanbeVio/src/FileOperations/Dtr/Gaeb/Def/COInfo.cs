using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	// Group 254
	public class COInfo
	{
		// Kennzeichnung der Abrechnungsvorgaenge
		public uint? cono;

		// Abrechnungsphase
		public COPhase? cophase;

		// Abrechnungsstatus
		public COStatus? costatus;

		// Initiator der Abrechnung, AG/AN, null fuer Loeschung
		public COInit? coinit;

		// Abrechnungsbegruendung, Freitext, wenn BoqInfo/Lbl::CONo existiert, null fuer Loeschung
		public FText coreas;

		// Referenz ausserhalb der Leistungsbeschreibung DtrP0102 (to 3.3)
		public string refboqcoinfo;

        // Datum der Abrechnung, wenn BoqInfo/Lbl::CONo existiert, null fuer Loeschung
        public Date codate;
    }
}
