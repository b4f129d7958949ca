/*
 * Stores control prices under the Index of each entry, built from position, sum type, value and
 * variant group. GetValue and UpdateValue build a temporary entry only to get that Index.
 */
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.DataTypes.Project.Spiegel;

#nullable enable

namespace LanbeVio.DataTypes.Preis.Spiegel
{
	[Serializable]
	public class KontrollPreisCollection : AvaCollection<Kontrollpreis>
	{
		public KontrollPreisCollection() : base(true)
		{
		}

		protected override AvaCollection<Kontrollpreis> GetCollectionConstructor()
		{
			return new KontrollPreisCollection();
		}

		protected override Kontrollpreis Copy(Kontrollpreis item)
		{
			return new Kontrollpreis(item);
		}

		public decimal GetValue(Kontrollpreis.SumType type, Pos.Position? lp, Variantengruppe? vg)
		{
			Kontrollpreis kontrollpreis = new(lp, type, 0, vg);
			if (this.Contains(kontrollpreis.Index)) { return this[kontrollpreis.Index].Value; }
			return 0;
		}

		public void UpdateValue(Kontrollpreis.SumType type, Pos.Position? lp, Variantengruppe? vg, decimal value)
		{
			Kontrollpreis kontrollpreis = new(lp, type, value, vg);
			// A zero value is never stored: it removes any existing entry, so GetValue then
			// returns 0 for that key.
			if (kontrollpreis.Value != 0) { this.Dictionary[kontrollpreis.Index] = kontrollpreis; }
			else
			{
				if (this.Dictionary.ContainsKey(kontrollpreis.Index)) { this.Dictionary.Remove(kontrollpreis.Index); }
			}
		}

		public override void Add(Kontrollpreis item)
		{
			// Non-null items with a ParentPos are dropped silently unless their Type is GroupSum;
			// null items and items without a ParentPos reach the base Add.
			if (item != null && item.ParentPos != null && item.Type != Kontrollpreis.SumType.GroupSum) { return; }
			base.Add(item);
		}
	}
}
