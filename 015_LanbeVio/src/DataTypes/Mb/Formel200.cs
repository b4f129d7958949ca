/*
 * Computes a polar area where each pair of neighbouring radii has its own central angle, plus a
 * prism variant scaled by H. With n radii, DoMb holds the first n − 1 in r, pairs each with an
 * angle in Alpha, and keeps the last radius apart in rn. Calculate adds the doubled triangle areas
 * r[i] · r[i+1] · sin Alpha[i] and closes with the triangle from r[n − 2] to rn.
 */
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics;
using System;
using System.Linq;

namespace LanbeVio.DataTypes.Mb
{
    [Serializable]
    public class Formel200 : Formel
    {
        public override int Nummer => 200;
        public override string DisplayName => "Fläche polar mit variablem Zentriwinkel";

        public IntMb n = new IntMb();
        public WinkelMb[] Alpha;
        public DecimalMb[] r;
        public DecimalMb rn = new DecimalMb();

        public Formel200() : base()
        {
            // Both arrays start empty, so the copy constructor, which projects Alpha without a
            // null check, has an array to read from for instances built this way.
            Alpha = Array.Empty<WinkelMb>();
            r = Array.Empty<DecimalMb>();
        }

        public Formel200(Formel200 f) : base(f)
        {
            this.Alpha = f.Alpha.Select(ai => new WinkelMb(ai)).ToArray();
            this.n = new(f.n);
            this.r = f.r != null ? f.r.Select(ri => new DecimalMb(ri)).ToArray() : Array.Empty<DecimalMb>();
            this.rn = new(f.rn);
        }

        public override Formel Copy()
        {
            return new Formel200(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            base.DoMb(mb);

            mb.SetValue(3, nameof(n), n);
            AddMandatoryParam(nameof(n), n);

            // abn holds n − 1, the length of both r and Alpha. For n = 3 the lines show r₁/𝛼₁ and
            // r₂/𝛼₂, and then rₙ.
            IntMb abn = new IntMb() { Value = n.AbsValue - 1 };   // so ist es übersichtlicher
            mb.DoArray(ref r, abn);
            mb.DoArray(ref Alpha, abn);
            for (int i = 0; i < abn.AbsValue; i++)
            {
                string idx = ConvertUtils.SubScriptStringFromNumber(i + 1);
                mb.DoLine();
                mb.SetValue(2, nameof(r) + idx, r[i]);
                mb.SetValue(3, "𝛼" + idx, Alpha[i]);
                AddMandatoryParam(nameof(r) + idx, r[i]);
                AddMandatoryParam("𝛼" + idx, Alpha[i]);
            }

            mb.DoLine();
            mb.SetValue(2, "rₙ", rn);
            AddMandatoryParam("rₙ", rn);
        }

        public override decimal Calculate()
        {
            if (!IsValid()) return decimal.Zero;

            decimal erg;
            erg = decimal.Zero;
            for (int i = 0; i < n.AbsValue - 2; i++) erg += r[i].CValue * r[i + 1].CValue * Sin(Alpha[i].Radians);
            // The last triangle uses rn in place of r[n − 1]. Example for n = 3: r = 2, 3, rn = 4
            // and both angles at 90° give (2 × 3 + 3 × 4) / 2 = 9.
            erg += r[n.AbsValue - 2].CValue * rn.CValue * Sin(Alpha[n.AbsValue - 2].Radians);
            return erg / 2;
        }
    }

    [Serializable]
    public class Formel201 : Formel200
    {
        public override int Nummer => 201;
        public override string DisplayName => "Prisma, Grundfläche polar";

        public DecimalMb H = new DecimalMb();

        public Formel201() : base()
        {

        }

        public Formel201(Formel201 f) : base(f)
        {
            this.H = new(f.H);
        }

        public override Formel Copy()
        {
            return new Formel201(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, nameof(H), H);
            
            base.DoMb(mb);
        }

        public override decimal Calculate()
        {
            if (!IsValid()) return decimal.Zero;
            
            return base.Calculate() * H.AbsValue;
        }
    }
}
