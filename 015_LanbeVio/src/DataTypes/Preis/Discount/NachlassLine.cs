/*
 * Holds one display line of a discount: its text, the price change it causes and whether it is
 * absolute. Lines are compared field by field, and lists are compared line by line.
 */
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Preis.Discount
{
	/// <summary>
	/// Eine Displayzeile fuer die Nachlässe.
	/// </summary>
	[System.Serializable]
	public class NachlassLine
	{
		//constructor
		public NachlassLine(string text, PreisClass price, bool isAbsolut = false)
		{
			Text = text;
			Price = price;
			IsAbsolut = isAbsolut;
		}

		public NachlassLine() : this("", new PreisClass(), false)
		{
		}

		//properties
		public string Text;
		public PreisClass Price;
		public bool IsAbsolut;

		public bool IsEqual(NachlassLine l1)
		{
			if (Text != l1.Text)
				return false;
			if (!Price.IsEqual(l1.Price))
				return false;
			if (IsAbsolut != l1.IsAbsolut)
				return false;

			return true;
		}

		/// <summary>
		/// Lists match when both are null, or when they have the same length and each line equals
		/// the line at the same position, so order matters.
		/// </summary>
		public static bool IsEqual(List<NachlassLine> l1, List<NachlassLine> l2)
		{
			//is null?
			if (l1 == null && l2 == null)
				return true;
			if (l1 == null || l2 == null)
				return false;

			//same count?
			if (l1.Count != l2.Count)
				return false;

			//iterate
			for (int i = 0; i < l1.Count; i++)
				if (!l1[i].IsEqual(l2[i]))
					return false;

			return true;
		}
	}
}
