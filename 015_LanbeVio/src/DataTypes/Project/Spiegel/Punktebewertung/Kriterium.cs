/*
 * Base for scoring criteria made of a number, a label and a long text. Items are indexed by Nummer
 * and sorted alternatively by Bezeichnung. KriteriumCollection copies items by switching on their
 * concrete type.
 */
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.Properties;
using System;

namespace LanbeVio.DataTypes.Project.Spiegel.Punktebewertung
{
	[Serializable]
	public abstract class Kriterium : IAvaCollectionItem, IAvaSortOrder
	{
		public string Bezeichnung;
		public LargeString Langtext;
		public string Nummer;

		public abstract KriteriumType Type { get; }

		protected Kriterium(string nummer, string bezeichnung)
		{
			Nummer = nummer;
			Bezeichnung = bezeichnung;
			Langtext = "";
		}

		/// <summary>
		/// Langtext is assigned by reference, so the copy shares the LargeString instance.
		/// </summary>
		protected Kriterium(Kriterium k)
		{
			Nummer = k.Nummer;
			Bezeichnung = k.Bezeichnung;
			Langtext = k.Langtext;
		}

		public string Index => Nummer;
		public string AlternativeSortOrder => Bezeichnung;

		/// <summary>
		/// Type is not compared, so criteria of different kinds with the same number, label and
		/// text count as equal.
		/// </summary>
		public bool IsEqual(IAvaCollectionItem item)
		{
			Kriterium k = item as Kriterium;
			if (k == null) { return false; }
			return Nummer == k.Nummer
				&& Bezeichnung == k.Bezeichnung
				&& LargeString.IsEqual(Langtext, k.Langtext);
		}
	}

	public class KriteriumCollection : AvaCollection<Kriterium>
	{
		public KriteriumCollection()
			: base(true) { }

		#region AvaCollection<Kriterium>

		protected override AvaCollection<Kriterium> GetCollectionConstructor() => new KriteriumCollection();

		/// <summary>
		/// Types other than the two listed produce null as the copy.
		/// </summary>
		protected override Kriterium Copy(Kriterium item)
		{
			switch (item)
			{
				case Eignungskriterium k:
					return new Eignungskriterium(k);
				case ZuschlagsKriterium l:
					return new ZuschlagsKriterium(l);
				default:
					return null;
			}
		}

		#endregion
	}
}
