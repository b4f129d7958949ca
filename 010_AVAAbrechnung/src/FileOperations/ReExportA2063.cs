/*
 * Converts invoice data, positions and Aufmaßblätter into the A2063 invoice object model.
 * CreateRechnung is the entry point. It picks the body type from the invoice kind, fills the
 * header and the content, then attaches file metadata, LV key data, evaluation codes and sheets.
 * The content is built level by level (Hg, Og, Lg, Ulg, positions): each level groups positions by
 * number and takes the group's first entry as its head. Group sums come from the
 * CalculatedRechnung that CreateRechnung stores in _cre. Sheet lines are mapped by line type, and
 * schema-version checks decide whether a correction replaces its original line or is written
 * beside it.
 */
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.Logics.Calculations;
using LanbeVio.Logics.Parser;
using AVAAbrechnung.Logics.Calculation;

namespace AVAAbrechnung.FileOperations;

/// <summary>
/// One instance holds the export context passed to the constructor. _cre and _lueckenReplaceCount
/// change while CreateRechnung runs, so their state carries over between calls on the same
/// instance.
/// </summary>
public class ReExportA2063 {
    private DataControl _dataControl;
    private AbreProjectData _abreData;
    private ExportParamsAbrechnung _exportParams;
    private AvaError _avaError;
    /// <summary>
    /// Only CreateRechnung assigns this. Every group sum, price conversion and LV total reads it,
    /// so those helpers must not run before CreateRechnung has set it.
    /// </summary>
    private CalculatedRechnung _cre;
    /// <summary>
    /// Passed by ref to Helper.SetLvPositionText for each position text written by SetPosition. The
    /// count therefore accumulates over all positions handled by this instance and is never reset
    /// here.
    /// </summary>
    private int _lueckenReplaceCount;

    public ReExportA2063(DataControl dc, AbreProjectData abreDataExport, ExportParamsAbrechnung ep, AvaError ae) {
        _dataControl = dc;
        _abreData = abreDataExport;
        _exportParams = ep;
        _avaError = ae;
    }

    /// <summary>
    /// Builds the A2063 invoice data carrier of <paramref name="r"/> from the export data: kind and
    /// number of the invoice, its header (dates, numbers, comment, service parts, conversion
    /// percentages, global helper calculation), the invoice content with the calculated sums of
    /// <paramref name="cre"/>, the LV key data, the evaluation codes and the measurement sheets.
    /// Without an invoice only the quantities are written. <paramref name="final"/> writes an interim
    /// invoice as final invoice.
    /// </summary>
    public RechnungA2063 CreateRechnung(Rechnung? r, CalculatedRechnung cre, bool final) {
        // The group sums and conversion percentages below read the calculated invoice.
        _cre = cre;
        RechnungA2063 rechnung;
        // Without an invoice only a quantity determination is built, with today as processing
        // state and a fixed comment reference. It gets no header and no invoice content, only the
        // parts set after the branch.
        if (r == null) {
            rechnung = new NurMengenErmittlung {
                bearbeitungsstand = Helper.FromAvaDate(new AvaDateTime(DateTime.Today)),
                kommentar = new LargeStringA2063("", new IRefItem { CustomRef = "Mengenermittlung" })
            };
        }
        else {
            // The switch takes the first matching case, so Teilschlussrechnung is tested before
            // Schlussrechnung and Abschlagsrechnung. Missing pair lists become empty lists, which
            // the interval helpers turn into null. An Abschlagsrechnung with final set becomes a
            // SchlussRechnungA2063 without a number, and any other invoice type falls to
            // EinzelRechnungA2063.
            RechnungA2063MitBody body = r switch {
                Teilschlussrechnung tsr => new TeilschlussRechnungA2063 {
                    nr = tsr.TsrNumber,
                    arnr = tsr.Parent?.Abschlagsrechnung?.ArNumber ?? 0,
                    abgrenzungAkz = FromAkzPairs(tsr.AkzPairs ?? new List<Tuple<string, string>>()),
                    abgrenzungLvPos = FormPosIndexPairs(_abreData, tsr.PosIndexPairs ?? new List<Tuple<string, string>>()),
                    abgrenzungLZ = FromLzPairs(tsr.LzPairs ?? new List<Tuple<string, string>>())
                },
                Schlussrechnung => new SchlussRechnungA2063(),
                Abschlagsrechnung ar => final ? new SchlussRechnungA2063() : new AbschlagsRechnungA2063 { nr = ar.ArNumber },
                Regierechnung rr => new RegieRechnungA2063 { nr = rr.RrNumber },
                _ => new EinzelRechnungA2063()
            };
            // If there is no parent or no parent global help calculation, a new empty
            // AusmassBerechnung of type AbrechnungGlobaleHilfsberechnung is passed instead of
            // null.
            body.hd = FromRechnungskenndaten(r, _abreData.Leistungsteile, r.Parent?.GlobalHilfsberechnung ?? new AusmassBerechnung(MbType.AbrechnungGlobaleHilfsberechnung, r.Parent), cre);
            // Runs after _cre is set, since the group sums, price conversions and LV total inside
            // the content read it.
            body.ri = CreateRechnungsInhalt(_abreData.Positions);
            rechnung = body;
        }
        // These parts are set on both branches, so a pure quantity determination also carries
        // metadata, key data, evaluation codes and sheets.
        rechnung.md = Helper.FromFileMetadaten(_dataControl, _exportParams.FilePath);
        rechnung.kd = FromLvKenndaten(_abreData.Kenndaten, _exportParams);
        rechnung.listAkz = Helper.FromAkzCollection(_abreData.AkzCol);
        rechnung.listAMBL = CreateAmBl(_abreData.AmBlCol);
        return rechnung;
    }

    /// <summary>
    /// Each sheet with at least one calculation line or help calculation line becomes one
    /// AMBLA2063. A sheet with neither is left out of the export, even if it has a number and a
    /// name.
    /// </summary>
    private List<AMBLA2063> CreateAmBl(AbreAmBlCollection amBlCollection) {
        List<AMBLA2063> createAmBls = new List<AMBLA2063>();
        foreach (AbreAmBl abreAmBl in amBlCollection) {
            if (abreAmBl.AmBr.Count != 0 || abreAmBl.Hilfsberechnung.Count != 0) {
                SortedDictionary<string, GrafikElementA2063> grafikePaths = GetGrafiken(abreAmBl);
                createAmBls.Add(new AMBLA2063 {
                    nr = abreAmBl.AmBlNumber, 
                    bezeichnung = abreAmBl.AmBlName, 
                    hilfsberechnungen = CreateHilfsberechnungen(abreAmBl.Hilfsberechnung), 
                    p_zeilen = CreateP_ZeilenList(abreAmBl.AmBr, abreAmBl.Index), 
                    grafiktabelle = grafikePaths
                });
            }
        }
        return createAmBls;
    }

