/*
 * Pairs a discount with the display lines computed for it; both start empty, not null.
 */
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Preis.Discount;

[System.Serializable]
public class NachlassInfo
{
    public NachlassInfo()
    {

    }

    public Nachlass Discount = new Nachlass();
    public List<NachlassLine> Lines = new List<NachlassLine>();
}
