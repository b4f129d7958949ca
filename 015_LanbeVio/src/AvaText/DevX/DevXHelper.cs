using LanbeVio.AvaText.Documents;
using LanbeVio.DataTypes;
using DevExpress.Office.Utils;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraRichEdit.API.Native;

namespace LanbeVio.AvaText.DevX;

public class DevXHelper
{
	/// <summary>
	///     Takes the ParsingParameters of a Document and applies them to the paragraph in docx
	/// </summary>
	/// <param name="document">Document to be changed</param>
	/// <param name="isTable">Is the paragraph part of a table</param>
	/// <param name="listLevel">Which level in a number list has the paragraph</param>
	/// <param name="listIndex">Index of the numbering list </param>
	/// <param name="par">Paragraph to change</param>
	/// <param name="ppDevX">Parsing parameters </param>
	public static void SetParagraphFormat(Document document, bool isTable, int listLevel, int listIndex,
	 int listEntries,
	 Paragraph par, ParseParamsDevX ppDevX, int outlinelevel)
	{
		// The outline level is set first, regardless of whether the paragraph is a list entry, a
		// table cell or plain text.
		par.OutlineLevel = outlinelevel;
		var spacing = ppDevX.SpacingParagraph;
		// A paragraph counts as a list entry only when both the level and the list index are set;
		// otherwise it loses all numbering and its indent is reset to zero.
		if(listLevel >= 0 && listIndex > -1)
		{
			spacing = ppDevX.SpacingParagraphList;
			// Reads the indent of the target list level so that a paragraph keeps the list's
			// indentation even when it is detached from the list below.
			var  leftIndent = document.NumberingLists[listIndex].Levels[listLevel].ParagraphProperties.LeftIndent;
			var level      = document.NumberingLists[listIndex].Levels[listLevel];

			//This fixes an issue when a mixture of CrbunkPlaintext and HTML text is pasted into a document, the numbers would override each other
			if(listEntries > 0)
			{
				// With existing entries the paragraph leaves the list but keeps the level's
				// indent, so it looks aligned without adding numbering of its own.
				par.ListIndex = -1;
				par.ListLevel = 0;
				if(leftIndent != null) par.LeftIndent = (float) leftIndent;
			}
			else
			{
				par.ListIndex = listIndex;
				par.ListLevel = listLevel;
				if(leftIndent != null) par.LeftIndent = (float) leftIndent;

				//Points do not exist in word, so we have to redifine the character. After that the list should be a general bullet list
				if(level.NumberingFormat == NumberingFormat.Bullet) level.DisplayFormatString = "•";
			}
		}
		else
		{
			if(isTable) spacing = ppDevX.SpacingParagraphTable;

			par.ListIndex = -1;
			par.ListLevel = 0;
			par.LeftIndent = 0;
		}

		var pProperties = document.BeginUpdateParagraphs(par.Range);
		// Spacing is given in points and converted to document units; before and after always get
		// the same value.
		pProperties.SpacingAfter = pProperties.SpacingBefore = Units.PointsToDocumentsF(spacing);
		pProperties.Alignment = ParagraphAlignment.Left;
		pProperties.Style.FontSize = ppDevX.Pfo.Font.FontValue.SizeInPoints;
		// Justify is set on the paragraph itself after Alignment Left was set on the update range,
		// and only for paragraphs outside a list.
		if(listLevel == -1 && ppDevX.JustifyText) par.Alignment = ParagraphAlignment.Justify;

		document.EndUpdateParagraphs(pProperties);

		var cProperties = document.BeginUpdateCharacters(par.Range);
		cProperties.FontSize = ppDevX.Pfo.Font.FontValue.SizeInPoints;
		document.EndUpdateCharacters(cProperties);
	}

	/// <summary>
	/// Turns the paragraph into a thin spacer: the font is 1 pt and half the spacing goes above and
	/// half below, e.g. 6 points gives 3 points on each side.
	/// </summary>
	public static void SetParagraphFormtSpacing(Document document, Paragraph par, float spacing)
	{
		var pProperties = document.BeginUpdateParagraphs(par.Range);
		pProperties.LineSpacingType = ParagraphLineSpacing.Single;
		pProperties.SpacingBefore = pProperties.SpacingAfter = Units.PointsToDocumentsF(spacing) / 2;
		pProperties.Style.FontSize = 1;
		par.ListIndex = -1;
		document.EndUpdateParagraphs(pProperties);

		var cProperties = document.BeginUpdateCharacters(par.Range);
		cProperties.FontSize = 1;
		document.EndUpdateCharacters(cProperties);
	}
}