    /// <summary>
    /// For schema version E20090601 no graphics are written and an empty dictionary is returned.
    /// For the other versions the sheet's graphic paths are collected, and problems are reported to
    /// _avaError.
    /// </summary>
    private SortedDictionary<string, GrafikElementA2063> GetGrafiken(AbreAmBl amBl) {
        return _exportParams.A2063Version == Schema.Version.E20090601 
            ? new SortedDictionary<string, GrafikElementA2063>() 
            : Helper.GetGrafikPathsFromList(new List<ImageAttributes>(), ImageAttributeHandler.GetAllGrafikPathsFromAmBl(amBl), _avaError);
    }

    private List<AMBLA2063.Zeile> CreateHilfsberechnungen(AusmassBerechnung hilfsberechnung) {
        // Returns null rather than an empty list for an empty help calculation. Only comment lines
        // and help calculation lines are mapped; any other line type, and comments filtered out by
        // CreateZeile_k, yield null and are skipped.
        if (hilfsberechnung.Count == 0) return null;
        List<AMBLA2063.Zeile> zeilen = new List<AMBLA2063.Zeile>();
        foreach (MbLine line in hilfsberechnung) {
            AMBLA2063.Zeile zeile = null;
            if (line.LType == MbLineType.Kommentar) {
                zeile = CreateZeile_k(line as MblAbreKommentar);
            } else if (line.LType == MbLineType.Hilfsberechnung) {
                zeile = CreateZeile_h(line as MblAbreHilfsberechnung);
            }
            // ReSharper disable once HeuristicUnreachableCode
            if (zeile != null) {
                zeilen.Add(zeile);
            }
        }
        return zeilen;
    }
    
    /// <summary>
    /// Each position line takes all following non-position lines up to the next position line.
    /// Example: lines [K, P1, F1, F2, P2, K2] give P1 with [F1, F2] and P2 with [K2]. The leading K
    /// belongs to no position and is not written.
    /// </summary>
    private List<AMBLA2063.P_Zeile> CreateP_ZeilenList(AusmassBerechnung mbLines, string prefix2) {
        List<AMBLA2063.P_Zeile> pZeilenList = new List<AMBLA2063.P_Zeile>();
        List<MbLine> subLines;
        for (int i = 0; i < mbLines.Count; i++) {
            MblAbrePosition? line = mbLines[i] as MblAbrePosition;
            if (line != null) {
                subLines = GetPosRelatedLines(mbLines, i + 1);
                AMBLA2063.P_Zeile? pZeile = CreateP_Zeile(line, subLines, prefix2);
                // Null means the referenced position was not found. The warning has already been
                // reported, and the position's calculation lines are dropped along with it.
                if (pZeile != null) {
                    pZeilenList.Add(pZeile);
                }
            }
        }
        return pZeilenList;
    }

    private AMBLA2063.P_Zeile CreateP_Zeile(MblAbrePosition mblPos, List<MbLine> lines, string prefix2) {
        // The lines are converted inside the initializer, before the null check, so
        // CreateZeilenList runs even for a position that is then discarded.
        AMBLA2063.P_Zeile posZeile = new AMBLA2063.P_Zeile {
            p = ToPosTeilErgebnis(mblPos, prefix2),
            abrechnungsid = mblPos.AbrechnungsId,
            zeilen = CreateZeilenList(lines)
        };
        if (posZeile.p == null) return null;
        
        // A replaced position is written as p_korrigiert. Only if there is none, and the result
        // read with true differs from the one read with false, is the false result written as
        // p_ergebniskorrigiert. The two are never set together.
        if (mblPos.UpdatedPosition != null) {
            posZeile.p_korrigiert = ToPosTeilErgebnis(mblPos.UpdatedPosition, prefix2);
        } else if (mblPos.GetResult(true) != mblPos.GetResult(false)) {
            posZeile.p_ergebniskorrigiert = new BMengeA2063 { Value = mblPos.GetResult(false) };
        }
        return posZeile;
    }
    
    private AMBLA2063.Positionsteilergebnis ToPosTeilErgebnis(MblPosition mblPos, string prefix2) {
        // references
        Position? posRef = mblPos.GetPosRef(true) ?? mblPos.GetPosRef(false);
        if (posRef == null) {
            _avaError.OnError("AMBL " + prefix2, mblPos.Prefix, ErrorType.Warning,
                "Position {0} nicht vorhanden, Rechenzeilen der Position werden nicht geschrieben",
                PosIndexStringToPrintNumber(mblPos.ImportedPositionIndex));
            return null;
        }

        AMBLA2063.Positionsteilergebnis pTe = new AMBLA2063.Positionsteilergebnis {
            posnr = Helper.ToLvPosNummer(posRef, false)
        };
        // stichwort is filled field by field and then cleaned through a ref to the field itself,
        // so newlines and trailing blanks are removed in place.
        pTe.stichwort.Text = posRef.Stichwort;
        pTe.stichwort.Luecke = posRef.Stichwortluecke;
        Helper.CleanStichwortFromNewLinesAndTrailingBlanks(ref pTe.stichwort);
        pTe.einheit = new EinheitA2063(EinheitClass.ToString(posRef.Einheit, Norm.A2063));
        // The period is looked up in the project's LZ collection by the line's LZ key. A null
        // entry becomes an empty LeistungszeitraumA2063 in ToLeistungszeitraumA2063.
        pTe.lz = ToLeistungszeitraumA2063(_abreData.LzCol[mblPos.GetLz(true)]);
        pTe.variable = mblPos.GetVar(true);
        pTe.akz = new AkzNummer(mblPos.GetAkz(true));
        pTe.ergebnis = new BMengeA2063 { Value = mblPos.GetResult(true) };
        return pTe;
    }
    
    /// <summary>
    /// Drops the two characters that stand four and three places before the first dot. With the dot
    /// at index 4, the first two characters go: "0102.0010" gives "02.0010". With a later dot, the
    /// front part is kept and a dot is inserted: "123456.78" gives "12" + "." + "56.78" =
    /// "12.56.78". No dot (IndexOf gives -1), or a dot before index 4, returns the input unchanged.
    /// </summary>
    public static string PosIndexStringToPrintNumber(string input) {
        int firstPoint = input.IndexOf('.');
        if (firstPoint < 4) {
            return input;
        }
        if (firstPoint == 4) {
            return input.Remove(firstPoint - 4, 2);
        }
        return string.Concat(input.Substring(0, firstPoint - 4), ".", input.Substring(firstPoint - 2));
    }
    
