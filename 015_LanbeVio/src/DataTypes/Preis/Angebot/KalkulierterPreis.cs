/*
 * Links calculated prices to the position texts they belong to and collects them in a keyed
 * collection. A price's Index comes from its ParentPt, so equality checks both the price values
 * and that index. The collection copies items through the copy constructor, which keeps the same
 * parent text. From its entries it can build the set of position texts, with their Lg and Ulg
 * parent texts, for one Leistungsbuch.
 */
using System.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;

namespace LanbeVio.DataTypes.Preis.Angebot;

/// <summary>
/// Führt den Einzelpreis mit einem Index zusammen.
/// </summary>
[System.Serializable]
public class KalkulierterPreisSelectable : KalkulierterPreis
{
	public bool Selected;
	public KalkulierterPreisSelectable() : base()
	{
	}
	public KalkulierterPreisSelectable(Positionstext pt) : base(pt)
	{
	}
}

public class KalkulierterPreis : PreisClass, IAvaCollectionItem
{
	/// <summary>
	/// Marked so that serialization skips the parent text; without a parent, Index yields an empty
	/// string.
	/// </summary>
	[NonSerialized]
	public Positionstext? ParentPt;
	public KalkulierterPreis()
	{
	}
	public KalkulierterPreis(PreisClass p) : base(p)
	{
	}
	public KalkulierterPreis(Positionstext pt) : base()
	{
		this.ParentPt = pt;
	}
	public KalkulierterPreis(KalkulierterPreis pp) : base(pp)
	{
		ParentPt = pp.ParentPt;
	}
	public KalkulierterPreis(PreisClass pr, Positionstext pt) : base(pr)
	{
		this.ParentPt = pt;
	}

	public string Index
	{
		get
		{
			// Every price without a parent text has the same index, "".
			if (ParentPt == null)
				return "";
			return ParentPt.Index;
		}
	}

	public bool IsEqual(IAvaCollectionItem item)
	{
		if (item is not KalkulierterPreis kp)
		{
			return false;
		}

		if (!base.IsEqual(kp))
			return false;
		// Two prices with equal values but different parent indices count as unequal.
		if (Index != kp.Index)
			return false;

		return true;
	}
}

public sealed class KalkulierterPreisCollection : AvaCollection<KalkulierterPreis>
{
	public KalkulierterPreisCollection() : base(true)
	{
	}

	protected override AvaCollection<KalkulierterPreis> GetCollectionConstructor()
	{
		return new KalkulierterPreisCollection();
	}
	protected override KalkulierterPreis Copy(KalkulierterPreis item)
	{
		return new KalkulierterPreis(item);
	}

	/// <summary>
	/// Gibt die Textpositionen zurück, aus denen sich die Leistungen zusammen setzen.
	/// </summary>
	public PositionstextCollection GetPositions(DataControl dc, Leistungsbuch lb, AvaError ae)
	{
		PositionstextCollection ptc = new PositionstextCollection();
		foreach (KalkulierterPreis kp in Dictionary.Values)
		{
			// Only prices whose parent text belongs to the given Leistungsbuch (compared with ==)
			// are included.
			if (kp.ParentPt != null && kp.ParentPt.Leistungsbuch == lb)
			{
				TextIndexClass lg = kp.ParentPt.GetBaseIndex(PosTyp.Lg);
				TextIndexClass ulg = kp.ParentPt.GetBaseIndex(PosTyp.Ulg);

				// Each group and subgroup text is added once; if the lookup returns null, a new
				// Positionstext built from the index is added instead.
				if (!ptc.Contains(lg.TextIndex))
					ptc.Add(dc.Ptm.GetPositionstext(null, lg, ae, false) ?? new Positionstext(lg));
				if (!ptc.Contains(ulg.TextIndex))
					ptc.Add(dc.Ptm.GetPositionstext(null, ulg, ae, false) ?? new Positionstext(ulg));
				if (!ptc.Contains(kp.ParentPt))
					ptc.Add(kp.ParentPt);
			}
		}
		return ptc;
	}
}
