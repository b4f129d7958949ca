/*
 * Collects the options of a soll-ist evaluation from its print parameters: which invoice kinds and
 * Regie positions to include, whether to use the estimated soll quantity, and an optional
 * threshold range.
 */
using LanbeVio.Config.Output;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using System;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Abre
{
    [Serializable]
    public class SettingsCalculationSollIst
    {
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        public List<ICalcGroup> SelectedAuftraege;
        public bool IncludeEinzelrechnungen;
        public bool IncludeRegieposition;
        public bool OnlyRegieposition;
        public bool UseEstimatedSollMenge;
        public decimal? SchwellwertUnder;
        public decimal? SchwellwertMax;
        public decimal? SchwellwertFrom;
        public decimal? SchwellwertTo;

        public SettingsCalculationSollIst(DruckParamsPositionSollIst dp)
        {
            IncludeRegieposition = dp.PrintRegiepositionen;
            OnlyRegieposition = dp.PrintOnlyRegiepositionen;
            IncludeEinzelrechnungen = dp.IncludeEinzelrechnungen;
            UseEstimatedSollMenge = dp.UseSollmengeEstimatedForCalculation;
            // All thresholds stay null unless the restriction is on; then either the From/To pair
            // or the Under/Max pair is filled, never both.
            if (dp.UseSchwellwertRestriction)
            {
                if (dp.IsModeSchwellwertVonBis)
                {
                    SchwellwertFrom = dp.SchwellwertVon;
                    SchwellwertTo = dp.SchwellwertBis;
                }
                else
                {
                    SchwellwertUnder = dp.SchwellwertUnter;
                    SchwellwertMax = dp.SchwellwertUeber;
                }
            }
        }
    }
}