    /// <summary>
    /// Maps formula, comment, subtotal and help calculation lines. Any other line type, and
    /// comments filtered out by CreateZeile_k, yield null and are not added.
    /// </summary>
    private List<AMBLA2063.Zeile> CreateZeilenList(List<MbLine> lines) {
        List<AMBLA2063.Zeile> zeilen = new List<AMBLA2063.Zeile>();
        foreach (MbLine line in lines) {
            AMBLA2063.Zeile zeile = null;
            if (line.LType == MbLineType.Formel) {
                zeile = CreateZeile_a(line as MblAbreFormel);
            } else if (line.LType == MbLineType.Kommentar) {
                zeile = CreateZeile_k(line as MblAbreKommentar);
            } else if (line.LType == MbLineType.Zwischensumme) {
                zeile = CreateZeile_t(line as MblAbreZwischensumme);
            } else if (line.LType == MbLineType.Hilfsberechnung) {
                zeile = CreateZeile_h(line as MblAbreHilfsberechnung);
            }
            // ReSharper disable once HeuristicUnreachableCode
            if (zeile != null) {
                zeilen.Add(zeile);
            }
        }
        return zeilen;
    }
    
    /// <summary>
    /// Collects lines from index onward until the next position line or the end of the sheet. An
    /// index past the end gives an empty list.
    /// </summary>
    private static List<MbLine> GetPosRelatedLines(Mengenberechnung amBl, int index) {
        List<MbLine> lines = new List<MbLine>();
        bool @continue = true;
        while (@continue && index < amBl.Count) {
            if (!(amBl[index] is MblAbrePosition)) {
                lines.Add(amBl[index]);
                index++;
            }
            else {
                @continue = false;
            }
        }
        return lines;
    }
    
    private AMBLA2063.Zeile_k CreateZeile_k(MblAbreKommentar mak) {
        // filter
        if (_exportParams.A2063Version == Schema.Version.E20090601) {
            if (mak.KType == MblKommentar.KommentarType.Voll) return null;
            if (mak.UpdatedKommentar is {KType: MblKommentar.KommentarType.Voll}) return null;
        }

        AMBLA2063.Zeile_k kZeile;
        kZeile = new AMBLA2063.Zeile_k {
            abrechnungsid = mak.AbrechnungsId,
            k = new MbA2063Kommentar(mak)
        };
        
        if (mak.UpdatedKommentar != null) {
            kZeile.k_korrigiert = new MbA2063Kommentar(mak.UpdatedKommentar);
            // Up to E20150715 the corrected comment also takes the place of the original one, so
            // the main field carries the correction. Korrekturart is set for a corrected comment
            // line on every schema version.
            if (_exportParams.A2063Version <= Schema.Version.E20150715) {
                kZeile.k = kZeile.k_korrigiert;
            }
            kZeile.korrekturart = KorrekturartA2063.Korrektur;
        }
        return kZeile;
    }

    /// <summary>
    /// The original values are read with true. The correction reads result and variable with true
    /// only for schema E20210301, and always reads its comment with false.
    /// </summary>
    private AMBLA2063.Zeile_h CreateZeile_h(MblAbreHilfsberechnung mah) {
        AMBLA2063.Zeile_h hZeile;
        hZeile = new AMBLA2063.Zeile_h {
            abrechnungsid = mah.AbrechnungsId,
            h = new MbA2063FormelErgebnis {
                Type = MbItemType.Hilfsergebnis,
                Result = new BMengeA2063 { Value = mah.GetResult(true) },
                Variable = mah.GetVar(true),
                Anmerkung = mah.GetKommentar(true),
                Formula = mah.Formula
            }
        };
        AMBLA2063.Zeile_h zeile = hZeile;
        
        if (mah.UpdatedHilfsberechnung != null) {
            zeile.h_korrigiert = new MbA2063FormelErgebnis {
                Type = MbItemType.Hilfsergebnis,
                Result = new BMengeA2063 { Value = mah.UpdatedHilfsberechnung.GetResult(_exportParams.A2063Version == Schema.Version.E20210301) },
                Variable = mah.UpdatedHilfsberechnung.GetVar(_exportParams.A2063Version == Schema.Version.E20210301),
                Anmerkung = mah.UpdatedHilfsberechnung.GetKommentar(false),
                Formula = mah.UpdatedHilfsberechnung.Formula
            };
            // Up to E20150715 the correction replaces the original and no Korrekturart is set.
            // Later versions keep both and mark the line as Korrektur. Comment and subtotal lines
            // differ here: they set Korrekturart on every version.
            if (_exportParams.A2063Version <= Schema.Version.E20150715) {
                zeile.h = zeile.h_korrigiert;
            } else {
                zeile.korrekturart = KorrekturartA2063.Korrektur;
            }
        }
        return zeile;
    }

    /// <summary>
    /// The flags run the other way than for help lines. The original reads result and variable with
    /// true only for E20210301, while the correction always reads them with true.
    /// </summary>
    private AMBLA2063.Zeile_a CreateZeile_a(MblAbreFormel maf) {
        AMBLA2063.Zeile_a aZeile;
        aZeile = new AMBLA2063.Zeile_a {
            abrechnungsid = maf.AbrechnungsId,
            a = new MbA2063FormelErgebnis {
                Type = MbItemType.Ergebnis,
                Result = new BMengeA2063 { Value = maf.GetResult(_exportParams.A2063Version == Schema.Version.E20210301) },
                Variable = maf.GetVar(_exportParams.A2063Version == Schema.Version.E20210301),
                Anmerkung = maf.Comment,
                Formula = maf.Formula
            }
        };
        AMBLA2063.Zeile_a zeile = aZeile;
        
        if (maf.UpdatedFormel != null) {
            zeile.a_korrigiert = new MbA2063FormelErgebnis {
                Type = MbItemType.Ergebnis,
                Result = new BMengeA2063 { Value = maf.UpdatedFormel.GetResult(true) },
                Variable = maf.UpdatedFormel.GetVar(true),
                Anmerkung = maf.UpdatedFormel.Comment,
                Formula = maf.UpdatedFormel.Formula
            };
            // Same version rule as for help lines: up to E20150715 the correction overwrites a;
            // otherwise both stay and korrekturart marks the change.
            if (_exportParams.A2063Version <= Schema.Version.E20150715) {
                zeile.a = zeile.a_korrigiert;
            } else {
                zeile.korrekturart = KorrekturartA2063.Korrektur;
            }
        }
        return zeile;
    }

