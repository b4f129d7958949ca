using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb;

/// <summary>
/// Implements formula 421 — ellipsoid.
/// Given semi-axes a, b, c: volume V = 4/3 * pi * a * b * c.
/// </summary>
[Serializable]
public class Formel421 : Formel
{
    public override int Nummer => 421;

    public override string DisplayName => "Ellipsoid";

    public DecimalMb a = new();
    public DecimalMb b = new();
    public DecimalMb c = new();

    public Formel421()
    {
    }

    public Formel421(Formel421 f) : base(f)
    {
        a = new(f.a);
        b = new(f.b);
        c = new(f.c);
    }

    public override Formel Copy()
    {
        return new Formel421(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(2, "a", a);
        mb.SetValue(3, "b", b);
        mb.SetValue(4, "c", c);
        AddMandatoryParam("a", a);
        AddMandatoryParam("b", b);
        AddMandatoryParam("c", c);
    }

    /// <summary>
    /// Returns 4/3 * pi * a * b * c.
    /// </summary>
    public override decimal Calculate()
    {
        // Invalid input yields zero rather than an error.
        if (!IsValid())
        {
            return decimal.Zero;
        }
        // The factor 4/3 is written as a decimal literal; signed semi-axes make a negative a, b or
        // c flip the sign.
        return 1.3333333333333333333333333333M * a.CValue * b.CValue * c.CValue * FormulaVariable.A2063PI;
    }
}
