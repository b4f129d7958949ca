/*
 * Checks whether the Obergruppen under each Hauptgruppe (or under the project root when there are
 * no Hauptgruppen) can be combined into one, and performs that combination for export.
 * SetStructureInfo runs the checks against a throwaway AvaError to decide whether the operation is
 * offered, and flags whether the structure info changed. UniteObergruppenForExport validates and
 * then calls UniteGroup per Hauptgruppe. It replaces that group's Obergruppen with the single one
 * UniteGroup produced and rebuilds the local bidder's price and discount collections. The checks
 * require one shared Leistungsbuch and matching text and tax id among positions with the same
 * UnitedPosIndex. Each bidder's prices and position discounts must also agree once the Obergruppe
 * is dropped from the index.
 */
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.Logics;

public static partial class LogicProject
{
	public static void SetStructureInfo(
		ref StructureInfoResult sir,
		ProjectConfig config,
		string posRes,
		ILvManagement lvm,
		List<BieterClass> bieterList,
		SchaetzDatenPreisCollection schaetzpreise,
		AvaError ae)
	{
		// Kept so UpdateRequired can tell whether CanUniteOgs changed.
		var originalCanUniteOgs = sir.CanUniteOgs;
		string structMessage = null;
		PositionsIndexClass resPos = null;
		if (!String.IsNullOrEmpty(posRes))
		{
			resPos = new PositionsIndexClass(lvm, posRes, ae);
		}
		// Offered only when at least one Obergruppe exists and there is either no restriction or
		// the restriction is a Hauptgruppe-level position.
		sir.CanUniteOgs = lvm.Obergruppen.Count > 0 && (resPos == null || resPos.Typ == PosTyp.Hg);
		var originalMaxType = sir.HighestType;
		// The default position keeps an empty project from yielding a null type.
		var posInfo = lvm.Positions.FirstOrDefault() ?? new LeistungsPosition { Leistungsgruppe = "01" };
		sir.HighestType = posInfo.Typ;
		if (resPos != null && resPos.Typ != PosTyp.None)
		{
			sir.HighestType = resPos.Typ;
		}
		// UpdateRequired becomes true if either HighestType or CanUniteOgs changed. For example,
		// the same type with CanUniteOgs going from true to false still gives true.
		var resetUpdateRequired = (originalMaxType != sir.HighestType);
		if (sir.CanUniteOgs)
		{
			// A separate AvaError keeps validation findings out of the caller's ae; they only end
			// up in sir.Message.
			var ae2 = new AvaError("Validation");
			// partlyUnited is false, so every Hauptgruppe is checked, not only those flagged
			// IsOgUnited.
			ValidateObergruppenZusammenfassen(lvm, config, bieterList, schaetzpreise, false, resPos, ae2);
			sir.CanUniteOgs = ae2.IsSuccessful();
			if (!sir.CanUniteOgs && ae2.ErrorList.Count > 0)
			{
				structMessage = String.Join(Environment.NewLine, ae2.ErrorList.Select(e => e.ToString()));
			}
		}
		else
		{
			structMessage = String.Format(Resources.LogicProject_NotEnoughStructuresForOperation, VersionSpecific.OgPlural);
		}

		if (resetUpdateRequired == false)
		{
			resetUpdateRequired = !(originalCanUniteOgs == sir.CanUniteOgs);
		}
		sir.UpdateRequired = resetUpdateRequired;
		sir.Message = structMessage;
	}
	/// <summary>
	/// The price and discount collections are passed by ref to every UniteGroupForExport call, so
	/// results from all Hauptgruppen accumulate in them before replacing the bidder's data.
	/// </summary>
	public static void UniteObergruppenForExport(ProjectConfig prjConfig, ref LvProjectData project, SettingsMengenRounding mro, AvaError ae)
	{
		ae.Ct.ThrowIfCancellationRequested();
		var pprCol = new PositionPreisCollection();
		var nachlaesse = new NachlassCollection();
		if (project.Hauptgruppen.Count > 0)
		{
			foreach (var hg in project.Hauptgruppen)
			{
				UniteGroupForExport(prjConfig, ref project, ref pprCol, ref nachlaesse, hg, mro, ae);
			}
		}
		else
		{
			UniteGroupForExport(prjConfig, ref project, ref pprCol, ref nachlaesse, null, mro, ae);
		}

		// Top-level discounts are combined into one entry under string.Empty. The first is copied
		// in and each later one is merged into that entry.
		foreach (var nachlass in project.LocalBieter.Discounts.Where(n => n.Parent == null))
		{
			if (!nachlaesse.Contains(string.Empty))
			{
				nachlaesse.Add(new Nachlass(nachlass));
			}
			else
			{
				nachlaesse[string.Empty].Merge(nachlass);
			}
		}

		project.LocalBieter.ProjectPreise = pprCol;
		project.LocalBieter.Discounts = nachlaesse;

		// Without Hauptgruppen the copied price data and parameters get extra fix-ups, and the
		// first Obergruppe still listed is removed through LogicGroup.
		if (project.Hauptgruppen.Count == 0)
		{
			FixCopiedPreisData(project.Positions, project.LocalBieter.ProjectPreise,
				project.LocalBieter.Discounts, project.ProjektSchaetzpreise);
			FixCopiedParameters(project.Positions);

			var lGroup = new LogicGroup(project);
			if (project.Obergruppen.Count > 0)
			{
				lGroup.RemoveObergruppe(project.Obergruppen.First(), ae);
			}
		}
	}