    private AMBLA2063.Zeile_t CreateZeile_t(MblAbreZwischensumme maz) {
        AMBLA2063.Zeile_t tZeile;
        // The original subtotal is built with the E20210301 check as its flag, and the correction
        // always with false.
        tZeile = new AMBLA2063.Zeile_t {
            abrechnungsid = maz.AbrechnungsId,
            t = new MbA2063TeilErgebnis(maz, _exportParams.A2063Version == Schema.Version.E20210301)
        };
        AMBLA2063.Zeile_t zeile = tZeile;
        
        if (maz.UpdatedZwischensumme != null) {
            zeile.t_korrigiert = new MbA2063TeilErgebnis(maz.UpdatedZwischensumme, false);
            // Up to E20150715 t is replaced by the correction. korrekturart is set on every
            // version, as for comment lines.
            if (_exportParams.A2063Version <= Schema.Version.E20150715) {
                zeile.t = zeile.t_korrigiert;
            }
            zeile.korrekturart = KorrekturartA2063.Korrektur;
        }
        return zeile;
    }

    /// <summary>
    /// The structure is chosen in a fixed order: free structure first, then Hg if any position is
    /// of type Hg, then Og, then Lg. Example: positions with Og and Lg entries but no Hg give an
    /// OgRechnungA2063, whose Og entries contain the Lg level.
    /// </summary>
    private RechnungsInhaltA2063 CreateRechnungsInhalt(PositionCollection positions) {
        RechnungsInhaltA2063 rechnungsInhalt = new RechnungsInhaltA2063();
        if (_exportParams.A2063FreeStructure) {
            rechnungsInhalt = new PosFreiRechnungA2063 {
                pev = PreisErstellungsVerfahrenA2063.P2006Ohne,
                preisumrechnung = FromPreisumrechnung(null),
                listPos = ToListPos(positions)
            };
        }
        else if (positions.Any(t => t.Typ == PosTyp.Hg)) {
            HgRechnungA2063 rehi = new HgRechnungA2063 {
                gliederung = RechnungsGliederungA2063.Hg,
                listHg = ToListHg(positions)
            };
            rechnungsInhalt = rehi;
        }
        else if (positions.Any(t => t.Typ == PosTyp.Og)) {
            OgRechnungA2063 rehi = new OgRechnungA2063 {
                gliederung = RechnungsGliederungA2063.Og,
                listOg = ToListOg(positions)
            };
            rechnungsInhalt = rehi;
        }
        else if (positions.Any(t => t.Typ == PosTyp.Lg)) {
            // First() cannot fail here because Any found at least one Lg position. The header
            // takes the Leistungsbuch of the first position in the collection, which need not be
            // the first Lg.
            LgRechnungA2063 rehi = new LgRechnungA2063 {
                gliederung = RechnungsGliederungA2063.Lg,
                hdr = ToOgHeaderA2063(positions.First().Leistungsbuch),
                listLg = ToListLg(positions)
            };
            rechnungsInhalt = rehi;
        }
        else {
            // When no structure applies, only an error is reported. The plain RechnungsInhaltA2063
            // created at the start is kept and still gets the total and tax data below.
            _avaError.OnError("Gliederung", ErrorType.Error, "Es konnte keine Gliederung festgelegt werden!");
        }
        //set sums and taxes
        rechnungsInhalt.gesamtleistungssumme = GetLvSumme();
        // SetUst writes through ref into the two tax fields of the content, and fills only one of
        // them.
        SetUst(positions, _dataControl.Config.Taxes, ref rechnungsInhalt.ustanteile, ref rechnungsInhalt.ustsatz);
        return rechnungsInhalt;
    }

    /// <summary>
    /// Expects 'ustAnteile == null' and 'ustSatz == null'.
    /// </summary>
    private static void SetUst(PositionCollection positions, TaxCollection taxes, ref List<RechnungsInhaltA2063.UstAnteil> ustAnteile, ref ProzentA2063 ustSatz) {
        // Exactly one used tax id gives a single rate in ustSatz. Zero or several ids go to
        // ustAnteile instead, one entry per id with net 0.0 and that id's rate; zero ids give an
        // empty list. Example: ids [1, 2] give two UstAnteil entries with ustkz 1 and 2.
        List<int> taxIds = positions.GetUsedTaxIds();
        if (taxIds.Count == 1) {
            ustSatz = new ProzentA2063(taxes[taxIds.First()].Value);
        }
        else {
            ustAnteile = new List<RechnungsInhaltA2063.UstAnteil>();
            foreach (int taxId in taxIds) {
                RechnungsInhaltA2063.UstAnteil ustAnteil = new RechnungsInhaltA2063.UstAnteil {
                    netto = new GeldBetragA2063(0.0M),
                    ustkz = new UstKennzeichenA2063((short)taxId),
                    ustsatz = new ProzentA2063(taxes[taxId].Value)
                };
                ustAnteile.Add(ustAnteil);
            }
        }
    }

    /// <summary>
    /// Groups positions by Hauptgruppe number and ignores positions without one. A group is written
    /// only if its first position is an AbrePosition of type Hg. That position becomes the group
    /// entry itself and is removed from the copy passed down to ToListOg; otherwise the whole group
    /// is left out.
    /// </summary>
    private List<RechnungsHgA2063> ToListHg(PositionCollection positions) {
        Dictionary<string, PositionCollection> hgPositions = new Dictionary<string, PositionCollection>();
        foreach (Position pos in positions) {
            if (!string.IsNullOrEmpty(pos.Hauptgruppe.Nummer)) {
                if (!hgPositions.ContainsKey(pos.Hauptgruppe.Nummer)) {
                    hgPositions.Add(pos.Hauptgruppe.Nummer, new PositionCollection());
                }
                hgPositions[pos.Hauptgruppe.Nummer].Add(pos);
            }
        }
        List<RechnungsHgA2063> listHg = new List<RechnungsHgA2063>();
        foreach (KeyValuePair<string, PositionCollection> actHgPositions in hgPositions) {
            Position abrePos = actHgPositions.Value.FirstOrDefault();
            if (abrePos is AbrePosition actAbrePos && abrePos.Typ == PosTyp.Hg) {
                // The copy lets the head be removed without changing the group collection.
                // GetHgSum therefore still gets the full group, head included.
                PositionCollection ogCollection = new PositionCollection(actHgPositions.Value.ToList());
                ogCollection.Remove(abrePos);
                RechnungsHgA2063 actHg = new RechnungsHgA2063 {
                    summe = GetHgSum(abrePos.Hauptgruppe, actHgPositions.Value),
                    listOg = ToListOg(ogCollection)
                };
                SetPosition(actAbrePos, actHg);
                listHg.Add(actHg);
            }
        }
        return listHg;
    }



