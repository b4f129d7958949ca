/*
 * Records one placement of an element, with a quantity and an optional Obergruppe, and provides a
 * collection for such placements. The same element can appear once per group, because Index joins
 * the element key with the group numbers; AlternativeSortOrder exposes only that group part.
 * GetElementFormula renders a readable calculation line for one element position.
 */
using LanbeVio.DataTypes.Pos.Structure;
using System.Text;

namespace LanbeVio.DataTypes.Elements;
public class InsertedElement : IAvaCollectionItem, IAvaSortOrder
{
    public Element BaseElement;
    public decimal Menge;
    public Obergruppe? Obergruppe;
    /// <summary>
    /// Copied by the copy constructor but ignored by IsEqual and Index.
    /// </summary>
    public bool SupsendMengenberechnung;

    /// <summary>
    /// Starts with quantity 0 and no group.
    /// </summary>
    public InsertedElement(Element e) : this(e, null, 0) { }

    public InsertedElement(InsertedElement ie)
    {
        // The element and group objects are shared with ie, not duplicated.
        BaseElement = ie.BaseElement;
        Menge = ie.Menge;
        Obergruppe = ie.Obergruppe;
        SupsendMengenberechnung = ie.SupsendMengenberechnung;
    }

    public InsertedElement(Element e, Obergruppe? obergruppe, decimal menge)
    {
        BaseElement = e;
        Obergruppe = obergruppe;
        Menge = menge;
        SupsendMengenberechnung = false;
    }

    /// <summary>
    /// The group part is the Hauptgruppe number followed directly by the Obergruppe number, with no
    /// separator: "01" and "02" give a key ending in "|0102". Without a group the key ends in "|".
    /// </summary>
    public string Index
        => BaseElement.IndexWithoutFolder + "|" + (Obergruppe == null ? "" : (Obergruppe.HauptgruppeParent == null ? "" : Obergruppe.HauptgruppeParent.Nummer) + Obergruppe.Nummer);

    public string AlternativeSortOrder
        => Obergruppe == null ? "" : (Obergruppe.HauptgruppeParent == null ? "" : Obergruppe.HauptgruppeParent.Nummer) + Obergruppe.Nummer;

    public bool IsEqual(IAvaCollectionItem item) =>
        item is InsertedElement ie && BaseElement == ie.BaseElement && Menge == ie.Menge && Obergruppe == ie.Obergruppe;

    public string GetElementFormula(ElementPosition elp, ElementFormulaCollection efCol)
    {
        StringBuilder sb = new();
        // Example: name Wand, a reference found in efCol with Rechenansatz L*B*H, Faktor 2 and
        // Menge 3 give "'Wand' L*B*H * 2 'Faktor' * 3 'Menge'".
        sb.Append($"\'{BaseElement.Name}\' ");
        // A reference known in efCol is replaced by its Rechenansatz. An unknown reference is
        // written literally unless it is "-", which adds nothing.
        if (efCol.Contains(elp.Reference))
        {
            sb.Append(efCol[elp.Reference].Rechenansatz);
        }
        else if (elp.Reference != "-")
        {
            sb.Append(elp.Reference);
        }
        // A factor or quantity of exactly 1 is left out.
        if (elp.Faktor != 1)
        {
            sb.Append($" * {elp.Faktor} 'Faktor'");
        }
        if (Menge != 1)
        {
            sb.Append($" * {Menge} 'Menge'");
        }
        return sb.ToString();
    }
}
public class InsertedElementCollection : AvaCollection<InsertedElement>
{
    public InsertedElementCollection() : base(true) { }
    public InsertedElementCollection(AvaCollection<InsertedElement> e) : base(e) { }

    protected override AvaCollection<InsertedElement> GetCollectionConstructor() => new InsertedElementCollection();
    protected override InsertedElement Copy(InsertedElement item) => new(item);
}
