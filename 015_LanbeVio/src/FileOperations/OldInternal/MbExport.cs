/*
 * Writes the project's Mengenberechnung as a fixed-width text file in code page 850, with one
 * 160-character record per line. Write is the entry point: it clears the line buffer, emits a
 * header record, then walks the reassembled calculation and dispatches each entry to a Do* method
 * by its line type. Each record is built by SetColumn, which places padded or truncated text into
 * the shared _line buffer, and DoLine writes the buffer out and clears it. The _isFLine state
 * decides whether a written line gets the 'F' continuation marker in column 0. The SetValue
 * callbacks let a formula fill its value slots before DoLine writes the record.
 */
using System;
using System.IO;
using System.Text;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.Logics;

namespace LanbeVio.FileOperations.OldInternal
{
    public sealed class MbFileOut : IDisposable, IActionMbFormel
    {
        private readonly FileStream _fs;
        /// <summary>
        /// Left shift of the position index: 2 for an empty Hauptgruppen list plus 2 for an empty
        /// Obergruppen list, so 0, 2 or 4. With both lists empty the index is written from column 5
        /// with width 8 instead of from column 1 with width 12.
        /// </summary>
        private readonly int _mbPosOffset;
        private readonly LvProjectData _project;
        private readonly StreamWriter _sw;
        /// <summary>
        /// Holds one output record, addressed by column index, and DoLine writes all 160 characters
        /// including trailing spaces. The array starts out as NUL characters, so InitLine must run
        /// before the first record, which Write does.
        /// </summary>
        private readonly char[] _line = new char[160];
        /// <summary>
        /// Continuation-marker state read by DoLine. With null, lines get no marker and the state
        /// stays null. With false, the next line gets no marker and the state turns true. With
        /// true, 'F' is stamped into column 0 of every further line.
        /// </summary>
        private bool? _isFLine;
        /// <summary>
        /// Maps each Akz number to its position in AkzCol as text; if a number occurs twice, the
        /// later index wins.
        /// </summary>
        private readonly System.Collections.Generic.SortedDictionary<string, string> _akzIdMap = new();

        public MbFileOut(string filePath, LvProjectData project)
        {
            _fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            _sw = new StreamWriter(_fs, Encoding.GetEncoding(850));
            _project = project;
            _mbPosOffset = (project.Hauptgruppen.Count < 1 ? 2 : 0) + (project.Obergruppen.Count < 1 ? 2 : 0);
            for (int i = 0; i < _project.AkzCol.Count; i++)
            {
                _akzIdMap[_project.AkzCol[i].Number] = i.ToString();
            }
        }

        /// <summary>
        /// Writes the 'P' record: the position index, the Akz index right-aligned in columns 13-16,
        /// a fixed '1' in columns 17-19, Stichwort in columns 20-79 and the unit text in columns
        /// 80-83.
        /// </summary>
        private void DoPosition(MblPosition mblPos)
        {
            SetColumn(0, 1, "P", true);
            SetColumn(1 + _mbPosOffset, 12 - _mbPosOffset, mblPos.GetPosRef(false).PosIndexWithoutLb, false);
            if (!string.IsNullOrEmpty(mblPos.GetAkz(false)))
            {
                // The Akz must be a key of the constructor's map; an unknown value makes the
                // indexer throw KeyNotFoundException.
                SetColumn(13, 4, _akzIdMap[mblPos.GetAkz(false)], true);
            }
            SetColumn(17, 3, "1", true);
            SetColumn(20, 60, mblPos.GetPosRef(false).Stichwort, false);
            SetColumn(80, 4, EinheitClass.ToString(mblPos.GetPosRef(false).Einheit, Norm.A2063), false); //Einheit
            DoLine();
        }

