using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit.Forms.Design;
using DevExpress.XtraRichEdit.UI;

namespace WebMessenger;

partial class FormDevXEditor
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDevXEditor));
            GalleryItemGroup galleryItemGroup1 = new GalleryItemGroup();
            GalleryItemGroup galleryItemGroup2 = new GalleryItemGroup();
            DevExpress.XtraRichEdit.Model.BorderInfo borderInfo1 = new DevExpress.XtraRichEdit.Model.BorderInfo();
            DevExpress.XtraBars.Ribbon.ReduceOperation reduceOperation1 = new DevExpress.XtraBars.Ribbon.ReduceOperation();
            this.stylesRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.StylesRibbonPageGroup();
            this.galleryChangeStyleItem2 = new DevExpress.XtraRichEdit.UI.GalleryChangeStyleItem();
            this.tableToolsRibbonPageCategory2 = new DevExpress.XtraRichEdit.UI.TableToolsRibbonPageCategory();
            this.tableDesignRibbonPage2 = new DevExpress.XtraRichEdit.UI.TableDesignRibbonPage();
            this.tableStyleOptionsRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.TableStyleOptionsRibbonPageGroup();
            this.tableStylesRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.TableStylesRibbonPageGroup();
            this.tableDrawBordersRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.TableDrawBordersRibbonPageGroup();
            this.tableLayoutRibbonPage2 = new DevExpress.XtraRichEdit.UI.TableLayoutRibbonPage();
            this.tableTableRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.TableTableRibbonPageGroup();
            this.tableRowsAndColumnsRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.TableRowsAndColumnsRibbonPageGroup();
            this.tableMergeRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.TableMergeRibbonPageGroup();
            this.tableCellSizeRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.TableCellSizeRibbonPageGroup();
            this.tableAlignmentRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.TableAlignmentRibbonPageGroup();
            this.homeRibbonPage2 = new DevExpress.XtraRichEdit.UI.HomeRibbonPage();
            this.clipboardRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.ClipboardRibbonPageGroup();
            this.fontRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.FontRibbonPageGroup();
            this.paragraphRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.ParagraphRibbonPageGroup();
            this.editingRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.EditingRibbonPageGroup();
            this.insertRibbonPage2 = new DevExpress.XtraRichEdit.UI.InsertRibbonPage();
            this.pagesRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.PagesRibbonPageGroup();
            this.tablesRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.TablesRibbonPageGroup();
            this.illustrationsRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.IllustrationsRibbonPageGroup();
            this.linksRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.LinksRibbonPageGroup();
            this.headerFooterRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.HeaderFooterRibbonPageGroup();
            this.textRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.TextRibbonPageGroup();
            this.symbolsRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.SymbolsRibbonPageGroup();
            this.richEditBarController2 = new DevExpress.XtraRichEdit.UI.RichEditBarController();
            this.richEditControl1 = new LanbeVio.UiControls.RichEdit.AvaRichEditControl();
            this.ribbonControl2 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.pasteItem2 = new DevExpress.XtraRichEdit.UI.PasteItem();
            this.cutItem2 = new DevExpress.XtraRichEdit.UI.CutItem();
            this.copyItem2 = new DevExpress.XtraRichEdit.UI.CopyItem();
            this.pasteSpecialItem2 = new DevExpress.XtraRichEdit.UI.PasteSpecialItem();
            this.barButtonGroup8 = new DevExpress.XtraBars.BarButtonGroup();
            this.changeFontNameItem2 = new DevExpress.XtraRichEdit.UI.ChangeFontNameItem();
            this.repositoryItemFontEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
            this.changeFontSizeItem2 = new DevExpress.XtraRichEdit.UI.ChangeFontSizeItem();
            this.repositoryItemRichEditFontSizeEdit2 = new DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit();
            this.fontSizeIncreaseItem2 = new DevExpress.XtraRichEdit.UI.FontSizeIncreaseItem();
            this.fontSizeDecreaseItem2 = new DevExpress.XtraRichEdit.UI.FontSizeDecreaseItem();
            this.barButtonGroup9 = new DevExpress.XtraBars.BarButtonGroup();
            this.toggleFontBoldItem2 = new DevExpress.XtraRichEdit.UI.ToggleFontBoldItem();
            this.toggleFontItalicItem2 = new DevExpress.XtraRichEdit.UI.ToggleFontItalicItem();
            this.toggleFontUnderlineItem2 = new DevExpress.XtraRichEdit.UI.ToggleFontUnderlineItem();
            this.toggleFontDoubleUnderlineItem2 = new DevExpress.XtraRichEdit.UI.ToggleFontDoubleUnderlineItem();
            this.toggleFontStrikeoutItem2 = new DevExpress.XtraRichEdit.UI.ToggleFontStrikeoutItem();
            this.toggleFontDoubleStrikeoutItem2 = new DevExpress.XtraRichEdit.UI.ToggleFontDoubleStrikeoutItem();
            this.toggleFontSuperscriptItem2 = new DevExpress.XtraRichEdit.UI.ToggleFontSuperscriptItem();
            this.toggleFontSubscriptItem2 = new DevExpress.XtraRichEdit.UI.ToggleFontSubscriptItem();
            this.barButtonGroup10 = new DevExpress.XtraBars.BarButtonGroup();
            this.changeFontColorItem2 = new DevExpress.XtraRichEdit.UI.ChangeFontColorItem();
            this.changeFontBackColorItem2 = new DevExpress.XtraRichEdit.UI.ChangeFontBackColorItem();
            this.changeTextCaseItem2 = new DevExpress.XtraRichEdit.UI.ChangeTextCaseItem();
            this.makeTextUpperCaseItem2 = new DevExpress.XtraRichEdit.UI.MakeTextUpperCaseItem();
            this.makeTextLowerCaseItem2 = new DevExpress.XtraRichEdit.UI.MakeTextLowerCaseItem();
            this.capitalizeEachWordCaseItem2 = new DevExpress.XtraRichEdit.UI.CapitalizeEachWordCaseItem();
            this.toggleTextCaseItem2 = new DevExpress.XtraRichEdit.UI.ToggleTextCaseItem();
            this.clearFormattingItem2 = new DevExpress.XtraRichEdit.UI.ClearFormattingItem();
            this.barButtonGroup11 = new DevExpress.XtraBars.BarButtonGroup();
            this.toggleBulletedListItem2 = new DevExpress.XtraRichEdit.UI.ToggleBulletedListItem();
            this.toggleNumberingListItem2 = new DevExpress.XtraRichEdit.UI.ToggleNumberingListItem();
            this.toggleMultiLevelListItem2 = new DevExpress.XtraRichEdit.UI.ToggleMultiLevelListItem();
            this.barButtonGroup12 = new DevExpress.XtraBars.BarButtonGroup();
            this.decreaseIndentItem2 = new DevExpress.XtraRichEdit.UI.DecreaseIndentItem();
            this.increaseIndentItem2 = new DevExpress.XtraRichEdit.UI.IncreaseIndentItem();
            this.toggleShowWhitespaceItem2 = new DevExpress.XtraRichEdit.UI.ToggleShowWhitespaceItem();
            this.barButtonGroup13 = new DevExpress.XtraBars.BarButtonGroup();
            this.toggleParagraphAlignmentLeftItem2 = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentLeftItem();
            this.toggleParagraphAlignmentCenterItem2 = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentCenterItem();
            this.toggleParagraphAlignmentRightItem2 = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentRightItem();
            this.toggleParagraphAlignmentJustifyItem2 = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentJustifyItem();
            this.barButtonGroup14 = new DevExpress.XtraBars.BarButtonGroup();
            this.changeParagraphLineSpacingItem2 = new DevExpress.XtraRichEdit.UI.ChangeParagraphLineSpacingItem();
            this.setSingleParagraphSpacingItem2 = new DevExpress.XtraRichEdit.UI.SetSingleParagraphSpacingItem();
            this.setSesquialteralParagraphSpacingItem2 = new DevExpress.XtraRichEdit.UI.SetSesquialteralParagraphSpacingItem();
            this.setDoubleParagraphSpacingItem2 = new DevExpress.XtraRichEdit.UI.SetDoubleParagraphSpacingItem();
            this.showLineSpacingFormItem2 = new DevExpress.XtraRichEdit.UI.ShowLineSpacingFormItem();
            this.addSpacingBeforeParagraphItem2 = new DevExpress.XtraRichEdit.UI.AddSpacingBeforeParagraphItem();
            this.removeSpacingBeforeParagraphItem2 = new DevExpress.XtraRichEdit.UI.RemoveSpacingBeforeParagraphItem();
            this.addSpacingAfterParagraphItem2 = new DevExpress.XtraRichEdit.UI.AddSpacingAfterParagraphItem();
            this.removeSpacingAfterParagraphItem2 = new DevExpress.XtraRichEdit.UI.RemoveSpacingAfterParagraphItem();
            this.changeParagraphBackColorItem2 = new DevExpress.XtraRichEdit.UI.ChangeParagraphBackColorItem();
            this.findItem2 = new DevExpress.XtraRichEdit.UI.FindItem();
            this.replaceItem2 = new DevExpress.XtraRichEdit.UI.ReplaceItem();
            this.toggleFirstRowItem2 = new DevExpress.XtraRichEdit.UI.ToggleFirstRowItem();
            this.toggleLastRowItem2 = new DevExpress.XtraRichEdit.UI.ToggleLastRowItem();
            this.toggleBandedRowsItem2 = new DevExpress.XtraRichEdit.UI.ToggleBandedRowsItem();
            this.toggleFirstColumnItem2 = new DevExpress.XtraRichEdit.UI.ToggleFirstColumnItem();
            this.toggleLastColumnItem2 = new DevExpress.XtraRichEdit.UI.ToggleLastColumnItem();
            this.toggleBandedColumnsItem2 = new DevExpress.XtraRichEdit.UI.ToggleBandedColumnsItem();
            this.galleryChangeTableStyleItem2 = new DevExpress.XtraRichEdit.UI.GalleryChangeTableStyleItem();
            this.changeTableBorderLineStyleItem2 = new DevExpress.XtraRichEdit.UI.ChangeTableBorderLineStyleItem();
            this.repositoryItemBorderLineStyle2 = new DevExpress.XtraRichEdit.Forms.Design.RepositoryItemBorderLineStyle();
            this.changeTableBorderLineWeightItem2 = new DevExpress.XtraRichEdit.UI.ChangeTableBorderLineWeightItem();
            this.repositoryItemBorderLineWeight2 = new DevExpress.XtraRichEdit.Forms.Design.RepositoryItemBorderLineWeight();
            this.changeTableBorderColorItem2 = new DevExpress.XtraRichEdit.UI.ChangeTableBorderColorItem();
            this.changeTableBordersItem2 = new DevExpress.XtraRichEdit.UI.ChangeTableBordersItem();
            this.toggleTableCellsBottomBorderItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomBorderItem();
            this.toggleTableCellsTopBorderItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsTopBorderItem();
            this.toggleTableCellsLeftBorderItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsLeftBorderItem();
            this.toggleTableCellsRightBorderItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsRightBorderItem();
            this.resetTableCellsAllBordersItem2 = new DevExpress.XtraRichEdit.UI.ResetTableCellsAllBordersItem();
            this.toggleTableCellsAllBordersItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsAllBordersItem();
            this.toggleTableCellsOutsideBorderItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsOutsideBorderItem();
            this.toggleTableCellsInsideBorderItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideBorderItem();
            this.toggleTableCellsInsideHorizontalBorderItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideHorizontalBorderItem();
            this.toggleTableCellsInsideVerticalBorderItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideVerticalBorderItem();
            this.toggleShowTableGridLinesItem2 = new DevExpress.XtraRichEdit.UI.ToggleShowTableGridLinesItem();
            this.changeTableCellsShadingItem2 = new DevExpress.XtraRichEdit.UI.ChangeTableCellsShadingItem();
            this.selectTableElementsItem2 = new DevExpress.XtraRichEdit.UI.SelectTableElementsItem();
            this.selectTableCellItem2 = new DevExpress.XtraRichEdit.UI.SelectTableCellItem();
            this.selectTableColumnItem2 = new DevExpress.XtraRichEdit.UI.SelectTableColumnItem();
            this.selectTableRowItem2 = new DevExpress.XtraRichEdit.UI.SelectTableRowItem();
            this.selectTableItem2 = new DevExpress.XtraRichEdit.UI.SelectTableItem();
            this.showTablePropertiesFormItem2 = new DevExpress.XtraRichEdit.UI.ShowTablePropertiesFormItem();
            this.deleteTableElementsItem2 = new DevExpress.XtraRichEdit.UI.DeleteTableElementsItem();
            this.showDeleteTableCellsFormItem2 = new DevExpress.XtraRichEdit.UI.ShowDeleteTableCellsFormItem();
            this.deleteTableColumnsItem2 = new DevExpress.XtraRichEdit.UI.DeleteTableColumnsItem();
            this.deleteTableRowsItem2 = new DevExpress.XtraRichEdit.UI.DeleteTableRowsItem();
            this.deleteTableItem2 = new DevExpress.XtraRichEdit.UI.DeleteTableItem();
            this.insertTableRowAboveItem2 = new DevExpress.XtraRichEdit.UI.InsertTableRowAboveItem();
            this.insertTableRowBelowItem2 = new DevExpress.XtraRichEdit.UI.InsertTableRowBelowItem();
            this.insertTableColumnToLeftItem2 = new DevExpress.XtraRichEdit.UI.InsertTableColumnToLeftItem();
            this.insertTableColumnToRightItem2 = new DevExpress.XtraRichEdit.UI.InsertTableColumnToRightItem();
            this.mergeTableCellsItem2 = new DevExpress.XtraRichEdit.UI.MergeTableCellsItem();
            this.showSplitTableCellsForm2 = new DevExpress.XtraRichEdit.UI.ShowSplitTableCellsForm();
            this.splitTableItem2 = new DevExpress.XtraRichEdit.UI.SplitTableItem();
            this.toggleTableAutoFitItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableAutoFitItem();
            this.toggleTableAutoFitContentsItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableAutoFitContentsItem();
            this.toggleTableAutoFitWindowItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableAutoFitWindowItem();
            this.toggleTableFixedColumnWidthItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableFixedColumnWidthItem();
            this.toggleTableCellsTopLeftAlignmentItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsTopLeftAlignmentItem();
            this.toggleTableCellsMiddleLeftAlignmentItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleLeftAlignmentItem();
            this.toggleTableCellsBottomLeftAlignmentItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomLeftAlignmentItem();
            this.toggleTableCellsTopCenterAlignmentItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsTopCenterAlignmentItem();
            this.toggleTableCellsMiddleCenterAlignmentItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleCenterAlignmentItem();
            this.toggleTableCellsBottomCenterAlignmentItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomCenterAlignmentItem();
            this.toggleTableCellsTopRightAlignmentItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsTopRightAlignmentItem();
            this.toggleTableCellsMiddleRightAlignmentItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleRightAlignmentItem();
            this.toggleTableCellsBottomRightAlignmentItem2 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomRightAlignmentItem();
            this.showTableOptionsFormItem2 = new DevExpress.XtraRichEdit.UI.ShowTableOptionsFormItem();
            this.insertPageBreakItem22 = new DevExpress.XtraRichEdit.UI.InsertPageBreakItem2();
            this.insertTableItem2 = new DevExpress.XtraRichEdit.UI.InsertTableItem();
            this.insertPictureItem2 = new DevExpress.XtraRichEdit.UI.InsertPictureItem();
            this.insertFloatingPictureItem2 = new DevExpress.XtraRichEdit.UI.InsertFloatingPictureItem();
            this.insertBookmarkItem2 = new DevExpress.XtraRichEdit.UI.InsertBookmarkItem();
            this.insertHyperlinkItem2 = new DevExpress.XtraRichEdit.UI.InsertHyperlinkItem();
            this.editPageHeaderItem2 = new DevExpress.XtraRichEdit.UI.EditPageHeaderItem();
            this.editPageFooterItem2 = new DevExpress.XtraRichEdit.UI.EditPageFooterItem();
            this.insertPageNumberItem2 = new DevExpress.XtraRichEdit.UI.InsertPageNumberItem();
            this.insertPageCountItem2 = new DevExpress.XtraRichEdit.UI.InsertPageCountItem();
            this.insertTextBoxItem2 = new DevExpress.XtraRichEdit.UI.InsertTextBoxItem();
            this.insertSymbolItem2 = new DevExpress.XtraRichEdit.UI.InsertSymbolItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichEditFontSizeEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBorderLineStyle2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBorderLineWeight2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController2)).BeginInit();
            this.SuspendLayout();
            // 
            // stylesRibbonPageGroup2
            // 
            stylesRibbonPageGroup2.Glyph = ((System.Drawing.Image)(resources.GetObject("stylesRibbonPageGroup2.Glyph")));
            stylesRibbonPageGroup2.ItemLinks.Add(this.galleryChangeStyleItem2);
            stylesRibbonPageGroup2.Name = "stylesRibbonPageGroup2";
            // 
            // galleryChangeStyleItem2
            // 
            this.galleryChangeStyleItem2.Gallery.ColumnCount = 10;
            this.galleryChangeStyleItem2.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1});
            this.galleryChangeStyleItem2.Gallery.ImageSize = new System.Drawing.Size(65, 46);
            this.galleryChangeStyleItem2.Id = 52;
            this.galleryChangeStyleItem2.Name = "galleryChangeStyleItem2";
            // 
            // richEditControl1
            // 
            this.richEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditControl1.Location = new System.Drawing.Point(0, 140);
            this.richEditControl1.MenuManager = this.ribbonControl2;
            this.richEditControl1.Name = "richEditControl1";
            this.richEditControl1.Size = new System.Drawing.Size(839, 486);
            this.richEditControl1.TabIndex = 0;
            // 
            // ribbonControl2
            // 
            this.ribbonControl2.ExpandCollapseItem.Id = 0;
            this.ribbonControl2.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl2.ExpandCollapseItem,
            this.pasteItem2,
            this.cutItem2,
            this.copyItem2,
            this.pasteSpecialItem2,
            this.barButtonGroup8,
            this.changeFontNameItem2,
            this.changeFontSizeItem2,
            this.fontSizeIncreaseItem2,
            this.fontSizeDecreaseItem2,
            this.barButtonGroup9,
            this.toggleFontBoldItem2,
            this.toggleFontItalicItem2,
            this.toggleFontUnderlineItem2,
            this.toggleFontDoubleUnderlineItem2,
            this.toggleFontStrikeoutItem2,
            this.toggleFontDoubleStrikeoutItem2,
            this.toggleFontSuperscriptItem2,
            this.toggleFontSubscriptItem2,
            this.barButtonGroup10,
            this.changeFontColorItem2,
            this.changeFontBackColorItem2,
            this.changeTextCaseItem2,
            this.makeTextUpperCaseItem2,
            this.makeTextLowerCaseItem2,
            this.capitalizeEachWordCaseItem2,
            this.toggleTextCaseItem2,
            this.clearFormattingItem2,
            this.barButtonGroup11,
            this.toggleBulletedListItem2,
            this.toggleNumberingListItem2,
            this.toggleMultiLevelListItem2,
            this.barButtonGroup12,
            this.decreaseIndentItem2,
            this.increaseIndentItem2,
            this.barButtonGroup13,
            this.toggleParagraphAlignmentLeftItem2,
            this.toggleParagraphAlignmentCenterItem2,
            this.toggleParagraphAlignmentRightItem2,
            this.toggleParagraphAlignmentJustifyItem2,
            this.toggleShowWhitespaceItem2,
            this.barButtonGroup14,
            this.changeParagraphLineSpacingItem2,
            this.setSingleParagraphSpacingItem2,
            this.setSesquialteralParagraphSpacingItem2,
            this.setDoubleParagraphSpacingItem2,
            this.showLineSpacingFormItem2,
            this.addSpacingBeforeParagraphItem2,
            this.removeSpacingBeforeParagraphItem2,
            this.addSpacingAfterParagraphItem2,
            this.removeSpacingAfterParagraphItem2,
            this.changeParagraphBackColorItem2,
            this.galleryChangeStyleItem2,
            this.findItem2,
            this.replaceItem2,
            this.toggleFirstRowItem2,
            this.toggleLastRowItem2,
            this.toggleBandedRowsItem2,
            this.toggleFirstColumnItem2,
            this.toggleLastColumnItem2,
            this.toggleBandedColumnsItem2,
            this.galleryChangeTableStyleItem2,
            this.changeTableBorderLineStyleItem2,
            this.changeTableBorderLineWeightItem2,
            this.changeTableBorderColorItem2,
            this.changeTableBordersItem2,
            this.toggleTableCellsBottomBorderItem2,
            this.toggleTableCellsTopBorderItem2,
            this.toggleTableCellsLeftBorderItem2,
            this.toggleTableCellsRightBorderItem2,
            this.resetTableCellsAllBordersItem2,
            this.toggleTableCellsAllBordersItem2,
            this.toggleTableCellsOutsideBorderItem2,
            this.toggleTableCellsInsideBorderItem2,
            this.toggleTableCellsInsideHorizontalBorderItem2,
            this.toggleTableCellsInsideVerticalBorderItem2,
            this.toggleShowTableGridLinesItem2,
            this.changeTableCellsShadingItem2,
            this.selectTableElementsItem2,
            this.selectTableCellItem2,
            this.selectTableColumnItem2,
            this.selectTableRowItem2,
            this.selectTableItem2,
            this.showTablePropertiesFormItem2,
            this.deleteTableElementsItem2,
            this.showDeleteTableCellsFormItem2,
            this.deleteTableColumnsItem2,
            this.deleteTableRowsItem2,
            this.deleteTableItem2,
            this.insertTableRowAboveItem2,
            this.insertTableRowBelowItem2,
            this.insertTableColumnToLeftItem2,
            this.insertTableColumnToRightItem2,
            this.mergeTableCellsItem2,
            this.showSplitTableCellsForm2,
            this.splitTableItem2,
            this.toggleTableAutoFitItem2,
            this.toggleTableAutoFitContentsItem2,
            this.toggleTableAutoFitWindowItem2,
            this.toggleTableFixedColumnWidthItem2,
            this.toggleTableCellsTopLeftAlignmentItem2,
            this.toggleTableCellsMiddleLeftAlignmentItem2,
            this.toggleTableCellsBottomLeftAlignmentItem2,
            this.toggleTableCellsTopCenterAlignmentItem2,
            this.toggleTableCellsMiddleCenterAlignmentItem2,
            this.toggleTableCellsBottomCenterAlignmentItem2,
            this.toggleTableCellsTopRightAlignmentItem2,
            this.toggleTableCellsMiddleRightAlignmentItem2,
            this.toggleTableCellsBottomRightAlignmentItem2,
            this.showTableOptionsFormItem2,
            this.insertPageBreakItem22,
            this.insertTableItem2,
            this.insertPictureItem2,
            this.insertFloatingPictureItem2,
            this.insertBookmarkItem2,
            this.insertHyperlinkItem2,
            this.editPageHeaderItem2,
            this.editPageFooterItem2,
            this.insertPageNumberItem2,
            this.insertPageCountItem2,
            this.insertTextBoxItem2,
            this.insertSymbolItem2});
            this.ribbonControl2.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl2.MaxItemId = 122;
            this.ribbonControl2.Name = "ribbonControl2";
            this.ribbonControl2.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.tableToolsRibbonPageCategory2});
            this.ribbonControl2.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.homeRibbonPage2,
            this.insertRibbonPage2});
            this.ribbonControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemFontEdit2,
            this.repositoryItemRichEditFontSizeEdit2,
            this.repositoryItemBorderLineStyle2,
            this.repositoryItemBorderLineWeight2});
            this.ribbonControl2.Size = new System.Drawing.Size(839, 140);
            // 
            // pasteItem2
            // 
            this.pasteItem2.Id = 8;
            this.pasteItem2.Name = "pasteItem2";
            // 
            // cutItem2
            // 
            this.cutItem2.Id = 9;
            this.cutItem2.Name = "cutItem2";
            // 
            // copyItem2
            // 
            this.copyItem2.Id = 10;
            this.copyItem2.Name = "copyItem2";
            // 
            // pasteSpecialItem2
            // 
            this.pasteSpecialItem2.Id = 11;
            this.pasteSpecialItem2.Name = "pasteSpecialItem2";
            // 
            // barButtonGroup8
            // 
            this.barButtonGroup8.Id = 1;
            this.barButtonGroup8.ItemLinks.Add(this.changeFontNameItem2);
            this.barButtonGroup8.ItemLinks.Add(this.changeFontSizeItem2);
            this.barButtonGroup8.ItemLinks.Add(this.fontSizeIncreaseItem2);
            this.barButtonGroup8.ItemLinks.Add(this.fontSizeDecreaseItem2);
            this.barButtonGroup8.Name = "barButtonGroup8";
            this.barButtonGroup8.Tag = "{97BBE334-159B-44d9-A168-0411957565E8}";
            // 
            // changeFontNameItem2
            // 
            this.changeFontNameItem2.Edit = this.repositoryItemFontEdit2;
            this.changeFontNameItem2.Id = 12;
            this.changeFontNameItem2.Name = "changeFontNameItem2";
            // 
            // repositoryItemFontEdit2
            // 
            this.repositoryItemFontEdit2.AutoHeight = false;
            this.repositoryItemFontEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemFontEdit2.Name = "repositoryItemFontEdit2";
            // 
            // changeFontSizeItem2
            // 
            this.changeFontSizeItem2.Edit = this.repositoryItemRichEditFontSizeEdit2;
            this.changeFontSizeItem2.Id = 13;
            this.changeFontSizeItem2.Name = "changeFontSizeItem2";
            // 
            // repositoryItemRichEditFontSizeEdit2
            // 
            this.repositoryItemRichEditFontSizeEdit2.AutoHeight = false;
            this.repositoryItemRichEditFontSizeEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemRichEditFontSizeEdit2.Control = this.richEditControl1;
            this.repositoryItemRichEditFontSizeEdit2.Name = "repositoryItemRichEditFontSizeEdit2";
            // 
            // fontSizeIncreaseItem2
            // 
            this.fontSizeIncreaseItem2.Id = 14;
            this.fontSizeIncreaseItem2.Name = "fontSizeIncreaseItem2";
            // 
            // fontSizeDecreaseItem2
            // 
            this.fontSizeDecreaseItem2.Id = 15;
            this.fontSizeDecreaseItem2.Name = "fontSizeDecreaseItem2";
            // 
            // barButtonGroup9
            // 
            this.barButtonGroup9.Id = 2;
            this.barButtonGroup9.ItemLinks.Add(this.toggleFontBoldItem2);
            this.barButtonGroup9.ItemLinks.Add(this.toggleFontItalicItem2);
            this.barButtonGroup9.ItemLinks.Add(this.toggleFontUnderlineItem2);
            this.barButtonGroup9.ItemLinks.Add(this.toggleFontDoubleUnderlineItem2);
            this.barButtonGroup9.ItemLinks.Add(this.toggleFontStrikeoutItem2);
            this.barButtonGroup9.ItemLinks.Add(this.toggleFontDoubleStrikeoutItem2);
            this.barButtonGroup9.ItemLinks.Add(this.toggleFontSuperscriptItem2);
            this.barButtonGroup9.ItemLinks.Add(this.toggleFontSubscriptItem2);
            this.barButtonGroup9.Name = "barButtonGroup9";
            this.barButtonGroup9.Tag = "{433DA7F0-03E2-4650-9DB5-66DD92D16E39}";
            // 
            // toggleFontBoldItem2
            // 
            this.toggleFontBoldItem2.Id = 16;
            this.toggleFontBoldItem2.Name = "toggleFontBoldItem2";
            // 
            // toggleFontItalicItem2
            // 
            this.toggleFontItalicItem2.Id = 17;
            this.toggleFontItalicItem2.Name = "toggleFontItalicItem2";
            // 
            // toggleFontUnderlineItem2
            // 
            this.toggleFontUnderlineItem2.Id = 18;
            this.toggleFontUnderlineItem2.Name = "toggleFontUnderlineItem2";
            // 
            // toggleFontDoubleUnderlineItem2
            // 
            this.toggleFontDoubleUnderlineItem2.Id = 19;
            this.toggleFontDoubleUnderlineItem2.Name = "toggleFontDoubleUnderlineItem2";
            // 
            // toggleFontStrikeoutItem2
            // 
            this.toggleFontStrikeoutItem2.Id = 20;
            this.toggleFontStrikeoutItem2.Name = "toggleFontStrikeoutItem2";
            // 
            // toggleFontDoubleStrikeoutItem2
            // 
            this.toggleFontDoubleStrikeoutItem2.Id = 21;
            this.toggleFontDoubleStrikeoutItem2.Name = "toggleFontDoubleStrikeoutItem2";
            // 
            // toggleFontSuperscriptItem2
            // 
            this.toggleFontSuperscriptItem2.Id = 22;
            this.toggleFontSuperscriptItem2.Name = "toggleFontSuperscriptItem2";
            // 
            // toggleFontSubscriptItem2
            // 
            this.toggleFontSubscriptItem2.Id = 23;
            this.toggleFontSubscriptItem2.Name = "toggleFontSubscriptItem2";
            // 
            // barButtonGroup10
            // 
            this.barButtonGroup10.Id = 3;
            this.barButtonGroup10.ItemLinks.Add(this.changeFontColorItem2);
            this.barButtonGroup10.ItemLinks.Add(this.changeFontBackColorItem2);
            this.barButtonGroup10.Name = "barButtonGroup10";
            this.barButtonGroup10.Tag = "{DF8C5334-EDE3-47c9-A42C-FE9A9247E180}";
            // 
            // changeFontColorItem2
            // 
            this.changeFontColorItem2.Id = 24;
            this.changeFontColorItem2.Name = "changeFontColorItem2";
            // 
            // changeFontBackColorItem2
            // 
            this.changeFontBackColorItem2.Id = 25;
            this.changeFontBackColorItem2.Name = "changeFontBackColorItem2";
            // 
            // changeTextCaseItem2
            // 
            this.changeTextCaseItem2.Id = 26;
            this.changeTextCaseItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.makeTextUpperCaseItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.makeTextLowerCaseItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.capitalizeEachWordCaseItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTextCaseItem2)});
            this.changeTextCaseItem2.Name = "changeTextCaseItem2";
            // 
            // makeTextUpperCaseItem2
            // 
            this.makeTextUpperCaseItem2.Id = 27;
            this.makeTextUpperCaseItem2.Name = "makeTextUpperCaseItem2";
            // 
            // makeTextLowerCaseItem2
            // 
            this.makeTextLowerCaseItem2.Id = 28;
            this.makeTextLowerCaseItem2.Name = "makeTextLowerCaseItem2";
            // 
            // capitalizeEachWordCaseItem2
            // 
            this.capitalizeEachWordCaseItem2.Id = 29;
            this.capitalizeEachWordCaseItem2.Name = "capitalizeEachWordCaseItem2";
            // 
            // toggleTextCaseItem2
            // 
            this.toggleTextCaseItem2.Id = 30;
            this.toggleTextCaseItem2.Name = "toggleTextCaseItem2";
            // 
            // clearFormattingItem2
            // 
            this.clearFormattingItem2.Id = 31;
            this.clearFormattingItem2.Name = "clearFormattingItem2";
            // 
            // barButtonGroup11
            // 
            this.barButtonGroup11.Id = 4;
            this.barButtonGroup11.ItemLinks.Add(this.toggleBulletedListItem2);
            this.barButtonGroup11.ItemLinks.Add(this.toggleNumberingListItem2);
            this.barButtonGroup11.ItemLinks.Add(this.toggleMultiLevelListItem2);
            this.barButtonGroup11.Name = "barButtonGroup11";
            this.barButtonGroup11.Tag = "{0B3A7A43-3079-4ce0-83A8-3789F5F6DC9F}";
            // 
            // toggleBulletedListItem2
            // 
            this.toggleBulletedListItem2.Id = 32;
            this.toggleBulletedListItem2.Name = "toggleBulletedListItem2";
            // 
            // toggleNumberingListItem2
            // 
            this.toggleNumberingListItem2.Id = 33;
            this.toggleNumberingListItem2.Name = "toggleNumberingListItem2";
            // 
            // toggleMultiLevelListItem2
            // 
            this.toggleMultiLevelListItem2.Id = 34;
            this.toggleMultiLevelListItem2.Name = "toggleMultiLevelListItem2";
            // 
            // barButtonGroup12
            // 
            this.barButtonGroup12.Id = 5;
            this.barButtonGroup12.ItemLinks.Add(this.decreaseIndentItem2);
            this.barButtonGroup12.ItemLinks.Add(this.increaseIndentItem2);
            this.barButtonGroup12.ItemLinks.Add(this.toggleShowWhitespaceItem2);
            this.barButtonGroup12.Name = "barButtonGroup12";
            this.barButtonGroup12.Tag = "{4747D5AB-2BEB-4ea6-9A1D-8E4FB36F1B40}";
            // 
            // decreaseIndentItem2
            // 
            this.decreaseIndentItem2.Id = 35;
            this.decreaseIndentItem2.Name = "decreaseIndentItem2";
            // 
            // increaseIndentItem2
            // 
            this.increaseIndentItem2.Id = 36;
            this.increaseIndentItem2.Name = "increaseIndentItem2";
            // 
            // toggleShowWhitespaceItem2
            // 
            this.toggleShowWhitespaceItem2.Id = 41;
            this.toggleShowWhitespaceItem2.Name = "toggleShowWhitespaceItem2";
            // 
            // barButtonGroup13
            // 
            this.barButtonGroup13.Id = 6;
            this.barButtonGroup13.ItemLinks.Add(this.toggleParagraphAlignmentLeftItem2);
            this.barButtonGroup13.ItemLinks.Add(this.toggleParagraphAlignmentCenterItem2);
            this.barButtonGroup13.ItemLinks.Add(this.toggleParagraphAlignmentRightItem2);
            this.barButtonGroup13.ItemLinks.Add(this.toggleParagraphAlignmentJustifyItem2);
            this.barButtonGroup13.Name = "barButtonGroup13";
            this.barButtonGroup13.Tag = "{8E89E775-996E-49a0-AADA-DE338E34732E}";
            // 
            // toggleParagraphAlignmentLeftItem2
            // 
            this.toggleParagraphAlignmentLeftItem2.Id = 37;
            this.toggleParagraphAlignmentLeftItem2.Name = "toggleParagraphAlignmentLeftItem2";
            // 
            // toggleParagraphAlignmentCenterItem2
            // 
            this.toggleParagraphAlignmentCenterItem2.Id = 38;
            this.toggleParagraphAlignmentCenterItem2.Name = "toggleParagraphAlignmentCenterItem2";
            // 
            // toggleParagraphAlignmentRightItem2
            // 
            this.toggleParagraphAlignmentRightItem2.Id = 39;
            this.toggleParagraphAlignmentRightItem2.Name = "toggleParagraphAlignmentRightItem2";
            // 
            // toggleParagraphAlignmentJustifyItem2
            // 
            this.toggleParagraphAlignmentJustifyItem2.Id = 40;
            this.toggleParagraphAlignmentJustifyItem2.Name = "toggleParagraphAlignmentJustifyItem2";
            // 
            // barButtonGroup14
            // 
            this.barButtonGroup14.Id = 7;
            this.barButtonGroup14.ItemLinks.Add(this.changeParagraphLineSpacingItem2);
            this.barButtonGroup14.ItemLinks.Add(this.changeParagraphBackColorItem2);
            this.barButtonGroup14.Name = "barButtonGroup14";
            this.barButtonGroup14.Tag = "{9A8DEAD8-3890-4857-A395-EC625FD02217}";
            // 
            // changeParagraphLineSpacingItem2
            // 
            this.changeParagraphLineSpacingItem2.Id = 42;
            this.changeParagraphLineSpacingItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.setSingleParagraphSpacingItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.setSesquialteralParagraphSpacingItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.setDoubleParagraphSpacingItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.showLineSpacingFormItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.addSpacingBeforeParagraphItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeSpacingBeforeParagraphItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.addSpacingAfterParagraphItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeSpacingAfterParagraphItem2)});
            this.changeParagraphLineSpacingItem2.Name = "changeParagraphLineSpacingItem2";
            // 
            // setSingleParagraphSpacingItem2
            // 
            this.setSingleParagraphSpacingItem2.Id = 43;
            this.setSingleParagraphSpacingItem2.Name = "setSingleParagraphSpacingItem2";
            // 
            // setSesquialteralParagraphSpacingItem2
            // 
            this.setSesquialteralParagraphSpacingItem2.Id = 44;
            this.setSesquialteralParagraphSpacingItem2.Name = "setSesquialteralParagraphSpacingItem2";
            // 
            // setDoubleParagraphSpacingItem2
            // 
            this.setDoubleParagraphSpacingItem2.Id = 45;
            this.setDoubleParagraphSpacingItem2.Name = "setDoubleParagraphSpacingItem2";
            // 
            // showLineSpacingFormItem2
            // 
            this.showLineSpacingFormItem2.Id = 46;
            this.showLineSpacingFormItem2.Name = "showLineSpacingFormItem2";
            // 
            // addSpacingBeforeParagraphItem2
            // 
            this.addSpacingBeforeParagraphItem2.Id = 47;
            this.addSpacingBeforeParagraphItem2.Name = "addSpacingBeforeParagraphItem2";
            // 
            // removeSpacingBeforeParagraphItem2
            // 
            this.removeSpacingBeforeParagraphItem2.Id = 48;
            this.removeSpacingBeforeParagraphItem2.Name = "removeSpacingBeforeParagraphItem2";
            // 
            // addSpacingAfterParagraphItem2
            // 
            this.addSpacingAfterParagraphItem2.Id = 49;
            this.addSpacingAfterParagraphItem2.Name = "addSpacingAfterParagraphItem2";
            // 
            // removeSpacingAfterParagraphItem2
            // 
            this.removeSpacingAfterParagraphItem2.Id = 50;
            this.removeSpacingAfterParagraphItem2.Name = "removeSpacingAfterParagraphItem2";
            // 
            // changeParagraphBackColorItem2
            // 
            this.changeParagraphBackColorItem2.Id = 51;
            this.changeParagraphBackColorItem2.Name = "changeParagraphBackColorItem2";
            // 
            // findItem2
            // 
            this.findItem2.Id = 53;
            this.findItem2.Name = "findItem2";
            // 
            // replaceItem2
            // 
            this.replaceItem2.Id = 54;
            this.replaceItem2.Name = "replaceItem2";
            // 
            // toggleFirstRowItem2
            // 
            this.toggleFirstRowItem2.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.toggleFirstRowItem2.Id = 55;
            this.toggleFirstRowItem2.Name = "toggleFirstRowItem2";
            // 
            // toggleLastRowItem2
            // 
            this.toggleLastRowItem2.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.toggleLastRowItem2.Id = 56;
            this.toggleLastRowItem2.Name = "toggleLastRowItem2";
            // 
            // toggleBandedRowsItem2
            // 
            this.toggleBandedRowsItem2.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.toggleBandedRowsItem2.Id = 57;
            this.toggleBandedRowsItem2.Name = "toggleBandedRowsItem2";
            // 
            // toggleFirstColumnItem2
            // 
            this.toggleFirstColumnItem2.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.toggleFirstColumnItem2.Id = 58;
            this.toggleFirstColumnItem2.Name = "toggleFirstColumnItem2";
            // 
            // toggleLastColumnItem2
            // 
            this.toggleLastColumnItem2.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.toggleLastColumnItem2.Id = 59;
            this.toggleLastColumnItem2.Name = "toggleLastColumnItem2";
            // 
            // toggleBandedColumnsItem2
            // 
            this.toggleBandedColumnsItem2.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.toggleBandedColumnsItem2.Id = 60;
            this.toggleBandedColumnsItem2.Name = "toggleBandedColumnsItem2";
            // 
            // galleryChangeTableStyleItem2
            // 
            this.galleryChangeTableStyleItem2.CurrentItem = null;
            this.galleryChangeTableStyleItem2.DeleteItemLink = null;
            this.galleryChangeTableStyleItem2.Gallery.ColumnCount = 3;
            this.galleryChangeTableStyleItem2.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup2});
            this.galleryChangeTableStyleItem2.Gallery.ImageSize = new System.Drawing.Size(65, 46);
            this.galleryChangeTableStyleItem2.Id = 61;
            this.galleryChangeTableStyleItem2.ModifyItemLink = null;
            this.galleryChangeTableStyleItem2.Name = "galleryChangeTableStyleItem2";
            this.galleryChangeTableStyleItem2.NewItemLink = null;
            this.galleryChangeTableStyleItem2.PopupGallery = null;
            // 
            // changeTableBorderLineStyleItem2
            // 
            this.changeTableBorderLineStyleItem2.Edit = this.repositoryItemBorderLineStyle2;
            borderInfo1.Color = System.Drawing.Color.Black;
            borderInfo1.Frame = false;
            borderInfo1.Offset = 0;
            borderInfo1.Shadow = false;
            borderInfo1.Style = DevExpress.XtraRichEdit.Model.BorderLineStyle.Single;
            borderInfo1.Width = 10;
            this.changeTableBorderLineStyleItem2.EditValue = borderInfo1;
            this.changeTableBorderLineStyleItem2.EditWidth = 130;
            this.changeTableBorderLineStyleItem2.Id = 62;
            this.changeTableBorderLineStyleItem2.Name = "changeTableBorderLineStyleItem2";
            // 
            // repositoryItemBorderLineStyle2
            // 
            this.repositoryItemBorderLineStyle2.AutoHeight = false;
            this.repositoryItemBorderLineStyle2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemBorderLineStyle2.Control = this.richEditControl1;
            this.repositoryItemBorderLineStyle2.Name = "repositoryItemBorderLineStyle2";
            // 
            // changeTableBorderLineWeightItem2
            // 
            this.changeTableBorderLineWeightItem2.Edit = this.repositoryItemBorderLineWeight2;
            this.changeTableBorderLineWeightItem2.EditValue = 20;
            this.changeTableBorderLineWeightItem2.EditWidth = 130;
            this.changeTableBorderLineWeightItem2.Id = 63;
            this.changeTableBorderLineWeightItem2.Name = "changeTableBorderLineWeightItem2";
            // 
            // repositoryItemBorderLineWeight2
            // 
            this.repositoryItemBorderLineWeight2.AutoHeight = false;
            this.repositoryItemBorderLineWeight2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemBorderLineWeight2.Control = this.richEditControl1;
            this.repositoryItemBorderLineWeight2.Name = "repositoryItemBorderLineWeight2";
            // 
            // changeTableBorderColorItem2
            // 
            this.changeTableBorderColorItem2.Id = 64;
            this.changeTableBorderColorItem2.Name = "changeTableBorderColorItem2";
            // 
            // changeTableBordersItem2
            // 
            this.changeTableBordersItem2.Id = 65;
            this.changeTableBordersItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTableCellsBottomBorderItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTableCellsTopBorderItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTableCellsLeftBorderItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTableCellsRightBorderItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetTableCellsAllBordersItem2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTableCellsAllBordersItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTableCellsOutsideBorderItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTableCellsInsideBorderItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTableCellsInsideHorizontalBorderItem2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTableCellsInsideVerticalBorderItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleShowTableGridLinesItem2, true)});
            this.changeTableBordersItem2.Name = "changeTableBordersItem2";
            // 
            // toggleTableCellsBottomBorderItem2
            // 
            this.toggleTableCellsBottomBorderItem2.Id = 66;
            this.toggleTableCellsBottomBorderItem2.Name = "toggleTableCellsBottomBorderItem2";
            // 
            // toggleTableCellsTopBorderItem2
            // 
            this.toggleTableCellsTopBorderItem2.Id = 67;
            this.toggleTableCellsTopBorderItem2.Name = "toggleTableCellsTopBorderItem2";
            // 
            // toggleTableCellsLeftBorderItem2
            // 
            this.toggleTableCellsLeftBorderItem2.Id = 68;
            this.toggleTableCellsLeftBorderItem2.Name = "toggleTableCellsLeftBorderItem2";
            // 
            // toggleTableCellsRightBorderItem2
            // 
            this.toggleTableCellsRightBorderItem2.Id = 69;
            this.toggleTableCellsRightBorderItem2.Name = "toggleTableCellsRightBorderItem2";
            // 
            // resetTableCellsAllBordersItem2
            // 
            this.resetTableCellsAllBordersItem2.Id = 70;
            this.resetTableCellsAllBordersItem2.Name = "resetTableCellsAllBordersItem2";
            // 
            // toggleTableCellsAllBordersItem2
            // 
            this.toggleTableCellsAllBordersItem2.Id = 71;
            this.toggleTableCellsAllBordersItem2.Name = "toggleTableCellsAllBordersItem2";
            // 
            // toggleTableCellsOutsideBorderItem2
            // 
            this.toggleTableCellsOutsideBorderItem2.Id = 72;
            this.toggleTableCellsOutsideBorderItem2.Name = "toggleTableCellsOutsideBorderItem2";
            // 
            // toggleTableCellsInsideBorderItem2
            // 
            this.toggleTableCellsInsideBorderItem2.Id = 73;
            this.toggleTableCellsInsideBorderItem2.Name = "toggleTableCellsInsideBorderItem2";
            // 
            // toggleTableCellsInsideHorizontalBorderItem2
            // 
            this.toggleTableCellsInsideHorizontalBorderItem2.Id = 74;
            this.toggleTableCellsInsideHorizontalBorderItem2.Name = "toggleTableCellsInsideHorizontalBorderItem2";
            // 
            // toggleTableCellsInsideVerticalBorderItem2
            // 
            this.toggleTableCellsInsideVerticalBorderItem2.Id = 75;
            this.toggleTableCellsInsideVerticalBorderItem2.Name = "toggleTableCellsInsideVerticalBorderItem2";
            // 
            // toggleShowTableGridLinesItem2
            // 
            this.toggleShowTableGridLinesItem2.Id = 76;
            this.toggleShowTableGridLinesItem2.Name = "toggleShowTableGridLinesItem2";
            // 
            // changeTableCellsShadingItem2
            // 
            this.changeTableCellsShadingItem2.Id = 77;
            this.changeTableCellsShadingItem2.Name = "changeTableCellsShadingItem2";
            // 
            // selectTableElementsItem2
            // 
            this.selectTableElementsItem2.Id = 78;
            this.selectTableElementsItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.selectTableCellItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectTableColumnItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectTableRowItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectTableItem2)});
            this.selectTableElementsItem2.Name = "selectTableElementsItem2";
            // 
            // selectTableCellItem2
            // 
            this.selectTableCellItem2.Id = 79;
            this.selectTableCellItem2.Name = "selectTableCellItem2";
            // 
            // selectTableColumnItem2
            // 
            this.selectTableColumnItem2.Id = 80;
            this.selectTableColumnItem2.Name = "selectTableColumnItem2";
            // 
            // selectTableRowItem2
            // 
            this.selectTableRowItem2.Id = 81;
            this.selectTableRowItem2.Name = "selectTableRowItem2";
            // 
            // selectTableItem2
            // 
            this.selectTableItem2.Id = 82;
            this.selectTableItem2.Name = "selectTableItem2";
            // 
            // showTablePropertiesFormItem2
            // 
            this.showTablePropertiesFormItem2.Id = 83;
            this.showTablePropertiesFormItem2.Name = "showTablePropertiesFormItem2";
            // 
            // deleteTableElementsItem2
            // 
            this.deleteTableElementsItem2.Id = 84;
            this.deleteTableElementsItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.showDeleteTableCellsFormItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteTableColumnsItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteTableRowsItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteTableItem2)});
            this.deleteTableElementsItem2.Name = "deleteTableElementsItem2";
            // 
            // showDeleteTableCellsFormItem2
            // 
            this.showDeleteTableCellsFormItem2.Id = 85;
            this.showDeleteTableCellsFormItem2.Name = "showDeleteTableCellsFormItem2";
            // 
            // deleteTableColumnsItem2
            // 
            this.deleteTableColumnsItem2.Id = 86;
            this.deleteTableColumnsItem2.Name = "deleteTableColumnsItem2";
            // 
            // deleteTableRowsItem2
            // 
            this.deleteTableRowsItem2.Id = 87;
            this.deleteTableRowsItem2.Name = "deleteTableRowsItem2";
            // 
            // deleteTableItem2
            // 
            this.deleteTableItem2.Id = 88;
            this.deleteTableItem2.Name = "deleteTableItem2";
            // 
            // insertTableRowAboveItem2
            // 
            this.insertTableRowAboveItem2.Id = 89;
            this.insertTableRowAboveItem2.Name = "insertTableRowAboveItem2";
            // 
            // insertTableRowBelowItem2
            // 
            this.insertTableRowBelowItem2.Id = 90;
            this.insertTableRowBelowItem2.Name = "insertTableRowBelowItem2";
            // 
            // insertTableColumnToLeftItem2
            // 
            this.insertTableColumnToLeftItem2.Id = 91;
            this.insertTableColumnToLeftItem2.Name = "insertTableColumnToLeftItem2";
            // 
            // insertTableColumnToRightItem2
            // 
            this.insertTableColumnToRightItem2.Id = 92;
            this.insertTableColumnToRightItem2.Name = "insertTableColumnToRightItem2";
            // 
            // mergeTableCellsItem2
            // 
            this.mergeTableCellsItem2.Id = 93;
            this.mergeTableCellsItem2.Name = "mergeTableCellsItem2";
            // 
            // showSplitTableCellsForm2
            // 
            this.showSplitTableCellsForm2.Id = 94;
            this.showSplitTableCellsForm2.Name = "showSplitTableCellsForm2";
            // 
            // splitTableItem2
            // 
            this.splitTableItem2.Id = 95;
            this.splitTableItem2.Name = "splitTableItem2";
            // 
            // toggleTableAutoFitItem2
            // 
            this.toggleTableAutoFitItem2.Id = 96;
            this.toggleTableAutoFitItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTableAutoFitContentsItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTableAutoFitWindowItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTableFixedColumnWidthItem2)});
            this.toggleTableAutoFitItem2.Name = "toggleTableAutoFitItem2";
            // 
            // toggleTableAutoFitContentsItem2
            // 
            this.toggleTableAutoFitContentsItem2.Id = 97;
            this.toggleTableAutoFitContentsItem2.Name = "toggleTableAutoFitContentsItem2";
            // 
            // toggleTableAutoFitWindowItem2
            // 
            this.toggleTableAutoFitWindowItem2.Id = 98;
            this.toggleTableAutoFitWindowItem2.Name = "toggleTableAutoFitWindowItem2";
            // 
            // toggleTableFixedColumnWidthItem2
            // 
            this.toggleTableFixedColumnWidthItem2.Id = 99;
            this.toggleTableFixedColumnWidthItem2.Name = "toggleTableFixedColumnWidthItem2";
            // 
            // toggleTableCellsTopLeftAlignmentItem2
            // 
            this.toggleTableCellsTopLeftAlignmentItem2.Id = 100;
            this.toggleTableCellsTopLeftAlignmentItem2.Name = "toggleTableCellsTopLeftAlignmentItem2";
            // 
            // toggleTableCellsMiddleLeftAlignmentItem2
            // 
            this.toggleTableCellsMiddleLeftAlignmentItem2.Id = 101;
            this.toggleTableCellsMiddleLeftAlignmentItem2.Name = "toggleTableCellsMiddleLeftAlignmentItem2";
            // 
            // toggleTableCellsBottomLeftAlignmentItem2
            // 
            this.toggleTableCellsBottomLeftAlignmentItem2.Id = 102;
            this.toggleTableCellsBottomLeftAlignmentItem2.Name = "toggleTableCellsBottomLeftAlignmentItem2";
            // 
            // toggleTableCellsTopCenterAlignmentItem2
            // 
            this.toggleTableCellsTopCenterAlignmentItem2.Id = 103;
            this.toggleTableCellsTopCenterAlignmentItem2.Name = "toggleTableCellsTopCenterAlignmentItem2";
            // 
            // toggleTableCellsMiddleCenterAlignmentItem2
            // 
            this.toggleTableCellsMiddleCenterAlignmentItem2.Id = 104;
            this.toggleTableCellsMiddleCenterAlignmentItem2.Name = "toggleTableCellsMiddleCenterAlignmentItem2";
            // 
            // toggleTableCellsBottomCenterAlignmentItem2
            // 
            this.toggleTableCellsBottomCenterAlignmentItem2.Id = 105;
            this.toggleTableCellsBottomCenterAlignmentItem2.Name = "toggleTableCellsBottomCenterAlignmentItem2";
            // 
            // toggleTableCellsTopRightAlignmentItem2
            // 
            this.toggleTableCellsTopRightAlignmentItem2.Id = 106;
            this.toggleTableCellsTopRightAlignmentItem2.Name = "toggleTableCellsTopRightAlignmentItem2";
            // 
            // toggleTableCellsMiddleRightAlignmentItem2
            // 
            this.toggleTableCellsMiddleRightAlignmentItem2.Id = 107;
            this.toggleTableCellsMiddleRightAlignmentItem2.Name = "toggleTableCellsMiddleRightAlignmentItem2";
            // 
            // toggleTableCellsBottomRightAlignmentItem2
            // 
            this.toggleTableCellsBottomRightAlignmentItem2.Id = 108;
            this.toggleTableCellsBottomRightAlignmentItem2.Name = "toggleTableCellsBottomRightAlignmentItem2";
            // 
            // showTableOptionsFormItem2
            // 
            this.showTableOptionsFormItem2.Id = 109;
            this.showTableOptionsFormItem2.Name = "showTableOptionsFormItem2";
            // 
            // insertPageBreakItem22
            // 
            this.insertPageBreakItem22.Id = 110;
            this.insertPageBreakItem22.Name = "insertPageBreakItem22";
            // 
            // insertTableItem2
            // 
            this.insertTableItem2.Id = 111;
            this.insertTableItem2.Name = "insertTableItem2";
            // 
            // insertPictureItem2
            // 
            this.insertPictureItem2.Id = 112;
            this.insertPictureItem2.Name = "insertPictureItem2";
            // 
            // insertFloatingPictureItem2
            // 
            this.insertFloatingPictureItem2.Id = 113;
            this.insertFloatingPictureItem2.Name = "insertFloatingPictureItem2";
            // 
            // insertBookmarkItem2
            // 
            this.insertBookmarkItem2.Id = 114;
            this.insertBookmarkItem2.Name = "insertBookmarkItem2";
            // 
            // insertHyperlinkItem2
            // 
            this.insertHyperlinkItem2.Id = 115;
            this.insertHyperlinkItem2.Name = "insertHyperlinkItem2";
            // 
            // editPageHeaderItem2
            // 
            this.editPageHeaderItem2.Id = 116;
            this.editPageHeaderItem2.Name = "editPageHeaderItem2";
            // 
            // editPageFooterItem2
            // 
            this.editPageFooterItem2.Id = 117;
            this.editPageFooterItem2.Name = "editPageFooterItem2";
            // 
            // insertPageNumberItem2
            // 
            this.insertPageNumberItem2.Id = 118;
            this.insertPageNumberItem2.Name = "insertPageNumberItem2";
            // 
            // insertPageCountItem2
            // 
            this.insertPageCountItem2.Id = 119;
            this.insertPageCountItem2.Name = "insertPageCountItem2";
            // 
            // insertTextBoxItem2
            // 
            this.insertTextBoxItem2.Id = 120;
            this.insertTextBoxItem2.Name = "insertTextBoxItem2";
            // 
            // insertSymbolItem2
            // 
            this.insertSymbolItem2.Id = 121;
            this.insertSymbolItem2.Name = "insertSymbolItem2";
            // 
            // tableToolsRibbonPageCategory2
            // 
            this.tableToolsRibbonPageCategory2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(233)))), ((int)(((byte)(20)))));
            this.tableToolsRibbonPageCategory2.Control = this.richEditControl1;
            this.tableToolsRibbonPageCategory2.Name = "tableToolsRibbonPageCategory2";
            this.tableToolsRibbonPageCategory2.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.tableDesignRibbonPage2,
            this.tableLayoutRibbonPage2});
            // 
            // tableDesignRibbonPage2
            // 
            this.tableDesignRibbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.tableStyleOptionsRibbonPageGroup2,
            this.tableStylesRibbonPageGroup2,
            this.tableDrawBordersRibbonPageGroup2});
            this.tableDesignRibbonPage2.Name = "tableDesignRibbonPage2";
            // 
            // tableStyleOptionsRibbonPageGroup2
            // 
            this.tableStyleOptionsRibbonPageGroup2.ItemLinks.Add(this.toggleFirstRowItem2);
            this.tableStyleOptionsRibbonPageGroup2.ItemLinks.Add(this.toggleLastRowItem2);
            this.tableStyleOptionsRibbonPageGroup2.ItemLinks.Add(this.toggleBandedRowsItem2);
            this.tableStyleOptionsRibbonPageGroup2.ItemLinks.Add(this.toggleFirstColumnItem2);
            this.tableStyleOptionsRibbonPageGroup2.ItemLinks.Add(this.toggleLastColumnItem2);
            this.tableStyleOptionsRibbonPageGroup2.ItemLinks.Add(this.toggleBandedColumnsItem2);
            this.tableStyleOptionsRibbonPageGroup2.Name = "tableStyleOptionsRibbonPageGroup2";
            // 
            // tableStylesRibbonPageGroup2
            // 
            this.tableStylesRibbonPageGroup2.ItemLinks.Add(this.galleryChangeTableStyleItem2);
            this.tableStylesRibbonPageGroup2.Name = "tableStylesRibbonPageGroup2";
            // 
            // tableDrawBordersRibbonPageGroup2
            // 
            this.tableDrawBordersRibbonPageGroup2.ItemLinks.Add(this.changeTableBorderLineStyleItem2);
            this.tableDrawBordersRibbonPageGroup2.ItemLinks.Add(this.changeTableBorderLineWeightItem2);
            this.tableDrawBordersRibbonPageGroup2.ItemLinks.Add(this.changeTableBorderColorItem2);
            this.tableDrawBordersRibbonPageGroup2.ItemLinks.Add(this.changeTableBordersItem2);
            this.tableDrawBordersRibbonPageGroup2.ItemLinks.Add(this.changeTableCellsShadingItem2);
            this.tableDrawBordersRibbonPageGroup2.Name = "tableDrawBordersRibbonPageGroup2";
            // 
            // tableLayoutRibbonPage2
            // 
            this.tableLayoutRibbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.tableTableRibbonPageGroup2,
            this.tableRowsAndColumnsRibbonPageGroup2,
            this.tableMergeRibbonPageGroup2,
            this.tableCellSizeRibbonPageGroup2,
            this.tableAlignmentRibbonPageGroup2});
            this.tableLayoutRibbonPage2.Name = "tableLayoutRibbonPage2";
            // 
            // tableTableRibbonPageGroup2
            // 
            this.tableTableRibbonPageGroup2.ItemLinks.Add(this.selectTableElementsItem2);
            this.tableTableRibbonPageGroup2.ItemLinks.Add(this.toggleShowTableGridLinesItem2);
            this.tableTableRibbonPageGroup2.ItemLinks.Add(this.showTablePropertiesFormItem2);
            this.tableTableRibbonPageGroup2.Name = "tableTableRibbonPageGroup2";
            // 
            // tableRowsAndColumnsRibbonPageGroup2
            // 
            this.tableRowsAndColumnsRibbonPageGroup2.ItemLinks.Add(this.deleteTableElementsItem2);
            this.tableRowsAndColumnsRibbonPageGroup2.ItemLinks.Add(this.insertTableRowAboveItem2);
            this.tableRowsAndColumnsRibbonPageGroup2.ItemLinks.Add(this.insertTableRowBelowItem2);
            this.tableRowsAndColumnsRibbonPageGroup2.ItemLinks.Add(this.insertTableColumnToLeftItem2);
            this.tableRowsAndColumnsRibbonPageGroup2.ItemLinks.Add(this.insertTableColumnToRightItem2);
            this.tableRowsAndColumnsRibbonPageGroup2.Name = "tableRowsAndColumnsRibbonPageGroup2";
            // 
            // tableMergeRibbonPageGroup2
            // 
            this.tableMergeRibbonPageGroup2.ItemLinks.Add(this.mergeTableCellsItem2);
            this.tableMergeRibbonPageGroup2.ItemLinks.Add(this.showSplitTableCellsForm2);
            this.tableMergeRibbonPageGroup2.ItemLinks.Add(this.splitTableItem2);
            this.tableMergeRibbonPageGroup2.Name = "tableMergeRibbonPageGroup2";
            // 
            // tableCellSizeRibbonPageGroup2
            // 
            this.tableCellSizeRibbonPageGroup2.AllowTextClipping = false;
            this.tableCellSizeRibbonPageGroup2.ItemLinks.Add(this.toggleTableAutoFitItem2);
            this.tableCellSizeRibbonPageGroup2.Name = "tableCellSizeRibbonPageGroup2";
            // 
            // tableAlignmentRibbonPageGroup2
            // 
            this.tableAlignmentRibbonPageGroup2.Glyph = ((System.Drawing.Image)(resources.GetObject("tableAlignmentRibbonPageGroup2.Glyph")));
            this.tableAlignmentRibbonPageGroup2.ItemLinks.Add(this.toggleTableCellsTopLeftAlignmentItem2);
            this.tableAlignmentRibbonPageGroup2.ItemLinks.Add(this.toggleTableCellsMiddleLeftAlignmentItem2);
            this.tableAlignmentRibbonPageGroup2.ItemLinks.Add(this.toggleTableCellsBottomLeftAlignmentItem2);
            this.tableAlignmentRibbonPageGroup2.ItemLinks.Add(this.toggleTableCellsTopCenterAlignmentItem2);
            this.tableAlignmentRibbonPageGroup2.ItemLinks.Add(this.toggleTableCellsMiddleCenterAlignmentItem2);
            this.tableAlignmentRibbonPageGroup2.ItemLinks.Add(this.toggleTableCellsBottomCenterAlignmentItem2);
            this.tableAlignmentRibbonPageGroup2.ItemLinks.Add(this.toggleTableCellsTopRightAlignmentItem2);
            this.tableAlignmentRibbonPageGroup2.ItemLinks.Add(this.toggleTableCellsMiddleRightAlignmentItem2);
            this.tableAlignmentRibbonPageGroup2.ItemLinks.Add(this.toggleTableCellsBottomRightAlignmentItem2);
            this.tableAlignmentRibbonPageGroup2.ItemLinks.Add(this.showTableOptionsFormItem2);
            this.tableAlignmentRibbonPageGroup2.Name = "tableAlignmentRibbonPageGroup2";
            // 
            // homeRibbonPage2
            // 
            this.homeRibbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.clipboardRibbonPageGroup2,
            this.fontRibbonPageGroup2,
            this.paragraphRibbonPageGroup2,
            stylesRibbonPageGroup2,
            this.editingRibbonPageGroup2});
            this.homeRibbonPage2.Name = "homeRibbonPage2";
            reduceOperation1.Behavior = DevExpress.XtraBars.Ribbon.ReduceOperationBehavior.UntilAvailable;
            reduceOperation1.Group = stylesRibbonPageGroup2;
            reduceOperation1.ItemLinkIndex = 0;
            reduceOperation1.ItemLinksCount = 0;
            reduceOperation1.Operation = DevExpress.XtraBars.Ribbon.ReduceOperationType.Gallery;
            this.homeRibbonPage2.ReduceOperations.Add(reduceOperation1);
            // 
            // clipboardRibbonPageGroup2
            // 
            this.clipboardRibbonPageGroup2.ItemLinks.Add(this.pasteItem2);
            this.clipboardRibbonPageGroup2.ItemLinks.Add(this.cutItem2);
            this.clipboardRibbonPageGroup2.ItemLinks.Add(this.copyItem2);
            this.clipboardRibbonPageGroup2.ItemLinks.Add(this.pasteSpecialItem2);
            this.clipboardRibbonPageGroup2.Name = "clipboardRibbonPageGroup2";
            // 
            // fontRibbonPageGroup2
            // 
            this.fontRibbonPageGroup2.ItemLinks.Add(this.barButtonGroup8);
            this.fontRibbonPageGroup2.ItemLinks.Add(this.barButtonGroup9);
            this.fontRibbonPageGroup2.ItemLinks.Add(this.barButtonGroup10);
            this.fontRibbonPageGroup2.ItemLinks.Add(this.changeTextCaseItem2);
            this.fontRibbonPageGroup2.ItemLinks.Add(this.clearFormattingItem2);
            this.fontRibbonPageGroup2.Name = "fontRibbonPageGroup2";
            // 
            // paragraphRibbonPageGroup2
            // 
            this.paragraphRibbonPageGroup2.ItemLinks.Add(this.barButtonGroup11);
            this.paragraphRibbonPageGroup2.ItemLinks.Add(this.barButtonGroup12);
            this.paragraphRibbonPageGroup2.ItemLinks.Add(this.barButtonGroup13);
            this.paragraphRibbonPageGroup2.ItemLinks.Add(this.barButtonGroup14);
            this.paragraphRibbonPageGroup2.Name = "paragraphRibbonPageGroup2";
            // 
            // editingRibbonPageGroup2
            // 
            this.editingRibbonPageGroup2.ItemLinks.Add(this.findItem2);
            this.editingRibbonPageGroup2.ItemLinks.Add(this.replaceItem2);
            this.editingRibbonPageGroup2.Name = "editingRibbonPageGroup2";
            // 
            // insertRibbonPage2
            // 
            this.insertRibbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.pagesRibbonPageGroup2,
            this.tablesRibbonPageGroup2,
            this.illustrationsRibbonPageGroup2,
            this.linksRibbonPageGroup2,
            this.headerFooterRibbonPageGroup2,
            this.textRibbonPageGroup2,
            this.symbolsRibbonPageGroup2});
            this.insertRibbonPage2.Name = "insertRibbonPage2";
            // 
            // pagesRibbonPageGroup2
            // 
            this.pagesRibbonPageGroup2.AllowTextClipping = false;
            this.pagesRibbonPageGroup2.ItemLinks.Add(this.insertPageBreakItem22);
            this.pagesRibbonPageGroup2.Name = "pagesRibbonPageGroup2";
            // 
            // tablesRibbonPageGroup2
            // 
            this.tablesRibbonPageGroup2.AllowTextClipping = false;
            this.tablesRibbonPageGroup2.ItemLinks.Add(this.insertTableItem2);
            this.tablesRibbonPageGroup2.Name = "tablesRibbonPageGroup2";
            // 
            // illustrationsRibbonPageGroup2
            // 
            this.illustrationsRibbonPageGroup2.ItemLinks.Add(this.insertPictureItem2);
            this.illustrationsRibbonPageGroup2.ItemLinks.Add(this.insertFloatingPictureItem2);
            this.illustrationsRibbonPageGroup2.Name = "illustrationsRibbonPageGroup2";
            // 
            // linksRibbonPageGroup2
            // 
            this.linksRibbonPageGroup2.ItemLinks.Add(this.insertBookmarkItem2);
            this.linksRibbonPageGroup2.ItemLinks.Add(this.insertHyperlinkItem2);
            this.linksRibbonPageGroup2.Name = "linksRibbonPageGroup2";
            // 
            // headerFooterRibbonPageGroup2
            // 
            this.headerFooterRibbonPageGroup2.ItemLinks.Add(this.editPageHeaderItem2);
            this.headerFooterRibbonPageGroup2.ItemLinks.Add(this.editPageFooterItem2);
            this.headerFooterRibbonPageGroup2.ItemLinks.Add(this.insertPageNumberItem2);
            this.headerFooterRibbonPageGroup2.ItemLinks.Add(this.insertPageCountItem2);
            this.headerFooterRibbonPageGroup2.Name = "headerFooterRibbonPageGroup2";
            // 
            // textRibbonPageGroup2
            // 
            this.textRibbonPageGroup2.Glyph = ((System.Drawing.Image)(resources.GetObject("textRibbonPageGroup2.Glyph")));
            this.textRibbonPageGroup2.ItemLinks.Add(this.insertTextBoxItem2);
            this.textRibbonPageGroup2.Name = "textRibbonPageGroup2";
            // 
            // symbolsRibbonPageGroup2
            // 
            this.symbolsRibbonPageGroup2.AllowTextClipping = false;
            this.symbolsRibbonPageGroup2.ItemLinks.Add(this.insertSymbolItem2);
            this.symbolsRibbonPageGroup2.Name = "symbolsRibbonPageGroup2";
            // 
            // richEditBarController2
            // 
            this.richEditBarController2.BarItems.Add(this.pasteItem2);
            this.richEditBarController2.BarItems.Add(this.cutItem2);
            this.richEditBarController2.BarItems.Add(this.copyItem2);
            this.richEditBarController2.BarItems.Add(this.pasteSpecialItem2);
            this.richEditBarController2.BarItems.Add(this.changeFontNameItem2);
            this.richEditBarController2.BarItems.Add(this.changeFontSizeItem2);
            this.richEditBarController2.BarItems.Add(this.fontSizeIncreaseItem2);
            this.richEditBarController2.BarItems.Add(this.fontSizeDecreaseItem2);
            this.richEditBarController2.BarItems.Add(this.toggleFontBoldItem2);
            this.richEditBarController2.BarItems.Add(this.toggleFontItalicItem2);
            this.richEditBarController2.BarItems.Add(this.toggleFontUnderlineItem2);
            this.richEditBarController2.BarItems.Add(this.toggleFontDoubleUnderlineItem2);
            this.richEditBarController2.BarItems.Add(this.toggleFontStrikeoutItem2);
            this.richEditBarController2.BarItems.Add(this.toggleFontDoubleStrikeoutItem2);
            this.richEditBarController2.BarItems.Add(this.toggleFontSuperscriptItem2);
            this.richEditBarController2.BarItems.Add(this.toggleFontSubscriptItem2);
            this.richEditBarController2.BarItems.Add(this.changeFontColorItem2);
            this.richEditBarController2.BarItems.Add(this.changeFontBackColorItem2);
            this.richEditBarController2.BarItems.Add(this.changeTextCaseItem2);
            this.richEditBarController2.BarItems.Add(this.makeTextUpperCaseItem2);
            this.richEditBarController2.BarItems.Add(this.makeTextLowerCaseItem2);
            this.richEditBarController2.BarItems.Add(this.capitalizeEachWordCaseItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTextCaseItem2);
            this.richEditBarController2.BarItems.Add(this.clearFormattingItem2);
            this.richEditBarController2.BarItems.Add(this.toggleBulletedListItem2);
            this.richEditBarController2.BarItems.Add(this.toggleNumberingListItem2);
            this.richEditBarController2.BarItems.Add(this.toggleMultiLevelListItem2);
            this.richEditBarController2.BarItems.Add(this.decreaseIndentItem2);
            this.richEditBarController2.BarItems.Add(this.increaseIndentItem2);
            this.richEditBarController2.BarItems.Add(this.toggleParagraphAlignmentLeftItem2);
            this.richEditBarController2.BarItems.Add(this.toggleParagraphAlignmentCenterItem2);
            this.richEditBarController2.BarItems.Add(this.toggleParagraphAlignmentRightItem2);
            this.richEditBarController2.BarItems.Add(this.toggleParagraphAlignmentJustifyItem2);
            this.richEditBarController2.BarItems.Add(this.toggleShowWhitespaceItem2);
            this.richEditBarController2.BarItems.Add(this.changeParagraphLineSpacingItem2);
            this.richEditBarController2.BarItems.Add(this.setSingleParagraphSpacingItem2);
            this.richEditBarController2.BarItems.Add(this.setSesquialteralParagraphSpacingItem2);
            this.richEditBarController2.BarItems.Add(this.setDoubleParagraphSpacingItem2);
            this.richEditBarController2.BarItems.Add(this.showLineSpacingFormItem2);
            this.richEditBarController2.BarItems.Add(this.addSpacingBeforeParagraphItem2);
            this.richEditBarController2.BarItems.Add(this.removeSpacingBeforeParagraphItem2);
            this.richEditBarController2.BarItems.Add(this.addSpacingAfterParagraphItem2);
            this.richEditBarController2.BarItems.Add(this.removeSpacingAfterParagraphItem2);
            this.richEditBarController2.BarItems.Add(this.changeParagraphBackColorItem2);
            this.richEditBarController2.BarItems.Add(this.galleryChangeStyleItem2);
            this.richEditBarController2.BarItems.Add(this.findItem2);
            this.richEditBarController2.BarItems.Add(this.replaceItem2);
            this.richEditBarController2.BarItems.Add(this.toggleFirstRowItem2);
            this.richEditBarController2.BarItems.Add(this.toggleLastRowItem2);
            this.richEditBarController2.BarItems.Add(this.toggleBandedRowsItem2);
            this.richEditBarController2.BarItems.Add(this.toggleFirstColumnItem2);
            this.richEditBarController2.BarItems.Add(this.toggleLastColumnItem2);
            this.richEditBarController2.BarItems.Add(this.toggleBandedColumnsItem2);
            this.richEditBarController2.BarItems.Add(this.galleryChangeTableStyleItem2);
            this.richEditBarController2.BarItems.Add(this.changeTableBorderLineStyleItem2);
            this.richEditBarController2.BarItems.Add(this.changeTableBorderLineWeightItem2);
            this.richEditBarController2.BarItems.Add(this.changeTableBorderColorItem2);
            this.richEditBarController2.BarItems.Add(this.changeTableBordersItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsBottomBorderItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsTopBorderItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsLeftBorderItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsRightBorderItem2);
            this.richEditBarController2.BarItems.Add(this.resetTableCellsAllBordersItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsAllBordersItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsOutsideBorderItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsInsideBorderItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsInsideHorizontalBorderItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsInsideVerticalBorderItem2);
            this.richEditBarController2.BarItems.Add(this.toggleShowTableGridLinesItem2);
            this.richEditBarController2.BarItems.Add(this.changeTableCellsShadingItem2);
            this.richEditBarController2.BarItems.Add(this.selectTableElementsItem2);
            this.richEditBarController2.BarItems.Add(this.selectTableCellItem2);
            this.richEditBarController2.BarItems.Add(this.selectTableColumnItem2);
            this.richEditBarController2.BarItems.Add(this.selectTableRowItem2);
            this.richEditBarController2.BarItems.Add(this.selectTableItem2);
            this.richEditBarController2.BarItems.Add(this.showTablePropertiesFormItem2);
            this.richEditBarController2.BarItems.Add(this.deleteTableElementsItem2);
            this.richEditBarController2.BarItems.Add(this.showDeleteTableCellsFormItem2);
            this.richEditBarController2.BarItems.Add(this.deleteTableColumnsItem2);
            this.richEditBarController2.BarItems.Add(this.deleteTableRowsItem2);
            this.richEditBarController2.BarItems.Add(this.deleteTableItem2);
            this.richEditBarController2.BarItems.Add(this.insertTableRowAboveItem2);
            this.richEditBarController2.BarItems.Add(this.insertTableRowBelowItem2);
            this.richEditBarController2.BarItems.Add(this.insertTableColumnToLeftItem2);
            this.richEditBarController2.BarItems.Add(this.insertTableColumnToRightItem2);
            this.richEditBarController2.BarItems.Add(this.mergeTableCellsItem2);
            this.richEditBarController2.BarItems.Add(this.showSplitTableCellsForm2);
            this.richEditBarController2.BarItems.Add(this.splitTableItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableAutoFitItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableAutoFitContentsItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableAutoFitWindowItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableFixedColumnWidthItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsTopLeftAlignmentItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsMiddleLeftAlignmentItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsBottomLeftAlignmentItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsTopCenterAlignmentItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsMiddleCenterAlignmentItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsBottomCenterAlignmentItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsTopRightAlignmentItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsMiddleRightAlignmentItem2);
            this.richEditBarController2.BarItems.Add(this.toggleTableCellsBottomRightAlignmentItem2);
            this.richEditBarController2.BarItems.Add(this.showTableOptionsFormItem2);
            this.richEditBarController2.BarItems.Add(this.insertPageBreakItem22);
            this.richEditBarController2.BarItems.Add(this.insertTableItem2);
            this.richEditBarController2.BarItems.Add(this.insertPictureItem2);
            this.richEditBarController2.BarItems.Add(this.insertFloatingPictureItem2);
            this.richEditBarController2.BarItems.Add(this.insertBookmarkItem2);
            this.richEditBarController2.BarItems.Add(this.insertHyperlinkItem2);
            this.richEditBarController2.BarItems.Add(this.editPageHeaderItem2);
            this.richEditBarController2.BarItems.Add(this.editPageFooterItem2);
            this.richEditBarController2.BarItems.Add(this.insertPageNumberItem2);
            this.richEditBarController2.BarItems.Add(this.insertPageCountItem2);
            this.richEditBarController2.BarItems.Add(this.insertTextBoxItem2);
            this.richEditBarController2.BarItems.Add(this.insertSymbolItem2);
            this.richEditBarController2.Control = this.richEditControl1;
            // 
            // FormDevXEditor
            // 
            this.ClientSize = new System.Drawing.Size(839, 626);
            this.Controls.Add(this.richEditControl1);
            this.Controls.Add(this.ribbonControl2);
            this.Name = "FormDevXEditor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDevXEditor_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichEditFontSizeEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBorderLineStyle2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBorderLineWeight2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
    }

    #endregion

    private RichEditBarController richEditBarController2;
    private LanbeVio.UiControls.RichEdit.AvaRichEditControl richEditControl1;
    private RibbonControl ribbonControl2;
    private TableToolsRibbonPageCategory tableToolsRibbonPageCategory2;
    private TableDesignRibbonPage tableDesignRibbonPage2;
    private TableStyleOptionsRibbonPageGroup tableStyleOptionsRibbonPageGroup2;
    private TableStylesRibbonPageGroup tableStylesRibbonPageGroup2;
    private TableDrawBordersRibbonPageGroup tableDrawBordersRibbonPageGroup2;
    private TableLayoutRibbonPage tableLayoutRibbonPage2;
    private TableTableRibbonPageGroup tableTableRibbonPageGroup2;
    private TableRowsAndColumnsRibbonPageGroup tableRowsAndColumnsRibbonPageGroup2;
    private TableMergeRibbonPageGroup tableMergeRibbonPageGroup2;
    private TableCellSizeRibbonPageGroup tableCellSizeRibbonPageGroup2;
    private TableAlignmentRibbonPageGroup tableAlignmentRibbonPageGroup2;
    private HomeRibbonPage homeRibbonPage2;
    private ClipboardRibbonPageGroup clipboardRibbonPageGroup2;
    private FontRibbonPageGroup fontRibbonPageGroup2;
    private ParagraphRibbonPageGroup paragraphRibbonPageGroup2;
    private StylesRibbonPageGroup stylesRibbonPageGroup2;
    private EditingRibbonPageGroup editingRibbonPageGroup2;
    private InsertRibbonPage insertRibbonPage2;
    private PagesRibbonPageGroup pagesRibbonPageGroup2;
    private TablesRibbonPageGroup tablesRibbonPageGroup2;
    private IllustrationsRibbonPageGroup illustrationsRibbonPageGroup2;
    private LinksRibbonPageGroup linksRibbonPageGroup2;
    private HeaderFooterRibbonPageGroup headerFooterRibbonPageGroup2;
    private TextRibbonPageGroup textRibbonPageGroup2;
    private SymbolsRibbonPageGroup symbolsRibbonPageGroup2;
    private PasteItem pasteItem2;
    private CutItem cutItem2;
    private CopyItem copyItem2;
    private PasteSpecialItem pasteSpecialItem2;
    private BarButtonGroup barButtonGroup8;
    private ChangeFontNameItem changeFontNameItem2;
    private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repositoryItemFontEdit2;
    private ChangeFontSizeItem changeFontSizeItem2;
    private DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit repositoryItemRichEditFontSizeEdit2;
    private FontSizeIncreaseItem fontSizeIncreaseItem2;
    private FontSizeDecreaseItem fontSizeDecreaseItem2;
    private BarButtonGroup barButtonGroup9;
    private ToggleFontBoldItem toggleFontBoldItem2;
    private ToggleFontItalicItem toggleFontItalicItem2;
    private ToggleFontUnderlineItem toggleFontUnderlineItem2;
    private ToggleFontDoubleUnderlineItem toggleFontDoubleUnderlineItem2;
    private ToggleFontStrikeoutItem toggleFontStrikeoutItem2;
    private ToggleFontDoubleStrikeoutItem toggleFontDoubleStrikeoutItem2;
    private ToggleFontSuperscriptItem toggleFontSuperscriptItem2;
    private ToggleFontSubscriptItem toggleFontSubscriptItem2;
    private BarButtonGroup barButtonGroup10;
    private ChangeFontColorItem changeFontColorItem2;
    private ChangeFontBackColorItem changeFontBackColorItem2;
    private ChangeTextCaseItem changeTextCaseItem2;
    private MakeTextUpperCaseItem makeTextUpperCaseItem2;
    private MakeTextLowerCaseItem makeTextLowerCaseItem2;
    private CapitalizeEachWordCaseItem capitalizeEachWordCaseItem2;
    private ToggleTextCaseItem toggleTextCaseItem2;
    private ClearFormattingItem clearFormattingItem2;
    private BarButtonGroup barButtonGroup11;
    private ToggleBulletedListItem toggleBulletedListItem2;
    private ToggleNumberingListItem toggleNumberingListItem2;
    private ToggleMultiLevelListItem toggleMultiLevelListItem2;
    private BarButtonGroup barButtonGroup12;
    private DecreaseIndentItem decreaseIndentItem2;
    private IncreaseIndentItem increaseIndentItem2;
    private ToggleShowWhitespaceItem toggleShowWhitespaceItem2;
    private BarButtonGroup barButtonGroup13;
    private ToggleParagraphAlignmentLeftItem toggleParagraphAlignmentLeftItem2;
    private ToggleParagraphAlignmentCenterItem toggleParagraphAlignmentCenterItem2;
    private ToggleParagraphAlignmentRightItem toggleParagraphAlignmentRightItem2;
    private ToggleParagraphAlignmentJustifyItem toggleParagraphAlignmentJustifyItem2;
    private BarButtonGroup barButtonGroup14;
    private ChangeParagraphLineSpacingItem changeParagraphLineSpacingItem2;
    private SetSingleParagraphSpacingItem setSingleParagraphSpacingItem2;
    private SetSesquialteralParagraphSpacingItem setSesquialteralParagraphSpacingItem2;
    private SetDoubleParagraphSpacingItem setDoubleParagraphSpacingItem2;
    private ShowLineSpacingFormItem showLineSpacingFormItem2;
    private AddSpacingBeforeParagraphItem addSpacingBeforeParagraphItem2;
    private RemoveSpacingBeforeParagraphItem removeSpacingBeforeParagraphItem2;
    private AddSpacingAfterParagraphItem addSpacingAfterParagraphItem2;
    private RemoveSpacingAfterParagraphItem removeSpacingAfterParagraphItem2;
    private ChangeParagraphBackColorItem changeParagraphBackColorItem2;
    private GalleryChangeStyleItem galleryChangeStyleItem2;
    private FindItem findItem2;
    private ReplaceItem replaceItem2;
    private ToggleFirstRowItem toggleFirstRowItem2;
    private ToggleLastRowItem toggleLastRowItem2;
    private ToggleBandedRowsItem toggleBandedRowsItem2;
    private ToggleFirstColumnItem toggleFirstColumnItem2;
    private ToggleLastColumnItem toggleLastColumnItem2;
    private ToggleBandedColumnsItem toggleBandedColumnsItem2;
    private GalleryChangeTableStyleItem galleryChangeTableStyleItem2;
    private ChangeTableBorderLineStyleItem changeTableBorderLineStyleItem2;
    private RepositoryItemBorderLineStyle repositoryItemBorderLineStyle2;
    private ChangeTableBorderLineWeightItem changeTableBorderLineWeightItem2;
    private RepositoryItemBorderLineWeight repositoryItemBorderLineWeight2;
    private ChangeTableBorderColorItem changeTableBorderColorItem2;
    private ChangeTableBordersItem changeTableBordersItem2;
    private ToggleTableCellsBottomBorderItem toggleTableCellsBottomBorderItem2;
    private ToggleTableCellsTopBorderItem toggleTableCellsTopBorderItem2;
    private ToggleTableCellsLeftBorderItem toggleTableCellsLeftBorderItem2;
    private ToggleTableCellsRightBorderItem toggleTableCellsRightBorderItem2;
    private ResetTableCellsAllBordersItem resetTableCellsAllBordersItem2;
    private ToggleTableCellsAllBordersItem toggleTableCellsAllBordersItem2;
    private ToggleTableCellsOutsideBorderItem toggleTableCellsOutsideBorderItem2;
    private ToggleTableCellsInsideBorderItem toggleTableCellsInsideBorderItem2;
    private ToggleTableCellsInsideHorizontalBorderItem toggleTableCellsInsideHorizontalBorderItem2;
    private ToggleTableCellsInsideVerticalBorderItem toggleTableCellsInsideVerticalBorderItem2;
    private ToggleShowTableGridLinesItem toggleShowTableGridLinesItem2;
    private ChangeTableCellsShadingItem changeTableCellsShadingItem2;
    private SelectTableElementsItem selectTableElementsItem2;
    private SelectTableCellItem selectTableCellItem2;
    private SelectTableColumnItem selectTableColumnItem2;
    private SelectTableRowItem selectTableRowItem2;
    private SelectTableItem selectTableItem2;
    private ShowTablePropertiesFormItem showTablePropertiesFormItem2;
    private DeleteTableElementsItem deleteTableElementsItem2;
    private ShowDeleteTableCellsFormItem showDeleteTableCellsFormItem2;
    private DeleteTableColumnsItem deleteTableColumnsItem2;
    private DeleteTableRowsItem deleteTableRowsItem2;
    private DeleteTableItem deleteTableItem2;
    private InsertTableRowAboveItem insertTableRowAboveItem2;
    private InsertTableRowBelowItem insertTableRowBelowItem2;
    private InsertTableColumnToLeftItem insertTableColumnToLeftItem2;
    private InsertTableColumnToRightItem insertTableColumnToRightItem2;
    private MergeTableCellsItem mergeTableCellsItem2;
    private ShowSplitTableCellsForm showSplitTableCellsForm2;
    private SplitTableItem splitTableItem2;
    private ToggleTableAutoFitItem toggleTableAutoFitItem2;
    private ToggleTableAutoFitContentsItem toggleTableAutoFitContentsItem2;
    private ToggleTableAutoFitWindowItem toggleTableAutoFitWindowItem2;
    private ToggleTableFixedColumnWidthItem toggleTableFixedColumnWidthItem2;
    private ToggleTableCellsTopLeftAlignmentItem toggleTableCellsTopLeftAlignmentItem2;
    private ToggleTableCellsMiddleLeftAlignmentItem toggleTableCellsMiddleLeftAlignmentItem2;
    private ToggleTableCellsBottomLeftAlignmentItem toggleTableCellsBottomLeftAlignmentItem2;
    private ToggleTableCellsTopCenterAlignmentItem toggleTableCellsTopCenterAlignmentItem2;
    private ToggleTableCellsMiddleCenterAlignmentItem toggleTableCellsMiddleCenterAlignmentItem2;
    private ToggleTableCellsBottomCenterAlignmentItem toggleTableCellsBottomCenterAlignmentItem2;
    private ToggleTableCellsTopRightAlignmentItem toggleTableCellsTopRightAlignmentItem2;
    private ToggleTableCellsMiddleRightAlignmentItem toggleTableCellsMiddleRightAlignmentItem2;
    private ToggleTableCellsBottomRightAlignmentItem toggleTableCellsBottomRightAlignmentItem2;
    private ShowTableOptionsFormItem showTableOptionsFormItem2;
    private InsertPageBreakItem2 insertPageBreakItem22;
    private InsertTableItem insertTableItem2;
    private InsertPictureItem insertPictureItem2;
    private InsertFloatingPictureItem insertFloatingPictureItem2;
    private InsertBookmarkItem insertBookmarkItem2;
    private InsertHyperlinkItem insertHyperlinkItem2;
    private EditPageHeaderItem editPageHeaderItem2;
    private EditPageFooterItem editPageFooterItem2;
    private InsertPageNumberItem insertPageNumberItem2;
    private InsertPageCountItem insertPageCountItem2;
    private InsertTextBoxItem insertTextBoxItem2;
    private InsertSymbolItem insertSymbolItem2;
}
