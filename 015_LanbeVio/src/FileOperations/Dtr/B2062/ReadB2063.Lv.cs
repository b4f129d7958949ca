/*
 * Imports a fixed-column B2063 tender file (LV) into an LvProjectData. Each line is dispatched by
 * the set letter in column 12 to a handler, and the handlers fill in header data, LB references,
 * headings, positions, gap texts, prices, discounts and control sums. Run opens the file with code
 * page 437 and drives DataSetSwitcher, which calls SavePosition after every heading and position
 * set from D to S. RunPreImport is a separate pass over the same file that only collects position
 * numbers per HG/OG and the LV form. Handlers share the read cursor and the fields _currentLp and
 * _currentLb: NewPosition synchronizes the pending position and then builds the next one, and the
 * long-text, gap and price sets that follow attach to it. After the last line, quantities, the
 * line count and the sets seen are checked against the control data, and any mismatch is reported
 * as a warning.
 */
namespace LanbeVio.FileOperations.Dtr.B2062;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using DataTypes;
using DataTypes.Lb;
using DataTypes.Pos;
using DataTypes.Pos.Attributes;
using DataTypes.Pos.Enums;
using DataTypes.Pos.Menge;
using DataTypes.Pos.Structure;
using DataTypes.Pos.Text;
using DataTypes.Preis;
using DataTypes.Preis.Discount;
using DataTypes.Preis.Spiegel;
using DataTypes.Project;
using DataTypes.Project.Enums;
using Def;
using Properties;
using DataTypes.Error;
using Config;
using static Logics.LogicPos;
using Error = LanbeVio.DataTypes.Error;
using Logics;

/// <summary>
/// Works on the base class's read cursor. Each handler is entered with the line it processes in
/// CurrentLine and is expected to leave the next unprocessed line there, so the dispatcher loop
/// only advances through the handlers and through its own branch for unknown sets.
/// </summary>
public class ReadB2063Lv : B20622063Reader
{
    private readonly ImportParams _importParams;

    private readonly LvImportHelper _lvImportHelper;

    private readonly LvProjectData _project;

    private readonly ProjectConfig _prjConfig;

    /// <summary>
    /// The position element being built. NewPosition and the heading handlers replace it, and the
    /// T, U and V sum sets point it at a project position so that their prices and check sums
    /// attach there.
    /// </summary>
    private LeistungsPosition _currentLp;

    /// <summary>
    /// The LB whose structure NewPosition uses to split position numbers. SetLbCurrentFromLocalLb
    /// chooses it, and it stays null until an A, B, D, E or F set or the fallback in NewPosition
    /// sets one.
    /// </summary>
    private Leistungsbuch? _currentLb;
    /// <summary>
    /// True when NewPosition replaced CurrentPos with the catalog text from Dc.Ptm. It selects the
    /// branch in SynchronizePositionInfo and keeps AddPositionToPositionsTexte from handing the
    /// position to HandleNotFoundPosition.
    /// </summary>
    private bool _currentPosLoadedFromLb;

    //vars needed to check file structure

    private readonly Dictionary<int, LeistungsbuchOn2062Import> _dtrInternalLbDictionary;

    /// <summary>
    /// Counter for the "#n" numbers given to newly registered local LBs. It starts at 0, so the
    /// first such LB becomes "#0" and the next "#1".
    /// </summary>
    private int _dtrInternaLbNumber;

    /// <summary>
    /// Set letters met so far. Letters may be added more than once, but only membership is tested:
    /// by the one-time header sets, by ProcessDataSetZ and by CheckForAllRequiredDataSets.
    /// </summary>
    private readonly List<char> _dataSetVisited = [];

    /// <summary>
    /// LBs met during the import. Run copies into _project.LocalLBs only those that at least one
    /// imported position refers to.
    /// </summary>
    private readonly List<Leistungsbuch> _projectLbs;

    /// <summary>
    /// The quantity sum from the Z control set. DataSetSwitcher compares it with _mengeCount, the
    /// running sum of every quantity read from N sets.
    /// </summary>
    private decimal _summeMengen;
    private decimal _mengeCount;

    /// <summary>
    /// Keys (HG number + OG number + TextIndex) of the Zusatzpositionen written by this import. A
    /// later text for the same key replaces the stored one instead of becoming an alternative text.
    /// </summary>
    private readonly List<string> _savedInZusatzpositionen;

    private readonly PosInserter _posInserter;
    /// <summary>
    /// TextIndexes already reported as missing, so each missing position is warned about only once.
    /// </summary>
    private readonly List<string> _missingPositions;

    /// <summary>
    /// Filled by RunPreImport. Each key is "L" + HG number + OG number, and each value holds the
    /// distinct position numbers (columns 4–11) of the F, H, J, L and N sets under that group.
    /// </summary>
    public Dictionary<string, List<string>>? PosNumberMap;

    /// <summary>
    /// Set by the pre-import pass and by column 79 of set 0. It decides whether A, B and Q sets are
    /// accepted and whether the LB is taken from the import's LB map by HG/OG numbers.
    /// </summary>
    public LvForm LvForm;

    /// <summary>
    /// Only stores dependencies and creates empty collections; the file is first opened by
    /// RunPreImport or Run.
    /// </summary>
    internal ReadB2063Lv(DataControl dc, LvProjectData project, ProjectConfig prjConfig, AvaError ae, ImportParams importParams) : base(dc, importParams.FilePath, ae)
    {
        Dc = dc;
        _importParams = importParams;
        _project = project;
        _prjConfig = prjConfig;
        _summeMengen = 0;
        _mengeCount = 0;
        _dtrInternalLbDictionary = [];
        _projectLbs = [];
        _savedInZusatzpositionen = [];

        _lvImportHelper = new LvImportHelper(dc, project, _importParams, ae);
        _posInserter = new PosInserter(dc, _project, ae);
        _missingPositions = [];
    }

    /// <summary>
    /// Opens the file on its own stream and scans it once to fill PosNumberMap and LvForm.
    /// Exceptions are passed to HandleExceptions, and the method returns 0 in every case.
    /// </summary>
    internal int RunPreImport()
    {
        try
        {
            Fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
            Sr = new StreamReader(Fs, Encoding.GetEncoding(437));

            //extract used Hauptgruppen, Obergruppen and Leistungsbuch Numbers
            PosNumberMap = GetUsedPosNumberCols();

            Sr.Close();
        }
        catch (Exception e)
        {
            HandleExceptions(e);
        }

        return 0;
    }

    /// <summary>
    /// Full import. Returns 1 when DataSetSwitcher finds no first line and 0 otherwise, including
    /// after an exception has been passed to HandleExceptions.
    /// </summary>
    internal int Run()
    {
        var controlSetNumber = 0;
        try
        {
            Fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
            Sr = new StreamReader(Fs, Encoding.GetEncoding(437));

            // Datensätze abarbeiten
            controlSetNumber = DataSetSwitcher();

            // Positionsbuffer auslesen, falls noch nicht geschehen
            if (CurrentPos != null)
            {
                // A position is synchronized only when the next one starts, so the last position
                // read is synchronized here.
                SynchronizePositionInfo();
            }

            //cleanup positions in project
            //Datenbereinigung und CheckUp in .lv-Datei
            ConvertUtils.SetUngeteiltePositionenFromTextInput(Dc, _project, null, Ae);

            //finish import
            SaveMetadataParameters();
            SaveName(Path.GetFileName(FilePath));
            // An LB met in the file but used by no position is not published to the project.
            foreach (var lb in _projectLbs)
            {
                if (_project.Positions.Any(lp => lp.Leistungsbuch == lb))
                {
                    _project.LocalLBs.Add(lb);
                }
            }

            Sr.Close();
        }
        catch (Exception e)
        {
            HandleExceptions(e);
        }

        return controlSetNumber;
    }

    /// <summary>
    /// LvCode always receives the fixed text "Keine Angabe", whatever the file contains.
    /// </summary>
    private void SaveMetadataParameters()
    {
        _project.MetaDaten.FileName = Path.GetFileName(FilePath);
        _project.Kenndaten.LvCode = "Keine Angabe";
    }

    private void SaveName(string lvName)
    {
        _project.Id.LeistungsverzeichnisName = lvName;
    }

    /// <summary>
    /// Header sets 0–3 are parsed only on their first occurrence, and any later line of the same
    /// set is skipped with ReadNextLine. The letter is added after parsing, so a line of the same
    /// set left over by ReadHeadlineTextContent is treated as a repeat.
    /// </summary>
    private void ProcessDataSet0()
    {
        if (!_dataSetVisited.Contains('0'))
        {
            ReadParametersDataSet0();
        }
        else
        {
            ReadNextLine();
        }

        _dataSetVisited.Add('0');
    }

    /// <summary>
    /// Set 0 layout: Angebotsfrist date in columns 62–69, price basis date in 70–77, price part
    /// code in 78, LV form in 79, Ausschreiber date in 80–87, then the headline text, which
    /// ReadHeadlineTextContent reads together with its follow-up lines.
    /// </summary>
    private void ReadParametersDataSet0()
    {
        _project.Kenndaten.Angebotsbezug = LvAngebotsbezug.Angebotsfrist;
        _project.Kenndaten.PreisbasisDate = ReadDate8(CurrentLine.Substring(70, 8), null);
        _project.Kenndaten.AngebotsfristDate = ReadDate8(CurrentLine.Substring(62, 8), Resources.ReadB2063Lv_TitleDateAngebotsfrist);
        if (_project.Kenndaten.AngebotsfristDate.IsValid())
        {
            _project.Kenndaten.Angebotsbezug = LvAngebotsbezug.Angebotsfrist;
        }
        else
        {
            // When the Angebotsfrist date is invalid, the price basis date read above is
            // overwritten with the current date.
            OnWarning(Resources.ReadB2063Lv_WarningInvalidDateAngebotsfrist);
            _project.Kenndaten.PreisbasisDate = new AvaDateTime(DateTime.Now, false);
        }

        // Preisanteile
        switch (CurrentLine[78])
        {
            // ReadPreisanteile later copies the mode chosen here into every price read. Any
            // unknown code, a blank included, falls back to two parts named Lohn and Sonstiges.
            case '1':
                _prjConfig.Preisanteile = PreisanteileMode.KeinePreisanteile;
                break;
            case '3':
                _prjConfig.Preisanteile = PreisanteileMode.DreiPreisanteile;
                _prjConfig.PreisanteilNames[0] = "Lohn";
                _prjConfig.PreisanteilNames[1] = "Stoff";
                _prjConfig.PreisanteilNames[2] = "Gerät";
                break;
            case 'A':
                _prjConfig.Preisanteile = PreisanteileMode.ZweiPreisanteile;
                _prjConfig.PreisanteilNames[0] = "Preisanteil1";
                _prjConfig.PreisanteilNames[1] = "Preisanteil2";
                break;
            case 'B':
                _prjConfig.Preisanteile = PreisanteileMode.DreiPreisanteile;
                _prjConfig.PreisanteilNames[0] = "Preisanteil1";
                _prjConfig.PreisanteilNames[1] = "Preisanteil2";
                _prjConfig.PreisanteilNames[2] = "Preisanteil3";
                break;
            default:
                _prjConfig.Preisanteile = PreisanteileMode.ZweiPreisanteile;
                _prjConfig.PreisanteilNames[0] = "Lohn";
                _prjConfig.PreisanteilNames[1] = "Sonstiges";
                break;
        }

        // LV-Form
        switch (CurrentLine[79])
        {
            // 'S' and 'U' leave LvForm unchanged, so it keeps the value from RunPreImport or the
            // field's default. Only an unknown code sets Standardform explicitly, together with a
            // warning.
            case 'F':
                LvForm = LvForm.FreieForm;
                break;
            case 'U':
                OnError(Resources.ReadB2063Lv_ErrorUnnummerierteStandardformNotSupported);
                break;
            case 'S':
                break;
            default:
                OnWarning(Resources.ReadB2063Lv_WarningNoInfoWhichLvFormExpectingDefault);
                LvForm = LvForm.Standardform;
                break;
        }

        _project.Kenndaten.B2063Data.AusschreiberDate = ReadDate8(CurrentLine.Substring(80, 8), Resources.ReadB2063Lv_TitleLvDate);
        _project.Kenndaten.B2063Data.Ausschreiber = ReadHeadlineTextContent();
    }

