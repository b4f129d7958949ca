/*
 * Links an element to a Positionstext, with a factor and a reference string. The content variant
 * is captured from the text's currently selected content when the link is created.
 * ElementPositionCollection keys the links by the text's index and measures print column widths
 * across them: the position-number width from each linked Leistungsbuch structure, and the unit
 * width from each position's unit text.
 */
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Logics;
using System.Drawing;

namespace LanbeVio.DataTypes.Elements;

public class ElementPosition : IAvaCollectionItem
{
    public int ContentId;
    public bool PreferStamm;
    public decimal Faktor;
    public string Reference;
    public Positionstext ParentPt;

    public ElementPosition()
    {
        Reference = "";
    }

    public ElementPosition(Positionstext pt, string reference, decimal f)
    {
        // The content selected on the text right now is frozen into the link; later selection
        // changes do not affect it.
        ContentId = pt.RecentSelectedContentId;
        PreferStamm = false;
        ParentPt = pt;
        Faktor = f;
        Reference = reference;
    }

    public ElementPosition(ElementPosition ep) : this(ep.ParentPt, ep.Reference, ep.Faktor)
    {
        // The chained constructor reads the current selection, so ContentId and PreferStamm are
        // overwritten with the source's values to keep the copy identical.
        ContentId = ep.ContentId;
        PreferStamm = ep.PreferStamm;
    }

    /// <summary>
    /// ParentPt must be set before the item is keyed; the parameterless constructor leaves it null.
    /// </summary>
    public string Index => ParentPt.TextIndex;

    public bool IsEqual(IAvaCollectionItem item)
    {
        ElementPosition o = item as ElementPosition;
        if (o == null)
        {
            return false;
        }

        // ContentId and PreferStamm do not take part in equality.
        return o.Reference == Reference
               && Faktor == o.Faktor
               && ParentPt == o.ParentPt;
    }
}

public class ElementPositionCollection : AvaCollection<ElementPosition>
{
    protected override AvaCollection<ElementPosition> GetCollectionConstructor()
    {
        return new ElementPositionCollection();
    }

    protected override ElementPosition Copy(ElementPosition item)
    {
        return new ElementPosition(item);
    }

    public int GetPosNumberDisplayLength(Font f, PosTyp posTyp)
    {
        // The width never drops below 70; it grows to the widest number format among linked
        // Leistungsbücher. Positions without a text or a Leistungsbuch are skipped.
        int length = 70;
        foreach (var pos in this)
        {
            if (pos.ParentPt?.Leistungsbuch == null)
            {
                continue;
            }

            int newLength = pos.ParentPt.Leistungsbuch.Structure.GetPosNumberDisplayLength(f, posTyp);
            if (newLength > length)
            {
                length = newLength;
            }
        }

        return length;
    }

    public int GetEinheitDisplayLength(Font f, bool ehAntiSuperscript)
    {
        // Starts at the measured width of "Stk", capped at 40: a measure of 25 starts at 25, and a
        // measure of 55 starts at 40. Any wider unit that is set raises the result above the cap.
        int length = Math.Min(40, PrintUtils.GetStringLengthDisplay("Stk", f));
        foreach (var pos in this)
        {

            var e = pos.ParentPt.GetEinheit(pos.ContentId);
            if (EinheitClass.IsSet(e))
            {
                int newLength = PrintUtils.GetStringLengthDisplayNoSpacing(EinheitClass.ToString(e, ehAntiSuperscript), f);
                if (newLength > length)
                {
                    length = newLength;
                }
            }
        }

        return length;
    }

    public ElementPositionCollection() : base(true)
    {
    }
}
