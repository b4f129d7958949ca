/*
 * Writes an onlb XML document by pulling data through an IExportLb callback and passing it to the
 * Writer set on the base class. Onlb opens the document and root element, then writes metadata,
 * then the header group, then a nested lg, ulg and position hierarchy. At each level a Get method
 * is called with the parent's number until it returns null, so the callback works as a stateful
 * iterator: it must return the children of that prefix in output order and then null. Begin and
 * End calls must pair up, including the grundtextnr element that stays open across loop
 * iterations.
 */
using System;
using System.Collections.Generic;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Export;

public class OnLb : OnTypDef
{
    /// <summary>
    /// Data source for the export. GetLg, GetULg and GetLbPosition are called repeatedly, and null
    /// ends the current level. The other methods are each called once per document.
    /// </summary>
    public interface IExportLb
    {
        MetadatenA2063 GetMetadaten();

        void GetLbKenndaten(out LbKenndaten lbKd, out LbKenndaten lbKdPre, out LbKenndaten ergLbKd,
            out LbKenndaten ergLbKdPre);

        LbPositionA2063 GetLbSvb();
        LbPositionA2063 GetLbPosition(PosNummerA2063 prefix);
        LbPositionA2063 GetULg(PosNummerA2063 prefix);
        LbPositionA2063 GetLg();

        SortedDictionary<string, GrafikElementA2063> GetGrafiken();

        List<Pl_Parameterliste> GetSachgebietParameter();
    };


    /// <summary>
    /// Set once in the constructor and used by every group method to pull data.
    /// </summary>
    readonly IExportLb _onlbCb;

    /// <summary>
    /// Sets Writer and Schemaversion on the base class. The schema version decides which optional
    /// header parts are written.
    /// </summary>
    public OnLb(IExportLb onCb, A2063Writer wrt, Schema.Version sversion)
    {
        _onlbCb = onCb;
        Writer = wrt;
        Schemaversion = sversion;
    }

    protected void onlb_pos_group(LbPositionA2063 pos)
    {
        lb_wvb_pos_type(A2063.pos_eigenschaften, pos);
    }

    /// <summary>
    /// Positions are grouped by Grundtext number. When Gtnr changes, the open grundtextnr element
    /// is closed (only if a position was already written) and a new one is opened. Example: Gtnr
    /// 01, 01, 02 opens grundtextnr 01, then closes it and opens 02 at the third position, and the
    /// close after the loop ends 02.
    /// </summary>
    protected void onlb_list_pos_group(PosNummerA2063 ulgPraefix)
    {
        Writer.BeginElement(A2063.positionen);
        int iCountPos = 0;
        string sGtnum = null;
        bool bGpos = false;
        while (true)
        {
            var pos = _onlbCb.GetLbPosition(ulgPraefix);
            if (pos == null) break;
            if (pos.Nummer.Gtnr != sGtnum)
            {
                if (iCountPos > 0) Writer.EndElement(A2063.grundtextnr);
                // bGpos records whether a grundtext element has been written in the current group,
                // so it resets with each new group.
                bGpos = false;
                Writer.BeginElementAttribs(A2063.grundtextnr);
                gtnr_type(A2063.nr, pos.Nummer.Gtnr);
                Writer.EndAttribs(EndElement: false);
            }

            switch (pos.Type)
            {
                case PositionsTypA2063.TypGpos:
                    lb_grundtext_type(A2063.grundtext, pos);
                    bGpos = true;
                    break;
                case PositionsTypA2063.TypFpos:
                    // A Folgeposition with no Grundtext position before it in its group first gets
                    // lb_grundtext_type called with null, so a grundtext always comes before the
                    // folgeposition elements.
                    if (!bGpos)
                    {
                        lb_grundtext_type(A2063.grundtext, null);
                        bGpos = true;
                    }

                    Writer.BeginElementAttribs(A2063.folgeposition);
                    ftnr_type(A2063.ftnr, pos.Nummer.Ftnr);
                    Writer.EndAttribs(EndElement: false);
                    onlb_pos_group(pos);
                    Writer.EndElement(A2063.folgeposition);
                    break;
                case PositionsTypA2063.TypPos:
                    Writer.BeginElement(A2063.ungeteilteposition);
                    onlb_pos_group(pos);
                    Writer.EndElement(A2063.ungeteilteposition);
                    break;
            }

            // Updated after every position, including types the switch does not handle, so those
            // still take part in group changes.
            sGtnum = pos.Nummer.Gtnr;
            ++iCountPos;
        }

        if (iCountPos > 0) Writer.EndElement(A2063.grundtextnr);

        Writer.EndElement(A2063.positionen);
    }

