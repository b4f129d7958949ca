/*
 * Builds one display row per position, with a planned quantity summed over the zaList calculation
 * groups. For AbrePosition items that have an IstMenge, it also stores an actual quantity summed
 * over azList and a comma-separated list of distinct LeistungsZeitraum price groups. InitData is
 * the entry point.
 */
using System.Collections.Generic;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAAbrechnung.BkIndex
{
    public class PosUiData : IAvaCollectionItem
    {
        /// <summary>
        /// IstMenge stays 0 and Lz stays null when the position is not an AbrePosition or has no
        /// IstMenge.
        /// </summary>
        public decimal IstMenge;
        public decimal SollMenge;
        public string? Lz;
        public string? Index { get; set; }

        public bool IsEqual(IAvaCollectionItem item)
        {
            return true;
        }
    }

    public class PosUiDataCollection : AvaCollection<PosUiData>
    {
        public PosUiDataCollection() : base(true)
        {
        }

        protected override AvaCollection<PosUiData> GetCollectionConstructor()
        {
            return new PosUiDataCollection();
        }

        protected override PosUiData Copy(PosUiData item)
        {
            return item;
        }

        /// <summary>
        /// azList feeds the actual sums and zaList the planned sums, so swapping the arguments
        /// swaps the columns. Rows keep the input order.
        /// </summary>
        public static PosUiDataCollection InitData(LanbeVio.DataTypes.Pos.PositionCollection position, List<ICalcGroup> azList,
            List<ICalcGroup> zaList)
        {
            var ret = new PosUiDataCollection();

            foreach (var pos in position)
            {
                var data = new PosUiData()
                {
                    Index = pos.Index,
                    SollMenge = pos.GetSum(new LanbeVio.DataTypes.Pos.MengenSelectParams() { CalcGroups = zaList })
                };

                if (pos is LanbeVio.DataTypes.Abre.AbrePosition abrePos && abrePos.IstMenge != null)
                {
                    // The actual quantity is summed in the position's own unit, pos.Einheit.
                    data.IstMenge = abrePos.IstMenge.GetSum(pos.Einheit, new LanbeVio.DataTypes.Pos.MengenSelectParams() { CalcGroups = azList });

                    var lzList = new List<string>();
                    // Duplicates are dropped by string form and first-seen order is kept, so
                    // periods A, B, A give "A, B". If no entry has a LeistungsZeitraum, Lz becomes
                    // an empty string.
                    foreach (var entry in abrePos.IstMenge.Entries)
                    {
                        if (entry.PriceGroup is LanbeVio.DataTypes.Abre.LeistungsZeitraum lz && !lzList.Contains(lz.ToString()))
                        {
                            lzList.Add(lz.ToString());
                        }
                    }
                    data.Lz = string.Join(", ", lzList);
                }

                ret.Add(data);
            }

            return ret;
        }
    }
}
