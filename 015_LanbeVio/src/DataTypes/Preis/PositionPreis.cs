/*
 * Pairs a PreisClass price with the position it belongs to and records how the price arose in
 * Herkunft; it serves as an item keyed by the position's PosIndex.
 */
using System;
using LanbeVio.DataTypes.Pos;


namespace LanbeVio.DataTypes.Preis;

[Serializable]
public class PositionPreis : PreisClass, IAvaCollectionItem
{
    public Position Parent;
    public Typ Herkunft;

    public PositionPreis() : this((Position)null)
    {
    }

    public PositionPreis(PreisClass p, Position pi) : base(p)
    {
        Parent = pi;
    }

    public PositionPreis(Preisanteile preisanteile, PreisanteileMode mode, Position pi) : base(preisanteile, mode)
    {
        Parent = pi;
    }

    public PositionPreis(Position pi)
    {
        Parent = pi;
    }

    public PositionPreis(PositionPreis pp) : base(pp)
    {
        Parent = pp.Parent;
        Herkunft = pp.Herkunft;
    }

    /// <summary>
    /// Empty key when no parent position is set.
    /// </summary>
    public virtual string Index => Parent == null ? "" : Parent.PosIndex;

    public virtual bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not PositionPreis p)
        {
            return false;
        }

        // Prices match when the base price comparison holds and both belong to the same Position
        // object or to positions with the same TextIndex.
        return base.IsEqual(p) && (p.Parent == Parent || Parent.TextIndex == p.Parent.TextIndex);
    }

    public virtual PositionPreis Copy()
    {
        return new PositionPreis(this);
    }

    public enum Typ
    {
        Normal = 0,
        Kalkulation = 1,
        IgnoredKalkulation = 2
    }
}
