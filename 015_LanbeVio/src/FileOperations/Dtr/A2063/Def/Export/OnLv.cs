/*
 * Writes an onlv XML document from data pulled through an IExportLv callback. Onlv reads the
 * price-share flag and the Kenndaten, stores LvType on the base class, and writes metadata and
 * header tables. It then wraps the body in an element chosen by the LV type. The body picks one
 * outline (hg, og, lg or free numbering) and walks nested levels, calling a Get method with the
 * parent's number until it returns null. Group sums, the LV sum and the sums in the variant and
 * partial-offer tables are skipped for Entwurf and Ausschreibung. LvType is assigned before any
 * IstLvType check runs.
 */
using System;
using System.Collections.Generic;
using LanbeVio.DataTypes.Mb;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Export;

public class OnLv : OnTypDef
{
    /// <summary>
    /// Callback the export pulls from. GetHg, GetOg, GetLg, GetULg and the outlined GetPosition
    /// calls return the next entry under the given prefix, with null ending that level. The
    /// free-numbering loop instead stops when the returned position's Frei number is empty.
    /// </summary>
    public interface IExportLv
    {
        LvKenndatenA2063 GetKenndaten();

        MetadatenA2063 GetMetadaten();

        LvGliederungA2063 GetLvGliederung();

        bool MitPreisanteilen();

        void GetLbKenndaten(LvPosNummerA2063 og, out LbKenndaten lbkd, out LbKenndaten erglbkd);

        LvPositionA2063 GetLbSvb(LvPosNummerA2063 og);

        PreisErstellungsVerfahrenA2063 GetPreisErstellungsVerfahren();

        MbA2063Hilfsberechnung GetGlobaleHilfsberechnung();

        ZugelasseneNachlaesseA2063 GetZugelasseneNachlaesse();

        LvPositionA2063 GetHg();

        LvPositionA2063 GetOg(LvPosNummerA2063 hgPraefix);

        LvPositionA2063 GetLg(LvPosNummerA2063 ogPraefix);

        LvPositionA2063 GetULg(LvPosNummerA2063 lgPraefix);

        LvPositionA2063 GetPosition(LvPosNummerA2063 ulgPraefix);

        GruppenSummeTypeA2063 GetHgSumme(LvPositionA2063 hg);

        GruppenSummeTypeA2063 GetOgSumme(LvPositionA2063 og);

        GruppenSummeTypeA2063 GetLgSumme(LvPositionA2063 lg);

        GruppenSummeTypeA2063 GetUlgSumme(LvPositionA2063 ulg);

        GruppenSummeTypeA2063 GetLvSumme();

        GesamtSummeA2063 GetSummeNormalAusfuehrung();

        List<VarianteA2063> GetVarianten();

        List<TeilAngebotA2063> GetTeilangebote();

        List<ZzGruppeA2063> GetZzGruppen();

        SortedDictionary<string, GrafikElementA2063> GetGrafiken();

        List<AkzElementA2063> GetAkz();

        List<LeistungsteilA2063> GetLeistungsteile();

        List<Pl_Parameterliste> GetKwParameterListe();

        List<Pl_Parameterwert> GetKwKennwerte();
    };


    /// <summary>
    /// Set once in the constructor and read by every group method.
    /// </summary>
    readonly IExportLv _onlvCb;

    /// <summary>
    /// Sets Writer and Schemaversion on the base class. The version controls zztabelle, parameter
    /// lists, teilangebot names, zusatzangebote in Abrechnung LVs and whether Vertragsanpassung is
    /// allowed.
    /// </summary>
    public OnLv(IExportLv cb, A2063Writer wrt, Schema.Version sversion)
    {
        _onlvCb = cb;
        Writer = wrt;
        Schemaversion = sversion;
    }

    protected void onlv_pos_group(LvPositionA2063 lpos)
    {
        lv_wvb_pos_type(A2063.pos_eigenschaften, lpos);
    }

