/*
 * Computes a polar area from n radii r separated by one constant central angle Alpha, and a prism
 * variant scaled by H. DoMb runs the base visitor step, then collects Alpha, n and one radius per
 * line. Calculate adds the products of neighbouring radii, which are the doubled triangle areas
 * between them, and scales the sum by half the sine of Alpha.
 */
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics;
using System;
using System.Linq;

namespace LanbeVio.DataTypes.Mb
{
    [Serializable]
    public class Formel190 : Formel
    {
        public override int Nummer => 190;
        public override string DisplayName => "Fläche Polar mit konstantem Zentriwinkel";


        public WinkelMb Alpha = new WinkelMb();
        public IntMb n = new IntMb();
        public DecimalMb[] r;

        public Formel190() : base()
        {

        }

        public Formel190(Formel190 f) : base(f)
        {
            this.Alpha = new(f.Alpha);
            this.n = new(f.n);
            this.r = f.r != null ? f.r.Select(ri => new DecimalMb(ri)).ToArray() : Array.Empty<DecimalMb>();
        }

        public override Formel Copy()
        {
            return new Formel190(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            base.DoMb(mb);

            mb.SetValue(2, "𝛼", Alpha);
            mb.SetValue(3, nameof(n), n);

            // r is sized from n and read up to index n.Value − 1 in the loop, so the loop relies
            // on DoArray leaving at least that many entries.
            mb.DoArray(ref r, n);
            for (int i = 0; i < n.Value; i++)
            {
                mb.DoLine();
                mb.SetValue(2, nameof(r) + ConvertUtils.SubScriptStringFromNumber(i + 1), r[i]);
                AddMandatoryParam(nameof(r) + ConvertUtils.SubScriptStringFromNumber(i + 1), r[i]);
            }

            AddMandatoryParam("𝛼", Alpha);
            AddMandatoryParam(nameof(n), n);
        }

        public override decimal Calculate()
        {
            if (!IsValid()) return decimal.Zero;

            decimal erg;
            erg = 0;
            // n radii form n − 1 triangles. Example: r = 2, 3, 4 give 2 × 3 + 3 × 4 = 18, and with
            // Alpha = 90° the result is 18 / 2 = 9.
            for (int i = 0; i < n.AbsValue - 1; i++) erg += r[i].CValue * r[i + 1].CValue;

            return (Sin(Alpha.Radians) / 2) * erg;
        }
    }

    [Serializable]
    public class Formel191 : Formel190
    {
        public override int Nummer => 191;
        public override string DisplayName => "Prisma, Grundfläche polar";

        public DecimalMb H = new DecimalMb();

        public Formel191() : base()
        {

        }

        public Formel191(Formel191 f) : base(f)
        {
            this.H = new(f.H);
        }

        public override Formel Copy()
        {
            return new Formel191(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, nameof(H), H);

            base.DoMb(mb);

            AddMandatoryParam(nameof(H), H);
        }

        public override decimal Calculate()
        {
            if (!IsValid()) return decimal.Zero;

            return H.CValue * base.Calculate();
        }
    }
}
