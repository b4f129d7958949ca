/*
 * Takes the sections of a parsed A2063 exchange file through the IImportLv callbacks and writes
 * them into an LvProjectData and its ProjectConfig. The callbacks share state, so their order
 * matters. The graphics dictionary stored by OnGrafiken is handed to the position-text,
 * auxiliary-calculation and quantity-calculation conversions; those receive null if it arrives
 * later. The price-share mode set in OnKenndaten decides how OnPosition stores prices and how
 * OnLeistungsteil converts. The library chosen per position in OnPosition is also used by the
 * group-sum callbacks that follow it.
 */
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using static LanbeVio.FileOperations.Dtr.A2063.Def.Import.OnLv;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Logics.Parser;
using Application = System.Windows.Forms.Application;
using MessageBox = DevExpress.XtraEditors.XtraMessageBox;
using Menge = LanbeVio.DataTypes.Pos.Menge;

namespace LanbeVio.FileOperations.Dtr.A2063
{
	/// <summary>
	/// Import target for a complete A2063 file; each callback fills one part of the project, while
	/// the private Set* helpers build a single LeistungsPosition.
	/// </summary>
	public class A2063FullImport : IImportLv
	{
		private readonly LvProjectData _project;
		private readonly ProjectConfig _prjConfig;
		private readonly AvaError _ae;
		private readonly ImportParams _ip;
		private readonly ParameterVariableManager _pvm;
		/// <summary>
		/// Collects the global characteristic values from OnKwKennwerte, kept apart from each
		/// position's own Variables.
		/// </summary>
		private readonly VariableCollection _varColGlobal;
		/// <summary>
		/// Null until OnGrafiken runs; every conversion that resolves graphics reads it from here.
		/// </summary>
		private SortedDictionary<string, GrafikElementA2063> _dictGrafik;
		/// <summary>
		/// Counts imported positions only to throttle progress messages.
		/// </summary>
		private int _intPosCount;
		private readonly LvImportHelper _lvImportHelper;

		public A2063FullImport(DataControl dc, LvProjectData project, ProjectConfig prjConfig, ImportParams ip, AvaError ae)
		{
			_pvm = dc.Pvm;
			_project = project;
			_prjConfig = prjConfig;
			_ip = ip;
			_ae = ae;
			_intPosCount = 0;
			_dictGrafik = null;
			_varColGlobal = new VariableCollection();
			_lvImportHelper = new LvImportHelper(dc, _project, _ip, _ae);
		}

		public static void OnInit()
		{
		}

		public void OnMetadaten(MetadatenA2063 md)
		{
			_project.MetaDaten = md.ToFileMetadaten();
			// Rejects the file when its metadata reports a non-commercial license and the
			// importing license is the free one; the exception stops the import before any other
			// section is read.
			if (_project.MetaDaten.ProgramSystem.IsByNonCommercialLicense() && _ip.License == ProductLicense.Sydanix_Free)
			{
				throw new InvalidOperationException("Datenträger wurde mit einer nicht-kommerziellen Version von Sydanix-AVA erstellt und kann nicht in die Vollversion eingelesen werden, kontaktieren Sie den Kundendienst!");
			}
		}

		public void OnGlobaleHilfsberechnung(MbA2063Hilfsberechnung hb)
		{
			if (hb == null)
			{
				return;
			}
			// Creates the calculation dictionary on first use. A later call overwrites the entry
			// under this key instead of adding a second one.
			_project.MbCol ??= new Dictionary<string, Mengenberechnung>();
			_project.MbCol[""] = hb.FromHilfsberechnungA2063(_dictGrafik, new List<string>(), _ae);
		}

