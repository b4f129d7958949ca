using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Mb;

/// <summary>
/// Implements formula 412 — spherical sector.
/// Given radius r and cap height H (or base radius r1 of the cap): volume V = 2/3 * pi * r^2 * H.
/// </summary>
[Serializable]
public class Formel412 : Formel
{
    public override int Nummer => 412;

    public override string DisplayName => "Kugelausschnitt";

    public DecimalMb H = new();
    public DecimalMb r = new();
    public DecimalMb r1 = new();

    public Formel412()
    {
    }

    public Formel412(Formel412 f) : base(f)
    {
        H = new(f.H);
        r = new(f.r);
        r1 = new(f.r1);
    }

    public override Formel Copy()
    {
        return new Formel412(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(1, "H", H);
        mb.SetValue(2, "r", r);
        mb.SetValue(3, "r₁", r1);
        AddMandatoryParam("r", r);
        AddMandatoryParam("H", H);
        AddRedundantParam("H", H, 0);
        AddRedundantParam("r₁", r1, 0);
    }

    private bool IsLocalValidr1()
    {
        if (!r1.IsSet || !r.IsSet)
        {
            return true;
        }
        return r1.AbsValue < r.AbsValue;
    }

    protected override bool IsValid()
    {
        return base.IsValid() && IsLocalValidr1();
    }

    public override void Validate(ValidationError ve)
    {
        base.Validate(ve);
        if (!IsLocalValidr1())
        {
            ve.AppendErrorMessage("r₁ muß kleiner als r sein!");
        }
    }

    /// <summary>
    /// Computes the spherical sector volume: V = 2/3 * pi * r^2 * h, where h is the cap height.
    /// If H is given directly, it is used; otherwise h is derived from r and r1.
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        decimal capHeight;
        if (H.IsSet)
        {
            // H is taken signed here, so a negative cap height gives a negative volume.
            capHeight = H.CValue;
        }
        else
        {
            // H unset and r₁ unset leaves no height to use, so zero is returned.
            if (!r1.IsSet)
            {
                return decimal.Zero;
            }
            // Cap height from the chord radius: h = r − √(r² − r₁²). Example: r = 5, r₁ = 3 gives
            // h = 1. Validation keeps r₁ < r, so the root stays real.
            capHeight = r.AbsValue - Sqrt(Exp(r.AbsValue, 2) - Exp(r1.AbsValue, 2));
        }
        return capHeight * 2M / 3M * Exp(r.AbsValue, 2) * FormulaVariable.A2063PI;
    }
}