	private static void UniteGroupForExport(ProjectConfig prjConfig, ref LvProjectData project, ref PositionPreisCollection preise, ref NachlassCollection nachlaesse, Hauptgruppe hg, SettingsMengenRounding mro, AvaError ae)
	{
		// ae2 shares the cancellation token but collects its own errors, so they can be copied
		// into ae only when validation fails.
		ae.Ct.ThrowIfCancellationRequested();
		var ae2 = new AvaError(string.Format(Resources.StructureUnited, VersionSpecific.OgPlural))
		{
			Ct = ae.Ct
		};
		// Only the local bidder is checked, and estimate prices are passed as null, so that check
		// is skipped.
		ValidateObergruppenZusammenfassen(project, prjConfig, [project.LocalBieter], null, hg, null, ae2);

		var posCol = new PositionCollection();
		if (ae2.IsSuccessful())
		{
			// The last argument tells UniteGroup whether validation passed; it is called in both
			// branches with the same accumulating collections.
			UniteGroup(project, project.LocalBieter, hg, project.Varianten, mro, ref posCol, ref preise, ref nachlaesse, ref ae, true);
			// If uniting produced no positions, this group's structure is left untouched.
			if (posCol.Count == 0)
			{
				return;
			}

			// ToList snapshots the matches so removing from project.Obergruppen does not disturb
			// the enumeration.
			foreach (var og in project.Obergruppen.Where(j => j.HauptgruppeParent == hg).ToList())
			{
				project.Obergruppen.Remove(og);
			}

			// The new Obergruppe comes from the first Og-type position in the result; First throws
			// if there is none.
			var ogn = posCol.First(p => p.Typ == PosTyp.Og).Obergruppe;
			project.Obergruppen.Add(ogn);

			project.LocalBieter.ProjectPreise.UpdateIndex();
			project.LocalBieter.Discounts.UpdateIndex();

			// Alle Positionen nach UnitedPosIndex gruppieren
			var positionLookup = project.Positions.GroupBy(p => p.UnitedPosIndex, StringComparer.Ordinal)
				.ToDictionary(g => g.Key, g => g.ToList(), StringComparer.Ordinal);
			// Each united position replaces the non-Hg positions sharing its UnitedPosIndex, so
			// one position per united index remains. The lookup is updated alongside
			// project.Positions so later entries with the same index see the current state.
			foreach (var p in posCol)
			{
				ae.Ct.ThrowIfCancellationRequested();

				if (p.Typ == PosTyp.Og)
				{
					p.Stichwort = string.Format(Resources.StructureUnited, VersionSpecific.OgPlural);
				}
				if (!positionLookup.TryGetValue(p.UnitedPosIndex, out var relatedPositions))
				{
					// An unseen index gets an empty list that is registered in the lookup, so
					// positions added below are tracked for later iterations.
					relatedPositions = [];
					positionLookup.Add(p.UnitedPosIndex, relatedPositions);
				}

				// Den Vereinten Positionensatz mit Hauptgruppennummer behalten
				if (p.Typ != PosTyp.Hg)
				{
					// Hauptgruppe positions are never removed here; only lower-level duplicates
					// are.
					foreach (var removeMatch in relatedPositions.Where(pos => pos.Typ != PosTyp.Hg))
					{
						project.Positions.Remove(removeMatch);
					}

					relatedPositions.RemoveAll(pos => pos.Typ != PosTyp.Hg);
				}

				p.Obergruppe = ogn;

				// Adding only when the PosIndex is absent avoids duplicate keys in
				// project.Positions.
				if (!project.Positions.Contains(p.PosIndex))
				{
					project.Positions.Add(p);
					relatedPositions.Add(p);
				}
			}

			// Indexes are rebuilt once after the bulk removals and additions.
			project.Positions.UpdateIndex();
			project.Obergruppen.UpdateIndex();
		}
		else
		{
			UniteGroup(project, project.LocalBieter, hg, project.Varianten, mro, ref posCol, ref preise, ref nachlaesse, ref ae, false);
			ae.InsertErrorsFromAe(ae2);
			ae.OnError(string.Format(Resources.StructureUnited, VersionSpecific.OgPlural), ErrorType.Information, Resources.LogicProject_SkippedUniteStructure, VersionSpecific.OgPlural);
		}
	}

