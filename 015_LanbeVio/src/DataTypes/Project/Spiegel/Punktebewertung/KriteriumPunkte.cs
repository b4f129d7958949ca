/*
 * Abstract base for one bidder's entry on a criterion: it holds the criterion and a free-text
 * comment and leaves IsEmpty to the subclasses. It uses the criterion's Index as the collection
 * key and the criterion's Nummer as the alternative sort order.
 */
namespace LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;

[Serializable]
public abstract class KriteriumPunkte : IAvaCollectionItem, IAvaSortOrder
{
    public Kriterium Kriterium;
    public string Kommentar;

    public abstract bool IsEmpty();

    protected KriteriumPunkte()
    {
        Kommentar = "";
    }

    protected KriteriumPunkte(Kriterium k)
    {
        Kriterium = k;
        Kommentar = "";
    }

    protected KriteriumPunkte(KriteriumPunkte p)
    {
        Kriterium = p.Kriterium;
        Kommentar = p.Kommentar;
    }

    #region IAvaCollectionItem Members

    public string Index => Kriterium.Index;

    #endregion

    #region IAvaSortOrder Members

    public string AlternativeSortOrder => Kriterium.Nummer;

    #endregion

    /// <summary>
    /// Returns false for any item that is not a KriteriumPunkte. Otherwise it compares only the
    /// criterion and the comment (current-culture), never the fields that subclasses add.
    /// </summary>
    public bool IsEqual(IAvaCollectionItem item)
    {
        var p = item as KriteriumPunkte;

        if (p == null)
            return false;

        return Kriterium.IsEqual(p.Kriterium) && LanbeVio.DataTypes.Pos.Text.LargeString.IsEqual(Kommentar, p.Kommentar, StringComparison.CurrentCulture);
    }
}
