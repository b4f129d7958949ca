using System.Collections.Generic;
using System.Windows.Forms;
using LanbeVio.DataTypes;
using LanbeVio.Properties;

namespace LanbeVio.AvaText.Documents;

/// <summary>
///     Main type of the document. This determines the behavior of the DocumentRichTextControl
/// </summary>
public class RichTextDocumentType : AvaEnumType
{
	private RichTextDocumentType(string name, string fullDisplay, string shortDisplay) : base(name, fullDisplay,
	 shortDisplay) { }

	/// <summary>
	/// Each access builds a new list with fresh instances.
	/// </summary>
	public override List<AvaEnumType> AllTypes => new() {Deckblatt, Schlusstext, Dokument};

	/// <summary>
	///     Type for Deckblatt
	/// </summary>
	public static RichTextDocumentType Deckblatt => new("Deckblatt", "Deckblatt", "D");

	/// <summary>
	///     Type for Schlusstext
	/// </summary>
	public static RichTextDocumentType Schlusstext => new("Schlusstext", "Schlusstext", "D");

	/// <summary>
	///     Type for a Standalone document (rtf)
	/// </summary>
	public static RichTextDocumentType Dokument => new("Dokument", "Dokument", "D");
}
