/*
 * Holds one position text, with its short text, unit, long text, comment and translations, and
 * decides whether two such texts count as equal. IsEqual combines the field checks. The long-text
 * check runs from cheap to costly: equality after XmlDecode, then image comparison, then
 * comparison with whitespace and tags removed, and finally a gap-aware match. That match splits
 * the shorter text at empty <al> tags and looks for its pieces in order in the longer text. Gap
 * and marker counts come from scanning the raw long text for tag prefixes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using LanbeVio.AvaText;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Localization.PosTranslation;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;

namespace LanbeVio.DataTypes.Pos.Text
{
    public partial class PositionstextContent
    {
        #region Properties

        public int Id;

        public string Kurztext;

        public EinheitClass Einheit;

        public LargeString Langtext;

        public Kommentar Kommentar;

        public bool IsRegieposition;

        public TranslationItemCollection Translations;

        #endregion Properties

        #region Constructors

        public PositionstextContent()
        {
            Id = 0;
            Kurztext = "";
            Einheit = new EinheitClass();
            Langtext = "";
            Kommentar = new Kommentar();
            IsRegieposition = false;
            Translations = new TranslationItemCollection();
        }

        public PositionstextContent(PositionstextContent ptc)
        {
            Id = ptc.Id;
            Kurztext = ptc.Kurztext;
            Einheit = EinheitClass.Copy(ptc.Einheit);
            // Langtext shares the source's LargeString instance; its value is read-only, so
            // neither copy can change it through that instance.
            Langtext = ptc.Langtext;
            Kommentar = new Kommentar(ptc.Kommentar);
            IsRegieposition = ptc.IsRegieposition;
            Translations = (TranslationItemCollection)ptc.Translations.ItemCopy();
        }

        #endregion Constructors

        #region Methods

        public bool IsEqual(PositionstextContent ptc, IRefItem refItem, bool ignoreLt = false, bool ignoreComment = false)
        {
            // Short text and unit are always compared; ignoreLt skips both long text and comment,
            // while ignoreComment skips only the comment. The long text is compared with images
            // and gap content taken into account.
            return IsKurztextEqual(ptc) &&
                   IsEinheitEqual(ptc) &&
                   (ignoreLt ||
                    (IsLangtextEqual(ptc, refItem, false, false) && (ignoreComment || IsKommentarEqual(ptc))));
        }

        public bool IsKurztextEqual(PositionstextContent ptc)
        {
            // Every '*' is removed and trailing whitespace trimmed before comparing, so "Wand*  "
            // equals "Wand" and "A*b" equals "Ab".
            return Kurztext.Replace("*", "").TrimEnd() == ptc.Kurztext.Replace("*", "").TrimEnd();
        }

        public bool IsLangtextEqual(PositionstextContent ptc, IRefItem refItem, bool ignoreImages, bool ignoreLueckenContent)
        {
            // The XmlDecode results feed every later step except the image check, which reads the
            // raw LargeStrings.
            string lhs = ConvertUtils.XmlDecode(Langtext);
            string lt = ConvertUtils.XmlDecode(ptc.Langtext);
            
            //first try the simple decoded string comparison
            if (lhs == lt) return true;
            
            //check images
            AvaError ae = new("Langtext-Bildvergleich");
            // An image mismatch returns false even if the words would match later; ignoreImages
            // skips this check.
            if (!ignoreImages && !LangtextImageComparer(Langtext, ptc.Langtext, ae, refItem))
            {
                return false;
            }

            //if simplified strings are not equal, check normalized strings without "<al/>"-tags
            if (LangtextComparer(lhs, lt)) return true;
            // With ignoreLueckenContent, texts that still differ after normalization are unequal
            // and the gap check is skipped.
            if (ignoreLueckenContent) return false;

            //check gapfill content while ignoring gaps
            if (NormalizeLangtext(lt).Length <= NormalizeLangtext(lhs).Length)
            {
                // The shorter normalized text is the template whose gaps the longer one may fill;
                // on equal length ptc's text is the template.
                return LangtextLueckenComparer(lt, lhs);
            }
            return LangtextLueckenComparer(lhs, lt);
        }

        public bool IsKommentarEqual(PositionstextContent ptc)
        {
            // Pre and post parts are joined, decoded and compared without whitespace and tags, so
            // "ab" plus "c" matches "a" plus "bc".
            return LangtextComparer(ConvertUtils.XmlDecode(Kommentar.GetKommentar(Kommentar.Mode.Full)),
                            ConvertUtils.XmlDecode(ptc.Kommentar.GetKommentar(Kommentar.Mode.Full)));
        }
        
        private static bool LangtextLueckenComparer(string langtext, string newLangtext)
        {
            var gapDifferenceList = GetLangtextLueckenContentDifference(langtext, newLangtext);
            // True only when every section is found in order and exactly one difference is
            // collected per gap, that is sections minus one. Example: "A<al/>B" against "AxyzB"
            // gives sections A and B and the list ["xyz"], and 1 equals 2 − 1.
            return gapDifferenceList != null && gapDifferenceList.Count == GetTextSections(langtext).Length - 1;
        }

        /// <summary>
        /// Walks the sections of langtext in order, locating each in what is left of the normalized
        /// newLangtext. The text skipped before each later section is that gap's content, while the
        /// first section's prefix is not recorded. Returns null as soon as a section is not found.
        /// </summary>
        public static List<string> GetLangtextLueckenContentDifference(string langtext, string newLangtext)
        {
            var resultList = new List<string>();

            bool first = true;
            var sections = GetTextSections(langtext);
            var remainingText = NormalizeLangtext(newLangtext);

            foreach (var section in sections)
            {
                var normalizedSection = NormalizeLangtext(section);
                // Ordinal search; an empty section matches at index 0.
                var index = remainingText.IndexOf(normalizedSection, StringComparison.Ordinal);
                if (index == -1)
                {
                    //Texts are incompatible
                    return null;
                }

                //if this is the first section, a possible difference has no meaning, since it is not fillable (and compatible texts should always have the same start, since they are compatible).
                if (!first)
                {
                    //add difference to list
                    resultList.Add(remainingText[..index]);
                }

                first = false;
                // Cutting past the match keeps the search moving forward, so the sections must
                // appear in the same order.
                remainingText = remainingText[(index + normalizedSection.Length)..];
            }

            // Text left after the last section becomes one more entry, as does an empty string
            // when the template ends in a gap.
            if (!string.IsNullOrEmpty(remainingText) ||
            //if the last section is empty and we have more than one section, add the last (empty) section
          (string.IsNullOrEmpty(NormalizeLangtext(sections.Last())) && sections.Length > 1))
            {
                resultList.Add(remainingText);
            }
            return resultList;
        }

        /// <summary>
        /// Matches a self-closing &lt;al .../&gt; tag, or an &lt;al ...&gt; tag closed by
        /// &lt;/al&gt; with only whitespace between, ignoring case. With no capturing group, Split
        /// returns just the text around the tags.
        /// </summary>
        private static readonly Regex AusschreiberlueckeTagRegex = new("<al\\b[^>]*\\/\\s*>|<al\\b[^>]*>\\s*</al>", RegexOptions.IgnoreCase);
        private static Regex AusschreiberlueckeTag() => AusschreiberlueckeTagRegex;
        private static string[] GetTextSections(string langtext)
        {
            return AusschreiberlueckeTag().Split(langtext);
        }

        public bool IsEinheitEqual(PositionstextContent ptc)
        {
            return EinheitClass.IsEqual(Einheit, ptc.Einheit);
        }

        #region Prvate Helpermethods

        /// <summary>
        /// Example: "Wand &lt;b&gt;weiß&lt;/b&gt;\r\n" equals "Wandweiß", since whitespace and
        /// every &lt;...&gt; tag are dropped before the ordinal comparison.
        /// </summary>
        public static bool LangtextComparer(string lt1, string lt2)
        {
            return string.CompareOrdinal(NormalizeLangtext(lt1), NormalizeLangtext(lt2)) == 0;
        }

        private static bool LangtextImageComparer(LargeString lt1, LargeString lt2, AvaError ae, IRefItem refItem)
        {
            ParseParams pp = new(refItem, ae);
            List<ImageAttributes> lt1Images = LanbeVio.AvaText.Global.GetImageDictionary(lt1, pp);
            List<ImageAttributes> lt2Images = LanbeVio.AvaText.Global.GetImageDictionary(lt2, pp);

            // Images are matched by position, so the same images in a different order count as
            // different.
            if (lt1Images.Count != lt2Images.Count) return false;

            for (int i = 0; i < lt1Images.Count; i++)
            {
                if (!AreImageAttributesEquivalent(lt1Images[i], lt2Images[i]))
                    return false;
            }

            return true;
        }

        private static bool AreImageAttributesEquivalent(ImageAttributes ia1, ImageAttributes ia2)
        {
            // Two nulls are equivalent; a single null is not.
            if (ia1 == null || ia2 == null) return ia1 == ia2;

            // Vergleiche wichtige Eigenschaften
            if (ia1.Alignment != ia2.Alignment) return false;
            if (ia1.Width != ia2.Width) return false;
            if (ia1.Height != ia2.Height) return false;
            if (ia1.Reference != ia2.Reference) return false;

            // Für Source: Resolve paths and compare
            if (!AreImageSourcesEquivalent(ia1.Source, ia2.Source)) return false;

            return true;
        }

        /// <summary>
        /// Resolved, normalized paths are compared ignoring case. Failing that, two existing files
        /// with identical bytes match, and failing that, equal file names match. So a\bild.png and
        /// b\BILD.PNG count as the same source even with different contents.
        /// </summary>
        private static bool AreImageSourcesEquivalent(string source1, string source2)
        {
            // Resolve both paths
            string resolved1 = ImageAttributeHandler.ResolveSemiRelativePath(source1);
            string resolved2 = ImageAttributeHandler.ResolveSemiRelativePath(source2);

            // Compare normalized paths
            string norm1 = ConvertUtils.NormalizeFilepath(resolved1);
            string norm2 = ConvertUtils.NormalizeFilepath(resolved2);

            if (string.Equals(norm1, norm2, StringComparison.OrdinalIgnoreCase)) return true;

            // If paths don't match, try comparing file contents (for files with different names but same content)
            if (System.IO.File.Exists(resolved1) && System.IO.File.Exists(resolved2) && FilesAreEqual(resolved1, resolved2))
            {
                return true;
            }

            // Final fallback: compare just the filenames
            string filename1 = System.IO.Path.GetFileName(resolved1);
            string filename2 = System.IO.Path.GetFileName(resolved2);
            return string.Equals(filename1, filename2, StringComparison.OrdinalIgnoreCase);
        }

        private static bool FilesAreEqual(string path1, string path2)
        {
            var file1 = new System.IO.FileInfo(path1);
            var file2 = new System.IO.FileInfo(path2);

            // Quick checks first: if file sizes differ, they're not equal
            if (file1.Length != file2.Length) return false;

            // For exact binary comparison, compare file contents
            const int bufferSize = 4096;
            var buffer1 = new byte[bufferSize];
            var buffer2 = new byte[bufferSize];

            using var stream1 = new System.IO.FileStream(path1, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            using var stream2 = new System.IO.FileStream(path2, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            // Read and compare files in chunks
            int read1;
            do
            {
                // With throwOnEndOfStream false, ReadAtLeast fills the whole buffer unless the end
                // is reached, so equal files give equal counts per chunk. Two 10000-byte files
                // read 4096, 4096, 1808 and then 0, which ends the loop.
                read1 = stream1.ReadAtLeast(buffer1, bufferSize, false);
                int read2 = stream2.ReadAtLeast(buffer2, bufferSize, false);

                if (read1 != read2) return false;

                if (!buffer1.AsSpan(0, read1).SequenceEqual(buffer2.AsSpan(0, read2))) return false;
            }
            while (read1 > 0);

            return true;
        }

        private static string NormalizeLangtext(string lt)
        {
            // Removes every whitespace character and everything from '<' to the next '>', leaving
            // only text outside tags, without spaces.
            return TextWithoutTagsAndLineBreaks().Replace(lt, "");
        }

        private static readonly Regex TextWithoutTagsAndLineBreaksRegex = new(@"\s|\r?\n|\r|(<[^>]*>)");
        private static Regex TextWithoutTagsAndLineBreaks() => TextWithoutTagsAndLineBreaksRegex;

        #endregion Prvate Helpermethods

        #region Public Helpermethods

        /// <summary>
        /// Counts ordinal occurrences of the prefix in the raw long text, so every tag starting
        /// with it counts, for example both "&lt;bl1" and "&lt;bl2".
        /// </summary>
        public int BieterlueckenCount => CountTextMarkers("<bl");

        public int OptionalBieterlueckenCount => CountTextMarkers("<bo");

        public int AusschreiberlueckenCount => CountTextMarkers("<al");

        public int AusschreiberBieterlueckenCount => CountTextMarkers("<ab");

        public int RechenwertCount => CountTextMarkers("<rw");

        /// <summary>
        /// Sum of the five marker counts; a text with two &lt;bl markers and one &lt;rw marker
        /// gives 3.
        /// </summary>
        public int LangtextLueckenCount
            => AusschreiberlueckenCount + BieterlueckenCount + AusschreiberBieterlueckenCount + OptionalBieterlueckenCount + RechenwertCount;

        /// <summary>
        /// True when the short text holds at least one '*', the same character IsKurztextEqual
        /// strips.
        /// </summary>
        public bool KurztextlueckeExists => Kurztext.Contains('*');

        public void UpdateTranslation(TranslationPostext tl)
        {
            // Adds a non-empty translation for a new language, removes the entry when the given
            // translation is empty, and otherwise replaces it; an empty translation for an unknown
            // language is dropped.
            if (!Translations.Contains(tl.SprachId))
            {
                if (!tl.IsEmpty())
                {
                    Translations.Add(tl);
                }
            }
            else
            {
                if (tl.IsEmpty())
                {
                    Translations.Remove(tl.SprachId);
                }
                else
                {
                    Translations[tl.SprachId] = tl;
                }
            }
        }

        public bool ContainsAusschreiberluecken => (AusschreiberBieterlueckenCount + AusschreiberlueckenCount + RechenwertCount) > 0 || KurztextlueckeExists;

        /// <summary>
        /// Only &lt;bl counts; &lt;bo and &lt;ab do not.
        /// </summary>
        public bool ContainsBieterlueckenMandatory => BieterlueckenCount > 0;

        /// <summary>
        /// &lt;ab markers count here and also in ContainsAusschreiberluecken.
        /// </summary>
        public bool ContainsBieterluecken => (AusschreiberBieterlueckenCount + BieterlueckenCount + OptionalBieterlueckenCount) > 0;

        public bool ContainsImage => ((string)Langtext).Contains("<img", StringComparison.Ordinal);

        #endregion Public Helpermethods

        /// <summary>
        /// Count the occurences of the marker in the text
        /// </summary>
        /// <param name="marker">The string to count</param>
        /// <returns>The number of occurences of marker in text</returns>
        private int CountTextMarkers(string marker)
        {
            // Each hit cuts the text just past the marker, so matches never overlap;
            // "<bl1/><bl2/>" gives 2.
            var text = (string)Langtext;
            var count = 0;
            for (int next; (next = text.IndexOf(marker, StringComparison.Ordinal)) >= 0; text = text[(next + marker.Length)..])
            {
                count++;
            }
            return count;
        }

        #endregion Methods
    }
}
