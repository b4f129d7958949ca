/*
 * Holds the options that control how InitFromAmBr builds KmData collections, and can fill them
 * from DruckParamsAusmassblatt.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.Logics.Calculations;
using System.Collections.Generic;
using static LanbeVio.Logics.Calculations.CalcEnums;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.KostenMengen
{
    public class KmaSettings
    {
        /// <summary>
        /// InitFromAmBr reads the first entry, so this must hold at least one rank; the
        /// parameterless constructor leaves it null.
        /// </summary>
        public List<KmSortRank> SortRanks;
        public int LastAz;
        public bool SortByAmBl;
        public bool RestrictAmBl;
        public bool NoRounding;
        public bool ConsiderNachlassAufschlag;
        public bool ConsiderPreisumrechnung;
        public bool OnlySums;
        public bool IncludeEinzelrechnungen;
        public bool IncludeRegiepositionen;
        public bool ExclusiveRegiepositionen;
        /// <summary>
        /// When not null, InitFromAmBr scales quantities per group and drops rows that become zero.
        /// </summary>
        public List<ICalcGroup> ActiveCalcGroups;

        public KmaSettings()
        {

        }

        /// <summary>
        /// Rounding is always off here. MbProtocolMode.AmBlSorted turns on SortByAmBl, and the sort
        /// ranks take the full AllTypes order: PosNumber, Az, Lz, Akz.
        /// </summary>
        public KmaSettings(DruckParamsAusmassblatt dp)
        {
            NoRounding = true;
            ConsiderNachlassAufschlag = dp.ConsiderAufschlagNachlass;
            ConsiderPreisumrechnung = dp.ConsiderPreisumrechnung;
            SortByAmBl = dp.Mode == MbProtocolMode.AmBlSorted;
            SortRanks = new List<KmSortRank>();
            foreach (var sr in KmSortRank.PosNumber.AllTypes)
            {
                SortRanks.Add((KmSortRank)sr);
            }
        }
    }
}