    /// <summary>
    /// Free-numbering outline. The price procedure is stored in PreisVerfahren before it is
    /// written. Positions are requested with a default prefix, and each one gets its free number as
    /// the nr attribute.
    /// </summary>
    protected void onlv_list_posfrei_group()
    {
        PreisVerfahren = _onlvCb.GetPreisErstellungsVerfahren();
        preiserstellungsverfahren_type(A2063.preiserstellungsverfahren, PreisVerfahren);
        Writer.BeginElement(A2063.positionen);
        LvPositionA2063 lpos;
        while ((lpos = _onlvCb.GetPosition(default)).Nummer.Frei != "")
        {
            Writer.BeginElementAttribs(A2063.position);
            posnrfrei_type(A2063.nr, lpos.Nummer.GetFrei());
            Writer.EndAttribs(EndElement: false);
            onlv_pos_group(lpos);
            Writer.EndElement(A2063.unknown);
        }

        Writer.EndElement(A2063.unknown);
    }

    /// <summary>
    /// Uses the same Gtnr grouping as the LB export. Example: Gtnr 01, 02 opens 01, closes it and
    /// opens 02, and the close after the loop ends 02. Unlike the LB export, a Folgeposition gets
    /// no placeholder grundtext. Folge and ungeteilte positions both carry an optional mfv
    /// attribute.
    /// </summary>
    protected void onlv_list_pos_group(LvPosNummerA2063 ulgPraefix)
    {
        Writer.BeginElement(A2063.positionen);
        LvPositionA2063 lpos;
        int iCountPos = 0;
        string sGtnum = null;
        while ((lpos = _onlvCb.GetPosition(ulgPraefix)) != null)
        {
            if (lpos.Nummer.Gtnr != sGtnum)
            {
                if (iCountPos > 0)
                    Writer.EndElement(A2063.grundtextnr);
                Writer.BeginElementAttribs(A2063.grundtextnr);
                gtnr_type(A2063.nr, lpos.Nummer.Gtnr);
                Writer.EndAttribs(EndElement: false);
            }

            switch (lpos.Typ)
            {
                case PositionsTypA2063.TypGpos:
                    lv_grundtext_type(A2063.grundtext, lpos);
                    break;
                case PositionsTypA2063.TypFpos:
                    Writer.BeginElementAttribs(A2063.folgeposition);
                    ftnr_type(A2063.ftnr, lpos.Nummer.Ftnr);
                    mfv_optional_type(A2063.mfv, lpos.Nummer.Mfv);
                    Writer.EndAttribs(EndElement: false);
                    onlv_pos_group(lpos);
                    Writer.EndElement(A2063.folgeposition);
                    break;
                case PositionsTypA2063.TypPos:
                    Writer.BeginElementAttribs(A2063.ungeteilteposition);
                    mfv_optional_type(A2063.mfv, lpos.Nummer.Mfv);
                    Writer.EndAttribs(EndElement: false);
                    onlv_pos_group(lpos);
                    Writer.EndElement(A2063.ungeteilteposition);
                    break;
            }

            // Updated for every position, whatever its type, so the next iteration compares
            // against the latest Gtnr.
            sGtnum = lpos.Nummer.Gtnr;
            ++iCountPos;
        } // while() über Positionen

        if (iCountPos > 0) Writer.EndElement(A2063.grundtextnr);
        Writer.EndElement(A2063.positionen);
    } // onlv_list_pos_group()

    /// <summary>
    /// Walks the ulgs under one lg prefix. Each ulg writes nr, its properties and its positions,
    /// then an optional ulg_summe.
    /// </summary>
    protected void onlv_list_ulg_group(LvPosNummerA2063 lgPraefix)
    {
        Writer.BeginElement(A2063.ulg_liste);
        while (true)
        {
            var ulg = _onlvCb.GetULg(lgPraefix);
            if (ulg == null) break;
            Writer.BeginElementAttribs(A2063.ulg);
            ulgnr_type(A2063.nr, ulg.Nummer.Ulg);
            Writer.EndAttribs(EndElement: false);
            lv_ulg_type(A2063.ulg_eigenschaften, ulg);

            onlv_list_pos_group(ulg.Nummer);

            // Zwischensummen: optional
            if (!IstLvType([LvTypeA2063.Entwurf, LvTypeA2063.Ausschreibung]))
            {
                // Not requested at all for Entwurf and Ausschreibung LVs. A null result simply
                // leaves out ulg_summe.
                var gSumme = _onlvCb.GetUlgSumme(ulg);
                if (gSumme != null) gruppensumme_type(A2063.ulg_summe, gSumme);
            }

            Writer.EndElement(A2063.ulg);
        }

        Writer.EndElement(A2063.ulg_liste);
    }

