// Stands in for DevExpress (DevExpress.XtraRichEdit.UI, .Design, .Forms.Design): the ribbon items,
// groups and pages of the rich text editor. The bar controller runs the items that format text,
// paragraphs and the clipboard on its editor; the others are shown without an action.
using DevExpress.Office.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit.UI
{
	/// <summary>An item of the editor's ribbon; Run does its work on the editor.</summary>
	public abstract class RichEditBarItemBase : BarCheckItem
	{
		public DevExpress.XtraEditors.Repository.RepositoryItem Edit { get; set; }
		public object EditValue { get; set; }
		public int EditWidth { get; set; }
		public RibbonGallery Gallery { get; } = new RibbonGallery();
		public object CurrentItem { get; set; }
		public BarItemLink DeleteItemLink { get; set; }
		public BarItemLink ModifyItemLink { get; set; }
		public BarItemLink NewItemLink { get; set; }
		public PopupMenu PopupGallery { get; set; }
		/// <summary>
		/// Items that do not override Run do nothing when clicked in this stub, unlike DevExpress,
		/// where each ribbon item runs its own editor command or opens its dialog.
		/// </summary>
		internal virtual void Run(RichEditControl c) { }

		protected static void Chars(RichEditControl c, Action<CharacterProperties> change)
		{
			Document d = c.Document;
			CharacterProperties p = d.BeginUpdateCharacters(d.Selection);
			change(p);
			d.EndUpdateCharacters(p);
		}

		protected static void Paras(RichEditControl c, Action<ParagraphProperties> change)
		{
			Document d = c.Document;
			ParagraphProperties p = d.BeginUpdateParagraphs(d.Selection);
			change(p);
			d.EndUpdateParagraphs(p);
		}

		protected static void ChangeCase(RichEditControl c, Func<string, string> change)
		{
			Document d = c.Document;
			DocumentRange sel = d.Selection;
			if (sel.Length == 0) return;
			string text = d.GetText(sel);
			for (int i = 0; i < text.Length; i++)
			{
				string changed = change(text[i].ToString());
				if (changed != text[i].ToString() && changed.Length == 1) d.Replace(d.CreateRange(sel.Start.ToInt() + i, 1), changed);
			}
			d.Selection = sel;
		}

		protected static void InsertPicture(RichEditControl c)
		{
			using var dlg = new OpenFileDialog { Filter = "Bilder|*.png;*.jpg;*.jpeg;*.bmp;*.gif" };
			if (dlg.ShowDialog() == DialogResult.OK) c.Document.Images.Insert(c.Document.CaretPosition, Image.FromFile(dlg.FileName));
		}
	}

	/// <summary>Connects the ribbon items to the editor.</summary>
	public class RichEditBarController : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public RichEditBarController() { BarItems = new ControllerItems(this); }
		public RichEditControl Control { get; set; }
		public ControllerItems BarItems { get; }

		public class ControllerItems : List<BarItem>
		{
			readonly RichEditBarController _owner;
			internal ControllerItems(RichEditBarController owner) { _owner = owner; }
			public new void Add(BarItem item)
			{
				base.Add(item);
				if (item is RichEditBarItemBase r) r.ItemClick += (s, e) => { if (_owner.Control != null) r.Run(_owner.Control); };
			}
		}
	}

	public class AddSpacingAfterParagraphItem : RichEditBarItemBase { public AddSpacingAfterParagraphItem() { Caption = "Add Spacing After Paragraph"; } }
	public class AddSpacingBeforeParagraphItem : RichEditBarItemBase { public AddSpacingBeforeParagraphItem() { Caption = "Add Spacing Before Paragraph"; } }
	/// <summary>
	/// Each character goes through ToTitleCase on its own, so every selected letter becomes upper
	/// case here, unlike DevExpress, which capitalizes only the first letter of each word.
	/// </summary>
	public class CapitalizeEachWordCaseItem : RichEditBarItemBase { public CapitalizeEachWordCaseItem() { Caption = "Capitalize Each Word Case"; } internal override void Run(RichEditControl c) => ChangeCase(c, s => System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(s.ToLower())); }
	public class ChangeFontBackColorItem : RichEditBarItemBase { public ChangeFontBackColorItem() { Caption = "Change Font Back Color"; } }
	public class ChangeFontColorItem : RichEditBarItemBase { public ChangeFontColorItem() { Caption = "Change Font Color"; } }
	public class ChangeFontNameItem : RichEditBarItemBase { public ChangeFontNameItem() { Caption = "Change Font Name"; } }
	public class ChangeFontSizeItem : RichEditBarItemBase { public ChangeFontSizeItem() { Caption = "Change Font Size"; } }
	public class ChangeParagraphBackColorItem : RichEditBarItemBase { public ChangeParagraphBackColorItem() { Caption = "Change Paragraph Back Color"; } }
	public class ChangeParagraphLineSpacingItem : RichEditBarItemBase { public ChangeParagraphLineSpacingItem() { Caption = "Change Paragraph Line Spacing"; } }
	public class ChangeTableBorderColorItem : RichEditBarItemBase { public ChangeTableBorderColorItem() { Caption = "Change Table Border Color"; } }
	public class ChangeTableBorderLineStyleItem : RichEditBarItemBase { public ChangeTableBorderLineStyleItem() { Caption = "Change Table Border Line Style"; } }
	public class ChangeTableBorderLineWeightItem : RichEditBarItemBase { public ChangeTableBorderLineWeightItem() { Caption = "Change Table Border Line Weight"; } }
	public class ChangeTableBordersItem : RichEditBarItemBase { public ChangeTableBordersItem() { Caption = "Change Table Borders"; } }
	public class ChangeTableCellsShadingItem : RichEditBarItemBase { public ChangeTableCellsShadingItem() { Caption = "Change Table Cells Shading"; } }
	public class ChangeTextCaseItem : RichEditBarItemBase { public ChangeTextCaseItem() { Caption = "Change Text Case"; } }
	/// <summary>
	/// Only bold, italic, underline, strikeout, superscript and subscript are reset here, unlike
	/// DevExpress, which also resets the font name, size and colors.
	/// </summary>
	public class ClearFormattingItem : RichEditBarItemBase { public ClearFormattingItem() { Caption = "Clear Formatting"; } internal override void Run(RichEditControl c) => Chars(c, p => { p.Bold = false; p.Italic = false; p.Underline = UnderlineType.None; p.Strikeout = StrikeoutType.None; p.Superscript = false; p.Subscript = false; }); }
	public class ClipboardRibbonPageGroup : RibbonPageGroup { }
	public class CopyItem : RichEditBarItemBase { public CopyItem() { Caption = "Copy"; } internal override void Run(RichEditControl c) => c.CopySelection(); }
	public class CutItem : RichEditBarItemBase { public CutItem() { Caption = "Cut"; } internal override void Run(RichEditControl c) => c.CutSelection(); }
	public class DecreaseIndentItem : RichEditBarItemBase { public DecreaseIndentItem() { Caption = "Decrease Indent"; } internal override void Run(RichEditControl c) => Paras(c, p => p.LeftIndent = Math.Max(0f, (p.LeftIndent ?? 0f) - Units.FromDocuments(150f, c.Document.Unit))); }
	public class DeleteTableColumnsItem : RichEditBarItemBase { public DeleteTableColumnsItem() { Caption = "Delete Table Columns"; } }
	public class DeleteTableElementsItem : RichEditBarItemBase { public DeleteTableElementsItem() { Caption = "Delete Table Elements"; } }
	public class DeleteTableItem : RichEditBarItemBase { public DeleteTableItem() { Caption = "Delete Table"; } }
	public class DeleteTableRowsItem : RichEditBarItemBase { public DeleteTableRowsItem() { Caption = "Delete Table Rows"; } }
	public class EditPageFooterItem : RichEditBarItemBase { public EditPageFooterItem() { Caption = "Edit Page Footer"; } }
	public class EditPageHeaderItem : RichEditBarItemBase { public EditPageHeaderItem() { Caption = "Edit Page Header"; } }
	public class EditingRibbonPageGroup : RibbonPageGroup { }
	public class FindItem : RichEditBarItemBase { public FindItem() { Caption = "Find"; } }
	public class FontRibbonPageGroup : RibbonPageGroup { }
	public class FontSizeDecreaseItem : RichEditBarItemBase { public FontSizeDecreaseItem() { Caption = "Font Size Decrease"; } internal override void Run(RichEditControl c) => Chars(c, p => p.FontSize = Math.Max(1f, (p.FontSize ?? 10f) - 1f)); }
	public class FontSizeIncreaseItem : RichEditBarItemBase { public FontSizeIncreaseItem() { Caption = "Font Size Increase"; } internal override void Run(RichEditControl c) => Chars(c, p => p.FontSize = (p.FontSize ?? 10f) + 1f); }
	public class GalleryChangeStyleItem : RichEditBarItemBase { public GalleryChangeStyleItem() { Caption = "Gallery Change Style"; } }
	public class GalleryChangeTableStyleItem : RichEditBarItemBase { public GalleryChangeTableStyleItem() { Caption = "Gallery Change Table Style"; } }
	public class HeaderFooterRibbonPageGroup : RibbonPageGroup { }
	public class HomeRibbonPage : RibbonPage { }
	public class IllustrationsRibbonPageGroup : RibbonPageGroup { }
	public class IncreaseIndentItem : RichEditBarItemBase { public IncreaseIndentItem() { Caption = "Increase Indent"; } internal override void Run(RichEditControl c) => Paras(c, p => p.LeftIndent = (p.LeftIndent ?? 0f) + Units.FromDocuments(150f, c.Document.Unit)); }
	public class InsertBookmarkItem : RichEditBarItemBase { public InsertBookmarkItem() { Caption = "Insert Bookmark"; } }
	public class InsertFloatingPictureItem : RichEditBarItemBase { public InsertFloatingPictureItem() { Caption = "Insert Floating Picture"; } }
	public class InsertHyperlinkItem : RichEditBarItemBase { public InsertHyperlinkItem() { Caption = "Insert Hyperlink"; } }
	public class InsertPageBreakItem2 : RichEditBarItemBase { public InsertPageBreakItem2() { Caption = "Insert Page Break"; } }
	public class InsertPageCountItem : RichEditBarItemBase { public InsertPageCountItem() { Caption = "Insert Page Count"; } }
	public class InsertPageNumberItem : RichEditBarItemBase { public InsertPageNumberItem() { Caption = "Insert Page Number"; } }
	public class InsertPictureItem : RichEditBarItemBase { public InsertPictureItem() { Caption = "Insert Picture"; } internal override void Run(RichEditControl c) => InsertPicture(c); }
	public class InsertRibbonPage : RibbonPage { }
	public class InsertSymbolItem : RichEditBarItemBase { public InsertSymbolItem() { Caption = "Insert Symbol"; } internal override void Run(RichEditControl c) => c.ShowSymbolForm(); }
	public class InsertTableColumnToLeftItem : RichEditBarItemBase { public InsertTableColumnToLeftItem() { Caption = "Insert Table Column To Left"; } }
	public class InsertTableColumnToRightItem : RichEditBarItemBase { public InsertTableColumnToRightItem() { Caption = "Insert Table Column To Right"; } }
	/// <summary>
	/// A 2 by 2 table is inserted at the caret without asking, unlike DevExpress, where the user
	/// picks the size of the table before it is inserted.
	/// </summary>
	public class InsertTableItem : RichEditBarItemBase { public InsertTableItem() { Caption = "Insert Table"; } internal override void Run(RichEditControl c) => c.Document.Tables.Create(c.Document.CaretPosition, 2, 2); }
	public class InsertTableRowAboveItem : RichEditBarItemBase { public InsertTableRowAboveItem() { Caption = "Insert Table Row Above"; } }
	public class InsertTableRowBelowItem : RichEditBarItemBase { public InsertTableRowBelowItem() { Caption = "Insert Table Row Below"; } }
	public class InsertTextBoxItem : RichEditBarItemBase { public InsertTextBoxItem() { Caption = "Insert Text Box"; } }
	public class LinksRibbonPageGroup : RibbonPageGroup { }
	public class MakeTextLowerCaseItem : RichEditBarItemBase { public MakeTextLowerCaseItem() { Caption = "Make Text Lower Case"; } internal override void Run(RichEditControl c) => ChangeCase(c, s => s.ToLower()); }
	public class MakeTextUpperCaseItem : RichEditBarItemBase { public MakeTextUpperCaseItem() { Caption = "Make Text Upper Case"; } internal override void Run(RichEditControl c) => ChangeCase(c, s => s.ToUpper()); }
	public class MergeTableCellsItem : RichEditBarItemBase { public MergeTableCellsItem() { Caption = "Merge Table Cells"; } }
	public class PagesRibbonPageGroup : RibbonPageGroup { }
	public class ParagraphRibbonPageGroup : RibbonPageGroup { }
	public class PasteItem : RichEditBarItemBase { public PasteItem() { Caption = "Paste"; } internal override void Run(RichEditControl c) => c.PasteSelection(); }
	/// <summary>
	/// This pastes exactly as PasteItem does, unlike DevExpress, which opens the Paste Special
	/// dialog to pick a format first.
	/// </summary>
	public class PasteSpecialItem : RichEditBarItemBase { public PasteSpecialItem() { Caption = "Paste Special"; } internal override void Run(RichEditControl c) => c.PasteSelection(); }
	public class RemoveSpacingAfterParagraphItem : RichEditBarItemBase { public RemoveSpacingAfterParagraphItem() { Caption = "Remove Spacing After Paragraph"; } }
	public class RemoveSpacingBeforeParagraphItem : RichEditBarItemBase { public RemoveSpacingBeforeParagraphItem() { Caption = "Remove Spacing Before Paragraph"; } }
	public class ReplaceItem : RichEditBarItemBase { public ReplaceItem() { Caption = "Replace"; } }
	public class ResetTableCellsAllBordersItem : RichEditBarItemBase { public ResetTableCellsAllBordersItem() { Caption = "Reset Table Cells All Borders"; } }
	public class SelectTableCellItem : RichEditBarItemBase { public SelectTableCellItem() { Caption = "Select Table Cell"; } }
	public class SelectTableColumnItem : RichEditBarItemBase { public SelectTableColumnItem() { Caption = "Select Table Column"; } }
	public class SelectTableElementsItem : RichEditBarItemBase { public SelectTableElementsItem() { Caption = "Select Table Elements"; } }
	public class SelectTableItem : RichEditBarItemBase { public SelectTableItem() { Caption = "Select Table"; } }
	public class SelectTableRowItem : RichEditBarItemBase { public SelectTableRowItem() { Caption = "Select Table Row"; } }
	public class SetDoubleParagraphSpacingItem : RichEditBarItemBase { public SetDoubleParagraphSpacingItem() { Caption = "Set Double Paragraph Spacing"; } }
	public class SetSesquialteralParagraphSpacingItem : RichEditBarItemBase { public SetSesquialteralParagraphSpacingItem() { Caption = "Set Sesquialteral Paragraph Spacing"; } }
	public class SetSingleParagraphSpacingItem : RichEditBarItemBase { public SetSingleParagraphSpacingItem() { Caption = "Set Single Paragraph Spacing"; } }
	public class ShowDeleteTableCellsFormItem : RichEditBarItemBase { public ShowDeleteTableCellsFormItem() { Caption = "Show Delete Table Cells Form"; } }
	public class ShowLineSpacingFormItem : RichEditBarItemBase { public ShowLineSpacingFormItem() { Caption = "Show Line Spacing Form"; } }
	public class ShowSplitTableCellsForm : RichEditBarItemBase { public ShowSplitTableCellsForm() { Caption = "Show Split Table Cells Form"; } }
	public class ShowTableOptionsFormItem : RichEditBarItemBase { public ShowTableOptionsFormItem() { Caption = "Show Table Options Form"; } }
	public class ShowTablePropertiesFormItem : RichEditBarItemBase { public ShowTablePropertiesFormItem() { Caption = "Show Table Properties Form"; } }
	public class SplitTableItem : RichEditBarItemBase { public SplitTableItem() { Caption = "Split Table"; } }
	public class StylesRibbonPageGroup : RibbonPageGroup { }
	public class SymbolsRibbonPageGroup : RibbonPageGroup { }
	public class TableAlignmentRibbonPageGroup : RibbonPageGroup { }
	public class TableCellSizeRibbonPageGroup : RibbonPageGroup { }
	public class TableDesignRibbonPage : RibbonPage { }
	public class TableDrawBordersRibbonPageGroup : RibbonPageGroup { }
	public class TableLayoutRibbonPage : RibbonPage { }
	public class TableMergeRibbonPageGroup : RibbonPageGroup { }
	public class TableRowsAndColumnsRibbonPageGroup : RibbonPageGroup { }
	public class TableStyleOptionsRibbonPageGroup : RibbonPageGroup { }
	public class TableStylesRibbonPageGroup : RibbonPageGroup { }
	public class TableTableRibbonPageGroup : RibbonPageGroup { }
	public class TableToolsRibbonPageCategory : RibbonPageCategory { public RichEditControl Control { get; set; } }
	public class TablesRibbonPageGroup : RibbonPageGroup { }
	public class TextRibbonPageGroup : RibbonPageGroup { }
	public class ToggleBandedColumnsItem : RichEditBarItemBase { public ToggleBandedColumnsItem() { Caption = "Toggle Banded Columns"; } }
	public class ToggleBandedRowsItem : RichEditBarItemBase { public ToggleBandedRowsItem() { Caption = "Toggle Banded Rows"; } }
	public class ToggleBulletedListItem : RichEditBarItemBase { public ToggleBulletedListItem() { Caption = "Toggle Bulleted List"; } }
	public class ToggleFirstColumnItem : RichEditBarItemBase { public ToggleFirstColumnItem() { Caption = "Toggle First Column"; } }
	public class ToggleFirstRowItem : RichEditBarItemBase { public ToggleFirstRowItem() { Caption = "Toggle First Row"; } }
	public class ToggleFontBoldItem : RichEditBarItemBase { public ToggleFontBoldItem() { Caption = "Toggle Font Bold"; } internal override void Run(RichEditControl c) => Chars(c, p => p.Bold = !(p.Bold ?? false)); }
	/// <summary>
	/// This toggles single strikeout, the same as ToggleFontStrikeoutItem, unlike DevExpress, which
	/// applies double strikeout.
	/// </summary>
	public class ToggleFontDoubleStrikeoutItem : RichEditBarItemBase { public ToggleFontDoubleStrikeoutItem() { Caption = "Toggle Font Double Strikeout"; } internal override void Run(RichEditControl c) => Chars(c, p => p.Strikeout = p.Strikeout == StrikeoutType.Single ? StrikeoutType.None : StrikeoutType.Single); }
	/// <summary>
	/// This toggles single underline, the same as ToggleFontUnderlineItem, unlike DevExpress, which
	/// applies double underline.
	/// </summary>
	public class ToggleFontDoubleUnderlineItem : RichEditBarItemBase { public ToggleFontDoubleUnderlineItem() { Caption = "Toggle Font Double Underline"; } internal override void Run(RichEditControl c) => Chars(c, p => p.Underline = p.Underline == UnderlineType.Single ? UnderlineType.None : UnderlineType.Single); }
	public class ToggleFontItalicItem : RichEditBarItemBase { public ToggleFontItalicItem() { Caption = "Toggle Font Italic"; } internal override void Run(RichEditControl c) => Chars(c, p => p.Italic = !(p.Italic ?? false)); }
	public class ToggleFontStrikeoutItem : RichEditBarItemBase { public ToggleFontStrikeoutItem() { Caption = "Toggle Font Strikeout"; } internal override void Run(RichEditControl c) => Chars(c, p => p.Strikeout = p.Strikeout == StrikeoutType.Single ? StrikeoutType.None : StrikeoutType.Single); }
	public class ToggleFontSubscriptItem : RichEditBarItemBase { public ToggleFontSubscriptItem() { Caption = "Toggle Font Subscript"; } internal override void Run(RichEditControl c) => Chars(c, p => p.Subscript = !(p.Subscript ?? false)); }
	public class ToggleFontSuperscriptItem : RichEditBarItemBase { public ToggleFontSuperscriptItem() { Caption = "Toggle Font Superscript"; } internal override void Run(RichEditControl c) => Chars(c, p => p.Superscript = !(p.Superscript ?? false)); }
	public class ToggleFontUnderlineItem : RichEditBarItemBase { public ToggleFontUnderlineItem() { Caption = "Toggle Font Underline"; } internal override void Run(RichEditControl c) => Chars(c, p => p.Underline = p.Underline == UnderlineType.Single ? UnderlineType.None : UnderlineType.Single); }
	public class ToggleLastColumnItem : RichEditBarItemBase { public ToggleLastColumnItem() { Caption = "Toggle Last Column"; } }
	public class ToggleLastRowItem : RichEditBarItemBase { public ToggleLastRowItem() { Caption = "Toggle Last Row"; } }
	public class ToggleMultiLevelListItem : RichEditBarItemBase { public ToggleMultiLevelListItem() { Caption = "Toggle Multi Level List"; } }
	public class ToggleNumberingListItem : RichEditBarItemBase { public ToggleNumberingListItem() { Caption = "Toggle Numbering List"; } }
	public class ToggleParagraphAlignmentCenterItem : RichEditBarItemBase { public ToggleParagraphAlignmentCenterItem() { Caption = "Toggle Paragraph Alignment Center"; } internal override void Run(RichEditControl c) => Paras(c, p => p.Alignment = ParagraphAlignment.Center); }
	public class ToggleParagraphAlignmentJustifyItem : RichEditBarItemBase { public ToggleParagraphAlignmentJustifyItem() { Caption = "Toggle Paragraph Alignment Justify"; } internal override void Run(RichEditControl c) => Paras(c, p => p.Alignment = ParagraphAlignment.Justify); }
	public class ToggleParagraphAlignmentLeftItem : RichEditBarItemBase { public ToggleParagraphAlignmentLeftItem() { Caption = "Toggle Paragraph Alignment Left"; } internal override void Run(RichEditControl c) => Paras(c, p => p.Alignment = ParagraphAlignment.Left); }
	public class ToggleParagraphAlignmentRightItem : RichEditBarItemBase { public ToggleParagraphAlignmentRightItem() { Caption = "Toggle Paragraph Alignment Right"; } internal override void Run(RichEditControl c) => Paras(c, p => p.Alignment = ParagraphAlignment.Right); }
	public class ToggleShowTableGridLinesItem : RichEditBarItemBase { public ToggleShowTableGridLinesItem() { Caption = "Toggle Show Table Grid Lines"; } }
	public class ToggleShowWhitespaceItem : RichEditBarItemBase { public ToggleShowWhitespaceItem() { Caption = "Toggle Show Whitespace"; } }
	public class ToggleTableAutoFitContentsItem : RichEditBarItemBase { public ToggleTableAutoFitContentsItem() { Caption = "Toggle Table Auto Fit Contents"; } }
	public class ToggleTableAutoFitItem : RichEditBarItemBase { public ToggleTableAutoFitItem() { Caption = "Toggle Table Auto Fit"; } }
	public class ToggleTableAutoFitWindowItem : RichEditBarItemBase { public ToggleTableAutoFitWindowItem() { Caption = "Toggle Table Auto Fit Window"; } }
	public class ToggleTableCellsAllBordersItem : RichEditBarItemBase { public ToggleTableCellsAllBordersItem() { Caption = "Toggle Table Cells All Borders"; } }
	public class ToggleTableCellsBottomBorderItem : RichEditBarItemBase { public ToggleTableCellsBottomBorderItem() { Caption = "Toggle Table Cells Bottom Border"; } }
	public class ToggleTableCellsBottomCenterAlignmentItem : RichEditBarItemBase { public ToggleTableCellsBottomCenterAlignmentItem() { Caption = "Toggle Table Cells Bottom Center Alignment"; } }
	public class ToggleTableCellsBottomLeftAlignmentItem : RichEditBarItemBase { public ToggleTableCellsBottomLeftAlignmentItem() { Caption = "Toggle Table Cells Bottom Left Alignment"; } }
	public class ToggleTableCellsBottomRightAlignmentItem : RichEditBarItemBase { public ToggleTableCellsBottomRightAlignmentItem() { Caption = "Toggle Table Cells Bottom Right Alignment"; } }
	public class ToggleTableCellsInsideBorderItem : RichEditBarItemBase { public ToggleTableCellsInsideBorderItem() { Caption = "Toggle Table Cells Inside Border"; } }
	public class ToggleTableCellsInsideHorizontalBorderItem : RichEditBarItemBase { public ToggleTableCellsInsideHorizontalBorderItem() { Caption = "Toggle Table Cells Inside Horizontal Border"; } }
	public class ToggleTableCellsInsideVerticalBorderItem : RichEditBarItemBase { public ToggleTableCellsInsideVerticalBorderItem() { Caption = "Toggle Table Cells Inside Vertical Border"; } }
	public class ToggleTableCellsLeftBorderItem : RichEditBarItemBase { public ToggleTableCellsLeftBorderItem() { Caption = "Toggle Table Cells Left Border"; } }
	public class ToggleTableCellsMiddleCenterAlignmentItem : RichEditBarItemBase { public ToggleTableCellsMiddleCenterAlignmentItem() { Caption = "Toggle Table Cells Middle Center Alignment"; } }
	public class ToggleTableCellsMiddleLeftAlignmentItem : RichEditBarItemBase { public ToggleTableCellsMiddleLeftAlignmentItem() { Caption = "Toggle Table Cells Middle Left Alignment"; } }
	public class ToggleTableCellsMiddleRightAlignmentItem : RichEditBarItemBase { public ToggleTableCellsMiddleRightAlignmentItem() { Caption = "Toggle Table Cells Middle Right Alignment"; } }
	public class ToggleTableCellsOutsideBorderItem : RichEditBarItemBase { public ToggleTableCellsOutsideBorderItem() { Caption = "Toggle Table Cells Outside Border"; } }
	public class ToggleTableCellsRightBorderItem : RichEditBarItemBase { public ToggleTableCellsRightBorderItem() { Caption = "Toggle Table Cells Right Border"; } }
	public class ToggleTableCellsTopBorderItem : RichEditBarItemBase { public ToggleTableCellsTopBorderItem() { Caption = "Toggle Table Cells Top Border"; } }
	public class ToggleTableCellsTopCenterAlignmentItem : RichEditBarItemBase { public ToggleTableCellsTopCenterAlignmentItem() { Caption = "Toggle Table Cells Top Center Alignment"; } }
	public class ToggleTableCellsTopLeftAlignmentItem : RichEditBarItemBase { public ToggleTableCellsTopLeftAlignmentItem() { Caption = "Toggle Table Cells Top Left Alignment"; } }
	public class ToggleTableCellsTopRightAlignmentItem : RichEditBarItemBase { public ToggleTableCellsTopRightAlignmentItem() { Caption = "Toggle Table Cells Top Right Alignment"; } }
	public class ToggleTableFixedColumnWidthItem : RichEditBarItemBase { public ToggleTableFixedColumnWidthItem() { Caption = "Toggle Table Fixed Column Width"; } }
	public class ToggleTextCaseItem : RichEditBarItemBase { public ToggleTextCaseItem() { Caption = "Toggle Text Case"; } }
}

namespace DevExpress.XtraRichEdit.Design
{
	public class RepositoryItemRichEditFontSizeEdit : DevExpress.XtraEditors.Repository.RepositoryItemComboBox { public RichEditControl Control { get; set; } }
}

namespace DevExpress.XtraRichEdit.Forms.Design
{
	public class RepositoryItemBorderLineStyle : DevExpress.XtraEditors.Repository.RepositoryItemComboBox { public RichEditControl Control { get; set; } }
	public class RepositoryItemBorderLineWeight : DevExpress.XtraEditors.Repository.RepositoryItemComboBox { public RichEditControl Control { get; set; } }
}
