/*
 * K4Line holds one material cost line. Its inputs are a supplier price, transport costs, four
 * surcharge percentages and a final surcharge, each stored raw and read back rounded. Derived
 * properties chain off them: free-on-site cost, surcharges on that base, a loss surcharge on the
 * running subtotal, the material cost, and then the material price after the final surcharge. When
 * K2Ref is set, the final surcharge is read from that K2Line instead of the stored value.
 * K4LineCol stores these lines and copies them through the copy constructor, and static helpers
 * find the first unused number or default name in a collection.
 */
using System;
using System.Linq;

namespace LanbeVio.DataTypes.Kalkulation
{
    public class K4Line : IAvaCollectionItem, IAvaSortOrderManagement
    {
        #region Backing Fields

        /// <summary>
        /// Raw, unrounded inputs. Rounding happens only in the getters, so every reader and derived
        /// value sees the rounded form.
        /// </summary>
        private decimal _zdPreisAbLieferer;
        private decimal _zeTransportkosten;
        private decimal _zgZuschlagMaterialgemeinkosten;
        private decimal _ziZuschlagLadearbeitManipulation;
        private decimal _zkZuschlagNebenmaterial;
        private decimal _zmZuschlagVerlust;
        private decimal _zpZuschlag;

        #endregion Backing Fields

        public string Index => ZbName;

        /// <summary>
        /// Compares the name, unit and inputs but not ZaNr. ZpZuschlag is read through its getter,
        /// so two lines linked to K2 lines with different RGesamtzuschlag values compare unequal.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not K4Line newLine)
            {
                return false;
            }

            return ZbName == newLine.ZbName &&
                ZdPreisAbLieferer == newLine.ZdPreisAbLieferer &&
                ZeTransportkosten == newLine.ZeTransportkosten &&
                ZcEinheit == newLine.ZcEinheit &&
                ZgZuschlagMaterialgemeinkosten == newLine.ZgZuschlagMaterialgemeinkosten &&
                ZiZuschlagLadearbeitManipulation == newLine.ZiZuschlagLadearbeitManipulation &&
                ZkZuschlagNebenmaterial == newLine.ZkZuschlagNebenmaterial &&
                ZmZuschlagVerlust == newLine.ZmZuschlagVerlust &&
                ZpZuschlag == newLine.ZpZuschlag;
        }

        /// <summary>
        /// Maps the collection's generic identifier onto the line number ZaNr.
        /// </summary>
        public int Id
        {
            get => ZaNr;
            set => ZaNr = value;
        }

        public int LineExtender { get; set; }

        public int ZaNr { get; set; }
        public string ZbName { get; set; }
        public string ZcEinheit { get; set; }

        public decimal ZdPreisAbLieferer
        {
            get => KalkGlobals.ApplyRounding(_zdPreisAbLieferer, KalkGlobals.DigitsK4Preis);
            set => _zdPreisAbLieferer = value;
        }

        public decimal ZeTransportkosten
        {
            get => KalkGlobals.ApplyRounding(_zeTransportkosten, KalkGlobals.DigitsK4Preis);
            set => _zeTransportkosten = value;
        }

        /// <summary>
        /// Base for the three surcharges below. For example, ZdPreisAbLieferer 100 plus
        /// ZeTransportkosten 20 gives 120.
        /// </summary>
        public decimal ZfMaterialkostenFreiBau => KalkGlobals.ApplyRounding(ZdPreisAbLieferer + ZeTransportkosten, KalkGlobals.DigitsK4Preis);

        public decimal ZgZuschlagMaterialgemeinkosten
        {
            get => KalkGlobals.ApplyRounding(_zgZuschlagMaterialgemeinkosten, KalkGlobals.DigitsK4Zuschlag);
            set => _zgZuschlagMaterialgemeinkosten = value;
        }

        /// <summary>
        /// Percentage of the base. With a base of 120 and ZgZuschlagMaterialgemeinkosten 10, the
        /// result is 120 * 10 / 100 = 12.
        /// </summary>
        public decimal ZhZuschlagMaterialgemeinkostenOnBase =>
            KalkGlobals.ApplyRounding(ZfMaterialkostenFreiBau * ZgZuschlagMaterialgemeinkosten / 100, KalkGlobals.DigitsK4Preis);

        public decimal ZiZuschlagLadearbeitManipulation
        {
            get => KalkGlobals.ApplyRounding(_ziZuschlagLadearbeitManipulation, KalkGlobals.DigitsK4Zuschlag);
            set => _ziZuschlagLadearbeitManipulation = value;
        }

        public decimal ZjZuschlagLadearbeitManipulationOnBase =>
            KalkGlobals.ApplyRounding(ZfMaterialkostenFreiBau * ZiZuschlagLadearbeitManipulation / 100, KalkGlobals.DigitsK4Preis);

        public decimal ZkZuschlagNebenmaterial
        {
            get => KalkGlobals.ApplyRounding(_zkZuschlagNebenmaterial, KalkGlobals.DigitsK4Zuschlag);
            set => _zkZuschlagNebenmaterial = value;
        }

        public decimal ZlZuschlagNebenmaterialOnBase =>
            KalkGlobals.ApplyRounding(ZfMaterialkostenFreiBau * ZkZuschlagNebenmaterial / 100, KalkGlobals.DigitsK4Preis);