    private void ProcessDataSet1()
    {
        if (!_dataSetVisited.Contains('1'))
        {
            ReadParametersDataSet1();
        }
        else
        {
            ReadNextLine();
        }

        _dataSetVisited.Add('1');
    }

    /// <summary>
    /// Set 1 carries the Planer date in columns 62–69 and the headline text.
    /// CheckForAllRequiredDataSets does not require this set.
    /// </summary>
    private void ReadParametersDataSet1()
    {
        _project.Kenndaten.B2063Data.PlanerDate = ReadDate8(CurrentLine.Substring(62, 8), null);
        _project.Kenndaten.B2063Data.Planer = ReadHeadlineTextContent();
    }

    private void ProcessDataSet2()
    {
        if (!_dataSetVisited.Contains('2'))
        {
            ReadParametersDataSet2();
        }
        else
        {
            ReadNextLine();
        }

        _dataSetVisited.Add('2');
    }

    private void ReadParametersDataSet2()
    {
        _project.Kenndaten.B2063Data.BieterDate = ReadDate8(CurrentLine.Substring(62, 8), null);
        // A non-blank column 80 marks an alternative offer. It is reported as an error, but the
        // rest of the set is still read.
        if (!char.IsWhiteSpace(CurrentLine[80]))
        {
            OnError(Resources.ReadB2063Lv_WarningAlternativeOfferNotSupported);
        }

        _project.Kenndaten.B2063Data.Bieter = ReadHeadlineTextContent();
        // The Bieter text also becomes the company name of the project's local Bieter.
        _project.LocalBieter.Company.FirmenName = _project.Kenndaten.B2063Data.Bieter;
    }

    private void ProcessDataSet3()
    {
        if (!_dataSetVisited.Contains('3'))
        {
            ReadParametersDataSet3();
        }
        else
        {
            ReadNextLine();
        }

        _dataSetVisited.Add('3');
    }

    private void ReadParametersDataSet3()
    {
        // Columns 62–81 hold the Auftragsbezeichnung. SecurityElement.Escape replaces XML special
        // characters, so "&" becomes "&amp;".
        _project.Kenndaten.B2063Data.Auftragsbezeichnung = SecurityElement.Escape(CurrentLine.Substring(62, 20).TrimEnd());
        _project.Kenndaten.B2063Data.Bauvorhaben = ReadHeadlineTextContent();
    }

    /// <summary>
    /// Set C carries LB provisions. A position text is started without a type check, its long text
    /// is read in LB mode, and that long text is stored as LbBestimmungen of the LB selected by
    /// column 13. No LB is selected when column 13 is blank and an LB is already current.
    /// </summary>
    private void ProcessDataSetC()
    {
        ReadParametersDataSetC();
        Leistungsbuch? lb = SelectLocalLbFromInternalNumber();
        if (lb != null && CurrentPos != null)
        {
            lb.LbBestimmungen = (LargeString)CurrentPos.GetLangtext(0, "");
        }
    }

    private void ReadParametersDataSetC()
    {
        NewPosition(null);
        // Without a current LB the C line is skipped instead of being read as long text.
        if (_currentLb != null)
        {
            ReadLangtext('C', Mode.ReadLb, null);
        }
        else
        {
            ReadNextLine();
        }
    }

    /// <summary>
    /// Set D is an HG heading. NewPosition synchronizes the pending position, and then the HG is
    /// registered and a heading element is created for it.
    /// </summary>
    private void ProcessDataSetD()
    {
        _dataSetVisited.Add('D');
        NewPosition(null);
        ReadParametersHg();
        ReadNextLine();
    }

    private void ReadParametersHg()
    {
        // The LB is selected again from column 13 before the heading, so the positions that follow
        // split their numbers with that LB.
        var localLb = SelectLocalLbFromInternalNumber();
        SetLbCurrentFromLocalLb(localLb);

        var hgNumber = CurrentLine.Substring(0, 2).TrimEnd();
        var newHg = new Hauptgruppe(hgNumber, GetLineContent(false), false);
        // The HG number comes from columns 0–1. A number already in the project is warned about
        // and not added again, but the heading element still refers to the newly created object.
        if (_project.Hauptgruppen.All(hg => hg.Nummer != newHg.Nummer))
        {
            _project.Hauptgruppen.Add(newHg);
        }
        else
        {
            OnWarning(Resources.ReadB2063Lv_HauptgruppeXDuplicated, newHg.Nummer);
        }

        _currentLp = new LeistungsPosition
        {
            Hauptgruppe = newHg,
            Stichwort = newHg.Bezeichnung
        };
    }

    private void ProcessDataSetE()
    {
        _dataSetVisited.Add('E');
        NewPosition(null);
        ReadParametersOg();
        ReadNextLine();
    }

    /// <summary>
    /// The OG number comes from columns 2–3 and its HG from columns 0–1. A duplicate means the same
    /// number under the same HG, so OG "02" may appear once under HG "01" and again under HG "03".
    /// </summary>
    private void ReadParametersOg()
    {
        var localLb = SelectLocalLbFromInternalNumber();
        SetLbCurrentFromLocalLb(localLb);

        var hgNumber = CurrentLine.Substring(0, 2).TrimEnd();
        var currentHg = _project.Hauptgruppen.GetHauptgruppeByNumber(hgNumber);
        var ogNumber = CurrentLine.Substring(2, 2).TrimEnd();
        var newOg = new Obergruppe(ogNumber, GetLineContent(false), _currentLb, currentHg);
        if (!_project.Obergruppen.Any(og => og.Nummer == newOg.Nummer && og.HauptgruppeParent == currentHg))
        {
            _project.Obergruppen.Add(newOg);
        }
        else
        {
            OnError(Resources.ReadB2063Lv_WarningObergruppeDuplicated);
        }

        _currentLp = new LeistungsPosition
        {
            Hauptgruppe = currentHg,
            Obergruppe = newOg,
            Leistungsbuch = _currentLb,
            Stichwort = newOg.Bezeichnung
        };
    }

    /// <summary>
    /// Set F is the LG heading. Without a current LB, the LB whose identifier string matches
    /// columns 64–71 is tried. If none matches, outside free form SetLbCurrentFromLocalLb gets
    /// null, and NewPosition falls back to its own LB selection.
    /// </summary>
    private void ProcessDataSetF()
    {
        if (_currentLb == null)
        {
            var localLb = _dtrInternalLbDictionary.Values.FirstOrDefault(x => x.IndentifierString == CurrentLine.Substring(64, 8).Trim());
            SetLbCurrentFromLocalLb(localLb);
        }

        // The expected type lets NewPosition cut a longer number back to its LG index, with a
        // warning.
        NewPosition([PosTyp.Lg]);
        if (CurrentPos != null)
        {
            ReadParametersDataSetF();
        }

        _dataSetVisited.Add('F');

        ReadNextLine();
    }

    private void ReadParametersDataSetF()
    {
        // A non-blank column 72 selects the Aufschlag/Nachlass procedure, which is reported as an
        // error. The heading is still read, and the project's price procedure is set to
        // Preisangebotsverfahren.
        if (!char.IsWhiteSpace(CurrentLine[72]))
        {
            OnError(Resources.ReadB2063Lv_ErrorAufschlagNachlassVerfahrenNotSupported);
        }

        _project.Kenndaten.Preisbildung = Preisbildungsverfahren.Preisangebotsverfahren;
        // As in sets H, J and N, "&" is replaced by "*" before the heading text becomes both
        // Stichwort and short text.
        _currentLp.Stichwort = GetLineContent(false).Replace("&", "*");
        CurrentPos.SetKurztext(_currentLp.Stichwort, 0);
    }

    /// <summary>
    /// Set H is the ULG heading. It is handled like F but without LB lookup or column checks.
    /// </summary>
    private void ProcessDataSetH()
    {
        NewPosition([PosTyp.Ulg]);
        if (CurrentPos != null)
        {
            ReadParametersDataSetH();
        }

        _dataSetVisited.Add('H');

        ReadNextLine();
    }

    private void ReadParametersDataSetH()
    {
        _currentLp.Stichwort = GetLineContent(false).Replace("&", "*");
        CurrentPos.SetKurztext(_currentLp.Stichwort, 0);
    }

    /// <summary>
    /// Set J is the UULG heading, handled like H.
    /// </summary>
    private void ProcessDataSetJ()
    {
        NewPosition([PosTyp.UUlg]);
        if (CurrentPos != null)
        {
            ReadParametersDataSetJ();
        }

        _dataSetVisited.Add('J');

        ReadNextLine();
    }

    private void ReadParametersDataSetJ()
    {
        _currentLp.Stichwort = GetLineContent(false).Replace("&", "*");
        CurrentPos.SetKurztext(_currentLp.Stichwort, 0);
    }

    /// <summary>
    /// Set N opens a position. Folgeposition, ungeteilte Position and Grundposition numbers are
    /// accepted, and other numbers are cut back to a Folgeposition index when possible.
    /// </summary>
    private void ProcessDataSetN()
    {
        NewPosition([PosTyp.Folgeposition, PosTyp.UngeteiltePosition, PosTyp.Grundposition]);
        if (CurrentPos != null)
        {
            ReadParametersDataSetN();
        }

        _dataSetVisited.Add('N');

        ReadNextLine();
    }

