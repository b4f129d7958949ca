/*
 * Keeps one score entry per criterion, keyed by criterion Index. The two Init methods bring the
 * collection in line with a criterion list: they add entries for new criteria, keep entries that
 * already exist and drop everything else. GetKommentare gathers non-empty comments under running
 * numbers into a dictionary that the caller shares between calls.
 */
using System.Linq;
namespace LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;

[Serializable]
public class KriteriumPunkteCollection : AvaCollection<KriteriumPunkte>
{
    #region Constructors

    public KriteriumPunkteCollection() : base(true)
    {
    }

    #endregion

    #region Methods

    protected override AvaCollection<KriteriumPunkte> GetCollectionConstructor()
    {
        return new KriteriumPunkteCollection();
    }

    /// <summary>
    /// Builds a typed copy through the matching subclass's copy constructor; any other subclass
    /// yields null.
    /// </summary>
    protected override KriteriumPunkte? Copy(KriteriumPunkte item)
    {
        if (item is KriteriumPunkteEignung eignungsItem)
        {
            return new KriteriumPunkteEignung(eignungsItem);
        }
        else if (item is KriteriumPunkteZuschlag zuschlagsItem)
        {
            return new KriteriumPunkteZuschlag(zuschlagsItem);
        }

        return null;
    }

    public void InitZuschlagsKriterien(KriteriumCollection zkCol)
    {
        // Takes a snapshot of the current entries. Every entry matched below is struck from it, so
        // whatever is left at the end is stale. Example: entries A and B with award criteria B and
        // C gives: C is added, B is kept, A is removed.
        List<KriteriumPunkte> allItems = Dictionary.Values.ToList();

        foreach (Kriterium item in zkCol)
        {
            if (item is ZuschlagsKriterium zuschlagsItem)
            {
                if (!Dictionary.TryGetValue(zuschlagsItem.Index, out KriteriumPunkte? value))
                {
                    Dictionary.Add(zuschlagsItem.Index, new KriteriumPunkteZuschlag(zuschlagsItem));
                }
                else
                {
                    allItems.Remove(value);
                }
            }
        }

        // Any entry not matched by a ZuschlagsKriterium in zkCol is removed here, including
        // entries of the suitability kind.
        foreach (KriteriumPunkte item in allItems)
        {
            Dictionary.Remove(item.Index);
        }
    }

    public void InitEignungsKriterien(KriteriumCollection ekCol)
    {
        // Works the same way as InitZuschlagsKriterien, but keyed by Eignungskriterium items. Any
        // entry not matched here is removed, award entries included.
        List<KriteriumPunkte> allItems = Dictionary.Values.ToList();

        foreach (Kriterium item in ekCol)
        {
            if (item is Eignungskriterium eignungsItem)
            {
                if (!Dictionary.TryGetValue(eignungsItem.Index, out KriteriumPunkte? value))
                {
                    Dictionary.Add(eignungsItem.Index, new KriteriumPunkteEignung(eignungsItem));
                }
                else
                {
                    allItems.Remove(value);
                }
            }
        }

        foreach (KriteriumPunkte item in allItems)
        {
            Dictionary.Remove(item.Index);
        }
    }

    /// <summary>
    /// Numbers comments after the caller's counter. Example: with lastCommentIndex 3 and two
    /// non-empty comments, the comments get keys 4 and 5 and the counter ends at 5, ready for the
    /// next collection. Dictionary.Add throws if result already holds one of those keys.
    /// </summary>
    public static void GetKommentare(KriteriumPunkteCollection kol, ref Dictionary<int, string> result, ref int lastCommentIndex)
    {
        foreach (KriteriumPunkte item in kol)
        {
            if (!string.IsNullOrEmpty(item.Kommentar))
            {
                lastCommentIndex++;
                result.Add(lastCommentIndex, item.Kommentar);
            }
        }
    }

    #endregion
}
