/*
 * Collection of named calculation variables that starts with five preset constants, ignores
 * duplicate names, and can be flattened into a name-to-value dictionary.
 */
using LanbeVio.DataTypes;

namespace AVAKalkulation.Reporting.DataTypes;

public class CalcVariableCollection : AvaCollection<CalcVariable>
{
    public const decimal  A2063PI = 3.141592654M; 

    public CalcVariableCollection()
            : base(true)
    {
        Add(new CalcVariable("PI", A2063PI));
        Add(new CalcVariable("AG", 0.0174532925222222222222222222M));
        Add(new CalcVariable("NG", 0.01570796327M));
        Add(new CalcVariable("AR", 57.295779505601046646705075979M));
        Add(new CalcVariable("NR", 63.661977228445607385227862199M));
    }

    public Dictionary<string, decimal> ToDictionary()
    {
        return this.ToDictionary(x => x.Name, y=> y.Value);
    }

    /// <summary>
    /// Clears the new instance because the constructor has already seeded the preset constants, so
    /// the base can fill it without keeping those entries.
    /// </summary>
    protected override AvaCollection<CalcVariable> GetCollectionConstructor()
    {
        CalcVariableCollection c = new CalcVariableCollection();
        c.Clear();
        return c;
    }
    /// <summary>
    /// Null items and names already present are ignored silently, so the first value added under a
    /// name wins and later ones are dropped.
    /// </summary>
    public override sealed void Add(CalcVariable cvar)
    {
        if (cvar == null || Dictionary.ContainsKey(cvar.Name))
        {
            return;
        }
        base.Add(cvar);
    }

    protected override CalcVariable Copy(CalcVariable item)
    {
        return new CalcVariable
        {
            Name = item.Name, Value = item.Value
        };
    }
}
