/*
 * Yes/no entry for a suitability criterion. IsEmpty is true only when Value is false, the comment
 * is empty and no criterion is set.
 */
namespace LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;

public class KriteriumPunkteEignung : KriteriumPunkte
{
    public bool Value;

    #region Constructors

    public KriteriumPunkteEignung(Eignungskriterium k) : base(k)
    {
    }

    public KriteriumPunkteEignung(KriteriumPunkteEignung p) : base(p)
    {
        Value = p.Value;
    }

    #endregion

    #region methods

    public override bool IsEmpty()
    {
        return !Value && string.IsNullOrEmpty(Kommentar) && Kriterium == null;
    }

    #endregion
}
