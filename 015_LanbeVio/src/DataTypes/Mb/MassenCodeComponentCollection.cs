/*
 * Turns the components of each reference into formula variables, so that one formula can be
 * evaluated once over their totals and once per component position. InitComponentResults uses both
 * conversions to build an entry, which it stores under the key "Ergebnis" and which replaces any
 * earlier entry of that key.
 */
using System.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Mb;

public class MassenCodeComponentCollection : AvaCollection<MassenCodeComponent>
{
    public MassenCodeComponentCollection() : base(true)
    {
    }

    protected override AvaCollection<MassenCodeComponent> GetCollectionConstructor()
    {
        return new MassenCodeComponentCollection();
    }

    protected override MassenCodeComponent Copy(MassenCodeComponent item)
    {
        return new MassenCodeComponent(item);
    }

    public FormulaVariableCollection ToFormulaVariableCollection()
    {
        var cvars = new FormulaVariableCollection();
        foreach (var item in Dictionary)
        {
            // UpdateResult runs first, so each entry's Result is recomputed, in place, before it
            // becomes a variable.
            item.Value.UpdateResult();
            cvars.Add(new FormulaVariable(item.Key, item.Value.Result));
        }

        return cvars;
    }

    public FormulaVariableCollection ToComponentFormulaVariableCollection(int i)
    {
        var cvars = new FormulaVariableCollection();
        foreach (var item in Dictionary)
        {
            // An entry with i or fewer components gives no variable for position i, so the formula
            // sees only the entries that have a component there; for example, with i = 2 an entry
            // of two components is left out.
            if (item.Value.Components.Count > i)
            {
                cvars.Add(new FormulaVariable(item.Key, item.Value.Components[i].Value.StringToDecimalInternal()));
            }
        }

        return cvars;
    }

    public void InitComponentResults(string formula, AvaError ae)
    {
        var mcc = new MassenCodeComponent
        {
            Reference = "Ergebnis",
            Result = LogicMb.CalculateAnsatz("", formula, ToFormulaVariableCollection(), ae) ?? 0,
            Components = []
        };
        if (Dictionary.Count > 0)
        {
            // The number of component rows comes from the first entry only. Row i takes its name
            // and IfcGuid from that entry's i-th component and evaluates the formula over the i-th
            // components of all entries, and a null result counts as 0.
            for (int i = 0; i < Dictionary.First().Value.Components.Count; i++)
            {
                mcc.Components.Add(new ElementPropertyComponent
                {
                    Id = mcc.Components.Count,
                    Name = Dictionary.First().Value.Components[i].Name,
                    IfcGuid = Dictionary.First().Value.Components[i].IfcGuid,
                    Value = (LogicMb.CalculateAnsatz(Dictionary.First().Value.Components[i].Name, formula,
                        ToComponentFormulaVariableCollection(i), ae) ?? 0).DecimalToString(
                        Config.Output.NumberFormatParams
                            .DefaultMengenParams(), 3)
                });
            }
        }

        Dictionary[mcc.Reference] = mcc;
    }
}
