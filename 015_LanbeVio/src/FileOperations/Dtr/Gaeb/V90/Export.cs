/*
 * Writes a GAEB 90 file: every record is one 80-character line built in a shared buffer, with
 * fields placed by 1-based column ranges, the two-character record type in columns 1–2 and a
 * six-digit running line number in columns 75–80. WriteGaeb90 first prepares the model by
 * converting to ordinal numbers and calling the mapper, then Write emits the client's contract
 * rules, the bill of quantities and the general contract rules. The bill of quantities is written
 * as header records, a recursive walk over categories, items, remarks and performance
 * descriptions, then lot groups and the closing totals record. Typed conversion functions turn
 * model values into strings, and problems go to AvaError as warnings or errors while writing
 * carries on. The line counter, item count, nesting level and lot flag are instance state shared
 * across all record methods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;

namespace LanbeVio.FileOperations.Dtr.Gaeb.V90
{
    /**
	 * Klasse zum Schreiben einer GAEB90-Datei.
	 */

    public class Export : V90Base
    {
        /// <summary>
        /// Output target; WriteZeile adds exactly one line to it per record, and this class never
        /// closes it.
        /// </summary>
        private StreamWriter file;
        /// <summary>
        /// Receives every warning and error; no report stops the export, so output is still
        /// produced for invalid data.
        /// </summary>
        private AvaError ae;
        /// <summary>
        /// Record buffer of 80 characters; column n of the record is index n-1, and after each
        /// write it is reset to spaces so unset fields stay blank.
        /// </summary>
        private StringBuilder zeile;
        private GAEB gaeb;
        /// <summary>
        /// Line number of the next record, starting at 1 in Write and printed zero-padded into
        /// columns 75–80 of each line.
        /// </summary>
        private int zeilennr;
        /// <summary>
        /// Counts the items passed through SchreibPosition whose ZA21 call returned true; ZA99
        /// writes it as ANZTEIL.
        /// </summary>
        private int anz_positionen;
        /// <summary>
        /// Set once in Write from the outline completeness; when false, ZA26 writes no long-text
        /// records at all.
        /// </summary>
        private bool writeLangtext;
        /// <summary>
        /// Set by ErstelleOZMASKE when the breakdown contains a lot level; it turns top-level
        /// categories into lot records and makes doOZ and doBezugOZ drop the first two characters.
        /// </summary>
        private bool hatLose;
        /// <summary>
        /// Nesting depth during the walk: -1 before any category, 0 for a top-level category;
        /// categories and items each raise it on entry and lower it on exit.
        /// </summary>
        private int level;

        /**
		 * Erzeugt eine neue Instanz des Export Objekt um nach file zu schreiben und
		 * evtl auftretende Fehler ae zu melden
		 * 
		 * @param file
		 * @param ae
		 */
        public Export(StreamWriter file, AvaError ae)
        {
            this.file = file;
            this.ae = ae;

            // The buffer is filled to its full 80 characters because SetFeld and WriteZeile write
            // by index, and the StringBuilder indexer only accepts indices below the current
            // Length.
            zeile = new StringBuilder(80);

            for (int i = 0; i < 80; i++)
                zeile.Append(' ');
        }

        /**
		 * Sendet einen Fehler an ae
		 * 
		 * @param type
		 * @param msg
		 * @param args
		 */
        private void Error(ErrorType type, String msg, params Object[] args)
        {
            // The message is formatted here with its arguments and then passed on as the single
            // argument of a "{0}" pattern, so OnError gets the finished text.
            String m = String.Format(msg, args);
            ae.OnError("Fehler", type, "{0}", m);
        }

        /**
		 * Schreibt s in zeile[start...end]. s wird evtl abgeschnitten, gibt
		 * entsprechend false zurück
		 * 
		 * @param start
		 *            erste Position in zeile
		 * @param end
		 *            letzte Position in zeile
		 * @param s
		 *            Zeichenkette, darf auch null sein.
		 * @return ob die Zeichenkette übernommen werden konnte oder gekürzt worden
		 *         ist
		 */
        private Boolean SetFeld(int start, int end, String s)
        {
            Boolean ret = true;

            if (s != null)
            {
                // Field width is inclusive of both ends, e.g. columns 75 to 80 give 6 characters.
                int l = end - start + 1;

                if (l < s.Length)
                    ret = false;

                // Only as many characters as fit are copied, so a longer string keeps its leftmost
                // part; a shorter one leaves the remaining columns as they were, normally spaces.
                l = Math.Min(l, s.Length);

                for (int i = 0; i < l; i++)
                    zeile[start - 1 + i] = s[i];
            }

            return ret;
        }

        /**
		 * Schreibt die Zeile heraus
		 * 
		 * @param zeilenart
		 */
        private void WriteZeile(int zeilenart)
        {
            // The counter is formatted to six digits; from 1000000 on the string has seven
            // characters, SetFeld cuts it and an error is reported, but the line is still written.
            if (!SetFeld(75, 80, zeilennr.ToString("000000")))
                Error(ErrorType.Error, "Zu viele Zeilen {0}", zeilennr);

            // The base class maps the numeric record type to its text; its first two characters go
            // into columns 1 and 2.
            String art = ZeilenArtToString(zeilenart);
            zeile[0] = art[0];
            zeile[1] = art[1];

            file.WriteLine(zeile);
            // Counter advances and the buffer is blanked only after the line is out, so the next
            // record starts empty and carries the next number.
            zeilennr++;
            for (int i = 0; i < 80; i++)
                zeile[i] = ' ';
        }

        /**
		 * Testet feld ob es nicht null ist, ansonsten wird der value mit func
		 * umgewandelt und in zeile geschrieben. Gibt bei Problemen eine Warnung
		 * heraus, falls required true ist
		 * 
		 * @param feldbez
		 *            welches Feld wird grade geschrieben
		 * @param start
		 *            erste Position in zeile
		 * @param end
		 *            letzte Position in zeile
		 * @param func
		 * @param value
		 * @param required
		 */
        private void Feld<TYPE>(FeldBez feldbez, int start, int end, refFunc<TYPE> func, TYPE value,
                                Boolean required = true)
        {
            // The conversion runs only for a non-null value; for a non-nullable TYPE such as DP
            // the check always passes. A conversion that returns null writes nothing and gives no
            // warning, because SetFeld returns true for null.
            if (value != null)
            {
                String s = func(value);
                if (!SetFeld(start, end, s))
                    Error(ErrorType.Warning, "Feld {0}: Text zu lang in Zeile {1}", feldbez, zeilennr + 1);
            }
            else if (required)
                Error(ErrorType.Warning, "{0} darf nicht leer sein!", feldbez);
        }

        /**
		 * Formatiert die Zahl value auf ein Feld von start bis end, wobei die
		 * Nachkommastellen hinter nk abgeschnitten werden müssen.
		 * 
		 * @param start
		 * @param end
		 * @param nk
		 * @param value
		 * @param sign
		 * @return
		 */
        private String NumToString(int start, int end, int minus, int nk, Decimal? value, out String sign)
        {
            // Produces the digits without a decimal point, zero-padded to the field width, and
            // returns the sign separately in sign so the caller can put it in its own column.
            String stringValue = null;
            sign = null;

            if (value != null)
            {
                // The absolute value is formatted, so the digits never contain a minus.
                decimal v = value.Value;
                Boolean negative = false;
                if (v < 0)
                {
                    negative = true;
                    v = -v;
                }
                // Format "N" with nk decimal digits rounds to nk places, and the empty group
                // separator keeps thousands unseparated. Example: 12.5 with nk 2 gives "12.50",
                // then "1250", then for columns 13–22 "0000001250".
                NumberFormatInfo info = new NumberFormatInfo
                    { NumberDecimalSeparator = ".", NumberGroupSeparator = "", NumberDecimalDigits = nk };
                stringValue = v.ToString("N", info);

                // Punkt rausschmeißen
                stringValue = stringValue.Replace(".", "");

                int fieldlen = end - start + 1;
                stringValue = stringValue.PadLeft(fieldlen, '0');

                // SetFeld fails only when the padded string is longer than the field; the leftmost
                // digits are then kept and an error is reported.
                if (!SetFeld(start, end, stringValue) && stringValue.Length > fieldlen)
                    Error(ErrorType.Error, "{0} Wert zu gross {0}", value);

                // A minus column of 0 means the field has no sign position, so negative values are
                // reported instead of being marked.
                if (negative)
                {
                    if (minus != 0)
                        sign = "-";
                    else
                        Error(ErrorType.Error, "Negative Zahl nicht erlaubt!", value);
                }
            }

            return stringValue;
        }

        /**
		 * Testet ob value nicht null ist, und schreibt es unter Berücksichtigung
		 * der vorgegebenen Parameter in die Zeile
		 * 
		 * @param feldbez
		 * @param start
		 * @param end
		 * @param minus
		 * @param nk
		 * @param value
		 * @param required
		 */
        private void FeldNum(FeldBez feldbez, int start, int end, int minus, int nk, Decimal? value,
                             Boolean required = true)
        {
            // The digits are placed by SetFeld here; the sign then goes into the single column
            // minus, which in the callers lies directly before start, e.g. quantity in 24–34 with
            // its sign in 23.
            String s, sign;
            s = NumToString(start, end, minus, nk, value, out sign);
            if (s != null)
            {
                if (!SetFeld(start, end, s))
                    Error(ErrorType.Warning, "Feld {0}: Text zu lang in Zeile {1}", feldbez, zeilennr + 1);
                if (sign != null)
                    SetFeld(minus, minus, sign);
            }
            else if (required)
                Error(ErrorType.Warning, "{0} darf nicht leer sein!", feldbez);
        }

        /// <summary>
        /// A null text yields null, which callers read as no lines at all.
        /// </summary>
        private static List<string> FTextZeilen(FText ft, int maxlen)
        {
            if (ft != null)
                return TextContentZeilen(ft.content, maxlen);
            return null;
        }

        private static List<string> MLTextZeilen(MLText mt, int maxlen)
        {
            if (mt != null)
                return TextContentZeilen(mt.content, maxlen);
            return null;
        }

        /// <summary>
        /// SplitText wraps the content into lines of at most maxlen characters; 0 is given as the
        /// third argument, the same slot TextMitLueckenToList fills with maxlenz1.
        /// </summary>
        private static List<string> TextContentZeilen(List<TextContent> content, int maxlen)
        {
            SplitText txt = new SplitText();
            txt.Split(content, maxlen, 0);
            return txt.GetZeilen();
        }

        private void GetPosArt(Item pos, out String sposart1, out String sposart2, out String spostyp)
        {
            Char posart;
            Char ep;
            Char posTYP;

            // The position kind comes from the alternative numbers: no group number gives 'S' for
            // hourly items or 'N', a group number with serial number null or 0 gives 'G' (e.g. 3
            // and 0), and any other serial number gives 'A' (e.g. 3 and 2).
            if (pos.alngroupno == null)
            {
                if (pos.hourit == true)
                    posart = 'S';
                else
                    posart = 'N';
            }
            else if (pos.alnserno == null || pos.alnserno == 0)
                posart = 'G';
            else
                posart = 'A';

            // Provisional items without total give 'E', with total 'M', and anything else 'N'.
            switch (pos.provis)
            {
                case Provis.WithoutTotal:
                    ep = 'E';
                    break;
                case Provis.WithTotal:
                    ep = 'M';
                    break;
                default:
                    ep = 'N';
                    break;
            }

            // An item with a lead description (sumdescr yes) gets type 'L', which
            // SchreibeUnterbeschreibungen also requires for its subdescriptions.
            if (IsYes(pos.sumdescr))
                posTYP = 'L';
            else
                posTYP = 'N';

            // An invalid combination is reported but the three codes are still returned and
            // written.
            if (!GueltigePositionsArt(posart, ep, posTYP))
                Error(ErrorType.Error, "Ungültige Kombination Positionsart {0} {1} {2}!", posart, ep, posTYP);

            // The kind and both numbers are passed by ref, so TestZZ can change them on the item;
            // ZA21 writes pos.alngroupno and pos.alnserno after this call, so such changes reach
            // the output.
            if (!TestZZ(ref posart, ref pos.alngroupno, ref pos.alnserno))
                Error(ErrorType.Error, "Ungültige Kombination Positionsart {0} und ZZ {1}{2}", posart,
                      pos.alngroupno, pos.alnserno);

            sposart1 = posart.ToString();
            sposart2 = ep.ToString();
            spostyp = posTYP.ToString();
        }

        /// <summary>
        /// Unlike TextContentZeilen this keeps the text blocks apart, each with its own lines and
        /// its knr and tekz values, which ZA25 and ZA26 write next to every line.
        /// </summary>
        private static List<SplitText.TextInhalt> TextMitLueckenToList(List<TextContent> content, int maxlen, int maxlenz1 = 0)
        {
            SplitText txt = new SplitText();
            txt.Split(content, maxlen, maxlenz1);
            return txt.GetTextInhalt();
        }

        private Boolean TestZeile(int zeilenart)
        {
            Boolean ret;
            // Whether a record type may appear depends on the data phase of the award; kann, darf
            // and kann_preise allow it, every other flag suppresses the record. gaeb must already
            // be set by Write.
            ZA_Flag flag = ZeileErlaubt(gaeb.award.dp, zeilenart);
            if (flag == ZA_Flag.kann || flag == ZA_Flag.darf || flag == ZA_Flag.kann_preise)
                ret = true;
            else
                ret = false;
            return ret;
        }

        public static void WriteGaeb90(StreamWriter file, AvaError ae, GAEB gaeb)
        {
            // The bill's date is replaced before export; ZA01 writes this value as LVDATUM.
            gaeb.award.boq.boqinfo.date = new Date();
            // sicherstellen das Ordnungszahlen genutzt werden.
            if (!gaeb.rnoPartIstOZ)
                OZRenumber.ToOZ(gaeb, OZHelper.FileFormat.f90);

            // The mapper must be prepared before Export.Write and cleaned up after it; the
            // renumbering before it ensures the model holds ordinal numbers as the 90 format
            // expects.
            OZMapper map = new OZMapper(gaeb, OZHelper.FileFormat.f90);
            map.PrepareWrite();
            Export export = new Export(file, ae);
            export.Write(gaeb);
            map.CleanupWrite();
        }

        public void Write(GAEB gaeb)
        {
            this.gaeb = gaeb;
            // Schreibe Langtext wenn es gefordert wird.
            writeLangtext = gaeb != null && gaeb.award != null && gaeb.award.boq != null &&
                            gaeb.award.boq.boqinfo != null && gaeb.award.boq.boqinfo.outlcompl switch
                            {
                                OutlCompl.AllTxt or OutlCompl.DetailTxt => true,
                                OutlCompl.OutTxt => false,
                                _ => false
                            };

            // Counters restart for every Write, so the line numbers and the item count in ZA99
            // cover only this export.
            zeilennr = 1;
            anz_positionen = 0;

            // Order matters: the award's contract rules come before the bill, the document-level
            // ones after the closing record 99.
            SchreibVertraglicheRegelungen(true);
            SchreibLV();
            SchreibVertraglicheRegelungen(false);
        }

        private void SchreibVertraglicheRegelungen(Boolean anfang)
        {
            // true selects the award's list, false the list of the GAEB document itself.
            if (anfang)
            {
                if (gaeb.award != null)
                    VertraglicheRegelungen(gaeb.award.listAddtext);
            }
            else
                VertraglicheRegelungen(gaeb.listAddtext);
        }

        private void VertraglicheRegelungen(List<AddText> list)
        {
            if (list != null)
            {
                // Tracks whether any text line was written, so the end record T9 appears at most
                // once and only after real content.
                Boolean wasWritten = false;
                foreach (AddText e in list)
                {
                    // Lines are wrapped to 72 characters, matching the text field in columns 3–74
                    // of ZAT1.
                    List<String> lines = MLTextZeilen(e.outline, 72);
                    if (lines != null)
                    {
                        Boolean first = true;
                        foreach (String l in lines)
                        {
                            // Each AddText that yields lines starts with its own title record T0,
                            // so T0 may appear several times before one closing T9.
                            if (first)
                            {
                                ZAT0();
                                first = false;
                            }

                            if (ZAT1(l))
                                wasWritten = true;
                        }
                    }
                }

                // Schreiben nur wenn wenn mindestens 1 Zeile vorhanden war.
                if (wasWritten)
                    ZAT9();
            }
        }


        private void SchreibLV()
        {
            // ZA00 must run first: it calls ErstelleOZMASKE, which sets hatLose, and doOZ and
            // SchreibLVBereich depend on that flag later.
            ZA00();

            ZA01();

            ZA02();

            ZA03();

            ZA04();

            // 5 entfällt

            ZA06();

            ZA07();

            ZA08();

            // rekursiv alle Positionen usw herausschreiben
            level = -1; // level = -1 bedeutet noch nicht beim ersten boqCtgy angekommen...
            // Each top-level object of the bill body is written in list order; categories recurse
            // into their own bodies through SchreibLVObjekt.
            if (gaeb.award != null && gaeb.award.boq != null && gaeb.award.boq.boqbody != null &&
                gaeb.award.boq.boqbody.listObj != null)
                foreach (Object e in gaeb.award.boq.boqbody.listObj)
                    SchreibLVObjekt(e);

            // Lot groups and the totals record follow after the whole body has been walked.
            SchreibLosgruppen();

            ZA99();
        }

        private void SchreibLVObjekt(object obj)
        {
            if (obj != null)
            {
                // Dispatch compares the exact runtime type, so subclasses of these types are not
                // matched and end in the unknown-object error.
                Type type = obj.GetType();
                // Markup items are converted to Item and written with istzuschlag true, which
                // marks ZUSCHLAG as "Z" in ZA21 and makes the unit price optional.
                if (type == typeof(BoQCtgy))
                    SchreibLVBereich((BoQCtgy)obj);
                else if (type == typeof(Item))
                    SchreibPosition((Item)obj, false);
                else if (type == typeof(Remark))
                    SchreibHinweis((Remark)obj);
                else if (type == typeof(PerfDescr))
                    SchreibAusfuehrungsbeschreibung((PerfDescr)obj);
                else if (type == typeof(MarkupItem))
                    SchreibPosition(MarkupItemToItem((MarkupItem)obj), true);
                else
                    Error(ErrorType.Error, "Unbekanntes LV-Objekt {0}", type);
            }
        }

        private void SchreibLVBereich(BoQCtgy lvb)
        {
            Boolean hatlos;
            /*
			 * Wenn level == 0 wird Los geschrieben. Problem bei ZV-Wettbewerb, der hat
			 * auch einen "leeren" Bereich.
			 */
            level++;
            // Only a category at level 0 becomes a lot, and only when the breakdown has a lot
            // level; with lots, the lot's child categories at level 1 get the ordinary ZA11/ZA12
            // records.
            hatlos = level == 0 && hatLose;


            // A category with a blank number writes no records of its own, only its children; this
            // covers empty groupings.
            if (hatlos)
                ZA10(lvb);
            else if (!String.IsNullOrWhiteSpace(lvb.rnopart))
            {
                ZA11(lvb);
                ZA12(lvb);
            }

            if (lvb.boqbody != null && lvb.boqbody.listObj != null)
                foreach (Object e in lvb.boqbody.listObj)
                    SchreibLVObjekt(e);

            // The closing records mirror the opening ones: lot totals ZA33 after a lot, or ZA31
            // and ZA32 after a numbered category.
            if (hatlos)
                ZA33(lvb);
            else if (!String.IsNullOrWhiteSpace(lvb.rnopart))
            {
                ZA31(lvb);
                ZA32(lvb);
            }

            // Restoring the level keeps siblings at the same depth, which GetGliederungBezeichnung
            // uses to pick the breakdown label.
            level--;
        }

        private void SchreibPosition(Item pos, Boolean istzuschlag)
        {
            level++;
            // ZA21 returns true for every non-null item, so the count and the remaining records
            // follow whenever an item exists.
            if (ZA21(pos, istzuschlag))
            {
                anz_positionen++;
                ZA22(pos, istzuschlag);
                ZA23(pos, istzuschlag);

                Boolean kurzText = false;

                // Price component record ZA30 and quantity splits ZA27 are written only for items
                // that carry a unit price.
                if (pos.up != null)
                {
                    ZA30(pos);

                    if (pos.qtysplit != null)
                        foreach (QtySplit e in pos.qtysplit)
                            ZA27(e);
                }

                // When ZA28 puts the first short-text line into its own record, kurzText makes
                // ZA25 skip that line.
                kurzText = ZA28(pos);

                if (pos.description != null && pos.description.stlbbau != null)
                    ZA79(pos.description.stlbbau);

                // Record order per item: 21, 22, 23, then 30 and 27, 28, 79, short text 25, long
                // text 26, and finally the subdescriptions.
                ZA25(pos.description, kurzText);
                ZA26(pos.description);

                SchreibeUnterbeschreibungen(pos);
            }

            level--;
        }

        private void SchreibHinweis(Remark hinweis)
        {
            // The long text of a remark is written only when record 20 itself was written.
            if (ZA20(hinweis))
                ZA26(hinweis.description);
        }

        private void SchreibAusfuehrungsbeschreibung(PerfDescr ausf)
        {
            // A performance description writes its header 41 once, then 42, 25 and 26 for each
            // description in the list.
            ZA41(ausf);
            if (ausf.listDescription != null)
                foreach (Description desc in ausf.listDescription)
                {
                    ZA42(desc);
                    ZA25(desc, false);
                    ZA26(desc);
                }
        }

        private void SchreibeUnterbeschreibungen(Item pos)
        {
            // A lead item must have subdescriptions, and subdescriptions require a lead item;
            // either mismatch is reported and, in the second case, the subdescriptions are not
            // written.
            if (IsYes(pos.sumdescr))
            {
                if (pos.listSubdescr != null)
                    foreach (SubDescr e in pos.listSubdescr)
                    {
                        ZA24(e);
                        ZA25(e.description, false);
                        ZA26(e.description);
                    }
                else
                    Error(ErrorType.Error, "Leitbeschreibung ohne Unterbeschreibungen!");
            }
            else if (pos.listSubdescr != null)
                Error(ErrorType.Error, "Unterbeschreibungen ohne Leitposition {0}!", pos.rnopart);
        }

        /// <summary>
        /// Each lot group gives its totals record 34 followed by its lot list 35.
        /// </summary>
        private void SchreibLosgruppen()
        {
            if (gaeb.award != null && gaeb.award.boq != null && gaeb.award.boq.listLotgrp != null)
                foreach (LotGrp lg in gaeb.award.boq.listLotgrp)
                {
                    ZA34(lg);
                    ZA35(lg);
                }
        }

        /**
		 * ZAT0 - Vert. Regelungen/Auftraggeber - Bestimmungen (Titel)
		 */
        private void ZAT0()
        {
            WriteZeile(T0);
        }

        /**
		 * ZAT1 - Vert. Regelungen/Auftraggeber - Bestimmungen (Text)
		 * 
		 * @param zeile
		 * @return
		 */
        private Boolean ZAT1(String zeile)
        {
            if (zeile != null)
            {
                // Columns 3–74 give the 72 characters that VertraglicheRegelungen wraps to.
                Feld(FeldBez.TEXT, 3, 74, doString, zeile, false);
                WriteZeile(T1);
                return true;
            }

            return false;
        }

        /**
		 * ZAT9 - Vert. Regelungen/Auftraggeber - Bestimmungen (Ende)
		 * 
		 */
        private void ZAT9()
        {
            WriteZeile(T9);
        }

        /**
		 * ZA00 - LVS - Steuerdatensatz "L-Datei"
		 */
        private void ZA00()
        {
            // The missing-data error is reported, and the following lines read the same chain.
            if (gaeb == null || gaeb.award == null || gaeb.award.boq == null || gaeb.award.boq.boqinfo == null)
            {
                Error(ErrorType.Error, "Keine Daten für Zeilenart 00!");
            }

            // The data phase goes into columns 11–12; DP is a value type, so doDP always runs.
            Feld(FeldBez.DP, 11, 12, doDP, gaeb.award.dp);
            Feld(FeldBez.KURZLANG, 13, 13, doKURZLANG, gaeb.award.boq.boqinfo.outlcompl, false);
            if (gaeb.award.own != null)
            {
                Feld(FeldBez.VERGAG, 14, 28, doString, gaeb.award.own.awardno, false);
                Feld(FeldBez.DNVRAG, 29, 36, doString, gaeb.award.own.dpno, false);
                Feld(FeldBez.BIETERAG, 37, 39, doString, gaeb.award.own.acctrecno, false);
            }

            if (gaeb.award.ctr != null)
            {
                Feld(FeldBez.VERGAN, 40, 54, doString, gaeb.award.ctr.awardno, false);
                Feld(FeldBez.DVNRAN, 55, 62, doString, gaeb.award.ctr.dpno, false);
            }

            // A fixed YearMonth is built here; doVERSDTA turns its year into the value for columns
            // 72–73.
            YearMonth ym = new YearMonth();
            ym.dt = new DateTime(1990, 1, 1);
            Feld(FeldBez.VERSDTA, 72, 73, doVERSDTA, ym);

            String ozmaske;
            Boolean? loskz;
            // Besides the mask, this call sets hatLose, which all later ordinal-number fields rely
            // on.
            ErstelleOZMASKE(out ozmaske, out loskz);

            Feld(FeldBez.OZMASKE, 63, 71, doString, ozmaske);
            Feld(FeldBez.LOSKZ, 74, 74, doKennzeichen, loskz);

            WriteZeile(0);
        }

        /**
		 * ZA01 - LVS - Datensatz für LV-Info
		 */
        private void ZA01()
        {
            if (gaeb.award.awardinfo == null)
                Error(ErrorType.Warning, "Keine Daten LVInfo!");

            // The bill's label fills columns 3–42 and the date from WriteGaeb90 columns 43–50.
            Feld(FeldBez.LVBEZ, 3, 42, doString, gaeb.award.boq.boqinfo.lblboq);
            Feld(FeldBez.LVDATUM, 43, 50, doDatum, gaeb.award.boq.boqinfo.date);

            if (gaeb.award.awardinfo != null)
            {
                Feld(FeldBez.DATANG, 51, 58, doDatum, gaeb.award.awardinfo.opendate, false);
                Feld(FeldBez.DATUHR, 59, 63, doZeit, gaeb.award.awardinfo.opentime, false);
                Feld(FeldBez.DATZUS, 64, 71, doDatum, gaeb.award.awardinfo.evalend, false);
            }
            if (gaeb.v90 != null)
            {
                Feld(FeldBez.KZPREIS, 72, 72, doKennzeichen, gaeb.v90.kzpreis, false);
                Feld(FeldBez.KZLOHN, 73, 73, doKennzeichen, gaeb.v90.kzlohn, false);
            }

            WriteZeile(1);
        }

        /**
		 * ZA02 - LVS - Datensatz für Projektinfo
		 */
        private void ZA02()
        {
            if (gaeb.prjinfo != null)
            {
                // The project description is wrapped to 60 characters, and each line becomes its
                // own type-2 record in columns 3–62; no TestZeile check is made for this record.
                List<String> lines = FTextZeilen(gaeb.prjinfo.descrip, 60);
                if (lines == null)
                    Error(ErrorType.Warning, "Keine Daten Projektinfo!");
                else
                    foreach (String s in lines)
                    {
                        Feld(FeldBez.PROBEZ, 3, 62, doString, s);
                        WriteZeile(2);
                    }
            }
        }

        /**
		 * ZA03 - LVS - Datensatz für Auftraggeber
		 */
        private void ZA03()
        {
            // The client name is written whenever an address exists, without a TestZeile check.
            if (gaeb.award != null && gaeb.award.own != null && gaeb.award.own.address != null)
            {
                Feld(FeldBez.AGBEZ, 3, 62, doString, gaeb.award.own.address.name1);
                WriteZeile(3);
            }
        }

        /**
		 * ZA04 - LVS - Datensatz für Auftragnehmer
		 */
        private void ZA04()
        {
            if (TestZeile(4))
                if (gaeb.award != null && gaeb.award.ctr != null && gaeb.award.ctr.address != null)
                {
                    Feld(FeldBez.ANBEZ, 3, 62, doString, gaeb.award.ctr.address.name1);
                    WriteZeile(4);
                }
        }

        /**
		 * ZA06 - LVS - Datensatz für Einheitspreisangaben
		 */
        private void ZA06()
        {
            // Record 6 is written only when at least one unit-price component setting is present;
            // lblupcomp is read at indices 0 to 3, so it must hold at least four entries.
            if (TestZeile(6))
                if (gaeb.award != null && gaeb.award.boq != null && gaeb.award.boq.boqinfo != null)
                    if (gaeb.award.boq.boqinfo.noupcomps != null || gaeb.award.boq.boqinfo.lbltime != null ||
                        gaeb.award.boq.boqinfo.lblupcomp[0] != null || gaeb.award.boq.boqinfo.lblupcomp[1] != null ||
                        gaeb.award.boq.boqinfo.lblupcomp[2] != null || gaeb.award.boq.boqinfo.lblupcomp[3] != null)
                    {
                        Feld(FeldBez.ANZEP, 3, 3, doANZEP, gaeb.award.boq.boqinfo.noupcomps, false);
                        Feld(FeldBez.BEZEITAN, 4, 17, doString, gaeb.award.boq.boqinfo.lbltime, false);
                        Feld(FeldBez.BEZEPAN1, 18, 31, doBEZEPAN, gaeb.award.boq.boqinfo.lblupcomp[0], false);
                        Feld(FeldBez.BEZEPAN2, 32, 45, doBEZEPAN, gaeb.award.boq.boqinfo.lblupcomp[1], false);
                        Feld(FeldBez.BEZEPAN3, 46, 59, doBEZEPAN, gaeb.award.boq.boqinfo.lblupcomp[2], false);
                        Feld(FeldBez.BEZEPAN4, 60, 73, doBEZEPAN, gaeb.award.boq.boqinfo.lblupcomp[3], false);
                        WriteZeile(6);
                    }
        }

        /**
		 * ZA07 - LVS - Hamburg - "Stopp bei planungsbegleitender Ausschreibung"
		 */
        private void ZA07()
        {
            // Record 7 appears only when at least one of its five fields is set, so no empty
            // record is written.
            if (TestZeile(7))
                if (gaeb.v90 != null)
                    if (gaeb.v90.kostennr != null || gaeb.v90.lokalit != null || gaeb.v90.lokalnr != null ||
                        gaeb.v90.datum != null || gaeb.v90.lb != null)
                    {
                        Feld(FeldBez.KOSTENNR, 3, 11, doString, gaeb.v90.kostennr, false);
                        Feld(FeldBez.LOKALIT, 12, 31, doString, gaeb.v90.lokalit, false);
                        Feld(FeldBez.LOKALNR, 32, 43, doString, gaeb.v90.lokalnr, false);
                        Feld(FeldBez.DATUM, 44, 51, doDatum, gaeb.v90.datum, false);
                        Feld(FeldBez.LB, 52, 74, doString, gaeb.v90.lb, false);
                        WriteZeile(7);
                    }
        }

        /**
		 * ZA08 - LVS - Hamburg - Währung
		 */
        private void ZA08()
        {
            // Currency code and label are written only when a currency code exists; a missing
            // label gives a warning.
            if (TestZeile(8))
                if (gaeb.award != null && gaeb.award.awardinfo != null && gaeb.award.awardinfo.cur != null)
                {
                    Feld(FeldBez.WAEKU, 3, 8, doString, gaeb.award.awardinfo.cur);
                    Feld(FeldBez.WAEBEZ, 9, 58, doString, gaeb.award.awardinfo.curlbl);
                    WriteZeile(8);
                }
        }

        /**
		 * ZA10 - LVS - Losbereich Deckblatt
		 * 
		 * @param los
		 */
        private void ZA10(BoQCtgy los)
        {
            // A lot record takes the lot number in columns 3–4 and the first wrapped line of the
            // label in 5–44.
            if (TestZeile(10))
            {
                Feld(FeldBez.LOSNR, 3, 4, doLosNr, los.rnopart);
                List<String> l = MLTextZeilen(los.lbltx, 40);
                if (l != null)
                    Feld(FeldBez.LOSBEZ, 5, 44, doString, l[0], false);
                WriteZeile(10);
            }
        }

        /**
		 * ZA11 - LVS - LVS - LV-Gruppe Deckblatt
		 * 
		 * @param lvg
		 */
        private void ZA11(BoQCtgy lvg)
        {
            if (TestZeile(11))
            {
                // doOZ strips the lot prefix when lots exist, so the number fits the nine columns
                // 3–11.
                Feld(FeldBez.OZ, 3, 11, doOZ, lvg.rnopart);
                Feld(FeldBez.LVGRART, 12, 12, doLVGRART, lvg);
                Feld(FeldBez.ZZV, 13, 15, doZZV_1, lvg.alnbgroupno, false);
                Feld(FeldBez.ZZV, 16, 16, doZZV_2, lvg.alnbserno, false);
                // The keyword is the breakdown label at the current level, e.g. level 1 takes
                // boqbkdn[1].
                Feld(FeldBez.KENNWORT, 17, 30, doString, GetGliederungBezeichnung(), false);
                WriteZeile(11);
            }
        }

        /**
		 * ZA12 - LVS - LVS - LV-Gruppen Text Deckblatt
		 * 
		 * @param lvg
		 */
        private void ZA12(BoQCtgy lvg)
        {
            if (TestZeile(12))
            {
                // Each 40-character line of the category label becomes its own type-12 record.
                List<String> l = MLTextZeilen(lvg.lbltx, 40);
                if (l != null && l.Count > 0)
                    for (int i = 0; i < l.Count; i++)
                    {
                        Feld(FeldBez.LVGRBEZ, 3, 42, doString, l[i]);
                        WriteZeile(12);
                    }
            }
        }

        /**
		 * ZA20 - LVS - Hinweise in den Raumbuch (in Tabellen, Boxes, Hinweisen,
		 * etc.)
		 * 
		 * @param hinweis
		 * @return
		 */
        private Boolean ZA20(Remark hinweis)
        {
            // doDescription returns true for any non-null description, so a remark without a
            // description writes no record and ZA20 returns false.
            if (TestZeile(20))
                if (doDescription(3, 4, 5, 6, hinweis.description))
                {
                    WriteZeile(20);
                    return true;
                }

            return false;
        }

        /**
		 * ZA21 - LVS - LV-Position
		 * 
		 * @param pos
		 * @param istzuschlag
		 *            wird nur aufgerufen um vordefinierte Felder anzugeben
		 * @return
		 */
        private Boolean ZA21(Item pos, Boolean istzuschlag)
        {
            if (TestZeile(21))
                if (pos != null)
                {
                    // Columns 3–20 hold number, kind codes, alternative numbers, price-breakdown
                    // flag and markup code, in that order.
                    Feld(FeldBez.OZ, 3, 11, doOZ, pos.rnopart);
                    String posart1, posart2, posTyp;
                    // GetPosArt may change alngroupno and alnserno through TestZZ before they are
                    // written two lines below.
                    GetPosArt(pos, out posart1, out posart2, out posTyp);
                    Feld(FeldBez.POSART1, 12, 12, doString, posart1);
                    Feld(FeldBez.POSART2, 13, 13, doString, posart2);
                    Feld(FeldBez.POSTYP, 14, 14, doString, posTyp);
                    Feld(FeldBez.ZZ, 15, 17, doZZV_1, pos.alngroupno, false);
                    Feld(FeldBez.ZZ, 18, 18, doZZV_2, pos.alnserno, false);
                    Feld(FeldBez.EPAUFGL, 19, 19, doKennzeichen, pos.upbkdn, false);

                    // kann man nicht direkt der Position entnehmen
                    String zuschlag = null;
                    // "Z" marks a markup item passed in from SchreibLVObjekt, "E" an item flagged
                    // markupit; otherwise the column stays blank.
                    if (istzuschlag)
                        zuschlag = "Z";
                    else if (pos.markupit == true)
                        zuschlag = "E";

                    Feld(FeldBez.ZUSCHLAG, 20, 20, doString, zuschlag, false);

                    // bezieht sich die Position direkt auf ein Leistungsverzeichnis?
                    String sDirektRef = null;
                    // Ref gives "B", Rep gives "W", and any other value leaves WIEVOR blank.
                    switch (pos.refdescr)
                    {
                        case RefDescr.Ref:
                            sDirektRef = "B";
                            break;
                        case RefDescr.Rep:
                            if (pos.refdescr != null)
                                sDirektRef = "W";
                            else if (pos.refperfno != null)
                                sDirektRef = "A";
                            break;
                    }

                    Feld(FeldBez.WIEVOR, 21, 21, doString, sDirektRef, false);

                    // With a quantity to be determined the flag is set and the quantity is left
                    // out here; Write22_23 writes it as the free quantity instead. Example
                    // otherwise: 12.5 with 3 decimals gives "00000012500" in columns 24–34.
                    Feld(FeldBez.KZFRMENG, 22, 22, doKennzeichen, YesToBool(pos.qtytbd), false);
                    if (!IsYes(pos.qtytbd))
                        FeldNum(FeldBez.MENGE, 24, 34, 23, 3, pos.qty, false);
                    Feld(FeldBez.EINHEIT, 35, 38, doString, pos.qu, false);
                    Feld(FeldBez.NACHTRKZ, 39, 41, doNACHTRKZ, pos.cono, false);

                    // Columns 42–45 take the text flags and system code, and 45–61 the
                    // standard-text number, so POSSTAT starts at 62.
                    doDescription(42, 43, 44, 45, pos.description);

                    Feld(FeldBez.POSSTAT, 62, 62, doPOSSTAT, pos.notappl, false);
                    Feld(FeldBez.KZBELO, 63, 63, doKennzeichen, pos.kzbelo, false);

                    WriteZeile(21);
                }

            return pos != null;
        }

        private void Write22_23(Item pos, int za, FeldBez sEP, FeldBez sEPZPF, FeldBez sGB, FeldBez sFREIME, FeldBez sZUSCHP,
                                FeldBez sZUSCHSU, Boolean istzuschlag)
        {
            // A price record is written when there is a unit price, a total, or a quantity to be
            // determined with a quantity.
            if (TestZeile(za))
                if (pos.up != null || pos.it != null || (IsYes(pos.qtytbd) && pos.qty != null))
                {
                    Feld(FeldBez.OZ, 3, 11, doOZ, pos.rnopart);
                    // The unit price keeps two decimals in EP and its third decimal goes into one
                    // extra column. Example: 12.3456 gives 1234.56, truncated 1234, so 12.34; the
                    // remainder 0.0056 times 1000 is 5.6, truncated 5, written in column 23.
                    if (pos.up != null)
                    {
                        //Up auf 2 Nachkommastellen abschneiden
                        Decimal upTrimmed = Decimal.Truncate(pos.up.Value * 100) / 100;

                        //Nachkommastellen exakt bestimmen
                        Decimal nachKomma = Decimal.Truncate((pos.up.Value - upTrimmed) * 1000);

                        // The unit price is required for ordinary items, optional for markup
                        // items.
                        FeldNum(sEP, 13, 22, 12, 2, upTrimmed, !istzuschlag);

                        //Zusätzliche Preisstelle schreiben (EPZPF / VEPZPF),
                        //wenn die dritte Nachkommastelle gesetzt ist
                        if (nachKomma != Decimal.Zero)
                            FeldNum(sEPZPF,23,23,0,0,nachKomma);
                        
                    }

                    // Columns 24 to 74 hold total, free quantity, factor, markup percentage and
                    // markup sum, each with a sign column directly before its digits.
                    FeldNum(sGB, 25, 36, 24, 2, pos.it, false);
                    if (IsYes(pos.qtytbd))
                        FeldNum(sFREIME, 38, 48, 37, 3, pos.qty, false);
                    // The factor exists only in record 23; its minus column is 0, so negative
                    // factors are reported.
                    if (za == 23)
                        FeldNum(FeldBez.AUFABFAK, 49, 55, 0, 6, pos.aufabfak, false);
                    FeldNum(sZUSCHP, 57, 61, 56, 2, pos.discountpcnt, false);
                    FeldNum(sZUSCHSU, 63, 74, 62, 2, pos.zuschsu, false);

                    WriteZeile(za);
                }
        }

        /**
		 * ZA22 - LVS - EP der Position
		 * 
		 * @param pos
		 * @param istzuschlag
		 */
        private void ZA22(Item pos, Boolean istzuschlag)
        {
            // Record 22 and record 23 share one layout and differ only in the field designators
            // used in messages and the factor field.
            Write22_23(pos, 22, FeldBez.VEP, FeldBez.VEPZPF, FeldBez.VGB, FeldBez.VFREIEME, FeldBez.VZUSCHP, FeldBez.VZUSCHSU,
                       istzuschlag);
        }

        /**
		 * ZA23 - LVS - abgerechnete EP der Position
		 * @param pos
		 * @param istzuschlag
		 */
        private void ZA23(Item pos, Boolean istzuschlag)
        {
            Write22_23(pos, 23, FeldBez.EP, FeldBez.EPZPF, FeldBez.GB, FeldBez.FREIEME, FeldBez.ZUSCHP, FeldBez.ZUSCHSU,
                       istzuschlag);
        }

        /**
		 * ZA24 - LVS - Unterbeschreibungen zur Beschreibung der Leistung
		 * 
		 * @param sd
		 */
        private void ZA24(SubDescr sd)
        {
            if (TestZeile(24))
            {
                // The subdescription number goes into columns 3–4 as two digits, and the quantity
                // into 6–16 with its sign in 5.
                Feld(FeldBez.UB, 3, 4, doUB, sd.subdno);
                FeldNum(FeldBez.UBMENGE, 6, 16, 5, 3, sd.qty, false);
                Feld(FeldBez.EINHEIT, 17, 20, doString, sd.qu, false);
                // Text flags and standard-text number take columns 21–41 here; the
                // quantity-to-be-determined flag follows in 41.
                doDescription(21, 22, 23, 24, sd.description);
                Feld(FeldBez.KZFRMENG, 41, 41, doKennzeichen, YesToBool(sd.qtytbd), false);
                WriteZeile(24);
            }
        }

        /**
		 * ZA25 - LVS - Kurztext der Position
		 * 
		 * @param desc
		 * @param ignorefirst
		 */
        private void ZA25(Description desc, Boolean ignorefirst)
        {
            if (TestZeile(25) && desc != null && desc.completetext != null && desc.completetext.outlinetext != null &&
                desc.completetext.outlinetext.outltxt != null && desc.completetext.outlinetext.outltxt.content != null)
            {
                // Short text is wrapped to 70 characters for columns 3–72; each line also carries
                // its block's knr in column 74.
                List<SplitText.TextInhalt> txt = TextMitLueckenToList(desc.completetext.outlinetext.outltxt.content, 70);

                if (txt != null)
                    foreach (SplitText.TextInhalt ti in txt)
                        if (ti.zeilen != null)
                            foreach (String zeile in ti.zeilen)
                            {
                                if (!ignorefirst)
                                {
                                    Feld(FeldBez.KURZTEXT, 3, 72, doString, zeile, false);
                                    Feld(FeldBez.KNR, 74, 74, doKNR, ti.knr, false);
                                    WriteZeile(25);
                                }

                                // ignorefirst is cleared after the very first line, so only one
                                // line is ever skipped, even across text blocks.
                                ignorefirst = false;
                            }
            }
        }

        /**
		 * ZA26 - LVS - Langtext der Position
		 * 
		 * @param langtext
		 */
        private void ZA26(Description langtext)
        {
            // Long texts depend on writeLangtext rather than on TestZeile.
            if (writeLangtext && langtext != null && langtext.completetext != null && langtext.completetext.detailtxt != null &&
                langtext.completetext.detailtxt.content != null)
            {
                // Lines are wrapped to 55 characters for columns 6–60; in phase 84, blocks with a
                // non-zero tekz are left out, in every other phase all blocks are written.
                List<SplitText.TextInhalt> txt = TextMitLueckenToList(langtext.completetext.detailtxt.content, 55);
                if (txt != null)
                    foreach (SplitText.TextInhalt ti in txt)
                        if (ti.zeilen != null)
                            foreach (String zeile in ti.zeilen)
                                if (gaeb.award.dp != DP.D84 || (ti.tekz == null || ti.tekz == 0))
                                {
                                    Feld(FeldBez.KNR, 3, 4, doKNR, ti.knr, false);
                                    Feld(FeldBez.TEKZ, 5, 5, doTEKZ, ti.tekz, false);
                                    Feld(FeldBez.LANGTEXT, 6, 60, doString, zeile);
                                    WriteZeile(26);
                                }
            }
        }

        /**
		 * ZA27 - LVS - Mengenkürzung
		 * 
		 * @param qts
		 */
        private void ZA27(QtySplit qts)
        {
            if (TestZeile(27))
            {
                // The partial quantity is required; its sign column is 32.
                FeldNum(FeldBez.TEILMENG, 33, 43, 32, 3, qts.qty);
                if (qts.d90 != null)
                {
                    Feld(FeldBez.KOSTENNR, 3, 11, doString, qts.d90.kostennr, false);
                    Feld(FeldBez.LOKALIT, 12, 31, doString, qts.d90.lokalit, false);
                    Feld(FeldBez.LOKALNR, 44, 55, doString, qts.d90.lokalnr, false);
                    Feld(FeldBez.DATUM, 56, 64, doDatum, qts.d90.datum, false);
                    Feld(FeldBez.LB, 64, 66, doString, qts.d90.lb, false);
                }

                WriteZeile(27);
            }
        }

        /**
		 * ZA28 - LVS - wiederverwendeter Ausschreibungstext
		 * 
		 * @param pos
		 * @return
		 */
        private Boolean ZA28(Item pos)
        {
            Boolean kurzText = false;
            // Record 28 applies only to items whose description repeats another text.
            if (pos.refdescr != null && pos.refdescr == RefDescr.Rep)
                if (TestZeile(28))
                {
                    String sKurzAnsprache = null;
                    // With KurzAnspracheInKurztext set, the first line of the short text moves
                    // into KURZAN and kurzText becomes true, even if no short text was found.
                    if (V90Base.KurzAnspracheInKurztext)
                    {
                        List<SplitText.TextInhalt> l = null;
                        if (pos.description != null && pos.description.completetext != null && pos.description.completetext.outlinetext != null &&
                            pos.description.completetext.outlinetext.outltxt != null &&
                            pos.description.completetext.outlinetext.outltxt.content != null)
                            l = TextMitLueckenToList(pos.description.completetext.outlinetext.outltxt.content, 70);

                        if (l != null && l.Count > 0 && l[0].zeilen != null && l[0].zeilen.Count > 0)
                            sKurzAnsprache = l[0].zeilen[0];
                        kurzText = true;
                    }

                    Feld(FeldBez.KURZAN, 3, 57, doString, sKurzAnsprache, false);
                    // The referenced number is stripped like an item number; the performance
                    // number is padded to four digits.
                    Feld(FeldBez.OZ, 58, 66, doBezugOZ, pos.refrno, false);
                    Feld(FeldBez.AUSNR, 67, 70, doBezugAusf, pos.refperfno, false);
                    WriteZeile(28);
                }

            return kurzText;
        }

        /**
		 * ZA30 - LVS - zusätzliche Angaben bei Vergaben nach der VOB/A
		 * 
		 * @param pos
		 */
        private void ZA30(Item pos)
        {
            // Record 30 is written only when the bill declares a number of unit-price components;
            // the first two components are required.
            if (TestZeile(30))
                if (gaeb.award.boq.boqinfo != null && gaeb.award.boq.boqinfo.noupcomps != null)
                {
                    // Time has four decimals and the components two; no sign columns, so negatives
                    // are reported.
                    FeldNum(FeldBez.ZEITANS, 3, 12, 0, 4, pos.timequ, false);
                    FeldNum(FeldBez.EPANTEL1, 13, 22, 0, 2, pos.upcomp1);
                    FeldNum(FeldBez.EPANTEL2, 23, 32, 0, 2, pos.upcomp2);
                    FeldNum(FeldBez.EPANTEL3, 33, 42, 0, 2, pos.upcomp3, false);
                    FeldNum(FeldBez.EPANTEL4, 43, 52, 0, 2, pos.upcomp4, false);
                    WriteZeile(30);
                }
        }

        /**
		 * ZA31 - LVS - Gliederung nach Bereichen
		 * 
		 * @param lvg
		 */
        private void ZA31(BoQCtgy lvg)
        {
            if (TestZeile(31))
            {
                Feld(FeldBez.OZ, 3, 11, doOZ, lvg.rnopart);
                WriteZeile(31);
            }
        }

        /// <summary>
        /// Derives the values shared by the total records; every output is null when totals is
        /// null.
        /// </summary>
        private static void HoleSumme(Totals totals, out Decimal? summe, out Decimal? aufabfak, out Decimal? aufabdm,
                                      out Decimal? pausch, out Decimal? ust, out Decimal? gesamt)
        {
            summe = null;
            aufabfak = null;
            aufabdm = null;
            pausch = null;
            ust = null;
            gesamt = null;

            if (totals != null)
            {
                summe = totals.total;
                // A discount percentage becomes a factor: 5 gives -5/100 + 1 = 0.95, a surcharge
                // of -3 gives 1.03. With six decimals 0.95 becomes "0.950000", then "0950000",
                // which fits a seven-column field.
                aufabfak = totals.discountpcnt == null
                               ? null
                               : ((-totals.discountpcnt.Value) / 100 + 1.0M);
                // The discount amount is negated, e.g. 100 becomes -100, which the sign column
                // then marks.
                aufabdm = totals.discountamt == null ? null : (-totals.discountamt.Value);
                pausch = totals.totallsum;
                ust = totals.vat;
                gesamt = totals.totalgross;
            }
        }

        private static void HoleSkonto(Totals totals, out Decimal? skonto, out Decimal? zafrist)
        {
            skonto = null;
            zafrist = null;

            if (totals != null)
            {
                skonto = totals.skonto;
                // A null payment term stays null; otherwise its value is copied.
                zafrist = totals.zahlungsfrist == null ? null : totals.zahlungsfrist.Value;
            }
        }

        /**
		 * ZA32 - LVS - Summen eines Bereichs
		 * 
		 * @param lvg
		 */
        private void ZA32(BoQCtgy lvg)
        {
            // Category totals are written only when the category has totals.
            if (TestZeile(32))
                if (lvg.totals != null)
                {
                    Feld(FeldBez.OZ, 3, 11, doOZ, lvg.rnopart);

                    Decimal? summe, aufabfak, aufabdm, pausch, ust, gesamt;
                    HoleSumme(lvg.totals, out summe, out aufabfak, out aufabdm, out pausch, out ust, out gesamt);

                    FeldNum(FeldBez.SUMME, 13, 24, 12, 2, lvg.totals.total, false);

                    // The factor and negated amount are derived here with the same rule as in
                    // HoleSumme.
                    FeldNum(FeldBez.AUFABFAK, 25, 31, 0, 6, lvg.totals.discountpcnt == null ? null : ((-lvg.totals.discountpcnt.Value) / 100 + 1.0M), false);
                    FeldNum(FeldBez.AUFABDM, 33, 44, 32, 2, lvg.totals.discountamt == null ? null : (-lvg.totals.discountamt.Value), false);

                    FeldNum(FeldBez.PAUSCH, 46, 57, 45, 2, lvg.totals.totallsum, false);
                    WriteZeile(32);
                }
        }

        /**
		 * ZA33 - LVS - Summen eines Bereichs Deckblatt
		 */
        private void ZA33(BoQCtgy lvg)
        {
            if (TestZeile(33))
            {
                Decimal? summe, aufabfak, aufabdm, pausch, ust, gesamt;
                HoleSumme(lvg.totals, out summe, out aufabfak, out aufabdm, out pausch, out ust, out gesamt);
                Decimal? skonto;
                Decimal? zafrist;
                HoleSkonto(lvg.totals, out skonto, out zafrist);

                // Lot number in columns 3–4, then lot sum and gross total, which are both
                // required.
                Feld(FeldBez.LOSNR, 3, 4, doLosNr, lvg.rnopart);

                FeldNum(FeldBez.LOSSUMME, 5, 16, 0, 2, summe);
                FeldNum(FeldBez.AUFABFAK, 17, 23, 0, 6, aufabfak, false);
                FeldNum(FeldBez.UST, 24, 27, 0, 2, ust, false);
                FeldNum(FeldBez.ANGLOS, 28, 39, 0, 2, gesamt);
                FeldNum(FeldBez.AUFABDM, 41, 52, 40, 2, aufabdm, false);
                FeldNum(FeldBez.PAUSCH, 54, 65, 53, 2, pausch, false);
                FeldNum(FeldBez.SKONTO, 66, 69, 0, 2, skonto, false);
                FeldNum(FeldBez.ZAFRIST, 70, 71, 0, 0, zafrist, false);

                WriteZeile(33);
            }
        }

        /**
		 * ZA34 - LVS - Summen einer Losgruppe
		 */
        private void ZA34(LotGrp lg)
        {
            if (TestZeile(34))
            {
                Decimal? summe, aufabfak, aufabdm, pausch, ust, gesamt;
                HoleSumme(lg.totals, out summe, out aufabfak, out aufabdm, out pausch, out ust, out gesamt);
                Decimal? skonto;
                Decimal? zafrist;
                HoleSkonto(lg.totals, out skonto, out zafrist);

                // A lot group uses the same column layout as the lot totals in ZA33.
                Feld(FeldBez.LOSGRNR, 3, 4, doLosGrNr, lg.lotgrno);

                FeldNum(FeldBez.LOSGRSUM, 5, 16, 0, 2, summe);
                FeldNum(FeldBez.AUFABFAK, 17, 23, 0, 6, aufabfak, false);
                FeldNum(FeldBez.UST, 24, 27, 0, 2, ust, false);
                FeldNum(FeldBez.ANGGRLOS, 28, 39, 0, 2, gesamt);
                FeldNum(FeldBez.AUFABDM, 41, 52, 40, 2, aufabdm, false);
                FeldNum(FeldBez.PAUSCH, 54, 65, 53, 2, pausch, false);
                FeldNum(FeldBez.SKONTO, 66, 69, 0, 2, skonto, false);
                FeldNum(FeldBez.ZAFRIST, 70, 71, 0, 0, zafrist, false);

                WriteZeile(34);
            }
        }

        /**
		 * ZA35 - LVS - Angabe der in die Gruppe genommenen Lose
		 */
        private void ZA35(LotGrp lg)
        {
            if (TestZeile(35))
                if (lg.listReflotno != null)
                    for (int l = 0; l < lg.listReflotno.Count; l += 35)
                    {
                        // Up to 35 lot numbers fit in one record; lot i takes columns 5+2i to
                        // 6+2i, so the 35th ends in column 74. Example: 40 lots give two records,
                        // 35 and 5, each repeating the group number.
                        Feld(FeldBez.LOSGRNR, 3, 4, doLosGrNr, lg.lotgrno);
                        for (int i = 0; i < 35 && l + i < lg.listReflotno.Count; i++)
                        {
                            String sLos = lg.listReflotno[l + i].idref;
                            Feld(FeldBez.LOSNR, 5 + i * 2, 5 + i * 2 + 1, doLosNr, sLos);
                        }

                        WriteZeile(35);
                    }
        }

        /**
		 * ZA41 - LVS - Art/Ort der Ausführung
		 * 
		 * @param ausf
		 */
        private void ZA41(PerfDescr ausf)
        {
            if (TestZeile(41))
            {
                // The performance number is written as four digits in columns 3–6, and its label
                // in 7–61.
                Feld(FeldBez.AUSNR, 3, 6, doAUSNR, ausf.perfno);
                Feld(FeldBez.AUSBEZ, 7, 61, doString, ausf.perflbl);
                WriteZeile(41);
            }
        }

        /**
		 * ZA42 - LVS - Art/Ort der Ausführung
		 * 
		 * @param description
		 */
        private void ZA42(Description description)
        {
            if (TestZeile(42))
            {
                // Flags and standard-text number take columns 3–23, the same layout as in ZA20.
                doDescription(3, 4, 5, 6, description);
                // The record is only written when record type 42 is allowed in the data phase.
                WriteZeile(42);
            }
        }

        /********** Zeilenarten, die in V90-Base noch keinen ZA 'Verwendung' haben ***********/

        /**
		 * ZA45 - LVS - Zusatzvereinbarung im Angebot
		 */
        private void ZA45()
        {
            TestZeile(45);
        }

        /**
		 * ZA46 - LVS - Angebot
		 */
        private void ZA46()
        {
            TestZeile(46);
        }

        /**
		 * ZA47 - LVS - Gesamtangebot (Zusatz)
		 */
        private void ZA47()
        {
            TestZeile(47);
        }

        /**
		 * ZA79 - LVS - StLB-Bau-Position
		 * 
		 * @param st
		 */
        private void ZA79(STLBBau st)
        {
            // Record 79 is written only when both the catalog and its id list exist; the first
            // record carries the catalog version, then one record per id.
            if (TestZeile(79))
                if (st.stlbbauctlg != null && st.listStlbbauid != null)
                {
                    /* uebergeordneter Datensatz (AP ... ) */
                    Feld(FeldBez.STLPAR, 3, 12, doString, st.stlbbauctlg.ctlgname);
                    // The value joins labelled parts: year, month padded to two digits, work
                    // category and group, each after its tag.
                    String wert = "VJ " + st.stlbbauctlg.versdate.dt.Year.ToString() + " VM " +
                                  st.stlbbauctlg.versdate.dt.Month.ToString("00") + " LB " + st.stlbbauctlg.wctg +
                                  " TLG " + st.stlbbauctlg.group;
                    Feld(FeldBez.STLWERT, 13, 74, doString, wert);
                    WriteZeile(79);

                    /* untergeordnete Datensaetze (BM ... ) */

                    foreach (STLBBauID e in st.listStlbbauid)
                    {
                        Feld(FeldBez.STLPAR, 3, 12, doString, st.stlbbauctlg.ctlgname);
                        // Each id record repeats the catalog name and lists its three identifiers
                        // after their tags.
                        wert = "BM " + e.artchrident + " BMI " + e.artchidx + " AP " + e.chvident;
                        Feld(FeldBez.STLWERT, 13, 74, doString, wert);
                        WriteZeile(79);
                    }
                }
        }

        private void ZA99()
        {
            Decimal? summe, aufabfak, aufabdm, pausch, ust, gesamt;
            HoleSumme(gaeb.award.boq.boqinfo.totals, out summe, out aufabfak, out aufabdm, out pausch, out ust,
                      out gesamt);
            Decimal? skonto;
            Decimal? zafrist;
            HoleSkonto(gaeb.award.boq.boqinfo.totals, out skonto, out zafrist);

            // Totals of the whole bill come from boqinfo.totals; all fields are optional here.
            FeldNum(FeldBez.LVSUMME, 3, 14, 0, 2, summe, false);
            FeldNum(FeldBez.AUFABFAK, 15, 21, 0, 6, aufabfak, false);
            FeldNum(FeldBez.UST, 22, 25, 0, 2, ust, false);
            FeldNum(FeldBez.AUFABDM, 39, 50, 38, 2, aufabdm, false);
            FeldNum(FeldBez.PAUSCH, 52, 63, 51, 2, pausch, false);
            FeldNum(FeldBez.SKONTO, 64, 67, 0, 2, skonto, false);
            FeldNum(FeldBez.ZAFRIST, 68, 69, 0, 0, zafrist, false);

            // Item count in five digits; counts above 99999 produce six characters and a
            // truncation warning.
            int? n = anz_positionen;
            Feld(FeldBez.ANZTEIL, 70, 74, doANZTEIL, n);
            WriteZeile(99);
        }

        /**************** Umwandlungsfunktionen ***********************/
        private String doString(String s)
        {
            return s;
        }

        private String doKennzeichen(Boolean? b)
        {
            // Unset flags produce a space, so the column stays blank; set ones give "X".
            if (b == null || b == false)
                return " ";
            return "X";
        }

        private String doDatum(Date d)
        {
            // Day, month and year modulo 100 as two digits each, separated by dots, give eight
            // characters for the date fields.
            return String.Format("{0:D2}.{1:D2}.{2:D2}", d.dt.Day, d.dt.Month, d.dt.Year % 100);
        }

        private String doZeit(Time t)
        {
            // Hour and minute as two digits each give five characters, matching columns 59–63.
            return String.Format("{0:D2}:{1:D2}", t.dt.Hour, t.dt.Minute);
        }

        private String doDP(DP dp)
        {
            // Phases 81 to 86 map to their two-digit code; any other value returns null, leaves
            // the field blank and is reported.
            String s = dp switch
                       {
                           DP.D81 => "81",
                           DP.D82 => "82",
                           DP.D83 => "83",
                           DP.D84 => "84",
                           DP.D85 => "85",
                           DP.D86 => "86",

                           _ => null
                       };

            if (s == null)
                Error(ErrorType.Error, "DP ungültig [{0}]", dp);
            return s;
        }

        private String doKURZLANG(OutlCompl? oc)
        {
            String s = null;
            // A null setting writes nothing; AllTxt gives "L", OutTxt "K", and any other value
            // such as DetailTxt is reported and written as "L".
            if (oc.HasValue)
                switch (oc)
                {
                    case OutlCompl.AllTxt:
                        s = "L";
                        break;
                    case OutlCompl.OutTxt:
                        s = "K";
                        break;
                    default:
                        Error(ErrorType.Warning, "KURZLANG ungültig [{0}]", oc);
                        s = "L";
                        break;
                }

            return s;
        }

        private String doVERSDTA(YearMonth d)
        {
            // Years are taken as offset from 1900, modulo 100; an offset of 85 returns null, so
            // the field stays blank.
            int i = (d.dt.Year - 1900) % 100;
            if (i == 85)
                return null;
            return i.ToString();
        }

        /**
		 * Erstellt die OZ-Maske sowie die Los-kz-Variable
		 * 
		 * @return
		 */
        private void ErstelleOZMASKE(out String ozmaske, out Boolean? loskz)
        {
            // temporär has_lose bool verwenden, weil compiler fehler
            bool temp_lose;
            // hatLose starts false, so a breakdown without a lot level means no lot handling.
            loskz = hatLose = temp_lose = false;
            ozmaske = null;
            int l = gaeb.award.boq.boqinfo.boqbkdn.Count;
            // Each bill level adds its own digit, '1' for the first level, '2' for the second,
            // repeated by its length.
            char n = '1';
            for (int i = 0; i < l; i++)
            {
                BoQBkdn b = gaeb.award.boq.boqinfo.boqbkdn[i];

                switch (b.type)
                {
                    // A lot level only sets the flags and adds nothing to the mask.
                    case BoQBkdnType.Lot:
                        loskz = hatLose = temp_lose = true;
                        break;
                    case BoQBkdnType.BoQLevel:
                        ozmaske += new String(n, (int)b.length.Value);
                        n++;
                        break;
                    // Items add 'P' and the index adds 'I', each repeated by its length. Example:
                    // levels 2 and 2, item 4 and index 1 give "1122PPPPI".
                    case BoQBkdnType.Item:
                        ozmaske += new String('P', (int)b.length.Value);
                        break;
                    case BoQBkdnType.Index:
                        ozmaske += new String('I', (int)b.length.Value);
                        break;
                }
            }
            // temporär has_lose bool verwenden, weil compiler fehler
            hatLose = temp_lose;

            // More than nine characters is reported; the mask is still written, and Feld cuts it
            // to nine columns.
            if (ozmaske.Length > 9)
                Error(ErrorType.Error, "Gliederung kann nur neun Zeichen enthalten {0}!", ozmaske.Length);

            // Shorter masks are filled with '0' up to nine characters, e.g. "11PPPP" becomes
            // "11PPPP000".
            ozmaske = ozmaske.PadRight(9, '0');
        }

        private String GetGliederungBezeichnung()
        {
            // The breakdown label is chosen by the current nesting level; a level beyond the
            // breakdown gives null and a blank keyword.
            if (level < gaeb.award.boq.boqinfo.boqbkdn.Count)
                return gaeb.award.boq.boqinfo.boqbkdn[level].lblboqbkdn;
            return null;
        }

        private String doANZEP(UInt32? n)
        {
            // Only two, three or four components are valid; any other count is reported and left
            // blank.
            if (2 <= n && n <= 4)
                return n.ToString();

            Error(ErrorType.Warning, "ANZEP ungültig {0}!", n);
            return null;
        }

        private String doBEZEPAN(LblUPComp lbl)
        {
            if (lbl == null)
                return null;
            return lbl.name;
        }

        private String doOZ(String oz)
        {
            if (oz != null)
            {
                // With lots, the first two characters are the lot number and are dropped. Example:
                // "01020010" becomes "020010".
                if (hatLose && oz.Length > 2)
                    // Im Zweifel sind das die Bereiche des Loses
                    oz = oz.Remove(0, 2);

                // Numbers still longer than nine characters are reported and later cut by SetFeld.
                if (oz.Length > 9)
                    Error(ErrorType.Error, "Ordnungszahl {0} zu lang!", oz);
            }

            return oz;
        }

        private String doLosNr(String oz)
        {
            // Lot numbers have two columns; longer ones are reported and cut.
            if (oz != null)
                if (oz.Length > 2)
                    Error(ErrorType.Error, "Losnummer {0} zu lang!", oz);

            return oz;
        }

        private String doLosGrNr(String oz)
        {
            if (oz != null)
                if (oz.Length > 2)
                    Error(ErrorType.Error, "Losgruppennummer {0} zu lang!", oz);

            return oz;
        }

        private String doBezugOZ(RefItem ri)
        {
            String s = null;
            // References are stripped of the lot prefix exactly like item numbers in doOZ.
            if (ri != null && ri.idref != null)
            {
                s = ri.idref;
                if (s.Length > 2 && hatLose)
                    // Im Zweifel sind das die Bereiche des Loses
                    s = s.Remove(0, 2);

                if (s.Length > 9)
                    Error(ErrorType.Error, "Referenz-Ordnungszahl {0} zu lang!", s);
            }

            return s;
        }

        private String doBezugAusf(RefItem ri)
        {
            string? s = null;
            if (ri != null)
            {
                // The performance reference is left-padded with zeros, e.g. "12" becomes "0012".
                s = ri.idref;
                if (s != null)
                    s = s.PadLeft(4, '0');
            }

            return s;
        }

        private String doZZV_1(UInt32? groupno)
        {
            if (groupno == null)
                return null;
            // The group number is written with three digits, e.g. 5 becomes "005".
            return groupno.Value.ToString("000");
        }

        private String doZZV_2(UInt32? serno)
        {
            // A serial number of 0 or null leaves the column blank.
            if (serno == null || serno == 0)
                return null;
            return serno.Value.ToString("0");
        }

        private String doLVGRART(BoQCtgy lvg)
        {
            // Missing group or serial number gives "N", serial 0 "G", anything else "A", the same
            // rule as in GetPosArt.
            if (lvg.alnbgroupno == null || lvg.alnbserno == null)
                return "N";
            else if (lvg.alnbserno == 0)
                return "G";
            else
                return "A";
        }

        private String doSTLNR(String stlnr)
        {
            // An invalid number is reported but still returned and written.
            if (!Util.TestStlNr(stlnr))
                Error(ErrorType.Error, "StLNo Ungültig {0}!", stlnr);
            return stlnr;
        }

        private String doKNR(int? n)
        {
            if (n != null)
            {
                // Text block numbers 1 to 99 are written as two digits; out-of-range numbers are
                // reported and left blank.
                if (1 <= n && n <= 99)
                    return n.Value.ToString("00");

                Error(ErrorType.Error, "KNR ungültig {0}!", n);
            }

            return null;
        }

        private String doTEKZ(AttKind? a)
        {
            // Default attribution gives "B", owner attribution "A"; other kinds leave the column
            // blank.
            if (a != null)
                switch (a)
                {
                    case AttKind.Default:
                        return "B";
                    case AttKind.Owner:
                        return "A";
                }

            return null;
        }

        /**
		 * Behandelt die StLNo, Langtext A und Langtext B und schreibt sie in den
		 * richtigen Feldern heraus
		 * 
		 * @param spTA
		 * @param spTB
		 * @param spTEXTSYS
		 * @param spSTLNR
		 * @param description
		 * @return
		 */
        private Boolean doDescription(int spTA, int spTB, int spTEXTSYS, int spSTLNR, Description description)
        {
            // Columns are passed in because the flags and number sit at different places in
            // records 20, 21, 24 and 42; the result is true for any non-null description, even an
            // empty one.
            if (description != null)
            {
                String b = null, c = null, sys = null;
                String stlno = null;

                if (description.stlno != null)
                {
                    // StLB sets system code "1"; StLK leaves the code blank but its number is
                    // still written; other types are reported.
                    switch (description.stlno.type)
                    {
                        case StLNo.Type.StLB:
                            sys = "1";
                            break;
                        case StLNo.Type.StLK:
                            break;
                        default:
                            Error(ErrorType.Error, "Ungültiger Type bei StLNo {0}!", description.stlno.type);
                            break;
                    }

                    stlno = description.stlno.no;
                }

                if (description.completetext != null)
                {
                    if (description.completetext.compltsa == true)
                        b = "X";

                    if (description.completetext.compltsb == true)
                        c = "X";
                }

                Feld(FeldBez.TA, spTA, spTA, doString, b, false);
                Feld(FeldBez.TB, spTB, spTB, doString, c, false);
                Feld(FeldBez.TEXTSYST, spTEXTSYS, spTEXTSYS, doString, sys, false);
                // The standard-text number takes 17 columns from spSTLNR on, e.g. 45 to 61 in
                // ZA21.
                Feld(FeldBez.STLNR, spSTLNR, spSTLNR + 16, doSTLNR, stlno, false);
                return true;
            }

            return false;
        }

        private String doPOSSTAT(Boolean? b)
        {
            // Not-applicable items get "R"; all others leave the column blank.
            if (b == null || b == false)
                return null;
            return "R";
        }

        private String doNACHTRKZ(UInt32? n)
        {
            if (n != null)
            {
                // The supplement number is written as three digits; the type is unsigned, so only
                // values above 999 are reported.
                if (0 <= n && n <= 999)
                    return n.Value.ToString("000");

                Error(ErrorType.Warning, "NACHTRKZ ungültig {0}!", n);
            }

            return null;
        }

        private String doAUSNR(UInt32? n)
        {
            if (n != null)
            {
                // Execution numbers 1 to 9999 are written as four digits; 0 or larger values are
                // reported and left blank.
                if (1 <= n && n <= 9999)
                    return n.Value.ToString("0000");

                Error(ErrorType.Warning, "AUSNR ungültig {0}!", n);
            }

            return null;
        }

        private String doUB(uint? n)
        {
            if (n != null)
            {
                // Subdescription numbers 1 to 99 are written as two digits; others are reported
                // and left blank.
                if (1 <= n && n <= 99)
                    return n.Value.ToString("00");

                Error(ErrorType.Error, "UB ungültig {0}!", n);
            }

            return null;
        }

        private String doANZTEIL(int? n)
        {
            // The count is written as five digits, e.g. 42 becomes "00042".
            if (n == null)
                return null;
            return n.Value.ToString("00000");
        }

        /// <summary>
        /// Conversion used by Feld: it turns a value into the text for its field, or null to write
        /// nothing.
        /// </summary>
        private delegate String refFunc<TYPE>(TYPE t);
    }
}
