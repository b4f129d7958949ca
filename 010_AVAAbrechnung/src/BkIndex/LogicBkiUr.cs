/*
 * Computes Umrechnungsprozente per Leistungsteil and index-based price share from BKI series,
 * measured against the price base month passed to the constructor. InitLeistungsteilLzMap must run
 * first. CalcUmrechnung then builds BkiStats through CreateBkiStats and passes each month to
 * HandleWarenkorbZ, which appends rows to LtData.
 */
using System;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis;
using AVAAbrechnung.Logics;
using System.Collections.Generic;
using System.Linq;

namespace AVAAbrechnung.BkIndex
{
	public class LogicBkiUr
	{

		private AvaDateTime kz;
		private LanbeVio.DataTypes.Pos.Attributes.LeistungsteilCollection la;
		private BkIndexCollection lc;
		public LtUrCalcDataCollection LtData;
		public SortedDictionary<string, BkiStatCollection> BkiStats;
		public SortedDictionary<string, LanbeVio.DataTypes.Abre.LeistungsZeitraumCollection> LeistungsteilLzMap;
		public SortedDictionary<string, List<string>> BkiLeistungsteilMap;

		public LogicBkiUr(AvaDateTime preisBasis, LanbeVio.DataTypes.Pos.Attributes.LeistungsteilCollection ltCol, BkIndexCollection bkiCol)
		{
			kz = preisBasis;
			la = ltCol;
			lc = bkiCol;
			LtData = new LtUrCalcDataCollection();
			BkiStats = new SortedDictionary<string, BkiStatCollection>();
			LeistungsteilLzMap = new SortedDictionary<string, LanbeVio.DataTypes.Abre.LeistungsZeitraumCollection>();
			BkiLeistungsteilMap = new SortedDictionary<string, List<string>>();
		}

