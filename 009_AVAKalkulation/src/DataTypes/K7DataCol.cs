/*
 * Keyed collection of the per-position K7 calculations. Copies go through the K7Data copy
 * constructor, which also reassembles each copy's lines. It totals the price over all positions
 * that still exist in the project and can reassemble every calculation in one pass.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAKalkulation.DataTypes
{
    public class K7DataCol : AvaCollection<K7Data>
    {
        public K7DataCol()
            : base(true)
        {
        }

        protected override AvaCollection<K7Data> GetCollectionConstructor()
        {
            return new K7DataCol();
        }

        protected override K7Data Copy(K7Data item)
        {
            return new K7Data(item);
        }

        /// <summary>
        /// Die Gesamtsumme aller Kalkulationsdaten wird ermittelt.
        /// </summary>
        /// <returns>Die Gesamtsumme als decimal.</returns>
        public decimal GetGesamtsumme(LvProjectData project, Variantengruppe vg, LanbeVio.Config.Settings.SettingsMengenRounding mro)
        {
            decimal result = 0;
            foreach (var k7 in this)
            {
                // Calculations whose position is no longer in the project do not count.
                if (!project.Positions.Contains(k7.PosIndex)) continue;
                // Each position's amount is rounded before it is added. Einheitspreis 12.345 times
                // Menge 3 gives 37.035, which is rounded to DigitsK7Preis before summing. The
                // quantity is taken from the project for the given variant group.
                result += (k7.Einheitspreis *
                           project.Positions[k7.PosIndex].Menge.GetSum(project.Positions[k7.PosIndex].Einheit,mro, vg)
                          ).ApplyRounding(KalkGlobals.DigitsK7Preis);
            }
            return result;
        }
     
        public void ReassembleAll(AvaError ae)
        {
            foreach (var k7 in this)
            {
                // All calculations report into the same AvaError.
                k7.Calc.ReAssemble(ae);
            }
        }
    }
}