    private void ReadParametersDataSetN()
    {
        // Column 11 is the last of the eight number columns 4–11. It is read as Mehrfachkennzahl
        // only when the LB's numbering up to Folgeposition uses fewer than eight characters.
        if (!char.IsWhiteSpace(CurrentLine[11]) && _currentLb.Structure.GetStructureTotalLength(PosTyp.Folgeposition) < 8)
        {
            _currentLp.Mehrfachkennzahl = CurrentLine[11].ToString();
        }

        // Wahl- und Eventualpositionen
        if (!char.IsWhiteSpace(CurrentLine[13]))
        {
            if (CurrentLine[13] == 'W')
            {
                _currentLp.Art = PosArt.Wahlposition;
            }
            else if (CurrentLine[13] == 'E')
            {
                _currentLp.Art = PosArt.Eventualposition;
            }
        }

        if (!char.IsWhiteSpace(CurrentLine[14]))
        {
            _currentLp.Variante = CurrentLine[14].ToString();
        }

        // A Wahlposition needs a Variante in column 14. For example, 'W' in column 13 with a blank
        // column 14 is turned into an Eventualposition.
        if (_currentLp.Art == PosArt.Wahlposition && string.IsNullOrEmpty(_currentLp.Variante))
        {
            _currentLp.Art = PosArt.Eventualposition;
            OnWarning(string.Format(Resources.ReadB2063Lv_XWarningWahlposConvertedToEventualpos, _currentLp.PrintPrefix(false, "Z")));
        }

        // Zuordnungszeichen
        if (!string.IsNullOrWhiteSpace(CurrentLine.Substring(15, 2)))
        {
            // The sign in columns 15–16 is kept on the position, and each distinct sign is added
            // once to the project's list.
            _currentLp.Zuordnungszeichen = CurrentLine.Substring(15, 2);
            if (_project.Zuordnungszeichen.All(zz => zz.Zeichen != _currentLp.Zuordnungszeichen))
            {
                var zuordnungsZeichen = new ZuordnungsZeichen
                {
                    Zeichen = _currentLp.Zuordnungszeichen
                };
                _project.Zuordnungszeichen.Add(zuordnungsZeichen);
            }
        }

        if (CurrentLine[17] == 'W')
        {
            _currentLp.IsWesentlichePosition = true;
        }

        // Menge
        var mengeString = CurrentLine.Substring(62, 11).TrimEnd();
        // Stays 0 when columns 62–72 are blank, so the position is still created with a zero
        // quantity.
        decimal menge = 0;
        if (!string.IsNullOrEmpty(mengeString))
        {
            // The quantity field is 11 characters with the point after 9 digits, which gives two
            // decimal places, as the writer puts them.
            menge = GetDecimalValueFromString(mengeString, 9);
            // For example, "00000012550" becomes "000000125.50", which is 125.50. That value is
            // added to _mengeCount for the check against the Z set.
            _mengeCount += menge;
        }

        // Einheit
        var einheit = SecurityElement.Escape(CurrentLine.Substring(73, 2).TrimEnd());
        // The unit comes from columns 73–74 and is XML-escaped. A missing unit with a non-zero
        // quantity only causes a warning.
        _currentLp.Einheit = new EinheitClass(einheit);
        _currentLp.Menge = new MengeClass();
        _currentLp.Menge.SetMenge(MType.Input, menge, null, null);
        CurrentPos.SetEinheit(_currentLp.Einheit, 0);
        if (!EinheitClass.IsSet(_currentLp.Einheit) && menge != 0)
        {
            OnWarning(Resources.ReadB2063Lv_XWarningNoUnitInDataSetN);
        }

        // Column 75 flags a Regie position ('R') or a Garantie position ('G').
        if (CurrentLine[75] == 'R')
        {
            _currentLp.IsRegiePosition = true;
        }

        if (CurrentLine[75] == 'G')
        {
            _currentLp.IsGarantiePosition = true;
        }

        // Columns 85–87 (Auftragsnummer) are not imported; a value there only causes a warning.
        if (!string.IsNullOrWhiteSpace(CurrentLine.Substring(85, 3)))
        {
            OnWarning(Resources.ReadB2063Lv_WarningAuftragsnummerNotUsed);
        }

        _currentLp.Stichwort = GetLineContent(false).Replace("&", "*");
        CurrentPos.SetKurztext(_currentLp.Stichwort, 0);

        if (EinheitClass.IsSet(_currentLp.Einheit))
        {
            // Only positions with a unit get Leistungsteil "01".
            _currentLp.Leistungsteil = "01";
        }
    }

    /// <summary>
    /// Set W carries the LV totals. Columns 55–66 hold the sum of all unit prices, stored as a
    /// check sum without a parent position, and columns 67–78 hold the total without discount. A W
    /// line directly after it is read as the LV discount, and only in that case is W marked as
    /// visited.
    /// </summary>
    private void ProcessDataSetW()
    {
        // Summe LV
        var preis = new PositionPreis();
        ReadPreisanteile(preis);

        var checkSumString = CurrentLine.Substring(55, 12);
        if (!string.IsNullOrWhiteSpace(checkSumString))
        {
            var checkPreis = new Kontrollpreis
            {
                ParentPos = null,
                Type = Kontrollpreis.SumType.SumOfAllEinheitspreis,
                Value = GetDecimalValueFromString(checkSumString, 10)
            };
            _project.LocalBieter.Kontrollsummen.Add(checkPreis);
        }

        checkSumString = CurrentLine.Substring(67, 12);
        CheckSumAndSaveIntoCheckPreis(_project.LocalBieter, checkSumString, Kontrollpreis.SumType.TotalSumWithOutDiscount);

        ReadNextLine();

        // optional discount line
        if (Sr.EndOfStream || CurrentLine == null || CurrentLine[12] != 'W')
        {
            return;
        }

        // The line just read has W in column 12, so it is the discount line of the LV sum.
        ReadDiscount('W');

        _dataSetVisited.Add('W');

        ReadNextLine();
    }

    /// <summary>
    /// Main loop. Starts at line counter 0, dispatches every line, and then checks line count,
    /// quantity sum, LB usage and required sets. Returns 1 only when the file yields no first line.
    /// </summary>
    private int DataSetSwitcher()
    {
        // i holds the line count from the Z control set. It stays 0 until a Z set is read, so no
        // progress is reported before that, and the count check after the loop is skipped when no
        // Z set was found or its value was 0.
        var i = 0;
        Ae.Report(5, string.Format(Resources.ReadB2063Lv_StatusReadingSets, FilePath));

        // Erste Zeile lesen
        CurrentLineNumber = 0;
        ReadNextLine();
        if (CurrentLine == null || Sr.EndOfStream)
        {
            Ae.OnError(FilePath, Error.ErrorType.Fatal, Resources.ReadB2063Lv_FatalEmptyFile);
            return 1;
        }

        _prjConfig.Currency = "";
        while (!Sr.EndOfStream && CurrentLine != null)
        {
            if (i != 0 && 100 * CurrentLineNumber / i != 0 && 100 * CurrentLineNumber / i < 101)
            {
                Ae.Report(100 * CurrentLineNumber / i, "");
            }

            // On cancellation an OperationCanceledException is thrown, and Run passes it to
            // HandleExceptions.
            Ae.Ct.ThrowIfCancellationRequested(); //support for canceling action

            // Datensatzart bestimmen
            switch (CurrentLine[12])
            {
                // Sets 0–3 are header data, A–C are LB references and provisions, D–S are headings
                // and positions with their texts, gaps and prices, T–X are sums and totals, and Z
                // is the control set.
                case '0':
                    ProcessDataSet0();
                    break;
                case '1':
                    ProcessDataSet1();
                    break;
                case '2':
                    ProcessDataSet2();
                    break;
                case '3':
                    ProcessDataSet3();
                    break;
                case 'A':
                    ProcessDataSetA();
                    break;
                case 'B':
                    ProcessDataSetB();
                    break;
                case 'C':
                    ProcessDataSetC();
                    break;
                case 'D':
                    ProcessDataSetD();
                    // SavePosition runs after every set from D to S. A position is therefore
                    // inserted as soon as its opening line is read and saved again after each of
                    // its text, gap and price sets, and repeated saves replace the entry by
                    // PosIndex.
                    SavePosition();
                    break;
                case 'E':
                    ProcessDataSetE();
                    SavePosition();
                    break;
                case 'F':
                    ProcessDataSetF();
                    SavePosition();
                    break;
                case 'G':
                    ProcessDataSetG();
                    SavePosition();
                    break;
                case 'H':
                    ProcessDataSetH();
                    SavePosition();
                    break;
                case 'I':
                    ProcessDataSetI();
                    SavePosition();
                    break;
                case 'J':
                    ProcessDataSetJ();
                    SavePosition();
                    break;
                case 'K':
                    ProcessDataSetK();
                    SavePosition();
                    break;
                case 'L':
                    ProcessDataSetL();
                    SavePosition();
                    break;
                case 'M':
                    ProcessDataSetM();
                    SavePosition();
                    break;
                case 'N':
                    ProcessDataSetN();
                    SavePosition();
                    break;
                case 'O':
                    ProcessDataSetO();
                    SavePosition();
                    break;
                case 'P':
                    ProcessDataSetP();
                    SavePosition();
                    break;
                case 'Q':
                    ProcessDataSetQ();
                    SavePosition();
                    break;
                case 'R':
                    ProcessDataSetR();
                    SavePosition();
                    break;
                case 'S':
                    ProcessDataSetS();
                    SavePosition();
                    break;
                case 'T':
                    // Sets T to Z do not save a position; T, U and V clear CurrentPos themselves.
                    ProcessDataSetT();
                    break;
                case 'U':
                    ProcessDataSetU();
                    break;
                case 'V':
                    ProcessDataSetV();
                    break;
                case 'W':
                    ProcessDataSetW();
                    break;
                case 'X':
                    ProcessDataSetX();
                    break;
                case 'Z':
                    i = ProcessDataSetZ();
                    break;
                default:
                    // Unknown set letters are reported, and the line is skipped so the loop can
                    // continue.
                    OnError(Resources.ReadB2063Lv_ErrorInvalidDataSet);
                    ReadNextLine();
                    break;
            }
        }

        // After the loop the counter must stand one past the Z line count; for example, with a Z
        // count of 200, CurrentLineNumber must be 201. The warning shows CurrentLineNumber − 1
        // against i.
        if (CurrentLineNumber != i + 1 && i != 0)
        {
            Ae.OnError(Resources.ReadB2063Lv_TitleControlSet, Error.ErrorType.Warning, Resources.ReadB2063Lv_WarningControlsetLineCountIncorrect, CurrentLineNumber - 1, i);
        }

        // The comparison is exact. For example, a Z sum of 125.50 matches N quantities of 100.00
        // and 25.50.
        if (_summeMengen != _mengeCount)
        {
            Ae.OnError(Resources.ReadB2063Lv_TitleControlSet, Error.ErrorType.Warning, Resources.ReadB2063Lv_WarningControlSetSummedAmountsNotIdentical, _summeMengen, _mengeCount);
        }

        // More than one LB with no OG at all causes a warning that names the current LB.
        if (_projectLbs.Count > 1 && _project.Obergruppen.Count == 0)
        {
            Ae.OnError(Resources.ReadB2063Lv_TitleControlSet, Error.ErrorType.Warning, Resources.ReadB2063Lv_WarningControlMultiLbsUsedInSameGroup, _currentLb?.Nummer, _currentLb?.Kenndaten.Bezeichnung);
        }

        CheckForAllRequiredDataSets();

        return 0;
    }

