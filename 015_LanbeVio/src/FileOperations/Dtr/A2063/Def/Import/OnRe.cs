/*
 * Reads an invoice document from an A2063 reader into the RechnungA2063 object model. It walks the
 * XML in document order through paired Element_Begin/ComplexType_Begin and
 * ComplexType_End/Element_End calls on the shared Xsd reader. The public entry onre() sets
 * Schemaversion from the namespace, reads metadata and header, then dispatches on the invoice
 * kind. Each kind reads its header, its quantity calculations and an amounts body that descends
 * hg, og, lg, ulg and positions, handing each level's number down as the prefix of the next. Many
 * branches test the Schemaversion set in onre(), so onre() must run first. Repeated elements go
 * into lists created on the first add, so an absent sequence yields null rather than an empty
 * list.
 */
using System;
using System.Collections.Generic;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Error;
using System.IO;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import
{
    /// <summary>
    /// Apart from pos_mengenberechnung, the state it uses (Xsd, Schemaversion, DictGrafik,
    /// ListLuecken) is inherited from OnTypDef. The protected methods are the element readers; the
    /// private Do methods read one concrete element kind each.
    /// </summary>
    public class OnRe : OnTypDef
    {
        /// <summary>
        /// Calculation of the position sub-result read most recently, in the format before
        /// E20210301. onre_positionsteilergebnis_type sets it and DoP_Zeilen converts it right
        /// after reading p. It is reset to null at the start of every sub-result, so in newer
        /// schemas it stays null and no earlier position's calculation is left in it.
        /// </summary>
        private MbA2063 pos_mengenberechnung;

        /// <summary>
        /// Every read in this class goes through the reader given here, stored in Xsd; nothing can
        /// be parsed before it is set.
        /// </summary>
        public OnRe(A2063Reader reader) { Xsd = reader; }

        /// <summary>
        /// The abrechnungsid attribute is read as a UUID through the shared uuid_type.
        /// </summary>
        protected Guid onre_abrechnungsid_type()
        {
            return uuid_type();
        }

        /// <summary>
        /// Maps the korrekturart text to the enum. "Ergänzt" gives Ergaenzt and "Gestrichen" gives
        /// Gestrichen. Any other text is reported as a fatal error, and NichtGesetzt is returned so
        /// the caller still gets a value.
        /// </summary>
        protected KorrekturartA2063 onre_korrekturart_type()
        {
            var korrekturart = KorrekturartA2063.NichtGesetzt;
            // The attribute text is compared exactly as read, umlaut included; any other spelling
            // falls to the default branch.
            string aChoice = Xsd.String();
            switch (aChoice)
            {
                case "Ergänzt":
                    korrekturart = KorrekturartA2063.Ergaenzt;
                    break;
                case "Gestrichen":
                    korrekturart = KorrekturartA2063.Gestrichen;
                    break;
                default:
                    Xsd.Ae.OnError("Korrekturart (intern)", ErrorType.Fatal, "Ungültige Korrekturart {0}!", aChoice);
                    break;
            }

            return korrekturart;
        }

        /// <summary>
        /// Reads the correction attributes of the element that was just opened, so callers run it
        /// after Element_Begin and before ComplexType_Begin. From E20210301 on, abrechnungsid is
        /// read, and korrekturart is read with the optional flag false. Older schemas carry no such
        /// attributes: nothing is read and abrechnungsid becomes a default Guid.
        /// </summary>
        protected void onre_korrekturinfo_group(out Guid abrechnungsid, out KorrekturartA2063 korrekturart)
        {
            korrekturart = KorrekturartA2063.NichtGesetzt; // muss auf jeden Fall initialisiert werden, da out.
            if (Schemaversion >= Schema.Version.E20210301)
            {
                Xsd.Attrib(A2063.abrechnungsid, onre_abrechnungsid_type, out abrechnungsid);
                Xsd.Attrib(A2063.korrekturart, onre_korrekturart_type, out korrekturart, false);
            }
            else
            {
                abrechnungsid = new Guid(); // Entwurfsstatus
            }
        }

        /// <summary>
        /// Reads the auxiliary calculation list in the format used from E20210301: one or more
        /// zeile elements. Each holds correction attributes and then either a k row read as a
        /// comment or an h row read as a formula result tagged Hilfsergebnis. The attributes are
        /// read before the row and copied onto it afterwards, because the row object exists only
        /// once the choice is resolved. The list is null only when no row was produced.
        /// </summary>
        protected List<AMBLA2063.Zeile> onre_hilfsberechnungen_type()
        {
            // Opens the content of hilfsberechnungen; the matching ComplexType_End follows after
            // the last zeile.
            Xsd.ComplexType_Begin();
            List<AMBLA2063.Zeile> zeilen = null;
            do
            {
                Xsd.Element_Begin(A2063.zeile);
                // Attributes belong to the zeile element itself, so they are read before its
                // content is opened.
                onre_korrekturinfo_group(out var abrechnungsid, out var korrekturart);
                Xsd.ComplexType_Begin();
                // Index 1 picks the k reader and 2 the h reader, following the argument order; any
                // other index gives null and no row is added.
                AMBLA2063.Zeile zeile = Xsd.Choice(true, A2063.k, A2063.h) switch
                {
                    1 => DoZeile_k(),
                    2 => DoZeile_h(),
                    _ => null
                };
                // Only a created row gets the correction data, closes its zeile and is appended;
                // the list is created on the first append.
                if (zeile != null)
                {
                    zeile.abrechnungsid = abrechnungsid;
                    zeile.korrekturart = korrekturart;
                    Xsd.ComplexType_End();
                    Xsd.Element_End(A2063.zeile);
                    (zeilen ??= new List<AMBLA2063.Zeile>()).Add(zeile);
                }
            } while (Xsd.TestElement(A2063.zeile));
            Xsd.ComplexType_End();
            return zeilen;
        }

        /// <summary>
        /// Reads a comment row: the required k text and an optional k_korrigiert, each wrapped in
        /// an MbA2063Kommentar. k_korrigiert stays unset when its element is absent.
        /// </summary>
        private AMBLA2063.Zeile_k DoZeile_k()
        {
            var zeilek = new AMBLA2063.Zeile_k();
            Xsd.Element(A2063.k, mebe_kommentar_type, out var kk);
            zeilek.k = new MbA2063Kommentar { Comment = kk };
            if (Xsd.Element(A2063.k_korrigiert, mebe_kommentar_type, out var kkk, false))
            {
                zeilek.k_korrigiert = new MbA2063Kommentar { Comment = kkk };
            }
            return zeilek;
        }

        /// <summary>
        /// Reads a formula-result row: the original a, then at most one correction. The correction
        /// is either a full replacement formula (a_korrigiert) or only a corrected quantity
        /// (a_ergebniskorrigiert, read with berechnetemenge_type). If neither element follows, no
        /// case matches and both stay unset.
        /// </summary>
        private AMBLA2063.Zeile_a DoZeile_a()
        {
            var zeilea = new AMBLA2063.Zeile_a();
            Xsd.Element(A2063.a, mebe_formelergebnis_type, out zeilea.a);
            switch (Xsd.Choice(false, A2063.a_korrigiert, A2063.a_ergebniskorrigiert))
            {
                case 1:
                    Xsd.Element(A2063.a_korrigiert, mebe_formelergebnis_type, out zeilea.a_korrigiert);
                    break;
                case 2:
                    Xsd.Element(A2063.a_ergebniskorrigiert, berechnetemenge_type, out zeilea.a_ergebniskorrigiert);
                    break;
            }

            return zeilea;
        }

        /// <summary>
        /// Same pattern as DoZeile_a for a sub-result row. t is followed optionally by t_korrigiert
        /// of the same type, or by t_ergebniskorrigiert holding only a calculated quantity.
        /// </summary>
        private AMBLA2063.Zeile_t DoZeile_t()
        {
            var zeilet = new AMBLA2063.Zeile_t();
            Xsd.Element(A2063.t, mebe_teilergebnis_type, out zeilet.t);
            switch (Xsd.Choice(false, A2063.t_korrigiert, A2063.t_ergebniskorrigiert))
            {
                case 1:
                    Xsd.Element(A2063.t_korrigiert, mebe_teilergebnis_type, out zeilet.t_korrigiert);
                    break;
                case 2:
                    Xsd.Element(A2063.t_ergebniskorrigiert, berechnetemenge_type, out zeilet.t_ergebniskorrigiert);
                    break;
            }
            return zeilet;
        }

        /// <summary>
        /// Reads an auxiliary-result row. Its optional correction works like the one in DoZeile_a.
        /// </summary>
        private AMBLA2063.Zeile_h DoZeile_h()
        {
            var zeileh = new AMBLA2063.Zeile_h();
            Xsd.Element(A2063.h, mebe_formelergebnis_type, out zeileh.h);
            // h is read with the same reader as an a result, so its Type is overwritten with
            // Hilfsergebnis to mark it as an auxiliary result; KonvertiereMb also dispatches on
            // this Type.
            zeileh.h.Type = MbItemType.Hilfsergebnis;
            switch (Xsd.Choice(false, A2063.h_korrigiert, A2063.h_ergebniskorrigiert))
            {
                case 1:
                    Xsd.Element(A2063.h_korrigiert, mebe_formelergebnis_type, out zeileh.h_korrigiert);
                    // The corrected formula gets the same tag. The quantity-only correction in
                    // case 2 has no Type and is left as read.
                    zeileh.h_korrigiert.Type = MbItemType.Hilfsergebnis;
                    break;
                case 2:
                    Xsd.Element(A2063.h_ergebniskorrigiert, berechnetemenge_type, out zeileh.h_ergebniskorrigiert);
                    break;
            }
            return zeileh;
        }

        /// <summary>
        /// Reads a position sub-result: position reference, keyword group, unit, lz and akz, then a
        /// tail that depends on the schema. Before E20210301 the element contains its own
        /// calculation, then ergebnis, then an optional variable. From E20210301 on, the optional
        /// variable comes before ergebnis and the calculation lives in separate zeile elements. The
        /// reads follow the element order of each version.
        /// </summary>
        protected AMBLA2063.Positionsteilergebnis onre_positionsteilergebnis_type()
        {
            var pt = new AMBLA2063.Positionsteilergebnis();
            // Cleared first so that a newer schema, or a sub-result without a calculation, does
            // not keep the previous position's calculation.
            pos_mengenberechnung = null;
            Xsd.ComplexType_Begin();
            Xsd.Element(A2063.posnr, lv_posnr_ref_type, out pt.posnr);
            pt.stichwort = stichwort_group();
            Xsd.Element(A2063.eh, einheit_type, out pt.einheit);
            Xsd.Element(A2063.lz, lz_type, out pt.lz);
            Xsd.Element(A2063.akz, akz_type, out pt.akz);
            if (Schemaversion < Schema.Version.E20210301)
            {
                // The old-format calculation is stored in the field rather than in pt, because
                // DoP_Zeilen converts it into rows of the enclosing p_zeile.
                Xsd.Element(A2063.berechnung, mebe_mengenberechnung_type, out pos_mengenberechnung);
                Xsd.Element(A2063.ergebnis, berechnetemenge_type, out pt.ergebnis);
                Xsd.Element(A2063.variable, variablenbezeichner_type, out pt.variable, false);
            }
            else
            {
                Xsd.Element(A2063.variable, variablenbezeichner_type, out pt.variable, false);
                Xsd.Element(A2063.ergebnis, berechnetemenge_type, out pt.ergebnis);
            }
            Xsd.ComplexType_End();
            return pt;
        }
        
        /// <summary>
        /// Die Mengenberechnungen. Wer hätte das gedacht?
        /// </summary>
        protected List<AMBLA2063> onre_mengenberechnung_group(bool required, ref MbA2063Hilfsberechnung hbglob)
        {
            // In schemaversion 2009 gibt es die Berechnungen auf
            // globalem Niveau auch noch.
            if (Schemaversion == Schema.Version.E20090601)
            {
                // Only in E20090601 can a global auxiliary calculation precede the sheet list. It
                // is stored through hbglob, which the invoice readers pass as their header's hb;
                // the header reads hb itself only from E20150715 on.
                Xsd.Element(A2063.hilfsberechnungen, mebe_hilfsberechnungen_type, out hbglob, false);
            }
            // Returns null when the optional mengenberechnung element is absent; otherwise one
            // AMBLA2063 per ambl sheet, in document order.
            List<AMBLA2063> ambls = null;
            // The invoice readers pass required as true for schemas before E20210301 and
            // NurMengenErmittlung always passes true, so only from E20210301 on may an invoice
            // omit the whole block.
            if (Xsd.Element_Begin(A2063.mengenberechnung, required))
            {
                Xsd.ComplexType_Begin();
                do
                {
                    var ambl = new AMBLA2063();
                    Xsd.Element_Begin(A2063.ambl);
                    // Each sheet carries its number in the nr attribute, followed by bezeichnung,
                    // optional graphics, optional auxiliary calculations and the position rows, in
                    // that order.
                    Xsd.Attrib(A2063.nr, amblnr_type, out ambl.nr);
                    Xsd.ComplexType_Begin();
                    Xsd.Element(A2063.bezeichnung, amblbez_type, out ambl.bezeichnung);
                    // Graphics tables are looked for only after E20090601. When one is read,
                    // Helper.OnGrafiken is called with the shared DictGrafik and the Grafik folder
                    // below Globals.PathWork.
                    if (Schemaversion > Schema.Version.E20090601 && Xsd.TestElement(A2063.grafiktabelle))
                    {
                        ambl.grafiktabelle = grafiktabelle_group();
                        Helper.OnGrafiken(DictGrafik, Path.Combine(Globals.PathWork, "Grafik"));
                    }

                    // Only exactly E20210301 reads the zeile-based list directly. Every other
                    // version reads the older calculation type and converts it.
                    if (Schemaversion == Schema.Version.E20210301)
                    {
                        // neues Format
                        Xsd.Element(A2063.hilfsberechnungen, onre_hilfsberechnungen_type, out ambl.hilfsberechnungen, false);
                    }
                    else
                    {
                        // Normalfall: bis einschließlich Schemaversion 2015, !!!nicht!!! zwischen 2015 und 2021 laut Spezifikation.
                        if (Xsd.Element(A2063.hilfsberechnungen, mebe_hilfsberechnungen_type, out var hilfsberechnung, false))
                        {
                            // The conversion gives each item a row with korrekturart NichtGesetzt
                            // and no abrechnungsid read; a calculation without items leaves
                            // hilfsberechnungen null.
                            ambl.hilfsberechnungen = KonvertiereMb(hilfsberechnung);
                        }
                    }
                    // Position rows come after the auxiliary calculations and before the sheet is
                    // closed; DoP_Zeilen picks the layout from the schema version.
                    ambl.p_zeilen = DoP_Zeilen();

                    Xsd.ComplexType_End();
                    Xsd.Element_End(A2063.ambl);
                    (ambls ??= new List<AMBLA2063>()).Add(ambl);
                } while (Xsd.TestElement(A2063.ambl));
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.mengenberechnung);
            }
            return ambls;
        }

        /// <summary>
        /// Reads the position rows of a sheet, at least one in either layout. From E20210301 on,
        /// each p_zeile holds correction attributes, the sub-result p, an optional correction and a
        /// berechnung element with zeile rows. Older schemas have bare p elements whose calculation
        /// sits inside p and is converted into rows afterwards.
        /// </summary>
        private List<AMBLA2063.P_Zeile> DoP_Zeilen()
        {
            List<AMBLA2063.P_Zeile> list = null;
            if (Schemaversion >= Schema.Version.E20210301)
            {
                // Neuer Datenträger
                do
                {
                    var p_zeile = new AMBLA2063.P_Zeile();
                    // The correction attributes belong to p_zeile, so they are read right after it
                    // is opened and before its content.
                    Xsd.Element_Begin(A2063.p_zeile);
                    onre_korrekturinfo_group(out var abrechnungsid, out var korrekturart);
                    p_zeile.abrechnungsid = abrechnungsid;
                    p_zeile.korrekturart = korrekturart;

                    Xsd.ComplexType_Begin();

                    Xsd.Element(A2063.p, onre_positionsteilergebnis_type, out p_zeile.p);
                    // At most one correction follows p: a full corrected sub-result, or only a
                    // corrected quantity. With neither, both fields stay unset.
                    switch (Xsd.Choice(false, A2063.p_korrigiert, A2063.p_ergebniskorrigiert))
                    {
                        case 1:
                            Xsd.Element(A2063.p_korrigiert, onre_positionsteilergebnis_type, out p_zeile.p_korrigiert);
                            break;
                        case 2:
                            Xsd.Element(A2063.p_ergebniskorrigiert, berechnetemenge_type, out p_zeile.p_ergebniskorrigiert);
                            break;
                    }

                    // The berechnung element is always opened here and wraps the zeile rows;
                    // DoZeilen relies on this code to open and close its content.
                    Xsd.Element_Begin(A2063.berechnung);
                    Xsd.ComplexType_Begin();
                    p_zeile.zeilen = DoZeilen();
                    Xsd.ComplexType_End();
                    Xsd.Element_End(A2063.berechnung);

                    Xsd.ComplexType_End();

                    Xsd.Element_End(A2063.p_zeile);
                    (list ??= new List<AMBLA2063.P_Zeile>()).Add(p_zeile);
                } while (Xsd.TestElement(A2063.p_zeile));
            }
            else
            {
                // Alter Datenträger
                do
                {
                    var p_zeile = new AMBLA2063.P_Zeile();

                    // Reading p sets pos_mengenberechnung, which the next line converts, so these
                    // two calls must stay together and in this order.
                    Xsd.Element(A2063.p, onre_positionsteilergebnis_type, out p_zeile.p);
                    // A conversion without rows becomes an empty list, so in the old layout zeilen
                    // is never null.
                    p_zeile.zeilen = KonvertiereMb(pos_mengenberechnung) ?? [];

                    (list ??= []).Add(p_zeile);
                } while (Xsd.TestElement(A2063.p));
            }

            return list;
        }

        /// <summary>
        /// Converts an old calculation into rows by dispatching on each item's Type: Kommentar to a
        /// k row, Ergebnis to an a row, Teilergebnis to a t row, Hilfsergebnis to an h row. Items
        /// of any other Type are skipped. The casts require each item's runtime class to match its
        /// Type. Example: items typed Kommentar, Ergebnis, Kommentar yield a Zeile_k, a Zeile_a and
        /// a Zeile_k in that order. A null Berechnung yields null.
        /// </summary>
        private static List<AMBLA2063.Zeile> KonvertiereMb(MbA2063 posMb)
        {
            List<AMBLA2063.Zeile> zeilen = null;
            if (posMb.Berechnung != null)
            {
                foreach (var item in posMb.Berechnung)
                {
                    AMBLA2063.Zeile zeile = null;
                    switch (item.Type)
                    {
                        case MbItemType.Kommentar:
                            zeile = new AMBLA2063.Zeile_k();
                            ((AMBLA2063.Zeile_k)zeile).k = (MbA2063Kommentar)item;
                            break;
                        case MbItemType.Ergebnis:
                            zeile = new AMBLA2063.Zeile_a();
                            ((AMBLA2063.Zeile_a)zeile).a = (MbA2063FormelErgebnis)item;
                            break;
                        case MbItemType.Teilergebnis:
                            zeile = new AMBLA2063.Zeile_t();
                            ((AMBLA2063.Zeile_t)zeile).t = (MbA2063TeilErgebnis)item;
                            break;
                        case MbItemType.Hilfsergebnis:
                            zeile = new AMBLA2063.Zeile_h();
                            ((AMBLA2063.Zeile_h)zeile).h = (MbA2063FormelErgebnis)item;
                            break;
                    }

                    if (zeile != null)
                    {
                        // Converted rows carry no correction state, so korrekturart is set to
                        // NichtGesetzt explicitly.
                        zeile.korrekturart = KorrekturartA2063.NichtGesetzt;
                        (zeilen ??= []).Add(zeile);
                    }
                }
            }
            return zeilen;
        }

        /// <summary>
        /// Same loop as onre_hilfsberechnungen_type but with all four row kinds. It does not open
        /// or close the surrounding complex type; DoP_Zeilen does that around the berechnung
        /// element.
        /// </summary>
        private List<AMBLA2063.Zeile> DoZeilen()
        {
            List<AMBLA2063.Zeile> zeilen = null;
            do
            {
                Xsd.Element_Begin(A2063.zeile);
                onre_korrekturinfo_group(out var abrechnungsid, out var korrekturart);
                Xsd.ComplexType_Begin();
                // Indexes 1 to 4 follow the argument order k, a, t, h; any other index leaves the
                // row null and it is not added.
                AMBLA2063.Zeile zeile = Xsd.Choice(true, A2063.k, A2063.a, A2063.t, A2063.h) switch
                {
                    1 => DoZeile_k(),
                    2 => DoZeile_a(),
                    3 => DoZeile_t(),
                    4 => DoZeile_h(),
                    _ => null
                };
                if (zeile != null)
                {
                    zeile.abrechnungsid = abrechnungsid;
                    zeile.korrekturart = korrekturart;
                    Xsd.ComplexType_End();
                    Xsd.Element_End(A2063.zeile);
                    (zeilen ??= []).Add(zeile);
                }
            } while (Xsd.TestElement(A2063.zeile));
            return zeilen;
        }

        /// <summary>
        /// Reads the abgrenzung of a partial final invoice into re. Three interval sequences follow
        /// in fixed order (lvposition, akz, lz), each empty or repeated, and each interval is a
        /// von/bis pair read with the matching type. A list on re stays null when its sequence is
        /// empty.
        /// </summary>
        protected void onre_tsr_abgrenzung_group(TeilschlussRechnungA2063 re)
        {
            Xsd.Element_Begin(A2063.abgrenzung);
            Xsd.ComplexType_Begin();
            // LV-Positionen-Intervalle können fehlen oder mehrfach auftreten:
            while (Xsd.Element_Begin(A2063.lvposition, false))
            {
                var li = new TeilschlussRechnungA2063.LvPosIntervall();
                Xsd.ComplexType_Begin();
                Xsd.Element(A2063.von, lv_posnr_ref_type, out li.von);
                Xsd.Element(A2063.bis, lv_posnr_ref_type, out li.bis);
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.lvposition);
                (re.abgrenzungLvPos ??= new List<TeilschlussRechnungA2063.LvPosIntervall>()).Add(li);
            }

            // Akzintervalle können fehlen oder mehrfach auftreten:
            while (Xsd.Element_Begin(A2063.akz, false))
            {
                var ai = new TeilschlussRechnungA2063.AkzIntervall();
                Xsd.ComplexType_Begin();
                Xsd.Element(A2063.von, akz_type, out ai.von);
                Xsd.Element(A2063.bis, akz_type, out ai.bis);
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.akz);
                (re.abgrenzungAkz ??= new List<TeilschlussRechnungA2063.AkzIntervall>()).Add(ai);
            }

            // Leistungszeitraum-Intervalle können fehlen oder mehrfach auftreten:
            while (Xsd.Element_Begin(A2063.lz, false))
            {
                var lzi = new TeilschlussRechnungA2063.LeistungszeitraumIntervall();
                Xsd.ComplexType_Begin();
                Xsd.Element(A2063.von, lz_type, out lzi.von);
                Xsd.Element(A2063.bis, lz_type, out lzi.bis);
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.lz);
                (re.abgrenzungLZ ??= new List<TeilschlussRechnungA2063.LeistungszeitraumIntervall>()).Add(lzi);
            }
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.abgrenzung);
        }

        /// <summary>
        /// Reads the optional preisumrechnung block. When present it holds one or more
        /// rechnungsteilbetrag entries, each with lt and pp attributes and the amounts
        /// summe_exkl_pu and summe_inkl_pu. Returns null when the block is absent.
        /// </summary>
        protected List<PreisUmrechnungA2063> onre_preisumrechnung_group()
        {
            List<PreisUmrechnungA2063> rti = null;
            if (Xsd.Element_Begin(A2063.preisumrechnung, false))
            {
                Xsd.ComplexType_Begin();
                do
                {
                    var pui = new PreisUmrechnungA2063();
                    Xsd.Element_Begin(A2063.rechnungsteilbetrag);
                    // Both attributes are read before the element content is opened, as elsewhere
                    // in this reader.
                    Xsd.Attrib(A2063.lt, leistungsteil_type, out pui.lt);
                    Xsd.Attrib(A2063.pp, pp_type, out pui.pp);
                    Xsd.ComplexType_Begin();
                    Xsd.Element(A2063.summe_exkl_pu, betragmitpreisanteilen_type, out pui.summe_exkl_pu);
                    Xsd.Element(A2063.summe_inkl_pu, betragmitpreisanteilen_type, out pui.summe_inkl_pu);
                    Xsd.ComplexType_End();
                    Xsd.Element_End(A2063.rechnungsteilbetrag);
                    (rti ??= new List<PreisUmrechnungA2063>()).Add(pui);
                } while (Xsd.TestElement(A2063.rechnungsteilbetrag));
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.preisumrechnung);
            }
            return rti;
        }

        /// <summary>
        /// Fills rpos with its property group and then the required positionsergebnis, which holds
        /// one or more menge elements. Each menge has lz and akz attributes, and its text content
        /// is the quantity itself. That is why berechnetemenge_type is called directly inside the
        /// open element instead of through Xsd.Element.
        /// </summary>
        protected void onre_pos_group(RechnungsPositionA2063 rpos)
        {
            Xsd.Group(A2063.pos_eigenschaften, lv_element_simple_type, rpos);
            Xsd.Element_Begin(A2063.positionsergebnis);
            Xsd.ComplexType_Begin();
            do
            {
                var mes = new RechnungsPositionA2063.Menge();
                Xsd.Element_Begin(A2063.menge);
                Xsd.Attrib(A2063.lz, lz_type, out mes.lz);
                Xsd.Attrib(A2063.akz, akz_type, out mes.akz);
                mes.menge = berechnetemenge_type();
                Xsd.Element_End(A2063.menge);
                (rpos.mengen ??= new List<RechnungsPositionA2063.Menge>()).Add(mes);
            } while (Xsd.TestElement(A2063.menge));
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.positionsergebnis);
        }

        /// <summary>
        /// Reads the position-free layout: the preiserstellungsverfahren, a positionen list whose
        /// entries are numbered freely through their nr attribute, and an optional price conversion
        /// at the end.
        /// </summary>
        protected PosFreiRechnungA2063 onre_list_posfrei_group()
        {
            var pf = new PosFreiRechnungA2063();
            Xsd.Element(A2063.preiserstellungsverfahren, preiserstellungsverfahren_type, out pf.pev);
            Xsd.Element_Begin(A2063.positionen);
            Xsd.ComplexType_Begin();
            do
            {
                var rp = new RechnungsPositionA2063(PositionsTypA2063.TypPos);
                Xsd.Element_Begin(A2063.position);
                Xsd.Attrib(A2063.nr, posnrfrei_type, out var npf);
                Xsd.ComplexType_Begin();
                // The free number is set on the position before its content is read by
                // onre_pos_group.
                rp.Nummer.SetFrei(npf);
                onre_pos_group(rp);
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.position);
                (pf.listPos ??= new List<RechnungsPositionA2063>()).Add(rp);
            } while (Xsd.TestElement(A2063.position));
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.positionen);
            pf.preisumrechnung = onre_preisumrechnung_group();
            return pf;
        }

        /// <summary>
        /// Reads the positions of one ulg. Each grundtextnr gives a gtnr for its children, which
        /// are either unsplit positions (TypPos) or follow-up positions (TypFpos) that also carry
        /// an ftnr. Each position's number is built from ulgPraefix, then Gtnr, Ftnr and the
        /// optional Mfv are set. Returns the positions of all grundtextnr entries in one list.
        /// </summary>
        protected List<RechnungsPositionA2063> onre_list_pos_group(LvPosNummerA2063 ulgPraefix)
        {
            List<RechnungsPositionA2063> positionen = null;
            Xsd.Element_Begin(A2063.positionen);
            Xsd.ComplexType_Begin();
            do
            {
                Xsd.Element_Begin(A2063.grundtextnr);
                Xsd.Attrib(A2063.nr, gtnr_type, out var gtnr);
                Xsd.ComplexType_Begin();
                // The first child decides the kind for the whole grundtextnr; the chosen kind is
                // then read in a loop for as long as such elements follow.
                switch (Xsd.Choice(true, A2063.ungeteilteposition, A2063.folgeposition))
                {
                    case 1: // ungeteilte Position(en)
                        while (Xsd.Element_Begin(A2063.ungeteilteposition, false))
                        {
                            // ListLuecken is cleared for every position, as it is for every hg,
                            // og, lg and ulg, so each element starts with it null.
                            ListLuecken = null;
                            var rp = new RechnungsPositionA2063(PositionsTypA2063.TypPos)
                            {
                                Nummer = ulgPraefix
                            };
                            rp.Nummer.Gtnr = gtnr;
                            Xsd.Attrib(A2063.mfv, mfv_optional_type, out rp.Nummer.Mfv);
                            Xsd.ComplexType_Begin();
                            onre_pos_group(rp);
                            Xsd.ComplexType_End();
                            Xsd.Element_End(A2063.ungeteilteposition);
                            (positionen ??= new List<RechnungsPositionA2063>()).Add(rp);
                        }
                        break;
                    case 2: // Folgeposition(en)
                        while (Xsd.Element_Begin(A2063.folgeposition, false))
                        {
                            ListLuecken = null;
                            var rp = new RechnungsPositionA2063(PositionsTypA2063.TypFpos)
                            {
                                Nummer = ulgPraefix
                            };
                            rp.Nummer.Gtnr = gtnr;
                            // Only follow-up positions have an ftnr attribute, and it is read
                            // before mfv.
                            Xsd.Attrib(A2063.ftnr, ftnr_type, out var ftnr);
                            rp.Nummer.Ftnr = ftnr;
                            Xsd.Attrib(A2063.mfv, mfv_optional_type, out rp.Nummer.Mfv);
                            Xsd.ComplexType_Begin();
                            onre_pos_group(rp);
                            Xsd.ComplexType_End();
                            Xsd.Element_End(A2063.folgeposition);
                            (positionen ??= new List<RechnungsPositionA2063>()).Add(rp);
                        }
                        break;
                }
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.grundtextnr);
            } while (Xsd.TestElement(A2063.grundtextnr));
            Xsd.ComplexType_End();
            Xsd.Element_End();
            return positionen;
        }

        /// <summary>
        /// Reads the ulg list of one lg. Each ulg takes the lg number as its prefix and sets Ulg
        /// from its nr attribute. It then reads properties, positions, an optional price conversion
        /// and ulg_summe, in that order.
        /// </summary>
        protected List<RechnungsUlgA2063> onre_list_ulg_group(LvPosNummerA2063 lgPraefix)
        {
            List<RechnungsUlgA2063> unterleistungsgruppen = null;
            Xsd.Element_Begin(A2063.ulg_liste);
            Xsd.ComplexType_Begin();
            do
            {
                ListLuecken = null;
                var ulg = new RechnungsUlgA2063();
                Xsd.Element_Begin(A2063.ulg);
                ulg.Nummer = lgPraefix;
                Xsd.Attrib(A2063.nr, ulgnr_type, out ulg.Nummer.Ulg);
                Xsd.ComplexType_Begin();
                Xsd.Group(A2063.ulg_eigenschaften, lv_element_simple_type, ulg);
                // The ulg number, now including Ulg, becomes the prefix of its positions.
                ulg.listPos = onre_list_pos_group(ulg.Nummer);
                ulg.preisumrechnung = onre_preisumrechnung_group();
                Xsd.Element(A2063.ulg_summe, gruppensumme_type, out ulg.summe);
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.ulg);
                (unterleistungsgruppen ??= new List<RechnungsUlgA2063>()).Add(ulg);
            } while (Xsd.TestElement(A2063.ulg));
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.ulg_liste);
            return unterleistungsgruppen;
        }
        /// <summary>
        /// Reads the og header (lb, elb, svb, pv) into hdr before the lg list. Each lg then takes
        /// ogPraefix, sets Lg from its nr attribute and reads its properties, its ulg list and
        /// lg_summe. hdr is always created, even where the caller has no og level.
        /// </summary>
        protected List<RechnungsLgA2063> onre_list_lg_group(LvPosNummerA2063 ogPraefix, out OgHeaderA2063 hdr)
        {
            List<RechnungsLgA2063> leistungsgruppen = null;
            hdr = new OgHeaderA2063();
            lv_ogheader_group(out hdr.lb, out hdr.elb, out hdr.svb, out hdr.pv);
            Xsd.Element_Begin(A2063.lg_liste);
            Xsd.ComplexType_Begin();
            do
            {
                ListLuecken = null;
                var lg = new RechnungsLgA2063();
                Xsd.Element_Begin(A2063.lg);
                lg.Nummer = ogPraefix;
                Xsd.Attrib(A2063.nr, lgnr_type, out lg.Nummer.Lg);
                Xsd.ComplexType_Begin();
                Xsd.Group(A2063.lg_eigenschaften, lv_element_simple_type, lg);
                lg.listUlg = onre_list_ulg_group(lg.Nummer);
                Xsd.Element(A2063.lg_summe, gruppensumme_type, out lg.summe);
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.lg);
                (leistungsgruppen ??= new List<RechnungsLgA2063>()).Add(lg);
            } while (Xsd.TestElement(A2063.lg));
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.lg_liste);
            return leistungsgruppen;
        }

        /// <summary>
        /// Reads the og list. Each og extends hgPraefix with Og, reads its properties with
        /// lv_og_type, reads its lg list together with the og header stored in rog.hdr, and ends
        /// with og_summe.
        /// </summary>
        protected List<RechnungsOgA2063> onre_list_og_group(LvPosNummerA2063 hgPraefix)
        {
            List<RechnungsOgA2063> obergruppen = null;
            Xsd.Element_Begin(A2063.og_liste);
            Xsd.ComplexType_Begin();
            do
            {
                ListLuecken = null;
                var rog = new RechnungsOgA2063();
                Xsd.Element_Begin(A2063.og);
                rog.Nummer = hgPraefix;
                Xsd.Attrib(A2063.nr, ognr_type, out rog.Nummer.Og);
                Xsd.ComplexType_Begin();
                Xsd.Group(A2063.og_eigenschaften, lv_og_type, rog);
                rog.listLg = onre_list_lg_group(rog.Nummer, out rog.hdr);
                Xsd.Element(A2063.og_summe, gruppensumme_type, out rog.summe);
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.og);
                (obergruppen ??= new List<RechnungsOgA2063>()).Add(rog);
            } while (Xsd.TestElement(A2063.og));
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.og_liste);
            return obergruppen;
        }

        /// <summary>
        /// Top of the numbering hierarchy. Each hg sets Hg on its own Nummer from the nr attribute
        /// and passes that number down to its og list, followed by hg_summe.
        /// </summary>
        protected List<RechnungsHgA2063> onre_list_hg_group()
        {
            List<RechnungsHgA2063> hg = null;
            Xsd.Element_Begin(A2063.hg_liste);
            Xsd.ComplexType_Begin();
            do
            {
                ListLuecken = null;
                Xsd.Element_Begin(A2063.hg);
                var rhg = new RechnungsHgA2063();
                Xsd.Attrib(A2063.nr, hgnr_type, out rhg.Nummer.Hg);
                Xsd.ComplexType_Begin();
                Xsd.Group(A2063.hg_eigenschaften, lv_hg_type, rhg);
                rhg.listOg = onre_list_og_group(rhg.Nummer);
                Xsd.Element(A2063.hg_summe, gruppensumme_type, out rhg.summe);
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.hg);
                (hg ??= new List<RechnungsHgA2063>()).Add(rhg);
            } while (Xsd.TestElement(A2063.hg));
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.hg_liste);
            return hg;
        }

        /// <summary>
        /// Reads rechnungsbetraege. A layout choice decides the content class, then the total
        /// gesamtleistungssumme is read and, for E20090601 only, either one ustsatz or a list of
        /// ustanteile.
        /// </summary>
        protected RechnungsInhaltA2063 onre_body_group()
        {
            Xsd.Element_Begin(A2063.rechnungsbetraege);
            Xsd.ComplexType_Begin();
            RechnungsInhaltA2063 rb = null;
            LvPosNummerA2063 praefix = new LvPosNummerA2063();
            // From 2021 on the layout choice may be missing. It then yields 0, and an empty content
            // object is used.
            bool versuchGL = Schemaversion < Schema.Version.E20210301;
            // Indexes 1 to 4 follow hg, og, lg, posfrei. The og and lg layouts start from a newly
            // created prefix because no hg number lies above them.
            int gliederung = Xsd.Choice(versuchGL, A2063.gliederung_hg, A2063.gliederung_og, A2063.gliederung_lg, A2063.gliederung_posfrei);
            switch (gliederung)
            {
                // No layout: an empty content object is used so that the total below can still be
                // stored.
                case 0:
                    rb = new RechnungsInhaltA2063();
                    break;
                case 1: // Hauptgruppen
                    Xsd.ComplexType_Begin();
                    rb = new HgRechnungA2063 { listHg = onre_list_hg_group() };
                    break;
                case 2: // Obergruppen
                    Xsd.ComplexType_Begin();
                    rb = new OgRechnungA2063 { listOg = onre_list_og_group(praefix) };
                    break;
                case 3: // Leistungsgruppen
                    {
                        Xsd.ComplexType_Begin();
                        var lg = new LgRechnungA2063();
                        lg.listLg = onre_list_lg_group(praefix, out lg.hdr);
                        rb = lg;
                        break;
                    }
                case 4: // Positionsliste
                    Xsd.ComplexType_Begin();
                    rb = onre_list_posfrei_group();
                    break;
            }

            // Only a chosen layout opened a complex type, so only then are it and its element
            // closed here; with index 0 nothing was opened.
            if (gliederung != 0)
            {
                Xsd.ComplexType_End();
                Xsd.Element_End();
            }

            // The ComplexType_End at the end of this block pairs with the one opened right after
            // rechnungsbetraege.
            if (rb != null)
            {
                Xsd.Element(A2063.gesamtleistungssumme, gruppensumme_type, out rb.gesamtleistungssumme);
                if (Schemaversion == Schema.Version.E20090601)
                {
                    // E20090601 only. Index 1 reads a single ustsatz; index 2 reads ustanteile,
                    // one or more ustanteil entries, each with an ustkennzeichen attribute, a
                    // netto amount and an ustsatz.
                    switch (Xsd.Choice(true, A2063.ustsatz, A2063.ustanteile))
                    {
                        case 1: // ustsatz
                            Xsd.Element(A2063.ustsatz, ustsatz_type, out rb.ustsatz);
                            break;
                        case 2: // ustanteile
                            Xsd.Element_Begin(A2063.ustanteile);
                            Xsd.ComplexType_Begin();
                            do
                            {
                                var anteil = new RechnungsInhaltA2063.UstAnteil();
                                Xsd.Element_Begin(A2063.ustanteil);
                                Xsd.Attrib(A2063.ustkennzeichen, ustkennzeichen_type, out anteil.ustkz);
                                Xsd.ComplexType_Begin();
                                Xsd.Element(A2063.netto, betrag_type, out anteil.netto);
                                Xsd.Element(A2063.ustsatz, ustsatz_type, out anteil.ustsatz);
                                Xsd.ComplexType_End();
                                Xsd.Element_End(A2063.ustanteil);
                                (rb.ustanteile ??= new List<RechnungsInhaltA2063.UstAnteil>()).Add(anteil);
                            } while (Xsd.TestElement(A2063.ustanteil));
                            Xsd.ComplexType_End();
                            Xsd.Element_End(A2063.ustanteile);
                            break;
                    }
                }
                Xsd.ComplexType_End();
            }
            Xsd.Element_End(A2063.rechnungsbetraege);
            return rb;
        }

        /// <summary>
        /// Reads the invoice header: general key data into number, date, comment and external
        /// document number. From E20150715 on it also reads the leistungsteil table, the conversion
        /// percentages and an optional global auxiliary calculation into hb. For E20090601 those
        /// lists come from the root, and hb is filled later through onre_mengenberechnung_group.
        /// </summary>
        protected RechnungsHeaderA2063 onre_header_rechnung_group()
        {
            RechnungsHeaderA2063 hd = new RechnungsHeaderA2063();
            re_kenndaten_allgemein_group(out hd.rechnungsnummer, out hd.rechnungsdatum, out hd.kommentar, out hd.fremdbelegnummer);
            if (Schemaversion >= Schema.Version.E20150715)
            {
                hd.listLt = leistungsteiltabelle_group();
                hd.listPP = umrechungsprozentsaetze_group();
                Xsd.Element(A2063.hilfsberechnungen, mebe_hilfsberechnungen_type, out hd.hb, false);
            }
            return hd;
        }

        /// <summary>
        /// The header of a quantity survey holds only the processing state and a comment, both read
        /// by me_kenndaten_allgemein_group.
        /// </summary>
        protected void onre_header_mengenermittlung_group(out DatumA2063 bearbeitungsstand, out LargeStringA2063 kommentar )
        {
            me_kenndaten_allgemein_group(out bearbeitungsstand, out kommentar);
        }

        /// <summary>
        /// Reads the LV key data group, then, for E20090601 only, the leistungsteil table and the
        /// conversion percentages, and finally the akz table. For other versions listLt and listPP
        /// are null, because there those lists are read inside each invoice header.
        /// </summary>
        protected void onre_header_group(out LvKenndatenA2063 kd, out List<AkzElementA2063> listAkz, out List<LeistungsteilA2063> listLt, out List<PPA2063> listPP)
        {
            listLt = null;
            listPP = null;
            kd = new LvKenndatenA2063();
            Xsd.Group(A2063.lvkenndaten, lv_kenndaten_abrechnungslv_type, kd);
            if (Schemaversion == Schema.Version.E20090601)
            {
                listLt = leistungsteiltabelle_group();
                listPP = umrechungsprozentsaetze_group();
            }
            listAkz = akztabelle_group();
        }

        /// <summary>
        /// OnRE ist der Stammknoten einer Rechnung.
        /// </summary>
        public RechnungA2063 onre()
        {
            // The root is read as optional so that its absence can be reported as an error naming
            // the element actually found, with null returned to the caller.
            if (!Xsd.Element_Begin(A2063.onre, false))
            {
                Xsd.Ae.OnError("Stammknoten", ErrorType.Error, "Datenträger enthält keine Rechnung {0}!", Xsd.Element_PrintName());
                return null; // RechnungsklassenPrüfung
            }

            RechnungA2063 r = null;

            // The version comes from the last path segment of the document namespace, matched
            // against the short display names. When nothing matches, erfolg is false, E20090601 is
            // used, and a warning names both the version used and the given segment. The later
            // version checks in this class read the value set here.
            var schemaname = Path.GetFileName(Xsd.Namespace());
            Schemaversion = (Schema.Version)AvaEnumType.InitFromShortDisplay(Schema.Version.E20090601, schemaname, out var erfolg);
            if (!erfolg)
            {
                Xsd.Ae.OnError("Unbekannte Schemaversion", ErrorType.Warning, "Datenträger wird mit Schema {0} interpretiert! (Angegeben {1})", Schema.Version.E20090601.ShortDisplay, schemaname);
            }

            // Metadata and the header group come before the invoice kind, in this order.
            Xsd.ComplexType_Begin();
            MetadatenA2063 md = new MetadatenA2063();
            metadaten_group(md);
            onre_header_group(out var kd, out var listAkz, out var listLt, out var listPP);
            // The index follows the argument order; index 6, nurmengenermittlung, is offered only
            // when the version is not E20090601.
            switch (Schemaversion == Schema.Version.E20090601 // Gemäß Schemavers. 2009 kann bei Menge noch die Ermittlung angegeben sein.
                ? Xsd.Choice(true, A2063.abschlagsrechnung, A2063.teilschlussrechnung, A2063.schlussrechnung, A2063.regierechnung, A2063.einzelrechnung)
                // Ab 2015 wird auch ein CHOICE zwischen verschiedenen Rechnungs-Klassen und einem Elememt NichtRechnung zugelassen:
                : Xsd.Choice(true, A2063.abschlagsrechnung, A2063.teilschlussrechnung, A2063.schlussrechnung, A2063.regierechnung, A2063.einzelrechnung, A2063.nurmengenermittlung))
            {
                case 1: // Abschlagsrechnung
                    r = DoAbschlagsRechnung();
                    break;
                case 2: // Teilschlussrechnung
                    r = DoTeilschlussRechnung();
                    break;
                case 3: // Schlussrechnung
                    r = DoSchlussRechnung();
                    break;
                case 4: // RegieRechnung
                    r = DoRegieRechnung();
                    break;
                case 5: // EinzelRechnung
                    r = DoEinzelRechnung();
                    break;
                case 6: // NurMengenErmittlung nicht in 2009, nicht zwischen 2015 und 2021
                    r = DoNurMengenErmittlung();
                    break;
            }

            // If no invoice element was read, null is returned and the metadata and header read
            // above are not kept.
            if (r == null) { return null; }

            // Metadata, key data and the akz table read at the root are attached to whichever
            // invoice kind was read.
            r.md = md;
            r.kd = kd;
            r.listAkz = listAkz;
            // For E20090601 the leistungsteil table and percentages were read at the root, so they
            // are moved into the header hd of kinds derived from RechnungA2063MitBody.
            if ((AvaEnumType)Schemaversion == Schema.Version.E20090601 && r is RechnungA2063MitBody rm)
            {
                rm.hd.listLt = listLt;
                rm.hd.listPP = listPP;
            }
            return r;
        }

        /// <summary>
        /// Each invoice kind reads the same sequence: header, quantity calculations (required
        /// before E20210301) and amounts body. A kind only adds its own attributes or extra
        /// elements; the Abschlagsrechnung adds a running number in its nr attribute.
        /// </summary>
        private AbschlagsRechnungA2063 DoAbschlagsRechnung()
        {
            var abschlagsrechnung = new AbschlagsRechnungA2063();
            Xsd.Element_Begin(A2063.abschlagsrechnung);
            Xsd.Attrib(A2063.nr, fortlaufende_rechnungsnr_type, out abschlagsrechnung.nr);
            Xsd.ComplexType_Begin();

            abschlagsrechnung.hd = onre_header_rechnung_group();
            // hd.hb is passed by ref so that a global E20090601 auxiliary calculation ends up in
            // the header that was just read.
            abschlagsrechnung.listAMBL = onre_mengenberechnung_group(Schemaversion < Schema.Version.E20210301, ref abschlagsrechnung.hd.hb);
            abschlagsrechnung.ri = onre_body_group();

            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.abschlagsrechnung);
            return abschlagsrechnung;
        }

        /// <summary>
        /// Like the other invoice kinds, but between the header and the calculations it also reads
        /// arnr and the abgrenzung intervals.
        /// </summary>
        private TeilschlussRechnungA2063 DoTeilschlussRechnung()
        {
            TeilschlussRechnungA2063 teilschlussrechnung = new TeilschlussRechnungA2063();
            Xsd.Element_Begin(A2063.teilschlussrechnung);
            Xsd.Attrib(A2063.nr, fortlaufende_rechnungsnr_type, out teilschlussrechnung.nr);
            Xsd.ComplexType_Begin();

            teilschlussrechnung.hd = onre_header_rechnung_group();
            Xsd.Element(A2063.arnr, fortlaufende_rechnungsnr_type, out teilschlussrechnung.arnr);
            onre_tsr_abgrenzung_group(teilschlussrechnung);
            teilschlussrechnung.listAMBL = onre_mengenberechnung_group(Schemaversion < Schema.Version.E20210301, ref teilschlussrechnung.hd.hb);
            teilschlussrechnung.ri = onre_body_group();

            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.teilschlussrechnung);
            return teilschlussrechnung;
        }

        /// <summary>
        /// The Schlussrechnung has no nr attribute; otherwise it reads the common sequence.
        /// </summary>
        private SchlussRechnungA2063 DoSchlussRechnung()
        {
            SchlussRechnungA2063 schlussRechnung = new SchlussRechnungA2063();
            Xsd.Element_Begin(A2063.schlussrechnung);
            Xsd.ComplexType_Begin();

            schlussRechnung.hd = onre_header_rechnung_group();
            schlussRechnung.listAMBL = onre_mengenberechnung_group(Schemaversion < Schema.Version.E20210301, ref schlussRechnung.hd.hb);
            schlussRechnung.ri = onre_body_group();

            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.schlussrechnung);
            return schlussRechnung;
        }

        /// <summary>
        /// The Regierechnung reads an nr attribute, then the common sequence.
        /// </summary>
        private RegieRechnungA2063 DoRegieRechnung()
        {
            var regierechnung = new RegieRechnungA2063();
            Xsd.Element_Begin(A2063.regierechnung);
            Xsd.Attrib(A2063.nr, fortlaufende_rechnungsnr_type, out regierechnung.nr);
            Xsd.ComplexType_Begin();

            regierechnung.hd = onre_header_rechnung_group();
            regierechnung.listAMBL = onre_mengenberechnung_group(Schemaversion < Schema.Version.E20210301, ref regierechnung.hd.hb);
            regierechnung.ri = onre_body_group();

            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.regierechnung);
            return regierechnung;
        }

        /// <summary>
        /// The Einzelrechnung has no nr attribute and reads the common sequence.
        /// </summary>
        private EinzelRechnungA2063 DoEinzelRechnung()
        {
            var einzelrechnung = new EinzelRechnungA2063();
            Xsd.Element_Begin(A2063.einzelrechnung);
            Xsd.ComplexType_Begin();

            einzelrechnung.hd = onre_header_rechnung_group();
            einzelrechnung.listAMBL = onre_mengenberechnung_group(Schemaversion < Schema.Version.E20210301, ref einzelrechnung.hd.hb);
            einzelrechnung.ri = onre_body_group();

            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.einzelrechnung);
            return einzelrechnung;
        }

        /// <summary>
        /// Reads a quantity survey without an amounts body: its own short header, then a required
        /// mengenberechnung block.
        /// </summary>
        private NurMengenErmittlung DoNurMengenErmittlung()
        {
            var nurMengenErmittlung = new NurMengenErmittlung();
            Xsd.Element_Begin(A2063.nurmengenermittlung);
            Xsd.ComplexType_Begin();

            onre_header_mengenermittlung_group(out nurMengenErmittlung.bearbeitungsstand, out nurMengenErmittlung.kommentar);
            // There is no invoice header to receive a global auxiliary calculation, so a local
            // variable takes it and it is then dropped.
            MbA2063Hilfsberechnung dummy = null;
            nurMengenErmittlung.listAMBL = onre_mengenberechnung_group(true, ref dummy);
            
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.nurmengenermittlung);
            
            return nurMengenErmittlung;
        }
    }
}