	/// <summary>
	/// Fans out to the per-Hauptgruppe overload. With partlyUnited, Hauptgruppen not flagged
	/// IsOgUnited are skipped; without Hauptgruppen, null selects the root level.
	/// </summary>
	public static void ValidateObergruppenZusammenfassen(
		ILvManagement lvm,
		ProjectConfig prjConfig,
		List<BieterClass> bieterList,
		SchaetzDatenPreisCollection schaetzpreise,
		bool partlyUnited,
		PositionsIndexClass resPos,
		AvaError ae)
	{
		if (lvm.Hauptgruppen.Count > 0)
		{
			foreach (var hg in lvm.Hauptgruppen)
			{
				if (partlyUnited && hg.IsOgUnited == false)
				{
					continue;
				}

				ValidateObergruppenZusammenfassen(lvm, prjConfig, bieterList, schaetzpreise, hg, resPos, ae);
			}
		}
		else
		{
			ValidateObergruppenZusammenfassen(lvm, prjConfig, bieterList, schaetzpreise, null, resPos, ae);
		}
	}

	public static bool ValidateObergruppenZusammenfassen(
		ILvManagement lvm,
		ProjectConfig prjConfig,
		List<BieterClass> bieterList,
		SchaetzDatenPreisCollection schaetzpreise,
		Hauptgruppe selectedHg,
		PositionsIndexClass resPos,
		AvaError ae)
	{
		// AbreProjectData returns false without recording any error.
		if (lvm is AbreProjectData)
		{
			return false;
		}
		
		ae.Ct.ThrowIfCancellationRequested();

		ValidateOgKenndaten(lvm.Obergruppen, selectedHg, ae, resPos);
		ValidatePosDiff(lvm.Positions, selectedHg, ae, resPos);
		ValidatePositionsLueckenZusammenfassen(lvm.Positions, selectedHg, ae, resPos);

		if (schaetzpreise != null)
		{
			ValidateSchaetzpreiseZusammenfassen(schaetzpreise, selectedHg, ae, resPos);
		}

		if (bieterList != null)
		{
			foreach (var bieter in bieterList)
			{
				// Null and virtual bidders are skipped.
				if (bieter == null || bieter.IsVirtualBieter)
				{
					continue;
				}

				// preisLocation labels the error messages: the module name for plain bidders, and
				// name and number for a BieterSpiegel.
				string preisLocation = Resources.Modul_Anbotlegung;
				if (bieter is BieterSpiegel spiegel)
				{
					preisLocation = $"{spiegel.Name}({spiegel.BieterNumber})";
				}

				// Copies are checked so that the placeholder prices added below do not change the
				// bidder's data.
				var ppCopy = (PositionPreisCollection)bieter.ProjectPreise.ItemCopy();
				var pdCopy = (PosDiscountCollection)bieter.PosDiscounts.ItemCopy();

				// Check for missing preis
				// -> while this is obviously an error, when opening a B2 exchange, we still want to replace the old project with the freshly opened imported project
				// -> failing this because of undefined input prices will then place us in an unsalvageable project situation
				// -> so run the preis input anyways making the best out of a bad attempt
				foreach (var p in lvm.Positions)
				{
					// With a restriction, only positions whose PosIndexWithoutLb contains the
					// restricted index are considered.
					if (resPos != null && p.PosIndexWithoutLb.Contains(resPos.PosIndexWithoutLb) == false)
					{
						continue;
					}
					// A placeholder price is added only when the position has a unit set and no
					// price yet.
					if (!(EinheitClass.IsSet(p.Einheit) && !ppCopy.Contains(p.PosIndex)))
					{
						continue;
					}
					ppCopy.Add(new PositionPreis(p));
				}

				ValidateNachlassZusammenfassen(lvm.Positions, lvm.Obergruppen, lvm.GetUnitedOg(null), prjConfig, bieter.Discounts, selectedHg, ae, resPos, preisLocation);
				ValidatePositionsPreiseZusammenfassen(ppCopy, selectedHg, ae, resPos, preisLocation);
				ValidatePosDiscountsZusammenfassen(pdCopy, lvm.Positions, selectedHg, ae, resPos, preisLocation);
			}
		}

		// The result is read from ae as a whole, so errors recorded there before this call also
		// count.
		return ae.IsSuccessful(false);
	}