    /// <summary>
    ///     Gibt alle genutzten Positionsnummern je Haupt- und Obergruppe an.
    /// </summary>
    private Dictionary<string, List<string>> GetUsedPosNumberCols()
    {
        // HG and OG numbers from the latest D and E lines are carried forward, so each position
        // line is filed under the last headings seen. For example, D "01", then E "02", then an N
        // line numbered "0101A" gives key "L0102". A new D line does not clear the OG number.
        var r = new Dictionary<string, List<string>>();
        var og = "";
        var hg = "";
        while (!Sr.EndOfStream)
        {
            var line = Sr.ReadLine();
            // Lines shorter than 13 characters have no set letter and are ignored.
            if (line != null && line.Length >= 13)
            {
                switch (line[12])
                {
                    // In this pass, set 0 lines only set FreieForm ('F') or report 'U'; no other
                    // header data is read.
                    case '0' when line[79] == 'S':
                        continue;
                    case '0' when line[79] == 'F':
                        LvForm = LvForm.FreieForm;
                        continue;
                    case '0' when line[79] == 'U':
                        OnError(Resources.ReadB2063Lv_ErrorUnnummerierteStandardformNotSupported);
                        continue;
                    case '0':
                        continue;
                    case 'D':
                        hg = line.Substring(0, 2).Trim();
                        continue;
                    case 'E':
                        og = line.Substring(2, 2).Trim();

                        continue;
                    case 'F':
                    case 'H':
                    case 'J':
                    case 'L':
                    case 'N':
                        {
                            // pos number
                            var posNr = line.Substring(4, 8).Trim();

                            // combine main group and upper group number into one map key
                            var lbMapKey = "L" + hg + og;
                            // check LB index
                            if (!r.ContainsKey(lbMapKey))
                                r.Add(lbMapKey, []);
                            // Each number is stored once per key, in the order it was first seen.
                            var posNumbers = r[lbMapKey];
                            if (!posNumbers.Contains(posNr))
                                posNumbers.Add(posNr);
                            break;
                        }
                    default:
                        continue;
                }
            }
        }

        return r;
    }

    /// <summary>
    /// Set A is valid only outside free form. It reads the external identifier of the LB selected
    /// by column 13 directly into that LB's IndentifierString and then makes that LB current.
    /// </summary>
    private void ProcessDataSetA()
    {
        if (LvForm == LvForm.FreieForm)
        {
            DataSetInvalidInFreieForm('A');
            ReadNextLine();
            return;
        }

        var localLb = SelectLocalLbFromInternalNumber();
        // check external indentifier string
        ReadParametersDataSetA(localLb, out localLb.IndentifierString);

        SetLbCurrentFromLocalLb(localLb);

        _dataSetVisited.Add('A');

        ReadNextLine();
    }

    /// <summary>
    /// Set B does the same as A, reading the LB reference in LV mode. CheckForAllRequiredDataSets
    /// requires B outside free form.
    /// </summary>
    private void ProcessDataSetB()
    {
        if (LvForm == LvForm.FreieForm)
        {
            DataSetInvalidInFreieForm('B');
            ReadNextLine();
            return;
        }


        var localLb = SelectLocalLbFromInternalNumber();
        // check external indentifier string
        ReadParametersDataSetB(localLb, Mode.ReadLv, out localLb.IndentifierString);
        SetLbCurrentFromLocalLb(localLb);
        _dataSetVisited.Add('B');

        ReadNextLine();
    }

    /// <summary>
    /// Set G is the LG long text for the current position. When no position is current, for example
    /// after a rejected number, the line is skipped.
    /// </summary>
    private void ProcessDataSetG()
    {
        if (CurrentPos != null)
        {
            ReadLangtext('G', Mode.ReadLv, _currentLp);
        }
        else
        {
            ReadNextLine();
        }
    }

    private void ProcessDataSetI()
    {
        if (CurrentPos != null)
        {
            ReadLangtext('I', Mode.ReadLv, _currentLp);
        }
        else
        {
            ReadNextLine();
        }
    }

    /// <summary>
    /// Set K is the UULG long text, read like G.
    /// </summary>
    private void ProcessDataSetK()
    {
        if (CurrentPos != null)
        {
            ReadLangtext('K', Mode.ReadLv, _currentLp);
        }
        else
        {
            ReadNextLine();
        }
    }

    /// <summary>
    /// Set L opens a Grundposition and reads its long text in the same step. Numbers of other types
    /// are cut back to their Grundposition index when possible.
    /// </summary>
    private void ProcessDataSetL()
    {
        NewPosition([PosTyp.Grundposition]);
        if (CurrentPos != null)
        {
            ReadLangtext('L', Mode.ReadLv, _currentLp);
        }
        else
        {
            ReadNextLine();
        }

        _dataSetVisited.Add('L');
    }

    private void ProcessDataSetM()
    {
        DataSetNotSupported('M');
    }

    /// <summary>
    /// Set O is the long text of an N position, read like G.
    /// </summary>
    private void ProcessDataSetO()
    {
        if (CurrentPos != null)
        {
            ReadLangtext('O', Mode.ReadLv, _currentLp);
        }
        else
        {
            ReadNextLine();
        }
    }

    private void ProcessDataSetP()
    {
        DataSetNotSupported('P');
    }

    /// <summary>
    /// Set Q, rejected in free form, fills the gap texts of the current position through
    /// SetAbAngabe, as set R does.
    /// </summary>
    private void ProcessDataSetQ()
    {
        if (LvForm == LvForm.FreieForm)
        {
            DataSetInvalidInFreieForm('Q');
            ReadNextLine();

            return;
        }

        if (CurrentPos != null)
        {
            SetAbAngabe('Q');
        }
        else
        {
            ReadNextLine();
        }
    }

    private void ProcessDataSetR()
    {
        if (CurrentPos != null)
        {
            SetAbAngabe('R');
        }
        else
        {
            ReadNextLine();
        }
    }

    /// <summary>
    /// Set S holds the position price. S is marked as visited even when no position is current and
    /// the price is dropped.
    /// </summary>
    private void ProcessDataSetS()
    {
        if (CurrentPos != null)
        {
            ReadPositionspreis('S');
        }

        _dataSetVisited.Add('S');

        ReadNextLine();
    }

    /// <summary>
    /// Set T is the LG sum. CurrentPos is cleared, and the sum goes to the LG position with the
    /// same Leistungsgruppe and Obergruppe as the last position element.
    /// </summary>
    private void ProcessDataSetT()
    {
        // Summe LG
        CurrentPos = null;

        var lgCheck = _currentLp != null ? _project.Positions.FirstOrDefault(x => _currentLp.Leistungsgruppe == x.Leistungsgruppe && _currentLp.Obergruppe == x.Obergruppe && x.Typ == PosTyp.Lg) as LeistungsPosition : null;

        if (lgCheck == null)
        {
            OnWarning(Resources.ReadB2063Lv_WarningLgSumSkippedAsLgNotFound);
        }
        else
        {
            _currentLp = lgCheck;
            ReadPreisInformation('T');
        }

        _dataSetVisited.Add('T');

        ReadNextLine();
    }

    /// <summary>
    /// Set U is the OG sum. _currentLp is replaced by the project position with the same PosIndex,
    /// which is the stored entry of the last element saved.
    /// </summary>
    private void ProcessDataSetU()
    {
        // Summe OG

        CurrentPos = null;
        _currentLp = _currentLp != null && _project.Positions.Contains(_currentLp.PosIndex) ? _project.Positions[_currentLp.PosIndex] as LeistungsPosition : null;

        if (_currentLp == null)
        {
            OnWarning(Resources.ReadB2063Lv_WarningogSumSippedAsOgNotFound);
        }

        ReadPreisInformation('U');

        _dataSetVisited.Add('U');

        ReadNextLine();
    }

    /// <summary>
    /// Set V is the HG sum, resolved the same way as U.
    /// </summary>
    private void ProcessDataSetV()
    {
        // Summe HG

        CurrentPos = null;
        _currentLp = _currentLp != null && _project.Positions.Contains(_currentLp.PosIndex) ? _project.Positions[_currentLp.PosIndex] as LeistungsPosition : null;

        if (_currentLp == null)
        {
            OnWarning(Resources.ReadB2063Lv_WarningHgSumSkippedAsHgNotFound);
        }

        ReadPreisInformation('V');

        _dataSetVisited.Add('V');

        ReadNextLine();
    }

    /// <summary>
    /// Set X layout: total with discount in columns 31–42, tax rate in 50–54, total tax in 55–66,
    /// total with tax in 67–78.
    /// </summary>
    private void ProcessDataSetX()
    {
        //Angebotssumme

        var checkPreisString = CurrentLine.Substring(31, 12);
        CheckSumAndSaveIntoCheckPreis(_project.LocalBieter, checkPreisString, Kontrollpreis.SumType.TotalSumWithDiscount);

        checkPreisString = CurrentLine.Substring(50, 5);
        if (!string.IsNullOrWhiteSpace(checkPreisString))
        {
            // The rate has three integer digits and is stored without scaling; for example,
            // "02000" becomes "020.00", which is 20.00, written into the first tax entry of the
            // project config.
            _prjConfig.Taxes[0].Value = GetDecimalValueFromString(checkPreisString, 3);
        }

        checkPreisString = CurrentLine.Substring(55, 12);
        CheckSumAndSaveIntoCheckPreis(_project.LocalBieter, checkPreisString, Kontrollpreis.SumType.TotalTax);

        checkPreisString = CurrentLine.Substring(67, 12);
        CheckSumAndSaveIntoCheckPreis(_project.LocalBieter, checkPreisString, Kontrollpreis.SumType.TotalSumWithTax);

        ReadNextLine();

        _dataSetVisited.Add('X');
    }

    /// <summary>
    /// Only the first Z set is read. Columns 19–30 hold the expected line count, which is returned,
    /// or −1 when it is not an integer. Columns 55–66 hold the quantity sum with two decimals. A
    /// repeated Z set is reported and returns 0.
    /// </summary>
    private int ProcessDataSetZ()
    {
        var value = 0;
        if (!_dataSetVisited.Contains('Z'))
        {
            var checkSumString = CurrentLine.Substring(19, 12);

            if (!int.TryParse(checkSumString, out value))
            {
                value = -1;
            }

            // read control set: check sum of amounts
            checkSumString = CurrentLine.Substring(55, 12);
            if (!string.IsNullOrWhiteSpace(checkSumString))
            {
                _summeMengen = GetDecimalValueFromString(checkSumString, 10);
            }


            // verify demo mode
            checkSumString = CurrentLine.Substring(67, 1);
            // Column 67 of the control set set to "0" (a file of a non-commercial version) aborts
            // the import in the commercial version.
            if (checkSumString == "0" && Dc.AccessControl.ProgramMode == LanbeVio.Licensing.AccessControlClass.LizenzMode.Kommerziell)
            {
                throw new InvalidOperationException(Resources.ReadB2063Lv_NonCommercialCreatorContactSupport);
            }
        }
        else
        {
            DataSetVisitedMultipleTimes('Z');
        }


        ReadNextLine();

        _dataSetVisited.Add('Z');

        return value;
    }

