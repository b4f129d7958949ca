/*
 * Reads a GAEB 90 fixed-column text file line by line into a GAEB object tree, reporting every
 * problem through AvaError and carrying on rather than stopping. NextLine is the single cursor: it
 * loads the next line into zeile and classifies it into zeilenart. Each ZA handler pulls its
 * columns out with Feld or FeldNum and then calls NextLine, so the Lies* methods always branch on
 * a line that has already been read but not yet consumed. Read runs the phases in order: leading
 * contractual texts, header lines, then the body of lots, groups and positions up to ZA99, then
 * trailing texts. The fields level, aktLos and aktLVBereich track the current nesting, and
 * ozhelper, built from the ZA00 mask, splits OZ values into breakdown parts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;

namespace LanbeVio.FileOperations.Dtr.Gaeb.V90
{
  /// <summary>
  /// Holds the state of one parse: the reader position, the current line and the tree being built.
  /// The static ReadGaeb90 creates one instance per file.
  /// </summary>
  public class Import : V90Base
  {
    /// <summary>
    /// Value of zeilenart when no line is current, both before the first read and after the end of
    /// the file; every parse loop has an EOF case so that it can terminate.
    /// </summary>
    public const int EOF = -1;

    /// <summary>
    /// Receives every warning and error; the parser never throws for bad data, except for the
    /// parameter check in FeldToNum.
    /// </summary>
    readonly AvaError ae;
    /// <summary>
    /// Consumed strictly forward; no handler ever looks back at an earlier line.
    /// </summary>
    StreamReader file;
    /// <summary>
    /// Current line, padded to at least 80 characters so that fixed column ranges can be cut out
    /// without length checks; null after end of file.
    /// </summary>
    string zeile;
    /// <summary>
    /// Numeric type code of zeile: the T0/T1/T9 constants or the integer value of columns 1–2.
    /// </summary>
    int zeilenart;
    /// <summary>
    /// Counts every physical line read, including skipped ones, so that message locations match
    /// positions in the file.
    /// </summary>
    int zeilennr;
    /// <summary>
    /// Result tree, created in Read and filled by the handlers.
    /// </summary>
    GAEB gaeb;
    /// <summary>
    /// Nesting depth of the element being read: -1 in the body, 0 for a top-level lot, group or
    /// position. It also indexes the boqbkdn levels and is compared with ozhelper.levelPos.
    /// </summary>
    int level;
    /// <summary>
    /// Lot number of the lot being read, used by doOZ and doBezugOZ as the prefix of every OZ; null
    /// outside a lot.
    /// </summary>
    string aktLos;
    /// <summary>
    /// OZ of the innermost group being read; saved and restored around each group so that ZA31/ZA32
    /// checks and TestGliederung always compare against the enclosing group.
    /// </summary>
    string aktLVBereich;
    /// <summary>
    /// Built only in ErstelleLVGliederung from the ZA00 mask; every OZ conversion goes through it,
    /// so a header with ZA00 has to come before the first OZ is read.
    /// </summary>
    OZHelper ozhelper;

    public Import(StreamReader file, AvaError ae)
    {
      this.file = file;
      this.ae = ae;
      // Starting at EOF makes Error leave out the line-type part of the location until the first
      // line has been read.
      this.zeilenart = EOF;
    }

    /// <summary>
    /// Static entry point: parses the whole stream, then lets OZMapper post-process the OZ values
    /// of the tree in the f90 format. It sets rnoPartIstOZ on the result and hands the tree back
    /// through gaebout.
    /// </summary>
    public static void ReadGaeb90(StreamReader file, AvaError ae, ref GAEB gaebout)
    {
      var v90 = new Import(file, ae);
      v90.Read();
      var ozmapper = new OZMapper(v90.gaeb, OZHelper.FileFormat.f90);
      ozmapper.MapAfterRead();
      // Set only after MapAfterRead has run over the tree.
      v90.gaeb.rnoPartIstOZ = true;
      gaebout = v90.gaeb;
    }

    public GAEB Read()
    {
      // Primes the cursor; every reader below expects zeilenart to describe an unread line. This
      // first line is read before gaeb exists, so TestZeilenart does not check it.
      NextLine();

      Create(ref gaeb);

      Create(ref gaeb.award);

      // A provisional phase, so that TestZeilenart can already check line types; ZA00 overwrites
      // it with the phase given in the file.
      gaeb.award.dp = DP.D81;
      // Text blocks before the bill of quantities go into award.listAddtext; those after ZA99 go
      // into gaeb.listAddtext.
      LiesVertraglicheRegelungen(true);
      LiesLV();
      LiesVertraglicheRegelungen(false);

      return gaeb;
    }


    /// <summary>
    /// Formats msg with args and prefixes it with the line number and, unless the current type is
    /// EOF, the line type as text from ZeilenArtToString.
    /// </summary>
    private void Error(ErrorType type, string msg, params object[] args)
    {
      string s = string.Format(msg, args);
      ae.OnError($"Zeile {zeilennr}{(zeilenart == EOF ? "" : ", ZA " + ZeilenArtToString(zeilenart))}", type, s);
    }

    /// <summary>
    /// Allocates only when the target is still null, so several lines can fill the same object one
    /// after another without replacing what earlier lines set.
    /// </summary>
    private static void Create<TYPE>(ref TYPE t) where TYPE : new()
    {
      if (t == null)
        t = new TYPE();
    }

    /// <summary>
    /// Loops until it finds a usable line or reaches the end of the file. Lines shorter than two
    /// characters, and lines whose first two characters are neither T0, T1, T9 nor an integer, are
    /// reported and skipped.
    /// </summary>
    private void NextLine()
    {
      for (; ;)
      {
        zeile = file.ReadLine();
        if (zeile == null)
        {
          // zeile is null here and stays null; callers stop on the EOF type and never call Feld
          // afterwards.
          zeilenart = EOF;
          break;
        }
        // Incremented before the validity checks, so a skipped line still advances the count
        // reported for later lines.
        ++zeilennr;
        if (zeile.Length < 2)
        {
          Error(ErrorType.Warning, "Ungültige Zeile überlesen!\n{0}", zeile);
          continue;
        }
        // extend zeile len to 80
        zeile = zeile.PadRight(80, ' ');
        // The two-character line type; for example "21" becomes 21 through int.TryParse, while
        // "T1" maps to the T1 constant.
        string zaspalten = zeile.Substring(0, 2);
        switch (zaspalten)
        {
          case "T0":
            zeilenart = T0;
            break;
          case "T1":
            zeilenart = T1;
            break;
          case "T9":
            zeilenart = T9;
            break;
          default:
            // Any two characters that parse as an integer are accepted here; whether the number is
            // a known or permitted type is judged only by TestZeilenart.
            if (int.TryParse(zaspalten, out zeilenart))
              break;
            Error(ErrorType.Warning, "Ungültige Zeile überlesen!\n{0}", zeile);
            // continue reads on, so a rejected line never becomes current.
            continue;
        }
        // Checks the type against the phase, but the line is kept and processed whatever the
        // outcome.
        TestZeilenart();
        break;
      }
    }

    private void TestZeilenart()
    {
      // Runs only once Read has created gaeb.award, which carries the phase that ZeileErlaubt
      // consults.
      if (zeilenart != EOF && gaeb != null && gaeb.award != null)
      {
        switch (ZeileErlaubt(gaeb.award.dp, zeilenart))
        {
          case ZA_Flag.invalid:
            Error(ErrorType.Warning, "Ungültige Zeilenart {0}!", ZeilenArtToString(zeilenart));
            break;
          case ZA_Flag.entfaellt:
            Error(ErrorType.Warning, "Zeile ZA {0} in Austauschphase {1} nicht erlaubt!", ZeilenArtToString(zeilenart), gaeb.award.dp);
            break;
        }
      }
    }

    private void SkipZeile()
    {
      // Used by the default branch of every parse loop, so an unexpected line type is reported and
      // consumed instead of stalling the loop.
      Error(ErrorType.Warning, "Zeile überlesen!\n{0}", zeile);
      NextLine();
    }

    private string Feld(int start, int end)
    {
      // Columns are 1-based and inclusive, as in the record layout: Feld(3, 11) takes Substring(2,
      // 9). Only trailing blanks are trimmed, so leading blanks of right-aligned values survive.
      string s = zeile.Substring(start - 1, end - start + 1).TrimEnd();
      // An all-blank field yields null, which every converter treats as absent.
      if (s.Length == 0)
        return null;
      return s;
    }

    /// <summary>
    /// Converter signature: receives the raw field (null when blank), writes into the referenced
    /// target and returns whether a value was present.
    /// </summary>
    private delegate bool refFunc<TYPE>(string s, ref TYPE t);

    /// <summary>
    /// Cuts out the columns, runs the converter and warns that the field must not be empty only
    /// when the converter returns false and required is true. Converters that always return true
    /// therefore never trigger this warning.
    /// </summary>
    private void Feld<TYPE>(FeldBez feldbez, int start, int end, refFunc<TYPE> func, ref TYPE value, bool required = true)
    {
      string s = Feld(start, end);
      // The converter runs even for a blank field, so it decides what the target becomes when
      // nothing is there.
      if (!func(s, ref value) && required)
      {
        Error(ErrorType.Warning, "{0} darf nicht leer sein!", feldbez);
      }
    }

    /// <summary>
    /// Parses a fixed-point number from columns start..end that has nk implied decimal places, with
    /// an optional sign column minus (0 means no sign column). A blank field returns null without a
    /// message.
    /// </summary>
    private decimal? FeldToNum(FeldBez feldbez, int start, int end, int minus, int nk)
    {
      const int minu = -1;

      decimal? num = null;
      string ins = Feld(start, end);
      if (ins != null)
      {
        bool neg = false;
        // Only a '-' makes the value negative; a blank sign column means positive, and any other
        // character is reported while the value stays positive.
        if (minus > 0)
        {
          string s = Feld(minus, minus);
          if (s != null)
          {
            if (string.CompareOrdinal(s, "-") == 0)
            {
              neg = true;
            }
            else
            {
              Error(ErrorType.Warning, "Ungültiges Vorzeichen {0}", s);
            }
          }
        }
        bool fehler = false;
        int len = end - start + 1;
        // Every column of the field has to be a digit. Because Feld trims trailing blanks, a value
        // that does not fill the field is shorter than len and is rejected, so numbers must be
        // zero-padded to full width.
        if (ins.Length != len)
          fehler = true;
        else
        {
          for (int i = 0; i < ins.Length; i++)
          {
            if (ins[i] < '0' || ins[i] > '9')
            {
              fehler = true;
              break;
            }
          }
        }
        if (fehler)
        {
          Error(ErrorType.Warning, "Ungültige Zahl {0}!", ins);
        }
        else
        {
          // nk larger than the field width is a wrong call rather than bad data, so it throws
          // instead of warning.
          if (nk > len)
            throw new NotSupportedException($"Ungültiger Parameter {feldbez}, {start}, {end}, {nk}");
          // Worked example for columns 24–34 with nk 3: "00000012500" gives the integer part 12
          // and the fraction "500"/10/10/10 = 0.5, so the result is 12.500, or -12.500 with '-' in
          // the sign column.
          num = decimal.Parse(ins.Substring(0, len - nk));
          decimal nachkommer = 0;
          if (nk != 0)
          {
            nachkommer = decimal.Parse(ins.Substring(len - nk));
            // Repeated division by 10 keeps the decimal exact; "25" with nk 2 becomes 0.25.
            for (int i = 0; i < nk; i++)
              nachkommer /= 10;
          }
          num = num + nachkommer;
          if (neg)
          {
            num = num * minu;
          }
        }
      }
      return num;
    }

    /// <summary>
    /// Like FeldToNum, but also warns when a required field is blank or invalid, because an invalid
    /// number returns null as well.
    /// </summary>
    private void FeldNum(FeldBez feldbez, int start, int end, int minus, int nk, out decimal? value, bool required = true)
    {
      value = FeldToNum(feldbez, start, end, minus, nk);
      if (value == null && required)
        Error(ErrorType.Warning, "{0} darf nicht leer sein!", feldbez);
    }

    /// <summary>
    /// Adds obj to the list only when obj is not null.
    /// </summary>
    private static void AddToLV(object obj, List<object> listObj)
    {
      if (obj != null)
      {
        if (listObj == null)
          listObj = new List<object>();
        listObj.Add(obj);
      }
    }


    private void SetPosArt(Item pos, string sposart1, string sposart2, string spostyp)
    {
      // The three single-character codes of ZA21; blank columns count as 'N'.
      char POSART1 = string.IsNullOrEmpty(sposart1) ? 'N' : sposart1[0];
      char POSART2 = string.IsNullOrEmpty(sposart2) ? 'N' : sposart2[0];
      char POSTYP  = string.IsNullOrEmpty(spostyp)  ? 'N' : spostyp[0];

      // Characters outside the permitted sets are reported and replaced by 'N' before the
      // combination test, so the later switches only see known codes.
      if ("NGAS".Contains(POSART1) == false)
      {
        Error(ErrorType.Warning, "POSART1 ungültig {0}!", POSART1);
        POSART1 = 'N';
      }
      if ("NEM".Contains(POSART2) == false)
      {
        Error(ErrorType.Warning, "POSART2 ungültig {0}!", POSART2);
        POSART2 = 'N';
      }
      if ("NL".Contains(POSTYP) == false)
      {
        Error(ErrorType.Warning, "POSTYP ungültig {0}!", POSTYP);
        POSTYP = 'N';
      }
      // GueltigePositionsArt judges the three codes together; an invalid combination is reported,
      // but the flags below are still set.
      if (GueltigePositionsArt(POSART1, POSART2, POSTYP) ==false)
      {
        Error(ErrorType.Warning, "Ungültige Kombination Positionsart {0} {1} {2}!", POSART1, POSART2, POSTYP);
      }

      // Uses the ZZ group and serial numbers that ZA21 reads before calling SetPosArt. TestZZ
      // takes POSART1 by ref, so the switch below sees whatever value TestZZ leaves in it.
      if (TestZZ(ref POSART1, ref pos.alngroupno, ref pos.alnserno) == false)
      {
        Error(ErrorType.Warning, "Ungültige Kombination Positionsart {0} und ZZ {1}{2}", POSART1, pos.alngroupno, pos.alnserno);
      }

      // Only 'S' sets an Item flag here; 'A', 'G' and 'N' leave the item unchanged.
      switch (POSART1)
      {
        case 'S':
          pos.hourit = true;
          break;
        case 'A':
          break;
        case 'G':
          break;
        case 'N':
          break;
      }
      // 'E' maps to Provis.WithoutTotal, 'M' to Provis.WithTotal, and 'N' clears provis.
      switch (POSART2)
      {
        case 'E':
          pos.provis = Provis.WithoutTotal;
          break;
        case 'M':
          pos.provis = Provis.WithTotal;
          break;
        case 'N':
          pos.provis = null;
          break;
      }
      switch (POSTYP)
      {
        case 'L':
          pos.sumdescr = Yes.Yes;
          break;
        case 'N':
          pos.sumdescr = null;
          break;
      }
    }

    /// <summary>
    /// Parses the whitespace tokens of the ZA79 value: eight fixed header tokens (VJ, year, VM,
    /// month, LB, catalogue part, TLG, group), then one or more triples of BM n, BMI n and AP n.
    /// Any unexpected keyword or non-integer returns false.
    /// </summary>
    private static bool ParseSTLB_Bau(string[] tokens, STLBBau st)
    {
      int nTokens = tokens.Length;
      // Fourteen is the eight header tokens plus the six tokens of at least one triple.
      if (nTokens < 14)
        return false;
      // VJ YYYY VM MM LB sLB TLG sNo
      int iCur = 0;
      if (string.Compare(tokens[iCur], "VJ") != 0) return false;
      if (!int.TryParse(tokens[iCur + 1], out int jahr)) return false;
      if (string.Compare(tokens[iCur + 2], "VM") != 0) return false;
      if (!int.TryParse(tokens[iCur + 3], out int monat)) return false;

      Create(ref st.stlbbauctlg.versdate);
      // The catalogue version date is built from the year and month tokens, always as the first
      // day of the month.
      st.stlbbauctlg.versdate.dt = new DateTime(jahr, monat, 1);

      if (string.Compare(tokens[iCur + 4], "LB") != 0) return false;
      st.stlbbauctlg.wctg = tokens[iCur + 5];

      if (string.Compare(tokens[iCur + 6], "TLG") != 0) return false;
      if (!int.TryParse(tokens[iCur + 7], out int group))
        return false;
      st.stlbbauctlg.group = group;

      // The loop starts right after the fixed header.
      iCur = 8;
      // Each pass consumes exactly six tokens; a trailing incomplete triple fails one of the
      // bounds checks and returns false. Triples added before the failure are dropped with st by
      // GetSTLB_Bau.
      while (iCur < nTokens)
      {
        STLBBauID sid = new STLBBauID();

        // BM nBM
        if (string.Compare(tokens[iCur], "BM") != 0) return false;
        iCur++;
        if (iCur >= nTokens || !int.TryParse(tokens[iCur], out group)) return false;
        sid.artchrident = group;
        iCur++;

        // BMI nBMI
        if (iCur >= nTokens || string.Compare(tokens[iCur], "BMI") != 0) return false;
        iCur++;
        if (iCur >= nTokens || !int.TryParse(tokens[iCur], out group)) return false;
        sid.artchidx = group;
        iCur++;

        // AP nAP
        if (iCur >= nTokens || string.Compare(tokens[iCur], "AP") != 0) return false;
        iCur++;
        if (iCur >= nTokens || !int.TryParse(tokens[iCur], out group)) return false;
        sid.chvident = group;
        iCur++;

        if (st.listStlbbauid == null)
          st.listStlbbauid = new List<STLBBauID>();
        st.listStlbbauid.Add(sid);
      }
      return true;
    }

    /// <summary>
    /// Builds the STLB-Bau identifier from the catalogue name and the text collected from the ZA79
    /// lines; it returns null, with a warning, when the catalogue is blank or the tokens do not
    /// parse.
    /// </summary>
    private  STLBBau GetSTLB_Bau(string katalog, StringBuilder sb)
    {
      STLBBau st = null;
      if (string.IsNullOrEmpty(katalog))
        Error(ErrorType.Warning, "STLB-Bau Identifikator: Katalog darf nicht leer sein!");
      else
      {
        // A null separator array splits on whitespace, and RemoveEmptyEntries drops the extra
        // spaces inserted between lines.
        string[] tokens = sb.ToString().Split((string[])null, StringSplitOptions.RemoveEmptyEntries);
        Create(ref st);
        Create(ref st.stlbbauctlg);
        st.stlbbauctlg.ctlgname = katalog;
        if (ParseSTLB_Bau(tokens, st) ==false)
        {
          Error(ErrorType.Warning, "STLB-Bau Identifikator fehlerhaft {0}!", sb);
          st = null;
        }
      }

      return st;
    }


    private void SetGliederungBezeichnung(string kennwort)
    {
      // The keyword from ZA11 names breakdown entry number level. Each later group at the same
      // depth overwrites the label, so the last keyword read wins, and a depth beyond the
      // breakdown is ignored.
      if (!string.IsNullOrWhiteSpace(kennwort) && level < gaeb.award.boq.boqinfo.boqbkdn.Count)
      {
        gaeb.award.boq.boqinfo.boqbkdn[level].lblboqbkdn = kennwort;
      }
    }

    // 1.0 - [2.1*]|EOF - [2.3*]
    private void LiesVertraglicheRegelungen(bool anfang)
    {
      // Does nothing unless the current line is T0. Each T0 block with its T1 lines becomes one
      // AddText, blocks repeat while a further T0 follows, and a single T9 closes the whole run.
      if (zeilenart == T0)
      {
        do
        {
          AddText at = null;
          Create(ref at);
          LiesVertraglicheRegelung(at);
          if (at != null)
          {
            if (anfang)
            {
              Create(ref gaeb.award.listAddtext);
              gaeb.award.listAddtext.Add(at);
            }
            else
            {
              Create(ref gaeb.listAddtext);
              gaeb.listAddtext.Add(at);
            }
          }
        } while (zeilenart == T0);
        // A missing T9 is only reported; the line is left unread for the next phase.
        if (zeilenart != T9)
        {
          Error(ErrorType.Warning, "Zeilenart T9 fehlt!");
        }
        else
        {
          ZAT9();
        }
      }
    }

    // 2.1.0 2.1*
    private void LiesVertraglicheRegelung(AddText at)
    {
      // The T0 line carries no fields and is only consumed; all following T1 lines go into one
      // converter and become the outline content of at.
      ZAT0();
      var tconv = new TextConverter(false);
      while (zeilenart == T1)
      {
        ZAT1(tconv);
      }
      Create(ref at.outline);
      at.outline.content = tconv.GetContent();
    }

    // 3.0
    private void LiesLV()
    {
      // The boq object exists from here on, before ZA00 runs and adds the breakdown to it.
      Create(ref gaeb.award.boq);
      LiesLVInfo();
      LiesLVBody();
    }

    // 3.1
    private delegate void ActionLVGliederung(List<object> listObj);

    // 3.1
    private bool LiesLVObjekt(ActionLVGliederung action, List<object> listObj)
    {
      // TestGliederung decides whether the current ZA11/ZA21/ZA23 line belongs to the list being
      // filled. -1 means another branch, so true tells the caller to end and leave the line for an
      // outer level. 0 means it fits, so action reads it. 1 means generated groups have already
      // read it, so the caller just loops again.
      int gt = TestGliederung(listObj);
      if (gt == -1)
        return true;
      if (gt == 0)
        action(listObj);
      return false;
    }

    // 3.1*
    private void LiesLVBody()
    {
      // Depth -1 makes the first lot, group or position at body level increment to 0. At this
      // depth TestGliederung has no parent parts to compare, so it never returns -1 here.
      level = -1;
      bool ende = false;
      Create(ref gaeb.award.boq.boqbody);
      Create(ref gaeb.award.boq.boqbody.listObj);
      // Runs until ZA99 is read or the file ends; every other line type is dispatched or skipped.
      while (ende == false)
      {
        switch (zeilenart)
        {
          case EOF:
            Error(ErrorType.Warning, "ZA99 fehlt!");
            ende = true;
            break;
          case V90Base.ZA10:
            LiesLos(gaeb.award.boq.boqbody.listObj);
            break;
          case V90Base.ZA11:
            ende = LiesLVObjekt(LiesLVGruppe, gaeb.award.boq.boqbody.listObj);
            break;
          case V90Base.ZA20:
            LiesHinweistext(gaeb.award.boq.boqbody.listObj);
            break;
          case V90Base.ZA21:
          case V90Base.ZA23:
            ende = LiesLVObjekt(LiesPosition, gaeb.award.boq.boqbody.listObj);
            break;
          case V90Base.ZA34:
            LiesLosgruppe();
            break;
          case V90Base.ZA35:
            LiesLoseInLosgruppe();
            break;
          case V90Base.ZA41:
            LiesAusfuehrungsbeschreibung(gaeb.award.boq.boqbody.listObj);
            break;
          case V90Base.ZA45:
            LiesLohnaenderung();
            break;
          case V90Base.ZA47:
            LiesLohnaenderungLV();
            break;
          case V90Base.ZA99:
            ZA99();
            ende = true;
            break;
          default:
            SkipZeile();
            break;
        }
      }
      // An empty body is dropped rather than kept as an empty list; lots and groups below do the
      // same.
      if (gaeb.award.boq.boqbody.listObj.Count == 0)
        gaeb.award.boq.boqbody = null;
    }

    // 3.1.1 - 3.1.1*
    private void LiesLVInfo()
    {
      // Reads header lines until the first line that starts the body, or until ZA99 or the end of
      // the file. That line is left unread for LiesLVBody, and any other type is skipped with a
      // warning.
      bool ende = false;
      Create(ref gaeb.award.boq.boqinfo);
      while (ende == false)
      {
        switch (zeilenart)
        {
          case EOF:
          case V90Base.ZA10:
          case V90Base.ZA11:
          case V90Base.ZA20:
          case V90Base.ZA21:
          case V90Base.ZA23:
          case V90Base.ZA34:
          case V90Base.ZA41:
          case V90Base.ZA45:
          case V90Base.ZA99:
            ende = true;
            break;
          case V90Base.ZA00: ZA00(); break;
          case V90Base.ZA01: ZA01(); break;
          case V90Base.ZA02: ZA02(); break;
          case V90Base.ZA03: ZA03(); break;
          case V90Base.ZA04: ZA04(); break;
          case V90Base.ZA06: ZA06(); break;
          case V90Base.ZA07: ZA07(); break;
          case V90Base.ZA08: ZA08(); break;
          default:
            SkipZeile();
            break;
        }
      }
    }

    // 3.1.2
    private static BoQCtgy NeuerLVBereich() { return new BoQCtgy(); }

    // 3.1.2{1}
    private void LiesLos(List<object> listObj)
    {
      // A lot is one level deeper than the body. aktLos is set from ZA10, so every OZ read inside
      // the lot gets its number as a prefix.
      level++;
      var los = NeuerLVBereich();
      ZA10(los);
      aktLos = los.rnopart;
      string aktLVBereichAlt;

      // Saved so that the OZ of the enclosing group is restored when the lot ends.
      aktLVBereichAlt = aktLVBereich;

      Create(ref los.boqbody);
      Create(ref los.boqbody.listObj);
      bool ende = false;
      while (ende == false)
      {
        // ZA33, the lot total line, closes the lot and is consumed. Structural lines of an outer
        // level end the lot unread, with a warning that ZA33 is missing.
        switch (zeilenart)
        {
          case V90Base.ZA33:
            ZA33(los);
            ende = true;
            break;
          case EOF:
          case V90Base.ZA10:
            Error(ErrorType.Warning, "ZA33 fehlt!");
            ende = true;
            break;
          case V90Base.ZA11:
            ende = LiesLVObjekt(LiesLVGruppe, los.boqbody.listObj);
            break;
          case V90Base.ZA20:
            LiesHinweistext(los.boqbody.listObj);
            break;
          case V90Base.ZA21:
          case V90Base.ZA23:
            ende = LiesLVObjekt(LiesPosition, los.boqbody.listObj);
            break;
          case V90Base.ZA41:
            LiesAusfuehrungsbeschreibung(los.boqbody.listObj);
            break;
          case V90Base.ZA34:
            Error(ErrorType.Warning, "ZA33 fehlt!");
            ende = true;
            break;
          case V90Base.ZA45:
            Error(ErrorType.Warning, "ZA33 fehlt!");
            ende = true;
            break;
          case V90Base.ZA99:
            Error(ErrorType.Warning, "ZA33 fehlt!");
            ende = true;
            break;
          default:
            SkipZeile();
            break;
        }
      }
      // The lot is added even when it ends without ZA33, with its body dropped if it stayed empty.
      if (los.boqbody.listObj.Count == 0)
        los.boqbody = null;
      AddToLV(los, listObj);
      // Reset to null rather than to an earlier value, because lots are only read from LiesLVBody.
      aktLos = null;
      aktLVBereich = aktLVBereichAlt;
      level--;
    }


    // 3.1.2{2}
    private void LiesLVGruppe(List<object> listObj)
    {
      // While the group is read, aktLVBereich holds its OZ, so TestGliederung and the ZA31/ZA32
      // checks of nested lines compare against this group. The previous value is restored
      // afterwards for the parent.
      level++;
      var lvg = NeuerLVBereich();
      ZA11(lvg);
      string aktLVBereichAlt;
      aktLVBereichAlt = aktLVBereich;
      aktLVBereich = lvg.rnopart;
      LiesLVGruppeRest(lvg);
      AddToLV(lvg, listObj);
      aktLVBereich = aktLVBereichAlt;
      level--;
    }

    // 3.1.2{2} - 3.1.2{3}
    private void LiesLVGruppeRest(BoQCtgy bereich)
    {
      // Reads the group content. ZA32 closes the group and is consumed. Lines that start or close
      // an outer level end the group unread, with a warning.
      bool ende = false;
      Create(ref bereich.boqbody);
      Create(ref bereich.boqbody.listObj);
      while (ende == false)
      {
        switch (zeilenart)
        {
          case EOF:
          case V90Base.ZA10:
          case V90Base.ZA33:
          case V90Base.ZA34:
          case V90Base.ZA45:
          case V90Base.ZA99:
            Error(ErrorType.Warning, "ZA31/32 fehlt!");
            ende = true;
            break;
          case V90Base.ZA11:
            ende = LiesLVObjekt(LiesLVGruppe, bereich.boqbody.listObj);
            break;
          case V90Base.ZA12:
            ZA12(bereich);
            break;
          case V90Base.ZA20:
            LiesHinweistext(bereich.boqbody.listObj);
            break;
          case V90Base.ZA21:
          case V90Base.ZA23:
            ende = LiesLVObjekt(LiesPosition, bereich.boqbody.listObj);
            break;
          case V90Base.ZA32:
            ZA32(bereich);
            ende = true;
            break;
          case V90Base.ZA31: // für LVGruppe mit ZA35/34
            ZA31(bereich);
            // ZA31 ends the group unless a ZA32 comes straight after it; in that case the next
            // pass reads ZA32 as the closing line.
            if (zeilenart != V90Base.ZA32)
              ende = true;
            break;
          case V90Base.ZA41:
            LiesAusfuehrungsbeschreibung(bereich.boqbody.listObj);
            break;
          default:
            SkipZeile();
            break;
        }
      }
      // Empty groups keep a null body.
      if (bereich.boqbody.listObj.Count == 0)
        bereich.boqbody = null;
    }

    // 3.1.2{3}
    private void LiesPosition(List<object> listObj)
    {
      // A position starts with ZA21, or with ZA23 alone. After ZA21 any number of ZA23 lines are
      // price lines of the same position; after a starting ZA23 the next ZA23 begins a new
      // position and ends this one.
      level++;
      var pos = new Item();
      bool marpos = false; // Zuschlagsposition
      bool los1 = true;
      // The starting line is read here, so the loop below sees only the lines that follow it.
      switch (zeilenart)
      {
        case V90Base.ZA21:
          marpos = ZA21(pos);
          break;
        case V90Base.ZA23:
          ZA23(pos);
          // los1 false records that the position began with ZA23.
          los1 = false;
          break;
      }
      bool pe = false;
      while (pe == false)
      {
        switch (zeilenart)
        {
          case V90Base.ZA22:
            ZA22(pos);
            break;
          case V90Base.ZA23:
            if (los1)
              ZA23(pos);
            else
              pe = true;
            break;
          case V90Base.ZA24:
            LiesUnterbeschreibung(pos);
            break;
          case V90Base.ZA25:
            LiesKurztext(ref pos.description);
            break;
          case V90Base.ZA26:
            LiesLangtext(ref pos.description);
            break;
          case V90Base.ZA27:
            // Each ZA27 line adds its own QtySplit entry to the position.
            QtySplit qs = null;
            ZA27(ref qs);
            Create(ref pos.qtysplit);
            pos.qtysplit.Add(qs);
            break;
          case V90Base.ZA28:
            ZA28(pos);
            break;
          case V90Base.ZA30:
            ZA30(pos);
            break;
          case V90Base.ZA79:
            LiesSTLB_Bau(pos);
            break;
          default:
            // Any line not listed above either ends the position or is skipped.
            pe = PositionsEnde();
            break;
        }
      }
      // A ZUSCHLAG code 'Z' in ZA21 turns the item into a markup item through ItemToMarkupItem
      // before it is added.
      if (marpos)
        AddToLV(ItemToMarkupItem(pos), listObj);
      else
        AddToLV(pos, listObj);
      // Depth is restored for the next sibling.
      level--;
    }

    // 4.1.3{8}
    private bool PositionsEnde()
    {
      // Returns true for the line types that begin or close any structural element, leaving that
      // line unread for the enclosing loop. Any other type is skipped and false is returned, so
      // the caller keeps reading.
      switch (zeilenart)
      {
        case EOF:
        case V90Base.ZA10:
        case V90Base.ZA11:
        case V90Base.ZA20:
        case V90Base.ZA21:
        case V90Base.ZA23:
        case V90Base.ZA31:
        case V90Base.ZA32:
        case V90Base.ZA33:
        case V90Base.ZA34:
        case V90Base.ZA41:
        case V90Base.ZA45:
        case V90Base.ZA99:
          return true;
        default:
          SkipZeile();
          return false;
      }
    }

    // 3.1.15
    private void LiesAusfuehrungsbeschreibung(List<object> listObj)
    {
      // Reads a ZA41 description block. Texts collect in a current Description, each ZA42 line
      // closes it and starts the next one, and the last pending Description is added after the
      // loop.
      var ausf = new PerfDescr();
      ZA41(ausf);
      // Stays null until a ZA25, ZA26 or ZA42 line creates it, so a block without text lines gets
      // no entry.
      Description description = null;
      bool ende = false;
      while (ende == false)
      {
        switch (zeilenart)
        {
          case V90Base.ZA25:
            LiesKurztext(ref description);
            break;
          case V90Base.ZA26:
            LiesLangtext(ref description);
            break;
          // Text read before the first ZA42 forms a Description of its own.
          case V90Base.ZA42:
            if (description != null)
            {
              if (ausf.listDescription == null)
                ausf.listDescription = new List<Description>();
              ausf.listDescription.Add(description);
              description = null;
            }
            ZA42(ref description);
            break;
          default:
            ende = PositionsEnde();
            break;
        }
      }
      if (description != null)
      {
        if (ausf.listDescription == null)
          ausf.listDescription = new List<Description>();
        ausf.listDescription.Add(description);
      }

      AddToLV(ausf, listObj);
    }


    // 3.1.3
    private void LiesHinweistext(List<object> listObj)
    {
      // A remark takes only ZA26 long-text lines; any other line type either ends the remark
      // through PositionsEnde or is skipped.
      Remark hinweis = new Remark();
      ZA20(hinweis);
      bool ende = false;
      while (ende == false)
      {
        if (zeilenart == V90Base.ZA26)
        {
          LiesLangtext(ref hinweis.description);
        }
        else
        {
          ende = PositionsEnde();
        }
      }
      AddToLV(hinweis, listObj);
    }

    // 3.1.2{3}{1*}
    private void LiesUnterbeschreibung(Item pos)
    {
      // ZA24 always creates sd, so the text readers below can add to sd.description. The
      // subdescription ends unread at the next ZA23 or ZA24, or at a structural line.
      SubDescr sd = null;
      ZA24(ref sd);
      bool ende = false;
      while (ende == false)
      {
        switch (zeilenart)
        {
          case V90Base.ZA23:
          case V90Base.ZA24:
            ende = true;
            break;
          case V90Base.ZA25:
            LiesKurztext(ref sd.description);
            break;
          case V90Base.ZA26:
            LiesLangtext(ref sd.description);
            break;
          default:
            ende = PositionsEnde();
            break;
        }
      }
      Create(ref pos.listSubdescr);
      pos.listSubdescr.Add(sd);
    }

    // 3.1.8
    private void LiesLosgruppe()
    {
      // Each ZA34 line adds one lot group to the bill of quantities.
      LotGrp lg = new LotGrp();
      ZA34(lg);
      if (gaeb.award.boq.listLotgrp == null)
        gaeb.award.boq.listLotgrp = new List<LotGrp>();
      gaeb.award.boq.listLotgrp.Add(lg);
    }

    // 3.1.9
    private void LiesLoseInLosgruppe()
    {
      // Attaches the lot references of a ZA35 line to an earlier ZA34 group with the same number.
      List<RefBoQCtgy> listLos;
      listLos = ZA35(out string losgrnr);
      LotGrp lg = null;
      if (gaeb.award != null && gaeb.award.boq != null && gaeb.award.boq.listLotgrp != null && gaeb.award.boq.listLotgrp.Count > 0)
      {
        // Searches from the end, so with duplicate group numbers the group defined last receives
        // the lots.
        for (int i = gaeb.award.boq.listLotgrp.Count - 1; i >= 0; i--)
        {
          if (string.Compare(gaeb.award.boq.listLotgrp[i].lotgrno, losgrnr) == 0)
          {
            lg = gaeb.award.boq.listLotgrp[i];
            break;
          }
        }
      }
      // A ZA35 without a matching earlier ZA34 is reported and its references are dropped.
      if (lg == null)
      {
        Error(ErrorType.Warning, "Lose für nicht vorhanden Losgruppe {0} ignoriert!", losgrnr);
      }
      else
      {
        if (listLos != null)
        {
          if (lg.listReflotno == null)
            lg.listReflotno = new List<RefBoQCtgy>();
          lg.listReflotno.AddRange(listLos);
        }
      }
    }


    // 3.1.20
    private void LiesSTLB_Bau(Item pos)
    {
      // Joins the value columns of consecutive ZA79 lines into one token string; the catalogue
      // name is taken from the last ZA79 line.
      StringBuilder sb = new StringBuilder();
      string katalog = null;
      while (zeilenart == V90Base.ZA79)
      {
        // The leading space keeps tokens at the end of one line and the start of the next apart.
        sb.Append(' ');
        katalog = ZA79(sb);
      }
      if (sb.Length > 0)
      {
        Create(ref pos.description);
        // Stays null on the description when the identifier does not parse.
        pos.description.stlbbau = GetSTLB_Bau(katalog, sb);
      }
    }

    // 3.1.10 - 3.3.0{7}
    private void LiesLohnaenderung()
    {
      // A ZA45 line followed by any ZA46 text lines; the first line of any other type ends the
      // block unread.
      ZA45();
      bool ende = false;
      while (ende == false)
      {
        switch (zeilenart)
        {
          case V90Base.ZA46: ZA46(); break;
          case V90Base.ZA47: ende = true; break;
          default: ende = true; break;
        }
      }
    }

    // 3.1.20
    private void LiesLohnaenderungLV()
    {
      // Reads the single ZA47 line of an LV-wide wage change.
      ZA47();
    }

    // 3.1.12
    private void LiesKurztext(ref Description description)
    {
      // Consecutive ZA25 lines form one short text, with ZA25 gap lines becoming text complements.
      var tconv = new TextConverter(true);
      do
      {
        ZA25(tconv);
      } while (zeilenart == V90Base.ZA25);
      // Created on demand through ref, so a short text and a long text of the same element share
      // one Description.
      Create(ref description);
      Create(ref description.completetext);
      Create(ref description.completetext.outlinetext);
      Create(ref description.completetext.outlinetext.outltxt);
      description.completetext.outlinetext.outltxt.content = tconv.GetContent();
      // outltsa is set only when at least one owner gap occurred.
      if (tconv.HatAusschreiberLuecken() == true)
        description.completetext.outlinetext.outltsa = true;
    }

    // 3.1.13
    private void LiesLangtext(ref Description description)
    {
      // Consecutive ZA26 lines form the long text in detailtxt; compltsa and compltsb report
      // whether owner or bidder gaps occurred.
      TextConverter tconv = new TextConverter(true);
      do
      {
        ZA26(tconv);
      } while (zeilenart == V90Base.ZA26);

      Create(ref description);
      Create(ref description.completetext);
      Create(ref description.completetext.detailtxt);
      description.completetext.detailtxt.content = tconv.GetContent();
      if (tconv.HatAusschreiberLuecken() == true)
        description.completetext.compltsa = true;
      // These flags may already have been set by the TA/TB columns read in doDescription; this
      // only adds to them.
      if (tconv.HatBieterLuecken() == true)
        description.completetext.compltsb = true;
    }

   // 3.1.2{3}{3}
    private int TestGliederung(List<object> listObj)
    {
      // Runs at the depth the new element would have and restores level at the end. It returns -1
      // when the OZ belongs to another branch, 0 when the element fits at this depth, and 1 when
      // one or more groups were generated and have already read the line.
      level++;

      int res = 0;

      // Used only in messages; position depth is the depth where levelPos is reached.
      string pos = level == ozhelper.levelPos ? "Position" : "LV-Gruppe";
      string ozcur = null;
      // doOZ adds the lot prefix when the breakdown has lots, so the split parts line up with the
      // breakdown levels, lot part included.
      Feld(FeldBez.OZ, 3, 11, doOZ, ref ozcur);
      string[] gnew = ozhelper.SplitOZ(ozcur);

      // An empty OZ is reported, but the check goes on with blank parts.
      if (string.IsNullOrEmpty( ozhelper.GetOZ90(gnew)))
      {
        Error(ErrorType.Warning, "{0}: Leere OZ nicht erlaubt!", pos);
      }

      // In an LV with lots only lots may appear at depth 0; a group or position there is reported
      // but still read.
      if (level == 0 && ozhelper.hatLose)
      {
        Error(ErrorType.Warning, "{0}: Bei LV mit Losen ausserhalb von Losen nicht erlaubt!", pos);
      }
      else if (level == ozhelper.levelPos && zeilenart == V90Base.ZA11)
      {
        // A group line at position depth cannot hold positions below it; it is reported and still
        // read.
        Error(ErrorType.Warning, "{0}: Schachtelung zu tief!", pos);
      }

      // gel, gnew Array mit OZ-Gliederung, die letzten nGld-level Elemente
      string[] gel = ozhelper.SplitOZ(aktLVBereich);

      // wegen Soll-Gliederung {Los+} {LVG+} (ITEM INDEX)

      for (int i = ozhelper.hatLose ? 1 : 0; i < level; i++)
      {
        // With lots, part 0 is the lot prefix that doOZ takes from aktLos, so the comparison
        // starts at part 1. If any parent part differs, the line belongs elsewhere: for a parent
        // group "01" and a position whose group part is "02", the result is -1 and the parent
        // closes.
        if (string.Compare(gel[i], gnew[i]) != 0)
        {
          res = -1;       // anderer Ast
          break;
        }
      }
      // The OZ matches the parent; now check whether it skips group levels.
      if (res == 0)
      {
        int beginNeu = -1;
        // Looks for a non-blank part below the current depth, down to the position part. At
        // position depth the range is empty.
        for (int i = level + 1; i <= ozhelper.levelPos; i++)
        {
          if (string.IsNullOrWhiteSpace(gnew[i]) == false)
          {
            beginNeu = i;
            break;
          }
        }
        if (beginNeu >= 0)
        {
          // The generated group's OZ keeps the parts above beginNeu and leaves the rest blank.
          // Example without lots at depth 0: a position with group part "01" gives a generated
          // group "01". Inside it the same line is tested again at depth 1, matches, and is read
          // as the group's position.
          string[] g = new string[ozhelper.nGld];
          for (int i = 0; i < ozhelper.nGld; i++)
          {
            if (i < beginNeu)
              g[i] = gnew[i];
          }
          string loz = ozhelper.GetOZ(g);
          Error(ErrorType.DebugWarning, "{0}: Erstelle LV-Gruppe {1}!", pos, loz);
          var lvgNeu = NeuerLVBereich();
          lvgNeu.rnopart = loz;
          string aktLVBereichAlt = aktLVBereich;
          aktLVBereich = loz;
          Create(ref lvgNeu.boqbody);
          Create(ref lvgNeu.boqbody.listObj);
          // The generated group reads the current line and everything after it until an OZ from
          // another branch or a closing line ends it, so nested gaps create one group per call,
          // recursively.
          LiesLVGruppeRest(lvgNeu);
          AddToLV(lvgNeu, listObj);
          aktLVBereich = aktLVBereichAlt;

          res = 1;   // einen oder mehrere Ebenen neueingefügt
        }
        else
        {
          // The element sits at its natural depth, so its own part must not be blank.
          if (string.IsNullOrWhiteSpace(gnew[level]))
            Error(ErrorType.Warning, "{0}: Name darf nicht leer sein!", pos);
          // An index part given for a group is reported and otherwise has no effect.
          if (level < ozhelper.levelPos && ozhelper.levelIndex >= 0 && !string.IsNullOrWhiteSpace(gnew[ozhelper.levelIndex]))
          {
            Error(ErrorType.Warning, "{0}: Ignoriere Index{1}!", pos, ozhelper.GetOZ90(gnew));
          }
        }
      }
      // The action called afterwards increments level from the caller's depth again.
      level--;
      return res;
    }

    // T0 Beginn Text der vert. Regelungen
    private void ZAT0()
    {
      // T0 carries no fields; it is only consumed.
      NextLine();
    }

    // T1 Inhalt Text der vert. Regelungen
    private void ZAT1(TextConverter tconv)
    {
      string s = null;
      // A blank text column passes null to AddZeile.
      Feld(FeldBez.TEXT, 3, 74, doString, ref s, false);
      tconv.AddZeile(s);
      NextLine();
    }

    // T9 Ende Text der vert. Regelungen
    private void ZAT9()
    {
      NextLine();
    }

    // 00 Allgemeine Angaben
    private void ZA00()
    {
      // The phase from columns 11–12 replaces the provisional one from Read; every later line type
      // is checked against it.
      Feld(FeldBez.DP, 11, 12, doDP, ref gaeb.award.dp);
      // The outline/complete text flag in column 13 is optional.
      Feld(FeldBez.KURZLANG, 13, 13, doKURZLANG, ref gaeb.award.boq.boqinfo.outlcompl, false);
      // The owner and contractor objects are created only when their column ranges contain
      // anything.
      if (Feld(14, 39) != null)
      {
        Create(ref gaeb.award.own);
        Feld(FeldBez.VERGAG, 14, 28, doString, ref gaeb.award.own.awardno, false);
        Feld(FeldBez.DNVRAG, 29, 36, doString, ref gaeb.award.own.dpno, false);
        Feld(FeldBez.BIETERAG, 37, 39, doString, ref gaeb.award.own.acctrecno, false);
      }
      if (Feld(40, 62) != null)
      {
        Create(ref gaeb.award.ctr);
        Feld(FeldBez.VERGAN, 40, 54, doString, ref gaeb.award.ctr.awardno, false);
        Feld(FeldBez.DVNRAN, 55, 62, doString, ref gaeb.award.ctr.dpno, false);
      }

      YearMonth versdta = null;
      Feld(FeldBez.VERSDTA, 72, 73, doVERSDTA, ref versdta);
      string ozmaske = null;
      // Starting at false matters: doKennzeichen leaves the value unchanged for characters other
      // than blank and "X", so loskz.Value below cannot be null.
      bool? loskz = false;
      Feld(FeldBez.OZMASKE, 63, 71, doString, ref ozmaske);
      Feld(FeldBez.LOSKZ, 74, 74, doKennzeichen, ref loskz);

      uint[] ozglens = new uint[6];
      // The mask must not be empty, but a blank mask is still passed as an empty string, which
      // TestOZMaske accepts with all lengths zero. An invalid mask is reported as an error, and
      // the lengths counted up to the bad character are still used.
      if (TestOZMaske(ozmaske ?? string.Empty, ozglens) == false)
        Error(ErrorType.Error, "OZMASKE ungültig [{0}]!", ozmaske);
      // Builds the breakdown and ozhelper; OZ values of later lines are interpreted through them.
      ErstelleLVGliederung(ozglens, loskz.Value);

      NextLine();
    }

    private void ZA01()
    {
      // Reads the LV label and date (both required), the optional opening date, time and
      // evaluation end, and the two flags in columns 72 and 73.
      Create(ref gaeb.award.awardinfo);
      Create(ref gaeb.award.boq.boqinfo);
      Feld(FeldBez.LVBEZ, 3, 42, doString, ref gaeb.award.boq.boqinfo.lblboq);
      Feld(FeldBez.LVDATUM, 43, 50, doDatum, ref gaeb.award.boq.boqinfo.date);
      Feld(FeldBez.DATANG, 51, 58, doDatum, ref gaeb.award.awardinfo.opendate, false);
      Feld(FeldBez.DATUHR, 59, 63, doZeit, ref gaeb.award.awardinfo.opentime, false);
      Feld(FeldBez.DATZUS, 64, 71, doDatum, ref gaeb.award.awardinfo.evalend, false);
      bool? kzpreis = false, kzlohn = false;
      Feld(FeldBez.KZPREIS, 72, 72, doKennzeichen, ref kzpreis);
      Feld(FeldBez.KZLOHN, 73, 73, doKennzeichen, ref kzlohn);

      // doKennzeichen always leaves these flags non-null, so gaeb.v90 is created for every ZA01
      // line.
      if (kzpreis != null || kzlohn != null)
      {
        Create(ref gaeb.v90);
        gaeb.v90.kzpreis = kzpreis;
        gaeb.v90.kzlohn = kzlohn;
      }
      NextLine();
    }

    private void ZA02()
    {
      string s = null;
      Feld(FeldBez.PROBEZ, 3, 62, doString, ref s);
      Create(ref gaeb.prjinfo);
      // Each ZA02 line replaces the project description with its own single line, so only the last
      // one remains.
      AddFTextZeile(ref gaeb.prjinfo.descrip, s);
      NextLine();
    }

    private void ZA03()
    {
      // The owner name in columns 3–62 is required.
      Create(ref gaeb.award.own);
      Create(ref gaeb.award.own.address);
      Feld(FeldBez.AGBEZ, 3, 62, doString, ref gaeb.award.own.address.name1);
      NextLine();
    }

    private void ZA04()
    {
      // The contractor name in columns 3–62 is required.
      Create(ref gaeb.award.ctr);
      Create(ref gaeb.award.ctr.address);
      Feld(FeldBez.ANBEZ, 3, 62, doString, ref gaeb.award.ctr.address.name1);
      NextLine();
    }

    private void ZA06()
    {
      Create(ref gaeb.award.boq.boqinfo);
      // Column 3 gives the number of unit price components: "0" or blank gives null, 2 to 4 is
      // taken, anything else is reported.
      Feld(FeldBez.ANZEP, 3, 3, doANZEP, ref gaeb.award.boq.boqinfo.noupcomps, false);
      Feld(FeldBez.BEZEITAN, 4, 17, doString, ref gaeb.award.boq.boqinfo.lbltime, false);
      // Four 14-column labels for up to four unit price components; a blank label leaves null in
      // its slot.
      Feld(FeldBez.BEZEPAN1, 18, 31, doBEZEPAN, ref gaeb.award.boq.boqinfo.lblupcomp[0], false);
      Feld(FeldBez.BEZEPAN2, 32, 45, doBEZEPAN, ref gaeb.award.boq.boqinfo.lblupcomp[1], false);
      Feld(FeldBez.BEZEPAN3, 46, 59, doBEZEPAN, ref gaeb.award.boq.boqinfo.lblupcomp[2], false);
      Feld(FeldBez.BEZEPAN4, 60, 73, doBEZEPAN, ref gaeb.award.boq.boqinfo.lblupcomp[3], false);
      NextLine();
    }

    private void ZA07()
    {
      // Optional cost and location data at LV level, stored in gaeb.v90.
      Create(ref gaeb.v90);
      Feld(FeldBez.KOSTENNR, 3, 11, doString, ref gaeb.v90.kostennr, false);
      Feld(FeldBez.LOKALIT, 12, 31, doString, ref gaeb.v90.lokalit, false);
      Feld(FeldBez.LOKALNR, 32, 43, doString, ref gaeb.v90.lokalnr, false);
      Feld(FeldBez.DATUM, 44, 51, doDatum, ref gaeb.v90.datum, false);
      Feld(FeldBez.LB, 52, 74, doString, ref gaeb.v90.lb, false);
      NextLine();
    }

    private void ZA08()
    {
      Create(ref gaeb.award.awardinfo);
      // Currency code and label are both required.
      Feld(FeldBez.WAEKU, 3, 8, doString, ref gaeb.award.awardinfo.cur);
      Feld(FeldBez.WAEBEZ, 9, 58, doString, ref gaeb.award.awardinfo.curlbl);
      NextLine();
    }

    // 10 Losbeginn
    private void ZA10(BoQCtgy los)
    {
      // doLosNr never adds a prefix, so the lot keeps its plain number; that number later becomes
      // the prefix of the OZ values inside the lot.
      Feld(FeldBez.LOSNR, 3, 4, doLosNr, ref los.rnopart);
      string s = null;
      Feld(FeldBez.LOSBEZ, 5, 44, doString, ref s, false);
      // The optional lot label becomes the single-line label of the lot.
      AddMLTextZeile(ref los.lbltx, s);

      NextLine();
    }

    // 11 LV-Gruppe
    private void ZA11(BoQCtgy lvg)
    {
      // The group OZ carries the lot prefix when the LV has lots.
      Feld(FeldBez.OZ, 3, 11, doOZ, ref lvg.rnopart);
      // The ZZV group and serial numbers are read before LVGRART, because doLVGRART checks them
      // with TestZZ.
      Feld(FeldBez.ZZV, 13, 15, doZZV_1, ref lvg.alnbgroupno, false);
      Feld(FeldBez.ZZV, 16, 16, doZZV_2, ref lvg.alnbserno, false);
      Feld(FeldBez.LVGRART, 12, 12, doLVGRART, ref lvg);
      string s = null;
      Feld(FeldBez.KENNWORT, 17, 30, doString, ref s, false);

      // The keyword both names the breakdown level and becomes the group label.
      SetGliederungBezeichnung(s);

      AddMLTextZeile(ref lvg.lbltx, s);
      NextLine();
    }

    private void ZA12(BoQCtgy lvg)
    {
      string s = null;
      // AddMLTextZeile replaces the content, so the ZA12 text supersedes the keyword label set by
      // ZA11.
      Feld(FeldBez.LVGRBEZ, 3, 42, doString, ref s);
      AddMLTextZeile(ref lvg.lbltx, s);
      NextLine();
    }

    // 20 Hinweistext
    private void ZA20(Remark hinweis)
    {
      // Text-system columns 3–6 of the remark, with the standard-text number running from column 6
      // to column 22.
      Description d = hinweis.description;
      doDescription(3, 4, 5, 6, ref d);
      hinweis.description = d;
      NextLine();
    }

    // 21 Teilleistung
    private bool ZA21(Item pos)
    {
      // Reads the position head. It returns true when ZUSCHLAG is 'Z', so that LiesPosition stores
      // a markup item.
      const int hilfsmenge = 1;
      bool marpos = false;
      string posart1 = null, posart2 = null, postyp = null;
      // With lots the position OZ gets the lot prefix; ZA22/ZA23 lines later compare their own OZ
      // with this value.
      Feld(FeldBez.OZ, 3, 11, doOZ, ref pos.rnopart);
      Feld(FeldBez.POSART1, 12, 12, doString, ref posart1);
      Feld(FeldBez.POSART2, 13, 13, doString, ref posart2);
      Feld(FeldBez.POSTYP, 14, 14, doString, ref postyp);
      Feld(FeldBez.ZZ, 15, 17, doZZV_1, ref pos.alngroupno, false);
      Feld(FeldBez.ZZ, 18, 18, doZZV_2, ref pos.alnserno, false);
      // Must follow the ZZ reads above, because SetPosArt checks the position type against them.
      SetPosArt(pos, posart1, posart2, postyp);

      Feld(FeldBez.EPAUFGL, 19, 19, doKennzeichen, ref pos.upbkdn, false);
      string zus = null;
      Feld(FeldBez.ZUSCHLAG, 20, 20, doString, ref zus, false);
      // 'E' marks an item that markups apply to, 'Z' makes a markup position, blank means neither,
      // and anything else is reported.
      switch (zus)
      {
        case "E":
          pos.markupit = true;
          break;
        case "Z":
          marpos = true;
          break;
        default:
          if (zus != null)
            Error(ErrorType.Warning, "ZUSCHLAG ungültig {0}!", zus);
          break;
      }
      // 'B' maps to RefDescr.Ref, 'W' and 'A' to RefDescr.Rep.
      Feld(FeldBez.WIEVOR, 21, 21, doWIEVOR, ref pos.refdescr, false);
      bool? kzfrmeng = null;
      Feld(FeldBez.KZFRMENG, 22, 22, doKennzeichen, ref kzfrmeng, false);
      // A blank KZFRMENG column yields false, so qtytbd is whatever BoolToYes makes of false.
      pos.qtytbd = BoolToYes(kzfrmeng);
      // Quantity in columns 24–34 with sign column 23 and three decimals.
      FeldNum(FeldBez.MENGE, 24, 34, 23, 3, out decimal? menge, false);
      // A quantity that is to be determined later must not carry a value, so a given value is
      // reported and dropped.
      if (IsYes(pos.qtytbd) && menge != null)
      {
        Error(ErrorType.Warning, "Mengenangabe in ZA21 ungültig wenn KZFRMENG gesetzt!");
        menge = null;
      }
      pos.qty = menge;
      Feld(FeldBez.EINHEIT, 35, 38, doString, ref pos.qu, false);
      // A lump-sum unit always gets a quantity of 1, replacing any value read.
      if (pos.qu == "psch")
        pos.qty = hilfsmenge;
      // Contract addendum number 0–999 in columns 39–41.
      Feld(FeldBez.NACHTRKZ, 39, 41, doNACHTRKZ, ref pos.cono, false);
      Description d = pos.description;
      doDescription(42, 43, 44, 45, ref d);
      pos.description = d;
      // Only 'R' is accepted and sets notappl.
      Feld(FeldBez.POSSTAT, 62, 62, doPOSSTAT, ref pos.notappl, false);
      // The flag in column 63 goes straight into kzbelo.
      Feld(FeldBez.KZBELO, 63, 63, doKennzeichen, ref pos.kzbelo, false);

      NextLine();
      return marpos;
    }

    private void Read22_23(Item pos, int za, FeldBez sEP, FeldBez sEPZPF, FeldBez sGB, FeldBez sFREIME, FeldBez sZUSCHP, FeldBez sZUSCHSU)
    {
      string rnopart = null; // Positionsnummer wurde schon in ZA21 gesetzt, wird hier nur zur Kontrolle gelesen
      // The OZ is converted like the ZA21 OZ, lot prefix included, so that the two can be
      // compared.
      Feld(FeldBez.OZ, 3, 11, doOZ, ref rnopart); // Positionsnummer

      // A position that starts with ZA23 has no OZ yet and takes it from this line.
      if (pos.rnopart == null)
      {
        pos.rnopart = rnopart;
      }
      else
      {
        // A mismatch is only reported; the OZ from ZA21 is kept.
        if (string.Compare(pos.rnopart, rnopart) != 0)
          Error(ErrorType.Warning, "OZ ZA21 {0} stimmt nicht mit ZA{1} {2} überein!", pos.rnopart, za, rnopart);
      }
      // Every out parameter is assigned, so a later ZA22/ZA23 line overwrites up, it and the other
      // values, setting them to null when its fields are blank.
      FeldNum(sEP, 13, 22, 12, 2, out pos.up, false);
      FeldNum(sEPZPF, 23, 23, 0, 0, out decimal? epzpf, false);
      // The single digit EPZPF adds thousandths to the unit price: 12.34 with EPZPF 5 gives
      // 12.345. Without a price it is reported and ignored.
      if (pos.up == null)
      {
        if (epzpf != null)
          Error(ErrorType.Warning, "EPZPF ohne Preis!", sEPZPF);
      }
      else if (epzpf != null)
        pos.up += epzpf.Value * (decimal)1E-3;
      // Total amount in columns 25–36 with sign column 24 and two decimals.
      FeldNum(sGB, 25, 36, 24, 2, out pos.it, false);
      FeldNum(sFREIME, 38, 48, 37, 3, out decimal? freieme, false);
      // A free quantity replaces the ZA21 quantity and marks it as still to be determined.
      if (freieme != null)
      {
        pos.qty = freieme;
        pos.qtytbd = Yes.Yes;
      }
      // The factor in columns 49–55 has six decimals.
      if (za == V90Base.ZA23)
      {
        FeldNum(FeldBez.AUFABFAK, 49, 55, 0, 6, out pos.aufabfak, false); // ZA23 aufabfak
      }
      // Markup percentage in columns 57–61 with sign column 56 and two decimals.
      FeldNum(sZUSCHP, 57, 61, 56, 2, out pos.discountpcnt, false);
      /* Zuschlagssumme eigentlich nicht in ZA21 */
      FeldNum(sZUSCHSU, 63, 74, 62, 2, out pos.zuschsu, false);

      NextLine();
    }

    private void ZA22(Item pos)
    {
      // ZA22 shares the ZA23 layout; only the field names used in messages differ.
      Read22_23(pos, V90Base.ZA22, FeldBez.VEP, FeldBez.VEPZPF, FeldBez.VGB, FeldBez.VFREIEME, FeldBez.VZUSCHP, FeldBez.VZUSCHSU);
    }

    /* aufabfak nicht in ZA22 */
    private void ZA23(Item pos)
    {
      // Field names without the V prefix that ZA22 uses.
      Read22_23(pos, V90Base.ZA23, FeldBez.EP, FeldBez.EPZPF, FeldBez.GB, FeldBez.FREIEME, FeldBez.ZUSCHP, FeldBez.ZUSCHSU);
    }

    // 24 Unterbeschreibung
    private void ZA24(ref SubDescr sd)
    {
      const int hilfsmenge = 1;
      // Always creates the subdescription object, so LiesUnterbeschreibung can fill its
      // description afterwards.
      Create(ref sd);
      Feld(FeldBez.UB, 3, 4, doUB, ref sd.subdno);
      // Quantity in columns 6–16 with sign column 5 and three decimals.
      FeldNum(FeldBez.UBMENGE, 6, 16, 5, 3, out sd.qty, false);
      Feld(FeldBez.EINHEIT, 17, 20, doString, ref sd.qu, false);
      // As in ZA21, the lump-sum unit forces the quantity to 1.
      if (sd.qu == "psch")
        sd.qty = hilfsmenge;
      Description d = sd.description;
      doDescription(21, 22, 23, 24, ref d);
      sd.description = d;
      bool? kzfrmeng = null;
      // Same meaning as KZFRMENG in ZA21, but taken from column 41.
      Feld(FeldBez.KZFRMENG, 41, 41, doKennzeichen, ref kzfrmeng, false);
      sd.qtytbd = BoolToYes(kzfrmeng);

      NextLine();
    }

    // 25 Kurztext
    private void ZA25(TextConverter tconv)
    {
      string stext = null;
      int? knr = null;
      // Text in columns 3–72; the KNR in columns 73–74 marks a gap line.
      Feld(FeldBez.KURZTEXT, 3, 72, doString, ref stext, false);
      Feld(FeldBez.KNR, 73, 74, doKNR, ref knr, false);
      if (knr == null)
      {
        tconv.AddZeile(stext);
      }
      else
      {
        // ZA25 has no TEKZ column, so every short-text gap is an owner gap.
        tconv.AddLueckenZeile(stext, knr.Value, AttKind.Owner);
      }
      NextLine();
    }

    // 26 Langtext
    private void ZA26(TextConverter tconv)
    {
      string s = null;
      int? knr = null;
      AttKind? tekz = null;
      // KNR in columns 3–4, TEKZ in column 5 and text in columns 6–60.
      Feld(FeldBez.KNR, 3, 4, doKNR, ref knr, false);
      Feld(FeldBez.TEKZ, 5, 5, doTEKZ, ref tekz, false);
      Feld(FeldBez.LANGTEXT, 6, 60, doString, ref s, false);
      // KNR and TEKZ only work together. KNR without TEKZ, or TEKZ without KNR, is reported, and
      // the line is treated as plain text.
      if (tekz == null)
      {
        if (knr != null)
        {
          Error(ErrorType.Warning, "KNR {0} bei TEKZ leer nicht erlaubt!", knr);
          knr = null;
        }
      }
      else
      {
        // Clearing tekz here keeps the check below consistent, because only knr decides the
        // branch.
        if (knr == null)
        {
          Error(ErrorType.Warning, "KNR leer bei TEKZ {0} nicht erlaubt!", tekz);
          tekz = null;
        }
      }
      if (knr == null)
      {
        tconv.AddZeile(s);
      }
      else
      {
        // tekz cannot be null here: a non-null knr means the check above found tekz set.
        tconv.AddLueckenZeile(s, knr.Value, tekz.Value);
      }
      NextLine();
    }

    private void ZA27(ref QtySplit qts)
    {
      // Each call starts from a fresh split when the caller passes null, as LiesPosition does.
      Create(ref qts);
      var d90 = new QtySplit.Data90();
      Feld(FeldBez.KOSTENNR, 3, 11, doString, ref d90.kostennr, false);
      Feld(FeldBez.LOKALIT, 12, 31, doString, ref d90.lokalit, false);
      // The partial quantity is the only required field of the line.
      FeldNum(FeldBez.TEILMENG, 33, 43, 32, 3, out decimal? teilmeng, true);
      Feld(FeldBez.LOKALNR, 44, 55, doString, ref d90.lokalnr, false);
      Feld(FeldBez.DATUM, 56, 63, doDatum, ref d90.datum, false);
      Feld(FeldBez.LB, 64, 66, doString, ref d90.lb, false);
      // The extra cost and location data are attached only when at least one of their fields is
      // filled.
      if (d90.kostennr != null || d90.lokalit != null || d90.lokalnr != null || d90.datum != null || d90.lb != null)
      {
        qts.d90 = d90;
      }
      qts.qty = teilmeng;
      NextLine();
    }

    private void ZA28(Item pos)
    {
      string kurzan = null;
      // A short label in columns 3–57 for the referenced description.
      Feld(FeldBez.KURZAN, 3, 57, doString, ref kurzan, false);
      // The referenced OZ gets the current lot prefix when the LV has lots, like the position's
      // own OZ.
      Feld(FeldBez.OZ, 58, 66, doBezugOZ, ref pos.refrno, false);
      Feld(FeldBez.AUSNR, 67, 70, doBezugAusf, ref pos.refperfno, false);
      // Exactly one of OZ reference and AUSNR reference is expected. An OZ reference sets refdescr
      // to Rep, replacing any WIEVOR value from ZA21.
      if (pos.refrno != null)
      {
        if (pos.refperfno != null)
          Error(ErrorType.Warning, "ZA28: OZ und AUSNR können nicht beide vorhanden sein!");
        else
          pos.refdescr = RefDescr.Rep;
      }
      else
      {
        if (pos.refperfno == null)
          Error(ErrorType.Warning, "ZA28: OZ und AUSNR können nicht beide fehlen!");
      }
      // The text object is created even when KURZAN is not used below.
      Create(ref pos.description);
      Create(ref pos.description.completetext);
      // KurzAnspracheInKurztext decides whether the label becomes the outline text of the
      // position.
      if (KurzAnspracheInKurztext == true)
        AddKurztextZeile(pos.description.completetext, null, kurzan);
      NextLine();
    }

    // 30 Zuschlagsposition
    private void ZA30(Item pos)
    {
      // Time quantity with four decimals, then up to four 10-column components with two decimals.
      // The first two components are required.
      FeldNum(FeldBez.ZEITANS, 3, 12, 0, 4, out pos.timequ, false);
      FeldNum(FeldBez.EPANTEL1, 13, 22, 0, 2, out pos.upcomp1);
      FeldNum(FeldBez.EPANTEL2, 23, 32, 0, 2, out pos.upcomp2);
      FeldNum(FeldBez.EPANTEL3, 33, 42, 0, 2, out pos.upcomp3, false);
      FeldNum(FeldBez.EPANTEL4, 43, 52, 0, 2, out pos.upcomp4, false);

      NextLine();
    }

    // 31
    private void ZA31(BoQCtgy lvg)
    {
      string oz = null;
      Feld(FeldBez.OZ, 3, 11, doOZ, ref oz);
      // The comparison ignores case, unlike the one in ZA32; a mismatch is only reported.
      if (string.Compare(aktLVBereich, oz, StringComparison.OrdinalIgnoreCase) != 0)
      {
        Error(ErrorType.Warning, "OZ in ZA31 [{0}] stimmt nicht mit OZ in ZA11 [{1}] überein!{2}", oz, aktLVBereich, lvg);
      }
      NextLine();
    }

    private static void SetzeSumme(ref Totals totals, decimal? summe, decimal? aufabfak, decimal? aufabdm, decimal? pausch, decimal? ust, decimal? gesamt)
    {
      // The totals object is created only when at least one value is present, so lines with blank
      // totals leave it null.
      if (summe != null || aufabfak != null || aufabdm != null || pausch != null || ust != null || gesamt != null)
      {
        Create(ref totals);
        totals.total = summe;
        // Converts the factor into a percentage: 0.950000 gives -(0.95 - 1) * 100 = 5, and
        // 1.100000 gives -10.
        if (aufabfak != null)
          totals.discountpcnt = -(aufabfak - (decimal)1.0) * (decimal)100.0;
        // The amount is stored with its sign reversed.
        if (aufabdm != null)
          totals.discountamt = -aufabdm;
        totals.totallsum = pausch;
        totals.vat = ust;
        totals.totalgross = gesamt;
      }
    }

    private static void SetzeSkonto(ref Totals totals, decimal? skonto, decimal? zafrist)
    {
      // Discount and payment period are stored only as a pair; if either is blank, both are
      // ignored.
      if (skonto != null && zafrist != null)
      {
        Create(ref totals);
        totals.skonto = skonto;
        // The period has no decimals, so the cast to int drops nothing.
        if (zafrist != null)
          totals.zahlungsfrist = (int)zafrist.Value;
      }
    }

    // 32
    private void ZA32(BoQCtgy lvg)
    {
      string oz = null;
      // The comparison takes case into account; a mismatch is only reported.
      Feld(FeldBez.OZ, 3, 11, doOZ, ref oz);
      if (string.Compare(aktLVBereich, oz) != 0)
      {
        Error(ErrorType.Warning, "OZ ZA11 {0} stimmt nicht mit ZA32 {1} überein!", aktLVBereich, oz);
      }
      FeldNum(FeldBez.SUMME, 13, 24, 12, 2, out decimal? summe, false);
      // The factor in columns 25–31 has no sign column.
      FeldNum(FeldBez.AUFABFAK, 25, 31, 0, 6, out decimal? aufabfak, false);
      FeldNum(FeldBez.AUFABDM, 33, 44, 32, 2, out decimal? aufabdm, false);
      FeldNum(FeldBez.PAUSCH, 46, 57, 45, 2, out decimal? pausch, false);
      // A group total carries no VAT and no gross value.
      SetzeSumme(ref lvg.totals, summe, aufabfak, aufabdm, pausch, null, null);
      NextLine();
    }

    // 33
    private void ZA33(BoQCtgy lvg)
    {
      // The LOSNR field of ZA33 is written into rnopart again, replacing the number read from
      // ZA10.
      Feld(FeldBez.LOSNR, 3, 4, doLosNr, ref lvg.rnopart);
      // The lot sum and the bid value (ANGLOS) are required; ANGLOS becomes totalgross below.
      FeldNum(FeldBez.LOSSUMME, 5, 16, 0, 2, out decimal? losumme);
      FeldNum(FeldBez.AUFABFAK, 17, 23, 0, 6, out decimal? aufabfak, false);
      FeldNum(FeldBez.UST, 24, 27, 0, 2, out decimal? ust, false);
      FeldNum(FeldBez.ANGLOS, 28, 39, 0, 2, out decimal? anglos);
      FeldNum(FeldBez.AUFABDM, 41, 52, 40, 2, out decimal? aufabdm, false);
      FeldNum(FeldBez.PAUSCH, 54, 65, 53, 2, out decimal? pausch, false);
      FeldNum(FeldBez.SKONTO, 66, 69, 0, 2, out decimal? skonto, false);
      FeldNum(FeldBez.ZAFRIST, 70, 71, 0, 0, out decimal? zafrist, false);
      // VAT and the bid value are stored with the sums; SetzeSkonto adds the discount to the same
      // totals object.
      SetzeSumme(ref lvg.totals, losumme, aufabfak, aufabdm, pausch, ust, anglos);
      SetzeSkonto(ref lvg.totals, skonto, zafrist);
      NextLine();
    }

    // 34
    private void ZA34(LotGrp lg)
    {
      // Same layout as ZA33, applied to a lot group.
      Feld(FeldBez.LOSGRNR, 3, 4, doLosGrNr, ref lg.lotgrno);
      FeldNum(FeldBez.LOSGRSUM, 5, 16, 0, 2, out decimal? losumme);
      FeldNum(FeldBez.AUFABFAK, 17, 23, 0, 6, out decimal? aufabfak, false);
      FeldNum(FeldBez.UST, 24, 27, 0, 2, out decimal? ust, false);
      FeldNum(FeldBez.ANGGRLOS, 28, 39, 0, 2, out decimal? anglos);
      FeldNum(FeldBez.AUFABDM, 41, 52, 40, 2, out decimal? aufabdm, false);
      FeldNum(FeldBez.PAUSCH, 54, 65, 53, 2, out decimal? pausch, false);
      FeldNum(FeldBez.SKONTO, 66, 69, 0, 2, out decimal? skonto, false);
      FeldNum(FeldBez.ZAFRIST, 70, 71, 0, 0, out decimal? zafrist, false);
      // The group bid value (ANGGRLOS) becomes totalgross.
      SetzeSumme(ref lg.totals, losumme, aufabfak, aufabdm, pausch, ust, anglos);
      SetzeSkonto(ref lg.totals, skonto, zafrist);

      NextLine();
    }

    private List<RefBoQCtgy> ZA35(out string losgrnr)
    {
      // Stays null when no lot columns are filled.
      List<RefBoQCtgy> list = null;
      losgrnr = null;
      Feld(FeldBez.LOSGRNR, 3, 4, doLosGrNr, ref losgrnr);
      // Thirty-five two-column slots, from columns 5–6 up to 73–74; blank slots are skipped.
      for (int i = 5; i <= 73; i += 2)
      {
        string lz = null;
        // Lot numbers are taken without a prefix, as in ZA10.
        Feld(FeldBez.LOSNR, i, i + 1, doLosNr, ref lz, false);
        if (lz != null)
        {
          RefBoQCtgy r = new RefBoQCtgy()
          {
            idref = lz
          };
          if (list == null)
            list = new List<RefBoQCtgy>();
          list.Add(r);
        }
      }
      // The line is consumed before the references are handed back.
      NextLine();
      return list;
    }

    private void ZA41(PerfDescr ausf)
    {
      // Number (1–9999) and label of the description block are both required.
      Feld(FeldBez.AUSNR, 3, 6, doAUSNR, ref ausf.perfno);
      Feld(FeldBez.AUSBEZ, 7, 61, doString, ref ausf.perflbl);
      NextLine();
    }

    private void ZA42(ref Description description)
    {
      // The text-system columns 3–6 apply to the Description that LiesAusfuehrungsbeschreibung has
      // just started.
      doDescription(3, 4, 5, 6, ref description);
      NextLine();
    }

    private void ZA45()
    {
      // Created even when the fields below are blank.
      Create(ref gaeb.award.wgchange);
      string oz = null, losnr = null, losgrnr = null;
      Feld(FeldBez.OZ, 3, 11, doOZ, ref oz, false);
      Feld(FeldBez.LOSNR, 12, 13, doLosNr, ref losnr, false);
      Feld(FeldBez.LOSGRNR, 14, 15, doLosGrNr, ref losgrnr, false);
      FeldNum(FeldBez.FILOAEND, 16, 18, 0, 0, out decimal? filoaend, false);
      FeldNum(FeldBez.AENDSATZ, 19, 22, 0, 3, out decimal? aendsatz);
      FeldNum(FeldBez.AUFLOHN, 23, 34, 0, 2, out decimal? auflohn);
      // Exactly one of OZ, LOSNR and LOSGRNR must be filled.
      if (oz == null && losnr == null && losgrnr == null)
      {
        Error(ErrorType.Warning, "ZA45: Eines der Felder OZ|LOSNR|LOSGRN muss gesetzt sein!");
      }
      else if (oz != null && (losnr != null || losgrnr != null) || losnr != null && losgrnr != null)
      {
        // && binds tighter than ||, so this branch is taken whenever any two of the three fields
        // are filled.
        Error(ErrorType.Warning, "Nur ein Feld OZ|LOSNR|LOSGRN darf gesetzt sein!");
      }
      NextLine();
    }

    // 3.5
    private void ZA46()
    {
      Create(ref gaeb.award.wgchange);
      string s = null;
      // The text in columns 3–57 is required.
      Feld(FeldBez.LAENTEXT, 3, 57, doString, ref s);

      // Consecutive ZA46 lines are joined without a separator.
      if (gaeb.award.wgchange.lblrefwage == null)
        gaeb.award.wgchange.lblrefwage = s;
      else
        gaeb.award.wgchange.lblrefwage += s;

      NextLine();
    }

    // 3.6
    private void ZA47()
    {
      Create(ref gaeb.award.wgchange);
      FeldNum(FeldBez.FILOAEND, 3, 5, 0, 0, out decimal? filoaend, false);
      FeldNum(FeldBez.AENDSATZ, 6, 9, 0, 3, out decimal? aendsatz);
      FeldNum(FeldBez.AUFLOHN, 10, 21, 0, 2, out decimal? auflohn);
      FeldNum(FeldBez.SEBETEIL, 22, 33, 0, 2, out decimal? sebeteil);
      FeldNum(FeldBez.ERSTLOHN, 34, 45, 0, 2, out decimal? erstlohn);
      NextLine();
    }

    private string ZA79(StringBuilder sb)
    {
      string katalog = null;
      // The catalogue name in columns 3–12 is required on every ZA79 line.
      Feld(FeldBez.STLPAR, 3, 12, doString, ref katalog);
      string snr = null;
      Feld(FeldBez.STLWERT, 13, 74, doString, ref snr);
      // The raw value is appended; LiesSTLB_Bau adds the separating space before each line.
      sb.Append(snr);
      NextLine();
      return katalog;
    }

    // 3.1.3{4}
    private void ZA99()
    {
      // Totals of the whole LV; like the lot lines, it has no gross value.
      FeldNum(FeldBez.LVSUMME, 3, 14, 0, 2, out decimal? lvsumme, false);
      FeldNum(FeldBez.AUFABFAK, 15, 21, 0, 6, out decimal? aufabfak, false);
      FeldNum(FeldBez.UST, 22, 25, 0, 2, out decimal? ust, false);
      FeldNum(FeldBez.AUFABDM, 39, 50, 38, 2, out decimal? aufabdm, false);
      FeldNum(FeldBez.PAUSCH, 52, 63, 51, 2, out decimal? pausch, false);
      FeldNum(FeldBez.SKONTO, 64, 67, 0, 2, out decimal? skonto, false);
      FeldNum(FeldBez.ZAFRIST, 68, 69, 0, 0, out decimal? zafrist, false);
      int? anzteil = null;
      // min and max are both 0 in doANZTEIL, which makes getINT accept any integer.
      Feld(FeldBez.ANZTEIL, 70, 74, doANZTEIL, ref anzteil);

      Create(ref gaeb.award.boq.boqinfo);

      // The LV totals go into boqinfo.totals.
      SetzeSumme(ref gaeb.award.boq.boqinfo.totals, lvsumme, aufabfak, aufabdm, pausch, ust, null);
      SetzeSkonto(ref gaeb.award.boq.boqinfo.totals, skonto, zafrist);
      NextLine();
    }

    private bool doString(string s, ref string sout)
    {
      // Passes the field through unchanged; a blank field counts as absent.
      sout = s;
      return s != null;
    }

    private bool doDP(string s, ref DP dp)
    {
      // "81" to "86" map to the matching phase. Anything else, blank included, is reported and
      // falls back to D81.
      switch (s)
      {
        case "81":
          dp = DP.D81;
          break;
        case "82":
          dp = DP.D82;
          break;
        case "83":
          dp = DP.D83;
          break;
        case "84":
          dp = DP.D84;
          break;
        case "85":
          dp = DP.D85;
          break;
        case "86":
          dp = DP.D86;
          break;
        default:
          Error(ErrorType.Warning, "DP ungültig [{0}]", s);
          dp = DP.D81;
          break;
      }
      // Always true, so the empty-field warning of the generic Feld never fires for DP.
      return true;
    }

    private bool doKURZLANG(string s, ref OutlCompl? oc)
    {
      // Blank gives null; "K" gives OutTxt, "L" gives AllTxt, and any other value is reported and
      // treated as AllTxt.
      oc = null;
      if (!string.IsNullOrWhiteSpace(s))
      {
        switch (s)
        {
          case "K":
            oc = OutlCompl.OutTxt;
            break;
          case "L":
            oc = OutlCompl.AllTxt;
            break;
          default:
            Error(ErrorType.Warning, "KURZLANG ungültig [{0}]", s);
            oc = OutlCompl.AllTxt;
            break;
        }
      }
      return true;
    }

    private bool doVERSDTA(string s, ref YearMonth d)
    {
      // The year used when the field is blank or invalid.
      int year = 1985;
      if (s != null)
      {
        // Only two-digit years 90–99 are accepted and become 1990–1999: "95" gives 1995.
        if (!(int.TryParse(s, out year) && 90 <= year && year <= 99))
        {
          Error(ErrorType.Warning, "VERSDTA ungültig [{0}]!", s);
          year = 1985;
        }
        else
          year += 1900;
      }
      // The date object is always filled, even when the field is blank.
      Create(ref d);
      d.dt = new DateTime(year, 1, 1);
      return true;
    }

    private bool doKennzeichen(string s, ref bool? b)
    {
      // Blank gives false and "X" gives true; any other character is reported and leaves the value
      // unchanged.
      if (s == null)
        b = false;
      else if (string.Compare(s, "X", StringComparison.InvariantCulture) == 0)
        b = true;
      else
        Error(ErrorType.Warning, "Kennzeichen darf nur leer oder 'X' sein [{0}]!", s);
      // Always true, so flags never trigger the generic empty-field warning.
      return true;
    }

    private bool doDatum(string s, ref Date d)
    {
      // A field holding only "0" counts as no date.
      if (s == null || s.Trim() == "0")
        return false;
      // Expects day, month and two-digit year separated by dots, each range-checked by
      // Util.StringToInt.
      string[] sparts = s.Split('.');
      if (sparts.Length == 3
          && Util.StringToInt(sparts[0], out int tag, 1, 31)
          && Util.StringToInt(sparts[1], out int monat, 1, 12)
          && Util.StringToInt(sparts[2], out int jahr, 0, 99))
      {
        // Two-digit years pivot at 80: "15" becomes 2015 and "85" becomes 1985. Dates like 31.02.
        // pass the range checks but are rejected by the day-of-month check.
        if (jahr < 80)
          jahr += 2000;
        else
          jahr += 1900;
        // An invalid date is reported and the target is left unchanged; the method still returns
        // true, so no empty-field warning follows.
        if (tag <= DateTime.DaysInMonth(jahr, monat))
        {
          Create(ref d);
          d.dt = new DateTime(jahr, monat, tag);
        }
        else
          Error(ErrorType.Warning, "Ungültiges Datum {0}", s);
      }
      else
      {
        Error(ErrorType.Warning, "Ungültiges Datum {0}", s);
      }

      return true;
    }

    private bool doZeit(string s, ref Time t)
    {
      if (s == null)
        return false;
      // Expects hours and minutes separated by a colon, hours 0–23 and minutes 0–59; anything else
      // is reported and leaves the target unchanged.
      string[] spaltprts = s.Split(':');
      if (spaltprts.Length == 2
          && Util.StringToInt(spaltprts[0], out int stunde, 0, 23)
          && Util.StringToInt(spaltprts[1], out int minute, 0, 59))
      {
        Create(ref t);
        t.dt = new DateTime(1900, 1, 1, stunde, minute, 0);
      }
      else
      {
        Error(ErrorType.Warning, "Uhrzeit ungültig {0}", s);
      }
      return true;
    }

    private static bool TestOZMaske(string ozmaske, uint[] gldlength)
    {
      // State of the mask scanner: 0 start, 1–4 inside group levels 1–4, 5 inside the position
      // digits, 6 inside the index digits, 7 trailing zeros.
      int z = 0;

      // Lengths are reset first; on failure they keep the counts reached before the bad character.
      for (int i = 0;i< 6; i++)
      {
        gldlength[i] = 0;
      }

      foreach (char c in ozmaske)
      {
        switch (z)
        {
          // At the start only level 1, position or index may begin.
          case 0:
            {
              switch (c)
              {
                case '1':
                  gldlength[0]++;
                  z = 1;
                  break;
                case 'P':
                  gldlength[4] += 1;
                  z = 5;
                  break;
                case 'I':
                  gldlength[5] += 1;
                  z = 6;
                  break;
                default:
                  return false;
              }
              break;
            }
          // Inside level 1 the mask may continue it, go on to level 2, or go on to position or
          // index.
          case 1:
            {
              switch (c)
              {
                case '1':
                  gldlength[0]++;
                  break;
                case '2':
                  gldlength[1]++;
                  z = 2;
                  break;
                case 'P':
                  gldlength[4] += 1;
                  z = 5;
                  break;
                case 'I':
                  gldlength[5] += 1;
                  z = 6;
                  break;
                default:
                  return false;
              }
              break;
            }
          case 2:
            {
              switch (c)
              {
                case '2':
                  gldlength[1]++;
                  break;
                case '3':
                  gldlength[2]++;
                  z = 3;
                  break;
                case 'P':
                  gldlength[4] += 1;
                  z = 5;
                  break;
                case 'I':
                  gldlength[5] += 1;
                  z = 6;
                  break;
                default:
                  return false;
              }
              break;
            }
          case 3:
            {
              switch (c)
              {
                case '3':
                  gldlength[2]++;
                  break;
                case '4':
                  gldlength[3]++;
                  z = 4;
                  break;
                case 'P':
                  gldlength[4] += 1;
                  z = 5;
                  break;
                case 'I':
                  gldlength[5] += 1;
                  z = 6;
                  break;
                default:
                  return false;
              }
              break;
            }
          case 4:
            {
              switch (c)
              {
                case '4':
                  gldlength[3]++;
                  break;
                case 'P':
                  gldlength[4] += 1;
                  z = 5;
                  break;
                case 'I':
                  gldlength[5] += 1;
                  z = 6;
                  break;
                default:
                  return false;
              }
              break;
            }
          // After the position digits only more P, index digits or the trailing zeros may follow.
          case 5:
            {
              switch (c)
              {
                case 'I':
                  gldlength[5]++;
                  z = 6;
                  break;
                case '0':
                  z = 7;
                  break;
                default:
                  if (c == 'P')
                    gldlength[4]++;
                  else
                    return false;
                  break;
              }
              break;
            }
          case 6:
            {
              switch (c)
              {
                case '0':
                  z = 7;
                  break;
                case 'I':
                  gldlength[5]++;
                  break;
                default:
                  return false;
              }
              break;
            }
          // Trailing zeros must run to the end of the mask.
          case 7:
            {
              if (c != '0')
                return false;
              break;
            }
        }
      }
      // The mask may end in any state, so "11", with no position part, is accepted.
      return true;
    }

    private void AddLVGliederung(string bez, BoQBkdnType type, uint length)
    {
      // Every level is numeric and right-aligned; only the label, type and length differ.
      BoQBkdn bkdn = new BoQBkdn()
      {
        lblboqbkdn = bez,
        type = type,
        length = length,
        num = true,
        alignment = Alignment.right
      };
      gaeb.award.boq.boqinfo.boqbkdn.Add(bkdn);

    }

    private void ErstelleLVGliederung(uint[] gldlength, bool loskz)
    {
      // The list is filled in mask order, so non-zero levels stay contiguous and level can index
      // them directly.
      Create(ref gaeb.award.boq.boqinfo.boqbkdn);
      // A lot level of width 2 comes first, matching the two-column lot numbers and the
      // two-character prefix in doOZHelper.
      if (loskz == true)
        AddLVGliederung("Los", BoQBkdnType.Lot, 2);
      // Group levels with length zero are not part of the breakdown.
      for (int i = 0; i < 4; i++)
      {
        if (gldlength[i] != 0)
          AddLVGliederung(null, BoQBkdnType.BoQLevel, gldlength[i]);
      }
      if (gldlength[4] != 0)
        AddLVGliederung("Position", BoQBkdnType.Item, gldlength[4]);
      if (gldlength[5] != 0)
        AddLVGliederung("Index", BoQBkdnType.Index, gldlength[5]);
      // The only assignment of ozhelper; from here on OZ values can be split.
      ozhelper = new OZHelper(OZHelper.FileFormat.f90, gaeb.award.boq.boqinfo.boqbkdn);
    }

    private bool getUINT(string s, ref uint? n, uint min, uint max, string feld)
    {
      if (s != null)
      {
        // With min equal to max the range check is skipped. Otherwise the value must lie within
        // min..max.
        if (uint.TryParse(s, out uint i) && (min == max || min <= i && i <= max))
        {
          n = i;
          return true;
        }
        else
        {
          Error(ErrorType.Warning, "{0} ungültig {1}!", feld, s);
        }
      }
      // A failed or absent parse leaves n unchanged; the do* callers set it to null beforehand.
      return false;
    }


    private bool getINT(string s, ref int? n, int min, int max, string feld)
    {
      if (s != null)
      {
        // Same rules as getUINT, for signed values.
        if (int.TryParse(s, out int i) && (min == max || min <= i && i <= max))
        {
          n = i;
          return true;
        }
        else
        {
          Error(ErrorType.Warning, "{0} ungültig {1}!", feld, s);
        }
      }
      return false;
    }


    private bool doANZEP(string s, ref uint? n)
    {
      // Null unless a valid count is found.
      n = null;
      if (s != null)
      {
        // "0" means no components and leaves n null without a warning.
        if (string.Compare(s, "0", StringComparison.InvariantCulture) == 0)
          return true;
        // Only 2 to 4 are accepted; other values are reported and leave null. The method still
        // returns true because the field was not blank.
        getUINT(s, ref n, 2, 4, "ANZEP");
        return true;
      }
      return false;
    }

    private bool doBEZEPAN(string s, ref LblUPComp lbl)
    {
      // Null for a blank label, and false so that callers can ask for a warning.
      lbl = null;

      if (s == null)
        return false;

      Create(ref lbl);
      lbl.name = s;
      lbl.type = UpCompType.Unknown;  // Ist im GAEB nicht vorgesehen

      return true;
    }

    private bool doOZHelper(bool mitLos, string s, ref string outs)
    {
      outs = null;
      // A blank field gives null, and the method then returns false.
      if (s != null)
      {
        // In an LV with lots the OZ gets the lot number as a prefix, or two blanks outside a lot:
        // lot "03" and field "01  0010" give "0301  0010".
        if (mitLos)
        {
          if (aktLos != null)
            outs = aktLos + s;
          else
            outs = "  " + s;
        }
        else
        {
          outs = s;
        }
      }

      // Called even when outs is null.
      ozhelper.SplitOZ(outs);   //füllt globale Arrays

      return s != null;
    }


    private bool doOZ(string s, ref string outs)
    {
      // Prefixing depends on whether the breakdown has a lot level.
      return doOZHelper(ozhelper.hatLose, s, ref outs);
    }

    private bool doLosNr(string s, ref string outs)
    {
      // Lot numbers are never prefixed.
      return doOZHelper(false, s, ref outs);
    }

    private bool doLosGrNr(string s, ref string outs)
    {
      // Lot group numbers are taken as they stand.
      return doString(s, ref outs);
    }

    private bool doBezugOZ(string s, ref RefItem ri)
    {
      ri = null;
      if (s != null)
      {
        // Builds the reference with the same lot prefix as doOZHelper, but without calling
        // SplitOZ.
        ri = new RefItem();
        if (ozhelper.hatLose)
        {
          if (aktLos != null)
            ri.idref = aktLos + s;
          else
            ri.idref = "  " + s;
        }
        else
        {
          ri.idref = s;
        }
      }

      return ri != null;
    }

    private bool doBezugAusf(string s, ref RefItem ri)
    {
      ri = null;
      if (s != null)
      {
        // The text must parse as an integer, but idref keeps it as written, so "0012" stays
        // "0012".
        if (int.TryParse(s, out int n))
        {
          // n is only used as a validity check.
          ri = new RefItem { idref = s };
        }
        else
        {
          Error(ErrorType.Warning, "Referenz auf Ausführungsbeschreibung ungültig [{0}]!", s);
        }
      }

      return ri != null;
    }

    private bool doZZV_1(string s, ref uint? groupno)
    {
      groupno = null;
      if (s != null)
      {
        // Group numbers 0–999; an invalid value is reported and leaves null.
        getUINT(s, ref groupno, 0, 999, "Zuordnungsgruppennr.");
        return true;
      }
      return false;
    }

    private bool doZZV_2(string s, ref uint? serno)
    {
      serno = null;
      if (s != null)
      {
        // Serial numbers must be 1–9.
        getUINT(s, ref serno, 1, 9, "Zuordnungsgruppennr.");
      }
      else
      {
        // A blank serial number becomes 0 rather than null, and the converter always reports a
        // value.
        serno = 0;
      }
      return true;
    }

    private bool doLVGRART(string s, ref BoQCtgy lvg)
    {
      // Blank counts as 'N'; any character other than 'A', 'G' or 'N' is reported and treated as
      // 'N'.
      char ctgycode = 'N';
      if (s != null)
      {
        ctgycode = s[0];
        switch (ctgycode)
        {
          case 'A':
          case 'G':
          case 'N':
            break;
          default:
            Error(ErrorType.Warning, "LVGRART ungültig {0}!", s);
            ctgycode = 'N';
            break;
        }
      }
      // Relies on ZA11 having read the ZZV fields first; TestZZ may change ctgycode through its
      // ref parameter.
      if (TestZZ(ref ctgycode, ref lvg.alnbgroupno, ref lvg.alnbserno) == false)
      {
        Error(ErrorType.Warning, "Ungültige Kombination Positionsart {0} und ZZ {1}{2}", ctgycode, lvg.alnbgroupno, lvg.alnbserno);
      }
      return true;
    }

    private bool doSTLNR(string s, ref string outs)
    {
      outs = s;
      // An invalid number is reported but still stored.
      if (Util.TestStlNr(s) ==false)
      {
        Error(ErrorType.Warning, "StlNo Ungültig {0}!", s);
      }
      return s != null;
    }

    private bool doKNR(string s, ref int? n)
    {
      n = null;
      if (s != null)
      {
        // Values 0–99; an invalid value is reported and leaves null.
        getINT(s, ref n, 0, 99, "KNR");
        return true;
      }
      return false;
    }

    private bool doTEKZ(string s, ref AttKind? a)
    {
      // "A" maps to Owner and "B" to Bidder; blank gives null silently, and any other value is
      // reported and gives null.
      switch (s)
      {
        case "A":
          a = AttKind.Owner;
          break;
        case "B":
          a = AttKind.Bidder;
          break;
        default:
          if (s != null)
            Error(ErrorType.Warning, "TEKZ ungültig {0}!", s);
          a = null;
          break;
      }
      return true;
    }

    private void doDescription(int spTA, int spTB, int spTEXTSYS, int spSTLNR, ref Description description)
    {
      // Reads the TA, TB and text-system columns and the 17-column standard-text number starting
      // at spSTLNR (spSTLNR through spSTLNR + 16).
      string TA = null, TB = null, TEXTSYST = null, STLNR = null;
      Feld(FeldBez.TA, spTA, spTA, doString, ref TA, false);
      Feld(FeldBez.TB, spTB, spTB, doString, ref TB, false);
      Feld(FeldBez.TEXTSYST, spTEXTSYS, spTEXTSYS, doString, ref TEXTSYST, false);
      Feld(FeldBez.STLNR, spSTLNR, spSTLNR + 16, doSTLNR, ref STLNR, false);
      // The description is created only when at least one of the four fields is filled.
      if (TA != null || TB != null || TEXTSYST != null || STLNR != null)
      {
        Create(ref description);
        // A standard-text number is stored only with text system "1" (StLB) or "2" (StLK); any
        // other system code leaves stlno null.
        if (TEXTSYST != null && STLNR != null)
        {
          switch (TEXTSYST)
          {
            case "1":
              Create(ref description.stlno); description.stlno.type = StLNo.Type.StLB; break;
            case "2":
              Create(ref description.stlno); description.stlno.type = StLNo.Type.StLK; break;
          }
          if (description.stlno != null)
            description.stlno.no = STLNR;
        }
        if (TA != null || TB != null)
        {
          Create(ref description.completetext);
          // Only "X" sets these flags; any other character in TA or TB is ignored.
          if (string.Compare(TA, "X") == 0)
            description.completetext.compltsa = true;
          if (string.Compare(TB, "X") == 0)
            description.completetext.compltsb = true;
        }
      }
    }

    private bool doPOSSTAT(string s, ref bool? b)
    {
      // Null unless the field holds "R".
      b = null;
      if (s != null)
      {
        if (string.Compare(s, "R") == 0)
        {
          b = true;
        }
        else
        {
          Error(ErrorType.Warning, "POSSTAT ungültig {0}!", s);
        }
      }
      return true;
    }

    private bool doNACHTRKZ(string s, ref uint? n)
    {
      n = null;
      if (s != null)
      {
        // Values 0–999; an invalid value is reported and leaves null.
        getUINT(s, ref n, 0, 999, "NACHTRKZ");
        return true;
      }
      return false;
    }

    private bool doWIEVOR(string s, ref RefDescr? r)
    {
      // Blank gives null silently; any other code is reported and gives null.
      switch (s)
      {
        case "B":
          r = RefDescr.Ref;
          break;
        case "W":
        case "A":
          r = RefDescr.Rep;
          break;
        default:
          if (s != null)
            Error(ErrorType.Warning, "WIEVOR ungültig {0}!", s);
          r = null;
          break;
      }
      return true;
    }

    private bool doAUSNR(string s, ref uint? n)
    {
      n = null;
      if (s != null)
      {
        // Number 1–9999; an invalid value is reported and leaves null.
        getUINT(s, ref n, 1, 9999, "AUSNR");
        return true;
      }
      return false;
    }

    private bool doUB(string s, ref uint? n)
    {
      n = null;
      if (s != null)
      {
        // Subdescription number 1–99.
        getUINT(s, ref n, 1, 99, "UB");
        return true;
      }
      return false;
    }

    private bool doANZTEIL(string s, ref int? n)
    {
      n = null;
      if (s != null)
      {
        // Passing 0 for both bounds makes getINT accept any integer.
        getINT(s, ref n, 0, 0, "ANZTEIL");
        return true;
      }
      return false;
    }

    private static void AddFTextZeile(ref FText ft, string zeile)
    {
      // A fresh converter for every call, so the target's content is replaced with this single
      // line, not extended.
      TextConverter tconv = new TextConverter(false);
      tconv.AddZeile(zeile);
      Create(ref ft);
      ft.content = tconv.GetContent();
    }

    private static void AddMLTextZeile(ref MLText mt, string zeile)
    {
      // Same as AddFTextZeile, for multilingual text.
      TextConverter tconv = new TextConverter(false);
      tconv.AddZeile(zeile);
      Create(ref mt);
      mt.content = tconv.GetContent();
    }

    private static void AddKurztextZeile(CompleteText ct, int? knr, string zeile)
    {
      // Replaces the outline text of ct with this single line.
      TextConverter tconv = new TextConverter(false);
      tconv.AddZeile(zeile);
      Create(ref ct.outlinetext);
      Create(ref ct.outlinetext.outltxt);
      ct.outlinetext.outltxt.content = tconv.GetContent();
    }

    /// <summary>
    /// Turns text lines into a TextContent list. Plain lines become a span followed by a soft
    /// break. Gap lines with the same KNR form one TextComplement, split into caption, body and
    /// tail at apostrophes. GetContent closes any open gap, drops the final soft break and wraps
    /// everything in one Paragraph.
    /// </summary>
    private class TextConverter
    {
      /// <summary>
      /// Normal adds to the main content; the TC states add to the caption, body or tail of the
      /// open complement.
      /// </summary>
      enum State { Normal, TC_Head, TC_Body, TC_Tail };

      /// <summary>
      /// Moves only forward within a complement, from head to body to tail, and back to Normal when
      /// it closes.
      /// </summary>
      private State state;
      /// <summary>
      /// Number of owner complements started; read by HatAusschreiberLuecken.
      /// </summary>
      private int nAL;
      /// <summary>
      /// Number of bidder complements started; read by HatBieterLuecken.
      /// </summary>
      private int nBL;
      /// <summary>
      /// The complement currently open, or null in the Normal state.
      /// </summary>
      private TextComplement aktTC;
      /// <summary>
      /// Main content list, created on first use; stays null when nothing is added.
      /// </summary>
      private List<TextContent> content;

      public TextConverter(bool lueckenerlaubt)
      {
        aktTC = null;
        content = null;
        nAL = nBL = 0;
        state = State.Normal;
        // lückenerlaubt ungenutzt
      }

      /// <summary>
      /// Opens a complement in the head state and counts it by kind.
      /// </summary>
      private void BeginTC(int knr, AttKind tekz)
      {
        aktTC = new TextComplement()
        {
          marklbl = knr,
          kind = tekz
        };
        state = State.TC_Head;
        switch (aktTC.kind)
        {
          case AttKind.Owner:
            nAL++;
            break;
          case AttKind.Bidder:
            nBL++;
            break;
        }
      }

      /// <summary>
      /// If a complement is open, it drops the complement's final soft break and appends it to the
      /// main content, then returns to Normal. With no complement open it only resets the state.
      /// </summary>
      private void EndTC(string text)
      {
        if (state != State.Normal)
        {
          AddLueckenText(text);
          if (content == null)
            content = new List<TextContent>();

          // Sections are filled in head, body, tail order, so the last non-null one holds the last
          // soft break.
          if (aktTC.compltail != null)
            EntferneLetztenSoftbreak(aktTC.compltail.content);
          else if (aktTC.complbody != null)
              EntferneLetztenSoftbreak(aktTC.complbody.content);
          else if (aktTC.complcaption != null)
              EntferneLetztenSoftbreak(aktTC.complcaption.content);

          content.Add(aktTC);
          aktTC = null;
        }
        state = State.Normal;
      }

      /// <summary>
      /// Routes content by state, creating each complement section on first use.
      /// </summary>
      private void AddContent(TextContent tc)
      {
        switch (state)
        {
          case State.Normal:
            if (content == null)
              content = new List<TextContent>();
            content.Add(tc);
            break;
          case State.TC_Head:
            if (aktTC.complcaption == null)
              aktTC.complcaption = new MLText()
              {
                content = new List<TextContent>()
              };
            aktTC.complcaption.content.Add(tc);
            break;
          case State.TC_Body:
            if (aktTC.complbody == null)
              aktTC.complbody = new MLText()
              {
                content = new List<TextContent>()
              };
            aktTC.complbody.content.Add(tc);
            break;
          case State.TC_Tail:
            if (aktTC.compltail == null)
              aktTC.compltail = new MLText()
              {
                content = new List<TextContent>()
              };
            aktTC.compltail.content.Add(tc);
            break;
        }
      }

      /// <summary>
      /// A null text still produces a span, with null text.
      /// </summary>
      private void AddSpan(string text)
      {
        TextContent.Span span = new TextContent.Span()
        {
          text = text
        };
        AddContent(span);
      }


      /// <summary>
      /// Marks a line end; the last one of a text or a complement section is removed again.
      /// </summary>
      private void AddSoftbreak()
      {
        TextContent.Softbreak sb = new TextContent.Softbreak();
        AddContent(sb);
      }

      /// <summary>
      /// Removes the last element only if it is exactly a Softbreak, not a subclass of it.
      /// </summary>
      private static void EntferneLetztenSoftbreak(List<TextContent> content)
      {
        if (content != null)
        {
          int idx = content.Count - 1;
          if (idx >= 0)
          {
            if (content[idx].GetType() == typeof(TextContent.Softbreak))
            {
              content.RemoveAt(idx);
            }
          }
        }
      }

      /// <summary>
      /// Splits gap text at apostrophes. In the head state, "A 'B' C" puts "A " into the caption,
      /// "B" into the body and " C" into the tail. In the tail state apostrophes are kept as
      /// ordinary text.
      /// </summary>
      private void AddLueckenText(string text)
      {
        switch (state)
        {
          case State.TC_Head:
            if (text != null)
            {
              // The text before the apostrophe stays in the current section; the rest is handled
              // recursively in the next state.
              int p = text.IndexOf('\'');
              if (p < 0)
              {
                AddSpan(text);
              }
              else
              {
                if (p > 0)
                {
                  AddSpan(text.Substring(0, p));
                }
                state = State.TC_Body;
                // An apostrophe at the very end only switches the state, so the next gap line
                // continues in the new section.
                if (p < text.Length - 1)
                  AddLueckenText(text.Substring(p + 1));
              }
            }
            break;
          case State.TC_Body:
            if (text != null)
            {
              int p = text.IndexOf('\'');
              if (p < 0)
              {
                AddSpan(text);
              }
              else
              {
                if (p > 0)
                {
                  AddSpan(text.Substring(0, p));
                }
                state = State.TC_Tail;
                if (p < text.Length - 1)
                  AddLueckenText(text.Substring(p + 1));
              }
            }
            break;
          // The tail takes the rest of the text unsplit.
          case State.TC_Tail:
            if (text != null)
              AddSpan(text);
            break;
        }
      }

      /// <summary>
      /// A plain line closes any open complement first, so a complement never spans a plain line.
      /// </summary>
      public void AddZeile(string text)
      {
        if (aktTC != null)
          EndTC(null);

        AddSpan(text);
        AddSoftbreak();
      }

      /// <summary>
      /// Adds one line of a gap. A line with a different KNR closes the open complement and starts
      /// a new one, while a line with the same KNR continues it.
      /// </summary>
      public void AddLueckenZeile(string text, int knr, AttKind tekz)
      {
        if (aktTC != null)
        {
          // The kind given with continuation lines is ignored; only the first line of a complement
          // sets it.
          if (aktTC.marklbl != knr)
            EndTC(null);
        }
        if (aktTC == null)
          BeginTC(knr, tekz);
        AddLueckenText(text);
        AddSoftbreak();
      }

      /// <summary>
      /// Returns the finished content, or null when no line was added. A second call finds a
      /// Paragraph at position 0 and does not wrap again.
      /// </summary>
      public List<TextContent> GetContent()
      {
        EndTC(null);
        // Removes the soft break after the last line, so the text does not end in an empty line.
        EntferneLetztenSoftbreak(content);

        // Everything gathered so far becomes the children of a single Paragraph.
        if (content != null && content.Count > 0 && content[0].GetType() != typeof(TextContent.Paragraph))
        {
          TextContent.Paragraph p = new TextContent.Paragraph()
          {
            content = content
          };
          content = new List<TextContent> { p };
        }

        return content;
      }

      /// <summary>
      /// True once at least one owner gap occurred; used by LiesKurztext and LiesLangtext to set
      /// the outltsa and compltsa flags.
      /// </summary>
      public bool HatAusschreiberLuecken() { return nAL > 0; }
      public bool HatBieterLuecken() { return nBL > 0; }
    }
  }
}