    /// <summary>
    /// Writes the og header (lb Kenndaten, SVB, price procedure) for this prefix before the lg
    /// list. It therefore runs once per og, and once with an empty prefix when the outline starts
    /// at lg. PreisVerfahren is refreshed from the callback on every call.
    /// </summary>
    protected void onlv_list_lg_group(LvPosNummerA2063 ogPraefix)
    {
        _onlvCb.GetLbKenndaten(ogPraefix, out var lbkd, out var erglbkd);
        var svb = _onlvCb.GetLbSvb(ogPraefix);
        PreisVerfahren = _onlvCb.GetPreisErstellungsVerfahren();
        lv_ogheader_group(lbkd, erglbkd, svb, PreisVerfahren);
        Writer.BeginElement(A2063.lg_liste);
        while (true)
        {
            var lg = _onlvCb.GetLg(ogPraefix);
            if (lg == null) break;
            Writer.BeginElementAttribs(A2063.lg);
            lgnr_type(A2063.nr, lg.Nummer.Lg);
            Writer.EndAttribs(EndElement: false);
            lv_lg_type(A2063.lg_eigenschaften, lg);
            onlv_list_ulg_group(lg.Nummer);

            // Zwischensummen: optional
            if (!IstLvType([LvTypeA2063.Entwurf, LvTypeA2063.Ausschreibung]))
            {
                var gSumme = _onlvCb.GetLgSumme(lg);
                if (gSumme != null) gruppensumme_type(A2063.lg_summe, gSumme);
            }

            Writer.EndElement(A2063.lg);
        }

        Writer.EndElement(A2063.lg_liste);
    }

    /// <summary>
    /// Walks the ogs under an hg prefix, or under an empty prefix when the outline starts at og.
    /// Each og's number is the prefix for its lgs.
    /// </summary>
    protected void onlv_list_og_group(LvPosNummerA2063 hgPraefix)
    {
        Writer.BeginElement(A2063.og_liste);
        while (true)
        {
            var og = _onlvCb.GetOg(hgPraefix);
            if (og == null) break;
            Writer.BeginElementAttribs(A2063.og);
            ognr_type(A2063.nr, og.Nummer.Og);
            Writer.EndAttribs(EndElement: false);
            lv_og_type(A2063.og_eigenschaften, og);
            onlv_list_lg_group(og.Nummer);

            // Zwischensummen: optional
            if (!IstLvType([LvTypeA2063.Entwurf, LvTypeA2063.Ausschreibung]))
            {
                var gSumme = _onlvCb.GetOgSumme(og);
                if (gSumme != null) gruppensumme_type(A2063.og_summe, gSumme);
            }

            Writer.EndElement(A2063.og);
        }

        Writer.EndElement(A2063.og_liste);
    }

    /// <summary>
    /// Top level of the hg outline: hgs are requested without a prefix.
    /// </summary>
    protected void onlv_list_hg_group()
    {
        Writer.BeginElement(A2063.hg_liste);
        while (true)
        {
            var hg = _onlvCb.GetHg();
            if (hg == null) break;
            Writer.BeginElementAttribs(A2063.hg);
            hgnr_type(A2063.nr, hg.Nummer.Hg);
            Writer.EndAttribs(EndElement: false);
            lv_hg_type(A2063.hg_eigenschaften, hg);
            onlv_list_og_group(hg.Nummer);

            // Zwischensummen: optional
            if (!IstLvType([LvTypeA2063.Entwurf, LvTypeA2063.Ausschreibung]))
            {
                var gSumme = _onlvCb.GetHgSumme(hg);
                if (gSumme != null) gruppensumme_type(A2063.hg_summe, gSumme);
            }

            Writer.EndElement(A2063.hg);
        }

        Writer.EndElement(A2063.hg_liste);
    }

