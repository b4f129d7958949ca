/*
 * Supplies an abstract DevExpress rich-edit document visitor whose handlers for every element type
 * in IDocumentVisitor do nothing, so a subclass overrides only the Visit overloads for the
 * elements it needs and silently skips the rest.
 */
namespace LanbeVio.AvaText.DevX;

using DevExpress.XtraRichEdit.API.Native;

/// <summary>
/// Abstract even though it has no abstract members, so it is only usable through a derived visitor;
/// each overload stays virtual so that overrides are reached through the interface.
/// </summary>
public abstract class ParentVisitor : IDocumentVisitor {
	#region IDocumentVisitor Members

	public virtual void Visit(DocumentBookmarkEnd bookmarkEnd) { }

	public virtual void Visit(DocumentBookmarkStart bookmarkStart) { }

	public virtual void Visit(DocumentCommentEnd commentEnd) { }

	public virtual void Visit(DocumentCommentStart commentStart) { }

	public virtual void Visit(DocumentFieldCodeEnd fieldCodeEnd) { }

	public virtual void Visit(DocumentFieldCodeStart fieldCodeStart) { }

	public virtual void Visit(DocumentFieldResultEnd fieldResultEnd) { }

	public virtual void Visit(DocumentHyperlinkStart hyperlinkStart) { }

	public virtual void Visit(DocumentHyperlinkEnd hyperlinkEnd) { }

	public virtual void Visit(DocumentInlinePicture inlinePicture) { }

	/// <summary>
	/// Paragraph start and end arrive as separate calls, so a subclass that tracks paragraph state
	/// must override both.
	/// </summary>
	public virtual void Visit(DocumentParagraphEnd paragraphEnd) { }

	public virtual void Visit(DocumentParagraphStart paragraphStart) { }

	public virtual void Visit(DocumentPicture picture) { }

	public virtual void Visit(DocumentRangePermissionEnd rangePermissionEnd) { }

	public virtual void Visit(DocumentRangePermissionStart rangePermissionStart) { }

	public virtual void Visit(DocumentSectionEnd sectionEnd) { }

	public virtual void Visit(DocumentSectionStart sectionStart) { }

	public virtual void Visit(DocumentTableCellBorder cellBorder) { }

	public virtual void Visit(DocumentText text) { }

	public virtual void Visit(DocumentTextBox textBox) { }
	/// <summary>
	/// Form check boxes are also visited and ignored by default.
	/// </summary>
	public virtual void Visit(DocumentCheckBox checkBox) { }

	public virtual void Visit(DocumentFootnoteReference footnoteReference) { }

	public virtual void Visit(DocumentEndnoteReference endnoteReference) { }

	public virtual void Visit(DocumentFootnoteEmptyReference footnoteEmptyReference) { }

	public virtual void Visit(DocumentEndnoteEmptyReference endnoteEmptyReference) { }

	public virtual void Visit(DocumentFootnoteCustomMark footnoteCustomMark) { }

	public virtual void Visit(DocumentEndnoteCustomMark endnoteCustomMark) { }

	#endregion
}
