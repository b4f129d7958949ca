/*
 * Computes a volume over a triangulated point set: n points with coordinates x, y and z, and m
 * triangles whose corners are 1-based point numbers in K1, K2 and K3. DoMb lays out one line per
 * point and one line per triangle, and registers every coordinate and corner as mandatory. For
 * each triangle, Calculate takes its determinant in the xy plane, multiplies it by the sum of the
 * triangle's corner z values, and divides the total over all triangles by 6.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Mb
{
    [Serializable]
    public class Formel136 : Formel
    {
        public override int Nummer => 136;
        public override string DisplayName => "Punkthaufen";

        /// <summary>
        /// m is the triangle count; n is the point count.
        /// </summary>
        public IntMb m = new IntMb();

        public IntMb n = new IntMb();

        /// <summary>
        /// 1-based corner point numbers, one entry per triangle; K1[i], K2[i] and K3[i] together
        /// form triangle i.
        /// </summary>
        public IntMb[]? K1;

        public IntMb[]? K2;

        public IntMb[]? K3;

        public DecimalMb[]? x;

        public DecimalMb[]? y;

        public DecimalMb[]? z;

        public Formel136()
        { }

        public Formel136(Formel136 f)
            : base(f)
        {
            // A null array in the source becomes an empty array in the copy.
            K1 = f.K1 != null ? f.K1.Select(k => new IntMb(k)).ToArray() : Array.Empty<IntMb>();
            K2 = f.K2 != null ? f.K2.Select(k => new IntMb(k)).ToArray() : Array.Empty<IntMb>();
            K3 = f.K3 != null ? f.K3.Select(k => new IntMb(k)).ToArray() : Array.Empty<IntMb>();
            m = new IntMb(f.m);
            n = new IntMb(f.n);
            x = f.x != null ? f.x.Select(xi => new DecimalMb(xi)).ToArray() : Array.Empty<DecimalMb>();
            y = f.y != null ? f.y.Select(yi => new DecimalMb(yi)).ToArray() : Array.Empty<DecimalMb>();
            z = f.z != null ? f.z.Select(zi => new DecimalMb(zi)).ToArray() : Array.Empty<DecimalMb>();
        }

        public override Formel Copy() => new Formel136(this);

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(2, "n", n);
            mb.SetValue(3, "m", m);

            // Arrays are passed by ref with their counts, so DoArray may replace them; the loops
            // below index them up to those counts.
            mb.DoArray(ref x, n);
            mb.DoArray(ref y, n);
            mb.DoArray(ref z, n);
            mb.DoArray(ref K1, m);
            mb.DoArray(ref K2, m);
            mb.DoArray(ref K3, m);

            for (int i = 0; i < n.Value; i++)
            {
                mb.DoLine();
                string subscript = ConvertUtils.SubScriptStringFromNumber(i + 1);
                mb.SetValue(2, $"x{subscript}", x[i]);
                mb.SetValue(3, $"y{subscript}", y[i]);
                mb.SetValue(4, $"z{subscript}", z[i]);
                AddMandatoryParam($"x{subscript}", x[i]);
                AddMandatoryParam($"y{subscript}", y[i]);
                AddMandatoryParam($"z{subscript}", z[i]);
            }
            for (int i = 0; i < m.Value; i++)
            {
                mb.DoLine();
                string subscript = ConvertUtils.SubScriptStringFromNumber(i + 1);
                mb.SetValue(2, $"K1{subscript}", K1[i]);
                mb.SetValue(3, $"K2{subscript}", K2[i]);
                mb.SetValue(4, $"K3{subscript}", K3[i]);
                AddMandatoryParam($"K1{subscript}", K1[i]);
                AddMandatoryParam($"K2{subscript}", K2[i]);
                AddMandatoryParam($"K3{subscript}", K3[i]);
            }
        }

        /// <summary>
        /// A missing array, an empty coordinate array or a triangle array shorter than m makes the
        /// whole result zero.
        /// </summary>
        public override decimal Calculate()
        {
            if (!IsValid())
                return decimal.Zero;
            if (x == null || y == null || z == null || K1 == null || K2 == null || K3 == null)
                return decimal.Zero;
            if (x.Length < 1 || y.Length < 1 || z.Length < 1 )
                return decimal.Zero;
            if (K1.Length < m.AbsValue || K2.Length < m.AbsValue || K3.Length < m.AbsValue)
                return decimal.Zero;

            decimal fi = decimal.Zero;

            for (int i = 0; i < m.AbsValue; i++)
            {
                // Converts 1-based point numbers to array indices. A single corner outside the
                // arrays makes the whole result zero instead of skipping that triangle.
                int vi1 = K1[i].CValue - 1;
                int vi2 = K2[i].CValue - 1;
                int vi3 = K3[i].CValue - 1;
                // Ensure indices are within bounds
                if (vi1 < 0 || vi1 >= x.Length || vi2 < 0 || vi2 >= x.Length || vi3 < 0 || vi3 >= x.Length)
                {
                    return decimal.Zero;
                }
                if (vi1 >= y.Length || vi2 >= y.Length || vi3 >= y.Length)
                {
                    return decimal.Zero;
                }

                if (vi1 >= z.Length || vi2 >= z.Length || vi3 >= z.Length)
                {
                    return decimal.Zero;
                }

                // Example: corners (0,0), (0,1), (1,0) with z = 1 each give f = 1 · 3 = 3, and 3 /
                // 6 = 0.5. Listing the corners the other way round flips the sign of f. Every
                // coordinate enters as AbsValue.
                decimal f = x[vi1].AbsValue * (y[vi3].AbsValue - y[vi2].AbsValue);
                f += x[vi2].AbsValue * (y[vi1].AbsValue - y[vi3].AbsValue);
                f += x[vi3].AbsValue * (y[vi2].AbsValue - y[vi1].AbsValue);
                f *= z[vi1].AbsValue + z[vi2].AbsValue + z[vi3].AbsValue;
                fi += f;
            }
            return fi / 6;
        }
    }
}