    /// <summary>
    /// The outline is stored in LvGliederung and selects the wrapper element. Any value other than
    /// GldHg, GldOg or GldLg falls to free numbering.
    /// </summary>
    protected void onlv_body_group()
    {
        // A fresh number used as an empty prefix when the outline starts below hg.
        var posPraefix = new LvPosNummerA2063();

        LvGliederung = _onlvCb.GetLvGliederung();
        switch (LvGliederung)
        {
            case LvGliederungA2063.GldHg:
                Writer.BeginElement(A2063.gliederung_hg);
                onlv_list_hg_group();
                Writer.EndElement(A2063.gliederung_hg);
                break;
            case LvGliederungA2063.GldOg:
                Writer.BeginElement(A2063.gliederung_og);
                onlv_list_og_group(posPraefix);
                Writer.EndElement(A2063.gliederung_og);
                break;
            case LvGliederungA2063.GldLg:
                Writer.BeginElement(A2063.gliederung_lg);
                onlv_list_lg_group(posPraefix);
                Writer.EndElement(A2063.gliederung_lg);
                break;
            default:
                Writer.BeginElement(A2063.gliederung_posfrei);
                onlv_list_posfrei_group();
                Writer.EndElement(A2063.gliederung_posfrei);
                break;
        }

        // Summen: optional
        if (!IstLvType([LvTypeA2063.Entwurf, LvTypeA2063.Ausschreibung]))
        {
            // lv_summe is written only when non-null, while summenormalausfuehrung is written with
            // whatever GetSummeNormalAusfuehrung returns.
            var gSumme = _onlvCb.GetLvSumme();
            if (gSumme != null)
                gruppensumme_type(A2063.lv_summe, gSumme);

            var gesSumme = _onlvCb.GetSummeNormalAusfuehrung();
            gesamtsumme_type(A2063.summenormalausfuehrung, gesSumme);
        }

        // The variant and partial-offer tables are attempted for every LV type. Their own null
        // checks and type checks decide what appears.
        variantenzusammenstellungstabelle_group();
        teilangebotstabelle_group();
    }

    /// <summary>
    /// Header order: grafiken, leistungsteile, zz groups, akz, optional global auxiliary
    /// calculations, permitted discounts, parameter lists, then Kennwerte.
    /// </summary>
    protected void onlv_header_group()
    {
        grafiktabelle_group(_onlvCb.GetGrafiken());
        leistungsteiltabelle_group(_onlvCb.GetLeistungsteile());
        zztabelle_group(_onlvCb.GetZzGruppen());
        akztabelle_group(_onlvCb.GetAkz());

        // Global Hilfsberechnungen are written only for Entwurf, Kostenschaetzung,
        // Vertragsanpassung and Zusatzangebot LVs.
        if (IstLvType([LvTypeA2063.Entwurf, LvTypeA2063.Kostenschaetzung, LvTypeA2063.Vertragsanpassung, LvTypeA2063.Zusatzangebot]))
        {
            mebe_hilfsberechnungen_type(A2063.hilfsberechnungen, _onlvCb.GetGlobaleHilfsberechnung());
        }

        // zugelassene Nachlässe: optional
        zugelassenenachlaesse_group(_onlvCb.GetZugelasseneNachlaesse());

        // Parameterliste nur in Versionen >= 2015
        if (Schemaversion >= Schema.Version.E20150715)
        {
            // E20150715 passes the whole list to the kw structure, while later versions use
            // pl_parameterlisten_group. There is no count check here, unlike the LB export.
            var liste = _onlvCb.GetKwParameterListe();
            if (Schemaversion == Schema.Version.E20150715)
                // beim Übergang 2011 --> 2015 codiert man die Parameterliste in den alten Strukturen
                kw_parameterliste_group(liste);
            else
            {
                pl_parameterlisten_group(liste);
            }
        }

        // Kennwerte are requested and written for every schema version.
        var kwl = _onlvCb.GetKwKennwerte();
        kw_kennwerte_group(kwl);
    }

