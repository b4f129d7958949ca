/*
 * Collects summary data from an A2063 file through reader callbacks, filling the import
 * parameters' ShortInfo, the project's metadata and graphics, and tax rates in the project config,
 * while most content sections are ignored. OnInit must run before the other handlers, since it
 * creates the ShortInfo they write to. OnGliederung sets FreieGliederung, which OnPosition then
 * reads. OnPosition takes its HG/OG grouping from earlier group positions, so positions must
 * arrive in file order.
 */
using LanbeVio.DataTypes.Mb;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LanbeVio.FileOperations.Dtr.A2063
{
	public class A2063StubImport : Def.Import.OnLv.IImportLv
	{
		private readonly DataTypes.Project.LvProjectData _project;
		private readonly Config.ProjectConfig _prjConfig;
		private readonly ImportParams _ip;
		private readonly DataTypes.Error.AvaError _ae;

		public bool FreieGliederung;
		/// <summary>
		/// Keys join the current HG and OG numbers; values hold stripped free-form position numbers
		/// in arrival order.
		/// </summary>
		public Dictionary<string, List<string>> PosNumberListGrouped;

		public A2063StubImport(DataTypes.Project.LvProjectData project, Config.ProjectConfig prjConfig, ImportParams ip, DataTypes.Error.AvaError ae)
		{
			_project = project;
			_prjConfig = prjConfig;
			_ip = ip;
			_ae = ae;

			PosNumberListGrouped = [];
		}

		/// <summary>
		/// Resets the per-import state, so one ImportParams can be reused for several files.
		/// </summary>
		public void OnInit()
		{
			_ip.ShortInfo = new();
			_ip.LbMap.Clear();
			_ip.NoImportPossible = false;
		}

		public void OnMetadaten(MetadatenA2063 md)
		{
			_project.MetaDaten = Helper.ToFileMetadaten(md);

			// Files whose program system counts as non-commercial are rejected under the LIC
			// license, which aborts the import by throwing.
			if (Helper.IsByNonCommercialLicense(_project.MetaDaten.ProgramSystem))
			{
				if (_ip.License == LicenseTypeEnum.LIC)
				{
					throw new InvalidOperationException("Datenträger wurde mit einer nicht-kommerziellen Version von Sydanix-AVA erstellt und kann nicht in die Vollversion eingelesen werden, kontaktieren Sie den Kundendienst!");
				}
			}

			// Reached only when the license check passed.
			_ip.ShortInfo.FromMetadata(md);
		}

		/// <summary>
		/// Empty handlers take no part in the summary and leave their section unread.
		/// </summary>
		public void OnGlobaleHilfsberechnung(MbA2063Hilfsberechnung hb)
		{
			return;
		}

		public void OnKenndaten(LvKenndatenA2063 kd)
		{
			_ip.ShortInfo.LvType = Helper.LvTypeToString(kd.Type);

			_ip.LvType = LvTypeHelper.LvTypeFromA2063LvType(kd.Type);

			_ip.ZusatzAngebotsNummer = kd.Zusatzangebotsnummer;
		}

		public void OnGliederung(LvGliederungA2063 gld)
		{
			//Für Position-Number-Kontrolle benötigt
			FreieGliederung = gld == LvGliederungA2063.GldFrei;

			// FreieGliederung is true only for GldFrei, so positions are grouped only in
			// free-structure files.
			_ip.ShortInfo.GliederungFromLvGliederung(gld);
		}

		public void OnLbKenndaten(LvPosNummerA2063 og, LbKenndaten lb, LbKenndaten elb, LvPositionA2063 pos, PreisErstellungsVerfahrenA2063 pv)
		{
			_ip.CurrentLb = Helper.LbKenndatenToCurrentLb(lb, elb, pos, _ip, _ae);
		}

		public void OnPosition(int progress, LvPositionA2063 pos, DataTypes.Pos.Text.Luecke.PositionslueckenList listLuecken)
		{
			// Current HG/OG bei Hierarchie-Sichtung
			if (pos.Typ == PositionsTypA2063.TypHg)
			{
				_ip.CurrentHg = pos.Nummer.Hg;
			}
			else if (pos.Typ == PositionsTypA2063.TypOg)
			{
				_ip.CurrentOg = pos.Nummer.Og;
			}

			// Positionslücken-Sichtung
			if (FreieGliederung)
			{
				// For example, HG "01" and OG "02" give the key "0102". OG is not cleared when a
				// new HG starts.
				var keyName = _ip.CurrentHg + _ip.CurrentOg;
				if (!PosNumberListGrouped.ContainsKey(keyName))
					PosNumberListGrouped.Add(keyName, []);
				// For example, "1.2 3" is stored as "123".
				PosNumberListGrouped[keyName].Add(ProcessPositionNumber(pos.Nummer.GetFrei()));
			}

			// Positionszählung
			_ip.ShortInfo.PosCount++;
			// Only positions that carry a price part (Pa) add to PreisCount. Every position adds
			// to PosCount.
			if (pos.Pa != null)
				_ip.ShortInfo.PreisCount++;
		}

		public void OnVariante(List<VarianteA2063> listVar)
		{
			return;
		}

		public void OnTeilangebot(List<TeilAngebotA2063> listTa)
		{
			return;
		}

		public void OnZzTabelle(List<ZzGruppeA2063> listZz)
		{
			return;
		}

		public void OnLvSumme(GruppenSummeTypeA2063 summe)
		{
			return;
		}

		public void OnHgSumme(LvPositionA2063 hg, GruppenSummeTypeA2063 summe)
		{
			return;
		}

		public void OnOgSumme(LvPositionA2063 og, GruppenSummeTypeA2063 summe)
		{
			return;
		}

		public void OnLgSumme(LvPositionA2063 lg, GruppenSummeTypeA2063 summe)
		{
			return;
		}

		public void OnUlgSumme(LvPositionA2063 ulg, GruppenSummeTypeA2063 summe)
		{
			return;
		}

		public void OnGesamtPreis(TeilangebotsKennzeichenA2063 teilangebot, GesamtSummeA2063 summe)
		{
			// The total is formatted with two decimal places.
			_ip.ShortInfo.Angebotspreis = Logics.ConvertUtils.DecimalToString((decimal)summe.Angebotspreis, 2);

			for (int i = 0; i < summe.Ustsatz.Length; i++)
			{
				// A 20% rate is skipped only at index 0, and a 0% rate at any index. For example,
				// rates {20, 10, 0} with codes {1, 2, 3} write only the key "2" as TaxItem(1, 10).
				if (i != 0 || (decimal)summe.Ustsatz[0] != 20)
				{
					// Wenn LV Ust von 20% enthält diese nicht in der Taxes Config schreiben und Ustsatz von 0 auch nicht
					if ((decimal)summe.Ustsatz[i] != 0)
					{
						// Writing by indexer replaces an existing entry with the same code.
						_prjConfig.Taxes[((short)summe.Ustkz[i]).ToString()] = new DataTypes.Preis.Tax.TaxItem(i, (decimal)summe.Ustsatz[i]);
					}
				}
			}
		}

		public void OnZugelasseneNachlaesse(ZugelasseneNachlaesseA2063 zn)
		{
			return;
		}

		public void OnAkz(List<AkzElementA2063> listAkz)
		{
			return;
		}

		public void OnLeistungsteil(List<LeistungsteilA2063> listLt)
		{
			return;
		}

		public void OnGrafiken(SortedDictionary<string, GrafikElementA2063> dictGrafik)
		{
			// Graphics are handed to the helper together with the project's working graphics path.
			Helper.OnGrafiken(dictGrafik, _project.GrafikPathWork);
		}

		public void OnKwParameterListe(List<Pl_Parameterliste> listSp)
		{
			return;
		}

		public void OnKwKennwerte(List<Pl_Parameterwert> listKw)
		{
			return;
		}

		/// <summary>
		/// Removes dots, spaces and commas, so numbers that differ only in separators give the same
		/// value.
		/// </summary>
		private static string ProcessPositionNumber(string item)
		{
			char[] dontCheck = ['.', ' ', ','];
			StringBuilder sb = new();
			foreach (char c in item.ToCharArray())
			{
				if (!dontCheck.Contains(c))
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}
	}
}