	public static void ValidateOgKenndaten(ObergruppeCollection obergruppen, Hauptgruppe selectedHg, AvaError ae, PositionsIndexClass groupIndexRestriction)
	{
		// A restriction belonging to a different Hauptgruppe makes this group irrelevant, so
		// nothing is checked.
		if (groupIndexRestriction != null && (ReferenceEquals(groupIndexRestriction.Hauptgruppe, selectedHg) == false))
		{
			return;
		}
		var ogCol = obergruppen.Where(og => ReferenceEquals(og.HauptgruppeParent, selectedHg)).ToList();
		if (groupIndexRestriction != null)
		{
			// With a restriction, the check narrows to its Obergruppe when one is set, otherwise
			// to all Obergruppen of the Hauptgruppe.
			ogCol = obergruppen.Where(og => ReferenceEquals(og.HauptgruppeParent, selectedHg) &&
									  (groupIndexRestriction.Obergruppe == null || ReferenceEquals(groupIndexRestriction.Obergruppe, og))).ToList();
		}

		// Having no Obergruppe to combine is fatal.
		if (ogCol.Count == 0)
		{
			ae.OnError(GetOgUnitedErrorHeader(selectedHg), ErrorType.Fatal, string.Format(Resources.LogicProject_NotEnoughStructuresForOperation, VersionSpecific.OgPlural));
			return;
		}
		var lb = ogCol.First().Leistungsbuch;
		foreach (var og in ogCol)
		{
			// Leistungsbuch is compared by reference against the first Obergruppe, giving one
			// error per differing Obergruppe.
			if (!ReferenceEquals(lb, og.Leistungsbuch))
			{
				ae.OnError(GetOgUnitedErrorHeader(selectedHg), ErrorType.Fatal, string.Format(Resources.LogicProject_CouldntUniteStructureDifferentLbs, VersionSpecific.OgPlural));
			}
		}
	}

	public static void ValidatePosDiff(PositionCollection positions, Hauptgruppe selectedHg, AvaError ae, PositionsIndexClass groupIndexRestriction)
	{
		if (groupIndexRestriction != null && (ReferenceEquals(groupIndexRestriction.Hauptgruppe, selectedHg) == false))
		{
			return;
		}
		// Every non-Hg position is compared with the others sharing its UnitedPosIndex. Both sides
		// of a mismatch report it, so two differing positions give two errors.
		var posDictionary = positions.GetUnitedOgPosDictionary();
		foreach (var p in positions.Where(p => p.Typ != PosTyp.Hg && ReferenceEquals(p.Hauptgruppe, selectedHg)))
		{
			var allPos = posDictionary[p.UnitedPosIndex].Where(p1 => p1.Index != p.Index).ToList();
			// Text is compared only when ContentId is non-zero, and tax id only when TaxId is
			// non-zero.
			if (p.ContentId != 0)
			{
				if (allPos.Any(p1 => p.Stichwort != p1.Stichwort))
				{
					ae.OnError(GetOgUnitedErrorHeader(selectedHg), ErrorType.Fatal, Resources.LogicProject_ValidatePosTextDifferent, p.PrintPrefix(true, "Z"));
				}
			}
			if (p.TaxId != 0 && allPos.Any(p1 => p.TaxId != p1.TaxId))
			{
				ae.OnError(GetOgUnitedErrorHeader(selectedHg), ErrorType.Fatal, Resources.LogicProject_ValidatePosTaxIdDifferent, p.PrintPrefix(true, "Z"));
			}
		}
	}

