/*
 * Imports an LB file by reading it line by line and dispatching on the set letter in column 12.
 * Each handler consumes its lines and advances CurrentLine. Header sets first store the open
 * position text and then start a new one keyed by columns cut to the widths set by the B set,
 * while text sets fill the open position. The A, B and Z sets are accepted once each. After the
 * whole file is read, file metadata is stored, the collected texts are split into positions, and
 * they are then registered with the text manager and the LG groups.
 */
using System;
using System.IO;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.Logics;
using static LanbeVio.Logics.ConvertUtils;

namespace LanbeVio.FileOperations.Dtr.B2062;

public class ReadB2062Lb : B20622063Reader
{
    /// <summary>
    /// Every position text read from the file. The importer exposes this same collection, so it is
    /// filled only when Run executes.
    /// </summary>
    public readonly PositionstextCollection LocalPosDic;

    /// <summary>
    /// Indexed by DataSetVisitedNr, with one flag each for the A, B and Z sets.
    /// </summary>
    private readonly bool[] _dataSetVisited = new bool[3];

    private readonly Leistungsbuch _lb;

    /// <summary>
    /// The norm is set when the reader is constructed, before any line is read.
    /// </summary>
    internal ReadB2062Lb(DataControl dc, string filePath, Leistungsbuch lb, AvaError ae) : base(dc, filePath, ae)
    {
        _lb = lb;
        _lb.BasedOnNorm = Norm.B2063;
        LocalPosDic = new PositionstextCollection();
    }

    /// <summary>
    ///     Parses and imports a 'Gesamtleistungsbuch' following the
    ///     structure definitions according to applicable sets
    ///     in the attached documentation
    /// </summary>
    internal int Run()
    {
        {
            int result = 0;
            try
            {
                Ae.Report(5, "LB - Import gestartet!\r\n"); // progress: 5%
                Fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
                // The file is decoded with code page 437.
                Sr = new StreamReader(Fs, System.Text.Encoding.GetEncoding(437));
                // The order matters: texts are collected, then split into positions, and only then
                // registered, so registration sees the final collection.
                result = DataSetSwitcher();
                SaveRemainingKenndatenAndMetaDaten();
                SetUngeteiltePositionenFromTextInput(Dc, null, LocalPosDic, Ae);
                ArrangeRelatedCollections();

                Sr.Close();
            }
            catch (Exception e)
            {
                // HandleExceptions always throws, so result is returned only when reading
                // succeeded.
                HandleExceptions(e);
            }

            return result;
        }
    }

    /// <summary>
    ///     Save BasicData on the inputfile plus file information found in the underlying OS file.
    /// </summary>
    private void SaveRemainingKenndatenAndMetaDaten()
    {
        // Failures while reading file information are reported as errors and do not stop the
        // import.
        try
        {
            if (FilePath == null)
            {
                return;
            }

            _lb.MetadatenLb.FileName = Path.GetFileName(FilePath);
            DateTime cre = File.GetCreationTime(FilePath);
            // Only the date part of the creation time is kept; the time of day is set to zero.
            _lb.MetadatenLb.CreationDate = new AvaDateTime(cre.Year, cre.Month, cre.Day, 0, 0, 0);
        }
        catch (Exception e)
        {
            OnError(e.Message);
        }
    }

    private void ArrangeRelatedCollections()
    {
        // Each text is registered in the shared text dictionary and inserted into the LG group
        // collection.
        foreach (Positionstext p in LocalPosDic)
        {
            Dc.Ptm.TextDictionaryAddUpdatePos(p);
            Leistungsbuch.InsertPosInLgGroupCollection(_lb.MemberLgUlg, p, 0);
        }
    }

