using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb;

/// <summary>
/// Implements formula 431 — paraboloid of revolution.
/// Given height H and base radius r: volume V = pi/2 * r^2 * H.
/// </summary>
[Serializable]
public class Formel431 : Formel
{
    public override int Nummer => 431;

    public override string DisplayName => "Paraboloid";

    public DecimalMb H = new();
    public DecimalMb r = new();

    public Formel431()
    {
    }

    public Formel431(Formel431 f) : base(f)
    {
        H = new(f.H);
        r = new(f.r);
    }

    public override Formel Copy()
    {
        return new Formel431(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(1, "H", H);
        mb.SetValue(2, "r", r);
        AddMandatoryParam("H", H);
        AddMandatoryParam("r", r);
    }

    /// <summary>
    /// Returns H * pi/2 * r^2.
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        // H is signed while r is squared as a magnitude. Example: H = 2, r = 1 gives π ≈ 3.1416.
        return H.CValue / 2M * Exp(r.AbsValue, 2) * FormulaVariable.A2063PI;
    }
}
