/*
 * Wraps a single Nop string; the copy constructor copies it and IsEqual compares it with ordinal
 * ==, so two null values count as equal.
 */
using System;

namespace LanbeVio.DataTypes.Project.Kenndaten.Gaeb
{
    [Serializable]
    public class InstandhaltungsInformation
    {
        public String Nop;

        public InstandhaltungsInformation() { }
        public InstandhaltungsInformation(InstandhaltungsInformation ihi)
        {
            Nop = ihi.Nop;
        }

        public bool IsEqual(InstandhaltungsInformation ihi)
        {
            return Nop == ihi.Nop;
        }
    }
}
