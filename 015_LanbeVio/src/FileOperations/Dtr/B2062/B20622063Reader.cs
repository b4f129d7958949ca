/*
 * Reads fixed-column text lines in which column 12 holds the data set letter, column 13 a text
 * marker, column 18 an origin mark and columns 19 to 61 the text content. Derived readers open Sr,
 * load CurrentLine and set CurrentPos before calling these helpers. The text methods then advance
 * the reader themselves and leave CurrentLine on the first line they did not consume. Text lines
 * are joined into "<p>…</p>" markup, and gap placeholders are turned into tags and recorded per
 * position in PlDictionary. Warnings and errors go to Ae, tagged with the current line number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.Logics;
using Luecke = LanbeVio.DataTypes.Pos.Text.Luecke;

namespace LanbeVio.FileOperations.Dtr.B2062
{
    public partial class B20622063Reader
    {
        #region variables

        /// <summary>
        /// Error sink shared with the caller; every OnError and OnWarning call writes to it twice,
        /// as a report and as an error event.
        /// </summary>
        protected readonly AvaError Ae;

        /// <summary>
        /// Updated only by ReadNextLine; the other places that advance the reader leave it
        /// unchanged.
        /// </summary>
        protected string PreviousLine;
        /// <summary>
        /// The line being interpreted; every column access reads from it, and it becomes null once
        /// the reader has no more lines.
        /// </summary>
        protected string CurrentLine;
        /// <summary>
        /// Target of ReadLangtext; the derived reader replaces it whenever a new position starts.
        /// </summary>
        protected Positionstext CurrentPos;
        protected DataControl Dc;
        protected readonly string FilePath;
        protected FileStream Fs;
        /// <summary>
        /// One-based count of lines read so far, incremented after every ReadLine so that messages
        /// can point at the offending line.
        /// </summary>
        protected int CurrentLineNumber;
        protected StreamReader Sr;
        /// <summary>
        /// Maps a position's PosIndex to the two-digit gap numbers found in its text, in the order
        /// they occur; only the first text block with gaps for a position is stored.
        /// </summary>
        protected Dictionary<string, List<string>> PlDictionary;

        protected string LineCountError => "Z" + CurrentLineNumber.ToString("000000");

        #region imported

        protected NumberFormatParams NfpPreis = Globals.NfpPreise;

        #endregion

        #endregion

        #region functions

        #region general

        /// <summary>
        /// Does not open the file; a derived reader must create Fs and Sr before any read method
        /// runs.
        /// </summary>
        protected B20622063Reader(DataControl dc, string filePath, AvaError ae)
        {
            Dc = dc;
            FilePath = filePath;
            Ae = ae;

            PlDictionary = new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// Always throws. Index, format and null errors are wrapped with the current line number
        /// and line text so that a failing input line can be found; IO errors keep only their
        /// message.
        /// </summary>
        protected void HandleExceptions(Exception e)
        {
            switch (e)
            {
                case IOException _:
                    throw new IOException(@"IOException: " + e.Message, e);
                case IndexOutOfRangeException _:
                    throw new IndexOutOfRangeException(
                        $"IndexOutOfRangeException: {e.Message} ({CurrentLineNumber}): {CurrentLine}", e);
                case FormatException _:
                    throw new FormatException($"FormatException: {e.Message} ({CurrentLineNumber}): {CurrentLine}", e);
                case NullReferenceException _:
                    throw new NullReferenceException(
                        $"NullReferenceException: {e.Message}  ({CurrentLineNumber}): {CurrentLine}", e);
                default:
                    throw e;
            }
        }

        /// <summary>
        /// The same Z-prefixed line tag is passed to both the report and the error event.
        /// </summary>
        protected void OnError(string message, params object[] args)
        {
            Ae.Report(LineCountError, MsgTypeId.Error, message, args);
            Ae.OnError(LineCountError, ErrorType.Error, message, args);
        }

        protected void OnWarning(string message, params object[] args)
        {
            Ae.Report(LineCountError, MsgTypeId.Warning, message, args);
            Ae.OnError(LineCountError, ErrorType.Warning, message, args);
        }

        #endregion

        #region parameter

        /// <summary>
        /// Reads column 18, so the line must have at least 19 characters. Any character other than
        /// '+', '!', 'Z' or blank keeps the origin already set.
        /// </summary>
        protected void ReadHerkunftsZeichen(TextIndexClass textIndex)
        {
            // set origin mark
            textIndex.Herkunft = CurrentLine[18] switch
            {
                '+' => PosHerkunft.Ergaenzung,
                '!' => PosHerkunft.Ergaenzung, //special case: ! means selection from official 'ergänzung lb'
                'Z' => PosHerkunft.Zusatz,
                ' ' => PosHerkunft.Standard,
                _ => textIndex.Herkunft
            };
        }

        /// <summary>
        ///     reads parameters from an LB file according to the structure
        ///     A: original ("Ergaenzung") LB data
        /// </summary>
        protected void ReadParametersDataSetA(Leistungsbuch lb, out string identifierString)
        {
            // prepare containers
            lb.KenndatenErgaenzungsLb = ReadGeneralLbParameters(out identifierString);
        }

        /// <summary>
        ///     reads parameters from an LB file according to the structure
        ///     B: target LB data
        /// </summary>
        protected void ReadParametersDataSetB(Leistungsbuch lb, Mode mode, out string identifierString)
        {
            // prepare containers
            lb.Kenndaten = ReadGeneralLbParameters(out identifierString);


            // Columns 72 to 75 each hold one digit giving the width of a structure level. Together
            // they must add up to five; for example, "2021" passes.
            int mCount = ConvertUtils.StringToInt(CurrentLine[72].ToString());
            int auCount = ConvertUtils.StringToInt(CurrentLine[73].ToString());
            int aufCount = ConvertUtils.StringToInt(CurrentLine[74].ToString());
            int fCount = ConvertUtils.StringToInt(CurrentLine[75].ToString());

            // Any other total, such as "3331" (which adds up to 10), is reported and replaced by
            // the widths 2, 0, 2 and 1.
            if (mCount + auCount + aufCount + fCount != 5)
            {
                OnWarning(Properties.Resources.B20622063Reader_ErrorLbDigitCountNotFive, CurrentLine.Substring(72, 4));
                mCount = 2;
                auCount = 0;
                aufCount = 2;
                fCount = 1;
            }

            // The edition type is taken from column 76 only when reading an LB; other letters
            // leave Art unchanged.
            if (mode == Mode.ReadLb)
            {
                if (CurrentLine[76] == 'G')
                {
                    lb.Art = "Gesamtausgabe";
                }
                else if (CurrentLine[76] == 'T')
                {
                    lb.Art = "Teilausgabe";
                }
            }

            // These widths decide how later header lines are cut into key fields, so this set must
            // be read before any position header.
            lb.Structure.InitB2063Structure(mCount, auCount, aufCount, fCount);
        }

        /// <summary>
        ///     reads metadata from input file
        ///     mainly general "Kenndaten" from B or A sets
        /// </summary>
        private LeistungsbuchKenndaten ReadGeneralLbParameters(out string identifierString)
        {
            // The title comes from the text columns, the LB code from columns 62 and 63, and the
            // version date from columns 66 to 71 in the form YYYYMM.
            LeistungsbuchKenndaten kenndatenLb = new()
            {
                Bezeichnung = GetLineContent(false),
                LbKennung = CurrentLine.Substring(62, 2).TrimEnd(),
                VersionsDatum = ReadDate6(CurrentLine.Substring(66, 6),
                    Properties.Resources.B20622063Reader_PrefixLbVersionsdatum)
            };
            // The version number is in columns 64 and 65. If parsing fails, TryParse writes 0 into
            // the field.
            if (!int.TryParse(CurrentLine.AsSpan(64, 2), out kenndatenLb.VersionsNummer))
            {
                OnWarning("Versionsnummer LB konnte nicht bestimmt werden!");
            }

            // Columns 64 to 71 (version number and date) form the identifier handed back to the
            // caller.
            identifierString = CurrentLine.Substring(64, 8).Trim();
            return kenndatenLb;
        }

        #endregion

        #region texts

        /// <summary>
        /// Reads the long text lines of the given data set, including pre and post comments
        /// </summary>
        protected void ReadLangtext(char @set, Mode mode = Mode.ReadLb, LeistungsPosition currentLp = null)
        {
            // Keeps reading while column 12 still shows this set letter. Each ParseTextBlock call
            // consumes one run of lines with the same marker, so a set can switch between pre
            // comment, long text and post comment. A second long-text run replaces the first.
            while (!Sr.EndOfStream && CurrentLine[12] == @set)
            {
                // Gap placeholders are resolved only in these sets; comment blocks never check for
                // gaps.
                bool dataSetOl = @set is 'G' or 'I' or 'K' or 'L' or 'O'; // 'N' done with kurztext

                PositionstextContent pc = CurrentPos.GetContentObject(0);
                if (CurrentLine[13] == 'A' && CurrentLine[12] == @set)
                {
                    pc.Kommentar.SetKommentar(ParseTextBlock(false, @set, mode, currentLp),
                        Kommentar.Mode.Pre);
                }
                else if (CurrentLine[13] == 'Z' && CurrentLine[12] == @set)
                {
                    pc.Kommentar.SetKommentar(ParseTextBlock(false, @set, mode, currentLp),
                        Kommentar.Mode.Post);
                }
                else
                {
                    pc.Langtext = ParseTextBlock(dataSetOl, @set, mode, currentLp);
                }
            }
        }

        /// <summary>
        /// Wraps the joined text in a paragraph. A block with no visible text loses its empty
        /// "&lt;p&gt;&lt;/p&gt;" and becomes "". For example, a block made only of blank content
        /// lines leaves sb empty, and the method returns "".
        /// </summary>
        protected string ParseTextBlock(bool dataSetOl, char @set, Mode mode, LeistungsPosition currentLp)
        {
            StringBuilder sb = new();

            ReadTextBlock(sb, dataSetOl, @set, mode, currentLp);

            sb.Insert(0, "<p>");
            sb.Append("</p>");
            // PlaintextContent removes whitespace, line breaks and every tag, so an empty result
            // means no visible text remains.
            if (PlaintextContent().Replace(sb.ToString(), "") == "" && sb.ToString().Contains("<p></p>"))
            {
                sb.Remove(sb.ToString().IndexOf("<p></p>", StringComparison.Ordinal), 7);
            }

            return sb.ToString() == "<p></p>" ? "" : sb.ToString();
        }

        /// <summary>
        ///     Reads all consecutive text lines of the current data set and marker.
        ///     Replaces all "&amp;" letter clusters by the tags that the program
        ///     expects as a structural token.
        /// </summary>
        /// <param name="dataSetOl">
        ///     Whether the data set may contain gap markers
        /// </param>
        protected void ReadTextBlock(StringBuilder sb, bool dataSetOl, char set, Mode mode, LeistungsPosition currentLp)
        {
            // The marker of the first line fixes the block; the block ends when either the set
            // letter or the marker changes. The loop also stops once the reader reports end of
            // stream.
            char ba = CurrentLine[13];
            while (!Sr.EndOfStream && CurrentLine != null && CurrentLine[12] == set && CurrentLine[13] == ba)
            {
                // Lines are joined with a single blank, except after a tag ending in '>', so no
                // blank follows an inserted paragraph break.
                if (sb.Length > 0) // avoids begin of string
                {
                    if (sb[^1] != '>') // controll char?
                    {
                        sb.Append(' '); // ... append blank
                    }
                }

                string line = InterpretLine();

                // An empty content line after existing text starts a new paragraph; empty lines at
                // the start of a block add nothing.
                if (sb.Length > 0 && string.IsNullOrEmpty(line))
                {
                    sb.Append("</p><p>");
                }
                else
                {
                    sb.Append(line);
                }

                // The reader is advanced here directly, so PreviousLine is not updated.
                CurrentLine = Sr.ReadLine();
                CurrentLineNumber++;
            }

            // Gaps are resolved once on the whole joined block, after all its lines have been
            // appended.
            CheckForLuecken(dataSetOl, mode, sb, currentLp);
        }

        /// <summary>
        /// Runs only for gap-capable sets. Each pass replaces the first remaining "&amp;amp;"
        /// cluster, and the clusters found are stored under the position in PlDictionary.
        /// </summary>
        protected void CheckForLuecken(bool dataSetOl, Mode mode, StringBuilder sb, LeistungsPosition currentLp)
        {
            List<string> plList = [];

            // The loop always makes progress because every pass removes the eight-character
            // cluster before examining its type.
            while (dataSetOl && sb.ToString().Contains("&amp;"))
            {
                // replace "&amp;-Cluster" in text by the known structure (extended: with number of affected lines)
                int atPos = sb.ToString().IndexOf("&amp;", StringComparison.Ordinal);
                // A placeholder needs three more characters after "&amp;" (two digits and a type
                // digit); if the text is too short, an error is reported and the loop stops.
                if (atPos + 7 >= sb.Length)
                {
                    OnError(Properties.Resources.B20622063Reader_XWarningIncompleteLueckenInfo,
                        currentLp?.PrintPrefix());
                    break;
                }

                // Example: "&amp;051" has gap number 05 and type 1, which becomes "<ab></ab>". If
                // the number cannot be parsed it becomes -1 and is stored as "-1".
                string cs = sb.ToString(atPos + 5, 3);
                if (!int.TryParse(cs[..2], out int gapNumber))
                {
                    gapNumber = -1;
                }

                char c = cs[2];
                // The removal happens before the switch, so an unknown type digit leaves no tag at
                // all, only a warning.
                sb.Remove(atPos, 8);
                // Every placeholder is recorded, including those with an unknown type digit; for
                // example, gap number 5 is stored as "05".
                plList.Add(gapNumber.ToString("00"));
                switch (c)
                {
                    case '0':
                        sb.Insert(atPos, "<al></al>");
                        // Gap objects are created only when reading an LV and only for a nonzero
                        // number; currentLp must then be non-null.
                        if (mode == Mode.ReadLv && gapNumber != 0)
                        {
                            CreateTemporaryLuecke(Luecke.LueckenType.Al, gapNumber, currentLp);
                        }

                        break;
                    case '1':
                        sb.Insert(atPos, "<ab></ab>");
                        if (mode == Mode.ReadLv && gapNumber != 0)
                        {
                            CreateTemporaryLuecke(Luecke.LueckenType.Ab, gapNumber, currentLp);
                        }

                        break;
                    case '2':
                        sb.Insert(atPos, "<bl></bl>");
                        if (mode == Mode.ReadLv && gapNumber != 0)
                        {
                            CreateTemporaryLuecke(Luecke.LueckenType.Bl, gapNumber, currentLp);
                        }

                        break;
                    default:
                        OnWarning(Properties.Resources.B20622063Reader_XWarningInvalidLueckenInfo,
                            currentLp?.PrintPrefix());
                        break;
                }
            }

            // Nothing is stored without a position. A later block for the same PosIndex does not
            // replace the first list stored for it.
            if (currentLp != null && plList.Count > 0 && !PlDictionary.ContainsKey(currentLp.PosIndex))
            {
                PlDictionary.Add(currentLp.PosIndex, plList);
            }
        }

        /// <summary>
        /// Takes the escaped text columns; an empty result stays "", and anything else goes through
        /// FormatLine.
        /// </summary>
        protected string InterpretLine()
        {
            string usableLine = GetLineContent(true);

            return string.IsNullOrEmpty(usableLine) ? "" : FormatLine(usableLine);
        }

        /// <summary>
        /// Adds the gap to the position's own gap list; lp must not be null.
        /// </summary>
        private static void CreateTemporaryLuecke(Luecke.LueckenType type, int number, LeistungsPosition lp)
        {
            Luecke.Positionsluecke luecke = new(type, number);
            lp.Positionsluecken.Add(luecke);
        }

        /// <summary>
        ///     Prepares content for usage as xml text.
        ///     Corrects grammar issues by assuring alignment of newlines to the borders
        ///     of the blocks of within the dataset.
        ///     Catches case of lost leading blank by rebuilding paragraph block.
        /// </summary>
        private static string FormatLine(string usableLine)
        {
            // A leading blank in the text column marks a new paragraph; for example, " Text"
            // becomes "</p><p>Text".
            if (usableLine[0] == ' ')
            {
                usableLine = "</p><p>" + usableLine.Substring(1);
            }

            return usableLine.TrimEnd();
        }

        /// <summary>
        /// The text field starts at column 19 and holds at most 43 characters. An 80-character line
        /// yields columns 19 to 61, a 30-character line yields 11 characters, and a line of 19
        /// characters or fewer yields "".
        /// </summary>
        internal string GetLineContent(bool escape)
        {
            string s = "";
            if (CurrentLine.Length > 43)
            {
                s = CurrentLine.Substring(19, Math.Min(CurrentLine.Length - 19, 43)).TrimEnd();
            }
            else if (CurrentLine.Length > 19)
            {
                s = CurrentLine.Substring(19).TrimEnd();
            }

            return ConvertUtils.CleanInvalidXmlChars(s, escape);
        }

        #endregion

        #region miscellaneous

        /// <summary>
        /// The only advance that also keeps the previous line.
        /// </summary>
        protected void ReadNextLine()
        {
            PreviousLine = CurrentLine;
            CurrentLine = Sr.ReadLine();
            CurrentLineNumber++;
        }

        /// <summary>
        /// Only reports a warning naming the set letter; the current line is left unchanged.
        /// </summary>
        protected void DataSetVisitedMultipleTimes(char @set)
        {
            OnWarning(Properties.Resources.B20622063Reader_WarningDataSetOccurredMultipleTimes, @set);
        }

        /// <summary>
        /// Warns once, then skips every following line of the same set.
        /// </summary>
        protected void DataSetNotSupported(char @set)
        {
            OnWarning(Properties.Resources.B20622063Reader_WarningDataSetNotSupported, @set);
            while (!Sr.EndOfStream && CurrentLine != null && CurrentLine[12] == @set)
            {
                ReadNextLine();
            }
        }

        /// <summary>
        /// Expects YYYYMMDD and splits it into 4, 2 and 2 characters. Input of any other length is
        /// replaced by all-zero digits first.
        /// </summary>
        protected AvaDateTime ReadDate8(string source, string errorDescription)
        {
            if (source.Length != 8)
            {
                source = "00000000";
            }

            AvaDateTime result = new(source.Substring(0, 4), source.Substring(4, 2), source.Substring(6, 2));
            // No warning is issued when the description is empty, even if the date is invalid.
            if (!result.IsValid() && !string.IsNullOrEmpty(errorDescription))
            {
                OnWarning("{0} ungültig", errorDescription);
            }

            return result;
        }

        /// <summary>
        /// Selects the LB-only handling of the edition type and the LV-only creation of gap
        /// objects.
        /// </summary>
        protected enum Mode
        {
            ReadLb,
            ReadLv
        }

        /// <summary>
        ///     The source holds only year and month.
        ///     To keep <see cref="AvaDateTime" /> widely usable the date is set
        ///     to the first of the month.
        /// </summary>
        private AvaDateTime ReadDate6(string source, string errorDescription)
        {
            // Appending "01" turns a six-character YYYYMM into the eight characters ReadDate8
            // expects; any other input length still ends up in its fallback.
            return ReadDate8($"{source}01", errorDescription);
        }

        /// <summary>
        /// Matches whitespace, line breaks and any tag, so removing all matches leaves only the
        /// visible text.
        /// </summary>
        private static readonly Regex _plaintextContent = new(@"\s|\r?\n|\r|(<[^>]*>)");
        private static Regex PlaintextContent() => _plaintextContent;

        #endregion

        #endregion
    }
}