		/// <summary>
		/// Every Leistungsteil gets its months plus the price base month. With allMonths, all of
		/// them share one collection instance from firstUrLz to the last active month. Because
		/// SortedDictionary.Add throws on a repeated key, a second call fails.
		/// </summary>
		public void InitLeistungsteilLzMap(LanbeVio.DataTypes.Pos.PositionCollection positions, bool allMonths, LeistungsZeitraum firstUrLz)
		{
			LeistungsZeitraum kzLz = new LeistungsZeitraum(kz.Year, kz.Month);
			if (allMonths) {
				LeistungsZeitraumCollection availableLzCol = LogicAbreProject.GetActiveLzCol(positions, null);
				var first = firstUrLz;
				var last = availableLzCol.Last();
				LeistungsZeitraumCollection lzCol = LeistungsZeitraumCollection.GetLzFromTimeSpan(first, last);

				if (!lzCol.Contains(kzLz))
					lzCol.Add(kzLz);

				foreach (var lt in la)
					LeistungsteilLzMap.Add(lt.Index, lzCol);
			} else {
				foreach (var lt in la) {
					var ltLzCol = LogicAbreProject.GetActiveLzCol(positions, lt);
					if (!ltLzCol.Contains(kzLz))
						ltLzCol.Add(kzLz);
					LeistungsteilLzMap.Add(lt.Index, ltLzCol);
				}
			}
		}
		/// <summary>
		/// Stats are created once per BKI, spanning the price base month to latestLz.
		/// </summary>
		private void InitBkiStats(LeistungsZeitraum latestLz, AvaError ae)
		{
			BkiLeistungsteilMap.Clear();
			var LzCol = LeistungsZeitraumCollection.GetLzFromTimeSpan(new LeistungsZeitraum(kz.Year, kz.Month), latestLz);
			foreach (Leistungsteil lt in la) {
				for (int i = 0; i < 2; i++) {
					if (lt.WarenkorbZ[i].Type == WarenkorbTyp.Index && !string.IsNullOrEmpty(lt.WarenkorbZ[i].Bezeichnung)) {
						var index = lt.WarenkorbZ[i].Bezeichnung;
						if (!BkiLeistungsteilMap.TryGetValue(index, out var ltList)) {
							CreateBkiStats(index, LzCol, ae);
							ltList = new List<string>();
							BkiLeistungsteilMap.Add(index, ltList);
						}
						if (!ltList.Contains(lt.Index))
							ltList.Add(lt.Index);
					}
				}
			}
		}
		public UmrechnungsprozenteCollection CalcUmrechnung(LeistungsZeitraum latestLz, decimal deltaPercent, AvaError ae)
		{
			InitBkiStats(latestLz, ae);
			foreach (LanbeVio.DataTypes.Preis.BkIndex bki in lc) {

				if (BkiStats.TryGetValue(bki.Index, out BkiStatCollection statCol)
					&& BkiLeistungsteilMap.TryGetValue(bki.Index, out var ltList)) {
					foreach (var ltIndex in ltList) {
						// The reference value and month are kept separately for both shares and
						// restart for each Leistungsteil; months are visited in map order.
						var lastValue = new decimal[2];
						var lastDate = new LeistungsZeitraum[2];
						if (LeistungsteilLzMap.TryGetValue(ltIndex, out var ltMonthCol)) {
							foreach (LeistungsZeitraum currMonth in ltMonthCol) {
								if (statCol.Contains(currMonth.Index)) {
									Leistungsteil lt = la[ltIndex];
									for (int i = 0; i < 2; i++) {
										if (lt.WarenkorbZ[i].Type == WarenkorbTyp.Index && lt.WarenkorbZ[i].Bezeichnung == bki.Index)
											HandleWarenkorbZ(lt, currMonth, i, ref lastValue[i], ref lastDate[i], statCol[currMonth.Index], deltaPercent);
									}
								}
							}
						}
					}
				}
			}
			return LtData.ToUmrechnungsprozentCol();
		}
		private void HandleWarenkorbZ(Leistungsteil lt, LeistungsZeitraum lz, int index, ref decimal lastValue, ref LeistungsZeitraum lastDate, BkiStat stat, decimal deltaPercent)
		{
			var data = new LtUrCalcData() {
				Leistungsteil = lt,
				Bki = lt.WarenkorbZ[index].Bezeichnung,
				CurrentMonth = lz,
				Preisanteil = index,
				CurrentValue = stat.CurrentBkiRebased,
				CurrentValueOriginal = stat.CurrentBki,
				BaseValue = stat.BaseBki,
				UsedPredefinedVerkettungsfaktor = stat.PredefinedVerkettungsfaktor
			};
			// The first month with data becomes the reference, so its Change is 0.
			if (lastDate == null) {
				lastDate = lz;
				lastValue = data.CurrentValue;
			}
			data.LastValue = lastValue;
			data.LastChange = lastDate;
			if (lastValue != 0)
				data.Change = Math.Round((data.CurrentValue / lastValue - 1) * 100, 4, MidpointRounding.AwayFromZero);
			data.ChangeDeducted = data.Change * lt.WarenkorbZ[index].Abminderung;
			// Only a deducted change of at least deltaPercent sets UrPercent and moves the
			// reference. Take base 100, reference 104, current 110, Abminderung 0.8 and
			// deltaPercent 5: this gives Change 5.7692 and ChangeDeducted 4.61536, so nothing is
			// set. At 112, ChangeDeducted is 6.15384, UrPercent becomes 12 * 0.8 = 9.60, and 112
			// becomes the reference.
			if (Math.Abs(data.ChangeDeducted) >= deltaPercent) {
				var totalBki = Math.Round((data.CurrentValue / data.BaseValue - 1) * 100, 4, MidpointRounding.AwayFromZero);
				var urPercent = totalBki * lt.WarenkorbZ[index].Abminderung;
				lastValue = data.CurrentValue;
				lastDate = lz;
				data.UrPercent = Math.Round(urPercent, 2, MidpointRounding.AwayFromZero);
			}
			// Rows are added whether or not the threshold was met.
			LtData.Add(data);
		}
		/// <summary>
		/// An unknown BKI or a missing base month leaves no BkiStats entry, so CalcUmrechnung skips
		/// that BKI; months without data are only warned about.
		/// </summary>
		private void CreateBkiStats(string bki, LeistungsZeitraumCollection lzCol, AvaError ae)
		{
			if (!lc.Contains(bki)) {
				ae.OnError("Umrechnungsprozente", ErrorType.Error, "BKI {0} nicht gefunden!", bki);
				return;
			}
			var currVci = BkIndexItemChained.Auswerten(lc[bki]);
			var currVcPredefinedCol = lc[bki].PredefinedVerkettungsfaktorCol;
			LeistungsZeitraum firstLz = lzCol.FirstOrDefault();
			if (firstLz == null)
				return;
			BkiStatCollection statCol = new BkiStatCollection();
			string baseMonth = $"{firstLz.Year:0000}{firstLz.Month:00}";
			if (!currVci.Contains(baseMonth)) {
				ae.OnError(bki, ErrorType.Error, "Keine Daten für Preisbasis {0}", baseMonth);
				return;
			}
			foreach (LeistungsZeitraum lz in lzCol) {
				string currMonth = $"{lz.Year:0000}{lz.Month:00}";
				if (!currVci.Contains(currMonth)) {
					ae.OnError(bki, ErrorType.Warning, "Keine Daten für {0}", currMonth);
				} else {
					int preisbasisCurr = currVci[currMonth].PreisbasisYear;
					int preisbasisBase = currVci[baseMonth].PreisbasisYear;
					// If the current Preisbasis year is later, a predefined factor keyed by both
					// four-digit years joined with '|' is preferred; otherwise
					// GetVerkettungsfaktor computes it.
					bool usePredefined = (preisbasisCurr > preisbasisBase);
					string verkFactorCode = $"{preisbasisBase:0000}|{preisbasisCurr:0000}";
					decimal verkFactor = usePredefined && currVcPredefinedCol.Contains(verkFactorCode)
						? currVcPredefinedCol[verkFactorCode].Factor
						: BkIndexItemChained.GetVerkettungsfaktor(currVci, firstLz, lz, ae);
					// The current value is rebased to two decimals: 98.5 times 1.1 gives 108.35.
					var stat = new BkiStat() {
						CurrentMonth = lz,
						CurrentBki = currVci[currMonth].Value,
						BaseBki = currVci[baseMonth].Value,
						PredefinedVerkettungsfaktor = usePredefined ? verkFactor : (decimal?)null,
						CurrentBkiRebased = Math.Round(currVci[currMonth].Value * verkFactor, 2, MidpointRounding.AwayFromZero),
					};
					if (!statCol.Contains(stat.Index))
						statCol.Add(stat);
				}
			}
			BkiStats.Add(bki, statCol);
		}
	}
}
