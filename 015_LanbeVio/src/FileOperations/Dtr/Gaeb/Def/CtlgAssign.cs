using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
    //
    // Zuordnung des Katalogs
    //
    // Group 212
    public class CtlgAssign
    {
		// Katalogverweis, Group 46
		// (CtlgId + CtlgCodeRef + CtlgName) oder ExtDat
		public class Quantity
		{
			// Mengenbezug, wird nur fuer BoQCtgy/Qty-Bezug verwendet
			public decimal? value;

			// Mengenbezugsart, wird nur fuer BoQCtgy/Qty-Bezug verwendet
			public CtlgQuantityType type;
		}

		// ctlgitem/guid
		public string ctlgid;

		// ctlgitem/id
		public string ctlgcode;

		// Mengenbezug, wird nur fuer BoQCtgy/Qty-Bezug verwendet
		public Quantity quantity;

		// Verwendung anstelle des Textes oder nur dann, wenn ein Link ein Binaerdatei darstellt (JPEG, PDF, ...)
		// Katalogbeschreibung DtrP0019 (to 3.2), Namenszusatz (3.3)
		public ExtDat extdat;

		// der DocTitle des Dokuments, auch name+language - zum Catalog
		public string ctlgname;
	}
}