    /// <summary>
    /// Same scheme one level down. Grouping is by Obergruppe number, positions with a null
    /// Obergruppe or an empty number are skipped, and the head must be an AbrePosition of type Og.
    /// </summary>
    private List<RechnungsOgA2063> ToListOg(PositionCollection positions) {
        Dictionary<string, PositionCollection> ogPositions = new Dictionary<string, PositionCollection>();
        foreach (Position pos in positions) {
            if (pos.Obergruppe != null && !string.IsNullOrEmpty(pos.Obergruppe.Nummer)) {
                if (!ogPositions.ContainsKey(pos.Obergruppe.Nummer)) {
                    ogPositions.Add(pos.Obergruppe.Nummer, new PositionCollection());
                }
                ogPositions[pos.Obergruppe.Nummer].Add(pos);
            }
        }
        List<RechnungsOgA2063> listOg = new List<RechnungsOgA2063>();
        foreach (KeyValuePair<string, PositionCollection> actOgPositions in ogPositions) {
            Position abrePos = actOgPositions.Value.FirstOrDefault();
            if (abrePos is AbrePosition actAbrePos && abrePos.Typ == PosTyp.Og) {
                PositionCollection lgCollection = new PositionCollection(actOgPositions.Value.ToList());
                lgCollection.Remove(abrePos);
                RechnungsOgA2063 actOg = new RechnungsOgA2063 {
                    hdr = ToOgHeaderA2063(abrePos.Obergruppe),
                    summe = GetOgSum(abrePos.Obergruppe, actOgPositions.Value),
                    listLg = ToListLg(lgCollection)
                };
                SetPosition(actAbrePos, actOg);
                listOg.Add(actOg);
            }
        }
        return listOg;
    }

    /// <summary>
    /// Groups by the Leistungsgruppe string, and the head must be an AbrePosition of type Lg.
    /// GetLgSum builds its index from the head's Hg, Og, Leistungsbuch and Lg.
    /// </summary>
    private List<RechnungsLgA2063> ToListLg(PositionCollection positions) {
        Dictionary<string, PositionCollection> lgPositions = new Dictionary<string, PositionCollection>();
        foreach (Position pos in positions) {
            if (!string.IsNullOrEmpty(pos.Leistungsgruppe)) {
                if (!lgPositions.ContainsKey(pos.Leistungsgruppe)) {
                    lgPositions.Add(pos.Leistungsgruppe, new PositionCollection());
                }
                lgPositions[pos.Leistungsgruppe].Add(pos);
            }
        }
        List<RechnungsLgA2063> listLg = new List<RechnungsLgA2063>();
        foreach (KeyValuePair<string, PositionCollection> actLgPostions in lgPositions) {
            Position abrePos = actLgPostions.Value.FirstOrDefault();
            if (abrePos is AbrePosition actAbrePos && abrePos.Typ == PosTyp.Lg) {
                PositionCollection ulgCollection = new PositionCollection(actLgPostions.Value.ToList());
                ulgCollection.Remove(abrePos);
                RechnungsLgA2063 actLg = new RechnungsLgA2063 {
                    summe = GetLgSum(abrePos, actLgPostions.Value),
                    listUlg = ToListUlg(ulgCollection)
                };
                SetPosition(actAbrePos, actLg);
                listLg.Add(actLg);
            }
        }
        return listLg;
    }

    /// <summary>
    /// Lowest group level: grouping is by Unterleistungsgruppe and the head must be an Ulg
    /// AbrePosition. Its other positions become the position list, together with the price
    /// conversion for that Ulg.
    /// </summary>
    private List<RechnungsUlgA2063> ToListUlg(PositionCollection positions) {
        Dictionary<string, PositionCollection> ulgPositions = new Dictionary<string, PositionCollection>();
        foreach (Position pos in positions) {
            if (!string.IsNullOrEmpty(pos.Unterleistungsgruppe)) {
                if (!ulgPositions.ContainsKey(pos.Unterleistungsgruppe)) {
                    ulgPositions.Add(pos.Unterleistungsgruppe, new PositionCollection());
                }
                ulgPositions[pos.Unterleistungsgruppe].Add(pos);
            }
        }
        List<RechnungsUlgA2063> listUlg = new List<RechnungsUlgA2063>();
        foreach (KeyValuePair<string, PositionCollection> actUlgPositions in ulgPositions) {
            Position abrePos = actUlgPositions.Value.FirstOrDefault();
            if (abrePos is AbrePosition actAbrePos && abrePos.Typ == PosTyp.Ulg) {
                PositionCollection posCollection = new PositionCollection(actUlgPositions.Value.ToList());
                posCollection.Remove(abrePos);
                RechnungsUlgA2063 actUlg = new RechnungsUlgA2063 {
                    summe = GetUlgSum(abrePos, actUlgPositions.Value),
                    preisumrechnung = FromPreisumrechnung(abrePos),
                    listPos = ToListPos(posCollection)
                };
                SetPosition(actAbrePos, actUlg);
                listUlg.Add(actUlg);
            }
        }
        return listUlg;
    }

    /// <summary>
    /// Returns null when the project has no conversion percentages. Otherwise it asks the
    /// compilation in _cre for the price/structure pairs of pos and converts each pair. pos is null
    /// when called for the free structure.
    /// </summary>
    private List<PreisUmrechnungA2063> FromPreisumrechnung(Position pos) {
        if (_abreData.Umrechnungsprozente.Count == 0) return null;
        List<Tuple<PositionPreis, CalcStructureAbre>> ppArray = _cre.Zusammenstellung.GetPositionPreisUmrechnungA2063(pos);
        List<PreisUmrechnungA2063> feldPUA = new List<PreisUmrechnungA2063>();
        foreach (Tuple<PositionPreis, CalcStructureAbre> actPair in ppArray) {
            PreisUmrechnungA2063 ppfpu = Helper.ToPreisumrechnung(actPair.Item1, actPair.Item2);
            feldPUA.Add(ppfpu);
        }
        return feldPUA;
    }

