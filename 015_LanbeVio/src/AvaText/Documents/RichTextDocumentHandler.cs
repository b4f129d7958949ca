using System;
using System.IO;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.AvaText.Documents;

public static class RichTextDocumentHandler
{
	/// <summary>
	///     Checks if the path references a standalone document and returns true
	/// </summary>
	/// <param name="path">File path to be checked</param>
	/// <returns>True if the path is a standalone document, false otherwise</returns>
	public static bool IsStandaloneDocument(string path)
	{
		// Path.GetFileName drops the folder, so only the file's own name decides; a null path
		// passes through as null and the StartsWith call then throws.
		var fileName = Path.GetFileName(path);

		// A file counts as standalone unless its name starts with "Deckblatt" or "Schlusstext",
		// case ignored. GetFileName puts the type name first, so every cover page or closing text
		// it builds is excluded here.
		return !fileName.StartsWith(RichTextDocumentType.Deckblatt.Name,
			       StringComparison.OrdinalIgnoreCase) && !fileName.StartsWith(
			       RichTextDocumentType.Schlusstext.Name,
			       StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>
	///     Gets the filename for a text docx file with the predefined naming convention
	/// </summary>
	/// <param name="target">Target the file was generated for</param>
	/// <param name="type">Type of file</param>
	/// <returns>Filename + .docx</returns>
	public static string GetFileName(RichTextDocumentTarget target, RichTextDocumentType type)
	{
		// Type comes first, then target, e.g. Deckblatt with Angebot gives
		// "Deckblatt_Angebot.docx"; IsStandaloneDocument relies on that prefix.
		return $"{type.Name}_{target.Name}.docx";
	}

	/// <summary>
	///     Converts output types to RichTextDocument Target. This is mainly used for standalone print. When a standalone
	///     document is used to print projects, the collection projectView->PrintOutputType is used to determine what texts will
	///     be generated. To load the matching documents, they are transformed to a target first.
	/// </summary>
	public static RichTextDocumentTarget PrintOutputTypeToTarget(PrintOutputType ptt)
	{
		// Stichwortliste and LvAusschreibung both load the Ausschreibung texts; any output type
		// not listed falls to None, which has no documents of its own.
		return ptt switch
		       {
			       PrintOutputType.Stichwortliste => RichTextDocumentTarget.Ausschreibung,
			       PrintOutputType.LvAusschreibung => RichTextDocumentTarget.Ausschreibung,
			       PrintOutputType.LvAngebot => RichTextDocumentTarget.Angebot,
			       PrintOutputType.LvAuftrag => RichTextDocumentTarget.Auftrag,
			       PrintOutputType.PunkteBewertung => RichTextDocumentTarget.Punktebewertung,
			       PrintOutputType.SiGeMassnahmenplan => RichTextDocumentTarget.SiGeMassnahmenplan,
			       PrintOutputType.SiGeMassnahmenCommon => RichTextDocumentTarget.SiGeMassnahmenGemeinsam,
			       PrintOutputType.SiGeMassnahmenFuture => RichTextDocumentTarget.SiGeMassnahmenZukunft,
			       PrintOutputType.Abschlagsrechnung => RichTextDocumentTarget.Abschlagsrechnung,
			       PrintOutputType.Schlussrechnung => RichTextDocumentTarget.Schlussrechnung,
			       PrintOutputType.Einzelrechnung => RichTextDocumentTarget.Einzelrechnung,
			       PrintOutputType.Regierechnung => RichTextDocumentTarget.Regierechnung,
			       PrintOutputType.Teilschlussrechnung => RichTextDocumentTarget.Teilschlussrechnung,
			       _ => RichTextDocumentTarget.None
		       };
	}

	/// <summary>
	///     Returns the Default target for a certain ProgramModule
	/// </summary>
	/// <param name="module">Current Printing program module</param>
	/// <returns>RichTextDocumentTarget for this target</returns>
	public static RichTextDocumentTarget ModuleToRichTextDocumentTarget(ProgramModule module)
	{
		// Unlisted modules fall back to Angebot rather than None, so this always yields a usable
		// target.
		return module switch
		       {
			       ProgramModule.Ausschreibung => RichTextDocumentTarget.Ausschreibung,
			       ProgramModule.Anbotlegung => RichTextDocumentTarget.Angebot,
			       ProgramModule.Kalkulation => RichTextDocumentTarget.Angebot,
			       ProgramModule.Kostenschaetzung => RichTextDocumentTarget.Angebot,
			       ProgramModule.Angebotspruefung => RichTextDocumentTarget.Auftrag,
			       ProgramModule.Abrechnung => RichTextDocumentTarget.Abschlagsrechnung,
			       ProgramModule.Mengenberechnung => RichTextDocumentTarget.Ausschreibung,
			       ProgramModule.Baukoordination => RichTextDocumentTarget.Auftrag,
			       _ => RichTextDocumentTarget.Angebot
		       };
	}

	/// <summary>
	///     Extract the type of document from the filepath of a PrintDocument of type docx
	/// </summary>
	/// <param name="filePath">File path including the filename</param>
	/// <returns>A RichTextDocument type</returns>
	public static RichTextDocumentType GetDocTypeFromFilePath(string filePath)
	{
		// The match is case-sensitive and only looks at the end of the path; a file named by
		// GetFileName, such as "Schlusstext_Angebot.docx", does not match and comes back as
		// Dokument.
		if(filePath.EndsWith("Schlusstext.docx") || filePath.EndsWith("Schlusstext_Punkte.docx"))
			return RichTextDocumentType.Schlusstext;

		if(filePath.EndsWith("Deckblatt.docx") || filePath.EndsWith("Deckblatt_Punkte.docx"))
			return RichTextDocumentType.Deckblatt;

		return RichTextDocumentType.Dokument;
	}

	/// <summary>
	///     Returns the directory where a certain RichTextDocument is stored, depending on the target
	/// </summary>
	/// <param name="target">Target of a RichTextDocument, where it was generated for</param>
	/// <returns>Directory where the document is stored</returns>
	public static string GetDirectoryFromTarget(RichTextDocumentTarget target)
	{
		// The three SiGe targets share one folder, Punktebewertung has its own, and every other
		// target, None included, goes to the Dokumente subfolder of the work path.
		if(target == RichTextDocumentTarget.SiGeMassnahmenplan || target == RichTextDocumentTarget.SiGeMassnahmenGemeinsam
		   || target == RichTextDocumentTarget.SiGeMassnahmenZukunft) return Globals.PathWorkSiGe;

		if(target == RichTextDocumentTarget.Punktebewertung) return Globals.PathWorkSpiegel;

		return Path.Combine(Globals.PathWork, "Dokumente");
	}

	/// <summary>
	///     Returns the full path to a Deckblatt for specific target
	/// </summary>
	/// <param name="target">Target for which document to return</param>
	/// <returns>Full path to the Word document from the target</returns>
	public static string GetDeckblattPath(RichTextDocumentTarget target)
	{
		return GetDocxTextPath(RichTextDocumentType.Deckblatt, target);
	}
    
	/// <summary>
	/// Same as GetDeckblattPath, but for the closing text of the target.
	/// </summary>
	public static string GetSchlusstextPath(RichTextDocumentTarget target)
	{
		return GetDocxTextPath(RichTextDocumentType.Schlusstext, target);
	}

	/// <summary>
	/// Folder and file name are both derived from the target, so a cover page and a closing text
	/// for one target always sit side by side.
	/// </summary>
	private static string GetDocxTextPath(RichTextDocumentType type, RichTextDocumentTarget target)
	{
		var fileName = GetFileName(target, type);
		var path = GetDirectoryFromTarget(target);
		return Path.Combine(path, fileName);
	}
}
