using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb;

/// <summary>
/// Implements formula 530 — arc length of a circular arc.
/// Given central angle phi (or full circle) and radius r: l = r * phi_rad.
/// </summary>
[Serializable]
public class Formel530 : Formel
{
    public override int Nummer => 530;

    public override string DisplayName => "Kriesbogen: Bogenlänge";

    public WinkelMb Phi = new();
    public DecimalMb r = new();

    public Formel530()
    {
    }

    public Formel530(Formel530 f) : base(f)
    {
        Phi = new(f.Phi);
        r = new(f.r);
    }

    public override Formel Copy()
    {
        return new Formel530(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(2, "𝜑", Phi);
        mb.SetValue(3, "r", r);
        AddMandatoryParam("r", r);
    }

    /// <summary>
    /// Returns r*phi, where phi defaults to 2*pi (full circle) if not specified.
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        // An unset angle means a full circle.
        if (Phi.IsSet)
        {
            // r is signed here, unlike the subclasses that use |r|.
            return r.CValue * Phi.Radians;
        }
        return r.CValue * 2M * FormulaVariable.A2063PI;
    }
}


/// <summary>
/// Implements formula 531 — lateral surface over a circular arc.
/// Given height H and radius r: A = l * H where l = r * phi_rad.
/// </summary>
[Serializable]
public class Formel531 : Formel530
{
    public override int Nummer => 531;

    public override string DisplayName => "Kreisbogenmantel";

    public DecimalMb H = new();

    public Formel531()
    {
    }

    public Formel531(Formel531 f) : base(f)
    {
        H = new(f.H);
    }

    public override Formel Copy()
    {
        return new Formel531(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(1, "H", H);
        base.DoMb(mb);
        AddMandatoryParam("H", H);
    }

    /// <summary>
    /// Returns H times the arc length l = r*phi.
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        return H.CValue * base.Calculate();
    }
}

/// <summary>
/// Implements formula 532 — lateral surface of a cone segment.
/// Given arc angle phi, radius r, and height H: A = l/2 * sqrt(H^2 + r^2) where l = r*phi.
/// </summary>
[Serializable]
public class Formel532 : Formel530
{
    public override int Nummer => 532;

    public override string DisplayName => "Kegelmantel";

    public DecimalMb H = new();

    public Formel532()
    {
    }

    public Formel532(Formel532 f) : base(f)
    {
        H = new(f.H);
    }

    public override Formel Copy()
    {
        return new Formel532(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(1, "H", H);
        base.DoMb(mb);
        AddMandatoryParam("H", H);
    }

    /// <summary>
    /// Returns (arc_length / 2) * sqrt(H^2 + r^2).
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        // Half the arc length times the slant height √(H² + r²). Example: full circle, r = 3, H =
        // 4 gives π·3·5 ≈ 47.12.
        return base.Calculate() / 2M * Sqrt(Exp(H.CValue, 2) + Exp(r.AbsValue, 2));
    }
}


/// <summary>
/// Implements formula 533 — lateral surface of a truncated cone segment.
/// Given arc angle phi, radius r, second radius r2, and height H:
/// A = (r + r2) / 2 * phi_rad * sqrt(H^2 + (r - r2)^2)
/// </summary>
[Serializable]
public class Formel533 : Formel530
{
    public override int Nummer => 533;

    public override string DisplayName => "Kegelstumpfmantel";

    public DecimalMb H = new();
    public DecimalMb r2 = new();

    public Formel533()
    {
    }

    public Formel533(Formel533 f) : base(f)
    {
        H = new(f.H);
        r2 = new(f.r2);
    }

    public override Formel Copy()
    {
        return new Formel533(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(1, "H", H);
        mb.SetValue(4, "r₂", r2);
        base.DoMb(mb);
        AddMandatoryParam("H", H);
        AddMandatoryParam("r₂", r2);
    }

    /// <summary>
    /// Computes (r + r2) / 2 * phi * sqrt(H^2 + (r - r2)^2).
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
            angle = 6.283185308M;
        }
        // The mean radius times the angle gives the mid arc length, multiplied by the slant √(H² +
        // (r − r₂)²).
        return (r.AbsValue + r2.AbsValue) / 2M * angle * Sqrt(Exp(H.CValue, 2) + Exp(r.AbsValue - r2.AbsValue, 2));
    }
}

/// <summary>
/// Implements formula 536 — lateral surface of a cylindrical hoof (Zylinderhufmantel).
/// A = H * r * 2/(1+cos(a)) * [cos(a) * (pi - a) + sin(a)] where a = pi - phi/2.
/// </summary>
[Serializable]
public class Formel536 : Formel530
{
    public override int Nummer => 536;

    public override string DisplayName => "Zylinderhufmantel";

    public DecimalMb H = new();

    public Formel536()
    {
    }

    public Formel536(Formel536 f) : base(f)
    {
        H = new(f.H);
    }

    public override Formel Copy()
    {
        return new Formel536(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(1, "H", H);
        base.DoMb(mb);
        AddMandatoryParam("H", H);
    }

    /// <summary>
    /// Returns H * r * 2/(1+cos(a)) * [cos(a) * (pi - a) + sin(a)] with a = pi - phi/2,
    /// or H * r * pi if no angle is given.
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        if (Phi.IsSet)
        {
            // Example: φ = π gives a = π/2, cos a = 0, sin a = 1, so the result is 2·H·r.
            decimal angle = FormulaVariable.A2063PI - Phi.Radians / 2M;
            // Near φ = 0 the angle a approaches π and 1 + cos a approaches zero, so the division
            // grows unbounded.
            return H.CValue * r.AbsValue * 2M / (1M + Cos(angle)) * (Cos(angle) * (FormulaVariable.A2063PI - angle) + Sin(angle));
        }
        // Without an angle the result is half a cylinder mantle, H·r·π.
        return H.CValue * r.AbsValue * FormulaVariable.A2063PI;
    }
}
