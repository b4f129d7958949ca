/*
 * Pasted or inserted rich-edit content is normalized in place. ProcessInsertedContent wraps the
 * caller's insert action in one BeginUpdate/EndUpdate block and recovers the inserted range from
 * the number of characters the insert left untouched. It then deletes tabs, pulls out images,
 * optionally round-trips the content through a temporary control via ParseTree, and forces the
 * editor font and paragraph styles. After the update block it puts the images back at their
 * recorded offsets. PasteText is the clipboard entry point and passes the paste as that insert
 * action, together with the fields captured beforehand so CleanseNewContent can find the ones the
 * paste added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using LanbeVio.AvaText.DevX;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.Logics.Parser;
using DevExpress.Office.Utils;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;

namespace LanbeVio.UiControls.RichEdit
{
    /// <summary>
    /// Positions in the control may have been invalidated after insertion
    /// so the rtf is parsed into a temporary control
    /// then formattings and images are re-applied manually
    /// </summary>
    public static class CustomCommandHelper
    {
        /// <summary>
        /// Extract images from the pasted content, return their instances and rects,
        /// and remove them from the document.
        /// </summary>
        public static List<(byte[] bytes, int pastePosition, float width, float height, string source)>
            ExtractAndRemovePastedImages(AvaRichEditControl control, int pasteStartPosition, int? pasteEndPosition = null)
        {
            // Matches are collected first and deleted in a second loop, so the document is not
            // changed while its image collection is being enumerated.
            List<(byte[] bytes, int pastePosition, float width, float height, string source)> images = new();
            List<DocumentImage> imagesToDelete = new();
            foreach (DocumentImage img in control.Document.Images.Get(control.Document.Range))
            {
                // Only images starting in [pasteStartPosition, pasteEndPosition) are taken; with
                // no end given, everything from the start to the document end qualifies.
                if (img.Range.Start.ToInt() >= pasteStartPosition &&
                    (!pasteEndPosition.HasValue || img.Range.Start.ToInt() < pasteEndPosition.Value))
                {
                    // The image data is re-encoded as PNG, and these bytes are also what gets
                    // written to disk if the image later needs a new source file.
                    byte[] imageBytes = img.Image.GetImageBytes(OfficeImageFormat.Png);
                    // Offsets are stored relative to the paste start, so they stay usable after
                    // the content around them changes; an image at 57 with start 50 is recorded as
                    // 7.
                    int relativePos = img.Range.Start.ToInt() - pasteStartPosition;
                    images.Add((imageBytes, relativePos, img.Size.Width, img.Size.Height, img.Uri));
                    imagesToDelete.Add(img);
                }
            }

            foreach (DocumentImage img in imagesToDelete)
            {
                control.Document.Delete(img.Range);
            }

            return images;
        }

        public static void ReinsertExtractedImages(
            AvaRichEditControl control,
            List<(byte[] bytes, int pastePosition, float width, float height, string source)> images,
            int pasteStartPosition, AvaError ae)
        {
            // Each offset was recorded before any image was deleted, so it still counts the
            // earlier images; reinserting in the same document order puts each image back where it
            // was.
            foreach ((byte[] bytes, int pastePosition, float width, float height, string src) in images)
            {
                // The relative offset is turned back into an absolute position; with start 50 and
                // offset 7 the image goes to 57.
                int newInsertPos = pasteStartPosition + pastePosition;
                DocumentPosition pos = control.Document.CreatePosition(newInsertPos);
                using (MemoryStream ms = new(bytes))
                {
                    Image image = Image.FromStream(ms);
                    DocumentImage newImage = control.Document.Images.Insert(pos, image);
                    newImage.Size = new SizeF(width, height);

                    string source = src;
                    // When the image has no source path or its file no longer exists, the PNG
                    // bytes are saved under a file name from DataControl.GetGrafikFileName, so
                    // Source names a file that exists.
                    if (string.IsNullOrEmpty(src) || !File.Exists(src))
                    {
                        source = DataControl.GetGrafikFileName(ae, false);
                        File.WriteAllBytes(source, bytes);
                    }
                    // Width and height are converted from the document unit to millimetres and
                    // rounded by adding 0.5 before truncating, so 25.6 mm becomes 26; Source is
                    // XML-escaped.
                    ImageAttributes newAttributes = new ImageAttributes()
                    {
                        Width = (int)(DevXToTree.FromDocumentToMm(control.Document.Unit, width) + 0.5),
                        Height = (int)(DevXToTree.FromDocumentToMm(control.Document.Unit, height) + 0.5),
                        Alignment = ImageAlignment.Left,
                        Source = System.Security.SecurityElement.Escape(source),
                        Reference = ImageReference.Text,
                    };
                    control.InsertImageIntoImageDictionary(newImage, newAttributes);
                }
            }
        }

        /// <summary>
        /// Pastes the clipboard content (as plain text unless formatting is allowed)
        /// and processes the inserted content.
        /// </summary>
        public static void PasteText(IRichEditControl control)
        {
            AvaError ae = new AvaError("Text einfügen...");
            if (control is not AvaRichEditControl orgControl)
                return;

            // Fields present before the paste are captured here so CleanseNewContent can tell
            // which fields the paste added.
            ReadOnlyFieldCollection textFieldsOriginal =
                control.Document.Fields.Get(control.Document.Range);

            // The current selection is the target range, so the paste replaces it and the
            // processed content is selected afterwards.
            ProcessInsertedContent(orgControl, orgControl.Document.Selection, textFieldsOriginal, ae,
                () =>
                {
                    // Without AllowFormat only plain text is pasted, and ProcessInsertedContent
                    // then also skips the parse step.
                    if (!orgControl.AllowFormat)
                    {
                        control.Document.Paste(DocumentFormat.PlainText);
                        return;
                    }
                    control.Document.Paste();
                });

            orgControl.ScrollToCaret();
        }

        public static void ProcessInsertedContent(AvaRichEditControl control, DocumentRange range,
            ReadOnlyFieldCollection textFieldsOriginal, AvaError ae, Action insert = null)
        {
            // The range start is kept fixed while the content changes, and every range after the
            // insert is rebuilt from this start.
            int start = range.Start.ToInt();
            // This is the number of characters outside the target range, which the insert leaves
            // alone; the new content length is the document length minus this count. With length
            // 100 and a selection of 10 at 40 it is 90, and a paste that grows the document to 120
            // gives a new range at 40 with length 30.
            int end = control.Document.Length - range.Length;
            List<(byte[] bytes, int pastePosition, float width, float height, string source)> images;
            // All edits up to image reinsertion are batched, and the finally block makes sure
            // EndUpdate runs even on the early return or an exception.
            control.Document.BeginUpdate();
            try
            {
                // paste action determined by the caller
                if (insert != null)
                {
                    insert();
                }

                // get from positions after paste
                range = control.Document.CreateRange(start, control.Document.Length - end);

                // Nothing was inserted, so all further processing, including the new selection, is
                // skipped; EndUpdate still runs in the finally block.
                if (range.Length == 0)
                {
                    return;
                }

                // strip tabs
                foreach (DocumentRange tabRange in control.Document.FindAll("\t", SearchOptions.None, range).AsEnumerable().Reverse())
                {
                    control.Document.Delete(tabRange);
                }

                // The range is rebuilt after every step that changes the length, using the same
                // start and untouched-character count.
                range = control.Document.CreateRange(start, control.Document.Length - end);

                // extract pasted images
                images = ExtractAndRemovePastedImages(control, start, range.End.ToInt());

                // After image removal the content may be empty, for example when the paste was a
                // single image; formatting is then skipped, but the images are still reinserted.
                range = control.Document.CreateRange(start, control.Document.Length - end);
                if (range.Length > 0)
                {
                    // parse inserted content
                    if (control.AllowFormat)
                    {
                        // Parsing replaces the content, so the returned range is the one formatted
                        // next.
                        range = ParseInsertedContent(control, range, ae);
                    }
                    // set document text formatting
                    CleanseNewContent(control, textFieldsOriginal, range);
                    SetParagraphs(control, range);
                }
            }
            finally
            {
                control.Document.EndUpdate();
            }

            // reinsert images at new positions
            if (control.AllowImages && images.Count > 0)
            {
                // This runs after EndUpdate; when AllowImages is false the extracted images stay
                // removed.
                ReinsertExtractedImages(control, images, start, ae);
            }

            // The selection spans the final content, including reinserted images, because the
            // untouched-character count is still valid.
            control.Document.Selection = control.Document.CreateRange(start, control.Document.Length - end);
            control.Document.CaretPosition = control.Document.Selection.End;
        }

        public static void CleanseNewContent(AvaRichEditControl control, ReadOnlyFieldCollection textFieldsOriginal, DocumentRange range)
        {
            // The editor's own TextFormat wins; otherwise the program-wide FLangtext format is
            // used.
            PrintFormatObject force = control.TextFormat ?? control.PrgConfig.UiP.FLangtext;
            // format new content
            CharacterProperties characterProperties = control.Document.BeginUpdateCharacters(range);
            // Only font size and name are forced, and all other character properties of the new
            // content are kept.
            characterProperties.FontSize = force.Font.FontValue.SizeInPoints;
            characterProperties.FontName = force.Font.FontValue.Name;
            control.Document.EndUpdateCharacters(characterProperties);

            ReadOnlyFieldCollection fields = control.Document.Fields.Get(control.Document.Range);
            // If the field count did not grow, no new field can exist and the lookup is skipped.
            if (fields.Count <= textFieldsOriginal.Count)
                return;

            foreach (Field field in fields)
            {
                if (textFieldsOriginal.Contains(field))
                    continue;

                // Only the first field not in the original collection is registered, along with
                // the dictionary's current values, and the method then returns.
                control.InsertTextFieldIntoTextFieldDictionary(field,
                    control.TextFieldDictionary.Values.ToList());
                return;
            }
        }

        public static void ParseTree(AvaRichEditControl reds, ProgramConfig prgCfg, LueckenParseMode lpm, AvaError ae)
        {
            // The document is read into a tree, and TreeTraverserDevX writes that tree back into
            // the same control, so reds ends up holding the re-rendered content.
            DevXToTree d2t = new(reds.Document, null, ae, null);

            // The parse is tagged with the "Zwischenablage" reference, keeps styles and does not
            // parse text variable values; the format falls back to FLangtext as in
            // CleanseNewContent.
            ParseParamsDevX ppd = new(
                prgCfg.UiP,
                reds.TextFormat ?? prgCfg.UiP.FLangtext,
                new IRefItem("Zwischenablage"),
                ae)
            {
                Lpm = lpm,
                ParseTextVariableValues = false,
                KeepStyles = true
            };
            TreeTraverserDevX tt = new TreeTraverserDevX(reds, ppd);
            tt.SetToDevX(d2t.Get());
        }

        /// <summary>
        /// Parses the inserted rtf in a temporary control and replaces the range
        /// with the parsed result, restoring lost paragraph breaks
        /// </summary>
        private static DocumentRange ParseInsertedContent(AvaRichEditControl control, DocumentRange range, AvaError ae)
        {
            // count paragraph breaks
            int originalParagraphBreakCount = CountParagraphBreaks(control.Document, range);

            using AvaRichEditControl temp = new AvaRichEditControl() { PrgConfig = control.PrgConfig, TextFormat = control.TextFormat, RtfText = control.Document.GetRtfText(range) };

            // The temporary control holds only the RTF of the inserted range, so the parse works
            // on that content alone.
            ParseTree(temp, control.PrgConfig, control.Lpm, ae);
            // The insert position is taken before the range is deleted, so it marks where the
            // range began.
            DocumentPosition pos = control.Document.CreatePosition(range.Start.ToInt());
            control.Document.Delete(range);
            // The final character of the temporary document, its closing paragraph mark, is left
            // out so it is not copied into the target.
            DocumentRange rangeParse = temp.Document.CreateRange(0, temp.Document.Range.Length - 1);
            DocumentRange newRange = control.Document.InsertRtfText(pos, temp.Document.GetRtfText(rangeParse));

            // With three breaks before parsing and two after, one is missing, so one '\n' is
            // appended at the end of the new range.
            int paragraphsMissing = originalParagraphBreakCount - CountParagraphBreaks(control.Document, newRange);
            if (paragraphsMissing <= 0) return newRange;

            int newStart = newRange.Start.ToInt();
            int newLength = newRange.Length;

            control.Document.InsertText(newRange.End, new string('\n', paragraphsMissing));
            // The range is rebuilt from the saved start and length so it also covers the appended
            // breaks.
            return control.Document.CreateRange(newStart, newLength + paragraphsMissing);
        }

        /// <summary>
        /// Count paragraph breaks in a range by comparing every paragraph's end position
        /// to the range end.
        /// </summary>
        private static int CountParagraphBreaks(Document document, DocumentRange range)
        {
            int rangeEnd = range.End.ToInt();
            // Only paragraphs ending at or before the range end count, so a trailing paragraph
            // that continues past the range is not counted.
            return document.Paragraphs.Get(range).Count(paragraph => paragraph.Range.End.ToInt() <= rangeEnd);
        }

        /// <summary>
        /// Sets paragraph styles based on their outline level and applies the editor's paragraph spacing.
        /// Pasted paragraphs are also aligned left.
        /// </summary>
        public static void SetParagraphs(AvaRichEditControl richEditControl, DocumentRange range = null)
        {
            // A given range means pasted content; without one the whole document is processed and
            // alignment is left alone.
            bool isPasting = range != null;

            if (range == null)
                range = richEditControl.Document.Range;

            float spacing = GetEditorParagraphSpacing(richEditControl);

            // Only paragraphs lying entirely inside the range are changed; paragraphs that merely
            // overlap its edges keep their settings.
            IEnumerable<Paragraph> paragraphs = richEditControl.Document.Paragraphs.Get(range).Where(paragraph => paragraph.Range.Start.ToInt() >= range.Start.ToInt() && paragraph.Range.End.ToInt() <= range.End.ToInt());
            foreach (Paragraph paragraph in paragraphs)
            {
                // Outline levels 1 to 3 map to the styles "Überschrift1" to "Überschrift3", and
                // any other level, including 0, gets "Normal".
                paragraph.Style = paragraph.OutlineLevel is >= 1 and <= 3 ?
                    richEditControl.Document.ParagraphStyles[$"Überschrift{paragraph.OutlineLevel}"] :
                    richEditControl.Document.ParagraphStyles["Normal"];

                if (isPasting)
                    paragraph.Alignment = ParagraphAlignment.Left;

                // All spacing goes after the paragraph, and space before is zeroed.
                paragraph.SpacingAfter = spacing;
                paragraph.SpacingBefore = 0;
            }
        }

        /// <summary>
        /// Half the font size of the editor's text format, in the document's unit.
        /// </summary>
        public static float GetEditorParagraphSpacing(AvaRichEditControl control)
        {
            // An 11 pt font gives 5.5 pt of spacing.
            float points = (control.TextFormat ?? control.PrgConfig.UiP.FLangtext).Font.FontValue.SizeInPoints / 2f;
            // Document units are 1/300 inch, so 5.5 pt is about 22.9 (5.5 / 72 × 300).
            float documents = Units.PointsToDocumentsF(points);
            // The value is returned in the document's own unit; any unit not listed throws
            // ArgumentOutOfRangeException.
            return control.Document.Unit switch
            {
                DevExpress.Office.DocumentUnit.Document => documents,
                DevExpress.Office.DocumentUnit.Point => points,
                DevExpress.Office.DocumentUnit.Millimeter => Units.DocumentsToMillimetersF(documents),
                DevExpress.Office.DocumentUnit.Centimeter => Units.DocumentsToCentimetersF(documents),
                DevExpress.Office.DocumentUnit.Inch => Units.DocumentsToInchesF(documents),
                _ => throw new ArgumentOutOfRangeException("Unit")
            };
        }
    }
}
