using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb;

/// <summary>
/// Implements formula 511 — lateral surface of a prism with a polygonal base.
/// Given base edge lengths (a1 through a4, optional) and height H:
/// A = H * (a1 + a2 + a3 + a4).
/// </summary>
[Serializable]
public class Formel511 : Formel
{
    public override int Nummer => 511;

    public override string DisplayName => "Allgemeiner Prismenmantel";

    public DecimalMb a1 = new();
    public DecimalMb a2 = new();
    public DecimalMb a3 = new();
    public DecimalMb a4 = new();
    public DecimalMb H = new();

    public Formel511()
    {
    }

    public Formel511(Formel511 f) : base(f)
    {
        a1 = new(f.a1);
        a2 = new(f.a2);
        a3 = new(f.a3);
        a4 = new(f.a4);
        H = new(f.H);
    }

    public override Formel Copy()
    {
        return new Formel511(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(1, "H", H);
        mb.SetValue(2, "a₁", a1);
        mb.SetValue(3, "a₂", a2);
        mb.SetValue(4, "a₃", a3);
        mb.SetValue(5, "a₄", a4);
        AddMandatoryParam("H", H);
        // Only H and a₁ are mandatory; a₂ to a₄ are added only when set.
        AddMandatoryParam("a₁", a1);
    }

    /// <summary>
    /// Computes H times the sum of all provided edge lengths.
    /// </summary>
    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        decimal d = a1.AbsValue;
        if (a2.IsSet)
        {
            d += a2.AbsValue;
        }
        if (a3.IsSet)
        {
            d += a3.AbsValue;
        }
        if (a4.IsSet)
        {
            d += a4.AbsValue;
        }
        // H keeps its sign, so a negative height gives a negative surface. Example: H = 2, edges
        // 1, 2, 3 give 12.
        return H.CValue * d;
    }
}
