using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb;

/// <summary>
/// Implements formula 550 — circumference of an ellipse.
/// Given semi-axes a and b: U = pi * (a + b) * [1 + λ^2/4 + ...] with λ = (a-b)/(a+b).
/// Uses a series approximation.
/// </summary>
[Serializable]
public class Formel550 : Formel
{
    public override int Nummer => 550;

    public override string DisplayName => "Ellipse: Umfang";

    public DecimalMb a = new();
    public DecimalMb b = new();

    public Formel550()
    {
    }

    public Formel550(Formel550 f) : base(f)
    {
        a = new(f.a);
        b = new(f.b);
    }

    public override Formel Copy()
    {
        return new Formel550(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(2, "a", a);
        mb.SetValue(3, "b", b);
        AddMandatoryParam("a", a);
        AddMandatoryParam("b", b);
    }

    /// <summary>
    /// Computes the ellipse circumference: U = pi*(a+b) * [1 + λ^2/4 + λ^4/64 + λ^6/256 + λ^8/655]
    /// where λ = (a-b)/(a+b).
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        // a + b of zero makes this division fail.
        decimal d = (a.AbsValue - b.AbsValue) / (a.AbsValue + b.AbsValue);
        // Series terms λ²/4, λ⁴/64, λ⁶/256 and λ⁸/655; λ⁶ and λ⁸ are formed as products of lower
        // powers. Example: a = b gives λ = 0 and U = 2πa.
        d = 1M + (Exp(d, 2) / 4M + Exp(d, 4) / 64M + Exp(d, 3) * Exp(d, 3) / 256M + Exp(d, 4) * Exp(d, 4) / 655M);
        return (a.AbsValue + b.AbsValue) * FormulaVariable.A2063PI * d;
    }
}

/// <summary>
/// Implements formula 551 — lateral surface of a cylinder with an elliptical cross-section.
/// Given height H and semi-axes a, b: A = H * U where U is the ellipse circumference.
/// </summary>
[Serializable]
public class Formel551 : Formel550
{
    public override int Nummer => 551;

    public override string DisplayName => "Zylindermantel, Grundfläche Ellipse";

    public DecimalMb H = new();

    public Formel551()
    {
    }

    public Formel551(Formel551 f) : base(f)
    {
        H = new(f.H);
    }

    public override Formel Copy()
    {
        return new Formel551(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(1, "H", H);
        base.DoMb(mb);
        AddMandatoryParam("H", H);
    }

    /// <summary>
    /// Returns H times the ellipse circumference, i.e. the lateral surface of the cylinder.
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        // Signed H times the ellipse circumference.
        return H.CValue * base.Calculate();
    }
}