		public void OnKenndaten(LvKenndatenA2063 kd)
		{
			_project.LvType = LvTypeHelper.LvTypeFromA2063LvType(kd.Type);

			var kenndaten = _project.Kenndaten;
			var prjConfig = _prjConfig;
			kenndaten.LvCode = kd.LvCode;
			kenndaten.LvBezeichnung = kd.Lvbezeichnung;
			kenndaten.BearbeitungsstandDate = kd.Bearbeitungsstand.ToAvaDateTime();
			kenndaten.Vorhaben = kd.Vorhaben;
			prjConfig.Currency = kd.Wkz;
			var auftraggeber = kd.Auftraggeber.ToKontakt();
			kenndaten.AuftraggeberFirma = auftraggeber.Item1;
			kenndaten.AuftraggeberPerson = auftraggeber.Item2;
			var vergebendeSt = kd.Vergebendestelle.ToKontakt();
			kenndaten.VergebendeStelleFirma = vergebendeSt.Item1;
			kenndaten.VergebendeStellePerson = vergebendeSt.Item2;
			var lvErsteller = kd.LvErsteller.ToKontakt();
			kenndaten.LvErstellerFirma = lvErsteller.Item1;
			kenndaten.LvErstellerPerson = lvErsteller.Item2;
			var bieterAuftragsnehmer = kd.BieterAuftragnehmer.ToKontakt();
			_project.LocalBieter.Company = bieterAuftragsnehmer.Item1;
			_project.LocalBieter.Person = bieterAuftragsnehmer.Item2;
			kenndaten.PreisbasisDate = kd.Preisbasis.ToAvaDateTime();
			kenndaten.AngebotsfristDate = kd.Angebotsfrist.ToAvaDateTime();
			// Preisbasis decides the offer reference: value 0 when it is empty, value 1 otherwise.
			kenndaten.Angebotsbezug = (LvAngebotsbezug)(DatumA2063.IsEmpty(kd.Preisbasis) ? 0 : 1);

			// Any non-zero share count is stored as two price shares. The names fall back to both
			// default labels whenever the first label is empty, even if the second one is filled.
			if (kd.Preisanteilmodell.AnzahlPreisanteil == 0)
			{
				prjConfig.Preisanteile = PreisanteileMode.KeinePreisanteile;
			}
			else
			{
				prjConfig.Preisanteile = PreisanteileMode.ZweiPreisanteile;
				if (string.IsNullOrEmpty(kd.Preisanteilmodell.Bezeichnung[0]))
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
			// Replaces the whole Zusatzauftrag header list held in the import parameters.
			_ip.ZusatzauftragsInfoCol.KenndatenList = kd.ZaList.ToZusatzauftragList();
		}

		/// <summary>
		/// Only reports the outline type as progress text at 10; it does not change the project.
		/// </summary>
		public void OnGliederung(LvGliederungA2063 gld)
		{
			if (gld == LvGliederungA2063.GldHg)
			{
				_ae.Report(10, "HG Gliederung");
			}
			else if (gld == LvGliederungA2063.GldOg)
			{
				_ae.Report(10, "OG Gliederung");
			}
			else if (gld == LvGliederungA2063.GldLg)
			{
				_ae.Report(10, "LG Gliederung");
			}
			else
			{
				_ae.Report(10, "Freie Gliederung");
			}
		}

		public void OnLbKenndaten(LvPosNummerA2063 og, LbKenndaten lb, LbKenndaten elb, LvPositionA2063 pos, PreisErstellungsVerfahrenA2063 pv)
		{
		}

		public void OnPosition(int progress, LvPositionA2063 pos, PositionslueckenList listLuecken)
		{
			// Checked once per position, so a cancel takes effect between positions.
			if (_ae.Ct.IsCancellationRequested)
				throw new OperationCanceledException();

			// Looks up the target library by main and sub group. A target that has not been seen
			// before is registered once globally and once in the project.
			var lbIndex = ImportParams.LbMapEntry.GetIndex(pos.Nummer.Hg, pos.Nummer.Og);
			_ip.CurrentLb = _ip.LbMap.Contains(lbIndex) ? _ip.LbMap[lbIndex].LbTarget : null;
			if (_ip.CurrentLb != null && !Globals.LbDictionary.Contains(_ip.CurrentLb))
			{
				Globals.LbDictionary.Add(_ip.CurrentLb);
				_project.LocalLBs.Add(_ip.CurrentLb);
			}

			var pt = pos.ToPositionstext(_ip.CurrentLb, _dictGrafik, _ip.ExportMap, _ae);

			var contentKurztextluecke = "";
			List<string> listAlternativLuecken = null;
			int contentIndex = 0;
			// Group headers and positions without a library skip the comparison, so contentIndex
			// stays 0 and no gap text is taken from a library.
			if (pos.Typ != PositionsTypA2063.TypOg && pos.Typ != PositionsTypA2063.TypHg && _ip.CurrentLb != null)
			{
				if (!_ip.CurrentLb.IsFreiFormuliert())
				{
					// May replace pt with the library text and return the short-text gap and
					// alternative gap lists that are applied further down.
					_lvImportHelper.ComparePositionstextToExistingLb(ref pt, pos.Nummer.Mfv.ToString(), out contentKurztextluecke, out listAlternativLuecken, pos.ToPosIndex(_project, _ip.CurrentLb, _ip.ExportMap, _ae), _ip.InsertInProject || _ip.InsertBieterToSpiegel, _ip.ImportLv);
				}

				// Project additions, local libraries and freely worded libraries keep their texts
				// in Zusatzpositionen. A second text under the same index is compared with the
				// stored one, and when they differ (-1) it is added as an alternative, whose index
				// becomes ContentId.
				if (pt.Herkunft == PosHerkunft.Projektzusatz || _ip.CurrentLb.IsLocalLb() || _ip.CurrentLb.IsFreiFormuliert())
				{
					if (!_project.Zusatzpositionen.Contains(pt.TextIndex))
					{
						_project.Zusatzpositionen.Add(pt);
					}

					contentIndex = _project.Zusatzpositionen[pt.TextIndex].IsPostextEqual(pt);
					if (contentIndex == -1)
					{
						contentIndex = _project.Zusatzpositionen[pt.TextIndex].AddAlternativeText(pt.GetContentObject(0));
					}
				}
			}

			var lpNew = new LeistungsPosition(pos.ToPosIndex(_project, _ip.CurrentLb, _ip.ExportMap, _ae))
			{
				Stichwort = pt.GetKurztext(0, ""),
				ContentId = contentIndex,
				Notiz = pos.Notiz
			};

			// Price, quantity and variables are set first, then gaps, then Zusatzauftrag info; the
			// gaps use the short-text gap from the library comparison above.
			SetLeistungsposition(lpNew, pos);
			SetPositionsLuecken(lpNew, pos, listLuecken, contentKurztextluecke);
			SetZusatzauftragsInfo(lpNew, pos);

			if (listAlternativLuecken != null)
			{
				lpNew.UpdatePositionslueckenByList(pt, listAlternativLuecken);
			}
			
			// A repeated PosIndex keeps the first position. The helpers have still run for the
			// duplicate, so new Zuordnungszeichen and Zusatzauftrag info from it remain.
			if (!_project.Positions.Contains(lpNew.PosIndex))
			{
				_project.Positions.Add(lpNew);
			}

			_intPosCount++;
			// Reports on every fifth position (5, 10, 15 …) to limit UI updates.
			if (_intPosCount % 5 == 0)
				_ae.Report(progress, $@"Leistungsposition {lpNew.PrintPosNumber(false, "Z", false)} wird gelesen ...");
		}

		private void SetZusatzauftragsInfo(LeistungsPosition lpNew, LvPositionA2063 pos)
		{
			// Schema E20210301 reads the info from the history element; all other schemas read it
			// from the Zai element.
			var zaInfo = _ip.A2063Schema == Schema.Version.E20210301
				? pos.Hist.ToZusatzauftragInfo(lpNew)
				: pos.Zai.ToZusatzauftragInfo(lpNew);
			// Returns on null. An empty info is kept only for schemas up to E20150715; newer
			// schemas drop it.
			if (zaInfo == null ||
				!(!zaInfo.IsEmpty() || _ip.A2063Schema <= Schema.Version.E20150715))
				return;

			// An existing entry with the same index is replaced, so the last position read wins.
			if (!_ip.ZusatzauftragsInfoCol.Contains(zaInfo))
			{
				_ip.ZusatzauftragsInfoCol.Add(zaInfo);
			}
			else
			{
				_ip.ZusatzauftragsInfoCol[zaInfo.Index] = zaInfo;
			}
		}

		public void OnVariante(List<VarianteA2063> listVar)
		{
			if (listVar == null)
			{
				return;
			}

			// Replaces the whole variant collection; a null list leaves the current one in place.
			_project.Varianten = listVar.ToVarCol();
		}

		public void OnTeilangebot(List<TeilAngebotA2063> listTa)
		{
		}

		public void OnZzTabelle(List<ZzGruppeA2063> listZz)
		{
			if (listZz == null)
			{
				return;
			}

			_project.Zuordnungszeichen = listZz.ToZzCol();
		}

		public void OnLvSumme(GruppenSummeTypeA2063 summe)
		{
			// Passes null as the group position for the total of the whole LV; the group callbacks
			// below pass their group position.
			Helper.SetSummeNachlass(_project, _ip.CurrentLb, summe, null, _ip.ExportMap, _ae);
		}

		public void OnHgSumme(LvPositionA2063 hg, GruppenSummeTypeA2063 summe)
		{
			Helper.SetSummeNachlass(_project, _ip.CurrentLb, summe, hg, _ip.ExportMap, _ae);
		}

		public void OnOgSumme(LvPositionA2063 og, GruppenSummeTypeA2063 summe)
		{
			Helper.SetSummeNachlass(_project, _ip.CurrentLb, summe, og, _ip.ExportMap, _ae);
		}

		public void OnLgSumme(LvPositionA2063 lg, GruppenSummeTypeA2063 summe)
		{
			Helper.SetSummeNachlass(_project, _ip.CurrentLb, summe, lg, _ip.ExportMap, _ae);
		}

		public void OnUlgSumme(LvPositionA2063 ulg, GruppenSummeTypeA2063 summe)
		{
			Helper.SetSummeNachlass(_project, _ip.CurrentLb, summe, ulg, _ip.ExportMap, _ae);
		}

		public void OnGesamtPreis(TeilangebotsKennzeichenA2063 teilangebot, GesamtSummeA2063 summe)
		{
			if (summe == null)
			{
				return;
			}

			// The file's total sum is stored as a control sum for the local bidder before any tax
			// handling.
			var k = new Kontrollpreis(null, Kontrollpreis.SumType.TotalSumWithDiscount, (decimal)summe.SummeGesamt, null);
			_project.LocalBieter.Kontrollsummen.Add(k);

			// Tax rates are added only when there is more than one code and the code and rate
			// arrays have equal length; a single code returns here without adding its rate.
			if (summe.Ustkz == null || summe.Ustkz.Length <= 1 || summe.Ustkz.Length != summe.Ustsatz.Length)
			{
				return;
			}

			var lsTaxes = new List<RechnungsInhaltA2063.UstAnteil>();
			for (var i = 0; i < summe.Ustkz.Length; i++)
			{
				lsTaxes.Add(new RechnungsInhaltA2063.UstAnteil
				{
					ustkz = summe.Ustkz[i],
					ustsatz = summe.Ustsatz[i]
				});
			}

			// Pairs each code with its rate by index and adds the ones the project does not know
			// yet.
			Helper.AddMissingTaxes(lsTaxes, _prjConfig.Taxes, new ParamsUiMain(), _ae);
		}

		public void OnZugelasseneNachlaesse(ZugelasseneNachlaesseA2063 zn)
		{
			_project.Kenndaten.AllowedDiscounts = zn.ToAllowedNachlaesse();
		}

		public void OnAkz(List<AkzElementA2063> listAkz)
		{
			// Unlike the other list callbacks, this one also ignores an empty list.
			if (listAkz == null || listAkz.Count <= 0)
			{
				return;
			}

			_project.AkzCol = listAkz.ToAkzCollection(_lvImportHelper.GetValidator(), _ae);
		}

		public void OnLeistungsteil(List<LeistungsteilA2063> listLt)
		{
			if (listLt == null)
			{
				return;
			}

			_project.Leistungsteile = listLt.ToLeistungsteilCollection(_prjConfig.Preisanteile);
		}

		public void OnGrafiken(SortedDictionary<string, GrafikElementA2063> dictGrafik)
		{
			// Stored before the helper call so later callbacks can resolve graphics through this
			// field.
			_dictGrafik = dictGrafik;
			Helper.OnGrafiken(dictGrafik, _project.GrafikPathWork);
		}

		public void OnKwParameterListe(List<Pl_Parameterliste> listSp)
		{
			if (listSp == null)
			{
				return;
			}
			var plList = listSp.PlParameterlisteCollectionToParListCol();
			// Each parameter list is updated on the thread pool. The loop pumps the window message
			// loop until all tasks are complete, so the UI stays responsive during the wait.
			var tasks = new List<Task>();
			foreach (var pl in plList)
			{
				tasks.Add(Task.Run(() => _pvm.UpdateParameterList(pl, _ae)));
			}
			while (!Task.WhenAll(tasks).IsCompleted)
			{
				Application.DoEvents();
			}
		}

		public void OnKwKennwerte(List<Pl_Parameterwert> listKw)
		{
			// Null as the position marks these as global values, which go into _varColGlobal.
			listKw.PlParameterwertListToVariablenCollection(_pvm, null, _varColGlobal);
		}

		public void OnZusatzangebot(List<ZusatzAngebotA2063> za)
		{
			// Takes the number of the first additional offer, or 0 when the list is null or empty,
			// and casts it to short.
			_project.Kenndaten.ZusatzangebotsNumber = (short)(za?.FirstOrDefault()?.zusatzangebotslvnummer ?? 0);
		}

		private void SetLeistungsposition(LeistungsPosition lp, LvPositionA2063 pos)
		{
			// Zuordnungszeichen and flags come first, then price and quantity, then the position's
			// characteristic values into its own Variables.
			SetPositionsZz(lp, pos.Pzzv);
			lp.IsWesentlichePosition = pos.FlagWesentlich;
			lp.IsGarantiePosition = pos.FlagGarantierteAngebotsumme;
			lp.Leistungsteil = pos.Leistungsteil.ToString();
			SetPositionsPreis(lp, pos);
			SetMenge(lp, pos);

			pos.ListKw.PlParameterwertListToVariablenCollection(_pvm, lp, lp.Variables);
		}

		private void SetPositionsZz(LeistungsPosition lp, PzzvA2063 posZZvar)
		{
			lp.Zuordnungszeichen = posZZvar.Zz;
			// Normal positions get variant "0". Choice positions take their variant number and the
			// Wahlposition kind. Contingent positions only change the kind; any other kind leaves
			// both unchanged.
			switch (posZZvar.Art)
			{
				case PositionsArtA2063.NormalPosVar:
					lp.Variante = "0";
					break;
				case PositionsArtA2063.WahlPos:
					lp.Variante = posZZvar.Variante.ToString();
					lp.Art = PosArt.Wahlposition;
					break;
				case PositionsArtA2063.EventualPos:
					lp.Art = PosArt.Eventualposition;
					break;
			}

			// A sign used by a position but missing from the project table is added, so each sign
			// appears once.
			if (!string.IsNullOrEmpty(lp.Zuordnungszeichen) &&
				_project.Zuordnungszeichen.All(zz => zz.Zeichen != lp.Zuordnungszeichen))
			{
				var zzNew = new ZuordnungsZeichen() { Zeichen = lp.Zuordnungszeichen };
				_project.Zuordnungszeichen.Add(zzNew);
			}
		}

		private void SetPositionsPreis(LeistungsPosition lp, LvPositionA2063 pos)
		{
			if (pos.Pa == null)
			{
				return;
			}

			// Only the first price per PosIndex is stored; a repeated position keeps its earlier
			// price.
			if (_project.LocalBieter.ProjectPreise.Contains(lp.PosIndex))
			{
				return;
			}

			// An unknown tax code raises a warning and leaves TaxId unchanged; a known one is
			// copied.
			if (!UstKennzeichenA2063.IsEmpty(pos.Pa.UstKennzeichen))
			{
				if (!_prjConfig.Taxes.Contains(((short)pos.Pa.UstKennzeichen).ToString()))
				{
					_ae.OnError(lp.PrintPrefix(false, "Z"), ErrorType.Warning, "Unbekannter USt-Satz {0}", ((short)pos.Pa.UstKennzeichen).ToString());
				}
				else
				{
					lp.TaxId = (short)pos.Pa.UstKennzeichen;
				}
			}

			var pp = new PositionPreis(lp);
			// With shares, the two share prices go into shares 1 and 2; without shares, the total
			// price goes into share 1.
			if (_prjConfig.Preisanteile != PreisanteileMode.KeinePreisanteile)
			{
				pp.SetPreisanteil(1, (decimal)pos.Pa.Preis.Preis[0]);
				pp.SetPreisanteil(2, (decimal)pos.Pa.Preis.Preis[1]);
				pp.Mode = PreisanteileMode.ZweiPreisanteile;
			}
			else
			{
				pp.SetPreisanteil(1, (decimal)pos.Pa.Preis.Gesamt);
				pp.Mode = PreisanteileMode.KeinePreisanteile;
			}

			_project.LocalBieter.ProjectPreise.Add(pp);
		}

		private void SetMenge(LeistungsPosition lp, LvPositionA2063 pos)
		{
			// A position without a unit gets neither unit nor quantity.
			if (string.IsNullOrEmpty(pos.Eh))
			{
				return;
			}

			lp.Einheit = new EinheitClass(pos.Eh);

			lp.Menge = new Menge.MengeClass();
			// The quantity is split into a calculated and an input part. With LvMenge 12.5 and
			// BmGesamt 10, the calculation holds 10 and the input holds 2.5, which add up to the
			// file quantity again.
			if (pos.Bm != null)
			{
				if (_project.MbCol == null)
				{
					_project.InitMengenberechnung();
				}
				_project.GetMb().InitFromPositionA2063(lp, pos.Bm, _dictGrafik, new List<string>());
				lp.Menge.SetMenge(Menge.MType.Mengenberechnung, pos.Bm.BmGesamt);
				lp.Menge.SetMenge(Menge.MType.Input, (decimal.Subtract((decimal)pos.LvMenge, pos.Bm.BmGesamt)));
			}
			else
			{
				lp.Menge.SetMenge(Menge.MType.Input, (decimal)pos.LvMenge);
			}
				
		}

		private void SetPositionsLuecken(LeistungsPosition lp, LvPositionA2063 pos, PositionslueckenList listLuecken, string contentKurztextluecke)
		{
			// Types up to Grundposition in enum order get no gaps at all.
			if (lp.Typ <= PosTyp.Grundposition)
				return;

			// A short-text gap from the library comparison takes precedence over the gap in the
			// keyword.
			if (!string.IsNullOrEmpty(contentKurztextluecke))
			{
				lp.Stichwortluecke = contentKurztextluecke;
			}
			else if (pos.Stw.HasLuecke)
			{
				lp.Stichwortluecke = pos.Stw.Luecke;
			}

			if (listLuecken == null)
				return;

			var lueckenInit = new LueckenType.LueckenInitializer();
			// Each gap's number comes from its type before the list is assigned.
			foreach (var l in listLuecken)
			{
				l.Number = lueckenInit.TypeToNum(l.Typ);
			}

			// When RemoveBieterluecken is set, bidder gaps are filtered out; otherwise the list is
			// used as received.
			lp.Positionsluecken = _ip.RemoveBieterluecken
				? LogicProject.RemoveBieterLuecken(listLuecken)
				: listLuecken;
		}
	}
}
