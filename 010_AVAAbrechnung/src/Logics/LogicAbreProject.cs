/*
 * Static entry points for billing calculations over an AbreProjectData. Each calculation first
 * narrows positions, main groups, prices and discounts through ApplyPosRestrictions according to
 * the settings object, then hands the narrowed sets to a calculated-result object. Several methods
 * store a gross main-contract total, taken from a computed target LV, in co before calculating an
 * invoice. Some temporarily change co.Rr and co.IgnoreDeductions to compute
 * per-Auswertungskennzeichen parts of an invoice, then add rounding differences to the largest
 * share. Another group fills each AbrePosition's IstMenge from measurement sheet lines, filtering
 * by invoice type, restriction and Teilschlussrechnung number. The rest prepares export copies,
 * prunes groups without quantities, applies percentage price changes per Leistungszeitraum and
 * keeps side data consistent when a position is deleted.
 */
using DevExpress.XtraReports.UI;
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Logics;
using AVAAbrechnung.UiControls;
using LanbeVio;
using LanbeVio.Licensing;
using static LanbeVio.Licensing.AccessControlClass;
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using AVAAbrechnung.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAAbrechnung.Logics;

public static class LogicAbreProject
{
	/// <summary>
	/// Works like CalculateAbreRechnung, but lets the caller overwrite prices of the restricted set
	/// before the invoice is calculated. The result object is created with a null argument and is
	/// returned empty when r is null.
	/// </summary>
	public static CalculatedRechnungKostenkontrolle CalculateRechnungKostenkontrolle(AbreProjectData abreData, Rechnung r, PositionPreisCollection? replacePrices, SettingsCalculationRechnung co, AvaError ae)
	{
		CalculatedRechnungKostenkontrolle cre = new CalculatedRechnungKostenkontrolle(null);
		var index = GetPositionsIndexClass(abreData, co, ae);
		HauptgruppeCollection hauptgruppen;
		PositionCollection positions;
		PositionPreisCollection preise;
		NachlassCollection nachlaesse;
		ApplyPosRestrictions(index, abreData.Positions, abreData.Hauptgruppen, abreData.AbrePreise, abreData.Discounts, co.KeepStructure, out hauptgruppen, out positions, out preise, out nachlaesse);
		if (replacePrices != null)
		{
			foreach (PositionPreis pp in replacePrices)
			{
				// A replacement price is used only for a position that survived the restriction
				// and has a unit set; other entries in replacePrices are ignored.
				if (positions.Contains(pp.Index) && positions[pp.Index].Einheit.IsSet())
				{
					preise[pp.Index] = new PositionPreisIndexed(new PositionPreis(pp, positions[pp.Index]));
				}
			}
			// Rebuilds the price collection's index once, after all entries were replaced through
			// the indexer.
			preise.UpdateIndex();
		}

		if (co.OgUnited)
		{
			Console.WriteLine(hauptgruppen.ToString());
		}

		// With a null invoice nothing is calculated, but the restrictions have still been applied.
		if (r != null)
		{
			CalculateRechnung(cre, abreData, r, positions, preise, nachlaesse, co, ae);
		}

		return cre;
	}

	/// <summary>
	/// Recalculates every invoice of the project with settings built from the project config. The
	/// gross total of the main contract is computed once from the target LV over all active
	/// Zusatzaufträge and stored in co before any invoice is calculated, so every invoice sees the
	/// same value.
	/// </summary>
	public static void RefreshAllRechnungen(DataControl dc, AbreProjectData abreData, AvaError ae, AuswertungsZeitraum azStart = null)
	{
		var co = new SettingsCalculationRechnung(dc.Config.Taxes, dc.Config.Currency);
		var claSoll = CalculatedAbreLv(abreData, abreData.Positions, abreData.ZusatzauftragCol.GetActiveList(), co, ae);

		co.BruttoSummeHauptauftrag = claSoll.GetCalculatedZusammenstellung().AngebotspreisBrutto;

		foreach (AuswertungsZeitraum az in abreData.AzCol)
		{
			// Periods before azStart are skipped, so passing a period refreshes it and the later
			// ones; null refreshes all.
			if (azStart != null && az.IsBefore(azStart))
			{
				continue;
			}

			// Within one period the additional invoices are calculated before the
			// Abschlagsrechnung.
			foreach (Rechnung r in az.AdditionalRechnungen)
			{
				CalculateAbreRechnung(abreData, r, co, ae);
			}

			if (az.Abschlagsrechnung != null)
			{
				CalculateAbreRechnung(abreData, az.Abschlagsrechnung, co, ae);
			}
		}
	}

	/// <summary>
	/// Does the same preparation as RefreshAllRechnungen for a single invoice, using the caller's
	/// settings. The computed target LV is handed back through claSoll so the caller can reuse it.
	/// </summary>
	public static CalculatedRechnung CalculateAbschlagsrechnung(AbreProjectData abreData, Rechnung r, AvaError ae, SettingsCalculationRechnung co, out CalculatedLeistungsverzeichnisAbrechnung claSoll)
	{
		claSoll = CalculatedAbreLv(abreData, abreData.Positions, abreData.ZusatzauftragCol.GetActiveList(), co, ae);
		co.BruttoSummeHauptauftrag = claSoll.GetCalculatedZusammenstellung().AngebotspreisBrutto;

		return CalculateAbreRechnung(abreData, r, co, ae);
	}

	/// <summary>
	/// Splits the gross amount of r by Auswertungskennzeichen, keyed by the Akz index, with "" for
	/// lines without Akz. The unrestricted total is computed first. The per-Akz parts are computed
	/// with deductions ignored and, except for a Teilschlussrechnung, limited to the invoice's own
	/// period. Each pass works on its own copy of r.
	/// </summary>
	public static Dictionary<string, decimal> CalculateBruttoSumForEveryAkz(ProjectConfig config, AbreProjectData abreData, Rechnung r, AvaError ae)
	{
		var res = new Dictionary<string, decimal>();
		var co = new SettingsCalculationRechnung(config.Taxes, config.Currency);
		var claSoll = CalculatedAbreLv(abreData, abreData.Positions, abreData.ZusatzauftragCol.GetActiveList(), co, ae);
		co.BruttoSummeHauptauftrag = claSoll.GetCalculatedZusammenstellung().AngebotspreisBrutto;

		// AllowedAkz null means no Akz filter, so this pass yields the full invoice total.
		co.Rr = new RechnungRestriction() { AllowedAkz = null };
		var ueberschreitung = CalculateAbreRechnung(abreData, r.Copy(), co, ae);

		// Without any Akz the whole total goes to the "" key.
		if (abreData.AkzCol.Count == 0)
		{
			res.Add("", ueberschreitung.Summen.RechnungsbetragBrutto.Gesamtpreis);
			return res;
		}

		co.IgnoreDeductions = true;
		foreach (AuswertungsKennZeichen akz in abreData.AkzCol)
		{
			co.Rr = new RechnungRestriction()
			{
				AllowedAkz = new List<string> { akz.Index },
				AllowedAz = r is not Teilschlussrechnung ? new List<string> { r.Parent.Index } : null
			};

			var aktrechnung = CalculateAbreRechnung(abreData, r.Copy(), co, ae);
			res.Add(akz.Index, aktrechnung.Summen.RechnungsbetragBrutto.Gesamtpreis);
		}

		co.Rr = new RechnungRestriction()
		{
			AllowedAkz = new List<string>() { "" },
			AllowedAz = r is not Teilschlussrechnung ? new List<string> { r.Parent.Index } : null
		};
		var rest = CalculateAbreRechnung(abreData, r.Copy(), co, ae);
		res.Add("", rest.Summen.RechnungsbetragBrutto.Gesamtpreis);

		// The parts are computed without deductions, so they need not add up to the total. The
		// difference is added to the part with the largest absolute value, with ties broken by
		// ordinal key order. Example: total 1000 with A 600, B 350 and "" 40 leaves a difference
		// of 10, so A becomes 610 and the parts sum to 1000.
		var plus = ueberschreitung.Summen.RechnungsbetragBrutto.Gesamtpreis - res.Values.Sum();
		var maxKey = res.OrderByDescending(x => Math.Abs(x.Value)).ThenBy(x => x.Key, StringComparer.Ordinal).First().Key;
		res[maxKey] += plus;

		co.IgnoreDeductions = false;

		return res;
	}

