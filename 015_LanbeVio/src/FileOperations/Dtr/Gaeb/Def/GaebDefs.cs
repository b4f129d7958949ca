#pragma warning disable IDE1006 // ignore warning:
// IDE1006 : Benennungsstile
// Namen sind von unserm C#-Quellcode implizit durch das msxsd-Tool (Microsoft -> Message Queuing Webdownloads)
// wegen Uebersichtlichkeit vorgegeben - wird also explizit hier ignoriert.

using System;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	#region Alignment
	/// <summary>
	/// Member names are lowercase, so they can match the schema literals directly by name.
	/// </summary>
	public enum Alignment
	{
		left,
		right
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region Charset
	public enum Charset
	{
		ANSI,
		OEM,
		UNICODE,
	}

	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region Deadline
	public enum Deadline
	{
		Imm,
		Rush,
		AsArr,
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region Dp (Datenträger)
	public enum DP
	{
		/// <summary>
		/// Unknown is value 0 and thus the default of an unset DP.
		/// </summary>
		Unknown,
		//
		D31, // 3.1-Diskette (3,5 HD)
		D50_1, // CD-R, 1. Einrichtung
		D50_2, // CD-R, 2. Einrichtung
		D51_1, // CD-R, 1. Einrichtung
		D51_2, // CD-R, 2. Einrichtung
		D52, // USB-Stick
		D80, // USB-Stick
		D81,
		D82, // e-Mail
		D83,
		D83Z, // Zusatzdatei zu D83
		D84,
		D84Z, // Zusatzdatei zu D84
		D85,
		D86,
		D86ZR, // EDIA-ZIP-Datei; Datenarchiv (Baurechnung) für eRechnungsportal oder als Anlage
		D86ZE, // GAEB-ZIP-Datei; Datenarchiv (Leistungsverzeichnis/Baurechnung) ist einer der D81 - D86
		D87, // EDIA-ZIP-Datei; x92-Datenarchiv;
		D89, // XML Dateien vom eRechnungsformat, die HAND2HAND übergeben werden sollen, ohne eRechnung zu stellen
		D93, // INTERNET
		D94, // LAN
		D96, // XRECHNUNG, CII
		D97, // XRECHNUNG, UBL
		D98, // zugferd
		D89B, // zur Gutschrift, CII
		D99, // hybride Rechnungen
		// phases of the older 3.1 layouts, read and written by the 3.1 branches of the XML File
		E82,
		E84,
		n83Dp84,
		n83Dp84P,
		X51, // Kostenermittlung, exported without texts
	}

	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region HoldOutType
	public enum HoldOutType
	{
		BaseUseItem,
		ExtUseItem,
		RentUseItem,

	}

	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region PriceInfo
	public enum PriceInfo
	{
		scope,
		to,
		approx,
		lump
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region RefDescr
	public enum RefDescr
	{
		Ref,
		Rep
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region SettlementType
	public enum SettlementType
	{
		accumulated,
		periodic
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region TP (Parent-Texttype)
	[Flags]
	public enum TP
	{
		// All combineable with "|".
		// These enums will be interpreted in RtfGenerator.FromString()
		// Put here only what I chose. Should colaborate with Gaeb.Utlbst.Xsd.OrdTxt ...
		unknown = 0,
		/// <summary>
		/// Each flag is its own bit, so the values combine with "|"; page is bit 9, value 512.
		/// </summary>
		span = 1 << 0, // Text with own formattings, hat keine besonderen Auswirkung
		br = 1 << 1,// Begin new line, ohne abstand, eine Zeile beginnt nach dem anderen.
		div = 1 << 2, // Leerzeichen ausschneiden, Zeilenumbruch einfügen
		p = 1 << 3, // Leerzeichen ausschneiden, Zeilenumbruch einfügen mit Absatz
		ol = 1 << 4,
		ul = 1 << 5,
		table = 1 << 6,
		image = 1 << 7,
		textcomplement = 1 << 8,
		page = 1 << 9,
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region SCType
	public enum SCType
	{
		InHouseWrk,
		DespInHouseCap,
		LackOfInHouseCap,
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
	#region TypeOfDays
	public enum TypeOfDays
	{
		/// <summary>
		/// Lowercase names with underscores keep the form of the schema values rather than C#
		/// naming style.
		/// </summary>
		work_days,       // Arbeitstage
		week_days,       // Wochentage
		calendar_days,   // Kalendertage
	}
	#endregion
	////////////////////////////////////////////////////////////////////////////////
}
