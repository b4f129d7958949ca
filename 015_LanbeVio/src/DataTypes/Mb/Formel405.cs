using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Mb;

/// <summary>
/// Implements formula 405 — rotational body of a circular ring.
/// Parameters include ring radius (tube), orbital radius, and angle.
/// </summary>
[Serializable]
public class Formel405 : Formel
{
    public override int Nummer => 405;

    public override string DisplayName => "Rotationskörper: Kreisförmiger Ring";

    public WinkelMb Phi = new();
    public DecimalMb r = new();
    public DecimalMb rm = new();

    public Formel405()
    {
    }

    public Formel405(Formel405 f) : base(f)
    {
        Phi = new(f.Phi);
        r = new(f.r);
        rm = new(f.rm);
    }

    public override Formel Copy()
    {
        return new Formel405(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        // Only rₘ and r are mandatory; the angle is optional.
        mb.SetValue(1, "rₘ", rm);
        mb.SetValue(2, "r", r);
        mb.SetValue(5, "𝜑", Phi);
        AddMandatoryParam("rₘ", rm);
        AddMandatoryParam("r", r);
    }

    /// <summary>
    /// Computes the volume of a ring (torus segment) via Pappus's theorem.
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        decimal angle;
        if (Phi.IsSet)
        {
            angle = Phi.Radians;
        }
        else
        {
            // Without an angle the ring is a full torus, 2π.
            angle = 6.283185308M;
        }
        // Pappus: tube area π·r² swept along the arc rₘ·φ. Example: rₘ = 2, r = 1, full turn gives
        // 2·1·2π·π ≈ 39.48.
        return rm.AbsValue * Exp(r.AbsValue, 2) * angle * FormulaVariable.A2063PI;
    }
}


/// <summary>
/// Implements formula 411 — sphere.
/// Given radius r: volume is V = 4/3 * pi * r^3.
/// </summary>
[Serializable]
public class Formel411 : Formel
{
    public override int Nummer => 411;

    public override string DisplayName => "Kugel";

    public DecimalMb r = new();

    public Formel411()
    {
    }

    public Formel411(Formel411 f) : base(f)
    {
        r = new(f.r);
    }

    public override Formel Copy()
    {
        return new Formel411(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(2, "r", r);
        AddMandatoryParam("r", r);
    }

    /// <summary>
    /// Returns 4/3 * pi * r^3.
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        // Example: r = 1 gives 4/3·π ≈ 4.18879.
        return Exp(r.AbsValue, 3) * 4M / 3M * FormulaVariable.A2063PI;
    }
}
