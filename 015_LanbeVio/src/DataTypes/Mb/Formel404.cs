using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Mb;

/// <summary>
/// Implements formula 404 — rotational body of an irregular n-gon.
/// Parameters include the number of points, x/y coordinates, axis position, and angle.
/// </summary>
[Serializable]
public class Formel404 : Formel
{
    public override int Nummer => 404;

    public override string DisplayName => "Rotationskörper: unregelmäßiges n-Eck";

    public IntMb n = new();
    public DecimalMb[] x = null!;
    public DecimalMb[] y = null!;
    public WinkelMb Phi = new();
    public DecimalMb xa = new();
    public DecimalMb ya = new();

    public Formel404()
    {
    }

    public Formel404(Formel404 f) : base(f)
    {
        n = new(f.n);
        Phi = new(f.Phi);
        // Arrays are copied element by element so the copy shares no DecimalMb with the source; a
        // missing array becomes empty.
        x = f.x != null ? [.. f.x.Select(xi => new DecimalMb(xi))] : [];
        xa = new(f.xa);
        y = f.y != null ? [.. f.y.Select(yi => new DecimalMb(yi))] : [];
        ya = new(f.ya);
    }

    public override Formel Copy()
    {
        return new Formel404(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(1, "n", n);
        mb.SetValue(2, "xₐ", xa);
        mb.SetValue(3, "yₐ", ya);
        mb.SetValue(5, "𝜑", Phi);
        // Arrays are resized to n before the loop indexes x[a] and y[a].
        mb.DoArray(ref x, n);
        mb.DoArray(ref y, n);
        for (int a = 0; a < n.Value; a++)
        {
            mb.DoLine();
            mb.SetValue(2, "x" + ConvertUtils.SubScriptStringFromNumber(a + 1), x[a]);
            mb.SetValue(3, "y" + ConvertUtils.SubScriptStringFromNumber(a + 1), y[a]);
            AddMandatoryParam("x" + ConvertUtils.SubScriptStringFromNumber(a + 1), x[a]);
            AddMandatoryParam("y" + ConvertUtils.SubScriptStringFromNumber(a + 1), y[a]);
        }
        AddMandatoryParam("n", n);
        AddMandatoryParam("xₐ", xa);
        AddRedundantParam("xₐ", xa, 0);
        AddRedundantParam("yₐ", ya, 0);
    }

    /// <summary>
    /// Computes the volume of an irregular n-gon rotation body using coordinate geometry.
    /// The polygon area and the distance of its centroid from the axis are combined via Pappus's theorem.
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
            // Without an angle a full revolution of 2π is used.
            angle = 6.283185308M;
        }
        decimal d = decimal.Zero;
        // The shoelace sum over consecutive vertices gives twice the signed polygon area; its sign
        // follows the vertex order, so a counter-clockwise polygon yields a negative area.
        for (int i = 0; i < n.AbsValue - 1; i++)
        {
            d += (x[i + 1].CValue - x[i].CValue) * (y[i].CValue + y[i + 1].CValue);
        }
        // Closing edge from the last vertex back to the first; without it the polygon is left open
        // and the area is wrong.
        d += (x[0].CValue - x[n.AbsValue - 1].CValue) * (y[n.AbsValue - 1].CValue + y[0].CValue);
        d /= 2M;
        decimal d2 = decimal.Zero;
        if (xa.IsSet)
        {
            // With the axis given as x = xₐ, this sum yields the centroid's x coordinate, so d2
            // becomes its distance from the axis.
            for (int i = 0; i < n.AbsValue - 1; i++)
            {
                d2 += (Exp(x[i].CValue, 2) + x[i].CValue * x[i + 1].CValue + Exp(x[i + 1].CValue, 2)) * (y[i].CValue - y[i + 1].CValue);
            }
            d2 += (Exp(x[n.AbsValue - 1].CValue, 2) + x[n.AbsValue - 1].CValue * x[0].CValue + Exp(x[0].CValue, 2)) * (y[n.AbsValue - 1].CValue - y[0].CValue);
            // Division by 6·area fails when all points are collinear and the area is zero.
            d2 = xa.CValue - d2 / (6M * d);
        }
        else
        {
            // Neither axis position is set, so no distance can be formed and zero is returned.
            if (!ya.IsSet)
            {
                return decimal.Zero;
            }
            for (int i = 0; i < n.AbsValue - 1; i++)
            {
                d2 += (Exp(y[i].CValue, 2) + y[i].CValue * y[i + 1].CValue + Exp(y[i + 1].CValue, 2)) * (x[i + 1].CValue - x[i].CValue);
            }
            d2 += (Exp(y[n.AbsValue - 1].CValue, 2) + y[n.AbsValue - 1].CValue * y[0].CValue + Exp(y[0].CValue, 2)) * (x[0].CValue - x[n.AbsValue - 1].CValue);
            d2 = ya.CValue - d2 / (6M * d);
        }
        // Area and distance are made absolute, so the vertex order does not change the volume.
        return Math.Abs(d) * Math.Abs(d2) * angle;
    }
}
