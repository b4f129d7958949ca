/*
 * Keeps printable quantity lists under string keys and sums the optional quantities for one key.
 */
using LanbeVio.Reporting.DataTypes;
using System;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Pos.Structure
{
    [Serializable]
    public class OgUnitedInfo
    {
        public Dictionary<string, List<PrintMenge>> OgMengenPrint;

        public decimal GetMengeEventualUnited(string vg)
        {
            // Stays 0 when the key is absent or has no optional entries; a null vg makes
            // Dictionary.TryGetValue throw.
            decimal result = 0;
            if (OgMengenPrint.TryGetValue(vg, out var col))
            {
                foreach (var og in col)
                    if (og.IsOptional) result += og.Menge;
            }
            return result;
        }

        public OgUnitedInfo()
        { OgMengenPrint = new Dictionary<string, List<PrintMenge>>(); }
    }
}
