/*
 * Moves prices between a project's local bidder prices and price tables, with the text index of a
 * position text as the key. A calculated price table supplies local position prices, project
 * prices are averaged per position text and merged back into a calculated table, and selected
 * estimate data is appended as dated price history to an estimate table that is then committed
 * through dc.Prt. Selection helpers flag imported prices that have no nonzero counterpart in the
 * current table, or a different total. PreistabellenConverter copies a table's prices from one
 * Leistungsbuch to another on a worker task, taking only positions whose target text exists with
 * the same short text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using LanbeVio.Config;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using System.Threading.Tasks;
using LanbeVio.Config.Settings;
using LanbeVio.Properties;

// ReSharper disable InconsistentNaming

namespace LanbeVio.Logics
{
	public static class LogicPreistabelle
	{
		/// <summary>
		/// Returns 0 for a null project or table, otherwise the number of prices set. All prices
		/// are collected before any are stored, so every per-position decision sees ProjectPreise
		/// as it was before this call.
		/// </summary>
		public static int SetLocalPreisFromPreistabelle(LvProjectData p, ProjectConfig prjConfig, PreistabelleCalc preistabelle, bool replace)
		{
            if (p == null || preistabelle == null)
                return 0;
            var pricesToSet = new PositionPreisCollection();

			foreach (var pos in p.Positions)
			{
				var posNew = SetLocalPreisFromPreistabelle(pos, p, prjConfig, preistabelle, replace);
				if (posNew != null)
					pricesToSet.Add(posNew);
			}

            foreach (var pp in pricesToSet)
            {
                // A position that already has a price gets its entry replaced rather than a second
                // one added.
                if (p.LocalBieter.ProjectPreise.Contains(pp.Parent.PosIndex))
                    p.LocalBieter.ProjectPreise[pp.Parent.PosIndex] = pp;
                else
                    p.LocalBieter.ProjectPreise.Add(pp);
            }
			
			return pricesToSet.Count;
		}

		/// <summary>
		/// Returns null when the table has no price for the position's text index, or when replace
		/// is false and the position already holds a non-empty price. Otherwise it builds a new
		/// PositionPreis from the table entry in the project's Preisanteile mode.
		/// </summary>
		public static PositionPreis SetLocalPreisFromPreistabelle(Position pos, LvProjectData p, ProjectConfig prjConfig, PreistabelleCalc preistabelle, bool replace)
		{
			if (!preistabelle.PreisDictionary.Contains(pos.TextIndex))
				return null;

            if (!replace && p.LocalBieter.ProjectPreise.Contains(pos.PosIndex) && !p.LocalBieter.ProjectPreise[pos.PosIndex].IsEmpty())
                return null;

            var positionPreis = new PositionPreis(preistabelle.PreisDictionary[pos.TextIndex], pos) {Mode = prjConfig.Preisanteile};

			// The table's prices use different price components than the project, so they are
			// converted with the suggested conversion between the two modes.
			if (prjConfig.Preisanteile != preistabelle.Preisanteile)
			{
				var conversion = LogicProject.InitPreisConvertSuggestion(preistabelle.Preisanteile, prjConfig.Preisanteile);
				positionPreis.SetPreisFromConversion(conversion, prjConfig.Preisanteile);
			}

			return positionPreis;
		}

		/// <summary>
		/// Groups the source prices by position text index and returns one averaged price per
		/// group. Prices without a Leistungsbuch or from a local one are left out. The position
		/// text of each result is looked up from the first price in its group.
		/// </summary>
		public static List<KalkulierterPreis> GetAveragePricePerPositionstext(DataControl dc, LvProjectData project, PositionPreisCollection sourcePrices, AvaError ae)
		{
			var result = new Dictionary<string, List<PositionPreis>>();

			foreach (var pp in sourcePrices)
			{
				// Exclude LB-ProjectPreis from this
			    if(pp.Parent.Leistungsbuch == null || pp.Parent.Leistungsbuch.IsLocalLb())
					continue;

				var key = pp.Parent.TextIndex;

				if (result.TryGetValue(key, out _))
					result[key].Add(pp);
				else
					result.Add(key, new List<PositionPreis> {pp});
			}

			var retVal = new List<KalkulierterPreis>();

			foreach (var res in result)
			{
                var pttemp = dc.Ptm.GetPositionstext(project, res.Value.First().Parent, ae, false);
                PreisClass kpval = new KalkulierterPreis(pttemp);


                foreach (var pr in res.Value)
                    // Always adding with Zeros -> MittelPreis
                    kpval = PreisClass.AddPreis(kpval, pr, false);

                // Each group holds at least one price, so the divisor is never zero. For example,
                // prices of 10, 0 and 20 sum to 30, and multiplying by 1/3 gives 10, so a zero
                // price lowers the mean.
                kpval = PreisClass.MultiplyPreis(kpval, 1.0m / res.Value.Count, false);
				retVal.Add(new KalkulierterPreis(kpval) {ParentPt = pttemp});
			}

			return retVal;
		}

		/// <summary>
		/// Prices without a ParentPt are skipped. A text index not yet in the table is added. An
		/// existing entry is overwritten only when replace is true or the stored entry is empty.
		/// </summary>
		public static void UpdatePreistabelleFromLocalPreisCol(PreistabelleCalc retVpt, List<KalkulierterPreis>  pricesFromProject, bool replace)
		{
			// Add local Prices to the Preistabelle
			foreach (var kp in pricesFromProject)
			{
				if(kp.ParentPt== null)
					continue;

				if (!retVpt.PreisDictionary.Contains(kp.ParentPt.TextIndex))
					retVpt.PreisDictionary.Add(kp);
				else if (retVpt.PreisDictionary.Contains(kp.ParentPt.TextIndex))
				{
					if(replace || retVpt.PreisDictionary[kp.ParentPt.TextIndex].IsEmpty())
						retVpt.PreisDictionary[kp.ParentPt.TextIndex] = kp;
				}

			}
		}

		/// <summary>
		/// Returns -1 with an error when no table is selected, 0 when the commit fails, and
		/// otherwise the number of histories TryAddSafe accepted. The cancellation token is checked
		/// for each item and each text index, so a cancel throws before anything is committed.
		/// </summary>
		public static int ExportKostenschaetzungToPreistabelle(DataControl dc, List<SchaetzDatenPreisProjekt> selectedItems, SettingsExportToKostenschaetzung stkCo, AvaError ae)
		{
			if (stkCo.Prt == null)
			{
				ae.OnError(Resources.LogicPriceTable_CostEstimateExport, ErrorType.Error, Resources.LogicPriceTable_PriceTableNotExisting);
				return -1;
			}


			// Changes go to a new PreistabelleEst built from the selected table, which is then
			// handed to dc.Prt.
			stkCo.Prt = new PreistabelleEst(stkCo.Prt);

			var today = new AvaDateTime(DateTime.Now);
			// Sortierung wichtig -> Sonst wird die Klammerung falsch gesetzt
			var tempTable = new SortedDictionary<string, PreisHistoryCollection>();
			var counterOldLocal = 0;

			foreach (var item in selectedItems)
			{
				ae.Ct.ThrowIfCancellationRequested();
                if(item.ParentPos.Leistungsbuch == null ||item.ParentPos.Leistungsbuch.IsLocalLb())
					continue;
				
				// Each history records the project and LV names, today's date and the price index
				// that stkCo gives for the item's position.
				var ph = new PreisHistory(stkCo.Project.Id.Name, stkCo.Project.Id.LeistungsverzeichnisName, item, today, stkCo.GetPreisindex(item.ParentPos));

				if (!tempTable.ContainsKey(item.ParentPos.TextIndex))
					tempTable[item.ParentPos.TextIndex] = new PreisHistoryCollection();
				
				if(tempTable[item.ParentPos.TextIndex].TryAddSafe(ph, ae, item.ParentPos.PrintPosNumber(), true))
					counterOldLocal++;
			}

			int counterNew = 0;

			// Neue Positionen zur Preistabelle hinzufügen
			foreach (var item in tempTable)
			{
				ae.Ct.ThrowIfCancellationRequested();
				// A key missing from the table gets a new template, built from the master position
				// text resolved from the key string. counterNew counts these, so the report splits
				// the keys into added and updated: 5 text indexes with 2 new report 2 added and 3
				// updated.
				if (!stkCo.Prt.PreisDictionary.Contains(item.Key))
				{
					var tempPt = LogicItemLoad.GetTextIndexFromString(item.Key, dc.Project, ae, true);
					var ptVorlage = dc.Ptm.GetPositionstextStamm(tempPt, ae, false);
						stkCo.Prt.PreisDictionary.Add(new SchaetzDatenPreisVorlage(ptVorlage));

					counterNew++;
				}

				// Only template entries receive the history. Any other entry type under the same
				// key is left unchanged.
				if (stkCo.Prt.PreisDictionary[item.Key] is SchaetzDatenPreisVorlage pt)
					pt.AddHistory(item.Value, stkCo.ConsiderExistingPrice, false, ae);
			}

			dc.Prt.UpdatePreistabelle(Preistabelle.Type.Schaetzpreise, stkCo.Prt);
            // On a failed commit the method returns 0 without the completion report.
            if (!dc.Prt.TryCommitPreistabellenChanges(ae))
                return 0;

            ae.Report(0, String.Format(Resources.LogicPriceTable_ExportCompletedXEstimatedPricesAddedYEstimatedPricesUpdated,
										counterNew,
										tempTable.Count - counterNew));
			return counterOldLocal;
			
		}

		/// <summary>
		/// Loads the estimate table, or returns 0 if loading fails. It resets the price index of
		/// every history in templates that belong to CurrentLb and counts those histories. It then
		/// stamps the reset time under the Leistungsbuch number, commits, and sets the project
		/// config's first two price indexes to 100.
		/// </summary>
		public static int ResetIndexForPreistabelle(DataControl dc, SettingsResetIndexKostenschaetzung strik, AvaError ae)
		{
			var counter = 0;
			strik.Prt = new PreistabelleEst(strik.Prt);

			if (!dc.Prt.LoadPreistabelle(strik.Prt))
				return 0;
			
			foreach (var item in strik.Prt.PreisDictionary)
			{
				if (item is SchaetzDatenPreisVorlage pt && pt.ParentPt.Leistungsbuch == strik.CurrentLb)
					foreach (var ph in pt.History)
					{
						ph.PreisIndex.ResetIndex(strik.GetPreisindex(pt.ParentPt));
						counter++;
					}
			}

			strik.Prt.LastIndexReset[strik.CurrentLb.Nummer] = new AvaDateTime(DateTime.Now, true);
			dc.Prt.UpdatePreistabelle(Preistabelle.Type.Schaetzpreise, strik.Prt);
            if (!dc.Prt.TryCommitPreistabellenChanges(ae))
                return 0;

			// dc.Config is replaced by a changed copy rather than edited in place. A failed commit
			// returns earlier and leaves the config as it was.
			var cfgTemp = new ProjectConfig(dc.Config);
			cfgTemp.PreisIndexes[0] = cfgTemp.PreisIndexes[1] = 100.0m;

			dc.Config = cfgTemp;
			ae.Report(0, String.Format(Resources.LogicPriceTable_ResetCompletedEstimatedPriceUpdated, counter));

			return counter;
		}

		/// <summary>
		/// Works as a toggle: if every item is selectable and selected, all are deselected,
		/// otherwise all selectable items are selected. Any non-selectable item makes selectAll
		/// false. For an empty collection All is true, but the loop does nothing.
		/// </summary>
		public static void SetSelectionAll(KalkulierterPreisCollection kpCol)
		{
			var selectAll = kpCol.All(x => x is KalkulierterPreisSelectable kpSel && kpSel.Selected);

			foreach (var item in kpCol)
			{
				if (item is KalkulierterPreisSelectable kpSel)
					kpSel.Selected = !selectAll;
			}
		}

		/// <summary>
		/// A zero total is never selected. Otherwise an item is selected when no counterpart with a
		/// nonzero total exists under its text index, or when the totals differ. currentCalc or
		/// currentEst, when given, replace the table's own dictionary for the lookup. If currentPrt
		/// is neither table type, Selected stays as it was.
		/// </summary>
		public static void SetSelectionToNewAndUpdatedPrices(KalkulierterPreisCollection kpCol, Preistabelle currentPrt, KalkulierterPreisCollection currentCalc=null, SchaetzDatenPreisCollection currentEst=null)
		{
			foreach (var item in kpCol)
			{
				if (item is KalkulierterPreisSelectable kpSel)
				{
                    if (kpSel.Gesamtpreis == 0.0m)
                        kpSel.Selected = false;
                    else if (currentPrt is PreistabelleCalc ptA)
					{
						var prtPossibleCorresp = (currentCalc == null ? ptA.PreisDictionary : currentCalc).Contains(kpSel.ParentPt.TextIndex)
							? (currentCalc == null ? ptA.PreisDictionary : currentCalc)[kpSel.ParentPt.TextIndex]
							: null;

						if (prtPossibleCorresp != null && prtPossibleCorresp.Gesamtpreis == 0.0m)
							prtPossibleCorresp = null;

						kpSel.Selected = prtPossibleCorresp == null || prtPossibleCorresp.Gesamtpreis != kpSel?.Gesamtpreis;
					}
					else if (currentPrt is PreistabelleEst ptEst)
					{
						var prtPossibleCorresp = (currentEst == null ? ptEst.PreisDictionary : currentEst).Contains(kpSel.ParentPt.TextIndex)
							? (currentEst == null ? ptEst.PreisDictionary : currentEst)[kpSel.ParentPt.TextIndex]
							: null;

						// Estimate entries are compared through their MittelPreis, and a mean of
						// zero counts as having no counterpart.
						if (prtPossibleCorresp != null && prtPossibleCorresp.MittelPreis.GetGesamtpreis() == 0.0m)
							prtPossibleCorresp = null;

						kpSel.Selected = prtPossibleCorresp == null || prtPossibleCorresp.MittelPreis.Gesamtpreis != kpSel?.Gesamtpreis;
					}
				}
			}
		}

		/// <summary>
		/// Same lookup as SetSelectionToNewAndUpdatedPrices, but an item is selected only when no
		/// nonzero counterpart exists. A differing total alone does not select it.
		/// </summary>
		public static void SetSelectionToNewPrices(KalkulierterPreisCollection kpCol, Preistabelle currentPrt, KalkulierterPreisCollection currentCalc=null, SchaetzDatenPreisCollection currentEst=null)
		{
			foreach (var item in kpCol)
			{
				if (item is KalkulierterPreisSelectable kpSel)
				{
					if (kpSel.Gesamtpreis == 0.0m)
						kpSel.Selected = false;
					else if (currentPrt is PreistabelleCalc ptA)
					{
						var prtPossibleCorresp = (currentCalc == null ? ptA.PreisDictionary : currentCalc).Contains(kpSel.ParentPt.TextIndex)
							? (currentCalc == null ? ptA.PreisDictionary : currentCalc)[kpSel.ParentPt.TextIndex]
							: null;

						if (prtPossibleCorresp != null && prtPossibleCorresp.Gesamtpreis == 0.0m)
							prtPossibleCorresp = null;

						kpSel.Selected = prtPossibleCorresp == null;
					}
					else if (currentPrt is PreistabelleEst ptEst)
					{
						var prtPossibleCorresp = (currentEst == null ? ptEst.PreisDictionary : currentEst).Contains(kpSel.ParentPt.TextIndex)
							? (currentEst == null ? ptEst.PreisDictionary : currentEst)[kpSel.ParentPt.TextIndex]
							: null;

						if (prtPossibleCorresp != null && prtPossibleCorresp.MittelPreis.GetGesamtpreis() == 0.0m)
							prtPossibleCorresp = null;

						kpSel.Selected = prtPossibleCorresp == null;
					}
				}
			}
		}

		/// <summary>
		/// The constructor copies the given table into _prt. Run performs the whole copy on a
		/// thread-pool task, and PreisAddedCount holds the result afterwards.
		/// </summary>
		public class PreistabellenConverter
		{
			private readonly DataControl _dc;
			private readonly AvaError _ae;
			private readonly Preistabelle _prt;
			private readonly Leistungsbuch _lbOrigin;
			private readonly Leistungsbuch _lbTarget;
			private readonly bool _overwrite;
			/// <summary>
			/// Number of prices added or overwritten by the last run. It is set back to 0 when the
			/// commit fails.
			/// </summary>
			public int PreisAddedCount;

			public PreistabellenConverter(DataControl dc, Preistabelle prt, Leistungsbuch lbOrigin, Leistungsbuch lbTarget, bool overwrite, AvaError ae)
			{
				_dc = dc;
				_ae = ae;
				// Any table that is not a PreistabelleCalc must be a PreistabelleEst, or this cast
				// throws.
				_prt = prt is PreistabelleCalc ptCalc ? new PreistabelleCalc(ptCalc) : new PreistabelleEst((PreistabelleEst)prt);
				_lbOrigin = lbOrigin;
				_lbTarget = lbTarget;
				_overwrite = overwrite;
			}

			private void CopyPreistabelle()
			{
				PreisAddedCount = 0;

				try
				{
					// An existing lock file stops the run with a fatal error before anything is
					// loaded.
					if (File.Exists(_prt.LockPath))
					{
						_ae.OnError(_prt.Name, ErrorType.Fatal, Resources.LogicPriceTable_PriceTableIsBeingWritten);
						return;
					}

					if (_prt.PrtType == Preistabelle.Type.KalkuliertePreise)
						CopyPreistabelleKalk();
					else
						if (_prt.PrtType == Preistabelle.Type.Schaetzpreise)
							CopyPreistabelleEst();

					// Zero also results from a failed commit, so that case is reported here too.
					if (PreisAddedCount == 0)
						_ae.OnError(_prt.Name, ErrorType.Error, Resources.LogicPriceTable_NoNewPricesAdded);
				}
				catch (Exception ex)
				{
					// Exceptions from the copy become fatal errors named after the table, so Run's
					// handler only sees failures outside CopyPreistabelle.
					_ae.OnError(_prt.Name, ErrorType.Fatal, ex.Message);
				}
			}

			public async Task Run()
			{
                var t = Task.Run(() => { CopyPreistabelle();});
                try
                {
                    await t;
                }
                catch (Exception e)
                {
                    _ae.OnError(e);
                }
			}

			/// <summary>
			/// Collects every price from the origin Leistungsbuch whose position fits the target
			/// and re-parents it to the target text. It then adds prices whose text index is new,
			/// and replaces existing ones when _overwrite is set or the stored entry is null, but
			/// only if they differ.
			/// </summary>
			private void CopyPreistabelleKalk()
			{
				var prt = (PreistabelleCalc)_prt; // Kalkulierte Preise werden erstmal komplett geladen und zusammengebaut.
				if (!_dc.Prt.LoadPreistabelle(prt))
					return;

				var newPrices = new KalkulierterPreisCollection();
				var lbValid = new List<string>();

				foreach (var pp in prt.PreisDictionary)
				{
					if (pp.ParentPt.Leistungsbuch != _lbOrigin)
						continue;

					TextIndexClass pt = pp.ParentPt;
					
					if (CheckPositionFits(pt, out var ptTarget))
					{
						// _lbTarget ist derzeit die Quelle, kann also Redundanzen enthalten
						newPrices.Add(new KalkulierterPreis(pp){ParentPt = ptTarget});
						var str = ptTarget.Leistungsbuch.Nummer + ptTarget.Leistungsgruppe;
						if(!lbValid.Contains(str))
							lbValid.Add(str);
					}
				}

				foreach (var newPrice in newPrices)
				{
					if (!prt.PreisDictionary.Contains(newPrice))
					{
						prt.PreisDictionary.Add(newPrice);
						PreisAddedCount++;
					}
					else if (prt.PreisDictionary[newPrice.ParentPt.TextIndex] == null || _overwrite)
					{
						if (!prt.PreisDictionary[newPrice.ParentPt.TextIndex].IsEqual(newPrice))
						{
							prt.PreisDictionary[newPrice.ParentPt.TextIndex] = newPrice;
							_ae.OnError(newPrice.ParentPt.PrintPrefix(), ErrorType.Information, Resources.LogicPriceTable_TemplatePriceOverwritten);
							PreisAddedCount++;
						}
					}
				}
				
				// _prt is the same object as prt, so the updated dictionary is what gets
				// committed.
				_dc.Prt.UpdatePreistabelle(Preistabelle.Type.KalkuliertePreise, _prt);
                if (!_dc.Prt.TryCommitPreistabellenChanges(_ae))
                    PreisAddedCount = 0;
			}

			/// <summary>
			/// Same flow as CopyPreistabelleKalk, limited to template entries of the origin
			/// Leistungsbuch.
			/// </summary>
			private void CopyPreistabelleEst()
			{
				var prt = (PreistabelleEst)_prt; // SchaetzPreise Best
				if (!_dc.Prt.LoadPreistabelle(prt))
					return;

				var newPrices = new SchaetzDatenPreisCollection();
				var lbValid = new List<string>();

				foreach (var sdp in prt.PreisDictionary)
				{
					if (sdp is SchaetzDatenPreisVorlage spVt && spVt.ParentPt.Leistungsbuch == _lbOrigin)
					{
						TextIndexClass pt = spVt.ParentPt;

						if (CheckPositionFits(pt, out var ptTarget))
						{
							newPrices.Add(new SchaetzDatenPreisVorlage(spVt){ParentPt = ptTarget});
							var str = ptTarget.Leistungsbuch.Nummer + ptTarget.Leistungsgruppe;
							if(!lbValid.Contains(str))
								lbValid.Add(str);
						}
					}
				}

				foreach (var newPrice in newPrices)
				{
					// Nur SchaetzPreisVorlagen umwandeln
					if (!(newPrice is SchaetzDatenPreisVorlage prtV))
						continue;

					if (!prt.PreisDictionary.Contains(prtV))
					{
						prt.PreisDictionary.Add(prtV);
						PreisAddedCount++;
					}
					else if (!(prt.PreisDictionary[prtV.Index] is SchaetzDatenPreisVorlage) || _overwrite)
					{
						if (!prt.PreisDictionary[prtV.Index].IsEqual(prtV))
						{
							prt.PreisDictionary[prtV.Index] = newPrice;
							_ae.OnError(prtV.ParentPt.PrintPrefix(), ErrorType.Information, Resources.LogicPriceTable_EstimatedPriceOverwritten);
							PreisAddedCount++;
						}
					}
				}

				_dc.Prt.UpdatePreistabelle(Preistabelle.Type.Schaetzpreise, _prt);
                if (!_dc.Prt.TryCommitPreistabellenChanges(_ae))
                    PreisAddedCount = 0;
			}

			/// <summary>
			/// True only when the master text for pt exists, a master text with the same index
			/// exists under _lbTarget, and both short texts match. Each failed check logs a
			/// warning. On a short-text mismatch ptTarget stays set even though false is returned.
			/// </summary>
			private bool CheckPositionFits(TextIndexClass pt, out Positionstext ptTarget)
			{
				ptTarget = null;
				// Mit _lbOrigin wird der Positionstext gesucht
				Positionstext pTemp = _dc.Ptm.GetPositionstextStamm(pt, _ae, false);
				if (pTemp == null)
					return false; // We don't have the Positionstext

				// Jetzt kucken wir nach der _lbTarget position
				ptTarget = _dc.Ptm.GetPositionstextStamm(new Positionstext(pt) {Leistungsbuch = _lbTarget}, _ae, false);

				if (ptTarget == null)
				{
					var msg = pTemp.PrintPrefix();
					_ae.OnErrorXml(msg, ErrorType.Warning, msg, false, Resources.LogicPriceTable_PosNotExistinginNewLbSkipPrice, msg);
					return false;
				}

				// Kucken, ob der Kurztext passt. Ob der Lattext passt ist nicht mehr wichtig.
				if (!pTemp.IsKurztextEqual(ptTarget))
				{
					var msg = pTemp.PrintPrefix();
					
					_ae.OnErrorXml(msg, ErrorType.Warning, msg, false, Resources.LogicPriceTable_ShortTextDiffersXYSkipPrice, pTemp.GetKurztext(), ptTarget.GetKurztext());
					return false;
				}

				return true;
			}
		}
	}
}
