/*
 * Replaces DevExpress rich-edit commands for print preview, paste and drag-copy. The preview
 * temporarily substitutes each text variable's key with its value in the body, headers and
 * footers. It then undoes exactly the counted replacements and restores the Modified flag. Paste
 * and drag-copy both run Convert.PasteText: paste, optionally delete images, then rebuild the
 * document through the tree parser. It next normalizes fonts and paragraphs, registers a new
 * field, and finally selects the inserted text at the restored scroll position.
 */
using System;
using System.Linq;
using System.Reflection;
using LanbeVio.AvaText.DevX;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Parser;
using DevExpress.Office.Commands.Internal;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Commands.Internal;

namespace LanbeVio.UiControls.RichEdit.CustomCommands
{
	public class CustomPrintPreviewCommand : PrintPreviewCommand
	{
		private readonly TextVariables amm;
		public CustomPrintPreviewCommand(IRichEditControl control, TextVariables textVariablen)
            : base(control)
		{
			amm = textVariablen;
		}

		/// <summary>
		/// Reflects over every public property of the variables object; non-null VariableItem
		/// values and each item of a VariableCollection are substituted before the preview.
		/// </summary>
		protected override void ExecuteCore()
		{
			var avaControl = (RichEditControl)Control;
			var modified = avaControl.Modified;

			using (_ = new System.IO.MemoryStream())
			{
				// Counts ReplaceAll calls that replaced at least once; each one is reverted by one
				// Undo after the preview.
				var undoStack = 0;
				foreach (var prop in amm.GetType().GetProperties())
				{
					var value = prop.GetValue(amm, null);
					if (value == null)
						continue;
					if (value is VariableItem vi)
						if (vi.Value != null)
							ParseVariables(avaControl, vi, ref undoStack);
					if (value is not VariableCollection vc)
						continue;
					foreach (var vci in vc)
						ParseVariables(avaControl, vci, ref undoStack);
				}

				base.ExecuteCore();

				for (var u = 0; u < undoStack; u++)
					avaControl.Undo();
				// Clearing the undo history and restoring Modified means the preview leaves no
				// redo entries and no dirty flag.
				avaControl.ClearUndo();
				avaControl.Modified = modified;
			}
		}

		/// <summary>
		/// Replaces case-sensitively in first, even and odd headers and footers of every section,
		/// then in the body; a key found in one section's first header and in the body raises
		/// undoStack by 2.
		/// </summary>
		private static void ParseVariables(RichEditControl richEditControl, VariableItem vi, ref int undoStack)
		{
			foreach (var section in richEditControl.Document.Sections)
			{
				ChangeSectionHeader(section, HeaderFooterType.First, vi, ref undoStack);
				ChangeSectionHeader(section, HeaderFooterType.Even, vi, ref undoStack);
				ChangeSectionHeader(section, HeaderFooterType.Odd, vi, ref undoStack);
			}
			if (0 < richEditControl.Document.ReplaceAll(TextVariables.CleanVariableKey(vi.Key, true), vi.Value, SearchOptions.CaseSensitive))
				undoStack++;
		}

		private static void ChangeSectionHeader(Section section, HeaderFooterType headerFooterType, VariableItem vi, ref int undoStack)
		{
			// Each header and footer is edited between a matching Begin/End update pair.
			var su = section.BeginUpdateHeader(headerFooterType);
			if (0 < su.ReplaceAll(TextVariables.CleanVariableKey(vi.Key, true), vi.Value, SearchOptions.CaseSensitive))
				undoStack++;
			section.EndUpdateHeader(su);

			su = section.BeginUpdateFooter(headerFooterType);
			if (0 < su.ReplaceAll(TextVariables.CleanVariableKey(vi.Key, true), vi.Value, SearchOptions.CaseSensitive))
				undoStack++;
			section.EndUpdateFooter(su);
		}
	}

	public class CustomCopySelectionCommand : CopySelectionCommand
	{
		public CustomCopySelectionCommand(IRichEditControl control)
			: base(control)
		{
		}

	}

