/*
 * Keeps the per-Bieter data of a PreisSpiegel in step with the position structure, and turns its
 * prices into checks, exports and chart images. Price components are rescaled proportionally to a
 * target unit or position price and then rounded to cents. Group check sums are compared against
 * calculated group sums. Bieter prices, discounts, gaps and variables are renumbered, copied or
 * pruned when positions move, are copied, added or deleted. Award weights are normalised to 100,
 * and active non-virtual Bieter prices are exported as estimated-price history. Small bar images
 * are coloured by each price's deviation from a chosen reference value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using LanbeVio.Properties;
using ClosedXML.Excel;
using DevExpress.XtraRichEdit;
using Discount = LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Pos.Text;

namespace LanbeVio.Logics;

public static partial class LogicSpiegel
{
	/// <summary>
	/// Pairs an entered group check sum with the sum calculated for the same group, so a mismatch
	/// can later be reported as a CheckSumError.
	/// </summary>
	public class GroupSummeError(Position? pos, decimal entered, decimal calculated)
	{
		private Position? _pos = pos;

		private decimal _entered = entered;

		private decimal _calculated = calculated;

		public CheckSumError GetError()
		{
			// The constructor takes the calculated value before the entered one. Without a
			// position, the prefix is empty and the label falls back to "Gesamtsumme".
			return new CheckSumError(_calculated, _entered, _pos, _pos?.PrintPrefix() ?? "", _pos?.Stichwort ?? "Gesamtsumme");
		}
	}

	/// <summary>
	/// Scales the components so their total becomes ehPreis. Example: components 60/30/10 (total
	/// 100) and ehPreis 120 give factor 1.2, so 72/36/12, which is then rounded to cents.
	/// </summary>
	public static void AdeptPreisanteileToEinheitspreis(PreisClass paPreis, decimal ehPreis)
	{
		// A zero total cannot be scaled by a ratio, so the whole unit price is written into
		// component 1 instead.
		if (paPreis.Gesamtpreis == decimal.Zero)
		{
			paPreis.SetPreisanteil(1, ehPreis);
			return;
		}
		decimal value = ehPreis / paPreis.Gesamtpreis;
		paPreis.MultiplyPreis(value);
		CorrectRoundingError(paPreis);
	}

	/// <summary>
	/// The factor is the unit price (posPreis / menge) divided by the current total. Example:
	/// posPreis 500, menge 4 and total 100 give 125 / 100 = 1.25. A zero total or zero quantity
	/// leaves the price untouched.
	/// </summary>
	public static void AdeptPreisanteileToPositionspreis(PreisClass paPreis, decimal posPreis, decimal menge)
	{
		if (!(paPreis.Gesamtpreis == decimal.Zero) && !(menge == decimal.Zero))
		{
			decimal value = posPreis / menge / paPreis.Gesamtpreis;
			paPreis.MultiplyPreis(value);
			CorrectRoundingError(paPreis);
		}
	}

	/// <summary>
	/// Only components 1 to 3 are examined. If any of them has more than two decimals, component 1
	/// is rounded up to cents and components 2 and 3 are rounded down. Example: 10.333 / 5.333 /
	/// 2.334 become 10.34 / 5.33 / 2.33.
	/// </summary>
	private static void CorrectRoundingError(PreisClass paPreis)
	{
		if (paPreis.GetPreisanteil(1) * 100m != Math.Floor(paPreis.GetPreisanteil(1) * 100m) || paPreis.GetPreisanteil(2) * 100m != Math.Floor(paPreis.GetPreisanteil(2) * 100m) || paPreis.GetPreisanteil(3) * 100m != Math.Floor(paPreis.GetPreisanteil(3) * 100m))
		{
			paPreis.SetPreisanteil(1, Math.Ceiling(paPreis.GetPreisanteil(1) * 100m) / 100m);
			paPreis.SetPreisanteil(2, Math.Floor(paPreis.GetPreisanteil(2) * 100m) / 100m);
			paPreis.SetPreisanteil(3, Math.Floor(paPreis.GetPreisanteil(3) * 100m) / 100m);
		}
	}

	/// <summary>
	/// Only group-sum checks of the given variant group are checked, and only the mismatches are
	/// returned; matching or skipped checks yield null and are filtered out.
	/// </summary>
	public static List<GroupSummeError> GenerateListOfGroupSumErrors(KontrollpreisCollection checkSums, CalculatedLeistungsverzeichnisProjekt clv, Variantengruppe vg)
	{

		return (from cp in checkSums
			where cp.Type == Kontrollpreis.SumType.GroupSum && cp.Variante == vg
			select CheckGroupSumPreisForError(clv, cp)).Where((GroupSummeError? gsError) => gsError != null).ToList();
	}

	private static GroupSummeError? CheckGroupSumPreisForError(CalculatedLeistungsverzeichnisProjekt clv, Kontrollpreis cp)
	{
		PreisClass preisClass = new PreisClass();
		// A zero entered value means no check was entered, so no error is produced.
		if (cp.Value == decimal.Zero)
		{
			return null;
		}

		// Only group-type parents (Hg, Og, Lg, Ulg) are summed for this variant. For any other
		// parent, the freshly created PreisClass is compared against the entered value instead.
		if (cp.ParentPos != null && (cp.ParentPos.Typ == PosTyp.Hg || cp.ParentPos.Typ == PosTyp.Og || cp.ParentPos.Typ == PosTyp.Lg || cp.ParentPos.Typ == PosTyp.Ulg))
		{
			preisClass = clv.GetSum(cp.ParentPos, [cp.Variante]);
		}

		GroupSummeError? result = null;
		if (preisClass.Gesamtpreis != cp.Value)
		{
			result = new GroupSummeError(cp.ParentPos, cp.Value, preisClass.Gesamtpreis);
		}

		return result;
	}

	/// <summary>
	/// Moves each Bieter's gap entries from oldPos to newPos and then refreshes its variable index.
	/// A project without a Spiegel is left alone.
	/// </summary>
	public static void UpdateSpiegelIndexPosition(LvProjectData p, PositionsIndexClass oldPos, PositionsIndexClass newPos)
	{
		if (p.Spiegel == null)
		{
			return;
		}
		foreach (BieterSpiegel value in p.Spiegel.BieterDictionary.Values)
		{
			value.LueckenDictionary.UpdateIndex(oldPos, newPos, p);
			value.Variables.UpdateIndex();
		}
	}

    /// <summary>
    /// Refreshes the discount and price indexes of every Bieter after position indexes have
    /// changed.
    /// </summary>
    public static void UpdateSpiegelIndex(LvProjectData p)
    {
        if (p.Spiegel == null)
        {
            return;
        }
        foreach (BieterSpiegel value in p.Spiegel.BieterDictionary.Values)
        {
            value.Discounts.UpdateIndex();
            value.ProjectPreise.UpdateIndex();
        }
    }

	/// <summary>
	/// Duplicates one Bieter's prices and discounts from the sourcePos subtree onto the matching
	/// positions under newPos. New entries go into the copies made by ItemCopy, and the copies
	/// replace the Bieter's collections only at the end, so the loops never modify the collections
	/// they enumerate.
	/// </summary>
	public static void CopyBieterContent(BieterClass b, PositionCollection positions, PositionsIndexClass sourcePos, PositionsIndexClass newPos)
	{
		PositionPreisCollection positionPreisCollection = (PositionPreisCollection)b.ProjectPreise.ItemCopy();
		Discount.NachlassCollection discountCollection = (Discount.NachlassCollection)b.Discounts.ItemCopy();
		foreach (PositionPreis projectPreise in b.ProjectPreise)
		{
			// When the source is an Og or Hg, only prices whose parent shares its Obergruppe or
			// its Hauptgruppe are copied. For any other source type, every price is considered.
			if (sourcePos.Typ != PosTyp.Og && sourcePos.Typ != PosTyp.Hg || projectPreise.Parent.Obergruppe == sourcePos.Obergruppe || projectPreise.Parent.Hauptgruppe == sourcePos.Hauptgruppe)
			{
				PositionsIndexClass positionsIndexClass = new PositionsIndexClass(projectPreise.Parent);
				positionsIndexClass.ChangePosNumber(sourcePos, newPos);
				// A renumbered index that does not exist in the target positions is skipped, so no
				// price ever points at a missing position.
				if (!positions.Contains(positionsIndexClass.PosIndex))
				{
					continue;
				}

				var positionPreis = projectPreise.Copy();
				positionPreis.Parent = positions[positionsIndexClass.PosIndex];
				positionPreisCollection.Add(positionPreis);
			}
		}
		foreach (Discount.Nachlass item in b.Discounts)
		{
			// Discounts without a parent position are never copied. The group filter is the same
			// one applied to prices above.
			if (item.Parent == null || ((sourcePos.Typ == PosTyp.Og || sourcePos.Typ == PosTyp.Hg) && !(item.Parent.Obergruppe == sourcePos.Obergruppe) && !(item.Parent.Hauptgruppe == sourcePos.Hauptgruppe)))
			{
				continue;
			}
			PositionsIndexClass positionsIndexClass2 = new PositionsIndexClass(item.Parent);
			positionsIndexClass2.ChangePosNumber(sourcePos, newPos);
			if (positions.Contains(positionsIndexClass2.PosIndex))
			{
				Discount.Nachlass nachlass = new Discount.Nachlass(item)
				{
					Parent = positions[positionsIndexClass2.PosIndex]
				};
				discountCollection.Add(nachlass);
			}
		}
		b.ProjectPreise = positionPreisCollection;
		b.Discounts = discountCollection;
	}

	/// <summary>
	/// Drops the Bieter's prices and discounts whose position index is in positionsToDelete.
	/// Removal happens on copies because the originals are being enumerated. A null list changes
	/// nothing.
	/// </summary>
	public static void UpdateBieterFromPosUpdate(List<string>? positionsToDelete, BieterClass b)
	{
		if (positionsToDelete == null)
		{
			return;
		}
		PositionPreisCollection positionPreisCollection = (PositionPreisCollection)b.ProjectPreise.ItemCopy();
		foreach (PositionPreis projectPreise in b.ProjectPreise)
		{
			if (positionsToDelete.Contains(projectPreise.Parent.PosIndex))
			{
				positionPreisCollection.Remove(projectPreise.Parent.PosIndex);
			}
		}
		Discount.NachlassCollection discountCollection = (Discount.NachlassCollection)b.Discounts.ItemCopy();
		foreach (Discount.Nachlass discount in b.Discounts)
		{
			if (discount.Parent != null && positionsToDelete.Contains(discount.Parent.PosIndex))
			{
				discountCollection.Remove(discount.Parent.PosIndex);
			}
		}
		b.ProjectPreise = positionPreisCollection;
		b.Discounts = discountCollection;
	}

	/// <summary>
	/// For each Bieter, entries of deleted positions are removed first, and then the gaps and
	/// variables of added positions are appended. All changes go to copies that replace the
	/// Bieter's dictionary and collection at the end.
	/// </summary>
	public static void UpdateSpiegelFromPosUpdate(PositionCollection? positionsToAdd, List<string>? positionsToDelete, LvProjectData p)
	{
		if (p.Spiegel == null)
		{
			return;
		}
		foreach (BieterSpiegel value in p.Spiegel.BieterDictionary.Values)
		{
			UpdateBieterFromPosUpdate(positionsToDelete, value);
			PositionsLueckenDictionary lueckenDic = PositionsLueckenDictionary.CopyDictionary(value.LueckenDictionary);
			VariableCollection newVariableCollection = [.. value.Variables];
			if (positionsToDelete != null)
			{
				foreach (Positionsluecke lueckeItem in value.LueckenDictionary)
				{
					if (positionsToDelete.Contains(value.LueckenDictionary.GetPosIndexFromItem(lueckeItem)))
					{
						lueckenDic.Remove(lueckeItem);
					}
				}
				foreach (VariableItem variable in value.Variables)
				{
					// Only position-bound variables (VariableItemPos) are removed; all other
					// variables are kept.
					VariableItemPos variableItemPos = variable as VariableItemPos;
					if (variableItemPos != null && positionsToDelete.Contains(variableItemPos.PosRef.PosIndex))
					{
						newVariableCollection.Remove(variable);
					}
				}
			}
			if (positionsToAdd != null)
			{
				foreach (Position addedPos in positionsToAdd)
				{
                    // Only LeistungsPosition items contribute gaps and variables; other added
                    // position types are ignored.
                    if (addedPos is LeistungsPosition leistungsPosition)
                    {
                        foreach (Positionsluecke positionsluecken in leistungsPosition.Positionsluecken)
                        {
                            lueckenDic.Add(positionsluecken, leistungsPosition.PosIndex);
                        }
                        foreach (VariableItem addedVariable in leistungsPosition.Variables)
                        {
                            newVariableCollection.Add(addedVariable);
                        }
                    }
                }
			}
			value.LueckenDictionary = lueckenDic;
			value.Variables = newVariableCollection;
		}
	}

	/// <summary>
	/// Returns the smallest number from 1 upward that no Bieter uses, staying below both virtual
	/// Bieter numbers. Example: with 1, 2 and 4 taken, 3 is returned. If every number in range is
	/// taken, -1 is returned.
	/// </summary>
	public static int GetNextFreeBieterNumber(SortedDictionary<int, BieterSpiegel> bieterDictionary)
	{
		for (int i = 1; i < Math.Min(BieterSpiegel.VirtualMinNumber, BieterSpiegel.VirtualAvgNumber); i++)
		{
			if (bieterDictionary.Values.All((BieterSpiegel b) => b.BieterNumber != i))
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Rescales each ZuschlagsKriterium weight to a percentage of the total and rounds it to two
	/// decimals away from zero. The rounding remainder is then added to the criterion with the
	/// largest original weight (the first one on ties). Example: weights 1, 1, 1 become 33.33 each,
	/// totalling 99.99, and the first becomes 33.34. A zero sum leaves everything unchanged.
	/// </summary>
	public static void AdjustWeight(PreisSpiegel? ps, Vergabebestimmungen vb)
	{
		if (ps == null) return;

		decimal sum = SumWeight(vb);
		if (sum == 0)
		{
			return;
		}

		decimal weightSum = 0;
		ZuschlagsKriterium? bigestItem = null;
		decimal maxWeight = 0;
		foreach (Kriterium zsk in vb.Zuschlagskriterien)
		{
			if (zsk is not ZuschlagsKriterium item) continue;

			if ((bigestItem == null) || (maxWeight < item.Weighting))
			{
				maxWeight = item.Weighting;
				bigestItem = item;
			}

			item.Weighting = Math.Round((item.Weighting / sum) * 100, 2, MidpointRounding.AwayFromZero);
			weightSum += item.Weighting;

			foreach (BieterSpiegel value in ps.BieterDictionary.Values)
			{
				if (value.Zuschlagskriterien.Contains(item.Index))
				{
					// Each Bieter's entry for this criterion is repointed to the rescaled
					// criterion object.
					value.Zuschlagskriterien[item.Index].Kriterium = item;
				}
			}
		}
		if (bigestItem != null)
		{
			bigestItem.Weighting += Math.Round(100 - weightSum, 2);
		}
	}

	public static decimal SumWeight(Vergabebestimmungen vb)
	{
		// Every criterion is cast to ZuschlagsKriterium; an element of another Kriterium type
		// would raise an InvalidCastException.
		return vb.Zuschlagskriterien.Sum((Kriterium i) => ((ZuschlagsKriterium)i).Weighting);
	}

	/// <summary>
	/// The criterion is removed from every Bieter before it is removed from the
	/// Vergabebestimmungen.
	/// </summary>
	public static void RemoveEignungskriterium(PreisSpiegel spiegel, Vergabebestimmungen vb, string nummer)
	{
		foreach (BieterSpiegel value in spiegel.BieterDictionary.Values)
		{
			value.Eignungskriterien.Remove(nummer);
		}
		vb.Eignungskriterien.Remove(nummer);
	}

	public static void RemoveZuschlagskriterium(PreisSpiegel spiegel, Vergabebestimmungen vb, string nummer)
	{
		foreach (BieterSpiegel value in spiegel.BieterDictionary.Values)
		{
			value.Zuschlagskriterien.Remove(nummer);
		}
		vb.Zuschlagskriterien.Remove(nummer);
	}

	/// <summary>
	/// Exports prices as estimated-price history. The flow is: optionally get best-Bieter scale
	/// factors per Lg or Ulg; collect one PreisHistory per qualifying position of each active,
	/// non-virtual Bieter, grouped by stem text index; add that history into a working copy of the
	/// price table; then store and commit the table. Without a target table, an error is reported
	/// and nothing happens.
	/// </summary>
	public static void SpiegelToEstimatedPreistabelle(DataControl dc, CalculatedSpiegel cs, SettingsExportToKostenschaetzung stkCo, AvaError ae)
	{
		if (stkCo.Prt == null)
		{
			ae.OnError(Resources.LogicSpiegel_SpiegelExport, ErrorType.Error, Resources.LogicSpiegel_PriceTableNotExisting);
			return;
		}
		Dictionary<string, decimal>? minPreisScale = null;
		if (stkCo.ScaleMinpreisWithBestbieter != SettingsExportToKostenschaetzung.MinPresScaleMode.None)
		{
			minPreisScale = cs.GetMinPreisBestBieterScaleFactor(stkCo.Project.Positions, stkCo.Project.CurrentVariantengruppe, stkCo.ScaleMinpreisWithBestbieter);
			foreach (KeyValuePair<string, decimal> scaleItem in minPreisScale)
			{
				// Each scale factor is reported as information, with its group key turned into a
				// position label by GetPosFromKey.
				ae.OnError(GetPosFromKey(scaleItem.Key), ErrorType.Information, Resources.LogicSpiegel_ScalingMinPriceWithFactorX, ConvertUtils.DecimalToString(scaleItem.Value, Globals.NfpMengen));
			}
		}
		AvaDateTime dateTime = new AvaDateTime(DateTime.Now, true);
		SortedDictionary<string, PreisHistoryCollection> newPreisHist = [];
		int numPreise = 0;
		foreach (BieterSpiegel bieter in stkCo.Project.Spiegel.BieterDictionary.Values.Where((BieterSpiegel b) => b.IsActive && !b.IsVirtualBieter))
		{
			// Cancellation is checked once per Bieter here, and once per text entry in the second
			// loop.
			ae.Ct.ThrowIfCancellationRequested();
			CalculatedLeistungsverzeichnisProjekt clv = cs.CalculatedLvs[bieter.BieterNumber];
			{
				foreach (Position item in from pos in clv.Positions
					where EinheitClass.IsSet(pos.Einheit) && (stkCo.UsedLbs == null || stkCo.UsedLbs.Contains(pos.Leistungsbuch))
					select pos)
				{
					// Positions without a Leistungsbuch, or with a local one, are skipped.
					if (item.Leistungsbuch == null || item.Leistungsbuch.IsLocalLb())
					{
						continue;
					}
					Positionstext? pText = dc.Ptm.GetPositionstextStamm(item, ae);
					PositionPreis preis = clv.GetPreis(item);
					if (pText == null || preis.IsEmpty())
					{
						continue;
					}
					decimal scaleFactor = 1;
					if (minPreisScale != null)
					{
						// The key is the position's Lg or Ulg index, matching the mode that
						// produced the factors. An empty or missing key leaves the factor at 1.
						string scaleKey = "";
						switch (stkCo.ScaleMinpreisWithBestbieter)
						{
							case SettingsExportToKostenschaetzung.MinPresScaleMode.Lg:
								scaleKey = item.GetBasePositionPosIndexString(PosTyp.Lg);
								break;
							case SettingsExportToKostenschaetzung.MinPresScaleMode.Ulg:
								scaleKey = item.GetBasePositionPosIndexString(PosTyp.Ulg);
								break;
						}
						if (!minPreisScale.TryGetValue(scaleKey, out decimal v))
						{
							scaleFactor = 1;
						}
						else
							scaleFactor = v;
					}
					PreisHistory newHistory = new PreisHistory(stkCo.Project.Id.Name, stkCo.Project.Id.LeistungsverzeichnisName, bieter.Name, preis, dateTime, stkCo.GetPreisindex(item), scaleFactor);
					// Histories are grouped by stem text index, so several Bieter pricing the same
					// text share one collection.
					if (!newPreisHist.ContainsKey(pText.Index))
					{
						newPreisHist[pText.Index] = [];
					}
					// Only histories that TryAddSafe accepts are counted in numPreise.
					if (newPreisHist[pText.Index].TryAddSafe(newHistory, ae, item.PrintPosNumber(false, "Z")))
					{
						numPreise++;
					}
				}
			}
		}
		ae.Report(0, string.Format(Resources.LogicSpiegel_XPricesForYPosFound, numPreise, newPreisHist.Count));
		// Work happens on a new PreistabelleEst built from the existing table. It is written back
		// and committed only at the end.
		stkCo.Prt = new PreistabelleEst(stkCo.Prt);
		int upd = 0;
		foreach (KeyValuePair<string, PreisHistoryCollection> preisHistEntry in newPreisHist)
		{
			ae.Ct.ThrowIfCancellationRequested();
			// A text with no entry yet gets a new template, and upd counts it. In the final
			// report, the remaining entries are counted as updates.
			if (!stkCo.Prt.PreisDictionary.Contains(preisHistEntry.Key))
			{
				TextIndexClass textIndexClass = LogicItemLoad.GetTextIndexFromString(preisHistEntry.Key, dc.Project, ae);
				Positionstext? positionstextStamm = dc.Ptm.GetPositionstextStamm(textIndexClass, ae);
				stkCo.Prt.PreisDictionary.Add(new SchaetzDatenPreisVorlage(positionstextStamm));
				upd++;
			}
			// Only SchaetzDatenPreisVorlage entries receive the history.
			if (stkCo.Prt.PreisDictionary[preisHistEntry.Key] is SchaetzDatenPreisVorlage abp)
			{
				abp.AddHistory(preisHistEntry.Value, stkCo.ConsiderExistingPrice, true, ae);
			}
		}
		dc.Prt.UpdatePreistabelle(Preistabelle.Type.Schaetzpreise, stkCo.Prt);
		if (dc.Prt.TryCommitPreistabellenChanges(ae))
		{
			ae.Report(0, string.Format(Resources.LogicSpiegel_XEstimatedPricesAddedYEstimatedPricesUpdated, [upd, newPreisHist.Count - upd]));
		}
	}

	/// <summary>
	/// Turns a group key into a label with a leading space and the dots removed. Example: "01.02."
	/// becomes " 0102"; an empty key gives "".
	/// </summary>
	private static string GetPosFromKey(string key)
	{
		if (string.IsNullOrEmpty(key))
		{
			return "";
		}
		return " " + key.Replace(".", "");
	}

	/// <summary>
	/// Multiplies all four values by 10, or by 0.1, together, so their ratios to each other stay
	/// the same.
	/// </summary>
	private static void ScaleValues(bool increase, ref decimal value, ref decimal min, ref decimal max, ref decimal avg)
	{
		if (increase)
		{
			value *= 10m;
			max *= 10m;
			min *= 10m;
			avg *= 10m;
		}
		else
		{
			value *= 0.1m;
			max *= 0.1m;
			min *= 0.1m;
			avg *= 0.1m;
		}
	}

	/// <summary>
	/// A 100 × 25 pixel bar with a border.
	/// </summary>
	public static Image SetSmallChart(decimal preis, CalculatedSpiegelPosition csp, DruckParamsPositionSpiegel dp, int bestBieter)
	{
		return SetChart(100, 25, border: true, preis, csp, dp, bestBieter);
	}

	/// <summary>
	/// Draws one position price against that position's maximum, minimum and average totals. The
	/// colour comes from the price's deviation from the configured reference.
	/// </summary>
	public static Image SetChart(int width, int height, bool border, decimal preis, CalculatedSpiegelPosition csp, DruckParamsPositionSpiegel dp, int bestBieter)
	{
		return SetChart(width, height, border, preis, csp.MaxPreis.Gesamtpreis, csp.MinPreis.Gesamtpreis, csp.AveragePreis.Gesamtpreis, GetColorForBarChart(preis, GetRefValue(csp, dp, bestBieter), dp));
	}

	/// <summary>
	/// The same as the position overload, but with the variant's own maximum, minimum, average and
	/// reference values.
	/// </summary>
	public static Image SetChart(int width, int height, bool border, decimal preis, CalculatedSpiegelVariante csv, DruckParamsPositionSpiegel dp)
	{
		return SetChart(width, height, border, preis, csv.GetMaxValue(true), csv.GetMinValue(true), csv.GetAverage(true), GetColorForBarChart(preis, GetRefValue(csv, dp), dp));
	}

	/// <summary>
	/// The bar of one price between the lowest and the highest price: a grey line from minimum to
	/// maximum, a mark at the average and the price as a bar in <paramref name="color"/>.
	/// </summary>
	public static Image SetChart(int width, int height, bool border, decimal preis, decimal max, decimal min, decimal avg, Color color)
	{
		// Math.Max keeps the bitmap at least 1 × 1, since Bitmap rejects a zero size.
		var bmp = new Bitmap(Math.Max(1, width), Math.Max(1, height));
		using var g = Graphics.FromImage(bmp);
		g.Clear(Color.White);
		// A maximum of zero or below is replaced by 1 so that X never divides by zero.
		var top = max <= 0 ? 1m : max;
		// Maps a value, clamped to 0..top, onto pixels 1..width-2. Example: width 100, top 200 and
		// v 50 give 0.25 × 97 + 1 = 25.25.
		float X(decimal v) => (float)(Math.Max(0m, Math.Min(v, top)) / top) * (width - 3) + 1;
		var mid = height / 2f;
		using (var range = new Pen(Color.Gray, 1))
			g.DrawLine(range, X(min), mid, X(max), mid);
		using (var bar = new SolidBrush(color))
			g.FillRectangle(bar, 1, height / 4f, Math.Max(1f, X(preis) - 1), height / 2f);
		using (var mark = new Pen(Color.Black, 1))
			g.DrawLine(mark, X(avg), 1, X(avg), height - 2);
		if (border)
			using (var frame = new Pen(Color.DarkGray, 1))
				g.DrawRectangle(frame, 0, 0, width - 1, height - 1);
		return bmp;
	}

	/// <summary>
	/// Black marks a zero value. Otherwise the colour runs from green (red = 0) through yellow,
	/// reached at WeightedColoringYellow, to red, reached at WeightedColoringRed. Example: with
	/// thresholds 0.1 and 0.3, deviation 0.05 gives (127, 255, 0) and deviation 0.2 gives (255,
	/// 127, 0).
	/// </summary>
	private static Color GetColorForBarChart(decimal value, decimal refValue, DruckParamsPositionSpiegel dp)
	{
		decimal refOffset = 0m;
		// A negative reference shifts the value by its magnitude. Any positive value against a
		// reference of zero or below is shown red.
		if (refValue < decimal.Zero)
		{
			refOffset = Math.Abs(refValue);
		}
		if (value == decimal.Zero)
		{
			return Color.Black;
		}
		value += refOffset;
		if (refValue <= decimal.Zero && value > decimal.Zero)
		{
			return Color.Red;
		}
		decimal deviation = 0m;
		if (value > decimal.Zero)
		{
			// deviation is the relative deviation from the reference. Example: value 110 against
			// reference 100 gives 0.10.
			deviation = (value / Math.Abs(refValue)) - 1m;
		}
		int red = 255;
		int green = 255;
		// When the yellow threshold is zero, red stays at 255, so deviations at or below zero show
		// yellow instead of green.
		if (deviation <= dp.WeightedColoringYellow && (dp.WeightedColoringYellow != decimal.Zero))
		{
			red = (int)(255m * deviation / dp.WeightedColoringYellow);
		}
		// Values below the reference give a negative deviation, so red is clamped to 0 (pure
		// green).
		if (red < 0)
		{
			red = 0;
		}
		if (deviation > dp.WeightedColoringYellow && deviation <= dp.WeightedColoringRed)
		{
			green = (int)(255m * (dp.WeightedColoringRed - deviation) / (dp.WeightedColoringRed - dp.WeightedColoringYellow));
		}
		if (deviation > dp.WeightedColoringRed)
		{
			green = 0;
		}
		return Color.FromArgb(red, green, 0);
	}

	/// <summary>
	/// Selects the reference total for the configured mode; Bestbieter and Custom index
	/// BieterPreise by Bieter number. Any other mode yields 0, which makes every positive price
	/// red.
	/// </summary>
	private static decimal GetRefValue(CalculatedSpiegelPosition csp, DruckParamsPositionSpiegel dp, int bestBieter)
	{
		return dp.DeviationPercentReference switch
		{
			CalculatedSpiegelPosition.PercentReference.Bestbieter => csp.BieterPreise[bestBieter].Gesamtpreis,
			CalculatedSpiegelPosition.PercentReference.Custom => csp.BieterPreise[dp.DeviationPercentReferenceBieterNumber].Gesamtpreis,
			CalculatedSpiegelPosition.PercentReference.Positionsbester => csp.MinPreis.Gesamtpreis,
			CalculatedSpiegelPosition.PercentReference.Mittelwert => csp.AveragePreis.Gesamtpreis,
			_ => 0m,
		};
	}

	/// <summary>
	/// The variant-level reference uses each Bieter's net offer total from the Zusammenstellung, or
	/// the variant's minimum or average.
	/// </summary>
	private static decimal GetRefValue(CalculatedSpiegelVariante csv, DruckParamsPositionSpiegel dp)
	{
		return dp.DeviationPercentReference switch
		{
			CalculatedSpiegelPosition.PercentReference.Bestbieter => csv.Zusammenstellung[csv.BestBieter].AngebotspreisNetto.Gesamtpreis,
			CalculatedSpiegelPosition.PercentReference.Custom => csv.Zusammenstellung[dp.DeviationPercentReferenceBieterNumber].AngebotspreisNetto.Gesamtpreis,
			CalculatedSpiegelPosition.PercentReference.Positionsbester => csv.GetMinValue(false),
			CalculatedSpiegelPosition.PercentReference.Mittelwert => csv.GetAverage(false),
			_ => 0m,
		};
	}

	/// <summary>
	/// True only if at least one Bieter is active and not virtual; a null Spiegel or dictionary
	/// gives false.
	/// </summary>
	public static bool HasCopyableNonVirtualBieter(PreisSpiegel? spiegel)
	{
		return spiegel?.BieterDictionary?.Any((KeyValuePair<int, BieterSpiegel> b) => b.Value.IsActive && !b.Value.IsVirtualBieter) ?? false;
	}

	/// <summary>
	/// Applies the subtree copy to every Bieter, including inactive and virtual ones. A null
	/// Spiegel does nothing.
	/// </summary>
	public static void CopyBieterContent(PreisSpiegel? spiegel, PositionCollection positions, PositionsIndexClass sourcePos, PositionsIndexClass newPos)
	{
		if (spiegel == null)
		{
			return;
		}
		foreach (BieterSpiegel value in spiegel.BieterDictionary.Values)
		{
			CopyBieterContent(value, positions, sourcePos, newPos);
		}
	}
}
