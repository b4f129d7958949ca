using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;
using System;
using System.Xml.Serialization;


namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	//
	// Info-Block
	//
	public class GAEBInfo
	{
		// Version
		public string version;

		// Versionsdatum
		public YearMonth versdate;

		// Erstellungsdatum
		public Date date;

		// Uhrzeit der Erstellung
		public Time time;

		// Name Software/System
		public string progsystem;

		// Programmname
		public string progname;

		// Testat
		public Certific? certific;

		// char-Set
		public Charset? charset;

		// create out version
		public void SetSchemaVersion(Def.GAEB.Schema.Version sversion)
		{
			// The version string and its date come from the same schema entry, so they always
			// match.
			this.version = sversion.ShortDisplay;
			this.versdate = sversion.VersionDate;
		}
	}
}
