/*
 * Holds a cost carrier's percentage share: a base Value, AKZ-specific values, and per-AZ result
 * and cumulated result tables. GetValue and GetValueCumulated read those tables and fall back to
 * the base Value for any AZ that is not in them.
 */
using System;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Abre
{
    public class KtPercentage
    {
        public decimal Value;
        public Dictionary<string, decimal> AkzSpecificValue;

        public Dictionary<string, decimal> ResultPercentagePerAz;
        public Dictionary<string, decimal> CumulatedResultPercentagePerAz;

        /// <summary>
        /// For example, with Value 30 and a result entry {"A": 20}, GetValue("A") returns 20 and
        /// GetValue("B") returns 30.
        /// </summary>
        public decimal GetValue(string az)
        {
            if(ResultPercentagePerAz.Count == 0 || !ResultPercentagePerAz.ContainsKey(az))
                return Value;

            return ResultPercentagePerAz.GetValueOrDefault(az, Value);
        }

        public decimal GetValueCumulated(string az)
        {
            if (CumulatedResultPercentagePerAz.Count == 0 || !CumulatedResultPercentagePerAz.ContainsKey(az))
                return Value;

            return CumulatedResultPercentagePerAz.GetValueOrDefault(az, Value);
        }

        public KtPercentage()
        {
            AkzSpecificValue = new Dictionary<string, decimal>();

            ResultPercentagePerAz = new Dictionary<string, decimal>();
            CumulatedResultPercentagePerAz = new Dictionary<string, decimal>();
        }

        /// <summary>
        /// Only Value and the AKZ-specific values are carried over. The two result tables start
        /// empty, so the copy returns Value for every AZ until they are filled.
        /// </summary>
        public KtPercentage(KtPercentage p)
        {
            Value = p.Value;
            AkzSpecificValue = new Dictionary<string, decimal>(p.AkzSpecificValue);

            ResultPercentagePerAz = new Dictionary<string, decimal>();
            CumulatedResultPercentagePerAz = new Dictionary<string, decimal>();
        }

        /// <summary>
        /// Equality covers Value and the AKZ-specific entries, which are compared key by key after
        /// a count check. The per-AZ result tables are ignored, so two equal instances can still
        /// return different GetValue results.
        /// </summary>
        public bool IsEqual(KtPercentage p)
        {
            if (Value != p.Value)
                return false;

            if (AkzSpecificValue.Count != p.AkzSpecificValue.Count)
                return false;
            
            foreach (var kvp in AkzSpecificValue)
            {
                if (!p.AkzSpecificValue.TryGetValue(kvp.Key, out var value))
                    return false;

                if (kvp.Value != value)
                    return false;
            }

            return true;
        }


	}
}
