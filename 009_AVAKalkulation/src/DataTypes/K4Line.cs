/*
 * Material price lines. The supplier price plus transport gives the site material cost. Percentage
 * surcharges for overhead, loading and minor material apply to that base, and a loss surcharge
 * applies to the base plus those three amounts. A final surcharge then yields the material price.
 * Stored inputs are rounded on read and each derived value is rounded at every step. The final
 * surcharge comes from the linked K2Ref line when one is set.
 */
using System;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using LanbeVio;

namespace AVAKalkulation.DataTypes
{
	public class K4Line : LanbeVio.DataTypes.IAvaCollectionItem, LanbeVio.DataTypes.IAvaSortOrderManagement
	{
        /// <summary>
        /// Backup for read only calculated properties
        /// </summary>
        private decimal _zdPreisAbLieferer;
        private decimal _zeTransportkosten;
        private decimal _zgZuschlagMaterialgemeinkosten;
        private decimal _ziZuschlagLadearbeitManipulation;
        private decimal _zkZuschlagNebenmaterial;
        private decimal _zmZuschlagVerlust;
        private decimal _zpZuschlag;

		public string Index
		{
			get
			{
				// The name serves as index, so lines with equal names share an index;
				// GetDefaultName produces names not yet used.
				return (ZbName);
			}
		}
        /// <summary>
        /// ZaNr, the supplier price and the transport cost are not compared, so lines differing
        /// only in these count as equal.
        /// </summary>
        public bool IsEqual(LanbeVio.DataTypes.IAvaCollectionItem item)
        {
            K4Line l = item as K4Line;
            if (l == null)
            {
                return false;
            }
            return ((ZbName == l.ZbName) &&
							(ZcEinheit == l.ZcEinheit) &&
							(ZgZuschlagMaterialgemeinkosten == l.ZgZuschlagMaterialgemeinkosten) &&
							(ZiZuschlagLadearbeitManipulation == l.ZiZuschlagLadearbeitManipulation) &&
							(ZkZuschlagNebenmaterial == l.ZkZuschlagNebenmaterial) &&
							(ZmZuschlagVerlust == l.ZmZuschlagVerlust) &&
							(ZpZuschlag == l.ZpZuschlag));
        }
        /// <summary>
        /// Id is another name for ZaNr; setting either sets both.
        /// </summary>
        public int Id
		{
			get
			{
				return ZaNr;
			}
			set
			{
				ZaNr = value;
			}
		}
		/// <summary>
		/// Indicates how often this line has to be displayed/exported
		/// </summary>
		public int LineExtender { get; set;}
		public int ZaNr { get; set; }
		public string ZbName { get; set; }
		public string ZcEinheit { get; set; }
		public decimal ZdPreisAbLieferer
		{
			get
			{
				// The backing field keeps full precision and only the read is rounded; the copy
				// constructor reads through the getter, so a copy stores the rounded value.
				return KalkGlobals.ApplyRounding(_zdPreisAbLieferer, KalkGlobals.DigitsK4Preis);
			}

			set
			{
				_zdPreisAbLieferer = value;
			}
		}
		public decimal ZeTransportkosten
		{
			get
			{
				return KalkGlobals.ApplyRounding(_zeTransportkosten, KalkGlobals.DigitsK4Preis);
			}

			set
			{
				_zeTransportkosten = value;
			}
		}
		public decimal ZfMaterialkostenFreiBau
		{
			get
			{
				// Adds the already rounded price and transport cost, then rounds again; price 100
				// and transport 20 give 120.
				return KalkGlobals.ApplyRounding(ZdPreisAbLieferer + ZeTransportkosten, KalkGlobals.DigitsK4Preis);
			}
		}
		public decimal ZgZuschlagMaterialgemeinkosten
		{
			get
			{
				return KalkGlobals.ApplyRounding(_zgZuschlagMaterialgemeinkosten, KalkGlobals.DigitsK4Zuschlag);
			}

			set
			{
				_zgZuschlagMaterialgemeinkosten = value;
			}
		}
		public decimal ZhZuschlagMaterialgemeinkostenOnBase
		{
			get
			{
				// A percentage of the site base: base 120 with surcharge 10 gives 12; loading at 5
				// likewise gives 6.
				return KalkGlobals.ApplyRounding(ZfMaterialkostenFreiBau * ZgZuschlagMaterialgemeinkosten / 100, KalkGlobals.DigitsK4Preis);
			}
		}
		public decimal ZiZuschlagLadearbeitManipulation
		{
			get
			{
				return KalkGlobals.ApplyRounding(_ziZuschlagLadearbeitManipulation, KalkGlobals.DigitsK4Zuschlag);
			}

			set
			{
				_ziZuschlagLadearbeitManipulation = value;
			}
		}
		public decimal ZjZuschlagLadearbeitManipulationOnBase
		{
			get
			{
				return KalkGlobals.ApplyRounding(ZfMaterialkostenFreiBau * ZiZuschlagLadearbeitManipulation / 100, KalkGlobals.DigitsK4Preis);
			}
		}
		public decimal ZkZuschlagNebenmaterial
		{
			get
			{
				return KalkGlobals.ApplyRounding(_zkZuschlagNebenmaterial, KalkGlobals.DigitsK4Zuschlag);
			}

			set
			{
				_zkZuschlagNebenmaterial = value;
			}
		}
		public decimal ZlZuschlagNebenmaterialOnBase
		{
			get
			{
				return KalkGlobals.ApplyRounding(ZfMaterialkostenFreiBau * ZkZuschlagNebenmaterial / 100, KalkGlobals.DigitsK4Preis);
			}
		}
		public decimal ZmZuschlagVerlust
		{
			get
			{
				return KalkGlobals.ApplyRounding(_zmZuschlagVerlust, KalkGlobals.DigitsK4Zuschlag);
			}

			set
			{
				_zmZuschlagVerlust = value;
			}
		}
		public decimal ZnZuschlagVerlustOnBase
		{
			get
			{
				// The loss percentage applies to the base plus the three surcharge amounts: with
				// 120, 12, 6 and 0 at 2 percent this gives 2.76.
				return KalkGlobals.ApplyRounding((ZfMaterialkostenFreiBau + ZhZuschlagMaterialgemeinkostenOnBase +
							 ZjZuschlagLadearbeitManipulationOnBase + ZlZuschlagNebenmaterialOnBase) * ZmZuschlagVerlust / 100, KalkGlobals.DigitsK4Preis);
			}
		}
		public decimal ZoMaterialkosten
		{
			get
			{
				// Continuing the example: 120 + 12 + 6 + 0 + 2.76 = 140.76.
				return KalkGlobals.ApplyRounding(ZfMaterialkostenFreiBau + ZhZuschlagMaterialgemeinkostenOnBase + ZjZuschlagLadearbeitManipulationOnBase +
							ZlZuschlagNebenmaterialOnBase + ZnZuschlagVerlustOnBase, KalkGlobals.DigitsK4Preis);
			}
		}

