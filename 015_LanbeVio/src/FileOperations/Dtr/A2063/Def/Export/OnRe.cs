/*
 * Writes an A2063 document rooted at the onre element through the inherited Writer, changing
 * element order and optional content by Schemaversion. DoRechnung is the entry point: it opens the
 * document and root element, writes metadata and header, then dispatches on re.art to one Do…
 * method that writes the invoice header, the quantity sheets (mengenberechnung) and the amounts
 * body. The body goes down through hg, og, lg and ulg lists to positions, and most list levels
 * write their element even when empty. The field pos_mengenberechnung carries converted lines from
 * DoP_Zeilen into onre_positionsteilergebnis_type for older schemas, so DoP_Zeilen must set it
 * before that call.
 */
using static LanbeVio.FileOperations.Dtr.A2063.Def.AMBLA2063;
using LanbeVio.AvaText.Tree;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using System;
using System.Collections.Generic;
using static LanbeVio.FileOperations.Dtr.A2063.Def.Export.OnRe;
using static TestSchutzNet.LicenseType;
using Error = LanbeVio.DataTypes.Error;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Export
{
	/// <summary>
	/// Uses Writer, Schemaversion, LvType, MitPreisanteilen and the shared type writers (uuid_type,
	/// lz_type, mebe_… and the others) from its base classes.
	/// </summary>
	public class OnRe : OnTypDef
	{
		/// <summary>
		/// Every method below reads both values; Schemaversion decides element order and which
		/// optional parts are written.
		/// </summary>
		public OnRe(A2063Writer wrt, Schema.Version sversion)
		{
			Writer = wrt;
			Schemaversion = sversion;
		}

		protected void onre_abrechnungsid_type(A2063 tag, Guid id)
		{
			uuid_type(tag, id);
		}

		/// <summary>
		/// Only Ergaenzt and Gestrichen produce an element; any other value, None included, writes
		/// nothing.
		/// </summary>
		protected void onre_korrekturart_type(A2063 tag, KorrekturartA2063 ka)
		{
			switch (ka)
			{
				case KorrekturartA2063.Ergaenzt:
					Writer.XsString(tag, "Ergänzt");
					break;
				case KorrekturartA2063.Gestrichen:
					Writer.XsString(tag, "Gestrichen");
					break;
			}
		}

		/// <summary>
		/// Writes nothing before schema E20210301. From that version on the id is always written,
		/// and the correction kind only when it is not None. Callers place this between
		/// BeginElementAttribs and EndAttribs, so it must stay inside that section.
		/// </summary>
		protected void onre_korrekturinfo_group(Guid abrechnungsid, KorrekturartA2063 korrekturart)
		{
			if (Schemaversion>=Schema.Version.E20210301)
			{
				onre_abrechnungsid_type(A2063.abrechnungsid, abrechnungsid);
				if (korrekturart!=KorrekturartA2063.None)
				{
					onre_korrekturart_type(A2063.korrekturart, korrekturart);
				}
			}
		}

		private void ReportKorrekturFehler(char zeile)
		{
			Writer.Ae.OnError("Mengenberechnung", Error.ErrorType.Error, "Ungültige Kombination Korrektur/Ergebniskorrektur {0}-Zeile", zeile);
		}

		/// <summary>
		/// Writes a sheet's auxiliary lines as zeile elements; onre_mengenberechnung_group calls it
		/// only for schema E20210301. A null list writes nothing, while an empty list writes an
		/// empty tag element. Only k and h lines are accepted: any other kind is reported as an
		/// error and leaves a zeile element holding just its correction info.
		/// </summary>
		protected void onre_hilfsberechnungen_type(A2063 tag, List<Zeile> listZ)
		{
			if (listZ!=null)
			{
				Writer.BeginElement(tag);
				foreach (Zeile zeile in listZ)
				{
					Writer.BeginElementAttribs(A2063.zeile);
					onre_korrekturinfo_group(zeile.abrechnungsid, zeile.korrekturart);
					Writer.EndAttribs(false);
					switch (zeile.type)
					{
						case Zeile.Type.k:
							DoZeile_k((Zeile_k)zeile);
							break;
						case Zeile.Type.h:
							DoZeile_h((Zeile_h)zeile);
							break;
						default:
							Writer.Ae.OnError("Hilfsberechnung", Error.ErrorType.Error, "Ungültige Zeilenart {0}", zeile.type);
							break;
					}
					Writer.EndElement(A2063.zeile);
				}
				Writer.EndElement(tag);
			}
		}

		/// <summary>
		/// The comment is always written; the corrected comment follows only when present.
		/// </summary>
		private void DoZeile_k(Zeile_k zeile)
		{
			mebe_kommentar_type(A2063.k, zeile.k.Comment);
			if (zeile.k_korrigiert != null)
			{
				mebe_kommentar_type(A2063.k_korrigiert, zeile.k_korrigiert.Comment);
			}
		}

		/// <summary>
		/// Writes the base result, then at most one correction. A correction is written only when
		/// exactly one of a_korrigiert and a_ergebniskorrigiert is set. With neither set, only a is
		/// written. With both set, the error is reported and neither correction is written.
		/// </summary>
		private void DoZeile_a(Zeile_a zeile)
		{
			mebe_formelergebnis_type(A2063.a, zeile.a);
			if ((zeile.a_korrigiert == null && zeile.a_ergebniskorrigiert == null) || (zeile.a_korrigiert != null && zeile.a_ergebniskorrigiert != null))
			{
				if ((zeile.a_korrigiert != null && zeile.a_ergebniskorrigiert != null))
				{
					ReportKorrekturFehler('a');
				}
			}
			else
			{
				if (zeile.a_korrigiert != null)
				{
					mebe_formelergebnis_type(A2063.a_korrigiert, zeile.a_korrigiert);
				}
				else 
				{
					berechnetemenge_type(A2063.a_ergebniskorrigiert, zeile.a_ergebniskorrigiert);
				}
			}
		}

		/// <summary>
		/// Same rule as DoZeile_a, but t and t_korrigiert are partial results written with
		/// mebe_teilergebnis_type.
		/// </summary>
		private void DoZeile_t(Zeile_t zeile)
		{
			mebe_teilergebnis_type(A2063.t, zeile.t);
			if ((zeile.t_korrigiert == null && zeile.t_ergebniskorrigiert == null) || (zeile.t_korrigiert != null && zeile.t_ergebniskorrigiert != null))
			{
				if ((zeile.t_korrigiert != null && zeile.t_ergebniskorrigiert != null))
				{
					ReportKorrekturFehler('t');
				}
			}
			else
			{
				if (zeile.t_korrigiert != null)
				{
					mebe_teilergebnis_type(A2063.t_korrigiert, zeile.t_korrigiert);
				}
				else
				{
					berechnetemenge_type(A2063.t_ergebniskorrigiert, zeile.t_ergebniskorrigiert);
				}
			}
		}

		/// <summary>
		/// Same rule as DoZeile_a; h and h_korrigiert are formula results like a.
		/// </summary>
		private void DoZeile_h(Zeile_h zeile)
		{
			mebe_formelergebnis_type(A2063.h, zeile.h);
			if ((zeile.h_korrigiert == null && zeile.h_ergebniskorrigiert == null) || (zeile.h_korrigiert != null && zeile.h_ergebniskorrigiert != null))
			{
				if ((zeile.h_korrigiert != null && zeile.h_ergebniskorrigiert != null))
				{
					ReportKorrekturFehler('h');
				}
			}
			else
			{
				if (zeile.h_korrigiert != null)
				{
					mebe_formelergebnis_type(A2063.h_korrigiert, zeile.h_korrigiert);
				}
				else
				{
					berechnetemenge_type(A2063.h_ergebniskorrigiert, zeile.h_ergebniskorrigiert);
				}
			}
		}

		/// <summary>
		/// Element order depends on the schema. Before E20210301 a berechnung element comes first,
		/// filled from pos_mengenberechnung; then ergebnis, then the optional variable. From
		/// E20210301 on, variable comes before ergebnis and no berechnung is written here, because
		/// DoP_Zeilen writes it after the p_zeile results.
		/// </summary>
		protected void onre_positionsteilergebnis_type(A2063 tag, Positionsteilergebnis erg)
		{
			Writer.BeginElement(tag);
			lv_posnr_ref_type(A2063.posnr, erg.posnr);
			stichwort_group(erg.stichwort);
			einheit_type(A2063.eh, erg.einheit);
			lz_type(A2063.lz, erg.lz);
			akz_type(A2063.akz, erg.akz);
			if (Schemaversion<Schema.Version.E20210301)
			{
				Writer.BeginElement(A2063.berechnung);
				if (pos_mengenberechnung!=null)
				{
					mebe_mengenberechnung_type(pos_mengenberechnung);
				}
				else
				{
					// A null pos_mengenberechnung still needs a berechnung element, so a
					// calculation built from zero is written in its place.
					mebe_mengenberechnung_type(new MbA2063(decimal.Zero));
				}
				Writer.EndElement(A2063.berechnung);
				berechnetemenge_type(A2063.ergebnis, erg.ergebnis);
				if (!string.IsNullOrEmpty(erg.variable))
				{
					variablenbezeichner_type(A2063.variable, erg.variable);
				}
			}
			else
			{
				if (!string.IsNullOrEmpty(erg.variable))
				{
					variablenbezeichner_type(A2063.variable, erg.variable);
				}
				berechnetemenge_type(A2063.ergebnis, erg.ergebnis);
			}
			Writer.EndElement(tag);
		}

		/// <summary>
		/// Holds only the converted lines of the p_zeile being written; DoP_Zeilen overwrites it
		/// for each p_zeile.
		/// </summary>
		private MbA2063 pos_mengenberechnung = null;

		/// <summary>
		/// required forces the mengenberechnung element even for a null or empty list. The invoice
		/// writers pass true only before E20210301, and the quantity-only writer always passes
		/// true. With required false and no sheets, nothing is written.
		/// </summary>
		protected void onre_mengenberechnung_group(List<AMBLA2063> listAMBL, bool required, MbA2063Hilfsberechnung hbglob)
		{
			// In E20090601 the header's auxiliary calculation is written here, ahead of
			// mengenberechnung, rather than in the invoice header.
			if (Schemaversion == Schema.Version.E20090601 && hbglob!=null)
			{
				mebe_hilfsberechnungen_type(A2063.hilfsberechnungen, hbglob);
			}
			bool isempty = listAMBL == null || listAMBL.Count == 0;
			if (required || !isempty)
			{
				Writer.BeginElement(A2063.mengenberechnung);
				if (!isempty)
				{
					foreach (AMBLA2063 ambl in listAMBL)
					{
						Writer.BeginElementAttribs(A2063.ambl);
						amblnr_type(A2063.nr, ambl.nr);
						Writer.EndAttribs(false);
						amblbez_type(A2063.bezeichnung, ambl.bezeichnung);
						// Graphic tables are written for every schema newer than E20090601.
						if (Schemaversion > Schema.Version.E20090601 && ambl.grafiktabelle != null)
						{
							grafiktabelle_group(ambl.grafiktabelle);
						}
						// Only exactly E20210301 keeps the structured zeile list. Every other
						// version flattens it through KonvertiereHB, and a null list writes
						// nothing on that path.
						if (Schemaversion == Schema.Version.E20210301)
						{
							onre_hilfsberechnungen_type(A2063.hilfsberechnungen, ambl.hilfsberechnungen);
						}
						else
						{
							if (ambl.hilfsberechnungen!=null)
							{
								mebe_hilfsberechnungen_type(A2063.hilfsberechnungen, KonvertiereHB(ambl.hilfsberechnungen));
							}
						}
						DoP_Zeilen(ambl.p_zeilen);
						Writer.EndElement(A2063.ambl);
					}
				}
				Writer.EndElement(A2063.mengenberechnung);
			}
		}

		/// <summary>
		/// Collects the plain content of each line (k comment, a or h formula result, t partial
		/// result) into one calculation and drops corrected values and correction info. Lines of
		/// other kinds are skipped. A list with one k line and one a line gives two entries.
		/// Returns null for a null list or when the result IsEmpty.
		/// </summary>
		private static MbA2063Hilfsberechnung KonvertiereHB(List<Zeile> zeilen)
		{
			MbA2063Hilfsberechnung hb = new MbA2063Hilfsberechnung();
			if (zeilen != null)
			{
				foreach (Zeile zeile in zeilen)
				{
					switch (zeile.type)
					{
						case Zeile.Type.k:
							hb.Berechnung.Add(((Zeile_k)zeile).k);
							break;
						case Zeile.Type.a:
							hb.Berechnung.Add(((Zeile_a)zeile).a);
							break;
						case Zeile.Type.t:
							hb.Berechnung.Add(((Zeile_t)zeile).t);
							break;
						case Zeile.Type.h:
							hb.Berechnung.Add(((Zeile_h)zeile).h);
							break;
					}
				}
			}
			return hb.IsEmpty() ? null : hb;
		}

		/// <summary>
		/// From E20210301 each p_zeile gets its own element holding correction info, the p result,
		/// an optional correction and a berechnung with its lines. Older schemas have no p_zeile
		/// element: the lines are converted into pos_mengenberechnung first and then written inside
		/// the p element.
		/// </summary>
		private void DoP_Zeilen(List<P_Zeile> p_zeilen)
		{
			if (p_zeilen != null)
			{
				foreach (P_Zeile p_zeile in p_zeilen)
				{
					if (Schemaversion >= Schema.Version.E20210301)
					{
						// Cleared so that a value left from an older-schema p_zeile is not kept.
						pos_mengenberechnung = null;
						Writer.BeginElementAttribs(A2063.p_zeile);
						onre_korrekturinfo_group(p_zeile.abrechnungsid, p_zeile.korrekturart);
						Writer.EndAttribs(false);
						onre_positionsteilergebnis_type(A2063.p, p_zeile.p);
						// If both corrections are set, the error is reported and p_korrigiert is
						// still written; p_ergebniskorrigiert is written only when p_korrigiert is
						// null.
						if (p_zeile.p_korrigiert != null)
						{
							if (p_zeile.p_ergebniskorrigiert != null)
							{
								ReportKorrekturFehler('p');
							}
							onre_positionsteilergebnis_type(A2063.p_korrigiert, p_zeile.p_korrigiert);
						}
						else if (p_zeile.p_ergebniskorrigiert != null)
						{
							berechnetemenge_type(A2063.p_ergebniskorrigiert, p_zeile.p_ergebniskorrigiert);
						}
						Writer.BeginElement(A2063.berechnung);
						DoZeilen(p_zeile.zeilen);
						Writer.EndElement(A2063.berechnung);
						Writer.EndElement(A2063.p_zeile);
					}
					else
					{
						// Must come before onre_positionsteilergebnis_type, which reads this field
						// for its berechnung element.
						pos_mengenberechnung = KonvertiereHB(p_zeile.zeilen);
						onre_positionsteilergebnis_type(A2063.p, p_zeile.p);
					}
				}
			}
		}

		/// <summary>
		/// Unlike onre_hilfsberechnungen_type, this accepts all four line kinds; any other kind
		/// leaves a zeile element with only its correction info and reports no error.
		/// </summary>
		private void DoZeilen(List<Zeile> zeilen)
		{
			if (zeilen != null)
			{
				foreach (Zeile zeile in zeilen)
				{
					Writer.BeginElementAttribs(A2063.zeile);
					onre_korrekturinfo_group(zeile.abrechnungsid, zeile.korrekturart);
					Writer.EndAttribs(false);
					switch (zeile.type)
					{
						case Zeile.Type.k:
							DoZeile_k((Zeile_k)zeile);
							break;
						case Zeile.Type.a:
							DoZeile_a((Zeile_a)zeile);
							break;
						case Zeile.Type.t:
							DoZeile_t((Zeile_t)zeile);
							break;
						case Zeile.Type.h:
							DoZeile_h((Zeile_h)zeile);
							break;
					}
					Writer.EndElement(A2063.zeile);
				}
			}
		}

		/// <summary>
		/// The abgrenzung element is always written, empty when all three interval lists are null.
		/// Intervals come in a fixed order, each as von and bis: position ranges, then akz ranges,
		/// then lz ranges.
		/// </summary>
		protected void onre_tsr_abgrenzung_group(TeilschlussRechnungA2063 re)
		{
			Writer.BeginElement(A2063.abgrenzung);
			if (re.abgrenzungLvPos != null)
			{
				foreach (TeilschlussRechnungA2063.LvPosIntervall zeitraum in re.abgrenzungLvPos)
				{
					Writer.BeginElement(A2063.lvposition);
					lv_posnr_ref_type(A2063.von, zeitraum.von);
					lv_posnr_ref_type(A2063.bis, zeitraum.bis);
					Writer.EndElement(A2063.lvposition);
				}
			}
			if (re.abgrenzungAkz != null)
			{
				foreach (TeilschlussRechnungA2063.AkzIntervall zeitraum in re.abgrenzungAkz)
				{
					Writer.BeginElement(A2063.akz);
					akz_type(A2063.von, zeitraum.von);
					akz_type(A2063.bis, zeitraum.bis);
					Writer.EndElement(A2063.akz);
				}
			}
			if (re.abgrenzungLZ != null)
			{
				foreach (TeilschlussRechnungA2063.LeistungszeitraumIntervall zeitraum in re.abgrenzungLZ)
				{
					Writer.BeginElement(A2063.lz);
					lz_type(A2063.von, zeitraum.von);
					lz_type(A2063.bis, zeitraum.bis);
					Writer.EndElement(A2063.lz);
				}
			}
			Writer.EndElement(A2063.abgrenzung);
		}

		/// <summary>
		/// Unlike the list groups, a null or empty list writes no element at all. Each entry's lt
		/// and pp are written in the attribute section of rechnungsteilbetrag, followed by
		/// summe_exkl_pu and summe_inkl_pu.
		/// </summary>
		protected void onre_preisumrechnung_group(List<PreisUmrechnungA2063> list)
		{
			if (list != null && list.Count > 0)
			{
				Writer.BeginElement(A2063.preisumrechnung);
				foreach (PreisUmrechnungA2063 item in list)
				{
					Writer.BeginElementAttribs(A2063.rechnungsteilbetrag);
					leistungsteil_type(A2063.lt, item.lt);
					pp_type(A2063.pp, item.pp);
					Writer.EndAttribs(false);
					betragmitpreisanteilen_type(A2063.summe_exkl_pu, item.summe_exkl_pu);
					betragmitpreisanteilen_type(A2063.summe_inkl_pu, item.summe_inkl_pu);
					Writer.EndElement(A2063.rechnungsteilbetrag);
				}
				Writer.EndElement(A2063.preisumrechnung);
			}
		}

		/// <summary>
		/// positionsergebnis is always written, and is empty when there are no quantities. Each
		/// quantity is tagged with its lz and akz and written with 3 decimal places.
		/// </summary>
		protected void onre_pos_group(RechnungsPositionA2063 rpos)
		{
			lv_element_simple_type(A2063.pos_eigenschaften, rpos);
			Writer.BeginElement(A2063.positionsergebnis);
			if (rpos.mengen != null && rpos.mengen.Count > 0)
			{
				foreach (var menge in rpos.mengen)
				{
					Writer.BeginElementAttribs(A2063.menge);
					lz_type(A2063.lz, menge.lz);
					akz_type(A2063.akz, menge.akz);
					Writer.EndAttribs(false);
					Writer.Decimal(menge.menge.Value, 3);
					Writer.EndElement(A2063.menge);
				}
			}
			Writer.EndElement(A2063.positionsergebnis);
		}

		protected void onre_list_posfrei_group(PosFreiRechnungA2063 ri)
		{
			preiserstellungsverfahren_type(A2063.preiserstellungsverfahren, ri.pev);
			Writer.BeginElement(A2063.positionen);
			if (ri.listPos != null && ri.listPos.Count > 0)
			{
				foreach (var pos in ri.listPos)
				{
					Writer.BeginElementAttribs(A2063.position);
					posnrfrei_type(A2063.nr, pos.Nummer.GetFrei());
					Writer.EndAttribs(false);
					onre_pos_group(pos);
					Writer.EndElement(A2063.position);
				}
			}
			Writer.EndElement(A2063.positionen);
			onre_preisumrechnung_group(ri.preisumrechnung);
		}
		
		/// <summary>
		/// Groups positions by consecutive equal Gtnr: when Gtnr differs from the previous
		/// position's, the open grundtextnr is closed and a new one opened. For Gtnr values 01, 01,
		/// 02 this gives one grundtextnr for the first two positions and one for the third. Nothing
		/// is sorted here, so a Gtnr that comes back after a different one opens a second element.
		/// </summary>
		protected void onre_list_pos_group(List<RechnungsPositionA2063> listPos)
		{
			Writer.BeginElement(A2063.positionen);
			if (listPos != null && listPos.Count > 0)
			{
				string gtnr = null;
				int inx = 0;
				foreach (var pos in listPos)
				{
					if (pos.Nummer.Gtnr!=gtnr)
					{
						if (inx>0)
						{
							Writer.EndElement(A2063.grundtextnr);
						}
						Writer.BeginElementAttribs(A2063.grundtextnr);
						gtnr_type(A2063.nr, pos.Nummer.Gtnr);
						Writer.EndAttribs(false);
					}
					// A position of any other Typ writes nothing inside the grundtextnr but still
					// counts for grouping.
					switch (pos.Typ)
					{
						case PositionsTypA2063.TypPos:
							Writer.BeginElementAttribs(A2063.ungeteilteposition);
							mfv_optional_type(A2063.mfv, pos.Nummer.Mfv);
							Writer.EndAttribs(false);
							onre_pos_group(pos);
							Writer.EndElement(A2063.ungeteilteposition);
							break;
						case PositionsTypA2063.TypFpos:
							Writer.BeginElementAttribs(A2063.folgeposition);
							ftnr_type(A2063.ftnr, pos.Nummer.Ftnr);
							mfv_optional_type(A2063.mfv, pos.Nummer.Mfv);
							Writer.EndAttribs(false);
							onre_pos_group(pos);
							Writer.EndElement(A2063.folgeposition);
							break;
					}
					gtnr = pos.Nummer.Gtnr;
					++inx;
				}
				// Closes the last open grundtextnr; inx is above zero whenever the list had
				// entries.
				if (inx>0)
				{
					Writer.EndElement(A2063.grundtextnr);
				}
			}
			Writer.EndElement(A2063.positionen);
		}

		protected void onre_list_ulg_group(List<RechnungsUlgA2063> listUlg)
		{
			Writer.BeginElement(A2063.ulg_liste);
			if (listUlg != null && listUlg.Count > 0)
			{
				foreach (var ulg in listUlg)
				{
					Writer.BeginElementAttribs(A2063.ulg);
					ulgnr_type(A2063.nr, ulg.Nummer.Ulg);
					Writer.EndAttribs(false);
					lv_element_simple_type(A2063.ulg_eigenschaften, ulg);
					onre_list_pos_group(ulg.listPos);
					onre_preisumrechnung_group(ulg.preisumrechnung);
					gruppensumme_type(A2063.ulg_summe, ulg.summe);
					Writer.EndElement(A2063.ulg);
				}
			}
			Writer.EndElement(A2063.ulg_liste);
		}

		/// <summary>
		/// hdr is dereferenced before lg_liste is opened, so it must not be null.
		/// </summary>
		protected void onre_list_lg_group(List<RechnungsLgA2063> listLg, OgHeaderA2063 hdr)
		{
			lv_ogheader_group(hdr.lb, hdr.elb, hdr.svb, hdr.pv);
			Writer.BeginElement(A2063.lg_liste);
			if (listLg != null && listLg.Count > 0)
			{
				foreach (var lg in listLg)
				{
					Writer.BeginElementAttribs(A2063.lg);
					lgnr_type(A2063.nr, lg.Nummer.Lg);
					Writer.EndAttribs(false);
					lv_element_simple_type(A2063.lg_eigenschaften, lg);
					onre_list_ulg_group(lg.listUlg);
					gruppensumme_type(A2063.lg_summe, lg.summe);
					Writer.EndElement(A2063.lg);
				}
			}
			Writer.EndElement(A2063.lg_liste);
		}
		
		protected void onre_list_og_group(List<RechnungsOgA2063> listOg)
		{
			Writer.BeginElement(A2063.og_liste);
			if (listOg != null && listOg.Count > 0)
			{
				foreach (var og in listOg)
				{
					Writer.BeginElementAttribs(A2063.og);
					ognr_type(A2063.nr, og.Nummer.Og);
					Writer.EndAttribs(false);
					lv_og_type(A2063.og_eigenschaften, og);
					onre_list_lg_group(og.listLg, og.hdr);
					gruppensumme_type(A2063.og_summe, og.summe);
					Writer.EndElement(A2063.og);
				}
			}
			Writer.EndElement(A2063.og_liste);
		}
		
		/// <summary>
		/// Each hg writes its og list, each og its lg list, each lg its ulg list and each ulg its
		/// positions; every level writes its sum after its children.
		/// </summary>
		protected void onre_list_hg_group(List<RechnungsHgA2063> listHg)
		{
			Writer.BeginElement(A2063.hg_liste);
			if (listHg != null && listHg.Count > 0)
			{
				foreach (var hg in listHg)
				{
					Writer.BeginElementAttribs(A2063.hg);
					hgnr_type(A2063.nr, hg.Nummer.Hg);
					Writer.EndAttribs(false);
					lv_hg_type(A2063.hg_eigenschaften, hg);
					onre_list_og_group(hg.listOg);
					gruppensumme_type(A2063.hg_summe, hg.summe);
					Writer.EndElement(A2063.hg);
				}
			}
			Writer.EndElement(A2063.hg_liste);
		}

		/// <summary>
		/// ri is cast to the subtype matching ri.gliederung, so the two must agree or the cast
		/// throws.
		/// </summary>
		protected void onre_body_group(RechnungsInhaltA2063 ri)
		{
			Writer.BeginElement(A2063.rechnungsbetraege);
			switch (ri.gliederung)
			{
				// A missing structure is an error only before E20210301; later schemas accept a
				// body that holds just the total.
				case RechnungsGliederungA2063.None:
					if (Schemaversion<Schema.Version.E20210301)
					{
						Writer.Ae.OnError("ONRE", Error.ErrorType.Error, "Gliederung muss vorhanden sein!");
					}
					break;
				case RechnungsGliederungA2063.Hg:
					Writer.BeginElement(A2063.gliederung_hg);
					var hg = (HgRechnungA2063)ri;
					onre_list_hg_group(hg.listHg);
					Writer.EndElement(A2063.gliederung_hg);
					break;
				case RechnungsGliederungA2063.Og:
					Writer.BeginElement(A2063.gliederung_og);
					var og = (OgRechnungA2063)ri;
					onre_list_og_group(og.listOg);
					Writer.EndElement(A2063.gliederung_og);
					break;
				case RechnungsGliederungA2063.Lg:
					Writer.BeginElement(A2063.gliederung_lg);
					var lg = (LgRechnungA2063)ri;
					onre_list_lg_group(lg.listLg, lg.hdr);
					Writer.EndElement(A2063.gliederung_lg);
					break;
				case RechnungsGliederungA2063.Frei:
					Writer.BeginElement(A2063.gliederung_posfrei);
					var posfrei = (PosFreiRechnungA2063)ri;
					onre_list_posfrei_group(posfrei);
					Writer.EndElement(A2063.gliederung_posfrei);
					break;
			}
			gruppensumme_type(A2063.gesamtleistungssumme, ri.gesamtleistungssumme);
			// ustanteile exist only in E20090601: a list writes one ustanteil per entry, and a
			// null list falls back to the single ri.ustsatz.
			if (Schemaversion == Schema.Version.E20090601)
			{ 
				if (ri.ustanteile != null)
				{
					Writer.BeginElement(A2063.ustanteile);
					foreach (var ustanteil in ri.ustanteile)
					{
						Writer.BeginElementAttribs(A2063.ustanteil);
						if (!UstKennzeichenA2063.IsEmpty(ustanteil.ustkz))
						{
							ustkennzeichen_type(A2063.ustkennzeichen, ustanteil.ustkz);
						}
						Writer.EndAttribs(false);
						betrag_type(A2063.netto, ustanteil.netto);
						ustsatz_type(A2063.ustsatz, ustanteil.ustsatz);
						Writer.EndElement(A2063.ustanteil);
					}
					Writer.EndElement(A2063.ustanteile);
				}
				else
				{ 
					ustsatz_type(A2063.ustsatz, ri.ustsatz); 
				}
			}
			Writer.EndElement(A2063.rechnungsbetraege);
		}

		/// <summary>
		/// From E20150715 the lt table, pp percentages and auxiliary calculation are written in
		/// this invoice header; for E20090601, onre_header_group and onre_mengenberechnung_group
		/// write them instead.
		/// </summary>
		protected void onre_header_rechnung_group(RechnungsHeaderA2063 hd)
		{
			re_kenndaten_allgemein_group(hd.rechnungsnummer, hd.rechnungsdatum, hd.kommentar, hd.fremdbelegnummer);
			if (Schemaversion >= Schema.Version.E20150715)
			{
				leistungsteiltabelle_group(hd.listLt);
				umrechungsprozentsaetze_group(hd.listPP);
				mebe_hilfsberechnungen_type(A2063.hilfsberechnungen, hd.hb);
			}
		}

		protected void onre_header_mengenermittlung_group(DatumA2063 bearbeitungsstand, LargeStringA2063 kommentar)
		{
			me_kenndaten_allgemein_group(bearbeitungsstand, kommentar);
		}

		protected void onre_header_group(LvKenndatenA2063 kd, List<AkzElementA2063> listAkz, RechnungA2063MitBody re)
		{
			lv_kenndaten_abrechnungslv_type(A2063.lvkenndaten, kd);
			// re may be null here when the document has no body (quantity survey only); the part
			// table and conversion percentages are then left out.
			if (Schemaversion == Schema.Version.E20090601 && re != null)
			{
				leistungsteiltabelle_group(re.hd.listLt);
				umrechungsprozentsaetze_group(re.hd.listPP);
			}
			akztabelle_group(listAkz);
		}

		/// <summary>
		/// Sets LvType and MitPreisanteilen for the inherited writers before writing anything.
		/// MitPreisanteilen is true only when the price model has more than one component, so 2
		/// gives true and 1 gives false. The shown code always returns true, and errors are
		/// reported through the error reporters.
		/// </summary>
		public bool DoRechnung(RechnungA2063 re, AvaError ae)
		{
			LvType = LvTypeA2063.Abrechnung;
			MitPreisanteilen = re.kd.Preisanteilmodell.AnzahlPreisanteil > 1;
			Writer.StartDocument();
			// The namespace is a fixed base followed by the schema version's ShortDisplay.
			var xmlns = @"http://www.oenorm.at/schema/A2063/" + Schemaversion.ShortDisplay;
			Writer.BeginElement(A2063.onre, xmlns);
			metadaten_group(re.md);
			// as gives null rather than throwing when re is not a RechnungA2063MitBody.
			onre_header_group(re.kd, re.listAkz, re as RechnungA2063MitBody);
			switch (re.art)
			{
				case RechnungsartA2063.AbschlagsRechnung:
					DoAbschlagsRechnung((AbschlagsRechnungA2063)re);
					break;
				case RechnungsartA2063.TeilschlussRechnung:
					DoTeilschlussRechnung((TeilschlussRechnungA2063)re);
					break;
				case RechnungsartA2063.SchlussRechnung:
					DoSchlussRechnung((SchlussRechnungA2063)re);
					break;
				case RechnungsartA2063.RegieRechnung:
					DoRegieRechnung((RegieRechnungA2063)re);
					break;
				case RechnungsartA2063.EinzelRechnung:
					DoEinzelRechnung((EinzelRechnungA2063)re);
					break;
				case RechnungsartA2063.NurMengenErmittlung:
					if (Schemaversion==Schema.Version.E20090601)
					{
						ae.OnError("Datenträger erstellen", Error.ErrorType.Fatal,
							"Datenträger Typ wird von Schema-Version nicht unterstützt");
					}
					DoNurMengenErmittlung((NurMengenErmittlung)re);
					break;
			}
			Writer.EndElement(A2063.onre);
			Writer.EndDocument();
			return true;
		}

		/// <summary>
		/// The invoice writers share one order: the start tag with a number where the kind has one,
		/// then the invoice header, the quantity sheets and the body. The Teilschluss kind adds
		/// arnr and abgrenzung between the header and the sheets.
		/// </summary>
		void DoAbschlagsRechnung(AbschlagsRechnungA2063 re)
		{
			Writer.BeginElementAttribs(A2063.abschlagsrechnung);
			fortlaufende_rechnungsnr_type(A2063.nr, re.nr);
			Writer.EndAttribs(false);
			onre_header_rechnung_group(re.hd);
			onre_mengenberechnung_group(re.listAMBL, Schemaversion < Schema.Version.E20210301, re.hd.hb);
			onre_body_group(re.ri);
			Writer.EndElement(A2063.abschlagsrechnung);
		}

		void DoTeilschlussRechnung(TeilschlussRechnungA2063 re)
		{
			Writer.BeginElementAttribs(A2063.teilschlussrechnung);
			fortlaufende_rechnungsnr_type(A2063.nr, re.nr);
			Writer.EndAttribs(false);
			onre_header_rechnung_group(re.hd);
			fortlaufende_rechnungsnr_type(A2063.arnr, re.arnr);
			onre_tsr_abgrenzung_group(re);
			onre_mengenberechnung_group(re.listAMBL, Schemaversion < Schema.Version.E20210301, re.hd.hb);
			onre_body_group(re.ri);
			Writer.EndElement(A2063.teilschlussrechnung);
		}

		void DoSchlussRechnung(SchlussRechnungA2063 re)
		{
			Writer.BeginElement(A2063.schlussrechnung);
			onre_header_rechnung_group(re.hd);
			onre_mengenberechnung_group(re.listAMBL, Schemaversion < Schema.Version.E20210301, re.hd.hb);
			onre_body_group(re.ri);
			Writer.EndElement(A2063.schlussrechnung);
		}


		void DoRegieRechnung(RegieRechnungA2063 re)
		{
			Writer.BeginElementAttribs(A2063.regierechnung);
			fortlaufende_rechnungsnr_type(A2063.nr, re.nr);
			Writer.EndAttribs(false);
			onre_header_rechnung_group(re.hd);
			onre_mengenberechnung_group(re.listAMBL, Schemaversion < Schema.Version.E20210301, re.hd.hb);
			onre_body_group(re.ri);
			Writer.EndElement(A2063.regierechnung);
		}

		void DoEinzelRechnung(EinzelRechnungA2063 re)
		{
			Writer.BeginElement(A2063.einzelrechnung);
			onre_header_rechnung_group(re.hd);
			onre_mengenberechnung_group(re.listAMBL, Schemaversion < Schema.Version.E20210301, re.hd.hb);
			onre_body_group(re.ri);
			Writer.EndElement(A2063.einzelrechnung);
		}

		/// <summary>
		/// Writes no invoice header and no body. The sheets element is always written, and with no
		/// global calculation passed, the E20090601 branch of onre_mengenberechnung_group writes
		/// nothing.
		/// </summary>
		void DoNurMengenErmittlung(NurMengenErmittlung re)
		{
			Writer.BeginElement(A2063.nurmengenermittlung);
			onre_header_mengenermittlung_group(re.bearbeitungsstand, re.kommentar);
			onre_mengenberechnung_group(re.listAMBL, required:true, null);
			Writer.EndElement(A2063.nurmengenermittlung);
		}
	}
}