	public class CustomPasteSelectionCommand : PasteSelectionCommand
	{
		public CustomPasteSelectionCommand(IRichEditControl control)
			: base(control)
		{
		}

		/// <summary>
		/// Routes ordinary clipboard pastes through CustomPasteSelectionCoreCommand and hence
		/// Convert.PasteText.
		/// </summary>
		protected override RichEditCommand CreateInsertObjectCommand()
		{
			return new CustomPasteSelectionCoreCommand(Control, new ClipboardPasteSource());
		}


	}

	public class CustomDragCopy : DragCopyContentCommand
	{
		private readonly AvaRichEditControl _richEdit;
		public CustomDragCopy(IRichEditControl control)
			: base(control)
		{
			_richEdit = control as AvaRichEditControl;
		}

		public override void ForceExecute(ICommandUIState state)
		{
			// The scroll position is stored on the control before pasting.
			if (_richEdit != null)
				_richEdit.StoredScrollingPosition = _richEdit.VerticalScrollValue;
			Convert.PasteText(Control);
		}
	}

	public class CustomPasteSelectionCoreCommand : PasteSelectionCoreCommand
	{
		private readonly AvaRichEditControl _richEdit;

		public CustomPasteSelectionCoreCommand(IRichEditControl control, PasteSource pasteSource)
			: base(control, pasteSource)
		{
			_richEdit = control as AvaRichEditControl;
		}

		public override void ForceExecute(ICommandUIState state)
		{
			if (_richEdit != null)
				_richEdit.StoredScrollingPosition = _richEdit.VerticalScrollValue;
			Convert.PasteText(Control);
		}
	}

	public static class Convert
	{
		public static void PasteText(IRichEditControl control)
		{
			var ae = new AvaError("Text einfügen...");
			// Only AvaRichEditControl instances are handled; other controls get no paste at all.
			if (control is not AvaRichEditControl reds)
				return;

			// Snapshot of existing fields, used later to detect fields brought in by the paste.
			var textFieldsOriginal = control.Document.Fields.Get(control.Document.Range);
			reds.Document.ReplaceAll("\t", "", SearchOptions.None);
			var scrollingLongValue = reds.VerticalScrollValue;

			// Caret position, line breaks and fields before the caret together give the start
			// offset of the inserted text.
			var pos = reds.Document.CaretPosition.ToInt();
			var range = reds.Document.CreateRange(0, reds.Document.CaretPosition.ToInt());
			var newLinesInFrontCaret = reds.Document.GetText(range).Count(x => x == '\n');
			var numberOfLuecken = 0;
			// Counts fields starting before the caret, with the second counted twice: one field
			// gives 1, two give 3, three give 4.
			foreach (var field in reds.Document.Fields)
				if (field.Range.Start.ToInt() < reds.Document.CaretPosition.ToInt())
				{
					if (numberOfLuecken == 1)
						numberOfLuecken++;
					numberOfLuecken++;
				}

			var originalLaenge = reds.Document.Length;

			// Without formatting allowed, plain text is pasted and the parse, cleanup and
			// selection steps are skipped.
			if (!reds.AllowFormat)
			{
				control.Document.Paste(DocumentFormat.PlainText);
				return;
			}

			reds.Document.Paste();

			// Images are deleted after the paste, so the pasted ones go with those already in the text.
			if (!reds.AllowImages)
				DeleteImages(reds);

			// Rebuilds the document through the tree parser, keeping styles but not expanding
			// variable values.
			ParseTree(reds, reds.PrgConfig, reds.Lpm, ae);

			//Übernommenen Text bereinigen
			CleanseNewContent(control, reds.PrgConfig, textFieldsOriginal, reds);

			SetParagraphs(reds);

			//Text so positionieren, dass der neue Text verfolgt werden kann
			var distance = pos + newLinesInFrontCaret + numberOfLuecken;
			if (distance < reds.Text.Length)
				reds.SelectionStart = distance;
			// The growth in document length is selected only when it fits after distance.
			var x = reds.Document.Length - originalLaenge;
			if (x > 0 && x <= reds.Text.Length - distance)
				reds.SelectionLength = x;
			reds.VerticalScrollValue = scrollingLongValue;
		}