    /// <summary>
    /// MitPreisanteilen is set before anything is written, and LvType before the header, because
    /// both header and body check the LV type. A Vertragsanpassung under E20090601 throws after
    /// StartDocument and the root element were already written. An LV type not listed in the switch
    /// leaves the root with only metadata and header. Returns true when no exception occurs.
    /// </summary>
    public bool Onlv()
    {
        MitPreisanteilen = _onlvCb.MitPreisanteilen();

        Writer.StartDocument();
        // The namespace is a fixed prefix followed by the schema version's short display form.
        var sns = "http://www.oenorm.at/schema/A2063/" + Schemaversion.ShortDisplay;

        Writer.BeginElement(A2063.onlv, sns);
        metadaten_group(_onlvCb.GetMetadaten());
        var kenndaten = _onlvCb.GetKenndaten();
        LvType = kenndaten.Type;
        onlv_header_group();

        switch (kenndaten.Type)
        {
            case LvTypeA2063.Entwurf:
                Writer.BeginElement(A2063.entwurfs_lv);
                lv_kenndaten_entwurfslv_type(A2063.kenndaten, kenndaten);
                onlv_body_group();
                Writer.EndElement(A2063.entwurfs_lv);
                break;
            case LvTypeA2063.Kostenschaetzung:
                Writer.BeginElement(A2063.kostenschaetzungs_lv);
                lv_kenndaten_kostenschaetzungslv_type(A2063.kenndaten, kenndaten);
                onlv_body_group();
                Writer.EndElement(A2063.kostenschaetzungs_lv);
                break;
            case LvTypeA2063.Ausschreibung:
                Writer.BeginElement(A2063.ausschreibungs_lv);
                lv_kenndaten_ausschreibungslv_type(A2063.kenndaten, kenndaten);
                onlv_body_group();
                Writer.EndElement(A2063.ausschreibungs_lv);
                break;
            case LvTypeA2063.Angebot:
                Writer.BeginElement(A2063.angebots_lv);
                lv_kenndaten_angebotslv_type(A2063.kenndaten, kenndaten);
                onlv_body_group();
                Writer.EndElement(A2063.angebots_lv);
                break;
            case LvTypeA2063.Alternativangebot:
                // An Alternativangebot always carries its number as an attribute, and the same
                // holds for Abaenderungsangebot below.
                Writer.BeginElementAttribs(A2063.alternativangebots_lv);
                altangnummer_type(A2063.alternativangebotsnummer, kenndaten.Alternativangebotsnummer);
                Writer.EndAttribs(EndElement: false);
                lv_kenndaten_angebotslv_type(A2063.kenndaten, kenndaten);
                onlv_body_group();
                Writer.EndElement(A2063.alternativangebots_lv);
                break;
            case LvTypeA2063.Abaenderungsangebot:
                Writer.BeginElementAttribs(A2063.abaenderungsangebot_lv);
                altangnummer_type(A2063.abaenderungsangebotsnummer, kenndaten.Abaenderungsangebotsnummer);
                Writer.EndAttribs(EndElement: false);
                lv_kenndaten_angebotslv_type(A2063.kenndaten, kenndaten);
                onlv_body_group();
                Writer.EndElement(A2063.abaenderungsangebot_lv);
                break;
            case LvTypeA2063.Vertrag:
                Writer.BeginElementAttribs(A2063.vertrags_lv);
                // Vertrag and Abrechnung LVs write each offer number only when it is non-zero, so
                // 0 means no such attribute.
                if (kenndaten.Alternativangebotsnummer != 0)
                    altangnummer_type(A2063.alternativangebotsnummer, kenndaten.Alternativangebotsnummer);
                if (kenndaten.Abaenderungsangebotsnummer != 0)
                    altangnummer_type(A2063.abaenderungsangebotsnummer, kenndaten.Abaenderungsangebotsnummer);
                Writer.EndAttribs(EndElement: false);
                lv_kenndaten_vertragslv_type(A2063.kenndaten, kenndaten);
                onlv_body_group();
                Writer.EndElement(A2063.vertrags_lv);
                break;
            case LvTypeA2063.Abrechnung:
                Writer.BeginElementAttribs(A2063.abrechnungs_lv);
                if (kenndaten.Alternativangebotsnummer != 0)
                    altangnummer_type(A2063.alternativangebotsnummer, kenndaten.Alternativangebotsnummer);
                if (kenndaten.Abaenderungsangebotsnummer != 0)
                    altangnummer_type(A2063.abaenderungsangebotsnummer, kenndaten.Abaenderungsangebotsnummer);
                Writer.EndAttribs(EndElement: false);
                lv_kenndaten_abrechnungslv_type(A2063.kenndaten, kenndaten);
                if (Schemaversion >= Schema.Version.E20210301)
                {
                    // beginnend mit Schema 2021 können auch Zusatzangebote verwendet werden
                    abrechnungs_lv_zusatzangebote(kenndaten.ZaList);
                }
                // Any zusatzangebote come after the Kenndaten and before the body.
                onlv_body_group();
                Writer.EndElement(A2063.abrechnungs_lv);
                break;
            case LvTypeA2063.Zusatzangebot:
                Writer.BeginElementAttribs(A2063.zusatzangebots_lv);
                zusatzangebotslvnummer_type(A2063.zusatzangebotslvnummer, kenndaten.Zusatzangebotsnummer);
                Writer.EndAttribs(EndElement: false);
                lv_kenndaten_zusatzangebotslv_type(A2063.kenndaten, kenndaten);
                onlv_body_group();
                Writer.EndElement(A2063.zusatzangebots_lv);
                break;
            case LvTypeA2063.Vertragsanpassung:
                if (Schemaversion == Schema.Version.E20090601)
                    throw new InvalidOperationException("Vertragsanpassungs-Lv in diesem Schema nicht gültig");
                Writer.BeginElementAttribs(A2063.vertragsanpassungs_lv);
                vertragsanpassungslvnummer_type(A2063.vertragsanpassungslvnummer, kenndaten.Vertragsanpassungsnummer);
                Writer.EndAttribs(EndElement: false);
                lv_kenndaten_vertragsanpassungslv_type(A2063.kenndaten, kenndaten);
                onlv_body_group();
                Writer.EndElement(A2063.vertragsanpassungs_lv);
                break;
        }

        Writer.EndElement(A2063.onlv);
        Writer.EndDocument();
        return true;
    }