    /// <summary>
    /// Walks the ulgs of one lg. Each ulg writes its nr attribute and properties, then its
    /// positions, using the ulg's own number as their prefix.
    /// </summary>
    protected void onlb_list_ulg_group(PosNummerA2063 lgPraefix)
    {
        Writer.BeginElement(A2063.ulg_liste);
        while (true)
        {
            var ulg = _onlbCb.GetULg(lgPraefix);
            if (ulg == null) break;
            Writer.BeginElementAttribs(A2063.ulg);
            ulgnr_type(A2063.nr, ulg.Nummer.Ulg);
            Writer.EndAttribs(EndElement: false);
            lb_ulg_type(A2063.ulg_eigenschaften, ulg);
            onlb_list_pos_group(ulg.Nummer);
            Writer.EndElement(A2063.ulg);
        }

        Writer.EndElement(A2063.ulg_liste);
    }

    /// <summary>
    /// Top of the hierarchy: lgs are requested without a prefix, and each lg's number becomes the
    /// prefix for its ulgs.
    /// </summary>
    protected void onlb_list_lg_group()
    {
        Writer.BeginElement(A2063.lg_liste);
        while (true)
        {
            var lg = _onlbCb.GetLg();
            if (lg == null) break;
            Writer.BeginElementAttribs(A2063.lg);
            lgnr_type(A2063.nr, lg.Nummer.Lg);
            Writer.EndAttribs(EndElement: false);
            lb_lg_type(A2063.lg_eigenschaften, lg);
            onlb_list_ulg_group(lg.Nummer);
            Writer.EndElement(A2063.lg);
        }

        Writer.EndElement(A2063.lg_liste);
    }

    /// <summary>
    /// lbkenndaten is always written. The erg and vorversion blocks are written only when their
    /// Bezeichnung is non-empty, and erglbkenndaten_vorversion also needs a non-empty erg
    /// Bezeichnung.
    /// </summary>
    protected void onlb_header_group()
    {
        _onlbCb.GetLbKenndaten(out var lbKd, out var lbKdPre, out var lbErgKd, out var erglbKdPre);
        lb_kenndaten_type(A2063.lbkenndaten, lbKd);

        if (!string.IsNullOrEmpty(lbErgKd?.Bezeichnung))
            lb_kenndaten_type(A2063.erglbkenndaten, lbErgKd);

        if (!string.IsNullOrEmpty(lbKdPre?.Bezeichnung))
            lb_kenndaten_type(A2063.lbkenndaten_vorversion, lbKdPre);

        if (!string.IsNullOrEmpty(lbErgKd?.Bezeichnung))
        {
            if (!string.IsNullOrEmpty(erglbKdPre?.Bezeichnung))
                lb_kenndaten_type(A2063.erglbkenndaten_vorversion, erglbKdPre);
        }

        grafiktabelle_group(_onlbCb.GetGrafiken());

        // E20150715 itself writes only the first list's parametersets in the kw structure, while
        // later versions write all lists. Earlier versions and null or empty lists write nothing.
        if (Schemaversion >= Schema.Version.E20150715)
        {
            var liste = _onlbCb.GetSachgebietParameter();
            if (liste is { Count: > 0 })
            {
                if (Schemaversion == Schema.Version.E20150715)
                    // beim Übergang 2011 --> 2015 codiert man die Parameterliste in den alten Strukturen
                    kw_parameterliste_sachgebiet_type(A2063.parameterliste, liste[0].parametersets);
                else
                    pl_parameterlisten_group(liste);
            }
        }

        var svb = _onlbCb.GetLbSvb();
        lb_svb_type(A2063.svb, svb);
    }

    /// <summary>
    /// Returns true whenever the writes complete; exceptions from the callback or Writer propagate.
    /// </summary>
    public bool Onlb()
    {
        Writer.StartDocument();
        // The namespace is a fixed prefix followed by the schema version's short display form.
        var sns = "http://www.oenorm.at/schema/A2063/" + Schemaversion.ShortDisplay;

        Writer.BeginElement(A2063.onlb, sns);
        metadaten_group(_onlbCb.GetMetadaten());
        onlb_header_group();
        onlb_list_lg_group();
        Writer.EndElement(A2063.onlb);
        Writer.EndDocument();
        return true;
    }
};