		public static void CleanseNewContent(IRichEditControl control, ProgramConfig prgCfg, ReadOnlyFieldCollection textFieldsOriginal, AvaRichEditControl reds)
		{
			//Schriftart und Absatzausrichtung des kopierten Textes wird auf Systemstandards gesetzt und Tabs aus dem Text entfernt
			var charProp = control.Document.BeginUpdateCharacters(control.Document.Range);
			charProp.FontSize = prgCfg.UiP.FLangtext.Font.FontValue.SizeInPoints;
			charProp.FontName = prgCfg.UiP.FLangtext.Font.FontValue.Name;
			control.Document.EndUpdateCharacters(charProp);

			var paraProp = control.Document.BeginUpdateParagraphs(control.Document.Range);
			paraProp.Alignment = ParagraphAlignment.Left;
			control.Document.EndUpdateParagraphs(paraProp);

			control.Document.ReplaceAll("\t", "", SearchOptions.None);

			// neue Textfelder (Variablen) einreihen
			var textFields = control.Document.Fields.Get(control.Document.Range);
			// Only the first field missing from the snapshot is registered, then the method
			// returns.
			if (textFields.Count > textFieldsOriginal.Count)
				foreach (var field in textFields)
					if (!textFieldsOriginal.Contains(field))
					{
						((AvaRichEditControl)control).InsertTextFieldIntoTextFieldDictionary(field, reds.TextFieldDictionary.Values.ToList());
						return;
					}
		}

		public static void ParseTree(AvaRichEditControl reds, ProgramConfig prgCfg, LueckenParseMode lpm, AvaError ae)
		{
			// Converts the document to a tree and writes it back to the control with the given
			// parse mode and error collector.
			var textToTree = new DevXToTree(reds.Document, null, ae, null);
			var devXparams = new ParseParamsDevX(prgCfg, new IRefItem("Zwischenablage"), ae)
			{
				Lpm = lpm,
				ParseTextVariableValues = false,
				KeepStyles = true,
			};
			var treeTraverser = new TreeTraverserDevX(reds, devXparams);
			treeTraverser.SetToDevX(textToTree.Get());
		}

		public static void SetParagraphs(AvaRichEditControl richEditControl)
		{
			// Outline levels 1 to 3 get the matching numbered heading style, e.g. level 2 takes
			// "Überschrift2"; all others get "Normal".
			foreach (var p in richEditControl.Document.Paragraphs)
				p.Style = p.OutlineLevel is >= 1 and <= 3
					? richEditControl.Document.ParagraphStyles[$"Überschrift{p.OutlineLevel}"]
					: richEditControl.Document.ParagraphStyles["Normal"];

			var paraProp = richEditControl.Document.BeginUpdateParagraphs(richEditControl.Document.Range);
			paraProp.SpacingAfter = richEditControl.PrgConfig.UiP.FLangtext.SpacingParagraph;
			paraProp.SpacingBefore = 0;
			richEditControl.Document.EndUpdateParagraphs(paraProp);
		}

		private static void DeleteImages(AvaRichEditControl richEditControl)
		{
			// Iterates backwards so deletions do not shift the indices still to visit; shapes
			// holding a text box are kept.
			for (var i = richEditControl.Document.Shapes.Count - 1; i >= 0; i--)
				if (richEditControl.Document.Shapes[i].ShapeFormat.TextBox == null)
				{
					var dr = richEditControl.Document.Shapes[i].Range;
					richEditControl.Document.Delete(dr);
				}

			for (var i = richEditControl.Document.Images.Count - 1; i >= 0; i--)
			{
				var dr = richEditControl.Document.Images[i].Range;
				richEditControl.Document.Delete(dr);
			}
		}
	}
}
