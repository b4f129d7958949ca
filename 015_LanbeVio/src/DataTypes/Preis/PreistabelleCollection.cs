/*
 * Collection of price tables whose Copy clones each table by its concrete type, estimated or
 * calculated.
 */
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;

namespace LanbeVio.DataTypes.Preis
{
	public class PreistabelleCollection : AvaCollection<Preistabelle>
	{
		protected override AvaCollection<Preistabelle> GetCollectionConstructor()
		{
			return new PreistabelleCollection();
		}

		protected override Preistabelle Copy(Preistabelle item)
		{
			if (item is PreistabelleEst pte)
				return new PreistabelleEst(pte);

			if (item is PreistabelleCalc ptc)
				return new PreistabelleCalc(ptc);

			// A table of any other subclass copies to null.
			return null;
		}

		#region Ctor

		public PreistabelleCollection()
			: base(true)
		{
		}

		#endregion
	}
}
