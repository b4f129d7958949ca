/*
 * Computes an invoice's chain of totals from a net end sum. It applies net surcharges and
 * deductions, adds tax, and deducts retention, offset by a guarantee amount. It then subtracts
 * amounts invoiced earlier, applies gross surcharges and deductions, and ends with cash discount,
 * a net/tax split and partial final amounts. Each stage is stored in a public field built from
 * earlier fields, so CalculateRechnungsItems must run before SetSumsToRechnung copies the results
 * onto the Rechnung. The second constructor clones a calculated instance and multiplies the
 * amounts by the currency multiplier of the supplied CalcDataRechnung.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using Calculations = LanbeVio.Logics.Calculations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AVAAbrechnung.Logics.Calculation
{
    public class CalculatedRechnungSummen
    {
        /// <summary>
        /// Supplies every setting-derived input: surcharge lists, retention percentage, guarantee,
        /// previous amounts, discount percentage, partial final amount and currency multiplier.
        /// </summary>
        protected readonly CalcDataRechnung CdRe;

        public ErgebnisPreis GesamtanspruchOhneAbzuege;
        public List<AufschlaegeAbschlaege> RechnungNettoAufschlagAbschlag;
        public List<Tuple<string, PreisClass>> RechnungNettoAufschlagAbschlagComponents;
        public ErgebnisPreis RechnungNettoAufAbschlagGesamt;
        public ErgebnisPreis RechnungGesamtanspruchNetto;
        public SortedDictionary<int, PreisClass> RechnungGesamtanspruchTax;
        public ErgebnisPreis RechnungGesamtanspruchBrutto;
        /// <summary>
        /// Holds a negative value, because the percentage is multiplied by -1/100; e.g. 5 % of
        /// 100000 gives -5000.
        /// </summary>
        public ErgebnisPreis Ruecklass;
        /// <summary>
        /// Guarantee amount from GetHaftbrief; it only affects the direct claim when its absolute
        /// value is below that of the retention.
        /// </summary>
        public PreisClass SicherstellungRuecklass;
        public ErgebnisPreis RechnungssummeDirektanspruchNetto;
        public SortedDictionary<int, PreisClass> RechnungssummeDirektanspruchTax;
        public ErgebnisPreis RechnungssummeDirektanspruchBrutto;
        public ErgebnisPreis RechnungssummeNeuAnweisbarBrutto;
        public ErgebnisPreis RechnungssummeNeuAnweisbarNetto;
        public Dictionary<string, Rechnungsbetrag> PreviousRechnungsbetraege;
        /// <summary>
        /// Starts empty and is only ever decreased, by each previous gross amount, so it holds the
        /// negated total already invoiced.
        /// </summary>
        public ErgebnisPreis RechnungssummeBereitsAngewiesen;
        public List<AufschlaegeAbschlaege> RechnungBruttoAufschlagAbzug;
        public List<Tuple<string, PreisClass>> RechnungBruttoAufschlagAbschlagComponents;
        public ErgebnisPreis RechnungBruttoAufAbschlagGesamt;
        public ErgebnisPreis RechnungsbetragBrutto;
        public SortedDictionary<int, PreisClass> RechnungsbetragTax;
        public ErgebnisPreis RechnungsbetragNetto;
        public ErgebnisPreis RechnungsbetragSkonto;
        public ErgebnisPreis RechnungsbetragInklSkontoBrutto;
        public ErgebnisPreis RechnungsbetragInklSkontoTaxSum;
        public SortedDictionary<int, PreisClass> RechnungsbetragInklSkontoTax;
        public ErgebnisPreis RechnungsbetragInklSkontoNetto;
        public ErgebnisPreis TeilschlussbetragBrutto;
        public ErgebnisPreis TeilschlussbetragNetto;


        public CalculatedRechnungSummen(CalcDataRechnung cdRe)
        {
            CdRe = cdRe;

            // Every field starts as an empty instance, so SetSumsToRechnung and readers see zero
            // amounts rather than null before a calculation has run.
            GesamtanspruchOhneAbzuege = new ErgebnisPreis();
            RechnungNettoAufschlagAbschlag = new List<AufschlaegeAbschlaege>();
            RechnungNettoAufschlagAbschlagComponents = new List<Tuple<string, PreisClass>>();
            RechnungNettoAufAbschlagGesamt = new ErgebnisPreis();
            RechnungGesamtanspruchNetto = new ErgebnisPreis();
            RechnungGesamtanspruchTax = new SortedDictionary<int, PreisClass>();
            RechnungGesamtanspruchBrutto = new ErgebnisPreis();
            Ruecklass = new ErgebnisPreis();
            SicherstellungRuecklass = new PreisClass();
            RechnungssummeDirektanspruchNetto = new ErgebnisPreis();
            RechnungssummeDirektanspruchTax = new SortedDictionary<int, PreisClass>();
            RechnungssummeDirektanspruchBrutto = new ErgebnisPreis();
            RechnungssummeNeuAnweisbarBrutto = new ErgebnisPreis();
            RechnungssummeNeuAnweisbarNetto = new ErgebnisPreis();
            PreviousRechnungsbetraege = new Dictionary<string, Rechnungsbetrag>();
            RechnungssummeBereitsAngewiesen = new ErgebnisPreis();
            RechnungBruttoAufschlagAbzug = new List<AufschlaegeAbschlaege>();
            RechnungBruttoAufschlagAbschlagComponents = new List<Tuple<string, PreisClass>>();
            RechnungBruttoAufAbschlagGesamt = new ErgebnisPreis();
            RechnungsbetragBrutto = new ErgebnisPreis();
            RechnungsbetragTax = new SortedDictionary<int, PreisClass>();
            RechnungsbetragNetto = new ErgebnisPreis();
            RechnungsbetragSkonto = new ErgebnisPreis();
            RechnungsbetragInklSkontoBrutto = new ErgebnisPreis();
            RechnungsbetragInklSkontoTaxSum = new ErgebnisPreis();
            RechnungsbetragInklSkontoTax = new SortedDictionary<int, PreisClass>();
            RechnungsbetragInklSkontoNetto = new ErgebnisPreis();
            TeilschlussbetragBrutto = new ErgebnisPreis();
            TeilschlussbetragNetto = new ErgebnisPreis();
        }

        /// <summary>
        /// For cloning during currency conversion
        /// </summary>
        public CalculatedRechnungSummen(CalcDataRechnung cdRe, CalculatedRechnungSummen cl)
        {
            // The multiplier used below comes from the new cdRe, not from the one that calculated
            // cl.
            CdRe = cdRe;

            // Each overload of GetConvertedPreis is chosen by field type and scales every amount;
            // e.g. a multiplier of 1.1 turns 1000 into 1100.
            GesamtanspruchOhneAbzuege = GetConvertedPreis(cl.GesamtanspruchOhneAbzuege);
            RechnungNettoAufschlagAbschlagComponents = GetConvertedPreis(cl.RechnungNettoAufschlagAbschlagComponents);
            RechnungNettoAufAbschlagGesamt = GetConvertedPreis(cl.RechnungNettoAufAbschlagGesamt);
            RechnungGesamtanspruchNetto = GetConvertedPreis(cl.RechnungGesamtanspruchNetto);
            RechnungGesamtanspruchTax = GetConvertedPreis(cl.RechnungGesamtanspruchTax);
            RechnungGesamtanspruchBrutto = GetConvertedPreis(cl.RechnungGesamtanspruchBrutto);
            Ruecklass = GetConvertedPreis(cl.Ruecklass);
            SicherstellungRuecklass = GetConvertedPreis(cl.SicherstellungRuecklass);
            RechnungssummeDirektanspruchNetto = GetConvertedPreis(cl.RechnungssummeDirektanspruchNetto);
            RechnungssummeDirektanspruchTax = GetConvertedPreis(cl.RechnungssummeDirektanspruchTax);
            RechnungssummeDirektanspruchBrutto = GetConvertedPreis(cl.RechnungssummeDirektanspruchBrutto);
            RechnungssummeNeuAnweisbarBrutto = GetConvertedPreis(cl.RechnungssummeNeuAnweisbarBrutto);
            RechnungssummeNeuAnweisbarNetto = GetConvertedPreis(cl.RechnungssummeNeuAnweisbarNetto);
            //PreviousRechnungsbetraege won't be converted, as it is in main currency
            RechnungBruttoAufschlagAbschlagComponents = GetConvertedPreis(cl.RechnungBruttoAufschlagAbschlagComponents);
            RechnungBruttoAufAbschlagGesamt = GetConvertedPreis(cl.RechnungBruttoAufAbschlagGesamt);
            RechnungsbetragBrutto = GetConvertedPreis(cl.RechnungsbetragBrutto);
            RechnungsbetragTax = GetConvertedPreis(cl.RechnungsbetragTax);
            RechnungsbetragNetto = GetConvertedPreis(cl.RechnungsbetragNetto);
            RechnungsbetragSkonto = GetConvertedPreis(cl.RechnungsbetragSkonto);
            RechnungsbetragInklSkontoBrutto = GetConvertedPreis(cl.RechnungsbetragInklSkontoBrutto);
            RechnungsbetragInklSkontoTaxSum = GetConvertedPreis(cl.RechnungsbetragInklSkontoTaxSum);
            RechnungsbetragInklSkontoTax = GetConvertedPreis(cl.RechnungsbetragInklSkontoTax);
            RechnungsbetragInklSkontoNetto = GetConvertedPreis(cl.RechnungsbetragInklSkontoNetto);
            TeilschlussbetragBrutto = GetConvertedPreis(cl.TeilschlussbetragBrutto);
            TeilschlussbetragNetto = GetConvertedPreis(cl.TeilschlussbetragNetto);
        }



        public void CalculateRechnungsItems(ErgebnisPreis endsumme, Rechnung r, SettingsCalculationRechnung co)
        {
            // Passing null makes the calculation fetch previous invoice amounts from CdRe.
            CalculateRechnungsItems(endsumme, r, co, null);
        }

        /// <summary>
        /// Runs the stages in a fixed order, because each stage reads fields set by the one before:
        /// net total, gross total, direct claim after retention, newly payable amount, invoice
        /// amount, discount, and partial final amount. Passing previous reuses a copy of given
        /// amounts instead of querying CdRe.
        /// </summary>
        internal void CalculateRechnungsItems(ErgebnisPreis endsumme, Rechnung r, SettingsCalculationRechnung co, Dictionary<string, Rechnungsbetrag>? previous)
        {
            GesamtanspruchOhneAbzuege = endsumme; //This field is not supposed to change throughout this calculation

            // The running net total starts at the end sum; each net surcharge or deduction is then
            // added to it in place.
            RechnungGesamtanspruchNetto = new ErgebnisPreis(endsumme);

            RechnungNettoAufschlagAbschlag = CdRe.GetDeductionSurchargeNetto(r);
            foreach (AufschlaegeAbschlaege aa in RechnungNettoAufschlagAbschlag)
            {
                // Relative items are based on endsumme, not on the running total, so two 10 %
                // surcharges on 1000 yield 1200, not 1210.
                DoAufschlagAbschlag(ref RechnungGesamtanspruchNetto, ref RechnungNettoAufschlagAbschlagComponents, endsumme, aa);
            }
            // The net surcharge total is the difference between the adjusted and the original sum;
            // e.g. 1200 - 1000 = 200.
            RechnungNettoAufAbschlagGesamt = new ErgebnisPreis(RechnungGesamtanspruchNetto);
            RechnungNettoAufAbschlagGesamt.SubtractPreis(endsumme);

            RechnungGesamtanspruchBrutto = new ErgebnisPreis(RechnungGesamtanspruchNetto);

            // Tax is computed from the net amount in Netto mode and added, so gross = net + tax.
            RechnungGesamtanspruchTax = RechnungGesamtanspruchNetto.GetTotalTax(co.Taxes, ErgebnisPreis.TaxMode.Netto);
            RechnungGesamtanspruchBrutto.AddTax(RechnungGesamtanspruchTax);

            // Retention is taken from the net total; tax and gross are then derived from the
            // reduced net. E.g. net 100000 at 5 % gives a retention of -5000; if the guarantee's
            // absolute value is 5000 or more, no deduction is made.
            if (r.Settings.Ruecklass == Calculations.CalcEnums.RuecklassCalculation.VonNetto)
            {
                RechnungssummeDirektanspruchNetto = new ErgebnisPreis(RechnungGesamtanspruchNetto);
                Ruecklass = new ErgebnisPreis(RechnungGesamtanspruchNetto);
                Ruecklass.MultiplyPreis(CdRe.GetRuecklassPercentage(r) * -1 / 100);


                SicherstellungRuecklass = new PreisClass(CdRe.GetHaftbrief(r, co));

                // Retention and guarantee are both added only when the guarantee does not cover
                // the retention; otherwise the direct claim equals the full total.
                if (Math.Abs(SicherstellungRuecklass.Gesamtpreis) < Math.Abs(Ruecklass.Gesamtpreis))
                {
                    RechnungssummeDirektanspruchNetto.AddPreis(Ruecklass);
                    RechnungssummeDirektanspruchNetto.AddPreis(SicherstellungRuecklass);
                }

                RechnungssummeDirektanspruchTax = RechnungssummeDirektanspruchNetto.GetTotalTax(co.Taxes, ErgebnisPreis.TaxMode.Netto);

                RechnungssummeDirektanspruchBrutto = new ErgebnisPreis(RechnungssummeDirektanspruchNetto);
                RechnungssummeDirektanspruchBrutto.AddTax(RechnungssummeDirektanspruchTax);
            }

            // Gross-based retention: the direct claim starts from this invoice's gross total. With
            // VonHauptauftragBrutto, the retention base is replaced by co.BruttoSummeHauptauftrag.
            if (r.Settings.Ruecklass == Calculations.CalcEnums.RuecklassCalculation.VonBrutto ||
                r.Settings.Ruecklass == Calculations.CalcEnums.RuecklassCalculation.VonHauptauftragBrutto)
            {
                RechnungssummeDirektanspruchBrutto = new ErgebnisPreis(RechnungGesamtanspruchBrutto);
                Ruecklass = new ErgebnisPreis(RechnungGesamtanspruchBrutto);

                if (r.Settings.Ruecklass == Calculations.CalcEnums.RuecklassCalculation.VonHauptauftragBrutto)
                {
                    Ruecklass = new ErgebnisPreis(co.BruttoSummeHauptauftrag);
                }

                Ruecklass.MultiplyPreis(CdRe.GetRuecklassPercentage(r) * -1 / 100);

                SicherstellungRuecklass = new PreisClass(CdRe.GetHaftbrief(r, co));

                if (Math.Abs(SicherstellungRuecklass.Gesamtpreis) < Math.Abs(Ruecklass.Gesamtpreis))
                {
                    RechnungssummeDirektanspruchBrutto.AddPreis(Ruecklass);
                    RechnungssummeDirektanspruchBrutto.AddPreis(SicherstellungRuecklass);
                }

                // Going from gross to net, tax is extracted in Brutto mode from the reduced gross
                // and then subtracted.
                RechnungssummeDirektanspruchTax = RechnungssummeDirektanspruchBrutto.GetTotalTax(co.Taxes, ErgebnisPreis.TaxMode.Brutto);
                RechnungssummeDirektanspruchNetto = new ErgebnisPreis(RechnungssummeDirektanspruchBrutto);
                RechnungssummeDirektanspruchNetto.SubtractTax(RechnungssummeDirektanspruchTax);
            }

            // Without retention, the direct claim takes over the total claim's net, tax and gross
            // unchanged.
            if(r.Settings.Ruecklass == Calculations.CalcEnums.RuecklassCalculation.None)
            {
                RechnungssummeDirektanspruchNetto = new ErgebnisPreis(RechnungGesamtanspruchNetto);
                RechnungssummeDirektanspruchTax = RechnungGesamtanspruchNetto.GetTotalTax(co.Taxes, ErgebnisPreis.TaxMode.Netto);
                RechnungssummeDirektanspruchBrutto = new ErgebnisPreis(RechnungGesamtanspruchBrutto);
            }

            RechnungssummeNeuAnweisbarBrutto = new ErgebnisPreis(RechnungssummeDirektanspruchBrutto);
            // `(r as Teilschlussrechnung)?.Temporary != true` is also true for any invoice that is
            // not a Teilschlussrechnung, since null != true. So previous amounts are subtracted
            // for every invoice except an Einzelrechnung and a temporary Teilschlussrechnung.
            if (r is Einzelrechnung == false &&
                (r as Teilschlussrechnung)?.Temporary != true)
            {


                // When previous is given, new Rechnungsbetrag instances are built from it, so the
                // stored dictionary does not hold the caller's entries.
                PreviousRechnungsbetraege = previous == null ? CdRe.GetPreviousRechnungsbetraege(r, co) : CopyPreviousRechnungsbetraege(previous);
                foreach (KeyValuePair<string, Rechnungsbetrag> kv in PreviousRechnungsbetraege)
                {
                    // E.g. previous gross amounts of 20000 and 30000 make BereitsAngewiesen -50000
                    // and reduce the newly payable gross by 50000.
                    RechnungssummeBereitsAngewiesen.SubtractPreis(new PreisClass(kv.Value.Brutto));
                    RechnungssummeNeuAnweisbarBrutto.SubtractPreis(kv.Value.Brutto);
                }
            }

            RechnungssummeNeuAnweisbarNetto = new ErgebnisPreis(RechnungssummeNeuAnweisbarBrutto);
            // Net is derived from gross by extracting tax in Brutto mode, unlike the total claim,
            // where tax was added to net.
            RechnungssummeNeuAnweisbarNetto.SubtractTax(RechnungssummeNeuAnweisbarBrutto.GetTotalTax(co.Taxes, ErgebnisPreis.TaxMode.Brutto));


            RechnungsbetragBrutto = new ErgebnisPreis(RechnungssummeNeuAnweisbarBrutto);

            RechnungBruttoAufschlagAbzug = CdRe.GetDeductionSurchargeBrutto(r);
            foreach (AufschlaegeAbschlaege aa in RechnungBruttoAufschlagAbzug)
            {
                // Relative gross surcharges are based on the newly payable gross, not on the
                // running invoice amount.
                DoAufschlagAbschlag(ref RechnungsbetragBrutto, ref RechnungBruttoAufschlagAbschlagComponents, RechnungssummeNeuAnweisbarBrutto, aa);
            }
            // The gross surcharge total is the adjusted invoice amount minus the newly payable
            // gross.
            RechnungBruttoAufAbschlagGesamt = new ErgebnisPreis(RechnungsbetragBrutto);
            RechnungBruttoAufAbschlagGesamt.SubtractPreis(RechnungssummeNeuAnweisbarBrutto);


            RechnungsbetragTax = RechnungsbetragBrutto.GetTotalTax(co.Taxes, ErgebnisPreis.TaxMode.Brutto);

            RechnungsbetragNetto = new ErgebnisPreis(RechnungsbetragBrutto);
            RechnungsbetragNetto.SubtractTax(RechnungsbetragBrutto.GetTotalTax(co.Taxes, ErgebnisPreis.TaxMode.Brutto));

            RechnungsbetragInklSkontoBrutto = new ErgebnisPreis(RechnungsbetragBrutto);
            // The discount is always computed and stored, but it is only deducted from the payment
            // amount when SkontoActive is set. E.g. a base of 10000 and a percentage of 2 give
            // -200. The base depends on SkontoData, and the percentage on CdRe.GetSkonto for this
            // invoice's index.
            RechnungsbetragSkonto = GetSkontoBaseValue(r.Settings.SkontoData);
            RechnungsbetragSkonto.MultiplyPreis((-1) * CdRe.GetSkonto(r.Index).Value / 100);
            if (r.Settings.SkontoData.SkontoActive)
            {
                RechnungsbetragInklSkontoBrutto.AddPreis(RechnungsbetragSkonto);
            }


            RechnungsbetragInklSkontoNetto = new ErgebnisPreis(RechnungsbetragInklSkontoBrutto);
            RechnungsbetragInklSkontoTax = RechnungsbetragInklSkontoBrutto.GetTotalTax(co.Taxes, ErgebnisPreis.TaxMode.Brutto);
            RechnungsbetragInklSkontoNetto.SubtractTax(RechnungsbetragInklSkontoTax);

            // The tax total is summed over all entries of the tax dictionary and rounded once,
            // then wrapped with a null parent.
            RechnungsbetragInklSkontoTaxSum = new ErgebnisPreis(new PositionPreis(GetTaxPrice(RechnungsbetragInklSkontoTax), null));


            // A Schlussrechnung has no partial final amount, so both fields are set to zero;
            // otherwise gross and net come from GetTeilschlussbetrag.
            TeilschlussbetragBrutto  = r is Schlussrechnung ? new ErgebnisPreis() : new ErgebnisPreis(CdRe.GetTeilschlussbetrag(r, co).Brutto);
            TeilschlussbetragNetto = r is Schlussrechnung ? new ErgebnisPreis() : new ErgebnisPreis(CdRe.GetTeilschlussbetrag(r, co).Netto);
        }
      
        /// <summary>
        /// Builds a new dictionary with the same keys and a new Rechnungsbetrag per entry, created
        /// from the original value.
        /// </summary>
        internal static Dictionary<string, Rechnungsbetrag> CopyPreviousRechnungsbetraege(Dictionary<string, Rechnungsbetrag> previous)
        {
            return previous.ToDictionary(entry => entry.Key,
                                   entry => new Rechnungsbetrag(entry.Value));
        }

        /// <summary>
        /// Reads fields set earlier in CalculateRechnungsItems, so it must run after those stages.
        /// A null setting or a value of 0 gives a zero base. Any reference other than the four
        /// listed falls back to the invoice gross amount.
        /// </summary>
        public ErgebnisPreis GetSkontoBaseValue(SkontoAbre skonto)
        {
            if(skonto == null || skonto.Value == 0)
            {
                return new ErgebnisPreis();
            }

            if (skonto.SkontoRef is SkontoReference.GesamtanspruchBrutto or SkontoReference.GesamtSumme)
            {
                return new ErgebnisPreis(RechnungGesamtanspruchBrutto);
            }
            else if (skonto.SkontoRef is SkontoReference.Abschlagsberechtigt or SkontoReference.GesamtSummeNachRuecklass)
            {
                return new ErgebnisPreis(RechnungssummeDirektanspruchBrutto);
            }


            return new ErgebnisPreis(RechnungsbetragBrutto);
        }

        /// <summary>
        /// Adds the amounts of all tax entries, then rounds the sum once rather than each entry.
        /// </summary>
        protected static PreisClass GetTaxPrice(SortedDictionary<int, PreisClass> taxInput)
        {
            PreisClass pc = new PreisClass();
            foreach (KeyValuePair<int, PreisClass> kv in taxInput)
            {
                pc.AddPreis(kv.Value, true);
            }

            pc.Round();

            return pc;
        }

        /// <summary>
        /// Either deducts the aufschlag/abschlag from currentSum or adds it to the original summ, depending on the settings in the AufschlaegeAbschlaege <paramref name="aa"/>
        /// </summary>
        protected static void DoAufschlagAbschlag(ref ErgebnisPreis currentSum, ref List<Tuple<string, PreisClass>> components, ErgebnisPreis originalSum, AufschlaegeAbschlaege aa)
        {
            // A relative item is aa.Value percent of originalSum; an absolute item uses aa.Value
            // directly as the amount.
            PreisClass aufAbschlag = aa.IsRelative ? PreisClass.MultiplyPreis(originalSum, aa.Value / 100) : new PreisClass(aa.Value);

            // The component label is the item's ToString() for relative items and its Title for
            // absolute ones.
            components.Add(new Tuple<string, PreisClass>(aa.IsRelative ? aa.ToString() : aa.Title,aufAbschlag));

            // currentSum is changed in place, so the caller's running total accumulates every
            // item.
            currentSum.AddPreis(aufAbschlag);
        }

        protected PreisClass GetConvertedPreis(PreisClass source)
        {
           return PreisClass.MultiplyPreis(source, CdRe.CurrencyMultiplier, true);
        }

        protected ErgebnisPreis GetConvertedPreis(ErgebnisPreis source)
        {
            // Keeps the source's Parent on the converted result.
            return new ErgebnisPreis(new PositionPreis(PreisClass.MultiplyPreis(source, CdRe.CurrencyMultiplier, true), source.Parent));
        }

        /// <summary>
        /// Keeps every key; only the amounts are scaled.
        /// </summary>
        protected SortedDictionary<int, PreisClass> GetConvertedPreis(SortedDictionary<int, PreisClass> source)
        {
            SortedDictionary<int, PreisClass> ret = new SortedDictionary<int, PreisClass>();

            foreach (KeyValuePair<int, PreisClass> kv in source)
            {
                ret.Add(kv.Key, PreisClass.MultiplyPreis(kv.Value, CdRe.CurrencyMultiplier, true));
            }

            return ret;
        }

        /// <summary>
        /// Keeps each label and scales a new PreisClass built from the original amount.
        /// </summary>
        protected List<Tuple<string, PreisClass>> GetConvertedPreis(List<Tuple<string, PreisClass>> source)
        {
            List<Tuple<string, PreisClass>> ret = new List<Tuple<string, PreisClass>>();

            foreach (Tuple<string, PreisClass> pc in source)
            {
                PreisClass newPC = new PreisClass(pc.Item2);
                newPC.MultiplyPreis(CdRe.CurrencyMultiplier, true);

                ret.Add(new Tuple<string, PreisClass>(pc.Item1, newPC));
            }

            return ret;
        }

        /// <summary>
        /// Copies the calculated totals onto the invoice. Without a calculation, it can only
        /// rescale existing values to a given amount.
        /// </summary>
        public static void SetSumsToRechnung(CalculatedRechnungSummen? crs, Rechnung r, decimal? rechnungsbetrag = null)
        {
            if (crs == null)
            {
                // Without a calculation, nothing changes unless an amount is given and the stored
                // amount is nonzero; the zero check guards the division below.
                if (!rechnungsbetrag.HasValue)
                {
                    return;
                }

                decimal oldRBBrutto = r.Rechnungsbetrag;
                if (oldRBBrutto == 0)
                {
                    return;
                }

                // Rescales net proportionally and takes tax as the remainder. E.g. old 1190 with
                // Entgelt 1000 and a new amount of 595 gives Entgelt 500 and Steuerbetrag 95.
                // Discount and retention are cleared.
                r.Rechnungsbetrag = Math.Round(rechnungsbetrag.Value, 2);
                r.Skontobetrag = 0;
                r.Zahlungsbetrag = r.Rechnungsbetrag;

                r.Entgelt *= r.Rechnungsbetrag / oldRBBrutto;
                r.Steuerbetrag = r.Rechnungsbetrag - r.Entgelt;
                r.Ruecklass = 0;

                return;
            }

            // The paid amount is updated only when one is passed and the calculated invoice gross
            // is nonzero.
            if (rechnungsbetrag.HasValue && crs.RechnungsbetragBrutto.Gesamtpreis != 0)
            {
                r.AngewiesenBetr.UpdateValue(rechnungsbetrag.Value);
            }

            r.KumulierterRechnungsbetrag = crs.RechnungssummeDirektanspruchBrutto.Gesamtpreis;
            // The cumulative tax is gross minus net of the direct claim, not a separately summed
            // tax.
            r.KumulierteSteuer = crs.RechnungssummeDirektanspruchBrutto.Gesamtpreis - crs.RechnungssummeDirektanspruchNetto.Gesamtpreis;
            r.KumuliertesEntgelt = crs.RechnungssummeDirektanspruchNetto.Gesamtpreis;
            r.Rechnungsbetrag = crs.RechnungsbetragBrutto.Gesamtpreis;
            r.Skontobetrag = crs.RechnungsbetragSkonto.Gesamtpreis;
            r.Zahlungsbetrag = crs.RechnungsbetragInklSkontoBrutto.Gesamtpreis;
            r.Entgelt = crs.RechnungsbetragInklSkontoNetto.Gesamtpreis;
            // The tax comes from the rounded sum over the tax entries, not from the difference
            // between payment amount and Entgelt.
            r.Steuerbetrag = crs.RechnungsbetragInklSkontoTaxSum.Gesamtpreis;
            r.Ruecklass = crs.Ruecklass.Gesamtpreis;
        }
    }
}