	/// <summary>
	/// Calculates one invoice against the restricted project data. positionsOriginal lets a caller
	/// choose the position set the restrictions start from; it defaults to the project's positions.
	/// Calculation errors are reported through ae, not thrown.
	/// </summary>
	public static CalculatedRechnung CalculateAbreRechnung(AbreProjectData abreData, Rechnung r, SettingsCalculationRechnung co, AvaError ae, PositionCollection? positionsOriginal = null)
	{
		positionsOriginal ??= abreData.Positions;

		CalculatedRechnung cre = new CalculatedRechnung();
		var index = GetPositionsIndexClass(abreData, co, ae);
		HauptgruppeCollection hauptgruppen;
		PositionCollection positions;
		PositionPreisCollection preise;
		NachlassCollection nachlaesse;
		ApplyPosRestrictions(index, positionsOriginal, abreData.Hauptgruppen, abreData.AbrePreise, abreData.Discounts, co.KeepStructure, out hauptgruppen, out positions, out preise, out nachlaesse);
		if (co.OgUnited)
		{
			Console.WriteLine(hauptgruppen.ToString());
		}

		if (r != null)
		{
			CalculateRechnung(cre, abreData, r, positions, preise, nachlaesse, co, ae);
		}

		return cre;
	}

	/// <summary>
	/// Works on a shallow copy of the position list, so the filters below remove entries only from
	/// the copy and not from the project.
	/// </summary>
	public static CalculatedSollIst CalculateSollIst(DataControl dc, AbreProjectData abreData, AuswertungsZeitraum az, SettingsCalculationSollIst cs, AvaError ae)
	{
		CalculatedSollIst res = new CalculatedSollIst();

		PositionCollection positions = (PositionCollection)abreData.Positions.ShallowCopy();
		// Without Regiepositionen, all of them are removed; with them, OnlyRegieposition keeps
		// only those. OnlyRegieposition has no effect when IncludeRegieposition is false.
		if (!cs.IncludeRegieposition)
		{
			positions.RemoveRegiepositionen();
		}
		else if (cs.OnlyRegieposition)
		{
			positions.RemoveAllButRegiepositionen();
		}

		// The Auftrag filter runs only when the selection count does not exceed the number of
		// Zusatzaufträge.
		if (cs.SelectedAuftraege.Count <= abreData.ZusatzauftragCol.Count)
		{
			positions.RemoveNotSelectedCgs(cs.SelectedAuftraege);
		}

		res.Calculate(dc, abreData, positions, az, abreData.AzCol, abreData.AmBlCol, cs, ae);

		return res;
	}
	/********************************/
	// Hilfsmethoden
	private static PositionsIndexClass? GetPositionsIndexClass(AbreProjectData abreData, SettingsCalculationRechnung co, AvaError ae)
	{
		// Without a position restriction string, a null index is passed on.
		if (string.IsNullOrEmpty(co.RestrictionPos))
		{
			return null;
		}

		return new PositionsIndexClass(abreData, co.RestrictionPos, ae);
	}

	/// <summary>
	/// Uses the invoice's own sheets when r is an Einzelrechnung, otherwise the project's
	/// measurement sheets. Any exception is passed to ae.OnError, so the caller gets the result
	/// object as far as it was filled instead of an exception.
	/// </summary>
	private static void CalculateRechnung(CalculatedRechnung cre, AbreProjectData abreData, Rechnung r, PositionCollection positions, PositionPreisCollection preise, NachlassCollection nachlaesse, SettingsCalculationRechnung co, AvaError ae)
	{

		try
		{
			cre.CalculateRechnung(abreData, (r as Einzelrechnung)?.AmBlEzCollection ?? abreData.AmBlCol, r, positions, preise, nachlaesse, co);

		}
		catch (Exception ex)
		{
			ae.OnError(ex);
		}
	}

	/// <summary>
	/// Runs the cost-control LV calculation on any ILvManagement, with the same restriction steps
	/// as the invoice methods. replacePreise is handed on to the result object rather than merged
	/// here.
	/// </summary>
	public static CalculatedLeistungsverzeichnisKostenkontrolle CalculatedKostenkontrolleLv(ILvManagement lvm, PositionPreisCollection preisCol, NachlassCollection nachlassCol, List<ICalcGroup> activeAuftragList, PositionPreisCollection? replacePreise, SettingsCalculation co, AvaError ae)
	{
		var res = new CalculatedLeistungsverzeichnisKostenkontrolle();

		PositionsIndexClass? index = null;
		if (!string.IsNullOrEmpty(co.RestrictionPos))
		{
			index = new PositionsIndexClass(lvm, co.RestrictionPos, ae);
		}

		HauptgruppeCollection hauptgruppen;
		PositionCollection positions;
		PositionPreisCollection preise;
		NachlassCollection nachlaesse;
		ApplyPosRestrictions(index, lvm.Positions, lvm.Hauptgruppen, preisCol, nachlassCol, co.KeepStructure, out hauptgruppen, out positions, out preise, out nachlaesse);
		if (co.OgUnited)
		{
			Console.WriteLine(hauptgruppen.ToString());
		}

		res.CalculatedLeistungsverzeichnis(positions, preise, nachlaesse, activeAuftragList, replacePreise, co);

		return res;
	}

	/// <summary>
	/// Convenience overload that takes prices, discounts and main groups from the project itself
	/// while the caller chooses the positions.
	/// </summary>
	public static CalculatedLeistungsverzeichnisAbrechnung CalculatedAbreLv(AbreProjectData abreData, PositionCollection positions, List<ICalcGroup> activeAuftragList, SettingsCalculation co, AvaError ae)
	{
		return CalculatedAbreLv(positions, abreData, abreData.AbrePreise, abreData.Discounts, activeAuftragList, co, ae);
	}