    /// <summary>
    /// Starts a new position from CurrentLine. The pending position is synchronized first, an LB is
    /// ensured, the number is split into a TextIndex, and the catalog text is used when one exists.
    /// When the number fails ValidatePosNumber, CurrentPos and _currentLp are left null. A null
    /// expectedPosTypeCheck accepts any type.
    /// </summary>
    private void NewPosition(List<PosTyp>? expectedPosTypeCheck)
    {
        // save position read until now
        if (CurrentPos != null)
        {
            SynchronizePositionInfo();
        }

        // If no LB defined, possibly error in file -> use alternative method to select LB: select LB by DTR
        if (_currentLb == null)
        {
            Ae.OnError(Resources.ReadB2063Lv_TitleLbAssignment, Error.ErrorType.Error, Resources.ReadB2063Lv_WarningNoLbDefiniedInFileTakingStandard);
            SetLbCurrentFromLocalLb(SelectLocalLbFromInternalNumber());

            // none of the default methods worked
            if (_currentLb == null)
            {
                // With no LB and no pending position, the set is ignored after a warning. With a
                // pending position, the import stops with an exception.
                if (CurrentPos == null)
                {
                    OnWarning(Resources.ReadB2063Lv_WarningIgnoringLbVorbestimmungDueToNotSpecifiedLb);
                    return;
                }

                throw new InvalidOperationException(Resources.ReadB2063Lv_ErrorCreatingLb);
            }
        }

        // The number columns are cut according to the LB structure: LG in 4–5, then Ulg, UUlg,
        // Grundposition and Folgeposition in sequence from column 6. For example, lengths 2, 0, 2
        // and 1 give Ulg in 6–7, an empty UUlg, Grundposition in 8–9 and Folgeposition in 10.
        var posIndex = new TextIndexClass(_currentLb, CurrentLine.Substring(4, 2).TrimEnd(), CurrentLine.Substring(6, _currentLb.Structure.GetStructureLength(PosTyp.Ulg)).TrimEnd(), PosHerkunft.Standard, CurrentLine.Substring(6 + _currentLb.Structure.GetStructureLength(PosTyp.Ulg),
            _currentLb.Structure.GetStructureLength(PosTyp.UUlg)).TrimEnd(), "", "", CurrentLine.Substring(6 + _currentLb.Structure.GetStructureLength(PosTyp.Ulg) + _currentLb.Structure.GetStructureLength(PosTyp.UUlg),
            _currentLb.Structure.GetStructureLength(PosTyp.Grundposition)).TrimEnd(), CurrentLine.Substring(6 + _currentLb.Structure.GetStructureLength(PosTyp.Ulg) + _currentLb.Structure.GetStructureLength(PosTyp.UUlg) + _currentLb.Structure.GetStructureLength(PosTyp.Grundposition),
            _currentLb.Structure.GetStructureLength(PosTyp.Folgeposition)).TrimEnd());

        // potentially adapt number to overwrite not allowed pos numbers e.g. from file <00000F> to <00000> if Grundposition is expected
        if (expectedPosTypeCheck != null && !expectedPosTypeCheck.Contains(posIndex.Typ))
        {
            // GetBaseIndex reduces the number to the first expected type. If that yields nothing,
            // the number stays as read, and ValidatePosNumber decides whether to keep it.
            var baseIndex = posIndex.GetBaseIndex(expectedPosTypeCheck.First());
            if (baseIndex != null)
            {
                posIndex = baseIndex;
                OnWarning(Resources.ReadB2063Lv_XWarningInvalidPosNumberAdaptedToY, posIndex.PrintPrefix(false, "Z"), expectedPosTypeCheck.First().FullDisplay);
            }
        }

        ReadHerkunftsZeichen(posIndex);


        // create position
        _currentPosLoadedFromLb = false;
        CurrentPos = new Positionstext(posIndex);
        // A Folgeposition number "0" marks an ungeteilte Position, so the number is emptied and
        // the flag is set.
        if (CurrentPos.Folgepositionsnummer == "0")
        {
            CurrentPos.Folgepositionsnummer = "";
            CurrentPos.UngeteiltePosition = true;
        }

        // create position element
        _currentLp = new LeistungsPosition
        {
            Hauptgruppe = _project.Hauptgruppen.GetHauptgruppeByNumber(CurrentLine.Substring(0, 2).TrimEnd())
        };
        // HG and OG are looked up by columns 0–1 and 2–3 of the same line; the OG is looked up
        // within that HG.
        _currentLp.Obergruppe = _project.Obergruppen.GetObergruppeByNumber(CurrentLine.Substring(2, 2).TrimEnd(), _currentLp.Hauptgruppe);
        _currentLp.UpdatePositionPerPositionstext(CurrentPos, _currentLp.ContentId);

        // check pos number
        if (!ValidatePosNumber())
        {
            _currentLp = null;
            CurrentPos = null;

            return;
        }

        // check if pos must be loaded from pt catalog
        if (CurrentPos.Typ >= PosTyp.Lg && !CurrentPos.IsZusatzposition)
        {
            // Positions from LG level down that are not Zusatzpositionen are looked up in the
            // catalog. A match replaces CurrentPos and seeds the gaps from its long text, with
            // Bieter gaps removed when the import parameters ask for that.
            var posText = Dc.Ptm.GetPositionstextStamm(CurrentPos, Ae, false);
            if (posText != null)
            {
                _currentPosLoadedFromLb = true;
                _currentLp.Positionsluecken = LogicPos.CreatePositionslueckenThroughLangtext(posText.GetLangtext(0, ""));
                if (_importParams.RemoveBieterluecken)
                {
                    _currentLp.Positionsluecken = LogicProject.RemoveBieterLuecken(_currentLp.Positionsluecken);
                }
                CurrentPos = posText;
            }
        }
    }

    /// <summary>
    /// Nothing is saved when no position is current or its PosIndex is empty, as after a rejected
    /// number. The text is stored before the position is inserted.
    /// </summary>
    private void SavePosition()
    {
        // save position to project
        if (_currentLp == null || _currentLp.PosIndex == "")
        {
            return;
        }

        // add pos text to project pos texts
        AddPositionToPositionsTexte();

        // add pos to project
        AddPositionToProject();
    }

    /// <summary>
    /// Merges the text read from the file with the catalog. If the text was not loaded from the
    /// catalog, a catalog match lets LvImportHelper compare it and possibly replace CurrentPos, and
    /// the resulting gaps are applied to the element. CurrentPos is then updated from the element.
    /// If the text was loaded from the catalog, the comparison runs directly, and the existing
    /// Stichwortluecke is kept when the helper returns none.
    /// </summary>
    private void SynchronizePositionInfo()
    {
        if (!_currentPosLoadedFromLb)
        {
            //position may be replaced, e.g. if identified as Zulage or Alternative

            var posText = Dc.Ptm.GetPositionstextStamm(CurrentPos, Ae, false);
            if (posText != null)
            {
                _lvImportHelper.ComparePositionstextToExistingLb(ref CurrentPos, _currentLp.Mehrfachkennzahl, out var newLueckeText, out var newLpLuecken, _currentLp, _importParams.InsertInProject,
                    _importParams.ImportLv, !string.IsNullOrEmpty(CurrentPos.GetLangtext(0, "")));
                // A replaced text is also written back into Zusatzpositionen when a text with that
                // index is stored there.
                if (newLpLuecken != null && _project.Zusatzpositionen.Contains(CurrentPos))
                {
                    _project.Zusatzpositionen[CurrentPos.TextIndex] = CurrentPos;
                }

                _currentLp.Herkunft = CurrentPos.Herkunft;

                // The new Stichwortluecke is taken only when comparing the catalog text with the
                // current text does not return −1.
                if (!string.IsNullOrEmpty(newLueckeText) && posText.IsPositionstextEqual(CurrentPos, false, true) != -1)
                {
                    _currentLp.Stichwortluecke = newLueckeText;
                    _currentLp.UpdatePositionPerPositionstext(CurrentPos, _currentLp.ContentId);
                }

                if (newLpLuecken != null)
                {
                    _currentLp.UpdatePositionslueckenByList(CurrentPos, newLpLuecken);
                }
            }

            CurrentPos.UpdatePositionstextPerLeistungsposition(_currentLp);

            return;
        }

        _lvImportHelper.ComparePositionstextToExistingLb(ref CurrentPos, _currentLp.Mehrfachkennzahl, out var text, out var lpLuekcen, _currentLp, _importParams.InsertInProject, _importParams.ImportLv, !string.IsNullOrEmpty(CurrentPos.GetLangtext(0, "")));
        if (string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(_currentLp.Stichwortluecke))
        {
            text = _currentLp.Stichwortluecke;
        }

        _currentLp.UpdatePositionPerPositionstext(CurrentPos, _currentLp.ContentId);

        if (lpLuekcen != null)
        {
            _currentLp.UpdatePositionslueckenByList(CurrentPos, lpLuekcen);
        }
        _currentLp.Stichwortluecke = text;
    }

    /// <summary>
    /// Stores the text of a position; HG and OG headings are skipped. Texts of Projektzusatz
    /// positions or of local or free-form LBs go into Zusatzpositionen as copies. Other texts not
    /// loaded from the catalog go to HandleNotFoundPosition.
    /// </summary>
    private void AddPositionToPositionsTexte()
    {
        if (_currentLp.Typ <= PosTyp.Og)
        {
            return;
        }

        // combine Zusatz of LG/Bezugsansatz from external files
        if (_currentLp.Herkunft == PosHerkunft.Zusatz)
        {
            // Zusatz is turned into Projektzusatz on both the element and the text before the
            // branch below is chosen.
            _currentLp.Herkunft = CurrentPos.Herkunft = PosHerkunft.Projektzusatz;
        }

        // handle Zusatzpositionen
        if (_currentLp.Herkunft == PosHerkunft.Projektzusatz || _currentLb.IsLocalLb() || _currentLb.IsFreiFormuliert())
        {
            // identifier used for Zusatzpositionen
            var zpIndex = (_currentLp.Hauptgruppe?.Nummer ?? "") + (_currentLp.Obergruppe?.Nummer ?? "") + CurrentPos.TextIndex;

            // create copy to avoid text changes on way through LV file
            var cpy = new Positionstext(CurrentPos);

            // overwrite Zusatz with Projektzusatz
            if (cpy.Herkunft == PosHerkunft.Zusatz)
                cpy.Herkunft = PosHerkunft.Projektzusatz;

            // Zusatzpositionen is keyed by TextIndex, while zpIndex also includes the HG and OG
            // numbers. The same text under another group is therefore found in the collection but
            // not in _savedInZusatzpositionen, and it takes the comparison branch.
            if (!_project.Zusatzpositionen.Contains(_currentLp.TextIndex))
            {
                _project.Zusatzpositionen.Add(cpy);
                _savedInZusatzpositionen.Add(zpIndex);
            }
            else
            {
                // if original lp is overwritten more than once, save last content only
                if (_savedInZusatzpositionen.Contains(zpIndex))
                {
                    _project.Zusatzpositionen[_currentLp.TextIndex] = cpy;

                    return;
                }

                // differentiate between longtext and alternative text (longtexts may have not changed)
                var isLongtext = !string.IsNullOrEmpty(PreviousLine) && (PreviousLine[12] == 'F' || PreviousLine[12] == 'H' || PreviousLine[12] == 'J' || PreviousLine[12] == 'N');

                // otherwise add alternative text
                _currentLp.ContentId = _project.Zusatzpositionen[_currentLp.TextIndex].IsPositionstextEqual(CurrentPos, isLongtext, true);
                // isLongtext is true when the line just processed was an F, H, J or N set. A text
                // that matches no stored variant is added as an alternative text, and the element
                // refers to it through ContentId.
                if (_currentLp.ContentId == -1)
                {
                    _currentLp.ContentId = _project.Zusatzpositionen[_currentLp.TextIndex].AddAlternativeText(CurrentPos.GetContentObject(0), 0);
                }
            }
        }
        else if (!_currentPosLoadedFromLb)
        {
            // handle regular positions
            HandleNotFoundPosition();
        }
    }

