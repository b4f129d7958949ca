/*
 * Identifies a parameter variable tied to a position and, for a BieterSpiegel bidder, to that
 * bidder, through a '|'-separated key. Kennung is rebuilt on every read from Kp, PosRef and
 * Bieter, so SetKp or a change to those fields changes the key. Level counts the key's separators,
 * and GetParentIndex rebuilds the shorter keys of the levels above.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using System.Text;
using Position = LanbeVio.DataTypes.Pos.Position;

namespace LanbeVio.Logics.Parser;

public class VariableItemPos : VariableItem
{ 
    public BieterClass Bieter; // wichtig wegen dem Kennungsaufbau
    public Position PosRef;
    public override string Kennung => GetIndex(Bieter, PosRef, GetIndex(Kp?.ListId,
    Kp?.Kennung));
    public VariableItemPos(ParameterDef ptd, BieterClass bieter, Position pos) : base(ptd)
    {
        Bieter = bieter;
        PosRef = pos;
    }

    /// <summary>
    /// Counts '|' separators, so "P|4|B2" is level 2 when the parameter part contains none.
    /// </summary>
    public int Level => Kennung.Split('|').Length - 1;


    public VariableItemPos(VariableItemPos vip) : base(vip) // für Dummies
    {
        Bieter = vip.Bieter;
        PosRef = vip.PosRef;
    }

    /// <summary>
    /// Appends '|' and the position index when a position is given, then '|B' and the bidder number
    /// for a BieterSpiegel: parameter index "P", position index 4 and bidder 2 give "P|4|B2"; other
    /// bidder types add nothing.
    /// </summary>
    public static string GetIndex(BieterClass bieter, Position posRef, string parIndex)
    {
        var kun = new StringBuilder();
        kun.Append(parIndex);
        if (posRef != null)
        {
            kun.Append('|');
            kun.Append(posRef.PosIndex);
        }
        if (bieter is BieterSpiegel bs)
        {
            kun.Append('|');
            kun.Append('B');
            kun.Append(bs.BieterNumber);
        }
        return kun.ToString();
    }

    public void SetKp(ILvManagement? lvm, Leistungsbuch? lb, string listId, string kennung)
    {
        // Replaces Kp with the parameter found through the lookup, which also changes Kennung.
        Kp = ParameterDef.GetParameterFromLvManagement(lvm, lb, listId, kennung);
    }

    public string GetParentIndex(int lvl)
    {
        // Level 2 gives the key of the parameter alone, and 3 the key with the position but
        // without the bidder part; any other level gives null.
        return lvl switch
        {
            2 => GetIndex(null, null, GetIndex(Kp?.ListId, Kp?.Kennung)),
            3 => GetIndex(null, PosRef, GetIndex(Kp?.ListId, Kp?.Kennung)),
            _ => null
        };
    }

}
