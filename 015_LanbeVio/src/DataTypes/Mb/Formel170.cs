/*
 * Computes an area by the trapezoid rule with variable spacing, where n ordinates b are separated
 * by n − 1 distances a, plus a prism variant scaled by H. DoMb first runs the base visitor step,
 * then builds b with n entries and a with one fewer. Each line pairs b[i] with a[i], and the last
 * ordinate goes on its own line as bₙ. Calculate sums each interval's distance times its two
 * bounding ordinates and halves the total.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics;
using System;
using System.Linq;

namespace LanbeVio.DataTypes.Mb
{
    [Serializable]
    public class Formel170 : Formel
    {
        public override int Nummer => 170;
        public override string DisplayName => "Fläche nach Trapezregel mit variablen Abständen";

        public DecimalMb bn = new DecimalMb();
        public IntMb n = new IntMb();
        public DecimalMb[] a;
        public DecimalMb[] b;

        public Formel170() : base()
        {

        }

        public Formel170(Formel170 f) : base(f)
        {
            this.a = f.a != null ? f.a.Select(ai => new DecimalMb(ai)).ToArray() : Array.Empty<DecimalMb>();
            this.b = f.b != null ? f.b.Select(bi => new DecimalMb(bi)).ToArray() : Array.Empty<DecimalMb>();
            this.bn = new(f.bn);
            this.n = new(f.n);
        }

        public override Formel Copy()
        {
            return new Formel170(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            base.DoMb(mb);

            mb.SetValue(3, nameof(n), n);

            // With n unset or below 2 there are no intervals, so only n is registered as mandatory
            // and the arrays are left untouched.
            if (!n.IsSet || n.AbsValue < 2)
            {
                AddMandatoryParam(nameof(n), n);
                return;
            }

            // ab holds n − 1, the number of intervals and the length of a. For n = 3, b gets 3
            // entries and a gets 2; the loop shows b₁/a₁ and b₂/a₂, and b[2] is then shown as bₙ.
            IntMb ab = new IntMb() { Value = n.AbsValue - 1 };   // so ist es übersichtlicher
            mb.DoArray(ref b, n);
            mb.DoArray(ref a, ab);
            for (int i = 0; i < ab.AbsValue; i++)
            {
                string idx = ConvertUtils.SubScriptStringFromNumber(i + 1);
                mb.DoLine();
                mb.SetValue(2, nameof(b) + idx, b[i]);
                mb.SetValue(3, nameof(a) + idx, a[i]);
                AddMandatoryParam(nameof(b) + idx, b[i]);
                AddMandatoryParam(nameof(a) + idx, a[i]);
            }

            mb.DoLine();
            mb.SetValue(2, "bₙ", b[ab.AbsValue]);
            AddMandatoryParam("bₙ", b[ab.AbsValue]);
            AddMandatoryParam(nameof(n), n);
        }

        bool IsLocalValidn()
        {
            // An unset n passes here, unlike in the constant-spacing trapezoid formula; it only
            // fails once it is set below 2.
            if (!n.IsSet) return true;
            return n.AbsValue >= 2;
        }

        protected override bool IsValid()
        {
            return base.IsValid() && IsLocalValidn();
        }

        public override void Validate(ValidationError ve)
        {
            base.Validate(ve);

            if (!IsLocalValidn()) ve.AppendErrorMessage("n muß größer 1 sein!");
        }

        public override decimal Calculate()
        {
            if (!IsValid()) return decimal.Zero;

            decimal erg;
            erg = decimal.Zero;
            // Example: a = 2, 4 and b = 1, 3, 5 give 2 × (1 + 3) + 4 × (3 + 5) = 40, which is
            // halved to 20.
            for (int i = 1; i < n.AbsValue; i++) erg += a[i - 1].CValue * (b[i - 1].CValue + b[i].CValue);

            return erg / 2;
        }
    }

    [Serializable]
    public class Formel171 : Formel170
    {
        public override int Nummer => 171;
        public override string DisplayName => "Prisma, Grundfläche nach Trapezregel";

        public DecimalMb H = new DecimalMb();

        public Formel171() : base()
        {

        }

        public Formel171(Formel171 f) : base(f)
        {
            this.H = new (f.H);
        }

        public override Formel Copy()
        {
            return new Formel171(this);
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