    private void HandleNotFoundPosition()
    {
        if (CurrentPos == null)
        {
            return;
        }

        // Standard or Ergaenzung texts of a catalog LB go to UnknownStandardPositions; every other
        // text goes to Zusatzpositionen.
        var targetCollection = (CurrentPos.Herkunft == PosHerkunft.Standard || CurrentPos.Herkunft == PosHerkunft.Ergaenzung)
                               && !_currentLp.Leistungsbuch.IsLocalLb() && !_currentLp.Leistungsbuch.IsFreiFormuliert()
            ? _project.UnknownStandardPositions : _project.Zusatzpositionen;

        if (!targetCollection.Contains(_currentLp.TextIndex))
        {
            targetCollection.Add(CurrentPos);

            // Only missing positions other than Grundpositionen are warned about, and each
            // TextIndex only once.
            if (CurrentPos.Typ != PosTyp.Grundposition && !_missingPositions.Contains(CurrentPos.TextIndex))
            {
                OnWarning(Resources.ReadB2063Lv_XWarningStandardPositionNotFound, CurrentPos.PrintPrefix(false, "Z"));
                _missingPositions.Add(CurrentPos.TextIndex);
            }
        }
        else
        {
            // two standard positions with same textindex
            // overwrites the empty position with the second position containing the text
            targetCollection[_currentLp.TextIndex] = CurrentPos;
        }
    }

    private void AddPositionToProject()
    {
        // add position only if not already added
        if (!_project.Positions.Contains(_currentLp.PosIndex))
        {
            // A new Folgeposition may change its Grundposition, which HandleFolgePositionen takes
            // care of. A repeated PosIndex only replaces the stored element.
            _posInserter.InsertPositionByPosition(_project, _currentLp, true);
            if (_currentLp.Typ == PosTyp.Folgeposition)
            {
                HandleFolgePositionen();
            }
        }
        else
        {
            // overwrite existing position with second position read
            _project.Positions[_currentLp.PosIndex] = _currentLp;
        }
    }

    /// <summary>
    /// Adjusts the Grundposition of a newly inserted Folgeposition. Nothing happens when the
    /// project has no Grundposition for it.
    /// </summary>
    private void HandleFolgePositionen()
    {
        // edge case where Folgepositionen are defined within file, but Grundpositionen are loaded from .pt Stamm -> set Herkunft in project
        var lpGrund = _currentLp.GetBasePositionFromCollection(PosTyp.Grundposition, _project.Positions) as LeistungsPosition;
        if (lpGrund == null)
        {
            return;
        }

        // An ungeteilte Position cannot have Folgepositionen. The flag is cleared, and its
        // Zusatzposition text is replaced by a default text built from the Grundposition.
        if (lpGrund.UngeteiltePosition)
        {
            OnWarning(Resources.ReadB2063Lv_XWarningFolgepositionOverridesUngeteiltePosition, _currentLp.PrintPrefix(false, "Z"));
            lpGrund.UngeteiltePosition = false;

            // update Zusatzpositionen with current grund pos
            var posText = LogicItemLoad.InitializeDefaultPt(lpGrund);
            _project.Zusatzpositionen[posText.TextIndex] = posText;
        }
        else
        {
            // update Herkunft of already initialized Grundpositionen (e.g. Folgepositionen may have no Grundposition in project)
            UpdateHerkunftGrundposition(lpGrund);
        }
    }

    private string ReadHeadlineTextContent()
    {
        // Collects the headline text of the current line and of the following lines with the same
        // characters in columns 12 and 13, joined without a separator.
        var text = GetLineContent(false);
        var dataSet = CurrentLine[12];
        var subSet = CurrentLine[13];
        ReadNextLine();

        // collect follow-up lines of the same data set
        while (!Sr.EndOfStream && CurrentLine != null && CurrentLine[12] == dataSet && CurrentLine[13] == subSet)
        {
            // The first follow-up line with empty content ends the text without being consumed.
            // For set 0, the dispatcher then meets that line again and skips it because '0' is
            // already marked as visited.
            if (string.IsNullOrEmpty(GetLineContent(false)))
            {
                return text;
            }

            text += GetLineContent(false);
            ReadNextLine();
        }

        return text;
    }

    /// <summary>
    /// Stores a check sum for the current element, or under the key "" when none is current. A
    /// blank field stores nothing.
    /// </summary>
    private void CheckSumAndSaveIntoCheckPreis(BieterClass currentBieter, string sumString, Kontrollpreis.SumType typeToSave)
    {
        if (string.IsNullOrWhiteSpace(sumString))
        {
            return;
        }

        var checkPreis = new Kontrollpreis();
        if (_currentLp != null)
        {
            checkPreis.ParentPos = _currentLp;
        }

        checkPreis.Type = typeToSave;
        // Two decimals for any field width; for example, a 12-character field "000001234567"
        // becomes "0000012345.67", which is 12345.67.
        checkPreis.Value = GetDecimalValueFromString(sumString, sumString.Length - 2);

        var posIndex = _currentLp != null ? _currentLp.PosIndex : "";
        // Writing through the indexer replaces an earlier sum with the same key.
        currentBieter.Kontrollsummen[posIndex] = checkPreis;
    }

    private void ReadPreisInformation(char set)
    {
        switch (CurrentLine[13])
        {
            // Column 13 decides whether a T, U or V line is a sum ('1') or a discount ('2').
            case '1':
                ReadPositionspreis(set);
                break;
            case '2':
                ReadDiscount(set);
                break;
            default:
                OnWarning(Resources.ReadB2063Lv_WarningInvalidDataSetx, CurrentLine[14]);
                break;
        }
    }

    /// <summary>
    /// Reads price parts and checks them. For set S the price is stored per position and checked
    /// against position price and unit price; for T, U and V the group sum is stored as a check sum
    /// and compared with the parts.
    /// </summary>
    private void ReadPositionspreis(char set)
    {
        var preis = new PositionPreis
        {
            Parent = _currentLp
        };
        ReadPreisanteile(preis);

        if (set == 'S')
        {
            var posNumber = _currentLp.PrintPosNumber(false, _currentLp.Herkunft.ShortDisplay, false);
            // Only the first price of a position is kept; a second S set for the same PosIndex is
            // warned about and dropped.
            if (_project.LocalBieter.ProjectPreise.Contains(_currentLp.PosIndex))
            {
                OnWarning(Resources.ReadB2063Lv_XWarningPriceDuplicated, posNumber);
                return;
            }

            _project.LocalBieter.ProjectPreise.Add(preis);

            // check position price
            var priceString = CurrentLine.Substring(67, 12);
            if (string.IsNullOrWhiteSpace(priceString))
            {
                return;
            }

            var positionPrice = GetDecimalValueFromString(priceString, 10);
            var menge = _currentLp.Menge.GetSum(_currentLp.Einheit, _prjConfig.Mro, (Logics.Calculations.CalcEnums.ICalcGroup)null, null, null, MType.None);
            if (menge == 0 && positionPrice != 0)
            {
                OnWarning(Resources.ReadB2063Lv_WarningPriceAlthoughAmountZero, posNumber);
            }

            // Only normal positions are checked, rounding half away from zero. For example,
            // quantity 2.5 × 10.05 gives 25.125, which rounds to 25.13, so a file value of 25.12
            // triggers the warning.
            if (Math.Round(menge * preis.Gesamtpreis, 2, MidpointRounding.AwayFromZero) != positionPrice && _currentLp.Art == PosArt.Normalposition)
            {
                OnWarning(Resources.ReadB2063Lv_XWarningPositionPriceIsNotProductOfUnitpriceAndAmount, posNumber, positionPrice, ConvertUtils.DecimalToString(menge, NfpPreis),
                    preis.GetGesamtpreisString(NfpPreis, 1m, 2), ConvertUtils.DecimalToString(preis.Gesamtpreis * menge, NfpPreis));
            }

            // check unit price
            priceString = CurrentLine.Substring(55, 12);
            // Columns 55–66 hold the unit price, which is only compared with the total of the
            // parts; the stored price is not changed.
            var unitPrice = GetDecimalValueFromString(priceString, 10);
            if (preis.Gesamtpreis != unitPrice)
            {
                OnWarning(Resources.ReadB2063Lv_XWarningUnitePriceIsNotSumOfPartsAndIsSetToY, posNumber, ConvertUtils.DecimalToString(unitPrice, NfpPreis), preis.GetPreisanteilString(1, NfpPreis, 1m, 2),
                    preis.GetPreisanteilString(2, NfpPreis, 1m, 2), preis.GetPreisanteilString(3, NfpPreis, 1m, 2), preis.GetGesamtpreisString(NfpPreis, 1m, 2));
            }
        }
        else
        {
            var checkSumString = CurrentLine.Substring(67, 12);
            // A blank sum is skipped with a warning only when Bieter data is imported. Otherwise
            // the blanks turn into zeros, and a sum of 0 is stored.
            if (string.IsNullOrWhiteSpace(checkSumString) && _importParams.ImportBieter)
            {
                OnWarning(Resources.ReadB2063Lv_WarningCheckSumEmpty);
                return;
            }

            var checkPreis = new Kontrollpreis
            {
                ParentPos = _currentLp,
                Type = Kontrollpreis.SumType.GroupSum,
                Value = GetDecimalValueFromString(checkSumString, 10)
            };
            // A check sum that is already present is not added again and is only warned about.
            if (!_project.LocalBieter.Kontrollsummen.Contains(checkPreis))
            {
                _project.LocalBieter.Kontrollsummen.Add(checkPreis);
            }
            else
            {
                OnWarning(Resources.ReadB2063Lv_WarningChecksumDuplicated);
            }

            if (checkPreis.Value != preis.Gesamtpreis)
            {
                OnWarning(Resources.ReadB2063Lv_WarningReadSumIsNotSumOfPriceParts, checkPreis.Value, preis.Gesamtpreis);
            }
        }
    }

