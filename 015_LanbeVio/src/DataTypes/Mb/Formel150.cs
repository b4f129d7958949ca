/*
 * Computes an area by the rectangle rule, a times the sum of the strip widths b, and a prism
 * volume that scales that area by H. DoMb feeds a, n and one b per line to the IActionMbFormel
 * visitor and registers each as a mandatory parameter, and Calculate reads the same fields back.
 * Formel151 reuses the whole base flow and only wraps it with H.
 */
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics;
using System;
using System.Linq;

namespace LanbeVio.DataTypes.Mb
{
    [Serializable]
    public class Formel150 : Formel
    {
        public override int Nummer => 150;
        public override string DisplayName => "Fläche nach Rechteckregel";

        public DecimalMb a = new DecimalMb();
        public IntMb n = new IntMb();
        public DecimalMb[] b;

        public Formel150() : base()
        {

        }

        public Formel150(Formel150 f) : base(f)
        {
            this.a = new(f.a);
            // A null source array becomes an empty array, and each element is rebuilt as a new
            // DecimalMb, so the copy's array is separate from f's.
            this.b = f.b != null ? f.b.Select(bi => new DecimalMb(bi)).ToArray() : Array.Empty<DecimalMb>();
            this.n = new(f.n);
        }

        public override Formel Copy()
        {
            return new Formel150(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(2, nameof(a), a);
            mb.SetValue(3, nameof(n), n);

            // DoArray takes b by reference together with n. The loop below indexes b[0] to
            // b[n.Value - 1], so it relies on b holding at least that many entries afterwards.
            mb.DoArray(ref b, n);
            for (int i = 0; i < n.Value; i++)
            {
                mb.DoLine();
                mb.SetValue(2, nameof(b) + ConvertUtils.SubScriptStringFromNumber(i + 1), b[i]);
                AddMandatoryParam(nameof(b) + ConvertUtils.SubScriptStringFromNumber(i + 1), b[i]);
            }

            AddMandatoryParam(nameof(a), a);
            AddMandatoryParam(nameof(n), n);
        }

        public override decimal Calculate()
        {
            if (!IsValid()) return decimal.Zero;

            decimal erg = 0;
            // Example: a = 2, n = 3 and b = 1, 2, 3 give erg = 6 and a result of 12.
            for (int i = 0; i < n.AbsValue; i++) erg += b[i].CValue;

            return a.CValue * erg;
        }
    }

    [Serializable]
    public class Formel151 : Formel150
    {
        public override int Nummer => 151;
        public override string DisplayName => "Prisma, Grundfläche nach Rechteckregel";

        public DecimalMb H = new DecimalMb();

        public Formel151() : base()
        {

        }

        public Formel151(Formel151 f) : base(f)
        {
            this.H = new(f.H);
        }

        public override Formel Copy()
        {
            return new Formel151(this);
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
