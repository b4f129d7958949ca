/*
 * Holds the discounts of positions and offers clean-up and queries over their entries. The
 * clean-up methods loop over ToList snapshots because they remove entries and discounts while
 * walking them. A discount is dropped once all of its remaining entries are empty.
 */
using System.Linq;

namespace LanbeVio.DataTypes.Preis.Discount;

[System.Serializable]
public class NachlassCollection : AvaCollection<Nachlass>
{
	public NachlassCollection() : base(true)
	{
	}

	/// <summary>
	/// Erstellt eine Null-Instanz einer Collection, die nachher von der AvaCollection initialize-d wird.
	/// 
	/// Siehe auch: <see cref="AvaCollection{T}.initialize"/>
	/// </summary>
	protected override AvaCollection<Nachlass> GetCollectionConstructor()
	{
		return new NachlassCollection();
	}
	protected override Nachlass Copy(Nachlass item)
	{
		return new Nachlass(item);
	}
	public void ClearEmptyEntries()
	{
		foreach (Nachlass n in this.ToList())
		{
			foreach (NachlassEntry ne in n.Entries.ToList())
			{
				if (ne.IsEmpty())
					n.Entries.Remove(ne);
			}

			// A discount with no entries left also counts as empty, since All over an empty set is
			// true, so it is removed.
			if (n.IsEmpty())
				Remove(n);
		}
	}

	public bool ContainsAbsoluteNachlass
	{
		get
		{
			foreach (Nachlass n in this)
			{
				if (n.Entries.Any(x => x.IsAbsolut))
					return true;
			}
			return false;
		}
	}

	public bool IsSummarizePossible
	{
		get
		{
			foreach (Nachlass n in this)
			{
				// Summarizing needs a discount with at least two entries; one such discount is
				// enough.
				if (n.Entries.Count > 1)
					return true;
			}
			return false;
		}
	}

	public void RemoveAbsoluteNachlass()
	{
		foreach (Nachlass n in this.ToList())
		{
			foreach (NachlassEntry ne in n.Entries.ToList())
			{
				if (ne.IsAbsolut)
					n.Entries.Remove(ne);
			}

			if (n.IsEmpty())
				Remove(n);
		}
	}
}
