using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio.DataTypes;
using LanbeVio.Properties;

namespace LanbeVio.AvaText.Documents;

/// <summary>
///     Class type describing on which output a RichEditDocument will be used
/// </summary>
public class RichTextDocumentTarget : AvaEnumType
{
	/// <summary>
	/// Holds an image for the target; none of the factory properties below sets it.
	/// </summary>
	public Image SymbolImage;


	private RichTextDocumentTarget(string name, string fullDisplay, string shortDisplay) : base(name, fullDisplay,
	 shortDisplay) { }

	/// <summary>
	/// None is left out of this list on purpose, so pickers built from AllTypes never offer it.
	/// </summary>
	public override List<AvaEnumType> AllTypes => new()
	                                              {
		                                              Ausschreibung, Angebot, Auftrag, Punktebewertung,
		                                              SiGeMassnahmenplan, SiGeMassnahmenGemeinsam,
		                                              SiGeMassnahmenZukunft, Abschlagsrechnung, Schlussrechnung,
		                                              Teilschlussrechnung, Einzelrechnung, Regierechnung
	                                              };

	/// <summary>
	///     No valid RichTextDocument target
	/// </summary>
	public static RichTextDocumentTarget None => new("None", "None", "");

	/// <summary>
	///     Ausschreibungstext
	/// </summary>
	public static RichTextDocumentTarget Ausschreibung => new("Ausschreibung",
	 "Ausschreibungs-LV", "AusLv");

	/// <summary>
	///     Angebotstext
	/// </summary>
	public static RichTextDocumentTarget Angebot => new("Angebot",
	 "Angebots-LV", "AngLv");

	/// <summary>
	///     Auftag bzw. Bestelltext
	/// </summary>
	public static RichTextDocumentTarget Auftrag => new("Auftrag",
	 "Auftrags-LV", "AufLv");

	/// <summary>
	///     Punktebewertung
	/// </summary>
	public static RichTextDocumentTarget Punktebewertung => new("Punktebewertung",
	 "Punktebewertung", "Punkte");

	/// <summary>
	///     SiGe Maßnahmenplan
	/// </summary>
	public static RichTextDocumentTarget SiGeMassnahmenplan => new("SiGeMassnahmenplan",
	 "Maßnahmenplan",
	 "SMP");

	/// <summary>
	///     SiGe Gemeinsame Massnahmen
	/// </summary>
	public static RichTextDocumentTarget SiGeMassnahmenGemeinsam => new("SiGeMassnahmenGemeinsam",
	 "Gemeinsame Maßnahmen",
	 "GMA");

	/// <summary>
	///     SiGe Zukünftige Maßnahmen
	/// </summary>
	public static RichTextDocumentTarget SiGeMassnahmenZukunft => new("SiGeMassnahmenZukunft",
	 "Zukünftige Maßnahmen",
	 "SZM");

	/// <summary>
	///     Print AR Text
	/// </summary>
	public static RichTextDocumentTarget Abschlagsrechnung => new("Abschlagsrechnung",
	 "Abschlagsrechnung", "AR");

	/// <summary>
	///     Print SR Text
	/// </summary>
	public static RichTextDocumentTarget Schlussrechnung => new("Schlussrechnung", "Schlussrechnung",
	 "SR");

	/// <summary>
	///     Print TSR Text
	/// </summary>
	public static RichTextDocumentTarget Teilschlussrechnung => new("Teilschlussrechnung",
	 "Teilschlussrechnung",
	 "TSR");

	/// <summary>
	///     Print ER Text
	/// </summary>
	public static RichTextDocumentTarget Einzelrechnung => new("Einzelrechnung", "Einzelrechnung",
	 "ER");

	/// <summary>
	///     Print RR Text
	/// </summary>
	public static RichTextDocumentTarget Regierechnung => new("Regierechnung", "Regierechnung", "RR");
}
