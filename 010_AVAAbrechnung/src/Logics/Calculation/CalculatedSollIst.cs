/*
 * Builds a target-versus-actual comparison of billing positions for one evaluation period.
 * Calculate first computes the priced bill of quantities and the period's invoice, writes actual
 * quantities into the positions, and optionally adds Regie and Einzel invoice totals. It then
 * creates one SollIstPosInfo per qualifying AbrePosition, sums quantity-based differences into the
 * totals, and finally marks items with the threshold filter. Calculate does not clear PosInfoCol
 * or the totals, so a second call on the same instance adds onto the first results.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAAbrechnung.Logics.Calculation;

public class CalculatedSollIst
{
	public SollIstPosInfoCollection PosInfoCol = new();

	public CalculatedRechnung? Cre;
	public CalculatedLeistungsverzeichnis? Clv;
	public List<ICalcGroup>? Auftraege;
	public decimal Differenzbetrag;
	public decimal Ueberschreitungen;
	public decimal Unterschreitungen;
	public decimal DifferenzbetragPercent;
	public decimal UeberschreitungenPercent;
	public decimal UnterschreitungenPercent;
	public decimal Auftragssumme;
	public decimal Rechnungssumme;
	public decimal RechnungssummePercent;
	public string? CurrentAzIndex;

	/// <summary>
	/// Reads Auftraege, so it needs Calculate to have run. With exactly one selected group it names
	/// that Zusatzauftrag or the main order; any other count gives the all-orders text.
	/// </summary>
	public string AuftragTitle
	{
		get
		{
			if (Auftraege!.Count == 1)
			{
				// A single entry that is not a Zusatzauftrag, including null, stands for the main
				// order.
				if (Auftraege.First() is not Zusatzauftrag zusatzauftrag)
					return Properties.Resources.Zusatzauftrag_Hauptauftrag;
				return zusatzauftrag.ToString();
			}

			return Properties.Resources.Zusatzauftrag_AlleAuftraege;
		}
	}

	public void Calculate(LanbeVio.DataControl dc,
		AbreProjectData abreData,
		PositionCollection positions,
		AuswertungsZeitraum az,
		AuswertungsZeitraumCollection azCol,
		AbreAmBlCollection amBlCollection,
		SettingsCalculationSollIst cs,
		LanbeVio.DataTypes.Error.AvaError? ae = null)
	{
		Clv = LogicAbreProject.CalculatedAbreLv(abreData, positions, cs.SelectedAuftraege,
			new SettingsCalculation(dc.Config.Taxes, SettingsMengenRounding.DefaultCalcRounding, dc.Config.Currency),
			ae);
		Auftraege = cs.SelectedAuftraege;

		// Net offer price after the final discount over the selected orders; every percentage
		// below is relative to this value.
		Auftragssumme = Clv.GetCalculatedZusammenstellung(cs.SelectedAuftraege).AngebotspreisNettoAfterEndDiscount
			.Gesamtpreis;

		var scro = new SettingsCalculationRechnung(cs, dc.Config.Taxes, dc.Config.Currency)
		{
			BruttoSummeHauptauftrag = Clv!.GetCalculatedZusammenstellung(new List<ICalcGroup> { null! }).AngebotspreisBrutto
		};
		var settingsCalculations = scro;
		// More selected groups than Zusatzaufträge means the main order is included as well. For
		// example, 4 selected against 3 additional orders clears the order filter on the invoice
		// settings, which are the same object as scro.
		if (cs.SelectedAuftraege.Count > abreData.ZusatzauftragCol.Count)
			settingsCalculations.Rr.Auftraege = null;

		Cre = LogicAbreProject.CalculateAbreRechnung(abreData, az.Abschlagsrechnung
			?? new Abschlagsrechnung(az, new SettingsRechnungStandard(), null), settingsCalculations, ae, positions);
		Rechnungssumme = Cre.Summen.RechnungGesamtanspruchNetto.Gesamtpreis;

		// Must run before the position loop, which reads abrePos.IstMenge.
		LogicAbreProject.SetIstMenge(positions, amBlCollection,
			abreData.AkzCol, abreData.LzCol);

		if (cs.IncludeRegieposition)
		{
			if (cs.OnlyRegieposition)
			{
				// In Regie-only mode the main invoice sum and the actual quantities from it are
				// discarded, so only the Regie quantities set next count.
				Rechnungssumme = 0;

				LogicAbreProject.ResetIstMenge(positions);
			}

			LogicAbreProject.SetIstMengeRegie(positions, azCol, abreData.AkzCol, abreData.LzCol);

			// Adds every Regierechnung of every period in azCol, not only the current one.
			foreach (var auswertungsZeitraum in azCol)
			foreach (var rechnung in auswertungsZeitraum.AdditionalRechnungen)
				if (rechnung is Regierechnung regierechnung)
				{
					var calculateAbreRechnung = LogicAbreProject.CalculateAbreRechnung(abreData, regierechnung,
						new SettingsCalculationRechnung(cs, dc.Config.Taxes, dc.Config.Currency), ae);
					Rechnungssumme += calculateAbreRechnung.Summen.RechnungGesamtanspruchNetto.Gesamtpreis;
				}
		}

		if (cs.IncludeEinzelrechnungen && !cs.OnlyRegieposition)
		{
			LogicAbreProject.SetIstMengeEinzel(positions, azCol, abreData.AkzCol, abreData.LzCol);

			foreach (var auswertungsZeitraum in azCol)
			foreach (var rechnung in auswertungsZeitraum.AdditionalRechnungen)
				if (rechnung is Einzelrechnung einzelrechnung and not Regierechnung)
				{
					var calculateAbreRechnung = LogicAbreProject.CalculateAbreRechnung(abreData, einzelrechnung,
						new SettingsCalculationRechnung(cs, dc.Config.Taxes, dc.Config.Currency), ae);
					Rechnungssumme += calculateAbreRechnung.Summen.RechnungGesamtanspruchNetto.Gesamtpreis;
				}
		}

		// For example, 45,000 invoiced against 50,000 ordered gives 90.
		if (Auftragssumme != 0) RechnungssummePercent = Rechnungssumme / Auftragssumme * 100;

		foreach (var pos in positions)
			if (pos is AbrePosition abrePos)
			{
				// Positions with a unit are compared by quantity times price. Other positions with
				// types up to UuuUlg are compared by their summed amounts.
				if (EinheitClass.IsSet(abrePos.Einheit))
				{
					var item = new SollIstPosInfo();

					var pp = Clv.GetPreis(pos);

					item.PosRef = abrePos;
					item.PreisDecimal = pp.Gesamtpreis;
					item.PreisDecimalPa1 = pp.GetPreisanteil(1, 2);
					item.PreisDecimalPa2 = pp.GetPreisanteil(2, 2);

					item.SollMenge = abrePos.GetSum(new MengenSelectParams
					{
						CalcGroups = cs.SelectedAuftraege,
						Mro = SettingsMengenRounding.DefaultCalcRounding
					});

					// Falls back to the contract quantity when no estimate is set.
					item.SollMengeEstimated = abrePos.SollMengeEstimated ?? item.SollMenge;

					var sollMenge = cs.UseEstimatedSollMenge ? item.SollMengeEstimated : item.SollMenge;

					// Counts only the groups that are active for az, and gives 0 when the position
					// has no actual quantity.
					item.IstMenge = abrePos.IstMenge?.GetSum(abrePos.Einheit,
						new MengenSelectParams
						{
							CalcGroups = azCol.GetActiveCalcGroups(az),
							Mro = SettingsMengenRounding.DefaultCalcRounding
						}) ?? 0;

					// For example, an actual quantity of 120 and a target of 100 at a price of 10
					// give 1,200 against 1,000: IstPercent 120, a difference of 200, and a
					// GesamtPercent of 2 when Auftragssumme is 10,000.
					item.IstBetrag = item.IstMenge * pp.Gesamtpreis;

					if (sollMenge != 0) item.IstPercent = item.IstMenge / sollMenge * 100;

					//SOllBetrag richtig berechnen, IST-Rechnung geht nach Ist-Mengen
					item.SollBetrag = sollMenge * pp.Gesamtpreis;

					item.DifferenzBetrag = item.IstBetrag - item.SollBetrag;

					if (Auftragssumme != 0) item.GesamtPercent = item.DifferenzBetrag / Auftragssumme * 100;

					PosInfoCol.Add(item);

					// A zero difference lands in Ueberschreitungen without changing it. Only
					// unit-based items feed these totals.
					if (item.DifferenzBetrag < 0)
						Unterschreitungen += item.DifferenzBetrag;
					else
						Ueberschreitungen += item.DifferenzBetrag;
				}
				else if (abrePos.Typ <= PosTyp.UuuUlg)
				{
					// Actual comes from the invoice summary and target from the bill of quantities
					// for the selected orders. These items do not change Ueberschreitungen or
					// Unterschreitungen.
					var item = new SollIstPosInfo
					{
						PosRef = abrePos,
						IstBetrag = Cre.GetSum(Cre.Zusammenstellung, abrePos).Gesamtpreis,
						SollBetrag = Clv.GetSum(pos, cs.SelectedAuftraege).Gesamtpreis
					};

					if (item.SollBetrag != 0) item.IstPercent = item.IstBetrag / item.SollBetrag * 100;

					item.DifferenzBetrag = item.IstBetrag - item.SollBetrag;

					if (Auftragssumme != 0) item.GesamtPercent = item.DifferenzBetrag / Auftragssumme * 100;

					PosInfoCol.Add(item);
				}
			}

		// Only sets FilteredOut and leaves every total unchanged.
		ApplySchwellwertFilter(cs);

		// Unterschreitungen is negative, so this is the net difference.
		Differenzbetrag = Ueberschreitungen + Unterschreitungen;
		if (Auftragssumme != 0)
		{
			DifferenzbetragPercent = Differenzbetrag / Auftragssumme * 100;
			UeberschreitungenPercent = Ueberschreitungen / Auftragssumme * 100;
			UnterschreitungenPercent = Unterschreitungen / Auftragssumme * 100;
		}

		CurrentAzIndex = az.Index;
	}

	/// <summary>
	/// An item is filtered out when |IstPercent| lies inside [SchwellwertUnder, SchwellwertMax]
	/// inclusive, or outside [SchwellwertFrom, SchwellwertTo]. Each rule applies only when both of
	/// its bounds are set. For example, with From 80 and To 120, an IstPercent of -130 gives 130
	/// and is filtered out.
	/// </summary>
	private void ApplySchwellwertFilter(SettingsCalculationSollIst cs)
	{
		foreach (var item in PosInfoCol)
		{
			var absPercent = Math.Abs(item.IstPercent);

			item.FilteredOut = (cs.SchwellwertUnder.HasValue && cs.SchwellwertMax.HasValue &&
			                    cs.SchwellwertUnder <= absPercent && absPercent <= cs.SchwellwertMax) ||
			                   (cs.SchwellwertFrom.HasValue && cs.SchwellwertTo.HasValue &&
			                    (absPercent < cs.SchwellwertFrom || absPercent > cs.SchwellwertTo));
		}
	}
}

public class SollIstPosInfo : IAvaCollectionItem
{
	public AbrePosition? PosRef;
	public decimal PreisDecimal;
	public decimal PreisDecimalPa1;
	public decimal PreisDecimalPa2;
	public decimal SollMenge;
	public decimal SollMengeEstimated;
	public decimal IstMenge;
	public decimal IstPercent;
	public decimal IstBetrag;
	public decimal SollBetrag;
	public decimal DifferenzBetrag;
	public decimal GesamtPercent;
	public bool FilteredOut;

	/// <summary>
	/// Empty when no position is attached.
	/// </summary>
	public string Index => PosRef?.Index ?? "";

	/// <summary>
	/// Compares the position by reference and every value field by field.
	/// </summary>
	public bool IsEqual(IAvaCollectionItem item)
	{
		if (item is not SollIstPosInfo posInfo)
			return false;

		return PosRef == posInfo.PosRef
		       && PreisDecimal == posInfo.PreisDecimal
		       && PreisDecimalPa1 == posInfo.PreisDecimalPa1
		       && PreisDecimalPa2 == posInfo.PreisDecimalPa2
		       && SollMenge == posInfo.SollMenge
		       && SollMengeEstimated == posInfo.SollMengeEstimated
		       && IstMenge == posInfo.IstMenge
		       && IstPercent == posInfo.IstPercent
		       && IstBetrag == posInfo.IstBetrag
		       && SollBetrag == posInfo.SollBetrag
		       && DifferenzBetrag == posInfo.DifferenzBetrag
		       && GesamtPercent == posInfo.GesamtPercent
		       && FilteredOut == posInfo.FilteredOut;
	}
}

public class SollIstPosInfoCollection : AvaCollection<SollIstPosInfo>
{
	public SollIstPosInfoCollection() : base(true)
	{
	}

	protected override AvaCollection<SollIstPosInfo> GetCollectionConstructor()
	{
		return new SollIstPosInfoCollection();
	}

	/// <summary>
	/// Returns the same instance, so the item is not duplicated.
	/// </summary>
	protected override SollIstPosInfo Copy(SollIstPosInfo item)
	{
		return item;
	}
}
