/*
 * Writes the A2063 data model as XML elements, with one method per schema type or group: each
 * opens an element on Writer, hands its children to smaller methods and closes it. The output
 * depends on Schemaversion and on the fields LvType, LvGliederung, PreisVerfahren and
 * MitPreisanteilen, which are read here and must be set before writing starts. Some methods leave
 * state for later calls. akztabelle_group stores the evaluation-key list that
 * berechnetemengen_group checks, and zugelassenenachlaesse_group sets NachlassAufPreisanteile for
 * nachlass_type. The basisdaten groups write the pending Grafiklinks and then clear them. Range
 * and pattern problems are reported through Writer.Ae, and the value is written afterwards, except
 * graphics that fail to load or are too large.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.FileOperations.AvaXml;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using System.Text.RegularExpressions;
using LanbeVio.DataTypes.Mb;
using static LanbeVio.FileOperations.Dtr.A2063.Def.Export.OnFormel;
using GrafikFormat = LanbeVio.FileOperations.Dtr.A2063.Def.GrafikElementA2063.GrafikFormat;
using IfcDatei = LanbeVio.FileOperations.Dtr.A2063.Def.IfcDatei;
using Leistungsbuch = LanbeVio.DataTypes.Lb.Leistungsbuch;
using LbKenndaten = LanbeVio.FileOperations.Dtr.A2063.Def.LbKenndaten;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Export
{
    public class OnTypDef : OnText
    {
        #region ###### Interne Variable ######

        /// <summary>
        /// Evaluation-key table captured by akztabelle_group and read by berechnetemengen_group,
        /// both to reject unknown keys and to split quantities per key. It stays at its previous
        /// value when akztabelle_group returns early for an LV type it does not handle, and it can
        /// be an empty list, not only null.
        /// </summary>
        private List<AkzElementA2063> _listAkz;

        /// <summary>
        /// LV numbering structure; lv_posnr_ref_type writes hierarchic lg/ulg-style numbers for
        /// GldUnbekannt, GldOg and GldLg and a single free number for every other value.
        /// </summary>
        protected LvGliederungA2063 LvGliederung;
        /// <summary>
        /// Kind of LV being written. It is only compared through IstLvType, and that comparison
        /// decides which optional elements and which kenndaten variants appear.
        /// </summary>
        protected LvTypeA2063 LvType;
        /// <summary>
        /// Pricing procedure of the LV. With Preisaufschlagsverfahren, lv_pos_basisdaten_group
        /// writes nichtangeboten for Entwurf and Ausschreibung positions and writes no price data
        /// for them.
        /// </summary>
        protected PreisErstellungsVerfahrenA2063 PreisVerfahren;
        /// <summary>
        /// Selects between the one-value and two-share forms: when set, amounts, lot definitions
        /// and conversion percentages are written as two price shares; otherwise only the single
        /// total or the first definition is written.
        /// </summary>
        protected bool MitPreisanteilen;
        /// <summary>
        /// Set by zugelassenenachlaesse_group and read by nachlass_type. The discount group must
        /// therefore be written before any discount, or nachlass_type uses whatever value was left
        /// from earlier.
        /// </summary>
        protected bool NachlassAufPreisanteile;

        /// <summary>
        /// Linear search for LvType among the arguments; returns true on the first match and false
        /// for an empty argument list. Example: with LvType Vertrag, IstLvType(Entwurf, Vertrag)
        /// matches at index 1 and returns true.
        /// </summary>
        public bool IstLvType(params LvTypeA2063[] types)
        {
            for (int i = 0; i < types.Length; i++)
            {
                if (types[i] == LvType)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region text_type

        /// <summary>
        /// Text with whitespace preserved (WsPreserve); the length bounds go straight to
        /// Writer.NormalizedString, and callers that omit them pass 0 for both.
        /// </summary>
        protected void text_type(A2063 tag, string text, int minlen = 0, int maxlen = 0)
        {
            Writer.NormalizedString(tag, text, Whitespace.WsPreserve, minlen, maxlen);
        }

        /// <summary>
        /// Shorthand for text bounded to 1..60 characters; most names, headings, titles and remarks
        /// in this class go through it.
        /// </summary>
        protected void text60_type(A2063 tag, string text)
        {
            text_type(tag, text, 1, 60);
        }
        #endregion

        #region    memo_type

        /// <summary>
        /// Plain multi-line text goes to ontext_memo_type, whereas formatmemo_type wraps the text
        /// in LangtextMitLuecken and uses ontext_text_type instead.
        /// </summary>
        protected void memo_type(A2063 tag, LargeStringA2063 text)
        {
            ontext_memo_type(tag, text);
        }

        /// <summary>
        /// Wraps the text in a new LangtextMitLuecken so it takes the same ontext_text_type path as
        /// long texts; comments, descriptions and notes are written through this method.
        /// </summary>
        protected void formatmemo_type(A2063 tag, LargeStringA2063 text)
        {
            ontext_text_type(tag, new LangtextMitLuecken(text));
        }

        /// <summary>
        /// For callers that already built a LangtextMitLuecken, such as position long texts with a
        /// reference item; it is passed on unchanged.
        /// </summary>
        protected void formatmemo_albl_type(A2063 tag, LangtextMitLuecken ltext)
        {
            ontext_text_type(tag, ltext);
        }
        #endregion

        #region    datum_type

        /// <summary>
        /// Date formatting is done entirely by Writer.WriteDatum.
        /// </summary>
        protected void datum_type(A2063 tag, DatumA2063 d)
        {
            Writer.WriteDatum(tag, d);
        }

        #endregion

        #region    datumzeit_type

        /// <summary>
        /// Date with time, formatted by Writer.WriteDatumZeit; used for the creation timestamp and
        /// the bid deadline.
        /// </summary>
        protected void datumzeit_type(A2063 tag, DatumZeitA2063 d)
        {
            Writer.WriteDatumZeit(tag, d);
        }
        #endregion

        #region    bild_type

        /// <summary>
        /// Base64-encodes the raw bytes into a single element. A null buffer writes nothing, not
        /// even an empty element, so callers need no null check of their own.
        /// </summary>
        protected void bild_type(A2063 tag, byte[] buffer)
        {
            if (buffer != null)
            {
                string data = Convert.ToBase64String(buffer);
                Writer.BeginElement(tag);
                Writer.WriteB64(data);
                Writer.EndElement(tag);
            }
        }
        #endregion

        #region    bildmitformat_type

        /// <summary>
        /// Writes a graphic: id as attribute, then title, format and Base64 data. A null element,
        /// or data rejected by GetGrafikDaten, writes nothing at all, so a bad picture drops the
        /// whole element instead of leaving it half written.
        /// </summary>
        protected void bildmitformat_type(A2063 tag, GrafikElementA2063 ge)
        {
            if (ge != null)
            {
                // The data are loaded and checked before the element is opened; this order is what
                // lets a rejected graphic leave no empty element behind.
                byte[] daten = GetGrafikDaten(ge);
                if (daten != null)
                {
                    // The id attribute has to be written between BeginElementAttribs and
                    // EndAttribs, before any child element; EndAttribs(false) keeps the element
                    // open for the children that follow.
                    Writer.BeginElementAttribs(tag);
                    grafikid_type(A2063.id, ge.Id);
                    Writer.EndAttribs(false);
                    text60_type(A2063.bezeichnung, ge.Bezeichnung);
                    grafikformat_type(A2063.format, ge.Format);
                    bild_type(A2063.daten, daten);
                    Writer.EndElement(tag);
                }
            }
        }
        #endregion

        #region    uuid_type

        /// <summary>
        /// Guid.ToString() without a format gives the hyphenated 32-digit form without braces, e.g.
        /// 8-4-4-4-12 hex groups.
        /// </summary>
        protected void uuid_type(A2063 tag, Guid uuid)
        {
            Writer.NormalizedString(tag, uuid.ToString(), Whitespace.WsPreserve);
        }

        #endregion

        #region   keystring


        /// <summary>
        /// Key strings use WsReplace instead of WsPreserve, so whitespace is normalised by the
        /// writer rather than kept as given.
        /// </summary>
        protected void keystring_type(A2063 tag, string text, int minlen = 0, int maxlen = 0)
        {
            Writer.NormalizedString(tag, text, Whitespace.WsReplace, minlen, maxlen);
        }


        /// <summary>
        /// The keystring variants differ only in name: each one ends in the same NormalizedString
        /// call with WsReplace and the given bounds, so the allowed character set named in a method
        /// is not checked by that method.
        /// </summary>
        protected void keystringpunkt_type(A2063 tag, string text, int minlen = 0, int maxlen = 0)
        {
            keystringpunktbindestrich_type(tag, text, minlen, maxlen);
        }

        protected void keystringpunktbindestrich_type(A2063 tag, string text, int minlen = 0, int maxlen = 0)
        {
            Writer.NormalizedString(tag, text, Whitespace.WsReplace, minlen, maxlen);
        }

        protected void keystringunderscore_type(A2063 tag, string text, int minlen = 0, int maxlen = 0)
        {
            Writer.NormalizedString(tag, text, Whitespace.WsReplace, minlen, maxlen);
        }

        protected void keystringunderscorepunktbindestrich_type(A2063 tag, string text, int minlen = 0, int maxlen = 0)
        {
            Writer.NormalizedString(tag, text, Whitespace.WsReplace, minlen, maxlen);
        }
        protected void keystringunderscorepunkt_type(A2063 tag, string text, int minlen = 0, int maxlen = 0)
        {
            Writer.NormalizedString(tag, text, Whitespace.WsReplace, minlen, maxlen);
        }
        /// <summary>
        /// Uppercase is not enforced here; the text goes through the same WsReplace call as the key
        /// strings.
        /// </summary>
        protected void grossbuchstaben_type(A2063 tag, string text, int minlen = 0, int maxlen = 0)
        {
            Writer.NormalizedString(tag, text, Whitespace.WsReplace, minlen, maxlen);
        }
        #endregion

        #region    betrag_type

        /// <summary>
        /// Money amounts pass 2 as the digit argument of Writer.Decimal, like percentages and LV
        /// quantities; computed quantities use 3 and characteristic numbers 5.
        /// </summary>
        protected void betrag_type(A2063 tag, GeldBetragA2063 value)
        {
            Writer.Decimal(tag, value, 2);
        }
        #endregion

        #region    prozent_type

        /// <summary>
        /// Percentages use the same digit argument, 2, as money amounts.
        /// </summary>
        protected void prozent_type(A2063 tag, ProzentA2063 value)
        {
            Writer.Decimal(tag, value, 2);
        }
        #endregion

        #region  ustsatz_type

        /// <summary>
        /// VAT rates use the same writer call and digit argument as prozent_type.
        /// </summary>
        protected void ustsatz_type(A2063 tag, ProzentA2063 value)
        {
            Writer.Decimal(tag, value, 2);
        }
        #endregion

        #region  ustkennzeichen_type

        /// <summary>
        /// The enum is turned into its numeric code through short and then byte, and Writer.Number
        /// receives the byte.
        /// </summary>
        protected void ustkennzeichen_type(A2063 tag, UstKennzeichenA2063 ukz)
        {
            Writer.Number(tag, (byte)(short)ukz);
        }

        #endregion

        #region    wkz_type

        /// <summary>
        /// Currency code written as a key string with no length bounds passed on.
        /// </summary>
        protected void wkz_type(A2063 tag, string wkz)
        {
            keystring_type(tag, wkz);
        }

        #endregion

        #region    kontakt_type


        /// <summary>
        /// The street is optional and skipped when null or empty. Place, postal code and country
        /// are always written, with the place bounded to 1..60, the postal code to 1..10 and the
        /// country to exactly 3 characters.
        /// </summary>
        protected void kontakt_adresse_type(A2063 tag, AdresseA2063 adresse)
        {
            Writer.BeginElement(tag);
            if (!string.IsNullOrEmpty(adresse.Strasse))
            {
                text_type(A2063.strasse, adresse.Strasse, 1, 60);
            }
            text_type(A2063.ort, adresse.Ort, 1, 60);
            text_type(A2063.plz, adresse.Plz, 1, 10);
            text_type(A2063.land, adresse.Land, 3, 3);
            Writer.EndElement(tag);
        }

        /// <summary>
        /// Every channel is optional and written only when present. The address is tested with
        /// AdresseA2063.IsEmpty, so an address object without content is left out, and the sequence
        /// of checks fixes the order of the children.
        /// </summary>
        protected void kontakt_kommunikation_type(A2063 tag, KommunikationA2063 km)
        {
            Writer.BeginElement(tag);
            if (!AdresseA2063.IsEmpty(km.Adresse))
            {
                kontakt_adresse_type(A2063.adresse, km.Adresse);
            }
            if (!string.IsNullOrEmpty(km.Telefon))
            {
                text_type(A2063.telefon, km.Telefon, 1, 30);
            }
            if (!string.IsNullOrEmpty(km.Fax))
            {
                text_type(A2063.fax, km.Fax, 1, 30);
            }
            if (!string.IsNullOrEmpty(km.Email))
            {
                text_type(A2063.email, km.Email, 1, 80);
            }
            if (!string.IsNullOrEmpty(km.Www))
            {
                // The web address is written without length bounds, unlike phone, fax (1..30),
                // email (1..80) and extra info (1..80).
                text_type(A2063.www, km.Www);
            }
            if (!string.IsNullOrEmpty(km.Zusatzinfo))
            {
                text_type(A2063.zusatzinfo, km.Zusatzinfo, 1, 80);
            }
            Writer.EndElement(tag);
        }

        /// <summary>
        /// Company contact: the name, then communication and contact person, each of the last two
        /// skipped when its IsEmpty helper reports no content.
        /// </summary>
        protected void kontakt_firma_type(A2063 tag, KontaktA2063 kt)
        {
            Writer.BeginElement(tag);
            // An empty or null name is replaced by "?", a one-character value that meets the 1..60
            // bound of text60_type.
            var name = string.IsNullOrEmpty(kt.Name) ? "?" : kt.Name; // Name muss gesetzt sein.
            text60_type(A2063.name, name);
            if (!KommunikationA2063.IsEmpty(kt.Kommunikation))
            {
                kontakt_kommunikation_type(A2063.kommunikation, kt.Kommunikation);
            }
            if (!PersonA2063.IsEmpty(kt.Kontaktperson))
            {
                kontakt_person_type(A2063.kontaktperson, kt.Kontaktperson);
            }
            Writer.EndElement(tag);
        }

        /// <summary>
        /// The surname is written unconditionally and must meet the 1..60 bound; the first name and
        /// the communication data are written only when present.
        /// </summary>
        protected void kontakt_person_type(A2063 tag, PersonA2063 p)
        {

            Writer.BeginElement(tag);
            text60_type(A2063.nachname, p.Nachname);
            if (!string.IsNullOrEmpty(p.Vorname))
            {
                text60_type(A2063.vorname, p.Vorname);
            }
            if (!KommunikationA2063.IsEmpty(p.Kommunikation))
            {
                kontakt_kommunikation_type(A2063.kommunikation, p.Kommunikation);
            }
            Writer.EndElement(tag);
        }

        /// <summary>
        /// IstFirma chooses the branch. In the person branch only kt.Kontaktperson is written, so
        /// the contact's own Name and Kommunikation do not appear there.
        /// </summary>
        protected void kontakt_type(A2063 tag, KontaktA2063 kt)
        {
            Writer.BeginElement(tag);
            if (kt.IstFirma())
            {
                kontakt_firma_type(A2063.firma, kt);
            }
            else
            {
                kontakt_person_type(A2063.person, kt.Kontaktperson);
            }
            Writer.EndElement(tag);
        }

        #endregion


        #region ###### metadaten_group - Metadaten ######

        /// <summary>
        /// Creation timestamp, file name, program system and program version are written in this
        /// fixed order, all mandatory; the three texts are bounded to 1..60 characters.
        /// </summary>
        protected void metadaten_group(MetadatenA2063 md)
        {
            Writer.BeginElement(A2063.metadaten);
            datumzeit_type(A2063.erstelltam, md.ErstelltAm);
            text60_type(A2063.dateiname, md.DateiName);
            text60_type(A2063.programmsystem, md.Programmsystem);
            text60_type(A2063.programmversion, md.Programmversion);
            Writer.EndElement(A2063.metadaten);
        }

        #endregion

        #region   hneinheit_type stpeinheit_type olgeinheit_type ulgeinheit_type

        /// <summary>
        /// The main-group to element-group number parts (hg, og, lg, ulg, gt) each have exactly two
        /// characters, e.g. "01"; the bounds 2..2 go to keystring_type.
        /// </summary>
        protected void hgnr_type(A2063 tag, string nr)
        {
            keystring_type(tag, nr, 2, 2);
        }

        protected void ognr_type(A2063 tag, string nr)
        {
            keystring_type(tag, nr, 2, 2);
        }

        protected void lgnr_type(A2063 tag, string nr)
        {
            keystring_type(tag, nr, 2, 2);
        }

        protected void ulgnr_type(A2063 tag, string nr)
        {
            keystring_type(tag, nr, 2, 2);
        }

        protected void gtnr_type(A2063 tag, string nr)
        {
            keystring_type(tag, nr, 2, 2);
        }

        /// <summary>
        /// The follow-text number is a single character and goes through grossbuchstaben_type with
        /// bounds 1..1.
        /// </summary>
        protected void ftnr_type(A2063 tag, string nr)
        {
            grossbuchstaben_type(tag, nr, 1, 1);
        }

        /// <summary>
        /// Writes the value's ToString form as xs:string; mfv_optional_type below produces the same
        /// output.
        /// </summary>
        protected void mfv_type(A2063 tag, MfvA2063 mfv)
        {
            Writer.XsString(tag, mfv.ToString());
        }


        protected void mfv_optional_type(A2063 tag, MfvA2063 mfv)
        {
            Writer.XsString(tag, mfv.ToString());
        }


        /// <summary>
        /// Free position number of 1..12 characters, used by lv_posnr_ref_type when the LV has no
        /// hierarchic structure.
        /// </summary>
        protected void posnrfrei_type(A2063 tag, string nr)
        {
            keystringpunkt_type(tag, nr, 1, 12);
        }

        /// <summary>
        /// Headings share the 1..60 bound of text60_type.
        /// </summary>
        protected void ueberschrift_type(A2063 tag, string s)
        {
            text60_type(tag, s);
        }
        #endregion

        #region stichwort_group

        /// <summary>
        /// A catchword with a gap is split into stichwort_kurz (1..50 characters) and
        /// stichwort_luecke (0..10); without a gap, the whole text is one stichwort of 1..60. So
        /// HasLuecke decides between two sibling elements and one.
        /// </summary>
        protected void stichwort_group(StichwortA2063 stw)
        {
            if (stw.HasLuecke)
            {
                text_type(A2063.stichwort_kurz, stw.Text, 1, 50);
                text_type(A2063.stichwort_luecke, stw.Luecke, 0, 10);
            }
            else
            {
                text60_type(A2063.stichwort, stw.Text);
            }
        }
        #endregion

        #region ###### langtext - Langtext ######

        /// <summary>
        /// Long texts go through the formatted memo path via formatmemo_type.
        /// </summary>
        protected void langtext_type(A2063 tag, LargeStringA2063 text)
        {
            formatmemo_type(tag, text);
        }

        /// <summary>
        /// Long texts that already carry their reference item are passed on as built.
        /// </summary>
        protected void langtext_albl_type(A2063 tag, LangtextMitLuecken ltext)
        {
            formatmemo_albl_type(tag, ltext);
        }
        #endregion

        #region   einheit_type

        /// <summary>
        /// Units are written as plain xs:string.
        /// </summary>
        protected void einheit_type(A2063 tag, EinheitA2063 eh)
        {
            Writer.XsString(tag, eh);
        }

        #endregion

        #region    Herkunftskennzeichen

        /// <summary>
        /// Maps the origin to a code: Elb writes "+", Frei writes "Z", and Lb writes no element at
        /// all. Any other enum value throws ArgumentOutOfRangeException, so a new origin kind must
        /// be added here.
        /// </summary>
        protected void herkunftskennzeichen_type(A2063 tag, PositionA2063.PositionsHerkunft hk)
        {
            switch (hk)
            {
                case PositionA2063.PositionsHerkunft.Elb: Writer.XsString(tag, "+"); break;
                case PositionA2063.PositionsHerkunft.Frei: Writer.XsString(tag, "Z"); break;
                case PositionA2063.PositionsHerkunft.Lb: break;
                default: throw new ArgumentOutOfRangeException(nameof(hk), hk, null);
            }
        }
        #endregion

        #region    Vorbemerkungskennzeichen

        /// <summary>
        /// Writes "V" only when true; a false flag is expressed by leaving the element out.
        /// </summary>
        protected void vorbemerkungskennzeichen_type(A2063 tag, bool v)
        {
            if (v)
            {
                Writer.XsString(tag, "V");
            }
        }
        #endregion

        #region ###### preisanteilmodell_type - PreisanteilModell ######

        /// <summary>
        /// Zero or one price share writes the empty keinepreisanteile; two shares write
        /// preisanteile. The preisanteilbez block with both names is written only when at least one
        /// name differs from its default.
        /// </summary>
        protected void preisanteilmodell_type(A2063 tag, PreisanteilModellA2063 pm)
        {

            Writer.BeginElement(tag);
            switch (pm.AnzahlPreisanteil)
            {
                case 0:
                case 1:
                    Writer.EmptyElement(A2063.keinepreisanteile);
                    break;
                case 2:
                    Writer.BeginElement(A2063.preisanteile);
                    // If both names equal A2063Preisanteil1 and A2063Preisanteil2, the naming
                    // block is omitted; otherwise both names are written, each bounded to 1..10
                    // characters.
                    if (pm.Bezeichnung[0] != A2063Names.A2063Preisanteil1 || pm.Bezeichnung[1] != A2063Names.A2063Preisanteil2)
                    {
                        Writer.BeginElement(A2063.preisanteilbez);
                        text_type(A2063.preisanteil1bez, pm.Bezeichnung[0], 1, 10);
                        text_type(A2063.preisanteil2bez, pm.Bezeichnung[1], 1, 10);
                        Writer.EndElement(A2063.preisanteilbez);
                    }
                    Writer.EndElement(A2063.preisanteile);
                    break;
            }
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### betragmitpreisanteilen_type - Geldbetrag mit Preisanteilen ######

        /// <summary>
        /// With MitPreisanteilen, the two share amounts from Preis[0] and Preis[1] come before the
        /// total; without it only gesamt is written. The total is taken from ep.Gesamt as stored
        /// and is not summed here.
        /// </summary>
        protected void betragmitpreisanteilen_type(A2063 tag, EhPreisA2063 ep)
        {
            Writer.BeginElement(tag);
            if (MitPreisanteilen)
            {
                betrag_type(A2063.preisanteil1, ep.Preis[0]);
                betrag_type(A2063.preisanteil2, ep.Preis[1]);
            }
            betrag_type(A2063.gesamt, ep.Gesamt);
            Writer.EndElement(tag);
        }
        #endregion
        #region ###### Grafikelement ######

        /// <summary>
        /// GrafikIdA2063 is passed where uuid_type expects a Guid, so it converts implicitly, and
        /// ids appear in the hyphenated Guid string form.
        /// </summary>
        protected void grafikid_type(A2063 tag, GrafikIdA2063 id)
        {
            uuid_type(tag, id);
        }

        /// <summary>
        /// The format label comes from Writer.Tt.ToString for the matching A2063 token. A format
        /// other than Jpeg, Png or Gif writes no element.
        /// </summary>
        protected void grafikformat_type(A2063 tag, GrafikFormat format)
        {
            switch (format)
            {
                case GrafikFormat.Jpeg:
                    Writer.XsString(tag, Writer.Tt.ToString(A2063.image_jpeg));
                    break;
                case GrafikFormat.Png:
                    Writer.XsString(tag, Writer.Tt.ToString(A2063.image_png));
                    break;
                case GrafikFormat.Gif:
                    Writer.XsString(tag, Writer.Tt.ToString(A2063.image_gif));
                    break;
            }
        }
        #endregion
        #region ###### private GetGrafikDaten - Grafikdaten holen und prüfen ######
        /// <summary>
        /// Loads the bytes through ge.GetDaten, with Writer.Ae for error reporting. An unreadable
        /// graphic is reported and gives null. Data over 65536 bytes are reported as too large and
        /// also give null. Example: 70000 bytes are rejected, so the caller skips the element;
        /// exactly 65536 bytes pass.
        /// </summary>
        private byte[] GetGrafikDaten(GrafikElementA2063 ge)
        {
            byte[] bytes = ge.GetDaten(Writer.Ae);
            if (bytes == null)
            {
                Writer.Ae.OnError("Grafikelement", ErrorType.Error, "Ungültige Grafik " + ge.Path + "!");
            }
            else if (bytes.Length > 65536)
            {
                Writer.Ae.OnError("Grafikelement", ErrorType.Error, $"Grafik {ge.Path} zu groß({bytes.Length} Bytes)!");
                bytes = null;
            }
            return bytes;
        }
        #endregion
        #region ###### Grafikelement - Einzelnes Grafikelement ######
        /// <summary>
        /// Same output as bildmitformat_type, written with early returns: a null element or
        /// rejected data leaves nothing in the output.
        /// </summary>
        protected void grafikelement_type(A2063 tag, GrafikElementA2063 ge)
        {
            if (ge == null)
            {
                return;
            }
            byte[] daten = GetGrafikDaten(ge);
            if (daten == null)
            {
                return;
            }
            Writer.BeginElementAttribs(tag);
            grafikid_type(A2063.id, ge.Id);
            Writer.EndAttribs(false);
            text60_type(A2063.bezeichnung, ge.Bezeichnung);
            grafikformat_type(A2063.format, ge.Format);
            bild_type(A2063.daten, daten);
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### grafiktabelle_group - Tabelle von Grafiken ######

        /// <summary>
        /// Stores the table in DictGrafik, then writes it. From E20210301 on, a null or empty table
        /// writes no element. Older schemas always get a grafiktabelle element, which stays empty
        /// when the table is null. Entries follow the SortedDictionary's string-key order, and each
        /// rejected graphic is skipped individually.
        /// </summary>
        protected void grafiktabelle_group(SortedDictionary<string, GrafikElementA2063> dictGrafik)
        {
            // DictGrafik is assigned before the version check, so it always holds the table passed
            // last, even when nothing is written.
            DictGrafik = dictGrafik;
            // The braces after this line form a plain block, not part of the if; the block runs
            // whenever the early return is not taken.
            if (Schemaversion >= Schema.Version.E20210301 && (dictGrafik == null || dictGrafik.Count == 0)) { return;}
            {
                Writer.BeginElement(A2063.grafiktabelle);
                // Needed because schemas older than E20210301 reach this point with a null table.
                if (DictGrafik != null)
                {
                    foreach (var kv in DictGrafik)
                    {
                        grafikelement_type(A2063.grafikelement, kv.Value);
                    }
                }
                Writer.EndElement(A2063.grafiktabelle);
            }
        }
        #endregion

        #region ###### grafiklinks_group - Liste von Grafiklinks ######

        /// <summary>
        /// One self-closing grafiklink per id inside a grafiklinks wrapper; a null or empty list
        /// writes nothing.
        /// </summary>
        protected void grafiklinks_group(List<GrafikIdA2063> grafiklinks)
        {
            if (grafiklinks != null && grafiklinks.Count > 0)
            {
                Writer.BeginElement(A2063.grafiklinks);
                foreach (var grafikid in grafiklinks)
                {
                    Writer.BeginElementAttribs(A2063.grafiklink);
                    grafikid_type(A2063.linkid, grafikid);
                    // EndAttribs(true) closes the element right after its attribute, giving an
                    // empty grafiklink; EndAttribs(false) elsewhere keeps the element open for
                    // children.
                    Writer.EndAttribs(true);
                }
                Writer.EndElement(A2063.grafiklinks);
            }
        }

        #endregion
        #region ###### Typ lb_kennung, lb_versionsnummer, lb_freigabestatus, lb_kommentar ######

        /// <summary>
        /// The book key is written as xs:string without length bounds.
        /// </summary>
        protected void lb_kennung_type(A2063 tag, string kennung)
        {
            Writer.XsString(tag, kennung);
        }

        protected void lb_versionsnummer_type(A2063 tag, int version)
        {
            Writer.Number(tag, version);
        }

        /// <summary>
        /// Entwurf and Freigegeben map to their Tt strings; any other status writes no element.
        /// </summary>
        protected void lb_freigabestatus_type(A2063 tag, LbKenndaten.LbStatus status)
        {
            switch (status)
            {
                case LbKenndaten.LbStatus.Entwurf:
                    Writer.XsString(tag, Writer.Tt.ToString(A2063.Entwurf));
                    break;
                case LbKenndaten.LbStatus.Freigegeben:
                    Writer.XsString(tag, Writer.Tt.ToString(A2063.freigegeben));
                    break;
            }
        }

        protected void lb_kommentar_type(A2063 tag, LargeStringA2063 text)
        {
            formatmemo_type(tag, text);
        }
        #endregion
        #region ###### lb_aenderungsumfang_type - Art von lb_aenderung_type ######

        /// <summary>
        /// Ja writes "geändert" and Gering writes "geringfügig geändert"; any other value writes
        /// nothing, and lb_aenderungskennzeichnungen_type calls this only when the change kind is
        /// not Nein.
        /// </summary>
        protected void lb_aenderungsumfang_type(A2063 tag, Aenderung.Geaendert art)
        {
            switch (art)
            {
                case Aenderung.Geaendert.Ja:
                    Writer.XsString(tag, "geändert");
                    break;
                case Aenderung.Geaendert.Gering:
                    Writer.XsString(tag, "geringfügig geändert");
                    break;
            }
        }

        #endregion

        #region ###### lb_aenderungskennzeichnungen_type - Typ aenderungskennzeichnungen ######

        /// <summary>
        /// The book version is always written. Extent and description appear only when the change
        /// kind is not Nein, the description only when it is also non-empty. The reference to a
        /// previous position is added whenever Vorher is non-empty, independent of the change kind.
        /// </summary>
        protected void lb_aenderungskennzeichnungen_type(A2063 tag, Aenderung aenderung)
        {
            Writer.BeginElement(tag);
            lb_versionsnummer_type(A2063.lbversion, aenderung.Lbversion);
            if (aenderung.Art != Aenderung.Geaendert.Nein)
            {
                lb_aenderungsumfang_type(A2063.aenderungsumfang, aenderung.Art);
                if (!LargeString.IsEmpty(aenderung.Beschreibung))
                {
                    formatmemo_type(A2063.aenderungsbeschreibung, aenderung.Beschreibung);
                }
            }
            if (!PosNummerA2063.IsEmpty(aenderung.Vorher))
            {
                lb_posnr_ref_type(A2063.vorherigeposition, aenderung.Vorher);
            }
            Writer.EndElement(tag);
        }

        #endregion

        #region ###### lb_posnr_ref_type - Typ posnr_ref ######

        /// <summary>
        /// Writes lg, then each deeper level only while its parent is present: ulg needs ulg text,
        /// gtnr needs ulg, ftnr needs gtnr. Example: Lg "01", Ulg "02", empty Gtnr and Ftnr "A"
        /// writes only lg and ulg, because the missing gtnr ends the chain. Returns the number it
        /// was given.
        /// </summary>
        protected PosNummerA2063 lb_posnr_ref_type(A2063 tag, PosNummerA2063 nr)
        {
            Writer.BeginElement(tag);
            lgnr_type(A2063.lg, nr.Lg);
            if (!string.IsNullOrEmpty(nr.Ulg))
            {
                ulgnr_type(A2063.ulg, nr.Ulg);
                if (!string.IsNullOrEmpty(nr.Gtnr))
                {
                    gtnr_type(A2063.gtnr, nr.Gtnr);
                    if (!string.IsNullOrEmpty(nr.Ftnr))
                    {
                        ftnr_type(A2063.ftnr, nr.Ftnr);
                    }
                }
            }
            Writer.EndElement(tag);
            return nr;
        }
        #endregion

        #region ###### Typ lb_kenndaten lb_kenndaten_type ######

        /// <summary>
        /// Book data in fixed order: title, publisher, key, version number, version date and
        /// status, followed by the optional download address and partial-edition title, each
        /// written only when non-empty.
        /// </summary>
        protected void lb_kenndaten_type(A2063 tag, LbKenndaten lb)
        {
            Writer.BeginElement(tag);

            ueberschrift_type(A2063.bezeichnung, lb.Bezeichnung);
            kontakt_type(A2063.herausgeber, lb.Herausgeber);
            lb_kennung_type(A2063.lbkennung, lb.Lbkennung);
            lb_versionsnummer_type(A2063.versionsnummer, lb.Versionsnummer);
            datum_type(A2063.versionsdatum, lb.Versionsdatum);
            lb_freigabestatus_type(A2063.status, lb.Status);
            if (!string.IsNullOrEmpty(lb.Downloadurl))
            {
                Writer.XsString(A2063.downloadurl, lb.Downloadurl);
            }

            if (!string.IsNullOrEmpty(lb.Bezeichnungteilausgabe))
            {
                ueberschrift_type(A2063.bezeichnungteilausgabe, lb.Bezeichnungteilausgabe);
            }
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### lb_kenndaten_preisdatenbestand_type - Kenndaten Preisdatenbestand ######

        /// <summary>
        /// Price data set: title, publisher, date, price share model and currency are mandatory;
        /// the comment is written only when non-empty.
        /// </summary>
        protected void lb_kenndaten_preisdatenbestand_type(A2063 tag, PreisKenndaten pkd)
        {
            Writer.BeginElement(tag);

            ueberschrift_type(A2063.bezeichnung, pkd.Bezeichnung);
            kontakt_type(A2063.herausgeber, pkd.Herausgeber);
            datum_type(A2063.datum, pkd.Datum);
            preisanteilmodell_type(A2063.preisanteilmodell, pkd.Preisanteilmodell);
            wkz_type(A2063.wkz, pkd.Wkz);
            if (!LargeString.IsEmpty(pkd.Kommentar))
            {
                formatmemo_type(A2063.kommentar, pkd.Kommentar);
            }

            Writer.EndElement(tag);
        }
        #endregion

        #region ###### lb_element_basisdaten_group - Basisdaten für lb_lg und lb_ulg ######

        /// <summary>
        /// Writes the pending Grafiklinks first, then the optional comment, the change marks, the
        /// origin code and, when flagged, the empty nichtinteilausgabe element.
        /// </summary>
        protected void lb_element_basisdaten_group(LbPositionA2063 pos)
        {
            // Grafikid
            grafiklinks_group(Grafiklinks);
            // Cleared after writing, so links collected for this element are not repeated on the
            // next element that calls a basisdaten group.
            Grafiklinks = null;
            if (!LargeString.IsEmpty(pos.Kommentar))
            {
                lb_kommentar_type(A2063.kommentar, pos.Kommentar);
            }
            lb_aenderungskennzeichnungen_type(A2063.aenderungskennzeichnungen, pos.Aenderung);
            herkunftskennzeichen_type(A2063.herkunftskennzeichen, pos.Herkunft);
            if (pos.FlagNichtinteilausgabe)
            {
                Writer.EmptyElement(A2063.nichtinteilausgabe);
            }
        }
        #endregion

        #region ###### lb_lg_ulg_basisdaten_group - Basisdaten für lb_lg und lb_ulg ######

        /// <summary>
        /// Group headings use only the catchword text as ueberschrift, so a gap part of the
        /// catchword is not written; a non-empty long text becomes the vorbemerkung.
        /// </summary>
        protected void lb_lg_ulg_basisdaten_group(LbPositionA2063 pos)
        {
            ueberschrift_type(A2063.ueberschrift, pos.Stw.Text);
            if (!LargeString.IsEmpty(pos.Langtext))
            {
                langtext_type(A2063.vorbemerkung, pos.Langtext);
            }
        }
        #endregion

        #region ###### lb_wvb_pos_basisdaten_group - Basisdaten für lb_wvb_pos ######

        /// <summary>
        /// The long text is built from the whole position plus an IRefItem holding the number from
        /// Helper.ToPositionNumber, rather than from the text alone.
        /// </summary>
        protected void lb_wvb_pos_basisdaten_group(LbPositionA2063 pos)
        {
            stichwort_group(pos.Stw);
            if (!LargeString.IsEmpty(pos.Langtext))
            {
                langtext_albl_type(A2063.langtext, new LangtextMitLuecken(pos, new IRefItem(Helper.ToPositionNumber(pos))));
            }
        }
        #endregion

        #region  ###### lb_pos_basisdaten_group - Basisdaten für normale Position
        /// <summary>
        /// For book positions only the unit belongs to this group.
        /// </summary>
        protected void lb_pos_basisdaten_group(LbPositionA2063 pos)
        {
            einheit_type(A2063.einheit, pos.Eh);
        }

        #endregion

        #region ###### lb_svb_type - Allgemeinen Vorbemerkungen ######

        /// <summary>
        /// General preliminary remarks: the long text as vorbemerkung when non-empty, then the
        /// shared element data including any pending graphic links.
        /// </summary>
        protected void lb_svb_type(A2063 tag, LbPositionA2063 pos)
        {
            Writer.BeginElement(tag);
            if (!LargeString.IsEmpty(pos.Langtext))
            {
                langtext_type(A2063.vorbemerkung, pos.Langtext);

            }
            lb_element_basisdaten_group(pos);
            Writer.EndElement(tag);
        }
        #endregion
        #region ###### lb_lg_type - Typ lb_lg ######
        /// <summary>
        /// Group entries: heading and remark first, then the shared element data; lb_ulg_type below
        /// writes the same content under its own tag.
        /// </summary>
        protected void lb_lg_type(A2063 tag, LbPositionA2063 pos)
        {
            Writer.BeginElement(tag);
            lb_lg_ulg_basisdaten_group(pos);
            lb_element_basisdaten_group(pos);
            Writer.EndElement(tag);
        }

        #endregion
        #region ###### lb_ulg_type - Typ lb_ulg ######
        /// <summary>
        /// Same content as lb_lg_type; only the tag passed in differs.
        /// </summary>
        protected void lb_ulg_type(A2063 tag, LbPositionA2063 pos)
        {
            Writer.BeginElement(tag);
            lb_lg_ulg_basisdaten_group(pos);
            lb_element_basisdaten_group(pos);
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### lb_grundtext_type - Grundtext zu einer Position
        /// <summary>
        /// A null position still produces the wrapper element, only empty. Otherwise long text and
        /// comment are written when non-empty, followed by the origin code.
        /// </summary>
        protected void lb_grundtext_type(A2063 tag, LbPositionA2063 pos)
        {
            Writer.BeginElement(tag);
            if (pos != null)
            {
                if (!LargeString.IsEmpty(pos.Langtext))
                {
                    langtext_type(A2063.langtext, pos.Langtext);
                }
                if (!LargeString.IsEmpty(pos.Kommentar))
                {
                    lb_kommentar_type(A2063.kommentar, pos.Kommentar);
                }
                herkunftskennzeichen_type(A2063.herkunftskennzeichen, pos.Herkunft);
            }
            Writer.EndElement(tag);
        }
        #endregion
        #region ###### lb_wvb_pos_type - Typ lb_wvb_pos ######

        /// <summary>
        /// Catchword and long text, then the shared element data. Only entries with a unit get the
        /// unit element; an empty unit stops after the shared data.
        /// </summary>
        protected void lb_wvb_pos_type(A2063 tag, LbPositionA2063 pos)
        {
            Writer.BeginElement(tag);
            lb_wvb_pos_basisdaten_group(pos);
            lb_element_basisdaten_group(pos);

            if (!EinheitA2063.IsEmpty(pos.Eh))
            {
                lb_pos_basisdaten_group(pos);
            }
            Writer.EndElement(tag);

        }
        #endregion
        #region ###### lb_element_simple_type - lb_element_simple_tag ######

        /// <summary>
        /// Catchword and, only for real positions (non-empty unit), the unit; no long text is
        /// written in this simple form.
        /// </summary>
        protected void lb_element_simple_type(A2063 tag, PreisPositionA2063 pos)
        {
            Writer.BeginElement(tag);
            stichwort_group(pos.Stw);
            if (!EinheitA2063.IsEmpty(pos.Eh))
            {
                // es handelt sich um eine Position
                einheit_type(A2063.einheit, pos.Eh);
            }
            Writer.EndElement(tag);
        }
        #endregion
        #region ###### bieternummer_type, altangnummer ######

        /// <summary>
        /// Bidder number written as an integer; the kenndaten methods skip it when it is 0.
        /// </summary>
        protected void bieternummer_type(A2063 tag, short nummer)
        {
            Writer.Number(tag, nummer);
        }

        /// <summary>
        /// Alternative-offer number written as an integer.
        /// </summary>
        protected void altangnummer_type(A2063 tag, short nummer)
        {
            Writer.Number(tag, nummer);
        }
        #endregion
        #region ###### lv_kenndaten... Kenndaten Gruppe lv_kenndaten_basis_group ######

        /// <summary>
        /// Code, project, LV title and client come first and are mandatory. The awarding body, LV
        /// author and processing date are optional and checked with their IsEmpty helpers. Price
        /// share model and currency close the group. Every LV kenndaten type below starts with this
        /// group.
        /// </summary>
        protected void lv_kenndaten_basis_group(LvKenndatenA2063 kd)
        {
            text60_type(A2063.lvcode, kd.LvCode);
            text60_type(A2063.vorhaben, kd.Vorhaben);
            text60_type(A2063.lvbezeichnung, kd.Lvbezeichnung);
            kontakt_type(A2063.auftraggeber, kd.Auftraggeber);
            if (!KontaktA2063.IsEmpty(kd.Vergebendestelle))
            {
                kontakt_type(A2063.vergebendestelle, kd.Vergebendestelle);
            }
            if (!KontaktA2063.IsEmpty(kd.LvErsteller))
            {
                kontakt_type(A2063.lversteller, kd.LvErsteller);
            }
            if (!DatumA2063.IsEmpty(kd.Bearbeitungsstand))
            {
                datum_type(A2063.bearbeitungsstand, kd.Bearbeitungsstand);
            }
            preisanteilmodell_type(A2063.preisanteilmodell, kd.Preisanteilmodell);
            wkz_type(A2063.wkz, kd.Wkz);
        }
        #endregion

        #region ###### lv_kenndaten_entwurfslv_type - Entwurfs-LV  ######

        /// <summary>
        /// Draft LVs carry only the common kenndaten.
        /// </summary>
        protected void lv_kenndaten_entwurfslv_type(A2063 tag, LvKenndatenA2063 kd)
        {
            Writer.BeginElement(tag);
            lv_kenndaten_basis_group(kd);
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### lv_kenndaten_kostenschaetzunglv_ - Kostenschätzungs-LV & & Kostenanschlags-LV ######

        /// <summary>
        /// Adds the price basis for every LV type except Entwurf, and adds it without an empty
        /// check, unlike PreisBasisOderAngebotsfrist.
        /// </summary>
        protected void lv_kenndaten_kostenschaetzungslv_type(A2063 tag, LvKenndatenA2063 kd)
        {
            Writer.BeginElement(tag);
            lv_kenndaten_basis_group(kd);
            if (!IstLvType(LvTypeA2063.Entwurf))
            {
                datum_type(A2063.preisbasis, kd.Preisbasis);
            }
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### PreisbasisOderAngebotsfrist ######
        /// <summary>
        /// Writes at most one of price basis and bid deadline. A non-empty price basis is written
        /// unless the LV is Entwurf. With an empty price basis, the deadline is written unless the
        /// LV is Entwurf or Kostenschaetzung. Example: an Ausschreibung without price basis gets
        /// angebotsfrist; with a price basis it gets preisbasis and no deadline.
        /// </summary>
        private void PreisBasisOderAngebotsfrist(LvKenndatenA2063 kd)
        {
            if (!DatumA2063.IsEmpty(kd.Preisbasis))
            {
                if (!IstLvType(LvTypeA2063.Entwurf))
                {
                    datum_type(A2063.preisbasis, kd.Preisbasis);
                }
            }
            else if (!IstLvType(LvTypeA2063.Entwurf, LvTypeA2063.Kostenschaetzung))
            {
                datumzeit_type(A2063.angebotsfrist, kd.Angebotsfrist);
            }
        }
        #endregion

        #region ###### lv_kenndaten_ausschreibungslv_type - Kenndaten einer Ausschreibung ######

        /// <summary>
        /// Common kenndaten followed by either the price basis or the bid deadline.
        /// </summary>
        protected void lv_kenndaten_ausschreibungslv_type(A2063 tag, LvKenndatenA2063 kd)
        {
            Writer.BeginElement(tag);
            lv_kenndaten_basis_group(kd);
            PreisBasisOderAngebotsfrist(kd);
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### lv_kenndaten_angebotslv_type - Kenndaten Angebotslv & & Auftragslv ######

        /// <summary>
        /// Adds the bidder; the bidder number only from E20150715 on and only when non-zero.
        /// </summary>
        protected void lv_kenndaten_angebotslv_type(A2063 tag, LvKenndatenA2063 kd)
        {
            Writer.BeginElement(tag);
            lv_kenndaten_basis_group(kd);
            PreisBasisOderAngebotsfrist(kd);
            kontakt_type(A2063.bieter_auftragnehmer, kd.BieterAuftragnehmer);
            if (Schemaversion >= Schema.Version.E20150715 && kd.Bieternummer != 0)
            {
                bieternummer_type(A2063.bieternummer, kd.Bieternummer);
            }
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### lv_kenndaten_vertragslv_type - Kenndaten Vertrag & & Abrechnung & & Zusatzangbot & & Vertragsanpassung ######

        /// <summary>
        /// Contract kenndaten write the bidder number whenever it is non-zero, under any schema
        /// version, and always the order code.
        /// </summary>
        protected void lv_kenndaten_vertragslv_type(A2063 tag, LvKenndatenA2063 kd)
        {
            Writer.BeginElement(tag);
            lv_kenndaten_basis_group(kd);
            PreisBasisOderAngebotsfrist(kd);
            kontakt_type(A2063.bieter_auftragnehmer, kd.BieterAuftragnehmer);
            if (kd.Bieternummer != 0)
            {
                bieternummer_type(A2063.bieternummer, kd.Bieternummer);
            }
            text60_type(A2063.auftragcode, kd.Auftragcode);
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### lv_kenndaten_abrechnungslv_type - Kenndaten Abrechnung ######
        /// <summary>
        /// Here the bidder number is written only under E20090601 and only when non-zero; the order
        /// code is always written.
        /// </summary>
        protected void lv_kenndaten_abrechnungslv_type(A2063 tag, LvKenndatenA2063 kd)
        {
            Writer.BeginElement(tag);
            lv_kenndaten_basis_group(kd);
            PreisBasisOderAngebotsfrist(kd);
            kontakt_type(A2063.bieter_auftragnehmer, kd.BieterAuftragnehmer);
            if (Schemaversion == Schema.Version.E20090601 && kd.Bieternummer != 0)
            {
                bieternummer_type(A2063.bieternummer, kd.Bieternummer);
            }
            text60_type(A2063.auftragcode, kd.Auftragcode);
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### lv_kenndaten_zusatzangebotslv_type - Kenndaten Zusatzangebot ######

        /// <summary>
        /// Supplementary-offer kenndaten carry bidder and order code but no bidder number.
        /// </summary>
        protected void lv_kenndaten_zusatzangebotslv_type(A2063 tag, LvKenndatenA2063 kd)
        {
            Writer.BeginElement(tag);
            lv_kenndaten_basis_group(kd);
            PreisBasisOderAngebotsfrist(kd);
            kontakt_type(A2063.bieter_auftragnehmer, kd.BieterAuftragnehmer);
            text60_type(A2063.auftragcode, kd.Auftragcode);
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### lv_kenndaten_vertragsanpassungslv_type - Kenndaten Vertragsanpassung ######

        /// <summary>
        /// The supplementary-offer number is written under every schema except E20210301, where it
        /// is written only when non-zero. Example: under E20210301 a number of 0 is left out, while
        /// under E20150715 the 0 is written.
        /// </summary>
        protected void lv_kenndaten_vertragsanpassungslv_type(A2063 tag, LvKenndatenA2063 kd)
        {
            Writer.BeginElement(tag);
            lv_kenndaten_basis_group(kd);
            PreisBasisOderAngebotsfrist(kd);
            kontakt_type(A2063.bieter_auftragnehmer, kd.BieterAuftragnehmer);
            text60_type(A2063.auftragcode, kd.Auftragcode);
            if (Schemaversion != Schema.Version.E20210301 || kd.Zusatzangebotsnummer != 0)
            {
                zusatzangebotslvnummer_type(A2063.zusatzangebotslvnummer, kd.Zusatzangebotsnummer);
            }
            Writer.EndElement(tag);
        }
        #endregion

        #region  ###### lvmenge_type, berechnetemenge_type ######

        /// <summary>
        /// LV quantities use 2 as the digit argument, computed quantities below use 3.
        /// </summary>
        protected void lvmenge_type(A2063 tag, MengeA2063 m)
        {
            Writer.Decimal(tag, m, 2);
        }

        /// <summary>
        /// Computed quantities pass 3 as the digit argument; only m.Value is written.
        /// </summary>
        protected void berechnetemenge_type(A2063 tag, BMengeA2063 m)
        {
            Writer.Decimal(tag, m.Value, 3);
        }
        #endregion

        #region ###### berechnetemengen_group - Mengenermittlung
        /// <summary>
        /// Writes the computed quantities of a position, only for Entwurf, Kostenschaetzung,
        /// Zusatzangebot and Vertragsanpassung and a non-empty collection. If an item's evaluation
        /// key is missing from _listAkz, it is reported and nothing is written. Without keys, one
        /// gesamt block holds the total and every non-empty calculation. With keys, jeakz gets one
        /// akz entry per key that occurs.
        /// </summary>
        protected void berechnetemengen_group(BerechneteMengeCollection bm)
        {
            // The LV-type check runs first, so other LV types never reach the key validation or
            // produce any error report.
            if (!IstLvType(LvTypeA2063.Entwurf, LvTypeA2063.Kostenschaetzung, LvTypeA2063.Zusatzangebot, LvTypeA2063.Vertragsanpassung))
            {
                return;
            }
            if (bm == null || bm.IsEmpty())
            {
                return;
            }
            // Validation needs both a key table and items. With an empty _listAkz the set is
            // empty, so every item that carries a key is reported as unknown and the group is left
            // out.
            if (_listAkz != null && bm.Items != null)
            {
                bool anyUnknownBmAkz = false;
                // Null key numbers become empty strings in the set. Items with an empty key are
                // never checked, because the test below skips them.
                HashSet<string> hsetAkz = new HashSet<string>(_listAkz.Select(a => (string)a.Nummer ?? ""));
                // The loop checks all items before returning, so every unknown key is reported,
                // not only the first one.
                for (var i = 0; i < bm.Count; i++)
                {
                    var akzBm = bm.Items[i].AkzNr;
                    if (!string.IsNullOrEmpty(akzBm) && !hsetAkz.Contains(akzBm))
                    {
                        Writer.Ae.ReportAndLog("ONLV schreiben", MsgTypeId.Error, "Unbekanntes Auswertungskennzeichen '{0}' in Mengenberechnung", akzBm);
                        anyUnknownBmAkz = true;
                    }
                }
                // One unknown key suppresses the whole berechnetemengen element for this position,
                // not only the item with that key.
                if (anyUnknownBmAkz)
                {
                    return;
                }
            }
            Writer.BeginElement(A2063.berechnetemengen);
            // akzCount picks the layout: 0 (no table or an empty one) gives the gesamt form, any
            // larger count the per-key jeakz form.
            var akzCount = _listAkz?.Count ?? 0;
            if (akzCount == 0)
            {
                // Die Mengenberechnung gilt für alle Auswertungskennzeichen
                Writer.BeginElement(A2063.gesamt);
                // The total comes from bm.BmGesamt as stored; it is not summed from the items
                // here.
                var bmGA2063 = new BMengeA2063
                {
                    Value = bm.BmGesamt
                };
                berechnetemenge_type(A2063.berechnetemenge, bmGA2063);
                if (bm.Count > 0)
                {
                    // mengenermittlung is opened only when some item reports non-empty content.
                    // Inside it, items whose Mb is null or empty are skipped.
                    if (bm.Items.Any(item => !item.IsEmpty()))
                    {
                        Writer.BeginElement(A2063.mengenermittlung);
                        for (int b = 0; b < bm.Count; b++)
                        {
                            var bmi = bm.Items[b];
                            if (bmi.Mb != null && !bmi.Mb.IsEmpty())
                            {
                                // Mengenberechnung
                                mebe_mengenberechnung_type(bmi.Mb);
                            }
                        }
                        Writer.EndElement(A2063.mengenermittlung); // mengenermittlung
                    }
                }
                Writer.EndElement(A2063.gesamt); // gesamt
            }
            else
            {
                // Nur die Mengenberechnungen der angegebenen Auswertungskennzeichen angeben.
                Writer.BeginElement(A2063.jeakz);
                // Index -1 collects items whose key is the empty string; indices 0..akzCount-1 use
                // the table's keys in table order. Example: with keys "A" and "B" the passes look
                // for "", "A" and "B".
                for (var i = -1; i < akzCount; i++) //i == -1 => Ungültiges Auswertungskennzeichen
                {
                    string akz = "";
                    if (i >= 0 && _listAkz != null)
                    {
                        akz = (string)_listAkz[i].Nummer;
                    }
                    decimal bmKGFi = 0m;                                        // Berechnete Menge des aktuellen Auswertungskennzeichens
                    // startIndex and lastIndex bound the span from the first match to one past the
                    // last, so the later loops scan only that span; lastIndex stays 0 when nothing
                    // matches. Example: matches at indices 2 and 5 give startIndex 2 and lastIndex
                    // 6.
                    var startIndex = bm.Count;
                    var lastIndex = 0;
                    // Marks the items in the span that belong to this key, since items of other
                    // keys can sit between the first and last match.
                    var obBeruecksichtigt = new bool[bm.Count];
                    for (int b = 0; b < bm.Count; b++)
                    {
                        obBeruecksichtigt[b] = false;
                        var bmi = bm.Items[b];
                        if (akz.Equals(bmi.AkzNr, StringComparison.Ordinal))
                        {
                            // Sums the quantities of all items with this key. Example: items with
                            // 2.5 and 4.0 under key "A" give 6.5 as that key's berechnetemenge.
                            bmKGFi += bmi.Bm.Value;
                            if (b < startIndex)
                            {
                                startIndex = b;
                            }
                            lastIndex = b + 1;
                            obBeruecksichtigt[b] = true;
                        }
                    }
                    // A key with no matching item produces no akz entry at all.
                    if (lastIndex >= 1)
                    {
                        Writer.BeginElementAttribs(A2063.akz);
                        // The -1 pass writes an empty string as akz attribute, since it has no
                        // table entry to take the number from.
                        if (i >= 0 && _listAkz != null)
                        {
                            akz_type(A2063.akz, _listAkz[i].Nummer);
                        }
                        else
                        {
                            akz_type(A2063.akz, new AkzNummer(""));
                        }

                        Writer.EndAttribs(false);
                        var bmGA2063 = new BMengeA2063
                        {
                            Value = bmKGFi
                        };
                        berechnetemenge_type(A2063.berechnetemenge, bmGA2063);
                        var berechnungGefunden = false; // Es muss mindestens eine Mengenberechnung für das Auswertungskennzeichen vorliegen.
                        // This first scan only checks whether any matched item has a calculation,
                        // so that mengenermittlung is opened only when it will have content.
                        for (int b = startIndex; b < lastIndex; b++)
                        {
                            var bmi = bm.Items[b];
                            if (obBeruecksichtigt[b] && bmi.Mb != null && !bmi.Mb.IsEmpty())
                            {
                                berechnungGefunden = true;
                                break;
                            }
                        }
                        if (berechnungGefunden)
                        {
                            Writer.BeginElement(A2063.mengenermittlung);
                            for (int b = startIndex; b < lastIndex; b++)
                            {
                                var bmi = bm.Items[b];
                                if (obBeruecksichtigt[b] && bmi.Mb != null && !bmi.Mb.IsEmpty())
                                {
                                    // Mengenberechnung
                                    mebe_mengenberechnung_type(bmi.Mb);
                                }
                            }
                            Writer.EndElement(A2063.mengenermittlung); // mengenermittlung
                        }
                        Writer.EndElement(A2063.akz); // akz
                    }
                }
                Writer.EndElement(A2063.jeakz); // jeakz
            }
            Writer.EndElement(A2063.berechnetemengen); // berechnetemengen
        }
        #endregion

        #region ###### notiz_type - Notiz zu einem Element ######

        /// <summary>
        /// Notes use the formatted memo path like comments.
        /// </summary>
        protected void notiz_type(A2063 tag, LargeStringA2063 text)
        {
            formatmemo_type(tag, text);
        }
        #endregion

        #region ###### wesentlich_type - Wesentliche Position

        /// <summary>
        /// Writes "W" only for essential positions; otherwise the element is left out.
        /// </summary>
        protected void wesentlicheposition_type(A2063 tag, bool istWesentlich)
        {
            if (istWesentlich)
            {
                Writer.XsString(tag, "W");
            }
        }
        #endregion

        #region ###### garantierteangebotssumme ######

        /// <summary>
        /// Writes "G" only when the guaranteed sum applies; otherwise the element is left out.
        /// </summary>
        protected void garantierteangebotssumme_type(A2063 tag, bool garantiert)
        {
            if (garantiert)
            {
                Writer.XsString(tag, "G");
            }
        }

        #endregion

        #region ###### garantierteangebotssummegruppe ######

        /// <summary>
        /// Group 0 means no group and writes nothing; other values are written as decimal text,
        /// e.g. 3 gives "3".
        /// </summary>
        protected void garantierteangebotssummegruppe_type(A2063 tag, byte gruppe)
        {
            if (gruppe != 0)
            {
                Writer.XsString(tag, gruppe.ToString());
            }
        }
        #endregion

        #region ###### variantennummer, variantenbezeichnung, zuordnungkennzeichen,  zuordnungkennzeichenbezeichnung ######

        /// <summary>
        /// The variant number is cast to byte and written as a number.
        /// </summary>
        protected void variantennummer_type(A2063 tag, VariantenNummerA2063 var)
        {
            Writer.Number(tag, (byte)var);
        }

        protected void variantenbezeichnung_type(A2063 tag, string bez)
        {
            text60_type(tag, bez);
        }
        /// <summary>
        /// Assignment code of 0..2 characters, written as a key string from the ZuordnungKzA2063
        /// value.
        /// </summary>
        protected void zuordnungskennzeichen_type(A2063 tag, ZuordnungKzA2063 zz)
        {
            keystring_type(tag, zz, 0, 2);
        }
        protected void zuordnungskennzeichenbezeichnung_type(A2063 tag, string bez)
        {
            text60_type(tag, bez);
        }

        #endregion

        #region ###### PositionsZuordnungUndVariantenkennzeichen_tag ######

        /// <summary>
        /// Writes one child for the position kind. Normal and eventual positions give an empty
        /// element when they have no assignment code and wrap the code otherwise. Normal positions
        /// of a variant and choice positions always write code and variant number. Kinds not listed
        /// leave the pzzv element empty.
        /// </summary>
        protected void pzzv_type(A2063 tag, PzzvA2063 pzzv)
        {
            Writer.BeginElement(tag);
            switch (pzzv.Art)
            {
                case PositionsArtA2063.NormalPos:
                    if (ZuordnungKzA2063.IsEmpty(pzzv.Zz))
                    {
                        Writer.EmptyElement(A2063.normalposition);
                    }
                    else
                    {
                        Writer.BeginElement(A2063.normalposition);
                        zuordnungskennzeichen_type(A2063.zz, pzzv.Zz);
                        Writer.EndElement(A2063.normalposition);
                    }
                    break;
                case PositionsArtA2063.NormalPosVar:
                    Writer.BeginElement(A2063.normalposition_einer_variante);
                    zuordnungskennzeichen_type(A2063.zz, pzzv.Zz);
                    variantennummer_type(A2063.variantennummer, pzzv.Variante);
                    Writer.EndElement(A2063.normalposition_einer_variante);
                    break;
                case PositionsArtA2063.WahlPos:
                    Writer.BeginElement(A2063.wahlposition);
                    zuordnungskennzeichen_type(A2063.zz, pzzv.Zz);
                    variantennummer_type(A2063.variantennummer, pzzv.Variante);
                    Writer.EndElement(A2063.wahlposition);
                    break;
                case PositionsArtA2063.EventualPos:
                    if (ZuordnungKzA2063.IsEmpty(pzzv.Zz))
                    {
                        Writer.EmptyElement(A2063.eventualposition);
                    }
                    else
                    {
                        Writer.BeginElement(A2063.eventualposition);
                        zuordnungskennzeichen_type(A2063.zz, pzzv.Zz);
                        Writer.EndElement(A2063.eventualposition);
                    }
                    break;
            }
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### variantenzusammenstellungnummer ######

        /// <summary>
        /// The value is cast to char and written as a one-character string, e.g. a value of 65
        /// gives "A".
        /// </summary>
        protected void variantenzusammenstellungsnummer_type(A2063 tag, VariantenZusammenstellungsNummerA2063 varz)
        {
            Writer.XsString(tag, ((char)varz).ToString());
        }
        #endregion

        #region ###### teilsummenkennzeichen_type - Teilsummenkennzeichen ######

        /// <summary>
        /// Subtotal flag written as its short value.
        /// </summary>
        protected void teilsummenkennzeichen_type(A2063 tag, TeilsummenKennzeichenA2063 tkz)
        {
            Writer.Number(tag, (short)tkz);
        }
        #endregion

        #region ###### Typ lv_posnr_ref ######

        /// <summary>
        /// For GldUnbekannt, GldOg and GldLg each level is written only if present, and ulg, gtnr,
        /// ftnr and mfv only beneath their parent level. mfv sits under gtnr beside ftnr, so it
        /// does not need ftnr. Any other structure writes the single free number from nr.GetFrei()
        /// as nr.
        /// </summary>
        protected void lv_posnr_ref_type(A2063 tag, LvPosNummerA2063 nr)
        {
            Writer.BeginElement(tag);
            if ((LvGliederung == LvGliederungA2063.GldUnbekannt) || (LvGliederung == LvGliederungA2063.GldOg) || (LvGliederung == LvGliederungA2063.GldLg))
            {
                if (!string.IsNullOrEmpty(nr.Hg))
                {
                    hgnr_type(A2063.hg, nr.Hg);
                }
                if (!string.IsNullOrEmpty(nr.Og))
                {
                    ognr_type(A2063.og, nr.Og);
                }
                if (!string.IsNullOrEmpty(nr.Lg))
                {
                    lgnr_type(A2063.lg, nr.Lg);
                }
                if (!string.IsNullOrEmpty(nr.Ulg))
                {
                    ulgnr_type(A2063.ulg, nr.Ulg);
                    if (!string.IsNullOrEmpty(nr.Gtnr))
                    {
                        gtnr_type(A2063.gtnr, nr.Gtnr);
                        if (!string.IsNullOrEmpty(nr.Ftnr))
                        {
                            ftnr_type(A2063.ftnr, nr.Ftnr);
                        }
                        if (!MfvA2063.IsEmpty(nr.Mfv))
                        {
                            mfv_type(A2063.mfv, nr.Mfv);
                        }
                    }
                }
            }
            else
            {
                posnrfrei_type(A2063.nr, nr.GetFrei());
            }
            Writer.EndElement(tag);
        }
        #endregion

        /// <summary>
        /// Maps the two procedures to their fixed labels; any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected void preiserstellungsverfahren_type(A2063 tag, PreisErstellungsVerfahrenA2063 pv)
        {
            switch (pv)
            {
                case PreisErstellungsVerfahrenA2063.Preisangebotsverfahren:
                    Writer.XsString(tag, "Preisangebotsverfahren");
                    break;
                case PreisErstellungsVerfahrenA2063.Preisaufschlagsverfahren:
                    Writer.XsString(tag, "Preisaufschlags- und -nachlassverfahren");
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(pv), pv, null);
            }
        }

        #region ###### akz_type, akzbezeichnung_type - Auswertungskennzeichen bzw. dessen Bezeichnung ######

        /// <summary>
        /// Evaluation key of 0..30 characters; akz_pflicht_type below requires at least one
        /// character and uses the dash-allowing key variant.
        /// </summary>
        protected void akz_type(A2063 tag, AkzNummer akzNummer)
        {
            keystringpunkt_type(tag, akzNummer, 0, 30);
        }

        protected void akz_pflicht_type(A2063 tag, AkzNummer akzNummer)
        {
            keystringpunktbindestrich_type(tag, akzNummer, 1, 30);
        }

        protected void akzbezeichnung_type(A2063 tag, string bez)
        {
            text60_type(tag, bez);
        }

        #endregion

        #region ###### akztabelle_group - Tabelle der Auswertungskennzeichen ######

        /// <summary>
        /// Handles only Entwurf, Kostenschaetzung, Zusatzangebot, Vertrag, Vertragsanpassung and
        /// Abrechnung; for other LV types _listAkz keeps its previous value. The list is stored
        /// even when null or empty, so a later berechnetemengen_group then sees no keys.
        /// </summary>
        protected void akztabelle_group(List<AkzElementA2063> listAkz)
        {
            if (!IstLvType(LvTypeA2063.Entwurf, LvTypeA2063.Kostenschaetzung, LvTypeA2063.Zusatzangebot,
                    LvTypeA2063.Vertrag, LvTypeA2063.Vertragsanpassung, LvTypeA2063.Abrechnung))
            {
                return;
            }
            _listAkz = listAkz;
            if (_listAkz == null || _listAkz.Count == 0)
            {
                return;
            }
            Writer.BeginElement(A2063.akztabelle);
            foreach (var akz in _listAkz)
            {
                Writer.BeginElementAttribs(A2063.akzelement);
                // From E20210301 on the key number is mandatory (1..30 characters); older schemas
                // allow an empty key (0..30).
                if (Schemaversion >= Schema.Version.E20210301)
                {
                    akz_pflicht_type(A2063.nr, akz.Nummer);
                }
                else
                {
                    akz_type(A2063.nr, akz.Nummer);
                }
                Writer.EndAttribs(false);
                akzbezeichnung_type(A2063.bezeichnung, akz.Bezeichnung);
                Writer.EndElement(A2063.akzelement);
            }
            Writer.EndElement(A2063.akztabelle);
        }
        #endregion

        #region ###### leistungsteil_type und leistungsteilbezeichnung_type - Leistungsteil ######

        /// <summary>
        /// Lot number written as its short value.
        /// </summary>
        protected void leistungsteil_type(A2063 tag, LeistungsteilNummerA2063 nr)
        {
            Writer.Number(tag, (short)nr);
        }

        protected void leistungsteilbezeichnung_type(A2063 tag, string bezeichnung)
        {
            text60_type(tag, bezeichnung);
        }
        #endregion

        #region ###### Typ indexwarenkorbzuordnung ######

        /// <summary>
        /// Index entries carry a title, an optional category and, from E20150715 on and only when
        /// catalogue data exist, the catalogue data and category key. Warenkorb carries only a
        /// title, and Festpreise is an empty element.
        /// </summary>
        protected void indexwarenkorbzuordnung_type(A2063 tag, IndexWarenkorbZuordnungA2063 iwz)
        {
            Writer.BeginElement(tag);
            switch (iwz.Typ)
            {
                case IndexWarenkorbZuordnungA2063.Type.Index:
                    Writer.BeginElement(A2063.index);
                    ix_bezeichnung_type(A2063.bezeichnung, iwz.Bezeichnung);
                    if (!string.IsNullOrEmpty(iwz.Kategorie))
                    {
                        ix_bezeichnung_type(A2063.kategorie, iwz.Kategorie);
                    }
                    if (Schemaversion >= Schema.Version.E20150715 && iwz.Katalogkenndaten != null)
                    {
                        ix_katalogkenndaten_type(A2063.katalogkenndaten, iwz.Katalogkenndaten);
                        ix_kategoriekennung_type(A2063.kategoriekennung, iwz.Kategoriekennung);
                    }
                    Writer.EndElement(A2063.index);
                    break;

                case IndexWarenkorbZuordnungA2063.Type.Warenkorb:
                    Writer.BeginElement(A2063.warenkorb);
                    ix_bezeichnung_type(A2063.bezeichnung, iwz.Bezeichnung);
                    Writer.EndElement(A2063.warenkorb);
                    break;

                case IndexWarenkorbZuordnungA2063.Type.Festpreise:
                    Writer.BeginElement(A2063.festpreise);
                    Writer.EndElement(A2063.festpreise);
                    break;
            }
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### leistungsteiltabelle_group - Leistungsteiltabelle ######

        /// <summary>
        /// The table element is written even for a null list. Each lot writes its number attribute
        /// and, from E20150715 on, its title. Without price shares it then writes one definition
        /// from Iwz[0]; with shares, one definition per share from Iwz[0] and Iwz[1].
        /// </summary>
        protected void leistungsteiltabelle_group(List<LeistungsteilA2063> listLt)
        {
            Writer.BeginElement(A2063.leistungsteiltabelle);
            if (listLt != null)
            {
                foreach (var lt in listLt)
                {
                    Writer.BeginElementAttribs(A2063.leistungsteil);
                    leistungsteil_type(A2063.nr, lt.Nummer);
                    Writer.EndAttribs(false);
                    if (Schemaversion >= Schema.Version.E20150715)
                    {
                        leistungsteilbezeichnung_type(A2063.bezeichnung, lt.Bezeichnung);
                    }
                    if (!MitPreisanteilen)
                    {
                        indexwarenkorbzuordnung_type(A2063.definition, lt.Iwz[0]);
                    }
                    else
                    {
                        indexwarenkorbzuordnung_type(A2063.definition_preisanteil1, lt.Iwz[0]);
                        indexwarenkorbzuordnung_type(A2063.definition_preisanteil2, lt.Iwz[1]);
                    }
                    Writer.EndElement(A2063.leistungsteil);
                }
            }
            Writer.EndElement(A2063.leistungsteiltabelle);
        }
        #endregion

        #region ###### Teilangebotskennzeichen, Teilangebotsbezeichnung ######

        /// <summary>
        /// Partial-offer flag written as its short value.
        /// </summary>
        protected void teilangebotskennzeichen_type(A2063 tag, TeilangebotsKennzeichenA2063 tkz)
        {
            Writer.Number(tag, (short)tkz);
        }

        protected void teilangebotsbezeichnung_type(A2063 tag, string bez)
        {
            text60_type(tag, bez);
        }

        #endregion

        #region ###### zugelassenenachlaesse_group - Zugelassene Nachlässe ######

        /// <summary>
        /// Stores whether discounts apply to price shares in NachlassAufPreisanteile, which
        /// nachlass_type reads later, so this group must precede any discount. Then writes the
        /// discount basis and one empty element for each hierarchy level on which discounts are
        /// allowed.
        /// </summary>
        protected void zugelassenenachlaesse_group(ZugelasseneNachlaesseA2063 zn)
        {
            NachlassAufPreisanteile = zn.Art == ZugelasseneNachlaesseA2063.ZnArt.AufPreisAnteile;
            Writer.BeginElement(A2063.zugelassenenachlaesse);
            switch (zn.Art)
            {
                case ZugelasseneNachlaesseA2063.ZnArt.AufSummen:
                    Writer.EmptyElement(A2063.aufsummen);
                    break;
                case ZugelasseneNachlaesseA2063.ZnArt.AufPreisAnteile:
                    Writer.EmptyElement(A2063.aufpreisanteile);
                    break;
            }
            Writer.BeginElement(A2063.hierarchiestufen);
            if (zn.AufLv)
            {
                Writer.EmptyElement(A2063.auflvsumme);
            }
            if (zn.AufHg)
            {
                Writer.EmptyElement(A2063.aufhgsummen);
            }
            if (zn.AufOg)
            {
                Writer.EmptyElement(A2063.aufogsummen);
            }
            if (zn.AufLg)
            {
                Writer.EmptyElement(A2063.auflgsummen);
            }
            if (zn.AufUlg)
            {
                Writer.EmptyElement(A2063.aufulgsummen);
            }
            Writer.EndElement(A2063.hierarchiestufen);
            Writer.EndElement(A2063.zugelassenenachlaesse);
        }

        /// <summary>
        /// With discounts on price shares, two percentages come from Anteil[0] and Anteil[1];
        /// otherwise one percentage applies to the sum. The resulting amount is always written,
        /// split or not according to MitPreisanteilen.
        /// </summary>
        protected void nachlass_type(A2063 tag, NachlassTypeA2063 nl)
        {
            Writer.BeginElement(tag);
            if (NachlassAufPreisanteile)
            {
                prozent_type(A2063.pa1_prozent, nl.Anteil[0]);
                prozent_type(A2063.pa2_prozent, nl.Anteil[1]);
            }
            else
            {
                prozent_type(A2063.summe_prozent, nl.Summe);
            }
            betragmitpreisanteilen_type(A2063.ergebnis, nl.Ergebnis);
            Writer.EndElement(tag);
        }

        /// <summary>
        /// Sum, optional discount and sum including discount, each a betragmitpreisanteilen amount.
        /// </summary>
        protected void gruppensumme_type(A2063 tag, GruppenSummeTypeA2063 gs)
        {
            Writer.BeginElement(tag);
            betragmitpreisanteilen_type(A2063.summe, gs.Summe);
            if (gs.HasNachlass)
            {
                nachlass_type(A2063.nachlass, gs.Nachlass);
            }
            betragmitpreisanteilen_type(A2063.summe_inkl_na, gs.SummeInklNa);
            Writer.EndElement(tag);
        }

        #endregion
        #region ###### Summen gruppe gesamtsumme_type ######

        /// <summary>
        /// IdxUst counts the VAT parts in use. Exactly one part writes a compact ust element with
        /// rate and amount from index 0. Any other count, including 0, writes ustanteile with one
        /// entry per index holding code, net, rate, VAT and gross. Example: IdxUst 2 writes two
        /// ustanteil entries for indices 0 and 1.
        /// </summary>
        protected void gesamtsumme_type(A2063 tag, GesamtSummeA2063 gs)
        {
            Writer.BeginElement(tag);
            betrag_type(A2063.summe_des_lv, gs.SummeLv);
            betrag_type(A2063.summe_nachlaesse, gs.SummeNl);
            betrag_type(A2063.gesamtpreis, gs.SummeGesamt);
            if (gs.IdxUst == 1)
            { // nur ein USt-Anteil
                Writer.BeginElement(A2063.ust);
                ustsatz_type(A2063.ustsatz, gs.Ustsatz[0]);
                betrag_type(A2063.ustbetrag, gs.UstBetrag[0]);
                Writer.EndElement(A2063.ust);

            }
            else
            {
                Writer.BeginElement(A2063.ustanteile);
                for (int i = 0; i < gs.IdxUst; i++)
                {
                    Writer.BeginElementAttribs(A2063.ustanteil);
                    ustkennzeichen_type(A2063.ustkennzeichen, gs.Ustkz[i]);
                    Writer.EndAttribs(false);
                    betrag_type(A2063.netto, gs.Netto[i]);
                    ustsatz_type(A2063.ustsatz, gs.Ustsatz[i]);
                    betrag_type(A2063.ustbetrag, gs.UstBetrag[i]);
                    betrag_type(A2063.brutto, gs.Brutto[i]);
                    Writer.EndElement(A2063.ustanteil);
                }
                Writer.EndElement(A2063.ustanteile);
            }
            betrag_type(A2063.angebotspreis, gs.Angebotspreis);
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### zusatzangebotslvpos_info_type  ######

        /// <summary>
        /// Supplementary-offer number written as an integer; callers skip it when it is 0 except
        /// where noted.
        /// </summary>
        protected void zusatzangebotslvnummer_type(A2063 tag, short nr)
        {
            Writer.Number(tag, nr);
        }
        protected void vertragsanpassungslvnummer_type(A2063 tag, short nr)
        {
            Writer.Number(tag, nr);
        }
        /// <summary>
        /// Maps the three states to their Tt strings; any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected void zusatzangebotslvpos_status_type(A2063 tag, ZusatzangebotsInfoA2063.ZaiStatus status)
        {
            switch (status)
            {
                case ZusatzangebotsInfoA2063.ZaiStatus.Beantragt:
                    Writer.XsString(tag, Writer.Tt.ToString(A2063.Beantragt));
                    break;
                case ZusatzangebotsInfoA2063.ZaiStatus.Genehmigt:
                    Writer.XsString(tag, Writer.Tt.ToString(A2063.Genehmigt));
                    break;
                case ZusatzangebotsInfoA2063.ZaiStatus.Abgelehnt:
                    Writer.XsString(tag, Writer.Tt.ToString(A2063.Abgelehnt));
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(status), status, null);
            }
        }

        /// <summary>
        /// From E20150715 on, Abrechnung LVs first write the non-zero amendment and supplementary
        /// numbers, and the status always follows. In Abrechnung, Zusatzangebot and
        /// Vertragsanpassung a changed entry adds current quantity and price. Older schemas write
        /// number and status only when the supplementary number is non-zero; otherwise the element
        /// stays empty.
        /// </summary>
        protected void zusatzangebotslvpos_info_type(A2063 tag, ZusatzangebotsInfoA2063 zai)
        {
            Writer.BeginElement(tag);
            if (Schemaversion >= Schema.Version.E20150715)
            {
                if (IstLvType(LvTypeA2063.Abrechnung))
                {
                    if (zai.Vertragsanpassungsnr != 0)
                    {
                        vertragsanpassungslvnummer_type(A2063.vertragsanpassungslvnummer, zai.Vertragsanpassungsnr);
                    }
                    if (zai.Zusatzangebotsnr != 0)
                    {
                        zusatzangebotslvnummer_type(A2063.zusatzangebotslvnummer, zai.Zusatzangebotsnr);
                    }
                }
                zusatzangebotslvpos_status_type(A2063.status, zai.Status);
                if (IstLvType(LvTypeA2063.Abrechnung, LvTypeA2063.Zusatzangebot, LvTypeA2063.Vertragsanpassung))
                {
                    // optional
                    if (zai.Geaendert)
                    {
                        Writer.BeginElement(A2063.aktuellerstandabrechnungslv);
                        lvmenge_type(A2063.lvmenge, zai.LvMenge);
                        betragmitpreisanteilen_type(A2063.preis, zai.Preis);
                        Writer.EndElement(A2063.unknown);
                    }
                }
            }
            else if (zai.Zusatzangebotsnr != 0)
            {
                zusatzangebotslvnummer_type(A2063.zusatzangebotslvnummer, zai.Zusatzangebotsnr);
                zusatzangebotslvpos_status_type(A2063.status, zai.Status);
            }
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### lv_element_basisdaten_group - Basisdaten aller LV-Positionen ######

        /// <summary>
        /// Shared tail of every LV element: origin code and preliminary-remark flag, then the
        /// pending graphic links, which are cleared afterwards, then the note, but only for Entwurf
        /// and Kostenschaetzung LVs.
        /// </summary>
        protected void lv_element_basisdaten_group(LvPositionA2063 lvpos)
        {
            herkunftskennzeichen_type(A2063.herkunftskennzeichen, lvpos.Herkunft);          //Pflichtfeld
            vorbemerkungskennzeichen_type(A2063.vorbemerkungskennzeichen, lvpos.FlagVorbemerkung);        //Pflichtfeld
            grafiklinks_group(Grafiklinks);
            // Cleared so the links belong only to this element and are not repeated on the next
            // one.
            Grafiklinks = null;
            if (IstLvType(LvTypeA2063.Entwurf, LvTypeA2063.Kostenschaetzung) && !LargeString.IsEmpty(lvpos.Notiz))
            {
                notiz_type(A2063.notiz, lvpos.Notiz);
            }
        }
        #endregion

        #region ###### lv_lg_ulg_basisdaten_group - Basisdaten für lv_lg und & lv_ulg ######

        /// <summary>
        /// Group headings use only the catchword text; a non-empty long text is written as
        /// vorbemerkung.
        /// </summary>
        protected void lv_lg_ulg_basisdaten_group(LvPositionA2063 lpos)
        {
            ueberschrift_type(A2063.ueberschrift, lpos.Stw.Text);
            if (!LargeString.IsEmpty(lpos.Langtext))
            {
                langtext_type(A2063.vorbemerkung, lpos.Langtext);
            }
        }
        #endregion

        #region ###### lv_wvb_pos_basisdaten_group - Basisdaten lv_wvb_pos ######

        /// <summary>
        /// In the E20210301 layout, Zusatzangebot and Vertragsanpassung LVs carry only the status,
        /// Abrechnung LVs carry the position history, and other LV types write nothing here.
        /// </summary>
        private void lv_wvb_pos_basisdaten_group_Schema2021(LvPositionA2063 lpos)
        {
            if (IstLvType(LvTypeA2063.Zusatzangebot, LvTypeA2063.Vertragsanpassung))
            {
                zusatzangebotslvpos_status_type(A2063.status, lpos.Zai.Status);
            }
            else if (IstLvType(LvTypeA2063.Abrechnung))
            {
                write_historie(lpos.Hist);
            }
        }

        /// <summary>
        /// History of a settlement position: the original contract quantity and kind, then the
        /// supplementary-offer changes and the contract-amendment changes, each list only when
        /// non-empty. The requested price is written only together with a non-empty supplementary
        /// list. A null history writes nothing.
        /// </summary>
        private void write_historie(HistorieA2063 hist)
        {
            if (hist != null)
            {
                Writer.BeginElement(A2063.historie);
                if (hist.vertragslv != null)
                {
                    Writer.BeginElement(A2063.vertragslv);
                    lvmenge_type(A2063.lvmenge, hist.vertragslv.lvmenge);
                    pzzv_type(A2063.pzzv, hist.vertragslv.pzzv);
                    Writer.EndElement(A2063.unknown);
                }
                if (hist.zaaenderungen != null && hist.zaaenderungen.Count > 0)
                {
                    if (hist.preisbeantragt != null)
                    {
                        betragmitpreisanteilen_type(A2063.preisbeantragt, hist.preisbeantragt);
                    }
                    Writer.BeginElement(A2063.zaaenderungen);
                    foreach (var zaaenderung in hist.zaaenderungen)
                    {
                        Writer.BeginElementAttribs(A2063.zaaenderung);
                        zusatzangebotslvnummer_type(A2063.zusatzangebotslvnummer, zaaenderung.lvnummer);
                        Writer.EndAttribs(false);
                        // The changed quantity is nullable, so a change without a new quantity
                        // leaves lvmenge out.
                        if (zaaenderung.lvmenge != null)
                        {
                            lvmenge_type(A2063.lvmenge, zaaenderung.lvmenge.Value);
                        }
                        // The normal-position marker is an empty element written only when the
                        // flag is set.
                        if (zaaenderung.normalposition)
                        {
                            Writer.EmptyElement(A2063.normalposition);
                        }
                        zusatzangebotslvpos_status_type(A2063.status, zaaenderung.status);
                        Writer.EndElement(A2063.zaaenderung);
                    }
                    Writer.EndElement(A2063.zaaenderungen);
                }
                if (hist.vaaenderungen != null && hist.vaaenderungen.Count > 0)
                {
                    Writer.BeginElement(A2063.vaaenderungen);
                    foreach (var vaaenderung in hist.vaaenderungen)
                    {
                        Writer.BeginElementAttribs(A2063.vaaenderung);
                        vertragsanpassungslvnummer_type(A2063.vertragsanpassungslvnummer, vaaenderung.lvnummer);
                        Writer.EndAttribs(false);
                        if (vaaenderung.lvmenge != null)
                        {
                            lvmenge_type(A2063.lvmenge, vaaenderung.lvmenge.Value);
                        }
                        if (vaaenderung.normalposition)
                        {
                            Writer.EmptyElement(A2063.normalposition);
                        }
                        zusatzangebotslvpos_status_type(A2063.status, vaaenderung.status);
                        Writer.EndElement(A2063.vaaenderung);
                    }
                    Writer.EndElement(A2063.vaaenderungen);
                }
                Writer.EndElement(A2063.historie);
            }
        }

        /// <summary>
        /// Catchword and long text, then the version-dependent supplementary data, then the
        /// characteristic values. E20210301 and later use the Schema2021 variant. Older schemas
        /// write zusatzangebotslvinfo only for Zusatzangebot, Vertragsanpassung and Abrechnung with
        /// a non-zero supplementary number.
        /// </summary>
        protected void lv_wvb_pos_basisdaten_group(LvPositionA2063 lpos)
        {
            stichwort_group(lpos.Stw);
            if (!LargeString.IsEmpty(lpos.Langtext))
            {
                langtext_albl_type(A2063.langtext, new LangtextMitLuecken(lpos, new IRefItem(Helper.ToPositionNumber(lpos))));
            }
            if (Schemaversion >= Schema.Version.E20210301)
            {
                lv_wvb_pos_basisdaten_group_Schema2021(lpos);
            }
            else if (IstLvType(LvTypeA2063.Zusatzangebot, LvTypeA2063.Vertragsanpassung, LvTypeA2063.Abrechnung) && lpos.Zai.Zusatzangebotsnr != 0)
            {
                zusatzangebotslvpos_info_type(A2063.zusatzangebotslvinfo, lpos.Zai);
            }
            kw_kennwerte_group(lpos.ListKw);
        }
        #endregion

        #region ###### lv_pos_basisdaten_group - Basisdaten lv_pos ######

        /// <summary>
        /// Writes the quantity and price part of a position in fixed order: unit, kind, essential
        /// flag, guarantee mark, partial-offer and lot data, quantity and computed quantities, then
        /// price data. Missing price data, or an Entwurf or Ausschreibung position under
        /// Preisaufschlagsverfahren, ends the group with nichtangeboten.
        /// </summary>
        protected void lv_pos_basisdaten_group(LvPositionA2063 lpos)
        {
            einheit_type(A2063.einheit, lpos.Eh);

            pzzv_type(A2063.pzzv, lpos.Pzzv);
            wesentlicheposition_type(A2063.wesentlicheposition, lpos.FlagWesentlich);

            // Guarantee data exist only for Alternativangebot, Vertrag, Abrechnung, Zusatzangebot
            // and Vertragsanpassung. E20210301 and later write the group number, older schemas the
            // G flag.
            if (IstLvType(LvTypeA2063.Alternativangebot, LvTypeA2063.Vertrag, LvTypeA2063.Abrechnung, LvTypeA2063.Zusatzangebot, LvTypeA2063.Vertragsanpassung))
            {
                if (Schemaversion >= Schema.Version.E20210301)
                {
                    garantierteangebotssummegruppe_type(A2063.garantierteangebotssummegruppe, lpos.GarantierteAngebotsummeGruppe);
                }
                else
                {
                    garantierteangebotssumme_type(A2063.garantierteangebotssumme, lpos.FlagGarantierteAngebotsumme);
                }
            }

            if (!TeilangebotsKennzeichenA2063.IsEmpty(lpos.Teilangebotskennzeichen))
            {
                teilangebotskennzeichen_type(A2063.teilangebotskennzeichen, lpos.Teilangebotskennzeichen);
            }
            // The lot number is always written, unlike the partial-offer and subtotal flags around
            // it, which are skipped when empty.
            leistungsteil_type(A2063.leistungsteil, lpos.Leistungsteil);
            if (!TeilsummenKennzeichenA2063.IsEmpty(lpos.Teilsummenkennzeichen))
            {
                teilsummenkennzeichen_type(A2063.teilsummenkennzeichen, lpos.Teilsummenkennzeichen);
            }

            lvmenge_type(A2063.lvmenge, lpos.LvMenge);
            // Computed quantities come after the LV quantity and depend on _listAkz having been
            // set by akztabelle_group.
            berechnetemengen_group(lpos.Bm);

            // Under Preisaufschlagsverfahren, Entwurf and Ausschreibung positions are never
            // priced, even when price data exist.
            if (lpos.Pa == null || IstLvType(LvTypeA2063.Entwurf, LvTypeA2063.Ausschreibung))
            {
                if (PreisVerfahren == PreisErstellungsVerfahrenA2063.Preisaufschlagsverfahren)
                {
                    Writer.EmptyElement(A2063.nichtangeboten);
                    return;
                }
            }
            // Under the price offer method too, a position without price data is marked
            // nichtangeboten, which the reader reads back as a position without price data.
            if (lpos.Pa == null)
            {
                Writer.EmptyElement(A2063.nichtangeboten);
                return;
            }

            betragmitpreisanteilen_type(A2063.preis, lpos.Pa.Preis);
            betrag_type(A2063.pospreis, lpos.Pa.Pospreis);

            // The VAT code is left out for Entwurf and Ausschreibung LVs and whenever it is empty.
            if (!IstLvType(LvTypeA2063.Entwurf, LvTypeA2063.Ausschreibung) && !UstKennzeichenA2063.IsEmpty(lpos.Pa.UstKennzeichen))
            {
                ustkennzeichen_type(A2063.ustkennzeichen, lpos.Pa.UstKennzeichen);
            }
        }
        #endregion

        #region ###### lv_svb_type - Typ lv_svb ######

        /// <summary>
        /// General preliminary remarks of an LV: long text as vorbemerkung when non-empty, then the
        /// shared element data.
        /// </summary>
        protected void lv_svb_type(A2063 tag, LvPositionA2063 lpos)
        {
            Writer.BeginElement(tag);
            if (!LargeString.IsEmpty(lpos.Langtext))
            {
                langtext_type(A2063.vorbemerkung, lpos.Langtext);
            }
            lv_element_basisdaten_group(lpos);
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### Überschriften usw. ######

        /// <summary>
        /// Main groups carry only their heading.
        /// </summary>
        protected void lv_hg_type(A2063 tag, LvPositionA2063 lpos)
        {
            Writer.BeginElement(tag);
            ueberschrift_type(A2063.ueberschrift, lpos.Stw.Text);
            Writer.EndElement(tag);
        }


        /// <summary>
        /// Writes an OG wrapper holding only a heading; the overload below takes the heading from a
        /// position's catchword.
        /// </summary>
        protected void lv_og_type(A2063 tag, string ueberschrift)
        {
            Writer.BeginElement(tag);
            ueberschrift_type(A2063.ueberschrift, ueberschrift);
            Writer.EndElement(tag);
        }
        protected void lv_og_type(A2063 tag, LvPositionA2063 lpos)
        {
            lv_og_type(tag, lpos.Stw.Text);
        }
        /// <summary>
        /// Group headings with remark and shared element data; lv_ulg_type writes the same content
        /// under its own tag.
        /// </summary>
        protected void lv_lg_type(A2063 tag, LvPositionA2063 lpos)
        {
            Writer.BeginElement(tag);
            lv_lg_ulg_basisdaten_group(lpos);
            lv_element_basisdaten_group(lpos);
            Writer.EndElement(tag);
        }
        protected void lv_ulg_type(A2063 tag, LvPositionA2063 lpos)
        {
            Writer.BeginElement(tag);
            lv_lg_ulg_basisdaten_group(lpos);
            lv_element_basisdaten_group(lpos);
            Writer.EndElement(tag);
        }
        /// <summary>
        /// Basic text: long text when non-empty, then the origin code. Unlike lb_grundtext_type, a
        /// comment is not written and the position must not be null.
        /// </summary>
        protected void lv_grundtext_type(A2063 tag, LvPositionA2063 lpos)
        {
            Writer.BeginElement(tag);
            if (!LargeString.IsEmpty(lpos.Langtext))
            {
                langtext_type(A2063.langtext, lpos.Langtext);
            }
            herkunftskennzeichen_type(A2063.herkunftskennzeichen, lpos.Herkunft);
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### lv_wvb_pos_type - Typ lv_wvb_pos ######
        /// <summary>
        /// Catchword and long text, shared element data, then the quantity and price part, but only
        /// for entries with a unit.
        /// </summary>
        protected void lv_wvb_pos_type(A2063 tag, LvPositionA2063 lpos)
        {
            Writer.BeginElement(tag);
            lv_wvb_pos_basisdaten_group(lpos);
            lv_element_basisdaten_group(lpos);
            if (!EinheitA2063.IsEmpty(lpos.Eh))
            {
                lv_pos_basisdaten_group(lpos);
            }
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### lv_element_simple_type - lv_element_simple_tag ######

        /// <summary>
        /// Unit, price, VAT code and lot data are written only for entries with a unit. For those
        /// entries lpos.Pa must be non-null, because its price is read without a check.
        /// </summary>
        protected void lv_element_simple_type(A2063 tag, LvPositionA2063 lpos)
        {
            Writer.BeginElement(tag);
            stichwort_group(lpos.Stw);
            if (!LargeString.IsEmpty(lpos.Langtext))
            {
                langtext_albl_type(A2063.langtext, new LangtextMitLuecken(lpos, new IRefItem(Helper.ToPositionNumber(lpos))));
            }

            if (!EinheitA2063.IsEmpty(lpos.Eh))
            {
                // es handelt sich um eine Position
                einheit_type(A2063.einheit, lpos.Eh);
                betragmitpreisanteilen_type(A2063.preis, lpos.Pa.Preis);
                if (!IstLvType(LvTypeA2063.Entwurf, LvTypeA2063.Ausschreibung) && !UstKennzeichenA2063.IsEmpty(lpos.Pa.UstKennzeichen))
                {
                    Writer.Number(A2063.ustkennzeichen, (short)lpos.Pa.UstKennzeichen);
                }

                leistungsteil_type(A2063.leistungsteil, lpos.Leistungsteil);
                if (!TeilsummenKennzeichenA2063.IsEmpty(lpos.Teilsummenkennzeichen))
                {
                    teilsummenkennzeichen_type(A2063.teilsummenkennzeichen, lpos.Teilsummenkennzeichen);
                }
            }
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### lv_ogheader_group - Typ lv_ogheader ######

        /// <summary>
        /// Pricing procedure, book data, the optional extension-book data, and the general
        /// preliminary remarks, in this order.
        /// </summary>
        protected void lv_ogheader_group(LbKenndaten lbkd, LbKenndaten erglbkd, LvPositionA2063 lpos, PreisErstellungsVerfahrenA2063 pv)
        {
            preiserstellungsverfahren_type(A2063.preiserstellungsverfahren, pv);
            lb_kenndaten_type(A2063.lb, lbkd);
            if (erglbkd != null)
            {
                lb_kenndaten_type(A2063.erglb, erglbkd);
            }
            lv_svb_type(A2063.svb, lpos);
        }
        #endregion

        #region   ###### kennwerte - Kennwerte ######

        #region   ###### kw_sachgebietkennung_type und kw_parameterkennung_type - Kennung des Sachgebiets bzw. der Liste ######

        /// <summary>
        /// Subject keys share the plain xs:string form of book keys.
        /// </summary>
        protected void kw_sachgebietkennung_type(A2063 tag, string kennung)
        {
            lb_kennung_type(tag, kennung);
        }
        /// <summary>
        /// Parameter keys are written in the same way as gap keys, through
        /// ontext_Lueckenkennung_type.
        /// </summary>
        protected void kw_parameterkennung_type(A2063 tag, string kennung)
        {
            ontext_Lueckenkennung_type(tag, kennung);
        }

        #endregion

        #region ###### kw_bezeichnung_kommentar ######

        protected void kw_bezeichnung_type(A2063 tag, string bez)
        {
            text60_type(tag, bez);
        }

        /// <summary>
        /// Comments of characteristic values use the formatted memo path.
        /// </summary>
        protected void kw_kommentar_type(A2063 tag, LargeStringA2063 text)
        {
            formatmemo_type(tag, text);
        }
        #endregion

        #region   ###### kw_textwert kw_zahlenwert kw_janeinwert ######

        /// <summary>
        /// Single-line text values are bounded to 1..60 characters.
        /// </summary>
        protected void kw_textwert_einzeilig_type(A2063 tag, string text)
        {
            text60_type(tag, text);
        }

        /// <summary>
        /// Multi-line values use the plain memo path, unlike kw_kommentar_type.
        /// </summary>
        protected void kw_textwert_mehrzeilig_type(A2063 tag, LargeStringA2063 text)
        {
            ontext_memo_type(tag, text);
        }

        /// <summary>
        /// Characteristic numbers pass 5 as the digit argument, compared with 2 for amounts.
        /// </summary>
        protected void kw_zahlenwert_type(A2063 tag, decimal value)
        {
            Writer.Decimal(tag, value, 5);
        }

        /// <summary>
        /// Writes the literal "Ja" for true and "Nein" for false.
        /// </summary>
        protected void kw_janeinwert_type(A2063 tag, bool janein)
        {
            Writer.XsString(tag, janein ? "Ja" : "Nein");
        }
        #endregion

        #region      ###### kw_einheit_type kw_datum_type und kw_anmerkung_type ######

        /// <summary>
        /// Units of characteristic values are bounded to 1..20 characters.
        /// </summary>
        protected void kw_einheit_type(A2063 tag, string eh)
        {
            text_type(tag, eh, 1, 20);
        }

        protected void kw_datum_type(A2063 tag, DatumA2063 datum)
        {
            datum_type(tag, datum);
        }

        protected void kw_anmerkung_type(A2063 tag, string text)
        {
            text60_type(tag, text);
        }

        #endregion

        #region ###### kw_ueberschrift_type - Typ kw_überschrift ######

        /// <summary>
        /// Writes the title and, when present, the comment. The comment is wrapped with the
        /// reference text "KW " + title + " / Kommentar", e.g. title "Wand" gives "KW Wand /
        /// Kommentar".
        /// </summary>
        protected void kw_ueberschrift_type(A2063 tag, Pl_Ueberschrift kw)
        {
            Writer.BeginElement(tag);
            kw_bezeichnung_type(A2063.bezeichnung, kw.bezeichnung);
            if (!LargeString.IsEmpty(kw.kommentar))
            {
                kw_kommentar_type(A2063.kommentar, new LargeStringA2063(kw.kommentar, new IRefItem("KW " + kw.bezeichnung + " / Kommentar")));
            }
            Writer.EndElement(A2063.unknown);
        }
        #endregion

        #region #### kw_parameter_type Typ kw_parameter ######

        /// <summary>
        /// Key, optional title and comment, then a type element chosen by category. Single-line
        /// parameters with a choice list write auswahl and auswahlliste with their entries, others
        /// an empty text_einzeilig. Number parameters write unit, decimals, optional bounds,
        /// calculation and sum flag. In this form Datum is written as text_einzeilig.
        /// </summary>
        protected void kw_parameter_type(A2063 tag, Pl_Parameter kp)
        {
            Writer.BeginElement(tag);
            kw_parameterkennung_type(A2063.parameterkennung, kp.parameterkennung);
            if (!string.IsNullOrEmpty(kp.bezeichnung))
            {
                kw_bezeichnung_type(A2063.bezeichnung, kp.bezeichnung);
            }
            if (!LargeString.IsEmpty(kp.kommentar))
            {
                kw_kommentar_type(A2063.kommentar, new LargeStringA2063(kp.kommentar, new IRefItem("KP " + kp.parameterkennung + " / Kommentar")));
            }

            switch (kp.GetKategorie())
            {
                case Pl_Parameter.Kategorie.Einzeilig:
                    // The category decides the cast; a parameter whose runtime type does not match
                    // its category makes the cast throw InvalidCastException.
                    var s_kp_einzeilig = (Pl_Parameter_Einzeilig)kp;
                    if (s_kp_einzeilig.IstAuswahlParameter())
                    {
                        Writer.BeginElement(A2063.auswahl);
                        Writer.BeginElement(A2063.auswahlliste);
                        foreach (var kv in s_kp_einzeilig.auswahl)
                        {
                            kw_textwert_einzeilig_type(A2063.eintrag, kv.eintrag);
                        }
                        Writer.EndElement(A2063.unknown);
                        Writer.EndElement(A2063.unknown);
                    }
                    else
                    {
                        Writer.EmptyElement(A2063.text_einzeilig);
                    }
                    break;
                case Pl_Parameter.Kategorie.Mehrzeilig:
                    Writer.EmptyElement(A2063.text_mehrzeilig);
                    break;
                case Pl_Parameter.Kategorie.Janein:
                    Writer.EmptyElement(A2063.janein);
                    break;
                case Pl_Parameter.Kategorie.Zahl:
                    var kpz = (Pl_Parameter_Zahl)kp;
                    Writer.BeginElement(A2063.zahl);
                    if (!string.IsNullOrEmpty(kpz.einheit))
                    {
                        kw_einheit_type(A2063.einheit, kpz.einheit);
                    }
                    Writer.Number(A2063.nachkomma, kpz.nachkomma);
                    // A Minwert equal to decimal.MaxValue, or a Maxwert equal to decimal.MinValue,
                    // means no bound, so those values are never written.
                    if (kpz.Minwert != decimal.MaxValue)
                    {
                        kw_zahlenwert_type(A2063.minwert, kpz.Minwert);
                    }
                    if (kpz.Maxwert != decimal.MinValue)
                    {
                        kw_zahlenwert_type(A2063.maxwert, kpz.Maxwert);
                    }
                    if (!LargeString.IsEmpty(kpz.Rechenansatz))
                    {
                        mebe_rechenansatz_type(A2063.rechenansatz, new LargeStringA2063(kpz.Rechenansatz, new IRefItem("KP " + kp.parameterkennung + " / Rechenansatz")));
                    }
                    if (kpz.summebilden)
                    {
                        Writer.EmptyElement(A2063.summebilden);
                    }
                    Writer.EndElement(A2063.unknown);
                    break;
                case Pl_Parameter.Kategorie.Datum:
                    Writer.EmptyElement(A2063.text_einzeilig);
                    break;
            }
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### kw_parameterliste_sachgebiet_type - Typ kw_parameterliste_sachgebiet ######

        /// <summary>
        /// Entries are dispatched by exact runtime type: a Pl_Ueberschrift becomes a heading, and
        /// every other entry is cast to Pl_Parameter. Null sets or null entry lists write an empty
        /// wrapper.
        /// </summary>
        protected void kw_parameterliste_sachgebiet_type(A2063 tag, List<Pl_Parameterliste.Parameterset> pSetList)
        {
            Writer.BeginElement(tag);
            if (pSetList != null)
            {
                foreach (Pl_Parameterliste.Parameterset pSet in pSetList)
                {
                    if (pSet.eintraege != null)
                    {
                        foreach (var o in pSet.eintraege)
                        {
                            if (o.GetType() == typeof(Pl_Ueberschrift))
                            {
                                kw_ueberschrift_type(A2063.ueberschrift, (Pl_Ueberschrift)o);
                            }
                            else
                            {
                                kw_parameter_type(A2063.parameter, (Pl_Parameter)o);
                            }
                        }
                    }
                }
            }
            Writer.EndElement(tag);
        }

        #endregion

        #region ###### kw_parameterliste_group - Parilistenkennzeichen ######

        /// <summary>
        /// Written only under E20150715; for that version a null or empty list writes nothing. Each
        /// subject area writes its key attribute, title, optional description and its parameter
        /// entries.
        /// </summary>
        protected void kw_parameterliste_group(List<Pl_Parameterliste> pliste)
        {
            if (Schemaversion != Schema.Version.E20150715)
            {
                return;
            }
            if (pliste != null && pliste.Count > 0)
            {
                Writer.BeginElement(A2063.parameterliste);
                foreach (var pl in pliste)
                {
                    Writer.BeginElementAttribs(A2063.sachgebiet);
                    kw_sachgebietkennung_type(A2063.sachgebietkennung, pl.kenndaten.kennung);
                    Writer.EndAttribs(false);
                    kw_bezeichnung_type(A2063.bezeichnung, pl.kenndaten.bezeichnung);
                    if (!LargeString.IsEmpty(pl.kenndaten.beschreibung))
                    {
                        // The description gets the reference text "Sachgebiet " + key + " /
                        // Kommentar" as its context item.
                        kw_kommentar_type(A2063.kommentar, new LargeStringA2063(pl.kenndaten.beschreibung, new IRefItem("Sachgebiet " + pl.kenndaten.kennung + " / Kommentar")));
                    }
                    kw_parameterliste_sachgebiet_type(A2063.parameterliste, pl.parametersets);
                    Writer.EndElement(A2063.sachgebiet);
                }
                Writer.EndElement(A2063.parameterliste);
            }
        }
        #endregion

     #region ###### Kennwert ######

        /// <summary>
        /// E20150715 tells choice values (auswahlwert) from free text. E20210301 and later write
        /// textwert_einzeilig with a boolean attribute added only for list values. Any other schema
        /// version writes no value element here.
        /// </summary>
        private void paramwert_einzeilig(Pl_Parameterwert_Einzeilig par)
        {
            if (Schemaversion == Schema.Version.E20150715)
            {
                if (par.istAuswahlparameter)
                {
                    kw_textwert_einzeilig_type(A2063.auswahlwert, par.wert);
                }
                else
                {
                    kw_textwert_einzeilig_type(A2063.textwert_einzeilig, par.wert);
                }
            }
            else if (Schemaversion >= Schema.Version.E20210301)
            {
                Writer.BeginElementAttribs(A2063.textwert_einzeilig);
                if (par.istListenwert)
                {
                    Writer.XsBoolean(true);
                }
                Writer.EndAttribs(false);
                Writer.NormalizedString(par.wert, Whitespace.WsPreserve);
                Writer.EndElement(A2063.unknown);//textwert_einzeilig
            }
        }

        /// <summary>
        /// Multi-line values have one form for all schema versions.
        /// </summary>
        private void paramwert_mehrzeilig(Pl_Parameterwert_Mehrzeilig par)
        {
            kw_textwert_mehrzeilig_type(A2063.textwert_mehrzeilig, par.wert);
        }

        private void paramwert_janein(Pl_Parameterwert_JaNein par)
        {
            kw_janeinwert_type(A2063.janeinwert, par.wert);
        }

        /// <summary>
        /// From E20210301 on, a list value gets a zahlenwert element with a boolean attribute; all
        /// other cases use the plain kw_zahlenwert_type form with 5 as digit argument.
        /// </summary>
        private void paramwert_zahl(Pl_Parameterwert_Zahl par)
        {
            if (Schemaversion >= Schema.Version.E20210301 && par.istListenwert)
            {
                Writer.BeginElementAttribs(A2063.zahlenwert);
                Writer.XsBoolean(true);
                Writer.EndAttribs(false);
                Writer.Decimal(par.wert, 5);
                Writer.EndElement(A2063.unknown);//zahlenwert
            }
            else
            {
                kw_zahlenwert_type(A2063.zahlenwert, par.wert);
            }
        }

        /// <summary>
        /// Before E20210301 dates have no element of their own and are written as single-line text
        /// produced by XmlWriterNs.DateToString.
        /// </summary>
        private void paramwert_datum(Pl_Parameterwert_Datum par)
        {
            if (Schemaversion >= Schema.Version.E20210301)
            {
                kw_datum_type(A2063.datumwert, par.wert);
            }
            else
            {
                kw_textwert_einzeilig_type(A2063.textwert_einzeilig, XmlWriterNs.DateToString(par.wert));
            }
        }

        /// <summary>
        /// Writes nothing for E20090601 or an empty list. Each value becomes a kennwert whose
        /// attributes name the list (sachgebietkennung in E20150715, parameterlistenkennung
        /// otherwise) and the parameter. The value follows in the form of its category, then an
        /// optional remark. An unknown category throws ArgumentOutOfRangeException.
        /// </summary>
        protected void kw_kennwerte_group(List<Pl_Parameterwert> listKw)
        {
            if (Schemaversion == Schema.Version.E20090601)
            {
                return;
            }

            if (listKw == null || listKw.Count == 0)
            {
                return;
            }

            Writer.BeginElement(A2063.kennwerte);
            foreach (var kw in listKw)
            {
                Writer.BeginElementAttribs(A2063.kennwert);
                if (Schemaversion == Schema.Version.E20150715)
                {
                    kw_sachgebietkennung_type(A2063.sachgebietkennung, kw.parameterlistenkennung);
                }
                else
                {
                    pl_parameterlistenkennung_type(A2063.parameterlistenkennung, kw.parameterlistenkennung);
                }
                kw_parameterkennung_type(A2063.parameterkennung, kw.parameterkennung);
                Writer.EndAttribs(false);
                switch (kw.GetKategorie())
                {
                    case Pl_Parameter.Kategorie.Einzeilig:
                        paramwert_einzeilig((Pl_Parameterwert_Einzeilig)kw);
                        break;
                    case Pl_Parameter.Kategorie.Mehrzeilig:
                        paramwert_mehrzeilig((Pl_Parameterwert_Mehrzeilig)kw);
                        break;
                    case Pl_Parameter.Kategorie.Janein:
                        paramwert_janein((Pl_Parameterwert_JaNein)kw);
                        break;
                    case Pl_Parameter.Kategorie.Zahl:
                        paramwert_zahl((Pl_Parameterwert_Zahl)kw);
                        break;
                    case Pl_Parameter.Kategorie.Datum:
                        paramwert_datum((Pl_Parameterwert_Datum)kw);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(kw.GetKategorie), kw.GetKategorie(), null);
                }
                if (!string.IsNullOrEmpty(kw.anmerkung))
                {
                    kw_anmerkung_type(A2063.anmerkung, kw.anmerkung);
                }
                Writer.EndElement(A2063.unknown);
            }
            Writer.EndElement(A2063.unknown);
        }
        #endregion
        #endregion

        #region ###### Indexwarenkorb-Zuordnung: Index oder Warenkorb ######

        #region ###### ix_bezeichnung, ix_katalogkennung, ix_kategoriekennung ######

        /// <summary>
        /// Index titles and categories are bounded to 1..80 characters.
        /// </summary>
        protected void ix_bezeichnung_type(A2063 tag, string bezeichnung)
        {
            text_type(tag, bezeichnung, 1, 80);
        }
        protected void ix_katalogkennung_type(A2063 tag, string kennung)
        {
            // Catalogue and category keys may have up to 20 characters from E20210301 on, up to 10
            // before.
            text_type(tag, kennung, 1, Schemaversion >= Schema.Version.E20210301 ? 20 : 10);
        }
        protected void ix_kategoriekennung_type(A2063 tag, string kennung)
        {
            text_type(tag, kennung, 1, Schemaversion >= Schema.Version.E20210301 ? 20 : 10);
        }

        protected void ix_beschreibung_type(A2063 tag, LargeStringA2063 beschreibung)
        {
            formatmemo_type(tag, beschreibung);
        }

        /// <summary>
        /// Maps the period to its label; any other value throws ArgumentOutOfRangeException.
        /// </summary>
        protected void ix_periodenintervall_type(A2063 tag, IndexWarenkorbZuordnungA2063.PeriodenIntervall pi)
        {
            switch (pi)
            {
                case IndexWarenkorbZuordnungA2063.PeriodenIntervall.Monat:
                    Writer.XsString(tag, "Monat");
                    break;
                case IndexWarenkorbZuordnungA2063.PeriodenIntervall.Quartal:
                    Writer.XsString(tag, "Quartal");
                    break;
                case IndexWarenkorbZuordnungA2063.PeriodenIntervall.Jahr:
                    Writer.XsString(tag, "Jahr");
                    break;
                case IndexWarenkorbZuordnungA2063.PeriodenIntervall.Frei:
                    Writer.XsString(tag, "Frei");
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(pi), pi, null);
            }
        }
        #endregion

        #region ###### ix_katalogkenndaten_type - Kenndaten der Index- oder Warenkorbkatalog  ######

        /// <summary>
        /// Catalogue data: title, publisher and catalogue key are mandatory, the download address
        /// is written only when non-empty.
        /// </summary>
        protected void ix_katalogkenndaten_type(A2063 tag, IndexWarenkorbZuordnungA2063.KatalogKenndaten kd)
        {
            Writer.BeginElement(tag);
            ix_bezeichnung_type(A2063.bezeichnung, kd.Bezeichnung);
            kontakt_type(A2063.herausgeber, kd.Herausgeber);
            ix_katalogkennung_type(A2063.katalogkennung, kd.Katalogkennung);

            if (!string.IsNullOrEmpty(kd.DownloadUrl))
            {
                Writer.XsString(A2063.downloadurl, kd.DownloadUrl);
            }
            Writer.EndElement(A2063.unknown);
        }

        #endregion

        #endregion
        #region ###### mebe_kommentar_type ######

        /// <summary>
        /// Calculation comments may be empty (0..60 characters).
        /// </summary>
        protected void mebe_kommentar_type(A2063 tag, string kommentar)
        {
            text_type(tag, kommentar, 0, 60);
        }
        #endregion

        #region ###### mebe_rechenansatz_type - LargeString ######

        /// <summary>
        /// Calculation texts use the plain memo path, not the formatted one.
        /// </summary>
        protected void mebe_rechenansatz_type(A2063 tag, LargeStringA2063 text)
        {
            memo_type(tag, text);
        }
        #endregion
        #region ###### mebe_bedingung_type - LargeString ######

        protected void mebe_bedingung_type(A2063 tag, LargeStringA2063 text)
        {
            memo_type(tag, text);
        }

        #endregion
        #region ###### mebe_formelergebnis_type ######

        /// <summary>
        /// Formula number 0 is a free calculation: its text is written with one trailing "="
        /// removed, e.g. "2*3,5=" becomes "2*3,5". Catalogue formulas go through formel_type. For
        /// any other number the result value is written as a free calculation and a warning is
        /// reported. Result, optional variable and the version-dependent reference follow.
        /// </summary>
        protected void mebe_formelergebnis_type(A2063 tag, MbA2063FormelErgebnis erg)
        {
            Writer.BeginElement(tag);
            if (erg.Formula.Nummer == 0)                                                    //freies Rechenergebnis
            {
                // Number 0 is treated as FormelFrei; the cast throws InvalidCastException if the
                // formula is of another type.
                var rechenansatz = ((FormelFrei)erg.Formula).Rechenansatz;
                if (rechenansatz.EndsWith('='))
                {
                    rechenansatz = rechenansatz[..^1];
                }
                mebe_rechenansatz_type(A2063.rechenansatz, new LargeStringA2063(rechenansatz, erg.Item));
            }
            else if(is_katalog_formel(erg.Formula.Nummer))
            {   //Formelergebnisse aller anderen Formeln
                formel_type(erg.Formula);
            }
            else
            {
                // The result value, converted to text by DecimalAufbereiten, becomes the
                // calculation text, so the number survives even though its formula cannot be
                // written.
                var decString = DecimalAufbereiten(erg.Result.Value);
                mebe_rechenansatz_type(A2063.rechenansatz, new LargeStringA2063(decString, erg.Item));
                Writer.Ae.OnError($"Formel {erg.Formula.Nummer}", ErrorType.Warning, "Formel nicht im Formelkatalog. Es wird daher ein freier Rechenansatz in den Datenträger geschrieben");
            }
            berechnetemenge_type(A2063.ergebnis, erg.Result);
            if (!string.IsNullOrEmpty(erg.Variable))
            {
                variablenbezeichner_type(A2063.variable, erg.Variable);
            }

            // The reference id is written only under E20150715 and only when it is not Guid.Empty.
            // E20210301 and later write an element-instance link instead, which
            // ek_elementinstanzlink_group skips when it is empty.
            if (Schemaversion == Schema.Version.E20150715 && erg.Referenzid != Guid.Empty)
            {
                uuid_type(A2063.referenzid, erg.Referenzid);
            }
            else if (Schemaversion >= Schema.Version.E20210301)
            {
                ek_elementinstanzlink_group(erg.AvaElementInstanz);
            }
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### mebe_teilergebnis_type ######

        /// <summary>
        /// Subtotal line: comment, result and, when present, the variable name.
        /// </summary>
        protected void mebe_teilergebnis_type(A2063 tag, MbA2063TeilErgebnis erg)
        {
            Writer.BeginElement(tag);
            mebe_kommentar_type(A2063.kommentar, erg.Comment);
            berechnetemenge_type(A2063.ergebnis, erg.Result);
            if (!string.IsNullOrEmpty(erg.Variable))
            {
                variablenbezeichner_type(A2063.variable, erg.Variable);
            }
            Writer.EndElement(tag);

        }
        #endregion

        #region ###### mebe_korrekturkennzeichen_type - MebA2063.KorrekturKennzeichen ######

        /// <summary>
        /// Only Gefordert and Korrigiert write a value; other states write nothing.
        /// </summary>
        protected void mebe_korrekturkennzeichen_type(A2063 tag, MbA2063.KorrekturKennzeichen kkz)
        {
            switch (kkz)
            {
                case MbA2063.KorrekturKennzeichen.Gefordert:
                    Writer.XsString(tag, "Gefordert");
                    break;
                case MbA2063.KorrekturKennzeichen.Korrigiert:
                    Writer.XsString(tag, "Korrigiert");
                    break;
            }
        }

        #endregion

        #region   ###### mebe_mengenberechnung_type - Typ mb ######

        /// <summary>
        /// Writes the calculation lines in order as k, a, t or h elements. Formula results and
        /// helper results share mebe_formelergebnis_type and differ only in tag. Line types not
        /// listed are skipped.
        /// </summary>
        protected void mebe_mengenberechnung_type(MbA2063 mb)
        {
            foreach (var zeile in mb.Berechnung)
            {
                switch (zeile.Type)
                {
                    case MbItemType.Kommentar:
                        var mbk = (MbA2063Kommentar)zeile;
                        mebe_kommentar_type(A2063.k, mbk.Comment);
                        break;
                    case MbItemType.Ergebnis:
                        var mbFE = (MbA2063FormelErgebnis)zeile;
                        mebe_formelergebnis_type(A2063.a, mbFE);
                        break;
                    case MbItemType.Teilergebnis:
                        var mbTE = (MbA2063TeilErgebnis)zeile;
                        mebe_teilergebnis_type(A2063.t, mbTE);
                        break;
                    case MbItemType.Hilfsergebnis:
                        var mbHFE = (MbA2063FormelErgebnis)zeile;
                        mebe_formelergebnis_type(A2063.h, mbHFE);
                        break;
                }
            }
            // The correction flag is only part of E20150715. It is also omitted while it is empty (Leer).
            if (Schemaversion == Schema.Version.E20150715 && mb.KorrKz != MbA2063.KorrekturKennzeichen.Leer)
            {
                mebe_korrekturkennzeichen_type(A2063.korrektur, mb.KorrKz);
            }
        }
        #endregion
        #region #### mebe_hilfsberechnungen_type ####

        /// <summary>
        /// A null calculation, or one with no lines, writes nothing. Only helper results and
        /// comments are written, other line types are skipped, and the correction flag follows the
        /// same E20150715 rule as in mebe_mengenberechnung_type.
        /// </summary>
        protected void mebe_hilfsberechnungen_type(A2063 tag, MbA2063Hilfsberechnung hb)
        {
            if (hb == null || hb.Berechnung == null || hb.Berechnung.Count == 0)
            {
                return;
            }

            Writer.BeginElement(tag);
            foreach (var zeile in hb.Berechnung)
            {
                switch (zeile.Type)
                {
                    case MbItemType.Hilfsergebnis:
                        var mbH = (MbA2063FormelErgebnis)zeile;
                        mebe_formelergebnis_type(A2063.h, mbH);
                        break;
                    case MbItemType.Kommentar:
                        var mbk = (MbA2063Kommentar)zeile;
                        mebe_kommentar_type(A2063.k, mbk.Comment);
                        break;
                }
            }
            if (Schemaversion == Schema.Version.E20150715 && hb.KorrKz != MbA2063.KorrekturKennzeichen.Leer)
            {
                mebe_korrekturkennzeichen_type(A2063.korrektur, hb.KorrKz);
            }
            Writer.EndElement(tag);
        }
        #endregion

        #region      ###### pl_parameterlisten_group - Parameterlistenkennzeichen  ######

        /// <summary>
        /// A null or empty list writes nothing; each list is written through
        /// pl_parameterliste_type.
        /// </summary>
        protected void pl_parameterlisten_group(List<Pl_Parameterliste> pliste)
        {
            if (pliste != null && pliste.Count > 0)
            {
                Writer.BeginElement(A2063.parameterlisten);
                foreach (var pl in pliste)
                {
                    pl_parameterliste_type(pl);
                }
                Writer.EndElement(A2063.unknown);
            }
        }
        #endregion

        #region      ###### pl_parameterliste_type - Typ pl_parameterliste menge): ######
        /// <summary>
        /// Kenndaten, pictogram table, then one parameterset per set that has entries; sets without
        /// entries are dropped entirely. Assignments appear only when functions or construction
        /// products exist, and entries are dispatched by exact runtime type as in
        /// kw_parameterliste_sachgebiet_type.
        /// </summary>
        protected void pl_parameterliste_type(Pl_Parameterliste pl)
        {
            Writer.BeginElement(A2063.parameterliste);
            pl_parameterlistenkenndaten_type(A2063.kenndaten, pl.kenndaten);
            piktogrammtabelle_group(pl.piktogramme);
            foreach (Pl_Parameterliste.Parameterset ps in pl.parametersets)
            {
                if (ps.eintraege != null && ps.eintraege.Count > 0)
                {
                    Writer.BeginElement(A2063.parameterset);
                    pl_bezeichnung_type(A2063.bezeichnung, ps.bezeichnung);
                    pl_kommentar_type(A2063.kommentar, ps.kommentar);

                    // The zuordnungen wrapper is opened only when at least one of the two lists
                    // has items, and each inner list only when it has items itself.
                    bool bZuordnungFunktion = ps.Funktion != null && ps.Funktion.Count > 0;
                    bool bZuordnungBauprodukt = ps.Bauprodukt != null && ps.Bauprodukt.Count > 0;
                    if (bZuordnungFunktion || bZuordnungBauprodukt)
                    {
                        Writer.BeginElement(A2063.zuordnungen);
                        if (bZuordnungFunktion)
                        {
                            Writer.BeginElement(A2063.funktionen);
                            foreach (var f in ps.Funktion)
                            {
                                ek_zuordnung_ueberschrift_type(A2063.funktion, f);
                            }
                            Writer.EndElement(A2063.funktionen);
                        }
                        if (bZuordnungBauprodukt)
                        {
                            Writer.BeginElement(A2063.bauprodukte);
                            foreach (var b in ps.Bauprodukt)
                            {
                                ek_zuordnung_ueberschrift_type(A2063.bauprodukt, b);
                            }
                            Writer.EndElement(A2063.bauprodukte);
                        }
                        Writer.EndElement(A2063.zuordnungen);
                    }

                    Writer.BeginElement(A2063.eintraege);
                    if (ps.eintraege != null)
                    {
                        foreach (var o in ps.eintraege)
                        {
                            if (o.GetType() == typeof(Pl_Ueberschrift))
                            {
                                pl_ueberschrift_type(A2063.ueberschrift, (Pl_Ueberschrift)o);
                            }
                            else
                            {
                                pl_parameter_type(A2063.parameter, (Pl_Parameter)o);
                            }
                        }
                    }
                    Writer.EndElement(A2063.eintraege);

                    Writer.EndElement(A2063.parameterset);
                }
            }
            Writer.EndElement(A2063.parameterliste);
        }

        /// <summary>
        /// Title, key, optional publisher, version number, version date and status, then the
        /// optional description, graphic and download address. The catalogue keys are written only
        /// when at least one of them is set.
        /// </summary>
        protected void pl_parameterlistenkenndaten_type(A2063 tag, Pl_Parameterliste.Kenndaten kenndaten)
        {
            Writer.BeginElement(tag);
            text60_type(A2063.bezeichnung, kenndaten.bezeichnung);
            pl_parameterlistenkennung_type(A2063.kennung, kenndaten.kennung);
            if (!KontaktA2063.IsEmpty(kenndaten.herausgeber))
            {
                kontakt_type(A2063.herausgeber, kenndaten.herausgeber);
            }
            aek_versionsnummer_type(A2063.versionsnummer, kenndaten.versionsnummer);
            datum_type(A2063.versionsdatum, kenndaten.versionsdatum);
            aek_freigabestatus_type(A2063.status, kenndaten.status);
            if (!LargeString.IsEmpty(kenndaten.beschreibung))
            {
                formatmemo_type(A2063.beschreibung, kenndaten.beschreibung);
            }
            // bildmitformat_type handles a null graphic itself, so no check is needed here.
            bildmitformat_type(A2063.grafik, kenndaten.grafik);
            if (!string.IsNullOrEmpty(kenndaten.downloadurl))
            {
                Writer.XsString(A2063.downloadurl, kenndaten.downloadurl);
            }

            if (kenndaten.KennungFunktionenKatalog != null || kenndaten.KennungBauprodukteKatalog != null)
            {
                Writer.BeginElement(A2063.zuordnungen);
                if (kenndaten.KennungFunktionenKatalog != null)
                {
                    ek_gliederungssystemkennung_type(A2063.kennungfunktionenkatalog, kenndaten.KennungFunktionenKatalog);
                }
                if (kenndaten.KennungBauprodukteKatalog != null)
                {
                    ek_gliederungssystemkennung_type(A2063.kennungbauproduktekatalog, kenndaten.KennungBauprodukteKatalog);
                }
                Writer.EndElement(A2063.unknown);
            }
            Writer.EndElement(tag);

        }
        #endregion

        #region ##### pl_bezeichnung_kommentar ####

        protected void pl_bezeichnung_type(A2063 tag, string bezeichnung)
        {
            text60_type(tag, bezeichnung);
        }
        /// <summary>
        /// Skips empty comments itself, so callers can pass the value unchecked.
        /// </summary>
        protected void pl_kommentar_type(A2063 tag, LargeStringA2063 kommentar)
        {
            if (!LargeString.IsEmpty(kommentar))
            {
                formatmemo_type(tag, kommentar);
            }
        }
        #endregion

        #region ###### pl_parameterlistenkennung_type - Typ pl_parameterlistenkennung ######

        /// <summary>
        /// Parameter-list keys are bounded to 1..20 characters.
        /// </summary>
        protected void pl_parameterlistenkennung_type(A2063 tag, string kennung)
        {
            keystringunderscorepunkt_type(tag, kennung, 1, 20);
        }
        #endregion

        #region ###### pl_ueberschrift_type - Typ pl_überschrift ######

        /// <summary>
        /// Heading entry of a parameter list: title and, when non-empty, its comment.
        /// </summary>
        protected void pl_ueberschrift_type(A2063 tag, Pl_Ueberschrift ub)
        {
            Writer.BeginElement(tag);
            pl_bezeichnung_type(A2063.bezeichnung, ub.bezeichnung);
            pl_kommentar_type(A2063.kommentar, ub.kommentar);
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### pl_parameter_einzeilig -  ######

        /// <summary>
        /// The choice list is written only when it has entries, and benutzerdefiniert appears only
        /// inside it, so a parameter without choices but with user input allowed writes an empty
        /// text_einzeilig.
        /// </summary>
        private void pl_parameter_einzeilig(Pl_Parameter_Einzeilig param)
        {
            Writer.BeginElement(A2063.text_einzeilig);
            if (param.auswahl != null && param.auswahl.Count > 0)
            {
                Writer.BeginElement(A2063.auswahlliste);
                foreach (var ane in param.auswahl)
                {
                    Writer.BeginElement(A2063.wert);
                    kw_textwert_einzeilig_type(A2063.eintrag, ane.eintrag);
                    if (!string.IsNullOrEmpty(ane.bezeichnung))
                    {
                        text60_type(A2063.bezeichnung, ane.bezeichnung);
                    }
                    Writer.EndElement(A2063.unknown);
                }
                if (param.benutzerdefinierterlaubt)
                {
                    Writer.EmptyElement(A2063.benutzerdefiniert);
                }
                Writer.EndElement(A2063.auswahlliste);
            }
            Writer.EndElement(A2063.text_einzeilig);
        }
        #endregion

        #region ###### pl_parameter_einzeilig - Einzeilig mehrzeilig janein zahl datum ######

        /// <summary>
        /// A null parameter writes nothing, leaving the typ element empty.
        /// </summary>
        private void pl_parameter_mehrzeilig(Pl_Parameter_Mehrzeilig param)
        {
            if (param != null)
            {
                Writer.EmptyElement(A2063.text_mehrzeilig);
            }
        }
        private void pl_parameter_janein(Pl_Parameter_JaNein param)
        {
            if (param != null)
            {
                Writer.EmptyElement(A2063.janein);
            }
        }
        /// <summary>
        /// Unit, decimals, optional bounds with the same no-bound values as kw_parameter_type, then
        /// the sum and quantity-dependence flags. A choice list and a calculation exclude each
        /// other; with choice entries the calculation is not written.
        /// </summary>
        private void pl_parameter_zahl(Pl_Parameter_Zahl param)
        {
            Writer.BeginElement(A2063.zahl);
            if (!string.IsNullOrEmpty(param.einheit))
            {
                pl_einheit_type(A2063.einheit, param.einheit);
            }
            Writer.Number(A2063.nachkomma, param.nachkomma);
            if (param.Minwert != decimal.MaxValue)
            {
                kw_zahlenwert_type(A2063.minwert, param.Minwert);
            }
            if (param.Maxwert != decimal.MinValue)
            {
                kw_zahlenwert_type(A2063.maxwert, param.Maxwert);
            }
            if (param.summebilden)
            {
                Writer.EmptyElement(A2063.summebilden);
            }
            if (param.mengenabhaengig)
            {
                Writer.EmptyElement(A2063.mengenabhaengig);
            }
            if (param.auswahl != null && param.auswahl.Count > 0)
            {
                Writer.BeginElement(A2063.auswahlliste);
                foreach (var ane in param.auswahl)
                {
                    Writer.BeginElement(A2063.wert);
                    kw_zahlenwert_type(A2063.eintrag, ane);
                    Writer.EndElement(A2063.unknown);
                }
                if (param.benutzerdefinierterlaubt)
                {
                    Writer.EmptyElement(A2063.benutzerdefiniert);
                }
                Writer.EndElement(A2063.auswahlliste);
            }
            else if (!LargeString.IsEmpty(param.Rechenansatz)) //Wichtig wegen Mengenabhängigkeit
            {
                // The calculation gets the reference text "KP " + key + " / Rechansatz: " as its
                // context item.
                mebe_rechenansatz_type(A2063.rechenansatz, new LargeStringA2063(param.Rechenansatz, new IRefItem("KP " + param.parameterkennung + " / Rechansatz: ")));
            }
            Writer.EndElement(A2063.zahl);
        }
        private void pl_parameter_datum(Pl_Parameter_Datum param)
        {
            if (param != null)
            {
                Writer.EmptyElement(A2063.datum);
            }
        }
        #endregion

        #region ###### pl_einheit_type ######

        /// <summary>
        /// Units of parameters are bounded to 1..20 characters.
        /// </summary>
        protected void pl_einheit_type(A2063 tag, string einheit)
        {
            text_type(tag, einheit, 1, 20);
        }
        #endregion

        #region ###### pl_parameter_type - Typ pl_parameter ######

        /// <summary>
        /// Key, title, comment, pictogram link, optional IFC references, then a typ element whose
        /// content depends on the category. A null reference list writes nothing, while an empty
        /// one writes an empty ifcreferenzen wrapper.
        /// </summary>
        protected void pl_parameter_type(A2063 tag, Pl_Parameter param)
        {
            Writer.BeginElement(tag);
            pl_parameterkennung_type(A2063.parameterkennung, param.parameterkennung);
            pl_bezeichnung_type(A2063.bezeichnung, param.bezeichnung);
            pl_kommentar_type(A2063.kommentar, param.kommentar);
            piktogramm_group(param.piktogramm);
            if (param.ifcreferenzen != null)
            {
                Writer.BeginElement(A2063.ifcreferenzen);
                foreach (var ifcref in param.ifcreferenzen)
                {
                    Writer.BeginElement(A2063.ifcreferenz);
                    ifc_psetqto_group(ifcref);
                    Writer.EndElement(A2063.ifcreferenz);
                }
                Writer.EndElement(A2063.ifcreferenzen);
            }
            Writer.BeginElement(A2063.typ);
            switch (param.GetKategorie())
            {
                case Pl_Parameter.Kategorie.Einzeilig:
                    pl_parameter_einzeilig((Pl_Parameter_Einzeilig)param);
                    break;
                case Pl_Parameter.Kategorie.Mehrzeilig:
                    pl_parameter_mehrzeilig((Pl_Parameter_Mehrzeilig)param);
                    break;
                case Pl_Parameter.Kategorie.Janein:
                    pl_parameter_janein((Pl_Parameter_JaNein)param);
                    break;
                case Pl_Parameter.Kategorie.Zahl:
                    pl_parameter_zahl((Pl_Parameter_Zahl)param);
                    break;
                case Pl_Parameter.Kategorie.Datum:
                    pl_parameter_datum((Pl_Parameter_Datum)param);
                    break;
            }
            Writer.EndElement(A2063.typ);
            Writer.EndElement(tag);
        }
        #endregion

        #region ###### pl_parameterkennung_type - Typ pl_parameterkennung ######

        /// <summary>
        /// Parameter keys go through the same writer as gap keys.
        /// </summary>
        protected void pl_parameterkennung_type(A2063 tag, string kennung)
        {
            ontext_Lueckenkennung_type(tag, kennung);
        }
        #endregion

        #region ###### piktogrammtabelle_group - Piktogrammtabelle ######

        /// <summary>
        /// A null or empty list writes nothing; each pictogram has an id attribute, a title and its
        /// SVG data.
        /// </summary>
        protected void piktogrammtabelle_group(List<Pl_Parameterliste.Piktogramm> piktogramme)
        {
            if (piktogramme != null && piktogramme.Count > 0)
            {
                Writer.BeginElement(A2063.piktogrammtabelle);
                foreach (var p in piktogramme)
                {
                    Writer.BeginElementAttribs(A2063.piktogramm);
                    grafikid_type(A2063.id, p.id);
                    Writer.EndAttribs(false);
                    text60_type(A2063.bezeichnung, p.bezeichnung);
                    svg_type(A2063.daten, p.daten);
                    Writer.EndElement(A2063.piktogramm);
                }
                Writer.EndElement(A2063.piktogrammtabelle);
            }
        }
        /// <summary>
        /// An empty id writes nothing; otherwise a self-closing piktogramm element carries the id
        /// as linkid.
        /// </summary>
        protected void piktogramm_group(GrafikIdA2063 piktogramm)
        {
            if (!piktogramm.IsEmpty())
            {
                Writer.BeginElementAttribs(A2063.piktogramm);
                grafikid_type(A2063.linkid, piktogramm);
                Writer.EndAttribs(true);
            }
        }
        #endregion

        #region ###### svg_type - SVG-Daten ######

        /// <summary>
        /// Passes the stored SVG content to Writer.WriteXML inside the element.
        /// </summary>
        protected void svg_type(A2063 tag, Pl_Parameterliste.SvgDaten daten)
        {
            Writer.BeginElement(tag);
            Writer.WriteXML(daten.daten);
            Writer.EndElement(tag);
        }
        #endregion

        #region ##### lz_type  pp_type, umrechnungsprozentsatz_type

        /// <summary>
        /// Builds a DateTime on day 1 of the given year and month and writes only year and month. A
        /// month outside 1..12, or an invalid year, makes the DateTime constructor throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected void lz_type(A2063 tag, LeistungszeitraumA2063 lz)
        {
            var dt = new DateTime(lz.Jahr, lz.Monat, 1);
            Writer.YearMonth(tag, dt);
        }

        /// <summary>
        /// Values outside 0..999 are reported as errors, and the number is still written.
        /// </summary>
        protected void pp_type(A2063 tag, int n)
        {
            if (n < 0 || n > 999)
            {
                Writer.Ae.OnError("Preisperiode", ErrorType.Error, $"Ungültige Preisperiode {n}!");
            }
            Writer.Number(tag, n);
        }

        protected void umrechnungsprozentsatz_type(A2063 tag, ProzentA2063 p)
        {
            prozent_type(tag, p);
        }
        /// <summary>
        /// For each price period: number, start date and lots with their conversion percentages,
        /// two per lot with price shares and one otherwise. A null list writes nothing, and a null
        /// lot list writes an empty leistungsteile element.
        /// </summary>
        protected void umrechungsprozentsaetze_group(List<PPA2063> listPP)
        {
            if (listPP != null)
            {
                Writer.BeginElement(A2063.umrechnungsprozentsaetze);
                foreach (PPA2063 pp in listPP)
                {
                    Writer.BeginElementAttribs(A2063.pp);
                    pp_type(A2063.nr, pp.nr);
                    Writer.EndAttribs(false);
                    datum_type(A2063.beginndatum, pp.beginndatum);
                    Writer.BeginElement(A2063.leistungsteile);
                    if (pp.leistungsteile != null)
                    {
                        foreach (PPA2063.Leistungsteil lt in pp.leistungsteile)
                        {
                            Writer.BeginElementAttribs(A2063.leistungsteil);
                            // Lot numbers reuse pp_type, so they get the same 0..999 range report.
                            pp_type(A2063.nr, lt.nr);
                            Writer.EndAttribs(false);
                            if (MitPreisanteilen)
                            {
                                umrechnungsprozentsatz_type(A2063.up_preisanteil1, lt.up[0]);
                                umrechnungsprozentsatz_type(A2063.up_preisanteil2, lt.up[1]);
                            }
                            else
                            {
                                umrechnungsprozentsatz_type(A2063.up, lt.up[0]);
                            }
                            Writer.EndElement(A2063.leistungsteil);
                        }
                    }
                    Writer.EndElement(A2063.leistungsteile);
                    Writer.EndElement(A2063.pp);
                }
                Writer.EndElement(A2063.umrechnungsprozentsaetze);
            }
        }
        #endregion
        #region ##### re_kenndaten_allgemein...._group ######

        /// <summary>
        /// Abbreviated item numbers are bounded to 1..25 characters.
        /// </summary>
        protected void amblnr_type(A2063 tag, string nr)
        {
            keystringpunktbindestrich_type(tag, nr, 1, 25);
        }

        protected void amblbez_type(A2063 tag, string bez)
        {
            text60_type(tag, bez);
        }

        /// <summary>
        /// Numbers outside 0..99999 are reported as errors, and the value is still written.
        /// </summary>
        protected void fortlaufende_rechnungsnr_type(A2063 tag, int nr)
        {
            if (nr < 0 || nr > 99999)
            {
                Writer.Ae.OnError("InternalRechnungsNumber", ErrorType.Error, $"Ungültige InternalRechnungsNumber {nr}!");
            }
            Writer.Number(tag, nr);
        }

        /// <summary>
        /// All four fields are optional and written only when present; the external document number
        /// requires E20150715 or later.
        /// </summary>
        protected void re_kenndaten_allgemein_group(string rechnungsnummer, DatumA2063 rechnungsdatum,
            LargeStringA2063 kommentar, string fremdbelegnummer)
        {
            if (!string.IsNullOrEmpty(rechnungsnummer))
            {
                text60_type(A2063.rechnungsnummer, rechnungsnummer);
            }
            if (!DatumA2063.IsEmpty(rechnungsdatum))
            {
                datum_type(A2063.rechnungsdatum, rechnungsdatum);
            }
            if (!LargeString.IsEmpty(kommentar))
            {
                formatmemo_type(A2063.kommentar, kommentar);
            }
            if (Schemaversion >= Schema.Version.E20150715 && !string.IsNullOrEmpty(fremdbelegnummer))
            {
                text60_type(A2063.fremdbelegnummer, fremdbelegnummer);
            }
        }

        /// <summary>
        /// The processing date is always written, the comment only when non-empty.
        /// </summary>
        protected void me_kenndaten_allgemein_group(DatumA2063 bearbeitungsstand, LargeStringA2063 kommentar)
        {
            datum_type(A2063.bearbeitungsstand, bearbeitungsstand);
            if (!LargeString.IsEmpty(kommentar))
            {
                formatmemo_type(A2063.kommentar, kommentar);
            }
        }
        #endregion
        #region ##### Convertierungmethoden ######

        /// <summary>
        /// Wraps a LargeString without a reference item (null).
        /// </summary>
        protected static LargeStringA2063 LargeStringToLargeStringA2063(LargeString ls)
        {
            return new LargeStringA2063(ls, null);
        }

        protected static LangtextMitLuecken LargeStringA2063ToLangtext(LargeStringA2063 ls)
        {
            return new LangtextMitLuecken(ls);
        }

        /// <summary>
        /// Re-keys the table by the string form of each id; null input gives null, which
        /// grafiktabelle_group treats as no table. The sort order then follows the id strings. Two
        /// ids with the same string form would make Add throw ArgumentException.
        /// </summary>
        protected static SortedDictionary<string, GrafikElementA2063> ConvertGrafikTabelle(SortedDictionary<GrafikIdA2063, GrafikElementA2063> dict)
        {
            SortedDictionary<string, GrafikElementA2063> sdict = null;
            if (dict != null)
            {
                sdict = new SortedDictionary<string, GrafikElementA2063>();
                foreach (var kv in dict)
                {
                    sdict.Add(kv.Key.ToString(), kv.Value);
                }
            }
            return sdict;
        }

        #endregion

        #region ###### dateiname, relativepath, dateiid, dateielement ######

        /// <summary>
        /// File names are bounded to 1..100 characters.
        /// </summary>
        protected void dateiname_type(A2063 tag, string name)
        {
            text_type(tag, name, 1, 100);
        }
        /// <summary>
        /// The relative path must start with ".\", may contain backslash-separated folders and must
        /// end in a name that contains a dot. Example: ".\bilder\plan.pdf" matches,
        /// "bilder\plan.pdf" does not. A null or mismatching path is reported as Fatal; the next
        /// line then writes it with bounds 1..200.
        /// </summary>
        protected void relativepath_type(A2063 tag, string relpath)
        {
            if (relpath == null || !Regex.IsMatch(relpath, @"^\.\\(([\s\S]+|(\.\.))\\)*[\s\S]+\.[\s\S]+$"))
            {
                Writer.Ae.OnError("relativepath_type (intern)", ErrorType.Fatal, "Ungültiger relativer Pfad {0}!", relpath);
            }
            text_type(tag, relpath, 1, 200);
        }
        protected void dateiid_type(A2063 tag, Guid uuid)
        {
            uuid_type(tag, uuid);
        }
        /// <summary>
        /// File entry: id attribute, relative path, date and title, in this order.
        /// </summary>
        protected void dateielement_type(A2063 tag, DateiElement de)
        {
            Writer.BeginElementAttribs(tag);
            dateiid_type(A2063.id, de.id);
            Writer.EndAttribs(false);
            relativepath_type(A2063.relativerpfad, de.relativerpfad);
            datum_type(A2063.datum, de.datum);
            text60_type(A2063.bezeichnung, de.bezeichnung);
            Writer.EndElement(tag);
        }
        /// <summary>
        /// A null list writes nothing, an empty one writes an empty dateitabelle element.
        /// </summary>
        protected void dateitabelle_group(List<DateiElement> list)
        {
            if (list != null)
            {
                Writer.BeginElement(A2063.dateitabelle);
                foreach (var de in list)
                {
                    dateielement_type(A2063.dateielement, de);
                }
                Writer.EndElement(A2063.dateitabelle);
            }
        }
        /// <summary>
        /// One self-closing dateilink per id; a null list writes nothing, an empty one an empty
        /// wrapper.
        /// </summary>
        protected void dateilinks_group(List<Guid> list)
        {
            if (list != null)
            {
                Writer.BeginElement(A2063.dateilinks);
                foreach (var dateiid in list)
                {
                    Writer.BeginElementAttribs(A2063.dateilink);
                    dateiid_type(A2063.linkid, dateiid);
                    Writer.EndAttribs(true);
                }
                Writer.EndElement(A2063.dateilinks);
            }
        }
        #endregion

        #region ###### Gliederungssysteme ######

        /// <summary>
        /// Level numbers are bounded to 1..10 characters.
        /// </summary>
        protected void ek_hierarchischeebenenummer_type(A2063 tag, string ebene)
        {
            keystringunderscore_type(tag, ebene, 1, 10);
        }
        /// <summary>
        /// The separator char is turned into a one-character string by concatenation with "".
        /// </summary>
        protected void ek_trennzeichen_type(A2063 tag, char tz)
        {
            text_type(tag, "" + tz);
        }
        /// <summary>
        /// Structure-system keys are bounded to 1..20 characters.
        /// </summary>
        protected void ek_gliederungssystemkennung_type(A2063 tag, EK_GiederungsSystemKennung gsk)
        {
            keystringunderscorepunkt_type(tag, gsk.kennung, 1, 20);
        }
        /// <summary>
        /// Maps the three kinds to their labels; other values leave the text null.
        /// </summary>
        protected void ek_gliederungssystemart_type(A2063 tag, EK_GliederungsSystemArt gsa)
        {
            string text = gsa switch
            {
                EK_GliederungsSystemArt.FunktionaleStruktur => "Funktionale Struktur",
                EK_GliederungsSystemArt.Bauproduktliste => "Bauproduktliste",
                EK_GliederungsSystemArt.AnderesGliederungssystem => "Anderes Gliederungssystem",
                _ => null
            };
            text_type(tag, text);
        }
        /// <summary>
        /// Recursively nests level descriptions: the element for level n contains level n+1, so
        /// three levels give three nested ebene elements. Recursion stops once level reaches the
        /// count. A laengeid outside 1..10 is reported and still written; separator and fill
        /// characters are written only when not '\0'.
        /// </summary>
        private void ek_gliederungssystemmetadaten_ebene(EK_GliederungsSystemMetadaten gld, int level)
        {
            if (level < gld.ebenen.Count)
            {
                var le = gld.ebenen[level];
                Writer.BeginElement(A2063.ebene);
                if (le.laengeid < 1 || le.laengeid > 10)
                {
                    Writer.Ae.Report("ek_gliederungssystemmetadaten_group (intern)", MsgTypeId.Error, $"Ungültige LaengeId {le.laengeid}!");
                }
                Writer.Number(A2063.laengeid, le.laengeid);
                if (le.bezeichnung != null)
                {
                    text60_type(A2063.bezeichnung, le.bezeichnung);
                }
                if (le.trennzeichen != 0)
                {
                    ek_trennzeichen_type(A2063.trennzeichen, le.trennzeichen);
                }
                if (le.fuellzeichen != 0)
                {
                    text_type(A2063.fuellzeichen, le.fuellzeichen.ToString());
                }
                ek_gliederungssystemmetadaten_ebene(gld, level + 1);
                Writer.EndElement(A2063.ebene);
            }
        }
        /// <summary>
        /// A null metadata object writes nothing; otherwise the nesting starts at level 0.
        /// </summary>
        protected void ek_gliederungssystemmetadaten_group(EK_GliederungsSystemMetadaten gld)
        {
            if (gld != null)
            {
                ek_gliederungssystemmetadaten_ebene(gld, 0);
            }
        }
        /// <summary>
        /// Same field order as the parameter-list kenndaten, plus an optional parameter-list key at
        /// the end; publisher, description, graphic and download address are written only when
        /// present.
        /// </summary>
        protected void ek_gliederungssystemkenndaten_type(A2063 tag, EK_GliederungsSystemKenndaten kd)
        {
            Writer.BeginElement(tag);
            text60_type(A2063.bezeichnung, kd.bezeichnung);
            ek_gliederungssystemkennung_type(A2063.kennung, kd.kennung);
            if (!KontaktA2063.IsEmpty(kd.herausgeber))
            {
                kontakt_type(A2063.herausgeber, kd.herausgeber);
            }
            aek_versionsnummer_type(A2063.versionsnummer, kd.versionsnummer);
            datum_type(A2063.versionsdatum, kd.versionsdatum);
            aek_freigabestatus_type(A2063.status, kd.status);
            if (!LargeString.IsEmpty(kd.beschreibung))
            {
                formatmemo_type(A2063.beschreibung, kd.beschreibung);
            }
            if (kd.grafik != null)
            {
                bildmitformat_type(A2063.grafik, kd.grafik);
            }
            if (!string.IsNullOrEmpty(kd.downloadurl))
            {
                text_type(A2063.downloadurl, kd.downloadurl);
            }
            if (!string.IsNullOrEmpty(kd.parameterlistenkennung))
            {
                pl_parameterlistenkennung_type(A2063.parameterlistenkennung, kd.parameterlistenkennung);
            }
            Writer.EndElement(tag);
        }

        /// <summary>
        /// Kind, kenndaten, optional previous-version kenndaten, graphics, metadata, cost groupings
        /// and headings. The metadaten element is written even when gld.metadaten is null, then
        /// empty, and grafiktabelle_group here also replaces DictGrafik.
        /// </summary>
        protected void ek_gliederungssystem_type(A2063 tag, EK_GliederungsSystem gld)
        {
            Writer.BeginElement(tag);
            ek_gliederungssystemart_type(A2063.art, gld.art);
            ek_gliederungssystemkenndaten_type(A2063.kenndaten, gld.kenndaten);
            if (gld.kenndaten_vorversion != null)
            {
                ek_gliederungssystemkenndaten_type(A2063.kenndaten_vorversion, gld.kenndaten_vorversion);
            }
            grafiktabelle_group(gld.grafiktabelle);
            Writer.BeginElement(A2063.metadaten);
            ek_gliederungssystemmetadaten_group(gld.metadaten);
            Writer.EndElement(A2063.metadaten);
            if (gld.kostengruppierungstabelle != null)
            {
                Writer.BeginElement(A2063.kostengruppierungstabelle);
                foreach (var kge in gld.kostengruppierungstabelle)
                {
                    Writer.BeginElementAttribs(A2063.kostengruppierungselement);
                    variablenbezeichner_type(A2063.abkuerzung, kge.abkuerzung);
                    Writer.EndAttribs(false);
                    // Cost-grouping titles are bounded to 1..80 characters.
                    text_type(A2063.bezeichnung, kge.bezeichnung, 1, 80);
                    if (!LargeString.IsEmpty(kge.kommentar))
                    {
                        formatmemo_type(A2063.kommentar, kge.kommentar);
                    }
                    Writer.EndElement(A2063.kostengruppierungselement);
                }
                Writer.EndElement(A2063.kostengruppierungstabelle);
            }
            ek_ueberschriften_group(gld.ueberschriften);
            Writer.EndElement(tag);
        }
        /// <summary>
        /// A null list writes nothing; each structure system is written in list order.
        /// </summary>
        protected void ek_gliederungssysteme_group(List<EK_GliederungsSystem> lgld)
        {
            if (lgld != null)
            {
                Writer.BeginElement(A2063.gliederungssysteme);
                foreach (var gld in lgld)
                {
                    ek_gliederungssystem_type(A2063.gliederungssystem, gld);
                }
                Writer.EndElement(A2063.gliederungssysteme);
            }
        }


        /// <summary>
        /// Writes headings recursively, since each heading may hold its own ueberschriften list.
        /// Per heading: id attribute, optional abbreviation, catchword (1..80), texts, links,
        /// origin, cost groupings, cost value, IFC types, then the children.
        /// </summary>
        protected void ek_ueberschriften_group(List<Ueberschrift> list)
        {
            if (list != null)
            {
                Writer.BeginElement(A2063.ueberschriften);
                foreach (var ue in list)
                {
                    Writer.BeginElementAttribs(A2063.ueberschrift);
                    ek_hierarchischeebenenummer_type(A2063.idnr, ue.idnr);
                    Writer.EndAttribs(false);
                    if (!string.IsNullOrEmpty(ue.abkuerzung))
                    {
                        variablenbezeichner_type(A2063.abkuerzung, ue.abkuerzung);
                    }
                    text_type(A2063.stichwort, ue.stichwort, 1, 80);
                    if (!LargeString.IsEmpty(ue.langtext))
                    {
                        langtext_type(A2063.langtext, ue.langtext);
                    }
                    grafiklinks_group(ue.grafiklinks);
                    if (!LargeString.IsEmpty(ue.notiz))
                    {
                        notiz_type(A2063.notiz, ue.notiz);
                    }
                    if (!LargeString.IsEmpty(ue.kommentar))
                    {
                        formatmemo_type(A2063.kommentar, ue.kommentar);
                    }
                    if (!string.IsNullOrEmpty(ue.herkunftskennzeichen))
                    {
                        ek_herkunftskennzeichen_type(A2063.herkunftskennzeichen, ue.herkunftskennzeichen);
                    }
                    if (ue.kostengruppierungen != null)
                    {
                        Writer.BeginElement(A2063.kostengruppierungen);
                        foreach (var v in ue.kostengruppierungen)
                        {
                            variablenbezeichner_type(A2063.kostengruppierung, v);
                        }
                        Writer.EndElement(A2063.kostengruppierungen);
                    }

                    // When both a parameter key and a cost group are set, the parameter key wins
                    // and the cost group is not written.
                    bool hasParaKg = !string.IsNullOrEmpty(ue.parameterkennung);
                    bool hasPvg = !string.IsNullOrEmpty(ue.kostengruppe);
                    if (hasParaKg || hasPvg)
                    {
                        Writer.BeginElement(A2063.kostenkennwert);
                        if (hasParaKg)
                        {
                            Writer.BeginElement(A2063.kwbg);
                            pl_parameterkennung_type(A2063.parameterkennung, ue.parameterkennung);
                            Writer.EndElement(A2063.kwbg);
                        }
                        else
                        {
                            Writer.BeginElement(A2063.prozentvongruppe);
                            variablenbezeichner_type(A2063.kostengruppe, ue.kostengruppe);
                            Writer.EndElement(A2063.prozentvongruppe);
                        }
                        Writer.EndElement(A2063.kostenkennwert);
                    }

                    if (ue.ifcentitiespredefinedtypes != null)
                    {
                        Writer.BeginElement(A2063.ifcentitiespredefinedtypes);
                        foreach (IfcEntityPredefinedType p in ue.ifcentitiespredefinedtypes)
                        {
                            Writer.BeginElement(A2063.ifcentitypredefinedtype);

                            ifc_entity_type(A2063.entity, p.entity);
                            // The comparison is ordinal and exact. Any other value goes into
                            // predefined, while "USERDEFINED" writes userdefined with the object
                            // type added.
                            if (string.CompareOrdinal(p.predefinedtype, "USERDEFINED") != 0)
                            {
                                Writer.BeginElement(A2063.predefined);
                                ifc_predefinedtype_type(A2063.predefinedtype, p.predefinedtype);
                                Writer.EndElement(A2063.predefined);
                            }
                            else
                            {
                                Writer.BeginElement(A2063.userdefined);
                                ifc_predefinedtype_type(A2063.predefinedtype, "USERDEFINED");
                                ifc_objecttype_type(A2063.objecttype, p.objecttype);
                                Writer.EndElement(A2063.userdefined);
                            }

                            Writer.EndElement(A2063.ifcentitypredefinedtype);
                        }
                        Writer.EndElement(A2063.ifcentitiespredefinedtypes);
                    }

                    ek_ueberschriften_group(ue.ueberschriften);
                    Writer.EndElement(A2063.ueberschrift);
                }
                Writer.EndElement(A2063.ueberschriften);
            }
        }
        /// <summary>
        /// The sort index is written as an int.
        /// </summary>
        protected void ek_sortierindex_type(A2063 tag, uint si)
        {
            Writer.Number(tag, (int)si);
        }
        /// <summary>
        /// Splits the dotted number at the first dot and nests the rest. Example: "1.2.3" gives
        /// ebene nr=1 containing ebene nr=2 containing a self-closing ebene nr=3. A null or empty
        /// string writes nothing.
        /// </summary>
        protected void ek_hierarchischenummerebene_group(string hierarchy)
        {
            if (!string.IsNullOrEmpty(hierarchy))
            {
                Writer.BeginElementAttribs(A2063.ebene);
                if (hierarchy.Contains('.'))
                {
                    string[] parts = hierarchy.Split(new[] { '.' }, 2);
                    ek_hierarchischeebenenummer_type(A2063.nr, parts[0]);
                    Writer.EndAttribs(false);
                    ek_hierarchischenummerebene_group(parts[1]);
                    Writer.EndElement(A2063.unknown);
                }
                else
                {
                    ek_hierarchischeebenenummer_type(A2063.nr, hierarchy);
                    Writer.EndAttribs(true);
                }
            }
        }
        /// <summary>
        /// Wraps the nested level elements of one heading reference in the given tag.
        /// </summary>
        protected void ek_zuordnung_ueberschrift_type(A2063 tag, EK_ZuordnungUeberschrift zu)
        {
            Writer.BeginElement(tag);
            ek_hierarchischenummerebene_group(zu.ueberschrift);
            Writer.EndElement(tag);
        }
        /// <summary>
        /// A null list writes nothing; each assignment writes its key attribute, heading reference
        /// and sort index.
        /// </summary>
        protected void ek_gliederungssystemzuordnungen_group(List<EK_GliederungsSystemZuordnung> listGsz)
        {
            if (listGsz != null)
            {
                Writer.BeginElement(A2063.gliederungssystemzuordnungen);
                foreach (var gsz in listGsz)
                {
                    Writer.BeginElementAttribs(A2063.gliederungssystemzuordnung);
                    ek_gliederungssystemkennung_type(A2063.kennung, gsz.kennung);
                    Writer.EndAttribs(false);
                    ek_zuordnung_ueberschrift_type(A2063.ueberschrift, gsz.ueberschrift);
                    ek_sortierindex_type(A2063.sortierindex, gsz.sortierindex);
                    Writer.EndElement(A2063.gliederungssystemzuordnung);
                }
                Writer.EndElement(A2063.gliederungssystemzuordnungen);
            }
        }
        /// <summary>
        /// Assignments of an element: structure-system assignments, then function and construction
        /// product references, each written only when set.
        /// </summary>
        protected void ek_zuordnungenbeimelement_type(A2063 tag, EK_ZuordnungBeimElement z)
        {
            Writer.BeginElement(tag);
            ek_gliederungssystemzuordnungen_group(z.listGSZ);
            if (z.funktion != null)
            {
                ek_zuordnung_ueberschrift_type(A2063.funktion, z.funktion);
            }
            if (z.bauprodukt != null)
            {
                ek_zuordnung_ueberschrift_type(A2063.bauprodukt, z.bauprodukt);
            }
            Writer.EndElement(tag);
        }
        /// <summary>
        /// Only "F" is a valid value; any other value is reported as an error and then written
        /// anyway.
        /// </summary>
        protected void ek_herkunftskennzeichen_type(A2063 tag, string s)
        {
            if (string.CompareOrdinal(s, "F")!=0)
            {
                Writer.Ae.OnError("ek_herkunftskennzeichen_type(intern)", ErrorType.Error, "Wert muss \"F\" sein {0}!", s);
            }
            text_type(tag, s);
        }
        /// <summary>
        /// Identification numbers are bounded to 1..20 characters.
        /// </summary>
        protected void ek_idnr_type(A2063 tag, string s)
        {
            keystringunderscorepunktbindestrich_type(tag, s, 1, 20);
        }
        /// <summary>
        /// Requires 1..20 uppercase letters, digits, "_", "." or "-", optionally followed by "/"
        /// and one of 1-9 or A-Z. Example: "AB-12/3" matches, "ab" and "AB/0" do not. A null or
        /// mismatching value is reported and then written anyway.
        /// </summary>
        protected void ek_idnrinklmfv_type(A2063 tag, string s)
        {
            if (s == null || !Regex.IsMatch(s, @"^[A-Z0-9_\.\-]{1,20}(/[1-9A-Z])?$"))
            {
                Writer.Ae.OnError("ek_idnrinklmfv_type (intern)", ErrorType.Error, "Ungültiger ElementIdentifikationsNr. " + s + "!");
            }
            text_type(tag, s);
        }
        /// <summary>
        /// Instance numbers are bounded to 1..65 characters.
        /// </summary>
        protected void ek_elementinstanznummer_type(A2063 tag, string instanz)
        {
            keystringunderscorepunktbindestrich_type(tag, instanz, 1, 65);
        }
        /// <summary>
        /// A null or empty instance writes nothing.
        /// </summary>
        protected void ek_elementinstanzlink_group(string instanz)
        {
            if (!string.IsNullOrEmpty(instanz))
            {
                ek_elementinstanznummer_type(A2063.avaelementinstanz, instanz);
            }
        }
        #endregion

        #region ###### BAEK, BPEK, BPEL ######

        /// <summary>
        /// AEK key, version and status reuse the LV book writers unchanged.
        /// </summary>
        protected void aek_kennung_type(A2063 tag, string kennung)
        {
            lb_kennung_type(tag, kennung);
        }

        protected void aek_versionsnummer_type(A2063 tag, int nr)
        {
            lb_versionsnummer_type(tag, nr);
        }

        protected void aek_freigabestatus_type(A2063 tag, LbKenndaten.LbStatus status)
        {
            lb_freigabestatus_type(tag, status);
        }

        /// <summary>
        /// Title, publisher, key, version number, date and status are always written. Description,
        /// graphic and download address are added only when present, and the catalogue keys only
        /// when at least one is set.
        /// </summary>
        protected void baek_kenndaten_type(A2063 tag, BAEK_Kenndaten kd)
        {
            Writer.BeginElement(tag);
            ueberschrift_type(A2063.bezeichnung, kd.bezeichnung);
            kontakt_type(A2063.herausgeber, kd.herausgeber);
            aek_kennung_type(A2063.aekkennung, kd.aekkennung);
            aek_versionsnummer_type(A2063.versionsnummer, kd.versionsnummer);
            datum_type(A2063.versionsdatum, kd.versionsdatum);
            aek_freigabestatus_type(A2063.status, kd.status);
            if (!LargeString.IsEmpty(kd.beschreibung))
            {
                formatmemo_type(A2063.beschreibung, kd.beschreibung);
            }
            if (kd.grafik != null)
            {
                bildmitformat_type(A2063.grafik, kd.grafik);
            }
            if (!string.IsNullOrEmpty(kd.downloadurl))
            {
                text_type(A2063.downloadurl, kd.downloadurl);
            }
            if (kd.kennungfunktionenkatalog != null || kd.kennungbauproduktekatalog != null)
            {
                Writer.BeginElement(A2063.zuordnungen);
                if (kd.kennungfunktionenkatalog != null)
                {
                    ek_gliederungssystemkennung_type(A2063.kennungfunktionenkatalog, kd.kennungfunktionenkatalog);
                }
                if (kd.kennungbauproduktekatalog != null)
                {
                    ek_gliederungssystemkennung_type(A2063.kennungbauproduktekatalog, kd.kennungbauproduktekatalog);
                }
                Writer.EndElement(A2063.zuordnungen);
            }
            Writer.EndElement(tag);
        }

        /// <summary>
        /// Project element catalogue data: code, project, client, optional creator and description,
        /// and the mandatory processing date.
        /// </summary>
        protected void bpek_kenndaten_type(A2063 tag, BPEK_Kenndaten kd)
        {
            Writer.BeginElement(tag);
            pek_code_type(A2063.bpekcode, kd.bpekcode);
            text60_type(A2063.vorhaben, kd.vorhaben);
            kontakt_type(A2063.auftraggeber, kd.auftraggeber);
            if (!KontaktA2063.IsEmpty(kd.ersteller))
            {
                kontakt_type(A2063.ersteller, kd.ersteller);
            }
            if (!LargeString.IsEmpty(kd.beschreibung))
            {
                formatmemo_type(A2063.beschreibung, kd.beschreibung);
            }
            datum_type(A2063.bearbeitungsstand, kd.bearbeitungsstand);
            Writer.EndElement(tag);
        }

        /// <summary>
        /// Element list data: code, optional description, mandatory processing date and optional
        /// note.
        /// </summary>
        protected void bpel_kenndaten_type(A2063 tag, BPEL_Kenndaten kd)
        {
            Writer.BeginElement(tag);
            pel_code_type(A2063.bpelcode, kd.bpelcode);
            if (!LargeString.IsEmpty(kd.beschreibung))
            {
                formatmemo_type(A2063.beschreibung, kd.beschreibung);
            }
            datum_type(A2063.bearbeitungsstand, kd.bearbeitungsstand);
            if (!LargeString.IsEmpty(kd.notiz))
            {
                notiz_type(A2063.notiz, kd.notiz);
            }
            Writer.EndElement(tag);
        }
        /// <summary>
        /// A null list writes nothing. Each IFC file writes name and date, plus a title when
        /// present.
        /// </summary>
        protected void pel_ifcdateien_group(List<IfcDatei> list)
        {
            if (list != null)
            {
                Writer.BeginElement(A2063.ifcdateien);
                foreach (var e in list)
                {
                    Writer.BeginElement(A2063.ifcdatei);
                    dateiname_type(A2063.dateiname, e.dateiname);
                    datum_type(A2063.datum, e.datum);
                    if (!string.IsNullOrEmpty(e.bezeichnung))
                    {
                        text60_type(A2063.bezeichnung, e.bezeichnung);
                    }
                    Writer.EndElement(A2063.ifcdatei);
                }
                Writer.EndElement(A2063.ifcdateien);
            }
        }
        /// <summary>
        /// Price share model, currency and date are mandatory; the comment is converted to
        /// LargeStringA2063 before writing.
        /// </summary>
        protected void ek_kenndaten_preise_type(A2063 tag, EK_KenndatenPreise kdp)
        {
            Writer.BeginElement(tag);
            preisanteilmodell_type(A2063.preisanteilmodell, kdp.preisanteilmodell);
            wkz_type(A2063.wkz, kdp.wkz);
            datum_type(A2063.datum, kdp.datum);
            if (!LargeString.IsEmpty(kdp.preisgrundlagenkommentar))
            {
                formatmemo_type(A2063.preisgrundlagenkommentar, LargeStringToLargeStringA2063(kdp.preisgrundlagenkommentar));
            }
            Writer.EndElement(tag);
        }
        /// <summary>
        /// A calculation text takes precedence over a formula; with neither set the menge element
        /// stays empty.
        /// </summary>
        protected void ek_berechnungsansatz_type(A2063 tag, EK_Berechnungsansatz ra)
        {
            Writer.BeginElement(tag);
            if (ra.rechenansatz != null)
            {
                mebe_rechenansatz_type(A2063.rechenansatz, LargeStringToLargeStringA2063(ra.rechenansatz));
            }
            else if (ra.formel != null)
            {
                formel_type(ra.formel);
            }
            Writer.EndElement(tag);
        }
        /// <summary>
        /// Same choice between calculation text and formula as ek_berechnungsansatz_type, followed
        /// by the variable name.
        /// </summary>
        protected void ek_lokalevariable_type(A2063 tag, EK_LokaleVariable lv)
        {
            Writer.BeginElement(tag);
            if (lv.rechenansatz != null)
            {
                mebe_rechenansatz_type(A2063.rechenansatz, LargeStringToLargeStringA2063(lv.rechenansatz));
            }
            else if (lv.formel != null)
            {
                formel_type(lv.formel);
            }
            variablenbezeichner_type(A2063.variable, lv.variable);
            Writer.EndElement(tag);
        }
        /// <summary>
        /// Maps the four states to their labels; other values leave the text null.
        /// </summary>
        protected void ek_abrechnungsstatus_type(A2063 tag, EK_AbrechnungsStatus type)
        {
            string text = type switch
            {
                EK_AbrechnungsStatus.Offen => "Offen",
                EK_AbrechnungsStatus.In_Abrechnung => "In Abrechnung",
                EK_AbrechnungsStatus.Fertig_abgerechnet => "Fertig abgerechnet",
                EK_AbrechnungsStatus.Auftrag_schlussgerechnet => "Auftrag schlussgerechnet",
                _ => null
            };
            text_type(tag, text);
        }
        /// <summary>
        /// A null list writes nothing. The OG number and the OG properties are written together,
        /// and only when the OG number is set.
        /// </summary>
        protected void ek_verwendetelbs_group(List<EK_LbVerwendet> list)
        {
            if (list != null)
            {
                Writer.BeginElement(A2063.verwendetelbs);
                foreach (var e in list)
                {
                    Writer.BeginElement(A2063.verwendetelb);
                    lb_kenndaten_type(A2063.lb, e.lb);
                    if (e.erglb != null)
                    {
                        lb_kenndaten_type(A2063.erglb, e.erglb);
                    }
                    if (!string.IsNullOrEmpty(e.ognr))
                    {
                        ognr_type(A2063.ognr, e.ognr);
                        lv_og_type(A2063.og_eigenschaften, e.ogueberschrift);
                    }
                    Writer.EndElement(A2063.verwendetelb);
                }
                Writer.EndElement(A2063.verwendetelbs);
            }
        }
        /// <summary>
        /// For each used AEK: kenndaten, graphic table, file table and elements, in this order.
        /// grafiktabelle_group also replaces DictGrafik on each pass.
        /// </summary>
        protected void bpek_verwendeteaeks_group(List<BPEK_AekVerwendet> list)
        {
            if (list != null)
            {
                Writer.BeginElement(A2063.verwendeteaeks);
                foreach (var e in list)
                {
                    Writer.BeginElement(A2063.verwendeteraek);
                    baek_kenndaten_type(A2063.kenndaten, e.kenndaten);
                    grafiktabelle_group(e.grafiktabelle);
                    dateitabelle_group(e.dateitabelle);
                    ek_elemente_group(e.elemente);
                    Writer.EndElement(A2063.verwendeteraek);
                }
                Writer.EndElement(A2063.verwendeteaeks);
            }
        }

        protected void pek_code_type(A2063 tag, string s)
        {
            text_type(tag, s, 1, 60);
        }
        protected void pel_code_type(A2063 tag, string s)
        {
            text_type(tag, s, 1, 60);
        }
        /// <summary>
        /// Catchword, optional texts and links, origin, then either the unit or, when the unit is
        /// empty, a kwbezugsgroesse block naming a parameter list and parameter. Characteristic
        /// values and assignments follow, and the comment is written through notiz_type.
        /// </summary>
        protected void ek_elementeigenschaften_group(EK_ElementEigenschaften eig)
        {
            text60_type(A2063.stichwort, eig.stichwort);
            if (!LargeString.IsEmpty(eig.langtext))
            {
                langtext_type(A2063.langtext, eig.langtext);
            }
            grafiklinks_group(eig.grafiklinks);
            dateilinks_group(eig.dateilinks);
            if (!LargeString.IsEmpty(eig.notiz))
            {
                notiz_type(A2063.notiz, eig.notiz);
            }
            if (!LargeString.IsEmpty(eig.kommentar))
            {
                notiz_type(A2063.kommentar, eig.kommentar);
            }
            if (!string.IsNullOrEmpty(eig.herkunftskennzeichen))
            {
                ek_herkunftskennzeichen_type(A2063.herkunftskennzeichen, eig.herkunftskennzeichen);
            }
            if (!EinheitA2063.IsEmpty(eig.einheit))
            {
                einheit_type(A2063.einheit, eig.einheit);
            }
            else
            {
                Writer.BeginElement(A2063.kwbezugsgroesse);
                pl_parameterlistenkennung_type(A2063.parameterlistenkennung, eig.parameterlistenkennung);
                pl_parameterkennung_type(A2063.parameterkennung, eig.parameterkennung);
                Writer.EndElement(A2063.kwbezugsgroesse);
            }
            kw_kennwerte_group(eig.kennwerte);
            if (eig.zuordnungen != null)
            {
                ek_zuordnungenbeimelement_type(A2063.zuordnungen, eig.zuordnungen);
            }
        }
        /// <summary>
        /// Each element writes its identification attribute, its properties and its components. A
        /// component is a typed child, an optional condition and the mandatory aktiv flag. The
        /// komponenten wrapper is always written, and the loop requires a non-null komponenten
        /// list.
        /// </summary>
        protected void ek_elemente_group(List<EK_Element> list)
        {
            if (list != null)
            {
                Writer.BeginElement(A2063.elemente);
                foreach (EK_Element ele in list)
                {
                    Writer.BeginElementAttribs(A2063.element);
                    ek_idnrinklmfv_type(A2063.idnr, ele.idnr);
                    Writer.EndAttribs(false);

                    ek_elementeigenschaften_group(ele.eigenschaften);
                    Writer.BeginElement(A2063.komponenten);
                    foreach (EK_Element.Komponente k in ele.komponenten)
                    {
                        Writer.BeginElement(A2063.komponente);
                        // Components are dispatched by typ and cast to the matching subclass; an
                        // unlisted typ still gets condition and aktiv inside an otherwise empty
                        // komponente.
                        switch (k.typ)
                        {
                            case EK_Element.Komponententyp.text:
                                Writer.BeginElement(A2063.text);
                                ek_komponente_texttype_type(A2063.type, ((EK_Element.KomponenteText)k).type);
                                text60_type(A2063.stichwort, ((EK_Element.KomponenteText)k).stichwort);
                                Writer.EndElement(A2063.text);
                                break;
                            case EK_Element.Komponententyp.warnung:
                                ek_komponentewarnung_type(A2063.warnung, ((EK_Element.KomponenteWarnung)k).warnung);
                                break;
                            case EK_Element.Komponententyp.lokalevariable:
                                ek_lokalevariable_type(A2063.lokalevariable, ((EK_Element.KomponenteLokaleVariable)k).lokalevariable);
                                break;
                            case EK_Element.Komponententyp.vorbemerkung:
                                Writer.BeginElement(A2063.vorbemerkung);
                                var kvb =
                                    (EK_Element.KomponenteVorbemerkung)k;
                                lb_kennung_type(A2063.lbkennung, kvb.lbkennung);
                                lb_versionsnummer_type(A2063.lbversion, kvb.lbversion);
                                lb_posnr_ref_type(A2063.posnr, kvb.posnr);
                                if (kvb.herkunftskennzeichen.HasValue)
                                {
                                    herkunftskennzeichen_type(A2063.herkunftskennzeichen, kvb.herkunftskennzeichen.Value);
                                }
                                ek_komponente_text_group(kvb.stichwort, kvb.langtext);
                                Writer.EndElement(A2063.vorbemerkung);
                                break;
                            case EK_Element.Komponententyp.position:
                                Writer.BeginElement(A2063.position);
                                var kp = (EK_Element.KomponentePosition)k;
                                lb_kennung_type(A2063.lbkennung, kp.lbkennung);
                                lb_versionsnummer_type(A2063.lbversion, kp.lbversion);
                                lb_posnr_ref_type(A2063.posnr, kp.posnr);
                                if (kp.herkunftskennzeichen.HasValue)
                                {
                                    herkunftskennzeichen_type(A2063.herkunftskennzeichen, kp.herkunftskennzeichen.Value);
                                }
                                ek_komponente_text_group(kp.stichwort, kp.langtext);
                                ek_komponente_mengepreis_group(kp.einheit, kp.menge, kp.ehpreis);
                                Writer.EndElement(A2063.position);
                                break;
                            case EK_Element.Komponententyp.freiekomponente:
                                Writer.BeginElement(A2063.freiekomponente);
                                var kf = (EK_Element.KomponenteFrei)k;
                                if (!string.IsNullOrEmpty(kf.kennung))
                                {
                                    ek_freiekomponentekennung_type(A2063.kennung, kf.kennung);
                                }
                                if (!string.IsNullOrEmpty(kf.nr))
                                {
                                    ek_freiekomponentenr_type(A2063.nr, kf.nr);
                                }
                                ek_komponente_text_group(kf.stichwort, kf.langtext);
                                ek_komponente_mengepreis_group(kf.einheit, kf.menge, kf.ehpreis);
                                Writer.EndElement(A2063.freiekomponente);
                                break;
                            case EK_Element.Komponententyp.element:
                                Writer.BeginElement(A2063.element);
                                var kel = (EK_Element.KomponenteElement)k;
                                aek_kennung_type(A2063.aekkennung, kel.aekkennung);
                                ek_idnrinklmfv_type(A2063.idnr, kel.idnr);
                                ek_berechnungsansatz_type(A2063.menge, kel.menge);
                                Writer.EndElement(A2063.element);
                                break;
                        }
                        if (!LargeString.IsEmpty(k.bedingung))
                        {
                            mebe_bedingung_type(A2063.bedingung, LargeStringToLargeStringA2063(k.bedingung));
                        }
                        Writer.XsBoolean(A2063.aktiv, k.aktiv);
                        Writer.EndElement(A2063.komponente);
                    }
                    Writer.EndElement(A2063.komponenten);
                    Writer.EndElement(A2063.element);
                }
                Writer.EndElement(A2063.elemente);
            }
        }
        protected void ek_komponentewarnung_type(A2063 tag, string s)
        {
            text60_type(tag, s);
        }
        protected void ek_freiekomponentekennung_type(A2063 tag, string s)
        {
            text60_type(tag, s);
        }
        protected void ek_freiekomponentenr_type(A2063 tag, string s)
        {
            text60_type(tag, s);
        }
        /// <summary>
        /// Writes the catchword and the long text; the long text is written even when empty, unlike
        /// callers elsewhere that check IsEmpty first.
        /// </summary>
        protected void ek_komponente_text_group(StichwortA2063 stichwort, LargeStringA2063 langtext)
        {
            stichwort_group(stichwort);
            langtext_albl_type(A2063.langtext, LargeStringA2063ToLangtext(langtext));
        }
        /// <summary>
        /// Unit and quantity are always written; the unit price only when present.
        /// </summary>
        protected void ek_komponente_mengepreis_group(EinheitA2063 einheit, EK_Berechnungsansatz menge, EhPreisA2063 ehpreis)
        {
            einheit_type(A2063.einheit, einheit);
            ek_berechnungsansatz_type(A2063.menge, menge);
            if (ehpreis != null)
            {
                betragmitpreisanteilen_type(A2063.ehpreis, ehpreis);
            }
        }
        /// <summary>
        /// Maps the text kinds to "Ü1", "Ü2", "Ü3" and "Text"; other values leave the text null.
        /// </summary>
        protected void ek_komponente_texttype_type(A2063 tag, EK_Element.KomponenteText.Art ka)
        {
            string text = ka switch
            {
                EK_Element.KomponenteText.Art.UE1 => "Ü1",
                EK_Element.KomponenteText.Art.UE2 => "Ü2",
                EK_Element.KomponenteText.Art.UE3 => "Ü3",
                EK_Element.KomponenteText.Art.Text => "Text",
                _ => null
            };
            text_type(tag, text);
        }
        #endregion

        #region ###### BIM  ######
        /// <summary>
        /// Only checks that the name starts with "Ifc": "IfcWall" passes, "Wall" is reported.
        /// Either way it is written with the 1..60 bound.
        /// </summary>
        protected void ifc_entity_type(A2063 tag, string s)
        {
            if (s == null || !Regex.IsMatch(s, @"^Ifc.*"))
            {
                Writer.Ae.OnError("ifc-entity.type (intern)", ErrorType.Error, "Ungültiger ifc-entity.type {0}!", s);
            }
            text60_type(tag, s);
        }
        protected void ifc_predefinedtype_type(A2063 tag, string s)
        {
            text60_type(tag, s);
        }
        protected void ifc_objecttype_type(A2063 tag, string s)
        {
            text60_type(tag, s);
        }
        protected void ifc_propertyname_type(A2063 tag, string s)
        {
            text60_type(tag, s);
        }
        /// <summary>
        /// Entity and set are optional and written only when non-empty; the property name is always
        /// written.
        /// </summary>
        protected void ifc_psetqto_group(Pl_Parameterliste.IfcPropertyReferenz pref)
        {
            if (!string.IsNullOrEmpty(pref.entity))
            {
                ifc_entity_type(A2063.entity, pref.entity);
            }
            if (!string.IsNullOrEmpty(pref.set))
            {
                ifc_set_type(A2063.set, pref.set);
            }
            ifc_propertyname_type(A2063.property, pref.property);
        }
        protected void ifc_set_type(A2063 tag, string s)
        {
            text60_type(tag, s);
        }
        /// <summary>
        /// IFC identifiers may be 0..255 characters; the input is returned unchanged.
        /// </summary>
        protected string Ifc_Identifier_type(A2063 tag, string s)
        {
            text_type(tag, s, 0, 255);
            return s;
        }
        /// <summary>
        /// No wrapper element: each instance is written directly with file name and IFC id, and a
        /// null list writes nothing.
        /// </summary>
        protected void ifc_instanzlink_group(List<IfcElementInstanz> list)
        {
            if (list != null)
            {
                foreach (IfcElementInstanz e in list)
                {
                    Writer.BeginElement(A2063.ifcelementinstanz);
                    dateiname_type(A2063.dateiname, e.dateiname);
                    Ifc_Identifier_type(A2063.ifcid, e.ifcid);
                    Writer.EndElement(A2063.ifcelementinstanz);
                }
            }
        }
        #endregion
    }
}
