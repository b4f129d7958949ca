using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb;

/// <summary>
/// Implements formula 432 — parabolic barrel (Fass).
/// Given diameters D1 and D2 and height H: V = H * pi/15 * [2*D1^2 + D1*D2 + 0.75*D2^2].
/// </summary>
[Serializable]
public class Formel432 : Formel
{
    public override int Nummer => 432;

    public override string DisplayName => "Parabolisches Fass";

    public DecimalMb D1 = new();
    public DecimalMb D2 = new();
    public DecimalMb H = new();

    public Formel432()
    {
    }

    public Formel432(Formel432 f) : base(f)
    {
        D1 = new(f.D1);
        D2 = new(f.D2);
        H = new(f.H);
    }

    public override Formel Copy()
    {
        return new Formel432(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(1, "H", H);
        mb.SetValue(2, "D₁", D1);
        mb.SetValue(3, "D₂", D2);
        AddMandatoryParam("H", H);
        AddMandatoryParam("D₁", D1);
        AddMandatoryParam("D₂", D2);
    }

    /// <summary>
    /// Returns H * pi/15 * (2*D1^2 + D1*D2 + 0.75*D2^2).
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        // D₁ is weighted twice and D₂ by three quarters, so the two diameters are not
        // interchangeable. Example: H = 15, D₁ = D₂ = 2 gives π·(8 + 4 + 3) ≈ 47.12.
        return H.CValue / 15M * FormulaVariable.A2063PI * (2M * Exp(D1.AbsValue, 2) + D1.AbsValue * D2.AbsValue + 0.75M * Exp(D2.AbsValue, 2));
    }
}