        /// <summary>
        /// Writes a free formula whose text may span several lines. Each source line, split into
        /// pieces of at most 70 characters, becomes one record with the text from column 10.
        /// CommentOld is spread from column 1 onward, 6 characters on the first record and 9 on
        /// later ones. The first record carries 'H' for an auxiliary calculation, and later records
        /// get 'F'.
        /// </summary>
        public void DoFreieFormel(MblFormel mblFf, bool isHilfsberechnung)
        {
            _isFLine = false;
            if (isHilfsberechnung) { SetColumn(0, 1, "H", true); }
            int index = 0;
            int cPos;
            string recAnsatz = mblFf.FormulaContent;
            // Normalising to '\n' and dropping trailing breaks stops empty records at the end, and
            // the appended '=' keeps the last line non-empty: 'a*b\n' becomes 'a*b='.
            recAnsatz = recAnsatz.Replace(Environment.NewLine, "\n");
            while (recAnsatz.EndsWith('\n'))
            {
                recAnsatz = recAnsatz[..^1];
            }
            if (!recAnsatz.EndsWith('='))
            {
                recAnsatz += "=";
            }

            int anmerkungIndex = 0;
            // Each pass writes the line that ends at the next '\n' and resumes just after it; the
            // text after the last '\n' is left for the final call.
            while ((cPos = recAnsatz.IndexOf("\n", index, StringComparison.InvariantCulture)) >= 0)
            {
                index = DoFfLine(mblFf, cPos, index, recAnsatz, ref anmerkungIndex);
            }
            if (!string.IsNullOrEmpty(mblFf.CommentOld) && anmerkungIndex > 0 && anmerkungIndex < mblFf.CommentOld.Length)
            {
                SetColumn(1, 9, mblFf.CommentOld.Substring(anmerkungIndex, Math.Min(9, mblFf.CommentOld.Length - anmerkungIndex)), false);
            }
            // Here nextLineBreak is the text length, so the last line, or the whole formula when
            // it has no '\n', is written up to its end.
            DoFfLine(mblFf, recAnsatz.Length, index, recAnsatz, ref anmerkungIndex);
            string aussage = mblFf.GetVar(false);
            if (!string.IsNullOrEmpty(aussage))
            {
                SetVariable(isHilfsberechnung ? "H" : " ", aussage, mblFf.GetResult(false));
            }
        }

        /// <summary>
        /// Writes one source line from currentLineStart to nextLineBreak in pieces of at most 70
        /// characters and returns the index after the break. For a 150-character line at 0 the
        /// pieces are 0-70, 70-140 and 140-150, and 151 is returned. Subtracting 1 from the start
        /// of later pieces cancels the +1 that skips the '\n', so the pieces join without a gap.
        /// </summary>
        private int DoFfLine(MblFormel mblFf, int nextLineBreak, int currentLineStart, string rechenansatz, ref int indexAnmerkung)
        {
            bool first = true;
            // The comment slot is 6 characters wide while no comment has been used yet and 9
            // otherwise; the width is chosen once per call.
            int anmerkungLine = indexAnmerkung == 0 ? 6 : 9;
            do
            {
                int nextLength;
                int segmentStart = currentLineStart - (first ? 0 : 1);
                if ((nextLineBreak - segmentStart) > 70) { nextLength = segmentStart + 70; }
                else { nextLength = nextLineBreak; }
                // An empty source line writes no record but still advances the comment offset.
                if (nextLength > segmentStart)
                {
                    SetColumn(10, nextLength - segmentStart, rechenansatz[segmentStart..nextLength], false);
                    if ((!string.IsNullOrEmpty(mblFf.CommentOld) && indexAnmerkung < mblFf.CommentOld.Length) && first)
                    {
                        SetColumn(1, anmerkungLine, mblFf.CommentOld.Substring(indexAnmerkung, Math.Min(anmerkungLine, mblFf.CommentOld.Length - indexAnmerkung)), false);
                    }
                    DoLine();
                    _isFLine = true;
                }
                currentLineStart = nextLength + 1;
                // The comment offset advances by the slot width for every piece, including pieces
                // that printed no comment.
                indexAnmerkung += anmerkungLine;
                first = false;
            } while (currentLineStart <= nextLineBreak);
            return currentLineStart;
        }

        /// <summary>
        /// Writes a predefined formula as one record: an optional 'H', the formula number
        /// zero-padded to three digits in columns 7-9, and the multiplier with two decimals
        /// right-aligned in columns 130-159. DoMb receives this writer as its IActionMbFormel, and
        /// anything it places through the SetValue callbacks lands in the same buffer before the
        /// single DoLine.
        /// </summary>
        public void DoFormel(MblFormel mblF, bool isHilfsberechnung)
        {
            _isFLine = false;
            if (isHilfsberechnung) { SetColumn(0, 1, "H", false); }
            SetColumn(7, 3, mblF.Formula.Nummer.ToString("000"), true);

            if (mblF.Formula.HasMultiplier())
            {
                if (mblF.Formula.Multiplikator is { IsSet: true })
                {
                    SetColumn(130, 30, ConvertUtils.DecimalToString(mblF.Formula.Multiplikator.CValue, NumberFormatParams.DefaultInternalFormatParams(), 2), true);
                }
            }
            mblF.Formula.DoMb(this);
            DoLine();


            string aussage = mblF.GetVar(false);
            if (!string.IsNullOrEmpty(aussage)) { SetVariable(isHilfsberechnung ? "H" : " ", aussage, mblF.GetResult(false)); }
        }