    /// <summary>
    /// A null or empty list writes nothing. Each entry gets its number attribute and a kenndaten
    /// element with lvbezeichnung, plus bearbeitungsstand unless DatumA2063.IsEmpty reports it
    /// empty.
    /// </summary>
    void abrechnungs_lv_zusatzangebote(List<ZusatzAngebotA2063> listZA)
    {
        // in Abrechnungs-Lv zugeordnete Zusatzangebote als Elemente aufnehmen
        if (listZA is { Count: > 0 })
        {
            Writer.BeginElement(A2063.zusatzangebote);
            foreach (var za in listZA)
            {
                Writer.BeginElementAttribs(A2063.zusatzangebot);
                zusatzangebotslvnummer_type(A2063.zusatzangebotslvnummer, za.zusatzangebotslvnummer);
                Writer.EndAttribs(EndElement: false);
                Writer.BeginElement(A2063.kenndaten);
                { // Minimalumfang für Kenndaten: Bezeichnung und Bearbeitungsstand
                    text60_type(A2063.lvbezeichnung, za.lvbezeichnung);
                    if (!DatumA2063.IsEmpty(za.bearbeitungsstand))
                        datum_type(A2063.bearbeitungsstand, za.bearbeitungsstand);
                }
                Writer.EndElement(A2063.kenndaten);
                Writer.EndElement(A2063.zusatzangebot);
            }

            Writer.EndElement(A2063.zusatzangebote);
        }
    }


    /// <summary>
    /// A null list writes no table, while an empty list writes an empty table element. Each entry
    /// writes its nr, its name and its zuordnungen. A gesamtsumme is added unless the LV is an
    /// Entwurf or Ausschreibung.
    /// </summary>
    protected void variantenzusammenstellungstabelle_group()
    {
        var listVarZus = _onlvCb.GetVarianten();
        if (listVarZus != null)
        {
            Writer.BeginElement(A2063.variantenzusammenstellungstabelle);
            foreach (var valZus in listVarZus)
            {
                Writer.BeginElementAttribs(A2063.variantenzusammenstellung);
                variantenzusammenstellungsnummer_type(A2063.nr, valZus.Nr);
                Writer.EndAttribs(EndElement: false);
                text60_type(A2063.bezeichnung, valZus.Bezeichnung);
                Writer.BeginElement(A2063.zuordnungen);
                foreach (var varZz in valZus.ListVarZz)
                {
                    Writer.BeginElementAttribs(A2063.zuordnung);
                    zuordnungskennzeichen_type(A2063.zz, varZz.Zz);
                    Writer.EndAttribs(EndElement: false);
                    variantennummer_type(A2063.variantennummer, varZz.Variante);
                    Writer.EndElement(A2063.zuordnung);
                }
                Writer.EndElement(A2063.zuordnungen);

                // optional und nicht in Entwurfs- und Ausschreibungs-Lvs
                if (!IstLvType([LvTypeA2063.Entwurf, LvTypeA2063.Ausschreibung]))
                    gesamtsumme_type(A2063.gesamtsumme, valZus.Summe);

                Writer.EndElement(A2063.variantenzusammenstellung);
            }

            Writer.EndElement(A2063.variantenzusammenstellungstabelle);
        }
    }


