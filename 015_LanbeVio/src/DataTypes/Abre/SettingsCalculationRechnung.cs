/*
 * Extends the general calculation settings with invoice options: a conversion-percentage mode, a
 * RechnungRestriction, rounding and AdaptSumToOeNorm flags, and the TsrAzMap dictionary. Every
 * constructor runs InitDefaultValuesRechnung first, and the two specialised ones then override
 * fields from print parameters or from soll-ist settings.
 */
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using System;
using System.Collections.Generic;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.DataTypes.Abre
{
    [Serializable]
    public class SettingsCalculationRechnung : SettingsCalculation
    {
        public UmrechnungsprozentCalcMode UrCl;
        public RechnungRestriction Rr;
        public bool PosUmrechnungNoRounding;
        public bool AdaptSumToOeNorm;
        public bool IgnoreUpdatedMengen;
        public bool IgnoreDeductions;
        public Dictionary<int, int> TsrAzMap;
        public ErgebnisPreis BruttoSummeHauptauftrag;
        public string CalculateKtRechnung;

        public SettingsCalculationRechnung() : base()
        {
            InitDefaultValuesRechnung();
        }

        public SettingsCalculationRechnung(TaxCollection taxes, string sourceCurrency)
            : base(taxes, SettingsMengenRounding.DefaultCalcRoundingMb, sourceCurrency)
        {
            InitDefaultValuesRechnung();
        }

        /// <summary>
        /// Chains to the taxes constructor so the defaults are set first, then overrides them from
        /// the print parameters; RestrictionPos becomes an empty string when position restriction
        /// is off, and TargetCurrency2 is set only when a second currency is printed.
        /// </summary>
        public SettingsCalculationRechnung(DruckParamsPositionAbrechnung dp, TaxCollection taxes, string sourceCurrency) : this(taxes, sourceCurrency)
        {
            TsrAzMap = new Dictionary<int, int>();
            RestrictionPos = dp.PosRestrictionEnabled ? dp.PosRestrictionGroupIndex : "";
            Rr = null;
            // Any print mode other than OgGetrennt counts as united.
            OgUnited = dp.PrintModeOg != PrintContentOGs.OgGetrennt;
            CalculateUnusedPositions = dp.PrintUnusedPositions;
            OnlyWesentlichePositions = false;
            DiscountsInPosition = false;
            IgnoreSkonto = false;
            ByKostengruppen = dp.PrintByKgs;
            TargetCurrency = dp.Currency;
            if (dp.PrintSecondCurrency)
            {
                TargetCurrency2 = dp.SecondCurrency;
            }
            DiscountCalcMode = dp.SummarizeNachlass ? NachlassCalcMode.Summarized : NachlassCalcMode.Normal;
            Mro = new SettingsMengenRounding();
            UrCl = dp.UrCalcMode;
            AdaptSumToOeNorm = dp.AdeptSumsToOeNorm;
            PosUmrechnungNoRounding = dp.PosUmrechnungNoRounding;
        }

        /// <summary>
        /// Restricts only by calc group: Rr holds the very list of selected Auftraege and no other
        /// restriction list; UrCl becomes None, while AdaptSumToOeNorm and PosUmrechnungNoRounding
        /// keep their default of true.
        /// </summary>
        public SettingsCalculationRechnung(SettingsCalculationSollIst si, TaxCollection taxes, string sourceCurrency) : this(taxes, sourceCurrency)
        {
            TsrAzMap = new Dictionary<int, int>();
            RestrictionPos = "";
            Rr = new RechnungRestriction { Auftraege = si.SelectedAuftraege };
            CalculateUnusedPositions = false;
            OnlyWesentlichePositions = false;
            DiscountsInPosition = false;
            IgnoreSkonto = false;
            ByKostengruppen = false;
            UrCl = UmrechnungsprozentCalcMode.None;
        }

        protected void InitDefaultValuesRechnung()
        {
            TsrAzMap = new Dictionary<int, int>();
            UrCl = UmrechnungsprozentCalcMode.LowestGroup;
            AdaptSumToOeNorm = true;
            PosUmrechnungNoRounding = true;
            Mro = new SettingsMengenRounding();
        }
    }
}