    /// <summary>
    /// Only AbrePosition entries are written. A position with a set unit but a null or empty actual
    /// quantity is skipped; a position without a unit is written whatever its quantity.
    /// </summary>
    private List<RechnungsPositionA2063> ToListPos(PositionCollection values) {
        List<RechnungsPositionA2063> posList = new List<RechnungsPositionA2063>();
        foreach (Position actPos in values) {
            if (actPos is AbrePosition actAbrePos) {
                if (EinheitClass.IsSet(actAbrePos.Einheit)) {
                    if (actAbrePos.IstMenge == null || actAbrePos.IstMenge.Entries.Count == 0) {
                        continue;
                    }
                }
                RechnungsPositionA2063 rePos = new RechnungsPositionA2063(PositionsTypA2063.TypPos);
                SetPosition(actAbrePos, rePos);
                posList.Add(rePos);
            }
        }
        return posList;
    }
    
    /// <summary>
    /// A null period gives an empty LeistungszeitraumA2063; otherwise year and month are cast to
    /// short.
    /// </summary>
    private static LeistungszeitraumA2063 ToLeistungszeitraumA2063(LeistungsZeitraum lz) {
        return lz == null ? new LeistungszeitraumA2063() : new LeistungszeitraumA2063 {
            Jahr = (short)lz.Year,
            Monat = (short)lz.Month
        };
    }

    /// <summary>
    /// Converts the key data of both the main and the supplementary Leistungsbuch. The price
    /// procedure is always P2006Ohne.
    /// </summary>
    private static OgHeaderA2063 ToOgHeaderA2063(Leistungsbuch lb) {
        return new OgHeaderA2063 {
            lb = Helper.FromLbKenndaten(lb.Kenndaten, false),
            elb = Helper.FromLbKenndaten(lb.KenndatenErgaenzungsLb, false),
            pv = PreisErstellungsVerfahrenA2063.P2006Ohne,
            svb = Helper.FromLbSvb(lb)
        };
    }

    private static OgHeaderA2063 ToOgHeaderA2063(Obergruppe og) {
        return ToOgHeaderA2063(og.Leistungsbuch);
    }

    /// <summary>
    /// Builds the index of the Hg alone and returns null when the group collection does not hold
    /// that entry. Otherwise the calculated sum, the discount price and the discount for the entry
    /// are read from _cre and combined.
    /// </summary>
    private GruppenSummeTypeA2063 GetHgSum(Hauptgruppe hg, PositionCollection positions) {
        PositionsIndexClass indexClass = new PositionsIndexClass(hg, null, null, "", "");
        if (!positions.Contains(indexClass.Index)) return null;
        ErgebnisPreis calcPreis = _cre.GetSum(_cre.Zusammenstellung, positions[indexClass.Index]);
        PreisClass discPreis = _cre.GetDiscountPreis(_cre.Zusammenstellung, positions[indexClass.Index], false);
        Nachlass disc = _cre.GetDiscount(indexClass);
        return Helper.FromPreisGruppenSumme(calcPreis, discPreis, disc, true);
    }

    
    /// <summary>
    /// The Og index combines the parent Hg, the Og and its Leistungsbuch. It returns null when that
    /// entry is absent from the collection.
    /// </summary>
    private GruppenSummeTypeA2063 GetOgSum(Obergruppe og, PositionCollection positions) {
        PositionsIndexClass indexClass = new PositionsIndexClass(og.HauptgruppeParent, og, og.Leistungsbuch, "", "");
        if (!positions.Contains(indexClass.Index)) return null;
        ErgebnisPreis calcPreis = _cre.GetSum(_cre.Zusammenstellung, positions[indexClass.Index]);
        PreisClass discPreis = _cre.GetDiscountPreis(_cre.Zusammenstellung, positions[indexClass.Index], false);
        Nachlass disc = _cre.GetDiscount(indexClass);
        return Helper.FromPreisGruppenSumme(calcPreis, discPreis, disc, true);
    }

    /// <summary>
    /// The Lg index adds the Lg string to Hg, Og and Leistungsbuch, with an empty Ulg part.
    /// </summary>
    private GruppenSummeTypeA2063 GetLgSum(Position pos, PositionCollection positions) {
        PositionsIndexClass indexClass = new PositionsIndexClass(pos.Hauptgruppe, pos.Obergruppe, pos.Leistungsbuch, pos.Leistungsgruppe, "");
        if (!positions.Contains(indexClass.Index)) return null;
        ErgebnisPreis calcPreis = _cre.GetSum(_cre.Zusammenstellung, positions[indexClass.Index]);
        PreisClass discPreis = _cre.GetDiscountPreis(_cre.Zusammenstellung, positions[indexClass.Index], false);
        Nachlass disc = _cre.GetDiscount(indexClass);
        return Helper.FromPreisGruppenSumme(calcPreis, discPreis, disc, true);
    }

    /// <summary>
    /// The Ulg index uses all five parts taken from the head position.
    /// </summary>
    private GruppenSummeTypeA2063 GetUlgSum(Position pos, PositionCollection positions) {
        PositionsIndexClass indexClass = new PositionsIndexClass(pos.Hauptgruppe, pos.Obergruppe, pos.Leistungsbuch, pos.Leistungsgruppe, pos.Unterleistungsgruppe);
        if (!positions.Contains(indexClass.Index)) return null;
        ErgebnisPreis calcPreis = _cre.GetSum(_cre.Zusammenstellung, positions[indexClass.Index]);
        PreisClass discPreis = _cre.GetDiscountPreis(_cre.Zusammenstellung, positions[indexClass.Index], false);
        Nachlass disc = _cre.GetDiscount(indexClass);
        return Helper.FromPreisGruppenSumme(calcPreis, discPreis, disc, true);
    }
    
    /// <summary>
    /// The LV total combines the compilation's net offer price, its end discount and the discount
    /// read with a null index.
    /// </summary>
    private GruppenSummeTypeA2063 GetLvSumme() {
        return Helper.FromPreisGruppenSumme(_cre.Zusammenstellung.AngebotspreisNetto, _cre.Zusammenstellung.EndDiscount, _cre.GetDiscount(null), true);
    }