    /// <summary>
    /// Reads a discount for a group (T, U, V) or for the whole LV (W). A group percentage in
    /// columns 74–78 takes precedence and ends the method. Otherwise discounts on the price parts
    /// are read, and for W an absolute or percentage discount is added from columns 67–78.
    /// </summary>
    private void ReadDiscount(char set)
    {
        Nachlass? discount = null;
        var isLvSum = set == 'W';

        // discount on group sums
        var discountString = CurrentLine.Substring(74, 5);
        if (!isLvSum && !string.IsNullOrWhiteSpace(discountString))
        {
            // The percentage is divided by 100; for example, "01250" becomes 12.50, which is
            // stored as 0.125.
            discount = new Nachlass(_currentLp, ReadNachlassValue(74, 5) / 100m, false);
            if (discount.Entries.Count > 0)
            {
                SaveNachlass(discount);
            }

            return;
        }

        // discount on price parts
        discountString = CurrentLine.Substring(26, 29);
        // Columns 26–30, 38–42 and 50–54 hold one percentage per price part, each divided by 100.
        // A discount whose parts are all empty is not added.
        if (!string.IsNullOrWhiteSpace(discountString))
        {
            discount = new Nachlass
            {
                Parent = _currentLp
            };
            var preisanteile = new Preisanteile
            {
                [0] = ReadNachlassValue(26, 5) / 100m,
                [1] = ReadNachlassValue(38, 5) / 100m,
                [2] = ReadNachlassValue(50, 5) / 100m
            };
            if (!preisanteile.IsEmpty())
            {
                discount.Entries.Add(new NachlassEntry(false, preisanteile));
            }
        }

        // discount on LV sum: absolute or percentage
        if (isLvSum)
        {
            // An LV discount has no parent position, even when price part discounts were read
            // above.
            discount ??= new Nachlass();
            discount.Parent = null;

            // 'B' means an absolute amount and 'P' a percentage, both in columns 68–78. For
            // example, "00000150000" becomes 1500.00 as an amount, and "00000000500" becomes 5.00,
            // which is stored as 0.05. Zero values add no entry.
            switch (CurrentLine[67])
            {
                case 'B':
                    var absoluteValue = ReadNachlassValue(68, 11);
                    if (absoluteValue != 0)
                    {
                        discount.Entries.Add(new NachlassEntry(true, absoluteValue));
                    }

                    break;
                case 'P':
                    var percentValue = ReadNachlassValue(68, 11) / 100m;
                    if (percentValue != 0)
                    {
                        discount.Entries.Add(new NachlassEntry(false, percentValue));
                    }

                    break;
            }
        }

        if (discount != null && discount.Entries.Count > 0)
        {
            SaveNachlass(discount);
        }
    }

    private void SaveNachlass(Nachlass currentDiscount)
    {
        // Discounts are unique by Index; a second one with the same Index is warned about and
        // dropped.
        if (!_project.LocalBieter.Discounts.Contains(currentDiscount.Index))
        {
            _project.LocalBieter.Discounts.Add(currentDiscount);
        }
        else
        {
            OnWarning(Resources.ReadB2063Lv_WarningNachlassDuplicate, currentDiscount.Index);
        }
    }

    private decimal ReadNachlassValue(int start, int length)
    {
        // Always two decimal places, whatever the width of the field.
        return GetDecimalValueFromString(CurrentLine.Substring(start, length), length - 2);
    }

    /// <summary>
    /// Fills gap texts from Q or R lines. Without an entry in PlDictionary only a short-text gap
    /// (number 0) is possible, and only the current line is read. Otherwise consecutive lines of
    /// the same set are processed, with continuation lines appended to their gap.
    /// </summary>
    private void SetAbAngabe(char set)
    {
        if (!PlDictionary.TryGetValue(_currentLp.PosIndex, out var lueckenNumbers))
        {
            // position without Luecken in Langtext: only Kurztextluecke possible
            var content = GetLineContent(false);
            // Columns 13–14 that are not a number give −1, which falls to the error branch when
            // the line has content.
            if (GetLueckenNumberFromCurrentLine() == 0 && CurrentPos.GetContentObject(CurrentPos.RecentSelectedContentId).KurztextlueckeExists)
            {
                _currentLp.Stichwortluecke = content;
            }
            else if (!string.IsNullOrEmpty(content))
            {
                OnError(string.Format(Resources.ReadB2063Lv_XWarningLueckeProvidedForPositionThatHasNone, _currentLp.PrintPrefix(false, "Z"), content));
            }

            ReadNextLine();
            return;
        }

        while (!Sr.EndOfStream && CurrentLine != null && CurrentLine[12] == set)
        {
            // Gap number 0 is the short-text gap; each such line replaces the previous
            // Stichwortluecke.
            var lueckenNumber = GetLueckenNumberFromCurrentLine();
            if (lueckenNumber == 0)
            {
                _currentLp.Stichwortluecke = GetLineContent(false);
                ReadNextLine();
                continue;
            }

            // The list holds two-digit numbers. For example, gap 3 is looked up as "03", and with
            // the list ["01", "03"] it maps to Positionsluecken[1].
            var lueckenIndex = lueckenNumbers.IndexOf(lueckenNumber.ToString("00"));
            var lueckenText = GetLineContent(true);
            // A number that is not in the list, or whose index is beyond the element's gaps, is
            // skipped; an error is reported only when the line has text.
            if (lueckenIndex == -1 || _currentLp.Positionsluecken.Count <= lueckenIndex)
            {
                if (!string.IsNullOrEmpty(lueckenText))
                {
                    OnError(Resources.ReadB2063Lv_XWarningLueckenPlaceholderNotExistingInLangtext, _currentLp.PrintPrefix(false, "Z"), lueckenNumber, CurrentLineNumber, lueckenText);
                }

                ReadNextLine();
                continue;
            }

            _currentLp.Positionsluecken[lueckenIndex].Text = (LargeString)lueckenText;
            ReadNextLine();

            // append follow-up lines of the same Luecke
            while (!Sr.EndOfStream && CurrentLine != null && CurrentLine[12] == set && lueckenNumber == GetLueckenNumberFromCurrentLine())
            {
                // Following lines with the same gap number are appended, separated by a space.
                var luecke = _currentLp.Positionsluecken[lueckenIndex];
                luecke.Text = (LargeString)((string)luecke.Text + " " + GetLineContent(true));
                ReadNextLine();
            }
        }
    }

    private int GetLueckenNumberFromCurrentLine()
    {
        // Columns 13–14 hold the gap number, for example " 7" gives 7.
        if (!int.TryParse(CurrentLine.Substring(13, 2).TrimEnd(), out var lueckenNumber))
        {
            lueckenNumber = -1;
        }

        return lueckenNumber;
    }

    private void DataSetInvalidInFreieForm(char set)
    {
        OnWarning(LineCountError, Resources.ReadB2063Lv_WarningDataSetInvalidInFreeForm, set);
    }

    /// <summary>
    /// Checks the type of the number just built against the set letter. A mismatch causes a warning
    /// and false, so NewPosition drops the position. Letters not listed here accept any type.
    /// </summary>
    private bool ValidatePosNumber()
    {
        var expectedTyp = PosTyp.None;
        switch (CurrentLine[12])
        {
            case 'F':
            case 'G':
                expectedTyp = PosTyp.Lg;
                break;
            case 'H':
            case 'I':
                expectedTyp = PosTyp.Ulg;
                break;
            case 'J':
            case 'K':
                expectedTyp = PosTyp.UUlg;
                break;
            case 'L':
            case 'M':
                expectedTyp = PosTyp.Grundposition;
                break;
            case 'N':
            case 'O':
            case 'P':
                // In N, O and P, Folgepositionen and ungeteilte Positionen are accepted. A
                // Grundposition number is kept as an ungeteilte Position with a warning, and any
                // other type must be a Folgeposition, so it is rejected below.
                if (_currentLp.Typ != PosTyp.Folgeposition && _currentLp.Typ != PosTyp.UngeteiltePosition)
                {
                    if (_currentLp.Typ == PosTyp.Grundposition)
                    {
                        OnWarning(Resources.ReadB2063Lv_WrongDigitCountFPosXProcessedAsUngeteiltePosition, CurrentLine.Substring(0, 12).Trim());
                        _currentLp.UngeteiltePosition = true;
                    }
                    else
                    {
                        expectedTyp = PosTyp.Folgeposition;
                    }
                }

                break;
        }

        if (expectedTyp != PosTyp.None && _currentLp.Typ != expectedTyp)
        {
            OnWarning(Resources.ReadB2063Lv_NotExpectedPosNumberIsSkipped, CurrentLine.Substring(0, 12).Trim(), _currentLp.Typ, expectedTyp);
            return false;
        }

        return true;
    }

    #region Helper methods

    /// <summary>
    ///     updates Herkunft of given lpGrund (Standartposition in Project) based on the already present Folgepositionen which
    ///     are now added to the project
    /// </summary>
    /// <param name="lpGrund"></param>
    private void UpdateHerkunftGrundposition(LeistungsPosition lpGrund)
    {
        // check if lp already exists in project
        var plDefinedInFile = _projectLbs.Contains(_currentLb);
        // plDefinedInFile is true when the current LB was registered by this import. A
        // Grundposition found in the catalog for an LB that was not defined in the file only has
        // its entry removed from UnknownStandardPositions.
        if (Dc.Ptm.GetPositionstextStamm(lpGrund, Ae, false) != null && !plDefinedInFile)
        {
            // already initialized in Project
            if (_project.UnknownStandardPositions.Contains(lpGrund.TextIndex))
            {
                _project.UnknownStandardPositions.Remove(lpGrund.TextIndex);
            }

            return;
        }

        // get adequate Herkunftszeichen of Folgepositionen in Project
        var relatedPositions = _project.Positions.Where(x => x.TextIndex.Contains(lpGrund.TextIndex) && x.TextIndex != lpGrund.TextIndex).ToList();

        // set Herkunftszeichen to Projektzusatz and override eventually with Standard, Ergaenzung
        lpGrund.Herkunft = PosHerkunft.Projektzusatz;
        // Related positions are those whose TextIndex contains the Grundposition's TextIndex.
        // Standard takes precedence over Ergaenzung, which takes precedence over Projektzusatz;
        // for example, Folgepositionen marked Ergaenzung and Standard make the Grundposition
        // Standard, and the method returns.
        if (relatedPositions.Any(x => x.Herkunft == PosHerkunft.Ergaenzung))
        {
            lpGrund.Herkunft = PosHerkunft.Ergaenzung;
        }

        if (relatedPositions.Any(x => x.Herkunft == PosHerkunft.Standard))
        {
            lpGrund.Herkunft = PosHerkunft.Standard;
        }

        // do not change the standard position info if there is one to use in the project
        if (lpGrund.Herkunft == PosHerkunft.Standard || lpGrund.Herkunft == PosHerkunft.Ergaenzung)
        {
            return;
        }

        // update given Grundposition with found Herkunftszeichen
        if (!_project.UnknownStandardPositions.Contains(lpGrund.TextIndex))
        {
            // A Grundposition with no stored text that is not in the project and is not ungeteilt
            // is reported once as missing from the file.
            if (!_project.Positions.Contains(lpGrund) && !lpGrund.UngeteiltePosition && !_missingPositions.Contains(lpGrund.TextIndex))
            {
                OnError(Resources.ReadB2063Lv_XWarningGPosNotExistingInFile, lpGrund.PrintPrefix(false, "Z"));
                _missingPositions.Add(lpGrund.TextIndex);
            }
        }
        else
        {
            // set pt position from LB if Herkunft of pos in found Grundpositionen dictates
            var relatedPt = _project.UnknownStandardPositions[lpGrund.TextIndex];
            // The stored text takes the Herkunft found above and leaves UnknownStandardPositions;
            // for a local LB it moves to Zusatzpositionen unless it is already there.
            relatedPt.Herkunft = lpGrund.Herkunft;
            _project.UnknownStandardPositions.Remove(lpGrund.TextIndex);

            if (lpGrund.Herkunft == PosHerkunft.Standard || lpGrund.Herkunft == PosHerkunft.Ergaenzung)
            {
                if (!lpGrund.Leistungsbuch.IsLocalLb() && !lpGrund.Leistungsbuch.IsFreiFormuliert())
                {
                    _project.UnknownStandardPositions.Add(relatedPt);
                }
            }

            if (lpGrund.Leistungsbuch.IsLocalLb())
            {
                if (!_project.Zusatzpositionen.Contains(relatedPt))
                {
                    _project.Zusatzpositionen.Add(relatedPt);
                }
            }
        }
    }