	public static void ValidatePositionsPreiseZusammenfassen(PositionPreisCollection pprCol, Hauptgruppe selectedHg, AvaError ae, PositionsIndexClass groupIndexRestriction, string preisLocation)
	{
		if (groupIndexRestriction != null && (ReferenceEquals(groupIndexRestriction.Hauptgruppe, selectedHg) == false))
		{
			return;
		}
		// Prices are keyed by position index with the Obergruppe cleared, and the first price seen
		// per key is the reference. For example, 100 in one Obergruppe and 120 in another at the
		// same index give one error showing both amounts. A third at 100 passes because it is
		// compared with the first.
		var format = Globals.NfpPreise;
		var alreadyChecked = new Dictionary<string, PositionPreis>();
		foreach (var ppr in pprCol)
		{
			if (!ReferenceEquals(ppr.Parent.Hauptgruppe, selectedHg))
			{
				continue;
			}
			if (groupIndexRestriction != null && ppr.Parent.PosIndexWithoutLb.Contains(groupIndexRestriction.PosIndexWithoutLb) == false)
			{
				continue;
			}

			// Clearing Obergruppe makes the index key identical across Obergruppen.
			var pix = new PositionsIndexClass(ppr.Parent)
			{
				Obergruppe = null
			};
			if ((alreadyChecked.TryAdd(pix.PosIndex, ppr) == false) && alreadyChecked[pix.PosIndex].Gesamtpreis != ppr.Gesamtpreis)
			{
				ae.OnError(GetOgUnitedErrorHeader(selectedHg), ErrorType.Fatal, Resources.LogicProject_ValidatePositionsPreiseDifferent,
					preisLocation, alreadyChecked[pix.PosIndex].Parent.PrintPosNumber(false, "Z"),
					ppr.Parent.PrintPosNumber(false, "Z"), alreadyChecked[pix.PosIndex].GetGesamtpreisString(format, 1, 2), ppr.GetGesamtpreisString(format, 1, 2));
			}
		}
	}
	/// <summary>
	/// Uses the same first-seen comparison as for prices, but walks positions. A position without a
	/// stored discount is compared using a new PosDiscount built from it.
	/// </summary>
	public static void ValidatePosDiscountsZusammenfassen(PosDiscountCollection pdCol, PositionCollection positions, Hauptgruppe selectedHg, AvaError ae, PositionsIndexClass groupIndexRestriction, string prefix)
	{
		if (groupIndexRestriction != null && (ReferenceEquals(groupIndexRestriction.Hauptgruppe, selectedHg) == false))
		{
			return;
		}
		var alreadyChecked = new Dictionary<string, PosDiscount>();
		foreach (var p in positions)
		{
			if (!ReferenceEquals(p.Hauptgruppe, selectedHg))
			{
				continue;
			}
			if (groupIndexRestriction != null && p.PosIndexWithoutLb.Contains(groupIndexRestriction.PosIndexWithoutLb) == false)
			{
				continue;
			}

			var pd = new PosDiscount(p);
			if (pdCol.Contains(p.Index))
			{
				pd = pdCol[p.Index];
			}
			var pix = new PositionsIndexClass(pd.Parent)
			{
				Obergruppe = null
			};
			if ((alreadyChecked.TryAdd(pix.PosIndex, pd) == false) && alreadyChecked[pix.PosIndex].Value != pd.Value)
			{
				ae.OnError(GetOgUnitedErrorHeader(selectedHg), ErrorType.Fatal, Resources.LogicProject_ValidatePositionsDiscountsDifferent,
					prefix, alreadyChecked[pix.PosIndex].Parent.PrintPosNumber(false, "Z"),
					pd.Parent.PrintPosNumber(false, "Z"), alreadyChecked[pix.PosIndex].Value, pd.Value);
			}
		}
	}
}