    /// <summary>
    ///     This method maps the structural boundaries of the different WAY-LB datasets within the text file.
    /// </summary>
    /// <returns>0 when everything went right, 1 when the file is empty</returns>
    private int DataSetSwitcher()
    {
        // This initial position, whose Leistungsgruppe is set to "__", collects any text that
        // comes before the first header. The first header line stores it into LocalPosDic.
        CurrentPos = new Positionstext();
        int lineMax = 0;
        for (int i = 0; i < _dataSetVisited.Length; i++)
        {
            _dataSetVisited[i] = false;
        }

        CurrentLineNumber = 0;
        CurrentLine = Sr.ReadLine();
        CurrentLineNumber++;

        // A file with only one line is also treated as empty, because the reader is already at its
        // end.
        if (CurrentLine == null || Sr.EndOfStream)
        {
            OnError(Properties.Resources.ReadB2062Lb_FatalFileIsEmpty);
            return 1;
        }

        CurrentPos.Leistungsgruppe = "__";

        while (!Sr.EndOfStream)
        {
            if (lineMax != 0 && 100 * CurrentLineNumber / lineMax % 20 == 0)
            {
                Ae.Report(100 * CurrentLineNumber / lineMax, string.Format(Properties.Resources.ReadB2062Lb_SatusLineXofY, CurrentLineNumber,
                    lineMax));
            }

            if (CurrentLine == null) // fires once per file
            {
                break;
            }

            // Cancellation is polled once per dispatched set.
            if (Ae.Ct.IsCancellationRequested)
            {
                throw new OperationCanceledException();
            }

            // Every handler must move CurrentLine forward; otherwise the loop sees the same line
            // again.
            switch (CurrentLine[12])
            {
                case 'A':
                    ProcessDataSetA();
                    break;
                case 'B':
                    ProcessDataSetB();
                    break;
                case 'C':
                    ProcessDataSetC();
                    break;
                case 'F':
                    ProcessDataSetF();
                    break;
                case 'G':
                    ProcessDataSetG();
                    break;
                case 'H':
                    ProcessDataSetH();
                    break;
                case 'I':
                    ProcessDataSetI();
                    break;
                case 'J':
                    ProcessDataSetJ();
                    break;
                case 'K':
                    ProcessDataSetK();
                    break;
                case 'L':
                    ProcessDataSetL();
                    break;
                case 'M':
                    ProcessDataSetM();
                    break;
                case 'N':
                    ProcessDataSetN();
                    break;
                case 'O':
                    ProcessDataSetO();
                    break;
                case 'P':
                    ProcessDataSetP();
                    break;
                case 'Z':
                    lineMax = ProcessDataSetZ(lineMax);
                    break;
                // An unknown set letter is reported, and its line is skipped.
                default:
                    OnError(Properties.Resources.ReadB2062Lb_ErrorInvalidSetInFile);
                    CurrentLine = Sr.ReadLine();
                    CurrentLineNumber++;
                    break;
            }
        }

        // final actions after stop of reading actions above:
        LocalPosDic.Add(CurrentPos);
        // The Z set's count is expected to equal the lines read minus one. For example, a count of
        // 500 and a final CurrentLineNumber of 501 pass; otherwise the warning shows count + 1 as
        // the expected value.
        if (CurrentLineNumber != lineMax + 1 && lineMax != 0)
        {
            lineMax++;
            OnWarning(string.Format(Properties.Resources.ReadB2062Lb_WarningControlSetLineCountDiffers, CurrentLineNumber, lineMax));
        }

        return 0;
    }

    private void ProcessDataSetA()
    {
        // The A set is a single line; its general data goes into the Ergänzungs-LB Kenndaten.
        if (!_dataSetVisited[(int)DataSetVisitedNr.VisitedA])
        {
            _dataSetVisited[(int)DataSetVisitedNr.VisitedA] = true;
            ReadParametersDataSetA(_lb, out string indexString);
            CurrentLine = Sr.ReadLine();
            CurrentLineNumber++;
        }
        else
        {
            DataSetVisitedMultipleTimes('A');
        }
    }

