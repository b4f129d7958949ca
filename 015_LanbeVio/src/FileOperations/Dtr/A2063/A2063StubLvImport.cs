/*
 * Implements the import callbacks for a preview pass over an LV data carrier: it checks the
 * license against the metadata, fills the summary in the import parameters, and counts positions
 * and prices. It also collects the variable names of the global helper calculation and of every
 * position's quantity calculation into one shared Vorlauf. When the structure is free, it groups
 * normalized position numbers under the current Hg and Og. OnInit must run first, because later
 * callbacks write into the ShortInfo it creates, and OnGliederung must run before OnPosition for
 * the grouping to apply.
 */
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using static LanbeVio.FileOperations.Dtr.A2063.Def.Import.OnLv;
using System;
using System.Collections.Generic;
using System.Text;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using static LanbeVio.FileOperations.Dtr.A2063.A2063ReservedVariables;
using static LanbeVio.FileOperations.Dtr.A2063.Def.Import.OnLv.IImportLv;

namespace LanbeVio.FileOperations.Dtr.A2063;

public class A2063StubLvImport : IImportLv
{
	private LvProjectData _project;
	private ProjectConfig _prjConfig;
	private ImportParams _ip;
	private AvaError _ae;
	/// <summary>
	/// Set only by OnGliederung; while false, OnPosition fills no entries into
	/// PosNumberListGrouped.
	/// </summary>
	public bool FreieGliederung;

	/// <summary>
	/// Hilfsmapping HgOg=%Posnr
	/// </summary>
	public Dictionary<string, List<string>> PosNumberListGrouped;

	/// <summary>
	/// Variablen-Vorlauf auf LV-Ebene
	/// </summary>
	public readonly Vorlauf VariablenVorlauf;

	public A2063StubLvImport(LvProjectData project, ProjectConfig prjConfig, ImportParams ip, AvaError ae)
	{
		_project = project;
		_prjConfig = prjConfig;
		_ip = ip;
		_ae = ae;
		PosNumberListGrouped = [];
		VariablenVorlauf = new();
	}

	public void OnInit()
	{
		_ip.ShortInfo = new();
		_ip.LbMap.Clear();
		_ip.NoImportPossible = false;
	}

	public void OnMetadaten(MetadatenA2063 md)
	{
		_project.MetaDaten = md.ToFileMetadaten();

		// Stops the import when Helper classifies the creating program system as non-commercial
		// and the import runs under a commercial license; ShortInfo is not filled from the
		// metadata in that case.
		if (Helper.IsByNonCommercialLicense(_project.MetaDaten.ProgramSystem) && _ip.License == LanbeVio.Licensing.AccessControlClass.LizenzMode.Kommerziell)
			throw new InvalidOperationException("Datenträger wurde mit einer nicht-kommerziellen Version von Sydanix-AVA erstellt und kann nicht in die Vollversion eingelesen werden, kontaktieren Sie den Kundendienst!");

		_ip.ShortInfo.FromMetadata(md);
	}

	public void OnGlobaleHilfsberechnung(MbA2063Hilfsberechnung hb)
	{
		// Only collects names into the shared Vorlauf; this class removes and renames nothing.
		if (hb != null)
			VariablenVorlauf.Collect(hb.Berechnung);
	}

	public void OnKenndaten(LvKenndatenA2063 kd)
	{
		_ip.ShortInfo.LvType = kd.Type.LvTypeToString();
		_ip.LvType = LvTypeHelper.LvTypeFromA2063LvType(kd.Type);
		_ip.ZusatzAngebotsNummer = kd.Zusatzangebotsnummer;
	}

	public void OnGliederung(LvGliederungA2063 gld)
	{
		FreieGliederung = gld == LvGliederungA2063.GldFrei;
		_ip.ShortInfo.GliederungFromLvGliederung(gld);
	}

	public void OnLbKenndaten(LvPosNummerA2063 og, LbKenndaten lb, LbKenndaten elb, LvPositionA2063 pos, PreisErstellungsVerfahrenA2063 pv)
	{
		_ip.CurrentLb = Helper.LbKenndatenToCurrentLb(lb, elb, pos, _ip, _ae);
	}

