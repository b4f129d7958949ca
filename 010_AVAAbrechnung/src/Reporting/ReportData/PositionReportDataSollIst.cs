/*
 * Builds the data for a report that compares planned with actual quantities per position. The
 * constructor reads the print parameters and builds the threshold, period and order titles, plus
 * an overview list, from the calculation data in the params. InitPrintPositions calls
 * SortPositionsLv. That method can replace _prp.Positionen with a filtered collection, so any
 * later call that reads _prp.Positionen sees the reduced set. When sorting is on, it also sets
 * Structure.Unstructured, which then goes into ReportSollIst.
 */
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting;
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Reporting.DataTypes;
using AVAAbrechnung.Reporting.InitData;
using AVAAbrechnung.Reporting.Layout;
using AVAAbrechnung.Reporting;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.ReportData
{
	public class PositionReportDataSollIst : PositionReportData
	{
		/// <summary>
		/// Hides the base field with the more specific type; the constructor's cast throws if
		/// prp.Dp is another parameter type.
		/// </summary>
		private new readonly DruckParamsPositionSollIst _dp;
		private readonly PositionReportParamsSollIst _prp;

		public List<SollIstOverviewData> SollIstOverview;

		public string SchwellwertTitle { get; set; }
		public string AbrechnungszeitraumTitle { get; set; }
		public string AuftragTitle { get; set; }

		public PositionReportDataSollIst(PositionReportParamsSollIst prp)
			: base(prp)
		{
			this._prp = prp;
			this._dp = (DruckParamsPositionSollIst)prp.Dp;
			Clv = prp.Clv;

			// The title stays empty when no threshold restriction is active.
			SchwellwertTitle = "";
			if (_dp.UseSchwellwertRestriction)
			{
				// Range mode prints a from/to percentage pair; otherwise the title lists the lower
				// and upper limits, both formatted with the quantity format.
				if (_dp.IsModeSchwellwertVonBis)
				{
					SchwellwertTitle = Resource.GetString("SollIst_DifferenzProzent")
									 + ": " + Resource.GetString("SollIst_von")
									 + " " + ConvertUtils.DecimalToString(_dp.SchwellwertVon, _dp.NfpMengen)
									 + "% " + Resource.GetString("SollIst_bis")
									 + " " + ConvertUtils.DecimalToString(_dp.SchwellwertBis, _dp.NfpMengen)
									 + "%";
				}
				else
				{
					SchwellwertTitle = Resource.GetString("SollIst_DifferenzProzent")
									 + ": " + Resource.GetString("SollIst_weniger_als")
									 + " " + ConvertUtils.DecimalToString(_dp.SchwellwertUnter, _dp.NfpMengen)
									 + "% " + Resource.GetString("SollIst_mehr_als")
									 + " " + ConvertUtils.DecimalToString(_dp.SchwellwertUeber, _dp.NfpMengen)
									 + "%";
				}
			}

			AbrechnungszeitraumTitle = Resource.GetString("SollIst_Abrechnungszeitraum") + ": " + _prp.Csi.CurrentAzIndex;
			AuftragTitle = _prp.Csi.AuftragTitle;
			SollIstOverview = ReportDataCreatorExt.ReportSollIstOverview(_prp.Csi, _dp, Resource);
		}

		protected override List<Obergruppe> InitSupLevel1()
		{
			// Positions without an Obergruppe are skipped, and Distinct keeps each group only
			// once, compared by the group's own equality.
			return _prp.Positionen
					   .Where(pos => pos.Obergruppe != null)
					   .Select(p => p.Obergruppe)
					   .Distinct()
					   .ToList();
		}

		protected override List<Hauptgruppe> InitSupLevel2()
		{
			return _prp.Positionen
					   .Where(pos => pos.Hauptgruppe != null)
					   .Select(p => p.Hauptgruppe)
					   .Distinct()
					   .ToList();
		}

		protected override SortedDictionary<int, MengeEinheitData> InitMengeEinheitData()
		{
			return ReportDataCreatorExt.ReportMengeEinheit(PositionsPrint, _dp);
		}

		public override void InitLayout()
		{
			var ppi = new PosNumberPrintStructure(_prp.Positionen, false);
			var prd = new PrintLayoutDataSollIst(_prp.Csi, _prp.Config, _prp.Positionen);
			Layout = new LayoutParamsPositionSollIst(ppi, prd, _dp, Resource);
		}

		protected override LanbeVio.Reporting.DataTypes.PositionDataCollection InitPrintPositions()
		{
			// Sorting and filtering happen first, so ReportSollIst receives the positions already
			// in print order.
			var posCol = SortPositionsLv();
			return ReportDataCreatorExt.ReportSollIst(Dc, posCol, _prp.Csi, null, _dp, Structure.Unstructured, Ae);
		}

		private List<Position> SortPositionsLv()
		{
			var posCol = new List<Position>();

			// Remove Regiepositionen from position collection if not printed
			if (_prp.Positionen.Any(p => p.IsRegiePosition))
			{
				var posColTemp = new PositionCollection();
				foreach (var pos in _prp.Positionen)
				{
					// Positions without a unit are always kept. Otherwise, if PrintRegiepositionen
					// is false, only non-Regie positions remain. If both PrintRegiepositionen and
					// PrintOnlyRegiepositionen are true, only Regie positions remain. If only
					// PrintRegiepositionen is true, all positions remain.
					if (!EinheitClass.IsSet(pos.Einheit)
						|| ((!_dp.PrintRegiepositionen || !_dp.PrintOnlyRegiepositionen || pos.IsRegiePosition)
							&& (!pos.IsRegiePosition || _dp.PrintRegiepositionen)))
						posColTemp.Add(pos);
				}
				// Replaces the shared collection, which later lookups by index and other readers
				// of _prp.Positionen then use.
				_prp.Positionen = posColTemp;
			}

			if (!_dp.SortPositions)
			{
				foreach (var pos in _prp.Positionen)
				{
					// A filtered-out position is dropped only if its type is above UuuUlg or
					// positions are not printed at all; other filtered-out entries keep their
					// place.
					if ((_prp.Csi.PosInfoCol.Contains(pos.PosIndex) && _prp.Csi.PosInfoCol[pos.PosIndex].FilteredOut)
						&& (pos.Typ > PosTyp.UuuUlg || !_dp.PrintPositionen))
						continue;

					posCol.Add(pos);
				}

				return posCol;
			}

			// Gesamt % == IstPercent -> von oben
			if (_dp.SortPositionsMode == PrintSollIstSortMode.VonOben)
			{
				// Only entries with a unit take part, highest IstPercent first. Entries that are
				// filtered out or no longer in the reduced collection are skipped.
				foreach (var o in _prp.Csi.PosInfoCol.Where(x => EinheitClass.IsSet(x.PosRef.Einheit)).OrderByDescending(x => x.IstPercent))
				{
					if (o.FilteredOut || !_prp.Positionen.Contains(o.Index))
						continue;

					posCol.Add(_prp.Positionen[o.Index]);
				}
			}
			else if (_dp.SortPositionsMode == PrintSollIstSortMode.VonLinks)
			{
				// Same selection as above, but ordered by GesamtPercent descending.
				foreach (var o in _prp.Csi.PosInfoCol.Where(x => EinheitClass.IsSet(x.PosRef.Einheit)).OrderByDescending(x => x.GesamtPercent))
				{
					if (o.FilteredOut || !_prp.Positionen.Contains(o.Index))
						continue;

					posCol.Add(_prp.Positionen[o.Index]);
				}
			}

			// Sorted output loses the group order, so the flat layout is flagged; any other sort
			// mode returns an empty list.
			Structure.Unstructured = true;
			return posCol;
		}
	}
}
