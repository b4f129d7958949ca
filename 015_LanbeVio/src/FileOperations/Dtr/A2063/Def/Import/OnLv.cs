/*
 * Reads the root element of an A2063 data carrier through the shared reader Xsd and hands every
 * parsed piece to an IImportLv callback instead of building a result object. Onlv is the entry
 * point: it works out the schema version, then reads the metadata, the header tables, the
 * Kenndaten of whichever LV kind is present and finally the body. The body walks the chosen
 * structure top-down (HG, OG, LG, ULG, positions), and each level passes its own Nummer to the
 * next as a prefix. Callbacks arrive in document order: a group's OnPosition comes before its
 * children and its sum callback after them. The inherited Schemaversion field, set once in Onlv,
 * decides which optional parts are read later.
 */
using System;
using System.Collections.Generic;
using System.IO;

using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Mb;


namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import
{
    public class OnLv : OnTypDef
    {
        /// <summary>
        /// Receives the parsed data in reading order: metadata, graphics, Leistungsteile, Zz table,
        /// Akz, global Hilfsberechnung, permitted discounts and, for newer schemas, the KW lists.
        /// Then come Kenndaten, Gliederung, positions and sums, LV sum, total price, variants and
        /// partial offers. Implementations must cope with nullable list and sum arguments, because
        /// several optional elements are reported even when they are absent.
        /// </summary>
        public interface IImportLv			// interface um die daten der on_lv zurück zu geben
        {
            // daten
            void OnMetadaten(MetadatenA2063 md);
            void OnGlobaleHilfsberechnung(MbA2063Hilfsberechnung hb);
            void OnKenndaten(LvKenndatenA2063 kd);
            void OnGliederung(LvGliederungA2063 gld);		// (erst mal) den Typ der Gliederung
            /// <summary>
            /// Called once per LG list, before any LG of it, with the OG prefix in force at that
            /// point; for a structure starting at LG this prefix is the empty number built in
            /// onlv_body_group.
            /// </summary>
            void OnLbKenndaten(LvPosNummerA2063 og, LbKenndaten lb, LbKenndaten elb, LvPositionA2063 pos, PreisErstellungsVerfahrenA2063 pv);
            /// <summary>
            /// progress is the reader's Progress value at the moment the entry has been fully read,
            /// so implementations can use it for a progress display.
            /// </summary>
            void OnPosition(int progress, LvPositionA2063 pos, PositionslueckenList listLuecken);   // die Positionsdaten des Lv
            void OnVariante(List<VarianteA2063> listVar);		// die Varianten des Lv
            void OnTeilangebot(List<TeilAngebotA2063> listTa);	// die Teilangebote des Lv
            void OnZzTabelle(List<ZzGruppeA2063> listZz);		// die Gruppen mit Zuordnungskennzeichen-Bezeichnungen
            void OnLvSumme(GruppenSummeTypeA2063 summe);
            void OnHgSumme(LvPositionA2063 hg, GruppenSummeTypeA2063 summe);
            void OnOgSumme(LvPositionA2063 og, GruppenSummeTypeA2063 summe);
            void OnLgSumme(LvPositionA2063 lg, GruppenSummeTypeA2063 summe);
            void OnUlgSumme(LvPositionA2063 ulg, GruppenSummeTypeA2063 summe);
            /// <summary>
            /// onlv_body_group always passes a partial-offer mark of 0 here, which stands for the
            /// normal execution sum of the whole LV.
            /// </summary>
            void OnGesamtPreis(TeilangebotsKennzeichenA2063 teilangebot, GesamtSummeA2063 summe);

            void OnZugelasseneNachlaesse(ZugelasseneNachlaesseA2063 zn);

            void OnAkz(List<AkzElementA2063> listAkz);
            void OnLeistungsteil(List<LeistungsteilA2063> listLt);
            void OnGrafiken(SortedDictionary<string, GrafikElementA2063> dictGrafik);

            void OnKwParameterListe(List<Pl_Parameterliste> listSp);
            void OnKwKennwerte(List<Pl_Parameterwert> listKw);
        }

        /// <summary>
        /// Set only in the constructor and used by every parse method; the null-forgiving operator
        /// at each call means a null callback fails at the first report.
        /// </summary>
        private readonly IImportLv _onlvCb;

        /// <summary>
        /// Puts the reader into the inherited Xsd property so all group methods share one read
        /// position; nothing is parsed until Onlv is called.
        /// </summary>
        public OnLv(IImportLv onCb, A2063Reader reader)			// Kontruktor
        {
            _onlvCb = onCb;
            Xsd = reader;
        }

        /// <summary>
        /// Shared by both the free and the numbered position lists, so a position's properties are
        /// read the same way whatever number format it has.
        /// </summary>
        protected void onlv_pos_group(LvPositionA2063 lpos)
        {
            _ = Xsd.Group(A2063.pos_eigenschaften, lv_wvb_pos_type, lpos, true);
        }

        /// <summary>
        /// Reads the flat list used when the Gliederung is posfrei. The price-finding method
        /// element comes first and is required, but its value is discarded. The do-while demands at
        /// least one position, and TestElement decides whether another follows.
        /// </summary>
        protected void onlv_list_posfrei_group()
        {
            _ = Xsd.Element(A2063.preiserstellungsverfahren, preiserstellungsverfahren_type, out _, true);
            _ = Xsd.Element_Begin(A2063.positionen, true);
            Xsd.ComplexType_Begin();
            do
            {
                // Reset for each position so gaps collected for an earlier entry are not carried
                // into this one; the position's own ListLuecken is what gets reported.
                ListLuecken = null;
                LvPositionA2063 lpos = new(PositionsTypA2063.TypPos);
                _ = Xsd.Element_Begin(A2063.position, true);
                // The attribute is read after Element_Begin and before ComplexType_Begin, the
                // order used throughout this file, so it belongs to the opened element and not to
                // its content.
                _ = Xsd.Attrib(A2063.nr, posnrfrei_type, out string nrfrei, true);	        // frei
                Xsd.ComplexType_Begin();
                lpos.Nummer.SetFrei(nrfrei);
                onlv_pos_group(lpos);
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.unknown);
                _onlvCb!.OnPosition(Xsd.Progress, lpos, lpos.ListLuecken);

            } while (Xsd.TestElement(A2063.position));
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.unknown);
        }

        /// <summary>
        /// Reads the positions under one ULG. Each grundtextnr holds either undivided positions or
        /// a Grundtext position followed by zero or more Folgepositionen. Every reported position
        /// carries the ULG prefix plus its own Gtnr, so the full number is assembled from the outer
        /// levels down.
        /// </summary>
        protected void onlv_list_pos_group(LvPosNummerA2063 ulgPraefix)
        {
            _ = Xsd.Element_Begin(A2063.positionen, true);
            Xsd.ComplexType_Begin();
            do
            {
                _ = Xsd.Element_Begin(A2063.grundtextnr, true);
                _ = Xsd.Attrib(A2063.nr, gtnr_type, out string gtnr, true);
                Xsd.ComplexType_Begin();
                // The case numbers follow the order of the names given to Choice: 1 for
                // ungeteilteposition, 2 for grundtext.
                switch (Xsd.Choice(true, A2063.ungeteilteposition, A2063.grundtext))
                {
                    case 1:		// ungeteilteposition
                        do
                        {
                            ListLuecken = null;
                            LvPositionA2063 lpos = new(PositionsTypA2063.TypPos) { Nummer = ulgPraefix };                        // typ
                            // The Gtnr comes from the enclosing grundtextnr attribute, so all
                            // undivided positions read in this loop share it and differ only by
                            // their Mfv attribute.
                            lpos.Nummer.Gtnr = gtnr;
                            _ = Xsd.Element_Begin(A2063.ungeteilteposition, true);
                            _ = Xsd.Attrib(A2063.mfv, mfv_optional_type, out lpos.Nummer.Mfv, true);
                            Xsd.ComplexType_Begin();
                            onlv_pos_group(lpos);
                            Xsd.ComplexType_End();
                            Xsd.Element_End(A2063.unknown);
                            _onlvCb!.OnPosition(Xsd.Progress, lpos, lpos.ListLuecken);
                        } while (Xsd.Element_Begin(A2063.ungeteilteposition, false));
                        break;
                    case 2:		// gpos
                        ListLuecken = null;
                        // The Grundtext position is reported before its Folgepositionen, so a
                        // callback has the parent in hand when the children arrive.
                        LvPositionA2063 gpos = new(PositionsTypA2063.TypGpos) { Nummer = ulgPraefix };                      // typ
                        gpos.Nummer.Gtnr = gtnr;
                        _ = Xsd.Group(A2063.grundtext, lv_grundtext_type, gpos, true);
                        _onlvCb!.OnPosition(Xsd.Progress, gpos, gpos.ListLuecken);
                        while (Xsd.Element_Begin(A2063.folgeposition, false))
                        {
                            ListLuecken = null;
                            LvPositionA2063 fpos = new(PositionsTypA2063.TypFpos);                      // typ
                            _ = Xsd.Element_Begin(A2063.folgeposition, true);
                            _ = Xsd.Attrib(A2063.ftnr, ftnr_type, out string ftnr, true);
                            // A Folgeposition takes the Grundtext position's number and then adds
                            // its own Ftnr. A Grundtext number with Gtnr set, combined with a ftnr
                            // attribute, gives a number carrying both parts.
                            fpos.Nummer = gpos.Nummer;
                            fpos.Nummer.Ftnr = ftnr;
                            _ = Xsd.Attrib(A2063.mfv, mfv_optional_type, out fpos.Nummer.Mfv, true);
                            Xsd.ComplexType_Begin();
                            onlv_pos_group(fpos);
                            Xsd.ComplexType_End();
                            Xsd.Element_End(A2063.unknown);
                            _onlvCb!.OnPosition(Xsd.Progress, fpos, fpos.ListLuecken);
                        }
                        break;
                }
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.unknown);

            } while (Xsd.TestElement(A2063.grundtextnr));
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.unknown);
        }

        /// <summary>
        /// Reads one ULG list. Every ULG starts from the LG prefix and sets its own Ulg part, is
        /// reported, and its positions are read with that number. Its optional sum is then
        /// reported. At least one ULG must be present.
        /// </summary>
        protected void onlv_list_ulg_group(LvPosNummerA2063 lgPraefix)
        {
            _ = Xsd.Element_Begin(A2063.ulg_liste, true);
            Xsd.ComplexType_Begin();
            do
            {
                ListLuecken = null;
                LvPositionA2063 ulg = new(PositionsTypA2063.TypUlg1);            // typ
                _ = Xsd.Element_Begin(A2063.ulg, true);
                ulg.Nummer = lgPraefix;
                _ = Xsd.Attrib(A2063.nr, ulgnr_type, out ulg.Nummer.Ulg, true);
                Xsd.ComplexType_Begin();
                _ = Xsd.Group(A2063.ulg_eigenschaften, lv_ulg_type, ulg, true);
                // Group headers report the inherited ListLuecken, reset above for this entry,
                // rather than a list held on the position object.
                _onlvCb!.OnPosition(Xsd.Progress, ulg, ListLuecken);
                onlv_list_pos_group(ulg.Nummer);
                // The sum is optional: OnUlgSumme is called in either case, so an implementation
                // may get a null sum when the element is missing.
                _ = Xsd.Element(A2063.ulg_summe, gruppensumme_type, out GruppenSummeTypeA2063? summe, false);
                _onlvCb!.OnUlgSumme(ulg, summe);
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.unknown);
            } while (Xsd.TestElement(A2063.ulg));
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.unknown);
        }

        /// <summary>
        /// Before the LG list, the OG header group is read (LB Kenndaten, extended LB Kenndaten, an
        /// optional position and the price-finding method) and passed on through OnLbKenndaten. The
        /// LGs follow the same pattern as the ULG level, one step higher.
        /// </summary>
        protected void onlv_list_lg_group(LvPosNummerA2063 ogPraefix)
        {
            lv_ogheader_group(out LbKenndaten? lb, out LbKenndaten? elb, out LvPositionA2063? pos, out PreisErstellungsVerfahrenA2063 pv);

            _onlvCb!.OnLbKenndaten(ogPraefix, lb, elb, pos, pv);

            _ = Xsd.Element_Begin(A2063.lg_liste, true);
            Xsd.ComplexType_Begin();
            do
            {
                ListLuecken = null;
                LvPositionA2063 lg = new(PositionsTypA2063.TypLg);            // typ
                _ = Xsd.Element_Begin(A2063.lg, true);
                lg.Nummer = ogPraefix;
                // The LG number overwrites only the Lg part of the number taken from the OG
                // prefix; the Hg and Og parts come from the enclosing levels.
                _ = Xsd.Attrib(A2063.nr, lgnr_type, out lg.Nummer.Lg, true);
                Xsd.ComplexType_Begin();
                _ = Xsd.Group(A2063.lg_eigenschaften, lv_lg_type, lg, true);
                _onlvCb!.OnPosition(Xsd.Progress, lg, ListLuecken);
                onlv_list_ulg_group(lg.Nummer);
                _ = Xsd.Element(A2063.lg_summe, gruppensumme_type, out GruppenSummeTypeA2063? summe, false);
                _onlvCb!.OnLgSumme(lg, summe);
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.unknown);
            } while (Xsd.TestElement(A2063.lg));
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.unknown);
        }

        /// <summary>
        /// Reads the OG level and nests one LG list inside each OG. A structure starting at OG
        /// enters here with the empty number from onlv_body_group, so only the Og part and below
        /// get filled.
        /// </summary>
        protected void onlv_list_og_group(LvPosNummerA2063 hgPraefix)
        {
            _ = Xsd.Element_Begin(A2063.og_liste, true);
            Xsd.ComplexType_Begin();
            do
            {
                ListLuecken = null;
                LvPositionA2063 og = new(PositionsTypA2063.TypOg);            // typ
                _ = Xsd.Element_Begin(A2063.og, true);
                og.Nummer = hgPraefix;
                _ = Xsd.Attrib(A2063.nr, ognr_type, out og.Nummer.Og, true);
                Xsd.ComplexType_Begin();
                _ = Xsd.Group(A2063.og_eigenschaften, lv_og_type, og, true);
                _onlvCb!.OnPosition(Xsd.Progress, og, ListLuecken);
                onlv_list_lg_group(og.Nummer);
                _ = Xsd.Element(A2063.og_summe, gruppensumme_type, out GruppenSummeTypeA2063? summe, false);
                _onlvCb!.OnOgSumme(og, summe);
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.unknown);
            } while (Xsd.TestElement(A2063.og));
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.unknown);
        }

        /// <summary>
        /// Top of the deepest structure. No prefix is passed in; each HG starts from the default
        /// number of a new LvPositionA2063 and fills in only its Hg part before the OG level takes
        /// over.
        /// </summary>
        protected void onlv_list_hg_group()
        {
            _ = Xsd.Element_Begin(A2063.hg_liste, true);
            Xsd.ComplexType_Begin();
            do
            {
                ListLuecken = null;
                LvPositionA2063 hg = new(PositionsTypA2063.TypHg);            // typ
                _ = Xsd.Element_Begin(A2063.hg, true);
                _ = Xsd.Attrib(A2063.nr, hgnr_type, out hg.Nummer.Hg, true);
                Xsd.ComplexType_Begin();
                _ = Xsd.Group(A2063.hg_eigenschaften, lv_hg_type, hg, true);
                _onlvCb!.OnPosition(Xsd.Progress, hg, ListLuecken);
                onlv_list_og_group(hg.Nummer);
                _ = Xsd.Element(A2063.hg_summe, gruppensumme_type, out GruppenSummeTypeA2063? summe, false);
                _onlvCb!.OnHgSumme(hg, summe);
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.unknown);
            } while (Xsd.TestElement(A2063.hg));
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.unknown);
        }

        /// <summary>
        /// Chooses one of four structures and descends into the matching entry level, reporting the
        /// Gliederung kind first. It then reads the optional LV sum and total price, and finally
        /// the variant and partial-offer tables, in that order.
        /// </summary>
        protected void onlv_body_group()
        {
            // An empty number used as the prefix when the structure starts at OG or LG, so the
            // missing upper parts stay at their defaults.
            LvPosNummerA2063 posNr = new();
            // Case numbers follow the argument order: HG, OG, LG, posfrei. Each case opens the
            // content, reads its list, and closes both content and element in the same way.
            switch (Xsd.Choice(true, A2063.gliederung_hg, A2063.gliederung_og, A2063.gliederung_lg, A2063.gliederung_posfrei))
            {
                case 1:     // hierarchisch HG
                    _onlvCb!.OnGliederung(LvGliederungA2063.GldHg);
                    Xsd.ComplexType_Begin();
                    onlv_list_hg_group();
                    Xsd.ComplexType_End();
                    Xsd.Element_End(A2063.unknown);
                    break;
                case 2:     // hierarchisch OG
                    _onlvCb!.OnGliederung(LvGliederungA2063.GldOg);
                    Xsd.ComplexType_Begin();
                    onlv_list_og_group(posNr);
                    Xsd.ComplexType_End();
                    Xsd.Element_End(A2063.unknown);
                    break;
                case 3:     // hierarchisch LG
                    _onlvCb!.OnGliederung(LvGliederungA2063.GldLg);
                    Xsd.ComplexType_Begin();
                    onlv_list_lg_group(posNr);
                    Xsd.ComplexType_End();
                    Xsd.Element_End(A2063.unknown);
                    break;
                case 4:     // posfrei
                    _onlvCb!.OnGliederung(LvGliederungA2063.GldFrei);
                    Xsd.ComplexType_Begin();
                    onlv_list_posfrei_group();
                    Xsd.ComplexType_End();
                    Xsd.Element_End(A2063.unknown);
                    break;
            }
            // Unlike the group sums, the LV sum and the normal execution total are reported only
            // when Element returns true, so these callbacks are skipped when the element is
            // absent.
            if (Xsd.Element(A2063.lv_summe, gruppensumme_type, out GruppenSummeTypeA2063? summe, false))
            {
                _onlvCb!.OnLvSumme(summe);
            }

            if (Xsd.Element(A2063.summenormalausfuehrung, gesamtsumme_type, out GesamtSummeA2063? nsumme, false))
            {
                _onlvCb!.OnGesamtPreis(new TeilangebotsKennzeichenA2063(0), nsumme);
            }

            // Varianten (VariantenZusammenstellungen)
            variantenzusammenstellungstabelle_group();

            // Teilangebote
            teilangebotstabelle_group();
        }

        /// <summary>
        /// Reads the header tables in fixed schema order and reports each one as soon as it is
        /// read. Table methods that return null when a table is absent still have their result
        /// passed on, so the callbacks must accept null.
        /// </summary>
        protected void onlv_header_group()
        {
            _onlvCb!.OnGrafiken(grafiktabelle_group());
            _onlvCb!.OnLeistungsteil(leistungsteiltabelle_group());
            _onlvCb!.OnZzTabelle(zztabelle_group());
            _onlvCb!.OnAkz(akztabelle_group());

            // The global Hilfsberechnung is optional; OnGlobaleHilfsberechnung is called in either
            // case with the out value.
            _ = Xsd.Element(A2063.hilfsberechnungen, mebe_hilfsberechnungen_type, out MbA2063Hilfsberechnung? hb, false);
            _onlvCb!.OnGlobaleHilfsberechnung(hb);

            _onlvCb!.OnZugelasseneNachlaesse(zugelassenenachlaesse_group());

            // The KW parameter list and Kennwerte exist only from the threshold version onward, so
            // older versions trigger neither KW callback.
            if (Schemaversion >= Schema.Version.E20150715)
            {
                List<Pl_Parameterliste> listKwParameter;
                // At exactly the threshold version the list is read in its kw_parameterliste form;
                // any later version uses pl_parameterlisten. Both results go to the same callback.
                if (Schemaversion == Schema.Version.E20150715)
                {
                    listKwParameter = kw_parameterliste_group();
                }
                else
                {
                    listKwParameter = pl_parameterlisten_group();
                }
                _onlvCb!.OnKwParameterListe(listKwParameter);
                _onlvCb!.OnKwKennwerte(kw_kennwerte_group());
            }
        }

        /// <summary>
        /// Shared tail for every LV kind once its attributes are read. It opens the content, reads
        /// the kind-specific Kenndaten group through procKenndaten, then the optional
        /// Zusatzangebote. OnKenndaten fires only after ZaList is filled, so the callback sees the
        /// complete Kenndaten. The body follows.
        /// </summary>
        private void DoRest(LvKenndatenA2063 kd, Action<LvKenndatenA2063> procKenndaten)
        {
            Xsd.ComplexType_Begin();
            _ = Xsd.Group(A2063.kenndaten, procKenndaten, kd, true);
            kd.ZaList = abrechnungs_lv_zusatzangebote();
            _onlvCb!.OnKenndaten(kd);
            onlv_body_group();
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.unknown);
        }

        /// <summary>
        /// Returns null when no zusatzangebote element exists and an empty list when it exists but
        /// holds no entries; the while loop allows zero entries.
        /// </summary>
        private List<ZusatzAngebotA2063>? abrechnungs_lv_zusatzangebote()
        {
            // Zusatzangebote
            List<ZusatzAngebotA2063>? zazs = null;
            if (Xsd.Element_Begin(A2063.zusatzangebote, false))
            {
                zazs = [];
                Xsd.ComplexType_Begin();
                while (Xsd.Element_Begin(A2063.zusatzangebot, false))
                {
                    ZusatzAngebotA2063 za = new();
                    _ = Xsd.Attrib(A2063.zusatzangebotslvnummer, zusatzangebotslvnummer_type, out za.zusatzangebotslvnummer, true);
                    Xsd.ComplexType_Begin();
                    _ = Xsd.Element_Begin(A2063.kenndaten, true);
                    Xsd.ComplexType_Begin();
                    _ = Xsd.Element(A2063.lvbezeichnung, text60_type, out za.lvbezeichnung, true);
                    // Each entry needs a number attribute and an LV name. The processing state is
                    // optional, so it may stay unset when missing.
                    _ = Xsd.Element(A2063.bearbeitungsstand, datum_type, out za.bearbeitungsstand, false);
                    Xsd.ComplexType_End();
                    Xsd.Element_End(A2063.unknown);
                    Xsd.ComplexType_End();
                    Xsd.Element_End(A2063.unknown);
                    zazs.Add(za);
                }
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.unknown);
            }
            return zazs;
        }

        /// <summary>
        /// Returns false and sends an error naming the element found when the root onlv element is
        /// missing. Otherwise it reads the whole LV and returns true.
        /// </summary>
        public bool Onlv()
        {
            if (Xsd.Element_Begin(A2063.onlv, false))
            {
                // The schema version is the last path segment of the namespace: a namespace ending
                // in a/b/c gives c, which is then looked up as a version short name.
                string ns = Path.GetFileName(Xsd.Namespace());
                // If the short name is unknown, InitFromShortDisplay leaves bFound false and the
                // default version given here is used. A warning names both that default and the
                // value found.
                Schemaversion = (Schema.Version)AvaEnumType.InitFromShortDisplay(Schema.Version.E20090601, ns, out bool bFound);
                if(!bFound)
                {
                    Xsd.SendError("Unbekannte Schemaversion", MsgTypeId.Warning, "Datenträger wird mit Schema {0} interpretiert! (Angegeben {1})", Schema.Version.E20090601.ShortDisplay, ns);
                }
                Xsd.ComplexType_Begin();
                MetadatenA2063 md = new();
                metadaten_group(md);
                _onlvCb!.OnMetadaten(md);

                onlv_header_group();

                LvKenndatenA2063 kd = new();
                // Case numbers follow the order of the ten LV kind names. Only the kinds that
                // carry numbering attributes read them before DoRest opens the content.
                switch (Xsd.Choice(true, A2063.entwurfs_lv, A2063.kostenschaetzungs_lv, A2063.ausschreibungs_lv, A2063.angebots_lv, A2063.alternativangebots_lv, A2063.abaenderungsangebot_lv, A2063.vertrags_lv, A2063.abrechnungs_lv, A2063.zusatzangebots_lv, A2063.vertragsanpassungs_lv))
                {
                    case 1:     // entwurfslv
                        DoRest(kd, lv_kenndaten_entwurfslv_type);
                        break;
                    case 2:     // kostenschaetzungslv
                        DoRest(kd, lv_kenndaten_kostenschaetzungslv_type);
                        break;
                    case 3:     // ausschreibungslv
                        DoRest(kd, lv_kenndaten_ausschreibungslv_type);
                        break;
                    case 4:     // angebotslv
                        DoRest(kd, lv_kenndaten_angebotslv_type);
                        break;
                    case 5:     // alternativangebotslv
                        // Alternative and modification offers require their offer number, while
                        // contract and billing LVs below read the same two attributes as optional.
                        _ = Xsd.Attrib(A2063.alternativangebotsnummer, altangnummer_type, out kd.Alternativangebotsnummer, true);
                        DoRest(kd, lv_kenndaten_alternativangebotslv_type);
                        break;
                    case 6:     // abaenderungsangebotslv
                        _ = Xsd.Attrib(A2063.abaenderungsangebotsnummer, altangnummer_type, out kd.Abaenderungsangebotsnummer, true);
                        DoRest(kd, lv_kenndaten_abaenderungsangebotslv_type);
                        break;
                    case 7:     // vertragslv
                        _ = Xsd.Attrib(A2063.alternativangebotsnummer, altangnummer_type, out kd.Alternativangebotsnummer, false);
                        _ = Xsd.Attrib(A2063.abaenderungsangebotsnummer, altangnummer_type, out kd.Abaenderungsangebotsnummer, false);
                        DoRest(kd, lv_kenndaten_vertragslv_type);
                        break;
                    case 8:	    // abrechnungslv
                        _ = Xsd.Attrib(A2063.alternativangebotsnummer, altangnummer_type, out kd.Alternativangebotsnummer, false);
                        _ = Xsd.Attrib(A2063.abaenderungsangebotsnummer, altangnummer_type, out kd.Abaenderungsangebotsnummer, false);
                        DoRest(kd, lv_kenndaten_abrechnungslv_type);
                        break;
                    case 9:	    // zusatzangebotslv
                        _ = Xsd.Attrib(A2063.zusatzangebotslvnummer, zusatzangebotslvnummer_type, out kd.Zusatzangebotsnummer, true);
                        DoRest(kd, lv_kenndaten_zusatzangebotslv_type);
                        break;
                    case 10:     // vertragsanpassungslv
                        // The contract-adjustment LV is reported as fatal when the version
                        // resolved to the default one, which is also the fallback for unknown
                        // namespaces.
                        if(Schemaversion == Schema.Version.E20090601)
                        {
                            Xsd.SendError("Stammknoten", MsgTypeId.Fatal, "Vertragsanpassungs-Lv in diesem Schema nicht gültig");
                        }
                        _ = Xsd.Attrib(A2063.vertragsanpassungslvnummer, vertragsanpassungslvnummer_type, out kd.Vertragsanpassungsnummer, true);
                        DoRest(kd, lv_kenndaten_vertragsanpassungslv_type);
                        break;
                }
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.unknown);
                return true;
            }
            else
            {
                Xsd.SendError("Stammknoten", MsgTypeId.Error, "Datenträger enthält kein Leistungsverzeichnis {0}!", Xsd.Element_PrintName());
                return false;
            }
        }

        /// <summary>
        /// Reports variants only when the table exists, so OnVariante is never called with an empty
        /// or null list. Each compilation needs a number, a name and at least one Zz-to-variant
        /// assignment; its total sum is optional.
        /// </summary>
        protected void variantenzusammenstellungstabelle_group()
        {
            if (Xsd.Element_Begin(A2063.variantenzusammenstellungstabelle, false))
            {
                List<VarianteA2063> listVar = [];
                Xsd.ComplexType_Begin();
                do
                {
                    VarianteA2063 var = new();
                    _ = Xsd.Element_Begin(A2063.variantenzusammenstellung, true);
                    _ = Xsd.Attrib(A2063.nr, variantenzusammenstellungsnummer_type, out var.Nr, true);
                    Xsd.ComplexType_Begin();
                    _ = Xsd.Element(A2063.bezeichnung, text60_type, out var.Bezeichnung, true);
                    _ = Xsd.Element_Begin(A2063.zuordnungen, true);
                    Xsd.ComplexType_Begin();
                    var.ListVarZz = [];
                    do
                    {
                        VarianteA2063.VarZz varzz = new();
                        _ = Xsd.Element_Begin(A2063.zuordnung, true);
                        _ = Xsd.Attrib(A2063.zz, zuordnungskennzeichen_type, out varzz.Zz, true);
                        Xsd.ComplexType_Begin();
                        _ = Xsd.Element(A2063.variantennummer, variantennummer_type, out varzz.Variante, true);
                        Xsd.ComplexType_End();
                        Xsd.Element_End(A2063.unknown);
                        var.ListVarZz.Add(varzz);
                    } while (Xsd.TestElement(A2063.zuordnung));
                    Xsd.ComplexType_End();
                    Xsd.Element_End(A2063.unknown);
                    // Set to null before the optional read, so a missing sum leaves a defined
                    // value rather than whatever the new object held.
                    var.Summe = null;
                    _ = Xsd.Element(A2063.gesamtsumme, gesamtsumme_type, out var.Summe, false);
                    Xsd.ComplexType_End();
                    Xsd.Element_End(A2063.unknown);
                    listVar.Add(var);
                } while (Xsd.TestElement(A2063.variantenzusammenstellung));
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.unknown);
                _onlvCb!.OnVariante(listVar);
            }
        }

        /// <summary>
        /// Reads the optional partial-offer sums and calls OnTeilangebot only when the table
        /// exists. Each partial offer needs at least one entry and a mark attribute. A name is read
        /// only from the threshold version on.
        /// </summary>
        protected void teilangebotstabelle_group()
        {
            if (Xsd.Element_Begin(A2063.teilangebotssummen, false))
            {
                List<TeilAngebotA2063> listTa = [];
                Xsd.ComplexType_Begin();
                do
                {
                    TeilAngebotA2063 te = new();
                    _ = Xsd.Element_Begin(A2063.teilangebot, true);
                    _ = Xsd.Attrib(A2063.teilangebotskennzeichen, teilangebotskennzeichen_type, out te.Kennzeichen, true);
                    Xsd.ComplexType_Begin();
                    if (Schemaversion >= Schema.Version.E20150715)
                    {
                        _ = Xsd.Element(A2063.bezeichnung, teilangebotsbezeichnung_type, out te.Bezeichnung, true);
                    }
                    // A null element leaves the offer with neither Angeboten nor sums set by this
                    // method, and the entry is still added to the list.
                    if (Xsd.IsNullElement() == false)
                    {
                        // Case 1 marks the partial offer as not offered. Case 2 reads its normal
                        // sum and, optionally, one sum per variant compilation.
                        switch (Xsd.Choice(true, A2063.nichtangeboten, A2063.summenormalausfuehrung))
                        {
                            case 1:
                                te.Angeboten = false;
                                Xsd.Element_End(A2063.unknown);
                                break;
                            case 2:
                                te.Angeboten = true;
                                _ = Xsd.Element(A2063.summenormalausfuehrung, gesamtsumme_type, out te.Normal, true);
                                te.ListVarSum = null;
                                // ListVarSum stays null when there are no variant compilations and
                                // becomes a list of at least one entry when there are.
                                if (Xsd.Element_Begin(A2063.variantenzusammenstellungen, false))
                                {
                                    te.ListVarSum = [];
                                    Xsd.ComplexType_Begin();
                                    do
                                    {
                                        TeilAngebotA2063.VarSumme vs = new();
                                        _ = Xsd.Element_Begin(A2063.summevariantenzusammenstellung, true);
                                        _ = Xsd.Attrib(A2063.nr, variantenzusammenstellungsnummer_type, out vs.Variante, true);
                                        Xsd.ComplexType_Begin();
                                        _ = Xsd.Element(A2063.summenormalausfuehrung, gesamtsumme_type, out vs.Summe, true);
                                        Xsd.ComplexType_End();
                                        Xsd.Element_End(A2063.unknown);
                                        te.ListVarSum.Add(vs);
                                    } while (Xsd.TestElement(A2063.summevariantenzusammenstellung));
                                    Xsd.ComplexType_End();
                                    Xsd.Element_End(A2063.unknown);
                                }
                                break;
                        }
                    }
                    Xsd.ComplexType_End();
                    Xsd.Element_End(A2063.unknown);
                    listTa.Add(te);
                } while (Xsd.TestElement(A2063.teilangebot));
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.unknown);
                _onlvCb!.OnTeilangebot(listTa);
            }
        }

        /// <summary>
        /// Returns null when the Zz table is missing and an empty list when it is present but
        /// empty. Within each group both the name and the variant list are optional, and ListVar
        /// stays null without a varianten element.
        /// </summary>
        protected List<ZzGruppeA2063>? zztabelle_group()
        {
            List<ZzGruppeA2063>? listZz = null;
            if (Xsd.Element_Begin(A2063.zztabelle, false))
            {
                listZz = [];
                Xsd.ComplexType_Begin();
                while (Xsd.Element_Begin(A2063.zzgruppe, false))
                {
                    ZzGruppeA2063 g = new();
                    _ = Xsd.Attrib(A2063.nr, zuordnungskennzeichen_type, out g.Zz, true);
                    Xsd.ComplexType_Begin();
                    _ = Xsd.Element(A2063.bezeichnung, zuordnungskennzeichenbezeichnung_type, out g.Bezeichnung, false);
                    g.ListVar = null;
                    if (Xsd.Element_Begin(A2063.varianten, false))
                    {
                        g.ListVar = [];
                        Xsd.ComplexType_Begin();
                        while (Xsd.Element_Begin(A2063.variante, false))
                        {
                            ZzGruppeA2063.VarBez v = new();
                            _ = Xsd.Attrib(A2063.nr, variantennummer_type, out v.Nummer, true);
                            Xsd.ComplexType_Begin();
                            _ = Xsd.Element(A2063.bezeichnung, variantenbezeichnung_type, out v.Bezeichnung, false);
                            Xsd.ComplexType_End();
                            Xsd.Element_End(A2063.unknown);
                            g.ListVar.Add(v);
                        }
                        Xsd.ComplexType_End();
                        Xsd.Element_End(A2063.unknown);
                    }
                    Xsd.ComplexType_End();
                    Xsd.Element_End(A2063.unknown);
                    listZz.Add(g);
                }
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.unknown);
            }
            return listZz;
        }

    }
}
