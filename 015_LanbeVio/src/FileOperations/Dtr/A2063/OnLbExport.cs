/*
 * Supplies an LB's data to Def.Export.OnLb, which writes it through A2063Writer; ExportLb wires
 * the two together. The Get… methods return converted header data, the LB-wide contract terms,
 * graphics and the parameter list on request. Positions come in collection order from one shared
 * enumerator: GetLg, GetULg and GetLbPosition each take the next text only if its Typ is not below
 * the requested type. Otherwise they return null and hold that text for the next call.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.Logics.Parser;
using Version = LanbeVio.FileOperations.Dtr.A2063.Def.Schema.Version;

namespace LanbeVio.FileOperations.Dtr.A2063;

public class OnLbExport : Def.Export.OnLb.IExportLb
{
    private readonly AvaError _ae;
    private readonly DataControl _dc;
    private readonly Leistungsbuch _lb;
    private readonly PositionstextCollection _lbTexte;
    /// <summary>
    /// Shared cursor over _lbTexte; _currentPt, _currentPosition and _currentPosUsed record where
    /// it stands.
    /// </summary>
    private readonly IEnumerator<Positionstext> _currentPosIt;
    private readonly Version _version;
    private Positionstext? _currentPt;
    private int _currentPosition;
    private bool _currentPosUsed;
    private readonly bool _isEntwurf;

    public OnLbExport(DataControl dc, Leistungsbuch lb, PositionstextCollection lbTexte, bool isEntwurf,
        Version version, AvaError ae)
    {
        _ae = ae;
        _dc = dc;
        _lb = lb;
        _lbTexte = lbTexte;
        _isEntwurf = isEntwurf;
        _currentPosIt = _lbTexte.GetEnumerator();
        // Marked as used so that the first GetPos call advances to the first text.
        _currentPosUsed = true;
        // A 1-based counter that SwitchToNextPosition compares with Count so the cursor never
        // moves past the end.
        _currentPosition = 1;
        _currentPosIt.Reset();
        _version = version;
        // Deleting and then creating the folder gives each exporter an empty image folder.
        Helper.DeleteTemporaryImageFolder();
        Helper.CreateTemporaryImageFolder();
    }

    public void GetLbKenndaten(out LbKenndaten lbKd, out LbKenndaten lbKdPre, out LbKenndaten ergLbKd,
        out LbKenndaten ergLbKdPre)
    {
        lbKd = Helper.FromLbKenndaten(_lb.Kenndaten, _isEntwurf);
        lbKdPre = Helper.FromLbKenndaten(_lb.KenndatenLbPrecede, _isEntwurf);
        ergLbKd = Helper.FromLbKenndaten(_lb.KenndatenErgaenzungsLb, _isEntwurf);
        ergLbKdPre = Helper.FromLbKenndaten(_lb.KenndatenErgaenzungsLbPrecede, _isEntwurf);
    }

    public MetadatenA2063 GetMetadaten() => Helper.FromFileMetadaten(_dc, _lb.MetadatenLb.FileName);

    /// <summary>
    /// Wraps the LB-wide contract terms and their comment in a position of unknown type. The change
    /// log is converted against a bare Positionstext of this LB.
    /// </summary>
    public LbPositionA2063 GetLbSvb() => new(PositionsTypA2063.TypUnbekannt)
    {
        Herkunft = PositionA2063.PositionsHerkunft.Lb,
        Langtext = new LargeStringA2063(_lb.LbBestimmungen, new IRefItem($"LB {_lb.Nummer}: Ständige Vertragsbestimmungen: ")),
        Kommentar = new LargeStringA2063(_lb.LbBestimmungenKommentar,
            new IRefItem($"LB {_lb.Nummer}: Ständige Vertragsbestimmungen / Kommentar: ")),
        Aenderung = Helper.ToAenderung(_lb.LbChangeLog, new Positionstext(_lb, null, null, null, null, null, null, null), _ae)
    };

    public LbPositionA2063 GetLbPosition(PosNummerA2063 prefix) => GetPos(PosTyp.Grundposition);

    public LbPositionA2063 GetULg(PosNummerA2063 prefix) => GetPos(PosTyp.Ulg);

    public LbPositionA2063 GetLg() => GetPos(PosTyp.Lg);

    public SortedDictionary<string, GrafikElementA2063> GetGrafiken() =>
        Helper.GetGrafikPathsFromList(ImageAttributeHandler.GetAllGrafikPathsFromLeistungsbuch(_lbTexte),
            [],
            _ae);

    public List<Pl_Parameterliste>? GetSachgebietParameter()
    {
        if (_lb.ParameterList is null)
        {
            return null;
        }

        var plLb = _lb.ParameterList;

        var pl = new Pl_Parameterliste
        {
            kenndaten = new Pl_Parameterliste.Kenndaten
            {
                kennung = plLb.Kennung,
                bezeichnung = plLb.Bezeichnung,
                herausgeber = Helper.FromKontakt(plLb.HerausgeberFirma, plLb.HerausgeberPerson),
                versionsnummer = plLb.Version,
                versionsdatum = Helper.FromAvaDate(plLb.VersionsDatum),
                status = Helper.FromParameterStatus(plLb.Status),
                beschreibung = new LargeStringA2063(plLb.Beschreibung, new IRefItem("PL " + plLb.Kennung + " / Beschreibung")),
                grafik = Helper.FromImage(plLb.Grafik, false, _ae),
                downloadurl = plLb.Url
            },
            piktogramme = Helper.FromPiktogrammCol(plLb.Piktogramme),
            parametersets = []
        };

        // Parameters are sorted by sort id and grouped by set name, with unassigned ones under the
        // NichtDefiniert name; groups keep the order in which their first parameter appears.
        foreach (var group in plLb.Parameters.GetListBySortId().GroupBy(p => p.Set?.Bezeichnung ?? ParameterSet.NichtDefiniert.Bezeichnung))
        {
            var setName = group.Key;

            // A set name missing from ParameterSets falls back to NichtDefiniert.
            var ps = plLb.ParameterSets.Contains(setName) ? plLb.ParameterSets[setName] : ParameterSet.NichtDefiniert;

            var pam = new Pl_Parameterliste.Parameterset
            {
                bezeichnung = ps.Bezeichnung,
                kommentar = new LargeStringA2063(ps.Kommentar, new IRefItem($"PL {plLb.Kennung} - Set {ps.Bezeichnung} / Kommentar")),
                eintraege = []
            };

            // A null ExportSortOrder sorts last; OrderBy is stable, so ties keep the sort-id
            // order.
            foreach (var par in group.OrderBy(p => p.ExportSortOrder ?? int.MaxValue))
            {
                // The header entry is added even if its parameter then converts to null.
                if (!string.IsNullOrEmpty(par.PrecedingHeaderText))
                {
                    var head = new Pl_Ueberschrift
                    {
                        bezeichnung = par.PrecedingHeaderText,
                        kommentar = new LargeStringA2063(par.PrecedingHeaderKommentar, new IRefItem($"PL {plLb.Kennung} - Parameter {par.Kennung} / Header"))
                    };
                    pam.eintraege.Add(head);
                }

                var pl_par = ConvertParameterToDef(par, plLb.Kennung);

                if (pl_par is not null)
                {
                    pam.eintraege.Add(pl_par);
                }
            }

            // Sets without entries are left out; if none remain, the whole list is returned as
            // null.
            if (pam.eintraege.Count > 0)
            {
                pl.parametersets.Add(pam);
            }
        }

        return pl.parametersets.Count > 0 ? [pl] : null;
    }

    /// <summary>
    /// Maps five categories to their schema types; any other category gives null and the parameter
    /// is skipped.
    /// </summary>
    private static Pl_Parameter? ConvertParameterToDef(ParameterDef par, string listKennung)
    {
        Pl_Parameter? pl_par = null;

        if (par.Kategorie == KpKategorie.Einzeilig)
        {
            pl_par = Helper.ParameterToPlParameterEinzeilig(par);
        }
        else if (par.Kategorie == KpKategorie.Mehrzeilig)
        {
            pl_par = Helper.ParameterToPlParameter(par, new Pl_Parameter_Mehrzeilig());
        }
        else if (par.Kategorie == KpKategorie.Janein)
        {
            pl_par = Helper.ParameterToPlParameter(par, new Pl_Parameter_JaNein());
        }
        else if (par.Kategorie == KpKategorie.Zahl)
        {
            pl_par = Helper.ParameterToPlParameterZahl(par);
        }
        else if (par.Kategorie == KpKategorie.Datum)
        {
            pl_par = Helper.ParameterToPlParameter(par, new Pl_Parameter_Datum());
        }

        return pl_par;
    }

    public static int ExportLb(DataControl dc, string fileName, Leistungsbuch lb, PositionstextCollection lbTexte, ExportParamsLb ep, AvaError ae)
    {
        using var a2063Writer = new A2063Writer(fileName, true, ae);
        // Keeps only the file name without its folder; GetMetadaten reads it later.
        lb.MetadatenLb.FileName = Path.GetFileName(fileName);
        var exportLb = new Def.Export.OnLb(new OnLbExport(dc, lb, lbTexte, ep.LbIsEntwurf, ep.A2063Version, ae), a2063Writer, ep.A2063Version);
        exportLb.Onlb();
        // Always returns 0; failures surface through exceptions or Ae.
        return 0;
    }

    private LbPositionA2063 SetPosition(Positionstext pt) => Helper.ToLbPosition(pt, _ae);

    /// <summary>
    /// Advances only once the last text has been consumed. With 2 texts, calls 1 and 2 move to the
    /// first and second text and raise the counter to 2 and 3. Call 3 finds 3 &gt; 2 and sets
    /// _currentPt to null, as does every later call. With no texts, the first call already gives
    /// null.
    /// </summary>
    private void SwitchToNextPosition()
    {
        if (!_currentPosUsed)
        {
            return;
        }

        if (_currentPosition <= _lbTexte.Count)
        {
            _currentPosition++;
            _ = _currentPosIt.MoveNext();
            _currentPt = _currentPosIt.Current;
        }
        else
        {
            _currentPt = null;
        }

        _currentPosUsed = false;
    }

    private LbPositionA2063? GetPos(PosTyp type)
    {
        SwitchToNextPosition();

        // A text ranked below the requested type stays unconsumed, so the caller can close its
        // current level and ask again; null also marks the end.
        if (_currentPt is null || _currentPt.Typ < type)
        {
            return null;
        }

        _currentPosUsed = true;
        return SetPosition(_currentPt);
    }
}
