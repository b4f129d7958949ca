/*
 * Holds calculated prices and price snapshots on top of Preistabelle, registers itself as
 * Type.KalkuliertePreise and uses the .preistabelle extension. The price count and the used books
 * come from the loaded prices; while nothing is loaded they fall back to the base DefCount and
 * DefUsedLbs values.
 */
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project;
using static LanbeVio.Logics.Calculations.CalcEnums;
using System.Linq;
using static LanbeVio.DataTypes.Project.Spiegel.Variantengruppe;

namespace LanbeVio.DataTypes.Preis.Angebot;

public class PreistabelleCalc : Preistabelle
{
    public KalkulierterPreisCollection PreisDictionary;
    public PreisSnapshotCollection PreisSnapshots;

    public PreistabelleCalc(string pathPrices, string tableName) :
        base(pathPrices, tableName, Type.KalkuliertePreise)
    {
        PreisDictionary = new KalkulierterPreisCollection();
        PreisSnapshots = new PreisSnapshotCollection();
    }

    /// <summary>
    /// Each price is rebuilt through the KalkulierterPreis copy constructor, and the snapshots are
    /// taken over through ItemCopy.
    /// </summary>
    public PreistabelleCalc(PreistabelleCalc p) : base(p)
    {
        PreisDictionary = new KalkulierterPreisCollection();

        foreach (KalkulierterPreis pt in p.PreisDictionary)
        {
            PreisDictionary.Add(new KalkulierterPreis(pt));
        }

        PreisSnapshots = (PreisSnapshotCollection)p.PreisSnapshots.ItemCopy();
    }

    public override string GetFileExtension()
    {
        return ".preistabelle";
    }

    public override int PreisCount
    {
        get
        {
            return IsLoaded ? PreisDictionary.Count : DefCount;
        }
    }

    public override List<Lb.Leistungsbuch> UsedLbs
    {
        get
        {
            if (!IsLoaded)
                return DefUsedLbs;

            var contList = new List<Lb.Leistungsbuch>();

            // Where is evaluated lazily, so the Contains test sees the books added so far: each
            // book is listed once, in first-seen order, and prices without a ParentPt are skipped.
            foreach (var p in PreisDictionary.Where(vp => vp.ParentPt != null && !contList.Contains(vp.ParentPt.Leistungsbuch)))
            {
                contList.Add(p.ParentPt.Leistungsbuch);
            }

            return contList;
        }
    }

    public override bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not PreistabelleCalc vp)
            return false;

        return base.IsEqual(vp) && 
               PreisDictionary.IsEqual(vp.PreisDictionary) &&
               PreisSnapshots.IsEqual(vp.PreisSnapshots);
    }

    public override bool IsEmpty()
    {
        // True when every price reports empty, which includes a table with no prices, and there
        // are no snapshots.
        return PreisDictionary.All(p => p.IsEmpty()) &&
               PreisSnapshots.Count == 0;
    }
}