    /// <summary>
    /// A null list writes nothing. For Entwurf and Ausschreibung only the marker and, from 2015,
    /// the name appear. Other types write the normal sum and optional variant sums for an offered
    /// part, or an empty nichtangeboten element otherwise.
    /// </summary>
    protected void teilangebotstabelle_group()
    {
        var listTeilA = _onlvCb.GetTeilangebote();
        if (listTeilA != null)
        {
            Writer.BeginElement(A2063.teilangebotssummen);
            foreach (var teila in listTeilA)
            {
                Writer.BeginElementAttribs(A2063.teilangebot);
                teilangebotskennzeichen_type(A2063.teilangebotskennzeichen, teila.Kennzeichen);
                Writer.EndAttribs(EndElement: false);

                if (Schemaversion >= Schema.Version.E20150715)
                    // Bezeichnung wurde in Schema 2015 eingeführt
                    teilangebotsbezeichnung_type(A2063.bezeichnung, teila.Bezeichnung);

                if (!IstLvType([LvTypeA2063.Entwurf, LvTypeA2063.Ausschreibung]))
                {
                    if (teila.Angeboten)
                    {
                        gesamtsumme_type(A2063.summenormalausfuehrung, teila.Normal);

                        if (teila.ListVarSum != null)
                        {
                            Writer.BeginElement(A2063.variantenzusammenstellungen);
                            foreach (var varSum in teila.ListVarSum)
                            {
                                Writer.BeginElementAttribs(A2063.summevariantenzusammenstellung);
                                variantenzusammenstellungsnummer_type(A2063.nr, varSum.Variante);
                                Writer.EndAttribs(EndElement: false);
                                gesamtsumme_type(A2063.gesamtsumme, varSum.Summe);
                                Writer.EndElement(A2063.summevariantenzusammenstellung);
                            }

                            Writer.EndElement(A2063.variantenzusammenstellungen);
                        }
                    }
                    else
                        Writer.EmptyElement(A2063.nichtangeboten);
                }

                Writer.EndElement(A2063.teilangebot);
            }

            Writer.EndElement(A2063.teilangebotssummen);
        }
    }


    /// <summary>
    /// Skipped for E20090601 and for a null or empty list. Each group writes its Zz as nr, an
    /// optional name, and a varianten block only when it has variants.
    /// </summary>
    protected void zztabelle_group(List<ZzGruppeA2063> listZz)
    {
        // erst ab Schema 2015 eingeführt
        if (Schemaversion == Schema.Version.E20090601)
            return; // nicht aufgenommen

        if (listZz is not { Count: > 0 }) return;
        Writer.BeginElement(A2063.zztabelle);
        foreach (var zzgr in listZz)
        {
            Writer.BeginElementAttribs(A2063.zzgruppe);
            zuordnungskennzeichen_type(A2063.nr, zzgr.Zz);
            Writer.EndAttribs(EndElement: false);
            // An empty or null Bezeichnung leaves out the bezeichnung element.
            if (!string.IsNullOrEmpty(zzgr.Bezeichnung))
                zuordnungskennzeichenbezeichnung_type(A2063.bezeichnung, zzgr.Bezeichnung);

            var listVar = zzgr.ListVar;
            if (listVar is { Count: > 0 })
            {
                Writer.BeginElement(A2063.varianten);
                foreach (var var in zzgr.ListVar)
                {
                    Writer.BeginElementAttribs(A2063.variante);
                    variantennummer_type(A2063.nr, var.Nummer);
                    Writer.EndAttribs(EndElement: false);
                    if (!string.IsNullOrEmpty(var.Bezeichnung))
                        variantenbezeichnung_type(A2063.bezeichnung, var.Bezeichnung);
                    Writer.EndElement(A2063.unknown);
                }

                Writer.EndElement(A2063.unknown);
            }

            Writer.EndElement(A2063.unknown);
        }

        Writer.EndElement(A2063.zztabelle);
    }
}
