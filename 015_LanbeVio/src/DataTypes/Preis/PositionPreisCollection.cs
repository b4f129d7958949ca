/*
 * Collects position prices keyed by position index. It links indexed prices to their price groups
 * after loading by looking up each stored group name.
 */
using System;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using static LanbeVio.Logics.Calculations.CalcEnums;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Preis;

[Serializable]
public class PositionPreisCollection : AvaCollection<PositionPreis>
{
    public PositionPreisCollection() : base(true)
    {
    }

    public PositionPreisCollection(PositionPreisCollection ppc) : base(ppc)
    {
    }

    protected override AvaCollection<PositionPreis> GetCollectionConstructor()
    {
        return new PositionPreisCollection();
    }

    protected override PositionPreis Copy(PositionPreis item)
    {
        return item.Copy();
    }

    /// <summary>
    /// Stores the price under the given posIndex rather than under its own Index property.
    /// </summary>
    public void Add(PositionPreis item, string posIndex)
    {
        Dictionary.Add(posIndex, item);
    }

    /// <summary>
    /// Only PositionPreisIndexed entries are visited, and entries with an empty PriceGroupImport
    /// are skipped. A name found in priceGroupDictionary sets PriceGroup; an unknown name leaves
    /// PriceGroup as it was and reports a warning tagged with filePath, so processing continues for
    /// the remaining entries.
    /// </summary>
    public void UpdateReferences(Dictionary<string, IPriceGroup> priceGroupDictionary, string filePath, AvaError ae)
    {
        foreach (PositionPreis pp in this)
        {
            if (pp is not PositionPreisIndexed indexed)
            {
                continue;
            }

            foreach (PositionPreisGroupDependent pgd in indexed.TimeDependedPriceData)
            {
                if (string.IsNullOrEmpty(pgd.PriceGroupImport))
                {
                    continue;
                }

                if (priceGroupDictionary.TryGetValue(pgd.PriceGroupImport, out IPriceGroup priceGroup))
                {
                    pgd.PriceGroup = priceGroup;
                }
                else
                {
                    ae.OnError(filePath, ErrorType.Warning, "Ungültige Preis-Referenz {0}", pgd.PriceGroupImport);
                }
            }
        }
    }
}
