/*
 * Receives the section callbacks of an A2063 reader and maps each section into the project model:
 * file metadata, LV key data, global and per-position quantity calculations, positions with prices
 * and gaps, totals, variants, assignment characters, graphics, parameter lists and parameter
 * values. Several callbacks share state. OnKenndaten sets the price-share mode that
 * OnLeistungsteil and SetPositionsPreis read. OnGrafiken stores the graphics that later text and
 * quantity conversions receive. OnPosition sets _ip.CurrentLb, which the sum callbacks reuse.
 * Global parameter values are collected in _varColGlobal and reach the project only when
 * TransferGlobalVariablesToProject is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using static LanbeVio.FileOperations.Dtr.A2063.Def.Import.OnLv;
using static LanbeVio.FileOperations.Dtr.A2063.Def.RechnungsInhaltA2063;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using SydanixLicense = LanbeVio.Licensing.AccessControlClass.LizenzMode;

namespace LanbeVio.FileOperations.Dtr.A2063
{
  /// <summary>
  /// Import target for a complete LV. Each On... method is called once per section and writes
  /// straight into the shared project, project config and import parameters.
  /// </summary>
  public class A2063FullLvImport : IImportLv
  {
    private readonly LvProjectData _project;
    private readonly ProjectConfig _prjConfig;
    private readonly AvaError _ae;
    private readonly ImportParams _ip;
    private readonly VariableCollection _varColGlobal;
    /// <summary>
    /// Stays null until OnGrafiken runs. Any conversion called before that receives null instead of
    /// the graphics dictionary.
    /// </summary>
    private SortedDictionary<string, GrafikElementA2063> _dictGrafik;
    /// <summary>
    /// Counts imported positions so that progress is reported only on every fifth one.
    /// </summary>
    private int _intPosCount;
    private readonly LvImportHelper _lvImportHelper;
    private readonly A2063ReservedVariables.Vorlauf _variablenVorlauf;
    private readonly List<ExportInfoItem> _exportMap;
    /// <summary>
    /// Keyed by the previous position number without dots. Positions that share a number end up in
    /// one list, which PrepareFreeStructureMapping rejects as ambiguous.
    /// </summary>
    private readonly Dictionary<string, List<Position>> _previousPositionsByNumber;

    public A2063FullLvImport(DataControl dc, LvProjectData project, ProjectConfig prjConfig, ImportParams ip, AvaError ae)
    {
      _project = project;
      _prjConfig = prjConfig;
      _ip = ip;
      _ae = ae;

      _intPosCount = 0;

      _dictGrafik = null;
      _varColGlobal = new VariableCollection();

      // Map from .A2063 is to .Ava object model during import and set _project
      _lvImportHelper = new LvImportHelper(dc, _project, _ip, _ae);
      // Falls back to a default Vorlauf when the import parameters supply none.
      _variablenVorlauf = _ip.A2063VariablenVorlauf ?? new A2063ReservedVariables.Vorlauf();

      _exportMap = ip.ExportMap.ToList(); // work on a copy

      // Filled only for a bidder import without an LV import. Otherwise the dictionary is empty,
      // and PrepareFreeStructureMapping returns at once.
      _previousPositionsByNumber = ip.ImportBieter && !ip.ImportLv
        ? ip.PreviousPositions.GroupBy(p => p.PrintPosNumberWithoutDots()).ToDictionary(g => g.Key, g => g.ToList())
        : new();
    }

    public static void OnInit()
    {
      
    }

    /// <summary>
    /// Throws when the file was written by a non-commercial program but the current license is
    /// Full, which aborts the import. The check compares with true, so a null result does not
    /// throw.
    /// </summary>
    public void OnMetadaten(MetadatenA2063 md)
    {
      _project.MetaDaten = Helper.ToFileMetadaten(md);
      
      if (Helper.IsByNonCommercialLicense(_project.MetaDaten.ProgramSystem) == true && _ip.License == SydanixLicense.Full)
      {
        throw new InvalidOperationException("Datenträger wurde mit einer nicht-kommerziellen Version von Sydanix-AVA erstellt und kann nicht in die Vollversion eingelesen werden, kontaktieren Sie den Kundendienst!");
      }      
    }

    /// <summary>
    /// Reserved variables are applied to the calculation text first, and their messages are
    /// reported. The converted result is then stored under the empty-string key of MbCol, creating
    /// the dictionary if needed. A second call overwrites that entry.
    /// </summary>
    public void OnGlobaleHilfsberechnung(MbA2063Hilfsberechnung hb)
    {
      if(hb == null) return;
      var messages = new List<A2063ReservedVariables.Meldung>();
      _variablenVorlauf.Apply("Globale Hilfsberechnung", hb.Berechnung, messages);
      messages.ForEach(m => m.Report(_ae));
      _project.MbCol ??= new Dictionary<string, Mengenberechnung>();
      _project.MbCol[""] = Helper.FromHilfsberechnungA2063(hb, _dictGrafik, new List<string>(), _ae);
    }

    /// <summary>
    /// Copies LV key data into the project and contacts into the key data, and writes currency and
    /// price-share settings into the shared project config.
    /// </summary>
    public void OnKenndaten(LvKenndatenA2063 kd)
    {
      _project.LvType = LvTypeHelper.LvTypeFromA2063LvType(kd.Type);
      var kenndaten = _project.Kenndaten;
      var prjConfig = _prjConfig;
      kenndaten.LvCode = kd.LvCode;
      kenndaten.LvBezeichnung = kd.Lvbezeichnung;
      kenndaten.BearbeitungsstandDate = Helper.ToAvaDateTime(kd.Bearbeitungsstand);
      kenndaten.Vorhaben = kd.Vorhaben;
      prjConfig.Currency = kd.Wkz;
            
      var tupleAg = Helper.ToKontakt(kd.Auftraggeber);
      kenndaten.AuftraggeberFirma = tupleAg.Item1;
      kenndaten.AuftraggeberPerson = tupleAg.Item2;
      var tupleVS = Helper.ToKontakt(kd.Vergebendestelle);
      kenndaten.VergebendeStelleFirma = tupleVS.Item1;
      kenndaten.VergebendeStellePerson = tupleVS.Item2;
      var tupleLe = Helper.ToKontakt(kd.LvErsteller);
      kenndaten.LvErstellerFirma = tupleLe.Item1;
      kenndaten.LvErstellerPerson = tupleLe.Item2;
      var tupleBa = Helper.ToKontakt(kd.BieterAuftragnehmer);
      _project.LocalBieter.Company = tupleBa.Item1;
      _project.LocalBieter.Person = tupleBa.Item2;

      kenndaten.PreisbasisDate = Helper.ToAvaDateTime(kd.Preisbasis);
      kenndaten.AngebotsfristDate = Helper.ToAvaDateTime(kd.Angebotsfrist);
      // An empty Preisbasis date means the offer refers to the Angebotsfrist; any other date means
      // it refers to the Preisbasis.
      kenndaten.Angebotsbezug = DatumA2063.IsEmpty(kd.Preisbasis) ? LvAngebotsbezug.Angebotsfrist : LvAngebotsbezug.Preisbasis;
      
      // A count of 0 disables price shares, and any other count yields exactly two. Names come
      // from the file unless the first one is empty; in that case both default A2063 names are
      // used. The second name is copied even if it is empty.
      if (kd.Preisanteilmodell.AnzahlPreisanteil == 0) prjConfig.Preisanteile = DataTypes.Preis.PreisanteileMode.KeinePreisanteile;
      else
      {
        prjConfig.Preisanteile = DataTypes.Preis.PreisanteileMode.ZweiPreisanteile;
        if(string.IsNullOrEmpty(kd.Preisanteilmodell.Bezeichnung[0]))
        {
          prjConfig.PreisanteilNames[0] = A2063Names.A2063Preisanteil1;
          prjConfig.PreisanteilNames[1] = A2063Names.A2063Preisanteil2;
        }
        else
        {
          prjConfig.PreisanteilNames[0] = kd.Preisanteilmodell.Bezeichnung[0];
          prjConfig.PreisanteilNames[1] = kd.Preisanteilmodell.Bezeichnung[1];
        }
      }

      kenndaten.Bieternummer = kd.Bieternummer;
      kenndaten.AuftragCode = kd.Auftragcode;
      kenndaten.ZusatzangebotsNumber = kd.Zusatzangebotsnummer;
      _ip.ZusatzauftragsInfoCol.KenndatenList = Helper.ToZusatzauftragList(kd.ZaList);
    }

    /// <summary>
    /// Only reports the structure kind as a progress message at value 10. GldFg and any unlisted
    /// value are both reported as free structure.
    /// </summary>
    public void OnGliederung(LvGliederungA2063 gld)
    {
      switch (gld)
      {
        case LvGliederungA2063.GldHg: _ae.Report(10, "HG Gliederung"); break;
        case LvGliederungA2063.GldOg: _ae.Report(10, "OG Gliederung"); break;
        case LvGliederungA2063.GldLg: _ae.Report(10, "LG Gliederung"); break;
        case LvGliederungA2063.GldFg: 
        default: _ae.Report(10, "Freie Gliederung"); break;
      }
    }

    public void OnLbKenndaten(LvPosNummerA2063 og, LbKenndaten lb, LbKenndaten elb, LvPositionA2063 pos, PreisErstellungsVerfahrenA2063 pv)
    {
      
    }

    /// <summary>
    /// Handles one position per call. It checks for cancellation, resolves the LB, maps free
    /// numbers, and converts the text. It compares the text with the LB and records
    /// project-specific texts, then builds the LeistungsPosition and adds it unless its index
    /// already exists.
    /// </summary>
    public void OnPosition(int progress, LvPositionA2063 pos, PositionslueckenList listLuecken)
    {
      _ae.Ct.ThrowIfCancellationRequested();
      
      // The LB is looked up by HG and OG. When no map entry exists, CurrentLb is null and every
      // LB-dependent step below is skipped. CurrentLb stays in _ip after the call, so the
      // following sum callbacks use it.
      var lbIndex = ImportParams.LbMapEntry.GetIndex(pos.Nummer.Hg, pos.Nummer.Og);

      _ip.CurrentLb =  _ip.LbMap.Contains(lbIndex) ? _ip.LbMap[lbIndex].LbTarget : null;

      if (_ip.CurrentLb != null)
      {
        // Local LBs are registered with the project and all others with the global dictionary,
        // each only once.
        if (_ip.CurrentLb.IsLocalLb())
        {
          if (!_project.LocalLBs.Contains(_ip.CurrentLb)) _project.LocalLBs.Add(_ip.CurrentLb);
        }
        else if (!Globals.LbDictionary.Contains(_ip.CurrentLb))
        {
          Globals.LbDictionary.Add(_ip.CurrentLb);
        }
      }

      // Runs before the text and index conversions, so any mapping entry it adds is already in the
      // _exportMap they receive.
      PrepareFreeStructureMapping(pos);

      var pos2 = Helper.ToPositionstext(pos, _ip.CurrentLb, _dictGrafik, _exportMap, _ae);
      var contentKurztextluecke = "";
      List<string> listChangedParIndex = null;
      int contentIdAlternative = 0;

      // HG and OG entries, and positions without a mapped LB, skip the LB text comparison and the
      // additional-text handling.
      if (pos.Typ != PositionsTypA2063.TypOg && pos.Typ != PositionsTypA2063.TypHg && _ip.CurrentLb != null)
      {
        if (!_ip.CurrentLb.IsFreiFormuliert())
        {
          // May replace pos2 through ref. It also returns the short-text gap content and the
          // changed parameter indices that are applied later.
          _lvImportHelper.ComparePositionstextToExistingLb(ref pos2, pos.Nummer.Mfv.ToString(), out contentKurztextluecke,
            out listChangedParIndex, Helper.ToPosIndex(pos, _project, _ip.CurrentLb, _exportMap, _ae), _ip.InsertInProject || _ip.InsertBieterToSpiegel, _ip.ImportLv, true);
        }

        // Texts marked as project additions, and texts from local or freely formulated LBs, are
        // kept in Zusatzpositionen. Only the first text per TextIndex is added.
        if (pos2.Herkunft == PosHerkunft.Projektzusatz || _ip.CurrentLb.IsLocalLb() || _ip.CurrentLb.IsFreiFormuliert())
        {
          if (!_project.Zusatzpositionen.Contains(pos2.TextIndex))
            _project.Zusatzpositionen.Add(pos2);

          // für alternativ Nachträge
          contentIdAlternative = _project.Zusatzpositionen[pos2.TextIndex].IsPositionstextEqual(pos2, false);
          // -1 means no stored variant equals this text, so the content is added as an alternative
          // and its id is used. Positions outside this branch keep ContentId 0.
          if (contentIdAlternative == -1)
            contentIdAlternative = _project.Zusatzpositionen[pos2.TextIndex].AddAlternativeText(pos2.GetContentObject(0));
        }             
      }

      var lpNew = new LeistungsPosition(Helper.ToPosIndex(pos, _project, _ip.CurrentLb, _exportMap, _ae))
      {
        Stichwort = pos2.GetKurztext(0, ""),
        ContentId = contentIdAlternative,
        Notiz = (LargeString) (string)pos.Notiz
      };
      // Order matters. SetLeistungsposition fills lp.Variables, which SetPositionsLuecken searches
      // for parameter list ids under schema E20150715.
      SetLeistungsposition(lpNew, pos);
      SetPositionsLuecken(lpNew, pos, listLuecken, contentKurztextluecke);
      SetZusatzauftragsInfo(lpNew, pos);

      // Parameter changes found by the LB comparison are applied after the gaps have been set from
      // the file.
      if (listChangedParIndex != null)
      {
        lpNew.UpdatePositionslueckenByList(pos2, listChangedParIndex);
      }

      // neue Position wird erst dem Projekt hinzugefügt, wenn alle Informationen in glp eingetragen wurden => Event-Handler !!!
      if (!_project.Positions.Contains(lpNew.PosIndex))
        _project.Positions.Add(lpNew);
      
      _intPosCount++;
      // For example, positions 5, 10 and 15 report progress, while the positions between them do
      // not.
      if (_intPosCount % 5 == 0)
      {
        // Zeitersparnis durch nicht so häufig aufrufen der Progress-Bar
        _ae.Report(progress, "Leistungsposition " + lpNew.PrintPosNumber(false, "Z") + " wird gelesen ..." );
      }
    }

    /// <summary>
    /// For a bidder import, links a position with a free number to the single previous project
    /// position with the same number by adding an export-map entry from the old index to the
    /// imported index.
    /// </summary>
    private void PrepareFreeStructureMapping(LvPositionA2063 pos)
    {
      if (string.IsNullOrEmpty(pos.Nummer.Frei) || _previousPositionsByNumber.Count == 0)
        return;

      // The index is built with an empty export map, so existing mappings cannot change it. An
      // index that is already mapped for A2063 is left alone.
      var importedIndex = Helper.ToPosIndex(pos, _project, _ip.CurrentLb, new List<ExportInfoItem>(), _ae);
      if (_exportMap.Any(p => p.UsedNorm == Norm.A2063 && p.PiNew.TextIndex == importedIndex.TextIndex))
        return;

      // Dots and spaces are removed before lookup, so "01.02 003" becomes "01020003".
      var normalizedNumber = pos.Nummer.Frei.Replace(".", "").Replace(" ", "");
      if (!_previousPositionsByNumber.TryGetValue(normalizedNumber, out var matches))
        return;

      // More than one match is reported as a fatal error, and no mapping is added.
      if (matches.Count != 1)
      {
        _ae.OnError("Bieter einlesen", ErrorType.Fatal, "Position {0} ist im Projekt nicht eindeutig und kann nicht zugeordnet werden.", pos.Nummer.Frei);
        return;
      }

      _exportMap.Add(new ExportInfoItem(new PositionsIndexClass(matches[0]), importedIndex));
    }

    /// <summary>
    /// Schema E20210301 reads the info from Hist and other schemas read it from Zai. An empty info
    /// is stored only for schemas up to E20150715. An existing entry with the same index is
    /// replaced.
    /// </summary>
    private void SetZusatzauftragsInfo(LeistungsPosition lpNew, LvPositionA2063 pos)
    {
      var zI = _ip.A2063Schema == Def.Schema.Version.E20210301 ? 
        Helper.ToZusatzauftragInfo(lpNew, pos.Hist) : 
        Helper.ToZusatzauftragInfo(lpNew, pos.Zai);
      if (zI != null)
      {
        if (!zI.IsEmpty() || _ip.A2063Schema <= Def.Schema.Version.E20150715)
        {
          if (!_ip.ZusatzauftragsInfoCol.Contains(zI))
            _ip.ZusatzauftragsInfoCol.Add(zI);
          else _ip.ZusatzauftragsInfoCol[zI.Index] = zI;
        }
      }
    }
    
    public void OnVariante(List<VarianteA2063> listVar)
    {
      if(listVar == null) return;

      _project.Varianten = Helper.ToVarCol(listVar);
    }

    public void OnTeilangebot(List<TeilAngebotA2063> listTa)
    {
      
    }

    /// <summary>
    /// The assignment replaces the whole collection, so characters added by SetPositionsZz before
    /// this call are lost.
    /// </summary>
    public void OnZzTabelle(List<ZzGruppeA2063> listZz)
    {
      if(listZz == null) return;

      _project.Zuordnungszeichen = Helper.ToZzCol(listZz);
    }

    /// <summary>
    /// All five sum callbacks hand the sum to SetSummeNachlass. They pass null for the whole LV, or
    /// the group entry for HG, OG, LG and ULG. Each uses the CurrentLb left by the last position.
    /// </summary>
    public void OnLvSumme(GruppenSummeTypeA2063 summe) => Helper.SetSummeNachlass(_project, _ip.CurrentLb, summe, null, _exportMap, _ae);

    public void OnHgSumme(LvPositionA2063 hg, GruppenSummeTypeA2063 summe) => Helper.SetSummeNachlass(_project, _ip.CurrentLb, summe, hg, _exportMap, _ae);

    public void OnOgSumme(LvPositionA2063 og, GruppenSummeTypeA2063 summe) => Helper.SetSummeNachlass(_project, _ip.CurrentLb, summe, og, _exportMap, _ae);

    public void OnLgSumme(LvPositionA2063 lg, GruppenSummeTypeA2063 summe) => Helper.SetSummeNachlass(_project, _ip.CurrentLb, summe, lg, _exportMap, _ae);

    public void OnUlgSumme(LvPositionA2063 ulg, GruppenSummeTypeA2063 summe) => Helper.SetSummeNachlass(_project, _ip.CurrentLb, summe, ulg, _exportMap, _ae);

    /// <summary>
    /// Writes the bidder's control sums. The totals with tax and with cash discount are both taken
    /// from Angebotspreis.
    /// </summary>
    public void OnGesamtPreis(TeilangebotsKennzeichenA2063 teilangebot, GesamtSummeA2063 summe)
    {
      if (summe == null) return;

      var kontrollpreisCollection = _project.LocalBieter.Kontrollsummen;

      kontrollpreisCollection.UpdateValue(Kontrollpreis.SumType.TotalSumWithOutDiscount, null, null, (decimal)summe.SummeLv);
      kontrollpreisCollection.UpdateValue(Kontrollpreis.SumType.TotalSumWithDiscount, null, null, (decimal)summe.SummeGesamt);
      kontrollpreisCollection.UpdateValue(Kontrollpreis.SumType.TotalSumWithTax, null, null, (decimal)summe.Angebotspreis);
      kontrollpreisCollection.UpdateValue(Kontrollpreis.SumType.TotalSumWithSkonto, null, null, (decimal)summe.Angebotspreis);

      decimal gesamtUst;
      gesamtUst = 0;

      if (summe.UstBetrag != null)
      {
        foreach (var ust in summe.UstBetrag)
        {
          gesamtUst += (decimal)ust;
        }
      }

      // When the file gives no tax amounts, or they add up to zero, tax is derived from the
      // difference. For example, 119 minus 100 gives 19.
      if (gesamtUst == 0)
      {
        gesamtUst = (decimal)summe.Angebotspreis - (decimal)summe.SummeGesamt;
      }

      kontrollpreisCollection.UpdateValue(Kontrollpreis.SumType.TotalTax, null, null, gesamtUst);

      // Tax rates are registered only when more than one tax code is present and the code and rate
      // arrays have the same length. Missing rates are added to the project's taxes.
      if (summe is { Ustkz.Length: > 1 } && summe.Ustkz.Length == summe.Ustsatz.Length)
      {
        var buchungsStellen = new List<UstAnteil>();
        
        for (var ii = 0; ii < summe.Ustkz.Length; ii++)
        {
          buchungsStellen.Add(new UstAnteil { ustkz = summe.Ustkz[ii], ustsatz = summe.Ustsatz[ii] });
        }

        Helper.AddMissingTaxes(buchungsStellen, _prjConfig.Taxes, new ParamsUiMain(), _ae);
      }
    }

    public void OnZugelasseneNachlaesse(ZugelasseneNachlaesseA2063 zn)
    {
      _project.Kenndaten.AllowedDiscounts = Helper.ToAllowedNachlaesse(zn);
    }

    public void OnAkz(List<AkzElementA2063> listAkz)
    {
      // A null or empty list keeps any existing AkzCol.
      if(listAkz == null || listAkz.Count <= 0) return;

      _project.AkzCol = Helper.ToAkzCollection(listAkz, _lvImportHelper.GetValidator(), _ae);
    }

    public void OnLeistungsteil(List<LeistungsteilA2063> listLt)
    {
      if(listLt == null) return;

      // Reads the price-share mode, so OnKenndaten must run first.
      _project.Leistungsteile = Helper.ToLeistungsteilCollection(listLt, _prjConfig.Preisanteile);
    }

    public void OnGrafiken(SortedDictionary<string, GrafikElementA2063> dictGrafik)
    {
      // Stored for the conversions in later callbacks, and the graphics are written to the working
      // graphics folder.
      _dictGrafik = dictGrafik;
      Helper.OnGrafiken(dictGrafik, Globals.PathWorkGrafik);
    }

    public void OnKwParameterListe(List<Pl_Parameterliste> listSp)
    {
      if(listSp == null) return;

      // in ext. ParameterList übertragen und Höchste Version GS's in _project.LocalParameterList[] ablegen
      ParameterListCol pcolLvGs = Helper.PlParameterlisteCollectionToParListCol(listSp);
      if (pcolLvGs == null) return;
      // Only the highest Version of each list Index is kept. If version 2 exists, an incoming
      // version 3 replaces it, while version 2 or version 1 is ignored.
      for (var ii = 0; ii < pcolLvGs.Count; ii++)
      {
        ParameterList plGs = pcolLvGs[ii];
        if (_project.LocalParameterLists.Contains(plGs.Index))
        {
          ParameterList plMax = _project.LocalParameterLists[plGs.Index];
          if (plGs.Version > plMax.Version) _project.LocalParameterLists[plGs.Index] = plGs;
        }
        else _project.LocalParameterLists.Add(plGs);
      }
    }

    public void OnKwKennwerte(List<Pl_Parameterwert> listKw)
    {
      // Global values use a null position and are collected in _varColGlobal, not in the project.
      Helper.PlParameterwertListToVariablenCollection(_project, null, _varColGlobal, listKw);
    }

    /// <summary>
    /// New variables are added. For existing ones the value is overwritten, while the note is
    /// overwritten only when the imported one is not null.
    /// </summary>
    public void TransferGlobalVariablesToProject()
    {
      if(_varColGlobal.Count == 0) return;

      foreach (var varGlobal in _varColGlobal)
      {
        if (!_project.Variables.Contains(varGlobal.Index))
        {
          _project.Variables.Add(varGlobal);
        }
        else
        {
          _project.Variables[varGlobal.Index].Value = varGlobal.Value;
          if (varGlobal.Anmerkung != null) _project.Variables[varGlobal.Index].Anmerkung = varGlobal.Anmerkung;
        }
      }
    }

    public void OnZusatzangebot(List<ZusatzAngebotA2063>za)
    {
      // if even one zusatzangebotslvnummer is present, use it
      _project.Kenndaten.ZusatzangebotsNumber = (short)(za?.FirstOrDefault()?.zusatzangebotslvnummer ?? 0);
    }

    /// <summary>
    /// Sets assignment character, flags, price, quantity and position variables, in that order.
    /// </summary>
    private void SetLeistungsposition(LeistungsPosition lp, LvPositionA2063 pos)
    {
      SetPositionsZz(lp, pos.Pzzv);
      lp.IsWesentlichePosition = pos.FlagWesentlich;
      lp.IsGarantiePosition = pos.FlagGarantierteAngebotsumme;
      lp.Leistungsteil = pos.Leistungsteil.ToString();
      SetPositionsPreis(lp, pos);
      SetMenge(lp, pos);
      Helper.PlParameterwertListToVariablenCollection(_project, lp, lp.Variables, pos.ListKw);
    }

    private void SetPositionsZz(LeistungsPosition lp, PzzvA2063 posZzVar)
    {
      lp.Zuordnungszeichen = (string)posZzVar.Zz;
      // NormalPosVar sets variant "0". WahlPos sets the variant number and the Wahlposition type.
      // EventualPos sets only the type, and every other kind leaves both unchanged.
      switch (posZzVar.Art)
      {
        case PositionsArtA2063.NormalPosVar: lp.Variante = "0"; break;
        case PositionsArtA2063.WahlPos:
          lp.Variante = ((byte)posZzVar.Variante).ToString();
          lp.Art = DataTypes.Pos.Enums.PosArt.Wahlposition;
          break;
        case PositionsArtA2063.EventualPos: lp.Art = DataTypes.Pos.Enums.PosArt.Eventualposition; break;
      } 

      // Characters not yet in the project table are added to it.
      if (!string.IsNullOrEmpty(lp.Zuordnungszeichen) && _project.Zuordnungszeichen.All(zz => zz.Zeichen != lp.Zuordnungszeichen))
      {
        var newZz = new DataTypes.Pos.Attributes.ZuordnungsZeichen { Zeichen = lp.Zuordnungszeichen };
        _project.Zuordnungszeichen.Add(newZz);
      }
    }

    private void SetPositionsPreis(LeistungsPosition lp, LvPositionA2063 pos)
    {
      if (pos.Pa == null) return;

      // Only one price is kept per position index, and the first one imported wins.
      if(_project.LocalBieter.ProjectPreise.Contains(lp.PosIndex)) return;
      
      if (UstKennzeichenA2063.IsEmpty(pos.Pa.UstKennzeichen) == false)
      {
        // An unknown tax code only produces a warning and leaves TaxId unchanged.
        if (!_prjConfig.Taxes.Contains(((short)pos.Pa.UstKennzeichen).ToString()))
        {
          _ae.OnError(lp.PrintPrefix(false, "Z"), ErrorType.Warning, "Unbekannter USt-Satz {0}", ((short)pos.Pa.UstKennzeichen).ToString());
        }
        else
        {
          lp.TaxId = (short)pos.Pa.UstKennzeichen;
        }
      }

      var preis = new PositionPreis(lp);
      // With price shares, both shares are taken from the file. Otherwise only the total becomes
      // share 1.
      if (_prjConfig.Preisanteile != PreisanteileMode.KeinePreisanteile)
      {
        preis.SetPreisanteil(1, (decimal)pos.Pa.Preis.Preis[0]);
        preis.SetPreisanteil(2, (decimal)pos.Pa.Preis.Preis[1]);
        preis.Mode = PreisanteileMode.ZweiPreisanteile;
      }
      else
      {
        preis.SetPreisanteil(1, (decimal)pos.Pa.Preis.Gesamt);
        preis.Mode = PreisanteileMode.KeinePreisanteile;
      }

      _project.LocalBieter.ProjectPreise.Add(preis);
    }

    private void SetMenge(LeistungsPosition lp, LvPositionA2063 pos)
    {
      // Without a unit, neither unit nor quantity is set.
      if(string.IsNullOrEmpty((string)pos.Eh)) return;
      lp.Einheit = new DataTypes.Pos.Attributes.EinheitClass((string)pos.Eh);
      lp.Menge = new DataTypes.Pos.Menge.MengeClass();
      // Mengenberechnung angeben
      if (pos.Bm != null)
      {
        // global mengenberechnung anlegen
        if (_project.MbCol == null) _project.InitMengenberechnung(null);

        var messages = new List<A2063ReservedVariables.Meldung>();
        // Messages from all items are collected first and reported after the loop.
        foreach (BmItem bmItem in pos.Bm.Items)
        {
          _variablenVorlauf.Apply(lp.PrintPrefix(false, "Z"), bmItem.Mb.Berechnung, messages);
        }
        messages.ForEach(m => m.Report(_ae));
        _project.GetMb((ICalcGroup)null).InitFromPositionA2063(lp, pos.Bm, _dictGrafik, new List<string>());
        // The calculated part and the typed part together make up the LV quantity. For example,
        // LvMenge 12 with BmGesamt 10 gives a calculation of 10 and an input of 2.
        lp.Menge.SetMenge(DataTypes.Pos.Menge.MType.Mengenberechnung, pos.Bm.BmGesamt);
        lp.Menge.SetMenge(DataTypes.Pos.Menge.MType.Input, (decimal)pos.LvMenge - pos.Bm.BmGesamt);
      }
      else
      {
        lp.Menge.SetMenge(DataTypes.Pos.Menge.MType.Input, (decimal)pos.LvMenge);
      }
    }

    private void SetPositionsLuecken(LeistungsPosition lp, LvPositionA2063 pos, PositionslueckenList listLuecken, string contentKurztextluecke)
    {
      // Types up to Grundposition get no gaps.
      if (lp.Typ <= DataTypes.Pos.Enums.PosTyp.Grundposition) return;
      
      // The short-text gap content found by the LB comparison takes precedence over the gap in the
      // file's keyword.
      if (!string.IsNullOrEmpty(contentKurztextluecke))
      {
        lp.Stichwortluecke = contentKurztextluecke;
      }
      else if (pos.Stw.HasLuecke)
      {
        lp.Stichwortluecke = pos.Stw.Luecke;
      }

      if (listLuecken == null) { return; }

      var lluecken = new LueckenType.LueckenInitializer();

      // Numbers are assigned on the incoming list before bidder gaps are removed.
      foreach (var luecke in listLuecken)
      {
        luecke.Number = lluecken.TypeToNum(luecke.Typ);
      }

      lp.Positionsluecken = _ip.RemoveBieterluecken ? LogicProject.RemoveBieterLuecken(listLuecken) : listLuecken;

      // Only for schema E20150715, each gap with a parameter Kennung takes the list id from the
      // position variable whose parameter definition has the same Kennung.
      if (_ip.A2063Schema == Def.Schema.Version.E20150715)
      {
        foreach (Positionsluecke luecke in lp.Positionsluecken)
        {
          if (!string.IsNullOrEmpty(luecke.ParKennung))
          {
            if (lp.Variables
              .FirstOrDefault(v => v is VariableItemPos vp && vp.GetParameterDef()?.Kennung == luecke.ParKennung)
              is VariableItemPos vp)
            {
              if (!string.IsNullOrEmpty(vp.GetParameterDef()?.ListId))
              {
                luecke.ParListe = vp.GetParameterDef().ListId;
              }
            }
          }
        }
      }
    }
  }
}