        public void DoKommentar(MblKommentar comment)
        {
            SetColumn(0, 1, "K", false);
            SetColumn(1, 60, comment.Comment, false);
            DoLine();
        }

        public void DoZwischensumme(MblZwischensumme terg)
        {
            SetColumn(0, 1, "Z", false);
            SetColumn(1, 60, terg.Text, false);
            DoLine();
            string aussage = terg.GetVar(false);
            if (!string.IsNullOrEmpty(aussage))
            {
                SetVariable("Z", aussage, terg.GetResult(false));
            }
        }

        /// <summary>
        /// Value slots are 30 characters wide from column 10: valueId 1 starts at column 10, 2 at
        /// 40, and 5 at 130, which shares columns with the multiplier. From valueId 6 on, the slot
        /// runs past the 160-character buffer and SetColumn throws.
        /// </summary>
        public void SetValue(int valueId, string valueName, DecimalMb value)
        {
            if (!value.IsSet) { return; }
            var varId = value.VariableId;

            // An unset value, or a zero without a variable, leaves the slot blank. A variable name
            // is written left-aligned and a number right-aligned with two decimals.
            if (value.Value == 0 && string.IsNullOrEmpty(varId)) { return; }
            if (string.IsNullOrEmpty(varId)) { varId = ConvertUtils.DecimalToString(value.CValue, NumberFormatParams.DefaultInternalFormatParams(), 2); }
            SetColumn(10 + ((valueId - 1) * 30), 30, varId, string.IsNullOrEmpty(value.VariableId));
        }

        public void SetValue(int valueId, string valueName, IntMb value)
        {
            if (!value.IsSet) { return; }

            SetColumn(10 + ((valueId - 1) * 30), 30, ConvertUtils.DecimalToString(value.CValue, NumberFormatParams.DefaultInternalFormatParams(), 2), true);
        }

        public void SetValue(int valueId, string valueName, WinkelMb value)
        {
            if (!value.IsSet) { return; }
            // The unit letter takes the slot's first column and the number the other 29; any other
            // unit leaves the letter column blank.
            if (value.Einheit == WinkelMb.WinkelEinheit.Altgrad) { SetColumn(10 + ((valueId - 1) * 30), 1, "A", false); }
            else if (value.Einheit == WinkelMb.WinkelEinheit.Neugrad) { SetColumn(10 + ((valueId - 1) * 30), 1, "N", false); }

            SetColumn(11 + ((valueId - 1) * 30), 29, ConvertUtils.DecimalToString(value.CValue, NumberFormatParams.DefaultInternalFormatParams(), 2), true);
        }

        public void SetValue(int valueId, string valueName, CharMb value)
        {
            // A zero value leaves the slot blank; otherwise the value's text is left-aligned.
            if (value.Value == 0) { return; }
            SetColumn(10 + ((valueId - 1) * 30), 30, value.Value.ToString(), false);
        }

        /// <summary>
        /// Array values produce no output in this format.
        /// </summary>
        public void DoArray(ref WinkelMb[] arr, IntMb size) { }
        public void DoArray(ref DecimalMb[] arr, IntMb size) { }
        public void DoArray(ref IntMb[] arr, IntMb size) { }
        public void DoArray(ref CharMb[] arr, IntMb size) { }
        /// <summary>
        /// Writes the buffer, clears it for the next record and always returns false.
        /// </summary>
        public bool DoLine()
        {
            // The marker overwrites column 0, so it replaces any 'H' or record type letter set
            // there.
            if (_isFLine == true) { SetColumn(0, 1, "F", false); }
            if (_isFLine == false) { _isFLine = true; }
            _sw.WriteLine(_line);
            InitLine();
            return false;
        }

        public void Close()
        {
            _sw.Close();
            _fs.Close();
        }