	public static CalculatedLeistungsverzeichnisAbrechnung CalculatedAbreLv(PositionCollection positionCol, ILvManagement lvm, PositionPreisCollection preisCol, NachlassCollection nachlassCol, List<ICalcGroup> activeAuftragList, SettingsCalculation co, AvaError ae)
	{
		var res = new CalculatedLeistungsverzeichnisAbrechnung();

		PositionsIndexClass? index = null;
		if (!string.IsNullOrEmpty(co.RestrictionPos))
		{
			index = new PositionsIndexClass(lvm, co.RestrictionPos, ae);
		}

		HauptgruppeCollection hauptgruppen;
		PositionCollection positions;
		PositionPreisCollection preise;
		NachlassCollection nachlaesse;
		ApplyPosRestrictions(index, positionCol, lvm.Hauptgruppen, preisCol, nachlassCol, co.KeepStructure, out hauptgruppen, out positions, out preise, out nachlaesse);
		if (co.OgUnited)
		{
			Console.WriteLine(hauptgruppen.ToString());
		}

		res.CalculatedLeistungsverzeichnis(positions, preise, nachlaesse, activeAuftragList, co);
		return res;
	}

	/// <summary>
	/// Collects each distinct Leistungszeitraum that appears as price group in an IstMenge entry,
	/// in first-seen order. lt limits the scan to positions of that Leistungsteil, and positions
	/// without IstMenge are skipped.
	/// </summary>
	public static LeistungsZeitraumCollection GetActiveLzCol(PositionCollection positions, Leistungsteil? lt = null)
	{
		var res = new LeistungsZeitraumCollection();

		foreach (AbrePosition pos in positions.OfType<AbrePosition>())
		{
			if (lt != null && pos.Leistungsteil != lt.Index)
			{
				continue;
			}
			if (pos.IstMenge == null)
			{
				continue;
			}

			foreach (MengenEntry me in pos.IstMenge.Entries)
			{
				if (me.PriceGroup is not LeistungsZeitraum lz)
				{
					continue;
				}

				if (!res.Contains(lz))
				{
					res.Add(lz);
				}
			}
		}
		return res;
	}

