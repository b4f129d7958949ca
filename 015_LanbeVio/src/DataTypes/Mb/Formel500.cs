using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb;

/// <summary>
/// Implements formula 500 — circumference (perimeter) of a rectangle.
/// Given side lengths a and b: U = 2*(a+b).
/// </summary>
[Serializable]
public class Formel500 : Formel
{
    public override int Nummer => 500;

    public override string DisplayName => "Rechteck: Umfang";

    public DecimalMb a = new();
    public DecimalMb b = new();

    public Formel500()
    {
    }

    public Formel500(Formel500 f) : base(f)
    {
        a = new(f.a);
        b = new(f.b);
    }

    public override Formel Copy()
    {
        return new Formel500(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(2, "a", a);
        mb.SetValue(3, "b", b);
        AddMandatoryParam("a", a);
        AddMandatoryParam("b", b);
    }

    /// <summary>
    /// Returns 2 * (a + b).
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        // Sides are taken as magnitudes, so a negative input still adds. Example: a = 3, b = 4
        // gives 14.
        return 2M * (a.AbsValue + b.AbsValue);
    }
}

/// <summary>
/// Implements formula 501 — lateral surface of a prism.
/// Given a rectangular base (sides a and b) and height H: A = H * 2*(a+b).
/// </summary>
[Serializable]
public class Formel501 : Formel500
{
    public override int Nummer => 501;

    public override string DisplayName => "Prismenmantel";

    public DecimalMb H = new();

    public Formel501()
    {
    }

    public Formel501(Formel501 f) : base(f)
    {
        H = new(f.H);
    }

    public override Formel Copy()
    {
        return new Formel501(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        // H is registered before the base parameters so it is listed first.
        mb.SetValue(1, "H", H);
        base.DoMb(mb);
        AddMandatoryParam("H", H);
    }

    /// <summary>
    /// Returns H * 2*(a+b), the lateral surface of the prism.
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        // base.Calculate repeats the validity check and returns the rectangle perimeter; H keeps
        // its sign.
        return H.CValue * base.Calculate();
    }
}


/// <summary>
/// Implements formula 502 — perimeter of a trapezoid.
/// Given parallel sides a and c and height h:
/// U = a + c + 2*sqrt(h^2 + ((a-c)/2)^2)
/// </summary>
[Serializable]
public class Formel502 : Formel
{
    public override int Nummer => 502;

    public override string DisplayName => "Trapez: Umfang";

    public DecimalMb a = new();
    public DecimalMb c = new();
    public DecimalMb h = new();

    public Formel502()
    {
    }

    public Formel502(Formel502 f) : base(f)
    {
        a = new(f.a);
        c = new(f.c);
        h = new(f.h);
    }

    public override Formel Copy()
    {
        return new Formel502(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(2, "a", a);
        mb.SetValue(3, "c", c);
        mb.SetValue(4, "h", h);
        AddMandatoryParam("a", a);
        AddMandatoryParam("c", c);
        AddMandatoryParam("h", h);
    }

    /// <summary>
    /// Computes the trapezoid perimeter: U = a + c + 2*sqrt(h^2 + ((a-c)/2)^2)
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        // The slanted sides use half the difference of the parallel sides, assuming a symmetric
        // trapezoid. Example: a = 6, c = 2, h = 3 gives 6 + 2 + 2·√13 ≈ 15.21.
        return a.AbsValue + c.AbsValue + 2M * Sqrt(Exp(h.AbsValue, 2) + Exp((a.AbsValue - c.AbsValue) / 2M, 2));
    }
}

/// <summary>
/// Implements formula 503 — lateral surface of a prism with trapezoid base.
/// A = H * (a + c + 2*sqrt(h^2 + ((a-c)/2)^2))
/// </summary>
[Serializable]
public class Formel503 : Formel502
{
    public override int Nummer => 503;

    public override string DisplayName => "Prismenmantel";

    public DecimalMb H = new();

    public Formel503()
    {
    }

    public Formel503(Formel503 f) : base(f)
    {
        H = new(f.H);
    }

    public override Formel Copy()
    {
        return new Formel503(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(1, "H", H);
        base.DoMb(mb);
        AddMandatoryParam("H", H);
    }

    /// <summary>
    /// Computes H times the trapezoid perimeter, i.e. the lateral surface of the prism.
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        // Multiplies the signed H by the perimeter of the base class.
        return H.CValue * base.Calculate();
    }
}