        /// <summary>
        /// Writes the 'G' header, then one or more records for each calculation line in the order
        /// the reassembled calculation yields them. lastTypeTitle starts true and is reset only by
        /// a position. Formulas before the first position or right after a title are therefore
        /// written as auxiliary calculations ('H' / 'VH').
        /// </summary>
        public void Write(AvaError ae)
        {
            InitLine();
            SetColumn(0, 1, "G", true);
            SetColumn(9, 1, "1", false);
            DoLine();
            bool lastTypeTitle = true;
            // The cast selects the GetMb overload that takes an ICalcGroup.
            Mengenberechnung mb = _project.GetMb((LanbeVio.Logics.Calculations.CalcEnums.ICalcGroup)null);
            mb.ReAssemble(ae);

            bool writeDummyFormel = false;
            foreach (MbLine mbl in mb)
            {
                // Resetting to null keeps the first line of each calculation line free of the 'F'
                // marker.
                _isFLine = null;

                // Folgt auf eine Position keine Formel, wird vor der nächsten
                // Position bzw. am Ende eine "0"-Formel ausgegeben.
                if (mbl.LType == MbLineType.Position)
                {
                    lastTypeTitle = false;
                    if (writeDummyFormel)
                    {
                        MblFormel dummy = new(true);
                        ((FormelFrei)dummy.Formula).Rechenansatz = "0=";
                        DoFreieFormel(dummy, false);
                        // The dummy formula leaves _isFLine true, which would stamp 'F' over the
                        // position's 'P'; setting it to false lets the position record keep its
                        // type letter.
                        _isFLine = false;
                    }

                    DoPosition(mbl as MblPosition);
                    writeDummyFormel = true;
                }
                if (mbl.LType == MbLineType.Titel) { DoTitel(mbl as MblTitel); lastTypeTitle = true; }
                if (mbl.LType == MbLineType.Formel && !((MblFormel)mbl).IsFreieFormel) { DoFormel(mbl as MblFormel, lastTypeTitle); writeDummyFormel = false; }
                if (mbl.LType == MbLineType.Formel && ((MblFormel)mbl).IsFreieFormel) { DoFreieFormel(mbl as MblFormel, lastTypeTitle); writeDummyFormel = false; }
                if (mbl.LType == MbLineType.Zwischensumme) { DoZwischensumme(mbl as MblZwischensumme); writeDummyFormel = false; }
                // Comments change neither lastTypeTitle nor the dummy flag, so a comment between a
                // position and its formula does not trigger the dummy.
                if (mbl.LType == MbLineType.Kommentar) { DoKommentar(mbl as MblKommentar); }
            }



            if (writeDummyFormel)
            {
                MblFormel mblDummy = new(true);
                ((FormelFrei)mblDummy.Formula).Rechenansatz = "0=";
                DoFreieFormel(mblDummy, false);
            }

        }

        private void DoTitel(MblTitel mbl)
        {
            SetColumn(0, 1, "T", false);
            SetColumn(1, 60, mbl.Title, false);
            SetColumn(63, 25, mbl.TitleNumber, false);
            DoLine();
        }

        /// <summary>
        /// Writes the variable record: 'V' plus 'H', ' ' or 'Z' in columns 0-1, the name in columns
        /// 2-31 and the value with three decimals right-aligned in columns 32-61. Setting _isFLine
        /// to false keeps 'F' off this line even after formula continuation lines.
        /// </summary>
        private void SetVariable(string identifier, string name, decimal value)
        {
            SetColumn(0, 2, "V" + identifier, false);
            SetColumn(2, 30, name, false);
            SetColumn(32, 30, ConvertUtils.DecimalToString(value, NumberFormatParams.DefaultInternalFormatParams(), 3), true);
            _isFLine = false;
            DoLine();
        }

        private void InitLine()
        {
            for (int i = 0; i < 160; i++)
            {
                _line[i] = ' ';
            }
        }

        /// <summary>
        /// Places text in columns pos to pos+length-1 and pads with spaces. Right alignment keeps
        /// the last length characters ('12345' in width 3 gives '345', and '7' gives '  7'), while
        /// left alignment keeps the first ones. Null or empty text blanks the field. Nothing checks
        /// bounds, so pos+length above 160 throws IndexOutOfRangeException.
        /// </summary>
        private void SetColumn(int pos, int length, string text, bool alignRight)
        {
            var splitText = Array.Empty<char>();
            if (!string.IsNullOrEmpty(text)) { splitText = text.ToCharArray(); }
            if (alignRight)
            {
                for (int j = length; j > 0; j--)
                {
                    if (splitText.Length - j < 0)
                    {
                        _line[pos + length - j] = ' ';
                        continue;
                    }
                    _line[pos + length - j] = splitText[splitText.Length - j];
                }
                return;
            }

            for (int i = 0; i < length; i++)
            {
                if (splitText.Length <= i) { _line[pos + i] = ' '; continue; }
                _line[pos + i] = splitText[i];
            }
        }


        /// <summary>
        /// Disposes the writer before the stream, so buffered output reaches the stream first;
        /// Close uses the same order.
        /// </summary>
        public void Dispose() { Dispose(true); }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                _sw?.Dispose();
                _fs?.Dispose();
            }
        }
    }
}