    /// <summary>
    /// Called for group entries and for positions. Number, origin, type, unit and text are set for
    /// all of them; quantities, Leistungsteil and price only for a RechnungsPositionA2063 with a
    /// non-empty unit string.
    /// </summary>
    private void SetPosition(AbrePosition abrePos, LvPositionA2063 pos) {
        pos.Nummer = Helper.ToLvPosNummer(abrePos, _exportParams.A2063FreeStructure);
        pos.Herkunft = Helper.FromPosHerkunft(abrePos.Herkunft, abrePos.Leistungsbuch);
        pos.Typ = Helper.FromPosTyp(abrePos.Typ);
        pos.Eh = new EinheitA2063(EinheitClass.ToString(abrePos.Einheit, Norm.A2063));
        // Without a position text only the Stichwort is written. With one,
        // Helper.SetLvPositionText also gets the position's gap values and this instance's replace
        // counter.
        Positionstext posText = _dataControl.Ptm.GetPositionstext(_abreData, abrePos, _avaError, false);
        if (posText != null) Helper.SetLvPositionText(abrePos, posText, abrePos.Positionsluecken, _exportParams, pos, ref _lueckenReplaceCount);
        else pos.Stw = new StichwortA2063 { Text = abrePos.Stichwort };
        if (!string.IsNullOrEmpty((string)pos.Eh) && pos is RechnungsPositionA2063 rePos) {
            rePos.mengen = FromIstMenge(abrePos.IstMenge);
            // A position without Leistungsteil gets the first of the project or 01, as the LV
            // export and the repair on loading give it.
            pos.Leistungsteil = new LeistungsteilNummerA2063(Convert.ToInt16(string.IsNullOrEmpty(abrePos.Leistungsteil) ? _abreData.Leistungsteile.FirstOrDefault()?.Index ?? "01" : abrePos.Leistungsteil));
            PositionPreis posPreis;
            // A position missing from the price collection is reported as information and written
            // with a new PositionPreis built from the position, so the export continues.
            if (_abreData.AbrePreise.Contains(abrePos.Index)) {
                posPreis = _abreData.AbrePreise[abrePos.Index];
            }
            else {
                _avaError.OnError(abrePos.PrintPrefix(false, "Z"), ErrorType.Information, "Position hat keinen Preis!");
                posPreis = new PositionPreis(abrePos);
            }
            Helper.SetLvPositionPreis(posPreis, _exportParams.Preisanteile, abrePos.TaxId, pos);
        }
    }

    /// <summary>
    /// Entries with the same evaluation code and the same period string are merged into one whose
    /// value is their sum. Example: entries (akz A, period P, 2.5) and (akz A, period P, 1.5) give
    /// one Menge of 4.0. The first Menge object is changed in place.
    /// </summary>
    private static List<RechnungsPositionA2063.Menge> FromIstMenge(MengeClass istMenge) {
        List<RechnungsPositionA2063.Menge> mArray = new List<RechnungsPositionA2063.Menge>();
        foreach (MengenEntry mengenEntry in istMenge.Entries) {
            RechnungsPositionA2063.Menge actMenge = FromMengenEntry(mengenEntry);
            mArray.Add(actMenge);
        }
        //Summarize same mengen
        Dictionary<string, RechnungsPositionA2063.Menge> mDict = new Dictionary<string, RechnungsPositionA2063.Menge>();
        foreach (RechnungsPositionA2063.Menge actMenge in mArray) {
            string key = actMenge.akz.ToString() + "|" + actMenge.lz.ToString6();
            if (!mDict.TryGetValue(key, out RechnungsPositionA2063.Menge alreadyContainedMenge)) {
                mDict.Add(key, actMenge);
                continue;
            }
            alreadyContainedMenge.menge.Value += actMenge.menge.Value;
        }
        return mDict.Values.ToList();
    }

    /// <summary>
    /// A missing CalcFilter gives an AkzNummer built from null. A price group that is not a
    /// LeistungsZeitraum gives an empty period.
    /// </summary>
    private static RechnungsPositionA2063.Menge FromMengenEntry(MengenEntry mengenEntry) {
        RechnungsPositionA2063.Menge rpaMenge = new RechnungsPositionA2063.Menge {
            akz = new AkzNummer(mengenEntry.CalcFilter?.GetIndex()),
            lz = mengenEntry.PriceGroup is LeistungsZeitraum actLZ ? new LeistungszeitraumA2063 {
                Jahr = (short)actLZ.Year,
                Monat = (short)actLZ.Month
            } : new LeistungszeitraumA2063(),
            menge = new BMengeA2063 { Value = mengenEntry.Value }
        };
        return rpaMenge;
    }

    /// <summary>
    /// The conversion percentages come from cre.CdRe, not from _abreData.Umrechnungsprozente, which
    /// is the collection FromPreisumrechnung checks.
    /// </summary>
    private static RechnungsHeaderA2063 FromRechnungskenndaten(Rechnung r, LeistungsteilCollection ltCol, AusmassBerechnung globaleHilfsberechnung, CalculatedRechnung cre) {
        RechnungsHeaderA2063 hdrRechnung = new RechnungsHeaderA2063 {
            rechnungsnummer = r.RechnungsNumberInternal,
            rechnungsdatum = Helper.FromAvaDate(r.Rechnungsdatum),
            kommentar = new LargeStringA2063((string)r.Kommentar, new IRefItem { CustomRef = r.Index }),
            fremdbelegnummer = r.RechnungsNumberExternal,
            listLt = Helper.FromLtCollection(ltCol),
            listPP = FromUmrechnungsprozente(cre.CdRe.Umrechnungsprozente),
            hb = Helper.ToA2063Hilfsberechnung(globaleHilfsberechnung)
        };
        return hdrRechnung;
    }

    /// <summary>
    /// Groups entries by start-date string: one PPA2063 per date, with one Leistungsteil entry
    /// holding two percentages per source entry. nr counts dates in order of first appearance, but
    /// the list comes back sorted by key string. Returns null for an empty collection.
    /// </summary>
    private static List<PPA2063> FromUmrechnungsprozente(UmrechnungsprozenteCollection urCol) {
        if (urCol.Count == 0) return null;
        SortedDictionary<string, PPA2063> dictPreisumrechnung = new SortedDictionary<string, PPA2063>();
        int count = 0;
        foreach (UmrechnungsprozenteEntry actEntry in urCol) {
            string key = actEntry.StartDate.ToDateString6("");
            ProzentA2063[] feldProzent = {
                new ProzentA2063(actEntry.GetUrProzent(1)),
                new ProzentA2063(actEntry.GetUrProzent(2))
            };
            if (!dictPreisumrechnung.TryGetValue(key, out PPA2063 actPPG)) {
                actPPG = new PPA2063 {
                    nr = ++count,
                    beginndatum = Helper.FromAvaDate(actEntry.StartDate),
                    leistungsteile = new List<PPA2063.Leistungsteil>()
                };
                dictPreisumrechnung.Add(key, actPPG);
            }
            actPPG.leistungsteile.Add(new PPA2063.Leistungsteil { nr = actEntry.ReferenceLt.Number, up = feldProzent });
        }
        return dictPreisumrechnung.Values.ToList();
    }

