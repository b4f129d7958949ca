/*
 * Sums the straight-line distances between consecutive points of a path given as n coordinate
 * pairs. DoMb binds the coordinate arrays for n rows and registers every coordinate as mandatory.
 * Calculate returns zero when IsValid fails; otherwise it adds the segment lengths in input order.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Mb;

/// <summary>
/// Implements formula 520 — total length of connected line segments.
/// Given n points with x/y coordinates: sum of Euclidean distances between consecutive points.
/// </summary>
[Serializable]
public class Formel520 : Formel
{
    public override int Nummer => 520;

    public override string DisplayName => "Summe von Strecken";

    public IntMb n = new();
    public DecimalMb[] x = null!;
    public DecimalMb[] y = null!;

    public Formel520()
    {
    }

    public Formel520(Formel520 f) : base(f)
    {
        n = new(f.n);
        x = f.x != null ? [.. f.x.Select(xi => new DecimalMb(xi))] : [];
        y = f.y != null ? [.. f.y.Select(yi => new DecimalMb(yi))] : [];
    }

    public override Formel Copy()
    {
        return new Formel520(this);
    }

    public override void DoMb(IActionMbFormel mb)
    {
        mb.SetValue(1, "n", n);
        // The loop below indexes x and y up to n.Value − 1, so both arrays go through DoArray with
        // n first.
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
    }

    public override decimal Calculate()
    {
        if (!IsValid())
        {
            return decimal.Zero;
        }
        decimal d;
        d = decimal.Zero;
        // The path is open, so the last point is not joined back to the first, and a single point
        // gives zero; for (0,0), (3,4), (3,10) the result is 5 + 6 = 11.
        for (int i = 0; i < n.AbsValue - 1; i++)
        {
            d += Sqrt(Exp(x[i + 1].CValue - x[i].CValue, 2) + Exp(y[i + 1].CValue - y[i].CValue, 2));
        }
        return d;
    }
}