	public void OnPosition(int progress, LvPositionA2063 pos, PositionslueckenList listLuecken)
	{
		// Hg and Og rows update the current group numbers, so every following position is filed
		// under the latest ones.
		if (pos.Typ == PositionsTypA2063.TypHg)
			_ip.CurrentHg = pos.Nummer.Hg;
		else if (pos.Typ == PositionsTypA2063.TypOg)
			_ip.CurrentOg = pos.Nummer.Og;

		if (FreieGliederung)
		{
			// The key is the plain string concatenation, e.g. Hg "01" and Og "02" give "0102".
			var hgog = _ip.CurrentHg + _ip.CurrentOg;
			if (!PosNumberListGrouped.ContainsKey(hgog))
				PosNumberListGrouped.Add(hgog, []);

			// Duplicates are kept; each position appends its normalized number to the list of its
			// group.
			PosNumberListGrouped[hgog].Add(ProcessPositionNumber(pos.Nummer.GetFrei()));
		}

		// Each BmItem of the position adds the variables of its calculation to the Vorlauf.
		if (pos.Bm != null)
			foreach (BmItem bmi in pos.Bm.Items)
				VariablenVorlauf.Collect(bmi.Mb.Berechnung);

		// Counts every OnPosition call, Hg and Og rows included; PreisCount rises only for
		// positions with Pa set.
		_ip.ShortInfo.PosCount += 1;
		if (pos.Pa != null)
			_ip.ShortInfo.PreisCount += 1;
	}

	public void OnVariante(List<VarianteA2063> listVar)
	{
	}

	public void OnTeilangebot(List<TeilAngebotA2063> listTa)
	{
	}

	public void OnZzTabelle(List<ZzGruppeA2063> listZz)
	{
	}

	public void OnLvSumme(GruppenSummeTypeA2063 summe)
	{
	}

	public void OnHgSumme(LvPositionA2063 hg, GruppenSummeTypeA2063 summe)
	{
	}

	public void OnOgSumme(LvPositionA2063 og, GruppenSummeTypeA2063 summe)
	{
	}

	public void OnLgSumme(LvPositionA2063 lg, GruppenSummeTypeA2063 summe)
	{
	}

	public void OnUlgSumme(LvPositionA2063 ulg, GruppenSummeTypeA2063 summe)
	{
	}

	public void OnGesamtPreis(TeilangebotsKennzeichenA2063 teilangebot, GesamtSummeA2063 summe)
	{
		_ip.ShortInfo.Angebotspreis = (
			(decimal)summe.Angebotspreis
		).DecimalToString(Globals.NfpPreise);

		for (int i = 0; i < summe.Ustsatz.Length; i++)
		{
			// ein Satz von 20 % an erster Stelle wird nicht übernommen
			if (i == 0 && (decimal)summe.Ustsatz[0] == 20)
				continue;

			// Zero rates are skipped. The key is the tax code as a short in text form, and the
			// value holds the index and the rate, e.g. index 1, rate 10, code 2 gives Taxes["2"] =
			// (1, 10); an existing entry for the same code is overwritten.
			if ((decimal)summe.Ustsatz[i] != 0m)
				_prjConfig.Taxes[((short)summe.Ustkz[i]).ToString()] =
					new(i, (decimal)summe.Ustsatz[i]);
		}
	}

	public void OnZugelasseneNachlaesse(ZugelasseneNachlaesseA2063 zn)
	{
	}

	public void OnAkz(List<AkzElementA2063> listAkz)
	{
	}

	public void OnLeistungsteil(List<LeistungsteilA2063> listLt)
	{
	}

	public void OnGrafiken(SortedDictionary<string, GrafikElementA2063> dictGrafik)
	{
		// Delegates to Helper with the working graphics path.
		Helper.OnGrafiken(dictGrafik, Globals.PathWorkGrafik);
	}

	public void OnKwParameterListe(List<Pl_Parameterliste> listSp)
	{
	}

	public void OnKwKennwerte(List<Pl_Parameterwert> listKw)
	{
	}

	/// <summary>
	/// Normalisiert die Positionsnummer, entfernt Punkte, Kommas und Leerzeichen
	/// </summary>
	private static string ProcessPositionNumber(string item)
	{
		// Example: "01.02 A,3" becomes "0102A3"; all other characters are kept in order.
		char[] charList = ['.', ' ', ','];
		StringBuilder result = new();
		foreach (var ch in item.ToCharArray())
			if (!charList.Contains(ch))
				result.Append(ch);

		return result.ToString();
	}
}
