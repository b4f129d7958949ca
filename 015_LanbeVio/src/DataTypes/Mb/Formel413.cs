/*
 * Computes the volume of a spherical layer, using the height H when it is set and otherwise
 * deriving it from the sphere radius r and the cut radii r₁ and r₂. DoMb binds the fields to input
 * positions and registers them as mandatory or redundant parameters. IsValid and Validate share
 * two checks: each cut radius, when set together with r, must be smaller than r. Calculate returns
 * zero when IsValid fails.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Mb;

/// <summary>
/// Implements formula 413 — spherical zone (layer).
/// Given sphere radius r, cut radii r1 and r2 (or layer height H):
/// V = pi * H/6 * (3r1^2 + 3r2^2 + H^2).
/// </summary>
[Serializable]
public class Formel413 : Formel
{
    public override int Nummer => 413;

    public override string DisplayName => "Kugelschicht";

    public DecimalMb H = new();
    public DecimalMb r = new();
    public DecimalMb r1 = new();
    public DecimalMb r2 = new();

    public Formel413()
    {
    }

    public Formel413(Formel413 f) : base(f)
    {
        H = new(f.H);
        r = new(f.r);
        r1 = new(f.r1);
        r2 = new(f.r2);
    }

    public override Formel Copy()
    {
        return new Formel413(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(1, "H", H);
        mb.SetValue(2, "r", r);
        mb.SetValue(3, "r₁", r1);
        mb.SetValue(4, "r₂", r2);
        AddMandatoryParam("H", H);
        // H and r are registered in the same redundant group 0.
        AddRedundantParam("H", H, 0);
        AddRedundantParam("r", r, 0);
        AddMandatoryParam("r₁", r1);
        AddMandatoryParam("r₂", r2);
    }

    private bool IsLocalValidr1()
    {
        if (!r.IsSet || !r1.IsSet)
        {
            return true;
        }
        return r1.AbsValue < r.AbsValue;
    }

    private bool IsLocalValidr2()
    {
        if (!r.IsSet || !r2.IsSet)
        {
            return true;
        }
        return r2.AbsValue < r.AbsValue;
    }

    protected override bool IsValid()
    {
        return base.IsValid() && IsLocalValidr1() && IsLocalValidr2();
    }

    public override void Validate(ValidationError ve)
    {
        base.Validate(ve);
        if (!IsLocalValidr1())
        {
            ve.AppendErrorMessage("r₁ muß kleiner als r sein!");
        }
        if (!IsLocalValidr2())
        {
            ve.AppendErrorMessage("r₂ muß kleiner als r sein!");
        }
    }

    /// <summary>
    /// Computes the spherical zone volume: V = pi * h/6 * (3r1^2 + 3r2^2 + h^2),
    /// where h = sqrt(r^2 - r1^2) + sqrt(r^2 - r2^2) if H is not given.
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        decimal height;
        if (H.IsSet)
        {
            height = H.CValue;
        }
        else
        {
            // This is (r² − r₁²)(r² − r₂²) multiplied out, so its root is the product of the
            // distances from the sphere centre to the two cut planes.
            height = Exp(r.AbsValue, 4) + Exp(r1.AbsValue, 2) * Exp(r2.AbsValue, 2) - Exp(r.AbsValue, 2) * Exp(r1.AbsValue, 2) - Exp(r.AbsValue, 2) * Exp(r2.AbsValue, 2);
            height = Sqrt(height);
            // The square of the sum of those distances is (r² − r₁²) + (r² − r₂²) + 2·root, so the
            // next root gives that sum, with the cuts on opposite sides of the centre; for r = 5,
            // r₁ = 3, r₂ = 4 the root is 12, this value is 49 and the height is 7 = 4 + 3.
            height = 2M * Exp(r.AbsValue, 2) - Exp(r1.AbsValue, 2) - Exp(r2.AbsValue, 2) + 2M * height;
            height = Sqrt(height);
        }
        return height / 6M * FormulaVariable.A2063PI * (3M * Exp(r1.AbsValue, 2) + 3M * Exp(r2.AbsValue, 2) + Exp(height, 2));
    }
}
