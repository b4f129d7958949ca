/*
 * Wraps one Nop string with a copy constructor and an IsEqual that compares Nop by ordinal ==.
 */
using System;

namespace LanbeVio.DataTypes.Project.Kenndaten.Gaeb;

[Serializable]
public class Rahmenvertragsinformation
{
    public string Nop;

    public Rahmenvertragsinformation() { }
    public Rahmenvertragsinformation(Rahmenvertragsinformation ni)
    {
        Nop = ni.Nop;
    }

    public bool IsEqual(Rahmenvertragsinformation rvi)
    {
        return Nop == rvi.Nop;
    }
}