        public decimal ZmZuschlagVerlust
        {
            get => KalkGlobals.ApplyRounding(_zmZuschlagVerlust, KalkGlobals.DigitsK4Zuschlag);
            set => _zmZuschlagVerlust = value;
        }

        /// <summary>
        /// The loss percentage applies to the base plus the three surcharges, not to the base
        /// alone. For example, 120 + 12 + 6 (5%) + 2.4 (2%) = 140.4, and at 5% this gives 7.02.
        /// </summary>
        public decimal ZnZuschlagVerlustOnBase => KalkGlobals.ApplyRounding((ZfMaterialkostenFreiBau + ZhZuschlagMaterialgemeinkostenOnBase +
                ZjZuschlagLadearbeitManipulationOnBase + ZlZuschlagNebenmaterialOnBase) * ZmZuschlagVerlust / 100,
                KalkGlobals.DigitsK4Preis);

        /// <summary>
        /// Sum of the base, the three surcharges and the loss. Continuing the example: 140.4 + 7.02
        /// = 147.42.
        /// </summary>
        public decimal ZoMaterialkosten => KalkGlobals.ApplyRounding(ZfMaterialkostenFreiBau + ZhZuschlagMaterialgemeinkostenOnBase +
                ZjZuschlagLadearbeitManipulationOnBase + ZlZuschlagNebenmaterialOnBase + ZnZuschlagVerlustOnBase,
                KalkGlobals.DigitsK4Preis);

        public decimal ZpZuschlag
        {
            // A linked K2Line takes priority. The setter still stores its value, but that value is
            // ignored while K2Ref is not null.
            get => KalkGlobals.ApplyRounding(K2Ref != null ? K2Ref.RGesamtzuschlag : _zpZuschlag, KalkGlobals.DigitsK4Zuschlag);
            set => _zpZuschlag = value;
        }

        /// <summary>
        /// Equals ZoMaterialkosten * (1 + ZpZuschlag / 100). For example, 147.42 at 10% gives
        /// 162.162 before rounding.
        /// </summary>
        public decimal ZqMaterialpreis =>
            KalkGlobals.ApplyRounding(ZoMaterialkosten + (ZoMaterialkosten * ZpZuschlag / 100), KalkGlobals.DigitsK4Preis);

        public K2Line K2Ref { get; set; }

        public bool IsEmpty() => string.IsNullOrEmpty(ZbName);

        public K4Line()
        {
            ZaNr = 0;
            ZbName = "";
        }

        /// <summary>
        /// Copies through the getters, so the new line receives already rounded values. If the
        /// source is linked, ZpZuschlag stores the linked K2 value, and K2Ref shares the same
        /// K2Line instance.
        /// </summary>
        public K4Line(K4Line l)
        {
            ZaNr = l.ZaNr;
            ZbName = l.ZbName;
            ZcEinheit = l.ZcEinheit;
            ZdPreisAbLieferer = l.ZdPreisAbLieferer;
            ZeTransportkosten = l.ZeTransportkosten;
            ZgZuschlagMaterialgemeinkosten = l.ZgZuschlagMaterialgemeinkosten;
            ZiZuschlagLadearbeitManipulation = l.ZiZuschlagLadearbeitManipulation;
            ZkZuschlagNebenmaterial = l.ZkZuschlagNebenmaterial;
            ZmZuschlagVerlust = l.ZmZuschlagVerlust;
            ZpZuschlag = l.ZpZuschlag;

            K2Ref = l.K2Ref;
        }

        /// <summary>
        /// Returns 1 for an empty collection. Otherwise it returns the lowest number from 1 to 9999
        /// that no line uses, or 0 when all are taken. For example, numbers {1, 2, 4} give 3.
        /// </summary>
        public static int GetNextFreeNumber(K4LineCol k4Lines)
        {
            if (k4Lines.Count == 0)
                return 1;

            for (int i = 1; i < 10000; i++)
            {
                if (k4Lines.All(k => k.ZaNr != i))
                    return i;
            }
            return 0;
        }

        public override string ToString()
        {
            return ZaNr.ToString() + " - " + ZbName;
        }

        /// <summary>
        /// Tries the resource prefix followed by 1, 2 and so on up to 9999, and returns the first
        /// name no line has. Returns null if every one is taken.
        /// </summary>
        public static string GetDefaultName(K4LineCol k4Lines)
        {
            for (int i = 1; i < 10000; i++)
            {
                if (k4Lines.All(k => k.ZbName != LanbeVio.Properties.Resources.K4DefaultLineName + i.ToString()))
                    return LanbeVio.Properties.Resources.K4DefaultLineName + i.ToString();
            }
            return null;
        }
    }

    /// <summary>
    /// Supplies a new K4LineCol and a K4Line copy so that base collection operations produce the
    /// right types.
    /// </summary>
    public class K4LineCol : AvaCollection<K4Line>
    {
        protected override AvaCollection<K4Line> GetCollectionConstructor() => new K4LineCol();

        protected override K4Line Copy(K4Line item) => new K4Line(item);

        public K4LineCol() : base(true)
        {
        }
    }
}