    private void ProcessDataSetB()
    {
        if (!_dataSetVisited[(int)DataSetVisitedNr.VisitedB])
        {
            _dataSetVisited[(int)DataSetVisitedNr.VisitedB] = true;
            // The B set also fixes the key field widths that SavePreviousPositionstextAndGetNewOne
            // relies on, so it must come before any header set.
            ReadParametersDataSetB(_lb, Mode.ReadLb, out string indexString);
            CurrentLine = Sr.ReadLine();
            CurrentLineNumber++;
        }
        else
        {
            DataSetVisitedMultipleTimes('B');
        }
    }

    private void ProcessDataSetC()
    {
        // The C text is read into whichever position is open, usually the initial one, and its
        // long text is copied to the LB's Bestimmungen.
        ReadLangtext('C');
        _lb.LbBestimmungen = CurrentPos.GetLangtext(0, "");
    }

    private void ProcessDataSetF()
    {
        // The previous position must be stored before the header line is parsed, because parsing
        // writes into the new position.
        SavePreviousPositionstextAndGetNewOne();

        ReadParametersDataSetF();
        CurrentLine = Sr.ReadLine();
        CurrentLineNumber++;
    }

    private void ReadParametersDataSetF()
    {
        ReadHerkunftsZeichen(CurrentPos);
        CurrentPos.SetKurztext(GetLineContent(false));
        // Columns 64 to 71 name the Ergänzungs-LB; if they are blank, the signature check below is
        // skipped.
        if (CurrentLine[64..72].Trim().Length == 0)
        {
            OnWarning(Properties.Resources.ReadB2062Lb_NoErgaenzungLbSpecified);
            return;
        }

        if (CurrentPos.Herkunft == PosHerkunft.Ergaenzung)
        {
            // Compares the version number in columns 64 and 65, and the date in columns 66 to 71
            // with day "30", against the A set's Kenndaten. Non-digits in columns 64 and 65 make
            // int.Parse throw, and Run then adds the line number.
            if (_lb.KenndatenErgaenzungsLb.VersionsNummer != int.Parse(CurrentLine[64..66]) ||
                _lb.KenndatenErgaenzungsLb.VersionsDatum !=
                new AvaDateTime(CurrentLine[66..70], CurrentLine[70..72], "30"))
            {
                OnWarning(Properties.Resources.ReadB2062Lb_WarningLgErgaenzungSignatureWrong, CurrentLine[4..6],
                    _lb.KenndatenErgaenzungsLb.VersionsNummer,
                    _lb.KenndatenErgaenzungsLb.VersionsDatum,
                    new AvaDateTime(CurrentLine[66..70],
                        CurrentLine[70..72], "30"));
            }
        }
    }

    /// <summary>
    ///     ProcessDataSetG() and ProcessDataSetI() are independent.
    ///     They are kept separately for better flexibility.
    /// </summary>
    private void ProcessDataSetG()
    {
        ReadLangtext('G');
    }

    private void ProcessDataSetH()
    {
        SavePreviousPositionstextAndGetNewOne();

        // H and J headers carry only the origin mark and the short text.
        ReadParametersDataSetJAndH();
        CurrentLine = Sr.ReadLine();
        CurrentLineNumber++;
    }

    private void ProcessDataSetI()
    {
        ReadLangtext('I');
    }

    private void ProcessDataSetJ()
    {
        SavePreviousPositionstextAndGetNewOne();

        ReadParametersDataSetJAndH();
        CurrentLine = Sr.ReadLine();
        CurrentLineNumber++;
    }

    private void ReadParametersDataSetJAndH()
    {
        ReadHerkunftsZeichen(CurrentPos);
        CurrentPos.SetKurztext(GetLineContent(false));
    }

    private void ProcessDataSetK()
    {
        ReadLangtext('K');
    }

    private void ProcessDataSetL()
    {
        // L starts a new position and continues straight into its long text, without a separate
        // header step.
        SavePreviousPositionstextAndGetNewOne();

        ReadLangtext('L');
    }