    /// <summary>
    /// Finds or creates the import LB keyed by the character in column 13, converted to int.
    /// </summary>
    private LeistungsbuchOn2062Import? SelectLocalLbFromInternalNumber()
    {
        // With a blank column 13 and LBs already known, the current LB is kept by returning null,
        // or the first registered LB is used when none is current.
        if (CurrentLine[13] == ' ' && _dtrInternalLbDictionary.Count > 0)
        {
            // lb englobes all positions: we need no selection by DTR
            if (_currentLb != null)
            {
                return null;
            }

            return _dtrInternalLbDictionary.FirstOrDefault().Value;
        }

        if (_dtrInternalLbDictionary.ContainsKey(CurrentLine[13]))
        {
            return _dtrInternalLbDictionary[CurrentLine[13]];
        }

        // An unknown key creates a new B2063 LB whose identifier is eight blanks until an A or B
        // set fills it. A blank column 13 with no LB known yet also creates one, keyed by the
        // blank.
        var lb = new LeistungsbuchOn2062Import(Dc.ConfigSys.PathTexts)
        {
            BasedOnNorm = Norm.B2063,
            IndentifierString = "        "
        };
        _dtrInternalLbDictionary.Add(CurrentLine[13], lb);

        return lb;
    }

    private void SetLbCurrentFromLocalLb(LeistungsbuchOn2062Import? localLb)
    {
        // In free form the LB comes from the import's LB map, keyed by the HG and OG numbers in
        // columns 0–1 and 2–3, and is null when there is no entry. The localLb argument is ignored
        // in this case.
        if (LvForm == LvForm.FreieForm)
        {
            // check map
            var mapEntryIndex = ImportParams.LbMapEntry.GetIndex(CurrentLine.Substring(0, 2).Trim(), CurrentLine.Substring(2, 2).Trim());
            _currentLb = _importParams.LbMap.Contains(mapEntryIndex) ? _importParams.LbMap[mapEntryIndex].LbTarget : null;

            if (_currentLb != null && !_projectLbs.Contains(_currentLb))
            {
                _projectLbs.Add(_currentLb);
            }

            return;
        }

        // Outside free form, null keeps the current LB unchanged.
        if (localLb == null)
        {
            return;
        }

        _currentLb = localLb;

        // try to select suitable LB from Dc.Leistungsbuch (if lb structure known/same is same)
        if (!string.IsNullOrEmpty(localLb.Kenndaten.LbKennung))
        {
            // With an LbKennung, FindSuitableLb may swap _currentLb through ref for a matching LB
            // from the project's LocalLBs. In that case nothing is registered or numbered.
            if (LeistungsbuchKenndaten.FindSuitableLb(_project.LocalLBs, null, ref _currentLb, true, Ae))
            {
                return;
            }
        }

        // b2063 structure saved as FF structure: use FF override if local lb equals FF structure
        if (localLb.IsFreiFormuliert())
        {
            if (Globals.LbDictionary.Contains("FF"))
            {
                // The free-form target set here is kept as the current LB at the end of the
                // method.
                _currentLb = Globals.LbDictionary["FF"];
            }
            else
            {
                Ae.OnError(Resources.ReadB2063Lv_TitleLbInit, Error.ErrorType.Fatal, Resources.ReadB2063Lv_ErrorCreatingLbFf);

                return;
            }
        }

        // if local lb has the same name as a lb save by another lb number (lbs with same name may exist in different externals e.g. OZGs)
        if (_projectLbs.All(l => l is LeistungsbuchOn2062Import importLb && importLb.IndentifierString != localLb.IndentifierString))
        {
            // All is true for an empty _projectLbs, so the first local LB is always registered. A
            // later LB is registered only when its identifier string differs from that of every
            // registered import LB; one with the same identifier gets no number and is not added.
            Ae.Report(LineCountError, MsgTypeId.Information, Resources.ReadB2063Lv_InformationLocalLbSavedUnderNumberX, _dtrInternaLbNumber);

            // lb is non existing within project
            localLb.Nummer = "#" + _dtrInternaLbNumber;
            _dtrInternaLbNumber++;
            _projectLbs.Add(localLb);
        }

        if (!localLb.IsFreiFormuliert())
        {
            _currentLb = localLb;
        }
    }

    /// <summary>
    /// Price parts 1 to 3 come from columns 19–30, 31–42 and 43–54, each with two decimals. Blank
    /// fields leave their part unset, and the mode is copied from the project config.
    /// </summary>
    private void ReadPreisanteile(PreisClass preis)
    {
        var checkPreisanteilString = CurrentLine.Substring(19, 12);
        if (!string.IsNullOrWhiteSpace(checkPreisanteilString))
        {
            preis.SetPreisanteil(1, GetDecimalValueFromString(checkPreisanteilString, 10));
        }

        checkPreisanteilString = CurrentLine.Substring(31, 12);
        if (!string.IsNullOrWhiteSpace(checkPreisanteilString))
        {
            preis.SetPreisanteil(2, GetDecimalValueFromString(checkPreisanteilString, 10));
        }

        checkPreisanteilString = CurrentLine.Substring(43, 12);
        if (!string.IsNullOrWhiteSpace(checkPreisanteilString))
        {
            preis.SetPreisanteil(3, GetDecimalValueFromString(checkPreisanteilString, 10));
        }

        preis.Mode = _prjConfig.Preisanteile;
    }

    private void CheckForAllRequiredDataSets()
    {
        // Sets 0, 2, 3, F, N, S, T, W, X and Z are always required, while set 1 is not. The others
        // depend on the file: B outside free form, D and V when HGs exist, E and U when OGs exist,
        // and H or J when a used LB has that level. All missing sets are reported in one warning.
        var missingSets = new List<string>();
        if (!_dataSetVisited.Contains('0'))
        {
            missingSets.Add("0 - Ausschreiber");
        }

        if (!_dataSetVisited.Contains('2'))
        {
            missingSets.Add("2 - Bieter");
        }

        if (!_dataSetVisited.Contains('3'))
        {
            missingSets.Add("3 - Bauvorhaben");
        }

        if (!_dataSetVisited.Contains('B') && LvForm != LvForm.FreieForm)
        {
            missingSets.Add("B - LbBezug");
        }

        if (!_dataSetVisited.Contains('D') && _project.Hauptgruppen.Count > 0)
        {
            missingSets.Add("D - Überschrift HG");
        }

        if (!_dataSetVisited.Contains('E') && _project.Obergruppen.Count > 0)
        {
            missingSets.Add("E - Überschrift OG");
        }

        if (!_dataSetVisited.Contains('F'))
        {
            missingSets.Add("F - Überschrift LG");
        }

        var usedLbs = _project.Positions.GetUsedLBs();
        if (!_dataSetVisited.Contains('H') && usedLbs.Any(l => l.Structure.GetStructureLength(PosTyp.Ulg) > 0))
        {
            missingSets.Add("H - Überschrift ULG");
        }

        if (!_dataSetVisited.Contains('J') && usedLbs.Any(l => l.Structure.GetStructureLength(PosTyp.UUlg) > 0))
        {
            missingSets.Add("J - Überschrift ULG2");
        }

        if (!_dataSetVisited.Contains('N'))
        {
            missingSets.Add("N - Positionsstichwort");
        }

        if (!_dataSetVisited.Contains('S'))
        {
            missingSets.Add("S - Positionspreis");
        }

        if (!_dataSetVisited.Contains('T'))
        {
            missingSets.Add("T - Summen LG");
        }

        if (!_dataSetVisited.Contains('U') && _project.Obergruppen.Count > 0)
        {
            missingSets.Add("U - Summen OG");
        }

        if (!_dataSetVisited.Contains('V') && _project.Hauptgruppen.Count > 0)
        {
            missingSets.Add("V - Summen HG");
        }

        if (!_dataSetVisited.Contains('W'))
        {
            missingSets.Add("W - Summen LV");
        }

        if (!_dataSetVisited.Contains('X'))
        {
            missingSets.Add("X - Angebotspreis");
        }

        if (!_dataSetVisited.Contains('Z'))
        {
            missingSets.Add("Z - Kontrollsatz");
        }

        if (missingSets.Count > 0)
        {
            Ae.OnError(Resources.ReadB2063Lv_TitleControlSet, Error.ErrorType.Warning, Resources.ReadB2063Lv_ControlSetDisplayMissingDataSets, string.Join(", ", missingSets.ToArray()));
        }
    }

    /// <summary>
    ///     Wandelt einen Festkomma-String in einen decimal-Wert um, wobei der Dezimalpunkt bei decimalIndex eingefügt wird
    /// </summary>
    /// <param name="s">Zu konvertierender String</param>
    /// <param name="decimalIndex">Position des Dezimalpunkts</param>
    private static decimal GetDecimalValueFromString(string s, int decimalIndex)
    {
        // A string no longer than decimalIndex yields 0.
        if (s.Length <= decimalIndex)
        {
            return 0;
        }

        // check for negative number
        var neg = false;
        // A minus anywhere makes the value negative. The sign is blanked and later turned into a
        // zero digit; for example, "-       1250" with index 10 becomes "0000000012.50" and
        // returns −12.50.
        if (s.Contains('-'))
        {
            neg = true;
            s = s.Replace('-', ' ');
        }

        // Blanks become zeros before the point is inserted; for example, "  1234567890" with index
        // 10 becomes "0012345678.90", which ConvertUtils.StringToDecimalInternal turns into a
        // decimal.
        decimal d = ConvertUtils.StringToDecimalInternal(s.Replace(' ', '0').Insert(decimalIndex, "."));
        if (neg)
        {
            d *= -1;
        }

        return d;
    }

    #endregion
}