		public decimal ZpZuschlag
		{
			get
			{
				// While K2Ref is set, the value given to the setter is ignored on read and
				// RGesamtzuschlag is used instead; clearing K2Ref brings back the stored value.
				return KalkGlobals.ApplyRounding(K2Ref == null ? _zpZuschlag : K2Ref.RGesamtzuschlag, KalkGlobals.DigitsK4Zuschlag);
			}

			set
			{
				_zpZuschlag = value;
			}
		}
		public decimal ZqMaterialpreis
		{
			get
			{
				// Material cost 140.76 with a surcharge of 10 gives 154.836 before rounding to the
				// price digits.
				return KalkGlobals.ApplyRounding(ZoMaterialkosten + ZoMaterialkosten * ZpZuschlag / 100, KalkGlobals.DigitsK4Preis);
			}
		}
		public K2Line K2Ref { get; set; }
		public bool IsEmpty()
		{
			return (String.IsNullOrEmpty(ZbName));
		}

		#region Konstruktoren, Basiskopien
		public K4Line()
		{
			ZaNr = 0;
			ZbName = "";
		}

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
			// Reads through the getter, so with K2Ref set the copy stores K2Ref's total surcharge
			// as its own value.
			ZpZuschlag = l.ZpZuschlag;
			K2Ref = l.K2Ref;
		}
		#endregion

		/// <summary>
		/// Gibt die nächste verfügbare Nummer für eine K4-Zeile zurück
		/// </summary>
		public static int GetNextFreeNumber(K4LineCol k4Lines)
        {
			if (k4Lines.Count == 0)
			{
				return 1;
			}
			// Returns the lowest ZaNr from 1 to 9999 not in use, or 0 when all are taken; an empty
			// collection gives 1 at once.
			for (int i = 1; i < 10000; i++)
            {
				if (k4Lines.All(k => k.ZaNr != i))
				{
					return i;
				}
			}
			return 0;
        }

        public override string ToString()
		{
			return ZaNr.ToString() + " - " + ZbName;
		}        

		public static string GetDefaultName(K4LineCol k4Lines)
		{
			for (int i = 1; i < 10000; i++)
			{
				// Candidates are the resource prefix followed by 1, 2, and so on without padding;
				// null comes back when all up to 9999 are taken.
				if (k4Lines.All(k => k.ZbName != AVAKalkulation.Properties.Resources.K4DefaultLineName + i.ToString()))
				{
					return AVAKalkulation.Properties.Resources.K4DefaultLineName + i.ToString();
				}
			}
			return null;
		}
	}

	public class K4LineCol : AvaCollection<K4Line>
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public K4LineCol()
			: base(true)
		{
		}

		#region AvaCollection implementation
		/// <summary>
		/// Treiber für Erzeugung
		/// </summary>
		protected override AvaCollection<K4Line> GetCollectionConstructor()
		{
			return (new K4LineCol());
		}
		/// <summary>
		/// Treiber für Kopie
		/// </summary>
		protected override K4Line Copy(K4Line item)
		{
			// Each copied item is a new line built by the copy constructor, so its surcharge
			// values are rounded as described there.
			return (new K4Line(item));
		}
		#endregion
	}
}
