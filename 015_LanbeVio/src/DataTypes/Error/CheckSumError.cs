/*
 * Error entries for a mismatch between a calculated sum and an entered check sum of a position,
 * with the message built from both amounts. The static helpers reduce lists of such errors, or of
 * PriceInputError entries, to one amount.
 */
using LanbeVio.DataTypes.Pos;
using System;
using System.Collections.Generic;
using System.Linq;
using Enums = LanbeVio.DataTypes.Pos.Enums;

namespace LanbeVio.DataTypes.Error
{
    public class CheckSumError : ErrorData
    {
        public decimal CalculatedSum;
        public decimal CheckSum;

        public string Stichwort;

        public Position PosRef;

        /// <summary>
        /// The base gets an empty message and type Error, so IsAutoCorrectable is false; Message is
        /// filled afterwards from both formatted sums.
        /// </summary>
        public CheckSumError(decimal calcSum, decimal checkSum, Position pos, string prefix, string stichwort)
            : base(prefix, ErrorType.Error, "")
        {
            CalculatedSum = calcSum;
            CheckSum = checkSum;
            PosRef = pos;
            Stichwort = stichwort;

            Message = string.Format(Properties.Resources.CheckSumError_MessageCalcXInputY, Logics.ConvertUtils.DecimalToString(CalculatedSum, Globals.NfpPreise), Logics.ConvertUtils.DecimalToString(CheckSum, Globals.NfpPreise));
        }

        /// <summary>
        /// When any entry carries one of the two total keywords, the difference of the last such
        /// entry is returned alone; otherwise differences are summed, skipping entries whose Lg, Og
        /// or Hg base position was already counted, so a difference is not counted again below it.
        /// </summary>
        public static decimal GetTotalError(List<CheckSumError> checkSumErrors)
        {
            var lastTotal = checkSumErrors.LastOrDefault(cs => cs.Stichwort is "Angebotssumme (mit Nl.)" or "Angebotssumme (ohne Nl.)");
            if (lastTotal != null)
                return lastTotal.CheckSum - lastTotal.CalculatedSum;
            var total = 0m;
            // Entries with shorter printed numbers are processed first, which lets a base position
            // be added before entries that refer to it; entries without PosRef sort as 0 and are
            // skipped.
            checkSumErrors = checkSumErrors.OrderBy(x => x.PosRef?.PrintPosNumber(false).Length ?? 0).ToList();
            List<string> parentPositionAddedToTotal = new();
            foreach (var cse in checkSumErrors)
            {
                if (cse.PosRef != null)
                    if (!parentPositionAddedToTotal.Contains(cse.PosRef.GetBasePosition(Enums.PosTyp.Lg)?.PosIndexWithoutLb ?? ""))
                        if (!parentPositionAddedToTotal.Contains(cse.PosRef.GetBasePosition(Enums.PosTyp.Og)?.PosIndexWithoutLb ?? ""))
                            if (!parentPositionAddedToTotal.Contains(cse.PosRef.GetBasePosition(Enums.PosTyp.Hg)?.PosIndexWithoutLb ?? ""))
                            {
                                // The sign is kept: CheckSum 100 and CalculatedSum 98 add +2, so
                                // opposite differences can cancel out.
                                total += cse.CheckSum - cse.CalculatedSum;
                                parentPositionAddedToTotal.Add(cse.PosRef.PosIndexWithoutLb);
                            }
            }
            return total;

        }

        /// <summary>
        /// Uses absolute values, so differences never cancel; an entry with both edit flags set
        /// adds twice.
        /// </summary>
        public static decimal GetAccumulatedError(List<PriceInputError> preisInputErrors)
        {
            var accumulatedError = 0m;

            foreach (PriceInputError pie in preisInputErrors)
            {
                if (pie.EnteredPrice.EditPreisanteile)
                    accumulatedError += Math.Abs(pie.CorrectedPrice.GetGesamtpreis(pie.EnteredPrice.Menge) -
                                                pie.EnteredPrice.GetGesamtpreis(pie.EnteredPrice.Menge));
                if (pie.EnteredPrice.EditPositionspreis)
                    accumulatedError += Math.Abs(pie.CorrectedPrice.GetGesamtpreis(pie.EnteredPrice.Menge) -
                                                pie.EnteredPrice.Positionspreis);
            }

            return accumulatedError;
        }
    }
}
