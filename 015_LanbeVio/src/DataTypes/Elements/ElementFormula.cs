/*
 * User-defined formulas that compute a Massencode named by Id from the element's other code
 * values. GetResult evaluates the Rechenansatz through LogicMb against variables taken from a
 * component collection. It returns the referenced input components plus a new component for Id,
 * and that component holds one recomputed value per sub-component. ElementFormulaTemplate ties a
 * formula to a category and includes it in its key. ElementFormulaCollection copies entries with
 * their template type intact and renders a one-line summary.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics;
using System.Text;

namespace LanbeVio.DataTypes.Elements;

/// <summary>
/// Elementdefinierbare Rechenansätze
/// </summary>
public class ElementFormula : IManageableAvaCollectionItem, IAvaSortOrder
{
    public string Id;
    public string Bezeichnung;
    public string Rechenansatz;
    public bool IsTemplate;

    public ElementFormula(string id, string rechenansatz, string bezeichnung, bool isTemplate = false)
    {
        Id = id;
        Bezeichnung = bezeichnung;
        Rechenansatz = rechenansatz;
        IsTemplate = isTemplate;
    }

    public ElementFormula() : this("", "", "", false)
    {
    }

    public ElementFormula(ElementFormula ef) : this(ef.Id, ef.Rechenansatz, ef.Bezeichnung, ef.IsTemplate)
    {
    }

    public MassenCodeComponentCollection GetResult(MassenCodeComponentCollection mccCollection, AvaError ae)
    {
        MassenCodeComponentCollection result = new();

        //MC mit generischem Rechenansatz
        decimal r = 0;
        // A formula that evaluates to null counts as 0. Only referenced codes that exist in the
        // input are added to the result; unknown references are skipped.
        if (!string.IsNullOrEmpty(Rechenansatz))
        {
            r = LogicMb.CalculateAnsatz(Bezeichnung, Rechenansatz, mccCollection.ToFormulaVariableCollection(), ae) ?? 0;
            var references = LogicMb.GetReferences(Rechenansatz, ae);
            foreach (string reference in references)
            {
                if (mccCollection.Contains(reference))
                {
                    result.Add(mccCollection[reference]);
                }
            }
        }
        else
        {
            // Without a formula the input collection itself becomes the result, so the Id entry
            // added below lands in the caller's collection.
            result = mccCollection;
        }

        //MC selbst
        result.Add(new MassenCodeComponent { Reference = Id, Result = r, Components = GetResultComponents(mccCollection, ae) });
        result.InitComponentResults(Rechenansatz, ae);

        return result;
    }

    private ElementPropertyComponentCollection GetResultComponents(MassenCodeComponentCollection mccCollection, AvaError ae)
    {
        //Pro Komponente von mccCollection einen Ansatz
        ElementPropertyComponentCollection result = [];

        // The number of rows is taken from the first input component. If it has two
        // sub-components, the formula is evaluated twice, with the variables of sub-component 0
        // and then 1, giving entries with Id 0 and 1. An empty input yields no rows.
        MassenCodeComponent c = mccCollection.FirstOrDefault();

        if (c != null)
        {
            for (int i = 0; i < c.Components.Count; i++)
            {
                result.Add(new ElementPropertyComponent
                {
                    Id = i,
                    Name = c.Components[i].Name,
                    IfcGuid = c.Components[i].IfcGuid,
                    Value = ConvertUtils.DecimalToString(LogicMb.CalculateAnsatz(Bezeichnung, Rechenansatz, mccCollection.ToComponentFormulaVariableCollection(i), ae) ?? 0, Globals.NfpMengen, 3)
                });
            }
        }
        return result;
    }

    public virtual string Index => Id;

    public string AlternativeSortOrder => Bezeichnung;

    public bool IsEqual(IAvaCollectionItem item)
    {
        ElementFormula o = item as ElementFormula;
        if (o == null)
        {
            return false;
        }

        return Id == o.Id 
            && Rechenansatz == o.Rechenansatz 
            && Bezeichnung == o.Bezeichnung;
    }

    public string ManagerUiKeyCol { get => Id; set => Id = value; }

    public string ManagerUiDataCol { get => Bezeichnung; set => Bezeichnung = value; }

    public virtual bool IsEmpty()
    {
        // A formula without an Id or without a Rechenansatz counts as empty.
        return string.IsNullOrEmpty(Id) || string.IsNullOrEmpty(Rechenansatz);
    }
}

public class ElementFormulaTemplate : ElementFormula
{
    public ElementCategory Category;

    public ElementFormulaTemplate()
    {
        Category = ElementCategory.None;
        IsTemplate = true;
    }

    public ElementFormulaTemplate(ElementFormula item, ElementCategory category) : base(item)
    {
        Category = category;
        IsTemplate = true;
    }

    /// <summary>
    /// Category converts to its FullDisplay, so the template F1 for walls gets the key "Wand|F1".
    /// The same Id can therefore exist once per category.
    /// </summary>
    public override string Index => Category + "|" + Id;
}

public class ElementFormulaCollection : AvaCollection<ElementFormula>
{
    public string GetStringOutput()
    {
        StringBuilder sb = new();
        foreach (ElementFormula ef in Dictionary.Values)
        {
            if (sb.Length > 0)
            {
                sb.Append(" | ");
            }
            // Each entry prints as "Id = formula" with one trailing '=' removed, so Id A with
            // "L*B=" shows "A = L*B". Entries are joined with " | ".
            sb.Append($"{ef.Id} = {ef.Rechenansatz[..(ef.Rechenansatz.EndsWith('=') ? ef.Rechenansatz.Length - 1 : ef.Rechenansatz.Length)]}");
        }
        return sb.ToString();
    }

    protected override AvaCollection<ElementFormula> GetCollectionConstructor()
    {
        return new ElementFormulaCollection();
    }

    protected override ElementFormula Copy(ElementFormula item)
    {
        // Keeps template entries as templates, including their category, when the collection is
        // item-copied.
        return item is ElementFormulaTemplate t ? new ElementFormulaTemplate(t, t.Category) : new ElementFormula(item);
    }

    public ElementFormulaCollection() : base(true) { }
}