	/// <summary>
	/// Returns true as soon as one AbrePosition with a unit has an estimated target quantity.
	/// </summary>
	public static bool EstimatedSollmengeExists(PositionCollection positions)
	{
		foreach (var pos in positions.Where(p => p.Einheit.IsSet()).OfType<AbrePosition>())
		{
			if (pos.SollMengeEstimated.HasValue)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Positions are restricted first, because prices and discounts are then filtered against the
	/// already restricted positions.
	/// </summary>
	private static void ApplyPosRestrictions(PositionsIndexClass? resPos, PositionCollection positionCol, HauptgruppeCollection hgCol, PositionPreisCollection preisCol, NachlassCollection nachlassCol, bool keepStructure, out HauptgruppeCollection hauptgruppen, out PositionCollection positions, out PositionPreisCollection preise, out NachlassCollection nachlaesse)
	{
		LogicProject.ApplyPositionRestrictions(positionCol, resPos, keepStructure, out positions);
		LogicProject.ApplyHauptgruppeRestrictions(hgCol, resPos, out hauptgruppen);
		LogicProject.ApplyPositionPreisRestrictions(preisCol, positions, resPos, out preise);
		LogicProject.ApplyNachlassRestrictions(nachlassCol, positions, resPos, out nachlaesse);
	}

	/// <summary>
	/// Public overload that builds a fresh OriginalMeasurementPreparation whenever ignoreUpdate is
	/// set.
	/// </summary>
	public static void SetIstMenge(PositionCollection positions, AbreAmBlCollection amBlCollection, AuswertungsKennZeichenCollection akzCol, LeistungsZeitraumCollection lzCol, bool ignoreUpdate = false, RechnungRestriction rr = null, Dictionary<int, int> tsrMap = null, Rechnung r = null)
	{
		SetIstMenge(positions, amBlCollection, akzCol, lzCol, ignoreUpdate, rr, tsrMap, r, null);
	}

	/// <summary>
	/// Clears IstMenge of the given positions, then refills it from the sheets' position lines
	/// after a chain of filters. Every accepted line adds its rounded result for the sheet's
	/// period, Leistungszeitraum and Akz.
	/// </summary>
	internal static void SetIstMenge(PositionCollection positions, AbreAmBlCollection amBlCollection, AuswertungsKennZeichenCollection akzCol, LeistungsZeitraumCollection lzCol, bool ignoreUpdate, RechnungRestriction? rr, Dictionary<int, int>? tsrMap, Rechnung? r, OriginalMeasurementPreparation? originalMeasurements)
	{
		Teilschlussrechnung? tsr = r as Teilschlussrechnung;

		// The reset runs before the null check, so a null sheet collection leaves all quantities
		// cleared.
		ResetIstMenge(positions);

		if (amBlCollection == null)
		{
			return;
		}

		// With ignoreUpdate the sheets are replaced by the prepared original ones; a caller can
		// pass one shared preparation to reuse it across calls.
		if (ignoreUpdate)
		{
			amBlCollection = (originalMeasurements ?? new OriginalMeasurementPreparation()).GetSheets(amBlCollection);
		}

		foreach (AbreAmBl amBl in amBlCollection)
		{
			foreach (MbLine line in amBl.AmBr)
			{
				if (line.LType != MbLineType.Position)
				{
					continue;
				}

				if (line is not MblAbrePosition mbPos)
				{
					continue;
				}

				if (!RechnungRestriction.IsPosLineAllowed(rr, mbPos, amBl.Az))
				{
					continue;
				}

				// For a Teilschlussrechnung, only lines carrying its own number count.
				if (tsr != null && mbPos.GetTsrNumber(ignoreUpdate) != tsr.TsrNumber)
				{
					continue;
				}

				// For other invoices except a Schlussrechnung, a line is skipped when its
				// Teilschlussrechnung number is nonzero, appears in tsrMap, and maps to a period
				// id that is not after the sheet's period or the invoice's period. Example: tsrMap
				// {2: 5} with a sheet in period id 6 gives 5 <= 6, so the line is left out.
				if (r is not Schlussrechnung && tsr == null && mbPos.GetTsrNumber(ignoreUpdate) != 0 && tsrMap != null && tsrMap.ContainsKey(mbPos.GetTsrNumber(ignoreUpdate)) && (tsrMap[mbPos.GetTsrNumber(ignoreUpdate)] <= amBl.Az.Id || (r?.Parent != null && tsrMap[mbPos.GetTsrNumber(ignoreUpdate)] <= r.Parent.Id)))
				{
					continue;
				}

				// A Regierechnung counts only lines that reference Regiepositionen; every other
				// invoice counts only lines that reference non-Regie positions. A line without a
				// position reference fails both checks.
				if (r is Regierechnung)
				{
					if (mbPos.GetPosRef(ignoreUpdate)?.IsRegiePosition != true)
					{
						continue;
					}
				}
				else
				{
					if (mbPos.GetPosRef(ignoreUpdate)?.IsRegiePosition != false)
					{
						continue;
					}
				}

				if (!positions.Contains(mbPos.GetPosRef(ignoreUpdate)?.PosIndex))
				{
					continue;
				}

				if (positions[mbPos.GetPosRef(ignoreUpdate)?.PosIndex] is not AbrePosition pos || !pos.Einheit.IsSet())
				{
					continue;
				}

				// An unknown Akz or Leistungszeitraum key leaves the value null, and the quantity
				// is still added.
				AuswertungsKennZeichen akz = null;
				if (akzCol.Contains(mbPos.GetAkz(ignoreUpdate)))
				{
					akz = akzCol[mbPos.GetAkz(ignoreUpdate)];
				}

				LeistungsZeitraum lz = null;
				if (lzCol.Contains(mbPos.GetLz(ignoreUpdate)))
				{
					lz = lzCol[mbPos.GetLz(ignoreUpdate)];
				}

				// The reference is resolved with ignoreUpdate, but the result uses the sheet's own
				// IgnoreUpdatedValues flag. Rounding is to 3 decimals away from zero, so 2.0005
				// becomes 2.001.
				pos.IstMenge.AddMenge(MType.MeasuredResultValue, Math.Round(mbPos.GetResult(amBl.IgnoreUpdatedValues), 3, MidpointRounding.AwayFromZero), amBl.Az, lz, akz);

			}
		}
	}

	/// <summary>
	/// Adds quantities from the sheets of every Regierechnung onto the existing IstMenge. It does
	/// not reset first and applies no restriction or Teilschlussrechnung filters.
	/// </summary>
	public static void SetIstMengeRegie(PositionCollection positions, AuswertungsZeitraumCollection azCol, AuswertungsKennZeichenCollection akzCol, LeistungsZeitraumCollection lzCol, bool ignoreUpdate = false)
	{
		foreach (AuswertungsZeitraum az in azCol)
		{
			foreach (Rechnung r in az.AdditionalRechnungen)
			{
				if (r is not Regierechnung regierechnung)
				{
					continue;
				}
				foreach (AbreAmBl amBl in regierechnung.AmBlEzCollection)
				{
					foreach (MbLine line in amBl.AmBr)
					{
						if (line.LType != MbLineType.Position)
						{
							continue;
						}

						if (line is not MblAbrePosition mbPos)
						{
							continue;
						}

						if (!positions.Contains(mbPos.GetPosRef(ignoreUpdate)?.PosIndex))
						{
							continue;
						}

						if (positions[mbPos.GetPosRef(ignoreUpdate)?.PosIndex] is not AbrePosition pos)
						{
							continue;
						}
						if (!pos.Einheit.IsSet())
						{
							continue;
						}

						AuswertungsKennZeichen akz = null;
						if (akzCol.Contains(mbPos.GetAkz(ignoreUpdate)))
						{
							akz = akzCol[mbPos.GetAkz(ignoreUpdate)];
						}

						LeistungsZeitraum lz = null;
						if (lzCol.Contains(mbPos.GetLz(ignoreUpdate)))
						{
							lz = lzCol[mbPos.GetLz(ignoreUpdate)];
						}

						pos.IstMenge.AddMenge(MType.MeasuredResultValue, Math.Round(mbPos.GetResult(amBl.IgnoreUpdatedValues), 3, MidpointRounding.AwayFromZero), amBl.Az, lz, akz);
					}
				}
			}
		}
	}

	/// <summary>
	/// Works like SetIstMengeRegie, but for Einzelrechnungen; Regierechnung instances are skipped
	/// even when they also match Einzelrechnung.
	/// </summary>
	public static void SetIstMengeEinzel(PositionCollection positions, AuswertungsZeitraumCollection azCol, AuswertungsKennZeichenCollection akzCol, LeistungsZeitraumCollection lzCol, bool ignoreUpdate = false)
	{
		foreach (AuswertungsZeitraum az in azCol)
		{
			foreach (Rechnung r in az.AdditionalRechnungen)
			{
				if (r is not Einzelrechnung einzelrechnung)
				{
					continue;
				}
				if (r is Regierechnung)
				{
					continue;
				}
				foreach (AbreAmBl amBl in einzelrechnung.AmBlEzCollection)
				{
					foreach (MbLine line in amBl.AmBr)
					{
						if (line.LType != MbLineType.Position)
						{
							continue;
						}

						if (line is not MblAbrePosition mbPos)
						{
							continue;
						}

						if (!positions.Contains(mbPos.GetPosRef(ignoreUpdate)?.PosIndex))
						{
							continue;
						}

						if (positions[mbPos.GetPosRef(ignoreUpdate)?.PosIndex] is not AbrePosition pos)
						{
							continue;
						}
						if (!pos.Einheit.IsSet())
						{
							continue;
						}

						AuswertungsKennZeichen akz = null;
						if (akzCol.Contains(mbPos.GetAkz(ignoreUpdate)))
						{
							akz = akzCol[mbPos.GetAkz(ignoreUpdate)];
						}

						LeistungsZeitraum lz = null;
						if (lzCol.Contains(mbPos.GetLz(ignoreUpdate)))
						{
							lz = lzCol[mbPos.GetLz(ignoreUpdate)];
						}

						pos.IstMenge.AddMenge(MType.MeasuredResultValue, Math.Round(mbPos.GetResult(amBl.IgnoreUpdatedValues), 3, MidpointRounding.AwayFromZero), amBl.Az, lz, akz);
					}
				}
			}
		}
	}

	/// <summary>
	/// For each position with a unit, books the missing remainder as an Estimated quantity to
	/// lastAz and lastLz. An estimated target quantity takes precedence; otherwise the target is
	/// the position sum over auftragList. Example: Ist 80 with an estimate of 100 gives an
	/// Estimated entry of 20; Ist at or above the target adds nothing.
	/// </summary>
	public static void SetIstMengenKostenkontrollePrognose(PositionCollection positions, ICalcGroup lastAz, IPriceGroup lastLz, List<ICalcGroup> auftragList)
	{
		foreach (AbrePosition pos in positions.OfType<AbrePosition>())
		{
			if (!pos.Einheit.IsSet())
			{
				continue;
			}

			// The Ist sum includes entries of every kind and is 0 when IstMenge is null.
			var istMenge = pos.IstMenge?.Entries.Sum(e => e.Value) ?? 0M;
			if (pos.SollMengeEstimated.HasValue)
			{
				var sollMenge = pos.SollMengeEstimated.Value;
				if (istMenge < sollMenge)
				{
					pos.IstMenge ??= new MengeClass();
					pos.IstMenge.SetMenge(MType.Estimated, sollMenge - istMenge, lastAz, lastLz);
				}
				continue;
			}

			var prognoseMenge = pos.GetSum(new MengenSelectParams { CalcGroups = auftragList });
			if (istMenge < prognoseMenge)
			{
				pos.IstMenge ??= new MengeClass();
				pos.IstMenge.SetMenge(MType.Estimated, prognoseMenge - istMenge, lastAz, lastLz);
			}
		}
	}

	/// <summary>
	/// Clears quantities only on AbrePositions that already have an IstMenge object.
	/// </summary>
	public static void ResetIstMenge(PositionCollection positions)
	{
		foreach (AbrePosition pos in positions.OfType<AbrePosition>())
		{
			pos.IstMenge?.ResetMenge();
		}
	}

	/// <summary>
	/// Builds an export copy. The copy gets copies of the given sheets, re-referenced to its own
	/// positions. Ist quantities are then set from the given sheets, and groups without quantity in
	/// the periods active for az are removed. A null sheet collection keeps the copy's sheets and
	/// leaves Ist quantities cleared.
	/// </summary>
	public static AbreProjectData ArrangeProjectForExport(LizenzMode lizMode, AbreProjectData sourceData, AuswertungsZeitraum az, AbreAmBlCollection abreAmBl, ProjectConfig prjConfig, ExportParamsAbrechnung exportParamsLv, AvaError ae)
	{
		AbreProjectData res = CopyProjectForExport(lizMode, sourceData, ae);

		if (exportParamsLv.OgUnited)
		{
			var canAutoCalcKalk = prjConfig.AutoCalcKalk;
		}

		if (abreAmBl != null)
		{
			AbreAmBlCollection amBlColCopy = new AbreAmBlCollection();
			foreach (AbreAmBl item in abreAmBl)
			{
				AbreAmBl amBlCopy = new AbreAmBl(item);
				amBlCopy.ReReferencePositions(res.Positions);
				amBlColCopy.Add(amBlCopy);
			}
			res.AmBlCol = amBlColCopy;
		}

		// Lookups run on res.Positions, so the quantities land on the copied positions.
		SetIstMenge(res.Positions, abreAmBl, res.AkzCol, res.LzCol);

		res.Positions = RemoveNoIstMengenGroupsFromPosCollection(res.Positions, res.AzCol.GetActiveCalcGroups(az));

		return res;
	}

	/// <summary>
	/// Copies the project and drops every position whose main group or upper group holds no
	/// UngeteiltePosition or Folgeposition. It then repairs the copy's references and, in Demo
	/// mode, limits the result to at most ten positions.
	/// </summary>
	private static AbreProjectData CopyProjectForExport(LizenzMode lizMode, AbreProjectData data, AvaError ae)
	{
		var res = new AbreProjectData(data);

		var proPos = data.Positions.Where(pos => pos.Typ == PosTyp.UngeteiltePosition || pos.Typ == PosTyp.Folgeposition);
		var overrideHg = data.Hauptgruppen.Where(hg => proPos.All(pos => pos.Hauptgruppe != hg)).ToList();
		var overrideOg = data.Obergruppen.Where(og => proPos.All(pos => pos.Obergruppe != og)).ToList();

		foreach (Position pos in data.Positions)
		{
			if (overrideHg.Contains(pos.Hauptgruppe) || overrideOg.Contains(pos.Obergruppe))
			{
				res.Positions.Remove(pos);
			}
		}

		// After the removals, the copied positions, prices and sheets are made to point at objects
		// of the copy rather than the source.
		LogicProject.FixCopiedPositionReferences(res.Positions, res.Hauptgruppen, res.Obergruppen);
		LogicProject.FixCopiedPreisData(res.Positions, res.AbrePreise, res.Discounts, null);
		foreach (var amBl in res.AmBlCol)
		{
			amBl.ReReferencePositions(res.Positions);
		}

		// Demo truncation takes the first ten positions, then walks backwards and drops trailing
		// ones until it reaches the last Folgeposition or UngeteiltePosition, so the cut ends on
		// such a position.
		const int MaxPositions = 10;
		if (res.Positions.Count > MaxPositions && lizMode == LizenzMode.Demo)
		{
			var truncatedPositions = res.Positions.Take(MaxPositions).ToList();

			PositionCollection correctedTruncatedPositions = new PositionCollection();
			bool relevantPositionAdded = false;
			for (int i = truncatedPositions.Count - 1; i >= 0; i--)
			{
				var pos = truncatedPositions[i];
				if (pos.Typ == PosTyp.Folgeposition || pos.Typ == PosTyp.UngeteiltePosition)
				{
					relevantPositionAdded = true;
				}
				if (relevantPositionAdded)
				{
					correctedTruncatedPositions.Add(pos);
				}
			}

			if (correctedTruncatedPositions.Count < res.Positions.Count)
			{
				ae.OnError(Resources.LogicAbreProject_DemoVersionRestriction, ErrorType.Information, Resources.LogicAbreProject_ExportIsLimitedTo10Positions);
			}

			res.Positions = correctedTruncatedPositions;
		}

		// SelectedLb is taken over from the source.
		res.SelectedLb = data.SelectedLb;

		return res;
	}

	/// <summary>
	/// Removes group headers and all their members when no position below them has an Ist quantity
	/// in the active calc groups. Each index list starts with every group of its level as a removal
	/// candidate. A position with a nonzero sum removes each of its ancestors from the lists.
	/// Positions with any ancestor still listed are left out.
	/// </summary>
	public static PositionCollection RemoveNoIstMengenGroupsFromPosCollection(PositionCollection positions, List<ICalcGroup> activeCalcGroups)
	{
		var baseGpSet = positions.Where(pos => pos.Typ == PosTyp.Grundposition || pos.Typ == PosTyp.UngeteiltePosition).Select(pos => pos.PosIndex).ToList();
		var baseUuuUlgSet = positions.Where(pos => pos.Typ == PosTyp.UuuUlg).Select(pos => pos.PosIndex).ToList();
		var baseUuUlgSet = positions.Where(pos => pos.Typ == PosTyp.UuUlg).Select(pos => pos.PosIndex).ToList();
		var baseUUlgSet = positions.Where(pos => pos.Typ == PosTyp.UUlg).Select(pos => pos.PosIndex).ToList();
		var baseUlgSet = positions.Where(pos => pos.Typ == PosTyp.Ulg).Select(pos => pos.PosIndex).ToList();
		var baseLgSet = positions.Where(pos => pos.Typ == PosTyp.Lg).Select(pos => pos.PosIndex).ToList();
		var baseOgSet = positions.Where(pos => pos.Typ == PosTyp.Og).Select(pos => pos.PosIndex).ToList();
		var baseHgSet = positions.Where(pos => pos.Typ == PosTyp.Hg).Select(pos => pos.PosIndex).ToList();

		foreach (Position pos in positions.Where(pos => pos.Einheit.IsSet()))
		{
			if (pos is AbrePosition absPos && absPos.IstMenge != null)
			{
				// Sums within the 0.001 tolerance count as zero, so tiny rounding residues do not
				// keep a group.
				if (absPos.IstMenge.GetSum(activeCalcGroups, null, null, default(MType), 0.001M) != 0)
				{
					var hg = pos.GetBasePositionPosIndexString(PosTyp.Hg);
					var og = pos.GetBasePositionPosIndexString(PosTyp.Og);
					var lg = pos.GetBasePositionPosIndexString(PosTyp.Lg);
					var ug = pos.GetBasePositionPosIndexString(PosTyp.Ulg);
					var uug = pos.GetBasePositionPosIndexString(PosTyp.UUlg);
					var uuug = pos.GetBasePositionPosIndexString(PosTyp.UuUlg);
					var uuuug = pos.GetBasePositionPosIndexString(PosTyp.UuuUlg);
					var gp = pos.GetBasePositionPosIndexString(PosTyp.Grundposition);
					baseHgSet.Remove(hg);
					baseOgSet.Remove(og);
					baseLgSet.Remove(lg);
					baseUlgSet.Remove(ug);
					baseUUlgSet.Remove(uug);
					baseUuUlgSet.Remove(uuug);
					baseUuuUlgSet.Remove(uuuug);
					baseGpSet.Remove(gp);
				}
			}
		}

		// The source order is kept; only positions with no remaining candidate ancestor are
		// copied.
		PositionCollection res = new PositionCollection();
		foreach (Position pos in positions)
		{
			var hg = pos.GetBasePositionPosIndexString(PosTyp.Hg);
			var og = pos.GetBasePositionPosIndexString(PosTyp.Og);
			var lg = pos.GetBasePositionPosIndexString(PosTyp.Lg);
			var ug = pos.GetBasePositionPosIndexString(PosTyp.Ulg);
			var uug = pos.GetBasePositionPosIndexString(PosTyp.UUlg);
			var uuug = pos.GetBasePositionPosIndexString(PosTyp.UuUlg);
			var uuuug = pos.GetBasePositionPosIndexString(PosTyp.UuuUlg);
			var gp = pos.GetBasePositionPosIndexString(PosTyp.Grundposition);

			if (baseGpSet != null && baseGpSet.Contains(gp))
			{
				continue;
			}

			if (baseUuuUlgSet != null && baseUuuUlgSet.Contains(uuuug))
			{
				continue;
			}

			if (baseUuUlgSet != null && baseUuUlgSet.Contains(uuug))
			{
				continue;
			}

			if (baseUUlgSet != null && baseUUlgSet.Contains(uug))
			{
				continue;
			}

			if (baseUlgSet != null && baseUlgSet.Contains(ug))
			{
				continue;
			}

			if (baseLgSet != null && baseLgSet.Contains(lg))
			{
				continue;
			}

			if (baseOgSet != null && baseOgSet.Contains(og))
			{
				continue;
			}

			if (baseHgSet != null && baseHgSet.Contains(hg))
			{
				continue;
			}

			res.Add(pos);
		}

		return res;
	}

	public static void ApplyUmrechnungsprozenteToPreis(PositionPreisCollection abrePreise, LeistungsZeitraumCollection lzCol, UmrechnungsprozenteCollection umrechnung, PositionCollection? restriction = null)
	{
		var newLzCol = new LeistungsZeitraumCollection();
		var extendedLzCol = (LeistungsZeitraumCollection)lzCol.ShallowCopy();
		foreach (UmrechnungsprozenteEntry u in umrechnung)
		{
			var lz = new LeistungsZeitraum(u.StartDate.Year, u.StartDate.Month);
			if (!extendedLzCol.Contains(lz))
			{
				extendedLzCol.Add(lz);
				newLzCol.Add(lz);
			}
		}

		// Entries are grouped by Leistungsteil index and six-character date, so several entries
		// for the same part and month are applied one after another to the same price.
		var allChanges = umrechnung.ToLookup(entry => (entry.ReferenceLt.Index, entry.StartDate.ToDateString6()));

		var allLzData = extendedLzCol.Select(lz => (lz, lzShortDate: lz.GetDate6())).ToArray();

		foreach (PositionPreis pp in abrePreise)
		{
			if (restriction != null && !restriction.Contains(pp.Index))
			{
				continue;
			}

			if (pp is not PositionPreisIndexed ppIndexed)
			{
				continue;
			}

			PositionPreis modified = new PositionPreis(ppIndexed);

			foreach (var time in ppIndexed.TimeDependedPriceData.ToList())
			{
				if (!time.IsAutoGenerated)
				{
					continue;
				}
				ppIndexed.TimeDependedPriceData.Remove(time);
			}

			foreach (var (lz, lzDate) in allLzData)
			{
				var group = allChanges[((pp.Parent.Leistungsteil, lzDate))];
				if (!group.Any())
				{
					continue;
				}

				var ppgd = new PositionPreisGroupDependent(modified, lz);
				foreach (var entry in group)
				{
					ppgd.ApplyPercentChange(entry.GetUrArray());
				}

				ppgd.IsAutoGenerated = true;
				// A price for a newly added month is moved onto the month chosen by GetValidLz.
				ppgd.PriceGroup = GetValidLz(extendedLzCol, newLzCol, lz);

				// The entry is stored under its own index, replacing any entry with the same key.
				ppIndexed.TimeDependedPriceData[ppgd.Index] = ppgd;
			}
		}
	}

	/// <summary>
	/// Returns currentLz unless it is in invalidLzCol. In that case it returns the first later
	/// entry of allLzCol, in that collection's order, that is not invalid. Example: [Jan, Feb, Mar]
	/// with Feb invalid maps Feb to Mar. Without such a later entry, currentLz itself is returned.
	/// </summary>
	public static LeistungsZeitraum GetValidLz(LeistungsZeitraumCollection allLzCol, LeistungsZeitraumCollection invalidLzCol, LeistungsZeitraum currentLz)
	{
		if (!invalidLzCol.Contains(currentLz))
		{
			return currentLz;
		}

		var found = false;
		foreach (var lz in allLzCol)
		{
			if (found)
			{
				if (invalidLzCol.Contains(lz))
				{
					continue;
				}
				else
				{
					return lz;
				}
			}
			if (lz == currentLz)
			{
				found = true;
			}
		}
		return currentLz;
	}

	/// <summary>
	/// Links measurement lines that have no position reference to the position named by their
	/// ImportedPositionIndex. It clears that index once used and reports each link as information
	/// through ae. Lines that already have a current reference are left as they are.
	/// </summary>
	public static void ResolveMbPositionen(AbreProjectData abreData, AvaError ae)
	{
		#region Punkt 3 der Funktionsbeschreibung
		//Für alle Mesungsarten die es gibt 

		foreach (Mengenberechnung mb in abreData.GetAllMb())
		{
			foreach (MbLine line in mb)
			{
				if (line is not MblPosition mbLine)
				{
					continue;
				}

				if (mbLine.GetPosRef(false) != null)
				{
					continue;
				}

				// Only a line without an original reference is linked here.
				if (mbLine.GetPosRef(true) == null)
				{
					if (mbLine.ImportedPositionIndex != null && abreData.Positions.Contains(mbLine.ImportedPositionIndex))
					{
						mbLine.SetPosRef(abreData.Positions[mbLine.ImportedPositionIndex]);
						mbLine.ImportedPositionIndex = null;
						ae.OnError(mbLine.Prefix, ErrorType.Information, "Position {0} in Aufmaßblatt erkannt und referenziert!", mbLine.GetPosRef(false).PrintPosNumber(false, "Z", false));
					}
				}

				// For an AbrePosition line, the updated variant is linked separately, independent
				// of the check above.
				if (mbLine is MblAbrePosition { UpdatedPosition: not null } abrePos && abrePos.UpdatedPosition.GetPosRef(false) == null && abrePos.UpdatedPosition.ImportedPositionIndex != null && abreData.Positions.Contains(abrePos.UpdatedPosition.ImportedPositionIndex))
				{
					abrePos.UpdatedPosition.SetPosRef(abreData.Positions[abrePos.UpdatedPosition.ImportedPositionIndex]);
					abrePos.UpdatedPosition.ImportedPositionIndex = null;
					ae.OnError(mbLine.Prefix, ErrorType.Information, "Position {0} in Aufmaßblatt erkannt und referenziert!", abrePos.GetPosRef(false).PrintPosNumber(false, "Z", false));
				}
			}
		}
		#endregion

	}

	/// <summary>
	/// Removes the position, then removes groups left without positions. Everything missing
	/// afterwards, including the position itself, is treated as deleted. The dictionary is built
	/// before the removal and requires unique PosIndex values among AbrePositions.
	/// </summary>
	public static void DeleteAbrePos(AbreProjectData abreData, AbrePosition currentAbrePos)
	{
		List<AbrePosition> possInBudgetVG = new();
		if (abreData.Positions.Contains(currentAbrePos.Index))
		{
			var abrePosDict = abreData.Positions.OfType<AbrePosition>().ToDictionary(pos => pos.PosIndex, pos => pos);
			abreData.Positions.Remove(currentAbrePos);

			abreData.Positions = abreData.Positions.RemoveNoPositionGroupsFromPosCollection();
			foreach (KeyValuePair<string, AbrePosition> item in abrePosDict)
			{
				if (!abreData.Positions.Contains(item.Key))
				{
					possInBudgetVG.Add(item.Value);
				}
			}
		}

		// For project-added texts, the deleted contents go to the trash bin. The text entry is
		// removed when no position uses it; otherwise only alternatives whose content id is no
		// longer used are removed.
		foreach (var group in possInBudgetVG.GroupBy(pos => pos.TextIndex))
		{
			var textIndex = group.Key;
			if (abreData.Zusatzpositionen.Contains(textIndex) && abreData.Zusatzpositionen[textIndex].Herkunft == PosHerkunft.Projektzusatz)
			{
				foreach (AbrePosition abrePosition in group)
				{
					LogicItemDelete.PutPosInTrashBin(abreData, textIndex, abrePosition.ContentId);
				}

				var remainingContentIds = abreData.Positions.Where(pos => pos.TextIndex == textIndex).Select(pos => pos.ContentId).ToHashSet();
				if (!remainingContentIds.Any())
				{
					abreData.Zusatzpositionen.Remove(textIndex);
				}
				else
				{
					var removedIds = abreData.Zusatzpositionen[textIndex].GetContentAlternatives().GetKeys().Where(id => !remainingContentIds.Contains(id)).ToList();
					foreach (var id in removedIds)
					{
						abreData.Zusatzpositionen[textIndex].RemoveAlternativeText(id, abreData);
					}
				}
			}
		}

		// Prices of all deleted positions are removed from both the current and the original price
		// lists.
		foreach (AbrePosition pos in possInBudgetVG)
		{
			if (abreData.AbrePreise.Contains(pos.Index))
			{
				abreData.AbrePreise.Remove(pos.Index);
			}
			if (abreData.OriginalAbrePreise.Contains(pos.Index))
			{
				abreData.OriginalAbrePreise.Remove(pos.Index);
			}
		}
	}

	/// <summary>
	/// Checks whether the Regie flag of currentPos may be toggled and shows an error box when it
	/// may not. A normal position with Ist entries cannot become Regie. A Regieposition referenced
	/// by any line of a Regierechnung sheet, through its original or updated reference, cannot
	/// become normal. Null returns false.
	/// </summary>
	public static bool ValidateChangeRegieposition(AuswertungsZeitraumCollection azCol, AbrePosition currentPos)
	{
		if (currentPos == null)
		{
			return false;
		}

		if (!currentPos.IsRegiePosition && currentPos.IstMenge != null && currentPos.IstMenge.Entries.Count > 0)
		{
			FormUtils.ShowMessageBoxError(Resources.LogicAbreProject_PosCantBeChangedToRegiePosHasIstAmountsInAbschlagsrechnung);
			return false;
		}

		if (currentPos.IsRegiePosition)
		{
			foreach (AuswertungsZeitraum az in azCol)
			{
				foreach (Rechnung r in az.AdditionalRechnungen)
				{
					if (r is not Regierechnung regierechnung)
					{
						continue;
					}

					foreach (AbreAmBl amBl in regierechnung.AmBlEzCollection)
					{
						foreach (MbLine mbLine in amBl.AmBr)
						{
							if (mbLine is not MblAbrePosition mbPos)
							{
								continue;
							}

							if (mbPos.GetPosRef(true) == currentPos || mbPos.GetPosRef(false) == currentPos)
							{
								FormUtils.ShowMessageBoxError(string.Format(Resources.LogicAbreProject_ThisRegiePosIsUsedInRegierechnungX, regierechnung.RrNumber));
								return false;
							}
						}
					}
				}
			}
		}

		return true;
	}

	/// <summary>
	/// Berechnet die prozentuale Verteilung der Rechnung auf die Kostenträger anhand des Nettobetrags je Auswertungskennzeichen.
	/// Wenn es keine Auswertungskennzeichen gibt, werden die hinterlegten Prozentsätze der Kostenträger zurückgegeben.
	/// </summary>
	/// <param name="abreData">Die Projektsdaten.</param>
	/// <param name="r">Die zu berechnende Rechnung.</param>
	/// <param name="co">Die Berechnungseinstellungen.</param>
	/// <param name="calculateNetto">Die Funktion zur Berechnung des Nettobetrags.</param>
	/// <returns>Ein Dictionary mit der prozentualen Verteilung der Rechnung.</returns>
	private static Dictionary<string, decimal> CalculateResultPercentagePerAz(AbreProjectData abreData, Rechnung r, SettingsCalculationRechnung co, Func<Rechnung, decimal> calculateNetto)
	{
		// Works on a shallow copy, so Akz entries outside co.Rr.AllowedAkz are removed only
		// locally; the original AllowedAkz list is saved for restoring later.
		var akzCol = abreData.AkzCol.ShallowCopy();
		List<string>? allowedAkz = null;
		if (co.Rr == null)
		{
			// A missing restriction is created on co and stays there after return.
			co.Rr = new RechnungRestriction();
		}
		else
		{
			if (co.Rr.AllowedAkz != null)
			{
				allowedAkz = co.Rr.AllowedAkz.ToList();
				foreach (var akz in akzCol.ToList())
				{
					if (!co.Rr.AllowedAkz.Contains(akz.Index))
					{
						akzCol.Remove(akz);
					}
				}
			}
		}

		// If no Akz remains, the stored percentages of each Kostenträger are returned unchanged.
		if (akzCol.Count == 0)
		{
			Dictionary<string, decimal> resDict = new Dictionary<string, decimal>();
			foreach (var kt in abreData.KostentraegerCol)
			{
				resDict[kt.Index] = kt.Percentage.Value;
			}
			return resDict;
		}

		// Akz netto amounts are taken from the invoice's own period with deductions ignored; co is
		// changed back further down.
		co.Rr.AllowedAz = new List<string> { r.Parent.Index };
		co.IgnoreDeductions = true;

		Dictionary<string, decimal> partitialNettoSum = new Dictionary<string, decimal>();
		// With no Kostenträger, the loop runs only for a Teilschlussrechnung; otherwise it sees no
		// Akz and the result is empty.
		foreach (AuswertungsKennZeichen akz in abreData.KostentraegerCol.Count != 0 || r is Teilschlussrechnung ? (IEnumerable<AuswertungsKennZeichen>)akzCol : [])
		{
			co.Rr.AllowedAkz = new List<string> { akz.Index };
			var akzNetto = calculateNetto(r);
			if (akzNetto == Decimal.Zero)
			{
				continue;
			}
			foreach (var kt in abreData.KostentraegerCol)
			{
				decimal percentage = (decimal)kt.Percentage.Value;
				// An Akz-specific percentage overrides the general one. Each share is rounded to 2
				// decimals; for example, an Akz netto of 1000 at 60% adds 600 to that
				// Kostenträger.
				if (kt.Percentage.AkzSpecificValue.TryGetValue(akz.Index, out decimal akzSpecificValue))
				{
					percentage = akzSpecificValue;
				}
				partitialNettoSum.TryAdd(kt.Index, Decimal.Zero);
				partitialNettoSum[kt.Index] += Math.Round(akzNetto * percentage / 100, 2);
			}
		}

		co.IgnoreDeductions = false;
		co.Rr.AllowedAkz = allowedAkz;

		var totalSum = partitialNettoSum.Values.Sum();
		var resultDict = new Dictionary<string, decimal>();
		decimal totalPercentage = 0M;
		string maxKey = null;
		decimal maxPercent = decimal.MinValue;

		// AllowedAz is cleared, not restored, after the loop.
		co.Rr.AllowedAz = null;
		foreach (var entry in partitialNettoSum)
		{
			// Shares become percentages rounded to 4 decimals, and the difference to 100 goes to
			// the first entry with the highest percentage. Example: three equal shares give
			// 33.3333 each, a total of 99.9999, so the first becomes 33.3334. A zero total gives 0
			// for all entries, then 100 to the first key.
			decimal partPercent = totalSum != Decimal.Zero ? Math.Round((entry.Value / totalSum) * 100M, 4) : Decimal.Zero;
			resultDict[entry.Key] = partPercent;
			totalPercentage += partPercent;
			if (partPercent > maxPercent)
			{
				maxPercent = partPercent;
				maxKey = entry.Key;
			}
		}

		if (maxKey != null && totalPercentage != 100M)
		{
			resultDict[maxKey] += (100M - totalPercentage);
			resultDict[maxKey] = Math.Round(resultDict[maxKey], 4);
		}

		return resultDict;
	}

	/// <summary>
	/// Berechnet und speichert prozentualen Verteilungen der Kostenträger für alle übergebenen Rechnungen nach Netto.
	/// Die berechneten Verteilungen werden auch in den Kostenträger-Objekten hinterlegt.
	/// </summary>
	/// <param name="abreData">Die Projektdaten.</param>
	/// <param name="rechnungen">Liste der zu berechnenden Rechnungen ohne Mwst.</param>
	/// <param name="kostentraegerList">Liste der Kostenträger.</param>
	/// <param name="co">Berechnungseinstellungen.</param>
	/// <param name="ae">Fehler- und Statusbehandlung.</param>
	public static void CalculateAndStoreSplits(AbreProjectData abreData, List<Rechnung> rechnungen, KostentraegerCollection kostentraegerList, SettingsCalculationRechnung co, AvaError ae)
	{
		// For an empty invoice list, nothing is calculated or stored.
		if (rechnungen.Count == 0)
		{
			return;
		}
		var index = GetPositionsIndexClass(abreData, co, ae);
		HauptgruppeCollection hauptgruppen;
		PositionCollection positions;
		PositionPreisCollection preise;
		NachlassCollection nachlaesse;
		ApplyPosRestrictions(index, abreData.Positions, abreData.Hauptgruppen, abreData.AbrePreise, abreData.Discounts, co.KeepStructure, out hauptgruppen, out positions, out preise, out nachlaesse);

		if (co.OgUnited)
		{
			Console.WriteLine(hauptgruppen.ToString());
		}

		// One batch over the restricted data serves every netto calculation for all invoices.
		KostentraegerCalculationBatch batch = new KostentraegerCalculationBatch(abreData, positions, preise, nachlaesse, co, ae);

		Dictionary<string, decimal> cumulativeResult = new Dictionary<string, decimal>();
		decimal totalAbsoluteAmount = 0M;

		foreach (var rechnung in rechnungen)
		{
			// co.Rr.AllowedAz is saved and put back after the split, because
			// CalculateResultPercentagePerAz leaves it null.
			var allowedAkz = (co.Rr?.AllowedAz != null) ? co.Rr.AllowedAz.ToList() : null;
			var currentRechnungResult = CalculateResultPercentagePerAz(abreData, rechnung, co, batch.CalculateNetto);
			if (co.Rr != null && allowedAkz != null)
			{
				co.Rr.AllowedAz = allowedAkz;
			}
			// Calculates the invoice's full netto under the restored restriction; this amount
			// weights the invoice in the running total.
			var currentRechnungSum = batch.CalculateNetto(rechnung);
			totalAbsoluteAmount += currentRechnungSum;

			foreach (var kostentraeger in kostentraegerList)
			{
				if (currentRechnungResult.TryGetValue(kostentraeger.Index, out decimal percent))
				{
					// Absolute amounts per Kostenträger accumulate over the invoices in list
					// order, so each stored cumulative value covers this invoice and all before
					// it. Example: 1000 at 60%, then 500 at 100%, gives 1100 of 1500, which is
					// 73.3333%.
					decimal absoluteForThisRechnung = currentRechnungSum * percent / 100M;
					if (!cumulativeResult.ContainsKey(kostentraeger.Index))
					{
						cumulativeResult[kostentraeger.Index] = Decimal.Zero;
					}
					cumulativeResult[kostentraeger.Index] += absoluteForThisRechnung;
				}
			}

			var cumulativePercentages = new Dictionary<string, decimal>();
			string maxKey = null;
			decimal maxPercent = decimal.MinValue;
			decimal totalCalculated = 0M;

			foreach (var kostentraeger in kostentraegerList)
			{
				var fraction = (totalAbsoluteAmount != Decimal.Zero) ? Math.Round(cumulativeResult.GetValueOrDefault(kostentraeger.Index) / totalAbsoluteAmount * 100M, 4) : Decimal.Zero;
				cumulativePercentages[kostentraeger.Index] = fraction;
				totalCalculated += fraction;

				if (fraction > maxPercent)
				{
					maxPercent = fraction;
					maxKey = kostentraeger.Index;
				}

				// Both results are stored under the period index of the invoice's parent, so a
				// later invoice of the same period overwrites an earlier one.
				kostentraeger.Percentage.ResultPercentagePerAz[rechnung.Parent.Index] = currentRechnungResult.GetValueOrDefault(kostentraeger.Index);
			}

			// Applies the same rounding rule as for a single invoice: the remainder goes to the
			// first highest percentage.
			if (maxKey != null && totalCalculated != 100M)
			{
				cumulativePercentages[maxKey] += (100M - totalCalculated);
				cumulativePercentages[maxKey] = Math.Round((cumulativePercentages[maxKey]), 4);
			}

			foreach (var kostentraeger in kostentraegerList)
			{
				kostentraeger.Percentage.CumulatedResultPercentagePerAz[rechnung.Parent.Index] = cumulativePercentages.GetValueOrDefault(kostentraeger.Index);
			}
		}
	}
}