    private void ProcessDataSetM()
    {
        DataSetNotSupported('M');
    }

    private void ProcessDataSetN()
    {
        SavePreviousPositionstextAndGetNewOne();

        ReadParametersDataSetN();

        CurrentLine = Sr.ReadLine();
        CurrentLineNumber++;
    }

    private void ReadParametersDataSetN()
    {
        ReadHerkunftsZeichen(CurrentPos);
        CurrentPos.SetKurztext(GetLineContent(false));

        // The unit is taken from columns 73 and 74, and an 'R' in column 75 marks a Regieposition.
        string einheit = CurrentLine[73..75].Trim();
        if (!string.IsNullOrWhiteSpace(einheit))
        {
            CurrentPos.SetEinheit(new EinheitClass(einheit));
        }

        if (CurrentLine[75] == 'R')
        {
            CurrentPos.SetRegieposition(true);
        }
    }

    private void ProcessDataSetO()
    {
        ReadLangtext('O');
    }

    private void ProcessDataSetP()
    {
        DataSetNotSupported('P');
    }

    private int ProcessDataSetZ(int lineMax)
    {
        // Accepted only on the first visit and while no line count exists. The count comes from
        // columns 19 to 30; if parsing fails, it stays 0, which disables both progress reporting
        // and the final line count check.
        if (!_dataSetVisited[(int)DataSetVisitedNr.VisitedZ] && lineMax == 0)
        {
            _dataSetVisited[(int)DataSetVisitedNr.VisitedZ] = true;
            _ = int.TryParse(CurrentLine.Substring(19, 12), out lineMax);
            CurrentLine = Sr.ReadLine();
            CurrentLineNumber++;
        }
        else
        {
            DataSetVisitedMultipleTimes('Z');
        }

        return lineMax;
    }

    /// <summary>
    /// Positions are keyed by TextIndex. A duplicate is reported and the open position is discarded
    /// instead of stored. The new key starts at column 6, with each field beginning where the
    /// previous one ends, using the widths from the B set; columns 4 and 5 give the hierarchy.
    /// </summary>
    private void SavePreviousPositionstextAndGetNewOne()
    {
        if (!LocalPosDic.Contains(CurrentPos.TextIndex))
        {
            LocalPosDic.Add(CurrentPos);
        }
        else
        {
            OnError(Properties.Resources.ReadB2062Lb_XWarningPositionDuplicated, CurrentPos.PrintPrefix());
        }

        CurrentPos = new Positionstext(_lb, CurrentLine.Substring(4, 2).Trim(), //hierarchie
            CurrentLine.Substring(6, _lb.Structure.GetStructureLength(PosTyp.Ulg)).Trim(), //ulg
            CurrentLine.Substring(6 + _lb.Structure.GetStructureLength(PosTyp.Ulg),
                _lb.Structure.GetStructureLength(PosTyp.UUlg)).Trim(), //uulg
            "", //Lg
            "", //Pos
            CurrentLine.Substring(6 + _lb.Structure.GetStructureLength(PosTyp.Ulg) +
                _lb.Structure.GetStructureLength(PosTyp.UUlg),
                _lb.Structure.GetStructureLength(PosTyp.Grundposition)).Trim(), //GP
            CurrentLine.Substring(6 + _lb.Structure.GetStructureLength(PosTyp.Ulg) +
                _lb.Structure.GetStructureLength(PosTyp.UUlg) +
                _lb.Structure.GetStructureLength(PosTyp.Grundposition),
                _lb.Structure.GetStructureLength(PosTyp.Folgeposition)).Trim(), //FP
            false);
    }

    /// <summary>
    /// Indices into _dataSetVisited for the sets that may appear only once.
    /// </summary>
    private enum DataSetVisitedNr
    {
        VisitedA,
        VisitedB,
        VisitedZ
    }
}
