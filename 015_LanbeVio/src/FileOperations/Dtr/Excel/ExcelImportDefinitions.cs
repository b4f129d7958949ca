#nullable disable warnings

namespace LanbeVio.FileOperations.Dtr.Excel
{
	/// <summary>
	/// Im Aufbau ist ein Import aus einer Excel-Datei nicht vergleichbar mit einer XML- oder
	/// GAEB-Datei. Daher auch nur Annäherung mit Interfaces, um dennoch eine vergleichbare
	/// Vorgehensweise zu bekommen.
	/// </summary>
	/// <remarks>
	/// Der Import ist noch nicht final, daher hier nur als Funktionsobjektklasse.
	/// </remarks>
	public enum ExcelImportType
	{
		/// <summary>
		/// Lv is value 0, the default import type.
		/// </summary>
		Lv,
		Lb,
		Preis,
		BkIndex,
		/// <summary>Other names: the LV with its quantities, the price lists.</summary>
		Mengen = Lv,
		Preislisten = Preis,
	}
	/// <summary>
	/// Spalten, die bei einem Excel-Import zugeordnet werden können.
	/// </summary>
	public enum ExcelImportIndexes
	{
		/// <summary>
		/// Values are grouped in tens by field kind, and second-language columns add 100 to the
		/// base field, for example Kurztext 1 becomes 101.
		/// </summary>
		Positionsnummer = 0,
		Kurztext = 1,
		Langtext = 2,
		Kommentar = 3,
		Einheit = 10,
		Menge = 11,
		MengeEinheit = 12,
		Preisanteil1 = 20,
		Preisanteil2 = 21,
		Preisanteil3 = 22,
		EinheitsPreis = 30,
		PreisindexEinheitspreis = 40,
		Preisindex1 = 41,
		Preisindex2 = 42,
		Preisindex3 = 43,
		KurztextZweiteSprache = 101,
		LangtextZweiteSprache = 102,
		KommentarZweiteSprache = 103,
		EinheitZweiteSprache = 110,
	}
	/// <summary>
	/// Baukoeffizienten-Importzeile (Nebenrechnung);
	/// Klasse zum Importieren oder ändern der Preise der BK16 im KLR06-Stil.
	/// </summary>
	public interface IBkiExcelImportLine
	{
		/// <summary>
		/// One line supplies a code, a value and the date of the price basis.
		/// </summary>
		string GetCode();
		decimal GetValue();
		string GetValueDate();			//	Der Wert des Untermenubefehl "Aktuelles Preisbasisdatum".
		/// <summary>
		/// Returns an int although no meaning is defined for it yet.
		/// </summary>
		int GetPreisbasis();			//	Zurzeit nicht definiert
	}
}
