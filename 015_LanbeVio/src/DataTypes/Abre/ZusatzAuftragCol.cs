/*
 * This collection holds Zusatzauftrag items keyed by their three-digit Index.
 * UpdateAuftragsnummerCol synchronises it with an incoming collection while following a
 * renumbering map. The list helpers return the applied orders or a selector list that starts with
 * the main order.
 */
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.DataTypes.Abre;
public class ZusatzAuftragCol : AvaCollection<Zusatzauftrag>
{
	public ZusatzAuftragCol() : base(true)
	{
	}
	protected override AvaCollection<Zusatzauftrag> GetCollectionConstructor()
	{
		return new ZusatzAuftragCol();
	}

	protected override Zusatzauftrag Copy(Zusatzauftrag item)
	{
		return new Zusatzauftrag(item);
	}

	/// <summary>
	/// oldToNewMap maps old index to new index. With {"002":"003"}, an incoming "003" updates the
	/// existing "002". Any item not matched by the incoming collection is removed.
	/// </summary>
	public void UpdateAuftragsnummerCol(ZusatzAuftragCol zusatzAuftrags, Dictionary<string, string> oldToNewMap)
	{
		List<Zusatzauftrag> toBeIncluded = [];
		foreach (Zusatzauftrag za in zusatzAuftrags)
		{
			string key = za.Index;
			if (oldToNewMap.ContainsValue(za.Index))
				key = oldToNewMap.First(m => m.Value == za.Index).Key;
			if (Contains(key))
			{
				this[key].Update(za);
				toBeIncluded.Add(this[key]);
			}
			else
			{
				Add(za);
				toBeIncluded.Add(za);
			}
		}
		// The loop iterates over a snapshot because Remove changes the collection.
		foreach (Zusatzauftrag za in this.ToList()) // notwendig für .Remove
		{
			if (toBeIncluded.Contains(za)) continue;

			Remove(za);
		}
	}
	public List<ICalcGroup> GetActiveList() => GetActiveList(false);

	public List<ICalcGroup> GetActiveList(bool addNull)
	{
		List<ICalcGroup> result = [];
		if (addNull)
		{
			// When addNull is set, the list starts with a null entry ahead of the applied orders.
			result.Add(null);
		}
		foreach (Zusatzauftrag za in this)
		{
			if (za.IsActive())
			{
				result.Add(za);
			}
		}
		return result;
	}
	public AvaCollection<Zusatzauftrag> GetPrintSelectorList()
	{
		// The list starts with a new number-0 order, the main order, ahead of this collection's
		// items.
		ZusatzAuftragCol result = [new Zusatzauftrag()];
		foreach (Zusatzauftrag za in this)
		{
			result.Add(za);
		}
		return result;
	}
}
