/*
 * Collects invoice-specific layout flags for printing one Rechnung: price share names, variable
 * prices, net and gross surcharge kinds, Rücklass, Sicherstellung and Skonto output, and a price
 * ceiling. The constructor reads these from the invoice settings and its parent period. It also
 * runs the base configuration and position setup, with quantity selection over the active
 * Zusatzauftrag list.
 */
using AVAAbrechnung.Logics;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting.Layout;
using System.Linq;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAAbrechnung.Reporting.Layout
{
	public class PrintLayoutDataAbre : PrintLayoutData
	{
		public new Rechnung Rechnung;

		public RechnungRestriction Rr;

		public PreisanteilNames PaNames;

		public bool VariablePrices;

		public bool AufschlagAbschlagNetto;

		public bool AufschlagAbschlagBrutto;

		public bool PrintRuecklass;

		public bool RuecklassNetto;

		public bool PrintSicherstellung;

		public bool PrintSkonto;

		public bool PrintSkontoExplanation;

		public PrintLayoutDataAbre(AbreProjectData abreData, RechnungRestriction rr, Rechnung re, ProjectConfig prjConfig, PositionCollection positions, LanbeVio.DataTypes.AvaDateTime preisbasis, decimal maxSum)
		{
            #pragma warning disable CS0618 // Type or member is obsolete
            Rechnung = re;
            #pragma warning restore CS0618 // Type or member is obsolete
            Rr = rr;
			PaNames = prjConfig.PreisanteilNames;
            #pragma warning disable CS0618
            abreData.AzCol.GetActiveCalcGroups(re.Parent);
            #pragma warning restore CS0618
            VariablePrices = abreData.HasVariablePrices(re.Parent);
            // Netto and Brutto are tested separately, so both flags are true when the invoice
            // holds entries of each type.
            AufschlagAbschlagNetto = re.AufschlaegeAbschlaegeCol.Any((AufschlaegeAbschlaege x) => x.Type == PriceType.Netto);
			AufschlagAbschlagBrutto = re.AufschlaegeAbschlaegeCol.Any((AufschlaegeAbschlaege x) => x.Type == PriceType.Brutto);
			InitConfig(prjConfig);
			Msp.CalcGroups = abreData.ZusatzauftragCol.GetActiveList(true);
			InitPositions(positions);
			PreisbasisDate = preisbasis;
			// Rücklass prints only when a calculation mode is chosen and its value is non-zero; a
			// chosen mode with a value of 0 prints nothing.
			PrintRuecklass = re.Settings.Ruecklass != 0 && re.Settings.RuecklassValue != 0m;
			RuecklassNetto = re.Settings.Ruecklass == RuecklassCalculation.VonNetto;
			PrintSicherstellung = re.Settings.UseSicherstellung;
			PrintSkonto = re.Settings.SkontoData.SkontoActive;
			// The explanation is added only when Skonto is active and its reference is not
			// Leistungsstichtag.
			PrintSkontoExplanation = PrintSkonto && re.Settings.SkontoData.SkontoRef != LanbeVio.DataTypes.SkontoReference.Leistungsstichtag;
			// Ten times the given sum: a maxSum of 12,500 gives 125,000.
			MaxPreis = maxSum * 10m;
		}
	}
}