    /// <summary>
    /// Static, and reads only its two arguments. Bearbeitungsstand is set only for a valid date.
    /// Angebotsfrist or Preisbasis is set depending on Angebotsbezug, never both.
    /// </summary>
    public static LvKenndatenA2063 FromLvKenndaten(AbreKenndaten lvk, ExportParams ep) {
        LvKenndatenA2063 kenndatenLvA2063 = new LvKenndatenA2063 {
            Type = LvTypeA2063.Abrechnung,
            LvCode = lvk.LvCode,
            Lvbezeichnung = lvk.AuftragsKenndaten.LvBezeichnung
        };
        if (lvk.AuftragsKenndaten.BearbeitungsstandDate.IsValid()) kenndatenLvA2063.Bearbeitungsstand = Helper.FromAvaDate(lvk.AuftragsKenndaten.BearbeitungsstandDate);
        kenndatenLvA2063.Vorhaben = lvk.Vorhaben;
        kenndatenLvA2063.Wkz = ep.Currency;
        kenndatenLvA2063.Auftraggeber = Helper.FromKontakt(lvk.AuftraggeberFirma, lvk.AuftraggeberPerson);
        kenndatenLvA2063.Vergebendestelle = Helper.FromKontakt(lvk.VergebendeStelleFirma, lvk.VergebendeStellePerson);
        kenndatenLvA2063.LvErsteller = Helper.FromKontakt(lvk.LvErstellerFirma, lvk.LvErstellerPerson);
        kenndatenLvA2063.BieterAuftragnehmer = Helper.FromKontakt(lvk.AuftragnehmerFirma, lvk.AuftragnehmerPerson);
        if (lvk.Angebotsbezug == LvAngebotsbezug.Angebotsfrist)
            kenndatenLvA2063.Angebotsfrist = Helper.FromAvaDateTime(lvk.AngebotsfristDate);
        else
            kenndatenLvA2063.Preisbasis = Helper.FromAvaDate(lvk.PreisbasisDate);
        kenndatenLvA2063.Preisanteilmodell = new PreisanteilModellA2063();
        // KeinePreisanteile gives one share, and ZweiPreisanteile gives two shares named by the
        // first two entries of PreisanteilNames. Any other mode leaves the model as created.
        if (ep.Preisanteile == PreisanteileMode.KeinePreisanteile) kenndatenLvA2063.Preisanteilmodell.AnzahlPreisanteil = 1;
        else if (ep.Preisanteile == PreisanteileMode.ZweiPreisanteile) {
            kenndatenLvA2063.Preisanteilmodell.AnzahlPreisanteil = 2;
            kenndatenLvA2063.Preisanteilmodell.Bezeichnung[0] = ep.PreisanteilNames[0];
            kenndatenLvA2063.Preisanteilmodell.Bezeichnung[1] = ep.PreisanteilNames[1];
        }
        kenndatenLvA2063.Auftragcode = lvk.AuftragCode;
        return kenndatenLvA2063;
    }

    /// <summary>
    /// Each pair becomes one from-to interval. An empty list gives null rather than an empty list.
    /// </summary>
    private static List<TeilschlussRechnungA2063.AkzIntervall> FromAkzPairs(List<Tuple<string, string>> akzPairs) {
        List<TeilschlussRechnungA2063.AkzIntervall> intervalleAkz = new List<TeilschlussRechnungA2063.AkzIntervall>();
        foreach (Tuple<string, string> actPair in akzPairs) {
            intervalleAkz.Add(new TeilschlussRechnungA2063.AkzIntervall {
                von = new AkzNummer(actPair.Item1),
                bis = new AkzNummer(actPair.Item2)
            });
        }
        return intervalleAkz.Count > 0 ? intervalleAkz : null;
    }

    /// <summary>
    /// Both ends are resolved as position indexes against lvm within the selected Leistungsbuch,
    /// with problems reported to _avaError. They are then numbered for the free or the grouped
    /// structure. An empty input gives null.
    /// </summary>
    private List<TeilschlussRechnungA2063.LvPosIntervall> FormPosIndexPairs(ILvManagement lvm, List<Tuple<string, string>> posIndexPairs) {
        List<TeilschlussRechnungA2063.LvPosIntervall> intervallePos = new List<TeilschlussRechnungA2063.LvPosIntervall>();
        foreach (Tuple<string, string> actPair in posIndexPairs) {
            PositionsIndexClass posVon = new PositionsIndexClass(lvm, actPair.Item1, _avaError, false, _abreData.SelectedLb);
            PositionsIndexClass posBis = new PositionsIndexClass(lvm, actPair.Item2, _avaError, false, _abreData.SelectedLb);
            intervallePos.Add(new TeilschlussRechnungA2063.LvPosIntervall {
                von = Helper.ToLvPosNummer(posVon, _exportParams.A2063FreeStructure),
                bis = Helper.ToLvPosNummer(posBis, _exportParams.A2063FreeStructure)
            });
        }
        return intervallePos.Count > 0 ? intervallePos : null;
    }

    /// <summary>
    /// Period strings are parsed into LeistungsZeitraum and reduced to year and month. An empty
    /// input list gives null.
    /// </summary>
    private static List<TeilschlussRechnungA2063.LeistungszeitraumIntervall> FromLzPairs(List<Tuple<string, string>> lzPairs) {
        List<TeilschlussRechnungA2063.LeistungszeitraumIntervall> intervalleLz = new List<TeilschlussRechnungA2063.LeistungszeitraumIntervall>();
        foreach (Tuple<string, string> actPair in lzPairs) {
            LeistungsZeitraum lzVon = new LeistungsZeitraum(actPair.Item1);
            LeistungsZeitraum lzBis = new LeistungsZeitraum(actPair.Item2);
            intervalleLz.Add(new TeilschlussRechnungA2063.LeistungszeitraumIntervall {
                von = new LeistungszeitraumA2063 {
                    Jahr = (short)lzVon.Year,
                    Monat = (short)lzVon.Month
                },
                bis = new LeistungszeitraumA2063 {
                    Jahr = (short)lzBis.Year,
                    Monat = (short)lzBis.Month
                }
            });
        }
        return intervalleLz.Count > 0 ? intervalleLz : null;
    }
}
