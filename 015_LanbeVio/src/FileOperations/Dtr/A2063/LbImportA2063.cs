/*
 * Imports an A2063 data carrier into a Leistungsbuch, either as a new LB or as an addition
 * (Ergänzung) to one already loaded. Run loads the file through A2063Reader and hands this object
 * to Def.Import.OnLb, whose Onlb calls back the OnEnter/OnLeave and On… methods while it walks the
 * file. OnEnterLb sets up or checks the LB header, and every position callback goes through
 * AddPosition. OnGrafiken and OnSachgebietParameter keep state in _dictGrafik and
 * _lbParameterList, which later calls read. OnLeaveLb picks the parameter list and removes the
 * per-import graphics folder if nothing was written to it.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.FileOperations.Dtr.A2063.Def.Import;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using JetBrains.Annotations;

namespace LanbeVio.FileOperations.Dtr.A2063;

public class LbImportA2063 : LbImporter, Def.Import.OnLb.IImportLb
{
    private readonly string _grafikenPath;
    private int _progress;
    private int _intPosCount;
    private SortedDictionary<string, GrafikElementA2063>? _dictGrafik;
    private ParameterListCol? _lbParameterList;

    public LbImportA2063(DataControl dc, Leistungsbuch lb, ImportParamsLb ip, AvaError ae) : base(dc, lb, ip, ae)
    {
        _progress = 0;
        // Only a new LB gets its norm set; an addition leaves Lb.BasedOnNorm untouched.
        if (ip.IsNewLb)
        {
            lb.BasedOnNorm = DataTypes.Project.Enums.Norm.A2063;
        }
        // The "N" GUID format gives 32 hex digits without hyphens, so each instance gets its own
        // folder. It is not created here, and OnLeaveLb removes it only if it exists and holds no
        // files.
        _grafikenPath = Path.Combine(Globals.PathWork, $"ava-lb-import-{Guid.NewGuid():N}", "Grafik");
    }

    /// <summary>
    /// Returns 0 on success. An Init or Load failure, a false result from Onlb or Ae no longer
    /// reporting success all end in an exception instead of a non-zero return.
    /// </summary>
    public override int Run()
    {
        using var imAt = new A2063Reader(Ae);
        OnInit();

        var imatRes = imAt.Init();
        if (imatRes == 0)
        {
            imatRes = imAt.Load(Ip.FilePath);
        }

        if (imatRes == 0 && Ae.IsSuccessful())
        {
            var importLb = new Def.Import.OnLb(this, imAt);
            imatRes = importLb.Onlb() ? 0 : -1;
        }

        return imatRes == 0 && Ae.IsSuccessful() ? imatRes : throw new Exception("Fehler beim Laden des Datenträgerschemas!");
    }

    /// <summary>
    /// These three helpers pass the same prefix, message and args to both Ae.Report and Ae.OnError,
    /// with matching severity.
    /// </summary>
    private void OnFatal([NotNull] string prefix, [NotNull] string message, params object[] args)
    {
        Ae.Report(prefix, MsgTypeId.Fatal, message, args);
        Ae.OnError(prefix, ErrorType.Fatal, message, args);
    }

    private void OnError([NotNull] string prefix, [NotNull] string message, params object[] args)
    {
        Ae.Report(prefix, MsgTypeId.Error, message, args);
        Ae.OnError(prefix, ErrorType.Error, message, args);
    }

    private void OnWarning([NotNull] string? prefix, [NotNull] string message, params object[] args)
    {
        Ae.Report(prefix, MsgTypeId.Warning, message, args);
        Ae.OnError(prefix, ErrorType.Warning, message, args);
    }

    public void OnInit() => _dictGrafik = null;

    public void OnEnterLb(MetadatenA2063 md, LbKenndaten lb, LbKenndaten lbVor, LbKenndaten elb, LbKenndaten elbVor,
        LbPositionA2063 pos)
    {
        Ae.Report(2, "Leistungsbuch Kenndaten werden gelesen ...");

        // For a new LB the file's header data becomes the LB's own; the draft flag from the main
        // Kenndaten is kept in Ip.
        if (Ip.IsNewLb)
        {
            Lb.MetadatenLb = Helper.ToFileMetadaten(md);
            Lb.Kenndaten = Helper.ToLbKenndaten(lb, out var isEntwurf);
            Ip.IsEntwurf = isEntwurf;
            Lb.KenndatenLbPrecede = Helper.ToLbKenndaten(lbVor, out _);
            Lb.KenndatenErgaenzungsLb = Helper.ToLbKenndaten(elb, out _);
            // Addition data in a new import means an addition carrier is being read without its
            // base LB; the import goes on with a warning.
            if (!Lb.KenndatenErgaenzungsLb.IsEmpty())
            {
                OnWarning("LB-Kenndaten-Ergänzung", "Der vorliegende Datenträger scheint ein Ergänzungsdatenträger zu sein. Für den kompletten Datensatz muss das Grundleistungsbuch zuerst eingelesen werden!");
            }

            Lb.KenndatenErgaenzungsLbPrecede = Helper.ToLbKenndaten(elbVor, out _);
            Lb.LbBestimmungen = pos.Langtext ?? "";
            Lb.LbBestimmungenKommentar = pos.Kommentar ?? "";
            Lb.LbChangeLog = Helper.ToAenderungsKz(pos.Aenderung, Lb);
        }
        else
        {
            // For an addition, every mismatch is reported first; this check then aborts before any
            // addition data is written to Lb.
            CheckIfSuitableLbAddition(lb, elb);

            if (!Ae.IsSuccessful())
            {
                throw new Exception("Fehlerhafte LB-Zuordnung führt zum Abbruch!");
            }

            Lb.MetadatenErgaenzungsLb = Helper.ToFileMetadaten(md);
            Lb.KenndatenErgaenzungsLb = Helper.ToLbKenndaten(elb, out _);
            Lb.KenndatenErgaenzungsLbPrecede = Helper.ToLbKenndaten(elbVor, out _);

            // Loads the existing texts so AddPosition can find positions already present and
            // compare them.
            LbTexte = Dc.Ptm.LoadFullLeistungsbuch(Lb, Ae, false);
        }
    }

    public void OnLeaveLb()
    {
        try
        {
            if (_lbParameterList is not null && _lbParameterList.Count > 0)
            {
                foreach (var pl in _lbParameterList)
                {
                    if (pl.Kennung == Lb.Kenndaten.LbKennung)
                    {
                        Lb.ParameterList = pl;
                        break;
                    }
                }

                // The first list is used only when Lb still has no parameter list; a non-empty
                // list already on Lb is kept when no Kennung matches.
                if (Lb.ParameterList.IsEmpty() && _lbParameterList.Count > 0)
                {
                    // Keinen richtigen Parameterliste gefunden, schnapp die erste
                    Lb.ParameterList = _lbParameterList[0];
                    OnWarning("Parameterliste",
                        "Keine Parameterliste mit passender Kennung gefunden. Erste Parameterliste wird verwendet.");
                }
            }

            // GetFiles ignores subfolders, so a folder holding only subfolders makes the
            // non-recursive Delete throw, which the catch reports.
            if (Directory.Exists(_grafikenPath) && Directory.GetFiles(_grafikenPath).Length == 0)
            {
                Directory.Delete(_grafikenPath);
            }
        }
        catch (Exception e)
        {
            // Any exception here, including one in the parameter list step, is reported under the
            // graphics prefix and not rethrown.
            OnError("Grafik-Pfad", e.Message);
        }
    }

    public void OnEnterLg(LbPositionA2063 pos)
    {
        if (_progress + 2 <= 100)
        {
            _progress += 2;
        }

        _ = AddPosition(pos);
    }

    public void OnLeaveLg()
    {
    }

    public void OnEnterUlg(int progress, LbPositionA2063 pos)
    {
        Ae.Ct.ThrowIfCancellationRequested();

        _ = AddPosition(pos);
    }

    public void OnLeaveUlg()
    {
    }

    public void OnEnterGPos(LbPositionA2063 pos) => _ = AddPosition(pos);

    public void OnLeaveGPos()
    {
    }

    public void OnFPos(LbPositionA2063 pos) => _ = AddPosition(pos);

    public void OnPos(int progress, LbPositionA2063 pos)
    {
        var ptNew = AddPosition(pos);

        _intPosCount++;
        // Reports only every 20th position (the 20th, 40th, …); the count runs over all OnPos
        // calls of this instance.
        if (_intPosCount % 20 == 0)
        {
            Ae.Report(progress,
                "Position " + ptNew.PrintPosNumber(false, "Z", false) +
                " wird gelesen ...");
        }
    }

    public void OnGrafiken(SortedDictionary<string, GrafikElementA2063> dictGrafik)
    {
        // AddPosition uses this from now on; positions added earlier were converted with the
        // previous value, which is null after OnInit.
        _dictGrafik = dictGrafik;
        Helper.OnGrafiken(dictGrafik, _grafikenPath);
    }

    public void OnSachgebietParameter(List<Pl_Parameterliste>? listParameter, bool schemaOld)
    {
        // Null leaves any list from an earlier call in place.
        if (listParameter is null)
        {
            return;
        }

        _lbParameterList = Helper.PlParameterlisteCollectionToParListCol(listParameter);

        // Old schema: blank header fields of the first list are filled from the LB's current
        // Kenndaten. An empty Kennung thus becomes the LB's Kennung, which lets OnLeaveLb match
        // this list. Day 0 and Version 0 count as not set.
        if (schemaOld && _lbParameterList.Count > 0)
        {
            var plLb = _lbParameterList[0];

            if (string.IsNullOrEmpty(plLb.Kennung))
            {
                plLb.Kennung = Lb.Kenndaten.LbKennung;
            }

            if (string.IsNullOrEmpty(plLb.Bezeichnung))
            {
                plLb.Bezeichnung = Lb.Kenndaten.Bezeichnung;
            }

            if (plLb.HerausgeberFirma.IsEmpty())
            {
                plLb.HerausgeberFirma = new ContactInfoFirma(Lb.Kenndaten.HerausgeberFirma);
            }

            if (plLb.HerausgeberPerson.IsEmpty())
            {
                plLb.HerausgeberPerson = new ContactInfoPerson(Lb.Kenndaten.HerausgeberPerson);
            }

            if (plLb.VersionsDatum.Day == 0)
            {
                plLb.VersionsDatum = new AvaDateTime(Lb.Kenndaten.VersionsDatum);
            }

            if (plLb.Version == 0)
            {
                plLb.Version = Lb.Kenndaten.VersionsNummer;
            }
        }
    }

    /// <summary>
    /// Compares the file's Kenndaten with the loaded LB, using trimmed ordinal comparison for
    /// texts. Missing addition data and a differing name, Kennung or version number are fatal. A
    /// differing version date or an addition already on the LB only warns. No check returns early,
    /// so all mismatches are reported together.
    /// </summary>
    private void CheckIfSuitableLbAddition(LbKenndaten lb, LbKenndaten elb)
    {
        Leistungsbuch imLb = new(Dc.ConfigSys.PathTexts)
        {
            Kenndaten = Helper.ToLbKenndaten(lb, out _),
            KenndatenErgaenzungsLb = Helper.ToLbKenndaten(elb, out _)
        };

        if (imLb.KenndatenErgaenzungsLb.IsEmpty())
        {
            OnFatal("LB-Kenndaten-Ergänzung",
                "Der vorliegende Datenträger ist kein Ergänzungsleistungsbuch");
        }

        if (string.CompareOrdinal(imLb.Kenndaten.Bezeichnung.Trim(), Lb.Kenndaten.Bezeichnung.Trim()) != 0)
        {
            // {0} is the carrier's value, {1} the LB's value and {2} the LB number.
            OnFatal("LB-Kenndaten", "LB-Bezeichnung stimmt nicht überein (Dtr: {0} / LB {2} : {1})",
                imLb.Kenndaten.Bezeichnung, Lb.Kenndaten.Bezeichnung, Lb.Nummer);
        }

        if (string.CompareOrdinal(imLb.Kenndaten.LbKennung.Trim(), Lb.Kenndaten.LbKennung.Trim()) !=
            0)
        {
            OnFatal("LB-Kenndaten", "LB-Kennung stimmt nicht überein (Dtr: {0} / LB {2} : {1})",
                imLb.Kenndaten.LbKennung, Lb.Kenndaten.LbKennung, Lb.Nummer);
        }

        if (imLb.Kenndaten.VersionsNummer != Lb.Kenndaten.VersionsNummer)
        {
            OnFatal("LB-Kenndaten", "LB-Versionsnummer stimmt nicht überein (Dtr: {0} / LB {2} : {1})",
                imLb.Kenndaten.VersionsNummer, Lb.Kenndaten.VersionsNummer, Lb.Nummer);
        }

        if (DateTime.Compare(imLb.Kenndaten.VersionsDatum.ToDateTime(), Lb.Kenndaten.VersionsDatum.ToDateTime()) !=
            0)
        {
            OnWarning("LB-Kenndaten", "LB-Versionsdatum stimmt nicht überein (Dtr: {0} / LB {2} : {1})",
                imLb.Kenndaten.VersionsDatum.ToDateString8(), Lb.Kenndaten.VersionsDatum.ToDateString8(), Lb.Nummer);
        }

        if (!Lb.KenndatenErgaenzungsLb.IsEmpty())
        {
            OnWarning("LB-Kenndaten-Ergänzung",
                "Für den vorliegenden Datenträger scheint bereits eine Ergänzungsleistungsbuch eingelesen worden zu sein. Die Ergänzungsdaten werden nun mit diesem Datenträger überschrieben");
        }

        Ae.Ct.ThrowIfCancellationRequested();
    }

    private Positionstext AddPosition(LbPositionA2063 pos)
    {
        // The converted text is returned in every branch, even when it is not stored.
        var ptNew = Helper.ToPositionstext(pos, Lb, _dictGrafik, Ae);

        if (LbTexte.Contains(ptNew.TextIndex))
        {
            // shouldn't happen if we have a valid LG
            if (Ip.IsNewLb)
            {
                return ptNew;
            }

            var ptExisting = LbTexte[ptNew.TextIndex];
            // Any result other than -1 counts as equal, so the existing text stays without a
            // message.
            if (ptExisting.IsPositionstextEqual(ptNew, false, true) != -1)
            {
                return ptNew;
            }

            // For differing texts the existing one is kept; the differences are logged as a
            // warning plus XML detail.
            OnWarning(ptNew.PrintPrefix(false, "Z"),
                "Bereits in einer sich unterscheidenden Version im Leistungsbuch vorhanden!");
            Ae.OnErrorXml(ptNew.PrintPrefix(false, "Z"), ErrorType.Warning,
                LogicPos.PosTextEqualError(ptExisting, ptNew, Ae, true));
        }
        else
        {
            LbTexte.Add(ptNew);
        }

        return ptNew;
    }
}
