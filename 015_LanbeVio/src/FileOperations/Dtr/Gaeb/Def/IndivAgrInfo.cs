using LanbeVio.DataTypes;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;
using System.Xml.Serialization;


namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	// Group 253: Fuer die Kommunikation der Arbeitsgemeinschaften, nicht verwendet
	// Group 25C: Aenderungsanteilregelung A259

	//
	// Einzelvertrag-Info
	//
	public class IndivAgrInfo
	{
		// Ansprechpartner, AN nennt nur OZ 0 als BoQCtgy StartReqInfo2 (3.1), nicht in 2.1
		public string infoperson;

		// Bescheinigung der ordnungsgemaessen Baubetreuung
		public string attestperson;

		// Baustellenanschrift, 3.2=Label, 3.3=MLText
		public MLText cnstsiteloc;
	}


}
